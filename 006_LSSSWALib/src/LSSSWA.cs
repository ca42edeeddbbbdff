/*
 * Declares the COM interop types for a native dispatch component: the creatable class LSSSWAClass,
 * its dispatch interface _DLSSSWA, and the coclass interface LSSSWA, which lets C# code write `new
 * LSSSWA()` and get an LSSSWAClass. None of the members has a managed body, so every call is
 * routed by the runtime's COM interop to the registered native object. The methods cover
 * connecting and disconnecting, license lookups by string ID or integer, indexed lookups that
 * return several values through ref parameters, and remaining-days queries. Events are declared
 * through _DLSSSWAEvents, and _DLSSSWAEvents_SinkHelper implements that interface.
 */
namespace LSSSWALib
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Event sink class; ClassInterfaceType.None stops the runtime from generating a class
	/// interface, so COM clients see only the _DLSSSWAEvents interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DLSSSWAEvents_SinkHelper : _DLSSSWAEvents
	{
		/// <summary>
		/// Public connection cookie field; it is 0 after construction, and nothing in this class
		/// sets it to another value.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _DLSSSWAEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
	/// <summary>
	/// ComImport with a Guid means constructing this class makes the runtime create the registered
	/// native object with that CLSID. ComSourceInterfaces takes a null-separated list of event
	/// interfaces, and the double null ends the list.
	/// </summary>
	[ComImport, TypeLibType((short)34), ClassInterface((short)0), Guid("AC19222F-7633-4046-AB49-C8027F9A1033"), ComSourceInterfaces("LSSSWALib._DLSSSWAEvents\0\0")]
	public class LSSSWAClass : _DLSSSWA, LSSSWA, _DLSSSWAEvents_Event
	{
		/// <summary>
		/// InternalCall with no body means the runtime supplies the call; PreserveSig keeps the
		/// signature exactly as declared.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern bool IsConnected();
		/// <summary>
		/// MarshalAs(Error) hands the native status code back as a plain int, so the caller must
		/// check the returned value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Error)]
		[DispId(3)]
		public virtual extern int Connect([In] int lPeriod);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Disconnect();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern int CheckLicense([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [In] int lMode);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern bool GetSerialNumber([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrSerialNumber);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern bool GetLicenseName([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLicenseName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern int Check([In] int lLicense, [In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern int GetCount([In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern int Get([In] int lIndex, [In, Out] ref int plLicense, [In, Out] ref int plCount, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern int GetInstrumentTypeCount([In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern int GetInstrumentType([In] int lIndex, [In, Out] ref int plType, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrTypeName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern int GetSerialNumber2([In] int lLicense, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrSerialNumber, [In, Out] ref int plRetVal);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern int IsUnknownLicense([In, Out] ref bool pbCheck);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern int GetRemainingDays([In] int lLiceseForm, [In, Out] ref int plDays, [In, Out] ref int plState);
	}
	/// <summary>
	/// InterfaceType 2 makes this a pure dispatch interface, so calls are bound by the DispId
	/// values rather than by member order. Each DispId must match the native object and stay the
	/// same as the one on the matching LSSSWAClass method.
	/// </summary>
	[ComImport, TypeLibType((short)0x1010), Guid("73433A14-0261-48F7-AB64-364200299BD9"), InterfaceType((short)2)]
	public interface _DLSSSWA
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		bool IsConnected();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Error)]
		[DispId(3)]
		int Connect([In] int lPeriod);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Disconnect();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		int CheckLicense([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [In] int lMode);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool GetSerialNumber([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrSerialNumber);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool GetLicenseName([MarshalAs(UnmanagedType.BStr), In] string pszLicenseID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLicenseName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		int Check([In] int lLicense, [In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		int GetCount([In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		int Get([In] int lIndex, [In, Out] ref int plLicense, [In, Out] ref int plCount, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		int GetInstrumentTypeCount([In, Out] ref int plCount);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		int GetInstrumentType([In] int lIndex, [In, Out] ref int plType, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrTypeName);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		int GetSerialNumber2([In] int lLicense, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrSerialNumber, [In, Out] ref int plRetVal);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		int IsUnknownLicense([In, Out] ref bool pbCheck);
		/// <summary>
		/// Both plDays and plState come back through ref parameters, and the int return value
		/// carries the call's status.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		int GetRemainingDays([In] int lLiceseForm, [In, Out] ref int plDays, [In, Out] ref int plState);
	}
	/// <summary>
	/// Coclass interface: `new LSSSWA()` creates LSSSWAClass. It carries the GUID of _DLSSSWA, the
	/// class's default interface.
	/// </summary>
	[ComImport, Guid("73433A14-0261-48F7-AB64-364200299BD9"), CoClass(typeof(LSSSWAClass))]
	public interface LSSSWA : _DLSSSWA, _DLSSSWAEvents_Event
	{
	}
}
