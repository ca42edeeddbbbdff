/*
 * Reads the metadata part of an RPC file. OpenFile opens the file, parses and validates the header
 * into a SollevelProfileFileParam together with a noise value, and keeps a BinaryReader open.
 * ReadNumSpectra then seeks to the fixed count offset, and ReadRpcItems reads that many per-scan
 * records into caller arrays. Only one file is open at a time: OpenFile asserts none is open and
 * the read methods assert one is. Failures are reported as false with a coded message, and I/O
 * exceptions are caught and turned into such messages.
 */
using System;
using System.IO;

namespace SOLLEVEL.File.Private.Profile {

	class SollevelRpcReader {
		private BinaryReader		m_binReader = null;

		public bool OpenFile(string  i_fileName,  SollevelProfileFileParam	o_fileParam, ref double o_noiseValue, ref string  o_errSt) {
			// CloseFile must be called before the same reader opens another file.
			AssertException.Assert( (m_binReader == null), 12121363);

			FileStream  rpcFileStream = null;
			try {
				// FileShare.ReadWrite lets the file be opened even while another handle is writing
				// it; reads go through a 64 KB buffer.
				rpcFileStream = new FileStream(i_fileName,
											   FileMode.Open,  
											   FileAccess.Read, FileShare.ReadWrite, 
											   65536, FileOptions.None);
		    } catch (Exception  e) {
                o_errSt = string.Format("Error 12121477, {0}, {1}",
                            e.Message, e.GetType().FullName);
                return false;
            }
            // The BinaryReader owns the stream from here on, so closing the reader also closes the
            // file.
            m_binReader  = new BinaryReader(rpcFileStream);
			if(! P_ReadHeader(o_fileParam, ref o_noiseValue, ref o_errSt)){
				// Closing on header failure resets m_binReader so the reader can be reused.
				CloseFile();
				return false;
			}
			return true;

		}

		public void CloseFile(){
			if (m_binReader == null) {
				return;
			}
			m_binReader.Close();
			m_binReader = null;
		}

		/// <summary>
		/// Fields are read in file order: mark, version, three axis values, five acquisition ints,
		/// datum size, three flag bytes and the noise double, which is 63 bytes. All are read
		/// before any check, so o_fileParam can be partly filled when false is returned.
		/// </summary>
		private bool P_ReadHeader(SollevelProfileFileParam	o_fileParam, ref double o_noiseValue, 
		                          ref string o_errSt) {
			int  fileMark;
			int  fileVersion;
			int  numBytesOfDatum;
			try {
				fileMark   = 			m_binReader.ReadInt32();
				fileVersion   = 		m_binReader.ReadInt32();

				o_fileParam.TofAxisInfo.NumPoints = m_binReader.ReadInt32();
				o_fileParam.TofAxisInfo.StartUsec = m_binReader.ReadDouble();
				o_fileParam.TofAxisInfo.IntervalUsec = m_binReader.ReadDouble();

				o_fileParam.AcqInfo.NumSsAcq =  m_binReader.ReadInt32();
				o_fileParam.AcqInfo.TriggerIntervalUsec = m_binReader.ReadInt32();
				o_fileParam.AcqInfo.TriggerPulseWidthUsec = m_binReader.ReadInt32();
				o_fileParam.AcqInfo.WaitTimeUsec = m_binReader.ReadInt32();
				o_fileParam.AcqInfo.AdcMaxValue = m_binReader.ReadInt32();

				numBytesOfDatum = 		m_binReader.ReadInt32();
				o_fileParam.m_isSprCalc = m_binReader.ReadBoolean();
				o_fileParam.m_isBlcCalc = m_binReader.ReadBoolean();
				o_fileParam.m_isJnrCalc = m_binReader.ReadBoolean();
				o_noiseValue = m_binReader.ReadDouble();
				

			} catch (Exception  e) {
                o_errSt = string.Format("Error 12121478, {0}, {1}",
                            e.Message, e.GetType().FullName);
                return false;
            }

			// Identity checks run before the content checks, so a foreign file reports a mark or
			// version error rather than a range error.
			if (fileMark != SollevelProfileFileParam.FileMark) {
				o_errSt = "Error 12121479, The file is not RPC.";
				return false;
			}

			if(fileVersion != SollevelProfileFileParam.FileVersion) {
				o_errSt = string.Format("Error 12121480, The file has unsupported version [{0}].", fileVersion);
				return false;
			}

			if (!o_fileParam.IsValid(ref o_errSt)) {
				return false;
			}

			// The point count must lie within Config.MinNumPointsSpectrum to
			// Config.MaxNumPointsSpectrum inclusive.
			if(o_fileParam.TofAxisInfo.NumPoints < Config.MinNumPointsSpectrum) {
				o_errSt = string.Format("Error 12121481, m_tofAxisInfo.m_numPoints [{0}] < Config.MinNumPointsSpectrum [{1}]",
				 o_fileParam.TofAxisInfo.NumPoints, Config.MinNumPointsSpectrum);
				return false;
			}
			
			if(o_fileParam.TofAxisInfo.NumPoints > Config.MaxNumPointsSpectrum) {
				o_errSt = string.Format("Error 12121482, m_tofAxisInfo.m_numPoints [{0}] > Config.MaxNumPointsSpectrum [{1}]",
				 o_fileParam.TofAxisInfo.NumPoints, Config.MaxNumPointsSpectrum);
				return false;
			}

			// The stored datum size must equal the value AcqInfo derives from the acquisition
			// fields just read.
			if (numBytesOfDatum != o_fileParam.AcqInfo.NumBytesOfDatum) {
				o_errSt = string.Format("Error 12121483, numBytesOfDatum [{0}] != o_fileParam.m_acqInfo.NumBytesOfDatum [{1}]",
				 numBytesOfDatum, o_fileParam.AcqInfo.NumBytesOfDatum);
				return false;
			}

			// A noise value below 1.0 is rejected.
			if(o_noiseValue < 1.0) {
				o_errSt = string.Format("Error 12121484, o_noiseValue [{0}] < 1.0", o_noiseValue);
				return false;
			}

			// Confirms the header does not run into the spectrum count at OffsetNumSpectra.
			AssertException.Assert( (m_binReader.BaseStream.Position <= SollevelProfileFileParam.OffsetNumSpectra), 12121364);	
			return true;
		}

