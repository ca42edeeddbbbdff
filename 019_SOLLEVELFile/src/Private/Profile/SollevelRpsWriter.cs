/*
 * Writes the RPS file, where each spectrum is stored as packed 2-, 3- or 4-byte little-endian
 * values. NewFile creates the file at its estimated full size and reopens it for writing with
 * FileShare.Read. It also attaches a SollevelBinWriter, which is created once and reused for later
 * files. AddSpectrum must get scans in index order from 0; it writes each point minus the
 * spectrum's minimum intensity and flushes after every spectrum. CloseFile closes the bin writer,
 * cuts the file to the bytes written, and deletes the file if fewer than
 * Config.MinNumPointsChromatogram spectra were added.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;


namespace SOLLEVEL.File.Private.Profile
{
    class SollevelRpsWriter
    {
        string m_fileName = string.Empty;

        FileStream m_fileStream;
        SollevelBinWriter m_binWriter;
        int m_numSpectraAdd;
        int m_numBytesOfDatum;

        /// <summary>
        /// The product is computed in double and then cast to long. For example, 3-byte data, 1000
        /// points and 500 spectra give 1,500,000 bytes.
        /// </summary>
        public static long CalculateEstimatedDataBytes(int i_maxValueAveragerOutput, int i_numPoints, double i_numSpectra)
        {
            long bytes = (long)((double)FileSizeCalc.NumBytesOfDatum(i_maxValueAveragerOutput) * i_numPoints * i_numSpectra);
            AssertException.Assert(bytes >= 0, ErrorCode.F13102503);
            return bytes;
        }

        public bool NewFile(WriteParam i_writeParam, ref string o_errSt)
        { 
            AssertException.Assert(m_fileStream == null, ErrorCode.F12121377);

            m_fileName = SollevelProfileFileParam.RpsFileName(i_writeParam.FileNameWithoutType);
            m_numSpectraAdd = 0;
            m_numBytesOfDatum = i_writeParam.AcqInfo.NumBytesOfDatum;

            // Its capacity is Config.MaxNumPointsSpectrum times sizeof(int), which is enough for
            // the widest datum.
            if (m_binWriter == null)
            {
                int numBytes = (int)Config.MaxNumPointsSpectrum * sizeof(int);
                try
                {
                    m_binWriter = new SollevelBinWriter(numBytes);
                }
                catch (Exception ex)
                {
                    o_errSt = string.Format("Error 12121504, {0}, {1}", ex.Message, ex.GetType().FullName);
                    return false;
                }
            }

            // file size
            if (!P_CreateFile(i_writeParam.FileSizeProfileIntensityData, ref o_errSt))
            {
                return false;
            }

            // file stream
            try
            {
                const int FileBufferSize = 8;
                m_fileStream = new FileStream(m_fileName, FileMode.Open, FileAccess.Write,
                    FileShare.Read, FileBufferSize, FileOptions.None);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121505, {0}, {1}", ex.Message, ex.GetType().FullName);

                // Clearing the stream here lets a later NewFile pass its assertion.
                m_fileStream = null;
                P_DeleteFile();

                return false;
            }
            m_binWriter.OpenFile(m_fileStream);
 
            return true;
        }
        bool P_CreateFile(long i_fileSize, ref string o_errSt)
        {
            FileStream fStream = null;
            try
            {
                const int FileBufferSize = 8;
                fStream = new FileStream(m_fileName, FileMode.Create, FileAccess.Write,
                    FileShare.None, FileBufferSize, FileOptions.None);
                fStream.SetLength(i_fileSize);
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121506, {0}, {1}", ex.Message, ex.GetType().FullName);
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

        public void CloseFile()
        {
            if (m_fileStream == null)
            {
                return;
            }
            // P_WriteBeforeClose needs the stream still open so it can set the final length.
            P_WriteBeforeClose();
            
            try
            {
                m_fileStream.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error 15031504, {0}, {1}", ex.Message, ex.GetType().FullName));
            }
            m_fileStream = null;

            if (m_numSpectraAdd < Config.MinNumPointsChromatogram)
            {
                P_DeleteFile();
            }
        }
        void P_WriteBeforeClose()
        {
            try
            {
                // Closes the bin writer first, so everything it holds reaches the stream before
                // TotalNumBytesWrite is used as the length.
                m_binWriter.CloseFile();

                // When FileStream is once closed, data is fixed.
                if (m_numSpectraAdd >= Config.MinNumPointsChromatogram)
                {
                    m_fileStream.SetLength(m_binWriter.TotalNumBytesWrite);
                }
            }
            catch (Exception ex)
            {
                // This uses Trace.Write, so unlike the other traces it adds no line break.
                Trace.Write(string.Format("Error 12121507, {0}, {1}", ex.Message, ex.GetType().FullName));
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
                Trace.WriteLine(string.Format("Error 12121508, {0}, {1}", ex.Message, ex.GetType().FullName));
            }
        }

        public bool AddSpectrum(ProfileSpectrum i_spectrum, ref string o_errSt)
        {
            AssertException.Assert(m_fileStream != null, ErrorCode.F12121378);
            // Spectra must arrive in index order from 0, with no gaps and no repeats.
            AssertException.Assert(m_numSpectraAdd == i_spectrum.ScanIndex, ErrorCode.F12121379);

            long startBytesWrite = m_binWriter.TotalNumBytesWrite;
            try
            {
                P_AddSpectrum(i_spectrum);
                m_binWriter.FlushBuffer();

                // The count advances only after the data has been written and flushed.
                m_numSpectraAdd++;
            }
            catch (Exception ex)
            {
                o_errSt = string.Format("Error 12121509, {0}, {1}", ex.Message, ex.GetType().FullName);
                return false;
            }

            // Each spectrum must add exactly NumPoints times the datum size in bytes; for example,
            // 1000 points of 2-byte data add 2000 bytes.
            AssertException.Assert((startBytesWrite + (i_spectrum.NumPoints * m_numBytesOfDatum)) == m_binWriter.TotalNumBytesWrite,
                ErrorCode.F12121380);
            return true;
        }
        void P_AddSpectrum(ProfileSpectrum i_spectrum)
        {
            int[] intensityArray = i_spectrum.IntensityArray;
            int minIntensity = i_spectrum.MinIntensity;
            int numPoints = i_spectrum.NumPoints;

            // setting/UseCaseとしてあらかじめminIntensity分を減算した値を書き出す。
            //             そのために書き出し前処理として以下の内容がある。
            //  書き出しデータの変更: 各intensityデータ値 -= minIntensity
            // intensityArrayのサイズ: Config.MaxNumPointsSpectrumだが、numPoints以降は参照しない。
            int maxValue32Bits;
            Action<int> write;
            // The datum size is chosen once per spectrum rather than once per point. Any size
            // other than 2 or 3 is written as 4 bytes.
            if (m_numBytesOfDatum == 2)
            {
                maxValue32Bits = FileSizeCalc.MaxValue2Bytes;
                write = m_binWriter.Write2BytesDatum;
            }
            else if (m_numBytesOfDatum == 3)
            {
                maxValue32Bits = FileSizeCalc.MaxValue3Bytes;
                write = m_binWriter.Write3BytesDatum;
            }
            else
            {
                maxValue32Bits = FileSizeCalc.MaxValue4Bytes;
                write = m_binWriter.Write4BytesDatum;
            }

            // Checks that the largest value that is not clamped, OverflowIntensity minus the
            // minimum, fits in the chosen datum size.
            AssertException.Assert(i_spectrum.OverflowIntensity - minIntensity <= maxValue32Bits,
                ErrorCode.F12121710);

            for (int ix = 0; ix< numPoints; ix++)
            {
                int value32Bits = intensityArray[ix] - minIntensity;

                write(value32Bits);
            }
        }

        public void OutText(string i_name, StringBuilder o_sb)
        {
            o_sb.AppendFormat("*--- {0}: {1}", i_name, this.GetType().Name);
            o_sb.AppendLine();

            o_sb.AppendFormat("m_fileName = \t{0}", m_fileName);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numSpectraAdd = \t{0}", m_numSpectraAdd);
            o_sb.AppendLine();
            o_sb.AppendFormat("m_numBytesOfDatum = \t{0}", m_numBytesOfDatum);
            o_sb.AppendLine();
            if (m_binWriter != null)
            {
                o_sb.AppendFormat("m_binWriter.TotalNumBytesWrite = \t{0}", m_binWriter.TotalNumBytesWrite);
                o_sb.AppendLine();
            }
        }
    }
}
