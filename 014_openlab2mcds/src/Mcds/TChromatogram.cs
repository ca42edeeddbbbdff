/*
 * Writes one chromatogram as a trace record. Process writes the header and the chromatogram-level
 * metadata, then fetches the data once inside a TTiming measurement and copies its points into
 * parallel X and Y arrays. It then writes the axis metadata and the arrays and closes with an
 * empty block. The two WriteMetadata overloads split the record's metadata into a chromatogram
 * group and an axis group, each with its own count prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.OpenLab.DataAnalysis.Api;


namespace openlab2mcds.Mcds
{
    /// <summary>
    /// Writes one chromatogram channel as TTrace writes a trace: id, name, empty block, char 2
    /// marker, chromatogram metadata, axis metadata, X then Y doubles, closing empty block.
    /// </summary>
    internal class TChromatogram
    {
        // ---------------------------------------------
        internal static void Process( IChromatogram     aChromatogram, 
                                      int               aId, 
                                      BinaryWriter      aWriter )
        {
            aWriter.Write( aId );
            TBase.WriteString( aChromatogram.Name, aWriter );

            // StartStore followed at once by EndStore leaves an int32 0 as an empty block, as in
            // the channel records.
            TDataBlock  blOpen = new TDataBlock();
            blOpen.StartStore( aWriter );
            blOpen.EndStore( aWriter );   

            // The spectra channel records put char 4 at this same position.
            aWriter.Write( (char) 2 ); // Trace Start of Text

            WriteMetadata( aChromatogram, aWriter );

            // Only GetData and the DataPoints access are timed.
            TTiming timing = new TTiming( "Chromatogram data", true );
            IChromatogramData chromatogramData = aChromatogram.GetData();
            IDataPointCollection dataPoints = chromatogramData.DataPoints;
            timing.StopAndLog();

            int count = dataPoints.Count;
            TLogger.Debug( String.Format( " - Chromatogram: {0} points", count ) );

            // Both arrays are sized from Count before the loop, which fills them in enumeration
            // order, so X[i] pairs with Y[i].
            double[] xValues = new double[count];
            double[] yValues = new double[count];

            int idx=0;
            foreach( DataPoint dataPoint in dataPoints )
            {
                xValues[idx] = dataPoint.X;
                yValues[idx] = dataPoint.Y;
                idx++;
            }

            // The axis group follows the chromatogram group and precedes the points. A
            // chromatogram with zero points still writes both groups and a point count of 0.
            WriteMetadata( chromatogramData, aWriter );

            TBase.WriteBytes( xValues, yValues, aWriter, sizeof( double ) );

            TDataBlock blClose = new TDataBlock();
            blClose.StartStore( aWriter );
            blClose.EndStore( aWriter );   
        }

        // ---------------------------------------------
        private static void WriteMetadata( IChromatogram aChromatogram, BinaryWriter aWriter  )
        {
            List<TMetadata> Metadata = new List<TMetadata>();

            TBase.AddMetadata( ref Metadata, "MCDS.Type", "Chromatogram", false );
            TBase.AddMetadata( ref Metadata, "Description", aChromatogram.Description, false );
            TBase.AddMetadata( ref Metadata, "Detector.ChannelName", aChromatogram.Detector?.ChannelName, false );
            // The key here is Detector.Type, while the spectra channels write DetectorType.
            TBase.AddMetadata( ref Metadata, "Detector.Type", aChromatogram.Detector?.Type.ToString(), false );
            TBase.AddMetadata( ref Metadata, "Detector.SerialNumber", aChromatogram.Detector?.SerialNumber, false );

            TBase.WriteMetadata( ref Metadata, aWriter );
        }

        // ---------------------------------------------
        private static void WriteMetadata( IChromatogramData aChromatogramData, BinaryWriter aWriter  )
        {
            List<TMetadata> Metadata = new List<TMetadata>();

            // All four axis keys are written even when empty. XAxis and YAxis are dereferenced
            // without a null check.
            TBase.AddMetadata( ref Metadata, "XAxis.Label", aChromatogramData.XAxis.Label, false );
            TBase.AddMetadata( ref Metadata, "XAxis.Unit", aChromatogramData.XAxis.Unit.ToString(), false );

            TBase.AddMetadata( ref Metadata, "YAxis.Label", aChromatogramData.YAxis.Label, false );
            TBase.AddMetadata( ref Metadata, "YAxis.Unit", aChromatogramData.YAxis.Unit.ToString(), false );

            TBase.WriteMetadata( ref Metadata, aWriter );
        }
    }
}
