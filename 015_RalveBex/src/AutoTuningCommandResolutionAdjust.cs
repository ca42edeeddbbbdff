/*
 * Tunes the mass resolution tables held by the common parameter so that measured peak widths match
 * a target full width at half maximum. Execute runs the positive polarity, then the negative one.
 * At scan speed 125 it repeats peak-monitor trials, moving each target m/z's resolution entry
 * toward the target width and lowering the detector voltage when the detector saturates. It then
 * copies the result, with fixed offsets, to scan speed 7500. The other table entries are filled by
 * interpolation, first along m/z and then along scan speed. The negative pass merges the stored
 * positive table, so the positive pass must run first; the final detector voltage is written back
 * to the tuning parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// 分解能調整
    /// </summary>
    internal class AutoTuningCommandResolutionAdjust : AutoTuningCommandBase, IDeviceControlCommand
    {
        /// <summary>ログ出力</summary>
        private IAutoTuningLogger _logger;

        /// <summary>
        /// Created and started at the beginning of each Execute call, so every logged time is
        /// relative to the start of that run; it is only read to stamp minutes and seconds into log
        /// lines.
        /// </summary>
        private System.Diagnostics.Stopwatch sw;
        /// <summary>
        /// Snapshot of sw.Elapsed. Each timing log line takes a new snapshot just before it is
        /// written, so no value here outlives the next log line.
        /// </summary>
        private TimeSpan ts;

        /// <summary>
        /// Gives instrument access: the peak monitor, sending voltage tables, setting the detector
        /// voltage and finding centroids. It also supplies the two negative target m/z values used
        /// in Execute and in the fixed copy offsets.
        /// </summary>
        private InstrumentCommonFunctions _instrumentCommonFunctions;


        /// <summary>
        /// 正イオンの分解能の調整目標(全幅半値幅<u>)質量電圧テーブルがスキャンスピード毎に定義されていあります。
        /// 指定されたスキャンスピード毎の<u>を調整します。
        /// 125 => 0.7
        /// 7500 => 0.6
        /// </summary>
        private readonly double TargetFWHM125 = 0.7;
        /// <summary>
        /// Chosen in Execute when scanSpeed is 7500. That speed is never measured, so this value
        /// only lets 7500 pass the scan speed check; the 7500 table itself comes from the copy made
        /// at the end of the 125 pass.
        /// </summary>
        private readonly double TargetFWHM7500 = 0.6;

        /// <summary>
        /// 全幅半値幅<10mu>の調整目標の閾値
        /// </summary>
        private readonly double TargetFWHM_Upper_Threshold = 0.05;

        /// <summary>
        /// 全幅半値幅<10mu>の調整目標の閾値
        /// </summary>
        private readonly double TargetFWHM_Lower_Threshold = 0.05;

        /// <summary>
        /// 補正時の上限値
        /// 
        /// 例えば、<u>を差分0.14の補正する場合に、１回の補正で 差分 x 10.0 分調整するので、２倍の差0.28を
        /// 調整する事になり、調整範囲外となり、リクエストエラー⇒ポーリング開始リクエスト未受信エラーとなり、
        /// その後リトライにより１つ前の参照を再取得するが、アボートが発生しないので、アプリはキャンセルできないで、無応答になる。
        ///        
        /// </summary>
        private readonly uint OffsetUpperLimit = 10;

        /// <summary>
        /// The same limit also gates the copy to the other scan speeds: after the trial loop, the
        /// copy runs only when trialCount did not pass this value.
        /// </summary>
        private readonly int MAX_ATTEMPT_COUNT = 20;


        /// <summary>
        /// 差分の係数
        /// </summary>
        private readonly double OffsetCoefficient = 10.0;

        /// <summary>
        /// Passes the cancellation token and the shared common parameter to the base class. The
        /// instrument helper and logger are kept for Execute and the private helpers. Nothing is
        /// read from the instrument or the common parameter until Execute runs.
        /// </summary>
        public AutoTuningCommandResolutionAdjust(System.Threading.CancellationToken cancelToken,
            AutoTuningCommonParameter commonParameter,
            InstrumentCommonFunctions instrumentCommonFunctions,
            IAutoTuningLogger logger)
            : base(cancelToken, commonParameter)
        {
            _instrumentCommonFunctions = instrumentCommonFunctions;
            _logger = logger;
        }

        /// <summary>
        /// 処理の実行
        /// </summary>
        /// <returns></returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            ErrorCodeDefinition.ErrorCode errorCode;

            _logger.WriteComment("============================================================================");
            _logger.WriteComment($"[Step][{nameof(AutoTuningCommandResolutionAdjust)}]");
            _logger.WriteComment("============================================================================");

            _logger.WriteComment($"[{nameof(AutoTuningCommandResolutionAdjust)}][{AutoTuningOutputLogger.LogSectionStart}]");

            // Overwritten by each instrument call and tested through IsStop and CheckError.
            // Execute has a single return, which always yields SUCCEED, so a failure leaves this
            // method only by an exception or by whatever CheckError and CheckAbort do, never
            // through the return value.
            errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            ts = sw.Elapsed;
            _logger.WriteComment("[Start]" + ts.Minutes + "分" + ts.Seconds + "秒");


            // Three positive targets, fixed through MzConverter from constants in 10000u, and the
            // two negative targets from the instrument helper. The positive entries are listed in
            // ascending m/z, and InterpolationResolutionInMzDirectionPosi relies on that when it
            // treats the first point as the lower end and the last two as the upper pair.
            var targetMzAllList = new List<TargetMzInfo>() {
                new TargetMzInfo(Polarity.Positive, MzConverter.From10000uTo10Mu(2561500)),
                new TargetMzInfo(Polarity.Positive, MzConverter.From10000uTo10Mu(10046000)),
                new TargetMzInfo(Polarity.Positive, MzConverter.From10000uTo10Mu(13128000)),
                new TargetMzInfo(Polarity.Negative, _instrumentCommonFunctions.NegativeMzLow10Mu),
                new TargetMzInfo(Polarity.Negative, _instrumentCommonFunctions.NegativeMzHigh10Mu),
            };

            // Order matters. The first entry, 125, is the only speed that is measured, and the
            // source copied into every other listed speed.
            // InterpolationResolutionInScanSpeedDirection also treats the first and last entries
            // as the ends of its range.
            var scanSpeedList = new List<uint>() { 125, 7500 };

            _logger.WriteComment("-[targetMzAllList]" + string.Join(",", targetMzAllList));
            _logger.WriteComment("-[scanSpeedList]" + string.Join(",", scanSpeedList));


            // The tuning parameter is read once. detectorVoltage below is a working copy, lowered
            // on each saturation and shared by both polarities. It is written back to this same
            // object only after both polarities finish.
            var tuningParameter = this._commonParameter.GetCommonTuningParameter();
            /// 以下の検出器印加電圧[kV]は[kV]だったが、Resolution補正処理実行後にDAE -> DPE設定により、DPEの[0.1kV]に修正されたので対応する。
            float detectorVoltage = tuningParameter.InitialSetting.DetectorHVkV;     // [0.1kV]


            // Positive must come first: MergeCalibrationTableForNegative reads the positive table
            // that the positive pass stores at its end.
            var polarityList = new List<Polarity>();
            polarityList.Add(Polarity.Positive);
            polarityList.Add(Polarity.Negative);
            foreach (Polarity polarity in polarityList)
            {
                ts = sw.Elapsed;
                _logger.WriteComment("[StartPol]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("-[polarity][" + AutoTuningOutputLogger.LogSectionStart + "]" + polarity);
                bool isPositive = (Polarity.Positive == polarity);
                // Before any negative measurement, every negative resolution table is cut down to
                // only the negative target entries. The later merge can then tell these measured
                // values apart from entries that come from the positive table. The returned code
                // is not used.
                if (!isPositive)
                {
                    InitializeResolutionTableNega(targetMzAllList.Where(x => x.Polarity == polarity));
                }
                // Working table for this polarity. Resolution tables taken from it are edited in
                // place, and the whole table is stored back through SetCommonVoltageTable at the
                // end of the polarity, and also before the negative merge.
                var startVoltageTable = this._commonParameter.GetCommonVoltageTable(isPositive);
                // A lazy query over targetMzAllList. It is enumerated many times and always yields
                // the same TargetMzInfo objects, so flags set through one enumeration are seen by
                // the next.
                var targetMzList = targetMzAllList.Where(x => x.Polarity == polarity);
                _logger.WriteComment("-[targetMzList]" + string.Join(",", targetMzList));
                foreach (uint scanSpeed in scanSpeedList)
                {
                    ts = sw.Elapsed;
                    _logger.WriteComment("[StartScan]" + ts.Minutes + "分" + ts.Seconds + "秒");
                    _logger.WriteComment("-[scanSpeed][Loop]" + scanSpeed + "[" + AutoTuningOutputLogger.LogSectionStart + "]");
                    // Looked up inside startVoltageTable, so every change to its ResolutionList
                    // below changes startVoltageTable itself.
                    var resolutionVoltageRefTable = GetResolutionVoltageRefTableForScanSpeed(startVoltageTable, scanSpeed);
                    if (null == resolutionVoltageRefTable)
                    {
                        _logger.WriteErrorComment("-Not Exist resolutionVoltageTable");
                        throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                    }

                    /// 既定の<u>値で、印加電圧を決定し、正イオンモニタを計測する。
                    /// スキャンスピード毎にアルゴリズム変数を定義する。
                    double targetFWHM = 0.0;
                    // Any speed other than 125 and 7500 ends the run with AT_ERROR, so a speed
                    // added to scanSpeedList also needs a target width here.
                    if (125 == scanSpeed)
                    {
                        targetFWHM = TargetFWHM125;
                    }
                    else if (7500 == scanSpeed)
                    {
                        targetFWHM = TargetFWHM7500;
                    }
                    else
                    {
                        _logger.WriteErrorComment("-[Not Defined scanSpeed]");
                        throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                    }


                    /// ピークモニタ条件の作成
                    if (125 == scanSpeed) // 2023/09/12　ラベル幅書式上限試験対応　7500の場合は微小値の為、補正しない
                    {
                        // Only scan speed 125 is measured and adjusted. For 7500 the whole block
                        // is skipped, and its table keeps the values copied and offset at the end
                        // of the 125 pass, before the m/z interpolation below runs on it.
                        var condition = new PeakMonitorCondition();
                        condition.SetNarrowCondition(isPositive, scanSpeed, targetMzList.Select(x => x.Mz10Mu));

                        _logger.WriteComment("-[SetNarrowCondition][isPositive]" + isPositive.ToString() + " [scanSpeed]" + scanSpeed);


                        // ピークモニター開始
                        _logger.WriteComment("-[StartPeakMonitor][" + AutoTuningOutputLogger.LogSectionStart + "]");
                        // The monitor is started once per measured speed and polarity and stopped
                        // after the trial loop. Its error code is not checked here; the first
                        // IsStop inside the loop tests it before anything is sent.
                        errorCode = _instrumentCommonFunctions.StartPeakMonitor(condition, this._ChangeManualTuningStateNotify, _cancelToken, _logger, true);
                        _logger.WriteComment("-[StartPeakMonitor][" + AutoTuningOutputLogger.LogSectionEnd + "][ErrorCode]" + errorCode);

                        // trialCount counts trials that reached the end of the target loop. After
                        // the loop it also decides whether the copy to other speeds runs.
                        // isReAdjustment is set by any target that needs another trial.
                        int trialCount = 0;
                        bool isReAdjustment = false;

                        // Each trial skips targets already marked IsAdjusted, so both flags are
                        // cleared before the first trial of this polarity.
                        foreach (var x in targetMzList)
                        {
                            x.IsPartiallyAdjusted = false;
                            x.IsAdjusted = false;
                        }

                        // One trial sends the working table, clears and reads fresh peak data,
                        // then judges every target not yet adjusted. The loop repeats while any
                        // target asked for another trial. The breaks before the target loop leave
                        // the do-while directly without counting a trial. A break out of the
                        // target loop still reaches the counter and limit checks below.
                        do {
                            ts = sw.Elapsed;
                            _logger.WriteComment("[StartTrial]" + ts.Minutes + "分" + ts.Seconds + "秒");
                            _logger.WriteComment("-[Start][trialCount]" + trialCount);

                            isReAdjustment = false;

                            // On the first trial this tests the result of StartPeakMonitor. Later
                            // it tests the error code left by the previous trial, which has
                            // already passed the IsStop check after the counter.
                            if (IsStop(errorCode))
                            {
                                break;
                            }
                            // 印加電圧テーブルをServerにセットする
                            _logger.WriteComment("-[SetAcquisitionVoltageTable][isPositive]" + isPositive.ToString() + "[Start]");
                            // The full table, including resolution entries changed in the previous
                            // trial, is sent every time, so each measurement reflects all
                            // adjustments made so far.
                            errorCode = _instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, startVoltageTable);
                            _logger.WriteComment("-[SetAcquisitionVoltageTable][isPositive]" + isPositive.ToString() + "[End][ErrorCode]" + errorCode);

                            if (IsStop(errorCode))
                            {
                                break;
                            }
                            ts = sw.Elapsed;
                            _logger.WriteComment("[SetTable]" + ts.Minutes + "分" + ts.Seconds + "秒");

                            // ピークモニタ データクリア
                            _logger.WriteComment("-[ClearPeakMonitorData][" + AutoTuningOutputLogger.LogSectionStart + "]");
                            // Runs after the new table is sent and before the read, so the read
                            // that follows does not start from data held before this trial's table
                            // change. Keep the three calls in this order.
                            errorCode = _instrumentCommonFunctions.ClearPeakMonitorData();
                            _logger.WriteComment("-[ClearPeakMonitorData][" + AutoTuningOutputLogger.LogSectionEnd + "][ErrorCode]" + errorCode);

                            if (IsStop(errorCode))
                            {
                                break;
                            }

                            ts = sw.Elapsed;
                            _logger.WriteComment("[ClearData]" + ts.Minutes + "分" + ts.Seconds + "秒");

                            /// ピークモニタデータを今取得したデータで更新する
                            _logger.WriteComment($"-[GetPeakMonitorData][{AutoTuningOutputLogger.LogSectionStart}]");
                            errorCode = _instrumentCommonFunctions.GetPeakMonitorData(_cancelToken, out PeakMonitorDataWrapper peakMonitorData);
                            _logger.WriteComment($"-[GetPeakMonitorData][{AutoTuningOutputLogger.LogSectionEnd}][ErrorCode]{errorCode}");
                            _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorData));

                            if (IsStop(errorCode))
                            {
                                break;
                            }
                            else
                            {
                                // PeakMonitor.Value is replaced only after a successful read; on a
                                // stop condition the loop leaves before touching it.
                                PeakMonitor.Value = peakMonitorData;
                            }

                            ts = sw.Elapsed;
                            _logger.WriteComment("[GetData]" + ts.Minutes + "分" + ts.Seconds + "秒");
                            // Targets confirmed in earlier trials are skipped. The remaining
                            // targets are judged in list order against the same peak data.
                            foreach (var targetMzInfo in targetMzList.Where(x => !x.IsAdjusted))
                            {
                                ts = sw.Elapsed;
                                _logger.WriteComment("[StartMzLoop]" + ts.Minutes + "分" + ts.Seconds + "秒");

                                _logger.WriteComment("-[targetMzInfo]" + targetMzInfo);
                                // Position of the target in the 125 table for this polarity. It is
                                // used both to read the current value and to write the corrected
                                // one.
                                int resolutionIndex = GetResolutionIndex(targetMzInfo.Mz10Mu, resolutionVoltageRefTable);
                                _logger.WriteComment("-[resolutionIndex]" + resolutionIndex);
                                /// 目標質量の分解能がTUNEファイルに設定されていない時は、異常終了する
                                if (resolutionIndex < 0)
                                {
                                    _logger.WriteErrorComment("-[Not Find resolutionIndex]");
                                    throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                                }

                                // The first peak monitor block whose m/z range contains the
                                // target. If no block matches, the run ends with the resolution
                                // peak error, before any width is read.
                                int peakDataIndex = GetPeakMonitorDataIndex(targetMzInfo.Mz10Mu, peakMonitorData);
                                if (peakDataIndex < 0)
                                {
                                    _logger.WriteErrorComment("-[Not Find peakDataIndex]");
                                    throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.TUNE_RES_PEAK_ERR_AUTOTUNING_ERROR);
                                }

                                ts = sw.Elapsed;
                                _logger.WriteComment("[FindPeak]" + ts.Minutes + "分" + ts.Seconds + "秒");
                                /// 全幅半値幅取得
                                double peakHalfWidth = 0.0;
                                // If no centroid is found near the target, peakHalfWidth and
                                // centroidIntensity stay 0. Unless IsSaturated reports saturation,
                                // the target then falls into the zero-result branch below.
                                uint centroidIntensity = 0;

                                var peakData = peakMonitorData.Data.Count > 0 ? peakMonitorData.Data[peakDataIndex] : null;
                                if (null != peakData)
                                {
                                    // 一番強度の強いセントロイド点indexを取得
                                    var maxIntensityCentroidIndex = _instrumentCommonFunctions.GetPeakMonitorMaxIntensityCentroidIndex(peakData, targetMzInfo.Mz10Mu);
                                    // -1 is only logged here; the zero values above carry this
                                    // case into the zero-result branch.
                                    if (-1 == maxIntensityCentroidIndex)
                                    {
                                        /// セントロイドが見つからない
                                        _logger.WriteErrorComment($"±2.0の範囲内にセントロイドが見つからない");
                                    }
                                    else
                                    {
                                        // The centroid m/z is only logged. Width and intensity are
                                        // read at the same index of the parallel centroid lists.
                                        double resultMz = peakData.CentroidMzList_u[maxIntensityCentroidIndex];
                                        _logger.WriteComment("-[resultMz]" + resultMz);

                                        peakHalfWidth = peakData.FullWidthAtHalfMaximum[maxIntensityCentroidIndex].fullWidth;
                                        centroidIntensity = peakData.CentroidIntensityList[maxIntensityCentroidIndex];
                                        _logger.WriteComment("-[peakData][peakHalfWidth]" + peakHalfWidth);
                                        _logger.WriteComment("-[peakData][centroidIntensity]" + centroidIntensity);
                                    }
                                }

                                /// 飽和発生有り時「再調整」
                                if (IsSaturated(peakData))
                                {
                                    // Saturation is checked before the width. The detector voltage
                                    // is lowered by 0.1 in DetectorHVkV's unit and sent to the
                                    // instrument. The break skips the remaining targets, so the
                                    // whole set is measured again at the new voltage. The break
                                    // also skips the range check below, so a run of saturated
                                    // trials is limited only by the trial limit.
                                    _logger.WriteComment("-[peakData][Saturated]");
                                    isReAdjustment = true;
                                    _logger.WriteComment("-[isReAdjustment]" + isReAdjustment.ToString());

                                    /// 印加電圧テーブル調整（[kV]印加電圧を下げ再調整を行う）
                                    detectorVoltage = detectorVoltage - 0.1f;
                                    CheckError(this._instrumentCommonFunctions.SetDetectorVoltage_kV(detectorVoltage), this._logger);
                                    _logger.WriteComment("-[Down DetectorHVkV 0.1]" + detectorVoltage);

                                    break;
                                }
                                else if (0 < centroidIntensity)
                                {
                                    /// 飽和発生無し時で、全幅半値幅が設定値±<u>以下だった場合は調整対象外
                                    bool isNoNeedToAdjust = false;
                                    // A zero width with positive intensity never counts as in
                                    // tolerance. It falls to the branch below, which asks for
                                    // another trial without changing the table.
                                    if (0 != peakHalfWidth)
                                    {
                                        // Both sides use a 0.05 band around the target. At target
                                        // 0.7, widths from about 0.65 to 0.75 need no change; 0.64
                                        // or 0.76 do. Floating-point subtraction decides the exact
                                        // edges.
                                        if (peakHalfWidth < targetFWHM)
                                        {
                                            if (targetFWHM - peakHalfWidth <= TargetFWHM_Lower_Threshold)
                                            {
                                                isNoNeedToAdjust = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((peakHalfWidth - targetFWHM) <= TargetFWHM_Upper_Threshold)
                                            {
                                                isNoNeedToAdjust = true;
                                            }
                                        }
                                    }

                                    // A target needs two trials in a row within tolerance. The
                                    // first sets IsPartiallyAdjusted and asks for one more trial
                                    // without changing the table. The second sets IsAdjusted, and
                                    // the target is skipped from then on. Any out-of-tolerance or
                                    // zero result in between clears IsPartiallyAdjusted, and the
                                    // count starts over.
                                    if (isNoNeedToAdjust)
                                    {

                                        /// 一度も分解能変更してなければ、完了フラグを設定する
                                        if (targetMzInfo.IsPartiallyAdjusted)
                                        {
                                            targetMzInfo.IsAdjusted = true;
                                            _logger.WriteComment("-[peakData][No Adjustment Required]resolution " + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]));
                                        }
                                        /// 一度目は半値が誤差範囲内でも前回と違う値の場合があるため
                                        /// もう一度調整をするように変更しました
                                        else
                                        {
                                            targetMzInfo.IsPartiallyAdjusted = true;
                                            isReAdjustment = true;
                                        }
                                    }
                                    else
                                    {
                                        // Out of tolerance: another trial is requested and the
                                        // two-step confirmation starts over, whether or not the
                                        // width lets an offset be applied below.
                                        isReAdjustment = true;
                                        _logger.WriteComment("-[isReAdjustment]" + isReAdjustment.ToString());
                                        if (targetMzInfo.IsPartiallyAdjusted)
                                        {
                                            targetMzInfo.IsPartiallyAdjusted = false;
                                        }

                                        /// 半値幅が±0.05の範囲外ならオフセットの補正を行う
                                        if (0 != peakHalfWidth)
                                        {
                                            /// 下がるように調整
                                            if (peakHalfWidth < targetFWHM)
                                            {
                                                _logger.WriteComment("-[peakHalfWidth]" + peakHalfWidth + " [TargetFWHM]" + targetFWHM);
                                                // Width below target lowers the resolution entry.
                                                // Example at target 0.7 with width 0.62: the
                                                // difference times 10 is about 0.8, Math.Ceiling
                                                // gives 1, and ToFW(1) is subtracted. Because the
                                                // width is positive, the step at target 0.7 stays
                                                // below 7 here, and every miss outside tolerance
                                                // moves the entry by at least one step.
                                                var offset = (targetFWHM - peakHalfWidth) * OffsetCoefficient;
                                                offset = Math.Ceiling(offset);
                                                resolutionVoltageRefTable.ResolutionList[resolutionIndex] -= ConvertRFCalibRationDAUnit.ToFW((uint)offset);
                                                _logger.WriteComment("-Down ResolutionList[" + resolutionIndex + "] offset, " + (uint)offset + ", resolution, " + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]));
                                            }
                                            /// 上がるように調整
                                            else
                                            {
                                                // Width above target raises the entry. Example at
                                                // target 0.7: width 0.82 gives about 1.2, and
                                                // Math.Ceiling makes the step 2. Width 2.1 gives
                                                // about 14, which is above OffsetUpperLimit after
                                                // truncation to uint and is replaced by 10, so one
                                                // trial never raises the entry by more than about 10
                                                // steps.
                                                var offset = (peakHalfWidth - targetFWHM) * OffsetCoefficient;
                                                /*
                                                    例えば、<u>を差分0.14の補正する場合に、１回の補正で 差分 x 10.0 分調整するので、２倍の差0.28を
                                                    調整する事になり、調整範囲外となり、リクエストエラー⇒ポーリング開始リクエスト未受信エラーとなり、
                                                    その後リトライにより１つ前の参照を再取得するが、アボートが発生しないので、アプリはキャンセルできないで、無応答になる。
                                                */
                                                if (OffsetUpperLimit < (uint)offset)
                                                {
                                                    offset = OffsetUpperLimit;
                                                }
                                                offset = Math.Ceiling(offset);
                                                resolutionVoltageRefTable.ResolutionList[resolutionIndex] += ConvertRFCalibRationDAUnit.ToFW((uint)offset);
                                                _logger.WriteComment("-[Up ResolutionList[" + resolutionIndex + "] offset, " + (uint)offset + ", resolution," + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]));
                                            }
                                        }
                                    }
                                }
                                else /// 測定結果0
                                {
                                    _logger.WriteComment("-[Not Detect Centroid]");
                                    _logger.WriteComment("-[Wait 3sec]");
                                    // No intensity at the target: the thread waits 3 seconds, then
                                    // another trial is requested without changing the table, and
                                    // the two-step confirmation starts over.
                                    System.Threading.Thread.Sleep(3 * 1000);

                                    _logger.WriteComment("-[peakData][Not Detect Centroid]");
                                    isReAdjustment = true;
                                    _logger.WriteComment("-[isReAdjustment]" + isReAdjustment.ToString());
                                    if (targetMzInfo.IsPartiallyAdjusted)
                                    {
                                        targetMzInfo.IsPartiallyAdjusted = false;
                                    }
                                }
                                ts = sw.Elapsed;
                                _logger.WriteComment("[EndFindPeak]" + ts.Minutes + "分" + ts.Seconds + "秒");

                                /// 印加電圧・オフセットの範囲確認
                                bool isCheckError = false;
                                // Checked after every judged target, including those that changed
                                // nothing. The working detector voltage is compared with both
                                // DETECTOR_VOLTAGE limits, and this target's resolution entry,
                                // converted by ToSW, with OFFSET_MAX. A failure sets
                                // TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR and leaves the target loop;
                                // the IsStop check after the counter then decides whether the
                                // do-while ends.
                                if (AutoTuningCommandResolutionAdjust.DETECTOR_VOLTAGE_MAX_0_1KV < detectorVoltage)
                                {
                                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + AutoTuningCommandResolutionAdjust.DETECTOR_VOLTAGE_MAX_0_1KV + "<" + detectorVoltage);
                                    isCheckError = true;
                                }
                                else if (AutoTuningCommandResolutionAdjust.DETECTOR_VOLTAGE_MIN_0_1KV > detectorVoltage)
                                {
                                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + AutoTuningCommandResolutionAdjust.DETECTOR_VOLTAGE_MIN_0_1KV + ">" + detectorVoltage);
                                    isCheckError = true;
                                }
                                else
                                {
                                    _logger.WriteComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + AutoTuningCommandResolutionAdjust.DETECTOR_VOLTAGE_MAX_0_1KV + ">" + detectorVoltage);
                                }
                                if (AutoTuningCommandResolutionAdjust.OFFSET_MAX < ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]))
                                {
                                    _logger.WriteErrorComment("[OFFSET_MAX]" + AutoTuningCommandResolutionAdjust.OFFSET_MAX + "<" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]));
                                    isCheckError = true;
                                }
                                else
                                {
                                    _logger.WriteComment("[OFFSET_MAX]" + AutoTuningCommandResolutionAdjust.OFFSET_MAX + ">=" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageRefTable.ResolutionList[resolutionIndex]));
                                }

                                if (isCheckError)
                                {
                                    errorCode = ErrorCodeDefinition.ErrorCode.TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR;
                                    break;
                                }
                            }
                            // A trial is counted even when saturation or a range failure cut the
                            // target loop short.
                            trialCount++;
                            if (IsStop(errorCode))
                            {
                                break;
                            }
                            // The limit is checked before the while condition, so a run can only
                            // end in success within 20 trials. The 21st trial always ends with
                            // TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR, even if every target converged
                            // in it.
                            if (trialCount > MAX_ATTEMPT_COUNT)
                            {
                                _logger.WriteErrorComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + "<" + trialCount);
                                errorCode = ErrorCodeDefinition.ErrorCode.TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR;
                                break;
                            }
                            _logger.WriteComment("-[End][trialCount]" + trialCount);
                        }
                        while (isReAdjustment);


                        _logger.WriteComment("-[StopPeakMonitor][Start]");
                        // Reached after every exit from the do-while: converged, stopped by an
                        // error code, or over the trial limit. The monitor is therefore stopped
                        // before CheckError evaluates errorCode.
                        _instrumentCommonFunctions.StopPeakMonitor(this._ChangeManualTuningStateNotify);
                        _logger.WriteComment("-[StopPeakMonitor][End]");

                        ts = sw.Elapsed;
                        _logger.WriteComment("[StopPeakMonitor]" + ts.Minutes + "分" + ts.Seconds + "秒");

                        CheckError(errorCode, _logger);


                        CheckAbort();

                        // Copying needs the 125 trials to have stayed within the limit and the
                        // current speed to be the first in scanSpeedList. With {125, 7500}, the
                        // adjusted 125 table is copied to 7500 and then raised per target, and the
                        // 7500 iteration that follows finds those values already in place.
                        if (trialCount <= MAX_ATTEMPT_COUNT)
                        {
                            if (scanSpeed == scanSpeedList.First())
                            {
                                _logger.WriteComment("-[Slowest ScanSpeed is at the top of the list][scanSpeed]" + scanSpeed + " [trialCount]" + trialCount);
                                foreach (var targetScanSpeed in scanSpeedList)
                                {
                                    if (targetScanSpeed != scanSpeedList.First())
                                    {
                                        var copyTargetResolutionTable = GetResolutionVoltageRefTableForScanSpeed(startVoltageTable, targetScanSpeed);
                                        _logger.WriteComment("-[Get ResolutionVoltageTable][scanSpeed]" + targetScanSpeed);
                                        if (null != copyTargetResolutionTable)
                                        {
                                            _logger.WriteComment("-[Copy ResolutionVoltageTable][scanSpeed]" + targetScanSpeed);
                                            // Copies index by index across the whole 125 table, so
                                            // both speed tables must list the same m/z entries in
                                            // the same order. For the negative polarity that holds
                                            // because InitializeResolutionTableNega reduced every
                                            // speed to the same targets.
                                            for (int resoultonIndex = 0; resoultonIndex < resolutionVoltageRefTable.ResolutionList.Count; resoultonIndex++)
                                            {
                                                copyTargetResolutionTable.ResolutionList[resoultonIndex] = resolutionVoltageRefTable.ResolutionList[resoultonIndex];
                                            }

                                            foreach (var targetMzInfo in targetMzList)
                                            {
                                                // The offset is added on top of the copied value: 30
                                                // for the 2561500 positive target and for the
                                                // negative low target, 25 for every other target.
                                                // The index is found in the 125 table and applied to
                                                // the copy, which relies on the shared layout noted
                                                // above.
                                                uint offset = 0;

                                                int sourceResolutionIndex = GetResolutionIndex(targetMzInfo.Mz10Mu, resolutionVoltageRefTable);
                                                if (targetMzInfo.Mz10Mu == MzConverter.From10000uTo10Mu(2561500)) // 2561.5のみ特殊対応
                                                {
                                                    offset = 30; // 固定値 [移植時追加]
                                                }
                                                else if (targetMzInfo.Mz10Mu == this._instrumentCommonFunctions.NegativeMzLow10Mu) // 2023/09/14 Negativeは全て固定
                                                {
                                                    offset = 30;
                                                }
                                                else
                                                {
                                                    offset = 25; // 全てのmssに一律で25足す仕様
                                                }

                                                copyTargetResolutionTable.ResolutionList[sourceResolutionIndex] += ConvertRFCalibRationDAUnit.ToFW(offset);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        ts = sw.Elapsed;
                        _logger.WriteComment("[EndCopy]" + ts.Minutes + "分" + ts.Seconds + "秒");
                    }


                    // Only the positive table is interpolated along m/z per speed here. For 7500
                    // this works on the copied and offset values. The negative m/z interpolation
                    // needs the merged table and runs once, after both speeds.
                    if (isPositive)
                    {
                        errorCode = InterpolationResolutionInMzDirectionPosi(resolutionVoltageRefTable, targetMzList.Select(x => x.Mz10Mu));
                    }
                    CheckError(errorCode, _logger);

                    _logger.WriteComment($"-[scanSpeed][Loop]{scanSpeed}[{AutoTuningOutputLogger.LogSectionEnd}]");

                    ts = sw.Elapsed;
                    _logger.WriteComment("[EndInterpolateMz]" + ts.Minutes + "分" + ts.Seconds + "秒");
                }

                if (!isPositive)
                {
                    // 正負のm/z補正
                    this._commonParameter.SetCommonVoltageTable(isPositive, startVoltageTable);
                    // The negative working table was stored just before, so this merge, which
                    // reads both polarities back from the common parameter, sees the adjusted
                    // negative targets. The merge and the negative interpolation each store their
                    // result, so startVoltageTable is read again below before the scan speed
                    // interpolation.
                    errorCode = MergeCalibrationTableForNegative();
                    CheckError(errorCode, _logger);
                    errorCode = InterpolationResolutionInMzDirectionNega(targetMzAllList, scanSpeedList);
                    CheckError(errorCode, _logger);

                    startVoltageTable = this._commonParameter.GetCommonVoltageTable(isPositive);
                }


                // SD(Scan Speed)補正
                errorCode = InterpolationResolutionInScanSpeedDirection(startVoltageTable, scanSpeedList);
                CheckError(errorCode, _logger);

                ts = sw.Elapsed;
                _logger.WriteComment("[EndInterpolateScan]" + ts.Minutes + "分" + ts.Seconds + "秒");

                _logger.WriteComment("-[SetCommonVoltageTable][Start]");
                // Stores this polarity's table after the scan speed interpolation. For the
                // positive polarity this is the table the negative pass later merges with.
                this._commonParameter.SetCommonVoltageTable(isPositive, startVoltageTable);
                _logger.WriteComment("-[SetCommonVoltageTable][End]");

                _logger.WriteComment("-[polarity][" + AutoTuningOutputLogger.LogSectionEnd + "]" + polarity);
            }


            // detectorVoltageの値を保存する
            tuningParameter.InitialSetting.DetectorHVkV = detectorVoltage;
            // Saved once after both polarities, so the stored voltage includes every 0.1 step
            // taken in either pass.
            this._commonParameter.SetCommonTuningParameter(tuningParameter);


            ts = sw.Elapsed;
            _logger.WriteComment("[End]" + ts.Minutes + "分" + ts.Seconds + "秒");

            _logger.WriteComment($"[{nameof(AutoTuningCommandResolutionAdjust)}][{AutoTuningOutputLogger.LogSectionEnd}]");

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }


        /// <summary>
        /// Fills every m/z entry of one resolution table that is not an adjusted target, using the
        /// adjusted targets' values. AdjustedMz10muList must be in ascending m/z. With fewer than
        /// two adjusted points the table is left unchanged. Entries below the first point get a
        /// fixed drop from it. Entries above the last point are extrapolated along the last
        /// segment, and entries in between are interpolated within their bracket, with two m/z
        /// values handled specially.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InterpolationResolutionInMzDirectionPosi(Device.ResolutionVoltageTable resolutionVoltageTable, IEnumerable<uint> AdjustedMz10muList)
        {
            _logger.WriteComment("[InterpolationResolution in m/z direction Posi][Start]");
            var errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var AdjustedPointList = new List<(uint mz10mu, uint resolution)>();
            foreach (uint AdjustedMz10mu in AdjustedMz10muList)
            {
                // A target missing from the table aborts with AT_ERROR before any entry is
                // changed.
                int resolutionIndex = GetResolutionIndex(AdjustedMz10mu, resolutionVoltageTable);
                /// 目標質量の分解能がTUNEファイルに設定されていない時は、異常終了する
                if (resolutionIndex < 0)
                {
                    _logger.WriteErrorComment("-[Not Find resolutionIndex]");
                    throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                }
                var resolution = resolutionVoltageTable.ResolutionList[resolutionIndex];
                AdjustedPointList.Add((AdjustedMz10mu, resolution));
            }
            var adjustCount = AdjustedPointList.Count;
            _logger.WriteComment("-[adjustCount]" + adjustCount);
            if (adjustCount <= 1)
            {
                return errorCode;
            }

            for (int i = 0; i < resolutionVoltageTable.Mz10MuList.Count; i++)
            {
                var targetMz10mu = resolutionVoltageTable.Mz10MuList[i];
                _logger.WriteComment("-[mz10mu]" + targetMz10mu);
                // Adjusted entries keep their measured values and are never overwritten by
                // interpolation.
                if (!AdjustedMz10muList.Any(x => x == targetMz10mu))
                {
                    // Below the lowest adjusted m/z the value is not extrapolated: it is the
                    // lowest point's resolution minus a fixed number of steps, 2 for the 1681000
                    // entry and 10 for any other.
                    if (targetMz10mu < AdjustedPointList[0].mz10mu)
                    {
                        _logger.WriteComment("-[Before Target][mz10mu]" + targetMz10mu + " [AdjustedPointList[0].mz10mu]" + AdjustedPointList[0].mz10mu);

                        if (MzConverter.From10000uTo10Mu(1681000) == targetMz10mu) // 1681.0の場合=m/zがみ1681以上で微妙ずれる問題 #98722
                        {
                            resolutionVoltageTable.ResolutionList[i] = AdjustedPointList[0].resolution - ConvertRFCalibRationDAUnit.ToFW(2);
                        }
                        else
                        {
                            // 他のmss値で試験した結果、一律 10 落とす事でRで補正した場合と同じになる。10以下はズレる。
                            resolutionVoltageTable.ResolutionList[i] = AdjustedPointList[0].resolution - ConvertRFCalibRationDAUnit.ToFW(10);
                        }
                        _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTable.ResolutionList[i]));
                    }
                    else if (AdjustedPointList[adjustCount - 1].mz10mu < targetMz10mu)
                    {
                        _logger.WriteComment("-[After Target][mz10mu]" + targetMz10mu + " [AdjustedPointList[adjustCount - 1].mz10mu]" + AdjustedPointList[adjustCount - 1].mz10mu);
                        // Linear extrapolation along the segment through the last two adjusted
                        // points, using the integer overload. Example with points (100, 200) and
                        // (300, 260) at x = 400: 200 + 60 x 300 / 200 = 290.
                        resolutionVoltageTable.ResolutionList[i] = LinearInterpolation(AdjustedPointList[adjustCount - 2].mz10mu, AdjustedPointList[adjustCount - 2].resolution,
                            AdjustedPointList[adjustCount - 1].mz10mu, AdjustedPointList[adjustCount - 1].resolution, targetMz10mu);

                        _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTable.ResolutionList[i]));
                        _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTable.ResolutionList[i]));
                    }
                    else
                    {
                        _logger.WriteComment("-[Othrt Target][mz10mu]" + targetMz10mu);
                        for (int j = 0; j < (adjustCount - 1); j++)
                        {
                            // The bracket is exclusive below and inclusive above. Adjusted points
                            // were excluded earlier, so each remaining entry inside the range
                            // matches exactly one segment.
                            if (AdjustedPointList[j].mz10mu < targetMz10mu && targetMz10mu <= AdjustedPointList[j + 1].mz10mu)
                            {
                                _logger.WriteComment("-[Other AdjustedPointList[jj].mz10mu]" + AdjustedPointList[j].mz10mu + " [mz10mu]" + targetMz10mu + " [AdjustedPointList[jj + 1].mz10mu]" + AdjustedPointList[j + 1].mz10mu);
                                if (MzConverter.From10000uTo10Mu(5643500) == targetMz10mu) // 2023/09/12　ラベル幅書式上限試験対応　5643.5は補正値そのまま
                                {
                                    // The 5643500 entry takes the upper adjusted point's
                                    // resolution unchanged. The 3442000 entry is interpolated from
                                    // the lower point toward that same resolution placed at
                                    // 5643500, so it lands between the lower point's value and the
                                    // 5643500 entry's value.
                                    resolutionVoltageTable.ResolutionList[i] = AdjustedPointList[j + 1].resolution;
                                }
                                else if (MzConverter.From10000uTo10Mu(3442000) == targetMz10mu) // 2023/09/12　ラベル幅書式上限試験対応　3442.0は5643.5と3624.0の中間値
                                {
                                    resolutionVoltageTable.ResolutionList[i] = LinearInterpolation(AdjustedPointList[j].mz10mu, AdjustedPointList[j].resolution,
                                        MzConverter.From10000uTo10Mu(5643500), AdjustedPointList[j + 1].resolution, targetMz10mu);
                                }
                                else
                                {
                                    resolutionVoltageTable.ResolutionList[i] = LinearInterpolation(AdjustedPointList[j].mz10mu, AdjustedPointList[j].resolution,
                                        AdjustedPointList[j + 1].mz10mu, AdjustedPointList[j + 1].resolution, targetMz10mu);
                                }

                                _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTable.ResolutionList[i]));
                                break;
                            }
                        }
                    }
                }
            }


            _logger.WriteComment("[InterpolationResolution in m/z direction Posi][End]");
            return errorCode;
        }

        /// <summary>
        /// Corrects the positive-derived entries of the merged negative table for each measured
        /// scan speed. Each negative target's shift is how far its resolution lies from the line
        /// through neighbouring positive-derived entries. The first two shifts then define a line
        /// over m/z, and the shift read from that line is added to every positive-derived entry.
        /// The table must already be merged and sorted by ascending m/z. The whole negative voltage
        /// table is stored once, after all speeds.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InterpolationResolutionInMzDirectionNega(List<TargetMzInfo> targetMzAllList, List<uint> scanSpeedList)
        {
            _logger.WriteComment("[InterpolationResolution in m/z direction Nega][Start]");
            var errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var negativeTargetList = targetMzAllList.Where(x => x.Polarity == Polarity.Negative).Select(x => x.Mz10Mu);

            // Read again from the common parameter, so it includes the merge just stored.
            // Resolution tables found below are edited in place and saved at the end.
            Device.VoltageTable voltageTable = this._commonParameter.GetCommonVoltageTable(false);

            // TAPで行われる処理
            foreach (var scanSpeed in scanSpeedList)
            {
                _logger.WriteComment($"-[scanSpeed]{scanSpeed}");
                // スキャンスピードの取得
                var resolutionVoltageTableNega = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);

                // テーブルが存在しいなかったら異常終了
                if (null == resolutionVoltageTableNega)
                {
                    _logger.WriteErrorComment($"-[null == resolutionVoltageTableNega][scanSpeed]{scanSpeed}");
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                // 一時保持リストを定義
                var targetList = new List<(uint mz10mu, uint resolution, Polarity polarity)>();

                // Every entry is labelled Negative when it is one of the negative targets and
                // Positive otherwise. Because the merge took positive-table values for all other
                // m/z, Positive here means a value carried over from the positive pass.
                int posiTargetCount = 0;
                foreach (var nadjustedMz10Mu in resolutionVoltageTableNega.Mz10MuList)
                {
                    int resolutionIndexNega = GetResolutionIndex(nadjustedMz10Mu, resolutionVoltageTableNega);
                    if (resolutionIndexNega < 0)
                    {
                        _logger.WriteErrorComment("-[Not Find resolutionIndex]");
                        throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                    }

                    if (negativeTargetList.Contains(nadjustedMz10Mu))
                    {
                        //targetListに対象のMSSを保存
                        targetList.Add((nadjustedMz10Mu, resolutionVoltageTableNega.ResolutionList[resolutionIndexNega], Polarity.Negative));
                    }
                    else
                    {
                        targetList.Add((nadjustedMz10Mu, resolutionVoltageTableNega.ResolutionList[resolutionIndexNega], Polarity.Positive));
                        posiTargetCount++;
                    }
                }
                _logger.WriteComment("-[adjustCountPosi]" + posiTargetCount);

                // With at most one positive-derived entry there is no line to measure against.
                // This returns from the whole method, so later speeds and the final store are
                // skipped.
                if (posiTargetCount <= 1)
                {
                    return errorCode;
                }

                var adjustedShiftList = new List<(uint mzMss, int shift)>(); //m/zを保存

                // Example of one shift: positive-derived points (1000, 500) and (3000, 700) give
                // slope 0.1 and intercept 400. A negative target at (2000, 610) lies 10 above the
                // line, so its shift is 10.
                for (int i = 0; i < targetList.Count; i++)
                {

                    // negaの[mz]が先頭に存在する場合
                    if (targetList[i].polarity == Polarity.Negative)
                    {
                        if (i == 0)
                        {
                            // Negative target ahead of every other entry: its shift is measured
                            // against the line through the first two positive-derived entries,
                            // extrapolated back to its m/z.
                            _logger.WriteComment("-[NegaTarget is first][mz10mu]" + targetList[i].mz10mu);
                            // TAG有りのList
                            var taggedList = targetList.Where(x => x.polarity == Polarity.Positive);
                            // taggedListから存在すし、1,2番目を取り出す
                            var element1st = taggedList.ElementAt(0);
                            var element2nd = taggedList.ElementAt(1);


                            // [Targetmz]を算出し、結果を保存
                            var shift = LinearShift(element1st.mz10mu, element1st.resolution,
                                element2nd.mz10mu, element2nd.resolution,
                                targetList[i].mz10mu, targetList[i].resolution);
                            adjustedShiftList.Add((targetList[i].mz10mu, shift));
                            _logger.WriteComment("-[Shift]" + shift + ",[Posi1mz]" + element1st.mz10mu + ",[Posi1resolution]" + ConvertRFCalibRationDAUnit.ToSW(element1st.resolution) + ",[Posi2mz]" + element2nd.mz10mu + ",[Posi2resolution]" + ConvertRFCalibRationDAUnit.ToSW(element2nd.resolution) + ",[Targetmz]" + targetList[i].mz10mu + ",[Targetresolution]" + ConvertRFCalibRationDAUnit.ToSW(targetList[i].resolution));

                        }
                        // negaの[mz]が末尾に存在する場合
                        else if (i == targetList.Count - 1)
                        {
                            // Negative target at the end: the line runs through the last two
                            // positive-derived entries and is extrapolated forward.
                            _logger.WriteComment("-[NegaTarget is last][mz10mu]" + targetList[i].mz10mu);

                            // TAG有りのList
                            var taggedList = targetList.Where(x => x.polarity == Polarity.Positive);
                            // AdjustedPointListから存在しているか末尾から2番目を取り出す
                            var elementLast = taggedList.ElementAt(taggedList.Count() - 1);
                            var elementSecondLast = taggedList.ElementAt(taggedList.Count() - 2);


                            // [Targetmz]を算出し、結果を保存
                            var shift = LinearShift(elementLast.mz10mu, elementLast.resolution,
                                elementSecondLast.mz10mu, elementSecondLast.resolution,
                                targetList[i].mz10mu, targetList[i].resolution);
                            adjustedShiftList.Add((targetList[i].mz10mu, shift));
                            _logger.WriteComment("-[Shift]" + shift + ",[Posi1mz]" + elementLast.mz10mu + ",[Posi1resolution]" + ConvertRFCalibRationDAUnit.ToSW(elementLast.resolution) + ",[Posi2mz]" + elementSecondLast.mz10mu + ",[Posi2resolution]" + ConvertRFCalibRationDAUnit.ToSW(elementSecondLast.resolution) + ",[Targetmz]" + targetList[i].mz10mu + ",[Targetresolution]" + ConvertRFCalibRationDAUnit.ToSW(targetList[i].resolution));
                        }
                        // TAG有りのmssに囲まれている場合
                        else
                        {
                            // Negative target inside the list: the line runs through the nearest
                            // positive-derived entry before it and the nearest one after it.
                            _logger.WriteComment("-[NegaTarget is between positiveTarget][mz10mu]" + targetList[i].mz10mu);

                            // 対象indexの前後にTAG有りのものが存在しているか
                            var resultOfAnalYSIS_f = targetList.Where((x, index) => x.polarity == Polarity.Positive && index < i);
                            var resultOfAnalYSIS_r = targetList.Where((x, index) => x.polarity == Polarity.Positive && index > i);
                            var before = resultOfAnalYSIS_f.ElementAt(resultOfAnalYSIS_f.Count() - 1);
                            var after = resultOfAnalYSIS_r.ElementAt(0);


                            // [Targetmz]を算出し、結果を保存
                            var shift = LinearShift(before.mz10mu, before.resolution,
                                after.mz10mu, after.resolution,
                                targetList[i].mz10mu, targetList[i].resolution);
                            adjustedShiftList.Add((targetList[i].mz10mu, shift));
                            _logger.WriteComment("-[Shift]" + shift + ",[Posi1mz]" + before.mz10mu + ",[Posi1resolution]" + ConvertRFCalibRationDAUnit.ToSW(before.resolution) + ",[Posi2mz]" + after.mz10mu + ",[Posi2resolution]" + ConvertRFCalibRationDAUnit.ToSW(after.resolution) + ",[Targetmz]" + targetList[i].mz10mu + ",[Targetresolution]" + ConvertRFCalibRationDAUnit.ToSW(targetList[i].resolution));

                        }
                    }
                }

                _logger.WriteComment("-[ShiftListCount]" + adjustedShiftList.Count());
                // Fewer than two shifts also returns from the whole method without storing
                // anything. Execute has two negative targets, which yields exactly two shifts.
                if (adjustedShiftList.Count() < 2)
                {
                    return errorCode;
                }

                for (int i = 0; i < targetList.Count; i++)
                {
                    if (targetList[i].polarity != Polarity.Negative) // Negaの調整点以外
                    {
                        // Shift for each positive-derived entry, interpolated or extrapolated from
                        // the first two shifts with the rounding overload. Example with shifts
                        // (1000, 4) and (3000, 8): at 2250 the value is 4 + 4 x 1250 / 2000 + 0.5
                        // = 7.0, giving 7.
                        int shiftffin = LinearInterpolation(adjustedShiftList[0].mzMss, adjustedShiftList[0].shift, adjustedShiftList[1].mzMss, adjustedShiftList[1].shift, targetList[i].mz10mu);

                        int resolutionIndex = GetResolutionIndex(targetList[i].mz10mu, resolutionVoltageTableNega);
                        if (resolutionIndex < 0)
                        {
                            _logger.WriteErrorComment("-[Not Find resolutionIndex]");
                            throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                        }

                        // Negative entries keep their measured values. Only positive-derived
                        // entries receive the shift, cast to uint and added.
                        resolutionVoltageTableNega.ResolutionList[resolutionIndex] = resolutionVoltageTableNega.ResolutionList[resolutionIndex] + (uint)shiftffin;
                        _logger.WriteComment("-[targetMz]" + targetList[i].mz10mu + " ,[resolution]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTableNega.ResolutionList[resolutionIndex]) + " ,[shift]" + shiftffin);
                    }
                }
            }
            // Save the adjusted calibration table
            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            this._commonParameter.SetCommonVoltageTable(false, voltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[InterpolationResolution in m/z direction Nega][End]");
            return errorCode;
        }

        /// <summary>
        /// Fills every resolution table whose scan speed is neither adjusted nor 10000 or 15000,
        /// entry by entry, by a linear fit between adjusted speed tables. It then sets the 10000
        /// and 15000 tables to copies of the 7500 table. AdjustedScanSpeedList is expected in
        /// ascending order. With fewer than two adjusted speeds nothing changes, not even the 7500
        /// copy. Any table lookup that finds nothing throws AT_ERROR.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InterpolationResolutionInScanSpeedDirection(Device.VoltageTable voltageTable, List<uint> AdjustedScanSpeedList)
        {
            _logger.WriteComment("[InterpolationResolution in ScanSpeed direction][Start]");
            var errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var calibTable = voltageTable.MsVoltageTable.CalibrationTable;

            var adjustScanSpeedCount = AdjustedScanSpeedList.Count;
            _logger.WriteComment("-[adjustScanSpeedCount]" + adjustScanSpeedCount);
            if (adjustScanSpeedCount <= 1)
            {
                return errorCode;
            }

            for (int i = 0; i < calibTable.ScanSpeedupersList.Count; i++)
            {
                var scanSpeed = calibTable.ScanSpeedupersList[i];
                // 10000 and 15000 are excluded here because they are overwritten from the 7500
                // table at the end.
                if (10000 != scanSpeed && 15000 != scanSpeed)
                {
                    _logger.WriteComment("-[scanSpeed][Loop]" + scanSpeed + "[" + AutoTuningOutputLogger.LogSectionStart + "]");
                    if (!AdjustedScanSpeedList.Any(x => x == scanSpeed))
                    {
                        // Speeds at or below the first adjusted speed are extrapolated from the
                        // line through the first two adjusted tables, entry by entry.
                        if (scanSpeed <= AdjustedScanSpeedList[0])
                        {
                            _logger.WriteComment("-[Before Target][scanSpeed]" + scanSpeed + " [AdjustedScanSpeedList[0]]" + AdjustedScanSpeedList[0]);
                            var resolutionVoltageTableBefore = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[0]);
                            var resolutionVoltageTableAfter = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[1]);
                            var resolutionVoltageTableTarget = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);
                            if (null == resolutionVoltageTableBefore || null == resolutionVoltageTableAfter || null == resolutionVoltageTableTarget)
                            {
                                _logger.WriteErrorComment("-Not Exist resolutionVoltageTable");
                                throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                            }

                            for (int j = 0; j < resolutionVoltageTableBefore.ResolutionList.Count; j++)
                            {
                                resolutionVoltageTableTarget.ResolutionList[j] = LinearInterpolation(AdjustedScanSpeedList[0], resolutionVoltageTableBefore.ResolutionList[j],
                                    AdjustedScanSpeedList[1], resolutionVoltageTableAfter.ResolutionList[j], scanSpeed);
                                _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTableTarget.ResolutionList[j]));
                            }
                        }
                        else if (AdjustedScanSpeedList[adjustScanSpeedCount - 1] < scanSpeed)
                        {
                            _logger.WriteComment("-[After Target][scanSpeed]" + scanSpeed + " [AdjustedScanSpeedList[adjustCount - 1]]" + AdjustedScanSpeedList[adjustScanSpeedCount - 1]);
                            var resolutionVoltageTableBefore = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[adjustScanSpeedCount - 2]);
                            var resolutionVoltageTableAfter = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[adjustScanSpeedCount - 1]);
                            var resolutionVoltageTableTarget = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);
                            if (null == resolutionVoltageTableBefore || null == resolutionVoltageTableAfter || null == resolutionVoltageTableTarget)
                            {
                                _logger.WriteErrorComment("-Not Exist resolutionVoltageTable");
                                throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                            }

                            for (int j = 0; j < resolutionVoltageTableBefore.ResolutionList.Count; j++)
                            {
                                // The abscissas passed are the first two adjusted speeds, so each
                                // value lies on the line through those speeds' points. Execute
                                // passes exactly two speeds, 125 and 7500.
                                resolutionVoltageTableTarget.ResolutionList[j] = LinearInterpolation(AdjustedScanSpeedList[0], resolutionVoltageTableBefore.ResolutionList[j],
                                    AdjustedScanSpeedList[1], resolutionVoltageTableAfter.ResolutionList[j], scanSpeed);
                                _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTableTarget.ResolutionList[j]));
                            }
                        }
                        else
                        {
                            _logger.WriteComment("-[Othrt Target][scanSpeed]" + scanSpeed);
                            for (int j = 0; j < (adjustScanSpeedCount - 1); j++)
                            {
                                if ((AdjustedScanSpeedList[j] < scanSpeed) && (scanSpeed <= AdjustedScanSpeedList[j + 1]))
                                {
                                    _logger.WriteComment("-[Other AdjustedScanSpeedList[jj]]" + AdjustedScanSpeedList[j] + " [scanSpeed]" + scanSpeed + " [AdjustedScanSpeedList[jj + 1]]" + AdjustedScanSpeedList[j + 1]);
                                    var resolutionVoltageTableBefore = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[j]);
                                    var resolutionVoltageTableAfter = GetResolutionVoltageRefTableForScanSpeed(voltageTable, AdjustedScanSpeedList[j + 1]);
                                    var resolutionVoltageTableTarget = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);
                                    if (null == resolutionVoltageTableBefore || null == resolutionVoltageTableAfter || null == resolutionVoltageTableTarget)
                                    {
                                        _logger.WriteErrorComment("-Not Exist resolutionVoltageTable");
                                        throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                                    }

                                    // Example with 400 at 125 and 470 at 7500, for speed 1000: 400
                                    // + 70 x 875 / 7375 is about 408.3, and integer division
                                    // truncates it to 408.
                                    for (int k = 0; k < resolutionVoltageTableBefore.ResolutionList.Count; k++)
                                    {
                                        resolutionVoltageTableTarget.ResolutionList[k] = LinearInterpolation(AdjustedScanSpeedList[0], resolutionVoltageTableBefore.ResolutionList[k],
                                                                                                                AdjustedScanSpeedList[1], resolutionVoltageTableAfter.ResolutionList[k],
                                                                                                                scanSpeed);
                                        _logger.WriteComment("-[ResolutionList]" + ConvertRFCalibRationDAUnit.ToSW(resolutionVoltageTableTarget.ResolutionList[k]));
                                    }

                                    break;
                                }
                            }
                        }
                        _logger.WriteComment("-[scanSpeed][Loop]" + scanSpeed + "[" + AutoTuningOutputLogger.LogSectionEnd + "]");
                    }
                }
            }

            const uint TARGET_SCAN_SPEED_7500 = 7500;
            const uint TARGET_SCAN_SPEED_10000 = 10000;
            const uint TARGET_SCAN_SPEED_15000 = 15000;
            var resolutionVoltageTable7500 = GetResolutionVoltageRefTableForScanSpeed(voltageTable, TARGET_SCAN_SPEED_7500);
            var resolutionVoltageTable10000 = GetResolutionVoltageRefTableForScanSpeed(voltageTable, TARGET_SCAN_SPEED_10000);
            var resolutionVoltageTable15000 = GetResolutionVoltageRefTableForScanSpeed(voltageTable, TARGET_SCAN_SPEED_15000);
            // nullならエラー
            if (null == resolutionVoltageTable7500 || null == resolutionVoltageTable10000 || null == resolutionVoltageTable15000)
            {
                _logger.WriteErrorComment("-Not Exist resolutionVoltageTable");
                throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
            }

            _logger.WriteComment("-[scanSpeed][Loop]" + TARGET_SCAN_SPEED_10000 + " ," + TARGET_SCAN_SPEED_15000 + "[Start]");
            // Copied by index over the length of the 7500 table, so the 10000 and 15000 tables
            // must have at least as many entries.
            for (int j = 0; j < resolutionVoltageTable7500.ResolutionList.Count; j++)
            {
                resolutionVoltageTable10000.ResolutionList[j] = resolutionVoltageTable7500.ResolutionList[j];
                resolutionVoltageTable15000.ResolutionList[j] = resolutionVoltageTable7500.ResolutionList[j];
            }
            _logger.WriteComment("-[scanSpeed][Loop]" + TARGET_SCAN_SPEED_10000 + " ," + TARGET_SCAN_SPEED_15000 + "[End]");


            _logger.WriteComment("[InterpolationResolution in ScanSpeed direction][End]");
            return errorCode;
        }

        /// <summary>
        /// Integer linear interpolation or extrapolation through (x1, y1) and (x2, y2); equal x
        /// values return y1. The product is formed in int and the division truncates toward zero.
        /// Example: (100, 200) and (300, 260) at x = 155 give 200 + 60 x 55 / 200 = 200 + 16.5,
        /// which becomes 216.
        /// </summary>
        private uint LinearInterpolation(uint x1, uint y1, uint x2, uint y2, uint trgX)
        {
            if (0 == x2 - x1) { return y1; }

            /// y = (y2 - y1)*(x - x1)/(x2 - x1) + y1

            var A1 = (int)x1;
            var A2 = (int)y1;
            var B1 = (int)x2;
           
            var B2 = (int)y2;
            var trgXX = (int)trgX;

            return (uint)(A2 + (((B2 - A2) * (trgXX - A1)) / (B1 - A1)));
        }

        /// <summary>
        /// The same line computed in double, with 0.5 added before the int cast. Positive results
        /// round half up. For negative results the cast truncates toward zero, so -2.7 becomes -2.2
        /// and then -2.
        /// </summary>
        private int LinearInterpolation(uint x1, int y1, uint x2, int y2, uint trgX)
        {
            if (0 == x2 - x1) { return y1; }
            /// y = (y2 - y1)*(x - x1)/(x2 - x1) + y1 (四捨五入)
            double x1XX = (double)x1;
            double y1XX = (double)y1;
            double x2XX = (double)x2;
            double y2XX = (double)y2;
            double trgXX = (double)trgX;

            var temp = (y2XX - y1XX) * (trgXX - x1XX);
            var result = y1XX + (temp / (x2XX - x1XX)) + 0.5;

            return (int)result;
        }

        /// <summary>
        /// Signed vertical distance of (trgX, trgY) from the line through the two points, plus 0.5
        /// before the int cast; a positive result means the target lies above the line. Swapping
        /// the two points gives the same line. Equal x values are logged and throw
        /// ArgumentException.
        /// </summary>
        private int LinearShift(uint x1, uint y1, uint x2, uint y2,
           uint trgX, uint trgY)
        {
            if (0 == x2 - x1)
            {
                _logger.WriteErrorComment("[LinearShift]x2 - x1 is Zero");
                throw new ArgumentException(nameof(LinearShift));
            }

            /// x1,y1とx2,y2を通る直線から、trgX,trgYのずれを求める
            double x1XX = (double)x1;
            double y1XX = (double)y1;
            double x2XX = (double)x2;
            double y2XX = (double)y2;


            double slope = (y2XX - y1XX) / (x2XX - x1XX);
            double intercept = y1XX - slope * x1XX;

            return (int)(trgY - slope * trgX - intercept + 0.5);
        }

        /// <summary>
        /// Linear search for an exact m/z match in Mz10MuList. It returns the first matching index
        /// or -1, and callers use that index in the parallel ResolutionList.
        /// </summary>
        private int GetResolutionIndex(uint mz10mu, Device.ResolutionVoltageTable resolutionVoltageTable)
        {
            for (int i = 0; i < resolutionVoltageTable.Mz10MuList.Count; i++)
            {
                if (mz10mu == resolutionVoltageTable.Mz10MuList[i])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the first ScanSpeedupersList entry equal to scanSpeed and returns the resolution
        /// table at the same position in ResolutionTableUnitList, so the two lists are treated as
        /// parallel. Callers change voltageTable by editing the lists of the returned table. If the
        /// speed is missing, it logs the table dumps and returns null, and each caller decides
        /// whether that is fatal.
        /// </summary>
        private Device.ResolutionVoltageTable GetResolutionVoltageRefTableForScanSpeed(Device.VoltageTable voltageTable, uint scanSpeed)
        {
            var calibTable = voltageTable.MsVoltageTable.CalibrationTable;

            var scanSpeedIndex = -1;
            for (int i = 0; i < calibTable.ScanSpeedupersList.Count; i++)
            {
                if (scanSpeed == calibTable.ScanSpeedupersList[i])
                {
                    scanSpeedIndex = i;
                    break;
                }
            }
            if (-1 == scanSpeedIndex)
            {
                _logger.WriteErrorComment("-[GetResolutionVoltageRefTableForScanSpeed]" + "calibTable.ScanSpeedupersList内にスキャンスピード" + scanSpeed + "が見つかりませんでした");
                _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(calibTable, true));
                _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(calibTable, false));
                return null;
            }

            return calibTable.ResolutionTableUnitList[scanSpeedIndex];
        }

        /// <summary>
        /// Returns the first block whose inclusive range from StartMz_u to EndMz_u contains the
        /// target m/z, with both sides converted through MzConverter before comparing. Returns -1
        /// when nothing matches, including when Data is empty.
        /// </summary>
        private int GetPeakMonitorDataIndex(uint mz10mu, PeakMonitorDataWrapper peakMonitorData)
        {
            for (int i = 0; i < peakMonitorData.Data.Count; ++i)
            {
                if (MzConverter.To10000u(peakMonitorData.Data[i].StartMz_u) <= MzConverter.From10muTo100uu(mz10mu)
                    &&
                    MzConverter.From10muTo100uu(mz10mu) <= MzConverter.To10000u(peakMonitorData.Data[i].EndMz_u))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Reduces each negative resolution table to only the given targets, in targetMzList order,
        /// keeping their current values and updating ArraySize, then stores the negative voltage
        /// table. Scan speeds are handled in table order up to the first 0 entry. A missing table
        /// or target is passed to CheckError with AT_ERROR. The result is always SUCCEED.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InitializeResolutionTableNega(IEnumerable<TargetMzInfo> targetMzList)
        {
            _logger.WriteComment("[InitializeResolutionTableNega][Start]");

            var isPositive = false;
            var voltageTable = this._commonParameter.GetCommonVoltageTable(isPositive);

            _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(voltageTable.MsVoltageTable.CalibrationTable, isPositive));

            foreach (var scanSpeed in voltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
            {
                _logger.WriteComment("-[targetScanSpeed]" + scanSpeed);
                if (0 == scanSpeed)
                {
                    _logger.WriteComment("-[targetScanSpeed]break");
                    break;
                }

                var resolutionTable = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);
                if (null == resolutionTable)
                {
                    _logger.WriteErrorComment("-[null == resolutionTable][targetScanSpeed]" + scanSpeed);
                    CheckError(ErrorCodeDefinition.ErrorCode.AT_ERROR, _logger);
                }

                // Values are gathered into new lists first, because clearing the table's lists
                // before the lookups would empty the lists that GetResolutionIndex searches.
                var mz10muListTemp = new List<uint>();
                var resolutionListTemp = new List<uint>();
                foreach (var targetMz in targetMzList)
                {
                    int resolutionIndex = GetResolutionIndex(targetMz.Mz10Mu, resolutionTable);
                    if (0 > resolutionIndex)
                    {
                        _logger.WriteErrorComment("-[resolutionIndex < 0][resolutionIndex]" + resolutionIndex);
                        CheckError(ErrorCodeDefinition.ErrorCode.AT_ERROR, _logger);
                    }
                    mz10muListTemp.Add(targetMz.Mz10Mu);
                    resolutionListTemp.Add(resolutionTable.ResolutionList[resolutionIndex]);
                }

                resolutionTable.Mz10MuList.Clear();
                resolutionTable.ResolutionList.Clear();
                resolutionTable.Mz10MuList.AddRange(mz10muListTemp);
                resolutionTable.ResolutionList.AddRange(resolutionListTemp);
                resolutionTable.ArraySize = (uint)mz10muListTemp.Count;
                _logger.WriteComment("[resolutionVoltageTable]");
                _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(voltageTable.MsVoltageTable.CalibrationTable, isPositive));
            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            this._commonParameter.SetCommonVoltageTable(isPositive, voltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[InitializeResolutionTableNega][End]");

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// For each negative scan speed up to the first 0 entry, replaces the negative table with
        /// the union of its m/z entries and those of the positive table for the same speed. A value
        /// comes from the negative table when it has that m/z, and from the positive table
        /// otherwise. A missing table returns AT_ERROR, and nothing is stored.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode MergeCalibrationTableForNegative()
        {
            _logger.WriteComment("[MergeResolutionTableForNegative][Start]");

            var voltageTable = this._commonParameter.GetCommonVoltageTable(true);
            var voltageTableNega = this._commonParameter.GetCommonVoltageTable(false);

            foreach (var scanSpeed in voltageTableNega.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
            {
                _logger.WriteComment("-[targetScanSpeed]" + scanSpeed);
                if (0 == scanSpeed)
                {
                    _logger.WriteComment("-[0 == targetScanSpeed]break");
                    break;
                }

                var resolutionVoltageTableNega = GetResolutionVoltageRefTableForScanSpeed(voltageTableNega, scanSpeed);
                if (null == resolutionVoltageTableNega)
                {
                    _logger.WriteErrorComment("-[null == resolutionVoltageTableNega][targetScanSpeed]" + scanSpeed);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                var resolutionVoltageTablePosi = GetResolutionVoltageRefTableForScanSpeed(voltageTable, scanSpeed);
                if (null == resolutionVoltageTablePosi)
                {
                    _logger.WriteErrorComment("-[null == resolutionVoltageTablePosi][targetScanSpeed]" + scanSpeed);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                // Example: negative m/z {300, 900} and positive {100, 300, 500} merge into {100,
                // 300, 500, 900}. 300 and 900 keep their negative values, and 100 and 500 take the
                // positive ones.
                var mz10muList = new List<uint>(resolutionVoltageTableNega.Mz10MuList);
                mz10muList.AddRange(resolutionVoltageTablePosi.Mz10MuList);
                // Duplicates are removed and the list is sorted ascending, because the negative
                // m/z interpolation decides first, last and in-between positions from this order.
                mz10muList = mz10muList.Distinct().ToList();
                mz10muList.Sort();
                _logger.WriteComment("-[mzMergeList]" + string.Join(",", mz10muList));

                var resolutionList = new List<uint>();
                foreach (var targetMz in mz10muList)
                {
                    _logger.WriteComment("-[targetMz]" + targetMz);
                    var resolutionIndex = GetResolutionIndex(targetMz, resolutionVoltageTableNega);
                    _logger.WriteComment("-[resolutionVoltageTableNega][resolutionIndex]" + resolutionIndex);
                    if (0 <= resolutionIndex)
                    {
                        resolutionList.Add(resolutionVoltageTableNega.ResolutionList[resolutionIndex]);
                        continue;
                    }

                    resolutionIndex = GetResolutionIndex(targetMz, resolutionVoltageTablePosi);
                    _logger.WriteComment("-[resolutionVoltageTablePosi][resolutionIndex]" + resolutionIndex);
                    if (0 <= resolutionIndex)
                    {
                        resolutionList.Add(resolutionVoltageTablePosi.ResolutionList[resolutionIndex]);
                        continue;
                    }

                    _logger.WriteErrorComment("-[Not Find resolutionVoltageTablePosi, resolutionVoltageTableNega]");
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                resolutionVoltageTableNega.Mz10MuList.Clear();
                resolutionVoltageTableNega.ResolutionList.Clear();
                resolutionVoltageTableNega.Mz10MuList.AddRange(mz10muList);
                resolutionVoltageTableNega.ResolutionList.AddRange(resolutionList);
                // ArraySize is kept equal to the new entry count, as InitializeResolutionTableNega
                // also does.
                resolutionVoltageTableNega.ArraySize = (uint)mz10muList.Count;
            }
            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            this._commonParameter.SetCommonVoltageTable(false, voltageTableNega);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");
            _logger.WriteComment("[MergeResolutionTableForNegative][End]");

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// One tuning target: its polarity, its m/z in the unit stored in the resolution tables,
        /// and the two flags of the two-step confirmation in Execute's trial loop. Execute creates
        /// the objects once per call and shares them through lazy queries.
        /// </summary>
        private class TargetMzInfo
        {
            public Polarity Polarity { get; set; }
            public uint Mz10Mu { get; set; }

            public bool IsPartiallyAdjusted { get; set; }
            public bool IsAdjusted { get; set; }

            public TargetMzInfo(Polarity polarity, uint mz10Mu)
            {
                Polarity = polarity;
                Mz10Mu = mz10Mu;
                this.IsPartiallyAdjusted = false;
                this.IsAdjusted = false;
            }

            /// <summary>
            /// Used in Execute's log lines, so the flags show each target's confirmation state
            /// whenever the list is logged.
            /// </summary>
            public override string ToString()
            {
                return "[Polarity]" + Polarity + " [Mz10Mu]" + Mz10Mu + "[IsPartiallyAdjusted]" + IsPartiallyAdjusted.ToString() + " [IsAdjusted]" + IsAdjusted.ToString();
            }
        }
    }
}
