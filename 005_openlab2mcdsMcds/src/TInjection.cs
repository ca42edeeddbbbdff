/*
 * Serializes one injection into an open MCDS stream: its index and name, an empty data block,
 * merged sample and injection metadata, a channel count, then each channel in a fixed order.
 * GetChannelCount must count exactly what Process later writes, so both follow the same sources.
 * These are chromatograms, instrument traces, then either raw UV channels found on disk or UV-Vis
 * spectra matrices, then raw MS channels. Raw data is looked for in a folder named after the
 * injection under the sample's location.
 */
namespace openlab2mcds.Mcds
{
    using Agilent.OpenLab.DataAnalysis.Api;
    using System.Collections.Generic;
    using System.IO;

    internal class TInjection
    {
        internal static void Process(IInjection aInjection, int aIdx, string aLocation, List<TMetadata> aSampleMetadata, BinaryWriter aWriter)
        {
            string injectionName = aInjection.Name;
            bool hasMSRaw = false;
            bool hasUVraw = false;

            aWriter.Write(aIdx);
            TBase.WriteString(injectionName, aWriter);
            TLogger.Debug($"Injection {aIdx} ({injectionName})");

            TDataBlock block = new TDataBlock();

            // Opens and closes a data block with nothing stored in it, keeping its slot in the
            // layout.
            block.StartStore(aWriter);
            block.EndStore(aWriter);

            WriteMetadata(aInjection, aSampleMetadata, aWriter);

            // Folder where raw UV and MS channel data is looked up for this injection.
            string injectionLocation = Path.Combine(aLocation, aInjection.Name);
            int channels = GetChannelCount(aInjection, injectionLocation, ref hasMSRaw, ref hasUVraw);

            aWriter.Write(channels);

            // With no channels, the closing channel block below is not written either.
            if (channels == 0)
            {
                TLogger.Warn("Detected an injection with no channels");
            }
            else
            {
                TDataBlock channelBlock;
                // Holds the last number used and is incremented before each channel, e.g. 2
                // chromatograms, 1 trace and 1 UV-Vis matrix are numbered 1, 2, 3 and 4.
                int channelNumber = 0;
                TTiming clock = new TTiming("Get Chromatograms");
                var chroms = aInjection.GetChromatograms();
                clock.StopAndLog();

                foreach (var chrom in chroms)
                {
                    TLogger.Info($"Channel {++channelNumber} (chromatogram) of {channels}");
                    TTiming clock2 = new TTiming("Chromatogram process", false);
                    TChromatogram.Process(chrom, channelNumber, aWriter);
                    clock2.StopAndLog();
                }

                foreach (IInstrumentTrace trace in aInjection.GetInstrumentTraces())
                {
                    TLogger.Info($"Channel {++channelNumber} (instrument trace) of {channels}");
                    TTiming clock2 = new TTiming("Instrument trace process", false);
                    TTrace.Process(trace, channelNumber, aWriter);
                    clock2.StopAndLog();
                }

                // Raw UV channels replace the spectra matrices entirely, matching the choice made
                // in GetChannelCount.
                if (hasUVraw)
                {
                    T2DChannelUVRaw.Process(channelNumber, channels, injectionLocation, aWriter);
                    // The counter is passed by value, so it is advanced here by the raw UV channel
                    // count, letting the MS channels number on from it.
                    channelNumber += T2DChannelUVRaw.GetUVChannelsCount(injectionLocation);
                }
                else
                {
                    foreach (ISpectraMatrix matrix in aInjection.GetSpectraMatrices())
                    {
                        if (matrix.Detector.Type == DetectorType.UvVis)
                        {
                            TLogger.Info($"Channel {++channelNumber} (Dad) of {channels}");
                            T2DChannelUV.Process(channelNumber, matrix, aWriter);
                        }
                    }
                }

                if (hasMSRaw)
                    T2DChannelMSRaw.Process(channelNumber, channels, injectionLocation, aWriter);

                channelBlock = new TDataBlock();
                channelBlock.StartStore(aWriter);
                channelBlock.EndStore(aWriter);
            }
        }

        /// <summary>
        /// Sums chromatograms, traces, raw UV channels (or else UV-Vis matrices) and raw MS
        /// channels, and sets both flags so Process reads the same sources. Example: 2
        /// chromatograms, 1 trace, no raw UV, one UV-Vis and one other matrix, and 3 raw MS
        /// channels give 2+1+1+3 = 7.
        /// </summary>
        internal static int GetChannelCount(IInjection aInjection, string aInjectionPath, ref bool hasMS, ref bool hasUVraw)
        {
            int retVal = aInjection.GetChromatograms().Count + aInjection.GetInstrumentTraces().Count;
            int uvRawCount;
            int msRawCount;

            uvRawCount = T2DChannelUVRaw.GetUVChannelsCount(aInjectionPath);
            if (uvRawCount > 0)
            {
                retVal += uvRawCount;
                hasUVraw = true;
            }
            else
            {
                hasUVraw = false;
                foreach (ISpectraMatrix matrix in aInjection.GetSpectraMatrices())
                {
                    if (matrix.Detector.Type == DetectorType.UvVis)
                    {
                        retVal++;
                    }
                }
            }
            msRawCount = T2DChannelMSRaw.GetMSChannelsCount(aInjectionPath);
            hasMS = (msRawCount > 0);
            retVal += msRawCount;

            return retVal;
        }

        /// <summary>
        /// Copies the sample's entries into a new list, so the injection keys added here do not
        /// pile up in the sample list, which is reused for every injection of that sample.
        /// </summary>
        private static void WriteMetadata(IInjection aInjection, List<TMetadata> aSampleMetadata, BinaryWriter aWriter)
        {
            List<TMetadata> metadataList = new List<TMetadata>();

            foreach (var metadata in aSampleMetadata)
                metadataList.Add(metadata);

            // The null-conditional makes the whole value null, the ToString call included, when
            // there is no acquisition record.
            TBase.AddMetadata(
                ref metadataList, "Acquisition.Timestamp", aInjection.Acquisition?.Timestamp.ToString());
            TBase.AddMetadata(
                ref metadataList, "Acquisition.Username", aInjection.Acquisition?.Username);

            // Volume and method entries are added only when the injection provides them.
            if (aInjection.TryGetVolume(out IInjectionVolume volume))
            {
                TBase.AddMetadata(
                    ref metadataList, "Volume.Value", volume.Value);
            }

            if (aInjection.TryGetAcquisitionMethod(out IAcquisitionMethod method))
            {
                TBase.AddMetadata(
                    ref metadataList, "AcquisitionMethod.Name", method.Name);
                TBase.AddMetadata(
                    ref metadataList, "AcquisitionMethod.LastModification.Timestamp", method.LastModification?.Timestamp.ToString());
                TBase.AddMetadata(
                    ref metadataList, "AcquisitionMethod.LastModification.Username", method.LastModification?.Username);
            }

            TBase.WriteMetadata(ref metadataList, aWriter);
            metadataList.Clear();
        }
    }
}
