/*
 * Holds the tuning parameter and the positive and negative voltage tables shared by the
 * auto-tuning steps. Each getter returns the result of Clone on the held object, and each setter
 * keeps the result of Clone on its argument. A caller therefore edits what it received and must
 * call the matching setter before the held value changes, the get, edit, set order that
 * AutoTuningCommandSensorAdjust follows.
 */
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 自動チューニングで使用するパラメーター
    /// </summary>
    class AutoTuningCommonParameter
    {
        /// <summary>
        /// チューニングパラメータを保持する変数
        /// </summary>
        protected TuningParameter_CoMS _tuningParam = new TuningParameter_CoMS();
        /// <summary>
        /// 電圧テーブルを保持する変数
        /// </summary>
        protected VoltageTableSetList _voltageTableSetList = new VoltageTableSetList();

        /// <summary>
        /// 共通チューニング値を取得する
        /// </summary>
        /// <returns>共通チューニング値</returns>
        public TuningParameter_CoMS GetCommonTuningParameter()
        {
            return _tuningParam.Clone();
        }

        /// <summary>
        /// 共通チューニング値を設定する
        /// </summary>
        /// <param name="tuningParam">共通チューニング値</param>
        public void SetCommonTuningParameter(TuningParameter_CoMS tuningParam)
        {
            _tuningParam = tuningParam.Clone();
        }

        /// <summary>
        /// 共通電圧テーブルを取得する
        /// </summary>
        /// <param name="isPositive">ネガティブモードならfalseを設定</param>
        /// <returns>共通電圧テーブル</returns>
        public VoltageTable GetCommonVoltageTable(bool isPositive)
        {
            // Any value other than true selects TableNegative; only these two polarities exist
            // here.
            if (isPositive)
            {
                return _voltageTableSetList.TablePositive.Clone();
            }
            else
            {
                return _voltageTableSetList.TableNegative.Clone();
            }
        }

        /// <summary>
        /// 共通電圧テーブルを設定する
        /// </summary>
        /// <param name="isPositive">ネガティブモードならfalseを設定</param>
        /// <param name="voltageTable">共通電圧テーブル</param>
        public void SetCommonVoltageTable(bool isPositive, VoltageTable voltageTable)
        {
            // The chosen polarity's table is replaced as a whole, and the other polarity is left
            // untouched.
            if (isPositive)
            {
                //ポジティブ情報をセットする
                _voltageTableSetList.TablePositive = voltageTable.Clone();
            }
            else
            {
                //ネガティブ情報をセットする
                _voltageTableSetList.TableNegative = voltageTable.Clone();
            }
        }
    }
}
