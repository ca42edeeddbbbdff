/*
 * Runs a system check as a sequence of commands on a background task, and exposes its state,
 * progress, result and notifications to callers. StartSystemCheck works only from Stop. Under a
 * lock it builds the shared command properties, the command list and its time estimate, sets
 * Execting, and returns before any command runs. The task ends in Completed, Failed or Aborted,
 * and its finally block stops sample injection, switches the ion gauge off and closes the log.
 * StopSystemCheck cancels the shared token, and ClearSystemCheck puts the state back to Stop,
 * which the next start requires.
 */
using Reactive.Bindings;
using RalveBex;
using RalveBex.Device;
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RalveBex
{
    /// <summary>
    /// SYSTEM CHECK 処理を担当するクラス
    /// </summary>
    public class SystemCheckEngine
    {
        /// <summary>
        /// ファームウェア操作用 I/F
        /// </summary>
        private IFirmware _firmware;

        /// <summary>
        /// System Check 設定情報
        /// </summary>
        private ConfigInformation _ConfigInformation;

        /// <summary>
        /// インスツルメントステータスストリーム
        /// </summary>
        private IObservable<InstrumentStatus> _instrumentStatusStream;

        /// <summary>
        /// 通信エンジンの状態
        /// </summary>
        private IObservable<CommunicationEngineState> _ceState;

        /// <summary>
        /// System Check の予想所要時間（ミリ秒）
        /// </summary>
        private uint _estimateTime;

        /// <summary>
        /// System Check 開始時のティック（ミリ秒）
        /// </summary>
        private int _startingTime;

        /// <summary>
        /// キャンセルトークンソース
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;
        /// <summary>
        /// This token is taken from _cancelTokenSource at start and passed into the command
        /// properties, so Cancel in StopSystemCheck reaches the task and the commands.
        /// </summary>
        private CancellationToken _cancelToken;


        /// <summary>
        /// ログファイルパスを取得する
        /// </summary>
        public string LogFilePath
        {
            // The path is set from the logger when a run starts and reset to an empty string by
            // the task's finally block.
            get => _logFilePath;
        }

        /// <summary>
        /// SYSCHK状態通知 を受け取るためのプロパティ
        /// </summary>
        public ReactivePropertySlim<SystemCheckStatus> Status => _systemCheckStatus;

        /// <summary>
        /// MSCheck結果を受け取るためのプロパティ
        /// </summary>
        public ReactivePropertySlim<SystemCheckResult> SystemCheckResult => _systemCheckResult;

        /// <summary>
        /// 手動チューニング状態変更 を受け取るためのプロパティ
        /// </summary>
        public ReactivePropertySlim<ChangeManualTuningStateNotify> ChangeManualTuningStateNotifyStatus => _changeManualTuningStateNotifyStatus;

        /// <summary>
        /// 標準試料導入=開始/標準試料導入=終了 デバイス制御要求 を受け取るためのプロパティ
        /// </summary>
        public ReactivePropertySlim<SysChkDeviceControlRequestNotify> DeviceControlRequestNotifyStatus => _deviceControlRequestNotifyStatus;

        /// <summary>
        /// SYSTEM CHECK 実行中に発生した回復不能なエラー情報
        /// </summary>
        public IObservable<ErrorCodeDefinition.ErrorCode> NonstopError => _nonstopError.AsObservable().Synchronize().ObserveOn(TaskPoolScheduler.Default);

        /*
         * プロパティ値操作用ロックオブジェクト
         */
        private object _syncObject = new object();

        /*
         * GetSystemCheckState で返す用の値。
         */
        private readonly ReactivePropertySlim<SystemCheckStatus> _systemCheckStatus
            = new ReactivePropertySlim<SystemCheckStatus>(SystemCheckStatus.Stop);

        /// <summary>
        /// MSCheck結果は別途保持する。
        /// </summary>
        private readonly ReactivePropertySlim<SystemCheckResult> _systemCheckResult = new ReactivePropertySlim<SystemCheckResult>(new RalveBex.SystemCheckResult());

        /// <summary>
        /// 手動チューニング状態通知 外部制御用
        /// </summary>
        private ReactivePropertySlim<ChangeManualTuningStateNotify> _changeManualTuningStateNotifyStatus = new ReactivePropertySlim<ChangeManualTuningStateNotify>(ChangeManualTuningStateNotify.None, ReactivePropertyMode.RaiseLatestValueOnSubscribe);

        /// <summary>
        /// 標準試料導入=開始/標準試料導入=終了 デバイス制御要求
        /// </summary>
        private ReactivePropertySlim<SysChkDeviceControlRequestNotify> _deviceControlRequestNotifyStatus = new ReactivePropertySlim<SysChkDeviceControlRequestNotify>(SysChkDeviceControlRequestNotify.None, ReactivePropertyMode.RaiseLatestValueOnSubscribe);

        /// <summary>
        /// SYSTEM CHECK 実行中に発生した回復不能なエラー情報
        /// </summary>
        private System.Reactive.Subjects.Subject<ErrorCodeDefinition.ErrorCode> _nonstopError = new System.Reactive.Subjects.Subject<ErrorCodeDefinition.ErrorCode>();

        /// <summary>
        /// ログファイルパス
        /// </summary>
        public string _logFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ConfigInformation">System Check 設定情報</param>
        /// <param name="firmware">ファームウェア</param>
        /// <param name="instrumentStatusStream">インスツルメントステータス</param>
        /// <param name="ceState">通信エンジンの状態</param>
        public SystemCheckEngine(ConfigInformation ConfigInformation, IFirmware firmware, IObservable<InstrumentStatus> instrumentStatusStream, IObservable<CommunicationEngineState> ceState)
        {
            _ConfigInformation = ConfigInformation.Clone();
            _firmware = firmware;
            _instrumentStatusStream = instrumentStatusStream;
            _ceState = ceState;
        }

        /// <summary>
        /// SYSTEM CHECK を開始する。既に SYSTEM CHECK が実行中（状態が SystemCheckStatus.Stop 以外の状態）
        /// であれば、特になにもせずエラーを返す。
        /// </summary>
        /// <param name="condition">SYSTEM CHECK 条件</param>
        /// <param name="logger">ログ出力用インスタンス</param>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode StartSystemCheck(SysChkCondition condition, IAutoTuningLogger logger)
        {
            RalveBex.SystemCheckResult finalResult;
            InstrumentCommonFunctions instComFunc;
            List<IDeviceControlCommand> commands;
            lock (_syncObject)
            {
                // Only a stopped engine may start. A Completed, Failed or Aborted run must first
                // be cleared with ClearSystemCheck.
                if (GetSystemCheckState() != SystemCheckStatus.Stop)
                {
                    return ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL;
                }
                // The control-request notification is reset to None and the nonstop error stream
                // is sent SUCCEED, so subscribers do not keep the previous run's values.
                _deviceControlRequestNotifyStatus.Value = SysChkDeviceControlRequestNotify.None;
                _nonstopError.OnNext(ErrorCodeDefinition.ErrorCode.SUCCEED);

                // The commands fill finalResult through the shared properties, and it is published
                // to SystemCheckResult only on full success.
                finalResult = RalveBex.SystemCheckResultFactory.Create(condition, _ConfigInformation);

                // Each run gets a new token source, and ClearSystemCheck disposes the previous
                // one.
                _cancelTokenSource = new CancellationTokenSource();
                _cancelToken = _cancelTokenSource.Token;

                instComFunc = new InstrumentCommonFunctions(_firmware, _instrumentStatusStream, _ceState);
                // The negative m/z range from the configuration is handed to the instrument helper
                // before the commands are built.
                instComFunc.SetNegativeMz10Mu(_ConfigInformation.SystemCheckInformation.NegativeMzLow10Mu,
                    _ConfigInformation.SystemCheckInformation.NegativeMzHigh10Mu);

                // The condition is cloned for the properties, and the factory builds every command
                // from this single properties object.
                SystemCheckCommandProperties prop = new SystemCheckCommandProperties(condition.Clone(), finalResult, instComFunc, logger, _cancelToken, _changeManualTuningStateNotifyStatus, _deviceControlRequestNotifyStatus, _nonstopError);
                _logFilePath = logger.GetFilePath();

                commands = SystemCheckCommandFactory.GetCommands(prop);
                // The estimate is the sum of each ISystemCheckCommand's GetEstimatedTime at this
                // moment. Some of those read the instrument status, so building it can contact the
                // instrument.
                _estimateTime = SystemCheckTimeCalculator.GetEstimatedTime(commands);
                // Execting is set last, so a start that throws above leaves the state at Stop.
                _startingTime = GetTickTimeNow();
                ChangeStatus(SystemCheckStatus.Execting);
            }

            var factory = new TaskFactory();
            // Commands run on a separate task, and StartSystemCheck returns SUCCEED as soon as the
            // task is started. Callers follow progress through Status.
            factory.StartNew(() =>
            {
                ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
                try
                {
                    foreach (var command in commands)
                    {
                        // Commands run in list order, and a non-success code ends the run as
                        // Failed.
                        errorCode = command.Execute();
                        if (!ErrorCodeDefinition.IsSucceeded(errorCode))
                        {
                            throw new SystemCheckCommandBase.SystemCheckErrorExcepton(errorCode);
                        }
                        // Cancellation is also checked between commands, so a stop requested
                        // during the last command still ends the run as Aborted.
                        if (_cancelToken.IsCancellationRequested == true)
                        {
                            throw new SystemCheckCommandBase.SystemCheckAbortException();
                        }
                    }

                    // The result is published before Completed is set, so a reader that sees
                    // Completed finds the new result.
                    _systemCheckResult.Value = finalResult;
                    ChangeStatus(SystemCheckStatus.Completed);
                }
                catch (SystemCheckCommandBase.SystemCheckErrorExcepton)
                {
                    ChangeStatus(SystemCheckStatus.Failed);
                }
                catch (SystemCheckCommandBase.SystemCheckAbortException)
                {
                    ChangeStatus(SystemCheckStatus.Aborted);
                }
                catch (Exception)
                {
                    // Any other exception also ends the run as Failed.
                    ChangeStatus(SystemCheckStatus.Failed);
                }
                finally
                {
                    // Cleanup runs for every outcome, so injection is force-stopped and the ion
                    // gauge switched off even if a command threw midway.
                    instComFunc.ForceStopStandardSampleInjection();
                    instComFunc.SwitchIonGaugePower(false);
                    logger.Close();
                    _logFilePath = "";
                }
            });

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// SYSTEM CHECK を停止する。
        /// 実行中でなければ、何もせず成功を返す。
        /// </summary>
        /// <param name="isInstError">機器エラー発生時 true, 通常 false</param>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode StopSystemCheck(bool isInstError)
        {
            lock (_syncObject)
            {
                // Stop has an effect only while Execting. During ExectingAbort, or after the run
                // has ended, it returns SUCCEED and does nothing.
                if (_systemCheckStatus.Value != SystemCheckStatus.Execting)
                {
                    return ErrorCodeDefinition.ErrorCode.SUCCEED;
                }
            }

            // 機器エラー中止の場合には、機器エラー情報を先に送出する。
            if (isInstError)
            {
                // The instrument error is pushed before the status and token change, so
                // NonstopError subscribers see it first.
                _nonstopError.OnNext(ErrorCodeDefinition.ErrorCode.SYSCHK_INST_ERROR);
            }

            // ExectingAbort is an intermediate state, which the task replaces with its final state
            // when it stops.
            ChangeStatus(SystemCheckStatus.ExectingAbort);
            _cancelTokenSource.Cancel();

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// SYSTEM CHECK 終了状態をクリアする。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode ClearSystemCheck()
        {
            // The run's token source is disposed and dropped, and StartSystemCheck creates a new
            // one.
            if (_cancelTokenSource != null)
            {
                _cancelTokenSource.Dispose();
                _cancelTokenSource = null;
            }
            // The state is set to Stop unconditionally, which is the state StartSystemCheck checks
            // for.
            ChangeStatus(SystemCheckStatus.Stop);

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// SYSTEM CHECK の状態を取得する。
        /// </summary>
        /// <returns>SYSTEM CHECK の状態</returns>
        public SystemCheckStatus GetSystemCheckState()
        {
            lock (_syncObject)
            {
                return _systemCheckStatus.Value;
            }
        }

        /// <summary>
        /// SYSTEM CHECK の実行進捗状況の割合を取得する（%）
        /// </summary>
        /// <returns>SYSTEM CHECK の実行進捗状況の割合（%）</returns>
        public int GetSystemCheckProgressPercent()
        {
            int percent = 0;
            int elapsedTime = 0;
            switch (GetSystemCheckState())
            {
                case SystemCheckStatus.Execting:
                case SystemCheckStatus.ExectingAbort: // 分母ゼロのときは０を返す
                    // Example: with a 70000 ms estimate and 35000 ms elapsed, percent is 50. A
                    // zero estimate gives 0.
                    elapsedTime = (GetTickTimeNow() - _startingTime);
                    percent = (_estimateTime != 0) ? (int)((elapsedTime / (float)_estimateTime) * 100) : 0;
                    // Running progress is capped at 95, so 100 appears only with Completed.
                    if (95 <= percent)
                    {
                        return 95; // 上限：95%
                    }
                    return percent;

                case SystemCheckStatus.Completed:
                    return 100;

                // Stop, Failed and Aborted all report 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// SYSTEM CHECK の合否判定結果サマリーを取得する。
        /// SYSTEM CHECK の状態が SystemCheckStatus.COMPLETED 以外の場合は空のリストを返す。
        /// </summary>
        /// <returns>合否判定結果サマリー</returns>
        public IEnumerable<SysChkResult> GetSystemCheckSummary()
        {
            // The summary comes from the result stored at completion, and any other state returns
            // a new empty list.
            if (_systemCheckStatus.Value != SystemCheckStatus.Completed)
            {
                return new List<SysChkResult>();
            }
            return _systemCheckResult.Value.Summary;
        }

        /// <summary>
        /// 現在のティックを取得する（ミリ秒）
        /// </summary>
        /// <returns>現在のティック（ミリ秒）</returns>
        private int GetTickTimeNow()
        {
            // Masking the sign bit keeps ticks non-negative when Environment.TickCount wraps to
            // negative values. Elapsed time is the difference of two masked ticks.
            return Environment.TickCount & int.MaxValue; // Int32の最大値
        }

        /// <summary>
        /// SYSCHKステータスを変更する
        /// </summary>
        /// <param name="status">シスチェクステータス</param>
        private void ChangeStatus(SystemCheckStatus status)
        {
            // Writes under the same lock as GetSystemCheckState and the start check, so each read
            // sees a whole status change.
            lock (_syncObject)
            {
                _systemCheckStatus.Value = status;
            }
        }
    }
}
