using System;
using System.Drawing;
using System.Windows.Forms;

namespace openlab2mcds
{
    partial class FormSelection
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelProjects;
        private System.Windows.Forms.ListView listViewProjects;
        private System.Windows.Forms.Label labelFolders;
        private System.Windows.Forms.ListView listViewFolders;
        private System.Windows.Forms.RadioButton radioButtonSequences;
        private System.Windows.Forms.RadioButton radioButtonSingleSamples;
        private System.Windows.Forms.ListView listViewSequences;
        private System.Windows.Forms.Label labelInjections;
        private System.Windows.Forms.ListView listViewInjections;
        private System.Windows.Forms.Label labelDirectory;
        private System.Windows.Forms.TextBox textBoxDirectory;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private static ListView NewListView(string aName, bool aMultiSelect, int aX, int aY, int aWidth, int aHeight, params string[] aColumns)
        {
            ListView listView = new System.Windows.Forms.ListView();
            listView.Name = aName;
            listView.View = System.Windows.Forms.View.Details;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.MultiSelect = aMultiSelect;
            listView.Location = new System.Drawing.Point(aX, aY);
            listView.Size = new System.Drawing.Size(aWidth, aHeight);
            for (int i = 0; i < aColumns.Length; i++)
                listView.Columns.Add(aColumns[i], i == 0 ? aWidth - 25 - 100 * (aColumns.Length - 1) : 100);
            return listView;
        }
        private void InitializeComponent()
        {
            labelProjects = new System.Windows.Forms.Label();
            listViewProjects = NewListView("listViewProjects", false, 12, 28, 250, 150, "Project", "Id");
            labelFolders = new System.Windows.Forms.Label();
            listViewFolders = NewListView("listViewFolders", false, 274, 28, 498, 150, "Results folder", "Results");
            radioButtonSequences = new System.Windows.Forms.RadioButton();
            radioButtonSingleSamples = new System.Windows.Forms.RadioButton();
            listViewSequences = NewListView("listViewSequences", true, 12, 214, 250, 240, "Name", "Type");
            labelInjections = new System.Windows.Forms.Label();
            listViewInjections = NewListView("listViewInjections", true, 274, 214, 498, 240, "Injection", "Sample", "Result");
            labelDirectory = new System.Windows.Forms.Label();
            textBoxDirectory = new System.Windows.Forms.TextBox();
            buttonBrowse = new System.Windows.Forms.Button();
            checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lists
            // 
            listViewProjects.Columns[1].Tag = "Numeric";
            listViewFolders.Columns[1].Tag = "Numeric";
            listViewProjects.SelectedIndexChanged += new System.EventHandler(listViewProjects_SelectedIndexChanged);
            listViewFolders.SelectedIndexChanged += new System.EventHandler(listViewFolders_SelectedIndexChanged);
            listViewSequences.SelectedIndexChanged += new System.EventHandler(listViewSequences_SelectedIndexChanged);
            listViewProjects.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(listView_ColumnClick);
            listViewFolders.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(listView_ColumnClick);
            listViewSequences.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(listView_ColumnClick);
            listViewInjections.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(listView_ColumnClick);
            // 
            // labelProjects
            // 
            labelProjects.AutoSize = true;
            labelProjects.Location = new System.Drawing.Point(12, 9);
            labelProjects.Name = "labelProjects";
            labelProjects.Text = "Project";
            // 
            // labelFolders
            // 
            labelFolders.AutoSize = true;
            labelFolders.Location = new System.Drawing.Point(274, 9);
            labelFolders.Name = "labelFolders";
            labelFolders.Text = "Results folder";
            // 
            // radioButtonSequences
            // 
            radioButtonSequences.AutoSize = true;
            radioButtonSequences.Location = new System.Drawing.Point(12, 190);
            radioButtonSequences.Name = "radioButtonSequences";
            radioButtonSequences.Text = "&Sequences";
            radioButtonSequences.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
            // 
            // radioButtonSingleSamples
            // 
            radioButtonSingleSamples.AutoSize = true;
            radioButtonSingleSamples.Location = new System.Drawing.Point(120, 190);
            radioButtonSingleSamples.Name = "radioButtonSingleSamples";
            radioButtonSingleSamples.Text = "Si&ngle samples";
            // 
            // labelInjections
            // 
            labelInjections.AutoSize = true;
            labelInjections.Location = new System.Drawing.Point(274, 194);
            labelInjections.Name = "labelInjections";
            labelInjections.Text = "Injections (none selected: all)";
            // 
            // labelDirectory
            // 
            labelDirectory.AutoSize = true;
            labelDirectory.Location = new System.Drawing.Point(12, 470);
            labelDirectory.Name = "labelDirectory";
            labelDirectory.Text = "Output folder:";
            // 
            // textBoxDirectory
            // 
            textBoxDirectory.Location = new System.Drawing.Point(100, 467);
            textBoxDirectory.Name = "textBoxDirectory";
            textBoxDirectory.Size = new System.Drawing.Size(591, 20);
            textBoxDirectory.TextChanged += new System.EventHandler(textBoxDirectory_TextChanged);
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new System.Drawing.Point(697, 465);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size(75, 23);
            buttonBrowse.Text = "&Browse";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
            // 
            // checkBoxOverwrite
            // 
            checkBoxOverwrite.AutoSize = true;
            checkBoxOverwrite.Location = new System.Drawing.Point(12, 500);
            checkBoxOverwrite.Name = "checkBoxOverwrite";
            checkBoxOverwrite.Text = "O&verwrite existing files";
            checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(697, 525);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 23);
            buttonOk.Text = "&OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(616, 525);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // FormSelection
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 560);
            Controls.Add(labelProjects);
            Controls.Add(listViewProjects);
            Controls.Add(labelFolders);
            Controls.Add(listViewFolders);
            Controls.Add(radioButtonSequences);
            Controls.Add(radioButtonSingleSamples);
            Controls.Add(listViewSequences);
            Controls.Add(labelInjections);
            Controls.Add(listViewInjections);
            Controls.Add(labelDirectory);
            Controls.Add(textBoxDirectory);
            Controls.Add(buttonBrowse);
            Controls.Add(checkBoxOverwrite);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "FormSelection";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "OpenLab Selection";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
