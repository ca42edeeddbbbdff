using System.Drawing;
using System.Windows.Forms;

namespace empower2mcds {
    partial class FormSelection {
        private System.ComponentModel.IContainer components = null;
        private ComboBox cbDatabase;
        private TextBox tbUser;
        private TextBox tbPassword;
        private Button buttonConnect;
        private TreeView tvProjects;
        private ListView lvInjections;
        private TextBox tbFolder;
        private Button buttonBrowse;
        private CheckBox cbCentroid;
        private CheckBox cbOverwrite;
        private Label lbMessage;
        private Button buttonOk;
        private Button buttonCancel;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label AddLabel(string aText, int aX, int aY) {
            Label wLabel = new Label();
            wLabel.AutoSize = true;
            wLabel.Location = new Point(aX, aY);
            wLabel.Text = aText;
            Controls.Add(wLabel);
            return wLabel;
        }

        private void InitializeComponent() {
            cbDatabase = new ComboBox();
            tbUser = new TextBox();
            tbPassword = new TextBox();
            buttonConnect = new Button();
            tvProjects = new TreeView();
            lvInjections = new ListView();
            tbFolder = new TextBox();
            buttonBrowse = new Button();
            cbCentroid = new CheckBox();
            cbOverwrite = new CheckBox();
            lbMessage = new Label();
            buttonOk = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            AddLabel("&Database", 12, 15);
            cbDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDatabase.Location = new Point(90, 12);
            cbDatabase.Name = "cbDatabase";
            cbDatabase.Size = new Size(180, 21);
            AddLabel("&User", 12, 45);
            tbUser.Location = new Point(90, 42);
            tbUser.Name = "tbUser";
            tbUser.Size = new Size(180, 20);
            AddLabel("&Password", 290, 45);
            tbPassword.Location = new Point(360, 42);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new Size(150, 20);
            tbPassword.UseSystemPasswordChar = true;
            buttonConnect.Location = new Point(528, 40);
            buttonConnect.Name = "buttonConnect";
            buttonConnect.Size = new Size(100, 23);
            buttonConnect.Text = "&Connect";
            buttonConnect.Click += new System.EventHandler(buttonConnect_Click);
            tvProjects.HideSelection = false;
            tvProjects.Location = new Point(12, 75);
            tvProjects.Name = "tvProjects";
            tvProjects.PathSeparator = "\\";
            tvProjects.Size = new Size(200, 300);
            tvProjects.AfterSelect += new TreeViewEventHandler(tvProjects_AfterSelect);
            lvInjections.CheckBoxes = true;
            lvInjections.Columns.Add("Id", 60);
            lvInjections.Columns.Add("Sample set", 100);
            lvInjections.Columns.Add("Sample name", 100);
            lvInjections.Columns.Add("Vial", 70);
            lvInjections.Columns.Add("Injection", 60);
            lvInjections.FullRowSelect = true;
            lvInjections.Location = new Point(220, 75);
            lvInjections.Name = "lvInjections";
            lvInjections.Size = new Size(408, 300);
            lvInjections.View = View.Details;
            AddLabel("Output &folder", 12, 390);
            tbFolder.Location = new Point(90, 387);
            tbFolder.Name = "tbFolder";
            tbFolder.Size = new Size(430, 20);
            buttonBrowse.Location = new Point(528, 385);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(100, 23);
            buttonBrowse.Text = "&Browse...";
            buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
            cbCentroid.AutoSize = true;
            cbCentroid.Location = new Point(12, 418);
            cbCentroid.Name = "cbCentroid";
            cbCentroid.Text = "Get c&entroid MS data";
            cbOverwrite.AutoSize = true;
            cbOverwrite.Location = new Point(220, 418);
            cbOverwrite.Name = "cbOverwrite";
            cbOverwrite.Text = "&Overwrite existing files";
            lbMessage.ForeColor = Color.Red;
            lbMessage.Location = new Point(12, 448);
            lbMessage.Name = "lbMessage";
            lbMessage.Size = new Size(400, 40);
            buttonOk.Location = new Point(447, 455);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(85, 23);
            buttonOk.Text = "OK";
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(543, 455);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(85, 23);
            buttonCancel.Text = "Cancel";
            Controls.AddRange(new Control[] { cbDatabase, tbUser, tbPassword, buttonConnect, tvProjects, lvInjections, tbFolder, buttonBrowse, cbCentroid, cbOverwrite, lbMessage, buttonOk, buttonCancel });
            AcceptButton = buttonConnect;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 490);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "FormSelection";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select the injections to export";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
