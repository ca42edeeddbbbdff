/*
 * Records one instrument status snapshot into the measured results for the heating-gas temperature
 * check. No judgment is made here, and the command returns SUCCEED.
 */
namespace RalveBex
{
    /// <summary>
    /// 加熱ガス温度チェック処理
    /// </summary>
    internal class SystemCheckCommandTemperatureCheck : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandTemperatureCheck(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // The snapshot is stored as returned, under InstStsForTemperatureCheck.
            Prop.Result.Measured.InstStsForTemperatureCheck = Prop.Inst.GetInstrumentStatus();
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
