/*
 * Reads a profile data set stored as a pair of files. OpenData first reads the RPC file, which
 * fills m_fileParam, the noise value, the spectrum count and four per-scan arrays. It then opens
 * the RPS file, whose datum size comes from those parameters. ReadSpectrum and ReadRawSpectrum
 * seek into the RPS file at an offset computed from the scan index, using that scan's minimum and
 * overflow intensities. The retention-time calculator wraps the same retention-time array, so its
 * lookups see whatever the last OpenData loaded, and every data access needs the open state that
 * CloseData resets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Profile;

namespace SOLLEVEL.File
{
    //*************************************************************************
    // クラス：プロファイルリーダ
    //*************************************************************************
    public class ProfileReader
    {
        /// <summary>
        /// Stays open from P_OpenRpsFile until CloseData, and every spectrum read goes through it.
        /// </summary>
        private readonly SollevelRpsReader     m_rpsReader = new SollevelRpsReader();
        /// <summary>
        /// Filled by the RPC reader on open and cleared by CloseData. It supplies the TOF axis, the
        /// acquisition info, the calc flags and the RPS offset formula.
        /// </summary>
        private readonly SollevelProfileFileParam m_fileParam = new SollevelProfileFileParam();

        /// <summary>
        /// Created once, on the first OpenData, around m_retTimeSecArray itself, so it reads the
        /// values that each later open writes into that array.
        /// </summary>
        private SollevelRetTimeCalc m_retTimeCalc;
        /// <summary>
        /// The four per-scan arrays are allocated once at Config.MaxNumPointsChromatogram and
        /// reused by every open. Only the first m_numSpectra entries belong to the current file:
        /// with 500 spectra, indexes 500 and up are not part of it.
        /// </summary>
        private double[] m_retTimeSecArray;
        private double[] m_ticValueArray;
        private int[] m_minIntensityArray;
        private int[] m_overflowIntensityArray;
        /// <summary>
        /// Reused for every read; its offset and intensity fields are overwritten for each scan
        /// before the call into m_rpsReader.
        /// </summary>
        private SollevelRpsReader.SollevelReadParam m_readParam;
        /// <summary>
        /// Single-element list reused by the whole-spectrum ReadSpectrum overload, so that overload
        /// allocates nothing per call.
        /// </summary>
        private List<IndexRange> m_indexRangeList;

        private bool m_openFlag;
        private int m_numSpectra;
        private double m_noiseValue;

        private string m_fileNameWithoutType = string.Empty;

        public double[] RetTimeSecArray { get { return m_retTimeSecArray; } }
        public double[] TicValueArray { get { return m_ticValueArray; } }
        public int[] MinIntensityArray { get { return m_minIntensityArray; } }
        public int[] OverflowIntensityArray { get { return m_overflowIntensityArray; } }

        public bool IsOpened { get { return m_openFlag; } }
        public int NumSpectra { get { return m_numSpectra; } }
        public double NoiseValue { get { return m_noiseValue; } }

        public string FileNameWithoutType
        {
            get { return m_fileNameWithoutType; }
        }

        public TofAxisInfo TofAxisInfo { get { return m_fileParam.TofAxisInfo; } }
        public AcqInfo AcqInfo { get { return m_fileParam.AcqInfo; } }
        public bool IsSprCalc { get { return m_fileParam.m_isSprCalc; } }
        public bool IsBlcCalc { get { return m_fileParam.m_isBlcCalc; } }
        public bool IsJnrCalc { get { return m_fileParam.m_isJnrCalc; } }

        public int NumPointsSpectrum
        {
            get
            {
                // A closed reader reports 0 instead of reading the cleared parameters.
                if (!m_openFlag) return 0;
                return m_fileParam.TofAxisInfo.NumPoints;
            }
        }

        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public ProfileReader()
        {
            // Prepares the reusable range list and read parameters; no file is touched until
            // OpenData.
            IndexRange indexRange = new IndexRange();
            m_indexRangeList = new List<IndexRange>();
            m_indexRangeList.Add(indexRange);

            m_readParam = new SollevelRpsReader.SollevelReadParam();
        }

        //------------------------------------
        // ファイルオープン
        //------------------------------------
        public bool OpenData( string i_fileNameWithoutType, ref string o_errSt )
        {
            // Reopening without CloseData is refused, so the current file's handle and arrays are
            // not overwritten while in use.
            if ( m_openFlag )
            {
                o_errSt = "Error 12121420, File is already opened.";
                return false;
            }

            // Arrays are allocated only on the first open. An allocation failure, such as running
            // out of memory for a large maximum, becomes an error string instead of an exception.
            if ( m_retTimeSecArray == null )
            {
                try
                {
                    m_retTimeSecArray = new double[Config.MaxNumPointsChromatogram];
                    m_ticValueArray = new double[Config.MaxNumPointsChromatogram];
                    m_minIntensityArray = new int[Config.MaxNumPointsChromatogram];
                    m_overflowIntensityArray = new int[Config.MaxNumPointsChromatogram];
                }
                catch ( Exception ex )
                {
                    o_errSt = string.Format("Error 12121421, {0}, {1}", ex.Message, ex.GetType().FullName);
                    return false;
                }

                // The calculator is built only after allocation succeeds, so after a failed
                // allocation it stays null, which CloseData checks for.
                m_retTimeCalc = new SollevelRetTimeCalc(m_retTimeSecArray);
            }

            // A failure in either the RPC or the RPS step closes everything opened so far,
            // including a partly filled m_fileParam, before returning false.
            if ( !P_OpenData( i_fileNameWithoutType, ref o_errSt ) )
            {
                CloseData();
                return false;
            }

            // The calculator gets the count only after both files opened, so its lookups cover
            // only loaded entries.
            m_retTimeCalc.SetNumSpectra(m_numSpectra);
            m_fileNameWithoutType = i_fileNameWithoutType;
            m_openFlag = true;
            return true;
        }

        private bool P_OpenData( string i_fileNameWithoutType, ref string o_errSt )
        {
            // RPC must come first: it sets m_numSpectra and the parameters that give the RPS step
            // its datum size and offsets.
            if ( !P_OpenRpcFile( i_fileNameWithoutType, ref o_errSt)) return false;
            if ( !P_OpenRpsFile( i_fileNameWithoutType, ref o_errSt)) return false;

            return true;
        }

        private bool P_OpenRpcFile( string i_fileNameWithoutType, ref string o_errSt )
        {
            string filePath = SollevelProfileFileParam.RpcFileName( i_fileNameWithoutType);

            SollevelRpcReader rpcReader = new SollevelRpcReader();
            // If opening fails, the method returns before the try, so the finally that closes the
            // reader does not run.
            if (!rpcReader.OpenFile(filePath, m_fileParam, ref m_noiseValue, ref o_errSt)) return false;

            try
            {
                if (!rpcReader.ReadNumSpectra(out m_numSpectra, ref o_errSt)) return false;

                // The count must lie between Config.MinNumPointsChromatogram and
                // Config.MaxNumPointsChromatogram inclusive. The upper bound keeps ReadRpcItems
                // within the fixed-size arrays.
                if ( m_numSpectra < Config.MinNumPointsChromatogram )
                {
                    o_errSt = string.Format("Error 12121422, m_numSpectra [{0}] < Config.MinNumPointsChromatogram [{1}]",
                        m_numSpectra, Config.MinNumPointsChromatogram);
                    return false;
                }

                if ( m_numSpectra > Config.MaxNumPointsChromatogram )
                {
                    o_errSt = string.Format("Error 12121423, m_numSpectra [{0}] > Config.MaxNumPointsChromatogram [{1}]",
                        m_numSpectra, Config.MaxNumPointsChromatogram);
                    return false;
                }

                if (!rpcReader.ReadRpcItems(m_numSpectra, m_retTimeSecArray, m_ticValueArray,
                    m_minIntensityArray, m_overflowIntensityArray, ref o_errSt)) return false;
            }
            finally
            {
                // The RPC file is closed on every path once opened, since later reads use only the
                // RPS file and the arrays.
                rpcReader.CloseFile();
            }
            return true;
        }

        private bool P_OpenRpsFile( string i_fileNameWithoutType, ref string o_errSt )
        {
            string filePath = SollevelProfileFileParam.RpsFileName( i_fileNameWithoutType);
            // The datum size comes from the AcqInfo loaded by the RPC step.
            if ( !m_rpsReader.OpenFile( filePath, m_fileParam.AcqInfo.NumBytesOfDatum, ref o_errSt))
                return false;

            // This is the offset at which a spectrum with index m_numSpectra, one past the last,
            // would start. A file shorter than this cannot reach every spectrum the RPC file
            // lists.
            long minSize = m_fileParam.CalcRpsStartOffsetOfIntensityArray( m_numSpectra);
            if ( minSize > m_rpsReader.FileSize() )
            {
                o_errSt = string.Format( "Error 12121424, RPS-File does not have enought file size. FileSize [{0}] < CalcSize [{1}]",
                    m_rpsReader.FileSize(), minSize);
                return false;
            }
            return true;
        }

        //------------------------------------
        // ファイルクローズ
        //------------------------------------
        public void CloseData()
        {
            m_rpsReader.CloseFile();
            m_fileParam.Clear();
            // The calculator is null only if the very first allocation failed; otherwise its count
            // drops to 0, so lookups see no spectra.
            if ( m_retTimeCalc != null ) m_retTimeCalc.SetNumSpectra(0);

            m_openFlag = false;
            m_fileNameWithoutType = string.Empty;
            m_numSpectra = 0;
            m_noiseValue = 0.0;
        }

        //------------------------------------
        // スペクトル読み込み
        //------------------------------------
        public bool ReadSpectrum( int i_scanIndex, double[] o_intensityArray, System.Collections.BitArray o_overflowBitArray, ref string o_errSt)
        {
            // Sets the shared single range to the full TOF axis, e.g. 0 to 9999 for 10000 points,
            // then reads through the range overload.
            m_indexRangeList[0].StartIndex = 0;
            m_indexRangeList[0].EndIndex = (m_fileParam.TofAxisInfo.NumPoints - 1);
            return ReadSpectrum(i_scanIndex, m_indexRangeList, o_intensityArray, o_overflowBitArray, ref o_errSt);
        }

        public bool ReadSpectrum( int i_scanIndex, List<IndexRange> i_indexRangeList, double[] o_intensityArray, System.Collections.BitArray o_overflowBitArray, ref string o_errSt)
        {
            int rangesNum = i_indexRangeList.Count;

            // The asserts require an open reader, a scan index in [0, m_numSpectra) and at least
            // one range.
            AssertException.Assert(m_openFlag, 12121315);
            AssertException.Assert(i_scanIndex >= 0, 12121316);
            AssertException.Assert(i_scanIndex < m_numSpectra, 12121317);
            AssertException.Assert(rangesNum>0, 12121318);

            // The offset and intensity bounds depend only on the scan, so they are set once and
            // used for every range.
            m_readParam.m_fileOffset = m_fileParam.CalcRpsStartOffsetOfIntensityArray(i_scanIndex);
            m_readParam.m_minIntensity = m_minIntensityArray[i_scanIndex];
            m_readParam.m_overflowIntensity = m_overflowIntensityArray[i_scanIndex];

            // Ranges are read one after another into the same output arrays. Reading stops at the
            // first failure, and ranges read before it stay written.
            for (int i = 0; i < rangesNum; i++)
            {
                if (!m_rpsReader.ReadSpectrum(m_readParam, i_indexRangeList[i], o_intensityArray, o_overflowBitArray, ref o_errSt )) return false;
            }
            return true;
        }

        // 変換なしの生データを読み込む。
        internal bool ReadRawSpectrum(int i_scanIndex, List<IndexRange> i_indexRangeList, int[] o_intensityArray, ref string o_errSt)
        {
            // Same checks and per-scan setup as ReadSpectrum, but each range lands unconverted in
            // an int array and no overflow bits are produced.
            int rangesNum = i_indexRangeList.Count;

            AssertException.Assert(m_openFlag, 12121315);
            AssertException.Assert(i_scanIndex >= 0, 12121316);
            AssertException.Assert(i_scanIndex < m_numSpectra, 12121317);
            AssertException.Assert(rangesNum > 0, 12121318);

            m_readParam.m_fileOffset = m_fileParam.CalcRpsStartOffsetOfIntensityArray(i_scanIndex);
            m_readParam.m_minIntensity = m_minIntensityArray[i_scanIndex];
            m_readParam.m_overflowIntensity = m_overflowIntensityArray[i_scanIndex];

            for (int i = 0; i < rangesNum; i++)
            {
                if (!m_rpsReader.ReadRawSpectrum(m_readParam, i_indexRangeList[i], o_intensityArray, ref o_errSt)) return false;
            }
            return true;
        }

        //------------------------------------
        // 時刻→取得スキャン番号
        //------------------------------------
        public int RetTimeSecToScanIndex(double i_retTimeSec)
        {
            AssertException.Assert(m_openFlag, 12121319);
            // The open assert also guarantees that m_retTimeCalc exists, since only OpenData
            // creates it.
            return m_retTimeCalc.RetTimeSecToScanIndex(i_retTimeSec);
        }

        public void RetTimeSecToScanIndexRange(double i_startRetTimeSec, double i_endRetTimeSec, ref int o_startScanIndex, ref int o_endScanIndex)
        {
            AssertException.Assert(m_openFlag, 12121320);
            m_retTimeCalc.RetTimeSecToScanIndexRange(i_startRetTimeSec, i_endRetTimeSec, ref o_startScanIndex, ref o_endScanIndex);
        }

        //------------------------------------
        // i_startRetTimeSec＜＝全スペクトルの時刻＜＝i_endRetTimeSecである？
        //------------------------------------
        public bool InRetTimeRange(double i_startRetTimeSec, double i_endRetTimeSec, ref string o_errSt)
        {
            // Unlike the scan lookups, a closed reader yields false with a message rather than
            // failing an assertion.
            if (!m_openFlag)
            {
                o_errSt = "Error 12121425, m_openFlag == false";
                return false;
            }
            return m_retTimeCalc.InRetTimeRange(i_startRetTimeSec, i_endRetTimeSec, ref o_errSt);
        }

        //------------------------------------
        // スペクトルの平均取得間隔（秒単位）を計算する。
        //------------------------------------
        public double CalcAverageRetIntervalSec()
        {
            // An average interval needs at least two times. Because CloseData sets m_numSpectra to
            // 0, this also rejects a closed reader.
            AssertException.Assert(m_numSpectra >= 2, 12121321);
            return m_retTimeCalc.CalcAverageRetIntervalSec();
        }

        //------------------------------------
        // テキストに出力する。
        //------------------------------------
        public void OutText_RpcItemArray(StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- RpcItem Array, NumSpectra = {0}", m_numSpectra);
            o_sb.AppendLine();
            string stLine = "ScanIndex\tRetTimeSec\tTIC\tMinIntensity\tOverflowIntensity";
            o_sb.AppendLine(stLine);

            // Only the loaded prefix is written; a closed reader prints the header with NumSpectra
            // = 0 and no rows.
            for (int i = 0; i < m_numSpectra; i++)
            {
                stLine = i.ToString() + "\t" + m_retTimeSecArray[i].ToString() + "\t" + m_ticValueArray[i].ToString()
                    + "\t" + m_minIntensityArray[i].ToString() + "\t" + m_overflowIntensityArray[i].ToString();
                o_sb.AppendLine(stLine);
            }
        }

        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_openFlag = \t{0}", m_openFlag);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_fileNameWithoutType = \t{0}", m_fileNameWithoutType);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectra = \t{0}", m_numSpectra);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_noiseValue = \t{0}", m_noiseValue);
            o_sb.AppendLine();

            // The arrays exist only after the first OpenData; their lengths show the fixed
            // capacity, not m_numSpectra.
            if (m_retTimeSecArray != null)
            {
                o_sb.AppendFormat("m_retTimeSecArray.Length = \t{0}", m_retTimeSecArray.Length);
                o_sb.AppendLine();
                o_sb.AppendFormat("m_ticValueArray.Length = \t{0}", m_ticValueArray.Length);
                o_sb.AppendLine();
                o_sb.AppendFormat("m_minIntensityArray.Length = \t{0}", m_minIntensityArray.Length);
                o_sb.AppendLine();
                o_sb.AppendFormat("m_overflowIntensityArray.Length = \t{0}", m_overflowIntensityArray.Length);
                o_sb.AppendLine();
            }

            o_sb.AppendLine();
            m_fileParam.OutText("m_fileParam", o_sb);
        }
    }
}
