/*
 * Turns acquisition-status notifications from the instrument into transitions of the engine state
 * machine, and runs the background loops that pull acquisition data and status from the firmware
 * during a run. OnInstrumentAcqStatusUpdated sends each status to a handler under _syncObject.
 * Each handler reads _ceState and either throws for states where that status is refused or calls
 * SetState, or starts or stops peak monitoring or manual acquisition. On Run, the engine requests
 * a base level, creates a new cancellation source and starts both polling loops on the task pool,
 * then moves to a running state. ProcessFWError reads the firmware error log, publishes it, and
 * can stop a running system check.
 */
using Google.Protobuf;
using Reactive.Bindings;
using Calvetix.Converter.MassSpectrumConverters;
using RalveBex.Debugger;
using RalveBex.Device;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using static RalveBex.ErrorCodeDefinition;
using static RalveBex.SystemCheckEngine;

namespace RalveBex
{
    public partial class CommunicationEngine : IDisposable
    {
        /// <summary>
        /// 取込状態更新通知から呼ばれるメソッド
        /// </summary>
        private void OnInstrumentAcqStatusUpdated(AcqStatus instAcqStatus)
        {
            // Every handler below also locks _syncObject; C# lock is re-entrant for the same
            // thread, so those nested locks do not block this call.
            lock (_syncObject)
            {
                // Only CommunicationEngineInvalidStateException is caught; any other exception
                // from a handler, SetState or a firmware call goes out to whoever raised this
                // notification.
                try
                {
                    // A status value with no case here does nothing.
                    switch (instAcqStatus)
                    {
                        case AcqStatus.Idle:
                            OnInstAcqStatus_Idle();
                            break;
                        case AcqStatus.Set:
                            OnInstAcqStatus_Set();
                            break;
                        case AcqStatus.Wait:
                            OnInstAcqStatus_Wait();
                            break;
                        case AcqStatus.Ready:
                            OnInstAcqStatus_Ready();
                            break;
                        case AcqStatus.Run:
                            OnInstAcqStatus_Run();
                            break;
                        case AcqStatus.Stop:
                            OnInstAcqStatus_Stop();
                            break;
                    }
                }
                catch (CommunicationEngineInvalidStateException ex)
                {
                    // Trace.Assert(false, ...) always fails, so a status refused in the current
                    // state is reported through the trace listeners with the exception text, and
                    // the engine state stays as it was.
                    Trace.Assert(false, ex.ToString());
                }
            }
        }

