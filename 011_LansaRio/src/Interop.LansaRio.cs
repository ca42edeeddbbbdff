/*
 * Declares managed views of COM dual interfaces on a native component, so C# code can call it
 * through proxies the runtime generates. Each interface is bound to a COM IID by its Guid
 * attribute, and early-bound calls go to vtable slots in declaration order. None of the methods
 * use PreserveSig, so an int or other return value is the native method's final retval argument,
 * and a failing HRESULT is thrown as a COMException. Strings cross as BSTR, object parameters as
 * VARIANT and interface parameters as COM interface pointers. The collection interfaces expose a
 * COM enumerator for foreach, and two small enums carry form-event values.
 */
namespace LansaRio
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    
    
    /// <summary>
    /// Integer and string values are read and written under an integer type key, and next-action
    /// objects are read, replaced or appended by index. Slots are assigned by position, so members
    /// must keep this order; the DispId values only steer late-bound IDispatch callers.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2E9E8045-1FCD-4A27-BCEE-E9A05845D1A8")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    [ComConversionLoss()]
    public interface ISPActionInfo
    {
        
        /// <summary>
        /// The returned int is the native retval, not a status code. An error HRESULT never comes
        /// back here because it is raised as an exception.
        /// </summary>
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetValue([InAttribute()] int type, [InAttribute()] int value);
        
        /// <summary>
        /// The native signature therefore has three arguments: type, a pointer for value and a
        /// pointer for the retval.
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetValue([InAttribute()] int type, [OutAttribute()] out int value);
        
        /// <summary>
        /// The marshaler copies value into a new BSTR for the call and frees it afterwards, so the
        /// native side must copy the text to keep it.
        /// </summary>
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetValueString([InAttribute()] int type, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string value);
        
        /// <summary>
        /// An out interface pointer is wrapped in a runtime callable wrapper, and a null pointer
        /// written by the native side arrives as null.
        /// </summary>
        [DispIdAttribute(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNextAction([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.Interface)] out SPActionInfo info);
        
        /// <summary>
        /// info is passed as an interface reference, not copied, so the native side works on the
        /// caller's object.
        /// </summary>
        [DispIdAttribute(18)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ModifyNextAction([InAttribute()] int index, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPActionInfo info);
        
        /// <summary>
        /// Uses the same passing rule as ModifyNextAction but takes no index.
        /// </summary>
        [DispIdAttribute(19)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddNextAction([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPActionInfo info);
        
        /// <summary>
        /// The IntPtr is passed by value, so the caller's variable is not changed by the call. Any
        /// output lands in memory at that address, which the caller must supply and keep valid for
        /// the call.
        /// </summary>
        [DispIdAttribute(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConvertValue([InAttribute()] int type, [OutAttribute()] System.IntPtr value);
    }

    /// <summary>
    /// Per-index font queries in which each string getter returns text through an out BSTR that the
    /// marshaler turns into a managed string and frees. get_FontInfoMaxCnt reports a count, but
    /// nothing in these declarations keeps index below it.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("78B3CE2F-76F4-4AAF-ABB2-A55616C84C90")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface IPdfFontInfo
    {
        
        /// <summary>
        /// This is an ordinary method despite the get_ prefix. It has no SpecialName, and the index
        /// argument means it cannot be consumed as a plain C# property.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_fontName([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string pVal);
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_FontType([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string pVal);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_Encoding([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string pVal);
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_ActualfontName([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string pVal);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_ActualfontType([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string pVal);
        
        /// <summary>
        /// The out pVal and the int retval are two separate outputs from the same native call.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_FontInfoMaxCnt(out int pVal);
        
        /// <summary>
        /// The native side receives a pointer to this one byte. Passing ref buffer[0] hands over
        /// the array's start address, pinned for the call, but no length travels with it.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int put_FontInfo([InAttribute()] ref byte info);
        
        /// <summary>
        /// lEmbededFlg and the method's own retval come back as two distinct int outputs.
        /// </summary>
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_EmbededFlg([InAttribute()] int index, out int lEmbededFlg);
    }

    [ComImportAttribute()]
    [GuidAttribute("69C575AE-682B-4102-83BB-222802FC328E")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface IOleStream
    {
        
        /// <summary>
        /// The return is void, so the native method takes only the BSTR, and any failure HRESULT
        /// surfaces as an exception.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Create([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string filename);
    }

    /// <summary>
    /// Each get_/set_ pair shares one DispId, which IDispatch tells apart by the property-get and
    /// property-put flags. C# cannot declare a named indexed property on an interface, so callers
    /// invoke get_penColor(subtype) and set_penColor(subtype, value) as methods.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("45394AA4-40DA-48C4-9AF5-9881B328D36B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPAnnotSetting
    {
        
        /// <summary>
        /// The color comes back as a uint retval; a failed call throws rather than returning a
        /// sentinel value.
        /// </summary>
        [DispIdAttribute(2)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_penColor([InAttribute()] int subtype);

        [DispIdAttribute(2)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_penColor([InAttribute()] int subtype, [InAttribute()] uint pVal);

        /// <summary>
        /// By default bool in a COM interface marshals as VARIANT_BOOL, where -1 maps to true and 0
        /// to false.
        /// </summary>
        [DispIdAttribute(3)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_bFill([InAttribute()] int subtype);

        /// <summary>
        /// pVal goes out as VARIANT_BOOL, so true is sent as -1 and false as 0.
        /// </summary>
        [DispIdAttribute(3)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_bFill([InAttribute()] int subtype, [InAttribute()] bool pVal);

        [DispIdAttribute(4)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_brushColor([InAttribute()] int subtype);

        [DispIdAttribute(4)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_brushColor([InAttribute()] int subtype, [InAttribute()] uint pVal);

        /// <summary>
        /// These declarations do no range checking on opacity, so a double passed to set_opacity
        /// reaches the native side unchanged.
        /// </summary>
        [DispIdAttribute(5)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_opacity([InAttribute()] int subtype);

        [DispIdAttribute(5)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_opacity([InAttribute()] int subtype, [InAttribute()] double pVal);
    }

    /// <summary>
    /// An index-based collection that also derives from IEnumerable, so a foreach over it calls the
    /// GetEnumerator redeclared below.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("7D20801C-2A90-4585-B65E-D76C7B5011E1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPButtonInfoCollection : IEnumerable
    {
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPButtonInfo item);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([InAttribute()] int index);
        
        /// <summary>
        /// The item is returned as an interface pointer. An index the native side rejects arrives
        /// as a COMException carrying its HRESULT.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        SPButtonInfo ItemByIndex([InAttribute()] int index);
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, and TypeLibFunc flag 1 marks the member
        /// restricted. The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator. The
        /// new modifier hides IEnumerable's method so this declaration, with its marshaler, takes
        /// the slot at this position.
        /// </summary>
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Both getters return a VARIANT converted to object, so the managed type depends on what the
    /// native side stores for the given mode, and callers should test the runtime type before
    /// casting.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("1B6760BC-48ED-4882-A31A-34243068ADF4")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPCertInfo
    {

        [DispIdAttribute(8)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object get_IssuerEx([InAttribute()] short mode);

        [DispIdAttribute(9)]
        [SpecialNameAttribute()]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object get_SubjectEx([InAttribute()] short mode);
    }

    /// <summary>
    /// Add and Remove take VARIANTs rather than typed interfaces, so items, keys and indexes can be
    /// any value the marshaler converts, while ItemByIndex takes a plain int.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("880F9BCA-CF5E-477F-A2C4-1FD986A9FECF")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPCertInfoCollection : IEnumerable
    {

        /// <summary>
        /// vKey is optional. When a C# caller omits it, Type.Missing is passed and marshals as a
        /// VT_ERROR VARIANT with DISP_E_PARAMNOTFOUND.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vItem, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Because vIndex is a VARIANT, this one method accepts whichever index or key types the
        /// native collection recognizes.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object vIndex);

        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        SPCertInfo ItemByIndex([InAttribute()] int index);

        /// <summary>
        /// Follows the same enumerator pattern as ISPButtonInfoCollection.GetEnumerator.
        /// </summary>
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Recipients are fetched, removed or updated either by position or by an Issuer and
    /// SerialNumber pair passed as VARIANTs.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("10463BFF-AFDB-40AE-BBD8-1BB2218E2C25")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPRecipientsCollection : IEnumerable
    {
        
        /// <summary>
        /// Declared first, the enumerator occupies this interface's first slot. Moving it would
        /// shift every later call onto the wrong vtable entry.
        /// </summary>
        [DispIdAttribute(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPRecipient newRecipient);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        SPRecipient ItemByIndex([InAttribute()] int index);
        
        /// <summary>
        /// Both arguments cross as VARIANTs, so a string becomes VT_BSTR and a byte array becomes a
        /// SAFEARRAY of bytes.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        SPRecipient ItemByIssuerSerialNumber([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Issuer, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object SerialNumber);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveByIndex([InAttribute()] int index);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveByIssuerSerialNumber([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Issuer, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object SerialNumber);
        
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        
        /// <summary>
        /// modRecipient is passed as an interface reference, so the native side sees the caller's
        /// object rather than a copy.
        /// </summary>
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateByIndex([InAttribute()] int index, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPRecipient modRecipient);
    }

    [ComImportAttribute()]
    [GuidAttribute("CF8C88BD-27C2-41FF-8775-29B7128B2536")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPRecipient
    {
        
        /// <summary>
        /// src goes in as a VARIANT. dest comes back as a VARIANT converted to object, and the int
        /// result is a separate retval.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int MakeIssuerDigest([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object src, [MarshalAsAttribute(UnmanagedType.Struct)] out object dest);
    }

    /// <summary>
    /// Only two setters are declared, both keyed by type, one for int values and one for strings.
    /// The gap between DispIds 15 and 24 does not matter to early-bound calls, which use these two
    /// slots in order.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("F54E62A5-6129-499E-90E2-3787C7EC8AF1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPOutlineItem
    {
        
        [DispIdAttribute(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetValue([InAttribute()] int type, [InAttribute()] int value);
        
        [DispIdAttribute(24)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetValueString([InAttribute()] int type, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string value);
    }

    /// <summary>
    /// The enum is int-backed with zero named EVENT_RESULT_OK, so a default-initialized field or
    /// array element reads as OK.
    /// </summary>
    public enum FormEventResultCode
    {
        EVENT_RESULT_OK = 0,
        EVENT_RESULT_INPUTEND = 1,
    }
    
    /// <summary>
    /// The enum is int-backed with zero named EVENT_ALTER_NON, so a default-initialized value means
    /// no alteration.
    /// </summary>
    public enum FormEventAlterationFlag
    {
        EVENT_ALTER_NON = 0,
        EVENT_ALTER_DATA = 1,
    }

    /// <summary>
    /// Outline items are returned through out interface pointers, either from the top or relative
    /// to an integer id, with GetChild also taking an index. Items are written back or created by
    /// passing an item in.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("98033184-B986-4C4D-A7D9-6E7A3823A25D")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    [ComConversionLoss()]
    public interface ISPOutlineCollection
    {
        
        /// <summary>
        /// doc is passed as a pointer to the caller's int, so the native side can both read it and
        /// overwrite it during the call.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetValue([InAttribute()] int flag, [InAttribute()] ref int doc);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetTopItem([MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetItem([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetChild([InAttribute()] int id, [InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetParent([InAttribute()] int id, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNext([InAttribute()] int id, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPrevious([InAttribute()] int id, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetItemByID([InAttribute()] int id, [MarshalAsAttribute(UnmanagedType.Interface)] out SPOutlineItem item);
        
        [DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetItem([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPOutlineItem item);
        
        /// <summary>
        /// bChild crosses as VARIANT_BOOL. item is passed as an interface reference, not copied.
        /// </summary>
        [DispIdAttribute(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CreateNewItem([InAttribute()] int id, [InAttribute()] bool bChild, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] SPOutlineItem item);
        
        [DispIdAttribute(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteItem([InAttribute()] int id);
        
        [DispIdAttribute(13)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteAllItems();
        
        /// <summary>
        /// doc is a raw address passed by value, and the caller must keep whatever it points to
        /// valid until the call returns.
        /// </summary>
        [DispIdAttribute(14)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ConvertValue([InAttribute()] int flag, [InAttribute()] System.IntPtr doc);
    }

    [ComImportAttribute()]
    [GuidAttribute("AA78F18A-5292-44B0-A1F9-79025FABBC8C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    [ComConversionLoss()]
    public interface ISPInkInputInfo
    {
        
        /// <summary>
        /// Each channel is a 16-bit unsigned value, so 0 to 65535 is the representable range.
        /// Values pass unchanged, with no scaling on this side.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetInkColor([InAttribute()] ushort red, [InAttribute()] ushort green, [InAttribute()] ushort blue);
        
        /// <summary>
        /// Returns three out ushort channels plus the int retval.
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetInkColor(out ushort red, out ushort green, out ushort blue);
    }

    /// <summary>
    /// A name/value string store whose entries are listed by index with Get, up to GetCount, read
    /// by name with GetValue and written by name with Set. The container type is read and written
    /// as a plain int.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("3CD23FDD-54DF-42F0-90E8-642B4F331C19")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface ISPCustomProperties
    {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCount(out int Count);
        
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetContainerType(out int type);
        
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetContainerType([InAttribute()] int type);
        
        /// <summary>
        /// Both out BSTRs are converted to managed strings and freed by the marshaler. A null BSTR
        /// arrives as null, not as an empty string.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Get([InAttribute()] int index, [MarshalAsAttribute(UnmanagedType.BStr)] out string Name, [MarshalAsAttribute(UnmanagedType.BStr)] out string value);
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetValue([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [MarshalAsAttribute(UnmanagedType.BStr)] out string value);
        
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Set([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string value);
    }
}
