/*
 * Turns one serialized peak monitor event into profile and centroid values. SetByteString parses
 * the message, stores the base level and calls Update. Update derives the m/z axis, splits
 * saturation flags off the raw intensities and keeps the points between Start and End. It then
 * hands the full axis, margins included, to DetectCentroids, which cuts the base-level-subtracted
 * profile into peaks and asks GetPeakWidth for each peak's half-height width. All derived
 * properties are rewritten on each parse, so they describe the last bytes given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calvetix.Converter.Mass;
using Calvetix.Converter.MassSpectrumConverters;
using Google.Protobuf;

namespace RalveBex
{
    /// <summary>
    /// ピークモニタ 1 イベント分のデータ (PeakMonitorData) と、そこから求めたプロファイル・セントロイド・半値幅
    /// プロファイルは測定開始 m/z (マージン込み) から 1/MeasurementPointPerMass u 間隔の点として扱う。
    /// 強度は飽和フラグを除いた値。セントロイド・半値幅はベースレベルを引いた強度で求め、
    /// セントロイド強度はピークの点の強度の和 (面積)、ピークトップ強度はその最大点の強度。
    /// </summary>
    public class PeakMonitorDataSetWrapper
    {
        /// <summary>ピークとみなす強度 (最大強度に対する割合)</summary>
        private const double PeakThresholdRatio = 0.05;

        /// <summary>
        /// Starts as an empty message, so the parameterless constructor's Update yields empty lists
        /// and zero ranges rather than nulls; IsValid reads these lists on fresh wrappers.
        /// </summary>
        private PeakMonitorData _data = new PeakMonitorData();

        public PeakMonitorDataSetWrapper()
        {
            Update();
        }

        #region 範囲
        public double StartMz_u { get; private set; }
        public double EndMz_u { get; private set; }
        public double CenterMz_u { get; private set; }
        public double FrontMarginMz_u { get; private set; }
        public double BehindMarginMz_u { get; private set; }
        public double MeasuredStartMz_u { get; private set; }
        public double MeasuredEndMz_u { get; private set; }
        public uint MeasurementPoint { get; private set; }
        public float BaseLevelIntensity { get; private set; }
        public bool IsDecchiage { get; private set; }
        #endregion

        #region プロファイル
        public List<uint> ProfileMzListWithMargin_10mu { get; private set; }
        public uint[] ProfileIntensityListWithMargin { get; private set; }
        public List<bool> IsSaturatedListWithMargin { get; private set; }
        /// <summary>マージンを除いた範囲 (Start～End) に入る点か</summary>
        public List<bool> ProfileIntensityIncludeFlagListWithMargin { get; private set; }
        public List<uint> ProfileMzList_10mu { get; private set; }
        public List<double> ProfileMzList_u { get; private set; }
        public uint[] ProfileIntensityList { get; private set; }
        public List<bool> IsSaturatedList { get; private set; }
        public bool IsAnyPointSaturated { get; private set; }
        /// <summary>範囲内で最大強度のプロファイル点</summary>
        public (double Mz_u, uint Intensity) MaxPeakTopProfile { get; private set; }
        #endregion

        #region セントロイド
        /// <summary>セントロイドごとのプロファイルのピークトップ</summary>
        public List<(double Mz_u, uint Intensity)> PeakTopProfileList { get; private set; }
        public List<double> CentroidMzList_u { get; private set; }
        public List<uint> CentroidIntensityList { get; private set; }
        public List<PeakWidth> FullWidthAtHalfMaximum { get; private set; }
        /// <summary>ピーク形状評価係数 (左右の半値幅の比、1 で左右対称)</summary>
        public List<double> PeakShapeEvaluationFactor { get; private set; }
        public (double Mz_u, uint Intensity) MaxAreaValueCentroid { get; private set; }
        public (double Mz_u, uint Intensity) MaxPeakTopCentroid { get; private set; }
        /// <summary>中心 m/z に最も近いセントロイド</summary>
        public (double Mz_u, uint Intensity) NearestTargetCentroid { get; private set; }
        public PeakWidth MaxAreaValuePeakFWHM { get; private set; }
        public PeakWidth MaxPeakTopIntensityFWHM { get; private set; }
        public PeakWidth NearestTargetPeakFWHM { get; private set; }
        public double MaxAreaValuePeakPSEF { get; private set; }
        public double MaxPeakTopIntensityPSEF { get; private set; }
        public double NearestTargetPeakPSEF { get; private set; }
        #endregion

        public ByteString GetByteString()
        {
            return _data.ToByteString();
        }

        /// <summary>
        /// PeakMonitorData (protobuf) を設定し、全ての値を求め直す
        /// </summary>
        public void SetByteString(ByteString bytes, float baseLevel, bool isDecchiage)
        {
            _data = PeakMonitorData.Parser.ParseFrom(bytes);
            // Base level and flag are stored before Update because DetectCentroids subtracts
            // BaseLevelIntensity; setting them afterwards would leave centroids computed with the
            // previous base level.
            BaseLevelIntensity = baseLevel;
            IsDecchiage = isDecchiage;
            Update();
        }

        private void Update()
        {
            // Positions arrive in 10mu, so dividing by 100 gives u, e.g. StartMz10Mu 25365 becomes
            // 253.65 u; the measured range below widens Start/End by the front and behind margins.
            StartMz_u = _data.StartMz10Mu / 100.0;
            EndMz_u = _data.EndMz10Mu / 100.0;
            CenterMz_u = (StartMz_u + EndMz_u) / 2;
            FrontMarginMz_u = _data.FrontMzMargin10Mu / 100.0;
            BehindMarginMz_u = _data.BehindMzMargin10Mu / 100.0;
            MeasuredStartMz_u = StartMz_u - FrontMarginMz_u;
            MeasuredEndMz_u = EndMz_u + BehindMarginMz_u;
            MeasurementPoint = _data.MeasurementPoint;

            // 点は測定開始 m/z から 1/MeasurementPointPerMass u 間隔 (点数当たりの指定が無ければ測定範囲を等分)
            int count = _data.IntensityList.Count;
            // With 10 points per mass the step is 0.1 u. Without it, 51 points over a measured
            // range of 95.0 to 100.0 u give 5.0 / 50 = 0.1 u. One point or none gives step 0,
            // putting every point at the measured start.
            double step = _data.MeasurementPointPerMass != 0 ? 1.0 / _data.MeasurementPointPerMass
                : count > 1 ? (MeasuredEndMz_u - MeasuredStartMz_u) / (count - 1) : 0;
            var mzWithMargin = Enumerable.Range(0, count).Select(i => MeasuredStartMz_u + i * step).ToList();
            ProfileMzListWithMargin_10mu = mzWithMargin.Select(x => MzConverter.From1uTo10Mu(x)).ToList();
            // Intensities keep only the bits outside the saturation flag, while the next line
            // records whether that flag was set, one entry per raw point in the same order.
            ProfileIntensityListWithMargin = _data.IntensityList.Select(x => x & ~ConstValue.SQCLRAWDATA_FLAG_SATURATE).ToArray();
            IsSaturatedListWithMargin = _data.IntensityList.Select(x => (x & ConstValue.SQCLRAWDATA_FLAG_SATURATE) != 0).ToList();
            // Inclusion compares the rounded 10mu axis with the integer Start/End, both ends
            // inclusive, so a point at 253.649 u rounds to 25365 and counts as inside a range
            // starting at 25365.
            ProfileIntensityIncludeFlagListWithMargin = ProfileMzListWithMargin_10mu.Select(x => _data.StartMz10Mu <= x && x <= _data.EndMz10Mu).ToList();

            // Indexes of the in-range points; the lists below are filtered with the same indexes,
            // so they stay aligned element by element.
            var inRange = Enumerable.Range(0, count).Where(i => ProfileIntensityIncludeFlagListWithMargin[i]).ToList();
            ProfileMzList_10mu = inRange.Select(i => ProfileMzListWithMargin_10mu[i]).ToList();
            ProfileMzList_u = inRange.Select(i => mzWithMargin[i]).ToList();
            ProfileIntensityList = inRange.Select(i => ProfileIntensityListWithMargin[i]).ToArray();
            IsSaturatedList = inRange.Select(i => IsSaturatedListWithMargin[i]).ToList();
            // Saturation is checked over the margins too, so a saturated point outside Start..End
            // still sets this flag.
            IsAnyPointSaturated = IsSaturatedListWithMargin.Any(x => x);
            // OrderByDescending is stable, so among equal intensities the lowest m/z point wins;
            // with no in-range point the result is (0, 0).
            MaxPeakTopProfile = inRange.Count == 0 ? (0.0, 0u)
                : inRange.Select(i => (mzWithMargin[i], ProfileIntensityListWithMargin[i])).OrderByDescending(x => x.Item2).First();

            // Peaks are sought over the full axis with margins, so a peak straddling Start or End
            // is measured whole; only its centroid decides whether it is kept.
            DetectCentroids(mzWithMargin);
        }

        /// <summary>
        /// ベースレベルを引いた強度が最大強度の PeakThresholdRatio とベースレベルを超える連続区間を 1 ピークとし、
        /// 重心 m/z・強度 (和)・半値幅を求める (重心が Start～End に入るピークのみ)。
        /// </summary>
        private void DetectCentroids(List<double> mz)
        {
            // Net intensity is clipped at zero, e.g. raw 80 with base level 100 becomes 0, so
            // points below the base level never pull the weighted m/z.
            var net = ProfileIntensityListWithMargin.Select(x => Math.Max(0.0, x - (double)BaseLevelIntensity)).ToArray();
            // ベースレベルの 2 倍に届かない点 (ノイズ) はピークにしない
            double threshold = Math.Max(Math.Max(1.0, BaseLevelIntensity), (net.Length == 0 ? 0 : net.Max()) * PeakThresholdRatio);

            var peaks = new List<(double Mz_u, uint Intensity, double TopIntensity, PeakWidth Width, double Psef, (double, uint) Top)>();
            int i = 0;
            // Each pass either skips one point at or below the threshold or consumes a whole run
            // above it, so i advances every time and the loop ends.
            while (i < net.Length)
            {
                if (net[i] <= threshold)
                {
                    i++;
                    continue;
                }
                int start = i;
                while (i < net.Length && net[i] > threshold)
                {
                    i++;
                }
                // end is the last index of the run; i already points past it, so a peak rejected
                // below resumes scanning after its run.
                int end = i - 1;

                double sum = 0, weighted = 0;
                int top = start;
                for (int k = start; k <= end; k++)
                {
                    sum += net[k];
                    weighted += net[k] * mz[k];
                    // The strict comparison keeps the first point of a flat top as the peak top.
                    if (net[top] < net[k])
                    {
                        top = k;
                    }
                }
                // sum is positive because every point in the run exceeds a threshold of at least
                // 1. Example: nets 10, 30, 10 at 256.1, 256.2, 256.3 u give 12810 / 50 = 256.2 u.
                double centroidMz = weighted / sum;
                // Peaks whose centroid falls in a margin are dropped, so they appear in none of
                // the lists or maxima below.
                if (centroidMz < StartMz_u || EndMz_u < centroidMz)
                {
                    continue;
                }

                var width = GetPeakWidth(mz, net, top, centroidMz, sum);
                // The shape factor is the narrower side over the wider one, e.g. left 0.3 u and
                // right 0.4 u give 0.75; when both widths are zero it is 0 instead of a division
                // by zero.
                double psef = Math.Max(width.leftWidth, width.rightWidth) == 0 ? 0
                    : Math.Min(width.leftWidth, width.rightWidth) / Math.Max(width.leftWidth, width.rightWidth);
                // The area is truncated to uint; the top tuple pairs the top's m/z with its
                // flag-free raw intensity, while TopIntensity keeps the net value used to pick the
                // tallest peak.
                peaks.Add((centroidMz, (uint)sum, net[top], width, psef, (mz[top], ProfileIntensityListWithMargin[top])));
            }

            // All five lists come from the same peak list, so index n in each refers to the same
            // peak, in the left-to-right order the runs were found.
            CentroidMzList_u = peaks.Select(x => x.Mz_u).ToList();
            CentroidIntensityList = peaks.Select(x => x.Intensity).ToList();
            FullWidthAtHalfMaximum = peaks.Select(x => x.Width).ToList();
            PeakShapeEvaluationFactor = peaks.Select(x => x.Psef).ToList();
            PeakTopProfileList = peaks.Select(x => x.Top).ToList();

            // With no peak the selected values reset to (0, 0), null widths and 0 factors, so the
            // width properties must be null-checked.
            if (peaks.Count == 0)
            {
                MaxAreaValueCentroid = MaxPeakTopCentroid = NearestTargetCentroid = (0.0, 0u);
                MaxAreaValuePeakFWHM = MaxPeakTopIntensityFWHM = NearestTargetPeakFWHM = null;
                MaxAreaValuePeakPSEF = MaxPeakTopIntensityPSEF = NearestTargetPeakPSEF = 0;
                return;
            }
            // Stable ordering makes ties go to the lower-m/z peak; area ranks by summed net
            // intensity, top by net peak height, nearest by distance of the centroid from the
            // midpoint of Start and End.
            var maxArea = peaks.OrderByDescending(x => x.Intensity).First();
            var maxTop = peaks.OrderByDescending(x => x.TopIntensity).First();
            var nearest = peaks.OrderBy(x => Math.Abs(x.Mz_u - CenterMz_u)).First();
            MaxAreaValueCentroid = (maxArea.Mz_u, maxArea.Intensity);
            MaxPeakTopCentroid = (maxTop.Mz_u, maxTop.Intensity);
            NearestTargetCentroid = (nearest.Mz_u, nearest.Intensity);
            MaxAreaValuePeakFWHM = maxArea.Width;
            MaxPeakTopIntensityFWHM = maxTop.Width;
            NearestTargetPeakFWHM = nearest.Width;
            MaxAreaValuePeakPSEF = maxArea.Psef;
            MaxPeakTopIntensityPSEF = maxTop.Psef;
            NearestTargetPeakPSEF = nearest.Psef;
        }

        /// <summary>
        /// ピークトップの半分の強度を横切る位置を左右それぞれ線形補間で求める
        /// </summary>
        private static PeakWidth GetPeakWidth(List<double> mz, double[] net, int top, double centroidMz, double centroidIntensity)
        {
            // Width is measured at half the net top, e.g. a top of 200 gives 100.
            double half = net[top] / 2;
            int l = top;
            // The left edge moves outward while the neighbour is still above half, stopping at the
            // first point at or below half or at index 0.
            while (0 < l && half < net[l - 1])
            {
                l--;
            }
            // The crossing is interpolated between the point at or below half and the one above
            // it: nets 40 then 120 with half 60 put it (60-40)/(120-40) = 0.25 of a step from the
            // lower point. The divisor is never zero because the inner point is above half.
            // Reaching index 0 uses the first axis point without interpolation.
            double leftMz = l == 0 ? mz[0] : mz[l - 1] + (half - net[l - 1]) / (net[l] - net[l - 1]) * (mz[l] - mz[l - 1]);
            int r = top;
            while (r < net.Length - 1 && half < net[r + 1])
            {
                r++;
            }
            // The right side mirrors this; reaching the last point uses its m/z, so a peak cut off
            // by the end of the data gets a shortened right width.
            double rightMz = r == net.Length - 1 ? mz[r] : mz[r] + (net[r] - half) / (net[r] - net[r + 1]) * (mz[r + 1] - mz[r]);

            return new PeakWidth
            {
                mz_u = centroidMz,
                centroidIntensity = (uint)centroidIntensity,
                profilePeakTopIntensnity = (uint)net[top],
                thresholdIntensity = half,
                leftWidth = mz[top] - leftMz,
                rightWidth = rightMz - mz[top],
                fullWidth = rightMz - leftMz,
            };
        }
    }
}
