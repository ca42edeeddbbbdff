using System.ComponentModel;
using System.Windows.Forms;


namespace chromeleon2mcds
{
    partial class FormDisplay
    {
        private IContainer components = null;
        private Button buttonClose;
        private Button buttonCancel;
        private RichTextBox rtbDisplay;
        private CheckBox cbAutomaticallyClose;
        private Panel panel1;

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
            buttonClose = new Button();
            buttonCancel = new Button();
            rtbDisplay = new RichTextBox();
            cbAutomaticallyClose = new CheckBox();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Location = new System.Drawing.Point( 697, 15 );
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size( 75, 23 );
            buttonClose.TabIndex = 0;
            buttonClose.Text = "&Done";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new System.EventHandler( buttonClose_Click );
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point( 616, 15 );
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler( buttonCancel_Click );
            // 
            // rtbDisplay
            // 
            rtbDisplay.Dock = DockStyle.Fill;
            rtbDisplay.Location = new System.Drawing.Point( 0, 0 );
            rtbDisplay.Name = "rtbDisplay";
            rtbDisplay.ReadOnly = true;
            rtbDisplay.Size = new System.Drawing.Size( 784, 391 );
            rtbDisplay.TabIndex = 2;
            rtbDisplay.Text = "";
            // 
            // cbAutomaticallyClose
            // 
            cbAutomaticallyClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbAutomaticallyClose.AutoSize = true;
            cbAutomaticallyClose.Location = new System.Drawing.Point( 12, 19 );
            cbAutomaticallyClose.Name = "cbAutomaticallyClose";
            cbAutomaticallyClose.Size = new System.Drawing.Size( 278, 17 );
            cbAutomaticallyClose.TabIndex = 3;
            cbAutomaticallyClose.Text = "&Automatically close if no errors/warnings are detected";
            cbAutomaticallyClose.UseVisualStyleBackColor = true;
            cbAutomaticallyClose.CheckedChanged += new System.EventHandler( cbAutomaticallyClose_CheckedChanged );
            // 
            // panel1
            // 
            panel1.Controls.Add( cbAutomaticallyClose );
            panel1.Controls.Add( buttonClose );
            panel1.Controls.Add( buttonCancel );
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point( 0, 391 );
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size( 784, 50 );
            panel1.TabIndex = 4;
            // 
            // FormDisplay
            // 
            AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size( 784, 441 );
            Controls.Add( rtbDisplay );
            Controls.Add( panel1 );
            MinimumSize = new System.Drawing.Size( 800, 480 );
            Name = "FormDisplay";
            Text = "chromeleon2mcds";
            Shown += new System.EventHandler( FormDisplay_Shown );
            FormClosed += new FormClosedEventHandler( FormDisplay_FormClosed );
            panel1.ResumeLayout( false );
            panel1.PerformLayout();
            ResumeLayout( false );
        }
    }
}
