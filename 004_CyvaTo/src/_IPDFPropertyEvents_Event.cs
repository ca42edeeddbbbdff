namespace CyvaTo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET events of _IPDFPropertyEvents. Subscribing through a PDFProperty makes the runtime
    /// create _IPDFPropertyEvents_EventProvider over the component, which advises one sink helper
    /// per handler.
    /// </summary>
    [ComEventInterface(typeof(_IPDFPropertyEvents), typeof(_IPDFPropertyEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IPDFPropertyEvents_Event
    {
        event _IPDFPropertyEvents_ProcessingEventHandler Processing;
        event _IPDFPropertyEvents_ErrorEventHandler Error;
    }
}
