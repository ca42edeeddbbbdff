/*
 * Adapts a COM connection point to .NET events. Each handler added for one of the nine events gets
 * its own sink helper, which is advised on the connection point and stores the handler in that
 * event's field. On the first add, the connection point is looked up from the container given to
 * the constructor. Removing a handler unadvises the first helper holding an equal delegate;
 * removing the last one releases the connection point, so a later add looks it up again. The
 * finalizer, or Dispose which runs it, unadvises every remaining helper, and every member that
 * touches the shared fields locks on the instance.
 */
namespace CBMLib
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

internal sealed partial class _DCBMEvents_EventProvider : _DCBMEvents_Event, System.IDisposable
{
  /// <summary>
  /// Creates both pieces of subscription state at once, so m_ConnectionPoint and
  /// m_aEventSinkHelpers are set together here and cleared together on the last removal or in the
  /// finalizer. Callers only reach this under the lock and while m_ConnectionPoint is null.
  /// </summary>
  void Init()
  {
    IConnectionPoint pConPt = null;
    // Interface id of the event interface whose connection point is requested from the container.
    Guid iid = new Guid(new byte[] { 
  0x89, 0x19, 0xab, 0x83, 0xdb, 0x2f, 0x2, 0x43, 
  0xb0, 0x79, 0x4, 0x15, 0x6e, 0x2f, 0x34, 0xb6
  });
    // The ComTypes signature returns no HRESULT, so a failure here surfaces as an exception; the
    // fields are then still unset and the add that called Init does not advise.
    m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pConPt);
    this.m_ConnectionPoint = (IConnectionPoint)pConPt;
    // Created after the connection point is found, so an add either has both fields or throws
    // before touching the list.
    this.m_aEventSinkHelpers = new System.Collections.ArrayList();
  }
  /// <summary>
  /// Each call advises a new sink, so adding the same handler twice gives two helpers, two cookies
  /// and two invocations per callback.
  /// </summary>
  public void add_OnStart(_DCBMEvents_OnStartEventHandler handler)
  {
    lock(this)
    {
      // Null both before the first add and after the last handler was removed, which makes this a
      // lazy lookup that can run more than once per instance.
      if(this.m_ConnectionPoint == null)
        Init();
      // A fresh helper has every delegate null; only the OnStart field is filled below, so this
      // helper ignores the other eight callbacks.
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      // The sink is advised before its delegate is stored; a callback arriving in between finds
      // the field null and does nothing.
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      // The cookie kept here is the only value remove_OnStart and the finalizer can pass to
      // Unadvise for this helper.
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnStartDelegate = handler;
      // Added only after Advise succeeded, so every listed helper holds a live cookie.
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Only the first helper whose OnStart delegate equals the handler is unadvised, so a handler
  /// added twice needs two removals. A handler that was never added, or any call after the last
  /// removal, leaves everything unchanged.
  /// </summary>
  public void remove_OnStart(_DCBMEvents_OnStartEventHandler handler)
  {
    lock(this)
    {
      // Null before any add and after the last helper was removed; there is nothing to unadvise
      // then.
      if(this.m_aEventSinkHelpers == null)
        return;
      // Read once before the loop; the loop breaks right after RemoveAt, so the shrunken list is
      // never indexed with this stale bound.
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        // Delegate equality compares target and method, so a new delegate built from the same
        // instance method matches the one that was added.
        if((eventSinkHelper.m_OnStartDelegate != null) && (eventSinkHelper.m_OnStartDelegate.Equals(handler)))
        {
          // Taken out of the list before Unadvise, so if Unadvise throws the helper is already
          // gone from the list.
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          // A count of 1 means the removed helper was the only one, for example after one OnStart
          // and no other handler, so the list is now empty and the connection point is released;
          // the next add calls Init again.
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          // Stops after the first match, keeping later duplicates advised.
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnStop field.
  /// </summary>
  public void add_OnStop(_DCBMEvents_OnStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnStopDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnStop field; helpers for other events share the
  /// list and are skipped because their OnStop field is null.
  /// </summary>
  public void remove_OnStop(_DCBMEvents_OnStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnStopDelegate != null) && (eventSinkHelper.m_OnStopDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnError field.
  /// </summary>
  public void add_OnError(_DCBMEvents_OnErrorEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnErrorDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnError field.
  /// </summary>
  public void remove_OnError(_DCBMEvents_OnErrorEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnErrorDelegate != null) && (eventSinkHelper.m_OnErrorDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnProgStart field.
  /// </summary>
  public void add_OnProgStart(_DCBMEvents_OnProgStartEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnProgStartDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnProgStart field.
  /// </summary>
  public void remove_OnProgStart(_DCBMEvents_OnProgStartEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnProgStartDelegate != null) && (eventSinkHelper.m_OnProgStartDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnProgStop field.
  /// </summary>
  public void add_OnProgStop(_DCBMEvents_OnProgStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnProgStopDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnProgStop field.
  /// </summary>
  public void remove_OnProgStop(_DCBMEvents_OnProgStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnProgStopDelegate != null) && (eventSinkHelper.m_OnProgStopDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnRackChanged field.
  /// </summary>
  public void add_OnRackChanged(_DCBMEvents_OnRackChangedEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnRackChangedDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnRackChanged field.
  /// </summary>
  public void remove_OnRackChanged(_DCBMEvents_OnRackChangedEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnRackChangedDelegate != null) && (eventSinkHelper.m_OnRackChangedDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnCommError field.
  /// </summary>
  public void add_OnCommError(_DCBMEvents_OnCommErrorEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnCommErrorDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnCommError field.
  /// </summary>
  public void remove_OnCommError(_DCBMEvents_OnCommErrorEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnCommErrorDelegate != null) && (eventSinkHelper.m_OnCommErrorDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnDebug field.
  /// </summary>
  public void add_OnDebug(_DCBMEvents_OnDebugEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnDebugDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnDebug field.
  /// </summary>
  public void remove_OnDebug(_DCBMEvents_OnDebugEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnDebugDelegate != null) && (eventSinkHelper.m_OnDebugDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Same steps as add_OnStart, storing the handler in the OnUnexpectedStop field.
  /// </summary>
  public void add_OnUnexpectedStop(_DCBMEvents_OnUnexpectedStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_ConnectionPoint == null)
        Init();
      _DCBMEvents_SinkHelper eventSinkHelper = new _DCBMEvents_SinkHelper();
      int cookie = 0;
      this.m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
      eventSinkHelper.m_dwCookie = cookie;
      eventSinkHelper.m_OnUnexpectedStopDelegate = handler;
      this.m_aEventSinkHelpers.Add(eventSinkHelper);
    }
  }
  /// <summary>
  /// Same steps as remove_OnStart, matching on the OnUnexpectedStop field.
  /// </summary>
  public void remove_OnUnexpectedStop(_DCBMEvents_OnUnexpectedStopEventHandler handler)
  {
    lock(this)
    {
      if(this.m_aEventSinkHelpers == null)
        return;
      int count = this.m_aEventSinkHelpers.Count;
      for(int i = 0; i < count; i++)
      {
        _DCBMEvents_SinkHelper eventSinkHelper = (_DCBMEvents_SinkHelper)this.m_aEventSinkHelpers[i];
        if((eventSinkHelper.m_OnUnexpectedStopDelegate != null) && (eventSinkHelper.m_OnUnexpectedStopDelegate.Equals(handler)))
        {
          this.m_aEventSinkHelpers.RemoveAt(i);
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
          if(count == 1)
          {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
            this.m_aEventSinkHelpers = null;
          }
          break;
        }
      }
    }
  }
  /// <summary>
  /// Only keeps the container; no connection point is looked up until a handler is added. An object
  /// that does not implement IConnectionPointContainer makes the cast throw InvalidCastException
  /// here.
  /// </summary>
  public _DCBMEvents_EventProvider(object pContainer)
  {
    this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
  }
  /// <summary>
  /// Unadvises every sink helper still advised and releases the connection point. A finalizer must
  /// not throw, so a failure here is dropped.
  /// </summary>
  ~_DCBMEvents_EventProvider()
  {
    // Takes the same monitor as the add and remove methods, so it cannot interleave with a
    // subscription change made through Dispose.
    lock(this)
    {
      try
      {
        // Null when no handler was ever added or all were removed; the connection point was
        // already released in the latter case.
        if(this.m_ConnectionPoint == null)
          return;
        // The list is non-null here because both fields are set and cleared together.
        foreach(_DCBMEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
        // The fields are cleared before the release, so a later call to this body through Dispose
        // finds m_ConnectionPoint null and returns early.
        IConnectionPoint pConPt = this.m_ConnectionPoint;
        this.m_ConnectionPoint = null;
        this.m_aEventSinkHelpers = null;
        System.Runtime.InteropServices.Marshal.ReleaseComObject(pConPt);
      }
      catch(Exception)
      {
      }
    }
  }
  /// <summary>
  /// Unsubscribes everything at once by running the finalizer body, then stops the GC from running
  /// it a second time.
  /// </summary>
  public void Dispose()
  {
    // Invoking the Object.Finalize MethodInfo dispatches virtually, so this runs the finalizer
    // declared in this class.
    typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
    System.GC.SuppressFinalize(this);
  }
  /// <summary>
  /// Set once by the constructor and kept for every later Init.
  /// </summary>
  IConnectionPointContainer m_ConnectionPointContainer;
  /// <summary>
  /// Helpers currently advised, one per added handler; null while no handler is subscribed.
  /// </summary>
  System.Collections.ArrayList m_aEventSinkHelpers;
  /// <summary>
  /// Null exactly when m_aEventSinkHelpers is null.
  /// </summary>
  IConnectionPoint m_ConnectionPoint;
  /// <summary>
  /// Explicit interface events forward to the public add_ and remove_ methods, so subscribing
  /// through either path updates the same helper list.
  /// </summary>
  event _DCBMEvents_OnStartEventHandler _DCBMEvents_Event.OnStart
  {
    add { this.add_OnStart(value); }
    remove { this.remove_OnStart(value); }
  }
  event _DCBMEvents_OnStopEventHandler _DCBMEvents_Event.OnStop
  {
    add { this.add_OnStop(value); }
    remove { this.remove_OnStop(value); }
  }
  event _DCBMEvents_OnErrorEventHandler _DCBMEvents_Event.OnError
  {
    add { this.add_OnError(value); }
    remove { this.remove_OnError(value); }
  }
  event _DCBMEvents_OnProgStartEventHandler _DCBMEvents_Event.OnProgStart
  {
    add { this.add_OnProgStart(value); }
    remove { this.remove_OnProgStart(value); }
  }
  event _DCBMEvents_OnProgStopEventHandler _DCBMEvents_Event.OnProgStop
  {
    add { this.add_OnProgStop(value); }
    remove { this.remove_OnProgStop(value); }
  }
  event _DCBMEvents_OnRackChangedEventHandler _DCBMEvents_Event.OnRackChanged
  {
    add { this.add_OnRackChanged(value); }
    remove { this.remove_OnRackChanged(value); }
  }
  event _DCBMEvents_OnCommErrorEventHandler _DCBMEvents_Event.OnCommError
  {
    add { this.add_OnCommError(value); }
    remove { this.remove_OnCommError(value); }
  }
  event _DCBMEvents_OnDebugEventHandler _DCBMEvents_Event.OnDebug
  {
    add { this.add_OnDebug(value); }
    remove { this.remove_OnDebug(value); }
  }
  event _DCBMEvents_OnUnexpectedStopEventHandler _DCBMEvents_Event.OnUnexpectedStop
  {
    add { this.add_OnUnexpectedStop(value); }
    remove { this.remove_OnUnexpectedStop(value); }
  }
}
}
