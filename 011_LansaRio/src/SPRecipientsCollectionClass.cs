/*
 * Declares a managed COM class for a collection: the runtime creates the unmanaged object named by
 * the Guid attribute and forwards every extern member to it, so no logic runs in managed code.
 * Items are reached either by an integer position or by an issuer and serial-number pair, and
 * foreach works through the marshaled enumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	/// <summary>
	/// ClassInterfaceType.None means callers reach the object only through its implemented
	/// interfaces, and FCanCreate marks it as creatable with new.
	/// </summary>
	[Guid("051A03E0-CBEF-476A-A97F-0DA1AAD96817")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class SPRecipientsCollectionClass : ISPRecipientsCollection, SPRecipientsCollection, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM new-enumerator slot; the custom marshaler wraps the
		/// returned IEnumVARIANT as an IEnumerator, which is what makes IEnumerable and foreach
		/// work.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] SPRecipient newRecipient);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern SPRecipient ItemByIndex([In] int index);

		/// <summary>
		/// Issuer and SerialNumber cross as VARIANTs, so the accepted value types are checked by
		/// the COM component, not by the compiler.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern SPRecipient ItemByIssuerSerialNumber(
			[MarshalAs(UnmanagedType.Struct)][In] object Issuer,
			[MarshalAs(UnmanagedType.Struct)][In] object SerialNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void RemoveByIndex([In] int index);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveByIssuerSerialNumber(
			[MarshalAs(UnmanagedType.Struct)][In] object Issuer,
			[MarshalAs(UnmanagedType.Struct)][In] object SerialNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void RemoveAll();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateByIndex([In] int index, [In][MarshalAs(UnmanagedType.Interface)] SPRecipient modRecipient);
	}
}
