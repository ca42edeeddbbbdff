/*
 * Tests empower2mcds by running the exe under mono in its build directory, against a sample
 * database with a fixed service, user and password, and reading the exported .mcds files back
 * through McdsFile. Other tests exercise the windows, the login messages, the filters, the MS scan
 * modes, and the exchange and log files. Batch tests check the exit code that Run returns and the
 * relative file list from Files. The interactive test shows FormMain on the test thread while a
 * second thread clicks through FormSelection. Tests that change static TOptions or TChannel flags
 * save them and restore them in finally. Test parallelism is off for the whole assembly.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using empower2mcds.Mcds;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace empower2mcds.Tests {
    public class EmpowerTests {
        /// <summary>
        /// The build directory serves as the working directory, so the relative exe name resolves
        /// there.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(TOptions).Assembly.Location);
        /// <summary>
        /// Projects folder of the sample database, used to read a channel's raw text for
        /// comparison.
        /// </summary>
        static readonly string Database = Path.Combine(Bin, "SampleDatabase", "EMPOWER_LAB", "projects");

        static string NewDir() {
            // The GUID gives every call a unique folder name.
            string dir = Path.Combine(Path.GetTempPath(), "e2m-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs the program as a user does (mono, batch), with a private HOME; returns the exit code
        /// (the process gives it modulo 256).
        /// </summary>
        static int Run(string aOut, params string[] aArgs) {
            // Each extra argument is wrapped in quotes, so "-i" and "2" arrive as separate
            // arguments, and an argument with spaces stays whole.
            var psi = new ProcessStartInfo("mono", "empower2mcds.exe -b -d EMPOWER_LAB -u system -k manager -f \"" + aOut + "\" "
                + string.Join(" ", aArgs.Select(a => "\"" + a + "\""))) {
                WorkingDirectory = Bin, UseShellExecute = false, RedirectStandardOutput = true
            };
            // Every run gets a fresh HOME.
            psi.EnvironmentVariables["HOME"] = NewDir();
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi)) {
                // The output is drained before WaitForExit, so the child never blocks on a full
                // pipe.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // unchecked keeps the cast from throwing; e.g. 155 becomes -101 and 254 becomes
                // -2.
                return unchecked((sbyte)p.ExitCode);
            }
        }

        /// <summary>
        /// Paths relative to aDir, sorted by ordinal comparison so the expected arrays can be
        /// written in byte order.
        /// </summary>
        static string[] Files(string aDir) {
            return Directory.GetFiles(aDir, "*.mcds", SearchOption.AllDirectories)
                .Select(f => f.Substring(aDir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void BatchExportWritesProjectAndSubprojects() {
            string dir = NewDir();
            Assert.Equal(0, Run(dir, "-p", "Pharma"));
            // Subproject folders are nested under the project folder, down to Stability/Month6.
            Assert.Equal(new[] { "Pharma/Assay_01_Batch_42_1002.mcds", "Pharma/Assay_01_Standard_1001.mcds",
                "Pharma/Stability/Month6/Stab_T6_Batch_42_3001.mcds", "Pharma/Stability/Stab_T0_Batch_42_2001.mcds",
                "Pharma/Stability/Stab_T0_Batch_42_2002.mcds", "Pharma/Stability/Stab_T3_Batch_43_2003.mcds" }, Files(dir));

            McdsFile f = McdsFile.Read(Path.Combine(dir, "Pharma/Stability/Stab_T3_Batch_43_2003.mcds"));
            Assert.Equal("EMPOWER_LAB", f.Run["Service"]);
            Assert.Equal("Pharma", f.Run["ProjectName"]);
            Assert.Equal("Stab_T3", f.SampleSetName);
            Assert.Equal("Batch_43", f.InjectionName);
            Assert.Equal("2003", f.Injection["InjectionId"]);
            Assert.Equal("2:B,2", f.Injection["Vial"]);
            var channel = Assert.Single(f.Channels);
            Assert.Equal("PDA 254.0 nm", channel.Name);
            Assert.Equal("Minutes", channel.Metadata["XAxis.Unit"]);
            // The points are those of the database's channel text.
            double[][] stored = File.ReadAllLines(Path.Combine(Database, "Pharma/Stability/2003.txt")).Where(l => char.IsDigit(l[0]))
                .Select(l => l.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
            // A chromatogram channel has one point set: [0][0] holds the X values and [0][1] the Y
            // values.
            Assert.Equal(stored.Select(p => p[0]), channel.Points[0][0]);
            Assert.Equal(stored.Select(p => p[1]), channel.Points[0][1]);

            // Existing files are skipped (2) unless -o; the deleted one is written again.
            File.Delete(Path.Combine(dir, "Pharma/Assay_01_Standard_1001.mcds"));
            Assert.Equal(2, Run(dir, "-p", "Pharma"));
            Assert.True(File.Exists(Path.Combine(dir, "Pharma/Assay_01_Standard_1001.mcds")));
        }

        [Fact]
        public void InteractiveExportThroughTheWindows() {
            // These statics are shared with the other tests, so they are saved here and restored
            // in finally.
            bool interactive = TOptions.Interactive, overwrite = TOptions.Overwrite, centroid = TChannel.getCentroidData;
            TOptions.Interactive = true;
            try {
                string dir = NewDir();
                var main = new FormMain(new TOptions(new[] { "-d", "EMPOWER_LAB", "-u", "system", "-k", "manager", "-f", dir }));
                // firstCode stays -1 and restartProjects stays 0 if the driver never gets that
                // far.
                int firstCode = -1, restartProjects = 0;
                string restartPassword = null;
                var driver = new Thread(() => {
                    FormSelection sel = null;
                    // Waits up to 300 × 100 ms, 30 seconds, for the selection window to open.
                    for (int i = 0; i < 300 && sel == null; i++) {
                        Thread.Sleep(100);
                        sel = Application.OpenForms.OfType<FormSelection>().FirstOrDefault();
                    }
                    if (sel != null) {
                        sel.Invoke(new Action(() => {
                            ((Button)sel.Controls.Find("buttonConnect", true)[0]).PerformClick();
                            var tree = (TreeView)sel.Controls.Find("tvProjects", true)[0];
                            // Choosing the first child of the first root node and checking the
                            // second injection leads to the single exported file with InjectionId
                            // 2002 asserted below.
                            tree.SelectedNode = tree.Nodes[0].Nodes[0];
                            ((ListView)sel.Controls.Find("lvInjections", true)[0]).Items[1].Checked = true;
                            ((CheckBox)sel.Controls.Find("cbOverwrite", true)[0]).Checked = false;
                            ((Button)sel.Controls.Find("buttonOk", true)[0]).PerformClick();
                        }));
                    }
                    // Waits until ReturnCode leaves -1, then another 500 ms before reading it.
                    for (int i = 0; i < 300 && main.ReturnCode == -1; i++) Thread.Sleep(100);
                    Thread.Sleep(500);
                    firstCode = main.ReturnCode;
                    // Restart: the dialog comes back with the password that was typed, and Connect
                    // logs in with it; Cancel then closes the main window.
                    main.Invoke(new Action(() => ((Button)main.Controls.Find("buttonRestart", true)[0]).PerformClick()));
                    FormSelection again = null;
                    for (int i = 0; i < 300 && again == null; i++) {
                        Thread.Sleep(100);
                        // The second dialog is found by excluding the first instance and requiring
                        // it to be visible.
                        again = Application.OpenForms.OfType<FormSelection>().FirstOrDefault(x => x != sel && x.Visible);
                    }
                    // If no dialog returns, closing main lets ShowDialog return so the asserts can
                    // fail instead of the test hanging.
                    if (again == null) {
                        main.Invoke(new Action(main.Close));
                        return;
                    }
                    again.Invoke(new Action(() => {
                        restartPassword = again.Controls.Find("tbPassword", true)[0].Text;
                        ((Button)again.Controls.Find("buttonConnect", true)[0]).PerformClick();
                        // The root node count is read only after Connect has run, so a nonzero
                        // count shows the login succeeded.
                        restartProjects = ((TreeView)again.Controls.Find("tvProjects", true)[0]).Nodes.Count;
                        ((Button)again.Controls.Find("buttonCancel", true)[0]).PerformClick();
                    }));
                });
                driver.Start();
                // ShowDialog blocks the test thread until the driver's Cancel or Close ends the
                // main window.
                main.ShowDialog();
                driver.Join();

                Assert.Equal(0, firstCode);
                Assert.Equal("manager", restartPassword);
                Assert.NotEqual(0, restartProjects);
                // Assert.Single fails unless exactly one file was written.
                McdsFile f = McdsFile.Read(Path.Combine(dir, Assert.Single(Files(dir))));
                Assert.Equal("2002", f.Injection["InjectionId"]);
                Assert.Equal("True", f.Run["Interactive"]);
                Assert.Equal("system", f.Run["Username"]);
            }
            finally {
                TOptions.Interactive = interactive;
                TOptions.Overwrite = overwrite;
                TChannel.getCentroidData = centroid;
            }
        }

        [Theory]
        [InlineData("EMPOWER_LAB", "system", "manager", "")]
        [InlineData("EMPOWER_LAB", "system", "wrong", "Invalid password")]
        [InlineData("EMPOWER_LAB", "nobody", "manager", "Invalid user name - does not exist")]
        [InlineData("EMPOWER_LAB", "former", "hplc", "User account expired")]
        [InlineData("EMPOWER_LAB", "intern", "hplc", "User account disabled")]
        [InlineData("EMPOWER_QC", "system", "manager", "Empower base option not enabled")]
        [InlineData("OTHER_DB", "system", "manager", "Unknown Database")]
        public void LoginGivesReadableMessages(string aService, string aUser, string aPassword, string aMessage) {
            bool interactive = TOptions.Interactive;
            // Interactive is switched off for these sessions and restored afterwards.
            TOptions.Interactive = false;
            try {
                // OTHER_DB is not among the listed services, which is the case that yields
                // "Unknown Database".
                Assert.Equal(new[] { "EMPOWER_LAB", "EMPOWER_QC" }, TEmpowerInstance.Services());
                using (var session = new TEmpowerSession(aService, aUser, aPassword, "")) {
                    // IsLogged must be true exactly when no error message is expected.
                    Assert.Equal(aMessage == "", session.IsLogged);
                    Assert.Equal(aMessage, session.ErrorMessage);
                }
            }
            finally {
                TOptions.Interactive = interactive;
            }
        }

        [Theory]
        [InlineData("-s", "T0", "", "", "2001|2002")]
        [InlineData("-n", "43", "", "", "2003")]
        [InlineData("-v", "B,1", "-i", "2", "2002")]
        [InlineData("-s", "T9", "", "", "")]
        public void FiltersSelectInjectionsOfTheNestedProject(string aOpt1, string aVal1, string aOpt2, string aVal2, string aIds) {
            string dir = NewDir();
            // Empty strings are dropped, so a one-option row passes only four arguments.
            string[] args = new[] { "-p", "Pharma/Stability", aOpt1, aVal1, aOpt2, aVal2 }.Where(a => a != "").ToArray();
            Assert.Equal(aIds == "" ? -1 : 0, Run(dir, args));
            // Ids are taken from the digits before ".mcds"; RemoveEmptyEntries turns "" into an
            // empty array.
            Assert.Equal(aIds.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries),
                Files(dir).Select(f => Regex.Match(f, @"(\d+)\.mcds$").Groups[1].Value));
        }

        [Theory]
        [InlineData(false, 7, 1000.0)]
        [InlineData(true, 1, 3200.0)]
        public void MsScansAsProfileOrCentroid(bool aCentroid, int aPoints, double aTop) {
            string dir = NewDir();
            // The profile row passes -o instead of -c; the output folder is new, so no files exist
            // to overwrite.
            Assert.Equal(0, Run(dir, "-p", "Pharma/Stability", "-i", "1", "-s", "T0", aCentroid ? "-c" : "-o"));
            // With -p Pharma/Stability the output tree starts at Stability, not Pharma.
            McdsFile f = McdsFile.Read(Path.Combine(dir, "Stability/Stab_T0_Batch_42_2001.mcds"));
            McdsFile.Channel ms = f.Channels[1];
            // Marker 4 sends the reader down the spectrum branch, which collects one point set per
            // scan.
            Assert.Equal((char)4, ms.Marker);
            Assert.Equal(aCentroid ? "Centroid" : "Profile", ms.Metadata["DataType"]);
            Assert.Equal(new[] { 1.8, 2.0, 2.2 }, ms.Times);
            Assert.Equal(aPoints, ms.Points[0][0].Length);
            Assert.Equal(aTop, ms.Points[0][1].Max());
            // The X value at the index of the largest Y must equal 181.1 to six decimal places.
            Assert.Equal(181.1, ms.Points[0][0][Array.IndexOf(ms.Points[0][1], aTop)], 6);
        }

        [Fact]
        public void ExchangeFileAndLogFile() {
            string dir = NewDir();
            string json = Path.Combine(dir, "exchange.json"), log = Path.Combine(dir, "run.log");
            // Exports go to dir/out, while the exchange and log files sit beside that folder.
            Assert.Equal(0, Run(Path.Combine(dir, "out"), "-p", "Pharma/Stability", "-e", json, "-l", log));
            string text = File.ReadAllText(json);
            Assert.Contains("\"common_deepest_directory\":\"" + Path.Combine(dir, "out", "Stability") + "\"", text);
            // Counting ".mcds" followed by a quote finds each listed file once: four in all.
            Assert.Equal(4, Regex.Matches(text, @"\.mcds""").Count);
            Assert.Contains("Project 'Month6' processed", File.ReadAllText(log));
        }

        [Theory]
        [InlineData(0, "--")]
        [InlineData(-101, "-x")]
        [InlineData(-101, "-i", "x")]
        [InlineData(-101, "-s", "(")]
        public void TestOnlyRunAndBadOptions(int aExitCode, params string[] aOptions) {
            string dir = NewDir();
            Assert.Equal(aExitCode, Run(Path.Combine(dir, "out"), new[] { "-p", "Pharma" }.Concat(aOptions).ToArray()));
            // None of these runs creates the output directory.
            Assert.False(Directory.Exists(Path.Combine(dir, "out")));
        }
    }
}
