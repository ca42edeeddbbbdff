/*
 * Waits for the instrument to become ready, and includes temperature readiness when the
 * temperature controller or any mass-spectrum check is enabled. The time estimate reads the
 * current heating-gas and DL heater temperatures.
 */
using System;
using Reactive.Bindings;

namespace RalveBex
{
    /// <summary>
    /// 安定化完了待ち処理
    /// </summary>
    internal class SystemCheckCommandWaitStable : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandWaitStable(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // temp is true when the temperature controller or any of the mass-axis, resolution or
            // strength checks is enabled. The vacuum flag is passed through unchanged.
            bool temp = false;
            // On a demo instrument nothing is waited for.
            if (!Prop.Inst.IsDemo)
            {
                if (Prop.Condition.IsTemperatureController)
                {
                    temp = true;
                }
                else if (Prop.Condition.IsMassAxisMisalignment
                    || Prop.Condition.IsResolution
                    || Prop.Condition.IsStrength)
                {
                    temp = true;
                }
                CheckError(Prop.Inst.WaitInstrumentReady(Prop.CancelToken, Prop.Condition.IsVacuumController, temp));
                CheckAbort();
            }
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            // The expected heating-gas target follows Execute's conditions: 450 °C with the
            // temperature controller, otherwise 100 °C when any MS check is on.
            bool temp = false;
            float tempC = 0F;
            if (Prop.Condition.IsTemperatureController)
            {
                temp = true;
                tempC = 450.0F;
            }
            else if (Prop.Condition.IsMassAxisMisalignment
                || Prop.Condition.IsResolution
                || Prop.Condition.IsStrength)
            {
                temp = true;
                tempC = 100.0F;
            }

            // 機器ステータスを取得して最新化
            var inSts = Prop.Inst.GetInstrumentStatus();
            if (temp)
            {
                // If the heating gas is not already set to that target, or is not in
                // ControlSetting state, a fixed 20 minutes is assumed.
                if (tempC != inSts.HeatingGasTemperature.TargetTemperatureC
                    || ControlStatus.ControlSetting != inSts.HeatingGasTemperature.Status)
                {
                    return 20 * 60 * 1000; // 20分
                }
            }

            // Otherwise the estimate is 600 ms per degree between the DL heater target and its
            // current reading. A 5 °C gap gives 3000 ms, and no gap gives 0.
            return (uint)(Math.Abs(InstrumentCommonFunctions.TargetDlHeaterTemperatureC - inSts.DLTemperature.MonitorTemperatureC) * 10 * 60);
        }
    }
}
