/*
 * Holds one protobuf message of real-time data replicated from server to client and exposes typed
 * getters and setters over it. After construction or parsing the message has a non-null
 * CentroidDisplayData, so the centroid methods dereference it without a check. Chromatograms are
 * keyed by event number plus display index. The Adjust methods reshape the buffers when display
 * parameters change; the Add and Set methods then fill only entries that are displayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

// ReSharper disable once CheckNamespace
namespace RalveBex
{
    /// <summary>
    /// サーバーからクライアントへ複製するリアルタイム生データ (保持時間、最新スキャン番号、
    /// クロマトグラム表示データ、セントロイドスペクトル表示データ) を 1 つのメッセージに保持する。
    /// 排他は呼び出し側 (RealTimeRawDataServerBuffer / RealTimeRawDataClientBuffer) が行う。
    /// </summary>
    public class ReplicationServerToClientRawDataWrapper
    {
        /// <summary>
        /// Starts with an empty message so that getters work before any parse.
        /// </summary>
        private ReplicationServerToClientRawData _data = CreateEmpty();

        private static ReplicationServerToClientRawData CreateEmpty()
        {
            return new ReplicationServerToClientRawData { CentroidDisplayData = NewCentroidDisplayData(0, 0) };
        }

        private static CentroidSpectrumDisplayData NewCentroidDisplayData(int eventNoGraph1, int eventNoGraph2)
        {
            return new CentroidSpectrumDisplayData
            {
                EventNoGraph1 = eventNoGraph1,
                EventNoGraph2 = eventNoGraph2,
                CentroidGraph1 = new CentroidSpectrum(),
                CentroidGraph2 = new CentroidSpectrum(),
            };
        }

        /// <summary>
        /// Replaces the whole message. A payload without centroid data gets an empty one with
        /// events 0 and 0, so later centroid calls find an object.
        /// </summary>
        public void ParseFromByteArray(byte[] serializedData)
        {
            _data = ReplicationServerToClientRawData.Parser.ParseFrom(serializedData);
            if (_data.CentroidDisplayData == null)
            {
                _data.CentroidDisplayData = NewCentroidDisplayData(0, 0);
            }
        }

        public byte[] SerializeToByteArray()
        {
            return _data.ToByteArray();
        }

        public int GetRetentionTime()
        {
            return _data.RetentionTime;
        }

        public void SetRetentionTime(int retentionTime_ms)
        {
            _data.RetentionTime = retentionTime_ms;
        }

        public uint GetLatestScanNo()
        {
            return _data.LatestScanNo;
        }

        public void SetLatestScanNo(uint scanNo)
        {
            _data.LatestScanNo = scanNo;
        }

        #region Chromatogram
        /// <summary>
        /// 表示パラメータの変更に合わせてクロマトグラムのバッファを調整する。
        /// 引き続き表示するもの (イベント番号と表示番号が同じもの) は点を残し、
        /// 表示しなくなったものは削除し、新しいものは空で追加する。
        /// </summary>
        public void AdjustChromatoDisplayDataMemory(IList<ChromatogramDisplayParameter> oldParam, IList<ChromatogramDisplayParameter> newParam)
        {
            var newList = new List<Chromatogram>();
            foreach (var param in newParam)
            {
                // An entry keeps its points only if an equal parameter was in oldParam and a
                // chromatogram with that event and display index is buffered. For example, old
                // (1,0) and new (1,0),(2,0) keeps the points for event 1 and adds an empty entry
                // for event 2.
                var kept = oldParam.Any(x => x.Equals(param)) ? FindChromatogram(param.EventNo, param.DisplayIndex) : null;
                newList.Add(kept ?? new Chromatogram { EventNo = param.EventNo, DisplayIndex = param.DisplayIndex });
            }
            // Kept entries were collected into newList before Clear, so clearing does not lose
            // them. The list ends up in newParam order, and old entries not requested are gone.
            _data.ChromatogramList.Clear();
            _data.ChromatogramList.Add(newList);
        }

        /// <summary>
        /// 各クロマトグラムに新しい点を追加する。表示していないクロマトグラムの点は捨てる。
        /// </summary>
        public void AddChromatogramPoint(IEnumerable<ChromatogramDisplayData> chromatoDispDataList)
        {
            foreach (var dispData in chromatoDispDataList)
            {
                // Points for a pair with no buffered chromatogram are dropped silently, so
                // AdjustChromatoDisplayDataMemory must run first for new displays.
                var chromatogram = FindChromatogram(dispData.EventNo, dispData.DisplayIndex);
                if (chromatogram == null)
                {
                    continue;
                }
                // Times and intensities are appended as parallel lists in the incoming order.
                chromatogram.RetentionTimeMsecList.Add(dispData.RetentionTimeMsecList);
                chromatogram.IntensityList.Add(dispData.IntensityList);
            }
        }

        public void ResetChromatoDispData()
        {
            _data.ChromatogramList.Clear();
        }

        /// <summary>
        /// 該当するクロマトグラムが無い場合は ArgumentOutOfRangeException
        /// </summary>
        public Chromatogram GetChromatogramDisplayData(int eventNo, int displayIndex)
        {
            var chromatogram = FindChromatogram(eventNo, displayIndex);
            if (chromatogram == null)
            {
                throw new ArgumentOutOfRangeException(nameof(eventNo), $"No chromatogram for event {eventNo}, display {displayIndex}.");
            }
            return chromatogram;
        }

        /// <summary>
        /// Returns the first match, or null when no entry has both numbers.
        /// </summary>
        private Chromatogram FindChromatogram(int eventNo, int displayIndex)
        {
            return _data.ChromatogramList.FirstOrDefault(x => x.EventNo == eventNo && x.DisplayIndex == displayIndex);
        }
        #endregion

        #region CentroidSpectrum
        /// <summary>
        /// 表示するイベント番号を新しいパラメータに合わせ、イベントが変わったグラフのスペクトルを消す。
        /// </summary>
        public void AdjustCentroidSpectrumDisplayDataMemory(CentroidSpectrumDisplayParameter oldParam, CentroidSpectrumDisplayParameter newParam)
        {
            var dispData = _data.CentroidDisplayData;
            // Only a graph whose event number changed loses its spectrum; an unchanged graph keeps
            // its last data.
            if (oldParam.EventNoGraph1 != newParam.EventNoGraph1)
            {
                dispData.CentroidGraph1 = new CentroidSpectrum();
            }
            if (oldParam.EventNoGraph2 != newParam.EventNoGraph2)
            {
                dispData.CentroidGraph2 = new CentroidSpectrum();
            }
            dispData.EventNoGraph1 = newParam.EventNoGraph1;
            dispData.EventNoGraph2 = newParam.EventNoGraph2;
        }

        /// <summary>
        /// 最新のスペクトルを保持する。各グラフは表示中のイベント番号と同じイベントのスペクトルだけを受け取る。
        /// </summary>
        public void SetLatestCentroidSpectra(CentroidSpectrumDisplayData centroidSpectrumList)
        {
            var dispData = _data.CentroidDisplayData;
            foreach (var (eventNo, spectrum) in new[] {
                (centroidSpectrumList.EventNoGraph1, centroidSpectrumList.CentroidGraph1),
                (centroidSpectrumList.EventNoGraph2, centroidSpectrumList.CentroidGraph2) })
            {
                // A null spectrum skips only its own pair.
                if (spectrum == null)
                {
                    continue;
                }
                // Matching is by event, not by graph position. With displayed events (3,5), an
                // incoming (5,X),(3,Y) puts X in graph 2 and Y in graph 1. Clone keeps the stored
                // copy apart from the caller's message.
                if (eventNo == dispData.EventNoGraph1)
                {
                    dispData.CentroidGraph1 = spectrum.Clone();
                }
                if (eventNo == dispData.EventNoGraph2)
                {
                    dispData.CentroidGraph2 = spectrum.Clone();
                }
            }
        }

        /// <summary>
        /// Clears both spectra but leaves the displayed event numbers as they were.
        /// </summary>
        public void ResetSpectrumList()
        {
            _data.CentroidDisplayData.CentroidGraph1 = new CentroidSpectrum();
            _data.CentroidDisplayData.CentroidGraph2 = new CentroidSpectrum();
        }

        /// <summary>
        /// Returns the stored object itself, so changes made by the caller alter the replicated
        /// data.
        /// </summary>
        public CentroidSpectrumDisplayData GetCentroidSpectrumDisplayData()
        {
            return _data.CentroidDisplayData;
        }
        #endregion
    }
}
