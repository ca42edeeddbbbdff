using System;

namespace RalveBex
{
    /// <summary>
    /// Builds the message codes by OR-ing a low code with the category bits below, so every bit
    /// group must stay apart from the others.
    /// </summary>
    public static class MessageCodeDifinition
    {
        /// <summary>
        /// Information message.
        /// </summary>
        private const uint MSG_INFO = 0x01 << 22;
        /// <summary>
        /// Information message of LCMSsolution Smart SQCL 1.xx.
        /// </summary>
        private const uint MSG_SMZSQCL_1 = 0x8600;
        /// <summary>
        /// Normal message(operation is continued)
        /// </summary>
        private const uint MSG_NORMAL = 0x01 << 18;

        /// <summary>
        /// QPRF_Temp_ON works out to 0xA1 | 0x400000 | 0x40000 | 0x8600 = 0x4486A1, and
        /// Firmware_Update_Complete to 0x4486AA.
        /// </summary>
        public enum MessageCode : uint
        {
            /// <summary>
            /// Comment: QPrf_Temp is ON. 
            /// </summary>
            QPRF_Temp_ON = 0xA1 | MSG_INFO | MSG_NORMAL | MSG_SMZSQCL_1,
            /// <summary>
            /// Comment: Firmware Update is Complete.
            /// </summary>
            Firmware_Update_Complete = 0xAA | MSG_INFO | MSG_NORMAL | MSG_SMZSQCL_1,
        }

        /// <summary>
        /// Enum.ToObject does not check the value, so a code with no named member still comes back
        /// cast rather than failing.
        /// </summary>
        public static MessageCode GetErrorCode(uint messageCode)
        {
            return (MessageCode)Enum.ToObject(typeof(MessageCode), messageCode);
        }

    }
}
