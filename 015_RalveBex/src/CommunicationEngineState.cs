/*
 * Lists every state value the communication engine can report. Many names are aliases assigned the
 * value of another member, so they compare equal and cannot be told apart at run time. Values 0 to
 * 14 hold the grouped states with their aliases, 15 to 19 are unused, and from Maintenance = 20
 * every later member is numbered implicitly in declaration order.
 * CommunicationEngineStateExtensions groups these values into predicates.
 */
namespace RalveBex
{
    /// <summary>
    /// 通信エンジンの状態
    /// The engine code names its states in five naming generations (connection, Ce*, UPPER_CASE,
    /// acquisition and system-status names). Names that one part sets and another part reads for
    /// the same state share one value.
    /// </summary>
    public enum CommunicationEngineState
    {
        // 未接続 (初期状態。ClosePort の後もここへ戻る)
        Idle = 0,
        /// <summary>
        /// An alias takes the exact value of its target. A member added here without an initializer
        /// would take Idle + 1 and collide with Connect.
        /// </summary>
        Undefined = Idle,
        UNINITIALIZED = Idle,
        NotConnected = Idle,

        // ポート接続済み、機器初期化前
        Connect = 1,
        CommunicationPortInfoSet = Connect,
        MOVING_ONLINE = Connect,
        Opened = Connect,

        // 機器初期化済み (InitializeDevice 完了)
        CommunicationPortOpened = 2,
        Standby = CommunicationPortOpened,
        OpenedOpenComponent = CommunicationPortOpened,
        /// <summary>
        /// OpenedOpenComponent shares the value 2 with Standby, so CanStandbyPeakMonitorScan
        /// accepts Standby through this name.
        /// </summary>
        CeStatusCommNormal = CommunicationPortOpened,

        // 取込準備 (メソッド送信済み)
        SetStart = 3,
        CeAcqReady = SetStart,
        ACQUISITION_READY = SetStart,

        // 取込中
        Running = 4,
        CeAcqDataCommStarted = Running,

        // 取込終了 (残りのデータを読み出し中)
        Completed = 5,
        CeAcqDataCommRunning = Completed,

        // 平衡化済み、取込開始可能
        SetDone_Equilibrated = 6,
        /// <summary>
        /// SetDone_Equilibrated is 6, but SetDone and SetDone_Equilibrating below are separate
        /// implicit values (61 and 62), not aliases of it.
        /// </summary>
        CeReadyForAcquisition = SetDone_Equilibrated,

        // ピークモニタ準備
        PeakMonitorStandby = 7,
        Idle_PeakMonitor = PeakMonitorStandby,

        // ピークモニタ実行中
        PeakMonitorScanning = 8,
        PeakMonitor = PeakMonitorScanning,
        ConnectedPeakMonitorExecuting = PeakMonitorScanning,

        // 手動取込準備
        MANUAL_ACQUISITION_READY = 9,
        Idle_MobileAcquisition = MANUAL_ACQUISITION_READY,

        // 手動取込実行中
        MANUAL_ACQUISITION_EXECUTING = 10,
        MobileAcquisition = MANUAL_ACQUISITION_EXECUTING,

        // ファームウェア更新中
        FirmwareUpdate = 11,
        InterfaceFirmwareVersionUpdating = FirmwareUpdate,

        // ファームウェア更新後
        POST_FIRMWARE_UPDATE = 12,
        InterfaceFirmwareVersionUpdated = POST_FIRMWARE_UPDATE,

        // オートチューニング中
        AutoTuning = 13,
        AUTO_TUNING_EXECUTE = AutoTuning,

        // システムチェック中
        SystemCheck = 14,
        SystemChecking = SystemCheck,

        // 接続系
        Maintenance = 20,
        /// <summary>
        /// Each member without an initializer is one more than the one before: Connected is 21,
        /// Initialized 22, and so on. Inserting or reordering any member from here on renumbers all
        /// that follow.
        /// </summary>
        Connected,
        Initialized,
        ManualTuning,
        DataAcquisition,
        Waiting,
        AcquisitionS1,
        SystemCheckPeakMonitor,
        SystemCheckCalibration,
        DataAcquisitionHold,
        DataAcquisitionWait,
        TransitionToConnected,
        TransitionToDataAcquisition,
        TransitionToStandby,
        TransitionToSCInjection,
        TransitionToSCPeakMonitor,
        SCInjection,
        NonCommunicationTest,
        WarmUp,
        WarmingUp,
        WarmedUp,
        Shutdown,
        ShuttingDown,
        ShutdownComplete,

        // Ce 系
        CeBaseLineStarted,
        CeAcqRequested,
        CeReadyForPlot,
        CeInvalidState,
        CeAcqReqSent,
        CeAcqPowerPMonitorCommStarted,
        CeToBufferCommStarted,
        CeAcqBufferCommDone,
        CeAcqPowerChecking,
        CeUnTunedAcqReady,
        CeToStandbyComm,
        CeToStandbyCommRunning,
        CeToStandbyCommDone,
        CeToStandbyCommErrorWaiting,

        // 大文字系
        WAITING_RECONNECTION,
        CALIBRATION_EXECUTE,
        MOVING_MAINTENANCE,

        // 取込系
        SetDone,
        SetDone_Equilibrating,
        SetStart_Equilibrating,
        SetStart_Equilibrated,
        Idle_Library,
        Idle_Optimize,
        Idle_Heating,
        Idle_Equilibrating,
        Running_AcquisitionDataProcessing,
        AcquisitionError,
        /// <summary>
        /// Off, Opening, Disconnecting and Closing, together with Idle and Maintenance, are the
        /// states IsPortOpened treats as closed. Forced_Stopping and all other states count as
        /// open.
        /// </summary>
        Off,
        Opening,
        Disconnecting,
        Closing,
        Forced_Stopping,

        // 装置ステータス系
        Stop,
        Stopped,
        StartingUp,
        RebootWaitingToShutdownCompleted,
        NotReady,
        NotReadyStartingRotaryPump,
        NotReadyStartingTurboPump,
        NotReadyIroningSyringePump,
        NotReadyHeatingHeaters,
        Ready,
        ReadyIroningSyringePump,
        ReadyHeatingHeaters,
        AutoFilling,
        AutoFillingInProgress,
        AutoFillingCompleted,
        RetryingOpenComponent,
        SysChkManualTuningModeOn,
        TGC_ManualTuningModeOn,
        FirmwareUpdateNotStoppedPower,
        FirmwareUpdateStoppedPower,
        MethodOperationReady,
        TuneOperationReady,
        PreparingForAutoTuning,
        PreparingQuickCondition,
        UpdatingDeviceInformation,
    }
}
