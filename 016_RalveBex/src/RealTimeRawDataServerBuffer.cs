/*
 * Accumulates display parameters, chromatogram points, centroid spectra, retention time and the
 * latest scan number in one wrapper, and serializes it on request through
 * GetServerToClientReplicationInfo. The wrapper is both the data store and the lock object, so the
 * setters and the serializer don't interleave. Display parameters are kept beside it. The
 * wrapper's memory is adjusted only when new parameters differ from the stored ones, and the old
 * ones are passed in first. A separate dictionary of event end times is filled from an acquisition
 * method and trimmed as retention time advances; those two methods don't take the lock.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

// ReSharper disable once CheckNamespace
namespace RalveBex
{
    public class RealTimeRawDataServerBuffer
    {
        /// <summary>
        /// Maps event number to end time in milliseconds; an entry drops out once the retention
        /// time reaches its end time.
        /// </summary>
        private readonly Dictionary<int, int> _eventEndTimeList = new Dictionary<int, int>();
        private readonly ReplicationServerToClientRawDataWrapper _replicationServerToClientRawDataWrapper = new ReplicationServerToClientRawDataWrapper();
        private CentroidSpectrumDisplayParameter _centroidDisplayParameter = new CentroidSpectrumDisplayParameter();
        private List<ChromatogramDisplayParameter> _chromatogramDisplayParameter = new List<ChromatogramDisplayParameter>();

        /// <summary>
        /// Returns a copy of the list taken under the lock, so callers can read it outside the lock
        /// while ResetChromatogramBuffer runs.
        /// </summary>
        public IEnumerable<ChromatogramDisplayParameter> GetChromatogramDisplayParameter()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                return _chromatogramDisplayParameter.ToList();
            }
        }

        public CentroidSpectrumDisplayParameter GetCentroidSpectrumDisplayParameter()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                return _centroidDisplayParameter;
            }
        }

        public void SetChromatogramDisplayParameter(IList<ChromatogramDisplayParameter> newDispParam)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                // Each parameter is compared by its serialized protobuf bytes, so SequenceEqual is
                // false when the counts differ or when any element's content or position differs.
                var oldParam = _chromatogramDisplayParameter.Select(x => x.ToByteString());
                var newParam = newDispParam.Select(x => x.ToByteString());

                if (!oldParam.SequenceEqual(newParam))
                {   // 旧クロマトデータと新クロマトデータの個数が違う場合はバッファを調整する
                    // The old list must reach the wrapper before it is replaced, so the wrapper is
                    // given both the old and the new set.
                    _replicationServerToClientRawDataWrapper.AdjustChromatoDisplayDataMemory(_chromatogramDisplayParameter, newDispParam);
                    // Stores a new list, so later changes to the caller's list don't alter it; the
                    // parameter objects themselves are shared with the caller.
                    _chromatogramDisplayParameter = newDispParam.ToList();
                }
            }
        }

        public void SetChromatogramDisplayData(IEnumerable<ChromatogramDisplayData> chromatoDispDataList)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.AddChromatogramPoint(chromatoDispDataList);
            }
        }

        public void ResetChromatogramBuffer()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.ResetChromatoDispData();
                _chromatogramDisplayParameter.Clear();
            }

        }

        public void SetCentroidSpectrumDisplayParameter(CentroidSpectrumDisplayParameter newDispParam)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                // ByteString equality compares content, so this is a value comparison of the two
                // serialized parameters.
                if (_centroidDisplayParameter.ToByteString() != newDispParam.ToByteString())
                {
                    _replicationServerToClientRawDataWrapper.AdjustCentroidSpectrumDisplayDataMemory(_centroidDisplayParameter, newDispParam);

                    // Clone stores a deep copy, so the caller can keep changing newDispParam
                    // without affecting the next comparison.
                    _centroidDisplayParameter = newDispParam.Clone();
                }
            }

        }

        public void SetCentroidSpectrumDisplayData(CentroidSpectrumDisplayData centroidSpectrumList)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.SetLatestCentroidSpectra(centroidSpectrumList);
            }
        }

        public void ResetCentroidSpectrumDisplayData()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.ResetSpectrumList();
            }

        }

        public void SetAcquisitionEndTime(AcquisitionMethod method)
        {
            _eventEndTimeList.Clear();

            foreach (var evt in method.EventList.Events)
            {
                // Add throws if two events share an EventNo; the end time is cast to int.
                _eventEndTimeList.Add(evt.EventNo, (int)evt.EndTimeMsec);
            }

        }

        public void SetRetentionTime(int retentionTime_ms)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.SetRetentionTime(retentionTime_ms);
            }

        }

        public void SetLatestScanNo(uint scanNo)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.SetLatestScanNo(scanNo);
            }

        }

        public byte[] GetServerToClientReplicationInfo()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                return _replicationServerToClientRawDataWrapper.SerializeToByteArray();
            }
        }

        public void Complete()
        {
            UpdateCurrentCompleteEvent(true, 0);
        }

        public void UpdateCurrentCompleteEvent(bool isCompleteAnalysis, int retentionTime)
        {
            if (isCompleteAnalysis)
            {
                _eventEndTimeList.Clear();
                return;
            }

            // Enumerates a snapshot, so entries can be removed from the dictionary inside the
            // loop.
            var endTimeList = _eventEndTimeList.ToList().GetEnumerator();

            while (endTimeList.MoveNext())
            {

                var eventNo = System.Convert.ToInt32(endTimeList.Current.Key);
                var endTime = System.Convert.ToInt32(endTimeList.Current.Value);

                // An event is kept while its end time is later than the retention time. For end
                // times {1: 5000, 2: 12000} and retentionTime 6000, event 1 is removed and event 2
                // stays.
                if (endTime > retentionTime)
                    continue;

                _eventEndTimeList.Remove(eventNo);
            }
        }
    }
}
