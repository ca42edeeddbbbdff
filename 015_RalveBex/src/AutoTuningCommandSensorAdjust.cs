/*
 * Runs the sensor-sensitivity step of auto tuning. It finds the real peak m/z near fixed targets,
 * sweeps the RF, DL/QABias and MPRF voltages with scan measurements, and writes the resulting
 * voltages into the positive and negative common voltage tables held by AutoTuningCommonParameter.
 * Execute calls AdjustLens and then AdjustRF. AdjustRF uses GetPeakMz10mu to locate each target,
 * the parameterised AdjustRF overload to take the median peak voltage of repeated scans, and the
 * Set/GetVoltageTableValue helpers to edit table entries by m/z. Instrument results pass through
 * CheckErrorAndAbort, and failed lookups or peak searches throw AutoTuningErrorExcepton.
 */
using Google.Protobuf.Collections;
using RalveBex.Device;
using Calvetix.Driver.CommunicationInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RalveBex.ErrorCodeDefinition;

namespace RalveBex
{
    /// <summary>
    /// センサー感度調整
    /// </summary>
    class AutoTuningCommandSensorAdjust : AutoTuningCommandBase, IDeviceControlCommand
    {
        /// <summary>
        /// LNSターゲットm/z10mu
        /// </summary>
        private readonly uint LENS_TARGET_MZ_10MU = MzConverter.From10000uTo10Mu(5643500);
        /// <summary>
        /// QARFターゲットm/z10mu
        /// </summary>
        private readonly uint QARF_TARGET_MZ_10MU = MzConverter.From10000uTo10Mu(2561500);
        /// <summary>
        /// MPRFターゲットm/z10mu
        /// </summary>
        private readonly uint MPRF_TARGET_MZ_10MU = MzConverter.From10000uTo10Mu(890500);

        /// <summary>
        /// 試行回数
        /// </summary>
        private readonly int NUMBER_OF_TRIALS = 3;
        /// <summary>
        /// DL開始V
        /// </summary>
        private readonly float DL_START_V = 40;
        /// <summary>
        /// DL終了V
        /// </summary>
        private readonly float DL_END_V = 100;
        /// <summary>
        /// DLステップV
        /// </summary>
        private readonly float DL_STEP_V = 5;
        /// <summary>
        /// QARF開始V
        /// </summary>
        private readonly float QARF_START_V = 30;
        /// <summary>
        /// QARF終了V
        /// </summary>
        private readonly float QARF_END_V = 130;
        /// <summary>
        /// QARFステップV
        /// </summary>
        private readonly float QARF_STEP_V = 10;
        /// <summary>
        /// MPRF開始V
        /// </summary>
        private readonly float MPRF_START_V;
        /// <summary>
        /// MPRF終了V
        /// </summary>
        private readonly float MPRF_END_V = 50;
        /// <summary>
        /// MPRFステップV
        /// </summary>
        private readonly float MPRF_STEP_V = 2;
        /// <summary>
        /// MZの比較時の差
        /// </summary>
        private readonly uint MZ_COMPARE_MARGIN_10MU = 200;
        /// <summary>
        /// スキャン速度
        /// </summary>
        private readonly uint SCAN_SPEED = 15;
        /// <summary>
        /// 回路のRFのAC-ON状態にする最大試行回数
        /// </summary>
        private readonly int MAX_ATTEMPT_COUNT = 20;
        /// <summary>
        ///装置共通処理
        /// </summary>
        private InstrumentCommonFunctions _instrumentCommonFunctions;
        /// <summary>
        /// ロガー
        /// </summary>
        private IAutoTuningLogger _logger;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cancelToken">キャンセル用トークン</param>
        /// <param name="commonParameter">自動チューニングで使用するパラメーター</param>
        /// <param name="instrumentCommonFunctions">装置共通処理</param>
        /// <param name="logger">自動チューニング用ロガー</param>
        public AutoTuningCommandSensorAdjust(CancellationToken cancelToken, AutoTuningCommonParameter commonParameter,
            InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger) : base(cancelToken, commonParameter)
        {
            // Every instrument call in this class goes through _instrumentCommonFunctions and
            // every log line through _logger; neither is checked for null here.
            _instrumentCommonFunctions = instrumentCommonFunctions;
            _logger = logger;
        }
        /// <summary>
        /// Used only by Execute and recreated at the start of each call, so logged times are
        /// measured from the start of the current run.
        /// </summary>
        System.Diagnostics.Stopwatch sw;
        TimeSpan ts;
        /// <summary>
        /// 自動チューニング処理を実行する
        /// </summary>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            //ログ記録
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[Step][AutoTuningCommandSensorAdjust]");
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[AutoTuningCommandSensorAdjust][Start]");
            ts = sw.Elapsed;
            // Only the Minutes and Seconds components are logged, so whole hours of elapsed time
            // do not appear.
            _logger.WriteComment("[Start]" + ts.Minutes + "分" + ts.Seconds + "秒");

