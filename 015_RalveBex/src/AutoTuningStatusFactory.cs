namespace RalveBex
{
    /// <summary>
    /// AutoTuningStatus の生成
    /// </summary>
    public static class AutoTuningStatusFactory
    {
        /// <summary>
        /// 初期状態 (Neutral, 0%) のステータス
        /// </summary>
        public static AutoTuningStatus Create()
        {
            return new AutoTuningStatus { TuningStatus = TuningStatus.Neutral, Percent = 0 };
        }
    }
}
