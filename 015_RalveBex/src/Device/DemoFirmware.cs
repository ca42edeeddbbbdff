/*
 * Simulates the instrument in memory behind IFirmware. Commands and reads take _lock around held
 * state, and held messages are cloned on the way in and out. Status reads drive the simulation:
 * each GetInstrumentStatus advances the start-up sequence before taking its snapshot and the
 * acquisition state after it, so a caller must keep polling for Set to reach Ready or Run. Scan
 * counts come from elapsed wall-clock time. Peak-monitor profiles from DemoFirmware_Tuning are
 * reshaped by the detector voltage, the resolution table and the RF calibration before they are
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using RalveBex.Device.Demo;

namespace RalveBex.Device
{
    /// <summary>
    /// デモ用ファームウェア。
    /// Stand-in for the instrument: a simulated mass spectrometer kept in memory, used in demo
    /// mode in place of Firmware (which needs the device and its ICommunication). The instrument
    /// starts up when the port opens and reaches Ready; settings, configuration, non-volatile
    /// memory, safety and tuning parameters and voltage tables are held here; the acquisition
    /// status runs Set, (Wait,) Ready, Run, Idle and an analysis yields one scan every 200 ms;
    /// peak monitor data come from DemoFirmware_Tuning (PEG demo spectrum), with the detector
    /// gain, the resolution and the RF calibration applied; manual acquisition data come from
    /// DemoFirmware_Tuning unchanged. The status moves one step per status read, so every step
    /// is seen by the engine's poll.
    /// </summary>
    public class DemoFirmware : IFirmware
    {
        /// <summary>
        /// Most commands answer with this code. Starting or extending in the wrong state answers
        /// E_STATUS, and the ROM-changing firmware update calls answer E_COMMAND.
        /// </summary>
        private static readonly ErrorCodeDefinition.ErrorCode OK = ErrorCodeDefinition.ErrorCode.SUCCEED;

        /// <summary>Status reads spent in each start-up phase (booting, not ready).</summary>
        private const int StartUpReads = 3;

        /// <summary>Detector voltage [kV] at which the demo spectrum intensities hold.</summary>
        private const double ReferenceDetectorVoltageKV = 1.2;

        /// <summary>Interval of the demo scans [ms].</summary>
        private const uint ScanIntervalMsec = 200;

        /// <summary>
        /// Records which command prepared the current acquisition. StepAcquisition,
        /// TryGetAcquisitionData, GetAcquisitionStatus and GetPeakMonitorData branch on it, and
        /// StopAcquisition sets it back to None.
        /// </summary>
        private enum AcquisitionKind { None, Analysis, PeakMonitor, Manual }

        /// <summary>
        /// Taken around reads and changes of the status, the scan counters and the held parameter
        /// messages. The calls into _tuning for peak-monitor parameters, base level and manual data
        /// run outside it.
        /// </summary>
        private readonly object _lock = new object();
        private readonly DemoFirmware_Tuning _tuning = new DemoFirmware_Tuning();
        /// <summary>
        /// Filled, so every nested sub-message exists and the code below can set fields such as
        /// _status.Vacuum.IonGauge directly without null checks.
        /// </summary>
        private readonly InstrumentStatus _status = Filled(new InstrumentStatus());
        /// <summary>
        /// Pump operating times and vacuum-on time in the status count from the creation of this
        /// instance, not from the opening of the port.
        /// </summary>
        private readonly DateTime _powerOnTime = DateTime.UtcNow;
        /// <summary>
        /// Counts status reads into the start-up sequence; -1 means no sequence is running.
        /// OpenPort (from Off) and the switch-on commands set it to 0.
        /// </summary>
        private int _startUpReads = -1;
        /// <summary>
        /// Unseeded generator for the gauge noise. It is used only inside the lock in
        /// GetInstrumentStatus.
        /// </summary>
        private readonly Random _noise = new Random();
        /// <summary>
        /// Nominal gauge readings. StepStartUp lowers them in stages, and PowerOff puts them back
        /// to 100000 Pa and 0.
        /// </summary>
        private float _piraniPressurePa = 100000f;
        private float _ionGaugePressurePa;

        /// <summary>
        /// Starts from the initial values. SetConfiguration replaces it with a clone, and
        /// ResetConfiguration rebuilds it.
        /// </summary>
        private InstrumentConfiguration _configuration = CreateInitialConfiguration();
        private NonVolatileMemory _memory = Filled(new NonVolatileMemory());
        private SafetyCheckParameters _safety = new SafetyCheckParameters { CheckPeriod1 = 180, CheckPeriod2 = 365 };
        /// <summary>
        /// The working tuning parameter. The copy in _memory is separate; Save, Initialize and
        /// SetNonVolatileMemory write that copy.
        /// </summary>
        private TuningParameter_CoMS _tuningParameter = CreateInitialTuningParameter();
        private EthernetParameter _ethernet = new EthernetParameter();
        /// <summary>
        /// SetSerialNumber, SetInstrumentName and SetInstrumentType change this object. Firmware
        /// update image info also reports FWVersion and DeviceName from here.
        /// </summary>
        private readonly DeviceInformation _deviceInformation = new DeviceInformation
        {
            SerialNo = "DEMO0001",
            FWVersion = "DEMO 1.00",
            DeviceName = "Demo instrument",
        };

        /// <summary>
        /// Set by SetDetectorVoltage_kV and read when peak-monitor data are built. Starting at the
        /// reference voltage gives a gain of 1.
        /// </summary>
        private double _detectorVoltageKV = ReferenceDetectorVoltageKV;
        private AcquisitionKind _kind = AcquisitionKind.None;
        /// <summary>
        /// Clone of the last analysis parameters. It stays null until SetAcquisionParameters, and a
        /// run started without it has length 0.
        /// </summary>
        private AcquisitionParameter _acquisitionParameter;
        /// <summary>
        /// UTC start of the current run. Time elapsed from here decides the scans due, the
        /// retention time and when an analysis ends.
        /// </summary>
        private DateTime _runStart;
        /// <summary>
        /// Taken from the method's last event end, and raised by ExtendAcquisition.
        /// </summary>
        private uint _runLengthMsec;
        /// <summary>
        /// In an analysis this counts the scans already handed out by TryGetAcquisitionData. In a
        /// manual acquisition StepAcquisition uses it as a one-step counter.
        /// </summary>
        private uint _sentScans;
        /// <summary>
        /// Counts the scans already covered by GetAcquisitionStatus records. That method brings it
        /// up to _sentScans, and StartAcquisition resets both to 0.
        /// </summary>
        private uint _reportedStatus;

        public DemoFirmware()
        {
            // Non-volatile memory starts with copies of the working voltage tables and tuning
            // parameter. A load from memory before any save therefore restores these start values.
            _memory.VoltageTable.TablePositive = _tuning.VoltageTablePositive.Clone();
            _memory.VoltageTable.TableNegative = _tuning.VoltageTableNegative.Clone();
            _memory.TuningParameter = _tuningParameter.Clone();
            // The instrument begins switched off. The start-up count stays at -1 until OpenPort or
            // a switch-on command sets it to 0.
            _status.System.SystemStatus_ = SystemStatusContent.Off;
            _status.Acquisition.AcqStatus = AcqStatus.Idle;
            _status.StandardSample.Status = ControlStatus.READY;
            _status.Interface.MainInterfaceType = InterfaceType.ESI;
            _status.Q1RFCTemperature.Status = ControlStatus.Disabled;
        }

        /// <summary>
        /// Creates every singular sub-message, so the status and parameter trees are never null.
        /// </summary>
        private static T Filled<T>(T message) where T : IMessage
        {
            // Walks the message's declared fields that are singular and message-typed, and fills
            // each with a default instance that is itself filled recursively. Repeated fields are
            // left empty.
            foreach (var field in message.Descriptor.Fields.InDeclarationOrder()
                         .Where(x => x.FieldType == Google.Protobuf.Reflection.FieldType.Message && !x.IsRepeated))
            {
                // Parsing an empty ByteString yields an instance of the field's message type with
                // every field at its default, made through the field's own parser.
                field.Accessor.SetValue(message, Filled(field.MessageType.Parser.ParseFrom(ByteString.Empty)));
            }
            return message;
        }

        private static InstrumentConfiguration CreateInitialConfiguration()
        {
            var configuration = Filled(new InstrumentConfiguration());
            // The contact-IO lists are repeated fields, so Filled leaves them empty. Six input
            // slots and two output slots are added here, each with no function.
            configuration.ContactIO.PortInFunctionList.Add(Enumerable.Repeat(FWInputTerminal.NoFunction, 6));
            configuration.ContactIO.PortOutFunctionList.Add(Enumerable.Repeat(OutputTerminal.NoFunction, 2));
            configuration.LCMSInterface.GasFlowMaxLMin = 20;
            configuration.Acquisition.PolaritySwitchTimeMsec = 15;
            configuration.Boot.IsAutoRecovery = true;
            return configuration;
        }

        private static TuningParameter_CoMS CreateInitialTuningParameter()
        {
            var parameter = Filled(new TuningParameter_CoMS());
            // Uses the same 1.2 kV that the demo spectrum intensities are referred to.
            parameter.InitialSetting.DetectorHVkV = (float)ReferenceDetectorVoltageKV;
            parameter.InitialSetting.DlHeaterTemperatureC = InstrumentCommonFunctions.TargetDlHeaterTemperatureC;
            parameter.InitialSetting.NebulizingGasFlowLpermin = InstrumentCommonFunctions.TargetNebulizingGasFlowLpermin;
            parameter.InitialSetting.DryingGasFlowLpermin = InstrumentCommonFunctions.TargetDryingGasFlowLpermin;
            parameter.InitialSetting.HeatingGasFlowLpermin = InstrumentCommonFunctions.TargetHeatingGasFlowLpermin;
            parameter.Monitor.TuningState = TuningState.Normal;
            return parameter;
        }

        /// <summary>Changes the held data under the lock.</summary>
        private ErrorCodeDefinition.ErrorCode Hold(Action change)
        {
            // Commands built on Hold or Change run one at a time with each other and with status
            // reads. The result is always OK.
            lock (_lock)
            {
                change();
            }
            return OK;
        }

        /// <summary>Returns a copy of held data, read under the lock.</summary>
        private (ErrorCodeDefinition.ErrorCode, T) Copy<T>(Func<T> read) where T : IDeepCloneable<T>
        {
            lock (_lock)
            {
                // The clone is made inside the lock. The caller gets a consistent copy that later
                // commands cannot alter, and edits to that copy do not reach the held data.
                return (OK, read().Clone());
            }
        }

        /// <summary>
        /// Shorthand for commands that only edit fields of the status tree.
        /// </summary>
        private ErrorCodeDefinition.ErrorCode Change(Action<InstrumentStatus> change) => Hold(() => change(_status));

        /// <summary>
        /// Control.OFF maps to Disabled; any other control mode maps to ON.
        /// </summary>
        private static ControlStatus ToStatus(Control control) => control == Control.OFF ? ControlStatus.Disabled : ControlStatus.ON;

        /// <summary>
        /// This overload maps false to Off.
        /// </summary>
        private static ControlStatus ToStatus(bool isOn) => isOn ? ControlStatus.ON : ControlStatus.Off;

        public bool IsDemo() => true;

        public void Dispose()
        {
        }

        #region Port

        public ErrorCodeDefinition.ErrorCode OpenPort(ICommunication com)
        {
            // The communication object is not used.
            lock (_lock)
            {
                // Opening the port the first time switches the simulated instrument on.
                if (_status.System.SystemStatus_ == SystemStatusContent.Off)
                {
                    // Opening the port while the instrument is already past Off leaves the
                    // start-up count alone. After PowerOffSystemOff the status is Off again, so
                    // the next open starts up again.
                    _startUpReads = 0;
                }
            }
            return OK;
        }

        public ErrorCodeDefinition.ErrorCode ClosePort() => OK;

        #endregion

        #region Status

        public (ErrorCodeDefinition.ErrorCode, InstrumentStatus) GetInstrumentStatus()
        {
            lock (_lock)
            {
                // Start-up advances before the snapshot, so the read that completes a phase
                // already reports it.
                StepStartUp();
                // Gauge readings carry a little noise, as measured values do, so no two status
                // reads are alike.
                _status.Vacuum.PiraniGauge.PressurePa = _piraniPressurePa * (float)(0.99 + 0.02 * _noise.NextDouble());
                // Each reading is scaled by a factor in [0.99, 1.01). For example, the Ready
                // ion-gauge value of 0.0012 Pa reads between 0.001188 and 0.001212 Pa.
                _status.Vacuum.IonGauge.PressurePa = _ionGaugePressurePa * (float)(0.99 + 0.02 * _noise.NextDouble());
                // Whole minutes, truncated. Vacuum-on seconds are derived from them, so they step
                // by 60.
                var minutes = (uint)(DateTime.UtcNow - _powerOnTime).TotalMinutes;
                _status.Vacuum.RotaryPump.OperationTimeMin = minutes;
                _status.Vacuum.RotaryPump.OilOperationTimeMin = minutes;
                _status.Vacuum.TurboMolecularPump.OperationTimeMin = minutes;
                _status.Vacuum.VacuumOnTimeSec = minutes * 60;
                // Retention time counts only while an analysis is in Run. A peak monitor or manual
                // run reports 0.
                _status.Acquisition.RetentionTimeMsec = _kind == AcquisitionKind.Analysis && _status.Acquisition.AcqStatus == AcqStatus.Run
                    ? (uint)(DateTime.UtcNow - _runStart).TotalMilliseconds : 0;
                // The snapshot is a clone, so the caller's copy stays fixed while later commands
                // change _status.
                var status = _status.Clone();
                // The acquisition moves on after the read, so a status set by a command is seen.
                StepAcquisition();
                return (OK, status);
            }
        }

        /// <summary>
        /// Start-up: booting with the pumps on, then not ready while the vacuum builds, then ready
        /// with the vacuum reached.
        /// </summary>
        private void StepStartUp()
        {
            if (_startUpReads < 0)
            {
                return;
            }
            ++_startUpReads;
            // With StartUpReads at 3, reads 1 to 3 report start-up with boot and pumps on. Reads 4
            // to 6 report NotReady at a nominal 10 Pa, and read 7 reports Ready.
            if (_startUpReads <= StartUpReads)
            {
                _status.System.SystemStatus_ = SystemStatusContent.StartUpShutdown;
                _status.Boot.BootStatus_ = ControlStatus.Boot;
                _status.Vacuum.RotaryPump.Status = ControlStatus.On;
                _status.Vacuum.TurboMolecularPump.Status = ControlStatus.On;
                return;
            }
            // Boot reads On from read 4 onward. The pumps keep the On status set during boot.
            _status.Boot.BootStatus_ = ControlStatus.On;
            if (_startUpReads <= 2 * StartUpReads)
            {
                _status.System.SystemStatus_ = SystemStatusContent.NotReady;
                _piraniPressurePa = 10f;
                return;
            }
            _status.System.SystemStatus_ = SystemStatusContent.Ready;
            _status.Vacuum.Status = ControlStatus.ON;
            _piraniPressurePa = 1.2f;
            _ionGaugePressurePa = 0.0012f;
            _status.Vacuum.IonGauge.IsPressureStable = true;
            // Ends the sequence, so later reads leave the status to the commands alone.
            _startUpReads = -1;
        }

        private void PowerOff(SystemStatusContent status)
        {
            // Any run is stopped first, so the acquisition status is Idle after power-down. _kind
            // is not cleared here.
            StopRun();
            // Cancels a start-up in progress.
            _startUpReads = -1;
            _status.System.SystemStatus_ = status;
            _status.Boot.BootStatus_ = ControlStatus.Off;
            _status.Vacuum.Status = ControlStatus.Off;
            _status.Vacuum.RotaryPump.Status = ControlStatus.Off;
            _status.Vacuum.TurboMolecularPump.Status = ControlStatus.Off;
            _piraniPressurePa = 100000f;
            _ionGaugePressurePa = 0f;
        }

        public (ErrorCodeDefinition.ErrorCode, DeviceInformation) GetDeviceInformation() => Copy(() => _deviceInformation);

        /// <summary>
        /// Always returns a new, empty message.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, InstrumentInformationCoMS) GetInstallationInformation() => (OK, new InstrumentInformationCoMS());

        public (ErrorCodeDefinition.ErrorCode, StatusLog) GetStatusLog()
        {
            lock (_lock)
            {
                // Only vacuum-on time is filled. It is the whole-minute figure from the last
                // status read.
                return (OK, new StatusLog { VacuumOnTimeSec = _status.Vacuum.VacuumOnTimeSec });
            }
        }

        public ErrorCodeDefinition.ErrorCode ClearStatusLog() => OK;

        public (ErrorCodeDefinition.ErrorCode, ErrorLog) GetErrorLog() => (OK, new ErrorLog());

        /// <summary>
        /// Only the error-log count in the status is reset. GetErrorLog returns an empty log either
        /// way.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode ClearErrorLog() => Change(x => x.System.ErrorLogNumber = 0);

        #endregion

        #region Acquisition

        /// <summary>
        /// Moves the acquisition status one step per status read: Set, Wait (analysis only),
        /// Ready; a peak monitor runs by itself once ready; an analysis runs until its length
        /// has passed, a manual acquisition for one read.
        /// </summary>
        private void StepAcquisition()
        {
            // Called once per status read, after the snapshot. As a result, each state a command
            // sets is seen by at least one read before it moves on.
            var acquisition = _status.Acquisition;
            switch (acquisition.AcqStatus)
            {
                case AcqStatus.Set:
                    // An analysis goes Set, Wait, Ready; a peak monitor or manual acquisition
                    // skips Wait.
                    acquisition.AcqStatus = _kind == AcquisitionKind.Analysis ? AcqStatus.Wait : AcqStatus.Ready;
                    break;
                case AcqStatus.Wait:
                    acquisition.AcqStatus = AcqStatus.Ready;
                    break;
                case AcqStatus.Ready:
                    // An analysis or manual acquisition waits in Ready until StartAcquisition
                    // moves it to Run. A Ready read with no kind set stays Ready.
                    if (_kind == AcquisitionKind.PeakMonitor)
                    {
                        acquisition.AcqStatus = AcqStatus.Run;
                    }
                    break;
                case AcqStatus.Run:
                    // An analysis ends on the first read at or after its length; with length 0
                    // that is the first read after the start. In a manual run, the first Run step
                    // only raises _sentScans from 0 to 1 and the next step sets Idle, so two reads
                    // show Run. A peak monitor stays in Run until StopAcquisition.
                    if ((_kind == AcquisitionKind.Analysis && (DateTime.UtcNow - _runStart).TotalMilliseconds >= _runLengthMsec)
                        || (_kind == AcquisitionKind.Manual && _sentScans++ > 0))
                    {
                        acquisition.AcqStatus = AcqStatus.Idle;
                    }
                    break;
            }
        }

        private ErrorCodeDefinition.ErrorCode Prepare(AcquisitionKind kind)
        {
            // A new preparation replaces the kind and restarts the sequence from Set, whatever
            // state was current.
            _kind = kind;
            _status.Acquisition.AcqStatus = AcqStatus.Set;
            return OK;
        }

        private void StopRun()
        {
            // Also clears the pending base-level flag. _kind is left as it is.
            _status.Acquisition.AcqStatus = AcqStatus.Idle;
            _status.Acquisition.IsBaseDataNotTransferred = false;
        }

        public ErrorCodeDefinition.ErrorCode SetAcquisionParameters(AcquisitionParameter acquisitionParameter)
        {
            lock (_lock)
            {
                // Cloned, so later edits to the caller's object do not change the run length.
                _acquisitionParameter = acquisitionParameter.Clone();
                return Prepare(AcquisitionKind.Analysis);
            }
        }

        /// <summary>
        /// Time programs are accepted and discarded.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetTimeProgram(TimeProgram timeProgram) => OK;

        public ErrorCodeDefinition.ErrorCode StartAcquisition()
        {
            lock (_lock)
            {
                // A second start during a run is accepted without restarting the clock or the
                // counters.
                if (_status.Acquisition.AcqStatus == AcqStatus.Run)
                {
                    return OK;
                }
                // Only Ready can start a run. From Set or Wait the caller must keep polling the
                // status first, and Idle needs a new prepare command.
                if (_status.Acquisition.AcqStatus != AcqStatus.Ready)
                {
                    return ErrorCodeDefinition.ErrorCode.E_STATUS;
                }
                // Counters are reset so that scans and status records are numbered from this
                // start.
                _runStart = DateTime.UtcNow;
                _sentScans = 0;
                _reportedStatus = 0;
                // The run lasts until the last event of the method ends.
                _runLengthMsec = _acquisitionParameter?.EventParameterList.Max(x => (uint?)x.EndTimeMsec) ?? 0;
                _status.Acquisition.AcqStatus = AcqStatus.Run;
                // The base level of the run is measured at its start.
                _status.Acquisition.IsBaseDataNotTransferred = _kind == AcquisitionKind.Analysis;
                return OK;
            }
        }

        public ErrorCodeDefinition.ErrorCode StopAcquisition()
        {
            lock (_lock)
            {
                // Clearing the kind stops the scan, status-record and peak-monitor producers, each
                // of which checks _kind.
                _kind = AcquisitionKind.None;
                StopRun();
                return OK;
            }
        }

        public ErrorCodeDefinition.ErrorCode ExtendAcquisition(AcquisitionExtend aquisionExtend)
        {
            lock (_lock)
            {
                // Only a running acquisition can be extended.
                if (_status.Acquisition.AcqStatus != AcqStatus.Run)
                {
                    return ErrorCodeDefinition.ErrorCode.E_STATUS;
                }
                // For example, a 60000 ms run extended by 30000 ms ends 90000 ms after its start.
                // TryGetAcquisitionData keeps producing scans until then, because the cap rises
                // too.
                _runLengthMsec += aquisionExtend.ExtendTimeMsec;
                return OK;
            }
        }

        /// <summary>
        /// Returns the scans that fell due since the last read, one event data per scan.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, AcquisitionData) TryGetAcquisitionData()
        {
            lock (_lock)
            {
                // A filled but empty message is returned when the kind is not analysis and when no
                // scan has fallen due.
                var data = Filled(new AcquisitionData());
                if (_kind == AcquisitionKind.Analysis)
                {
                    // Capping at the run length stops scans once the run's time is up, even if the
                    // caller keeps reading. For example, 1050 ms elapsed with 2 scans sent adds
                    // scans 3, 4 and 5, which fall due at 600, 800 and 1000 ms.
                    var elapsed = (uint)Math.Min((DateTime.UtcNow - _runStart).TotalMilliseconds, _runLengthMsec);
                    while ((_sentScans + 1) * ScanIntervalMsec <= elapsed)
                    {
                        ++_sentScans;
                        // Each event data is an empty filled message; only the number of scans is
                        // simulated.
                        data.EventDataList.Add(Filled(new AcquisitionData.Types.EventData()));
                    }
                }
                return (OK, data);
            }
        }

        public (ErrorCodeDefinition.ErrorCode, IEnumerable<CoMSAcquisitionStatus>) GetAcquisitionStatus()
        {
            lock (_lock)
            {
                // One status record per new scan; none once nothing new was acquired.
                if (_kind != AcquisitionKind.Analysis || _reportedStatus >= _sentScans)
                {
                    // Null, not an empty list, tells the caller there are no new records.
                    return (OK, null);
                }
                // Records follow the scans, so they appear only after TryGetAcquisitionData has
                // counted new scans. For example, 5 scans sent and 2 reported return three records
                // and bring _reportedStatus to 5.
                var list = new List<CoMSAcquisitionStatus>();
                for (; _reportedStatus < _sentScans; ++_reportedStatus)
                {
                    list.Add(new CoMSAcquisitionStatus());
                }
                return (OK, list);
            }
        }

        /// <summary>
        /// Raises the same flag that StartAcquisition raises for an analysis. GetBaseLevelData
        /// clears it.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StartBaseLevel() => Hold(() => _status.Acquisition.IsBaseDataNotTransferred = true);

        /// <summary>
        /// The base level of each of the two scan ranges is the mean of the quietest tenth of a
        /// demo profile.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, BaseLevel) GetBaseLevelData()
        {
            lock (_lock)
            {
                // Only the flag change is under the lock; the spectrum work below runs outside it.
                _status.Acquisition.IsBaseDataNotTransferred = false;
            }
            var baseLevel = new BaseLevel { Size = 2 };
            // The first two profiles supply the two contents.
            foreach (var profile in DemoSpectrumFactoryPEG.CreateDemoSpectrum().Take(2))
            {
                // Values are sorted ascending, and the lowest tenth is taken by integer division.
                // A 20001-point profile, for example, would give its 2000 lowest points.
                var quiet = profile.OrderBy(x => x).Take(profile.Length / 10);
                baseLevel.BaseLevelContentList.Add(new BaseLevel.Types.Content { BaseLevelAverage = (float)quiet.Average(x => (double)x) });
            }
            // The mean of the two levels is handed to _tuning as its base level.
            _tuning.SetBaseLevel(baseLevel.BaseLevelContentList.Average(x => x.BaseLevelAverage));
            return (OK, baseLevel);
        }

        #endregion

        #region Peak monitor and manual acquisition

        public ErrorCodeDefinition.ErrorCode SetPeakMonitorParameters(PeakMonitorParametersEx peakMonitorParameters)
        {
            // _tuning takes the parameters before the state check, so a running monitor serves the
            // new settings on its next data read.
            _tuning.SetPeakMonitorParameters(peakMonitorParameters);
            lock (_lock)
            {
                // A running peak monitor takes the new parameters without stopping.
                var isMonitoring = _kind == AcquisitionKind.PeakMonitor && _status.Acquisition.AcqStatus == AcqStatus.Run;
                // Otherwise the monitor restarts from Set and reaches Run on its own after two
                // more status reads.
                return isMonitoring ? OK : Prepare(AcquisitionKind.PeakMonitor);
            }
        }

        public ErrorCodeDefinition.ErrorCode SetPeakMonitorSingleEventParameter(int eventNo, PeakMonitorEvent peakMonitorEvent)
        {
            // Changes a single event only; the acquisition state is not touched.
            _tuning.SetPeakMonitorSingleEventParameter(eventNo, peakMonitorEvent);
            return OK;
        }

        public (ErrorCodeDefinition.ErrorCode, PeakMonitorDataWrapper) GetPeakMonitorData(float baseLevel = 0f, bool isDecchiage = false)
        {
            lock (_lock)
            {
                // Outside a running peak monitor the caller gets an empty wrapper, for example
                // during the Set and Ready reads after SetPeakMonitorParameters.
                if (_kind != AcquisitionKind.PeakMonitor || _status.Acquisition.AcqStatus != AcqStatus.Run)
                {
                    return (OK, new PeakMonitorDataWrapper());
                }
            }
            // The caller's base level replaces the one from GetBaseLevelData for this read.
            _tuning.SetBaseLevel(baseLevel);
            var data = _tuning.GetPeakMonitorData(isDecchiage);
            // The detector gain doubles with every 0.1 kV above the voltage the demo spectrum
            // was taken at; the base level is not amplified.
            var gain = Math.Pow(2, (_detectorVoltageKV - ReferenceDetectorVoltageKV) / 0.1);
            var events = _tuning.PeakMonitorParameters.PeakMonitorParameters.PeakMonitorEventList;
            // Only elements paired with an event by index are reshaped. Any extra elements pass
            // through as _tuning built them.
            for (int i = 0; i < Math.Min(data.Data.Count, events.Count); i++)
            {
                var element = data.Data[i];
                // An element with no measurement points carries no profile to reshape.
                if (element.MeasurementPoint == 0)
                {
                    continue;
                }
                // The element's bytes are decoded, the intensities are replaced, and the result is
                // encoded back through SetByteString, together with the base level and
                // isDecchiage.
                var peakMonitorData = PeakMonitorData.Parser.ParseFrom(element.GetByteString());
                // The width comes from the FWHM entry with the highest centroid intensity. With no
                // entry the width is 0, which gives a factor of 1.
                var widen = PeakWidening(events[i], element.FullWidthAtHalfMaximum.OrderByDescending(x => x.centroidIntensity).FirstOrDefault()?.fullWidth ?? 0);
                // The shift in u is converted to profile points through the points per mass. A
                // value of 0 points per mass is treated as 1.
                var shift = PeakShift_u(events[i]) * Math.Max(1u, peakMonitorData.MeasurementPointPerMass);
                var profile = peakMonitorData.IntensityList.ToList();
                // The resampling centres on the first highest point, so widening stretches the
                // peak around its top.
                int top = profile.IndexOf(profile.Max());
                // Point n takes the interpolated value at top + (n - top - shift) / widen. For
                // example, with top 50, shift 0 and widen 2, point 54 takes position 52, so the
                // peak is twice as wide. With shift 3 and widen 1, point 54 takes position 51, so
                // the peak moves 3 points up.
                var amplified = profile.Select((x, n) => (uint)Math.Max(0, baseLevel + (Interpolate(profile, top + (n - top - shift) / widen) - baseLevel) * gain)).ToList();
                peakMonitorData.IntensityList.Clear();
                peakMonitorData.IntensityList.Add(amplified);
                element.SetByteString(peakMonitorData.ToByteString(), baseLevel, isDecchiage);
            }
            return (OK, data);
        }

        private static double Interpolate(List<uint> profile, double position)
        {
            // Linear interpolation with clamping. For example, profile [10, 20, 30] gives 22.5 at
            // position 1.25, 10 at -0.5 and 30 at 5, because the index and the fraction are held
            // in range.
            int low = Math.Max(0, Math.Min(profile.Count - 1, (int)Math.Floor(position)));
            int high = Math.Min(profile.Count - 1, low + 1);
            double fraction = Math.Max(0, Math.Min(1, position - low));
            return profile[low] * (1 - fraction) + profile[high] * fraction;
        }

        private VoltageTable CurrentTable(PeakMonitorEvent monitorEvent)
        {
            // Any table number other than POSITIVE selects the negative table.
            return monitorEvent.VoltageTableNumber == VoltageTableNumber.POSITIVE ? _tuning.VoltageTablePositive : _tuning.VoltageTableNegative;
        }

        /// <summary>
        /// Peaks appear shifted by the RF calibration's deviation from the nominal 0.3 digit per
        /// 0.01 u (the slowest scan speed's RF table, interpolated at the event's centre): a
        /// table 3 digits low shows the peaks 0.1 u high.
        /// </summary>
        private double PeakShift_u(PeakMonitorEvent monitorEvent)
        {
            // Only the first RF table is used. The check below needs at least two calibration
            // masses and a digit for each.
            var rf = CurrentTable(monitorEvent).MsVoltageTable.CalibrationTable.RfTableList.FirstOrDefault();
            if (rf == null || rf.Mz10MuList.Count < 2 || rf.RfDigitList.Count < rf.Mz10MuList.Count)
            {
                return 0;
            }
            double center = (monitorEvent.StartMz10Mu + monitorEvent.EndMz10Mu) / 2.0;
            // k picks the segment that starts at the last mass at or below the centre, clamped to
            // the first and last segments so that centres outside the table extrapolate. For
            // example, masses [1000, 5000, 10000] and centre 6000 give k = 1 and t = 0.2.
            int k = Math.Max(0, Math.Min(rf.Mz10MuList.Count - 2, rf.Mz10MuList.Count(x => x <= center) - 1));
            double t = (center - rf.Mz10MuList[k]) / ((double)rf.Mz10MuList[k + 1] - rf.Mz10MuList[k]);
            double digit = rf.RfDigitList[k] + t * ((double)rf.RfDigitList[k + 1] - rf.RfDigitList[k]);
            // Dividing the digit error by 30 converts it to u at 0.3 digit per 0.01 u. For
            // example, a table 6 digits high shows the peaks 0.2 u low.
            return -(digit - 0.3 * center) / 30.0;
        }

        /// <summary>
        /// Peaks widen by 0.1 u for every resolution unit set below the initial table value (the
        /// slowest scan speed's resolution at the nearest calibration mass), and narrow for every
        /// unit above it. Returns the factor by which the measured width is stretched.
        /// </summary>
        private double PeakWidening(PeakMonitorEvent monitorEvent, double measuredWidth_u)
        {
            // Without a measured width there is nothing to scale against, so the profile is left
            // unstretched.
            if (measuredWidth_u <= 0)
            {
                return 1;
            }
            bool isPositive = monitorEvent.VoltageTableNumber == VoltageTableNumber.POSITIVE;
            var current = CurrentTable(monitorEvent).MsVoltageTable.CalibrationTable.ResolutionTableUnitList.FirstOrDefault();
            // The initial table is built fresh on each call and compared with the working table,
            // not with the copy in memory.
            var initial = (isPositive ? VoltageTableFactory.InitializeVoltageTablePositive() : VoltageTableFactory.InitializeVoltageTableNegative()).MsVoltageTable.CalibrationTable.ResolutionTableUnitList.FirstOrDefault();
            if (current == null || initial == null || current.Mz10MuList.Count == 0)
            {
                return 1;
            }
            // Integer centre. index is the calibration mass nearest to it, taking the lower index
            // on a tie, since the tuples compare distance first.
            var center = (monitorEvent.StartMz10Mu + monitorEvent.EndMz10Mu) / 2;
            int index = current.Mz10MuList.Select((mz, n) => (distance: Math.Abs((long)mz - center), n)).Min().n;
            // lowered is positive when the working resolution sits below the initial value. The
            // initial list is indexed no further than its last entry.
            var lowered = (double)ConvertRFCalibRationDAUnit.ToSW(initial.ResolutionList[Math.Min(index, initial.ResolutionList.Count - 1)])
                          - ConvertRFCalibRationDAUnit.ToSW(current.ResolutionList[index]);
            // For example, a width of 0.6 u with a resolution 3 lower gives (0.6 + 0.3) / 0.6 =
            // 1.5. A resolution 6 higher gives 0, which is raised to the floor of 0.2.
            return Math.Max(0.2, (measuredWidth_u + 0.1 * lowered) / measuredWidth_u);
        }

        public ErrorCodeDefinition.ErrorCode ClearPeakMonitorData() => OK;

        public ErrorCodeDefinition.ErrorCode SetManualAcquisitionMethod(MeasureParameter measureParameter)
        {
            // The method goes to _tuning first. The acquisition then runs Set and Ready, and waits
            // there for StartAcquisition.
            _tuning.SetManualAcquisitionMethod(measureParameter);
            lock (_lock)
            {
                return Prepare(AcquisitionKind.Manual);
            }
        }

        /// <summary>
        /// Returns a clone, so the caller cannot change _tuning's data. The lock is not taken here.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, MeasureDataList) GetManualAcquisitionData() => (OK, _tuning.GetManualAcquisitionData().Clone());

        /// <summary>
        /// Injection switches the standard sample between ON and READY, which is the state it
        /// starts in.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode StartStandardSampleInjection() => Change(x => x.StandardSample.Status = ControlStatus.ON);

        public ErrorCodeDefinition.ErrorCode StopStandardSampleInjection() => Change(x => x.StandardSample.Status = ControlStatus.READY);

        #endregion

        #region Voltage tables and tuning parameters

        public ErrorCodeDefinition.ErrorCode SetAcquisitionVoltageTable(bool isPositive, VoltageTable voltageTableSet)
        {
            lock (_lock)
            {
                if (isPositive)
                {
                    // The peak-monitor shift and widening read these working tables on the next
                    // data read.
                    _tuning.VoltageTablePositive = voltageTableSet.Clone();
                }
                else
                {
                    _tuning.VoltageTableNegative = voltageTableSet.Clone();
                }
                return OK;
            }
        }

        public (ErrorCodeDefinition.ErrorCode, VoltageTable) GetAcquisitionVoltageTable(bool isPositive) => Copy(() => (isPositive ? _tuning.VoltageTablePositive : _tuning.VoltageTableNegative));

        public ErrorCodeDefinition.ErrorCode OutputAcquisitionVoltageTable(bool isPositive) => OK;

        /// <summary>
        /// Loading copies the memory table into the working table, through the clone in
        /// SetAcquisitionVoltageTable.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode LoadAcquisitionVoltageTableFromMemory(bool isPositive) => SetAcquisitionVoltageTable(isPositive, isPositive ? _memory.VoltageTable.TablePositive : _memory.VoltageTable.TableNegative);

        /// <summary>
        /// Resets the working table only. Memory keeps its table until
        /// SaveAcquisitionVoltageTableToMemory.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode InitializeAcquisitionVoltageTable(bool isPositive) => SetAcquisitionVoltageTable(isPositive, isPositive ? VoltageTableFactory.InitializeVoltageTablePositive() : VoltageTableFactory.InitializeVoltageTableNegative());

        /// <summary>
        /// Saves both polarities at once, whichever one changed.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SaveAcquisitionVoltageTableToMemory() => Hold(() => _memory.VoltageTable = new VoltageTableSetList { TablePositive = _tuning.VoltageTablePositive.Clone(), TableNegative = _tuning.VoltageTableNegative.Clone() });

        public ErrorCodeDefinition.ErrorCode SetTuningParameter(TuningParameter_CoMS tuningParameter) => Hold(() => _tuningParameter = tuningParameter.Clone());

        public (ErrorCodeDefinition.ErrorCode, TuningParameter_CoMS) GetTuningParameter() => Copy(() => _tuningParameter);

        /// <summary>
        /// Reloads the working parameter from the copy saved in memory.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode LoadTuningParameterFromMemory() => SetTuningParameter(_memory.TuningParameter);

        /// <summary>
        /// Resets both the working parameter and the memory copy. The voltage-table initialize
        /// resets only the working table.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode InitializeTuningParameter() => Hold(() => _memory.TuningParameter = (_tuningParameter = CreateInitialTuningParameter()).Clone());

        public ErrorCodeDefinition.ErrorCode SaveTuningParameterToMemory() => Hold(() => _memory.TuningParameter = _tuningParameter.Clone());

        #endregion

        #region Configuration, memory and maintenance data

        public ErrorCodeDefinition.ErrorCode SetConfiguration(InstrumentConfiguration instConfiguration) => Hold(() => _configuration = instConfiguration.Clone());

        public (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetConfiguration() => Copy(() => _configuration);

        /// <summary>
        /// dataID is not used; the whole configuration returns to its initial values.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode ResetConfiguration(InstrumentConfigID dataID) => SetConfiguration(CreateInitialConfiguration());

        /// <summary>
        /// Builds a fresh default configuration on each call; the held one is not changed.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, InstrumentConfiguration) GetInitializeConfigration() => (OK, CreateInitialConfiguration());

        /// <summary>
        /// Replacing memory wholesale also replaces the stored voltage tables and tuning parameter
        /// that the Load commands read.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetNonVolatileMemory(NonVolatileMemory memory) => Hold(() => _memory = memory.Clone());

        public (ErrorCodeDefinition.ErrorCode, NonVolatileMemory) GetNonVolatileMemory() => Copy(() => _memory);

        public ErrorCodeDefinition.ErrorCode UpdateNonVolatileMemory() => OK;

        public ErrorCodeDefinition.ErrorCode SetSafetyCheckParameters(SafetyCheckParameters safetyCheckParameters) => Hold(() => _safety = safetyCheckParameters.Clone());

        public (ErrorCodeDefinition.ErrorCode, SafetyCheckParameters) GetSafetyCheckParameters() => Copy(() => _safety);

        /// <summary>
        /// isClear true sets IsSafetyChecked to false, and false sets it to true.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode ClearSafetyCheckNotification(bool isClear) => Hold(() => _safety.IsSafetyChecked = !isClear);

        public ErrorCodeDefinition.ErrorCode SetSafetyMessage(bool isOn) => OK;

        public ErrorCodeDefinition.ErrorCode SetSafetyCheckDate() => OK;

        /// <summary>
        /// These changes show up in GetDeviceInformation and in the firmware update image info.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetSerialNumber(string serialNumber) => Hold(() => _deviceInformation.SerialNo = serialNumber);

        public ErrorCodeDefinition.ErrorCode SetInstrumentName(string instrumentName) => Hold(() => _deviceInformation.DeviceName = instrumentName);

        public ErrorCodeDefinition.ErrorCode SetInstrumentType(DeviceType deviceType) => Hold(() => _deviceInformation.DeviceType = deviceType);

        public ErrorCodeDefinition.ErrorCode SetManufacturingDate() => OK;

        public ErrorCodeDefinition.ErrorCode SetInstallationDate() => OK;

        public ErrorCodeDefinition.ErrorCode SetRunningTime(RunningTime RunningTime) => OK;

        public ErrorCodeDefinition.ErrorCode SetDateTime(DateFW DateFW) => OK;

        public ErrorCodeDefinition.ErrorCode SetRealTimeClock(DateTime utcNow) => OK;

        public ErrorCodeDefinition.ErrorCode SetCommunicationParameter(EthernetParameter communicationEthernetParameters) => Hold(() => _ethernet = communicationEthernetParameters.Clone());

        public (ErrorCodeDefinition.ErrorCode, EthernetParameter) GetCommunicationParameter() => Copy(() => _ethernet);

        public ErrorCodeDefinition.ErrorCode SetPreamplifierOffset(uint offset) => OK;

        public ErrorCodeDefinition.ErrorCode SavePreamplifierOffset() => OK;

        public ErrorCodeDefinition.ErrorCode SwitchRFMentenanceMode(bool isON) => OK;

        public ErrorCodeDefinition.ErrorCode SaveRFMaintenanceParameter() => OK;

        public ErrorCodeDefinition.ErrorCode ResetFirmware() => OK;

        #endregion

        #region Firmware update (the demo instrument never needs one)

        /// <summary>
        /// Always reports COMPLETE.
        /// </summary>
        public (ErrorCodeDefinition.ErrorCode, FlashROMStatus) UpdateFirmware_GetStatus() => (OK, new FlashROMStatus { Result = FlashROMResult.COMPLETE });

        public (ErrorCodeDefinition.ErrorCode, FlashROMImageInfo) UpdateFirmware_RomImageInfo(uint address, uint checkMode)
        {
            lock (_lock)
            {
                return (OK, new FlashROMImageInfo { VersionNumber = _deviceInformation.FWVersion, ProgramName = _deviceInformation.DeviceName });
            }
        }

        public ErrorCodeDefinition.ErrorCode UpdateFirmware_ComfirmImage(int offset) => OK;

        /// <summary>
        /// Selecting a target and every call that reads, erases or writes the ROM answer E_COMMAND.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode UpdateFirmware_SetTarget(int unitNo) => ErrorCodeDefinition.ErrorCode.E_COMMAND;

        public ErrorCodeDefinition.ErrorCode UpdateFirmware_StartUpdate() => ErrorCodeDefinition.ErrorCode.E_COMMAND;

        public (ErrorCodeDefinition.ErrorCode, byte[]) UpdateFirmware_Read(int offset, int size) => (ErrorCodeDefinition.ErrorCode.E_COMMAND, null);

        public ErrorCodeDefinition.ErrorCode UpdateFirmware_Erase(int offset, int size) => ErrorCodeDefinition.ErrorCode.E_COMMAND;

        public ErrorCodeDefinition.ErrorCode UpdateFirmware_Write(int offset, byte[] romData) => ErrorCodeDefinition.ErrorCode.E_COMMAND;

        public ErrorCodeDefinition.ErrorCode UpdateFirmware_FinishUpdate() => ErrorCodeDefinition.ErrorCode.E_COMMAND;

        #endregion

        #region Power, vacuum and standard sample

        public ErrorCodeDefinition.ErrorCode SwitchStartUpInstrument(PowerSwitchControl powerSwitchControl)
        {
            lock (_lock)
            {
                // PowerOffSystemOff returns to Off, so the next OpenPort starts up again. PowerOn
                // powers down to Stop. Any other value restarts the start-up count from 0 without
                // first changing the current status.
                switch (powerSwitchControl)
                {
                    case PowerSwitchControl.PowerOffSystemOff:
                        PowerOff(SystemStatusContent.Off);
                        break;
                    case PowerSwitchControl.PowerOn:
                        PowerOff(SystemStatusContent.Stop);
                        break;
                    default:
                        _startUpReads = 0;
                        break;
                }
                return OK;
            }
        }

        /// <summary>
        /// true starts up through PowerOnSystemOn. false powers down to Stop through PowerOn.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SwitchInstrumentSystem(bool isOn) => SwitchStartUpInstrument(isOn ? PowerSwitchControl.PowerOnSystemOn : PowerSwitchControl.PowerOn);

        /// <summary>
        /// Each flag sets its unit's status to ON or Off at once.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetSystemOnUnitOnce(SystemOnUnit onUnit) => Change(x =>
        {
            x.NebulizingGas.Status = ToStatus(onUnit.IsNebulizingGasOn);
            x.DryingGas.Status = ToStatus(onUnit.IsDryingGasOn);
            x.HeatingGas.Status = ToStatus(onUnit.IsHeatingGasOn);
            x.DLTemperature.Status = ToStatus(onUnit.IsDLHeatingOn);
            x.HeatingGasTemperature.Status = ToStatus(onUnit.IsHeatingGasTemperatureOn);
        });

        public ErrorCodeDefinition.ErrorCode SetVacuumStartUpOrShutDownCommandToInstrument(StartupVacuumStatus startupVacuumStatus)
        {
            // Only the vacuum status changes; the gauges and pumps keep their state.
            return Change(x => x.Vacuum.Status = startupVacuumStatus == StartupVacuumStatus.Startup ? ControlStatus.ON : ControlStatus.Off);
        }

        public ErrorCodeDefinition.ErrorCode SwitchLeakValve(bool isClose) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchRotaryPumpPower(bool isON) => Change(x => x.Vacuum.RotaryPump.Status = ToStatus(isON));

        public ErrorCodeDefinition.ErrorCode SwitchTurboMolecularPumpPower(bool isON) => Change(x => x.Vacuum.TurboMolecularPump.Status = ToStatus(isON));

        public ErrorCodeDefinition.ErrorCode SwitchIonGaugePower(bool isON) => Change(x => x.Vacuum.IonGauge.Status = ToStatus(isON));

        public ErrorCodeDefinition.ErrorCode SwitchFCVPosition(uint valvePosition) => OK;

        #endregion

        #region Gases and heaters

        public ErrorCodeDefinition.ErrorCode SwitchNebulizingGasFlow(Control controlMode) => Change(x => x.NebulizingGas.Status = ToStatus(controlMode));

        /// <summary>
        /// Target and monitor are set together, so the monitored flow equals the target at once.
        /// The other gas flow setters below do the same.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetNebulizingGas_TargetFlow_Lpmin(float flow_Lpmin) => Change(x => x.NebulizingGas.TargetFlowLpermin = x.NebulizingGas.MonitorFlowLpermin = flow_Lpmin);

        public ErrorCodeDefinition.ErrorCode SetNebulizingGas_ConstantOutput_Pct(float nebulizingGas_ConstantOutput_Pct) => OK;

        public ErrorCodeDefinition.ErrorCode SetNebulizingGas_TargetPressure_kPa(float pressure_kPa) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchNebulizingGasLine(NebulizingGasFlowDirection direction) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchHeatingGasFlow(Control controlMode) => Change(x => x.HeatingGas.Status = ToStatus(controlMode));

        public ErrorCodeDefinition.ErrorCode SetHeatingGas_TargetFlow_Lpmin(float flow_Lpmin) => Change(x => x.HeatingGas.TargetFlowLpermin = x.HeatingGas.MonitorFlowLpermin = flow_Lpmin);

        public ErrorCodeDefinition.ErrorCode SetHeatingGas_ConstantOutput_Pct(float heatingGas_ConstantOutput_Pct) => OK;

        public ErrorCodeDefinition.ErrorCode SetHeatingGas_TargetPressure_kPa(float pressure_kPa) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchDryingGasFlow(Control controlMode) => Change(x => x.DryingGas.Status = ToStatus(controlMode));

        public ErrorCodeDefinition.ErrorCode SetDryingGas_TargetFlow_Lpmin(float flow_Lpmin) => Change(x => x.DryingGas.TargetFlowLpermin = x.DryingGas.MonitorFlowLpermin = flow_Lpmin);

        public ErrorCodeDefinition.ErrorCode SetDryGas_ConstantOutput_Pct(float dryingGas_ConstantOutput_Pct) => OK;

        public ErrorCodeDefinition.ErrorCode SetDryGas_TargetPressure_kPa(float pressure_kPa) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchDryGasLine(DryingGasFlowDirection direction) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchQ1RFCHeaterPower(Control controlMode) => Change(x => x.Q1RFCTemperature.Status = ToStatus(controlMode));

        /// <summary>
        /// As with the flows, the monitored temperature follows the target at once. The same holds
        /// for the heating-gas and DL heaters.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetRF_TargetTemperature_C(float temperature_C) => Change(x => x.Q1RFCTemperature.TargetTemperatureC = x.Q1RFCTemperature.MonitorTemperatureC = temperature_C);

        public ErrorCodeDefinition.ErrorCode SetQ1RF_ConstantOutput_Pct(float q1RFConstantOutput_Pct) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchHeatingGasHeaterPower(Control controlMode) => Change(x => x.HeatingGasTemperature.Status = ToStatus(controlMode));

        public ErrorCodeDefinition.ErrorCode SetHeatingGasHeater_TargetTemperature_C(float temperature_C) => Change(x => x.HeatingGasTemperature.TargetTemperatureC = x.HeatingGasTemperature.MonitorTemperatureC = temperature_C);

        public ErrorCodeDefinition.ErrorCode SetHeatingGasHeater_ConstantOutput_Pct(float heatingGasHeaterConstantOutput_Pct) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchDLHeaterPower(Control controlMode) => Change(x => x.DLTemperature.Status = ToStatus(controlMode));

        public ErrorCodeDefinition.ErrorCode SetDL_TargetTemperature_C(float temperature_C) => Change(x => x.DLTemperature.TargetTemperatureC = x.DLTemperature.MonitorTemperatureC = temperature_C);

        public ErrorCodeDefinition.ErrorCode SetDLHeater_ConstantOutput_Pct(float dlHeaterConstantOutput_Pct) => OK;

        #endregion

        #region RF and high voltages

        public ErrorCodeDefinition.ErrorCode SwitchQ1RadioFrequency(bool isON) => Change(x => x.Q1RF.Status = ToStatus(isON));

        public ErrorCodeDefinition.ErrorCode SwitchQarrayRadioFrequencyPower(bool isON) => Change(x => x.Qarray.Status = ToStatus(isON));

        public ErrorCodeDefinition.ErrorCode SwitchMultipoleRadioFrequency(bool isON) => Change(x => x.Multipole.Status = ToStatus(isON));

        /// <summary>
        /// Only the detector HV status follows this switch.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SwitchAllHVPower(bool isOK) => Change(x => x.DetectorHV.Status = ToStatus(isOK));

        public ErrorCodeDefinition.ErrorCode SwitchDetectorHVPower(bool isON) => Change(x => x.DetectorHV.Status = ToStatus(isON));

        /// <summary>
        /// The monitored probe voltage reads the fixed positive target when on and 0 when off.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SwitchMainProbeHVPower(bool isON) => Change(x => x.Interface.MonitorProbeHVKV = isON ? InstrumentCommonFunctions.TargetMainProbeHvPosi : 0f);

        public ErrorCodeDefinition.ErrorCode SetQarrayRF_Frequency_MHz(float frequency_MHz) => Change(x => x.Qarray.TargetRFFrequencyMHz = frequency_MHz);

        public ErrorCodeDefinition.ErrorCode SetQarrayRF_TuningV(float setting_V) => OK;

        public ErrorCodeDefinition.ErrorCode SetQarrayBiasVoltage_V(float qarrayBias_V) => OK;

        public ErrorCodeDefinition.ErrorCode SetQ1RF_Frequency_MHz(float frequency_MHz) => Change(x => x.Q1RF.TargetRFFrequencyMHz = frequency_MHz);

        public ErrorCodeDefinition.ErrorCode SetQ1RF_TuningDigit(uint setting_Digit) => OK;

        public ErrorCodeDefinition.ErrorCode SetQ1ResolutionVoltage_V(float resolution) => OK;

        public ErrorCodeDefinition.ErrorCode SetQ1PreRodBiasVoltage_V(float preRodBias_V) => OK;

        public ErrorCodeDefinition.ErrorCode SetQ1MainRodBiasVoltage_V(float mainRodBias_V) => OK;

        /// <summary>
        /// Resistance settings are stored as targets in the Q1RF status.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGain(uint value) => Change(x => x.Q1RF.TargetResistanceGainDigit = value);

        public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxis(uint value) => Change(x => x.Q1RF.TargetResistanceMzDigit = value);

        public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceGainCoarse(uint value) => Change(x => x.Q1RF.TargetResistanceGainCoarseDigit = value);

        public ErrorCodeDefinition.ErrorCode SetQ1VariableResistanceMSaxisCoarse(uint value) => Change(x => x.Q1RF.TargetResistanceMzCoarseDigit = value);

        public ErrorCodeDefinition.ErrorCode SetMultipoleRF_Frequency_MHz(float frequency_MHz) => Change(x => x.Multipole.TargetRFFrequencyMHz = frequency_MHz);

        public ErrorCodeDefinition.ErrorCode SetMultipoleRF_TuningV(float setting_V) => OK;

        public ErrorCodeDefinition.ErrorCode SetMultipoleBiasVoltage_V(float multipoleBias_V) => OK;

        /// <summary>
        /// Polarity is not simulated. Peak-monitor events pick their table through
        /// VoltageTableNumber.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SwitchPolarity(Polarity polarity) => OK;

        public ErrorCodeDefinition.ErrorCode SwitchForceOutput(bool isForceOutput) => OK;

        public ErrorCodeDefinition.ErrorCode SetConversionDynodeVoltage_kV(float ConversionDynodeVoltage_kV) => OK;

        /// <summary>
        /// Only the held voltage changes. It takes effect as gain in GetPeakMonitorData, not in the
        /// status.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetDetectorVoltage_kV(float DetectorVoltage_kV) => Hold(() => _detectorVoltageKV = DetectorVoltage_kV);

        public ErrorCodeDefinition.ErrorCode SetDLVoltage_kV(float dlVoltage_kV) => OK;

        public ErrorCodeDefinition.ErrorCode SetEnterLensVoltage_V(float enterLensVoltage_V) => OK;

        public ErrorCodeDefinition.ErrorCode SetMainProveVoltage_kV(float mainProveVoltage_kV) => OK;

        /// <summary>
        /// The value is multiplied by 1000 before it is stored in MonitorProbeCurrentuA; for
        /// example, 0.3 becomes 300.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetMainProveCurrent_mA(float mainProveCurrent_mA) => Change(x => x.Interface.MonitorProbeCurrentuA = mainProveCurrent_mA * 1000f);

        public ErrorCodeDefinition.ErrorCode SetPolarityProbeFixed(PolarityFixSetting polaritySetting) => OK;

        public ErrorCodeDefinition.ErrorCode SetPolarityNeedleFixed(PolarityFixSetting polaritySetting) => OK;

        public ErrorCodeDefinition.ErrorCode SetPolarityConversionDynodeFixed(PolarityFixSetting polaritySetting) => OK;

        /// <summary>
        /// The analog outputs are accepted and not simulated.
        /// </summary>
        public ErrorCodeDefinition.ErrorCode SetAnalogOutput1Voltage_V(float analogOutput1Voltage) => OK;

        public ErrorCodeDefinition.ErrorCode SetAnalogOutput2Voltage_V(float analogOutput2Voltage) => OK;

        public ErrorCodeDefinition.ErrorCode SetAnalogOutput3Voltage_V(float analogOutput3Voltage) => OK;

        public ErrorCodeDefinition.ErrorCode SetAnalogOutput4Voltage_V(float analogOutput4Voltage) => OK;

        #endregion
    }
}
