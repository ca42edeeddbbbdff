// Example host for the RalveBex library: it does the host program's part (choose the firmware,
// create the engine, open the port, initialise) and then runs one job against the demo instrument
// (DemoFirmware). Usage: RalveBexDemo.exe <job>, job = connect | autoconfig | acquisition |
// baselevel | peakmonitor | autotuning | systemcheck | atparameter | maintenance.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using RalveBex;
using RalveBex.Device;

namespace RalveBexDemo
{
    /// <summary>
    /// Sends the engine's application log to the console, one line per item, so the demo needs no
    /// log file.
    /// </summary>
    internal class ConsoleApplicationLogger : IApplicationLogger
    {
        public void AddApplicationLogItem(ApplicationLogItem item) => Console.WriteLine($"[app log] {item.ErrorCode} {item.Message} {item.SubMessage}");
    }

    /// <summary>
    /// Auto-tuning logger that writes to the console; the path is only stored and returned by
    /// GetFilePath, and Close does nothing.
    /// </summary>
    internal class ConsoleAutoTuningLogger : IAutoTuningLogger
    {
        private readonly string _path;
        public ConsoleAutoTuningLogger(string path) { _path = path; }
        public void WriteComment(string comment) => Console.WriteLine($"[tuning log] {comment}");
        public void WriteErrorComment(string comment) => Console.WriteLine($"[tuning error] {comment}");
        public void Close() { }
        public string GetFilePath() => _path;
    }

    internal static class Program
    {
        /// <summary>
        /// The EventStream subscription queues engine events here and WaitForEvent consumes them;
        /// events taken while it waits for another one are discarded.
        /// </summary>
        private static readonly BlockingCollection<CommunicationEngineEvent> Events = new BlockingCollection<CommunicationEngineEvent>();
        /// <summary>
        /// Holds the latest communication state, written by the state subscription and read by the
        /// WaitFor conditions.
        /// </summary>
        private static CommunicationEngineState _state;

        /// <summary>
        /// Returns 0 after a job and 2 for an unknown job name; with no argument the connect job
        /// runs. The streams are subscribed before OpenPort so that states and events raised while
        /// opening are seen.
        /// </summary>
        private static int Main(string[] args)
        {
            var job = args.Length > 0 ? args[0] : "connect";
            // The host chooses the firmware: the demo instrument in demo mode.
            var mode = DemoDeviceMode.DemoMode;
            IFirmware firmware = mode == DemoDeviceMode.DemoMode ? (IFirmware)new DemoFirmware() : new Firmware();
            var engine = new CommunicationEngine(firmware);
            // Stores each state for the WaitFor polls and echoes it.
            engine.CommunicationStateStream.Subscribe(x => { _state = x; Console.WriteLine($"[state] {x}"); });
            // Every event is printed and also queued, so WaitForEvent still finds events raised
            // before it is called.
            engine.EventStream.Subscribe(x => { Console.WriteLine($"[event] {x}"); Events.Add(x); });
            engine.ErrorStream.Subscribe(x => Console.WriteLine($"[error] {x.Message}"));

            Console.WriteLine($"OpenPort: {engine.OpenPort(null)}");
            var config = CreateConfig();
            // Jobs start only after the state reaches Ready; otherwise WaitFor throws after its
            // default 30 s.
            engine.InitializeDevice(config, new ConsoleApplicationLogger(), null, false);
            Console.WriteLine($"Initialized, demo firmware: {engine.IsDemoFirmware()}");
            WaitFor("instrument ready", () => _state == CommunicationEngineState.Ready);

            switch (job)
            {
                case "connect": Connect(engine); break;
                case "autoconfig": AutoConfig(engine, config); break;
                case "acquisition": Acquisition(engine); break;
                case "baselevel": BaseLevelAndManual(engine); break;
                case "peakmonitor": PeakMonitor(engine); break;
                case "autotuning": AutoTuning(engine); break;
                case "systemcheck": SystemCheck(engine, config); break;
                case "atparameter": ATParameter(engine); break;
                case "maintenance": Maintenance(engine); break;
                default: Console.WriteLine($"unknown job {job}"); return 2;
            }

            Console.WriteLine($"ClosePort: {engine.ClosePort()}");
            engine.Dispose();
            return 0;
        }

