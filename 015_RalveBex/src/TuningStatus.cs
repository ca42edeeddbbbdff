namespace RalveBex
{
    /// <summary>
    /// オートチューニングの状態
    /// AutoTuning sets the first names; the system check and the engine read the same states
    /// under the names that share their values.
    /// </summary>
    public enum TuningStatus
    {
        Neutral = 0,
        Init = Neutral,

        Start = 1,
        Starting = Start,

        // 正常終了
        Success = 2,
        Complete = Success,
        Completed = Success,

        // エラー終了
        Failed = 3,
        Fail = Failed,

        // 中止処理の後の終了
        Aborted = 4,
        NonstopError = Aborted,
        Stopped = Aborted,

        // 中止要求中
        Abort = 5,
        AbnormalEnd = Abort,
    }
}
