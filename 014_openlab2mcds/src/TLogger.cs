/*
 * Wraps one NLog logger for the whole program. Configure installs a file target and a console
 * target and then writes a header. The message methods forward to that logger and also echo into
 * the main form when the interactive flag is set. The file target is named "log_file" so that
 * TOpenlabInstance can later point it at another file.
 */
using System;
using System.Reflection;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace openlab2mcds {
    class TLogger {
        //
        // Constants
        //
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        //
        // Fields
        // ///
        internal static bool isInteractive = false;

        //
        // Internal functions
        //

        internal static void Configure() {
            LoggingConfiguration config = new LoggingConfiguration();

            // The file is deleted at each start and archived above 10240000 bytes, keeping at most
            // 10 archives.
            FileTarget fileTarget = new FileTarget("log_file") {
                FileName = @"${specialfolder:folder=LocalApplicationData}/Elralix Research S.L/openlab2mcds/Debug.log",
                Layout = @"${longdate}|${message}",
                DeleteOldFileOnStartup = true,
                MaxArchiveFiles = 10,
                ArchiveAboveSize = 10240000
            };

            ConsoleTarget consoleTarget = new ConsoleTarget("log_console") {
                Layout = @"${message}"
            };

            // Define rules
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, fileTarget, "*");
            // The file receives Debug and above and the console only Info and above, so Debug
            // messages stay off the console and Trace messages reach neither target.
            config.AddRule(LogLevel.Info, LogLevel.Fatal, consoleTarget, "*");

            // Activate the configuration
            LogManager.Configuration = config;

            // Called last so the header goes through the configuration just installed.
            HeaderInfo();
        }

        /// <summary>
        /// Write especific information to the beginning of the logs
        /// </summary>
        internal static void HeaderInfo() {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            Version version = currentAssembly.GetName().Version;
            Info(currentAssembly.GetName().Name);
            Info(string.Format("Version: {0}", version));
            AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(currentAssembly, typeof(AssemblyProductAttribute));
            Info("Product: " + productAttribute.Product);
        }

        //
        // Internal methods
        //

        /// <summary>
        /// Trace message
        /// </summary>
        /// <param name="aMessage">Text</param>
        internal static void Trace(string aMessage) {
            logger.Trace(aMessage);
        }

        /// <summary>
        /// Debug message
        /// </summary>
        /// <param name="aMessage">Text</param>
        internal static void Debug(string aMessage) {
            logger.Debug(aMessage);
        }

        /// <summary>
        /// Information message
        /// </summary>
        /// <param name="aMessage">Text</param>
        internal static void Info(string aMessage) {
            // Info, Warn and Error test isInteractive, set in Main, while ReplaceLine and
            // Interactive read TOptions.Interactive directly. The form call is skipped when no
            // FormMain instance exists.
            if (isInteractive) FormMain.Instance?.AppendText(aMessage + "\n");
            logger.Info(aMessage);
        }

        internal static void ReplaceLine(string aMessage) {
            // On the console the message is framed by carriage returns so the next call overwrites
            // the same line. Nothing goes to the log.
            if (TOptions.Interactive)
                FormMain.Instance?.ReplaceLastLine(aMessage);
            else
                Console.Write("\r" + aMessage + "\r");
        }

        internal static void Interactive(string aMessage) {
            // Writes to the form only, never to the log, and adds no newline.
            if (TOptions.Interactive) FormMain.Instance?.AppendText(aMessage);
        }

        /// <summary>
        /// Warning message
        /// </summary>
        /// <param name="aMessage">Text</param>
        internal static void Warn(string aMessage) {
            if (isInteractive) FormMain.Instance?.AppendText("\n [!] " + aMessage + "\n\n");
            logger.Warn(aMessage);
        }

        /// <summary>
        /// Error message
        /// </summary>
        /// <param name="aMessage">Text</param>
        internal static void Error(string aMessage) {
            if (isInteractive) FormMain.Instance?.AppendText("\n [X] " + aMessage + "\n\n");
            logger.Error(aMessage);
        }
    }
}
