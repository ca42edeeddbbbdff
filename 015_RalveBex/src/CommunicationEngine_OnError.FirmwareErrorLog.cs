/*
 * Turns a firmware error code from the instrument into an application log entry, and chooses for
 * each code how and where that entry is shown. WriteFWErrorInfo maps the firmware code to a
 * software code and builds the message from that mapping. It then writes the raw code name to the
 * debug log. A single switch decides which DisplayStyle and OutputStyle the item gets before it is
 * handed to the shared _applicationLog field. The switch sorts codes into groups that share one
 * presentation, plus one group that records nothing and a default that catches every code not
 * named. _applicationLog is reached with the null-conditional operator, so no entry is added while
 * that field is null, but the debug output still happens.
 */
using RalveBex.Debugger;

namespace RalveBex
{
    public partial class CommunicationEngine : System.IDisposable
    {
        /// <summary>
        /// ConvertFWErrorCodeToSWHRCode is called twice: once cast to uint for ErrorCode, and once
        /// passed to ConvertErrorCodeToMessage. Both fields therefore come from the same mapping.
        /// value is stored unchanged as SubMessage, with no check for null or empty. The item is
        /// only passed to the log inside the switch, so each branch must set its styles before
        /// calling AddApplicationLogItem. A new code must be added to the group whose styles it
        /// should share, or it will reach the default branch.
        /// </summary>
        private void WriteFWErrorInfo(InstrumentError.FirmwareError firmwareErrorCode, string value)
        {
            // SQCLに登録
            ApplicationLogItem logItem = new ApplicationLogItem
            {
                ErrorCode = (uint)ErrorLogConverter.ConvertFWErrorCodeToSWHRCode(firmwareErrorCode),
                Message = ConvertErrorCodeToMessage(ErrorLogConverter.ConvertFWErrorCodeToSWHRCode(firmwareErrorCode)),
                SubMessage = value,
            };

            // debug
            DebugLog.OutputError(firmwareErrorCode.ToString());

            // Each branch sets styles and then adds the item itself. Nothing is added after the
            // switch, so a branch that only breaks leaves the code visible in the debug log alone.
            // Example: LEAK_ERROR takes the first branch and gets MBOK, MBHELP and MBICONERROR,
            // with log file, window and box output. PC_CONNECTION_ERROR gets log file and window
            // output, with IsOutputBox explicitly false and no DisplayStyle.
            switch (firmwareErrorCode)
            {
                // Connection, overheat, leak and fan codes share the strongest presentation: the
                // MBOK, MBHELP and MBICONERROR flags, plus output to the log file, the window and
                // the box.
                case InstrumentError.FirmwareError.CPU_CONNECTION_ERROR:
                case InstrumentError.FirmwareError.CPUPLD_CONNECTION_ERROR:
                case InstrumentError.FirmwareError.HV_BOARD_PLD_TIMEOUT_ERROR:
                case InstrumentError.FirmwareError.MAN_TMP_ERROR:
                case InstrumentError.FirmwareError.INTERFACE_OPEN_ERROR:
                case InstrumentError.FirmwareError.RF_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.DL_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.LEAK_ERROR:
                case InstrumentError.FirmwareError.INST_BACK_FAN1_ROTATION_ERROR:
                case InstrumentError.FirmwareError.INST_BACK_FAN2_ROTATION_ERROR:
                case InstrumentError.FirmwareError.GASCON_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.QARF_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.QPRF_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.SIG_HV_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IG_BOARD_OVERHEAT_ERROR:
                    logItem.DisplayStyle = new DisplayStyle
                    {
                        MBOK = true,
                        MBHELP = true,
                        MBICONERROR = true,
                    };
                    // This group and the MBICONINFORMATION group further down are the only two
                    // that set IsOutputBox to true.
                    logItem.OutputStyle = new OutputStyle
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true,
                        IsOutputBox = true,
                    };
                    // If _applicationLog is null the call is skipped, and logItem is dropped
                    // without any error being raised.
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;

                // Board REC and EEPROM load codes get log file and window output only. No
                // DisplayStyle is assigned, and IsOutputBox is left at whatever default
                // OutputStyle gives it.
                case InstrumentError.FirmwareError.GASCON_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.QARF_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.QPRF_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.SIG_HV_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.IG_BOARD_REC_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_MAIN_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_GASCON_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_PROBE_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_NEEDLE_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_QARF_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_QPRF_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_SIGHV_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_IG_ERROR:
                    logItem.OutputStyle = new OutputStyle
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true
                    };
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;

