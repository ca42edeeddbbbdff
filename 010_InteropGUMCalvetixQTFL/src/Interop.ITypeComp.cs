/*
 * Redeclares the OLE ITypeComp interface, which binds a name to type information, here through its
 * two remote-side bind methods. Results come back through several out parameters, and pDescKind
 * tells which kind of description was produced.
 */
#pragma warning disable CS1591

namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// ComConversionLoss marks that some native parameter types are not represented exactly. The
    /// FUNCDESC and VARDESC results appear only as plain IntPtr values.
    /// </summary>
    [GuidAttribute("00020403-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [ComConversionLossAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITypeComp
    {
        /// <summary>
        /// lHashVal is the precomputed hash of szName, and wFlags restricts what kind of member may
        /// match. ppFuncDesc and ppVarDesc are passed by value, so nothing is copied back into
        /// these managed variables.
        /// </summary>
        void RemoteBind(
                    [In, MarshalAs(UnmanagedType.LPWStr)] string szName, 
                    [In] uint lHashVal, 
                    [In] ushort wFlags, 
                    [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.TypeToTypeInfoMarshaler, CustomMarshalers, V" +
                        "ersion=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out System.Type ppTInfo, 
                    out tagDESCKIND pDescKind, 
                    [Out] IntPtr ppFuncDesc, 
                    [Out] IntPtr ppVarDesc, 
                    [MarshalAs(UnmanagedType.Interface)] out ITypeComp ppTypeComp, 
                    [ComAliasName("Interop.GUM_CalvetixQTFL.DWORD")] out uint pDummy);
        
        /// <summary>
        /// Binds only type names, and the matching type information is returned as a System.Type
        /// through the custom marshaler.
        /// </summary>
        void RemoteBindType(
                    [In, MarshalAs(UnmanagedType.LPWStr)] string szName, 
                    [In] uint lHashVal, 
                    [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.TypeToTypeInfoMarshaler, CustomMarshalers, V" +
                        "ersion=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] out System.Type ppTInfo);
    }
}
#pragma warning restore CS1591
