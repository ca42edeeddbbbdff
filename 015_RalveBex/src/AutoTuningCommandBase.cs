/*
 * Gives each tuning step a common base: the cancellation token and shared parameter object set at
 * construction, and reactive channels the runner assigns before Execute. Its helpers turn a failed
 * error code or a cancellation into the exceptions that AutoTuning's command loop catches. It also
 * supplies a saturation test on peak data and a fixed-step detector-voltage correction derived
 * from a centroid intensity window.
 */
using RalveBex;
using RalveBex.Device;
using System.Threading;
using System;
using Reactive.Bindings;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// チューニングコマンドの基底クラス
    /// </summary>
    internal class AutoTuningCommandBase
    {
        /// <summary>
        /// チューニングコマンドで利用する情報クラス
        /// </summary>
        protected AutoTuningCommonParameter _commonParameter;

        /// <summary>
        /// オートチューニングキャンセルトークン
        /// </summary>
        protected CancellationToken _cancelToken;

        /// <summary>
        /// チューニングコマンドで利用する情報クラス
        /// </summary>
        protected AutoTuningCommonParameter CommonParameter { get { return _commonParameter; } }

        /// <summary>
        /// Inclusive intensity window used when isInitialAdjust is true.
        /// </summary>
        private readonly uint LOWER_CENTROID_INTENSITY_INITIAL_ADJUST = 400000;
        private readonly uint UPPER_CENTROID_INTENSITY_INITIAL_ADJUST = 600000;
        /// <summary>
        /// Narrower, lower window used by default.
        /// </summary>
        private readonly uint LOWER_CENTROID_INTENSITY_DETHV_ADJUST = 200000;
        private readonly uint UPPER_CENTROID_INTENSITY_DETHV_ADJUST = 350000;

        /// <summary>
        /// Voltage bounds in kV; AutoTuningCommandDetHVAdjust ends its loop with an error once its
        /// voltage leaves them.
        /// </summary>
        protected const float DETECTOR_VOLTAGE_MAX_0_1KV = 3.5f;
        protected const float DETECTOR_VOLTAGE_MIN_0_1KV = 0.1f;

        protected const uint OFFSET_MAX = 9999;

        protected ReactivePropertySlim<ChangeManualTuningStateNotify> _ChangeManualTuningStateNotify;

        protected ReactivePropertySlim<SysChkDeviceControlRequestNotify> _DeviceControlRequestNotify;

        /// <summary>
        /// Write-only; AutoTuning assigns the shared property before each Execute.
        /// </summary>
        public ReactivePropertySlim<ChangeManualTuningStateNotify> ChangeManualTuningStateNotifyStatus { set { _ChangeManualTuningStateNotify = value; } }

        public ReactivePropertySlim<SysChkDeviceControlRequestNotify> DeviceControlRequestNotifyStatus { set { _DeviceControlRequestNotify = value; } }

		/// <summary>
		/// Assigned by AutoTuning before Execute; it stays null for a command run outside that
		/// loop.
		/// </summary>
		public ReactivePropertySlim<PeakMonitorDataWrapper> PeakMonitor { get; set; }


        /// <summary>
        ///オートチューニングを実行するためのクラス
        /// </summary>
        /// <param name="cancelToken">キャンセルトークン</param>
        /// <param name="commonParameter">コマンドクラス用のコモンパラメータ</param>
        protected AutoTuningCommandBase(CancellationToken cancelToken, AutoTuningCommonParameter commonParameter)
        {
            _cancelToken = cancelToken;
            _commonParameter = commonParameter;
        }


        protected bool IsAbort()
        {
            return _cancelToken.IsCancellationRequested;
        }

        /// <summary>
        /// オートチューニング強制中止要求を受けたか
        /// </summary>
        protected void CheckAbort()
        {
            // Throws AutoTuningAbortExcepton, which AutoTuning catches to end the run as aborted
            // instead of failed.
            if(IsAbort())
            {
                throw new AutoTuningAbortExcepton();
            }
        }

        /// <summary>
        /// 処理が完了したか。
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        protected void CheckError(ErrorCodeDefinition.ErrorCode errorCode, IAutoTuningLogger logger)
        {
            // Logs before throwing, so the log shows which code stopped the step; AutoTuning
            // copies ErrorCode into LastError.
            if (ErrorCodeDefinition.IsFailed(errorCode))
            {
                logger.WriteComment("[Error]throw AutoTuningErrorExcepton(" + errorCode + ")");
                throw new AutoTuningErrorExcepton(errorCode);
            }
        }

        /// <summary>
        /// 処理中止判定
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        protected bool IsStop(ErrorCodeDefinition.ErrorCode errorCode)
        {
            // True on a failed code or a cancellation, without throwing.
            return ErrorCodeDefinition.IsFailed(errorCode) || IsAbort();
        }

        /// <summary>
        /// 飽和判定
        /// </summary>
        /// <param name="peakData">ピークデータセット</param>
        /// <returns>true:飽和 false:問題なし</returns>
		protected bool IsSaturated(PeakMonitorDataSetWrapper peakData)
        {
            // Missing peak data counts as not saturated.
            if(peakData == null)
            {
                return false;
            }

            // One saturated entry in the list is enough.
            if(peakData.IsSaturatedList.Any(x => x))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 検出器印加電圧調整値を計算する
        /// </summary>
        /// <param name="centroidIntensity">検出強度</param>
        /// <returns>検出器印加電圧調整値</returns>
		protected float CalculateDetHvAdjustmentValue(uint centroidIntensity, bool isInitialAdjust = false)
        {
            // 本来0.005kV単位で電圧調整値を計算するのですが、外部電圧で調整を行うと0.1kVが最小単位のため、
            // 0.05kVにして調整を行います

            uint LOWER;
            uint UPPER;

            if(isInitialAdjust)
            {
                LOWER = LOWER_CENTROID_INTENSITY_INITIAL_ADJUST;
                UPPER = UPPER_CENTROID_INTENSITY_INITIAL_ADJUST;
            }
            else
            {
                LOWER = LOWER_CENTROID_INTENSITY_DETHV_ADJUST;
                UPPER = UPPER_CENTROID_INTENSITY_DETHV_ADJUST;
            }

            // With the default window, 300000 gives 0, 150000 gives +0.05 and 400000 gives -0.05;
            // with isInitialAdjust, 300000 is below 400000 and gives +0.05.
            if(centroidIntensity >= LOWER && centroidIntensity <= UPPER)
            {
                return 0.0f;
            }
            else if(centroidIntensity < LOWER)
            {
                // Below the window the voltage is raised and above it lowered, both by the same
                // fixed 0.05 step.
                return 0.05f;
            }
            else
            {
                return -0.05f;
            }
        }

        /// <summary>
        /// オートチューニングの処理(チューニングコマンド)で発生した致命的なエラーを伝播するクラス
        /// </summary>
        public class AutoTuningErrorExcepton : System.Exception
        {
            /// <summary>
            /// Carries the failing code to the catch block in AutoTuning.
            /// </summary>
            public AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode errorCode)
            {
                ErrorCode = errorCode;
            }

            public ErrorCodeDefinition.ErrorCode ErrorCode { get; set; }
        }
        /// <summary>
        /// Has no payload; only its type distinguishes cancellation from errors.
        /// </summary>
        public class AutoTuningAbortExcepton : System.Exception
        {
            public AutoTuningAbortExcepton()
            {

            }
        }
    }
}
