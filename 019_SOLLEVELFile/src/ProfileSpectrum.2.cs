/*
 * Holds one profile spectrum as a reusable buffer: scan index, retention time, TIC, point count,
 * minimum and overflow intensities, and an int intensity array. Writers accept it only after
 * IsValid passes.
 */
namespace SOLLEVEL.File
{
    //*************************************************************************
    // クラス：プロファイルのスペクトル
    //*************************************************************************
    public class ProfileSpectrum
    {
        private int m_scanIndex;
        private double m_retTimeSec;
        private double m_ticValue;
        private int m_numPoints;
        private int m_minIntensity;
        private int m_overflowIntensity;
        private int[] m_intensityArray;

        public int ScanIndex { get { return m_scanIndex; } set { m_scanIndex = value; } }
        public double RetTimeSec { get { return m_retTimeSec; } set { m_retTimeSec = value; } }
        public double TicValue { get { return m_ticValue; } set { m_ticValue = value; } }
        public int NumPoints { get { return m_numPoints; } set { m_numPoints = value; } }
        public int MinIntensity { get { return m_minIntensity; } set { m_minIntensity = value; } }
        public int OverflowIntensity { get { return m_overflowIntensity; } set { m_overflowIntensity = value; } }
        public int[] IntensityArray { get { return m_intensityArray; } set { m_intensityArray = value; } }

        /// <summary>
        /// Resets only the scalar fields; IntensityArray is kept, so the same buffer can be
        /// refilled without reallocating.
        /// </summary>
        public void Clear()
        {
            m_scanIndex = 0;
            m_retTimeSec = 0.0;
            m_ticValue = 0.0;
            m_numPoints = 0;
            m_minIntensity = 0;
            m_overflowIntensity = 0;
        }

        // データチェック
        public bool IsValid(ref string o_errSt)
        {
            // Checks run in order, and the first failure sets o_errSt and returns false. Zero is
            // accepted for scan index, time and TIC. The point count must lie within
            // Config.MinNumPointsSpectrum to Config.MaxNumPointsSpectrum inclusive. IntensityArray
            // itself is not examined.
            if (m_scanIndex < 0)
            {
                o_errSt = string.Format("Error 12121426, m_scanIndex [{0}] < 0", m_scanIndex);
                return false;
            }

            if (m_retTimeSec < 0.0)
            {
                o_errSt = string.Format("Error 12121427, m_retTimeSec [{0}] < 0", m_retTimeSec);
                return false;
            }

            if (m_ticValue < 0.0)
            {
                o_errSt = string.Format("Error 12121428, m_ticValue [{0}] < 0", m_ticValue);
                return false;
            }

            if (m_numPoints < Config.MinNumPointsSpectrum)
            {
                o_errSt = string.Format("Error 12121429, m_numPoints [{0}] < Config.MinNumPointsSpectrum [{1}]",
                    m_numPoints, Config.MinNumPointsSpectrum);
                return false;
            }

            if (m_numPoints > Config.MaxNumPointsSpectrum)
            {
                o_errSt = string.Format("Error 12121430, m_numPoints [{0}] > Config.MaxNumPointsSpectrum [{1}]",
                    m_numPoints, Config.MaxNumPointsSpectrum);
                return false;
            }

            return true;
        }
    }
}