		public bool ReadNumSpectra(out int o_numSpectra, ref string o_errSt) {
			AssertException.Assert( (m_binReader != null), 12121365);	

			o_numSpectra  = 0;
			try {
				// Seeking to an absolute offset makes this independent of where the header read
				// left the stream.
				m_binReader.BaseStream.Seek(SollevelProfileFileParam.OffsetNumSpectra, SeekOrigin.Begin);
				o_numSpectra = m_binReader.ReadInt32();
			} catch (Exception  e) {
                o_errSt = string.Format("Error 12121485, {0}, {1}",
                            e.Message, e.GetType().FullName);
                return false;
            }
			return true;
		}

		/// <summary>
		/// Each output array must hold at least i_numSpectra elements. A record is stored before it
		/// is checked, so after a failure the arrays include the failing record.
		/// </summary>
		public bool ReadRpcItems(int 	i_numSpectra ,	double[] o_retTimeArray, 
										double[] o_ticArray, int[] o_minIntensityArray, int[] o_overflowIntensityArray,
										ref string o_errSt) {
			AssertException.Assert((m_binReader != null), 12121366);

			try {
				long		offset = SollevelProfileFileParam.OffsetRpcItemStart;
				m_binReader.BaseStream.Seek(offset, SeekOrigin.Begin);
				// The starting value of -1.0 means the first retention time must exceed -1.0, and
				// each later time must be strictly greater than the one before, so duplicate times
				// fail.
				double		prevRetTimeMin = -1.0;
				for (int scanIndex = 0; scanIndex < i_numSpectra; scanIndex++) {
					double retTimeMin = m_binReader.ReadDouble();
					double ticValue = m_binReader.ReadDouble();
					int minIntensity = m_binReader.ReadInt32();
					int overflowIntensity = m_binReader.ReadInt32();

					o_retTimeArray[scanIndex] = retTimeMin;
					o_ticArray[scanIndex] = ticValue;
					o_minIntensityArray[scanIndex] = minIntensity;
					o_overflowIntensityArray[scanIndex] = overflowIntensity;

					if(retTimeMin <= prevRetTimeMin) {
						o_errSt = string.Format("Error 12121486, retTimeSec [{0}] <= prevRetTimeSec[{1}], scanIndex = {2}",
						 retTimeMin, prevRetTimeMin, scanIndex);
						return false;
					}

					prevRetTimeMin = retTimeMin;

					// A negative TIC value fails.
					if(ticValue < 0) {
						o_errSt = string.Format("Error 12121487, ticValue [{0}] < 0, scanIndex = {1}", ticValue, scanIndex);
						return false;
					}

				}
		    } catch (Exception  e) {
                o_errSt = string.Format("Error 12121488, {0}, {1}",
                            e.Message, e.GetType().FullName);
                return false;
            }
			return true;
		}

    } // class SollevelRpcReader

} // namespace SOLLEVEL.File.Private.Profile
