using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace openlab2mcds {
    /// <summary>
    /// Writes the JSON summary by hand; values are only wrapped in quotes, so quotes or other
    /// characters JSON needs escaped inside a path are written as they are.
    /// </summary>
    class TExchange {
        //
        // Private methods
        //

        /// <summary>
        /// Join text with concatenated strings needed for JSON
        /// </summary>
        /// <param name="aText">Text to be concatenated</param>
        /// <returns></returns>
        private static string GetQuotedText(string aText) {
            return "\"" + aText + "\"";
        }

        //
        // Internal methods
        //

        /// <summary>
        /// Save a JSON file with a MCDS file list and a list of directories
        /// </summary>
        /// <param name="aFile">Output file path</param>
        /// <param name="aPath">Base path of the output files</param>
        /// <param name="aProcessedList">List of all processed MCDS and Agilent directories</param>
        internal static void GenerateExchangeFile(string aFile, string aPath, List<string> aProcessedList) {
            if (String.IsNullOrEmpty(aFile)) return;

            List<string> commonDeepest = new List<string>();
            // The first directory seeds the common prefix; later ones can only shorten it.
            bool isVirgin = true;
            using (FileStream fs = new FileStream(aFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8)) {
                    sw.Write("{");

                    sw.Write(GetQuotedText("base_directory_path") + ":" + GetQuotedText(aPath.Replace("\\", "/")) + ",");

                    sw.Write(GetQuotedText("mcds_files") + ":[");
                    // Backslashes become forward slashes; entries ending in ".mcds" are files,
                    // every other entry counts as a directory.
                    sw.Write(string.Join(",", aProcessedList.Where(x => x.EndsWith(".mcds")).Select(x => {
                        return GetQuotedText(x.Replace("\\", "/"));
                    }).ToList()));
                    sw.Write("],");


                    sw.Write(GetQuotedText("directories") + ":[");
                    List<string> directories = new List<string>();
                    foreach (string aPathElement in aProcessedList.Where(x => !x.EndsWith(".mcds")).ToList()) {
                        commonDeepest = GetCommonDeepestDirectory(commonDeepest, aPathElement.Split('\\', '/').ToList(), isVirgin);
                        isVirgin = false;
                        directories.Add(aPathElement.Replace("\\", "/"));
                    }
                    sw.Write(string.Join(",", directories.Select(x => {
                        return GetQuotedText(x);
                    }).ToList()));
                    sw.Write("],");

                    // Example: "C:\out\P\A" and "C:\out\P\B" give "C:/out/P"; with no directories
                    // this is an empty string.
                    sw.Write(GetQuotedText("common_deepest_directory") + ":" + GetQuotedText(string.Join("/", commonDeepest)));

                    sw.Write("}");
                }
            }
        }

        /// <summary>
        /// Compare by directories two paths and returns a list with the common deepest directories
        /// </summary>
        /// <param name="aCommon">List of directories for common path</param>
        /// <param name="aList">List of directories for the new path and modify <paramref name="aCommon"/></param>
        /// <returns></returns>
        private static List<string> GetCommonDeepestDirectory(List<string> aCommon, List<string> aList, bool aIsVirgin) {
            if (aIsVirgin) return aList;
            // An empty running prefix stays empty, so once paths share nothing the result stays
            // empty.
            if (aCommon.Count == 0 || aList.Count == 0) return aCommon;

            List<string> common = new List<string>();

            for (int i = 0; i < Math.Min(aCommon.Count, aList.Count); i++) {
                if (aCommon.ElementAt(i) == aList.ElementAt(i)) {
                    common.Add(aCommon.ElementAt(i));
                } else {
                    break;
                }
            }

            return common;
        }
    }
}
