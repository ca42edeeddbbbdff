namespace CBMLib
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// The .NET events of _DCBMEvents. Subscribing through a CBM makes the runtime create
  /// _DCBMEvents_EventProvider over the control, which advises one sink helper per handler.
  /// </summary>
  [ComEventInterface(typeof(_DCBMEvents), typeof(_DCBMEvents_EventProvider))]
  [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
  public interface _DCBMEvents_Event
  {
    event _DCBMEvents_OnStartEventHandler OnStart;
    event _DCBMEvents_OnStopEventHandler OnStop;
    event _DCBMEvents_OnErrorEventHandler OnError;
    event _DCBMEvents_OnProgStartEventHandler OnProgStart;
    event _DCBMEvents_OnProgStopEventHandler OnProgStop;
    event _DCBMEvents_OnRackChangedEventHandler OnRackChanged;
    event _DCBMEvents_OnCommErrorEventHandler OnCommError;
    event _DCBMEvents_OnDebugEventHandler OnDebug;
    event _DCBMEvents_OnUnexpectedStopEventHandler OnUnexpectedStop;
  }
}
