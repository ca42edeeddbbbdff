/*
 * Declares .NET views of COM interfaces from the LansaRio component so managed code can reach
 * permission flags, select-item and signature-status collections, stroke data, certificate issuer
 * lookup and submit-action field names through runtime callable wrappers. Each Guid binds an
 * interface to its native counterpart. Vtable calls follow the order in which methods are
 * declared, and DispId gives the identifier used by late-bound callers. Nothing here holds state,
 * and the COM object does the work on every call.
 */
namespace LansaRio {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    // Interfaces from LansaRio

    [ComImport, TypeLibType(0x10C0), Guid("0AA0F875-B866-480A-90F3-4ED7AE517204")]
    public interface ISPSec {
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the component is thrown as an
        /// exception. The managed int return maps to a trailing out-retval parameter of the native
        /// method. The permission itself comes back in flag as a 16-bit short, so test it against
        /// zero rather than casting it to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        int IsAllowPrinting([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        int IsAllowModify([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int IsAllowAssembly([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        int IsAllowCopy([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        int IsAllowScreenReader([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        int IsAllowAnnotations([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        int IsAllowFormEdit([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        int IsAllowFormInput([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        int IsAllowSignature([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        int IsAllowNewSignature([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        int IsAllowTemplate([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        int IsAllowFormSend([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        int IsAllowAttachFile([Out] out short flag);

        /// <summary>
        /// All fifteen flags go in one positional call, and on a COM interface each bool crosses as
        /// a VARIANT_BOOL by default. Swapping two arguments still compiles but silently changes
        /// which setting each value reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        int SetP([In] bool p1, [In] bool p2, [In] bool p3, [In] bool p4, [In] bool p5, [In] bool p6, [In] bool p7, [In] bool p8, [In] bool p9, [In] bool p10, [In] bool p11, [In] bool p12, [In] bool p13, [In] bool p14, [In] bool p15);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        int IsAllowSave([Out] out short flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        int IsAllowSaveAS([Out] out short flag);
    }

    /// <summary>
    /// Method order must match the native vtable. Inserting or reordering members shifts every
    /// later slot, so calls reach the wrong native function with no compile error.
    /// </summary>
    [ComImport, TypeLibType(0x10C0), Guid("2A6C6DF2-1496-45BC-8304-ABCEE2C86FE5")]
    public interface ISPSelectItemCollection : IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface), In] SPSelectItem item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPSelectItem ItemByIndex([In] int index);

        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator so foreach works on the collection, and new lets this
        /// declaration occupy its own slot instead of the inherited IEnumerable method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, TypeLibType(0x10C0), Guid("452FC90B-6850-4133-8215-F5B32FFA73A7")]
    public interface ISPSignatureCertInStore {
        /// <summary>
        /// The result is a collection rather than one certificate, so callers must be ready for any
        /// number of matching issuers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPCertInfoCollection FindIssuerInSystemStore([MarshalAs(UnmanagedType.Interface), In] SPCertInfo subject);
    }

    [ComImport, TypeLibType(0x10C0), Guid("FBF00DB3-CC7C-45E1-A962-34756C185B45")]
    public interface ISPSignatureStatusCollection : IEnumerable {
        /// <summary>
        /// Both arguments are marshaled as VARIANTs, so any boxed value the component accepts can
        /// be passed. vKey is optional and may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Add([MarshalAs(UnmanagedType.Struct), In] object vItem, [MarshalAs(UnmanagedType.Struct), In, Optional] object vKey);

        /// <summary>
        /// Unlike ItemByIndex, which takes an int, Remove takes its index as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object vIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPSignatureStatus ItemByIndex([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, TypeLibType(0x10C0), Guid("E40398AC-0A1E-41F4-9386-0A9D08568582")]
    public interface ISPStrokeInfo {
        /// <summary>
        /// The data arrives as a VARIANT whose form is set by strokeDataType, and strokeSize is
        /// passed separately because the VARIANT carries no length this interface relies on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetStrokes([In] ushort strokeDataType, [MarshalAs(UnmanagedType.Struct), In] object strokeData, [In] int strokeSize);

        /// <summary>
        /// No stroke handle is passed, so the object itself must keep the points between successive
        /// Add and AddEnd calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Add([In] double x, [In] double y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void AddEnd();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetStrokes([MarshalAs(UnmanagedType.Struct)] out object strokeData);

        /// <summary>
        /// The text is marshaled from a BSTR into a managed string, and status is reported
        /// separately as a 16-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void GetRecognizedText([MarshalAs(UnmanagedType.BStr)] out string recognizedText, out short status);
    }

    [ComImport, TypeLibType(0x10C0), Guid("8672DD38-99D0-45CA-B480-33D0F54D5FAF")]
    public interface ISPSubmitAction {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void AddFieldName([MarshalAs(UnmanagedType.BStr), In] string fieldName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void DeleteFieldName([MarshalAs(UnmanagedType.BStr), In] string fieldName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ClearFieldName();

        /// <summary>
        /// The count arrives through the out parameter, while the int return maps to the native
        /// retval slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int GetFieldNameCount(out int Count);

        /// <summary>
        /// The field names come back as a VARIANT boxed in object, so check the runtime type before
        /// casting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int GetFieldNames([MarshalAs(UnmanagedType.Struct), Out] out object pFieldNames);
    }
}
