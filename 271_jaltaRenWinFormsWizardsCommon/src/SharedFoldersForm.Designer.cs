namespace jaltaRen.WinForms.Wizards.Common
{
    partial class SharedFoldersForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDataDir = new System.Windows.Forms.Button();
            this.btnReporting = new System.Windows.Forms.Button();
            this.btnLogsDir = new System.Windows.Forms.Button();
            this.lblDataDir = new System.Windows.Forms.Label();
            this.lblLogDir = new System.Windows.Forms.Label();
            this.lblReportingDir = new System.Windows.Forms.Label();
            this.txtReportingDir = new System.Windows.Forms.TextBox();
            this.txtDataDir = new System.Windows.Forms.TextBox();
            this.txtLogDir = new System.Windows.Forms.TextBox();
            this.lblBackupDir = new System.Windows.Forms.Label();
            this.txtBackupDir = new System.Windows.Forms.TextBox();
            this.btnBackupDir = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowseMediaDir = new System.Windows.Forms.Button();
            this.txtIvrMediaDir = new System.Windows.Forms.TextBox();
            this.lblMediaDirectory = new System.Windows.Forms.Label();
            this.btnMCCDataStorage = new System.Windows.Forms.Button();
            this.txtMCCMediaDir = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnDataDir
            // 
            this.btnDataDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDataDir.Location = new System.Drawing.Point(445, 67);
            this.btnDataDir.Name = "btnDataDir";
            this.btnDataDir.Size = new System.Drawing.Size(73, 22);
            this.btnDataDir.TabIndex = 31;
            this.btnDataDir.Text = "Browse";
            this.btnDataDir.UseVisualStyleBackColor = true;
            this.btnDataDir.Click += new System.EventHandler(this.BtnDataDirClick);
            // 
            // btnReporting
            // 
            this.btnReporting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReporting.Location = new System.Drawing.Point(445, 41);
            this.btnReporting.Name = "btnReporting";
            this.btnReporting.Size = new System.Drawing.Size(73, 22);
            this.btnReporting.TabIndex = 27;
            this.btnReporting.Text = "Browse";
            this.btnReporting.UseVisualStyleBackColor = true;
            this.btnReporting.Click += new System.EventHandler(this.BtnReportingClick);
            // 
            // btnLogsDir
            // 
            this.btnLogsDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLogsDir.Location = new System.Drawing.Point(445, 15);
            this.btnLogsDir.Name = "btnLogsDir";
            this.btnLogsDir.Size = new System.Drawing.Size(73, 22);
            this.btnLogsDir.TabIndex = 25;
            this.btnLogsDir.Text = "Browse";
            this.btnLogsDir.UseVisualStyleBackColor = true;
            this.btnLogsDir.Click += new System.EventHandler(this.BtnLogsDirClick);
            // 
            // lblDataDir
            // 
            this.lblDataDir.AutoSize = true;
            this.lblDataDir.BackColor = System.Drawing.Color.Transparent;
            this.lblDataDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDataDir.Location = new System.Drawing.Point(12, 72);
            this.lblDataDir.Name = "lblDataDir";
            this.lblDataDir.Size = new System.Drawing.Size(75, 13);
            this.lblDataDir.TabIndex = 33;
            this.lblDataDir.Text = "Data Directory";
            // 
            // lblLogDir
            // 
            this.lblLogDir.AutoSize = true;
            this.lblLogDir.BackColor = System.Drawing.Color.Transparent;
            this.lblLogDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLogDir.Location = new System.Drawing.Point(12, 20);
            this.lblLogDir.Name = "lblLogDir";
            this.lblLogDir.Size = new System.Drawing.Size(75, 13);
            this.lblLogDir.TabIndex = 30;
            this.lblLogDir.Text = "Logs Directory";
            // 
            // lblReportingDir
            // 
            this.lblReportingDir.AutoSize = true;
            this.lblReportingDir.BackColor = System.Drawing.Color.Transparent;
            this.lblReportingDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblReportingDir.Location = new System.Drawing.Point(12, 46);
            this.lblReportingDir.Name = "lblReportingDir";
            this.lblReportingDir.Size = new System.Drawing.Size(98, 13);
            this.lblReportingDir.TabIndex = 28;
            this.lblReportingDir.Text = "Reporting Directory";
            // 
            // txtReportingDir
            // 
            this.txtReportingDir.Location = new System.Drawing.Point(154, 43);
            this.txtReportingDir.Name = "txtReportingDir";
            this.txtReportingDir.Size = new System.Drawing.Size(285, 20);
            this.txtReportingDir.TabIndex = 26;
            this.txtReportingDir.TextChanged += new System.EventHandler(this.TxtReportingDirTextChanged);
            this.txtReportingDir.Leave += new System.EventHandler(this.TxtReportingDirLeave);
            // 
            // txtDataDir
            // 
            this.txtDataDir.Location = new System.Drawing.Point(154, 69);
            this.txtDataDir.Name = "txtDataDir";
            this.txtDataDir.Size = new System.Drawing.Size(285, 20);
            this.txtDataDir.TabIndex = 29;
            this.txtDataDir.TextChanged += new System.EventHandler(this.TxtDataDirTextChanged);
            this.txtDataDir.Leave += new System.EventHandler(this.TxtDataDirLeave);
            // 
            // txtLogDir
            // 
            this.txtLogDir.Location = new System.Drawing.Point(154, 17);
            this.txtLogDir.Name = "txtLogDir";
            this.txtLogDir.Size = new System.Drawing.Size(285, 20);
            this.txtLogDir.TabIndex = 24;
            this.txtLogDir.TextChanged += new System.EventHandler(this.TxtLogDirTextChanged);
            this.txtLogDir.Leave += new System.EventHandler(this.TxtLogDirLeave);
            // 
            // lblBackupDir
            // 
            this.lblBackupDir.AutoSize = true;
            this.lblBackupDir.Location = new System.Drawing.Point(12, 98);
            this.lblBackupDir.Name = "lblBackupDir";
            this.lblBackupDir.Size = new System.Drawing.Size(89, 13);
            this.lblBackupDir.TabIndex = 37;
            this.lblBackupDir.Text = "Backup Directory";
            // 
            // txtBackupDir
            // 
            this.txtBackupDir.Location = new System.Drawing.Point(154, 95);
            this.txtBackupDir.Name = "txtBackupDir";
            this.txtBackupDir.Size = new System.Drawing.Size(285, 20);
            this.txtBackupDir.TabIndex = 38;
            this.txtBackupDir.TextChanged += new System.EventHandler(this.TxtBackupDirTextChanged);
            this.txtBackupDir.Leave += new System.EventHandler(this.TxtBackupDirLeave);
            // 
            // btnBackupDir
            // 
            this.btnBackupDir.Location = new System.Drawing.Point(445, 93);
            this.btnBackupDir.Name = "btnBackupDir";
            this.btnBackupDir.Size = new System.Drawing.Size(73, 22);
            this.btnBackupDir.TabIndex = 39;
            this.btnBackupDir.Text = "Browse";
            this.btnBackupDir.UseVisualStyleBackColor = true;
            this.btnBackupDir.Click += new System.EventHandler(this.BtnBackupDirClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(364, 177);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 40;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(445, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // btnBrowseMediaDir
            // 
            this.btnBrowseMediaDir.Location = new System.Drawing.Point(445, 149);
            this.btnBrowseMediaDir.Name = "btnBrowseMediaDir";
            this.btnBrowseMediaDir.Size = new System.Drawing.Size(73, 22);
            this.btnBrowseMediaDir.TabIndex = 47;
            this.btnBrowseMediaDir.Text = "Browse";
            this.btnBrowseMediaDir.UseVisualStyleBackColor = true;
            this.btnBrowseMediaDir.Visible = false;
            this.btnBrowseMediaDir.Click += new System.EventHandler(this.BtnBrowseMediaDirClick);
            // 
            // txtIvrMediaDir
            // 
            this.txtIvrMediaDir.Location = new System.Drawing.Point(154, 151);
            this.txtIvrMediaDir.Name = "txtIvrMediaDir";
            this.txtIvrMediaDir.Size = new System.Drawing.Size(285, 20);
            this.txtIvrMediaDir.TabIndex = 46;
            this.txtIvrMediaDir.Visible = false;
            this.txtIvrMediaDir.Leave += new System.EventHandler(this.TxtMediaDirLeave);
            // 
            // lblMediaDirectory
            // 
            this.lblMediaDirectory.AutoSize = true;
            this.lblMediaDirectory.Location = new System.Drawing.Point(12, 154);
            this.lblMediaDirectory.Name = "lblMediaDirectory";
            this.lblMediaDirectory.Size = new System.Drawing.Size(71, 13);
            this.lblMediaDirectory.TabIndex = 45;
            this.lblMediaDirectory.Text = "VWM Shared";
            this.lblMediaDirectory.Visible = false;
            // 
            // btnMCCDataStorage
            // 
            this.btnMCCDataStorage.Location = new System.Drawing.Point(445, 121);
            this.btnMCCDataStorage.Name = "btnMCCDataStorage";
            this.btnMCCDataStorage.Size = new System.Drawing.Size(73, 22);
            this.btnMCCDataStorage.TabIndex = 50;
            this.btnMCCDataStorage.Text = "Browse";
            this.btnMCCDataStorage.UseVisualStyleBackColor = true;
            this.btnMCCDataStorage.Click += new System.EventHandler(this.BtnMccDataStorageClick);
            // 
            // txtMCCMediaDir
            // 
            this.txtMCCMediaDir.Location = new System.Drawing.Point(154, 123);
            this.txtMCCMediaDir.Name = "txtMCCMediaDir";
            this.txtMCCMediaDir.Size = new System.Drawing.Size(285, 20);
            this.txtMCCMediaDir.TabIndex = 49;
            this.txtMCCMediaDir.Leave += new System.EventHandler(this.TxtMCCDirLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "MCC Data Storage";
            // 
            // SharedFoldersForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(530, 211);
            this.Controls.Add(this.btnMCCDataStorage);
            this.Controls.Add(this.txtMCCMediaDir);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBrowseMediaDir);
            this.Controls.Add(this.txtIvrMediaDir);
            this.Controls.Add(this.lblMediaDirectory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBackupDir);
            this.Controls.Add(this.txtBackupDir);
            this.Controls.Add(this.lblBackupDir);
            this.Controls.Add(this.btnDataDir);
            this.Controls.Add(this.btnReporting);
            this.Controls.Add(this.btnLogsDir);
            this.Controls.Add(this.lblDataDir);
            this.Controls.Add(this.lblLogDir);
            this.Controls.Add(this.lblReportingDir);
            this.Controls.Add(this.txtReportingDir);
            this.Controls.Add(this.txtDataDir);
            this.Controls.Add(this.txtLogDir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SharedFoldersForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shared Folders";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SharedFoldersFormFormClosing);
            this.Load += new System.EventHandler(this.SharedFoldersFormLoad);
            this.Validated += new System.EventHandler(this.SharedFoldersFormValidated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnDataDir;
        private System.Windows.Forms.Button btnReporting;
        private System.Windows.Forms.Button btnLogsDir;
        private System.Windows.Forms.Label lblDataDir;
        private System.Windows.Forms.Label lblLogDir;
        private System.Windows.Forms.Label lblReportingDir;
        private System.Windows.Forms.TextBox txtReportingDir;
        private System.Windows.Forms.TextBox txtDataDir;
        private System.Windows.Forms.TextBox txtLogDir;
        private System.Windows.Forms.Label lblBackupDir;
        private System.Windows.Forms.TextBox txtBackupDir;
        private System.Windows.Forms.Button btnBackupDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnBrowseMediaDir;
        private System.Windows.Forms.TextBox txtIvrMediaDir;
        private System.Windows.Forms.Label lblMediaDirectory;
        private System.Windows.Forms.Button btnMCCDataStorage;
        private System.Windows.Forms.TextBox txtMCCMediaDir;
        private System.Windows.Forms.Label label1;
    }
}
