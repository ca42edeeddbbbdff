/*
 * Translates between firmware error codes and the software's ErrorCode values, and turns a
 * firmware error log into an InstrumentErrorInfoList. ConvertErrorLogToErrorInfo skips entries
 * whose code is ushort.MaxValue, casts each remaining code to FirmwareError and passes it through
 * ConvertFWErrorCodeToSWHRCode, copying the time and value fields alongside. The forward direction
 * is an explicit switch keyed by member, while ConvertSWHRCodeToFWErrorCode goes back by comparing
 * member names through reflection, with one spelling difference handled by hand. Both directions
 * fall back to SUCCEED for codes they cannot place, so SUCCEED in a result may mean either success
 * or an untranslated code.
 */
using RalveBex.Debugger;
using RalveBex.Device;
using System;
using System.Linq;
using static RalveBex.ErrorCodeDefinition;

namespace RalveBex
{
    /// <summary>
    /// Has no fields; each method's result depends only on its argument and the two enum
    /// definitions, and the only side effect is the debug log line written for undefined firmware
    /// codes.
    /// </summary>
    public class ErrorLogConverter
    {
        /// <summary>
        /// Builds the software-side error list from a firmware log. errorLog and its LogList are
        /// dereferenced without a check, so a null for either makes the call throw instead of
        /// returning an empty list; an empty LogList gives a list with no entries.
        /// </summary>
        public static InstrumentErrorInfoList ConvertErrorLogToErrorInfo(ErrorLog errorLog)
        {
            // The nested initializer calls Add once on the list's existing InstrumentErrorInfo
            // collection, passing the whole filtered sequence, so that collection must already
            // exist and accept a sequence; the query runs during that Add. The cast to
            // FirmwareError does no range check. Example: codes 0xFFFF, a defined firmware code
            // and a number that names no FirmwareError member give two entries; the first is
            // dropped by the filter, and the last reaches the switch's fallback, is logged in hex
            // and gets ErrorCode.SUCCEED cast to uint as its SwErrorCode.
            return new InstrumentErrorInfoList
            {
                InstrumentErrorInfo =
                    {
                        errorLog.LogList.Where(x => x.ErrorCode != ushort.MaxValue).Select(x => new InstrumentErrorInfo()
                        {
                            ElapseTimeSec = x.ElapseTimeSec,
                            Time = x.Date,
                            SwErrorCode = (uint)ConvertFWErrorCodeToSWHRCode((InstrumentError.FirmwareError)x.ErrorCode),
                            ErrorValue = x.ErrorValue
                        })
                    }
            };
        }

