/*
 * Wraps a creatable COM object for PDF file work; the runtime creates it from the Guid and
 * forwards each extern call by DispId. Every method except PutProperty marshals its int result as
 * an HRESULT value, so the caller reads the code directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyvaTo
{
    /// <summary>
    /// No class interface is generated, so members are reached through IPDFFile and pdfFile.
    /// </summary>
    [Guid("DE262011-2B12-49B3-A36C-E84B45CE7015")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class pdfFileClass : IPDFFile, pdfFile
    {
        /// <summary>
        /// Both paths go across as BSTRs and the object's HRESULT comes back as the int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int PrintExecute([In] [MarshalAs(UnmanagedType.BStr)] string inFile, [In] [MarshalAs(UnmanagedType.BStr)] string outFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int TextOutTransparent([In] [MarshalAs(UnmanagedType.BStr)] string InsertString, [In] int page, [In] int x, [In] int y);

        /// <summary>
        /// Open and Close each return their own status code, which should be checked separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Open([In] [MarshalAs(UnmanagedType.BStr)] string pdfFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Close();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Init([In] [MarshalAs(UnmanagedType.BStr)] string setPrinterName);

        /// <summary>
        /// The short flags and the int authority_param go across unchanged next to the two BSTR
        /// passwords.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetSecurity([In] short security, [In] short user_password, [In] [MarshalAs(UnmanagedType.BStr)] string user_password_str, [In] short master_password, [In] [MarshalAs(UnmanagedType.BStr)] string master_password_str, [In] short encrypt_level, [In] int authority_param);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Print([In] [MarshalAs(UnmanagedType.BStr)] string outFile);

        /// <summary>
        /// Dispatch ids jump from 7 to 9 here, so the id is kept exactly; PutProperty takes its int
        /// by reference and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void PutProperty([In] ref int pVal);
    }
}
