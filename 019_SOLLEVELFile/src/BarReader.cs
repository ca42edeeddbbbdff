/*
 * Reads a bar dataset stored as an RBC index file plus an RBS peak file. OpenData reads the whole
 * RBC index into per-scan arrays (retention time, TIC, peak count, RBS offset) and closes the RBC
 * file. It then keeps the RBS file open after checking that the file is long enough for the last
 * scan. ReadSpectrum fills a caller-supplied BarSpectrum from those arrays and, when the scan has
 * peaks, from the RBS file at the stored offset. The arrays are allocated once at
 * Config.MaxNumPointsChromatogram entries and reused across opens, and a SollevelRetTimeCalc built
 * over the retention-time array answers time lookups.
 */
using System;
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Bar;

namespace SOLLEVEL.File
{
  /// <summary>
  /// BarReaderクラスは、バーグラフファイルのデータを読み出すクラスです。
  /// </summary>
  public class BarReader
  {
    /// <summary>
    /// Built once over m_retTimeSecArray. Its spectrum count is set by OpenData and reset to 0 by
    /// CloseData.
    /// </summary>
    private SollevelRetTimeCalc m_retTimeCalc;
    /// <summary>
    /// These four arrays are allocated together at the maximum length. Entries at or beyond
    /// m_numSpectra are zero or left over from an earlier file.
    /// </summary>
    private double[] m_retTimeSecArray;      // スキャンの保持時間[sec]
    private double[] m_ticValueArray;        // スキャンのTIC値
    private int[] m_numPeaksArray;           // 各スキャンのピーク数
    private long[] m_rbsOffsetArray;         // RBSファイル先頭からの各スキャンのオフセットバイト数

    /// <summary>
    /// True only between a successful OpenData and the next CloseData. The read and retention-time
    /// methods check it.
    /// </summary>
    private bool m_openFlag;
    private int m_numSpectra;
    /// <summary>
    /// Filled by the RBC reader while opening and reset to 0.0 by CloseData.
    /// </summary>
    private double m_noiseValue;

    /// <summary>
    /// Stays open from OpenData to CloseData. The RBC reader, by contrast, is created and closed
    /// inside P_OpenRbcFile.
    /// </summary>
    private SollevelRbsReader m_rbsReader = new SollevelRbsReader();
    /// <summary>
    /// Receives the header read from the RBC file. Its TofAxisInfo is then handed to the RBS
    /// reader, and the public properties read through it.
    /// </summary>
    private SollevelBarFileParam m_fileParam = new SollevelBarFileParam();

    private string m_fileNameWithoutType = string.Empty;

    /// <summary>
    /// 各スキャンの保持時間[sec]
    /// </summary>
    public double[] RetTimeSecArray { get { return m_retTimeSecArray; } }

    /// <summary>
    /// 各スキャンのTIC値
    /// </summary>
    public double[] TicValueArray { get { return m_ticValueArray; } }

    /// <summary>
    /// 各スキャンのピーク数
    /// </summary>
    public int[] NumPeaksArray { get { return m_numPeaksArray; } }

    /// <summary>
    /// ファイルオープン状態。
    /// </summary>
    public bool IsOpened { get { return m_openFlag; } }

    /// <summary>
    /// スキャン数。
    /// </summary>
    public int NumSpectra { get { return m_numSpectra; } }

    /// <summary>
    /// ノイズ値。
    /// </summary>
    public double NoiseValue { get { return m_noiseValue; } }

    /// <summary>
    /// 開いているファイル名（拡張子なし）。
    /// </summary>
    public string FileNameWithoutType { get { return m_fileNameWithoutType; } }

    /// <summary>
    /// TofAxis情報。
    /// </summary>
    public TofAxisInfo TofAxisInfo { get { return m_fileParam.TofAxisInfo; } }

    /// <summary>
    /// 取り込み情報。
    /// </summary>
    public AcqInfo AcqInfo { get { return m_fileParam.AcqInfo; } }

    /// <summary>
    /// SPR計算されたかどうか。
    /// </summary>
    public bool IsSprCalc { get { return m_fileParam.m_isSprCalc; } }

    /// <summary>
    /// BLC計算されたかどうか。
    /// </summary>
    public bool IsBlcCalc { get { return m_fileParam.m_isBlcCalc; } }

