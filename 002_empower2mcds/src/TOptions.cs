/*
 * Parses command-line arguments into option fields and records problems in ErrorMessages instead
 * of throwing; the constructor sets defaults, runs the parser and keeps its verdict in IsOk.
 * Options match case-insensitively and each may appear once. Options that take a value consume the
 * next argument. CommandLineArgs is rebuilt as an echo of the arguments with the password masked.
 * Interactive and Overwrite are static, so -b and -o also change the defaults that later instances
 * see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using empower2mcds;
using empower2mcds.Mcds;

namespace empower2mcds { 
  internal class TOptions {

    /// <summary>
    /// Echo of the parsed options, each prefixed by a space, e.g. " -f out -b".
    /// </summary>
    internal string CommandLineArgs;
    internal string Service;
    internal List<string> SelectedProjectPath;
    internal string UserName;
    internal string Password;
    internal List<string> SampleSetNameInputList;
    internal List<string> SampleNameInputList;
    internal List<string> VialInputList;
    internal List<Int32> InjectionInputList;
    internal bool GetCentroidOption;
    internal bool IsInteractive;
    internal string FolderPath;
    internal string ExchangeFile;
    internal string LogFilename;
    /// <summary>
    /// Lowercased options seen so far, used to reject repeats; unknown options are never added.
    /// </summary>
    private readonly List<string> ParsedOptions;
    internal bool IsOnlyTest;



    /// <summary>
    /// Static default copied into IsInteractive by each new instance; -b or "--" clears it for the
    /// rest of the process.
    /// </summary>
    internal static bool Interactive = true;
    internal static bool Overwrite = false;

    internal List<string> ErrorMessages;
    /// <summary>
    /// Parser result: true when no error was recorded, or whenever "--" was reached.
    /// </summary>
    internal bool IsOk;

    internal TOptions(string[] aArgs) : base() { //Parsing command line options
      CommandLineArgs = "";
      ErrorMessages = new List<string>();
      CommandLineArgs = "";
      Service = "";
      SelectedProjectPath = new List<string>();
      UserName = "";
      Password = "";
      SampleSetNameInputList = new List<string>();
      SampleNameInputList = new List<string>();
      VialInputList = new List<string>();
      InjectionInputList = new List<Int32>();
      GetCentroidOption = TChannel.getCentroidData;
      IsInteractive = Interactive;
      FolderPath = "";
      ExchangeFile = "";
      LogFilename = "";
      IsOnlyTest = false;
      ParsedOptions = new List<string>();
      IsOk = ParseCommandLineArgs(aArgs);
    }

    /// <summary>
    /// The caller has already advanced aIdx past the option. If it is out of range, an error is
    /// recorded, no value is read, and the loop ends.
    /// </summary>
    private bool OptionHasValue(string aKey, int aIdx, int aLength) {
      if (aIdx >= aLength) {
        ErrorMessages.Add("Mising value for '" + aKey + "' option");
        return false;
      }
      return true;
    }

    private bool ParseCommandLineArgs(string[] aArgs) {
      int optLength = aArgs.Length;
      CommandLineArgs = "";
      var idx = 0;
      while (idx < optLength) {
        // Only the option name is lowercased; values are read from aArgs unchanged.
        string lOption = aArgs[idx].ToLower();
        // "--" ends parsing at once and returns true, which skips the folder and filter checks
        // below.
        if (lOption.Equals("--")) {
          IsOnlyTest = true;
          Interactive = false;
          return true;
        }

        bool skipStoringOption = false;
        // A repeat stops parsing with false; "-F x -f y" fails because both lowercase to "-f".
        if ( ParsedOptions.Contains(lOption) ) {
          ErrorMessages.Add("Duplicated option '" + lOption + "'");
          return false;
        }
        else if ( lOption.Equals("-b") ) {
          idx += 1;
          IsInteractive = false;
          Interactive = false;
          CommandLineArgs = CommandLineArgs + " -b";
        }
        else if ( lOption.Equals("-o") ) {
          idx += 1;
          Overwrite = true;
          CommandLineArgs = CommandLineArgs + " -o";
        }
        else if (lOption.Equals("-c")) {
          idx += 1;
          GetCentroidOption = true;
          CommandLineArgs = CommandLineArgs + " -c";
        }
        else if ( lOption.Equals("-f") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            FolderPath = aArgs[idx++];
            CommandLineArgs = CommandLineArgs + " -f " + FolderPath;
          }
        }
        else if ( lOption.Equals("-l") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            LogFilename = aArgs[idx++];
            CommandLineArgs = CommandLineArgs + " -l " + LogFilename;
          }
        }
        else if ( lOption.Equals("-e") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            ExchangeFile = aArgs[idx++];
            CommandLineArgs = CommandLineArgs + " -e " + ExchangeFile;
          }
        }
        else if ( lOption.Equals("-d") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            Service = aArgs[idx++];
            CommandLineArgs = CommandLineArgs + " -d " + Service;
          }
        }
        else if ( lOption.Equals("-p") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            // A project path such as "a/b/c" becomes the list [a, b, c].
            SelectedProjectPath = aArgs[idx++].Split('/').ToList();
            CommandLineArgs = CommandLineArgs + " -p " + string.Join("/", SelectedProjectPath);
          }
        }
        else if ( lOption.Equals("-u") ) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            UserName = aArgs[idx++];
            CommandLineArgs = CommandLineArgs + " -u " + UserName;
          }
        }
        else if (lOption.Equals("-k")) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            Password = aArgs[idx++];
            // The password value stays out of the echo.
            CommandLineArgs = CommandLineArgs + " -k *";
          }
        }
        else if (lOption.Equals("-s")) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            // One argument can hold several filters separated by '|'; "x|y" yields two patterns.
            SampleSetNameInputList = aArgs[idx++].Split('|').ToList();
            CommandLineArgs = CommandLineArgs + " -s " + string.Join("|", SampleSetNameInputList);
          }
        }
        else if (lOption.Equals("-n")) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            SampleNameInputList = aArgs[idx++].Split('|').ToList();
            CommandLineArgs = CommandLineArgs + " -n " + string.Join("|", SampleNameInputList);
          }
        }
        else if (lOption.Equals("-v")) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            VialInputList = aArgs[idx++].Split('|').ToList();
            CommandLineArgs = CommandLineArgs + " -v " + string.Join("|", VialInputList);
          }
        }
        else if (lOption.Equals("-i")) {
          if ( OptionHasValue(lOption, ++idx, optLength) ) {
            // A non-numeric entry adds to ErrorMessages.
            try {
              // idx advances before Split runs, so a failed parse still skips the value; the list
              // then stays the empty one from the constructor.
              InjectionInputList = aArgs[idx++].Split('|').Select(int.Parse).ToList();
            }
            catch (Exception e) when (e is FormatException || e is OverflowException) {
              ErrorMessages.Add("Invalid value for '" + lOption + "' option");
            }
            CommandLineArgs = CommandLineArgs + " -i " + string.Join("|",InjectionInputList);
          }
        }
        else {
          // Unknown options are reported and parsing goes on with the next argument.
          ErrorMessages.Add("Unknown option '" + lOption + "'");
          skipStoringOption = true;
          idx += 1;
        }

        // Store option
        if ( !skipStoringOption )
         { ParsedOptions.Add(lOption); }
      }

      //Verify parameter dependencies
      if (!IsInteractive && string.IsNullOrEmpty(FolderPath) ) {
        // Reached only when parsing ran to the end; non-interactive mode set by -b needs
        // FolderPath from -f.
        ErrorMessages.Add("Non-interactive mode requires an output directory (-f)");
      }
      // The filters are regular expressions; one that does not parse is reported here.
      foreach (string wPattern in SampleSetNameInputList.Concat(SampleNameInputList).Concat(VialInputList)) {
        try {
          // Building the Regex only validates the pattern. An invalid one throws
          // ArgumentException, which is recorded so every bad filter is reported together.
          new Regex(wPattern);
        }
        catch (ArgumentException e) {
          ErrorMessages.Add("Invalid filter pattern '" + wPattern + "': " + e.Message);
        }
      }

      // Errors from a missing value, a bad injection number, an unknown option or an invalid
      // filter all count here.
      return ErrorMessages.Count == 0;
    }



  }
}
