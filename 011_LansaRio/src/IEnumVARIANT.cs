namespace stdole
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The OLE enumerator interface SPEnumVariantClass implements, with that class's four methods
    /// in vtable order. The IID is the one System.Runtime.InteropServices.ComTypes.IEnumVARIANT
    /// declares for the same interface.
    /// </summary>
    [ComImport, Guid("00020404-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumVARIANT
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint celt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([Out] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")] out IEnumerator ppenum);
    }
}
