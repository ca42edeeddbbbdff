/*
 * Picks the Chromeleon items to export, the output folder and the overwrite flag, starting from
 * the given options and the registry. Showing the form opens the picker when AutoLoad is set. OK
 * is enabled only while at least one URI is held and the folder text is not blank. OK copies the
 * choice into Options and into the static TOptions.overwrite, stores folder and flag in the
 * registry, and ends the modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace chromeleon2mcds
{
    /// <summary>
    /// Chooses what to export (through the SDK object picker), the output folder and overwrite.
    /// OK writes the choice into Options and remembers folder and overwrite in the registry.
    /// </summary>
    public partial class FormSelection : Form
    {
        /// <summary>
        /// Working selection. Options.ChromeleonUris is left untouched until OK.
        /// </summary>
        private List<string> uris;

        /// <summary>
        /// When true the object picker opens as soon as the form is shown.
        /// </summary>
        internal bool AutoLoad { get; set; } = true;

        internal TOptions Options { get; private set; }

        internal FormSelection( TOptions aOptions )
        {
            InitializeComponent();

            Options = aOptions;
            // Copied into a new list so that picking again does not change the options' list
            // before OK.
            uris = [ .. aOptions.ChromeleonUris ];
            tbSelection.Text = string.Join( Environment.NewLine, uris );
            // The registry's last folder is used only when the options give no path.
            tbDirectory.Text = string.IsNullOrEmpty( aOptions.BaseDirectoryPath ) ? WindowsRegistry.GetValue( WindowsRegistry.cKeyLastDirectory, "" ) : aOptions.BaseDirectoryPath;
            // Ticked when either the static flag or the stored value "True" says so.
            cbOverwrite.Checked = TOptions.overwrite || WindowsRegistry.GetValue( WindowsRegistry.cKeyOverwrite, "" ) == true.ToString();
            UpdateButtons();
        }

        private void FormSelection_Shown( object sender, EventArgs e )
        {
            if ( AutoLoad ) { SelectData(); }
        }

        /// <summary>
        /// Opens the object picker; a cancelled picker keeps the previous selection.
        /// </summary>
        private void SelectData()
        {
            // Filled by GetUris through ref, only for the summary text.
            List<string> injections = [];
            List<string> sequences = [];
            List<string> folders = [];
            string dataVault = "";

            try
            {
                List<string> selected = TChromeleonInstance.GetUris( ref injections, ref sequences, ref folders, ref dataVault );
                // An empty result leaves both the previous URIs and their text in place.
                if ( selected.Count > 0 )
                {
                    uris = selected;
                    // After picking, the box shows a summary by kind, not the raw URIs that the
                    // constructor showed.
                    tbSelection.Text = $"Data vault: {dataVault}" + Environment.NewLine
                                     + $"Folders: {string.Join( ", ", folders )}" + Environment.NewLine
                                     + $"Sequences: {string.Join( ", ", sequences )}" + Environment.NewLine
                                     + $"Injections: {string.Join( ", ", injections )}";
                }
            }
            catch ( ApplicationException ex )
            {
                // An ApplicationException clears the selection, so UpdateButtons disables OK.
                // Other exceptions are not caught here.
                uris = [];
                tbSelection.Text = "";
                TLogger.Warn( ex.Message );
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // Trimmed, so a folder made only of spaces does not enable OK.
            buttonOK.Enabled = uris.Count > 0 && tbDirectory.Text.Trim().Length > 0;
        }

        private void buttonSelect_Click( object sender, EventArgs e )
        {
            SelectData();
        }

        private void buttonBrowse_Click( object sender, EventArgs e )
        {
            // Assigning Text raises TextChanged, which re-checks the OK button.
            tbDirectory.Text = TDialogs.GetDirectory( tbDirectory.Text );
        }

        private void tbDirectory_TextChanged( object sender, EventArgs e )
        {
            UpdateButtons();
        }

        private void buttonOK_Click( object sender, EventArgs e )
        {
            // The form's own list is handed over, not a copy.
            Options.ChromeleonUris = uris;
            Options.BaseDirectoryPath = tbDirectory.Text.Trim();
            // Static, so it applies to every later export in the process, including the skip check
            // in TDataSet.
            TOptions.overwrite = cbOverwrite.Checked;

            WindowsRegistry.UpdateKey( WindowsRegistry.cKeyLastDirectory, Options.BaseDirectoryPath );
            WindowsRegistry.UpdateKey( WindowsRegistry.cKeyOverwrite, cbOverwrite.Checked.ToString() );

            // Setting DialogResult on a modal form closes it. Cancel closes through its
            // designer-set DialogResult.Cancel.
            DialogResult = DialogResult.OK;
        }
    }
}
