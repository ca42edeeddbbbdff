/*
 * Declares COM-imported classes that let managed code create and call components registered under
 * each class's GUID, plus one enum of frame kinds. Creating any of these classes with new
 * activates the COM object registered under that class's GUID. Every method is extern with
 * InternalCall and has no managed body, so the runtime forwards each call to the matching
 * interface method on that object. Strings cross as BSTRs and object parameters as VARIANTs. The
 * button and certificate collections support foreach through dispatch id -4, and several classes
 * pass each other's interfaces in and out, such as chained actions and outline items.
 */
namespace LansaRio
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Lets managed code create this class directly, with no factory call, because it is marked
    /// creatable and carries its own class GUID.
    /// </summary>
    [Guid("AD2EA167-0E42-436D-AB4E-A8E4120FCE8E")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class OleStreamClass : IOleStream, OleStream
    {
        /// <summary>
        /// The file name is converted to a BSTR for the call and freed by the marshaler afterwards,
        /// so the caller keeps ownership of its managed string.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Create([In, MarshalAs(UnmanagedType.BStr)] string filename);
    }

    /// <summary>
    /// Numbers each kind of frame from 1 to 34 with no gaps; the hex literals from 0x1f on simply
    /// carry on the decimal run, so 0x1f is 31 and 0x22 is 34.
    /// </summary>
    public enum PDF_VIEW_FRAME_TYPE
    {
        /// <summary>
        /// The values 1 through 25 list the annotation subtypes named by the PDF standard, in the
        /// same order they appear there.
        /// </summary>
        FRAME_ANNOT_Text = 1,
        FRAME_ANNOT_Link = 2,
        FRAME_ANNOT_FreeText = 3,
        FRAME_ANNOT_Line = 4,
        FRAME_ANNOT_Square = 5,
        FRAME_ANNOT_Circle = 6,
        FRAME_ANNOT_Polygon = 7,
        FRAME_ANNOT_PolyLine = 8,
        FRAME_ANNOT_Highlight = 9,
        FRAME_ANNOT_Underline = 10,
        FRAME_ANNOT_Squiggly = 11,
        FRAME_ANNOT_StrikeOut = 12,
        FRAME_ANNOT_Stamp = 13,
        FRAME_ANNOT_Caret = 14,
        FRAME_ANNOT_Ink = 15,
        FRAME_ANNOT_Popup = 16,
        FRAME_ANNOT_FileAttachment = 17,
        FRAME_ANNOT_Sound = 18,
        FRAME_ANNOT_Movie = 19,
        FRAME_ANNOT_Widget = 20,
        FRAME_ANNOT_Screen = 21,
        FRAME_ANNOT_PrinterMark = 22,
        FRAME_ANNOT_TrapNet = 23,
        FRAME_ANNOT_Watermark = 24,
        FRAME_ANNOT_3D = 25,
        /// <summary>
        /// The entries from 26 to 28 are kept by their names as given and fill the gap before the
        /// form-field kinds.
        /// </summary>
        FRAME_ANNOT_ASNT_DSTMP5 = 26,
        FRAME_ANNOT_ASNT_DSTMP = 27,
        FRAME_ANNOT_SHACHI_DstmpDS4WCM = 28,
        /// <summary>
        /// Sig, Tx, Ch and Btn match the PDF form field types for signature, text, choice and
        /// button fields, numbered 29 to 32.
        /// </summary>
        FRAME_ACRO_Sig = 29,
        FRAME_ACRO_Tx = 30,
        FRAME_ACRO_Ch = 0x1f,
        FRAME_ACRO_Btn = 0x20,
        /// <summary>
        /// 33 and 34 follow the form-field kinds, so any new value has to start at 35 to keep the
        /// run unbroken.
        /// </summary>
        FRAME_FileEmbed = 0x21,
        FRAME_ANNOT_RichMedia = 0x22,
    }

    /// <summary>
    /// Each per-font getter takes an index and returns an int from the component, with the text in
    /// an out BSTR parameter. Callers would use get_FontInfoMaxCnt to learn the index range before
    /// calling the indexed getters.
    /// </summary>
    [Guid("49DE8719-F962-4AFD-8269-83559453831B")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class PdfFontInfoClass : IPdfFontInfo, PdfFontInfo
    {
        // Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int get_fontName([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string pVal);
        /// <summary>
        /// Each indexed getter below follows the same pattern: the index picks a font entry and the
        /// returned BSTR is turned into a managed string, which the marshaler frees after the call.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_FontType([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string pVal);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Encoding([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string pVal);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ActualfontName([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string pVal);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ActualfontType([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string pVal);
        /// <summary>
        /// Reports the count through an out int rather than the return value, which the component
        /// keeps for its own result code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int get_FontInfoMaxCnt(out int pVal);
        /// <summary>
        /// A ref byte sends the address of that byte, so passing the first element of an array by
        /// ref hands the component the start of the block. No length travels with the call.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int put_FontInfo([In] ref byte info);
        /// <summary>
        /// The embedded flag comes back as an int in the out parameter, not as a bool.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EmbededFlg([In] int index, out int lEmbededFlg);
    }

    /// <summary>
    /// Action settings are read and written by a numeric type selector. Further actions hang off
    /// this one and are reached by index through the next-action methods, which take and return the
    /// same interface.
    /// </summary>
    [Guid("69D80923-64F4-4DB4-97BB-C731DB1769B6")]
    [ComConversionLoss]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPActionInfoClass : ISPActionInfo, SPActionInfo
    {
        // --------- [Methods] ---------
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int SetValue([In] int type, [In] int value);
        /// <summary>
        /// GetValue is the read side of SetValue for the same type selector. The value comes back
        /// through the out parameter.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetValue([In] int type, out int value);
        /// <summary>
        /// This is the string form of SetValue; the text is passed as a BSTR under the same numeric
        /// type selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern int SetValueString([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// Hands back another action object by index, which can in turn be walked with its own
        /// GetNextAction to follow a chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern int GetNextAction([In] int index, [Out] [MarshalAs(UnmanagedType.Interface)] out SPActionInfo info);
        /// <summary>
        /// Replaces the follow-on action at the given index with the supplied object instead of
        /// appending a new one.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ModifyNextAction([In] int index, [In] [MarshalAs(UnmanagedType.Interface)] SPActionInfo info);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern int AddNextAction([In] [MarshalAs(UnmanagedType.Interface)] SPActionInfo info);
        /// <summary>
        /// The IntPtr is passed by value as an address, so the caller must supply memory of the
        /// size the given type expects and owns that memory before and after the call.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ConvertValue([In] int type, [Out] IntPtr value);
    }

    /// <summary>
    /// Each getter and setter pair shares one dispatch id, so together they form an indexed
    /// property keyed by the annotation subtype. For example, set_penColor(5, c) followed by
    /// get_penColor(5) reads back the pen colour stored for subtype 5.
    /// </summary>
    [Guid("2F2CAA04-8A08-46F2-8507-0BC868F25571")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPAnnotSettingClass : ISPAnnotSetting, SPAnnotSetting
    {
        // --------- [Properties] ---------
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_penColor([In] int subtype);
        /// <summary>
        /// The colour is a 32-bit unsigned value; how its channels are packed is up to the
        /// component.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_penColor([In] int subtype, [In] uint pVal);
        /// <summary>
        /// get_bFill and set_bFill act as one indexed boolean property, marshaled in the default
        /// way for COM.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_bFill([In] int subtype);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_bFill([In] int subtype, [In] bool pVal);
        /// <summary>
        /// The brush colour is stored per subtype in the same way as the pen colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern uint get_brushColor([In] int subtype);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_brushColor([In] int subtype, [In] uint pVal);
        /// <summary>
        /// Opacity crosses as a double per subtype; any range limit is enforced by the component.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_opacity([In] int subtype);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_opacity([In] int subtype, [In] double pVal);
    }

    /// <summary>
    /// A COM collection of button objects addressed by integer index. It also implements
    /// IEnumerable, so managed code can foreach over it.
    /// </summary>
    [Guid("51860AF3-A706-4545-92DF-24359CA44140")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPButtonInfoCollectionClass : ISPButtonInfoCollection, SPButtonInfoCollection, IEnumerable
    {
        // --------- [Methods] ---------
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] SPButtonInfo item);
        /// <summary>
        /// Remove takes the same integer index that ItemByIndex uses.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int index);
        /// <summary>
        /// Returns the button interface at that index directly as the return value rather than
        /// through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SPButtonInfo ItemByIndex([In] int index);

        // --------- [IEnumerable methods] ---------
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// The issuer and subject are returned as VARIANTs, which arrive as object. A short mode
    /// argument selects what form the value takes.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DBA18E53-08C0-4716-AE89-9D83177E71DC")]
    [ComImport]
    public class SPCertInfoClass : ISPCertInfo, SPCertInfo
    {
        // --- [Property] ---
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_IssuerEx([In] short mode);
        /// <summary>
        /// Works like get_IssuerEx but for the certificate subject, using the same mode argument.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_SubjectEx([In] short mode);
    }

    /// <summary>
    /// Items and keys are VARIANTs, so Add and Remove accept any object the marshaler can convert.
    /// </summary>
    [Guid("AE79C8BA-C705-4D23-9437-1DA4D93D4830")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPCertInfoCollectionClass : ISPCertInfoCollection, SPCertInfoCollection, IEnumerable
    {
        // --------- [Methods] ---------
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Struct)] object vItem, [Optional] [In] [MarshalAs(UnmanagedType.Struct)] object vKey);
        /// <summary>
        /// vIndex is a VARIANT, so Remove can take an integer position or some other key type,
        /// depending on what the component accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vIndex);
        /// <summary>
        /// Unlike Remove, this lookup takes a plain integer index only.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SPCertInfo ItemByIndex([In] int index);

        // --------- [IEnumerable methods] ---------
        [DispId(-4)]
        [TypeLibFunc(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Holds name/value string pairs with a container type. Entries are reached by position through
    /// GetCount and Get, or by name through GetValue and Set.
    /// </summary>
    [Guid("52EDCC21-3FD0-4EDD-B6E8-6712E763E43C")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPCustomPropertiesClass : ISPCustomProperties, SPCustomProperties
    {
        // --------- [Properties] ---------
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCount(out int Count);
        /// <summary>
        /// The container type travels as an int in both directions, through GetContainerType and
        /// SetContainerType.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetContainerType(out int type);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetContainerType([In] int type);
        /// <summary>
        /// Returns both halves of the pair at one position, each as a BSTR converted to a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int Get([In] int index, [Out] [MarshalAs(UnmanagedType.BStr)] out string Name, [Out] [MarshalAs(UnmanagedType.BStr)] out string value);
        /// <summary>
        /// Looks an entry up by name instead of by position; the name is sent as a BSTR.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetValue([In] [MarshalAs(UnmanagedType.BStr)] string Name, [Out] [MarshalAs(UnmanagedType.BStr)] out string value);
        /// <summary>
        /// Set takes the name and the value together as two BSTRs.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Set([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] [MarshalAs(UnmanagedType.BStr)] string value);
    }

    /// <summary>
    /// Implements the standard IEnumVARIANT protocol: Next returns items, Skip advances, Reset
    /// rewinds and Clone copies the current position.
    /// </summary>
    [Guid("4A6F5B44-2B28-413F-9F7B-D339FA62ABA2")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPEnumVariantClass : stdole.IEnumVARIANT, SPEnumVariant
    {
        // --------- [Methods] ---------
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([In] uint celt, [In] [MarshalAs(UnmanagedType.Struct)] ref object rgvar, out uint pceltFetched);
        /// <summary>
        /// Skip moves the cursor forward by celt items without returning them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Skip([In] uint celt);
        /// <summary>
        /// Reset puts the cursor back before the first item, so the next call to Next starts over.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        /// <summary>
        /// The clone comes back wrapped as a managed IEnumerator by the custom marshaler and keeps
        /// its own position apart from this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clone([Out] [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")] out IEnumerator ppenum);
    }

    /// <summary>
    /// Ink colour is set and read as three separate 16-bit channels rather than one packed value.
    /// </summary>
    [Guid("4E45479F-80C6-4AA5-8893-0F1CA8EE8076")]
    [ComConversionLoss]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class SPInkInputInfoClass : ISPInkInputInfo, SPInkInputInfo
    {
        // --------- [Methods] ---------
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetInkColor([In] ushort red, [In] ushort green, [In] ushort blue);
        /// <summary>
        /// GetInkColor returns the three channels through out parameters in the same red, green,
        /// blue order that SetInkColor takes.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetInkColor(out ushort red, out ushort green, out ushort blue);
    }

    /// <summary>
    /// Outline items are addressed by numeric id. From any id the other methods reach its child at
    /// an index, its parent, its next and previous siblings, or the item itself, and each returns
    /// an item interface through an out parameter.
    /// </summary>
    [Guid("A755DC89-743D-4593-85B9-A57A496AFC29")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComConversionLoss]
    [ComImport]
    public class SPOutlineCollectionClass : ISPOutlineCollection, SPOutlineCollection
    {
        // --------- [Methods] ---------
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int SetValue([In] int flag, [In] ref int doc);
        /// <summary>
        /// The top item is the entry point for walking the outline when no id is known yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int GetTopItem([Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int GetItem([In] int index, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        /// <summary>
        /// The index picks among the children of the item with that id.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetChild([In] int id, [In] int index, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetParent([In] int id, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int GetNext([In] int id, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPrevious([In] int id, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern int GetItemByID([In] int id, [Out] [MarshalAs(UnmanagedType.Interface)] out SPOutlineItem item);
        /// <summary>
        /// SetItem takes the item object back, so changes made to a fetched item are passed in
        /// through this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern int SetItem([In] [MarshalAs(UnmanagedType.Interface)] SPOutlineItem item);
        /// <summary>
        /// The bool chooses how the new item is placed relative to the item with that id.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CreateNewItem([In] int id, [In] bool bChild, [In] [MarshalAs(UnmanagedType.Interface)] SPOutlineItem item);
        /// <summary>
        /// Removes the item whose id is given; DeleteAllItems clears the whole outline.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int DeleteItem([In] int id);
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DeleteAllItems();
        /// <summary>
        /// The doc pointer is passed as a raw address, so the memory behind it must stay valid for
        /// the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern int ConvertValue([In] int flag, [In] IntPtr doc);
    }

    /// <summary>
    /// Outline item fields are written by a numeric type selector, as numbers through SetValue and
    /// as text through SetValueString.
    /// </summary>
    [Guid("D3F9E759-F519-4D55-8EB4-FE986F779044")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPOutlineItemClass : ISPOutlineItem, SPOutlineItem
    {
        // --------- [Methods] ---------
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetValue([In] int type, [In] int value);
        /// <summary>
        /// This is the string form of SetValue, using the same type selector with a BSTR value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern int SetValueString([In] int type, [In] [MarshalAs(UnmanagedType.BStr)] string value);
    }

    /// <summary>
    /// MakeIssuerDigest takes a VARIANT source and returns a VARIANT result through the out object;
    /// the int returned is the component's own status.
    /// </summary>
    [Guid("861AAC22-ECF5-46E0-AD67-714AE73DE330")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class SPRecipientClass : ISPRecipient, SPRecipient
    {
        // --------- [Methods] ---------
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int MakeIssuerDigest([In] [MarshalAs(UnmanagedType.Struct)] object src, [MarshalAs(UnmanagedType.Struct)] out object dest);
    }
}
