/*
 * Shows a folder picker for interactive use and returns the chosen path, or the given path when
 * nothing new is chosen.
 */
using System;
using System.Windows.Forms;

namespace openlab2mcds {
    class TDialogs {
        //
        // Public methods
        //

        /// <summary>
        /// Show a folder browser (interactive mode)
        /// </summary>
        /// <param name="aDirectoryPath"></param>
        /// <returns></returns>
        public static string GetDirectory(string aDirectoryPath) {
            string directoryPath = aDirectoryPath;
            // The dialog runs on its own STA thread, as the folder dialog requires. Join blocks
            // the caller until it closes, so directoryPath is read only after the lambda has
            // finished writing it.
            System.Threading.Thread thread = new System.Threading.Thread(
                () => {
                    using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                        // With no starting path the dialog opens at the user's profile folder.
                        if (String.IsNullOrEmpty(aDirectoryPath))
                            fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                        else
                            fbd.SelectedPath = directoryPath;

                        // Cancel or a blank selection leaves the incoming path as the result.
                        if (fbd.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(fbd.SelectedPath)) {
                            directoryPath = fbd.SelectedPath;
                        }
                    }
                }
            );
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            return directoryPath;
        }
    }
}
