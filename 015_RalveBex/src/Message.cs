namespace RalveBex
{
    /// <summary>
    /// コードを変換するクラスです。
    /// </summary>
    public static class Message
    {
        /// <summary>
        /// エラーのフラグです。
        /// </summary>
        private const uint MSG_ERROR = 2147745792;
        /// <summary>
        /// 警告のフラグです。
        /// </summary>
        private const uint MSG_WARNING = 67108864;
        /// <summary>
        /// 情報のフラグです。
        /// </summary>
        private const uint MSG_INFO = 4194304;
        /// <summary>
        /// SQCLのフラグです。
        /// </summary>
        private const uint MSG_SMZSQCL_1 = 34304;
        /// <summary>
        /// SQCLのフラグです。
        /// </summary>
        private const uint MSG_SMZSQCL_2 = 34560;
        /// <summary>
        /// SQCLのフラグです。
        /// </summary>
        private const uint MSG_SMZSQCL_3 = 34816;
        /// <summary>
        /// 通常のフラグです。
        /// </summary>
        private const uint MSG_NORMAL = 262144;
        /// <summary>
        /// Login/Outのフラグです。
        /// </summary>
        private const uint MSG_LOGINOUT = 33554432;
        /// <summary>
        /// 共通のフラグです。
        /// </summary>
        private const uint RES_GUMCOMMON = 65536;
        /// <summary>
        /// SENDMAILのフラグです。
        /// </summary>
        private const uint SENDMAIL = 134217728;
        /// <summary>
        /// エラーのフラグセットです。
        /// </summary>
        private const uint ERROR_MSG_SET = MSG_ERROR | SENDMAIL;
        /// <summary>
        /// Information.のフラグセットです。
        /// </summary>
        private const uint INFO_MSG_SET = MSG_INFO | MSG_NORMAL;

        /// <summary>
        /// エラーのコードです。
        /// </summary>
        public enum MessageCode : uint
        {
            /// <summary>
            /// Q1RF HEATER ONTIME OVER
            /// </summary>
            Q1RF_TEMP_STOP = MSG_INFO | MSG_SMZSQCL_2 | 0x0010,
        }
    }
}
