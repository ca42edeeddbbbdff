/*
 * Names the auto-tuning outcome of a system check and carries it on SystemCheckResult.
 */
namespace RalveBex
{
    /// <summary>
    /// システムチェック中のオートチューニングの結果
    /// </summary>
    public enum TuningExecutionResult
    {
        Complete = 1,
        Succeeded = Complete,

        Nonstop_Error = 2,
    }

    /// <summary>
    /// SystemCheckResult メッセージに持たせるチューニング結果
    /// </summary>
    public partial class SystemCheckResult
    {
        /// <summary>
        /// Left unset, it reads 0, which no member names.
        /// </summary>
        public TuningExecutionResult TuningExecutionResult { get; set; }
    }
}