            //LNSの調整処理定値
            AdjustLens();
            ts = sw.Elapsed;
            _logger.WriteComment("[EndLens]" + ts.Minutes + "分" + ts.Seconds + "秒");

            //取得した共通電圧テーブルを使用して自動チューニング処理を行う
            AdjustRF();
            ts = sw.Elapsed;
            _logger.WriteComment("[EndRF]" + ts.Minutes + "分" + ts.Seconds + "秒");

            //ログ記録
            _logger.WriteComment("[AutoTuningCommandSensorAdjust][End]");
            // Reached only if nothing above threw; the throws in GetPeakMz10mu and the
            // voltage-table helpers leave Execute before this line.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }
        /// <summary>
        /// LNSの調整処理を行う
        /// </summary>
        private void AdjustLens()
        {
            _logger.WriteComment("[AdjustLens][Start]");
            CommonParameter.GetCommonVoltageTable(true);
            CommonParameter.GetCommonVoltageTable(false);
        }

        /// <summary>
        /// RFの調整処理を行う
        /// </summary>
        private void AdjustRF()
        {
            //ログ記録
            _logger.WriteComment("[AdjustRF][Start]");

            // RF is tuned at the m/z of the strongest peak found within ±200 (10mu) of the QARF
            // target, not at the constant itself; SetVoltageTableValue later matches that m/z to a
            // table entry within ±MZ_COMPARE_MARGIN_10MU.
            uint targetMz10mu = GetPeakMz10mu(QARF_TARGET_MZ_10MU);
            _logger.WriteComment("-[QARFtargetMz10mu]" + targetMz10mu);

            //RFの調整処理
            AdjustRF(CoMSVoltageID.RF, targetMz10mu, QARF_START_V, QARF_END_V, QARF_STEP_V);

            //共通パラメータから共通電圧テーブルを取得する
            var voltageTable = CommonParameter.GetCommonVoltageTable(true);
            //MPRFの逆ピーク検出のため最大電圧に設定
            SetVoltageTableValue(voltageTable, CoMSVoltageID.RF, MzConverter.From10000uTo10Mu(890500), 130f);
            // DL and QABias are kept equal here, and are set equal again after the DL sweep below.
            var qAbias = 60f;
            //DLとQAバイアス設定
            SetVoltageTableValue(voltageTable, CoMSVoltageID.DL, qAbias);
            SetVoltageTableValue(voltageTable, CoMSVoltageID.QABias, qAbias);

            //共通電圧テーブルをセットする
            _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
            // This table is sent to the instrument but never passed to SetCommonVoltageTable, so
            // the stored common tables do not receive these RF, DL and QABias overrides; the MPRF
            // AdjustRF call below starts from the stored tables.
            CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(true, voltageTable));
            _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");


