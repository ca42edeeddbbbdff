/*
 * Reads the packed intensity samples of an RPS file, one spectrum or part of one at a time.
 * OpenFile allocates a reusable byte buffer once and opens the file with FileShare.ReadWrite, so a
 * writer can still hold the file. That buffer has room for Config.MaxNumPointsSpectrum samples of
 * 4 bytes. ReadSpectrum and ReadRawSpectrum seek to the spectrum's offset plus StartIndex samples
 * and read NumPoints samples into the buffer. They then decode little-endian 2-, 3- or 4-byte
 * values into the caller's arrays at indices StartIndex to EndIndex. ReadSpectrum adds the stored
 * minimum intensity back and clamps at the overflow intensity, while ReadRawSpectrum returns the
 * stored values unchanged. OpenFile must come before any read, and the datum size it gets must be
 * 2, 3 or 4.
 */
using System;
using System.IO;
using System.Collections;


namespace SOLLEVEL.File.Private.Profile
{
    class SollevelRpsReader
    {
        FileStream m_fileStream;
        byte[] m_byteArray;

        int m_numBytesOfDatum;

        public bool OpenFile(string i_fileName, int i_numBytesOfDatum, ref string o_errSt)
        {
            AssertException.Assert(m_fileStream == null, ErrorCode.F12121373);
            // The buffer is kept across OpenFile and CloseFile calls and is allocated only on the
            // first open.
            if (m_byteArray == null)
            {
                try
                {
                    const int SpecialNumBytesOfDatum = 4;
                    // Four bytes is the widest datum, so this buffer holds the largest spectrum at
                    // any datum size.
                    int numArray = (int)Config.MaxNumPointsSpectrum * SpecialNumBytesOfDatum;
                    m_byteArray = new byte[numArray];
                }
                catch (Exception ex)
                {
                    o_errSt = string.Format("Error 12121501, {0}, {1}",
                        ex.Message, ex.GetType().FullName);
                    return false;
                }
            }

            try
            {
                const int FileBufferSize = 8;
                // FileShare.ReadWrite lets the file be read while a writer still has it open for
                // writing.
                m_fileStream = new FileStream(i_fileName, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite, FileBufferSize, FileOptions.None);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121502, {0}, {1}", ex.Message, ex.GetType().FullName);
                CloseFile();
                return false;
            }
            // The datum size is stored only after a successful open, and every later read uses it.
            m_numBytesOfDatum = i_numBytesOfDatum;

            return true;
        }
        public void CloseFile()
        {
            if (m_fileStream == null)
            {
                return;
            }
            m_fileStream.Close();
            m_fileStream = null;
        }

        public long FileSize()
        {
            return m_fileStream.Length;
        }

        /// <summary>
        /// Gives where one spectrum begins in the file and the two intensity values the reader
        /// needs to restore that spectrum's samples.
        /// </summary>
        public class SollevelReadParam
        {
            public long m_fileOffset;
            public int m_minIntensity;
            public int m_overflowIntensity;
        }
        public bool ReadSpectrum(SollevelReadParam i_readFileParam, IndexRange i_indexRange, 
            double[] o_intensityArray, BitArray o_overflowBitArray, ref string o_errSt)
        {
            // For example, a file offset of 5000, StartIndex 10, 100 points and 3-byte data give a
            // seek to 5030 and a read of 300 bytes. NumPoints times the datum size must fit in
            // m_byteArray.
            int numReadBytes = i_indexRange.NumPoints * m_numBytesOfDatum;
            long offset = i_readFileParam.m_fileOffset + (i_indexRange.StartIndex * m_numBytesOfDatum);
            try
            {
                m_fileStream.Seek(offset, SeekOrigin.Begin);
                // A single Read must return the full count, so a short read counts as a failure.
                AssertException.Assert(m_fileStream.Read(m_byteArray, 0, numReadBytes) == numReadBytes,
                    ErrorCode.F12121374);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121503, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }

            int byteOffset = 0;
            P_GetSpectrum(i_readFileParam, i_indexRange, o_intensityArray, o_overflowBitArray, out byteOffset);
            // Checks that decoding used exactly the bytes that were read.
            AssertException.Assert(byteOffset == numReadBytes, ErrorCode.F12121375);

            return true;
        }
        void P_GetSpectrum(SollevelReadParam i_readFileParam, IndexRange i_indexRange,
            double[] o_intensityArray, BitArray o_overflowBitArray, out int o_byteOffset)
        {
            int minIntensity = i_readFileParam.m_minIntensity; 
            int overflowIntensity = i_readFileParam.m_overflowIntensity;
            int rawValue;

            int byteOffset = 0;
            if (m_numBytesOfDatum == 2)
            {
                // The output index i is absolute and runs from StartIndex to EndIndex, while
                // byteOffset counts from the start of the buffer. The arrays must therefore hold
                // at least EndIndex + 1 entries.
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    // Little-endian order: the bytes 0x34 and 0x12 decode to 0x1234, which is
                    // 4660.
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8);
                    byteOffset += 2;
                    // Adds back the minimum intensity that the writer subtracted. For example, a
                    // stored 100 with a minimum of 50 gives 150.
                    rawValue += minIntensity;

                    // A value equal to or above overflowIntensity is clamped to it and flagged.
                    // With an overflow intensity of 150, the 150 from the example above is stored
                    // as 150 with its bit set.
                    if (rawValue < overflowIntensity)
                    {
                        o_intensityArray[i] = rawValue;
                        o_overflowBitArray[i] = false;
                    }
                    else
                    {
                        o_intensityArray[i] = overflowIntensity;
                        o_overflowBitArray[i] = true;
                    }
                }
                o_byteOffset = byteOffset;
            }
            else if (m_numBytesOfDatum == 3)
            {
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8) |
                              (m_byteArray[byteOffset + 2] << 16);
                    byteOffset += 3;
                    rawValue += minIntensity;