    /// <summary>
    /// JNR計算されたかどうか。
    /// </summary>
    public bool IsJnrCalc { get { return m_fileParam.m_isJnrCalc; } }

    /// <summary>
    /// Refuses a second open without a close. If reading either file fails, CloseData runs, so the
    /// reader ends up closed and can be opened again.
    /// </summary>
    public bool OpenData(string i_fileNameWithoutType, ref string o_errSt)
    {
      if (m_openFlag)
      {
        o_errSt = "Error 12121407, File is already opened.";
        return false;
      }

      //-------------------------------------------------------
      // Config.MaxNumPointsChromatogram の分の配列を確保する。
      // ただし、2度目以降のOpenで再度確保しないように注意。

      if (m_retTimeSecArray == null)
      {
        // Allocation happens only on the first open. If it throws, the exception message and full
        // type name are returned as the error.
        try
        {
          m_retTimeSecArray = new double[Config.MaxNumPointsChromatogram];
          m_ticValueArray = new double[Config.MaxNumPointsChromatogram];
          m_numPeaksArray = new int[Config.MaxNumPointsChromatogram];
          m_rbsOffsetArray = new long[Config.MaxNumPointsChromatogram];
        }
        catch (Exception e)
        {
          o_errSt = string.Format("Error 12121408, {0}, {1}", e.Message, e.GetType().FullName);
          return false;
        }

        // Created only here, right after the arrays, so it is built over the same retention-time
        // array that the RBC read fills.
        m_retTimeCalc = new SollevelRetTimeCalc(m_retTimeSecArray);
      }

      if (!P_OpenData(i_fileNameWithoutType, ref o_errSt))
      {
        CloseData();
        return false;
      }

      // Runs after both files are read, so the calculator receives the count only once the arrays
      // hold this file's data.
      m_retTimeCalc.SetNumSpectra(m_numSpectra);

      m_fileNameWithoutType = i_fileNameWithoutType;

      // Set last, so every early return leaves the reader marked closed.
      m_openFlag = true;

      return true;
    }

    /// <summary>
    /// The RBC file must be read first. The RBS size check uses the offsets and peak counts it
    /// fills, and the RBS reader takes the axis info it loads into m_fileParam.
    /// </summary>
    private bool P_OpenData(string i_fileNameWithoutType, ref string o_errSt)
    {
      // RBC File opening
      if (!P_OpenRbcFile(i_fileNameWithoutType, ref o_errSt))
      {
        return false;
      }

      // RBS File opening
      if (!P_OpenRbsFile(i_fileNameWithoutType, ref o_errSt))
      {
        return false;
      }

      return true;
    }

    private bool P_OpenRbcFile(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rbcFileName = SollevelBarFileParam.RbcFileName(i_fileNameWithoutType);
      SollevelRbcReader rbcReader = new SollevelRbcReader();
      // Besides opening the file, this reads the header into m_fileParam and the noise value into
      // m_noiseValue.
      if (!rbcReader.OpenFile(rbcFileName, m_fileParam, ref m_noiseValue, ref o_errSt))
      {
        return false;
      }

      // The finally block closes the RBC file on every path after a successful open, including
      // early returns and exceptions.
      try
      {
        // RBCファイルのサイズをチェック
        if (!rbcReader.ReadNumSpectra(out m_numSpectra, ref o_errSt))
        {
          return false;
        }
        // The count is bounded before the arrays are filled. A count above the maximum would not
        // fit the fixed-length arrays, and one below the minimum gets its own error.
        if (m_numSpectra < Config.MinNumPointsChromatogram)
        {
          o_errSt = string.Format("Error 12121409, m_numSpectra [{0}] < Config.MinNumPointsChromatogram [{1}]",
            m_numSpectra, Config.MinNumPointsChromatogram);
          return false;
        }
        if (m_numSpectra > Config.MaxNumPointsChromatogram)
        {
          o_errSt = string.Format("Error 12121410, m_numSpectra [{0}] > Config.MaxNumPointsChromatogram [{1}]",
            m_numSpectra, Config.MaxNumPointsChromatogram);
          return false;
        }

        // RBC Dataを取得する。
        if (!rbcReader.ReadRbcItems(m_numSpectra, m_retTimeSecArray, m_ticValueArray, m_numPeaksArray, m_rbsOffsetArray, ref o_errSt))
        {
          return false;
        }
      }
      finally
      {
        rbcReader.CloseFile();
      }

      return true;
    }

