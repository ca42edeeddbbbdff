/*
 * Holds the client-side copy of replicated raw data and answers display queries from it.
 * SetServerToClientReplicationInfo parses a serialized byte array into a single wrapper, and each
 * getter then reads from that wrapper. The getters therefore return only what the most recent
 * parse left there. Every method locks on the wrapper instance, so a parse and a read never
 * overlap.
 */
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace
namespace RalveBex
{
    public class RealTimeRawDataClientBuffer
    {
        /// <summary>
        /// Shared state and lock object for every method; it is readonly, so the lock target never
        /// changes.
        /// </summary>
        private readonly ReplicationServerToClientRawDataWrapper _replicationServerToClientRawDataWrapper = new ReplicationServerToClientRawDataWrapper();

        public void SetServerToClientReplicationInfo(byte[] serializedReplicationData)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                _replicationServerToClientRawDataWrapper.ParseFromByteArray(serializedReplicationData);
            }
        }

        public int GetRetentionTime()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                return _replicationServerToClientRawDataWrapper.GetRetentionTime();
            }
        }

        public uint GetLatestScanNo()
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                return _replicationServerToClientRawDataWrapper.GetLatestScanNo();
            }
        }

        public CentroidSpectrum GetCentroidSpectrumDisplayData(int displayIndex)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                var dispData = _replicationServerToClientRawDataWrapper.GetCentroidSpectrumDisplayData();

                // Only two centroid displays exist: index 0 maps to the first graph and 1 to the
                // second. Any other index, negative ones included, throws
                // ArgumentOutOfRangeException.
                switch (displayIndex)
                {
                    case 0:
                        return dispData.CentroidGraph1;
                    case 1:
                        return dispData.CentroidGraph2;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }

        }

        public int GetCentroidSpectrumDisplayEventNo(int displayIndex)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                var dispData = _replicationServerToClientRawDataWrapper.GetCentroidSpectrumDisplayData();

                // Uses the same 0/1 index mapping as GetCentroidSpectrumDisplayData and returns
                // the event number shown in that graph.
                switch (displayIndex)
                {
                    case 0:
                        return dispData.EventNoGraph1;
                    case 1:
                        return dispData.EventNoGraph2;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }

        }

        public Chromatogram GetChromatogramDisplayData( int eventNo, int displayIndex)
        {
            lock (_replicationServerToClientRawDataWrapper)
            {
                // Both the event number and the display index go straight to the wrapper, so any
                // range check on them happens there, not here.
                return _replicationServerToClientRawDataWrapper.GetChromatogramDisplayData(eventNo, displayIndex);
            }
        }
    }
}