        ///<summary>
        /// Firmwareエラーコードから対応するSWHRErrorCodeに変換する
        /// <param name="fwErrorCode"></param>
        /// <returns></returns>
        public static ErrorCode ConvertFWErrorCodeToSWHRCode(InstrumentError.FirmwareError fwErrorCode)
        {

            // Each case returns the ErrorCode member whose name matches the firmware member,
            // except FIRMWARE_UNDEFINITION_ERROR further down. Matching is by member, not by
            // number, so the two enums' underlying values need not be equal. A value added to
            // FirmwareError needs its own case here; without one it reaches the debug log after
            // the switch and comes back as SUCCEED.
            switch (fwErrorCode)
            {
                // SUCCEED maps to SUCCEED, the same value this method returns for codes it cannot
                // translate, so a caller cannot tell the two apart from the result alone.
                case InstrumentError.FirmwareError.SUCCEED:
                    return ErrorCode.SUCCEED;

                // Each FirmwareError member may appear in only one case label; the compiler
                // rejects a duplicate label, so no code can be mapped to two targets.
                case InstrumentError.FirmwareError.PC_CONNECTION_ERROR:
                    return ErrorCode.PC_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.CPU_CONNECTION_ERROR:
                    return ErrorCode.CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.GASCON_BOARD_REC_ERROR:
                    return ErrorCode.GASCON_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_REC_ERROR:
                    return ErrorCode.IF_HV_PROBE_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.QARF_BOARD_REC_ERROR:
                    return ErrorCode.QARF_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_REC_ERROR:
                    return ErrorCode.QPRF_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_REC_ERROR:
                    return ErrorCode.SIG_HV_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.IG_BOARD_REC_ERROR:
                    return ErrorCode.IG_BOARD_REC_ERROR;
                case InstrumentError.FirmwareError.GASCON_CPU_CONNECTION_ERROR:
                    return ErrorCode.GASCON_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROVE_CPU_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_PROVE_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPU_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QAMP_BOARD_CPU_CONNECTION_ERROR:
                    return ErrorCode.QAMP_BOARD_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_CPU_CONNECTION_ERROR:
                    return ErrorCode.QPRF_BOARD_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_CPU_CONNECTION_ERROR:
                    return ErrorCode.SIG_HV_BOARD_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IG_BOARD_CPU_CONNECTION_ERROR:
                    return ErrorCode.IG_BOARD_CPU_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROVE_CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_PROVE_CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QAMP_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.QAMP_BOARD_CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.QPRF_BOARD_CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorCode.SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROVE_PLD_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_PROVE_PLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_PLD_CONNECTION_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_PLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QAMP_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorCode.QAMP_BOARD_PLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorCode.QPRF_BOARD_PLD_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorCode.SIG_HV_BOARD_PLD_CONNECTION_ERROR;
                // The AUTO, MAN and VAC TMP codes are translated here, while TMP_CONNECTION_ERROR
                // is listed with the grouped cases near the end that return SUCCEED.
                case InstrumentError.FirmwareError.AUTO_TMP_ERROR:
                    return ErrorCode.AUTO_TMP_ERROR;
                case InstrumentError.FirmwareError.MAN_TMP_ERROR:
                    return ErrorCode.MAN_TMP_ERROR;
                case InstrumentError.FirmwareError.VAC_TMP_ERROR:
                    return ErrorCode.VAC_TMP_ERROR;
                case InstrumentError.FirmwareError.VAC_IG_DET_OFF_ERROR:
                    return ErrorCode.VAC_IG_DET_OFF_ERROR;
                case InstrumentError.FirmwareError.VAC_PG_CONNECTION_ERROR:
                    return ErrorCode.VAC_PG_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.VAC_DL_BLOCKED_ERROR:
                    return ErrorCode.VAC_DL_BLOCKED_ERROR;
                case InstrumentError.FirmwareError.IG_CONTROL_ERROR:
                    return ErrorCode.IG_CONTROL_ERROR;
                case InstrumentError.FirmwareError.IG_CONNECTION_ERROR:
                    return ErrorCode.IG_CONNECTION_ERROR;
                case InstrumentError.FirmwareError.IG_PRESSURE_ERROR:
                    return ErrorCode.IG_PRESSURE_ERROR;
                case InstrumentError.FirmwareError.QPRF_CONTROL_ERROR:
                    return ErrorCode.QPRF_CONTROL_ERROR;
                case InstrumentError.FirmwareError.QARRAY_CONTROL_ERROR:
                    return ErrorCode.QARRAY_CONTROL_ERROR;
                case InstrumentError.FirmwareError.MULTIPOLE_CONTROL_ERROR:
                    return ErrorCode.MULTIPOLE_CONTROL_ERROR;
                case InstrumentError.FirmwareError.DETECTOR_CONTROL_ERROR:
                    return ErrorCode.DETECTOR_CONTROL_ERROR;
                case InstrumentError.FirmwareError.CONVERSIONDYNODE_CONTROL_ERROR:
                    return ErrorCode.CONVERSIONDYNODE_CONTROL_ERROR;
                case InstrumentError.FirmwareError.SATURATION_SIGNAL_ERROR:
                    return ErrorCode.SATURATION_SIGNAL_ERROR;
                case InstrumentError.FirmwareError.INTERFACE_OPEN_ERROR:
                    return ErrorCode.INTERFACE_OPEN_ERROR;
                case InstrumentError.FirmwareError.PROBE_CONTROL_ERROR:
                    return ErrorCode.PROBE_CONTROL_ERROR;
                case InstrumentError.FirmwareError.NEEDLE_CONTROL_ERROR:
                    return ErrorCode.NEEDLE_CONTROL_ERROR;
                // The RF, DL and HEATINGGAS_TEMP heater families each map their overheat, sensor
                // disconnection, sensor short and heater codes one for one; the APCI_TEMP family
                // with the same kinds of fault is not translated and returns SUCCEED from the
                // grouped cases near the end.
                case InstrumentError.FirmwareError.RF_OVERHEAT_ERROR:
                    return ErrorCode.RF_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.RF_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.RF_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.RF_HEATER_ERROR:
                    return ErrorCode.RF_HEATER_ERROR;
                case InstrumentError.FirmwareError.DL_OVERHEAT_ERROR:
                    return ErrorCode.DL_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.DL_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.DL_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.DL_HEATER_ERROR:
                    return ErrorCode.DL_HEATER_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEAT_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_HEATER_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR;
                // The NEB, DRY and HEAT gas families each have a pressure sensor, control and
                // empty code, and every one maps to the ErrorCode of the same name; a new code in
                // any family needs its own case here.
                case InstrumentError.FirmwareError.NEB_GAS_PRESS_SENSOR_ERROR:
                    return ErrorCode.NEB_GAS_PRESS_SENSOR_ERROR;
                case InstrumentError.FirmwareError.NEB_GAS_CTRL_ERROR:
                    return ErrorCode.NEB_GAS_CTRL_ERROR;
                case InstrumentError.FirmwareError.NEB_GAS_EMPTY_ERROR:
                    return ErrorCode.NEB_GAS_EMPTY_ERROR;
                case InstrumentError.FirmwareError.DRY_GAS_PRESS_SENSOR_ERROR:
                    return ErrorCode.DRY_GAS_PRESS_SENSOR_ERROR;
                case InstrumentError.FirmwareError.DRY_GAS_CTRL_ERROR:
                    return ErrorCode.DRY_GAS_CTRL_ERROR;
                case InstrumentError.FirmwareError.DRY_GAS_EMPTY_ERROR:
                    return ErrorCode.DRY_GAS_EMPTY_ERROR;
                case InstrumentError.FirmwareError.HEAT_GAS_PRESS_SENSOR_ERROR:
                    return ErrorCode.HEAT_GAS_PRESS_SENSOR_ERROR;
                case InstrumentError.FirmwareError.HEAT_GAS_CTRL_ERROR:
                    return ErrorCode.HEAT_GAS_CTRL_ERROR;
                case InstrumentError.FirmwareError.HEAT_GAS_EMPTY_ERROR:
                    return ErrorCode.HEAT_GAS_EMPTY_ERROR;
                case InstrumentError.FirmwareError.ERROR_INPUT_ERROR:
                    return ErrorCode.ERROR_INPUT_ERROR;
                case InstrumentError.FirmwareError.FCV_ERROR_INPUT_ERROR:
                    return ErrorCode.FCV_ERROR_INPUT_ERROR;
                case InstrumentError.FirmwareError.ACQ_STOP_TIMEOUT_ERROR:
                    return ErrorCode.ACQ_STOP_TIMEOUT_ERROR;
                case InstrumentError.FirmwareError.LEAK_ERROR:
                    return ErrorCode.LEAK_ERROR;
                case InstrumentError.FirmwareError.LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR:
                    return ErrorCode.LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR:
                    return ErrorCode.LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR;
                case InstrumentError.FirmwareError.LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR:
                    return ErrorCode.LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR:
                    return ErrorCode.LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR;
                case InstrumentError.FirmwareError.INST_BACK_FAN1_ROTATION_ERROR:
                    return ErrorCode.INST_BACK_FAN1_ROTATION_ERROR;
                case InstrumentError.FirmwareError.INST_BACK_FAN2_ROTATION_ERROR:
                    return ErrorCode.INST_BACK_FAN2_ROTATION_ERROR;
                case InstrumentError.FirmwareError.RF_COIL_FAN_ROTATION_ERROR:
                    return ErrorCode.RF_COIL_FAN_ROTATION_ERROR;
                case InstrumentError.FirmwareError.ROOMTEMP_SENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.ROOMTEMP_SENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.ROOMTEM_SENSOR_SHORT_ERROR:
                    return ErrorCode.ROOMTEM_SENSOR_SHORT_ERROR;
                // The board overheat run names QARF boards, whereas the sensor disconnection and
                // short runs below name QAMP boards; each case still maps only to the ErrorCode of
                // its own name.
                case InstrumentError.FirmwareError.GASCON_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.GASCON_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.IF_HV_PROBE_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.QARF_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.QARF_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.QPRF_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.SIG_HV_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.IG_BOARD_OVERHEAT_ERROR:
                    return ErrorCode.IG_BOARD_OVERHEAT_ERROR;
                case InstrumentError.FirmwareError.GASCON_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.GASCON_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorCode.IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR;
                case InstrumentError.FirmwareError.GASCON_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.GASCON_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.QAMP_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.QAMP_BOARD_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.QPRF_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.QPRF_BOARD_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.IG_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorCode.IG_BOARD_TEMPSENSOR_SHORT_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_MAIN_ERROR:
                    return ErrorCode.EEPROM_LOAD_MAIN_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_GASCON_ERROR:
                    return ErrorCode.EEPROM_LOAD_GASCON_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_PROBE_ERROR:
                    return ErrorCode.EEPROM_LOAD_PROBE_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_NEEDLE_ERROR:
                    return ErrorCode.EEPROM_LOAD_NEEDLE_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_QARF_ERROR:
                    return ErrorCode.EEPROM_LOAD_QARF_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_QPRF_ERROR:
                    return ErrorCode.EEPROM_LOAD_QPRF_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_SIGHV_ERROR:
                    return ErrorCode.EEPROM_LOAD_SIGHV_ERROR;
                case InstrumentError.FirmwareError.EEPROM_LOAD_IG_ERROR:
                    return ErrorCode.EEPROM_LOAD_IG_ERROR;
                case InstrumentError.FirmwareError.HV_BOARD_PLD_TIMEOUT_ERROR:
                    return ErrorCode.HV_BOARD_PLD_TIMEOUT_ERROR;
                // The one case whose target name differs: FIRMWARE_UNDEFINITION_ERROR becomes
                // ErrorCode.FIRMWARE_UNDIFINITION_ERROR. Because the names differ, the reverse
                // name lookup cannot find it and relies on the explicit check in
                // ConvertSWHRCodeToFWErrorCode.
                case InstrumentError.FirmwareError.FIRMWARE_UNDEFINITION_ERROR:
                    return ErrorCode.FIRMWARE_UNDIFINITION_ERROR;
                case InstrumentError.FirmwareError.DL_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorCode.DL_HEATER_READY_TIMEOUT_ERROR;
                case InstrumentError.FirmwareError.RF_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorCode.RF_HEATER_READY_TIMEOUT_ERROR;
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorCode.HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR;
                case InstrumentError.FirmwareError.WDT_RESET_ERROR:
                    return ErrorCode.WDT_RESET_ERROR;
                // These seven codes are listed so that they return SUCCEED without the
                // undefined-code log line below; giving one of them its own case returning an
                // ErrorCode is what would make it reported.
                case InstrumentError.FirmwareError.TMP_CONNECTION_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_TEMPSENSOR_SHORT_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_HEATER_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEATING_CONDITION_DISCONNECTION_ERROR:
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:
                    return ErrorCode.SUCCEED;
            }

            // The code has no FirmwareError name, so the format specifier X prints its raw
            // underlying value in hexadecimal to identify it in the debug log.
            DebugLog.OutputInfo($"Undefined error code : {fwErrorCode:X}");
            // Unknown values, such as a raw ushort from the log that matches no FirmwareError
            // member, end here and are reported as SUCCEED, so they look like no error to callers.
            return ErrorCode.SUCCEED;
        }
       
