namespace RalveBex
{
    /// <summary>デモ装置のモードです。</summary>
    public enum DemoDeviceMode
    {
        /// <summary>実機モード。</summary>
        Instrument = 0,
        /// <summary>同時モード。</summary>
        BothMode,
        /// <summary>デモモード。</summary>
        DemoMode,
        /// <summary>ボードモード。</summary>
        BoardMode,
        /// <summary>無効値。</summary>
        InvalidMode,
    }
}
