using RalveBex.Debugger;
using System;
namespace RalveBex
{
    public partial class CommunicationEngine
    {
        /// <summary>
        /// Record error information of the SW
        /// </summary>
        /// <param name="errorCode">Error code</param>
        private void WriteSWErrorInfo(ErrorCodeDefinition.ErrorCode errorCode)
        {
            // The message text is resolved before the switch, even for SUCCEED, which returns
            // without using it. SubMessage is always empty for software errors.
            ApplicationLogItem item = new ApplicationLogItem { ErrorCode = (UInt32)errorCode,
                Message = ConvertErrorCodeToMessage(errorCode),
                SubMessage = String.Empty };

            // SUCCEED is the only code that skips the final DebugLog.OutputError line. Every other
            // code, known or not, reaches that line after the switch.
            switch (errorCode)
            {
                //ErrorCode_common
                case ErrorCodeDefinition.ErrorCode.SUCCEED:        // No error
                    // Return rather than break, so a success code adds no application log item and
                    // no debug-log error line.
                    return;
                case ErrorCodeDefinition.ErrorCode.DETECTOR_TIMEOVER_ERROR:         // Detector time over error
                case ErrorCodeDefinition.ErrorCode.INTERFACE_OPEN_ERROR:            // Interface open error
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    // The null-conditional call means no application log entry is made when
                    // _applicationLog is not set, but the debug-log line after the switch is still
                    // written.
                    _applicationLog?.AddApplicationLogItem(item);
                    break;

                //ErrorCode_protocol
                case ErrorCodeDefinition.ErrorCode.PROT_INVALID_CMD_ERROR:          // Invalid command
                case ErrorCodeDefinition.ErrorCode.PROT_HARDWARE_ERROR:             // Hardware error (unexpected)
                case ErrorCodeDefinition.ErrorCode.PROT_DRIVER_ERROR:               // Communication driver error
                case ErrorCodeDefinition.ErrorCode.PROT_TIMEOUT_ERROR:              // Communication time out
                case ErrorCodeDefinition.ErrorCode.PROT_NO_TARGET_ERROR:            // No target device (unexpected)
                case ErrorCodeDefinition.ErrorCode.PROT_NOTENOUCH_SPEED_ERROR:      // Communication speed too slow
                case ErrorCodeDefinition.ErrorCode.PROT_BUSY_ERROR:                 // Busy (packets from host are ignored while transmitting device status)
                case ErrorCodeDefinition.ErrorCode.PROT_RETRY_EXCEEDED_ERROR:       // Retry transmission is exceeded
                case ErrorCodeDefinition.ErrorCode.PROT_NO_MEMORY_ERROR:            // Memory of APP unit are insufficient (When receives packets)
                case ErrorCodeDefinition.ErrorCode.PROT_UNEXPECTED_ERROR:           // Unexpected Error
                case ErrorCodeDefinition.ErrorCode.PROT_INVALID_PARAMETER_ERROR:    // Invalid parameters
                    // Codes that open a message box set a DisplayStyle with OK, Help and
                    // error-icon buttons. Codes that only go to the log file and window leave
                    // DisplayStyle unset.
                    item.DisplayStyle = new DisplayStyle { MBOK = true, MBHELP = true, MBICONERROR = true };
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true, IsOutputBox = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;

                // Lib_Server_message_Error
                case ErrorCodeDefinition.ErrorCode.E_MESSAGE:                       // Invalid command
                case ErrorCodeDefinition.ErrorCode.E_PARAMSIZE:                     // Parameter size error
                case ErrorCodeDefinition.ErrorCode.E_PARAM_OUTOFRANGE:              // Parameter out of range error
                case ErrorCodeDefinition.ErrorCode.E_DATASIZE:                      // Receive data size error
                case ErrorCodeDefinition.ErrorCode.E_STATUS:                        // Device status different error
                case ErrorCodeDefinition.ErrorCode.E_COMMAND:                       // Command failed
                case ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL:                  // Command execution failed
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;
                // These codes open a message box. The message-server codes above go only to the
                // log file and window.
                case ErrorCodeDefinition.ErrorCode.E_DISCONNECT:                    // Connection canceled error occurred
                case ErrorCodeDefinition.ErrorCode.E_UNITNO:                        // Unit No does not match
                case ErrorCodeDefinition.ErrorCode.E_UNDEF:                         // Error occurred (not specified)
                case ErrorCodeDefinition.ErrorCode.E_DEVID:                         // DevID You cannot assign 0xFF for each command
                    item.DisplayStyle = new DisplayStyle { MBOK = true, MBHELP = true, MBICONERROR = true };
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true, IsOutputBox = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;

                //ErrorCode_APP
                case ErrorCodeDefinition.ErrorCode.IG_CONTROL_ERROR:              // IG控制エラー
                case ErrorCodeDefinition.ErrorCode.IG_CONNECTION_ERROR:           // IG接続エラー
                case ErrorCodeDefinition.ErrorCode.IG_PRESSURE_ERROR:             // IG圧力エラー
                case ErrorCodeDefinition.ErrorCode.INTERFACE_UNKNOWN_ERROR:         // インタフェース未知のエラー
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;

                // Firmware_Error_APP
                case ErrorCodeDefinition.ErrorCode.ACQDATA_MISSING_ERROR:               // acquisition missing error
                    // Reads _instStatus.Value.Acquisition before the application log entry is
                    // added. A null Value or Acquisition here throws, and then no log item is
                    // added and the final debug line is not written.
                    DebugLog.OutputError($"AcquisitionData is missing. MissingEventNum:{_instStatus.Value.Acquisition.MissingEventNumber}");
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;
                // Gets the same file-and-window routing as the group above, but without the debug
                // line for missing data.
                case ErrorCodeDefinition.ErrorCode.STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR:    //標準試料の導入実行不可状態
                case ErrorCodeDefinition.ErrorCode.TUNING_FILE_NOT_EXIST_ERROR:         // Tuning file not exist error
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;
                // This is the only firmware-application code that also opens a message box.
                case ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR:                 // Communication Error
                    item.DisplayStyle = new DisplayStyle { MBOK = true, MBHELP = true, MBICONERROR = true };
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true, IsOutputBox = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;
                // All auto-tuning, system check and firmware update failures are routed only to
                // the log file and window.
                case ErrorCodeDefinition.ErrorCode.TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR:     // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR:     // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_RES_PEAK_ERR_AUTOTUNING_ERROR:      // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR:     // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR:    // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_SPCAL_PEAK_ERR_AUTOTUNING_ERROR:    // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_ERR_AUTOTUNING_ERROR:         // Auto tuning Peak missing error
                case ErrorCodeDefinition.ErrorCode.TUNE_STDSMP_INJ_ERR_AUTOTUNING_ERROR:    // Auto tuning SystemCheckInst error
                case ErrorCodeDefinition.ErrorCode.SYSCHK_INST_ERROR:                       // Auto tuning SystemCheckInst error
                case ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR:                   // Firmware update error
                case ErrorCodeDefinition.ErrorCode.FIRMWARE_UNDIFINITION_ERROR:             // Firmware undefinition error
                    item.OutputStyle = new OutputStyle { IsOutputLogfile = true, IsOutputWindow = true };
                    _applicationLog?.AddApplicationLogItem(item);
                    break;
                default:
                    // Codes not listed here add no application log item. They go out on the error
                    // stream as an exception, and the code is still written to the debug log
                    // below.
                    _errorStream.OnNext(new CommunicationEngineInvalidArgumentException($"invalid errorLog {errorCode}"));
                    break;
            }

            // Runs for every code except SUCCEED, including unknown ones, so the debug log records
            // each non-success code once. The firmware missing-data case also has its own extra
            // line above.
            DebugLog.OutputError(errorCode.ToString());
        }

        /// <summary>
        /// write debug log
        /// </summary>
        /// <param name="errorCode">error code</param>
        /// <param name="dateTime">date and time</param>
        private void WriteDebugLog(ErrorCodeDefinition.ErrorCode errorCode, DateTime dateTime, string methodName = "")
        {
            // The maintenance tool does not write firmware-caught entries to the debug log.
            // methodName is passed as the member name so the entry is attributed to the caller
            // instead of this method.
            if (!_isMaintenanceTool)
            {
                DebugLog.OutputDebug($"{errorCode}, Firmware catched : {dateTime}", memberName: methodName);
            }
        }
    }
}
