/*
 * The code moves arrays of 24-byte grid records through an archive in bounded chunks, and it holds
 * the data-exchange and command handlers for several dialogs and a tab page. Those handlers keep
 * their state in fields at fixed byte offsets of the native object. For the analog output dialog,
 * offset 376 holds the instrument parameters, 372 the event list and 384 the active channel
 * number. Managed objects are reached through slots that store a GCHandle value as a 32-bit int.
 * The setters and getters expect a slot that an allocator such as fmm has already filled, and a
 * release helper frees the slot and zeroes it. The rest are helpers for a tree of 32-byte nodes, a
 * string buffer that is either inline or on the heap, and a tagged union.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalveBex;

internal partial class Module1
{
    internal static unsafe void fkj(CArchive* ar, CSQCLGridData_Analog* pElements,
                int nCount)
    {
        // A null pointer is rejected only when nCount is nonzero; a zero count with a null pointer
        // passes, and neither loop then runs.
        if ((nCount != 0) && (null == pElements))
            AfxThrowInvalidArgException();

        uint _Count = (uint)nCount;
        CSQCLGridData_Analog* _First = pElements;

        // Bit 0 of the int at offset 24 of the archive picks the branch. When it is clear, every
        // chunk goes to igz. When it is set, every chunk goes to igy, and each call must report
        // the exact byte count it was asked for.
        if (0 == (*(int*)((byte*)ar + 24) & 1))
        {
            while (0u < _Count)
            {
                // Caps each chunk at 89478485 elements, so a chunk is at most 89478485 * 24 =
                // 2147483640 bytes. For example, nCount = 100000000 runs as a chunk of 89478485
                // elements (2147483640 bytes) and then 10521515 elements (252516360 bytes).
                uint _Stride = (89478485u <= _Count) ? 89478485u : _Count;
                uint _Bytes = _Stride * 24u;
                igz(ar, (void*)_First, _Bytes);
                _Count = _Count - _Stride;
                // Advances by the bytes just handled, so the next chunk starts at the first
                // element not yet processed.
                _First = (CSQCLGridData_Analog*)((byte*)_First + _Bytes);
            }
        }
        else
        {
            while (0u < _Count)
            {
                uint _Stride = (89478485u <= _Count) ? 89478485u : _Count;
                uint _Bytes = _Stride * 24u;
                // A count different from the one requested ends the transfer with
                // AfxThrowArchiveException(3). Elements from earlier chunks have already been
                // filled at that point.
                if (_Bytes != igy(ar, (void*)_First, _Bytes))
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }
                _Count = _Count - _Stride;
                _First = (CSQCLGridData_Analog*)((byte*)_First + _Bytes);
            }
        }
    }

    /// <summary>
    /// The base class exchange runs first, then the two doubles at offsets 352 and 360, the radio
    /// group index at 216 and the control object at 224.
    /// </summary>
    internal static unsafe void fla(CSQCLAnalogOutputEventDialog* self, CDataExchange* pDX)
    {
        eal((CLSSDialogBaseClass*)self, pDX);

        DDX_Text(pDX, (int)206, (double*)((byte*)self + 352u));

        DDX_Text(pDX, (int)207, (double*)((byte*)self + 360u));

        DDX_Radio(pDX, (int)167, (int*)((byte*)self + 216u));

        DDX_Control(pDX, (int)165, (CWnd*)((byte*)self + 224u));
    }

    internal static unsafe CRuntimeClass* flb()
    {
        return eag();
    }

    internal static unsafe AFX_MSGMAP* fld(CSQCLAnalogOutputEventDialog* self)
    {
        return fle();
    }

    /// <summary>
    /// fll runs with control 206 before anything else. The rest runs only when the int at offset
    /// 176 is nonzero and ije(self, 1) returns nonzero.
    /// </summary>
    internal static unsafe void flf(CSQCLAnalogOutputEventDialog* self)
    {
        fll(self, 206u);

        if (0 != *(int*)((byte*)self + 176u) && 0 != ije((CWnd*)self, 1))
        {
            // fhw and fhx share one results list, so whatever fhw adds is still there when fhx
            // runs.
            List<RalveBex.ValidateResult> results = new List<RalveBex.ValidateResult>();

            InstrumentParameter* _Old_instParam;
            _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

            // fhx runs only when fhw returns 0.
            if (0 == fhw(fmj((mn*)_Old_instParam), results))
                fhx(fmj((mn*)_Old_instParam), results);

            // iou runs only when fme succeeds for the channel stored at offset 384; the blank line
            // does not detach the if from its statement.
            if (0 != fme(self, *(int*)((byte*)self + 384u)))

                iou((CDialog*)self);
        }
    }

    /// <summary>
    /// Replaces the targets of the existing handle slots at 376 and 372 with newly constructed
    /// objects and stores useAdduct at 380. The slots must already be allocated.
    /// </summary>
    internal static unsafe void flh(CSQCLAnalogOutputEventDialog* self,
                InstrumentParameter instParam, AcquisitionEventList eventList,
                int useAdduct)
    {
        fmk((mn*)((byte*)self + 376u),
                        new InstrumentParameter(instParam));

        fmp((mo*)((byte*)self + 372u), new AcquisitionEventList(eventList));

        *(int*)((byte*)self + 380u) = useAdduct;
    }

    /// <summary>
    /// Always returns 1. It writes a Clone of the stored parameters through instParam and copies
    /// the stored events into the caller's list with CopyFrom, so the caller's list object is kept.
    /// </summary>
    internal static unsafe int fli(CSQCLAnalogOutputEventDialog* self,
                InstrumentParameter* instParam, AcquisitionEventList* eventList)
    {
        InstrumentParameter* _Old_instParam;
        _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

        *instParam = fmi((mn*)_Old_instParam).Clone();

        (*eventList).CopyFrom(
            fmo((mo*)((byte*)self + 372u)));

        return 1;
    }

    internal static unsafe void flj(CSQCLAnalogOutputEventDialog* self)
    {
        fll(self, 206u);
    }

    internal static unsafe void flk(CSQCLAnalogOutputEventDialog* self)
    {
        fll(self, 207u);
    }

    /// <summary>
    /// flm, fln, flo and flp each pass one fixed pair to flq: (1,161), (2,162), (3,163) and
    /// (4,164).
    /// </summary>
    internal static unsafe void flm(CSQCLAnalogOutputEventDialog* self)
    {
        flq(self, 1, 161u);
    }

    internal static unsafe void fln(CSQCLAnalogOutputEventDialog* self)
    {
        flq(self, 2, 162u);
    }

    internal static unsafe void flo(CSQCLAnalogOutputEventDialog* self)
    {
        flq(self, 3, 163u);
    }

    internal static unsafe void flp(CSQCLAnalogOutputEventDialog* self)
    {
        flq(self, 4, 164u);
    }

    /// <summary>
    /// flr, fls, flt and flu each switch to one fixed channel (1 to 4). Selecting the channel that
    /// is already active does nothing.
    /// </summary>
    internal static unsafe void flr(CSQCLAnalogOutputEventDialog* self)
    {
        int _Old_nActiveChannel, _Old_nActiveChannel_0;

        _Old_nActiveChannel = *(int*)((byte*)self + 384u);
        _Old_nActiveChannel_0 = _Old_nActiveChannel;
        if (1 != _Old_nActiveChannel_0)
        {
            // fmh runs before offset 384 is updated, so it still receives the old channel. For
            // example, with channel 3 active, flr calls fmh(self, 3, 1) and then stores 1.
            fmh(self, _Old_nActiveChannel_0, 1);

            *(int*)((byte*)self + 384u) = 1;
        }
    }

    internal static unsafe void fls(CSQCLAnalogOutputEventDialog* self)
    {
        int _Old_nActiveChannel, _Old_nActiveChannel_0;

        _Old_nActiveChannel = *(int*)((byte*)self + 384u);
        _Old_nActiveChannel_0 = _Old_nActiveChannel;
        if (2 != _Old_nActiveChannel_0)
        {
            fmh(self, _Old_nActiveChannel_0, 2);

            *(int*)((byte*)self + 384u) = 2;
        }
    }

    internal static unsafe void flt(CSQCLAnalogOutputEventDialog* self)
    {
        int _Old_nActiveChannel, _Old_nActiveChannel_0;

        _Old_nActiveChannel = *(int*)((byte*)self + 384u);
        _Old_nActiveChannel_0 = _Old_nActiveChannel;
        if (3 != _Old_nActiveChannel_0)
        {
            fmh(self, _Old_nActiveChannel_0, 3);

            *(int*)((byte*)self + 384u) = 3;
        }
    }

    internal static unsafe void flu(CSQCLAnalogOutputEventDialog* self)
    {
        int _Old_nActiveChannel, _Old_nActiveChannel_0;

        _Old_nActiveChannel = *(int*)((byte*)self + 384u);
        _Old_nActiveChannel_0 = _Old_nActiveChannel;
        if (4 != _Old_nActiveChannel_0)
        {
            fmh(self, _Old_nActiveChannel_0, 4);

            *(int*)((byte*)self + 384u) = 4;
        }
    }

    /// <summary>
    /// A zero from flz leaves the stored AnalogMaxIntensity unchanged. In both cases the stored
    /// value, not the raw input, is passed to fmc with isInitialize 0, and then fma runs.
    /// </summary>
    internal static unsafe void flv(CSQCLAnalogOutputEventDialog* self)
    {
        uint intensity = flz(self);
        if (0 != intensity)
        {
            InstrumentParameter* _Old_instParam;

            _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

            fmi((mn*)_Old_instParam).AnalogMaxIntensity = intensity;
        }

        fmc(self, fmi((mn*)((byte*)self + 376u)).AnalogMaxIntensity, 0);

        fma(self);
    }

    internal static unsafe void flw(CSQCLAnalogOutputEventDialog* self)
    {
        InstrumentParameter* _Old_instParam;
        _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

        uint intensity = flz(self);
        // The stored intensity and fma change only when the value read from flz differs, so
        // re-entering the same value has no effect.
        if (fmi((mn*)_Old_instParam).AnalogMaxIntensity != intensity)
        {
            _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

            fmi((mn*)_Old_instParam).AnalogMaxIntensity = intensity;

            fma(self);
        }
    }

    /// <summary>
    /// Maps the four exact values 100000, 1000000, 10000000 and 100000000 to indexes 0, 1, 2 and 3
    /// for fly. Any other value goes with index -1 and its raw number; for example, 5000000 becomes
    /// fly(self, -1, 5000000, isInitialize).
    /// </summary>
    internal static unsafe void fmc(CSQCLAnalogOutputEventDialog* self, uint intensity,
                int isInitialize)
    {
        if (10000000u >= intensity)
        {
            switch (intensity)
            {
            case 10000000u:
                fly(self, 2, 10000000u, isInitialize);
                break;
            case 100000u:
                fly(self, 0, 100000u, isInitialize);
                break;
            case 1000000u:
                fly(self, 1, 1000000u, isInitialize);
                break;
            default:
                fly(self, -1, intensity, isInitialize);
                break;
            }
        }
        else if (100000000u == intensity)
        {
            fly(self, 3, 100000000u, isInitialize);
        }
        else
        {
            fly(self, -1, intensity, isInitialize);
        }
    }

    /// <summary>
    /// fme runs on the old channel before fmd runs on the new one. After that, AnalogEditFlag
    /// becomes 1 &lt;&lt; (nNewChannel - 1): 1, 2, 4 or 8. Channel numbers outside 1 to 4 leave the
    /// flag as it was.
    /// </summary>
    internal static unsafe void fmh(CSQCLAnalogOutputEventDialog* self,
                int nOldChannel, int nNewChannel)
    {
        InstrumentParameter* _Old_instParam;

        fme(self, nOldChannel);

        fmd(self, nNewChannel);

        {
            switch (nNewChannel)
            {
            case 1:
                _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

                fmi((mn*)_Old_instParam).AnalogEditFlag = 1;

                break;
            case 2:
                _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

                fmi((mn*)_Old_instParam).AnalogEditFlag = 2;

                break;
            case 3:
                _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

                fmi((mn*)_Old_instParam).AnalogEditFlag = 4;

                break;
            case 4:
                _Old_instParam = (InstrumentParameter*)((byte*)self + 376u);

                fmi((mn*)_Old_instParam).AnalogEditFlag = 8;

                break;
            }
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe InstrumentParameter fmi(mn* handle)
    {
        // Reads the 32-bit int in the slot as a GCHandle and casts its Target. A null Target
        // yields null, and a Target of another type makes the cast throw InvalidCastException.
        return (InstrumentParameter)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe InstrumentParameter fmj(mn* handle)
    {
        return (InstrumentParameter)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe mn* fmk(mn* handle, InstrumentParameter value)
    {
        // Changes the Target of the handle already in the slot instead of allocating a new one, so
        // the slot value stays the same. Returning the slot pointer allows calls to be chained.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Target = value;

        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fml(mn* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();

        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe mn* fmm(mn* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    /// <summary>
    /// fmn through fmr, and fqa through fqr further down, repeat the same get, set, free and
    /// allocate pattern for other managed types.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe AcquisitionEventList fmn(mo* handle)
    {
        return (AcquisitionEventList)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AcquisitionEventList fmo(mo* handle)
    {
        return (AcquisitionEventList)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe mo* fmp(mo* handle, AcquisitionEventList value)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Target = value;

        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fmq(mo* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gm* fmr(gm* handle, AcquisitionEvent value)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Target = value;

        return handle;
    }

    internal static unsafe CRuntimeClass* fnk()
    {
        return eag();
    }

    internal static unsafe void fnp(CSQCLAdductIonDialog* self, CDataExchange* pDX)
    {
        eal((CLSSDialogBaseClass*)self, pDX);
    }

    internal static unsafe AFX_MSGMAP* fnq(CSQCLAdductIonDialog* self)
    {
        return fnr();
    }

    /// <summary>
    /// Returns a Clone of the AdductIon behind the slot at offset 216, not the stored instance.
    /// </summary>
    internal static unsafe AdductIon fnt(CSQCLAdductIonDialog* self)
    {
        return fip((ma*)((byte*)self + 216u)).Clone();
    }

    /// <summary>
    /// fnw and fnx pass the int at offset 228 to fil and fim; foa and fob do the same with offset
    /// 232.
    /// </summary>
    internal static unsafe void fnw(CSQCLAdductIonDialog* self)
    {
        fil(*(int*)((byte*)self + 228u));
    }

    internal static unsafe void fnx(CSQCLAdductIonDialog* self)
    {
        fim(*(int*)((byte*)self + 228u));
    }

    internal static unsafe void fny(CSQCLAdductIonDialog* self,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]

                bool bEnable,
                short nPositive)
    {
        // Acts only when the int at 176 is nonzero. nPositive 0 selects control 147 and 1 selects
        // 149; fnz uses 146 and 148. Any other value does nothing. The bool is passed as 1 or 0.
        if (0 != *(int*)((byte*)self + 176u))
            if (0 == nPositive)
                ihn(ihh((CWnd*)self, 147), bEnable ? 1 : 0);
            else if (1 == nPositive)
                ihn(ihh((CWnd*)self, 149), bEnable ? 1 : 0);
    }

    internal static unsafe void fnz(CSQCLAdductIonDialog* self,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]

                bool bEnable,
                short nPositive)
    {
        if (0 != *(int*)((byte*)self + 176u))
            if (0 == nPositive)
                ihn(ihh((CWnd*)self, 146), bEnable ? 1 : 0);
            else if (1 == nPositive)
                ihn(ihh((CWnd*)self, 148), bEnable ? 1 : 0);
    }

    internal static unsafe void foa(CSQCLAdductIonDialog* self)
    {
        fil(*(int*)((byte*)self + 232u));
    }

    internal static unsafe void fob(CSQCLAdductIonDialog* self)
    {
        fim(*(int*)((byte*)self + 232u));
    }

    internal static unsafe void foc(CSQCLAdductIonDialog* self)
    {
        // Posts command value 57670 to the window handle stored at offset 32. fsp, ftc and ftu
        // send the same message.
        SendMessageA(*(int*)((byte*)self + 32u), 273u, 57670u, 0);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AdductIon fod(ma* handle)
    {
        return (AdductIon)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    internal static unsafe void foe()
    {
        // Registers fof with _atexit_m, so iml runs at shutdown.
        _atexit_m(&fof);
    }

    internal static void fof()
    {
        iml();
    }

    internal static unsafe void fog(CSQCLBaseTabPage* self)
    {
        return;
    }

    internal static unsafe void fom(boost.detail.shared_count* self)
    {
        uint _Old___atomic_arg;

        uint _Old___atomic_res;

        // Reads the int at self once and passes it to fok only when it is nonzero.
        _Old___atomic_arg = (uint)(*(int*)self);
        _Old___atomic_res = _Old___atomic_arg;
        if (0 != _Old___atomic_res)
            fok(_Old___atomic_res);
    }

    internal static void fon()
    {
        abort();
    }

    internal static unsafe CObject* fot()
    {
        bool _Complete;

        CSQCLBaseTabPage* _Val;

        void* _Raw;

        // Requests 448 bytes and runs fox on them only if the allocation returned non-null.
        // Otherwise null is returned.
        _Raw = (void*)@new(448u);
        _Complete = false;
        try
        {
            if (null != _Raw)
                _Val = fox((CSQCLBaseTabPage*)_Raw);
            else
                _Val = null;

            _Complete = true;
        }
        finally
        {
            // _Complete is still false only if fox threw. In that case the raw block is passed
            // with eac to ___CxxCallUnwindDelDtor, and the exception keeps propagating.
            if (!_Complete)
                ___CxxCallUnwindDelDtor(&eac, _Raw);
        }

        return (CObject*)_Val;
    }

    internal static unsafe CRuntimeClass* fou()
    {
        return ehh();
    }

    /// <summary>
    /// Calls ehp on the base page before fpv, then always returns 1.
    /// </summary>
    internal static unsafe int fpd(CSQCLBaseTabPage* self)
    {
        ehp((CLSSInstSetupPageNew*)self);

        fpv(self);

        return 1;
    }

    internal static unsafe void fpe(CSQCLBaseTabPage* self)
    {
        *(sbyte*)((byte*)self + 428u) = 0;
    }

    internal static unsafe int fpi(CSQCLBaseTabPage* self, int lParamID, void* pParam)
    {
        // Only id 999 is handled: it stores pParam truncated to an int at offset 408. The result
        // is 0 for every id.
        if (999 == lParamID)
            *(int*)((byte*)self + 408u) = (int)(pParam);

        return 0;
    }

    internal static unsafe void fpo(ATL.om* self)
    {
        // Frees the block whose address is stored at self, then zeroes the stored address so it no
        // longer points at freed memory.
        CoTaskMemFree(*(int*)self);
        *(int*)self = 0;
    }

    internal static unsafe void fps(CSQCLBaseTabPage* self)
    {
        fpt(self, default(ParameterID));
    }

    internal static unsafe void fpw(CSQCLBaseTabPage* self, int nObjectId,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]

                bool isEnable)
    {
        // The int at offset 192 must be nonzero before any control is enabled or disabled;
        // otherwise the call does nothing.
        if (0 != *(int*)((byte*)self + 192u))
            ihn(ihh((CWnd*)self, nObjectId), isEnable ? 1 : 0);
    }

    internal static unsafe void fpz(msclr.interop.details.oq* self)
    {
        igt(*(int*)self);
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string fqa(lr* handle)
    {
        return (string)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fqb(lr* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe lr* fqc(lr* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe ParameterID fqd(ls* handle)
    {
        return (ParameterID)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fqe(ls* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ls* fqf(ls* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe MessageId fqg(lt* handle)
    {
        return (MessageId)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fqh(lt* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe lt* fqi(lt* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AcquisitionInterfaceParam fqj(oz* handle)
    {
        return (AcquisitionInterfaceParam)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe AcquisitionInterfaceParam fqk(oz* handle)
    {
        return (AcquisitionInterfaceParam)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe oz* fql(oz* handle, AcquisitionInterfaceParam value)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Target = value;

        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fqm(oz* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe oz* fqn(oz* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe ConfigInformation fqo(pa* handle)
    {
        return (ConfigInformation)((GCHandle)new IntPtr(*(int*)handle)).Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe pa* fqp(pa* handle, ConfigInformation value)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Target = value;

        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void fqq(pa* handle)
    {
        ((GCHandle)new IntPtr(*(int*)handle)).Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe pa* fqr(pa* handle)
    {
        *(int*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt32();

        return handle;
    }

    internal static unsafe sbyte* fqs(std.dw* self)
    {
        sbyte* _Ptr = (sbyte*)self;

        // The int at offset 20 chooses where the characters are. Below 16 they are inline at self;
        // at 16 or more the first field is a pointer to them. For example, 15 means inline and 31
        // means the pointed-to buffer.
        if (16u <= (uint)(*(int*)((byte*)self + 20u)))
            _Ptr = (sbyte*)(*(int*)self);

        return _Ptr;
    }

    internal static unsafe void fqt(boost.ph* self)
    {
        return;
    }

    internal static unsafe void fqu(std.pk* self)
    {
        frh((std.pp*)self, *(std.pi**)self);
    }

    internal static unsafe std.po* fqy(std.po* self, std.pi* _Pnode,
                std.pj* _Plist)
    {
        *(std.pi**)self = _Pnode;

        return self;
    }

    /// <summary>
    /// Erases a subtree. Each pass recurses into the node's right subtree at offset 8, follows the
    /// left link at offset 0, destroys the value at offset 16 and frees the node. A nonzero byte at
    /// offset 13 stops the walk.
    /// </summary>
    internal static unsafe void frc(std.oy* self, std.pi* _Rootnode)
    {
        std.pi* _Pnode;
        _Pnode = _Rootnode;

        if (0 == *(sbyte*)((byte*)_Rootnode + 13u))
            do
            {
                frc(self, *(std.pi**)((byte*)_Pnode + 8u));

                // The left link is read before the node is freed, because the freed node can no
                // longer be read.
                _Pnode = *(std.pi**)_Pnode;

                fri((std.ox*)((byte*)_Rootnode + 16u));

                frh((std.pp*)self, _Rootnode);

                _Rootnode = _Pnode;
            }
            while (0 == *(sbyte*)((byte*)_Pnode + 13u));
    }

    internal static unsafe std.pi* frf(std.pp* self, uint _Count)
    {
        void* _Ptr;

        uint _Bytes;

        // Each node takes 32 bytes. Above 134217727 nodes the product would wrap: 134217728 * 32
        // is 2^32, which becomes 0 in uint. Such counts are therefore forced to 4294967295 bytes.
        _Bytes = _Count * 32u;

        if (134217727u < _Count)
            _Bytes = 4294967295u;

        // Requests of 4096 bytes or more go through eih, a zero-byte request returns null without
        // allocating, and everything else uses @new.
        if (4096u <= _Bytes)
            _Ptr = eih(_Bytes);
        else if (0 == _Bytes)
            _Ptr = null;
        else
            _Ptr = @new(_Bytes);

        return (std.pi*)_Ptr;
    }

    internal static unsafe void frh(std.pp* _Al, std.pi* _Ptr)
    {
        delete((void*)(_Ptr), 32u);
    }

    /// <summary>
    /// Finds the lower bound. Starting at the root (offset 4 of the head node), it goes right when
    /// the node key at offset 16 is less than the search key, and otherwise records the node and
    /// goes left. For keys 2, 5 and 9, a search for 6 returns the node with key 9, and a search for
    /// 10 returns the head node.
    /// </summary>
    internal static unsafe std.pi* frl(std.oy* self, int* _Keyval)
    {
        std.pi* _Pnode;
        std.pi* _Gotnode;
        _Gotnode = *(std.pi**)self;
        _Pnode = *(std.pi**)((byte*)_Gotnode + 4u);
        if (0 == *(sbyte*)((byte*)_Pnode + 13u))
        {
            int _Key;
            _Key = *_Keyval;

            do
                if (*(int*)((byte*)_Pnode + 16u) < _Key)
                {
                    _Pnode = *(std.pi**)((byte*)_Pnode + 8u);
                }
                else
                {
                    _Gotnode = _Pnode;
                    _Pnode = *(std.pi**)_Pnode;
                }
            while (0 == *(sbyte*)((byte*)_Pnode + 13u));
        }

        return _Gotnode;
    }

    internal static unsafe void fro(std.pk* self, std.pi* _Pnode)
    {
        frh((std.pp*)self, _Pnode);
    }

    /// <summary>
    /// The value at offset 16 is destroyed before the node memory is released.
    /// </summary>
    internal static unsafe void frq(std.oy* self, std.pi* _Newnode)
    {
        fri((std.ox*)((byte*)_Newnode + 16u));

        frh((std.pp*)self, _Newnode);
    }

    internal static void frv()
    {
        fon();
    }

    internal static unsafe void fry(boost.nz* self,
                boost.detail.variant.copy_into* visitor)
    {
        int _Which_arg;
        _Which_arg = *(int*)self;

        int _Which;

        // A negative tag is decoded as -1 - tag, so -3 gives index 2, while 0 and positive tags
        // pass through. Both the raw tag and the decoded index reach fsa, together with the
        // storage that starts at offset 4.
        _Which = (_Which_arg < 0)
                ? (-1 - _Which_arg)
                : _Which_arg;

        boost.nz.has_fallback_type_ fallbackTag = default(boost.nz.has_fallback_type_);

        boost.mpl.ny typeTag = default(boost.mpl.ny);

        fsa(_Which_arg,
                    _Which,
                    visitor,
                    (void*)((byte*)self + 4u),
                    typeTag,
                    fallbackTag,
                    0,
                    0);
    }

    internal static unsafe void frz(boost.oa* self, boost.detail.variant.copy_into* visitor)
    {
        int _Which_arg;
        _Which_arg = *(int*)self;

        int _Which;

        // Decodes the tag in the same way as fry, then passes it to fsb.
        _Which = (_Which_arg < 0)
                ? (-1 - _Which_arg)
                : _Which_arg;

        boost.oa.has_fallback_type_ fallbackTag = default(boost.oa.has_fallback_type_);

        boost.mpl.ny typeTag = default(boost.mpl.ny);

        fsb(_Which_arg,
                    _Which,
                    visitor,
                    (void*)((byte*)self + 4u),
                    typeTag,
                    fallbackTag,
                    0,
                    0);
    }

    internal static unsafe void fsc(std.dw* self, uint _Newsize)
    {
        sbyte* _Ptr_res;
        *(int*)((byte*)self + 16u) = (int)_Newsize;
        _Ptr_res = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20u)))
            _Ptr_res = (sbyte*)(*(int*)self);

        *(sbyte*)((byte*)_Ptr_res + _Newsize) = 0;
    }

    internal static unsafe CRuntimeClass* fsf()
    {
        return eag();
    }

    internal static unsafe AFX_MSGMAP* fsh(CSQCLDlgATParamInput* self)
    {
        return fsi();
    }

    internal static unsafe void fsm(CSQCLDlgATParamInput* self, CDataExchange* pDX)
    {
        eal((CLSSDialogBaseClass*)self, pDX);
    }

    internal static unsafe void fsp(CSQCLDlgATParamInput* self)
    {
        SendMessageA(*(int*)((byte*)(CDialog*)self + 32u), 273u, 57670u, 0);
    }

    internal static unsafe CRuntimeClass* fsr()
    {
        return eag();
    }

    internal static unsafe AFX_MSGMAP* fst(CSQCLDlgCommunicationSettings* self)
    {
        return fsu();
    }

    internal static unsafe void fsy(CSQCLDlgCommunicationSettings* self, CDataExchange* pDX)
    {
        eal((CLSSDialogBaseClass*)self, pDX);

        // Binds control 9 to the control object at offset 232 after the base class exchange.
        DDX_Control(pDX, (int)9, (CWnd*)((byte*)self + 232u));
    }

    internal static unsafe void ftc(CSQCLDlgCommunicationSettings* self)
    {
        SendMessageA(*(int*)((byte*)(CDialog*)self + 32u), 273u, 57670u, 0);
    }

    internal static unsafe void ftg(CLSSASCIIString* self)
    {
        igq((ATL.ba*)self);
    }

    internal static unsafe CRuntimeClass* ftj()
    {
        return eag();
    }

    internal static unsafe AFX_MSGMAP* ftl(CSQCLDlgConfigDetector* self)
    {
        return ftm();
    }

    internal static unsafe void ftq(CSQCLDlgConfigDetector* self, CDataExchange* pDX)
    {
        eal((CLSSDialogBaseClass*)self, pDX);

        DDX_Text(pDX, (int)29, (ATL.ba*)((byte*)self + 228u));

        // Each DDV call comes right after the DDX for the same field, because MFC validates
        // against the control most recently exchanged. Both strings are limited to 15 characters.
        DDV_MaxChars(pDX, (ATL.ba*)((byte*)self + 228u), 15);

        DDX_Text(pDX, (int)33, (ATL.ba*)((byte*)self + 232u));

        DDV_MaxChars(pDX, (ATL.ba*)((byte*)self + 232u), 15);

        DDX_Radio(pDX, (int)47, (int*)((byte*)self + 244u));

        DDX_Text(pDX, (int)72, (float*)((byte*)self + 248u));

        // The float at 248 must lie between the minimum stored at 256 and the maximum stored at
        // 252.
        DDV_MinMaxFloat(pDX,
                    (float*)((byte*)self + 248u),
                    *(float*)((byte*)self + 256u),
                    *(float*)((byte*)self + 252u));

        DDX_Check(pDX, (int)352, (int*)((byte*)self + 260u));
    }

    internal static unsafe void ftr(CSQCLDlgConfigDetector* self)
    {
        // fuc and iou run only when ije(self, 1) returns nonzero.
        if (0 != ije((CWnd*)self, 1))
        {
            fuc(self);

            iou((CDialog*)self);
        }
    }

    internal static unsafe void ftu(CSQCLDlgConfigDetector* self)
    {
        SendMessageA(*(int*)((byte*)(CDialog*)self + 32u), 273u, 57670u, 0);
    }

    internal static unsafe int ftw(CSQCLDlgConfigDetector* self, uint wParam, int lParam)
    {
        // Calls ipr with the dialog as both window and command target, and always returns 0.
        ipr((CWnd*)self, (CCmdTarget*)self, 0);

        return 0;
    }

    /// <summary>
    /// Maps resource ids 37 to 42 to InputTerminal1 to InputTerminal6 of the ConfigInformation at
    /// slot 224; for example, 39 returns InputTerminal3 as an int. Any other id gives -1.
    /// </summary>
    internal static unsafe int fuh(CSQCLDlgConfigDetector* self, int resourceID)
    {
        switch (resourceID)
        {
        case 37:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal1;
        case 38:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal2;
        case 39:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal3;
        case 40:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal4;
        case 41:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal5;
        case 42:
            return (int)fqo((pa*)((byte*)self + 224u)).InputTerminal6;
        default:
            return -1;
        }
    }

    /// <summary>
    /// Only ids 43 and 44 are mapped, to OutputTerminal1 and OutputTerminal2; every other id
    /// returns -1.
    /// </summary>
    internal static unsafe int fui(CSQCLDlgConfigDetector* self, int resourceID)
    {
        switch (resourceID)
        {
        case 43:
            return (int)fqo((pa*)((byte*)self + 224u)).OutputTerminal1;
        case 44:
            return (int)fqo((pa*)((byte*)self + 224u)).OutputTerminal2;
        default:
            return -1;
        }
    }
}
