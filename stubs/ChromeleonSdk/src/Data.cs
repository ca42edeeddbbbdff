// Stand-in for the data system SDK (Thermo.Chromeleon.Sdk.Interfaces.Data): data items served from
// the data root. Each subfolder of the root is a data vault; below it a folder holding
// sequence.txt is a sequence, one holding injection.txt is an injection (its signals are the
// *.csv files beside it), any other folder is a folder. The .txt files hold "key=value" lines.
// URLs: chrom://local/<vault>/<path>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Thermo.Chromeleon.Sdk.Common;
using Thermo.Chromeleon.Sdk.Interfaces.Acquisition;

namespace Thermo.Chromeleon.Sdk.Interfaces.Data
{
    public interface IDataVault
    {
    }

    public interface IDataItem
    {
        string Name { get; }
        Uri Url { get; }
        IDataItem Parent { get; }
        IDataVault DataVault { get; }
        void Reload();
    }

    public interface IFolder : IDataItem
    {
        /// <summary>Sub-folders and sequences.</summary>
        IEnumerable<IDataItem> Children { get; }
    }

    public interface ISequence : IDataItem
    {
        IReadOnlyDictionary<string, string> Properties { get; }
        IEnumerable<IInjection> Injections { get; }
    }

    public interface IInjection : IDataItem
    {
        IReadOnlyDictionary<string, string> Properties { get; }
        IEnumerable<ISignal> Signals { get; }
    }

    public interface IItemFactory
    {
        bool TryGetItem<T>( Uri url, out T item ) where T : class, IDataItem;
    }

    internal class ItemFactory : IItemFactory
    {
        public bool TryGetItem<T>( Uri url, out T item ) where T : class, IDataItem
        {
            item = null;
            if ( url == null || url.Scheme != DataItem.Scheme ) { return false; }
            string[] segments = Uri.UnescapeDataString( url.AbsolutePath ).Split( [ '/' ], StringSplitOptions.RemoveEmptyEntries );
            if ( segments.Length == 0 ) { return false; }
            item = DataItem.Create( segments[ 0 ], segments.Skip( 1 ).ToArray() ) as T;
            return item != null;
        }
    }

    internal class DataVault : IDataVault
    {
        public string Name { get; }

        internal DataVault( string name )
        {
            Name = name;
        }

        /// <summary>The vault URL; every item URL of the vault starts with it.</summary>
        public override string ToString()
        {
            return $"{DataItem.Scheme}://local/{Name}/";
        }
    }

    internal abstract class DataItem : IDataItem
    {
        internal const string Scheme = "chrom";
        protected readonly string vault;
        protected readonly string[] path;
        private Dictionary<string, string> properties;

        protected DataItem( string aVault, string[] aPath )
        {
            vault = aVault;
            path = aPath;
        }

        /// <summary>
        /// The item at the path below the vault, or null when the folder does not exist.
        /// </summary>
        internal static DataItem Create( string aVault, string[] aPath )
        {
            string dir = Path.Combine( [ CmSdk.DataRoot, aVault, .. aPath ] );
            if ( !Directory.Exists( dir ) ) { return null; }
            if ( File.Exists( Path.Combine( dir, "injection.txt" ) ) ) { return new Injection( aVault, aPath ); }
            if ( File.Exists( Path.Combine( dir, "sequence.txt" ) ) ) { return new Sequence( aVault, aPath ); }
            return new Folder( aVault, aPath );
        }

        protected string Location => Path.Combine( [ CmSdk.DataRoot, vault, .. path ] );

        public string Name => path.Length == 0 ? vault : path[ path.Length - 1 ];
        public Uri Url => new( DataVault.ToString() + string.Join( "/", path ) );
        public IDataVault DataVault => new DataVault( vault );
        public IDataItem Parent => path.Length == 0 ? null : Create( vault, path.Take( path.Length - 1 ).ToArray() );

        public IReadOnlyDictionary<string, string> Properties => properties ??= ReadProperties();

        public void Reload()
        {
            properties = null;
        }

        protected IEnumerable<DataItem> ChildItems =>
            Directory.GetDirectories( Location ).OrderBy( d => d, StringComparer.Ordinal )
                .Select( d => Create( vault, [ .. path, Path.GetFileName( d ) ] ) );

        private Dictionary<string, string> ReadProperties()
        {
            Dictionary<string, string> result = [];
            string file = Path.Combine( Location, this is IInjection ? "injection.txt" : "sequence.txt" );
            if ( !File.Exists( file ) ) { return result; }
            foreach ( string line in File.ReadAllLines( file ) )
            {
                int eq = line.IndexOf( '=' );
                if ( eq > 0 ) { result[ line.Substring( 0, eq ).Trim() ] = line.Substring( eq + 1 ).Trim(); }
            }
            return result;
        }
    }

    internal class Folder( string aVault, string[] aPath ) : DataItem( aVault, aPath ), IFolder
    {
        public IEnumerable<IDataItem> Children => ChildItems.Where( c => c is IFolder || c is ISequence ).ToList();
    }

    internal class Sequence( string aVault, string[] aPath ) : DataItem( aVault, aPath ), ISequence
    {
        public IEnumerable<IInjection> Injections => ChildItems.OfType<IInjection>().ToList();
    }

    internal class Injection( string aVault, string[] aPath ) : DataItem( aVault, aPath ), IInjection
    {
        /// <summary>
        /// One signal per *.csv file: the first line is the unit of the values, then one
        /// "time,value" line per point (time in minutes).
        /// </summary>
        public IEnumerable<ISignal> Signals =>
            Directory.GetFiles( Location, "*.csv" ).OrderBy( f => f, StringComparer.Ordinal ).Select( ReadSignal ).ToList();

        private static ISignal ReadSignal( string aFile )
        {
            string[] lines = File.ReadAllLines( aFile ).Where( l => l.Trim().Length > 0 ).ToArray();
            var points = lines.Skip( 1 ).Select( l => l.Split( ',' ) ).ToList();
            return new Signal( Path.GetFileNameWithoutExtension( aFile ), lines.Length > 0 ? lines[ 0 ].Trim() : "",
                               points.Select( p => double.Parse( p[ 0 ], CultureInfo.InvariantCulture ) ).ToArray(),
                               points.Select( p => double.Parse( p[ 1 ], CultureInfo.InvariantCulture ) ).ToArray() );
        }
    }
}
