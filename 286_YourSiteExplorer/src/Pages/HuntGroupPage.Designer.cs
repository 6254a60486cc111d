using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.Utils;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    partial class HuntGroupPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HuntGroupPage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.lblHuntGroupType = new System.Windows.Forms.Label();
            this.cmbHuntGroupType = new System.Windows.Forms.ComboBox();
            this.lblCallFlow = new System.Windows.Forms.Label();
            this.lblPortState = new System.Windows.Forms.Label();
            this.cboPortState = new System.Windows.Forms.ComboBox();
            this.ucCallflow = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblDialable = new System.Windows.Forms.Label();
            this.txtDialable = new System.Windows.Forms.TextBox();
            this.cmbHuntGroupMode = new System.Windows.Forms.ComboBox();
            this.lblHuntGroupMode = new System.Windows.Forms.Label();
            this.mCosComboBox = new System.Windows.Forms.ComboBox();
            this.mCosLabel = new System.Windows.Forms.Label();
            this.ucMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucFailoverMediaServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblFailOver = new System.Windows.Forms.Label();
            this.lblMediaServer = new System.Windows.Forms.Label();
            this.tabPageOptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.grpBoxVWM = new System.Windows.Forms.GroupBox();
            this.tlpVWMSettings = new System.Windows.Forms.TableLayoutPanel();
            this.numPriority = new System.Windows.Forms.NumericUpDown();
            this.lblPriority = new System.Windows.Forms.Label();
            this.mPhaseTimerRingPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mPhaseTimerRingLabel = new System.Windows.Forms.Label();
            this.tlpMainProperties = new System.Windows.Forms.TableLayoutPanel();
            this.mRealTimeMonitoringDisabledCheckBox = new System.Windows.Forms.CheckBox();
            this.mDisableRealTimeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            this.grpBoxVWM.SuspendLayout();
            this.tlpVWMSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPriority)).BeginInit();
            this.tlpMainProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageOptions);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageOptions, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonVisible = true;
            // 
            // 
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            // 
            // 
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterLeft;
            this.kryptonHeader.StateCommon.Content.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.FixItVisible = true;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tlpMainProperties);
            this.panelContentContainer.Controls.SetChildIndex(this.tlpMainProperties, 0);
            this.panelContentContainer.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // lblHuntGroupType
            // 
            resources.ApplyResources(this.lblHuntGroupType, "lblHuntGroupType");
            this.lblHuntGroupType.Name = "lblHuntGroupType";
            // 
            // cmbHuntGroupType
            // 
            resources.ApplyResources(this.cmbHuntGroupType, "cmbHuntGroupType");
            this.cmbHuntGroupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHuntGroupType.FormattingEnabled = true;
            this.cmbHuntGroupType.Name = "cmbHuntGroupType";
            // 
            // lblCallFlow
            // 
            resources.ApplyResources(this.lblCallFlow, "lblCallFlow");
            this.lblCallFlow.Name = "lblCallFlow";
            // 
            // lblPortState
            // 
            resources.ApplyResources(this.lblPortState, "lblPortState");
            this.lblPortState.Name = "lblPortState";
            // 
            // cboPortState
            // 
            resources.ApplyResources(this.cboPortState, "cboPortState");
            this.cboPortState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortState.FormattingEnabled = true;
            this.cboPortState.Name = "cboPortState";
            // 
            // ucCallflow
            // 
            resources.ApplyResources(this.ucCallflow, "ucCallflow");
            this.ucCallflow.CustomHandlingOfClear = false;
            this.ucCallflow.Name = "ucCallflow";
            this.ucCallflow.ShowClearButton = false;
            this.ucCallflow.ShowClearButtonOnDisabled = false;
            this.ucCallflow.ShowLaunchButton = false;
            this.ucCallflow.ShowLaunchButtonOnDisabled = false;
            this.ucCallflow.LaunchSelectionDialog += new System.EventHandler(this.ucCallflow_LaunchSelectionDialog);
            // 
            // lblDialable
            // 
            resources.ApplyResources(this.lblDialable, "lblDialable");
            this.lblDialable.Name = "lblDialable";
            // 
            // txtDialable
            // 
            resources.ApplyResources(this.txtDialable, "txtDialable");
            this.txtDialable.Name = "txtDialable";
            // 
            // cmbHuntGroupMode
            // 
            resources.ApplyResources(this.cmbHuntGroupMode, "cmbHuntGroupMode");
            this.cmbHuntGroupMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHuntGroupMode.FormattingEnabled = true;
            this.cmbHuntGroupMode.Name = "cmbHuntGroupMode";
            // 
            // lblHuntGroupMode
            // 
            resources.ApplyResources(this.lblHuntGroupMode, "lblHuntGroupMode");
            this.lblHuntGroupMode.Name = "lblHuntGroupMode";
            // 
            // mCosComboBox
            // 
            resources.ApplyResources(this.mCosComboBox, "mCosComboBox");
            this.mCosComboBox.DisplayMember = "Name";
            this.mCosComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCosComboBox.FormattingEnabled = true;
            this.mCosComboBox.Name = "mCosComboBox";
            this.mCosComboBox.ValueMember = "ID";
            // 
            // mCosLabel
            // 
            resources.ApplyResources(this.mCosLabel, "mCosLabel");
            this.mCosLabel.Name = "mCosLabel";
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(this.ucMediaServer, "ucMediaServer");
            this.ucMediaServer.CustomHandlingOfClear = false;
            this.ucMediaServer.Name = "ucMediaServer";
            this.ucMediaServer.ShowClearButtonOnDisabled = false;
            this.ucMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucMediaServer_LaunchSelectionDialog);
            // 
            // ucFailoverMediaServer
            // 
            resources.ApplyResources(this.ucFailoverMediaServer, "ucFailoverMediaServer");
            this.ucFailoverMediaServer.CustomHandlingOfClear = false;
            this.ucFailoverMediaServer.Name = "ucFailoverMediaServer";
            this.ucFailoverMediaServer.ShowClearButtonOnDisabled = false;
            this.ucFailoverMediaServer.ShowLaunchButtonOnDisabled = false;
            this.ucFailoverMediaServer.LaunchSelectionDialog += new System.EventHandler(this.ucFailoverMediaServer_LaunchSelectionDialog);
            // 
            // lblFailOver
            // 
            resources.ApplyResources(this.lblFailOver, "lblFailOver");
            this.lblFailOver.Name = "lblFailOver";
            // 
            // lblMediaServer
            // 
            resources.ApplyResources(this.lblMediaServer, "lblMediaServer");
            this.lblMediaServer.Name = "lblMediaServer";
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.grpBoxVWM);
            this.tabPageOptions.Image = null;
            this.tabPageOptions.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageOptions, "tabPageOptions");
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.ShowCloseButton = true;
            this.tabPageOptions.ThemesEnabled = true;
            // 
            // grpBoxVWM
            // 
            this.grpBoxVWM.Controls.Add(this.tlpVWMSettings);
            resources.ApplyResources(this.grpBoxVWM, "grpBoxVWM");
            this.grpBoxVWM.Name = "grpBoxVWM";
            this.grpBoxVWM.TabStop = false;
            // 
            // tlpVWMSettings
            // 
            resources.ApplyResources(this.tlpVWMSettings, "tlpVWMSettings");
            this.tlpVWMSettings.Controls.Add(this.cboPortState, 1, 1);
            this.tlpVWMSettings.Controls.Add(this.ucCallflow, 1, 0);
            this.tlpVWMSettings.Controls.Add(this.lblPortState, 0, 1);
            this.tlpVWMSettings.Controls.Add(this.lblCallFlow, 0, 0);
            this.tlpVWMSettings.Name = "tlpVWMSettings";
            // 
            // numPriority
            // 
            resources.ApplyResources(this.numPriority, "numPriority");
            this.numPriority.ForeColor = System.Drawing.SystemColors.WindowText;
            this.numPriority.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numPriority.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPriority.Name = "numPriority";
            this.numPriority.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            // 
            // lblPriority
            // 
            resources.ApplyResources(this.lblPriority, "lblPriority");
            this.lblPriority.Name = "lblPriority";
            // 
            // mPhaseTimerRingPicker
            // 
            resources.ApplyResources(this.mPhaseTimerRingPicker, "mPhaseTimerRingPicker");
            this.mPhaseTimerRingPicker.BackColor = System.Drawing.Color.White;
            this.mPhaseTimerRingPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mPhaseTimerRingPicker.ChangeSecondsManually = true;
            this.mPhaseTimerRingPicker.DisplaySeconds = true;
            this.mPhaseTimerRingPicker.MaximumValue = System.TimeSpan.Parse("00:01:39");
            this.mPhaseTimerRingPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mPhaseTimerRingPicker.Name = "mPhaseTimerRingPicker";
            this.mPhaseTimerRingPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Second;
            this.mPhaseTimerRingPicker.Tag = "ShortTalk";
            this.mPhaseTimerRingPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mPhaseTimerRingLabel
            // 
            resources.ApplyResources(this.mPhaseTimerRingLabel, "mPhaseTimerRingLabel");
            this.mPhaseTimerRingLabel.Name = "mPhaseTimerRingLabel";
            // 
            // tlpMainProperties
            // 
            resources.ApplyResources(this.tlpMainProperties, "tlpMainProperties");
            this.tlpMainProperties.Controls.Add(this.mRealTimeMonitoringDisabledCheckBox, 0, 5);
            this.tlpMainProperties.Controls.Add(this.labelName, 0, 0);
            this.tlpMainProperties.Controls.Add(this.numPriority, 3, 2);
            this.tlpMainProperties.Controls.Add(this.lblDialable, 0, 1);
            this.tlpMainProperties.Controls.Add(this.cmbHuntGroupMode, 3, 1);
            this.tlpMainProperties.Controls.Add(this.lblMediaServer, 0, 2);
            this.tlpMainProperties.Controls.Add(this.cmbHuntGroupType, 3, 0);
            this.tlpMainProperties.Controls.Add(this.lblPriority, 2, 2);
            this.tlpMainProperties.Controls.Add(this.mCosLabel, 0, 3);
            this.tlpMainProperties.Controls.Add(this.textBoxName, 1, 0);
            this.tlpMainProperties.Controls.Add(this.lblHuntGroupMode, 2, 1);
            this.tlpMainProperties.Controls.Add(this.txtDialable, 1, 1);
            this.tlpMainProperties.Controls.Add(this.ucMediaServer, 1, 2);
            this.tlpMainProperties.Controls.Add(this.lblHuntGroupType, 2, 0);
            this.tlpMainProperties.Controls.Add(this.mCosComboBox, 1, 3);
            this.tlpMainProperties.Controls.Add(this.mPhaseTimerRingPicker, 1, 4);
            this.tlpMainProperties.Controls.Add(this.lblFailOver, 2, 3);
            this.tlpMainProperties.Controls.Add(this.mPhaseTimerRingLabel, 0, 4);
            this.tlpMainProperties.Controls.Add(this.ucFailoverMediaServer, 3, 3);
            this.tlpMainProperties.Controls.Add(this.mDisableRealTimeLabel, 0, 5);
            this.tlpMainProperties.Name = "tlpMainProperties";
            // 
            // mRealTimeMonitoringDisabledCheckBox
            // 
            resources.ApplyResources(this.mRealTimeMonitoringDisabledCheckBox, "mRealTimeMonitoringDisabledCheckBox");
            this.mRealTimeMonitoringDisabledCheckBox.Name = "mRealTimeMonitoringDisabledCheckBox";
            this.mRealTimeMonitoringDisabledCheckBox.Tag = "";
            this.mRealTimeMonitoringDisabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // mDisableRealTimeLabel
            // 
            resources.ApplyResources(this.mDisableRealTimeLabel, "mDisableRealTimeLabel");
            this.mDisableRealTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDisableRealTimeLabel.Name = "mDisableRealTimeLabel";
            // 
            // HuntGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HuntGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tabPageOptions.ResumeLayout(false);
            this.grpBoxVWM.ResumeLayout(false);
            this.tlpVWMSettings.ResumeLayout(false);
            this.tlpVWMSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPriority)).EndInit();
            this.tlpMainProperties.ResumeLayout(false);
            this.tlpMainProperties.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label lblHuntGroupType;
        private System.Windows.Forms.ComboBox cmbHuntGroupType;
        private System.Windows.Forms.Label lblCallFlow;
        private System.Windows.Forms.Label lblPortState;
        private System.Windows.Forms.ComboBox cboPortState;
        private YourSiteExplorer.Controls.EntityCollectionControl ucCallflow;
        private System.Windows.Forms.ComboBox cmbHuntGroupMode;
        private System.Windows.Forms.Label lblHuntGroupMode;
        private System.Windows.Forms.Label lblDialable;
        private System.Windows.Forms.TextBox txtDialable;
        private System.Windows.Forms.ComboBox mCosComboBox;
        private System.Windows.Forms.Label mCosLabel;
        private YourSiteExplorer.Controls.EntityCollectionControl ucMediaServer;
        private YourSiteExplorer.Controls.EntityCollectionControl ucFailoverMediaServer;
        private System.Windows.Forms.Label lblFailOver;
        private System.Windows.Forms.Label lblMediaServer;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageOptions;
        private System.Windows.Forms.GroupBox grpBoxVWM;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.NumericUpDown numPriority;
        private TimeSpanEditControl mPhaseTimerRingPicker;
        private System.Windows.Forms.Label mPhaseTimerRingLabel;
        private System.Windows.Forms.TableLayoutPanel tlpMainProperties;
        private System.Windows.Forms.TableLayoutPanel tlpVWMSettings;
        private System.Windows.Forms.Label mDisableRealTimeLabel;
        private System.Windows.Forms.CheckBox mRealTimeMonitoringDisabledCheckBox;
    }
}
