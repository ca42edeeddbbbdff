/*
 * Drives one export session against the Chromeleon SDK. Run checks the options, logs on with
 * command-line credentials, then interactively or silently with empty credentials, and then either
 * exports directly or shows a selection dialog and runs the export on a pool thread while a
 * progress form is modal. InternalRun exports each URI through TDataSet.Process, keeps the highest
 * partial return code, gathers every generated file and writes the exchange file from them.
 * GetUris runs the Chromeleon object picker for the selection UI, and the static ewh handle and
 * TOptions.interactive are shared with other code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using chromeleon2mcds.Mcds;
using NLog;
using NLog.Config;
using NLog.Targets;
using Thermo.Chromeleon.Sdk.Common;
using Thermo.Chromeleon.Sdk.Interfaces.Acquisition;
using Thermo.Chromeleon.Sdk.Interfaces.Data;
using Thermo.Chromeleon.Sdk.Interfaces.UserInterface;
using Thermo.Chromeleon.Sdk.Interfaces.UserManagement;


namespace chromeleon2mcds
{
    internal class TChromeleonInstance
    {
        /// <summary>
        /// Replaced by the selection form's options in interactive mode, so InternalRun and the
        /// later checks in Run see the user's choices and not the parsed command line.
        /// </summary>
        private TOptions Options;

        // Just to have an early control if Chromeleon interfaces are valid
        internal static bool TestChromeleon()
        {
            return true;
        }

        internal TChromeleonInstance( TOptions aOptions )
        {
            Options = aOptions;
        }

        /// <summary>
        /// Points the "log_file" target created in TLogger.Configure at the -l path; if the target
        /// is missing or the cast fails, the exception is caught and only a warning is logged.
        /// </summary>
        private void Prepare()
        {
            // If LogFilename is set then redirect LOG
            if ( !string.IsNullOrEmpty( Options.LogFilename ) )
            {
                TLogger.Debug( $"Redirect LOG to '{Options.LogFilename}'" );

                try
                {
                    ( ( FileTarget )LogManager.Configuration.FindTargetByName( "log_file" ) ).FileName = Options.LogFilename;
                    LogManager.ReconfigExistingLoggers();
                }
                catch
                {
                    TLogger.Warn( "Redirection of LOG failed" );
                }
            }
        }

        private bool AreValidCredentials()
        {
            // Both values must be non-empty; Password holds the encrypted form from TOptions, not
            // the plain text.
            return !string.IsNullOrEmpty( Options.UserName ) && !string.IsNullOrEmpty( Options.Password );
        }

        /// <summary>
        /// AutoReset gate: in interactive mode InternalRun blocks here until other code calls Set,
        /// and each Set releases exactly one wait.
        /// </summary>
        internal static EventWaitHandle ewh = new( false, EventResetMode.AutoReset );

        /// <summary>
        /// Async void, so Run returns from this call at once and shows FormDisplay; the form is
        /// told the return code through Finished when InternalRun completes.
        /// </summary>
        private async void AsyncRun()
        {
            int ReturnCode = await System.Threading.Tasks.Task.Run( () => InternalRun() );
            FormDisplay.Instance.Finished( ReturnCode );
        }

        /// <summary>
        /// Returns 0 on success, the highest code from TDataSet.Process, or -1
        /// (ApplicationException, including the no-.mcds check), -11 (IOException, such as a
        /// directory that could not be created) or -102 (any other exception).
        /// </summary>
        private int InternalRun()
        {
            if ( TOptions.interactive ) { ewh.WaitOne(); }

            int ReturnCode = 0;

            TLogger.Info( "Starting export to MCDS format" );

            TLogger.Interactive( "\n" );

            try
            {
                TFileSystem.SetupDirectory( Options.BaseDirectoryPath );

                TLogger.Debug( "Processing ..." );

                List<string> GeneratedFiles = [];

                // last is fixed before the loop and used only to print a separator between URIs,
                // not after the final one.
                for ( int last = Options.ChromeleonUris.Count - 1, i = 0; i <= last; i++ )
                {
                    string uri = Options.ChromeleonUris[ i ];
                    var T = new TTiming( "Processing URI" );

                    // Metadata is rebuilt for every URI, so each gets its own UTC timestamp, and
                    // it is passed by ref because Process receives the list to work with.
                    List<TMetadata> EmpowerMetadata = GetMcdsEmpowerMetadata();
                    List<string> LocalGeneratedFiles = [];
                    int PartialReturnCode = TDataSet.Process( uri, Options, ref EmpowerMetadata, ref LocalGeneratedFiles );

                    // Keeps the largest code seen: partial codes 0, 2 and 1 leave 2; a negative
                    // partial code never replaces the starting 0.
                    if ( ReturnCode < PartialReturnCode ) { ReturnCode = PartialReturnCode; }

                    GeneratedFiles.AddRange( LocalGeneratedFiles );

                    T.StopAndLog();

                    if ( i != last )
                    {
                        TLogger.Interactive( $" -- " );
                    }
                }

                TLogger.Interactive( "\n" );

                // Only files ending in ".mcds" count here; other generated files alone still make
                // the run fail.
                if ( GeneratedFiles.Where( x => x.EndsWith( ".mcds" ) ).ToList().Count == 0 ) { throw new ApplicationException( "No injections were actually processed" ); }

                // Runs only after every URI has been processed, so the exchange file lists the
                // files from all of them.
                TExchange.GenerateExchangeFile( Options.ExchangeFile, Options.BaseDirectoryPath, GeneratedFiles );

                TLogger.Debug( "ALL URI have been processed" );
            }
            catch ( ApplicationException e )
            {
                TLogger.Error( e.Message );
                ReturnCode = -1;
            }
            catch ( IOException e )
            {
                TLogger.Error( e.Message );
                ReturnCode = -11;
            }
            catch ( Exception e )
            {
                TLogger.Error( e.Message );
                ReturnCode = -102;
            }

            return ReturnCode;
        }

        /// <summary>
        /// Return codes: 0 in test-only mode, -101 for invalid options, -1 when logon fails, 1 when
        /// the user aborts or cancels, otherwise the export code.
        /// </summary>
        internal int Run()
        {
            var TOTAL = new TTiming( "Run" );

            // Test-only mode returns before logging is redirected and before the SDK scope is
            // opened.
            if ( Options.IsOnlyTest )
            {
                return 0;
            }

            // Runs before the options check so that its error messages already go to the
            // redirected log file.
            Prepare();

            if ( !Options.IsOk )
            {
                foreach ( string msg in Options.ErrorMessages )
                {
                    TLogger.Error( msg );
                }
                return -101;
            }

            int ReturnCode = 0;

            // Every SDK call below sits inside this scope; the early returns also leave it and
            // dispose it.
            using ( new CmSdkScope() )
            {
                // Null when no role of that name is available; that value is passed on to the
                // silent logon calls as is.
                IRole role = CmSdk.Logon.AvailableRoles.FirstOrDefault( r => string.Equals( r.Name, "Full Access" ) );

                //Attempt to logon in silent mode using specified credentials
                if ( AreValidCredentials() )
                {
                    try
                    {
                        // The password is decrypted only here, with the key of the same process
                        // that encrypted it in TOptions.
                        CmSdk.Logon.DoSilentLogon( Options.UserName, Utils_Crypt.DecryptString( Options.Password ), role );
                    }
                    catch ( UserManagementException )
                    {
                        TLogger.Warn( "Login with command line credentials failed" );
                    }
                }

                //Attempt to logon in silent mode
                if ( !CmSdk.Logon.IsLoggedOn )
                {
                    try
                    {
                        if ( TOptions.interactive )
                        {
                            CmSdk.Logon.DoLogon();

                            if ( !CmSdk.Logon.IsLoggedOn )
                            {
                                TLogger.Info( "Logon aborted" );
                                Finish();
                                return 1;
                            }
                        }
                        else
                        {
                            // Non-interactive fallback with empty credentials; a
                            // UserManagementException from it is swallowed, so the IsLoggedOn
                            // check below decides the outcome.
                            CmSdk.Logon.DoSilentLogon( "", "", role  );
                        }
                    }
                    catch ( UserManagementException )
                    {
                    }
                }

                if ( !CmSdk.Logon.IsLoggedOn )
                {
                    Finish();
                    TLogger.Error( "Login failed" );
                    return -1;
                }

                TLogger.Trace( "User is " + CmSdk.Logon.LoggedOnUserName );

                if ( TOptions.interactive )
                {
                    // The selection form may change the options, and Options is replaced with them
                    // before the export starts.
                    FormSelection F = new( Options );
                    if ( F.ShowDialog() != DialogResult.OK )
                    {
                        return CanceledByUser();
                    }

                    F.AutoLoad = false;
                    Options = F.Options;

                    // Sent the execution to a thread
                    AsyncRun();

                    // Modal until closed; its ReturnCode is read afterwards, so it must be set
                    // from the Finished call made by AsyncRun.
                    FormDisplay FD = new();
                    FD.ShowDialog();

                    ReturnCode = FD.ReturnCode;
                }
                else
                {
                    ReturnCode = InternalRun();
                }

                //If Options.ChromeleonUris.Count==0 then the process has been canceled
                if ( Options.ChromeleonUris.Count == 0 )
                {
                    return CanceledByUser();
                }

                CmSdk.Logon.DoLogoff();
            }
            Finish();
            TOTAL.StopAndLog();

            return ReturnCode;
        }

        private void Finish()
        {
            TLogger.Debug( "Execution finished" );
        }

        /// <summary>
        /// The one-second pause comes before the caller receives code 1.
        /// </summary>
        private int CanceledByUser()
        {
            TLogger.Info( "Process canceled" );
            Thread.Sleep( 1000 );
            return 1;
        }

        /// <summary>
        /// Builds a new list on each call; the UTC time is taken when it is called, once per URI in
        /// InternalRun.
        /// </summary>
        private List<TMetadata> GetMcdsEmpowerMetadata()
        {
            List<TMetadata> EmpowerMetadata = [];

            TBase.AddMetadata( ref EmpowerMetadata, "UTCDateTime", DateTime.UtcNow.ToString() );
            TBase.AddMetadata( ref EmpowerMetadata, "CommandLineArgs", Options.CommandLineArgs );

            TBase.AddMetadata( ref EmpowerMetadata, "Username", Options.UserName );
            TBase.AddMetadata( ref EmpowerMetadata, "SequenceUri", Options.ChromeleonUris );
            TBase.AddMetadata( ref EmpowerMetadata, "ChromeleonUris", string.Join( "|", Options.ChromeleonUris ) );
            TBase.AddMetadata( ref EmpowerMetadata, "Interactive", TOptions.interactive );

            return EmpowerMetadata;
        }

        /// <summary>
        /// The type saved by GetUris as the last selection is added first; when the registry has no
        /// value, the default "injection" ordering is used.
        /// </summary>
        private static void AddFilters( IObjectPickerDialog aPicker )
        {
            string LastSelectionType = WindowsRegistry.GetValue( WindowsRegistry.cKeyLastSelectionType, "injection" );

            if ( LastSelectionType.Equals( "folder" ) )
            {
                aPicker.AddFilter( typeof( IFolder ) );
                aPicker.AddFilter( typeof( IInjection ) );
                aPicker.AddFilter( typeof( ISequence ) );
            }
            else if ( LastSelectionType.Equals( "sequence" ) )
            {
                aPicker.AddFilter( typeof( ISequence ) );
                aPicker.AddFilter( typeof( IFolder ) );
                aPicker.AddFilter( typeof( IInjection ) );
            }
            else
            {
                aPicker.AddFilter( typeof( IInjection ) );
                aPicker.AddFilter( typeof( ISequence ) );
                aPicker.AddFilter( typeof( IFolder ) );
            }
        }

        /// <summary>
        /// Clears all ref outputs, shows the object picker and returns the URLs of the selected
        /// injections, sequences and folders. Each output list holds unique names, with folders
        /// stored as vault-relative paths. On cancel it returns an empty list with empty outputs;
        /// on OK the selection must span exactly one data vault, otherwise it throws
        /// ApplicationException.
        /// </summary>
        internal static List<string> GetUris( ref List<string> injections, ref List<string> sequences, ref List<string> folders, ref string dataVault )
        {
            List<string> selectedUris = ( [] );
            HashSet<string> injectionsUnique = ( [] );
            HashSet<string> sequencesUnique = ( [] );
            HashSet<string> foldersUnique = ( [] );
            HashSet<string> vaultsUnique = ( [] );

            injections.Clear();
            sequences.Clear();
            folders.Clear();
            dataVault = "";

            //Create and show ObjectPicker
            var pickerDialog = CmSdk.GetUserInterfaceFactory().CreateObjectPickerDialog();
            AddFilters( pickerDialog );

            if ( pickerDialog.ShowDialog() == DialogResult.OK )
            {
                foreach ( var selectedUrl in pickerDialog.SelectedUrls )
                {
                    // A URL that cannot be loaded as a data item aborts the whole selection.
                    if ( !CmSdk.GetItemFactory().TryGetItem<IDataItem>( selectedUrl, out var selectedItem ) )
                    {
                        throw new ApplicationException( $"The loading of '{selectedUrl}' failed" );
                    }
                    selectedItem.Reload();

                    if ( selectedItem is IInjection Injection )
                    {
                        // The registry is written once per item, so the type of the last item in
                        // the selection decides the next filter order.
                        WindowsRegistry.UpdateKey( WindowsRegistry.cKeyLastSelectionType, "injection" );

                        injectionsUnique.Add( Injection.Name );
                        if ( Injection.Parent is ISequence Sequence )
                        {
                            sequencesUnique.Add( Sequence.Name );
                            if ( Sequence.Parent is IFolder Folder )
                            {
                                foldersUnique.Add( GetRelativeUrl( Folder ) );
                            }
                        }
                        else if ( Injection.Parent is IFolder Folder )
                        {
                            // An injection directly in a folder stores the folder's full URL here,
                            // not the vault-relative path.
                            foldersUnique.Add( Folder.Url.ToString() );
                        }
                    }
                    else if ( selectedItem is ISequence Sequence )
                    {
                        WindowsRegistry.UpdateKey( WindowsRegistry.cKeyLastSelectionType, "sequence" );

                        sequencesUnique.Add( Sequence.Name );
                        if ( Sequence.Parent is IFolder Folder )
                        {
                            foldersUnique.Add( GetRelativeUrl( Folder ) );
                        }
                    }
                    else if ( selectedItem is IFolder Folder )
                    {
                        WindowsRegistry.UpdateKey( WindowsRegistry.cKeyLastSelectionType, "folder" );

                        foldersUnique.Add( GetRelativeUrl( Folder ) );
                    }
                    else
                    {
                        // Items of any other type add neither a URL nor a vault, so a selection
                        // made only of them leaves zero vaults and fails the check below.
                        continue;
                    }

                    selectedUris.Add( selectedUrl.ToString() );
                    vaultsUnique.Add( selectedItem.DataVault.ToString() );
                }

                TLogger.Info( "Selected URIs: " + string.Join( ",", selectedUris ) );

                // Zero vaults (nothing usable selected) or two or more vaults both count as an
                // inconsistent selection.
                if ( vaultsUnique.Count != 1 ) { throw new ApplicationException( "Inconsistent selection" ); }
            }

            injections = [.. injectionsUnique];
            sequences = [.. sequencesUnique];
            folders = [.. foldersUnique];
            // Empty when the picker was cancelled, since no vault was collected.
            dataVault = vaultsUnique.Count > 0 ? vaultsUnique.First() : "";

            return selectedUris;
        }

        /// <summary>
        /// Strips the vault prefix from the folder URL: with vault "V" and URL "V/A/B" it returns
        /// "/A/B"; an empty vault or a URL that does not start with the vault throws.
        /// </summary>
        private static string GetRelativeUrl( IFolder folder )
        {
            string url = folder.Url.ToString();
            string vault = folder.DataVault.ToString();
            if ( vault.Length == 0 || !url.StartsWith( vault ) ) { throw new ApplicationException( $"Inconsistent folder '{folder.Url}' selection" ); }
            return url.Substring( vault.Length );
        }
    }
}
