/*
 * Compares accumulated operating times in an instrument status snapshot with configured limits. It
 * returns one error code for each of four components that exceeds its limit: rotary pump, rotary
 * pump oil, turbo-molecular pump and detector. Each limit is multiplied by 60 before the
 * comparison, and codes appear in that check order.
 */
using RalveBex.Device;
using RalveBex.Debugger;
using System.Collections.Generic;

namespace RalveBex
{
    public class RunningTimeExcessChecker
    {
        public static List<ErrorCodeDefinition.ErrorCode> CheckRunningTimeExcess(InstrumentStatus instStatus, ConfigInformation configInfo)
        {
            if (configInfo == null)
            {
                DebugLog.OutputError("ConfigFile is null!");
            }

            // Comparisons are strict: a limit of 100 becomes 6000, so a measured 6000 adds nothing
            // and 6001 adds the code.
            var retlist = new List<ErrorCodeDefinition.ErrorCode>();

            //Rotary pump         
            if ((configInfo.SystemCheckInformation.RotaryPumpUsedTime * 60) < instStatus.Vacuum.RotaryPump.OperationTimeMin)
            {
                DebugLog.OutputInfo("RotaryPomp Operation Time is over");
                retlist.Add(ErrorCodeDefinition.ErrorCode.ROTARY_PUMP_TIMEOVER_ERROR);
            }

            //Rotary pump Oil
            if ((configInfo.SystemCheckInformation.RotaryPumpOilUsedTime * 60) < instStatus.Vacuum.RotaryPump.OilOperationTimeMin)
            {
                DebugLog.OutputInfo("RotaryPompOil Operation Time is over");
                retlist.Add(ErrorCodeDefinition.ErrorCode.ROTARY_PUMP_OIL_TIMEOVER_ERROR);
            }

            //Turbo Pump
            if ((configInfo.SystemCheckInformation.TurboPumpUsedTime * 60) < instStatus.Vacuum.TurboMolecularPump.OperationTimeMin)
            {
                DebugLog.OutputInfo("TurboMolecularPump Operation Time is over");
                retlist.Add(ErrorCodeDefinition.ErrorCode.TURBO_MOLECULAR_PUMP_TIMEOVER_ERROR);
            }

            //Detecter
            if ((configInfo.SystemCheckInformation.DetectorUsedTime * 60) < instStatus.DetectorHV.EMOperationTime)
            {
                DebugLog.OutputInfo("Detecter Operation Time is over");
                retlist.Add(ErrorCodeDefinition.ErrorCode.DETECTOR_TIMEOVER_ERROR);
            }

            // An empty list means every measured time is within its scaled limit.
            return retlist;
        }
    }
}
