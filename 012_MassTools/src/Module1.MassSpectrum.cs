/*
 * Manages native buffers for mass spectra, merged-spectrum lists, spectrum-subtraction info and
 * library compound strings, tests acquisition-mode codes, converts omega values to q, and supplies
 * pointer-level helpers for an int vector and typed element ranges. Most Tool_ entry points check
 * their pointers and arguments, then call Allocate, Release or Copy helpers, which call lower
 * routines per array and treat a negative int as failure. Composite allocations release every part
 * after a failure. The Free helpers release through CoTaskMemFree and then null the stored
 * pointer, so the release paths can run over partly built structures.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Deep-copies src into a: it sizes a's array to src's count, then copies each element in turn
    /// with eoz; on any failure it calls epc on a and returns the negative code.
    /// </summary>
    internal unsafe static int CopyMergedSpecList(S_MASS_MERGEDSPEC_LIST* a, S_MASS_MERGEDSPEC_LIST* src)
    {
        // When both pointers name the same list, the method returns 0 without resizing or copying.
        if (a == src)
        {
            return 0;
        }
        // Passes a's array pointer, src's count and zero fill to epe; a negative result goes to
        // the else branch below.
        int result = epe(&a->psMergedSpec, (uint)src->nMergedCount, true);
        if (result >= 0)
        {
            // The count is stored before any element is copied, so if eoz fails partway, the list
            // passed to epc still carries the full source count.
            a->nMergedCount = src->nMergedCount;
            int offset = 0;
            int i = 0;
            while (i < src->nMergedCount)
            {
                // Elements are reached by byte offset at a fixed 116-byte stride; the third
                // element, for example, starts at offset 232 in both lists.
                result = eoz((S_MASS_MERGEDSPEC*)((byte*)a->psMergedSpec + offset), (S_MASS_MERGEDSPEC*)((byte*)src->psMergedSpec + offset));
                i++;
                offset += 116;
                // Stops at the first failing element copy, and the later elements are not visited.
                if (result < 0)
                {
                    break;
                }
            }
        }
        else
        {
            // After a sizing failure, count and pointer are cleared, and a fixed negative code
            // replaces epe's own result.
            a->nMergedCount = 0;
            a->psMergedSpec = null;
            result = -2147024882;
        }
        // Both failure kinds, sizing and element copy, lead here, so a is cleaned up before the
        // error is returned.
        if (result < 0)
        {
            epc(a);
        }
        return result;
    }

    /// <summary>
    /// Sizes the array only; nMergedCount is not changed here.
    /// </summary>
    internal unsafe static int AllocateMergedSpecs(S_MASS_MERGEDSPEC_LIST* a, short allocMergedCount, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        return epe(&a->psMergedSpec, (uint)allocMergedCount, zeroInit);
    }

    /// <summary>
    /// Sizes the list's array to mergedCount and records the count only after success, so a failure
    /// leaves the earlier count in place.
    /// </summary>
    internal unsafe static int Tool_AllocateMergedSpecList(S_MASS_MERGEDSPEC_LIST* pList, short mergedCount)
    {
        if (pList != null && 0 != mergedCount)
        {
            int result;
            // Zero fill is asked for only when no array exists yet; an existing array is passed to
            // epe with zeroInit false.
            bool zeroInit = pList->psMergedSpec == null;
            result = epe(&pList->psMergedSpec, (uint)mergedCount, zeroInit);
            if (result >= 0)
            {
                pList->nMergedCount = mergedCount;
            }
            return result;
        }
        // A null list or a zero count returns a negative code without any allocation.
        return -2147024809;
    }

    internal unsafe static int Tool_CopyMergedSpecList(S_MASS_MERGEDSPEC_LIST* pDst, S_MASS_MERGEDSPEC_LIST* pSrc)
    {
        return CopyMergedSpecList(pDst, pSrc);
    }

    internal unsafe static int Tool_CopyMergedSpec(S_MASS_MERGEDSPEC* pDst, S_MASS_MERGEDSPEC* pSrc)
    {
        return eoz(pDst, pSrc);
    }

    /// <summary>
    /// A null list is ignored; otherwise release goes through epc.
    /// </summary>
    internal unsafe static void Tool_ReleaseMergedSpecList(S_MASS_MERGEDSPEC_LIST* pMergedSpecList)
    {
        if (pMergedSpecList == null)
        {
            return;
        }
        epc(pMergedSpecList);
    }

    /// <summary>
    /// Returns the pointer stored in the first field of the object at a.
    /// </summary>
    internal unsafe static IMassRawData* GetMassRawData(ATL.td* a)
    {
        return *(IMassRawData**)a;
    }

    /// <summary>
    /// Returns true only for the codes 15 and 32; IsAcqModeMRM tests the same two codes but returns
    /// 1 or 0 as an int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsMassAcqModeMRM(ushort acqMode)
    {
        bool result;
        if (15 != acqMode && 32 != acqMode)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns 1 for the codes 1, 11, 13 and 33 and 0 for any other value; IsAcqModeSIM tests the
    /// same set with the condition written the other way round.
    /// </summary>
    internal static int IsMassAcqModeSIM(ushort AcqMode)
    {
        int result;
        if (1 != AcqMode && 11 != AcqMode && 13 != AcqMode && 33 != AcqMode)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static int IsAcqModeSIM(ushort wAcqMode)
    {
        int result;
        if (1 == wAcqMode || 11 == wAcqMode || 13 == wAcqMode || 33 == wAcqMode)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// The int form of IsMassAcqModeMRM: 1 for 15 or 32, otherwise 0.
    /// </summary>
    internal static int IsAcqModeMRM(ushort wAcqMode)
    {
        int result;
        if (15 == wAcqMode || 32 == wAcqMode)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Builds every array of a spectrum in a fixed order: centroid, profile, eliminated centroid,
    /// then average-scan indices. The first failure stops the sequence, and all parts are released.
    /// No count field is set when it succeeds.
    /// </summary>
    internal unsafe static int AllocateSpectrum(S_MASS_SPECTRUM* a, uint dwCentroidPeakNum, uint dwProfilePointNum, [MarshalAs(UnmanagedType.U1)] bool allocateHighPrecision, uint numEliminatedPeak, int numAverageScanPoints, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        // A negative average-scan count is rejected before anything is allocated, so nothing has
        // to be released; zero is accepted.
        if (numAverageScanPoints < 0)
        {
            return -2147024809;
        }
        int result = AllocateCentroid(a, dwCentroidPeakNum, allocateHighPrecision, zeroInit);
        if (result >= 0)
        {
            result = AllocateProfile(a, dwProfilePointNum, allocateHighPrecision, zeroInit);
            if (result >= 0)
            {
                result = AllocateEliminatedCentroid(a, numEliminatedPeak, zeroInit);
                if (result >= 0)
                {
                    // The count has been checked as non-negative, so the cast to uint keeps its
                    // value.
                    result = eot(&a->pdwAverageScanIndices, (uint)numAverageScanPoints, zeroInit);
                    if (result >= 0)
                    {
                        return result;
                    }
                }
            }
        }
        // Releases all parts, including those allocated before the failing step, and zeroes their
        // counts, so a failed call leaves no buffers behind. The Free helpers ignore null
        // pointers, so parts never reached are harmless to free.
        ReleaseCentroid(a);
        ReleaseProfile(a);
        FreeCentroid(&a->pEliminatedCentroidMass);
        FreeBytes(&a->pEliminatedCentroidData);
        a->dwEliminatedCentroidPeakNum = 0u;
        FreeUInts(&a->pdwAverageScanIndices);
        a->AverageScanPointsNum = 0;
        return result;
    }

    /// <summary>
    /// The first failing result of esg, esh or esi is returned; otherwise the method returns 0.
    /// </summary>
    internal unsafe static int AllocateCentroid(S_MASS_SPECTRUM* a, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool allocateHighPrecision, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        // Nothing is freed here on failure, so earlier arrays stay allocated. AllocateSpectrum
        // cleans them up, while Tool_AllocateMassCentroid returns the error as it is.
        int result = esg(&a->pCentroidMass, dwPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        result = esh(&a->pCentroidData, dwPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        uint highPrecisionPoints;
        // When high precision is not requested, esi is still called with zero points instead of
        // being skipped.
        if (!allocateHighPrecision)
        {
            highPrecisionPoints = 0u;
        }
        else
        {
            highPrecisionPoints = dwPoints;
        }
        result = esi(&a->pCentroidHighPrecisionMZ, highPrecisionPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        return 0;
    }

    /// <summary>
    /// Frees the three centroid arrays and zeroes the peak count. A second call only passes null
    /// pointers to CoTaskMemFree, which does nothing.
    /// </summary>
    internal unsafe static void ReleaseCentroid(S_MASS_SPECTRUM* a)
    {
        FreeCentroid(&a->pCentroidMass);
        FreeBytes(&a->pCentroidData);
        FreeHighPrecision(&a->pCentroidHighPrecisionMZ);
        a->CentroidPeakNum = 0u;
    }

    /// <summary>
    /// Works the same way as AllocateCentroid, for profile points. The first failing
    /// sub-allocation result is returned; otherwise 0 is returned.
    /// </summary>
    internal unsafe static int AllocateProfile(S_MASS_SPECTRUM* a, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool allocateHighPrecision, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        // Uses esm for the mass array, and the same esh and esi routines as AllocateCentroid for
        // the data and high-precision arrays.
        int result = esm(&a->pProfileMass, dwPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        result = esh(&a->pProfileData, dwPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        uint highPrecisionPoints;
        if (!allocateHighPrecision)
        {
            highPrecisionPoints = 0u;
        }
        else
        {
            highPrecisionPoints = dwPoints;
        }
        result = esi(&a->pProfileHighPrecisionMZ, highPrecisionPoints, zeroInit);
        if (result < 0)
        {
            return result;
        }
        return 0;
    }

    /// <summary>
    /// Mirror of ReleaseCentroid for the profile arrays and ProfilePointNum.
    /// </summary>
    internal unsafe static void ReleaseProfile(S_MASS_SPECTRUM* a)
    {
        FreeProfile(&a->pProfileMass);
        FreeBytes(&a->pProfileData);
        FreeHighPrecision(&a->pProfileHighPrecisionMZ);
        a->ProfilePointNum = 0u;
    }

    /// <summary>
    /// Unlike AllocateCentroid, this method undoes its own partial work: after a failure both
    /// eliminated arrays are freed and the count is zeroed.
    /// </summary>
    internal unsafe static int AllocateEliminatedCentroid(S_MASS_SPECTRUM* a, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        int result = esg(&a->pEliminatedCentroidMass, dwPoints, zeroInit);
        if (result >= 0)
        {
            result = esh(&a->pEliminatedCentroidData, dwPoints, zeroInit);
            if (result >= 0)
            {
                return result;
            }
        }
        FreeCentroid(&a->pEliminatedCentroidMass);
        FreeBytes(&a->pEliminatedCentroidData);
        a->dwEliminatedCentroidPeakNum = 0u;
        return result;
    }

    /// <summary>
    /// Performs the same release as the failure path of AllocateEliminatedCentroid.
    /// </summary>
    internal unsafe static void ReleaseEliminatedCentroid(S_MASS_SPECTRUM* a)
    {
        FreeCentroid(&a->pEliminatedCentroidMass);
        FreeBytes(&a->pEliminatedCentroidData);
        a->dwEliminatedCentroidPeakNum = 0u;
    }

    /// <summary>
    /// Calls the same eot routine that AllocateSpectrum uses, but leaves AverageScanPointsNum
    /// unchanged.
    /// </summary>
    internal unsafe static int AllocateAverageScanIndices(S_MASS_SPECTRUM* a, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        return eot(&a->pdwAverageScanIndices, dwPoints, zeroInit);
    }

    internal unsafe static void ReleaseAverageScanIndices(S_MASS_SPECTRUM* a)
    {
        FreeUInts(&a->pdwAverageScanIndices);
        a->AverageScanPointsNum = 0;
    }

    /// <summary>
    /// pCentroidExData is not touched by AllocateSpectrum or by its cleanup, so it is allocated and
    /// released only through this pair of methods.
    /// </summary>
    internal unsafe static int AllocateCentroidExData(S_MASS_SPECTRUM* a, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool zeroInit)
    {
        return esh(&a->pCentroidExData, dwPoints, zeroInit);
    }

    internal unsafe static void ReleaseCentroidExData(S_MASS_SPECTRUM* a)
    {
        FreeBytes(&a->pCentroidExData);
    }

    /// <summary>
    /// Allocates the formula and name strings, each zero-filled, with one element more than the
    /// given length.
    /// </summary>
    internal unsafe static int AllocateLibCompStrings(S_LIBCOMPINFO* a, int nLenCompForm, int nLenCompName)
    {
        uint dwElems;
        if (nLenCompForm <= 0)
        {
            dwElems = 0u;
        }
        else
        {
            // A length of 5, for example, asks for 6 elements; a zero or negative length asks for
            // 0.
            dwElems = (uint)(nLenCompForm + 1);
        }
        int result = esp(&a->pCompForm, dwElems, true);
        if (result < 0)
        {
            return result;
        }
        uint dwElems2;
        if (nLenCompName <= 0)
        {
            dwElems2 = 0u;
        }
        else
        {
            dwElems2 = (uint)(nLenCompName + 1);
        }
        // If this second allocation fails, the formula string from the first call stays allocated
        // and the error is returned.
        result = esp(&a->pCompName, dwElems2, true);
        if (result >= 0)
        {
            return 0;
        }
        return result;
    }

    /// <summary>
    /// Applies the same length-plus-one sizing as AllocateLibCompStrings to dst, and always asks
    /// for zero fill.
    /// </summary>
    internal unsafe static int AllocateString(l.__l2.gr* a, sbyte** dst, int len)
    {
        uint dwElems;
        if (len <= 0)
        {
            dwElems = 0u;
        }
        else
        {
            dwElems = (uint)(len + 1);
        }
        return esp(dst, dwElems, true);
    }

    /// <summary>
    /// Always clears the existing info first, so a null array or a size of zero leaves the spec
    /// with no info and returns 0.
    /// </summary>
    internal unsafe static int SetSpecSubtractInfo(S_MASS_SPEC* a, S_SPEC_SUBTRACT_INFO* pInfoArray, short infoArraySize)
    {
        ClearSpecSubtractInfo(a);
        int result = 0;
        if (pInfoArray != null && infoArraySize > 0)
        {
            result = eqh(a, pInfoArray, infoArraySize);
        }
        return result;
    }

    /// <summary>
    /// Reads the info pointer at byte offset 232 and its short count at offset 230, releases the
    /// entries with eqf, frees the block, and nulls the pointer. The count is zeroed even when no
    /// block was present.
    /// </summary>
    internal unsafe static void ClearSpecSubtractInfo(S_MASS_SPEC* a)
    {
        S_SPEC_SUBTRACT_INFO* info = *(S_SPEC_SUBTRACT_INFO**)((byte*)a + 232);
        if (info != null)
        {
            // The count is passed to eqf before the block is freed, because eqf works on the
            // entries inside it.
            eqf(info, *(short*)((byte*)a + 230));
            Module1.CoTaskMemFree((void*)info);
            *(S_SPEC_SUBTRACT_INFO**)((byte*)a + 232) = null;
        }
        *(short*)((byte*)a + 230) = 0;
    }

    /// <summary>
    /// Allocates centroid arrays in the spectrum embedded at byte offset 132 of the mass spec.
    /// </summary>
    internal unsafe static int Tool_AllocateMassCentroid(S_MASS_SPEC* pMassSpec, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool allocateHighPrecision)
    {
        if (pMassSpec == null)
        {
            return -2147024809;
        }
        if (dwPoints == 0u)
        {
            // A request for zero points is raised to one, so at least one element is always
            // requested.
            dwPoints = 1u;
        }
        // Zero fill is used only when the 32-bit value at byte offset 184 is zero.
        bool zeroInit = *(int*)((byte*)pMassSpec + 184) == 0;
        return AllocateCentroid((S_MASS_SPECTRUM*)((byte*)pMassSpec + 132), dwPoints, allocateHighPrecision, zeroInit);
    }

    internal unsafe static int Tool_AllocateMassProfile(S_MASS_SPEC* pMassSpec, uint dwPoints, [MarshalAs(UnmanagedType.U1)] bool allocateHighPrecision)
    {
        if (pMassSpec == null)
        {
            return -2147024809;
        }
        if (dwPoints == 0u)
        {
            dwPoints = 1u;
        }
        // The profile counterpart reads its fill flag from byte offset 188 instead.
        bool zeroInit = *(int*)((byte*)pMassSpec + 188) == 0;
        return AllocateProfile((S_MASS_SPECTRUM*)((byte*)pMassSpec + 132), dwPoints, allocateHighPrecision, zeroInit);
    }

    /// <summary>
    /// Returns 0 in every case, including a null pointer.
    /// </summary>
    internal unsafe static int Tool_ReleaseMassSpec(S_MASS_SPEC* pMassSpec)
    {
        if (pMassSpec == null)
        {
            return 0;
        }
        eqj(pMassSpec);
        return 0;
    }

    internal unsafe static int Tool_CopyMassSpec(S_MASS_SPEC* pMassSpec1, S_MASS_SPEC* pMassSpec2)
    {
        if (pMassSpec1 != null && pMassSpec2 != null)
        {
            // Both trailing flags are true, so the centroid and profile data are both requested.
            return eqg(pMassSpec1, pMassSpec2, true, true);
        }
        return -2147024809;
    }

    internal unsafe static int Tool_CopyMassSpecForReport(S_MASS_SPEC* pMassSpec1, S_MASS_SPEC* pMassSpec2, short nType)
    {
        if (pMassSpec1 != null && pMassSpec2 != null)
        {
            // Bit 0 of nType selects centroid data and bit 1 selects profile data: 3 selects both,
            // 2 selects profile only, and 0 selects neither.
            bool copyCentroidData = ((int)nType & 1) != 0;
            bool copyProfileData = (nType >> 1 & 1) != 0;
            return eqg(pMassSpec1, pMassSpec2, copyCentroidData, copyProfileData);
        }
        return -2147024809;
    }

    internal unsafe static int Tool_ReleaseSpecSubtractInfo(S_SPEC_SUBTRACT_INFO* pInfo, short nNum)
    {
        // Passes the arguments through with no null or count check.
        return eqf(pInfo, nNum);
    }

    /// <summary>
    /// Allocates a centroid-only spectrum with zero fill. The profile arrays get 0 points and no
    /// high-precision arrays are made.
    /// </summary>
    internal unsafe static int Tool_AllocateMassSpectrum(S_MASS_SPECTRUM* pMassSpectrum, uint dwPeakNum, uint dwEliminatedPeakNum, int lAverageScanPoints)
    {
        if (pMassSpectrum == null)
        {
            return -2147024809;
        }
        // A request for zero peaks is raised to one.
        if (dwPeakNum == 0u)
        {
            dwPeakNum = 1u;
        }
        return AllocateSpectrum(pMassSpectrum, dwPeakNum, 0u, false, dwEliminatedPeakNum, lAverageScanPoints, true);
    }

    internal unsafe static int Tool_ReleaseMassSpectrum(S_MASS_SPECTRUM* pMassSpectrum)
    {
        if (pMassSpectrum == null)
        {
            return -2147024809;
        }
        // Returns 0 whatever epx does.
        epx(pMassSpectrum);
        return 0;
    }

    internal unsafe static int Tool_CopyMassSpectrum(S_MASS_SPECTRUM* pDst, S_MASS_SPECTRUM* pSrc)
    {
        // A null argument returns 0 without copying, unlike the other Tool_ copies, which return a
        // negative code.
        if (pDst != null && pSrc != null)
        {
            return epg(pDst, pSrc, true, false);
        }
        return 0;
    }

    /// <summary>
    /// A null pointer returns a negative code; otherwise AllocateLibCompStrings does the work.
    /// </summary>
    internal unsafe static int Tool_AllocateLibCompInfo(S_LIBCOMPINFO* pInfo, int nLenCompForm, int nLenCompName)
    {
        if (pInfo == null)
        {
            return -2147024809;
        }
        return AllocateLibCompStrings(pInfo, nLenCompForm, nLenCompName);
    }

    internal unsafe static int Tool_ReleaseLibCompInfo(S_LIBCOMPINFO* pInfo)
    {
        if (pInfo == null)
        {
            return -2147024809;
        }
        eqa(pInfo);
        return 0;
    }

    /// <summary>
    /// Returns quietly when either pointer is null, because this method has no result code.
    /// </summary>
    internal unsafe static void Tool_CopyLibCompInfo(S_LIBCOMPINFO* pDst, S_LIBCOMPINFO* pSrc)
    {
        if (pDst == null || pSrc == null)
        {
            return;
        }
        eqb(pDst, pSrc);
    }

    internal unsafe static int Tool_OmegaToQ(double dOmega, double* dpQ)
    {
        // Beta is omega times 4E-06, so the accepted omega range is 0 to 250000; an omega of
        // 100000 gives beta 0.4.
        double dBeta = dOmega * 2E-06 * 2.0;
        if (CheckBeta(dBeta) == 0)
        {
            return -2147024809;
        }
        // The beta range is checked before the output pointer, so an out-of-range omega returns
        // the argument error even when dpQ is null.
        if (dpQ == null)
        {
            return -2147467261;
        }
        // Uses a tolerance of 1E-16 and at most 100 passes. Beta2Q's result is not checked, and 0
        // is returned afterwards.
        Beta2Q(dBeta, dpQ, 1E-16, 100u);
        return 0;
    }

    /// <summary>
    /// The same constant that Beta2Q0 multiplies by, so Beta2Q0(1.0) equals this value.
    /// </summary>
    internal static double Tool_MaximumOfQ()
    {
        return 0.9080463337345775;
    }

    /// <summary>
    /// Accepts beta in the closed range 0 to 1. A NaN also passes, because both comparisons are
    /// false for NaN.
    /// </summary>
    internal static int CheckBeta(double dBeta)
    {
        int result;
        if (!(dBeta < 0.0) && !(1.0 < dBeta))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Scales beta linearly by the Tool_MaximumOfQ constant.
    /// </summary>
    internal static double Beta2Q0(double dBeta)
    {
        return dBeta * 0.9080463337345775;
    }

    /// <summary>
    /// Finds beta from q by fixed-point iteration. Starting from beta 1, each pass sums two
    /// truncated continued fractions of depth uiDepth and takes the square root of the sum. It
    /// returns 1 when successive betas differ by less than dDBeta, and 0 when uiMaxLoop passes end
    /// first.
    /// </summary>
    internal unsafe static int Q2Beta(double dQ, double* dpBeta, double dDBeta, uint uiDepth, uint uiMaxLoop)
    {
        double qSquared = dQ * dQ;
        double beta = 1.0;
        uint loopCount = 0u;
        if (0u < uiMaxLoop)
        {
            // The outermost terms are beta plus and minus twice the depth. Each inner step moves
            // both terms 2 closer to beta, so the last step evaluates beta plus 2 and beta minus
            // 2.
            double doubledDepth = uiDepth * 2.0;
            while (true)
            {
                double upperFraction = 0.0;
                double lowerFraction = 0.0;
                double previousBeta = beta;
                uint depth = uiDepth;
                double upperTerm = doubledDepth + beta;
                double lowerTerm = beta - doubledDepth;
                if (0u < uiDepth)
                {
                    do
                    {
                        // Each fraction folds the deeper one into its denominator: q squared over
                        // term squared minus the deeper fraction. With depth 1 this is just q
                        // squared over (beta plus or minus 2) squared.
                        upperFraction = qSquared / (upperTerm * upperTerm - upperFraction);
                        lowerFraction = qSquared / (lowerTerm * lowerTerm - lowerFraction);
                        upperTerm -= 2.0;
                        lowerTerm += 2.0;
                        depth -= 1u;
                    }
                    while (depth > 0u);
                }
                // Worked case with q 0: both fractions are 0, so beta becomes 0. The first pass
                // differs from 1 by 1 and continues; the second gives 0 again and stops with a
                // loop count of 1.
                beta = Math.Sqrt(lowerFraction + upperFraction);
                // The convergence test runs before the counter is incremented, so a pass that
                // converges never counts toward the limit.
                if (Math.Abs(beta - previousBeta) < dDBeta)
                {
                    break;
                }
                loopCount += 1u;
                if (loopCount >= uiMaxLoop)
                {
                    break;
                }
            }
        }
        *dpBeta = beta;
        // The count reaches uiMaxLoop only when the limit ended the loop. With uiMaxLoop 0 no pass
        // runs, beta stays 1, and the method returns 1.
        if (loopCount == uiMaxLoop && uiMaxLoop != 0u)
        {
            return 0;
        }
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Tool_IsExistHighPrecisionSpectrum(S_MASS_SPECTRUM* pMassSpectrum)
    {
        // True when either the centroid or the profile check succeeds; a null spectrum gives
        // false.
        return pMassSpectrum != null && (Module1.Tool_IsExistHighPrecisionSpectrum_Centroid(pMassSpectrum) || Module1.Tool_IsExistHighPrecisionSpectrum_Profile(pMassSpectrum));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Tool_IsExistHighPrecisionSpectrum_Centroid(S_MASS_SPECTRUM* pMassSpectrum)
    {
        int result;
        if (pMassSpectrum == null)
        {
            result = 0;
        }
        else
        {
            int hasData;
            // The centroid result depends only on whether the 32-bit value at byte offset 88 is
            // nonzero.
            if (0 == *(int*)((byte*)pMassSpectrum + 88))
            {
                hasData = 0;
            }
            else
            {
                hasData = 1;
            }
            result = hasData;
        }
        return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool Tool_IsExistHighPrecisionSpectrum_Profile(S_MASS_SPECTRUM* pMassSpectrum)
    {
        int result;
        if (pMassSpectrum == null)
        {
            result = 0;
        }
        else
        {
            int hasData;
            // The profile check reads byte offset 92 in the same way.
            if (0 == *(int*)((byte*)pMassSpectrum + 92))
            {
                hasData = 0;
            }
            else
            {
                hasData = 1;
            }
            result = hasData;
        }
        return result != 0;
    }

    /// <summary>
    /// Sets the word at offset 4 to the word at offset 0, so the size becomes zero while the
    /// capacity is kept.
    /// </summary>
    internal unsafe static void IntVectorClear(std.tu* a)
    {
        *(int*)((byte*)a + 4) = *(int*)a;
    }

    internal unsafe static void IntVectorReserve(std.tu* a, uint _Newcapacity)
    {
        // Capacity is (word at offset 8 minus word at offset 0) shifted right by 2. Nothing
        // happens unless the request exceeds it.
        if (_Newcapacity > (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 2))
        {
            if (_Newcapacity > 1073741823u)
            {
                // Requests above 1073741823 elements call eqv first; era is then called with the
                // requested capacity.
                Module1.eqv();
            }
            era(a, _Newcapacity);
        }
    }

    internal unsafe static void IntVectorPushBack(std.tu* a, int* _Val)
    {
        Module1.eqo(a, _Val);
    }

    internal unsafe static int** IntVectorLast(std.tv* a)
    {
        return (int**)((byte*)a + 4);
    }

    internal unsafe static int** IntVectorFirst(std.tv* a)
    {
        return (int**)a;
    }

    internal unsafe static std.tw* IntVectorAllocator(std.tv* a)
    {
        return (std.tw*)a;
    }

    internal unsafe static void IntVectorValueDestroy(std.tv* a)
    {
    }

    internal unsafe static void IntVectorDestroy(std.tu* a, int* _First, int* _Last)
    {
    }

    internal unsafe static void IntVectorOrphanRange(std.tu* a, int* _First, int* _Last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IntVectorHasUnusedCapacity(std.tu* a)
    {
        // True when the word at offset 8 differs from the word at offset 4, which means at least
        // one slot remains before the end.
        return *(int*)((byte*)a + 8) != *(int*)((byte*)a + 4);
    }

    internal unsafe static uint IntVectorCapacity(std.tu* a)
    {
        // For example, words 0x1000 at offset 0 and 0x1020 at offset 8 give a capacity of 8 ints.
        return (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 2);
    }

    /// <summary>
    /// 1073741823 is the largest count whose byte size, the count times 4, still fits in a uint.
    /// </summary>
    internal unsafe static uint IntVectorMaxSize(std.tu* a)
    {
        return 1073741823u;
    }

    internal unsafe static std.tw* IntPairAllocator(std.tx* a)
    {
        return (std.tw*)a;
    }

    internal unsafe static uint IntAllocatorMaxSize(std.tw* allocator)
    {
        return 1073741823u;
    }

    internal unsafe static int** IntVectorEnd(std.tv* a)
    {
        return (int**)((byte*)a + 8);
    }

    internal unsafe static int** IntVectorLastConst(std.tv* a)
    {
        return (int**)((byte*)a + 4);
    }

    internal unsafe static int** IntVectorFirstConst(std.tv* a)
    {
        return (int**)a;
    }

    internal unsafe static std.tz* IntVectorValue(std.tv* a)
    {
        return (std.tz*)a;
    }

    internal unsafe static std.tw* IntVectorAllocatorConst(std.tv* a)
    {
        return (std.tw*)a;
    }

    internal unsafe static void IntVectorMove(std.tu* a, int* _First, int* _Last, int* _Dest)
    {
        Module1.MoveInts(_First, _Last, _Dest, (std.tw*)a);
    }

    internal unsafe static uint IntVectorSize(std.tu* a)
    {
        // For example, words 0x1000 at offset 0 and 0x1010 at offset 4 give a size of 4.
        return (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 2);
    }

    internal unsafe static int* AllocateInts(std.tw* a, uint _Count)
    {
        uint byteCount = _Count << 2;
        void* result;
        if (1073741823u < _Count)
        {
            byteCount = uint.MaxValue;
        }
        else if (byteCount < 4096u)
        {
            if (byteCount == 0u)
            {
                result = null;
            }
            else
            {
                result = @new(byteCount);
            }
            return (int*)result;
        }
        result = daf(byteCount);
        return (int*)result;
    }

    internal unsafe static std.tz* IntPairValue(std.tx* a)
    {
        return (std.tz*)a;
    }

    internal unsafe static std.tw* IntPairAllocatorConst(std.tx* a)
    {
        return (std.tw*)a;
    }

    internal unsafe static int** IntVectorEndConst(std.tv* a)
    {
        return (int**)((byte*)a + 8);
    }

    internal unsafe static std.tz* IntVectorValueConst(std.tv* a)
    {
        return (std.tz*)a;
    }

    internal unsafe static void IntVectorMoveTagged(std.tu* a, int* _First, int* _Last, int* _Dest, std.cb tag)
    {
        Module1.MoveInts(_First, _Last, _Dest, (std.tw*)a);
    }

    internal unsafe static std.tz* IntPairValueConst(std.tx* a)
    {
        return (std.tz*)a;
    }

    internal unsafe static stdext.fj* InitUIntIterator(stdext.fj* a, uint* _It)
    {
        *(uint**)a = _It;
        return a;
    }

    internal unsafe static int UIntDistance(uint** _First, uint** _Last)
    {
        // Byte difference divided by 4: pointers 16 bytes apart are 4 elements apart.
        return (int)((byte*)*_Last - (byte*)*_First) >> 2;
    }

    internal unsafe static uint* UncheckedUIntIterator(stdext.fj* _It, int unused)
    {
        return *(uint**)_It;
    }

    internal unsafe static stdext.fk* InitCentroidIterator(stdext.fk* a, S_MASS_CENTROID* _It)
    {
        *(S_MASS_CENTROID**)a = _It;
        return a;
    }

    internal unsafe static int CentroidDistance(S_MASS_CENTROID** _First, S_MASS_CENTROID** _Last)
    {
        // Centroid elements are 12 bytes apart, so pointers 36 bytes apart give 3.
        return (int)((byte*)*_Last - (byte*)*_First) / 12;
    }

    internal unsafe static S_MASS_CENTROID* UncheckedCentroidIterator(stdext.fk* _It, int unused)
    {
        return *(S_MASS_CENTROID**)_It;
    }

    internal unsafe static stdext.fl* InitByteIterator(stdext.fl* a, byte* _It)
    {
        *(byte**)a = _It;
        return a;
    }

    internal unsafe static int ByteDistance(byte** _First, byte** _Last)
    {
        // Returns the raw difference of the two pointer values, read as 32-bit words; for bytes
        // this is the element count.
        return (int)(*(int*)_Last - (int)(*(int*)_First));
    }

    internal unsafe static byte* UncheckedByteIterator(stdext.fl* _It, int unused)
    {
        return *(byte**)_It;
    }

    internal unsafe static stdext.fm* InitHighPrecisionIterator(stdext.fm* a, S_MASS_HIGHPRECISION_MZ* _It)
    {
        *(S_MASS_HIGHPRECISION_MZ**)a = _It;
        return a;
    }

    internal unsafe static int HighPrecisionDistance(S_MASS_HIGHPRECISION_MZ** _First, S_MASS_HIGHPRECISION_MZ** _Last)
    {
        // High-precision elements are 8 bytes wide, so the shift by 3 divides by 8.
        return (int)((byte*)*_Last - (byte*)*_First) >> 3;
    }

    internal unsafe static S_MASS_HIGHPRECISION_MZ* UncheckedHighPrecisionIterator(stdext.fm* _It, int unused)
    {
        return *(S_MASS_HIGHPRECISION_MZ**)_It;
    }

    internal unsafe static stdext.fn* InitProfileIterator(stdext.fn* a, S_MASS_PROFILE* _It)
    {
        *(S_MASS_PROFILE**)a = _It;
        return a;
    }

    internal unsafe static int ProfileDistance(S_MASS_PROFILE** _First, S_MASS_PROFILE** _Last)
    {
        // Profile elements are also 8 bytes wide.
        return (int)((byte*)*_Last - (byte*)*_First) >> 3;
    }

    internal unsafe static S_MASS_PROFILE* UncheckedProfileIterator(stdext.fn* _It, int unused)
    {
        return *(S_MASS_PROFILE**)_It;
    }

    /// <summary>
    /// Ignores a null holder. Otherwise it frees the stored pointer, read as a 32-bit word, and
    /// then zeroes it, so a later call only frees null. FreeBytes, FreeHighPrecision, FreeProfile
    /// and FreeUInts repeat this pattern.
    /// </summary>
    internal unsafe static void FreeCentroid(S_MASS_CENTROID** p)
    {
        if (p == null)
        {
            return;
        }
        Module1.CoTaskMemFree((void*)(*(int*)p));
        *(int*)p = default(int);
    }

    internal unsafe static void FreeBytes(byte** p)
    {
        if (p == null)
        {
            return;
        }
        Module1.CoTaskMemFree((void*)(*(int*)p));
        *(int*)p = default(int);
    }

    internal unsafe static void FreeHighPrecision(S_MASS_HIGHPRECISION_MZ** p)
    {
        if (p == null)
        {
            return;
        }
        Module1.CoTaskMemFree((void*)(*(int*)p));
        *(int*)p = default(int);
    }

    internal unsafe static void FreeProfile(S_MASS_PROFILE** p)
    {
        if (p == null)
        {
            return;
        }
        Module1.CoTaskMemFree((void*)(*(int*)p));
        *(int*)p = default(int);
    }

    internal unsafe static void FreeUInts(uint** p)
    {
        if (p == null)
        {
            return;
        }
        Module1.CoTaskMemFree((void*)(*(int*)p));
        *(int*)p = default(int);
    }

    internal unsafe static int* ForwardInt(int* _Arg)
    {
        return _Arg;
    }

    internal unsafe static int* UnfancyInt(int* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one int from a into the slot at _Ptr; the allocator argument is not read.
    /// </summary>
    internal unsafe static void ConstructInt(std.tw* allocator, int* _Ptr, int* a)
    {
        *(int*)_Ptr = *(int*)a;
    }

    internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.tw* _Al)
    {
    }

    /// <summary>
    /// Uses memmove, so overlapping source and destination ranges copy correctly. Returns the end
    /// of the destination range, for example _Dest plus 12 bytes for 3 ints.
    /// </summary>
    internal unsafe static int* MoveInts(int* _First, int* _Last, int* _Dest, std.tw* _Al)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        Module1.memmove((void*)_Dest, (void*)_First, byteCount);
        return (int*)((byte*)_Dest + byteCount);
    }

    internal unsafe static int IntDistance(int** _First, int** _Last)
    {
        return (int)((byte*)*_Last - (byte*)*_First) >> 2;
    }

    internal unsafe static S_MASS_PROFILE* ProfileIteratorBase(stdext.fn* a)
    {
        return *(S_MASS_PROFILE**)a;
    }

    internal unsafe static stdext.fn* AssignProfileIterator(stdext.fn* a, S_MASS_PROFILE* _Src)
    {
        *(S_MASS_PROFILE**)a = _Src;
        return a;
    }

    internal unsafe static S_MASS_HIGHPRECISION_MZ* HighPrecisionIteratorBase(stdext.fm* a)
    {
        return *(S_MASS_HIGHPRECISION_MZ**)a;
    }

    internal unsafe static stdext.fm* AssignHighPrecisionIterator(stdext.fm* a, S_MASS_HIGHPRECISION_MZ* _Src)
    {
        *(S_MASS_HIGHPRECISION_MZ**)a = _Src;
        return a;
    }

    internal unsafe static byte* ByteIteratorBase(stdext.fl* a)
    {
        return *(byte**)a;
    }

    internal unsafe static stdext.fl* AssignByteIterator(stdext.fl* a, byte* _Src)
    {
        *(byte**)a = _Src;
        return a;
    }

    internal unsafe static S_MASS_CENTROID* CentroidIteratorBase(stdext.fk* a)
    {
        return *(S_MASS_CENTROID**)a;
    }

    internal unsafe static stdext.fk* AssignCentroidIterator(stdext.fk* a, S_MASS_CENTROID* _Src)
    {
        *(S_MASS_CENTROID**)a = _Src;
        return a;
    }

    internal unsafe static uint* UIntIteratorBase(stdext.fj* a)
    {
        return *(uint**)a;
    }

    internal unsafe static stdext.fj* AssignUIntIterator(stdext.fj* a, uint* _Src)
    {
        *(uint**)a = _Src;
        return a;
    }

    /// <summary>
    /// Grows capacity by half again, or to the requested size when that is larger. For example,
    /// capacity 10 grows to 15 for a request of 12 and to 20 for a request of 20.
    /// </summary>
    internal unsafe static uint IntVectorGrowTo(std.tu* a, uint _Newsize)
    {
        uint capacity = (uint)(*(int*)((byte*)a + 8) - *(int*)a >> 2);
        uint halfCapacity = capacity >> 1;
        uint result;
        // This guard keeps capacity plus half below 1073741823. Past that point the requested size
        // is returned as it is.
        if (capacity <= 1073741823u - halfCapacity)
        {
            uint grown = halfCapacity + capacity;
            uint newCapacity;
            if (grown < _Newsize)
            {
                newCapacity = _Newsize;
            }
            else
            {
                newCapacity = grown;
            }
            result = newCapacity;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    internal unsafe static int* IntVectorUncheckedMove(std.tu* a, int* _First, int* _Last, int* _Dest)
    {
        return Module1.MoveInts(_First, _Last, _Dest, (std.tw*)a);
    }

    internal unsafe static void VerifyUIntRange(uint** _First, uint** _Last)
    {
    }

    internal unsafe static uint* UnfancyUInt(uint* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static int UIntDistanceTagged(uint** _First, uint** _Last, std.random_access_iterator_tag tag)
    {
        return (int)((byte*)*_Last - (byte*)*_First) >> 2;
    }

    /// <summary>
    /// Same memmove-based copy as MoveInts, applied to uint elements.
    /// </summary>
    internal unsafe static uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        Module1.memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((byte*)_Dest + byteCount);
    }

    /// <summary>
    /// Stores the raw pointer back into the iterator wrapper as a 32-bit word; the other Rewrap
    /// methods do the same.
    /// </summary>
    internal unsafe static void RewrapUIntIterator(stdext.fj* _It, uint** _UIt)
    {
        *(int*)_It = *(int*)_UIt;
    }

    internal unsafe static void VerifyCentroidRange(S_MASS_CENTROID** _First, S_MASS_CENTROID** _Last)
    {
    }

    internal unsafe static S_MASS_CENTROID* UnfancyCentroid(S_MASS_CENTROID* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static int CentroidDistanceTagged(S_MASS_CENTROID** _First, S_MASS_CENTROID** _Last, std.random_access_iterator_tag tag)
    {
        return (int)((byte*)*_Last - (byte*)*_First) / 12;
    }

    /// <summary>
    /// The byte count comes from the pointer difference, so it is already a multiple of the 12-byte
    /// element size.
    /// </summary>
    internal unsafe static S_MASS_CENTROID* CopyCentroids(S_MASS_CENTROID* _First, S_MASS_CENTROID* _Last, S_MASS_CENTROID* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        Module1.memmove((void*)_Dest, (void*)_First, byteCount);
        return (S_MASS_CENTROID*)((byte*)_Dest + byteCount);
    }

    internal unsafe static void RewrapCentroidIterator(stdext.fk* _It, S_MASS_CENTROID** _UIt)
    {
        *(int*)_It = *(int*)_UIt;
    }

    internal unsafe static void VerifyByteRange(byte** _First, byte** _Last)
    {
    }

    internal unsafe static byte* UnfancyByte(byte* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static int ByteDistanceTagged(byte** _First, byte** _Last, std.random_access_iterator_tag tag)
    {
        return (int)(*(int*)_Last - (int)(*(int*)_First));
    }

    internal unsafe static byte* CopyBytes(byte* _First, byte* _Last, byte* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        Module1.memmove((void*)_Dest, (void*)_First, byteCount);
        // The returned end pointer needs no cast because _Dest is already a byte pointer.
        return _Dest + byteCount;
    }

    internal unsafe static void RewrapByteIterator(stdext.fl* _It, byte** _UIt)
    {
        *(int*)_It = *(int*)_UIt;
    }

    internal unsafe static void VerifyHighPrecisionRange(S_MASS_HIGHPRECISION_MZ** _First, S_MASS_HIGHPRECISION_MZ** _Last)
    {
    }

    internal unsafe static S_MASS_HIGHPRECISION_MZ* UnfancyHighPrecision(S_MASS_HIGHPRECISION_MZ* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static int HighPrecisionDistanceTagged(S_MASS_HIGHPRECISION_MZ** _First, S_MASS_HIGHPRECISION_MZ** _Last, std.random_access_iterator_tag tag)
    {
        return (int)((byte*)*_Last - (byte*)*_First) >> 3;
    }

    /// <summary>
    /// Copies 8-byte high-precision elements with memmove and returns the end of the destination
    /// range.
    /// </summary>
    internal unsafe static S_MASS_HIGHPRECISION_MZ* CopyHighPrecision(S_MASS_HIGHPRECISION_MZ* _First, S_MASS_HIGHPRECISION_MZ* _Last, S_MASS_HIGHPRECISION_MZ* _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        Module1.memmove((void*)_Dest, (void*)_First, byteCount);
        return (S_MASS_HIGHPRECISION_MZ*)((byte*)_Dest + byteCount);
    }

    internal unsafe static void RewrapHighPrecisionIterator(stdext.fm* _It, S_MASS_HIGHPRECISION_MZ** _UIt)
    {
        *(int*)_It = *(int*)_UIt;
    }

    internal unsafe static void VerifyProfileRange(S_MASS_PROFILE** _First, S_MASS_PROFILE** _Last)
    {
    }

    /// <summary>
    /// Returns the pointer unchanged; the other Unfancy methods do the same for their element
    /// types.
    /// </summary>
    internal unsafe static S_MASS_PROFILE* UnfancyProfile(S_MASS_PROFILE* _Ptr)
    {
        return _Ptr;
    }
}
