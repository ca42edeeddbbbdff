/*
 * Holds one profile scan: header values, the m/z range and step, the m/z and intensity arrays with
 * overflow bits, and the brightest peak. It is a mutable buffer that the reader fills and the
 * writer consumes. IsValid checks only the scalar fields, and Clear zeroes them without touching
 * the arrays.
 */
using System.Collections;

namespace SOLLEVEL.File
{
  /// <summary>
  /// ProfileSpectrum クラスは、プロファイルファイルの１スキャンを表す。
  /// </summary>
  public class ProfileSpectrum
  {
    private int m_scanIndex;
    private double m_retTimeSec;    // 取り込み時刻[sec]
    private double m_ticValue;      // TIC値
    private int m_numPeaks;

    /// <summary>
    /// The m/z acquisition range and step. IsValid requires 0 &lt;= start &lt;= end and a strictly
    /// positive step.
    /// </summary>
    private double m_mzStart;
    private double m_mzEnd;
    private double m_mzInterval;
    /// <summary>
    /// Bounded like m_numPeaks by Config.MaxNumPeaksSpectrum; no relation between the two counts is
    /// checked here.
    /// </summary>
    private int m_numMzs;

    private double[] m_mzArray;         // ｍｚ
    private double[] m_intensityArray;  // ピーク強度
    private BitArray m_overflowBitArray;

    /// <summary>
    /// Neither value is checked by IsValid; both are zeroed by Clear.
    /// </summary>
    private double m_brightestMzValue;
    private double m_brightestIntensity;

    /// <summary>スキャンID</summary>
    public int ScanIndex { get { return m_scanIndex; } set { m_scanIndex = value; } }

    /// <summary>取り込み時刻[sec]</summary>
    public double RetTimeSec { get { return m_retTimeSec; } set { m_retTimeSec = value; } }

    /// <summary>TIC値</summary>
    public double TicValue { get { return m_ticValue; } set { m_ticValue = value; } }

    /// <summary>スペクトルのピーク数</summary>
    public int NumPeaks { get { return m_numPeaks; } set { m_numPeaks = value; } }

    /// <summary>取り込み開始Mz</summary>
    public double MzStart { get { return m_mzStart; } set { m_mzStart = value; } }

    /// <summary>取り込み終了Mz</summary>
    public double MzEnd { get { return m_mzEnd; } set { m_mzEnd = value; } }

    /// <summary>mzInterval</summary>
    public double MzInterval { get { return m_mzInterval; } set { m_mzInterval = value; } }

    /// <summary>ピーク数</summary>
    public int NumMzs { get { return m_numMzs; } set { m_numMzs = value; } }

    /// <summary>X座標配列</summary>
    public double[] MzArray { get { return m_mzArray; } set { m_mzArray = value; } }

    /// <summary>Y座標配列</summary>
    public double[] IntensityArray { get { return m_intensityArray; } set { m_intensityArray = value; } }

    public BitArray OverflowBitArray { get { return m_overflowBitArray; } set { m_overflowBitArray = value; } }

    /// <summary>一番大きいピーク値を持つmz</summary>
    public double BrightestMzValue
    {
      get { return m_brightestMzValue; }
      set { m_brightestMzValue = value; }
    }

    /// <summary>ブライテストピーク値</summary>
    public double BrightestIntensity
    {
      get { return m_brightestIntensity; }
      set { m_brightestIntensity = value; }
    }

    /// <summary>スキャン情報を0クリアする。</summary>
    public void Clear()
    {
      // Zeroes every scalar field but leaves MzArray, IntensityArray and OverflowBitArray
      // referenced. Right after Clear, IsValid fails on the zero interval until MzInterval is set.
      m_scanIndex = 0;
      m_retTimeSec = 0.0;
      m_ticValue = 0.0;
      m_numPeaks = 0;
      m_mzStart = 0.0;
      m_mzEnd = 0.0;
      m_mzInterval = 0.0;
      m_numMzs = 0;
      m_brightestMzValue = 0.0;
      m_brightestIntensity = 0.0;
    }

    /// <summary>このスペクトルデータが正常かどうか</summary>
    public bool IsValid(ref string o_errSt)
    {
      // The checks run in order, and the first failure sets o_errSt; the arrays are not compared
      // with the counts. For example, MzStart 100 and MzEnd 50 pass both non-negative checks but
      // fail the end-before-start check.
      if (m_scanIndex < 0)
      {
        o_errSt = string.Format("Error 12121516, m_scanIndex [{0}] < 0", m_scanIndex);
        return false;
      }

      if (m_retTimeSec < 0.0)
      {
        o_errSt = string.Format("Error 12121517, m_retTimeSec [{0}] < 0", m_retTimeSec);
        return false;
      }
      if (m_ticValue < 0.0)
      {
        o_errSt = string.Format("Error 12121518, m_ticValue [{0}] < 0", m_ticValue);
        return false;
      }
      if (m_numPeaks < 0)
      {
        o_errSt = string.Format("Error 12121519, m_numPeaks [{0}] < 0", m_numPeaks);
        return false;
      }
      if (m_numPeaks > Config.MaxNumPeaksSpectrum)
      {
        o_errSt = string.Format("Error 12121520, m_numPeaks [{0}] > Config.MaxNumPeaksSpectrum [{1}]",
          m_numPeaks, Config.MaxNumPeaksSpectrum);
        return false;
      }

      if (m_mzStart < 0.0)
      {
        o_errSt = string.Format("Error 12121521, m_mzStart [{0}] < 0", m_mzStart);
        return false;
      }
      if (m_mzEnd < 0.0)
      {
        o_errSt = string.Format("Error 12121522, m_mzEnd [{0}] < 0", m_mzEnd);
        return false;
      }
      if (m_mzEnd < m_mzStart)
      {
        o_errSt = string.Format("Error 12121523, m_mzEnd [{0}] < m_mzStart [{1}]", m_mzEnd, m_mzStart);
        return false;
      }
      // The step must be strictly positive, so zero, as left by Clear, is rejected.
      if (m_mzInterval <= 0.0)
      {
        o_errSt = string.Format("Error 12121524, m_mzInterval [{0}] <= 0", m_mzInterval);
        return false;
      }
      if (m_numMzs < 0)
      {
        o_errSt = string.Format("Error 12121525, m_numMzs [{0}] < 0", m_numMzs);
        return false;
      }
      if (m_numMzs > Config.MaxNumPeaksSpectrum)
      {
        o_errSt = string.Format("Error 12121526, m_numMzs [{0}] > Config.MaxNumPeaksSpectrum [{1}]",
          m_numMzs, Config.MaxNumPeaksSpectrum);
        return false;
      }

      return true;
    }
  }
}
