/*
 * Static logging front end over NLog. Configure sets up a file target and a console target and
 * logs a header, and the level methods also echo messages into FormMain when running
 * interactively.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace empower2mcds {
    class TLogger {
        
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        internal static void Configure() {
            // The file is deleted at each start and archived once it passes about 10 MB, keeping
            // up to 10 archives. Its name "log_file" is what TEmpowerInstance.Prepare looks up to
            // redirect it.
            var config = new LoggingConfiguration();

            // Targets where to log to: File and Console
            var fileTarget = new FileTarget("log_file") {
                FileName = "${specialfolder:folder=LocalApplicationData}/Elralix Research S.L/empower2mcds/Debug.log",
                DeleteOldFileOnStartup = true,
                MaxArchiveFiles = 10,
                ArchiveAboveSize = 10240000,
                Layout = "${longdate}|${message}"
            };
            var consoleTarget = new ConsoleTarget("log_console") {
                Layout = "${message}"
            };

            // Rules for mapping loggers to targets            
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget, "*");
            // The file gets Debug and above and the console Info and above, so Trace messages
            // reach neither.
            config.AddRule(LogLevel.Info, LogLevel.Fatal, consoleTarget, "*");

            // Apply config           
            LogManager.Configuration = config;

            // Called after the configuration is applied, so the header reaches both targets.
            HeaderInfo();
        }

        internal static void HeaderInfo() {
            Assembly wAssembly = Assembly.GetExecutingAssembly();
            Version wVersion = wAssembly.GetName().Version;

            Info(wAssembly.GetName().Name);
            Info(string.Format("Version: {0}", wVersion));

            AssemblyProductAttribute wProduct = (AssemblyProductAttribute)Attribute.GetCustomAttribute(wAssembly, typeof(AssemblyProductAttribute));
            Info("Product: " + wProduct.Product);
        }

        internal static void Trace(string aMessage) {
            logger.Trace(aMessage);
        }

        internal static void Debug(string aMessage) {
            logger.Debug(aMessage);
        }

        internal static void Info(string aMessage) {
            if (TOptions.Interactive) {
                // The window copy is skipped when no FormMain instance exists yet.
                FormMain.Instance?.AppendText(aMessage + "\n");
            }
            logger.Info(aMessage);
        }

        /// <summary>
        /// Overwrites the current progress line, in the window through ReplaceLastLine and on the
        /// console with carriage returns. Nothing goes to the log file.
        /// </summary>
        internal static void ReplaceLine(string aMessage) {
            if (TOptions.Interactive) {
                FormMain.Instance?.ReplaceLastLine(aMessage);
            }
            else {
                Console.Write("\r" + aMessage + "\r");
            }
        }

        /// <summary>
        /// Writes only to the window and only in interactive mode; nothing is logged.
        /// </summary>
        internal static void Interactive(string aMessage) {
            if (TOptions.Interactive) {
                FormMain.Instance?.AppendText(aMessage);
            }
        }

        internal static void Warn(string aMessage) {
            if (TOptions.Interactive) {
                FormMain.Instance?.AppendText(" [!] " + aMessage + "\n");
            }
            logger.Warn(aMessage);
        }

        /// <summary>
        /// Errors stand out in the window with an [X] marker and a blank line before and after.
        /// </summary>
        internal static void Error(string aMessage) {
            if (TOptions.Interactive) {
                FormMain.Instance?.AppendText("\n [X] " + aMessage + "\n\n");
            }
            logger.Error(aMessage);
        }
    }
}
