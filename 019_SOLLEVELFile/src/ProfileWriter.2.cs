/*
 * Writes a profile data set as two files. NewData creates the RPS and RPC files from a copied
 * WriteParam, and AddSpectrum appends each spectrum to both, in scan order and after its checks.
 * WriteNoiseValue stores the noise value in the RPC file, and CloseData closes both. m_openFlag
 * gates every operation. The count of added spectra and the last retention time carry the ordering
 * rules from one AddSpectrum call to the next.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Profile;

namespace SOLLEVEL.File
{
    //*************************************************************************
    // クラス：プロファイルライタ
    //*************************************************************************
    public class ProfileWriter
    {
        SollevelRpcWriter m_rpcWriter;
        SollevelRpsWriter m_rpsWriter;
        WriteParam m_writeParam;

        bool m_openFlag = false;
        /// <summary>
        /// Capacity from WriteParam.NumSpectraMax; m_numSpectraAdd is also the scan index the next
        /// spectrum must carry.
        /// </summary>
        int m_numSpectraMax;
        int m_numSpectraAdd;

        /// <summary>
        /// -1.0 lets the first spectrum have time 0.0, the lowest value IsValid accepts.
        /// </summary>
        double m_previousRetTimeSec = -1.0;

        public bool IsOpened
        {
            get { return m_openFlag; }
        }

        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public ProfileWriter()
        {
            m_rpcWriter = new SollevelRpcWriter();
            m_rpsWriter = new SollevelRpsWriter();

            m_writeParam = new WriteParam();
        }

        //------------------------------------
        // 見積りディスクサイズ取得
        //------------------------------------
        public static long CalculateEstimatedDataBytes(int i_maxValueAveragerOutput, int i_numPoints, double i_numSpectra)
        {
            // The estimate is the sum of the two files' own estimates.
            long rpsSize = SollevelRpsWriter.CalculateEstimatedDataBytes(i_maxValueAveragerOutput, i_numPoints, i_numSpectra);

            long rpcSize = SollevelRpcWriter.CalculateEstimatedDataBytes(i_numSpectra);

            return rpsSize + rpcSize;
        }

        //------------------------------------
        // ファイルオープン
        //------------------------------------
        public bool NewData(WriteParam i_writeParam, ref string o_errSt)
        {
            AssertException.Assert(!m_openFlag, 12121322);
            AssertException.Assert(i_writeParam.IsValid(ref o_errSt), o_errSt, 12121323);

            // The parameters are copied, so later changes to the caller's object do not affect
            // this writer.
            m_writeParam.CopyFrom(i_writeParam);

            m_numSpectraMax = m_writeParam.NumSpectraMax;
            m_numSpectraAdd = 0;

            m_previousRetTimeSec = -1.0;

            // On failure P_CloseData is called directly, because CloseData skips everything while
            // m_openFlag is still false.
            if (!P_NewData( ref o_errSt))
            {
                P_CloseData();
                return false;
            }

            m_openFlag = true;
            return true;
        }

        private bool P_NewData(ref string o_errSt)
        {
            // RPS is created before RPC; if RPC fails, the RPS file is already open and is closed
            // by the caller's P_CloseData.
            if (!m_rpsWriter.NewFile(m_writeParam, ref o_errSt)) return false;
            if (!m_rpcWriter.NewFile(m_writeParam, ref o_errSt)) return false;
            return true;
        }

        //------------------------------------
        // ファイルクローズ
        //------------------------------------
        public void CloseData()
        {
            // Does nothing on a writer that is not open, so callers can close every writer
            // unconditionally.
            if (!m_openFlag) return;
            P_CloseData();
        }

        private void P_CloseData()
        {
            m_rpsWriter.CloseFile();
            m_rpcWriter.CloseFile();
            m_openFlag = false;
        }

        //------------------------------------
        // ノイズ値保存
        //------------------------------------
        public bool WriteNoiseValue(double i_noiseValue, ref string o_errSt)
        {
            AssertException.Assert(m_openFlag, 12121324);
            // A noise value below 1.0 fails an assertion rather than returning false.
            AssertException.Assert(i_noiseValue >= 1.0, 12121325);

            if (!m_rpcWriter.WriteNoiseValue(i_noiseValue, ref o_errSt))
            {
                return false;
            }
            return true;
        }

        //------------------------------------
        // スペクトル追加
        //------------------------------------
        public bool AddSpectrum( ProfileSpectrum i_spectrum, ref string o_errSt)
        {
            AssertException.Assert(m_openFlag, 12121326);
            AssertException.Assert(i_spectrum.IsValid( ref o_errSt), o_errSt, 12121327);
            // Spectra must arrive with scan indexes 0, 1, 2 and so on; each index has to equal the
            // count already added.
            AssertException.Assert(i_spectrum.ScanIndex == m_numSpectraAdd, 12121328);
            AssertException.Assert(i_spectrum.NumPoints == m_writeParam.TofAxisInfo.NumPoints, 12121329);

            // 時刻の単調増加チェック。
            if (i_spectrum.RetTimeSec <= m_previousRetTimeSec)
            {
                o_errSt = string.Format("Error 12121431, i_spectrum.m_retTimeSec [{0}] <= m_previousRetTimeSec [{1}], ScanIndex = {2}"
                    , i_spectrum.RetTimeSec, m_previousRetTimeSec, i_spectrum.ScanIndex);
                return false;
            }
            // Times must strictly increase, so equal times are rejected too. The previous time is
            // recorded before the capacity check and the file writes.
            m_previousRetTimeSec = i_spectrum.RetTimeSec;

            // With a maximum of 367, indexes 0 to 366 are accepted, and the 368th spectrum fails
            // here.
            if (m_numSpectraAdd >= m_numSpectraMax)
            {
                o_errSt = string.Format( "Error 12121432, m_numSpectraAdd [{0}] >= m_numSpectraMax [{1}]",
                    m_numSpectraAdd, m_numSpectraMax);
                return false;
            }

            if ( !m_rpsWriter.AddSpectrum(i_spectrum, ref o_errSt))
            {
                return false;
            }

            if (!m_rpcWriter.AddSpectrum(i_spectrum, ref o_errSt))
            {
                return false;
            }

            // Counted only after both files accepted the spectrum; if the RPC write fails after
            // the RPS write, the count stays unchanged.
            m_numSpectraAdd++;
            return true;
        }

        //------------------------------------
        // テキストに出力する。
        //------------------------------------
        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_openFlag = \t{0}", m_openFlag);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectraMax = \t{0}", m_numSpectraMax);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectraAdd = \t{0}", m_numSpectraAdd);
            o_sb.AppendLine();

            o_sb.AppendLine();
            m_writeParam.OutText("m_writeParam", o_sb);
            o_sb.AppendLine();
            m_rpcWriter.OutText("m_rpcWriter", o_sb);
            o_sb.AppendLine();
            m_rpsWriter.OutText("m_rpsWriter", o_sb);
        }
    }
}
