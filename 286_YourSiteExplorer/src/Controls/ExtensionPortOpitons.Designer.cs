namespace YourSiteExplorer.Controls
{
    public partial class ExtensionPortOpitons
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox grpBoxPort;
        private System.Windows.Forms.TableLayoutPanel mPortOptionsPanel;
        private System.Windows.Forms.Label lblCallflow;
        private EntityCollectionControl ucCallflow;
        private EntityCollectionControl ucRemoteComputer;
        private System.Windows.Forms.Label lblRemoteServer;
        private System.Windows.Forms.ComboBox cmbMiTAIBindings;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.CheckBox mTrustedServiceLevelCheckBox1;
        private System.Windows.Forms.ComboBox cboPortState;
        private System.Windows.Forms.Label lblEmergencyState;
        private System.Windows.Forms.Label mRedundantPortLicensesPurchasedLabel;
        private System.Windows.Forms.Label mPrimaryPortLicensesPurchasedLabel;
        private System.Windows.Forms.Label mPortLicensesRemainingLabel;
        private System.Windows.Forms.Label mTrustedServiceLevelLabel;
        private System.Windows.Forms.Label mPrimaryPortLicensesPurchasesCountLabel;
        private System.Windows.Forms.Label mPortLicensesRemainingCountLabel;
        private System.Windows.Forms.Label mRedundantPortLicensesPurchasesCountLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionPortOpitons));
            grpBoxPort = new System.Windows.Forms.GroupBox();
            mPortOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            mPrimaryPortLicensesPurchasesCountLabel = new System.Windows.Forms.Label();
            mTrustedServiceLevelCheckBox1 = new System.Windows.Forms.CheckBox();
            mRedundantPortLicensesPurchasedLabel = new System.Windows.Forms.Label();
            mPrimaryPortLicensesPurchasedLabel = new System.Windows.Forms.Label();
            cboPortState = new System.Windows.Forms.ComboBox();
            lblCallflow = new System.Windows.Forms.Label();
            ucCallflow = new EntityCollectionControl();
            lblEmergencyState = new System.Windows.Forms.Label();
            ucRemoteComputer = new EntityCollectionControl();
            lblRemoteServer = new System.Windows.Forms.Label();
            cmbMiTAIBindings = new System.Windows.Forms.ComboBox();
            lblIPAddress = new System.Windows.Forms.Label();
            mPortLicensesRemainingLabel = new System.Windows.Forms.Label();
            mTrustedServiceLevelLabel = new System.Windows.Forms.Label();
            mPortLicensesRemainingCountLabel = new System.Windows.Forms.Label();
            mRedundantPortLicensesPurchasesCountLabel = new System.Windows.Forms.Label();
            grpBoxPort.SuspendLayout();
            mPortOptionsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // grpBoxPort
            // 
            resources.ApplyResources(grpBoxPort, "grpBoxPort");
            grpBoxPort.Controls.Add(mPortOptionsPanel);
            grpBoxPort.Name = "grpBoxPort";
            grpBoxPort.TabStop = false;
            // 
            // mPortOptionsPanel
            // 
            resources.ApplyResources(mPortOptionsPanel, "mPortOptionsPanel");
            mPortOptionsPanel.Controls.Add(mPrimaryPortLicensesPurchasesCountLabel, 1, 6);
            mPortOptionsPanel.Controls.Add(mTrustedServiceLevelCheckBox1, 1, 2);
            mPortOptionsPanel.Controls.Add(mRedundantPortLicensesPurchasedLabel, 0, 7);
            mPortOptionsPanel.Controls.Add(mPrimaryPortLicensesPurchasedLabel, 0, 6);
            mPortOptionsPanel.Controls.Add(cboPortState, 1, 1);
            mPortOptionsPanel.Controls.Add(lblCallflow, 0, 0);
            mPortOptionsPanel.Controls.Add(ucCallflow, 1, 0);
            mPortOptionsPanel.Controls.Add(lblEmergencyState, 0, 1);
            mPortOptionsPanel.Controls.Add(ucRemoteComputer, 1, 3);
            mPortOptionsPanel.Controls.Add(lblRemoteServer, 0, 3);
            mPortOptionsPanel.Controls.Add(cmbMiTAIBindings, 1, 4);
            mPortOptionsPanel.Controls.Add(lblIPAddress, 0, 4);
            mPortOptionsPanel.Controls.Add(mPortLicensesRemainingLabel, 0, 5);
            mPortOptionsPanel.Controls.Add(mTrustedServiceLevelLabel, 0, 2);
            mPortOptionsPanel.Controls.Add(mPortLicensesRemainingCountLabel, 1, 5);
            mPortOptionsPanel.Controls.Add(mRedundantPortLicensesPurchasesCountLabel, 1, 7);
            mPortOptionsPanel.Name = "mPortOptionsPanel";
            // 
            // mPrimaryPortLicensesPurchasesCountLabel
            // 
            resources.ApplyResources(mPrimaryPortLicensesPurchasesCountLabel, "mPrimaryPortLicensesPurchasesCountLabel");
            mPrimaryPortLicensesPurchasesCountLabel.Name = "mPrimaryPortLicensesPurchasesCountLabel";
            // 
            // mTrustedServiceLevelCheckBox1
            // 
            resources.ApplyResources(mTrustedServiceLevelCheckBox1, "mTrustedServiceLevelCheckBox1");
            mTrustedServiceLevelCheckBox1.Name = "mTrustedServiceLevelCheckBox1";
            mTrustedServiceLevelCheckBox1.Tag = "";
            mTrustedServiceLevelCheckBox1.UseVisualStyleBackColor = true;
            // 
            // mRedundantPortLicensesPurchasedLabel
            // 
            resources.ApplyResources(mRedundantPortLicensesPurchasedLabel, "mRedundantPortLicensesPurchasedLabel");
            mRedundantPortLicensesPurchasedLabel.BackColor = System.Drawing.Color.Transparent;
            mRedundantPortLicensesPurchasedLabel.Name = "mRedundantPortLicensesPurchasedLabel";
            // 
            // mPrimaryPortLicensesPurchasedLabel
            // 
            resources.ApplyResources(mPrimaryPortLicensesPurchasedLabel, "mPrimaryPortLicensesPurchasedLabel");
            mPrimaryPortLicensesPurchasedLabel.BackColor = System.Drawing.Color.Transparent;
            mPrimaryPortLicensesPurchasedLabel.Name = "mPrimaryPortLicensesPurchasedLabel";
            // 
            // cboPortState
            // 
            cboPortState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPortState.FormattingEnabled = true;
            resources.ApplyResources(cboPortState, "cboPortState");
            cboPortState.Name = "cboPortState";
            // 
            // lblCallflow
            // 
            resources.ApplyResources(lblCallflow, "lblCallflow");
            lblCallflow.BackColor = System.Drawing.Color.Transparent;
            lblCallflow.Name = "lblCallflow";
            // 
            // ucCallflow
            // 
            resources.ApplyResources(ucCallflow, "ucCallflow");
            ucCallflow.CustomHandlingOfClear = false;
            ucCallflow.Name = "ucCallflow";
            ucCallflow.ShowClearButtonOnDisabled = false;
            ucCallflow.ShowLaunchButtonOnDisabled = false;
            ucCallflow.LaunchSelectionDialog += ucCallflow_LaunchSelectionDialog;
            // 
            // lblEmergencyState
            // 
            resources.ApplyResources(lblEmergencyState, "lblEmergencyState");
            lblEmergencyState.Name = "lblEmergencyState";
            // 
            // ucRemoteComputer
            // 
            resources.ApplyResources(ucRemoteComputer, "ucRemoteComputer");
            ucRemoteComputer.CustomHandlingOfClear = false;
            ucRemoteComputer.Name = "ucRemoteComputer";
            ucRemoteComputer.ShowClearButtonOnDisabled = false;
            ucRemoteComputer.ShowLaunchButtonOnDisabled = false;
            ucRemoteComputer.LaunchSelectionDialog += ucRemoteComputer_LaunchSelectionDialog;
            ucRemoteComputer.ClearButtonClicked += ucRemoteComputer_ClearButtonClicked;
            // 
            // lblRemoteServer
            // 
            resources.ApplyResources(lblRemoteServer, "lblRemoteServer");
            lblRemoteServer.BackColor = System.Drawing.Color.Transparent;
            lblRemoteServer.Name = "lblRemoteServer";
            // 
            // cmbMiTAIBindings
            // 
            cmbMiTAIBindings.FormattingEnabled = true;
            resources.ApplyResources(cmbMiTAIBindings, "cmbMiTAIBindings");
            cmbMiTAIBindings.Name = "cmbMiTAIBindings";
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(lblIPAddress, "lblIPAddress");
            lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            lblIPAddress.Name = "lblIPAddress";
            // 
            // mPortLicensesRemainingLabel
            // 
            resources.ApplyResources(mPortLicensesRemainingLabel, "mPortLicensesRemainingLabel");
            mPortLicensesRemainingLabel.BackColor = System.Drawing.Color.Transparent;
            mPortLicensesRemainingLabel.Name = "mPortLicensesRemainingLabel";
            // 
            // mTrustedServiceLevelLabel
            // 
            resources.ApplyResources(mTrustedServiceLevelLabel, "mTrustedServiceLevelLabel");
            mTrustedServiceLevelLabel.Name = "mTrustedServiceLevelLabel";
            // 
            // mPortLicensesRemainingCountLabel
            // 
            resources.ApplyResources(mPortLicensesRemainingCountLabel, "mPortLicensesRemainingCountLabel");
            mPortLicensesRemainingCountLabel.Name = "mPortLicensesRemainingCountLabel";
            // 
            // mRedundantPortLicensesPurchasesCountLabel
            // 
            resources.ApplyResources(mRedundantPortLicensesPurchasesCountLabel, "mRedundantPortLicensesPurchasesCountLabel");
            mRedundantPortLicensesPurchasesCountLabel.Name = "mRedundantPortLicensesPurchasesCountLabel";
            // 
            // ExtensionPortOpitons
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpBoxPort);
            Name = "ExtensionPortOpitons";
            grpBoxPort.ResumeLayout(false);
            grpBoxPort.PerformLayout();
            mPortOptionsPanel.ResumeLayout(false);
            mPortOptionsPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
