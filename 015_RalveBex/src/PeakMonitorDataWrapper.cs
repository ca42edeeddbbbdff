/*
 * Holds one PeakMonitorDataSetWrapper per peak monitor event, in the data set's event order. Each
 * element is built by serializing its event data and passing the bytes, with the shared base level
 * and flag, through SetByteString. Clone repeats that round trip, so copies share no message with
 * the source.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

namespace RalveBex
{
    /// <summary>
    /// ピークモニタの全イベント分のデータ
    /// </summary>
    public class PeakMonitorDataWrapper
    {
        /// <summary>ピークモニタのイベント数の上限</summary>
        private const int MaxEventCount = 16;

        /// <summary>
        /// 空のデータ (イベント数の上限分、データの無いイベントを持つ)
        /// </summary>
        public PeakMonitorDataWrapper()
        {
            // Sixteen parameterless wrappers with empty lists, so HasAnyValidSpectra is false for
            // a new instance.
            Data = Enumerable.Range(0, MaxEventCount).Select(_ => new PeakMonitorDataSetWrapper()).ToList();
        }

        /// <summary>
        /// ファームウェアから受け取ったデータセット (イベント順)
        /// </summary>
        public PeakMonitorDataWrapper(PeakMonitorDataSet dataSet, float baseLevel, bool isDecchiage)
        {
            Data = dataSet.EventList.Select(x =>
            {
                var set = new PeakMonitorDataSetWrapper();
                // A missing event payload is replaced by an empty message, giving a wrapper with
                // no points.
                set.SetByteString((x.Data ?? new PeakMonitorData()).ToByteString(), baseLevel, isDecchiage);
                return set;
            }).ToList();
        }

        private PeakMonitorDataWrapper(List<PeakMonitorDataSetWrapper> data)
        {
            Data = data;
        }

        public List<PeakMonitorDataSetWrapper> Data { get; private set; }

        /// <summary>
        /// プロファイルを持つイベントが 1 つでもあるか
        /// </summary>
        public bool HasAnyValidSpectra
        {
            get { return Data.Any(x => SystemCheckResult.IsValid(x)); }
        }

        public PeakMonitorDataWrapper Clone()
        {
            // Each copy is re-parsed from its source's bytes with the same base level and flag, so
            // all derived values are recomputed rather than shared.
            return new PeakMonitorDataWrapper(Data.Select(x =>
            {
                var set = new PeakMonitorDataSetWrapper();
                set.SetByteString(x.GetByteString(), x.BaseLevelIntensity, x.IsDecchiage);
                return set;
            }).ToList());
        }
    }
}
