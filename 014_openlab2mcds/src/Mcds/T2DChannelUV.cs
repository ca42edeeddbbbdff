/*
 * Writes UV spectra channels and supplies the spectrum layout that the MS path also uses. Process
 * takes an ISpectraMatrix, writes the record header and five signal metadata keys, loads the
 * spectra once inside a TTiming measurement and passes them to WriteSpectra, then closes the
 * record with an empty block. WriteSpectra flattens each spectrum into its number, metadata, a raw
 * time value and the X/Y point arrays. For equidistant data, GetXValues rebuilds the X values from
 * their start and step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;


namespace openlab2mcds.Mcds
{
    /// <summary>
    /// Writes the UV spectra of one spectra matrix as the same channel record T2DChannelUVRaw
    /// writes: index, name, empty block, char 4 marker, signal metadata, spectrum count, spectra,
    /// closing empty block.
    /// </summary>
    internal class T2DChannelUV
    {
        // ---------------------------------------------
        internal static void Process( int            aChannelIdx, 
                                      ISpectraMatrix aMatrix, 
                                      BinaryWriter   aWriter )
        {
            // The caller supplies the exact channel number here; nothing is incremented, unlike
            // the MS path.
            aWriter.Write( aChannelIdx );
            TBase.WriteString( aMatrix.Name, aWriter );
            TDataBlock TheChannel = new TDataBlock();
            TheChannel.StartStore( aWriter );
            TheChannel.EndStore( aWriter );
            aWriter.Write( (char) 4 ); // Channel Start of Text

            List<TMetadata> Metadata = new List<TMetadata>();
            TBase.AddMetadata( ref Metadata, "MCDS.Type", "Signal", false );
            // The null-conditional yields null when Detector is missing. Because aSkipEmpty is
            // false, the key is still written with an empty string, so every UV channel carries
            // the same five keys.
            TBase.AddMetadata( ref Metadata, "DetectorType", aMatrix.Detector?.Type.ToString(), false );
            TBase.AddMetadata( ref Metadata, "Description", aMatrix.Description, false );
            TBase.AddMetadata( ref Metadata, "Detector.ChannelName", aMatrix.Detector?.ChannelName, false );
            TBase.AddMetadata( ref Metadata, "Detector.SerialNumber", aMatrix.Detector?.SerialNumber, false );
            TBase.WriteMetadata( ref Metadata, aWriter );

            // Only GetSpectra is timed; the metadata above and the writing below fall outside the
            // measurement.
            TTiming timing = new TTiming( "Spectra data", true );
            ISpectraData spectraData = aMatrix.GetSpectra();
            timing.StopAndLog();

            WriteSpectra( spectraData, aWriter );

            TDataBlock ChannelData = new TDataBlock();
            ChannelData.StartStore( aWriter );
            ChannelData.EndStore( aWriter );
        }

        // ---------------------------------------------
        /// <summary>
        /// Spectrum count, then per spectrum its 1-based number, metadata, time and the points as
        /// TBase.WriteBytes writes them.
        /// </summary>
        internal static void WriteSpectra( ISpectraData aSpectraData, BinaryWriter aWriter )
        {
            // ToList enumerates Data once, so the count written first matches the number of
            // spectra written after it.
            List<ISpectrumData> spectra = aSpectraData.Data.ToList();

            aWriter.Write( spectra.Count );
            TLogger.Info( String.Format( " - Spectra size: {0}", spectra.Count ) );

            for( int i=0; i<spectra.Count; i++ )
            {
                ISpectrumData spectrum = spectra[ i ];
                // Spectrum numbers restart at 1 in each channel and are positions in Data, not
                // identifiers taken from the source.
                aWriter.Write( i+1 );

                // aSkipEmpty is true here, so the number of keys varies per spectrum; for example,
                // one with no Description and no units writes fewer entries. A reader must follow
                // the count prefix, not a fixed key list.
                List<TMetadata> Metadata = new List<TMetadata>();
                TBase.AddMetadata( ref Metadata, "Name", spectrum.Name, true );
                TBase.AddMetadata( ref Metadata, "Description", spectrum.Description, true );
                TBase.AddMetadata( ref Metadata, "XUnit", spectrum.XUnit?.ToString(), true );
                TBase.AddMetadata( ref Metadata, "YUnit", spectrum.YUnit?.ToString(), true );
                TBase.AddMetadata( ref Metadata, "Time", spectrum.Time, true );
                TBase.AddMetadata( ref Metadata, "TimeUnit", spectrum.TimeUnit, true );
                TBase.WriteMetadata( ref Metadata, aWriter );

                // The time is written again as a raw double outside the metadata, so readers get
                // it without parsing text.
                aWriter.Write( (double) spectrum.Time.Value );

                IData data = spectrum.Data;
                // A spectrum without data writes a point count of 0 and no point bytes. The Y
                // length sets the point count for both arrays.
                double[] yValues = data?.YValues ?? new double[0];
                TBase.WriteBytes( GetXValues( data, yValues.Length ), yValues, aWriter, sizeof( double ) );
            }
        }

        // ---------------------------------------------
        /// <summary>
        /// Equidistant data is rebuilt from its start and step, as T2DChannelUVRaw does.
        /// </summary>
        private static double[] GetXValues( IData aData, int aCount )
        {
            // This check comes first, so a null aData from WriteSpectra, which always arrives with
            // an empty Y array, never reaches the XValues access below.
            if( aCount == 0 )
                return new double[0];
            // Non-equidistant data returns its own XValues array as it is. WriteBytes then copies
            // as many X values as there are Y values.
            if( !( aData is EquidistantData equiData ) )
                return aData.XValues;

            // X values are built by repeated addition. For example, XMin 200 and XStep 0.5 with
            // four points give 200, 200.5, 201 and 201.5.
            double[] xValues = new double[ aCount ];
            xValues[ 0 ] = equiData.XMin;
            for( int p = 1; p < aCount; p++ )
                xValues[ p ] = xValues[ p - 1 ] + equiData.XStep;
            return xValues;
        }
    }
}
