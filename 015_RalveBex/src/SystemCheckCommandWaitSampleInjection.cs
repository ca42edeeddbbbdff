/*
 * Waits until the instrument reports that standard sample injection has started. The wait is
 * skipped entirely on a demo instrument.
 */
namespace RalveBex
{
    /// <summary>
    /// 標準試料導入開始完了待ち処理
    /// </summary>
    internal class SystemCheckCommandWaitSampleInjection : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandWaitSampleInjection(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // In demo mode the command returns SUCCEED at once, without any abort check.
            if (!Prop.Inst.IsDemo)
            {
                CheckError(Prop.Inst.WaitleInjectionStart(Prop.CancelToken));
                CheckAbort();
            }
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            // 未知のパラメータのため最大処理時間を指定する
            return 70000; // 70秒
        }
    }
}
