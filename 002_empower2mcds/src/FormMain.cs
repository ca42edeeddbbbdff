using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace empower2mcds {
    /// <summary>
    /// Main window of the dialog path: runs the export on a pool thread and mirrors the log.
    /// </summary>
    public partial class FormMain : Form {
        #region VARIABLES Y PROPIEDADES
        /// <summary>
        /// Set by the constructor so TLogger can reach the form. The most recently built form wins.
        /// </summary>
        private static FormMain instance;
        private TOptions Options;

        /// <summary>
        /// -1 means failure or not finished, 0 success and 1 cancelled by the user. Other values
        /// come from the export run.
        /// </summary>
        internal int ReturnCode { get; set; }

        public static FormMain Instance {
            get => instance;
        }
        #endregion

        #region CONSTRUCTORS Y DESTRUCTORES
        internal FormMain(TOptions aOptions) {
            InitializeComponent();
            buttonCancel.Enabled = true;
            buttonClose.Enabled = false;
            buttonRestart.Enabled = false;

            Options = aOptions;
            instance = this;
            cbAutomaticallyClose.Checked = WindowsRegistry.GetValue(WindowsRegistry.cKeyAutomaticallyClose, "") == true.ToString();
            // Starts at -1, so a run that never sets a code counts as a failure.
            SetReturnCode(-1);
        }
        #endregion

        #region METODOS AUXILIARES
        private void FormMain_Shown(object sender, EventArgs e) {
            RunWrapper();
        }

        private async void RunWrapper() {
            // Run executes on a pool thread, so it touches this form only through the Invoke-based
            // methods below.
            bool result = await Task.Run(() => Run());
            // True means an exception was caught; the form closes with ReturnCode -1.
            if (result) Canceled();
            buttonCancel.Enabled = false;
            buttonClose.Enabled = true;
            buttonRestart.Enabled = true;

            if (ReturnCode == 1) {
                // The selection was cancelled.
                Thread.Sleep(500);
                Close();
            }
            if (ReturnCode == 0 && cbAutomaticallyClose.Checked) {
                Thread.Sleep(500);
                Close();
            }
            // A 2 (something skipped) becomes 0 only after the auto-close check, so it never closes
            // the form by itself.
            if (ReturnCode == 2) SetReturnCode(0);
        }

        /// <summary>
        /// The export shows the selection dialog itself (Options.IsInteractive).
        /// </summary>
        private bool Run() {
            try {
                TEmpowerInstance wInstance = new TEmpowerInstance(Options);
                SetReturnCode(wInstance.Run());
            }
            catch (Exception e) {
                TLogger.Error(e.Message);
                SetReturnCode(-1);
                return true;
            }
            return false;
        }
        #endregion

        #region Thread-safe methods
        internal void Canceled() {
            if (InvokeRequired) {
                Invoke(new Action(Canceled));
            }
            else Close();
        }

        internal void SetReturnCode(int aCode) {
            if (InvokeRequired) {
                Invoke(new Action<int>(SetReturnCode), aCode);
            }
            else ReturnCode = aCode;
        }

        internal void AppendText(string aMessage) {
            if (InvokeRequired) {
                Invoke(new Action<string>(AppendText), aMessage);
            }
            else {
                rtbDisplay.AppendText(aMessage);
                rtbDisplay.ScrollToCaret();
                Application.DoEvents();
            }
        }

        internal void ReplaceLastLine(string aMessage) {
            if (InvokeRequired) {
                Invoke(new Action<string>(ReplaceLastLine), aMessage);
            }
            else {
                // Length of the last line: for "a\nbc" it is 2, so Select(2, 2) replaces "bc".
                int lastLineIndex = rtbDisplay.Lines[rtbDisplay.Lines.Length - 1].Length;
                rtbDisplay.Select(rtbDisplay.Text.Length - lastLineIndex, lastLineIndex);
                rtbDisplay.SelectedText = aMessage;
                Application.DoEvents();
            }
        }
        #endregion

        #region Buttons handler
        private void buttonClose_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            ReturnCode = 1;
            Close();
        }

        private void cbAutomaticallyClose_CheckedChanged(object sender, EventArgs e) {
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyAutomaticallyClose, cbAutomaticallyClose.Checked.ToString());
        }

        private void buttonRestart_Click(object sender, EventArgs e) {
            rtbDisplay.Clear();
            buttonCancel.Enabled = true;
            buttonClose.Enabled = false;
            buttonRestart.Enabled = false;
            RunWrapper();
        }
        #endregion
    }
}
