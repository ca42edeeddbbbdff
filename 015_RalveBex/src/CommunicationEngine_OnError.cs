/*
 * Turns error codes from the software side and from the firmware into reactions of the
 * communication engine. ProcessSWError first decides whether a protocol error counts as a
 * communication error, based on the acquisition mode in _instStatus and a sticky flag. It then
 * passes the code to OnSWErrorProcess, which publishes it on _softwareError and may stop the peak
 * monitor, close the port, or cancel firmware communication and abort acquisition.
 * OnFWErrorProcess handles firmware errors with shutdown steps that grow with each group. Every
 * group that acts stops standard sample injection first, and only the last step, stopping
 * acquisition, depends on IsExistConfigFile.
 */
using RalveBex.Device;
using RalveBex.Debugger;
using System;
using System.Diagnostics;

namespace RalveBex
{
    public partial class CommunicationEngine : IDisposable
    {
        /// <summary>
        /// Two inclusive ranges of raw uint error code values. They are used only by the default
        /// branch of OnSWErrorProcess, which publishes codes inside them to _softwareError with no
        /// other action. Range A spans nine values and range B spans three.
        /// </summary>
        private const uint NotifyOnlyErrorCodeRangeAFirst = 0x80048650;
        private const uint NotifyOnlyErrorCodeRangeALast = 0x80048658;
        private const uint NotifyOnlyErrorCodeRangeBFirst = 0x8C0486F1;
        private const uint NotifyOnlyErrorCodeRangeBLast = 0x8C0486F3;

        /// <summary>
        /// SW エラーの処理 (取込中の通信エラーは COMMUNICATION_ERROR に置き換える)
        /// </summary>
        private ErrorCodeDefinition.ErrorCode ProcessSWError(ErrorCodeDefinition.ErrorCode errorCode)
        {
            // Codes that IsFailed rejects are returned unchanged, with no notification and no
            // logging.
            if (ErrorCodeDefinition.IsFailed(errorCode))
            {
                // Only the five protocol errors listed can be replaced. Every other failed code
                // goes on to OnSWErrorProcess as it is.
                switch (errorCode)
                {
                    case ErrorCodeDefinition.ErrorCode.PROT_TIMEOUT_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_NO_TARGET_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_BUSY_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_RETRY_EXCEEDED_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_UNEXPECTED_ERROR:
                        // The flag in the third condition is sticky. Once a protocol error has
                        // been seen while acquisition was Running or Paused, later protocol errors
                        // are also replaced, even after the mode has changed. This method sets the
                        // flag but never clears it.
                        if (_instStatus.Value.Acquisition.AcqMode == AcquisitionMode.Running
                            || _instStatus.Value.Acquisition.AcqMode == AcquisitionMode.Paused
                            || IsDetectedCommunicationErrorDuringAcquisition)
                        {
                            IsDetectedCommunicationErrorDuringAcquisition = true;
                            // Replacing the code sends it down the COMMUNICATION_ERROR branch of
                            // OnSWErrorProcess, which cancels firmware communication and aborts
                            // acquisition, instead of the protocol branch, which closes the port.
                            // For example, PROT_BUSY_ERROR while AcqMode is Paused sets the flag,
                            // and the method returns COMMUNICATION_ERROR.
                            errorCode = ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR;
                        }
                        break;
                }
                // The status reaction runs before the error is written, and both calls receive the
                // possibly replaced code. Exceptions inside OnSWErrorProcess are caught there, so
                // WriteSWErrorInfo still runs after a failed reaction.
                OnSWErrorProcess(errorCode);
                WriteSWErrorInfo(errorCode);
            }
            // Callers get the replaced code, so they see COMMUNICATION_ERROR rather than the
            // protocol error when a replacement happened.
            return errorCode;
        }

