/*
 * Runs each instrument job through the CommunicationEngine of a DemoInstrument, one test per job.
 * Each test drives the engine through its public calls and checks the results through the returned
 * error codes, the reactive streams, and the recorded state and event sequences. WaitFor polls a
 * condition; the larger second arguments give long runs such as auto-tuning and system checks more
 * time. A value captured inside Subscribe can only be asserted on once the stream has delivered
 * it, so some tests wait and some expect delivery at subscription.
 */
using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using RalveBex;
using RalveBex.Device;
using Xunit;
using CEEvent = RalveBex.CommunicationEngineEvent;
using CEState = RalveBex.CommunicationEngineState;
using SW = RalveBex.ErrorCodeDefinition.ErrorCode;

// The RalveBex jobs, each run through CommunicationEngine on the demo instrument. One collection
// with the error tests, so the engines (they share a static lock) never run side by side.
[Collection(nameof(DemoInstrument))]
public class DemoInstrumentJobTests
{
    // Connect, initialise, read status, device information and safety parameters, close.
    [Fact]
    public void Connect_initialise_read_and_close()
    {
        var demo = new DemoInstrument();
        DeviceInformation info = null;
        // The assert on SerialNo needs this stream to deliver a value during Subscribe; otherwise
        // info stays null.
        demo.Engine.DeviceInformationStream.Take(1).Subscribe(x => info = x);

        // The state recorded right after StartingUp must be Ready, so start-up goes straight to
        // Ready with nothing in between.
        Assert.Equal(CEState.Ready, demo.States[demo.States.IndexOf(CEState.StartingUp) + 1]);
        Assert.True(demo.Engine.IsReady);
        Assert.False(demo.Engine.IsAcquiring);
        Assert.Equal("DEMO0001", info.SerialNo);
        // Item2 of the returned tuple holds the safety parameters.
        Assert.Equal(180u, demo.Engine.GetSafetyCheckParameters().Item2.CheckPeriod1);
        Assert.Equal(SW.SUCCEED, demo.Engine.ClosePort());
        Assert.Equal(CEState.Undefined, demo.State);
        // This test disposes the engine itself because it has no using block.
        demo.Engine.Dispose();
    }

    // Auto-configuration, power off and start-up again, activation.
    [Fact]
    public void Auto_config_shut_down_start_up_and_activate()
    {
        using (var demo = new DemoInstrument())
        {
            var config = new ConfigInformation();
            // AutoConfig fills the config passed by ref, and the test reads the interface type
            // from it.
            demo.Engine.AutoConfig(ref config);
            Assert.Equal(InterfaceType.ESI, config.MainInterfaceType);

            demo.Engine.ShutDown(new ShutdownInfo { IsInstPowerOff = true });
            // ShutDown returns before the engine reaches Stopped, so the test waits for that state
            // before StartUp.
            DemoInstrument.WaitFor(() => demo.State == CEState.Stopped);
            demo.Engine.StartUp(DemoInstrument.Method(1000));
            Assert.Equal(CEState.Ready, demo.State);
            Assert.True(demo.Engine.SwitchMsActivate(true, true));
        }
    }

    // An analysis run extended by a second delivers its scans and its events in order; a
    // second run is aborted.
    [Fact]
    public void Acquisition_runs_extends_and_aborts()
    {
        using (var demo = new DemoInstrument())
        {
            var scans = 0;
            // Counts every event entry across all data packets; the extended run must deliver 10
            // in total.
            demo.Engine.AcquisitionDataStream.Subscribe(x => scans += x.EventDataList.Count);
            demo.Engine.StandbyAcquisition(DemoInstrument.Method(1000));
            // TakeEventsUntil returns the events up to and including the one named; Single means
            // AcquisitionReady was the only event raised.
            Assert.Equal(CEEvent.AcquisitionReady, demo.TakeEventsUntil(CEEvent.AcquisitionReady).Single());
            Assert.Equal(SW.SUCCEED, demo.Engine.StartAcquisition());
            demo.TakeEventsUntil(CEEvent.AcquisitionStarted);
            // The run is extended while it is running, before it ends.
            Assert.Equal(SW.SUCCEED, demo.Engine.ExtendAcquisition(1, 1000));
            Assert.Equal(CEEvent.AcquisitionEnded, demo.TakeEventsUntil(CEEvent.AcquisitionEnded).Single());
            Assert.Equal(10, scans);

            // The engine must be back in Ready before a second standby.
            DemoInstrument.WaitFor(() => demo.State == CEState.Ready);
            demo.Engine.StandbyAcquisition(DemoInstrument.Method(60000));
            demo.TakeEventsUntil(CEEvent.AcquisitionReady);
            demo.Engine.StartAcquisition();
            demo.TakeEventsUntil(CEEvent.AcquisitionStarted);
            Assert.Equal(SW.SUCCEED, demo.Engine.AbortAcquisition());
            Assert.Equal(CEEvent.AcquisitionAborted, demo.TakeEventsUntil(CEEvent.AcquisitionAborted).Single());
        }
    }

