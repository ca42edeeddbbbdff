/*
 * Runs an automatic m/z and scan-speed calibration of the RF digit tables, first for positive and
 * then for negative polarity. For each polarity, Execute prepares the tables and measures target
 * peaks at the base scan speed of 125. It corrects that base table and copies it to every
 * effective scan speed. It then repeats the measurements at 7500 and 15000 to correct the
 * scan-speed axis, checks the result and converts the RF values back. All working state lives in
 * the common voltage table, read with GetCommonVoltageTable and written back with
 * SetCommonVoltageTable after each step, so every step sees the edits of the steps before it. The
 * negative pass merges the positive tables into its own, so the positive pass has to finish first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// Besides the injected logger and instrument functions, the instance shares three pieces of
    /// state between its methods. The stopwatch fields sw and ts are used for the elapsed-time
    /// logs. InSourceCID_DLQABias carries the swept bias voltage from MzCalibration into
    /// ScanSpeedCalibration. sw is only created in Execute, so the private steps can only run after
    /// Execute has started.
    /// </summary>
    internal class AutoTuningCommandMzCalibration : AutoTuningCommandBase, RalveBex.IDeviceControlCommand
    {
        /// <summary>
        /// Autotuning用ロガー
        /// </summary>
        IAutoTuningLogger _logger;

        #region m/z convert
        /// <summary>
        /// Base scan speed of the calibration. MzCalibration monitors peaks at this speed, and
        /// CreateTemporaryRfTable and SetCalibTable read and write the RF table stored for this
        /// speed. SetSpeedAxisCalibrationResult puts it first in its list of anchor speeds, so the
        /// first scan-speed correction is drawn between 125 and 7500.
        /// </summary>
        readonly uint MinScanSpeed = 125;

        /// <summary>
        /// ピークが見当たらなかった場合の最大のスキャンスピードの値
        /// </summary>
        readonly double PermissibleNoPeakScanSpeed = 15000;


        /// <summary>
        /// 同じ条件でリトライの回数
        /// </summary>
        readonly int MaxRetryCount = 3;


        /// <summary>
        /// 勾配計算距離 (00.1u単位)
        /// </summary>
        readonly uint CalculatiionDivMzRange_10MU = 50;

        /// <summary>
        /// キャリブレーション限界 (00.1u単位)
        /// </summary>
        readonly uint MinMassMzRange_10MU = 100;
        /// <summary>
        /// Both limits are compared with RF digits after ConvertMZ_10MuToDAUnit: 100 × 0.3 = 30 and
        /// 200000 × 0.3 = 60000. Any interpolated or extrapolated RF outside 30..60000 makes the
        /// current table update return AT_ERROR.
        /// </summary>
        readonly uint MaxMassMzRange_10MU = 200000;

        /// <summary>
        /// RFとMZの変換係数（MZ to RF）
        /// </summary>
        readonly double ConvertionFactor_10MuMZ_DA = 0.3;// 00.1uMZ = 0.003DA = 0.3RF
        /// <summary>
        /// Second factor in every conversion in the Convert region. At 1.0,
        /// ConvertDAUnit_ToInternal and ConvertDAUnit_ToExternal return their input unchanged, and
        /// the m/z-to-RF conversion reduces to the 0.3 factor alone, so an m/z error of 20 units
        /// becomes 6 RF digits.
        /// </summary>
        readonly double ConvertionFactor_InternalRF = 1.0;

        /// <summary>
        /// m/z比較時のマージン
        /// </summary>
        readonly uint MZ_COMPARE_MARGIN_10MU = 200;
        #endregion m/z convert

        /// <summary>
        /// デフォルト値
        /// </summary>
        readonly float DL_START_V = 40;
        /// <summary>
        /// Upper end of the DLQBias sweep in MzCalibration. The sweep runs from DL_START_V to here
        /// in DL_STEP_V steps. GetPeakVoltage maps sample index i back to DL_START_V + DL_STEP_V ×
        /// i, so these values must match the ones passed to DoScanMeasurement.
        /// </summary>
        readonly float DL_END_V = 100;
        /// <summary>
        /// The step sets the resolution of the chosen bias: GetPeakVoltage returns either 0 (no
        /// samples) or 40 plus a whole multiple of 5 V.
        /// </summary>
        readonly float DL_STEP_V = 5;

        /// <summary>
        /// Used twice: for the DLQBias sweep in MzCalibration and for the wide peak search in
        /// GetPeakMz10mu.
        /// </summary>
        readonly uint SCAN_SPEED = 15; // StabilizationScan時に使用するスキャンスピード
        /// <summary>
        /// Mutable on purpose. It starts at 60 V and is written into DLQBias and QArrayBias before
        /// the sweep. The sweep result for the first positive target then replaces it.
        /// ScanSpeedCalibration applies whatever value is current without sweeping again, so it
        /// relies on MzCalibration having run first.
        /// </summary>
        float InSourceCID_DLQABias = 60;
        /// <summary>
        /// Limit for the pass counter in the two retry loops and for the readings in GetPeakMz10mu.
        /// Because the tests use '&gt;', GetPeakMz10mu throws on its 21st reading, so at most 20
        /// readings are evaluated.
        /// </summary>
        readonly int MAX_ATTEMPT_COUNT = 20;

        #region Stopwatch

        /// <summary>
        /// Stopwatch
        /// </summary>
        Stopwatch sw;

        /// <summary>
        /// TimeSpan
        /// </summary>
        TimeSpan ts;
        #endregion


        /// <summary>
        /// InstrumentCommonFunctions
        /// </summary>
        InstrumentCommonFunctions _instrumentCommonFunctions;

        /// <summary>
        /// The cancellation token and common parameter go to the base class constructor; the
        /// _cancelToken and _commonParameter members used throughout are not declared in this
        /// class. The instrument functions and logger are kept for every later step.
        /// </summary>
        public AutoTuningCommandMzCalibration(System.Threading.CancellationToken cancelToken
                                 , AutoTuningCommonParameter commonParameter, InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger)
                                 : base(cancelToken, commonParameter)
        {
            _instrumentCommonFunctions = instrumentCommonFunctions;
            _logger = logger;
        }

        #region Convert
        /// <summary>
        /// Multiplies by 0.3 and by 1.0, so 100 units become 30 RF digits. It works on signed
        /// doubles, so a negative m/z error, such as −20, gives a negative RF correction of −6.
        /// </summary>
        protected double ConvertMZ_10MuToDAUnit(double mz10Mu)
        {
            return mz10Mu * ConvertionFactor_10MuMZ_DA * ConvertionFactor_InternalRF;
        }

        /// <summary>
        /// Inverse of ConvertMZ_10MuToDAUnit: 15 RF digits become 15 / 0.3 = 50 units. The fitness
        /// checks use it to express an RF deviation in m/z units before comparing it with
        /// CalculatiionDivMzRange_10MU.
        /// </summary>
        protected double ConvertMZ_DAUnitTo10Mu(double rf)
        {
            return rf / ConvertionFactor_10MuMZ_DA / ConvertionFactor_InternalRF;
        }

        /// <summary>
        /// Multiplies and then truncates through the uint cast. With a factor of 1.0 the input
        /// comes back unchanged.
        /// </summary>
        protected uint ConvertDAUnit_ToInternal(uint extternalDAUnit)
        {
            return (uint)(extternalDAUnit * ConvertionFactor_InternalRF);
        }

        /// <summary>
        /// Divides and rounds halves away from zero. With a factor of 1.0 it returns the input.
        /// ConvertRFtableInternal applies this at the end of a polarity's run, after the ToInternal
        /// direction was applied at the start.
        /// </summary>
        protected uint ConvertDAUnit_ToExternal(uint internalDAUnit)
        {
            return (uint)Math.Round(internalDAUnit / ConvertionFactor_InternalRF, MidpointRounding.AwayFromZero);
        }

        #endregion Convert

        /// <summary>
        /// Autotuning用実行メソッド
        /// </summary>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // The stopwatch is a field read by the elapsed-time logs of every step, so it has to
            // exist before any step runs. Minutes and seconds are taken from the same running
            // watch for both polarities.
            sw = new Stopwatch();
            sw.Start();

            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[Step][AutoTuningCommandMzCalibration]");
            _logger.WriteComment("============================================================================");
            _logger.WriteComment("[AutoTuningCommandMzCalibration][Start]");

            // Positive runs before negative. MergeCalibrationTableForNegative reads the positive
            // tables during the negative pass, so reversing the order would merge positive tables
            // not yet calibrated in this run.
            var polarityList = new List<Polarity>() { Polarity.Positive, Polarity.Negative };
            foreach (var polarity in polarityList)
            {
                ts = sw.Elapsed;
                _logger.WriteComment("[StartPol]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("-[polarity][Start]" + polarity);
                // The same flag selects which common voltage table each step reads and writes, and
                // which branches the measurement loops take.
                var isPositive = polarity == Polarity.Positive;

                // TableConvert
                var targetMz = new List<TargetMzInfo>
                                    {
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 450500 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 890500 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 1681000 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 2561500 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 3442000 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 5643500 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 10046000 ) ),
                                    new TargetMzInfo( Polarity.Positive , MzConverter.From10000uTo10Mu( 13128000 ) ),
                                    new TargetMzInfo( Polarity.Negative , _instrumentCommonFunctions.NegativeMzLow10Mu ),
                                    new TargetMzInfo( Polarity.Negative , _instrumentCommonFunctions.NegativeMzHigh10Mu )
                                    };

                // 補間用Table初期化
                _logger.WriteComment("-[InitializeCalibrationTable][Start]");
                // Every step except the last gets only the targets of the current polarity through
                // the Where filter. The final check receives the full ten-entry list and filters
                // it itself where needed. The return values of these step calls are not read; each
                // step reports failures through its own CheckError and CheckErrorAndAbort calls.
                InitializeCalibrationTable(isPositive, targetMz.Where(x => x.Polarity == polarity));
                _logger.WriteComment("-[InitializeCalibrationTable][End]");
                ts = sw.Elapsed;
                _logger.WriteComment("[EndInitialTable]" + ts.Minutes + "分" + ts.Seconds + "秒");
                // m/z校正
                MzCalibration(isPositive, targetMz.Where(x => x.Polarity == polarity));
                ts = sw.Elapsed;
                _logger.WriteComment("[EndMzCalib]" + ts.Minutes + "分" + ts.Seconds + "秒");

                // スキャンスピード校正
                var scanSpeedList = new List<uint>()
                    {
                        7500,
                        15000,
                    };

                // The speeds are processed in list order, and SetSpeedAxisCalibrationResult chains
                // its anchors accordingly: first 125 to 7500, then 7500 to 15000. 15000 is not
                // below PermissibleNoPeakScanSpeed, so missing peaks at that speed are tolerated,
                // while 7500 requires a peak for every target.
                ScanSpeedCalibration(isPositive, targetMz.Where(x => x.Polarity == polarity), scanSpeedList);
                ts = sw.Elapsed;
                _logger.WriteComment("[EndScanCalib]" + ts.Minutes + "分" + ts.Seconds + "秒");
                // 検証＆点追加
                CreateAndValidateMzCalibration(isPositive, targetMz);
                _logger.WriteComment("-[polarity][End]" + polarity);

                ts = sw.Elapsed;
                _logger.WriteComment("[EndValidate]" + ts.Minutes + "分" + ts.Seconds + "秒");

            }

            // SUCCEED is returned without further checks once both polarities have gone through
            // all four steps.
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// InitializeCalibrationTable
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InitializeCalibrationTable(bool isPositive
            , IEnumerable<TargetMzInfo> targetMzList)
        {
            // Prepares the RF tables before any measurement. For negative polarity, each used scan
            // speed's table is cut down to just the negative target points, keeping their current
            // RF values. For both polarities, the tables are then saved and sent through
            // ConvertRFtableInternal in the internal direction. The cut-down negative tables later
            // give CreateTemporaryRfTable exactly two points, both found directly by GetMzIndex.
            _logger.WriteComment("[InitializeCalibrationTable][Start]");

            var commonVoltageTable = _commonParameter.GetCommonVoltageTable(isPositive);

            // TEST
            _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(commonVoltageTable.MsVoltageTable.CalibrationTable, isPositive));

            if (false == isPositive)
            {
                foreach (var targetScanSpeed in commonVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
                {
                    _logger.WriteComment("-[targetScanSpeed]" + targetScanSpeed);
                    // A zero entry marks the end of the used part of ScanSpeedupersList, so the
                    // loop stops there rather than skipping it. Every other loop over this list in
                    // the class follows the same rule.
                    if (0 == targetScanSpeed)
                    {
                        _logger.WriteComment("-[targetScanSpeed]break");
                        break;
                    }
                    // The table returned here is edited in place below. Its lists are then stored
                    // back through SetCommonVoltageTable with the rest of commonVoltageTable.
                    var negaRfTable = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetScanSpeed);
                    if (null == negaRfTable)
                    {
                        _logger.WriteErrorComment("-[null == rfTable][targetScanSpeed]" + targetScanSpeed);
                        CheckError(ErrorCodeDefinition.ErrorCode.AT_ERROR, _logger);
                    }

                    var mzList = new List<uint>();
                    var rfList = new List<uint>();
                    foreach (var target in targetMzList)
                    {
                        // Each negative target must already exist in the table. Its present RF
                        // digit is carried over, in the order of targetMzList, into the new lists
                        // built here.
                        var mzIndex = negaRfTable.GetMzIndex(target.Mz10Mu);
                        if (0 > mzIndex)
                        {
                            _logger.WriteErrorComment("-[mzIndex < 0][mzIndex]" + mzIndex);
                            CheckError(ErrorCodeDefinition.ErrorCode.AT_ERROR, _logger);
                        }

                        mzList.Add(target.Mz10Mu);
                        rfList.Add(negaRfTable.RfDigitList[mzIndex]);
                    }

                    // Both lists are cleared and refilled together so that m/z and RF stay
                    // index-aligned, and ArraySize is set to the new length. With the two negative
                    // targets, the table keeps two points.
                    negaRfTable.Mz10MuList.Clear();
                    negaRfTable.RfDigitList.Clear();
                    negaRfTable.Mz10MuList.AddRange(mzList);
                    negaRfTable.RfDigitList.AddRange(rfList);
                    negaRfTable.ArraySize = (uint)mzList.Count;

                    _logger.WriteComment("[rfTable]");
                    _logger.WriteComment(AutoTuningOutputLogger.GetRFVoltageTable(negaRfTable));
                }
            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            // Saving before ConvertRFtableInternal matters, because that method fetches the table
            // again through GetCommonVoltageTable instead of taking this object.
            _commonParameter.SetCommonVoltageTable(isPositive, commonVoltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            // true selects ConvertDAUnit_ToInternal. The matching call with false happens in
            // CreateAndValidateMzCalibration at the end of the polarity's run.
            var errorCode = ConvertRFtableInternal(isPositive, true);
            CheckError(errorCode, _logger);

            _logger.WriteComment("[InitializeCalibrationTable][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }


        /// <summary>
        /// ConvertRFtableInternal
        /// </summary>
        private ErrorCodeDefinition.ErrorCode ConvertRFtableInternal(bool isPositive, bool isInternal)
        {
            // Rewrites every RF digit of every used scan-speed table in the chosen direction, then
            // saves the common table. Each index is found again from its m/z value. A value that
            // GetMzIndex cannot find ends the conversion of that table at that point. With
            // ConvertionFactor_InternalRF at 1.0, the digits come back equal in both directions.
            _logger.WriteComment("[ConvertRFtableInternal][Start]");

            var commonVoltageTable = _commonParameter.GetCommonVoltageTable(isPositive);

            foreach (var targetScanSpeed in commonVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
            {
                _logger.WriteComment("-[targetScanSpeed]" + targetScanSpeed);
                if (0 == targetScanSpeed)
                {
                    break;
                }
                var rfTable = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetScanSpeed);
                if (null == rfTable)
                {
                    _logger.WriteErrorComment("-[null == rfTable][targetScanSpeed]" + targetScanSpeed);
                    CheckError(ErrorCodeDefinition.ErrorCode.AT_ERROR, _logger);
                }

                // Only RfDigitList is assigned inside this loop while Mz10MuList is being
                // enumerated, so the enumeration is not disturbed.
                foreach (var mz in rfTable.Mz10MuList)
                {
                    var mzIndex = rfTable.GetMzIndex(mz);
                    if (0 > mzIndex)
                    {
                        break;
                    }
                    uint rf = 0;
                    if (isInternal)
                    {
                        rf = ConvertDAUnit_ToInternal(rfTable.RfDigitList[mzIndex]);
                    }
                    else
                    {
                        rf = ConvertDAUnit_ToExternal(rfTable.RfDigitList[mzIndex]);
                    }
                    rfTable.RfDigitList[mzIndex] = rf;
                }

                _logger.WriteComment("[rfTable]");
                _logger.WriteComment(AutoTuningOutputLogger.GetRFVoltageTable(rfTable));
            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            _commonParameter.SetCommonVoltageTable(isPositive, commonVoltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[ConvertRFtableInternal][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// m/z校正
        /// </summary>
        private ErrorCodeDefinition.ErrorCode MzCalibration(bool isPositive, IEnumerable<TargetMzInfo> targetMzList)
        {
            // For each target, this sets the acquisition voltages and starts a narrow peak monitor
            // at MinScanSpeed on that one m/z. It then takes up to MaxRetryCount (three) readings,
            // each either the strongest centroid or a zero entry when none was found. After all
            // targets, the intensity-weighted mean m/z of each target's readings becomes its
            // actual m/z. SetMzAxisCalibrationResult turns the target/actual pairs into corrected
            // RF values for the base table and its copies.
            _logger.WriteComment("[MzCalibration][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            // One list collects the trials of all targets. GetCenterOfGravityMz later picks out
            // each target's trials by comparing the TargetMz10Mu stored in them.
            var actualMzInfoList = new ActualMzInfoList();
            foreach (var targetMzInfo in targetMzList)
            {
                ts = sw.Elapsed;
                _logger.WriteComment("[StartMzLoop]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("-[targetMzInfo]" + targetMzInfo);

                if (isPositive)
                {
                    // Only the first positive target gets the voltage setup and the DLQBias sweep.
                    // Its result stays in InSourceCID_DLQABias for the remaining targets and for
                    // ScanSpeedCalibration.
                    if (MzConverter.From10000uTo10Mu(450500) == targetMzInfo.Mz10Mu)
                    {
                        var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                        // Sets DLQraPoleBias at the table points whose m/z matches the second and
                        // third positive targets, using the m/z form of SetVoltageTableValue. That
                        // form throws if no point lies within MZ_COMPARE_MARGIN_10MU.
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(890500), 130);
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(1681000), 130);

                        // The constant form writes the current InSourceCID value (60 V on a first
                        // run) as the constant and at every m/z point of both biases.
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQBias, InSourceCID_DLQABias);    // 60V
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.QArrayBias, InSourceCID_DLQABias);    // 60V

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                        // These settings have to reach the instrument before GetPeakMz10mu,
                        // because the peak search reads live data under them.
                        CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][End][ErrorCode]" + errorValue);

                        // GetPeakMz10mu may lower and store the detector HV when the signal
                        // saturates. It returns the observed profile peak, which becomes the m/z
                        // monitored during the sweep below.
                        uint targetMz10mu = GetPeakMz10mu(targetMzInfo.Mz10Mu);
                        _logger.WriteComment("-[targetMz10mu@45.05]" + targetMz10mu);

                        // DL/Bias値の取得
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.QArrayBias, DL_START_V);

                        _logger.WriteComment("-[DoScanMeasurement][DL/QABias][Start]");
                        // Sweeps DLQBias from 40 to 100 V in 5 V steps at SCAN_SPEED while
                        // monitoring targetMz10mu, with QArrayBias passed as an extra voltage ID.
                        // Item1 is the error code, and Item2.DataList holds the intensities per
                        // step that GetPeakVoltage reads.
                        var stabilizationResult = _instrumentCommonFunctions.DoScanMeasurement(_cancelToken, _ChangeManualTuningStateNotify, SCAN_SPEED,
                             CoMSVoltageID.DLQBias, isPositive, DL_START_V, DL_END_V, DL_STEP_V, targetMz10mu, new CoMSVoltageID[] { CoMSVoltageID.QArrayBias });
                        CheckErrorAndAbort(stabilizationResult.Item1);

                        // TEST
                        for (int i = 0; i < stabilizationResult.Item2.DataList.Count; ++i)
                        {
                            _logger.WriteComment("-[intensities]" + stabilizationResult.Item2.DataList[i]);
                        }
                        _logger.WriteComment("-[DoScanMeasurement][DL/QABias][End]");

                        // Turns the strongest step back into a voltage. For example, intensities
                        // peaking only at index 4 give 40 + 5 × 4 = 60 V.
                        InSourceCID_DLQABias = GetPeakVoltage(stabilizationResult.Item2.DataList, DL_START_V, DL_STEP_V);
                        _logger.WriteComment("-[InSourceCID][dlVoltage]" + InSourceCID_DLQABias);

                        // 値を反映しなくてはならない
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQBias, InSourceCID_DLQABias);
                        // Both biases receive the swept voltage and are sent again. The following
                        // targets and ScanSpeedCalibration therefore measure with it.
                        SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.QArrayBias, InSourceCID_DLQABias);

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                        CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));
                        _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");
                    }
                    else if (MzConverter.From10000uTo10Mu(890500) == targetMzInfo.Mz10Mu)
                    {
                        // do nothing..
                    }
                    else
                    {
                        // For the remaining positive targets, the common table is sent again
                        // without any edits made in this branch.
                        var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                        CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][End][ErrorCode]" + errorValue);

                    }
                }
                else
                {
                    // Negative targets take the same path: the common table is sent as it is
                    // before monitoring.
                    var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                    _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                    CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));
                    _logger.WriteComment("-[SetAcquisitionVoltageTable][End][ErrorCode]" + errorValue);

                }

                // The narrow condition uses MinScanSpeed. The Where/Select passes just the current
                // target's m/z, once for every entry in targetMzList that holds it.
                var peakMonitorCondition = new PeakMonitorCondition();
                peakMonitorCondition.SetNarrowCondition(isPositive, MinScanSpeed
                                       , targetMzList
                                            .Where(x => x.Mz10Mu == targetMzInfo.Mz10Mu)
                                            .Select(x => x.Mz10Mu));
                _logger.WriteComment("-[SetNarrowCondition][isPositive]" + isPositive.ToString()
                                       + " [targetMzList]" + string.Join(",", targetMzList)
                                       + " [scanSpeed]" + MinScanSpeed);

                _logger.WriteComment("-[StartPeakMonitor][Start]");
                // The error code from StartPeakMonitor is not tested here. The first IsStop check
                // inside the retry loop acts on it before any data is read.
                errorValue = _instrumentCommonFunctions.StartPeakMonitor(peakMonitorCondition, _ChangeManualTuningStateNotify, _cancelToken, _logger);

                _logger.WriteComment("-[StartPeakMonitor][End][ErrorCode]" + errorValue);

                ts = sw.Elapsed;
                _logger.WriteComment("[StartPeakMon]" + ts.Minutes + "分" + ts.Seconds + "秒");
                // Range(0, 3) yields trial numbers 0, 1 and 2. Each trial adds at most one
                // ActualMzInfoOf1Try to actualMzInfoList.
                foreach (var trialCount in Enumerable.Range(0, this.MaxRetryCount))
                {
                    ts = sw.Elapsed;
                    _logger.WriteComment("[StartTrial]" + ts.Minutes + "分" + ts.Seconds + "秒");
                    _logger.WriteComment("-[actionCount]" + trialCount);

                    var actualMzInfoOf1Try = new ActualMzInfoOf1Try();
                    
                    // A new record is made for each trial, so every stored trial keeps its own
                    // values. GetCenterOfGravityMz reads only the first entry of each trial's
                    // MzInfoList.
                    var centroidResult = new ActualMzInfo();
                    centroidResult.TargetMz10Mu = targetMzInfo.Mz10Mu;

                    int retryCount = 0;
                    bool isRetry = false;

                    do
                    {
                        _logger.WriteComment("-[trialCount]" + retryCount + " [isRetry]" + isRetry.ToString());

                        // isRetry is reset at the start of every pass, and nothing later in the
                        // pass sets it to true. A pass that gets through every check therefore
                        // stores its trial and leaves through the break after the store.
                        isRetry = false;

                        if (IsStop(errorValue))
                        {
                            break;
                        }

                        _logger.WriteComment("-[ClearPeakMonitorData][Start]");
                        // Within a pass, the clear always comes before the read, and each step's
                        // error code is tested with IsStop before the next call.
                        errorValue = _instrumentCommonFunctions.ClearPeakMonitorData();
                        _logger.WriteComment("-[ClearPeakMonitorData][End][ErrorCode]" + errorValue);

                        if (IsStop(errorValue))
                        {
                            break;
                        }

                        _logger.WriteComment("-[GetPeakMonitorData][Start]");
                        PeakMonitorDataWrapper peakMonitorData;
                        // The returned data is written to the log before its error code is tested,
                        // so a failed read is still logged.
                        errorValue = _instrumentCommonFunctions.GetPeakMonitorData(_cancelToken, out peakMonitorData);
                        _logger.WriteComment("-[GetPeakMonitorData][End][ErrorCode]" + errorValue);

                        // TEST:
                        _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorData));

                        if (IsStop(errorValue))
                        {
                            break;
                        }
                        // Each reading is published through PeakMonitor.Value before the target
                        // segment is searched.
                        PeakMonitor.Value = peakMonitorData;

                        // ターゲットのmzがstartmz，end mzの間にあるかどうか
                        var peakDataIndex = GetPeakMonitorDataIndex(targetMzInfo.Mz10Mu, peakMonitorData);
                        if (0 > peakDataIndex)
                        {
                            _logger.WriteErrorComment("-[peakDataIndex < 0][targetMzInfo.Mz10Mu]" + targetMzInfo.Mz10Mu);
                            errorValue = ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR;
                        }

                        if (IsStop(errorValue))
                        {
                            break;
                        }

                        // Takes the strongest centroid when any exists. Otherwise it waits three
                        // seconds and records m/z 0 with intensity 0; such entries add nothing to
                        // either sum of the weighted mean, so an empty trial does not pull the
                        // average toward zero.
                        if (0 < peakMonitorData.Data[peakDataIndex].CentroidIntensityList.Count)
                        {
                          var result = peakMonitorData.Data[peakDataIndex].MaxPeakTopCentroid;
                          _logger.WriteComment("-[Detect Centroid][resultMz]" + result.Mz_u 
                                 + " [result.Intensity]" + result.Intensity);

                           centroidResult.Mz_u = result.Mz_u;
                           centroidResult.Intensity = result.Intensity;
                     
                        }
                        else
                        {
                            _logger.WriteComment("-[Not Detect Centroid]");
                            _logger.WriteComment("-[Wait 3sec]");
                            Thread.Sleep(3000);

                            centroidResult.Mz_u = 0;
                            centroidResult.Intensity = 0;
                        }

                        actualMzInfoOf1Try.MzInfoList.Add(centroidResult);

                        if (IsStop(errorValue))
                        {
                            break;
                        }

                        // A trial is added to actualMzInfoList only when its pass gets this far.
                        // Passes ended by an IsStop test leave this trial's reading unstored.
                        if (false == isRetry)
                        {
                           actualMzInfoList.TryList.Add(actualMzInfoOf1Try);
                           _logger.WriteComment("-[actualMzInfoOf1Try]" + actualMzInfoOf1Try.ToString());

                            break;
                        }

                        // Counts extra passes. Going beyond MAX_ATTEMPT_COUNT (20) records the
                        // peak error code and leaves the loop.
                        retryCount++;
                        if (retryCount > MAX_ATTEMPT_COUNT)
                        {
                            _logger.WriteErrorComment("-[Over Retry Count][trialCount]" + retryCount);
                            errorValue = ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR;
                            break;
                        }
                    } while (isRetry == true);

                    // An error ends the remaining trials for this target; the monitor is still
                    // stopped below.
                    if (IsStop(errorValue))
                    {
                        break;
                    }
                }


                _logger.WriteComment("-[StopPeakMonitor][Start]");
                // StopPeakMonitor runs once per target after its trials, whether they finished or
                // ended on an error, so the next target's StartPeakMonitor follows a stop.
                _instrumentCommonFunctions.StopPeakMonitor(_ChangeManualTuningStateNotify);
                _logger.WriteComment("-[StopPeakMonitor][End]");
            }
            // The error code is tested only after every target has been visited, then CheckAbort
            // handles cancellation before the averages are formed.
            CheckError(errorValue, _logger);
            CheckAbort();
            _logger.WriteComment(actualMzInfoList.ToString());

            ts = sw.Elapsed;
            _logger.WriteComment("[StartGetGravity]" + ts.Minutes + "分" + ts.Seconds + "秒");

            var resultMzInfoList = new List<ResultActualMzMzInfo>();
            foreach (var targetMzInfo in targetMzList)
            {
                // Example: two trials at 45.1 u with intensity 100 and at 45.3 u with intensity
                // 300 give (4510 + 13590) / 400 = 45.25 u. A result of zero or less means no trial
                // of that target saw a peak; it sets the peak error and stops the loop.
                var centerOfGravityMz_u = actualMzInfoList.GetCenterOfGravityMz(targetMzInfo.Mz10Mu, _logger);
                _logger.WriteComment("-[centerOfGravityMz_u]" + centerOfGravityMz_u + " [targetMzInfo.Mz10Mu]" + targetMzInfo.Mz10Mu);

                if (0.0 >= centerOfGravityMz_u)
                {
                    _logger.WriteErrorComment("-[0.0 >= centerOfGravityMz_u]" + centerOfGravityMz_u);
                    errorValue = ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR;
                    break;
                }

                var actualMzInfo = new ResultActualMzMzInfo();
                actualMzInfo.TargetMz10Mu = targetMzInfo.Mz10Mu;
                _logger.WriteComment("-[actualMzInfo.TargetMz10Mu]" + actualMzInfo.TargetMz10Mu);
                // The actual m/z is converted from u into the same unit as the target. Entries
                // keep the order of targetMzList, and the later stages rely on that order.
                actualMzInfo.ActualMz10mu = MzConverter.From1uTo10Mu(centerOfGravityMz_u);
                _logger.WriteComment("-[actualMzInfo.ActualMz10mu]" + actualMzInfo.ActualMz10mu);

                resultMzInfoList.Add(actualMzInfo);
                _logger.WriteComment("-[resultMzInfo.Add(actualMzInfo)]");
            }
            CheckError(errorValue, _logger);
            
            ts = sw.Elapsed;
            _logger.WriteComment("[StartSetTable]" + ts.Minutes + "分" + ts.Seconds + "秒");
            // Converts the target/actual pairs into RF digits. The result is saved into the
            // polarity's common table inside this call.
            errorValue = SetMzAxisCalibrationResult(isPositive, resultMzInfoList);
            CheckError(errorValue, _logger);

            _logger.WriteComment("[MzCalibration][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// GetPeakMonitorDataIndex
        /// </summary>
        private int GetPeakMonitorDataIndex(uint mz10mu, PeakMonitorDataWrapper peakMonitorData)
        {
            // Returns the index of the first segment whose inclusive range holds the target.
            // Segment bounds are converted with MzConverter.To10000u and the target with
            // MzConverter.From10muTo100uu before the comparison. Returns −1 when no segment holds
            // it, which both measurement loops treat as an error.
            for (int i = 0; i < peakMonitorData.Data.Count; ++i)
            {
                if ((MzConverter.To10000u(peakMonitorData.Data[i].StartMz_u) <= MzConverter.From10muTo100uu(mz10mu))
                     && (MzConverter.From10muTo100uu(mz10mu) <= MzConverter.To10000u(peakMonitorData.Data[i].EndMz_u)))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// SetMzAxisCalibrationResult
        /// </summary>
        private ErrorCodeDefinition.ErrorCode SetMzAxisCalibrationResult(bool isPositive, List<ResultActualMzMzInfo> actualMzInfoList)
        {
            // Runs three stages on the polarity's common table. CreateTemporaryRfTable corrects
            // the RF at each measured target. ValidateTemporaryRfTable keeps the best-agreeing set
            // and replaces outliers with values on its line. SetCalibTable writes the result into
            // the MinScanSpeed table, fills that table's remaining points and copies it to every
            // effective scan speed. The table is saved after the three stages.
            _logger.WriteComment("[SetMzAxisCalibrationResult][Start]");

            // 一時テーブル作成
            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var commonVoltageTable = _commonParameter.GetCommonVoltageTable(isPositive);

            // TEST
            _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(commonVoltageTable.MsVoltageTable.CalibrationTable, isPositive));

            var rfTable = new List<CalibrationResult>();
            errorValue = CreateTemporaryRfTable(commonVoltageTable, actualMzInfoList, rfTable);
            CheckError(errorValue, _logger);

            // RF点検証
            var resultTable = new List<CalibrationResult>();
            errorValue = ValidateTemporaryRfTable(rfTable, resultTable);
            CheckError(errorValue, _logger);

            errorValue = SetCalibTable(commonVoltageTable, resultTable);
            CheckError(errorValue, _logger);

            _commonParameter.SetCommonVoltageTable(isPositive, commonVoltageTable);

            _logger.WriteComment("[SetMzAxisCalibrationResult][End]");
            return errorValue;
        }


        /// <summary>
        /// 一時テーブル作成
        /// </summary>
        private ErrorCodeDefinition.ErrorCode CreateTemporaryRfTable(VoltageTable voltageTable, List<ResultActualMzMzInfo> actualMzInfoList, List<CalibrationResult> rfTable)
        {
            // Builds one corrected RF point per measured target against the MinScanSpeed table. At
            // least two measurements and at least two table points are required, because
            // extrapolation beyond the table needs two reference points. A target found in the
            // table is corrected from its own RF. A target not found is first placed on the line
            // through neighbouring table points.
            _logger.WriteComment("[CreateTemporaryRfTable][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (1 >= actualMzInfoList.Count)
            {
                _logger.WriteErrorComment("-[1 >= actualMzInfoList.Count][actualMzInfoList]" + string.Join(",", actualMzInfoList));
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var rfVoltageTable = voltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(MinScanSpeed);
            if (null == rfVoltageTable)
            {
                _logger.WriteErrorComment("-[null == rfVoltageTable][MinScanSpeed]" + MinScanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            if (2 > rfVoltageTable.Mz10MuList.Count)
            {
                _logger.WriteErrorComment("-[2 > rfVoltageTable.Mz10MuList.Count][rfVoltageTable.Mz10MuList]" + string.Join(",", rfVoltageTable.Mz10MuList));
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            foreach (var actualMzMzInfo in actualMzInfoList)
            {
                _logger.WriteComment("-[actualMzMzInfo]" + actualMzMzInfo);
                var mzIndex = rfVoltageTable.GetMzIndex(actualMzMzInfo.TargetMz10Mu);
                _logger.WriteComment("-[mzIndex]" + mzIndex);

                // Direct case, example: original RF 1000, target 10000, actual 10020 gives a
                // difference of 20 units, a correction of 6 digits and an RF of 1006; an actual of
                // 9980 gives 994. The uint cast truncates, so 1005.7 becomes 1005.
                if (0 <= mzIndex)
                {
                    _logger.WriteComment("-[0 <= mzIndex]");
                    var orginalRf = rfVoltageTable.RfDigitList[mzIndex];
                    _logger.WriteComment("-[orginalRf]" + orginalRf);
                    var mzDiv = actualMzMzInfo.ActualMz10mu - (double)actualMzMzInfo.TargetMz10Mu;
                    _logger.WriteComment("-[mzDiv]" + mzDiv);
                    var newRfDiv = ConvertMZ_10MuToDAUnit(mzDiv);
                    _logger.WriteComment("-[newRfDiv]" + newRfDiv);
                    var resultRf = (uint)(orginalRf + newRfDiv);
                    _logger.WriteComment("-[resultRf]" + resultRf);

                    var point = new CalibrationResult();
                    point.Mz10Mu = actualMzMzInfo.TargetMz10Mu;
                    point.Rf = resultRf;
                    rfTable.Add(point);
                }
                else
                {
                    _logger.WriteComment("-[0 > mzIndex]");
                    var maxMzCount = rfVoltageTable.Mz10MuList.Count;
                    var x = new List<double>();
                    var y = new List<double>();
                    // A target below the first table point is extrapolated from the first two
                    // points.
                    if (actualMzMzInfo.TargetMz10Mu < rfVoltageTable.Mz10MuList.First())
                    {
                        _logger.WriteComment("-[actualMzMzInfo.TargetMz10Mu < rfVoltageTable.Mz10MuList[0]]");
                        _logger.WriteComment("-[rfVoltageTable.Mz10MuList[0]]" + rfVoltageTable.Mz10MuList[0]);
                        _logger.WriteComment("-[rfVoltageTable.RfDigitList[0]]" + rfVoltageTable.RfDigitList[0]);
                        _logger.WriteComment("-[rfVoltageTable.Mz10MuList[1]]" + rfVoltageTable.Mz10MuList[1]);
                        _logger.WriteComment("-[rfVoltageTable.RfDigitList[1]]" + rfVoltageTable.RfDigitList[1]);

                        x.Add(rfVoltageTable.Mz10MuList.First());
                        y.Add(rfVoltageTable.RfDigitList.First());
                        x.Add(rfVoltageTable.Mz10MuList.ElementAt(1));
                        y.Add(rfVoltageTable.RfDigitList.ElementAt(1));
                    }
                    else if (actualMzMzInfo.TargetMz10Mu > rfVoltageTable.Mz10MuList.Last())
                    {
                        // A target above the last table point is extrapolated from the last two
                        // points.
                        _logger.WriteComment("-[actualMzMzInfo.TargetMz10Mu > rfVoltageTable.Mz10MuList[maxMzCount - 1]]");
                        _logger.WriteComment("-[rfVoltageTable.Mz10MuList[0]]" + rfVoltageTable.Mz10MuList[maxMzCount - 2]);
                        _logger.WriteComment("-[rfVoltageTable.RfDigitList[0]]" + rfVoltageTable.RfDigitList[maxMzCount - 2]);
                        _logger.WriteComment("-[rfVoltageTable.Mz10MuList[1]]" + rfVoltageTable.Mz10MuList[maxMzCount - 1]);
                        _logger.WriteComment("-[rfVoltageTable.RfDigitList[1]]" + rfVoltageTable.RfDigitList[maxMzCount - 1]);

                        x.Add(rfVoltageTable.Mz10MuList[maxMzCount - 2]);
                        y.Add(rfVoltageTable.RfDigitList[maxMzCount - 2]);
                        x.Add(rfVoltageTable.Mz10MuList[maxMzCount - 1]);
                        y.Add(rfVoltageTable.RfDigitList[maxMzCount - 1]);
                    }
                    else
                    {
                        _logger.WriteComment("-[other]");
                        // Searches for the adjacent pair that strictly brackets the target. If no
                        // pair qualifies, x stays empty and the target is left out of rfTable
                        // without an error.
                        for (int j = 0; j < maxMzCount - 1; ++j)
                        {
                            if ((rfVoltageTable.Mz10MuList[j] < actualMzMzInfo.TargetMz10Mu)
                                && (actualMzMzInfo.TargetMz10Mu < rfVoltageTable.Mz10MuList[j + 1]))
                            {
                                x.Add(rfVoltageTable.Mz10MuList[j]);
                                y.Add(rfVoltageTable.RfDigitList[j]);
                                x.Add(rfVoltageTable.Mz10MuList[j + 1]);
                                y.Add(rfVoltageTable.RfDigitList[j + 1]);
                                break;
                            }
                        }
                    }


                    // Example: table points (10000, 3000) and (20000, 6000) put target 15000 at
                    // 4500. An actual of 15010 adds 3 digits, giving 4503.
                    if (2 <= x.Count)
                    {
                        _logger.WriteComment("-[2 <= x.Count][x]" + string.Join(",", x) + " [y]" + string.Join(",", y));

                        var calculatiionRf = LinearInterpolation(x[0], y[0], x[1], y[1], actualMzMzInfo.TargetMz10Mu);
                        _logger.WriteComment("-[calculatiionRf]" + calculatiionRf);

                        // An RF on the line outside 30..60000 stops the whole temporary table with
                        // AT_ERROR.
                        if ((calculatiionRf < ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU))
                            || (calculatiionRf > ConvertMZ_10MuToDAUnit(MaxMassMzRange_10MU)))
                        {
                            _logger.WriteErrorComment("-[calculatiionRf]" + calculatiionRf + " [ConvertMZ_10MuToDAUnit((double)MinMassMzRange_10MU)]" + ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU));
                            return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                        }

                        var mzDiv = actualMzMzInfo.ActualMz10mu - (double)actualMzMzInfo.TargetMz10Mu;
                        _logger.WriteComment("-[mzDiv]" + mzDiv);
                        var newRfDiv = ConvertMZ_10MuToDAUnit(mzDiv);
                        _logger.WriteComment("-[newRfDiv]" + newRfDiv);
                        var resultRf = (uint)(calculatiionRf + newRfDiv);
                        _logger.WriteComment("-[resultRf]" + resultRf);

                        var point = new CalibrationResult();
                        point.Mz10Mu = actualMzMzInfo.TargetMz10Mu;
                        point.Rf = resultRf;
                        rfTable.Add(point);
                    }
                }
            }

            _logger.WriteComment("[CreateTemporaryRfTable][End]");
            return errorValue;
        }

        /// <summary>
        /// LinearInterpolation
        /// </summary>
        private double LinearInterpolation(double x1, double y1, double x2, double y2, double trgX)
        {
            // Evaluates the straight line through (x1, y1) and (x2, y2) at trgX, extrapolating
            // outside the two points. For example, (100, 30) and (200, 60) give 45 at 150 and 75
            // at 250. When the x values are within 0.01 of each other, it returns y1 instead of
            // dividing by almost zero.
            if (0.01 > Math.Abs(x2 - x1))
            {
                return y1;
            }
            return y1 + (y2 - y1) * (trgX - x1) / (x2 - x1);
        }

        /// <summary>
        /// LinearInterpolation
        /// </summary>
        private int LinearInterpolation(uint x1, int y1, uint x2, int y2, uint trgX)
        {
            // Integer form used for the shift interpolation in the negative table. The zero test
            // uses the unsigned difference. The line is computed in double, 0.5 is added, and the
            // cast truncates toward zero. Example: (0, 10) and (100, 20) at 25 give 12.5 + 0.5 =
            // 13; a line value of −2.3 gives −1.8, which becomes −1.
            if ((x2 - x1) == 0)
            {
                return y1;
            }
            return (int)(y1 + ((double)y2 - y1) * ((double)trgX - x1) / ((double)x2 - x1) + 0.5);
        }

        /// <summary>
        /// LinearShift
        /// </summary>
        private int LinearShift(uint x1, uint y1, uint x2, uint y2, uint trgX, uint trgY)
        {
            // Returns how far (trgX, trgY) lies above the line through (x1, y1) and (x2, y2). The
            // formula is trgY − slope × trgX − intercept, with intercept = y1 − slope × x1, plus
            // 0.5, truncated. Example: (100, 30), (200, 60) and target (150, 50) give slope 0.3,
            // intercept 0, a line value of 45 and a result of 5.5, which becomes 5. Equal x values
            // throw after logging instead of returning y1.
            if ((x2 - x1) == 0)
            {
                _logger.WriteErrorComment("[LinearShift]x2 - x1 is Zero");
                throw new ArgumentException("LinearShift");
            }
            return (int)(trgY - (((double)y2 - y1) / ((double)x2 - x1)) * trgX - (y1 - (((double)y2 - y1) / ((double)x2 - x1)) * x1) + 0.5);
        }

        /// <summary>
        /// RF点検証用のテーブル作成
        /// </summary>
        private ErrorCodeDefinition.ErrorCode ValidateTemporaryRfTable(List<CalibrationResult> rfTable, List<CalibrationResult> resultTable)
        {
            // With fewer than two points, returns the m/z calibration error. Exactly two points
            // are copied unchanged, since a line through two points has nothing to test.
            // Otherwise, each adjacent pair (baseIndex − 1, baseIndex), for baseIndex from the
            // last index down to 2, becomes a candidate line. The two fitness helpers extend the
            // candidate point by point and count agreements. The candidate list with the highest
            // count goes to resultTable.
            _logger.WriteComment("[ValidateTemporaryRfTable][Start]");

            // 一時テーブル作成
            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (2 > rfTable.Count)
            {
                _logger.WriteErrorComment("-[2 > rfTable.Count][rfTable]" + string.Join(",", rfTable));
                return ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_ERR_AUTOTUNING_ERROR;
            }

            if (2 == rfTable.Count)
            {
                _logger.WriteComment("[2 == rfTable.Count][rfTable]" + string.Join(",", rfTable));
                resultTable.AddRange(rfTable);
                return ErrorCodeDefinition.ErrorCode.SUCCEED;
            }

            var calculatiionTable = new List<CalibrationResult>();
            int calculatiionFitCount = 0;
            // Example with RF 30, 60, 90 and 130 at m/z 100, 200, 300 and 400. With baseIndex 3,
            // the line through (300, 90) and (400, 130) predicts 50 at 200. The difference of 10
            // digits is 33.3 units, within 50, so the point fits and the count is 3. With
            // baseIndex 2, the line through (200, 60) and (300, 90) predicts 120 at 400; the
            // difference is again 10 and the count is 3. The tie keeps the first candidate.
            for (int baseIndex = rfTable.Count - 1; 2 <= baseIndex; baseIndex--)
            {
                _logger.WriteComment("[baseIndex]" + baseIndex);
                var currentIndex = baseIndex - 1;
                var list = new List<CalibrationResult>();
                list.Add(rfTable[currentIndex]);
                _logger.WriteComment("[rfTable[baseIndex - 1]]" + rfTable[currentIndex]);
                list.Add(rfTable[baseIndex]);
                _logger.WriteComment("[rfTable[baseIndex]]" + rfTable[baseIndex]);

                // The count starts at 2 for the base pair. Index 0 is inserted by the left helper
                // but never counted.
                var fitCount = 2;
                fitCount += ValidateFitnessLeftRange(list, rfTable, baseIndex);
                _logger.WriteComment("[ValidateFitnessLeftRange][calculatiionFitCount]" + fitCount);

                fitCount += ValidateFitnessRightRange(list, rfTable, baseIndex);
                _logger.WriteComment("[ValidateFitnessRightRange][calculatiionFitCount]" + fitCount);

                _logger.WriteComment("[fitCount]" + calculatiionFitCount + " [calculatiionFitCount]" + fitCount);
                // The strict comparison keeps the earlier candidate, the one with the higher
                // baseIndex, on a tie. Every candidate scores at least 2 against a starting value
                // of 0, so the first candidate is always taken.
                if (calculatiionFitCount < fitCount)
                {
                    calculatiionTable = new List<CalibrationResult>(list);
                    calculatiionFitCount = fitCount;
                }
            }

            resultTable.AddRange(calculatiionTable);

            _logger.WriteComment("[ValidateTemporaryRfTable][End]");
            return errorValue;
        }

        /// <summary>
        /// 一時テーブル作成(Left Range)
        /// </summary>
        private int ValidateFitnessLeftRange(List<CalibrationResult> calculatiionTable, List<CalibrationResult> rfTable, int baseIndex)
        {
            // Extends the candidate downward from baseIndex − 2 to index 1. Each point is compared
            // with the line through the two lowest entries already in the list, which grows at the
            // front. Within CalculatiionDivMzRange_10MU, that is 50 units or 15 digits, the
            // measured RF is kept and counted; otherwise the line value replaces it. A replaced
            // point lies on the line, so the next prediction uses the same line. Index 0 is added
            // unchanged at the end, without a test.
            _logger.WriteComment("[ValidateFitnessLeftRange][Start]");
            var fitCount = 0;
            for (int i = baseIndex - 2; 1 <= i; i--)
            {
                _logger.WriteComment("[i]" + i + " [baseIndex]" + baseIndex);
                var setX = new List<double>();
                var setY = new List<double>();

                _logger.WriteComment("-[calculatiionTable[0].Mz10Mu]" + calculatiionTable[0].Mz10Mu);
                _logger.WriteComment("-[calculatiionTable[0].Rf]" + calculatiionTable[0].Rf);
                _logger.WriteComment("-[calculatiionTable[1].Mz10Mu]" + calculatiionTable[1].Mz10Mu);
                _logger.WriteComment("-[calculatiionTable[1].Rf]" + calculatiionTable[1].Rf);

                setX.Add(calculatiionTable[0].Mz10Mu);
                setY.Add(calculatiionTable[0].Rf);
                setX.Add(calculatiionTable[1].Mz10Mu);
                setY.Add(calculatiionTable[1].Rf);

                var adjustMz = rfTable[i].Mz10Mu;
                var adjustRf = rfTable[i].Rf;
                _logger.WriteComment("-[adjustMz]" + adjustMz + " [adjustRf]" + adjustRf);

                var calculatiionRf = LinearInterpolation(setX[0], setY[0], setX[1], setY[1], adjustMz);
                _logger.WriteComment("-[calculatiionRf]" + calculatiionRf + " [x[0]]" + setX[0] + " [y[0]]" + setY[0]
                     + " [x[1]]" + setX[1] + " [y[1]]" + setY[1] + " [adjustMz]" + adjustMz);
                // A non-positive prediction returns 0 at once. The points not yet visited, and
                // index 0, are then not added to this candidate.
                if (calculatiionRf <= 0.0)
                {
                    _logger.WriteComment("-[0.0 >= calculatiionRf][calculatiionRf]" + calculatiionRf);

                    return 0;
                }

                uint resultRF = 0;
                var divrf_abs = Math.Abs(adjustRf - calculatiionRf);
                _logger.WriteComment("-[divrf_abs]" + divrf_abs + " [adjustRf]" + adjustRf + " [calculatiionRf]" + calculatiionRf);

                // Example: a deviation of 12 digits is 40 units and fits; one of 16 digits is 53.3
                // units and is replaced.
                if (ConvertMZ_DAUnitTo10Mu(divrf_abs) <= CalculatiionDivMzRange_10MU)
                {
                    _logger.WriteComment("-[adjustRf]" + adjustRf);
                    resultRF = adjustRf;
                    fitCount++;
                    _logger.WriteComment("-[resultRF]" + resultRF);
                    _logger.WriteComment("-[fitCount]" + fitCount);
                }
                else
                {
                    _logger.WriteComment("-[calculatiionRf]" + calculatiionRf);
                    // Clamps to the uint range before the cast so a very large prediction does not
                    // overflow the conversion.
                    if (uint.MaxValue < calculatiionRf)
                    {
                        calculatiionRf = uint.MaxValue;
                    }

                    resultRF = (uint)calculatiionRf;

                    _logger.WriteComment("-[resultRF]" + resultRF);
                }

                var point = new CalibrationResult();
                point.Mz10Mu = adjustMz;
                point.Rf = resultRF;

                calculatiionTable.Insert(0, point);
            }

            var resultList = new CalibrationResult();
            resultList.Mz10Mu = rfTable[0].Mz10Mu;
            resultList.Rf = rfTable[0].Rf;
            calculatiionTable.Insert(0, resultList);
            _logger.WriteComment("-[fitCount]" + fitCount);
            _logger.WriteComment("[ValidateFitnessLeftRange][End]");
            return fitCount;
        }

        /// <summary>
        /// 一時テーブル作成(Right Range)
        /// </summary>
        private int ValidateFitnessRightRange(List<CalibrationResult> calculatiionTable, List<CalibrationResult> rfTable, int baseIndex)
        {
            // Mirror of the left helper going upward from baseIndex + 1 to the last point. It uses
            // the two highest entries and appends to the end. Listing the last entry before the
            // second-to-last does not change the line. Index 0 is not involved, and points above
            // the top are all counted or replaced the same way.
            _logger.WriteComment("[ValidateFitnessRightRange][Start]");
            var fitCount = 0;
            for (int i = baseIndex + 1; i < rfTable.Count; ++i)
            {
                _logger.WriteComment("[i]" + i + " [baseIndex]" + baseIndex);
                var setX = new List<double>();
                var setY = new List<double>();

                _logger.WriteComment("-[calculatiionTable[calculatiionTable.Count - 1].Mz10Mu]" + calculatiionTable[calculatiionTable.Count - 1].Mz10Mu);
                _logger.WriteComment("-[calculatiionTable[calculatiionTable.Count - 1].Rf]" + calculatiionTable[calculatiionTable.Count - 1].Rf);
                _logger.WriteComment("-[calculatiionTable[calculatiionTable.Count - 2].Mz10Mu]" + calculatiionTable[calculatiionTable.Count - 2].Mz10Mu);
                _logger.WriteComment("-[calculatiionTable[calculatiionTable.Count - 2].Rf]" + calculatiionTable[calculatiionTable.Count - 2].Rf);


                setX.Add(calculatiionTable[calculatiionTable.Count - 1].Mz10Mu);
                setY.Add(calculatiionTable[calculatiionTable.Count - 1].Rf);
                setX.Add(calculatiionTable[calculatiionTable.Count - 2].Mz10Mu);
                setY.Add(calculatiionTable[calculatiionTable.Count - 2].Rf);



                var adjustMz = rfTable[i].Mz10Mu;
                var adjustRf = rfTable[i].Rf;

                _logger.WriteComment("-[adjustMz]" + adjustMz + " [adjustRf]" + adjustRf);

                var calculatiionRf = LinearInterpolation(setX[0], setY[0], setX[1], setY[1], adjustMz);
                _logger.WriteComment("-[calculatiionRf]" + calculatiionRf + " [x[0]]" + setX[0] + " [y[0]]" + setY[0]
                     + " [x[1]]" + setX[1] + " [y[1]]" + setY[1] + " [adjustMz]" + adjustMz);

                // A non-positive prediction returns 0 and leaves the points not yet visited out of
                // the candidate.
                if (calculatiionRf <= 0.0)
                {
                    _logger.WriteComment("-[0.0 >= calculatiionRf][calculatiionRf]" + calculatiionRf);
                    return 0;
                }

                uint resultRF = 0;
                var divrf_abs = Math.Abs(adjustRf - calculatiionRf);
                _logger.WriteComment("-[divrf_abs]" + divrf_abs + " [adjustRf]" + adjustRf + " [calculatiionRf]" + calculatiionRf);
                if (ConvertMZ_DAUnitTo10Mu(divrf_abs) <= CalculatiionDivMzRange_10MU)
                {
                    _logger.WriteComment("-[adjustRf]" + adjustRf);
                    resultRF = adjustRf;
                    fitCount++;
                    _logger.WriteComment("-[resultRF]" + resultRF);
                    _logger.WriteComment("-[fitCount]" + fitCount);
                }
                else
                {
                    _logger.WriteComment("-[calculatiionRf]" + calculatiionRf);
                    if (uint.MaxValue < calculatiionRf)
                    {
                        calculatiionRf = uint.MaxValue;
                    }

                    resultRF = (uint)calculatiionRf;

                    _logger.WriteComment("-[resultRF]" + resultRF);
                }

                var point = new CalibrationResult();
                point.Mz10Mu = adjustMz;
                point.Rf = resultRF;

                calculatiionTable.Add(point);
            }

            _logger.WriteComment("-[fitCount]" + fitCount);
            _logger.WriteComment("[ValidateFitnessRightRange][End]");
            return fitCount;
        }

        /// <summary>
        /// Calibテーブルセット
        /// </summary>
        private ErrorCodeDefinition.ErrorCode SetCalibTable(VoltageTable voltageTable, List<CalibrationResult> resultTable)
        {
            // Requires at least two result points and fills every used m/z point of the
            // MinScanSpeed table. Measured points take their result RF; the others are
            // interpolated or extrapolated from the results, checked against 30..60000 and
            // truncated. The whole RfTableList is then rebuilt from this table. Every scan speed
            // therefore starts from the m/z-calibrated base before ScanSpeedCalibration adjusts
            // it.
            _logger.WriteComment("[SetCalibTable][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (1 >= resultTable.Count)
            {
                _logger.WriteErrorComment("-[1 >= resultTable.Count][resultTable]" + resultTable);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var rfVoltageTable = voltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(MinScanSpeed);
            if (null == rfVoltageTable)
            {
                _logger.WriteErrorComment("-[null == rfVoltageTable][MinScanSpeed]" + MinScanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var resultMaxCount = resultTable.Count;
            _logger.WriteComment("-[resultMaxCount]" + resultMaxCount);

            foreach (var voltageTableMz10Mu in rfVoltageTable.Mz10MuList)
            {
                _logger.WriteComment("-[voltageTableMz10Mu]" + voltageTableMz10Mu);
                // A zero m/z marks the end of the used points in Mz10MuList.
                if (0 == voltageTableMz10Mu)
                {
                    _logger.WriteComment("-[0 == voltageTableMz10Mu]break");
                    break;
                }
                var mzIndex = rfVoltageTable.GetMzIndex(voltageTableMz10Mu);
                _logger.WriteComment("-[mzIndex]" + mzIndex + " [voltageTableMz10Mu]" + voltageTableMz10Mu);

                // Points with an exact m/z match take the result RF. If resultTable held the same
                // m/z twice, First would take the earlier entry.
                if (resultTable.Any(x => x.Mz10Mu == voltageTableMz10Mu))
                {
                    _logger.WriteComment("-[Exist voltageTableMz10Mu]" + voltageTableMz10Mu);
                    var resultPointData = resultTable.Where(x => x.Mz10Mu == voltageTableMz10Mu).First();
                    rfVoltageTable.RfDigitList[mzIndex] = resultPointData.Rf;
                    _logger.WriteComment("-[mzIndex]" + mzIndex + " [resultPointData]" + resultPointData);
                }
                else
                {
                    _logger.WriteComment("-[Not Exist voltageTableMz10Mu]" + voltageTableMz10Mu);
                    var x = new List<double>();
                    var y = new List<double>();
                    // Below the lowest result, the first two results are used; above the highest,
                    // the last two.
                    if (voltageTableMz10Mu < resultTable[0].Mz10Mu)
                    {
                        _logger.WriteComment("-[resultTable[0].Mz10Mu]" + resultTable[0].Mz10Mu);
                        _logger.WriteComment("-[resultTable[0].Rf]" + resultTable[0].Rf);
                        _logger.WriteComment("-[resultTable[1].Mz10Mu]" + resultTable[1].Mz10Mu);
                        _logger.WriteComment("-[resultTable[1].Rf]" + resultTable[1].Rf);

                        x.Add(resultTable[0].Mz10Mu);
                        y.Add(resultTable[0].Rf);
                        x.Add(resultTable[1].Mz10Mu);
                        y.Add(resultTable[1].Rf);
                    }
                    else if (resultTable[resultMaxCount - 1].Mz10Mu < voltageTableMz10Mu)
                    {
                        _logger.WriteComment("-[resultTable[resultMaxCount - 2].Mz10Mu]" + resultTable[resultMaxCount - 2].Mz10Mu);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 2].Rf]" + resultTable[resultMaxCount - 2].Rf);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 1].Mz10Mu]" + resultTable[resultMaxCount - 1].Mz10Mu);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 1].Rf]" + resultTable[resultMaxCount - 1].Rf);

                        x.Add(resultTable[resultMaxCount - 2].Mz10Mu);
                        y.Add(resultTable[resultMaxCount - 2].Rf);
                        x.Add(resultTable[resultMaxCount - 1].Mz10Mu);
                        y.Add(resultTable[resultMaxCount - 1].Rf);
                    }
                    else
                    {
                        _logger.WriteComment("-[resultMaxCount]" + resultMaxCount);
                        // The pairs are compared in list order, so a bracket is found only while
                        // resultTable ascends by m/z. A point inside the range that equals no
                        // result lies strictly between some pair and is found before j + 1 passes
                        // the end.
                        for (int j = 0; j < resultMaxCount; ++j)
                        {
                            if ((resultTable[j].Mz10Mu < voltageTableMz10Mu)
                                && (voltageTableMz10Mu < resultTable[j + 1].Mz10Mu))
                            {
                                _logger.WriteComment("-[resultTable[j].Mz10Mu]" + resultTable[j].Mz10Mu);
                                _logger.WriteComment("-[resultTable[j].Rf]" + resultTable[j].Rf);
                                _logger.WriteComment("-[resultTable[j + 1].Mz10Mu]" + resultTable[j + 1].Mz10Mu);
                                _logger.WriteComment("-[resultTable[j + 1].Rf]" + resultTable[j + 1].Rf);

                                x.Add(resultTable[j].Mz10Mu);
                                y.Add(resultTable[j].Rf);
                                x.Add(resultTable[j + 1].Mz10Mu);
                                y.Add(resultTable[j + 1].Rf);
                                break;
                            }
                        }
                    }

                    // Example: results (10000, 3006) and (20000, 6000) give a table point at 12000
                    // the value 3006 + 2994 × 0.2 = 3604.8, stored as 3604.
                    if (2 <= x.Count)
                    {
                        _logger.WriteComment("-[2 <= x.Count][x]" + string.Join(",", x) + " [y]" + string.Join(",", y));

                        var calculatiionRf = LinearInterpolation(x[0], y[0], x[1], y[1], voltageTableMz10Mu);
                        _logger.WriteComment("-[calculatiionRf]" + calculatiionRf);

                        if ((calculatiionRf < ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU))
                            || (calculatiionRf > ConvertMZ_10MuToDAUnit(MaxMassMzRange_10MU)))
                        {
                            _logger.WriteErrorComment("-[calculatiionRf]" + calculatiionRf + " [ConvertMZ_10MuToDAUnit((double)MinMassMzRange_10MU)]" + ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU));
                            return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                        }

                        rfVoltageTable.RfDigitList[mzIndex] = (uint)calculatiionRf;
                    }
                }
            }

            // The copy is taken after all edits above. Each effective slot then receives its own
            // separate Clone of it.
            var clonetRfVoltageTable = rfVoltageTable.Clone();

            var tableCount = voltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Count;
            _logger.WriteComment("-[tableCount]" + tableCount);

            var effectCount = voltageTable.MsVoltageTable.CalibrationTable.GetEffectiveScanSpeedCount();
            _logger.WriteComment("-[effectCount]" + effectCount);

            // RfTableList is cleared and refilled up to the length of ScanSpeedupersList. The
            // first GetEffectiveScanSpeedCount slots receive copies of the base table and the
            // remaining slots receive empty tables.
            voltageTable.MsVoltageTable.CalibrationTable.RfTableList.Clear();

            for (int i = 0; i < tableCount; ++i)
            {
                if (i < effectCount)
                {
                    voltageTable.MsVoltageTable.CalibrationTable.RfTableList.Add(clonetRfVoltageTable.Clone());
                }
                else
                {
                    voltageTable.MsVoltageTable.CalibrationTable.RfTableList.Add(new RFVoltageTable());
                }
            }

            // TEST
            _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(voltageTable.MsVoltageTable.CalibrationTable, voltageTable.Polarity == Polarity.Positive));

            _logger.WriteComment("[SetCalibTable][End]");
            return errorValue;
        }


        /// <summary>
        /// Calibテーブルセット（スキャンスピード別）
        /// </summary>
        private ErrorCodeDefinition.ErrorCode SetCalibTableForOtherScanSpeed(VoltageTable voltageTable, List<CalibrationResult> resultTable, uint scanSpeed)
        {
            // Performs the same point filling as SetCalibTable, but only for the table of the
            // given scan speed, with no cloning and no rebuilding of the other slots. The edits
            // stay in the table object inside voltageTable, which SetSpeedAxisCalibrationResult
            // saves afterwards.
            _logger.WriteComment("[SetCalibTableForOtherScanSpeed][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (1 >= resultTable.Count)
            {
                _logger.WriteErrorComment("-[1 >= resultTable.Count][resultTable]" + resultTable);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var rfVoltageTable = voltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(scanSpeed);
            if (null == rfVoltageTable)
            {
                _logger.WriteErrorComment("-[null == rfVoltageTable][ScanSpeed]" + scanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var resultMaxCount = resultTable.Count;
            _logger.WriteComment("-[resultMaxCount]" + resultMaxCount);

            foreach (var voltageTableMz10Mu in rfVoltageTable.Mz10MuList)
            {
                _logger.WriteComment("-[voltageTableMz10Mu]" + voltageTableMz10Mu);
                if (0 == voltageTableMz10Mu)
                {
                    _logger.WriteComment("-[0 == voltageTableMz10Mu]break");
                    break;
                }
                var mzIndex = rfVoltageTable.GetMzIndex(voltageTableMz10Mu);
                _logger.WriteComment("-[mzIndex]" + mzIndex + " [voltageTableMz10Mu]" + voltageTableMz10Mu);

                if (resultTable.Any(x => x.Mz10Mu == voltageTableMz10Mu))
                {
                    _logger.WriteComment("-[Exist voltageTableMz10Mu]" + voltageTableMz10Mu);
                    var resultPointData = resultTable.Where(x => x.Mz10Mu == voltageTableMz10Mu).First();
                    rfVoltageTable.RfDigitList[mzIndex] = resultPointData.Rf;
                    _logger.WriteComment("-[mzIndex]" + mzIndex + " [resultPointData]" + resultPointData);
                }
                else
                {
                    _logger.WriteComment("-[Not Exist voltageTableMz10Mu]" + voltageTableMz10Mu);
                    var x = new List<double>();
                    var y = new List<double>();
                    if (voltageTableMz10Mu < resultTable[0].Mz10Mu)
                    {
                        _logger.WriteComment("-[resultTable[0].Mz10Mu]" + resultTable[0].Mz10Mu);
                        _logger.WriteComment("-[resultTable[0].Rf]" + resultTable[0].Rf);
                        _logger.WriteComment("-[resultTable[1].Mz10Mu]" + resultTable[1].Mz10Mu);
                        _logger.WriteComment("-[resultTable[1].Rf]" + resultTable[1].Rf);

                        x.Add(resultTable[0].Mz10Mu);
                        y.Add(resultTable[0].Rf);
                        x.Add(resultTable[1].Mz10Mu);
                        y.Add(resultTable[1].Rf);
                    }
                    else if (resultTable[resultMaxCount - 1].Mz10Mu < voltageTableMz10Mu)
                    {
                        _logger.WriteComment("-[resultTable[resultMaxCount - 2].Mz10Mu]" + resultTable[resultMaxCount - 2].Mz10Mu);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 2].Rf]" + resultTable[resultMaxCount - 2].Rf);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 1].Mz10Mu]" + resultTable[resultMaxCount - 1].Mz10Mu);
                        _logger.WriteComment("-[resultTable[resultMaxCount - 1].Rf]" + resultTable[resultMaxCount - 1].Rf);

                        x.Add(resultTable[resultMaxCount - 2].Mz10Mu);
                        y.Add(resultTable[resultMaxCount - 2].Rf);
                        x.Add(resultTable[resultMaxCount - 1].Mz10Mu);
                        y.Add(resultTable[resultMaxCount - 1].Rf);
                    }
                    else
                    {
                        _logger.WriteComment("-[resultMaxCount]" + resultMaxCount);
                        for (int j = 0; j < resultMaxCount; ++j)
                        {
                            if ((resultTable[j].Mz10Mu < voltageTableMz10Mu)
                                && (voltageTableMz10Mu < resultTable[j + 1].Mz10Mu))
                            {
                                _logger.WriteComment("-[resultTable[j].Mz10Mu]" + resultTable[j].Mz10Mu);
                                _logger.WriteComment("-[resultTable[j].Rf]" + resultTable[j].Rf);
                                _logger.WriteComment("-[resultTable[j + 1].Mz10Mu]" + resultTable[j + 1].Mz10Mu);
                                _logger.WriteComment("-[resultTable[j + 1].Rf]" + resultTable[j + 1].Rf);

                                x.Add(resultTable[j].Mz10Mu);
                                y.Add(resultTable[j].Rf);
                                x.Add(resultTable[j + 1].Mz10Mu);
                                y.Add(resultTable[j + 1].Rf);

                                break;
                            }
                        }
                    }

                    if (2 <= x.Count)
                    {
                        _logger.WriteComment("-[2 <= x.Count][x]" + string.Join(",", x) + " [y]" + string.Join(",", y));

                        var calculatiionRf = LinearInterpolation(x[0], y[0], x[1], y[1], voltageTableMz10Mu);
                        _logger.WriteComment("-[calculatiionRf]" + calculatiionRf);

                        if ((calculatiionRf < ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU))
                            || (calculatiionRf > ConvertMZ_10MuToDAUnit(MaxMassMzRange_10MU)))
                        {
                            _logger.WriteErrorComment("-[calculatiionRf]" + calculatiionRf + " [ConvertMZ_10MuToDAUnit((double)MinMassMzRange_10MU)]" + ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU));
                            return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                        }

                        rfVoltageTable.RfDigitList[mzIndex] = (uint)calculatiionRf;
                    }
                }
            }
            // TEST
            _logger.WriteComment(AutoTuningOutputLogger.GetRfTableList(voltageTable.MsVoltageTable.CalibrationTable, voltageTable.Polarity == Polarity.Positive));

            _logger.WriteComment("[SetCalibTableForOtherScanSpeed][End]");
            return errorValue;
        }


        /// <summary>
        /// スキャンスピード校正
        /// </summary>
        private ErrorCodeDefinition.ErrorCode ScanSpeedCalibration(bool isPositive, IEnumerable<TargetMzInfo> targetMzList, IEnumerable<uint> scanSpeedList)
        {
            // For each scan speed in turn, this measures every target the same way MzCalibration
            // does, but with the monitor running at that speed. It then forms one actual m/z per
            // target and corrects the tables through SetSpeedAxisCalibrationResult. Results of
            // earlier speeds stay in resultMzInfoList, so each correction call sees every speed
            // measured so far.
            _logger.WriteComment("[ScanSpeedCalibration][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var actualMzInfoListAll = new List<ActualMzInfoList>();
            var resultMzInfoList = new List<CenterMzInfoOf1ScanSpeed>();

            foreach (var scanSpeed in scanSpeedList)
            {
                ts = sw.Elapsed;
                _logger.WriteComment("[StartScanLoop]" + ts.Minutes + "分" + ts.Seconds + "秒");
                _logger.WriteComment("-[scanSpeed]" + scanSpeed);

                // A new list for each speed, so each centre of gravity uses only that speed's
                // trials.
                var actualMzInfoList = new ActualMzInfoList();
                foreach (var targetMzInfo in targetMzList)
                {
                    ts = sw.Elapsed;
                    _logger.WriteComment("[StartMzLoop]" + ts.Minutes + "分" + ts.Seconds + "秒");
                    _logger.WriteComment("-[targetMzInfo]" + targetMzInfo);

                    if (isPositive)
                    {
                        if (MzConverter.From10000uTo10Mu(450500) == targetMzInfo.Mz10Mu)
                        {
                            // Applies the bias voltage found by the sweep in MzCalibration; no new
                            // sweep is run here.
                            var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                            SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(890500), 130);
                            SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(1681000), 130);
                            SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.DLQBias, InSourceCID_DLQABias);
                            SetVoltageTableValue(acquisitionVoltageTable, CoMSVoltageID.QArrayBias, InSourceCID_DLQABias);

                            _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                            CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));
                            _logger.WriteComment("-[SetAcquisitionVoltageTable][End]");

                        }
                        else if (MzConverter.From10000uTo10Mu(890500) == targetMzInfo.Mz10Mu)
                        {
                            // do nothing..
                        }
                        else
                        {
                            var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                            _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                            CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));
                            _logger.WriteComment("-[SetAcquisitionVoltageTable][End][ErrorCode]" + errorValue);

                        }

                    }
                    else
                    {
                        var acquisitionVoltageTable = CommonParameter.GetCommonVoltageTable(isPositive);

                        _logger.WriteComment("-[SetAcquisitionVoltageTable][Start]");
                        CheckErrorAndAbort(_instrumentCommonFunctions.SetAcquisitionVoltageTable(isPositive, acquisitionVoltageTable));
                        _logger.WriteComment("-[SetAcquisitionVoltageTable][End][ErrorCode]" + errorValue);
                    }

                    var peakMonitorCondition = new PeakMonitorCondition();

                    // Same narrow condition as in MzCalibration, but at the current scan speed
                    // instead of MinScanSpeed.
                    peakMonitorCondition.SetNarrowCondition(isPositive, scanSpeed
                                           , targetMzList
                                                .Where(x => x.Mz10Mu == targetMzInfo.Mz10Mu)
                                                .Select(x => x.Mz10Mu));
                    _logger.WriteComment("-[SetNarrowCondition][isPositive]" + isPositive.ToString()
                                           + " [targetMzList]" + string.Join(",", targetMzList)
                                           + " [scanSpeed]" + scanSpeed);

                    _logger.WriteComment("-[StartPeakMonitor][Start]");
                    errorValue = _instrumentCommonFunctions.StartPeakMonitor(peakMonitorCondition, _ChangeManualTuningStateNotify, _cancelToken, _logger);

                    _logger.WriteComment("-[StartPeakMonitor][End][ErrorCode]" + errorValue);


                    foreach (var trialCount in Enumerable.Range(0, this.MaxRetryCount))
                    {
                        ts = sw.Elapsed;
                        _logger.WriteComment("[StartTrial]" + ts.Minutes + "分" + ts.Seconds + "秒");
                        _logger.WriteComment("-[actionCount]" + trialCount);

                        var actualMzInfoOf1Try = new ActualMzInfoOf1Try();

                        var centroidResult = new ActualMzInfo();
                        centroidResult.TargetMz10Mu = targetMzInfo.Mz10Mu;

                        var retryCount = 0;
                        bool isRetry = false;

                        do
                        {
                            _logger.WriteComment("-[trialCount]" + retryCount + " [isRetry]" + isRetry.ToString());

                            isRetry = false;

                            if (IsStop(errorValue))
                            {
                                break;
                            }

                            _logger.WriteComment("-[ClearPeakMonitorData][Start]");
                            errorValue = _instrumentCommonFunctions.ClearPeakMonitorData();
                            _logger.WriteComment("-[ClearPeakMonitorData][End][ErrorCode]" + errorValue);

                            if (IsStop(errorValue))
                            {
                                break;
                            }

                            _logger.WriteComment("-[GetPeakMonitorData][Start]");
                            PeakMonitorDataWrapper peakMonitorData;
                            errorValue = _instrumentCommonFunctions.GetPeakMonitorData(_cancelToken, out peakMonitorData);
                            _logger.WriteComment("-[GetPeakMonitorData][End][ErrorCode]" + errorValue);

                            // TEST:
                            _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(peakMonitorData));

                            if (IsStop(errorValue))
                            {
                                break;
                            }

                            PeakMonitor.Value = peakMonitorData;

                            var peakDataIndex = GetPeakMonitorDataIndex(targetMzInfo.Mz10Mu, peakMonitorData);
                            if (0 > peakDataIndex)
                            {
                                _logger.WriteErrorComment("-[peakDataIndex < 0][targetMzInfo.Mz10Mu]" + targetMzInfo.Mz10Mu);
                                // A missing segment is reported as AT_ERROR here, whereas
                                // MzCalibration uses the peak error code.
                                errorValue = ErrorCodeDefinition.ErrorCode.AT_ERROR;
                            }

                            if (IsStop(errorValue))
                            {
                                break;
                            }

                            if (0 < peakMonitorData.Data[peakDataIndex].CentroidIntensityList.Count)
                            {
                                var result = peakMonitorData.Data[peakDataIndex].MaxPeakTopCentroid;
                                _logger.WriteComment("-[Detect Centroid][resultMz]" + result.Mz_u
                                       + " [result.Intensity]" + result.Intensity);

                                centroidResult.Mz_u = result.Mz_u;
                                centroidResult.Intensity = result.Intensity;

                            }
                            else
                            {
                                _logger.WriteComment("-[Not Detect Centroid]");
                                _logger.WriteComment("-[Wait 3sec]");
                                Thread.Sleep(3000);

                                centroidResult.Mz_u = 0;
                                centroidResult.Intensity = 0;
                            }


                            actualMzInfoOf1Try.MzInfoList.Add(centroidResult);

                            if (IsStop(errorValue))
                            {
                                break;
                            }

                            if (false == isRetry)
                            {
                                actualMzInfoList.TryList.Add(actualMzInfoOf1Try);
                                break;
                            }

                            retryCount++;
                            if (retryCount > MAX_ATTEMPT_COUNT)
                            {
                                _logger.WriteErrorComment("-[Over Retry Count][trialCount]" + retryCount);
                                // Going beyond the pass limit here records the scan-speed peak
                                // error code.
                                errorValue = ErrorCodeDefinition.ErrorCode.TUNE_SPCAL_PEAK_ERR_AUTOTUNING_ERROR;
                                break;
                            }
                        } while (isRetry == true);

                        if (IsStop(errorValue))
                        {
                            break;
                        }
                    }


                    _logger.WriteComment("-[StopPeakMonitor][Start]");
                    _instrumentCommonFunctions.StopPeakMonitor(_ChangeManualTuningStateNotify);
                    _logger.WriteComment("-[StopPeakMonitor][End][ErrorCode]");
                }

                // Errors are tested once per speed, after every target has been monitored and
                // stopped.
                CheckError(errorValue, _logger);
                CheckAbort();

                ts = sw.Elapsed;
                _logger.WriteComment("[StartGetGravity]" + ts.Minutes + "分" + ts.Seconds + "秒");

                var resultMzInfo = new CenterMzInfoOf1ScanSpeed();
                resultMzInfo.ScanSpeed = scanSpeed;

                foreach (var targetMzInfo in targetMzList)
                {
                    double centerOfGravityMz_u = 0;
                    // Below PermissibleNoPeakScanSpeed (15000), every target needs a peak: for
                    // 7500, a missing peak sets AT_ERROR. At 15000 the loose form is used instead.
                    if (PermissibleNoPeakScanSpeed > scanSpeed)
                    {
                        _logger.WriteComment("-[PermissibleNoPeakScanSpeed > scanSpeed][scanSpeed]" + scanSpeed);

                        centerOfGravityMz_u = actualMzInfoList.GetCenterOfGravityMz(targetMzInfo.Mz10Mu, _logger);
                        _logger.WriteComment("-[centerOfGravityMz_u]" + centerOfGravityMz_u + " [targetMzInfo.Mz10Mu]" + targetMzInfo.Mz10Mu);


                        if (0.0 >= centerOfGravityMz_u)
                        {
                            _logger.WriteErrorComment("-[0.0 >= centerOfGravityMz_u]" + centerOfGravityMz_u);
                            errorValue = ErrorCodeDefinition.ErrorCode.AT_ERROR;
                            break;
                        }
                    }
                    else
                    {
                        _logger.WriteComment("-[PermissibleNoPeakScanSpeed <= scanSpeed][scanSpeed]" + scanSpeed);

                        // The loose form skips entries with zero intensity or non-positive m/z and
                        // returns 0 when nothing is left.
                        centerOfGravityMz_u = actualMzInfoList.GetLooselyCenterOfGravityMz(targetMzInfo.Mz10Mu);
                        _logger.WriteComment("-[centerOfGravityMz_u]" + centerOfGravityMz_u + " [targetMzInfo.Mz10Mu]" + targetMzInfo.Mz10Mu);
                    }

                    var actualMzInfo = new ResultActualMzMzInfo();
                    actualMzInfo.TargetMz10Mu = targetMzInfo.Mz10Mu;
                    // When no peak was seen, the actual m/z is set to the target. The difference
                    // is then 0, so that point's RF is left as it was.
                    actualMzInfo.ActualMz10mu = (0.0 < centerOfGravityMz_u) ? MzConverter.From1uTo10Mu(centerOfGravityMz_u) : targetMzInfo.Mz10Mu;

                    resultMzInfo.MzInfoList.Add(actualMzInfo);
                }
                CheckError(errorValue, _logger);

                actualMzInfoListAll.Add(actualMzInfoList);
                resultMzInfoList.Add(resultMzInfo);
                _logger.WriteComment(string.Join(",", actualMzInfoListAll));

                ts = sw.Elapsed;
                _logger.WriteComment("[StartSetTable]" + ts.Minutes + "分" + ts.Seconds + "秒");

                // Called after each speed with the growing list: the first call sees [7500] and
                // the second sees [7500, 15000]. Only the last entry is corrected on each call.
                errorValue = SetSpeedAxisCalibrationResult(isPositive, resultMzInfoList);
                CheckError(errorValue, _logger);
            }

            _logger.WriteComment("[ScanSpeedCalibration][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// SetSpeedAxisCalibrationResult
        /// </summary>
        private ErrorCodeDefinition.ErrorCode SetSpeedAxisCalibrationResult(bool isPositive, List<CenterMzInfoOf1ScanSpeed> resultMzInfoList)
        {
            // Corrects the table of the most recently measured scan speed, then extends the
            // correction along the scan-speed axis. The latest speed's RF at each target is drawn
            // on a line against the previous anchor speed. Other listed speeds from the previous
            // anchor onward are interpolated or extrapolated on that line. The common table is
            // saved at the end.
            _logger.WriteComment("[SetSpeedAxisCalibrationResult][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            var temporaryRfTable = new List<CalibrationResult>();

            var resultMzInfo = resultMzInfoList.Last();
            _logger.WriteComment("-[resultMzInfo]" + resultMzInfo);

            // Anchor list: MinScanSpeed followed by each measured speed, giving [125, 7500] after
            // the first call and [125, 7500, 15000] after the second.
            var calibratedScanSpeed = new List<uint>();
            calibratedScanSpeed.Add(MinScanSpeed);
            calibratedScanSpeed.AddRange(resultMzInfoList.Select(x => x.ScanSpeed));
            _logger.WriteComment("-[calibratedScanSpeed]" + string.Join(",", calibratedScanSpeed));

            // At least two targets are needed, because the validation and the table fill below
            // need two points.
            if (1 >= resultMzInfo.MzInfoList.Count)
            {
                _logger.WriteErrorComment("-[1 >= resultMzInfo.MzInfoList.Count][resultMzInfo.MzInfoList]" + string.Join(",", resultMzInfo.MzInfoList));
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            var commonVoltageTable = _commonParameter.GetCommonVoltageTable(isPositive);

            var rfVoltageTable = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(resultMzInfo.ScanSpeed);
            if (null == rfVoltageTable)
            {
                _logger.WriteErrorComment("-[null == rfVoltageTable][resultMzInfo.ScanSpeed]" + resultMzInfo.ScanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            //
            // １・スピード補正の超長スキャンスピード点の結果(単位：RfTable Digit)をRF VoltageTableに上書き
            // 
            var speedIndex = commonVoltageTable.MsVoltageTable.CalibrationTable.GetScanSpeedIndex(resultMzInfo.ScanSpeed);
            // The index only has to exist; it is not used beyond this check.
            if (0 > speedIndex)
            {
                _logger.WriteErrorComment("-[0 > speedIndex][speedIndex]" + speedIndex
                    + " [resultMzInfo.ScanSpeed]" + resultMzInfo.ScanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            foreach (var actualMzMzInfo in resultMzInfo.MzInfoList)
            {
                _logger.WriteComment("-[actualMzMzInfo]" + actualMzMzInfo);
                var mzIndex = rfVoltageTable.GetMzIndex(actualMzMzInfo.TargetMz10Mu);
                _logger.WriteComment("-[mzIndex]" + mzIndex);

                if (0 > mzIndex)
                {
                    _logger.WriteErrorComment("-[0 > mzIndex][actualMzMzInfo.TargetMz10Mu]" + actualMzMzInfo.TargetMz10Mu);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                // Same correction as the direct case in CreateTemporaryRfTable: RF 1000 with an
                // actual 10 units above the target becomes 1003. It is written into this speed's
                // table at once and also collected for validation.
                var orginalRf = rfVoltageTable.RfDigitList[mzIndex];
                _logger.WriteComment("-[orginalRf]" + orginalRf);
                var mzDiv = actualMzMzInfo.ActualMz10mu - (double)actualMzMzInfo.TargetMz10Mu;
                _logger.WriteComment("-[mzDiv]" + mzDiv);
                var newRfDiv = ConvertMZ_10MuToDAUnit(mzDiv);
                _logger.WriteComment("-[newRfDiv]" + newRfDiv);
                var resultRf = (uint)(orginalRf + newRfDiv);
                _logger.WriteComment("-[resultRf]" + resultRf);

                rfVoltageTable.RfDigitList[mzIndex] = resultRf;

                _logger.WriteComment("-[actualMzMzInfo.ActualMz10mu]" + actualMzMzInfo.ActualMz10mu);
                var rfInfo = new CalibrationResult();
                rfInfo.Mz10Mu = actualMzMzInfo.TargetMz10Mu;
                rfInfo.Rf = resultRf;
                temporaryRfTable.Add(rfInfo);
            }

            //
            // ２・上書きされたRFVoltageTableの内容の検証
            // 
            var resultTable = new List<CalibrationResult>();
            // Validation may replace outliers with values on its line.
            // SetCalibTableForOtherScanSpeed then rewrites this speed's table from the validated
            // points.
            errorValue = ValidateTemporaryRfTable(temporaryRfTable, resultTable);
            CheckError(errorValue, _logger);

            //
            // ３・規定RFVoltageTableの作成
            //
            errorValue = SetCalibTableForOtherScanSpeed(commonVoltageTable, resultTable, resultMzInfo.ScanSpeed);
            CheckError(errorValue, _logger);

            //
            // ４・低スキャンスピードのゲインとオフセットの補正
            //
            _logger.WriteComment("-[resultMzInfoList]" + string.Join(",", resultMzInfoList));
            if (1 <= resultMzInfoList.Count)
            {
                foreach (var actualMzMzInfo in resultMzInfo.MzInfoList)
                {
                    _logger.WriteComment("-[actualMzMzInfo]" + actualMzMzInfo);
                    var mzIndex = rfVoltageTable.GetMzIndex(actualMzMzInfo.TargetMz10Mu);
                    _logger.WriteComment("-[mzIndex]" + mzIndex);

                    if (0 > mzIndex)
                    {
                        _logger.WriteErrorComment("-[0 > mzIndex][actualMzMzInfo.TargetMz10Mu]" + actualMzMzInfo.TargetMz10Mu);
                        return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                    }

                    // With n speeds measured so far, the anchors are calibratedScanSpeed[n − 1]
                    // and [n]: 125 and 7500 on the first call, 7500 and 15000 on the second.
                    var baseScanSpeed1 = calibratedScanSpeed[resultMzInfoList.Count - 1];
                    var baseScanSpeed2 = calibratedScanSpeed[resultMzInfoList.Count];
                    _logger.WriteComment("-[baseScanSpeed1]" + baseScanSpeed1 + " [baseScanSpeed2]" + baseScanSpeed2);

                    var rfVoltageTable1 = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(baseScanSpeed1);
                    var rfVoltageTable2 = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(baseScanSpeed2);
                    // If either anchor table is missing, that target is skipped at the other
                    // speeds without an error.
                    if ((null != rfVoltageTable1) && (null != rfVoltageTable2))
                    {
                        _logger.WriteComment("-[null != rfVoltageTable1 && null != rfVoltageTable2]");

                        // スピード補正をかけたスキャンスピード点でRfTable Digit値が「過去と」「今の値と」逆順になってしまったら、過大な補正になりそうなのでExitする
                        var x = new List<double>();
                        var y = new List<double>();
                        _logger.WriteComment("-[baseScanSpeed1]" + baseScanSpeed1);
                        _logger.WriteComment("-[rfVoltageTable1.RfDigitList[mzIndex]]" + rfVoltageTable1.RfDigitList[mzIndex]);
                        _logger.WriteComment("-[baseScanSpeed2]" + baseScanSpeed2);
                        _logger.WriteComment("-[rfVoltageTable2.RfDigitList[mzIndex]]" + rfVoltageTable2.RfDigitList[mzIndex]);

                        // x holds scan speeds and y holds the RF at the same mzIndex. The index
                        // comes from the latest speed's table, and the same index is used in the
                        // other tables, whose layout SetCalibTable made identical.
                        x.Add(baseScanSpeed1);
                        y.Add(rfVoltageTable1.RfDigitList[mzIndex]);
                        x.Add(baseScanSpeed2);
                        y.Add(rfVoltageTable2.RfDigitList[mzIndex]);
                        // Example: 1000 at speed 125 and 990 at speed 7500 means falling RF with
                        // rising speed. The break then leaves the whole target loop, so the
                        // remaining targets are not extended to other speeds.
                        if ((((x[0] > x[1]) && (y[0] < y[1])) || ((x[0] < x[1]) && (y[0] > y[1]))))
                        {
                            _logger.WriteComment("-[x[0]]" + x[0] + " [y[0]]" + y[0] + " [x[1]]" + x[1] + " [y[1]]" + y[1]);
                            break;
                        }

                        var prevIndex = commonVoltageTable.MsVoltageTable.CalibrationTable.GetScanSpeedIndex(baseScanSpeed1);
                        var currentIndex = commonVoltageTable.MsVoltageTable.CalibrationTable.GetScanSpeedIndex(baseScanSpeed2);
                        _logger.WriteComment("-[prevIndex]" + prevIndex + " [currentIndex]" + currentIndex);

                        // Walks from the previous anchor's index to the effective count, skipping
                        // both anchors. Example: with 1000 at 125 and 1030 at 7500, a listed speed
                        // of 3000 gets 1000 + 30 × 2875 / 7375 ≈ 1011.69, stored as 1011.
                        for (int ii = prevIndex; ii < commonVoltageTable.MsVoltageTable.CalibrationTable.GetEffectiveScanSpeedCount(); ++ii)
                        {
                            _logger.WriteComment("-[prevIndex][ii]" + ii);
                            if ((ii != prevIndex) && (ii != currentIndex))
                            {
                                _logger.WriteComment("-[(ii != prevIndex) && (ii != currentIndex)]");

                                var targetSpeed = commonVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList[ii];
                                _logger.WriteComment("-[targetSpeed]" + targetSpeed);

                                var calculatiionRf = LinearInterpolation(x[0], y[0], x[1], y[1], targetSpeed);
                                _logger.WriteComment("-[calculatiionRf]" + calculatiionRf + " [x[0]]" + x[0] + " [y[0]]" + y[0]
                                     + " [x[1]]" + x[1] + " [y[1]]" + y[1] + " [targetSpeed]" + targetSpeed);

                                if ((calculatiionRf < ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU))
                                    || (calculatiionRf > ConvertMZ_10MuToDAUnit(MaxMassMzRange_10MU)))
                                {
                                    _logger.WriteErrorComment("-[calculatiionRf]" + calculatiionRf + " [ConvertMZ_10MuToDAUnit((double)MinMassMzRange_10MU)]" + ConvertMZ_10MuToDAUnit(MinMassMzRange_10MU) + " [ConvertMZ_10MuToDAUnit((double)MaxMassMzRange_10MU)]" + ConvertMZ_10MuToDAUnit(MaxMassMzRange_10MU));

                                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                                }

                                // Writes the truncated value into that speed's table at the same
                                // index as the anchors.
                                commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetSpeed).RfDigitList[mzIndex] = (uint)calculatiionRf;
                            }
                        }
                    }
                }
            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            _commonParameter.SetCommonVoltageTable(isPositive, commonVoltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[SetSpeedAxisCalibrationResult][End]");
            return errorValue;
        }

        /// <summary>
        /// 検証＆点追加
        /// </summary>
        private ErrorCodeDefinition.ErrorCode CreateAndValidateMzCalibration(bool isPositive, List<TargetMzInfo> mzCalibrationTargetMzList)
        {
            // Runs the final stage of a polarity. For negative polarity, the tables are first
            // merged and adjusted; both polarities are then checked across scan speeds and
            // converted in the external direction. The last step pairs with the internal
            // conversion done in InitializeCalibrationTable.
            _logger.WriteComment("[CreateAndValidateMzCalibration][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            // キャリブレーションテーブル補間
            errorValue = CreateMzCalibrationTable(isPositive, mzCalibrationTargetMzList);
            CheckError(errorValue, _logger);

            ts = sw.Elapsed;
            _logger.WriteComment("[EndInterpolate]" + ts.Minutes + "分" + ts.Seconds + "秒");

            errorValue = ValidateMzCalibrationTable(isPositive, mzCalibrationTargetMzList);
            CheckError(errorValue, _logger);

            errorValue = ConvertRFtableInternal(isPositive, false);
            CheckError(errorValue, _logger);

            ts = sw.Elapsed;
            _logger.WriteComment("[EndConvertRF]" + ts.Minutes + "分" + ts.Seconds + "秒");

            _logger.WriteComment("[CreateAndValidateMzCalibration][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// キャリブレーションテーブル補間
        /// </summary>
        private ErrorCodeDefinition.ErrorCode CreateMzCalibrationTable(bool isPositive, List<TargetMzInfo> mzCalibrationTargetMzList)
        {
            // Positive tables are left unchanged and SUCCEED is returned. For negative polarity,
            // the result of the interpolation is returned and checked by the caller.
            _logger.WriteComment("[CreateMzCalibrationTable][Start]");

            var errorValue = ErrorCodeDefinition.ErrorCode.SUCCEED;

            if (false == isPositive)
            {
                // The merge comes first because the interpolation below needs the positive points
                // that the merge puts into the negative tables.
                errorValue = MergeCalibrationTableForNegative();
                CheckError(errorValue, _logger);

                // 校正点に穴があくために、RFVoltageTable値が交差してしまう問題に対応
                errorValue = InterpolationResolutionInMzDirectionNega(mzCalibrationTargetMzList);
            }

            _logger.WriteComment("[CreateMzCalibrationTable][End]");
            return errorValue;
        }


        /// <summary>
        /// キャリブレーションテーブル検証
        /// </summary>
        private ErrorCodeDefinition.ErrorCode ValidateMzCalibrationTable(bool isPositive, List<TargetMzInfo> mzCalibrationTargetMzList)
        {
            // At each target of the current polarity, the offset RF − 0.3 × m/z must not fall
            // while walking ScanSpeedupersList from its first entry. Example: for target 10000
            // (3000 digits), an RF of 3010 at the first speed gives an offset of 10. An RF of 3008
            // at the next speed gives 8, which is less, and returns the m/z calibration error.
            _logger.WriteComment("[ValidateMzCalibrationTable][Start]");

            var commonVoltageTable = _commonParameter.GetCommonVoltageTable(isPositive);
            var targetPolarity = (isPositive == true) ? Polarity.Positive : Polarity.Negative;

            //
            // 補正が外れているかどうかのチェック（ScanSpeed方向）
            // 
            _logger.WriteComment("-[Check Speed direction]");
            // The first entry of the list is taken as the starting speed, so the list must not be
            // empty.
            var topScanSpeed = commonVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList.First();
            _logger.WriteComment("-[topScanSpeed]" + topScanSpeed);
            var topScanSpeedRfVoltageTable = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(topScanSpeed);
            if (null == topScanSpeedRfVoltageTable)
            {
                _logger.WriteErrorComment("-[topScanSpeed]" + topScanSpeed);
                return ErrorCodeDefinition.ErrorCode.AT_ERROR;
            }

            foreach (var targetMz in mzCalibrationTargetMzList.Where(x => x.Polarity == targetPolarity))
            {
                _logger.WriteComment("-[targetMz]" + targetMz.Mz10Mu);
                var mzIndex = topScanSpeedRfVoltageTable.GetMzIndex(targetMz.Mz10Mu);
                _logger.WriteComment("-[mzIndex]" + mzIndex);

                // A target missing from the starting table ends the check, so the targets after it
                // are not examined.
                if (0 > mzIndex)
                {
                    _logger.WriteComment("-[0 > mzIndex]break;");
                    break;
                }

                // 先ずは補正されていない点のレートを先に取得
                var preDivRf = topScanSpeedRfVoltageTable.RfDigitList[mzIndex] - ConvertMZ_10MuToDAUnit(targetMz.Mz10Mu);
                _logger.WriteComment("-[preDivRf]" + preDivRf);

                // 補正された点は順方向を保つように補正が入るため、逆リートが逆更新されたことを検知にする仕組み
                foreach (var targetScanSpeed in commonVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
                {
                    _logger.WriteComment("-[targetScanSpeed]" + targetScanSpeed);
                    if (0 == targetScanSpeed)
                    {
                        _logger.WriteComment("-[0 == targetScanSpeed]break");
                        break;
                    }
                    // The starting speed was already used for preDivRf, so it is skipped here.
                    if (topScanSpeed == targetScanSpeed)
                    {
                        _logger.WriteComment("-[targetScanSpeed == topScanSpeed]continue");
                        continue;
                    }

                    var targetfTable = commonVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetScanSpeed);
                    if (null == targetfTable)
                    {
                        _logger.WriteErrorComment("-[null == targetfTable][targetScanSpeed]" + targetScanSpeed);
                        return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                    }

                    // Uses the index found in the starting table, relying on every scan-speed
                    // table sharing the same point layout.
                    var tagetDivRf = targetfTable.RfDigitList[mzIndex] - ConvertMZ_10MuToDAUnit(targetMz.Mz10Mu);
                    _logger.WriteComment("-[tagetDivRf]" + tagetDivRf + " [RF]" + targetfTable.RfDigitList[mzIndex] + " [DA(targetMz)]" + ConvertMZ_10MuToDAUnit(targetMz.Mz10Mu));

                    // スピードが下のものはレートが大きくなっていなければおかしい
                    if (preDivRf > tagetDivRf)
                    {
                        _logger.WriteErrorComment("-[preDivRf > tagetDivRf][preDivRf]" + preDivRf + " [tagetDivRf]" + tagetDivRf);
                        return ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_ERR_AUTOTUNING_ERROR;
                    }

                    // Each speed is compared with the speed before it in the list, not with the
                    // starting speed.
                    preDivRf = tagetDivRf;
                    _logger.WriteComment("-[preDivRf]" + preDivRf);
                }
            }

            _logger.WriteComment("[ValidateMzCalibrationTable][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }


        /// <summary>
        /// MergeCalibrationTableForNegative
        /// </summary>
        private ErrorCodeDefinition.ErrorCode MergeCalibrationTableForNegative()
        {
            // For every used negative scan speed, forms the union of the m/z points in the
            // negative table and in the positive table of the same speed, without duplicates and
            // in ascending order. RF comes from the negative table where it holds the point and
            // from the positive table otherwise. Example: negative 15000 and 50000 with positive
            // 10000, 30000 and 60000 give 10000, 15000, 30000, 50000 and 60000. A positive table
            // must exist for every negative speed.
            _logger.WriteComment("[MergeCalibrationTableForNegative][Start]");

            var posiVoltageTable = _commonParameter.GetCommonVoltageTable(true);
            var negaVoltageTable = _commonParameter.GetCommonVoltageTable(false);

            foreach (var targetScanSpeed in negaVoltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
            {
                _logger.WriteComment("-[targetScanSpeed]" + targetScanSpeed);
                if (0 == targetScanSpeed)
                {
                    _logger.WriteComment("-[0 == targetScanSpeed]break");
                    break;
                }

                var negaRfTable = negaVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetScanSpeed);
                if (null == negaRfTable)
                {
                    _logger.WriteErrorComment("-[null == negaRfTable][targetScanSpeed]" + targetScanSpeed);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                var posiRftable = posiVoltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(targetScanSpeed);
                if (null == posiRftable)
                {
                    _logger.WriteErrorComment("-[null == posiRfTable][targetScanSpeed]" + targetScanSpeed);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                // キャリブレーション用テーブルをマージする  
                var mz10muList = new List<uint>(negaRfTable.Mz10MuList);
                mz10muList.AddRange(posiRftable.Mz10MuList);
                // Distinct followed by Sort leaves unique, ascending m/z values, which the bracket
                // searches and line fits elsewhere in this class depend on.
                mz10muList = mz10muList.Distinct().ToList();
                mz10muList.Sort();
                _logger.WriteComment("-[mzMergeList]" + string.Join(",", mz10muList));

                var rfList = new List<uint>();
                foreach (var mz in mz10muList)
                {
                    _logger.WriteComment("-[targetMz]" + mz);
                    var mzIndex = negaRfTable.GetMzIndex(mz);
                    _logger.WriteComment("-[negaRfTable][mzIndex]" + mzIndex);

                    if (0 <= mzIndex)
                    {
                        rfList.Add(negaRfTable.RfDigitList[mzIndex]);
                    }
                    else
                    {
                        mzIndex = posiRftable.GetMzIndex(mz);
                        _logger.WriteComment("-[posiRfTable][mzIndex]" + mzIndex);

                        if (0 <= mzIndex)
                        {
                            rfList.Add(posiRftable.RfDigitList[mzIndex]);
                        }
                        else
                        {
                            _logger.WriteErrorComment("-[Not Find posiRfTable, negaRfTable]");
                            return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                        }
                    }

                }

                negaRfTable.Mz10MuList.Clear();
                negaRfTable.RfDigitList.Clear();
                negaRfTable.Mz10MuList.AddRange(mz10muList);
                negaRfTable.RfDigitList.AddRange(rfList);
                // The lists and ArraySize are replaced together, keeping m/z, RF and size
                // consistent.
                negaRfTable.ArraySize = (uint)mz10muList.Count;
            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            _commonParameter.SetCommonVoltageTable(false, negaVoltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[MergeCalibrationTableForNegative][End]");
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }


        /// <summary>
        /// 補間RF値
        /// </summary>
        private ErrorCodeDefinition.ErrorCode InterpolationResolutionInMzDirectionNega(List<TargetMzInfo> targetMzAllList)
        {
            // For each used negative scan speed, measures how far every negative target sits from
            // the line through nearby positive points. That distance is the shift. The first two
            // shifts are then interpolated along m/z and added to every positive point of the
            // merged table, moving the positive points toward the negative calibration. The common
            // negative table is saved at the end.
            _logger.WriteComment("[InterpolationRF in m/z direction Nega][Start]");

            var errorCode =ErrorCodeDefinition.ErrorCode.SUCCEED;


            var negaTargetMzList = targetMzAllList.Where(x => x.Polarity == Polarity.Negative).Select(x => x.Mz10Mu);

            var voltageTable = _commonParameter.GetCommonVoltageTable(false);
            foreach (var scanSpeed in voltageTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList)
            {
                _logger.WriteComment("-[scanSpeed]" + scanSpeed);
                if (0 == scanSpeed)
                {
                    _logger.WriteComment("-[0 == scanSpeed]break");
                    break;
                }

                var rfVoltageTableNega = voltageTable.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(scanSpeed);
                if (null == rfVoltageTableNega)
                {
                    _logger.WriteErrorComment("-[null == rfVoltageTableNega][scanSpeed]" + scanSpeed);
                    return ErrorCodeDefinition.ErrorCode.AT_ERROR;
                }

                var dataList = new List<(uint mz10mu, uint rf, Polarity)>();
                var adjustCountPosi = 0;
                foreach (var mz in rfVoltageTableNega.Mz10MuList)
                {
                    var rfIndex = rfVoltageTableNega.GetMzIndex(mz);
                    if (0 > rfIndex)
                    {
                        _logger.WriteErrorComment("-[Not Find rfIndex]");
                        throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                    }

                    // Points whose m/z equals a negative target are tagged Negative. Every other
                    // point came from the positive table during the merge and is tagged Positive.
                    if (negaTargetMzList.Contains(mz))
                    {
                        dataList.Add((mz, rfVoltageTableNega.RfDigitList[rfIndex], Polarity.Negative));
                    }
                    else
                    {
                        dataList.Add((mz, rfVoltageTableNega.RfDigitList[rfIndex], Polarity.Positive));
                        adjustCountPosi++;
                    }
                }
                _logger.WriteComment("-[adjustCountPosi]" + adjustCountPosi);

                // This return leaves the whole method. Later scan speeds are not processed, and
                // the save at the end is not reached.
                if (adjustCountPosi <= 1)
                {
                    return errorCode;
                }

                var shiftList = new List<(uint mz10mu, int shift)>();
                for (int i = 0; i < dataList.Count; ++i)
                {
                    var resultShift = -65535;

                    if (Polarity.Positive != dataList[i].Item3)
                    {

                        // A negative target that comes first is compared with the line through the
                        // first two positive points. adjustCountPosi being at least 2 ensures
                        // ElementAt(1) exists.
                        if (i == 0)
                        {
                            _logger.WriteComment("-[NegaTarget is first][mz10mu]" + dataList[i].mz10mu);

                            var posiData1 = dataList.Where(x => x.Item3 == Polarity.Positive).ElementAt(0);
                            var posiData2 = dataList.Where(x => x.Item3 == Polarity.Positive).ElementAt(1);

                            resultShift = LinearShift(posiData1.mz10mu, posiData1.rf, posiData2.mz10mu, posiData2.rf,
                                dataList[i].mz10mu, dataList[i].rf);
                            shiftList.Add((dataList[i].mz10mu, resultShift));
                            _logger.WriteComment("-[Shift]" + resultShift + ",[Posi1mz]" + posiData1.mz10mu + ",[Posi1rf]" + posiData1.rf + ",[Posi2mz]" + posiData2.mz10mu + ",[Posi2rf]"
                                + posiData2.rf + ",[Targetmz]" + dataList[i].mz10mu + ",[Targetrf]" + dataList[i].rf);

                        }
                        else if (i == dataList.Count - 1)
                        {
                            _logger.WriteComment("-[NegaTarget is last][mz10mu]" + dataList[i].mz10mu);


                            // A negative target that comes last uses the last and second-to-last
                            // positive points.
                            var posiData1 = dataList.Where(x => x.Item3 == Polarity.Positive).ElementAt(dataList.Where(x => x.Item3 == Polarity.Positive).Count() - 1);
                            var posiData2 = dataList.Where(x => x.Item3 == Polarity.Positive).ElementAt(dataList.Where(x => x.Item3 == Polarity.Positive).Count() - 2);

                            resultShift = LinearShift(posiData1.mz10mu, posiData1.rf, posiData2.mz10mu, posiData2.rf,
                                dataList[i].mz10mu, dataList[i].rf);
                            shiftList.Add((dataList[i].mz10mu, resultShift));
                            _logger.WriteComment("-[Shift]" + resultShift + ",[Posi1mz]" + posiData1.mz10mu + ",[Posi1rf]" + posiData1.rf + ",[Posi2mz]" + posiData2.mz10mu + ",[Posi2rf]"
                                + posiData2.rf + ",[Targetmz]" + dataList[i].mz10mu + ",[Targetrf]" + dataList[i].rf);

                        }
                        else
                        {
                            _logger.WriteComment("-[NegaTarget is between positiveTarget][mz10mu]" + dataList[i].mz10mu);
                            // Otherwise it uses the nearest positive point before it and the
                            // nearest one after it.
                            var posiData1 = dataList.Where((x, index) =>
                            {
                                return x.Item3 == Polarity.Positive && index < i;
                            }).Last();

                            var posiData2 = dataList.Where((x, index) =>
                            {
                                return x.Item3 == Polarity.Positive && index > i;
                            }).First();
                            resultShift = LinearShift(posiData1.mz10mu, posiData1.rf, posiData2.mz10mu, posiData2.rf,
                                dataList[i].mz10mu, dataList[i].rf);
                            shiftList.Add((dataList[i].mz10mu, resultShift));
                            _logger.WriteComment("-[Shift]" + resultShift + ",[Posi1mz]" + posiData1.mz10mu + ",[Posi1rf]" + posiData1.rf + ",[Posi2mz]" + posiData2.mz10mu + ",[Posi2rf]"
                                + posiData2.rf + ",[Targetmz]" + dataList[i].mz10mu + ",[Targetrf]" + dataList[i].rf);
                        }
                    }
                }
                _logger.WriteComment("-[ShiftListCount]" + shiftList.Count());

                // Two shifts are needed to form a line along m/z.
                if (shiftList.Count() < 2)
                {
                    return errorCode;
                }

                for (int i = 0; i < dataList.Count; ++i)
                {
                    if (Polarity.Negative != dataList[i].Item3)
                    {
                        var resultShift = 0;
                        // The body ends with a break, so only shiftList[0] and shiftList[1] are
                        // used. Example: shifts of 5 at 150 and 9 at 350 give a point at 250 a
                        // shift of 7 and a point at 450 a shift of 11.
                        for (int j = 0; j < shiftList.Count() - 1; ++j)
                        {
                            resultShift = LinearInterpolation(
                                 shiftList[j].mz10mu, shiftList[j].shift,
                                 shiftList[j + 1].mz10mu, shiftList[j + 1].shift,
                                 dataList[i].mz10mu);

                            var rfIndex = rfVoltageTableNega.GetMzIndex(dataList[i].mz10mu);
                            if (0 > rfIndex)
                            {
                                _logger.WriteErrorComment("-[Not Find rfIndex]");
                                throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
                            }

                            // Under C#'s default unchecked arithmetic, a negative shift cast to
                            // uint wraps, and the sum wraps back, so RF 1000 with a shift of −3
                            // becomes 997.
                            rfVoltageTableNega.RfDigitList[rfIndex] = rfVoltageTableNega.RfDigitList[rfIndex] + (uint)resultShift;

                            _logger.WriteComment("-[targetMz]" + dataList[i].mz10mu + " ,[rf]" +
                                rfVoltageTableNega.RfDigitList[rfIndex] + " ,[shift]" + resultShift);
                            break;

                        }
                    }
                }


            }

            _logger.WriteComment("-[SetCommonVoltageTable][Start]");
            _commonParameter.SetCommonVoltageTable(false, voltageTable);
            _logger.WriteComment("-[SetCommonVoltageTable][End]");

            _logger.WriteComment("[InterpolationRF in m/z direction Nega][End]");
            return errorCode;
        }


        /// <summary>
        /// Returns the first voltage entry with the given ID, or null when there is none. Both
        /// SetVoltageTableValue forms use the result directly.
        /// </summary>
        private RalveBex.Device.MzScanOrConstVoltage GetStdTable(VoltageTable table, CoMSVoltageID voltageId)
        {
            return table.MsVoltageTable.VoltageMzScanOrConstList.FirstOrDefault(x => x.Id == voltageId);
        }

        /// <summary>
        /// m/z値の比較（FWM内部では四捨五入しているためマージン必要）
        /// </summary>
        private bool IsEqualMz(uint mz10mu1, uint mz10mu2)
        {
            // True when mz10mu1 lies within ±MZ_COMPARE_MARGIN_10MU of mz10mu2, bounds included.
            // For example, 1000 accepts 800 through 1200.
            return (mz10mu1 >= mz10mu2 - MZ_COMPARE_MARGIN_10MU)
                && !(mz10mu1 > (mz10mu2 + MZ_COMPARE_MARGIN_10MU));
        }

        /// <summary>
        /// Sets the constant and every m/z-dependent value up to ArraySize to the same voltage. The
        /// voltage is then flat whichever of the two the instrument uses.
        /// </summary>
        private void SetVoltageTableValue(RalveBex.Device.VoltageTable table
                                          , CoMSVoltageID voltageId, float valueV)
        {
            var mzScanOrConstVoltage = GetStdTable(table, voltageId);

            mzScanOrConstVoltage.ConstVoltageV = valueV;

            for (int i = 0; i < mzScanOrConstVoltage.VoltageDependedMz.ArraySize; ++i)
            {
                mzScanOrConstVoltage.VoltageDependedMz.VoltageVList[i].FloatType = valueV;
            }
        }

        /// <summary>
        /// Changes only the first point within the margin of mz10mu. If none matches, it logs the
        /// entry and throws AT_ERROR instead of returning.
        /// </summary>
        private void SetVoltageTableValue(RalveBex.Device.VoltageTable table
                                          , CoMSVoltageID voltageId, uint mz10mu, float valueV)
        {
            var mzScanOrConstVoltage = GetStdTable(table, voltageId);

            for (int i = 0; i < mzScanOrConstVoltage.VoltageDependedMz.ArraySize; ++i)
            {
                if (IsEqualMz(mzScanOrConstVoltage.VoltageDependedMz.Mz10MuList[i], mz10mu))
                {
                    mzScanOrConstVoltage.VoltageDependedMz.VoltageVList[i].FloatType = valueV;
                    return;
                }
            }

            _logger.WriteErrorComment("[SetVoltageTableValue]Not Find " + "[voltageId]" + voltageId + " [mz10mu]" + mz10mu);
            _logger.WriteErrorComment(AutoTuningOutputLogger.GetMzScanOrConstVoltage(mzScanOrConstVoltage));

            throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.AT_ERROR);
        }


        /// <summary>
        /// Cancellation is checked before the error code, so a cancelled run is handled as an abort
        /// before any error from the call.
        /// </summary>
        private void CheckErrorAndAbort(ErrorCodeDefinition.ErrorCode errorCode)
        {
            CheckAbort();
            CheckError(errorCode, _logger);
        }

        /// <summary>
        /// GetPeakMz10mu
        /// </summary>
        private uint GetPeakMz10mu(uint targetMz10mu)
        {
            // Searches for the real peak near a target by monitoring a window of ±200 units at
            // SCAN_SPEED. While the signal saturates, it lowers the detector HV by 0.1 kV, applies
            // it and stores it in the tuning parameters. When no centroid is found, it waits three
            // seconds and tries again. It returns the profile maximum once a usable reading
            // appears. It throws after MAX_ATTEMPT_COUNT readings or when the HV would reach zero.
            var trialCount = 0;

            _logger.WriteComment("[GetPeakMz10mu][Start]" + targetMz10mu);

            var tuningParameter = CommonParameter.GetCommonTuningParameter();
            float detectorHV = tuningParameter.InitialSetting.DetectorHVkV;

            var narrowPeakCondition = new PeakMonitorCondition();
            var widthMz10mu = (uint)200;
            // The window spans the target ±200 units, for example 9800 to 10200 for a target of
            // 10000. The polarity flag is fixed to positive.
            narrowPeakCondition.SetWideCondition(true, SCAN_SPEED, targetMz10mu - widthMz10mu, targetMz10mu + widthMz10mu);
            _logger.WriteComment("-[SetWideCondition][ScanSpeed]" + SCAN_SPEED);
            _logger.WriteComment("-[SetWideCondition][StartMz]" + (targetMz10mu - widthMz10mu));
            _logger.WriteComment("-[SetWideCondition][EndMz]" + (targetMz10mu + widthMz10mu));

            while (0 < detectorHV)
            {
                _logger.WriteComment("[DetectorHVkV]" + detectorHV);
                CheckAbort();
                _logger.WriteComment("-[DoPeakMonitor][Start]");
                PeakMonitorDataWrapper monitorData;
                CheckErrorAndAbort(_instrumentCommonFunctions.DoPeakMonitor(narrowPeakCondition, _ChangeManualTuningStateNotify, out monitorData,
                                                                        _cancelToken, false));
                _logger.WriteComment("-[DoPeakMonitor][End]");

                // TEST
                _logger.WriteComment(AutoTuningOutputLogger.GetPeakMonitorData(monitorData));

                PeakMonitor.Value = monitorData;

                // Only the first data block of each reading is evaluated.
                var peakMonitorData = monitorData.Data[0]; // this is oldest data

                _logger.WriteComment("-[peakMonitorData][Count]" + monitorData.Data.Count);
                trialCount++;
                // The counter grows with every reading, including saturated and empty ones.
                if (trialCount > MAX_ATTEMPT_COUNT)
                {
                    // over failcount
                    _logger.WriteErrorComment("-[Over TrialCount]" + trialCount + ">" + MAX_ATTEMPT_COUNT);
                    throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR);
                }
                else if (IsSaturated(peakMonitorData))
                {
                    _logger.WriteComment("-[peakMonitorData][IsAnyPointSaturated]");
                    // Each saturated reading lowers the HV by 0.1 kV. Both the instrument and the
                    // stored tuning parameters are updated, so later steps and runs use the
                    // lowered value.
                    detectorHV -= 0.1F;
                    CheckError(_instrumentCommonFunctions.SetDetectorVoltage_kV(detectorHV), _logger);
                    _logger.WriteComment("-[Down DetectorHVkV 0.1]" + detectorHV);

                    // データベースを更新する。そのためにParameter情報を更新する。
                    tuningParameter.InitialSetting.DetectorHVkV = detectorHV;
                    CommonParameter.SetCommonTuningParameter(tuningParameter);
                }
                else if (!peakMonitorData.CentroidIntensityList.Any())
                {
                    _logger.WriteErrorComment("-[Not Detect Centroid]");
                    _logger.WriteComment("-[Wait 3sec]");
                    Thread.Sleep(3000);
                    // Do Nothing . Loop Retry
                }
                else 
                {
                    _logger.WriteComment("[GetPeakMz10mu][End]" + targetMz10mu);
                    // Returns the profile maximum rather than the strongest centroid, converted
                    // from u into the target's unit.
                    return MzConverter.From1uTo10Mu(peakMonitorData.MaxPeakTopProfile.Mz_u);
                }
            }

            _logger.WriteErrorComment("[GetPeakMz10mu]-LAST");
            // Reached only when the HV has been lowered to zero or below.
            throw new AutoTuningErrorExcepton(ErrorCodeDefinition.ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR);
        }


        /// <summary>
        /// Returns the voltage of the strongest sample; when several samples tie, it picks the
        /// middle one. Example: intensities 3, 7, 7, 7, 2 from 40 V in 5 V steps give indexes 1, 2
        /// and 3; the middle index 2 gives 50 V. With two tied samples it takes the higher one.
        /// </summary>
        private float GetPeakVoltage(Google.Protobuf.Collections.RepeatedField<uint> intensities, float startV, float stepV)
        {
            uint maxIntensity = 0;
            List<int> indexes = new List<int>();
            for (int i = 0; i < intensities.Count; ++i)
            {
                if (intensities[i] > maxIntensity)
                {
                    indexes.Clear();
                    indexes.Add(i);
                    maxIntensity = intensities[i];
                }
                else if (intensities[i] == maxIntensity)
                {
                    indexes.Add(i);
                }
            }

            if (false == indexes.Any()) { return 0f; }

            // indexes.Count / 2 selects the middle tie. An all-zero list counts every index as
            // tied, so it returns the middle voltage of the sweep.
            return startV + (stepV * indexes[indexes.Count / 2]);
        }

        #region class

        /// <summary>
        /// Pairs a calibration target m/z with the polarity it is measured in, so one list can
        /// serve both polarities through Where filters.
        /// </summary>
        private class TargetMzInfo
        {
            public Polarity Polarity { get; set; }
            public uint Mz10Mu { get; set; }

            public TargetMzInfo(Polarity polarity, uint mz10Mu)
            {
                this.Polarity = polarity;
                this.Mz10Mu = mz10Mu;
            }

            public override string ToString()
            {
                return "[Polarity]" + Polarity + " [Mz10Mu]" + Mz10Mu;
            }
        }

        /// <summary>
        /// One reading of one trial: the target, the observed centroid m/z in u, and its intensity.
        /// Both measured values are 0 when no centroid was seen.
        /// </summary>
        private class ActualMzInfo
        {
            public uint TargetMz10Mu { get; set; }
            public double Mz_u { get; set; }
            public uint Intensity { get; set; }

            public override string ToString()
            {
                return "[TargetMz10Mu]" + TargetMz10Mu + " [Mz_u]" + Mz_u + " [Intensity]" + Intensity;
            }
        };

        /// <summary>
        /// Target and actual m/z in the same unit. The calibration steps turn their difference into
        /// an RF correction of 0.3 digits per unit.
        /// </summary>
        private class ResultActualMzMzInfo
        {
            public uint TargetMz10Mu { get; set; }
            public uint ActualMz10mu { get; set; }

            public override string ToString()
            {
                return "[TargetMz10Mu]" + TargetMz10Mu + " [ActualMz10mu]" + ActualMz10mu;
            }
        };

        /// <summary>
        /// Holds the readings of one trial. The measurement loops add one entry per trial, and the
        /// averaging reads only the first.
        /// </summary>
        private class ActualMzInfoOf1Try
        {
            public List<ActualMzInfo> MzInfoList { get; set; }

            public ActualMzInfoOf1Try()
            {
                this.MzInfoList = new List<ActualMzInfo>();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(" [ActualMzInfoOf1Try]\n");

                var index = 0;
                foreach (var actualMzInfo in MzInfoList)
                {

                    sb.Append("  [MzInfoList[" + index + "]]" + actualMzInfo + "\n");
                    ++index;
                }

                return sb.ToString();
            }
        };

        /// <summary>
        /// Collects the trials of every target measured in one pass, in the order they were taken.
        /// </summary>
        private class ActualMzInfoList
        {
            public List<ActualMzInfoOf1Try> TryList { get; set; }

            public ActualMzInfoList()
            {
                this.TryList = new List<ActualMzInfoOf1Try>();
            }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                sb.Append("[ActualMzInfoList]\n");

                var index = 0;
                foreach (var actualMzInfoOf1Try in TryList)
                {
                    sb.Append(" [TryList[" + index + "]]" + actualMzInfoOf1Try + "\n");
                    ++index;
                }

                return sb.ToString();
            }

            /// <summary>
            /// Intensity-weighted mean of the first reading of each trial for the given target: the
            /// sum of m/z × intensity divided by the sum of intensity. Zero-intensity readings add
            /// nothing to either sum. Returns 0 after logging when the total intensity is not
            /// positive.
            /// </summary>
            public double GetCenterOfGravityMz(uint targetMz10Mu, IAutoTuningLogger _logger)
            {
                var mz_int = 0.0;
                var intensity = 0.0;

                foreach (var trial in TryList)
                {
                    if (trial.MzInfoList.First().TargetMz10Mu == targetMz10Mu)
                    {
                        var actualMzInfo = trial.MzInfoList.First();
                        mz_int += actualMzInfo.Mz_u * actualMzInfo.Intensity;
                        intensity += actualMzInfo.Intensity;
                    }
                }
                
                if (0 >= intensity)
                {
                    _logger.WriteComment("-[denominator <= 0.0]");
                    return 0.0;
                }

                var centerOfGravity = mz_int / intensity;
                return centerOfGravity;
            }

            /// <summary>
            /// Same weighted mean, but readings with zero intensity or non-positive m/z are skipped
            /// outright. Returns 0 without logging when no reading is left.
            /// </summary>
            public double GetLooselyCenterOfGravityMz(uint targetMz10Mu)
            {
                var mz_int = 0.0;
                var intensity = 0.0;

                foreach (var trial in TryList)
                {
                    if (trial.MzInfoList.First().TargetMz10Mu == targetMz10Mu)
                    {
                        var actualMzInfo = trial.MzInfoList.First();

                        if ((0 == actualMzInfo.Intensity) || (0.0 >= actualMzInfo.Mz_u))
                        {
                            continue;
                        }

                        mz_int += actualMzInfo.Mz_u * actualMzInfo.Intensity;
                        intensity += actualMzInfo.Intensity;
                    }
                }

                if (0 >= intensity)
                {
                    return 0.0;
                }

                var centerOfGravity = mz_int / intensity;
                return centerOfGravity;
            }

        };

        /// <summary>
        /// Actual m/z results for all targets measured at one scan speed;
        /// SetSpeedAxisCalibrationResult corrects that speed's table from them.
        /// </summary>
        private class CenterMzInfoOf1ScanSpeed
        {
            public uint ScanSpeed { get; set; }
            public List<ResultActualMzMzInfo> MzInfoList { get; set; }

            public CenterMzInfoOf1ScanSpeed()
            {
                this.MzInfoList = new List<ResultActualMzMzInfo>();
            }

            public override string ToString()
            {
                return "[ScanSpeed]" + ScanSpeed + " [MzInfoList]" + (string.Join(",", this.MzInfoList));
            }
        };

        /// <summary>
        /// One calibration point: a target m/z and its RF digit value, passed between the
        /// temporary, validated and final table stages.
        /// </summary>
        private class CalibrationResult
        {
            public uint Mz10Mu { get; set; }
            public uint Rf { get; set; }

            public override string ToString()
            {
                return "[Mz10Mu]" + Mz10Mu + " [Rf]" + Rf;
            }
        }
        #endregion class
    }
}
