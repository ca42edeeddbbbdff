/*
 * Fills the dialog from the options and remembered registry values, logs in on Connect to list the
 * project tree, and lists the selected project's injections. On OK it writes the choices into the
 * same options object it was given and into the registry. Project nodes only exist after a
 * successful Connect, so selecting one reuses that login's encrypted password. A static field
 * remembers which options object holds an encrypted password, so a later dialog on it can show the
 * typed text again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using empower2mcds.Mcds;
using MillenniumToolkit;

namespace empower2mcds {
    /// <summary>
    /// Dialog path selection: database, login, project, injections (none checked means all of the
    /// project and its subprojects), output folder and the centroid and overwrite options.
    /// </summary>
    public partial class FormSelection : Form {
        #region VARIABLES Y PROPIEDADES
        internal TOptions Options { get; private set; }
        internal TProject ProjectTree { get; private set; }
        internal List<int> InjectionsIds { get; private set; }

        /// <summary>
        /// The password of the last successful login, encrypted as TEmpowerSession expects it in
        /// interactive mode.
        /// </summary>
        private string EncryptedPassword = "";

        /// <summary>
        /// The options whose password OK last replaced with the encrypted one: a Restart on them
        /// shows the typed password again.
        /// </summary>
        private static TOptions EncryptedOptions;
        #endregion

        #region CONSTRUCTORS Y DESTRUCTORES
        internal FormSelection(TOptions aOptions) {
            InitializeComponent();
            Options = aOptions;
            ProjectTree = new TProject();
            InjectionsIds = new List<int>();

            foreach (string wService in TEmpowerInstance.Services()) {
                cbDatabase.Items.Add(wService);
            }
            // A service that is not in the list leaves SelectedIndex at -1, which the next check
            // turns into the first service.
            cbDatabase.SelectedItem = aOptions.Service;
            if (cbDatabase.SelectedIndex < 0 && cbDatabase.Items.Count > 0) {
                cbDatabase.SelectedIndex = 0;
            }
            // Command-line values come first, then the remembered ones.
            tbUser.Text = aOptions.UserName != "" ? aOptions.UserName : WindowsRegistry.GetValue(WindowsRegistry.cKeyLastUserName);
            // Compared by reference: only the object OK last filled holds an encrypted password,
            // so only that one is decrypted for display.
            tbPassword.Text = aOptions == EncryptedOptions ? Utils_Crypt.DecryptString(aOptions.Password) : aOptions.Password;
            tbFolder.Text = aOptions.FolderPath != "" ? aOptions.FolderPath : WindowsRegistry.GetValue(WindowsRegistry.cKeyLastDirectory);
            // Either source being true checks the box, so a false option does not override a
            // remembered true.
            cbCentroid.Checked = aOptions.GetCentroidOption || WindowsRegistry.GetValue(WindowsRegistry.cKeyGetCentroid) == true.ToString();
            // Overwrite is static on TOptions, not read from aOptions.
            cbOverwrite.Checked = TOptions.Overwrite || WindowsRegistry.GetValue(WindowsRegistry.cKeyOverwrite) == true.ToString();
        }
        #endregion

        #region METODOS AUXILIARES
        /// <summary>
        /// Recursive, so nesting mirrors the projects and a node's FullPath, joined with the "\\"
        /// PathSeparator, names the project path.
        /// </summary>
        private void AddNodes(TreeNodeCollection aNodes, List<TProject> aProjects) {
            foreach (TProject wProject in aProjects) {
                TreeNode wNode = aNodes.Add(wProject.Name);
                AddNodes(wNode.Nodes, wProject.SubProjects);
            }
        }

        /// <summary>
        /// Any field the injection lacks or cannot read shows as an empty cell instead of stopping
        /// the listing.
        /// </summary>
        private static string GetField(Injection aInjection, string aField) {
            try {
                return Convert.ToString(aInjection.Get(aField));
            }
            catch {
                return "";
            }
        }
        #endregion

        #region Buttons handler
        private void buttonConnect_Click(object sender, EventArgs e) {
            lbMessage.Text = "";
            tvProjects.Nodes.Clear();
            lvInjections.Items.Clear();

            // The login uses the encrypted form, and EncryptedPassword takes it only after the
            // tree comes back non-empty.
            string wPassword = Utils_Crypt.EncryptString(tbPassword.Text);
            TProject wTree = new TProject();
            string wError = TEmpowerInstance.ProjectNames(cbDatabase.Text, tbUser.Text, wPassword, ref wTree);
            // An empty tree counts as a failed login: wError is shown and the previous ProjectTree
            // and EncryptedPassword stay as they were.
            if (wTree.Count == 0) {
                lbMessage.Text = wError;
                return;
            }
            ProjectTree = wTree;
            EncryptedPassword = wPassword;
            // The root's children become the top-level nodes, so the root itself is not shown.
            AddNodes(tvProjects.Nodes, wTree.SubProjects);
            tvProjects.ExpandAll();
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastUserName, tbUser.Text);
        }

        /// <summary>
        /// Lists every injection of the selected project (InjectionId >= 0), as GetInjections fetches
        /// them.
        /// </summary>
        private void tvProjects_AfterSelect(object sender, TreeViewEventArgs e) {
            lvInjections.Items.Clear();
            // The session opens on the node's FullPath, such as "Parent\\Child", using the
            // password of the last successful Connect.
            using (TEmpowerSession wSession = new TEmpowerSession(cbDatabase.Text, tbUser.Text, EncryptedPassword, e.Node.FullPath)) {
                if (!wSession.IsLogged) {
                    lbMessage.Text = wSession.ErrorMessage;
                    return;
                }
                var wInjectionViewer = new InjectionViewer();
                wInjectionViewer.Criteria = mtkCriteria.mtkSearch;
                var wField = new SearchField();
                wField.Operator = mtkOperator.mtkGTE;
                wField.Condition = "0";
                wField.Name = "InjectionId";
                wField.Type = mtkFieldType.mtkInjection;
                wInjectionViewer.SearchFields.Add(wField);
                foreach (Injection wInjection in wInjectionViewer.Fetch()) {
                    ListViewItem wItem = new ListViewItem(GetField(wInjection, "InjectionId"));
                    wItem.SubItems.Add(GetField(wInjection, "SampleSetName"));
                    wItem.SubItems.Add(GetField(wInjection, "SampleName"));
                    wItem.SubItems.Add(GetField(wInjection, "Vial"));
                    wItem.SubItems.Add(GetField(wInjection, "Injection"));
                    // The Tag keeps the numeric id that OK reads back; the cell text is display
                    // only.
                    wItem.Tag = (int)wInjection.Get("InjectionId");
                    lvInjections.Items.Add(wItem);
                }
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e) {
            tbFolder.Text = TDialogs.GetDirectory(tbFolder.Text);
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Without a project or folder the message is shown and DialogResult stays unset, so
            // the dialog stays open.
            if (tvProjects.SelectedNode == null) {
                lbMessage.Text = "Select a project";
                return;
            }
            if (tbFolder.Text.Trim() == "") {
                lbMessage.Text = "Select an output folder";
                return;
            }
            Options.Service = cbDatabase.Text;
            Options.UserName = tbUser.Text;
            // The options now carry the encrypted password, and EncryptedOptions marks this object
            // so a new dialog built on it decrypts for display.
            Options.Password = EncryptedPassword;
            EncryptedOptions = Options;
            // A path such as "A\\B" becomes the list ["A", "B"].
            Options.SelectedProjectPath = tvProjects.SelectedNode.FullPath.Split('\\').ToList();
            Options.FolderPath = tbFolder.Text.Trim();
            Options.GetCentroidOption = cbCentroid.Checked;
            TOptions.Overwrite = cbOverwrite.Checked;
            // Checked ids are sorted ascending: checking 12 then 5 gives [5, 12]; none checked
            // leaves an empty list.
            InjectionsIds = lvInjections.CheckedItems.Cast<ListViewItem>().Select(x => (int)x.Tag).OrderBy(x => x).ToList();

            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastDirectory, Options.FolderPath);
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyGetCentroid, cbCentroid.Checked.ToString());
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyOverwrite, cbOverwrite.Checked.ToString());
            // Recorded as "injection" when any box was checked, otherwise "project".
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastSelectionType, InjectionsIds.Count > 0 ? "injection" : "project");
            // Setting DialogResult on a modal form closes it with OK.
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
