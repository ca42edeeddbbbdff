/*
 * Stores a fresh instrument status snapshot in the measured results for the interface current
 * check and reports success, estimating 500 ms for the step.
 */
using System.Reactive;

namespace RalveBex
{
    internal class SystemCheckCommandInterfaceCurrentCheck : SystemCheckCommandBase, ISystemCheckCommand
    {
        public SystemCheckCommandInterfaceCurrentCheck(SystemCheckCommandProperties prop) : base(prop)
        {
            
        }

        public ErrorCodeDefinition.ErrorCode Execute()
        {
            Prop.Result.Measured.InstStsForIfCurrentCheck = Prop.Inst.GetInstrumentStatus();

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public uint GetEstimatedTime()
        {
            return 500u;
        }
    }
}
