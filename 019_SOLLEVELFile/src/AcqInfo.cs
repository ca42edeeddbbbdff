/*
 * Holds the acquisition settings for self-synchronized trigger cycles and derives from them the
 * largest averager output, the byte width of one stored datum, and an approximate retrieval
 * interval. Settings start at zero through Clear and are filled through the properties or
 * CopyFrom. IsValid reports the first rule a setting breaks. The derived values are recomputed on
 * every read, so they always follow the current fields. OutText dumps both stored and derived
 * values for diagnostics.
 */
using System.Text;


namespace SOLLEVEL.File
{
    //============================================================
    // class AcqInfo
    //
    public class AcqInfo
    {
        private int m_numSsAcq;                                  // Number of self-synchronized trigger cycles to acquire.
                                                                 //   Specified as an int to match the FPGA register computations; a
                                                                 //   variable-size array may be added in a future version of the firmware.

        private int m_triggerIntervalUsec;                       // Trigger interval (of self-synchronized trigger cycles)
        private int m_triggerPulseWidthUsec;                     // Trigger pulse width (of self-synchronized trigger cycles)
        private int m_waitTimeUsec;                              // Wait time between retrievals
        private int m_adcMaxValue;                               // read from FPGA


        public int  NumSsAcq
        {
            get { return m_numSsAcq;                }
            set { m_numSsAcq = value;               }
        }


        public int  TriggerIntervalUsec
        {
            get { return m_triggerIntervalUsec;     }
            set { m_triggerIntervalUsec = value;    }
        }


        public int  TriggerPulseWidthUsec
        {
            get { return m_triggerPulseWidthUsec;   }
            set { m_triggerPulseWidthUsec = value;  }
        }


        public int  WaitTimeUsec
        {
            get { return m_waitTimeUsec;            }
            set { m_waitTimeUsec = value;           }
        }


        public int AdcMaxValue
        {
            get { return m_adcMaxValue; }
            set { m_adcMaxValue = value; }
        }


        public int MaxValueOfAveragerOutput
        {
            // The product of cycle count and ADC full scale, as if every cycle hit the maximum;
            // 1000 cycles with AdcMaxValue 4095 gives 4,095,000.
            get { return m_numSsAcq * m_adcMaxValue; }
        }


        public int NumBytesOfDatum
        {
            // Passes the worst-case output to FileSizeCalc, so the chosen width depends on both
            // NumSsAcq and AdcMaxValue.
            get { return FileSizeCalc.NumBytesOfDatum(MaxValueOfAveragerOutput); }
        }


        // Approximate retrieval interval, not including FPGA reset overhead
        //
        public double RetIntervalMsec
        {
            // The sum is formed in integer microseconds and then scaled to milliseconds; 100
            // cycles at 50 usec plus a 2000 usec wait gives 7000 usec, that is 7.0 msec.
            get { return (m_numSsAcq * m_triggerIntervalUsec + m_waitTimeUsec) * 0.001; }
        }


        //--------------------------------------------------------
        // Construction
        //
        public AcqInfo()
        {
            // Every field becomes zero, so a new instance fails IsValid at its first check until
            // NumSsAcq and the other settings are assigned.
            Clear();
        }


        //--------------------------------------------------------
        // Methods
        //
        public void Clear()
        {
            m_numSsAcq             = 0;
            m_triggerIntervalUsec  = 0;
            m_triggerPulseWidthUsec= 0;
            m_waitTimeUsec         = 0;
            m_adcMaxValue          = 0;
        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so only one error message is
        /// written; o_errSt is left untouched when all checks pass.
        /// </summary>
        public bool IsValid(ref string o_errSt)
        {
            if ( m_numSsAcq <= 0 )
            {
                o_errSt = string.Format("Error 12121401, m_numSsAcq [{0}] <= 0", m_numSsAcq);
                return false;
            }

            if (m_triggerIntervalUsec < 1)
            {
                o_errSt = string.Format("Error 12121402, m_triggerIntervalUsec [{0}] < 1", m_triggerIntervalUsec);
                return false;
            }

            if (m_triggerPulseWidthUsec < 1)
            {
                o_errSt = string.Format("Error 12121403, m_triggerPulseWidthUsec [{0}] < 1", m_triggerPulseWidthUsec);
                return false;
            }

            // The pulse must be strictly shorter than the interval, so an interval of 10 with a
            // width of 10 is rejected.
            if (m_triggerPulseWidthUsec >= m_triggerIntervalUsec)
            {
                o_errSt = string.Format("Error 12121404, m_triggerPulseWidthUsec [{0}] >= m_triggerIntervalUsec [{1}]",
                                          m_triggerPulseWidthUsec, m_triggerIntervalUsec);
                return false;
            }

            // Zero is allowed here, unlike the trigger timings.
            if (m_waitTimeUsec < 0)
            {
                o_errSt = string.Format("Error 12121405, m_waitTimeUsec [{0}] < 0", m_waitTimeUsec);
                return false;
            }

            if (m_adcMaxValue < 255)
            {
                o_errSt = string.Format("Error 12121406, m_adcMaxValue [{0}] < 255", m_adcMaxValue);
                return false;
            }

            return true;
        }


        public void CopyFrom(AcqInfo i_src)
        {
            // Copying onto itself returns early, leaving the fields as they are.
            if (this == i_src)
            {
                return;
            }

            m_numSsAcq                = i_src.m_numSsAcq;
            m_triggerIntervalUsec     = i_src.m_triggerIntervalUsec;
            m_triggerPulseWidthUsec   = i_src.m_triggerPulseWidthUsec;
            m_waitTimeUsec            = i_src.m_waitTimeUsec;
            m_adcMaxValue             = i_src.m_adcMaxValue;
        }


        /// <summary>
        /// Size of one intensity profile: TOF point count times datum width, e.g. 2000 points at 4
        /// bytes gives 8000 bytes.
        /// </summary>
        public int NumBytesProfileIntensityArray(TofAxisInfo i_tofAxisInfo)
        {
            return i_tofAxisInfo.NumPoints * NumBytesOfDatum;
        }


        public void OutText(string i_name, StringBuilder o_sb)
        {
            // Appends to the caller's builder without clearing it: a header line with the given
            // name and runtime type name, then one tab-separated line per stored and derived
            // value.
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);                                               o_sb.AppendLine();
            o_sb.AppendFormat("m_numSsAcq = \t{0}",                         m_numSsAcq);                               o_sb.AppendLine();
            o_sb.AppendFormat("m_triggerIntervalUsec = \t{0}",              m_triggerIntervalUsec);                    o_sb.AppendLine();
            o_sb.AppendFormat("m_triggerPulseWidthUsec = \t{0}",            m_triggerPulseWidthUsec);                  o_sb.AppendLine();
            o_sb.AppendFormat("m_waitTimeUsec = \t{0}",                     m_waitTimeUsec);                           o_sb.AppendLine();
            o_sb.AppendFormat("m_adcMaxValue = \t{0}",                      m_adcMaxValue);                            o_sb.AppendLine();
            o_sb.AppendFormat("MaxValueOfAveragerOutput = \t{0}",           MaxValueOfAveragerOutput);                 o_sb.AppendLine();
            o_sb.AppendFormat("NumBytesOfDatum = \t{0}",                    NumBytesOfDatum);                          o_sb.AppendLine();
            o_sb.AppendFormat("RetIntervalMsec = \t{0}",                    RetIntervalMsec);                          o_sb.AppendLine();
        }
    }
}
