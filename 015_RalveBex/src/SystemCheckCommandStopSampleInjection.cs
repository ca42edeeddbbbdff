/*
 * Stops standard sample injection and blocks until the instrument reports the stop, using the
 * shared cancel token for the wait.
 */
namespace RalveBex
{
    /// <summary>
    /// 標準試料導入停止指示処理
    /// </summary>
    internal class SystemCheckCommandStopSampleInjection : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandStopSampleInjection(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // 標準試料導入停止を行う
            CheckError(Prop.Inst.StopStandardSampleInjection());

            // 標準試料導入停止が完了するまで待つ
            CheckError(Prop.Inst.WaitleInjectionStop(Prop.CancelToken));

            // The abort check comes after the wait, so a cancel requested while waiting is seen
            // here before SUCCEED is returned.
            CheckAbort();

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            return 2000; // 2.0秒
        }
    }
}
