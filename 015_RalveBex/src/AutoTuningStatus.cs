namespace RalveBex
{
    /// <summary>
    /// オートチューニングの状態と進捗
    /// </summary>
    public class AutoTuningStatus
    {
        public TuningStatus TuningStatus { get; set; }

        /// <summary>進捗 [%]</summary>
        public int Percent { get; set; }

        /// <summary>チューニング後の安定待ち時間 [ms] (未設定は null)</summary>
        public uint? SettlingTimeMsec { get; set; }
    }
}
