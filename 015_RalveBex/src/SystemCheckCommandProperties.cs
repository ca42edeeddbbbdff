/*
 * Carries the state shared by every command in one system check run: the condition, the result
 * being filled in, instrument access, the tuning logger, the cancellation token and the channels
 * through which commands report upward. All values are set once in a constructor and only readable
 * afterwards.
 */
using RalveBex.Device;
using System.Threading;
using System.Reactive.Subjects;
using Reactive.Bindings;

namespace RalveBex
{
    /// <summary>
    //  SystemCheckCommandBase のプロパティクラス
    /// </summary>
    internal class SystemCheckCommandProperties
    {
        public SysChkCondition Condition { get; private set; }
        public SystemCheckResult Result { get; private set; }
        public InstrumentCommonFunctions Inst { get; private set; }
        public IAutoTuningLogger Logger { get; private set; }
        public CancellationToken CancelToken { get; private set; }
        /// <summary>
        /// Auto tuning writes its manual tuning state notifications here.
        /// </summary>
        public ReactivePropertySlim<ChangeManualTuningStateNotify> ChangeManualTuningStateNotifyStatus { get; private set; }
        public ReactivePropertySlim<SysChkDeviceControlRequestNotify> DeviceControlRequestNotifyStatus { get; private set; }
        /// <summary>
        /// Receives the auto tuning LastError when tuning ends in Fail.
        /// </summary>
        public Subject<ErrorCodeDefinition.ErrorCode> NonstopError { get; private set; }

        /// <summary>
        //  コンストラクタ
        /// </summary>
        public SystemCheckCommandProperties(
            SysChkCondition condition,
            SystemCheckResult result,
            InstrumentCommonFunctions inst,
            IAutoTuningLogger logger,
            CancellationToken cancelToken,
            ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyStatus,
            ReactivePropertySlim<SysChkDeviceControlRequestNotify> deviceControlRequestNotifyStatus,
            Subject<ErrorCodeDefinition.ErrorCode> nonstopError)
        {
            Condition = condition;
            Result = result;
            Inst = inst;
            Logger = logger;
            CancelToken = cancelToken;
            ChangeManualTuningStateNotifyStatus = changeManualTuningStateNotifyStatus;
            DeviceControlRequestNotifyStatus = deviceControlRequestNotifyStatus;
            NonstopError = nonstopError;
        }

        /// <summary>
        /// Sets only the condition, instrument, logger and token; Result, both notification
        /// properties and NonstopError stay null, so commands that write results or report errors
        /// need the other constructor.
        /// </summary>
        public SystemCheckCommandProperties(
            SysChkCondition condition,
            InstrumentCommonFunctions inst,
            IAutoTuningLogger logger,
            CancellationToken cancelToken)
        {
            Condition = condition;
            Inst = inst;
            Logger = logger;
            CancelToken = cancelToken;
        }
    }
}
