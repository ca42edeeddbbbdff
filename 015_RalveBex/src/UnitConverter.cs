using System;

namespace RalveBex
{
    /// <summary>
    /// ATパラメータ (テキスト) とファームウェアの値の単位変換
    /// 分解能オフセット: 表示値 0～9999 (中央 5000) ↔ FW の DA 値 0～65535 (ConvertRFCalibRationDAUnit と同じ比)
    /// 校正 RF: m/z [u] ↔ QPRF の RF デジタル値 (10mu あたり 0.3 digit、InstrumentCommonFunctions の負モード初期値と同じ比)
    /// </summary>
    public static class UnitConverter
    {
        /// <summary>1 u あたりの RF デジタル値</summary>
        private const double RFDigitPerU = 30.0;

        public static uint Convert_OffsetShowParameterTo_FWOffset_Digit(uint showParameter)
        {
            return ConvertRFCalibRationDAUnit.ToFW(showParameter);
        }

        public static uint Convert_FWOffset_DigitTo_OffsetShowParameter(uint fwOffsetDigit)
        {
            return ConvertRFCalibRationDAUnit.ToSW(fwOffsetDigit);
        }

        public static int Convert_CalibrationMz_uTo_RFDigit(double mz_u)
        {
            return (int)Math.Round(mz_u * RFDigitPerU, MidpointRounding.AwayFromZero);
        }

        public static double Convert_QPRFDigitTo_CalibrationMz_u(int rfDigit)
        {
            return rfDigit / RFDigitPerU;
        }

        public static double Convert_0_01u_Tou(uint mz0_01u)
        {
            return mz0_01u / 100.0;
        }
    }
}
