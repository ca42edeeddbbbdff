using System;
using System.Drawing;
using System.Windows.Forms;

namespace openlab2mcds
{
    partial class FormAgilentPath
    {
        private System.ComponentModel.IContainer components = null;
        #region Auto:E4110
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelWarm;
        private System.Windows.Forms.Label labelDefaultPath;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAgilentPath));
            textBoxPath = new System.Windows.Forms.TextBox();
            label = new System.Windows.Forms.Label();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            buttonBrowse = new System.Windows.Forms.Button();
            labelError = new System.Windows.Forms.Label();
            labelWarm = new System.Windows.Forms.Label();
            labelDefaultPath = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // textBoxPath
            // 
            textBoxPath.Location = new System.Drawing.Point(93, 110);
            textBoxPath.Name = "textBoxPath";
            textBoxPath.Size = new System.Drawing.Size(298, 20);
            textBoxPath.TabIndex = 0;
            // 
            // label
            // 
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(9, 82);
            label.Name = "label";
            label.Size = new System.Drawing.Size(249, 13);
            label.TabIndex = 1;
            label.Text = "Please, provide the OpenLab CDS installation path:";
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(316, 188);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 23);
            buttonOk.TabIndex = 2;
            buttonOk.Text = "&OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(235, 188);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "&Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // buttonBrowse
            // 
            buttonBrowse.Location = new System.Drawing.Point(12, 108);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new System.Drawing.Size(75, 23);
            buttonBrowse.TabIndex = 4;
            buttonBrowse.Text = "&Browse";
            buttonBrowse.UseVisualStyleBackColor = true;
            buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
            // 
            // labelError
            // 
            labelError.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelError.Location = new System.Drawing.Point(9, 143);
            labelError.Name = "labelError";
            labelError.Size = new System.Drawing.Size(382, 13);
            labelError.TabIndex = 5;
            labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelWarm
            // 
            labelWarm.AutoSize = true;
            labelWarm.Location = new System.Drawing.Point(9, 18);
            labelWarm.Name = "labelWarm";
            labelWarm.Size = new System.Drawing.Size(259, 13);
            labelWarm.TabIndex = 6;
            labelWarm.Text = "Could not find OpenLab in the default installation path";
            // 
            // labelDefaultPath
            // 
            labelDefaultPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelDefaultPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelDefaultPath.Location = new System.Drawing.Point(9, 48);
            labelDefaultPath.Name = "labelDefaultPath";
            labelDefaultPath.Size = new System.Drawing.Size(379, 13);
            labelDefaultPath.TabIndex = 7;
            labelDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormAgilentPath
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(403, 227);
            Controls.Add(labelDefaultPath);
            Controls.Add(labelWarm);
            Controls.Add(labelError);
            Controls.Add(buttonBrowse);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(label);
            Controls.Add(textBoxPath);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FormAgilentPath";
            Text = "OpenLab Path";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
