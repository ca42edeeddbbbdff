/*
 * Holds the fixed byte layout of a bar file and the per-file header content. The static members
 * give the layout: the position of the scan count, the 20-byte size of each RBC item with the
 * offset of any item, the 5-byte widths of a peak's position and intensity, and the RBC/RBS file
 * names. Each instance holds a TofAxisInfo, an AcqInfo and three calculation flags. Clear,
 * IsValid, CopyFrom and OutText first pass the call to the two info objects and then handle the
 * flags.
 */
using System.Text;
using System.IO;


namespace SOLLEVEL.File.Private.Bar
{
    class SollevelBarFileParam
    {
        public static readonly int FileMark = 0x434252;
        public static readonly int FileVersion = 0x002;

        /// <summary>
        /// The scan count is an int stored at byte 1024, and the RBC items follow right after it.
        /// </summary>
        public static readonly int OffsetNumSpectra = 1 * 1024;

        public static readonly int NumBytesPeakPosition = 5;
        public static readonly int NumBytesPeakIntensity = 5;
        /// <summary>
        /// 5 + 5 = 10 bytes per peak.
        /// </summary>
        public static int NumBytesSinglePeak
        {
            get { return NumBytesPeakPosition + NumBytesPeakIntensity; }
        }

        /// <summary>
        /// The extension is appended as is, so the caller must pass a name that has no extension.
        /// </summary>
        public static string RbcFileName(string i_fileNameWithoutType)
        {
            return i_fileNameWithoutType + ".RBC";
        }
        public static string RbsFileName(string i_fileNameWithoutType)
        {
            return i_fileNameWithoutType + ".RBS";
        }

        public static int NumBytesRbcItem
        { 
            get { return 20; }
        }
        public static long OffsetRbcItemStart
        {
            get { return SollevelBarFileParam.OffsetRbcItem(i_scanIndex: 0); }
        }
        /// <summary>
        /// Offset = 1024 + sizeof(int) + index * 20, so scan 0 starts at 1028 and scan 3 at 1088.
        /// The index is widened to long before the multiply, so a large index cannot overflow int.
        /// </summary>
        public static long OffsetRbcItem(int i_scanIndex)
        {
            return SollevelBarFileParam.OffsetNumSpectra + sizeof(int) +
                ((long)i_scanIndex * SollevelBarFileParam.NumBytesRbcItem);
        }

        /// <summary>
        /// This field is never reassigned, because Clear and CopyFrom change the object in place. A
        /// reference taken from the TofAxisInfo getter therefore stays current.
        /// </summary>
        TofAxisInfo m_tofAxisInfo = new TofAxisInfo();
        public TofAxisInfo TofAxisInfo 
        { 
            get { return m_tofAxisInfo; }
        }

        AcqInfo m_acqInfo = new AcqInfo();
        public AcqInfo AcqInfo 
        { 
            get { return m_acqInfo; }
        }

        public bool m_isSprCalc;
        public bool m_isBlcCalc;
        public bool m_isJnrCalc;

        public void Clear()
        {
            m_tofAxisInfo.Clear();
            m_acqInfo.Clear();

            m_isSprCalc = false;
            m_isBlcCalc = false;
            m_isJnrCalc = false;
        }
        /// <summary>
        /// Stops at the first part that fails, and that part's IsValid gets o_errSt. The three
        /// flags are not checked.
        /// </summary>
        public bool IsValid(ref string o_errSt)
        {
            if (!m_tofAxisInfo.IsValid(ref o_errSt))
            {
                return false;
            }
            if (!m_acqInfo.IsValid(ref o_errSt))
            {
                return false;
            }
            return true;
        }
        public void CopyFrom(SollevelBarFileParam i_src)
        {
            // Copying an object onto itself returns at once.
            if (this == i_src)
            {
                return;
            }

            m_tofAxisInfo.CopyFrom(i_src.m_tofAxisInfo);
            m_acqInfo.CopyFrom(i_src.m_acqInfo);

            m_isSprCalc = i_src.m_isSprCalc;
            m_isBlcCalc = i_src.m_isBlcCalc;
            m_isJnrCalc = i_src.m_isJnrCalc;
        }

        /// <summary>
        /// Appends to o_sb without clearing it. The static layout values are dumped next to the
        /// instance values, so one dump shows both the layout and the content.
        /// </summary>
        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, this.GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("FileMark = \t{0}", SollevelBarFileParam.FileMark);
            o_sb.AppendLine();
            o_sb.AppendFormat("FileVersion = \t{0}", SollevelBarFileParam.FileVersion);
            o_sb.AppendLine();

            o_sb.AppendFormat("OffsetOfNumSpectra = \t{0}", SollevelBarFileParam.OffsetNumSpectra);
            o_sb.AppendLine();

            o_sb.AppendFormat("NumBytesRbcItem = \t{0}", SollevelBarFileParam.NumBytesRbcItem);
            o_sb.AppendLine();
            o_sb.AppendFormat("OffsetRbcItemStart = \t{0}", SollevelBarFileParam.OffsetRbcItemStart);
            o_sb.AppendLine();

            o_sb.AppendFormat("NumBytesPeakPosition = \t{0}", SollevelBarFileParam.NumBytesPeakPosition);
            o_sb.AppendLine();
            o_sb.AppendFormat("NumBytesPeakIntensity = \t{0}", SollevelBarFileParam.NumBytesPeakIntensity);
            o_sb.AppendLine();
            o_sb.AppendFormat("NumBytesSinglePeak = \t{0}", SollevelBarFileParam.NumBytesSinglePeak);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_isSprCalc = \t{0}", m_isSprCalc);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_isBlcCalc = \t{0}", m_isBlcCalc);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_isJnrCalc = \t{0}", m_isJnrCalc);
            o_sb.AppendLine();
            o_sb.AppendLine();

            m_tofAxisInfo.OutText("m_tofAxisInfo", o_sb);
            o_sb.AppendLine();
            m_acqInfo.OutText("m_acqInfo", o_sb);
        }
    }
}
