namespace jaltaRen.WinForms.Management
{
    partial class FileConversionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblFileConversion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel_back;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMedia;
        private System.Windows.Forms.FolderBrowserDialog DialogFolderBrowser;
        private System.Windows.Forms.TextBox txtFolderLocation;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblBrowse;
        private System.Windows.Forms.TextBox txtConversionLog;
        private System.Windows.Forms.Label lblConversionStatus;
        private System.Windows.Forms.ComboBox ListMedia;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.ProgressBar StatusBar;
        private System.Windows.Forms.Timer barTimer;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileConversionControl));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblLog = new System.Windows.Forms.Label();
            this.ListMedia = new System.Windows.Forms.ComboBox();
            this.txtConversionLog = new System.Windows.Forms.TextBox();
            this.lblConversionStatus = new System.Windows.Forms.Label();
            this.lblBrowse = new System.Windows.Forms.Label();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFolderLocation = new System.Windows.Forms.TextBox();
            this.lblMedia = new System.Windows.Forms.Label();
            this.StatusBar = new System.Windows.Forms.ProgressBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblFileConversion = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel_back = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DialogFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.barTimer = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblLog);
            this.panel2.Controls.Add(this.ListMedia);
            this.panel2.Controls.Add(this.txtConversionLog);
            this.panel2.Controls.Add(this.lblConversionStatus);
            this.panel2.Controls.Add(this.lblBrowse);
            this.panel2.Controls.Add(this.btnConvert);
            this.panel2.Controls.Add(this.btnBrowse);
            this.panel2.Controls.Add(this.txtFolderLocation);
            this.panel2.Controls.Add(this.lblMedia);
            this.panel2.Controls.Add(this.StatusBar);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panel2.Name = "panel2";
            // 
            // lblLog
            // 
            resources.ApplyResources(this.lblLog, "lblLog");
            this.lblLog.Name = "lblLog";
            // 
            // ListMedia
            // 
            this.ListMedia.FormattingEnabled = true;
            resources.ApplyResources(this.ListMedia, "ListMedia");
            this.ListMedia.Name = "ListMedia";
            // 
            // txtConversionLog
            // 
            this.txtConversionLog.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.txtConversionLog, "txtConversionLog");
            this.txtConversionLog.Name = "txtConversionLog";
            // 
            // lblConversionStatus
            // 
            resources.ApplyResources(this.lblConversionStatus, "lblConversionStatus");
            this.lblConversionStatus.Name = "lblConversionStatus";
            // 
            // lblBrowse
            // 
            resources.ApplyResources(this.lblBrowse, "lblBrowse");
            this.lblBrowse.Name = "lblBrowse";
            // 
            // btnConvert
            // 
            resources.ApplyResources(this.btnConvert, "btnConvert");
            this.btnConvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.btnConvert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConvert.ForeColor = System.Drawing.Color.White;
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.UseVisualStyleBackColor = false;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.ForeColor = System.Drawing.Color.White;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFolderLocation
            // 
            this.txtFolderLocation.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.txtFolderLocation, "txtFolderLocation");
            this.txtFolderLocation.Name = "txtFolderLocation";
            this.txtFolderLocation.ReadOnly = true;
            // 
            // lblMedia
            // 
            resources.ApplyResources(this.lblMedia, "lblMedia");
            this.lblMedia.Name = "lblMedia";
            // 
            // StatusBar
            // 
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.Name = "StatusBar";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.flowLayoutPanel1.Controls.Add(this.lblFileConversion);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblFileConversion
            // 
            resources.ApplyResources(this.lblFileConversion, "lblFileConversion");
            this.lblFileConversion.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.lblFileConversion.Name = "lblFileConversion";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
            this.panel1.Controls.Add(this.linkLabel_back);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.panel1.Name = "panel1";
            // 
            // linkLabel_back
            // 
            resources.ApplyResources(this.linkLabel_back, "linkLabel_back");
            this.linkLabel_back.BackColor = System.Drawing.SystemColors.Highlight;
            this.linkLabel_back.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.linkLabel_back.Image = jaltaRen.WinForms.Management.Properties.Resources.nav_left_green;
            this.linkLabel_back.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_back.LinkColor = System.Drawing.SystemColors.ButtonFace;
            this.linkLabel_back.Name = "linkLabel_back";
            this.linkLabel_back.TabStop = true;
            this.linkLabel_back.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_back_LinkClicked);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Highlight;
            this.label3.Image = jaltaRen.WinForms.Management.Properties.Resources.server_client;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Highlight;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Name = "label1";
            // 
            // barTimer
            // 
            this.barTimer.Interval = 1000;
            this.barTimer.Tick += new System.EventHandler(this.barTimer_Tick);
            // 
            // FileConversionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.Name = "FileConversionControl";
            this.Load += new System.EventHandler(this.FileConversionControl_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
