namespace Interop.GUM_CalvetixQTFL
{
    /// <summary>
    /// The .NET side of IGUM_Event on CalvetixGUM_QTFLClass, one add_/remove_ pair per callback.
    /// They are methods, not events, because the class has methods of the same names
    /// (OnNotify, OnStartAcquisition, ...) that an event could not share. No file holds an event
    /// provider for IGUM_Event, so this interface names none (no ComEventInterface).
    /// </summary>
    public interface IGUM_Event_Event
    {
        void add_OnStandbyAcquisition(IGUM_Event_OnStandbyAcquisitionEventHandler handler);
        void remove_OnStandbyAcquisition(IGUM_Event_OnStandbyAcquisitionEventHandler handler);
        void add_OnStartAcquisition(IGUM_Event_OnStartAcquisitionEventHandler handler);
        void remove_OnStartAcquisition(IGUM_Event_OnStartAcquisitionEventHandler handler);
        void add_OnEndAcquisition(IGUM_Event_OnEndAcquisitionEventHandler handler);
        void remove_OnEndAcquisition(IGUM_Event_OnEndAcquisitionEventHandler handler);
        void add_OnEndTimeProgram(IGUM_Event_OnEndTimeProgramEventHandler handler);
        void remove_OnEndTimeProgram(IGUM_Event_OnEndTimeProgramEventHandler handler);
        void add_OnReleaseAllRawData(IGUM_Event_OnReleaseAllRawDataEventHandler handler);
        void remove_OnReleaseAllRawData(IGUM_Event_OnReleaseAllRawDataEventHandler handler);
        void add_OnStartPlot(IGUM_Event_OnStartPlotEventHandler handler);
        void remove_OnStartPlot(IGUM_Event_OnStartPlotEventHandler handler);
        void add_OnNotify(IGUM_Event_OnNotifyEventHandler handler);
        void remove_OnNotify(IGUM_Event_OnNotifyEventHandler handler);
        void add_OnNotifyProgress(IGUM_Event_OnNotifyProgressEventHandler handler);
        void remove_OnNotifyProgress(IGUM_Event_OnNotifyProgressEventHandler handler);
        void add_OnBroadcastInterInst(IGUM_Event_OnBroadcastInterInstEventHandler handler);
        void remove_OnBroadcastInterInst(IGUM_Event_OnBroadcastInterInstEventHandler handler);
        void add_OnErrorInfo(IGUM_Event_OnErrorInfoEventHandler handler);
        void remove_OnErrorInfo(IGUM_Event_OnErrorInfoEventHandler handler);
    }
}
