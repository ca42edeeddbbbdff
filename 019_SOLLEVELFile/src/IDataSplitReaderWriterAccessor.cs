/*
 * Exposes retention times, their interval and the spectrum count, and reads one spectrum or writes
 * one into a destination split and scan index.
 */
namespace SOLLEVEL.File
{
    internal interface IDataSplitReaderWriterAccessor
    {
        double RetIntervalSec
        { get; }

        double[] RetTimeSecArray
        { get; }

        int NumSpectra
        { get; }

        bool ReadSpectrum(int i_scanIndex, ref string o_errSt);
        bool WriteSpectrum(int i_dstSplitNum, int i_dstScanIndex, ref string o_errSt);
    }
}
