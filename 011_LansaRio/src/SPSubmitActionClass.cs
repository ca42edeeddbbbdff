/*
 * Declares a creatable COM class whose members, all supplied by the runtime and carried out by the
 * unmanaged object named by the Guid, add, delete, clear, count and list field names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[Guid("3D3609D1-4D90-4CD4-BB66-E4010B2C1748")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class SPSubmitActionClass : ISPSubmitAction, SPSubmitAction
	{
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void AddFieldName([In, MarshalAs(UnmanagedType.BStr)] string fieldName);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void DeleteFieldName([In, MarshalAs(UnmanagedType.BStr)] string fieldName);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ClearFieldName();

		/// <summary>
		/// The count arrives in the out parameter, separately from the int return value, whose
		/// meaning the component defines.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetFieldNameCount(out int Count);

		/// <summary>
		/// The names come back as a VARIANT held in an object, so callers must cast or inspect it
		/// themselves.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetFieldNames([MarshalAs(UnmanagedType.Struct)] out object pFieldNames);
	}
}
