/*
 * Writes a new bar dataset as an RBS peak file plus an RBC index file. NewData copies the write
 * parameters and creates both files. While the writer is open, WriteNoiseValue and AddSpectrum
 * append to them, and CloseData closes both. AddSpectrum requires consecutive scan indices from 0,
 * strictly increasing retention times and at most NumSpectraMax spectra, and writes each spectrum
 * to RBS before RBC.
 */
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Bar;

namespace SOLLEVEL.File
{
  /// <summary>
  /// BarWriterクラスは、バーグラフファイルをデータを書き出すクラスです。
  /// </summary>
  public class BarWriter
  {
    private SollevelRbcWriter m_rbcWriter;
    private SollevelRbsWriter m_rbsWriter;

    private WriteParam m_writeParam;

    private bool m_openFlag;
    private int m_numSpectraMax;
    /// <summary>
    /// The number of spectra written so far; the next spectrum's ScanIndex must equal it.
    /// </summary>
    private int m_numSpectraAdd;

    /// <summary>
    /// The retention time of the last spectrum that passed the time check. Starting at -1.0 lets a
    /// first spectrum at 0 s through, since IsValid already rejects negative times.
    /// </summary>
    private double m_previousRetTimeSec = -1.0;

    /// <summary>
    /// Open中かどうか。
    /// </summary>
    public bool IsOpened { get { return m_openFlag; } }

    public BarWriter()
    {
      m_rbcWriter = new SollevelRbcWriter();
      m_rbsWriter = new SollevelRbsWriter();
      m_writeParam = new WriteParam();
    }

    /// <summary>
    /// 予想総ファイルサイズを見積もる。
    /// </summary>
    public static long CalculateEstimatedDataBytes(int i_numPeaks, double i_numSpectra)
    {
      // The sum of the separate RBS and RBC estimates, with i_numSpectra passed as a double to
      // both.
      long s1 = SollevelRbsWriter.CalculateEstimatedDataBytes(i_numPeaks, i_numSpectra);
      long s2 = SollevelRbcWriter.CalculateEstimatedDataBytes(i_numSpectra);
      return s1 + s2;
    }

    /// <summary>
    /// 同時に2つ以上のNewDataを呼ぶと明らかに問題があるので、lockしてません。
    /// </summary>
    public bool NewData(WriteParam i_writeParam, ref string o_errSt)
    {
      // Validity is asserted, not returned, so callers that want a false result must validate
      // first.
      AssertException.Assert(!m_openFlag, 12121308);
      AssertException.Assert(i_writeParam.IsValid(ref o_errSt), o_errSt,
        12121309);

      m_writeParam.CopyFrom(i_writeParam);

      m_numSpectraMax = m_writeParam.NumSpectraMax;
      m_numSpectraAdd = 0;

      // Reset so that a writer reused after CloseData accepts retention times from the start
      // again.
      m_previousRetTimeSec = -1;

      // On failure both underlying files are closed and the writer stays marked closed.
      if (!P_NewData(ref o_errSt))
      {
        P_CloseData();
        return false;
      }

      m_openFlag = true;

      return true;
    }

    /// <summary>
    /// RBS is created before RBC; if RBS creation fails, RBC is not attempted.
    /// </summary>
    private bool P_NewData(ref string o_errSt)
    {
      // RBS New
      if (!m_rbsWriter.NewFile(m_writeParam, ref o_errSt))
      {
        return false;
      }

      // RBC New
      if (!m_rbcWriter.NewFile(m_writeParam, ref o_errSt))
      {
        return false;
      }

      return true;
    }

    public void CloseData()
    {
      // Does nothing when the writer is already closed, so callers such as the splitters' finally
      // blocks can call it unconditionally.
      if (!m_openFlag)
      {
        return;
      }

      P_CloseData();
    }

    private void P_CloseData()
    {
      m_rbsWriter.CloseFile();
      m_rbcWriter.CloseFile();

      m_openFlag = false;
    }

    public bool WriteNoiseValue(double i_noiseValue, ref string o_errSt)
    {
      AssertException.Assert(m_openFlag, 12121310);
      // Noise values below 1.0 raise an assertion.
      AssertException.Assert(i_noiseValue >= 1.0, 12121311);

      if (!m_rbcWriter.WriteNoiseValue(i_noiseValue, ref o_errSt))
      {
        return false;
      }

      return true;
    }

    public bool AddSpectrum(BarSpectrum i_spectrum, ref string o_errSt)
    {
      AssertException.Assert(m_openFlag, 12121312);

      AssertException.Assert(i_spectrum.IsValid(ref o_errSt), o_errSt,
        12121313);

      //-------------------------------------------------------------------
      // スペクトル書き込みの要求

      AssertException.Assert(i_spectrum.ScanIndex == m_numSpectraAdd,
        12121314);
      // Equal times are rejected as well as earlier ones. The stored time advances before the
      // count limit and file writes, so it moves forward even if those then fail.
      if (i_spectrum.RetTimeSec <= m_previousRetTimeSec)
      {
        o_errSt = string.Format("Error 12121418, i_spectrum.m_retTimeSec [{0}] <= m_previousRetTimeSec [{1}], ScanIndex = {2}",
          i_spectrum.RetTimeSec, m_previousRetTimeSec, i_spectrum.ScanIndex);
        return false;
      }
      m_previousRetTimeSec = i_spectrum.RetTimeSec;

      // For example, NumSpectraMax 367 allows indices 0..366, and the 368th call fails here.
      if (m_numSpectraAdd >= m_numSpectraMax)
      {
        o_errSt = string.Format("Error 12121419, m_numSpectraAdd [{0}] >= m_numSpectraMax [{1}]",
          m_numSpectraAdd, m_numSpectraMax);
        return false;
      }

      // RBS 追加。
      if (!m_rbsWriter.AddSpectrum(i_spectrum, ref o_errSt))
      {
        return false;
      }

      // RBC 追加。
      if (!m_rbcWriter.AddSpectrum(i_spectrum, ref o_errSt))
      {
        return false;
      }

      // The count advances only after both files accept the spectrum, and it becomes the next
      // required ScanIndex.
      m_numSpectraAdd++;
      return true;
    }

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
      m_rbcWriter.OutText("m_rbcWriter", o_sb);

      o_sb.AppendLine();
      m_rbsWriter.OutText("m_rbsWriter", o_sb);
    }
  }
}
