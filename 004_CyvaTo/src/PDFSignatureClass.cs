/*
 * Wraps a creatable COM signing object: the runtime builds the unmanaged instance from the Guid
 * and forwards each extern call to it by DispId, passing strings as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyvaTo
{
    /// <summary>
    /// ClassInterfaceType.None exposes no class interface of its own, so callers reach these
    /// members through IPDFSignature and PDFSignature.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("DA67DD70-BB19-4057-ABD4-946590149FC3")]
    [ComImport]
    public class PDFSignatureClass : IPDFSignature, PDFSignature
    {
        /// <summary>
        /// All nineteen arguments are input-only and nothing is returned, so a failing HRESULT from
        /// the object shows up as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddSignature([MarshalAs(UnmanagedType.BStr)] [In] string inFile, [In] int page, [In] short sig_save_password, [MarshalAs(UnmanagedType.BStr)] [In] string sig_password, [In] int sig_pwd_size, [MarshalAs(UnmanagedType.BStr)] [In] string sig_cert_file, [In] short sig_graphic, [MarshalAs(UnmanagedType.BStr)] [In] string sig_graphic_file, [In] int sig_text_flag, [In] short sig_position, [In] short loc_origin, [In] int loc_vertical, [In] int loc_horizontal, [In] int loc_width, [In] int loc_height, [In] short loc_unit, [MarshalAs(UnmanagedType.BStr)] [In] string sig_title, [MarshalAs(UnmanagedType.BStr)] [In] string sig_reason, [MarshalAs(UnmanagedType.BStr)] [In] string sig_location);

        /// <summary>
        /// Seven input-only arguments go to DispId 2; the call returns nothing to check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void MakeCertificate([MarshalAs(UnmanagedType.BStr)] [In] string userName, [MarshalAs(UnmanagedType.BStr)] [In] string userOrg, [MarshalAs(UnmanagedType.BStr)] [In] string userOrgUnit, [In] short userCountryIndex, [MarshalAs(UnmanagedType.BStr)] [In] string userPassword, [In] int term, [MarshalAs(UnmanagedType.BStr)] [In] string outFile);
    }
}
