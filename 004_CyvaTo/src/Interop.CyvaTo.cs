/*
 * Declares the managed view of a COM component that turns printed output into PDF files. It covers
 * a property interface for printer setup, security, watermark, signature and font settings, along
 * with status queries; a file interface for opening, printing and stamping text on PDFs; a
 * registry interface; and a signature interface that signs files and makes certificates. Two
 * classes bind these interfaces to creatable COM objects, so calls go through the runtime's COM
 * marshalling. A sink helper receives the component's Processing and Error callbacks and passes
 * each one to a delegate when one is set. Names and dispatch IDs here have to match the
 * component's type library, or binding and late calls fail.
 */
namespace CyvaTo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime;


    /// <summary>
    /// TypeLibType 0x1040 is TypeLibTypeFlags.FDispatchable (0x1000) plus FDual (0x40), so callers
    /// can bind early through the vtable or late through IDispatch. For a ComImport interface, the
    /// order of declaration sets the vtable slots, so reordering, adding or removing members here
    /// moves every later call onto the wrong native method.
    /// </summary>
    [TypeLibType((short) 0x1040)]
    [Guid("27E88FDE-5CCA-4584-BE39-C7CF7D267503")]
    [ComImport]
    public interface IPDFProperty
    {
        /// <summary>
        /// Init takes a printer name as a BSTR, and the paired Reset and getHDC methods also deal
        /// with a printer device context. The component's own call-order rules, such as whether
        /// Init must come first, are not visible here, so follow the component's documented
        /// sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Init([MarshalAs(UnmanagedType.BStr)] string printerName);
        /// <summary>
        /// DispId 27 is the same value as the 0x1b used on the class, and the two must stay equal.
        /// Unlike IPDFSignature.AddSignature, this takes a sig switch and a page_specify value
        /// instead of an input file and a page. Every value is forwarded unchanged, so units,
        /// origins and flags must follow the component's own conventions.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSignature(short sig, short sig_save_password, [MarshalAs(UnmanagedType.BStr)] string sig_password, int sig_pwd_size, [MarshalAs(UnmanagedType.BStr)] string sig_cert_file, short sig_graphic, [MarshalAs(UnmanagedType.BStr)] string sig_graphic_file, int sig_text_flag, short sig_position, short loc_origin, int loc_vertical, int loc_horizontal, int loc_width, int loc_height, short loc_unit, int page_specify, [MarshalAs(UnmanagedType.BStr)] string sig_title, [MarshalAs(UnmanagedType.BStr)] string sig_reason, [MarshalAs(UnmanagedType.BStr)] string sig_location);
        /// <summary>
        /// DispId 0x1c is 28, which is the next ID after SetSignature. Text and image watermarks
        /// share a single call: every parameter is passed on each call, so fill in the fields that
        /// the chosen watermark_type does not use as well.
        /// </summary>
        [DispId(0x1c)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWaterMark(short watermark_type, [MarshalAs(UnmanagedType.BStr)] string watermark_text, [MarshalAs(UnmanagedType.BStr)] string watermark_font, short watermark_size, int watermark_color, short watermark_style, int watermark_text_angle, [MarshalAs(UnmanagedType.BStr)] string watermark_image, int watermark_image_angle, short watermark_ratio, short watermark_magnification, short watermark_position, int watermark_horizontal, int watermark_vertical, int watermark_width, int watermark_height, short watermark_unit);
        /// <summary>
        /// SetEmbedAll, AddEmbedFont and DeleteEmbedFont use the consecutive IDs 0x1d, 30 and 0x1f,
        /// and all three take font settings by name or flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void SetEmbedAll(short font_all);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void AddEmbedFont([MarshalAs(UnmanagedType.BStr)] string fontName);
        [DispId(0x1f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEmbedFont([MarshalAs(UnmanagedType.BStr)] string fontName);
        [DispId(0x20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOutputFile([MarshalAs(UnmanagedType.BStr)] string outputFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void SetPDFDocInfo([MarshalAs(UnmanagedType.BStr)] string title, [MarshalAs(UnmanagedType.BStr)] string author, [MarshalAs(UnmanagedType.BStr)] string subTitle, [MarshalAs(UnmanagedType.BStr)] string keyword);
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT. Because it is passed by ref, the
        /// component can write a new value back into the caller's variable.
        /// </summary>
        [DispId(0x26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProperty([MarshalAs(UnmanagedType.Struct)] ref object val_hdc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        void SetPaperSize(short newSize, short newHeight, short newWidth, short newMargin, short unit);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        void SetSecurity(short security, short user_password, [MarshalAs(UnmanagedType.BStr)] string user_password_str, short master_password, [MarshalAs(UnmanagedType.BStr)] string master_password_str, short encrypt_level, int authority_param);
        /// <summary>
        /// The message text comes back through the ref BSTR, so the caller reads outBuffer after
        /// the call. The status or error code passed in is the int that getStatus or getErrorStatus
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        void GetStatusMessage(int status, [MarshalAs(UnmanagedType.BStr)] ref string outBuffer);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        void GetErrorMessage(int status, [MarshalAs(UnmanagedType.BStr)] ref string outBuffer);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        void SetNoticeProcess(short noticeProcess);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        void SetNoticeError(short noticeError);
        /// <summary>
        /// getHDC, getStatus and getErrorStatus return their values only through ref ints, and the
        /// starting value the caller passes is not used as a result. The handle fits into a 32-bit
        /// int, and Reset takes an int of the same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        void getHDC(ref int lHDC);
        [DispId(0x54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset(int lHDC);
        [DispId(0x55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStatus(ref int status);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        void SetOutputPath([MarshalAs(UnmanagedType.BStr)] string outputPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        void getErrorStatus(ref int err_status);
    }

    /// <summary>
    /// This interface uses the same dual-interface flags as IPDFProperty, so the vtable-order rule
    /// applies here as well.
    /// </summary>
    [TypeLibType((short) 0x1040)]
    [Guid("F737BFB7-6A23-490B-9C33-F033ED52E53F")]
    [ComImport]
    public interface IPDFFile
    {
        /// <summary>
        /// With PreserveSig left at its default, a failing HRESULT from the component is raised as
        /// a COMException. The int that is returned is the method's own result, marshalled as a
        /// VT_ERROR status code, so callers should check both.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        int PrintExecute([In, MarshalAs(UnmanagedType.BStr)] string inFile, [MarshalAs(UnmanagedType.BStr), In] string outFile);
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int TextOutTransparent([In, MarshalAs(UnmanagedType.BStr)] string InsertString, [In] int page, [In] int x, [In] int y);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Open([MarshalAs(UnmanagedType.BStr), In] string pdfFile);
        /// <summary>
        /// Close takes no arguments and acts on whatever file the last Open call loaded on this
        /// instance.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Close();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Init([In, MarshalAs(UnmanagedType.BStr)] string setPrinterName);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetSecurity([In] short security, [In] short user_password, [MarshalAs(UnmanagedType.BStr), In] string user_password_str, [In] short master_password, [In, MarshalAs(UnmanagedType.BStr)] string master_password_str, [In] short encrypt_level, [In] int authority_param);
        /// <summary>
        /// Print takes only an output name, while PrintExecute also takes an input name, so Print
        /// relies on state already set on the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Print([In, MarshalAs(UnmanagedType.BStr)] string outFile);
        /// <summary>
        /// The ref int goes in, and because it is passed by reference the component may write a
        /// value back. DispId 8 is not declared on this interface.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutProperty([In] ref int pVal);
    }
    /// <summary>
    /// The registry interface has only Init, which takes a printer name. Its DispId 7 is separate
    /// from the DispIds used on the other interfaces.
    /// </summary>
    [TypeLibType((short) 0x1040)]
    [Guid("9F836B2D-7325-44AD-A3F2-393402B4043D")]
    [ComImport]
    public interface IPDFRegistry
    {
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.BStr)] string setPrinterName);
    }
    /// <summary>
    /// These methods work on existing files and write certificate files. Unlike the property
    /// interface, they do not change settings for a later print job.
    /// </summary>
    [TypeLibType((short) 0x1040)]
    [Guid("43B7D451-ECC3-4256-905E-C041D93CFD44")]
    [ComImport]
    public interface IPDFSignature
    {
        /// <summary>
        /// The location fields (origin, vertical, horizontal, width, height, unit) are the same as
        /// in IPDFProperty.SetSignature, but here they are applied to the one page of inFile given
        /// by page.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSignature([MarshalAs(UnmanagedType.BStr)] string inFile, int page, short sig_save_password, [MarshalAs(UnmanagedType.BStr)] string sig_password, int sig_pwd_size, [MarshalAs(UnmanagedType.BStr)] string sig_cert_file, short sig_graphic, [MarshalAs(UnmanagedType.BStr)] string sig_graphic_file, int sig_text_flag, short sig_position, short loc_origin, int loc_vertical, int loc_horizontal, int loc_width, int loc_height, short loc_unit, [MarshalAs(UnmanagedType.BStr)] string sig_title, [MarshalAs(UnmanagedType.BStr)] string sig_reason, [MarshalAs(UnmanagedType.BStr)] string sig_location);
        /// <summary>
        /// term is forwarded as an int without any check. The certificate and its password go to
        /// outFile, which sig_cert_file in the signing calls can later name.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeCertificate([MarshalAs(UnmanagedType.BStr)] string userName, [MarshalAs(UnmanagedType.BStr)] string userOrg, [MarshalAs(UnmanagedType.BStr)] string userOrgUnit, short userCountryIndex, [MarshalAs(UnmanagedType.BStr)] string userPassword, int term, [MarshalAs(UnmanagedType.BStr)] string outFile);
    }
    /// <summary>
    /// ComImport with a Guid makes `new PDFPropertyClass()` create the COM object from that CLSID.
    /// TypeLibType 2 is FCanCreate and ClassInterface 0 is ClassInterfaceType.None.
    /// ComSourceInterfaces lists the event interface in a string ending in a double null, which is
    /// the list format the attribute expects. Each extern member forwards to the same DispId on the
    /// interface.
    /// </summary>
    [TypeLibType((short) 2), Guid("DB400C40-A524-4246-BEAB-471F67FDC4FC"), ClassInterface((short) 0), ComSourceInterfaces("CyvaTo._IPDFPropertyEvents\0\0")]
    [ComImport]
    public class PDFPropertyClass : IPDFProperty, PDFProperty, _IPDFPropertyEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void AddEmbedFont([MarshalAs(UnmanagedType.BStr)] string fontName);
        [DispId(0x1f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteEmbedFont([MarshalAs(UnmanagedType.BStr)] string fontName);
        [DispId(0x4e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetErrorMessage(int status, [MarshalAs(UnmanagedType.BStr)] ref string outBuffer);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        public virtual extern void GetStatusMessage(int status, [MarshalAs(UnmanagedType.BStr)] ref string outBuffer);
        [DispId(0x57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErrorStatus(ref int err_status);
        [DispId(0x53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHDC(ref int lHDC);
        [DispId(0x55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getStatus(ref int status);
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([MarshalAs(UnmanagedType.BStr)] string printerName);
        [DispId(0x54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset(int lHDC);
        [DispId(0x20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOutputFile([MarshalAs(UnmanagedType.BStr)] string outputFile);
        [DispId(0x56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetOutputPath([MarshalAs(UnmanagedType.BStr)] string outputPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        public virtual extern void SetPaperSize(short newSize, short newHeight, short newWidth, short newMargin, short unit);
        [DispId(0x21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPDFDocInfo([MarshalAs(UnmanagedType.BStr)] string title, [MarshalAs(UnmanagedType.BStr)] string author, [MarshalAs(UnmanagedType.BStr)] string subTitle, [MarshalAs(UnmanagedType.BStr)] string keyword);
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNoticeError(short noticeError);
        [DispId(0x4f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNoticeProcess(short noticeProcess);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void SetProperty([MarshalAs(UnmanagedType.Struct)] ref object val_hdc);
        [DispId(0x3e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSecurity(short security, short user_password, [MarshalAs(UnmanagedType.BStr)] string user_password_str, short master_password, [MarshalAs(UnmanagedType.BStr)] string master_password_str, short encrypt_level, int authority_param);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void SetSignature(short sig, short sig_save_password, [MarshalAs(UnmanagedType.BStr)] string sig_password, int sig_pwd_size, [MarshalAs(UnmanagedType.BStr)] string sig_cert_file, short sig_graphic, [MarshalAs(UnmanagedType.BStr)] string sig_graphic_file, int sig_text_flag, short sig_position, short loc_origin, int loc_vertical, int loc_horizontal, int loc_width, int loc_height, short loc_unit, int page_specify, [MarshalAs(UnmanagedType.BStr)] string sig_title, [MarshalAs(UnmanagedType.BStr)] string sig_reason, [MarshalAs(UnmanagedType.BStr)] string sig_location);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void SetWaterMark(short watermark_type, [MarshalAs(UnmanagedType.BStr)] string watermark_text, [MarshalAs(UnmanagedType.BStr)] string watermark_font, short watermark_size, int watermark_color, short watermark_style, int watermark_text_angle, [MarshalAs(UnmanagedType.BStr)] string watermark_image, int watermark_image_angle, short watermark_ratio, short watermark_magnification, short watermark_position, int watermark_horizontal, int watermark_vertical, int watermark_width, int watermark_height, short watermark_unit);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern void SetEmbedAll(short font_all);
        /// <summary>
        /// Both events carry two int arguments. Their handler delegates are the types that the sink
        /// helper stores and calls.
        /// </summary>
        public virtual extern event _IPDFPropertyEvents_ProcessingEventHandler Processing;
        public virtual extern event _IPDFPropertyEvents_ErrorEventHandler Error;
    }
    /// <summary>
    /// Creatable in the same way as PDFPropertyClass. Its single Init must keep DispId 7 to match
    /// IPDFRegistry.
    /// </summary>
    [TypeLibType((short) 2), Guid("DCAD3412-37E9-4B5F-B420-0840C8B94C94"), ClassInterface((short) 0)]
    [ComImport]
    public class PDFRegistryClass : IPDFRegistry, PDFRegistry
    {
        // Methods
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([MarshalAs(UnmanagedType.BStr)] string setPrinterName);
    }

    /// <summary>
    /// This sealed, hidden sink implements the event interface that the COM object calls back.
    /// FHidden keeps it out of type-library browsing, and ClassInterfaceType.None exposes only the
    /// event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPDFPropertyEvents_SinkHelper : _IPDFPropertyEvents
    {
        // Fields
        public int m_dwCookie;
        /// <summary>
        /// This field is public so that code outside the sink can set or replace the delegate.
        /// Setting it to null stops Error callbacks from going any further.
        /// </summary>
        public _IPDFPropertyEvents_ErrorEventHandler m_ErrorDelegate;
        /// <summary>
        /// Holds the Processing handler. It follows the same null rule as m_ErrorDelegate.
        /// </summary>
        public _IPDFPropertyEvents_ProcessingEventHandler m_ProcessingDelegate;

        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create a sink. It
        /// starts with cookie zero and no delegates, so callbacks do nothing until a delegate is
        /// assigned.
        /// </summary>
        internal _IPDFPropertyEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProcessingDelegate = null;
            this.m_ErrorDelegate = null;
        }

        // Methods
        public void Error(int a, int b)
        {
            // The null check lets the component raise Error while nobody is subscribed, and the
            // callback is then dropped instead of throwing a NullReferenceException back into the
            // COM caller.
            if (this.m_ErrorDelegate != null)
            {
                this.m_ErrorDelegate(a, b);
            }
        }

        public void Processing(int a, int b)
        {
            // The same null guard as Error. For example, Processing(3, 10) with no delegate set
            // returns with no effect.
            if (this.m_ProcessingDelegate != null)
            {
                this.m_ProcessingDelegate(a, b);
            }
        }
    }
}
