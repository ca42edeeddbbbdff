/*
 * Bridges a COM object's connection-point events to .NET events named Processing and Error. The
 * constructor stores the object as a connection-point container. The first handler added to either
 * event looks up the connection point. Each added handler then gets its own sink helper, which is
 * advised separately and kept with its cookie in one list shared by both events. Removing a
 * handler unadvises its sink, and removing the last sink of either kind releases the connection
 * point, so a later add starts over; Dispose or the finalizer unadvises any sinks still left.
 */
namespace CyvaTo
{
    using System;
    using System.Reflection;

    internal sealed partial class _IPDFPropertyEvents_EventProvider : CyvaTo._IPDFPropertyEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor; Init needs it to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers of both events together; it is null before Init runs and again
        /// after the last sink is removed or teardown.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet set up or already released; the add accessors check this to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the event interface identified by the GUID below and
        /// starts a fresh empty sink list; it is called only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tempGUID = new System.Guid(new byte[] { 161, 150, 209, 28, 156, 233, 32, 67, 188, 73, 95, 46, 26, 220, 221, 145 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public event CyvaTo._IPDFPropertyEvents_ProcessingEventHandler Processing
        {
            add
            {
                // Locking on this instance serialises add, remove and teardown around the shared
                // connection point and sink list.
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // Each add creates a new sink, so adding the same delegate twice advises two
                    // sinks, and each remove takes out only one of them.
                    CyvaTo._IPDFPropertyEvents_SinkHelper tempSinkHelper = new CyvaTo._IPDFPropertyEvents_SinkHelper();
                    int tempCookie = 0;
                    // Unadvise accepts only the cookie returned here, so it is stored on the sink
                    // for later removal.
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ProcessingDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means nothing is advised, so removing a handler that was never
                    // added does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        int tempSinkCount = m_aEventSinkHelpers.Count;
                        // The count is read before RemoveAt, and the loop breaks right after the
                        // removal, so the shrinking list is never indexed past its end.
                        for (int i = 0; i < tempSinkCount; i++)
                        {
                            CyvaTo._IPDFPropertyEvents_SinkHelper tempSinkHelper = (CyvaTo._IPDFPropertyEvents_SinkHelper) m_aEventSinkHelpers[i];
                            // Sinks created for Error have a null Processing delegate and are
                            // skipped; only the first match is removed.
                            if (tempSinkHelper.m_ProcessingDelegate != null && tempSinkHelper.m_ProcessingDelegate.Equals(value) == true)
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // The count covers the sinks of both events, so the connection
                                // point is released only when this was the last sink of any kind;
                                // for example, one Processing sink plus one Error sink gives 2,
                                // and the connection point is kept.
                                if (tempSinkCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Works like Processing, but sets and matches m_ErrorDelegate in the same shared sink list
        /// and connection point.
        /// </summary>
        public event CyvaTo._IPDFPropertyEvents_ErrorEventHandler Error
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    CyvaTo._IPDFPropertyEvents_SinkHelper tempSinkHelper = new CyvaTo._IPDFPropertyEvents_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ErrorDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }

            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int tempSinkCount = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < tempSinkCount; i++)
                        {
                            CyvaTo._IPDFPropertyEvents_SinkHelper tempSinkHelper = (CyvaTo._IPDFPropertyEvents_SinkHelper) m_aEventSinkHelpers[i];
                            if (tempSinkHelper.m_ErrorDelegate != null && tempSinkHelper.m_ErrorDelegate.Equals(value) == true)
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempSinkCount == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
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
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast throws unless the object implements IConnectionPointContainer; no connection is
        /// made until a handler is added.
        /// </summary>
        public _IPDFPropertyEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point. A finalizer must
        /// not throw, so a failure here is dropped.
        /// </summary>
        ~_IPDFPropertyEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (CyvaTo._IPDFPropertyEvents_SinkHelper tempSinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                    }

                    // The field is cleared before ReleaseComObject, so no later call can reach the
                    // released reference.
                    System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = m_ConnectionPoint;
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(tempConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs the finalizer's teardown through reflection, then suppresses finalization so that
        /// teardown does not run a second time.
        /// </summary>
        public void Dispose()
        {
            typeof(_IPDFPropertyEvents_EventProvider).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
