/*
 * Glue routines for a grid window that shows an event table, and for its helper containers. They
 * read and write fields at fixed byte offsets of native objects, forward calls to other Module1
 * routines, and manage buffers, tree nodes and GCHandles. The grid object is 2040 bytes. Its
 * setters store show-all, interface type, acquisition mode and analog-output flags at offsets
 * 2012–2024, then call gdr and then gea, with gej added on a mode change. Vector-style buffers
 * hold three 32-bit words (first, last, end), and their allocators use @new for blocks under 4096
 * bytes and eih for anything larger.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics;

internal partial class Module1
{
	/// <summary>
	/// Treats the 32-bit word at _Val as a GCHandle, frees it, then zeroes the word so the slot no
	/// longer holds the freed handle value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void gaj([In] ss* _Val)
	{
		nint value = new IntPtr(*(int*)_Val);
		GCHandle handle = (GCHandle)value;
		handle.Free();
		*(int*)_Val = 0;
	}
	internal static unsafe void gak([In] std.su* _this)
	{
		// Reads the second 32-bit word (byte offset 4) and passes it to ffw only when it is
		// non-zero; a zero word means nothing is released.
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			ffw(counter);
		}
	}
	internal static unsafe void gal([In] std.sv* _this)
	{
		// Same pattern as gak: the word at byte offset 4 goes to ffw only if non-zero.
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			ffw(counter);
		}
	}
	internal static unsafe void gav([In] std.sw* _this)
	{
	}
	internal static unsafe void gax([In] std.sx* _this)
	{
	}
	internal static unsafe void gbb([In] CSQCLEventSummaryGrid_EventTimeList* _this)
	{
		ios((CGXGridWnd*)_this);
	}
	internal static unsafe void gbc([In] CSQCLEventSummaryGrid_EventTimeList* _this, [In] RalveBex.LoopTimeArray loopTimeData)
	{
		// The int at index 343 (byte offset 1372) acts as a guard; while it is zero the loop-time
		// data is ignored and gbk is not called.
		if (*((int*)_this + 343) != 0)
		{
			gbk(_this, loopTimeData);
		}
	}
	internal static unsafe int gbj([In] CSQCLEventSummaryGrid_EventTimeList* _this, [In] uint nCol)
	{
		// Returns 1 for every column; nCol is not read.
		return 1;
	}
	internal static unsafe int gbu([In] CSQCLEventSummaryGrid_LineControl* _this)
	{
		// Returns the int at index 16, which is byte offset 64 of the control.
		return *((int*)_this + 16);
	}
	internal static unsafe void gby([In] CSQCLEventSummaryGrid_LoopTimeList* _this)
	{
		ios((CGXGridWnd*)_this);
	}
	internal static unsafe void gbz([In] CSQCLEventSummaryGrid_LoopTimeList* _this, [In] RalveBex.LoopTimeArray loopTimeData)
	{
		// Same guard as gbc at byte offset 1372, but forwarding to gcb.
		if (*((int*)_this + 343) != 0)
		{
			gcb(_this, loopTimeData);
		}
	}
	internal static unsafe void gci([In] CSQCLEventSummaryGridRowHeader* _this)
	{
		ilp((CGXControl*)_this);
	}
	internal static unsafe void gcj([In] CSQCLEventSummaryGridRowHeader* _this, [In] CDC* pDC, [In] CRect* rect, [In] CGXStyle* style, [In] int bErase)
	{
		int erase;
		// The nested query result decides erasing: when it is non-zero the erase flag is forced to
		// 1 whatever the caller passed, otherwise the caller's bErase is kept.
		if (iqs(inw(iqr((CGXControl*)_this))) == 0)
		{
			erase = bErase;
		}
		else
		{
			erase = 1;
		}
		bErase = erase;
		// Drawing is delegated to iqq with the possibly overridden erase flag.
		iqq((CGXControl*)_this, pDC, rect, style, bErase);
	}
	internal static unsafe void gcm([In] boost.multi_index.detail.scope_guard_impl_base* _this)
	{
	}
	internal static unsafe void gcr([In] boost.oe* _this)
	{
		// The word at byte offset 4 is handed to fok only when non-zero.
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe int gdb([In] HWND__* hWnd, [In] uint msg, [In] uint wParam, [In] int lParam)
	{
		CSQCLEventTableGrid* grid;
		// 2040 bytes is the full size of the grid object; the later field offsets up to 2028 all
		// fall inside it.
		CSQCLEventTableGrid* memory = (CSQCLEventTableGrid*)@new(2040u);
		bool constructed = false;
		try
		{
			// A null allocation skips gdg and leaves grid null; constructed is set only after gdg
			// returns, so a throw inside gdg leaves it false.
			grid = memory != null ? gdg(memory) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				// Runs only when construction threw, releasing the raw block through eac so the
				// failed allocation is not leaked.
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(delegate*<CSQCLEventTableGrid*, void>)(&eac), (void*)memory);
			}
		}
		// Binds the new grid object to the existing window handle before the window procedure is
		// replaced.
		isu((CWnd*)grid, hWnd);
		*(short*)ist((CMapPtrToWord*)((byte*)GXGetAppState() + 920), (void*)grid) = 1;
		// Index -4 is GWL_WNDPROC, so the window's procedure becomes the framework's shared
		// procedure; after this, messages for hWnd take the normal framework path.
		SetWindowLongA(hWnd, -4, AfxGetAfxWndProc());
		// The message that triggered this routine is replayed through the new procedure, so the
		// first message is not lost.
		return CallWindowProcA(AfxGetAfxWndProc(), hWnd, msg, wParam, lParam);
	}
	internal static unsafe AFX_MSGMAP* gdk([In] CSQCLEventTableGrid* _this)
	{
		// The grid argument is ignored; the map comes from gdl alone.
		return gdl();
	}
	internal static unsafe void geb([In] CSQCLEventTableGrid* _this, [In, MarshalAs(UnmanagedType.U1)] bool isShowAll, [In] RalveBex.InterfaceType interfaceType)
	{
		*(bool*)((byte*)_this + 2016) = isShowAll;
		*((int*)((byte*)_this + 2020)) = (int)interfaceType;
		// Both fields are stored before gdr and gea run, so those calls see the new show-all and
		// interface values.
		gdr(_this);
		gea(_this);
	}
	internal static unsafe void gec([In] CSQCLEventTableGrid* _this, [In] Mass_ACQ_MODE acqMode)
	{
		// The int at index 503 (byte 2012) holds the current mode; passing the same mode again
		// does nothing, so no rebuild happens.
		if (*((int*)_this + 503) != (int)acqMode)
		{
			// euu gets the value at index 507 (byte 2028) and the new mode before the stored mode
			// is overwritten.
			euu(*((int*)_this + 507), acqMode);
			*((int*)_this + 503) = (int)acqMode;
			// Refresh order after a mode change is gdr, gea, then gej; geb uses only the first
			// two.
			gdr(_this);
			gea(_this);
			gej(_this);
		}
	}
	internal static unsafe void ged([In] CSQCLEventTableGrid* _this, [In, MarshalAs(UnmanagedType.U1)] bool existAnalogout)
	{
		*(bool*)((byte*)_this + 2024) = existAnalogout;
	}
	internal static unsafe void gel([In] CSQCLEventTableGrid* _this)
	{
		// Byte offset 128 is where the grid core sub-object starts inside the grid; gel and gem
		// both pass that address.
		irz((CGXGridCore*)((byte*)_this + 128));
	}
	internal static unsafe void gem([In] CSQCLEventTableGrid* _this)
	{
		iry((CGXGridCore*)((byte*)_this + 128));
	}
	internal static unsafe void gen([In] CSQCLEventTableGrid* _this)
	{
		gfd(_this);
	}
	internal static unsafe void geo([In] CSQCLEventTableGrid* _this)
	{
		gew(_this);
	}
	internal static unsafe void gep([In] CSQCLEventTableGrid* _this)
	{
		gex(_this);
	}
	internal static unsafe void geq([In] CSQCLEventTableGrid* _this)
	{
		gey(_this);
	}
	internal static unsafe void ges([In] CSQCLEventTableGrid* _this)
	{
		// ges and geu share gfj and differ only in the flag: 0 here, 1 in geu.
		gfj(_this, 0);
	}
	internal static unsafe void geu([In] CSQCLEventTableGrid* _this)
	{
		gfj(_this, 1);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gez([In] CSQCLEventTableGrid* _this)
	{
		// Counts as true only when the int at byte 12 of the object reached through inw and iqv is
		// positive; zero or negative gives false.
		return *(int*)((byte*)iqv(inw((CGXGridCore*)((byte*)_this + 128))) + 12) > 0;
	}
	internal static unsafe CRuntimeClass* gfl()
	{
		return iri();
	}
	internal static unsafe AFX_MSGMAP* gfn([In] CSQCLEventTableGridTooltipsPlugin* _this)
	{
		return gfo();
	}
	internal static unsafe uint gfs([In] CSQCLEventTableGridTooltipsPlugin* _this, [In] CGXControl* pControl)
	{
		// Returns 1 for any control; pControl is not read.
		return 1u;
	}
	internal static unsafe void gfy([In] std.gu* _this)
	{
		ghb(_this);
	}
	internal static unsafe void gga([In] std.ud* _this)
	{
		ghc(_this);
	}
	internal static unsafe void ggc([In] std.uc* _this)
	{
		ghd(_this);
	}
	/// <summary>
	/// Replaces the target of the existing handle stored in the first word and returns the same
	/// pointer, so no new handle is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe gw* gge([In] gw* _this, RalveBex.AcquisitionMethod t)
	{
		nint value = new IntPtr(*(int*)_this);
		GCHandle handle = (GCHandle)value;
		handle.Target = t;
		return _this;
	}
	/// <summary>
	/// Allocates a handle whose target is null and stores its value in the first word; gge can
	/// later set the target and gaj frees it.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe gw* ggf([In] gw* _this)
	{
		IntPtr source = (IntPtr)GCHandle.Alloc(null);
		*(int*)_this = (int)source.ToPointer();
		return _this;
	}
	internal static unsafe void ggg([In] std.uf* _this, [In] EventTablePM* _Ptr)
	{
		// The new pointer is stored before the old object is destroyed, so the holder already
		// points at _Ptr while eut runs on the previous one. Passing the pointer already held
		// would destroy the object the holder still points to.
		EventTablePM* ptr = (EventTablePM*)*(int*)_this;
		*(int*)_this = (int)_Ptr;
		if (ptr != null)
		{
			eut(ptr);
			// Objects here are released as 12-byte blocks after eut has run on them.
			delete((void*)ptr, 12u);
		}
	}
	internal static unsafe void ggh([In] std.uf* _this)
	{
		int address = *(int*)_this;
		EventTablePM* ptr;
		// A zero word means nothing is owned; the word is not cleared after deletion.
		if (address != 0)
		{
			ptr = (EventTablePM*)address;
			eut(ptr);
			delete((void*)ptr, 12u);
		}
	}
	internal static unsafe void ggi([In] std.ug* _this)
	{
		ghf(_this);
	}
	internal static unsafe std.ub* ggl(std.ub* _this, [In] std.ub* _Right)
	{
		// Self-assignment is skipped; otherwise gpa receives the right side's first and last
		// pointers as the source range.
		if ((nint)_this != (nint)_Right)
		{
			gpa(_this, *(int*)_Right, *((int*)_Right + 1), default(std.forward_iterator_tag));
		}
		return _this;
	}
	internal static unsafe void ggn([In] std.ub* _this)
	{
		ghi(_this);
	}
	internal static unsafe void ggx([In] std.uk* _this)
	{
		ghg((std.up*)_this);
	}
	internal static unsafe void gha([In] boost.signals2.detail.ou.members_type* _this)
	{
	}
	/// <summary>
	/// Sets first, last and end to zero before anything else, so a zero capacity returns false with
	/// an empty buffer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ghe([In] std.uc* _this, [In] uint _Newcapacity)
	{
		*(int*)_this = 0;
		*((int*)_this + 1) = 0;
		*((int*)_this + 2) = 0;
		if (_Newcapacity == 0)
		{
			return false;
		}
		// 1073741823 is the largest count whose 4-byte total fits in 32 bits (1073741823 × 4 =
		// 4294967292); larger requests go to gic first.
		if (_Newcapacity > 1073741823)
		{
			gic();
		}
		uint* buffer = gie((std.un*)_this, _Newcapacity);
		*(int*)_this = (int)buffer;
		*((int*)_this + 1) = (int)buffer;
		int byteCount = (int)_Newcapacity;
		byteCount *= 4;
		*((int*)_this + 2) = byteCount + (int)buffer;
		return true;
	}
	internal static unsafe void ghg([In] std.up* _this)
	{
		delete((void*)(*(int*)_this), 16u);
	}
	internal static unsafe void ghn([In] boost.pd* _this)
	{
	}
	internal static unsafe void ghq([In] boost.uu* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void ght([In] boost.ux* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void ghu([In] boost.uy* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void ghy([In] std.gu* _this, [In] uint* _First, [In] uint* _Last)
	{
	}
	internal static unsafe void gia([In] std.ud* _this, [In] std.ue* _First, [In] std.ue* _Last)
	{
	}
	internal static unsafe void gid([In] std.uc* _this, [In] uint* _First, [In] uint* _Last)
	{
	}
	internal static unsafe uint* gie([In] std.un* _this, [In] uint _Count)
	{
		// A count above the limit sets the size to uint.MaxValue so the request goes to eih
		// instead of wrapping around.
		uint size = _Count * 4;
		if (_Count > 1073741823)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			// Blocks under 4096 bytes come from @new, and a zero count returns null. For example,
			// 1000 elements (4000 bytes) use @new, while 1024 elements (4096 bytes) use eih.
			return (uint*)(size != 0 ? @new(size) : null);
		}
		return (uint*)eih(size);
	}
	internal static unsafe std.ve* gig([In] std.vc* _this)
	{
		return (std.ve*)_this;
	}
	internal static unsafe void gik([In] std.ub* _this, [In] CSQCLEventTableGrid.ColumnInfo* _First, [In] CSQCLEventTableGrid.ColumnInfo* _Last)
	{
	}
	internal static unsafe void gjc([In] boost.signals2.detail.ou* _this, uint n, [In] boost.pe* tag)
	{
		// Offset 84 holds the begin pointer and offset 88 the element count, with 8-byte elements,
		// so this is the address of the last element.
		boost.oe* ptr = (boost.oe*)(*(int*)((byte*)_this + 88) * 8 + *(int*)((byte*)_this + 84) - 8);
		// Destruction walks backward over n elements. With 5 elements and n = 2 it visits begin+32
		// and begin+24 and stops at begin+16.
		boost.oe* end = (boost.oe*)((byte*)ptr - (int)(n << 3));
		if (ptr > end)
		{
			do
			{
				// Each 8-byte element keeps its word at offset 4, which goes to fok when non-zero.
				uint counter = (uint)(*((int*)ptr + 1));
				if (counter != 0)
				{
					fok(counter);
				}
				ptr = (boost.oe*)((byte*)ptr - 8);
			}
			while (ptr > end);
		}
	}
	internal static unsafe void gjd([In] boost.vp* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void gje([In] std.vr* _this)
	{
		gjp((std.wf*)_this);
	}
	internal static unsafe void gjf([In] std.vt* _this)
	{
		boost.vy* ptr = (boost.vy*)((byte*)_this + 4);
		// Clears the flag byte at offset 4 only if it is set, leaving it zero either way.
		if (*(byte*)ptr != 0)
		{
			*(sbyte*)ptr = 0;
		}
	}
	internal static unsafe void gjg([In] boost.vu* _this)
	{
		if (*(byte*)_this != 0)
		{
			*(sbyte*)_this = 0;
		}
	}
	internal static unsafe void gjh([In] boost.vv* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void gji([In] std.vw* _this)
	{
		gjx((std.wh*)_this);
	}
	internal static unsafe void gjj([In] std.ug* _this, [In] uint _Newcapacity)
	{
		// Capacity is (end − first) / 4. Only a request above it does anything; a smaller or equal
		// request leaves the buffer untouched.
		if (_Newcapacity > (uint)(*((int*)_this + 2) - *(int*)_this >> 2))
		{
			// Requests past 1073741823 elements go to gkf before gki is reached.
			if (_Newcapacity > 1073741823)
			{
				gkf();
			}
			gki(_this, _Newcapacity);
		}
	}
	internal static unsafe void gjl([In] std.uk* _this, [In] std.vf* _Pnode)
	{
		delete((void*)_Pnode, 16u);
	}
	internal static unsafe void gjn([In] std.we* _this)
	{
		// Hands the allocator at offset 4 and the head node pointer (word 1) to gng, which frees
		// it as a 32-byte node.
		gng((std.wz*)((byte*)_this + 4), (std.wl*)*((int*)_this + 1));
	}
	internal static unsafe void gjp([In] std.wf* _this)
	{
		delete((void*)(*(int*)_this), 16u);
	}
	internal static unsafe void gjq([In] std.vh* _this)
	{
		gko(_this);
	}
	internal static unsafe std.tb* gjr([In] std.vh* _this, [In] std.tb* _Val)
	{
		*(int*)_Val = *(int*)_this;
		return _Val;
	}
	internal static unsafe void gjv([In] std.wg* _this)
	{
		gnj((std.xd*)((byte*)_this + 4), (std.ws*)*((int*)_this + 1));
	}
	internal static unsafe void gjx([In] std.wh* _this)
	{
		delete((void*)(*(int*)_this), 16u);
	}
	internal static unsafe void gjy([In] std.vm* _this)
	{
		gky(_this);
	}
	internal static unsafe std.td* gjz([In] std.vm* _this, [In] std.td* _Val)
	{
		*(int*)_Val = *(int*)_this;
		return _Val;
	}
	internal static unsafe void gke([In] boost.signals2.detail.wi.members_type* _this)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool gkg([In] std.ug* _this, [In] uint _Newcapacity)
	{
		*(int*)_this = 0;
		*((int*)_this + 1) = 0;
		*((int*)_this + 2) = 0;
		if (_Newcapacity == 0)
		{
			return false;
		}
		if (_Newcapacity > 1073741823)
		{
			gkf();
		}
		// Mirrors ghe with 4-byte elements of the other type: zeroed triple, false on zero
		// capacity, end = buffer + capacity × 4.
		std.ts* buffer = glg((std.ve*)_this, _Newcapacity);
		*(int*)_this = (int)buffer;
		*((int*)_this + 1) = (int)buffer;
		int byteCount = (int)_Newcapacity;
		byteCount *= 4;
		*((int*)_this + 2) = byteCount + (int)buffer;
		return true;
	}
	internal static unsafe uint gkh([In] std.ug* _this)
	{
		// Returns the fixed element limit used by gkg and gjj.
		return 1073741823u;
	}
	internal static unsafe std.tj* gkl([In] std.tm* _this, [In] std.tj* _Val)
	{
		*(int*)_Val = *((int*)_this + 1);
		return _Val;
	}
	internal static unsafe boost.wm* gkn([In] std.tb* _this)
	{
		// A tree or list node stores its value at offset 8, so this returns the address of the
		// stored value.
		return (boost.wm*)(*(int*)_this + 8);
	}
	internal static unsafe boost.signals2.detail.vj* gks([In] boost.wm* _this)
	{
		// Returns the pointer held in the value's first word.
		return (boost.signals2.detail.vj*)*(int*)_this;
	}
	internal static unsafe std.tl* gkv([In] std.to* _this, [In] std.tl* _Val)
	{
		*(int*)_Val = *((int*)_this + 1);
		return _Val;
	}
	internal static unsafe boost.wt* gkx([In] std.td* _this)
	{
		return (boost.wt*)(*(int*)_this + 8);
	}
	internal static unsafe boost.signals2.detail.vn* glc([In] boost.wt* _this)
	{
		return (boost.signals2.detail.vn*)*(int*)_this;
	}
	internal static unsafe void gld([In] boost.ww* _this)
	{
	}
	internal static unsafe std.ts* glg([In] std.ve* _this, [In] uint _Count)
	{
		uint size = _Count * 4;
		if (_Count > 1073741823)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.ts*)(size != 0 ? @new(size) : null);
		}
		return (std.ts*)eih(size);
	}
	internal static unsafe void glj([In] std.vr* _this, [In] std.wn* _Pnode)
	{
		boost.wm* ptr = (boost.wm*)((byte*)_Pnode + 8);
		uint counter = (uint)(*((int*)ptr + 1));
		if (counter != 0)
		{
			fok(counter);
		}
		delete((void*)_Pnode, 16u);
	}
	internal static unsafe void gln([In] std.vw* _this, [In] std.wu* _Pnode)
	{
		boost.wt* ptr = (boost.wt*)((byte*)_Pnode + 8);
		uint counter = (uint)(*((int*)ptr + 1));
		if (counter != 0)
		{
			fok(counter);
		}
		delete((void*)_Pnode, 16u);
	}
	internal static unsafe std.tr* glr([In] std.tr* _this, [In] std.vf* _Pnode, [In] std.wc* _Plist)
	{
		*(int*)_this = (int)_Pnode;
		return _this;
	}
	internal static unsafe std.wy* gls([In] std.wy* _this, [In] std.wl* _Pnode, std.wk* _Plist)
	{
		*(int*)_this = (int)_Pnode;
		// Stores the node pointer in the iterator; the container argument is not used.
		return _this;
	}
	internal static unsafe void glu([In] std.tm* _this, [In] std.wl* _Rootnode)
	{
		std.wz* allocator = (std.wz*)((byte*)_this + 4);
		// Byte 13 of a node is non-zero for the sentinel, so the loop ends on reaching it. The
		// right subtree (word 2) is erased by recursion and the left (word 0) by iteration, which
		// keeps recursion depth to the right-hand path.
		while (*((sbyte*)_Rootnode + 13) == 0)
		{
			glu(_this, (std.wl*)*((int*)_Rootnode + 2));
			std.wl* next = (std.wl*)*(int*)_Rootnode;
			std.wj* value = (std.wj*)((byte*)_Rootnode + 16);
			boost.vy* flag = (boost.vy*)((byte*)value + 4);
			// The value starts at node offset 16, and its flag byte at value offset 4 is cleared
			// before the node is freed.
			if (*(byte*)flag != 0)
			{
				*(sbyte*)flag = 0;
			}
			// The next pointer was read before this call because the node's memory is released
			// here.
			gng(allocator, _Rootnode);
			_Rootnode = next;
		}
	}
	internal static unsafe std.tn* glv([In] std.tn* _this, [In] std.wn* _Pnode, std.wo* _Plist)
	{
		*(int*)_this = (int)_Pnode;
		return _this;
	}
	internal static unsafe std.xc* glw([In] std.xc* _this, [In] std.ws* _Pnode, std.wr* _Plist)
	{
		*(int*)_this = (int)_Pnode;
		return _this;
	}
	internal static unsafe void gly([In] std.to* _this, [In] std.ws* _Rootnode)
	{
		std.xd* allocator = (std.xd*)((byte*)_this + 4);
		// Same erase routine as glu for the other tree type, freeing 32-byte nodes through gnj.
		while (*((sbyte*)_Rootnode + 13) == 0)
		{
			gly(_this, (std.ws*)*((int*)_Rootnode + 2));
			std.ws* next = (std.ws*)*(int*)_Rootnode;
			std.wq* value = (std.wq*)((byte*)_Rootnode + 16);
			boost.vy* flag = (boost.vy*)((byte*)value + 4);
			if (*(byte*)flag != 0)
			{
				*(sbyte*)flag = 0;
			}
			gnj(allocator, _Rootnode);
			_Rootnode = next;
		}
	}
	internal static unsafe std.tp* glz([In] std.tp* _this, [In] std.wu* _Pnode, std.wv* _Plist)
	{
		*(int*)_this = (int)_Pnode;
		return _this;
	}
	internal static unsafe std.wl* gmi([In] std.wz* _this, [In] uint _Count)
	{
		// Tree nodes are 32 bytes; 134217727 is the largest count with 32 × count within 32 bits.
		uint size = _Count * 32;
		if (_Count > 134217727)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.wl*)(size != 0 ? @new(size) : null);
		}
		return (std.wl*)eih(size);
	}
	internal static unsafe std.wn* gmk([In] std.xa* _this, [In] uint _Count)
	{
		// 16-byte nodes; 268435455 × 16 = 4294967280, the last size that fits in 32 bits.
		uint size = _Count * 16;
		if (_Count > 268435455)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.wn*)(size != 0 ? @new(size) : null);
		}
		return (std.wn*)eih(size);
	}
	internal static unsafe std.ws* gmm([In] std.xd* _this, [In] uint _Count)
	{
		uint size = _Count * 32;
		if (_Count > 134217727)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.ws*)(size != 0 ? @new(size) : null);
		}
		return (std.ws*)eih(size);
	}
	internal static unsafe std.wu* gmo([In] std.xe* _this, [In] uint _Count)
	{
		uint size = _Count * 16;
		if (_Count > 268435455)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.wu*)(size != 0 ? @new(size) : null);
		}
		return (std.wu*)eih(size);
	}
	internal static unsafe void gmy([In] boost.nz* _this, [In] boost.detail.variant.destroyer* visitor)
	{
		int which = *(int*)_this;
		int logicalWhich;
		// A negative which value is mapped by −1 − which, e.g. −1 gives 0 and −3 gives 2; gqq gets
		// both the raw and mapped values plus the storage at offset 4.
		if (which < 0)
		{
			logicalWhich = -1 - which;
		}
		else
		{
			logicalWhich = which;
		}
		gqq(which, logicalWhich, visitor, (void*)((byte*)_this + 4), default(boost.mpl.ny), default(boost.nz.has_fallback_type_), 0, 0);
	}
	internal static unsafe void gnc([In] boost.signals2.detail.vj* _this, [In] boost.signals2.detail.uv* lock_arg)
	{
		uint counter = (uint)(*((int*)_this + 5));
		// All three must hold: a non-zero word at byte 20, gcs returning true for it, and the flag
		// byte at 12 still set.
		if (counter != 0 && gcs(counter) == true && *((byte*)_this + 12) != 0)
		{
			*(sbyte*)((byte*)_this + 12) = 0;
			// The flag byte is cleared before gqt runs, so a later call for the same object fails
			// the check and does not reach gqt again.
			gqt((boost.signals2.detail.connection_body_base*)_this, lock_arg);
		}
	}
	internal static unsafe void gnf([In] boost.signals2.detail.vn* _this, [In] boost.signals2.detail.uv* lock_arg)
	{
		uint counter = (uint)(*((int*)_this + 5));
		if (counter != 0 && gcs(counter) == true && *((byte*)_this + 12) != 0)
		{
			*(sbyte*)((byte*)_this + 12) = 0;
			gqt((boost.signals2.detail.connection_body_base*)_this, lock_arg);
		}
	}
	internal static unsafe void gng([In] std.wz* _Al, [In] std.wl* _Ptr)
	{
		delete((void*)_Ptr, 32u);
	}
	internal static unsafe void gnj([In] std.xd* _Al, [In] std.ws* _Ptr)
	{
		delete((void*)_Ptr, 32u);
	}
	internal static unsafe std.wl* gnm([In] std.tm* _this, [In] std.vt* _Keyval)
	{
		// Lower-bound search: start from the head (word 1), whose word 1 is the root, and keep as
		// result the last node whose key is not less than the search key. If none is found, the
		// head itself is returned.
		std.wl* result = (std.wl*)*((int*)_this + 1);
		std.wl* node = (std.wl*)*((int*)result + 1);
		int key = *(int*)_Keyval;
		while (*((sbyte*)node + 13) == 0)
		{
			int nodeKey = *((int*)node + 4);
			bool isLess;
			if (nodeKey != key)
			{
				isLess = nodeKey < key;
			}
			else
			{
				// Equal first keys count as less only when both are 1 and the node's second key
				// (value offset 8) is smaller. For example, (1,5) is less than (1,7), but (2,5)
				// ties with (2,7).
				isLess = nodeKey == 1 && *(int*)((byte*)node + 24) < *((int*)_Keyval + 2);
			}
			if (isLess)
			{
				// Less-than nodes send the search right (word 2); other nodes become the candidate
				// and the search goes left (word 0).
				node = (std.wl*)*((int*)node + 2);
			}
			else
			{
				result = node;
				node = (std.wl*)*(int*)node;
			}
		}
		return result;
	}
	internal static unsafe std.ws* gnn([In] std.to* _this, [In] std.vt* _Keyval)
	{
		// Same lower-bound walk and key rule as gnm, on the other tree type.
		std.ws* result = (std.ws*)*((int*)_this + 1);
		std.ws* node = (std.ws*)*((int*)result + 1);
		int key = *(int*)_Keyval;
		while (*((sbyte*)node + 13) == 0)
		{
			int nodeKey = *((int*)node + 4);
			bool isLess;
			if (nodeKey != key)
			{
				isLess = nodeKey < key;
			}
			else
			{
				isLess = nodeKey == 1 && *(int*)((byte*)node + 24) < *((int*)_Keyval + 2);
			}
			if (isLess)
			{
				node = (std.ws*)*((int*)node + 2);
			}
			else
			{
				result = node;
				node = (std.ws*)*(int*)node;
			}
		}
		return result;
	}
	internal static unsafe std.ts* gno([In] std.ts* _First, [In] std.ts* _Last, [In] std.ts* _Dest, [In] std.ve* _Al)
	{
		// Forwards to gpt with the general-pointer tag, so the element-wise copy path is used for
		// this element type.
		return gpt(_First, _Last, _Dest, _Al, default(std._General_ptr_iterator_tag), default(std._Unused_parameter));
	}
	internal static unsafe void gnr([In] std.wj* _this)
	{
		boost.vy* ptr = (boost.vy*)((byte*)_this + 4);
		if (*(byte*)ptr != 0)
		{
			*(sbyte*)ptr = 0;
		}
	}
	internal static unsafe void gns([In] boost.wm* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe void gnt([In] std.wq* _this)
	{
		boost.vy* ptr = (boost.vy*)((byte*)_this + 4);
		if (*(byte*)ptr != 0)
		{
			*(sbyte*)ptr = 0;
		}
	}
	internal static unsafe void gnu([In] boost.wt* _this)
	{
		uint counter = (uint)(*((int*)_this + 1));
		if (counter != 0)
		{
			fok(counter);
		}
	}
	internal static unsafe uint gnx([In] std.gu* _this, [In] uint _Newsize)
	{
		// Growth adds half the current capacity. For example, capacity 10 gives 15: a request for
		// 12 returns 15 and a request for 20 returns 20.
		uint capacity = (uint)(*((int*)_this + 2) - *(int*)_this >> 2);
		uint half = capacity >> 1;
		// If adding half would pass the element limit, the requested size is returned unchanged
		// instead of the 1.5× value.
		if (capacity > 1073741823 - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown < _Newsize)
		{
			result = _Newsize;
		}
		else
		{
			result = grown;
		}
		return result;
	}
	internal static unsafe void gny([In] std.gu* _this, [In] uint* _First, [In] uint* _Last, [In] uint* _Dest)
	{
		gpu(_First, _Last, _Dest, (std.um*)_this);
	}
	internal static unsafe uint* gnz([In] std.um* _this, [In] uint _Count)
	{
		uint size = _Count * 4;
		if (_Count > 1073741823)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (uint*)(size != 0 ? @new(size) : null);
		}
		return (uint*)eih(size);
	}
	internal static unsafe uint goc([In] std.ud* _this, [In] uint _Newsize)
	{
		// 8-byte elements: capacity is the byte span shifted right by 3, and the limit is
		// 536870911.
		uint capacity = (uint)(*((int*)_this + 2) - *(int*)_this >> 3);
		uint half = capacity >> 1;
		if (capacity > 536870911 - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown < _Newsize)
		{
			result = _Newsize;
		}
		else
		{
			result = grown;
		}
		return result;
	}
	internal static unsafe std.ue* god([In] std.ul* _this, [In] uint _Count)
	{
		// 8-byte blocks; 536870911 is the largest count whose size fits in 32 bits.
		uint size = _Count << 3;
		if (_Count > 536870911)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (std.ue*)(size != 0 ? @new(size) : null);
		}
		return (std.ue*)eih(size);
	}
	internal static unsafe uint gof([In] std.uc* _this, [In] uint _Newsize)
	{
		uint capacity = (uint)(*((int*)_this + 2) - *(int*)_this >> 2);
		uint half = capacity >> 1;
		if (capacity > 1073741823 - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown < _Newsize)
		{
			result = _Newsize;
		}
		else
		{
			result = grown;
		}
		return result;
	}
	internal static unsafe void gog([In] std.uc* _this, [In] uint* _First, [In] uint* _Last, [In] uint* _Dest)
	{
		gpw(_First, _Last, _Dest, (std.un*)_this);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool goj([In] std.ub* _this, [In] uint _Newcapacity)
	{
		*(int*)_this = 0;
		*((int*)_this + 1) = 0;
		*((int*)_this + 2) = 0;
		if (_Newcapacity == 0)
		{
			return false;
		}
		// ColumnInfo elements are 20 bytes; 214748364 is the largest count with 20 × count within
		// 32 bits (4294967280).
		if (_Newcapacity > 214748364)
		{
			goh();
		}
		CSQCLEventTableGrid.ColumnInfo* buffer = gom((std.ui*)_this, _Newcapacity);
		*(int*)_this = (int)buffer;
		*((int*)_this + 1) = (int)buffer;
		int byteCount = (int)_Newcapacity;
		byteCount *= 20;
		*((int*)_this + 2) = byteCount + (int)buffer;
		return true;
	}
	internal static unsafe uint gok([In] std.ub* _this, [In] uint _Newsize)
	{
		// Capacity is the byte span divided by 20; the same 1.5× growth rule as gnx applies,
		// capped by 214748364.
		uint capacity = (uint)((*((int*)_this + 2) - *(int*)_this) / 20);
		uint half = capacity >> 1;
		if (capacity > 214748364 - half)
		{
			return _Newsize;
		}
		uint grown = half + capacity;
		uint result;
		if (grown < _Newsize)
		{
			result = _Newsize;
		}
		else
		{
			result = grown;
		}
		return result;
	}
	internal static unsafe uint gol([In] std.ub* _this)
	{
		return 214748364u;
	}
	internal static unsafe CSQCLEventTableGrid.ColumnInfo* gom([In] std.ui* _this, [In] uint _Count)
	{
		uint size = _Count * 20;
		if (_Count > 214748364)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (CSQCLEventTableGrid.ColumnInfo*)(size != 0 ? @new(size) : null);
		}
		return (CSQCLEventTableGrid.ColumnInfo*)eih(size);
	}
	internal static unsafe boost.nz* gon([In] std.pf* _this, [In] uint _Count)
	{
		// 12-byte elements; 357913941 × 12 = 4294967292 is the last size that fits.
		uint size = _Count * 12;
		if (_Count > 357913941)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (boost.nz*)(size != 0 ? @new(size) : null);
		}
		return (boost.nz*)eih(size);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool goo([In] boost.signals2.detail.vi* _this, [In] std.vt* key1, [In] std.vt* key2)
	{
		int first = *(int*)key1;
		int second = *(int*)key2;
		if (first != second)
		{
			// Orders by the first int. A tie is broken by the int at offset 8, and only when both
			// first values are 1; other ties count as equal and return false.
			return first < second;
		}
		if (first != 1)
		{
			return false;
		}
		return *((int*)key1 + 2) < *((int*)key2 + 2);
	}
	internal static unsafe boost.oe* gov([In] boost.signals2.detail.ou* _this, [In] uint new_capacity, boost.hq* tag)
	{
		boost.oe* ptr;
		// Capacities up to 10 reuse the storage at the start of the object itself, and larger ones
		// get a fresh block from gox.
		if (new_capacity > 10)
		{
			ptr = gox((std.pm*)_this, new_capacity);
		}
		else
		{
			ptr = (boost.oe*)_this;
		}
		int begin = *((int*)_this + 21);
		// The range passed to gus runs from begin (byte 84) over count (byte 88) × 8 bytes, with
		// ptr as the destination.
		gus(begin, *((int*)_this + 22) * 8 + begin, ptr);
		return ptr;
	}
	internal static unsafe boost.oe* gox([In] std.pm* _this, [In] uint _Count)
	{
		uint size = _Count << 3;
		if (_Count > 536870911)
		{
			size = uint.MaxValue;
		}
		else if (size < 4096)
		{
			return (boost.oe*)(size != 0 ? @new(size) : null);
		}
		return (boost.oe*)eih(size);
	}
	internal static unsafe uint* goy([In] uint* _First, [In] uint* _Last, [In] uint* _Dest, std.un* _Al)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		// memmove copies the bytes even when the ranges overlap. For 3 elements it moves 12 bytes
		// and returns _Dest + 12.
		memmove(_Dest, _First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}
	internal static unsafe std.vz* gpk([In] std.vz* _this, [In] std._Exact_args_t tag, int* _This_arg)
	{
		*(int*)_this = (int)_This_arg;
		return _this;
	}
}
