using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
namespace jaltaRen.WinForms.SoftPhone
{
    partial class PhoneButton
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneButton));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.phoneButtonMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenuStrip = this.phoneButtonMenuStrip;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.PhoneButton_MouseEnter);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.PhoneButton_MouseLeave);
            // 
            // phoneButtonMenuStrip
            // 
            this.phoneButtonMenuStrip.Name = "phoneButtonMenuStrip";
            resources.ApplyResources(this.phoneButtonMenuStrip, "phoneButtonMenuStrip");
            this.phoneButtonMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.phoneButtonMenuStrip_Opening);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Name = "lblCaption";
            // 
            // PhoneButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pictureBox1);
            this.Name = "PhoneButton";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox pictureBox1;
        private Label lblCaption;
        private ContextMenuStrip phoneButtonMenuStrip;
    }
}
