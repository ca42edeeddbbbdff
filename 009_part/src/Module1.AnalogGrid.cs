/*
 * Marshals fixed-size element arrays through an archive, maintains string and handle wrappers, and
 * connects grid dialogs to the parameter validator. The archive routines check one mode bit to
 * choose between writing blocks (igz) and reading blocks (igy). The string helpers replace or grow
 * a BSTR pointer kept in the wrapper's first int. Several small wrappers keep a GCHandle as an int
 * in their first slot; that handle must be allocated before its target is read, replaced, copied
 * or freed. The validation wrappers turn the validator's bool results into 1 or 0 for native
 * callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using RalveBex;

internal unsafe partial class Module1
{
    /// <summary>
    /// Moves nCount 4-byte elements through the archive. A null buffer is rejected only when nCount
    /// is nonzero. The mode bit is bit 0 of the archive's seventh int: when it is clear, blocks go
    /// to igz; when it is set, blocks come from igy, and a short read raises an archive exception.
    /// </summary>
    internal static void ffc(CArchive* ar, ATL.kp* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*((int*)ar + 6) & 1) == 0)
        {
            var nMaxElements = (uint)nCount;
            var pElement = pElements;
            while (nMaxElements > 0)
            {
                uint nElements;
                // Caps each block at 0x1fffffff elements, so the byte count (at most 0x7ffffffc)
                // fits in a signed int. For example, nCount 5 gives a single 20-byte call.
                if (nMaxElements < 0x1fffffffu)
                    nElements = nMaxElements;
                else
                    nElements = 0x1fffffffu;
                igz(ar, checked((void*)pElement), checked(nElements * (uint)4));
                nMaxElements -= nElements;
                pElement = (ATL.kp*)((byte*)pElement + nElements * 4);
            }
        }
        else
        {
            var num = (uint)nCount;
            var ptr = pElements;
            while (num > 0)
            {
                uint num2 = (num >= 0x1fffffffu) ? 0x1fffffffu : num;
                // A read that returns fewer bytes than requested raises
                // AfxThrowArchiveException(3, 0); the break only applies if that call returns.
                if (igy(ar, checked((void*)ptr), checked(num2 * (uint)4)) != checked(num2 * (uint)4))
                {
                    AfxThrowArchiveException(3, 0);
                    break;
                }

                num -= num2;
                ptr = (ATL.kp*)((byte*)ptr + num2 * 4);
            }
        }
    }

    /// <summary>
    /// Same block loop as ffc, for 8-byte elements. The cap is 0xfffffff elements, so each block is
    /// at most 0x7ffffff8 bytes.
    /// </summary>
    internal static void ffd(CArchive* ar, CGUMUI_RalveBex.S_SYSUI_PAGE* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*((int*)ar + 6) & 1) == 0)
        {
            var nMaxElements = (uint)nCount;
            var pElement = pElements;
            while (nMaxElements > 0)
            {
                uint nElements;
                if (nMaxElements < 0xfffffffu)
                    nElements = nMaxElements;
                else
                    nElements = 0xfffffffu;
                igz(ar, checked((void*)pElement), checked(nElements * 8));
                nMaxElements -= nElements;
                pElement = (CGUMUI_RalveBex.S_SYSUI_PAGE*)((byte*)pElement + nElements * 8);
            }
        }
        else
        {
            var num = (uint)nCount;
            var ptr = pElements;
            while (num > 0)
            {
                uint num2 = (num >= 0xfffffffu) ? 0xfffffffu : num;
                if (igy(ar, checked((void*)ptr), checked(num2 * 8)) != checked(num2 * 8))
                {
                    AfxThrowArchiveException(3, 0);
                    break;
                }

                num -= num2;
                ptr = (CGUMUI_RalveBex.S_SYSUI_PAGE*)((byte*)ptr + num2 * 8);
            }
        }
    }

    /// <summary>
    /// Same block loop as ffc, for an array of 4-byte pointers. Only the pointer values pass
    /// through the archive, not the objects they point to.
    /// </summary>
    internal static void ffe(CArchive* ar, CLSSInstMonitorBarDetailBaseClass** pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*((int*)ar + 6) & 1) == 0)
        {
            var nMaxElements = (uint)nCount;
            var pElement = pElements;
            while (nMaxElements > 0)
            {
                uint nElements;
                if (nMaxElements < 0x1fffffffu)
                    nElements = nMaxElements;
                else
                    nElements = 0x1fffffffu;
                igz(ar, checked((void*)pElement), checked(nElements * (uint)4));
                nMaxElements -= nElements;
                pElement = (CLSSInstMonitorBarDetailBaseClass**)((byte*)pElement + nElements * 4);
            }
        }
        else
        {
            var num = (uint)nCount;
            var ptr = pElements;
            while (num > 0)
            {
                uint num2 = (num >= 0x1fffffffu) ? 0x1fffffffu : num;
                if (igy(ar, checked((void*)ptr), checked(num2 * (uint)4)) != checked(num2 * (uint)4))
                {
                    AfxThrowArchiveException(3, 0);
                    break;
                }

                num -= num2;
                ptr = (CLSSInstMonitorBarDetailBaseClass**)((byte*)ptr + num2 * 4);
            }
        }
    }

    internal static void ffi(std.ko* a)
    {
    }

    internal static void ffj(std.kq* a)
    {
        // Passes the container's first three ints to feo, in order.
        feo(*(int*)a, *((int*)a + 1), *((int*)a + 2));
    }

    internal static void ffm(std.ki* a)
    {
        // The second int is the buffer pointer, and it is handed to ffw only when it is nonzero.
        // The same pattern appears in fgt and fgu.
        var num = (uint)*((int*)a + 1);
        if (num != 0U)
            ffw(num);
    }

    /// <summary>
    /// Moves an 8-byte pair into the slot at the container's end pointer (second int), zeroes the
    /// source pair so the source no longer owns it, then advances the end by 8 bytes. It does not
    /// check capacity, so the caller must make sure the slot exists.
    /// </summary>
    internal static void ffq(std.kq* a, std.kd* b)
    {
        var ptr = (std.kd*)((int*)a)[1];
        ((int*)ptr)[0] = 0;
        ((int*)ptr)[1] = 0;
        ((int*)ptr)[0] = ((int*)b)[0];
        ((int*)ptr)[1] = ((int*)b)[1];
        ((int*)b)[0] = 0;
        ((int*)b)[1] = 0;
        ((int*)a)[1] = ((int*)a)[1] + 8;
    }

    internal static int ffr(COleObjectFactory* a)
    {
        int result;
        // Reports 1 when the factory's tenth int is nonzero, otherwise 0.
        if (*((int*)a + 9) == 0)
            result = 0;
        else
            result = 1;
        return result;
    }

    /// <summary>
    /// Throws if either pointer is null. Otherwise it passes the string pointer stored in pElement2
    /// to ikd and returns 1 when ikd reports 0.
    /// </summary>
    internal static int ffs(ATL.ba* pElement1, sbyte** pElement2)
    {
        if (pElement1 == null || pElement2 == null)
            AfxThrowInvalidArgException();
        var param = (sbyte*)((int*)pElement2)[0];
        return (byte)(ikd(pElement1, param) == 0 ? 1 : 0);
    }

    internal static void fft(std._Ref_count_base* a)
    {
    }

    /// <summary>
    /// Zeroes the single int field and returns the same pointer, so the call can be chained.
    /// </summary>
    internal static ATL.kp* ffu(ATL.kp* a)
    {
        ((int*)a)[0] = 0;
        return a;
    }

    internal static int ffx(CBitmap* a, uint nIDResource)
    {
        // Only the low 16 bits of the id are used, both to look up the module that holds the
        // resource (type 2) and to load the bitmap. imb then attaches the handle to the GDI
        // object.
        var wResourceID = (ushort)nIDResource;
        return imb((CGdiObject*)a, checked((void*)LoadBitmapW(AfxFindResourceHandle(wResourceID, 2), wResourceID)));
    }

    /// <summary>
    /// Appends nLen characters from lpsz to the wrapped BSTR by allocating a new string, copying
    /// both parts into it, and freeing the old one. A null lpsz leaves the wrapper unchanged and
    /// returns 0. A zero nLen changes nothing unless the wrapper is empty, in which case it
    /// receives a new zero-length BSTR.
    /// </summary>
    internal static int ffz(ATL.CComBSTR* a, ushort* lpsz, int nLen)
    {
        if (lpsz != null)
        {
            var ptr = (ushort*)((int*)a)[0];
            if (ptr == null || nLen != 0)
            {
                if (nLen < 0)
                    return -2147024809;
                var num = SysStringLen((uint)ptr);
                uint num2;
                // Rejects a combined length that would wrap a uint, and returns a negative code
                // before allocating anything.
                if (4294967295U - num >= (uint)nLen)
                    num2 = num + (uint)nLen;
                else
                    return -2147024362;
                // Both byte sizes are checked against 32 bits. For example, an old length of 2 and
                // nLen 3 give num2 = 5, num6 = 10 bytes for the whole buffer and num7 = 4 bytes
                // for the old text.
                var num3 = checked(num2 * 2UL);
                uint num6;
                if (num3 <= 4294967295UL)
                {
                    var num4 = (uint)num3;
                    num6 = num4;
                }
                else
                    return -2147024362;

                var num5 = checked(num * 2UL);
                uint num7;
                if (num5 <= 4294967295UL)
                {
                    var num4 = (uint)num5;
                    num7 = num4;
                }
                else
                    return -2147024362;

                // A null allocation returns a failure code, and the original BSTR stays in place.
                var ptr2 = SysAllocStringLen(0, num2);
                if (ptr2 == null)
                    return -2147024882;
                if (SysStringLen((uint)((int*)a)[0]) > 0U)
                {
                    var param = (void*)((int*)a)[0];
                    // fge result 0 or 80 is accepted; 12 throws a memory exception and any other
                    // value throws an invalid-argument exception. The same mapping is used for the
                    // second copy.
                    switch (fge(checked((void*)ptr2), num6, param, num7))
                    {
                        case 0:
                        case 80:
                            break;
                        case 12:
                            AfxThrowMemoryException();
                            break;
                        default:
                            AfxThrowInvalidArgException();
                            break;
                    }
                }

                var num8 = (uint)(nLen * 2);
                // Copies the new characters right after the old ones, starting at character index
                // num.
                switch (fge(checked((void*)(ptr2 + num)), num8, checked((void*)lpsz), num8))
                {
                    case 0:
                    case 80:
                        break;
                    case 12:
                        AfxThrowMemoryException();
                        break;
                    default:
                        AfxThrowInvalidArgException();
                        break;
                }

                // Terminates the new string at the combined length before the old BSTR is freed
                // and the new pointer is stored.
                ptr2[num + (uint)nLen] = 0;
                SysFreeString((uint)((int*)a)[0]);
                ((int*)a)[0] = (int)ptr2;
            }
        }

        return 0;
    }

    /// <summary>
    /// Measures pszSrc up to its first zero character (a null pointer counts as length 0) and
    /// appends that many characters through ffz. A negative result is passed to eij.
    /// </summary>
    internal static ATL.CComBSTR* fga(ATL.CComBSTR* a, ushort* pszSrc)
    {
        int nLen;
        if (pszSrc == null)
            nLen = 0;
        else
        {
            var ptr = pszSrc;
            while (*ptr != 0)
                ptr++;
            nLen = (int)(ptr - pszSrc);
        }

        var hr = ffz(a, pszSrc, nLen);
        if (hr < 0)
            eij(hr);
        return a;
    }

    /// <summary>
    /// Builds the wrapper from a narrow string through A2WBSTR. A null source leaves the pointer at
    /// 0 without error; a failed conversion stores null and then calls eij with a failure code.
    /// </summary>
    internal static ATL.CComBSTR* fgb(ATL.CComBSTR* a, sbyte* pSrc)
    {
        if (pSrc != null)
        {
            var local = A2WBSTR(pSrc, -1);
            ((int*)a)[0] = (int)local;
            if (local != null)
                return a;

            eij(-2147024882);
        }

        ((int*)a)[0] = 0;
        return a;
    }

    /// <summary>
    /// Frees the current BSTR before converting pSrc, so the old value is lost even if the
    /// conversion fails. A null result is an error only when pSrc was not null.
    /// </summary>
    internal static ATL.CComBSTR* fgd(ATL.CComBSTR* a, sbyte* pSrc)
    {
        SysFreeString((uint)((int*)a)[0]);
        var local = A2WBSTR(pSrc, -1);
        ((int*)a)[0] = (int)local;
        if (local == null)
        {
            if (pSrc != null)
                eij(-2147024882);
        }

        return a;
    }

    internal static void fgh(CGUMUI_RalveBexApp* a)
    {
        imi((CGUxApp*)a);
    }

    /// <summary>
    /// Application start-up: the base target setup, then AfxEnableControlContainer and GXInit, then
    /// the GUx application initialisation, always reporting success.
    /// </summary>
    internal static int fgk(CGUMUI_RalveBexApp* a)
    {
        imh((CCmdTarget*)a);
        AfxEnableControlContainer(0);
        GXInit(3584U, 0, 0);
        img((CGUxApp*)a);
        return 1;
    }

    internal static int fgl(CGUMUI_RalveBexApp* a)
    {
        // GXForceTerminate runs before the base exit handler, which supplies the return value.
        GXForceTerminate();
        return ime((CGUxApp*)a);
    }

    internal static void fgm()
    {
        // Registers fgn to run at process exit, and fgn calls iml then.
        _atexit_m((delegate*<void>)&fgn);
    }

    internal static void fgn()
    {
        iml();
    }

    internal static void fgt(std.ln* a)
    {
        var num = (uint)*((int*)a + 1);
        if (num != 0U)
            ffw(num);
    }

    internal static void fgu(std.lq* a)
    {
        var num = (uint)*((int*)a + 1);
        if (num != 0U)
            ffw(num);
    }

    internal static uint fhi(std.ke* a, uint _Newsize)
    {
        // Capacity in 8-byte elements is (third int - first int) >> 3. Growth is 1.5 times the
        // current capacity unless that would pass 536870911, in which case the requested size is
        // returned. For example, capacity 10 gives 15, so a request of 12 gets 15 and a request of
        // 20 gets 20.
        var oldCapacity = (uint)(((int*)a)[2] - ((int*)a)[0] >> 3);
        var half = oldCapacity >> 1;
        if (oldCapacity > 536870911U - half)
            return _Newsize;
        var geometric = half + oldCapacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    /// <summary>
    /// Allocates room for _Count 8-byte elements. Counts above 536870911 go to eih with
    /// uint.MaxValue, sizes of 4096 bytes or more go to eih, smaller nonzero sizes go to new, and 0
    /// yields null. For example, 600 elements is 4800 bytes and goes to eih.
    /// </summary>
    internal static std.ki* fhj(std.kj* a, uint _Count)
    {
        var bytes = _Count << 3;
        void* memory;
        if (536870911U < _Count)
            memory = eih(uint.MaxValue);
        else if (bytes >= 4096U)
            memory = eih(bytes);
        else if (bytes != 0U)
            memory = @new(bytes);
        else
            memory = null;
        return (std.ki*)memory;
    }

    internal static void fhn(std.lv* a)
    {
    }

    internal static void fhp(std.lu* a)
    {
    }

    internal static void fhq(std.lw* a)
    {
        // Passes the container's first three ints to fep, in order.
        fep(*(int*)a, *((int*)a + 1), *((int*)a + 2));
    }

    /// <summary>
    /// Same move-append as ffq, for std.ki pairs: the source pair is zeroed and the end pointer
    /// grows by 8 bytes.
    /// </summary>
    internal static void fhr(std.lw* a, std.ki* b)
    {
        var ptr = (std.ki*)((int*)a)[1];
        ((int*)ptr)[0] = 0;
        ((int*)ptr)[1] = 0;
        ((int*)ptr)[0] = ((int*)b)[0];
        ((int*)ptr)[1] = ((int*)b)[1];
        ((int*)b)[0] = 0;
        ((int*)b)[1] = 0;
        ((int*)a)[1] = ((int*)a)[1] + 8;
    }

    internal static int fhs(ATL.ba* strVal, MessageId messageId, ParameterID paramId)
    {
        ValidateResult result = null;
        var key = new ParameterKey(messageId, paramId);
        var value = new string(ihl((ATL.cn*)strVal));
        // The string is copied into a managed string before it is validated. The out parameter
        // always assigns result.
        ParameterValidator.RangeValidate(key, value, out result);
        var detail = (int)result.ErrDetail;
        // Returns 1 only when ErrDetail is 0, 1, 2 or 3; any other detail returns 0.
        if (detail != 0 && detail != 1 && detail != 2 && detail != 3)
            return 0;
        return 1;
    }

    /// <summary>
    /// Returns the validator's adjusted value for the keyed parameter. The value is an object, and
    /// callers must cast it to its type.
    /// </summary>
    internal static object fht(ATL.ba* strVal, MessageId messageId, ParameterID paramId)
    {
        var key = new ParameterKey(messageId, paramId);
        var value = new string(ihl((ATL.cn*)strVal));
        return ParameterValidator.AdjustRange(key, value);
    }

    internal static int fhu(ConfigInformation pConfigInformation, AcquisitionMethod pSQCLParameters, AcquisitionInterfaceParam pInterfaceParam, AcquisitionTimeProgram pTimeProgram, List<ValidateResult> resultList)
    {
        // The list is passed by ref to the validator, but only this method's copy of the reference
        // is passed. If the validator replaced the list, the caller would not see the new list;
        // entries added to the same list are visible. The same holds for the wrappers below.
        return ParameterValidator.CorrelationValidateAcqMethod(pConfigInformation, pSQCLParameters, pInterfaceParam, pTimeProgram, ref resultList) ? 1 : 0;
    }

    internal static void fhv(ConfigInformation pConfigInformation, AcquisitionMethod pSQCLParameters, AcquisitionInterfaceParam pInterfaceParam, AcquisitionTimeProgram pTimeProgram, List<ValidateResult> resultList)
    {
        ParameterValidator.AdjustAcqMethod(pConfigInformation, pSQCLParameters, pInterfaceParam, pTimeProgram, ref resultList);
    }

    internal static int fhw(InstrumentParameter pInstrumentParameter, List<ValidateResult> resultList)
    {
        return ParameterValidator.CorrelationValidateInstrumentParameter(pInstrumentParameter, ref resultList) ? 1 : 0;
    }

    internal static void fhx(InstrumentParameter pInstrumentParameter, List<ValidateResult> resultList)
    {
        ParameterValidator.AdjustInstrumentParameter(pInstrumentParameter, ref resultList);
    }

    internal static int fhy(AcquisitionEvent pEventParameter, List<ValidateResult> resultList)
    {
        return ParameterValidator.CorrelationValidateAnalogParameter(pEventParameter, ref resultList) ? 1 : 0;
    }

    internal static void fhz(AcquisitionEvent pEventParameter, List<ValidateResult> resultList)
    {
        ParameterValidator.AdjustAnalogParameter(pEventParameter, ref resultList);
    }

    internal static int fia(AcquisitionTimeProgram pTimeProgram, InterfaceType interfaceType, List<ValidateResult> resultList)
    {
        return ParameterValidator.CorrelationValidateTimeProgram(pTimeProgram, interfaceType, ref resultList) ? 1 : 0;
    }

    internal static void fin(CSQCLAdductIonGrid* a, uint nRow, uint nCol)
    {
        // Enables the dialog control only for rows after the header row whose int flag is zero.
        // That flag sits at 1856 + nRow * 272 bytes, so row 2 reads offset 2400.
        var enable = nRow > 0U && *(int*)((byte*)a + nRow * 272U + 1856) == 0;
        // Reaches the owning dialog through the parent of the window whose handle is 96 bytes
        // before the grid, and passes along the short at offset 6212. The base grid handler runs
        // afterwards.
        fny((CSQCLAdductIonDialog*)ihq(GetParent(*(int*)((byte*)a - 96))), enable, *(short*)((byte*)a + 6212));
        imm((CGXGridCore*)a, nRow, nCol);
    }

    [SecuritySafeCritical]
    internal static AdductIon fip(ma* a)
    {
        // The first int holds a GCHandle as an integer; the handle's target is cast to AdductIon.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (AdductIon)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static ma* fiq(ma* a, AdductIon t)
    {
        // Swaps the target of the existing handle without allocating a new one.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void fir(ma* a)
    {
        // Frees the handle and zeroes the slot, so the wrapper must not be read again until fis
        // allocates a new handle.
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Free();
        *(int*)a = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static ma* fis(ma* a)
    {
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return a;
    }

    internal static int fit(g.fs* _Destination, sbyte* _Source)
    {
        // Copies into a 5-byte buffer, so the source may hold at most 4 characters plus the
        // terminator. fiu uses 256 bytes.
        return strcpy_s((sbyte*)_Destination, 5U, _Source);
    }

    internal static int fiu(g.mb* _Destination, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Destination, 256U, _Source);
    }

    internal static int IsAcqModeSIM(ushort wAcqMode)
    {
        int result;
        // Modes 1, 11, 13 and 33 count as SIM; any other value returns 0.
        if (wAcqMode == 1 || wAcqMode == 11 || wAcqMode == 13 || wAcqMode == 33)
            result = 1;
        else
            result = 0;
        return result;
    }

    internal static AFX_MSGMAP* fjd(CSQCLAnalogGrid* a)
    {
        return fje();
    }

    internal static int fjk(CSQCLAnalogGrid* a, uint nCol)
    {
        // The base grid's result is kept only for columns 4 and above; columns 0 to 3 always
        // return 0.
        var result = inb((CGXGridCore*)a, nCol);
        if (result != 0)
            result = nCol >= 4U ? result : 0;
        return result;
    }

    internal static void fjp(CSQCLAnalogGrid* a, CStringArray* strArrayColTitle, mf* nArrayColWidth)
    {
        // Copies the column titles into the array at offset 1896 and the widths into the one at
        // 1916.
        imw((CStringArray*)((byte*)a + 1896), strArrayColTitle);
        fjz((mf*)((byte*)a + 1916), nArrayColWidth);
    }

    internal static int fjq(CSQCLAnalogGrid* a, int nZoom, int bCreateHint)
    {
        return 0;
    }

    internal static int fjr(CSQCLAnalogGrid* a, uint nFlags, short zDelta, CPoint pt)
    {
        int result;
        // When the ints at offsets 260 and 1372 are both nonzero, the wheel message is reported
        // handled without calling ihm.
        if (*(int*)((byte*)a + 260) != 0 && *(int*)((byte*)a + 1372) != 0)
            result = 1;
        else
            result = ihm((CWnd*)a);
        return result;
    }

    [SecuritySafeCritical]
    internal static AcquisitionEvent fjs(gm* a)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (AcquisitionEvent)handle.Target;
    }

    internal static gm* fjt(gm* a, gm* r)
    {
        // Allocates a second, independent handle to the same target, so each wrapper frees its own
        // handle. fjy does the same.
        var source = GCHandle.FromIntPtr(new IntPtr(*(int*)r));
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return a;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static gm* fjt(gm* a)
    {
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return a;
    }

    [SecuritySafeCritical]
    internal static AnalogoutParam fju(md* a)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (AnalogoutParam)handle.Target;
    }

    [SecuritySafeCritical]
    internal static AnalogoutParam fjv(md* a)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        return (AnalogoutParam)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static md* fjw(md* a, AnalogoutParam t)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void fjx(md* a)
    {
        var handle = GCHandle.FromIntPtr(new IntPtr(*(int*)a));
        handle.Free();
        *(int*)a = 0;
    }

    internal static md* fjy(md* a, md* r)
    {
        var source = GCHandle.FromIntPtr(new IntPtr(*(int*)r));
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        return a;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static md* fjy(md* a)
    {
        *(int*)a = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        return a;
    }

    internal static void fjz(mf* a, mf* src)
    {
        // Self-assignment is skipped. Otherwise fkg first resizes the destination to the source
        // count, and then the shorts are copied one by one. A nonzero count with a null buffer
        // throws.
        if (a != src)
        {
            fkg(a, *((int*)src + 2), -1);
            var count = *((int*)src + 2);
            var from = (short*)*((int*)src + 1);
            var to = (short*)*((int*)a + 1);
            if (count != 0)
            {
                if (to == null || from == null)
                    AfxThrowInvalidArgException();
                do
                {
                    count--;
                    *to = *from;
                    to++;
                    from++;
                }
                while (count != 0);
            }
        }
    }

    internal static void fkc(me* a, CArchive* ar)
    {
        // In write mode (bit clear) the element count is written first. In read mode the count is
        // read and the array is resized before fkj moves the elements, so the buffer and the count
        // at the third int are ready before the data moves.
        if ((*((int*)ar + 6) & 1) == 0)
            ihc(ar, (uint)*((int*)a + 2));
        else
        {
            var count = ihb(ar);
            fkh(a, (int)count, -1);
        }

        fkj(ar, *((int*)a + 1), *((int*)a + 2));
    }

    /// <summary>
    /// Copies three short fields, then retargets a's existing handles to src's event and
    /// analog-output objects, so a's handles at offsets 12 and 16 must already be allocated.
    /// Finally, ihd copies the string at offset 20.
    /// </summary>
    internal static CSQCLGridData_Analog* fkf(CSQCLGridData_Analog* a, CSQCLGridData_Analog* src)
    {
        *(short*)((byte*)a + 4) = *(short*)((byte*)src + 4);
        *(ushort*)((byte*)a + 6) = *(ushort*)((byte*)src + 6);
        *(short*)((byte*)a + 8) = *(short*)((byte*)src + 8);
        var acqEvent = fjs((gm*)((byte*)src + 12));
        var eventHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)a + 12)));
        eventHandle.Target = acqEvent;
        var analogOut = fjv((md*)((byte*)src + 16));
        var analogHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)a + 16)));
        analogHandle.Target = analogOut;
        ihd((ATL.ba*)((byte*)a + 20), (ATL.ba*)((byte*)src + 20));
        return a;
    }

    internal static void fki(CSQCLGridData_Analog* pDest, CSQCLGridData_Analog* pSrc, int nCount)
    {
        if (nCount != 0)
        {
            if (pDest == null || pSrc == null)
                AfxThrowInvalidArgException();
            // Keeps the byte distance between the two arrays, so that src plus offset always
            // points to the matching destination element while pSrc moves in 24-byte steps.
            var offset = (byte*)pDest - (byte*)pSrc;
            do
            {
                nCount--;
                fkf((CSQCLGridData_Analog*)((byte*)pSrc + offset), pSrc);
                pSrc = (CSQCLGridData_Analog*)((byte*)pSrc + 24);
            }
            while (nCount != 0);
        }
    }
}
