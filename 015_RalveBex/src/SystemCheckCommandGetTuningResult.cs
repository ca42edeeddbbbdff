/*
 * Reads the tuning parameters and the positive and negative acquisition voltage tables into one
 * result, stopping with an exception on the first failed read so nothing partial is stored.
 */
using RalveBex.Device;

namespace RalveBex
{
    internal class SystemCheckCommandGetTuningResult : SystemCheckCommandBase, ISystemCheckCommand
    {
        private bool _isBeforeTuning { get; set; }

        public SystemCheckCommandGetTuningResult(SystemCheckCommandProperties prop, bool isBeforeTuning) : base(prop)
        {
            _isBeforeTuning = isBeforeTuning;
        }

        public ErrorCodeDefinition.ErrorCode Execute()
        {
            var result = new SystemCheckTuningResult();

            var parameterResult = Prop.Inst.GetTuningParameter();
            CheckError(parameterResult.Item1);
            result.TuningParameter = parameterResult.Item2;

            var positiveResult = Prop.Inst.GetAcquisitionVoltageTable(true);
            CheckError(positiveResult.Item1);
            result.VoltageTablePositive = positiveResult.Item2;

            var negativeResult = Prop.Inst.GetAcquisitionVoltageTable(false);
            CheckError(negativeResult.Item1);
            result.VoltageTableNegative = negativeResult.Item2;

            // The before-tuning run writes the same object to both slots, so the after-tuning slot
            // holds a result even if the step after tuning never runs; the later run replaces only
            // that slot.
            if(_isBeforeTuning)
            {
                Prop.Result.Measured.TuneResultBeforeTuning = result;
                Prop.Result.Measured.TuneResultAfterTuning = result;
            }
            else
            {
                Prop.Result.Measured.TuneResultAfterTuning = result;
            }

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public uint GetEstimatedTime()
        {
            return 500u;
        }
    }
}
