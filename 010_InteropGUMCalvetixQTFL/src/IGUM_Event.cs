/*
 * Pairs the component's callback interface with one delegate per callback. Each delegate takes the
 * same parameters in the same order as its IGUM_Event method, so a sink can pass a callback's
 * arguments to a handler unchanged. pUnknown arrives as a raw IntPtr rather than a marshalled
 * object, and no parameter has MarshalAs, so strings use default marshalling.
 */
namespace Interop.GUM_CalvetixQTFL
{
    /// <summary>
    /// The component's event source interface, named by CalvetixGUM_QTFLClass's
    /// ComSourceInterfaces and implemented by IGUM_Event_SinkHelper, whose methods give its members.
    /// No file holds its IID, so it is declared without ComImport and Guid.
    /// </summary>
    public interface IGUM_Event
    {
        void OnStandbyAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);
        void OnStartAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);
        /// <summary>
        /// This is the only acquisition callback with a fourth argument, lRawDataID.
        /// </summary>
        void OnEndAcquisition(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID, int lRawDataID);
        void OnEndTimeProgram(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);
        void OnReleaseAllRawData(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);
        void OnStartPlot(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);
        /// <summary>
        /// IGUD_NotifyData declares no members, so a handler can pass vData on but cannot read it
        /// through this type.
        /// </summary>
        void OnNotify(string bstrLogicalName, System.IntPtr pUnknown, IGUD_NotifyData vData);
        void OnNotifyProgress(string bstrLogicalName, System.IntPtr pUnknown, int lProgress, int nUser);
        /// <summary>
        /// Carries both a target name and a source name, while each of the other callbacks carries
        /// a single name.
        /// </summary>
        void OnBroadcastInterInst(string bstrLogicalTarget, string bstrLogicalSource, System.IntPtr pUnknown, string bstrMessage);
        void OnErrorInfo(string bstrLogicalTarget, System.IntPtr pUnknown, IGUD_ErrorInfo vErrorInfo);
    }

    public delegate void IGUM_Event_OnStandbyAcquisitionEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);

    public delegate void IGUM_Event_OnStartAcquisitionEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);

    /// <summary>
    /// Must keep the parameter list of OnEndAcquisition, including lRawDataID, whenever either side
    /// changes.
    /// </summary>
    public delegate void IGUM_Event_OnEndAcquisitionEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID, int lRawDataID);

    public delegate void IGUM_Event_OnEndTimeProgramEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);

    public delegate void IGUM_Event_OnReleaseAllRawDataEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);

    public delegate void IGUM_Event_OnStartPlotEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lSessionID);

    public delegate void IGUM_Event_OnNotifyEventHandler(string bstrLogicalName, System.IntPtr pUnknown, IGUD_NotifyData vData);

    public delegate void IGUM_Event_OnNotifyProgressEventHandler(string bstrLogicalName, System.IntPtr pUnknown, int lProgress, int nUser);

    public delegate void IGUM_Event_OnBroadcastInterInstEventHandler(string bstrLogicalTarget, string bstrLogicalSource, System.IntPtr pUnknown, string bstrMessage);

    public delegate void IGUM_Event_OnErrorInfoEventHandler(string bstrLogicalTarget, System.IntPtr pUnknown, IGUD_ErrorInfo vErrorInfo);
}