        /// <summary>
        /// Config for the demo instrument: pump and detector usage times for the consumables check,
        /// and the two negative calibration m/z values in 10mu (503.15 and 1007.30 u).
        /// </summary>
        private static ConfigInformation CreateConfig() => new ConfigInformation
        {
            UnitId = "Demo instrument",
            SettlingTimeMsec = 5,
            SystemCheckInformation = new SystemCheckInformation
            {
                RotaryPumpUsedTime = 8000,
                RotaryPumpOilUsedTime = 4000,
                TurboPumpUsedTime = 20000,
                DetectorUsedTime = 10000,
                NegativeMzLow10Mu = 50315,
                NegativeMzHigh10Mu = 100730,
            },
        };

        /// <summary>
        /// Builds a positive acquisition method with one event from m/z 100 to 1000 at 7500 u/s
        /// lasting endTimeMsec; callers supply only the duration.
        /// </summary>
        private static MethodStream CreateMethod(uint endTimeMsec) => new MethodStream
        {
            Interface = new MethodStream.Types.InterfaceParameter
            {
                NebulizingGasFlowLmin = 1.5, DryingGasFlowLmin = 5, UseDryingGasFlow = true, HeatingGasFlowLmin = 10,
                UseHeatingGasFlow = true, DesolvationTempC = 250, UseDesolvationTemp = true, DlTempC = 250, IonizationMode = InterfaceType.API,
            },
            Method = new Method
            {
                InstParam = new Method.Types.InstrumentParameter { DetectorVoltageMode = DetectorVoltageMode.Relatve, RelativeDetectorVoltageKV = 0.1 },
                EventList =
                {
                    new Method.Types.Event
                    {
                        // EventType is stored as an int, so the enum is cast.
                        EventType = (int)Method.EventType.Acquisition, EventNo = 1, Polarity = Polarity.Positive,
                        StartMz10Mu = 10000, EndMz10Mu = 100000, ScanSpeed = 7500, StartTimeMsec = 0, EndTimeMsec = endTimeMsec,
                    },
                },
            },
            TimeProgram = new MethodTimeProgram(),
        };

