/*
 * Events the communication engine publishes; the eight members take the implicit values 0 to 7 in
 * declaration order.
 */
namespace RalveBex
{
    /// <summary>
    /// 通信エンジンが EventStream に流すイベント
    /// </summary>
    public enum CommunicationEngineEvent
    {
        NebulizingGasOff,
        PortClosed,
        AcquisitionReady,
        AcquisitionStarted,
        AcquisitionAborted,
        AcquisitionEnded,
        PlotStarted,
        DetectorVoltageUpdateRequest,
    }
}
