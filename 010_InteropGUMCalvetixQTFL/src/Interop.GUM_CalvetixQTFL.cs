/*
 * Declares managed views of five native COM interfaces so that .NET code can call into a native
 * component. They cover a system-check runner, the UI pages that go with it, a toolbar command
 * handler, and two interfaces that exchange parameter blobs and tables as byte arrays. Strings
 * cross as BSTRs, arrays as SAFEARRAYs and object arguments as VARIANTs. Except for one member, a
 * failing HRESULT surfaces as an exception rather than a return value. No state is held here; any
 * shared state lives in the native objects behind these interfaces.
 */
namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid must equal the native interface's IID, because the runtime uses it for
    /// QueryInterface when a COM object is cast to this type. InterfaceIsIUnknown means calls go
    /// straight through the vtable, so members must stay in native slot order and none may be
    /// inserted, removed or reordered.
    /// </summary>
    [ComImport()]
    [Guid("889404C3-55C5-41B5-ADB5-2CD4CFB0F593")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUM_SystemCheck
    {
        
        /// <summary>
        /// bstrCondition is marshaled as a BSTR. A failing HRESULT from this or any other void
        /// member here is raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartSystemCheck([In()] [MarshalAs(UnmanagedType.BStr)] string bstrCondition);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StopSystemCheck();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSystemCheckStatus();
        
        /// <summary>
        /// The answer is declared int rather than bool, so the native 4-byte value arrives
        /// unconverted and the caller decides how to test it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CanRunSystemCheck(out int pbCanRunSystemCheck);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StandbySystemCheck();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSystemCheckStatus(out int plPercent);
        
        /// <summary>
        /// Both values come back in one call; the marshaler converts the returned BSTR into a
        /// managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSystemCheckProgress([MarshalAs(UnmanagedType.BStr)] out string pbstrSysChkStatus, out int plPercent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TerminateSystemCheck();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSystemCheckResult([MarshalAs(UnmanagedType.BStr)] out string pbstrSysChkResult);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ParseSystemCheckResult([In()] int bSystemLanguage, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSysChkResult, [MarshalAs(UnmanagedType.BStr)] out string pbstrText);
        
        /// <summary>
        /// pdwSummary is unsigned, so values above int.MaxValue survive; casting to int would flip
        /// them, turning 0x80000000 into -2147483648.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSystemCheckSummary(out uint pdwSummary);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEstimateTime([In()] [MarshalAs(UnmanagedType.BStr)] string bstrCondition, out uint pdwEstimateTime);
    }
    
    /// <summary>
    /// The same import rules apply as above: the IID must match and the vtable order is fixed.
    /// </summary>
    [ComImport()]
    [Guid("E2BA5D0A-121E-4DC4-A0BE-814E030382CA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUM_SystemCheckUI
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPageCount(out int plCount);
        
        /// <summary>
        /// The page arrives as a raw IntPtr, which the runtime neither wraps nor reference-counts.
        /// DeletePage takes the same index and pointer back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPage([In()] int lIndex, [In()] short nDispMode, out System.IntPtr ppvPPage, [MarshalAs(UnmanagedType.BStr)] out string pbstrUnit);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPageOrder([In()] int lIndex, out int plOrder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePage([In()] int lIndex, [In()] System.IntPtr pvPPage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMaintenancePageCount(out int plCount);
        
        /// <summary>
        /// Maintenance pages follow the same index-and-pointer pattern as GetPage, with
        /// DeleteMaintenancePage as their counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMaintenancePage([In()] int lIndex, [In()] short nDispMode, out System.IntPtr ppvPPage, [MarshalAs(UnmanagedType.BStr)] out string pbstrUnit);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMaintenancePageOrder([In()] int lIndex, out int plOrder);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteMaintenancePage([In()] int lIndex, [In()] System.IntPtr pvPPage);
        
        /// <summary>
        /// Unlike the other page counts, this one is computed from the xml argument, which
        /// GetResultDetailPage also takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResultDetailPageCount([In()] [MarshalAs(UnmanagedType.BStr)] string xml, out int pCount);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResultDetailPage([In()] int index, [In()] [MarshalAs(UnmanagedType.BStr)] string xml, out System.IntPtr ppPage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetResultDetailPageOrder([In()] int index, out int pOrder);
        
        /// <summary>
        /// pPage is the raw pointer obtained from GetResultDetailPage, passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteResultDetailPage([In()] int index, [In()] System.IntPtr pPage);
    }
    
    [ComImport()]
    [Guid("415211CF-0109-4167-94B4-A5187D0007E9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUM_ToolBar
    {
        
        /// <summary>
        /// The argument is an interface pointer; the native side works through it rather than
        /// returning data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetBarData([In()] [MarshalAs(UnmanagedType.Interface)] IGUD_ToolBarBar pIGUDToolBarBar);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AllocateBuffer([In()] [MarshalAs(UnmanagedType.Interface)] IGUD_ToolBarButton pIGUDToolBarButton);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetButtonData([In()] [MarshalAs(UnmanagedType.Interface)] IGUD_ToolBarButton pIGUDToolBarButton, [In()] short nMode);
        
        /// <summary>
        /// vtValue is marshaled as a VARIANT, so any value that COM VARIANT conversion supports can
        /// be passed. nID is a 32-bit unsigned identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCommand([In()] uint nID, [In()] [MarshalAs(UnmanagedType.Struct)] object vtValue);
        
        /// <summary>
        /// As with CanRunSystemCheck, the answer comes back as a raw int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CanCommand([In()] uint nID, out int pbCanCommand);
    }
    
    [ComImport()]
    [Guid("F02D1B19-D7C5-491A-89E3-A61C7C8D7C7A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImportExportInstParam
    {
        
        /// <summary>
        /// Each of the three arrays is marshaled as a SAFEARRAY of VT_UI1 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeImport([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] instParam, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] config, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] otherParam);
        
        /// <summary>
        /// keyID is an in/out VARIANT, so the native side may replace the value the caller passed.
        /// The four arrays go as SAFEARRAYs of VT_UINT, VT_BSTR and VT_I4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEventParam([In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object keyID, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UINT)] uint[] ids, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] values, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] mz1s, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] mz2s);

        /// <summary>
        /// With PreserveSig, the native return value is handed back as this int and no exception is
        /// thrown. The caller has to inspect it: E_FAIL, for example, arrives as -2147467259.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int IsMRM([In()] [MarshalAs(UnmanagedType.Struct)] object keyID);
        
        /// <summary>
        /// Both arrays are in/out. Their contents go to native code, and the SAFEARRAY it leaves is
        /// copied into a new managed array that replaces the caller's reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdjustImportParam([In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] ref byte[] compoundTable, [In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] ref byte[] identTable);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInstParam([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] isntParam);
        
        /// <summary>
        /// The output keyID comes first in the signature; eventNo goes in as a VARIANT and keyID
        /// comes back as a converted managed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetKeyID([MarshalAs(UnmanagedType.Struct)] out object keyID, [In()] [MarshalAs(UnmanagedType.Struct)] object eventNo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeExport([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] instParam);
        
        /// <summary>
        /// exportData is the first parameter but an output; the remaining arguments use the same
        /// marshaling as the matching ones in AddEventParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetExportData([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] exportData, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UINT)] uint[] ids, [In()] [MarshalAs(UnmanagedType.Struct)] object keyID, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] mz1s, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] mz2s);
    }
    
    /// <summary>
    /// The same import rules apply: the IID must match the native interface and the member order
    /// must match its vtable.
    /// </summary>
    [ComImport()]
    [Guid("646724B4-E9DF-4BF9-B975-2D3634532D1A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMassBridgeMethodParam_CompoundTbl
    {
        
        /// <summary>
        /// keyIDs come back as a SAFEARRAY of VT_UI4, converted to uint[], and are produced from
        /// the instParam bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetKeyIDs([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI4)] out uint[] keyIDs, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] instParam);
        
        /// <summary>
        /// Four outputs precede the two inputs. eventNo and comment arrive as VARIANTs, so their
        /// managed runtime types depend on what the native side stores.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCompoundTableElements([MarshalAs(UnmanagedType.Struct)] out object eventNo, [MarshalAs(UnmanagedType.Struct)] out object comment, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] mz1s, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] out int[] mz2s, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] instParam, [In()] [MarshalAs(UnmanagedType.Struct)] object keyID);
        
        /// <summary>
        /// isntParam is passed by ref, so the updated blob replaces the caller's array;
        /// compoundTable is input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMRMFromCompoundTable([In()] [Out()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] ref byte[] isntParam, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] compoundTable);
    }
}
