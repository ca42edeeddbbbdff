/*
 * Resolves one URI through the Chromeleon SDK and writes a file per injection. An injection or a
 * sequence goes straight to ProcessSequence. A folder is walked recursively, taking its sequences
 * and sub-folders. Each file carries the header, the caller's global metadata (with DataVault
 * added), the sequence properties and one injection with all its signals. Size-prefixed empty
 * blocks separate the sections. Results combine by maximum, so a 2 anywhere marks the whole run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Thermo.Chromeleon.Sdk.Common;
using Thermo.Chromeleon.Sdk.Interfaces.Acquisition;
using Thermo.Chromeleon.Sdk.Interfaces.Data;


namespace chromeleon2mcds.Mcds
{
    /// <summary>
    /// Exports what one URI names (an injection, a sequence, or a folder with its sequences and
    /// sub-folders) to one ".mcds" file per injection under BaseDirectoryPath/&lt;sequence&gt;/.
    /// </summary>
    internal class TDataSet
    {
        /// <summary>
        /// Returns 0, 2 when something was skipped or not found, or -1 when the URI is not valid.
        /// Each written file, then its sequence folder, is added to aProcessedList.
        /// </summary>
        internal static int Process( string aUri, TOptions aOptions, ref List<TMetadata> aMcdsMetadata, ref List<string> aProcessedList )
        {
            // Rejected before any SDK call. Relative strings fail because an absolute URI is
            // required.
            if ( !Uri.TryCreate( aUri, UriKind.Absolute, out Uri url ) )
            {
                TLogger.Error( $"'{aUri}' is not a valid URI" );
                return -1;
            }

            // A missing item gives 2, a warning, instead of the -1 for an invalid URI.
            if ( !CmSdk.GetItemFactory().TryGetItem<IDataItem>( url, out var item ) )
            {
                TLogger.Warn( $"'{aUri}' has not been found" );
                return 2;
            }

            // Goes into the caller's list through ref, so it is kept after this call. A later
            // URI's vault replaces the value in place.
            TBase.AddMetadata( ref aMcdsMetadata, "DataVault", item.DataVault );

            switch ( item )
            {
                // An injection whose parent is not a sequence falls through to the default case
                // and returns 2.
                case IInjection injection when injection.Parent is ISequence sequence:
                    // A one-element list, so only this injection is written, inside its sequence's
                    // folder.
                    return ProcessSequence( sequence, [ injection ], aOptions.BaseDirectoryPath, aMcdsMetadata, aProcessedList );
                case ISequence sequence:
                    return ProcessSequence( sequence, [ .. sequence.Injections ], aOptions.BaseDirectoryPath, aMcdsMetadata, aProcessedList );
                case IFolder folder:
                    return ProcessFolder( folder, aOptions.BaseDirectoryPath, aMcdsMetadata, aProcessedList );
                default:
                    TLogger.Warn( $"'{aUri}' is neither an injection of a sequence, a sequence nor a folder" );
                    return 2;
            }
        }

        private static int ProcessFolder( IFolder aFolder, string aDirectory, List<TMetadata> aMcdsMetadata, List<string> aProcessedList )
        {
            int retVal = 0;

            TLogger.Info( $"Processing folder '{aFolder.Name}'..." );

            foreach ( IDataItem child in aFolder.Children )
            {
                // Children that are neither sequences nor folders count as 0.
                int partial = child switch
                {
                    ISequence sequence => ProcessSequence( sequence, [ .. sequence.Injections ], aDirectory, aMcdsMetadata, aProcessedList ),
                    IFolder folder => ProcessFolder( folder, aDirectory, aMcdsMetadata, aProcessedList ),
                    _ => 0
                };
                // ProcessSequence returns only 0 or 2, so a folder returns 0 or 2. For example,
                // results 0, 2, 0 give 2.
                retVal = Math.Max( retVal, partial );
            }

            return retVal;
        }

        private static int ProcessSequence( ISequence aSequence, List<IInjection> aInjections, string aDirectory, List<TMetadata> aMcdsMetadata, List<string> aProcessedList )
        {
            int retVal = 0;
            int count = 0;
            bool written = false;

            TLogger.Info( $"Processing sequence '{aSequence.Name}'..." );

            // Returns before any directory is created.
            if ( aInjections.Count == 0 )
            {
                TLogger.Warn( $"No injections have been found in the sequence '{aSequence.Name}'." );
                return 2;
            }

            // Folders add no path level. Every sequence found under a folder lands directly in
            // aDirectory, and sequences with the same name share one directory. CreateDirectory
            // does nothing if it already exists.
            string subdirectoryPath = Path.Combine( aDirectory, TFileSystem.GetValidFilename( aSequence.Name ) );
            Directory.CreateDirectory( subdirectoryPath );

            // Read once and reused for every injection of the sequence.
            List<TMetadata> sequenceMetadata = GetMetadata( aSequence.Properties );

            foreach ( IInjection injection in aInjections )
            {
                TLogger.Interactive( "\n" );
                TLogger.Info( $"Processing injection '{injection.Name}' ({++count} of {aInjections.Count})" );

                // ".mcds" is added before sanitizing, so the extension also passes through
                // GetValidFilename.
                string filepath = Path.Combine( subdirectoryPath, TFileSystem.GetValidFilename( injection.Name + ".mcds" ) );

                // A skipped file marks the result with 2, the remaining injections are still
                // exported.
                if ( File.Exists( filepath ) && !TOptions.overwrite )
                {
                    TLogger.Warn( $"File '{filepath}' already exists and overwriting is not allowed." );
                    retVal = 2;
                    continue;
                }

                // FileMode.Create truncates an existing file; this is reached only when
                // overwriting is allowed or no file exists. The using block closes the file before
                // its path is recorded.
                using ( BinaryWriter output = new( File.Open( filepath, FileMode.Create ) ) )
                {
                    WriteFile( aSequence, injection, aMcdsMetadata, sequenceMetadata, output );
                }

                aProcessedList.Add( filepath );
                written = true;
                TLogger.Info( $"Injection was successfully saved to '{filepath}'." );
            }

            TLogger.Info( $"Sequence '{aSequence.Name}' processed" );

            // Listed after its files, and only if at least one was written. The exchange file
            // tells the two apart by the ".mcds" ending.
            if ( written ) { aProcessedList.Add( subdirectoryPath ); }

            return retVal;
        }

        /// <summary>
        /// Header, empty block, global metadata, sequence count 1, sequence id and name, empty
        /// block, sequence metadata, injection count 1, the injection, two closing empty blocks.
        /// </summary>
        private static void WriteFile( ISequence aSequence, IInjection aInjection, List<TMetadata> aMcdsMetadata, List<TMetadata> aSequenceMetadata, BinaryWriter aWriter )
        {
            TBase.WriteHeader( aWriter );
            WriteEmptyBlock( aWriter );
            TBase.WriteMetadata( ref aMcdsMetadata, aWriter );

            // Sequence count, then the sequence id.
            aWriter.Write( 1 );
            aWriter.Write( 1 );
            TBase.WriteString( aSequence.Name, aWriter );
            WriteEmptyBlock( aWriter );
            TBase.WriteMetadata( ref aSequenceMetadata, aWriter );

            aWriter.Write( 1 );
            // Injection count 1, and the injection written with index 1, since each file holds
            // exactly one.
            WriteInjection( aInjection, 1, aWriter );

            WriteEmptyBlock( aWriter );
            WriteEmptyBlock( aWriter );
        }

        /// <summary>
        /// Index, name, empty block, injection metadata, channel count, one channel per signal,
        /// closing empty block.
        /// </summary>
        private static void WriteInjection( IInjection aInjection, int aIdx, BinaryWriter aWriter )
        {
            aWriter.Write( aIdx );
            TBase.WriteString( aInjection.Name, aWriter );
            WriteEmptyBlock( aWriter );

            List<TMetadata> metadata = GetMetadata( aInjection.Properties );
            TBase.WriteMetadata( ref metadata, aWriter );

            // Collected first because the count is written before the channels.
            List<ISignal> signals = [ .. aInjection.Signals ];
            aWriter.Write( signals.Count );

            if ( signals.Count == 0 ) { TLogger.Warn( "Detected an injection with no channels" ); }

            for ( int i = 0; i < signals.Count; i++ )
            {
                TLogger.Info( $"Channel {i + 1} ({signals[ i ].Name}) of {signals.Count}" );
                WriteChannel( signals[ i ], i + 1, aWriter );
            }

            WriteEmptyBlock( aWriter );
        }

        /// <summary>
        /// As a trace: id, name, empty block, char 2 marker, channel metadata, axis metadata, times
        /// then values as doubles, closing empty block.
        /// </summary>
        private static void WriteChannel( ISignal aSignal, int aId, BinaryWriter aWriter )
        {
            aWriter.Write( aId );
            TBase.WriteString( aSignal.Name, aWriter );
            WriteEmptyBlock( aWriter );

            // BinaryWriter's default UTF-8 encoding writes this char as the single byte 2.
            aWriter.Write( ( char )2 );

            List<TMetadata> metadata = [];
            TBase.AddMetadata( ref metadata, "MCDS.Type", "Chromatogram" );
            TBase.WriteMetadata( ref metadata, aWriter );

            List<TMetadata> axes = [];
            TBase.AddMetadata( ref axes, "XAxis.Label", "Time" );
            TBase.AddMetadata( ref axes, "XAxis.Unit", "min" );
            TBase.AddMetadata( ref axes, "YAxis.Label", aSignal.Name );
            TBase.AddMetadata( ref axes, "YAxis.Unit", aSignal.Unit );
            TBase.WriteMetadata( ref axes, aWriter );

            // Times are the X values and Values the Y values, 8 bytes each. For 3 points: int32 3,
            // then 24 bytes of X, then 24 bytes of Y.
            TBase.WriteBytes( aSignal.Times, aSignal.Values, aWriter, sizeof( double ) );

            WriteEmptyBlock( aWriter );
        }

        private static List<TMetadata> GetMetadata( IReadOnlyDictionary<string, string> aProperties )
        {
            List<TMetadata> metadata = [];
            // Each value passes through AddMetadata, so a null value is stored as "".
            foreach ( var property in aProperties )
            {
                TBase.AddMetadata( ref metadata, property.Key, property.Value );
            }
            return metadata;
        }

        /// <summary>
        /// An empty block is only its int32 size of 0, 4 bytes in all.
        /// </summary>
        private static void WriteEmptyBlock( BinaryWriter aWriter )
        {
            TDataBlock block = new();
            block.StartStore( aWriter );
            block.EndStore( aWriter );
        }
    }
}