        /// <summary>
        /// 取込状態更新通知 Idle 受信時処理
        /// </summary>
        private void OnInstAcqStatus_Idle()
        {
            lock (_syncObject)
            {
                // The equilibrium wait is cleared only after the stopwatch has run longer than
                // _equilibriumWaitTimeMsec; with a 60000 ms wait and 45000 ms elapsed, Idle leaves
                // IsNeedEquilibrium and the stopwatch untouched.
                if (_equilibriumStopWatch.IsRunning == true && _equilibriumStopWatch.ElapsedMilliseconds > _equilibriumWaitTimeMsec)
                {
                    IsNeedEquilibrium = false;

                    // 平衡化待ち時間をオーバーしていたらストップ・リセット
                    _equilibriumStopWatch.Reset();
                    // Reset already stops the stopwatch and zeroes it, so after this pair
                    // IsRunning is false and the equilibrium tests in the Ready handler no longer
                    // match.
                    _equilibriumStopWatch.Stop();
                }

                // The state is read once under the lock, and every case below acts on this value.
                var state = _ceState.Value;
                switch (state)
                {
                    // Idle during a set-up, run, library, optimize or equilibrating phase ends it
                    // as Completed; the data and status loops use Completed to decide when to
                    // stop.
                    case CommunicationEngineState.SetStart:
                    case CommunicationEngineState.SetDone:
                    case CommunicationEngineState.SetDone_Equilibrated:
                    case CommunicationEngineState.Running:
                    case CommunicationEngineState.Idle_Library:
                    case CommunicationEngineState.Idle_Optimize:
                    case CommunicationEngineState.Running_AcquisitionDataProcessing:
                    case CommunicationEngineState.SetDone_Equilibrating:
                        SetState(CommunicationEngineState.Completed);
                        break;

                    // Idle while waiting for manual acquisition changes nothing, so the engine
                    // keeps waiting for Ready, which sends the start request.
                    case CommunicationEngineState.Idle_MobileAcquisition:
                        return;

                    // Idle during peak monitoring, manual acquisition or an acquisition error ends
                    // the monitor through StopPeakMonitor; any state change is left to that
                    // method.
                    case CommunicationEngineState.AcquisitionError:
                    case CommunicationEngineState.PeakMonitor:
                    case CommunicationEngineState.MobileAcquisition:
                        StopPeakMonitor();
                        break;

                    // Other states, such as Off, Idle or Completed, ignore Idle.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the Set status. It causes no transition in any state: the listed states throw,
        /// while SetStart, Idle_PeakMonitor and Idle_MobileAcquisition return. States with no case,
        /// such as Idle_Library, Idle_Optimize, Closing or Forced_Stopping, leave silently.
        /// </summary>
        private void OnInstAcqStatus_Set()
        {
            lock (_syncObject)
            {
                var state = _ceState.Value;
                switch (state)
                {
                    case CommunicationEngineState.Off:
                    case CommunicationEngineState.Opening:
                    case CommunicationEngineState.Disconnecting:
                    case CommunicationEngineState.Idle:
                    case CommunicationEngineState.Idle_Heating:
                    case CommunicationEngineState.Idle_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrated:
                    case CommunicationEngineState.SetDone:
                    case CommunicationEngineState.SetDone_Equilibrated:
                    case CommunicationEngineState.Running:
                    case CommunicationEngineState.Completed:
                    case CommunicationEngineState.AcquisitionError:
                    case CommunicationEngineState.Running_AcquisitionDataProcessing:
                    case CommunicationEngineState.PeakMonitor:
                    case CommunicationEngineState.MobileAcquisition:
                    case CommunicationEngineState.SetDone_Equilibrating:
                        // The exception carries the state at the time of the notification and is
                        // caught in OnInstrumentAcqStatusUpdated, so no state change follows.
                        throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Set");

                    case CommunicationEngineState.SetStart:
                    case CommunicationEngineState.Idle_PeakMonitor:
                    case CommunicationEngineState.Idle_MobileAcquisition:
                        return;
                }
            }
        }

        /// <summary>
        /// 取込状態更新通知 Wait 受信時処理
        /// </summary>
        private void OnInstAcqStatus_Wait()
        {
            lock (_syncObject)
            {
                var state = _ceState.Value;
                switch (state)
                {
                    // Wait is refused before set-up, during a run and during monitoring;
                    // SetDone_Equilibrating has no case at all, so Wait in that state does
                    // nothing.
                    case CommunicationEngineState.Off:
                    case CommunicationEngineState.Opening:
                    case CommunicationEngineState.Disconnecting:
                    case CommunicationEngineState.Idle:
                    case CommunicationEngineState.Idle_Heating:
                    case CommunicationEngineState.Idle_Equilibrating:
                    case CommunicationEngineState.Running:
                    case CommunicationEngineState.Completed:
                    case CommunicationEngineState.AcquisitionError:
                    case CommunicationEngineState.Running_AcquisitionDataProcessing:
                    case CommunicationEngineState.Idle_PeakMonitor:
                    case CommunicationEngineState.PeakMonitor:
                    case CommunicationEngineState.Idle_MobileAcquisition:
                    case CommunicationEngineState.MobileAcquisition:
                        throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Wait");

                    // The SetStart states and SetDone_Equilibrated fall back to SetDone on Wait,
                    // so the equilibrium choice is made again on the next Ready. For example,
                    // while IsNeedEquilibrium is true, SetDone_Equilibrated followed by Wait and
                    // then Ready at 10000 ms of a 60000 ms wait ends in SetDone_Equilibrating.
                    case CommunicationEngineState.SetStart_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrated:
                    case CommunicationEngineState.SetStart:
                    case CommunicationEngineState.SetDone_Equilibrated:
                        SetState(CommunicationEngineState.SetDone);
                        return;

                    // The Ready handler makes the same step from Idle_Library, so whichever status
                    // comes first advances the state and the other then finds Idle_Optimize and
                    // does nothing.
                    case CommunicationEngineState.Idle_Library:
                        SetState(CommunicationEngineState.Idle_Optimize);
                        return;

                    // These states already reflect Wait or are shutting down, so a repeated Wait
                    // is ignored.
                    case CommunicationEngineState.SetDone:
                    case CommunicationEngineState.Idle_Optimize:
                    case CommunicationEngineState.Closing:
                    case CommunicationEngineState.Forced_Stopping:
                        return;
                }
            }
        }

        /// <summary>
        /// 取込状態更新通知 Ready 受信時処理
        /// </summary>
        private void OnInstAcqStatus_Ready()
        {
            lock (_syncObject)
            {
                var state = _ceState.Value;
                switch (state)
                {
                    // Ready is refused before set-up, while a SetStart equilibrium state is
                    // pending, during a run and during monitoring.
                    case CommunicationEngineState.Off:
                    case CommunicationEngineState.Opening:
                    case CommunicationEngineState.Disconnecting:
                    case CommunicationEngineState.Idle:
                    case CommunicationEngineState.Idle_Heating:
                    case CommunicationEngineState.Idle_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrated:
                    case CommunicationEngineState.Running:
                    case CommunicationEngineState.Completed:
                    case CommunicationEngineState.AcquisitionError:
                    case CommunicationEngineState.Running_AcquisitionDataProcessing:
                    case CommunicationEngineState.PeakMonitor:
                    case CommunicationEngineState.MobileAcquisition:
                        throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Ready");

                    // Ready goes to SetDone_Equilibrating only when equilibrium is needed and the
                    // running stopwatch is still under _equilibriumWaitTimeMsec; otherwise it goes
                    // straight to SetDone_Equilibrated. With a 60000 ms wait, 20000 ms elapsed
                    // gives Equilibrating, while a stopped stopwatch or IsNeedEquilibrium false
                    // gives Equilibrated.
                    case CommunicationEngineState.SetStart:
                    case CommunicationEngineState.SetDone:
                        if (IsNeedEquilibrium && _equilibriumStopWatch.IsRunning == true && _equilibriumStopWatch.ElapsedMilliseconds < _equilibriumWaitTimeMsec)
                        {
                            SetState(CommunicationEngineState.SetDone_Equilibrating);
                            break;
                        }
                        SetState(CommunicationEngineState.SetDone_Equilibrated);
                        break;

                    // A repeated Ready while equilibrating ends equilibrium only after the wait
                    // has passed: with 60000 ms configured, Ready at 61000 ms moves to
                    // SetDone_Equilibrated, while Ready at exactly 60000 ms fails the strict test
                    // and leaves the state unchanged.
                    case CommunicationEngineState.SetDone_Equilibrating:
                        if (IsNeedEquilibrium && _equilibriumStopWatch.IsRunning == true && _equilibriumStopWatch.ElapsedMilliseconds > _equilibriumWaitTimeMsec)
                        {
                            IsNeedEquilibrium = false;

                            //  平衡化待ち時間をオーバーしていたらストップ・リセット
                            _equilibriumStopWatch.Stop();
                            // The stopwatch ends at zero and not running, so later tests here and
                            // in the Idle handler see no wait in progress.
                            _equilibriumStopWatch.Reset();

                            SetState(CommunicationEngineState.SetDone_Equilibrated);
                        }
                        break;

                    case CommunicationEngineState.SetDone_Equilibrated:
                    case CommunicationEngineState.Idle_Optimize:
                    case CommunicationEngineState.Closing:
                    case CommunicationEngineState.Forced_Stopping:
                        break;

                    case CommunicationEngineState.Idle_Library:
                        SetState(CommunicationEngineState.Idle_Optimize);
                        break;

                    // Ready while waiting for peak monitoring only sends the start request; the
                    // move to PeakMonitor happens when Run arrives.
                    case CommunicationEngineState.Idle_PeakMonitor:
                        SendStartPeakMonitor();
                        break;

                    case CommunicationEngineState.Idle_MobileAcquisition:
                        SendStartManualAcquisition();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 取込状態更新通知 Run 受信時処理
        /// </summary>
        private void OnInstAcqStatus_Run()
        {
            lock (_syncObject)
            {
                var state = _ceState.Value;
                switch (state)
                {
                    // Run throws in these states, including SetStart_Equilibrating and
                    // SetStart_Equilibrated, which must first be moved to SetDone by Wait.
                    case CommunicationEngineState.Off:
                    case CommunicationEngineState.Opening:
                    case CommunicationEngineState.Disconnecting:
                    case CommunicationEngineState.Idle:
                    case CommunicationEngineState.Idle_Heating:
                    case CommunicationEngineState.Idle_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrating:
                    case CommunicationEngineState.SetStart_Equilibrated:
                    case CommunicationEngineState.Completed:
                        throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Run");

                    case CommunicationEngineState.SetStart:
                    case CommunicationEngineState.SetDone:
                    case CommunicationEngineState.SetDone_Equilibrated:
                    case CommunicationEngineState.SetDone_Equilibrating:
                    case CommunicationEngineState.Idle_Library:
                    case CommunicationEngineState.Idle_Optimize:
                        {
                            // Item1 is the answer code; a failure throws before any loop is
                            // created, so the state stays in its set-up phase.
                            var ret = GetBaseLevel(BaseLevelGotMode.OnlyGetRequest);
                            if (ErrorCodeDefinition.IsFailed(ret.Item1))
                            {
                                throw new CommunicationEngineInvalidStateException(_ceState.Value, "Failed to get a base level.");
                            }

                            // A new source is created for every run before the loops start,
                            // because both loops read _acquisitionCancellatonToken on each pass.
                            _acquisitionCancellatonToken = new CancellationTokenSource();

                            // Cleared before the status loop is created and set again by that loop
                            // when it exits, so it shows whether this run's status loop has ended.
                            IsAcqStatusThreadCompleted = false;
                            // Both calls return at once; their loops run on the task pool and may
                            // start before the SetState call below.
                            CreateThreadToGetAcquisitionData();
                            CreateThreadToGetAcquisitionStatus();

                            // The state is read again instead of reusing the snapshot: set-up
                            // states become Running, library and optimize states become
                            // Running_AcquisitionDataProcessing, and any other value at this point
                            // throws.
                            switch (_ceState.Value)
                            {
                                case CommunicationEngineState.SetStart:
                                case CommunicationEngineState.SetDone:
                                case CommunicationEngineState.SetDone_Equilibrated:
                                case CommunicationEngineState.SetDone_Equilibrating:
                                    SetState(CommunicationEngineState.Running);
                                    break;

                                case CommunicationEngineState.Idle_Library:
                                case CommunicationEngineState.Idle_Optimize:
                                    SetState(CommunicationEngineState.Running_AcquisitionDataProcessing);
                                    break;

                                default:
                                    throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Run");
                            }
                            break;
                        }

                    // Run while waiting for peak monitoring only changes the state; no base level
                    // is requested and no polling loop is started.
                    case CommunicationEngineState.Idle_PeakMonitor:
                        SetState(CommunicationEngineState.PeakMonitor);
                        break;

                    // Run in a state that is already running, monitoring, in error, waiting for
                    // manual acquisition or shutting down is ignored, so a repeated Run does not
                    // start a second pair of loops.
                    case CommunicationEngineState.Running:
                    case CommunicationEngineState.AcquisitionError:
                    case CommunicationEngineState.Running_AcquisitionDataProcessing:
                    case CommunicationEngineState.PeakMonitor:
                    case CommunicationEngineState.Idle_MobileAcquisition:
                    case CommunicationEngineState.MobileAcquisition:
                    case CommunicationEngineState.Closing:
                    case CommunicationEngineState.Forced_Stopping:
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 取込状態更新通知Stop受信時処理
        /// </summary>
        private void OnInstAcqStatus_Stop()
        {
            // Stop is refused in every state: the exception is always thrown and then reported by
            // OnInstrumentAcqStatusUpdated, so this status never changes the state.
            lock (_syncObject)
            {
                throw new CommunicationEngineInvalidStateException(_ceState.Value, "Acqusition Status : Stop");
            }
        }

        /// <summary>
        /// 取り込んだデータをファームウェアから取得する為のスレッドを作る
        /// </summary>
        private void CreateThreadToGetAcquisitionData()
        {
            // Nothing is created once _acqDataStream has been disposed.
            if (_acqDataStream.IsDisposed == false)
            {
                // The loop sits inside Observable.Create, so it starts only when subscribed below;
                // SubscribeOn moves it to the task pool, and Publish().RefCount() shares one run
                // of the loop among all subscribers.
                _acqDataNullableStream = System.Reactive.Linq.Observable.Create<AcquisitionData>(
                o =>
                {
                    // IsDequeuing follows the engine state, and mFirstTimeEnd marks an empty read
                    // after Completed; either one ends the polling loop.
                    bool IsDequeuing = true;
                    bool mFirstTimeEnd = false;
                    while (IsDequeuing && !_acquisitionCancellatonToken.IsCancellationRequested)
                    {
                        // The delay starts before the reads and is awaited after them, so a pass
                        // lasts at least AcqDataReadInterval from its start, not the interval plus
                        // the read time.
                        var delayTask = System.Threading.Tasks.Task.Delay(CommunicationConstants.AcqDataReadInterval);

                        lock (_syncObject)
                        {
                            // When the state stops being an acquiring state, the current pass
                            // still drains the firmware once before the while condition ends the
                            // loop.
                            IsDequeuing = _ceState.Value.IsDataAcquiring();
                        }

                        // Reads chunks back to back until a read fails, comes back empty or
                        // reports that no further data is waiting.
                        for (; ; )
                        {
                            var (answerCode, actualAcqData) = _firmware.TryGetAcquisitionData();
                            if (!ErrorCodeDefinition.IsSucceeded(answerCode))
                            {
                                // A failed read is published on _errorStream and ends only this
                                // pass; polling resumes after the interval.
                                _errorStream.OnNext(new CommunicationEngineException("Fail to get TryGetAcquisitionData answerCode " + answerCode.ToString()));
                                break;
                            }

                            // データが存在しない場合はbreak
                            if (0 >= actualAcqData.EventDataList.Count)
                            {
                                // An empty read while Completed ends polling without the delay and
                                // moves on to the final drain; an empty read in any other state
                                // just waits for the next interval.
                                if (_ceState.Value == CommunicationEngineState.Completed)
                                {
                                    mFirstTimeEnd = true;
                                    break;
                                }
                                break;
                            }

                            // The chunk is pushed synchronously, so the subscriber below runs on
                            // this loop's thread before the next read.
                            o.OnNext(actualAcqData);

                            // 次のデータが無い場合は終了
                            if (actualAcqData.AcqHeader.IsNextDataExist == false)
                            {
                                break;
                            }
                        }

                        if (mFirstTimeEnd)
                        {
                            break;
                        }

                        delayTask.Wait();
                    }

                    // The final drain has no interval: it reads until a successful read is empty
                    // or cancellation is requested, and a failed read is published and retried
                    // rather than ending it.
                    bool IsDequeuingAfterCompleted = true;
                    // 空のデータが返ってくるまでバッファに残ったデータを取り出す
                    while (IsDequeuingAfterCompleted && !_acquisitionCancellatonToken.IsCancellationRequested)
                    {
                        var (answerCode, actualAcqData) = _firmware.TryGetAcquisitionData();
                        if (ErrorCodeDefinition.IsSucceeded(answerCode))
                        {
                            if (actualAcqData.EventDataList.Count > 0)
                            {
                                o.OnNext(actualAcqData);
                                continue;
                            }
                            IsDequeuingAfterCompleted = false;
                        }
                        else
                        {
                            _errorStream.OnNext(new CommunicationEngineException("Fail to get Acquisition Data in buffer " + answerCode.ToString()));
                        }
                    }

                    // データバッファが空になったことを通知する
                    OnAcqDatabufferEmptyEvent();

                    // The returned disposable does nothing, so disposing the subscription does not
                    // stop a running loop; only the engine state or cancellation ends it.
                    return () => { };
                })
                .SubscribeOn(TaskPoolScheduler.Default).Publish().RefCount();

                // Null chunks are dropped, and each chunk is forwarded inside a try so an
                // exception from a downstream observer is logged instead of reaching the reading
                // loop.
                _acqDataStreamDisposable = _acqDataNullableStream
                    .Where(x => x != null)
                    .Subscribe(x =>
                    {
                        try
                        {
                            _acqDataStream.OnNext(x);
                        }
                        catch (Exception ex) 
                        {
                            DebugLog.OutputError("例外が発生:" + ex.Message);
                            DebugLog.OutputError("例外が発生:" + ex.StackTrace);
                        }
                    });
                // Added to _streamsDisposable so it is disposed with the engine's other
                // subscriptions; each run adds a new one.
                _streamsDisposable.Add(_acqDataStreamDisposable);
            }
        }

        /// <summary>
        /// 取込状態をファームウェアから取得する為のスレッドを作る
        /// </summary>
        private void CreateThreadToGetAcquisitionStatus()
        {
            // If _acqStatusStream is disposed, no loop is created and IsAcqStatusThreadCompleted
            // stays false for this run.
            if (_acqStatusStream.IsDisposed == false)
            {
                _acqStatusNullableStream = System.Reactive.Linq.Observable.Create<CoMSAcquisitionStatus>(
                o =>
                {
                    // Same structure as the data loop: the state check ends polling when
                    // acquisition stops, and a null result while Completed ends it early.
                    bool isFirstLoop = true;
                    var isGetting = true;
                    while (isGetting && !_acquisitionCancellatonToken.IsCancellationRequested)
                    {
                        // Started before the request and awaited after it, so a pass lasts at
                        // least AcqStatusReadInterval.
                        var delayTask = System.Threading.Tasks.Task.Delay(CommunicationConstants.AcqStatusReadInterval);

                        lock (_syncObject)
                        {
                            isGetting = _ceState.Value.IsDataAcquiring();
                        }

                        var (answerCode, acqStatus) = _firmware.GetAcquisitionStatus();

                        if (ErrorCodeDefinition.IsSucceeded(answerCode))
                        {
                            // A non-null result is a collection whose items are pushed one by one;
                            // a null result ends the loop only once the engine is Completed.
                            if (acqStatus != null)
                            {
                                if (isFirstLoop)
                                {
                                    DebugLog.OutputDebug($"Get 1st acquisitionStatus!! size = {acqStatus.Count()}");
                                    isFirstLoop = false;
                                }

                                DebugLog.OutputTiming($"--> OnNext(), Status : {acqStatus.Count()}");

                                foreach (var status in acqStatus)
                                {
                                    o.OnNext(status);
                                }

                                DebugLog.OutputTiming($"<-- OnNext(), Status");
                            }
                            else
                            {
                                // Completed ならば終了
                                if (_ceState.Value == CommunicationEngineState.Completed)
                                {
                                    // Leaving here skips the delay and goes straight to setting
                                    // IsAcqStatusThreadCompleted.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _errorStream.OnNext(new CommunicationEngineException("Fail to get Acquisition status " + answerCode.ToString()));
                            // The error is published and continue skips the delay, so the next
                            // request is sent at once; the state check and cancellation still end
                            // the loop.
                            continue;
                        }
                        delayTask.Wait();
                    }
                    // Reached on every exit of the loop, whether by state change, Completed or
                    // cancellation.
                    IsAcqStatusThreadCompleted = true;

                    return () => { };
                })
                .SubscribeOn(TaskPoolScheduler.Default).Publish().RefCount();

                // _acqStatusStream subscribes directly as the observer, so unlike the data path
                // there is no try around delivery.
                _acqStatusStreamDisposable = _acqStatusNullableStream
                    .Where(x => x != null)
                    .Subscribe(_acqStatusStream);

                _streamsDisposable.Add(_acqStatusStreamDisposable);
            }
        }

        /// <summary>
        /// ファームウェアエラー情報取得要求
        /// </summary>
        private void ProcessFWError()
        {
            // Returning here skips both the firmware call and the SetState at the end.
            switch (_ceState.Value)
            {
                // FWの状態取得不能な段階の為返す
                case CommunicationEngineState.Off:
                case CommunicationEngineState.Opening:
                case CommunicationEngineState.Disconnecting:
                    return;
            }

            // A failed read goes to ProcessSWError, and the returned log is then converted and
            // published all the same.
            var (answerCode, instrumentError) = _firmware.GetErrorLog();
            if (ErrorCodeDefinition.IsFailed(answerCode))
            {
                ProcessSWError(answerCode);
            }
            var errorInfo = ErrorLogConverter.ConvertErrorLogToErrorInfo(instrumentError);

            // FWエラー情報の通知
            _firmwareError.OnNext(errorInfo);

            // Collects whether any entry should stop a running system check; the check is stopped
            // once after the loop, not once per entry.
            var contaminated = false;
            foreach (var info in errorInfo.InstrumentErrorInfo)
            {
                if (info.SwErrorCode == 0)
                {
                    continue; // ソフトウェアからみて正常なので次へ
                }

                // Built from the entry's fields to whole seconds and used only for the debug log.
                var time = new DateTime(info.Time.Year, info.Time.Month, info.Time.Day, info.Time.Hour, info.Time.Minute, info.Time.Second);
                // The software code is turned into a firmware error and, for the log, back into a
                // software code, so the logged code is the round-trip result.
                var fwError = ErrorLogConverter.ConvertSWHRCodeToFWErrorCode((ErrorCode)info.SwErrorCode);

                WriteDebugLog(ErrorLogConverter.ConvertFWErrorCodeToSWHRCode(fwError), time, nameof(ProcessFWError));

                OnFWErrorProcess(fwError);

                // An ErrorValue of 0 is written as an empty string; any other value, for example
                // 12, is written as "12".
                WriteFWErrorInfo(fwError, info.ErrorValue == 0 ? string.Empty : info.ErrorValue.ToString());

                // Entries decide whether to stop the check only while one is performing; otherwise
                // contaminated stays false.
                if (_systemCheckEngine != null
                    && _systemCheckEngine.Status.Value == SystemCheckStatus.Performing)
                {
                    // The continue inside this switch moves on to the next foreach entry, skipping
                    // contaminated = true for the listed connection errors. For entries with code
                    // 0, an IG board connection error and any other code, only the third sets the
                    // flag.
                    switch (fwError)
                    {
                        #region 接続エラーはシステムチェックを止めない
                        case InstrumentError.FirmwareError.IF_HV_PROVE_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.SIG_HV_BOARD_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.GASCON_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.QAMP_BOARD_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.QPRF_BOARD_CPU_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.IG_BOARD_CPU_CONNECTION_ERROR:

                        case InstrumentError.FirmwareError.IF_HV_PROVE_CPUPLD_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.QAMP_BOARD_CPUPLD_CONNECTION_ERROR:
                        case InstrumentError.FirmwareError.QPRF_BOARD_CPUPLD_CONNECTION_ERROR:
                            continue;
                            #endregion
                    }

                    contaminated = true;
                }
            }

            if (contaminated == true)
            {
                StopSystemCheck(true);
            }

            // Passes the current state back to SetState, so its work on a state set runs again
            // after the errors are handled.
            SetState(_ceState.Value);
        }

        /// <summary>
        /// Wraps a call that returns an answer code with a result: the code goes through
        /// ProcessSWError and is returned as that method gives it back, while the result passes on
        /// untouched, so a call such as ProcessSWError(_firmware.GetErrorLog()) can be handled
        /// inline.
        /// </summary>
        private (ErrorCode answerCode, T result) ProcessSWError<T>((ErrorCode answerCode, T result) process)
        {
            return (ProcessSWError(process.answerCode), process.result);
        }

    }

}
