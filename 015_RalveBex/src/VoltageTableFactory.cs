using System;
using System.Linq;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 初期 (未チューニング) の取込電圧テーブルの生成
    /// 電圧は全て 0 V の定数、m/z の格子は校正用標準試料の 8 質量、
    /// 分解能は中央値 (表示値 5000)、RF は m/z から求めた値。
    /// </summary>
    public static class VoltageTableFactory
    {
        /// <summary>校正用標準試料の m/z [10mu] (45.05 ～ 1312.80 u)</summary>
        private static readonly uint[] CalibrationMz10MuList = { 4505, 8905, 16810, 25615, 34420, 56435, 100460, 131280 };

        /// <summary>スキャンスピード [u/s]</summary>
        private static readonly uint[] ScanSpeedList = { 125, 250, 500, 1000, 2000, 5000, 10000, 15000 };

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
            var msTable = new MS_VoltageTable { CalibrationTable = new RFCalibrationTable() };
            foreach (var id in Enum.GetValues(typeof(CoMSVoltageID)).Cast<CoMSVoltageID>().Distinct())
            {
                msTable.VoltageMzScanOrConstList.Add(new MzScanOrConstVoltage
                {
                    Id = id,
                    ScanOrConstUse = MzScanOrConst.Const,
                    ConstVoltageV = 0f,
                    VoltageDependedMz = new VoltageTable_Depended_Mz
                    {
                        ArraySize = (uint)CalibrationMz10MuList.Length,
                        Mz10MuList = { CalibrationMz10MuList },
                        VoltageVList = { CalibrationMz10MuList.Select(_ => new UnionType_32bit { FloatType = 0f }) },
                    },
                });
            }
            msTable.ArraySizeConstOrDependentMz = (uint)msTable.VoltageMzScanOrConstList.Count;

            var calibration = msTable.CalibrationTable;
            calibration.ArraySize = (uint)ScanSpeedList.Length;
            calibration.ScanSpeedupersList.Add(ScanSpeedList);
            foreach (var _ in ScanSpeedList)
            {
                calibration.ResolutionTableUnitList.Add(new ResolutionVoltageTable
                {
                    ArraySize = (uint)CalibrationMz10MuList.Length,
                    Mz10MuList = { CalibrationMz10MuList },
                    ResolutionList = { CalibrationMz10MuList.Select(_ => UnitConverter.Convert_OffsetShowParameterTo_FWOffset_Digit(ResolutionCenterShowParameter)) },
                });
                calibration.RfTableList.Add(new RFVoltageTable
                {
                    ArraySize = (uint)CalibrationMz10MuList.Length,
                    Mz10MuList = { CalibrationMz10MuList },
                    RfDigitList = { CalibrationMz10MuList.Select(x => (uint)UnitConverter.Convert_CalibrationMz_uTo_RFDigit(UnitConverter.Convert_0_01u_Tou(x))) },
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
