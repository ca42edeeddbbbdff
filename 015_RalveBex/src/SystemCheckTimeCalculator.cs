/*
 * Estimates how long a system check will take by building its command list and summing each
 * command's own estimate. The public overload builds properties from a condition and a status
 * snapshot, with a dummy logger and a default cancel token, so no command is executed. The engine
 * calls the internal overload with the list it is about to run.
 */
using System.Collections.Generic;
using System.Threading;

namespace RalveBex
{
    /// <summary>
    /// SysChk 実行に必要な時間算出クラス
    /// </summary>
    public class SystemCheckTimeCalculator
    {
        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <param name="condition">SYSTEM CHECK 条件情報</param>
        /// <param name="state">インスツルメントステータス</param>
        /// <returns>実行時間(ミリ秒)</returns>
        public static uint GetEstimatedTime(SysChkCondition condition, Device.InstrumentStatus state)
        {
            // A default token and a dummy logger are enough here because only GetEstimatedTime is
            // called on the commands.
            var cancelToken = new CancellationToken();
            var instCommFunc = new InstrumentCommonFunctions(state);
            var autoTuning = new DummyAutoTuningLogger();

            return GetEstimatedTime(SystemCheckCommandFactory.GetCommands(new SystemCheckCommandProperties(condition, instCommFunc,autoTuning, cancelToken)));
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <param name="commands">指示コマンド一覧</param>
        /// <returns>実行時間(ミリ秒)</returns>
        internal static uint GetEstimatedTime(List<IDeviceControlCommand> commands)
        {
            uint estimatedTimeMs = 0;
            foreach (var command in commands)
            {
                // Commands that do not implement ISystemCheckCommand add nothing, and an empty
                // list gives 0.
                if (command is ISystemCheckCommand)
                {
                    estimatedTimeMs += ((ISystemCheckCommand)command).GetEstimatedTime();
                }
            }
            return estimatedTimeMs;
        }
    }
}
