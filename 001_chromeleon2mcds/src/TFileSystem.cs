/*
 * Checks output directories and cleans file names. SetupDirectory makes sure a directory exists
 * and is writable, creating it if needed and probing it with a temporary file. Its two failure
 * kinds let callers tell a failed creation (IOException) from an existing read-only directory
 * (ApplicationException).
 */
using System;
using System.IO;
using System.Text.RegularExpressions;


namespace chromeleon2mcds
{
    // Class to manage file system
    internal class TFileSystem
    {
        // Control directories and files operations

        // Set up directory
        // Throws if a directory is not accesible and writable
        // If a directory does not exist it tries to create it
        internal static void SetupDirectory( string aPath )
        {
            // For a new directory any failure, including the ApplicationException thrown below, is
            // rewrapped as IOException, so InternalRun reports -11; an existing unwritable
            // directory gives ApplicationException and -1.
            if ( !Directory.Exists( aPath ) )
            {
                try
                {
                    Directory.CreateDirectory( aPath );
                    if ( !CheckWritable( aPath ) )
                    {
                        throw new ApplicationException( $"Directory '{aPath}' is not writable" );
                    }
                }
                catch ( Exception e )
                {
                    throw new IOException( $"Setup of '{aPath}' failed: {e.Message}" );
                }
            }
            else if ( !CheckWritable( aPath ) )
            {
                throw new ApplicationException( $"Directory '{aPath}' is not writable" );
            }
        }

        private static bool CheckWritable( string aPath )
        {
            // A random name keeps the probe from colliding with existing files; the probe is
            // deleted again on success and on failure.
            string FilePath = Path.Combine( aPath, Path.GetRandomFileName() );
            try
            {
                using ( FileStream fs = new( FilePath, FileMode.Create ) )
                {
                    using TextWriter w = new StreamWriter( fs );
                    w.WriteLine( "." );
                }

                if ( File.Exists( FilePath ) ) { File.Delete( FilePath ); }
            }
            catch ( Exception e )
            {
                TLogger.Error( $"Directory '{aPath}' is no writable: {e.Message}" );
                if ( File.Exists( FilePath ) ) { File.Delete( FilePath ); }
                return false;
            }
            return true;
        }

        internal static string GetValidFilename( string aText )
        {
            // Regex.Escape keeps the characters literal inside the character class; on Windows
            // "a/b:c" becomes "a_b_c".
            string invalid = new string( Path.GetInvalidFileNameChars() ) + new string( Path.GetInvalidPathChars() );
            Regex r = new( string.Format( "[{0}]", Regex.Escape( invalid ) ) );
            return r.Replace( aText, "_" );
        }
    }
}
