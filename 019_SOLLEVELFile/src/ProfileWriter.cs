/*
 * Writes a new profile dataset as an RPS data file, through a SollevelRbsWriter, plus an RPC index
 * file. NewData copies the parameters and creates both files, AddSpectrum appends while the writer
 * is open, and CloseData closes both. AddSpectrum requires consecutive scan indices from 0,
 * strictly increasing retention times and at most NumSpectraMax spectra, and writes RPS before
 * RPC.
 */
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Profile;

namespace SOLLEVEL.File
{
  /// <summary>
  /// ProfileWriterクラスは、プロファイルファイルをデータを書き出すクラスです。
  /// </summary>
  public class ProfileWriter
  {
    /// <summary>
    /// Writes the RPC index file; created once and reused across NewData/CloseData cycles.
    /// </summary>
    private SollevelRpcWriter m_rpcWriter = new SollevelRpcWriter();
    /// <summary>
    /// Writes the RPS data file with the same writer type the bar format uses for RBS.
    /// </summary>
    private SollevelRbsWriter m_rbsWriter = new SollevelRbsWriter();

    private bool m_openFlag;
    private WriteParam m_writeParam;
    private int m_numSpectraMax;
    /// <summary>
    /// The number of spectra written so far; the next spectrum's ScanIndex must equal it.
    /// </summary>
    private int m_numSpectraAdd;

    /// <summary>
    /// Starting at -1.0 lets a first spectrum at 0 s pass the strictly-increasing check.
    /// </summary>
    private double m_previousRetTimeSec = -1.0;

    /// <summary>Open中かどうか。</summary>
    public bool IsOpened { get { return m_openFlag; } }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ProfileWriter()
    {
      m_writeParam = new WriteParam();
    }

    /// <summary>
    /// 予想総ファイルサイズを見積もる。
    /// </summary>
    public static long CalculateEstimatedDataBytes(int i_numPeaks, double i_numSpectra)
    {
      // The sum of the RPS estimate, via the RBS writer, and the RPC estimate.
      long s1 = SollevelRbsWriter.CalculateEstimatedDataBytes(i_numPeaks, i_numSpectra);
      long s2 = SollevelRpcWriter.CalculateEstimatedDataBytes(i_numSpectra);
      return s1 + s2;
    }

    /// <summary>同時に2つ以上のNewDataを呼ぶと明らかに問題があるので、lockしてません。</summary>
    public bool NewData(WriteParam i_writeParam, ref string o_errSt)
    {
      // Both an open writer and invalid parameters raise assertions rather than returning false.
      AssertException.Assert(!m_openFlag, 12121513);

      AssertException.Assert(i_writeParam.IsValid(ref o_errSt), o_errSt,
        12121514);

      m_writeParam.CopyFrom(i_writeParam);

      m_numSpectraMax = m_writeParam.NumSpectraMax;
      m_numSpectraAdd = 0;

      // Reset so that a writer reused after CloseData accepts times from the start again.
      m_previousRetTimeSec = -1;

      // RPS/RPC ファイルをオープン
      if (!P_NewData(ref o_errSt))
      {
        // On failure both files are closed and the writer stays marked closed.
        P_CloseData();
        return false;
      }

      m_openFlag = true;
      return true;
    }

    /// <summary>
    /// RPS is created before RPC; if RPS creation fails, RPC is not attempted.
    /// </summary>
    private bool P_NewData(ref string o_errSt)
    {
      // RPS New
      if (!m_rbsWriter.NewFile(m_writeParam, ref o_errSt))
      {
        return false;
      }

      // RPC New
      if (!m_rpcWriter.NewFile(m_writeParam, ref o_errSt))
      {
        return false;
      }

      return true;
    }

    public void CloseData()
    {
      // Does nothing when the writer is already closed, so it can be called unconditionally.
      if (!m_openFlag)
      {
        return;
      }

      P_CloseData();
    }

    private void P_CloseData()
    {
      m_rbsWriter.CloseFile();
      m_rpcWriter.CloseFile();

      m_openFlag = false;
    }

    public bool AddSpectrum(ProfileSpectrum i_profile, ref string o_errSt)
    {
      AssertException.Assert(m_openFlag, 12121515);

      AssertException.Assert(i_profile.IsValid(ref o_errSt), o_errSt,
        12121516);

      //-------------------------------------------------------------------
      // スペクトル書き込みの要求

      AssertException.Assert(i_profile.ScanIndex == m_numSpectraAdd,
        12121517);
      // Equal times are rejected as well. The stored time advances before the count limit and file
      // writes, so it moves forward even if those then fail.
      if (i_profile.RetTimeSec <= m_previousRetTimeSec)
      {
        o_errSt = string.Format("Error 12121529, i_profile.m_retTimeSec [{0}] <= m_previousRetTimeSec [{1}], ScanIndex = {2}",
          i_profile.RetTimeSec, m_previousRetTimeSec, i_profile.ScanIndex);
        return false;
      }
      m_previousRetTimeSec = i_profile.RetTimeSec;

      // For example, NumSpectraMax 275 allows indices 0..274, and the 276th call fails here.
      if (m_numSpectraAdd >= m_numSpectraMax)
      {
        o_errSt = string.Format("Error 12121530, m_numSpectraAdd [{0}] >= m_numSpectraMax [{1}]",
          m_numSpectraAdd, m_numSpectraMax);
        return false;
      }

      // RPSファイルに書き込む。
      if (!m_rbsWriter.AddSpectrum(i_profile, ref o_errSt))
      {
        return false;
      }

      // RPCファイルに書き込む。
      if (!m_rpcWriter.AddSpectrum(i_profile, ref o_errSt))
      {
        return false;
      }

      // Advances only after both files accept the spectrum, and becomes the next required
      // ScanIndex.
      m_numSpectraAdd++;

      return true;
    }

    public void OutText(string i_name, StringBuilder o_sb)
    {
      o_sb.AppendFormat("*--- {0}: {1}", i_name, this.GetType().Name);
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
      m_rbsWriter.OutText("m_rbsWriter", o_sb);
    }
  }
}
