namespace LSSSWALib
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The server's source interface. It declares no event; its GUID is the one the event provider
	/// asks the connection point container for.
	/// </summary>
	[ComImport, Guid("12BA3C5B-67B3-4A02-B33F-70F5D1D54766"), InterfaceType((short)2)]
	public interface _DLSSSWAEvents
	{
	}
}
