/*
 * Runs automatic tuning as one system check step and records its outcome in the shared result.
 * Execute first builds the set of items to tune from the condition and earlier peak monitor
 * judgments, and an empty set ends the step at once. Otherwise it starts the tuning and forwards
 * its manual tuning state notifications to the shared properties. It then blocks on a completion
 * event and the cancellation handle until tuning reaches a terminal status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reactive.Linq;

namespace RalveBex
{
    /// <summary>
    /// オートチューニングを実行するコマンド
    /// </summary>
    internal class SystemCheckCommandAutoTuning : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="prop">当該コマンド実行用の固有クラス</param>
        public SystemCheckCommandAutoTuning(SystemCheckCommandProperties prop) : base(prop)
        {

        }

        public ErrorCodeDefinition.ErrorCode Execute()
        {
            TuningRequestItem requestItem = GetTuningRequestIetm();

            // チューニング対象の項目が無いならば正常終了する
            if (!requestItem.RequestItemList.Any())
            {
                return ErrorCodeDefinition.ErrorCode.SUCCEED;
            }

            var autoTuning = new AutoTuning(Prop.Inst);

            autoTuning.ChangeManualTuningStateNotifyStatus
                .Subscribe(x =>
                {
                    Prop.ChangeManualTuningStateNotifyStatus.Value = x;
                });

            var cancelEvent = Prop.CancelToken.WaitHandle;

            // The event is set on Complete, NonstopError or Fail; Synchronize serializes the
            // status notifications before the filter.
            using (var completeEvent = new ManualResetEvent(false))
            using (autoTuning.AutoTuningStatus
                    .Synchronize()
                    .Where(x => x.TuningStatus == TuningStatus.Complete ||
                                x.TuningStatus == TuningStatus.NonstopError ||
                                x.TuningStatus == TuningStatus.Fail)
                    .Subscribe(x => completeEvent.Set()))
            {
                // オートチューニング開始
                CheckError(autoTuning.StartAutoTuning(requestItem, Prop.Logger));

                var handles = new List<WaitHandle> { completeEvent, cancelEvent };

                // WaitAny returns the lowest signaled index, so completion wins when both handles
                // are set.
                while (true)
                {
                    // 完了待ち
                    if (0 == WaitHandle.WaitAny(handles.ToArray()))
                    {   // 完了
                        // A run that was cancelled still waits here for completion and then throws
                        // the abort exception instead of recording a result.
                        CheckAbort();

                        // Only Fail publishes LastError and records Nonstop_Error; a terminal
                        // NonstopError status is recorded as Complete.
                        if (autoTuning.AutoTuningStatus.Value.TuningStatus == TuningStatus.Fail)
                        {
                            Prop.NonstopError.OnNext(autoTuning.LastError);
                            Prop.Result.TuningExecutionResult = TuningExecutionResult.Nonstop_Error;
                        }
                        else
                        {
                            Prop.Result.TuningExecutionResult = TuningExecutionResult.Complete;
                        }
                        break;
                    }
                    else
                    {   // キャンセル
                        autoTuning.StopAutoTuning();
                        // The token's handle stays signaled once cancelled, so it is dropped and
                        // later passes wait on completion alone; StopAutoTuning is therefore sent
                        // once.
                        handles.Remove(cancelEvent);
                    }
                }
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 当該コマンド実行に必要と(予測される)時間を返す。
        /// </summary>
        public uint GetEstimatedTime()
        {
            // Mode On never requests items, so it costs nothing. Otherwise each selected test adds
            // time, e.g. all three give 60000 + 80000 + 5000 = 145000 ms, even when the judgments
            // later leave nothing to tune.
            if(Prop.Condition.AutoTuningExec == AutoTuningExecution.On)
            {
                return 0;
            }
            else
            {
                return (uint)((Prop.Condition.IsMassAxisMisalignment ? 1 * 60 * 1000 : 0) +
                        (Prop.Condition.IsResolution ? 80 * 1000 : 0) +
                        (Prop.Condition.IsStrength ? 5 * 1000 : 0));
            }
        }
        /// <summary>
        /// AutoTuningExecuteに委ねる対象の条件をセットし、返す。
        /// </summary>
        private TuningRequestItem GetTuningRequestIetm()
        {
            TuningRequestItem requestItem = new TuningRequestItem();

            // On returns the empty request; modes other than the three handled here also fall
            // through to it.
            if (Prop.Condition.AutoTuningExec == AutoTuningExecution.On)
            {
                return requestItem;
            }
            else if (Prop.Condition.AutoTuningExec == AutoTuningExecution.NonstopAutotuning)
            {
                // Without a prior tuning result every item is tuned.
                if (!Prop.Result.IsTuned(true))
                {
                    requestItem.Add(TuningItem.Resolution);
                    requestItem.Add(TuningItem.Misalignment);
                    requestItem.Add(TuningItem.Sensitivity);
                    return requestItem;
                }

                // Each judgment kind sets one flag: any NG marks misalignment, any Warning
                // resolution, any OutOfRang strength.
                var judge = Prop.Result.JudgePeakMonitorResult(true).ToList();
                bool isNgMisalignment = false;
                bool isNgResolution = false;
                bool isNgStrength = false;
                if (judge.Any(x => x == SystemCheckJudgment.NG))
                {
                    isNgMisalignment = true;
                }
                if (judge.Any(x => x == SystemCheckJudgment.Warning))
                {
                    isNgResolution = true;
                }
                if (judge.Any(x => x == SystemCheckJudgment.OutOfRang))
                {
                    isNgStrength = true;
                }

                if (isNgMisalignment || isNgResolution || isNgStrength)
                {
                    if (Prop.Condition.IsMassAxisMisalignment &&
                        Prop.Condition.IsResolution &&
                        Prop.Condition.IsStrength)
                    {
                        // Only when all three tests are selected and strength is the sole flag is
                        // the request narrowed to sensitivity. Every other flagged case tunes all
                        // items, and no flag leaves the request empty.
                        if (!isNgMisalignment && !isNgResolution && isNgStrength)
                        {
                            requestItem.Add(TuningItem.Sensitivity);
                        }
                        else
                        {
                            requestItem.Add(TuningItem.Resolution);
                            requestItem.Add(TuningItem.Misalignment);
                            requestItem.Add(TuningItem.Sensitivity);
                        }
                    }
                    else
                    {
                        requestItem.Add(TuningItem.Resolution);
                        requestItem.Add(TuningItem.Misalignment);
                        requestItem.Add(TuningItem.Sensitivity);
                    }
                }
            }
            else if (Prop.Condition.AutoTuningExec == AutoTuningExecution.Always)
            {
                requestItem.Add(TuningItem.Resolution);
                requestItem.Add(TuningItem.Misalignment);
                requestItem.Add(TuningItem.Sensitivity);
            }
            return requestItem;
        }
    }
}
