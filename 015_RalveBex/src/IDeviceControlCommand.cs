namespace RalveBex
{
    /// <summary>
    /// コマンドのインターフェイスです。
    /// </summary>
    internal interface IDeviceControlCommand
    {
        /// <summary>
        /// コマンドを実行します。
        /// </summary>
        /// <returns>エラーコード。成功時はSuccess。</returns>
        ErrorCodeDefinition.ErrorCode Execute();
    }
}