    // The base level, a manual scan of two masses and a single-ion step.
    [Fact]
    public void Base_level_and_manual_acquisition()
    {
        using (var demo = new DemoInstrument())
        {
            // The error code and the base level come back as one tuple.
            var (error, baseLevel) = demo.Engine.GetBaseLevel();
            Assert.Equal(SW.SUCCEED, error);
            Assert.InRange(baseLevel, 1f, 1000f);

            // Scan mode with 5 data points over the two listed Q1 masses.
            demo.Engine.StartManualAcquisition(new MeasureParameter { MeasureMode = MeasureMode.Scan, ScanParameter = new MeasureScanParameter { DataCount = 5, Q1MzList = { 25615, 100460 } } });
            DemoInstrument.WaitFor(() => demo.State == CEState.Ready);
            // States keeps the full history, so the manual run must have passed through
            // MobileAcquisition.
            Assert.Contains(CEState.MobileAcquisition, demo.States);
            // The masses come back in the order requested.
            Assert.Equal(new uint[] { 25615, 100460 }, demo.Engine.GetManualAcquisitionData().MeasureDataList.DataList.Select(x => x.MzCenter10Mu));

            demo.Engine.StartManualAcquisition(new MeasureParameter { MeasureMode = MeasureMode.SingleIonStep, StepParameter = new MeasureStepParameter { BeforeStepDataCount = 2, AfterStepDataCount = 3 } });
            DemoInstrument.WaitFor(() => demo.State == CEState.Ready);
            // 2 points before the step and 3 after give five values: zeros before the step and
            // ones after.
            Assert.Equal(new uint[] { 0, 0, 1, 1, 1 }, demo.Engine.GetManualAcquisitionData().MeasureDataList.DataList.Single().DataList);
        }
    }

    // The peak monitor scans, takes new parameters while scanning, clears and stops.
    [Fact]
    public void Peak_monitor_scans_and_stops()
    {
        using (var demo = new DemoInstrument())
        {
            PeakMonitorDataWrapper last = null;
            // Only wrappers with valid spectra update last, so last is null until real data
            // arrives.
            demo.Engine.PeakMonitorDataStream.Where(x => x.HasAnyValidSpectra).Subscribe(x => last = x);
            var parameters = PeakMonitorParametersExFactory.CreateNarrowPeakMonitorPositive();
            Assert.Equal(SW.SUCCEED, demo.Engine.StartPeakMonitorScan(parameters));
            DemoInstrument.WaitFor(() => last != null && demo.State == CEState.PeakMonitorScanning);
            // Points with MeasurementPoint 0 are skipped; the full width of the first remaining
            // point must lie between 0.4 and 0.8.
            Assert.InRange(last.Data.First(x => x.MeasurementPoint > 0).FullWidthAtHalfMaximum.First().fullWidth, 0.4, 0.8);

            Assert.Equal(SW.SUCCEED, demo.Engine.SetPeakMonitorParameters(parameters));
            // Index 1 is paired with the first event of the list.
            Assert.Equal(SW.SUCCEED, demo.Engine.SetPeakMonitorSingleEventParameter(1, parameters.PeakMonitorParameters.PeakMonitorEventList[0]));
            Assert.Equal(SW.SUCCEED, demo.Engine.ClearPeakMonitorData());
            // Every event keeps the data of its own mass (each PEG peak has its own height).
            last = null;
            // last was reset, so this waits for a wrapper produced after the clear.
            DemoInstrument.WaitFor(() => last != null);
            // Eight distinct peak-top intensities, one per event, across the points past 0.
            Assert.Equal(8, last.Data.Where(x => x.MeasurementPoint > 0).Select(x => x.MaxPeakTopProfile.Intensity).Distinct().Count());
            Assert.Equal(SW.SUCCEED, demo.Engine.StopPeakMonitor());
            // Stopping returns the engine to OpenedOpenComponent, not Ready.
            Assert.Equal(CEState.OpenedOpenComponent, demo.State);
        }
    }

