using System.Windows.Forms;

namespace empower2mcds {
    partial class FormMain {
        private System.ComponentModel.IContainer components = null;
        private Button buttonClose;
        private Button buttonCancel;
        private RichTextBox rtbDisplay;
        private CheckBox cbAutomaticallyClose;
        private Button buttonRestart;
        private Panel panel1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            buttonClose = new Button();
            buttonCancel = new Button();
            rtbDisplay = new RichTextBox();
            cbAutomaticallyClose = new CheckBox();
            buttonRestart = new Button();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // buttonClose
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Location = new System.Drawing.Point(697, 15);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(75, 23);
            buttonClose.TabIndex = 0;
            buttonClose.Text = "&Done";
            buttonClose.Click += new System.EventHandler(buttonClose_Click);
            // buttonCancel
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point(535, 15);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "&Cancel";
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // rtbDisplay
            rtbDisplay.Dock = DockStyle.Fill;
            rtbDisplay.Name = "rtbDisplay";
            rtbDisplay.Size = new System.Drawing.Size(784, 391);
            rtbDisplay.TabIndex = 2;
            rtbDisplay.Text = "";
            // cbAutomaticallyClose
            cbAutomaticallyClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cbAutomaticallyClose.AutoSize = true;
            cbAutomaticallyClose.Location = new System.Drawing.Point(12, 19);
            cbAutomaticallyClose.Name = "cbAutomaticallyClose";
            cbAutomaticallyClose.TabIndex = 3;
            cbAutomaticallyClose.Text = "&Automatically close if no errors/warnings are detected";
            cbAutomaticallyClose.CheckedChanged += new System.EventHandler(cbAutomaticallyClose_CheckedChanged);
            // buttonRestart
            buttonRestart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonRestart.Location = new System.Drawing.Point(616, 15);
            buttonRestart.Name = "buttonRestart";
            buttonRestart.Size = new System.Drawing.Size(75, 23);
            buttonRestart.TabIndex = 4;
            buttonRestart.Text = "&Restart";
            buttonRestart.Click += new System.EventHandler(buttonRestart_Click);
            // panel1
            panel1.Controls.Add(cbAutomaticallyClose);
            panel1.Controls.Add(buttonRestart);
            panel1.Controls.Add(buttonClose);
            panel1.Controls.Add(buttonCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(784, 50);
            panel1.TabIndex = 5;
            // FormMain
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 441);
            Controls.Add(rtbDisplay);
            Controls.Add(panel1);
            MinimumSize = new System.Drawing.Size(800, 480);
            Name = "FormMain";
            Text = "empower2mcds";
            Shown += new System.EventHandler(FormMain_Shown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
