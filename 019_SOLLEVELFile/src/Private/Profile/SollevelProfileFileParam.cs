/*
 * Describes the layout of RPC and RPS files: the header identifiers, the fixed byte offset of the
 * spectrum count, the size and position of each per-scan RPC record, and RPS intensity-array
 * offsets derived from the held axis and acquisition settings. It owns a TofAxisInfo and an
 * AcqInfo plus three flags, which SollevelRpcReader fills from a file header and then checks
 * through IsValid.
 */
using System.Text;

namespace SOLLEVEL.File.Private.Profile {
	//--- Data format of RPC and RPS files 

    class SollevelProfileFileParam {
		/// <summary>
		/// Compared with the first int32 of an RPC header.
		/// </summary>
		public static readonly int			FileMark = 0x435052;				//"RPC"
		public static readonly int			FileVersion = 1;					
		/// <summary>
		/// The spectrum count is an int32 stored at this absolute byte offset, so the header must
		/// end at or before it.
		/// </summary>
		public static readonly int          OffsetNumSpectra = 1024;

		private TofAxisInfo		m_tofAxisInfo = new TofAxisInfo();
		private AcqInfo			m_acqInfo = new AcqInfo();

		public bool	m_isSprCalc;
		public bool	m_isBlcCalc;
		public bool	m_isJnrCalc;

    	public static string  RpcFileName(string i_fileNameWithoutType) {
			return  i_fileNameWithoutType + ".RPC";
		}

		public static string  RpsFileName(string i_fileNameWithoutType) {
			return  i_fileNameWithoutType + ".RPS";
		}

        /// <summary>
        /// Two doubles and two ints make 24 bytes per record.
        /// </summary>
        public static int NumBytesRpcItem { 
			get {
				return  8 		// m_retTimeSec  
					   + 8 		// m_ticValue
					   + 4 		// m_minIntensity
					   + 4    	// m_overflowIntensity; 
					   ;		// = kNumBytesRpcItem
			}
		}

		public static long OffsetRpcItemStart {
			get {
				return OffsetRpcItem(0);
			}
		}

		/// <summary>
		/// Records start 4 bytes after the spectrum count; scan 10 begins at 1024 + 4 + 10 * 24 =
		/// 1268. Widening to long before the multiply keeps large scan indices from overflowing
		/// int.
		/// </summary>
		public static long OffsetRpcItem(int i_scanIndex) {
			return  OffsetNumSpectra + 4  + (long)i_scanIndex * NumBytesRpcItem;
		}

		public TofAxisInfo TofAxisInfo { 
			get { return m_tofAxisInfo;} 
		}

		public AcqInfo AcqInfo {
			get { return m_acqInfo;} 
		}

		/// <summary>
		/// The per-spectrum array size is narrowed to int here, while the offset calculation below
		/// keeps it as long.
		/// </summary>
		public int CalcRpsNumBytesOfIntensityArray(){
			return  (int) (m_acqInfo.NumBytesProfileIntensityArray(m_tofAxisInfo));
		}

		/// <summary>
		/// RPS offsets start at byte 0 and step by one intensity array per scan, so scan 3 starts
		/// at three array sizes.
		/// </summary>
		public long CalcRpsStartOffsetOfIntensityArray(int i_scanIndex) {
			return 	(long) i_scanIndex * m_acqInfo.NumBytesProfileIntensityArray(m_tofAxisInfo);
		}

		public void Clear() {
			m_tofAxisInfo.Clear();
			m_acqInfo.Clear();
			m_isSprCalc = false;
			m_isBlcCalc = false;
			m_isJnrCalc = false;
		}

		//--- Return true if success ---
		public bool IsValid(ref string	o_errSt){
			if(!m_tofAxisInfo.IsValid(ref o_errSt)){
				return false;
			}

			if(!m_acqInfo.IsValid(ref o_errSt)){
				return false;
			}
			return  true;
		}

		public void CopyFrom(SollevelProfileFileParam	i_src) {
			// Copying onto itself returns early.
			if (ReferenceEquals(this, i_src)) {
			 return;
			}

			m_tofAxisInfo.CopyFrom(i_src.m_tofAxisInfo);
			m_acqInfo.CopyFrom(i_src.m_acqInfo);
			m_isSprCalc = i_src.m_isSprCalc;
			m_isBlcCalc = i_src.m_isBlcCalc;
			m_isJnrCalc = i_src.m_isJnrCalc;

		}

		/// <summary>
		/// Appends a tab-separated dump of the layout constants, the derived sizes and the flags,
		/// then the nested axis and acquisition info.
		/// </summary>
		public void OutText(string			i_name,
							StringBuilder	o_sb) {
			o_sb.AppendFormat("*--- {0}: {1}",i_name, this.GetType().Name); o_sb.AppendLine();
			o_sb.AppendFormat("FileMark = \t{0}",FileMark); o_sb.AppendLine();
			o_sb.AppendFormat("FileVersion = \t{0}",FileVersion); o_sb.AppendLine();
			o_sb.AppendFormat("OffsetOfNumSpectra = \t{0}",OffsetNumSpectra); o_sb.AppendLine();
			o_sb.AppendFormat("NumBytesRpcItem = \t{0}",NumBytesRpcItem); o_sb.AppendLine();
			o_sb.AppendFormat("OffsetRpcItemStart = \t{0}",OffsetRpcItemStart); o_sb.AppendLine();
			o_sb.AppendFormat("CalcRpsNumBytesOfIntensityArray = \t{0}",CalcRpsNumBytesOfIntensityArray()); o_sb.AppendLine();
			o_sb.AppendFormat("m_isSprCalc = \t{0}",m_isSprCalc); o_sb.AppendLine();
			o_sb.AppendFormat("m_isBlcCalc = \t{0}",m_isBlcCalc); o_sb.AppendLine();
			o_sb.AppendFormat("m_isJnrCalc = \t{0}",m_isJnrCalc); o_sb.AppendLine(); o_sb.AppendLine();
			m_tofAxisInfo.OutText("m_tofAxisInfo", o_sb); o_sb.AppendLine();
			m_acqInfo.OutText("m_acqInfo", o_sb);
		}

	} // class SollevelProfileFileParam
} // namespace SOLLEVEL.File.Private.Profile
