/*
 * Gives names to numeric firmware error codes through a uint-backed enum nested in a static class,
 * so a raw uint can be cast to FirmwareError and then compared or named. Every error member has a
 * zero low byte. Success is the 16-bit all-ones value 0xFFFF, and zero is
 * FIRMWARE_UNDEFINITION_ERROR. The members are not declared in numeric order, so Enum.GetValues
 * returns them sorted by value rather than as listed.
 */
namespace RalveBex
{
    /// <summary>
    /// 装置のエラー定義クラスです。
    /// </summary>
    public static class InstrumentError
    {
        /// <summary>
        /// ファームウェアのエラーコードです。
        /// </summary>
        public enum FirmwareError : uint
        {
            /// <summary>
            /// A success check must compare against this member and not against zero, because a
            /// default or zero-initialized FirmwareError is FIRMWARE_UNDEFINITION_ERROR.
            /// </summary>
            SUCCEED = 0xFFFF,
            /// <summary>
            /// From here each error value is distinct, from 0x0100 here to 0xB700 below. A cast of
            /// a uint that matches none of them, such as 0x0500, gives an unnamed value that
            /// Enum.IsDefined rejects.
            /// </summary>
            PC_CONNECTION_ERROR = 0x0100,
            CPU_CONNECTION_ERROR = 0x0200,
            CPUPLD_CONNECTION_ERROR = 0x0300,
            GASCON_BOARD_REC_ERROR = 0x1000,
            IF_HV_PROBE_BOARD_REC_ERROR = 0x1100,
            QARF_BOARD_REC_ERROR = 0x1200,
            QPRF_BOARD_REC_ERROR = 0x1300,
            SIG_HV_BOARD_REC_ERROR = 0x1400,
            IG_BOARD_REC_ERROR = 0x1500,
            GASCON_CPU_CONNECTION_ERROR = 0x1600,
            IF_HV_PROVE_CPU_CONNECTION_ERROR = 0x1700,
            IF_HV_NEEDLE_CPU_CONNECTION_ERROR = 0x1800,
            QAMP_BOARD_CPU_CONNECTION_ERROR = 0x1900,
            QPRF_BOARD_CPU_CONNECTION_ERROR = 0x1A00,
            SIG_HV_BOARD_CPU_CONNECTION_ERROR = 0x1B00,
            IG_BOARD_CPU_CONNECTION_ERROR = 0x1C00,
            IF_HV_PROVE_CPUPLD_CONNECTION_ERROR = 0x1D00,
            IF_HV_NEEDLE_CPUPLD_CONNECTION_ERROR = 0x1E00,
            QAMP_BOARD_CPUPLD_CONNECTION_ERROR = 0x1F00,
            QPRF_BOARD_CPUPLD_CONNECTION_ERROR = 0x2000,
            SIG_HV_BOARD_CPUPLD_CONNECTION_ERROR = 0x2100,
            IF_HV_PROVE_PLD_CONNECTION_ERROR = 0x2200,
            IF_HV_NEEDLE_PLD_CONNECTION_ERROR = 0x2300,
            QAMP_BOARD_PLD_CONNECTION_ERROR = 0x2400,
            QPRF_BOARD_PLD_CONNECTION_ERROR = 0x2500,
            SIG_HV_BOARD_PLD_CONNECTION_ERROR = 0x2600,
            /// <summary>
            /// This member is declared after the 0x26xx group, but its value 0x0400 sorts between
            /// 0x0300 and 0x0800.
            /// </summary>
            HV_BOARD_PLD_TIMEOUT_ERROR = 0x0400,
            /// <summary>
            /// The 0xC0xx codes are listed before the 0x3xxx group, so declaration order and value
            /// order differ here again.
            /// </summary>
            WDT_RESET_ERROR = 0xC000,
            ACQ_STOP_TIMEOUT_ERROR = 0xC100,
            AUTO_TMP_ERROR = 0x3100,
            MAN_TMP_ERROR = 0x3300,
            VAC_TMP_ERROR = 0x3600,
            VAC_IG_DET_OFF_ERROR = 0x3800,
            VAC_PG_CONNECTION_ERROR = 0x3900,
            VAC_DL_BLOCKED_ERROR = 0x3A00,
            IG_CONTROL_ERROR = 0x3B00,
            IG_CONNECTION_ERROR = 0x3C00,
            IG_PRESSURE_ERROR = 0x3D00,
            QPRF_CONTROL_ERROR = 0x4000,
            QARRAY_CONTROL_ERROR = 0x4100,
            MULTIPOLE_CONTROL_ERROR = 0x4200,
            DETECTOR_CONTROL_ERROR = 0x4300,
            CONVERSIONDYNODE_CONTROL_ERROR = 0x4400,
            SATURATION_SIGNAL_ERROR = 0x4500,
            INTERFACE_OPEN_ERROR = 0x4600,
            PROBE_CONTROL_ERROR = 0x4700,
            NEEDLE_CONTROL_ERROR = 0x4800,
            RF_OVERHEAT_ERROR = 0x5000,
            RF_TEMPSENSOR_DISCONNECTION_ERROR = 0x5100,
            RF_TEMPSENSOR_SHORT_ERROR = 0x5200,
            RF_HEATER_ERROR = 0x5300,
            /// <summary>
            /// 0x6700 is kept beside the other RF heater codes. The DL ready timeout (0x6400) and
            /// heating gas ready timeout (0x6500) are placed the same way, and no member uses
            /// 0x6600.
            /// </summary>
            RF_HEATER_READY_TIMEOUT_ERROR = 0x6700,
            DL_OVERHEAT_ERROR = 0x5400,
            DL_TEMPSENSOR_DISCONNECTION_ERROR = 0x5500,
            DL_TEMPSENSOR_SHORT_ERROR = 0x5600,
            DL_HEATER_ERROR = 0x5700,
            DL_HEATER_READY_TIMEOUT_ERROR = 0x6400,
            HEATINGGAS_TEMP_OVERHEAT_ERROR = 0x5800,
            HEATINGGAS_TEMP_TEMPSENSOR_DISCONNECTION_ERROR = 0x5900,
            HEATINGGAS_TEMP_TEMPSENSOR_SHORT_ERROR = 0x5A00,
            HEATINGGAS_TEMP_HEATER_ERROR = 0x5B00,
            HEATINGGAS_TEMP_OVERHEATING_CONDITION_ERROR = 0x5C00,
            HEATINGGAS_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR = 0x5D00,
            HEATINGGAS_TEMP_HEATER_READY_TIMEOUT_ERROR = 0x6500,
            APCI_TEMP_OVERHEAT_ERROR = 0x5E00,
            APCI_TEMP_TEMPSENSOR_DISCONNECTION_ERROR = 0x5F00,
            APCI_TEMP_TEMPSENSOR_SHORT_ERROR = 0x6000,
            APCI_TEMP_HEATER_ERROR = 0x6100,
            APCI_TEMP_OVERHEATING_CONDITION_DISCONNECTION_ERROR = 0x6200,
            APCI_TEMP_OVERHEATING_PROTECTION_CIRCUIT_ERROR = 0x6300,
            NEB_GAS_PRESS_SENSOR_ERROR = 0x7000,
            NEB_GAS_CTRL_ERROR = 0x7100,
            NEB_GAS_EMPTY_ERROR = 0x7200,
            DRY_GAS_PRESS_SENSOR_ERROR = 0x7300,
            DRY_GAS_CTRL_ERROR = 0x7400,
            DRY_GAS_EMPTY_ERROR = 0x7500,
            HEAT_GAS_PRESS_SENSOR_ERROR = 0x7600,
            HEAT_GAS_CTRL_ERROR = 0x7700,
            /// <summary>
            /// The heating gas group skips 0x7800, so this code is 0x7900 rather than the step
            /// after 0x7700.
            /// </summary>
            HEAT_GAS_EMPTY_ERROR = 0x7900,
            ERROR_INPUT_ERROR = 0x8000,
            FCV_ERROR_INPUT_ERROR = 0x8100,
            LEAK_ERROR = 0x8200,
            LEAK_SENSOR_HEAT_GENERATION_SIDE_DISCONNECTION_ERROR = 0x8300,
            LEAK_SENSOR_HEAT_GENERATION_SIDE_SHORT_ERROR = 0x8400,
            LEAK_SENSOR_ROOM_TEMP_SIDE_DISCONNECTION_ERROR = 0x8500,
            LEAK_SENSOR_ROOM_TEMP_SIDE_SHORT_ERROR = 0x8600,
            INST_BACK_FAN1_ROTATION_ERROR = 0x8700,
            INST_BACK_FAN2_ROTATION_ERROR = 0x8800,
            RF_COIL_FAN_ROTATION_ERROR = 0x8900,
            /// <summary>
            /// After 0x9100, the next value is 0x9400, so 0x9200 and 0x9300 match no member.
            /// </summary>
            ROOMTEMP_SENSOR_DISCONNECTION_ERROR = 0x9000,
            ROOMTEM_SENSOR_SHORT_ERROR = 0x9100,
            GASCON_BOARD_OVERHEAT_ERROR = 0x9400,
            IF_HV_PROBE_BOARD_OVERHEAT_ERROR = 0x9500,
            IF_HV_NEEDLE_BOARD_OVERHEAT_ERROR = 0x9600,
            QARF_BOARD_OVERHEAT_ERROR = 0x9700,
            QPRF_BOARD_OVERHEAT_ERROR = 0x9800,
            SIG_HV_BOARD_OVERHEAT_ERROR = 0x9900,
            IG_BOARD_OVERHEAT_ERROR = 0x9A00,
            GASCON_TEMPSENSOR_DISCONNECTION_ERROR = 0xA000,
            IF_HV_PROVE_TEMPSENSOR_DISCONNECTION_ERROR = 0xA100,
            IF_HV_NEEDLE_TEMPSENSOR_DISCONNECTION_ERROR = 0xA200,
            QAMP_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0xA300,
            QPRF_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0xA400,
            SIG_HV_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0xA500,
            IG_BOARD_TEMPSENSOR_DISCONNECTION_ERROR = 0xA600,
            GASCON_TEMPSENSOR_SHORT_ERROR = 0xA700,
            IF_HV_PROVE_TEMPSENSOR_SHORT_ERROR = 0xA800,
            IF_HV_NEEDLE_TEMPSENSOR_SHORT_ERROR = 0xA900,
            QAMP_BOARD_TEMPSENSOR_SHORT_ERROR = 0xAA00,
            QPRF_BOARD_TEMPSENSOR_SHORT_ERROR = 0xAB00,
            SIG_HV_BOARD_TEMPSENSOR_SHORT_ERROR = 0xAC00,
            IG_BOARD_TEMPSENSOR_SHORT_ERROR = 0xAD00,
            EEPROM_LOAD_MAIN_ERROR = 0xB000,
            EEPROM_LOAD_GASCON_ERROR = 0xB100,
            EEPROM_LOAD_PROBE_ERROR = 0xB200,
            EEPROM_LOAD_NEEDLE_ERROR = 0xB300,
            EEPROM_LOAD_QARF_ERROR = 0xB400,
            EEPROM_LOAD_QPRF_ERROR = 0xB500,
            EEPROM_LOAD_SIGHV_ERROR = 0xB600,
            EEPROM_LOAD_IG_ERROR = 0xB700,
            /// <summary>
            /// This member comes last in the list, but its value 0x0800 lies between 0x0400 and
            /// 0x1000.
            /// </summary>
            TMP_CONNECTION_ERROR = 0x0800,
            /// <summary>
            /// Zero is the enum default, so an unset FirmwareError field or a cast of 0u yields
            /// this member.
            /// </summary>
            FIRMWARE_UNDEFINITION_ERROR = 0x0000,
        }
    }
}
