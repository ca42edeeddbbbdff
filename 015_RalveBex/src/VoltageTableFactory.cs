/*
 * Builds an untuned voltage table for one polarity. Every voltage ID gets a constant 0 V entry
 * over the m/z grid. Each of the nine scan speeds gets a resolution row at the display centre and
 * an RF row derived from m/z. The table is stamped with the current time and NotYetExecuted.
 */
using System;
using System.Linq;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 初期 (未チューニング) の取込電圧テーブルの生成
    /// 電圧は全て 0 V の定数、m/z の格子は校正用標準試料の 8 質量 (負モードは負モードの既定の 2 質量を加える)、
    /// 分解能は中央値 (表示値 5000)、RF は m/z から求めた値。
    /// </summary>
    public static class VoltageTableFactory
    {
        /// <summary>校正用標準試料の m/z [10mu] (45.05 ～ 1312.80 u)</summary>
        private static readonly uint[] CalibrationMz10MuList = { 4505, 8905, 16810, 25615, 34420, 56435, 100460, 131280 };

        /// <summary>負モードの校正点の既定の m/z [10mu] (InstrumentCommonFunctions が設定の値に置き換える)</summary>
        private static readonly uint[] NegativeCalibrationMz10MuList = { 50315, 100730 };

        /// <summary>スキャンスピード [u/s] (先頭が最も遅い。オートチューニングは 125, 7500, 15000 を使う)</summary>
        private static readonly uint[] ScanSpeedList = { 125, 250, 500, 1000, 2000, 5000, 7500, 10000, 15000 };

        /// <summary>分解能オフセットの表示値の中央</summary>
        private const uint ResolutionCenterShowParameter = 5000;

        public static VoltageTable InitializeVoltageTablePositive()
        {
            return Create(Polarity.Positive);
        }

        public static VoltageTable InitializeVoltageTableNegative()
        {
            return Create(Polarity.Negative);
        }

        private static VoltageTable Create(Polarity polarity)
        {
            // Negative mode merges its two points into the eight standard masses, giving ten
            // ascending values; for example, 50315 lands between 34420 and 56435.
            var mz10MuList = (polarity == Polarity.Negative ? CalibrationMz10MuList.Concat(NegativeCalibrationMz10MuList) : CalibrationMz10MuList)
                .OrderBy(x => x).ToArray();
            var msTable = new MS_VoltageTable { CalibrationTable = new RFCalibrationTable() };
            // GetValues returns one entry per name, so aliases sharing a value would repeat;
            // Distinct keeps exactly one entry per voltage ID.
            foreach (var id in Enum.GetValues(typeof(CoMSVoltageID)).Cast<CoMSVoltageID>().Distinct())
            {
                msTable.VoltageMzScanOrConstList.Add(new MzScanOrConstVoltage
                {
                    Id = id,
                    ScanOrConstUse = MzScanOrConst.Const,
                    ConstVoltageV = 0f,
                    VoltageDependedMz = new VoltageTable_Depended_Mz
                    {
                        ArraySize = (uint)mz10MuList.Length,
                        Mz10MuList = { mz10MuList },
                        VoltageVList = { mz10MuList.Select(_ => new UnionType_32bit { FloatType = 0f }) },
                    },
                });
            }
            // Records how many entries were written, which equals the number of distinct voltage
            // IDs.
            msTable.ArraySizeConstOrDependentMz = (uint)msTable.VoltageMzScanOrConstList.Count;

            var calibration = msTable.CalibrationTable;
            calibration.ArraySize = (uint)ScanSpeedList.Length;
            calibration.ScanSpeedupersList.Add(ScanSpeedList);
            // One resolution row and one RF row are added per scan speed, so both lists line up
            // index for index with ScanSpeedupersList.
            foreach (var _ in ScanSpeedList)
            {
                // Every resolution value is the firmware offset of the display centre 5000, the
                // same for every m/z.
                calibration.ResolutionTableUnitList.Add(new ResolutionVoltageTable
                {
                    ArraySize = (uint)mz10MuList.Length,
                    Mz10MuList = { mz10MuList },
                    ResolutionList = { mz10MuList.Select(_ => UnitConverter.Convert_OffsetShowParameterTo_FWOffset_Digit(ResolutionCenterShowParameter)) },
                });
                // The RF value goes from 10mu to u to digit: 16810 becomes 168.1 u, and times 30
                // rounded away from zero gives 5043.
                calibration.RfTableList.Add(new RFVoltageTable
                {
                    ArraySize = (uint)mz10MuList.Length,
                    Mz10MuList = { mz10MuList },
                    RfDigitList = { mz10MuList.Select(x => (uint)UnitConverter.Convert_CalibrationMz_uTo_RFDigit(UnitConverter.Convert_0_01u_Tou(x))) },
                });
            }

            return new VoltageTable
            {
                MsVoltageTable = msTable,
                Polarity = polarity,
                DateTimeFw = DateTimeFWFactory.InitializeDataTimeFWWithCurrentTime(),
                TuningState = TuningState.NotYetExecuted,
            };
        }
    }
}
