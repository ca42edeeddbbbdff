/*
 * Event handlers for a mass-spectrometry parameter page, plus low-level helpers they and nearby
 * code use. The page handlers reach page state through fixed byte offsets from the page pointer.
 * The acquisition method sits behind a GCHandle at +448, configuration at +412, a time program at
 * +452, and window handles at +32, +1288 and +1544. Changing the tab selection switches the page
 * between the SCAN and SIM layouts, and validation collects the managed objects and checks SIM
 * events. The helpers cover GCHandle access, optional-value assignment and equality, string
 * comparison, a buffer of 12-byte elements, variant destruction and numbers stored as
 * base-100000000 limbs.
 */
using System;
using System.Runtime.InteropServices;


internal partial class Module1 {
    
    internal unsafe static void hba(CSQCLMSParamPage* a) {
        // Passes 1 when the acquisition method reports an analog event and 0 otherwise to ihn, for
        // the child that ihh finds under id 101.
        ihn(ihh(((CWnd*)(a)), 101), (evn(((gw*)((int)(a) + 448))).InstParam.ExistAnalogEvent ? 1 : 0));
    }
    
    internal unsafe static void hbb(CSQCLMSParamPage* a) {
        // Forwards the page to har unchanged.
        har(a);
    }
    
    /// <summary>
    /// Shows the SCAN layout: the child window at +872 gets 0 and the one at +1000 gets 5, which is
    /// the reverse of hbd. The mode is then stored through the handle at +456.
    /// </summary>
    internal unsafe static void hbc(CSQCLMSParamPage* a) {
        ihg(((CWnd*)((int)(a) + 872)), 0);
        ihg(((CWnd*)((int)(a) + 1000)), 5);
        gec(*((int*)((int)(a) + 456)), Mass_ACQ_MODE.SCAN);
        // Passing a null rectangle to InvalidateRect marks the whole client area of the page
        // window (+32) for repainting, without erasing the background.
        InvalidateRect(*((int*)((int)(a) + 32)), 0, 0);
    }
    
    /// <summary>
    /// Mirror of hbc for SIM mode: the two child windows swap values and the mode becomes SIM, so
    /// calling hbc and hbd in turn toggles between the two layouts.
    /// </summary>
    internal unsafe static void hbd(CSQCLMSParamPage* a) {
        ihg(((CWnd*)((int)(a) + 872)), 5);
        ihg(((CWnd*)((int)(a) + 1000)), 0);
        gec(*((int*)((int)(a) + 456)), Mass_ACQ_MODE.SIM);
        InvalidateRect(*((int*)((int)(a) + 32)), 0, 0);
    }
    
    internal unsafe static void hbe(CSQCLMSParamPage* a) {
        // b is only the address +412 reinterpreted. It is cast back to pa* before use, so its
        // declared page type does not matter.
        CSQCLMSParamPage* b = ((CSQCLMSParamPage*)((int)(a) + 412));
        uint c = fqo(((pa*)(b))).PolaritySwitchTimeMsec;
        // The settling time is the first argument and the polarity switch time the second, so the
        // rates are recomputed from the current configuration before haw runs.
        evn(((gw*)((int)(a) + 448))).UpdateSamplingRateAndEventTime(fqo(((pa*)(b))).SettlingTimeMsec, c);
        haw(a);
    }
    
    internal unsafe static void hbf(CSQCLMSParamPage* a, int rowCount) {
        // Yields 1 while rowCount is below 1000 and 0 from 1000 upward. For example, 999 rows give
        // 1 and 1000 rows give 0.
        int num = ((int)(1000u) > rowCount ? 1 : 0);
        ihn(ihh(((CWnd*)(a)), 105), num);
    }
    
    internal unsafe static void hbg(CSQCLMSParamPage* a) {
        // Passes the integer at +456, the same handle gec receives, to gef.
        gef(*((int*)((int)(a) + 456)));
    }
    
    internal unsafe static void hbk(CSQCLMSParamPage* a) {
        // The reply to message 327 from the control whose handle is at +1544 is cast straight to
        // DetectorVoltageMode. The reply value must therefore line up with the enum values.
        int num = SendMessageA(*((int*)((int)(a) + 1544)), 327u, 0u, 0);
        evn(((gw*)((int)(a) + 448))).InstParam.DetectorVoltageMode = ((RalveBex.DetectorVoltageMode)(num));
        // hbj runs only after the new mode has been stored, so it sees the updated value.
        hbj(a);
    }
    
    internal unsafe static void hbl(CSQCLMSParamPage* a) {
        // hbl and hbm both forward to hbo, so both events get the same handling.
        hbo(a);
    }
    