            // The MPRF target peak is searched with the voltages just sent to the instrument in
            // effect.
            targetMz10mu = GetPeakMz10mu(MPRF_TARGET_MZ_10MU);
            _logger.WriteComment("-[MPRFtargetMz10mu]" + targetMz10mu);
            // This changes only the local table, which reaches the instrument again only after the
            // DL sweep.
            SetVoltageTableValue(voltageTable, CoMSVoltageID.QABias, DL_START_V);
            _logger.WriteComment("-[DoScanMeasurement][DL/QABias][Start]");
            // The DL sweep runs at the MPRF peak m/z and passes QABias as an extra voltage id; its
            // intensities are indexed in step order.
            var measureResult = _instrumentCommonFunctions.DoScanMeasurement(_cancelToken, _ChangeManualTuningStateNotify
                , SCAN_SPEED, CoMSVoltageID.DL, true, DL_START_V, DL_END_V, DL_STEP_V, targetMz10mu, CoMSVoltageID.QABias);
            CheckErrorAndAbort(measureResult.Item1);

            for (int i = 0; i < measureResult.Item2.DataList.Count; i++)
            {
                _logger.WriteComment("-[intensities]" + measureResult.Item2.DataList[i]);
            }
            _logger.WriteComment("-[DoScanMeasurement][DL/QABias][End]");

            // Intensity index i maps back to DL_START_V + DL_STEP_V × i, e.g. a maximum at index 4
            // gives 40 + 5 × 4 = 60 V.
            var dlVoltage = GetPeakVoltage(measureResult.Item2.DataList, DL_START_V, DL_STEP_V);
            _logger.WriteComment("-[InSourceCID][dlVoltage]" + dlVoltage);

            //電圧設定
            SetVoltageTableValue(voltageTable, CoMSVoltageID.DL, dlVoltage);
            // Both DL and QABias take the peak DL voltage, and the table is sent before the MPRF
            // sweep so that the sweep runs with these values applied.
            SetVoltageTableValue(voltageTable, CoMSVoltageID.QABias, dlVoltage);

            //共通電圧テーブルをセットする
            _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
            CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(true, voltageTable));
            _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");

            // MPRF_START_V has no initializer, so this sweep starts at 0 V and runs to 50 V in 2 V
            // steps.
            AdjustRF(CoMSVoltageID.MPRF, targetMz10mu, MPRF_START_V, MPRF_END_V, MPRF_STEP_V);

