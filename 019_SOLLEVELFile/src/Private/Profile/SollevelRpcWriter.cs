/*
 * Writes the RPC file: a fixed header followed by one item per scan, each item holding a retention
 * time, a TIC value, a minimum intensity and an overflow intensity. NewFile creates the file at
 * its full size for the largest expected scan count, writes the header, and leaves m_numBytesWrite
 * at the end of the header. AddSpectrum must get scans in index order from 0. It appends each item
 * at m_numBytesWrite, and after every m_numSpectraPerSec items it rewrites the scan count in the
 * header and flushes. Readers holding the file open therefore see a count of complete items only.
 * WriteNoiseValue patches one double in the header at any time after NewFile. CloseFile writes the
 * final count and cuts the file to the bytes written, or deletes the file if too few items were
 * written.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;


namespace SOLLEVEL.File.Private.Profile
{
    class SollevelRpcWriter
    {
        string m_fileName = string.Empty;
        BinaryWriter m_binWriter;

        int m_numSpectraPerSec;
        int m_numSpectraWrite;
        int m_numRpcItemsWrite;
        long m_numBytesWrite;
        /// <summary>
        /// Set by P_WriteHeader to the position of the noise double. It stays -1 until then, and
        /// WriteNoiseValue asserts that it is positive.
        /// </summary>
        long m_offsetOfNoiseValue = -1;

        /// <summary>
        /// Gives 24 bytes per scan plus a fixed 1028; for example, 1000 scans give 24000 + 1028 =
        /// 25028. A negative input gives a negative result, which fails the assertion.
        /// </summary>
        public static long CalculateEstimatedDataBytes(double i_numSpectra)
        {
            long bytes = (long)(24.0 * i_numSpectra) + 1028;
            AssertException.Assert(bytes >= 0, ErrorCode.F13102504);
            return bytes;
        }

        public bool NewFile(WriteParam i_writeParam, ref string o_errSt)
        {
            // A second NewFile without a CloseFile in between fails here.
            AssertException.Assert(m_binWriter == null, ErrorCode.F12121367);

            m_fileName = SollevelProfileFileParam.RpcFileName(i_writeParam.FileNameWithoutType);
            m_numSpectraPerSec = i_writeParam.NumSpectraPerSec;
            // All counters are reset, so one instance can write several files in turn.
            m_numSpectraWrite = 0;
            m_numRpcItemsWrite = 0;
            m_numBytesWrite = 0;
            m_offsetOfNoiseValue = -1;

            // create file
            if (!P_CreateFile(i_writeParam.NumSpectraMax, ref o_errSt))
            {
                return false;
            }

            // BinaryWriter
            FileStream fstream = null;
            try
            {
                // Reopens the file created above without truncating it, so the size set there
                // stays. FileShare.Read lets readers open the file while it is being written.
                fstream = new FileStream(m_fileName, FileMode.Open, FileAccess.Write, FileShare.Read);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121489, {0}, {1}", ex.Message, ex.GetType().FullName);

                // delete temporary file
                P_DeleteFile();

                return false;
            }
            m_binWriter = new BinaryWriter(fstream);

            // write header part
            try
            {
                P_WriteHeader(i_writeParam);
                m_binWriter.Flush();

                // offset of m_numBytesWrite
                m_numBytesWrite = m_binWriter.BaseStream.Position;
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121490, {0}, {1}", ex.Message, ex.GetType().FullName);
                // Clearing the writer lets a later NewFile pass its assertion.
                m_binWriter.Close();
                m_binWriter = null;

                // delete temporary file
                P_DeleteFile();

                return false;
            }
            return true;
        }
        bool P_CreateFile(int i_numSpectraMax, ref string o_errSt)
        {
            FileStream fStream = null;
            try
            {
                const int FileBufferSize = 8;
                // FileMode.Create truncates any file of the same name.
                fStream = new FileStream(m_fileName, FileMode.Create, FileAccess.Write,
                    FileShare.None, FileBufferSize, FileOptions.None);
                // Reserves space up to the end of item numSpectraMax, so the file never has to
                // grow while scans are written.
                long size = SollevelProfileFileParam.OffsetRpcItem(i_numSpectraMax);
                fStream.SetLength(size);

                // The header region is zeroed, so unwritten padding bytes read as 0.
                int initSize = (int)SollevelProfileFileParam.OffsetRpcItemStart;
                byte[] initData = new byte[initSize];
                for (int i = 0; i < initSize; i++)
                {
                    initData[i] = 0;
                }
                fStream.Write(initData, 0, initSize);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121491, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }
            finally
            {
                if (fStream != null)
                {
                    fStream.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// The field order here is the file format. Any change must match the readers and the
        /// offsets in SollevelProfileFileParam.
        /// </summary>
        void P_WriteHeader(WriteParam i_writeParam)
        {
            long pos = m_binWriter.BaseStream.Position;
            m_binWriter.Write(SollevelProfileFileParam.FileMark); 
            m_binWriter.Write(SollevelProfileFileParam.FileVersion); 

            m_binWriter.Write(i_writeParam.TofAxisInfo.NumPoints);
            m_binWriter.Write(i_writeParam.TofAxisInfo.StartUsec);
            m_binWriter.Write(i_writeParam.TofAxisInfo.IntervalUsec);

            m_binWriter.Write(i_writeParam.AcqInfo.NumSsAcq);
            m_binWriter.Write(i_writeParam.AcqInfo.TriggerIntervalUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.TriggerPulseWidthUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.WaitTimeUsec);
            m_binWriter.Write(i_writeParam.AcqInfo.AdcMaxValue);
            m_binWriter.Write(i_writeParam.AcqInfo.NumBytesOfDatum);

            m_binWriter.Write(i_writeParam.IsSprCalc);
            m_binWriter.Write(i_writeParam.IsBlcCalc);
            m_binWriter.Write(i_writeParam.IsJnrCalc);

            // Writes a placeholder of 1.0 and records where it is, so WriteNoiseValue can
            // overwrite it later.
            m_offsetOfNoiseValue = m_binWriter.BaseStream.Position;
            double dTemp = 1.0;
            m_binWriter.Write(dTemp);

            pos = m_binWriter.BaseStream.Position;
            // Pads with zero bytes up to the count field. If the header were already past that
            // field, numNull would be negative and the loop would write nothing.
            int numNull = (int)(SollevelProfileFileParam.OffsetNumSpectra - pos);
            byte byteTemp = 0;
            for (int i = 0; i < numNull; i++)
            {
                m_binWriter.Write(byteTemp);
            }

            pos = m_binWriter.BaseStream.Position;
            // NewFile set m_numSpectraWrite to 0, so a new file starts with a count of 0 complete
            // items.
            m_binWriter.Write(m_numSpectraWrite);
        }

        public void CloseFile()
        {
            if (m_binWriter == null)
            {
                return;
            }
            // The count and the length must be written before the stream is closed.
            P_WriteBeforeClose();

            try
            {
                // A failure on close is only traced. The writer is cleared either way, so a second
                // CloseFile returns at once.
                m_binWriter.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error 15031503, {0}, {1}", ex.Message, ex.GetType().FullName));
            }
            m_binWriter = null;

            // Files with fewer than Config.MinNumPointsChromatogram items are deleted instead of
            // kept.
            if (m_numRpcItemsWrite < Config.MinNumPointsChromatogram)
            {
                P_DeleteFile();
            }
        }
        void P_WriteBeforeClose()
        {
            // The file is about to be deleted, so the count and the length are left as they are.
            if (m_numRpcItemsWrite < Config.MinNumPointsChromatogram)
            {
                return;
            }

            try
            {
                m_numSpectraWrite = m_numRpcItemsWrite;
                m_binWriter.BaseStream.Seek(SollevelProfileFileParam.OffsetNumSpectra, SeekOrigin.Begin);
                m_binWriter.Write(m_numSpectraWrite);

                // Cuts the space reserved by P_CreateFile down to the bytes actually written.
                m_binWriter.BaseStream.SetLength(m_numBytesWrite);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error 12121492, {0}, {1}", ex.Message, ex.GetType().FullName));
            }
        }
        void P_DeleteFile()
        {
            try
            {
                System.IO.File.Delete(m_fileName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error 12121493, {0}, {1}", ex.Message, ex.GetType().FullName));
            }
        }

        public bool WriteNoiseValue(double i_noiseValue, ref string o_errSt)
        {
            AssertException.Assert(m_binWriter != null, ErrorCode.F12121368);
            AssertException.Assert(m_offsetOfNoiseValue > 0, ErrorCode.F12121369);

            try
            {
                // This seek moves the position away from the end of the items. That is harmless
                // because AddSpectrum seeks back to m_numBytesWrite before it writes.
                m_binWriter.BaseStream.Seek(m_offsetOfNoiseValue, SeekOrigin.Begin);
                m_binWriter.Write(i_noiseValue);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121494, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }

            return true;
        }
        public bool AddSpectrum(ProfileSpectrum i_spectrum, ref string o_errSt)
        {
            AssertException.Assert(m_binWriter != null, ErrorCode.F12121370);
            // Scans must arrive as 0, 1, 2 and so on, with no gaps and no repeats.
            AssertException.Assert(m_numRpcItemsWrite == i_spectrum.ScanIndex, ErrorCode.F12121371);

            int nextNumRpcItems = m_numRpcItemsWrite + 1;
            try
            {
                m_binWriter.BaseStream.Seek(m_numBytesWrite, SeekOrigin.Begin);
                m_binWriter.Write(i_spectrum.RetTimeSec);
                m_binWriter.Write(i_spectrum.TicValue);
                m_binWriter.Write(i_spectrum.MinIntensity);
                m_binWriter.Write(i_spectrum.OverflowIntensity);

                // The counters advance only after all four writes succeed. If one write throws, a
                // retry with the same scan rewrites the same item.
                m_numRpcItemsWrite = nextNumRpcItems;

                m_numBytesWrite = m_binWriter.BaseStream.Position;
                // Each item must end exactly where the layout in SollevelProfileFileParam says it
                // does.
                AssertException.Assert(m_numBytesWrite == SollevelProfileFileParam.OffsetRpcItem(nextNumRpcItems),
                    ErrorCode.F12121372);

                // With m_numSpectraPerSec = 10, the header count goes from 0 to 10 at item 10 and
                // to 20 at item 20. Items 11 to 19 are written but not yet counted. A value of 0
                // or less updates the count after every item.
                if ((nextNumRpcItems - m_numSpectraWrite) >= m_numSpectraPerSec)
                {
                    m_binWriter.BaseStream.Seek(SollevelProfileFileParam.OffsetNumSpectra, SeekOrigin.Begin);
                    m_binWriter.Write(nextNumRpcItems);
                    // The flush makes the new count and the items before it visible to other
                    // readers of the file.
                    m_binWriter.Flush();

                    m_numSpectraWrite = nextNumRpcItems;
                }
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121495, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }
            return true;
        }

        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, this.GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_fileName = \t{0}", m_fileName);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectraPerSec = \t{0}", m_numSpectraPerSec);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectraWrite = \t{0}", m_numSpectraWrite);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numRpcItemsWrite = \t{0}", m_numRpcItemsWrite);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numBytesWrite = \t{0}", m_numBytesWrite);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_offsetForNoiseValue = \t{0}", m_offsetOfNoiseValue);
            o_sb.AppendLine();
        }
    }
}
