/*
 * Runs the first adjustment of an auto-tuning sequence. It reads the instrument's voltage tables
 * and tuning parameters, then refreshes the parameter snapshot from the live instrument status. It
 * resets the table sections named by the requested tuning items, then searches for a detector
 * voltage and resolution offset that give an acceptable peak. Execute drives a fixed order of
 * steps, and the table objects fetched at its start are edited in place by InitVoltageTable and
 * InitialAdjustment before being stored into CommonParameter. The search runs two measurement
 * loops, near 1004.6 and then near 256.15, which share the trial detector voltage, the offset and
 * the upper-limit flag. The final offset is written to every m/z entry of the matching scan speed
 * in both polarity tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RalveBex.Device;
using System.Linq;
using System.Threading;

namespace RalveBex
{
    /// <summary xml:lang="ja">
    /// 初回アジャストコマンド
    /// </summary>
    internal class AutoTuningCommandInitialAdjust : AutoTuningCommandBase, IDeviceControlCommand
    {
        #region private
        /// <summary>
        /// Every instrument call here goes through this object: table and parameter reads, table
        /// loading, peak monitoring and detector voltage writes.
        /// </summary>
        private InstrumentCommonFunctions _instrumentCommonFunctions;   //!< 装置共通機能

        /// <summary>
        /// Requested tuning items; Execute hands them to InitVoltageTable, which uses them to
        /// decide which table sections are refilled from the initial table.
        /// </summary>
        private TuningRequestItem _requestItem;

        /// <summary>
        /// Receives every progress and error line; the adjustment loops report their decisions only
        /// through it.
        /// </summary>
        private IAutoTuningLogger _logger;

        /// <summary>
        /// Written into the initial settings by InitVoltageTable when the detector operation time
        /// counter is lower than the value recorded in non-volatile memory; it then becomes the
        /// starting voltage of the search.
        /// </summary>
        private readonly float DETECTOR_VOLTAGE_DEFAULT_KV = 1.15f;

        /// <summary>
        /// Created and started at the top of Execute; InitialAdjustment reads it for its timing log
        /// lines, so it depends on Execute having run first.
        /// </summary>
        private Stopwatch sw;

        /// <summary>
        /// Last elapsed time read from sw, refreshed just before each timing log line.
        /// </summary>
        private TimeSpan ts;

        /// <summary>
        /// Span above the starting detector voltage at which a search with no centroid stops
        /// raising voltage and resets; e.g. a start of 1.15 means the reset comes once the trial
        /// value reaches about 2.15.
        /// </summary>
        private readonly float DETECTOR_VOLTAGE_X1_KV = 1.0f;

        /// <summary>
        /// Each adjustment loop fails once its trial counter exceeds this; because the check
        /// follows the increment, up to 41 measurements run per loop.
        /// </summary>
        private readonly int MAX_ATTEMPT_COUNT = 40;

        /// <summary>
        /// Lower end of the accepted width band; a half-width from 0.4 to 1.0, both ends included,
        /// is accepted in both loops.
        /// </summary>
        private readonly double LOWERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH = 0.4;

        /// <summary>
        /// Upper end of that band; wider peaks fall to the branch that raises the resolution
        /// offset.
        /// </summary>
        private readonly double UPPERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH = 1.0;

        /// <summary>
        /// Widths at or below this count as narrow, but the band test runs first, so 0.4 itself is
        /// accepted and only widths above 0 and below 0.4 reach the narrow branch.
        /// </summary>
        private readonly double FWHM_THRESHOLD = 0.4;

        /// <summary>
        /// Tolerance used by IsEqualMz: two values within 200 of each other count as the same m/z.
        /// </summary>
        private readonly uint MZ_COMPARE_MARGIN_10MU = 200;
        #endregion private

        #region public
        /// <summary>
        /// 目標質量分析電圧最大
        /// </summary>
        public static readonly float TargetMainProbeHvPosi = 2.0f;

        /// <summary>
        /// 目標質量分析電圧最小
        /// </summary>
        public static readonly float TargetMainProbeHvNega = -1.0f;
        #endregion public

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cancelToken">外部からのキャンセル通知</param>
        /// <param name="requestItem">チューニング要求項目</param>
        /// <param name="commonParameter">共通パラメータ</param>
        /// <param name="instrumentCommonFunctions">装置共通機能</param>
        public AutoTuningCommandInitialAdjust(CancellationToken cancelToken, TuningRequestItem requestItem, AutoTuningCommonParameter commonParameter, InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger) : base(cancelToken, commonParameter)
        {
            // Only stores the collaborators; nothing is read from the instrument until Execute
            // runs.
            _requestItem = requestItem;
            _instrumentCommonFunctions = instrumentCommonFunctions;
            _logger = logger;
        }

        /// <summary>
        /// 初回アジャストを実行する
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // The stopwatch is shared with InitialAdjustment through the sw field, so it has to be
            // created here before that method runs.
            sw = new Stopwatch();
            sw.Start();
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[Step][AutoTuningCommandInitialAdjust]");
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[AutoTuningCommandInitialAdjust][Start]");

            ts = sw.Elapsed;
            _logger.WriteComment("[Start]" + ts.Minutes + "分" + ts.Seconds + "秒");
            // 電圧テーブル取得
            var voltageTableSetList = _instrumentCommonFunctions.InitializeVoltageTable(false);
            // Tables are fetched with isInitial false; these objects become the working copies
            // that later steps edit and finally store.
            CheckError(voltageTableSetList.Item1, _logger);

            // Item2 holds both polarity tables; the same objects are passed to InitVoltageTable
            // and InitialAdjustment, which change them in place.
            var voltageTableList = voltageTableSetList.Item2;
            _logger.WriteComment(AutoTuningOutputLogger.GetVoltageTable(voltageTableList.TablePositive, isPosi: true));
            _logger.WriteComment(AutoTuningOutputLogger.GetVoltageTable(voltageTableList.TableNegative, isPosi: false));

            // チューニングパラメータ取得
            ErrorCodeDefinition.ErrorCode errorCode;
            // Returns an error code plus the parameter object; the object is then refreshed,
            // edited by the later steps and stored at the end.
            var getTuningParamReturn = _instrumentCommonFunctions.GetTuningParameter();
            errorCode = getTuningParamReturn.Item1;
            var tuningParam = getTuningParamReturn.Item2;
            CheckError(errorCode, _logger);
            // Cancellation is checked between steps, so an abort request stops the sequence before
            // the next instrument operation starts.
            CheckAbort();

            _logger.WriteComment(AutoTuningOutputLogger.GetTuningSettingParameter_CoMS(tuningParam.InitialSetting));

            // 初期値送信
            errorCode = SetTuningParameter(tuningParam);
            // SetTuningParameter reports SUCCEED on its only path, so this check passes as long as
            // it returns.
            CheckError(errorCode, _logger);
            CheckAbort();

            _logger.WriteComment(AutoTuningOutputLogger.GetTuningMonitorParameter_CoMS(tuningParam.Monitor));
            ts = sw.Elapsed;
            _logger.WriteComment("[Prepare]" + ts.Minutes + "分" + ts.Seconds + "秒");

            // Has to follow SetTuningParameter and precede InitialAdjustment: it may reset the
            // detector voltage in tuningParam, and it edits the tables that the adjustment loops
            // then load onto the instrument.
            errorCode = InitVoltageTable(_requestItem, tuningParam, voltageTableList);
            CheckError(errorCode, _logger);
            CheckAbort();

            //初回質量校正
            errorCode = InitialAdjustment(tuningParam, voltageTableList.TablePositive, voltageTableList.TableNegative);
            // A failed search returns TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR, which is handed to
            // CheckError here like every other step result.
            CheckError(errorCode, _logger);
            CheckAbort();

            // 電圧テーブルと現在パラメータを記憶
            CommonParameter.SetCommonTuningParameter(tuningParam);
            // Stored only after the adjustment succeeds, so later steps see the detector voltage
            // and resolution offsets found above.
            CommonParameter.SetCommonVoltageTable(isPositive: true, voltageTable: voltageTableList.TablePositive);
            CommonParameter.SetCommonVoltageTable(isPositive: false, voltageTable: voltageTableList.TableNegative);

            ts = sw.Elapsed;
            _logger.WriteComment("[End]" + ts.Minutes + "分" + ts.Seconds + "秒");

            _logger.WriteComment("[AutoTuningCommandInitialAdjust][End]");


            // The only return in Execute; every failure is routed through CheckError or CheckAbort
            // before this point.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Copies one instrument status read into the parameter object: target values go into
        /// InitialSetting and monitor readings into Monitor, so the logged initial settings match
        /// what the instrument is currently set to.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode SetTuningParameter(TuningParameter_CoMS tuningParam)
        {
            var ist = _instrumentCommonFunctions.GetInstrumentStatus();
            tuningParam.InitialSetting.HeatingGasHeaterTemperatureC = ist.HeatingGasTemperature.TargetTemperatureC;
            tuningParam.InitialSetting.DlHeaterTemperatureC = ist.DLTemperature.TargetTemperatureC;
            tuningParam.InitialSetting.NebulizingGasFlowLpermin = ist.NebulizingGas.TargetFlowLpermin;
            tuningParam.InitialSetting.DryingGasFlowLpermin = ist.DryingGas.TargetFlowLpermin;
            tuningParam.InitialSetting.HeatingGasFlowLpermin = ist.HeatingGas.TargetFlowLpermin;
            tuningParam.InitialSetting.Q1RFCTemperatureC = ist.Q1RFCTemperature.TargetTemperatureC;

            tuningParam.Monitor.HeatingGasHeaterTemperatureC = ist.HeatingGasTemperature.MonitorTemperatureC;
            tuningParam.Monitor.DlHeaterTemperatureC = ist.DLTemperature.MonitorTemperatureC;
            tuningParam.Monitor.NebulizingGasFlowLpermin = ist.NebulizingGas.MonitorFlowLpermin;
            tuningParam.Monitor.DryingGasFlowLpermin = ist.DryingGas.MonitorFlowLpermin;
            tuningParam.Monitor.HeatingGasFlowLpermin = ist.HeatingGas.MonitorFlowLpermin;
            tuningParam.Monitor.Q1RFCTemperatureC = ist.Q1RFCTemperature.MonitorTemperatureC;
            tuningParam.Monitor.MainProbeVoltageKV = ist.Interface.MonitorProbeHVKV;
            tuningParam.Monitor.MainProbeCurrentUA = ist.Interface.MonitorProbeCurrentuA;
            tuningParam.Monitor.PiraniGaugePressurePa = ist.Vacuum.PiraniGauge.PressurePa;
            tuningParam.Monitor.IonGaugePressurePa = ist.Vacuum.IonGauge.PressurePa;
            // The RF frequency and resistance entries of Monitor are filled from target fields of
            // the status, not from monitor readings.
            tuningParam.Monitor.QpRFFrequencyMHz = ist.Q1RF.TargetRFFrequencyMHz;
            tuningParam.Monitor.QarrayRFFrequencyMHz = ist.Qarray.TargetRFFrequencyMHz;
            tuningParam.Monitor.MultipoleRFFrequencyMHz = ist.Multipole.TargetRFFrequencyMHz;
            tuningParam.Monitor.ResistanceGainDigit = ist.Q1RF.TargetResistanceGainDigit;
            tuningParam.Monitor.ResistanceMzDigit = ist.Q1RF.TargetResistanceMzDigit;
            tuningParam.Monitor.ResistanceGainCoarseDigit = ist.Q1RF.TargetResistanceGainCoarseDigit;
            tuningParam.Monitor.ResistanceCoarseMzDigit = ist.Q1RF.TargetResistanceMzCoarseDigit;


            // No call in this method reports an error code, so the result is SUCCEED on every
            // path.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Prepares the working tables and parameters for the search. It re-initialises tuning
        /// parameters on the instrument, may reset the detector voltage, and fixes the main probe
        /// voltage. For each requested tuning item it refills the matching table section from a
        /// freshly fetched initial table. The tables passed in are edited in place; the initial
        /// table is only read from.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InitVoltageTable(TuningRequestItem requestItem, TuningParameter_CoMS tuningParam, VoltageTableSetList voltageTableSetList)
        {
            _logger.WriteComment("[InitTuningParameter][Start]");
            // The initialisation result is checked before any tuning value is read back.
            CheckError(_instrumentCommonFunctions.InitializeTuningParameter(), _logger);

            var getTuningParamReturn = _instrumentCommonFunctions.GetTuningParameter();
            // Only the error code of this read is inspected; the values edited below belong to the
            // tuningParam passed in.
            CheckError(getTuningParamReturn.Item1, _logger);

            var det = GetDetHVOperationTimeMin();
            var prev = GetPreviousDetHVOperationTimeMin();
            // Example: a current counter of 120 against a recorded 5000 resets the voltage to
            // 1.15. If the non-volatile read failed, prev is 0, and since the counters are
            // unsigned no reset can happen.
            if (det < prev)
            {
                tuningParam.InitialSetting.DetectorHVkV = DETECTOR_VOLTAGE_DEFAULT_KV;
            }

            // 電圧テーブル取得
            var voltageTableList = _instrumentCommonFunctions.InitializeVoltageTable(isInitial: true);
            CheckError(voltageTableList.Item1, _logger);

            // The main probe HV is set to the fixed targets, 2.0 for positive and -1.0 for
            // negative, whatever items were requested.
            voltageTableSetList.TablePositive.MsVoltageTable.SetConstVoltage(CoMSVoltageID.MainProbeHV, AutoTuningCommandInitialAdjust.TargetMainProbeHvPosi);
            voltageTableSetList.TableNegative.MsVoltageTable.SetConstVoltage(CoMSVoltageID.MainProbeHV, AutoTuningCommandInitialAdjust.TargetMainProbeHvNega);

            var itemList = requestItem.GetItemList();
            // Each requested item is handled on its own, so several sections can be reset in one
            // run; an item that is not requested leaves its section as read.
            if (itemList.Contains(TuningItem.SensorAdjust))
            {
                _logger.WriteComment("-[Request TuningItem.SensorAdjust]");
                _logger.WriteComment("-[Clear VoltageMzAndSpeedScanList]");
                // The working scan list of each polarity is emptied and refilled from the initial
                // table's list.
                voltageTableSetList.TablePositive.MsVoltageTable.VoltageMzAndSpeedScanList.Clear();
                voltageTableSetList.TablePositive.MsVoltageTable.VoltageMzAndSpeedScanList.Add(voltageTableList.Item2.TablePositive.MsVoltageTable.VoltageMzAndSpeedScanList);
                voltageTableSetList.TableNegative.MsVoltageTable.VoltageMzAndSpeedScanList.Clear();
                voltageTableSetList.TableNegative.MsVoltageTable.VoltageMzAndSpeedScanList.Add(voltageTableList.Item2.TableNegative.MsVoltageTable.VoltageMzAndSpeedScanList);
                _logger.WriteComment(AutoTuningOutputLogger.GetVoltageMzScanOrConstList(voltageTableSetList.TablePositive.MsVoltageTable));
                _logger.WriteComment(AutoTuningOutputLogger.GetVoltageMzScanOrConstList(voltageTableSetList.TableNegative.MsVoltageTable));
                _logger.WriteComment(AutoTuningOutputLogger.GetVoltageMzAndSpeedScanList(voltageTableSetList.TablePositive.MsVoltageTable));
                _logger.WriteComment(AutoTuningOutputLogger.GetVoltageMzAndSpeedScanList(voltageTableSetList.TableNegative.MsVoltageTable));
            }
            if (itemList.Contains(TuningItem.ResolutionAdjust))
            {
                _logger.WriteComment("-[Request TuningItem.ResolutionAdjust]");
                // Only done when the initial table has at least one unit, because its first unit
                // is the template for every slot.
                if (voltageTableList.Item2.TablePositive.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count > 0)
                {
                    _logger.WriteComment("-[Clear CalibrationTable.ResolutionTableUnitList(Positive)]");
                    // The count is taken before Clear so the working list keeps its length; e.g. 3
                    // units become 3 clones of the initial table's first unit. An empty working
                    // list stays empty.
                    var resListCount = voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count;
                    voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Clear();
                    for (int i = 0; i < resListCount; i++)
                    {
                        // Every slot is filled from index 0 of the initial list, not from the
                        // matching index.
                        voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Add(voltageTableList.Item2.TablePositive.MsVoltageTable.CalibrationTable.ResolutionTableUnitList[0].Clone());
                    }
                    _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable, isPosi: true));
                }

                // The negative table follows the same rule on its own, so one polarity can be
                // reset while the other is skipped.
                if (voltageTableList.Item2.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count > 0)
                {
                    _logger.WriteComment("-[Clear CalibrationTable.ResolutionTableUnitList(Negative)]");
                    var resListCount = voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count;
                    voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Clear();
                    for (int i = 0; i < resListCount; i++)
                    {
                        voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Add(voltageTableList.Item2.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList[0].Clone());
                    }
                    _logger.WriteComment(AutoTuningOutputLogger.GetResolutionTableUnitList(voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable, isPosi: false));
                }
            }
            // RF tables are reset the same way as resolution units: the working count is kept and
            // each slot is taken from the initial table's first entry.
            if (itemList.Contains(TuningItem.Mzcalibration))
            {
                _logger.WriteComment("-[Request TuningItem.Mzcalibration]");
                if (voltageTableList.Item2.TablePositive.MsVoltageTable.CalibrationTable.RfTableList.Count > 0)
                {
                    _logger.WriteComment("-[Clear CalibrationTable.RfTableList(Positive)]");
                    var rfListCount = voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.RfTableList.Count;
                    voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.RfTableList.Clear();
                    for (int i = 0; i < rfListCount; i++)
                    {
                        voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable.RfTableList.Add(voltageTableList.Item2.TablePositive.MsVoltageTable.CalibrationTable.RfTableList[0].Clone());
                    }
                    _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(voltageTableSetList.TablePositive.MsVoltageTable.CalibrationTable, isPosi: true));

                }
                if (voltageTableList.Item2.TableNegative.MsVoltageTable.CalibrationTable.RfTableList.Count > 0)
                {
                    _logger.WriteComment("-[Clear CalibrationTable.RfTableList(Negative)]");
                    var rfListCount = voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.RfTableList.Count;
                    voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.RfTableList.Clear();
                    for (int i = 0; i < rfListCount; i++)
                    {
                        voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable.RfTableList.Add(voltageTableList.Item2.TableNegative.MsVoltageTable.CalibrationTable.RfTableList[0].Clone());
                    }
                    _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(voltageTableSetList.TableNegative.MsVoltageTable.CalibrationTable, isPosi: false));
                }
            }

            _logger.WriteComment("[InitTuningParameter][End]");


            // Failures above go through CheckError; reaching here yields SUCCEED.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary xml:lang="ja">
        /// 初回アジャストを行う
        /// </summary>
        /// <returns>エラーコード</returns>
        private ErrorCodeDefinition.ErrorCode InitialAdjustment(TuningParameter_CoMS tuningParam, VoltageTable voltageTablePosi, VoltageTable voltageTableNega)
        {
            // Searches near 1004.6 for a detector voltage and resolution offset, then near 256.15
            // for an offset alone. Each loop repeats measure-then-adjust until the peak is
            // accepted or a limit check fails. Only the positive table is measured; its final
            // offset is then copied into both tables.
            _logger.WriteComment("[InitialAdjustment][Start]");

            // Starting voltage of the search: the first-upper-limit reset returns to it, and
            // reaching it plus DETECTOR_VOLTAGE_X1_KV triggers that reset.
            var initDetectorHVkV = tuningParam.InitialSetting.DetectorHVkV;
            //試行中の、DetectorVoltageを記憶
            var trialDetectorVoltagekV = initDetectorHVkV;
            // Scan speed for every measurement, and the key for choosing which resolution entries
            // are updated at the end.
            uint adjScanSpeed = 125;
            PeakMonitorCondition adjPMCondition = new PeakMonitorCondition();
            //アジャスト質量(10u)
            List<uint> adjMass10uList = new List<uint> { MzConverter.From10000uTo10Mu(10046000) , MzConverter.From10000uTo10Mu(2561500) };// 1004.6, 256.15
            //アジャストピークのマージン
            uint adjMarginMass10u = 300;
            // The starting offset is the positive table's current value at the first target mass;
            // every later step adjusts this local copy and writes it back.
            uint initialResolutionDA = voltageTablePosi.MsVoltageTable.CalibrationTable.GetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[0]);
            // The measurement window is the target plus or minus adjMarginMass10u, in the same
            // units as the mass list.
            adjPMCondition.SetWideCondition(isPositive: true, scanSpeed: adjScanSpeed, startMz10Mu: adjMass10uList[0] - adjMarginMass10u, endMz10Mu: adjMass10uList[0] + adjMarginMass10u);

            _logger.WriteComment("[initDetectorHVkV]" + initDetectorHVkV);
            _logger.WriteComment("[targetMass10u]" + adjMass10uList[0]);
            _logger.WriteComment("[marginMass10u]" + adjMarginMass10u);
            _logger.WriteComment("[ResolutionDA.offset]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
            _logger.WriteComment("[peakMonitorCondition.SetWideCondition][ScanSpeed]" + adjScanSpeed + ",[StartMass]" + (adjMass10uList[0] - adjMarginMass10u) + ",[EndMass]" + (adjMass10uList[0] + adjMarginMass10u));


            // Shared by both loops but reset to 0 before the second one.
            var trialCount = 0;

            // Once the first reset sets it, it stays true for the rest of both loops, so every
            // later miss takes the raise-voltage-and-lower-offset path.
            var isUpperLimit = false;
            do
            {
                ts = sw.Elapsed;

                _logger.WriteComment("[Start564]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("[trialCount]" + (trialCount + 1));

                CheckAbort();

                //positiveモードに設定 返り値は[成功](0)のみ
                _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                // The table is reloaded on every trial, so offset changes made at the end of the
                // previous trial take effect in this measurement.
                CheckError(_instrumentCommonFunctions.SetAcquisitionVoltageTable(
                                                                      isPositive: true,
                                                                      table: voltageTablePosi), _logger);
                _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");
                _logger.WriteComment("-[DoPeakMonitor][Start]");
                // Runs with the cancel token and the state notification handler; the measured data
                // comes back through the out variable.
                CheckError(_instrumentCommonFunctions.DoPeakMonitor(peakMonitorCondition: adjPMCondition,
                                                                      changeManualTuningStateNotifyEvent: _ChangeManualTuningStateNotify,
                                                                      monitorData: out PeakMonitorDataWrapper peakMonitorData,
                                                                      cancelToken: _cancelToken), _logger);
                _logger.WriteComment("-[DoPeakMonitor][End]");
                _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorData));

                // The latest measurement is stored on PeakMonitor on every trial.
                PeakMonitor.Value = peakMonitorData;

                CheckAbort();
                _logger.WriteComment("-[peakMonitorData][Count]" + peakMonitorData.Data.Count);

                // Both stay 0 when there is no data or no centroid, which sends the trial to the
                // no-centroid branch unless saturation is reported.
                double peakHalfWidth = 0.0;
                uint centroidIntensity = 0;

                // Only the first data set is examined; an empty result gives null.
                var data = peakMonitorData.Data.Count > 0 ? peakMonitorData.Data[0] : null;
                if (data != null)
                {
                    // Picks the most intense centroid near the target mass; -1 means none
                    // qualified.
                    var centroidIdx = _instrumentCommonFunctions.GetPeakMonitorMaxIntensityCentroidIndex(data, adjMass10uList[0]);
                    if (centroidIdx == -1)
                    {
                        _logger.WriteErrorComment("±2.0の範囲内にセントロイドが見つからない");
                    }

                    else
                    {

                        var resultMz = data.CentroidMzList_u[centroidIdx];
                        _logger.WriteComment("-[resultMz]" + resultMz);
                        peakHalfWidth = data.FullWidthAtHalfMaximum[centroidIdx].fullWidth;
                        centroidIntensity = data.CentroidIntensityList[centroidIdx];
                        _logger.WriteComment("-[peakHalfWidth]" + peakHalfWidth + ",[centroidIntensity]" + centroidIntensity);

                    }
                }

                // Saturation comes before every width test: the detector voltage drops by 0.1 and
                // nothing else changes in this trial.
                if (IsSaturated(data))
                {
                    _logger.WriteComment("-[Peak Saturated][Intensity]" + ((data == null) ? 0 : data.MaxPeakTopProfile.Item2));
                    // Detector⊿
                    trialDetectorVoltagekV -= 0.1f;
                    CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                    _logger.WriteComment("-[Down DetectorHVkV 0.1]" + trialDetectorVoltagekV);
                }

                else if (centroidIntensity > 0)
                {
                    // With the width inside the band, intensity decides: a result of 0 from
                    // CalculateDetHvAdjustmentValue ends the loop, otherwise the voltage moves by
                    // the returned value.
                    if (LOWERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH <= peakHalfWidth && peakHalfWidth <= UPPERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH)
                    {
                        _logger.WriteComment("-[WithinLimitofHalfWidth]");
                        var adjDetHVValue = CalculateDetHvAdjustmentValue(centroidIntensity: centroidIntensity, isInitialAdjust: true);

                        if (adjDetHVValue == 0.0f)
                        {
                            _logger.WriteComment("-[Detect Centroid][End OK]");
                            break;
                        }
                        _logger.WriteComment("-[Intensity OutOfRange]");
                        _logger.WriteComment("-[DetectorHVkV]" + trialDetectorVoltagekV + "+ " + adjDetHVValue);
                        trialDetectorVoltagekV += adjDetHVValue;
                        // The new voltage is sent only while it is within the maximum; a value
                        // above it is still kept, so the range check after this trial fails the
                        // search.
                        if (DETECTOR_VOLTAGE_MAX_0_1KV >= trialDetectorVoltagekV)
                        {
                            CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        }

                    }
                    else if (peakHalfWidth == 0.0)
                    {
                        // A centroid with zero width changes nothing; the trial just repeats and
                        // counts toward the limit.
                        _logger.WriteComment("-[HalfWidth is 0.0]");
                        //何もしない
                    }
                    else if (IsHalfwidthNarrow(peakHalfWidth))
                    {
                        // For a narrow peak the offset is lowered by ToFW(2) and written to the
                        // current target mass entry.
                        _logger.WriteComment("-[peakHalfWidth thin]");

                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Down offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[0], rda: initialResolutionDA);
                    }
                    else
                    {
                        // Wider than the band's upper end: the offset is raised by the same step
                        // of 2.
                        _logger.WriteComment("-[peakHalfWidth thick]");
                        initialResolutionDA += ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Up offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[0], rda: initialResolutionDA);
                    }
                }
                else
                {
                    // 増電上限に達して、セントロイドが検出されない
                    _logger.WriteComment("-[Not Detect Centroid]");
                    // 一定時間、待機
                    _logger.WriteComment("-[Wait 3sec]");
                    // Every no-centroid trial waits 3 seconds before changing settings, so a loop
                    // that uses all 41 trials can spend about two minutes waiting.
                    Thread.Sleep(3000);

                    // After the reset, each further miss raises the voltage by 0.2 and lowers the
                    // offset by 2 at the current target mass.
                    if (isUpperLimit)
                    {
                        // Detector⊿
                        _logger.WriteComment("-[Upper limit DetectorHVkV]");

                        trialDetectorVoltagekV += 0.2f;
                        _logger.WriteComment("-[Up DetectorHVkV 0.2]" + trialDetectorVoltagekV);
                        if (DETECTOR_VOLTAGE_MAX_0_1KV >= trialDetectorVoltagekV)
                        {
                            CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        }
                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Down offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[0], rda: initialResolutionDA);
                    }
                    else if (trialDetectorVoltagekV >= initDetectorHVkV + DETECTOR_VOLTAGE_X1_KV)
                    {
                        // The first time the voltage has climbed DETECTOR_VOLTAGE_X1_KV above the
                        // start, it returns to the start and the offset drops by 20 in one step;
                        // later misses take the isUpperLimit path.
                        _logger.WriteComment("-[First Upper limit DetectorHVkV]");
                        // Detector⊿
                        isUpperLimit = true;
                        trialDetectorVoltagekV = initDetectorHVkV;
                        CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        _logger.WriteComment("-[Init DetectorHVkV]" + trialDetectorVoltagekV);
                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(20);
                        _logger.WriteComment("-[Down offset 20]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[0], rda: initialResolutionDA);
                    }
                    // 検出器電圧を0.2kV 増やす
                    else
                    {
                        _logger.WriteComment("-[Not Upper limit DetectorHVkV]");
                        // An ordinary miss raises the voltage by 0.2. Example from 1.15: 1.35,
                        // 1.55, 1.75, 1.95, about 2.15, after which the next miss takes the reset
                        // branch.
                        trialDetectorVoltagekV += 0.2f;
                        _logger.WriteComment("-[Up DetectorHVkV 0.2]" + trialDetectorVoltagekV);
                        if (DETECTOR_VOLTAGE_MAX_0_1KV >= trialDetectorVoltagekV)
                        {
                            CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        }
                    }
                }
                // Limit checks run after every trial, including trials that changed nothing; any
                // failed check ends the search with the error code.
                trialCount++;
                var isOutOfRange = false;
                // The voltage is compared with both bounds after adjusting; a raised value above
                // the maximum is never sent, but it still fails the search here.
                if (DETECTOR_VOLTAGE_MAX_0_1KV < trialDetectorVoltagekV)
                {
                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + "<" + trialDetectorVoltagekV);
                    isOutOfRange = true;
                }
                else if (DETECTOR_VOLTAGE_MIN_0_1KV > trialDetectorVoltagekV)
                {
                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MIN_0_1KV + ">" + trialDetectorVoltagekV);
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + ">" + trialDetectorVoltagekV);
                }

                // The offset limit is tested in the unit produced by ToSW; only a value above
                // OFFSET_MAX fails, and there is no lower bound here.
                if (OFFSET_MAX < ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA))
                {
                    _logger.WriteErrorComment("[OFFSET_MAX]" + OFFSET_MAX + "<" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[OFFSET_MAX]" + OFFSET_MAX + ">=" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                }

                // trialCount was incremented above, so this fails after the 41st trial.
                if (MAX_ATTEMPT_COUNT < trialCount)
                {
                    _logger.WriteErrorComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + "<" + trialCount);
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + ">=" + trialCount);

                }
                if (isOutOfRange)
                {
                    return ErrorCodeDefinition.ErrorCode.TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR;
                }
            } while (true);

            // The offset found at 1004.6 becomes the starting offset for 256.15, and the window
            // moves to the second mass.
            _logger.WriteComment("-[1004.60 offset => 256.15 offset ]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
            voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[1], rda: initialResolutionDA);
            adjPMCondition.SetWideCondition(isPositive: true, scanSpeed: adjScanSpeed, startMz10Mu: adjMass10uList[1] - adjMarginMass10u, endMz10Mu: adjMass10uList[1] + adjMarginMass10u);
            _logger.WriteComment("[initDetectorHVkV]" + initDetectorHVkV);
            _logger.WriteComment("[targetMass10u]" + adjMass10uList[1]);
            _logger.WriteComment("[marginMass10u]" + adjMarginMass10u);
            _logger.WriteComment("[peakMonitorCondition.SetWideCondition][ScanSpeed]" + adjScanSpeed + ",[StartMass]" + (adjMass10uList[1] - adjMarginMass10u) + ",[EndMass]" + (adjMass10uList[1] + adjMarginMass10u));

            // Voltage, offset and isUpperLimit carry over from the first loop; only the trial
            // counter restarts.
            trialCount = 0;

            do
            {
                ts = sw.Elapsed;

                _logger.WriteComment("[Start256]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("[trialCount]" + (trialCount + 1));

                CheckAbort();

                //positiveモードに設定 返り値は[成功](0)のみ
                _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                CheckError(_instrumentCommonFunctions.SetAcquisitionVoltageTable(
                                                                      isPositive: true,
                                                                      table: voltageTablePosi), _logger);
                _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");
                _logger.WriteComment("-[DoPeakMonitor][Start]");
                CheckError(_instrumentCommonFunctions.DoPeakMonitor(peakMonitorCondition: adjPMCondition,
                                                                      changeManualTuningStateNotifyEvent: _ChangeManualTuningStateNotify,
                                                                      monitorData: out PeakMonitorDataWrapper peakMonitorData,
                                                                      cancelToken: _cancelToken), _logger);
                _logger.WriteComment("-[DoPeakMonitor][End]");
                _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorData));

                PeakMonitor.Value = peakMonitorData;

                CheckAbort();

                _logger.WriteComment("-[peakMonitorData][Count]" + peakMonitorData.Data.Count);

                double peakHalfWidth = 0.0;
                uint centroidIntensity = 0;

                var data = peakMonitorData.Data.Count > 0 ? peakMonitorData.Data[0] : null;
                if (data != null)
                {
                    var centroidIdx = _instrumentCommonFunctions.GetPeakMonitorMaxIntensityCentroidIndex(data, adjMass10uList[1]);
                    if (centroidIdx == -1)
                    {
                        _logger.WriteErrorComment("±2.0の範囲内にセントロイドが見つからない");
                    }
                    else
                    {
                        var resultMz = data.CentroidMzList_u[centroidIdx];
                        _logger.WriteComment("-[resultMz]" + resultMz);
                        peakHalfWidth = data.FullWidthAtHalfMaximum[centroidIdx].fullWidth;
                        centroidIntensity = data.CentroidIntensityList[centroidIdx];
                        _logger.WriteComment("-[peakHalfWidth]" + peakHalfWidth + ",[centroidIntensity]" + centroidIntensity);

                    }
                }
                // Saturation is handled the same way as in the first loop.
                if (IsSaturated(data))
                {
                    _logger.WriteComment("-[Peak Saturated][Intensity]" + ((data == null) ? 0 : data.MaxPeakTopProfile.Item2));
                    // Detector⊿
                    trialDetectorVoltagekV -= 0.1f;
                    CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                    _logger.WriteComment("-[Down DetectorHVkV 0.1]" + trialDetectorVoltagekV);
                }

                else if (centroidIntensity > 0)
                {
                    // data is non-null here, because a positive intensity can only come from a
                    // centroid that was found.
                    _logger.WriteComment("-[Detect Centroid][CentroidMzList_u.Count]" + data.CentroidMzList_u.Count);

                    // Unlike the first loop, an in-band width ends this loop at once; intensity is
                    // not checked again at this mass.
                    if (LOWERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH <= peakHalfWidth && peakHalfWidth <= UPPERLIMIT_COARSE_ADJUSTMENT_HALFWIDTH)
                    {
                        _logger.WriteComment("-[Detect Centroid][End OK]");
                        break;
                    }

                    else if (peakHalfWidth == 0.0)
                    {
                        _logger.WriteComment("-[HalfWidth is 0.0]");
                        //何もしない
                    }
                    else if (IsHalfwidthNarrow(peakHalfWidth))
                    {
                        _logger.WriteComment("-[peakHalfWidth thin]");

                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Down offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[1], rda: initialResolutionDA);
                    }
                    else
                    {
                        _logger.WriteComment("-[peakHalfWidth thick]");
                        initialResolutionDA += ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Up offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[1], rda: initialResolutionDA);
                    }
                }
                else
                {
                    // 増電上限に達して、セントロイドが検出されない
                    _logger.WriteComment("-[Not Detect Centroid]");
                    // 一定時間、待機
                    _logger.WriteComment("-[Wait 3sec]");
                    // No-centroid handling mirrors the first loop; because isUpperLimit may
                    // already be set from it, the reset branch can be skipped entirely here.
                    Thread.Sleep(3000);

                    if (isUpperLimit)
                    {
                        // Detector⊿
                        _logger.WriteComment("-[Upper limit DetectorHVkV]");

                        _logger.WriteComment("-[Up DetectorHVkV 0.2]" + trialDetectorVoltagekV);
                        trialDetectorVoltagekV += 0.2f;
                        if (DETECTOR_VOLTAGE_MAX_0_1KV >= trialDetectorVoltagekV)
                        {
                            CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        }
                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(2);
                        _logger.WriteComment("-[Down offset 2]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[1], rda: initialResolutionDA);
                    }
                    else if (trialDetectorVoltagekV >= initDetectorHVkV + DETECTOR_VOLTAGE_X1_KV)
                    {
                        _logger.WriteComment("-[First Upper limit DetectorHVkV]");
                        // Detector⊿
                        isUpperLimit = true;
                        trialDetectorVoltagekV = initDetectorHVkV;
                        CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        _logger.WriteComment("-[Init DetectorHVkV]" + trialDetectorVoltagekV);
                        initialResolutionDA -= ConvertRFCalibRationDAUnit.ToFW(20);
                        _logger.WriteComment("-[Down offset 20]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                        voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: adjMass10uList[1], rda: initialResolutionDA);
                    }
                    // 検出器電圧を0.2kV 増やす
                    else
                    {
                        _logger.WriteComment("-[Not Upper limit DetectorHVkV]");
                        trialDetectorVoltagekV += 0.2f;
                        _logger.WriteComment("-[Up DetectorHVkV 0.2]" + trialDetectorVoltagekV);
                        if (DETECTOR_VOLTAGE_MAX_0_1KV >= trialDetectorVoltagekV)
                        {
                            CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(trialDetectorVoltagekV), _logger);
                        }
                    }
                }
                // The same limits as the first loop, counted again from 0.
                trialCount++;
                var isOutOfRange = false;
                if (DETECTOR_VOLTAGE_MAX_0_1KV < trialDetectorVoltagekV)
                {
                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + "<" + trialDetectorVoltagekV);
                    isOutOfRange = true;
                }
                else if (DETECTOR_VOLTAGE_MIN_0_1KV > trialDetectorVoltagekV)
                {
                    _logger.WriteErrorComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MIN_0_1KV + ">" + trialDetectorVoltagekV);
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[DETECTOR_VOLTAGE_MAX_0_1KV]" + DETECTOR_VOLTAGE_MAX_0_1KV + ">" + trialDetectorVoltagekV);
                }

                if (OFFSET_MAX < ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA))
                {
                    _logger.WriteErrorComment("[OFFSET_MAX]" + OFFSET_MAX + "<" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[OFFSET_MAX]" + OFFSET_MAX + ">=" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
                }

                if (MAX_ATTEMPT_COUNT < trialCount)
                {
                    _logger.WriteErrorComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + "<" + trialCount);
                    isOutOfRange = true;
                }
                else
                {
                    _logger.WriteComment("[MAX_ATTEMPT_COUNT]" + MAX_ATTEMPT_COUNT + ">=" + trialCount);

                }
                if (isOutOfRange)
                {
                    return ErrorCodeDefinition.ErrorCode.TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR;
                }

            } while (true);

            //検出できたら、決定DetectorHVkVをApplicationに記憶
            tuningParam.InitialSetting.DetectorHVkV = trialDetectorVoltagekV;
            // The stored voltage is the value left after the last accepted trial. The resolution
            // unit for adjScanSpeed is then found by matching ScanSpeedupersList entries, which
            // share their index with ResolutionTableUnitList.
            var resListIdx = -1;
            for (int i = 0; i < voltageTablePosi.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count; i++)
            {
                if (adjScanSpeed == voltageTablePosi.MsVoltageTable.CalibrationTable.ScanSpeedupersList[i])
                {
                    resListIdx = i;
                    break;
                }
            }
            // The matched unit supplies the list of m/z points to overwrite.
            var targeResoultion = voltageTablePosi.MsVoltageTable.CalibrationTable.ResolutionTableUnitList[resListIdx];
            //ここからPositive ResolutionDAのオフセット再計算
            //質量固定値は無視する。
            ts = sw.Elapsed;
            _logger.WriteComment("[CopyToPosi]" + ts.Minutes + "分" + ts.Seconds + "秒");
            _logger.WriteComment("-[256.15 offset => positive all m/z offset ]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
            // Every m/z point of that unit receives the offset found at 256.15, replacing any
            // per-mass values.
            for (int i = 0; i < targeResoultion.Mz10MuList.Count; i++)
            {
                voltageTablePosi.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: targeResoultion.Mz10MuList[i], rda: initialResolutionDA);
            }

            ts = sw.Elapsed;
            _logger.WriteComment("[EndCopy]" + ts.Minutes + "分" + ts.Seconds + "秒");

            resListIdx = -1;
            // The index in the negative table is looked up separately from the positive one.
            for (int i = 0; i < voltageTableNega.MsVoltageTable.CalibrationTable.ResolutionTableUnitList.Count; i++)
            {
                if (adjScanSpeed == voltageTableNega.MsVoltageTable.CalibrationTable.ScanSpeedupersList[i])
                {
                    resListIdx = i;
                    break;
                }
            }
            targeResoultion = voltageTableNega.MsVoltageTable.CalibrationTable.ResolutionTableUnitList[resListIdx];
            //ここからNegative ResolutionDAのオフセット再計算
            //質量固定値は無視する。
            ts = sw.Elapsed;
            _logger.WriteComment("[CopyToNega]" + ts.Minutes + "分" + ts.Seconds + "秒");
            _logger.WriteComment("-[256.15 offset => Negative all m/z offset ]" + ConvertRFCalibRationDAUnit.ToSW(initialResolutionDA));
            // Negative entries also get the offset measured on the positive table; no negative
            // measurement is made.
            for (int i = 0; i < targeResoultion.Mz10MuList.Count; i++)
            {
                voltageTableNega.MsVoltageTable.CalibrationTable.SetResolutionDA(scanSpeedup: adjScanSpeed, mz10mu: targeResoultion.Mz10MuList[i], rda: initialResolutionDA);
            }

            _logger.WriteComment("[InitialAdjustment][End]");

            // Reaching here means both loops ended on an accepted peak.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;

        }

        /// <summary>
        /// True for widths up to and including FWHM_THRESHOLD; callers test the acceptance band and
        /// zero first.
        /// </summary>
        private bool IsHalfwidthNarrow(double peakHalfWidth)
        {
            return peakHalfWidth <= FWHM_THRESHOLD;
        }

        /// <summary>
        /// Reads the detector operation time counter from a fresh instrument status;
        /// InitVoltageTable compares it with the recorded value.
        /// </summary>
        private uint GetDetHVOperationTimeMin()
        {
            var ins = _instrumentCommonFunctions.GetInstrumentStatus();
            return ins.DetectorHV.EMOperationTime; // DetectorOperationTimeMin
        }

        /// <summary>
        /// Reads the operation time saved in non-volatile memory. A failed read returns 0, which
        /// can never exceed the current counter, so no voltage reset follows.
        /// </summary>
        private uint GetPreviousDetHVOperationTimeMin()
        {
            var retTuple = _instrumentCommonFunctions.GetNonVolatileMemory();
            var errorCode = retTuple.Item1;
            var nonvol = retTuple.Item2;
            if (ErrorCodeDefinition.IsFailed(errorCode))
            {
                return 0;
            }
            return nonvol.TuningParameter.Monitor.RunningTime.DetectorOperationTimeMin;
        }

        /// <summary>
        /// Returns the first constant or m/z-dependent entry for the voltage ID; FirstOrDefault
        /// gives null when no entry matches.
        /// </summary>
        private MzScanOrConstVoltage GetStdTable(VoltageTable table, CoMSVoltageID voltageId)
        {
            return table.MsVoltageTable.VoltageMzScanOrConstList.FirstOrDefault(x => x.Id == voltageId);
        }

        /// <summary>
        /// True when mz10mu1 lies within 200 of mz10mu2, both ends included. Example: 10000 against
        /// 10150 is equal; 10000 against 10300 is not, since 10300 - 200 = 10100 exceeds 10000.
        /// </summary>
        private bool IsEqualMz(uint mz10mu1, uint mz10mu2)
        {
            return !(mz10mu2 - MZ_COMPARE_MARGIN_10MU > mz10mu1 || mz10mu1 > mz10mu2 + MZ_COMPARE_MARGIN_10MU);
        }

        /// <summary>
        /// Writes valueV into the first m/z point of the voltage's table that IsEqualMz matches,
        /// then returns. With no match it logs the ID, the mass and the table, and throws
        /// AutoTuningErrorExcepton with AT_ERROR.
        /// </summary>
        private void SetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, uint mz10mu, float valueV)
        {
            //質量固定値テーブル
            var stdTable = GetStdTable(table, voltageId);

            // Entries are scanned in order up to ArraySize, so when several points fall inside the
            // margin the earliest one is changed.
            for (int i = 0; i < stdTable.VoltageDependedMz.ArraySize; i++)
            {
                if (IsEqualMz(stdTable.VoltageDependedMz.Mz10MuList[i], mz10mu))
                {
                    stdTable.VoltageDependedMz.VoltageVList[i].FloatType = valueV;
                    return;
                }
            }
            _logger.WriteErrorComment("[SetVoltageTableValue]Not Find [voltageId]" + voltageId + " [mz10mu]" + mz10mu);
            //使われている質量校正の質量固定値テーブルの値一覧
            _logger.WriteErrorComment(AutoTuningOutputLogger.GetMzScanOrConstVoltage(stdTable));
            throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
        }
    }
}
