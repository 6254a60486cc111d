namespace YourSiteExplorer.Pages
{
    partial class ExtensionQuickSetupPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionQuickSetupPage));
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gbMediaServers = new System.Windows.Forms.GroupBox();
            this.mMediaServerOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cmbExtensionTypes = new System.Windows.Forms.ComboBox();
            this.lblExtensionType = new System.Windows.Forms.Label();
            this.lblFailover = new System.Windows.Forms.Label();
            this.ucFailOverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.checkBoxRealTimeMonitoring = new System.Windows.Forms.CheckBox();
            this.labelCALicenses = new System.Windows.Forms.Label();
            this.checkBoxCosted = new System.Windows.Forms.CheckBox();
            this.lblClassOfService = new System.Windows.Forms.Label();
            this.cmbClassOfService = new System.Windows.Forms.ComboBox();
            this.ucExtensionPortOptions = new YourSiteExplorer.Controls.ExtensionPortOpitons();
            this.tabPageExtAssoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gbEmployee = new System.Windows.Forms.GroupBox();
            this.tlpEmployeeAssociations = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartEmpID = new System.Windows.Forms.Label();
            this.lblIncrementEmpID = new System.Windows.Forms.Label();
            this.numIncrEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.numStartEmpID = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.chkCreateEmployee = new System.Windows.Forms.CheckBox();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbMediaServers.SuspendLayout();
            this.mMediaServerOptionsPanel.SuspendLayout();
            this.tabPageExtAssoc.SuspendLayout();
            this.gbEmployee.SuspendLayout();
            this.tlpEmployeeAssociations.SuspendLayout();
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
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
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
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageGeneral);
            this.tabControlAdv.Controls.Add(this.tabPageExtAssoc);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageGeneral
            // 
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Controls.Add(this.flowLayoutPanel1);
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.gbMediaServers);
            this.flowLayoutPanel1.Controls.Add(this.ucExtensionPortOptions);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // gbMediaServers
            // 
            resources.ApplyResources(this.gbMediaServers, "gbMediaServers");
            this.gbMediaServers.Controls.Add(this.mMediaServerOptionsPanel);
            this.gbMediaServers.Name = "gbMediaServers";
            this.gbMediaServers.TabStop = false;
            // 
            // mMediaServerOptionsPanel
            // 
            resources.ApplyResources(this.mMediaServerOptionsPanel, "mMediaServerOptionsPanel");
            this.mMediaServerOptionsPanel.Controls.Add(this.cmbExtensionTypes, 1, 0);
            this.mMediaServerOptionsPanel.Controls.Add(this.lblExtensionType, 0, 0);
            this.mMediaServerOptionsPanel.Controls.Add(this.lblFailover, 0, 2);
            this.mMediaServerOptionsPanel.Controls.Add(this.ucFailOverMediaServer, 1, 2);
            this.mMediaServerOptionsPanel.Controls.Add(this.lblMediaServer, 0, 1);
            this.mMediaServerOptionsPanel.Controls.Add(this.ucMediaServer, 1, 1);
            this.mMediaServerOptionsPanel.Controls.Add(this.checkBoxRealTimeMonitoring, 0, 5);
            this.mMediaServerOptionsPanel.Controls.Add(this.labelCALicenses, 1, 4);
            this.mMediaServerOptionsPanel.Controls.Add(this.checkBoxCosted, 0, 4);
            this.mMediaServerOptionsPanel.Controls.Add(this.lblClassOfService, 0, 3);
            this.mMediaServerOptionsPanel.Controls.Add(this.cmbClassOfService, 1, 3);
            this.mMediaServerOptionsPanel.Name = "mMediaServerOptionsPanel";
            // 
            // cmbExtensionTypes
            // 
            resources.ApplyResources(this.cmbExtensionTypes, "cmbExtensionTypes");
            this.cmbExtensionTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtensionTypes.FormattingEnabled = true;
            this.cmbExtensionTypes.Name = "cmbExtensionTypes";
            this.cmbExtensionTypes.Tag = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.cmbExtensionTypes.SelectedIndexChanged += new System.EventHandler(this.cmbExtensionTypes_SelectedIndexChanged);
            // 
            // lblExtensionType
            // 
            resources.ApplyResources(this.lblExtensionType, "lblExtensionType");
            this.lblExtensionType.BackColor = System.Drawing.Color.Transparent;
            this.lblExtensionType.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblExtensionType.Name = "lblExtensionType";
            // 
            // lblFailover
            // 
            resources.ApplyResources(this.lblFailover, "lblFailover");
            this.lblFailover.Name = "lblFailover";
            // 
            // ucFailOverMediaServer
            // 
            resources.ApplyResources(this.ucFailOverMediaServer, "ucFailOverMediaServer");
            this.ucFailOverMediaServer.Name = "ucFailOverMediaServer";
            this.ucFailOverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailOverMediaServer_LaunchSelectionDialog);
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // checkBoxRealTimeMonitoring
            // 
            resources.ApplyResources(this.checkBoxRealTimeMonitoring, "checkBoxRealTimeMonitoring");
            this.checkBoxRealTimeMonitoring.Name = "checkBoxRealTimeMonitoring";
            this.checkBoxRealTimeMonitoring.UseVisualStyleBackColor = true;
            this.checkBoxRealTimeMonitoring.CheckedChanged += new System.EventHandler(this.checkBoxRealTimeMonitoring_CheckedChanged);
            // 
            // labelCALicenses
            // 
            resources.ApplyResources(this.labelCALicenses, "labelCALicenses");
            this.labelCALicenses.Name = "labelCALicenses";
            // 
            // checkBoxCosted
            // 
            resources.ApplyResources(this.checkBoxCosted, "checkBoxCosted");
            this.checkBoxCosted.Name = "checkBoxCosted";
            this.checkBoxCosted.UseVisualStyleBackColor = true;
            // 
            // lblClassOfService
            // 
            resources.ApplyResources(this.lblClassOfService, "lblClassOfService");
            this.lblClassOfService.Name = "lblClassOfService";
            // 
            // cmbClassOfService
            // 
            resources.ApplyResources(this.cmbClassOfService, "cmbClassOfService");
            this.cmbClassOfService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassOfService.FormattingEnabled = true;
            this.cmbClassOfService.Name = "cmbClassOfService";
            // 
            // ucExtensionPortOptions
            // 
            this.ucExtensionPortOptions.DataSource = null;
            resources.ApplyResources(this.ucExtensionPortOptions, "ucExtensionPortOptions");
            this.ucExtensionPortOptions.Name = "ucExtensionPortOptions";
            this.ucExtensionPortOptions.OldComputerRefID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ucExtensionPortOptions.RecordsSelected = 0;
            // 
            // tabPageExtAssoc
            // 
            resources.ApplyResources(this.tabPageExtAssoc, "tabPageExtAssoc");
            this.tabPageExtAssoc.Controls.Add(this.gbEmployee);
            this.tabPageExtAssoc.Image = null;
            this.tabPageExtAssoc.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageExtAssoc.Name = "tabPageExtAssoc";
            this.tabPageExtAssoc.ThemesEnabled = false;
            // 
            // gbEmployee
            // 
            this.gbEmployee.Controls.Add(this.tlpEmployeeAssociations);
            this.gbEmployee.Controls.Add(this.chkCreateEmployee);
            this.gbEmployee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbEmployee, "gbEmployee");
            this.gbEmployee.Name = "gbEmployee";
            this.gbEmployee.TabStop = false;
            // 
            // tlpEmployeeAssociations
            // 
            resources.ApplyResources(this.tlpEmployeeAssociations, "tlpEmployeeAssociations");
            this.tlpEmployeeAssociations.Controls.Add(this.lblStartEmpID, 0, 0);
            this.tlpEmployeeAssociations.Controls.Add(this.lblIncrementEmpID, 0, 1);
            this.tlpEmployeeAssociations.Controls.Add(this.numIncrEmpID, 1, 1);
            this.tlpEmployeeAssociations.Controls.Add(this.numStartEmpID, 1, 0);
            this.tlpEmployeeAssociations.Name = "tlpEmployeeAssociations";
            // 
            // lblStartEmpID
            // 
            resources.ApplyResources(this.lblStartEmpID, "lblStartEmpID");
            this.lblStartEmpID.Name = "lblStartEmpID";
            // 
            // lblIncrementEmpID
            // 
            resources.ApplyResources(this.lblIncrementEmpID, "lblIncrementEmpID");
            this.lblIncrementEmpID.Name = "lblIncrementEmpID";
            // 
            // numIncrEmpID
            // 
            resources.ApplyResources(this.numIncrEmpID, "numIncrEmpID");
            this.numIncrEmpID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numIncrEmpID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncrEmpID.Name = "numIncrEmpID";
            this.numIncrEmpID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numStartEmpID
            // 
            resources.ApplyResources(this.numStartEmpID, "numStartEmpID");
            this.numStartEmpID.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numStartEmpID.Name = "numStartEmpID";
            // 
            // chkCreateEmployee
            // 
            resources.ApplyResources(this.chkCreateEmployee, "chkCreateEmployee");
            this.chkCreateEmployee.Name = "chkCreateEmployee";
            this.chkCreateEmployee.UseVisualStyleBackColor = true;
            this.chkCreateEmployee.CheckedChanged += new System.EventHandler(this.chkCreateEmployee_CheckedChanged);
            // 
            // ExtensionQuickSetupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionQuickSetupPage";
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.gbMediaServers.ResumeLayout(false);
            this.mMediaServerOptionsPanel.ResumeLayout(false);
            this.mMediaServerOptionsPanel.PerformLayout();
            this.tabPageExtAssoc.ResumeLayout(false);
            this.gbEmployee.ResumeLayout(false);
            this.gbEmployee.PerformLayout();
            this.tlpEmployeeAssociations.ResumeLayout(false);
            this.tlpEmployeeAssociations.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageGeneral;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageExtAssoc;
        private System.Windows.Forms.GroupBox gbEmployee;
        private System.Windows.Forms.CheckBox chkCreateEmployee;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numIncrEmpID;
        private System.Windows.Forms.Label lblIncrementEmpID;
        private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numStartEmpID;
        private System.Windows.Forms.Label lblStartEmpID;
        private System.Windows.Forms.Label lblMediaServer;
        private System.Windows.Forms.Label lblFailover;
        private System.Windows.Forms.Label labelCALicenses;
        private System.Windows.Forms.CheckBox checkBoxCosted;
        private System.Windows.Forms.GroupBox gbMediaServers;
        private System.Windows.Forms.ComboBox cmbExtensionTypes;
        private System.Windows.Forms.Label lblExtensionType;
        private Controls.EntityCollectionControl ucFailOverMediaServer;
        private Controls.EntityCollectionControl ucMediaServer;
        private System.Windows.Forms.CheckBox checkBoxRealTimeMonitoring;
        private System.Windows.Forms.TableLayoutPanel mMediaServerOptionsPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblClassOfService;
        private System.Windows.Forms.ComboBox cmbClassOfService;
        private System.Windows.Forms.TableLayoutPanel tlpEmployeeAssociations;
        private Controls.ExtensionPortOpitons ucExtensionPortOptions;
    }
}
