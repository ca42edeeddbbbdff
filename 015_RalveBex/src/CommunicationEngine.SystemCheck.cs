/*
 * Runs the instrument's system check by delegating to a SystemCheckEngine and wiring that engine's
 * observable streams into this communication engine's own state. StartSystemCheck rebuilds the
 * engine when the config file exists, reads an equilibrium wait time from the registry, and
 * subscribes to status, manual-tuning, LC pump stop and error notifications before it starts the
 * run. Status changes track whether a run is active; at the end of a run they save the voltage
 * table and may start the equilibrium stopwatch. The stop, query and summary methods forward to
 * the same engine field, so they depend on StartSystemCheck having created it; only
 * ClearSystemCheck tolerates a null engine. A separate handler releases the auto-tuning
 * subscription once tuning reaches a terminal status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;
using Microsoft.Win32;
using Reactive.Bindings;
using RalveBex.Device;
using RalveBex;
using RalveBex.Debugger;
using Timer = System.Timers.Timer;
using RalveBex.ErrorMessageResource;
using Calvetix.Converter.MassSpectrumConverters;

namespace RalveBex
{
    /// <summary>
    /// 通信IFを生成して各モジュールコントロール用にパフォーマンスを保証してデータの受け渡しを行う
    /// </summary>
    public partial class CommunicationEngine:IDisposable
    {
        #region メンバ
        /// <summary>
        /// 共有アクセス用のインスタンス
        /// </summary>
        public static readonly object _syncObject = new object();
        #endregion

        /// <summary>
        /// RFバイアス自動調整パラメータの正常性を示す enum です。
        /// </summary>
        public enum ATParamSetResult 
        {
            SUCCEED = 0, //成功
            FAILED = 1, //設定失敗
            CONVERT_FAILED = 2, //パラメータ変換失敗
        }

        // 4.47 Send Status Acquisition and Data Transmission Request（Sends a status acquisition and data transmission request.）
        public enum BaseLevelGotMode
        {
            OnMemoryGot,
            OnlyGetRequest,
            UpdateAndGetRequest,
        }

        public ErrorCodeDefinition.ErrorCode StartSystemCheck(ConfigInformation config, SysChkCondition condition, IAutoTuningLogger logger)
        {
            try
            {
                // Both arguments are required even when no new engine is built, because condition
                // is always passed to the engine's StartSystemCheck at the end.
                if (config == null || condition == null)
                {
                    throw new ArgumentNullException();
                }

                // SysyemCheckのEngine生成
                // Configファイルが存在していたらEngineを更新する
                if (IsExistConfigFile)
                {
                    // When no config file exists, the engine and subscriptions from an earlier
                    // call are reused as they are, so a first call made without a config file has
                    // no engine to start.
                    _systemCheckEngine = new SystemCheckEngine(config, _firmware, InstrumentStatusStream, CommunicationStateStream);

                    SystemCheckStatusStream = _systemCheckEngine.Status.AsObservable().Synchronize();
                    RegistryKey communicationEngineRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\CALVETIX\\\\LabSolutions\\\\LabSolutions2\\\\CurrentVersion\\\\LCMS\\\\SQCL");
                    // The registry value must be stored as a DWORD for the int cast to succeed; if
                    // the key or value is absent, the default from CommunicationConstants is used
                    // instead.
                    _equilibriumWaitTimeMsec = communicationEngineRegKey?.GetValue("Equilibrium WaitTime Msec") != null
                                             ? (int)communicationEngineRegKey?.GetValue("Equilibrium WaitTime Msec")
                                             : CommunicationConstants.EquilibriumWaitInitTime_ms;

                    // DistinctUntilChanged keeps a repeated status from being handled twice. For
                    // example, Full_running sets the running flag, and a later Full_completed
                    // saves the voltages and starts the stopwatch only if that flag is set and an
                    // LC pump stop request set IsNeedEquilibrium during this run.
                    SystemCheckStatusStream.DistinctUntilChanged().Subscribe(x =>
                    {
                        switch (x)
                        {
                            case SystemCheckStatus.Full_running:
                            case SystemCheckStatus.Retry_running:
                                // SysChk 実行開始通知を受信
                                _isSystemCheckRunnning = true;
                                break;

                            case SystemCheckStatus.Full_completed:
                                // バイアス調整値の保存を行う
                                var traceLogFilePath = Path.ChangeExtension(_systemCheckEngine.LogFilePath, ".txt");
                                SaveVoltageTableToFile(traceLogFilePath);

                                if (_isSystemCheckRunnning && IsNeedEquilibrium)
                                {
                                    _equilibriumStopWatch.Start();
                                }

                                _isSystemCheckRunnning = false;
                                break;

                            case SystemCheckStatus.Fail:
                                if (_isSystemCheckRunnning && IsNeedEquilibrium)
                                {
                                    _equilibriumStopWatch.Start();
                                }

                                _isSystemCheckRunnning = false;
                                break;

                            default:
                                break;
                        }
                    });

                    SystemCheckResultStream = _systemCheckEngine.SystemCheckResult.AsObservable().Synchronize();

                    // SysChkEngine の手動チューニングモードの変更を他のSW、各Libに通知する
                    // SysChkEngine の通知を他にもSWにつなげるため _streamsDisposable に追加している
                    var SysChkEngine_disposable = _systemCheckEngine.ChangeManualTuningStateNotifyStatus.Select(x =>
                    {
                        switch (x)
                        {
                            case ChangeManualTuningStateNotify.StartManualTuning:
                                SetState(CommunicationEngineState.SysChkManualTuningModeOn);
                                break;

                            case ChangeManualTuningStateNotify.StartMultiInjectProcess:
                                SetState(CommunicationEngineState.TGC_ManualTuningModeOn);
                                break;

                            case ChangeManualTuningStateNotify.Complete:
                                StopPeakMonitor();
                                break;

                            case ChangeManualTuningStateNotify.None:
                                break;

                            default:
                                // An unknown value is reported by the assert and then passed
                                // through unchanged, so the stream keeps running.
                                Trace.Assert(false, "_systemCheckEngine処理でChangeManualTuningStateNotifyStatusが定義されていません。");
                                break;
                        }

                        return x;
                    }).Subscribe(x =>
                    {
                    }, e =>
                    {
                        _errorStream.OnNext(new CommunicationEngineException(e.Message));
                    });
                    _streamsDisposable.Add(SysChkEngine_disposable);

                    // ToReadOnlyReactiveProperty starts at None and, in its default mode, drops
                    // consecutive equal values, so repeated LCPumpStop notifications raise true
                    // once until another value arrives in between.
                    RequestSyncLCPumpStop = _systemCheckEngine.DeviceControlRequestNotifyStatus.Synchronize().ToReadOnlyReactiveProperty(SysChkDeviceControlRequestNotify.None)
                        .Where(x => x == SysChkDeviceControlRequestNotify.LCPumpStop)
                        .Select(x => true);

                    RequestSyncLCPumpStop.Subscribe(_ =>
                    {
                        // The maintenance tool never requests an equilibrium wait, but it still
                        // receives the detector voltage update request.
                        if (!_isMaintenanceTool)
                        {
                            IsNeedEquilibrium = true;
                        }
                        _ceEvent.OnNext(CommunicationEngineEvent.DetectorVoltageUpdateRequest);
                    });

                    // エラー発生を他にもSWにつなげるため _streamsDisposable に追加
                    _streamsDisposable.Add(_systemCheckEngine.NonstopError.Subscribe(x =>
                    {
                        ProcessSWError(x);
                    }));
                }

                // The flag is reset before each run so that only an LC pump stop request raised
                // during this run can trigger the equilibrium wait.
                IsNeedEquilibrium = false;

                // シスチェ開始
                return _systemCheckEngine.StartSystemCheck(condition, logger);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// System Checkの停止
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StopSystemCheck(bool isInstError)
        {
            return _systemCheckEngine.StopSystemCheck(isInstError);
        }

        private void SendAbortSystemCheck()
        {
            // Aborts the check with isInstError false, which marks the stop as not caused by an
            // instrument error.
            _systemCheckEngine.StopSystemCheck(false);
        }

        /// <summary>
        /// System Checkの初期化（エラーメッセージやレポートのクリア）
        /// </summary>
        /// <returns></returns>
        public ErrorCodeDefinition.ErrorCode ClearSystemCheck()
        {
            // Clearing before any system check has been started is a no-op that reports success.
            if (_systemCheckEngine == null)
            {
                return ErrorCodeDefinition.ErrorCode.SUCCEED;
            }

            return _systemCheckEngine.ClearSystemCheck();
        }

        /// <summary>
        /// System Checkの現在の状態取得
        /// </summary>
        /// <returns>SystemCheckStatus</returns>
        public SystemCheckStatus GetSystemCheckState()
        {
            return _systemCheckEngine.GetSystemCheckState();
        }

        /// <summary>
        /// SystemCheckの現在の進捗率取得
        /// </summary>
        /// <returns></returns>
        public int GetSystemCheckProgressPercent()
        {
            return _systemCheckEngine.GetSystemCheckProgressPercent();
        }

        /// <summary>
        /// システムチェックの結果を取得する
        /// </summary>
        public IEnumerable<SysChkResult> GetSystemCheckSummary()
        {
            return _systemCheckEngine.GetSystemCheckSummary();
        }

        /// <summary>
        /// 制限付きコマンドチェックのレベル
        /// </summary>
        private enum CommandCheckLevel
        {
            Low = 0,
            Middle = 1,
            High = 2
        }
        #region TuningManager定周期メソッド

        /// <summary>
        /// 定周期で回すAutoTuningの処理
        /// </summary>
        /// <param name="x"></param>
        private void OnAutoTuningStatusChanged(TuningStatus x)
        {
            // Terminal statuses dispose the auto-tuning subscription and null the field, so a
            // second terminal notification is harmless; Init and Starting leave it alive, and any
            // other value throws.
            switch (x)
            {
                case TuningStatus.Init:
                case TuningStatus.Starting:
                    break;

                case TuningStatus.Completed:
                case TuningStatus.Failed:
                case TuningStatus.Stopped:
                case TuningStatus.AbnormalEnd:
                    _autoTuningDisposable?.Dispose();
                    _autoTuningDisposable = null;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static string _delimiter = "\t";
        #endregion
    }
}
