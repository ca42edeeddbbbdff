/*
 * Starts the converter. A static constructor hooks assembly resolution so that the vendor DLLs are
 * loaded from the install folder held in agilentPath, and Main fills that folder from the registry
 * or the default before any export code runs. Main then configures logging, parses the command
 * line and has CheckAgilentPath confirm the folder; when expected files are missing, it asks the
 * user through a dialog and saves the new choice to the registry. In interactive mode a form
 * drives the work, otherwise TOpenlabInstance.Run performs the export, and either result becomes
 * the process exit code, with -1 for a rejected folder or an uncaught exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace openlab2mcds {
    static class Program {
        //
        // Fields
        //
        internal static readonly string agilentDefaultPath = "C:\\Program Files (x86)\\Agilent Technologies\\";
        /// <summary>
        /// Set in Main and possibly replaced by CheckAgilentPath. Resolve combines the relative DLL
        /// paths below with it at load time, so it must hold the install folder before any vendor
        /// type is first used.
        /// </summary>
        internal static string agilentPath = "";

        /// <summary>
        /// Every dll* value is a path relative to agilentPath and is joined to it with
        /// Path.Combine, never used on its own.
        /// </summary>
        internal static readonly string dllAgilentOpenLabCommunication = "OpenLab Services\\Common\\Agilent.OpenLab.Communication.dll";
        internal static readonly string dllAgilentOpenLabFrameworkFrameworkDataAccessCoreTypes = "OpenLab Acquisition\\Agilent.OpenLab.Framework.DataAccess.CoreTypes.dll";
        internal static readonly string dllAgilentOpenLabFrameworkFrameworkDiagnostic = "OpenLab Acquisition\\Agilent.OpenLab.Framework.Diagnostics.dll";
        internal static readonly string dllAgilentOpenLabInformation = "OpenLab Services\\Common\\Agilent.OpenLab.Information.dll";
        internal static readonly string dllAgilentOpenLabRawData = "OpenLab Acquisition\\Agilent.OpenLab.RawData.dll";
        internal static readonly string dllAgilentOpenLabSharedServices = "OpenLab Services\\Common\\Agilent.OpenLab.SharedServices.dll";
        internal static readonly string dllAgilentOpenLabSharedServicesCommon = "OpenLab Services\\Common\\Agilent.OpenLab.SharedServices.Common.dll";
        internal static readonly string dllAgilentOpenLabStorage = "OpenLab Services\\Server\\Agilent.OpenLab.Storage.dll";
        internal static readonly string dllAgilentOpenLabStorageDialogs = "OpenLab Services\\Server\\Agilent.OpenLab.Storage.Dialogs.dll";
        internal static readonly string dllAgilentOpenLabUIEnvironment = "OpenLab Services\\UI\\Agilent.OpenLab.UI.Environment.dll";

        internal static readonly string dllBaseCommon = "OpenLab Acquisition\\BaseCommon.dll";
        internal static readonly string dllBaseDataAccess = "OpenLab Acquisition\\BaseDataAccess.dll";
        internal static readonly string dllBaseError = "OpenLab Acquisition\\BaseError.dll";
        internal static readonly string dllBaseMsUtils = "OpenLab Acquisition\\BaseMsUtils.dll";
        internal static readonly string dllBaseTof = "OpenLab Acquisition\\BaseTof.dll";

        internal static readonly string dllCoreDataAccess = "OpenLab Acquisition\\CoreDataAccess.dll";
        internal static readonly string dllCoreDefinitions = "OpenLab Acquisition\\CoreDefinitions.dll";
        internal static readonly string dllCoreTypes = "OpenLab Acquisition\\CoreTypes.dll";


        /// <summary>
        /// The ten files that IsValidAgilentPath requires, also handed to the folder dialog; the
        /// services DLLs are not part of this check.
        /// </summary>
        internal static List<string> dependenciesOpenLabAcquisition = new List<string>() {
            dllAgilentOpenLabFrameworkFrameworkDiagnostic,
            dllAgilentOpenLabRawData,
            dllBaseCommon,
            dllBaseDataAccess,
            dllBaseError,
            dllBaseMsUtils,
            dllBaseTof,
            dllCoreDataAccess,
            dllCoreDefinitions,
            dllCoreTypes
        };

        internal static List<string> dllOpenLab = new List<string>() {
            dllAgilentOpenLabFrameworkFrameworkDataAccessCoreTypes,
            dllAgilentOpenLabFrameworkFrameworkDiagnostic,
            dllAgilentOpenLabRawData,
            dllBaseCommon,
            dllBaseDataAccess,
            dllBaseError,
            dllBaseMsUtils,
            dllBaseTof,
            dllCoreDataAccess,
            dllCoreDefinitions,
            dllCoreTypes,

            dllAgilentOpenLabCommunication,
            dllAgilentOpenLabInformation,
            dllAgilentOpenLabSharedServices,
            dllAgilentOpenLabSharedServicesCommon,
            dllAgilentOpenLabStorage,
            dllAgilentOpenLabStorageDialogs,
            dllAgilentOpenLabUIEnvironment,

            dllAgilentOpenLabStorage,
            dllAgilentOpenLabStorageDialogs,
            dllAgilentOpenLabUIEnvironment,
        };

        //
        // Private method
        //


        static Program() {
            // Registered in the static constructor, which runs before Main's body, so resolution
            // is in place for any vendor type that Main or later classes touch. Each handler only
            // forwards to Resolve with its load mode.
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += CurrentDomain_ReflectionOnlyAssemblyResolve;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args) {
            return Resolve(args, true);
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            return Resolve(args, false);
        }

        /// <summary>
        /// Try to load the needed Agilent dlls
        /// </summary>
        /// <param name="args"></param>
        /// <param name="reflectionOnly">true for a reflection-only load</param>
        /// <returns></returns>
        private static Assembly Resolve(ResolveEventArgs args, bool reflectionOnly) {
            TLogger.Debug("[ASS] ondemand loading " + args.Name + " ...");
            string path = "";
            // Names are matched by prefix in this order. Where one name is a prefix of another,
            // the longer one is tested first, so Agilent.OpenLab.SharedServices.Common and
            // Agilent.OpenLab.Storage.Dialogs are not caught by the SharedServices and Storage
            // branches.
            if (args.Name.StartsWith("Agilent.OpenLab.Framework.DataAccess.CoreTypes"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabFrameworkFrameworkDataAccessCoreTypes);

            else if (args.Name.StartsWith("Agilent.OpenLab.Framework.Diagnostics"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabFrameworkFrameworkDiagnostic);

            else if (args.Name.StartsWith("Agilent.OpenLab.RawData"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabRawData);

            else if (args.Name.StartsWith("BaseCommon"))
                path = Path.Combine(agilentPath, dllBaseCommon);

            else if (args.Name.StartsWith("BaseDataAccess"))
                path = Path.Combine(agilentPath, dllBaseDataAccess);

            else if (args.Name.StartsWith("BaseError"))
                path = Path.Combine(agilentPath, dllBaseError);

            else if (args.Name.StartsWith("BaseMsUtils"))
                path = Path.Combine(agilentPath, dllBaseMsUtils);

            else if (args.Name.StartsWith("BaseTof"))
                path = Path.Combine(agilentPath, dllBaseTof);

            else if (args.Name.StartsWith("CoreDefinitions"))
                path = Path.Combine(agilentPath, dllCoreDefinitions);

            else if (args.Name.StartsWith("CoreDataAccess"))
                path = Path.Combine(agilentPath, dllCoreDataAccess);

            else if (args.Name.StartsWith("CoreTypes"))
                path = Path.Combine(agilentPath, dllCoreTypes);

            else if (args.Name.StartsWith("Agilent.OpenLab.Communication"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabCommunication);

            else if (args.Name.StartsWith("Agilent.OpenLab.Information"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabInformation);

            else if (args.Name.StartsWith("Agilent.OpenLab.SharedServices.Common"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabSharedServicesCommon);

            else if (args.Name.StartsWith("Agilent.OpenLab.SharedServices"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabSharedServices);

            else if (args.Name.StartsWith("Agilent.OpenLab.Storage.Dialogs"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabStorageDialogs);

            else if (args.Name.StartsWith("Agilent.OpenLab.Storage"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabStorage);

            else if (args.Name.StartsWith("Agilent.OpenLab.UI.Environment"))
                path = Path.Combine(agilentPath, dllAgilentOpenLabUIEnvironment);

            // An unlisted name returns null, which leaves the runtime to report that assembly as
            // not found.
            if (string.IsNullOrEmpty(path)) {
                TLogger.Debug("Assembly " + args.Name + " not loaded...");
                return null;
            }

            Assembly assembly = null;
            try {
                // The file is loaded from an exact path; on failure null is returned and the error is
                // only logged.
                assembly = reflectionOnly ? Assembly.ReflectionOnlyLoadFrom(path) : Assembly.LoadFile(path);
            } catch (Exception ex) {
                TLogger.Error(ex.Message);
            }

            return assembly;
        }

        //
        // Internal method
        //

        /// <summary>
        /// Entry point
        /// </summary>
        /// <param name="args">Command line argument</param>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();

            TTiming timingTotal = new TTiming("TOTAL", false);
            try {
                // An empty registry value, which is also the default passed here, falls back to
                // the standard install folder.
                agilentPath = WindowsRegistry.GetValue(WindowsRegistry.cKeyAgilentPath, "");
                if (agilentPath == "") agilentPath = agilentDefaultPath;

                // Logger
                TLogger.Configure();

                // Parse the command line
                TOptions options = new TOptions(args);

                // Read after TOptions has parsed the arguments, so Info, Warn and Error echo into
                // the form only in interactive mode.
                TLogger.isInteractive = (TOptions.Interactive);

                // The folder check runs in both modes and may open a dialog, and cancelling it
                // ends with exit code -1.
                if (!CheckAgilentPath()) {
                    Environment.ExitCode = -1;
                } else {
                    if (TOptions.Interactive) {
                        FormMain formMain = new FormMain(options);
                        formMain.ShowDialog();
                        Environment.ExitCode = formMain.ReturnCode;
                    } else {
                        // A test-only run skips this second folder check, and Run itself returns 0
                        // at once for such a run.
                        if (!options.IsOnlyTest && !IsValidAgilentPath()) {
                            Environment.ExitCode = -1;
                        } else {
                            // The real export stuff
                            TOpenlabInstance openlab = new TOpenlabInstance(options);
                            Environment.ExitCode = openlab.Run();
                        }
                    }
                }
            } catch (Exception ex) {
                // Any exception escaping setup or export is logged and mapped to -1. Otherwise the
                // code set by Run or by the form is kept.
                TLogger.Error(ex.Message);
                Environment.ExitCode = -1;
            }

            // Placed after the try block so the total time is logged on success and on failure
            // alike.
            timingTotal.StopAndLog();
            TTiming.LogExternalTime();
        }

        /// <summary>
        /// Check if the Agilent directory seems to be fine
        /// </summary>
        /// <returns>TRUE if seems to be fine</returns>
        private static bool IsValidAgilentPath() {
            // Valid means the folder exists and holds every file of
            // dependenciesOpenLabAcquisition, and the first missing file returns false.
            if (!Directory.Exists(agilentPath))
                return false;

            foreach (string l in dependenciesOpenLabAcquisition)
                if (!(File.Exists(Path.Combine(agilentPath, l))))
                    return false;

            return true;
        }

        /// <summary>
        /// Check the Agilent directory path
        /// </summary>
        /// <returns>Return FALSE if the path was not aprobed or the dialog was cancelled</returns>
        private static bool CheckAgilentPath() {
            // A folder that already passes is kept without asking. Otherwise the dialog's choice
            // is written to the registry and used for the rest of the run; it is not rechecked
            // here, but in non-interactive mode Main checks it again before exporting.
            if (!IsValidAgilentPath()) {
                FormAgilentPath fap = new FormAgilentPath(agilentPath, dependenciesOpenLabAcquisition);
                if (!(fap.ShowDialog() == DialogResult.OK)) {
                    return false;
                }

                WindowsRegistry.UpdateKey(WindowsRegistry.cKeyAgilentPath, fap.OpenLabPath);
                agilentPath = fap.OpenLabPath;
            }

            return true;
        }
    }
}
