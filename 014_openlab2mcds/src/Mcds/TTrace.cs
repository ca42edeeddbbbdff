/*
 * Writes one instrument trace as a record on the shared binary stream. The record holds its id and
 * name, an empty header block, a marker character, trace-level metadata, data-axis metadata, the X
 * and Y values, and a closing empty block. Data loading and both metadata builds are timed as
 * external work, so their durations add to TTiming.ExternalTime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.OpenLab.DataAnalysis.Api;


namespace openlab2mcds.Mcds
{
    internal class TTrace
    {
        // ---------------------------------------------
        internal static void Process( IInstrumentTrace  aTrace, 
                                      int               aId, 
                                      BinaryWriter      aWriter )
        {
            aWriter.Write( aId );
            TBase.WriteString( aTrace.Name, aWriter );

            TDataBlock  blOpen = new TDataBlock();
            blOpen.StartStore( aWriter );
            blOpen.EndStore( aWriter );   

            // Marker 2 takes the place of the 4 that T2DChannelUVRaw writes for UV channel
            // records.
            aWriter.Write( (char) 2 ); // Trace Start of Text

            WriteMetadata( aTrace, aWriter );

            TTiming timing = new TTiming( "Trace data", true );
            // Trace data is fetched only after the trace metadata is written, so the stream
            // already holds the header if loading fails.
            IInstrumentTraceData traceData = aTrace?.GetData();
            IDataPointCollection dataPoints = traceData?.DataPoints;
            timing.StopAndLog();

            // The point count sizes both arrays exactly, and the foreach fills them in collection
            // order.
            int count = dataPoints.Count;
            TLogger.Debug( String.Format( " - Trace: {0} points", count ) );

            double[] xValues = new double[count];
            double[] yValues = new double[count];

            int idx=0;
            foreach( DataPoint dataPoint in dataPoints )
            {
                xValues[idx] = dataPoint.X;
                yValues[idx]=dataPoint.Y;
                idx++;
            }

            // Axis labels and units come from the loaded data, so this metadata follows the point
            // read and comes before the values.
            WriteMetadata( traceData, aWriter );

            // X and Y arrays go to TBase.WriteBytes with an element size of 8 bytes.
            TBase.WriteBytes( xValues, yValues, aWriter, sizeof( double ) );

             TDataBlock blClose = new TDataBlock();
             blClose.StartStore( aWriter );
             blClose.EndStore( aWriter );   
        }

        // ---------------------------------------------
        private static void WriteMetadata( IInstrumentTrace aTrace, BinaryWriter aWriter  )
        {
            List<TMetadata> Metadata = new List<TMetadata>();

            TTiming timing = new TTiming( "Trace Metadata", true );

            TBase.AddMetadata( ref Metadata, "MCDS.Type", "Trace", false );
            TBase.AddMetadata( ref Metadata, "Description", aTrace.Description, false );
            // Detector entries use null-conditional access, so a trace without a detector passes
            // null to AddMetadata instead of throwing.
            TBase.AddMetadata( ref Metadata, "Detector.ChannelName", aTrace.Detector?.ChannelName, false );
            TBase.AddMetadata( ref Metadata, "Detector.Type", aTrace.Detector?.Type.ToString(), false );
            TBase.AddMetadata( ref Metadata, "Detector.SerialNumber", aTrace.Detector?.SerialNumber, false );

            timing.StopAndLog();

            TBase.WriteMetadata( ref Metadata, aWriter );

            Metadata.Clear();
        }

        // ---------------------------------------------
        private static void WriteMetadata( IInstrumentTraceData aTraceData, BinaryWriter aWriter  )
        {
            List<TMetadata> Metadata = new List<TMetadata>();

            TTiming timing = new TTiming( "Chromatogram Data Metadata", true );

            TBase.AddMetadata( ref Metadata, "XAxis.Label", aTraceData.XAxis.Label, false );
            TBase.AddMetadata( ref Metadata, "XAxis.Unit", aTraceData.XAxis.Unit.ToString(), false );

            TBase.AddMetadata( ref Metadata, "YAxis.Label", aTraceData.YAxis.Label, false );
            TBase.AddMetadata( ref Metadata, "YAxis.Unit", aTraceData.YAxis.Unit.ToString(), false );

            timing.StopAndLog();

            TBase.WriteMetadata( ref Metadata, aWriter );

            Metadata.Clear();
        }        
    }
}
