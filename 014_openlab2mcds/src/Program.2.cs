/*
 * Supporting types for the converter's command line and environment. TOptions parses the arguments
 * in its constructor into settings and a list of error messages. It also rebuilds an argument
 * string for a child process, and its static Interactive and Overwrite flags are shared
 * program-wide. TTiming measures named steps and sums those marked external into a static total.
 * Utils_Crypt encrypts and decrypts strings with AES under a key made once per process, and
 * WindowsRegistry reads and writes a fixed set of string values under one per-user registry key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;
using Agilent.OpenLab.RawData;
using Agilent.OpenLab.Services.Framework;
using Agilent.OpenLab.SharedServices.Common;
using Agilent.OpenLab.Storage;
using openlab2mcds.Mcds;

namespace openlab2mcds
{
    // ------------------------------------------------------------------------
    internal class TOptions
    {
        /// <summary>
        /// These are static, so parsing changes them for the whole program, and a later TOptions
        /// keeps anything an earlier one set.
        /// </summary>
        internal static bool  Interactive = true;
        internal static bool  Overwrite   = false;

        internal string            CommandLineArgs;
        internal string            UserName;
        internal string            Password;
        internal string            UserTicket;
        internal string            BaseDirectoryPath;
        internal string            ExchangeFile;
        internal string            LogFilename;
        internal string            ProjectName;
        internal List<String>      FolderPath;
        internal List<String>      SequenceList;
        internal List<String>      InjectionList;
        /// <summary>
        /// True only when no error message was collected, or when parsing stopped at the --
        /// argument.
        /// </summary>
        internal bool              IsOk;
        internal List<String>      ErrorMessages;
        /// <summary>
        /// Lowercased option names seen so far, used to reject repeats.
        /// </summary>
        private  readonly List<String> ParsedOptions;
        internal bool              IsOnlyTest;
    
        // ---------------------------------------------
		internal TOptions( string[] aArgs )
		{
			CommandLineArgs   = "";
			UserName          = "";
			Password          = "";
			UserTicket        = "";
			BaseDirectoryPath = "";
			ExchangeFile      = "";
			LogFilename       = "";
			ProjectName       = "";
			FolderPath        = new List<String>();
			SequenceList      = new List<String>();
			InjectionList     = new List<String>();
			ErrorMessages     = new List<String>();
			ParsedOptions     = new List<String>();
			IsOnlyTest        = false;

			// Parsing runs last, after every field has its default, because it both fills the
			// fields and appends to ErrorMessages.
			IsOk = ParseCommandLineArgs( aArgs );
		}

        // ---------------------------------------------
        private bool OptionHasValue( string aKey, int aIdx,  int aLength )
        {
            // aIdx is the position after the option, already incremented by the caller; when it
            // reaches the argument count, the option was the last argument and has no value.
            if( aIdx >= aLength)
            {
                ErrorMessages.Add( "Mising value for '" + aKey + "' option" );
                return false;
            }
            return true;
        }

        // ---------------------------------------------
        private bool ParseCommandLineArgs( string[] aArgs )
        {
            int AL = aArgs.Length;
            CommandLineArgs = "";

            // Each branch moves i past the option and its value itself, because the loop has no
            // increment of its own.
            int i = 0;
            while( i < AL )
            {
                // Only the option name is lowercased for matching; values are taken from aArgs as
                // given.
                string arg = aArgs[i].ToLower();

                // ignore others
                if( arg.Equals( "--" ) )
                {
                    // This ends parsing at once with success, so later arguments are ignored and
                    // the empty-injection and mandatory-option checks below are skipped.
                    IsOnlyTest  = true;
                    Interactive = false;
                    return true;
                }

                bool unknown = false;

                // Duplicates are checked after lowercasing, so -D followed by -d counts as a
                // repeat and stops parsing with false.
                if( ParsedOptions.Contains(arg))
                {
                    ErrorMessages.Add( "Duplicated option '" + arg + "'" );
                    return false;
                }

                // verify option withou any value type
                if( arg.Equals( "-b" ) )
                {
                    i++;

                    Interactive = false; // -b : non interactive mode

                    CommandLineArgs += " -b";
                } else
                if( arg.Equals( "-o" ) )
                {
                    i++;

                    Overwrite        = true;
                                     
                    CommandLineArgs += " -o";
                } else

                // verify option whit value type
                if( arg.Equals( "-d" ) )
                {
                    // When the value is missing, i already equals the argument count, so continue
                    // ends the loop with the error recorded.
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    // Double quotes are removed from the directory path.
                    BaseDirectoryPath = aArgs[i++].Replace("\"", "");

                    CommandLineArgs += " -d " + BaseDirectoryPath;
                } else
                if( arg.Equals( "-e" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    ExchangeFile = aArgs[i++];

                    CommandLineArgs += " -e " + ExchangeFile;
                } else
                if( arg.Equals( "-l" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    LogFilename = aArgs[i++];

                    CommandLineArgs += " -l " + LogFilename;
                } else
                if( arg.Equals( "-p" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    ProjectName = aArgs[i++];

                    CommandLineArgs += " -p " + ProjectName;
                } else
                if( arg.Equals( "-f" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    // The folder path is split on slashes, so Projects/A/B becomes the list
                    // Projects, A, B, and it is joined back the same way for CommandLineArgs.
                    FolderPath = aArgs[i++].Split( new char[] { '/' } ).ToList();

                    CommandLineArgs += " -f \"" + String.Join("/", FolderPath ) + "\"";
                } else
                if( arg.Equals( "-s" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    // Sequences and injections are pipe-separated lists; for example a|b gives two
                    // names.
                    SequenceList = aArgs[i++].Split(new char[] { '|' }).ToList();
                    
                    CommandLineArgs += " -s \"" + String.Join( "|", SequenceList ) + "\"";
                } else
                if( arg.Equals( "-i" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    InjectionList = aArgs[i++].Split(new char[] { '|' }).ToList();

                    CommandLineArgs += " -i \"" + String.Join( "|", InjectionList )  + "\"";
                } else
                if( arg.Equals( "-u" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    UserName = aArgs[i++];

                    CommandLineArgs += " -u " + UserName;
                } else
                if( arg.Equals( "-k" ) )
                {
                    if( !OptionHasValue( arg, ++i, AL ) )
                        continue;

                    // The password is kept only in encrypted form, using the per-process key of
                    // Utils_Crypt.
                    Password = Utils_Crypt.EncryptString( aArgs[i++] );

                    // Non data/password must be passed to child process.
                    // EncryptString does not return a reversible string and must be sent by parameter
                    CommandLineArgs += " -k *";
                } else
                {
                    // Unknown options are reported but parsing goes on with the next argument.
                    // They are not added to ParsedOptions, so a repeated unknown option is
                    // reported again rather than as a duplicate.
                    ErrorMessages.Add( "Unknown option '" + arg + "'" );
                    unknown = true;
                    i++;
                }

                if( !unknown )
                    ParsedOptions.Add( arg );
            }

            // Only one empty name is removed, and an error is raised only if nothing is left. For
            // example, -i with an empty value splits to one empty entry and ends as an empty list.
            if( InjectionList.Contains( "" ) )
            {
                InjectionList.Remove( "" );

                if( InjectionList.Count == 0)
                    ErrorMessages.Add( "An empty injection name is not allowed" );
            }

            // verify mandatory options
            if( !Interactive && String.IsNullOrEmpty( BaseDirectoryPath ) )
                ErrorMessages.Add( "Non-interactive mode requires a directory name" );

            if( !Interactive && String.IsNullOrEmpty( ProjectName ) )
                ErrorMessages.Add( "Non-interactive mode requires a project name (-p).");

            // Any message collected above, including unknown options and missing values, makes the
            // result false.
            return ErrorMessages.Count == 0;
        }
    }

    // ------------------------------------------------------------------------
    internal class TTiming
    {
        /// <summary>
        /// Shared total of milliseconds from every StopAndLog call on an instance created as
        /// external.
        /// </summary>
        internal static long ExternalTime = 0;

        private readonly Stopwatch Timer;
        private readonly string    Label;
        private readonly bool      IsExternal;
        private readonly string    ExternalTag;

        // ---------------------------------------------
        internal TTiming( string aLabel, bool aIsExternal=false )
        {
            Label       = aLabel;
            // The stopwatch starts in the constructor, so the measured span runs from construction
            // to Stop or StopAndLog.
            Timer       = System.Diagnostics.Stopwatch.StartNew();
            IsExternal  = aIsExternal;
            ExternalTag = IsExternal ? " (EXT)" : "";
        }

        // ---------------------------------------------
        internal void Stop()
        {
            // Stop writes to the console only and does not add to ExternalTime.
            Timer.Stop();
            Console.WriteLine( String.Format( "TIMING{0} {1} = {2} ms", ExternalTag, Label, Timer.ElapsedMilliseconds ));
        }

        // ---------------------------------------------
        internal void StopAndLog()
        {
            Timer.Stop();

            if( IsExternal )
                ExternalTime += Timer.ElapsedMilliseconds;   

            TLogger.Trace( String.Format("TIMING{0} {1} = {2} ms", ExternalTag, Label, Timer.ElapsedMilliseconds ));
        }

        // ---------------------------------------------
        internal static void LogExternalTime()
        {
            TLogger.Trace( String.Format("TIMING External time = {0} ms", ExternalTime ));    
        }
    }

    // ------------------------------------------------------------------------
    internal class Utils_Crypt
    {
        /// <summary>
        /// tarabelo is the 32-byte SHA-256 hash of a GUID created when the class is first used. It
        /// serves as an AES-256 key that differs on each run, so text encrypted in one process
        /// cannot be decrypted in another.
        /// </summary>
        private static readonly byte[] tarabelo = System.Security.Cryptography.SHA256.Create().ComputeHash( System.Text.Encoding.UTF8.GetBytes( Guid.NewGuid().ToString() ) );

        // ---------------------------------------------
        internal static string EncryptString( string text )
        {
            using (System.Security.Cryptography.Aes aesAlg = System.Security.Cryptography.Aes.Create())
            {
                aesAlg.Key = tarabelo;
                // DecryptString uses the same fixed 16-byte IV, so changing one side without the
                // other breaks decryption.
                aesAlg.IV = new byte[16];

                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (var msEncrypt = new System.IO.MemoryStream())
                {
                    // These using blocks must close before ToArray, so that the writer flushes and
                    // the crypto stream writes its final padded block.
                    using (var csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                    using (var swEncrypt = new System.IO.StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(text);
                    }
                    byte[] result = msEncrypt.ToArray();
                    // The ciphertext is returned as Base64, which is the form DecryptString
                    // expects.
                    return Convert.ToBase64String(result);
                }
            }
        }


        // ---------------------------------------------
        internal static string DecryptString( string cipherText )
        {
            // Create an Aes object 
            // with the specified key and IV. 
            using( Aes aesAlg = Aes.Create() )
            {
                // Create a decryptor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor( tarabelo, new byte[ 16 ] );

                // Create the streams used for decryption. 
                using( MemoryStream msDecrypt = new MemoryStream( Convert.FromBase64String( cipherText ) ) )
                {
                    // Reading through the stream decrypts and strips padding; a wrong key or
                    // altered input can make the read throw.
                    using( CryptoStream csDecrypt = new CryptoStream( msDecrypt, decryptor, CryptoStreamMode.Read ) )
                    {  
                        using( StreamReader srDecrypt = new StreamReader( csDecrypt ) )
                        {
                            //Read the decrypted bytes from the decrypting stream. 
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }       
    }

    // ------------------------------------------------------------------------
    internal class WindowsRegistry
    {
        /// <summary>
        /// Path parts under the current user's hive: the first constant is the subkey under
        /// SOFTWARE, and cKeyApp is nested beneath it.
        /// </summary>
        internal static string cKeyElraLix         = @"SOFTWARE\Elralix Research S.L.";
        internal static string cKeyApp               = @"Openlab2mcds";
        internal static string cKeyAutomaticallyClose = @"AutomaticallyClose";
        internal static string cKeyOverwrite         = @"Overwrite";
        internal static string cKeyLastDirectory     = @"LastDirectory";
        internal static string cKeyLastSelectionType = @"LastSelectionType";
        internal static string cKeyLastUserName      = @"LastUserName";
        internal static string cKeyAgilentPath       = @"AgilentPath";

		// ---------------------------------------------
		static private bool IsValidKey( string key )
		{
			// Only these six value names can be used; UpdateKey ignores any other name, and
			// GetValue returns the default for it.
			return ( key == cKeyAutomaticallyClose ||  
					 key == cKeyLastDirectory      ||
                     key == cKeyOverwrite          ||
                     key == cKeyLastSelectionType  ||
				     key == cKeyLastUserName       ||
				     key == cKeyAgilentPath );
		}

		// ---------------------------------------------
		internal static void UpdateKey( string key, string value )
		{
			if( !IsValidKey( key ) )
				return;

			// HKEY_CURRENT_USER\SOFTWARE\Elralix Research S.L.\Openlab2mcds 
			Microsoft.Win32.RegistryKey mestrekey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( cKeyElraLix );
			// CreateSubKey opens each level or creates it if missing, so the first write sets up
			// the path; exceptions here are not caught.
			Microsoft.Win32.RegistryKey appkey = mestrekey.CreateSubKey( cKeyApp ); 

			// Values are always stored as strings.
			appkey.SetValue( key, value, Microsoft.Win32.RegistryValueKind.String );

			appkey.Close();
			mestrekey.Close();
		}

		// ---------------------------------------------
		internal static string GetValue( string key, string aDefault="" )
		{
			if( !IsValidKey( key ) )
				return aDefault;

			string result = aDefault;

			// HKEY_CURRENT_USER\SOFTWARE\Elralix Research S.L.\Openlab2mcds 
			try
			{
				// OpenSubKey returns null when the key does not exist, so a user who never saved a
				// setting gets aDefault.
				Microsoft.Win32.RegistryKey mestrekey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( cKeyElraLix );
				if( mestrekey != null )
				{
					try
					{
						Microsoft.Win32.RegistryKey appkey = mestrekey.OpenSubKey( cKeyApp );
						if( appkey != null )
						{
							try
							{
								// Registry GetValue falls back to aDefault when the value name is
								// absent, and ToString turns any stored kind into text.
								result = appkey.GetValue( key, aDefault ).ToString();
							} catch
							{
							}

							appkey.Close();
						}
					} catch
					{
					}

					mestrekey.Close();
				}
			} catch
			{
			}

			// A failure at any level leaves result at aDefault.
			return result;
		}
    }
}

// Namespace openlab2mcds
