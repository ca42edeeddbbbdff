using System.Collections.Generic;
using System.Reflection;
using RalveBex;
using RalveBex.Device;
using RalveBex.ErrorMessageResource;
using Xunit;
using FW = RalveBex.InstrumentError.FirmwareError;
using SW = RalveBex.ErrorCodeDefinition.ErrorCode;

public class ErrorProcessingTests
{
    private class RecordingLogger : IApplicationLogger
    {
        public readonly List<ApplicationLogItem> Items = new List<ApplicationLogItem>();

        public void AddApplicationLogItem(ApplicationLogItem item) => Items.Add(item);
    }

    // The engine as InitializeDevice leaves it for error handling: a firmware and the host's logger.
    private static CommunicationEngine CreateEngine(RecordingLogger logger)
    {
        var engine = new CommunicationEngine(new DemoFirmware());
        typeof(CommunicationEngine).GetField("_applicationLog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(engine, logger);
        return engine;
    }

    private static object Invoke(CommunicationEngine engine, string method, params object[] args)
    {
        return typeof(CommunicationEngine).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
            System.Array.ConvertAll(args, x => x.GetType()), null).Invoke(engine, args);
    }

    // Job 2: an error code becomes its message text; success has none.
    [Theory]
    [InlineData(SW.DL_HEATER_ERROR, ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_HEATER)]
    [InlineData(SW.E_DISCONNECT, ErrorResource.IDS_MSG_SMZSQCL_DISCONNECT)]
    [InlineData(SW.SUCCEED, "")]
    public void Error_code_becomes_its_message(SW code, string message)
    {
        Assert.Equal(message, CreateEngine(new RecordingLogger()).ConvertErrorCodeToMessage(code));
    }

    [Fact]
    public void Software_error_writes_a_log_item_with_a_message_box()
    {
        var logger = new RecordingLogger();

        Assert.Equal(SW.E_DISCONNECT, Invoke(CreateEngine(logger), "ProcessSWError", SW.E_DISCONNECT));

        var item = Assert.Single(logger.Items);
        Assert.Equal((uint)SW.E_DISCONNECT, item.ErrorCode);
        Assert.Equal(ErrorResource.IDS_MSG_SMZSQCL_DISCONNECT, item.Message);
        Assert.True(item.OutputStyle.IsOutputBox && item.OutputStyle.IsOutputLogfile);
        Assert.True(item.DisplayStyle.MBICONERROR);
    }

    [Fact]
    public void Firmware_error_writes_its_software_code_message_and_value()
    {
        var logger = new RecordingLogger();

        Invoke(CreateEngine(logger), "WriteFWErrorInfo", FW.DL_HEATER_ERROR, "42");

        var item = Assert.Single(logger.Items);
        Assert.Equal((uint)SW.DL_HEATER_ERROR, item.ErrorCode);
        Assert.Equal(ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_HEATER, item.Message);
        Assert.Equal("42", item.SubMessage);
        Assert.True(item.OutputStyle.IsOutputLogfile);
    }
}
