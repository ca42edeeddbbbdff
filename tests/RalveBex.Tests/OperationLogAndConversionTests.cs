/*
 * Covers three areas. The engine's operation log splits a comment, stamps it and publishes it. The
 * time and RF calibration unit converters are checked. The running-time checker compares
 * instrument operating minutes with hour limits from the config.
 */
using System.Collections.Generic;
using RalveBex;
using RalveBex.Device;
using Xunit;

public class OperationLogAndConversionTests
{
    // A comment is split into 16-character chunks (at most three), stamped and published;
    // a subscriber gets only published items.
    [Fact]
    public void Operation_log_comment_is_split_stamped_and_published()
    {
        var engine = new CommunicationEngine(new DemoFirmware());
        var published = new List<OperationLogItem>();
        // Observer turns a delegate into an IObserver, so every published item lands in the list.
        engine.OperationLog.Subscribe(new Observer(published.Add));

        // 35 characters, split 16 + 16 + 3, so all three comment fields are filled.
        engine.AddOperationLog(new OperationLogItem { Comment1 = "0123456789ABCDEF0123456789abcdefXYZ" });

        var item = Assert.Single(published);
        Assert.Equal(new[] { "0123456789ABCDEF", "0123456789abcdef", "XYZ" }, new[] { item.Comment1, item.Comment2, item.Comment3 });
        // The time is set by the engine, not by the caller; only its year is checked, against the
        // local clock.
        Assert.Equal(System.DateTime.Now.Year, item.Time.Year);
    }

    /// <summary>
    /// Forwards OnNext to the delegate and ignores errors and completion.
    /// </summary>
    private class Observer : System.IObserver<OperationLogItem>
    {
        private readonly System.Action<OperationLogItem> _onNext;
        public Observer(System.Action<OperationLogItem> onNext) { _onNext = onNext; }
        public void OnNext(OperationLogItem value) => _onNext(value);
        public void OnError(System.Exception error) { }
        public void OnCompleted() { }
    }

    [Fact]
    public void Time_and_RF_calibration_units_convert()
    {
        // 119 minutes gives 1 hour, so the minute-to-hour conversion truncates.
        Assert.Equal(1, TimeConverter.MinuteToHour(119));
        Assert.Equal(120u, TimeConverter.HourToMinute(2u));
        // 1000 becomes 153 and 153 becomes 1003, so the two directions are not exact inverses.
        Assert.Equal(153u, ConvertRFCalibRationDAUnit.ToSW(1000u));
        Assert.Equal(1003u, ConvertRFCalibRationDAUnit.ToFW(153u));
    }

    // Limits in the config are hours; the instrument counts minutes.
    [Fact]
    public void Running_time_over_its_limit_is_reported()
    {
        // Each limit is 1000 hours, which is 60000 minutes.
        var config = new ConfigInformation
        {
            SystemCheckInformation = new SystemCheckInformation { RotaryPumpUsedTime = 1000, RotaryPumpOilUsedTime = 1000, TurboPumpUsedTime = 1000, DetectorUsedTime = 1000 },
        };
        // The rotary pump at 60001 minutes is over the limit, while its oil at exactly 60000 is
        // not. The turbo pump is far under, and the detector at 60001 is over.
        var status = new InstrumentStatus
        {
            Vacuum = new InstrumentStatus.Types.VacuumStatus
            {
                RotaryPump = new InstrumentStatus.Types.PumpStatus { OperationTimeMin = 60001, OilOperationTimeMin = 60000 },
                TurboMolecularPump = new InstrumentStatus.Types.PumpStatus { OperationTimeMin = 10 },
            },
            DetectorHV = new InstrumentStatus.Types.DetectorHVStatus { EMOperationTime = 60001 },
        };

        // Only the parts over their limit are reported, in this order: rotary pump, then detector.
        Assert.Equal(new List<ErrorCodeDefinition.ErrorCode> { ErrorCodeDefinition.ErrorCode.ROTARY_PUMP_TIMEOVER_ERROR, ErrorCodeDefinition.ErrorCode.DETECTOR_TIMEOVER_ERROR },
            RunningTimeExcessChecker.CheckRunningTimeExcess(status, config));
    }
}
