/*
 * Shows the converter's log and drives a run: the first Shown event starts Run on a thread-pool
 * thread, which opens the login and selection dialogs on the UI thread through OnFormThread and
 * then runs the OpenLab instance. Worker code reports through AppendText, ReplaceLastLine and
 * SetReturnCode, each of which re-invokes itself on the UI thread when needed. After each run
 * ReturnCode decides whether the window closes by itself; Instance points at the most recently
 * built form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;

namespace openlab2mcds
{
    public partial class FormMain : Form
    {
        #region Attributes
        private static FormMain instance;
        private TOptions Options;
        #endregion
        #region Attributes C# get/set
        /// <summary>
        /// Set to -1 by the constructor and on errors, 1 on a user cancel, otherwise to what
        /// TOpenlabInstance.Run returns; 2 is reset to 0 after a run.
        /// </summary>
        internal int ReturnCode { get; set; }
        public static FormMain Instance
        {
            get => instance;
        }
        #endregion
        #region Constructor
        internal FormMain(TOptions aOptions)
        {
            InitializeComponent();
            // at this point we don't want close the form
            buttonCancel.Enabled = true;
            buttonClose.Enabled = false;
            buttonRestart.Enabled = false;

            Options = aOptions;
            instance = this;
            // Compares with "True", the text bool.ToString gives; setting Checked to true here
            // raises CheckedChanged, which writes the same value back.
            cbAutomaticallyClose.Checked = WindowsRegistry.GetValue(WindowsRegistry.cKeyAutomaticallyClose, "") == true.ToString();
            SetReturnCode(-1);
        }
        #endregion

        #region Process Entry point

        private void FormMain_Shown(object sender, EventArgs e)
        {
            RunWrapper();
        }
        private async void RunWrapper()
        {
            // Code after the await resumes on the UI thread, so the buttons can be set directly.
            // Run returns true only when it caught an exception, and then Canceled closes the
            // form.
            bool result = await Task.Run(() => Run());
            if (result) Canceled();
            buttonCancel.Enabled = false;
            buttonClose.Enabled = true;
            buttonRestart.Enabled = true;

            if (ReturnCode == 1)
            {
                // here we know that the login form or the workflow selection is cancelled
                Thread.Sleep(500);
                Close();
            }
            // A successful run closes only when the user opted in; other codes keep the window
            // open with its log.
            if (ReturnCode == 0 && cbAutomaticallyClose.Checked)
            {
                Thread.Sleep(500);
                Close();
            }
            if (ReturnCode == 2) SetReturnCode(0);

        }
        /// <summary>
        /// It runs the Agilent OpenLab program after login ok and the OpenLab session
        /// settings have been checked.
        /// </summary>
        private bool Run()
        {
            try
            {
                // IsLogged is static, so once logged in, Restart goes straight to the selection
                // dialog.
                if (!FormLogin.IsLogged)
                {
                    // The dialogs are created and shown on this form's thread.
                    FormLogin loginFrm = OnFormThread(() => new FormLogin(Options));
                    OnFormThread(loginFrm.ShowDialog);
                    if (loginFrm.DialogResult == DialogResult.OK)
                    {
                        Options.UserTicket = loginFrm.UserTicket;
                        Options.UserName = loginFrm.UserName;
                        Options.Password = loginFrm.Password;
                    } 
                }
                if (FormLogin.IsLogged)
                {
                    try
                    {
                        FormSelection formSelectionWorkflowDA = OnFormThread(() => new FormSelection(Options));
                        if (OnFormThread(formSelectionWorkflowDA.ShowDialog) == DialogResult.OK)
                        {
                            // Built from the selection dialog's Options; its integer result
                            // becomes ReturnCode.
                            TOpenlabInstance openLabInstance = new TOpenlabInstance(formSelectionWorkflowDA.Options);
                            SetReturnCode(openLabInstance.Run());
                        }
                        else
                        {
                            CanceledByUser();
                        }
                    }
                    catch (Exception e)
                    {
                        SomethingWrong(e.Message);
                        // Returning true makes RunWrapper close the form; both catch blocks first
                        // log the message and set ReturnCode to -1.
                        return true;
                    }
                    return false;
                }
                else
                {
                    CanceledByUser();
                }
            }
            catch (Exception e)
            {
                SomethingWrong(e.Message);
                return true;
            } 
            return false;
        }
        #endregion

        #region Thread-safe methods
        /// <summary>
        /// Runs aFunction on this form's thread. Mono's Invoke wraps an exception thrown there in a
        /// TargetInvocationException; the original one is thrown instead.
        /// </summary>
        private T OnFormThread<T>(Func<T> aFunction)
        {
            try
            {
                // Invoke blocks this worker thread until aFunction has run on the UI thread, then
                // its result is cast to T.
                return (T)Invoke(aFunction);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Rethrows the inner exception with its stack trace kept; the next throw is never
                // reached and only gives the catch block an exit the language accepts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
        private void SomethingWrong(string aMessage)
        {
            TLogger.Error(aMessage);
            SetReturnCode(-1);
        }
        private void CanceledByUser()
        {
            TLogger.Info("Process canceled");
            SetReturnCode(1);
        }
        internal void Canceled()
        {
            // Same pattern in the next three methods: from another thread the method calls itself
            // through Invoke, which waits for the UI-thread call to finish.
            if (InvokeRequired)
            {
                Invoke(new Action(Canceled));
            }
            else Close();
        }
        internal void SetReturnCode(int aCode)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(SetReturnCode), aCode);
            }
            else ReturnCode = aCode;
        }
        internal void AppendText(string aMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(AppendText), aMessage);
            }
            else
            {
                rtbDisplay.AppendText(aMessage);
                rtbDisplay.ScrollToCaret();
                Application.DoEvents();
            }
        }
        internal void ReplaceLastLine(string aMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ReplaceLastLine), aMessage);
            }
            else
            {
                // Needs at least one line, since an empty box has no Lines. Example: Text "a\nbcd"
                // has a last line of length 3, so characters 2 to 4 are selected and replaced.
                int lastLineIndex = rtbDisplay.Lines[rtbDisplay.Lines.Length - 1].Length;
                rtbDisplay.Select(rtbDisplay.Text.Length - lastLineIndex, lastLineIndex);
                rtbDisplay.SelectedText = aMessage;
                Application.DoEvents();
            }
        }
        #endregion

        #region Buttons handler
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ReturnCode = 1;
            Close();
        }
        private void cbAutomaticallyClose_CheckedChanged(object sender, EventArgs e)
        {
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyAutomaticallyClose, cbAutomaticallyClose.Checked.ToString());
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            // Restores the constructor's button states before running again with the same Options.
            rtbDisplay.Clear();
            buttonCancel.Enabled = true;
            buttonClose.Enabled = false;
            buttonRestart.Enabled = false;
            RunWrapper();
        }
        #endregion
    }
}
