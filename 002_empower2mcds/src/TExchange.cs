/*
 * Writes a one-line JSON exchange file summarising an export: the base output folder, the .mcds
 * files produced, the other processed entries as directories, and the deepest folder those
 * directories share. The JSON is built by hand, with backslashes changed to forward slashes.
 */
using MillenniumToolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace empower2mcds {
    class TExchange {
        private static string GetQuotedText(string aText) {
            return "\"" + aText + "\"";
        }

        /// <summary>
        /// No file name means no exchange file is wanted, so nothing is written.
        /// </summary>
        internal static void GenerateExchangeFile(string aFile, string aPath, List<string> aProcessedList) {
            if (string.IsNullOrEmpty(aFile)) {
                return;
            }
            
            List<string> wCommonDeepestDirectory = new List<string>();
            Boolean wIsVirgin = true;

            // FileMode.Create overwrites any existing file.
            using (FileStream wFs = new FileStream(aFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
                using (StreamWriter wStreamWriter = new StreamWriter(wFs, Encoding.UTF8)) {
                    wStreamWriter.Write("{");

                    wStreamWriter.Write(GetQuotedText("base_directory_path") + ":" + GetQuotedText(aPath.Replace("\\", "/")) + ",");

                    wStreamWriter.Write(GetQuotedText("mcds_files") + ":[");
                    wStreamWriter.Write(string.Join(",", aProcessedList.Where(x => x.EndsWith(".mcds")).ToList().Select(x => GetQuotedText(x.Replace("\\", "/"))).ToList()));
                    wStreamWriter.Write("],");

                    wStreamWriter.Write(GetQuotedText("directories") + ":[");
                    List<string> wDirectories = new List<string>();
                    // Every entry not ending in ".mcds" is treated as a directory path, split on
                    // both slash kinds, and narrows the shared prefix.
                    foreach (var wFile in aProcessedList.Where(x => !x.EndsWith(".mcds")).ToList()) {
                        wCommonDeepestDirectory= GetCommonDeepestDirectory(wCommonDeepestDirectory, wFile.Split('\\', '/').ToList(), wIsVirgin);
                        wIsVirgin = false;
                        wDirectories.Add(wFile.Replace("\\", "/"));
                    }
                    wStreamWriter.Write(string.Join(",", wDirectories.Select(x => GetQuotedText(x)).ToList()));
                    wStreamWriter.Write("],");

                    // Empty when there were no directory entries or when they share no leading
                    // part.
                    wStreamWriter.Write(GetQuotedText("common_deepest_directory") + ":" + GetQuotedText(string.Join("/",wCommonDeepestDirectory)));

                    wStreamWriter.Write("}");
                }
            }
        }

        /// <summary>
        /// Returns the leading path parts that aCommon and aList share, or aList itself on the
        /// first call. For example, ["out","a","b"] and ["out","a","c"] give ["out","a"].
        /// </summary>
        private static List<string> GetCommonDeepestDirectory(List<string> aCommon, List<string> aList, Boolean aIsVirgin) {
            if (aIsVirgin) {
                return aList;
            }
            // Once the shared prefix is empty, it can only stay empty.
            if (aCommon.Count == 0) {
                return aCommon;
            }

            List<string> wCommonDeeperDir = new List<string>();
            for(var wIndex = 0; wIndex < aCommon.Count && wIndex < aList.Count; wIndex++ ) {
                if(aCommon.ElementAt(wIndex) == aList.ElementAt(wIndex)) {
                    wCommonDeeperDir.Add(aCommon.ElementAt(wIndex));
                }
                else {
                    break;
                }
            }

            return wCommonDeeperDir;
        }
    }
}
