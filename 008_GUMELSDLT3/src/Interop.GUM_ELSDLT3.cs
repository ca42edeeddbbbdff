/*
 * Forwards incoming IGUM_Event callbacks to optional .NET delegates. Each of the ten interface
 * methods checks its own delegate field and, if it is set, calls it with the arguments unchanged.
 * If the field is null, the callback is dropped silently. Handlers are attached by assigning these
 * public fields. The class never combines or removes handlers itself.
 */
namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IGUM_Event_SinkHelper : IGUM_Event
    {
        
        /// <summary>
        /// One delegate field per event method. A null field makes the matching callback do
        /// nothing. Assigning a new delegate replaces the old one.
        /// </summary>
        public IGUM_Event_OnStandbyAcquisitionEventHandler m_OnStandbyAcquisitionDelegate;
        
        public IGUM_Event_OnStartAcquisitionEventHandler m_OnStartAcquisitionDelegate;
        
        public IGUM_Event_OnEndAcquisitionEventHandler m_OnEndAcquisitionDelegate;
        
        public IGUM_Event_OnEndTimeProgramEventHandler m_OnEndTimeProgramDelegate;
        
        public IGUM_Event_OnReleaseAllRawDataEventHandler m_OnReleaseAllRawDataDelegate;
        
        public IGUM_Event_OnStartPlotEventHandler m_OnStartPlotDelegate;
        
        public IGUM_Event_OnNotifyEventHandler m_OnNotifyDelegate;
        
        public IGUM_Event_OnNotifyProgressEventHandler m_OnNotifyProgressDelegate;
        
        public IGUM_Event_OnBroadcastInterInstEventHandler m_OnBroadcastInterInstDelegate;
        
        public IGUM_Event_OnErrorInfoEventHandler m_OnErrorInfoDelegate;
        
        /// <summary>
        /// Starts at zero in the constructor. Nothing in this class reads or changes it after that,
        /// so any other value has to be set from outside.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The same pattern is used by every method below. It reads the field, checks it for null,
        /// and invokes it on the calling thread. Any exception the handler throws goes back to
        /// whoever raised the event.
        /// </summary>
        public void OnStandbyAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID)
        {
            if ((this.m_OnStandbyAcquisitionDelegate != null))
            {
                this.m_OnStandbyAcquisitionDelegate(bstrLogicalName, pUnknown, lSessionID);
                return;
            }
        }
        
        public void OnStartAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID)
        {
            if ((this.m_OnStartAcquisitionDelegate != null))
            {
                this.m_OnStartAcquisitionDelegate(bstrLogicalName, pUnknown, lSessionID);
                return;
            }
        }
        
        /// <summary>
        /// Unlike the other acquisition events, this one also passes lRawDataID to the handler.
        /// </summary>
        public void OnEndAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID, int lRawDataID)
        {
            if ((this.m_OnEndAcquisitionDelegate != null))
            {
                this.m_OnEndAcquisitionDelegate(bstrLogicalName, pUnknown, lSessionID, lRawDataID);
                return;
            }
        }
        
        public void OnEndTimeProgram(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID)
        {
            if ((this.m_OnEndTimeProgramDelegate != null))
            {
                this.m_OnEndTimeProgramDelegate(bstrLogicalName, pUnknown, lSessionID);
                return;
            }
        }
        
        public void OnReleaseAllRawData(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID)
        {
            if ((this.m_OnReleaseAllRawDataDelegate != null))
            {
                this.m_OnReleaseAllRawDataDelegate(bstrLogicalName, pUnknown, lSessionID);
                return;
            }
        }
        
        public void OnStartPlot(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID)
        {
            if ((this.m_OnStartPlotDelegate != null))
            {
                this.m_OnStartPlotDelegate(bstrLogicalName, pUnknown, lSessionID);
                return;
            }
        }
        
        /// <summary>
        /// vData is passed on as the same IGUD_NotifyData reference it arrived as.
        /// </summary>
        public void OnNotify(string bstrLogicalName, System.IntPtr pUnknown, IGUD_NotifyData vData)
        {
            if ((this.m_OnNotifyDelegate != null))
            {
                this.m_OnNotifyDelegate(bstrLogicalName, pUnknown, vData);
                return;
            }
        }
        
        /// <summary>
        /// lProgress and nUser are handed over untouched. This code applies no range check or
        /// scaling to either one.
        /// </summary>
        public void OnNotifyProgress(string bstrLogicalName, System.IntPtr pUnknown, int lProgress, int nUser)
        {
            if ((this.m_OnNotifyProgressDelegate != null))
            {
                this.m_OnNotifyProgressDelegate(bstrLogicalName, pUnknown, lProgress, nUser);
                return;
            }
        }
        
        /// <summary>
        /// Takes both a target and a source logical name plus a message string, and forwards all
        /// four arguments in the same order.
        /// </summary>
        public void OnBroadcastInterInst(string bstrLogicalTarget, string bstrLogicalSource, System.IntPtr pUnknown, string bstrMessage)
        {
            if ((this.m_OnBroadcastInterInstDelegate != null))
            {
                this.m_OnBroadcastInterInstDelegate(bstrLogicalTarget, bstrLogicalSource, pUnknown, bstrMessage);
                return;
            }
        }
        
        /// <summary>
        /// Follows the same pattern as OnNotify, with an IGUD_ErrorInfo value in place of notify
        /// data.
        /// </summary>
        public void OnErrorInfo(string bstrLogicalTarget, System.IntPtr pUnknown, IGUD_ErrorInfo vErrorInfo)
        {
            if ((this.m_OnErrorInfoDelegate != null))
            {
                this.m_OnErrorInfoDelegate(bstrLogicalTarget, pUnknown, vErrorInfo);
                return;
            }
        }
        
        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create the helper.
        /// It starts with a zero cookie and no handlers, so every callback is ignored until a field
        /// is assigned.
        /// </summary>
        internal IGUM_Event_SinkHelper()
        {
            this.m_dwCookie = 0;
            m_OnStandbyAcquisitionDelegate = null;
            this.m_OnStartAcquisitionDelegate = null;
            this.m_OnEndAcquisitionDelegate = null;
            this.m_OnEndTimeProgramDelegate = null;
            this.m_OnReleaseAllRawDataDelegate = null;
            this.m_OnStartPlotDelegate = null;
            this.m_OnNotifyDelegate = null;
            this.m_OnNotifyProgressDelegate = null;
            this.m_OnBroadcastInterInstDelegate = null;
            this.m_OnErrorInfoDelegate = null;
        }
    }
}