    // Auto-tuning runs its status stream to the end and applies the tuning; a second run is stopped.
    [Fact]
    public void Auto_tuning_runs_to_the_end_and_stops()
    {
        using (var demo = new DemoInstrument())
        {
            Assert.Equal(SW.SUCCEED, demo.Engine.StartAutoTuning(null, new DummyAutoTuningLogger()));
            // The wait relies on the TuningStatus order: finishing statuses compare at or above
            // Success. The next line then requires exactly Success.
            DemoInstrument.WaitFor(() => demo.Engine.AutoTuningStatusStream.Value.TuningStatus >= TuningStatus.Success, 300000);
            Assert.Equal(TuningStatus.Success, demo.Engine.AutoTuningStatusStream.Value.TuningStatus);
            var tuning = demo.Engine.GetTuningParameter().TuningParameter;
            // The monitor time stamp must come from this run.
            Assert.Equal(DateTime.UtcNow.Year, tuning.TuningCondition.Monitor.TimeStampUtc.Year);
            // The tuned positive table must match the acquisition table read with true, and must
            // differ from the factory initial table.
            Assert.Equal(demo.Engine.GetAcquisitionVoltageTable(true).Item2, tuning.VoltageTableList.TablePositive);
            Assert.NotEqual(VoltageTableFactory.InitializeVoltageTablePositive(), tuning.VoltageTableList.TablePositive);

            // The stop arrives on the status stream (the status object is changed in place).
            demo.Engine.StartAutoTuning(null, null);
            var stopped = false;
            // This subscribes after the second start, so only an Aborted status seen from here on
            // sets the flag.
            demo.Engine.AutoTuningStatusStream.Where(x => x.TuningStatus == TuningStatus.Aborted).Subscribe(_ => stopped = true);
            Assert.Equal(SW.SUCCEED, demo.Engine.StopAutoTuning());
            DemoInstrument.WaitFor(() => stopped, 60000);
        }
    }

    // A system check completes with its results; a second one is stopped and cleared.
    [Fact]
    public void System_check_completes_stops_and_clears()
    {
        using (var demo = new DemoInstrument())
        {
            // Turns on every check and always runs auto-tuning.
            var condition = new SysChkCondition
            {
                IsConsumables = true, IsVacuumController = true, IsTemperatureController = true, IsMsCheck = true,
                IsMassAxisMisalignment = true, IsResolution = true, IsStrength = true, AutoTuningExec = AutoTuningExecution.Always,
            };
            Assert.Equal(SW.SUCCEED, demo.Engine.StartSystemCheck(demo.Config, condition, new DummyAutoTuningLogger()));
            // The state is polled rather than the stream, with the long limit used for
            // auto-tuning.
            DemoInstrument.WaitFor(() => demo.Engine.GetSystemCheckState() == SystemCheckStatus.Completed, 300000);
            Assert.Equal(100, demo.Engine.GetSystemCheckProgressPercent());
            SystemCheckResult result = null;
            // As with the device information, the result must be delivered during Subscribe for
            // the next assert.
            demo.Engine.SystemCheckResultStream.Take(1).Subscribe(x => result = x);
            Assert.Equal(TuningExecutionResult.Complete, result.TuningExecutionResult);

            demo.Engine.StartSystemCheck(demo.Config, condition, new DummyAutoTuningLogger());
            // The test waits for Performing so that the stop hits a running check.
            DemoInstrument.WaitFor(() => demo.Engine.GetSystemCheckState() == SystemCheckStatus.Performing);
            Assert.Equal(SW.SUCCEED, demo.Engine.StopSystemCheck(false));
            DemoInstrument.WaitFor(() => demo.Engine.GetSystemCheckState() == SystemCheckStatus.Aborted, 60000);
            // Clearing moves an aborted check back to Stop.
            Assert.Equal(SW.SUCCEED, demo.Engine.ClearSystemCheck());
            Assert.Equal(SystemCheckStatus.Stop, demo.Engine.GetSystemCheckState());
        }
    }

