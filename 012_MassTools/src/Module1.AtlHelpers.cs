/*
 * Low-level helpers that work on native structures through raw pointers, reading and writing
 * 32-bit fields at fixed byte offsets, alongside instrument calculation routines. The structure
 * helpers copy, move, attach and detach BSTRs, VARIANTs, handles, registry keys and small buffers.
 * The move-style helpers clear the source, so only one wrapper keeps the resource. Failed copies
 * pass an HRESULT-style code to dam. The Tool_ routines turn ion-ratio tolerances, mass ranges and
 * periods into windows, scan speeds and repeat counts, and the property wrappers reduce a
 * Tool_SetProperty or Tool_GetProperty result to 1 when it is non-negative and 0 otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ATL;
using RalveBex.Data;


internal partial class Module1
{
	/// <summary>
	/// Copy-constructs a BSTR holder by duplicating the source string through fpw, so the two
	/// holders never share one allocation.
	/// </summary>
	[SpecialName]
	internal unsafe static CComBSTR* fpv(CComBSTR* pThis, CComBSTR* src)
	{
		ushort* copy = fpw(src);
		*(int*)pThis = (int)copy;
		// A null copy is only a failure when the source held a string; copying an empty (null)
		// source leaves pThis null without an error.
		if (*(int*)src != 0 && copy == null)
		{
			dam(-2147024882);
		}
		return pThis;
	}

	/// <summary>
	/// Duplicates the held BSTR using its byte length rather than a character scan, so embedded
	/// nulls and an odd trailing byte are kept; a null source returns null without allocating.
	/// </summary>
	internal unsafe static ushort* fpw(CComBSTR* pThis)
	{
		uint str = (uint)(*(int*)pThis);
		if (str == 0)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)str, SysStringByteLen((ushort*)str));
	}

	/// <summary>
	/// True when no BSTR is held, that is, when the pointer at offset 0 is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static global::System.Boolean fpx(CComBSTR* pThis)
	{
		return *(int*)pThis == 0;
	}

	/// <summary>
	/// The type tag is set to 0 before VariantCopy because VariantCopy clears the destination
	/// first, and an uninitialised destination would be cleared as if it held data.
	/// </summary>
	[SpecialName]
	internal unsafe static CComVariant* frd(CComVariant* pThis, CComVariant* varSrc)
	{
		*(short*)pThis = 0;
		int hr = VariantCopy((tagVARIANT*)pThis, (tagVARIANT*)varSrc);
		// On failure the destination is left with type tag 10 and the HRESULT in its value field
		// at offset 8, and then hr is passed to dam.
		if (hr < 0)
		{
			*(short*)pThis = 10;
			*(int*)((nint)pThis + 8) = hr;
			dam(hr);
		}
		return pThis;
	}

	/// <summary>
	/// Unlike frf, this returns VariantCopy's HRESULT to the caller and leaves the destination as
	/// VariantCopy left it.
	/// </summary>
	internal unsafe static int fre(CComVariant* pThis, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)pThis, pSrc);
	}

	internal unsafe static void frf(CComVariant* pThis, tagVARIANT* pSrc)
	{
		int hr = VariantCopy((tagVARIANT*)pThis, pSrc);
		if (hr < 0)
		{
			*(short*)pThis = 10;
			*(int*)((nint)pThis + 8) = hr;
			dam(hr);
		}
	}

	/// <summary>
	/// Sets the int at offset 12 to 2 and zeroes every other field, so the shared empty-string
	/// block starts with no manager and no length.
	/// </summary>
	internal unsafe static CNilStringData* frh(CNilStringData* pThis)
	{
		*(int*)pThis = 0;
		*(int*)((nint)pThis + 12) = 2;
		*(int*)((nint)pThis + 4) = 0;
		*(int*)((nint)pThis + 8) = 0;
		*(short*)((nint)pThis + 16) = 0;
		*(short*)((nint)pThis + 18) = 0;
		return pThis;
	}

	internal unsafe static void fri(CNilStringData* pThis, IAtlStringMgr* pMgr)
	{
		*(int*)pThis = (int)pMgr;
	}

	[SpecialName]
	internal unsafe static CFileTimeSpan* frj(CFileTimeSpan* pThis, CFileTimeSpan* span)
	{
		*(long*)pThis = *(long*)span;
		return pThis;
	}

	/// <summary>
	/// Only calls gcl on the field at offset 20 of pThis; nothing is read from arSrc.
	/// </summary>
	[SpecialName]
	internal unsafe static CArchive* frk(CArchive* pThis, CArchive* arSrc)
	{
		gcl((qx*)((nint)pThis + 20));
		return pThis;
	}

	[SpecialName]
	internal unsafe static CDumpContext* frl(CDumpContext* pThis, CDumpContext* dcSrc)
	{
		return pThis;
	}

	/// <summary>
	/// Move constructor: the handle is taken from h and h is zeroed, so only pThis owns it
	/// afterwards.
	/// </summary>
	[SpecialName]
	internal unsafe static CHandle* frm(CHandle* pThis, CHandle* h)
	{
		int handle = *(int*)h;
		*(int*)h = 0;
		*(int*)pThis = handle;
		return pThis;
	}

	internal unsafe static void frn(CHandle* pThis, void* h)
	{
		*(int*)pThis = (int)h;
	}

	/// <summary>
	/// Detaches the handle: the caller receives it and the holder is zeroed, so the holder no
	/// longer refers to it.
	/// </summary>
	internal unsafe static void* fro(CHandle* pThis)
	{
		int handle = *(int*)pThis;
		*(int*)pThis = 0;
		return unchecked((void*)handle);
	}

	internal unsafe static CAtlReleaseManagedClassFactories* fry(CAtlReleaseManagedClassFactories* pThis)
	{
		return pThis;
	}

	/// <summary>
	/// Registers fsb with _atexit_m so that it runs during the exit sequence.
	/// </summary>
	internal unsafe static void fsa()
	{
		_atexit_m(&fsb);
	}

	/// <summary>
	/// Moves all three fields (key handle, the value at offset 4, the transaction manager pointer
	/// at offset 8) from key into pThis and zeroes each one in the source.
	/// </summary>
	[SpecialName]
	internal unsafe static CRegKey* fsc(CRegKey* pThis, CRegKey* key)
	{
		HKEY__* keyHandle = (HKEY__*)(*(int*)key);
		*(int*)key = 0;
		int samWow64 = *(int*)((nint)key + 4);
		*(int*)((nint)key + 4) = 0;
		CAtlTransactionManager* transactionManager = (CAtlTransactionManager*)(*(int*)((nint)key + 8));
		*(int*)((nint)key + 8) = 0;
		*(int*)pThis = (int)keyHandle;
		*(int*)((nint)pThis + 4) = samWow64;
		*(int*)((nint)pThis + 8) = (int)transactionManager;
		return pThis;
	}

	/// <summary>
	/// Detaches the key handle and clears the other two fields as well, so the holder is fully
	/// reset and the handle is returned to the caller.
	/// </summary>
	internal unsafe static HKEY__* fsd(CRegKey* pThis)
	{
		int keyHandle = *(int*)pThis;
		*(int*)pThis = 0;
		*(int*)((nint)pThis + 4) = 0;
		*(int*)((nint)pThis + 8) = 0;
		return unchecked((HKEY__*)keyHandle);
	}

	/// <summary>
	/// Attaches hKey and resets the fields at offsets 4 and 8 to zero.
	/// </summary>
	internal unsafe static void fse(CRegKey* pThis, HKEY__* hKey)
	{
		*(int*)pThis = (int)hKey;
		*(int*)((nint)pThis + 4) = 0;
		*(int*)((nint)pThis + 8) = 0;
	}

	/// <summary>
	/// The first int must equal 44 as a size check; a null pointer or any other size returns the
	/// failure code before anything is written.
	/// </summary>
	internal unsafe static int fsg(_ATL_WIN_MODULE70* pWinModule)
	{
		if (pWinModule == null || *(int*)pWinModule != 44)
		{
			return -2147024809;
		}

		*(int*)((nint)pWinModule + 28) = 0;
		// Clears the int at offset 28, then returns whatever fpi reports for the critical section
		// embedded at offset 4.
		return fpi((CComCriticalSection*)((nint)pWinModule + 4));
	}

	/// <summary>
	/// Returns the object pointer as the interface pointer, so the interface is expected to sit at
	/// offset 0.
	/// </summary>
	internal unsafe static IAtlStringMgr* fsn(CAtlStringMgr* pThis)
	{
		return unchecked((IAtlStringMgr*)pThis);
	}

	internal unsafe static void fso()
	{
	}

	internal unsafe static void fsr(CAtlStringMgr* pThis)
	{
	}

	/// <summary>
	/// Constructing the static initializer only runs fsi; fst does the same for callers that need
	/// no object.
	/// </summary>
	internal unsafe static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* fss(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* pThis)
	{
		fsi();
		return pThis;
	}

	internal unsafe static void fst()
	{
		fsi();
	}

	internal unsafe static void fsw(std.exception_ptr* pThis)
	{
		__ExceptionPtrDestroy(pThis);
	}

	/// <summary>
	/// Copy assignment is delegated entirely to __ExceptionPtrCopy.
	/// </summary>
	[SpecialName]
	internal unsafe static std.exception_ptr* fsx(std.exception_ptr* pThis, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(pThis, _Rhs);
		return pThis;
	}

	/// <summary>
	/// Assignment ignores other and clears the first field of pThis, so nothing from the other
	/// container is carried over.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Container_base12* fsy(std._Container_base12* pThis, std._Container_base12* other)
	{
		*(int*)pThis = 0;
		return pThis;
	}

	/// <summary>
	/// Copies the parent's first field into the iterator; with a null parent the iterator is left
	/// unchanged.
	/// </summary>
	internal unsafe static void ftb(std._Iterator_base12* pThis, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)pThis = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.anv* ftc(std.anv* pThis, std.anv* other)
	{
		return pThis;
	}

	/// <summary>
	/// Returns a pointer to the 2-byte element nIndex of the buffer at offset 0, bounded by the
	/// count at offset 4. With count 5, index 4 gives buffer+8, while index 5 or -1 calls fpf and
	/// returns null.
	/// </summary>
	internal unsafe static ushort* ftg(aqg* pThis, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((nint)pThis + 4))
		{
			return (ushort*)(nIndex * 2 + *(int*)pThis);
		}
		fpf(3221225612u, 1u);
		return null;
	}

	/// <summary>
	/// Frees the buffer only when one is held, then zeroes the count and the field at offset 8 in
	/// every case, so calling it twice is harmless.
	/// </summary>
	internal unsafe static void fth(aqg* pThis)
	{
		uint buffer = (uint)(*(int*)pThis);
		if (buffer != 0)
		{
			free((void*)buffer);
			*(int*)pThis = 0;
		}
		*(int*)((nint)pThis + 4) = 0;
		*(int*)((nint)pThis + 8) = 0;
	}

	internal unsafe static int fti(aqg* pThis)
	{
		return *(int*)((nint)pThis + 4);
	}

	internal unsafe static aqg* ftj(aqg* pThis)
	{
		*(int*)pThis = 0;
		*(int*)((nint)pThis + 4) = 0;
		*(int*)((nint)pThis + 8) = 0;
		return pThis;
	}

	/// <summary>
	/// Unsigned add with an overflow check: the sum is only written on success. With tLeft
	/// 4294967290 and tRight 10, MaxValue minus tLeft is 5, which is below 10, so the error code is
	/// returned and ptResult is untouched.
	/// </summary>
	internal unsafe static int ftr(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return -2147024362;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}

	/// <summary>
	/// Each category constructor from here to fuo ignores pszCategoryName and returns pThis
	/// unchanged.
	/// </summary>
	internal unsafe static arh* fts(arh* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arj* ftt(arj* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arl* ftu(arl* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arn* ftv(arn* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arp* ftw(arp* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arr* ftx(arr* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static art* fty(art* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arv* ftz(arv* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arx* fua(arx* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static arz* fub(arz* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asb* fuc(asb* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asd* fud(asd* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asf* fue(asf* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static ash* fuf(ash* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asj* fug(asj* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asl* fuh(asl* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asn* fui(asn* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asp* fuj(asp* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asr* fuk(asr* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static ast* ful(ast* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asv* fum(asv* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asx* fun(asx* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static asz* fuo(asz* pThis, sbyte* pszCategoryName)
	{
		return pThis;
	}

	internal unsafe static int fup(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return -2147024362;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}

	/// <summary>
	/// The same check for signed ints; the result is only written when the addition stays within
	/// int.MaxValue.
	/// </summary>
	internal unsafe static int fuq(int* ptResult, int tLeft, int tRight)
	{
		if (int.MaxValue - tLeft < tRight)
		{
			return -2147024362;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}

	internal unsafe static void fur(aqg* pThis)
	{
		fth(pThis);
	}

	/// <summary>
	/// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work. With
	/// n 13 and nAlign 8: (8+13-1) is 20, and 20 with the low three bits cleared is 16.
	/// </summary>
	internal static int fus(int n, uint nAlign)
	{
		return (int)nAlign + n - 1 & ~((int)nAlign - 1);
	}

	/// <summary>
	/// Computes the lower and upper ion-ratio bounds from the reference intensity lRInt and
	/// tolerances given in thousandths. A tolerance of 0 selects the default multiplied by 1000.
	/// Both outputs are clamped at 0, and modes other than 1, 2 and 4 leave the outputs unwritten.
	/// </summary>
	internal unsafe static void Tool_CalculateIdentRangeOfIonRatio(double* pdStartSetRatio, double* pdEndSetRatio, int lAbsRi, int lRelRi, int lRInt, short nDefaultAbsIonRatio, short nDefaultRelIonRatio, short nArMode)
	{
		switch (nArMode)
		{
			// Absolute window: lRInt plus or minus lAbsRi, scaled by 0.001. With lRInt 50000,
			// lAbsRi 0 and default 10, lAbsRi becomes 10000, so the window runs from 40 to 60.
			case 1:
				{
					if (0 == lAbsRi)
					{
						lAbsRi = nDefaultAbsIonRatio * 1000;
					}
					double startRatio = (double)(lRInt - lAbsRi) * 0.001;
					*pdStartSetRatio = startRatio;
					if (0.0 > startRatio)
					{
						*pdStartSetRatio = 0.0;
					}
					if (0.0 > (double)(lAbsRi + lRInt) * 0.001)
					{
						*pdEndSetRatio = 0.0;
					}
					else
					{
						*pdEndSetRatio = (double)(lAbsRi + lRInt) * 0.001;
					}
					break;
				}
			case 2:
				{
					double intensity = lRInt;
					if (0 == lRelRi)
					{
						lRelRi = nDefaultRelIonRatio * 1000;
					}
					// The relative tolerance is a percentage of the intensity. With lRelRi 20000
					// and lRInt 50000, 20 percent of 50000 is 10000, so the window again runs from
					// 40 to 60.
					double relativeTolerance = (double)lRelRi * 0.001 * intensity * 0.01;
					double startRatio = ((intensity - relativeTolerance) * 0.001);
					*pdStartSetRatio = startRatio;
					if (0.0 > startRatio)
					{
						*pdStartSetRatio = 0.0;
					}
					double endRatio = ((relativeTolerance + intensity) * 0.001);
					*pdEndSetRatio = endRatio;
					if (0.0 > endRatio)
					{
						*pdEndSetRatio = 0.0;
					}
					break;
				}
			// Combined mode computes both windows and keeps whichever has the higher upper bound;
			// on a tie the relative window is used.
			case 4:
				{
					double intensity = lRInt;
					if (0 == lAbsRi)
					{
						lAbsRi = nDefaultAbsIonRatio * 1000;
					}
					double absoluteEnd = ((double)lAbsRi + intensity) * 0.001;
					if (0 == lRelRi)
					{
						lRelRi = nDefaultRelIonRatio * 1000;
					}
					double relativeTolerance = (double)lRelRi * 0.001 * intensity * 0.01;
					double relativeEnd = ((relativeTolerance + intensity) * 0.001);
					if (relativeEnd < absoluteEnd)
					{
						*pdStartSetRatio = (double)(lRInt - lAbsRi) * 0.001;
						*pdEndSetRatio = absoluteEnd;
					}
					else
					{
						*pdStartSetRatio = ((intensity - relativeTolerance) * 0.001);
						*pdEndSetRatio = relativeEnd;
					}
					if (0.0 > *pdStartSetRatio)
					{
						*pdStartSetRatio = 0.0;
					}
					if (0.0 > *pdEndSetRatio)
					{
						*pdEndSetRatio = 0.0;
					}
					break;
				}
		}
	}

	/// <summary>
	/// Stores the path string including its terminator, with the length capped at 384 characters by
	/// strnlen, under the project-scoped property for this serial number.
	/// </summary>
	internal unsafe static int Tool_SetDefaultTuningPathName_DataBaseManageVersion(_GUID* projectID, sbyte* lpSerialNumber, sbyte* lpPathName)
	{
		if (Tool_SetProperty((byte*)lpPathName, (int)strnlen(lpPathName, 384u) + 1, (E_PropertyKind)32, -1, projectID, -1, 1388552, lpSerialNumber, 0, 0, 1) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Reads the 8-byte FILETIME from the property; this getter and its setter use the same
	/// property id.
	/// </summary>
	internal unsafe static int Tool_GetLatestDefaultTuningFileModifiedDateTime(sbyte* lpSerialNumber, _FILETIME* ft)
	{
		if (Tool_GetProperty((byte*)ft, 8, null, (E_PropertyKind)64, -1, null, -1, 1388555, lpSerialNumber, 0, 0, 0) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	internal unsafe static int Tool_SetLatestDefaultTuningFileModifiedDateTime(sbyte* lpSerialNumber, _FILETIME* ft)
	{
		if (Tool_SetProperty((byte*)ft, 8, (E_PropertyKind)64, -1, null, -1, 1388555, lpSerialNumber, 0, 0, 1) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// plLropertySize receives the stored size reported by Tool_GetProperty, which may differ from
	/// lReadBuffersize.
	/// </summary>
	internal unsafe static int Tool_GetLatestDefaultTuningFile(sbyte* lpSerialNumber, byte* pBinaryTuningFile, int lReadBuffersize, int* plPropertySize)
	{
		if (Tool_GetProperty(pBinaryTuningFile, lReadBuffersize, plPropertySize, (E_PropertyKind)64, -1, null, -1, 1388556, lpSerialNumber, 0, 0, 0) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	internal unsafe static int Tool_SetLatestDefaultTuningFile(sbyte* lpSerialNumber, byte* pBinaryTuningFile, int lWriteDataSize)
	{
		if (Tool_SetProperty(pBinaryTuningFile, lWriteDataSize, (E_PropertyKind)64, -1, null, -1, 1388556, lpSerialNumber, 0, 0, 1) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	internal unsafe static int Tool_SetLatestDefaultTuningPathName(sbyte* lpSerialNumber, sbyte* lpPathName)
	{
		if (Tool_SetProperty((byte*)lpPathName, (int)strnlen(lpPathName, 384u) + 1, (E_PropertyKind)64, -1, null, -1, 1388557, lpSerialNumber, 0, 0, 1) >= 0)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Returns the interface pointer held at offset 0 of the smart-pointer wrapper, typed as azx.
	/// </summary>
	internal unsafe static azx* fwc(azw* pThis)
	{
		return (azx*)(*(int*)pThis);
	}

	/// <summary>
	/// Returns the address of the held pointer so a callee can write a new interface pointer into
	/// the wrapper.
	/// </summary>
	internal unsafe static ILSSFileProperty** fwd(azw* pThis)
	{
		return unchecked((ILSSFileProperty**)pThis);
	}

	/// <summary>
	/// These initialisers (fwf, fwk, fwl, fwm) start a wrapper empty by zeroing its held pointer.
	/// </summary>
	internal unsafe static azv* fwf(azv* pThis)
	{
		*(int*)pThis = 0;
		return pThis;
	}

	internal unsafe static azz* fwg(azy* pThis)
	{
		return (azz*)(*(int*)pThis);
	}

	internal unsafe static ILSSFileObject** fwh(azy* pThis)
	{
		return unchecked((ILSSFileObject**)pThis);
	}

	internal unsafe static ILSSFileObject* fwi(azy* pThis)
	{
		return (ILSSFileObject*)(*(int*)pThis);
	}

	internal unsafe static azu* fwk(azu* pThis)
	{
		*(int*)pThis = 0;
		return pThis;
	}

	internal unsafe static azw* fwl(azw* pThis)
	{
		*(int*)pThis = 0;
		return pThis;
	}

	internal unsafe static azy* fwm(azy* pThis)
	{
		*(int*)pThis = 0;
		return pThis;
	}

	/// <summary>
	/// Compares the two GUIDs byte by byte over all 16 bytes and returns 1 only when every byte
	/// matches.
	/// </summary>
	internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		byte* first = (byte*)rguid1;
		byte* second = (byte*)rguid2;
		for (int index = 0; index < 16; index++)
		{
			if (first[index] != second[index])
			{
				return 0;
			}
		}
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static global::System.Boolean fwn(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	/// <summary>
	/// Chooses scan speed, point count and repeat count so that a scan fits the period. Masses are
	/// divided by 500 and truncated to ushort. The result is 0 on success, 1 when even fast
	/// sampling leaves too little time, and 2 when the range is reversed. Null output pointers are
	/// skipped.
	/// </summary>
	internal unsafe static int Tool_CalcScanSpeedFromMassRange(ushort* pwScanSpeed, ushort* pwPoint, ushort* pwRepeat, int lLowerMass, int lUpperMass, int lPeriod, ushort wDetType)
	{
		lLowerMass = (ushort)(lLowerMass / 500);
		lUpperMass = (ushort)(lUpperMass / 500);
		double rfPerMass = 0.0;
		double fastPoints = 0.0;
		double slowPoints = 0.0;
		double limit = 0.0;
		switch (wDetType)
		{
			case 2:
				rfPerMass = 30.0;
				fastPoints = 3.0;
				slowPoints = 2.0;
				limit = 14.5;
				break;
			// For type 4 every factor stays 0, so scanLength is 1, the first ratio divides by
			// infinity and equals 0, and the fast branch with result 1 is always taken.
			case 4:
				break;
			default:
				rfPerMass = 60.0;
				fastPoints = 6.0;
				slowPoints = 4.0;
				limit = 14.8;
				break;
		}
		double scanSpeed = 1000.0;
		ushort points = 1;
		ushort repeat = 1;
		int result = 0;
		if (lUpperMass < lLowerMass)
		{
			result = 2;
		}
		else
		{
			// For the default detector, a range of 50 to 550 gives 500 times 60 times 0.05 plus
			// 481, which is 1981.
			double scanLength = (lUpperMass - lLowerMass) * rfPerMass * 0.05 + (rfPerMass * 8.0 + 1.0);
			double availableTime = (lPeriod - 6.0) * 1000.0;
			if (availableTime / (scanLength / fastPoints) <= limit)
			{
				scanSpeed = 6000.0;
				result = 1;
			}
			else
			{
				double slowRatio = availableTime / (scanLength / slowPoints);
				if (slowRatio <= limit)
				{
					scanSpeed = 6000.0;
					points = (ushort)(uint)fastPoints;
					repeat = 1;
				}
				else
				{
					// Doubles repeat until the ratio divided by repeat drops to the limit, then
					// steps back one doubling. A ratio of 997.5 reaches 128, since 997.5/128 is
					// 7.8, and is halved to 64, which gives speed 1000*4/64+0.5, stored as 63.
					repeat = 1;
					while (slowRatio / repeat > limit)
					{
						repeat = (ushort)(repeat << 1);
						if (repeat == 0)
						{
							break;
						}
					}
					// When doubling overflows the ushort to 0, the largest power of two, 32768, is
					// used.
					repeat = (repeat == 0) ? (ushort)32768 : (ushort)(repeat >> 1);
					points = (ushort)(uint)slowPoints;
					scanSpeed = 60000.0 / rfPerMass * points / repeat + 0.5;
				}
			}
		}
		if (pwScanSpeed != null)
		{
			*pwScanSpeed = (ushort)(uint)scanSpeed;
		}
		if (pwPoint != null)
		{
			*pwPoint = points;
		}
		if (pwRepeat != null)
		{
			*pwRepeat = repeat;
		}
		return result;
	}

	/// <summary>
	/// Looks up the maximum scan speed for each detector type and analysis mode; unlisted
	/// combinations return 0.
	/// </summary>
	internal static ushort Tool_GetMaxScanSpeed(ushort wDetType, short nAnalMode)
	{
		ushort result = 0;
		switch (wDetType)
		{
			case 1:
				if (nAnalMode == 0)
				{
					result = 6000;
				}
				break;
			case 2:
				if (nAnalMode == 0)
				{
					result = 6000;
				}
				else if (nAnalMode == 4)
				{
					result = 4000;
				}
				break;
			case 4:
				if (nAnalMode == 0)
				{
					result = 6750;
				}
				break;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 when the interval is shorter than 10 per SIM channel plus the polarity-switch
	/// wait. With 20 channels and mode 1 the minimum is 220, so an interval of 200 returns 1.
	/// </summary>
	internal static int Tool_CheckSIMInterval(uint dwInterval, ushort wSimCh, ushort m_InstrumentType, ushort wPolarityChange)
	{
		uint polarityWait = wPolarityChange switch
		{
			0 => 0u,
			1 => 20u,
			2 => (m_InstrumentType != 2) ? 400u : 2000u,
			_ => 0u,
		};
		return (dwInterval < (uint)(wSimCh * 10 + (int)polarityWait)) ? 1 : 0;
	}

	/// <summary>
	/// Like Tool_CalcScanSpeedFromMassRange but with fixed factors of 30 per mass. Period time is
	/// reduced by the polarity wait, and the speed comes from Tool_dRFRepeatToSpeed.
	/// </summary>
	internal unsafe static int Tool_GetScanSpeedForEScan(int wLowLimitMass, int wUpLimitMass, int lPeriod, ushort* pwSpeed, ushort* pwdRF, ushort* pwRepeat, ushort wInstrumentType, ushort wPolarityChange)
	{
		wLowLimitMass = (ushort)(wLowLimitMass / 500);
		wUpLimitMass = (ushort)(wUpLimitMass / 500);
		if (wUpLimitMass < wLowLimitMass)
		{
			return -2147467259;
		}
		if (lPeriod <= 0)
		{
			return -2147467259;
		}
		double polarityWait = wPolarityChange switch
		{
			0 => 0.0, 
			1 => 20.0, 
			2 => (wInstrumentType != 2) ? 400.0 : 2000.0, 
			_ => 0.0, 
		};
		double scanLength = (wUpLimitMass - wLowLimitMass) * 30.0 * 0.05 + 241.0;
		double availableTime = (lPeriod - 6.0 - polarityWait) * 1000.0;
		// If even a third of the scan length does not fit, the outputs are still filled with dRF 3
		// and repeat 1 (speed 6000), but a failure code is returned.
		if (availableTime / (scanLength * 0.3333333333333333) <= 14.8)
		{
			*pwdRF = 3;
			*pwRepeat = 1;
			Tool_dRFRepeatToSpeed(*pwdRF, 1, pwSpeed);
			return -2147467259;
		}
		double halfRatio = availableTime / (scanLength * 0.5);
		if (halfRatio <= 14.8)
		{
			*pwdRF = 3;
			*pwRepeat = 1;
			Tool_dRFRepeatToSpeed(*pwdRF, 1, pwSpeed);
		}
		else
		{
			*pwRepeat = 1;
			// The same power-of-two search as in the mass-range routine. The final repeat is the
			// last doubling whose ratio still exceeded 14.8, and dRF 2 gives speed 4000/repeat.
			while (halfRatio / *pwRepeat > 14.8)
			{
				ushort doubled = (ushort)(*pwRepeat << 1);
				*pwRepeat = doubled;
				if (doubled == 0)
				{
					break;
				}
			}
			ushort repeat = *pwRepeat;
			*pwRepeat = (repeat == 0) ? (ushort)32768 : (ushort)(repeat >> 1);
			*pwdRF = 2;
			Tool_dRFRepeatToSpeed(2, *pwRepeat, pwSpeed);
		}
		return 0;
	}

	/// <summary>
	/// Profile mode only accepts dRF 2. The period is not reduced by a polarity wait, and a period
	/// too short for half the scan length still writes repeat 1 with speed 4000 before returning
	/// failure.
	/// </summary>
	internal unsafe static int Tool_GetScanSpeedForProfile(int wLowLimitMass, int wUpLimitMass, int lPeriod, ushort wdRF, ushort* pwSpeed, ushort* pwRepeat)
	{
		wLowLimitMass = (ushort)(wLowLimitMass / 500);
		wUpLimitMass = (ushort)(wUpLimitMass / 500);
		if (wUpLimitMass < wLowLimitMass)
		{
			return -2147467259;
		}
		if (lPeriod <= 0)
		{
			return -2147467259;
		}
		if (wdRF != 2)
		{
			return -2147467259;
		}
		double scanLength = (wUpLimitMass - wLowLimitMass) * 30.0 * 0.05 + 241.0;
		double halfRatio = (lPeriod - 6.0) * 1000.0 / (scanLength * 0.5);
		if (halfRatio <= 14.8)
		{
			*pwRepeat = 1;
			Tool_dRFRepeatToSpeed(2, 1, pwSpeed);
			return -2147467259;
		}
		*pwRepeat = 1;
		while (halfRatio / *pwRepeat > 14.8)
		{
			ushort doubled = (ushort)(*pwRepeat << 1);
			*pwRepeat = doubled;
			if (doubled == 0)
			{
				break;
			}
		}
		ushort repeat = *pwRepeat;
		*pwRepeat = (repeat == 0) ? (ushort)32768 : (ushort)(repeat >> 1);
		Tool_dRFRepeatToSpeed(2, *pwRepeat, pwSpeed);
		return 0;
	}

	/// <summary>
	/// Converts dRF and repeat to an integer speed, wdRF*2000/repeat rounded. The unsigned wrap
	/// check accepts dRF 1 to 3, and repeat must be a single set bit. For example dRF 2 with repeat
	/// 8 gives 500.5, stored as 500.
	/// </summary>
	internal unsafe static int Tool_dRFRepeatToSpeed(ushort wdRF, ushort wRepeat, ushort* pwSpeed)
	{
		if ((ushort)(wdRF - 1) > 2)
		{
			return -2147467259;
		}
		if (wRepeat == 0)
		{
			return -2147467259;
		}
		// Shifting right, a set low bit with any higher bit still set means two bits are set. For
		// 6, the first shift gives 3, which has both, so 6 is rejected.
		ushort bits = wRepeat;
		for (int bit = 0; bit < 16; bit++)
		{
			if ((bits & 1) != 0 && (bits & 0xFFFE) != 0)
			{
				return -2147467259;
			}
			bits = (ushort)(bits >> 1);
		}
		*pwSpeed = (ushort)(uint)(wdRF * 2000.0 / wRepeat + 0.5);
		return 0;
	}

	/// <summary>
	/// Same validation as Tool_dRFRepeatToSpeed, but returns an unrounded float speed based on
	/// 2252.25 per dRF unit instead of 2000.
	/// </summary>
	internal unsafe static int Tool_dRFRepeatToRealSpeed(ushort wdRF, ushort wRepeat, float* pfSpeed)
	{
		if ((ushort)(wdRF - 1) > 2)
		{
			return -2147467259;
		}
		if (wRepeat == 0)
		{
			return -2147467259;
		}
		ushort bits = wRepeat;
		for (int bit = 0; bit < 16; bit++)
		{
			if ((bits & 1) != 0 && (bits & 0xFFFE) != 0)
			{
				return -2147467259;
			}
			bits = (ushort)(bits >> 1);
		}
		*pfSpeed = (float)(wdRF * 2252.2522522522518 / wRepeat);
		return 0;
	}

	internal unsafe static int Tool_GetRFPerMZ(ushort* wRFPerMZ)
	{
		*wRFPerMZ = 30;
		return 0;
	}

	/// <summary>
	/// Each channel needs its settling time plus 10. With polarity mode 2, one settling time is
	/// replaced by the polarity-change time. With settling 5, 4 channels and a change time of 50,
	/// that is 60 + 50 - 5 = 105, so a period of 10 (times 10, which is 100) fails.
	/// </summary>
	internal static int Tool_CheckSIMIntervalForLCMS2011(short nMaxChannel, ushort wPolChange, int lPeriod, ushort wSettlingTime, ushort wPolChangeTime)
	{
		double requiredTime = (wSettlingTime + 10) * nMaxChannel;
		if (2 == wPolChange)
		{
			requiredTime = wPolChangeTime + requiredTime - wSettlingTime;
		}
		if (lPeriod * 10 < requiredTime)
		{
			return -2147204860;
		}
		// Periods above 655000 return a separate error code even when enough time is available.
		if (655000.0 < lPeriod)
		{
			return -2147204859;
		}
		return 0;
	}

	/// <summary>
	/// Computes the scan speed for the mass range in the time left after the wait and snaps it up
	/// to the smallest step ceil(15000/d) for d from 2047 down to 1. Returns -1 when the wait is
	/// negative or no scan time remains.
	/// </summary>
	internal static double Tool_CalcScanSpeed2011(int lStartMass, int lEndMass, int lInterval, int bPolarityChange, ushort wSettlingTime, ushort wPolChangeTime)
	{
		double waitTime = Tool_GetWaitTime2011(bPolarityChange, wSettlingTime, wPolChangeTime);
		double scanTime = lInterval * 10 - waitTime;
		if (waitTime < 0.0 || scanTime <= 0.0)
		{
			return -1.0;
		}
		double startMass = lStartMass * 0.0001;
		// Masses are in units of 0.0001. The denominator is the scan time times 0.1, less a term
		// that grows with the square root of the start mass.
		double speed = (lEndMass * 0.0001 + 1.0 - startMass) * 1000.0 / (scanTime * 0.0001 * 1000.0 - Math.Sqrt(startMass) * 0.0064387);
		// Steps grow as d falls, so the first step at or above the speed is the smallest that
		// fits. A speed of 1000 stops at d 15, where the step is exactly 1000.
		for (short divisor = 2047; divisor >= 1; divisor--)
		{
			double step = Math.Ceiling(15000.0 / divisor);
			if (speed <= step)
			{
				// Speeds above 7500 up to 10000 are snapped to 10000 instead of the step found.
				// Speeds above 15000 fall through the loop unchanged.
				if (7500.0 < speed && speed <= 10000.0)
				{
					return 10000.0;
				}
				return step;
			}
		}
		return speed;
	}

	/// <summary>
	/// When polarity changes, the wait is the larger of the settling and polarity-change times;
	/// otherwise it is the settling time alone.
	/// </summary>
	internal static double Tool_GetWaitTime2011(int bPolarityChange, ushort wSettlingTime, ushort wPolChangeTime)
	{
		if (0 != bPolarityChange && wSettlingTime < wPolChangeTime)
		{
			wSettlingTime = wPolChangeTime;
		}
		return wSettlingTime;
	}

	/// <summary>
	/// Returns the extra start-mass span, sqrt(start mass) times speed times 0.064387, truncated.
	/// When the speed is the -1 sentinel the result is 0.
	/// </summary>
	internal static int Tool_CalcSurplusStartMass2011(int lStartMass, int lEndMass, int lInterval, int bPolarityChange, ushort wSettlingTime, ushort wPolChangeTime)
	{
		double speed = Tool_CalcScanSpeed2011(lStartMass, lEndMass, lInterval, bPolarityChange, wSettlingTime, wPolChangeTime);
		int result = 0;
		if (-1.0 != speed)
		{
			result = (int)(Math.Sqrt((double)lStartMass * 0.0001) * (speed * 0.0064387 * 10.0));
		}
		return result;
	}

	/// <summary>
	/// Stores the three captured pointers at offsets 0, 4 and 8. The guard built by fwp keeps only
	/// the address of this block.
	/// </summary>
	internal unsafe static z.__l2.boost_se_params_t_17* fwo(z.__l2.boost_se_params_t_17* pThis, CSQCLParameters** a0, ILSSFractionData** a1, S_DALDAREL_FRACREP_TABLE** a2)
	{
		*(int*)pThis = (int)a0;
		*(int*)((nint)pThis + 4) = (int)a1;
		*(int*)((nint)pThis + 8) = (int)a2;
		return pThis;
	}

	internal unsafe static z.__l2.boost_se_guard_t_17* fwp(z.__l2.boost_se_guard_t_17* pThis, void* boost_se_params)
	{
		*(int*)pThis = (int)boost_se_params;
		return pThis;
	}

	/// <summary>
	/// Same layout as fwo for the chromatogram pointers; fwt stores the block's address in its
	/// guard.
	/// </summary>
	internal unsafe static y.__l2.boost_se_params_t_19* fws(y.__l2.boost_se_params_t_19* pThis, IMassChromData** a0, IMassDataLoadFormat** a1, S_MASS_MIC_TABLE* a2)
	{
		*(int*)pThis = (int)a0;
		*(int*)((nint)pThis + 4) = (int)a1;
		*(int*)((nint)pThis + 8) = (int)a2;
		return pThis;
	}

	internal unsafe static y.__l2.boost_se_guard_t_19* fwt(y.__l2.boost_se_guard_t_19* pThis, void* boost_se_params)
	{
		*(int*)pThis = (int)boost_se_params;
		return pThis;
	}

}
