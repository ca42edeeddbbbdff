/*
 * Entry point of the exporter. It sets up logging, parses the command line and, once the
 * Chromeleon check passes, hands control to TChromeleonInstance, whose Run result becomes the
 * process exit code. Any exception that reaches this method sets exit code -1, and the total and
 * external timings are logged last in every case.
 */
using System;


namespace chromeleon2mcds
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms dialogs and the Chromeleon UI need the main thread to be single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        private static void Main( string[] args )
        {
            var T = new TTiming( "TOTAL" );

            try
            {
                TLogger.Configure();
                TOptions Options = new( args );


                // If the check throws, this stays false, so the export is skipped and the exit
                // code stays -1.
                bool HasChromeleon = false;

                try
                {
                    HasChromeleon = TChromeleonInstance.TestChromeleon();
                }
                catch ( Exception e )
                {
                    TLogger.Error( $"Unable to load Chromeleon dependencies: {e.Message}" );
                    Environment.ExitCode = -1;
                }

                if ( HasChromeleon )
                {
                    TChromeleonInstance i = new( Options );
                    Environment.ExitCode = i.Run();
                }
            }
            catch ( Exception e )
            {
                TLogger.Error( e.Message ?? "" );
                Environment.ExitCode = -1;
            }
            T.StopAndLog();
            TTiming.LogExternalTime();
        }
    }
}
