/*
 * File system helpers for the export: creating and test-writing the output folder, and turning
 * text into a usable file name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace empower2mcds
{
    class TFileSystem
    {
        #region METODOS AUXILIARES

        /// <summary>
        /// Only a missing folder is created and test-written; an existing one is used as it is. Any
        /// failure, including the not-writable ApplicationException, is rethrown as IOException,
        /// which Run turns into -11.
        /// </summary>
        internal static void SetupDirectory(string aPath) {
            if (!Directory.Exists(aPath)) {
                try {
                    Directory.CreateDirectory(aPath);
                    if (!CheckWritable(aPath)) {
                        throw new ApplicationException("Directory '" + aPath + "' is not writable");
                    }
                }
                catch(Exception e) {
                    throw new IOException("Setup of '" + aPath+ "' failed: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Tests writing by creating a file with a random name, writing one line and deleting it
        /// again.
        /// </summary>
        private static bool CheckWritable(string aPath) {
            string wTempFile = Path.Combine(aPath, Path.GetRandomFileName());
            try {
                // Try to write something in the folder
                using (FileStream wFs = new FileStream(wTempFile, FileMode.Create)) {
                    using (TextWriter wTw = new StreamWriter(wFs)) {
                        wTw.WriteLine(".");
                    }
                }
                if (File.Exists(wTempFile)) {
                    File.Delete(wTempFile);
                }
            }
            catch (Exception e) {
                TLogger.Error("Directory '" + aPath + "' is no writable: " + e.Message);
                if (File.Exists(wTempFile)) {
                    File.Delete(wTempFile);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces each character not allowed in file names or paths with "_"; on Windows, "A:B/C"
        /// becomes "A_B_C".
        /// </summary>
        internal static string GetValidFilename(string aText) {
            string wInvalid = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());

            var r = new Regex(string.Format("[{0}]", Regex.Escape(wInvalid)));

            return r.Replace(aText, "_");
        }

        #endregion
    }
}
