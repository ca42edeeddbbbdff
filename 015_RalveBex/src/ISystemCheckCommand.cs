namespace RalveBex
{
    /// <summary>
    /// システムチェックコマンドのインターフェイスです。
    /// </summary>
    internal interface ISystemCheckCommand : IDeviceControlCommand
    {
        /// <summary>
        /// 推定時間を取得します。
        /// </summary>
        /// <returns>推定時間</returns>
        uint GetEstimatedTime();
    }
}
