namespace YourSiteExplorer.Pages
{
    partial class AgentPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFirstName;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label labelEmployee;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip1;
        private System.Windows.Forms.Label labelMediaServer;
        private System.Windows.Forms.Label labelReporting;
        private System.Windows.Forms.TextBox textBoxReportingNumber;
        private System.Windows.Forms.GroupBox mgroupBoxGeneral;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbCOR;
        private System.Windows.Forms.ComboBox cmbCOS;
        private System.Windows.Forms.Label lblCOR;
        private System.Windows.Forms.Label lblCOS;
        private System.Windows.Forms.GroupBox groupBox3300;
        private YourSiteExplorer.Controls.EntityCollectionControl ucEmployee;
        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
        private YourSiteExplorer.Controls.EntityCollectionControl ucFailoverMediaServer;
        private System.Windows.Forms.CheckBox mRealTimeMonitoringDisabledCheckBox;
        private System.Windows.Forms.TableLayoutPanel mGeneralPanel;
        private System.Windows.Forms.TableLayoutPanel mOptionsPanel;
        private System.Windows.Forms.CheckBox checkBox_IsExternalHotDeskUserEnabled;
        private System.Windows.Forms.TextBox textBox_HotDeskUserExternalDialingPrefix;
        private System.Windows.Forms.TextBox textBox_HotDeskUserExternalNumber;
        private System.Windows.Forms.Label label_HotDeskUserExternalNumber;
        private System.Windows.Forms.Label label_HotDeskUserExternalDialingPrefix;
        private System.Windows.Forms.GroupBox groupBox_EHDA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxIntegratedSoftphone;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIntegratedSoftphone;
        private System.Windows.Forms.Label labelGatewayMediaServer;
        private System.Windows.Forms.Label labelIntegratedSoftphonePassword;
        private System.Windows.Forms.ComboBox comboBoxGatewayMediaServer;
        private System.Windows.Forms.TextBox textBoxIntegratedSoftphonePassword;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (superToolTip1 != null)
                    superToolTip1.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentPage));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFirstName = new System.Windows.Forms.TextBox();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.labelEmployee = new System.Windows.Forms.Label();
            this.superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip(((System.Windows.Forms.Control)(null)));
            this.textBoxReportingNumber = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.labelMediaServer = new System.Windows.Forms.Label();
            this.mgroupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.mRealTimeMonitoringDisabledCheckBox = new System.Windows.Forms.CheckBox();
            this.mGeneralPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucEmployee = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.cmbCOR = new System.Windows.Forms.ComboBox();
            this.cmbCOS = new System.Windows.Forms.ComboBox();
            this.lblCOR = new System.Windows.Forms.Label();
            this.lblCOS = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3300 = new System.Windows.Forms.GroupBox();
            this.mOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucFailoverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.checkBox_IsExternalHotDeskUserEnabled = new System.Windows.Forms.CheckBox();
            this.textBox_HotDeskUserExternalDialingPrefix = new System.Windows.Forms.TextBox();
            this.label_HotDeskUserExternalDialingPrefix = new System.Windows.Forms.Label();
            this.label_HotDeskUserExternalNumber = new System.Windows.Forms.Label();
            this.textBox_HotDeskUserExternalNumber = new System.Windows.Forms.TextBox();
            this.groupBox_EHDA = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxIntegratedSoftphone = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelIntegratedSoftphone = new System.Windows.Forms.TableLayoutPanel();
            this.labelGatewayMediaServer = new System.Windows.Forms.Label();
            this.labelIntegratedSoftphonePassword = new System.Windows.Forms.Label();
            this.comboBoxGatewayMediaServer = new System.Windows.Forms.ComboBox();
            this.textBoxIntegratedSoftphonePassword = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mgroupBoxGeneral.SuspendLayout();
            this.mGeneralPanel.SuspendLayout();
            this.groupBox3300.SuspendLayout();
            this.mOptionsPanel.SuspendLayout();
            this.groupBox_EHDA.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxIntegratedSoftphone.SuspendLayout();
            this.tableLayoutPanelIntegratedSoftphone.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.flowLayoutPanel1);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // textBoxFirstName
            // 
            resources.ApplyResources(this.textBoxFirstName, "textBoxFirstName");
            this.textBoxFirstName.Name = "textBoxFirstName";
            toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Body.Text = resources.GetString("resource.Text4");
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Text = resources.GetString("resource.Text5");
            this.superToolTip1.SetToolTip(this.textBoxFirstName, toolTipInfo1);
            // 
            // textBoxLastName
            // 
            resources.ApplyResources(this.textBoxLastName, "textBoxLastName");
            this.textBoxLastName.Name = "textBoxLastName";
            toolTipInfo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Body.Text = resources.GetString("resource.Text");
            toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Text = resources.GetString("resource.Text1");
            this.superToolTip1.SetToolTip(this.textBoxLastName, toolTipInfo2);
            // 
            // labelEmployee
            // 
            resources.ApplyResources(this.labelEmployee, "labelEmployee");
            this.labelEmployee.BackColor = System.Drawing.Color.Transparent;
            this.labelEmployee.Name = "labelEmployee";
            // 
            // textBoxReportingNumber
            // 
            resources.ApplyResources(this.textBoxReportingNumber, "textBoxReportingNumber");
            this.textBoxReportingNumber.Name = "textBoxReportingNumber";
            toolTipInfo3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Body.Text = resources.GetString("resource.Text2");
            toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Text = resources.GetString("resource.Text3");
            this.superToolTip1.SetToolTip(this.textBoxReportingNumber, toolTipInfo3);
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.BackColor = System.Drawing.Color.Transparent;
            this.labelReporting.Name = "labelReporting";
            // 
            // labelMediaServer
            // 
            resources.ApplyResources(this.labelMediaServer, "labelMediaServer");
            this.labelMediaServer.BackColor = System.Drawing.Color.Transparent;
            this.labelMediaServer.Name = "labelMediaServer";
            // 
            // mgroupBoxGeneral
            // 
            resources.ApplyResources(this.mgroupBoxGeneral, "mgroupBoxGeneral");
            this.mgroupBoxGeneral.Controls.Add(this.mRealTimeMonitoringDisabledCheckBox);
            this.mgroupBoxGeneral.Controls.Add(this.mGeneralPanel);
            this.mgroupBoxGeneral.Name = "mgroupBoxGeneral";
            this.mgroupBoxGeneral.TabStop = false;
            // 
            // mRealTimeMonitoringDisabledCheckBox
            // 
            resources.ApplyResources(this.mRealTimeMonitoringDisabledCheckBox, "mRealTimeMonitoringDisabledCheckBox");
            this.mRealTimeMonitoringDisabledCheckBox.Name = "mRealTimeMonitoringDisabledCheckBox";
            this.mRealTimeMonitoringDisabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // mGeneralPanel
            // 
            resources.ApplyResources(this.mGeneralPanel, "mGeneralPanel");
            this.mGeneralPanel.Controls.Add(this.labelEmployee, 0, 0);
            this.mGeneralPanel.Controls.Add(this.ucEmployee, 1, 0);
            this.mGeneralPanel.Controls.Add(this.labelMediaServer, 0, 4);
            this.mGeneralPanel.Controls.Add(this.textBoxLastName, 1, 2);
            this.mGeneralPanel.Controls.Add(this.textBoxReportingNumber, 1, 3);
            this.mGeneralPanel.Controls.Add(this.labelReporting, 0, 3);
            this.mGeneralPanel.Controls.Add(this.label1, 0, 1);
            this.mGeneralPanel.Controls.Add(this.textBoxFirstName, 1, 1);
            this.mGeneralPanel.Controls.Add(this.label2, 0, 2);
            this.mGeneralPanel.Controls.Add(this.ucMediaServer, 1, 4);
            this.mGeneralPanel.Name = "mGeneralPanel";
            // 
            // ucEmployee
            // 
            resources.ApplyResources(this.ucEmployee, "ucEmployee");
            this.ucEmployee.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucEmployee.CustomHandlingOfClear = false;
            this.ucEmployee.Name = "ucEmployee";
            this.ucEmployee.ShowClearButtonOnDisabled = false;
            this.ucEmployee.ShowLaunchButtonOnDisabled = false;
            this.ucEmployee.LaunchSelectionDialog += new System.EventHandler(this.ucEmployee_LaunchSelectionDialog);
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucMediaServer.CustomHandlingOfClear = false;
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // cmbCOR
            // 
            resources.ApplyResources(this.cmbCOR, "cmbCOR");
            this.cmbCOR.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCOR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOR.FormattingEnabled = true;
            this.cmbCOR.Name = "cmbCOR";
            this.cmbCOR.Tag = "CorRefID";
            // 
            // cmbCOS
            // 
            resources.ApplyResources(this.cmbCOS, "cmbCOS");
            this.cmbCOS.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCOS.FormattingEnabled = true;
            this.cmbCOS.Name = "cmbCOS";
            this.cmbCOS.Tag = "CosRefID";
            // 
            // lblCOR
            // 
            resources.ApplyResources(this.lblCOR, "lblCOR");
            this.lblCOR.Name = "lblCOR";
            // 
            // lblCOS
            // 
            resources.ApplyResources(this.lblCOS, "lblCOS");
            this.lblCOS.Name = "lblCOS";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // groupBox3300
            // 
            resources.ApplyResources(this.groupBox3300, "groupBox3300");
            this.groupBox3300.Controls.Add(this.mOptionsPanel);
            this.groupBox3300.Name = "groupBox3300";
            this.groupBox3300.TabStop = false;
            // 
            // mOptionsPanel
            // 
            resources.ApplyResources(this.mOptionsPanel, "mOptionsPanel");
            this.mOptionsPanel.Controls.Add(this.ucFailoverMediaServer, 1, 2);
            this.mOptionsPanel.Controls.Add(this.lblCOS, 0, 0);
            this.mOptionsPanel.Controls.Add(this.label4, 0, 2);
            this.mOptionsPanel.Controls.Add(this.cmbCOR, 1, 1);
            this.mOptionsPanel.Controls.Add(this.cmbCOS, 1, 0);
            this.mOptionsPanel.Controls.Add(this.lblCOR, 0, 1);
            this.mOptionsPanel.Name = "mOptionsPanel";
            // 
            // ucFailoverMediaServer
            // 
            resources.ApplyResources(this.ucFailoverMediaServer, "ucFailoverMediaServer");
            this.ucFailoverMediaServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucFailoverMediaServer.CustomHandlingOfClear = false;
            this.ucFailoverMediaServer.Name = "ucFailoverMediaServer";
            this.ucFailoverMediaServer.ShowClearButtonOnDisabled = true;
            this.ucFailoverMediaServer.ShowLaunchButtonOnDisabled = true;
            this.ucFailoverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailoverMediaServer_LaunchSelectionDialog);
            // 
            // checkBox_IsExternalHotDeskUserEnabled
            // 
            resources.ApplyResources(this.checkBox_IsExternalHotDeskUserEnabled, "checkBox_IsExternalHotDeskUserEnabled");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBox_IsExternalHotDeskUserEnabled, 2);
            this.checkBox_IsExternalHotDeskUserEnabled.Name = "checkBox_IsExternalHotDeskUserEnabled";
            this.checkBox_IsExternalHotDeskUserEnabled.UseVisualStyleBackColor = true;
            this.checkBox_IsExternalHotDeskUserEnabled.CheckedChanged += new System.EventHandler(this.CheckBox_IsExternalHotDeskUserEnabled_CheckedChanged);
            // 
            // textBox_HotDeskUserExternalDialingPrefix
            // 
            resources.ApplyResources(this.textBox_HotDeskUserExternalDialingPrefix, "textBox_HotDeskUserExternalDialingPrefix");
            this.textBox_HotDeskUserExternalDialingPrefix.Name = "textBox_HotDeskUserExternalDialingPrefix";
            // 
            // label_HotDeskUserExternalDialingPrefix
            // 
            resources.ApplyResources(this.label_HotDeskUserExternalDialingPrefix, "label_HotDeskUserExternalDialingPrefix");
            this.label_HotDeskUserExternalDialingPrefix.Name = "label_HotDeskUserExternalDialingPrefix";
            // 
            // label_HotDeskUserExternalNumber
            // 
            resources.ApplyResources(this.label_HotDeskUserExternalNumber, "label_HotDeskUserExternalNumber");
            this.label_HotDeskUserExternalNumber.Name = "label_HotDeskUserExternalNumber";
            // 
            // textBox_HotDeskUserExternalNumber
            // 
            resources.ApplyResources(this.textBox_HotDeskUserExternalNumber, "textBox_HotDeskUserExternalNumber");
            this.textBox_HotDeskUserExternalNumber.Name = "textBox_HotDeskUserExternalNumber";
            // 
            // groupBox_EHDA
            // 
            resources.ApplyResources(this.groupBox_EHDA, "groupBox_EHDA");
            this.groupBox_EHDA.Controls.Add(this.tableLayoutPanel1);
            this.groupBox_EHDA.Name = "groupBox_EHDA";
            this.groupBox_EHDA.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkBox_IsExternalHotDeskUserEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_HotDeskUserExternalDialingPrefix, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBox_HotDeskUserExternalDialingPrefix, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_HotDeskUserExternalNumber, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox_HotDeskUserExternalNumber, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBoxIntegratedSoftphone
            // 
            this.groupBoxIntegratedSoftphone.Controls.Add(this.tableLayoutPanelIntegratedSoftphone);
            resources.ApplyResources(this.groupBoxIntegratedSoftphone, "groupBoxIntegratedSoftphone");
            this.groupBoxIntegratedSoftphone.Name = "groupBoxIntegratedSoftphone";
            this.groupBoxIntegratedSoftphone.TabStop = false;
            // 
            // tableLayoutPanelIntegratedSoftphone
            // 
            resources.ApplyResources(this.tableLayoutPanelIntegratedSoftphone, "tableLayoutPanelIntegratedSoftphone");
            this.tableLayoutPanelIntegratedSoftphone.Controls.Add(this.labelGatewayMediaServer, 0, 0);
            this.tableLayoutPanelIntegratedSoftphone.Controls.Add(this.labelIntegratedSoftphonePassword, 0, 1);
            this.tableLayoutPanelIntegratedSoftphone.Controls.Add(this.comboBoxGatewayMediaServer, 1, 0);
            this.tableLayoutPanelIntegratedSoftphone.Controls.Add(this.textBoxIntegratedSoftphonePassword, 1, 1);
            this.tableLayoutPanelIntegratedSoftphone.Name = "tableLayoutPanelIntegratedSoftphone";
            // 
            // labelGatewayMediaServer
            // 
            resources.ApplyResources(this.labelGatewayMediaServer, "labelGatewayMediaServer");
            this.labelGatewayMediaServer.Name = "labelGatewayMediaServer";
            // 
            // labelIntegratedSoftphonePassword
            // 
            resources.ApplyResources(this.labelIntegratedSoftphonePassword, "labelIntegratedSoftphonePassword");
            this.labelIntegratedSoftphonePassword.Name = "labelIntegratedSoftphonePassword";
            // 
            // comboBoxGatewayMediaServer
            // 
            resources.ApplyResources(this.comboBoxGatewayMediaServer, "comboBoxGatewayMediaServer");
            this.comboBoxGatewayMediaServer.FormattingEnabled = true;
            this.comboBoxGatewayMediaServer.Name = "comboBoxGatewayMediaServer";
            // 
            // textBoxIntegratedSoftphonePassword
            // 
            resources.ApplyResources(this.textBoxIntegratedSoftphonePassword, "textBoxIntegratedSoftphonePassword");
            this.textBoxIntegratedSoftphonePassword.Name = "textBoxIntegratedSoftphonePassword";
            this.textBoxIntegratedSoftphonePassword.UseSystemPasswordChar = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.mgroupBoxGeneral);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3300);
            this.flowLayoutPanel1.Controls.Add(this.groupBox_EHDA);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxIntegratedSoftphone);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // AgentPage
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "AgentPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mgroupBoxGeneral.ResumeLayout(false);
            this.mgroupBoxGeneral.PerformLayout();
            this.mGeneralPanel.ResumeLayout(false);
            this.mGeneralPanel.PerformLayout();
            this.groupBox3300.ResumeLayout(false);
            this.mOptionsPanel.ResumeLayout(false);
            this.mOptionsPanel.PerformLayout();
            this.groupBox_EHDA.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxIntegratedSoftphone.ResumeLayout(false);
            this.tableLayoutPanelIntegratedSoftphone.ResumeLayout(false);
            this.tableLayoutPanelIntegratedSoftphone.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
