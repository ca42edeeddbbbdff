using System.ComponentModel;
using System.Windows.Forms;


namespace chromeleon2mcds
{
    partial class FormSelection
    {
        private IContainer components = null;
        private Label labelSelection;
        private TextBox tbSelection;
        private Button buttonSelect;
        private Label labelDirectory;
        private TextBox tbDirectory;
        private Button buttonBrowse;
        private CheckBox cbOverwrite;
        private Button buttonOK;
        private Button buttonCancel;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            labelSelection = new Label();
            tbSelection = new TextBox();
            buttonSelect = new Button();
            labelDirectory = new Label();
            tbDirectory = new TextBox();
            buttonBrowse = new Button();
            cbOverwrite = new CheckBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelSelection
            // 
            labelSelection.AutoSize = true;
            labelSelection.Location = new System.Drawing.Point( 12, 15 );
            labelSelection.Name = "labelSelection";
            labelSelection.Text = "Data to export";
            // 
            // tbSelection
            // 
            tbSelection.Location = new System.Drawing.Point( 12, 34 );
            tbSelection.Multiline = true;
            tbSelection.Name = "tbSelection";
            tbSelection.ReadOnly = true;
            tbSelection.ScrollBars = ScrollBars.Vertical;
            tbSelection.Size = new System.Drawing.Size( 479, 90 );
            tbSelection.TabIndex = 0;
            // 
            // buttonSelect
            // 
            buttonSelect.Location = new System.Drawing.Point( 497, 34 );
            buttonSelect.Name = "buttonSelect";
            buttonSelect.Size = new System.Drawing.Size( 75, 23 );
            buttonSelect.TabIndex = 1;
            buttonSelect.Text = "&Select...";
            buttonSelect.UseVisualStyleBackColor = true;
            buttonSelect.Click += new System.EventHandler( buttonSelect_Click );
            // 
            // labelDirectory
            // 
            labelDirectory.AutoSize = true;
            labelDirectory.Location = new System.Drawing.Point( 12, 137 );
            labelDirectory.Name = "labelDirectory";
            labelDirectory.Text = "Output folder";
            // 
            // tbDirectory
            // 
            tbDirectory.Location = new System.Drawing.Point( 12, 156 );
            tbDirectory.Name = "tbDirectory";
            tbDirectory.Size = new System.Drawing.Size( 479, 20 );
            tbDirectory.TabIndex = 2;
            tbDirectory.TextChanged += new System.EventHandler( tbDirectory_TextChanged );
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new System.Drawing.Point( 497, 154 );
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size( 75, 23 );
            buttonBrowse.TabIndex = 3;
            buttonBrowse.Text = "&Browse...";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new System.EventHandler( buttonBrowse_Click );
            // 
            // cbOverwrite
            // 
            cbOverwrite.AutoSize = true;
            cbOverwrite.Location = new System.Drawing.Point( 12, 186 );
            cbOverwrite.Name = "cbOverwrite";
            cbOverwrite.TabIndex = 4;
            cbOverwrite.Text = "&Overwrite existing files";
            cbOverwrite.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.Location = new System.Drawing.Point( 416, 216 );
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size( 75, 23 );
            buttonOK.TabIndex = 5;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler( buttonOK_Click );
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point( 497, 216 );
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            buttonCancel.TabIndex = 6;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSelection
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size( 584, 251 );
            Controls.Add( labelSelection );
            Controls.Add( tbSelection );
            Controls.Add( buttonSelect );
            Controls.Add( labelDirectory );
            Controls.Add( tbDirectory );
            Controls.Add( buttonBrowse );
            Controls.Add( cbOverwrite );
            Controls.Add( buttonOK );
            Controls.Add( buttonCancel );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSelection";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "chromeleon2mcds - selection";
            Shown += new System.EventHandler( FormSelection_Shown );
            ResumeLayout( false );
            PerformLayout();
        }
    }
}
