/*
 * Collects the auto-tuning items to run as a list with no repeats, kept in insertion order. Add
 * filters repeats, and SetAllConditions requests all three items. Because TuningItem aliases share
 * values, adding Mzcalibration after MzCorrect does nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// オートチューニングで実行するチューニング項目の一覧
    /// </summary>
    public class TuningRequestItem
    {
        /// <summary>要求された項目 (重複なし、追加順)</summary>
        public List<TuningItem> RequestItemList { get; } = new List<TuningItem>();

        /// <summary>
        /// 項目を追加する (同じ値の項目は 1 つだけ持つ)
        /// </summary>
        public void Add(TuningItem item)
        {
            if (!RequestItemList.Contains(item))
            {
                RequestItemList.Add(item);
            }
        }

        /// <summary>
        /// 全項目 (感度・分解能・質量数校正) を要求する
        /// </summary>
        public void SetAllConditions()
        {
            Add(TuningItem.Sensitivity);
            Add(TuningItem.Resolution);
            Add(TuningItem.MzCorrect);
        }

        public List<TuningItem> GetItemList()
        {
            // Returns a new list, so changes made to it do not reach RequestItemList.
            return RequestItemList.ToList();
        }
    }
}
