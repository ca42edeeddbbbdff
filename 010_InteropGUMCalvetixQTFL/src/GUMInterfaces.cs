/*
 * Declares the interfaces that CalvetixGUM_QTFLClass implements as plain .NET interfaces. Every
 * method returns void and hands its results back through out parameters. Strings cross as BSTR,
 * loose values as VARIANT (UnmanagedType.Struct on object), yes/no answers as int, and value lists
 * as raw SAFEARRAY pointers. The MethodImpl attributes mark each method as supplied by the runtime
 * rather than by IL. SetParameter and IsParamValid appear with the same signature in several
 * interfaces, so which implementation a call reaches depends on the interface it is made through.
 */
namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Interfaces of CalvetixGUM_QTFLClass that no file declares. No file holds their IIDs, so they
    // are declared without ComImport and Guid. Each holds the members the class implements
    // explicitly for it (IGUM_Config.SetParameter, ...); which interface the class's other public
    // members belong to the files do not say, so those are not repeated here.

    public interface IGUM_Initialize
    {
    }

    /// <summary>
    /// Empty, like IGUM_Initialize, IGUM_Method, IGUM_Data and the other bodiless interfaces here:
    /// a cast to it exposes nothing to call.
    /// </summary>
    public interface IGUM_DeviceCaps
    {
    }

    public interface IGUM_Method
    {
    }

    /// <summary>
    /// Reaches parameters by string id: reading, writing, checking and range queries, plus bulk
    /// transfer through IGUD_SystemParameter.
    /// </summary>
    public interface IGUM_Config
    {
        /// <summary>
        /// The value goes out as a VARIANT, so the marshaller converts a boxed primitive or a
        /// string to its VARIANT form, and the id is copied into a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        /// <summary>
        /// The value comes back as a VARIANT unboxed into object, and an empty VARIANT arrives as
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [MarshalAs(UnmanagedType.Struct)] out object pvtValue);
        /// <summary>
        /// Checks a value against the id without setting it. The signature has no separate result
        /// flag, so pbstrErrMsg is its only output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsParamValid([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrErrMsg);
        /// <summary>
        /// pnParamRangeMode comes back as a 16-bit number that nothing here interprets. The two
        /// list outputs come back as raw SAFEARRAY pointers, not managed arrays, so the caller
        /// converts them itself; pvtXMLRange and pvtDefault come back as VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParamRange([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, out short pnParamRangeMode, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaListValue, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaMinMaxStepValue, [MarshalAs(UnmanagedType.Struct)] out object pvtXMLRange, [MarshalAs(UnmanagedType.Struct)] out object pvtDefault);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAllParameters([In, MarshalAs(UnmanagedType.Interface)] IGUD_SystemParameter pIGUD_SystemParameter);
        /// <summary>
        /// IGUD_SystemParameter declares no members, so the object returned here can only be held
        /// or passed back to SetAllParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAllParameters([MarshalAs(UnmanagedType.Interface)] out IGUD_SystemParameter ppIGUD_SystemParameter);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearDirty();
        /// <summary>
        /// Returns the same type as GetAllParameters, and dwUsage passes through unchanged as an
        /// unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAllParametersString([MarshalAs(UnmanagedType.Interface)] out IGUD_SystemParameter ppIGUD_SystemParameter, [In] uint dwUsage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParameterString([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [MarshalAs(UnmanagedType.BStr)] out string pbstrValue, [In] uint dwUsage);
    }

    /// <summary>
    /// Repeats the SetParameter and IsParamValid signatures of IGUM_Config and adds
    /// IsActualParamValid, which has the same shape.
    /// </summary>
    public interface IGUM_Monitor
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsParamValid([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrErrMsg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsActualParamValid([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrErrMsg);
    }

    public interface IGUM_CommunicationEngine
    {
        /// <summary>
        /// lTime is a signed 32-bit int, and this declaration does not fix its unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ChangeEndTime([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In] int lTime);
        /// <summary>
        /// wData is an unsigned 16-bit value, so a caller holding an int must cast it and keep it
        /// within 0 to 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetControlStatus([In, MarshalAs(UnmanagedType.BStr)] string bstrCommand, [In] ushort wData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [MarshalAs(UnmanagedType.Struct)] out object pvtValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsParamValid([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrErrMsg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsActualParamValid([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue, [MarshalAs(UnmanagedType.BStr)] out string pbstrErrMsg);
        /// <summary>
        /// The answer comes as an int rather than a bool and the marshaller does not convert it, so
        /// the caller reads the raw value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsParamAvailable([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, out int pbIsOK);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParamRange([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, out short pnParamRangeMode, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaListValue, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaMinMaxStepValue, [MarshalAs(UnmanagedType.Struct)] out object pvtXMLRange, [MarshalAs(UnmanagedType.Struct)] out object pvtDefault);
        /// <summary>
        /// Has the same outputs as GetParamRange, including the raw SAFEARRAY pointers the caller
        /// must convert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetActualParamRange([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, out short pnParamRangeMode, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaListValue, [ComAliasName("Interop.GUM_CalvetixQTFL.wirePSAFEARRAY")] out IntPtr ppsaMinMaxStepValue, [MarshalAs(UnmanagedType.Struct)] out object pvtXMLRange, [MarshalAs(UnmanagedType.Struct)] out object pvtDefault);
    }

    public interface IGUM_Data
    {
    }

    public interface IGUM_SampleIntroductionInfo
    {
    }

    public interface IGUM_UI
    {
        /// <summary>
        /// nInstrumentID is a signed 16-bit value, so ids above 32767 do not fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetInstrumentID([In] short nInstrumentID);
    }

    public interface IGUM_MethodUI
    {
    }

    public interface IGUM_ConfigUI
    {
        /// <summary>
        /// Takes the unit as an IGUD_UnitInfo, which declares no members, and answers through an
        /// int flag, as IsParamAvailable does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CanModifyUnit([In, MarshalAs(UnmanagedType.Interface)] IGUD_UnitInfo pIGUDUnitInfo, out int pbIsPermited);
    }

    public interface IGUM_MonitorUI
    {
    }

    public interface IGUM_Direct
    {
    }

    public interface ILSSSynchronizeData
    {
        /// <summary>
        /// pIUnkDes is marshalled as a bare IUnknown pointer, so any COM-visible object fits the
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyTo([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnkDes);
    }

    public interface IServerAcquisition
    {
        /// <summary>
        /// The list comes back as a single BSTR, and any splitting into entries is left to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLinkupInstrumentList([In, MarshalAs(UnmanagedType.BStr)] string bstrProgID, [In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In] short nListMode, [In, MarshalAs(UnmanagedType.BStr)] string bstrMode, [MarshalAs(UnmanagedType.BStr)] out string pbstrList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetControlStatus([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In] ushort wData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParamID, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShutDown([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLShutDownData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartUp([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLStartUpData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PresetMaintenanceParameter([In, MarshalAs(UnmanagedType.BStr)] string bstrParam, [In, MarshalAs(UnmanagedType.Struct)] object vtReserved);
    }

    public interface IGUM_Command
    {
    }
}
