/*
 * Maps retention times in seconds to scan indices in an ascending time array. A linear estimate
 * gives a starting index, and a short scan then finds the nearest sample. SetNumSpectra must be
 * called before any lookup, because it sets how many array entries are used.
 * RetTimeSecToScanIndexRange widens a time window so its samples cover it, after InRetTimeRange
 * has checked that the window overlaps the data.
 */
using System;

namespace SOLLEVEL.File.Private {
	class SollevelRetTimeCalc {
		private double[]	m_retTimeSecArray;
		private int			m_numSpectra;

		/// <summary>
		/// The array reference is kept, not copied, so later changes by the caller are seen here.
		/// </summary>
		public SollevelRetTimeCalc(double[]	i_retTimeSecArray){
			m_retTimeSecArray = i_retTimeSecArray;
		}

		/// <summary>
		/// Must be at least 1 and no larger than the array length, since lookups read index
		/// m_numSpectra-1.
		/// </summary>
		public void SetNumSpectra(int	i_numSpectra){
			m_numSpectra = i_numSpectra;
		}

		public int RetTimeSecToScanIndex(  double 	i_retTimeSec ) {

			int curScanIndex = P_RetTimeSecToScanIndex(i_retTimeSec);
			AssertException.Assert( ( curScanIndex >= 0), 12121338);
			AssertException.Assert( (curScanIndex < m_numSpectra), 12121339);
			return curScanIndex;
		}

		private int P_RetTimeSecToScanIndex(  double 	i_retTimeSec ) {
			double firstRetTimeSec = m_retTimeSecArray[0];
			double lastRetTimeSec = m_retTimeSecArray[m_numSpectra-1];

			// Times outside the data are clamped to the first or last scan.
			if (i_retTimeSec <= firstRetTimeSec) {
				return 0;
			}

			if (i_retTimeSec >= lastRetTimeSec) {
				return m_numSpectra-1;
			}
			
			//--- Calculate scanIndex using floor ---   Spectra are not uniformly spaced in TIME. Generally it changes every 0.1 %
			int curScanIndex =(int) ((i_retTimeSec - firstRetTimeSec) * (m_numSpectra-1)/
			               (lastRetTimeSec - firstRetTimeSec));

			// The linear estimate floors the index; with times 0, 1, ..., 10 across 11 spectra,
			// 3.3 gives index 3.
			double curRetTimeSec = m_retTimeSecArray[curScanIndex];
			// When the estimate is too high, the scan starts one above it and walks down to the
			// first sample at or below the target, then returns whichever of that sample and the
			// one above is closer; a tie goes to the lower index.
			if (i_retTimeSec < curRetTimeSec) { 
			 	curScanIndex++;
				if (curScanIndex >= m_numSpectra) {
					curScanIndex--;
				}

				// Serch for the closest index from upper index
				double curDiff = m_retTimeSecArray[curScanIndex] - i_retTimeSec;
				double prevDiff = 0;
				for (int  scanIndex = curScanIndex-1; scanIndex >= 0; scanIndex --) {
					prevDiff = curDiff;
					curDiff = m_retTimeSecArray[scanIndex] - i_retTimeSec;
					if (curDiff <= 0.0){
						if (Math.Abs(curDiff) <= Math.Abs(prevDiff)){
							return scanIndex;
						} else {
							return scanIndex+1;
						}
					}
				}

				return curScanIndex;

			} else { // i_retTimeSec >= curRetTimeSec
				// When the estimate is at or below the target, the scan starts one below it and
				// walks up. For 3.3 it reaches index 4 with difference 0.7 against -0.3 and
				// returns 3; a tie here goes to the upper index.
				curScanIndex--;
				if (curScanIndex < 0) {
					curScanIndex++;
				}

				// Serch for the closest index from lower index
				
				double curDiff = m_retTimeSecArray[curScanIndex] - i_retTimeSec;
				double prevDiff = 0;
				for (int  scanIndex = curScanIndex+1; scanIndex < m_numSpectra; scanIndex ++) {
					prevDiff = curDiff;
					curDiff = m_retTimeSecArray[scanIndex] - i_retTimeSec;
					if (curDiff >= 0.0){
						if (Math.Abs(curDiff) <= Math.Abs(prevDiff)){
							return scanIndex;
						} else {
							return scanIndex-1;
						}
					}
				}

				return curScanIndex;
			}
		}

