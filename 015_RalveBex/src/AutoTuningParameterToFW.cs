/*
 * Sends the auto-tuning results to the instrument and asks it to save them. First comes the common
 * tuning parameter, stamped with the current UTC time and a Normal state, then the positive and
 * negative voltage tables. Execute runs the steps in a fixed order, logging each block via
 * AutoTuningOutputLogger and wrapping each instrument call in Start/End log lines. Every result
 * code goes to the base class's CheckError before the next step, and all values come from the
 * CommonParameter given to the base constructor.
 */
using System;
using System.Threading;
using RalveBex.Device;

namespace RalveBex
{
  class AutoTuningParameterToFW : AutoTuningCommandBase, IDeviceControlCommand
  {
    InstrumentCommonFunctions _instrumentCommonFunctions;
    TuningRequestItem _requestItem;
    IAutoTuningLogger _logger;

    public AutoTuningParameterToFW(CancellationToken cancelToken, TuningRequestItem requestItem, AutoTuningCommonParameter commonParameter, InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger) : base(cancelToken, commonParameter)
    {
      _requestItem = requestItem;
      _instrumentCommonFunctions = instrumentCommonFunctions;
      _logger = logger;
    }

    public ErrorCodeDefinition.ErrorCode Execute()
    {
      _logger.WriteComment("============================================================================");
      _logger.WriteComment("[Step][AutoTuningParameterToFW]");
      _logger.WriteComment("============================================================================");
      _logger.WriteComment("[AutoTuningParameterToFW][Start]");
      ErrorCodeDefinition.ErrorCode ansCode;

      var TuningSettingParameter_CoMS = CommonParameter.GetCommonTuningParameter();
      TuningSettingParameter_CoMS.Monitor.TuningState = TuningState.Normal;
      // The clock is read once, so all six fields come from the same instant; reading it per field
      // at 10:59:59.9 could pair hour 10 with minute 0. Sub-second parts are dropped.
      var utcNow = DateTime.Now.ToUniversalTime();
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Year = utcNow.Year;
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Month = utcNow.Month;
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Day = utcNow.Day;
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Hour = utcNow.Hour;
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Minute = utcNow.Minute;
      TuningSettingParameter_CoMS.Monitor.TimeStampUtc.Second = utcNow.Second;

      _logger.WriteComment(AutoTuningOutputLogger.GetTuningSettingParameter_CoMS(TuningSettingParameter_CoMS.InitialSetting));
      _logger.WriteComment(AutoTuningOutputLogger.GetTuningMonitorParameter_CoMS(TuningSettingParameter_CoMS.Monitor));
      _logger.WriteComment("-[SetTuningParameter][Start]");
      // Both parameter blocks are logged before this call, so the log shows what was sent even if
      // the call fails.
      ansCode = _instrumentCommonFunctions.SetTuningParameter(TuningSettingParameter_CoMS);
      _logger.WriteComment("-[SetTuningParameter][End]");
      CheckError(ansCode, _logger);

      _logger.WriteComment("-[SaveTuningParameterToMemory][Start]");
      ansCode = _instrumentCommonFunctions.SaveTuningParameterToMemory();
      _logger.WriteComment("-[SaveTuningParameterToMemory][End]");
      CheckError(ansCode, _logger);

      // The isPositive flag picks the table, and the same true or false value is passed to
      // SetAcquisitionVoltageTable and to the log tags for that table.
      VoltageTable msTbl = CommonParameter.GetCommonVoltageTable(isPositive: true);
      VoltageTable pntoTbl = CommonParameter.GetCommonVoltageTable(isPositive: false);

      _logger.WriteComment(AutoTuningOutputLogger.GetVoltageTable(msTbl, true));
      _logger.WriteComment(AutoTuningOutputLogger.GetVoltageTable(pntoTbl, false));

      _logger.WriteComment("-[SetAcquisitionVoltageTable][Positive][Start]");
      ansCode = _instrumentCommonFunctions.SetAcquisitionVoltageTable(true, msTbl);
      _logger.WriteComment("-[SetAcquisitionVoltageTable][Positive][End]");
      CheckError(ansCode, _logger);

      _logger.WriteComment("-[SetAcquisitionVoltageTable][Negative][Start]");
      ansCode = _instrumentCommonFunctions.SetAcquisitionVoltageTable(false, pntoTbl);
      _logger.WriteComment("-[SetAcquisitionVoltageTable][Negative][End]");
      CheckError(ansCode, _logger);

      // One save call covers both polarities and runs after both set calls have been issued.
      _logger.WriteComment("-[SaveAcquisitionVoltageTableToMemory][Start]");
      ansCode = _instrumentCommonFunctions.SaveAcquisitionVoltageTableToMemory();
      _logger.WriteComment("-[SaveAcquisitionVoltageTableToMemory][End]");
      CheckError(ansCode, _logger);

      _logger.WriteComment("[AutoTuningParameterToFW][End]");
      // Execute itself returns no other code; any failure handling of the earlier steps lies in
      // CheckError.
      return ErrorCodeDefinition.ErrorCode.SUCCEED;
    }
  }
}
