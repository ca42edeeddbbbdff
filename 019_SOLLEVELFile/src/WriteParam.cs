/*
 * Holds the settings for writing a file: axis and acquisition info, base file name, maximum
 * spectrum count and three flags. IsValid checks them and, only on success, derives spectra per
 * second and two file-size estimates. These derived values are reset at the start of every IsValid
 * call and have no setters, so they read as zero until a validation succeeds. CopyFrom copies both
 * the settings and the derived values.
 */
using System.Text;

namespace SOLLEVEL.File {
	// Parameter about writing file

	public class WriteParam {
		/// <summary>
		/// Exposed only through getters, so callers change the axis and acquisition settings in
		/// place.
		/// </summary>
		private TofAxisInfo m_tofAxisInfo = new TofAxisInfo();
		private AcqInfo m_acqInfo = new AcqInfo();
		private string   m_fileNameWithoutType = string.Empty;
		private int      m_numSpectraMax = 0;
		private bool     m_isSprCalc = false;
		private bool     m_isBlcCalc = false;
		private bool     m_isJnrCalc = false;
		private int      m_numSpectraPerSec = 0;
		private long     m_fileSizeProfileIntensityData = 0;
		private long     m_fileSizeBarPeakData = 0;

		public string FileNameWithoutType {
			get{ return m_fileNameWithoutType; }
			set{ m_fileNameWithoutType = value; }
		}

		public int NumSpectraMax {
			get{ return m_numSpectraMax;}
			set{ m_numSpectraMax = value; }
		}

		public bool IsSprCalc {
			get{ return m_isSprCalc;}
			set{ m_isSprCalc = value; }
		}

		public bool IsBlcCalc {
			get{ return m_isBlcCalc;}
			set{ m_isBlcCalc = value; }
		}

		public bool IsJnrCalc {
			get{ return m_isJnrCalc;}
			set{ m_isJnrCalc = value; }
		}

		public TofAxisInfo TofAxisInfo{
			get{ return m_tofAxisInfo; }
		}

		public AcqInfo AcqInfo{
			get{ return m_acqInfo; }
		}

		/// <summary>
		/// Set only by a successful IsValid.
		/// </summary>
		public int NumSpectraPerSec{
			get{ return m_numSpectraPerSec; }
		}

		public long FileSizeProfileIntensityData{
			get{ return m_fileSizeProfileIntensityData; }
		}

		public long FileSizeBarPeakData{
			get{ return m_fileSizeBarPeakData; }
		}

		public void Clear(){
			m_tofAxisInfo.Clear();
			m_acqInfo.Clear();
			m_fileNameWithoutType = string.Empty;
			m_numSpectraMax = 0;
			m_isSprCalc  = false;
			m_isBlcCalc = false;
			m_isJnrCalc = false;
			m_numSpectraPerSec = 0;
			m_fileSizeProfileIntensityData = 0;
			m_fileSizeBarPeakData = 0;
		}