                    if (rawValue < overflowIntensity)
                    {
                        o_intensityArray[i] = rawValue;
                        o_overflowBitArray[i] = false;
                    }
                    else
                    {
                        o_intensityArray[i] = overflowIntensity;
                        o_overflowBitArray[i] = true;
                    }
                }
                o_byteOffset = byteOffset;
            }
            else if (m_numBytesOfDatum == 4)
            {
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    // The top byte is shifted into bit 31, so a 4-byte value can decode as a
                    // negative int.
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8) |
                              (m_byteArray[byteOffset + 2] << 16) |
                              (m_byteArray[byteOffset + 3] << 24);
                    byteOffset += 4;
                    rawValue += minIntensity;

                    if (rawValue < overflowIntensity)
                    {
                        o_intensityArray[i] = rawValue;
                        o_overflowBitArray[i] = false;
                    }
                    else
                    {
                        o_intensityArray[i] = overflowIntensity;
                        o_overflowBitArray[i] = true;
                    }
                }
                o_byteOffset = byteOffset;
            }
            else
            {
                // Any other datum size leaves the byte count at 0 and fails the assertion.
                o_byteOffset = 0;
                AssertException.Assert(false, ErrorCode.F12121376);
            }
        }

        public bool ReadRawSpectrum(SollevelReadParam i_readFileParam, IndexRange i_indexRange,
            int[] o_intensityArray, ref string o_errSt)
        {
            int numReadBytes = i_indexRange.NumPoints * m_numBytesOfDatum;
            long offset = i_readFileParam.m_fileOffset + (i_indexRange.StartIndex * m_numBytesOfDatum);
            try
            {
                m_fileStream.Seek(offset, SeekOrigin.Begin);
                AssertException.Assert(m_fileStream.Read(m_byteArray, 0, numReadBytes) == numReadBytes,
                    ErrorCode.F12121374);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121503, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }

            int byteOffset = 0;
            P_GetRawSpectrum(i_indexRange, o_intensityArray, out byteOffset);
            AssertException.Assert(byteOffset == numReadBytes, ErrorCode.F12121375);

            return true;
        }
        /// <summary>
        /// Same decoding as P_GetSpectrum, but it neither adds the minimum intensity nor clamps.
        /// Each value is returned exactly as stored, which is its offset above the minimum.
        /// </summary>
        public void P_GetRawSpectrum(IndexRange i_indexRange, int[] o_intensityArray, out int o_byteOffset)
        {
            int rawValue;

            int byteOffset = 0;
            if (m_numBytesOfDatum == 2)
            {
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8);
                    byteOffset += 2;
                    o_intensityArray[i] = rawValue;
                }
                o_byteOffset = byteOffset;
            }
            else if (m_numBytesOfDatum == 3)
            {
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8) |
                              (m_byteArray[byteOffset + 2] << 16);
                    byteOffset += 3;
                    o_intensityArray[i] = rawValue;
                }
                o_byteOffset = byteOffset;
            }
            else if (m_numBytesOfDatum == 4)
            {
                for (int i = i_indexRange.StartIndex; i <= i_indexRange.EndIndex; i++)
                {
                    rawValue = m_byteArray[byteOffset] |
                              (m_byteArray[byteOffset + 1] << 8) |
                              (m_byteArray[byteOffset + 2] << 16) |
                              (m_byteArray[byteOffset + 3] << 24);
                    byteOffset += 4;
                    o_intensityArray[i] = rawValue;
                }
                o_byteOffset = byteOffset;
            }
            else
            {
                o_byteOffset = 0;
                AssertException.Assert(false, ErrorCode.F12121376);
            }
        }
    }
}
