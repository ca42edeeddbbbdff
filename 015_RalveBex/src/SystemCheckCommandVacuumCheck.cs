/*
 * Records the instrument status and configuration for the vacuum check, then switches the ion
 * gauge off.
 */
namespace RalveBex
{
    /// <summary>
    /// 真空度チェック処理
    /// </summary>
    internal class SystemCheckCommandVacuumCheck : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandVacuumCheck(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            try
            {
                // The status is stored before the configuration read, so it is kept even if that
                // read goes wrong.
                Prop.Result.Measured.InstStsForVacuumCheck = Prop.Inst.GetInstrumentStatus();

                var stt = Prop.Inst.GetConfiguration();
                CheckError(stt.Item1);
                Prop.Result.Measured.InstConfiguration = stt.Item2;
            }
            finally
            {
                // The ion gauge is switched off in finally, whether the reads succeed or throw.
                Prop.Inst.SwitchIonGaugePower(false);
            }
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            return 500; // 0.5秒
        }
    }
}