		/// <summary>
		/// Clearing the derived values first means a failing call leaves them at zero rather than
		/// at a previous result.
		/// </summary>
		public bool IsValid(ref string o_errSt){
			m_numSpectraPerSec = 0;
			m_fileSizeProfileIntensityData = 0;
			m_fileSizeBarPeakData =0;

			if(!m_tofAxisInfo.IsValid(ref o_errSt)){
				return false;
			}

			if(!m_acqInfo.IsValid(ref o_errSt)){
				return false;
			}

			// The trigger interval must exceed the largest time-of-flight on the axis.
			if(m_acqInfo.TriggerIntervalUsec <= m_tofAxisInfo.MaxTofUsec) {
				o_errSt = string.Format("Error 12121436, m_acqInfo.m_triggerIntervalUsec [{0}] <= m_tofAxisInfo.MaxTofUsec [{1}]",
				 m_acqInfo.TriggerIntervalUsec, m_tofAxisInfo.MaxTofUsec);
				 return false;
			}

			if(string.IsNullOrWhiteSpace(m_fileNameWithoutType)) {
				o_errSt = "Error 12121437, m_fileNameWithoutType is empty";
				 return false;
			}

			// The accepted spectrum count runs from Config.MinNumPointsChromatogram to
			// Config.MaxNumPointsChromatogram inclusive.
			if(m_numSpectraMax < Config.MinNumPointsChromatogram) {
				o_errSt = string.Format("Error 12121438, m_numSpectraMax [{0}] < SOLLEVEL.Config.MinNumPointsChromatogram [{1}]",
				 m_numSpectraMax, Config.MinNumPointsChromatogram);
				return false;
			}

			if(m_numSpectraMax > Config.MaxNumPointsChromatogram) {
				o_errSt = string.Format("Error 12121439, m_numSpectraMax [{0}] > SOLLEVEL.Config.MaxNumPointsChromatogram [{1}]",
				 m_numSpectraMax, Config.MaxNumPointsChromatogram);
				return false;
			}

			// A 100 ms interval gives 10 spectra per second; 2000 ms gives 0.5, which truncates to
			// 0 and is raised to 1.
			double retIntervalSec = m_acqInfo.RetIntervalMsec * 0.001;
			m_numSpectraPerSec = (int)(1.0 / retIntervalSec);
			if(m_numSpectraPerSec < 1) {
				m_numSpectraPerSec = 1;
			}
 			// The long cast comes before the multiply; 3000 spectra of 40,000 bytes give
 			// 120,000,000 bytes, and one third of that is 40,000,000.
 			m_fileSizeProfileIntensityData = (long) (m_numSpectraMax) * m_acqInfo.NumBytesProfileIntensityArray(m_tofAxisInfo);
			m_fileSizeBarPeakData = m_fileSizeProfileIntensityData / 3;	// 3 is a bit more than 2

			// All three derived values must be positive once validation passes.
			AssertException.Assert(( m_numSpectraPerSec > 0), 12121332);
			AssertException.Assert(( m_fileSizeProfileIntensityData > 0), 12121333);
			AssertException.Assert(( m_fileSizeBarPeakData > 0), 12121334);

			return true;
		}

		/// <summary>
		/// The derived values are copied too, so the copy matches the source's last validation
		/// without running IsValid again.
		/// </summary>
		public void CopyFrom(WriteParam i_src){
			if (ReferenceEquals(this, i_src)) {
			  return;
			}

			m_acqInfo.CopyFrom(i_src.m_acqInfo);
			m_tofAxisInfo.CopyFrom(i_src.m_tofAxisInfo);
			m_fileNameWithoutType = i_src.m_fileNameWithoutType;
			m_numSpectraMax = i_src.m_numSpectraMax;
			m_isSprCalc = i_src.m_isSprCalc;
			m_isBlcCalc = i_src.m_isBlcCalc;
			m_isJnrCalc = i_src.m_isJnrCalc;
			m_numSpectraPerSec = i_src.m_numSpectraPerSec;
			m_fileSizeProfileIntensityData = i_src.m_fileSizeProfileIntensityData;
			m_fileSizeBarPeakData = i_src.m_fileSizeBarPeakData;
		}
		/// <summary>
		/// Appends a tab-separated dump of the settings and derived values, then the nested axis
		/// and acquisition info.
		/// </summary>
		public void OutText(	string				i_name,
								   StringBuilder   o_sb			       ) {
			o_sb.AppendFormat("*--- {0}: {1}",i_name, this.GetType().Name); o_sb.AppendLine();
			o_sb.AppendFormat("m_fileNameWithoutType = \t{0}",m_fileNameWithoutType); o_sb.AppendLine();
			o_sb.AppendFormat("m_numSpectraMax = \t{0}",m_numSpectraMax); o_sb.AppendLine();
			o_sb.AppendFormat("m_isSprCalc = \t{0}",m_isSprCalc); o_sb.AppendLine();
			o_sb.AppendFormat("m_isBlcCalc = \t{0}",m_isBlcCalc); o_sb.AppendLine();
			o_sb.AppendFormat("m_isJnrCalc = \t{0}",m_isJnrCalc); o_sb.AppendLine();
			o_sb.AppendFormat("m_numSpectraPerSec = \t{0}",m_numSpectraPerSec); o_sb.AppendLine();
			o_sb.AppendFormat("m_fileSizeProfileIntensityData = \t{0}",m_fileSizeProfileIntensityData); o_sb.AppendLine();
			o_sb.AppendFormat("m_fileSizeBarPeakData = \t{0}",m_fileSizeBarPeakData); o_sb.AppendLine();
			o_sb.AppendLine();
			m_tofAxisInfo.OutText("m_tofAxisInfo", o_sb); o_sb.AppendLine();
			m_acqInfo.OutText("m_acqInfo", o_sb);
		}

	} // class WriteParam

} // namespace SOLLEVEL.File
