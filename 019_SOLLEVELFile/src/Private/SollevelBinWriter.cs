/*
 * Encodes integers and doubles byte by byte into a fixed-size buffer and writes the buffer to a
 * caller-supplied FileStream whenever it fills and on close, while counting the bytes sent.
 * OpenFile attaches a stream and resets the counters; CloseFile flushes and detaches it but does
 * not close it, so the caller keeps ownership of the stream.
 */
using System;

namespace SOLLEVEL.File.Private {
	
	//  .Net CLR uses Little Endian byte order
	//  See https://msdn.microsoft.com/en-us/library/dfdb6e38.aspx

	class SollevelBinWriter 	{
		private System.IO.FileStream	m_fileStream = null;
		private byte[]				m_byteArray;
		private int					m_bufferSize;
		private int					m_numBytesInBuffer;
		private long				m_totalNumBytesWrite;

		public long TotalNumBytesWrite {
			get{ return m_totalNumBytesWrite;}
		}

		/// <summary>
		/// The buffer size must be positive, since the first write stores into index 0 before
		/// checking for a full buffer.
		/// </summary>
		public SollevelBinWriter(int i_bufferSize){
			m_byteArray = new byte[i_bufferSize];
			m_bufferSize	= i_bufferSize;			
		}
		
		public void OpenFile(System.IO.FileStream	i_fileStream){
			AssertException.Assert( (m_fileStream == null), 12121335);
			m_fileStream = i_fileStream;

			m_numBytesInBuffer	= 0;
		    m_totalNumBytesWrite = 0;
		}

		public void CloseFile() {
			if (m_fileStream == null){
				return;
			}

			FlushBuffer();
			AssertException.Assert( (m_numBytesInBuffer == 0), 12121336);
			// The stream position must equal the bytes counted here, which holds only if the
			// stream started at position 0 and nothing else wrote to it.
			AssertException.Assert( (m_totalNumBytesWrite == m_fileStream.Position), 12121337);
			m_fileStream = null;
		}

		/// <summary>
		/// Low byte first; 0x1234 writes 0x34 then 0x12, and bits above 16 are dropped.
		/// </summary>
		public void Write2BytesDatum(int i_value) {
			P_WriteByte((byte) i_value);						// Negative numbers are not accepted
			P_WriteByte((byte)(i_value >> 8));			
		}

		public void Write3BytesDatum(int i_value) {
			P_WriteByte((byte) i_value);						// Negative numbers are not accepted
			P_WriteByte((byte)(i_value >> 8));
			P_WriteByte((byte)(i_value >> 16));			
		}

		public void Write4BytesDatum(int i_value){
			P_WriteByte((byte) i_value);						// Negative numbers are not accepted
			P_WriteByte((byte)(i_value >> 8));
			P_WriteByte((byte)(i_value >> 16));
			P_WriteByte((byte)(i_value >> 24));			
		}

		/// <summary>
		/// Takes a long so that values up to 2^40 - 1 fit in the five bytes.
		/// </summary>
		public void Write5BytesDatum(long i_value){
			P_WriteByte((byte) i_value);						// Negative numbers are not accepted
			P_WriteByte((byte)(i_value >> 8));
			P_WriteByte((byte)(i_value >> 16));
			P_WriteByte((byte)(i_value >> 24));
			P_WriteByte((byte)(i_value >> 32));			
		}

		/// <summary>
		/// Writes the eight bytes in the order BitConverter returns them for this platform.
		/// </summary>
		public void WriteDouble(double i_value){
			foreach(byte byteVal in BitConverter.GetBytes(i_value)){
				P_WriteByte(byteVal);
			}
	    }

		public void FlushBuffer() {
	  		if (m_numBytesInBuffer <= 0) {
	    	  return;
			}
			P_FlushBuffer();
		}

		/// <summary>
		/// The buffer is flushed as soon as it is exactly full, so m_numBytesInBuffer stays below
		/// m_bufferSize between calls.
		/// </summary>
		private void P_WriteByte(byte i_byteValue) {
			m_byteArray[m_numBytesInBuffer] = i_byteValue;
			m_numBytesInBuffer++;
			if (m_numBytesInBuffer >= m_bufferSize) {
			  P_FlushBuffer();
			}
		}

	    /// <summary>
	    /// Adds to the running total only what was actually handed to the stream.
	    /// </summary>
	    private void P_FlushBuffer(){
          m_fileStream.Write(m_byteArray, 0, m_numBytesInBuffer);
		  m_totalNumBytesWrite += m_numBytesInBuffer;
          m_numBytesInBuffer = 0;
	    }
	} // class SollevelBinWriter
} // namespace SOLLEVEL.File.Private
