/*
 * Splits one profile dataset into several new datasets. Split opens the reader and one writer per
 * output name, copying acquisition and axis info and the calculation flags into each, with no
 * noise value involved. It then hands a private accessor to DataSplitter.SplitData, which drives
 * the reading and writing. The accessor reads each scan into the single shared buffer and
 * renumbers it for the target writer. A finally block closes all writers and the reader, so the
 * objects can be reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SOLLEVEL.File.Private;

namespace SOLLEVEL.File
{
  public class ProfileSplitter
  {
    private readonly ProfileReader m_reader;
    private readonly ProfileWriter[] m_writers;
    private readonly ProfileSpectrum m_spectrumBuffer;

    public ProfileSplitter(ProfileReader i_reader, IEnumerable<ProfileWriter> i_writers, ProfileSpectrum i_spectrumBuffer)
    {
      // The reader and all writers must be closed when passed in. i_writers is enumerated twice,
      // here and again by ToArray.
      AssertException.Assert(!i_reader.IsOpened, 16071406);
      foreach (var i_writer in i_writers)
      {
        AssertException.Assert(!i_writer.IsOpened, 16071401);
      }
      AssertException.Assert(i_spectrumBuffer != null, 16071414);

      this.m_reader = i_reader;
      this.m_writers = i_writers.ToArray();
      this.m_spectrumBuffer = i_spectrumBuffer;
    }

    public bool Split(string i_filenameWithoutType, IEnumerable<string> i_outputFilenamesWithoutType, CancellationToken i_cancellationToken, ref string o_errSt)
    {
      // The preconditions are checked again on every call. Writers beyond the number of output
      // names are never opened.
      AssertException.Assert(!m_reader.IsOpened, 16090501);
      AssertException.Assert(i_outputFilenamesWithoutType.Count() <= m_writers.Length, 16090501);
      foreach (var i_writer in m_writers)
      {
        AssertException.Assert(!i_writer.IsOpened, 16090502);
      }
      // A cancellation already requested returns true with nothing opened or written.
      if (i_cancellationToken.IsCancellationRequested)
      {
        return true;
      }

      try
      {
        if (!P_OpenReaderWriters(m_reader, i_filenameWithoutType, m_writers, i_outputFilenamesWithoutType.ToArray(), ref o_errSt))
        {
          return false;
        }
        // The split count is the number of output names, which matches the writers opened above.
        return DataSplitter.SplitData(new ProfileReaderWriterAccessor(m_reader, m_writers, m_spectrumBuffer), i_outputFilenamesWithoutType.Count(), i_cancellationToken, ref o_errSt);
      }
      finally
      {
        // Also runs when opening fails partway; ProfileWriter.CloseData ignores writers that never
        // opened.
        P_CloseReaderWriters(m_reader, m_writers);
      }
    }

    private static bool P_OpenReaderWriters(ProfileReader i_reader, string i_filenameWithoutType, ProfileWriter[] i_writers, string[] i_outputFilenamesWithoutType, ref string o_errSt)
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

          // Each output gets room for an even share plus 10%. For example, 500 scans over 2
          // outputs gives ceil(250 * 1.1) = 275. AddSpectrum rejects any spectrum beyond that for
          // that writer.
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
      }

      return true;
    }

    private static void P_CloseReaderWriters(ProfileReader i_reader, ProfileWriter[] i_writers)
    {
      foreach (var writer in i_writers)
      {
        writer.CloseData();
      }
      i_reader.CloseData();
    }

    /// <summary>
    /// The adapter DataSplitter uses to read a scan into the shared buffer and then write it to the
    /// writer for a given split number. Each write uses whatever the most recent read loaded.
    /// </summary>
    private class ProfileReaderWriterAccessor : IDataSplitReaderWriterAccessor
    {
      private readonly ProfileReader m_reader;
      private readonly ProfileWriter[] m_writers;
      private readonly ProfileSpectrum m_spectrumBuffer;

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

      public ProfileReaderWriterAccessor(ProfileReader i_reader, ProfileWriter[] i_writers, ProfileSpectrum i_spectrumBuffer)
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
      /// i_dstScanIndex must be the next index for that writer, because ProfileWriter asserts
      /// ScanIndex equals its count of spectra already added.
      /// </summary>
      public bool WriteSpectrum(int i_dstSplitNum, int i_dstScanIndex, ref string o_errSt)
      {
        // ReadSpectrumで読み込んだのを、ここで破壊して使う。バッファはシェアしない。
        m_spectrumBuffer.ScanIndex = i_dstScanIndex;
        // Checked here so an invalid spectrum returns false rather than tripping AddSpectrum's
        // assertion.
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
