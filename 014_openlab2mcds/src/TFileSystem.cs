using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace openlab2mcds {
    class TFileSystem {
        //
        // Internal methods
        //

        /// <summary>
        /// Setup a directory (if it does not exist and if is not writable throw an exception)
        /// </summary>
        /// <param name="aPath">Path</param>
        /// <exception cref="IOException"></exception>
        internal static void SetupDirectory(string aPath) {
            // An existing directory is accepted without the write test.
            if (!Directory.Exists(aPath)) {
                try {
                    Directory.CreateDirectory(aPath);

                    // Creation alone can succeed on a read-only share, so a throwaway file is
                    // written to prove write access.
                    if (!CheckWritable(aPath)) throw new ApplicationException("Directory '" + aPath + "' is not writable");
                } catch (Exception ex) {
                    // Every failure, including the write test, surfaces as IOException, which Run
                    // maps to return code -11.
                    throw new IOException("Setup of '" + aPath + "' failed: " + ex.Message);
                }
            }
        }


        /// <summary>
        /// Check if the directory is writable
        /// </summary>
        /// <param name="aPath">Path</param>
        /// <returns>TRUE is writable</returns>
        private static bool CheckWritable(string aPath) {
            string tempFilename = Path.Combine(aPath, Path.GetRandomFileName());

            try {
                using (FileStream fs = new FileStream(tempFilename, FileMode.Create)) {
                    using (TextWriter tw = new StreamWriter(fs)) {
                        tw.WriteLine(".");
                    }
                }

                if (File.Exists(tempFilename)) File.Delete(tempFilename);
            } catch (Exception ex) {
                TLogger.Error("Directory '" + aPath + "' is no writable: " + ex.Message);
                // Removes any partial temp file left by a failed write before reporting the
                // directory as not writable.
                if (File.Exists(tempFilename)) File.Delete(tempFilename);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return a valid filename from a original text, replacing invalid char by '_'
        /// </summary>
        /// <param name="aText">Original text</param>
        /// <returns>Valid filename</returns>
        internal static string GetValidFilename(string aText) {
            // Both invalid filename and invalid path characters become '_', e.g. "A/B:C" becomes
            // "A_B_C".
            string InvalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            Regex reg = new Regex(string.Format("[{0}]", Regex.Escape(InvalidChars)));
            string filename = reg.Replace(aText, "_");
            return filename;
        }
    }


}
