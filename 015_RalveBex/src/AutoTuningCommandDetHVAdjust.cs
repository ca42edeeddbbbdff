/*
 * Adjusts the detector voltage so the centroid intensity of a monitored peak falls inside the base
 * class's default window. For each polarity in its list, here only positive, it repeatedly applies
 * the shared tuning parameters and runs a peak monitor. It lowers the voltage on saturation,
 * raises it when no centroid is found, and otherwise steps it by CalculateDetHvAdjustmentValue.
 * The loop ends successfully when the intensity is in range, and with an error code when the
 * voltage leaves 0.1 to 3.5 kV or the trial limit is passed. On success the final voltage, minus
 * the instrument's adjust offset, is written back to the common parameter.
 */
using RalveBex;
using RalveBex.Device;
using System.Threading;
using System.Collections.Generic;
using System;
using System.Diagnostics;

namespace RalveBex
{
    /// <summary>
    /// 感度調整を行うコマンドクラス
    /// </summary>
    class AutoTuningCommandDetHVAdjust : AutoTuningCommandBase, IDeviceControlCommand
    {
        /// <summary>
        /// 最大試行回数
        /// </summary>
        private readonly int MAX_ATTEMPT_COUNT = 40;

		/// <summary>
		/// インスツルメント共通データ
		/// </summary>
		private InstrumentCommonFunctions _instrumentCommonFunctions;

        /// <summary>
        /// CSVファイルへのログ出力用のクラス
        /// </summary>
        private IAutoTuningLogger _logger;

        /// <summary>
        /// Created in Execute and read by DetHvAdjustment for its timing logs, so DetHvAdjustment
        /// depends on Execute having started it.
        /// </summary>
        private Stopwatch sw;   // 処理時間計測用
        private TimeSpan ts;    // 処理時間格納用


		/// <summary>
		/// 感度調整を行うコマンドクラスのコンストラクタ
		/// </summary>
		/// <param name="cancelToken">キャンセルトークン</param>
		/// <param name="commonParameter">コマンドクラス用のコモンパラメータ</param>
		/// <param name="instrumentCommonFunctions">コモンパラメータ</param>
        /// <param name="logger">ロガー</param>
		public AutoTuningCommandDetHVAdjust(CancellationToken cancelToken, AutoTuningCommonParameter commonParameter, InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger) : base(cancelToken, commonParameter)
        {
			_instrumentCommonFunctions = instrumentCommonFunctions;

            _logger = logger;
        }

        /// <summary>
        /// チューニングコマンドの実行を行う
        /// </summary>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // 処理時間計測開始
            sw = new Stopwatch();
            sw.Start();

            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[Step][AutoTuningCommandDetHVAdjust]");
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[AutoTuningCommandDetHVAdjust][Start]");

            // CheckError turns a failing result into AutoTuningErrorExcepton, so Execute itself
            // only ever returns SUCCEED.
            var r = DetHvAdjustment();
            CheckError(r, _logger);
            // Catches a cancellation that arrived after the last check inside DetHvAdjustment.
            CheckAbort();

