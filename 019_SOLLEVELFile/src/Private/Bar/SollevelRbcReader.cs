/*
 * Reads the RBC index file of a bar data set. The file holds a fixed header with axis, acquisition
 * and calculation settings and a noise value, then a spectrum count at a fixed offset, then one
 * 20-byte item per spectrum (retention time, TIC, peak count). OpenFile must come first: it reads
 * and checks the header, and closes the file again if the header is bad. ReadNumSpectra and
 * ReadRbcItems seek to absolute offsets, so they can be called in either order and repeated. The
 * per-scan offsets built by ReadRbcItems locate each scan's peaks in the RBS file that
 * SollevelRbsReader reads.
 */
using System;
using System.IO;

namespace SOLLEVEL.File.Private.Bar
{
    /// <summary>
    /// Holds at most one open BinaryReader; CloseFile releases it so that OpenFile can be called
    /// again.
    /// </summary>
    internal class SollevelRbcReader
    {
        // [Data Member]
        private BinaryReader m_binReader;

        // [Methods]

        public bool OpenFile(string i_fileName, SollevelBarFileParam o_fileParam, ref double o_noiseValue, ref string o_errSt)
        {
            // Opening twice without CloseFile is treated as a programming error and caught by this
            // assertion, not reported through o_errSt.
            AssertException.Assert(m_binReader == null, 12121346);

            FileStream fstream = null;
            try
            {
                // FileShare.ReadWrite lets this open succeed while SollevelRbcWriter still has the
                // file open for writing with FileShare.Read, so a file that is still being
                // recorded can be read.
                fstream = new FileStream(i_fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 65536, FileOptions.None);
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121443, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            // From here on the reader owns the stream, and closing the reader also closes the
            // stream.
            m_binReader = new BinaryReader(fstream);

            // A bad header closes the file here, so after a failed OpenFile the object is ready
            // for another OpenFile.
            if (!P_ReadHeader(o_fileParam, ref o_noiseValue, ref o_errSt))
            {
                CloseFile();
                return false;
            }

            return true;
        }

        public void CloseFile()
        {
            // Returns quietly when no file is open, so it may be called repeatedly or after a
            // failed OpenFile.
            if (m_binReader == null)
            { return; }

            m_binReader.Close();
            m_binReader = null;
        }

        /// <summary>
        /// Field order here must match SollevelRbcWriter.P_WriteHeader byte for byte.
        /// </summary>
        private bool P_ReadHeader(SollevelBarFileParam o_fileParam, ref double o_noiseValue, ref string o_errSt)
        {
            // All fields are read before any check runs. A short file is therefore reported as a
            // read failure before any content check, and o_fileParam may already hold values when
            // a later check fails.
            int readFileMark, readFileVer, readNumBytesPosition, readNumBytesIntensity;
            try
            {
                readFileMark       = m_binReader.ReadInt32();
                readFileVer        = m_binReader.ReadInt32();

                o_fileParam.TofAxisInfo.NumPoints = m_binReader.ReadInt32();
                o_fileParam.TofAxisInfo.StartUsec = m_binReader.ReadDouble();
                o_fileParam.TofAxisInfo.IntervalUsec = m_binReader.ReadDouble();

                o_fileParam.AcqInfo.NumSsAcq = m_binReader.ReadInt32();
                o_fileParam.AcqInfo.TriggerIntervalUsec = m_binReader.ReadInt32();
                o_fileParam.AcqInfo.TriggerPulseWidthUsec = m_binReader.ReadInt32();
                o_fileParam.AcqInfo.WaitTimeUsec = m_binReader.ReadInt32();
                o_fileParam.AcqInfo.AdcMaxValue = m_binReader.ReadInt32();

                readNumBytesPosition = m_binReader.ReadInt32();
                readNumBytesIntensity = m_binReader.ReadInt32();

                o_fileParam.m_isSprCalc = m_binReader.ReadBoolean();
                o_fileParam.m_isBlcCalc = m_binReader.ReadBoolean();
                o_fileParam.m_isJnrCalc = m_binReader.ReadBoolean();

                // The writer first stores 1.0 here and may later overwrite it through
                // WriteNoiseValue; values below 1.0 are rejected further down.
                o_noiseValue = m_binReader.ReadDouble();
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121444, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            // Mark and version are checked before the parameter checks, so a foreign file reports
            // that it is not RBC rather than a parameter error.
            if (readFileMark != SollevelBarFileParam.FileMark)
            {
                o_errSt = "Error 12121445, The file is not RBC.";
                return false;
            }

            if (readFileVer != SollevelBarFileParam.FileVersion)
            {
                o_errSt = string.Format("Error 12121446, The file has unsupported version [{0}].", readFileVer);
                return false;
            }

            if (!o_fileParam.IsValid(ref o_errSt))
            { return false; }

            // Point counts must lie within the configured range, inclusive at both ends, even when
            // IsValid has passed.
            if (o_fileParam.TofAxisInfo.NumPoints < Config.MinNumPointsSpectrum)
            {
                o_errSt = string.Format("Error 12121447, m_tofAxisInfo.m_numPoints [{0}] < Config.MinNumPointsSpectrum [{1}]", o_fileParam.TofAxisInfo.NumPoints, Config.MinNumPointsSpectrum);
                return false;
            }

            if (o_fileParam.TofAxisInfo.NumPoints > Config.MaxNumPointsSpectrum)
            {
                o_errSt = string.Format("Error 12121448, m_tofAxisInfo.m_numPoints [{0}] > Config.MaxNumPointsSpectrum [{1}]", o_fileParam.TofAxisInfo.NumPoints, Config.MaxNumPointsSpectrum);
                return false;
            }

            // The stored byte widths must equal the SollevelBarFileParam constants.
            // SollevelRbcWriter writes exactly those constants, so its files pass this check.
            if (readNumBytesPosition != SollevelBarFileParam.NumBytesPeakPosition)
            {
                o_errSt = string.Format("Error 12121449, numBytesPeakPosition [{0}] != SollevelBarFileParam.NumBytesPeakPosition [{1}]", readNumBytesPosition, SollevelBarFileParam.NumBytesPeakPosition);
                return false;
            }

            if (readNumBytesIntensity != SollevelBarFileParam.NumBytesPeakIntensity)
            {
                o_errSt = string.Format("Error 12121450, numBytesPeakIntensity [{0}] != SollevelBarFileParam.NumBytesPeakIntensity [{1}]", readNumBytesIntensity, SollevelBarFileParam.NumBytesPeakIntensity);
                return false;
            }

            if (o_noiseValue < 1.0)
            {
                o_errSt = string.Format("Error 12121451, o_noiseValue [{0}] < 1.0", o_noiseValue);
                return false;
            }

            // The header must end at or before the spectrum-count field that ReadNumSpectra reads
            // at its fixed offset; the writer fills the gap with zero bytes.
            AssertException.Assert(m_binReader.BaseStream.Position <= SollevelBarFileParam.OffsetNumSpectra, 12121347);
            return true;
        }

        public bool ReadNumSpectra(out int o_numSpectra, ref string o_errSt)
        {
            AssertException.Assert(m_binReader != null, 12121348);

            o_numSpectra = 0;
            try
            {
                // Seeking to an absolute offset makes earlier reads irrelevant. While the writer
                // is still running, this count is only refreshed periodically, so it can lag
                // behind the items already written.
                m_binReader.BaseStream.Seek(SollevelBarFileParam.OffsetNumSpectra, SeekOrigin.Begin);
                o_numSpectra = m_binReader.ReadInt32();
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121452, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each of the four output arrays must hold at least i_numSpectra entries and is filled in
        /// place. On a validation failure the method returns false, and entries up to and including
        /// the failing scan are already stored.
        /// </summary>
        public bool ReadRbcItems(int i_numSpectra, double[] o_retTimeArray, double[] o_ticArray, int[] o_numPeaksArray, long[] o_offsetArray, ref string o_errSt)
        {
            AssertException.Assert(m_binReader != null, 12121349);

            try
            {
                // Items are packed back to back in scan order from OffsetRbcItemStart, each a
                // double, a double and an int, 20 bytes in all.
                long offset = SollevelBarFileParam.OffsetRbcItemStart;
                m_binReader.BaseStream.Seek(offset, SeekOrigin.Begin);

                long readsinglePeakSize = SollevelBarFileParam.NumBytesSinglePeak;
                // Running byte offset into the RBS peak data, where each scan's peaks start where
                // the previous scan's peaks end. Example: peak counts 3, 0, 5 give offsets 0, 3*S,
                // 3*S, and a fourth scan would start at 8*S, with S being NumBytesSinglePeak.
                long readPeakDataOffsetPosition = 0;
                // Starting at -1 requires the first retention time to be above -1; every later one
                // must be strictly greater than the one before it.
                double prevRetTimeSec = -1;

                for (int scanIndex = 0; scanIndex < i_numSpectra; scanIndex++)
                {
                    double readRT = m_binReader.ReadDouble();
                    double readTic = m_binReader.ReadDouble();
                    int readNumPeaks = m_binReader.ReadInt32();

                    o_retTimeArray[scanIndex] = readRT;
                    o_ticArray[scanIndex] = readTic;
                    o_numPeaksArray[scanIndex] = readNumPeaks;
                    o_offsetArray[scanIndex] = readPeakDataOffsetPosition;

                    // readsinglePeakSize is a long, so the product is computed as long rather than
                    // int.
                    readPeakDataOffsetPosition += readNumPeaks * readsinglePeakSize;

                    if (readRT <= prevRetTimeSec)
                    {
                        o_errSt = string.Format("Error 12121453, retTimeSec [{0}] <= prevRetTimeSec[{1}], scanIndex = {2}", readRT, prevRetTimeSec, scanIndex);
                        return false;
                    }

                    prevRetTimeSec = readRT;

                    // A TIC of zero is allowed; only negative values fail.
                    if (readTic < 0)
                    {
                        o_errSt = string.Format("Error 12121454, ticValue [{0}] < 0, scanIndex = {1}", readTic, scanIndex);
                        return false;
                    }

                    if (readNumPeaks < 0)
                    {
                        o_errSt = string.Format("Error 12121455, numPeaks [{0}] < 0, scanIndex = {1}", readNumPeaks, scanIndex);
                        return false;
                    }

                    // The limit matches the buffer SollevelRbsReader allocates for
                    // MaxNumPeaksSpectrum peaks, so any count accepted here fits that buffer.
                    if (readNumPeaks > Config.MaxNumPeaksSpectrum)
                    {
                        o_errSt = string.Format("Error 12121456, numPeaks [{0}] > Config.MaxNumPeaksSpectrum [{1}], scanIndex = {2}", readNumPeaks, Config.MaxNumPeaksSpectrum, scanIndex);
                        return false;
                    }
                }
            }
            catch (Exception exception)
            {
                o_errSt = string.Format("Error 12121457, {0}, {1}", exception.Message, exception.GetType().FullName);
                return false;
            }

            return true;
        }
    }
}
