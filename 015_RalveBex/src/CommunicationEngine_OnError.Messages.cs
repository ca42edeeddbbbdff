/*
 * Maps each ErrorCodeDefinition.ErrorCode value to a message string from ErrorResource, and logs
 * the incoming code before choosing one. The method reads and writes no fields of the class, and
 * its only side effect is that log call, so its result depends only on the code passed in. Many
 * codes share one message, so a returned text cannot always be traced back to a single code.
 * SUCCEED and several board CPU connection codes return an empty string. Any code without a case
 * falls back to the firmware-undefined message, which E_UNDEF and FIRMWARE_UNDIFINITION_ERROR also
 * return.
 */
using System;

using RalveBex.Debugger;
using RalveBex.ErrorMessageResource;

namespace RalveBex
{
    /// <summary>
    /// 通信エンジンクラスです。
    /// 通信プロトコルハンドラーやステータス取得スレッドを制御し、
    /// エラー発生時はトレイウインドウに通知を行います。
    /// </summary>
    public partial class CommunicationEngine : IDisposable
    {
        /// <summary>エラーコードをエラーメッセージに変換します。</summary>
        /// <param name="errorCode">変換対象のエラーコード</param>
        /// <returns>エラーコードに対応するエラーメッセージを格納した文字列</returns>
        public string ConvertErrorCodeToMessage(ErrorCodeDefinition.ErrorCode errorCode)
        {
            // Logs the code before any case is chosen, so every call is recorded, success
            // included. Formatting an enum with {0} gives its member name. When the number matches
            // no named member it gives the numeric value instead, and such a value is also the one
            // that reaches the default branch below.
            DebugLog.OutputDebug(string.Format("{0}", errorCode));

            // Each case returns at once, so there is no fall-through and the order of the cases
            // does not change the result. A new code needs its own case here or it gets the
            // default message. C# rejects two case labels with the same constant value, so each
            // code can be listed only once.
            switch (errorCode)
            {
                // Success yields an empty string rather than null, so a caller can use the result
                // as text without a null check. The same empty result comes back for the CPU
                // connection codes further down.
                case ErrorCodeDefinition.ErrorCode.SUCCEED:
                    return "";

                // The E_ codes from E_MESSAGE through E_DEVID map one-to-one to distinct resource
                // messages.
                case ErrorCodeDefinition.ErrorCode.E_MESSAGE:
                    return ErrorResource.IDS_MSG_SMZSQCL_INVALID_MESSAGE;
                case ErrorCodeDefinition.ErrorCode.E_PARAMSIZE:
                    return ErrorResource.IDS_MSG_SMZSQCL_INVALID_PARAMETER_SIZE;
                case ErrorCodeDefinition.ErrorCode.E_PARAM_OUTOFRANGE:
                    return ErrorResource.IDS_MSG_SMZSQCL_OUTOFRANGE;
                case ErrorCodeDefinition.ErrorCode.E_DATASIZE:
                    return ErrorResource.IDS_MSG_SMZSQCL_INVALID_DATA_SIZE;
                case ErrorCodeDefinition.ErrorCode.E_STATUS:
                    return ErrorResource.IDS_MSG_SMZSQCL_INVALID_STATUS;
                case ErrorCodeDefinition.ErrorCode.E_DISCONNECT:
                    return ErrorResource.IDS_MSG_SMZSQCL_DISCONNECT;
                case ErrorCodeDefinition.ErrorCode.E_UNITNO:
                    return ErrorResource.IDS_MSG_SMZSQCL_UNITNO;
                // E_UNDEF shares the firmware-undefined message with FIRMWARE_UNDIFINITION_ERROR
                // and the default branch. That text alone does not tell an explicit undefined code
                // apart from a code that has no case at all.
                case ErrorCodeDefinition.ErrorCode.E_UNDEF:
                    return ErrorResource.IDS_MSG_SMZSQCL_FIRMWARE_UNDIFINITION_ERROR;
                case ErrorCodeDefinition.ErrorCode.E_COMMAND:
                    return ErrorResource.IDS_MSG_SMZSQCL_INVALID_COMMAND;
                case ErrorCodeDefinition.ErrorCode.E_DEVID:
                    return ErrorResource.IDS_MSG_SMZSQCL_UNEXPECTED_DEVICE_INFO;
                // E_COMMAND_FAIL returns the command-execution-failure text. PROT_DRIVER_ERROR,
                // PROT_INVALID_CMD_ERROR, PROT_INVALID_PARAMETER_ERROR and PROT_NO_MEMORY_ERROR
                // also return it further down.
                case ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMMAND_EXECUTE_FAIL;
                // The resource key is chosen per case and need not match the code's own name, as
                // here. To change what a code shows, edit the key on its return line rather than
                // looking for a key named after the code.
                case ErrorCodeDefinition.ErrorCode.INTERFACE_OPEN_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_PROBE_OUT;
                case ErrorCodeDefinition.ErrorCode.PROBE_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_HVERROR_PROBE;
                case ErrorCodeDefinition.ErrorCode.NEEDLE_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_HVERROR_NEEDLE;

                // Temperature faults for the heating gas block: each of these seven codes returns
                // a different HEAT_TC message.
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_HEATER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_HEATER;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_SHORT;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_CUT;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_OVERHEATING_CONDITION;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_OVERHEATING_PROTECTION_CIRCUIT_ERROR;
                case ErrorCodeDefinition.ErrorCode.HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_READY_TIMEOUT;
                // The DL_ sensor, overheat and heater codes map to DL_TC keys. A sensor short maps
                // to a _SHORT key and a sensor disconnection to a _CUT key, the pattern every
                // temperature group in this switch follows.
                case ErrorCodeDefinition.ErrorCode.DL_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_SHORT;
                case ErrorCodeDefinition.ErrorCode.DL_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_CUT;
                case ErrorCodeDefinition.ErrorCode.DL_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.DL_HEATER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DL_TC_HEATER;
                case ErrorCodeDefinition.ErrorCode.DL_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_TC_READY_TIMEOUT;
                // RF_ temperature codes map to the Q1_RFC_TC keys, one distinct message for each
                // of the five codes.
                case ErrorCodeDefinition.ErrorCode.RF_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RFC_TC_SHORT;
                case ErrorCodeDefinition.ErrorCode.RF_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RFC_TC_CUT;
                case ErrorCodeDefinition.ErrorCode.RF_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RFC_TC_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.RF_HEATER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RFC_TC_HEATER;
                case ErrorCodeDefinition.ErrorCode.RF_HEATER_READY_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RFC_TC_READY_TIMEOUT;
                // Board temperature checks follow. For each board, the overheat, disconnection and
                // short codes return that board's OVERHEAT, CUT and SHORT messages.
                case ErrorCodeDefinition.ErrorCode.GASCON_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_GASCON_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.GASCON_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_GASCON_CUT;
                case ErrorCodeDefinition.ErrorCode.GASCON_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_GASCON_SHORT;
                // The probe and needle sides of IF_HV each have their own set of three keys, so
                // the text tells which side reported the fault.
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROBE_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_PROBE_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_PROBE_CUT;
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_PROBE_SHORT;
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_NEEDLE_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_NEEDLE_CUT;
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IFHV_NEEDLE_SHORT;
                // QARF_BOARD_OVERHEAT_ERROR and the two QAMP_BOARD sensor codes all return QARF_
                // keys.
                case ErrorCodeDefinition.ErrorCode.QARF_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QARF_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QARF_CUT;
                case ErrorCodeDefinition.ErrorCode.QAMP_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QARF_SHORT;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QPRF_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QPRF_CUT;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QPRF_SHORT;
                // SIG_HV and IG board temperature codes map to keys with TEMPSENSOR_ in their
                // names, again as OVERHEAT, CUT and SHORT.
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_SIG_HV_TEMPSENSOR_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_SIG_HV_TEMPSENSOR_CUT;
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_SIG_HV_TEMPSENSOR_SHORT;
                case ErrorCodeDefinition.ErrorCode.IG_BOARD_OVERHEAT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_TEMPSENSOR_OVERHEAT;
                case ErrorCodeDefinition.ErrorCode.IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_TEMPSENSOR_CUT;
                case ErrorCodeDefinition.ErrorCode.IG_BOARD_TEMPSENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_TEMPSENSOR_SHORT;
                // ROOMTEM_SENSOR_SHORT_ERROR and ROOMTEMP_SENSOR_DISCONNECTION_ERROR return the
                // same LEAK_ROOM messages as the LEAK_SENSOR_ROOM_TEMP_SIDE codes below. Within
                // each of these pairs the text cannot tell the two codes apart.
                case ErrorCodeDefinition.ErrorCode.ROOMTEM_SENSOR_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_ROOM_SHORT;
                case ErrorCodeDefinition.ErrorCode.ROOMTEMP_SENSOR_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_ROOM_CUT;
                case ErrorCodeDefinition.ErrorCode.INST_BACK_FAN1_ROTATION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RF_FAN1;
                case ErrorCodeDefinition.ErrorCode.INST_BACK_FAN2_ROTATION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RF_FAN1;
                case ErrorCodeDefinition.ErrorCode.RF_COIL_FAN_ROTATION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TMP_FANERROR1;
                case ErrorCodeDefinition.ErrorCode.LEAK_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK;
                // The room-temperature side of the leak sensor uses LEAK_ROOM keys, and the
                // heat-generation side uses LEAK_LEAK keys.
                case ErrorCodeDefinition.ErrorCode.LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_ROOM_SHORT;
                case ErrorCodeDefinition.ErrorCode.LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_ROOM_CUT;
                case ErrorCodeDefinition.ErrorCode.LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_LEAK_SHORT;
                case ErrorCodeDefinition.ErrorCode.LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_LEAK_LEAK_CUT;
                case ErrorCodeDefinition.ErrorCode.AT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_AT_ERR;
                // The nebulizer gas codes each return a separate message for the empty, pressure
                // sensor and control faults.
                case ErrorCodeDefinition.ErrorCode.NEB_GAS_EMPTY_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_NEBU_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.NEB_GAS_PRESS_SENSOR_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_NEBU_GAS_SENSOR;
                case ErrorCodeDefinition.ErrorCode.NEB_GAS_CTRL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_NEBU_GAS_CTRL;
                case ErrorCodeDefinition.ErrorCode.DRY_GAS_EMPTY_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DRY_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.DRY_GAS_PRESS_SENSOR_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DRY_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.DRY_GAS_CTRL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_DRY_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.HEAT_GAS_EMPTY_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.HEAT_GAS_PRESS_SENSOR_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_GAS_EMPTY;
                case ErrorCodeDefinition.ErrorCode.HEAT_GAS_CTRL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_HEAT_GAS_EMPTY;
                // The PC, CPU and CPU-PLD connection codes each have their own message.
                case ErrorCodeDefinition.ErrorCode.PC_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_PC_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.CPU_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_CPU_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_CPUPLD_CONNECTION_ERROR;
                // Each board's REC code returns a message keyed to that same board.
                case ErrorCodeDefinition.ErrorCode.GASCON_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_GASCON_REC_ERROR;
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROBE_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IFFV_PROBE_REC_ERROR;
                case ErrorCodeDefinition.ErrorCode.QARF_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QARF_REC_ERROR;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QPRF_REC_ERROR;
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_SIGHV_REC_ERROR;
                case ErrorCodeDefinition.ErrorCode.IG_BOARD_REC_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IG_REC_ERROR;

                // These per-board CPU connection codes return an empty string, the same value as
                // SUCCEED. The text alone therefore cannot show that one of them occurred; only
                // the code itself can.
                case ErrorCodeDefinition.ErrorCode.GASCON_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROVE_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.QAMP_BOARD_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.HV_BOARD_PLD_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_HV_BOARD_PLD_TIMEOUT_ERROR;
                // Each board's CPUPLD_CONNECTION code returns the same message as its
                // PLD_CONNECTION code below. For example, QAMP_BOARD_CPUPLD_CONNECTION_ERROR and
                // QAMP_BOARD_PLD_CONNECTION_ERROR both give the QAMP PLD connection message.
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROVE_CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IFHV_PROBE_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IFHV_NEEDLE_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.QAMP_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QAMP_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QPRF_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_SIGHV_PLD_CONNECTION_ERROR;
                // SIG_HV and IG board CPU connection codes also return an empty string, like the
                // group above.
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_CPU_CONNECTION_ERROR:
                    return "";
                case ErrorCodeDefinition.ErrorCode.IG_BOARD_CPU_CONNECTION_ERROR:
                    return "";
                // The PLD_CONNECTION codes reuse the keys of the CPUPLD_CONNECTION codes above,
                // board by board.
                case ErrorCodeDefinition.ErrorCode.IF_HV_PROVE_PLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IFHV_PROBE_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.IF_HV_NEEDLE_PLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_IFHV_NEEDLE_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.QAMP_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QAMP_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.QPRF_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_QPRF_PLD_CONNECTION_ERROR;
                case ErrorCodeDefinition.ErrorCode.SIG_HV_BOARD_PLD_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_SIGHV_PLD_CONNECTION_ERROR;
                // Detector, conversion dynode and input faults: FCV_ERROR_INPUT_ERROR and
                // ERROR_INPUT_ERROR get separate messages.
                case ErrorCodeDefinition.ErrorCode.DETECTOR_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_DET_HV_ERR;
                case ErrorCodeDefinition.ErrorCode.SATURATION_SIGNAL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_DETERR_SATURATE;
                case ErrorCodeDefinition.ErrorCode.CONVERSIONDYNODE_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_HVERROR_CONV;
                case ErrorCodeDefinition.ErrorCode.FCV_ERROR_INPUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_FCV_ERROR;
                case ErrorCodeDefinition.ErrorCode.ERROR_INPUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_INPUT_ERROR;
                // QARRAY_CONTROL_ERROR, MULTIPOLE_CONTROL_ERROR and QPRF_CONTROL_ERROR map to the
                // QARRAY_RF, MP12_RF and Q1_RF keys respectively.
                case ErrorCodeDefinition.ErrorCode.QARRAY_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_QARRAY_RF;
                case ErrorCodeDefinition.ErrorCode.MULTIPOLE_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_MP12_RF;
                case ErrorCodeDefinition.ErrorCode.QPRF_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_Q1_RF;

                case ErrorCodeDefinition.ErrorCode.ACQDATA_MISSING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_MEASUREMENT_OVERFLOW;
                case ErrorCodeDefinition.ErrorCode.TUNING_FILE_NOT_EXIST_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_BATCHMS_E_NOTUNINGRESULT;
                case ErrorCodeDefinition.ErrorCode.INTERFACE_UNKNOWN_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_INTERFACE_UNKNOWN;
                case ErrorCodeDefinition.ErrorCode.STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_NOTBGN_WHLTMNT_STDSMPL;
                // Protocol-layer results: timeout, no target, retry exceeded and busy each get
                // their own text. PROT_NOTENOUCH_SPEED_ERROR, PROT_UNEXPECTED_ERROR and
                // COMMUNICATION_ERROR all return the unexpected-communication message.
                case ErrorCodeDefinition.ErrorCode.PROT_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMTIMEOUT;
                case ErrorCodeDefinition.ErrorCode.PROT_NOTENOUCH_SPEED_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_UNEXP_COMMS;
                case ErrorCodeDefinition.ErrorCode.PROT_NO_TARGET_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMNOTARGET;
                case ErrorCodeDefinition.ErrorCode.PROT_RETRY_EXCEEDED_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMRETRYEXCEEDED;
                case ErrorCodeDefinition.ErrorCode.PROT_BUSY_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMBUSY;
                case ErrorCodeDefinition.ErrorCode.PROT_UNEXPECTED_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_UNEXP_COMMS;
                case ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_UNEXP_COMMS;
                // Vacuum and pump faults: each of these ten codes returns a message that no other
                // case in this switch uses, so here the text does identify the code.
                case ErrorCodeDefinition.ErrorCode.MAN_TMP_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_TMP;
                case ErrorCodeDefinition.ErrorCode.VAC_TMP_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_TMP_READY;
                case ErrorCodeDefinition.ErrorCode.VAC_PG_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_PG_CUT;
                case ErrorCodeDefinition.ErrorCode.VAC_IG_DET_OFF_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_DETOFF;
                case ErrorCodeDefinition.ErrorCode.VAC_DL_BLOCKED_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_VAC_DL_BLOCK;
                case ErrorCodeDefinition.ErrorCode.IG_CONNECTION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_CUT;
                case ErrorCodeDefinition.ErrorCode.IG_CONTROL_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_HW;
                case ErrorCodeDefinition.ErrorCode.IG_PRESSURE_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_IG_TURNOFF;
                case ErrorCodeDefinition.ErrorCode.AUTO_TMP_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_AUTO_VAC_TMP;
                // The time-over codes for the detector, turbo molecular pump, rotary pump oil and
                // rotary pump have one message each.
                case ErrorCodeDefinition.ErrorCode.DETECTOR_TIMEOVER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TIMEOVER_DET;

                case ErrorCodeDefinition.ErrorCode.TURBO_MOLECULAR_PUMP_TIMEOVER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TMP1OVERTIME;

                case ErrorCodeDefinition.ErrorCode.ROTARY_PUMP_OIL_TIMEOVER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TIMEOVER_RPOIL;

                case ErrorCodeDefinition.ErrorCode.ROTARY_PUMP_TIMEOVER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TIMEOVER_RP;

                // Returns the same text as E_UNDEF and the default branch.
                case ErrorCodeDefinition.ErrorCode.FIRMWARE_UNDIFINITION_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_FIRMWARE_UNDIFINITION_ERROR;

                // The driver, invalid command, invalid parameter and no-memory protocol results
                // collapse into one command-failure message, so the text does not say which of
                // them occurred. PROT_HARDWARE_ERROR alone gets the hardware message.
                case ErrorCodeDefinition.ErrorCode.PROT_DRIVER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMMAND_EXECUTE_FAIL;
                case ErrorCodeDefinition.ErrorCode.PROT_INVALID_CMD_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMMAND_EXECUTE_FAIL;
                case ErrorCodeDefinition.ErrorCode.PROT_INVALID_PARAMETER_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMMAND_EXECUTE_FAIL;
                case ErrorCodeDefinition.ErrorCode.PROT_NO_MEMORY_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_COMMAND_EXECUTE_FAIL;
                case ErrorCodeDefinition.ErrorCode.PROT_HARDWARE_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_HW_ERROR;
                // EEPROM load failures return one message per board: MAIN, GASCON, PROBE, NEEDLE,
                // QARF, QPRF, SIGHV and IG.
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_MAIN_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_MAIN;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_GASCON_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_GASCON;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_PROBE_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_PROBE;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_NEEDLE_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_NEEDLE;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_QARF_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_QARF;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_QPRF_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_QPRF;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_SIGHV_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_SIGHV;
                case ErrorCodeDefinition.ErrorCode.EEPROM_LOAD_IG_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ERR_EEPROM_LOAD_IG;
                // The watchdog reset and acquisition-stop timeout codes each have a dedicated
                // message.
                case ErrorCodeDefinition.ErrorCode.WDT_RESET_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_WDT_RESET;
                case ErrorCodeDefinition.ErrorCode.ACQ_STOP_TIMEOUT_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_ACQ_STOP_TIMEOUT_ERROR;
                // Each auto-tuning failure maps to the message named after the same tuning step.
                // SYSCHK_INST_ERROR sits among them with its own system-check message.
                case ErrorCodeDefinition.ErrorCode.TUNE_STDSMP_INJ_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_STDSMP_INJ_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_SPCAL_PEAK_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_SPCAL_PEAK_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_SENS_PEAK_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_SENS_PEAK_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_RES_PEAK_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_RES_PEAK_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_RES_WIDTH_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_RES_WIDTH_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_PEAK_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_MZCAL_PEAK_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.TUNE_MZCAL_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_MZCAL_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.SYSCHK_INST_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_SYSCHK_INST_ERR;
                case ErrorCodeDefinition.ErrorCode.TUNE_INIT_PEAK_ERR_AUTOTUNING_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_TUNE_INIT_PEAK_ERR_AUTOTUNING;
                case ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR:
                    return ErrorResource.IDS_MSG_SMZSQCL_FIRMWARE_UPDATE_ERROR;
                // Any value without a case returns the firmware-undefined message instead of
                // causing an exception. That includes an integer cast to the enum that matches no
                // member, and a member added to ErrorCodeDefinition but not listed here, which
                // then shows this generic text.
                default:
                    return ErrorResource.IDS_MSG_SMZSQCL_FIRMWARE_UNDIFINITION_ERROR;
            }
        }
    }
}
