/*
 * Connects managed event handlers to a COM event source through IConnectionPointContainer, one
 * connection point for the whole provider. The constructor stores the container, and the first
 * add_ call runs Init, which looks up the connection point by interface ID and starts an empty
 * list of sink helpers. Each add_ method advises a new _IGalmeZoControlEvents_SinkHelper that
 * carries just that handler and keeps its cookie. Each remove_ method unadvises the oldest helper
 * whose field for that event equals the handler, and releases the connection point when that
 * helper was the last one in the list. The add_ and remove_ methods and the finalizer all lock
 * this instance, so m_ConnectionPoint and m_aEventSinkHelpers always change together, and Dispose
 * runs the finalizer body early.
 */
namespace LansaRio
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    sealed internal partial class _IGalmeZoControlEvents_EventProvider : _IGalmeZoControlEvents_Event, IDisposable
    {
        
        // Member variables.
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers advised on m_ConnectionPoint, in the order they were added, shared by every
        /// event. It is null before the first add_ and again after the last helper is removed or
        /// cleanup has run.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point found by Init. Null means not yet connected or already released, and
        /// each add_ method tests it to decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty helper list.
        /// It runs only under the caller's lock and only while m_ConnectionPoint is null. It needs
        /// m_ConnectionPointContainer from the constructor; if that is null, the first add_ call
        /// throws NullReferenceException here.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Interface ID of the outgoing event interface. FindConnectionPoint matches the
            // container's connection points against this ID.
            Guid tmpIID = new Guid(0x1A9BD94B, unchecked((short)0xB612), (short)0x4EC2, (byte)0x9D, (byte)0xB4, (byte)0x0F, (byte)0xAD, (byte)0x13, (byte)0xAB, (byte)0x33, (byte)0x1C);
            // If the container has no connection point for this ID, FindConnectionPoint throws.
            // Nothing below runs, so m_ConnectionPoint stays null and the next add_ tries Init
            // again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // Init creates a new list every time it runs. After a release the old list was set to
            // null, so this is where the list comes back.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Subscribes a handler by advising a new sink helper, connecting first if needed. Worked
        /// case: on a provider with no subscriptions, m_ConnectionPoint is null, so Init runs.
        /// Advise returns a cookie, say 7, the helper stores 7 and the handler, and the list grows
        /// from 0 entries to 1.
        /// </summary>
        public void add_OnFormSetFocus(_IGalmeZoControlEvents_OnFormSetFocusEventHandler handler)
        {
            // Uses the same lock as every other add_, every remove_ and the finalizer. For
            // concurrent callers, Init, Advise and the list update therefore act as one step.
            Monitor.Enter(this);
            try
            {
                // Tests the connection point rather than the list. Init sets both together, and a
                // release clears both together.
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each subscription gets its own helper; a handler is never attached to a helper
                // that already exists. So each add_ call costs one Advise connection.
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                // Advise hands the helper to the COM source as its event sink and returns the
                // cookie that Unadvise needs later. If Advise throws, the helper is never stored,
                // and finally still releases the lock.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is stored before the helper enters the list, so remove_ and the
                // finalizer always find a cookie to pass to Unadvise.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only this event's field is set on the helper. remove_OnFormSetFocus finds the
                // helper again by comparing this field.
                tmpSinkHelper.m_OnFormSetFocusDelegate = handler;
                // New helpers go at the end, so list order is subscription order and each remove_
                // matches the oldest equal handler first.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the oldest helper whose OnFormSetFocus field equals the handler, then
        /// unadvises its cookie. Worked case: list [A with OnFormSetFocus=h1, B with
        /// OnFormKillFocus=h2]. Removing h1 reads tmpCount 2, matches index 0, removes A and
        /// unadvises its cookie. The connection stays because tmpCount is not 1.
        /// </summary>
        public void remove_OnFormSetFocus(_IGalmeZoControlEvents_OnFormSetFocusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null before any add_ and after the last release; in that case the
                // call returns without any effect.
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    // The count is read before any removal, so a value of 1 here means this
                    // removal will empty the list.
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        // The null test skips helpers whose field for this event holds null, such
                        // as helpers made for other events. Delegate Equals compares target and
                        // method, so a new delegate built from the same instance and method still
                        // matches.
                        if (((tmpSinkHelper.m_OnFormSetFocusDelegate != null) 
                                    && tmpSinkHelper.m_OnFormSetFocusDelegate.Equals(handler)))
                        {
                            // The entry leaves the list before Unadvise runs. If Unadvise throws,
                            // the entry is already gone, and finally still releases the lock.
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // The last helper is gone, so release the connection point and null
                            // both fields. The next add_ then runs Init again and gets a new
                            // connection point and list.
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match. This also keeps the loop from reading
                            // past the list, which has just shrunk by one.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds an OnFormKillFocus subscription. Adding the same handler twice creates two helpers
        /// with two cookies, for example 3 and 4, and the source then holds two separate
        /// connections, one per helper.
        /// </summary>
        public void add_OnFormKillFocus(_IGalmeZoControlEvents_OnFormKillFocusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                // The cookie from this call is unique to this helper. It is the only thing that
                // later lets this one connection be dropped without touching the others.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormKillFocusDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one subscription per call. If the handler was added twice, the first call
        /// removes the helper with cookie 3 and a second call removes the one with cookie 4.
        /// </summary>
        public void remove_OnFormKillFocus(_IGalmeZoControlEvents_OnFormKillFocusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormKillFocusDelegate != null) 
                                    && tmpSinkHelper.m_OnFormKillFocusDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // When tmpCount was 2 on entry, this branch is skipped even though one
                            // helper remains, and the connection stays open for that helper.
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Advise throws after Init has succeeded, m_ConnectionPoint stays set with an empty
        /// list. The next add_ then skips Init, and a remove_ loops over nothing.
        /// </summary>
        public void add_OnFormTextChanged(_IGalmeZoControlEvents_OnFormTextChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormTextChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans the helpers from index 0 upward. Helpers for other events sit in the same list,
        /// and the field test passes over them.
        /// </summary>
        public void remove_OnFormTextChanged(_IGalmeZoControlEvents_OnFormTextChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormTextChangedDelegate != null) 
                                    && tmpSinkHelper.m_OnFormTextChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // This compares the count read before RemoveAt; the list's current
                            // Count would already be 0 at this point.
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A null handler is still advised. The helper keeps a cookie and a null field for
        /// OnFormTextUpdate.
        /// </summary>
        public void add_OnFormTextUpdate(_IGalmeZoControlEvents_OnFormTextUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormTextUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The null test runs first, so a helper stored with a null handler never matches.
        /// remove_OnFormTextUpdate(null) therefore leaves the list unchanged, and that helper stays
        /// advised until cleanup runs.
        /// </summary>
        public void remove_OnFormTextUpdate(_IGalmeZoControlEvents_OnFormTextUpdateEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormTextUpdateDelegate != null) 
                                    && tmpSinkHelper.m_OnFormTextUpdateDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lock is taken before m_ConnectionPoint is read, so two threads adding at once cannot
        /// both see null and each run Init.
        /// </summary>
        public void add_OnFormMaxText(_IGalmeZoControlEvents_OnFormMaxTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormMaxTextDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Holds the same lock as the finalizer body that Dispose runs, so the list is not released
        /// while this loop reads it.
        /// </summary>
        public void remove_OnFormMaxText(_IGalmeZoControlEvents_OnFormMaxTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormMaxTextDelegate != null) 
                                    && tmpSinkHelper.m_OnFormMaxTextDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Setting the list to null as well as the connection point tells
                                // later remove_ calls, through the outer test, that nothing is
                                // subscribed.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The delegate is stored exactly as passed. A multicast delegate built with + is kept as
        /// one handler in one helper with one cookie.
        /// </summary>
        public void add_OnFormSelChanged(_IGalmeZoControlEvents_OnFormSelChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormSelChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A multicast handler equals only a delegate with the same invocation list in the same
        /// order. Removing just one of its parts here therefore finds no match.
        /// </summary>
        public void remove_OnFormSelChanged(_IGalmeZoControlEvents_OnFormSelChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormSelChangedDelegate != null) 
                                    && tmpSinkHelper.m_OnFormSelChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Connects on first use through Init when m_ConnectionPoint is null, then advises a helper
        /// for OnFormDubleClicked. The list then records this subscription after all earlier ones.
        /// </summary>
        public void add_OnFormDubleClicked(_IGalmeZoControlEvents_OnFormDubleClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormDubleClickedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: three helpers with the match at index 1. tmpCount is 3, RemoveAt(1) leaves
        /// two entries, Unadvise runs with the removed helper's cookie, and because 3 is not 1 the
        /// connection stays.
        /// </summary>
        public void remove_OnFormDubleClicked(_IGalmeZoControlEvents_OnFormDubleClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormDubleClickedDelegate != null) 
                                    && tmpSinkHelper.m_OnFormDubleClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // The break matters because tmpCount is stale after RemoveAt. Without
                            // it, the loop would go on to index 2 of a list that now has two
                            // entries, and the read would throw.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If an earlier remove_ emptied the list and released the connection, this call finds
        /// m_ConnectionPoint null. Init then fetches a new connection point from the same
        /// container.
        /// </summary>
        public void add_OnFormSelEndCancel(_IGalmeZoControlEvents_OnFormSelEndCancelEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormSelEndCancelDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvise takes the cookie that Advise gave this helper. That cookie is the only link
        /// from the list entry back to the source's connection.
        /// </summary>
        public void remove_OnFormSelEndCancel(_IGalmeZoControlEvents_OnFormSelEndCancelEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormSelEndCancelDelegate != null) 
                                    && tmpSinkHelper.m_OnFormSelEndCancelDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                // ReleaseComObject decrements the wrapper's reference count on the
                                // connection point. m_ConnectionPoint is set to null right after,
                                // so no later call uses the released wrapper.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each subscription is its own connection: three handlers on any mix of events leave three
        /// helpers and three cookies in one list.
        /// </summary>
        public void add_OnFormClicked(_IGalmeZoControlEvents_OnFormClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormClickedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only the OnFormClicked field is compared. A helper made for another event never matches
        /// here, even if its handler has the same target and method.
        /// </summary>
        public void remove_OnFormClicked(_IGalmeZoControlEvents_OnFormClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormClickedDelegate != null) 
                                    && tmpSinkHelper.m_OnFormClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The list keeps a reference to each helper for as long as it is subscribed, so the helper
        /// stays reachable from this provider until remove_ or cleanup drops it.
        /// </summary>
        public void add_OnPageMoved(_IGalmeZoControlEvents_OnPageMovedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnPageMovedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Returns quietly when the handler is not found, so callers get no sign of whether a
        /// subscription was removed.
        /// </summary>
        public void remove_OnPageMoved(_IGalmeZoControlEvents_OnPageMovedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnPageMovedDelegate != null) 
                                    && tmpSinkHelper.m_OnPageMovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Callers on different threads may subscribe. Monitor.Enter blocks until any other add_,
        /// remove_ or cleanup on this instance has finished.
        /// </summary>
        public void add_OnViewKeyDown(_IGalmeZoControlEvents_OnViewKeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnViewKeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: one helper for another event and none for OnViewKeyDown. tmpCount is 1 but
        /// nothing matches, and the connection stays because the release sits inside the match
        /// branch.
        /// </summary>
        public void remove_OnViewKeyDown(_IGalmeZoControlEvents_OnViewKeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnViewKeyDownDelegate != null) 
                                    && tmpSinkHelper.m_OnViewKeyDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cookie starts at 0 before Advise fills it. The stored value is always the one Advise
        /// produced, because a failing Advise skips the assignment.
        /// </summary>
        public void add_OnMagChanged(_IGalmeZoControlEvents_OnMagChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnMagChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching calls Equals on the stored delegate with the handler as the argument; a null
        /// handler makes Equals return false.
        /// </summary>
        public void remove_OnMagChanged(_IGalmeZoControlEvents_OnMagChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnMagChangedDelegate != null) 
                                    && tmpSinkHelper.m_OnMagChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lock is held while Advise runs, so a slow Advise delays every other subscription
        /// change on this instance.
        /// </summary>
        public void add_OnPasswordRequired(_IGalmeZoControlEvents_OnPasswordRequiredEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnPasswordRequiredDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvise runs while the lock is held, so other add_ or remove_ calls wait until the
        /// source has dropped this connection.
        /// </summary>
        public void remove_OnPasswordRequired(_IGalmeZoControlEvents_OnPasswordRequiredEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnPasswordRequiredDelegate != null) 
                                    && tmpSinkHelper.m_OnPasswordRequiredDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Init is reached only through add_ methods. No remove_ method connects, so removing
        /// before any add_ never touches the container.
        /// </summary>
        public void add_OnViewFormClick(_IGalmeZoControlEvents_OnViewFormClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnViewFormClickDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: list [h] with h subscribed to OnViewFormClick. tmpCount is 1 and index 0
        /// matches, so RemoveAt leaves 0 entries, Unadvise runs, and then the release sets both
        /// fields to null.
        /// </summary>
        public void remove_OnViewFormClick(_IGalmeZoControlEvents_OnViewFormClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnViewFormClickDelegate != null) 
                                    && tmpSinkHelper.m_OnViewFormClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Appends to the shared list. The list holds helpers for every event, so its Count is the
        /// total of all live subscriptions.
        /// </summary>
        public void add_OnTextSelect(_IGalmeZoControlEvents_OnTextSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnTextSelectDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removal keeps the remaining helpers in their order, because RemoveAt shifts each later
        /// entry down by one.
        /// </summary>
        public void remove_OnTextSelect(_IGalmeZoControlEvents_OnTextSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnTextSelectDelegate != null) 
                                    && tmpSinkHelper.m_OnTextSelectDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Init throws because the container lacks the connection point, the exception leaves
        /// this call before any helper is made. m_ConnectionPoint stays null, so the next add_
        /// tries Init again.
        /// </summary>
        public void add_OnChangeNaviViewMode(_IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnChangeNaviViewModeDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// When the list is null this does nothing. That covers calls after Dispose as well as
        /// calls before any subscription.
        /// </summary>
        public void remove_OnChangeNaviViewMode(_IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnChangeNaviViewModeDelegate != null) 
                                    && tmpSinkHelper.m_OnChangeNaviViewModeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Dispose has already set the connection point to null, this call reconnects through
        /// Init, so a subscription made after Dispose is advised again.
        /// </summary>
        public void add_OnRenderingWarning(_IGalmeZoControlEvents_OnRenderingWarningEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnRenderingWarningDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Cookies are never compared; the handler alone picks the helper, and that helper's stored
        /// cookie is what goes to Unadvise.
        /// </summary>
        public void remove_OnRenderingWarning(_IGalmeZoControlEvents_OnRenderingWarningEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnRenderingWarningDelegate != null) 
                                    && tmpSinkHelper.m_OnRenderingWarningDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper and the list are updated only after Advise returns, so every list entry is
        /// paired with a cookie that Advise returned.
        /// </summary>
        public void add_OnEnableUndo(_IGalmeZoControlEvents_OnEnableUndoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnEnableUndoDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: h1 added twice for OnEnableUndo and h2 for OnScroll, so the count is 3.
        /// Removing h1 takes index 0, which leaves [h1, h2] and keeps the connection open.
        /// </summary>
        public void remove_OnEnableUndo(_IGalmeZoControlEvents_OnEnableUndoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnEnableUndoDelegate != null) 
                                    && tmpSinkHelper.m_OnEnableUndoDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper type is shared by all events; only m_OnSignedDelegate is assigned here.
        /// </summary>
        public void add_OnSigned(_IGalmeZoControlEvents_OnSignedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSignedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The loop bound is the count read on entry. At most one RemoveAt happens, and the break
        /// follows it at once, so no read ever goes past the end of the list.
        /// </summary>
        public void remove_OnSigned(_IGalmeZoControlEvents_OnSignedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnSignedDelegate != null) 
                                    && tmpSinkHelper.m_OnSignedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Every call advises, even when an equal handler is already subscribed; no check for
        /// duplicates is made.
        /// </summary>
        public void add_OnSetStatusBarSigStatus(_IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSetStatusBarSigStatusDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// After the release branch, m_aEventSinkHelpers is null, so removing the same handler
        /// again stops at the outer test and returns.
        /// </summary>
        public void remove_OnSetStatusBarSigStatus(_IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnSetStatusBarSigStatusDelegate != null) 
                                    && tmpSinkHelper.m_OnSetStatusBarSigStatusDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper keeps this handler in m_DoAnnotationCallDelegate, which is the field
        /// remove_DoAnnotationCall compares later.
        /// </summary>
        public void add_DoAnnotationCall(_IGalmeZoControlEvents_DoAnnotationCallEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_DoAnnotationCallDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: a remove before any add_. m_aEventSinkHelpers is null, so the loop is
        /// skipped and finally releases the lock.
        /// </summary>
        public void remove_DoAnnotationCall(_IGalmeZoControlEvents_DoAnnotationCallEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_DoAnnotationCallDelegate != null) 
                                    && tmpSinkHelper.m_DoAnnotationCallDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lock object is this instance, so any other code that locks the provider also blocks
        /// subscriptions until it releases.
        /// </summary>
        public void add_OnPageEdit(_IGalmeZoControlEvents_OnPageEditEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnPageEditDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvises only the matched helper; helpers for other events keep their connections.
        /// </summary>
        public void remove_OnPageEdit(_IGalmeZoControlEvents_OnPageEditEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnPageEditDelegate != null) 
                                    && tmpSinkHelper.m_OnPageEditDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Init replaces m_aEventSinkHelpers only when the connection point is null, so helpers
        /// already in the list survive later add_ calls.
        /// </summary>
        public void add_OnViewPointFormData(_IGalmeZoControlEvents_OnViewPointFormDataEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnViewPointFormDataDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// tmpIndex starts at 0 on every call; the search does not remember where an earlier
        /// removal stopped.
        /// </summary>
        public void remove_OnViewPointFormData(_IGalmeZoControlEvents_OnViewPointFormDataEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnViewPointFormDataDelegate != null) 
                                    && tmpSinkHelper.m_OnViewPointFormDataDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The handler has the delegate type specific to this event, and it is stored in
        /// m_OnSnapShotEventDelegate only.
        /// </summary>
        public void add_OnSnapShotEvent(_IGalmeZoControlEvents_OnSnapShotEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSnapShotEventDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: a helper for another event at index 0 and h for OnSnapShotEvent at index 1.
        /// Index 0 fails the field test and index 1 matches; the count was 2, so the connection
        /// stays.
        /// </summary>
        public void remove_OnSnapShotEvent(_IGalmeZoControlEvents_OnSnapShotEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnSnapShotEventDelegate != null) 
                                    && tmpSinkHelper.m_OnSnapShotEventDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If no remove_ call runs, this helper stays advised until Dispose or finalization
        /// unadvises it with the stored cookie.
        /// </summary>
        public void add_OnURIActionClicked(_IGalmeZoControlEvents_OnURIActionClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnURIActionClickedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Any delegate equal to the one that was added removes it; the caller does not need to
        /// pass the same delegate instance.
        /// </summary>
        public void remove_OnURIActionClicked(_IGalmeZoControlEvents_OnURIActionClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnURIActionClickedDelegate != null) 
                                    && tmpSinkHelper.m_OnURIActionClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// For two concurrent first calls, the second caller waits on the lock, then sees
        /// m_ConnectionPoint set and skips Init.
        /// </summary>
        public void add_OnProcessingTimeout(_IGalmeZoControlEvents_OnProcessingTimeoutEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnProcessingTimeoutDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The release hands back the connection point wrapper, so the container is asked for one
        /// again only by the next Init.
        /// </summary>
        public void remove_OnProcessingTimeout(_IGalmeZoControlEvents_OnProcessingTimeoutEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnProcessingTimeoutDelegate != null) 
                                    && tmpSinkHelper.m_OnProcessingTimeoutDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Advise runs on the single connection point that Init found, and every event in this
        /// provider shares it.
        /// </summary>
        public void add_OnProcessingPage(_IGalmeZoControlEvents_OnProcessingPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnProcessingPageDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// tmpCount == 1 is true only when the matched helper was the sole entry, whichever event
        /// that helper served.
        /// </summary>
        public void remove_OnProcessingPage(_IGalmeZoControlEvents_OnProcessingPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnProcessingPageDelegate != null) 
                                    && tmpSinkHelper.m_OnProcessingPageDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each call adds a new helper, so the list grows by one per subscription until each is
        /// removed or cleanup runs.
        /// </summary>
        public void add_OnProcessingPageResult(_IGalmeZoControlEvents_OnProcessingPageResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnProcessingPageResultDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: list [x], where x serves OnProcessingPage. A remove here finds x's
        /// OnProcessingPageResult field null, so nothing changes.
        /// </summary>
        public void remove_OnProcessingPageResult(_IGalmeZoControlEvents_OnProcessingPageResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnProcessingPageResultDelegate != null) 
                                    && tmpSinkHelper.m_OnProcessingPageResultDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// List order does not depend on the event: a PrintingPage helper added now goes after
        /// every helper added earlier for any event.
        /// </summary>
        public void add_PrintingPage(_IGalmeZoControlEvents_PrintingPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_PrintingPageDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The Unadvise after RemoveAt uses the local helper, which still holds its cookie even
        /// though it is no longer in the list.
        /// </summary>
        public void remove_PrintingPage(_IGalmeZoControlEvents_PrintingPageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_PrintingPageDelegate != null) 
                                    && tmpSinkHelper.m_PrintingPageDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Both Init and Advise run inside the try, so finally releases the lock whatever exception
        /// they throw.
        /// </summary>
        public void add_OnFocus(_IGalmeZoControlEvents_OnFocusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFocusDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Both fields become null only after ReleaseComObject returns. If it throws, they keep
        /// their values and the exception passes out through finally.
        /// </summary>
        public void remove_OnFocus(_IGalmeZoControlEvents_OnFocusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFocusDelegate != null) 
                                    && tmpSinkHelper.m_OnFocusDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: the first add_ for any event on a new provider runs Init. A second add_,
        /// whether here or for another event, finds m_ConnectionPoint set and advises directly.
        /// </summary>
        public void add_OnLButtonDown(_IGalmeZoControlEvents_OnLButtonDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnLButtonDownDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Other OnLButtonDown subscriptions with different handlers stay in place; only the first
        /// equal delegate is affected.
        /// </summary>
        public void remove_OnLButtonDown(_IGalmeZoControlEvents_OnLButtonDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnLButtonDownDelegate != null) 
                                    && tmpSinkHelper.m_OnLButtonDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cookie and the handler sit on the same helper object, and remove_OnScroll reads the
        /// cookie back from it.
        /// </summary>
        public void add_OnScroll(_IGalmeZoControlEvents_OnScrollEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnScrollDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: count 4 with the match at index 3. RemoveAt(3) leaves 3 entries, Unadvise
        /// follows, and the connection is kept.
        /// </summary>
        public void remove_OnScroll(_IGalmeZoControlEvents_OnScrollEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnScrollDelegate != null) 
                                    && tmpSinkHelper.m_OnScrollDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The lock is held across Init, which calls into the container through COM, so that call
        /// also delays other subscribers on this instance.
        /// </summary>
        public void add_OnViewRotateChanged(_IGalmeZoControlEvents_OnViewRotateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnViewRotateChangedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Returns without error for a handler that was added for a different event, because only
        /// m_OnViewRotateChangedDelegate is compared.
        /// </summary>
        public void remove_OnViewRotateChanged(_IGalmeZoControlEvents_OnViewRotateChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnViewRotateChangedDelegate != null) 
                                    && tmpSinkHelper.m_OnViewRotateChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The list is an untyped ArrayList. The entries added here are helpers, and the cast in
        /// each remove_ method depends on that.
        /// </summary>
        public void add_OnAreaSelect(_IGalmeZoControlEvents_OnAreaSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnAreaSelectDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast to _IGalmeZoControlEvents_SinkHelper holds because the add_ methods, which add
        /// only helpers, are the only code here that adds to the list.
        /// </summary>
        public void remove_OnAreaSelect(_IGalmeZoControlEvents_OnAreaSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnAreaSelectDelegate != null) 
                                    && tmpSinkHelper.m_OnAreaSelectDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Advise happens under the lock while the helper is not yet in the list. Any cleanup
        /// started at that moment waits for the lock, so it never sees a half-added subscription.
        /// </summary>
        public void add_OnInkStroked(_IGalmeZoControlEvents_OnInkStrokedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnInkStrokedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removing here while other events still have helpers keeps the connection, because
        /// tmpCount counts the helpers for all events.
        /// </summary>
        public void remove_OnInkStroked(_IGalmeZoControlEvents_OnInkStrokedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnInkStrokedDelegate != null) 
                                    && tmpSinkHelper.m_OnInkStrokedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Kept apart from add_OnInkStroked: its handler goes into m_OnInkStrokedTimerDelegate on a
        /// helper of its own.
        /// </summary>
        public void add_OnInkStrokedTimer(_IGalmeZoControlEvents_OnInkStrokedTimerEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnInkStrokedTimerDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A call that finds no match makes one pass over the whole list, reading one field per
        /// helper.
        /// </summary>
        public void remove_OnInkStrokedTimer(_IGalmeZoControlEvents_OnInkStrokedTimerEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnInkStrokedTimerDelegate != null) 
                                    && tmpSinkHelper.m_OnInkStrokedTimerDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Connects lazily: a provider that never gets an add_ call never calls
        /// FindConnectionPoint.
        /// </summary>
        public void add_OnSelectedFormField(_IGalmeZoControlEvents_OnSelectedFormFieldEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSelectedFormFieldDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: list [a, b, c] with the match at index 0. RemoveAt(0) shifts b and c to
        /// indices 0 and 1, and the break then ends the scan.
        /// </summary>
        public void remove_OnSelectedFormField(_IGalmeZoControlEvents_OnSelectedFormFieldEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnSelectedFormFieldDelegate != null) 
                                    && tmpSinkHelper.m_OnSelectedFormFieldDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper keeps the handler by reference, so the handler's target stays reachable for
        /// as long as the subscription exists.
        /// </summary>
        public void add_OnInkDecryptPasswordRequired(_IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnInkDecryptPasswordRequiredDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// After the match, Unadvise drops this helper's connection at the source, and from then on
        /// only the local variable refers to the helper.
        /// </summary>
        public void remove_OnInkDecryptPasswordRequired(_IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnInkDecryptPasswordRequiredDelegate != null) 
                                    && tmpSinkHelper.m_OnInkDecryptPasswordRequiredDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Follows the same sequence as the other add_ methods, keeping the handler in
        /// m_OnEventStubDelegate.
        /// </summary>
        public void add_OnEventStub(_IGalmeZoControlEvents_OnEventStubEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnEventStubDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If Unadvise throws, the helper is already gone from the list and the release branch is
        /// skipped for this call.
        /// </summary>
        public void remove_OnEventStub(_IGalmeZoControlEvents_OnEventStubEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnEventStubDelegate != null) 
                                    && tmpSinkHelper.m_OnEventStubDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Worked case: with two helpers already in the list, this call makes a third, and the list
        /// Count goes from 2 to 3.
        /// </summary>
        public void add_OnFormPushButtonClicked(_IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnFormPushButtonClickedDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Only the first equal handler in list order is removed, which is the one added earliest.
        /// </summary>
        public void remove_OnFormPushButtonClicked(_IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnFormPushButtonClickedDelegate != null) 
                                    && tmpSinkHelper.m_OnFormPushButtonClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Like every add_ method, this relies on the container passed to the constructor, which
        /// Init uses on first connection.
        /// </summary>
        public void add_OnCreatedForms(_IGalmeZoControlEvents_OnCreatedFormsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = new _IGalmeZoControlEvents_SinkHelper();
                int tmpCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnCreatedFormsDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If this removes the final helper, the provider goes back to its starting state: both
        /// fields null and the container still stored.
        /// </summary>
        public void remove_OnCreatedForms(_IGalmeZoControlEvents_OnCreatedFormsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpIndex = default(int);
                    int tmpCount = m_aEventSinkHelpers.Count;
                    for (tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1))
                    {
                        _IGalmeZoControlEvents_SinkHelper tmpSinkHelper = ((_IGalmeZoControlEvents_SinkHelper)(m_aEventSinkHelpers[tmpIndex]));
                        if (((tmpSinkHelper.m_OnCreatedFormsDelegate != null) 
                                    && tmpSinkHelper.m_OnCreatedFormsDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(tmpIndex);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((tmpCount == 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Stores the event source as its connection point container; nothing connects until the
        /// first add_ call. The cast throws InvalidCastException if the object does not support
        /// IConnectionPointContainer, while a null container passes here and fails only when Init
        /// runs.
        /// </summary>
        public _IGalmeZoControlEvents_EventProvider(System.Object container)
        {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises every sink helper still advised and releases the connection point. A finalizer
        /// must not throw, so a failure here is dropped.
        /// </summary>
        ~_IGalmeZoControlEvents_EventProvider()
        {
            // Takes the same lock as add_ and remove_, so Dispose on one thread and a subscription
            // change on another do not overlap.
            Monitor.Enter(this);
            try
            {
                // Does nothing when the provider was never connected or has already been released,
                // so a second cleanup run has no effect.
                if ((m_ConnectionPoint != null))
                {
                    // Unadvises the listed helpers in list order, using each stored cookie. An
                    // exception from any Unadvise goes to the empty catch below.
                    foreach (_IGalmeZoControlEvents_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                    // The connection point is copied to a local and both fields are cleared before
                    // the release, so the provider is already unconnected while ReleaseComObject
                    // runs.
                    IConnectionPoint tmpConnectionPoint = m_ConnectionPoint;
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    Marshal.ReleaseComObject(tmpConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Runs Finalize through reflection, then SuppressFinalize so the garbage collector does not run it a
        /// second time on this instance.
        /// </summary>
        public void Dispose()
        {
            // Object.Finalize is protected, so it is found with BindingFlags.NonPublic and invoked
            // on this instance. Calling Dispose twice runs the body twice; the second run finds
            // m_ConnectionPoint null and does nothing.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        
        // Interface event accessors forward to the add_/remove_ methods above.
        event _IGalmeZoControlEvents_OnFormSetFocusEventHandler _IGalmeZoControlEvents_Event.OnFormSetFocus
        {
            // Explicit implementation: these events are reachable only through an
            // _IGalmeZoControlEvents_Event reference. There, += and -= run the locked add and
            // remove methods above.
            add { this.add_OnFormSetFocus(value); }
            // A -= with a handler that was never added ends in remove_OnFormSetFocus without any
            // change.
            remove { this.remove_OnFormSetFocus(value); }
        }
        
        /// <summary>
        /// Each += here creates a new COM connection through add_OnFormKillFocus, even for a
        /// handler that is already subscribed.
        /// </summary>
        event _IGalmeZoControlEvents_OnFormKillFocusEventHandler _IGalmeZoControlEvents_Event.OnFormKillFocus
        {
            add { this.add_OnFormKillFocus(value); }
            remove { this.remove_OnFormKillFocus(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormTextChangedEventHandler _IGalmeZoControlEvents_Event.OnFormTextChanged
        {
            add { this.add_OnFormTextChanged(value); }
            remove { this.remove_OnFormTextChanged(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormTextUpdateEventHandler _IGalmeZoControlEvents_Event.OnFormTextUpdate
        {
            add { this.add_OnFormTextUpdate(value); }
            remove { this.remove_OnFormTextUpdate(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormMaxTextEventHandler _IGalmeZoControlEvents_Event.OnFormMaxText
        {
            add { this.add_OnFormMaxText(value); }
            remove { this.remove_OnFormMaxText(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormSelChangedEventHandler _IGalmeZoControlEvents_Event.OnFormSelChanged
        {
            add { this.add_OnFormSelChanged(value); }
            remove { this.remove_OnFormSelChanged(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormDubleClickedEventHandler _IGalmeZoControlEvents_Event.OnFormDubleClicked
        {
            add { this.add_OnFormDubleClicked(value); }
            remove { this.remove_OnFormDubleClicked(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormSelEndCancelEventHandler _IGalmeZoControlEvents_Event.OnFormSelEndCancel
        {
            add { this.add_OnFormSelEndCancel(value); }
            remove { this.remove_OnFormSelEndCancel(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormClickedEventHandler _IGalmeZoControlEvents_Event.OnFormClicked
        {
            add { this.add_OnFormClicked(value); }
            remove { this.remove_OnFormClicked(value); }
        }
        
        /// <summary>
        /// Subscribing through this event can connect the whole provider on first use, because
        /// add_OnPageMoved may call Init.
        /// </summary>
        event _IGalmeZoControlEvents_OnPageMovedEventHandler _IGalmeZoControlEvents_Event.OnPageMoved
        {
            add { this.add_OnPageMoved(value); }
            remove { this.remove_OnPageMoved(value); }
        }
        
        event _IGalmeZoControlEvents_OnViewKeyDownEventHandler _IGalmeZoControlEvents_Event.OnViewKeyDown
        {
            add { this.add_OnViewKeyDown(value); }
            remove { this.remove_OnViewKeyDown(value); }
        }
        
        event _IGalmeZoControlEvents_OnMagChangedEventHandler _IGalmeZoControlEvents_Event.OnMagChanged
        {
            add { this.add_OnMagChanged(value); }
            remove { this.remove_OnMagChanged(value); }
        }
        
        event _IGalmeZoControlEvents_OnPasswordRequiredEventHandler _IGalmeZoControlEvents_Event.OnPasswordRequired
        {
            add { this.add_OnPasswordRequired(value); }
            remove { this.remove_OnPasswordRequired(value); }
        }
        
        event _IGalmeZoControlEvents_OnViewFormClickEventHandler _IGalmeZoControlEvents_Event.OnViewFormClick
        {
            add { this.add_OnViewFormClick(value); }
            remove { this.remove_OnViewFormClick(value); }
        }
        
        event _IGalmeZoControlEvents_OnTextSelectEventHandler _IGalmeZoControlEvents_Event.OnTextSelect
        {
            add { this.add_OnTextSelect(value); }
            remove { this.remove_OnTextSelect(value); }
        }
        
        event _IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler _IGalmeZoControlEvents_Event.OnChangeNaviViewMode
        {
            add { this.add_OnChangeNaviViewMode(value); }
            remove { this.remove_OnChangeNaviViewMode(value); }
        }
        
        event _IGalmeZoControlEvents_OnRenderingWarningEventHandler _IGalmeZoControlEvents_Event.OnRenderingWarning
        {
            add { this.add_OnRenderingWarning(value); }
            remove { this.remove_OnRenderingWarning(value); }
        }
        
        event _IGalmeZoControlEvents_OnEnableUndoEventHandler _IGalmeZoControlEvents_Event.OnEnableUndo
        {
            add { this.add_OnEnableUndo(value); }
            remove { this.remove_OnEnableUndo(value); }
        }
        
        event _IGalmeZoControlEvents_OnSignedEventHandler _IGalmeZoControlEvents_Event.OnSigned
        {
            add { this.add_OnSigned(value); }
            remove { this.remove_OnSigned(value); }
        }
        
        event _IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler _IGalmeZoControlEvents_Event.OnSetStatusBarSigStatus
        {
            add { this.add_OnSetStatusBarSigStatus(value); }
            remove { this.remove_OnSetStatusBarSigStatus(value); }
        }
        
        /// <summary>
        /// value may be null; add_DoAnnotationCall advises it anyway.
        /// </summary>
        event _IGalmeZoControlEvents_DoAnnotationCallEventHandler _IGalmeZoControlEvents_Event.DoAnnotationCall
        {
            add { this.add_DoAnnotationCall(value); }
            remove { this.remove_DoAnnotationCall(value); }
        }
        
        event _IGalmeZoControlEvents_OnPageEditEventHandler _IGalmeZoControlEvents_Event.OnPageEdit
        {
            add { this.add_OnPageEdit(value); }
            remove { this.remove_OnPageEdit(value); }
        }
        
        event _IGalmeZoControlEvents_OnViewPointFormDataEventHandler _IGalmeZoControlEvents_Event.OnViewPointFormData
        {
            add { this.add_OnViewPointFormData(value); }
            remove { this.remove_OnViewPointFormData(value); }
        }
        
        event _IGalmeZoControlEvents_OnSnapShotEventEventHandler _IGalmeZoControlEvents_Event.OnSnapShotEvent
        {
            add { this.add_OnSnapShotEvent(value); }
            remove { this.remove_OnSnapShotEvent(value); }
        }
        
        event _IGalmeZoControlEvents_OnURIActionClickedEventHandler _IGalmeZoControlEvents_Event.OnURIActionClicked
        {
            add { this.add_OnURIActionClicked(value); }
            remove { this.remove_OnURIActionClicked(value); }
        }
        
        event _IGalmeZoControlEvents_OnProcessingTimeoutEventHandler _IGalmeZoControlEvents_Event.OnProcessingTimeout
        {
            add { this.add_OnProcessingTimeout(value); }
            remove { this.remove_OnProcessingTimeout(value); }
        }
        
        event _IGalmeZoControlEvents_OnProcessingPageEventHandler _IGalmeZoControlEvents_Event.OnProcessingPage
        {
            add { this.add_OnProcessingPage(value); }
            remove { this.remove_OnProcessingPage(value); }
        }
        
        event _IGalmeZoControlEvents_OnProcessingPageResultEventHandler _IGalmeZoControlEvents_Event.OnProcessingPageResult
        {
            add { this.add_OnProcessingPageResult(value); }
            remove { this.remove_OnProcessingPageResult(value); }
        }
        
        /// <summary>
        /// Removing the last handler of any event through -= can release the connection point that
        /// all events share, not just this event's.
        /// </summary>
        event _IGalmeZoControlEvents_PrintingPageEventHandler _IGalmeZoControlEvents_Event.PrintingPage
        {
            add { this.add_PrintingPage(value); }
            remove { this.remove_PrintingPage(value); }
        }
        
        event _IGalmeZoControlEvents_OnFocusEventHandler _IGalmeZoControlEvents_Event.OnFocus
        {
            add { this.add_OnFocus(value); }
            remove { this.remove_OnFocus(value); }
        }
        
        event _IGalmeZoControlEvents_OnLButtonDownEventHandler _IGalmeZoControlEvents_Event.OnLButtonDown
        {
            add { this.add_OnLButtonDown(value); }
            remove { this.remove_OnLButtonDown(value); }
        }
        
        event _IGalmeZoControlEvents_OnScrollEventHandler _IGalmeZoControlEvents_Event.OnScroll
        {
            add { this.add_OnScroll(value); }
            remove { this.remove_OnScroll(value); }
        }
        
        event _IGalmeZoControlEvents_OnViewRotateChangedEventHandler _IGalmeZoControlEvents_Event.OnViewRotateChanged
        {
            add { this.add_OnViewRotateChanged(value); }
            remove { this.remove_OnViewRotateChanged(value); }
        }
        
        event _IGalmeZoControlEvents_OnAreaSelectEventHandler _IGalmeZoControlEvents_Event.OnAreaSelect
        {
            add { this.add_OnAreaSelect(value); }
            remove { this.remove_OnAreaSelect(value); }
        }
        
        event _IGalmeZoControlEvents_OnInkStrokedEventHandler _IGalmeZoControlEvents_Event.OnInkStroked
        {
            add { this.add_OnInkStroked(value); }
            remove { this.remove_OnInkStroked(value); }
        }
        
        event _IGalmeZoControlEvents_OnInkStrokedTimerEventHandler _IGalmeZoControlEvents_Event.OnInkStrokedTimer
        {
            add { this.add_OnInkStrokedTimer(value); }
            remove { this.remove_OnInkStrokedTimer(value); }
        }
        
        event _IGalmeZoControlEvents_OnSelectedFormFieldEventHandler _IGalmeZoControlEvents_Event.OnSelectedFormField
        {
            add { this.add_OnSelectedFormField(value); }
            remove { this.remove_OnSelectedFormField(value); }
        }
        
        event _IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler _IGalmeZoControlEvents_Event.OnInkDecryptPasswordRequired
        {
            add { this.add_OnInkDecryptPasswordRequired(value); }
            remove { this.remove_OnInkDecryptPasswordRequired(value); }
        }
        
        event _IGalmeZoControlEvents_OnEventStubEventHandler _IGalmeZoControlEvents_Event.OnEventStub
        {
            add { this.add_OnEventStub(value); }
            remove { this.remove_OnEventStub(value); }
        }
        
        event _IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler _IGalmeZoControlEvents_Event.OnFormPushButtonClicked
        {
            add { this.add_OnFormPushButtonClicked(value); }
            remove { this.remove_OnFormPushButtonClicked(value); }
        }
        
        /// <summary>
        /// Removing the final subscription here returns the provider to its unconnected state, and
        /// a later += reconnects through Init.
        /// </summary>
        event _IGalmeZoControlEvents_OnCreatedFormsEventHandler _IGalmeZoControlEvents_Event.OnCreatedForms
        {
            add { this.add_OnCreatedForms(value); }
            remove { this.remove_OnCreatedForms(value); }
        }
    }
}
