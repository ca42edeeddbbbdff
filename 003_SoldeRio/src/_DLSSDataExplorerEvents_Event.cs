namespace SoldeRio
{
    /// <summary>
    /// The .NET events of _DLSSDataExplorerEvents. Subscribing through a DALDARELDataExplorer makes
    /// the runtime create _DLSSDataExplorerEvents_EventProvider over the control, which advises one
    /// sink helper per handler.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DLSSDataExplorerEvents), typeof(_DLSSDataExplorerEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DLSSDataExplorerEvents_Event
    {
        event _DLSSDataExplorerEvents_ItemChangedEventHandler ItemChanged;
        event _DLSSDataExplorerEvents_ReturnKeyDownEventHandler ReturnKeyDown;
        event _DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler LeftButtonDoubleClick;
    }
}
