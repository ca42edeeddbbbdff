/*
 * Asks for the OpenLab installation folder when the default one is not usable, and shows that
 * default path. Browse fills the text box from a folder picker. OK accepts the typed path only if
 * the folder exists and every relative name in the dependency list is a file inside it, then
 * stores the path in OpenLabPath and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace openlab2mcds
{
    partial class FormAgilentPath : Form
    {
        #region Attributes
        private readonly List<string> dependenciesAgilentPath;
        #endregion
        #region Attributes C# get/set
        internal string OpenLabPath { get; private set; }
        #endregion
        #region Constructor
        internal FormAgilentPath(string aDefaultPath, List<string> aDependenciesAgilentPath)
        {
            // Starts as the default path; Browse and a validated OK overwrite it.
            OpenLabPath = aDefaultPath;
            this.dependenciesAgilentPath = aDependenciesAgilentPath;
            InitializeComponent();
            Setup();
        }
        private void Setup()
        {
            labelDefaultPath.Text = OpenLabPath;
        }
        #endregion

        #region Buttons Handlers
        private void buttonOk_Click(object sender, EventArgs e)
        {
            string currentPath = textBoxPath.Text;
            // An empty box returns without touching labelError, so any earlier error text stays; a
            // failed check has already set its own message.
            if (string.IsNullOrEmpty(currentPath) || !CheckPath(currentPath)) return;
            OpenLabPath = currentPath;
            DialogResult = DialogResult.OK;
            Close();
        }
        private bool CheckPath(string aPath)
        {
            if (!Directory.Exists(aPath))
            {
                labelError.Text = "Directory does not exists";
                return false;
            }
            var loadOK = true;
            var errorFiles = new List<string>();
            // The loop does not stop at the first miss, so each missing file is logged; an empty
            // list passes once the directory exists. Example: two names, both absent, give two
            // logged errors and false.
            foreach (var file in this.dependenciesAgilentPath)
            {
                var path = Path.Combine(aPath, file);
                if (!File.Exists(path))
                {
                    TLogger.Error("Unable to load " + path);
                    errorFiles.Add(path);
                    loadOK = false;
                }
            }
            if (!loadOK) labelError.Text = "OpenLab2 components cannot be loaded from this path";
            return loadOK;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Clears the previous error; an empty or null result leaves the text box and
            // OpenLabPath unchanged.
            labelError.Text = "";
            var path = TDialogs.GetDirectory(textBoxPath.Text);
            if (!string.IsNullOrEmpty(path))
            {
                OpenLabPath = path;
                textBoxPath.Text = path;
            }
        }
        #endregion
    }
}
