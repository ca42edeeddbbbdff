/*
 * Drives a cascade of lists. A project lists its results folders, a folder lists its .rslt or
 * .sirslt results, and those results list their injections. Each list clears and refills the next
 * one, and UpdateButtons runs after each step. OK turns the final state into Options and stores
 * the directory, selection type and overwrite choice in the registry. The constructor preselects
 * the project named in Options, and that selection starts the whole cascade before the dialog is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.DataAnalysis.Api.Client;

namespace openlab2mcds
{
    /// <summary>
    /// Chooses what to export: project, results folder, sequences or single samples, injections
    /// (nothing selected means all), the output folder and overwriting; OK fills Options.
    /// </summary>
    public partial class FormSelection : Form
    {
        #region Constants
        /// <summary>
        /// These values are saved under cKeyLastSelectionType. Any other stored value falls back to
        /// Sequences in the constructor.
        /// </summary>
        private const string cSelectionSequences = "Sequences";
        private const string cSelectionSingleSamples = "SingleSamples";
        #endregion
        #region Attributes C# get/set
        internal TOptions Options { get; private set; }
        #endregion
        #region Constructor
        internal FormSelection(TOptions aOptions)
        {
            Options = aOptions;
            InitializeComponent();

            textBoxDirectory.Text = String.IsNullOrEmpty(Options.BaseDirectoryPath) ? WindowsRegistry.GetValue(WindowsRegistry.cKeyLastDirectory, "") : Options.BaseDirectoryPath;
            // bool.ToString gives "True", so only a value written by buttonOk_Click turns the box
            // on.
            checkBoxOverwrite.Checked = TOptions.Overwrite || WindowsRegistry.GetValue(WindowsRegistry.cKeyOverwrite, "") == true.ToString();
            if (WindowsRegistry.GetValue(WindowsRegistry.cKeyLastSelectionType, cSelectionSequences) == cSelectionSingleSamples)
                radioButtonSingleSamples.Checked = true;
            else
                radioButtonSequences.Checked = true;

            if (String.IsNullOrEmpty(Options.UserTicket))
            {
                // A restart comes back without a ticket: the stored credentials log in again.
                TOpenlabInstance openlab = new TOpenlabInstance(Options.UserName, Options.Password);
                if (openlab.Login()) Options.UserTicket = openlab.GetUserTicket();
            }
            // The connection only lasts while projects are listed. Later lookups open projects by
            // URL and ticket through Project.Open.
            using (Agilent.OpenLab.SharedServices.Connection connection = new Agilent.OpenLab.SharedServices.Connection(TOpenlabInstance.LocalUrl, Options.UserTicket))
            {
                foreach (Agilent.OpenLab.SharedServices.ProjectInfo projectInfo in connection.Projects.GetAllProjectsInfo())
                {
                    // The Id goes into Tag boxed. listViewProjects_SelectedIndexChanged unboxes it
                    // as int.
                    ListViewItem item = new ListViewItem(new[] { connection.Projects.GetProject(projectInfo.Id).Name, projectInfo.Id.ToString() }) { Tag = projectInfo.Id };
                    listViewProjects.Items.Add(item);
                    // Selecting an item raises SelectedIndexChanged and fills the folders.
                    // MultiSelect is off, so if several projects share the name, the last one
                    // listed stays selected.
                    item.Selected = (item.Text == Options.ProjectName);
                }
            }
            UpdateButtons();
        }
        #endregion

        #region Lists
        private void listViewProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            listViewFolders.Items.Clear();
            if (listViewProjects.SelectedItems.Count == 1)
            {
                IProject project = Project.Open(new Uri(TOpenlabInstance.LocalUrl), Options.UserTicket, (int)listViewProjects.SelectedItems[0].Tag);
                AddFolder(project.GetResultsDirectory(), new List<string>());
                // AddFolder adds the results root before any subfolder, so item 0 is always the
                // root. Selecting it fills the sequences.
                listViewFolders.Items[0].Selected = true;
            }
            UpdateButtons();
        }
        /// <summary>
        /// Lists the folder and, below it, every subfolder; the tag holds the folder and its path.
        /// </summary>
        private void AddFolder(IDirectory<IResultMetadata> aDirectory, List<string> aPath)
        {
            IDirectoryContents<IResultMetadata> contents = aDirectory.GetContents();
            // For example, the path ["A","B"] shows as "/A/B" and the root shows as "/". The count
            // covers only items directly in that folder.
            listViewFolders.Items.Add(new ListViewItem(new[] { "/" + String.Join("/", aPath), contents.Items.Count.ToString() }) { Tag = Tuple.Create(aDirectory, aPath) });
            // Each subfolder gets its own copy of the path, so siblings never share one list.
            foreach (IDirectory<IResultMetadata> subdirectory in contents.Subdirectories)
                AddFolder(subdirectory, new List<string>(aPath) { subdirectory.Name });
        }
        private void listViewFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillSequences();
        }
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            FillSequences();
        }
        private void FillSequences()
        {
            listViewSequences.Items.Clear();
            if (listViewFolders.SelectedItems.Count == 1)
            {
                // ".sirslt" names do not match ".rslt", because the character before "rslt" is 'i'
                // and not a dot. The two modes therefore list separate sets, and the text before
                // the last dot becomes the display name, as in "Run1.rslt" giving "Run1".
                string extension = radioButtonSequences.Checked ? ".rslt" : ".sirslt";
                IDirectory<IResultMetadata> directory = ((Tuple<IDirectory<IResultMetadata>, List<string>>)listViewFolders.SelectedItems[0].Tag).Item1;
                foreach (IResultMetadata result in directory.GetContents().Items.Where(x => x.Name.EndsWith(extension)))
                    listViewSequences.Items.Add(new ListViewItem(new[] { result.Name.Remove(result.Name.LastIndexOf('.')), radioButtonSequences.Checked ? "Sequence" : "Single sample" }) { Tag = result });
            }
            // This runs even with no folder selected. The empty sequence list then clears the
            // injections as well.
            FillInjections();
        }
        private void listViewSequences_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillInjections();
        }
        /// <summary>
        /// The injections of the selected results, or of all listed results when none is selected.
        /// </summary>
        private void FillInjections()
        {
            listViewInjections.Items.Clear();
            foreach (ListViewItem resultItem in SelectedOrAll(listViewSequences))
            {
                // Only the last version returned by GetVersions is read.
                IResult result = ((IResultMetadata)resultItem.Tag).GetVersions().Last().GetResult();
                foreach (ISample sample in result.GetSamples())
                    foreach (IInjection injection in sample.GetInjections())
                        listViewInjections.Items.Add(new ListViewItem(new[] { injection.Name, sample.Name, resultItem.Text }));
            }
            UpdateButtons();
        }
        /// <summary>
        /// The selected rows, or every row when none is selected.
        /// </summary>
        private static IEnumerable<ListViewItem> SelectedOrAll(ListView aListView)
        {
            return aListView.SelectedItems.Count > 0 ? aListView.SelectedItems.Cast<ListViewItem>() : aListView.Items.Cast<ListViewItem>();
        }
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView listView = (ListView)sender;
            // Lists keep the data system's order until a header is clicked.
            if (listView.ListViewItemSorter == null) listView.ListViewItemSorter = new ListViewColumnSorter();
            // Setup and Switch both get the clicked column before Sort applies the sorter.
            ListViewColumnSorter sorter = (ListViewColumnSorter)listView.ListViewItemSorter;
            sorter.Setup(e.Column);
            sorter.Switch(e.Column);
            listView.Sort();
        }
        private void UpdateButtons()
        {
            // Injections are not required. A folder can only be selected after a project is
            // selected, because the folder list is cleared otherwise, and buttonOk_Click relies on
            // this.
            buttonOk.Enabled = listViewFolders.SelectedItems.Count == 1 && listViewSequences.Items.Count > 0 && textBoxDirectory.Text != "";
        }
        #endregion

        #region Buttons Handlers
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Changing the text raises TextChanged, which re-evaluates OK.
            textBoxDirectory.Text = TDialogs.GetDirectory(textBoxDirectory.Text);
        }
        private void textBoxDirectory_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Options.ProjectName = listViewProjects.SelectedItems[0].Text;
            // This copies the path so later changes to the list item's tag do not reach Options.
            Options.FolderPath = new List<string>(((Tuple<IDirectory<IResultMetadata>, List<string>>)listViewFolders.SelectedItems[0].Tag).Item2);
            // Single samples are exported together under the empty sequence name.
            if (radioButtonSingleSamples.Checked)
                Options.SequenceList = new List<string>() { "" };
            else
                Options.SequenceList = SelectedOrAll(listViewSequences).Select(x => x.Text).ToList();
            // Single samples are chosen by injection name: with none picked, the ones listed for the selected results.
            IEnumerable<ListViewItem> injections = radioButtonSingleSamples.Checked ? SelectedOrAll(listViewInjections) : listViewInjections.SelectedItems.Cast<ListViewItem>();
            // An injection name found in several results is kept once. In sequence mode with
            // nothing picked, the list is empty.
            Options.InjectionList = injections.Select(x => x.Text).Distinct().ToList();
            Options.BaseDirectoryPath = textBoxDirectory.Text;
            // Overwrite is static, so the choice carries over to every later FormSelection in the
            // process.
            TOptions.Overwrite = checkBoxOverwrite.Checked;

            // The registry is only written here, so Cancel leaves the remembered values as they
            // were.
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastDirectory, Options.BaseDirectoryPath);
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyLastSelectionType, radioButtonSingleSamples.Checked ? cSelectionSingleSamples : cSelectionSequences);
            WindowsRegistry.UpdateKey(WindowsRegistry.cKeyOverwrite, checkBoxOverwrite.Checked.ToString());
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
