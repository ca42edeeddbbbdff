/*
 * Declares a creatable COM class whose methods, all forwarded to the unmanaged object named by the
 * Guid, load strokes in bulk through SetStrokes, build them point by point with Add and AddEnd,
 * and read them back as data or as recognized text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LansaRio
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("78DF64F8-260F-483B-B36B-90072A488B8E")]
	[ComImport]
	public class SPStrokeInfoClass : ISPStrokeInfo, SPStrokeInfo
	{
		/// <summary>
		/// strokeData crosses as a VARIANT, so any array or value type compiles here and is checked
		/// only by the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetStrokes(
			[In] ushort strokeDataType, 
			[In][MarshalAs(UnmanagedType.Struct)] object strokeData, 
			[In] int strokeSize);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In] double x, [In] double y);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddEnd();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStrokes([MarshalAs(UnmanagedType.Struct)] out object strokeData);

		/// <summary>
		/// Both results are out parameters filled by the component; the text comes back as a BSTR
		/// that interop converts to a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void GetRecognizedText(
			[MarshalAs(UnmanagedType.BStr)] out string recognizedText, 
			out short status);
	}
}
