/*
 * Keeps the engine's state and outgoing notifications in private subjects and reactive properties,
 * and hands them out as observables, most wrapped in Synchronize and some moved onto the task
 * pool. The constructor routes the error subject to OnError and passes each distinct engine-state
 * change, as an old/new pair, to OnCommunicationEngineStateChanged. OpenPort holds _syncObject
 * while it acts, and it opens the firmware port only from Maintenance or Idle. On success it moves
 * the state to Connect and then stops acquisition and standard-sample injection. Read-only flags
 * such as AllowsShutdown, IsAcquiring and IsReady are computed from the current values of these
 * properties on every read.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;
using System.Reactive.Concurrency;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Threading;
using RalveBex.Device;
using RalveBex.Debugger;

namespace RalveBex
{
    public partial class CommunicationEngine : IDisposable
    {
        //Msec
        private const uint FirmwareRebootTimeOut_ms = 600 * 1000;

        //IsDecchiageInPeakMonitor監視用
        private float _baseLevel = 0.0f;

        private bool _isDecchiageInPeakMonitor = false;

        #region 監視ストリーム
        private IObservable<AcquisitionData> _acqDataNullableStream = null;
        private IDisposable _acqDataStreamDisposable;

        private IDisposable _instStatusStreamDisposable;

        private IObservable<CoMSAcquisitionStatus> _acqStatusNullableStream = null;
        private IDisposable _acqStatusStreamDisposable;

        #endregion
        private bool _isMaintenanceTool = false;

        /// <summary>
        /// ピークモニタ定期取得ストリーム
        /// </summary>
        private IDisposable _peakMonitorDataStreamDisposable = null;

        /// <summary>
        /// 装置インターフェース
        /// </summary>
        private IFirmware _firmware;
        private SystemCheckEngine _systemCheckEngine = null;
        private AutoTuning _autoTuning = null;

        private IApplicationLogger _applicationLog;

        /// <summary>
        /// Holds FW ROM information.
        /// </summary>
        private ROMHeaderInfo _romHeader = new ROMHeaderInfo();

        /// <summary>
        /// [msec]
        /// </summary>
        private int _equilibriumWaitTimeMsec;

        /// <summary>
        /// PeakMonitor使用中フラグ trueはSystemCheck連続時比率を使用できない状態→連続比率は出さない
        /// </summary>
        private bool _isSystemCheckRunnning;

        /// <summary>
        /// [GC2-3751]インターフェースチェックして例外が発生しても呼び出し元に通知されないことがある問題について訊く。
        /// たまには、CommunicationEngineで例外が有った事を知らせなければいけないのでそのために使用する。
        /// 監視ストリームの種類はなんでも良いが、先行して作られるContolEngineで作られるストリームであればここに書いていても
        /// Subscribe、ToObservable以外のメソッドでエラーは検知できないはず（たぶん）
        /// </summary>
        public IObservable<CoMSAcquisitionStatus> AcqStatusStreamObserver;

        public bool IsNeedEquilibrium { get; private set; } = false;

        public bool IsInitialized { get; private set; } = false;

        /// <summary>
        /// Of the code here, only SetTestMode sets this, and nothing here resets it, so it gates
        /// SetExistsConfigFile for the rest of the object's life.
        /// </summary>
        public bool IsUnitTestMode { get; private set; } = false;

        public string DemoIPString => "0.0.0";

        #region 公開プロパティ

        /// <summary>
        /// 傾きが通常の3倍を超えていると尤度があるとき、または傾きが通常より小さいときのベースレベルを記録するストリーム
        /// Startまたは(Clear->Start)の直後に一つ流れてくる
        /// </summary>
        public IObservable<bool> IsBaseLevelWantedToGet;

        public IObservable<bool> HasInstError;

        /// <summary>
        /// ポンプを止めて良いと装置から通知がきたときに通知するストリーム
        /// </summary>
        public IObservable<bool> RequestSyncLCPumpStop;

        /// <summary>
        /// 装置からエラー通知がありRequestSyncLCPumpStop = trueになるErrorCodeを格納するストリーム
        /// </summary>
        public IObservable<ErrorCodeDefinition.ErrorCode> InstrumnetErrorStream;

        /// <summary>
        /// System Check状態を通知するストリーム
        /// </summary>
        public IObservable<SystemCheckStatus> SystemCheckStatusStream;

        /// <summary>
        /// System Check値を都度通知するストリーム
        /// </summary>
        public IObservable<SystemCheckResult> SystemCheckResultStream;

        /// <summary>
        /// AutoTuningの状態を通知するストリーム
        /// </summary>
        public ReadOnlyReactivePropertySlim<AutoTuningStatus> AutoTuningStatusStream;

        /// <summary>
        /// Groups subscriptions so that one Dispose call on the group releases all of them
        /// together.
        /// </summary>
        private CompositeDisposable _disposablesForSubscriber = new CompositeDisposable();
        /// <summary>
        /// The value starts as null. A ReactivePropertySlim by default replays its current value on
        /// subscribe, so a new InstrumentStatusStream subscriber can receive null first. The same
        /// null makes IsAcquiring read true: the null-conditional chain yields null, and null is
        /// not equal to AcqStatus.None.
        /// </summary>
        private readonly ReactivePropertySlim<InstrumentStatus> _instStatus = new ReactivePropertySlim<InstrumentStatus>();
        private readonly ReactivePropertySlim<SafetyCheckParameters> _safetyCheckParam = new ReactivePropertySlim<SafetyCheckParameters>();
        private readonly ReactivePropertySlim<DeviceInformation> _deviceInformation = new ReactivePropertySlim<DeviceInformation>();
        /// <summary>
        /// The constructor subscribes to this property, so its initial value is replayed at once
        /// and becomes the first element that Pairwise pairs with the first real change. SetState
        /// and the AllowsShutdown switch both work on this value.
        /// </summary>
        private readonly ReactivePropertySlim<CommunicationEngineState> _ceState = new ReactivePropertySlim<CommunicationEngineState>();
        /// <summary>
        /// A plain Subject keeps no history, so subscribers get only events raised after they
        /// subscribe. EventStream delivers them on the task pool, so the code raising an event does
        /// not wait for its handlers.
        /// </summary>
        private readonly Subject<CommunicationEngineEvent> _ceEvent = new Subject<CommunicationEngineEvent>();
        /// <summary>
        /// This and the status subject below are exposed without Synchronize or ObserveOn. Their
        /// handlers therefore run on whichever thread calls OnNext, and concurrent OnNext calls are
        /// not serialized.
        /// </summary>
        private readonly Subject<AcquisitionData> _acqDataStream = new Subject<AcquisitionData>();
        private readonly Subject<CoMSAcquisitionStatus> _acqStatusStream = new Subject<CoMSAcquisitionStatus>();
        // バッファにオーバーフローしたデータをストリームにわたす。
        private readonly Subject<PeakMonitorDataWrapper> _peakMonitorDataStream = new Subject<PeakMonitorDataWrapper>();
        /// <summary>
        /// The constructor subscribes OnError here, so every exception pushed into this subject
        /// reaches OnError as well as any ErrorStream subscribers.
        /// </summary>
        private readonly Subject<CommunicationEngineException> _errorStream = new Subject<CommunicationEngineException>();
        /// <summary>
        /// StopsLCPump and InstError both read from this subject. Their SkipWhile(x == null) drops
        /// only the nulls before the first non-null list; a null that comes later passes through to
        /// InstError, and to StopsLCPump if RequiresStopLCPump accepts it.
        /// </summary>
        private readonly Subject<InstrumentErrorInfoList> _firmwareError = new Subject<InstrumentErrorInfoList>();
        private readonly Subject<ErrorCodeDefinition.ErrorCode> _softwareError = new Subject<ErrorCodeDefinition.ErrorCode>();
        private readonly Subject<OperationLogItem> _operationItem = new Subject<OperationLogItem>();
        private CompositeDisposable _streamsDisposable = new CompositeDisposable();
        private InstrumentConfiguration _instConfig = new InstrumentConfiguration();
        private CancellationTokenSource _acquisitionCancellatonToken = new CancellationTokenSource();
        /// <summary>
        /// IsFWCommunicationCancellationRequested reads this source directly, so once it has been
        /// cancelled that property stays true unless the field is replaced with a new source.
        /// </summary>
        private CancellationTokenSource _FWCommunicationCancellationToken = new CancellationTokenSource();
        private readonly Stopwatch _equilibriumStopWatch = new Stopwatch();
        private int _settlingTimeMsec = 5;
        /// <summary>
        /// This is a public, writable field that starts true, so code outside the class can change
        /// it without any lock.
        /// </summary>
        public bool IsAcqStatusThreadCompleted = true;
        private CompositeDisposable _autoTuningDisposable = new CompositeDisposable();

        /// <summary>
        /// 接続状態を通知するストリーム
        /// </summary>
        public IObservable<CommunicationEngineState> CommunicationStateStream => _ceState.AsObservable().Synchronize();

        /// <summary>
        /// Synchronize serializes events raised from different threads, and ObserveOn then hands
        /// each event to the task pool. Subscribers are called asynchronously, and an exception in
        /// a subscriber does not reach the code that raised the event.
        /// </summary>
        public IObservable<CommunicationEngineEvent> EventStream => _ceEvent.AsObservable().Synchronize().ObserveOn(TaskPoolScheduler.Default);

        /// <summary>
        /// 収集データを通知するストリームを取得します。
        /// </summary>
        public IObservable<AcquisitionData> AcquisitionDataStream => _acqDataStream.AsObservable();

        /// <summary>
        /// 装置・データ取得の状態を通知するストリームを取得します。
        /// </summary>
        public IObservable<CoMSAcquisitionStatus> AcquisitionStatusStream => _acqStatusStream.AsObservable();

        /// <summary>
        /// 装置の状態を通知するストリームを取得します。
        /// </summary>
        /// <remarks>null? Idle? Ready?</remarks>
        public IObservable<InstrumentStatus> InstrumentStatusStream => _instStatus.AsObservable().Synchronize();

        /// <summary>
        /// 安全機能の各種パラメータを通知するストリームを取得します。
        /// </summary>
        public IObservable<SafetyCheckParameters> SafetyCheckParameterStream => _safetyCheckParam.AsObservable().Synchronize();

        /// <summary>
        /// 装置情報を通知するストリームを取得します。
        /// </summary>
        public IObservable<DeviceInformation> DeviceInformationStream => _deviceInformation.AsObservable().Synchronize();

        /// <summary>
        /// ファームウェアからのエラーを通知するストリームを取得します。
        /// </summary>
        public IObservable<InstrumentErrorInfoList> StopsLCPump => this._firmwareError.AsObservable().Synchronize().SkipWhile(x => x == null).Where(x => this.RequiresStopLCPump(x));

        /// <summary>
        /// ファームウェアからのエラーを通知するストリームを取得します。
        /// </summary>
        public IObservable<InstrumentErrorInfoList> InstError => this._firmwareError.AsObservable().Synchronize().ObserveOn(TaskPoolScheduler.Default).SkipWhile(x => x == null);

        /// <summary>
        /// ファームウェアからのエラーを通知するストリームを取得します。
        /// </summary>
        public IObservable<ErrorCodeDefinition.ErrorCode> ErrorListStream { get; private set; }

        /// <summary>
        /// ソフトウェア上のエラーを通知するストリームを取得します。
        /// </summary>
        public IObservable<ErrorCodeDefinition.ErrorCode> SWError => this._softwareError.AsObservable().Synchronize().ObserveOn(TaskPoolScheduler.Default);

        public bool StopsPumpWhenNebulizingGasOff { get; private set; } = false;

        /// <summary>
        /// 測定中飽和が検出されたときにリトライをせず処理を継続するかどうか
        /// </summary>
        public bool ContinuesBatchProcessWhenDetectedSaturation { get; private set; } = false;

        /// <summary>
        /// ファームウェア通信のキャンセル要求信号の状態を取得する
        /// </summary>
        public bool IsFWCommunicationCancellationRequested => _FWCommunicationCancellationToken.IsCancellationRequested;

        /* ピークモニタ */
        public IObservable<PeakMonitorDataWrapper> PeakMonitorDataStream => _peakMonitorDataStream;

        /// <summary>
        /// 通信エラーによる中止を通知するストリームを取得します。
        /// </summary>
        public IObservable<CommunicationEngineException> ErrorStream => _errorStream.AsObservable().Synchronize();

        /// <summary>
        /// メンテナンスモードかどうか
        /// 非接続状態相当のときにtrue
        /// </summary>
        public IObservable<bool> IsMaintenanceMode => this._ceState.AsObservable().ToReadOnlyReactiveProperty().Where(_ => !this.IsExistConfigFile).Select(x => true);

        /// <summary>
        /// 操作ログ用
        /// </summary>
        public IObservable<OperationLogItem> OperationLog => _operationItem.AsObservable().ToReadOnlyReactiveProperty(mode: ReactivePropertyMode.None);

        /// <summary>
        /// 取得/停止中
        /// </summary>
        public bool IsAcquiring => _instStatus?.Value?.Acquisition?.AcqStatus != AcqStatus.None;

        /// <summary>
        /// PG警告状態かどうか
        /// </summary>
        public bool HasPGWarning => _instStatus?.Value?.Vacuum?.IsPgWarning ?? false;

        /// <summary>
        /// Ready状態かどうか
        /// </summary>
        public bool IsReady => _instStatus?.Value?.System?.SystemStatus_ == SystemStatusContent.Ready;

        /// <summary>
        /// OperationTimeExceeded中９～１４行目の装置状態を成否判定に使わない
        /// </summary>
        public bool AllowsUnstableStart { get; private set; }

        /// <summary>
        /// 設定ファイル存在フラグ
        /// </summary>
        public bool IsExistConfigFile { get; private set; }

        /// <summary>
        /// 取得中にPC ⇔ 装置間通信のエラー検出フラグ
        /// </summary>
        public bool IsDetectedCommunicationErrorDuringAcquisition { get; private set; }

        /// <summary>
        /// シャットダウンできる状態かどうか
        /// </summary>
        public bool AllowsShutdown
        {
            // The result is computed from the current engine state on every read and is not
            // cached.
            get
            {
                switch (this._ceState.Value)
                {
                    // The nine states listed here return true. Every other state returns false,
                    // including Idle, Maintenance and Connect. Right after a successful OpenPort
                    // the state is Connect, so shutdown is refused until the state moves into one
                    // of these nine.
                    case CommunicationEngineState.FirmwareUpdateNotStoppedPower:
                    case CommunicationEngineState.MethodOperationReady:
                    case CommunicationEngineState.TuneOperationReady:
                    case CommunicationEngineState.PreparingForAutoTuning:
                    case CommunicationEngineState.AutoTuning:
                    case CommunicationEngineState.PreparingQuickCondition:
                    case CommunicationEngineState.UpdatingDeviceInformation:
                    case CommunicationEngineState.SystemCheck:
                    case CommunicationEngineState.FirmwareUpdateStoppedPower:
                        return true;

                    default:
                        return false;
                }
            }
        }

        #endregion

        public CommunicationEngine(IFirmware firmware)
        {
            // The null check runs before any subscription is made, so a constructor that throws
            // leaves no handlers attached to the subjects.
            _firmware = firmware ?? throw new ArgumentNullException(nameof(firmware));
            _errorStream.Subscribe(e => OnError(e));

            // DistinctUntilChanged drops repeated values, and Pairwise then emits each state
            // together with the one before it. Example: if the state sequence is A, Connect,
            // Connect, B, the handler sees (A, Connect) and then (Connect, B); the second Connect
            // never reaches it.
            _ceState.AsObservable().DistinctUntilChanged().Synchronize().Pairwise().Subscribe((x) =>
                {
                    OnCommunicationEngineStateChanged(x.OldItem, x.NewItem);
                }, e =>
                {
                    // Only errors signalled by the source sequence arrive here. An exception
                    // thrown inside OnCommunicationEngineStateChanged travels back up to the code
                    // that set the state instead.
                    OnError(e);
                });
        }

        ~CommunicationEngine()
        {
            // Dispose is also reached from the finalizer thread, so it can run a second time after
            // an explicit call unless Dispose itself prevents that.
            this.Dispose();
        }

        /// <summary>
        /// Firmwareインターフェースをテストするためのスタブをセットするだけ用途にしか使わないこと。
        /// </summary>
        public void SetTestMode()
        {
            this.IsUnitTestMode = true;
            // DebugLog.IsLoggerTestMode is static, so this switches the logger into test mode for
            // every instance, not just this one.
            DebugLog.IsLoggerTestMode = this.IsUnitTestMode;
        }

        public void SetFirmware(IFirmware firmware)
        {
            _firmware = firmware ?? throw new ArgumentNullException(nameof(firmware));
        }

        /// <summary>
        /// OperationTimeExceeded中９～１４行目の装置状態を成否判定に使わないフラグを変更する
        /// </summary>
        public void SetAllowsUnstableStartFlag(bool allowsUnstableStart){
            this.AllowsUnstableStart = allowsUnstableStart;
        }

        /// <summary>
        /// 設定ファイルの有無（テスト時のみ使用）
        /// </summary>
        /// <param name="isExist"></param>
        public void SetExistsConfigFile(bool isExist)
        {
            // Outside unit-test mode the flag is left unchanged and the call throws. Once set,
            // IsExistConfigFile is checked on each state emission by IsMaintenanceMode: while it
            // is false, every emission becomes true.
            if (this.IsUnitTestMode)
            {
                this.IsExistConfigFile = isExist;
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Communication Engineを起動します。
        /// </summary>
        /// <remarks>IdleかMaintenance状態から呼ばれてる</remarks>
        /// <param name="com">通信インターフェース</param>
        public ErrorCodeDefinition.ErrorCode OpenPort(ICommunication com)
        {
            // Any exception thrown in this block is turned into E_COMMAND_FAIL. This includes
            // exceptions from SetState subscribers and from the two stop commands, so the call can
            // report failure while the state is already Connect.
            try
            {
                // Holding _syncObject serializes this check-and-open against other code that locks
                // the same object, so two callers cannot both see Idle and both open the port.
                lock (_syncObject)
                {
                    switch (_ceState.Value)
                    {
                        case CommunicationEngineState.Maintenance:
                        case CommunicationEngineState.Idle:
                            {
                                // The firmware's result code is the only value this method passes
                                // back on its success path.
                                var code = _firmware.OpenPort(com);
                                // On failure the code is logged and returned, and the state is
                                // left as Maintenance or Idle, so the caller can retry.
                                if (ErrorCodeDefinition.IsFailed(code))
                                {
                                    DebugLog.OutputInfo($"OpenPort is Failed: {code}");
                                    return code;
                                }

                                // The state is set before the stop commands, so state subscribers,
                                // AllowsShutdown and IsMaintenanceMode already see Connect while
                                // those commands run.
                                this.SetState(CommunicationEngineState.Connect);

                                // The results of both stop commands are not checked. The caller
                                // still receives the OpenPort code, SUCCEED or otherwise, even if
                                // stopping fails without throwing.
                                _firmware.StopAcquisition();
                                _firmware.StopStandardSampleInjection();
                                return code;
                            }

                        // In any other state, including Connect after an earlier successful call,
                        // the firmware is not touched and SUCCEED is returned. A repeated OpenPort
                        // therefore looks like success.
                        default:
                            return ErrorCodeDefinition.ErrorCode.SUCCEED;
                    }
                }
            }
            catch
            {
                // The exception is discarded without being logged, and the state is not rolled
                // back.
                return ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL;
            }
        }
    }
}