    // The voltage tables saved to a file come back as AT parameters and are applied; a failed
    // save is reported.
    [Fact]
    public void Voltage_tables_saved_to_file_download_as_AT_parameters()
    {
        using (var demo = new DemoInstrument())
        {
            // A fresh Guid folder that does not exist yet, so the save must create it.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "table.txt");
            demo.Engine.SaveVoltageTableToFile(path);
            var text = File.ReadAllText(path);
            // The file is split at the first ordinal "Nega": the text before it becomes the
            // positive parameters, the rest (marker included) the negative ones.
            var negative = text.IndexOf("Nega", StringComparison.Ordinal);
            var method = DemoInstrument.Method(1000);
            method.Method.InstParam.ATParamPosi = text.Substring(0, negative);
            method.Method.InstParam.ATParamNega = text.Substring(negative);

            Assert.Equal(CommunicationEngine.ATParamSetResult.SUCCEED, demo.Engine.DownloadATParameter(method));
            Assert.Equal(TuningState.TuningStateApplied, demo.Engine.GetAcquisitionVoltageTable(false).Item2.TuningState);
            // A file that cannot be written (its folder is a file) is reported, not passed as saved.
            Assert.Equal(SW.E_COMMAND_FAIL, demo.Engine.SaveVoltageTableToFile(Path.Combine(path, "table.txt")));
            // Deletes the whole Guid folder and its file.
            Directory.Delete(Path.GetDirectoryName(path), true);
        }
    }

    // Tuning and configuration data round-trip, a manual command reaches the status, the
    // operation log is split into 16-character comments.
    [Fact]
    public void Maintenance_data_manual_commands_and_operation_log()
    {
        using (var demo = new DemoInstrument())
        {
            // The tuning condition is changed and written back, and a fresh read must return the
            // new detector voltage.
            var tuning = demo.Engine.GetTuningCondition().Tuning;
            tuning.InitialSetting.DetectorHVkV = 1.5f;
            Assert.Equal(SW.SUCCEED, demo.Engine.SetTuningParameter(tuning));
            Assert.Equal(1.5f, demo.Engine.GetTuningParameter().TuningParameter.TuningCondition.InitialSetting.DetectorHVkV);
            Assert.Equal(SW.SUCCEED, demo.Engine.SetProtectionMode(true));
            Assert.True(demo.Engine.GetConfiguration().Item2.DetectorProtection.IsDetProtectEnabled);
            // Resetting All must also clear the protection flag set just above.
            Assert.Equal(SW.SUCCEED, demo.Engine.ResetConfiguration(InstrumentConfigID.All));
            Assert.False(demo.Engine.GetConfiguration().Item2.DetectorProtection.IsDetProtectEnabled);

            Assert.Equal(SW.SUCCEED, demo.Engine.SetNebulizingGas_TargetFlow_Lpmin(2.5f));
            Assert.Equal(SW.SUCCEED, demo.Engine.StartStandardSampleInjection());
            InstrumentStatus status = null;
            // Waits for a status with the standard sample on, which must also carry the nebulizer
            // target set before.
            demo.Engine.InstrumentStatusStream.Where(x => x.StandardSample.Status == ControlStatus.On).Take(1).Subscribe(x => status = x);
            DemoInstrument.WaitFor(() => status != null);
            Assert.Equal(2.5f, status.NebulizingGas.TargetFlowLpermin);

            OperationLogItem logged = null;
            // Nulls are filtered out; logged keeps the last real item.
            demo.Engine.OperationLog.Where(x => x != null).Subscribe(x => logged = x);
            demo.Engine.AddOperationLog(new OperationLogItem { Comment1 = "0123456789abcdefXYZ" });
            // The 19-character comment is split into 16 characters and the remaining 3.
            Assert.Equal(new[] { "0123456789abcdef", "XYZ" }, new[] { logged.Comment1, logged.Comment2 });
        }
    }
}
