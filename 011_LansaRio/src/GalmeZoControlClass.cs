/*
 * Gives managed code a typed handle on a native COM control. Creating a GalmeZoControlClass asks
 * COM for the control, and each extern member, which has no managed body, is carried by the
 * runtime to the native object under the DispId on its attribute. The class has no fields, so
 * anything that has to survive between calls exists only inside the native object. Arguments cross
 * as COM types: strings as BSTRs, interface parameters as interface pointers, and object
 * parameters marked Struct as VARIANTs, while out parameters are filled from what the control
 * hands back. Most methods return an int that the wrapper passes up unchecked, and a failure of
 * the COM call itself surfaces as an exception.
 */
namespace LansaRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-callable wrapper for the control's COM class; ComImport means creating it asks COM
    /// for the class with this Guid, and every extern member is dispatched to the native control.
    /// It also exposes the control's events through _IGalmeZoControlEvents.
    /// </summary>
    [ComImport, Guid("E6BAEA74-0C70-44DE-8278-31279D806CFA"), ComSourceInterfaces(typeof(_IGalmeZoControlEvents)), TypeLibType((short) 0x22), ClassInterface(ClassInterfaceType.None)]
    public class GalmeZoControlClass : IGalmeZoControl, GalmeZoControl, _IGalmeZoControlEvents_Event
    {
        /// <summary>
        /// Takes the same SPAnnotationInfo type that GetAnnotationInfo hands out, so an annotation
        /// read from one page can be given back here. Like every extern below, it implicitly
        /// implements the IGalmeZoControl member of the same name, and its DispId, 189, agrees with
        /// the 0xbd written there. Renaming or retyping it here alone stops the class compiling,
        /// and changing only the number sends the call to a different native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(189)]
        public virtual extern int AddAnnotation([In, MarshalAs(UnmanagedType.Interface)] SPAnnotationInfo info);
        /// <summary>
        /// AddLine, AddRectangle and AddBezier each take one shape object and no page. Among the
        /// drawing calls only BeginPath takes a page, so where these shapes land depends on state
        /// inside the native control, which this class never records.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(99)]
        public virtual extern int AddBezier([In, MarshalAs(UnmanagedType.Interface)] SPBezier bezier);
        /// <summary>
        /// The four Add...FormField calls each take a distinct form type: SPButtonForm here,
        /// SPChoiceForm, SPPushButtonForm and SPTextForm. Of these, only SPTextForm is accepted
        /// anywhere else, by AddPrintTextForm and AddPrintTextFormEx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(310)]
        public virtual extern int AddButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPButtonForm FormData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(292)]
        public virtual extern int AddChoiceFormField([In, MarshalAs(UnmanagedType.Interface)] SPChoiceForm FormData);
        /// <summary>
        /// Adds by file path with a description, both as BSTRs. The other embedded-file members
        /// take a short index instead, and GetEmbeddedFileNum reports a short count, so indexes are
        /// confined to -32768..32767 and a path appears only here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(107)]
        public virtual extern int AddEmbeddedFile([In, MarshalAs(UnmanagedType.BStr)] string filepath, [In, MarshalAs(UnmanagedType.BStr)] string desc);
        /// <summary>
        /// SPImage is the type GetImage returns and Image2PdfSP also accepts, so an image object
        /// read out can be passed to either.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)]
        public virtual extern int AddImage([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(97)]
        public virtual extern int AddLine([In, MarshalAs(UnmanagedType.Interface)] SPLine line);
        /// <summary>
        /// Takes only a path BSTR, unlike AddText and AddPrintText, which take an SPTextData
        /// object; the wrapper passes the string through unchanged and reads nothing from the file
        /// itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(85)]
        public virtual extern int AddPageText([In, MarshalAs(UnmanagedType.BStr)] string bstrXmlPath);
        /// <summary>
        /// intStartPage, intEndPage and intInsertPos are plain ints forwarded without checks, so a
        /// reversed or out-of-range value reaches the control as given, and pass is the password
        /// BSTR for the other document. AddPdfStream takes the same range and password around a
        /// VARIANT buffer instead of a path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(64)]
        public virtual extern int AddPdf([In, MarshalAs(UnmanagedType.BStr)] string originaldoc, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// Takes no page range or insert position, only the file name, password and an
        /// SPOutlineItem, so it offers none of the range control that AddPdf has.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(199)]
        public virtual extern int AddPdfEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.Interface)] SPOutlineItem item);
        /// <summary>
        /// originaldoc is passed by reference as a VARIANT (MarshalAs Struct) but is marked [In],
        /// so the marshaller copies it inward only. size is a separate uint that the wrapper never
        /// compares with the data: a wrong size reaches the control as is, and a buffer over
        /// 4294967295 bytes cannot be described.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(118)]
        public virtual extern int AddPdfStream([In, MarshalAs(UnmanagedType.Struct)] ref object originaldoc, [In] uint size, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// Applies an SPTextData over startPage..endPage; AddText takes the same type with no
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(129)]
        public virtual extern int AddPrintText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData, [In] int startPage, [In] int endPage);
        /// <summary>
        /// Besides the SPTextForm and a format BSTR, it takes a short pos and two double offsets.
        /// AddPrintTextFormEx instead takes two BSTRs and four margin doubles, so switching between
        /// the two means rebuilding the argument list, not just changing the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(172)]
        public virtual extern int AddPrintTextForm([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string format, [In] short pos, [In] double dMoveX, [In] double dMoveY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(173)]
        public virtual extern int AddPrintTextFormEx([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string printData, [In, MarshalAs(UnmanagedType.BStr)] string printUser, [In] double dMarginLeft, [In] double dMarginTop, [In] double dMarginRight, [In] double dMarginBottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(326)]
        public virtual extern int AddPushButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPPushButtonForm FormData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(98)]
        public virtual extern int AddRectangle([In, MarshalAs(UnmanagedType.Interface)] SPRect rect);
        /// <summary>
        /// Signing calls come in three shapes: an SPSignature here, an SPSignatureCertInStore in
        /// AddSignatureCertInStore, and a key VARIANT with a short size in DoSignature and DoSeal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(122)]
        public virtual extern int AddSignature([In, MarshalAs(UnmanagedType.Interface)] SPSignature sig);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(193)]
        public virtual extern int AddSignatureCertInStore([In, MarshalAs(UnmanagedType.Interface)] SPSignatureCertInStore sig);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(84)]
        public virtual extern int AddText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(169)]
        public virtual extern int AddTextFormField([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData);
        /// <summary>
        /// The parameter name keeps the spelling TimstampParams; a dispatch call passes arguments
        /// by position, so only C# callers using named arguments ever see the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(264)]
        public virtual extern int AddTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPTimestamp TimstampParams);
        /// <summary>
        /// Takes a short index, while GetSigInfo, GetSigStatus, GetSigStatusEx and VerifySignature
        /// take int indexes. A value moved from those calls to this one has to fit -32768..32767,
        /// or an unchecked cast truncates it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(325)]
        public virtual extern int AddVerifyInformation([In] short index);
        /// <summary>
        /// BeginModify, EndModify and CancelModify take no arguments, and this class has no fields,
        /// so whether a BeginModify is open is known only to the native object. Nothing here ends
        /// one if the caller forgets or an exception skips EndModify.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(261)]
        public virtual extern int BeginModify();
        /// <summary>
        /// Takes the page as an int while EndPath takes nothing, so only the native control can
        /// match the pair up; this class does not stop a second BeginPath before an EndPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(92)]
        public virtual extern int BeginPath([In] int intPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(263)]
        public virtual extern int CancelModify();
        /// <summary>
        /// Takes no job handle, so it can only act on print state inside the native control;
        /// SetCancelFlag is a separate call that sends a bool instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(229)]
        public virtual extern int CancelPrint();
        /// <summary>
        /// Takes the SPDocInfo type that GetDocInfo returns, so one object can be read, changed and
        /// sent back; RemoveDocInfo takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(81)]
        public virtual extern int ChangeDocInfo([In, MarshalAs(UnmanagedType.Interface)] SPDocInfo info);
        /// <summary>
        /// The verdict comes back in bCorrect, apart from the int result, so a call can complete
        /// with a status and still report false. Bool values cross dispatch as VARIANT_BOOL and are
        /// converted back to bool by the marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(72)]
        public virtual extern int CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bOwnerPass, out bool bCorrect);
        /// <summary>
        /// Returns a BSTR directly, so there is no int status; anything the control reports has to
        /// be in the text or surface as an exception from the COM call. format is a ushort, as in
        /// GetInputXmlString, GetVersionString, SaveAsString and the recognized-string ink calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(287)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CheckRequiredFormField([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(167)]
        public virtual extern int ClearFormData();
        /// <summary>
        /// Clears one field chosen by a name BSTR, whereas ClearFormData takes no name; the name is
        /// matched only on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(289)]
        public virtual extern int ClearFormField([In, MarshalAs(UnmanagedType.BStr)] string fieldName);
        /// <summary>
        /// Closing does not release this runtime-callable wrapper. The COM reference stays until
        /// the garbage collector frees it or the caller uses Marshal.ReleaseComObject, and this
        /// class has no Dispose or finalizer of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
        public virtual extern int Close();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(41)]
        public virtual extern int CopySelectedText();
        /// <summary>
        /// SPPage is also what JobPrintBlankPage takes and GetPageInfo fills, so one
        /// page-description type serves all three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(78)]
        public virtual extern int CreateNewDocument([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(319)]
        public virtual extern int CreateOnlineTimerPDF([In, MarshalAs(UnmanagedType.Interface)] SPOnlineTimerInfo info);
        /// <summary>
        /// DeleteCustomProperty and SetCustomProperty name a single property by BSTR, while
        /// GetCustomProperties reads a whole SPCustomProperties object chosen by an int mode. Their
        /// DispIds, 336 to 338, are the highest in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(338)]
        public virtual extern int DeleteCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(178)]
        public virtual extern int DeleteEmbeddedFile([In] short index);
        /// <summary>
        /// Two numbers come back: the int result, and ec through an out parameter. The wrapper
        /// neither merges nor checks them, so callers read both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)]
        public virtual extern int DoAnnotation([In] int type, out int ec);
        /// <summary>
        /// key travels as an [In] VARIANT and keysize as a short, so a length above 32767 cannot be
        /// stated; isHybrid is the only argument DoSignature lacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(54)]
        public virtual extern int DoSeal([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize, [In] bool isHybrid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(53)]
        public virtual extern int DoSignature([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(226)]
        public virtual extern int EmBoldenPrintText([In] short strength);
        /// <summary>
        /// Switches caching as a whole, while ReleasePageContentsCache frees a single page; this
        /// class caches nothing, so both calls only change native state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(235)]
        public virtual extern int EnablePageContentsCache([In] bool enable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(262)]
        public virtual extern int EndModify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(93)]
        public virtual extern int EndPath();
        /// <summary>
        /// Returns the SPCertInfoCollection itself instead of an int status. chkflg, CRLMode and
        /// keyusage are shorts in the same order as the last three arguments of SearchCert, which
        /// adds a name and an email filter before them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(191)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SPCertInfoCollection EnumCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        /// <summary>
        /// Takes the same argument pair as ImportAnnotation: a path BSTR, then a short format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(301)]
        public virtual extern int ExportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        /// <summary>
        /// Both parameters are outputs, so nothing selects the ink to extract at call time.
        /// SetExtractInkCondition is the member here that takes a page and an extract type
        /// beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(277)]
        public virtual extern int ExtractInkData([MarshalAs(UnmanagedType.Interface)] out SPInkData inkData, [MarshalAs(UnmanagedType.BStr)] out string fieldName);
        /// <summary>
        /// Returns a count in resultCount but only one SPTextPosition in result. That type is also
        /// what FindStringResult returns and SetTextHighlight accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(297)]
        public virtual extern int FindMyNumberString([In, MarshalAs(UnmanagedType.Interface)] SPMyNumberInfo myNumberInfo, out int resultCount, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        /// <summary>
        /// Hits come back as an out float array and a page in nPage; the array arrives as a
        /// SAFEARRAY and is turned into a fresh managed float[] on each call. FindNextText returns
        /// the same pair but takes no pattern or flags, so it can only continue from search state
        /// the native object kept from an earlier call such as this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(159)]
        public virtual extern int FindNewText(out float[] pdata, out int nPage, [In, MarshalAs(UnmanagedType.BStr)] string strPattern, [In] bool bMatchCase, [In] bool bMatchWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(160)]
        public virtual extern int FindNextText(out float[] pdata, out int nPage);
        /// <summary>
        /// Returns nothing beyond its int, and RedactApply takes no arguments, so anything
        /// FindRedact leaves for RedactApply can only pass through native state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(144)]
        public virtual extern int FindRedact([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bCaseSensitive, [In] bool bWholeWord);
        /// <summary>
        /// FindStringResult takes these four inputs in the same order and adds an out
        /// SPTextPosition; this form returns only the int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(39)]
        public virtual extern int FindString([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(186)]
        public virtual extern int FindStringResult([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        /// <summary>
        /// FirstPage, LastPage, Next and Previous take no page number and hold DispIds 1 to 4, so
        /// they can only act relative to page state in the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern int FirstPage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(166)]
        public virtual extern int FormPrint();
        /// <summary>
        /// index is a short, matching the short count GetAnnotationNum gives for a page. Both calls
        /// take the page as an int, and the wrapper does not check that the index is below that
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(184)]
        public virtual extern int GetAnnotationInfo([In] int Page, [In] short index, [MarshalAs(UnmanagedType.Interface)] out SPAnnotationInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(183)]
        public virtual extern int GetAnnotationNum([In] int Page, out short num);
        /// <summary>
        /// Takes targetType and antiAliasMode as inputs and returns only qualityLevel, so a quality
        /// is read for each pair of those shorts; SetAntiAliasMode takes the same three shorts in
        /// the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(309)]
        public virtual extern int GetAntiAliasMode([In] short targetType, [In] short antiAliasMode, out short qualityLevel);
        /// <summary>
        /// The SPOutlineCollection returned is the type SetBookmark takes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(108)]
        public virtual extern int GetBookmark([MarshalAs(UnmanagedType.Interface)] out SPOutlineCollection collection);
        /// <summary>
        /// pCert and pLen are both [In, Out], so the caller's VARIANT and length go in and are
        /// replaced by what the control writes. pLen is an int, whereas the size that goes with a
        /// buffer in the stream, image and save calls is a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        public virtual extern int GetCertData([In] int index, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pCert, [In, Out] ref int pLen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(282)]
        public virtual extern int GetCurrentInkTextForm([MarshalAs(UnmanagedType.BStr)] out string fieldName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(336)]
        public virtual extern int GetCustomProperties([In] int mode, [MarshalAs(UnmanagedType.Interface)] out SPCustomProperties customProp);
        /// <summary>
        /// Takes its own file name and password rather than working only on state already in the
        /// control; GetPdfInformation likewise starts from a file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(256)]
        public virtual extern int GetDestination([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.BStr)] string destString, [MarshalAs(UnmanagedType.Interface)] out SPDestination destination);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(244)]
        public virtual extern int GetDeveloperExtensions([MarshalAs(UnmanagedType.BStr)] out string developerName, out int baseVersion, out int extendsLv);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)]
        public virtual extern int GetDocInfo([MarshalAs(UnmanagedType.Interface)] out SPDocInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(218)]
        public virtual extern int GetEmbeddedFileInfo([In] short index, [MarshalAs(UnmanagedType.Interface)] out SPEmbeddedFileInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(219)]
        public virtual extern int GetEmbeddedFileNum(out short num);
        /// <summary>
        /// Length is a uint; stored in an int it turns negative above 2147483647, so keep it
        /// unsigned or widen it to long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        public virtual extern int GetFileLength(out uint Length);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(335)]
        public virtual extern int GetFocusInfo([MarshalAs(UnmanagedType.Interface)] out SPFocusInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(55)]
        public virtual extern int GetFontInfo([In] int intPageNo, [MarshalAs(UnmanagedType.Interface)] out PdfFontInfo ifPdfFontInfo);
        /// <summary>
        /// pLang is an int, like the iLang argument of GetTextWidth, TextInsert and TextInsertEx,
        /// so a value read here has the type those calls take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(143)]
        public virtual extern int GetFontLanguage([In, MarshalAs(UnmanagedType.BStr)] string strFontName, out int pLang);
        /// <summary>
        /// Returns field data for one Page as an out BSTR. GetFormFieldXML2 adds a bNotXfa bool,
        /// while GetInputXmlData and GetInputXmlString take no page.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(307)]
        public virtual extern int GetFormFieldInfo([In] int Page, [MarshalAs(UnmanagedType.BStr)] out string formFieldInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(314)]
        public virtual extern int GetFormFieldXML2([In] int nPage, [In] bool bNotXfa, [MarshalAs(UnmanagedType.BStr)] out string InputFormInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(111)]
        public virtual extern int GetImage([MarshalAs(UnmanagedType.Interface)] out SPImage image);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(154)]
        public virtual extern int GetInitialPrintInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialPrint initprint);
        /// <summary>
        /// The SPInitialView returned is the type that SetInitialViewInfo, OpenWithInitialViewInfo
        /// and OpenStreamWithInitialViewInfo take, so settings read once can be reused on a later
        /// open.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(131)]
        public virtual extern int GetInitialViewInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialView initview);
        /// <summary>
        /// Gives its text through an out BSTR, with an int status and no format; GetInputXmlString
        /// returns the text directly and takes a ushort format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(133)]
        public virtual extern int GetInputXmlData([MarshalAs(UnmanagedType.BStr)] out string pXML);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(311)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetInputXmlString([In] ushort format);
        /// <summary>
        /// Here hDC is declared [In] by reference, whereas IGalmeZoControl declares it [In, Out];
        /// through this class the value the control writes may not be copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(331)]
        public virtual extern int GetJobDC([In] ref int hDC);
        /// <summary>
        /// getType here and setType in SetLayerInfo are shorts that follow the SPLayerInfo;
        /// RemoveLayer instead names the layer by BSTR with an int state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(249)]
        public virtual extern int GetLayerInfo([MarshalAs(UnmanagedType.Interface)] out SPLayerInfo layerInfo, [In] short getType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(251)]
        public virtual extern int GetMaxCachePageArea(out uint area);
        /// <summary>
        /// SetPageBoundaryInfo takes no page at all, so a Get followed by a Set cannot rely on
        /// these signatures to carry the intPage value across.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(146)]
        public virtual extern int GetPageBoundaryInfo([MarshalAs(UnmanagedType.Interface)] out SPPageBoundaryInfo info, [In] int intPage);
        /// <summary>
        /// Despite the Get name, pageinfo is [In], so the reference is never replaced; any result
        /// has to be written into the object the caller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(153)]
        public virtual extern int GetPageInfo([In] int Page, [In, MarshalAs(UnmanagedType.Interface)] SPPage pageinfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(245)]
        public virtual extern int GetPageLabelsInfo([MarshalAs(UnmanagedType.Interface)] out SPPageLabelsInfo info);
        /// <summary>
        /// rotate is an int, but RotatePage takes setAngle as a short ahead of its page range, so
        /// passing a value read here back there needs a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(315)]
        public virtual extern int GetPageRotate([In] int nPage, out int rotate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(201)]
        public virtual extern int GetPdfInformation([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out SPPdfInfo pdfInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(253)]
        public virtual extern int GetPrinterColorMode([In, MarshalAs(UnmanagedType.BStr)] string printerName, out int ColorMode);
        /// <summary>
        /// Reads the warning as an int when asked, while the OnRenderingWarning event declared
        /// below is raised by the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(171)]
        public virtual extern int GetRenderingWarning(out int warn);
        /// <summary>
        /// The SPSec read here is the type SetSecurity takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)]
        public virtual extern int GetSecurity([MarshalAs(UnmanagedType.Interface)] out SPSec sec);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(181)]
        public virtual extern int GetSelectMode(out int mode);
        /// <summary>
        /// Count and the indexes of GetSigInfo, GetSigStatus, GetSigStatusEx, GetCertData and
        /// VerifySignature are all ints, so one int loop can drive them. Whether counting starts at
        /// zero or one is left to the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(29)]
        public virtual extern int GetSigCount(out int Count);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(31)]
        public virtual extern int GetSigInfo([In] int index, [MarshalAs(UnmanagedType.Interface)] out SPSignatureInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(123)]
        public virtual extern int GetSigStatus([In] int intIndex, out int status);
        /// <summary>
        /// Adds an SPSignatureVerifyPreference input and returns an SPSignatureVerifyStatus object,
        /// where GetSigStatus returns a plain int status for the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(324)]
        public virtual extern int GetSigStatusEx([In] int index, [In, MarshalAs(UnmanagedType.Interface)] SPSignatureVerifyPreference verificationPreference, [MarshalAs(UnmanagedType.Interface)] out SPSignatureVerifyStatus status);
        /// <summary>
        /// The SPTextData here is the type AddText and AddPrintText take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(106)]
        public virtual extern int GetText([MarshalAs(UnmanagedType.Interface)] out SPTextData textData);
        /// <summary>
        /// Needs only a font and a size, while GetTextWidth also needs the text, spacing and an int
        /// language; both put the measure in an out double beside the int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(306)]
        public virtual extern int GetTextHeight([In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, out double dHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(86)]
        public virtual extern int GetTextWidth([In, MarshalAs(UnmanagedType.BStr)] string bstrText, [In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, [In] double dSpacing, [In] int iLang, out double dWidth);
        /// <summary>
        /// Four int parts come back through out parameters; GetVersionString instead returns one
        /// BSTR shaped by a ushort format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(243)]
        public virtual extern int GetVersion(out int major, out int minor, out int build, out int revision);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(285)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetVersionString([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(128)]
        public virtual extern int HasLTS(out bool bLTS);
        /// <summary>
        /// The image goes in as an [In] VARIANT with a uint size. Image2PdfEx adds dpi as a ushort
        /// (0..65535), page width and height as doubles, and an int aspect flag; ImageFile2Pdf and
        /// ImageFile2PdfEx take a path in place of the buffer, with the same extras.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(113)]
        public virtual extern int Image2Pdf([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(114)]
        public virtual extern int Image2PdfEx([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(117)]
        public virtual extern int Image2PdfSP([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        /// <summary>
        /// Every value except the buffer is an output: the page and four position doubles come
        /// back. byteImage and size are [In, Out], so what the caller passes is sent and then
        /// overwritten by the control; SaveAsStream uses the same in-out pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        public virtual extern int ImageExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In, Out] ref uint size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(115)]
        public virtual extern int ImageFile2Pdf([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(116)]
        public virtual extern int ImageFile2PdfEx([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        /// <summary>
        /// Takes both a VARIANT buffer with its size and an image file path, along with an int
        /// position and size; the wrapper forwards both sources and leaves any choice between them
        /// to the control. bBehind, dTransRatio and iBlendMode end the list in the order TextInsert
        /// uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(119)]
        public virtual extern int ImageInsert([In] int intPage, [In] int locationX, [In] int locationY, [In] int width, [In] int height, [In, MarshalAs(UnmanagedType.Struct)] ref object bsImage, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string bstrImageFile, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)]
        public virtual extern int ImportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        /// <summary>
        /// ImportXml takes a file path and ImportXmlData takes the XML text itself, both as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(225)]
        public virtual extern int ImportXml([In, MarshalAs(UnmanagedType.BStr)] string cstrDataFilePath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(321)]
        public virtual extern int ImportXmlData([In, MarshalAs(UnmanagedType.BStr)] string xmlData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(267)]
        public virtual extern int InkDataInsert([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        /// <summary>
        /// Returns the SPInkData itself, while InkGetData takes the same int dataType and returns
        /// the data through an out parameter beside an int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(332)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SPInkData InkGetDataObject([In] int dataType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(290)]
        public virtual extern int InkEnableToAllTextForm([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(266)]
        public virtual extern int InkGetData([In] int dataType, [MarshalAs(UnmanagedType.Interface)] out SPInkData inkData);
        /// <summary>
        /// penCount is an int, and InkGetPenTabletInfo takes an int penIndex, returning a name BSTR
        /// and a ushort capabilities value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(283)]
        public virtual extern int InkGetPenCount(out int penCount);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(284)]
        public virtual extern int InkGetPenTabletInfo([In] int penIndex, [MarshalAs(UnmanagedType.BStr)] out string Name, out ushort capabilities);
        /// <summary>
        /// Availability arrives in the out bool, apart from the int result; InkInputEnableUndo has
        /// the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(274)]
        public virtual extern int InkInputEnableRedo(out bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(273)]
        public virtual extern int InkInputEnableUndo(out bool Enabled);
        /// <summary>
        /// InkInputStart takes an SPInkInputInfo, but InkInputEnd, InkInputRefresh, InkInputUndo
        /// and InkInputRedo take nothing, so they act on whatever input state the native object
        /// holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(269)]
        public virtual extern int InkInputEnd();
        /// <summary>
        /// Takes format first and alternateIndex second, whereas InkInputGetRecognizedAlternateText
        /// takes the index first; moving between the two means moving the index as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(329)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InkInputGetRecognizedAlternateString([In] ushort format, [In] int alternateIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(328)]
        public virtual extern int InkInputGetRecognizedAlternateText([In] int alternateIndex, [MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(320)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InkInputGetRecognizedString([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(275)]
        public virtual extern int InkInputGetRecognizedText([MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(272)]
        public virtual extern int InkInputRedo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(270)]
        public virtual extern int InkInputRefresh();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(268)]
        public virtual extern int InkInputStart([In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(279)]
        public virtual extern int InkInputToTextForm([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(271)]
        public virtual extern int InkInputUndo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(291)]
        public virtual extern int InsertAllTextFormData([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(121)]
        public virtual extern int InsertPageNumber([In, MarshalAs(UnmanagedType.Interface)] SPPageNumber pageNumber);
        /// <summary>
        /// Needs a field name ahead of the SPInkData, while InsertAllTextFormData takes the ink
        /// data alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(280)]
        public virtual extern int InsertTextFormData([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)]
        public virtual extern int InsertWatermark([In, MarshalAs(UnmanagedType.Interface)] SPWatermarkInfo info);
        /// <summary>
        /// The only member declared void: with no result to read, a failure can reach the caller
        /// only as an exception from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(141)]
        public virtual extern void InppletActivate([In] bool newVal);
        /// <summary>
        /// The answer is the out bool, separate from the int result, so telling false apart from a
        /// failed call means checking both. IsInstalledPlugin does the same for a plugin kind given
        /// as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(276)]
        public virtual extern int IsInstalledInkPlugin(out bool installed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(281)]
        public virtual extern int IsInstalledPlugin([In] int pluginKind, out bool installed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(197)]
        public virtual extern int JobEjectPage([In] int range);
        /// <summary>
        /// JobStart takes an SPPrint, JobPrint a file name and JobEnd nothing, so any job spanning
        /// these calls is held by the native control alone; nothing in this class ends a job left
        /// open.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(74)]
        public virtual extern int JobEnd();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(75)]
        public virtual extern int JobPrint([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(196)]
        public virtual extern int JobPrintBlankPage([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        /// <summary>
        /// Carries its own SPPrint and returns an extra int through pages, whereas JobPrint takes
        /// only a file name and returns only its int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(195)]
        public virtual extern int JobPrintEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] SPPrint Print, out int pages);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(73)]
        public virtual extern int JobStart([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern int LastPage();
        /// <summary>
        /// The page list is an [In] VARIANT, so a managed array placed in it crosses as a
        /// SAFEARRAY; intMovePos is a plain int that the wrapper does not check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(158)]
        public virtual extern int MovePage([In] int intMovePos, [In, MarshalAs(UnmanagedType.Struct)] ref object intPageList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(334)]
        public virtual extern int MoveSelectedAnnotation([In] int order);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern int Next();
        /// <summary>
        /// Opens by path with a password and an int openMode. OpenStream takes the same password
        /// and mode after a buffer and size, the WithInitialViewInfo forms add an SPInitialView at
        /// the end, and TestOnlineTimerOpen adds a decrypt-key BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        public virtual extern int Open([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(176)]
        public virtual extern int OpenEmbeddedFile([In] short index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(302)]
        public virtual extern int OpenWithInitialViewInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        /// <summary>
        /// Uses the same [In] VARIANT buffer and uint size as AddPdfStream, followed by the
        /// password and int openMode that Open takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
        public virtual extern int OpenStream([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(303)]
        public virtual extern int OpenStreamWithInitialViewInfo([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)]
        public virtual extern int PageDispMode([In] int imode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(38)]
        public virtual extern int Print();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(52)]
        public virtual extern int PrintEx([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        /// <summary>
        /// Hands back an SPPrint plus an int OkCancel. That SPPrint is the type PrintEx, JobStart
        /// and JobPrintEx take, so settings picked in the dialog can be passed straight on; Print
        /// takes none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(168)]
        public virtual extern int PrintDialog(out int OkCancel, [MarshalAs(UnmanagedType.Interface)] out SPPrint Print);
        /// <summary>
        /// Page-to-image calls come in file and stream forms: file forms write to saveStr, and
        /// stream forms return a fresh byte[] from an out SAFEARRAY. Rect forms add orignX, orignY,
        /// rectWidth and rectHeight as ints, Jpeg forms add an int quality, and the non-Jpeg stream
        /// forms add a short format; mag is a float in all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(76)]
        public virtual extern int Pdf2Image([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(149)]
        public virtual extern int Pdf2ImageBitmap(out byte[] pdata, [In] int nPage, [In] float mag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)]
        public virtual extern int Pdf2ImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(210)]
        public virtual extern int Pdf2ImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] short format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(221)]
        public virtual extern int Pdf2ImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] short format, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(237)]
        public virtual extern int Pdf2JpegImage([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(238)]
        public virtual extern int Pdf2JpegImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(239)]
        public virtual extern int Pdf2JpegImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] int quality);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(240)]
        public virtual extern int Pdf2JpegImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        /// <summary>
        /// Adds an ICC profile path and a float mag to the start and end pages that
        /// Pdf2MultiPageTiff takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(152)]
        public virtual extern int Pdf2MultiPageCMYKTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In, MarshalAs(UnmanagedType.BStr)] string iccProfile, [In] int startPage, [In] int endPage, [In] float mag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(79)]
        public virtual extern int Pdf2MultiPageTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int startPage, [In] int endPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern int Previous();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(145)]
        public virtual extern int RedactApply();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(236)]
        public virtual extern int ReleasePageContentsCache([In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(231)]
        public virtual extern int RemoveBlankPage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(80)]
        public virtual extern int RemoveDocInfo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(330)]
        public virtual extern int RemoveLayer([In, MarshalAs(UnmanagedType.BStr)] string layerName, [In] int layerState);
        /// <summary>
        /// Takes a start and an end page, as SavePage and AddPdf do; the wrapper does not check
        /// their order or range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(59)]
        public virtual extern int RemovePage([In] int intStartPage, [In] int intEndPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(180)]
        public virtual extern int RemovePdfaAttribute();
        /// <summary>
        /// RemoveTextUpperY and RemoveTextLowerY take this page int plus a double y, so the three
        /// calls differ only by that bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(101)]
        public virtual extern int RemoveText([In] int lPageNo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(165)]
        public virtual extern int RemoveTextLowerY([In] int lPageNo, [In] double fy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(164)]
        public virtual extern int RemoveTextUpperY([In] int lPageNo, [In] double fy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(202)]
        public virtual extern int RemoveWhiteBackground([In] int startPage, [In] int endPage);
        /// <summary>
        /// Takes the same arguments as SetInkDecryptPassword: a password BSTR and a bRetryEnd bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(35)]
        public virtual extern int ResetPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)]
        public virtual extern int ResizePage([In] int startPage, [In] int endPage, [In] double width, [In] double height);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(102)]
        public virtual extern int ReverseText([In] int lPageNo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(125)]
        public virtual extern int RotatePage([In] short setAngle, [In] int startPage, [In] int endPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(192)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SPCertInfoCollection SearchCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Email, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        public virtual extern int SelectAllText();
        /// <summary>
        /// Save and SaveAs share one signature, a file-name BSTR and an int option, so only the
        /// DispId (90 against 58) tells them apart; SaveOverWrite takes the option alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(90)]
        public virtual extern int Save([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(63)]
        public virtual extern int SavePage([In, MarshalAs(UnmanagedType.BStr)] string saveFile, [In] int intStartPage, [In] int intEndPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(58)]
        public virtual extern int SaveAs([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        /// <summary>
        /// SaveAsImagePDFEx replaces these four arguments with a single SPSaveImagePDFParam object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(134)]
        public virtual extern int SaveAsImagePDF([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int intResolution, [In] int intColorMode, [In] bool bTextInsert);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(305)]
        public virtual extern int SaveAsImagePDFEx([In, MarshalAs(UnmanagedType.Interface)] SPSaveImagePDFParam saveImagePDFParam);
        /// <summary>
        /// SaveAsPdfAEx adds an int pdfaLevel after the same file name, color and option, and
        /// SaveAsPdfX has that shape with pdfxLevel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(214)]
        public virtual extern int SaveAsPdfA([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)]
        public virtual extern int SaveAsPdfAEx([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfaLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(317)]
        public virtual extern int SaveAsPdfX([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfxLevel);
        /// <summary>
        /// buff and size are [In, Out] refs, so the caller's values go in and are replaced. The
        /// PdfA and PdfX stream saves use out parameters instead and send nothing in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(203)]
        public virtual extern int SaveAsStream([In, Out, MarshalAs(UnmanagedType.Struct)] ref object buff, [In, Out] ref uint size, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(223)]
        public virtual extern int SaveAsStreamPdfA([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(260)]
        public virtual extern int SaveAsStreamPdfAEx([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfaLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(318)]
        public virtual extern int SaveAsStreamPdfX([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfxLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(177)]
        public virtual extern int SaveEmbeddedFile([In] short index, [In, MarshalAs(UnmanagedType.BStr)] string filepath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(204)]
        public virtual extern int SaveOverWrite([In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(89)]
        public virtual extern int SettingAnnot([In, MarshalAs(UnmanagedType.Interface)] SPAnnotSetting psetting);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(124)]
        public virtual extern int ScrollPage([In] bool bPageUp);
        /// <summary>
        /// The only member whose name starts in lower case; dispatch binds it by DispId 313, so the
        /// casing matters only to C# callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(313)]
        public virtual extern int setTimeLimit([In, MarshalAs(UnmanagedType.BStr)] string strPdfId, [In, MarshalAs(UnmanagedType.BStr)] string strPdfPath, [In, MarshalAs(UnmanagedType.BStr)] string strEncryptKey);
        /// <summary>
        /// Three ushorts (option, encoding, format) select the output, and the text comes back
        /// directly; with no int status, problems show only in the text or as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(286)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SaveAsString([In] ushort option, [In] ushort encoding, [In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(308)]
        public virtual extern int SetAntiAliasMode([In] short targetType, [In] short antiAliasMode, [In] short qualityLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(61)]
        public virtual extern int SetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string ApplicationName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(109)]
        public virtual extern int SetBookmark([In, MarshalAs(UnmanagedType.Interface)] SPOutlineCollection collection);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(174)]
        public virtual extern int SetCancelFlag([In] bool bCancel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(337)]
        public virtual extern int SetCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(162)]
        public virtual extern int SetDefFileDirPath([In, MarshalAs(UnmanagedType.BStr)] string pdfFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvExtension);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(179)]
        public virtual extern int SetEmbeddedFileInfo([In] short index, [In, MarshalAs(UnmanagedType.Interface)] SPEmbeddedFileInfo info);
        /// <summary>
        /// Takes a page and four int settings, while TextExtract and TextExtractEx take no inputs
        /// at all, so whatever they extract can only follow from conditions left in the native
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(103)]
        public virtual extern int SetExtractCondition([In] int intPage, [In] int intUnit, [In] int intLineThreshold, [In] int intHorizontalThreshold, [In] int intCharactrKind);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(278)]
        public virtual extern int SetExtractInkCondition([In] int intPage, [In] int extractType);
        /// <summary>
        /// SetFillColor and SetStrokeColor share the SPColor type, so one color object can be
        /// passed to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(94)]
        public virtual extern int SetFillColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern int SetFontListCache([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(156)]
        public virtual extern int SetFullScreen([In] bool isFullScreen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)]
        public virtual extern int SetImageCacheLimit([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(216)]
        public virtual extern int SetInitialPrintInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialPrint initprint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(132)]
        public virtual extern int SetInitialViewInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(293)]
        public virtual extern int SetInkDecryptPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(288)]
        public virtual extern int SetInkFormMode([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkFormModeInfo formModeInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(250)]
        public virtual extern int SetLayerInfo([In, MarshalAs(UnmanagedType.Interface)] SPLayerInfo layerInfo, [In] short setType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(252)]
        public virtual extern int SetMaxCachePageArea([In] uint area);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(87)]
        public virtual extern int SetMode([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(147)]
        public virtual extern int SetPageBoundaryInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageBoundaryInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(246)]
        public virtual extern int SetPageLabelsInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageLabelsInfo info);
        /// <summary>
        /// Sends a password on its own, since none of the Pdf2Image calls takes one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(148)]
        public virtual extern int SetPdf2ImageSecurity([In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// None of its parameters carries [In]; for by-value parameters that changes nothing, as
        /// they are marshalled inward by default. year, month and day are shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(228)]
        public virtual extern int SetPeriodPDF([MarshalAs(UnmanagedType.BStr)] string strPdfPath, short num, short year, short month, short day, bool updateMirror);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(95)]
        public virtual extern int SetPen([In, MarshalAs(UnmanagedType.Interface)] SPPen pen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(254)]
        public virtual extern int SetPrintColorConvertFile([In, MarshalAs(UnmanagedType.BStr)] string filepath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(62)]
        public virtual extern int SetProductName([In, MarshalAs(UnmanagedType.BStr)] string ProductName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(57)]
        public virtual extern int SetSecurity([In, MarshalAs(UnmanagedType.Interface)] SPSec sec);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(88)]
        public virtual extern int SetSelectMode([In] int mode);
        /// <summary>
        /// SetSignArea and GetSignArea carry the same six values in the same order for a Page: a
        /// bool, then four doubles. Get returns them through out parameters, so a read followed by
        /// a write keeps them aligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)]
        public virtual extern int SetSignArea([In] int Page, [In] bool allowOutOfArea, [In] double startX, [In] double startY, [In] double endX, [In] double endY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(258)]
        public virtual extern int GetSignArea([In] int Page, out bool allowOutOfArea, out double startX, out double startY, out double endX, out double endY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(96)]
        public virtual extern int SetStrokeColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(157)]
        public virtual extern int SetTextDecoType([In] int decoType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(187)]
        public virtual extern int SetTextHighlight([In, MarshalAs(UnmanagedType.Interface)] SPTextPosition result, [In] bool bHighlight);
        /// <summary>
        /// SetUILanguageEx adds an int LangId ahead of the same dllPath BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(49)]
        public virtual extern int SetUILanguage([In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(56)]
        public virtual extern int SetUILanguageEx([In] int LangId, [In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(161)]
        public virtual extern int SetXtxFilePath([In, MarshalAs(UnmanagedType.BStr)] string xtxFilePath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(77)]
        public virtual extern int ShowFindDlg();
        /// <summary>
        /// Takes a main tag, index and version, then a child tag and index, then a float minimum
        /// font size, all by position; swapping the two tag-and-index pairs still compiles and
        /// reaches the control unnoticed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(163)]
        public virtual extern int ShowFormData([In, MarshalAs(UnmanagedType.BStr)] string mainTag, [In] int mainIndex, [In, MarshalAs(UnmanagedType.BStr)] string mainVersion, [In, MarshalAs(UnmanagedType.BStr)] string childTag, [In] int childIndex, [In] float minFontSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(71)]
        public virtual extern int ShowPageEditDlg([In] int editMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(155)]
        public virtual extern int ShowScrollBar([In] bool isShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(48)]
        public virtual extern int SignatureHistory();
        /// <summary>
        /// StartCacheMaking and StopCacheMaking take nothing; the cache they govern lives only in
        /// the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(138)]
        public virtual extern int StartCacheMaking();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(137)]
        public virtual extern int StopCacheMaking();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(65)]
        public virtual extern int SwapPage([In] int intFirstPage, [In] int intSecondPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(322)]
        public virtual extern int TestOnlineTimerOpen([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.BStr)] string decryptKey);
        /// <summary>
        /// All 17 parameters are outputs, in the order and types of the first 17 inputs of
        /// TextInsert, so one extracted run can be passed back field by field; dR, dG and dB are
        /// shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(104)]
        public virtual extern int TextExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal);
        /// <summary>
        /// Appends eM11, eM12, eM21 and eM22, giving 21 outputs; TextInsertEx takes those four
        /// right after bHorizontal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(105)]
        public virtual extern int TextExtractEx(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal, out double eM11, out double eM12, out double eM21, out double eM22);
        /// <summary>
        /// Takes twenty-two positional arguments: the 17 that TextExtract returns, then iLang,
        /// irender, bBehind, dTransRatio and iBlendMode. Many neighbours share a type, so two
        /// swapped doubles compile and reach the control without complaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(82)]
        public virtual extern int TextInsert([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(83)]
        public virtual extern int TextInsertEx([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] double eM11, [In] double eM12, [In] double eM21, [In] double eM22, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(67)]
        public virtual extern int Undo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(42)]
        public virtual extern int UnselectText();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(227)]
        public virtual extern int UseSubstitutionFile([In] bool bUse);
        /// <summary>
        /// Takes a signature index and a Page, both ints, and returns only the int; GetSigStatus
        /// and GetSigStatusEx report a status for each index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(47)]
        public virtual extern int VerifySignature([In] int index, [In] int Page);
        /// <summary>
        /// status and StatusCollection come back as outs in addition to the int result, so three
        /// values need checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(265)]
        public virtual extern int VerifyTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPVerifyTimestamp VerifyTimestampParams, out int status, [MarshalAs(UnmanagedType.Interface)] out SPSignatureStatusCollection StatusCollection);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern int ViewNavigator(int item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern int ViewToolbar(int item);
        /// <summary>
        /// Each event is extern, with no add or remove body. Subscribing is carried out by the
        /// runtime through the _IGalmeZoControlEvents_Event interface the class implements, and
        /// handlers run when the native control raises the matching member of the
        /// _IGalmeZoControlEvents source named on the class.
        /// </summary>
        public virtual extern event _IGalmeZoControlEvents_OnFormSetFocusEventHandler OnFormSetFocus;
        public virtual extern event _IGalmeZoControlEvents_OnFormKillFocusEventHandler OnFormKillFocus;
        public virtual extern event _IGalmeZoControlEvents_OnFormTextChangedEventHandler OnFormTextChanged;
        public virtual extern event _IGalmeZoControlEvents_OnFormTextUpdateEventHandler OnFormTextUpdate;
        public virtual extern event _IGalmeZoControlEvents_OnFormMaxTextEventHandler OnFormMaxText;
        public virtual extern event _IGalmeZoControlEvents_OnFormSelChangedEventHandler OnFormSelChanged;
        public virtual extern event _IGalmeZoControlEvents_OnFormDubleClickedEventHandler OnFormDubleClicked;
        public virtual extern event _IGalmeZoControlEvents_OnFormSelEndCancelEventHandler OnFormSelEndCancel;
        public virtual extern event _IGalmeZoControlEvents_OnFormClickedEventHandler OnFormClicked;
        public virtual extern event _IGalmeZoControlEvents_OnPageMovedEventHandler OnPageMoved;
        public virtual extern event _IGalmeZoControlEvents_OnViewKeyDownEventHandler OnViewKeyDown;
        public virtual extern event _IGalmeZoControlEvents_OnMagChangedEventHandler OnMagChanged;
        public virtual extern event _IGalmeZoControlEvents_OnPasswordRequiredEventHandler OnPasswordRequired;
        public virtual extern event _IGalmeZoControlEvents_OnViewFormClickEventHandler OnViewFormClick;
        public virtual extern event _IGalmeZoControlEvents_OnTextSelectEventHandler OnTextSelect;
        public virtual extern event _IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler OnChangeNaviViewMode;
        public virtual extern event _IGalmeZoControlEvents_OnRenderingWarningEventHandler OnRenderingWarning;
        public virtual extern event _IGalmeZoControlEvents_OnEnableUndoEventHandler OnEnableUndo;
        public virtual extern event _IGalmeZoControlEvents_OnSignedEventHandler OnSigned;
        public virtual extern event _IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler OnSetStatusBarSigStatus;
        public virtual extern event _IGalmeZoControlEvents_DoAnnotationCallEventHandler DoAnnotationCall;
        public virtual extern event _IGalmeZoControlEvents_OnPageEditEventHandler OnPageEdit;
        public virtual extern event _IGalmeZoControlEvents_OnViewPointFormDataEventHandler OnViewPointFormData;
        public virtual extern event _IGalmeZoControlEvents_OnSnapShotEventEventHandler OnSnapShotEvent;
        public virtual extern event _IGalmeZoControlEvents_OnURIActionClickedEventHandler OnURIActionClicked;
        public virtual extern event _IGalmeZoControlEvents_OnProcessingTimeoutEventHandler OnProcessingTimeout;
        public virtual extern event _IGalmeZoControlEvents_OnProcessingPageEventHandler OnProcessingPage;
        public virtual extern event _IGalmeZoControlEvents_OnProcessingPageResultEventHandler OnProcessingPageResult;
        public virtual extern event _IGalmeZoControlEvents_PrintingPageEventHandler PrintingPage;
        public virtual extern event _IGalmeZoControlEvents_OnFocusEventHandler OnFocus;
        public virtual extern event _IGalmeZoControlEvents_OnLButtonDownEventHandler OnLButtonDown;
        public virtual extern event _IGalmeZoControlEvents_OnScrollEventHandler OnScroll;
        public virtual extern event _IGalmeZoControlEvents_OnViewRotateChangedEventHandler OnViewRotateChanged;
        public virtual extern event _IGalmeZoControlEvents_OnAreaSelectEventHandler OnAreaSelect;
        public virtual extern event _IGalmeZoControlEvents_OnInkStrokedEventHandler OnInkStroked;
        public virtual extern event _IGalmeZoControlEvents_OnInkStrokedTimerEventHandler OnInkStrokedTimer;
        public virtual extern event _IGalmeZoControlEvents_OnSelectedFormFieldEventHandler OnSelectedFormField;
        public virtual extern event _IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler OnInkDecryptPasswordRequired;
        public virtual extern event _IGalmeZoControlEvents_OnEventStubEventHandler OnEventStub;
        public virtual extern event _IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler OnFormPushButtonClicked;
        public virtual extern event _IGalmeZoControlEvents_OnCreatedFormsEventHandler OnCreatedForms;
    }
}
