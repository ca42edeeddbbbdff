/*
 * Holds the allowed ranges of method and device settings as shared read-only Range instances. Each
 * pairs inclusive bounds with a numeric format string for showing the value. Callers test a value
 * with IsWithinRange and format it with SettingValueResolutionFormat.
 */
namespace RalveBex.Parameter
{
    /// <summary>
    /// メソッド・装置パラメータの設定範囲
    /// </summary>
    public static class ParameterRanges
    {
        /// <summary>
        /// 1 パラメータの設定範囲 (両端を含む)
        /// </summary>
        public class Range
        {
            public Range(double minValue, double maxValue, string settingValueResolutionFormat)
            {
                MinValue = minValue;
                MaxValue = maxValue;
                SettingValueResolutionFormat = settingValueResolutionFormat;
            }

            public double MinValue { get; }

            public double MaxValue { get; }

            /// <summary>設定値の分解能 (ToString の書式)</summary>
            public string SettingValueResolutionFormat { get; }

            public bool IsWithinRange(double value)
            {
                // Both bounds are inclusive, e.g. 3.0 L/min passes for nebulizing gas but 3.01
                // does not; NaN fails both comparisons and is rejected.
                return MinValue <= value && value <= MaxValue;
            }
        }

        /// <summary>
        /// The format string gives each setting's resolution: F1 shows one decimal, F0 whole
        /// numbers and F2 two decimals.
        /// </summary>
        public static readonly Range NebulizingGas_Lpermin = new Range(0.0, 3.0, "F1");
        public static readonly Range DryingGas_Lpermin = new Range(0.0, 20.0, "F1");
        public static readonly Range HeatingGas_Lpermin = new Range(0.0, 20.0, "F1");
        public static readonly Range HeatingGasTemperature_C = new Range(0.0, 500.0, "F0");
        public static readonly Range DLTemperature_C = new Range(0.0, 300.0, "F0");
        // オートチューニングの検出器電圧の範囲 (AutoTuningCommandBase.DETECTOR_VOLTAGE_MIN/MAX_0_1KV) と同じ
        public static readonly Range DetectorHVAbsolute_kV = new Range(0.1, 3.5, "F2");
    }
}
