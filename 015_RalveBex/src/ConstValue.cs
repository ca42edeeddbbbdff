namespace Calvetix.Converter.Mass
{
    /// <summary>
    /// 生データの定数
    /// </summary>
    public static class ConstValue
    {
        /// <summary>強度値の飽和フラグ (最上位ビット)。残りのビットが強度。</summary>
        public const uint SQCLRAWDATA_FLAG_SATURATE = 0x80000000u;
    }
}