        /// <summary>
        /// FW からのエラー取得処理
        /// </summary>
        private void OnFWErrorProcess(InstrumentError.FirmwareError fwErrorCode)
        {
            // 通知処理
            switch (fwErrorCode)
            {
                #region NG status, stop
                // NGステータスかつAcquisitionの停止要求
                case InstrumentError.FirmwareError.INST_BACK_FAN1_ROTATION_ERROR:
                case InstrumentError.FirmwareError.INST_BACK_FAN2_ROTATION_ERROR:
                case InstrumentError.FirmwareError.GASCON_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.QARF_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.QPRF_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.SIG_HV_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.IG_BOARD_OVERHEAT_ERROR:
                case InstrumentError.FirmwareError.PROBE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.NEEDLE_CONTROL_ERROR:
                case InstrumentError.FirmwareError.CPUPLD_CONNECTION_ERROR:
                case InstrumentError.FirmwareError.CPU_CONNECTION_ERROR:                    // CPU_ID
                case InstrumentError.FirmwareError.HV_BOARD_PLD_TIMEOUT_ERROR:              // HV_BD_PLD
                case InstrumentError.FirmwareError.VAC_IG_DET_OFF_ERROR:                    // IONG_DET_OFF
                case InstrumentError.FirmwareError.FCV_ERROR_INPUT_ERROR:                   // FCV_ERR
                case InstrumentError.FirmwareError.IG_CONTROL_ERROR:                        // IONG_CTRL
                case InstrumentError.FirmwareError.IG_CONNECTION_ERROR:                     // IONG_CONN
                case InstrumentError.FirmwareError.IG_PRESSURE_ERROR:                       // IONG_PRS
                case InstrumentError.FirmwareError.NEB_GAS_CTRL_ERROR:                      // NEB_GAS_CTRL0_ID
                case InstrumentError.FirmwareError.NEB_GAS_EMPTY_ERROR:                     // NEB_GAS_EMP
                case InstrumentError.FirmwareError.DRY_GAS_CTRL_ERROR:                      // DRY_GAS_CTRL0_ID
                case InstrumentError.FirmwareError.DRY_GAS_EMPTY_ERROR:                     // DRY_GAS_EMP
                case InstrumentError.FirmwareError.HEAT_GAS_CTRL_ERROR:                     // HEAT_GAS_CTRL0_ID
                case InstrumentError.FirmwareError.HEAT_GAS_EMPTY_ERROR:                    // HEAT_GAS_EMP
                case InstrumentError.FirmwareError.INTERFACE_OPEN_ERROR:                    // INTF_OPEN
                case InstrumentError.FirmwareError.CONVERSIONDYNODE_CONTROL_ERROR:          // CDDY_CTRL
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_DISCONNECTION_ERROR:       // DL_TMP_DSC
                case InstrumentError.FirmwareError.VAC_TMP_ERROR:                           // VAC_TMP
                case InstrumentError.FirmwareError.MAN_TMP_ERROR:                           // MAN_TMP
                case InstrumentError.FirmwareError.RF_COIL_FAN_ROTATION_ERROR:              // COIL_FAN_ROTATION
                case InstrumentError.FirmwareError.DETECTOR_CONTROL_ERROR:                  // DTC_CTRL
                case InstrumentError.FirmwareError.LEAK_ERROR:                              // LEAK_ERR
                    // First group: only standard sample injection is stopped before acquisition.
                    // Gas flow, heating and HV power stay as they are.
                    StopStandardSampleInjection();
                    // When IsExistConfigFile is true, the break skips StopAcquisition. The
                    // shutdown steps above it have already run, so acquisition keeps going without
                    // injection. The same check ends every acting group below.
                    if (IsExistConfigFile)
                    {
                        break;
                    }
                    _firmware.StopAcquisition();
                    break;

                // 上記に加えて、ガスも停止
                case InstrumentError.FirmwareError.QPRF_CONTROL_ERROR:                      // RF_CTRL
                case InstrumentError.FirmwareError.QARRAY_CONTROL_ERROR:                    // RFAMP_CTRL
                case InstrumentError.FirmwareError.MULTIPOLE_CONTROL_ERROR:                 // PMP_CTRL
                    // Adds the gas shutdown to the first group's step. Injection is stopped before
                    // the gases are switched off.
                    StopStandardSampleInjection();
                    StopAllGas();
                    if (IsExistConfigFile)
                    {
                        break;
                    }
                    _firmware.StopAcquisition();
                    break;

                // 上記に加えて、温度加熱停止
                case InstrumentError.FirmwareError.NEB_GAS_PRESS_SENSOR_ERROR:              // NEB_GAS_SENS
                case InstrumentError.FirmwareError.DRY_GAS_PRESS_SENSOR_ERROR:              // DRY_GAS_SENS
                case InstrumentError.FirmwareError.HEAT_GAS_PRESS_SENSOR_ERROR:             // HEAT_GAS_SENS
                    // Adds temperature control shutdown after gas shutdown. The order is
                    // injection, then gas, then heating.
                    StopStandardSampleInjection();
                    StopAllGas();
                    StopAllTempControl();
                    if (IsExistConfigFile)
                    {
                        break;
                    }
                    _firmware.StopAcquisition();
                    break;

                // IGオフ、 検出器HVオフ
                case InstrumentError.FirmwareError.RF_OVERHEAT_ERROR:                       // RF_OH_DT
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_DISCONNECTION_ERROR:       // RF_TMP_DSC
                case InstrumentError.FirmwareError.RF_TEMPSENSOR_SHORT_ERROR:               // RF_TMP_SHR
                case InstrumentError.FirmwareError.RF_HEATER_ERROR:                         // RF_HTR
                case InstrumentError.FirmwareError.RF_HEATER_READY_TIMEOUT_ERROR:           // RF_HTR_RDY_NT
                case InstrumentError.FirmwareError.DL_OVERHEAT_ERROR:                       // DL_OH_DT
                case InstrumentError.FirmwareError.DL_TEMPSENSOR_SHORT_ERROR:               // DL_TMP_SHR
                case InstrumentError.FirmwareError.DL_HEATER_ERROR:                         // DL_HTR
                case InstrumentError.FirmwareError.DL_HEATER_READY_TIMEOUT_ERROR:           // DL_HTR_RDY_NT
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEAT_ERROR:          // HTGAS_OH_DT
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR:   // HTGAS_TMP_DSC
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR:  // HTGAS_TMP_SHR
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_ERROR:            // HTGAS_HTR
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR:  // HTGAS_HTR_RDY_NT
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR:    // HTGAS_OH_DT_COND
                case InstrumentError.FirmwareError.HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR:    // HTGAS_OH_DT_CIRCUIT
                    // The widest shutdown: injection, gas and heating as in the groups above, then
                    // main probe HV, detector HV and ion gauge power, all switched off before
                    // acquisition may be stopped.
                    StopStandardSampleInjection();
                    StopAllGas();
                    StopAllTempControl();
                    // Unlike the gas and heater switches, which take Control.OFF, these three
                    // power switches take a bool, with false meaning off.
                    SwitchMainProveHVPower(false);
                    SwitchDetectorHVPower(false);
                    SwitchIonGaugePower(false);
                    if (IsExistConfigFile)
                    {
                        break;
                    }
                    _firmware.StopAcquisition();
                    break;
                #endregion NG status, stop


                #region NG status
                // NGステータスのみ
                case InstrumentError.FirmwareError.FIRMWARE_UNDEFINITION_ERROR:             // FW_UNDEF
                case InstrumentError.FirmwareError.PC_CONNECTION_ERROR:                     // PC_ID
                case InstrumentError.FirmwareError.TMP_CONNECTION_ERROR:                    // TMP_ID
                case InstrumentError.FirmwareError.IF_HV_PROBE_BOARD_REC_ERROR:             // RETURN_PRB_ID
                case InstrumentError.FirmwareError.QPRF_BOARD_REC_ERROR:                    // RETURN_ROD
                case InstrumentError.FirmwareError.IG_BOARD_REC_ERROR:                      // RETURN_ION_GAUGE
                case InstrumentError.FirmwareError.IF_HV_PROVE_CPU_CONNECTION_ERROR:        // HV_GNDSW_PLD_ID
                case InstrumentError.FirmwareError.QAMP_BOARD_CPU_CONNECTION_ERROR:         // RFAMP_PLD_ID
                case InstrumentError.FirmwareError.QPRF_BOARD_CPU_CONNECTION_ERROR:         // PRE_RF_PLD_ID
                case InstrumentError.FirmwareError.IG_BOARD_CPU_CONNECTION_ERROR:           // IONG_PLD_ID
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR:    // ESI_PLD_ID
                case InstrumentError.FirmwareError.QPRF_BOARD_CPUPLD_CONNECTION_ERROR:      // RF_CTRL_PLD_ID
                case InstrumentError.FirmwareError.IF_HV_PROVE_PLD_CONNECTION_ERROR:        // GNDSW_ID
                case InstrumentError.FirmwareError.QAMP_BOARD_PLD_CONNECTION_ERROR:         // RF_AMP_ID
                case InstrumentError.FirmwareError.SIG_HV_BOARD_PLD_CONNECTION_ERROR:       // SIG_HV_ID
                case InstrumentError.FirmwareError.VAC_PG_CONNECTION_ERROR:                 // PG_CHG
                case InstrumentError.FirmwareError.SATURATION_SIGNAL_ERROR:                 // SATUVOLT
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEAT_ERROR:                // APCI_TMP_OH_DT
                case InstrumentError.FirmwareError.APCI_TEMP_TEMPSENSOR_DISCONNECTION_ERROR: // APCI_TMP_DSC
                case InstrumentError.FirmwareError.APCI_TEMP_HEATER_ERROR:                  // APCI_TMP_HEATER
                case InstrumentError.FirmwareError.APCI_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR: // APCI_TMP_OH_DCT
                case InstrumentError.FirmwareError.ERROR_INPUT_ERROR:                       // ERROR_IN
                case InstrumentError.FirmwareError.LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR:    // LEAK_HEAT_DSC
                case InstrumentError.FirmwareError.LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR:  // LEAK_ROOM_DSC
                case InstrumentError.FirmwareError.ROOMTEMP_SENSOR_DISCONNECTION_ERROR:     // ROOM_DSC_SHORTS
                case InstrumentError.FirmwareError.GASCON_TEMPSENSOR_DISCONNECTION_ERROR:   // GASCON_TMP_DSC
                case InstrumentError.FirmwareError.IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR: // ESITMP_ID_DSC
                case InstrumentError.FirmwareError.QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:   // RFTMP_ID_DSC
                case InstrumentError.FirmwareError.IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR:     // IONGTMP_ID_DSC
                case InstrumentError.FirmwareError.IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR:      // PRBTMP_ID
                case InstrumentError.FirmwareError.QAMP_BOARD_TEMPSENSOR_SHORT_ERROR:       // RFAMPTMP_ID
                case InstrumentError.FirmwareError.SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR:     // SIGTMP_ID
                case InstrumentError.FirmwareError.WDT_RESET_ERROR:
                    // Codes in this group reach the method but trigger no shutdown step and do not
                    // stop acquisition.
                    break;
                #endregion NG status


                #region EEPROM error
                // EEPROM エラー
                case InstrumentError.FirmwareError.EEPROM_LOAD_MAIN_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_PROBE_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_QARF_ERROR:
                case InstrumentError.FirmwareError.EEPROM_LOAD_SIGHV_ERROR:
                    // EEPROM load errors also take no action here. The switch has no default, so
                    // firmware codes that match no case are ignored in the same way.
                    break;

                #endregion EEPROM error
            }
        }