        /// <summary>
        /// Polls the condition every 50 ms and throws TimeoutException once more than timeoutMsec
        /// (default 30 s) has passed. The condition is checked before the first sleep, so one that
        /// is already true returns at once.
        /// </summary>
        private static void WaitFor(string what, Func<bool> condition, int timeoutMsec = 30000)
        {
            var start = DateTime.UtcNow;
            while (!condition())
            {
                if ((DateTime.UtcNow - start).TotalMilliseconds > timeoutMsec)
                {
                    throw new TimeoutException($"Timed out waiting for {what}.");
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Takes queued events until the expected one arrives and discards the others. Each take
        /// waits up to 30 s, so the total wait can run longer while unrelated events keep coming.
        /// </summary>
        private static void WaitForEvent(CommunicationEngineEvent expected)
        {
            while (Events.TryTake(out var x, 30000))
            {
                if (x == expected)
                {
                    return;
                }
            }
            throw new TimeoutException($"Timed out waiting for {expected}.");
        }

        /// <summary>
        /// Each subscription takes one value and is disposed when the block ends, so only values
        /// delivered before then are printed.
        /// </summary>
        private static void Connect(CommunicationEngine engine)
        {
            using (engine.InstrumentStatusStream.Take(1).Subscribe(x => Console.WriteLine($"Instrument status: {x.System.SystemStatus_}, acquisition {x.Acquisition.AcqStatus}, vacuum {x.Vacuum.Status}")))
            using (engine.DeviceInformationStream.Take(1).Subscribe(x => Console.WriteLine($"Device information: {x}")))
            using (engine.SafetyCheckParameterStream.Take(1).Subscribe(x => Console.WriteLine($"Safety check parameters: {x}")))
            {
                Console.WriteLine($"IsReady {engine.IsReady}, IsAcquiring {engine.IsAcquiring}, HasPGWarning {engine.HasPGWarning}, AllowsShutdown {engine.AllowsShutdown}");
            }
        }

        /// <summary>
        /// AutoConfig fills config by ref. The instrument is then powered off, with a wait until
        /// IsReady is false, and started up with a 2 s method. Heaters and HV are then shut down
        /// with gas left on, and MS activation is switched on.
        /// </summary>
        private static void AutoConfig(CommunicationEngine engine, ConfigInformation config)
        {
            engine.AutoConfig(ref config);
            Console.WriteLine($"AutoConfig: interface {config.MainInterfaceType}, non-volatile memory read {config.NonVolatileMemory != null}");
            engine.ShutDown(new ShutdownInfo { IsInstPowerOff = true });
            WaitFor("instrument off", () => !engine.IsReady);
            Console.WriteLine("ShutDown (power off) done");
            engine.StartUp(CreateMethod(2000));
            Console.WriteLine($"StartUp done, ready {engine.IsReady}");
            engine.ShutDown(new ShutdownInfo { IsHeaterHvOffGasOn = true });
            Console.WriteLine("ShutDown (heaters and HV off, gas on) done");
            Console.WriteLine($"Activation (SwitchMsActivate on): {engine.SwitchMsActivate(true, true)}");
        }

        /// <summary>
        /// Runs three sequences: a 2 s acquisition extended by 1000 ms, a 60 s acquisition aborted
        /// about 0.5 s after it starts, and a 1 s plot. Each later sequence waits for Ready, then
        /// for the matching engine event before each next step.
        /// </summary>
        private static void Acquisition(CommunicationEngine engine)
        {
            int blocks = 0, scans = 0, statuses = 0;
            // The counters are updated from the stream callbacks and keep running through all
            // three sequences, because these subscriptions are never disposed.
            engine.AcquisitionDataStream.Subscribe(x => { ++blocks; scans += x.EventDataList.Count; });
            engine.AcquisitionStatusStream.Subscribe(x => ++statuses);

            engine.StandbyAcquisition(CreateMethod(2000));
            WaitForEvent(CommunicationEngineEvent.AcquisitionReady);
            Console.WriteLine($"StartAcquisition: {engine.StartAcquisition()}");
            WaitForEvent(CommunicationEngineEvent.AcquisitionStarted);
            Console.WriteLine($"ExtendAcquisition by 1000 ms: {engine.ExtendAcquisition(1, 1000)}");
            WaitForEvent(CommunicationEngineEvent.AcquisitionEnded);
            Console.WriteLine($"Run ended: {blocks} data blocks, {scans} scans, {statuses} status records");

            WaitFor("instrument ready", () => _state == CommunicationEngineState.Ready);
            engine.StandbyAcquisition(CreateMethod(60000));
            WaitForEvent(CommunicationEngineEvent.AcquisitionReady);
            engine.StartAcquisition();
            WaitForEvent(CommunicationEngineEvent.AcquisitionStarted);
            Thread.Sleep(500);
            Console.WriteLine($"Retention time {engine.GetRetentionTime_ms()} ms, AbortAcquisition: {engine.AbortAcquisition()}");
            WaitForEvent(CommunicationEngineEvent.AcquisitionAborted);

            // Resets the scan count so that the plot line reports only scans received from here
            // on.
            scans = 0;
            WaitFor("instrument ready", () => _state == CommunicationEngineState.Ready);
            engine.StandbyPlot(CreateMethod(1000));
            WaitForEvent(CommunicationEngineEvent.AcquisitionReady);
            Console.WriteLine($"StartPlot: {engine.StartPlot()}");
            WaitForEvent(CommunicationEngineEvent.AcquisitionEnded);
            Console.WriteLine($"Plot ended: {scans} scans");
        }

        /// <summary>
        /// Reads the base level, then runs a manual scan at two Q1 values and a single-ion step,
        /// printing the data once the state is back at Ready.
        /// </summary>
        private static void BaseLevelAndManual(CommunicationEngine engine)
        {
            var (baseError, baseLevel) = engine.GetBaseLevel();
            Console.WriteLine($"GetBaseLevel: {baseError}, {baseLevel}");

            var scan = new MeasureParameter
            {
                MeasureMode = MeasureMode.Scan,
                ScanParameter = new MeasureScanParameter { DataCount = 11, Q1MzList = { 25615, 100460 } },
            };
            Console.WriteLine($"StartManualAcquisition (scan): {engine.StartManualAcquisition(scan)}");
            WaitFor("scan finished", () => _state == CommunicationEngineState.Ready);
            foreach (var data in engine.GetManualAcquisitionData().MeasureDataList.DataList)
            {
                // The m/z is printed in u by dividing the 10mu value by 100, so 25615 prints as
                // 256.15.
                Console.WriteLine($"  event {data.EventNo} m/z {data.MzCenter10Mu / 100.0}: {string.Join(",", data.DataList)}");
            }

            var step = new MeasureParameter
            {
                MeasureMode = MeasureMode.SingleIonStep,
                StepParameter = new MeasureStepParameter { BeforeStepDataCount = 3, AfterStepDataCount = 4, Q1Mz10Mu = 25615 },
            };
            Console.WriteLine($"StartManualAcquisition (single-ion step): {engine.StartManualAcquisition(step)}");
            WaitFor("step finished", () => _state == CommunicationEngineState.Ready);
            // Single throws unless the step measurement returned exactly one data entry.
            var stepData = engine.GetManualAcquisitionData().MeasureDataList.DataList.Single();
            Console.WriteLine($"  m/z {stepData.MzCenter10Mu / 100.0}: {string.Join(",", stepData.DataList)}");
        }

        /// <summary>
        /// Starts a narrow positive peak monitor and waits for a valid data set while scanning. It
        /// then sends full and single-event parameter changes, clears the data, and waits for at
        /// least two more sets before stopping.
        /// </summary>
        private static void PeakMonitor(CommunicationEngine engine)
        {
            var received = 0;
            PeakMonitorDataWrapper last = null;
            // Every set is counted, but only a set with valid spectra replaces last.
            engine.PeakMonitorDataStream.Subscribe(x => { ++received; if (x.HasAnyValidSpectra) { last = x; } });
            var parameters = PeakMonitorParametersExFactory.CreateNarrowPeakMonitorPositive();
            Console.WriteLine($"StartPeakMonitorScan: {engine.StartPeakMonitorScan(parameters)}");
            WaitFor("peak monitor scanning", () => last != null && _state == CommunicationEngineState.PeakMonitorScanning);
            // First throws if no item in the last valid set has profile points.
            var first = last.Data.First(x => x.ProfileIntensityList.Length > 0);
            Console.WriteLine($"Peak monitor data: m/z {first.StartMz_u}-{first.EndMz_u}, {first.ProfileIntensityList.Length} points, max peak top {first.MaxPeakTopProfile}, FWHM {first.FullWidthAtHalfMaximum.FirstOrDefault()?.fullWidth}");
            Console.WriteLine($"SetPeakMonitorParameters: {engine.SetPeakMonitorParameters(parameters)}");
            var single = parameters.PeakMonitorParameters.PeakMonitorEventList[0].Clone();
            // Clone keeps the change off the parameters object; the end grows by 100 in 10mu,
            // which is 1 u.
            single.EndMz10Mu += 100;
            Console.WriteLine($"SetPeakMonitorSingleEventParameter: {engine.SetPeakMonitorSingleEventParameter(1, single)}");
            Console.WriteLine($"ClearPeakMonitorData: {engine.ClearPeakMonitorData()}");
            var count = received;
            // Waits until received exceeds the count taken here by at least two.
            WaitFor("more peak monitor data", () => received > count + 1);
            foreach (var data in last.Data.Where(x => x.MeasurementPoint > 0))
            {
                Console.WriteLine($"  event m/z {data.StartMz_u}-{data.EndMz_u}: peak top {data.MaxPeakTopProfile}");
            }
            Console.WriteLine($"StopPeakMonitor: {engine.StopPeakMonitor()} after {received} data sets");
        }

        /// <summary>
        /// Starts tuning with a console logger and polls the status until the run ends, for up to
        /// 10 min. It then reads the tuning parameter, starts tuning again, stops it, and waits for
        /// Aborted.
        /// </summary>
        private static void AutoTuning(CommunicationEngine engine)
        {
            AutoTuningStatus status = null;
            Console.WriteLine($"StartAutoTuning: {engine.StartAutoTuning(null, new ConsoleAutoTuningLogger(""))}");
            using (engine.AutoTuningStatusStream.Subscribe(x => Console.WriteLine($"[tuning status] {x.TuningStatus} {x.Percent}%")))
            {
                // The >= test relies on the TuningStatus values: Success 2, Failed 3, Aborted 4
                // and Abort 5 end the wait, while Neutral 0 and Start 1 keep it going. status
                // keeps the last value read, for the summary line.
                WaitFor("tuning end", () => (status = engine.AutoTuningStatusStream.Value).TuningStatus >= TuningStatus.Success, 600000);
            }
            var (error, tuning) = engine.GetTuningParameter();
            Console.WriteLine($"Tuning result {status.TuningStatus}: {error}, tuning state {tuning.TuningCondition.Monitor.TuningState} at {tuning.TuningCondition.Monitor.TimeStampUtc}, detector {tuning.TuningCondition.InitialSetting.DetectorHVkV} kV");
            Console.WriteLine($"Positive RF calibration (slowest scan speed): {string.Join(",", tuning.VoltageTableList.TablePositive.MsVoltageTable.CalibrationTable.RfTableList[0].RfDigitList)}");
            // The second run is stopped immediately, and the wait then needs value 4, which
            // Aborted shares with Stopped and NonstopError.
            Console.WriteLine($"StartAutoTuning again: {engine.StartAutoTuning(null, null)}, StopAutoTuning: {engine.StopAutoTuning()}");
            WaitFor("tuning stopped", () => engine.AutoTuningStatusStream.Value.TuningStatus == TuningStatus.Aborted, 600000);
            Console.WriteLine($"Tuning status after stop: {engine.AutoTuningStatusStream.Value.TuningStatus}");
        }

        /// <summary>
        /// Runs a full system check with every check enabled and tuning always executed. It waits
        /// for Completed or Failed, prints and clears the result, then starts a second check and
        /// stops it once Full_running is seen.
        /// </summary>
        private static void SystemCheck(CommunicationEngine engine, ConfigInformation config)
        {
            var condition = new SysChkCondition
            {
                IsConsumables = true, IsVacuumController = true, IsTemperatureController = true, IsMsCheck = true,
                IsMassAxisMisalignment = true, IsResolution = true, IsStrength = true, AutoTuningExec = AutoTuningExecution.Always,
            };
            var path = Path.Combine(Path.GetTempPath(), "RalveBexDemo", "syscheck.log");
            Console.WriteLine($"StartSystemCheck: {engine.StartSystemCheck(config, condition, new ConsoleAutoTuningLogger(path))}");
            engine.SystemCheckStatusStream.Subscribe(x => Console.WriteLine($"[system check] {x}, {engine.GetSystemCheckProgressPercent()}%"));
            // Only results with measured data are printed; the ?. operators guard the optional
            // parts.
            engine.SystemCheckResultStream.Where(x => x.Measured != null).Subscribe(x => Console.WriteLine($"[system check result] narrow positive spectra {x.Measured.PeakMonitorResultBeforeTuning?.NarrowPositive.Count}, vacuum {x.Measured.InstStsForVacuumCheck?.Vacuum.Status}"));
            WaitFor("system check end", () => engine.GetSystemCheckState() == SystemCheckStatus.Completed || engine.GetSystemCheckState() == SystemCheckStatus.Failed, 600000);
            SystemCheckResult result = null;
            // result starts null, so the print below needs the stream to deliver a value during
            // Subscribe.
            using (engine.SystemCheckResultStream.Take(1).Subscribe(x => result = x))
            {
                Console.WriteLine($"System check {engine.GetSystemCheckState()}, auto-tuning step {result.TuningExecutionResult}, summary items {engine.GetSystemCheckSummary().Count()}");
            }
            Console.WriteLine($"ClearSystemCheck: {engine.ClearSystemCheck()}");
            engine.StartSystemCheck(config, condition, new ConsoleAutoTuningLogger(""));
            // The stop is sent only once the check is seen running.
            WaitFor("system check running", () => engine.GetSystemCheckState() == SystemCheckStatus.Full_running);
            Console.WriteLine($"StopSystemCheck: {engine.StopSystemCheck(false)}");
            WaitFor("system check stopped", () => engine.GetSystemCheckState() == SystemCheckStatus.Aborted);
            Console.WriteLine($"System check {engine.GetSystemCheckState()}, ClearSystemCheck: {engine.ClearSystemCheck()}, state {engine.GetSystemCheckState()}");
        }

        /// <summary>
        /// Saves the voltage table as text and splits it at the first Nega followed by CRLF into
        /// positive and negative parts. It downloads both as AT parameters in a method, then reads
        /// the positive table back.
        /// </summary>
        private static void ATParameter(CommunicationEngine engine)
        {
            var path = Path.Combine(Path.GetTempPath(), "RalveBexDemo", "voltagetable.txt");
            Console.WriteLine($"SaveVoltageTableToFile {path}: {engine.SaveVoltageTableToFile(path)}");
            var text = File.ReadAllText(path);
            // The file must contain this marker: IndexOf returns -1 without it, and Substring then
            // throws.
            var negative = text.IndexOf("Nega\r\n", StringComparison.Ordinal);
            var method = CreateMethod(1000);
            // The positive part is everything before the marker; the negative part starts with the
            // marker itself.
            method.Method.InstParam.ATParamPosi = text.Substring(0, negative);
            method.Method.InstParam.ATParamNega = text.Substring(negative);
            Console.WriteLine($"DownloadATParameter: {engine.DownloadATParameter(method)}");
            // Reads the table back to show its tuning state and its number of voltage entries.
            var (error, table) = engine.GetAcquisitionVoltageTable(true);
            Console.WriteLine($"Positive voltage table: {error}, {table.TuningState}, {table.MsVoltageTable.VoltageMzScanOrConstList.Count} voltages");
        }

        /// <summary>
        /// Runs maintenance calls in order: edit the detector HV in the tuning condition, save it
        /// and read it back, then set protection and reset the configuration. It then writes the
        /// serial number, safety periods, dates, offset and NVM, switches gas, heater and HV, runs
        /// a standard-sample injection and reads the logs.
        /// </summary>
        private static void Maintenance(CommunicationEngine engine)
        {
            var (tuningError, tuning) = engine.GetTuningCondition();
            Console.WriteLine($"GetTuningCondition: {tuningError}, detector {tuning.InitialSetting.DetectorHVkV} kV");
            tuning.InitialSetting.DetectorHVkV = 1.5f;
            // Set, then Save; the read-back shows whether the 1.5 kV value was kept.
            Console.WriteLine($"SetTuningParameter: {engine.SetTuningParameter(tuning)}, SaveTuningParameter: {engine.SaveTuningParameter()}, read back {engine.GetTuningParameter().TuningParameter.TuningCondition.InitialSetting.DetectorHVkV} kV");
            Console.WriteLine($"SetProtectionMode: {engine.SetProtectionMode(true)}, GetConfiguration: {engine.GetConfiguration().Item2.DetectorProtection}");
            // Resets with All, then prints the current and the initial DetectorProtection so the
            // two can be compared.
            Console.WriteLine($"ResetConfiguration: {engine.ResetConfiguration(InstrumentConfigID.All)}, GetConfiguration: {engine.GetConfiguration().Item2.DetectorProtection}, initial {engine.GetInitializeConfigration().Item2.DetectorProtection}");
            Console.WriteLine($"SetSerialNumber: {engine.SetSerialNumber("DEMO0002")}, device information {engine.GetDeviceInformationData().Item2}");
            Console.WriteLine($"SetSafetyCheckParameters: {engine.SetSafetyCheckParameters(new SafetyCheckParameters { CheckPeriod1 = 90, CheckPeriod2 = 180 })}, read back {engine.GetSafetyCheckParameters().Item2}");
            Console.WriteLine($"SetInstallationDate: {engine.SetInstallationDate()}, SetRunningTime: {engine.SetRunningTime(new RunningTime())}, SetPreamplifierOffset: {engine.SetPreamplifierOffset(10)}");
            // Writes back the NVM just read, so its contents are unchanged.
            Console.WriteLine($"NVM get/set: {engine.SetNonVolatileMemory(engine.GetNonVolatileMemory().Item2)}");
            Console.WriteLine($"SwitchNebulizingGasFlow: {engine.SwitchNebulizingGasFlow(Control.ON)}, SetNebulizingGas_TargetFlow_Lpmin: {engine.SetNebulizingGas_TargetFlow_Lpmin(2.5f)}, SwitchDLHeaterPower: {engine.SwitchDLHeaterPower(Control.ON)}, SetDetectorHV_kV: {engine.SetDetectorHV_kV(1.4f)}");
            // Gives the status stream time to report the new gas, heater and HV settings before
            // the status is read.
            Thread.Sleep(300);
            // The empty block subscribes, prints at most one status, and disposes the subscription
            // at once.
            using (engine.InstrumentStatusStream.Take(1).Subscribe(x => Console.WriteLine($"Nebulizing gas {x.NebulizingGas.Status} {x.NebulizingGas.MonitorFlowLpermin} L/min, DL {x.DLTemperature.Status}")))
            {
            }
            Console.WriteLine($"StartStandardSampleInjection: {engine.StartStandardSampleInjection()}, StopStandardSampleInjection: {engine.StopStandardSampleInjection()}");
            // Null log items are filtered out; only entries delivered after this subscription are
            // printed, so the entry added below can appear.
            engine.OperationLog.Where(x => x != null).Subscribe(x => Console.WriteLine($"[operation log] {x.Comment1}|{x.Comment2}|{x.Comment3}"));
            engine.AddOperationLog(new OperationLogItem { Comment1 = "Demo maintenance run of the instrument job" });
            Console.WriteLine($"GetStatusLog: {engine.GetStatusLog().Item1}");
        }
    }
}
