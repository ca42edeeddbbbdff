/*
 * Shows a folder picker on its own STA thread and blocks until it closes. It returns the picked
 * folder, or the given path if the dialog is cancelled or gives a blank path.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace empower2mcds
{
    class TDialogs
    {
        public static string GetDirectory(string aDirectoryPath) {
            string wDirectoryPath = aDirectoryPath;
            var t = new Thread(() => {
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog()) {
                    // With no starting path, the dialog opens in the user's profile folder.
                    if (string.IsNullOrEmpty(aDirectoryPath)) {
                        folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    }
                    else {
                        folderBrowserDialog.SelectedPath = wDirectoryPath;
                    }
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath)) {
                        wDirectoryPath = folderBrowserDialog.SelectedPath;
                    }
                }
            });
            // The folder dialog needs a single-threaded apartment, and Join makes the lambda's
            // write to wDirectoryPath visible before the return.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();

            return wDirectoryPath;
        }
    }
}