    internal unsafe static void hbm(CSQCLMSParamPage* a) {
        hbo(a);
    }
    
    internal unsafe static int hbp(CSQCLMSParamPage* a, System.Collections.Generic.List<RalveBex.ValidateResult> resultList) {
        // Collects the configuration (+412), acquisition method (+448), the fqk result for +416
        // and the time program (+452), and passes them with resultList to fhu. fhu's integer
        // result is returned unchanged.
        return fhu(hci(((pa*)((int)(a) + 412))), hch(((gw*)((int)(a) + 448))), fqk(((oz*)((int)(a) + 416))), hcd(((zs*)((int)(a) + 452))), resultList);
    }
    
    /// <summary>
    /// Returns 0 as soon as any SIM event has an empty MzList, after showing one message. Otherwise
    /// it returns 1, including when there are no events at all.
    /// </summary>
    internal unsafe static int hbq(CSQCLMSParamPage* a) {
        System.Collections.Generic.IEnumerator<RalveBex.AcquisitionEvent> enumerator = evn(((gw*)((int)(a) + 448))).EventList.Events.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                RalveBex.AcquisitionEvent acquisitionEvent = enumerator.Current;
                if ((acquisitionEvent.IsSIM() && (acquisitionEvent.SimEvent.MzList.Count == 0))) {
                    MSG_DisplayMessage(-2147186895, 0, 48u, 1);
                    return 0;
                }
            }
        }
        finally {
            if ((enumerator != null)) {
                enumerator.Dispose();
            }
        }
        return 1;
    }
    
    internal unsafe static void hbs(CSQCLMSParamPage* a, int nCmdShow) {
        // Applies the same show value to the four children 259, 114, 117 and 260, so they always
        // appear or hide as a group.
        ihg(ihh(((CWnd*)(a)), 259), nCmdShow);
        ihg(ihh(((CWnd*)(a)), 114), nCmdShow);
        ihg(ihh(((CWnd*)(a)), 117), nCmdShow);
        ihg(ihh(((CWnd*)(a)), 260), nCmdShow);
    }
    
    internal unsafe static void hbt(CSQCLMSParamPage* a, uint nType, int cx, int cy) {
        // The base page handles the resize first; hbv then runs against the already-updated base
        // state.
        efy(((CLSSInstSetupPage*)(a)), nType, cx, cy);
        hbv(a);
    }
    
    internal unsafe static void hbu(CSQCLMSParamPage* a, uint nSBCode, uint nPos, CScrollBar* pScrollBar) {
        // Same order as hbt: the base scroll handling runs before hbv.
        efz(((CLSSInstSetupPage*)(a)), nSBCode, nPos, pScrollBar);
        hbv(a);
    }
    
    internal unsafe static CSQCLBaseTabPage.ValidationInfo* hbw(CSQCLMSParamPage* a, int resId) {
        // Delegates to the base tab page with the resource id unchanged.
        return fpu(((CSQCLBaseTabPage*)(a)), resId);
    }
    
    internal unsafe static void hbx(CSQCLMSParamPage* a, tagNMHDR* pNMHDR, int* pResult) {
        *(((int*)(pResult))) = 0;
        // Selection 0 of the control at +1288 chooses the SCAN layout (hbc). Any other value
        // chooses SIM (hbd). The result is always set to 0 first, on both paths.
        if ((SendMessageA(*((int*)((int)(a) + 1288)), 4875u, 0u, 0) == 0)) {
            hbc(a);
            return;
        }
        hbd(a);
    }
    
    internal unsafe static void hby(boost.yb* a) {
        // Forwards to hcj unchanged.
        hcj(a);
    }
    
    internal unsafe static void hbz(boost.yc* a) {
        hcl(a);
    }
    
    internal unsafe static void hca(std.zq* a) {
        // The pointer-sized field at +4 is passed to ffw only when it is nonzero, so a zero field
        // makes this a no-op.
        uint num = ((uint)(*((int*)((int)(a) + 4))));
        if ((num != 0)) {
            ffw(num);
        }
    }
    
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static RalveBex.AcquisitionTimeProgram hcc(zs* a) {
        // The first 32-bit field of a zs holds a GCHandle value. Its Target is cast to
        // AcquisitionTimeProgram, so the cast throws if the handle holds another type.
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        return ((RalveBex.AcquisitionTimeProgram)(gchandle.Target));
    }
    
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static RalveBex.AcquisitionTimeProgram hcd(zs* a) {
        // Identical to hcc; both read the same handle field.
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        return ((RalveBex.AcquisitionTimeProgram)(gchandle.Target));
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static zs* hce(zs* a, RalveBex.AcquisitionTimeProgram t) {
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        // Replaces the handle's target in place. The handle value stored in a is unchanged, so
        // copies of it see the new object.
        gchandle.Target = t;
        return a;
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static void hcf(zs* a) {
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        // Frees the handle and then zeroes the field, so the stored value no longer refers to the
        // freed handle.
        gchandle.Free();
        *(((int*)(a))) = 0;
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static zs* hcg(zs* a) {
        // Allocates a handle with a null target and stores it in the first field. hce is then used
        // to give it an object, and hcf must eventually free it.
        IntPtr ptr = ((IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null)));
        *(((int*)(a))) = ((int)(ptr.ToPointer()));
        return a;
    }
    
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static RalveBex.AcquisitionMethod hch(gw* a) {
        // Same pattern as hcc, but the target is cast to AcquisitionMethod.
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        return ((RalveBex.AcquisitionMethod)(gchandle.Target));
    }
    
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static RalveBex.ConfigInformation hci(pa* a) {
        // Same pattern, but the target is cast to ConfigInformation.
        System.IntPtr intPtr = new System.IntPtr(*(((int*)(a))));
        System.Runtime.InteropServices.GCHandle gchandle = ((System.Runtime.InteropServices.GCHandle)(intPtr));
        return ((RalveBex.ConfigInformation)(gchandle.Target));
    }
    
    /// <summary>
    /// Optional assignment. The byte at offset 0 is the has-value flag and the int at +4 is the
    /// value. Both set: copy the value. Only a set: clear a's flag. Only rhs set: copy the value
    /// and set a's flag. Both empty: nothing changes.
    /// </summary>
    internal unsafe static void hco(boost.optional_detail.zp* a, boost.optional_detail.zp* rhs) {
        if ((((*(((byte*)(a)))) != 0) 
                    && ((*(((byte*)(rhs)))) != 0))) {
            *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
        }
        else {
            if ((((*(((byte*)(a)))) != 0) 
                        && ((*(((byte*)(rhs)))) == 0))) {
                *(((byte*)(a))) = ((byte)(0));
            }
            else {
                if ((((*(((byte*)(a)))) == 0) 
                            && ((*(((byte*)(rhs)))) != 0))) {
                    *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
                    *(((byte*)(a))) = ((byte)(1));
                }
            }
        }
    }
    
    /// <summary>
    /// Same four-case assignment as hco, for the same layout.
    /// </summary>
    internal unsafe static void ixk(boost.optional_detail.zp* a, boost.optional_detail.zp* rhs) {
        if ((((*(((byte*)(a)))) != 0) 
                    && ((*(((byte*)(rhs)))) != 0))) {
            *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
        }
        else {
            if ((((*(((byte*)(a)))) != 0) 
                        && ((*(((byte*)(rhs)))) == 0))) {
                *(((byte*)(a))) = ((byte)(0));
            }
            else {
                if ((((*(((byte*)(a)))) == 0) 
                            && ((*(((byte*)(rhs)))) != 0))) {
                    *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
                    *(((byte*)(a))) = ((byte)(1));
                }
            }
        }
    }
    
    internal unsafe static void hcw(boost.signals2.detail.vj* a) {
        // The critical section pointer is at +28. Every hcx must be paired with a later hcw on the
        // same object.
        LeaveCriticalSection(*(((int*)(((int)(a) + 28)))));
    }
    
    internal unsafe static void hcx(boost.signals2.detail.vj* a) {
        EnterCriticalSection(*(((int*)(((int)(a) + 28)))));
    }
    
    internal unsafe static void hde(boost.signals2.detail.vn* a) {
        LeaveCriticalSection(*(((int*)(((int)(a) + 28)))));
    }
    
    internal unsafe static void hdf(boost.signals2.detail.vn* a) {
        // Same pairing rule as hcx/hcw, with hde as the matching leave call.
        EnterCriticalSection(*(((int*)(((int)(a) + 28)))));
    }
    
    internal unsafe static void hdk(boost.vs* a) {
        // Calls fok with the field at +4 only when it is nonzero.
        uint num = ((uint)(*((int*)((int)(a) + 4))));
        if ((num != 0)) {
            fok(num);
        }
    }
    
    internal unsafe static void hdm(boost.vx* a) {
        // Same null-guarded call as hdk.
        uint num = ((uint)(*((int*)((int)(a) + 4))));
        if ((num != 0)) {
            fok(num);
        }
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hdw(boost.signals2.detail.uw* a, std.vt* arg1, std.vt* arg2) {
        int num = *(((int*)(arg1)));
        int num2 = *(((int*)(arg2)));
        if ((num != num2)) {
            if ((num < num2)) {
                return false;
            }
        }
        else {
            // This branch decides whether arg1 orders before arg2. The second block repeats the
            // test with the arguments reversed.
            if (((num == 1) 
                        && ((*(((int*)(((int)(arg1) + 8))))) < (*(((int*)(((int)(arg2) + 8)))))))) {
                return false;
            }
        }
        if ((num2 != num)) {
            if ((num2 < num)) {
                return false;
            }
        }
        else {
            if (((num2 == 1) 
                        && ((*(((int*)(((int)(arg2) + 8))))) < (*(((int*)(((int)(arg1) + 8)))))))) {
                return false;
            }
        }
        return true;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hdy(boost.signals2.detail.uz* a, std.vt* arg1, std.vt* arg2) {
        int num = *(((int*)(arg1)));
        int num2 = *(((int*)(arg2)));
        if ((num != num2)) {
            if ((num < num2)) {
                return false;
            }
        }
        else {
            if (((num == 1) 
                        && ((*(((int*)(((int)(arg1) + 8))))) < (*(((int*)(((int)(arg2) + 8)))))))) {
                return false;
            }
        }
        if ((num2 != num)) {
            if ((num2 < num)) {
                return false;
            }
        }
        else {
            if (((num2 == 1) 
                        && ((*(((int*)(((int)(arg2) + 8))))) < (*(((int*)(((int)(arg1) + 8)))))))) {
                return false;
            }
        }
        return true;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hea(std.of* a, uint _Newcapacity) {
        *(((int*)(a))) = 0;
        *(((int*)(((int)(a) + 4)))) = 0;
        *(((int*)(((int)(a) + 8)))) = 0;
        if ((_Newcapacity <= 0)) {
            return (0 != 0);
        }
        // 357913941 is the largest count whose byte size, count × 12, still fits in 32 bits,
        // because 4294967295 / 12 = 357913941.25.
        if ((_Newcapacity > 357913941)) {
            hed();
        }
        boost.oa* buffer = hee(((std.pg*)(a)), _Newcapacity);
        *(((int*)(a))) = ((int)(buffer));
        *(((int*)(((int)(a) + 4)))) = ((int)(buffer));
        *(((int*)(((int)(a) + 8)))) = (((int)(_Newcapacity * 12)) + ((int)(buffer)));
        return (1 != 0);
    }
    
    internal unsafe static boost.oa* hee(std.pg* a, uint _Count) {
        // Each element is 12 bytes. Counts above 357913941 would overflow, so the size is forced
        // to 0xFFFFFFFF before the call to eih.
        uint bytes = (_Count * 12);
        void* ptr0;
        if ((357913941 < _Count)) {
            bytes = 4294967295;
            ptr0 = eih(bytes);
        }
        else {
            // Requests under 4096 bytes use the standard allocator, and a zero-byte request
            // returns null without allocating. Larger requests go to eih.
            if ((bytes < 4096)) {
                ptr0 = ((bytes != 0) ? @new(bytes) : null);
            }
            else {
                ptr0 = eih(bytes);
            }
        }
        return ((boost.oa*)(ptr0));
    }
    
    internal unsafe static SQCL.ze* heg(SQCL.ze* a, boost.units.zv* source, void* __unnamed001) {
        // The factor is 0.016666… × 0.001, from hfx. For example, a source value of 60000 becomes
        // 60000 × 0.016666… × 0.001 = 1.0.
        double num = hfx();
        *(((double*)(a))) = ((*(((int*)(source)))) * num);
        return a;
    }
    
    internal unsafe static void heh(boost.oa* a, boost.detail.variant.destroyer* visitor) {
        // A negative discriminator marks the value as held in backup storage, and the real index
        // is -1 - num. For example, -2 gives index 1. The value itself starts at +4.
        int num = *(((int*)(a)));
        hfa(num, ((num < 0) ? ((-1 - num)) : (num)), visitor, ((void*)(((int)(a) + 4))), default(boost.mpl.ny), default(boost.oa.has_fallback_type_), null, null);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hem(std.dw* a, std.dw* _Right) {
        sbyte* rightData = ((sbyte*)(_Right));
        if ((16u <= ((uint)(*(((int*)(((int)(_Right) + 20)))))))) {
            rightData = ((sbyte*)(*(((int*)(_Right)))));
        }
        sbyte* leftData = ((sbyte*)(a));
        if ((16u <= ((uint)(*(((int*)(((int)(a) + 20)))))))) {
            leftData = ((sbyte*)(*(((int*)(a)))));
        }
        uint size = ((uint)(*(((int*)(((int)(a) + 16))))));
        if ((((int)(size)) != (*(((int*)(((int)(_Right) + 16))))))) {
            return false;
        }
        for (uint i = 0; (i < size); i++) {
            if ((((byte*)(leftData))[i] != ((byte*)(rightData))[i])) {
                return false;
            }
        }
        return true;
    }
    
    internal unsafe static void hen(boost.optional_detail.wa* a, boost.optional_detail.wa* rhs) {
        if ((((*(((byte*)(a)))) != 0) 
                    && ((*(((byte*)(rhs)))) != 0))) {
            *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
        }
        else {
            if ((((*(((byte*)(a)))) != 0) 
                        && ((*(((byte*)(rhs)))) == 0))) {
                *(((byte*)(a))) = ((byte)(0));
            }
            else {
                if ((((*(((byte*)(a)))) == 0) 
                            && ((*(((byte*)(rhs)))) != 0))) {
                    *(((int*)(((int)(a) + 4)))) = *(((int*)(((int)(rhs) + 4))));
                    *(((byte*)(a))) = ((byte)(1));
                }
            }
        }
    }
    
    internal unsafe static void gtw(std.tm* a, std._Not_a_node_tag A_0) {
    }
    
    internal unsafe static void gtz(std.to* a, std._Not_a_node_tag A_0) {
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hez(boost.zo* x, boost.zo* y) {
        byte xInitialized = *(((byte*)(x)));
        if (((xInitialized == 0) != ((*(((byte*)(y)))) == 0))) {
            return false;
        }
        if ((xInitialized == 0)) {
            return true;
        }
        return ((*(((int*)(((int)(x) + 4))))) == (*(((int*)(((int)(y) + 4))))));
    }
    
    internal unsafe static void hfa(int internal_which, int logical_which, boost.detail.variant.destroyer* visitor, void* storage, boost.mpl.ny __unnamed004, boost.oa.has_fallback_type_ no_backup_flag, boost.mpl.rf* __unnamed006, boost.detail.variant.rh* __unnamed007) {
        // Each of the first three indices calls the matching teardown routine on the storage, cast
        // to that alternative's type.
        switch (logical_which) {
            case 0:
                gyv(((boost.od*)(storage)));
                break;
            case 1:
                gyy(((boost.og*)(storage)));
                break;
            case 2:
                hig(((boost.signals2.detail.foreign_void_weak_ptr*)(storage)), 0u);
                break;
            default: {
                int calls = (((logical_which >= 3) && (logical_which <= 19)) ? (21 - logical_which) : 1);
                for (int i = 0; (i < calls); i++) {
                    frv();
                }
                break;
            }
        }
    }
    
    internal unsafe static void hfi(std.ri* a) {
        // Passes the three pointer-sized fields at 0, +4 and +8 to hej.
        hej(*(((int*)(a))), *(((int*)(((int)(a) + 4)))), *(((int*)(((int)(a) + 8)))));
    }
    
    internal unsafe static void* hfj(boost.detail.zy* a) {
        // hfj, hfk and the similar hfm, hfn, hfp, hfq, hfs and hft all return null and ignore
        // their arguments.
        return null;
    }
    
    internal unsafe static void* hfk(boost.detail.zy* a, type_info* A_0) {
        return null;
    }
    
    internal unsafe static void hfl(boost.detail.zy* a) {
        // Passes the field at +12 to hgu. hfo does the same with hgt.
        hgu(*(((int*)(((int)(a) + 12)))));
    }
    
    internal unsafe static void* hfm(boost.detail.zz* a) {
        return null;
    }
    
    internal unsafe static void* hfn(boost.detail.zz* a, type_info* A_0) {
        return null;
    }
    
    internal unsafe static void hfo(boost.detail.zz* a) {
        hgt(*(((int*)(((int)(a) + 12)))));
    }
    
    internal unsafe static void* hfp(boost.detail.aaa* a) {
        return null;
    }
    
    internal unsafe static void* hfq(boost.detail.aaa* a, type_info* A_0) {
        return null;
    }
    
    internal unsafe static void* hfs(boost.detail.aab* a) {
        return null;
    }
    
    internal unsafe static void* hft(boost.detail.aab* a, type_info* A_0) {
        return null;
    }
    
    internal static double hfx() {
        // hgl returns 1/60, so this returns 1/60000, about 1.6667e-5.
        return hgl()* 0.001;
    }
    
    internal unsafe static void hfy(boost.multiprecision.backends.zx* a) {
        // Flips the sign byte at +44 for every value except a class-0 value whose leading limb is
        // 0. That zero keeps its sign unchanged.
        if (!(((*(((int*)(((int)(a) + 48))))) == 0) 
                    && ((*(((int*)(a)))) == 0))) {
            *(((sbyte*)(((int)(a) + 44)))) = ((sbyte)(((*(((byte*)(((int)(a) + 44))))) == 0)? (1) : (0)));
        }
    }
    
    internal unsafe static void hgk(std.aac* a) {
    }
    
    internal static double hgl() {
        return hgo();
    }
    
    internal static double hgo() {
        return 0.016666666666666666;
    }
    
    internal unsafe static void hhf(uint* _First, uint* _Last) {
        // Reverses [_First, _Last) in place as 4-byte elements.
        __std_reverse_trivially_swappable_4(((void*)(_First)), ((void*)(_Last)));
    }
    
    internal unsafe static void hhh(boost._bi.zg* a, boost.signals2.detail.tracked_objects_visitor* v) {
    }
    
    internal unsafe static void hhi(boost._bi.zh* a, boost.signals2.detail.tracked_objects_visitor* v) {
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hhm(uint* d) {
        // True when the limb is nonzero.
        return ((*(((int*)(d)))) != 0);
    }
    
    /// <summary>
    /// Three-way compare returning -1, 0 or 1. The class is at +48, the sign byte at +44 (nonzero
    /// means negative), the exponent at +40 and the limbs at offset 0.
    /// </summary>
    internal unsafe static int hhu(boost.multiprecision.backends.zx* a, boost.multiprecision.backends.zx* v) {
        int num = *(((int*)(((int)(a) + 48))));
        // Both values are class 0 (finite). A leading limb of 0 means zero, so zero against zero
        // gives 0, and zero against v returns the opposite of v's sign.
        if ((num == 0)) {
            int num2 = *(((int*)(((int)(v) + 48))));
            if ((num2 == 0)) {
                bool vIsZero = ((*(((int*)(v)))) == 0);
                if (((*(((int*)(a)))) == 0)) {
                    if (vIsZero) {
                        return 0;
                    }
                    return (((*(((byte*)(((int)(v) + 44))))) == 0)? (-1) : (1));
                }
                if (vIsZero) {
                    return (((*(((byte*)(((int)(a) + 44))))) == 0)? (1) : (-1));
                }
                byte aSign = *(((byte*)(((int)(a) + 44))));
                if ((aSign != (*(((byte*)(((int)(v) + 44))))))) {
                    return ((aSign == 0)? (1) : (-1));
                }
                int aExponent = *(((int*)(((int)(a) + 40))));
                int vExponent = *(((int*)(((int)(v) + 40))));
                // With equal signs, a smaller exponent means a smaller magnitude. For example,
                // positive a with exponent 2 against exponent 5 returns -1, and the result flips
                // when both are negative.
                if ((aExponent != vExponent)) {
                    int num4 = ((aExponent < vExponent)? (1) : (-1));
                    if ((aSign != 0)) {
                        return num4;
                    }
                    return -num4;
                }
                // Exponents match, so hhv compares the limbs. Its result is negated when both
                // values are negative.
                int num5 = hhv(a, ((std.aad*)(v)));
                if (((*(((byte*)(((int)(a) + 44))))) == 0)) {
                    return num5;
                }
                return -num5;
            }
        }
        if ((num != 2)) {
            int num6 = *(((int*)(((int)(v) + 48))));
            if ((num6 != 2)) {
                // Class-1 values order only by sign: two of the same sign compare equal. A class-1
                // a beats a finite v when positive, and a finite a against a class-1 v takes the
                // opposite of v's sign.
                if (((num == 1) 
                            && (num6 == 1))) {
                    byte sign = *(((byte*)(((int)(a) + 44))));
                    if ((sign == (*(((byte*)(((int)(v) + 44))))))) {
                        return 0;
                    }
                    return ((sign == 0)? (1) : (-1));
                }
                if ((num == 1)) {
                    return (((*(((byte*)(((int)(a) + 44))))) == 0)? (1) : (-1));
                }
                return (((*(((byte*)(((int)(v) + 44))))) == 0)? (-1) : (1));
            }
        }
        // Reached when either side is class 2: a class-2 a always returns 1, otherwise a class-2 v
        // returns -1.
        return ((num == 2)? (1) : (-1));
    }
    
    /// <summary>
    /// Multiplies u by v in place over p base-100000000 limbs, with limb 0 the most significant. It
    /// returns the carry out of limb 0. Going from i = p-1 down to 0 means u[i] is overwritten only
    /// after every lower u limb it needs has been read.
    /// </summary>
    internal unsafe static uint hhw(uint* u, uint* v, int p) {
        ulong num = 0;
        for (int i = (p - 1); (i >= 0); i--) {
            ulong num2 = 0;
            ulong num3 = 0;
            ulong num4 = num;
            int j = i;
            uint* pU = u;
            // Each pass adds two products, v[j]·u[i-j] and v[j-1]·u[i-j+1], which advances j by 2.
            // An odd leftover j = 0 is handled below together with the carry.
            while ((j >= 1)) {
                num2 += (((ulong)(v[j])) * ((ulong)(pU[0])));
                num3 += (((ulong)(v[(j - 1)])) * ((ulong)(pU[1])));
                j = (j - 2);
                pU = (pU + 2);
            }
            if ((j >= 0)) {
                num4 = ((((ulong)(u[(i - j)])) * ((ulong)(v[j]))) + num);
            }
            num4 = (num4 + (num3 + num2));
            // Splits the sum into a limb and a carry. For example, with p = 1, u[0] = 60000000 and
            // v[0] = 2, the sum is 120000000, so u[0] becomes 20000000 and the function returns 1.
            ulong num5 = (num4 / 100000000UL);
            u[i] = ((uint)((num4 - (num5 * 100000000UL))));
            num = num5;
        }
        return ((uint)(num));
    }
    
    internal unsafe static uint* hie(uint* _First, uint* _Last, uint* _Dest) {
        // The count is in bytes, and the return value is _Dest advanced by that many bytes: one
        // past the last copied element. memmove allows the ranges to overlap.
        uint num = ((uint)(((int)(_Last)) - (int)(_First)));
        memmove(((void*)(_Dest)), ((void*)(_First)), num);
        return ((uint*)(((int)(num/1u)) + ((int)(_Dest))));
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hil(sbyte* c) {
        // False only when the character is '0' (byte 48).
        return ((((*(((byte*)(c))) == 48)? (1) : (0)) != 0)? (0 != 0) : (1 != 0));
    }
    
    internal unsafe static sbyte* hip(std.dw* a, uint _Off) {
        // Calls hlk when the offset is at or beyond the size stored at +16.
        if (((uint)(*(((int*)(((int)(a) + 16)))))) <= _Off) {
            hlk();
        }
        sbyte* data = ((sbyte*)(a));
        // A capacity at +20 of 16 or more means the characters are in a separate buffer whose
        // address is the first field. Below that they are stored inline at the start of the
        // object.
        if ((16u <= ((uint)(*(((int*)(((int)(a) + 20)))))))) {
            data = ((sbyte*)(*(((int*)(a)))));
        }
        return ((sbyte*)(((int)(data)) + ((int)(_Off))));
    }
    
    internal unsafe static std.dw* hir(std.dw* a, sbyte* _Ptr) {
        // Counts bytes up to the terminating zero, then passes _Ptr and that length to fse.
        sbyte* pchCur = _Ptr;
        if ((((*(((sbyte*)(_Ptr)))) != 0)? (1) : (0)) != 0) {
            do {
                pchCur = ((sbyte*)(((int)(pchCur)) + ((int)(1))));
            } while ((((*(((sbyte*)(pchCur)))) != 0)? (1) : (0)) != 0);
        }
        int num = ((int)(((uint)(((int)(pchCur)) - (int)(_Ptr)))/1u));
        return fse(a, _Ptr, ((uint)(num)));
    }
    
    internal unsafe static void hiw(boost.multiprecision.backends.zx* a, double* mantissa, int* exponent) {
        *(((int*)(exponent))) = *(((int*)(((int)(a) + 40))));
        uint num = 1;
        for (uint num2 = (((uint)(*(((int*)(a))))) / 10u); (num2 > 0); num2 = ((uint)(num2)/10u)) {
            num = (num * 10);
            *(((int*)(exponent))) = ((int)(1 + (*((int*)(exponent)))));
        }
        double num3 = ((uint)(*(((int*)(a)))));
        *(((double*)(mantissa))) = num3;
        *(((double*)(mantissa))) = ((((uint)(*(((int*)(((int)(a) + 4)))))) * 1E-08) + num3);
        *(((double*)(mantissa))) = (((((uint)(*(((int*)(((int)(a) + 8)))))) * 1E-16) + (*(((double*)(mantissa))))) / num);
        // Negates the mantissa when the sign byte at +44 is nonzero.
        if ((((sbyte)(((byte)(*(((int*)(((int)(a) + 44)))))))) != 0)) {
            *(((double*)(mantissa))) = -(*(((double*)(mantissa))));
        }
    }
    
    internal unsafe static uint* hiz(uint* _First, uint* _Last, uint* _Dest) {
        // Same byte-count copy as hie.
        uint num = ((uint)(((int)(_Last)) - (int)(_First)));
        memmove(((void*)(_Dest)), ((void*)(_First)), num);
        return ((uint*)(((int)(num/1u)) + ((int)(_Dest))));
    }
    
    internal unsafe static int hjb(boost.multiprecision.backends.zx* x) {
        // Maps class 1 to 1 and class 2 to 2, a class-0 value with leading limb 0 to 0, and every
        // other value to -1.
        int num = *(((int*)(((int)(x) + 48))));
        if ((num == 1)) {
            return 1;
        }
        if ((num == 2)) {
            return 2;
        }
        if (((num == 0) 
                    && ((*(((int*)(x)))) == 0))) {
            return 0;
        }
        return -1;
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hjf(uint* d) {
        // False only for 99999999, the largest value a base-100000000 limb can hold.
        return ((*(((int*)(d)))) != 99999999);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool hem(std.dw* a, sbyte* _Ptr) {
        // Finds the length of the zero-terminated _Ptr, then compares the size and the bytes
        // against the string's data, using the same inline/heap rule as hip.
        sbyte* end = ((sbyte*)(_Ptr));
        if ((((*(((sbyte*)(_Ptr)))) != 0)? (1) : (0)) != 0) {
            do {
                end = ((sbyte*)(((int)(end)) + ((int)(1))));
            } while ((((*(((sbyte*)(end)))) != 0)? (1) : (0)) != 0);
        }
        int num = ((int)(((int)(end)) - (int)(_Ptr)));
        sbyte* data = ((sbyte*)(a));
        if ((16u <= ((uint)(*(((int*)(((int)(a) + 20)))))))) {
            data = ((sbyte*)(*(((int*)(a)))));
        }
        uint size = ((uint)(*(((int*)(((int)(a) + 16))))));
        if ((((int)(size)) != num)) {
            return false;
        }
        for (uint i = 0; (i < size); i++) {
            if ((((byte*)(data))[i] != ((byte*)(_Ptr))[i])) {
                return false;
            }
        }
        return true;
    }
    
    internal static int hjk(int _Mode) {
        // Bit 1 clear starts at 4, otherwise 0. Bit 2 clear adds 2, bit 8 adds 8 and bit 4 adds
        // 16. For example, mode 1 gives 2, mode 3 gives 0, mode 0 gives 6 and mode 9 gives 10.
        int num = (((_Mode & 1) != 0) ? 0 : 4);
        if (((_Mode & 2) == 0)) {
            num = (num | 2);
        }
        if (((_Mode & 8) != 0)) {
            num = (num | 8);
        }
        if (((_Mode & 4) != 0)) {
            num |= 16;
        }
        return num;
    }
    
    internal unsafe static void hkd(boost.multiprecision.backends.zx* a, boost.multiprecision.backends.zx* v) {
        boost.multiprecision.backends.zx.enum_fpclass_type fpClass;
        bool sign;
        int temp;
        // Swaps the first 40 bytes (the limbs), then the exponent (+40), sign (+44), class (+48)
        // and the int at +52 one by one. Together these exchange every field this code reads.
        __std_swap_ranges_trivially_swappable_noalias(((void*)(a)), ((void*)(((int)(a) + 40))), ((void*)(v)));
        int exponentAddress;
        exponentAddress = ((int)(((int)(a) + 40)));
        temp = ((int)(*(((int*)(exponentAddress)))));
        *(((int*)(exponentAddress))) = ((int)(*(((int*)(((int)(v) + 40))))));
        *(((int*)(((int)(v) + 40)))) = temp;
        sign = ((*(((byte*)(((int)(a) + 44))))) != 0);
        *(((byte*)(((int)(a) + 44)))) = ((byte)(*(((byte*)(((int)(v) + 44))))));
        *(((bool*)(((int)(v) + 44)))) = sign;
        fpClass = ((boost.multiprecision.backends.zx.enum_fpclass_type)(*(((int*)(((int)(a) + 48))))));
        *(((int*)(((int)(a) + 48)))) = ((int)(*(((int*)(((int)(v) + 48))))));
        *(((int*)(((int)(v) + 48)))) = ((int)(fpClass));
        temp = ((int)(*(((int*)(((int)(a) + 52))))));
        *(((int*)(((int)(a) + 52)))) = ((int)(*(((int*)(((int)(v) + 52))))));
        *(((int*)(((int)(v) + 52)))) = ((int)(temp));
    }
}
