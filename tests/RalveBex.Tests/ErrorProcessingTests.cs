using System.Collections.Concurrent;
using System.Linq;
using RalveBex;
using RalveBex.Device;
using RalveBex.ErrorMessageResource;
using Xunit;
using FW = RalveBex.InstrumentError.FirmwareError;
using SW = RalveBex.ErrorCodeDefinition.ErrorCode;

// Same collection as the demo instrument jobs: the engines share a static lock.
[Collection(nameof(DemoInstrument))]
public class ErrorProcessingTests
{
    private class RecordingLogger : IApplicationLogger
    {
        public readonly ConcurrentQueue<ApplicationLogItem> Items = new ConcurrentQueue<ApplicationLogItem>();

        public void AddApplicationLogItem(ApplicationLogItem item) => Items.Enqueue(item);
    }

    // The demo instrument with one entry in its error log when asked to: the status counts it
    // until the log is read, as the instrument reports its errors.
    private class DemoFirmwareWithErrorLog : DemoFirmware, IFirmware
    {
        public volatile bool HasError;

        public new (SW, InstrumentStatus) GetInstrumentStatus()
        {
            var (code, status) = base.GetInstrumentStatus();
            status.System.ErrorLogNumber = HasError ? 1u : 0u;
            return (code, status);
        }

        public new (SW, ErrorLog) GetErrorLog()
        {
            var log = new ErrorLog();
            if (HasError)
            {
                log.LogList.Add(new ErrorLog.Types.LogItem { ErrorCode = (uint)FW.DL_HEATER_ERROR, ErrorValue = 42, Date = new DateTimeFW { Year = 2026, Month = 1, Day = 1 } });
            }
            HasError = false;
            return (SW.SUCCEED, log);
        }
    }

    // An error code becomes its message text; success has none.
    [Theory]
    [InlineData(SW.DL_HEATER_ERROR, ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_HEATER)]
    [InlineData(SW.E_DISCONNECT, ErrorResource.IDS_MSG_SMZSQCL_DISCONNECT)]
    [InlineData(SW.SUCCEED, "")]
    public void Error_code_becomes_its_message(SW code, string message)
    {
        Assert.Equal(message, new CommunicationEngine(new DemoFirmware()).ConvertErrorCodeToMessage(code));
    }

    // A command the instrument refuses and an error in the instrument's error log each
    // reach the host's logger as a log item with its message.
    [Fact]
    public void Software_and_firmware_errors_write_log_items()
    {
        var logger = new RecordingLogger();
        var firmware = new DemoFirmwareWithErrorLog();
        using (var demo = new DemoInstrument(firmware, logger))
        {
            Assert.Equal(SW.E_STATUS, demo.Engine.ExtendAcquisition(1, 1000));
            var software = Assert.Single(logger.Items, x => x.ErrorCode == (uint)SW.E_STATUS);
            Assert.Equal(ErrorResource.IDS_MSG_SMZSQCL_INVALID_STATUS, software.Message);
            Assert.True(software.OutputStyle.IsOutputLogfile);

            firmware.HasError = true;
            DemoInstrument.WaitFor(() => logger.Items.Any(x => x.ErrorCode == (uint)SW.DL_HEATER_ERROR), 10000);
            var instrument = logger.Items.Single(x => x.ErrorCode == (uint)SW.DL_HEATER_ERROR);
            Assert.Equal(ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_HEATER, instrument.Message);
            Assert.Equal("42", instrument.SubMessage);
            Assert.True(instrument.OutputStyle.IsOutputLogfile);
        }
    }
}
