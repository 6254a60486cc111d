using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace dotNetNeeded
{
    public partial class DotNetNeededForm
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private IContainer components = null;



        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            var rm = new ResourceManager("dotNetNeeded.DotNetNeededForm", typeof(DotNetNeededForm).Assembly);
            this.lnkRemote = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblAlreadyInstalled = new System.Windows.Forms.Label();
            this.lblNotInstalled = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lnkRemote
            // 
            this.lnkRemote.AutoSize = true;
            this.lnkRemote.Location = new System.Drawing.Point(12, 158);
            this.lnkRemote.Name = "lnkRemote";
            this.lnkRemote.Size = new System.Drawing.Size(58, 13);
            this.lnkRemote.TabIndex = 1;
            this.lnkRemote.TabStop = true;
            this.lnkRemote.Text = "remote link";
            this.lnkRemote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkRemoteLinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(527, 192);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(590, 115);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = rm.GetString("lblDescription.Text");
            //
            // lblAlreadyInstalled
            //
            this.lblAlreadyInstalled.Location = new System.Drawing.Point(13, 187);
            this.lblAlreadyInstalled.Name = "lblAlreadyInstalled";
            this.lblAlreadyInstalled.Size = new System.Drawing.Size(508, 31);
            this.lblAlreadyInstalled.TabIndex = 4;
            this.lblAlreadyInstalled.Text = "If you have already installed Microsoft .Net Framework 4.5, please wait a few minutes before launching your application.";

            // 
            // lblNotInstalled
            // 
            this.lblNotInstalled.AutoSize = true;
            this.lblNotInstalled.Location = new System.Drawing.Point(13, 124);
            this.lblNotInstalled.Name = "lblNotInstalled";
            this.lblNotInstalled.Size = new System.Drawing.Size(35, 13);
            this.lblNotInstalled.TabIndex = 5;
            this.lblNotInstalled.Text = "label1";
            this.lblNotInstalled.Visible = false;
            // 
            // DotNetNeededForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 227);
            this.ControlBox = false;
            this.Controls.Add(this.lblNotInstalled);
            this.Controls.Add(this.lblAlreadyInstalled);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lnkRemote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DotNetNeededForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Microsoft .Net Framework 4.5 is required to run this application";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion



        #region Fields
        private LinkLabel lnkRemote;
        private Button btnClose;
        private Label lblDescription;
        private Label lblAlreadyInstalled;
        private Label lblNotInstalled;
        #endregion
    }
}
