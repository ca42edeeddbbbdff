/*
 * Holds one bar scan as a mutable buffer: header values (index, retention time, TIC, peak count)
 * plus X/Y arrays and an overflow bit array. IsValid checks the header ranges. Readers fill it and
 * writers consume it, and the splitter reuses one instance for every scan.
 */
using System.Collections;

namespace SOLLEVEL.File
{
  /// <summary>
  /// BarSpectrum クラスは、バーグラフファイルの１スキャンを表す。
  /// </summary>
  public class BarSpectrum
  {
    /// <summary>
    /// Set by whoever fills the spectrum. Their lengths are not tied to m_numPeaks anywhere in this
    /// class.
    /// </summary>
    private double[] m_xArray;
    private double[] m_yArray;
    private BitArray m_overflowBitArray = null;

    private int m_scanIndex;        // スキャンID
    private double m_retTimeSec;    // 取り込み時刻[sec]
    private double m_ticValue;      // TIC値
    private int m_numPeaks;         // スペクトルのピーク数

    /// <summary>
    /// スキャンID
    /// </summary>
    public int ScanIndex
    {
      get { return m_scanIndex; }
      set { m_scanIndex = value; }
    }

    /// <summary>
    /// 取り込み時刻[sec]
    /// </summary>
    public double RetTimeSec
    {
      get { return m_retTimeSec; }
      set { m_retTimeSec = value; }
    }

    /// <summary>
    /// TIC値
    /// </summary>
    public double TicValue
    {
      get { return m_ticValue; }
      set { m_ticValue = value; }
    }

    /// <summary>
    /// スペクトルのピーク数
    /// </summary>
    public int NumPeaks
    {
      get { return m_numPeaks; }
      set { m_numPeaks = value; }
    }

    /// <summary>
    /// X座標配列
    /// </summary>
    public double[] XArray
    {
      get { return m_xArray; }
      set { m_xArray = value; }
    }

    /// <summary>
    /// Y座標配列
    /// </summary>
    public double[] YArray
    {
      get { return m_yArray; }
      set { m_yArray = value; }
    }

    /// <summary>
    /// オーバーフロービット配列
    /// </summary>
    public BitArray OverflowBitArray
    {
      get { return m_overflowBitArray; }
      set { m_overflowBitArray = value; }
    }

    /// <summary>
    /// スキャン情報を0クリアする。
    /// </summary>
    public void Clear()
    {
      // Resets only the header values; XArray, YArray and OverflowBitArray keep their current
      // references.
      m_scanIndex = 0;
      m_retTimeSec = 0.0;
      m_ticValue = 0.0;
      m_numPeaks = 0;
    }

    /// <summary>
    /// このスペクトルデータが正常かどうか
    /// </summary>
    public bool IsValid(ref string o_errSt)
    {
      // Checks the header fields in order and reports only the first failure; the arrays are not
      // compared with NumPeaks. For example, NumPeaks of -1 fails the fourth check, and any count
      // above Config.MaxNumPeaksSpectrum fails the fifth.
      if (m_scanIndex < 0)
      {
        o_errSt = string.Format("Error 12121413, m_scanIndex [{0}] < 0", m_scanIndex);
        return false;
      }
      if (m_retTimeSec < 0.0)
      {
        o_errSt = string.Format("Error 12121414, m_retTimeSec [{0}] < 0", m_retTimeSec);
        return false;
      }
      if (m_ticValue < 0.0)
      {
        o_errSt = string.Format("Error 12121415, m_ticValue [{0}] < 0", m_ticValue);
        return false;
      }
      if (m_numPeaks < 0)
      {
        o_errSt = string.Format("Error 12121416, m_numPeaks [{0}] < 0", m_numPeaks);
        return false;
      }
      if (m_numPeaks > Config.MaxNumPeaksSpectrum)
      {
        o_errSt = string.Format("Error 12121417, m_numPeaks [{0}] > Config.MaxNumPeaksSpectrum [{1}]",
          m_numPeaks, Config.MaxNumPeaksSpectrum);
        return false;
      }

      return true;
    }
  }
}
