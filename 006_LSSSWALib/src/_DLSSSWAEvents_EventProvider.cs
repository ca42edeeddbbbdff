/*
 * Wraps a COM object's connection point for one event interface so that event sinks advised on it
 * can be unadvised later. The constructor only stores the parent as a connection point container.
 * Init looks up the connection point by interface ID and creates the list of sink helpers.
 * Teardown, from Dispose or the finalizer, unadvises every helper in that list by its cookie and
 * then releases the connection point.
 */
namespace LSSSWALib {
    internal sealed class _DLSSSWAEvents_EventProvider : global::LSSSWALib._DLSSSWAEvents_Event, global::System.IDisposable {
        
        /// <summary>
        /// Set by the constructor's cast, which throws if the parent does not implement the
        /// container interface.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers that are currently advised. This is null until Init runs, and null again
        /// after teardown.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Must run before the connection point or the helper list is used, because both stay null
        /// until then.
        /// </summary>
        private void Init() {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP;
            global::System.Guid g = new global::System.Guid(new byte[] {
                        91,
                        60,
                        186,
                        18,
                        179,
                        103,
                        2,
                        74,
                        179,
                        63,
                        112,
                        245,
                        209,
                        213,
                        71,
                        102});
            pCP = null;
            // If this lookup throws, neither the connection point nor the helper list is set.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        public _DLSSSWAEvents_EventProvider(object parent) {
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(parent));
        }
        
        /// <summary>
        /// Unadvises every sink helper still advised and releases the connection point. A finalizer
        /// must not throw, so a failure here is dropped.
        /// </summary>
        ~_DLSSSWAEvents_EventProvider() {
            global::System.Threading.Monitor.Enter(this);
            try {
                // Before Init, or after an earlier teardown, this is null, so the helper list,
                // which may also be null, is never enumerated.
                if ((this.m_ConnectionPoint != null)) {
                    foreach (global::LSSSWALib._DLSSSWAEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    global::System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = this.m_ConnectionPoint;
                    // Clearing both fields turns a second teardown into a no-op.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(connectionPoint);
                }
            }
            catch (global::System.Exception) {
            }
            finally {
                global::System.Threading.Monitor.Exit(this);
            }
        }
        
        public void Dispose() {
            // Runs the finalizer's cleanup now through reflection, then suppresses finalization so
            // that it does not run again.
            typeof(object).GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
