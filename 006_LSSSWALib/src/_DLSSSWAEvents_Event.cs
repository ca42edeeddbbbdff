namespace LSSSWALib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The .NET side of _DLSSSWAEvents, made by _DLSSSWAEvents_EventProvider; like the source
	/// interface it has no event.
	/// </summary>
	[ComEventInterface(typeof(_DLSSSWAEvents), typeof(_DLSSSWAEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _DLSSSWAEvents_Event
	{
	}
}
