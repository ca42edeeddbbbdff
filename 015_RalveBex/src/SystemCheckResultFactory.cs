/*
 * Builds a SystemCheckResult holding only check conditions and an empty measured part. The Narrow
 * condition lists the eight fixed positive masses, the two negative masses from the config and one
 * scan speed. The Wide condition covers 10.0 to 2000.0 u at speed 10000.
 */
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// SYSTEM CHECK の結果 (測定前: 条件のみ) の生成
    /// </summary>
    public static class SystemCheckResultFactory
    {
        /// <summary>正モード Narrow の m/z [1/10000 u] (校正用標準試料の 8 質量)</summary>
        private static readonly uint[] PositiveNarrowMass00001U = { 450500, 890500, 1681000, 2561500, 3442000, 5643500, 10046000, 13128000 };

        /// <summary>Narrow のスキャンスピード</summary>
        private static readonly uint[] NarrowScanSpeedUSec = { 125 };

        /// <summary>Wide の範囲 [1/10000 u] とスキャンスピード</summary>
        private const uint WideStartMass00001U = 100000;
        private const uint WideEndMass00001U = 20000000;
        private const uint WideScanSpeedUSec = 10000;

        /// <summary>
        /// 条件と設定 (コピー) を持ち、測定値の無い結果。負モード Narrow は設定の NegativeMzLow/High。
        /// </summary>
        public static SystemCheckResult Create(SysChkCondition condition, ConfigInformation config)
        {
            var narrow = new SystemCheckResult.Types.NarrowConditions();
            narrow.PositiveMz00001U.Add(PositiveNarrowMass00001U);
            // Negative masses come from the config in 10mu and are multiplied by 100 into 1/10000
            // u, e.g. 25615 becomes 2561500, low first then high.
            narrow.NegativeMz00001U.Add(new[] { config.SystemCheckInformation.NegativeMzLow10Mu, config.SystemCheckInformation.NegativeMzHigh10Mu }
                .Select(x => MzConverter.From10muTo100uu(x)));
            narrow.ScanSpeedUSec.Add(NarrowScanSpeedUSec);

            return new SystemCheckResult
            {
                Measured = new SystemCheckResult.Types.MeasuredValues(),
                Conditions = new SystemCheckResult.Types.CheckConditions
                {
                    PeakMonitorWideConditions = new SystemCheckResult.Types.WideConditions
                    {
                        ScanSpeedUSec = WideScanSpeedUSec,
                        StartMass00001U = WideStartMass00001U,
                        EndMass00001U = WideEndMass00001U,
                    },
                    PeakMonitorNarrowConditions = narrow,
                    Settings = condition.Clone(),
                    Config = config.Clone(),
                },
            };
        }
    }
}
