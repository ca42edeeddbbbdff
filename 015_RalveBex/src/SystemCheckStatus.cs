namespace RalveBex
{
    /// <summary>
    /// システムチェックの状態
    /// SystemCheckEngine sets the first names; the engine reads them under the names that share
    /// their values.
    /// </summary>
    public enum SystemCheckStatus
    {
        Stop = 0,

        Execting = 1,
        Full_running = Execting,
        Performing = Execting,

        Completed = 2,
        Full_completed = Completed,

        Failed = 3,
        Fail = Failed,

        Aborted = 4,
        ExectingAbort = 5,
        Retry_running = 6,
    }
}
