using System;

namespace RalveBex
{
    /// <summary>
    /// m/z の単位変換
    /// 1u, 10mu (0.01u), 100uu (0.0001u = 1/10000 u) の間で変換する。整数への変換は四捨五入。
    /// </summary>
    public static class MzConverter
    {
        /// <summary>1/10000 u → 10mu (例: 10046000 → 100460 = 1004.6 u)</summary>
        public static uint From10000uTo10Mu(uint mz10000u)
        {
            return (uint)Math.Round(mz10000u / 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>u → 10mu (例: 256.15 → 25615)</summary>
        public static uint From1uTo10Mu(double mz_u)
        {
            return (uint)Math.Round(mz_u * 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>u → 1/10000 u (例: 256.15 → 2561500)</summary>
        public static uint To10000u(double mz_u)
        {
            return (uint)Math.Round(mz_u * 10000.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>10mu → 100uu (1/10000 u) (例: 25615 → 2561500)</summary>
        public static uint From10muTo100uu(uint mz10mu)
        {
            return mz10mu * 100;
        }
    }
}
