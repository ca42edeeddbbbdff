/*
 * Splits one profile data set into several output data sets. Split opens the source reader, then
 * opens one writer per output name, set up from the reader's acquisition and TOF parameters. It
 * hands a nested accessor to DataSplitter.SplitData, which chooses which source scan goes to which
 * output. The accessor reads each chosen scan raw into the shared spectrum buffer and writes it,
 * with the source's per-scan values, to the selected writer. The reader and every writer are
 * closed in a finally block whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SOLLEVEL.File.Private;

namespace SOLLEVEL.File
{
    //*************************************************************************
    // クラス：プロファイルファイルスリッタ
    //*************************************************************************
    public class ProfileSplitter
    {
        #region メンバ変数
        /// <summary>
        /// The caller supplies the reader and writers, and they must be closed before each Split;
        /// Split leaves them closed again.
        /// </summary>
        private readonly ProfileReader m_reader;
        private readonly ProfileWriter[] m_writers;

        /// <summary>
        /// Its IntensityArray must already be allocated with at least the TOF point count, since
        /// nothing here allocates it.
        /// </summary>
        private readonly ProfileSpectrum m_spectrumBuffer;
        #endregion

        #region コンストラクタ
        public ProfileSplitter(ProfileReader i_reader, IEnumerable<ProfileWriter> i_writers, ProfileSpectrum i_spectrumBuffer )
        {
            AssertException.Assert( !i_reader.IsOpened, 16071401);
            foreach (ProfileWriter writer in i_writers)
            {
                AssertException.Assert(!writer.IsOpened, 16071402);
            }
            AssertException.Assert(i_spectrumBuffer != null, 16071403);

            m_reader = i_reader;
            m_writers = i_writers.ToArray();
            m_spectrumBuffer = i_spectrumBuffer;
        }
        #endregion

        #region メソッド

        //------------------------------------
        // データを分割する。
        //------------------------------------
        public bool Split( string i_filenameWithoutType, IEnumerable<string> i_outputFilenamesWithoutType, 
            CancellationToken i_cancellationToken, ref string o_errSt)
        {
            AssertException.Assert( !m_reader.IsOpened, 16071404);
            // There may be more writers than outputs. The extra writers are never opened, and
            // closing them later does nothing because their CloseData returns early.
            AssertException.Assert( i_outputFilenamesWithoutType.Count() <= m_writers.Length, 16071405);
            foreach(ProfileWriter writer in m_writers)
            {
                AssertException.Assert( !writer.IsOpened, 16071406);
            }

            // A cancellation that was already requested counts as success, with nothing opened or
            // written.
            if (i_cancellationToken.IsCancellationRequested)
            {
                return true;
            }

            try
            {
                if( !P_OpenReaderWriters( m_reader, i_filenameWithoutType, m_writers, i_outputFilenamesWithoutType.ToArray(), 
                    ref o_errSt ) )
                {
                    return false;
                }

                // One range spanning the whole TOF axis, so every raw read covers all points.
                List<IndexRange> indexRangeList = new List<IndexRange>(1);
                indexRangeList.Add(new IndexRange(0, m_reader.TofAxisInfo.NumPoints - 1));

                // SplitData is told the number of outputs, not the writer count, as the number of
                // children to fill.
                return DataSplitter.SplitData( new ProfileReaderWriterAccessor(m_reader, m_writers, m_spectrumBuffer, indexRangeList), i_outputFilenamesWithoutType.Count(),
                    i_cancellationToken, ref o_errSt);
            }
            finally
            {
                // Runs even when opening failed partway, closing every writer and the reader
                // regardless of how far opening got.
                P_CloseReaderWriters( m_reader, m_writers);
            }
        }

        static private bool P_OpenReaderWriters( ProfileReader i_reader, string i_filenameWithoutType, ProfileWriter[] i_writers,
            string[] i_outputFilenamesWithoutType, ref string o_errSt )
        {
            // 親ファイルをオープンする。
            if (!i_reader.OpenData( i_filenameWithoutType, ref o_errSt))
            {
                return false;
            }

            // 子ファイルをオープンする。
            for (int i = 0; i < i_outputFilenamesWithoutType.Count(); ++i)
            {
                string childFilenameWithoutType = i_outputFilenamesWithoutType[i];

                WriteParam writeParam = new WriteParam();
                // Each child inherits the source's acquisition info, calc flags and TOF axis, so
                // its spectra have the same point count.
                writeParam.AcqInfo.CopyFrom(i_reader.AcqInfo);
                writeParam.FileNameWithoutType = childFilenameWithoutType;
                writeParam.IsBlcCalc = i_reader.IsBlcCalc;
                writeParam.IsJnrCalc = i_reader.IsJnrCalc;
                writeParam.IsSprCalc = i_reader.IsSprCalc;
                // Capacity is the per-child share plus 10 percent, rounded up: 1000 spectra over 3
                // outputs gives 1000 / 3 * 1.1 = 366.67, so 367. A writer rejects spectra beyond
                // that.
                writeParam.NumSpectraMax = (int)Math.Ceiling((double)i_reader.NumSpectra / i_outputFilenamesWithoutType.Count() * 1.1);
                writeParam.TofAxisInfo.CopyFrom(i_reader.TofAxisInfo);
                if (!writeParam.IsValid(ref o_errSt))
                {
                    return false;
                }

                if (!i_writers[i].NewData(writeParam, ref o_errSt))
                {
                    return false;
                }

                // The source noise value is written into every child.
                if (!i_writers[i].WriteNoiseValue(i_reader.NoiseValue, ref o_errSt))
                {
                    return false;
                }
            }

            return true;
        }

        static private void P_CloseReaderWriters(ProfileReader i_reader, ProfileWriter[] i_writers)
        {
            foreach( ProfileWriter writer in i_writers)
            {
                writer.CloseData();
            }
            i_reader.CloseData();
        }
        #endregion

        #region 内部クラス
        //*************************************************************************
        // クラス：分割処理用のリーダ・ライタアクセサ
        //*************************************************************************
        private class ProfileReaderWriterAccessor : IDataSplitReaderWriterAccessor
        {
            private readonly ProfileReader m_reader;
            private readonly ProfileWriter[] m_writers;
            private readonly List<IndexRange> m_indexRangeList;
            private readonly ProfileSpectrum m_spectrumBuffer;

            /// <summary>
            /// Source scan of the last ReadSpectrum. WriteSpectrum takes its metadata from here, so
            /// each write must follow the read of the scan it writes.
            /// </summary>
            private int m_srcScanIndex;

            /// <summary>
            /// Converts the acquisition interval from milliseconds to seconds, e.g. 250 ms gives
            /// 0.25 s.
            /// </summary>
            public double RetIntervalSec { get { return m_reader.AcqInfo.RetIntervalMsec / 1000.0; } }
            public double[] RetTimeSecArray { get { return m_reader.RetTimeSecArray; } }
            public int NumSpectra { get { return m_reader.NumSpectra; } }

            public ProfileReaderWriterAccessor(ProfileReader i_reader, IEnumerable<ProfileWriter> i_writers,
                ProfileSpectrum i_spectrumBuffer, List<IndexRange> i_indexRangeList)
            {
                m_reader = i_reader;
                m_writers = i_writers.ToArray();
                m_spectrumBuffer = i_spectrumBuffer;
                m_indexRangeList = i_indexRangeList;
            }

            //------------------------------------
            // 親ファイルからスペクトルを読み込む。
            //------------------------------------
            public bool ReadSpectrum(int i_scanIndex, ref string o_errSt)
            {
                m_srcScanIndex = i_scanIndex;
                return m_reader.ReadRawSpectrum(i_scanIndex, m_indexRangeList, m_spectrumBuffer.IntensityArray, ref o_errSt);
            }

            //------------------------------------
            // 子ファイルにスペクトルを書き込む。
            //------------------------------------
            public bool WriteSpectrum(int i_dstSplitNum, int i_dstScanIndex, ref string o_errSt)
            {
                // The point count, intensities, time and TIC all come from the source scan. Only
                // ScanIndex takes the destination index, which must equal the number of spectra
                // that child already holds.
                m_spectrumBuffer.NumPoints = m_reader.NumPointsSpectrum;
                m_spectrumBuffer.MinIntensity = m_reader.MinIntensityArray[m_srcScanIndex];
                m_spectrumBuffer.OverflowIntensity = m_reader.OverflowIntensityArray[m_srcScanIndex];
                m_spectrumBuffer.RetTimeSec = m_reader.RetTimeSecArray[m_srcScanIndex];
                m_spectrumBuffer.ScanIndex = i_dstScanIndex;
                m_spectrumBuffer.TicValue = m_reader.TicValueArray[m_srcScanIndex];

                // Each raw value gets the scan's MinIntensity added back in place, so a second
                // write without a fresh read would add it again.
                for (int i = 0; i < m_spectrumBuffer.NumPoints; i++)
                {
                    m_spectrumBuffer.IntensityArray[i] += m_spectrumBuffer.MinIntensity;
                }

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
        #endregion
    }
}
