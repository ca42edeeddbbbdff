/*
 * Builds the ordered command list for one system check from the condition flags. A tuning-result
 * snapshot always comes first and last, around optional consumables, activation, vacuum and
 * temperature checks. When any scan test is selected, sample injection, interface current, a peak
 * monitor, auto tuning, a second peak monitor and injection stop follow. Every command shares the
 * same properties object, so results written by earlier commands are read by later ones.
 */
using System.Collections.Generic;

namespace RalveBex
{
    internal class SystemCheckCommandFactory
    {
        /// <summary>
        /// システムチェックの各コマンドを取得する。
        /// </summary>
        public static List<IDeviceControlCommand> GetCommands(SystemCheckCommandProperties prop)
        {
            var systemCheckCommands = new List<IDeviceControlCommand>();
            // The before-tuning snapshot also fills the after-tuning slot, which the final
            // snapshot overwrites.
            systemCheckCommands.Add(new SystemCheckCommandGetTuningResult(prop, true));
            if (prop.Condition.IsConsumables)
            {
                // 消耗品チェック
                systemCheckCommands.Add(new SystemCheckCommandConsumables(prop));
            }

            // Without the mass check flag only the two snapshots and, if chosen, the consumables
            // check run.
            if (prop.Condition.IsMsCheck)
            {   // 質量校正
                {   // アクチベート
                    systemCheckCommands.Add(new SystemCheckCommandActivate(prop));
                    // 真空待機・ベーキング
                    systemCheckCommands.Add(new SystemCheckCommandWaitStable(prop));
                    // 真空度チェック
                    if (prop.Condition.IsVacuumController)
                    {
                        systemCheckCommands.Add(new SystemCheckCommandVacuumCheck(prop));
                    }
                    // ベーキング温度チェック
                    if (prop.Condition.IsTemperatureController)
                    {
                        systemCheckCommands.Add(new SystemCheckCommandTemperatureCheck(prop));
                    }
                }

                // MS校正
                if (prop.Condition.IsMassAxisMisalignment ||
                    prop.Condition.IsResolution ||
                    prop.Condition.IsStrength)
                {
                    {   // 試薬導入
                        // Injection is started and then awaited before the current check and peak
                        // monitors rely on it.
                        systemCheckCommands.Add(new SystemCheckCommandStartSampleInjection(prop));
                        systemCheckCommands.Add(new SystemCheckCommandWaitSampleInjection(prop));
                    }
                    // インターフェース電流
                    systemCheckCommands.Add(new SystemCheckCommandInterfaceCurrentCheck(prop));
                    {
                        // チューニング前ピークモニタアクチベーション
                        systemCheckCommands.Add(new SystemCheckCommandMsCheck(prop, true));

                        {
                            // 2条件分の処理
                            // オートチューニング
                            systemCheckCommands.Add(new SystemCheckCommandAutoTuning(prop));

                            // MS校正
                            systemCheckCommands.Add(new SystemCheckCommandMsCheck(prop, false));
                        }
                    }
                    // 試薬導入終了
                    systemCheckCommands.Add(new SystemCheckCommandStopSampleInjection(prop));
                }
            }
            // Added last so it captures parameters after auto tuning has run.
            systemCheckCommands.Add(new SystemCheckCommandGetTuningResult(prop, false));
            return systemCheckCommands;
        }
    }
}
