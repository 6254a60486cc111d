namespace jaltaRen.WinForms.Wizards.Common{
	partial class ConfigurationLicensing{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing){
			if (disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(){
			this.lblProductKey = new System.Windows.Forms.Label();
			this.txtPathToFiles = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblPathToFiles = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.codeEntryControl = new Desaware.MachineLicense35.CodeEntryControl();
			this.btnRegisterOffine = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblOfflineMessage = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblProductKey
			// 
			this.lblProductKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblProductKey.AutoSize = true;
			this.lblProductKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductKey.Location = new System.Drawing.Point(3, 6);
			this.lblProductKey.Name = "lblProductKey";
			this.lblProductKey.Size = new System.Drawing.Size(62, 13);
			this.lblProductKey.TabIndex = 15;
			this.lblProductKey.Text = "License key";
			// 
			// txtPathToFiles
			// 
			this.txtPathToFiles.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.tableLayoutPanel1.SetColumnSpan(this.txtPathToFiles, 2);
			this.txtPathToFiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPathToFiles.Location = new System.Drawing.Point(108, 30);
			this.txtPathToFiles.Name = "txtPathToFiles";
			this.txtPathToFiles.Size = new System.Drawing.Size(353, 21);
			this.txtPathToFiles.TabIndex = 6;
			this.txtPathToFiles.TextChanged += new System.EventHandler(this.txtPathToFiles_TextChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowse.Location = new System.Drawing.Point(467, 29);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 7;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblPathToFiles
			// 
			this.lblPathToFiles.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPathToFiles.AutoSize = true;
			this.lblPathToFiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPathToFiles.Location = new System.Drawing.Point(3, 34);
			this.lblPathToFiles.Name = "lblPathToFiles";
			this.lblPathToFiles.Size = new System.Drawing.Size(99, 13);
			this.lblPathToFiles.TabIndex = 18;
			this.lblPathToFiles.Text = "Path to license files";
			// 
			// codeEntryControl
			// 
			this.codeEntryControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.tableLayoutPanel1.SetColumnSpan(this.codeEntryControl, 2);
			this.codeEntryControl.License = null;
			this.codeEntryControl.Location = new System.Drawing.Point(108, 3);
			this.codeEntryControl.Name = "codeEntryControl";
			this.codeEntryControl.Size = new System.Drawing.Size(353, 20);
			this.codeEntryControl.TabIndex = 19;
			this.codeEntryControl.ToolTip = null;
			this.codeEntryControl.LicenseCodeEntered += new Desaware.MachineLicense35.CodeEntryControl.LicenseCodeEnteredEventHandler(this.codeEntryControl_LicenseCodeEntered);
			// 
			// btnRegisterOffine
			// 
			this.btnRegisterOffine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRegisterOffine.Location = new System.Drawing.Point(368, 58);
			this.btnRegisterOffine.Name = "btnRegisterOffine";
			this.btnRegisterOffine.Size = new System.Drawing.Size(93, 23);
			this.btnRegisterOffine.TabIndex = 20;
			this.btnRegisterOffine.Text = "Register Offline";
			this.btnRegisterOffine.UseVisualStyleBackColor = true;
			this.btnRegisterOffine.Visible = false;
			this.btnRegisterOffine.Click += new System.EventHandler(this.btnRegisterOffine_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblProductKey, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnBrowse, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblPathToFiles, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.codeEntryControl, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtPathToFiles, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnRegisterOffine, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblOfflineMessage, 0, 2);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 12);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(551, 88);
			this.tableLayoutPanel1.TabIndex = 21;
			// 
			// lblOfflineMessage
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.lblOfflineMessage, 2);
			this.lblOfflineMessage.Location = new System.Drawing.Point(3, 55);
			this.lblOfflineMessage.Name = "lblOfflineMessage";
			this.lblOfflineMessage.Size = new System.Drawing.Size(348, 26);
			this.lblOfflineMessage.TabIndex = 21;
			this.lblOfflineMessage.Text = "Unable to contact the licensing server for online registration.\r\nPlease try again or perform an offline registration instead.";
			this.lblOfflineMessage.Visible = false;
			// 
			// ConfigurationLicensing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ConfigurationLicensing";
			this.Size = new System.Drawing.Size(557, 103);
			this.Load += new System.EventHandler(this.ConfigurationLicensingLoad);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label lblProductKey;
		private System.Windows.Forms.TextBox txtPathToFiles;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblPathToFiles;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private Desaware.MachineLicense35.CodeEntryControl codeEntryControl;
		private System.Windows.Forms.Button btnRegisterOffine;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblOfflineMessage;
	}
}
