/*
 * Runs one export from Empower to MCDS files. It checks the options and logs into Empower to pick
 * projects and injections, either through FormSelection or from command-line filters. It then
 * hands the project tree, the injection IDs and run metadata to TDataSet.Process, and writes an
 * exchange file listing the results. Run drives a whole run and returns a numeric status, with its
 * catch blocks mapping failures to negative codes. InjectionsIds is filled by GetInjections or the
 * selection form before Process reads it; Services is also used by TEmpowerSession, and
 * TestEmpower by Program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using empower2mcds.Mcds;
using MillenniumToolkit;
using NLog;
using NLog.Targets;

namespace empower2mcds {
    class TEmpowerInstance {

        #region VARIABLES Y PROPIEDADES

        /// <summary>
        /// Replaced by the form's Options when interactive selection ends with OK.
        /// </summary>
        private TOptions Options;

        /// <summary>
        /// IDs of the injections chosen for export, sorted ascending when built by GetInjections;
        /// empty when no filters are given.
        /// </summary>
        internal List<int> InjectionsIds;

        #endregion
        #region CONSTRUCTORS Y DESTRUCTORES
        internal TEmpowerInstance(TOptions aOptions) {
            Options = aOptions;

            InjectionsIds = new List<int>();
        }

        #endregion
        #region METODOS AUXILIARES

        /// <summary>
        /// When a log file name is given, this points the NLog target named "log_file" (created in
        /// TLogger.Configure) at it. Any failure, such as the target being missing or of another
        /// type, only logs a warning, and logging stays on the default file.
        /// </summary>
        void Prepare() {
            if (!string.IsNullOrEmpty(Options.LogFilename)) {
                TLogger.Debug("Redirect LOG to '" + Options.LogFilename + "'");
                try {
                    FileTarget fileTarget = (FileTarget)LogManager.Configuration.FindTargetByName("log_file");

                    fileTarget.FileName = Options.LogFilename;

                    LogManager.ReconfigExistingLoggers();
                }
                catch {
                    TLogger.Warn("Redirection of LOG failed");
                }
            }
        }
        #endregion
        #region METODOS PUBLICOS

        /// <summary>
        /// Status codes: 0 for test-only runs, -101 for invalid options, 1 when the selection
        /// dialog is cancelled, and -1 for login, project or output-path failures and
        /// ApplicationException. IOException gives -11 and any other exception -102; otherwise the
        /// value comes from TDataSet.Process.
        /// </summary>
        internal int Run() {
            if (Options.IsOnlyTest) {
                return 0;
            }

            // Done before the option check, so option errors below already go to the requested log
            // file.
            Prepare();

            int wResult = 0;

            if (!Options.IsOk) {
                foreach (string E in Options.ErrorMessages) {
                    TLogger.Error(E);
                }
                return -101;
            }

            TProject wProjectTree = new TProject();

            try {
                string wIdent = "";

                if (Options.IsInteractive) {
                    FormSelection wFormSelection = new FormSelection(Options);
                    wFormSelection.ShowDialog();
                    // Any result other than OK or Cancel continues with the empty project tree and
                    // the current options.
                    if (wFormSelection.DialogResult == DialogResult.OK) {
                        wProjectTree = wFormSelection.ProjectTree;
                        Options = wFormSelection.Options;
                        InjectionsIds = wFormSelection.InjectionsIds;
                    }
                    else if (wFormSelection.DialogResult == DialogResult.Cancel) {
                        TLogger.Info("Process canceled");
                        return 1;
                    }
                }
                else {
                    // ProjectNames fills wProjectTree and returns "" on success or an error text.
                    // An empty tree, whether from a failed login or from no projects, ends the run
                    // with that text.
                    wIdent = ProjectNames(Options.Service, Options.UserName, Options.Password, ref wProjectTree);
                    if (wProjectTree.Count == 0) {
                        TLogger.Error(wIdent);
                        return -1;
                    }
                    // Exceptions from GetInjections, such as a failed fetch, land in the catch
                    // below and are reported as a login failure.
                    GetInjections();
                }

            }
            catch(Exception e) {
                TLogger.Error("Login failed: " + e.Message);
                return -1;
            }

            TLogger.Info("Starting export to MCDS format");
            TLogger.Interactive("\n");

            try {
                if (Options.FolderPath.Length > 0) {
                    // The selected path parts are joined here; a zero-length result means no
                    // project was chosen.
                    if (string.Join("/", Options.SelectedProjectPath).Length == 0) {
                        TLogger.Info("Null project path");
                        wResult = -1;
                    }
                    else {
                        TFileSystem.SetupDirectory(Options.FolderPath);
                        // This is a static switch, so it is set before Process and applies to
                        // every channel in this run.
                        TChannel.getCentroidData = Options.GetCentroidOption;

                        List<string> wProcessedList = new List<string>();
                        wResult = TDataSet.Process(wProjectTree, InjectionsIds, Options, GetMcdsEmpowerMetadata(), ref wProcessedList);
                        // Only entries ending in ".mcds" count as exported files. If there are
                        // none, the ApplicationException gives -1 and no exchange file is written.
                        if(wProcessedList.Where( x => x.EndsWith(".mcds")).ToList().Count == 0) {
                            throw new ApplicationException("No injections were actually processed");
                        }
                        
                        TExchange.GenerateExchangeFile(Options.ExchangeFile, Options.FolderPath, wProcessedList);
                    }
                }
                else {
                    TLogger.Info("Undefined output directory");
                    wResult = -1;
                }
            }
            catch (ApplicationException e) {
                TLogger.Error(e.Message);
                wResult = -1;
            }
            catch (System.IO.IOException e) {
                TLogger.Error(e.Message);
                wResult = -11;
            }
            catch (Exception e) {
                TLogger.Error(e.Message);
                wResult = -102;
            }

            return wResult;
        }

        /// <summary>
        /// Collects name/value pairs describing this run, with lists joined by "|"; for example,
        /// injection IDs 3, 7 and 12 become "3|7|12".
        /// </summary>
        List<TMetadata> GetMcdsEmpowerMetadata() {
            List<TMetadata> wList = new List<TMetadata>();

            // DateTime.ToString() uses the current culture's format.
            TBase.AddMetadata(ref wList, "UTCDateTime", DateTime.UtcNow.ToString());
            TBase.AddMetadata(ref wList, "CommandLineArgs", Options.CommandLineArgs);
            TBase.AddMetadata(ref wList, "Username", Options.UserName);
            TBase.AddMetadata(ref wList, "Service", Options.Service);
            TBase.AddMetadata(ref wList, "SampleSetName", Options.SampleSetNameInputList);
            TBase.AddMetadata(ref wList, "ProjectName", Options.SelectedProjectPath);
            TBase.AddMetadata(ref wList, "SampleNameList", string.Join("|", Options.SampleNameInputList));
            TBase.AddMetadata(ref wList, "InjectionsIds", string.Join("|", InjectionsIds.Select(i => i.ToString()).ToList()));
            TBase.AddMetadata(ref wList, "Interactive", Options.IsInteractive);
            TBase.AddMetadata(ref wList, "GetCentroidOption", Options.GetCentroidOption);

            return wList;
        }

        /// <summary>
        /// Rebuilds InjectionsIds from the command-line filters by fetching every injection in the
        /// selected project and keeping those that pass all filters.
        /// </summary>
        void GetInjections() {
            InjectionsIds.Clear();

            // With no filter of any kind, no session is opened and the list stays empty.
            if( (Options.SampleNameInputList.Count == 0) && (Options.SampleSetNameInputList.Count == 0) && (Options.VialInputList.Count == 0) && (Options.InjectionInputList.Count == 0)) {
                return;
            }

            using (TEmpowerSession wEmpower = new TEmpowerSession(string.Join("\\", Options.SelectedProjectPath), Options)) {
                if (wEmpower.IsLogged) {
                    var wInjectionViewer = new InjectionViewer();
                    // The single condition InjectionId >= 0 selects every injection with a
                    // non-negative ID.
                    wInjectionViewer.Criteria = mtkCriteria.mtkSearch;
                    var wInjectionViewerSearchFields = wInjectionViewer.SearchFields;
                    var wField = new SearchField();
                    wField.Operator = mtkOperator.mtkGTE;
                    wField.Condition = "0";
                    wField.Name = "InjectionId";
                    wField.Type = mtkFieldType.mtkInjection;
                    wInjectionViewerSearchFields.Add(wField);
                    Injections wInjections = null;
                    // Makes up to three fetch attempts (wRetry 2, 1, 0), with a one-second pause
                    // after each failure except the last. If all fail, wInjections stays null and
                    // the exception below ends the search.
                    for (int wRetry = 2; wRetry >= 0; wRetry--) {
                        try {
                            wInjections = wInjectionViewer.Fetch();
                            break;
                        }
                        catch (Exception e) {
                            TLogger.Error(e.Message);
                            if(wRetry > 0) {
                                TLogger.Warn("Trying to repeat fetch");
                                Thread.Sleep(1000);
                            }
                        }
                    }
                    if(wInjections == null) {
                        throw new Exception("Failed fetch");
                    }
                    TLogger.Trace(string.Format("Injections in project: {0}", wInjections.Count));

                    foreach (Injection wInjection in wInjections) {
                        try {
                            // Each field is read on its own. One that cannot be read keeps its
                            // default ("" or 0), which turns off that filter for this injection.
                            string wSampleName = "";
                            try {
                                wSampleName = wInjection.Get("SampleName");
                            }
                            catch { }
                            string wSampleSetName = "";
                            try {
                                wSampleSetName = wInjection.Get("SampleSetName");
                            }
                            catch { }
                            string wVial = "";
                            try {
                                wVial = wInjection.Get("Vial");
                            }
                            catch { }
                            int wInjectionValue = 0;
                            try {
                                wInjectionValue = wInjection.Get("Injection");
                            }
                            catch { }

                            // Filters combine with AND. Within one list, any pattern matching
                            // anywhere in the value is enough, since the regex is not anchored;
                            // for example, pattern "Std" matches sample set "QC_Std_01". An empty
                            // value or an empty list passes.
                            bool wMatchesSampleSetName = true;
                            if (!string.IsNullOrEmpty(wSampleSetName) && Options.SampleSetNameInputList.Count > 0) {
                                wMatchesSampleSetName = false;
                                foreach (string wItem in Options.SampleSetNameInputList) {
                                    // A new compiled regex is built for each injection and
                                    // pattern. An invalid pattern throws, and the outer catch then
                                    // skips the injection.
                                    Regex wRegex = new Regex(wItem, RegexOptions.Compiled);
                                    if (wRegex.Matches(wSampleSetName).Count > 0) {
                                        wMatchesSampleSetName = true;
                                        break;
                                    }
                                }
                            }
                            bool wMatchesSampleName = true;
                            if (!string.IsNullOrEmpty(wSampleName) && Options.SampleNameInputList.Count > 0) {
                                wMatchesSampleName = false;
                                foreach (string wItem in Options.SampleNameInputList) {
                                    Regex wRegex = new Regex(wItem, RegexOptions.Compiled);
                                    if (wRegex.Matches(wSampleName).Count > 0) {
                                        wMatchesSampleName = true;
                                        break;
                                    }
                                }
                            }
                            bool wMatchesVial = true;
                            if (!string.IsNullOrEmpty(wVial) && Options.VialInputList.Count > 0) {
                                wMatchesVial = false;
                                foreach (string wItem in Options.VialInputList) {
                                    Regex wRegex = new Regex(wItem, RegexOptions.Compiled);
                                    if (wRegex.Matches(wVial).Count > 0) {
                                        wMatchesVial = true;
                                        break;
                                    }
                                }
                            }

                            bool wMatchesInjection = true;
                            // Injection numbers must match exactly; an injection whose number is 0
                            // or could not be read passes.
                            if ((Options.InjectionInputList.Count > 0) && (wInjectionValue > 0)) {
                                wMatchesInjection = false;
                                if (Options.InjectionInputList.Contains(wInjectionValue)){
                                    wMatchesInjection = true;
                                }
                            }

                            if (wMatchesSampleSetName && wMatchesSampleName && wMatchesVial && wMatchesInjection) {
                                InjectionsIds.Add(wInjection.Get("InjectionId"));
                            }
                        }
                        catch { }
                    }
                    // Sorted ascending, so IDs go out in numeric order whatever the fetch order
                    // was.
                    InjectionsIds.Sort();
                }
                else {
                    // A failed login only logs here; InjectionsIds stays empty and Run carries on.
                    TLogger.Error(wEmpower.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Lists the database services known to the toolkit, skipping entries that are not strings.
        /// </summary>
        internal static List<string> Services() {
            Project wProject = new Project();

            List<string> wLista = new List<string>();
            foreach(var service in wProject.Services) {
                var wService = service as string;
                if (wService != null) {
                    wLista.Add(wService);
                }
            }

            return wLista;
        }

        /// <summary>
        /// Logs in with an empty project path and lists all projects into aProjectTree, which is
        /// cleared first. Returns "" on success or an error text, leaving the tree empty on
        /// failure.
        /// </summary>
        internal static string ProjectNames(string service, string userName, string password, ref TProject aProjectTree) {
            aProjectTree.Clear();

            string wIdent = "";
            using (TEmpowerSession wSession = new TEmpowerSession(service, userName, password, "")) {
                if (wSession.IsLogged) {
                    List<string> wList = new List<string>();
                    var wNames = wSession.EmpowerProject.Names;
                    // The toolkit reports no projects with DBNull rather than an empty array.
                    if (wNames is System.DBNull) {
                        wIdent = "No Empower Projects Found";
                        TLogger.Error(wIdent);
                        return wIdent;
                    }
                    wList.AddRange((string[])wNames);
                    aProjectTree.BuildTree(wList);
                }
                else {
                    wIdent = wSession.ErrorMessage;
                }
            }

            return wIdent;
        }

        /// <summary>
        /// The count is never negative, so this returns true whenever Services returns. A toolkit
        /// that cannot load shows up as an exception, which Program catches.
        /// </summary>
        internal static bool TestEmpower() {
            return (Services().Count >= 0);
        }
        #endregion
    }
}
