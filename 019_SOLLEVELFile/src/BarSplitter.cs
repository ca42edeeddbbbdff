/*
 * Splits one bar dataset into several new datasets. Split opens the reader and one writer per
 * output name, copying header data, calculation flags and the noise value into each. It then hands
 * a private accessor to DataSplitter.SplitData, which drives the reading and writing. The accessor
 * reads each scan into the single shared buffer and rewrites its scan index before passing it to
 * the chosen writer. A finally block closes every writer and the reader, so the same objects can
 * be used for another split.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SOLLEVEL.File.Private;

namespace SOLLEVEL.File
{
  public class BarSplitter
  {
    private readonly BarReader m_reader;
    private readonly BarWriter[] m_writers;
    private readonly BarSpectrum m_spectrumBuffer;

    public BarSplitter(BarReader i_reader, IEnumerable<BarWriter> i_writers, BarSpectrum i_spectrumBuffer)
    {
      // The reader and all writers must be closed when passed in. i_writers is enumerated twice,
      // here and again by ToArray.
      AssertException.Assert(!i_reader.IsOpened, 16071407);
      foreach (var i_writer in i_writers)
      {
        AssertException.Assert(!i_writer.IsOpened, 16071408);
      }
      AssertException.Assert(i_spectrumBuffer != null, 16071409);

      this.m_reader = i_reader;
      this.m_writers = i_writers.ToArray();
      this.m_spectrumBuffer = i_spectrumBuffer;
    }

    public bool Split(string i_filenameWithoutType, IEnumerable<string> i_outputFilenamesWithoutType, CancellationToken i_cancellationToken, ref string o_errSt)
    {
      AssertException.Assert(!this.m_reader.IsOpened, 16071410);
      // There may be more writers than output names; only the first Count writers are opened and
      // used. The names are enumerated several times (Count, ToArray, Count again).
      AssertException.Assert(i_outputFilenamesWithoutType.Count() <= this.m_writers.Length, 16071411);
      foreach (var i_writer in this.m_writers)
      {
        AssertException.Assert(!i_writer.IsOpened, 16071412);
      }
      // A cancellation already requested returns true with nothing opened or written.
      if (i_cancellationToken.IsCancellationRequested)
      {
        return true;
      }

      try
      {
        if (!P_OpenReaderWriters(this.m_reader, i_filenameWithoutType, this.m_writers, i_outputFilenamesWithoutType.ToArray(), ref o_errSt))
        {
          return false;
        }
        // The split count is the number of output names, which matches the writers opened above.
        return DataSplitter.SplitData(new BarReaderWriterAccessor(this.m_reader, this.m_writers, this.m_spectrumBuffer), i_outputFilenamesWithoutType.Count(), i_cancellationToken, ref o_errSt);
      }
      finally
      {
        // Also runs when opening fails partway, so anything already opened gets closed.
        P_CloseReaderWriters(this.m_reader, this.m_writers);
      }
    }

    private static bool P_OpenReaderWriters(BarReader i_reader, string i_filenameWithoutType, BarWriter[] i_writers, string[] i_outputFilenamesWithoutType, ref string o_errSt)
    {
      if (!i_reader.OpenData(i_filenameWithoutType, ref o_errSt))
      {
        return false;
      }
      for (int ii = 0; ii < i_outputFilenamesWithoutType.Length; ii++)
      {
        var outputFnameWithoutType = i_outputFilenamesWithoutType[ii];

        var writeParam = new WriteParam();
        {
          writeParam.AcqInfo.CopyFrom(i_reader.AcqInfo);         // 検体名情報、メモ情報、機種依存情報、上限下限情報、など。他人を引用。

          writeParam.FileNameWithoutType = outputFnameWithoutType;

          writeParam.IsBlcCalc = i_reader.IsBlcCalc;
          writeParam.IsJnrCalc = i_reader.IsJnrCalc;
          writeParam.IsSprCalc = i_reader.IsSprCalc;

          // Each output gets room for an even share plus 10%. For example, 1000 scans over 3
          // outputs gives ceil(1000 / 3 * 1.1) = ceil(366.67) = 367. AddSpectrum rejects any
          // spectrum beyond this for that writer.
          writeParam.NumSpectraMax = (int)Math.Ceiling(i_reader.NumSpectra / (double)i_outputFilenamesWithoutType.Length * 1.1);     // スペクトル数の上限値を指定

          writeParam.TofAxisInfo.CopyFrom(i_reader.TofAxisInfo);
        }

        // Validated here so a bad parameter returns false, because NewData asserts validity
        // instead of returning false.
        if (!writeParam.IsValid(ref o_errSt))
        {
          return false;
        }

        if (!i_writers[ii].NewData(writeParam, ref o_errSt))
        {
          return false;
        }

        // Written right after each output is created. BarWriter asserts that the value is at least
        // 1.0.
        if (!i_writers[ii].WriteNoiseValue(i_reader.NoiseValue, ref o_errSt))
        {
          return false;
        }
      }

      return true;
    }

    private static void P_CloseReaderWriters(BarReader i_reader, BarWriter[] i_writers)
    {
      foreach (var writer in i_writers)
      {
        writer.CloseData();
      }
      i_reader.CloseData();
    }

    /// <summary>
    /// The adapter DataSplitter uses to read scans from the reader and send them to a writer chosen
    /// by split number. It holds the one buffer, so each write uses whatever the most recent read
    /// loaded.
    /// </summary>
    private class BarReaderWriterAccessor : IDataSplitReaderWriterAccessor
    {
      private readonly BarReader m_reader;
      private readonly BarWriter[] m_writers;
      private readonly BarSpectrum m_spectrumBuffer;

      public double RetIntervalSec
      {
        get { return m_reader.AcqInfo.RetIntervalMsec / 1000.0; }        // [ms]を[sec]に変換
      }

      public double[] RetTimeSecArray
      {
        get { return m_reader.RetTimeSecArray; }
      }

      public int NumSpectra
      {
        get { return m_reader.NumSpectra; }
      }

      public BarReaderWriterAccessor(BarReader i_reader, BarWriter[] i_writers, BarSpectrum i_spectrumBuffer)
      {
        m_reader = i_reader;
        m_writers = i_writers;
        m_spectrumBuffer = i_spectrumBuffer;
      }

      public bool ReadSpectrum(int i_scanIndex, ref string o_errSt)
      {
        if (!m_reader.ReadSpectrum(i_scanIndex, m_spectrumBuffer, ref o_errSt))
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// i_dstScanIndex must be the next index for that writer, because BarWriter asserts ScanIndex
      /// equals the number of spectra already added.
      /// </summary>
      public bool WriteSpectrum(int i_dstSplitNum, int i_dstScanIndex, ref string o_errSt)
      {
        // ReadSpectrumで読み込んだのを、ここで破壊して使う。バッファはシェアしない。
        m_spectrumBuffer.ScanIndex = i_dstScanIndex;
        // Checked here so an invalid spectrum returns false; AddSpectrum would raise an assertion
        // instead.
        if (!m_spectrumBuffer.IsValid(ref o_errSt))
        {
          return false;
        }

        if (!m_writers[i_dstSplitNum].AddSpectrum(m_spectrumBuffer, ref o_errSt))
        {
          return false;
        }

        return true;
      }
    }
  }
}
