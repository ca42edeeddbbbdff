/*
 * NewFile creates the file presized to FileSizeBarPeakData and reopens it with FileShare.Read. It
 * then hands the stream to a SollevelBinWriter buffer that is reused across files. AddSpectrum
 * turns each peak into two 5-byte values, positions first and heights after, and flushes the
 * buffer after every scan, so each scan's bytes follow the previous scan's. No scan offsets are
 * stored here; SollevelRbcWriter records each scan's peak count, and the reader rebuilds the
 * offsets from those counts. CloseFile trims the presized tail, or deletes the file when fewer
 * than Config.MinNumPointsChromatogram scans were added.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SOLLEVEL.File.Private.Bar
{
    /// <summary>
    /// Writes peak data for each scan in the same layout SollevelRbsReader reads.
    /// </summary>
    internal class SollevelRbsWriter
    {
        // [Data Member]

        private string m_fileName = string.Empty;

        /// <summary>
        /// Null when no file is open. NewFile and AddSpectrum assert on it, and CloseFile returns
        /// when it is null.
        /// </summary>
        private FileStream m_fileStream;
        /// <summary>
        /// Kept across files; created on the first NewFile with room for one spectrum of
        /// Config.MaxNumPeaksSpectrum peaks.
        /// </summary>
        private SollevelBinWriter m_binWriter;

        /// <summary>
        /// Scans added so far, which is also the ScanIndex the next AddSpectrum must carry.
        /// </summary>
        private int m_numSpectraAdd;

        // [Methods]

        public static long CalculateEstimatedDataBytes(int i_numPeaks, double i_numSpectra)
        {
            // Example: 200 peaks over 1000 spectra give 16 * 200 * 1000 = 3200000 bytes. The
            // product is formed in double before the cast to long.
            long est = (long)(16d * i_numPeaks * i_numSpectra);
            AssertException.Assert(est >= 0, 13102501);
            return est;
        }

        public bool NewFile(WriteParam i_writeParam, ref string o_errSt)
        {
            AssertException.Assert(m_fileStream == null, 12121359);

            m_fileName = SollevelBarFileParam.RbsFileName(i_writeParam.FileNameWithoutType);
            m_numSpectraAdd = 0;

            if (m_binWriter == null)
            {
                int binWriterCapa = Config.MaxNumPeaksSpectrum * SollevelBarFileParam.NumBytesSinglePeak;

                try
                {
                    m_binWriter = new SollevelBinWriter(binWriterCapa);
                }
                catch (Exception exception)
                {
                    o_errSt = string.Format("Error 12121471, {0}, {1}", exception.Message, exception.GetType().FullName);
                    return false;
                }
            }

            // The file is presized and closed, then reopened below with FileShare.Read so that
            // readers can open it while writing continues.
            if (!P_CreateFile(i_writeParam.FileSizeBarPeakData, ref o_errSt))
            { return false; }

            try
            {
                int bufferSize = 8;
                m_fileStream = new FileStream(m_fileName, FileMode.Open, FileAccess.Write, FileShare.Read, bufferSize, FileOptions.None);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121472, {0}, {1}", exception.Message, exception.GetType().FullName);
                m_fileStream = null;

                // A created file that cannot be reopened is deleted, so no empty presized file is
                // left.
                P_DeleteFile();
                return false;
            }

            // From here on, writes go through m_binWriter, whose TotalNumBytesWrite gives the
            // start offset of each scan and the final file length.
            m_binWriter.OpenFile(m_fileStream);
            return true;
        }

        private bool P_CreateFile(long i_fileSize, ref string o_errSt)
        {
            FileStream fstream = null;
            try
            {
                int bufferSize = 8;
                fstream = new FileStream(m_fileName, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize, FileOptions.None);
                fstream.SetLength(i_fileSize);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121473, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                }
            }

            return true;
        }

        public void CloseFile()
        {
            if (m_fileStream == null)
            { return; }

            // The buffer is closed and the file trimmed while the stream is still open.
            P_WriteBeforeClose();

            try
            {
                m_fileStream.Close();
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format("Error 15031502, {0}, {1}", exception.Message, exception.GetType().FullName));
            }

            m_fileStream = null;

            // The same threshold as SollevelRbcWriter, counted here in scans added.
            if (m_numSpectraAdd < Config.MinNumPointsChromatogram)
            { P_DeleteFile(); }
        }

        private void P_WriteBeforeClose()
        {
            try
            {
                m_binWriter.CloseFile();

                if (m_numSpectraAdd >= Config.MinNumPointsChromatogram)
                {
                    // Trims the presized file to the bytes written, using TotalNumBytesWrite read
                    // after m_binWriter.CloseFile.
                    m_fileStream.SetLength(m_binWriter.TotalNumBytesWrite);
                }
            }
            catch (Exception exception)
            {
                Trace.Write(string.Format("Error 12121474, {0}, {1}", exception.Message, exception.GetType().FullName));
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
                Trace.WriteLine(string.Format("Error 12121475, {0}, {1}", exception.Message, exception.GetType().FullName));
            }
        }

        public bool AddSpectrum(BarSpectrum i_spectrum, ref string o_errSt)
        {
            AssertException.Assert(m_fileStream != null, 12121360);
            // Scans must arrive in order, starting at 0 with no gaps.
            AssertException.Assert(m_numSpectraAdd == i_spectrum.ScanIndex, 12121361);

            // The scan's block begins where the previous block ended; the assertion below checks
            // that it grew by exactly NumPeaks * NumBytesSinglePeak.
            long newStartPosition = m_binWriter.TotalNumBytesWrite;

            try
            {
                if (!P_AddSpectrum(i_spectrum, ref o_errSt))
                { return false; }

                // Each scan is flushed before the next one is added. The count advances only after
                // both writing and flushing succeed.
                m_binWriter.FlushBuffer();

                m_numSpectraAdd++;
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121476, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            AssertException.Assert(newStartPosition + i_spectrum.NumPeaks * SollevelBarFileParam.NumBytesSinglePeak == m_binWriter.TotalNumBytesWrite, 12121362);
            return true;
        }

        private bool P_AddSpectrum(BarSpectrum i_spectrum, ref string o_errSt)
        {
            int numPeaks = i_spectrum.NumPeaks;

            // A scan with no peaks writes nothing, so the next scan starts at the same offset.
            if (numPeaks <= 0)
            { return true; }

            double[] peakPositions = i_spectrum.XArray;
            double[] peakHeights = i_spectrum.YArray;
            BitArray overflowBitArray = i_spectrum.OverflowBitArray;

            for (int peakIndex = 0; peakIndex < numPeaks; peakIndex++)
            {
                // Positions are scaled by 1e+9 and rounded, so 12.3456789 becomes 12345678900. The
                // result must fit in 40 bits, from 0 to 1099511627775.
                long writeIntInt64 = (long)Math.Round(peakPositions[peakIndex] * 1e+9);

                if (writeIntInt64 < 0)
                {
                    o_errSt = string.Format("Error 12122101, writeValue [{0}] < 0, PeakIndex = {1}, ScanIndex = {2}",
                        writeIntInt64, peakIndex, i_spectrum.ScanIndex);
                    return false;
                }

                if (writeIntInt64 > 1099511627775L)
                {
                    o_errSt = string.Format("Error 12122102, writeValue [{0}] > maxInt40 [{1}], PeakIndex = {2}, ScanIndex = {3}",
                        writeIntInt64, 1099511627775L, peakIndex, i_spectrum.ScanIndex);
                    return false;
                }

                m_binWriter.Write5BytesDatum(writeIntInt64);
            }

            // Heights follow all the positions, in the same peak order, as SollevelRbsReader
            // expects.
            for (int peakIndex = 0; peakIndex < numPeaks; peakIndex++)
            {
                long writeIntInt64 = (long)Math.Round(peakHeights[peakIndex]);

                if (writeIntInt64 < 0)
                {
                    o_errSt = string.Format("Error 12122103, writeValue [{0}] < 0, PeakIndex = {1}, ScanIndex = {2}",
                        writeIntInt64, peakIndex, i_spectrum.ScanIndex);
                    return false;
                }

                // A height must stay below the overflow bit so that the flag can be ORed in
                // separately. Example: height 100 with its flag set is written as 549755813988.
                if (writeIntInt64 >= 549755813888L)
                {
                    o_errSt = string.Format("Error 12122104, writeValue [{0}] >= overflowBit [{1}], PeakIndex = {2}, ScanIndex = {3}",
                        writeIntInt64, 549755813888L, peakIndex, i_spectrum.ScanIndex);
                    return false;
                }

                if (overflowBitArray[peakIndex])
                {
                    writeIntInt64 |= 549755813888L;
                }

                m_binWriter.Write5BytesDatum(writeIntInt64);
            }

            return true;
        }

        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_fileName = \t{0}", m_fileName);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_numSpectraAdd = \t{0}", m_numSpectraAdd);
            o_sb.AppendLine();

            // The byte total is printed only once the buffer exists, which is after the first
            // NewFile.
            if (m_binWriter != null)
            {
                o_sb.AppendFormat("m_binWriter.TotalNumBytesWrite = \t{0}", m_binWriter.TotalNumBytesWrite);
                o_sb.AppendLine();
            }
        }
    }
}
