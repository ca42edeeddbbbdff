/*
 * Starts the program: configures logging, builds TOptions from the command-line arguments, checks
 * that the Empower toolkit loads, then either shows FormMain or runs a TEmpowerInstance export
 * without a window. The outcome is passed out through Environment.ExitCode, and any exception
 * escaping these steps is logged and ends with exit code -1.
 */
using empower2mcds.Mcds;
using System;
using System.Windows.Forms;

namespace empower2mcds {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try {
                TLogger.Configure();

                TOptions wOptions = new TOptions(args);

                // Stays false if TestEmpower throws, so neither branch below runs and the exit
                // code keeps the -1 set in that catch.
                bool wLoaded = false;
                try {
                    wLoaded = TEmpowerInstance.TestEmpower();
                }
                catch (Exception e) {
                    TLogger.Error("Unable to load Empower dependencies: " + e.Message);
                    Environment.ExitCode = -1;
                }

                if (wLoaded) {
                    // The static TOptions.Interactive flag, not the wOptions instance, picks the
                    // mode.
                    if (TOptions.Interactive) {
                        FormMain wFormMain = new FormMain(wOptions);
                        wFormMain.ShowDialog();
                        Environment.ExitCode = wFormMain.ReturnCode;
                    }
                    else {
                        TEmpowerInstance wExporter = new TEmpowerInstance(wOptions);
                        Environment.ExitCode = wExporter.Run();
                    }
                }
            }
            catch (Exception e) {
                TLogger.Error(e.Message ?? "");
                Environment.ExitCode = -1;
            }
        }
    }
}
