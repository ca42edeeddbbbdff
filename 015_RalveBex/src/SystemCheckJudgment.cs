/*
 * Judgment kinds added when a system check peak monitor item fails.
 */
namespace RalveBex
{
    /// <summary>
    /// システムチェックのピークモニタ判定
    /// </summary>
    public enum SystemCheckJudgment
    {
        NG,
        Warning,
        OutOfRang,
    }
}
