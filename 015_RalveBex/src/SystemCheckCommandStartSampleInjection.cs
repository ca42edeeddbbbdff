/*
 * Starts standard sample injection. It posts a start request on the device-control notify
 * property, optionally heats the heating gas heater to 100 °C and waits for it, then tells the
 * instrument to start injecting.
 */
namespace RalveBex
{
    /// <summary>
    /// 標準試料導入開始指示処理
    /// </summary>
    internal class SystemCheckCommandStartSampleInjection : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// 加熱ガスヒーターの目標温度（℃）
        /// </summary>
        public static readonly float TargetHeatingGasHeaterTemperatureC = 100.0F;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        public SystemCheckCommandStartSampleInjection(SystemCheckCommandProperties prop) : base(prop)
        {
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // 標準試料導入開始指示を行う
            Prop.DeviceControlRequestNotifyStatus.Value = SysChkDeviceControlRequestNotify.StartStandardSampleInjection;
            // Heating and waiting happen only when the condition enables the temperature
            // controller. CheckAbort then runs before injection starts.
            if (Prop.Condition.IsTemperatureController)
            {
                // 温度チェック設定あり場合、加熱ガス加熱指示実行
                CheckError(Prop.Inst.HeatingGasHeaterSetAndWaitReady(Prop.CancelToken, TargetHeatingGasHeaterTemperatureC));

                CheckAbort();
            }

            CheckError(Prop.Inst.StartStandardSampleInjection());

            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            // 機器ステータスを取得して最新化
            Prop.Inst.GetInstrumentStatus();

            // The estimate depends only on the temperature-controller flag: 20 minutes when
            // Execute will heat, and 0.5 s otherwise.
            if (Prop.Condition.IsTemperatureController)
            {
                return 1200000; // 20分
            }
            return 500; // 0.5秒
        }
    }
}
