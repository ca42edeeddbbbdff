/*
 * Reads one scan's peaks from the RBS peak file at a byte offset given by the caller;
 * SollevelRbcReader.ReadRbcItems produces such offsets. A scan's block holds all peak positions
 * first, then all heights, each as a 5-byte little-endian value. Positions are scaled back by
 * 1e-9, must rise strictly, and must lie within the TOF axis range given to OpenFile. For heights,
 * the low 39 bits are the height and the next bit becomes the overflow flag. The whole block is
 * read into one reusable buffer before decoding.
 */
using System;
using System.Collections;
using System.IO;

namespace SOLLEVEL.File.Private.Bar
{
    internal class SollevelRbsReader
    {
        // [Data Member]
        private FileStream m_fileStream;

        /// <summary>
        /// Allocated once for the largest allowed spectrum and reused across scans and files.
        /// </summary>
        private byte[] m_byteArray; // ピークデータ用
        /// <summary>
        /// Inclusive range allowed for positions, taken from the axis info passed to OpenFile.
        /// </summary>
        private double m_tofMinUsec;
        private double m_tofMaxUsec;

        // [Methods]

        public bool OpenFile(string i_fileName, TofAxisInfo i_tofAxisInfo, ref string o_errSt)
        {
            AssertException.Assert(m_fileStream == null, 12121356);

            if (m_byteArray == null)
            {
                try
                {
                    int lng = Config.MaxNumPeaksSpectrum * SollevelBarFileParam.NumBytesSinglePeak;
                    m_byteArray = new byte[lng];
                }
                catch (Exception exception)
                {
                    o_errSt = string.Format("Error 12121465, {0}, {1}", exception.Message, exception.GetType().FullName);
                    return false;
                }
            }

            try
            {
                int bufferSize = 8;
                // FileShare.ReadWrite lets this open succeed while SollevelRbsWriter still has the
                // file open for writing.
                m_fileStream = new FileStream(i_fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, bufferSize, FileOptions.None);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121466, {0}, {1}", exception.Message, exception.GetType().FullName);
                CloseFile();
                return false;
            }

            m_tofMinUsec = i_tofAxisInfo.MinTofUsec;
            m_tofMaxUsec = i_tofAxisInfo.MaxTofUsec;
            return true;
        }

        public void CloseFile()
        {
            if (m_fileStream == null)
            { return; }

            m_fileStream.Close();
            m_fileStream = null;
        }

        public long FileSize()
        {
            // Requires an open file; m_fileStream is not checked here.
            return m_fileStream.Length;
        }

        /// <summary>
        /// io_spectrum must already carry NumPeaks and arrays of at least that length; only XArray,
        /// YArray and OverflowBitArray are filled. A count of 0 reads no bytes and succeeds.
        /// </summary>
        public bool ReadSpectrum(long i_startOffset, BarSpectrum io_spectrum, ref string o_errSt)
        {
            int byteLength = io_spectrum.NumPeaks * SollevelBarFileParam.NumBytesSinglePeak;

            try
            {
                m_fileStream.Seek(i_startOffset, SeekOrigin.Begin);
                // A read that returns fewer bytes than the block length fails this assertion.
                AssertException.Assert(m_fileStream.Read(m_byteArray, 0, byteLength) == byteLength, 12121357);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121467, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            // Decoding starts at the beginning of the buffer: positions take the first half of the
            // block and heights the second.
            int byteOffset = 0;

            if (!P_GetPeakPosition(io_spectrum, ref byteOffset, ref o_errSt))
            { return false; }

            P_GetPeakHeight(io_spectrum, ref byteOffset);
            // After both passes the cursor must sit exactly at the end of the bytes read.
            AssertException.Assert(byteOffset == byteLength, 12121358);

            return true;
        }

        private bool P_GetPeakPosition(BarSpectrum o_spectrum, ref int io_byteOffset, ref string o_errSt)
        {
            int numPeaks = o_spectrum.NumPeaks;
            double[] xArray = o_spectrum.XArray;

            int tempIndex = io_byteOffset;

            double readValue = -1.0;
            // Because the previous value starts at 0, the first position must be above 0.
            double prevValue = 0.0;

            for (int peakIndex = 0; peakIndex < numPeaks; peakIndex++)
            {
                // Example: a raw value of 12345678900 becomes 12.3456789, the inverse of the 1e+9
                // scale used in SollevelRbsWriter.
                readValue = P_Read5BytesDatum(ref tempIndex) * 1e-9;

                if (readValue <= prevValue)
                {
                    o_errSt = string.Format("Error 12121468, readValue [{0}] <= previousValue [{1}], PeakIndex = {2}, ScanIndex = {3}",
                        readValue, prevValue, peakIndex, o_spectrum.ScanIndex);
                    return false;
                }

                if (readValue < m_tofMinUsec)
                {
                    o_errSt = string.Format("Error 12121469, readValue [{0}] < m_tofMinUsec [{1}], PeakIndex = {2}, ScanIndex = {3}",
                        readValue, m_tofMinUsec, peakIndex, o_spectrum.ScanIndex);
                    return false;
                }

                if (readValue > m_tofMaxUsec)
                {
                    o_errSt = string.Format("Error 12121470, readValue [{0}] > m_tofMaxUsec [{1}], PeakIndex = {2}, ScanIndex = {3}",
                        readValue, m_tofMaxUsec, peakIndex, o_spectrum.ScanIndex);
                    return false;
                }

                xArray[peakIndex] = readValue;
                prevValue = readValue;
            }

            // The cursor advances only on success; on failure xArray keeps the peaks stored so
            // far.
            io_byteOffset = tempIndex;
            return true;
        }

        private void P_GetPeakHeight(BarSpectrum io_barSpectrum, ref int io_byteOffset)
        {
            int numPeaks = io_barSpectrum.NumPeaks;
            double[] yArray = io_barSpectrum.YArray;
            BitArray overflowBitArray = io_barSpectrum.OverflowBitArray;

            int tempIndex = io_byteOffset;
            long readIntInt64 = 0;

            for (int peakIndex = 0; peakIndex < numPeaks; peakIndex++)
            {
                readIntInt64 = P_Read5BytesDatum(ref tempIndex);
                // The mask keeps the low 39 bits as the height, and a raw value above the mask
                // means the overflow bit set by SollevelRbsWriter is present. Example: raw
                // 549755813988 (the overflow bit plus 100) gives height 100 with overflow true.
                yArray[peakIndex] = readIntInt64 & 549755813887L;
                overflowBitArray[peakIndex] = readIntInt64 > 549755813887L;
            }

            io_byteOffset = tempIndex;
        }

        private long P_Read5BytesDatum(ref int io_byteOffset)
        {
            // Bytes are little-endian: the four low bytes form the uint and the fifth byte
            // supplies bits 32 to 39. Example: bytes 01 00 00 00 02 give (2 << 32) | 1 =
            // 8589934593.
            uint firstValue = (uint)(m_byteArray[io_byteOffset]) | ((uint)(m_byteArray[io_byteOffset + 1]) << 8) | ((uint)(m_byteArray[io_byteOffset + 2]) << 16) | ((uint)(m_byteArray[io_byteOffset + 3]) << 24);
            byte lastValue = m_byteArray[io_byteOffset + 4];

            io_byteOffset += 5;

            return ((long)(lastValue) << 32) | firstValue;
        }
    }
}
