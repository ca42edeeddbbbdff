/*
 * Declares a creatable COM collection whose add, remove, indexed lookup and enumeration calls all
 * go to the unmanaged object named by the Guid. MethodCodeType.Runtime marks each body as supplied
 * by the runtime.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[Guid("35ED4F1D-A189-468D-9ECE-1ED3F9A3FCFC")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class SPSelectItemCollectionClass : ISPSelectItemCollection, SPSelectItemCollection, IEnumerable
	{
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] SPSelectItem item);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Remove([In] int index);
		
		/// <summary>
		/// The index range and base are whatever the COM component uses; any failing result it
		/// returns is raised as an exception by the interop layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern SPSelectItem ItemByIndex([In] int index);
		
		/// <summary>
		/// FRestricted hides this member from late-bound browsers and scripts, while DispId -4
		/// still lets foreach obtain the enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
