namespace RalveBex
{
    /// <summary>
    /// 1 スキャンスピード分の RF テーブル
    /// </summary>
    public partial class RFVoltageTable
    {
        /// <summary>
        /// m/z (10mu) の位置 (無ければ -1)
        /// </summary>
        public int GetMzIndex(uint mz10mu)
        {
            return Mz10MuList.IndexOf(mz10mu);
        }
    }
}
