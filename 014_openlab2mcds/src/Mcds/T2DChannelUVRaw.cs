/*
 * Converts the UV detector signals of one raw injection file into channel records on a shared
 * binary stream. GetUVChannelsCount opens the file once to count the UV signals, so totals can be
 * reported. Process reopens the file and handles each UV signal in reader order. For each one it
 * writes a header and the signal-level metadata, then every spectrum with its own metadata, time
 * and X/Y arrays, and finally a closing block. The two private WriteMetadata overloads build a
 * metadata list and hand it to TBase for serialisation. On any exception Process appends an ERROR
 * channel record and returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;
using Agilent.OpenLab.RawData;


namespace openlab2mcds.Mcds
{
    internal class T2DChannelUVRaw
    {
        // ---------------------------------------------
        internal static int GetUVChannelsCount( string aInjectionPath )
        {
            // Only signals whose detector type is UV are counted; Process applies the same filter,
            // so both agree on which signals become channels.
            int result = 0;
            
            try
            { 
                using( FileStream stream = File.OpenRead( aInjectionPath ) )
                {
                    using( RawDataReader reader = new RawDataReader( stream ) )
                    {                        
                        foreach( SignalMetadata signal in reader.Signals )
                        {
                            if( signal.DetectorType == SpectraDetectorType.UV )
                                result++;
                        }
                    }
                }
            } catch( Exception ex )
            {
                TLogger.Error( ex.Message );
                // Any failure, such as a missing or unreadable file, is logged and reported as
                // zero channels, so a failed read looks the same as a file without UV signals.
                result = 0;
            }
                        
            return result;
        }

		// ---------------------------------------------
        internal static bool Process( int           aChannelIdx, 
                                      int           aChannelCount, 
                                      string        aInjectionPath, 
                                      BinaryWriter  aWriter )
        {
            // aChannelIdx is the number of channels already written and is passed by value. The
            // increments below number this file's channels from there without changing the
            // caller's variable: with aChannelIdx 2 and two UV signals the records get 3 and 4,
            // while the caller's value stays 2.
            try
            { 
                using( FileStream stream = File.OpenRead( aInjectionPath ) )
                {
                    using( RawDataReader reader = new RawDataReader( stream ) )
                    {

                        foreach( SignalMetadata signalMetadata in reader.Signals )
                        {
                            // Non-UV signals produce no output at all, not even a placeholder
                            // record.
                            if( signalMetadata.DetectorType != SpectraDetectorType.UV )
                                continue;

                            string traceId = signalMetadata.TraceId;
                            
                            // The pre-increment makes the number in the log match the index
                            // written on the next line.
                            TLogger.Info( String.Format("Channel {0} (DAD) of {1}", ++aChannelIdx, aChannelCount ) );
                            aWriter.Write( aChannelIdx );
                            TBase.WriteString( signalMetadata.ChannelName, aWriter );
                            // Empty header block, with nothing written between StartStore and
                            // EndStore. It comes before the marker character and the signal
                            // metadata, the same sequence TTrace.Process uses with a different
                            // marker.
                            TDataBlock TheChannel = new TDataBlock();
                            TheChannel.StartStore( aWriter );                 
                            TheChannel.EndStore( aWriter );
                            aWriter.Write( (char) 4 ); // Channel Start of Text

                            WriteMetadata( signalMetadata, aWriter );
  
                            // Spectra are read by trace id only after the signal header and
                            // metadata are on the stream, so a read failure leaves a partial
                            // channel ahead of the catch block's error record.
                            ISpectraData signalSpectraData = reader.ReadSpectraData( traceId );

                            // Count() walks the collection once. The loop then calls ElementAt(i)
                            // for each index, which enumerates from the start on each call when
                            // the collection has no indexer.
                            int signalSpectraDataSize = signalSpectraData.Data.Count();                     
                            
                            // The spectrum count is written even when it is zero, so a reader
                            // knows how many spectrum records come before the closing block.
                            aWriter.Write( signalSpectraDataSize );
                            TLogger.Info( String.Format( " - Spectra size: {0}", signalSpectraDataSize ) );
                                                                                  
                            TLogger.Interactive( " - Processing: " );

                            if( signalSpectraDataSize > 0 )
                            {    
                                for( int i=0; i<signalSpectraDataSize; i++ )
                                {
                                    // Integer percentage of spectra done: with 3 spectra it shows
                                    // 33, 66 and 100. The trailing spaces cover leftover
                                    // characters of a longer earlier text.
                                    TLogger.ReplaceLine( String.Format( " - Processing: {0}%    ", 100 * (i+1) / signalSpectraDataSize ) );
 
 									ISpectrumData instrSpectrumData = signalSpectraData.Data.ElementAt( i );
 
									// Spectrum records are numbered from 1 within each channel.
									aWriter.Write( i+1 );

									WriteMetadata( instrSpectrumData, aWriter );                                        
 
									aWriter.Write( (double) instrSpectrumData.Time.Value );

									IData signalData = instrSpectrumData.Data;
									// A spectrum without data still gets its index, metadata and
									// time, followed by a point count of 0 and no arrays.
									if( signalData == null )
									{
										aWriter.Write( 0 );
										continue;
									}

									double[] yValues = signalData.YValues;
									int numPoints = yValues.Length;

									double[] xValues;

									if( numPoints == 0 )
									{
										xValues = new double[0];
									}
									else if( signalData is EquidistantData equiData )
									{
										// Equidistant data stores only a start and a step, so X is
										// rebuilt by repeated addition: XMin 190, XStep 2 and four
										// points give 190, 192, 194, 196.
										xValues = new double[ numPoints ];
										xValues[ 0 ] = equiData.XMin;
										for( int p = 1; p < numPoints; p++ )
											xValues[ p ] = xValues[ p - 1 ] + equiData.XStep;
									}
									else
									{
										// Other data types supply explicit X values. These must
										// hold at least numPoints entries, or the block copy below
										// throws and the whole call ends in the catch block.
										xValues = signalData.XValues;
									}

									aWriter.Write( numPoints );
									if( numPoints > 0 )
									{
										// One buffer of numPoints times 8 bytes is reused, first
										// for all X values and then for all Y values. Each
										// spectrum is therefore laid out as count, X doubles, Y
										// doubles, in the machine's native byte order.
										byte[] rawData = new byte[ numPoints * sizeof( double ) ];
										Buffer.BlockCopy( xValues, 0, rawData, 0, rawData.Length );
										aWriter.Write( rawData );

										Buffer.BlockCopy( yValues, 0, rawData, 0, rawData.Length );
										aWriter.Write( rawData );
									}
								}

                                // Clears the progress line by overwriting it with spaces and then
                                // with an empty string.
                                TLogger.ReplaceLine( "                                  " );
                                TLogger.ReplaceLine( "" );

                            }

                            // An empty closing block ends each channel, and it is written even
                            // when the channel has no spectra.
                            TDataBlock ChannelData = new TDataBlock();
                            ChannelData.StartStore( aWriter );
                            ChannelData.EndStore( aWriter );
                        }

                    }
                }
            } catch( Exception ex )
            {
                // The fallback record follows the normal channel layout, with the name ERROR, an
                // empty metadata list and a spectrum count of 0. It uses the last index reached
                // and is appended after whatever the failing channel had already written.
                TLogger.Error( ex.Message );

                aWriter.Write( aChannelIdx );
                TBase.WriteString( "ERROR", aWriter );
                TDataBlock TheChannel = new TDataBlock();
                TheChannel.StartStore( aWriter );                 
                TheChannel.EndStore( aWriter );
                aWriter.Write( (char) 4 ); // Channel Start of Text
                List<TMetadata> Metadata = new List<TMetadata>();
                TBase.WriteMetadata( ref Metadata, aWriter );

                Metadata.Clear();

                aWriter.Write( 0 );

                return false;
            }

            return true;
        }

		// ---------------------------------------------
		private static void WriteMetadata( ISpectrumData aSpectrumData, BinaryWriter aWriter )
		{
			// Per-spectrum metadata passes true as the last AddMetadata argument for every entry,
			// whereas the signal-level overload passes false.
			List<TMetadata> Metadata = new List<TMetadata>();
			TBase.AddMetadata( ref Metadata, "Name", aSpectrumData.Name, true );
			TBase.AddMetadata( ref Metadata, "Description", aSpectrumData.Description, true );
			TBase.AddMetadata( ref Metadata, "XUnit", aSpectrumData.XUnit.ToString(), true );
			TBase.AddMetadata( ref Metadata, "YUnit", aSpectrumData.YUnit.ToString(), true );
			TBase.AddMetadata( ref Metadata, "Time", aSpectrumData.Time, true ); 
			TBase.AddMetadata( ref Metadata, "TimeUnit", aSpectrumData.TimeUnit, true );          

			TBase.WriteMetadata( ref Metadata, aWriter );

			Metadata.Clear();
		}

		// ---------------------------------------------
		private static void WriteMetadata( SignalMetadata aSignalMetadata, BinaryWriter aWriter )
		{
			List<TMetadata> Metadata = new List<TMetadata>();

			// MCDS.Type marks this metadata set as a signal; TTrace writes Trace in the same
			// entry.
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
			TBase.AddMetadata( ref Metadata, "Slope", aSignalMetadata.Slope, false );
			TBase.AddMetadata( ref Metadata, "ScaleFactor", aSignalMetadata.ScaleFactor, false ); 
			TBase.AddMetadata( ref Metadata, "NumberOfRecords", aSignalMetadata.NumberOfRecords, false ); 
			TBase.AddMetadata( ref Metadata, "NumberOfValues", aSignalMetadata.NumberOfValues, false ); 
			TBase.AddMetadata( ref Metadata, "DataContentSequenceNumber", aSignalMetadata.DataContentSequenceNumber, false ); 
			TBase.AddMetadata( ref Metadata, "DataContentType", aSignalMetadata.DataContentType, false ); 
			TBase.AddMetadata( ref Metadata, "DataChannelDescription", aSignalMetadata.DataChannelDescription, false ); 
			TBase.AddMetadata( ref Metadata, "DataChannelName", aSignalMetadata.DataChannelName, false ); 

			TBase.WriteMetadata( ref Metadata, aWriter );

			Metadata.Clear();
		}
    }
}
