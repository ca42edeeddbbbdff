/*
 * Checks ErrorLogConverter in two ways. An instrument error log becomes software error information
 * with each entry's code, elapsed time, date and value carried across. Firmware error codes also
 * map to software codes and back again.
 */
using System.Linq;
using RalveBex;
using Xunit;
using FW = RalveBex.InstrumentError.FirmwareError;
using SW = RalveBex.ErrorCodeDefinition.ErrorCode;

public class ErrorLogConverterTests
{
    // The instrument's error log becomes software error information; SUCCEED entries are dropped.
    [Fact]
    public void Error_log_becomes_software_error_information()
    {
        // Compared by equality with the converted Time further down, so the date must pass through
        // unchanged.
        var date = new DateTimeFW { Year = 2026, Month = 12, Day = 13, Hour = 10, Minute = 20, Second = 30 };
        var log = new ErrorLog();
        log.LogList.Add(new ErrorLog.Types.LogItem { ErrorCode = (uint)FW.DL_HEATER_ERROR, ElapseTimeSec = 15, Date = date, ErrorValue = 7 });
        // A SUCCEED entry between two errors; the expected arrays show the remaining entries keep
        // their order.
        log.LogList.Add(new ErrorLog.Types.LogItem { ErrorCode = (uint)FW.SUCCEED });
        // This entry has no date or value; only its code and elapsed time are checked.
        log.LogList.Add(new ErrorLog.Types.LogItem { ErrorCode = (uint)FW.CPU_CONNECTION_ERROR, ElapseTimeSec = 20 });

        var info = ErrorLogConverter.ConvertErrorLogToErrorInfo(log).InstrumentErrorInfo;

        Assert.Equal(new[] { (uint)SW.DL_HEATER_ERROR, (uint)SW.CPU_CONNECTION_ERROR }, info.Select(x => x.SwErrorCode));
        Assert.Equal(new[] { 15u, 20u }, info.Select(x => x.ElapseTimeSec));
        Assert.Equal(date, info[0].Time);
        Assert.Equal(7u, info[0].ErrorValue);
    }

    // The reverse conversion matches by name; the undefinition code is spelt differently on each side.
    [Theory]
    [InlineData(FW.DL_HEATER_ERROR)]
    [InlineData(FW.FIRMWARE_UNDEFINITION_ERROR)]
    public void Firmware_code_maps_to_software_code_and_back(FW firmwareCode)
    {
        var softwareCode = ErrorLogConverter.ConvertFWErrorCodeToSWHRCode(firmwareCode);

        // Guards the round trip: the firmware code must map to a real error code rather than
        // SUCCEED.
        Assert.NotEqual(SW.SUCCEED, softwareCode);
        Assert.Equal(firmwareCode, ErrorLogConverter.ConvertSWHRCodeToFWErrorCode(softwareCode));
    }
}
