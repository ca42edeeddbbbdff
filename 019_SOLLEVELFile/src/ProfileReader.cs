/*
 * Reads a profile dataset stored as an RPC index file plus an RPS data file. OpenData reads the
 * whole RPC index into per-scan arrays, closes the RPC file and converts the stored times to
 * seconds using the acquisition info. It then keeps the RPS file open, through the same reader
 * type the bar format uses, after checking that the file is long enough. ReadSpectrum fills a
 * caller's ProfileSpectrum from the arrays and, for scans with peaks, from the RPS file. The
 * arrays are allocated once at maximum length and reused, and a SollevelRetTimeCalc over the time
 * array answers time-to-index lookups.
 */
using System;
using System.Text;
using SOLLEVEL.File.Private;
using SOLLEVEL.File.Private.Profile;

namespace SOLLEVEL.File
{
  /// <summary>PROFILEファイルのデータ読み出しを行う。</summary>
  public class ProfileReader
  {
    /// <summary>
    /// Receives the RPC header. Its TofAxisInfo is passed to the RPS reader, and its
    /// AcqInfo.AttrMsec scales the stored times.
    /// </summary>
    private SollevelProfileFileParam m_fileParam = new SollevelProfileFileParam();
    /// <summary>
    /// Opened on the RPS file and kept open until CloseData.
    /// </summary>
    private SollevelRbsReader m_rbsReader = new SollevelRbsReader();

    /// <summary>
    /// Built once over m_retTimeSecArray. Its count is set on open and reset to 0 on close.
    /// </summary>
    private SollevelRetTimeCalc m_retTimeCalc;
    /// <summary>
    /// These four arrays are allocated together at maximum length. Entries past m_numSpectra are
    /// zero or left over from an earlier file.
    /// </summary>
    private double[] m_retTimeSecArray;      // スキャンの保持時間[sec]
    private double[] m_ticValueArray;        // スキャンのTIC値
    private int[] m_numPeaksArray;           // 各スキャンのピーク数
    private Int64[] m_rbsOffsetArray;        // RBSファイル先頭からの各スキャンのオフセットバイト数

    private bool m_openFlag;
    private string m_fileNameWithoutType = string.Empty;
    private int m_numSpectra;

    /// <summary>各スキャンの保持時間[sec]</summary>
    public double[] RetTimeSecArray { get { return m_retTimeSecArray; } }

    /// <summary>各スキャンのTIC値</summary>
    public double[] TicValueArray { get { return m_ticValueArray; } }

    /// <summary>各スキャンのピーク数</summary>
    public int[] NumPeaksArray { get { return m_numPeaksArray; } }

    /// <summary>ファイルオープン状態。</summary>
    public bool IsOpened { get { return m_openFlag; } }

    /// <summary>スキャン数。</summary>
    public int NumSpectra { get { return m_numSpectra; } }

    /// <summary>開いているファイル名（拡張子なし）。</summary>
    public string FileNameWithoutType { get { return m_fileNameWithoutType; } }

    /// <summary>TofAxis情報。</summary>
    public TofAxisInfo TofAxisInfo { get { return m_fileParam.TofAxisInfo; } }

    /// <summary>取り込み情報。</summary>
    public AcqInfo AcqInfo { get { return m_fileParam.AcqInfo; } }

    /// <summary>SPR計算されたかどうか。</summary>
    public bool IsSprCalc { get { return m_fileParam.m_isSprCalc; } }

    /// <summary>BLC計算されたかどうか。</summary>
    public bool IsBlcCalc { get { return m_fileParam.m_isBlcCalc; } }

    /// <summary>JNR計算されたかどうか。</summary>
    public bool IsJnrCalc { get { return m_fileParam.m_isJnrCalc; } }