		/// <summary>
		/// Widens the nearest indices outward so the start sample is at or before the start time
		/// and the end sample is at or after the end time, where the data allow. With times 0, 1,
		/// 2, 3, a start of 1.6 snaps to 2 and then moves back to 1.
		/// </summary>
		public void RetTimeSecToScanIndexRange(double 	i_startRetTimeSec, double i_endRetTimeSec,
		                                       ref int o_startScanIndex, ref int o_endScanIndex) {
			string	errSt = string.Empty;
			AssertException.Assert ( InRetTimeRange(i_startRetTimeSec, i_endRetTimeSec, ref errSt), errSt,
			                         12121340);
			o_startScanIndex = RetTimeSecToScanIndex(i_startRetTimeSec);
			o_endScanIndex 	= RetTimeSecToScanIndex(i_endRetTimeSec);

			// Avoid to miss the first and the last sample
			if (i_startRetTimeSec < m_retTimeSecArray[o_startScanIndex] 
			      &&  (o_startScanIndex > 0)) {
				o_startScanIndex = o_startScanIndex - 1;
				AssertException.Assert( (i_startRetTimeSec >= m_retTimeSecArray[o_startScanIndex]),
				 12121341);
			}

			if (i_endRetTimeSec > m_retTimeSecArray[o_endScanIndex] 
			     && (o_endScanIndex < m_numSpectra-1)) {
				o_endScanIndex = o_endScanIndex + 1;
				AssertException.Assert( (i_endRetTimeSec <= m_retTimeSecArray[o_endScanIndex]),
				 12121342);
			}

			AssertException.Assert( (o_startScanIndex <= o_endScanIndex), 12121343);
			AssertException.Assert( (o_startScanIndex >= 0), 12121344);
			AssertException.Assert( (o_endScanIndex < m_numSpectra), 12121345);
		}

		/// <summary>
		/// Only a reversed window or one wholly outside the data fails; a partial overlap passes
		/// and is clamped later.
		/// </summary>
		public bool InRetTimeRange(double 	i_startRetTimeSec, double i_endRetTimeSec, ref string o_errSt) {
			if (i_startRetTimeSec > i_endRetTimeSec) {
				o_errSt = string.Format("Error 12121440, i_startRetTimeSec [{0}] > i_endRetTimeSec [{1}]",
				 i_startRetTimeSec, i_endRetTimeSec);
				return false;
			}
			
			double startRetTimeSec = m_retTimeSecArray[0];
			double endRetTimeSec = m_retTimeSecArray[m_numSpectra-1];

			if(i_startRetTimeSec > endRetTimeSec){
				o_errSt = string.Format("Error 12121441, i_startRetTimeSec [{0}] > endRetTimeSec [{1}]"
				                          , i_startRetTimeSec, endRetTimeSec);
				return false;
			}
			
			if(i_endRetTimeSec <  startRetTimeSec){
				o_errSt = string.Format("Error 12121442, i_endRetTimeSec [{0}] < startRetTimeSec [{1}]"
				, i_endRetTimeSec, startRetTimeSec);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Averages over the whole span: times from 0 to 9.9 across 100 spectra give 9.9 / 99 =
		/// 0.1.
		/// </summary>
		public double CalcAverageRetIntervalSec() {
			double startRetTimeSec = m_retTimeSecArray[0];
			return	(m_retTimeSecArray[m_numSpectra-1] - startRetTimeSec) /(m_numSpectra -1);
		}




	} // SollevelRetTimeCalc

} // namespace SOLLEVEL.File.Private
