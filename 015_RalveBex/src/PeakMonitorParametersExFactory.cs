/*
 * Builds the peak monitor parameter messages used for system checks. Narrow and Wide events both
 * go through CreateEvent: ten points per u, one repeat, execution enabled and a positive or
 * negative voltage table. They differ only in how their m/z range and acquisition count are
 * chosen. CreateNarrowPeakMonitorPositive adds one Narrow event per calibration mass to an
 * event-free parameter set and wraps it in the no-save mode.
 */
using System;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// ピークモニタのパラメータ・イベントの生成
    /// Narrow: 目的の m/z ±2.5 u、Wide: 指定範囲 (どちらもマージン無し)。
    /// </summary>
    public static class PeakMonitorParametersExFactory
    {
        /// <summary>Narrow イベントの片側の幅 [10mu]</summary>
        private const uint NarrowHalfWidth10Mu = 250;

        /// <summary>1 u あたりの測定点数</summary>
        private const uint PointPerMass = 10;

        /// <summary>基準のスキャン時間で 1 回のモニタに積算する時間 [us 相当]</summary>
        private const uint AcquisitionTimeBase = 10000;

        /// <summary>正モードの校正用標準試料の m/z [10mu]</summary>
        private static readonly uint[] PositiveCalibrationMz10MuList = { 4505, 8905, 16810, 25615, 34420, 56435, 100460, 131280 };

        /// <summary>既定のスキャンスピード</summary>
        private const uint DefaultScanSpeed = 125;

        /// <summary>
        /// イベントの無いパラメータ
        /// </summary>
        public static PeakMonitorParameters CreateDefaultPeakMonitorParameters()
        {
            // EventNumber starts at 0; CreateNarrowPeakMonitorPositive raises it with each event
            // it adds.
            return new PeakMonitorParameters { EventNumber = 0 };
        }

        /// <summary>
        /// 正モードの校正用標準試料 8 質量の Narrow ピークモニタ
        /// </summary>
        public static PeakMonitorParametersEx CreateNarrowPeakMonitorPositive()
        {
            var parameters = CreateDefaultPeakMonitorParameters();
            foreach (var mz10Mu in PositiveCalibrationMz10MuList)
            {
                parameters.PeakMonitorEventList.Add(CreateNarrowPeakMonitorEventForSystemCheck(true, mz10Mu, DefaultScanSpeed, false, false));
                // Incremented per added event, ending at 8 for the eight calibration masses.
                parameters.EventNumber++;
            }
            return new PeakMonitorParametersEx
            {
                Mode = PeakMonitorMode.PEAKMONITOR_PARAMETERSEX_MODE_NORMAL_MODE_NO_SAVE,
                PeakMonitorParameters = parameters,
            };
        }

        /// <summary>
        /// mz10Mu ±2.5 u の Narrow イベント (isResol: 分解能測定用に積算を倍にする)
        /// </summary>
        public static PeakMonitorEvent CreateNarrowPeakMonitorEventForSystemCheck(bool isPositive, uint mz10Mu, uint scanSpeed, bool isResol, bool isMsCheck)
        {
            // Start is clamped at 0 so the uint subtraction cannot wrap, e.g. 200 (2.00 u) gives 0
            // to 450, while 25615 gives 25365 to 25865. Only isResol reaches the acquisition
            // count; the other doubling conditions are passed as false.
            return CreateEvent(isPositive,
                mz10Mu > NarrowHalfWidth10Mu ? mz10Mu - NarrowHalfWidth10Mu : 0,
                mz10Mu + NarrowHalfWidth10Mu,
                PointPerMass,
                GetAcquisitionCountForSystemCheck(scanSpeed, isResol, false, false));
        }

        /// <summary>
        /// startMz10Mu ～ endMz10Mu の Wide イベント
        /// </summary>
        public static PeakMonitorEvent CreateWidePeakMonitorEventForSystemCheck(bool isPositive, uint startMz10Mu, uint endMz10Mu, uint scanSpeed, bool isMsCheck)
        {
            return CreateEvent(isPositive, startMz10Mu, endMz10Mu, PointPerMass,
                GetAcquisitionCountForSystemCheck(scanSpeed, false, false, false));
        }

        /// <summary>
        /// スキャンスピードに反比例する積算回数 (1 回以上)。各条件が true なら倍にする。
        /// </summary>
        public static uint GetAcquisitionCountForSystemCheck(uint scanSpeed, bool isResol, bool isPlusLike, bool isHighHeavyRajiTanteDis)
        {
            // Integer division of 10000 by the speed: speed 125 gives 80, and speed 20000 gives 0,
            // which is lifted to 1; speed 0 is special-cased to 1 so no division by zero occurs.
            uint count = scanSpeed == 0 ? 1 : Math.Max(1, AcquisitionTimeBase / scanSpeed);
            // Each true flag doubles the count, so 80 becomes 160 with one flag and 640 with all
            // three.
            foreach (var isDouble in new[] { isResol, isPlusLike, isHighHeavyRajiTanteDis }.Where(x => x))
            {
                count *= 2;
            }
            return count;
        }

        private static PeakMonitorEvent CreateEvent(bool isPositive, uint startMz10Mu, uint endMz10Mu, uint pointPerMass, uint acquisitionCount)
        {
            return new PeakMonitorEvent
            {
                StartMz10Mu = startMz10Mu,
                EndMz10Mu = endMz10Mu,
                MeasurementPointPerMass = pointPerMass,
                AcquisitionCount = acquisitionCount,
                RepeatCount = 1,
                VoltageTableNumber = isPositive ? VoltageTableNumber.POSITIVE : VoltageTableNumber.NEGATIVE,
                IsExecute = true,
            };
        }
    }
}
