/*
 * Support routines for a native instrument-setup UI. One group works on raw memory: pointer-range
 * copies, node allocation, disposal of variants and shared counts, and hash-bucket growth. The
 * other group holds MFC handlers for the interface tab page, the IP address dialog and its list
 * control, and the MS parameter page. Handlers reach fields through fixed byte offsets into the
 * native object and call other Module1 routines. A control's window handle is read from offset 32
 * of its CWnd, so offset 776 is the handle of the control bound at 744. Managed values live behind
 * GCHandles stored as IntPtr in native slots, so a slot must hold an allocated handle before its
 * target is set.
 */
using System;
using System.Diagnostics;
using System.Reflection.Emit;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;
using System.ComponentModel.Design;
using RalveBex;
using RalveBex.ParameterValidation;

internal partial class Module1
{
	internal static unsafe uint* UninitializedMove(uint* _First, uint* _Last, uint* _Dest, std.um* _Al)
	{
		// The element count is measured in bytes, so memmove can copy the block in one call and
		// overlapping ranges stay correct. Example: 3 uints give 12 bytes, and the result is _Dest
		// + 3, one past the last written element.
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}

	internal static unsafe uint* UninitializedMove(uint* _First, uint* _Last, uint* _Dest, std.un* _Al)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}

	/// <summary>
	/// Forwards to gra with default-constructed tag and placeholder values, which pick the general
	/// pointer overload.
	/// </summary>
	internal static unsafe CSQCLEventTableGrid.ColumnInfo* UninitializedMoveColumns(CSQCLEventTableGrid.ColumnInfo* _First, CSQCLEventTableGrid.ColumnInfo* _Last, CSQCLEventTableGrid.ColumnInfo* _Dest, std.ui* _Al)
	{
		std._Unused_parameter unused = default(std._Unused_parameter);
		std._General_ptr_iterator_tag tag = default(std._General_ptr_iterator_tag);
		return gra(_First, _Last, _Dest, _Al, tag, unused);
	}

	internal static unsafe void Destroy(std.xl* allocator)
	{
	}

	internal static unsafe std.vf* AllocateNodes(std.wd* allocator, uint _Count)
	{
		// Each node takes 16 bytes. Above 268435455 nodes the product no longer fits in 32 bits
		// (268435456 * 16 = 2^32), so the size saturates to uint.MaxValue instead of wrapping to a
		// small request.
		uint size = _Count * 16u;
		if (268435455u < _Count)
		{
			size = uint.MaxValue;
		}

		void* memory;
		// Requests of 4096 bytes or more go through eih and smaller ones through @new. Example: 3
		// nodes give 48 bytes via @new, and 256 nodes give 4096 bytes via eih. A count of zero
		// yields null and allocates nothing.
		if (size >= 4096u)
		{
			memory = eih(size);
		}
		else if (size != 0u)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (std.vf*)memory;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyVisitor(boost.oa* variant, boost.detail.variant.ra* visitor)
	{
		// The variant stores its discriminator in the first 4 bytes and its payload right after
		// them. A negative value marks content held in backup storage and maps back as -1 - which,
		// so -2 becomes logical index 1.
		int which = *(int*)variant;
		int logicalWhich = which < 0 ? -1 - which : which;
		boost.oa.has_fallback_type_ fallbackTag = default(boost.oa.has_fallback_type_);
		boost.mpl.ny tag = default(boost.mpl.ny);
		return guf(which, logicalWhich, visitor, (void*)((byte*)variant + 4), tag, fallbackTag, null, null);
	}

	internal static unsafe CSQCLEventTableGrid.ColumnInfo* UninitializedCopyColumns(CSQCLEventTableGrid.ColumnInfo* _First, CSQCLEventTableGrid.ColumnInfo* _Last, CSQCLEventTableGrid.ColumnInfo* _Dest, std.ui* _Al)
	{
		std._Unused_parameter unused = default(std._Unused_parameter);
		std._General_ptr_iterator_tag tag = default(std._General_ptr_iterator_tag);
		return gsx(_First, _Last, _Dest, _Al, tag, unused);
	}

	internal static unsafe void DestroyVariantStorage(int internal_which, int logical_which, boost.detail.variant.destroyer* visitor, void* storage, boost.mpl.ny tag, boost.nz.has_fallback_type_ no_backup_flag, boost.mpl.rf* unusedFirst, boost.detail.variant.rg* unusedSecond)
	{
		// Chooses teardown by logical index. Index 0 holds a counter 4 bytes into the storage and
		// releases it through fok only when it is nonzero. Index 1 is handed to gux. Any other
		// index reaches frv.
		switch (logical_which)
		{
			case 0:
				uint counter = *(uint*)((byte*)storage + 4);
				if (counter != 0u)
				{
					fok(counter);
				}
				break;
			case 1:
				gux((boost.signals2.detail.foreign_void_shared_ptr*)storage, 0u);
				break;
			default:
				frv();
				break;
		}
	}

	internal static unsafe void Destroy(std.xo* allocator)
	{
	}

	internal static unsafe void Destroy(std.xp* allocator)
	{
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xq* counted)
	{
		// No counted type in this group exposes a deleter, so both the untyped and the typed
		// lookup return null.
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xq* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xq* counted)
	{
		// The owned pointer sits 12 bytes into the counted block and is released through the
		// matching CheckedDelete overload, which tolerates null.
		CheckedDelete(*(boost.signals2.detail.uz**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xr* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xr* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xr* counted)
	{
		delete(*(void**)((byte*)counted + 12), 1u);
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xs* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xs* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xs* counted)
	{
		CheckedDelete(*(boost.signals2.detail.uw**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xt* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xt* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xt* counted)
	{
		CheckedDelete(*(boost.signals2.detail.ut.invocation_state**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xu* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xu* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xu* counted)
	{
		CheckedDelete(*(boost.signals2.mutex**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xv* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xv* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xv* counted)
	{
		CheckedDelete(*(boost.signals2.detail.us.invocation_state**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xw* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xw* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xw* counted)
	{
		CheckedDelete(*(boost.signals2.detail.ut**)((byte*)counted + 12));
	}

	internal static unsafe void* GetUntypedDeleter(boost.detail.xx* counted)
	{
		return null;
	}

	internal static unsafe void* GetDeleter(boost.detail.xx* counted, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void DisposeCounted(boost.detail.xx* counted)
	{
		CheckedDelete(*(boost.signals2.detail.us**)((byte*)counted + 12));
	}

	internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}

	internal static unsafe CSQCLEventTableGrid.ColumnInfo* RelocateColumns(CSQCLEventTableGrid.ColumnInfo* _First, CSQCLEventTableGrid.ColumnInfo* _Last, CSQCLEventTableGrid.ColumnInfo* _Dest, std.ui* _Al)
	{
		std._Unused_parameter unused = default(std._Unused_parameter);
		std._General_ptr_iterator_tag tag = default(std._General_ptr_iterator_tag);
		return gui(_First, _Last, _Dest, _Al, tag, unused);
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.us* x)
	{
		// Null is skipped. Otherwise the object is torn down by gtn before its 20 bytes are
		// returned with a sized delete; that order matters because the memory must still be valid
		// while it is being torn down.
		if (x != null)
		{
			gtn(x);
			delete((void*)x, 20u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.ut* x)
	{
		if (x != null)
		{
			gto(x);
			delete((void*)x, 20u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.us.invocation_state* x)
	{
		if (x != null)
		{
			gtp(x);
			delete((void*)x, 16u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.mutex* x)
	{
		if (x != null)
		{
			// The critical section is released before its 24-byte block is freed.
			DeleteCriticalSection((boost.signals2.critical_section*)x);
			delete((void*)x, 24u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.ut.invocation_state* x)
	{
		if (x != null)
		{
			gtq(x);
			delete((void*)x, 16u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.uw* x)
	{
		if (x != null)
		{
			ghs(x);
			delete((void*)x, 24u);
		}
	}

	internal static unsafe void CheckedDelete(boost.signals2.uj* x)
	{
		delete((void*)x, 1u);
	}

	internal static unsafe void CheckedDelete(boost.signals2.detail.uz* x)
	{
		if (x != null)
		{
			ghv(x);
			delete((void*)x, 24u);
		}
	}

	internal static unsafe uint* MoveUInts(uint* _First, uint* _Last, uint* _Dest)
	{
		uint byteCount = (uint)((byte*)_Last - (byte*)_First);
		memmove((void*)_Dest, (void*)_First, byteCount);
		return (uint*)((byte*)_Dest + byteCount);
	}

	internal static unsafe void GrowBucketsIfOverloaded(std.ua* table)
	{
		// Reads the max load factor at offset 0, the element count at offset 8 and the bucket
		// count at offset 28.
		float maxLoadFactor = *(float*)table;
		uint bucketCount = *(uint*)((byte*)table + 28);
		uint size = *(uint*)((byte*)table + 8);
		// Growth happens only when size / buckets exceeds the limit. Example: a limit of 1.0 with
		// 9 elements in 8 buckets gives 1.125, so the table grows.
		if (maxLoadFactor < (float)size / (float)bucketCount)
		{
			uint newBucketCount = bucketCount;
			// Small tables grow eightfold and larger ones double, so 8 buckets become 64 and 1024
			// become 2048. At 536870911 or more the count stays unchanged to avoid overflow. gij
			// receives the new count and gub runs after it.
			if (newBucketCount < 512u)
			{
				newBucketCount = newBucketCount << 3;
			}
			else if (newBucketCount < 536870911u)
			{
				newBucketCount = newBucketCount << 1;
			}
			gij(table, newBucketCount);
			gub(table);
		}
	}

	internal static unsafe void FreeNode(std.we* list, std.wl* _Pnode)
	{
		// The node allocator is found 4 bytes into the list object.
		gng((std.wz*)((byte*)list + 4), _Pnode);
	}

	internal static unsafe void DestroyNode(std.tm* list, std.wl* _Newnode)
	{
		std.wz* allocator = (std.wz*)((byte*)list + 4);
		// The byte at offset 20 of the node marks a held value. It is cleared before gng releases
		// the node.
		byte* hasValue = (byte*)_Newnode + 20;
		if (*hasValue != 0)
		{
			*hasValue = 0;
		}
		gng(allocator, _Newnode);
	}

	internal static unsafe void FreeNode(std.wg* list, std.ws* _Pnode)
	{
		gnj((std.xd*)((byte*)list + 4), _Pnode);
	}

	internal static unsafe void DestroyNode(std.to* list, std.ws* _Newnode)
	{
		std.xd* allocator = (std.xd*)((byte*)list + 4);
		byte* hasValue = (byte*)_Newnode + 20;
		if (*hasValue != 0)
		{
			*hasValue = 0;
		}
		gnj(allocator, _Newnode);
	}

	internal static unsafe std.tt* MakeListIterator(std.ua* table, std.tt* result, std.tt _Plist)
	{
		// Reinterprets the list iterator bitwise as the type gut expects. gut fills the caller's
		// result, which is then returned.
		std.tw iterator = *(std.tw*)&_Plist;
		gut(table, result, iterator);
		return result;
	}

	internal static unsafe void DestroyTrackedRange(std.rj* vector)
	{
		// The vector's begin pointer is at offset 0 and its end pointer at offset 4.
		DestroyTrackedObjects(*(boost.oe**)vector, *(boost.oe**)((byte*)vector + 4));
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe boost.optional_detail.wa* AssignOptional(boost.optional_detail.wa* target, boost.optional_detail.wa* rhs)
	{
		*(byte*)target = 0;
		// The target is marked empty first. The 4-byte payload and the engaged flag are copied
		// only when the source holds a value, so an empty source always leaves the target empty.
		if (*(byte*)rhs != 0)
		{
			*(int*)((byte*)target + 4) = *(int*)((byte*)rhs + 4);
			*(byte*)target = 1;
		}
		return target;
	}

	internal static unsafe boost.nz* FailVariantAccess(boost.nz* variant)
	{
		// Reports the failed access through fon. The null or false return only satisfies the
		// signature.
		fon();
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FailVariantCheck()
	{
		fon();
		return false;
	}

	internal static unsafe void DestroyTrackedObjects(boost.oe* _First, boost.oe* _Last)
	{
		// Elements are 8 bytes apart with a counter at offset 4. As in variant case 0, fok runs
		// only for nonzero counters.
		for (boost.oe* item = _First; item != _Last; item = (boost.oe*)((byte*)item + 8))
		{
			uint counter = *(uint*)((byte*)item + 4);
			if (counter != 0u)
			{
				fok(counter);
			}
		}
	}

	internal static unsafe int LoadMenu(CMenu* menu, uint nIDResource)
	{
		// The resource id is truncated to 16 bits. Resource type 4 is the Win32 menu type, so the
		// module holding that menu is located before LoadMenuW loads it and ise attaches the
		// result to the CMenu.
		ushort resourceId = (ushort)nIDResource;
		return ise(menu, LoadMenuW(AfxFindResourceHandle(resourceId, 4), resourceId));
	}

	internal static unsafe void RegisterInterfacePageCleanup()
	{
		// Registers InterfacePageCleanup so iml runs at module exit.
		_atexit_m((delegate*<void>)&InterfacePageCleanup);
	}

	internal static void InterfacePageCleanup()
	{
		iml();
	}

	internal static unsafe CRuntimeClass* GetInterfaceTabPageBaseClass()
	{
		return fov();
	}

	internal static unsafe CSQCLBaseTabPage.ValidationInfo* AssignValidationInfo(CSQCLBaseTabPage.ValidationInfo* target, CSQCLBaseTabPage.ValidationInfo* source)
	{
		// The three fields are GCHandle slots at offsets 0, 4 and 8, holding message id, parameter
		// id and message text. Each value is read from the source and stored into the handle the
		// target already owns, so the target's slots must already be allocated.
		AssignMessageId((lt*)target, (lt*)source);
		AssignParameterId((ls*)((byte*)target + 4), (ls*)((byte*)source + 4));
		string message = fqa((lr*)((byte*)source + 8));
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)((byte*)target + 8));
		handle.Target = message;
		return target;
	}

	internal static unsafe void InterfacePageDoDataExchange(CSQCLInterfaceTabPage* page, CDataExchange* pDX)
	{
		// The base page exchanges its data first. The three check boxes 108, 109 and 113 are then
		// bound to ints at offsets 448, 452 and 456, the same controls the click handlers below
		// read.
		efv((CLSSInstSetupPage*)page, pDX);
		DDX_Check(pDX, 108, (int*)((byte*)page + 448));
		DDX_Check(pDX, 109, (int*)((byte*)page + 452));
		DDX_Check(pDX, 113, (int*)((byte*)page + 456));
	}

	internal static unsafe AFX_MSGMAP* InterfacePageGetMessageMap(CSQCLInterfaceTabPage* page)
	{
		return gwc();
	}

	internal static unsafe int InterfacePageOnInitDialog(CSQCLInterfaceTabPage* page)
	{
		fpd((CSQCLBaseTabPage*)page);
		fpv((CSQCLBaseTabPage*)page);
		// Returns TRUE, leaving MFC to set the default focus.
		return 1;
	}

	internal static unsafe int InterfacePageOnKillActive(CSQCLInterfaceTabPage* page)
	{
		// When the int at offset 352 is zero the page may be left at once. Otherwise ihe and fph
		// run first and isv decides the result.
		if (*(int*)((byte*)page + 352) == 0)
		{
			return 1;
		}
		ihe((CWnd*)page);
		fph((CSQCLBaseTabPage*)page);
		return isv((CPropertyPage*)page);
	}

	internal static unsafe int InterfacePageOnSetActive(CSQCLInterfaceTabPage* page)
	{
		fph((CSQCLBaseTabPage*)page);
		return 1;
	}

	internal static unsafe void OnDryingGasFlowCheck(CSQCLInterfaceTabPage* page)
	{
		// The check state is taken with BM_GETCHECK (240) on the window of control 108, and any
		// nonzero reply counts as checked.
		bool isChecked = SendMessageA(*(HWND__**)((byte*)ihh((CWnd*)page, 108) + 32), 240u, 0u, 0) != 0;
		oz* settings = (oz*)((byte*)page + 416);
		fqj(settings).UseDryingGasFlow = isChecked;
		// fpw gets control 111 and the new flag. Turning the option on also validates parameter
		// 13, the drying gas flow value.
		fpw((CSQCLBaseTabPage*)page, 111, fqj(settings).UseDryingGasFlow);
		if (fqj(settings).UseDryingGasFlow)
		{
			fpt((CSQCLBaseTabPage*)page, (RalveBex.ParameterID)13);
		}
	}

	internal static unsafe void OnHeatingGasFlowCheck(CSQCLInterfaceTabPage* page)
	{
		bool isChecked = SendMessageA(*(HWND__**)((byte*)ihh((CWnd*)page, 109) + 32), 240u, 0u, 0) != 0;
		oz* settings = (oz*)((byte*)page + 416);
		fqj(settings).UseHeatingGasFlow = isChecked;
		// Mirrors the drying gas handler: control 112 follows the flag, and parameter 14 is
		// validated only when the option becomes checked.
		fpw((CSQCLBaseTabPage*)page, 112, fqj(settings).UseHeatingGasFlow);
		if (fqj(settings).UseHeatingGasFlow)
		{
			fpt((CSQCLBaseTabPage*)page, (RalveBex.ParameterID)14);
		}
	}

	internal static unsafe void OnDesolvationTempCheck(CSQCLInterfaceTabPage* page)
	{
		bool isChecked = SendMessageA(*(HWND__**)((byte*)ihh((CWnd*)page, 113) + 32), 240u, 0u, 0) != 0;
		oz* settings = (oz*)((byte*)page + 416);
		fqj(settings).UseDesolvationTemp = isChecked;
		// Control 115 follows the flag, and no parameter is validated here.
		fpw((CSQCLBaseTabPage*)page, 115, fqj(settings).UseDesolvationTemp);
	}

	internal static unsafe void ValidateParameter12(CSQCLInterfaceTabPage* page)
	{
		fpt((CSQCLBaseTabPage*)page, (RalveBex.ParameterID)12);
	}

	internal static unsafe void ValidateDryingGasFlow(CSQCLInterfaceTabPage* page)
	{
		fpt((CSQCLBaseTabPage*)page, (RalveBex.ParameterID)13);
	}

	internal static unsafe void ValidateHeatingGasFlow(CSQCLInterfaceTabPage* page)
	{
		fpt((CSQCLBaseTabPage*)page, (RalveBex.ParameterID)14);
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe string GetManagedString(lr* reference)
	{
		// The native slot holds a GCHandle converted to IntPtr. The managed string is its target.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)reference);
		return (string)handle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe lr* SetManagedString(lr* reference, string t)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)reference);
		// Replaces the target of the existing handle without allocating a new one, so the slot
		// keeps the same IntPtr.
		handle.Target = t;
		return reference;
	}

	internal static unsafe ls* AssignParameterId(ls* target, ls* r)
	{
		// fqd reads the source value, which is then stored into the target's existing handle.
		// AssignMessageId works the same way through fqg.
		RalveBex.ParameterID parameterId = fqd(r);
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)target);
		handle.Target = parameterId;
		return target;
	}

	internal static unsafe lt* AssignMessageId(lt* target, lt* r)
	{
		RalveBex.MessageId messageId = fqg(r);
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)target);
		handle.Target = messageId;
		return target;
	}

	internal static unsafe CRuntimeClass* GetIpAddressDlgBaseClass()
	{
		return eag();
	}

	internal static unsafe void IpAddressDlgDoDataExchange(CSQCLIpAddressDlg* dialog, CDataExchange* pDX)
	{
		// Runs the base dialog exchange, then binds control 12 to the member at offset 480.
		ecu((CSizeDialog*)dialog, pDX);
		DDX_Control(pDX, 12, (CWnd*)((byte*)dialog + 480));
	}

	internal static unsafe AFX_MSGMAP* IpAddressDlgGetMessageMap(CSQCLIpAddressDlg* dialog)
	{
		return gxe();
	}

	internal static unsafe void IpAddressDlgOnOK(CSQCLIpAddressDlg* dialog)
	{
		iou((CDialog*)dialog);
	}

	internal static unsafe void IpAddressDlgOnCancel(CSQCLIpAddressDlg* dialog)
	{
		itc((CDialog*)dialog);
		// itc runs first. The flag at offset 612 shows that the timers are running, so both
		// timers, 3000 and 1000, are killed only then and the flag is reset, which makes a second
		// cancel harmless.
		if (*(int*)((byte*)dialog + 612) != 0)
		{
			KillTimer(*(HWND__**)((byte*)dialog + 32), 3000u);
			KillTimer(*(HWND__**)((byte*)dialog + 32), 1000u);
			*(int*)((byte*)dialog + 612) = 0;
		}
	}

	internal static unsafe void IpAddressDlgOnRefresh(CSQCLIpAddressDlg* dialog)
	{
		gxs(dialog);
	}

	internal static unsafe void IpAddressDlgOnTimer(CSQCLIpAddressDlg* dialog, uint nIDEvent)
	{
		// Ticks are ignored while the window is hidden. Timer 1000 calls gxk, timer 3000 sends
		// message 1029 to the window at offset 512, and any tick that arrives while the window is
		// visible ends in ihm.
		if (IsWindowVisible(*(HWND__**)((byte*)dialog + 32)) != 0)
		{
			if (1000u == nIDEvent)
			{
				gxk(dialog);
			}
			else if (3000u == nIDEvent)
			{
				SendMessageA(*(HWND__**)((byte*)dialog + 512), 1029u, 0u, 0);
			}
			ihm((CWnd*)dialog);
		}
	}

	internal static unsafe void IpAddressDlgForwardToBase(CSQCLIpAddressDlg* dialog)
	{
		edc((CSizeDialog*)dialog);
	}

	internal static unsafe void EnableIpAddressButtons(CSQCLIpAddressDlg* dialog, int bEnable)
	{
		// Controls 11 and 1 (IDOK) are each enabled or disabled only if they exist.
		CWnd* control = ihh((CWnd*)dialog, 11);
		if (control != null)
		{
			ihn(control, bEnable);
		}
		CWnd* okButton = ihh((CWnd*)dialog, 1);
		if (okButton != null)
		{
			ihn(okButton, bEnable);
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static unsafe RalveBex.PortInformationList GetPortList(za* reference)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)reference);
		return (RalveBex.PortInformationList)handle.Target;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe za* SetPortList(za* reference, RalveBex.PortInformationList t)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)reference);
		handle.Target = t;
		return reference;
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void FreePortListHandle(za* reference)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)reference);
		// After the handle is freed the slot is zeroed, so the same IntPtr is never turned back
		// into a handle.
		handle.Free();
		*(IntPtr*)reference = IntPtr.Zero;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecuritySafeCritical]
	internal static unsafe za* AllocPortListHandle(za* reference)
	{
		*(IntPtr*)reference = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return reference;
	}

	internal static unsafe int GetNextSelectedItem(CListCtrl* listCtrl, __POSITION** pos)
	{
		// The position stores index + 1, so 0 means no more items. Example: position 3 returns
		// item 2.
		uint index = (uint)(*(int*)pos - 1);
		HWND__* hwnd = *(HWND__**)((byte*)listCtrl + 32);
		*(int*)pos = SendMessageA(hwnd, 4108u, index, 2) + 1;
		return (int)index;
	}

	internal static unsafe AFX_MSGMAP* IpAddressListGetMessageMap(CSQCLIpAddressListCtrl* listCtrl)
	{
		return gyh();
	}

	internal static unsafe int IpAddressListOnCreate(CSQCLIpAddressListCtrl* listCtrl, tagCREATESTRUCTA* cs)
	{
		return eiq((CListCtrlEx*)listCtrl, cs);
	}

	internal static unsafe void SetIpAddressListColumnId(CSQCLIpAddressListCtrl* listCtrl, int nColID)
	{
		*(int*)((byte*)listCtrl + 200) = nColID;
	}

	internal static unsafe void IpAddressListOnColumnClick(CSQCLIpAddressListCtrl* listCtrl, tagNMHDR* pNMHDR, int* pResult)
	{
		// The offset 196 flag enables sorting. The clicked column is read at offset 16 of the
		// notification, and its entry in g_pSortParam toggles, so 1 becomes 2 and any other value
		// becomes 1.
		if (*(int*)((byte*)listCtrl + 196) != 0)
		{
			if (g_pSortParam != null)
			{
				int column = *(int*)((byte*)pNMHDR + 16);
				if (0 <= column && column < g_nColCount)
				{
					int* sortOrder = (int*)((byte*)g_pSortParam + column * 4);
					*sortOrder = 1 != *sortOrder ? 1 : 2;
					gyq(listCtrl, *(int*)((byte*)pNMHDR + 16));
					*(int*)((byte*)listCtrl + 192) = *(int*)((byte*)pNMHDR + 16);
				}
			}
			// The list handle is stored in the global before LVM_SORTITEMSEX (4177) is sent with
			// the column and cky. The sort message goes out even when the column was out of range,
			// and pResult is always 0.
			g_hList = *(HWND__**)((byte*)listCtrl + 32);
			SendMessageA(*(HWND__**)((byte*)listCtrl + 32), 4177u, (uint)(*(int*)((byte*)pNMHDR + 16)), cky);
		}
		*pResult = 0;
	}

	internal static unsafe void EnableIpAddressListSort(CSQCLIpAddressListCtrl* listCtrl, int bEnable)
	{
		*(int*)((byte*)listCtrl + 196) = bEnable;
		// With a header present, gyo runs and then HDM_SETIMAGELIST (4616) gives the header the
		// image list embedded at offset 160, whose handle sits 4 bytes into it. The reply goes to
		// ijs.
		CHeaderCtrl* header = itf((CListCtrl*)listCtrl);
		if (header != null)
		{
			gyo(listCtrl);
			CImageList* imageList = (CImageList*)((byte*)listCtrl + 160);
			_IMAGELIST* imageListHandle = imageList == null ? null : *(_IMAGELIST**)((byte*)imageList + 4);
			ijs(SendMessageA(*(HWND__**)((byte*)header + 32), 4616u, 0u, (int)imageListHandle));
		}
	}

	internal static unsafe void ResortIpAddressList(CSQCLIpAddressListCtrl* listCtrl)
	{
		// Resorts only when sorting is on, sort parameters exist and a column has been clicked; -1
		// at offset 192 means none has.
		if (*(int*)((byte*)listCtrl + 196) != 0 && g_pSortParam != null && -1 != *(int*)((byte*)listCtrl + 192))
		{
			g_hList = *(HWND__**)((byte*)listCtrl + 32);
			SendMessageA(*(HWND__**)((byte*)listCtrl + 32), 4177u, (uint)(*(int*)((byte*)listCtrl + 192)), cky);
		}
	}

	internal static unsafe void RegisterIpAddressListCleanup()
	{
		_atexit_m((delegate*<void>)&IpAddressListCleanup);
	}

	internal static void IpAddressListCleanup()
	{
		iml();
	}

	internal static unsafe void Destroy(boost.signals2.connection* connection)
	{
		foo((boost.oi*)connection);
	}

	internal static unsafe CObject* CreateMSParamPage()
	{
		// Allocates the 1640-byte page and constructs it with gzl. A null allocation returns null
		// without constructing anything.
		CSQCLMSParamPage* memory = (CSQCLMSParamPage*)@new(1640u);
		bool constructed = false;
		CSQCLMSParamPage* page;
		try
		{
			page = memory != null ? gzl(memory) : null;
			constructed = true;
		}
		finally
		{
			// If construction throws, the flag is still false and eac releases the raw memory
			// during unwinding, so the allocation does not leak.
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)&eac, (void*)memory);
			}
		}
		return (CObject*)page;
	}

	internal static unsafe CRuntimeClass* GetMSParamPageBaseClass()
	{
		return fov();
	}

	internal static unsafe void ResetOptional(boost.zo* optional)
	{
		// Only clears the engaged flag; nothing else in the storage changes.
		if (*(byte*)optional != 0)
		{
			*(byte*)optional = 0;
		}
	}

	internal static unsafe void MSParamPageDoDataExchange(CSQCLMSParamPage* page, CDataExchange* pDX)
	{
		efv((CLSSInstSetupPage*)page, pDX);
		// Nine controls are bound to members spaced mostly 128 bytes apart. Handlers later read
		// each control's window handle 32 bytes past its member.
		DDX_Control(pDX, 94, (CWnd*)((byte*)page + 488));
		DDX_Control(pDX, 97, (CWnd*)((byte*)page + 616));
		DDX_Control(pDX, 102, (CWnd*)((byte*)page + 744));
		DDX_Control(pDX, 104, (CWnd*)((byte*)page + 872));
		DDX_Control(pDX, 354, (CWnd*)((byte*)page + 1000));
		DDX_Control(pDX, 114, (CWnd*)((byte*)page + 1512));
		DDX_Control(pDX, 302, (CWnd*)((byte*)page + 1128));
		DDX_Control(pDX, 318, (CWnd*)((byte*)page + 1256));
		DDX_Control(pDX, 329, (CWnd*)((byte*)page + 1384));
	}

	internal static unsafe AFX_MSGMAP* MSParamPageGetMessageMap(CSQCLMSParamPage* page)
	{
		return gzr();
	}

	internal static unsafe void Destroy(boost.signals2.slot_base* slot)
	{
		hcn((std.of*)slot);
	}

	internal static unsafe void Destroy(boost.xz* value)
	{
		hcl((boost.yc*)value);
	}

	internal static unsafe void Destroy(boost.xy* value)
	{
		hcj((boost.yb*)value);
	}

	internal static unsafe void MSParamPageInitControls(CSQCLMSParamPage* page)
	{
		fpe((CSQCLBaseTabPage*)page);
		fpn((CSQCLBaseTabPage*)page);
		// The enable flag at offset 428 sets the check box at 776 (control 102) with BM_SETCHECK
		// (241). It also drives the grid and the show state passed to hbs, 5 to show and 0 to
		// hide. Interface type 3 is passed to the grid here.
		bool enabled = *((byte*)page + 428) != 0;
		SendMessageA(*(HWND__**)((byte*)page + 776), 241u, enabled ? 1u : 0u, 0);
		geb(*(CSQCLEventTableGrid**)((byte*)page + 456), enabled, (RalveBex.InterfaceType)3);
		hbs(page, enabled ? 5 : 0);
		hbc(page);
	}

	internal static unsafe void UpdateAnalogParameters(CSQCLMSParamPage* page, RalveBex.InstrumentParameter newInstParam)
	{
		// Copies only the three analog fields from the new parameters onto the document's
		// instrument parameters.
		RalveBex.InstrumentParameter instParam = evn((gw*)((byte*)page + 448)).InstParam;
		instParam.AnalogMaxIntensity = newInstParam.AnalogMaxIntensity;
		instParam.AnalogUseFlag = newInstParam.AnalogUseFlag;
		instParam.AnalogEditFlag = newInstParam.AnalogEditFlag;
	}

	internal static unsafe int MSParamPageOnSetActive(CSQCLMSParamPage* page)
	{
		// had runs before fph, which runs before hab, and the page reports success.
		had(page);
		fph((CSQCLBaseTabPage*)page);
		hab(page);
		return 1;
	}

	internal static unsafe void MSParamPageOnContextMenu(CSQCLMSParamPage* page, CWnd* pWnd, CPoint pos)
	{
		if (hao(page, pos) != 0)
		{
			gdv(*(CSQCLEventTableGrid**)((byte*)page + 456));
		}
	}

	internal static unsafe void MSParamPageOnEnableCheck(CSQCLMSParamPage* page)
	{
		// The stored flag is compared with the box's new state so fpp runs only when the state
		// really changed. The grid then gets the flag with the current ionization mode, and both
		// the area passed to hbs and the window at offset 460 are shown or hidden.
		bool wasEnabled = *((byte*)page + 428) != 0;
		bool enabled = SendMessageA(*(HWND__**)((byte*)page + 776), 240u, 0u, 0) != 0;
		*(bool*)((byte*)page + 428) = enabled;
		if (wasEnabled != enabled)
		{
			fpp((CSQCLBaseTabPage*)page);
		}
		CSQCLEventTableGrid* grid = *(CSQCLEventTableGrid**)((byte*)page + 456);
		geb(grid, enabled, fqj((oz*)((byte*)page + 416)).IonizationMode);
		imx(grid, 1);
		hbs(page, enabled ? 5 : 0);
		ihg(*(CWnd**)((byte*)page + 460), enabled ? 5 : 0);
	}

	internal static unsafe void MSParamPageOnMzInputCheck(CSQCLMSParamPage* page)
	{
		// Reads the state the user just set on control 104 (window at 904) and asks for
		// confirmation. A reply of 2 (IDCANCEL) restores the opposite check state and leaves the
		// document unchanged.
		bool isMzInput = SendMessageA(*(HWND__**)((byte*)page + 904), 240u, 0u, 0) == 1;
		int answer = MSG_DisplayMessage(4491056, 0, 49u, 1);
		if (2 == answer)
		{
			SendMessageA(*(HWND__**)((byte*)page + 904), 241u, isMzInput ? 0u : 1u, 0);
		}
		else
		{
			gw* document = (gw*)((byte*)page + 448);
			evn(document).InstParam.IsMzInput = isMzInput;
			gei(*(CSQCLEventTableGrid**)((byte*)page + 456), isMzInput, true);
			// On confirmation, every SIM event clears the table of each analog output in mode 1,
			// so tables built for the old input mode are not kept.
			foreach (RalveBex.AcquisitionEvent acquisitionEvent in evn(document).EventList.Events)
			{
				if (acquisitionEvent.IsSIM())
				{
					foreach (RalveBex.AnalogoutParam analogout in acquisitionEvent.AnalogoutList.Analogout)
					{
						if (analogout.OutputMode == (RalveBex.AnalogoutParam.Types.AnalogOutputMode)1)
						{
							analogout.McTable.Clear();
						}
					}
				}
			}
		}
	}

	internal static unsafe void MSParamPageOnAnalogEventCheck(CSQCLMSParamPage* page)
	{
		// Only turning the option on asks for confirmation. A cancel unchecks control 302 (window
		// at 1160) and returns before the document changes.
		bool hasAnalogEvent = SendMessageA(*(HWND__**)((byte*)page + 1160), 240u, 0u, 0) != 0;
		CSQCLEventTableGrid* grid = *(CSQCLEventTableGrid**)((byte*)page + 456);
		if (hasAnalogEvent)
		{
			if (2 == MSG_DisplayMessage(4490912, 0, 49u, 1))
			{
				SendMessageA(*(HWND__**)((byte*)page + 1160), 241u, 0u, 0);
				return;
			}
			uint startTime = 0u;
			uint endTime = 0u;
			// The analysis start and end times of the event list are passed to the grid as its
			// range.
			evn((gw*)((byte*)page + 448)).EventList.GetAnalysisTime(ref startTime, ref endTime, 0);
			geh(grid, (int)startTime, (int)endTime);
		}
		// The document flag, the grid and hba are updated both when the option is turned on and
		// when it is turned off.
		evn((gw*)((byte*)page + 448)).InstParam.ExistAnalogEvent = hasAnalogEvent;
		ged(grid, hasAnalogEvent);
		hba(page);
	}
}
