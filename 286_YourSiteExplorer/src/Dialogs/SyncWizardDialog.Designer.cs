using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System;

namespace YourSiteExplorer.Dialogs
{
    partial class SyncWizardDialog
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
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SyncWizardDialog));
            this.headerGroupWarning = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.headerGroupWarningAndInfo = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.flowLayoutPanelInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.headerGroupSyncType = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.lblSyncDevicesDescription = new System.Windows.Forms.Label();
            this.lblSyncPBXOptionsDescription = new System.Windows.Forms.Label();
            this.rbFullSync = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbPBXSettingsSync = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.wizardControl = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wizardStartPage = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.headerGroupWhatToSync = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.wizardDeviceSelectionPage = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panelContents = new System.Windows.Forms.Panel();
            this.headerGroupDeviceSelection = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.treeViewSyncableDevices = new YourSiteExplorer.Controls.PBXConfigSyncTree();
            this.treeViewDeviceSelection = new YourSiteExplorer.Controls.PBXConfigSyncTree();
            this.pnlCommitOptions = new System.Windows.Forms.Panel();
            this.lblLastSync = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chkboxAutoCommit = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWarning)).BeginInit();
            this.headerGroupWarning.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWarningAndInfo)).BeginInit();
            this.headerGroupWarningAndInfo.Panel.SuspendLayout();
            this.flowLayoutPanelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFullSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPBXSettingsSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl.GridBagLayout)).BeginInit();
            this.wizardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardStartPage)).BeginInit();
            this.wizardStartPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWhatToSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardDeviceSelectionPage)).BeginInit();
            this.wizardDeviceSelectionPage.SuspendLayout();
            this.panelContents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupDeviceSelection)).BeginInit();
            this.pnlCommitOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerGroupWarning
            // 
            resources.ApplyResources(this.headerGroupWarning, "headerGroupWarning");
            this.headerGroupWarning.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.headerGroupWarning.HeaderVisibleSecondary = false;
            this.headerGroupWarning.Name = "headerGroupWarning";
            this.headerGroupWarning.StateCommon.HeaderPrimary.Back.Color1 = System.Drawing.Color.Yellow;
            this.headerGroupWarning.StateCommon.HeaderPrimary.Back.Color2 = System.Drawing.SystemColors.Info;
            this.headerGroupWarning.ValuesPrimary.Heading = resources.GetString("headerGroupWarning.ValuesPrimary.Heading");
            this.headerGroupWarning.ValuesPrimary.Image = global::YourSiteExplorer.Properties.Resources.warning;
            this.headerGroupWarning.ValuesSecondary.Heading = resources.GetString("headerGroupWarning.ValuesSecondary.Heading");
            this.headerGroupWarning.Panel.Controls.Add(this.label1);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // headerGroupWarningAndInfo
            // 
            resources.ApplyResources(this.headerGroupWarningAndInfo, "headerGroupWarningAndInfo");
            this.headerGroupWarningAndInfo.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.headerGroupWarningAndInfo.HeaderVisibleSecondary = false;
            this.headerGroupWarningAndInfo.Name = "headerGroupWarningAndInfo";
            // 
            // headerGroupWarningAndInfo.Panel
            // 
            resources.ApplyResources(this.headerGroupWarningAndInfo.Panel, "headerGroupWarningAndInfo.Panel");
            this.headerGroupWarningAndInfo.Panel.Controls.Add(this.flowLayoutPanelInfo);
            this.headerGroupWarningAndInfo.Panel.MinimumSize = new System.Drawing.Size(0, 100);
            this.headerGroupWarningAndInfo.ValuesPrimary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupWarningAndInfo.ValuesPrimary.Heading = resources.GetString("headerGroupWarningAndInfo.ValuesPrimary.Heading");
            this.headerGroupWarningAndInfo.ValuesPrimary.Image = global::YourSiteExplorer.Properties.Resources.information;
            this.headerGroupWarningAndInfo.ValuesSecondary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupWarningAndInfo.ValuesSecondary.Heading = resources.GetString("headerGroupWarningAndInfo.ValuesSecondary.Heading");
            this.headerGroupWarningAndInfo.ValuesSecondary.Image = null;
            // 
            // flowLayoutPanelInfo
            // 
            resources.ApplyResources(this.flowLayoutPanelInfo, "flowLayoutPanelInfo");
            this.flowLayoutPanelInfo.Controls.Add(this.lblInfo);
            this.flowLayoutPanelInfo.Name = "flowLayoutPanelInfo";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // headerGroupSyncType
            // 
            resources.ApplyResources(this.headerGroupSyncType, "headerGroupSyncType");
            this.headerGroupSyncType.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.headerGroupSyncType.HeaderVisibleSecondary = false;
            this.headerGroupSyncType.Name = "headerGroupSyncType";
            this.headerGroupSyncType.ValuesPrimary.Heading = resources.GetString("headerGroupSyncType.ValuesPrimary.Heading");
            this.headerGroupSyncType.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("headerGroupSyncType.ValuesPrimary.Image")));
            this.headerGroupSyncType.ValuesSecondary.Heading = resources.GetString("headerGroupSyncType.ValuesSecondary.Heading");
            // 
            // headerGroupSyncType.Panel
            // 
            resources.ApplyResources(this.headerGroupSyncType.Panel, "headerGroupSyncType.Panel");
            this.headerGroupSyncType.Panel.Controls.Add(this.lblSyncDevicesDescription);
            this.headerGroupSyncType.Panel.Controls.Add(this.lblSyncPBXOptionsDescription);
            this.headerGroupSyncType.Panel.Controls.Add(this.rbFullSync);
            this.headerGroupSyncType.Panel.Controls.Add(this.rbPBXSettingsSync);
            this.headerGroupSyncType.ValuesPrimary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupSyncType.ValuesPrimary.Heading = resources.GetString("headerGroupSyncType.ValuesPrimary.Heading");
            this.headerGroupSyncType.ValuesPrimary.Image = null;
            this.headerGroupSyncType.ValuesSecondary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupSyncType.ValuesSecondary.Heading = resources.GetString("headerGroupSyncType.ValuesSecondary.Heading");
            this.headerGroupSyncType.ValuesSecondary.Image = null;
            // 
            // lblSyncDevicesDescription
            // 
            resources.ApplyResources(this.lblSyncDevicesDescription, "lblSyncDevicesDescription");
            this.lblSyncDevicesDescription.Name = "lblSyncDevicesDescription";
            // 
            // lblSyncPBXOptionsDescription
            // 
            resources.ApplyResources(this.lblSyncPBXOptionsDescription, "lblSyncPBXOptionsDescription");
            this.lblSyncPBXOptionsDescription.Name = "lblSyncPBXOptionsDescription";
            // 
            // rbFullSync
            // 
            this.rbFullSync.AutoHeight = true;
            this.rbFullSync.Checked = true;
            resources.ApplyResources(this.rbFullSync, "rbFullSync");
            this.rbFullSync.MetroColor = System.Drawing.Color.Empty;
            this.rbFullSync.Name = "rbFullSync";
            this.rbFullSync.Style = Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle.Metro;
            this.rbFullSync.ThemesEnabled = true;
            this.rbFullSync.WrapText = false;
            // 
            // rbPBXSettingsSync
            // 
            this.rbPBXSettingsSync.AccessibleRole = System.Windows.Forms.AccessibleRole.Border;
            this.rbPBXSettingsSync.AutoHeight = true;
            resources.ApplyResources(this.rbPBXSettingsSync, "rbPBXSettingsSync");
            this.rbPBXSettingsSync.MetroColor = System.Drawing.Color.Empty;
            this.rbPBXSettingsSync.Name = "rbPBXSettingsSync";
            this.rbPBXSettingsSync.Style = Syncfusion.Windows.Forms.Tools.RadioButtonAdvStyle.Metro;
            this.rbPBXSettingsSync.ThemesEnabled = true;
            this.rbPBXSettingsSync.WrapText = false;
            // 
            // wizardControl
            // 
            this.wizardControl.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.BackButton.Anchor")));
            this.wizardControl.BackButton.Appearance =  ButtonAppearance.Metro;
            this.wizardControl.BackButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.BackButton.ImeMode")));
            this.wizardControl.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.BackButton.Location")));
            this.wizardControl.BackButton.Name = "backButton";
            this.wizardControl.BackButton.Text = resources.GetString("wizardControl.BackButton.Text");
            this.wizardControl.BackButton.Visible = ((bool)(resources.GetObject("wizardControl.BackButton.Visible")));
            this.wizardControl.BackButton.AutoSize = true;
            this.wizardControl.BackColor = System.Drawing.Color.White;
            this.wizardControl.Banner = null;
            this.wizardControl.BannerPanel = this.gradientPanel1;
            this.wizardControl.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.CancelButton.Anchor")));
            this.wizardControl.CancelButton.Appearance =  ButtonAppearance.Metro;
            this.wizardControl.CancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.CancelButton.ImeMode")));
            this.wizardControl.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.CancelButton.Location")));
            this.wizardControl.CancelButton.Name = "cancelButton";
            this.wizardControl.CancelButton.Text = resources.GetString("wizardControl.CancelButton.Text");
            this.wizardControl.CancelButton.AutoSize = true;
            this.wizardControl.Controls.Add(this.wizardContainer1);
            this.wizardControl.Controls.Add(this.gradientPanel1);
            this.wizardControl.Description = null;
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.FinishButton.Anchor")));
            this.wizardControl.FinishButton.Appearance = ButtonAppearance.Metro;
            this.wizardControl.FinishButton.Enabled = ((bool)(resources.GetObject("wizardControl.FinishButton.Enabled")));
            this.wizardControl.FinishButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.FinishButton.ImeMode")));
            this.wizardControl.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.FinishButton.Location")));
            this.wizardControl.FinishButton.Name = "finishButton";
            this.wizardControl.FinishButton.Text = resources.GetString("wizardControl.FinishButton.Text");
            this.wizardControl.FinishButton.AutoSize = true;
            this.wizardControl.GridBagLayout.ContainerControl = this.wizardControl;
            this.wizardControl.HelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.HelpButton.ImeMode")));
            this.wizardControl.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.HelpButton.Location")));
            this.wizardControl.HelpButton.Name = "helpButton";
            this.wizardControl.HelpButton.Text = resources.GetString("wizardControl.HelpButton.Text");
            this.wizardControl.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl.HelpButton.Visible")));
            this.wizardControl.HelpButton.AutoSize = true;
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl.NextButton.Anchor")));
            this.wizardControl.NextButton.Appearance = ButtonAppearance.Metro;
            this.wizardControl.NextButton.Enabled = ((bool)(resources.GetObject("wizardControl.NextButton.Enabled")));
            this.wizardControl.NextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl.NextButton.ImeMode")));
            this.wizardControl.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl.NextButton.Location")));
            this.wizardControl.NextButton.Name = "nextButton";
            this.wizardControl.NextButton.Text = resources.GetString("wizardControl.NextButton.Text");
            this.wizardControl.NextButton.AutoSize = true;
            this.wizardControl.SelectedWizardPage = null;
            this.wizardControl.Title = null;
            this.wizardControl.WizardPageContainer = this.wizardContainer1;
            this.wizardControl.WizardPages = new WizardControlPage[] {
                this.wizardStartPage,
                this.wizardDeviceSelectionPage};
            this.wizardControl.Cancel += new System.EventHandler(this.wizardControl_Cancel);
            // 
            // gradientPanel1
            // 
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.Controls.Add(this.wizardStartPage);
            this.wizardContainer1.Controls.Add(this.wizardDeviceSelectionPage);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // wizardStartPage
            // 
            resources.ApplyResources(this.wizardStartPage, "wizardStartPage");
            this.wizardStartPage.BackVisible = false;
            this.wizardStartPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardStartPage.CancelOverFinish = false;
            this.wizardStartPage.Controls.Add(this.headerGroupWhatToSync);
            this.wizardStartPage.Controls.Add(this.headerGroupSyncType);
            this.wizardStartPage.Controls.Add(this.headerGroupWarning);
            this.wizardStartPage.FinishEnabled = false;
            this.wizardStartPage.FinishVisible = false;
            this.wizardStartPage.FullPage = true;
            this.wizardStartPage.HelpVisible = false;
            this.wizardStartPage.LayoutName = "Card1";
            this.wizardStartPage.Name = "wizardStartPage";
            this.wizardStartPage.NextEnabled = false;
            this.wizardStartPage.NextPage = this.wizardDeviceSelectionPage;
            this.wizardStartPage.PreviousPage = null;
            this.wizardStartPage.NextClick += new System.EventHandler(this.wizardStartPage_NextClick);
            this.wizardStartPage.FinishClick += new System.EventHandler(this.wizardStartPage_FinishClick);
            this.wizardStartPage.PageLoad += new System.EventHandler(this.wizardStartPage_PageLoad);
            // 
            // headerGroupWhatToSync
            // 
            resources.ApplyResources(this.headerGroupWhatToSync, "headerGroupWhatToSync");
            this.headerGroupWhatToSync.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.headerGroupWhatToSync.HeaderVisibleSecondary = false;
            this.headerGroupWhatToSync.Name = "headerGroupWhatToSync";
            this.headerGroupWhatToSync.Panel.Controls.Add(this.treeViewSyncableDevices);
            this.headerGroupWhatToSync.ValuesPrimary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupWhatToSync.ValuesPrimary.Heading = resources.GetString("headerGroupWhatToSync.ValuesPrimary.Heading");
            this.headerGroupWhatToSync.ValuesPrimary.Image = null;
            this.headerGroupWhatToSync.ValuesSecondary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupWhatToSync.ValuesSecondary.Heading = resources.GetString("headerGroupWhatToSync.ValuesSecondary.Heading");
            // 
            // wizardDeviceSelectionPage
            // 
            resources.ApplyResources(this.wizardDeviceSelectionPage, "wizardDeviceSelectionPage");
            this.wizardDeviceSelectionPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardDeviceSelectionPage.CancelOverFinish = false;
            this.wizardDeviceSelectionPage.Controls.Add(this.panelContents);
            this.wizardDeviceSelectionPage.FinishEnabled = false;
            this.wizardDeviceSelectionPage.FullPage = true;
            this.wizardDeviceSelectionPage.HelpEnabled = false;
            this.wizardDeviceSelectionPage.LayoutName = "Card2";
            this.wizardDeviceSelectionPage.Name = "wizardDeviceSelectionPage";
            this.wizardDeviceSelectionPage.NextEnabled = false;
            this.wizardDeviceSelectionPage.NextPage = null;
            this.wizardDeviceSelectionPage.NextVisible = false;
            this.wizardDeviceSelectionPage.PreviousPage = this.wizardStartPage;
            this.wizardDeviceSelectionPage.FinishClick += new System.EventHandler(this.wizardDeviceSelectionPage_FinishClick);
            this.wizardDeviceSelectionPage.HelpClick += new System.EventHandler(this.wizardDeviceSelectionPage_HelpClick);
            this.wizardDeviceSelectionPage.PageLoad += new System.EventHandler(this.wizardDeviceSelectionPage_PageLoad);
            // 
            // panelContents
            // 
            this.panelContents.Controls.Add(this.headerGroupDeviceSelection);
            this.panelContents.Controls.Add(this.headerGroupWarningAndInfo);
            resources.ApplyResources(this.panelContents, "panelContents");
            this.panelContents.Name = "panelContents";
            // 
            // headerGroupDeviceSelection
            // 
            resources.ApplyResources(this.headerGroupDeviceSelection, "headerGroupDeviceSelection");
            this.headerGroupDeviceSelection.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.headerGroupDeviceSelection.Name = "headerGroupDeviceSelection";
            this.headerGroupDeviceSelection.Panel.Controls.Add(this.treeViewDeviceSelection);
            this.headerGroupDeviceSelection.Panel.Controls.Add(this.pnlCommitOptions);
            this.headerGroupDeviceSelection.ValuesPrimary.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.headerGroupDeviceSelection.ValuesPrimary.Heading = resources.GetString("headerGroupDeviceSelection.ValuesPrimary.Heading");
            this.headerGroupDeviceSelection.ValuesPrimary.Image = global::YourSiteExplorer.Properties.Resources.edit16x16;
            this.headerGroupDeviceSelection.ValuesSecondary.Heading = resources.GetString("headerGroupDeviceSelection.ValuesSecondary.Heading");
            // 
            // treeViewSyncableDevices
            // 
            resources.ApplyResources(this.treeViewSyncableDevices, "treeViewSyncableDevices");
            this.treeViewSyncableDevices.Name = "treeViewSyncableDevices";
            // 
            // treeViewDeviceSelection
            // 
            resources.ApplyResources(this.treeViewDeviceSelection, "treeViewDeviceSelection");
            this.treeViewDeviceSelection.Name = "treeViewDeviceSelection";
            // 
            // pnlCommitOptions
            // 
            this.pnlCommitOptions.Controls.Add(this.lblLastSync);
            this.pnlCommitOptions.Controls.Add(this.chkboxAutoCommit);
            resources.ApplyResources(this.pnlCommitOptions, "pnlCommitOptions");
            this.pnlCommitOptions.Name = "pnlCommitOptions";
            // 
            // lblLastSync
            // 
            resources.ApplyResources(this.lblLastSync, "lblLastSync");
            this.lblLastSync.Name = "lblLastSync";
            this.lblLastSync.Values.Text = resources.GetString("lblLastSync.Values.Text");
            // 
            // chkboxAutoCommit
            // 
            resources.ApplyResources(this.chkboxAutoCommit, "chkboxAutoCommit");
            this.chkboxAutoCommit.Name = "chkboxAutoCommit";
            this.chkboxAutoCommit.Values.Text = resources.GetString("chkboxAutoCommit.Values.Text");
            // 
            // SyncWizardDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ColorScheme =  Office2007Theme.Blue;
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SyncWizardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.headerGroupWarning.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWarning)).EndInit();
            this.headerGroupWarningAndInfo.Panel.ResumeLayout(false);
            this.headerGroupWarningAndInfo.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWarningAndInfo)).EndInit();
            this.flowLayoutPanelInfo.ResumeLayout(false);
            this.flowLayoutPanelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFullSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPBXSettingsSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardStartPage)).EndInit();
            this.wizardStartPage.ResumeLayout(false);
            this.wizardStartPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupWhatToSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardDeviceSelectionPage)).EndInit();
            this.wizardDeviceSelectionPage.ResumeLayout(false);
            this.panelContents.ResumeLayout(false);
            this.panelContents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.headerGroupDeviceSelection)).EndInit();
            this.pnlCommitOptions.ResumeLayout(false);
            this.pnlCommitOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardControl wizardControl;
        private GradientPanel gradientPanel1;
        private WizardContainer wizardContainer1;
        private WizardControlPage wizardStartPage;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupSyncType;
        private System.Windows.Forms.Label lblSyncPBXOptionsDescription;
        private RadioButtonAdv rbFullSync;
        private RadioButtonAdv rbPBXSettingsSync;
        private System.Windows.Forms.Label lblSyncDevicesDescription;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupWhatToSync;
        private WizardControlPage wizardDeviceSelectionPage;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupDeviceSelection;
        private System.Windows.Forms.Panel panelContents;
        private YourSiteExplorer.Controls.PBXConfigSyncTree treeViewSyncableDevices;
        private YourSiteExplorer.Controls.PBXConfigSyncTree treeViewDeviceSelection;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupWarningAndInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlCommitOptions;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkboxAutoCommit;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupWarning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblLastSync;
    }
}
