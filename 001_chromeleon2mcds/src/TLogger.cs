/*
 * Wraps NLog and mirrors messages to the progress form in interactive mode. Configure must run
 * before the other methods: it sends Debug and above to the "log_file" file target (which
 * TChromeleonInstance later redirects by name) and Info and above to the console, then writes a
 * header. Info, Warn and Error also write to FormDisplay when one exists; without one, Warn and
 * Error show a message box. Trace matches neither rule, so Trace messages, including the TTiming
 * output, are not written under this configuration.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;


namespace chromeleon2mcds
{
    internal class TLogger
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        internal static void Configure()
        {
            LoggingConfiguration config = new();

            // Create targets and rules
            var fileTarget = new FileTarget( "log_file" )
            {
                FileName = "${specialfolder:folder=LocalApplicationData}/Elralix Research S.L/chromeleon2mcds/Debug.log",
                Layout = "${longdate}|${message}",
                DeleteOldFileOnStartup = true,
                MaxArchiveFiles = 10,
                ArchiveAboveSize = 10240000
            };

            var consoleTarget = new ConsoleTarget( "log_console" )
            {
                Layout = "${message}"
            };

            config.AddRule( LogLevel.Debug, LogLevel.Fatal, fileTarget );
            config.AddRule( LogLevel.Info, LogLevel.Fatal, consoleTarget );

            // activate config settings in LogManager
            LogManager.Configuration = config;

            HeaderInfo();
        }

        /// <summary>
        /// Writes the assembly name, version and product as the first Info lines of every run.
        /// </summary>
        private static void HeaderInfo()
        {
            Assembly exeAssembly = Assembly.GetExecutingAssembly();
            Version version = exeAssembly.GetName().Version;
            Info( exeAssembly.GetName().Name );
            Info( $"Version: {version}" );

            AssemblyProductAttribute productAttribute = ( AssemblyProductAttribute )( Attribute.GetCustomAttribute( exeAssembly, typeof( AssemblyProductAttribute ) ) );
            Info( "Product: " + productAttribute.Product );
        }

        internal static void Trace( string aMessage )
        {
            logger.Trace( aMessage );
        }

        internal static void Debug( string aMessage )
        {
            logger.Debug( aMessage );
        }

        /// <summary>
        /// Before FormDisplay exists, interactive Info messages go only to the log targets.
        /// </summary>
        internal static void Info( string aMessage )
        {
            if ( TOptions.interactive && FormDisplay.Instance != null )
            {
                FormDisplay.Instance.AppendText( aMessage + "\n" );
            }
            logger.Info( aMessage );
        }

        /// <summary>
        /// Nothing is logged; on the console the carriage returns let the next ReplaceLine
        /// overwrite the same line.
        /// </summary>
        internal static void ReplaceLine( string aMessage )
        {
            if ( TOptions.interactive )
            {
                FormDisplay.Instance?.ReplaceLastLine( aMessage ); //No log activity
            }
            else
            {
                Console.Write( $"\r{aMessage}\r" );
            }
        }

        /// <summary>
        /// Form-only output: nothing reaches NLog, and outside interactive mode the message is
        /// dropped.
        /// </summary>
        internal static void Interactive( string aMessage )
        {
            if ( TOptions.interactive && FormDisplay.Instance != null )
            {
                FormDisplay.Instance.AppendText( aMessage );
            }
        }

        /// <summary>
        /// In interactive mode with no form yet, a modal message box blocks the calling thread
        /// until it is dismissed.
        /// </summary>
        internal static void Warn( string aMessage )
        {
            if ( TOptions.interactive )
            {
                if ( FormDisplay.Instance != null )
                {
                    FormDisplay.Instance.AppendText( "\n [!] " + aMessage + "\n\n" );
                }
                else
                {
                    MessageBox.Show( aMessage );
                }
            }
            logger.Warn( aMessage );
        }

        internal static void Error( string aMessage )
        {
            if ( TOptions.interactive )
            {
                if ( FormDisplay.Instance != null )
                {
                    FormDisplay.Instance.AppendText( "\n [X] " + aMessage + "\n" );
                }
                else
                {
                    MessageBox.Show( aMessage );
                }
            }
            logger.Error( aMessage );
        }

    }
}