        ///<summary>
        /// ソフトウェアのErrorCodeからファームウェアのエラーコードに変換する
        /// 存在しない場合はFIRMWARE_UNDEFINITION_ERRORを返す
        /// <param name="swError"></param>
        /// <returns>FW Error Code</returns>
        public static InstrumentError.FirmwareError ConvertSWHRCodeToFWErrorCode(ErrorCode swError)
        {
            // Looks the firmware member up by name: Enum.GetValues yields every FirmwareError
            // value boxed, and the first whose name equals swError's name is returned. The
            // reflection call runs on every conversion and the scan is linear in the number of
            // firmware members.
            foreach (object e in Enum.GetValues(typeof(InstrumentError.FirmwareError)))
            {
                // The comparison is exact and case-sensitive. An ErrorCode value that is no
                // defined member formats as its number and so matches nothing. This relies on no
                // two ErrorCode names sharing a value, since ToString would then give only one of
                // those names.
                if (e.ToString() == swError.ToString())
                {
                    return (InstrumentError.FirmwareError)e;
                }
            }
            // Reached only when no firmware name matched; needed because the software spelling
            // FIRMWARE_UNDIFINITION_ERROR differs from the firmware spelling
            // FIRMWARE_UNDEFINITION_ERROR.
            if (swError == ErrorCode.FIRMWARE_UNDIFINITION_ERROR)
            {
                return InstrumentError.FirmwareError.FIRMWARE_UNDEFINITION_ERROR;
            }

            // Every other unmatched code, such as an ErrorCode with no firmware member of the same
            // name, becomes SUCCEED, mirroring the fallback of the forward conversion.
            return InstrumentError.FirmwareError.SUCCEED;
        }
    }
}