    private bool P_OpenRbsFile(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rbsFileName = SollevelBarFileParam.RbsFileName(i_fileNameWithoutType);
      if (!m_rbsReader.OpenFile(rbsFileName, m_fileParam.TofAxisInfo, ref o_errSt))
      {
        return false;
      }

      // rbsファイルの最後のスキャンの位置オフセットに、1スキャンに必要なバイト数を加算したもの。
      // つまり、予想される最後のスキャンの終わり位置バイト。
      long last1 = m_rbsOffsetArray[m_numSpectra - 1];
      // This is the expected end of the last scan: its offset plus peak count times bytes per
      // peak. For example, offset 1000 and 5 peaks at B bytes each give 1000 + 5B. An RBS file
      // shorter than that is rejected.
      last1 += (long)(m_numPeaksArray[m_numSpectra - 1] * SollevelBarFileParam.NumBytesSinglePeak);

      // RBSファイルのサイズと上記計算結果を比較。[2008-11-20]
      if (last1 > m_rbsReader.FileSize())
      {
        o_errSt = string.Format("Error 12121411, RBS-File does not have enought file size. FileSize [{0}] < CalcSize [{1}]",
          m_rbsReader.FileSize(), last1);
        return false;
      }

      return true;
    }

    /// <summary>
    /// m_retTimeCalc is null only if OpenData never got past allocation, hence the check. The
    /// arrays stay allocated for the next open, while the count, noise, name and header are reset.
    /// </summary>
    public void CloseData()
    {
      m_rbsReader.CloseFile();
      m_fileParam.Clear();

      if (m_retTimeCalc != null)
      {
        m_retTimeCalc.SetNumSpectra(0);
      }

      m_openFlag = false;
      m_fileNameWithoutType = string.Empty;

      m_numSpectra = 0;
      m_noiseValue = 0.0;
    }

    /// <summary>
    /// 指定したスキャンインデクスのスキャンデータを読み込む。
    /// </summary>
    public bool ReadSpectrum(int i_scanIndex, BarSpectrum o_spectrum, ref string o_errSt)
    {
      // Fileを開いていないとここのメソッドは実行できない。
      AssertException.Assert(m_openFlag, 12121301);
      // An unopened reader, an index outside 0..NumSpectra-1 or an invalid resulting spectrum
      // raise assertions. Only an RBS read failure comes back as false.
      AssertException.Assert(i_scanIndex >= 0, 12121302);
      AssertException.Assert(i_scanIndex < m_numSpectra, 12121303);

      //------------------------------------
      // スキャンに関する情報をセットする。

      o_spectrum.ScanIndex = i_scanIndex;
      o_spectrum.RetTimeSec = m_retTimeSecArray[i_scanIndex];
      o_spectrum.TicValue = m_ticValueArray[i_scanIndex];
      // The header fields are overwritten on every call. With zero peaks the RBS file is not read,
      // so the spectrum's X/Y arrays keep whatever they held before.
      o_spectrum.NumPeaks = m_numPeaksArray[i_scanIndex];

      if (o_spectrum.NumPeaks > 0)
      {
        // The offset is counted from the start of the RBS file, as loaded from the RBC index.
        long rbsOffset = m_rbsOffsetArray[i_scanIndex];

        if (!m_rbsReader.ReadSpectrum(rbsOffset, o_spectrum, ref o_errSt))
        {
          return false;
        }
      }

      // 範囲チェック
      AssertException.Assert(o_spectrum.IsValid(ref o_errSt), o_errSt,
        12121304);

      return true;
    }

    /// <summary>
    /// 保持時間から直近のスキャンインデクスを返す。
    /// </summary>
    public int RetTimeSecToScanIndex(double i_retTimeSec)
    {
      AssertException.Assert(m_openFlag, 12121305);
      // Only the open check is done here; the lookup itself is in SollevelRetTimeCalc.
      return m_retTimeCalc.RetTimeSecToScanIndex(i_retTimeSec);
    }

