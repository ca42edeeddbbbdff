using System;
using System.Windows.Forms;

namespace openlab2mcds
{
    /// <summary>
    /// Asks for user name and password and logs in to OpenLab (an integrated login, when the
    /// system grants one, needs neither).
    /// </summary>
    public partial class FormLogin : Form
    {
        #region Attributes C# get/set
        /// <summary>
        /// Set after the first successful login of the process; FormMain then skips this dialog.
        /// </summary>
        internal static bool IsLogged { get; private set; }
        internal string UserTicket { get; private set; }
        internal string UserName { get; private set; }
        /// <summary>
        /// Kept encrypted with Utils_Crypt, the form TOpenlabInstance.Login decrypts.
        /// </summary>
        internal string Password { get; private set; }
        #endregion
        #region Constructor
        internal FormLogin(TOptions aOptions)
        {
            InitializeComponent();
            textBoxUser.Text = String.IsNullOrEmpty(aOptions.UserName) ? WindowsRegistry.GetValue(WindowsRegistry.cKeyLastUserName, "") : aOptions.UserName;
            if (textBoxUser.Text != "") ActiveControl = textBoxPassword;
        }
        #endregion

        #region Buttons Handlers
        private void buttonOk_Click(object sender, EventArgs e)
        {
            labelError.Text = "";
            Cursor = Cursors.WaitCursor;
            string password = Utils_Crypt.EncryptString(textBoxPassword.Text);
            TOpenlabInstance openlab = new TOpenlabInstance(textBoxUser.Text, password);
            bool isLogged = openlab.Login();
            Cursor = Cursors.Default;
            if (!isLogged)
            {
                labelError.Text = String.IsNullOrEmpty(openlab.LoginErrorMessage) ? "Login failed" : openlab.LoginErrorMessage;
                return;
            }

            IsLogged = true;
            UserTicket = openlab.GetUserTicket();
            UserName = textBoxUser.Text;
            Password = password;
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastUserName, UserName);
            DialogResult = DialogResult.OK;
            Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
