/*
 * Redeclares the OLE Automation IRecordInfo interface, which describes and manipulates
 * user-defined record types held in VARIANTs and SAFEARRAYs. Record memory is passed as raw IntPtr
 * values, so the caller owns and sizes those buffers, normally from GetSize. Two members use
 * PreserveSig and return raw native values, while all the others turn failing HRESULTs into
 * exceptions.
 */
#pragma warning disable CS1591

namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// This is the system-defined IID of IRecordInfo, and the member order must match the native
    /// vtable slot for slot.
    /// </summary>
    [GuidAttribute("0000002F-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRecordInfo
    {
        /// <summary>
        /// The pointer is passed by value, so [Out] copies nothing back. The native code writes
        /// through the address, which must point to at least GetSize bytes.
        /// </summary>
        void RecordInit([Out] System.IntPtr pvNew);
        
        void RecordClear([In] System.IntPtr pvExisting);
        
        void RecordCopy(
                    [In] System.IntPtr pvExisting, 
                    [Out] System.IntPtr pvNew);
        
        void GetGuid(out System.Guid pguid);
        
        void GetName([MarshalAs(UnmanagedType.BStr)] out string pbstrName);
        
        void GetSize(out uint pcbSize);
        
        /// <summary>
        /// The custom marshaler converts the returned ITypeInfo into a System.Type, and the
        /// CustomMarshalers assembly must be loadable at run time for this call to work.
        /// </summary>
        void GetTypeInfo([MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.TypeToTypeInfoMarshaler, CustomMarshalers, V" +
            "ersion=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out System.Type ppTypeInfo);
        
        /// <summary>
        /// GetField returns a copy of the field inside a VARIANT. GetFieldNoCopy also returns a
        /// pointer into pvData, which stays valid only while that record memory does.
        /// </summary>
        void GetField([In] System.IntPtr pvData, [In, MarshalAs(UnmanagedType.LPWStr)] string szFieldName, [MarshalAs(UnmanagedType.Struct)] out object pvarField);
        
        void GetFieldNoCopy([In] System.IntPtr pvData, [In, MarshalAs(UnmanagedType.LPWStr)] string szFieldName, [MarshalAs(UnmanagedType.Struct)] out object pvarField, out System.IntPtr ppvDataCArray);
        
        void PutField([In] uint wFlags, [In, Out] System.IntPtr pvData, [In, MarshalAs(UnmanagedType.LPWStr)] string szFieldName, [In, MarshalAs(UnmanagedType.Struct)] ref object pvarField);
        
        void PutFieldNoCopy([In] uint wFlags, [In, Out] System.IntPtr pvData, [In, MarshalAs(UnmanagedType.LPWStr)] string szFieldName, [In, MarshalAs(UnmanagedType.Struct)] ref object pvarField);
        
        void GetFieldNames([In, Out] ref uint pcNames, [MarshalAs(UnmanagedType.BStr)] out string rgBstrNames);
        
        /// <summary>
        /// Because of PreserveSig, the native return value comes back as an int instead of
        /// throwing. A nonzero value means the types match.
        /// </summary>
        [PreserveSig()]
        int IsMatchingType([In, MarshalAs(UnmanagedType.Interface)] IRecordInfo pRecordInfo);
        
        /// <summary>
        /// The returned pointer is used directly. Memory from RecordCreate is released with
        /// RecordDestroy on the same interface.
        /// </summary>
        [PreserveSig()]
        System.IntPtr RecordCreate();
        
        void RecordCreateCopy([In] System.IntPtr pvSource, out System.IntPtr ppvDest);
        
        void RecordDestroy([In] System.IntPtr pvRecord);
    }
}
#pragma warning restore CS1591
