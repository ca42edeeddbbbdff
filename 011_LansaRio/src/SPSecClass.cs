/*
 * Declares a creatable COM class whose extern members all run in the unmanaged object named by the
 * Guid, with no managed bodies. Fifteen query methods each return an int and hand back a short
 * through an out parameter. A single setter, SetP, takes fifteen bools in one call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("35AEFE13-3719-46A5-B937-A1C3118D26E0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class SPSecClass : ISPSec, SPSec
	{
		/// <summary>
		/// Callers need no initial value for the out flag; how the int result and the flag are to
		/// be read is defined by the COM component, not here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern int IsAllowPrinting(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern int IsAllowModify(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern int IsAllowAssembly(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern int IsAllowCopy(out short flag);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsAllowScreenReader(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		public virtual extern int IsAllowAnnotations(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern int IsAllowFormEdit(out short flag);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsAllowFormInput(out short flag);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsAllowSignature(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern int IsAllowNewSignature(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern int IsAllowTemplate(out short flag);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsAllowFormSend(out short flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern int IsAllowAttachFile(out short flag);

		/// <summary>
		/// All fifteen arguments are positional and required, and each bool uses the default COM
		/// boolean marshaling; their meaning and order are fixed by the component, so they must be
		/// passed in exactly this order.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int SetP(
			[In] bool p1, 
			[In] bool p2, 
			[In] bool p3, 
			[In] bool p4, 
			[In] bool p5, 
			[In] bool p6, 
			[In] bool p7, 
			[In] bool p8, 
			[In] bool p9, 
			[In] bool p10, 
			[In] bool p11, 
			[In] bool p12, 
			[In] bool p13, 
			[In] bool p14, 
			[In] bool p15);

		/// <summary>
		/// Late-bound callers reach this member through DispId 28, so that number, not the method
		/// name, must match the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern int IsAllowSave(out short flag);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int IsAllowSaveAS(out short flag);
	}
}
