/*
 * Stores a fresh instrument status snapshot in the measured results for the consumables check and
 * reports success, estimating 500 ms for the step.
 */
namespace RalveBex
{
    internal class SystemCheckCommandConsumables : SystemCheckCommandBase, ISystemCheckCommand
    {
        public SystemCheckCommandConsumables(SystemCheckCommandProperties prop) : base(prop)
        {
            
        }

        public ErrorCodeDefinition.ErrorCode Execute()
        {
            Prop.Result.Measured.InstStsForConsumablesCheck = Prop.Inst.GetInstrumentStatus();

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public uint GetEstimatedTime()
        {
            return 500u;
        }
    }
}
