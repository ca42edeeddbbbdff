/*
 * Declares the control's methods as a dispatch-only COM interface: each member is identified by
 * the DispId on its attribute, and calls go through IDispatch::Invoke rather than fixed vtable
 * slots. The ids are written here partly in hex and partly in decimal, and each equals the decimal
 * id of the same member on GalmeZoControlClass; for example, 0x16 here and 22 there both mark
 * Open. Because binding is by number, the order of members has no effect, but an id that disagrees
 * with the native control sends the call to another method or fails. The int results are values
 * the control returns, not HRESULTs, and a failed Invoke surfaces as an exception.
 */
namespace LansaRio
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch. GalmeZoControlClass implements
    /// this interface implicitly, so every member here needs a matching extern there with the same
    /// signature and the same DispId in decimal; otherwise the class stops compiling, or calls
    /// reach the wrong native method.
    /// </summary>
    [Guid("567309D5-9210-43C9-9D13-EE97E4FEE793"), TypeLibType((short) 2), InterfaceType((short) 2)]
    public interface IGalmeZoControl
    {
        /// <summary>
        /// Next and Previous hold DispIds 1 and 2; since binding is by number, members may sit in
        /// any order, and the hex and decimal literals mixed below are all plain ints to the
        /// attribute.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Next();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Previous();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        int FirstPage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        int LastPage();
        /// <summary>
        /// DispIds 7 and 8; item has no direction attribute and, as a by-value int, goes in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        int ViewNavigator(int item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        int ViewToolbar(int item);
        /// <summary>
        /// 0x16 is 22: Open, Close, PageDispMode and OpenStream fill 0x16 to 0x19 (22 to 25) in a
        /// row, matching the decimal ids on the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        int Open([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        int Close();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        int PageDispMode([In] int imode);
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenStream([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode);
        /// <summary>
        /// 0x1a is 26. An out interface parameter arrives as a runtime-callable wrapper, or null,
        /// and the COM object behind it stays referenced until the garbage collector or
        /// Marshal.ReleaseComObject lets it go.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        int GetDocInfo([MarshalAs(UnmanagedType.Interface)] out SPDocInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        int GetSecurity([MarshalAs(UnmanagedType.Interface)] out SPSec sec);
        /// <summary>
        /// 0x1d is 29, and the next member is written as 30 (0x1e), so a new id has to be checked
        /// in both notations to avoid a clash.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        int GetSigCount(out int Count);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        int GetCertData([In] int index, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pCert, [In, Out] ref int pLen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        int GetSigInfo([In] int index, [MarshalAs(UnmanagedType.Interface)] out SPSignatureInfo info);
        /// <summary>
        /// 0x23 is 35; the bRetryEnd bool crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ResetPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        /// <summary>
        /// 0x26 to 0x2a (38 to 42) hold Print, FindString, SelectAllText, CopySelectedText and
        /// UnselectText in a row, with SelectAllText written in decimal as 40.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Print();
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FindString([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SelectAllText();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        int CopySelectedText();
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int UnselectText();
        /// <summary>
        /// 0x2f to 0x31 (47 to 49) hold VerifySignature, SignatureHistory and SetUILanguage;
        /// SetUILanguageEx sits apart at 0x38 (56).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2f)]
        int VerifySignature([In] int index, [In] int Page);
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SignatureHistory();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        int SetUILanguage([In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFileLength(out uint Length);
        /// <summary>
        /// 0x34 is 52; PrintEx is one of several members taking an SPPrint, alongside JobStart at
        /// 0x49 (73) and JobPrintEx at 0xc3 (195).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        int PrintEx([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        /// <summary>
        /// 0x35 and 0x36 are 53 and 54; DoSeal repeats the key and keysize of DoSignature and
        /// appends isHybrid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        int DoSignature([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize);
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DoSeal([In, MarshalAs(UnmanagedType.Struct)] ref object key, [In] short keysize, [In] bool isHybrid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        int GetFontInfo([In] int intPageNo, [MarshalAs(UnmanagedType.Interface)] out PdfFontInfo ifPdfFontInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        int SetUILanguageEx([In] int LangId, [In, MarshalAs(UnmanagedType.BStr)] string dllPath);
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetSecurity([In, MarshalAs(UnmanagedType.Interface)] SPSec sec);
        /// <summary>
        /// 0x3a is 58, while Save sits at 90; the two share a signature, so exchanging their
        /// DispIds would swap the operations with no compile error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)]
        int SaveAs([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemovePage([In] int intStartPage, [In] int intEndPage);
        /// <summary>
        /// 0x3d and 0x3e (61, 62) each take a single BSTR, for the application name and the product
        /// name.
        /// </summary>
        [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetApplicationName([In, MarshalAs(UnmanagedType.BStr)] string ApplicationName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)]
        int SetProductName([In, MarshalAs(UnmanagedType.BStr)] string ProductName);
        /// <summary>
        /// 0x3f to 0x41 (63 to 65) hold SavePage, AddPdf and SwapPage, all working on int page
        /// numbers that the wrapper does not check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)]
        int SavePage([In, MarshalAs(UnmanagedType.BStr)] string saveFile, [In] int intStartPage, [In] int intEndPage);
        [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPdf([In, MarshalAs(UnmanagedType.BStr)] string originaldoc, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)]
        int SwapPage([In] int intFirstPage, [In] int intSecondPage);
        /// <summary>
        /// 0x43 is 67; Undo takes nothing, and its only result is the int.
        /// </summary>
        [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Undo();
        /// <summary>
        /// 70 is 0x46, written in decimal here while its neighbours are hex.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int DoAnnotation([In] int type, out int ec);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x47)]
        int ShowPageEditDlg([In] int editMode);
        /// <summary>
        /// 0x48 is 72; the out bool bCorrect comes back converted from a VARIANT_BOOL.
        /// </summary>
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CheckPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bOwnerPass, out bool bCorrect);
        /// <summary>
        /// 0x49 to 0x4b (73 to 75) hold JobStart, JobEnd and JobPrint; JobPrintEx,
        /// JobPrintBlankPage and JobEjectPage sit apart at 0xc3 to 0xc5 (195 to 197).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x49)]
        int JobStart([In, MarshalAs(UnmanagedType.Interface)] SPPrint Print);
        [DispId(0x4a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobEnd();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4b)]
        int JobPrint([In, MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// 0x4c is 76, the first of the page-to-image ids; the later forms take 0x95 (149), 210,
        /// 220, 0xdd (221) and 0xed to 240 (237 to 240).
        /// </summary>
        [DispId(0x4c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2Image([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag);
        [DispId(0x4d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ShowFindDlg();
        [DispId(0x4e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CreateNewDocument([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x4f)]
        int Pdf2MultiPageTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int startPage, [In] int endPage);
        /// <summary>
        /// 80 (0x50) and 0x51 (81) keep RemoveDocInfo and ChangeDocInfo together, while GetDocInfo
        /// sits far back at 0x1a (26).
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveDocInfo();
        [DispId(0x51), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ChangeDocInfo([In, MarshalAs(UnmanagedType.Interface)] SPDocInfo info);
        /// <summary>
        /// 0x52 and 0x53 are 82 and 83. No parameter is marked optional, so each call has to supply
        /// all 22 or 26 arguments.
        /// </summary>
        [DispId(0x52), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextInsert([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [DispId(0x53), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextInsertEx([In] int intPage, [In] double dX, [In] double dY, [In] double dWidth, [In] double dHeight, [In] double dStartIndent, [In] double dLastIndent, [In, MarshalAs(UnmanagedType.BStr)] string strText, [In, MarshalAs(UnmanagedType.BStr)] string strFontName, [In] double dFontSize, [In] double dSpacing, [In] short dR, [In] short dG, [In] short dB, [In] bool bBold, [In] bool bItalic, [In] bool bHorizontal, [In] double eM11, [In] double eM12, [In] double eM21, [In] double eM22, [In] int iLang, [In] int irender, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        /// <summary>
        /// 0x54 to 0x56 (84 to 86) hold AddText, AddPageText and GetTextWidth; GetTextHeight sits
        /// much later at 0x132 (306).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x54)]
        int AddText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData);
        [DispId(0x55), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPageText([In, MarshalAs(UnmanagedType.BStr)] string bstrXmlPath);
        [DispId(0x56), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetTextWidth([In, MarshalAs(UnmanagedType.BStr)] string bstrText, [In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, [In] double dSpacing, [In] int iLang, out double dWidth);
        /// <summary>
        /// 0x57 to 0x59 (87 to 89) hold SetMode, SetSelectMode and SettingAnnot; GetSelectMode is
        /// at 0xb5 (181).
        /// </summary>
        [DispId(0x57), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetMode([In] int mode);
        [DispId(0x58), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetSelectMode([In] int mode);
        [DispId(0x59), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SettingAnnot([In, MarshalAs(UnmanagedType.Interface)] SPAnnotSetting psetting);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(90)]
        int Save([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int option);
        /// <summary>
        /// 0x5c to 0x63 (92 to 99) hold BeginPath, EndPath, SetFillColor, SetPen, SetStrokeColor,
        /// AddLine, AddRectangle and AddBezier as one unbroken run.
        /// </summary>
        [DispId(0x5c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BeginPath([In] int intPage);
        [DispId(0x5d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EndPath();
        [DispId(0x5e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetFillColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x5f)]
        int SetPen([In, MarshalAs(UnmanagedType.Interface)] SPPen pen);
        [DispId(0x60), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetStrokeColor([In, MarshalAs(UnmanagedType.Interface)] SPColor color);
        [DispId(0x61), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddLine([In, MarshalAs(UnmanagedType.Interface)] SPLine line);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x62)]
        int AddRectangle([In, MarshalAs(UnmanagedType.Interface)] SPRect rect);
        [DispId(0x63), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddBezier([In, MarshalAs(UnmanagedType.Interface)] SPBezier bezier);
        /// <summary>
        /// 100 is 0x64; SetFontListCache takes a path BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        int SetFontListCache([In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// 0x65 and 0x66 (101, 102) take a page as an int; the upper and lower Y removals come
        /// later at 0xa4 and 0xa5 (164, 165).
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveText([In] int lPageNo);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReverseText([In] int lPageNo);
        /// <summary>
        /// 0x67 to 0x69 (103 to 105): SetExtractCondition is followed directly by TextExtract and
        /// TextExtractEx.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetExtractCondition([In] int intPage, [In] int intUnit, [In] int intLineThreshold, [In] int intHorizontalThreshold, [In] int intCharactrKind);
        /// <summary>
        /// Each of the 17 out parameters needs a variable or a discard at the call site; all of
        /// them are written by the marshaller after the native call returns.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TextExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)]
        int TextExtractEx(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, out double dStartIndent, out double dLastIndent, [MarshalAs(UnmanagedType.BStr)] out string strText, [MarshalAs(UnmanagedType.BStr)] out string strFontName, out double dFontSize, out double dSpacing, out short dR, out short dG, out short dB, out bool bBold, out bool bItalic, out bool bHorizontal, out double eM11, out double eM12, out double eM21, out double eM22);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetText([MarshalAs(UnmanagedType.Interface)] out SPTextData textData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)]
        int AddEmbeddedFile([In, MarshalAs(UnmanagedType.BStr)] string filepath, [In, MarshalAs(UnmanagedType.BStr)] string desc);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBookmark([MarshalAs(UnmanagedType.Interface)] out SPOutlineCollection collection);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetBookmark([In, MarshalAs(UnmanagedType.Interface)] SPOutlineCollection collection);
        /// <summary>
        /// 110 is 0x6e. byteImage and size are by-ref and [In, Out], so the marshaller copies the
        /// caller's values in and the control's values back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        int ImageExtract(out int intPage, out double dX, out double dY, out double dWidth, out double dHeight, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In, Out] ref uint size);
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetImage([MarshalAs(UnmanagedType.Interface)] out SPImage image);
        /// <summary>
        /// 0x71 to 0x77 (113 to 119) hold Image2Pdf, Image2PdfEx, ImageFile2Pdf, ImageFile2PdfEx,
        /// Image2PdfSP, AddPdfStream and ImageInsert, with AddImage following at 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)]
        int Image2Pdf([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size);
        /// <summary>
        /// dpi is a ushort, sent as an unsigned 2-byte value, so 0..65535 is the range it can
        /// express.
        /// </summary>
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Image2PdfEx([In, MarshalAs(UnmanagedType.Struct)] ref object byteImage, [In] uint size, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ImageFile2Pdf([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)]
        int ImageFile2PdfEx([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In] ushort dpi, [In] double pageWidth, [In] double pageHeight, [In] int aspectRatioflag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75)]
        int Image2PdfSP([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPdfStream([In, MarshalAs(UnmanagedType.Struct)] ref object originaldoc, [In] uint size, [In] int intStartPage, [In] int intEndPage, [In] int intInsertPos, [In, MarshalAs(UnmanagedType.BStr)] string pass);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)]
        int ImageInsert([In] int intPage, [In] int locationX, [In] int locationY, [In] int width, [In] int height, [In, MarshalAs(UnmanagedType.Struct)] ref object bsImage, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string bstrImageFile, [In] bool bBehind, [In] double dTransRatio, [In] int iBlendMode);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddImage([In, MarshalAs(UnmanagedType.Interface)] SPImage image);
        /// <summary>
        /// 0x79 to 0x7d (121 to 125) hold InsertPageNumber, AddSignature, GetSigStatus, ScrollPage
        /// and RotatePage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)]
        int InsertPageNumber([In, MarshalAs(UnmanagedType.Interface)] SPPageNumber pageNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7a)]
        int AddSignature([In, MarshalAs(UnmanagedType.Interface)] SPSignature sig);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)]
        int GetSigStatus([In] int intIndex, out int status);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c)]
        int ScrollPage([In] bool bPageUp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)]
        int RotatePage([In] short setAngle, [In] int startPage, [In] int endPage);
        /// <summary>
        /// 0x80 and 0x81 are 128 and 129; HasLTS answers only through its out bool, apart from the
        /// int.
        /// </summary>
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int HasLTS(out bool bLTS);
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPrintText([In, MarshalAs(UnmanagedType.Interface)] SPTextData textData, [In] int startPage, [In] int endPage);
        /// <summary>
        /// 0x83 to 0x86 (131 to 134) hold the initial-view get and set, GetInputXmlData and
        /// SaveAsImagePDF.
        /// </summary>
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetInitialViewInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialView initview);
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetInitialViewInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x85)]
        int GetInputXmlData([MarshalAs(UnmanagedType.BStr)] out string pXML);
        [DispId(0x86), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsImagePDF([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int intResolution, [In] int intColorMode, [In] bool bTextInsert);
        /// <summary>
        /// 0x89 (137) is StopCacheMaking and 0x8a (138) is StartCacheMaking; their numeric order
        /// has no effect, since ids only need to be unique.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89)]
        int StopCacheMaking();
        [DispId(0x8a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int StartCacheMaking();
        /// <summary>
        /// 0x8d is 141; with a void result, no return value is read back from the dispatch call.
        /// </summary>
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InppletActivate([In] bool newVal);
        /// <summary>
        /// 0x8f to 0x91 (143 to 145) hold GetFontLanguage, FindRedact and RedactApply.
        /// </summary>
        [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFontLanguage([In, MarshalAs(UnmanagedType.BStr)] string strFontName, out int pLang);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x90)]
        int FindRedact([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bCaseSensitive, [In] bool bWholeWord);
        [DispId(0x91), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RedactApply();
        /// <summary>
        /// 0x92 to 0x95 (146 to 149) hold the page-boundary get and set, SetPdf2ImageSecurity and
        /// Pdf2ImageBitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)]
        int GetPageBoundaryInfo([MarshalAs(UnmanagedType.Interface)] out SPPageBoundaryInfo info, [In] int intPage);
        [DispId(0x93), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPageBoundaryInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageBoundaryInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x94)]
        int SetPdf2ImageSecurity([In, MarshalAs(UnmanagedType.BStr)] string pass);
        /// <summary>
        /// pdata is an out byte[]: the control's SAFEARRAY of bytes becomes a new managed array, or
        /// null if none is returned.
        /// </summary>
        [DispId(0x95), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2ImageBitmap(out byte[] pdata, [In] int nPage, [In] float mag);
        /// <summary>
        /// 0x98 to 0x9f (152 to 159) run through Pdf2MultiPageCMYKTiff, GetPageInfo,
        /// GetInitialPrintInfo, ShowScrollBar, SetFullScreen, SetTextDecoType, MovePage and
        /// FindNewText; SetInitialPrintInfo is far off at 0xd8 (216).
        /// </summary>
        [DispId(0x98), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2MultiPageCMYKTiff([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In, MarshalAs(UnmanagedType.BStr)] string iccProfile, [In] int startPage, [In] int endPage, [In] float mag);
        [DispId(0x99), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPageInfo([In] int Page, [In, MarshalAs(UnmanagedType.Interface)] SPPage pageinfo);
        [DispId(0x9a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetInitialPrintInfo([MarshalAs(UnmanagedType.Interface)] out SPInitialPrint initprint);
        [DispId(0x9b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ShowScrollBar([In] bool isShow);
        [DispId(0x9c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetFullScreen([In] bool isFullScreen);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9d)]
        int SetTextDecoType([In] int decoType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9e)]
        int MovePage([In] int intMovePos, [In, MarshalAs(UnmanagedType.Struct)] ref object intPageList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x9f)]
        int FindNewText(out float[] pdata, out int nPage, [In, MarshalAs(UnmanagedType.BStr)] string strPattern, [In] bool bMatchCase, [In] bool bMatchWholeWord);
        /// <summary>
        /// 160 is 0xa0, directly after FindNewText at 0x9f (159).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(160)]
        int FindNextText(out float[] pdata, out int nPage);
        /// <summary>
        /// 0xa1 to 0xae (161 to 174) form the next run, from SetXtxFilePath to SetCancelFlag, with
        /// SetImageCacheLimit written in decimal as 170 (0xaa).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa1)]
        int SetXtxFilePath([In, MarshalAs(UnmanagedType.BStr)] string xtxFilePath);
        [DispId(0xa2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetDefFileDirPath([In, MarshalAs(UnmanagedType.BStr)] string pdfFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvFileDirPath, [In, MarshalAs(UnmanagedType.BStr)] string csvExtension);
        /// <summary>
        /// minFontSize is a float, sent as a 4-byte VT_R4 value, unlike the double font sizes used
        /// by the text calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa3)]
        int ShowFormData([In, MarshalAs(UnmanagedType.BStr)] string mainTag, [In] int mainIndex, [In, MarshalAs(UnmanagedType.BStr)] string mainVersion, [In, MarshalAs(UnmanagedType.BStr)] string childTag, [In] int childIndex, [In] float minFontSize);
        [DispId(0xa4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveTextUpperY([In] int lPageNo, [In] double fy);
        [DispId(0xa5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveTextLowerY([In] int lPageNo, [In] double fy);
        [DispId(0xa6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int FormPrint();
        [DispId(0xa7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ClearFormData();
        /// <summary>
        /// 0xa8 is 168; both OkCancel and Print come back as outs, and the int result is separate
        /// from OkCancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xa8)]
        int PrintDialog(out int OkCancel, [MarshalAs(UnmanagedType.Interface)] out SPPrint Print);
        [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddTextFormField([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(170)]
        int SetImageCacheLimit([In] int size);
        [DispId(0xab), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetRenderingWarning(out int warn);
        /// <summary>
        /// 0xac and 0xad are 172 and 173; pos is a short, and the offsets and margins are doubles.
        /// </summary>
        [DispId(0xac), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPrintTextForm([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string format, [In] short pos, [In] double dMoveX, [In] double dMoveY);
        [DispId(0xad), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPrintTextFormEx([In, MarshalAs(UnmanagedType.Interface)] SPTextForm FormData, [In, MarshalAs(UnmanagedType.BStr)] string printData, [In, MarshalAs(UnmanagedType.BStr)] string printUser, [In] double dMarginLeft, [In] double dMarginTop, [In] double dMarginRight, [In] double dMarginBottom);
        [DispId(0xae), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetCancelFlag([In] bool bCancel);
        /// <summary>
        /// The embedded-file calls are split into 0xb0 to 0xb3 (176 to 179) and 0xda to 0xdb (218
        /// to 219), with AddEmbeddedFile alone at 0x6b (107).
        /// </summary>
        [DispId(0xb0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenEmbeddedFile([In] short index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb1)]
        int SaveEmbeddedFile([In] short index, [In, MarshalAs(UnmanagedType.BStr)] string filepath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb2)]
        int DeleteEmbeddedFile([In] short index);
        [DispId(0xb3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetEmbeddedFileInfo([In] short index, [In, MarshalAs(UnmanagedType.Interface)] SPEmbeddedFileInfo info);
        /// <summary>
        /// 180 is 0xb4; RemovePdfaAttribute takes nothing, while the PdfA saves sit at 0xd6 (214),
        /// 0xdf (223), 0x103 (259) and 260.
        /// </summary>
        [DispId(180), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemovePdfaAttribute();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xb5)]
        int GetSelectMode(out int mode);
        /// <summary>
        /// 0xb7 and 0xb8 (183, 184) pair the annotation count with the per-index read;
        /// AddAnnotation is at 0xbd (189).
        /// </summary>
        [DispId(0xb7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAnnotationNum([In] int Page, out short num);
        [DispId(0xb8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAnnotationInfo([In] int Page, [In] short index, [MarshalAs(UnmanagedType.Interface)] out SPAnnotationInfo info);
        /// <summary>
        /// 0xba and 0xbb (186, 187) place FindStringResult next to SetTextHighlight, which takes
        /// the SPTextPosition it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xba)]
        int FindStringResult([In, MarshalAs(UnmanagedType.BStr)] string findText, [In] bool bSearchDown, [In] bool bCaseSensitive, [In] bool bWholeWord, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbb)]
        int SetTextHighlight([In, MarshalAs(UnmanagedType.Interface)] SPTextPosition result, [In] bool bHighlight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbd)]
        int AddAnnotation([In, MarshalAs(UnmanagedType.Interface)] SPAnnotationInfo info);
        /// <summary>
        /// 0xbf and 0xc0 are 191 and 192. The returned interface pointer becomes a runtime-callable
        /// wrapper, and a null pointer becomes null.
        /// </summary>
        [DispId(0xbf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        SPCertInfoCollection EnumCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc0)] [return: MarshalAs(UnmanagedType.Interface)]
        SPCertInfoCollection SearchCert([In, MarshalAs(UnmanagedType.BStr)] string StorName, [In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Email, [In] short chkflg, [In] short CRLMode, [In] short keyusage);
        /// <summary>
        /// 0xc1 is 193, next to the certificate searches rather than to AddSignature at 0x7a (122).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc1)]
        int AddSignatureCertInStore([In, MarshalAs(UnmanagedType.Interface)] SPSignatureCertInStore sig);
        [DispId(0xc3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobPrintEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] SPPrint Print, out int pages);
        [DispId(0xc4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobPrintBlankPage([In, MarshalAs(UnmanagedType.Interface)] SPPage Page);
        [DispId(0xc5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int JobEjectPage([In] int range);
        /// <summary>
        /// 0xc7 to 0xcc (199 to 204) run from AddPdfEx to SaveOverWrite, with InsertWatermark
        /// written as 200.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc7)]
        int AddPdfEx([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.Interface)] SPOutlineItem item);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(200)]
        int InsertWatermark([In, MarshalAs(UnmanagedType.Interface)] SPWatermarkInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        int GetPdfInformation([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out SPPdfInfo pdfInfo);
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveWhiteBackground([In] int startPage, [In] int endPage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)]
        int SaveAsStream([In, Out, MarshalAs(UnmanagedType.Struct)] ref object buff, [In, Out] ref uint size, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcc)]
        int SaveOverWrite([In] int option);
        /// <summary>
        /// 210 is 0xd2; format is a short, sent as a signed 2-byte value.
        /// </summary>
        [DispId(210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2ImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] short format);
        /// <summary>
        /// 0xd6 is 214; color and option are ints, and a level argument appears only in
        /// SaveAsPdfAEx at 0x103 (259).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd6)]
        int SaveAsPdfA([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd8)]
        int SetInitialPrintInfo([In, MarshalAs(UnmanagedType.Interface)] SPInitialPrint initprint);
        [DispId(0xda), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetEmbeddedFileInfo([In] short index, [MarshalAs(UnmanagedType.Interface)] out SPEmbeddedFileInfo info);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdb)]
        int GetEmbeddedFileNum(out short num);
        /// <summary>
        /// 220 is 0xdc, followed by 0xdd (221) for the stream form; both take the rectangle as four
        /// ints after the path or the format.
        /// </summary>
        [DispId(220), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2ImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2ImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] short format, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        /// <summary>
        /// 0xdf is 223; buff and size are out only, so the caller passes no buffer and receives a
        /// new VARIANT and a length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xdf)]
        int SaveAsStreamPdfA([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option);
        /// <summary>
        /// 0xe1 to 0xe5 (225 to 229) hold ImportXml, EmBoldenPrintText, UseSubstitutionFile,
        /// SetPeriodPDF and CancelPrint, with ResizePage at 230 and RemoveBlankPage at 0xe7 (231).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe1)]
        int ImportXml([In, MarshalAs(UnmanagedType.BStr)] string cstrDataFilePath);
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EmBoldenPrintText([In] short strength);
        [DispId(0xe3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int UseSubstitutionFile([In] bool bUse);
        [DispId(0xe4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPeriodPDF([MarshalAs(UnmanagedType.BStr)] string strPdfPath, short num, short year, short month, short day, bool updateMirror);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe5)]
        int CancelPrint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(230)]
        int ResizePage([In] int startPage, [In] int endPage, [In] double width, [In] double height);
        [DispId(0xe7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveBlankPage();
        /// <summary>
        /// 0xeb and 0xec (235, 236) keep the cache enable and release calls together.
        /// </summary>
        [DispId(0xeb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int EnablePageContentsCache([In] bool enable);
        [DispId(0xec), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ReleasePageContentsCache([In] int Page);
        /// <summary>
        /// 0xed to 240 (237 to 240) hold the four Jpeg forms: file, file with rectangle, stream,
        /// and stream with rectangle.
        /// </summary>
        [DispId(0xed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImage([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality);
        [DispId(0xee), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImageRect([In, MarshalAs(UnmanagedType.BStr)] string saveStr, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xef)]
        int Pdf2JpegImageStream(out byte[] image, [In] int nPage, [In] float mag, [In] int quality);
        [DispId(240), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Pdf2JpegImageStreamRect(out byte[] image, [In] int nPage, [In] float mag, [In] int quality, [In] int orignX, [In] int orignY, [In] int rectWidth, [In] int rectHeight);
        /// <summary>
        /// 0xf3 to 0xf6 (243 to 246) hold GetVersion, GetDeveloperExtensions and the page-label get
        /// and set.
        /// </summary>
        [DispId(0xf3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetVersion(out int major, out int minor, out int build, out int revision);
        [DispId(0xf4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDeveloperExtensions([MarshalAs(UnmanagedType.BStr)] out string developerName, out int baseVersion, out int extendsLv);
        [DispId(0xf5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPageLabelsInfo([MarshalAs(UnmanagedType.Interface)] out SPPageLabelsInfo info);
        [DispId(0xf6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPageLabelsInfo([In, MarshalAs(UnmanagedType.Interface)] SPPageLabelsInfo info);
        /// <summary>
        /// 0xf9 and 250 (249, 250) are the layer get and set; RemoveLayer is at 330 (0x14a).
        /// </summary>
        [DispId(0xf9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetLayerInfo([MarshalAs(UnmanagedType.Interface)] out SPLayerInfo layerInfo, [In] short getType);
        [DispId(250), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetLayerInfo([In, MarshalAs(UnmanagedType.Interface)] SPLayerInfo layerInfo, [In] short setType);
        /// <summary>
        /// 0xfb and 0xfc are 251 and 252; area is a uint, sent as VT_UI4.
        /// </summary>
        [DispId(0xfb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxCachePageArea(out uint area);
        [DispId(0xfc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetMaxCachePageArea([In] uint area);
        /// <summary>
        /// 0xfd and 0xfe (253, 254) hold the printer color mode read and the color convert file
        /// setter.
        /// </summary>
        [DispId(0xfd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetPrinterColorMode([In, MarshalAs(UnmanagedType.BStr)] string printerName, out int ColorMode);
        [DispId(0xfe), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetPrintColorConvertFile([In, MarshalAs(UnmanagedType.BStr)] string filepath);
        /// <summary>
        /// 0x100 is 256; GetDestination, SetSignArea and GetSignArea take 0x100 to 0x102 (256 to
        /// 258).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100)]
        int GetDestination([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In, MarshalAs(UnmanagedType.BStr)] string destString, [MarshalAs(UnmanagedType.Interface)] out SPDestination destination);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        int SetSignArea([In] int Page, [In] bool allowOutOfArea, [In] double startX, [In] double startY, [In] double endX, [In] double endY);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x102)]
        int GetSignArea([In] int Page, out bool allowOutOfArea, out double startX, out double startY, out double endX, out double endY);
        /// <summary>
        /// 0x103 and 260 (259, 260) are the PdfA saves that take a level argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        int SaveAsPdfAEx([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfaLevel);
        [DispId(260), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsStreamPdfAEx([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfaLevel);
        /// <summary>
        /// 0x105 to 0x107 (261 to 263) keep BeginModify, EndModify and CancelModify together.
        /// </summary>
        [DispId(0x105), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int BeginModify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x106)]
        int EndModify();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x107)]
        int CancelModify();
        /// <summary>
        /// 0x108 and 0x109 (264, 265) pair adding a timestamp with verifying one.
        /// </summary>
        [DispId(0x108), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPTimestamp TimstampParams);
        [DispId(0x109), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int VerifyTimestamp([In, MarshalAs(UnmanagedType.Interface)] SPVerifyTimestamp VerifyTimestampParams, out int status, [MarshalAs(UnmanagedType.Interface)] out SPSignatureStatusCollection StatusCollection);
        /// <summary>
        /// 0x10a to 0x11c (266 to 284) are mostly ink-named calls, broken by IsInstalledPlugin at
        /// 0x119 (281).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10a)]
        int InkGetData([In] int dataType, [MarshalAs(UnmanagedType.Interface)] out SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10b)]
        int InkDataInsert([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10c)]
        int InkInputStart([In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10d)]
        int InkInputEnd();
        /// <summary>
        /// 270 is 0x10e, a decimal literal in the middle of hex ones.
        /// </summary>
        [DispId(270), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputRefresh();
        [DispId(0x10f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputUndo();
        [DispId(0x110), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputRedo();
        [DispId(0x111), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputEnableUndo(out bool Enabled);
        [DispId(0x112), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputEnableRedo(out bool Enabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x113)]
        int InkInputGetRecognizedText([MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x114)]
        int IsInstalledInkPlugin(out bool installed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x115)]
        int ExtractInkData([MarshalAs(UnmanagedType.Interface)] out SPInkData inkData, [MarshalAs(UnmanagedType.BStr)] out string fieldName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x116)]
        int SetExtractInkCondition([In] int intPage, [In] int extractType);
        [DispId(0x117), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputToTextForm([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [DispId(280), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InsertTextFormData([In, MarshalAs(UnmanagedType.BStr)] string fieldName, [In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x119)]
        int IsInstalledPlugin([In] int pluginKind, out bool installed);
        [DispId(0x11a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCurrentInkTextForm([MarshalAs(UnmanagedType.BStr)] out string fieldName);
        [DispId(0x11b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkGetPenCount(out int penCount);
        [DispId(0x11c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkGetPenTabletInfo([In] int penIndex, [MarshalAs(UnmanagedType.BStr)] out string Name, out ushort capabilities);
        /// <summary>
        /// 0x11d to 0x11f (285 to 287) are three members that return a BSTR directly, each taking a
        /// ushort format; SaveAsString also takes an option and an encoding.
        /// </summary>
        [DispId(0x11d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersionString([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11e)] [return: MarshalAs(UnmanagedType.BStr)]
        string SaveAsString([In] ushort option, [In] ushort encoding, [In] ushort format);
        [DispId(0x11f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string CheckRequiredFormField([In] ushort format);
        /// <summary>
        /// 288 is 0x120; SetInkFormMode takes a bool and an SPInkFormModeInfo.
        /// </summary>
        [DispId(288), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetInkFormMode([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkFormModeInfo formModeInfo);
        [DispId(0x121), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ClearFormField([In, MarshalAs(UnmanagedType.BStr)] string fieldName);
        /// <summary>
        /// 290 is 0x122, written in decimal between 0x121 and 0x123.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(290)]
        int InkEnableToAllTextForm([In] bool enable, [In, MarshalAs(UnmanagedType.Interface)] SPInkInputInfo inputInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x123)]
        int InsertAllTextFormData([In, MarshalAs(UnmanagedType.Interface)] SPInkData inkData);
        /// <summary>
        /// 0x124 and 0x125 are 292 and 293.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x124)]
        int AddChoiceFormField([In, MarshalAs(UnmanagedType.Interface)] SPChoiceForm FormData);
        [DispId(0x125), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetInkDecryptPassword([In, MarshalAs(UnmanagedType.BStr)] string password, [In] bool bRetryEnd);
        /// <summary>
        /// 0x134 and 0x135 (308, 309) are declared before FindMyNumberString at 0x129 (297); the
        /// out-of-order listing has no effect, since dispatch looks up the number, not the
        /// position.
        /// </summary>
        [DispId(0x134), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetAntiAliasMode([In] short targetType, [In] short antiAliasMode, [In] short qualityLevel);
        [DispId(0x135), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAntiAliasMode([In] short targetType, [In] short antiAliasMode, out short qualityLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x129)]
        int FindMyNumberString([In, MarshalAs(UnmanagedType.Interface)] SPMyNumberInfo myNumberInfo, out int resultCount, [MarshalAs(UnmanagedType.Interface)] out SPTextPosition result);
        /// <summary>
        /// 300 is 0x12c; ImportAnnotation and ExportAnnotation, at 0x12d (301), take the same path
        /// and short format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)]
        int ImportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        [DispId(0x12d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ExportAnnotation([In, MarshalAs(UnmanagedType.BStr)] string annotInfoPath, [In] short format);
        /// <summary>
        /// 0x12e and 0x12f (302, 303) are the open calls that take an SPInitialView last.
        /// </summary>
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenWithInitialViewInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12f)]
        int OpenStreamWithInitialViewInfo([In, MarshalAs(UnmanagedType.Struct)] ref object pdf, [In] uint size, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.Interface)] SPInitialView initview);
        /// <summary>
        /// 0x131 to 0x133 (305 to 307) hold SaveAsImagePDFEx, GetTextHeight and GetFormFieldInfo.
        /// </summary>
        [DispId(0x131), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SaveAsImagePDFEx([In, MarshalAs(UnmanagedType.Interface)] SPSaveImagePDFParam saveImagePDFParam);
        [DispId(0x132), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetTextHeight([In, MarshalAs(UnmanagedType.BStr)] string bstrFontName, [In] double dFontSize, out double dHeight);
        [DispId(0x133), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFormFieldInfo([In] int Page, [MarshalAs(UnmanagedType.BStr)] out string formFieldInfo);
        /// <summary>
        /// 0x136 and 0x137 are 310 and 311.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x136)]
        int AddButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPButtonForm FormData);
        [DispId(0x137), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetInputXmlString([In] ushort format);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x139)]
        int setTimeLimit([In, MarshalAs(UnmanagedType.BStr)] string strPdfId, [In, MarshalAs(UnmanagedType.BStr)] string strPdfPath, [In, MarshalAs(UnmanagedType.BStr)] string strEncryptKey);
        /// <summary>
        /// 0x13a and 0x13b (314, 315) hold GetFormFieldXML2 and GetPageRotate.
        /// </summary>
        [DispId(0x13a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetFormFieldXML2([In] int nPage, [In] bool bNotXfa, [MarshalAs(UnmanagedType.BStr)] out string InputFormInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13b)]
        int GetPageRotate([In] int nPage, out int rotate);
        /// <summary>
        /// 0x13d and 0x13e (317, 318) are the PdfX saves, to a file and to a stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13d)]
        int SaveAsPdfX([In, MarshalAs(UnmanagedType.BStr)] string strSaveFileName, [In] int color, [In] int option, [In] int pdfxLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13e)]
        int SaveAsStreamPdfX([MarshalAs(UnmanagedType.Struct)] out object buff, out uint size, [In] int color, [In] int option, [In] int pdfxLevel);
        /// <summary>
        /// 0x13f is 319, and 320 (0x140) follows in decimal.
        /// </summary>
        [DispId(0x13f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int CreateOnlineTimerPDF([In, MarshalAs(UnmanagedType.Interface)] SPOnlineTimerInfo info);
        [DispId(320), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string InkInputGetRecognizedString([In] ushort format);
        /// <summary>
        /// 0x141 and 0x142 are 321 and 322.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x141)]
        int ImportXmlData([In, MarshalAs(UnmanagedType.BStr)] string xmlData);
        [DispId(0x142), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int TestOnlineTimerOpen([In, MarshalAs(UnmanagedType.BStr)] string bstrOpenFileName, [In, MarshalAs(UnmanagedType.BStr)] string pass, [In] int openMode, [In, MarshalAs(UnmanagedType.BStr)] string decryptKey);
        /// <summary>
        /// 0x144 to 0x146 (324 to 326) hold GetSigStatusEx, AddVerifyInformation and
        /// AddPushButtonFormField.
        /// </summary>
        [DispId(0x144), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSigStatusEx([In] int index, [In, MarshalAs(UnmanagedType.Interface)] SPSignatureVerifyPreference verificationPreference, [MarshalAs(UnmanagedType.Interface)] out SPSignatureVerifyStatus status);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x145)]
        int AddVerifyInformation([In] short index);
        [DispId(0x146), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddPushButtonFormField([In, MarshalAs(UnmanagedType.Interface)] SPPushButtonForm FormData);
        /// <summary>
        /// 0x148 and 0x149 (328, 329) hold the text and string forms of the alternate-recognition
        /// read.
        /// </summary>
        [DispId(0x148), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int InkInputGetRecognizedAlternateText([In] int alternateIndex, [MarshalAs(UnmanagedType.BStr)] out string recognizedText);
        [DispId(0x149), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string InkInputGetRecognizedAlternateString([In] ushort format, [In] int alternateIndex);
        /// <summary>
        /// 330 is 0x14a.
        /// </summary>
        [DispId(330), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RemoveLayer([In, MarshalAs(UnmanagedType.BStr)] string layerName, [In] int layerState);
        /// <summary>
        /// 0x14b is 331. Here hDC is [In, Out], so a call through this interface sends the caller's
        /// int and copies the control's value back into the variable.
        /// </summary>
        [DispId(0x14b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetJobDC([In, Out] ref int hDC);
        /// <summary>
        /// 0x14c is 332; the returned interface pointer becomes a runtime-callable wrapper, or
        /// null.
        /// </summary>
        [DispId(0x14c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        SPInkData InkGetDataObject([In] int dataType);
        /// <summary>
        /// 0x14e and 0x14f are 334 and 335.
        /// </summary>
        [DispId(0x14e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int MoveSelectedAnnotation([In] int order);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x14f)]
        int GetFocusInfo([MarshalAs(UnmanagedType.Interface)] out SPFocusInfo info);
        /// <summary>
        /// 0x150 to 0x152 (336 to 338) close the interface with the custom-property calls. 338 is
        /// the highest id here, but a new member needs the number the native control actually
        /// assigns, not merely the next free one.
        /// </summary>
        [DispId(0x150), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCustomProperties([In] int mode, [MarshalAs(UnmanagedType.Interface)] out SPCustomProperties customProp);
        [DispId(0x151), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x152)]
        int DeleteCustomProperty([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
