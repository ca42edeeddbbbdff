/*
 * Builds the paths to the MS data files inside an acquisition folder's RD subfolder and infers how
 * many functions split data holds.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Landavel.IO.Axel
{
    internal static class DataReaderUtilities
    {
        private const string RAWDATA_FOLDER = "RD";

        private const string MSDATA_FOLDER = "MsData";

        /// <summary>
        /// The parts are joined with a literal backslash, so the result uses Windows separators.
        /// </summary>
        private const string RAWDATA_AND_MSDATA_FOLDER = RAWDATA_FOLDER + @"\" + MSDATA_FOLDER;

        public static int CountFunction(string i_folderName)
        {
            var directoryInfo = new DirectoryInfo(Path.Combine(i_folderName, RAWDATA_FOLDER));
            var regex = new Regex(@"MsData[0-3]");
            // Takes the last match by name and reads the digit at character 6, right after "MsData", so
            // only functions 0 to 3 are counted.
            var fileInfo = directoryInfo.GetFiles().Where(file => regex.IsMatch(Path.GetFileNameWithoutExtension(file.Name))).Distinct().OrderBy(file => file.Name).LastOrDefault();
            // Returns the highest index plus one, not the file count: MsData0 and MsData2 give 3,
            // and no match gives 0.
            return fileInfo != null ? int.Parse(fileInfo.Name[6].ToString()) + 1 : 0;
        }

        public static string GetMsDataFileNameWithoutType(string i_folderName)
        {
            return Path.Combine(i_folderName, RAWDATA_AND_MSDATA_FOLDER);
        }

        public static string GetMsDataFileNameWithoutType(string i_folderName, int i_functionIndex)
        {
            // The index is appended to the name, so function 2 yields RD\MsData2.
            return Path.Combine(i_folderName, RAWDATA_AND_MSDATA_FOLDER + i_functionIndex);
        }
    }
}
