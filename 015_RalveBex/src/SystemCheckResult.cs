/*
 * Evaluates stored system check results. IsValid tests whether a parsed event has any points, and
 * IsTuned reads the tuning state of one phase. JudgePeakMonitorResult rebuilds each Narrow event
 * of one phase into a PeakMonitorDataSetWrapper. It compares the centroid shift, half-height width
 * and area against the configured criteria, adding one judgment per failed check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

namespace RalveBex
{
    /// <summary>
    /// SYSTEM CHECK の結果 (メッセージ SystemCheckResult の判定部分)
    /// </summary>
    public partial class SystemCheckResult
    {
        /// <summary>この m/z (1/10000 u) 未満は Low、以上は High の質量ずれ基準を使う</summary>
        private const uint MsShiftBorderMass00001U = 16031500;

        /// <summary>強度を判定する m/z (1/10000 u、正モードのみ)</summary>
        private const uint StrengthCheckMass00001U = 5643500;

        /// <summary>分解能判定の半値幅の中心 [u]</summary>
        private const double ResolutionCenterWidth_u = 0.7;

        /// <summary>
        /// ピークモニタのデータがあるか
        /// </summary>
        public static bool IsValid(PeakMonitorDataSetWrapper data)
        {
            // A wrapper built on empty data has an empty array, so only events with at least one
            // raw point count.
            return data != null && data.ProfileIntensityListWithMargin.Length > 0;
        }

        /// <summary>
        /// チューニング済みの装置か (チューニング前/後の結果のチューニングパラメータで判定)
        /// </summary>
        public bool IsTuned(bool isBeforeTuning)
        {
            var result = isBeforeTuning ? Measured?.TuneResultBeforeTuning : Measured?.TuneResultAfterTuning;
            // False when the phase has no result, tuning parameter or monitor entry, or when its
            // tuning state is NotYetExecuted.
            return result?.TuningParameter?.Monitor != null
                && result.TuningParameter.Monitor.TuningState != TuningState.NotYetExecuted;
        }

        /// <summary>
        /// チューニング前/後の Narrow ピークモニタ結果を判定し、外れた項目の判定を返す
        /// (質量ずれ: NG、分解能: Warning、強度: OutOfRang。判定する項目は Conditions.Settings に従う)
        /// </summary>
        public IEnumerable<SystemCheckJudgment> JudgePeakMonitorResult(bool isBeforeTuning)
        {
            var judgments = new List<SystemCheckJudgment>();
            var set = isBeforeTuning ? Measured?.PeakMonitorResultBeforeTuning : Measured?.PeakMonitorResultAfterTuning;
            if (set == null)
            {
                // No result for the chosen phase yields an empty list, the same as when every
                // check passes.
                return judgments;
            }
            var settings = Conditions.Settings;
            var criteria = Conditions.Config.SystemCheckInformation;
            float baseLevel = Measured.BaseLevel;

            // Positive Narrow sets are judged before negative ones; only positive events take part
            // in the strength check.
            foreach (var (dataSet, isPositive) in set.NarrowPositive.Select(x => (x, true)).Concat(set.NarrowNegative.Select(x => (x, false))))
            {
                foreach (var eventData in dataSet.EventList)
                {
                    var data = new PeakMonitorDataSetWrapper();
                    // Each event is parsed with the measured base level and the flag false, so
                    // centroids and widths follow PeakMonitorDataSetWrapper's peak detection.
                    data.SetByteString(eventData.Data.ToByteString(), baseLevel, false);
                    // The center is the midpoint of the event range, e.g. 56185 to 56685 (10mu)
                    // gives 564.35 u, i.e. 5643500.
                    uint centerMass = MzConverter.To10000u(data.CenterMz_u);
                    if (data.CentroidMzList_u.Count == 0)
                    {
                        // An event with no centroid in range counts as NG and its other checks are
                        // skipped.
                        judgments.Add(SystemCheckJudgment.NG);
                        continue;
                    }
                    // 最大ピークの 66% を超える最初のセントロイドで判定する
                    int index = Math.Max(0, data.CentroidIntensityList.FindIndex(x => x > (uint)(data.MaxPeakTopCentroid.Intensity * 0.66)));
                    // The 66% threshold is taken from the area of the tallest-top peak, and index
                    // falls back to 0 when no area exceeds it. The shift is rounded to 0.01 u
                    // before conversion: centroid 256.183 against center 256.15 gives 0.03 u, i.e.
                    // 300, compared with the 10mu criterion times 100.
                    uint shift = MzConverter.To10000u(Math.Round(Math.Abs(data.CentroidMzList_u[index] - data.CenterMz_u) * 100) / 100);
                    // Width is the full half-height width of the same centroid, rounded to 0.01 u.
                    double width = Math.Round(data.FullWidthAtHalfMaximum[index].fullWidth * 100) / 100;

                    // Centers below 1603.15 u use the low shift criterion, all others the high
                    // one.
                    uint shiftCriteria10Mu = centerMass < MsShiftBorderMass00001U ? criteria.MsShiftLowCriteria10Mu : criteria.MsShiftHighCriteria10Mu;
                    if (settings.IsMassAxisMisalignment && shift > MzConverter.From10muTo100uu(shiftCriteria10Mu))
                    {
                        judgments.Add(SystemCheckJudgment.NG);
                    }
                    // Resolution is judged only below the border mass, as the distance of the
                    // width from 0.7 u: width 0.82 with criterion 0.1 gives 0.12 and a Warning.
                    if (settings.IsResolution && centerMass < MsShiftBorderMass00001U
                        && Math.Abs(width - ResolutionCenterWidth_u) > criteria.ResolutionCriteria)
                    {
                        judgments.Add(SystemCheckJudgment.Warning);
                    }
                    // Strength needs the center to equal 5643500 exactly and compares the chosen
                    // centroid's area with the intensity criterion; one event can add up to three
                    // judgments.
                    if (settings.IsStrength && isPositive && centerMass == StrengthCheckMass00001U
                        && data.CentroidIntensityList[index] < criteria.IntensityCriteria)
                    {
                        judgments.Add(SystemCheckJudgment.OutOfRang);
                    }
                }
            }
            return judgments;
        }
    }
}
