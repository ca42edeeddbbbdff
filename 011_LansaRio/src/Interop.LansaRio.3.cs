/*
 * Declares the managed view of a COM control interface, so .NET code can drive the object through
 * a runtime callable wrapper. No method has a managed body; each call goes through the wrapper to
 * the COM object, which keeps all document, selection, print-job, drawing-path and ink state
 * between calls, since no method passes a handle of its own. Early-bound callers reach methods by
 * vtable slot, which follows declaration order, while late-bound callers use the DispId numbers.
 * Each non-void method's return value is the COM [out, retval] result, and a failing HRESULT is
 * raised as an exception instead of being returned.
 */
namespace LansaRio
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the wrapper asks for through QueryInterface when a COM object
    /// is cast to this type, so changing it makes that cast fail with InvalidCastException. FDual
    /// means the object can be called through both the vtable and IDispatch. Because of that, the
    /// order of declarations below must stay as it is: moving, adding or removing a member shifts
    /// every later vtable slot and calls the wrong native method. FNonExtensible means the dispatch
    /// interface adds no members at run time.
    /// </summary>
    [ComImport, Guid("EA59C98D-7BCA-4BEF-B0E6-53053F6704E7"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IGalmeZoControl
    {
        /// <summary>
        /// DispId 1 is the dispatch number late-bound callers use. Without PreserveSig, the
        /// declared int is the method's [out, retval] value, not the HRESULT. A failure HRESULT is
        /// thrown as COMException or a mapped exception, so callers never see it in this int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        int Next();
        /// <summary>
        /// Takes no arguments, so whatever it moves relative to is position state held inside the
        /// COM object, as with Next above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        int Previous();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FirstPage();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int LastPage();
        /// <summary>
        /// DispId 7 is decimal 7. The int argument goes across unchanged as a 32-bit VT_I4-sized
        /// value, and the result comes back through the retval path described for Next.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ViewNavigator(int item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        int ViewToolbar(int item);
        /// <summary>
        /// DispId 0x16 is decimal 22. Both strings are marshalled as BSTRs that the marshaller
        /// allocates and frees around the call. A null string goes across as a null BSTR, and an
        /// empty string as a zero-length BSTR. openMode is a plain int whose accepted values are
        /// defined by the COM object.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Open([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        /// <summary>
        /// Has no parameters, so it can only act on the document state the object holds from an
        /// earlier Open, OpenStream or a similar call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        int Close();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        int PageDispMode([In] int imode);
        /// <summary>
        /// The document bytes travel as a VARIANT passed by reference, and their length travels
        /// separately as a uint. The caller has to keep size consistent with what the VARIANT
        /// holds, because the signature does not tie the two together. The In attribute means any
        /// change the callee makes to the VARIANT is not copied back into the caller's object.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenStream([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        /// <summary>
        /// The out interface comes back wrapped in a runtime callable wrapper. The same SPDocInfo
        /// type is the input of ChangeDocInfo (DispId 0x51, decimal 81), so an object read here can
        /// be passed back there.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDocInfo([MarshalAs(UnmanagedType.Interface)] out SPDocInfo info);
        /// <summary>
        /// Returns an SPSec wrapper. SetSecurity (DispId 0x39, decimal 57) accepts the same
        /// interface type, giving a get-then-set round trip through the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        int GetSecurity([MarshalAs(UnmanagedType.Interface)] out SPSec sec);
        /// <summary>
        /// The count is reported through an out int alongside the retval. The index arguments of
        /// GetCertData, GetSigInfo and VerifySignature are also int, so this count is the value to
        /// bound those indexes by.
        /// </summary>
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSigCount(out int Count);
        /// <summary>
        /// DispId 30 is written in decimal, unlike most neighbours; 30 equals 0x1e. pCert is a
        /// VARIANT passed in and out, and pLen is an int passed in and out. Whatever the callee
        /// stores in either is copied back into the caller's variables after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        int GetCertData([In] int index, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pCert, [Out, In] ref int pLen);
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSigInfo([In] int index, [MarshalAs(UnmanagedType.Interface)] out SPSignatureInfo info);
        /// <summary>
        /// A .NET bool in a COM interface method is marshalled as VARIANT_BOOL by default, so true
        /// goes across as -1 and false as 0. The same applies to every bool parameter and out bool
        /// in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        int ResetPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Print();
        /// <summary>
        /// The three bool flags are positional, so swapping two arguments of the same type compiles
        /// and silently changes the search.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindString([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        int SelectAllText();
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CopySelectedText();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int UnselectText();
        /// <summary>
        /// Takes a signature index and a page as two separate ints. The signature does not enforce
        /// any link between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        int VerifySignature([In] int index, [In] int Page);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        int SignatureHistory();
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetUILanguage([In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        /// <summary>
        /// Length comes back as a uint, so it can report up to 4,294,967,295 without a sign bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        int GetFileLength(out uint Length);
        /// <summary>
        /// SPPrint is shared by PrintEx, JobStart, JobPrintEx and the out parameter of PrintDialog.
        /// An SPPrint object obtained from PrintDialog can therefore be handed straight to any of
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        int PrintEx([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        /// <summary>
        /// The key is a VARIANT by reference and keysize is a 16-bit short, so a size argument is
        /// limited to the range -32768 to 32767.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DoSignature([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize);
        /// <summary>
        /// Same shape as DoSignature, with an extra VARIANT_BOOL flag appended as the last
        /// argument.
        /// </summary>
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DoSeal([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize, [In] bool isHybrid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        int GetFontInfo([In] int intPageNo, [MarshalAs(UnmanagedType.Interface)] out PdfFontInfo ifPdfFontInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        int SetUILanguageEx([In] int LangId, [In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        int SetSecurity([In, MarshalAs(UnmanagedType.Interface)] SPSec sec);
        /// <summary>
        /// DispId 0x3a is decimal 58. Save at DispId 90 has an identical parameter list, so
        /// late-bound callers must use the right name or DispId to reach the intended one.
        /// </summary>
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAs([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        /// <summary>
        /// A page range is given as two ints. RotatePage, RemoveWhiteBackground, ResizePage and
        /// Pdf2MultiPageTiff take the same start and end pair.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemovePage([In] int intStartPage, [In] int intEndPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)]
        int SetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string ApplicationName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        int SetProductName([In, MarshalAs(UnmanagedType.BStr)] string ProductName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)]
        int SavePage([In, MarshalAs(UnmanagedType.BStr)] string saveFile, [In] int intStartPage, [In] int intEndPage);
        /// <summary>
        /// AddPdfStream (DispId 0x76, decimal 118) keeps this parameter order but replaces the file
        /// name with a VARIANT plus a uint size.
        /// </summary>
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPdf([In, MarshalAs(UnmanagedType.BStr)] string originaldoc, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// Takes two page numbers and nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
        int SwapPage([In] int intFirstPage, [In] int intSecondPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x43)]
        int Undo();
        /// <summary>
        /// DispId 70 is decimal 70 (0x46). Two results come back: the retval int and the out int
        /// ec. A caller that ignores ec loses the second value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(70)]
        int DoAnnotation([In] int type, out int ec);
        [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ShowPageEditDlg([In] int editMode);
        /// <summary>
        /// The answer arrives in the out bool, so the retval and bCorrect are separate results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x48)]
        int CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bOwnerPass, out bool bCorrect);
        /// <summary>
        /// JobStart, JobPrint, JobEnd, JobPrintEx, JobPrintBlankPage and JobEjectPage share no job
        /// handle. Any print job they work on together lives inside the COM object between calls.
        /// </summary>
        [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobStart([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobEnd();
        [DispId(0x4b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobPrint([In, MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// mag is a 32-bit float. DispId 0x4c is decimal 76.
        /// </summary>
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2Image([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4d)]
        int ShowFindDlg();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4e)]
        int CreateNewDocument([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        /// <summary>
        /// Takes a file target and a start and end page.
        /// </summary>
        [DispId(0x4f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2MultiPageTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int startPage, [In] int endPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(80)]
        int RemoveDocInfo();
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ChangeDocInfo([In, MarshalAs(UnmanagedType.Interface)] SPDocInfo info);
        /// <summary>
        /// Every argument is positional, and many neighbouring ones share a type. dR, dG and dB are
        /// 16-bit shorts, and the doubles from dX to dSpacing can be swapped without a compile
        /// error. The list ends with iLang, irender, bBehind, dTransRatio and iBlendMode after
        /// bHorizontal.
        /// </summary>
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextInsert([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        /// <summary>
        /// Identical to TextInsert except that four doubles, eM11, eM12, eM21 and eM22, are
        /// inserted between bHorizontal and iLang. Moving a call from TextInsert to TextInsertEx
        /// means shifting the trailing five arguments, not just appending.
        /// </summary>
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextInsertEx([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] double eM11, [In] double eM12, [In] double eM21, [In] double eM22, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        /// <summary>
        /// SPTextData also comes back from GetText (DispId 0x6a, decimal 106) and is accepted by
        /// AddPrintText. The same object type flows through reading, inserting and print-time text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x54)]
        int AddText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData);
        /// <summary>
        /// DispId 0x55 is decimal 85. Takes a single path string marshalled as a BSTR.
        /// </summary>
        [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPageText([In, MarshalAs(UnmanagedType.BStr)] string bstrXmlPath);
        /// <summary>
        /// The measured width comes back through the out double. The inputs mirror the text, font
        /// name, size, spacing and language arguments of TextInsert.
        /// </summary>
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetTextWidth([In, MarshalAs(UnmanagedType.BStr)] string bstrText, [In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, [In] double dSpacing, [In] int iLang, out double dWidth);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x57)]
        int SetMode([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x58)]
        int SetSelectMode([In] int mode);
        [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SettingAnnot([In, MarshalAs(UnmanagedType.Interface)] SPAnnotSetting psetting);
        /// <summary>
        /// DispId 90 is written in decimal and equals 0x5a. It shares its full signature with
        /// SaveAs (decimal 58).
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Save([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        /// <summary>
        /// BeginPath, EndPath, SetFillColor, SetPen, SetStrokeColor, AddLine, AddRectangle and
        /// AddBezier pass no path handle. Only BeginPath names a page, so the later calls act on
        /// whatever path and colour state the COM object holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5c)]
        int BeginPath([In] int intPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5d)]
        int EndPath();
        /// <summary>
        /// The same SPColor interface type is used for both fill here and stroke in SetStrokeColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5e)]
        int SetFillColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [DispId(0x5f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPen([In, MarshalAs(UnmanagedType.Interface)] SPPen pen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60)]
        int SetStrokeColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddLine([In, MarshalAs(UnmanagedType.Interface)] SPLine line);
        [DispId(0x62), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddRectangle([In, MarshalAs(UnmanagedType.Interface)] SPRect rect);
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddBezier([In, MarshalAs(UnmanagedType.Interface)] SPBezier bezier);
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetFontListCache([In, MarshalAs(UnmanagedType.BStr)] string path);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveText([In] int lPageNo);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReverseText([In] int lPageNo);
        /// <summary>
        /// Takes five ints and returns no data; any effect is visible only through later calls on
        /// the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)]
        int SetExtractCondition([In] int intPage, [In] int intUnit, [In] int intLineThreshold, [In] int intHorizontalThreshold, [In] int intCharactrKind);
        /// <summary>
        /// The 17 out parameters match, in order and type, the first 17 input parameters of
        /// TextInsert, from intPage through bHorizontal. A value read here can be fed back field by
        /// field. The out strings arrive as BSTRs that the marshaller converts to managed strings
        /// and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)]
        int TextExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal);
        /// <summary>
        /// Returns the same 17 values as TextExtract and appends eM11 to eM22 at the end. In
        /// TextInsertEx those four come before iLang, so positions differ between the two Ex
        /// methods.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextExtractEx(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal, out double eM11, out double eM12, out double eM21, out double eM22);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)]
        int GetText([MarshalAs(UnmanagedType.Interface)] out SPTextData textData);
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddEmbeddedFile([In, MarshalAs(UnmanagedType.BStr)] string filepath, [In, MarshalAs(UnmanagedType.BStr)] string desc);
        /// <summary>
        /// SPOutlineCollection is returned here and accepted by SetBookmark (DispId 0x6d, decimal
        /// 109), forming a read-modify-write pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)]
        int GetBookmark([MarshalAs(UnmanagedType.Interface)] out SPOutlineCollection collection);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetBookmark([In, MarshalAs(UnmanagedType.Interface)] SPOutlineCollection collection);
        /// <summary>
        /// DispId 110 is decimal 110 (0x6e). Position and size come back as out values, while the
        /// image VARIANT and its uint size are both passed in and copied back out. The size the
        /// caller passes in and the size returned can therefore differ.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImageExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [Out, In] ref uint size);
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetImage([MarshalAs(UnmanagedType.Interface)] out SPImage image);
        /// <summary>
        /// Image bytes travel as a VARIANT by reference with a separate uint length, as in
        /// OpenStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)]
        int Image2Pdf([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size);
        /// <summary>
        /// dpi is an unsigned 16-bit value (0 to 65535). The page width and height are doubles, and
        /// aspectRatioflag is an int whose meaning is set by the COM object.
        /// </summary>
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Image2PdfEx([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)]
        int ImageFile2Pdf([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
        /// <summary>
        /// The file-path form of Image2PdfEx, with the same trailing dpi, width, height and flag
        /// arguments.
        /// </summary>
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImageFile2PdfEx([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Image2PdfSP([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPdfStream([In, MarshalAs(UnmanagedType.Struct)] ref object originaldoc, [In] uint size, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// Receives both an image VARIANT with its size and an image file path as separate
        /// arguments. Position and size here are ints, unlike the doubles used by TextInsert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)]
        int ImageInsert([In] int intPage, [In] int locationX, [In] int locationY, [In] int width, [In] int height, [In, MarshalAs(UnmanagedType.Struct)] ref object bsImage, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string bstrImageFile, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddImage([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)]
        int InsertPageNumber([In, MarshalAs(UnmanagedType.Interface)] SPPageNumber pageNumber);
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddSignature([In, MarshalAs(UnmanagedType.Interface)] SPSignature sig);
        /// <summary>
        /// The status is an out int next to the retval. The index is an int, matching GetSigCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)]
        int GetSigStatus([In] int intIndex, out int status);
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ScrollPage([In] bool bPageUp);
        /// <summary>
        /// setAngle is a 16-bit short and is followed by an int page range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)]
        int RotatePage([In] short setAngle, [In] int startPage, [In] int endPage);
        /// <summary>
        /// DispId 0x80 is decimal 128. The answer is an out bool.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int HasLTS(out bool bLTS);
        /// <summary>
        /// Reuses SPTextData with an int page range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)]
        int AddPrintText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData, [In] int startPage, [In] int endPage);
        /// <summary>
        /// SPInitialView is returned here, accepted by SetInitialViewInfo, and passed to
        /// OpenWithInitialViewInfo and OpenStreamWithInitialViewInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83)]
        int GetInitialViewInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialView initview);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)]
        int SetInitialViewInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [DispId(0x85), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetInputXmlData([MarshalAs(UnmanagedType.BStr)] out string pXML);
        /// <summary>
        /// intResolution and intColorMode are ints and bTextInsert is a VARIANT_BOOL.
        /// SaveAsImagePDFEx takes the settings as one SPSaveImagePDFParam object instead.
        /// </summary>
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsImagePDF([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int intResolution, [In] int intColorMode, [In] bool bTextInsert);
        [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int StopCacheMaking();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)]
        int StartCacheMaking();
        /// <summary>
        /// Declared void, so it has no retval and produces no value. A failing HRESULT is still
        /// thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8d)]
        void InppletActivate([In] bool newVal);
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFontLanguage([In, MarshalAs(UnmanagedType.BStr)] string strFontName, out int pLang);
        /// <summary>
        /// FindRedact and RedactApply share no result object, so any link between what FindRedact
        /// marks and what RedactApply acts on lives in the COM object.
        /// </summary>
        [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindRedact([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bCaseSensitive, [In] bool bWholeWord);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x91)]
        int RedactApply();
        /// <summary>
        /// The out interface comes first and the page second, the reverse of GetPageInfo, which
        /// takes the page first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)]
        int GetPageBoundaryInfo([MarshalAs(UnmanagedType.Interface)] out SPPageBoundaryInfo info, [In] int intPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x93)]
        int SetPageBoundaryInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageBoundaryInfo info);
        [DispId(0x94), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPdf2ImageSecurity([In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// A byte[] out parameter in a COM interface is marshalled as a SAFEARRAY by default. The
        /// marshaller copies it into a new managed array, so the caller receives its own array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x95)]
        int Pdf2ImageBitmap(out byte[] pdata, [In] int nPage, [In] float mag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x98)]
        int Pdf2MultiPageCMYKTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In, MarshalAs(UnmanagedType.BStr)] string iccProfile, [In] int startPage, [In] int endPage, [In] float mag);
        /// <summary>
        /// pageinfo is passed In as an interface, not returned through out. Any data it ends up
        /// with can only come from calls the COM object makes on that object.
        /// </summary>
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPageInfo([In] int Page, [In, MarshalAs(UnmanagedType.Interface)] SPPage pageinfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9a)]
        int GetInitialPrintInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialPrint initprint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9b)]
        int ShowScrollBar([In] bool isShow);
        [DispId(0x9c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetFullScreen([In] bool isFullScreen);
        [DispId(0x9d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetTextDecoType([In] int decoType);
        /// <summary>
        /// The page list travels as a VARIANT by reference. intMovePos is a separate int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9e)]
        int MovePage([In] int intMovePos, [In, MarshalAs(UnmanagedType.Struct)] ref object intPageList);
        /// <summary>
        /// Hit data comes back as a float[] marshalled from a SAFEARRAY, plus a page number.
        /// FindNextText below takes no pattern, so the search pattern and position given here are
        /// kept by the COM object for those follow-up calls.
        /// </summary>
        [DispId(0x9f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindNewText(out float[] pdata, out int nPage, [In, MarshalAs(UnmanagedType.BStr)] string strPattern, [In] bool bMatchCase, [In] bool bMatchWholeWord);
        /// <summary>
        /// DispId 160 is decimal 160 (0xa0). It has the same two out values as FindNewText but no
        /// search arguments.
        /// </summary>
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindNextText(out float[] pdata, out int nPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa1)]
        int SetXtxFilePath([In, MarshalAs(UnmanagedType.BStr)] string xtxFilePath);
        /// <summary>
        /// Takes three strings, each marshalled as a BSTR.
        /// </summary>
        [DispId(0xa2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetDefFileDirPath([In, MarshalAs(UnmanagedType.BStr)] string pdfFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvExtension);
        /// <summary>
        /// minFontSize is a float, unlike the double font sizes used by TextInsert and
        /// GetTextWidth.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa3)]
        int ShowFormData([In, MarshalAs(UnmanagedType.BStr)] string mainTag, [In] int mainIndex, [In, MarshalAs(UnmanagedType.BStr)] string mainVersion, [In, MarshalAs(UnmanagedType.BStr)] string childTag, [In] int childIndex, [In] float minFontSize);
        /// <summary>
        /// RemoveTextUpperY and RemoveTextLowerY share a signature of a page int and a y coordinate
        /// double. They differ only in name and DispId (0xa4 is 164, 0xa5 is 165).
        /// </summary>
        [DispId(0xa4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveTextUpperY([In] int lPageNo, [In] double fy);
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveTextLowerY([In] int lPageNo, [In] double fy);
        [DispId(0xa6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FormPrint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa7)]
        int ClearFormData();
        /// <summary>
        /// Returns two values besides the retval: the OkCancel int and an SPPrint wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa8)]
        int PrintDialog(out int OkCancel, [MarshalAs(UnmanagedType.Interface)] out SPPrint Print);
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddTextFormField([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData);
        /// <summary>
        /// DispId 170 is decimal 170 (0xaa). The limit is a signed int.
        /// </summary>
        [DispId(170), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetImageCacheLimit([In] int size);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xab)]
        int GetRenderingWarning(out int warn);
        /// <summary>
        /// pos is a short and the move offsets are doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xac)]
        int AddPrintTextForm([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string format, [In] short pos, [In] double dMoveX, [In] double dMoveY);
        /// <summary>
        /// Takes four margins as doubles in left, top, right, bottom order.
        /// </summary>
        [DispId(0xad), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPrintTextFormEx([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string printData, [In, MarshalAs(UnmanagedType.BStr)] string printUser, [In] double dMarginLeft, [In] double dMarginTop, [In] double dMarginRight, [In] double dMarginBottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xae)]
        int SetCancelFlag([In] bool bCancel);
        /// <summary>
        /// Embedded-file indexes are shorts here and in SaveEmbeddedFile, DeleteEmbeddedFile,
        /// SetEmbeddedFileInfo and GetEmbeddedFileInfo. This matches the short count from
        /// GetEmbeddedFileNum.
        /// </summary>
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenEmbeddedFile([In] short index);
        [DispId(0xb1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveEmbeddedFile([In] short index, [In, MarshalAs(UnmanagedType.BStr)] string filepath);
        [DispId(0xb2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteEmbeddedFile([In] short index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb3)]
        int SetEmbeddedFileInfo([In] short index, [In, MarshalAs(UnmanagedType.Interface)] SPEmbeddedFileInfo info);
        /// <summary>
        /// DispId 180 is decimal 180 (0xb4). Takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(180)]
        int RemovePdfaAttribute();
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSelectMode(out int mode);
        /// <summary>
        /// The annotation count is an out short. GetAnnotationInfo takes a short index with the
        /// same page, so a count read here bounds that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb7)]
        int GetAnnotationNum([In] int Page, out short num);
        [DispId(0xb8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAnnotationInfo([In] int Page, [In] short index, [Out, MarshalAs(UnmanagedType.Interface)] out SPAnnotationInfo info);
        /// <summary>
        /// The found position comes back as an SPTextPosition. SetTextHighlight accepts that same
        /// type, so a result from here can be highlighted directly.
        /// </summary>
        [DispId(0xba), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindStringResult([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        [DispId(0xbb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetTextHighlight([In, MarshalAs(UnmanagedType.Interface)] SPTextPosition result, [In] bool bHighlight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbd)]
        int AddAnnotation([In, MarshalAs(UnmanagedType.Interface)] SPAnnotationInfo info);
        /// <summary>
        /// Returns the collection interface itself as the retval instead of an int. The three
        /// trailing shorts are positional and can be swapped without a compile error.
        /// </summary>
        [DispId(0xbf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPCertInfoCollection EnumCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        /// <summary>
        /// Same trailing flags as EnumCert, with name and email strings added before them.
        /// </summary>
        [DispId(0xc0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPCertInfoCollection SearchCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Email, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        [DispId(0xc1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddSignatureCertInStore([In, MarshalAs(UnmanagedType.Interface)] SPSignatureCertInStore sig);
        /// <summary>
        /// Besides the retval, returns a page count through out int pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc3)]
        int JobPrintEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] SPPrint Print, out int pages);
        [DispId(0xc4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobPrintBlankPage([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        /// <summary>
        /// DispId 0xc5 is decimal 197. Takes one int.
        /// </summary>
        [DispId(0xc5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobEjectPage([In] int range);
        /// <summary>
        /// AddPdfEx takes a file name, a password and an SPOutlineItem, unlike AddPdf, which takes
        /// a page range and an insert position.
        /// </summary>
        [DispId(0xc7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPdfEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.Interface)] SPOutlineItem item);
        [DispId(200), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InsertWatermark([In, MarshalAs(UnmanagedType.Interface)] SPWatermarkInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        int GetPdfInformation([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out SPPdfInfo pdfInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xca)]
        int RemoveWhiteBackground([In] int startPage, [In] int endPage);
        /// <summary>
        /// Both the buffer VARIANT and its uint size are In and Out. After the call the caller's
        /// object and size hold what the COM object wrote back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        int SaveAsStream([In, Out, MarshalAs(UnmanagedType.Struct)] ref object buff, [In, Out] ref uint size, [In] int option);
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveOverWrite([In] int option);
        /// <summary>
        /// DispId 210 is decimal 210 (0xd2). format is a short and the image bytes come back as a
        /// new managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(210)]
        int Pdf2ImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] short format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)]
        int SaveAsPdfA([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd8)]
        int SetInitialPrintInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialPrint initprint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xda)]
        int GetEmbeddedFileInfo([In] short index, [MarshalAs(UnmanagedType.Interface)] out SPEmbeddedFileInfo info);
        /// <summary>
        /// The count is a short, which matches the short index arguments of the embedded-file
        /// methods.
        /// </summary>
        [DispId(0xdb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetEmbeddedFileNum(out short num);
        /// <summary>
        /// DispId 220 is decimal 220 (0xdc). The crop rectangle is given as origin x and y plus
        /// width and height, all ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(220)]
        int Pdf2ImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdd)]
        int Pdf2ImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] short format, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        /// <summary>
        /// Unlike SaveAsStream, nothing is passed in for the buffer; both the VARIANT and the size
        /// are out only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        int SaveAsStreamPdfA([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option);
        [DispId(0xe1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImportXml([In, MarshalAs(UnmanagedType.BStr)] string cstrDataFilePath);
        /// <summary>
        /// strength is a 16-bit short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe2)]
        int EmBoldenPrintText([In] short strength);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe3)]
        int UseSubstitutionFile([In] bool bUse);
        /// <summary>
        /// The date is given as three shorts for year, month and day. These parameters carry no In
        /// or MarshalAs attributes apart from the BSTR path, so default marshalling applies.
        /// </summary>
        [DispId(0xe4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPeriodPDF([MarshalAs(UnmanagedType.BStr)] string strPdfPath, short num, short year, short month, short day, bool updateMirror);
        [DispId(0xe5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CancelPrint();
        /// <summary>
        /// DispId 230 is decimal 230 (0xe6). Width and height are doubles applied to an int page
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)]
        int ResizePage([In] int startPage, [In] int endPage, [In] double width, [In] double height);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe7)]
        int RemoveBlankPage();
        [DispId(0xeb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EnablePageContentsCache([In] bool enable);
        /// <summary>
        /// Takes a single page int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xec)]
        int ReleasePageContentsCache([In] int Page);
        /// <summary>
        /// quality is an int. The Pdf2JpegImage family mirrors Pdf2Image, Pdf2ImageRect,
        /// Pdf2ImageStream and Pdf2ImageStreamRect with quality in place of format.
        /// </summary>
        [DispId(0xed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImage([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality);
        [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [DispId(0xef), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] int quality);
        /// <summary>
        /// DispId 240 is decimal 240 (0xf0). It returns a new managed byte array like the other
        /// stream variants.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(240)]
        int Pdf2JpegImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        /// <summary>
        /// Returns the four version parts as separate out ints. GetVersionString returns a string
        /// form instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf3)]
        int GetVersion(out int major, out int minor, out int build, out int revision);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xf4)]
        int GetDeveloperExtensions([MarshalAs(UnmanagedType.BStr)] out string developerName, out int baseVersion, out int extendsLv);
        /// <summary>
        /// SPPageLabelsInfo is returned here and accepted by SetPageLabelsInfo.
        /// </summary>
        [DispId(0xf5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPageLabelsInfo([MarshalAs(UnmanagedType.Interface)] out SPPageLabelsInfo info);
        [DispId(0xf6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPageLabelsInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageLabelsInfo info);
        /// <summary>
        /// getType is a short. SetLayerInfo at DispId 250 (0xfa) takes a setType short in the same
        /// position after the interface.
        /// </summary>
        [DispId(0xf9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetLayerInfo([MarshalAs(UnmanagedType.Interface)] out SPLayerInfo layerInfo, [In] short getType);
        [DispId(250), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetLayerInfo([In, MarshalAs(UnmanagedType.Interface)] SPLayerInfo layerInfo, [In] short setType);
        /// <summary>
        /// The area is a uint in both GetMaxCachePageArea and SetMaxCachePageArea.
        /// </summary>
        [DispId(0xfb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxCachePageArea(out uint area);
        [DispId(0xfc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetMaxCachePageArea([In] uint area);
        [DispId(0xfd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPrinterColorMode([In, MarshalAs(UnmanagedType.BStr)] string printerName, out int ColorMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfe)]
        int SetPrintColorConvertFile([In, MarshalAs(UnmanagedType.BStr)] string filepath);
        /// <summary>
        /// Takes three strings and returns an SPDestination wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100)]
        int GetDestination([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.BStr)] string destString, [MarshalAs(UnmanagedType.Interface)] out SPDestination destination);
        /// <summary>
        /// allowOutOfArea and the two corner points are inputs here and outputs in GetSignArea
        /// below, in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        int SetSignArea([In] int Page, [In] bool allowOutOfArea, [In] double startX, [In] double startY, [In] double endX, [In] double endY);
        [DispId(0x102), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSignArea([In] int Page, out bool allowOutOfArea, out double startX, out double startY, out double endX, out double endY);
        /// <summary>
        /// Adds a pdfaLevel int after the arguments of SaveAsPdfA.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        int SaveAsPdfAEx([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfaLevel);
        /// <summary>
        /// DispId 260 is decimal 260 (0x104). Same as SaveAsStreamPdfA plus pdfaLevel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(260)]
        int SaveAsStreamPdfAEx([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfaLevel);
        /// <summary>
        /// BeginModify, EndModify and CancelModify take no arguments. Any pending edit they open,
        /// commit or discard is state held by the COM object.
        /// </summary>
        [DispId(0x105), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BeginModify();
        [DispId(0x106), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EndModify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x107)]
        int CancelModify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x108)]
        int AddTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPTimestamp TimstampParams);
        /// <summary>
        /// Gives three results: the retval, the out status int, and an SPSignatureStatusCollection
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x109)]
        int VerifyTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPVerifyTimestamp VerifyTimestampParams, out int status, [MarshalAs(UnmanagedType.Interface)] out SPSignatureStatusCollection StatusCollection);
        /// <summary>
        /// Returns ink data through an out parameter. InkGetDataObject (DispId 0x14c, decimal 332)
        /// returns the same type as its retval for the same int argument.
        /// </summary>
        [DispId(0x10a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkGetData([In] int dataType, [MarshalAs(UnmanagedType.Interface)] out SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10b)]
        int InkDataInsert([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        /// <summary>
        /// InkInputStart, InkInputEnd, InkInputRefresh, InkInputUndo and InkInputRedo share no
        /// session handle. Only InkInputStart takes settings, so the input session lives inside the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10c)]
        int InkInputStart([In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [DispId(0x10d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputEnd();
        /// <summary>
        /// DispId 270 is decimal 270 (0x10e). Takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(270)]
        int InkInputRefresh();
        [DispId(0x10f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputUndo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x110)]
        int InkInputRedo();
        /// <summary>
        /// InkInputEnableUndo and InkInputEnableRedo each report an out bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x111)]
        int InkInputEnableUndo(out bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x112)]
        int InkInputEnableRedo(out bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x113)]
        int InkInputGetRecognizedText([MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x114)]
        int IsInstalledInkPlugin(out bool installed);
        /// <summary>
        /// Returns two values: an SPInkData wrapper and a field name string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x115)]
        int ExtractInkData([MarshalAs(UnmanagedType.Interface)] out SPInkData inkData, [MarshalAs(UnmanagedType.BStr)] out string fieldName);
        [DispId(0x116), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetExtractInkCondition([In] int intPage, [In] int extractType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x117)]
        int InkInputToTextForm([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [DispId(280), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InsertTextFormData([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        /// <summary>
        /// pluginKind is an int and the answer is an out bool. IsInstalledInkPlugin has no kind
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x119)]
        int IsInstalledPlugin([In] int pluginKind, out bool installed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11a)]
        int GetCurrentInkTextForm([MarshalAs(UnmanagedType.BStr)] out string fieldName);
        [DispId(0x11b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkGetPenCount(out int penCount);
        /// <summary>
        /// capabilities is an unsigned 16-bit out value.
        /// </summary>
        [DispId(0x11c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkGetPenTabletInfo([In] int penIndex, [MarshalAs(UnmanagedType.BStr)] out string Name, out ushort capabilities);
        /// <summary>
        /// Returns the string directly as the BSTR retval. The marshaller turns it into a managed
        /// string and frees the BSTR.
        /// </summary>
        [DispId(0x11d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersionString([In] ushort format);
        /// <summary>
        /// All three arguments are ushorts, so they can be swapped without a compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11e)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveAsString([In] ushort option, [In] ushort encoding, [In] ushort format);
        /// <summary>
        /// Returns a BSTR retval selected by a ushort format, like GetVersionString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CheckRequiredFormField([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x120)]
        int SetInkFormMode([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkFormModeInfo formModeInfo);
        [DispId(0x121), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ClearFormField([In, MarshalAs(UnmanagedType.BStr)] string fieldName);
        /// <summary>
        /// DispId 290 is decimal 290 (0x122). Takes a VARIANT_BOOL and an SPInkInputInfo, like
        /// InkInputToTextForm.
        /// </summary>
        [DispId(290), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkEnableToAllTextForm([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x123)]
        int InsertAllTextFormData([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        /// <summary>
        /// Form fields are added through separate methods per interface type: SPTextForm,
        /// SPChoiceForm, SPButtonForm and SPPushButtonForm.
        /// </summary>
        [DispId(0x124), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddChoiceFormField([In, MarshalAs(UnmanagedType.Interface)] SPChoiceForm FormData);
        [DispId(0x125), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetInkDecryptPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        /// <summary>
        /// The three values are positional shorts. GetAntiAliasMode takes targetType and
        /// antiAliasMode as inputs and returns only qualityLevel, so a query is keyed by the first
        /// two.
        /// </summary>
        [DispId(0x134), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetAntiAliasMode([In] short targetType, [In] short antiAliasMode, [In] short qualityLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x135)]
        int GetAntiAliasMode([In] short targetType, [In] short antiAliasMode, out short qualityLevel);
        /// <summary>
        /// DispId 0x129 (decimal 297) is declared after 0x134 and 0x135 (308 and 309). The vtable
        /// slot follows this declaration position, not the DispId, so the DispId order does not
        /// matter for early binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x129)]
        int FindMyNumberString([In, MarshalAs(UnmanagedType.Interface)] SPMyNumberInfo myNumberInfo, out int resultCount, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        /// <summary>
        /// DispId 300 is decimal 300 (0x12c). ImportAnnotation and ExportAnnotation share the same
        /// path and short format signature.
        /// </summary>
        [DispId(300), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)]
        int ExportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        /// <summary>
        /// Takes Open's three arguments plus an SPInitialView, in the same order.
        /// </summary>
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenWithInitialViewInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        /// <summary>
        /// Takes OpenStream's four arguments plus an SPInitialView.
        /// </summary>
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenStreamWithInitialViewInfo([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [DispId(0x131), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsImagePDFEx([In, MarshalAs(UnmanagedType.Interface)] SPSaveImagePDFParam saveImagePDFParam);
        [DispId(0x132), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetTextHeight([In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, out double dHeight);
        [DispId(0x133), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFormFieldInfo([In] int Page, [MarshalAs(UnmanagedType.BStr)] out string formFieldInfo);
        /// <summary>
        /// DispId 310 is decimal 310 (0x136).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(310)]
        int AddButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPButtonForm FormData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x137)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInputXmlString([In] ushort format);
        /// <summary>
        /// The name begins with a lowercase letter and is used as it stands by callers. All three
        /// arguments are BSTRs.
        /// </summary>
        [DispId(0x139), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int setTimeLimit([In, MarshalAs(UnmanagedType.BStr)] string strPdfId, [In, MarshalAs(UnmanagedType.BStr)] string strPdfPath, [In, MarshalAs(UnmanagedType.BStr)] string strEncryptKey);
        /// <summary>
        /// bNotXfa is a VARIANT_BOOL and the result is an out BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13a)]
        int GetFormFieldXML2([In] int nPage, [In] bool bNotXfa, [MarshalAs(UnmanagedType.BStr)] out string InputFormInfo);
        /// <summary>
        /// The rotation comes back as an out int, while RotatePage takes its angle as a short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13b)]
        int GetPageRotate([In] int nPage, out int rotate);
        [DispId(0x13d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsPdfX([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfxLevel);
        /// <summary>
        /// Same shape as SaveAsStreamPdfAEx, with pdfxLevel in place of pdfaLevel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13e)]
        int SaveAsStreamPdfX([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfxLevel);
        [DispId(0x13f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CreateOnlineTimerPDF([In, MarshalAs(UnmanagedType.Interface)] SPOnlineTimerInfo info);
        /// <summary>
        /// DispId 320 is decimal 320 (0x140). Returns a BSTR retval selected by a ushort format.
        /// </summary>
        [DispId(320), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InkInputGetRecognizedString([In] ushort format);
        [DispId(0x141), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImportXmlData([In, MarshalAs(UnmanagedType.BStr)] string xmlData);
        /// <summary>
        /// Takes Open's three arguments plus a decryptKey string.
        /// </summary>
        [DispId(0x142), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TestOnlineTimerOpen([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.BStr)] string decryptKey);
        /// <summary>
        /// Returns an SPSignatureVerifyStatus wrapper through out. GetSigStatus returns a plain int
        /// status instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x144)]
        int GetSigStatusEx([In] int index, [In, MarshalAs(UnmanagedType.Interface)] SPSignatureVerifyPreference verificationPreference, [MarshalAs(UnmanagedType.Interface)] out SPSignatureVerifyStatus status);
        [DispId(0x145), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddVerifyInformation([In] short index);
        [DispId(0x146), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPushButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPPushButtonForm FormData);
        /// <summary>
        /// InkInputGetRecognizedAlternateText returns an out string and keeps the int retval.
        /// InkInputGetRecognizedAlternateString returns the string as its retval, with a format
        /// argument placed first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x148)]
        int InkInputGetRecognizedAlternateText([In] int alternateIndex, [MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x149)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string InkInputGetRecognizedAlternateString([In] ushort format, [In] int alternateIndex);
        /// <summary>
        /// DispId 330 is decimal 330 (0x14a).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(330)]
        int RemoveLayer([In, MarshalAs(UnmanagedType.BStr)] string layerName, [In] int layerState);
        /// <summary>
        /// The int is passed by reference, so the callee receives a pointer to the caller's 32-bit
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x14b)]
        int GetJobDC([In] ref int hDC);
        [DispId(0x14c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SPInkData InkGetDataObject([In] int dataType);
        /// <summary>
        /// DispId 0x14e is decimal 334. Takes one int order value.
        /// </summary>
        [DispId(0x14e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int MoveSelectedAnnotation([In] int order);
        [DispId(0x14f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFocusInfo([MarshalAs(UnmanagedType.Interface)] out SPFocusInfo info);
        /// <summary>
        /// SPCustomProperties is returned for an int mode. SetCustomProperty and
        /// DeleteCustomProperty address entries by a name string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x150)]
        int GetCustomProperties([In] int mode, [MarshalAs(UnmanagedType.Interface)] out SPCustomProperties customProp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x151)]
        int SetCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(0x152), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DeleteCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
