/*
 * Declares the managed view of a COM object that describes one unit in a tree: a device ID, name,
 * model and display strings, a unit index, a line number, a line-membership value, a property
 * value and an icon bitmap handle, each with its own getter and setter. The runtime dispatches
 * through the IUnknown vtable in declaration order, so reordering or inserting members would call
 * the wrong native slots.
 */
namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComConversionLoss flags that these managed signatures do not express every detail of the COM
    /// type, and the icon members rely on a raw pointer and the _userHBITMAP structure.
    /// </summary>
    [ComImport, Guid("8AB4040A-45B0-4CA7-BAF6-6A067B12935D"), ComConversionLoss, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUD_UnitTreeData
    {
        /// <summary>
        /// PreserveSig returns these values directly as the native return with no HRESULT check,
        /// and the device ID is an unsigned 32-bit value.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetDeviceID();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDeviceID(uint ulDeviceID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetUnitName([MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitModel();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetUnitModel([MarshalAs(UnmanagedType.BStr)] string bstrName);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplay();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDisplay([MarshalAs(UnmanagedType.BStr)] string bstrDisplay);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        short GetUnitIndex();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetUnitIndex(short nUnitIndex);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetLineNumber();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetLineNumber(short nLineNumber);
        /// <summary>
        /// The membership value travels as a plain 32-bit int, so every value passes through
        /// unchanged in either direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        int GetBelongToLine();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void SetBelongToLine(int bBelong);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        short GetPropertyInfo();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPropertyInfo(short nPropertyInfo);
        /// <summary>
        /// Without PreserveSig, a failure HRESULT becomes an exception, and phIcon is a raw
        /// pointer, so the caller must supply memory that stays valid for the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetIconHandle([ComAliasName("Interop.GUM_CalvetixQTFL.wireHBITMAP")] IntPtr phIcon);
        /// <summary>
        /// The _userHBITMAP structure is passed by reference, so any change the callee makes to it
        /// is visible to the caller after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetIconHandle([ComAliasName("Interop.GUM_CalvetixQTFL.wireHBITMAP")] ref _userHBITMAP hIcon);
    }
}
