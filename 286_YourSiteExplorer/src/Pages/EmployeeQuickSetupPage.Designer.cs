namespace YourSiteExplorer.Pages {
    partial class EmployeeQuickSetupPage {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeQuickSetupPage));
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.mLicensingTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mLicenseOptions = new YourSiteExplorer.Controls.EmployeeLicenseOptions();
            this.tabAgentAssoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mAgentAssociationGroupBox = new System.Windows.Forms.GroupBox();
            this.mAgentLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblAgtFailover = new System.Windows.Forms.Label();
            this.lblAgtIncNum = new System.Windows.Forms.Label();
            this.cmbAgtFailover = new System.Windows.Forms.ComboBox();
            this.lblAgtStartNum = new System.Windows.Forms.Label();
            this.lblAgtMediaServer = new System.Windows.Forms.Label();
            this.numIncAgtID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.cmbAgtMediaServer = new System.Windows.Forms.ComboBox();
            this.numStartAgtID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.chkCreateAgent = new System.Windows.Forms.CheckBox();
            this.tabPageExtAssoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbExtension = new System.Windows.Forms.GroupBox();
            this.mExtensionLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkExtensionCosted = new System.Windows.Forms.CheckBox();
            this.lblExtLicensesCAremaining = new System.Windows.Forms.Label();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.cmbExtFailover = new System.Windows.Forms.ComboBox();
            this.cmbExtMediaServer = new System.Windows.Forms.ComboBox();
            this.lblIncrementExtID = new System.Windows.Forms.Label();
            this.numIncrExtID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblFailover = new System.Windows.Forms.Label();
            this.lblStartExtID = new System.Windows.Forms.Label();
            this.numStartExtID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.chkCreateExtension = new System.Windows.Forms.CheckBox();
            this.tabAccountAssoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mAccountCodeLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numAccInc = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.numAccStart = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.chkCreateAcc = new System.Windows.Forms.CheckBox();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mLicensingTab.SuspendLayout();
            this.tabAgentAssoc.SuspendLayout();
            this.mAgentAssociationGroupBox.SuspendLayout();
            this.mAgentLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncAgtID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartAgtID)).BeginInit();
            this.tabPageExtAssoc.SuspendLayout();
            this.gbExtension.SuspendLayout();
            this.mExtensionLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncrExtID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartExtID)).BeginInit();
            this.tabAccountAssoc.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.mAccountCodeLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAccInc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAccStart)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            resources.ApplyResources(this.pnlGeneral, "pnlGeneral");
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControlAdv);
            resources.ApplyResources(this.pnlTab, "pnlTab");
            this.pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalCenter;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.mLicensingTab);
            this.tabControlAdv.Controls.Add(this.tabAgentAssoc);
            this.tabControlAdv.Controls.Add(this.tabPageExtAssoc);
            this.tabControlAdv.Controls.Add(this.tabAccountAssoc);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // mLicensingTab
            // 
            this.mLicensingTab.Controls.Add(this.mLicenseOptions);
            this.mLicensingTab.Image = null;
            this.mLicensingTab.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.mLicensingTab, "mLicensingTab");
            this.mLicensingTab.Name = "mLicensingTab";
            this.mLicensingTab.ThemesEnabled = false;
            // 
            // mLicenseOptions
            // 
            this.mLicenseOptions.DisableControlsOnLicenseChanges = true;
            resources.ApplyResources(this.mLicenseOptions, "mLicenseOptions");
            this.mLicenseOptions.Name = "mLicenseOptions";
            // 
            // tabAgentAssoc
            // 
            this.tabAgentAssoc.Controls.Add(this.mAgentAssociationGroupBox);
            this.tabAgentAssoc.Image = null;
            this.tabAgentAssoc.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabAgentAssoc, "tabAgentAssoc");
            this.tabAgentAssoc.Name = "tabAgentAssoc";
            this.tabAgentAssoc.ThemesEnabled = false;
            // 
            // mAgentAssociationGroupBox
            // 
            resources.ApplyResources(this.mAgentAssociationGroupBox, "mAgentAssociationGroupBox");
            this.mAgentAssociationGroupBox.Controls.Add(this.mAgentLayoutPanel);
            this.mAgentAssociationGroupBox.Controls.Add(this.chkCreateAgent);
            this.mAgentAssociationGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mAgentAssociationGroupBox.Name = "mAgentAssociationGroupBox";
            this.mAgentAssociationGroupBox.TabStop = false;
            // 
            // mAgentLayoutPanel
            // 
            resources.ApplyResources(this.mAgentLayoutPanel, "mAgentLayoutPanel");
            this.mAgentLayoutPanel.Controls.Add(this.lblAgtFailover, 0, 1);
            this.mAgentLayoutPanel.Controls.Add(this.lblAgtIncNum, 0, 3);
            this.mAgentLayoutPanel.Controls.Add(this.cmbAgtFailover, 1, 1);
            this.mAgentLayoutPanel.Controls.Add(this.lblAgtStartNum, 0, 2);
            this.mAgentLayoutPanel.Controls.Add(this.lblAgtMediaServer, 0, 0);
            this.mAgentLayoutPanel.Controls.Add(this.numIncAgtID, 1, 3);
            this.mAgentLayoutPanel.Controls.Add(this.cmbAgtMediaServer, 1, 0);
            this.mAgentLayoutPanel.Controls.Add(this.numStartAgtID, 1, 2);
            this.mAgentLayoutPanel.Name = "mAgentLayoutPanel";
            // 
            // lblAgtFailover
            // 
            resources.ApplyResources(this.lblAgtFailover, "lblAgtFailover");
            this.lblAgtFailover.Name = "lblAgtFailover";
            // 
            // lblAgtIncNum
            // 
            resources.ApplyResources(this.lblAgtIncNum, "lblAgtIncNum");
            this.lblAgtIncNum.Name = "lblAgtIncNum";
            // 
            // cmbAgtFailover
            // 
            resources.ApplyResources(this.cmbAgtFailover, "cmbAgtFailover");
            this.cmbAgtFailover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgtFailover.FormattingEnabled = true;
            this.cmbAgtFailover.Name = "cmbAgtFailover";
            // 
            // lblAgtStartNum
            // 
            resources.ApplyResources(this.lblAgtStartNum, "lblAgtStartNum");
            this.lblAgtStartNum.Name = "lblAgtStartNum";
            // 
            // lblAgtMediaServer
            // 
            resources.ApplyResources(this.lblAgtMediaServer, "lblAgtMediaServer");
            this.lblAgtMediaServer.Name = "lblAgtMediaServer";
            // 
            // numIncAgtID
            // 
            resources.ApplyResources(this.numIncAgtID, "numIncAgtID");
            this.numIncAgtID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numIncAgtID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncAgtID.Name = "numIncAgtID";
            this.numIncAgtID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncAgtID.ValueChanged += new System.EventHandler(this.numIncAgtID_ValueChanged);
            // 
            // cmbAgtMediaServer
            // 
            resources.ApplyResources(this.cmbAgtMediaServer, "cmbAgtMediaServer");
            this.cmbAgtMediaServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgtMediaServer.FormattingEnabled = true;
            this.cmbAgtMediaServer.Name = "cmbAgtMediaServer";
            // 
            // numStartAgtID
            // 
            resources.ApplyResources(this.numStartAgtID, "numStartAgtID");
            this.numStartAgtID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numStartAgtID.Name = "numStartAgtID";
            this.numStartAgtID.ValueChanged += new System.EventHandler(this.numStartAgtID_ValueChanged);
            // 
            // chkCreateAgent
            // 
            resources.ApplyResources(this.chkCreateAgent, "chkCreateAgent");
            this.chkCreateAgent.Name = "chkCreateAgent";
            this.chkCreateAgent.UseVisualStyleBackColor = true;
            this.chkCreateAgent.CheckedChanged += new System.EventHandler(this.chkCreateAgent_CheckedChanged);
            // 
            // tabPageExtAssoc
            // 
            this.tabPageExtAssoc.Controls.Add(this.gbExtension);
            this.tabPageExtAssoc.Image = null;
            this.tabPageExtAssoc.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageExtAssoc, "tabPageExtAssoc");
            this.tabPageExtAssoc.Name = "tabPageExtAssoc";
            this.tabPageExtAssoc.ThemesEnabled = false;
            // 
            // gbExtension
            // 
            resources.ApplyResources(this.gbExtension, "gbExtension");
            this.gbExtension.Controls.Add(this.mExtensionLayoutPanel);
            this.gbExtension.Controls.Add(this.chkCreateExtension);
            this.gbExtension.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbExtension.Name = "gbExtension";
            this.gbExtension.TabStop = false;
            // 
            // mExtensionLayoutPanel
            // 
            resources.ApplyResources(this.mExtensionLayoutPanel, "mExtensionLayoutPanel");
            this.mExtensionLayoutPanel.Controls.Add(this.chkExtensionCosted, 0, 4);
            this.mExtensionLayoutPanel.Controls.Add(this.lblExtLicensesCAremaining, 1, 4);
            this.mExtensionLayoutPanel.Controls.Add(this.lblMediaServer, 0, 0);
            this.mExtensionLayoutPanel.Controls.Add(this.cmbExtFailover, 1, 1);
            this.mExtensionLayoutPanel.Controls.Add(this.cmbExtMediaServer, 1, 0);
            this.mExtensionLayoutPanel.Controls.Add(this.lblIncrementExtID, 0, 3);
            this.mExtensionLayoutPanel.Controls.Add(this.numIncrExtID, 1, 3);
            this.mExtensionLayoutPanel.Controls.Add(this.lblFailover, 0, 1);
            this.mExtensionLayoutPanel.Controls.Add(this.lblStartExtID, 0, 2);
            this.mExtensionLayoutPanel.Controls.Add(this.numStartExtID, 1, 2);
            this.mExtensionLayoutPanel.Name = "mExtensionLayoutPanel";
            // 
            // chkExtensionCosted
            // 
            resources.ApplyResources(this.chkExtensionCosted, "chkExtensionCosted");
            this.chkExtensionCosted.Name = "chkExtensionCosted";
            this.chkExtensionCosted.UseVisualStyleBackColor = true;
            // 
            // lblExtLicensesCAremaining
            // 
            resources.ApplyResources(this.lblExtLicensesCAremaining, "lblExtLicensesCAremaining");
            this.lblExtLicensesCAremaining.Name = "lblExtLicensesCAremaining";
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // cmbExtFailover
            // 
            resources.ApplyResources(this.cmbExtFailover, "cmbExtFailover");
            this.cmbExtFailover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtFailover.FormattingEnabled = true;
            this.cmbExtFailover.Name = "cmbExtFailover";
            // 
            // cmbExtMediaServer
            // 
            resources.ApplyResources(this.cmbExtMediaServer, "cmbExtMediaServer");
            this.cmbExtMediaServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtMediaServer.FormattingEnabled = true;
            this.cmbExtMediaServer.Name = "cmbExtMediaServer";
            // 
            // lblIncrementExtID
            // 
            resources.ApplyResources(this.lblIncrementExtID, "lblIncrementExtID");
            this.lblIncrementExtID.Name = "lblIncrementExtID";
            // 
            // numIncrExtID
            // 
            resources.ApplyResources(this.numIncrExtID, "numIncrExtID");
            this.numIncrExtID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numIncrExtID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncrExtID.Name = "numIncrExtID";
            this.numIncrExtID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncrExtID.ValueChanged += new System.EventHandler(this.numIncrExtID_ValueChanged);
            // 
            // lblFailover
            // 
            resources.ApplyResources(this.lblFailover, "lblFailover");
            this.lblFailover.Name = "lblFailover";
            // 
            // lblStartExtID
            // 
            resources.ApplyResources(this.lblStartExtID, "lblStartExtID");
            this.lblStartExtID.Name = "lblStartExtID";
            // 
            // numStartExtID
            // 
            resources.ApplyResources(this.numStartExtID, "numStartExtID");
            this.numStartExtID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numStartExtID.Name = "numStartExtID";
            this.numStartExtID.ValueChanged += new System.EventHandler(this.numStartExtID_ValueChanged);
            // 
            // chkCreateExtension
            // 
            resources.ApplyResources(this.chkCreateExtension, "chkCreateExtension");
            this.chkCreateExtension.Name = "chkCreateExtension";
            this.chkCreateExtension.UseVisualStyleBackColor = true;
            this.chkCreateExtension.CheckedChanged += new System.EventHandler(this.chkCreateExtension_CheckedChanged);
            // 
            // tabAccountAssoc
            // 
            this.tabAccountAssoc.Controls.Add(this.groupBox3);
            this.tabAccountAssoc.Image = null;
            this.tabAccountAssoc.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabAccountAssoc, "tabAccountAssoc");
            this.tabAccountAssoc.Name = "tabAccountAssoc";
            this.tabAccountAssoc.ThemesEnabled = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.mAccountCodeLayoutPanel);
            this.groupBox3.Controls.Add(this.chkCreateAcc);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mAccountCodeLayoutPanel
            // 
            resources.ApplyResources(this.mAccountCodeLayoutPanel, "mAccountCodeLayoutPanel");
            this.mAccountCodeLayoutPanel.Controls.Add(this.label6, 0, 0);
            this.mAccountCodeLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.mAccountCodeLayoutPanel.Controls.Add(this.numAccInc, 1, 1);
            this.mAccountCodeLayoutPanel.Controls.Add(this.numAccStart, 1, 0);
            this.mAccountCodeLayoutPanel.Name = "mAccountCodeLayoutPanel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numAccInc
            // 
            resources.ApplyResources(this.numAccInc, "numAccInc");
            this.numAccInc.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numAccInc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAccInc.Name = "numAccInc";
            this.numAccInc.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numAccStart
            // 
            resources.ApplyResources(this.numAccStart, "numAccStart");
            this.numAccStart.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numAccStart.Name = "numAccStart";
            // 
            // chkCreateAcc
            // 
            resources.ApplyResources(this.chkCreateAcc, "chkCreateAcc");
            this.chkCreateAcc.Name = "chkCreateAcc";
            this.chkCreateAcc.UseVisualStyleBackColor = true;
            this.chkCreateAcc.CheckedChanged += new System.EventHandler(this.chkCreateAcc_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeQuickSetupPage";
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mLicensingTab.ResumeLayout(false);
            this.tabAgentAssoc.ResumeLayout(false);
            this.mAgentAssociationGroupBox.ResumeLayout(false);
            this.mAgentAssociationGroupBox.PerformLayout();
            this.mAgentLayoutPanel.ResumeLayout(false);
            this.mAgentLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncAgtID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartAgtID)).EndInit();
            this.tabPageExtAssoc.ResumeLayout(false);
            this.gbExtension.ResumeLayout(false);
            this.gbExtension.PerformLayout();
            this.mExtensionLayoutPanel.ResumeLayout(false);
            this.mExtensionLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncrExtID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartExtID)).EndInit();
            this.tabAccountAssoc.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.mAccountCodeLayoutPanel.ResumeLayout(false);
            this.mAccountCodeLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAccInc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAccStart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageExtAssoc;
        private System.Windows.Forms.GroupBox gbExtension;
        private System.Windows.Forms.CheckBox chkCreateExtension;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncrExtID;
        private System.Windows.Forms.Label lblIncrementExtID;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numStartExtID;
        private System.Windows.Forms.Label lblStartExtID;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAgentAssoc;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAccountAssoc;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mLicensingTab;
        private System.Windows.Forms.ComboBox cmbExtFailover;
        private System.Windows.Forms.Label lblFailover;
        private System.Windows.Forms.Label lblExtLicensesCAremaining;
        private System.Windows.Forms.Label lblMediaServer;
        private System.Windows.Forms.ComboBox cmbExtMediaServer;
        private System.Windows.Forms.GroupBox mAgentAssociationGroupBox;
        private System.Windows.Forms.CheckBox chkCreateAgent;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncAgtID;
        private System.Windows.Forms.Label lblAgtIncNum;
        private System.Windows.Forms.Label lblAgtMediaServer;
        private System.Windows.Forms.ComboBox cmbAgtMediaServer;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numStartAgtID;
        private System.Windows.Forms.Label lblAgtStartNum;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkCreateAcc;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numAccInc;
        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numAccStart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkExtensionCosted;
        private System.Windows.Forms.ComboBox cmbAgtFailover;
        private System.Windows.Forms.Label lblAgtFailover;
        private YourSiteExplorer.Controls.EmployeeLicenseOptions mLicenseOptions;
        private System.Windows.Forms.TableLayoutPanel mAgentLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel mExtensionLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel mAccountCodeLayoutPanel;
    }
}