            // 処理時間計測終了
            ts = sw.Elapsed;
            _logger.WriteComment("[End]" + ts.Minutes + "分" + ts.Seconds + "秒");
            _logger.WriteComment("[AutoTuningCommandDetHVAdjust][End]");

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 検出器印加電圧調整を行う
        /// </summary>
        private ErrorCodeDefinition.ErrorCode DetHvAdjustment()
        {
            _logger.WriteComment("[DetHvAdjustment][Start]");

            // 共通パラメータクラスから調整に必要なパラメータを取得する
            var tP_CoMSCmm = _commonParameter.GetCommonTuningParameter();
            // detHV is the running voltage being adjusted. It starts from the value held in the
            // common parameter plus Detector_Adjust_Voltage.
            var detHV = tP_CoMSCmm.InitialSetting.DetectorHVkV + _instrumentCommonFunctions.Detector_Adjust_Voltage;

			//PA37ピーク位置、ピーク検出範囲(kV)
			UInt32 peakMonitorMz = 125/*125Da*/;
			//MS/MSピークステップ(Mu)
			UInt32 msmsPeakStepMu = 200/*200mDa*/;

            // The list holds only Positive, so the loop body runs once and the negative branch
            // below is not taken.
            var peakMonitorCondition = new PeakMonitorCondition();
            var polarityList = new List<Polarity>();
            polarityList.Add(Polarity.Positive);

            for (var ii = 0; ii < polarityList.Count; ii += 1)
            {
                Polarity polarity = polarityList[ii];

                ts = sw.Elapsed;
                _logger.WriteComment("[polarity][Start]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("-[polarity][Start]" + polarity);

				// 極性(true: positive, false: negative)
				bool isPositive = (polarity == Polarity.Positive);

				// プリセットMS/MSモード ※マニュアルエージング実施の有無で、取得パターンがある
				var mode = _commonParameter.GetCommonVoltageTable(isPositive);

				//ピーク測定の範囲(並列mode)
				UInt32 peakMonitorMzCenterMu = 0u;
				if (isPositive)
				{
					// Positive mode uses a fixed center converted to the 10 mu unit by
					// MzConverter.
					peakMonitorMzCenterMu = MzConverter.From10000uTo10Mu(5643500u);
				}
				else
				{
					peakMonitorMzCenterMu = _instrumentCommonFunctions.NegativeMzLow10Mu;
				}

                // The monitored range spans msmsPeakStepMu on each side of the center, 400 units
                // wide in total.
                peakMonitorCondition.SetWideCondition(isPositive, peakMonitorMz, peakMonitorMzCenterMu - msmsPeakStepMu, peakMonitorMzCenterMu + msmsPeakStepMu);

                // Counts completed trials and drives the attempt limit below.
                var trialCount = 0;
				do
				{
                    _logger.WriteComment("[trialCount]" + (trialCount + 1));

                    // 中断要求を受け付けているかを確認
                    CheckAbort();

                    // 負イオン化、正イオン化の状態で実行するコマンド群を含む
                    CheckError(_instrumentCommonFunctions.SetTuningParameter(tP_CoMSCmm), _logger);

                    PeakMonitorDataWrapper pD;
                    _logger.WriteComment("-[DoPeakMonitor][Start]");

					// ピークモニタ
					CheckError(_instrumentCommonFunctions.DoPeakMonitor(peakMonitorCondition, _ChangeManualTuningStateNotify, out pD, _cancelToken, false, false), _logger);
                    _logger.WriteComment("-[DoPeakMonitor][End]");
                    _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(pD));
                    // Publishes every trial's raw result to subscribers of AutoTuning.PeakMonitor.
                    PeakMonitor.Value = pD;

                    // 中断要求を受け付けているかを確認
                    CheckAbort();

                    _logger.WriteComment("-[peakMonitorData][Count]" + pD.Data.Count);

                    uint runupGrvsResult = 0;

                    // Only the first data set is evaluated; an empty result leaves the intensity
                    // at 0 and leads to the no-centroid branch.
                    var peakMonitorData = pD.Data.Count > 0 ? pD.Data[0] : null;
					if (peakMonitorData != null)
					{
                        // Item1 is logged as the m/z of the nearest target centroid, and Item2 is
                        // taken as its intensity.
                        var resultMz = peakMonitorData.NearestTargetCentroid;
                        _logger.WriteComment("-[resultMz]" + resultMz.Item1);
                        runupGrvsResult = resultMz.Item2;
                        _logger.WriteComment("[centroidIntensity]" + runupGrvsResult);
                    }

					// 飽和している場合は、検出器印加電圧量を下げる
					if (IsSaturated(peakMonitorData))
					{
                        // Saturation is tested before the window, so a saturated peak lowers the
                        // voltage by 0.1 kV even if its centroid intensity lies inside the window.
                        _logger.WriteComment("-[Peak Saturated][Intensity]" + ((peakMonitorData != null) ? peakMonitorData.MaxPeakTopProfile.Item2 : 0));

                        //検出器印加電圧の値を更新、減算
                        detHV -= 0.1f;
                        CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(detHV), _logger);
                        _logger.WriteComment("-[Down DetectorHVkV 0.1]" + detHV);
                    }
					else if (runupGrvsResult > 0)
					{
						// 調整値取得
						var adjustmentValue = CalculateDetHvAdjustmentValue(runupGrvsResult);
						// Zero means the intensity lies within 200000 to 350000; break leaves the
						// do loop and moves on to the next polarity.
						if (0.0f == adjustmentValue)
						{
							// 終了
							_logger.WriteComment("-[Detect Centroid][End OK]");
							break;
						}

						_logger.WriteComment("-[Intensity OutOfRange]");
                        // For example, 150000 gives +0.05, so 1.20 becomes 1.25, while 400000
                        // gives -0.05.
                        _logger.WriteComment("-[DetectorHVkV]" + detHV + "+ " + adjustmentValue);

						// 検出器印加電圧の値を更新
						detHV += adjustmentValue;

						// 検出器印加電圧の調整値変更（上限値を超える場合は設定しない）
						if (DETECTOR_VOLTAGE_MAX_0_1KV >= detHV)
						{
							// Above 3.5 kV the value is not sent, and the bound check below then
							// ends the loop with an error.
							CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(detHV), _logger);
						}
					}
					else
					{
						_logger.WriteComment("-[Not Detect Centroid]");
						//待ち時間
						_logger.WriteComment("-[Wait 3sec]");
						// Waits 3 seconds before raising the voltage by 0.2 kV when no centroid
						// intensity was found.
						System.Threading.Thread.Sleep(3000);

						//検出器印加電圧の値を更新、加算
						detHV += 0.2f;

                        _logger.WriteComment("-[Up DetectorHVkV 0.2]" + detHV);

						// 検出器印加電圧の調整値変更（上限値を超える場合は設定しない）
						if (DETECTOR_VOLTAGE_MAX_0_1KV >= detHV)
						{
							CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(detHV), _logger);
						}
					}

