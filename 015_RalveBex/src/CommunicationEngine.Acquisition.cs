/*
 * Drives one instrument connection through base-level measurement, tuning reads, method download,
 * and the start, abort and extension of an acquisition. Several device calls run under the
 * class-level _syncObject lock, and each firmware result goes through ProcessSWError.
 * StandbyAcquisition prepares a run: it checks tuning and state, stops any acquisition and waits
 * for the acquisition status to reach None. It then calls DownloadMethod, sends the time program
 * and acquisition parameters, and sets CeAcqReady. StartAcquisition then issues the start, and
 * AbortAcquisition or ExtendAcquisition act on the running acquisition.
 * OnCommunicationEngineStateChanged turns each previous and new state pair into events on
 * _ceEvent, such as AcquisitionReady, AcquisitionStarted, AcquisitionEnded and AcquisitionAborted.
 */
using Reactive.Bindings;
using Calvetix.Converter.MassSpectrumConverters;
using RalveBex.Debugger;
using RalveBex.Device;
using RalveBex.ErrorMessageResource;
using RalveBex.Parameter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace RalveBex
{
    /// <summary>
    /// CoMSから分析許可される装置コミュニケーションクラス
    /// このクラス（インスタンス）は、ある1つのCMXSポートにつき、1インスタンス生成されることを想定している。
    /// 
    /// 利用手順は、以下の通りである
    /// (1)　new CommunicationEngine()
    /// (2)　OpenPort　(ポート解放できるまで、リトライが必要になる)
    /// (3)　SQCLACTValidation_GetCompleted
    /// (4)　SQCLACTValidation
    /// (5)　UpdateSqclmonitor 有効になるまで繰り返す
    /// 
    /// 分析実行する場合は、以下の手順を実施する
    /// (1)　ターゲット部品の設定
    /// (2)　メソッド送信
    /// (3)　分析開始
    /// </summary>
    public partial class CommunicationEngine : IDisposable
    {
        #region ApplicationLog Object

        /// <summary>
        /// Returns the error code and a base-level intensity, which is the mean of the first two
        /// BaseLevelAverage entries the firmware reports, and caches that value in _baseLevel. The
        /// mode decides what happens before the read. OnMemoryGot returns the cache with SUCCEED
        /// and makes no device call. OnlyGetRequest reads data that must already be available.
        /// UpdateAndGetRequest first starts a new measurement and waits for it to finish. An
        /// undefined mode value throws.
        /// </summary>
        public System.ValueTuple<ErrorCodeDefinition.ErrorCode, float> GetBaseLevel(BaseLevelGotMode updatesValue = BaseLevelGotMode.UpdateAndGetRequest)
        {
            ErrorCodeDefinition.ErrorCode error;
            BaseLevel baseLevel;

            switch (updatesValue)
            {
                case BaseLevelGotMode.OnMemoryGot: //stored.
                    // Returns whatever the last read stored, which is 0 after a failed read.
                    return new System.ValueTuple<ErrorCodeDefinition.ErrorCode, float>(ErrorCodeDefinition.ErrorCode.SUCCEED, _baseLevel);

                case BaseLevelGotMode.OnlyGetRequest:
                    // Requires IsBaseDataNotTransferred to be set already; it is the same flag the
                    // UpdateAndGetRequest path polls for, and without it this mode throws instead
                    // of reading.
                    if (!_instStatus.Value.Acquisition.IsBaseDataNotTransferred)
                        throw new CommunicationEngineInvalidStateException(this._ceState.Value, "A base level intensity is empty.");
                    break;

                case BaseLevelGotMode.UpdateAndGetRequest: //updates and get
                    // Starting the measurement and moving to CeBaseLineStarted happen together
                    // under the class-level lock; a failed start throws before the state is
                    // touched.
                    lock (CommunicationEngine._syncObject)
                    {
                        if (ErrorCodeDefinition.IsFailed(ProcessSWError(this._firmware.StartBaseLevel())))
                            throw new CommunicationEngineException("Failed to start to measure base level.");

                        SetState(CommunicationEngineState.CeBaseLineStarted);
                    }

                    // The lock is already released here, so the one-interval delay and the polling
                    // below do not block other locked calls.
                    Task.Delay(CommunicationConstants.StatusUpdateInterval).Wait();
                    // Polls the flag every 200 ms on a separate task. task.Wait bounds the wait to
                    // 60000 ms, about 300 polls, after which a timeout exception is thrown.
                    var task = Task.Factory.StartNew(() =>
                    {
                        while (!_instStatus.Value.Acquisition.IsBaseDataNotTransferred)
                            Task.Delay(200).Wait();
                    });
                    var waitTimeoutMilliSec = 60000;
                    if (!task.Wait(waitTimeoutMilliSec))
                        throw new CommunicationEngineException("Time out for base level measuring completion");
                    break;

                default:
                    throw new CommunicationEngineException(string.Format("Invalid argument : {0}", updatesValue));
            }
            // Every mode that neither returned nor threw above reaches this read, so
            // OnlyGetRequest and UpdateAndGetRequest both end here.
            var result = this.ProcessSWError(this._firmware.GetBaseLevelData());
            error = result.Item1;
            baseLevel = result.Item2;

            if (ErrorCodeDefinition.IsSucceeded(error))
            {
                // At least two entries are needed because the level averages entries 0 and 1; a
                // Size of 0 or 1 throws instead of indexing past the list.
                if (2 > baseLevel.Size)
                    throw new CommunicationEngineException(string.Format("Invalid base level data length : {0} ", baseLevel.Size));

                // Example: averages of 10.0 and 14.0 give (10.0 + 14.0) / 2 = 12.0; any entries
                // after the second are ignored.
                _baseLevel = (baseLevel.BaseLevelContentList[0].BaseLevelAverage + baseLevel.BaseLevelContentList[1].BaseLevelAverage) / 2;
            }
            else
            {
                // On a failed read the cache is reset to 0 and returned with the failure code, so
                // a later OnMemoryGot call also yields 0.
                _baseLevel = 0;
            }

            return new System.ValueTuple<ErrorCodeDefinition.ErrorCode, float>(error, _baseLevel);
        }

        public (ErrorCodeDefinition.ErrorCode Err, MeasureDataList MeasureDataList) GetManualAcquisitionData()
        {
            // Runs without taking _syncObject, unlike the acquisition commands further down.
            return ProcessSWError(this._firmware.GetManualAcquisitionData());
        }

        /// <summary>
        ///         GetTuningCondition
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode Err, TuningParameter_CoMS Tuning) GetTuningCondition()
        {
            return this.ProcessSWError(this._firmware.GetTuningParameter());
        }

        /// <summary>
        /// Builds a combined TuningParameter from two reads: the tuning condition, and the positive
        /// and negative voltage tables from non-volatile memory. If either read fails, that read's
        /// code is returned with a null parameter, so callers must check the code before using the
        /// second item. DownloadMethod and StandbyAcquisition both do.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode Err, TuningParameter TuningParameter) GetTuningParameter()
        {
            var (err, tuning) = GetTuningCondition();
            if (ErrorCodeDefinition.IsFailed(err))
            {
                return (err, null);
            }

            var (err2, nonVolatileMemory) = GetNonVolatileMemory();

            if (ErrorCodeDefinition.IsFailed(err2))
            {
                return (err2, null);
            }

            // Only reached when both reads succeeded, so err2 here is the success code of the
            // memory read.
            return (err2, new TuningParameter()
            {
                TuningCondition = tuning,
                VoltageTableList = new VoltageTableSetList()
                {
                    TablePositive = nonVolatileMemory.VoltageTable.TablePositive,
                    TableNegative = nonVolatileMemory.VoltageTable.TableNegative
                }
            });
        }


        /// <summary>
        /// Save the tuning result to Memory
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SaveTuningParameter()
        {
            return ProcessSWError(this._firmware.SaveTuningParameterToMemory());
        }

        public bool IsDemoFirmware()
        {
            return this._firmware.IsDemo();
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Handles the data-buffer-empty notification by returning to CeStatusCommNormal, but only
        /// from CeAcqDataCommRunning or CeAcqRequested. Those two moves are the ones
        /// OnCommunicationEngineStateChanged reports as AcquisitionEnded and AcquisitionAborted; in
        /// any other state the notification changes nothing.
        /// </summary>
        private void OnAcqDatabufferEmptyEvent()
        {
            lock (_syncObject)
            {
                switch (this._ceState.Value)
                {
                    case CommunicationEngineState.CeAcqDataCommRunning:
                    case CommunicationEngineState.CeAcqRequested:
                        System.Diagnostics.Trace.TraceInformation("CommunicationEngineState.Initialized:OnAcqDatabufferEmptyEvent");
                        SetState(CommunicationEngineState.CeStatusCommNormal);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Logs the message and stack trace. A CommunicationEngineInvalidStateException or
        /// CommunicationEngineException, including any subclass because the tests use is, leaves
        /// the port open; every other exception closes it.
        /// </summary>
        private void OnError(Exception ex)
        {
            DebugLog.OutputError(ex.Message);
            DebugLog.OutputInfo(ex.StackTrace);
            // 異常（シーケンススタックやタイムアウト）で分析異常終了の場合はポートを開けたままにする
            if (ex is CommunicationEngineInvalidStateException) return;
            if (ex is CommunicationEngineException) return;

            ClosePort();
        }

        /// <summary>
        /// Each check below is evaluated on its own, so one transition can raise more than one
        /// event. PortClosed, AcquisitionReady, AcquisitionStarted and PlotStarted are published
        /// synchronously. AcquisitionAborted and AcquisitionEnded are published later from a task,
        /// once the acquisition status thread reports completion, so they can arrive after events
        /// raised by later transitions.
        /// </summary>
        private void OnCommunicationEngineStateChanged(CommunicationEngineState pre, CommunicationEngineState post)
        {
            if (IsPortClosed(pre, post))
            {
                _ceEvent.OnNext(CommunicationEngineEvent.PortClosed);
            }

            // 分析準備完了へ
            if (IsAcquisitonReadyEventOccurred(pre, post, this.AllowsUnstableStart))
            {
                _ceEvent.OnNext(CommunicationEngineEvent.AcquisitionReady);
            }

            // 分析開始へ
            if (IsAcquisitonStartedEventOccurred(pre, post, this.AllowsUnstableStart))
            {
                _ceEvent.OnNext(CommunicationEngineEvent.AcquisitionStarted);
            }

            // 分析中断完了へ
            if (IsAcquisitonAbortedEventOccurred(pre, post))
            {
                WaitForAcqStatusThreadCompletionToOnNext(CommunicationEngineEvent.AcquisitionAborted);
            }

            // 分析完了へ
            if (IsAcquisitonEndedEventOccurred(pre, post))
            {
                WaitForAcqStatusThreadCompletionToOnNext(CommunicationEngineEvent.AcquisitionEnded);
            }

            // Plot STARTED イベント
            if (IsPlotStartedEventOccurred(pre, post))
            {
                _ceEvent.OnNext(CommunicationEngineEvent.PlotStarted);
            }
        }

        /// <summary> Invoked by GC service. </summary>
        public void OnAbortCompleted()
        {
            lock (_syncObject)
            {
                // Closes the port only when firmware communication has been cancelled; otherwise
                // the call has no effect.
                if (_FWCommunicationCancellationToken.IsCancellationRequested)
                {
                    ClosePort();
                    System.Diagnostics.Trace.TraceInformation("CommunicationEngine::OnAbortCompleted");
                }
            }
        }

        /// <summary>
        /// 下記の場合にイベント発生
        /// ・CeReadyForPlot へ遷移
        /// </summary>
        /// <param name="pre"></param>
        /// <param name="post"></param>
        /// <returns></returns>
        private static bool IsPlotStartedEventOccurred(CommunicationEngineState pre, CommunicationEngineState post)
        {
            // Depends only on the new state: any transition into CeReadyForPlot raises
            // PlotStarted, whatever the previous state was.
            if (post == CommunicationEngineState.CeReadyForPlot)
            {
                return true;
            }
            return false;
        }

        private static bool IsPortClosed(CommunicationEngineState pre, CommunicationEngineState post)
        {
            // Entering CeInvalidState is the only condition that raises PortClosed.
            if (post == CommunicationEngineState.CeInvalidState)
            {
                return true;
            }
            return false;
        }

        private void WaitForAcqStatusThreadCompletionToOnNext(CommunicationEngineEvent ceEvent)
        {
            // Polls IsAcqStatusThreadCompleted every 10 ms on a pool thread and publishes the
            // event in a continuation once it is true. The caller returns at once, and the wait
            // has no time limit.
            Task.Run(() => { while (IsAcqStatusThreadCompleted == false) Task.Delay(10).Wait(); }).
            ContinueWith(t => _ceEvent.OnNext(ceEvent));
        }

        /// <summary>
        /// 装置コミュニケーションステータスがデータ通信中から通常状態に遷移したか
        /// </summary>
        /// <param name="pre">前回サイクルの装置コミュニケーションステータス</param>
        /// <param name="post">今回サイクルの装置コミュニケーションステータス</param>
        /// <returns> true : 条件成立 / false : 条件不成立</returns>
        private static bool IsAcquisitonEndedEventOccurred(
            CommunicationEngineState pre,
            CommunicationEngineState post)
        {
            // Example: CeAcqDataCommRunning to CeStatusCommNormal gives true. CeAcqRequested to
            // CeStatusCommNormal gives false here and is handled as the aborted case below.
            if (pre == CommunicationEngineState.CeAcqDataCommRunning == true &&
                post == CommunicationEngineState.CeStatusCommNormal)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 分析制御ステータスが中止中から中止完了に遷移したか
        /// </summary>
        /// <param name="pre">前回サイクルの装置コミュニケーションステータス</param>
        /// <param name="post">今回サイクルの装置コミュニケーションステータス</param>
        /// <returns> true : 条件成立 / false : 条件不成立</returns>
        private static bool IsAcquisitonAbortedEventOccurred(
            CommunicationEngineState pre,
            CommunicationEngineState post)
        {
            // An abort is told apart from a normal end only by the previous state.
            // AbortAcquisition moves a running acquisition to CeAcqRequested, and the later move
            // to CeStatusCommNormal is matched here.
            if (pre == CommunicationEngineState.CeAcqRequested == true &&
                post == CommunicationEngineState.CeStatusCommNormal)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 装置コミュニケーションステータスが分析開始状態に遷移したか
        /// </summary>
        /// <param name="pre">前回サイクルの装置コミュニケーションステータス</param>
        /// <param name="post">今回サイクルの装置コミュニケーションステータス</param>
        /// <returns> true : 条件成立 / false : 条件不成立</returns>
        private bool IsAcquisitonStartedEventOccurred(
            CommunicationEngineState pre,
            CommunicationEngineState post,
            bool isAllowStart)
        {
            // Only the new state is checked, so any entry into CeAcqDataCommStarted raises
            // AcquisitionStarted.
            if (post == CommunicationEngineState.CeAcqDataCommStarted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 分析開始可能イベント
        /// </summary>
        /// <param name="pre">前回サイクルの装置コミュニケーションステータス</param>
        /// <param name="post">現サイクルの装置コミュニケーションステータス</param>
        /// <param name="allowsUnsatableStart">ヒーター温度が不安定開始中かどうか</param>
        /// <returns>分析開始可能イベントが生成されたら、true, されなかったらfalseを戻す。</returns>
        private static bool IsAcquisitonReadyEventOccurred(CommunicationEngineState pre,
                                                            CommunicationEngineState post,
                                                            bool allowsUnsatableStart)
        {
            // Edge detection: the event fires only when the state becomes ready. Example: not
            // ready to ready gives true. Ready to ready gives false, so staying ready does not
            // repeat the event. Ready to not ready gives false. Both states are judged with the
            // same unstable-start flag.
            if (pre.IsReadyForAcquisition(allowsUnsatableStart) == true &&
                post.IsReadyForAcquisition(allowsUnsatableStart) == true)
            {
                return false;
            }

            if (post.IsReadyForAcquisition(allowsUnsatableStart))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            DebugLog.OutputInfo("Disposed!");
            // Each field is disposed through ?., so a field that is still null is skipped without
            // an exception.
            this._firmware?.Dispose();
            this._peakMonitorDataStreamDisposable?.Dispose();
            this._streamsDisposable?.Dispose();
            this._disposablesForSubscriber?.Dispose();
        }
        #endregion

        public uint GetRetentionTime_ms()
        {
            // Returns 0 when the status holder, its value or its acquisition part is null, and
            // also when the retention time itself is 0.
            return _instStatus?.Value?.Acquisition?.RetentionTimeMsec ?? 0;
        }

        public (ErrorCodeDefinition.ErrorCode, IEnumerable<CoMSAcquisitionStatus>) GetAcquisitionStatus()
        {
            // Only reads the status through ProcessSWError; it takes no lock and does not change
            // the engine state.
            return this.ProcessSWError(this._firmware.GetAcquisitionStatus());
        }

        #region Downlow and Start acquisition
        /// <summary>
        /// Sends the method's interface settings to the device. Returns false at the first failed
        /// set, out-of-range value or failed switch, and throws only when the current state does
        /// not allow a download. In CeReadyForAcquisition the individual on/off switches are not
        /// sent; their states are collected in sysOnUnit and sent in one SetSystemOnUnitOnce call
        /// at the end. StandbyAcquisition calls this while holding _syncObject, and the lock is
        /// simply re-entered here.
        /// </summary>
        public bool DownloadMethod(MethodStream methodStream)
        {
            //更新タイミングを装置状態にしない
            //なんでもかんでも、なんでもいいから、やるな。最低限に抑える。
            var sysOnUnit = new SystemOnUnit()
            {
                IsAPCITemperatureOn = false,
                IsDLHeatingOn = false,
                IsDryingGasOn = false,
                IsHeatingGasOn = false,
                IsRPAndTMPOn = true,//メソッドタブの"真空ポンプ"のコントロールが機能していないので、常にON
                IsNebulizingGasOn = false,
                IsHeatingGasTemperatureOn = false
            };

            lock (_syncObject)
            {
                if (this._ceState.Value.CanDownloadMethod() == false)
                {
                    throw new CommunicationEngineInvalidStateException();
                }

                //ネブライザーガスステータスをコントロールした場合、そのタイミングで装置状態が取得される。
                //　装置状態が取得されるとメソッド設定状態(未送信)が失われるので、リトライ動作となる。
                //　ControlNebulizingGasPowerでうまく行かず。

                var err = SetNebulizingGas_TargetFlow_Lpmin((float)methodStream.Interface.NebulizingGasFlowLmin);
                // Each of the five interface settings follows the same sequence: set the target
                // value, check it against its ParameterRanges entry, check the set's error code,
                // then either switch the unit or record its state in sysOnUnit.
                if (ParameterRanges.NebulizingGas_Lpermin.IsWithinRange(methodStream.Interface.NebulizingGasFlowLmin) == false)
                {
                    DebugLog.OutputDebug($"ネブライザーガス流量設定値が範囲外です。メソッド：{methodStream.Interface.NebulizingGasFlowLmin}");
                    return false;
                }

                if (ErrorCodeDefinition.IsFailed(err))
                {
                    return false;
                }

                //準備完了状態では通信中になるので更新時は設定できない。成功したら装置状態で確認する。
                if (this._ceState.Value != CommunicationEngineState.CeReadyForAcquisition)
                {
                    // Nebulizing gas is always switched on, whatever the method says; the
                    // ready-state branch likewise records it as on.
                    err = SwitchNebulizingGasFlow(Control.ON);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }
                else
                {
                    sysOnUnit.IsNebulizingGasOn = true;
                }

                err = SetDryingGas_TargetFlow_Lpmin((float)methodStream.Interface.DryingGasFlowLmin);
                if (ParameterRanges.DryingGas_Lpermin.IsWithinRange(methodStream.Interface.DryingGasFlowLmin) == false)
                {
                    DebugLog.OutputDebug($"ドライイングガス流量設定値が範囲外です。　メソッド：{methodStream.Interface.DryingGasFlowLmin}");
                    return false;
                }

                if (ErrorCodeDefinition.IsFailed(err))
                {
                    return false;
                }

                //準備完了状態では通信中になるので更新時は設定できない。成功したら装置状態で確認する。
                if (this._ceState.Value != CommunicationEngineState.CeReadyForAcquisition)
                {
                    // Drying gas follows the method's UseDryingGasFlow flag, ON or OFF.
                    err = SwitchDryingGasFlow(methodStream.Interface.UseDryingGasFlow ? Control.ON : Control.OFF);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }
                else
                {
                    sysOnUnit.IsDryingGasOn = methodStream.Interface.UseDryingGasFlow;
                }

                err = SetHeatingGas_TargetFlow_Lpermin((float)methodStream.Interface.HeatingGasFlowLmin);
                if (ParameterRanges.HeatingGas_Lpermin.IsWithinRange(methodStream.Interface.HeatingGasFlowLmin) == false)
                {
                    DebugLog.OutputDebug($"ヒーティングガス流量設定値が範囲外です。　メソッド：{methodStream.Interface.HeatingGasFlowLmin}");
                    return false;
                }

                if (ErrorCodeDefinition.IsFailed(err))
                {
                    return false;
                }

                //準備完了状態では通信中になるので更新時は設定できない。成功したら装置状態で確認する。
                if (this._ceState.Value != CommunicationEngineState.CeReadyForAcquisition)
                {
                    // Heating gas, like drying gas, follows its own use flag from the method.
                    err = SwitchHeatingGasFlow(methodStream.Interface.UseHeatingGasFlow ? Control.ON : Control.OFF);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }
                else
                {
                    sysOnUnit.IsHeatingGasOn = methodStream.Interface.UseHeatingGasFlow;
                }

                err = SetDesolvation_TargetTemperature_C(methodStream.Interface.DesolvationTempC);

                if (ParameterRanges.HeatingGasTemperature_C.IsWithinRange((double)methodStream.Interface.DesolvationTempC) == false)
                {
                    DebugLog.OutputDebug($"脱溶媒温度設定値が範囲外です。　メソッド：{methodStream.Interface.DesolvationTempC}");
                    return false;
                }

                if (ErrorCodeDefinition.IsFailed(err))
                {
                    return false;
                }

                if (this._ceState.Value != CommunicationEngineState.CeReadyForAcquisition)
                {
                    // The desolvation heater maps to IsHeatingGasTemperatureOn in the combined
                    // set, and its range check uses HeatingGasTemperature_C.
                    err = SwitchDesolvationPower(methodStream.Interface.UseDesolvationTemp ? Control.ON : Control.OFF);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }
                else
                {
                    sysOnUnit.IsHeatingGasTemperatureOn = methodStream.Interface.UseDesolvationTemp;
                }

                err = SetDLHeater_TargetTemperature_C(methodStream.Interface.DlTempC);

                if (ParameterRanges.DLTemperature_C.IsWithinRange((double)methodStream.Interface.DlTempC) == false)
                {
                    DebugLog.OutputDebug($"DL温度設定値が範囲外です。　メソッド：{methodStream.Interface.DlTempC}");
                    return false;
                }

                if (ErrorCodeDefinition.IsFailed(err))
                {
                    return false;
                }

                if (this._ceState.Value != CommunicationEngineState.CeReadyForAcquisition)
                {
                    // The DL heater is always switched on, like the nebulizing gas.
                    err = SwitchDLHeaterPower(Control.ON);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }
                else
                {
                    sysOnUnit.IsDLHeatingOn = true;
                }

                //if update unnecessary parameters.
                if (this._instStatus.Value.Vacuum.Status == ControlStatus.DetectorHVProcessing)
                {
                    // The detector HV, the main probe HV and the three RF supplies are only
                    // handled when the vacuum status is DetectorHVProcessing. In any other vacuum
                    // status this whole block is skipped, and the download continues with the
                    // valve position.
                    err = SwitchDetectorHVPower(true);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }

                    switch (methodStream.Method.InstParam.DetectorVoltageMode)
                    {
                        case DetectorVoltageMode.Relatve:
                            // Relative mode adds the method's offset to the tuned initial detector
                            // HV. Example: a tuned 1.2 kV plus an offset of 0.3 kV gives 1.5 kV,
                            // which is then cut to the digits of the resolution format and clamped
                            // if out of range. If reading the tuning fails, the HV is left unset
                            // and the download still continues.
                            var (getResult, tuning) = GetTuningParameter();
                            if (ErrorCodeDefinition.IsSucceeded(getResult))
                            {
                                var baseHv = tuning.TuningCondition.InitialSetting.DetectorHVkV;

                                var sumHV = methodStream.Method.InstParam.RelativeDetectorVoltageKV + baseHv;

                                // ResolutionFormat 以下の桁に緩和
                                sumHV = Double.Parse(sumHV.ToString(ParameterRanges.DetectorHVAbsolute_kV.SettingValueResolutionFormat));

                                if (ParameterRanges.DetectorHVAbsolute_kV.IsWithinRange(sumHV) == false)
                                {
                                    DebugLog.OutputDebug("検出器電圧の設定値が範囲外です。" +
                                                $"メソッド：{methodStream.Method.InstParam.RelativeDetectorVoltageKV} " +
                                                $"チューニング：{tuning.TuningCondition.InitialSetting.DetectorHVkV}. 値を丸めます");

                                    // Reached only when the value is out of range, so any value
                                    // not above MaxValue must be below MinValue and is set to
                                    // MinValue.
                                    sumHV = (sumHV > ParameterRanges.DetectorHVAbsolute_kV.MaxValue) ? ParameterRanges.DetectorHVAbsolute_kV.MaxValue : ParameterRanges.DetectorHVAbsolute_kV.MinValue;
                                }

                                err = SetDetectorHV_kV((float)sumHV);
                                if (ErrorCodeDefinition.IsFailed(err))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                DebugLog.OutputDebug("チューニングファイルの取得に失敗したため，検出器HVの値を設定できませんでした。");
                            }
                            break;
                        case DetectorVoltageMode.Abusolute:
                            var volt = methodStream.Method.InstParam.AbsoluteDetectorVoltageKV;
                            if (ParameterRanges.DetectorHVAbsolute_kV.IsWithinRange(volt) == false)
                            {
                                DebugLog.OutputDebug("検出器電圧の設定値が範囲外です。" +
                                            $"メソッド：{methodStream.Method.InstParam.AbsoluteDetectorVoltageKV}. 値を丸めます");

                                // Same clamping as in the relative case, but without the
                                // resolution rounding.
                                volt = (volt > ParameterRanges.DetectorHVAbsolute_kV.MaxValue) ? ParameterRanges.DetectorHVAbsolute_kV.MaxValue : ParameterRanges.DetectorHVAbsolute_kV.MinValue;
                            }

                            err = SetDetectorHV_kV((float)volt);
                            if (ErrorCodeDefinition.IsFailed(err))
                            {
                                return false;
                            }
                            break;
                        default:
                            // enum の定義において想定外の値
                            System.Diagnostics.Trace.Assert(false, "無効な検出器電圧モードの値です。");
                            break;
                    }

                    // main prob HV is usable as so_C1 , so_C2, so_L, so_M_min, and fg_ moles.
                    switch (methodStream.Interface.IonizationMode)
                    {
                        case InterfaceType.FastAtomBombardment:
                        case InterfaceType.Charged:
                        case InterfaceType.Chemical:
                            // Only these three ionization modes switch on the main probe HV here;
                            // the electron, API and jet-stream modes leave it to the time program.
                            err = SwitchMainProveHVPower(true);
                            if (ErrorCodeDefinition.IsFailed(err))
                            {
                                return false;
                            }
                            break;

                        case InterfaceType.Electron:
                            // ElectronadjBerの設定はタイムプログラムで行う
                            break;
                        case InterfaceType.API:
                        case InterfaceType.JetStream:
                            // タイムプログラムで設定するのでもうイオン化モードは廃止して良いが暫定対応にしている。
                            break;
                        default:
                            // enum の定義において想定外の値
                            System.Diagnostics.Trace.Assert(false, "無効なイオン化モードの値です。");
                            break;
                    }

                    // The three RF supplies are switched on in this order, and the first failure
                    // ends the download with false.
                    err = SwitchQarrayRadioFrequencyPower(true);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }

                    err = SwitchMultipoleRadioFrequency(true);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }

                    err = SwitchQ1RadioFrequency(true);
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }

                // InitialValvePosition is 1-based, with 0 skipping the switch, while the firmware
                // takes a 0-based position. Example: position 3 sends 2, and position 0 sends
                // nothing.
                if (methodStream.Method.InstParam.InitialValvePosition != 0)
                {
                    err = ProcessSWError(this._firmware.SwitchFCVPosition((uint)methodStream.Method.InstParam.InitialValvePosition - 1));
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }

                //既に、パラメタ更新済み
                if (this._ceState.Value == CommunicationEngineState.CeReadyForAcquisition)
                {
                    // Sends all the collected on/off states in one call, only in the ready state
                    // where the individual switches were skipped.
                    err = ProcessSWError(this._firmware.SetSystemOnUnitOnce(sysOnUnit));
                    if (ErrorCodeDefinition.IsFailed(err))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Prepares the device for a run in two locked phases, with an unlocked wait between them.
        /// The first phase refuses to go on without tuning, with the system in error, or in a state
        /// that does not allow standby, and then stops any acquisition. The second downloads the
        /// method, sends the optional time program and the acquisition parameters, and sets
        /// CeAcqReady. Every failure throws, so a normal return means every send succeeded.
        /// </summary>
        public void StandbyAcquisition(MethodStream methodStream)
        {
            lock (_syncObject)
            {
                //未チューニング時は分析開始シーケンスに進めない
                (var errorCode, var tuningParameter) = ProcessSWError(this._firmware.GetTuningParameter());

                if (ErrorCodeDefinition.IsFailed(errorCode))
                {
                    throw new CommunicationEngineException("Failed to get tuningParameter_CoMS.");
                }
                if (tuningParameter.Monitor.TuningState == TuningState.NotYetExecuted)
                {
                    // The tuning-missing code is passed through ProcessSWError before the throw,
                    // the same way device error codes are handled elsewhere.
                    ProcessSWError(ErrorCodeDefinition.ErrorCode.TUNING_FILE_NOT_EXIST_ERROR);

                    throw new CommunicationEngineException("Tuning has never executed.");
                }

                if (this._instStatus.Value.System.IsErrorStatus)
                {
                    throw new CommunicationEngineInvalidStateException();
                }

                if (this._ceState.Value.CanStandbyAcquisition() == false)
                {
                    throw new CommunicationEngineInvalidStateException(this._ceState.Value, $"Can't Standby Acqusition. {this._ceState.Value}");
                }

                // Any acquisition is stopped before the new method is sent, and the wait after
                // this lock holds until the status reports AcqStatus.None.
                errorCode = ProcessSWError(this._firmware.StopAcquisition());
                if (ErrorCodeDefinition.IsFailed(errorCode))
                {
                    throw new CommunicationEngineException("Failed to stop acquisition.");
                }
            }

            // Called outside the lock with a zero timeout, which gives the wait no time limit.
            WaitAcqStatus(AcqStatus.None, TimeSpan.FromSeconds(0));

            lock (_syncObject)
            {

                if (!this.DownloadMethod(methodStream))
                {
                    throw new CommunicationEngineException("Failed to download method.");
                }

                var (err, tuning) = GetTuningParameter();
                if (ErrorCodeDefinition.IsFailed(err))
                {
                    throw new CommunicationEngineException("Failed to get tuning parameter.");
                }

                // The time program is sent only when it is enabled and holds at least one item; it
                // is converted with the tuning just read.
                if (methodStream.Method.InstParam.UseTimeProgram && methodStream.TimeProgram.Item.Any())
                {
                    var timeProgram = AcquisitionTimeProgramConverter.ConvertToDeviceTimeProgram(methodStream.TimeProgram, tuning);
                    ErrorCodeDefinition.ErrorCode error = _firmware.SetTimeProgram(timeProgram);
                    ProcessSWError(error);
                    if (ErrorCodeDefinition.IsFailed(error))
                    {
                        throw new CommunicationEngineException("タイムプログラムの設定に失敗");
                    }
                }

                var tablePositive = tuning.VoltageTableList.TablePositive;
                var tableNegative = tuning.VoltageTableList.TableNegative;

                bool isAnalogOutUse = _instConfig.Acquisition.IsAnalogOutUse;

                // The acquisition parameters combine the method with both voltage tables, the
                // analog-out configuration flag and _settlingTimeMsec.
                var acqPara = AcquisitionMethodConverter.ConvertToDeviceAcquisitionParameters(methodStream, tablePositive, tableNegative, isAnalogOutUse, _settlingTimeMsec);

                if (ErrorCodeDefinition.IsFailed(this.ProcessSWError(this._firmware.SetAcquisionParameters(acqPara))))
                {
                    throw new CommunicationEngineException("メソッドの送信に失敗");
                }


                SetState(CommunicationEngineState.CeAcqReady);
            }
        }

        /// <summary>
        /// Blocks the caller until the acquisition status equals targetStatus, by polling in a task
        /// and waiting on it. With a nonzero Seconds component it sleeps one status interval per
        /// poll, adds it to timeTaken, and throws TimeoutException once timeTaken reaches the
        /// timeout; Task.Wait rethrows it inside an AggregateException. Example: a 2 s timeout with
        /// a 500 ms interval throws on the check after four delays. With Seconds of zero the status
        /// is re-read with no delay.
        /// </summary>
        private void WaitAcqStatus(AcqStatus targetStatus, TimeSpan timeout)
        {
            Task.Factory.StartNew(() =>
            {
                TimeSpan timeTaken = default(TimeSpan);
                while (_instStatus.Value.Acquisition.AcqStatus != targetStatus)
                {
                    if (timeout.Seconds != 0)
                    {
                        //　指定した経過時間を超えるとタイムアウト
                        if (timeTaken.CompareTo(timeout) >= 0)
                        {
                            throw new System.TimeoutException();
                        }

                        Task.Delay(CommunicationConstants.StatusUpdateInterval).Wait();

                        timeTaken = TimeSpan.FromSeconds(timeTaken.TotalSeconds + CommunicationConstants.StatusUpdateInterval.TotalSeconds);
                    }
                }
            }).Wait();
        }

        /// <summary>
        /// ターゲット部品に設定したパラメータの下で分析開始コマンドを発行する。
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StartAcquisition()
        {
            // Refuses to start in two cases. If the system reports an error, it sets
            // CeStatusCommNormal and returns E_STATUS. If the system is in any of the three
            // initializing states, it returns E_STATUS with no state change. Only otherwise is the
            // start command sent.
            lock (_syncObject)
            {
                if (!_instStatus.Value.System.IsErrorStatus)
                {
                    if (_instStatus.Value.System.SystemStatus_ == SystemStatusContent.StDeviceStartInitializing ||
                        _instStatus.Value.System.SystemStatus_ == SystemStatusContent.StDeviceInitializing ||
                        _instStatus.Value.System.SystemStatus_ == SystemStatusContent.StDeviceEndInitializing)
                    {
                        DebugLog.OutputError("装置起動中のため分析開始をキャンセルしました");
                        return ErrorCodeDefinition.ErrorCode.E_STATUS;
                    }

                    return ProcessSWError(_firmware.StartAcquisition());
                }
                else
                {
                    SetState(CommunicationEngineState.CeStatusCommNormal);
                    return ErrorCodeDefinition.ErrorCode.E_STATUS;
                }

            }

        }

        /// <summary>
        /// Ends an acquisition and chooses the next state from the current one. Without isForced, a
        /// call made after firmware communication was cancelled returns SUCCEED at once. With
        /// isForced the state is still set, but no stop command is sent while that cancellation
        /// holds.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode AbortAcquisition(bool isForced = false)
        {
            lock (_syncObject)
            {
                // Check abort request already invoked.
                if (isForced == false && _FWCommunicationCancellationToken.IsCancellationRequested == true)
                {
                    return ErrorCodeDefinition.ErrorCode.SUCCEED;
                }

                var postCeState = CommunicationEngineState.CeStatusCommNormal;

                // States that are running or preparing an acquisition move to CeAcqRequested and
                // cancel the acquisition token. CeAcqRequested itself returns at once, so a second
                // abort sends nothing. Idle and unlisted states go to CeStatusCommNormal, and
                // CeInvalidState stays invalid.
                switch (this._ceState.Value)
                {
                    case CommunicationEngineState.CeInvalidState:
                        postCeState = CommunicationEngineState.CeInvalidState;
                        break;

                    case CommunicationEngineState.CeAcqReady:
                    case CommunicationEngineState.CeAcqReqSent:
                    case CommunicationEngineState.CeAcqPowerPMonitorCommStarted:
                    case CommunicationEngineState.CeAcqDataCommStarted:
                    case CommunicationEngineState.CeAcqDataCommRunning:
                    case CommunicationEngineState.CeToBufferCommStarted:
                    case CommunicationEngineState.CeAcqBufferCommDone:
                    case CommunicationEngineState.CeReadyForPlot:
                    case CommunicationEngineState.CeAcqPowerChecking:
                        // From CeAcqRequested, OnAcqDatabufferEmptyEvent later moves to
                        // CeStatusCommNormal, which OnCommunicationEngineStateChanged reports as
                        // AcquisitionAborted.
                        postCeState = CommunicationEngineState.CeAcqRequested;

                        _acquisitionCancellatonToken.Cancel();
                        break;
                    case CommunicationEngineState.CeAcqRequested:
                        return ErrorCodeDefinition.ErrorCode.SUCCEED;

                    case CommunicationEngineState.CeUnTunedAcqReady:
                    case CommunicationEngineState.CeStatusCommNormal:
                    case CommunicationEngineState.CeToStandbyComm:
                    case CommunicationEngineState.CeToStandbyCommRunning:
                    case CommunicationEngineState.CeToStandbyCommDone:
                    case CommunicationEngineState.CeToStandbyCommErrorWaiting:
                        // 制御中の変更されない値: 準備完了(状態が良く判らないが敢えてキャンセル以外を送る)
                        break;

                    default:
                        postCeState = CommunicationEngineState.CeStatusCommNormal;
                        break;
                }

                var error = ErrorCodeDefinition.ErrorCode.SUCCEED;

                // Not request f/w during invalid call.
                if (_FWCommunicationCancellationToken.IsCancellationRequested == true)
                {
                    SetState(postCeState);
                }
                else
                {
                    // The state changes only when the stop command succeeds; on failure it stays
                    // as it was and the error code is returned.
                    error = this.ProcessSWError(this._firmware.StopAcquisition());

                    if (ErrorCodeDefinition.IsSucceeded(error))
                    {
                        SetState(postCeState);
                    }
                }

                return error;
            }
        }

        /// <summary>
        /// 指定したイベントの分析時間を延長する。
        /// </summary>
        public ErrorCodeDefinition.ErrorCode ExtendAcquisition(ushort eventNum, uint extendTimeMsec)
        {
            lock (_syncObject)
            {
                // Pairs the acquisition event number with the extra time in milliseconds; the
                // firmware call is serialized with the other locked commands.
                AcquisitionExtend configurationValue = new AcquisitionExtend()
                {
                    EventNumber = eventNum,
                    ExtendTimeMsec = extendTimeMsec
                };

                return this.ProcessSWError(this._firmware.ExtendAcquisition(configurationValue));
            }
        }
        #endregion
    } // end of class
}
