using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace chromeleon2mcds.Mcds
{
    /// <summary>
    /// Writing rules of the .mcds stream: strings are an int32 byte count followed by the UTF-8
    /// bytes, metadata is an int32 count followed by key and value strings, the header is the
    /// string "MCDS" and the int32 format version.
    /// </summary>
    internal static class TBase
    {
        internal const string Magic = "MCDS";
        internal const int FormatVersion = 1;

        // ---------------------------------------------
        /// <summary>
        /// Sets the key to the value, written with the invariant culture (null gives ""). An
        /// existing key gets a new entry with the new value in its place, so lists copied from
        /// this one keep the old value.
        /// </summary>
        internal static void AddMetadata( ref List<TMetadata> aList, string aKey, object aValue )
        {
            string value = Convert.ToString( aValue, CultureInfo.InvariantCulture ) ?? "";
            int existing = aList.FindIndex( m => m.Key == aKey );
            if( existing >= 0 )
                aList[ existing ] = new TMetadata( aKey, value );
            else
                aList.Add( new TMetadata( aKey, value ) );
        }

        // ---------------------------------------------
        /// <summary>
        /// A list of strings is stored joined with "|".
        /// </summary>
        internal static void AddMetadata( ref List<TMetadata> aList, string aKey, List<string> aValue )
        {
            AddMetadata( ref aList, aKey, aValue == null ? "" : string.Join( "|", aValue ) );
        }

        // ---------------------------------------------
        /// <summary>
        /// As the 3-argument form. aSkipEmpty true leaves the key out when the value is null or
        /// its text is empty.
        /// </summary>
        internal static void AddMetadata( ref List<TMetadata> aList, string aKey, object aValue, bool aSkipEmpty )
        {
            if( aSkipEmpty && string.IsNullOrEmpty( Convert.ToString( aValue, CultureInfo.InvariantCulture ) ) )
                return;
            AddMetadata( ref aList, aKey, aValue );
        }

        // ---------------------------------------------
        internal static void WriteString( string aValue, BinaryWriter aWriter )
        {
            byte[] bytes = Encoding.UTF8.GetBytes( aValue ?? "" );
            aWriter.Write( bytes.Length );
            aWriter.Write( bytes );
        }

        // ---------------------------------------------
        internal static void WriteMetadata( ref List<TMetadata> aList, BinaryWriter aWriter )
        {
            aWriter.Write( aList.Count );
            foreach( TMetadata metadata in aList )
            {
                WriteString( metadata.Key, aWriter );
                WriteString( metadata.Value, aWriter );
            }
        }

        // ---------------------------------------------
        internal static void WriteHeader( BinaryWriter aWriter )
        {
            WriteString( Magic, aWriter );
            aWriter.Write( FormatVersion );
        }

        // ---------------------------------------------
        /// <summary>
        /// int32 point count, then the X values and the Y values, aSize bytes each.
        /// </summary>
        internal static void WriteBytes( double[] aX, double[] aY, BinaryWriter aWriter, int aSize )
        {
            int count = aY.Length;
            aWriter.Write( count );
            if( count == 0 )
                return;
            byte[] rawData = new byte[ count * aSize ];
            Buffer.BlockCopy( aX, 0, rawData, 0, rawData.Length );
            aWriter.Write( rawData );
            Buffer.BlockCopy( aY, 0, rawData, 0, rawData.Length );
            aWriter.Write( rawData );
        }
    }
}
