/*
 * Defines an assertion helper that throws an exception carrying a numeric error code, process-wide
 * point and peak limits, and a linear time-of-flight axis that maps point indexes to microsecond
 * values as start plus index times interval. The axis checks itself against the limits in Config,
 * so a call to Config.SetMinValues changes what TofAxisInfo.IsValid and AssertProperties accept
 * from then on.
 */
using System;
using System.Text;

namespace SOLLEVEL
{
    [Serializable]
    public class AssertException : Exception
    {
        /// <summary>
        /// The constructor is private, so instances are only created by the static Assert
        /// overloads.
        /// </summary>
        AssertException(string i_message)
            : base(i_message)
        {
        }

        /// <summary>
        /// Returns quietly when the condition holds; otherwise the code ends up in the message,
        /// e.g. errNo 12070101 gives "SOLLEVEL.Assert [12070101]".
        /// </summary>
        public static void Assert(bool i_condition, int i_errNo)
        {
            if (i_condition)
            {
                return;
            }

            throw new AssertException(String.Format("SOLLEVEL.Assert [{0}]", i_errNo));
        }

        public static void Assert(bool i_condition, string i_msg, int i_errNo)
        {
            if (i_condition)
            {
                return;
            }

            throw new AssertException(String.Format("SOLLEVEL.Assert [{0}] / {1}", i_errNo, i_msg));
        }
    }

    /// <summary>
    /// Limits live in static fields, so every reader in the process sees the latest values set
    /// here.
    /// </summary>
    public static class Config
    {
        static int m_maxNumPointsSpectrum = 300000;
        public static int MaxNumPointsSpectrum
        {
            get { return m_maxNumPointsSpectrum; }
        }

        static int m_maxNumPointsChromatogram = 600000;
        public static int MaxNumPointsChromatogram
        {
            get { return m_maxNumPointsChromatogram; }
        }

        static int m_maxNumPeaksSpectrum = 10000;
        public static int MaxNumPeaksSpectrum
        {
            get { return m_maxNumPeaksSpectrum; }
        }

        static int m_minNumPointsSpectrum = 256;
        public static int MinNumPointsSpectrum
        {
            get { return m_minNumPointsSpectrum; }
        }

        static int m_minNumPointsChromatogram = 2;
        public static int MinNumPointsChromatogram
        {
            get { return m_minNumPointsChromatogram; }
        }

        /// <summary>
        /// Values are stored as given, with no range or ordering checks between them.
        /// </summary>
        public static void SetMaxValues(
           int i_maxNumPointsSpectrum,
           int i_maxNumPointsChromatogram,
           int i_maxNumPeaksSpectrum
           )
        {
            m_maxNumPointsSpectrum = i_maxNumPointsSpectrum;
            m_maxNumPointsChromatogram = i_maxNumPointsChromatogram;
            m_maxNumPeaksSpectrum = i_maxNumPeaksSpectrum;
        }

        public static void SetMinValues(
           int i_minNumPointsSpectrum,
           int i_minNumPointsChromatogram
           )
        {
            m_minNumPointsSpectrum = i_minNumPointsSpectrum;
            m_minNumPointsChromatogram = i_minNumPointsChromatogram;
        }
    }

    /// <summary>
    /// Describes an evenly spaced axis; NumPoints, StartUsec and IntervalUsec fully define every
    /// point.
    /// </summary>
    public class TofAxisInfo
    {
        double m_startUsec = 0.0;
        public double StartUsec
        {
            get { return m_startUsec; }
            set { m_startUsec = value; }
        }

        double m_intervalUsec = 0.0005;
        public double IntervalUsec
        {
            get { return m_intervalUsec; }
            set { m_intervalUsec = value; }
        }

        int m_numPoints = 0;
        public int NumPoints
        {
            get { return m_numPoints; }
            set { m_numPoints = value; }
        }

        public double MinTofUsec
        {
            get { return TofUsecFromIndex(0); }
        }

        /// <summary>
        /// With NumPoints 0 this reads index -1, e.g. defaults give 0 + (-1) * 0.0005 = -0.0005,
        /// which is below MinTofUsec, so InRange then returns false for every value.
        /// </summary>
        public double MaxTofUsec
        {
            get { return TofUsecFromIndex(m_numPoints - 1); }
        }

