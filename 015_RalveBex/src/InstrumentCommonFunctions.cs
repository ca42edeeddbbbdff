/*
 * Wraps an IFirmware with instrument setup, readiness waits, standard-sample injection control,
 * peak-monitor and scan-measurement sequences. Instrument status comes from an observable stream
 * pushed into a SynchronizedInstrumentState. Every wait loop polls that snapshot on the calling
 * thread with Thread.Sleep and has no timeout, so only the awaited state or the cancel token ends
 * it. A typical sequence loads voltage tables and tuning parameters, applies gas, heater and
 * voltage conditions, waits until ready, then runs a peak monitor or scan. The base level is
 * measured once and cached for later peak-monitor reads, and a static counter makes injection
 * start/stop calls nest.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;

using RalveBex.Device;
using RalveBex.ErrorMessageResource;
using Reactive.Bindings;

namespace RalveBex
{
    /// <summary>
    /// Most methods return an ErrorCode and stop at the first failed firmware call, passing that
    /// code up unchanged. The wait loops return SUCCEED even when they end through cancellation, so
    /// callers must check the token themselves, as IsContinue does.
    /// </summary>
    internal class InstrumentCommonFunctions
    {
        /// <summary>
        /// Written by the first constructor's communication-engine subscription and polled by
        /// DoScanMeasurement as its "data ready" signal. The second constructor never sets it, so
        /// it stays false there.
        /// </summary>
        private bool _isManualAcquisitionFinished;
        // The default negative calibration masses, kept until SetNegativeMz10Mu gives others.
        private uint _negativeMzLow10Mu = 50315;
        /// <summary>
        /// The literals 50315 and 100730 in InitializeVoltageTable must stay equal to these two
        /// defaults, because that method detects an override by comparing against them.
        /// </summary>
        private uint _negativeMzHigh10Mu = 100730;
        /// <summary>
        /// Lets SetConditionToInstrument continue without vacuum on a demo unit instead of failing.
        /// Throws if _firmware is null, as it is after the status-only constructor.
        /// </summary>
        public bool IsDemo { get => _firmware.IsDemo();}

        /// <summary>
        /// Stays -1 until MeasureBaseLevel stores a measurement.
        /// </summary>
        public float BaseLevel { get => _baseLevel; }
        /// <summary>
        /// Read-only view; the value changes only through SetNegativeMz10Mu.
        /// </summary>
        public uint NegativeMzLow10Mu
        {
            get => _negativeMzLow10Mu;
        }
        public uint NegativeMzHigh10Mu
        {
            get => _negativeMzHigh10Mu;
        }

        /// <summary>
        /// Set only by the first constructor. The status-only constructor leaves it null, so every
        /// firmware-backed method needs the first constructor.
        /// </summary>
        private IFirmware _firmware;
        /// <summary>
        /// Thread-safe holder that receives every InstrumentStatus pushed by the subscribed stream.
        /// All wait loops read its State snapshot.
        /// </summary>
        private SynchronizedInstrumentState _status;
        /// <summary>
        /// Recreated on each GetBaseLevel call and used only for that method's 100 ms spin.
        /// </summary>
        private Stopwatch _stopwatch;
        /// <summary>
        /// Poll period for the vacuum, heater, readiness and injection wait loops, equal to the
        /// status update interval.
        /// </summary>
        private static readonly int StatusCheckInterval = (int)CommunicationConstants.StatusUpdateInterval.TotalMilliseconds;
        /// <summary>
        /// Slept once in HeatingGasHeaterSetAndWaitReady after the heater is switched on. This
        /// keeps the first check from reading a status sent before the command took effect.
        /// </summary>
        private static readonly int StatusUpdateTime = (int)CommunicationConstants.StatusUpdateInterval.TotalMilliseconds*2; // Update time considering packet loss
        /// <summary>
        /// Fixed 10 ms poll for acquisition-state waits and the manual-acquisition completion loop.
        /// </summary>
        private static readonly int AcquisitionStatusCheckInterval = 10;
        /// <summary>
        /// Sleep in milliseconds before each peak-monitor data read in GetPeakMonitorData.
        /// </summary>
        private static readonly int PeakMonitorInterval = 10;

        /// <summary>
        /// The four targets below are applied by SetConditionToInstrument. They are public static
        /// so other code can compare status readings against the same values.
        /// </summary>
        public static readonly float TargetDlHeaterTemperatureC = 200.0f;
        public static readonly float TargetNebulizingGasFlowLpermin = 3.0f;
        public static readonly float TargetDryingGasFlowLpermin = 5.0f;
        public static readonly float TargetHeatingGasFlowLpermin = 7.0f;

        /// <summary>
        /// Half-width of the window around the target mass, in the same units as targetMz10Mu, used
        /// by GetPeakMonitorMaxIntensityCentroidIndex.
        /// </summary>
        private readonly int TargetMZ_Range_10MU = 200;
        /// <summary>
        /// Offset added to the tuning parameter's DetectorHVkV in WaitInstrumentReady. A stored
        /// 1.500 kV is set as 1.750 kV.
        /// </summary>
        public readonly float Detector_Adjust_Voltage = 0.250f;
        /// <summary>
        /// Written as the MainProbeHV constant into the positive voltage table only; the negative
        /// table is left unchanged.
        /// </summary>
        public static readonly float TargetMainProbeHvPosi = 2.0f;

        /// <summary>
        /// Static, so it is shared by every instance. It counts nested StartStandardSampleInjection
        /// calls, so only the first start and the matching last stop reach the firmware.
        /// </summary>
        private static int _sampleInjectionCounter = 0;

        /// <summary>
        /// -1 means "not measured". MeasureBaseLevel measures whenever the value is 0 or below.
        /// </summary>
        private float _baseLevel = -1.0f;

        /// <summary>
        /// The status stream feeds _status for the object's lifetime, and the engine-state stream
        /// keeps _isManualAcquisitionFinished current. Both subscriptions are kept for the object's
        /// life, since the returned subscriptions are not stored.
        /// </summary>
        public InstrumentCommonFunctions(IFirmware firmware, IObservable<InstrumentStatus> instrumentStatusStream, IObservable<CommunicationEngineState> ceState)
        {
            _status = new SynchronizedInstrumentState();
            instrumentStatusStream.Subscribe(_status);

            _firmware = firmware;
            ceState.Subscribe(x =>
            {
                // True when the engine can accept a new manual acquisition method.
                // DoScanMeasurement treats that as the previous acquisition having finished.
                _isManualAcquisitionFinished = x.CanSendManualAcquisitionMethod();
            });

        }

        /// <summary>
        /// Status-only instance fed a single fixed InstrumentStatus. _firmware stays null, so only
        /// status reads such as GetInstrumentStatus and the firmware-free wait loops can be used.
        /// </summary>
        public InstrumentCommonFunctions(InstrumentStatus state)
        {
            _status = new SynchronizedInstrumentState();
            // If there are other Instrumentstatus except Vacuum state, override this constructor
            // The other InstrumentStatus values will be fixed.
            new ReactiveProperty<InstrumentStatus>(state).Subscribe(_status);
        }

        /// <summary>
        /// Takes effect only if called before InitializeVoltageTable(true). No range or ordering
        /// check is done, so low may exceed high.
        /// </summary>
        public void SetNegativeMz10Mu(uint negativeMzLow10Mu, uint negativeMzHigh10Mu)
        {
            _negativeMzLow10Mu = negativeMzLow10Mu;
            _negativeMzHigh10Mu = negativeMzHigh10Mu;
        }

        #region Operate IFirmwareMethod

        /// <summary>
        /// Prepares both polarities in firmware, by factory init or by load from memory, then reads
        /// back the positive and then the negative table. On initial setup it also rewrites the
        /// negative calibration masses. On any failure it returns the error together with whatever
        /// part of param was already filled.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, VoltageTableSetList) InitializeVoltageTable(bool isInitial)
        {
            var errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            VoltageTableSetList param = new VoltageTableSetList();

            // isInitial selects firmware initialization; otherwise the tables previously saved to
            // memory are loaded.
            if (isInitial)
            {
                // Initialize Positive
                errorCode = this.InitializeAcquisitionVoltageTable(true);
                if (!errorCode.IsSucceeded()) return (errorCode, param);
                // Initialize Negative
                errorCode = this.InitializeAcquisitionVoltageTable(false);
                if (!errorCode.IsSucceeded()) return (errorCode, param);
            }
            else
            {
                // Initialize Positive
                errorCode = this.LoadAcquisitionVoltageTableFromMemory(true);
                if (!errorCode.IsSucceeded()) return (errorCode, param);
                // Initialize Negative
                errorCode = this.LoadAcquisitionVoltageTableFromMemory(false);
                if (!errorCode.IsSucceeded()) return (errorCode, param);
            }

            // Set Positive
            var positiveVoltageTable = this.GetAcquisitionVoltageTable(true);
            if (!positiveVoltageTable.Item1.IsSucceeded()) return (positiveVoltageTable.Item1, param);
            param.TablePositive = positiveVoltageTable.Item2;

            // Set Negative
            var negativeVoltageTable = this.GetAcquisitionVoltageTable(false);
            if (!negativeVoltageTable.Item1.IsSucceeded()) return (negativeVoltageTable.Item1, param);
            param.TableNegative = negativeVoltageTable.Item2;

            // Mass substitution applies only to freshly initialized tables. Tables loaded from
            // memory are returned exactly as stored.
            if (isInitial)
            {
                // When both masses are still the defaults there is nothing to replace, so the
                // whole patch is skipped.
                if ((_negativeMzLow10Mu != 50315 || _negativeMzHigh10Mu != 100730))
                {
                    // ResolutionTableUnitList is indexed in step with ScanSpeedupersList, so each
                    // scan speed index i must also exist in the resolution list.
                    for (int i = 0; i < param.TableNegative.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Count; i++)
                    {
                        var scanSpeeder = param.TableNegative.MsVoltageTable.CalibrationTable.ScanSpeedupersList[i];
                        var resolutionTable = param.TableNegative.MsVoltageTable.CalibrationTable.ResolutionTableUnitList[i];
                        for (int j = 0; j < resolutionTable.Mz10MuList.Count; j++)
                        {
                            // Only entries exactly equal to the default mass are replaced. If the
                            // same default appears twice, both entries change.
                            if ((_negativeMzLow10Mu != 50315 && 50315 == resolutionTable.Mz10MuList[j]))
                            {
                                resolutionTable.Mz10MuList[j] = _negativeMzLow10Mu;
                            }

                            if ((_negativeMzHigh10Mu != 100730 && 100730 == resolutionTable.Mz10MuList[j]))
                            {
                                resolutionTable.Mz10MuList[j] = _negativeMzHigh10Mu;
                            }
                        }

                        // The RF table is looked up by the scan-speed key rather than the index.
                        // Edits through this reference land in the returned param.
                        var rfTable = param.TableNegative.MsVoltageTable.CalibrationTable.GetRFVoltageTableRef(scanSpeeder);
                        for (int j = 0; j < rfTable.Mz10MuList.Count; j++)
                        {
                            if ((_negativeMzLow10Mu != 50315 && 50315 == rfTable.Mz10MuList[j]))
                            {
                                rfTable.Mz10MuList[j] = _negativeMzLow10Mu;
                                // The RF digit is rescaled to 0.3 per mass unit and truncated. A
                                // low mass of 50400 gives 15120.
                                rfTable.RfDigitList[j] = (uint)(_negativeMzLow10Mu * 0.3);
                            }

                            if ((_negativeMzHigh10Mu != 100730 && 100730 == rfTable.Mz10MuList[j]))
                            {
                                rfTable.Mz10MuList[j] = _negativeMzHigh10Mu;
                                rfTable.RfDigitList[j] = (uint)(_negativeMzHigh10Mu * 0.3);
                            }
                        }
                    }
                }
            }

            // Reaching here means every step succeeded, so errorCode is SUCCEED. The negative
            // edits are not written back to firmware here.
            return (errorCode, param);
        }


        /// <summary>
        /// The three wrappers below pass straight to the firmware for one polarity each.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode InitializeAcquisitionVoltageTable(bool isPositive)
        {
            return _firmware.InitializeAcquisitionVoltageTable(isPositive);
        }

        private ErrorCodeDefinition.ErrorCode LoadAcquisitionVoltageTableFromMemory(bool isPositive)
        {
            return _firmware.LoadAcquisitionVoltageTableFromMemory(isPositive);
        }

        public (ErrorCodeDefinition.ErrorCode, VoltageTable) GetAcquisitionVoltageTable(bool isPositive)
        {
            return _firmware.GetAcquisitionVoltageTable(isPositive);
        }

        /// <returns> errorCode </returns>
        public ErrorCodeDefinition.ErrorCode InitializeTuningParameter(bool isInitial)
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (isInitial)
            {
                errorCode = this.InitializeTuningParameter();
                errorCode.IsSucceeded();
                return errorCode;
            }
            errorCode = this.LoadTuningParameterFromMemory();
            errorCode.IsSucceeded();
            return errorCode;
        }

        /// <summary>
        /// Applies gas flows, the DL heater, the optional heating-gas heater and the positive
        /// main-probe HV, then switches on the RF supplies. Steps run in order and the first
        /// failure returns at once, leaving earlier items switched on.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetConditionToInstrument(bool isVacuumCheck, bool isHeatingGasHeaterOn, float targetTemperatureC)
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            // NebulizingGas 3 L/min
            errorCode = _firmware.SetNebulizingGas_TargetFlow_Lpmin(TargetNebulizingGasFlowLpermin);
            if (!errorCode.IsSucceeded()) return errorCode;
            errorCode = _firmware.SwitchNebulizingGasFlow(Control.ON);
            if (!errorCode.IsSucceeded()) return errorCode;
            // DryingGas 5 L/min
            errorCode = _firmware.SetDryingGas_TargetFlow_Lpmin(TargetDryingGasFlowLpermin);
            if (!errorCode.IsSucceeded()) return errorCode;
            errorCode = _firmware.SwitchDryingGasFlow(Control.ON);
            if (!errorCode.IsSucceeded()) return errorCode;
            // HeatingGas 7 L/min
            errorCode = _firmware.SetHeatingGas_TargetFlow_Lpmin(TargetHeatingGasFlowLpermin);
            if (!errorCode.IsSucceeded()) return errorCode;
            errorCode = _firmware.SwitchHeatingGasFlow(Control.ON);
            if (!errorCode.IsSucceeded()) return errorCode;
            // DL 200 degC
            errorCode = _firmware.SetDL_TargetTemperature_C(TargetDlHeaterTemperatureC);
            if (!errorCode.IsSucceeded()) return errorCode;

            // DL On
            errorCode = _firmware.SwitchDLHeaterPower(Control.ON);
            if (!errorCode.IsSucceeded()) return errorCode;
            // HeatingGasHeater ?? degC
            if (isHeatingGasHeaterOn)
            {
                errorCode = this._firmware.SetHeatingGasHeater_TargetTemperature_C(targetTemperatureC);
                if (!errorCode.IsSucceeded()) return errorCode;
                // HeatingGasHeater On
                errorCode = this._firmware.SwitchHeatingGasHeaterPower(Control.ON);
                if (!errorCode.IsSucceeded()) return errorCode;
            }

            // AcquisitionVoltageTable

            // Get Voltage table

            var voltageTable = GetAcquisitionVoltageTable(true);
            if (!voltageTable.Item1.IsSucceeded()) return voltageTable.Item1;

            // Set MainProbeHV
            voltageTable.Item2.MsVoltageTable.SetConstVoltage(CoMSVoltageID.MainProbeHV, TargetMainProbeHvPosi);

            // Set Voltage table
            errorCode = this.SetAcquisitionVoltageTable(true, voltageTable.Item2);
            if (!errorCode.IsSucceeded()) return errorCode;

            // Output Voltage table To Instrunent
            errorCode = this._firmware.OutputAcquisitionVoltageTable(true);
            if (!errorCode.IsSucceeded()) return errorCode;

            // Check Vacuum State
            if (_status.State.Vacuum.Status == ControlStatus.ON)
            {
                errorCode = this._firmware.SwitchQarrayRadioFrequencyPower(true);
                if (!errorCode.IsSucceeded()) return errorCode;
                errorCode = this._firmware.SwitchMultipoleRadioFrequency(true);
                if (!errorCode.IsSucceeded()) return errorCode;
                errorCode = this._firmware.SwitchQ1RadioFrequency(true);
                if (!errorCode.IsSucceeded()) return errorCode;
            }
            else
            {
                if (!IsDemo)
                {
                    return ErrorCodeDefinition.ErrorCode.SYSCHK_INST_ERROR;
                }
            }

            // Turn off probe and detector ,Ion gauge On

            if (isVacuumCheck)
            {
                // Main Probe HV Off
                errorCode = this._firmware.SwitchMainProbeHVPower(false);
                if (!errorCode.IsSucceeded()) return errorCode;
                // Detector HV Off
                errorCode = this._firmware.SwitchDetectorHVPower(false);
                if (!errorCode.IsSucceeded()) return errorCode;
                // Ion gauge On
                errorCode = this.SwitchIonGaugePower(true);
                // Whether or not the ion gauge switch succeeded, its code is what the caller
                // receives.
                errorCode.IsSucceeded();
                return errorCode;
            }

            return errorCode;
        }

        public ErrorCodeDefinition.ErrorCode InitializeTuningParameter()
        {
            return _firmware.InitializeTuningParameter();
        }

        private ErrorCodeDefinition.ErrorCode LoadTuningParameterFromMemory()
        {
            return _firmware.LoadTuningParameterFromMemory();
        }

        /// <summary>
        /// Unpacks and re-packs the firmware tuple unchanged. The caller must check Item1 before
        /// using Item2.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, TuningParameter_CoMS) GetTuningParameter()
        {
            var tuningParameter  = _firmware.GetTuningParameter();
            var errorCode = tuningParameter.Item1;
            var parameter = tuningParameter.Item2;
            return (errorCode, parameter);
        }

        /// <summary>
        /// Every call increments the counter, but only the first one (counter 1) starts the
        /// firmware injection. For example, start, start, stop keeps the injection running, and a
        /// second stop ends it. A failure on the first call resets the counter to 0.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StartStandardSampleInjection()
        {
            ++_sampleInjectionCounter;
            if (_sampleInjectionCounter == 1)
            {
                // Refuses to start when the status already reports an injection in progress, and
                // undoes the increment so the next start is again treated as first.
                if (_status.State.StandardSample.Status == ControlStatus.INJECTION)
                {
                    _sampleInjectionCounter = 0;
                    return ErrorCodeDefinition.ErrorCode.STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR;
                }

                if (_firmware.StartStandardSampleInjection().IsFailed())
                {
                    _sampleInjectionCounter = 0;
                    return ErrorCodeDefinition.ErrorCode.TUNE_STDSMP_INJ_ERR_AUTOTUNING_ERROR;
                }
            }
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Returns the latest snapshot pushed by the status stream, not a fresh firmware query.
        /// </summary>
        public InstrumentStatus GetInstrumentStatus()
        {
            // Return current instrumeng status;
            return _status.State;
        }

        /// <summary>
        /// Blocks until the vacuum reports ON or the token is cancelled, then returns SUCCEED
        /// either way.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode WaitVacuumReady(CancellationToken cancelToken)
        {
            while (true)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = this._status.State;

                if (status.Vacuum.Status == ControlStatus.ON)
                {
                    break;
                }
                Thread.Sleep(StatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// First phase waits for gases, the DL heater, the optional heating-gas heater and, for a
        /// vacuum check, a stable ion-gauge pressure. It then turns both HVs on and sets the
        /// detector voltage. Second phase waits for Qarray, Multipole, Q1 RF and detector HV to
        /// report ON.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode WaitInstrumentReady(CancellationToken cancelToken, bool isVacuumCheck, bool isHeatingGasHeaterOn)
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            // A cancel during this loop only ends the loop. The HV switching and detector voltage
            // steps below still run, and the second loop then exits immediately.
            while (true)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = this._status.State;

                // Each optional condition counts as met when its flag is false. With both flags
                // false, only DL temperature and the three gas flows are awaited.
                if ((!isHeatingGasHeaterOn || status.HeatingGasTemperature.Status == ControlStatus.ON) &&
                    status.DLTemperature.Status == ControlStatus.ON &&
                    status.NebulizingGas.Status == ControlStatus.ON &&
                    status.DryingGas.Status == ControlStatus.ON &&
                    status.HeatingGas.Status == ControlStatus.ON &&
                    (!isVacuumCheck || (status.Vacuum.IonGauge.Status == ControlStatus.ON && status.Vacuum.IonGauge.IsPressureStable)
                ))
                {
                    break;
                }

                Thread.Sleep(StatusCheckInterval);
            }

            // Main Probe HV On
            errorCode = this._firmware.SwitchMainProbeHVPower(true);
            if (!errorCode.IsSucceeded()) return errorCode;

            // Detector HV On
            errorCode = this._firmware.SwitchDetectorHVPower(true);
            if (!errorCode.IsSucceeded()) return errorCode;

            // Set DetectorVoltage_kV
            // Use a value obtained by adding 0.250(kV) to the value in TuningParameter_CoMS as Detector HV value.

            var tuningParameter = GetTuningParameter();
            if (!tuningParameter.Item1.IsSucceeded()) return tuningParameter.Item1;

            // The detector is set to the stored tuning value plus Detector_Adjust_Voltage; 2.000
            // kV in TuningParameter_CoMS becomes 2.250 kV.
            float detectorVoltage_kV = tuningParameter.Item2.InitialSetting.DetectorHVkV + this.Detector_Adjust_Voltage;
            SetDetectorVoltage_kV(detectorVoltage_kV);

            while (true)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = this._status.State;

                // The RF states awaited here were switched on by SetConditionToInstrument only
                // when vacuum was ON.
                if (status.Qarray.Status == ControlStatus.ON &&
                    status.Multipole.Status == ControlStatus.ON &&
                    status.Q1RF.Status == ControlStatus.ON &&
                    status.DetectorHV.Status == ControlStatus.ON)
                {
                    break;
                }

                Thread.Sleep(StatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Sets the heater target, powers the heater on, waits two status intervals, then polls
        /// until the heating-gas temperature reports ON or the token is cancelled.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode HeatingGasHeaterSetAndWaitReady(CancellationToken cancelToken, float targetTemperatureC)
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            errorCode = this._firmware.SetHeatingGasHeater_TargetTemperature_C(targetTemperatureC);
            if (!errorCode.IsSucceeded()) return errorCode;
            // HeatingGasHeater On
            errorCode = this._firmware.SwitchHeatingGasHeaterPower(Control.ON);
            if (!errorCode.IsSucceeded()) return errorCode;

            Thread.Sleep(StatusUpdateTime);

            while (true)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = this._status.State;

                if (status.HeatingGasTemperature.Status == ControlStatus.ON)
                {
                    break;
                }

                Thread.Sleep(StatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Waits only while this is the sole active injection (counter exactly 1). With counter 0
        /// or above 1 it returns SUCCEED at once, without checking status.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode WaitleInjectionStart(CancellationToken cancelToken)
        {
            while (_sampleInjectionCounter == 1)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = _status.State;

                if (status.StandardSample.Status == ControlStatus.ON)
                {
                    break;
                }

                Thread.Sleep(StatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Full monitor cycle: cached or fresh base level, notify NONE, parameter setup and
        /// acquisition start, data clear, short wait, first valid data read, then notify STOP.
        /// monitorData stays an empty wrapper unless a read succeeds.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode DoPeakMonitor(PeakMonitorCondition peakMonitorCondition, ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent, out PeakMonitorDataWrapper monitorData, CancellationToken cancelToken, bool isResol = false, bool isMsCheck = false)
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            monitorData = new PeakMonitorDataWrapper();

            // BaseLevel
            errorCode = MeasureBaseLevel(changeManualTuningStateNotifyEvent, cancelToken);
            // Returning here skips StopPeakMonitor, so the notify property keeps whatever
            // GetBaseLevel set.
            if (!IsContinue(errorCode, cancelToken)) return errorCode;

            // Stop BaseLevel task
            // Curtail time to first data appear
            changeManualTuningStateNotifyEvent.Value = ChangeManualTuningStateNotify.NONE;

            // Create Peak monitor task to PeakMonitorDataSetSlim
            // PeakMonitorParameter
            // Write all event
            errorCode = StandbyPeakMonitor(peakMonitorCondition, cancelToken, isResol, isMsCheck);

            // PeakMonitorDataSetSlim
            // Clear PeakMonitorDataSetSlim
            if (IsContinue(errorCode, cancelToken)) errorCode = ClearPeakMonitorData();
            // Each later step runs only if the earlier ones succeeded and no cancel arrived, so
            // errorCode holds the first failure. StopPeakMonitor below still runs in every case.
            if (IsContinue(errorCode, cancelToken))
            {
                // Wait
                Thread.Sleep(10);

                // Write PeakMonitorDataSetSlim each event
                errorCode = GetPeakMonitorData(cancelToken, out monitorData);
            }

            // Stop peak monitor task
            StopPeakMonitor(changeManualTuningStateNotifyEvent);

            return errorCode;
        }

        /// <summary>
        /// Same first half as DoPeakMonitor, but it leaves acquisition running with no clear, read
        /// or STOP. The caller must then read with GetPeakMonitorData and end with StopPeakMonitor.
        /// isMsCheck is always false here.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StartPeakMonitor(PeakMonitorCondition peakMonitorCondition, ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent, CancellationToken cancelToken, IAutoTuningLogger logger, bool isResol = false)
        {
            logger.WriteComment("[InstrumentCommonFunctions][StartPeakMonitor][Start]");

            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;

            // BaseLevel

            // Measure base level (Do base level task)
            logger.WriteComment("[InstrumentCommonFunctions][MeasureBaseLevel][Start]");
            errorCode = MeasureBaseLevel(changeManualTuningStateNotifyEvent, cancelToken);
            logger.WriteComment("[InstrumentCommonFunctions][MeasureBaseLevel][End][ErrorCode]" + errorCode);
            if (!IsContinue(errorCode, cancelToken)) return errorCode;

            // Stop BaseLevel task
            // Curtail time to first data appear
            changeManualTuningStateNotifyEvent.Value = ChangeManualTuningStateNotify.NONE;

            // Create Peak monitor task to PeakMonitorDataSetSlim
            // PeakMonitorParameter
            // Write all event
            logger.WriteComment("[InstrumentCommonFunctions][StandbyPeakMonitor][Start]");
            // Logging brackets each step so the returned code of every stage appears in the
            // auto-tuning log.
            errorCode = StandbyPeakMonitor(peakMonitorCondition, cancelToken, isResol, isMsCheck: false);
            logger.WriteComment("[InstrumentCommonFunctions][StandbyPeakMonitor][End][ErrorCode]" + errorCode);

            if (!IsContinue(errorCode, cancelToken)) return errorCode;
            
            logger.WriteComment("[InstrumentCommonFunctions][StartPeakMonitor][End][ErrorCode]" + errorCode);

            return errorCode;
        }

        /// <summary>
        /// Builds the parameters, sends them to the firmware, then blocks until the acquisition
        /// status reports RUNNING. The wait returns SUCCEED even when cancelled.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StandbyPeakMonitor(PeakMonitorCondition peakMonitorCondition, CancellationToken cancelToken, bool isResol = false, bool isMsCheck = false)
        {
            // Create PeakMonitorParameter
            var param = CreatePeakMonitorParameters(peakMonitorCondition, isResol, isMsCheck); 
            if (!IsContinue(param.Item1, cancelToken)) return param.Item1;

            // Set PeakMonitorParameters
            var errorCode = SetPeakMonitorParameters(param.Item2);
            if (!IsContinue(errorCode, cancelToken)) return errorCode;

            // Wait AcquisitionRun
            errorCode = WaitAcquisitionRun(cancelToken);

            return errorCode;
        }

        /// <summary>
        /// Measures only when no positive base level is cached, so the firmware base-level run
        /// happens at most once per successful measurement. A failed measurement leaves _baseLevel
        /// unchanged.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode MeasureBaseLevel(ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent, CancellationToken cancelToken)
        {
            // Zero or below covers both the -1 sentinel and the 0 that GetBaseLevel returns when
            // the base data size is outside 1..4, so either case is measured again next time.
            if (0.0f >= _baseLevel)
            {
                // Measure baseLevel
                var result = GetBaseLevel(changeManualTuningStateNotifyEvent, cancelToken);
                if (!IsContinue(result.Item1, cancelToken)) return result.Item1;
                _baseLevel = result.Item2;
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public ErrorCodeDefinition.ErrorCode ClearPeakMonitorData()
        {
            return _firmware.ClearPeakMonitorData();
        }

        /// <summary>
        /// Narrow mode adds one event per requested mass and pads with disabled events up to 8.
        /// Wide mode adds a single event spanning start to end. The returned code is always
        /// SUCCEED.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, PeakMonitorParametersEx) CreatePeakMonitorParameters(PeakMonitorCondition peakMonitorCondition, bool isResol = false, bool isMsCheck = false)
        {
            var peakMonitor = new PeakMonitorParametersEx();
            // The mode follows IsNarrow: narrow uses normal mode without saving, wide uses
            // expansion mode that checks the baseline before starting.
            peakMonitor.Mode = peakMonitorCondition.IsNarrow ? PeakMonitorMode.PEAKMONITOR_PARAMETERSEX_MODE_NORMAL_MODE_NO_SAVE :
                                                               PeakMonitorMode.PEAKMONITOR_PARAMETERSEX_MODE_EXPANSION_MODE_CHECK_BASELINE_BEFORE_START;

            // Create base data
            peakMonitor.PeakMonitorParameters = PeakMonitorParametersExFactory.CreateDefaultPeakMonitorParameters();

            if (peakMonitorCondition.IsNarrow)
            {
                foreach (var mz in peakMonitorCondition.Q1Mz10MuList)
                {
                    var pe = PeakMonitorParametersExFactory.CreateNarrowPeakMonitorEventForSystemCheck(peakMonitorCondition.IsPositive, mz, peakMonitorCondition.ScanSpeed, isResol, isMsCheck);
                    peakMonitor.PeakMonitorParameters.PeakMonitorEventList.Add(pe);
                    peakMonitor.PeakMonitorParameters.EventNumber++;
                }

                // Fill mz250 scan case event is not enough
                int notCreateCount = 8 - peakMonitorCondition.Q1Mz10MuList.Count();
                for (int i = 0; i < notCreateCount; i++)
                {
                    // Fillers use fixed arguments 250 and 125 with both flags false and IsExecute
                    // false. They only take up event slots.
                    var pe = PeakMonitorParametersExFactory.CreateNarrowPeakMonitorEventForSystemCheck(peakMonitorCondition.IsPositive, 250, 125, isResol:false, isMsCheck:false);
                    pe.IsExecute = false;
                    peakMonitor.PeakMonitorParameters.PeakMonitorEventList.Add(pe);
                    peakMonitor.PeakMonitorParameters.EventNumber++;
                }
            }
            else
            {
                // The wide event ignores isResol; only isMsCheck is passed through.
                var pe = PeakMonitorParametersExFactory.CreateWidePeakMonitorEventForSystemCheck(peakMonitorCondition.IsPositive, peakMonitorCondition.WideStartMz10Mu, peakMonitorCondition.WideEndMz10Mu, peakMonitorCondition.ScanSpeed, isMsCheck);
                peakMonitor.PeakMonitorParameters.PeakMonitorEventList.Add(pe);
                peakMonitor.PeakMonitorParameters.EventNumber++;
            }

            return (ErrorCodeDefinition.ErrorCode.SUCCEED, peakMonitor);
        }

        public ErrorCodeDefinition.ErrorCode SetPeakMonitorParameters(PeakMonitorParametersEx param)
        {
            return _firmware.SetPeakMonitorParameters(param);
        }

        /// <summary>
        /// Polls every 10 ms until acquisition reports RUNNING or the token is cancelled, returning
        /// SUCCEED in both cases.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode WaitAcquisitionRun(CancellationToken cancelToken)
        {
            while (true)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = _status.State;

                if (status.Acquisition.AcqStatus == AcqStatus.RUNNING)
                {
                    break;
                }

                Thread.Sleep(AcquisitionStatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Ends when the status flag IsBaseDataNotTransferred reads true or the token is cancelled,
        /// polling every 10 ms. Always returns SUCCEED.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode WaitBaseDataTransferred(CancellationToken cancelToken)
        {
            while (true)
            {
                if (cancelToken.IsCancellationRequested || _status.State.Acquisition.IsBaseDataNotTransferred)
                {
                    break;
                }

                Thread.Sleep(AcquisitionStatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Sets notify to BASELEVEL, starts the firmware base-level run, spins 100 ms, waits on the
        /// transfer flag, then fetches the data. The result is the mean of the per-range averages,
        /// for example 10 and 14 over Size 2 give 12. A failure returns 0.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, float) GetBaseLevel(ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent, CancellationToken cancelToken)
        {
            changeManualTuningStateNotifyEvent.Value = ChangeManualTuningStateNotify.BASELEVEL;

            var errorCode = _firmware.StartBaseLevel();
            if (!IsContinue(errorCode, cancelToken)) return (errorCode, 0.0f);

            // curtail time to first data appear
            _stopwatch = new Stopwatch();
            _stopwatch.Reset();
            _stopwatch.Start(); //時間測定スタート
            // Busy-wait on the calling thread: the loop spins and writes to the console on every
            // pass until 100 ms have elapsed.
            while (_stopwatch.ElapsedMilliseconds < 100.0f)
            {
                Console.WriteLine("wait 100msec now");
            }

            errorCode = WaitBaseDataTransferred(cancelToken);
            if (!IsContinue(errorCode, cancelToken)) return (errorCode, 0.0f);

            // Get it
            var baseLevelData = _firmware.GetBaseLevelData();
            errorCode = baseLevelData.Item1;

            // Success ?
            if (errorCode == ErrorCodeDefinition.ErrorCode.SUCCEED)
            {
                var baseLevel = baseLevelData.Item2;

                // The scanning range is 1 to 4.
                if (1 <= baseLevel.Size && 4 >= baseLevel.Size)
                {
                    float sum = 0.0f;
                    // Average calculated for each scan range
                    for (int i = 0; i < baseLevel.Size; ++i)
                    {
                        sum += baseLevel.BaseLevelContentList[i].BaseLevelAverage;
                    }

                    return (errorCode, sum / baseLevel.Size);
                }
            }

            return (errorCode, 0.0f);
        }

        /// <summary>
        /// Every 10 ms reads peak-monitor data scaled by the cached _baseLevel. It retries while
        /// reads succeed but hold no valid spectra, and stops on the first read with valid spectra,
        /// a failed read, or cancellation. No retry limit exists.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode GetPeakMonitorData(CancellationToken cancelToken, out PeakMonitorDataWrapper monitorData)
        {
            monitorData = new PeakMonitorDataWrapper();
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            while (true)
            {
                Thread.Sleep(PeakMonitorInterval);
                var peakMonitorData = _firmware.GetPeakMonitorData(_baseLevel, false);
                errorCode = peakMonitorData.Item1;
                // eventの取得に成功
                // 成功したら、データが空ではないかチェックして、
                // 空のデータの場合は再度取得
                // データが存在する場合は、cloneして返す。
                if (IsContinue(errorCode, cancelToken))
                {
                    if (peakMonitorData.Item2 == null || !peakMonitorData.Item2.HasAnyValidSpectra)
                        // データイベントに1回も値が検出されなかった場合の処理。
                        // このケースが起こるのは、極端にbaselevelが低いケースな筈です。
                        continue;
                    else
                        // 返却
                        monitorData = peakMonitorData.Item2.Clone();
                }
                // Reached after a failure or cancel (monitorData left empty) or after cloning
                // valid data. A cancel can therefore return SUCCEED with empty data.
                break;
            }
            return errorCode;
        }

        /// <summary>
        /// Shared gate: false when cancellation is requested or the code is not a success.
        /// Cancellation wins even over SUCCEED.
        /// </summary>
        public static bool IsContinue(ErrorCodeDefinition.ErrorCode errorCode, CancellationToken cancelToken)
        {
            if (cancelToken.IsCancellationRequested || !errorCode.IsSucceeded()) return false;
            return true;
        }

        /// <summary>
        /// Only publishes STOP on the notify property; no firmware call is made here.
        /// </summary>
        public void StopPeakMonitor(ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent)
        {
            changeManualTuningStateNotifyEvent.Value = ChangeManualTuningStateNotify.STOP;
        }

        /// <summary>
        /// The four wrappers below pass to firmware one-to-one; the Set calls and the Save calls
        /// are separate firmware operations.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetAcquisitionVoltageTable(bool isPositive, VoltageTable table)
        {
            return _firmware.SetAcquisitionVoltageTable(isPositive, table);
        }

        public ErrorCodeDefinition.ErrorCode SaveAcquisitionVoltageTableToMemory()
        {
            return _firmware.SaveAcquisitionVoltageTableToMemory();
        }

        public ErrorCodeDefinition.ErrorCode SetTuningParameter(TuningParameter_CoMS value)
        {
            return _firmware.SetTuningParameter(value);
        }

        public ErrorCodeDefinition.ErrorCode SaveTuningParameterToMemory()
        {
            return _firmware.SaveTuningParameterToMemory();
        }


        /// <summary>
        /// Calls the firmware stop only when this is the last active start (counter 1), then
        /// decrements without going below 0. For example, a counter of 2 drops to 1 and the
        /// injection keeps running.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StopStandardSampleInjection()
        {
            ErrorCodeDefinition.ErrorCode errorCode = ErrorCodeDefinition.ErrorCode.SUCCEED;
            if (_sampleInjectionCounter == 1)
            {
                errorCode = _firmware.StopStandardSampleInjection();
            }
            _sampleInjectionCounter = Math.Max(0, _sampleInjectionCounter - 1);
            return errorCode;
        }

        /// <summary>
        /// Stops the injection once however many starts are outstanding, and clears the counter so
        /// no nested stop calls the firmware again.
        /// </summary>
        public void ForceStopStandardSampleInjection()
        {
            if (_sampleInjectionCounter > 0)
            {
                _firmware.StopStandardSampleInjection();
                _sampleInjectionCounter = 0;
            }
        }

        /// <summary>
        /// Waits only after the last stop (counter 0) for StandardSample to report READY. If other
        /// starts are still outstanding it returns SUCCEED immediately.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode WaitleInjectionStop(CancellationToken cancelToken)
        {
            while (_sampleInjectionCounter == 0)
            {
                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }

                InstrumentStatus status = _status.State;

                if (status.StandardSample.Status == ControlStatus.READY)
                {
                    break;
                }

                Thread.Sleep(StatusCheckInterval);
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetConfiguration()
        {
            return _firmware.GetConfiguration();
        }

        public (ErrorCodeDefinition.ErrorCode, NonVolatileMemory) GetNonVolatileMemory()
        {
            return _firmware.GetNonVolatileMemory();
        }

        /// <summary>
        /// Sends a single-event manual scan of one voltage at one mass and polls every 10 ms for
        /// the engine to report completion. It then fetches the data, always stops acquisition
        /// after the loop, and returns the first MeasureData or null.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, MeasureData) DoScanMeasurement(CancellationToken cancelToken, ReactivePropertySlim<ChangeManualTuningStateNotify> changeManualTuningStateNotifyEvent, uint scanSpeed, CoMSVoltageID voltageId, bool isPositive, float startV, float endV, float stepV, uint mz10mu, params CoMSVoltageID[] scanVoltageId)
        {
            var measureData = new MeasureDataList();
            // AdditionRepeat is 30000 divided by scanSpeed, so 125 gives 240, and scanSpeed 0 uses
            // 1000 to avoid dividing by zero. DataCount truncates span/step and adds one: 0 V to
            // 10 V in 0.5 V steps gives 21 points, and Abs makes descending scans count the same
            // way.
            var measureParameter = new MeasureParameter
            {
                Version = Version.COM2,
                MeasureMode = MeasureMode.Scan,
                ScanParameter = new MeasureScanParameter
                {
                    VoltageId = voltageId,
                    EventNumber = 1,
                    AdditionRepeat = scanSpeed == 0 ? 1000 : (uint)(30000u / scanSpeed), // Integrate the time as measured by the Demo machine
                    Q1MzList = { mz10mu },
                    ScanRepeat = PeakMonitorParametersExFactory.GetAcquisitionCountForSystemCheck(scanSpeed, isResol:false, isPlusLike:false, isHighHeavyRajiTanteDis:false),
                    StartVoltage = new UnionType_32bit
                    {
                        FloatType = startV
                    },
                    ScanVoltageInterval = new UnionType_32bit
                    {
                        FloatType = stepV
                    },
                    DataCount = (uint)(Math.Floor((Math.Abs((endV - startV) / stepV)))) + 1u, // The number of data in the Measurer is to be the quotient of rounding down its result to the right of the decimal point plus 1. (Because it counts including the 0Volt setting)
                    VoltageTableNumber = isPositive ? VoltageTableNumber.POSITIVE : VoltageTableNumber.NEGATIVE,
                    ScanVoltageNumber = (uint)scanVoltageId.Length,
                    ScanVoltageIdList = { scanVoltageId }
                }
            };

            // The notify property is set to BASELEVEL before the method is sent, the same value
            // GetBaseLevel uses.
            changeManualTuningStateNotifyEvent.Value = ChangeManualTuningStateNotify.BASELEVEL;
            var errorCode = _firmware.SetManualAcquisitionMethod(measureParameter);
            // A failed send returns here, before StopAcquisition is reached.
            if (!IsContinue(errorCode, cancelToken)) return (errorCode, null);

            while (true)
            {
                // Repeat this while loop until you finish getting the data.
                Thread.Sleep(AcquisitionStatusCheckInterval);
                // The flag comes from the engine-state subscription; only the first constructor
                // wires it.
                if (_isManualAcquisitionFinished)
                {
                    var ret = _firmware.GetManualAcquisitionData();
                    errorCode = ret.Item1;
                    measureData = ret.Item2;
                    break;
                }

                if (cancelToken.IsCancellationRequested)
                {
                    break;
                }
            }

            // Runs after both a completed fetch and a cancel, so acquisition is stopped whichever
            // way the loop ended.
            _firmware.StopAcquisition();

            // Null when the fetch returned no list or an empty one, or when cancellation left the
            // initial empty list in place.
            return (errorCode, measureData != null && measureData.DataList.Any() ? measureData.DataList[0] : null);
        }

        public ErrorCodeDefinition.ErrorCode SwitchIonGaugePower(bool isON)
        {
            return _firmware.SwitchIonGaugePower(isON);
        }

        public ErrorCodeDefinition.ErrorCode SetDetectorVoltage_kV(float DetectorVoltage_kV)
        {
            return _firmware.SetDetectorVoltage_kV(DetectorVoltage_kV);
        }

        /// <summary>
        /// Returns the index of the strongest centroid within TargetMZ_Range_10MU of the target, or
        /// -1 if none qualify. For target 50000 and centroids 49850/300, 50100/500 and 50300/900,
        /// the last is 300 away and excluded, so the index is 1. The strict comparison means
        /// zero-intensity peaks are never chosen and ties keep the earlier index.
        /// </summary>
        public int GetPeakMonitorMaxIntensityCentroidIndex(PeakMonitorDataSetWrapper peakData, uint targetMz10Mu)
        {
            int index = -1;
            uint maxIntensity = 0;

            for (int i = 0; i < peakData.CentroidMzList_u.Count; i++)
            {
                uint mz10mu = MzConverter.From1uTo10Mu(peakData.CentroidMzList_u[i]);
                uint intensity = peakData.CentroidIntensityList[i];

                // The unsigned difference wraps, but the cast to int turns it back into the signed
                // distance. 49850 minus 50000 becomes -150, whose absolute value 150 is within
                // range.
                if (Math.Abs((int)(mz10mu - targetMz10Mu)) <= TargetMZ_Range_10MU)
                {
                    if (maxIntensity < intensity)
                    {
                        maxIntensity = intensity;
                        index = i;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Passes the firmware result through unchanged.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, DeviceInformation) GetDeviceInformation()
        {
            return _firmware.GetDeviceInformation();
        }

        #endregion
    }
}