        /// <summary>
        /// ガスの停止を行う
        /// </summary>
        private void StopAllGas()
        {
            // Switches off the nebulizing, drying and heating gas flows in that order. Three
            // groups in OnFWErrorProcess call it, each before any temperature or power shutdown.
            SwitchNebulizingGasFlow(Control.OFF);
            SwitchDryingGasFlow(Control.OFF);
            SwitchHeatingGasFlow(Control.OFF);
        }

        /// <summary>
        /// 温調の停止を行う
        /// </summary>
        private void StopAllTempControl()
        {
            // Switches off desolvation power and the DL heater. The firmware groups call it only
            // after StopAllGas.
            SwitchDesolvationPower(Control.OFF);
            SwitchDLHeaterPower(Control.OFF);
        }

        /// <summary>
        /// SW（通信エンジン・ドライバ）からのエラーを監視し、通信エンジンのステータスを変更します
        /// </summary>
        /// <param name="errorCode">errorLog</param>
        private void OnSWErrorProcess(ErrorCodeDefinition.ErrorCode errorCode)
        {
            // The try covers the whole switch. If a reaction such as StopPeakMonitor, ClosePort,
            // AbortAcquisition or a subscriber of OnNext throws, the steps after it are skipped
            // and the exception is logged, not rethrown.
            try
            {
                switch (errorCode)
                {
                    // SUCCEED has its own empty case, so it never reaches the default branch and
                    // is never reported as an invalid argument.
                    case ErrorCodeDefinition.ErrorCode.SUCCEED:
                        break;

                    #region NG status
                    // NGステータスのみ

                    // パラメータエラー
                    case ErrorCodeDefinition.ErrorCode.E_MESSAGE:
                    case ErrorCodeDefinition.ErrorCode.E_PARAMSIZE:
                    case ErrorCodeDefinition.ErrorCode.E_PARAM_OUTOFRANGE:
                    case ErrorCodeDefinition.ErrorCode.E_DATASIZE:
                    case ErrorCodeDefinition.ErrorCode.E_STATUS:
                    case ErrorCodeDefinition.ErrorCode.E_COMMAND:
                    case ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL:
                        // Parameter and command errors are only published. No port, peak monitor
                        // or acquisition action follows.
                        _softwareError.OnNext(errorCode);
                        break;

                    case ErrorCodeDefinition.ErrorCode.DETECTOR_TIMEOVER_ERROR:
                        _softwareError.OnNext(errorCode);
                        break;

                    case ErrorCodeDefinition.ErrorCode.TUNING_FILE_NOT_EXIST_ERROR:
                    case ErrorCodeDefinition.ErrorCode.INTERFACE_UNKNOWN_ERROR:
                    case ErrorCodeDefinition.ErrorCode.E_DISCONNECT:
                    case ErrorCodeDefinition.ErrorCode.E_UNITNO:
                    case ErrorCodeDefinition.ErrorCode.E_UNDEF:
                    case ErrorCodeDefinition.ErrorCode.E_DEVID:
                        _softwareError.OnNext(errorCode);
                        // The peak monitor is stopped only while the engine state says it is
                        // running. In any other state, only the notification is sent.
                        if (_ceState.Value == CommunicationEngineState.ConnectedPeakMonitorExecuting)
                        {
                            StopPeakMonitor();
                        }
                        break;

                    case ErrorCodeDefinition.ErrorCode.COMMUNICATION_ERROR:
                        // Firmware communication is cancelled before acquisition is aborted.
                        // Subscribers of _softwareError are notified only after both calls return.
                        // This branch does not call ClosePort.
                        _FWCommunicationCancellationToken.Cancel();
                        AbortAcquisition(true);
                        _softwareError.OnNext(errorCode);
                        if (_ceState.Value == CommunicationEngineState.ConnectedPeakMonitorExecuting)
                        {
                            StopPeakMonitor();
                        }
                        break;

                    case ErrorCodeDefinition.ErrorCode.FIRMWARE_UPDATE_ERROR:
                        _softwareError.OnNext(errorCode);
                        break;

                    // These protocol errors reach this case only when ProcessSWError did not turn
                    // them into COMMUNICATION_ERROR, that is, outside Running or Paused
                    // acquisition and before the sticky flag is set.
                    case ErrorCodeDefinition.ErrorCode.PROT_TIMEOUT_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_NO_TARGET_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_UNEXPECTED_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_BUSY_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_RETRY_EXCEEDED_ERROR:
                        _softwareError.OnNext(errorCode);
                        if (_ceState.Value == CommunicationEngineState.ConnectedPeakMonitorExecuting)
                        {
                            StopPeakMonitor();
                        }
                        // The port is closed after the peak monitor has stopped, so the monitor is
                        // not left running on a closed port.
                        ClosePort();
                        break;

                    case ErrorCodeDefinition.ErrorCode.PROT_NOTENOUCH_SPEED_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_INVALID_CMD_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_INVALID_PARAMETER_ERROR:
                    case ErrorCodeDefinition.ErrorCode.PROT_NO_MEMORY_ERROR:
                    // 機差要因(ドライバー故障)
                    case ErrorCodeDefinition.ErrorCode.PROT_DRIVER_ERROR:
                    // 機差要因(ハードウェア故障)
                    case ErrorCodeDefinition.ErrorCode.PROT_HARDWARE_ERROR:
                        // Unlike the group above, this group never stops the peak monitor before
                        // closing the port, whatever the engine state.
                        _softwareError.OnNext(errorCode);

                        ClosePort();
                        break;
                    #endregion NG status

                    #region NG status, stop
                    // NGステータスかつAcquisitionの停止要求
                    case ErrorCodeDefinition.ErrorCode.ACQDATA_MISSING_ERROR:
                        // This case, like the injection status case below it, only publishes to
                        // _softwareError. It does not call AbortAcquisition.
                        _softwareError.OnNext(errorCode);
                        break;
                    case ErrorCodeDefinition.ErrorCode.STANDARD_SAMPLE_INJECTION_UNEXECUTE_STATUS_ERROR:
                        _softwareError.OnNext(errorCode);
                        break;
                    #endregion NG status, stop

                    default:
                        // The enum value is compared as an unsigned number against both inclusive
                        // ranges. For example, a code whose value is 0x80048652 lies inside range
                        // A and is published. A code with value 0x8C0486F4 lies just above range
                        // B, so it falls through to the error stream.
                        uint code = (uint)errorCode;
                        if ((code >= NotifyOnlyErrorCodeRangeAFirst && code <= NotifyOnlyErrorCodeRangeALast)
                            || (code >= NotifyOnlyErrorCodeRangeBFirst && code <= NotifyOnlyErrorCodeRangeBLast))
                        {
                            _softwareError.OnNext(errorCode);
                            break;
                        }
                        // Codes with no case and outside both notify-only ranges go to the error
                        // stream as invalid arguments, not to _softwareError. SUCCEED has its own
                        // case so it is never reported here.
                        _errorStream.OnNext(new CommunicationEngineInvalidArgumentException("invalid errorLog " + errorCode.ToString()));
                        break;
                }
            }
            catch (Exception e)
            {
                // Only the message and the stack trace are logged. The caller still gets no sign
                // that the reaction failed.
                DebugLog.OutputError(e.Message);
                DebugLog.OutputInfo(e.StackTrace);
            }
        }
    }
}
