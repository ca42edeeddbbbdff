/*
 * Declares the managed view of a COM object that holds one parameter record: an ID string, a value
 * carried as a VARIANT, a unit string, an integer type code and a line index, each with a getter
 * and a setter, plus Clone to copy the record. Calls go straight through the IUnknown vtable in
 * declaration order, so members must not be reordered.
 */
namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the COM interface identifier, because casting a COM object to this
    /// interface queries for it and fails if it differs.
    /// </summary>
    [Guid("00188248-6C64-4A80-99C8-5D79D79EB447"), ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUD_UnitParameterData
    {
        /// <summary>
        /// PreserveSig passes the native return value through unchanged, so failed calls raise no
        /// exception, and BSTR results arrive as System.String.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParamID();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetParamID([MarshalAs(UnmanagedType.BStr)] string bstrParamID);
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so boxed numbers, strings and
        /// null map to matching VARIANT types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetValue([MarshalAs(UnmanagedType.Struct)] object vtValue);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnit();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetUnit([MarshalAs(UnmanagedType.BStr)] string bstrUnit);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        int GetType();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetType(int lType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        short GetLineIndex();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLineIndex(short nLineIndex);
        /// <summary>
        /// Without PreserveSig, a failing HRESULT here is thrown as an exception, and the interface
        /// pointer is passed by reference so the callee can return the copy through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface)] ref Interop.GUM_CalvetixQTFL.IGUD_UnitParameterData ppIGUD_UnitParameterData);
    }
}
