/*
 * Splits one stream of spectra into maxFunctionNumber interleaved output functions, choosing each
 * spectrum's destination from the retention-time gap to the previous spectrum. A gap under 1.5
 * nominal intervals moves to the next function and a gap under 2.5 skips one; anything larger
 * stops with an error. scanIndices keeps a separate write position for each function. After every
 * spectrum is placed, each function must hold more than Config.MinNumPointsChromatogram points.
 */
using System.Threading;
using System.Collections.Generic;
using System.Linq;

namespace SOLLEVEL.File.Private {

    internal static class DataSplitter {

        public static bool SplitData(
            IDataSplitReaderWriterAccessor i_accessor,
			int                    maxFunctionNumber,
			CancellationToken      i_cancellationToken,
            ref string             o_errSt) {

            // With RetIntervalSec 0.1 the limits are 0.15 and 0.25, so a gap of 0.1 gives
            // increment 1, a gap of 0.2 gives 2, and a gap of 0.3 is an error.
            double[] intervalLimits = new[] { i_accessor.RetIntervalSec * 1.5, 
				                              i_accessor.RetIntervalSec * 2.5 };
			int[]	scanIndices = new int[maxFunctionNumber];
			// Starting at the last function makes the first increment of 1 wrap to function 0.
			int    prevFunctionNumber = maxFunctionNumber - 1;

			// So that the first spectrum is assigned to function 0.
			double prevRetTimeSec = i_accessor.RetTimeSecArray[0] - i_accessor.RetIntervalSec;

			for (int srcScanIndex = 0; srcScanIndex < i_accessor.NumSpectra; srcScanIndex ++) {
				// Cancellation returns true with only the spectra handled so far written, and the
				// point-count check is skipped.
				if (i_cancellationToken.IsCancellationRequested){
					return true;
				}

				// Each source spectrum is read before it is written, and the accessor's error text
				// is passed back through o_errSt.
				if (!i_accessor.ReadSpectrum(srcScanIndex, ref o_errSt)){
					return false;
				}

				double curRetTimeSec = i_accessor.RetTimeSecArray[srcScanIndex];
				double diffRetTimeSec = curRetTimeSec - prevRetTimeSec;

				int incrementFunctionNumber = P_CalcIncrementFunctionNumber(
                                                   diffRetTimeSec, 
				                                   intervalLimits
				                                 );
				if (incrementFunctionNumber < 0){
					o_errSt = string.Format(
                        "Error: 16071401, diffRetTime [{0}] > {1}, src scanIndex [{2}], dst scanIndex [{3}], functionNumber [{4}]",
				        diffRetTimeSec, intervalLimits.Last(), srcScanIndex, scanIndices[prevFunctionNumber], prevFunctionNumber);
					return false;
				}

				// Modulo wraps the function number, so with 3 functions, previous function 2 and
				// increment 2 the result is (2+2)%3 = 1.
				int curFunctionNumber = (prevFunctionNumber + incrementFunctionNumber) % maxFunctionNumber;
				// The destination scan index is the number of spectra already written to that
				// function.
				if (!i_accessor.WriteSpectrum(curFunctionNumber, scanIndices[curFunctionNumber], ref o_errSt)){
					return false;
				}

				scanIndices[curFunctionNumber] ++;

				prevFunctionNumber = curFunctionNumber;
				prevRetTimeSec = curRetTimeSec;
			}

			if (!P_CheckChromatoPoints(scanIndices, maxFunctionNumber, ref o_errSt)){
				return false;
			}
            return true;
        }

		/// <summary>
		/// Collects every function that is short of points into one message rather than stopping at
		/// the first; a count equal to the minimum also fails.
		/// </summary>
		private static bool P_CheckChromatoPoints(int[]	scanIndices, int  maxFunctionNumber, ref string o_errSt)  {
			List<string> errList = new List<string>(maxFunctionNumber);
            for (int funcNumber = 0; funcNumber < maxFunctionNumber; funcNumber++) {
				if (scanIndices[funcNumber] <= Config.MinNumPointsChromatogram){
					errList.Add(string.Format("Function [{0}] ScanIndex [{1}] <= {2}",
					 funcNumber, scanIndices[funcNumber], Config.MinNumPointsChromatogram));
				}
			}
			if (errList.Any()){
				o_errSt = string.Format("Error: 16072103, {0}", string.Join(", ", errList));
				return false;
			}

			return true;
		}

		     
        /// <summary>
        /// Returns one plus the index of the first limit the gap falls below, so a zero or negative
        /// gap also gives 1; -1 means the gap reached the last limit.
        /// </summary>
        private static int P_CalcIncrementFunctionNumber(
            double      i_diffRetTime,
            double[]    i_intervalLimits) {

            for (int i = 0; i < i_intervalLimits.Length; i++) {
                if (i_diffRetTime < i_intervalLimits[i]) {
                    return i + 1;
                }
            }

			return -1;			// data Error
        }

    } // class DataSplitter
    
} // namespace SOLLEVEL.File.Private