        /// <summary>
        /// Restores the same defaults as the field initializers.
        /// </summary>
        public void Clear()
        {
            m_numPoints = 0;
            m_intervalUsec = 0.0005;
            m_startUsec = 0.0;
        }

        /// <summary>
        /// The interval is checked first, so when both checks fail only the interval message is
        /// reported; o_errSt is left unchanged on success.
        /// </summary>
        public bool IsValid(ref string o_errSt)
        {
            if (m_intervalUsec < 0.0001)
            {
                o_errSt = String.Format("m_intervalUsec [{0}] < 0.0001", m_intervalUsec);
                return false;
            }

            if (m_numPoints < Config.MinNumPointsSpectrum)
            {
                o_errSt = String.Format("m_numPoints [{0}] < Config.MinNumPointsSpectrum [{1}]", 
                    m_numPoints, Config.MinNumPointsSpectrum);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The reference check skips a needless self-copy; a null source throws
        /// NullReferenceException when its fields are read.
        /// </summary>
        public void CopyFrom(TofAxisInfo i_src)
        {
            if (this == i_src)
            {
                return;
            }

            m_startUsec = i_src.m_startUsec;
            m_intervalUsec = i_src.m_intervalUsec;
            m_numPoints = i_src.m_numPoints;
        }

        /// <summary>
        /// Takes a double so fractional indexes interpolate, e.g. start 10, interval 0.0005, index
        /// 2.5 gives 10.00125.
        /// </summary>
        public double TofUsecFromIndex(double i_index)
        {
            return m_startUsec + i_index * m_intervalUsec;
        }

        /// <summary>
        /// Fills only the first NumPoints entries using the same formula as TofUsecFromIndex; a
        /// longer array keeps its tail, and a shorter one fails with code 12070101.
        /// </summary>
        public void CalcTofUsecArray(double[] o_tofUsecArray)
        {
            AssertException.Assert(o_tofUsecArray.Length >= m_numPoints, 12070101);
            for (int i = 0; i < m_numPoints; ++i)
            {
                o_tofUsecArray[i] = m_startUsec + i * m_intervalUsec;
            }
        }

        /// <summary>
        /// Inverse of TofUsecFromIndex; the result is neither rounded nor clamped, so values
        /// outside the axis give indexes below 0 or above NumPoints - 1.
        /// </summary>
        public double IndexDoubleFromTofUsec(double i_tofUsec)
        {
            return (i_tofUsec - m_startUsec) / m_intervalUsec;
        }

        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public bool InRange(double i_tofUsec)
        {
            if (i_tofUsec < MinTofUsec)
            {
                return false;
            }

            if (i_tofUsec > MaxTofUsec)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// NumPoints must match exactly, while start and interval may differ by up to 0.000001
        /// microseconds; only the first difference found is reported.
        /// </summary>
        public bool IsEqualTo(TofAxisInfo i_tofAxisInfo, ref string o_diffSt)
        {
            if (m_numPoints != i_tofAxisInfo.m_numPoints)
            {
                o_diffSt = String.Format("NumPoints [{0}] != i_tofAxisInfo.NumPoint [{1}]",
                    m_numPoints, i_tofAxisInfo.m_numPoints);
                return false;
            }

            if (Math.Abs(m_startUsec - i_tofAxisInfo.m_startUsec) > 0.000001)
            {
                o_diffSt = String.Format("StartUsec [{0}] != i_tofAxisInfo.StartUsec [{1}]",
                    m_startUsec, i_tofAxisInfo.m_startUsec);
                return false;
            }

            if (Math.Abs(m_intervalUsec - i_tofAxisInfo.m_intervalUsec) > 0.000001)
            {
                o_diffSt = String.Format("IntervalUsec [{0}] != i_tofAxisInfo.IntervalUsec [{1}]",
                    m_intervalUsec, i_tofAxisInfo.m_intervalUsec);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns a failed IsValid into an AssertException with code 12060104 and the validation
        /// message.
        /// </summary>
        public void AssertProperties()
        {
            string errSt = String.Empty;
            AssertException.Assert(IsValid(ref errSt), errSt, 12060104);
        }

        /// <summary>
        /// Appends a header line, then one tab-separated line per field; AppendFormat formats the
        /// numbers using the current culture.
        /// </summary>
        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_startUsec = \t{0}", m_startUsec);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_intervalUsec = \t{0}", m_intervalUsec);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numPoints = \t{0}", m_numPoints);
            o_sb.AppendLine();
        }
    }
}
