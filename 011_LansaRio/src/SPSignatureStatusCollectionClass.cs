/*
 * Declares a creatable COM collection whose members all run in the unmanaged object named by the
 * Guid. Add and Remove take VARIANT arguments, so the component, not the compiler, decides which
 * item, key and index types it accepts, whereas ItemByIndex is typed to an int.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("EE869612-52D3-4E84-8A85-F445AFE26D59")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class SPSignatureStatusCollectionClass : ISPSignatureStatusCollection, SPSignatureStatusCollection, IEnumerable
	{
		/// <summary>
		/// vKey carries the Optional attribute, so C# callers may leave it out and interop then
		/// passes a missing value in its place.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Add([In, MarshalAs(UnmanagedType.Struct)] object vItem, [In][Optional, MarshalAs(UnmanagedType.Struct)] object vKey);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object vIndex);
		
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern SPSignatureStatus ItemByIndex([In] int index);

		/// <summary>
		/// DispId -4 lets foreach obtain the enumerator through the custom marshaler, and
		/// FRestricted keeps the member hidden from scripting browsers.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}
