/*
 * Receives the callbacks of one COM advise and forwards each to the delegate stored for that
 * event. The event provider creates one helper per added handler and fills one delegate field, so
 * for a given helper the other eight callbacks find null and return without effect. The cookie
 * field keeps the value Advise returned so the provider can later unadvise this helper.
 */
namespace CBMLib
{
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class _DCBMEvents_SinkHelper : _DCBMEvents
{
  /// <summary>
  /// Forwards both integers unchanged to the handler; an exception from the handler propagates to
  /// whoever made the callback.
  /// </summary>
  public void OnStart(int a, int b) 
  {
    if(this.m_OnStartDelegate != null)
    {
      this.m_OnStartDelegate(a, b);
      return;
    }
  }
  public void OnStop(int a, int b) 
  {
    if(this.m_OnStopDelegate != null)
    {
      this.m_OnStopDelegate(a, b);
      return;
    }
  }
  public void OnError(int a, int b) 
  {
    if(this.m_OnErrorDelegate != null)
    {
      this.m_OnErrorDelegate(a, b);
      return;
    }
  }
  public void OnProgStart(int a, int b) 
  {
    if(this.m_OnProgStartDelegate != null)
    {
      this.m_OnProgStartDelegate(a, b);
      return;
    }
  }
  public void OnProgStop(int a, int b) 
  {
    if(this.m_OnProgStopDelegate != null)
    {
      this.m_OnProgStopDelegate(a, b);
      return;
    }
  }
  public void OnRackChanged(int a, int b) 
  {
    if(this.m_OnRackChangedDelegate != null)
    {
      this.m_OnRackChangedDelegate(a, b);
      return;
    }
  }
  public void OnCommError(int a, int b) 
  {
    if(this.m_OnCommErrorDelegate != null)
    {
      this.m_OnCommErrorDelegate(a, b);
      return;
    }
  }
  public void OnDebug(int a, int b) 
  {
    if(this.m_OnDebugDelegate != null)
    {
      this.m_OnDebugDelegate(a, b);
      return;
    }
  }
  public void OnUnexpectedStop(int a, int b) 
  {
    if(this.m_OnUnexpectedStopDelegate != null)
    {
      this.m_OnUnexpectedStopDelegate(a, b);
      return;
    }
  }
  /// <summary>
  /// Everything starts cleared; the provider assigns the cookie and one delegate after Advise
  /// returns.
  /// </summary>
  internal _DCBMEvents_SinkHelper()
  {
    this.m_dwCookie = 0;
    this.m_OnStartDelegate = null;
    this.m_OnStopDelegate = null;
    this.m_OnErrorDelegate = null;
    this.m_OnProgStartDelegate = null;
    this.m_OnProgStopDelegate = null;
    this.m_OnRackChangedDelegate = null;
    this.m_OnCommErrorDelegate = null;
    this.m_OnDebugDelegate = null;
    this.m_OnUnexpectedStopDelegate = null;
  }
  /// <summary>
  /// Public so the provider can set and compare them directly; at most one of these fields is
  /// non-null per helper.
  /// </summary>
  public _DCBMEvents_OnStartEventHandler m_OnStartDelegate;
  public _DCBMEvents_OnStopEventHandler m_OnStopDelegate;
  public _DCBMEvents_OnErrorEventHandler m_OnErrorDelegate;
  public _DCBMEvents_OnProgStartEventHandler m_OnProgStartDelegate;
  public _DCBMEvents_OnProgStopEventHandler m_OnProgStopDelegate;
  public _DCBMEvents_OnRackChangedEventHandler m_OnRackChangedDelegate;
  public _DCBMEvents_OnCommErrorEventHandler m_OnCommErrorDelegate;
  public _DCBMEvents_OnDebugEventHandler m_OnDebugDelegate;
  public _DCBMEvents_OnUnexpectedStopEventHandler m_OnUnexpectedStopDelegate;
  /// <summary>
  /// Zero until the provider stores the cookie from Advise.
  /// </summary>
  public int m_dwCookie;
}
}