    /// <summary>Profileデータ取得用配列をnewして、ファイルをオープンする</summary>
    public bool OpenData(string i_fileNameWithoutType, ref string o_errSt)
    {
      // A second open without CloseData is refused.
      if (m_openFlag)
      {
        o_errSt = "Error 12121504, File is already opened.";
        return false;
      }

      if (m_retTimeSecArray == null)
      {
        try
        {
          //-------------------------------------------------------
          // Config.MaxNumPointsChromatogram の分の配列を確保する。
          // ただし、2度目以降のOpenで再度確保しないように注意。
          m_retTimeSecArray = new double[Config.MaxNumPointsChromatogram];
          m_ticValueArray = new double[Config.MaxNumPointsChromatogram];
          m_numPeaksArray = new int[Config.MaxNumPointsChromatogram];
          m_rbsOffsetArray = new Int64[Config.MaxNumPointsChromatogram];
        }
        catch (Exception e)
        {
          // An allocation failure is returned with the exception message and the short type name.
          o_errSt = string.Format("Error 12121505, {0}, {1}", e.Message, e.GetType().Name);
          return false;
        }

        m_retTimeCalc = new SollevelRetTimeCalc(m_retTimeSecArray);
      }

      // RPC/RPSファイルを開く
      if (!P_OpenData(i_fileNameWithoutType, ref o_errSt))
      {
        // A failure in either file closes everything, so the reader ends up closed and can be
        // opened again.
        this.CloseData();
        return false;
      }

      m_retTimeCalc.SetNumSpectra(m_numSpectra);

      m_fileNameWithoutType = i_fileNameWithoutType;
      // Set only after every step has succeeded.
      m_openFlag = true;

      return true;
    }

    /// <summary>
    /// RPC comes first because the RPS size check needs the offsets and peak counts, and the RPS
    /// reader needs the axis info, that the RPC read supplies.
    /// </summary>
    private bool P_OpenData(string i_fileNameWithoutType, ref string o_errSt)
    {
      //--------------------
      // RPC file opening
      if (!P_OpenRpcFile(i_fileNameWithoutType, ref o_errSt))
      {
        return false;
      }

      //--------------------
      // RPS file opening
      if (!P_OpenRpsFile(i_fileNameWithoutType, ref o_errSt))
      {
        return false;
      }

      return true;
    }

    private bool P_OpenRpcFile(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rpcFileName = SollevelProfileFileParam.RpcFileName(i_fileNameWithoutType);
      SollevelRpcReader rpcReader = new SollevelRpcReader();
      // Besides opening the file, this loads the header into m_fileParam; unlike the bar format,
      // no noise value is read.
      if (!rpcReader.OpenFile(rpcFileName, m_fileParam, ref o_errSt))
      {
        return false;
      }

      // The finally block closes the RPC file on success, early return or exception, before the
      // times are converted.
      try
      {
        // RPCファイルのサイズをチェック
        if (!rpcReader.ReadNumSpectra(out m_numSpectra, ref o_errSt))
        {
          return false;
        }
        // Counts above the maximum would not fit the fixed-length arrays, and counts below the
        // minimum are rejected too.
        if (m_numSpectra < Config.MinNumPointsChromatogram)
        {
          o_errSt = string.Format("Error 12121506, m_numSpectra [{0}] < Config.MinNumPointsChromatogram [{1}]",
            m_numSpectra, Config.MinNumPointsChromatogram);
          return false;
        }
        if (m_numSpectra > Config.MaxNumPointsChromatogram)
        {
          o_errSt = string.Format("Error 12121507, m_numSpectra [{0}] > Config.MaxNumPointsChromatogram [{1}]",
            m_numSpectra, Config.MaxNumPointsChromatogram);
          return false;
        }

        // RPC Dataを取得する。
        if (!rpcReader.ReadRpcItems(m_numSpectra, m_retTimeSecArray, m_ticValueArray, m_numPeaksArray, m_rbsOffsetArray, ref o_errSt))
        {
          return false;
        }
      }
      finally
      {
        rpcReader.CloseFile();
      }

      // 取り込み情報からスキャン情報の周波数を求める
      for (int ii = 0; ii < m_numSpectra; ii++)
      {
        // The stored values are scaled by AttrMsec / 1000 to get seconds, and only the first
        // m_numSpectra are scaled. For example, a stored 250 with AttrMsec 40 becomes 250 * 0.04 =
        // 10.0 s.
        m_retTimeSecArray[ii] *= (double)(m_fileParam.AcqInfo.AttrMsec) / 1000.0;     // [s]単位に戻す
      }

      return true;
    }

