/*
 * Runs one export from the OpenLab data system into MCDS files for the command-line path, and also
 * serves login for the form through the second constructor. Run prepares log redirection and
 * validates the options. It then logs in over the local named pipe to obtain a user ticket, finds
 * the project id by name, opens the project and walks down the requested result folders, mirroring
 * them as output directories. TFolder.Process converts the selected results, TExchange writes the
 * summary file, and each failure caught in Run becomes a negative return code.
 */
using openlab2mcds.Mcds;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.DataAnalysis.Api.Client;
using Agilent.OpenLab.Storage;
using NLog;
using NLog.Targets;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace openlab2mcds {
    class TOpenlabInstance {
        //
        // Constants
        //

        internal static readonly String LocalUrl = "net.pipe://localhost/Agilent/OpenLAB/";

        //
        // Fields
        //

        private readonly TOptions Options;
        /// <summary>
        /// Holds the outcome of Login as seen by Run; the ticket itself lives in
        /// Options.UserTicket.
        /// </summary>
        private bool IsLogged;

        //
        // Properties
        //

        /// <summary>
        /// The log error during login
        /// </summary>
        internal string LoginErrorMessage { get; set; }

        //
        // Constructors
        //

        /// <summary>
        /// Constructor for CLI
        /// </summary>
        /// <param name="aOptions">TOptions</param>
        public TOpenlabInstance(TOptions aOptions) {
            Options = aOptions;
            IsLogged = String.IsNullOrEmpty(Options.UserTicket);
            // The ticket is cleared so that the first Login call authenticates instead of taking
            // its early return.
            Options.UserTicket = "";
            LoginErrorMessage = "";
        }

        /// <summary>
        /// Constructor for GUI
        /// </summary>
        /// <param name="aUsername">Username</param>
        /// <param name="aPassword">Password</param>
        public TOpenlabInstance(string aUsername, string aPassword) {
            // An empty argument array gives default options, and only the credentials override
            // them.
            Options = new TOptions(new string[] { })
            {
                UserName = aUsername,
                Password = aPassword
            };
            IsLogged = false;
            Options.UserTicket = "";
        }

        //
        // Internal methods
        //

        /// <summary>
        /// Get the OpenLab user ticket created by Login()
        /// </summary>
        /// <returns></returns>
        internal string GetUserTicket() {
            return Options.UserTicket;
        }

        /// <summary>
        /// Prepare the redirection of log facility
        /// </summary>
        private void Prepare() {
            if (!String.IsNullOrEmpty(Options.LogFilename)) {
                TLogger.Debug("Redirect LOG to '" + Options.LogFilename + "'");

                try {
                    // Relies on the "log_file" target created by TLogger.Configure. Any failure to
                    // find or change it only produces a warning.
                    FileTarget fileTarget = (FileTarget)LogManager.Configuration.FindTargetByName("log_file");
                    fileTarget.FileName = Options.LogFilename;
                    LogManager.ReconfigExistingLoggers();
                } catch {
                    TLogger.Warn("Redirection of LOG failed");
                }
            }
        }

        /// <summary>
        /// Start the conversion if Options.IsOk==TRUE
        /// </summary>
        /// <returns>Return code</returns>
        internal int Run() {
            // Return codes: 0 for a test-only run, -101 for invalid options, -1 for a failed login
            // or an ApplicationException, -11 for an IOException, -102 for any other exception,
            // and otherwise the value from TFolder.Process.
            if (Options.IsOnlyTest) return 0;

            Prepare();

            if (!Options.IsOk) {
                foreach (string m in Options.ErrorMessages) TLogger.Error(m);

                return -101;
            }

            try {
                IsLogged = Login();
                // Login reports failure through its result, so false is turned into an exception
                // to share the catch below. Exceptions from the first login attempt other than the
                // authentication one also land there.
                if (!IsLogged) throw new ApplicationException("Fatal error");
            } catch (Exception ex) {
                TLogger.Error("Login failed: " + ex.Message);
                return -1;
            }

            TLogger.Info("Starting export to MCDS format");
            TLogger.Interactive("\n");

            int returnCode = 0;
            try {
                TFileSystem.SetupDirectory(Options.BaseDirectoryPath);

                TLogger.Debug("Processing ...");
                if (!GetProjectId(out int projectId)) throw new ApplicationException("Project '" + Options.ProjectName + "' not found");

                TTiming t1 = new TTiming("Open project", true);
                // The project is opened through the local pipe with the ticket from Login, so
                // Login must have succeeded first.
                IProject project = Project.Open(new Uri(LocalUrl), Options.UserTicket, projectId);
                t1.StopAndLog();

                string basePath = Path.Combine(Options.BaseDirectoryPath, Options.ProjectName);
                TFileSystem.SetupDirectory(basePath);
                TLogger.Debug("Project directory is " + basePath);

                TTiming t2 = new TTiming("Get loadable results", true);
                IDirectory<IResultMetadata> directory = project.GetResultsDirectory();

                // Each entry descends one level by exact name from the current folder, and the
                // output path grows with it. For entries A and B the results come from A/B and the
                // files go under BaseDirectoryPath/ProjectName/A/B. A missing level ends the run
                // with -1.
                if (Options.FolderPath.Count > 0) {
                    foreach (string aFolder in Options.FolderPath) {
                        bool isFound = false;
                        foreach (IDirectory<IResultMetadata> d in directory?.GetContents()?.Subdirectories) {
                            if (d.Name.Equals(aFolder)) {
                                directory = d;
                                basePath = Path.Combine(basePath, d.Name);
                                TFileSystem.SetupDirectory(basePath);
                                isFound = true;
                            }
                        }

                        if (!isFound)
                            throw new ApplicationException("Unable to get " + aFolder + " directory in " + directory.Name);
                    }
                }

                t2.StopAndLog();

                TLogger.Info("Processing data set...");
                List<string> aProcessedList = new List<string>();

                returnCode = TFolder.Process(directory, basePath, Options, GetMcdsOpenlabMetadata(), ref aProcessedList);
                // A run that yields no .mcds entry counts as a failure even when TFolder.Process
                // returned 0.
                if (aProcessedList.Where(x => x.EndsWith(".mcds")).ToList().Count == 0) {
                    throw new ApplicationException("No injections were actually processed");
                }

                // Written only after a conversion that produced files, and GenerateExchangeFile
                // returns at once when no exchange file name is set.
                TExchange.GenerateExchangeFile(Options.ExchangeFile, Options.BaseDirectoryPath, aProcessedList);

                TLogger.Info("Data set has been processed");
            } catch (ApplicationException ex) {
                TLogger.Error(ex.Message);
                returnCode = -1;
            } catch (IOException ex) {
                TLogger.Error(ex.Message);
                returnCode = -11;
            } catch (Exception ex) {
                TLogger.Error(ex.Message);
                returnCode = -102;
            }

            return returnCode;
        }

        /// <summary>
        /// Get the OpenLab Project's id from the project name
        /// </summary>
        /// <param name="projectId">[out] The project's id</param>
        /// <returns>TRUE if a name is found</returns>
        private bool GetProjectId(out int projectId) {
            projectId = -1;

            Agilent.OpenLab.SharedServices.Connection connection = new Agilent.OpenLab.SharedServices.Connection(LocalUrl, Options.UserTicket);
            // Projects are scanned in the order the service returns them, and each candidate's
            // name is fetched with a separate GetProject call. The first exact, case-sensitive
            // match wins, and -1 stays when none matches.
            foreach (Agilent.OpenLab.SharedServices.ProjectInfo projectInfo in connection.Projects.GetAllProjectsInfo()) {
                if (connection.Projects.GetProject(projectInfo.Id).Name == Options.ProjectName) {
                    projectId = projectInfo.Id;
                    break;
                }
            }

            return (projectId >= 0);
        }

        /// <summary>
        /// Special metadata injected from openlab2mcds
        /// </summary>
        /// <returns></returns>
        private List<TMetadata> GetMcdsOpenlabMetadata() {
            List<TMetadata> l = new List<TMetadata>();
            TBase.AddMetadata(ref l, "UTCDateTime", DateTime.UtcNow.ToString());
            TBase.AddMetadata(ref l, "CommandLineArgs", Options.CommandLineArgs);
            TBase.AddMetadata(ref l, "Username", Options.UserName);
            TBase.AddMetadata(ref l, "Project", Options.ProjectName);
            // List values are flattened into single strings, with folders joined by "/" and
            // sequences and injections by "|", so folders A and B become "A/B".
            TBase.AddMetadata(ref l, "Folder", string.Join("/", Options.FolderPath));
            TBase.AddMetadata(ref l, "Sequence", string.Join("|", Options.SequenceList));
            TBase.AddMetadata(ref l, "Injections", string.Join("|", Options.InjectionList));
            TBase.AddMetadata(ref l, "Interactive", TOptions.Interactive);

            return l;
        }

        /// <summary>
        /// Login into the OpenLab CDS
        /// </summary>
        /// <returns>TRUE if Login suceeds</returns>
        internal bool Login() {
            TTiming t1 = new TTiming("Login", true);

            // A ticket that is already present means an earlier call succeeded.
            if (!String.IsNullOrEmpty(Options.UserTicket)) {
                // nothing to do
                return true;
            }

            try {
                // Try with winpipe
                using (Agilent.OpenLab.SharedServices.Connection connection = new Agilent.OpenLab.SharedServices.Connection(LocalUrl)) {
                    StorageConnection storage = new StorageConnection(connection.Storage.ConnectionParameters);
                    Agilent.OpenLab.SharedServices.TicketContainer ticketContainer = connection.GetTicketContainer();

                    if (storage.GetTicketContainer() != null) {
                        ticketContainer.AddAllTickets(storage.GetTicketContainer());
                    }

                    Options.UserTicket = ticketContainer.ToString();
                }
            } catch (Agilent.OpenLab.SharedServices.Security.UserAuthenticationException ex) {
                TLogger.Debug(ex.Message);
                TLogger.Debug("Trying other authentication method.");
                try {
                    // Try with user and password
                    using (Agilent.OpenLab.SharedServices.Connection connection = new Agilent.OpenLab.SharedServices.Connection(LocalUrl, Options.UserName, Utils_Crypt.DecryptString(Options.Password))) {
                        Options.UserTicket = connection.GetTicketContainer().ToString();
                        if (Options.UserTicket != "") TLogger.Debug("Login user: " + Options.UserName);
                    }
                } catch (Exception ex1) {
                    // A failure here is kept in LoginErrorMessage for the caller to show and
                    // leaves the ticket empty, so Login returns false.
                    LoginErrorMessage = ex1.Message;
                    TLogger.Error(LoginErrorMessage);
                    TLogger.Error("Login failed!");
                }
            }

            t1.StopAndLog();

            // Success is judged only by a non-empty ticket.
            if (Options.UserTicket == "") return false;

            return true;
        }
    }
}
