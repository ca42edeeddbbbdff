namespace Calvetix.Converter.MassSpectrumConverters
{
    /// <summary>
    /// セントロイド 1 本のピーク幅 (半値幅)
    /// </summary>
    public class PeakWidth
    {
        /// <summary>セントロイド m/z [u]</summary>
        public double mz_u;

        /// <summary>セントロイド強度 (ベースレベルを引いた値)</summary>
        public uint centroidIntensity;

        /// <summary>プロファイルのピークトップ強度 (ベースレベルを引いた値)</summary>
        public uint profilePeakTopIntensnity;

        /// <summary>幅を測る強度 (ピークトップの半分)</summary>
        public double thresholdIntensity;

        /// <summary>ピークトップから左側の幅 [u]</summary>
        public double leftWidth;

        /// <summary>ピークトップから右側の幅 [u]</summary>
        public double rightWidth;

        /// <summary>全幅 [u] (leftWidth + rightWidth)</summary>
        public double fullWidth;

        public override string ToString()
        {
            return $"[mz_u]{mz_u} [fullWidth]{fullWidth}";
        }
    }
}