            //ログ記録
            _logger.WriteComment("[AdjustRF][End]");
        }

        /// <summary>
        /// RFの調整処理を行う
        /// </summary>
        /// <param name="voltageId">CoMSVoltageID</param>
        /// <param name="targetMz10mu">ターゲットMZ</param>
        /// <param name="startV">開始電圧</param>
        /// <param name="endV">終了電圧</param>
        /// <param name="stepV">ステップ値</param>
        private void AdjustRF(CoMSVoltageID voltageId, uint targetMz10mu, float startV, float endV, float stepV)
        {
            // Scans the given voltage NUMBER_OF_TRIALS times at targetMz10mu and takes the median
            // peak voltage. It writes that median at the matching table entry, then rebuilds other
            // m/z points for RF or MPRF from fixed voltages and straight-line interpolation.
            // Finally it stores both polarity tables.
            _logger.WriteComment("[AdjustRF][" + voltageId + "][Start]");
            //共通パラメータから共通電圧テーブル(ポジティブ)/共通電圧テーブル(ネガティブ)をそれぞれ取得する

            //Positive Negative 同じ設定値で管理するため適当でOK
            var tablePositive = CommonParameter.GetCommonVoltageTable(true);
            // Both tables receive identical values below, and the edits reach CommonParameter only
            // through the SetCommonVoltageTable calls at the end.
            var tableNegative = CommonParameter.GetCommonVoltageTable(false);

            // Holds one peak voltage per trial and is sorted before the median is read.
            List<float> candidateV = new List<float>();
            //変更する引数のスキャン電圧を開始電圧にする
            float medianV = startV;

            //試行回数3回で値を格納
            for (int i = 0; i < NUMBER_OF_TRIALS; i++)
            {
                _logger.WriteComment("-[DoScanMeasurement][Start]" + targetMz10mu);
                _logger.WriteComment("-[startVoltage]" + startV);
                _logger.WriteComment("-[endVoltage]" + endV);
                _logger.WriteComment("-[stepVoltage]" + stepV);
                //スキャン計測
                var measureResult = _instrumentCommonFunctions.DoScanMeasurement(_cancelToken, _ChangeManualTuningStateNotify
                    , SCAN_SPEED, voltageId, true, startV, endV, stepV, targetMz10mu);
                CheckErrorAndAbort(measureResult.Item1);

                for (int a = 0; a < measureResult.Item2.DataList.Count; a++)
                {
                    _logger.WriteComment("-[intensities]" + measureResult.Item2.DataList[a]);
                }
                _logger.WriteComment("-[DoScanMeasurement][End]" + targetMz10mu);
                //スキャン結果からピークの電圧を取得する
                candidateV.Add(GetPeakVoltage(measureResult.Item2.DataList, startV, stepV));
                // Each trial appends one value, so after the loop the list holds exactly
                // NUMBER_OF_TRIALS entries.
                _logger.WriteComment("-[RF_V]" + candidateV.Last());

            }

            // Sorting lets the median be read by index; NUMBER_OF_TRIALS is 3, so the odd branch
            // is taken, e.g. peaks 70, 60 and 80 V sort to 60, 70, 80 and give 70 V.
            candidateV.Sort();
            //中央値を求める
            //n=3
            if (NUMBER_OF_TRIALS % 2 == 1)
            {
                medianV = candidateV[(NUMBER_OF_TRIALS - 1) / 2];
            }
            //n=2
            else
            {
                // For an even trial count the two middle values are averaged, e.g. 60 and 70 V
                // give 65 V.
                medianV = (candidateV[NUMBER_OF_TRIALS / 2 - 1] + candidateV[NUMBER_OF_TRIALS / 2]) / 2;
            }

            //LRFでターゲットMZに最も近い電圧値をセットする
            SetVoltageTableValue(tablePositive, voltageId, targetMz10mu, medianV);
            // The median goes to the first entry within ±MZ_COMPARE_MARGIN_10MU of targetMz10mu in
            // each table; if no entry matches, SetVoltageTableValue throws AT_ERROR.
            SetVoltageTableValue(tableNegative, voltageId, targetMz10mu, medianV);

            _logger.WriteComment("-[Median RF_V]" + medianV);

            // For RF, entries at or above the 5643500 point get 130 V. The 890500 and 1681000
            // points lie on a line from 0 V at m/z 0 through the value at the 2561500 point. The
            // 3442000 point is interpolated between the 2561500 point and 130 V.
            if (CoMSVoltageID.RF == voltageId)
            {
                var firstMz2561500 = 0f;
                // This read needs an entry exactly at this m/z, unlike the ±margin match used for
                // writing, or AT_ERROR is thrown; it holds the median only if that entry was the
                // one matched above.
                var secondMz2561500 = GetVoltageTableValue(tablePositive, voltageId, MzConverter.From10000uTo10Mu(2561500));
                var firstMz5643500 = 130f;
                foreach (var mz in GetStdTable(tablePositive, voltageId).VoltageDependedMz.Mz10MuList)
                {
                    // mzが5643500以上
                    if (MzConverter.From10000uTo10Mu(5643500) <= mz)
                    {
                        medianV = firstMz5643500;
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    if (MzConverter.From10000uTo10Mu(890500) == mz || MzConverter.From10000uTo10Mu(1681000) == mz)
                    {
                        // Line through the origin: secondMz2561500 × mz / m(2561500), so if the
                        // 2561500 entry holds 80 V, a point whose converted m/z is half the
                        // converted 2561500 value gets 40 V.
                        medianV = firstMz2561500 + (secondMz2561500 - firstMz2561500) * mz / MzConverter.From10000uTo10Mu(2561500);
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    // Straight-line interpolation between the 2561500 point at secondMz2561500 and
                    // the 5643500 point at 130 V; the float factor comes first, so the division is
                    // done in float, not integer.
                    if (MzConverter.From10000uTo10Mu(3442000) == mz)
                    {
                        //(x−x1)/(x2−x1)=(y−y1)/(y2−y1)  x=3442000
                        medianV = secondMz2561500 + (firstMz5643500 - secondMz2561500) * (MzConverter.From10000uTo10Mu(3442000) - MzConverter.From10000uTo10Mu(2561500)) /
                            (MzConverter.From10000uTo10Mu(5643500) - MzConverter.From10000uTo10Mu(2561500));
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                }
            }
            else if (CoMSVoltageID.MPRF == voltageId)
            {
                // For MPRF, the value at the 890500 entry is the low anchor and is read by exact
                // m/z. Fixed 90, 150 and 200 V go to the 3442000 point, the 5643500 point and
                // every point at or above 8285000. The 1681000 and 2561500 points are interpolated
                // on the line from the 890500 value to 90 V.
                var firstMz890500 = GetVoltageTableValue(tablePositive, voltageId, MzConverter.From10000uTo10Mu(890500));
                var secondMz3442000 = 90f;
                var thirdMz5643500 = 150f;
                var fourthMz8285000 = 200f;
                foreach (var mz in GetStdTable(tablePositive, voltageId).VoltageDependedMz.Mz10MuList)
                {
                    if (MzConverter.From10000uTo10Mu(3442000) == mz)
                    {
                        medianV = secondMz3442000;
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    if (MzConverter.From10000uTo10Mu(5643500) == mz)
                    {
                        medianV = thirdMz5643500;
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    // The >= test gives 200 V to every entry from 8285000 upward, not only to one
                    // entry.
                    if (MzConverter.From10000uTo10Mu(8285000) <= mz)
                    {
                        medianV = fourthMz8285000;
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    if (MzConverter.From10000uTo10Mu(1681000) == mz)
                    {
                        // (x−x1)/(x2−x1)=(y−y1)/(y2−y1)  x=1681000
                        medianV = firstMz890500 + (secondMz3442000 - firstMz890500) * (MzConverter.From10000uTo10Mu(1681000) - MzConverter.From10000uTo10Mu(890500)) /
                            (MzConverter.From10000uTo10Mu(3442000) - MzConverter.From10000uTo10Mu(890500));
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                    // Same line as the 1681000 case evaluated at 2561500, e.g. with 40 V at 890500
                    // the result lies between 40 and 90 V in proportion to the m/z distance.
                    if (MzConverter.From10000uTo10Mu(2561500) == mz)
                    {
                        //(x−x1)/(x2−x1)=(y−y1)/(y2−y1)  x=2561500
                        medianV = firstMz890500 + (secondMz3442000 - firstMz890500) * (MzConverter.From10000uTo10Mu(2561500) - MzConverter.From10000uTo10Mu(890500)) /
                            (MzConverter.From10000uTo10Mu(3442000) - MzConverter.From10000uTo10Mu(890500));
                        _logger.WriteComment("-[SetVoltageTableValue][" + mz + "]" + medianV);
                        SetVoltageTableValue(tablePositive, voltageId, mz, medianV);
                        SetVoltageTableValue(tableNegative, voltageId, mz, medianV);
                    }
                }
            }
            else
            {
                // Any id other than RF or MPRF only logs an error; the median written above is
                // still stored below.
                _logger.WriteErrorComment("-[Unexpected ID]");
            }


            // Stores both edited tables, so the next GetCommonVoltageTable call returns the tuned
            // values.
            CommonParameter.SetCommonVoltageTable(true, tablePositive);
            CommonParameter.SetCommonVoltageTable(false, tableNegative);
            _logger.WriteComment("[AdjustRF][" + voltageId + "][End]");
        }

        /// <summary>
        /// ターゲットm/z付近の最大強度のピーク頂点m/zを取得する
        /// </summary>
        /// <returns>ピーク頂点m/z(10mu)</returns>
        private uint GetPeakMz10mu(uint targetMz10mu)
        {
            // The count is checked after each peak-monitor run, so the 21st run is performed and
            // then AutoTuningErrorExcepton is thrown.
            var count = 0;
            _logger.WriteComment("[GetPeakMz10mu][Start]" + targetMz10mu);

            var tuningParam = CommonParameter.GetCommonTuningParameter();
            var detectorHV = tuningParam.InitialSetting.DetectorHVkV;
            PeakMonitorCondition peakMonitorCondition = new PeakMonitorCondition();
            // The search window is targetMz10mu ± 200 (10mu), e.g. a target of 100000 searches
            // 99800 to 100200.
            var targetMargin = 200u;//instrumentCommonFunctionsと値をあわせている
            //ピークモニタ設定
            peakMonitorCondition.SetWideCondition(true, SCAN_SPEED, targetMz10mu - targetMargin, targetMz10mu + targetMargin);
            _logger.WriteComment("-[SetWideCondition][ScanSpeed]15");
            _logger.WriteComment("-[SetWideCondition][StartMz]" + (targetMz10mu - targetMargin));
            _logger.WriteComment("-[SetWideCondition][EndMz]" + (targetMz10mu + targetMargin));
            //ピークが検出できるまでループ
            while (detectorHV > 0)
            {
                // The loop ends without a peak only when repeated saturation drives the detector
                // voltage to 0 kV or below, which leads to the throw after the loop.
                _logger.WriteComment("[DetectorHVkV]" + detectorHV);
                //チューニング実行中に手動でチューニングが実行された場合は処理を中断する
                CheckAbort();
                _logger.WriteComment("-[DoPeakMonitor][Start]");
                PeakMonitorDataWrapper peakMonitorResultData;
                CheckErrorAndAbort(_instrumentCommonFunctions.DoPeakMonitor(peakMonitorCondition, _ChangeManualTuningStateNotify,
                out peakMonitorResultData, _cancelToken, false, false));
                _logger.WriteComment("-[DoPeakMonitor][End]");
                _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorResultData));
                // PeakMonitor.Value receives every run's data, including saturated runs and runs
                // with no centroid.
                PeakMonitor.Value = peakMonitorResultData;
                //ピークモニタは、各Round毎の結果をそれぞれ保持できるが、センサー感度調整の場合は1Endのみの結果を使用できればよい
                var peakMonitorData = peakMonitorResultData.Data[0];
                _logger.WriteComment("-[peakMonitorData][Count]" + peakMonitorResultData.Data.Count);
                //試行回数をインクリメント
                count++;
                //リトライの回数超えたらエラー
                if (count > MAX_ATTEMPT_COUNT)
                {
                    _logger.WriteErrorComment("-[Over TrialCount]" + count + ">" + MAX_ATTEMPT_COUNT);
                    throw new AutoTuningErrorExcepton(ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR);
                }

                // Saturation is checked first, so a saturated run never returns a peak even if it
                // has centroids.
                if (peakMonitorData.IsAnyPointSaturated)
                {
                    _logger.WriteComment("-[peakMonitorData][IsAnyPointSaturated]");
                    //飽和している場合は検出器印加電圧を下げてピークモニタを実行する
                    detectorHV -= 0.1f;
                    // The lowered voltage is sent to the instrument and also written to the stored
                    // tuning parameter, so later steps read the reduced value; each saturated
                    // retry steps down another 0.1 kV.
                    CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(detectorHV), _logger);
                    _logger.WriteComment("-[Down DetectorHVkV 0.1]" + detectorHV);
                    tuningParam.InitialSetting.DetectorHVkV = detectorHV;
                    //更新した検出器印加電圧を設定
                    CommonParameter.SetCommonTuningParameter(tuningParam);
                }
                else if (!peakMonitorData.CentroidIntensityList.Any())
                {
                    _logger.WriteErrorComment("-[Not Detect Centroid]");
                    _logger.WriteComment("-[Wait 3sec]");
                    // With no centroid in the window, the loop waits 3 s and retries at the same
                    // detector voltage; this still counts toward MAX_ATTEMPT_COUNT.
                    System.Threading.Thread.Sleep(3000);
                }
                else
                {
                    _logger.WriteComment("[GetPeakMz10mu][End]" + targetMz10mu);
                    // Returns the m/z of the highest profile peak top, converted from 1u to 10mu;
                    // callers use it as the m/z they match table entries against.
                    return MzConverter.From1uTo10Mu(peakMonitorData.MaxPeakTopProfile.Item1);
                }
            }
            _logger.WriteErrorComment("[GetPeakMz10mu]-LAST");
            throw new AutoTuningErrorExcepton(ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR);
        }

        /// <summary>
        /// LNSの調整処理を行うの共通定数
        /// </summary>
        /// <param name="table">共通チューニングパラメータ</param>
        /// <param name="voltageId">CoMSVoltageID</param>
        /// <param name="valueV">設定値</param>
        private void SetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, float valueV)
        {
            // Sets the constant voltage and every m/z-dependent entry of the id to valueV, so the
            // constant value and the whole m/z curve agree.
            var formData = GetStdTable(table, voltageId);
            formData.ConstVoltageV = valueV;
            for (var i = 0; i < formData.VoltageDependedMz.ArraySize; i++)
            {
                formData.VoltageDependedMz.VoltageVList[i].FloatType = valueV;
            }
        }
        /// <summary>
        /// ターゲットのm/zにかかる共通定数をロジック
        /// </summary>
        /// <param name="table"></param>
        /// <param name="valueV"></param>
        private void SetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, uint mz10mu, float valueV)
        {
            // Writes only the first entry whose m/z lies within ±MZ_COMPARE_MARGIN_10MU of mz10mu
            // and returns; later entries in range stay unchanged. With no match it logs the table
            // and throws AT_ERROR.
            var voltageTable = GetStdTable(table, voltageId);

            //mz/10mu
            for (var i = 0; i < voltageTable.VoltageDependedMz.ArraySize; i++)
            {
                if (IsEqualMz(voltageTable.VoltageDependedMz.Mz10MuList[i], mz10mu))
                {
                    voltageTable.VoltageDependedMz.VoltageVList[i].FloatType = valueV;
                    return;
                }
            }
            _logger.WriteErrorComment("[SetVoltageTableValue]Not Find [voltageId]" + voltageId + " [mz10mu]" + mz10mu);
            _logger.WriteErrorComment(AutoTuningOutputLogger.GetMzScanOrConstVoltage(voltageTable));
            throw new AutoTuningErrorExcepton(ErrorCode.AT_ERROR);
        }

        /// <summary>
        /// ターゲットのm/zにかかる共通定数をロジック
        /// </summary>
        /// <param name="table"></param>
        /// <param name="valueV"></param>
        private float GetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, uint mz10mu)
        {
            // Unlike the setter, this lookup needs exact m/z equality, with no margin.
            var voltageTable = GetStdTable(table, voltageId);

            //mz/10mu
            for (var i = 0; i < voltageTable.VoltageDependedMz.ArraySize; i++)
            {
                if (voltageTable.VoltageDependedMz.Mz10MuList[i] == mz10mu)
                {
                    return voltageTable.VoltageDependedMz.VoltageVList[i].FloatType;
                }
            }
            _logger.WriteErrorComment("[GetVoltageTableValue]Not Find [voltageId]" + voltageId + " [mz10mu]" + mz10mu
                + "の±2.00の範囲に該当する電圧テーブルが存在しません");
            _logger.WriteErrorComment(AutoTuningOutputLogger.GetMzScanOrConstVoltage(voltageTable));
            throw new AutoTuningErrorExcepton(ErrorCode.AT_ERROR);
        }

        /// <summary>
        /// 標準テーブルを取得する
        /// </summary>
        /// <param name="table"></param>
        /// <param name="voltageId"></param>
        private MzScanOrConstVoltage GetStdTable(VoltageTable table, CoMSVoltageID voltageId)
        {
            // FirstOrDefault yields null when no entry carries voltageId; if several carry it, the
            // first one is returned.
            return table.MsVoltageTable.VoltageMzScanOrConstList.FirstOrDefault(x => x.Id == voltageId);
        }

        /// <summary>
        /// スキャン計測結果からピークの中央値を取得する
        /// </summary>
        private float GetPeakVoltage(RepeatedField<uint> intensities, float startV, float stepV)
        {
            //ピークの強度保持用の変数
            uint maxIntensity = 0;
            //連続した値の場合を考慮して、複数要素を持つ場合があるリスト
            var maxIntensityIndexList = new List<int>();

            // Every index holding the maximum is collected, whether contiguous or not, and the
            // middle one is used: [3, 9, 9, 9, 2] with startV 40 and stepV 5 gives indices 1–3,
            // picks index 2 and returns 50 V; with an even tie count, Count/2 picks the upper
            // middle.
            for (var i = 0; i < intensities.Count; i++)
            {
                //強度が最大の値を更新する場合
                if (intensities[i] > maxIntensity)
                {
                    //リストをクリアして新しく取得した値を設定する
                    maxIntensityIndexList.Clear();
                    maxIntensityIndexList.Add(i);
                    maxIntensity = intensities[i];
                }
                //取得した値が最大値と等しい場合
                else if (intensities[i] == maxIntensity)
                {
                    //リストに追加する
                    maxIntensityIndexList.Add(i);
                }
            }
            // maxIntensity starts at 0, so an all-zero list ties at every index and returns the
            // middle voltage; 0 comes back only for an empty list.
            if (!maxIntensityIndexList.Any())
            {
                return 0;
            }
            return startV + stepV * maxIntensityIndexList[maxIntensityIndexList.Count / 2];
        }

        /// <summary>
        /// mz1とmz2が等しいか判定する
        /// </summary>
        /// <param name="mz10mu1">mz1</param>
        /// <param name="mz10mu2">mz2</param>
        /// <returns>等しいか判定結果</returns>
        private bool IsEqualMz(uint mz10mu1, uint mz10mu2)
        {
            // Inclusive window on unsigned values: with mz10mu2 = 10000 and a margin of 200, any
            // mz10mu1 from 9800 to 10200 counts as equal.
            return mz10mu2 - MZ_COMPARE_MARGIN_10MU <= mz10mu1 &&
                mz10mu1 <= mz10mu2 + MZ_COMPARE_MARGIN_10MU;
        }

        /// <summary>
        /// チューニング実行中に手動でチューニングが実行された場合は処理を中断し
        /// エラーが検出された場合は処理を中断して、自動チューニングをエラー終了する
        /// </summary>
        /// <param name="errorCode">装置から受け取ったエラーコード</param>
        private void CheckErrorAndAbort(ErrorCode errorCode)
        {
            //チューニング実行中に手動でチューニングが実行された場合は処理を中断する
            CheckAbort();
            //エラーが検出された場合は処理を中断して、自動チューニングをエラー終了する
            CheckError(errorCode, _logger);
        }
    }
}