                    ++trialCount;

                    // An out-of-range voltage and the attempt limit end with the same error code;
                    // both are checked on every pass.
                    var isNotEndOfLoop = false;
                    if(DETECTOR_VOLTAGE_MAX_0_1KV < detHV)
                    {
                        _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + "<" + detHV);
                        isNotEndOfLoop = true;
                    }
                    else if(DETECTOR_VOLTAGE_MIN_0_1KV > detHV)
                    {
                        _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MIN_0_1KV + ">" + detHV);
                        isNotEndOfLoop = true;
                    }
                    else
                    {
                        _logger.WriteComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + ">" + detHV);
                    }
                    // Compared after the increment with greater-than, so up to 41 trials run:
                    // after the 41st, trialCount is 41 and exceeds 40.
                    if (MAX_ATTEMPT_COUNT < trialCount)
                    {
                        _logger.WriteErrorComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + "<" + trialCount);
                        isNotEndOfLoop = true;
                    }
                    else
                    {
                        _logger.WriteComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + ">=" + trialCount);
                    }


                    if(isNotEndOfLoop)
					{
                        // Returning here skips the write-back below, so the common parameter keeps
                        // its earlier detector voltage.
                        return ErrorCodeDefinition.ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR;
                    }
				} while (true);
			}

			// Removes the offset added when detHV was initialised, so the stored value uses the
			// same basis as the value read at the start, while the device itself was driven with
			// the offset included.
			tP_CoMSCmm.InitialSetting.DetectorHVkV = detHV - _instrumentCommonFunctions.Detector_Adjust_Voltage;
			_commonParameter.SetCommonTuningParameter(tP_CoMSCmm);

			_logger.WriteComment("[DetHvAdjustment][End]");

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }
    }
}
