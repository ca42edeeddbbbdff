/*
 * Parses the command line into the settings for one run. interactive and overwrite are static and
 * read across the program, while the other fields belong to the instance. Parsing fills the
 * fields, builds a printable copy of the arguments with the password masked, and records problems
 * in ErrorMessages; IsOk is true only when no message was recorded, and the "--" argument switches
 * to test-only mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thermo.Chromeleon.Sdk.Common;
using Thermo.Chromeleon.Sdk.Interfaces.Data;


namespace chromeleon2mcds
{
    internal class TOptions
    {
        /// <summary>
        /// Starts true, and only -b or "--" make it false.
        /// </summary>
        internal static bool interactive = true;
        internal static bool overwrite = false;
        internal string UserName;
        internal string Password;

        internal List<string> ChromeleonUris;
        internal string BaseDirectoryPath;
        internal string ExchangeFile;
        internal string LogFilename;

        internal string CommandLineArgs;

        /// <summary>
        /// Messages Run prints when IsOk is false; a duplicated option is logged directly and is
        /// not added here.
        /// </summary>
        internal List<string> ErrorMessages;
        internal bool IsOk;
        internal bool IsOnlyTest;

        internal TOptions( string[] aArgs )
        {
            CommandLineArgs = "";
            UserName = "";
            Password = "";
            ChromeleonUris = [];
            BaseDirectoryPath = "";
            ExchangeFile = "";
            LogFilename = "";
            ErrorMessages = [];
            IsOnlyTest = false;

            IsOk = ParseCommandLineArgs( aArgs );
        }

        private bool OptionHasValue( string aKey, int aIdx, int aLength )
        {
            if ( aIdx >= aLength )
            {
                ErrorMessages.Add( $"Mising value for '{aKey}' option" );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Option names are compared in lower case, but values are read from the original
        /// arguments, so paths, user names and URIs keep their case.
        /// </summary>
        private bool ParseCommandLineArgs( string[] aArgs )
        {
            int n = aArgs.Length;
            List<string> Options = [];
            CommandLineArgs = "";
            int i = 0;
            while ( i < n )
            {
                string arg = aArgs[ i ].ToLower();

                // "--" ends parsing at once and returns true, ignoring any later arguments and
                // skipping the non-interactive checks below.
                if ( arg.Equals( "--" ) )
                {
                    IsOnlyTest = true;
                    interactive = false;
                    return true;
                }
                bool isValidOption = true;

                // A repeated option stops parsing with false; options already parsed stay set.
                if ( Options.Contains( arg ) )
                {
                    TLogger.Error( "Duplicated option '" + arg + "'" );
                    return false;
                }


                if ( arg.Equals( "-b" ) )
                {
                    i++;
                    interactive = false;
                    CommandLineArgs += " -b";
                }
                else if ( arg.Equals( "-o" ) )
                {
                    i++;
                    overwrite = true;
                    CommandLineArgs += " -o";
                }
                else if ( arg.Equals( "-d" ) )
                {
                    // ++i moves to the value first; for args ["-d"] n is 1, i becomes 1, the
                    // missing value is recorded and the loop ends because i equals n.
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        BaseDirectoryPath = aArgs[ i++ ];
                        CommandLineArgs += " -d " + BaseDirectoryPath;
                    }
                }
                else if ( arg.Equals( "-e" ) )
                {
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        ExchangeFile = aArgs[ i++ ];
                        CommandLineArgs += " -e " + ExchangeFile;
                    }
                }
                else if ( arg.Equals( "-l" ) )
                {
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        LogFilename = aArgs[ i++ ];
                        CommandLineArgs += " -l " + LogFilename;
                    }
                }
                else if ( arg.Equals( "-u" ) )
                {
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        UserName = aArgs[ i++ ];
                        CommandLineArgs += " -u " + UserName;
                    }
                }
                else if ( arg.Equals( "-k" ) )
                {
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        // The password is stored only in encrypted form and shown as "*" in
                        // CommandLineArgs, which goes into the export metadata.
                        Password = Utils_Crypt.EncryptString( aArgs[ i++ ] );
                        CommandLineArgs += " -k *";
                    }
                }
                else if ( arg.Equals( "-c" ) )
                {
                    if ( OptionHasValue( arg, ++i, n ) )
                    {
                        // A single argument holds every URI separated by '|': "a|b" gives two
                        // URIs.
                        ChromeleonUris = aArgs[ i++ ].Split( '|' ).ToList();
                        CommandLineArgs += $" -c {string.Join( "|", ChromeleonUris )}";
                    }
                }
                else
                {
                    // Unknown options are not added to the seen list, so a repeated unknown option
                    // is reported each time.
                    ErrorMessages.Add( $"Unknown option '{arg}'" );
                    isValidOption = false;
                    i++;
                }

                if (isValidOption ) { Options.Add( arg ); }
            }

            // Batch mode needs both -d and -c: "-b -c x" fails only for the missing directory.
            if ( !interactive )
            {
                if ( string.IsNullOrEmpty( BaseDirectoryPath ) ) { ErrorMessages.Add( "Non-interactive mode requires a directory name" ); }
                if ( ChromeleonUris.Count == 0 ) { ErrorMessages.Add( "Non-interactive mode requires a Chromeleon URI (-c)." ); }
            }

            return ErrorMessages.Count == 0;
        }
    }
}
