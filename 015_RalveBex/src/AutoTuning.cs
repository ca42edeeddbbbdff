/*
 * Runs an auto-tuning sequence on a background task and publishes its progress through reactive
 * status properties. StartAutoTuning builds the ordered command list from
 * AutoTuningCommandFactory, marks the status Start and returns at once. A task then executes each
 * command, passing it the shared manual-tuning notifier and peak-monitor property. After the loop
 * the task settles the status on Failed, Aborted or Success; the first two also reset the voltage
 * table and tuning parameters and re-apply the detector voltage. StopAutoTuning flags Abort and
 * cancels the token, and StandbyAutoTuning must return the status to Neutral before another run
 * can start.
 */
using Reactive.Bindings;
using RalveBex;
using RalveBex.Device;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RalveBex
{
    /// <summary>
    /// オートチューニングを扱うクラス
    /// </summary>
    internal class AutoTuning
    {

        #region メンバ

        /// <summary>
        /// オートチューニングキャンセルトークン
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        /// <summary>
        /// オートチューニングキャンセルトークン
        /// </summary>
        private CancellationToken _cancelToken;

        /// <summary>
        /// Device gateway shared by this class and every command it creates; used here for device
        /// information and for the reset after a failed or aborted run.
        /// </summary>
        private InstrumentCommonFunctions _instrumentCommonFunctions;

        /// <summary>
        /// ASync(Task)/Sync
        /// </summary>
        private object _syncObject = new object();

        /// <summary>
        /// オートチューニング状態
        /// </summary>
        private readonly ReactivePropertySlim<AutoTuningStatus> _autoTuningStatus = new ReactivePropertySlim<AutoTuningStatus>(AutoTuningStatusFactory.Create());

        /// <summary>
        /// Handed to each command that derives from AutoTuningCommandBase before it runs; with
        /// RaiseLatestValueOnSubscribe a new subscriber immediately receives the most recent
        /// notification.
        /// </summary>
        private ReactivePropertySlim<ChangeManualTuningStateNotify> _changeManualTuningStateNotifyStatus = new ReactivePropertySlim<ChangeManualTuningStateNotify>(mode: ReactivePropertyMode.RaiseLatestValueOnSubscribe);

        /// <summary>
        /// オートチューニングステータス
        /// </summary>
        public ReactivePropertySlim<AutoTuningStatus> AutoTuningStatus { get { return _autoTuningStatus; } }

        /// <summary>
        /// Exposes the same instance the commands publish to, so subscribers see their
        /// notifications.
        /// </summary>
        public ReactivePropertySlim<ChangeManualTuningStateNotify> ChangeManualTuningStateNotifyStatus { get { return _changeManualTuningStateNotifyStatus; } }

        /// <summary>
        /// ピークモニタの結果
        /// </summary>
        public ReactivePropertySlim<PeakMonitorDataWrapper> PeakMonitor { get; private set; }= new ReactivePropertySlim<PeakMonitorDataWrapper>(new PeakMonitorDataWrapper());

        /// <summary>
        /// エラーコード
        /// </summary>
        public ErrorCodeDefinition.ErrorCode LastError { get; private set; }

        #endregion

        /// <summary>
        /// オートチューニング処理を行うクラス
        /// </summary>
        /// <param name="ceState">CommunicationEngineState</param>
        public AutoTuning(IFirmware firmware, System.IObservable<InstrumentStatus> instrumentStatusStream, System.IObservable<CommunicationEngineState> ceState)
        {
            // Builds its own gateway from the firmware and the two status streams; the other
            // constructor takes an existing one instead.
            _instrumentCommonFunctions = new InstrumentCommonFunctions(firmware, instrumentStatusStream, ceState);
        }


        /// <summary>
        /// オートチューニング処理を行うクラス
        /// </summary>
        /// <param name="instrumentCommonFunctions">InstrumentCommonFunctions</param>
        public AutoTuning(InstrumentCommonFunctions instrumentCommonFunctions)
        {
            _instrumentCommonFunctions = instrumentCommonFunctions;
        }

        /// <summary>
        /// オートチューニングの処理待機状態に遷移する。
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StandbyAutoTuning()
        {
            //CancellationTokenを開放する
            if (_cancelTokenSource != null)
            {
                // Drops the token source of the previous run; StopAutoTuning's null-conditional
                // Cancel then does nothing until StartAutoTuning creates a new one.
                _cancelTokenSource.Dispose();
                _cancelTokenSource = null;
            }

            lock (_syncObject)
            {
                // Neutral is the only status StartAutoTuning accepts, so this call is needed after
                // every run, including successful ones, and after any StopAutoTuning call.
                _autoTuningStatus.Value = new AutoTuningStatus
                {
                    TuningStatus = TuningStatus.Neutral,
                    Percent = 0,
                };
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// オートチューニングを開始する。
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorCodeDefinition.ErrorCode StartAutoTuning(TuningRequestItem requestItem, IAutoTuningLogger logger)
        {
            // A null request means every tuning condition is enabled through SetAllConditions.
            TuningRequestItem tryntItem;
            if (requestItem != null)
            {
                tryntItem = requestItem;
            }
            else
            {
                tryntItem = new TuningRequestItem();
                tryntItem.SetAllConditions();
            }

            // Rejects the call while a run is in progress, or after one has ended without
            // StandbyAutoTuning resetting the status.
            if (_autoTuningStatus.Value.TuningStatus != TuningStatus.Neutral)
            {
                return ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL;
            }

            (var errorCode, var accessInfo) = _instrumentCommonFunctions.GetDeviceInformation();

            // Writes a fixed model header, then the serial number only when device information was
            // read successfully; a failed read does not stop the run.
            logger.WriteComment("[Model]LCMS-2050");
            if (ErrorCodeDefinition.IsSucceeded(errorCode))
            {
                logger.WriteComment("[Serial No]" + accessInfo.SerialNo);
            }

            logger.WriteComment(AutoTuningOutputLogger.GetTuningRequest(tryntItem));

            // チューニングコマンドで共通的に利用するパラメータをまとめたクラス
            var commonParameter = new AutoTuningCommonParameter();

            //CancellationTokenを作成し、Tokenを取得
            _cancelTokenSource = new CancellationTokenSource();
            // The same token is handed to every command, so a StopAutoTuning call reaches both
            // this loop and each command's own CheckAbort.
            _cancelToken = _cancelTokenSource.Token;

            // チューニングコマンド
            var cmds = AutoTuningCommandFactory.GetCommands(tryntItem, commonParameter, _instrumentCommonFunctions, logger, _cancelToken);

            // Set on the calling thread before the task starts, so a second StartAutoTuning call
            // arriving immediately already sees a non-Neutral status.
            _autoTuningStatus.Value.TuningStatus = TuningStatus.Start;
            _autoTuningStatus.ForceNotify();

            // チューニングコマンド実行
            var factory = new TaskFactory();
            // StartNew returns without waiting, so the SUCCEED below only means the run was
            // launched; the outcome arrives through AutoTuningStatus and LastError.
            factory.StartNew(() =>
            {
                lock(_syncObject)
                {
                    // Assigning a new object notifies subscribers by itself; later transitions
                    // mutate the existing object, which is why they call ForceNotify.
                    _autoTuningStatus.Value = new AutoTuningStatus { TuningStatus = TuningStatus.Start, Percent = 5, };
                }

                var isError = false;
                foreach (var cmd in cmds)
                {
                    try
                    {
                        // Only commands deriving from AutoTuningCommandBase receive the shared
                        // notifier and PeakMonitor; AutoTuningCommandDetHVAdjust writes
                        // PeakMonitor.Value, which would fail on a null property without this
                        // wiring.
                        var c0 = cmd as AutoTuningCommandBase;
                        if(c0 != null)
                        {
                            c0.ChangeManualTuningStateNotifyStatus = _changeManualTuningStateNotifyStatus;
                            c0.PeakMonitor = PeakMonitor;
                        }

                        // チューニングコマンド実行
                        var t = cmd.Execute();
                        // A failing return code is recorded but does not break the loop, so the
                        // remaining commands still run; only exceptions or cancellation end it
                        // early.
                        if(!ErrorCodeDefinition.IsSucceeded(t))
                        {
                            LastError = t;
                            isError = true;
                        }

                        // 処理を中断（Timeoutやキャンセル発行時に中断させるため）
                        if (_cancelToken.IsCancellationRequested)
                        {
                            // Cancellation is noticed here only between commands, after the
                            // current command has returned.
                            lock(_syncObject)
                            {
                                _autoTuningStatus.Value.TuningStatus = TuningStatus.Abort;
                                _autoTuningStatus.ForceNotify();
                            }
                            break;
                        }
                    }
                    catch (AutoTuningCommandBase.AutoTuningErrorExcepton e)
                    {
                        // Thrown by CheckError inside a command; its code becomes LastError and
                        // the run ends as Failed.
                        logger.WriteErrorComment("[StartAutoTuning]AutoTuningCommandBase.AutoTuningErrorExcepton");
                        LastError = e.ErrorCode;
                        isError = true;
                        break;
                    }
                    catch (AutoTuningCommandBase.AutoTuningAbortExcepton)
                    {
                        //オートチューニング・アボート
                        lock(_syncObject)
                        {
                            // Thrown by CheckAbort; the status becomes Abort, so the branch after
                            // the loop performs the reset and reports Aborted.
                            logger.WriteComment("[StartAutoTuning]AutoTuningCommandBase.AutoTuningAbortExcepton");
                            _autoTuningStatus.Value = new AutoTuningStatus { TuningStatus = TuningStatus.Abort };
                            _autoTuningStatus.ForceNotify();
                        }
                        break;
                    }
                    catch(System.Exception)
                    {
                        // Any other exception is reported with the generic AT_ERROR code.
                        logger.WriteErrorComment("[StartAutoTuning]Exception");
                        LastError = ErrorCodeDefinition.ErrorCode.AT_ERROR;
                        isError = true;
                        break;
                    }
                }

                // An error takes precedence over a cancellation: if both happened, the run ends as
                // Failed, not Aborted.
                if (isError)
                {
                    //オートチューニング・アボート処理

                    //チューニングA/Dの値初期値に戻す
                    var clr = _instrumentCommonFunctions.InitializeVoltageTable(false);
                    // Result codes of the reset steps are only logged; a failing reset does not
                    // change the final status.
                    logger.WriteComment("[IsError][UndoAcquisitionVoltageTable]" + "true " + "[ErrorCode]" + clr.Item1);

                    //チューニングパラメータの値を初期値に戻す（D/H V除く）
                    var clt = _instrumentCommonFunctions.InitializeTuningParameter(false);
                    logger.WriteComment("[IsError][UndoTuningParameter]" + "true " + "[ErrorCode]" + clt);


                    //チューニングパラメータの値を取得し、値に設定する（D/H Vのみ）
                    var cgt = _instrumentCommonFunctions.GetTuningParameter();
                    logger.WriteComment("[IsError][GetTuningParameter]" + "[ErrorCode]" + cgt.Item1);
                    // InitializeTuningParameter leaves the detector voltage out, so it is read
                    // back through GetTuningParameter and sent again explicitly.
                    var dhv = cgt.Item2.InitialSetting.DetectorHVkV;
                    clt = _instrumentCommonFunctions.SetDetectorVoltage_kV(dhv);
                    logger.WriteComment("[IsError][SetDetectorVoltage]" + "[ErrorCode]" + clt);


                    lock(_syncObject)
                    {
                        // Mutates the existing status object, so Percent keeps whatever value it
                        // last had.
                        _autoTuningStatus.Value.TuningStatus = TuningStatus.Failed;
                        _autoTuningStatus.ForceNotify();
                    }
                }
                else if (TuningStatus.Abort == _autoTuningStatus.Value.TuningStatus)
                {

                    //オートチューニング・アボート処理

                    //チューニングA/Dの値初期値に戻す
                    var clr = _instrumentCommonFunctions.InitializeVoltageTable(false);
                    // Reached when the loop or StopAutoTuning set Abort, even if the last command
                    // had already finished; the same reset as in the error branch runs.
                    logger.WriteComment("[IsError][UndoAcquisitionVoltageTable]" + "true " + "[ErrorCode]" + clr.Item1);

                    //チューニングパラメータの値を初期値に戻す（D/H V除く）
                    var clt = _instrumentCommonFunctions.InitializeTuningParameter(false);
                    logger.WriteComment("[IsError][UndoTuningParameter]" + "true " + "[ErrorCode]" + clt);


                    //チューニングパラメータの値を取得し、値に設定する（D/H Vのみ）
                    var cgt = _instrumentCommonFunctions.GetTuningParameter();
                    logger.WriteComment("[IsError][GetTuningParameter]" + "[ErrorCode]" + cgt.Item1);
                    var dhv = cgt.Item2.InitialSetting.DetectorHVkV;
                    clt = _instrumentCommonFunctions.SetDetectorVoltage_kV(dhv);
                    logger.WriteComment("[IsError][SetDetectorVoltage]" + "[ErrorCode]" + clt);



                    lock(_syncObject)
                    {
                        // Aborted marks the reset as done, as distinct from Abort, which only
                        // means a stop was requested.
                        _autoTuningStatus.Value.TuningStatus = TuningStatus.Aborted;
                        _autoTuningStatus.ForceNotify();
                    }
                }
                else
                {
                    lock(_syncObject)
                    {
                        // Reached only with no recorded error and no abort, and at once when the
                        // command list is empty.
                        _autoTuningStatus.Value = new AutoTuningStatus { TuningStatus = TuningStatus.Success, Percent = 100, };
                    }
                }
            });

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// オートチューニングを途中中止する。
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorCodeDefinition.ErrorCode StopAutoTuning()
        {
            // Abort is published before the token is cancelled, so observers see the request while
            // a command is still working. Called with no run active, it still leaves the status at
            // Abort, which blocks StartAutoTuning until StandbyAutoTuning.
            lock(_syncObject)
            {
                _autoTuningStatus.Value.TuningStatus = TuningStatus.Abort;
                _autoTuningStatus.ForceNotify();
            }

            //オートチューニングを途中キャンセルする。
            _cancelTokenSource?.Cancel();

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

    }
}
