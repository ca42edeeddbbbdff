/*
 * Converts the MS signals of one injection raw file into channel records of the exchange stream.
 * GetMSChannelsCount and Process each open the file with their own RawDataReader and walk
 * reader.Signals in order, keeping only signals whose DetectorType is MS. Process numbers its
 * records from aChannelIdx + 1, writes each record header and signal metadata here, and hands the
 * spectra to T2DChannelUV.WriteSpectra, so MS and UV spectra share one layout. On any exception
 * Process logs the message, appends one placeholder record and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;
using Agilent.OpenLab.RawData;


namespace openlab2mcds.Mcds
{
    /// <summary>
    /// Writes the MS detector channels of one injection file into the exchange stream: per
    /// signal the channel record of T2DChannelUVRaw, each spectrum m/z against intensity.
    /// </summary>
    internal class T2DChannelMSRaw
    {
        // ---------------------------------------------
        internal static int GetMSChannelsCount( string aInjectionPath )
        {
            int result = 0;

            try
            {
                using( FileStream stream = File.OpenRead( aInjectionPath ) )
                {
                    using( RawDataReader reader = new RawDataReader( stream ) )
                    {
                        foreach( SignalMetadata signal in reader.Signals )
                        {
                            if( signal.DetectorType == SpectraDetectorType.MS )
                                result++;
                        }
                    }
                }
            } catch( Exception ex )
            {
                // A file that cannot be opened or read is logged and reported as zero MS channels,
                // the same result as a file that has none.
                TLogger.Error( ex.Message );
                result = 0;
            }

            return result;
        }

        // ---------------------------------------------
        /// <summary>
        /// aChannelIdx is the number of the last channel already written; each MS channel takes
        /// the next.
        /// </summary>
        internal static bool Process( int           aChannelIdx, 
                                      int           aChannelCount, 
                                      string        aInjectionPath, 
                                      BinaryWriter  aWriter )
        {
            // aChannelIdx is an int passed by value, so the increments below stay local and the
            // caller does not see how many channels were written.
            try
            {
                using( FileStream stream = File.OpenRead( aInjectionPath ) )
                {
                    using( RawDataReader reader = new RawDataReader( stream ) )
                    {
                        foreach( SignalMetadata signalMetadata in reader.Signals )
                        {
                            if( signalMetadata.DetectorType != SpectraDetectorType.MS )
                                continue;

                            // The pre-increment makes the first MS channel aChannelIdx + 1. For
                            // example, entering with 3 and two MS signals writes records 4 and 5,
                            // and the first log line reads "Channel 4 (MS) of N".
                            TLogger.Info( String.Format( "Channel {0} (MS) of {1}", ++aChannelIdx, aChannelCount ) );
                            aWriter.Write( aChannelIdx );
                            TBase.WriteString( signalMetadata.ChannelName, aWriter );
                            // StartStore followed at once by EndStore writes an int32 0, an empty
                            // block that keeps the record layout shared with the UV channels.
                            TDataBlock TheChannel = new TDataBlock();
                            TheChannel.StartStore( aWriter );
                            TheChannel.EndStore( aWriter );
                            aWriter.Write( (char) 4 ); // Channel Start of Text

                            WriteMetadata( signalMetadata, aWriter );

                            // Spectra are read per signal by TraceId. WriteSpectra writes the
                            // spectrum count followed by every spectrum.
                            T2DChannelUV.WriteSpectra( reader.ReadSpectraData( signalMetadata.TraceId ), aWriter );

                            // A second empty block closes the channel record.
                            TDataBlock ChannelData = new TDataBlock();
                            ChannelData.StartStore( aWriter );
                            ChannelData.EndStore( aWriter );
                        }
                    }
                }
            } catch( Exception ex )
            {
                // aChannelIdx holds the number the loop last reached. That is the incoming value
                // if the file could not be opened, or the number of the MS channel being written
                // when the failure came.
                TLogger.Error( ex.Message );

                // As T2DChannelUVRaw: a channel named "ERROR" with empty metadata and no spectra.
                aWriter.Write( aChannelIdx );
                TBase.WriteString( "ERROR", aWriter );
                TDataBlock TheChannel = new TDataBlock();
                TheChannel.StartStore( aWriter );
                TheChannel.EndStore( aWriter );
                aWriter.Write( (char) 4 ); // Channel Start of Text
                List<TMetadata> Metadata = new List<TMetadata>();
                TBase.WriteMetadata( ref Metadata, aWriter );
                // This int32 0 sits where the spectrum count normally goes, so the placeholder
                // record carries no spectra.
                aWriter.Write( 0 );

                // Records already written for earlier MS signals of the same file remain in the
                // stream. False only reports that this file failed.
                return false;
            }

            // Also returns true when the file has no MS signal, in which case nothing is written.
            return true;
        }

        // ---------------------------------------------
        private static void WriteMetadata( SignalMetadata aSignalMetadata, BinaryWriter aWriter )
        {
            // Each call passes aSkipEmpty false, so all fifteen keys are written for every signal,
            // with a null value written as an empty string. Non-string values go through the
            // invariant culture, so a double of 1.5 is written as "1.5" whatever the machine
            // locale.
            List<TMetadata> Metadata = new List<TMetadata>();

            TBase.AddMetadata( ref Metadata, "MCDS.Type", "Signal", false );
            TBase.AddMetadata( ref Metadata, "DetectorType", aSignalMetadata.DetectorType.ToString(), false );
            TBase.AddMetadata( ref Metadata, "Description", aSignalMetadata.Description, false );
            TBase.AddMetadata( ref Metadata, "TypeOfSignal", aSignalMetadata.TypeOfSignal.ToString(), false );
            TBase.AddMetadata( ref Metadata, "DeviceNumber", aSignalMetadata.DeviceNumber, false );
            TBase.AddMetadata( ref Metadata, "DeviceName", aSignalMetadata.DeviceName, false );
            TBase.AddMetadata( ref Metadata, "StartTime", aSignalMetadata.StartTime, false );
            TBase.AddMetadata( ref Metadata, "EndTime", aSignalMetadata.EndTime, false );
            TBase.AddMetadata( ref Metadata, "Min", aSignalMetadata.Min, false );
            TBase.AddMetadata( ref Metadata, "Max", aSignalMetadata.Max, false );
            TBase.AddMetadata( ref Metadata, "Units", aSignalMetadata.Units, false );
            TBase.AddMetadata( ref Metadata, "NumberOfRecords", aSignalMetadata.NumberOfRecords, false );
            TBase.AddMetadata( ref Metadata, "NumberOfValues", aSignalMetadata.NumberOfValues, false );
            TBase.AddMetadata( ref Metadata, "DataChannelDescription", aSignalMetadata.DataChannelDescription, false );
            TBase.AddMetadata( ref Metadata, "DataChannelName", aSignalMetadata.DataChannelName, false );

            TBase.WriteMetadata( ref Metadata, aWriter );
        }
    }
}
