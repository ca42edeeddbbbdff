/*
 * Brings the instrument connection into service under the engine lock: it records whether a
 * configuration exists, sets the clock, reads the initial instrument status, safety parameters and
 * device information, and reconciles the configuration with the device in one direction or the
 * other. It then starts a background loop that polls the instrument status at a fixed interval and
 * feeds each result into _instStatus. Most of the later logic is a set of reactive subscriptions
 * on _instStatus and _acqDataStream that report software or firmware errors, raise engine events
 * and restore the engine state. Those subscriptions are collected in _disposablesForSubscriber,
 * while the manual-tuning subscription is kept in _streamsDisposable. The state becomes
 * CommunicationPortOpened only after every step has succeeded; any failed firmware query throws
 * instead.
 */
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using RalveBex.Debugger;
using RalveBex.Device;
using System;
using System.Diagnostics;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace RalveBex
{
    /// <summary>
    /// 装置の状態を一元管理し、各GUIに情報を伝播する.
    /// </summary>
    public partial class CommunicationEngine : IDisposable
    {
        /// <summary>
        /// CommunicationEngineを初期化する時に使用するメソッド.<br />
        /// 単一メソッド内から多くのメソッドを呼び出し過ぎているため、<br />
        /// このメソッドはリファクタリング要求範囲として挙げておく.
        /// </summary>
        /// <param name="configInfo">初期化に使用する情報（シンボルテーブルファイル名など）を格納したクラス</param>
        /// <param name="applicationLogger">アプリケーションログ</param>
        /// <param name="port">装置との通信に使用するポート</param>
        /// <param name="isFirmwareUpdate">ファームウェアのアップデート中か</param>
        public void InitializeDevice(ConfigInformation configInfo, IApplicationLogger applicationLogger, ICommunicationPort port, bool isFirmwareUpdate)
        {
            // The whole initialization runs under _syncObject. The polling loop takes the same
            // lock on a pool thread, so it cannot query the firmware until this method returns.
            lock (_syncObject)
            {
                // During a firmware update, configuration detection, logger assignment and
                // UpdateFirmware are skipped. IsExistConfigFile therefore keeps the value it was
                // given by an earlier call.
                if (!isFirmwareUpdate)
                {
                    // A null configInfo is the only signal that no configuration file exists.
                    // Every later config-dependent step checks this flag or configInfo itself.
                    IsExistConfigFile = configInfo != null;
                    DebugLog.HasConfig = IsExistConfigFile;

                    // In unit test mode the logger is not stored, which is why the heater-log call
                    // further down uses a null-conditional.
                    if (!IsUnitTestMode)
                    {
                        _applicationLog = applicationLogger;

                        // Despite the variable name, this is the file path of the executing
                        // assembly, not a stack trace.
                        var stackTrace = Assembly.GetExecutingAssembly().Location;
                        DebugLog.OutputInfo($" ----- Called by {stackTrace} !!! -----");
                    }

                    // Receives the configuration and port before the state check below, which
                    // decides whether device initialization may proceed.
                    UpdateFirmware(configInfo, port);
                }

                // Only the port-info-set and port-opened states may continue. Any other state
                // falls through to the invalid-state exception at the end.
                if (_ceState.Value == CommunicationEngineState.CommunicationPortInfoSet ||
                    _ceState.Value == CommunicationEngineState.CommunicationPortOpened)
                {
                    // リアルタイムクロックを設定
                    if (SetRealTimeClock().IsFailed())
                    {
                        // The clock is set before any subscription exists, so a failure here
                        // leaves no stream running.
                        throw new CommunicationEngineException("Failed to set realtime clock.");
                    }

                    // 装置通信中断のためのキャンセルトークンの初期化
                    _FWCommunicationCancellationToken = new CancellationTokenSource();

                    // Clears entries from a previous initialization before the manual-tuning
                    // subscription is added again further down.
                    _streamsDisposable.Clear();

                    // ストリーム毎のSubscribeの寿命を管理したいため
                    _disposablesForSubscriber = new CompositeDisposable();

                    (ErrorCodeDefinition.ErrorCode getInstResult, InstrumentStatus instStatus) =
                        ProcessSWError(_firmware.GetInstrumentStatus());

                    // The initial status is read synchronously and stored, so subscribers and
                    // later code that read _instStatus.Value, such as the door and interface check
                    // and the heater check, start with a real value.
                    if (getInstResult.IsFailed())
                    {
                        throw new CommunicationEngineException("Failed to get instrument status.");
                    }
                    _instStatus.Value = instStatus;

                    // ############################################################################################
                    // 定期的に装置ステータスを取得しては、通知する
                    // ############################################################################################
                    _instStatusStreamDisposable = Observable.Create(new Func<IObserver<InstrumentStatus>, Action>(o =>
                    {
                        // The loop rechecks port state, firmware-update state and the cancellation
                        // token before each poll. It ends when the port closes, a firmware update
                        // begins or the token created above is cancelled.
                        while (_ceState.Value.IsPortOpened() &&
                               !_ceState.Value.IsFirmwareUpdatingStatus() &&
                               !_FWCommunicationCancellationToken.IsCancellationRequested)
                        {
                            // The delay starts before the poll, so the poll time counts toward the
                            // interval. For example, with a 1000 ms interval and a 300 ms poll,
                            // the next poll begins about 1000 ms after the previous one started,
                            // not 1300 ms.
                            var delay = Task.Delay(CommunicationConstants.StatusUpdateInterval);

                            // This is the same lock as InitializeDevice, which keeps polls from
                            // interleaving with other locked firmware calls.
                            lock (_syncObject)
                            {
                                (getInstResult, instStatus) = _firmware.GetInstrumentStatus();

                                if (getInstResult.IsFailed())
                                {
                                    // A data-size error is reported as a communication error, and
                                    // during acquisition it also sets the flag that later
                                    // interrupts the acquisition.
                                    if (getInstResult == ErrorCodeDefinition.ErrorCode.E_DATASIZE)
                                    {
                                        // データサイズが不正のときは通信エラーとして扱う
                                        if (IsAcquiring)
                                        {
                                            // アクイジション中であれば後の処理で中断状態にさせる
                                            IsDetectedCommunicationErrorDuringAcquisition = true;
                                        }
                                        ProcessSWError(ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR);
                                    }
                                    else if (IsInitialized)
                                    {
                                        ProcessSWError(getInstResult);
                                    }
                                    // Every failed poll, whatever its code, is also pushed to
                                    // _errorStream, and no status is emitted for that round.
                                    _errorStream.OnNext(new CommunicationEngineException("Failed to get instrument status."));
                                    continue;
                                }

                                // Statuses are emitted while the lock is held, so downstream
                                // handlers run before the next firmware call can start.
                                o.OnNext(instStatus);
                            }

                            // 待機処理
                            delay.Wait();
                        }

                        // The returned dispose action does nothing. The loop stops only through
                        // the conditions it checks on each pass.
                        return () => { };
                    }))
                    .SubscribeOn(TaskPoolScheduler.Default)
                    .Publish()
                    .RefCount()
                    .Subscribe(x =>
                        {
                            // Exceptions raised while assigning the new status are logged and
                            // swallowed, so one failing consumer does not end the polling
                            // subscription.
                            try
                            {
                                _instStatus.Value = x;
                            }
                            catch (Exception e)
                            {
                                DebugLog.OutputError("例外が発生:" + e.Message);
                                DebugLog.OutputError("例外が発生:" + e.StackTrace);
                            }
                        }
                        , e =>
                        {
                            // An error that ends the polling observable is wrapped and forwarded
                            // to _errorStream. After this, polling stops.
                            _errorStream.OnNext(new CommunicationEngineException("", e));
                        })
                    .AddTo(_disposablesForSubscriber);

                    // ControlStatusがDisabled(無効)に戻った場合
                    _instStatus
                        .Select(x => x.NebulizingGas.Status)
                        .DistinctUntilChanged()
                        .Subscribe(x =>
                        {
                            // DistinctUntilChanged limits this to one event per transition into
                            // Disabled. The event is raised only when pump stop on gas-off is
                            // enabled and the engine is not running as the maintenance tool.
                            if (x == ControlStatus.Disabled && StopsPumpWhenNebulizingGasOff && !_isMaintenanceTool)
                            {
                                _ceEvent.OnNext(CommunicationEngineEvent.NebulizingGasOff);
                            }
                        })
                        .AddTo(_disposablesForSubscriber);

                    (ErrorCodeDefinition.ErrorCode getSafetyCheckParametersResult, SafetyCheckParameters safetyCheckParameters) =
                        GetSafetyCheckParameters();

                    // Safety parameters are fetched through GetSafetyCheckParameters rather than
                    // directly from _firmware, and a failure aborts initialization.
                    if (getSafetyCheckParametersResult.IsFailed())
                    {
                        throw new CommunicationEngineException("Failed to get safety check parameters.");
                    }
                    _safetyCheckParam.Value = safetyCheckParameters;

                    (ErrorCodeDefinition.ErrorCode getDeviceInformationResult, DeviceInformation deviceInfo) =
                        ProcessSWError(_firmware.GetDeviceInformation());

                    if (getDeviceInformationResult.IsFailed())
                    {
                        throw new CommunicationEngineException("Failed to get device information.");
                    }

                    // The firmware version and serial number are logged before the device
                    // information is published, so they appear in the log even if a later step
                    // throws.
                    DebugLog.OutputInfo("Firmware Version : " + deviceInfo.FWVersion);
                    DebugLog.OutputInfo("Serial No : " + deviceInfo.SerialNo);

                    _deviceInformation.Value = deviceInfo;

                    // The device's version, type and serial number always overwrite the
                    // configuration. After that, the direction of sync depends on IsModified.
                    if (IsExistConfigFile)
                    {
                        configInfo.FwVer = deviceInfo.FWVersion;
                        configInfo.DeviceType = deviceInfo.DeviceType;
                        configInfo.SerialNo = deviceInfo.SerialNo;

                        // A modified configuration is pushed to the device, and the flag is
                        // cleared before the push. If the push fails, the exception is thrown with
                        // IsModified already false.
                        if (configInfo.IsModified)
                        {
                            // 設定装置値との差異を解消する
                            configInfo.IsModified = false;

                            if (SetConfigurationParameter(configInfo).IsFailed())
                            {
                                throw new CommunicationEngineException("Failed to set configuration parameter.");
                            }

                            // The device is renamed only when its current name differs from the
                            // configured UnitId, so a matching name costs no firmware call.
                            if (deviceInfo.DeviceName != configInfo.UnitId)
                            {
                                if (ProcessSWError(_firmware.SetInstrumentName(configInfo.UnitId)).IsFailed())
                                {
                                    throw new CommunicationEngineException("Failed to set instrument name.");
                                }
                            }
                        }
                        else
                        {
                            // 装置パラメータをconfigファイルに保存します。
                            if (GetConfigurationParameter(ref configInfo).IsFailed())
                            {
                                throw new CommunicationEngineException("Failed to get configuration parameter.");
                            }

                            // ユニット識別名を設定します。
                            configInfo.UnitId = deviceInfo.DeviceName;
                        }

                        // The settling time from the configuration is cast to int here.
                        // Auto-tuning status can replace it later.
                        _settlingTimeMsec = (int)configInfo.SettlingTimeMsec;
                    }

                    // インストゥルメントのシステムステータスが変更になった時のみ何か処理を行う
                    _instStatus
                        .Synchronize()
                        .SkipWhile(_ => !IsInitialized)
                        .Select(x =>
                        {
                            // The system status is passed on for every status that passes, not
                            // only on changes, so OnInstrumentSystemStatusUpdated must tolerate
                            // repeated values.
                            OnInstrumentSystemStatusUpdated(x.System.SystemStatus_);
                            return x.System.SystemStatus_;
                        })
                        .Subscribe(x => { }, e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // インストゥルメントの取得データ取得のステータスが変更になった時のみ何か処理を行う
                    _instStatus
                        .Synchronize()
                        .SkipWhile(_ => !IsInitialized)
                        .Select(x =>
                        {
                            // As with the system status, OnInstrumentAcqStatusUpdated is called
                            // for every passing status.
                            OnInstrumentAcqStatusUpdated(x.Acquisition.AcqStatus);
                            return x.Acquisition.AcqStatus;
                        })
                        .Subscribe(x => { }, e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // Despite its name, this stream carries whole status objects. It skips nulls
                    // and pre-initialization values, then drops consecutive statuses that compare
                    // equal.
                    var errorLogNumber = _instStatus
                        .AsObservable()
                        .ToReadOnlyReactiveProperty()
                        .SkipWhile(x => x == null || !IsInitialized)
                        .DistinctUntilChanged();

                    // エラー番号が変更になったら processFWError メソッド実行
                    errorLogNumber
                        .Where(x => 0 < x.System.ErrorLogNumber)
                        .Subscribe(x =>
                            {
                                if (_ceState.Value.IsInitialized())
                                {
                                    ProcessFWError();
                                }
                            }
                            , e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // エラーが発生していなければ適切な状態に復帰させる
                    _instStatus
                        .AsObservable()
                        .ToReadOnlyReactiveProperty()
                        .Where(x => x.System.ErrorLogNumber == 0 && !x.System.IsErrorStatus)
                        .Subscribe(x =>
                            {
                                SetState(_ceState.Value);
                            }
                            , e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // ##################################################################
                    // インターフェース異常検知処理
                    // ##################################################################
                    _instStatus
                        .Synchronize()
                        .Select(x => x.Interface.IsInterfaceDoorClosed)
                        .ToReadOnlyReactiveProperty(false)
                        .DistinctUntilChanged()
                        .Subscribe(isClose =>
                            {
                                // A door close, or an interface type change (below), runs the
                                // same check. Either change raises INTERFACE_UNKNOWN_ERROR when
                                // the door is closed and the type is Unknown.
                                if (isClose && _instStatus.Value.Interface.MainInterfaceType == InterfaceType.Unknown)
                                {
                                    ProcessSWError(ErrorCodeDefinition.ErrorCode.INTERFACE_UNKNOWN_ERROR);
                                }
                            }
                            , e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // DistinctUntilChanged is applied to the whole status before the flag is
                    // selected. The same true or false value can therefore be emitted again
                    // whenever another field changes.
                    HasInstError =
                        _instStatus
                            .Synchronize()
                            .ToReadOnlyReactiveProperty()
                            .DistinctUntilChanged()
                            .Select(x => x.System.IsErrorStatus);

                    _instStatus
                        .Synchronize()
                        .ToReadOnlyReactiveProperty()
                        .Select(x => x.Interface.MainInterfaceType)
                        .DistinctUntilChanged()
                        .Subscribe(x =>
                            {
                                // The door state is read from the current _instStatus value at the
                                // moment the interface type changes.
                                if (_instStatus.Value.Interface.IsInterfaceDoorClosed && x == InterfaceType.Unknown)
                                {
                                    ProcessSWError(ErrorCodeDefinition.ErrorCode.INTERFACE_UNKNOWN_ERROR);
                                }
                            }
                            , e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // ##################################################################
                    // データ取得時のエラーチェック処理
                    // ##################################################################
                    _acqDataStream
                        .Synchronize()
                        .ToReadOnlyReactiveProperty()
                        .SkipWhile(x => x is null)
                        .Where(x =>
                            {
                                // One ACQDATA_MISSING_ERROR is reported per acquisition data item,
                                // however many of its events are flagged. For example, a list of
                                // three events with only the second flagged gives one error.
                                foreach (var eventData in x.EventDataList)
                                {
                                    if (eventData.EventHeader.IsPreviousDataMissing)
                                    {
                                        return true;
                                    }
                                }
                                return false;
                            })
                        .Subscribe(x =>
                            {
                                ProcessSWError(ErrorCodeDefinition.ErrorCode.ACQDATA_MISSING_ERROR);
                            }
                            , e => _errorStream.OnNext(new CommunicationEngineException(e.Message)))
                        .AddTo(_disposablesForSubscriber);

                    // Callers of AcqStatusStreamObserver never see the leading nulls from
                    // _acqStatusStream.
                    AcqStatusStreamObserver = _acqStatusStream
                        .Synchronize()
                        .ToReadOnlyReactiveProperty()
                        .SkipWhile(x => x is null);

                    // ベースデータ取得フラグを解消するための処理を通知したい。
                    IsBaseLevelWantedToGet = _instStatus
                        .Synchronize()
                        .ToReadOnlyReactiveProperty()
                        .Where(x => x.Acquisition.IsBaseDataNotTransferred)
                        .Select(x => true);

                    // AutoTuning is given the firmware and the public status and state streams, so
                    // it observes the same polling results as the subscriptions above.
                    _autoTuning = new AutoTuning(_firmware, InstrumentStatusStream, CommunicationStateStream);
                    // Auto tuning changes the status object in place and calls ForceNotify, so the
                    // stream must not drop a notification that carries the same object.
                    AutoTuningStatusStream = _autoTuning.AutoTuningStatus.ToReadOnlyReactivePropertySlim(mode: ReactivePropertyMode.RaiseLatestValueOnSubscribe);

                    // ポンプ待機時間画面表示更新処理
                    AutoTuningStatusStream
                        .Where(x => x.SettlingTimeMsec.HasValue)
                        .Subscribe(x => _settlingTimeMsec = (int)x.SettlingTimeMsec.Value);

                    // マニュアルチューニング状態はCommunicationEngineでも管理
                    var disposable_manualTuning = _autoTuning.ChangeManualTuningStateNotifyStatus
                        .Select(status =>
                        {
                            // Request enters the ManualTuning state, Cancel returns to
                            // Initialized, and Finish only stops the peak monitor. None is
                            // ignored, and any other value fails an assertion.
                            switch (status)
                            {
                                case ChangeManualTuningStateNotify.Request:
                                    SetState(CommunicationEngineState.ManualTuning);
                                    break;

                                case ChangeManualTuningStateNotify.Cancel:
                                    SetState(CommunicationEngineState.Initialized);
                                    break;

                                case ChangeManualTuningStateNotify.Finish:
                                    // Peakモニターを止める。InstrumentStatusUpdateの通知の遅れでダイアログが開いてしまっている場合のため
                                    StopPeakMonitor();
                                    break;

                                case ChangeManualTuningStateNotify.None:
                                    break;

                                default:
                                    Trace.Assert(false, "_autoTuning処理でChangeManualTuningStateNotifyStatusが定義されていません。");
                                    break;
                            }
                            return status;
                        })
                        .Subscribe(_ => { }, e => _errorStream.OnNext(new CommunicationEngineException(e.Message)));

                    _streamsDisposable.Add(disposable_manualTuning);

                    // #### Q1RF:0の場合はヒーター温調をONにする ####
                    if (IsExistConfigFile && _instStatus.Value.Q1RFCTemperature.Status == ControlStatus.Disabled)
                    {
                        // A failure to switch the heater is only logged, and initialization
                        // carries on without it.
                        try
                        {
                            SwitchQ1RFCHeaterPower(Control.ON);
                            // Q1RF温調ON要求したことをログにのこす
                            var item = new ApplicationLogItem();
                            item.ErrorCode = 4490913u;
                            // The heater-on log entry goes to the log file and the log window, but
                            // not to a message box.
                            item.OutputStyle = new OutputStyle
                            {
                                IsOutputBox = false,
                                IsOutputLogfile = true,
                                IsOutputWindow = true,
                            };
                            // The logger can be null when it was never assigned, for example in
                            // unit test mode.
                            _applicationLog?.AddApplicationLogItem(item);

                        }
                        catch (Exception e)
                        {
                            DebugLog.OutputInfo($"Q1RF温調ONできない状態です。_ceState:{_ceState.Value} 例外:{e}");
                        }
                    }

                    // Each running-time excess code returned for the current status and
                    // configuration is reported separately. None of them stops initialization.
                    if (!(configInfo is null))
                    {
                        foreach (var ecode in RunningTimeExcessChecker.CheckRunningTimeExcess(_instStatus.Value, configInfo))
                        {
                            ProcessSWError(ecode);
                        }
                    }

                    // The port-opened state is set last, after every fetch and subscription has
                    // succeeded.
                    SetState(CommunicationEngineState.CommunicationPortOpened);
                }
                else
                {
                    // Any state other than the two accepted above is rejected, and the current
                    // state is included in the exception.
                    throw new CommunicationEngineInvalidStateException(_ceState.Value, "Initialize Device");
                }
            }
        }

        /// <summary>
        /// リセットコマンド送信.
        /// </summary>
        public void ResetFirmware()
        {
            // Sends the reset command through _firmware without taking _syncObject.
            _firmware.ResetFirmware();
        }
    }
}
