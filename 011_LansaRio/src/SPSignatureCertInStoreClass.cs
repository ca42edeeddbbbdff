/*
 * Declares a creatable COM class with one member, forwarded by the runtime to the unmanaged object
 * named by the Guid, which takes a certificate-info object and returns a certificate-info
 * collection built by the component.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[Guid("3A6BD039-9082-4DFA-935F-EBCD6EB64A09")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class SPSignatureCertInStoreClass : ISPSignatureCertInStore, SPSignatureCertInStore
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(15)]
		public virtual extern SPCertInfoCollection FindIssuerInSystemStore([In][MarshalAs(UnmanagedType.Interface)] SPCertInfo subject);
	}
}
