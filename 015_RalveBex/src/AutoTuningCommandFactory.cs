/*
 * Builds the ordered list of tuning commands for a request; all of them share one common parameter
 * object, cancellation token, gateway and logger. When anything is requested, the list starts with
 * AutoTuningCommandInitialAdjust and ends with AutoTuningParameterToFW. The sensitivity,
 * resolution and m/z calibration steps go between them in a fixed order.
 */
using RalveBex;
using RalveBex.Device;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// チューニングコマンドを生成するファクトリクラス
    /// </summary>
    internal class AutoTuningCommandFactory
    {
        /// <summary>
        /// 指定されたスイッチモード相当のチューニングを行うコマンドリストを取得する
        /// </summary>
        /// <param name="requestItem">チューニング要求</param>
        /// <param name="commonParameter">チューニングコマンドで利用する情報クラス</param>
		/// <param name="instrumentCommonFunctions">インスツルメント共通データ</param>
        /// <param name="cancelToken">キャンセル用のToken</param>
        /// <returns>実行すべきコマンドリスト</returns>
        public static List<IDeviceControlCommand> GetCommands(TuningRequestItem requestItem, AutoTuningCommonParameter commonParameter, InstrumentCommonFunctions instrumentCommonFunctions, IAutoTuningLogger logger, CancellationToken cancelToken)
        {
            var commandList = new List<IDeviceControlCommand>();

            var itemList = requestItem.GetItemList();
            // An empty request yields an empty list, which AutoTuning runs through at once and
            // reports as Success.
            if (itemList.Count == 0)
            {
                return commandList;
            }

            //初期値調整処理
            commandList.Add(new AutoTuningCommandInitialAdjust(cancelToken, requestItem, commonParameter, instrumentCommonFunctions, logger));

            //感度調整
            if (itemList.Any(x => x ==  TuningItem.Sensitivity))
            {
                // Sensitivity adds two steps: this one early and AutoTuningCommandDetHVAdjust
                // after m/z calibration.
                commandList.Add(new AutoTuningCommandSensorAdjust(cancelToken, commonParameter, instrumentCommonFunctions, logger));
            }

            //分解能調整
            if (itemList.Any(x => x == TuningItem.Resolution))
            {
                commandList.Add(new AutoTuningCommandResolutionAdjust(cancelToken, commonParameter, instrumentCommonFunctions, logger));
            }

            //質量数校正調整
            if (itemList.Any(x => x == TuningItem.MzCorrect))
            {
                commandList.Add(new AutoTuningCommandMzCalibration(cancelToken, commonParameter, instrumentCommonFunctions, logger));
            }

            //検出器印加電圧調整
            if (itemList.Any(x => x == TuningItem.Sensitivity))
            {
                // Runs after the other adjustments, so it starts from the parameters they left in
                // the shared object.
                commandList.Add(new AutoTuningCommandDetHVAdjust(cancelToken, commonParameter, instrumentCommonFunctions, logger));
            }

            //チューニングパラメータの値を機器の値に同期
            commandList.Add(new AutoTuningParameterToFW(cancelToken, requestItem, commonParameter, instrumentCommonFunctions, logger));

            return commandList;
        }
    }
}
