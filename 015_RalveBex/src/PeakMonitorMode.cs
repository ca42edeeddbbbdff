/*
 * Named values for the Mode field of PeakMonitorParametersEx: normal no-save mode, or baseline
 * check before start.
 */
namespace RalveBex
{
    /// <summary>
    /// PeakMonitorParametersEx.Mode の値
    /// </summary>
    public static class PeakMonitorMode
    {
        public const uint PEAKMONITOR_PARAMETERSEX_MODE_NORMAL_MODE_NO_SAVE = 0;
        public const uint PEAKMONITOR_PARAMETERSEX_MODE_EXPANSION_MODE_CHECK_BASELINE_BEFORE_START = 1;
    }
}
