/*
 * Writes the RBC index file while spectra arrive. NewFile creates the file presized for
 * NumSpectraMax items, zeroes the header region, and writes the header with a 1.0 noise
 * placeholder and a spectrum count of 0. Each AddSpectrum appends one 20-byte item at the tracked
 * end offset; every m_numSpectraPerSec items it rewrites the count and flushes, so a concurrent
 * SollevelRbcReader sees progress. WriteNoiseValue may overwrite the placeholder at any time after
 * NewFile. CloseFile writes the final count and trims the presized tail, or deletes the file when
 * too few items were written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SOLLEVEL.File.Private.Bar
{
    internal class SollevelRbcWriter
    {
        // [Data Members]

        private string m_fileName = string.Empty;

        /// <summary>
        /// Null when no file is open. NewFile asserts that it is null, WriteNoiseValue and
        /// AddSpectrum assert that it is set, and CloseFile returns when it is null.
        /// </summary>
        private BinaryWriter m_binWriter;
        /// <summary>
        /// Number of items added between two rewrites of the stored count in AddSpectrum.
        /// </summary>
        private int m_numSpectraPerSec;

        /// <summary>
        /// The count last stored at OffsetNumSpectra; between rewrites it trails
        /// m_numRbcItemsWrite.
        /// </summary>
        private int m_numSpectraWrite;
        /// <summary>
        /// Items actually appended, which is also the ScanIndex the next AddSpectrum must carry.
        /// </summary>
        private int m_numRbcItemsWrite;
        /// <summary>
        /// End offset of the written data. AddSpectrum seeks here before each item because other
        /// writes move the stream position, and CloseFile truncates the file to this length.
        /// </summary>
        private long m_numBytesWrite;

        /// <summary>
        /// Stays -1 until P_WriteHeader records the placeholder's offset; WriteNoiseValue asserts
        /// that it is positive.
        /// </summary>
        private long m_offsetOfNoiseValue = -1;

        // [Methods]

        public static long CalculateEstimatedDataBytes(double i_numSpectra)
        {
            // Example: 1000 spectra give 20*1000 + 1024 + 4 = 21028 bytes. The 20 matches the size
            // of one item written by AddSpectrum.
            long est = (long)(20 * i_numSpectra) + 1024 + 4;
            AssertException.Assert(est >= 0, 13102502);
            return est;
        }

        public bool NewFile(WriteParam i_writeParam, ref string o_errSt)
        {
            AssertException.Assert(m_binWriter == null, 12121350);

            m_fileName = SollevelBarFileParam.RbcFileName(i_writeParam.FileNameWithoutType);
            m_numSpectraPerSec = i_writeParam.NumSpectraPerSec;

            // The counters are reset so the same object can write a new file after CloseFile.
            m_numSpectraWrite = 0;
            m_numRbcItemsWrite = 0;
            m_numBytesWrite = 0;

            m_offsetOfNoiseValue = -1;

            // The file is created, presized and closed in a separate step, then reopened below
            // with FileShare.Read so that readers can open it while writing continues.
            if (!P_CreateFile(i_writeParam.NumSpectraMax, ref o_errSt))
            { return false; }

            FileStream fstream = null;
            try
            {
                fstream = new FileStream(m_fileName, FileMode.Open, FileAccess.Write, FileShare.Read);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121458, {0}, {1}", exception.Message, exception.GetType().FullName);
                // A file that was created but cannot be reopened is removed, so no empty presized
                // file is left behind.
                P_DeleteFile();
                return false;
            }

            m_binWriter = new BinaryWriter(fstream);

            try
            {
                P_WriteHeader(i_writeParam);

                // The flush makes the header visible to readers. The position after it, just past
                // the count field, is where the first item goes.
                m_binWriter.Flush();
                m_numBytesWrite = m_binWriter.BaseStream.Position;
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121459, {0}, {1}", exception.Message, exception.GetType().FullName);

                // When the header cannot be written, the writer is discarded and the file deleted,
                // which leaves the object as it was before NewFile.
                m_binWriter.Close();
                m_binWriter = null;
                P_DeleteFile();

                return false;
            }

            return true;
        }

        private bool P_CreateFile(int i_numSpectraMax, ref string o_errSt)
        {
            FileStream fstream = null;
            try
            {
                int bufferSize = 8;
                fstream = new FileStream(m_fileName, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize, FileOptions.None);

                // OffsetRbcItem(n) is the offset just past item n, as the assertion in AddSpectrum
                // checks, so this length covers the header plus NumSpectraMax items.
                long fileSize = SollevelBarFileParam.OffsetRbcItem(i_numSpectraMax);
                fstream.SetLength(fileSize);

                // 先頭 SollevelBarFileParam.OffsetRbcItemStart バイトを 0 で初期化する。
                int size = (int)SollevelBarFileParam.OffsetRbcItemStart;
                byte[] arr = new byte[size];

                for (int ix = 0; ix < size; ix++)
                {
                    arr[ix] = 0;
                }

                fstream.Write(arr, 0, size);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121460, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }
            finally
            {
                // The creating stream is closed on success and on failure; it was opened with
                // FileShare.None, so left open it would block the reopen in NewFile.
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            return true;
        }

        private void P_WriteHeader(WriteParam i_writeParam)
        {
            long posOfWrite = m_binWriter.BaseStream.Position;
            m_binWriter.Write(SollevelBarFileParam.FileMark);
            m_binWriter.Write(SollevelBarFileParam.FileVersion);

            m_binWriter.Write(i_writeParam.TofAxisInfo.NumPoints);
            m_binWriter.Write(i_writeParam.TofAxisInfo.StartUsec);
            m_binWriter.Write(i_writeParam.TofAxisInfo.IntervalUsec);

            m_binWriter.Write(i_writeParam.AcqInfo.NumSsAcq);
            m_binWriter.Write(i_writeParam.AcqInfo.TriggerIntervalUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.TriggerPulseWidthUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.WaitTimeUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.AdcMaxValue);

            // These widths are what SollevelRbcReader compares against its own constants.
            m_binWriter.Write(SollevelBarFileParam.NumBytesPeakPosition);
            m_binWriter.Write(SollevelBarFileParam.NumBytesPeakIntensity);

            m_binWriter.Write(i_writeParam.IsSprCalc);
            m_binWriter.Write(i_writeParam.IsBlcCalc);
            m_binWriter.Write(i_writeParam.IsJnrCalc);

            // The offset is kept so that WriteNoiseValue can overwrite the placeholder later. 1.0
            // is the smallest noise value SollevelRbcReader accepts.
            m_offsetOfNoiseValue = m_binWriter.BaseStream.Position;
            double noiseDouble = 1.0;
            m_binWriter.Write(noiseDouble);

            posOfWrite = m_binWriter.BaseStream.Position;
            // Zero bytes pad from the end of the header up to the fixed count offset, so the count
            // and the items keep fixed positions whatever the header's length.
            int numByteBlank = (int)(SollevelBarFileParam.OffsetNumSpectra - posOfWrite);
            byte zeroByte = 0;
            for (int ix = 0; ix < numByteBlank; ix++)
            {
                m_binWriter.Write(zeroByte);
            }

            posOfWrite = m_binWriter.BaseStream.Position;
            // NewFile has reset m_numSpectraWrite to 0, so a freshly created file reports no
            // spectra.
            m_binWriter.Write(m_numSpectraWrite);
        }

        public void CloseFile()
        {
            if (m_binWriter == null)
            { return; }

            // The final count and the trimming need the open writer, so they run before the stream
            // is closed.
            P_WriteBeforeClose();

            try
            {
                m_binWriter.Close();
            }
            catch (Exception exception)
            {
                // A failed close is only traced; CloseFile never reports an error to its caller.
                Trace.WriteLine(string.Format("Error 15031501, {0}, {1}", exception.Message, exception.GetType().FullName));
            }

            m_binWriter = null;

            // With fewer items than Config.MinNumPointsChromatogram the file is deleted. The
            // handle is released first, so it does not block the delete.
            if (m_numRbcItemsWrite < Config.MinNumPointsChromatogram)
            { P_DeleteFile(); }
        }

        private void P_WriteBeforeClose()
        {
            // Nothing is finalized for a file that CloseFile is about to delete.
            if (m_numRbcItemsWrite < Config.MinNumPointsChromatogram)
            { return; }

            try
            {
                // RTC転送で、クロマ描画する場合に中途で改めて numSpectra が必要となる同クロマデータがある。
                m_numSpectraWrite = m_numRbcItemsWrite;

                // The final count equals the number of items appended, even if the last periodic
                // rewrite stored a lower number.
                m_binWriter.BaseStream.Seek(SollevelBarFileParam.OffsetNumSpectra, SeekOrigin.Begin);
                m_binWriter.Write(m_numSpectraWrite);

                // Trims the presized file to the data actually written. Example: room for 5000
                // items with 1200 written leaves the header plus 1200 items.
                m_binWriter.BaseStream.SetLength(m_numBytesWrite);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format("Error 12121461, {0}, {1}", exception.Message, exception.GetType().FullName));
            }
        }

        private void P_DeleteFile()
        {
            try
            {
                System.IO.File.Delete(m_fileName);
            }
            catch (Exception exception)
            {
                // A failed delete is only traced, not reported.
                Trace.WriteLine(string.Format("Error 12121462, {0}, {1}", exception.Message, exception.GetType().FullName));
            }
        }

        /// <summary>
        /// Can be called any number of times while the file is open. It leaves the stream
        /// positioned after the noise value, which AddSpectrum corrects by seeking to
        /// m_numBytesWrite.
        /// </summary>
        public bool WriteNoiseValue(double i_noiseValue, ref string o_errSt)
        {
            AssertException.Assert(m_binWriter != null, 12121351);
            AssertException.Assert(m_offsetOfNoiseValue > 0, 12121352);

            try
            {
                m_binWriter.BaseStream.Seek(m_offsetOfNoiseValue, SeekOrigin.Begin);
                m_binWriter.Write(i_noiseValue);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121463, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            return true;
        }

        public bool AddSpectrum(BarSpectrum i_spectrum, ref string o_errSt)
        {
            AssertException.Assert(m_binWriter != null, 12121353);
            // Spectra must arrive in scan order, starting at 0 with no gaps; a skipped or repeated
            // ScanIndex trips this assertion.
            AssertException.Assert(m_numRbcItemsWrite == i_spectrum.ScanIndex, 12121354);

            int newNumSpectra = m_numRbcItemsWrite + 1;

            try
            {
                m_binWriter.BaseStream.Seek(m_numBytesWrite, SeekOrigin.Begin);

                // Item layout is retention time (double), TIC (double), peak count (int), read
                // back in this order by SollevelRbcReader.ReadRbcItems.
                m_binWriter.Write(i_spectrum.RetTimeSec);
                m_binWriter.Write(i_spectrum.TicValue);
                m_binWriter.Write(i_spectrum.NumPeaks);

                m_numRbcItemsWrite = newNumSpectra;
                m_numBytesWrite = m_binWriter.BaseStream.Position;

                // Confirms that the item ends where the fixed layout says item newNumSpectra ends.
                AssertException.Assert(m_numBytesWrite == SollevelBarFileParam.OffsetRbcItem(newNumSpectra), 12121355);

                // 指定時間ごとに m_numSpectra の値を更新する
                if (newNumSpectra - m_numSpectraWrite >= m_numSpectraPerSec)
                {
                    m_binWriter.BaseStream.Seek(SollevelBarFileParam.OffsetNumSpectra, SeekOrigin.Begin);
                    m_binWriter.Write(newNumSpectra);
                    // The flush pushes the new count to the file, and the items it covers were
                    // written before it, so a reader opening the file now sees them together.
                    m_binWriter.Flush();

                    m_numSpectraWrite = newNumSpectra;
                }
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121464, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends one tab-separated line per state field for diagnostics.
        /// </summary>
        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_fileName = \t{0}", m_fileName);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numSpectraPerSec = \t{0}", m_numSpectraPerSec);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numSpectraWrite = \t{0}", m_numSpectraWrite);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numRbcItemsWrite = \t{0}", m_numRbcItemsWrite);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numBytesWrite = \t{0}", m_numBytesWrite);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_offsetForNoiseValue = \t{0}", m_offsetOfNoiseValue);
            o_sb.AppendLine();
        }
    }
}
