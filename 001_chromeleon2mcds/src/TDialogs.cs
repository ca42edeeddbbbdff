/*
 * Shows a folder browser on a separate single-threaded apartment thread and blocks until it
 * closes. It returns the chosen path, or the input unchanged when the user cancels or picks a
 * blank path; an empty input starts the dialog at the user profile folder.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace chromeleon2mcds
{
    internal class TDialogs
    {
        public static string GetDirectory( string aDirectoryPath )
        {
            string directoryPath = aDirectoryPath;
            Thread t = new( () => // avoid to be blocking on background thread
            {
                using FolderBrowserDialog folderBrowserDialog = new();

                //Set initial directory if specified
                if ( string.IsNullOrEmpty( aDirectoryPath ) )
                {
                    folderBrowserDialog.SelectedPath = Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ); ;
                }
                else
                {
                    folderBrowserDialog.SelectedPath = directoryPath;
                }

                if ( folderBrowserDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace( folderBrowserDialog.SelectedPath ) )
                {
                    directoryPath = folderBrowserDialog.SelectedPath;
                }
            } );
            // FolderBrowserDialog needs an STA thread, and Join keeps the call synchronous so
            // directoryPath is final when it is returned.
            t.SetApartmentState( ApartmentState.STA );
            t.Start();
            t.Join();

            return directoryPath;
        }

    }
}
