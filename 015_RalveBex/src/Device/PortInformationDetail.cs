namespace RalveBex.Device
{
    /// <summary>
    /// 通信ポートの詳細情報
    /// </summary>
    public class PortInformationDetail
    {
        public PortInstrumentStatus Status { get; set; }
    }

    /// <summary>
    /// 通信ポートから見た装置の状態
    /// </summary>
    public enum PortInstrumentStatus
    {
    }

    /// <summary>
    /// 通信ポートのログイン状態
    /// </summary>
    public enum PortLoginStatus
    {
    }
}