                // This branch has the same styles as the group above but is separate, so changing
                // either branch leaves the other as it is.
                case InstrumentError.FirmwareError.AUTO_TMP_ERROR:
                    logItem.OutputStyle = new OutputStyle()
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true
                    };
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;

                // Unlike the board and EEPROM group, this group sets IsOutputBox to false
                // explicitly instead of relying on the OutputStyle default. It assigns no
                // DisplayStyle.
                case
                InstrumentError.FirmwareError.PC_CONNECTION_ERROR: //エラー発生元がFW、画面表示機能が無い。
                case InstrumentError.FirmwareError.TMP_CONNECTION_ERROR: //エラー発生元がFW、画面表示機能が無い。
                case InstrumentError.FirmwareError.VAC_PG_CONNECTION_ERROR: //エラー発生元がFW、画面表示機能が無い。
                case InstrumentError.FirmwareError.VAC_DL_BLOCKED_ERROR: //エラー発生元がFW、画面表示機能が無い。
                case InstrumentError.FirmwareError.ERROR_INPUT_ERROR: //エラー発生元がFW、画面表示機能が無い。
                case InstrumentError.FirmwareError.LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR:// リークセンサ故障
                case InstrumentError.FirmwareError.LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR:// リークセンサ故障
                case InstrumentError.FirmwareError.LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR:// リークセンサ故障
                case InstrumentError.FirmwareError.LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR:// リークセンサ故障
                case InstrumentError.FirmwareError.ROOMTEMP_SENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.ROOMTEM_SENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.GASCON_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.GASCON_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.QAMP_BOARD_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.QPRF_BOARD_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                case InstrumentError.FirmwareError.IG_BOARD_TEMPSENSOR_SHORT_ERROR:// インスツルメント内センサ故障
                // WDT_RESET_ERROR and ACQ_STOP_TIMEOUT_ERROR share the file-and-window-only
                // handling of the sensor codes above.
                case InstrumentError.FirmwareError.WDT_RESET_ERROR:
                case InstrumentError.FirmwareError.ACQ_STOP_TIMEOUT_ERROR:
                    // Because DisplayStyle is never set in this branch, logItem keeps whatever
                    // DisplayStyle the ApplicationLogItem initializer left it with.
                    logItem.OutputStyle = new OutputStyle
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true,
                        IsOutputBox = false,
                    };
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;

                // Vacuum, control, heater, temperature sensor, gas supply and fan codes get all
                // three outputs like the first group. They use MBICONINFORMATION instead of
                // MBICONERROR.
                case InstrumentError.FirmwareError.VAC_TMP_ERROR:
                case InstrumentError.FirmwareError.VAC_IG_DET_OFF_ERROR:
                case InstrumentError.FirmwareError.IG_CONTROL_ERROR:
                case InstrumentError.FirmwareError.IG_CONNECTION_ERROR:
                case InstrumentError.FirmwareError.IG_PRESSURE_ERROR:
                case InstrumentError.FirmwareError.QPRF_CONTROL_ERROR:
                case InstrumentError.FirmwareError.QARRAY_CONTROL_ERROR:
                case InstrumentError.FirmwareError.MULTIPOLE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.DETECTOR_CONTROL_ERROR:
                case InstrumentError.FirmwareError.CONVERSIONDYNODE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.SATURATION_SIGNAL_ERROR:
                case InstrumentError.FirmwareError.PROBE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.NEEDLE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_DISCONNECTION_ERROR:
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_SHORT_ERROR:
                case InstrumentError.FirmwareError.RF_HEATER_ERROR:
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_DISCONNECTION_ERROR:
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_SHORT_ERROR:
                case InstrumentError.FirmwareError.DL_HEATER_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:
                case InstrumentError.FirmwareError.DL_HEATER_READY_TIMEOUT_ERROR:
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR:
                case InstrumentError.FirmwareError.RF_HEATER_READY_TIMEOUT_ERROR:
                case InstrumentError.FirmwareError.NEB_GAS_PRESS_SENSOR_ERROR:
                case InstrumentError.FirmwareError.NEB_GAS_CTRL_ERROR:
                case InstrumentError.FirmwareError.NEB_GAS_EMPTY_ERROR:
                case InstrumentError.FirmwareError.DRY_GAS_PRESS_SENSOR_ERROR:
                case InstrumentError.FirmwareError.DRY_GAS_CTRL_ERROR:
                case InstrumentError.FirmwareError.DRY_GAS_EMPTY_ERROR:
                case InstrumentError.FirmwareError.HEAT_GAS_PRESS_SENSOR_ERROR:
                case InstrumentError.FirmwareError.HEAT_GAS_CTRL_ERROR:
                case InstrumentError.FirmwareError.HEAT_GAS_EMPTY_ERROR:
                case InstrumentError.FirmwareError.FCV_ERROR_INPUT_ERROR:
                case InstrumentError.FirmwareError.RF_COIL_FAN_ROTATION_ERROR:     //RFCOIL冷却ファンモータ
                    logItem.DisplayStyle = new DisplayStyle
                    {
                        MBOK = true,
                        MBHELP = true,
                        MBICONINFORMATION = true,
                    };
                    // The outputs match the first group, so the icon flag in DisplayStyle is the
                    // only difference between these two groups.
                    logItem.OutputStyle = new OutputStyle
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true,
                        IsOutputBox = true,
                    };
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;

                // Every code in this group reaches a bare break. No styles are set and nothing is
                // added to the application log, so these codes leave only the DebugLog line
                // written before the switch.
                case InstrumentError.FirmwareError.GASCON_CPU_CONNECTION_ERROR:     //Gascon絡み（VrfCompletedFromGasController、VavCompletedFromGasController）のタイムアウトなので、これではない
                case InstrumentError.FirmwareError.IF_HV_PROVE_CPU_CONNECTION_ERROR:     //IF_HV_Probe絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPU_CONNECTION_ERROR:     //IF_HV_Needle絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.QAMP_BOARD_CPU_CONNECTION_ERROR:     //QARF絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.QPRF_BOARD_CPU_CONNECTION_ERROR:     //QPRF絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.SIG_HV_BOARD_CPU_CONNECTION_ERROR:     //SIG_HV絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.IG_BOARD_CPU_CONNECTION_ERROR:     //IG絡み（CommunicationErrorDetected）用のタイムアウト(FIREWALL_GCMD_NULLを送信後)
                case InstrumentError.FirmwareError.IF_HV_PROVE_CPUPLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR:     //IF_HV_Needle絡み（AfterCommunicationCompleted）用のタイムアウト(FIREWALL_GCMD_NULLを受信後)
                case InstrumentError.FirmwareError.QAMP_BOARD_CPUPLD_CONNECTION_ERROR:     //QARF絡み（AfterCommunicationCompleted）用のタイムアウト(FIREWALL_GCMD_NULLを受信後)
                case InstrumentError.FirmwareError.QPRF_BOARD_CPUPLD_CONNECTION_ERROR:     //QPRF絡み（AfterCommunicationCompleted）用のタイムアウト(FIREWALL_GCMD_NULLを受信後)
                case InstrumentError.FirmwareError.SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR:     //SIG_HV絡み（AfterCommunicationCompleted）用のタイムアウト(FIREWALL_GCMD_NULLを受信後)
                case InstrumentError.FirmwareError.IF_HV_PROVE_PLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_PLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.QAMP_BOARD_PLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.QPRF_BOARD_PLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.SIG_HV_BOARD_PLD_CONNECTION_ERROR:     //未使用(定義だけのエラー)
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEAT_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                case InstrumentError.FirmwareError.APCI_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                case InstrumentError.FirmwareError.APCI_TEMP_TEMPSENSOR_SHORT_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                case InstrumentError.FirmwareError.APCI_TEMP_HEATER_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEATING_CONDITION_DISCONNECTION_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:     //未使用:2015.06.09 PJ_LC-GCで追加
                    // Moving a code out of this list sends it either into another group or to
                    // default. Default logs it with the MBICONERROR flag and file and window
                    // output.
                    break;

                // FIRMWARE_UNDEFINITION_ERROR lands here, and so does any FirmwareError value not
                // named in a case. That includes an integer cast to the enum that matches no
                // member.
                case InstrumentError.FirmwareError.FIRMWARE_UNDEFINITION_ERROR:
                default:
                    // Default uses the same DisplayStyle as the first group. Its OutputStyle sets
                    // only log file and window output, leaving IsOutputBox at its default.
                    logItem.DisplayStyle = new DisplayStyle
                    {
                        MBOK = true,
                        MBHELP = true,
                        MBICONERROR = true,
                    };
                    logItem.OutputStyle = new OutputStyle
                    {
                        IsOutputLogfile = true,
                        IsOutputWindow = true
                    };
                    // As in the other branches, the add is skipped when _applicationLog is null,
                    // so even unrecognised codes can go unrecorded apart from the debug output.
                    _applicationLog?.AddApplicationLogItem(logItem);
                    break;
            }
        }
    }
}
