/*
 * Prepares the instrument for a mass check: it resets tuning parameters and the voltage table,
 * waits for vacuum outside demo mode, then sends the vacuum and baking conditions, throwing
 * through the base checks on any failed step.
 */
using RalveBex.Device;

namespace RalveBex
{
    internal class SystemCheckCommandActivate : SystemCheckCommandBase, ISystemCheckCommand
    {
        public SystemCheckCommandActivate(SystemCheckCommandProperties prop) : base(prop)
        {
            
        }

        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // GetConditionToInstrumentメソッドに渡す引数として
            // 測定条件を一時格納する変数
            bool isBaking = false;
            float bakeTemperature_C = 0;

            CheckError(Prop.Inst.InitializeTuningParameter(false));

            if(Prop.Inst.IsDemo != true)
            {
                CheckError(Prop.Inst.WaitVacuumReady(Prop.CancelToken));
                // Checked right after the vacuum wait so a cancellation during that wait stops
                // before the voltage table is touched.
                CheckAbort();
            }
            
            CheckError(Prop.Inst.InitializeVoltageTable(false).Item1);

            // The temperature check takes precedence and sets baking to 450; otherwise any scan
            // test sets 100, and with neither, baking stays off at 0.
            if (Prop.Condition.IsTemperatureController)
            {
                // ベーキングをON
                isBaking = true;
                // ベーキング温度をセット
                // 温度ランクはハイに固定される
                bakeTemperature_C = 450;
            }
            else if (Prop.Condition.IsMassAxisMisalignment ||
                     Prop.Condition.IsResolution ||
                     Prop.Condition.IsStrength)
            {   // スキャンテストが行われる場合はベーキングをON
                isBaking = true;
                // ベーキング温度をセット
                // 温度ランクはローに固定される
                bakeTemperature_C = 100;
            }

            CheckError(Prop.Inst.SetConditionToInstrument(Prop.Condition.IsVacuumController, isBaking, bakeTemperature_C));

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        public uint GetEstimatedTime()
        {
            return 2 * 1000u;
        }
    }
}
