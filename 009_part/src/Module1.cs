/*
 * Gives the member behaviour of several MFC dialog, property page, list control, size-tracking
 * dialog and instrument-monitor classes as static functions that take the object pointer first and
 * reach its fields at fixed byte offsets, with offset 32 holding the window handle passed to Win32
 * calls. CreateObject functions reserve a fixed size with @new, run a constructor helper and free
 * the block through DeleteMemory if that helper throws. Message handlers typically record a value
 * in a field and then defer to a base routine. Some of those fields are read elsewhere: the list's
 * flag at offset 132 gates its focus handlers, and CSizeDialog's helper at offset 236 is set up in
 * OnInitDialog and released in OnDestroy. The serialize functions move int arrays and arrays of
 * 64-byte records through a CArchive in chunks. The remaining helpers handle SAFEARRAY, BSTR and
 * VARIANT values and allocate byte-vector storage, aligned to 32 bytes for large requests.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Hands the graph to igu as a plain window pointer.
	/// </summary>
	internal static void CrmGraphGcmsCallBase(CCrmGraphGCMS* graph)
	{
		igu((CWnd*)graph);
	}

	internal static CRuntimeClass* CrmGraphGcmsGetBaseClass()
	{
		return igs();
	}

	/// <summary>
	/// Passes the caller's value to igp after the fixed arguments 101 and 3, on the graph viewed as
	/// a window.
	/// </summary>
	internal static void CrmGraphGcmsNotify(CCrmGraphGCMS* graph, uint value)
	{
		igp((CWnd*)graph, 101, 3, value);
	}

	internal static void DeleteMemory(void* p)
	{
		delete(p);
	}

	internal static CObject* CLSSDialogBaseClassCreateObject()
	{
		CLSSDialogBaseClass* memory = (CLSSDialogBaseClass*)@new(216u);
		bool completed = false;
		CLSSDialogBaseClass* created;
		try
		{
			if (memory != null)
			{
				created = eai(memory);
			}
			else
			{
				created = null;
			}

			completed = true;
		}
		finally
		{
			if (!completed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), (void*)memory);
			}
		}

		return (CObject*)created;
	}

	internal static CRuntimeClass* CLSSDialogBaseClassGetBaseClass()
	{
		return ihv();
	}

	/// <summary>
	/// Resets the dialog's state fields. The ints at 168, 176 and 180 become 0, 1 and 0, the cn
	/// members at 204, 208 and 212 go through ihs, the int array at 184 is resized to zero
	/// elements, and the int at 172 is cleared last. The value at 168 is what
	/// CLSSDialogBaseClassGetStateValue returns, so it reads 0 until something writes it.
	/// </summary>
	internal static void CLSSDialogBaseClassInitializeMembers(CLSSDialogBaseClass* dialog)
	{
		*(int*)((nint)dialog + 168) = 0;
		*(int*)((nint)dialog + 176) = 1;
		*(int*)((nint)dialog + 180) = 0;
		ihs((ATL.cn*)((nint)dialog + 204));
		ihs((ATL.cn*)((nint)dialog + 208));
		ihs((ATL.cn*)((nint)dialog + 212));
		// Size 0 empties the array; eba is the same resize call IntArraySerialize makes with a
		// count taken from the archive.
		eba((cr*)((nint)dialog + 184), 0, -1);
		*(int*)((nint)dialog + 172) = 0;
	}

	internal static void CLSSDialogBaseClassDoDataExchange(CLSSDialogBaseClass* dialog, CDataExchange* pDX)
	{
		return;
	}

	internal static AFX_MSGMAP* CLSSDialogBaseClassGetMessageMap(CLSSDialogBaseClass* dialog)
	{
		return eao();
	}

	/// <summary>
	/// Base initialisation ihr runs before eaq, and the function returns 1 regardless of either
	/// call.
	/// </summary>
	internal static int CLSSDialogBaseClassOnInitDialog(CLSSDialogBaseClass* dialog)
	{
		ihr((CDialog*)dialog);
		eaq(dialog);
		return 1;
	}

	internal static void CLSSDialogBaseClassOnSize(CLSSDialogBaseClass* dialog, uint nType, int cx, int cy)
	{
		ihm((CWnd*)dialog);
	}

	/// <summary>
	/// Sends a fixed command message synchronously to the window handle at offset 32 and returns 1
	/// whatever the help info holds. CLSSPageBaseClassOnHelpInfo does the same for pages.
	/// </summary>
	internal static int CLSSDialogBaseClassOnHelpInfo(CLSSDialogBaseClass* dialog, tagHELPINFO* helpInfo)
	{
		SendMessageA(*(int*)((nint)dialog + 32), 273u, 57670u, 0);
		return 1;
	}

	/// <summary>
	/// Ignores both message parameters and returns the int at offset 168, which
	/// CLSSDialogBaseClassInitializeMembers sets to 0.
	/// </summary>
	internal static int CLSSDialogBaseClassGetStateValue(CLSSDialogBaseClass* dialog, uint wParam, int lParam)
	{
		return *(int*)((nint)dialog + 168);
	}

	/// <summary>
	/// The array keeps its data pointer at offset 4 and its element count at offset 8. Bit 0 of the
	/// archive word at offset 24 selects the direction. When the bit is clear, the current count
	/// goes to the archive through ihc. When it is set, ihb supplies a count and eba resizes the
	/// array to it, so the elements that follow are read into storage of the right size.
	/// </summary>
	internal static void IntArraySerialize(cr* array, CArchive* archive)
	{
		if ((*(int*)((nint)archive + 24) & 1) == 0)
		{
			ihc(archive, (uint)(*(int*)((nint)array + 8)));
		}
		else
		{
			uint newSize = ihb(archive);
			eba(array, (int)newSize, -1);
		}

		// Pointer and count are fetched after any eba resize, so a load fills the resized storage
		// and not the old buffer.
		SerializeIntElements(archive, *(int**)((nint)array + 4), *(int*)((nint)array + 8));
	}

	/// <summary>
	/// Throws for a non-zero count with no buffer. A zero count with a null buffer is accepted and
	/// moves nothing.
	/// </summary>
	internal static void SerializeIntElements(CArchive* ar, int* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}

		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint remaining = (uint)nCount;
			int* current = pElements;
			while (remaining > 0u)
			{
				// A chunk holds at most 536870911 ints, so chunk * 4 (2147483644 bytes) stays
				// below int.MaxValue and the int cast used to advance the pointer cannot wrap. For
				// example, nCount 10 is one chunk of 40 bytes.
				uint chunk = (remaining >= 536870911u) ? 536870911u : remaining;
				igz(ar, (void*)current, chunk * 4u);
				remaining -= chunk;
				current = (int*)((int)(chunk * 4u) + (nint)current);
			}

			return;
		}

		uint left = (uint)nCount;
		int* target = pElements;
		while (left > 0u)
		{
			uint chunk = (left >= 536870911u) ? 536870911u : left;
			uint byteCount = chunk * 4u;
			// A short read from igy raises an end-of-file archive exception. For example, asking
			// for 40 bytes and getting 12 throws.
			if (igy(ar, (void*)target, byteCount) != byteCount)
			{
				AfxThrowArchiveException((int)CArchiveException.endOfFile, null);
				break;
			}

			left -= chunk;
			target = (int*)((int)(chunk * 4u) + (nint)target);
		}
	}

	/// <summary>
	/// The template id is truncated to 16 bits before ebc, so 0x10005 would load template 5.
	/// </summary>
	internal static int DialogCreateFromId(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd)
	{
		return ebc(dialog, (ushort)nIDTemplate, pParentWnd);
	}

	internal static void ObjectEmptyHandler(CObject* obj)
	{
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Same guarded construction as CLSSDialogBaseClassCreateObject, with 296 bytes and ebk as the
	/// constructor.
	/// </summary>
	internal static CObject* CLSSPageBaseClassCreateObject()
	{
		CLSSPageBaseClass* memory = (CLSSPageBaseClass*)@new(296u);
		bool completed = false;
		CLSSPageBaseClass* created;
		try
		{
			if (memory != null)
			{
				created = ebk(memory);
			}
			else
			{
				created = null;
			}

			completed = true;
		}
		finally
		{
			if (!completed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), (void*)memory);
			}
		}

		return (CObject*)created;
	}

	internal static CRuntimeClass* CLSSPageBaseClassGetBaseClass()
	{
		return iir();
	}

	internal static void CLSSPageBaseClassDoDataExchange(CLSSPageBaseClass* page, CDataExchange* pDX)
	{
	}

	internal static AFX_MSGMAP* CLSSPageBaseClassGetMessageMap(CLSSPageBaseClass* page)
	{
		return ebp();
	}

	internal static int CLSSPageBaseClassOnHelpInfo(CLSSPageBaseClass* page, tagHELPINFO* helpInfo)
	{
		SendMessageA(*(int*)((nint)page + 32), 273u, 57670u, 0);
		return 1;
	}

	/// <summary>
	/// Returns the int at offset 204; the dialog version reads offset 168 instead.
	/// </summary>
	internal static int CLSSPageBaseClassGetStateValue(CLSSPageBaseClass* page, uint wParam, int lParam)
	{
		return *(int*)((nint)page + 204);
	}

	/// <summary>
	/// When the int at offset 280 is non-zero, the wheel turn becomes messages posted to the page's
	/// own window. Each whole 120 units of zDelta posts one message, with wParam 0 for positive
	/// turns and 1 for negative ones. Division truncates toward zero, so zDelta 240 posts two
	/// messages with 0, -360 posts three with 1, and 60 posts none but still returns 1. When that
	/// int is zero, ihm produces the result instead.
	/// </summary>
	internal static int CLSSPageBaseClassOnMouseWheel(CLSSPageBaseClass* page, uint nFlags, short zDelta, CPoint pt)
	{
		if (*(int*)((nint)page + 280) != 0)
		{
			int steps = zDelta / 120;
			int* windowHandle = (int*)((nint)page + 32);
			if (steps > 0)
			{
				for (int i = steps; i > 0; i--)
				{
					PostMessageA(*windowHandle, 277u, 0u, 0);
				}
			}
			else if (0 > steps)
			{
				// -steps is positive in this branch; the uint cast only gives the loop count.
				for (uint count = (uint)(-steps); count > 0; count--)
				{
					PostMessageA(*windowHandle, 277u, 1u, 0);
				}
			}

			return 1;
		}

		return ihm((CWnd*)page);
	}

	internal static int CLSSPageBaseClassPreTranslateMessage(CLSSPageBaseClass* page, tagMSG* lpMsg)
	{
		return ihz((CWnd*)page, lpMsg);
	}

	/// <summary>
	/// Only records bActivate at offset 248; both window arguments are ignored.
	/// </summary>
	internal static void CLSSPageBaseClassOnActivate(CLSSPageBaseClass* page, int bActivate, CWnd* pActivateWnd, CWnd* pDeactivateWnd)
	{
		*(int*)((nint)page + 248) = bActivate;
	}

	/// <summary>
	/// The flag at offset 252 is set before ihy runs, so code reached from ihy already sees it.
	/// </summary>
	internal static void CLSSPageBaseClassOnCancel(CLSSPageBaseClass* page)
	{
		*(int*)((nint)page + 252) = 1;
		ihy((CPropertyPage*)page);
	}

	/// <summary>
	/// ihx runs first, then ihw is called on the window handle with fixed arguments.
	/// </summary>
	internal static void CLSSPageBaseClassOnSysColorChange(CLSSPageBaseClass* page)
	{
		ihx((CWnd*)page);
		ihw(*(int*)((nint)page + 32), 21u, 0u, 0, 1, 0);
	}

	internal static int WndOnMouseWheelDefault(CWnd* wnd, uint nFlags, short zDelta, CPoint pt)
	{
		return ihm(wnd);
	}

	/// <summary>
	/// Asks Win32 for the parent handle of the window at offset 32, then maps that handle back to a
	/// CWnd through ihq.
	/// </summary>
	internal static CWnd* WndGetParent(CWnd* wnd)
	{
		return ihq(GetParent(*(int*)((nint)wnd + 32)));
	}

	/// <summary>
	/// Adds no exchange of its own; it delegates to the dialog base, whose body is empty.
	/// </summary>
	internal static void CSizeDialogDoDataExchange(CSizeDialog* dialog, CDataExchange* pDX)
	{
		CLSSDialogBaseClassDoDataExchange((CLSSDialogBaseClass*)dialog, pDX);
	}

	internal static AFX_MSGMAP* CSizeDialogGetMessageMap(CSizeDialog* dialog)
	{
		return ecw();
	}

	/// <summary>
	/// Order matters: base dialog initialisation runs first, then ecn sets up the size-change
	/// helper embedded at offset 236, and then the current client rectangle is stored at offset
	/// 220.
	/// </summary>
	internal static int CSizeDialogOnInitDialog(CSizeDialog* dialog)
	{
		CLSSDialogBaseClassOnInitDialog((CLSSDialogBaseClass*)dialog);
		ecn((CDlgSizeChange*)((nint)dialog + 236));
		GetClientRect(*(int*)((nint)dialog + 32), (tagRECT*)((nint)dialog + 220));
		return 1;
	}

	/// <summary>
	/// ijb is called with fixed flags, the base handler runs, ede adjusts the dialog, and finally
	/// the whole client area is invalidated with erase set.
	/// </summary>
	internal static void CSizeDialogOnSize(CSizeDialog* dialog, uint nType, int cx, int cy)
	{
		ijb((CWnd*)dialog, 0u, 262144u, 0u);
		CLSSDialogBaseClassOnSize((CLSSDialogBaseClass*)dialog, nType, cx, cy);
		ede(dialog);
		InvalidateRect(*(int*)((nint)dialog + 32), null, 1);
	}

	/// <summary>
	/// Forwards the control and its four short values to eco on the size-change helper at offset
	/// 236, which ecn prepared in CSizeDialogOnInitDialog.
	/// </summary>
	internal static void CSizeDialogRegisterControl(CSizeDialog* dialog, CWnd* pWnd, short nPosX, short nPosY, short nExtX, short nExtY)
	{
		eco((CDlgSizeChange*)((nint)dialog + 236), pWnd, nPosX, nPosY, nExtX, nExtY);
	}

	/// <summary>
	/// Base destroy handling iit runs before ecp finishes with the size-change helper at offset
	/// 236.
	/// </summary>
	internal static void CSizeDialogOnDestroy(CSizeDialog* dialog)
	{
		iit((CWnd*)dialog);
		ecp((CDlgSizeChange*)((nint)dialog + 236));
	}

	internal static void CSizeDialogSetSizeMode(CSizeDialog* dialog, short nMode)
	{
		*(short*)((nint)dialog + 216) = nMode;
	}

	internal static void WndOnGetMinMaxInfo(CWnd* wnd, tagMINMAXINFO* lpMMI)
	{
		ihm(wnd);
	}

	/// <summary>
	/// Converts edges to an origin and a size. A rect with left 10, top 20, right 110 and bottom 70
	/// moves the window to 10,20 with width 100 and height 50.
	/// </summary>
	internal static void WndMoveWindowToRect(CWnd* wnd, tagRECT* lpRect, int bRepaint)
	{
		int top = lpRect->top;
		int left = lpRect->left;
		edi(wnd, left, top, lpRect->right - left, lpRect->bottom - top, bRepaint);
	}

	/// <summary>
	/// Swaps each pair of edges on its own so that left &lt;= right and top &lt;= bottom. For
	/// example, left 50 and right 10 become left 10 and right 50, and a pair already in order is
	/// left alone.
	/// </summary>
	internal static void RectNormalize(CRect* pRect)
	{
		int left = pRect->left;
		int right = pRect->right;
		if (left > right)
		{
			int swap = left;
			pRect->left = right;
			pRect->right = swap;
		}

		int top = pRect->top;
		int bottom = pRect->bottom;
		if (top > bottom)
		{
			int swap = top;
			pRect->top = bottom;
			pRect->bottom = swap;
		}
	}

	internal static void WndGetWindowRect(CWnd* wnd, tagRECT* lpRect)
	{
		GetWindowRect(*(int*)((nint)wnd + 32), lpRect);
	}

	/// <summary>
	/// Starts with no base window at offset 0 and -1 at offset 4, a margin that
	/// CLSSInstMonitorBarCtrlPosSetBase never stores.
	/// </summary>
	internal static CLSSInstMonitorBarCtrlPos* CLSSInstMonitorBarCtrlPosConstruct(CLSSInstMonitorBarCtrlPos* position)
	{
		*(CWnd**)position = null;
		*(int*)((nint)position + 4) = -1;
		return position;
	}

	/// <summary>
	/// Updates both fields only when the window is non-null and the margin is zero or more;
	/// otherwise the previous pair is kept.
	/// </summary>
	internal static void CLSSInstMonitorBarCtrlPosSetBase(CLSSInstMonitorBarCtrlPos* position, CWnd* pBaseWnd, int nTopMargin)
	{
		if (pBaseWnd != null && nTopMargin >= 0)
		{
			*(CWnd**)position = pBaseWnd;
			*(int*)((nint)position + 4) = nTopMargin;
		}
	}

	/// <summary>
	/// Resets one table record. The five cn members go through ihs, the ints at 12, 28, 32 and 56
	/// and the shorts at 24 and 26 become 0, and the VARIANT at offset 40 is cleared with
	/// VariantClear.
	/// </summary>
	internal static void CLSSInstMonitorBarTableDataInitialize(CLSSInstMonitorBarTableData* data)
	{
		ihs((ATL.cn*)data);
		ihs((ATL.cn*)((nint)data + 4));
		ihs((ATL.cn*)((nint)data + 8));
		*(int*)((nint)data + 32) = 0;
		*(int*)((nint)data + 12) = 0;
		ihs((ATL.cn*)((nint)data + 16));
		ihs((ATL.cn*)((nint)data + 20));
		*(short*)((nint)data + 24) = 0;
		*(short*)((nint)data + 26) = 0;
		*(int*)((nint)data + 28) = 0;
		VariantClear((tagVARIANT*)((nint)data + 40));
		*(int*)((nint)data + 56) = 0;
	}

	internal static void CLSSInstMonitorBarDetailBaseClassSetControlPosition(CLSSInstMonitorBarDetailBaseClass* detail, CLSSInstMonitorBarCtrlPos* position)
	{
	}

	internal static void CLSSInstMonitorBarDetailBaseClassRefresh(CLSSInstMonitorBarDetailBaseClass* detail)
	{
	}

	/// <summary>
	/// Builds a two-bit flag. byFlag is zeroed first, so bit 0 ends up set only when bShow is
	/// exactly 1, and bit 1 is added only when bValid is exactly 1. bShow 1 with bValid 1 gives 3,
	/// bShow 0 with bValid 1 gives 2, and bShow 2 counts as not shown. IsShowFlag and IsValidFlag
	/// read the two bits back.
	/// </summary>
	internal static void CLSSInstMonitorBarDetailBaseClassMakeFlag(CLSSInstMonitorBarDetailBaseClass* detail, byte* byFlag, int bShow, int bValid)
	{
		*byFlag = 0;
		byte* target = byFlag;
		int value;
		if (1 != bShow)
		{
			// byFlag was just cleared, so this branch writes 0.
			value = *byFlag;
		}
		else
		{
			value = 1;
		}

		*target = (byte)value;
		if (1 == bValid)
		{
			*byFlag = (byte)(*byFlag | 2u);
		}
	}

	internal static int CLSSInstMonitorBarDetailBaseClassIsShowFlag(CLSSInstMonitorBarDetailBaseClass* detail, byte byFlag)
	{
		return byFlag & 1;
	}

	internal static int CLSSInstMonitorBarDetailBaseClassIsValidFlag(CLSSInstMonitorBarDetailBaseClass* detail, byte byFlag)
	{
		uint flag = byFlag;
		return (int)((flag >> 1) & 1);
	}

	/// <summary>
	/// Same guarded construction as the other CreateObject functions, with 376 bytes and eec as the
	/// constructor.
	/// </summary>
	internal static CObject* CLSSInstMonitorBarDetailBaseClassCreateObject()
	{
		CLSSInstMonitorBarDetailBaseClass* memory = (CLSSInstMonitorBarDetailBaseClass*)@new(376u);
		bool completed = false;
		CLSSInstMonitorBarDetailBaseClass* created;
		try
		{
			if (memory != null)
			{
				created = eec(memory);
			}
			else
			{
				created = null;
			}

			completed = true;
		}
		finally
		{
			if (!completed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), (void*)memory);
			}
		}

		return (CObject*)created;
	}

	internal static CRuntimeClass* CLSSInstMonitorBarDetailBaseClassGetBaseClass()
	{
		return ebi();
	}

	/// <summary>
	/// Resets the detail fields. The cn members go through ihs, the ints at 304 to 316, 340, 344
	/// and 364 become 0, the record array at 320 is resized to zero, and the shorts at 352, 354 and
	/// 360 become -1. Last, the module state's handle at offset 12 is copied into offset 296.
	/// </summary>
	internal static void CLSSInstMonitorBarDetailBaseClassInitialize(CLSSInstMonitorBarDetailBaseClass* detail)
	{
		ihs((ATL.cn*)((nint)detail + 300));
		*(int*)((nint)detail + 304) = 0;
		*(int*)((nint)detail + 308) = 0;
		*(int*)((nint)detail + 312) = 0;
		*(int*)((nint)detail + 316) = 0;
		eem((dm*)((nint)detail + 320), 0, -1);
		*(int*)((nint)detail + 340) = 0;
		*(int*)((nint)detail + 344) = 0;
		ihs((ATL.cn*)((nint)detail + 348));
		*(short*)((nint)detail + 352) = -1;
		*(short*)((nint)detail + 354) = -1;
		ihs((ATL.cn*)((nint)detail + 356));
		*(short*)((nint)detail + 360) = -1;
		*(int*)((nint)detail + 364) = 0;
		ihs((ATL.cn*)((nint)detail + 368));
		*(int*)((nint)detail + 296) = *(int*)((nint)AfxGetModuleState() + 12);
	}

	/// <summary>
	/// Same direction logic as IntArraySerialize, for a dm array of 64-byte records whose data
	/// pointer is at offset 4 and count at offset 8; eem does the resize on load.
	/// </summary>
	internal static void TableDataArraySerialize(dm* array, CArchive* archive)
	{
		if ((*(int*)((nint)archive + 24) & 1) == 0)
		{
			ihc(archive, (uint)(*(int*)((nint)array + 8)));
		}
		else
		{
			uint newSize = ihb(archive);
			eem(array, (int)newSize, -1);
		}

		SerializeTableDataElements(archive, *(CLSSInstMonitorBarTableData**)((nint)array + 4), *(int*)((nint)array + 8));
	}

	internal static void SerializeTableDataElements(CArchive* ar, CLSSInstMonitorBarTableData* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}

		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			uint remaining = (uint)nCount;
			CLSSInstMonitorBarTableData* current = pElements;
			while (remaining > 0u)
			{
				// Records move as raw 64-byte blocks. At most 33554431 records per chunk keeps
				// byteCount at 2147483584, below int.MaxValue. For example, 3 records is one chunk
				// of 192 bytes.
				uint chunk = (remaining >= 33554431u) ? 33554431u : remaining;
				uint byteCount = chunk * 64u;
				igz(ar, (void*)current, byteCount);
				remaining -= chunk;
				current = (CLSSInstMonitorBarTableData*)((int)byteCount + (nint)current);
			}

			return;
		}

		uint left = (uint)nCount;
		CLSSInstMonitorBarTableData* target = pElements;
		while (left > 0u)
		{
			uint chunk = (left >= 33554431u) ? 33554431u : left;
			uint byteCount = chunk * 64u;
			// A short read throws the end-of-file archive exception, as in SerializeIntElements.
			if (igy(ar, (void*)target, byteCount) != byteCount)
			{
				AfxThrowArchiveException((int)CArchiveException.endOfFile, null);
				break;
			}

			left -= chunk;
			target = (CLSSInstMonitorBarTableData*)((int)byteCount + (nint)target);
		}
	}

	internal static void OleVariantClear(COleVariant* variant)
	{
		VariantClear((tagVARIANT*)variant);
	}

	internal static void ComBstrFree(ATL.CComBSTR* bstr)
	{
		// Frees the string whose handle is the first word of the CComBSTR.
		SysFreeString(*(int*)bstr);
	}

	/// <summary>
	/// Most CLSSInstSetupPage functions below return fixed values and touch no state; only those
	/// writing offsets 352 to 392 keep data.
	/// </summary>
	internal static int CLSSInstSetupPageInitializeForParent(CLSSInstSetupPage* page, CWnd* parent)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageApplySettings(CLSSInstSetupPage* page)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageCancelSettings(CLSSInstSetupPage* page)
	{
		return 0;
	}

	/// <summary>
	/// Stores the inverse of bSave at offset 364: exactly 1 stores 0, and any other value, 2
	/// included, stores 1.
	/// </summary>
	internal static void CLSSInstSetupPageSetSaveState(CLSSInstSetupPage* page, int bSave)
	{
		int value;
		if (bSave != 1)
		{
			value = 1;
		}
		else
		{
			value = 0;
		}

		int bSetupNow = value;
		*(int*)((nint)page + 364) = bSetupNow;
	}

	internal static int CLSSInstSetupPageIsModified(CLSSInstSetupPage* page)
	{
		return 0;
	}

	/// <summary>
	/// Same inversion as SetSaveState, at offset 368: SetLoadState(1) stores 0 and any other value
	/// stores 1.
	/// </summary>
	internal static void CLSSInstSetupPageSetLoadState(CLSSInstSetupPage* page, int bLoad)
	{
		int value;
		if (bLoad != 1)
		{
			value = 1;
		}
		else
		{
			value = 0;
		}

		int bSetupNow = value;
		*(int*)((nint)page + 368) = bSetupNow;
	}

	/// <summary>
	/// Undoes that inversion. The result is 1 unless the field holds 1, so SetLoadState(1) makes
	/// this return 1 and SetLoadState(0) makes it return 0.
	/// </summary>
	internal static int CLSSInstSetupPageIsLoaded(CLSSInstSetupPage* page)
	{
		int result;
		if (1 != *(int*)((nint)page + 368))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		return result;
	}

	internal static void CLSSInstSetupPageSetPageType(CLSSInstSetupPage* page, int lPageType)
	{
		*(int*)((nint)page + 388) = lPageType;
	}

	internal static int CLSSInstSetupPageGetPageType(CLSSInstSetupPage* page)
	{
		return *(int*)((nint)page + 388);
	}

	/// <summary>
	/// Returns 1 only when the stored type at offset 388 equals lPageType, otherwise 0.
	/// </summary>
	internal static int CLSSInstSetupPageIsPageType(CLSSInstSetupPage* page, int lPageType)
	{
		return (*(int*)((nint)page + 388) == lPageType) ? 1 : 0;
	}

	internal static int CLSSInstSetupPageCheckInput(CLSSInstSetupPage* page)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageHandleMessage(CLSSInstSetupPage* page, uint message, uint wParam, int lParam)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageGetValue(CLSSInstSetupPage* page, float* value)
	{
		return 0;
	}

	/// <summary>
	/// Always returns a fixed negative code.
	/// </summary>
	internal static int CLSSInstSetupPageExecute(CLSSInstSetupPage* page, int value)
	{
		return -2147467259;
	}

	/// <summary>
	/// Stores the pointer at offset 392 as given, null included; GetOwnerWindow returns it
	/// unchanged.
	/// </summary>
	internal static void CLSSInstSetupPageSetOwnerWindow(CLSSInstSetupPage* page, CWnd* pWnd)
	{
		*(CWnd**)((nint)page + 392) = pWnd;
	}

	internal static CWnd* CLSSInstSetupPageGetOwnerWindow(CLSSInstSetupPage* page)
	{
		return *(CWnd**)((nint)page + 392);
	}

	/// <summary>
	/// Same guarded construction as the other CreateObject functions, with 400 bytes and efs as the
	/// constructor.
	/// </summary>
	internal static CObject* CLSSInstSetupPageCreateObject()
	{
		CLSSInstSetupPage* memory = (CLSSInstSetupPage*)@new(400u);
		bool completed = false;
		CLSSInstSetupPage* created;
		try
		{
			if (memory != null)
			{
				created = efs(memory);
			}
			else
			{
				created = null;
			}

			completed = true;
		}
		finally
		{
			if (!completed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), (void*)memory);
			}
		}

		return (CObject*)created;
	}

	internal static CRuntimeClass* CLSSInstSetupPageGetBaseClass()
	{
		return ebi();
	}

	internal static void CLSSInstSetupPageDoDataExchange(CLSSInstSetupPage* page, CDataExchange* pDX)
	{
		CLSSPageBaseClassDoDataExchange((CLSSPageBaseClass*)page, pDX);
	}

	internal static AFX_MSGMAP* CLSSInstSetupPageGetMessageMap(CLSSInstSetupPage* page)
	{
		return efx();
	}

	/// <summary>
	/// OnSize, OnHScroll and OnVScroll pass straight through to the page base handlers ebw, ebx and
	/// eby.
	/// </summary>
	internal static void CLSSInstSetupPageOnSize(CLSSInstSetupPage* page, uint nType, int cx, int cy)
	{
		ebw((CLSSPageBaseClass*)page, nType, cx, cy);
	}

	internal static void CLSSInstSetupPageOnHScroll(CLSSInstSetupPage* page, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
	{
		ebx((CLSSPageBaseClass*)page, nSBCode, nPos, pScrollBar);
	}

	internal static void CLSSInstSetupPageOnVScroll(CLSSInstSetupPage* page, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
	{
		eby((CLSSPageBaseClass*)page, nSBCode, nPos, pScrollBar);
	}

	/// <summary>
	/// Runs the base activation ebu, then writes 1 at offset 352; the result is 1 whatever ebu did.
	/// </summary>
	internal static int CLSSInstSetupPageOnSetActive(CLSSInstSetupPage* page)
	{
		ebu((CLSSPageBaseClass*)page);
		*(int*)((nint)page + 352) = 1;
		return 1;
	}

	/// <summary>
	/// Writes 1 at offset 356 only when the base ecb returns exactly 1, and passes ecb's result on
	/// unchanged.
	/// </summary>
	internal static int CLSSInstSetupPageOnKillActive(CLSSInstSetupPage* page)
	{
		int result = ecb((CLSSPageBaseClass*)page);
		if (1 == result)
		{
			*(int*)((nint)page + 356) = 1;
		}

		return result;
	}

	internal static int CLSSInstSetupPageValidatePage(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageUpdatePage(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageRefreshPage(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static void CLSSInstSetupPageReceiveData(CLSSInstSetupPage* page, void* data)
	{
	}

	internal static int CLSSInstSetupPageGetItemData(CLSSInstSetupPage* page, short itemId, void* data)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageCanApply(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageCanCancel(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageCanClose(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageCanChangePage(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageCanPrint(CLSSInstSetupPage* page)
	{
		return 1;
	}

	internal static short CLSSInstSetupPageGetItemStatus(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static short CLSSInstSetupPageGetItemMode(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static short CLSSInstSetupPageGetItemKind(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageGetItemValue(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageGetItemMinimum(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageGetItemMaximum(CLSSInstSetupPage* page, int itemId)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageSetParameter(CLSSInstSetupPage* page, int lParamID, void* pParam)
	{
		return 1;
	}

	internal static int CLSSInstSetupPageCheckBeforeSave(CLSSInstSetupPage* page, int bCheck)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageCheckBeforeLoad(CLSSInstSetupPage* page, int bCheck)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageNotifyStart(CLSSInstSetupPage* page, int value)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageNotifyStop(CLSSInstSetupPage* page, int value)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageNotifyError(CLSSInstSetupPage* page, int value)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageNotifyStatus(CLSSInstSetupPage* page, int value)
	{
		return 0;
	}

	internal static int CLSSInstSetupPageNotifyComplete(CLSSInstSetupPage* page, int value)
	{
		return 0;
	}

	internal static void WndOnMouseDefault(CWnd* wnd, uint nFlags, CPoint point)
	{
		ihm(wnd);
	}

	internal static CRuntimeClass* CLSSInstSetupPageNewGetBaseClass()
	{
		return efp();
	}

	internal static AFX_MSGMAP* CLSSInstSetupPageNewGetMessageMap(CLSSInstSetupPageNew* page)
	{
		return ehn();
	}

	internal static int CLSSInstSetupPageNewOnUserMessage(CLSSInstSetupPageNew* page, uint wParam, int lParam)
	{
		return 0;
	}

	/// <summary>
	/// Copies source.Length bytes, so the destination must have room for that many. An empty array
	/// copies nothing.
	/// </summary>
	internal static void CopyBytes(byte[] source, byte* destination)
	{
		int index = 0;
		if (0 < source.Length)
		{
			do
			{
				destination[index] = source[index];
				index++;
			}
			while (index < source.Length);
		}
	}

	/// <summary>
	/// Copies destination.Length bytes from the native pointer, which must have that many readable
	/// bytes.
	/// </summary>
	internal static void CopyBytes(byte* source, byte[] destination)
	{
		int index = 0;
		if (0 < destination.Length)
		{
			do
			{
				destination[index] = source[index];
				index++;
			}
			while (index < destination.Length);
		}
	}

	internal static void ByteVectorTidy(std.em* vector)
	{
		eia(vector);
	}

	internal static void ComSafeArrayDestruct(ATL.el* safeArray)
	{
		ComSafeArrayDestroy(safeArray);
	}

	/// <summary>
	/// Sets up the vector's three pointers: start, last used and end of storage. They are cleared
	/// first, so a zero capacity leaves an empty vector and returns false. Capacities above
	/// int.MaxValue go to eif before any allocation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ByteVectorAllocate(std.em* vector, uint _Newcapacity)
	{
		*(void**)vector = null;
		*(void**)((nint)vector + 4) = null;
		*(void**)((nint)vector + 8) = null;
		if (_Newcapacity == 0)
		{
			return false;
		}

		if (_Newcapacity > int.MaxValue)
		{
			eif();
		}

		void* buffer;
		// Requests of 4096 bytes or more go through AllocateAligned; smaller ones use @new
		// directly.
		if (_Newcapacity >= 4096)
		{
			buffer = AllocateAligned(_Newcapacity);
		}
		else
		{
			buffer = @new(_Newcapacity);
		}

		*(void**)vector = buffer;
		*(void**)((nint)vector + 4) = buffer;
		*(void**)((nint)vector + 8) = (void*)((nint)buffer + (int)_Newcapacity);
		// Start and last used are equal, so the vector holds no elements yet. For capacity 10, the
		// end pointer sits 10 bytes past the start.
		return true;
	}

	/// <summary>
	/// A zero handle returns 0 without any calls. Otherwise the array is unlocked and then
	/// destroyed, and the handle at offset 0 is cleared only after both succeed. A negative result
	/// stops the sequence and is returned with the handle kept.
	/// </summary>
	internal static int ComSafeArrayDestroy(ATL.el* safeArray)
	{
		int result = 0;
		uint arrayHandle = (uint)(*(int*)safeArray);
		if (arrayHandle != 0)
		{
			result = SafeArrayUnlock(arrayHandle);
			if (result >= 0)
			{
				result = SafeArrayDestroy(*(int*)safeArray);
				if (result >= 0)
				{
					*(int*)safeArray = 0;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Over-allocates by 35 bytes: up to 31 to reach a 32-byte boundary and 4 to hold the raw block
	/// address just below the returned pointer. If the addition wraps, the size becomes
	/// uint.MaxValue, so a wrapped small size is never requested.
	/// </summary>
	internal static void* AllocateAligned(uint _Bytes)
	{
		uint size = _Bytes + 7 + 28;
		uint checkedSize;
		if (size > _Bytes)
		{
			checkedSize = size;
		}
		else
		{
			checkedSize = uint.MaxValue;
		}

		size = checkedSize;
		uint block = @new(size);
		if (block != 0)
		{
			// Rounding block + 35 down to a multiple of 32 lands between 4 and 35 bytes past
			// block. For block 0x1000 the aligned pointer is 0x1020, and 0x1000 is stored at
			// 0x101C.
			void* aligned;
			*(int*)((nint)(aligned = (void*)((block + 7 + 28) & 0xFFFFFFE0u)) - 4) = (int)block;
			return aligned;
		}

		// Reached only when @new returned a zero block.
		_invalid_parameter_noinfo_noreturn();
		return null;
	}

	/// <summary>
	/// Returns SafeArrayGetVartype's failure code unchanged. On success, a reported type 13 is
	/// rewritten to 9 when the array has both feature bits 0x40 and 0x400 set; other types and a
	/// null array are left as reported.
	/// </summary>
	internal static int SafeArrayGetActualVartype(tagSAFEARRAY* psaArray, ushort* pvtType)
	{
		int safearrayGetVartype = SafeArrayGetVartype(psaArray, pvtType);
		if (safearrayGetVartype < 0)
		{
			return safearrayGetVartype;
		}

		if (pvtType != null && *pvtType == 13 && psaArray != null)
		{
			ushort fFeatures = psaArray->fFeatures;
			if ((fFeatures & 0x40u) != 0 && (fFeatures & 0x400u) != 0)
			{
				*(short*)pvtType = 9;
			}
		}

		return safearrayGetVartype;
	}

	/// <summary>
	/// One specific code becomes an MFC memory exception; every other code becomes an OLE exception
	/// carrying hr.
	/// </summary>
	internal static void ThrowOleError(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}

		AfxThrowOleException(hr);
	}

	internal static AFX_MSGMAP* CListCtrlExGetMessageMap(CListCtrlEx* list)
	{
		return eip();
	}

	/// <summary>
	/// ORs style bit 1024 into the create parameters and sets the flag at offset 132, which both
	/// focus handlers check before calling eiv.
	/// </summary>
	internal static int CListCtrlExPreCreateWindow(CListCtrlEx* list, tagCREATESTRUCTA* cs)
	{
		cs->style |= 1024u;
		*(int*)((nint)list + 132) = 1;
		return ijw((CWnd*)list, cs);
	}

	/// <summary>
	/// The three colour handlers store lParam at offsets 144, 148 and 152 respectively and then
	/// take their result from ihm.
	/// </summary>
	internal static int CListCtrlExOnSetTextColor(CListCtrlEx* list, uint wParam, int lParam)
	{
		*(int*)((nint)list + 144) = lParam;
		return ihm((CWnd*)list);
	}

	internal static int CListCtrlExOnSetTextBkColor(CListCtrlEx* list, uint wParam, int lParam)
	{
		*(int*)((nint)list + 148) = lParam;
		return ihm((CWnd*)list);
	}

	internal static int CListCtrlExOnSetBkColor(CListCtrlEx* list, uint wParam, int lParam)
	{
		*(int*)((nint)list + 152) = lParam;
		return ihm((CWnd*)list);
	}

	/// <summary>
	/// Stores the new width cx at offset 136 before ihm runs.
	/// </summary>
	internal static void CListCtrlExOnSize(CListCtrlEx* list, uint nType, int cx, int cy)
	{
		*(int*)((nint)list + 136) = cx;
		ihm((CWnd*)list);
	}

	/// <summary>
	/// After the base ijl, eiv runs only when all three of these hold: the old window is null or
	/// its parent is not this list, the flag at offset 132 is set, and the low two bits of iin's
	/// value equal 1.
	/// </summary>
	internal static void CListCtrlExOnSetFocus(CListCtrlEx* list, CWnd* pOldWnd)
	{
		ijl((CWnd*)list, pOldWnd);
		if (pOldWnd == null || (nint)ihq(GetParent(*(int*)((nint)pOldWnd + 32))) != (nint)list)
		{
			if (*(int*)((nint)list + 132) != 0 && (iin((CWnd*)list) & 3u) == 1u)
			{
				eiv(list);
			}
		}
	}

	/// <summary>
	/// Mirrors OnSetFocus for the window gaining focus, with ihm as the base step.
	/// </summary>
	internal static void CListCtrlExOnKillFocus(CListCtrlEx* list, CWnd* pNewWnd)
	{
		ihm((CWnd*)list);
		if (pNewWnd == null || (nint)ihq(GetParent(*(int*)((nint)pNewWnd + 32))) != (nint)list)
		{
			if (*(int*)((nint)list + 132) != 0 && (iin((CWnd*)list) & 3u) == 1u)
			{
				eiv(list);
			}
		}
	}

	/// <summary>
	/// Stores bCanSelect at offset 156 as given.
	/// </summary>
	internal static void CListCtrlExSetCanSelect(CListCtrlEx* list, int bCanSelect)
	{
		*(int*)((nint)list + 156) = bCanSelect;
	}

	internal static void TimeProgCommandDestruct(SQCL.CSQCLTimeProgCommand* command)
	{
		igq((ATL.ba*)command);
	}

	/// <summary>
	/// Maps parameter ids 21 to 31 onto the default values of the matching ranges by subtracting
	/// 21. For example, id 23 gives index 2, the positive main-interface HV default. Any other id
	/// returns 0.0.
	/// </summary>
	internal static double GetParameterDefaultValue(RalveBex.ParameterID paramID)
	{
		double result = 0.0;
		switch ((int)paramID - 21)
		{
			case 0:
				result = RalveBex.Parameter.ParameterRanges.Fcv2Position.DefaultValue;
				break;
			case 1:
				result = RalveBex.Parameter.ParameterRanges.Fcv6Position.DefaultValue;
				break;
			case 2:
				result = RalveBex.Parameter.ParameterRanges.MainInterfaceHV_Positive_kV.DefaultValue;
				break;
			case 3:
				result = RalveBex.Parameter.ParameterRanges.MainInterfaceHV_forMethod_Negative_kV.DefaultValue;
				break;
			case 4:
				result = RalveBex.Parameter.ParameterRanges.NebulizingGas_Lpermin.DefaultValue;
				break;
			case 5:
				result = RalveBex.Parameter.ParameterRanges.HeatingGas_Lpermin.DefaultValue;
				break;
			case 6:
				result = RalveBex.Parameter.ParameterRanges.HeatingGasTemperature_C.DefaultValue;
				break;
			case 7:
				result = RalveBex.Parameter.ParameterRanges.DryingGas_Lpermin.DefaultValue;
				break;
			case 8:
				result = RalveBex.Parameter.ParameterRanges.DLTemperature_C.DefaultValue;
				break;
			case 9:
				result = RalveBex.Parameter.ParameterRanges.DetectorHVAbsolute_kV.DefaultValue;
				break;
			case 10:
				result = RalveBex.Parameter.ParameterRanges.DetectorHVRelative_kV.DefaultValue;
				break;
		}

		return result;
	}

	/// <summary>
	/// Appends by growing the array to count + 1 with ejq and then assigning into the new last
	/// slot; a negative stored count throws first. Elements are 24 bytes, so with count 3 the copy
	/// goes to byte 72 of the data and 3 is returned.
	/// </summary>
	internal static int TimeProgCommandArrayAdd(ev* array, SQCL.CSQCLTimeProgCommand* newElement)
	{
		int index = *(int*)((nint)array + 8);
		if (index < 0)
		{
			AfxThrowInvalidArgException();
		}

		ejq(array, index + 1, -1);
		// The data pointer at offset 4 is read after ejq has run, so the copy goes into the
		// resized storage.
		TimeProgCommandAssign((SQCL.CSQCLTimeProgCommand*)(index * 24 + *(nint*)((nint)array + 4)), newElement);
		return index;
	}

	/// <summary>
	/// ihd assigns the leading ATL member, then the shorts at offsets 4 to 16 and the int at offset
	/// 20 are copied one by one; bytes 18 and 19 are not touched. Returns target.
	/// </summary>
	internal static SQCL.CSQCLTimeProgCommand* TimeProgCommandAssign(SQCL.CSQCLTimeProgCommand* target, SQCL.CSQCLTimeProgCommand* source)
	{
		ihd((ATL.ba*)target, (ATL.ba*)source);
		*(short*)((nint)target + 4) = *(short*)((nint)source + 4);
		*(ushort*)((nint)target + 6) = *(ushort*)((nint)source + 6);
		*(short*)((nint)target + 8) = *(short*)((nint)source + 8);
		*(short*)((nint)target + 10) = *(short*)((nint)source + 10);
		*(short*)((nint)target + 12) = *(short*)((nint)source + 12);
		*(short*)((nint)target + 14) = *(short*)((nint)source + 14);
		*(short*)((nint)target + 16) = *(short*)((nint)source + 16);
		*(int*)((nint)target + 20) = *(int*)((nint)source + 20);
		return target;
	}

	/// <summary>
	/// Swaps the page's handle at offset 296 into the module state's offset 12, creates the dialog
	/// through ebc with the id truncated to 16 bits, then restores the previous handle and returns
	/// ebc's result.
	/// </summary>
	internal static int CLSSSysChkPageCreate(CLSSSysChkPage* page, uint nIDTemplate, CWnd* pParentWnd)
	{
		HINSTANCE__* previousResource = *(HINSTANCE__**)((nint)AfxGetModuleState() + 12);
		HINSTANCE__* pageResource = *(HINSTANCE__**)((nint)page + 296);
		*(HINSTANCE__**)((nint)AfxGetModuleState() + 12) = pageResource;
		int result = ebc((CDialog*)page, (ushort)nIDTemplate, pParentWnd);
		*(HINSTANCE__**)((nint)AfxGetModuleState() + 12) = previousResource;
		return result;
	}

	/// <summary>
	/// Same guarded construction with 360 bytes; ejy receives 0 and null as its extra arguments.
	/// </summary>
	internal static CObject* CLSSSysChkPageCreateObject()
	{
		CLSSSysChkPage* memory = (CLSSSysChkPage*)@new(360u);
		bool completed = false;
		CLSSSysChkPage* created;
		try
		{
			if (memory != null)
			{
				created = ejy(memory, 0u, null);
			}
			else
			{
				created = null;
			}

			completed = true;
		}
		finally
		{
			if (!completed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), (void*)memory);
			}
		}

		return (CObject*)created;
	}
}
