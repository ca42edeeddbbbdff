/*
 * Classifies a CommunicationEngineState into the conditions tested before acting: port open,
 * firmware updating, initialized, and whether a method download, acquisition start, peak monitor
 * or manual acquisition is allowed. Each test checks membership in one of the static arrays or
 * compares against named members. Enumerable.Contains compares values, so a state matches
 * whichever of its alias names is listed. IsInitialized builds on IsPortOpened, and the standby
 * and peak monitor tests build on CanDownloadMethod, so changing one array changes every test
 * built on it.
 */
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// CommunicationEngineState の判定
    /// 同じ状態が複数の名前 (同じ値) を持つため、switch ではなく一覧との比較で判定する。
    /// </summary>
    public static class CommunicationEngineStateExtensions
    {
        /// <summary>ポートが開いていない状態</summary>
        private static readonly CommunicationEngineState[] PortClosedStates =
        {
            CommunicationEngineState.Idle,
            CommunicationEngineState.Undefined,
            CommunicationEngineState.Maintenance,
            CommunicationEngineState.Off,
            CommunicationEngineState.Opening,
            CommunicationEngineState.Closing,
            CommunicationEngineState.Disconnecting,
        };

        /// <summary>ファームウェア更新中の状態</summary>
        private static readonly CommunicationEngineState[] FirmwareUpdatingStates =
        {
            CommunicationEngineState.FirmwareUpdate,
            CommunicationEngineState.InterfaceFirmwareVersionUpdating,
            CommunicationEngineState.POST_FIRMWARE_UPDATE,
            CommunicationEngineState.InterfaceFirmwareVersionUpdated,
            CommunicationEngineState.WAITING_RECONNECTION,
        };

        /// <summary>装置が起動済み (NotReady / Ready) の状態</summary>
        private static readonly CommunicationEngineState[] InstrumentOnStates =
        {
            CommunicationEngineState.NotReady,
            CommunicationEngineState.NotReadyStartingRotaryPump,
            CommunicationEngineState.NotReadyStartingTurboPump,
            CommunicationEngineState.NotReadyIroningSyringePump,
            CommunicationEngineState.NotReadyHeatingHeaters,
            CommunicationEngineState.Ready,
            CommunicationEngineState.ReadyIroningSyringePump,
            CommunicationEngineState.ReadyHeatingHeaters,
        };

        /// <summary>取込準備 (メソッド送信済み、取込開始前) の状態</summary>
        private static readonly CommunicationEngineState[] AcquisitionStandbyStates =
        {
            CommunicationEngineState.CeAcqReady,
            CommunicationEngineState.ACQUISITION_READY,
            CommunicationEngineState.SetStart,
            CommunicationEngineState.SetDone,
            CommunicationEngineState.SetDone_Equilibrating,
            CommunicationEngineState.SetDone_Equilibrated,
            CommunicationEngineState.CeReadyForAcquisition,
        };

        /// <summary>データ取込中の状態</summary>
        private static readonly CommunicationEngineState[] DataAcquiringStates =
        {
            CommunicationEngineState.Running,
            CommunicationEngineState.CeAcqDataCommStarted,
            CommunicationEngineState.Running_AcquisitionDataProcessing,
            CommunicationEngineState.AcquisitionError,
        };

        /// <summary>手動取込中の状態</summary>
        private static readonly CommunicationEngineState[] ManualAcquisitionStates =
        {
            CommunicationEngineState.MANUAL_ACQUISITION_READY,
            CommunicationEngineState.Idle_MobileAcquisition,
            CommunicationEngineState.MANUAL_ACQUISITION_EXECUTING,
            CommunicationEngineState.MobileAcquisition,
        };

        /// <summary>
        /// Defined by exclusion: any value not in PortClosedStates counts as open, including
        /// members added later, for example FirmwareUpdate or Forced_Stopping.
        /// </summary>
        public static bool IsPortOpened(this CommunicationEngineState state)
        {
            return !PortClosedStates.Contains(state);
        }

        public static bool IsFirmwareUpdatingStatus(this CommunicationEngineState state)
        {
            return FirmwareUpdatingStates.Contains(state);
        }

        /// <summary>
        /// InitializeDevice を終えた状態か (ポート情報設定直後・ファームウェア更新中は除く)
        /// </summary>
        public static bool IsInitialized(this CommunicationEngineState state)
        {
            // CommunicationPortInfoSet is 1, the same value as Connect, Opened and MOVING_ONLINE,
            // so all of them fail. For example, Opened gives false while Standby (2) gives true.
            return state.IsPortOpened()
                && !state.IsFirmwareUpdatingStatus()
                && state != CommunicationEngineState.CommunicationPortInfoSet;
        }

        /// <summary>
        /// メソッドを送信できる状態か (装置起動済み、または取込準備・取込完了)
        /// </summary>
        public static bool CanDownloadMethod(this CommunicationEngineState state)
        {
            // Completed (5, also CeAcqDataCommRunning) is accepted but Running (4) is not, so a
            // method can be sent after acquisition has ended but not while it runs.
            return InstrumentOnStates.Contains(state)
                || AcquisitionStandbyStates.Contains(state)
                || state == CommunicationEngineState.Completed;
        }

        /// <summary>
        /// CanStandbyAcquisition and CanStandbyPlot return exactly the CanDownloadMethod result, so
        /// changing that method changes both.
        /// </summary>
        public static bool CanStandbyAcquisition(this CommunicationEngineState state)
        {
            return state.CanDownloadMethod();
        }

        public static bool CanStandbyPlot(this CommunicationEngineState state)
        {
            return state.CanDownloadMethod();
        }

        /// <summary>
        /// 取込を開始できる状態か (取込準備済み)
        /// </summary>
        public static bool CanStartPlot(this CommunicationEngineState state)
        {
            // Narrower than CanDownloadMethod: Completed and the instrument-on states give false
            // here.
            return AcquisitionStandbyStates.Contains(state);
        }

        /// <summary>
        /// 分析開始可能か (平衡化済み。allowsUnstableStart が true なら平衡化前でも可)
        /// </summary>
        public static bool IsReadyForAcquisition(this CommunicationEngineState state, bool allowsUnstableStart)
        {
            // CeReadyForAcquisition has the same value as SetDone_Equilibrated, so both
            // comparisons test the same value.
            if (state == CommunicationEngineState.SetDone_Equilibrated || state == CommunicationEngineState.CeReadyForAcquisition)
            {
                return true;
            }
            // SetDone (61) and SetDone_Equilibrating (62) pass only when allowsUnstableStart is
            // true. SetStart (3) and SetStart_Equilibrated fail either way.
            return allowsUnstableStart
                && (state == CommunicationEngineState.SetDone || state == CommunicationEngineState.SetDone_Equilibrating);
        }

        public static bool IsDataAcquiring(this CommunicationEngineState state)
        {
            // AcquisitionError counts as acquiring; Completed does not.
            return DataAcquiringStates.Contains(state);
        }

        /// <summary>
        /// ピークモニタを開始できる状態か (装置起動済みで取込中でない、またはピークモニタ停止直後)
        /// </summary>
        public static bool CanStandbyPeakMonitorScan(this CommunicationEngineState state)
        {
            // OpenedOpenComponent is 2, shared with Standby and CommunicationPortOpened, so an
            // initialized instrument can start a peak monitor. So can one already in
            // PeakMonitorStandby (7) or PeakMonitorScanning (8).
            return state.CanDownloadMethod()
                || state == CommunicationEngineState.OpenedOpenComponent
                || state == CommunicationEngineState.PeakMonitorStandby
                || state == CommunicationEngineState.PeakMonitorScanning;
        }

        /// <summary>
        /// 手動取込メソッドを送信できる状態か (手動取込の準備中・実行中でない)
        /// </summary>
        public static bool CanSendManualAcquisitionMethod(this CommunicationEngineState state)
        {
            // Idle gives false because the port is closed, and the two manual acquisition states
            // give false under any of their names. Running (4), for example, gives true.
            return state.IsPortOpened() && !ManualAcquisitionStates.Contains(state);
        }
    }
}
