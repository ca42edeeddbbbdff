/*
 * Exercises the converter end to end on the sample data. Batch tests start the program as a child
 * mono process with a private HOME, whose Mono registry file holds the install path, and an
 * OPENLAB_DATA variable that points at a copied data tree; they then read the written .mcds files
 * back through McdsFile. Interactive tests create the windows in this process and let Drive, a
 * timer, fill fields and click buttons on each open program window. Shared helpers create unique
 * temporary directories, copy trees and look up controls by name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace openlab2mcds.Tests
{
    /// <summary>
    /// The program's jobs on the sample data of the SDK stand-in (stubs/Agilent.OpenLab): batch runs
    /// start openlab2mcds.exe under mono with a private HOME whose registry holds AgilentPath; the
    /// windows are driven in this process.
    /// </summary>
    public class OpenlabJobsTests
    {
        /// <summary>
        /// Directory of the built program assembly; the sample data is copied from here and the
        /// install folder is searched upward from here.
        /// </summary>
        private static readonly string Bin = Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
        private static readonly string Install = FindInstall(Bin);

        /// <summary>
        /// Checks each level for the Install folder under stubs and then moves to the parent. At
        /// the filesystem root GetDirectoryName returns null, and Path.Combine then throws, which
        /// fails static initialisation.
        /// </summary>
        private static string FindInstall(string aDirectory)
        {
            string path = Path.Combine(aDirectory, "stubs", "Agilent.OpenLab", "Install");
            return Directory.Exists(path) ? path : FindInstall(Path.GetDirectoryName(aDirectory));
        }

        private static string NewDirectory()
        {
            // A GUID in "N" format, which is 32 hex digits with no hyphens, keeps tests running in
            // parallel from sharing a directory.
            string path = Path.Combine(Path.GetTempPath(), "openlab2mcds-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A private HOME whose Mono registry holds the given AgilentPath.</summary>
        private static string NewHome(string aAgilentPath)
        {
            string home = NewDirectory();
            // Builds the program's key under .mono/registry/CurrentUser, which is where Mono's
            // file-based registry looks for current-user keys when HOME points to this directory.
            string key = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "elralix research s.l.", "openlab2mcds");
            Directory.CreateDirectory(key);
            // The path is inserted as raw XML text, so it must contain only characters that are
            // valid in XML character data.
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"AgilentPath\" type=\"string\">" + aAgilentPath + "</value></values>");
            return home;
        }

        private static int Run(string aHome, string aData, params string[] aArgs)
        {
            // Each argument is wrapped in double quotes so that paths with spaces stay whole; an
            // empty argument becomes "" and still counts as one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(FormMain).Assembly.Location + "\" " + string.Join(" ", aArgs.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Points the child at the private registry built by NewHome.
            info.EnvironmentVariables["HOME"] = aHome;
            // MONO_IOMAP=all lets Mono resolve file paths that differ in case or use backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // When aData is null, the child inherits whatever OPENLAB_DATA value this process has.
            if (aData != null) info.EnvironmentVariables["OPENLAB_DATA"] = aData;
            using (Process process = Process.Start(info))
            {
                // Standard output is drained before waiting, so a full pipe buffer cannot block
                // the child before it exits.
                process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                // The exit status is a byte on Unix; the sbyte cast turns it back into a signed
                // value, so a status of 155 becomes -101.
                return (sbyte)process.ExitCode;
            }
        }

        private static void CopyDirectory(string aFrom, string aTo)
        {
            Directory.CreateDirectory(aTo);
            // Copies the files first and then recurses into subdirectories; File.Copy without
            // overwrite throws if a target file already exists.
            foreach (string file in Directory.GetFiles(aFrom)) File.Copy(file, Path.Combine(aTo, Path.GetFileName(file)));
            foreach (string directory in Directory.GetDirectories(aFrom)) CopyDirectory(directory, Path.Combine(aTo, Path.GetFileName(directory)));
        }

        /// <summary>
        /// Searches nested controls as well; if no control has the name, indexing the empty result
        /// throws.
        /// </summary>
        private static Control Find(Form aForm, string aName) => aForm.Controls.Find(aName, true)[0];

        private static void Click(Form aForm, string aButton) => ((Button)Find(aForm, aButton)).PerformClick();

        /// <summary>
        /// Applies each handler once to every open program window it accepts (returns true for),
        /// polling from another thread and running it on the window's own thread without waiting.
        /// </summary>
        private static System.Threading.Timer Drive(params Func<Form, bool>[] aHandlers)
        {
            // Each key pairs a window with a handler index. A key is removed only when its handler
            // fails, so a pair that succeeded never runs again, and a pair whose call is still
            // queued is not queued a second time.
            HashSet<(Form, int)> busy = new HashSet<(Form, int)>();
            // First tick after 500 ms and then every 300 ms on a pool thread; callers stop it by
            // disposing the returned timer, which they do with using.
            return new System.Threading.Timer(_ =>
            {
                // The lock guards the set against the removal in the queued callback, which runs
                // on the window's thread.
                lock (busy)
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(FormMain).Assembly && f.IsHandleCreated).ToArray())
                        for (int i = 0; i < aHandlers.Length; i++)
                        {
                            (Form, int) key = (form, i);
                            if (!busy.Add(key)) continue;
                            // Queued without waiting, so a handler that opens a modal dialog does
                            // not hold up the timer or the lock.
                            form.BeginInvoke(new Action(() =>
                            {
                                bool isDone = false;
                                // A hidden window, a false return or any exception, such as a
                                // control or list item that does not exist yet, all count as not
                                // done, and the handler is retried on a later tick.
                                try { isDone = form.Visible && aHandlers[key.Item2](form); } catch { }
                                if (!isDone) lock (busy) busy.Remove(key);
                            }));
                        }
            }, null, 500, 300);
        }

        // Batch export of a whole project, skipping existing files unless -o.
        [Fact]
        public void BatchExport_WritesEachInjection()
        {
            // The run writes into a copy of the sample tree, not into the build output.
            string data = NewDirectory();
            CopyDirectory(Path.Combine(Bin, "SampleData"), data);
            // Duplicates the Stability result as Stress to check that each copy is exported with
            // its own Subdirectory value.
            CopyDirectory(Path.Combine(data, "projects", "Demo", "Results", "Stability"), Path.Combine(data, "projects", "Demo", "Results", "Stress"));
            string home = NewHome(Install);
            string output = Path.Combine(home, "out");
            string[] args = { "-b", "-d", output, "-p", "Demo", "-u", "analyst", "-k", "secret" };

            Assert.Equal(0, Run(home, data, args));

            string stdPath = Path.Combine(output, "Demo", "Assay", "Std1-01.mcds");
            McdsFile std = new McdsFile(stdPath);
            Assert.Equal("Demo", std.Metadata["Project"]);
            Assert.Equal("Assay", std.SequenceName);
            Assert.Equal("Assay of lot 2024-17", std.SequenceMetadata["Description"]);
            Assert.Equal("Std1-01.dx", std.InjectionName);
            // Reads the listed injection metadata keys in order and compares their values.
            Assert.Equal(new[] { "Std 1", "Standard", "B-17", "5" }, new[] { "Sample.Name", "Sample.Type", "Batch", "Volume.Value" }.Select(k => std.InjectionMetadata[k]));
            Assert.Equal(new[] { 1, 2, 3, 4 }, std.Channels.Select(c => c.Id));
            Assert.Equal(new[] { "Chromatogram", "Trace", "Signal", "Signal" }, std.Channels.Select(c => c.Metadata["MCDS.Type"]));
            Assert.Equal(new[] { "UV", "MS" }, std.Channels.Skip(2).Select(c => c.Metadata["DetectorType"]));
            // Point 12 of the first channel, checking both its X value and its Y value.
            Assert.Equal(new[] { 1.2, 100 }, new[] { std.Channels[0].X[12], std.Channels[0].Y[12] });
            Assert.Equal("mAU", std.Channels[0].AxisMetadata["YAxis.Unit"]);
            Assert.Equal(new[] { 220.0, 240, 260, 280 }, std.Channels[2].Spectra[0].X);
            Assert.Equal(new[] { 151.1, 152.1, 174.0 }, std.Channels[3].Spectra[1].X);
            Assert.Equal(5010, std.Channels[3].Spectra[1].Y[0]);

            McdsFile stability = new McdsFile(Path.Combine(output, "Demo", "Stability", "Week 1", "W1-01.mcds"));
            Assert.Equal("Stability", stability.Metadata["Subdirectory"]);
            Assert.Equal("UvVis", stability.Channels[2].Metadata["DetectorType"]);
            Assert.Equal(2, stability.Channels[2].Spectra.Count);
            Assert.Equal("Stress", new McdsFile(Path.Combine(output, "Demo", "Stress", "Week 1", "W1-01.mcds")).Metadata["Subdirectory"]);
            Assert.True(File.Exists(Path.Combine(output, "Demo", "Blank-01.mcds")));

            // After one output file is deleted, the same arguments recreate it, and this second
            // run returns 2 instead of 0.
            File.Delete(stdPath);
            Assert.Equal(2, Run(home, data, args));
            Assert.True(File.Exists(stdPath));
        }

        // FormMain, FormLogin, FormSelection, the run with its log, Restart, a single-sample run, Done.
        [Fact]
        public void InteractiveExport_LogsInSelectsAndRuns()
        {
            // A second project, and a second single-sample result beside "Blanks" holding Blank2-01.dx.
            string data = NewDirectory();
            CopyDirectory(Path.Combine(Bin, "SampleData"), data);
            // An empty second project, so that the project list holds two entries.
            Directory.CreateDirectory(Path.Combine(data, "projects", "Demo2", "Results"));
            string blanks2 = Path.Combine(data, "projects", "Demo", "Results", "Blanks2.sirslt");
            CopyDirectory(Path.Combine(data, "projects", "Demo", "Results", "Blanks.sirslt"), blanks2);
            File.Move(Path.Combine(blanks2, "Blank-01.dx"), Path.Combine(blanks2, "Blank2-01.dx"));
            // The copied .sample file is updated to reference the renamed injection file.
            File.WriteAllText(Path.Combine(blanks2, "Blank.sample"), File.ReadAllText(Path.Combine(blanks2, "Blank.sample")).Replace("Blank-01.dx", "Blank2-01.dx"));
            string output = NewDirectory();
            string[] projects = null;
            int runs = 0;
            // No command-line arguments, so the window starts in interactive mode.
            FormMain formMain = new FormMain(new TOptions(new string[0]));
            // As in Program.Main: awaits in the window resume on its thread (Mono binds the
            // WinForms context to the first UI thread of the process), and the log is shown.
            SynchronizationContext context = SynchronizationContext.Current;
            // The previous context is kept in context and put back in the finally block.
            SynchronizationContext.SetSynchronizationContext(new FormContext(formMain));
            TLogger.isInteractive = true;
            // Set on this process itself, because the windows run here and not in a child process.
            Environment.SetEnvironmentVariable("OPENLAB_DATA", data);
            try
            {
                // The shared runs counter orders the handlers. The first selection window is
                // handled only while runs is 0, and Restart raises runs to 1, which lets the
                // second selection handler and the Close handler act. Keys are per window object,
                // so a new selection window after Restart gets fresh keys, and a login window that
                // appears again is filled the same way. The assignment to projects yields a
                // non-null array, which keeps the && chain going.
                using (Drive(
                    f => f is FormLogin && SetText(f, "textBoxUser", "analyst") && SetText(f, "textBoxPassword", "secret") && Clicked(f, "buttonOk"),
                    f => f is FormSelection && runs == 0 && (projects = ((ListView)Find(f, "listViewProjects")).Items.Cast<ListViewItem>().Select(x => x.Text).ToArray()) != null
                        && Check(f, "radioButtonSequences") && Select(f, "listViewProjects", "Demo") && SetText(f, "textBoxDirectory", output) && Select(f, "listViewInjections", "Std1-02.dx") && Clicked(f, "buttonOk"),
                    f => f is FormMain && ((Button)Find(f, "buttonRestart")).Enabled && runs++ == 0 && Clicked(f, "buttonRestart"),
                    f => f is FormSelection && runs == 1 && Select(f, "listViewProjects", "Demo") && Check(f, "radioButtonSingleSamples") && Select(f, "listViewSequences", "Blanks") && Clicked(f, "buttonOk"),
                    f => f is FormMain && runs == 1 && ((Button)Find(f, "buttonClose")).Enabled && Clicked(f, "buttonClose")))
                    formMain.ShowDialog();
            } finally
            {
                Environment.SetEnvironmentVariable("OPENLAB_DATA", null);
                TLogger.isInteractive = false;
                SynchronizationContext.SetSynchronizationContext(context);
            }

            // ShowDialog returns only after Close has been clicked, and Drive's timer is disposed
            // after that.
            Assert.Equal(0, formMain.ReturnCode);
            // The lists keep the data system's order.
            Assert.Equal(new[] { "Demo", "Demo2" }, projects);
            // Only the selected injection of the sequence is written.
            Assert.Equal(new[] { "Std1-02.mcds" }, Directory.GetFiles(Path.Combine(output, "Demo", "Assay")).Select(Path.GetFileName));
            // Only the selected single-sample result is exported.
            Assert.Equal(new[] { "Blank-01.mcds" }, Directory.GetFiles(Path.Combine(output, "Demo")).Select(Path.GetFileName));
            Assert.Contains("Data set has been processed", ((RichTextBox)Find(formMain, "rtbDisplay")).Text);
        }

        /// <summary>
        /// Sends awaited continuations back to the form's thread through BeginInvoke. Send is not
        /// overridden, so it keeps the base behaviour of running the callback directly on the
        /// calling thread.
        /// </summary>
        private class FormContext : SynchronizationContext
        {
            private readonly Control control;

            internal FormContext(Control aControl)
            {
                control = aControl;
            }

            public override void Post(SendOrPostCallback aCallback, object aState) => control.BeginInvoke(aCallback, aState);
        }

        /// <summary>
        /// Like the other helpers below, it returns true so it can be chained with &amp;&amp;
        /// inside Drive handlers; a missing control throws instead.
        /// </summary>
        private static bool SetText(Form aForm, string aField, string aText)
        {
            Find(aForm, aField).Text = aText;
            return true;
        }

        private static bool Select(Form aForm, string aField, string aText)
        {
            ((ListView)Find(aForm, aField)).Items.Cast<ListViewItem>().First(x => x.Text == aText).Selected = true;
            return true;
        }

        private static bool Check(Form aForm, string aRadioButton)
        {
            ((RadioButton)Find(aForm, aRadioButton)).Checked = true;
            return true;
        }

        private static bool Clicked(Form aForm, string aButton)
        {
            Click(aForm, aButton);
            return true;
        }

        // User and password (a wrong one shows the error), and the integrated ticket.
        [Fact]
        public void Login_WithPasswordOrIntegratedTicket()
        {
            FormLogin login = new FormLogin(new TOptions(new string[0]));
            // Shown without blocking, so DialogResult can be read after each click.
            login.Show();
            SetText(login, "textBoxUser", "analyst");
            SetText(login, "textBoxPassword", "wrong");
            Click(login, "buttonOk");
            Assert.Equal("Invalid user name or password", ((Label)Find(login, "labelError")).Text);
            Assert.NotEqual(DialogResult.OK, login.DialogResult);

            SetText(login, "textBoxPassword", "secret");
            Click(login, "buttonOk");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.True(FormLogin.IsLogged);
            // Password holds the encrypted text, and decrypting it gives back the password that
            // was entered.
            Assert.Equal("secret", Utils_Crypt.DecryptString(login.Password));
            // Constructs a connection to the local URL with the returned ticket and then disposes
            // it.
            new Agilent.OpenLab.SharedServices.Connection(TOpenlabInstance.LocalUrl, login.UserTicket).Dispose();

            string data = NewDirectory();
            // A single line for the current OS user with three semicolon-separated fields, the
            // middle one empty.
            File.WriteAllText(Path.Combine(data, "users.txt"), Environment.UserName + ";;integrated\n");
            Environment.SetEnvironmentVariable("OPENLAB_DATA", data);
            try
            {
                // Empty user name and an encrypted empty password.
                TOpenlabInstance openlab = new TOpenlabInstance("", Utils_Crypt.EncryptString(""));
                Assert.True(openlab.Login());
                Assert.StartsWith("session:" + Environment.UserName + ":", openlab.GetUserTicket());
            } finally
            {
                Environment.SetEnvironmentVariable("OPENLAB_DATA", null);
            }
        }

        // AgilentPath from the registry, else asked in FormAgilentPath (which takes only a folder
        // holding the components) and stored.
        [Fact]
        public void InstallPath_FromRegistryElseAskedAndStored()
        {
            // With a valid path in the registry, a run given only "--" returns 0.
            Assert.Equal(0, Run(NewHome(Install), null, "--"));

            // An existing folder without the components keeps the dialog open.
            FormAgilentPath ask = new FormAgilentPath(Install, new List<string> { "BaseCommon.dll" });
            ask.Show();
            // The temporary folder exists but does not contain the listed component.
            SetText(ask, "textBoxPath", Path.GetTempPath());
            Click(ask, "buttonOk");
            Assert.NotEqual(DialogResult.OK, ask.DialogResult);
            Assert.Equal("OpenLab2 components cannot be loaded from this path", ((Label)Find(ask, "labelError")).Text);
            ask.Close();

            Type program = typeof(FormMain).Assembly.GetType("openlab2mcds.Program");
            // Sets Program's private static path, by reflection, to a folder that does not exist,
            // so CheckAgilentPath has to ask for one.
            program.GetField("agilentPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Path.Combine(Install, "missing"));
            bool isOk;
            // Invoke blocks this thread while the timer answers the dialog that CheckAgilentPath
            // opens, on the dialog's own thread.
            using (Drive(f => f is FormAgilentPath && SetText(f, "textBoxPath", Install) && Clicked(f, "buttonOk")))
                isOk = (bool)program.GetMethod("CheckAgilentPath", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.True(isOk);
            // The path accepted in the dialog ends up stored in the registry.
            Assert.Equal(Install, WindowsRegistry.GetValue(WindowsRegistry.cKeyAgilentPath));
        }

        // Exchange file and log file, test-only run, bad options.
        [Fact]
        public void ExchangeAndLogFiles()
        {
            string home = NewHome(Install);
            string output = Path.Combine(home, "out");
            // -e names the exchange JSON file and -l the log file; no data directory is passed, so
            // the child inherits this process's OPENLAB_DATA.
            Assert.Equal(0, Run(home, null, "-b", "-d", output, "-p", "Demo", "-u", "analyst", "-k", "secret", "-e", Path.Combine(home, "x.json"), "-l", Path.Combine(home, "x.log")));

            string json = File.ReadAllText(Path.Combine(home, "x.json"));
            // Paths in the JSON are joined with forward slashes, as on Unix.
            Assert.Contains("\"" + output + "/Demo/Stability/Week 1/W1-01.mcds\"", json);
            // The JSON object ends with common_deepest_directory, the output's Demo folder, which
            // holds all the written files.
            Assert.EndsWith("\"common_deepest_directory\":\"" + output + "/Demo\"}", json);
            Assert.Contains("Data set has been processed", File.ReadAllText(Path.Combine(home, "x.log")));
        }

        /// <summary>
        /// Both cases expect -101, which Run derives from exit status 155 through the sbyte cast.
        /// The first case passes -x, and the second an empty argument after -i.
        /// </summary>
        [Theory]
        [InlineData(-101, "-b", "-d", "out", "-x")]
        [InlineData(-101, "-b", "-d", "out", "-p", "Demo", "-i", "")]
        public void CommandLine_ExitCodes(int aCode, params string[] aArgs)
        {
            Assert.Equal(aCode, Run(NewHome(Install), null, aArgs));
        }
    }
}