    private bool P_OpenRpsFile(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rpsFileName = SollevelProfileFileParam.RpsFileName(i_fileNameWithoutType);
      if (!m_rbsReader.OpenFile(rpsFileName, m_fileParam.TofAxisInfo, ref o_errSt))
      {
        return false;
      }

      // rpsファイルの最後のスキャンの位置オフセットに、1スキャンに必要なバイト数を加算したもの。
      // つまり、予想される最後のスキャンの終わり位置バイト。
      Int64 last1 = m_rbsOffsetArray[m_numSpectra - 1];
      // The expected end of the last scan is its offset plus its peak count times the per-peak
      // byte size. The RPS file must be at least that long.
      last1 += (m_numPeaksArray[m_numSpectra - 1] * SollevelProfileFileParam.NumBytesSinglePeak);

      // RPSファイルのサイズと上記計算結果を比較。[2008-11-20]
      if (last1 > m_rbsReader.FileSize())
      {
        o_errSt = string.Format("Error 12121508, RPS-File does not have enought file size. FileSize [{0}] < CalcSize [{1}]",
          m_rbsReader.FileSize(), last1);
        return false;
      }

      return true;
    }

    /// <summary>ファイルデータ読み込みをクローズ</summary>
    public void CloseData()
    {
      // The arrays stay allocated for reuse. The count, name and header are cleared, and the time
      // calculator's count is set to 0 if the calculator exists.
      m_rbsReader.CloseFile();
      m_fileParam.Clear();

      if (m_retTimeCalc != null)
      {
        m_retTimeCalc.SetNumSpectra(0);
      }

      m_openFlag = false;
      m_fileNameWithoutType = string.Empty;
      m_numSpectra = 0;
    }

    /// <summary>指定した RetTimeSec に対応したスキャンインデクスを返す。</summary>
    public int RetTimeSecToScanIndex(double i_retTimeSec)
    {
      AssertException.Assert(m_openFlag, 12121501);
      return m_retTimeCalc.RetTimeSecToScanIndex(i_retTimeSec);
    }

    /// <summary>指定したスキャンインデクスのスキャンデータを読み込む。</summary>
    public bool ReadSpectrum(int i_scanIndex, ProfileSpectrum o_spectrum, ref string o_errSt)
    {
      AssertException.Assert(m_openFlag, 12121502);    // Fileを開いていないとここのメソッドは実行できない。
      AssertException.Assert(i_scanIndex >= 0, 12121509);
      // A closed reader or an index outside 0..NumSpectra-1 raises an assertion; only an RPS read
      // failure returns false.
      AssertException.Assert(i_scanIndex < m_numSpectra, 12121510);

      //------------------------------------
      // スキャンに関する情報をセットする。
      o_spectrum.ScanIndex = i_scanIndex;
      o_spectrum.RetTimeSec = m_retTimeSecArray[i_scanIndex];
      o_spectrum.TicValue = m_ticValueArray[i_scanIndex];
      // The header fields come from the arrays. With zero peaks the RPS file is not read, so the
      // spectrum's other fields keep their previous contents.
      o_spectrum.NumPeaks = m_numPeaksArray[i_scanIndex];

      if (o_spectrum.NumPeaks > 0)
      {
        Int64 rbsOffset = m_rbsOffsetArray[i_scanIndex];

        if (!m_rbsReader.ReadSpectrum(rbsOffset, o_spectrum, ref o_errSt))
        {
          return false;
        }
      }

      // A spectrum that fails IsValid raises an assertion that carries the validation message.
      AssertException.Assert(o_spectrum.IsValid(ref o_errSt), o_errSt,
        12121503);                 // 範囲チェック[2008-11-26]

      return true;
    }

    #region OutText関連

    /// <summary>スキャンの情報</summary>
    public void OutText_RpcItemArray(StringBuilder o_sb)
    {
      o_sb.AppendFormat("*--- RpcItem Array, NumSpectra = {0}", m_numSpectra);
      o_sb.AppendLine();

      string ln;

      ln = string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
        "ScanIndex", "RetTimeSec", "TIC", "NumPeaks", "RbsOffset");
      o_sb.AppendLine(ln);

      // Writes one tab-separated row per loaded scan; the times are already converted to seconds.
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
      o_sb.AppendFormat("*--- {0}: {1}", i_name, this.GetType().Name);
      o_sb.AppendLine();

      o_sb.AppendFormat("m_openFlag = \t{0}", m_openFlag);
      o_sb.AppendLine();
      o_sb.AppendFormat("m_fileNameWithoutType = \t{0}", m_fileNameWithoutType);
      o_sb.AppendLine();

      o_sb.AppendFormat("m_numSpectra = \t{0}", m_numSpectra);
      o_sb.AppendLine();

      // Null until the first open. The lengths shown are the fixed allocation size, not the
      // spectrum count.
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

    #endregion
  }
}
