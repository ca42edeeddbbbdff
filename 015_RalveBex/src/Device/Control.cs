namespace RalveBex.Device
{
    /// <summary>
    /// 制御方法です。
    /// </summary>
    public enum Control
    {
        /// <summary>OFF</summary>
        OFF = 0,
        /// <summary>ON</summary>
        ON = 1,
        /// <summary>定電圧出力</summary>
        ConstantOutput = 2,
    }
}
