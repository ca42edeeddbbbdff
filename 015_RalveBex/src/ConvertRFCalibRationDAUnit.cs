/*
 * Converts DA values between the firmware scale and the software scale by multiplying by a fixed
 * factor and rounding to the nearest integer; for example, ToSW(1000) gives 153 and ToFW(153)
 * gives 1003.
 */
using System;

namespace RalveBex
{
    public static class ConvertRFCalibRationDAUnit
    {
        /// <summary>
        /// DA値を標準入力された状態から、お互いが認識しているDA単位に変換します。
        /// </summary>
        /// <param name="valueFW"></param>
        /// <returns></returns>
        public static UInt32 ToSW(UInt32 valueFW)
        {
            // Math.Round without a mode rounds midpoints to even, so a product of exactly x.5 goes
            // to the nearest even integer.
            return (UInt32)Math.Round(0.15257495994506753 * valueFW, 0);
        }

        /// <summary>
        /// DA値をお互いが認識しているDA単位から、標準入力用の状態に変換します。
        /// </summary>
        /// <param name="valueSW"></param>
        /// <returns></returns>
        public static UInt32 ToFW(UInt32 valueSW)
        {
			return (UInt32)Math.Round(6.554155415541554 * valueSW, 0);
        }
    }
}