    /// <summary>
    /// 指定した保持時間の範囲に対応するスキャンインデックスの範囲を求める。
    /// i_startRetTimeSec以上で、i_endRetTimeSec以下（つまり、i_startRetTimeSec<=ret<=i_endRetTimeSec）に対応
    /// する最小のスキャンインデックスを o_startScanIndex に、最大のスキャンインデックスを o_endScanIndex に格納する。
    /// Config.IsTimeSecEqual() では、チェック方法が{0.01分}などの単位で見るので、イコールの境界線があると、以下の矛盾が出てしまう。
    /// それを避けるために<=とする必要がある。<= とすることにより矛盾が解消される。
    ///   ProfileDataが保持している保持時間が {9.99, 10.00}
    ///   ProfileDataに対応するBarが保持している保持時間が {10.00, 10.001} の場合
    ///   10.01分までに対応するProfile Scan は 9.99、10.00 の２つ。
    ///   10.01分までに対応するBar     Scan は 10.00 のみ。
    /// </summary>
    public void RetTimeSecToScanIndexRange(double i_startRetTimeSec, double i_endRetTimeSec, ref int o_startScanIndex, ref int o_endScanIndex)
    {
      AssertException.Assert(m_openFlag, 12121306);
      m_retTimeCalc.RetTimeSecToScanIndexRange(i_startRetTimeSec, i_endRetTimeSec, ref o_startScanIndex, ref o_endScanIndex);
    }

    /// <summary>
    /// 読み込んだスペクトルの保持時間が、指定した保持時間範囲に入っているかどうか。
    /// 余裕を1％足している。
    /// </summary>
    public bool InRetTimeRange(double i_startRetTimeSec, double i_endRetTimeSec, ref string o_errSt)
    {
      // Unlike the other query methods, this reports an unopened reader through o_errSt and false
      // rather than an assertion.
      if (!m_openFlag)
      {
        o_errSt = "Error 12121412, m_openFlag == false";
        return false;
      }

      return m_retTimeCalc.InRetTimeRange(i_startRetTimeSec, i_endRetTimeSec, ref o_errSt);
    }

    /// <summary>
    /// スキャン間の平均保持時間
    /// </summary>
    public double CalcAverageRetIntervalSec()
    {
      // At least two scans are needed to form an interval. Because CloseData sets the count to 0,
      // this also asserts on a closed reader.
      AssertException.Assert((m_numSpectra >= 2), 12121307);
      return m_retTimeCalc.CalcAverageRetIntervalSec();
    }

    public void OutText_RbcItemArray(StringBuilder o_sb)
    {
      o_sb.AppendFormat("*--- RbcItem Array, NumSpectra = {0}", m_numSpectra);
      o_sb.AppendLine();

      string ln;
      ln = string.Format("{0}\t{1}\t{2}\t{3}\t{4}", "ScanIndex", "RetTimeSec", "TIC", "NumPeaks", "RbsOffset");
      o_sb.AppendLine(ln);

      // Writes one tab-separated row per loaded scan, covering only the first NumSpectra entries
      // of the oversized arrays.
      for (int ii = 0; ii < m_numSpectra; ii++)
      {
        ln = ii.ToString() + "\t"
          + m_retTimeSecArray[ii].ToString() + "\t"
          + m_ticValueArray[ii].ToString() + "\t"
          + m_numPeaksArray[ii].ToString() + "\t"
          + m_rbsOffsetArray[ii].ToString();
        o_sb.AppendLine(ln);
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

      // The arrays stay null until the first OpenData. Once allocated, the lengths printed are the
      // fixed maximum, not the spectrum count.
      if (m_retTimeSecArray != null)
      {
        o_sb.AppendFormat("m_retTimeSecArray.Length = \t{0}", m_retTimeSecArray.Length);
        o_sb.AppendLine();
        o_sb.AppendFormat("m_ticValueArray.Length = \t{0}", m_ticValueArray.Length);
        o_sb.AppendLine();
        o_sb.AppendFormat("m_numPeaksArray.Length = \t{0}", m_numPeaksArray.Length);
        o_sb.AppendLine();
        o_sb.AppendFormat("m_rbsOffsetArray.Length = \t{0}", m_rbsOffsetArray.Length);
        o_sb.AppendLine();
      }

      o_sb.AppendLine();
      m_fileParam.OutText("m_fileParam", o_sb);
    }
  }
}
