using System;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    public partial class YesNoToAllDialog : Form
    {
        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button NoToAllButton;
        private System.Windows.Forms.Button NoButton;
        private System.Windows.Forms.Button YesToAllButton;
        private System.Windows.Forms.Button YesButton;
        private Label label1;

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region windows form designer generated code

        /// <summary>
        /// required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.NoToAllButton = new System.Windows.Forms.Button();
			this.NoButton = new System.Windows.Forms.Button();
			this.YesToAllButton = new System.Windows.Forms.Button();
			this.YesButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// NoToAllButton
			// 
			this.NoToAllButton.Location = new System.Drawing.Point(397, 68);
			this.NoToAllButton.Name = "NoToAllButton";
			this.NoToAllButton.Size = new System.Drawing.Size(75, 23);
			this.NoToAllButton.TabIndex = 3;
			this.NoToAllButton.Text = "No to All";
			this.NoToAllButton.UseVisualStyleBackColor = true;
			this.NoToAllButton.Click += new System.EventHandler(this.NoToAllButton_Click);
			// 
			// NoButton
			// 
			this.NoButton.Location = new System.Drawing.Point(315, 68);
			this.NoButton.Name = "NoButton";
			this.NoButton.Size = new System.Drawing.Size(75, 23);
			this.NoButton.TabIndex = 2;
			this.NoButton.Text = "No";
			this.NoButton.UseVisualStyleBackColor = true;
			this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
			// 
			// YesToAllButton
			// 
			this.YesToAllButton.Location = new System.Drawing.Point(234, 68);
			this.YesToAllButton.Name = "YesToAllButton";
			this.YesToAllButton.Size = new System.Drawing.Size(75, 23);
			this.YesToAllButton.TabIndex = 1;
			this.YesToAllButton.Text = "Yes to All";
			this.YesToAllButton.UseVisualStyleBackColor = true;
			this.YesToAllButton.Click += new System.EventHandler(this.YesToAllButton_Click);
			// 
			// YesButton
			// 
			this.YesButton.Location = new System.Drawing.Point(153, 68);
			this.YesButton.Name = "YesButton";
			this.YesButton.Size = new System.Drawing.Size(75, 23);
			this.YesButton.TabIndex = 0;
			this.YesButton.Text = "Yes";
			this.YesButton.UseVisualStyleBackColor = true;
			this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(74, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(538, 56);
			this.label1.TabIndex = 4;
			this.label1.Text = "label1";
			// 
			// YesNoToAllDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 103);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.NoToAllButton);
			this.Controls.Add(this.NoButton);
			this.Controls.Add(this.YesToAllButton);
			this.Controls.Add(this.YesButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "YesNoToAllDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Error generating recurring events";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.YesNoToAllDialog_Paint);
			this.ResumeLayout(false);
		}

        #endregion
    }
}
