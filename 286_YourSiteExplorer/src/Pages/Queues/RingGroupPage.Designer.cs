namespace YourSiteExplorer.Pages.Queues
{
    partial class RingGroupPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RingGroupPage));
            this.mRingGroupOptionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mRingGroupOptionsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblCascadeRingTimer = new System.Windows.Forms.Label();
            this.cboRingAlgorithm = new System.Windows.Forms.ComboBox();
            this.lblCallQueuedTimer = new System.Windows.Forms.Label();
            this.txtCallRingingTimer = new System.Windows.Forms.Label();
            this.lblRingAlgorithm = new System.Windows.Forms.Label();
            this.mCallRingingTimerTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.txtCallCoverageServiceNumber = new System.Windows.Forms.Label();
            this.mCallQueuedTimerTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mCascadeRingTimerTimeControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.tbOverflowPoint = new System.Windows.Forms.TextBox();
            this.lblOverflowPoint = new System.Windows.Forms.Label();
            this.lblCOS = new System.Windows.Forms.Label();
            this.cboCOS = new System.Windows.Forms.ComboBox();
            this.mCallCoverageServiceNumberUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mRingGroupOptionsTab.SuspendLayout();
            this.mRingGroupOptionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCallCoverageServiceNumberUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // mQueueSpectrumTab
            // 
            resources.ApplyResources(this.mQueueSpectrumTab, "mQueueSpectrumTab");
            // 
            // mTopControlsContainerPanel
            // 
            resources.ApplyResources(this.mTopControlsContainerPanel, "mTopControlsContainerPanel");
            // 
            // tabControlAdv
            //
            this.tabControlAdv.Controls.Add(this.mRingGroupOptionsTab);
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRingGroupOptionsTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mGeneralTab, 0);
            // 
            // mGeneralTab
            // 
            resources.ApplyResources(this.mGeneralTab, "mGeneralTab");
            // 
            // mRoutingTabPage
            // 
            resources.ApplyResources(this.mRoutingTabPage, "mRoutingTabPage");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridMembers.Font")));
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.ImeMode")));
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridMembers.RightToLeft")));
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
            // dualGridMembershipControl.GridNonMembers
            // 
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
            this.dualGridMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Font")));
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridNonMembers.RightToLeft")));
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
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // mAgentWorkflowTab
            // 
            resources.ApplyResources(this.mAgentWorkflowTab, "mAgentWorkflowTab");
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
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            //
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // mRingGroupOptionsTab
            // 
            this.mRingGroupOptionsTab.BackColor = System.Drawing.Color.Transparent; 
            this.mRingGroupOptionsTab.Controls.Add(this.mRingGroupOptionsPanel);
            this.mRingGroupOptionsTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mRingGroupOptionsTab, "mRingGroupOptionsTab");
            this.mRingGroupOptionsTab.Image = null;
            this.mRingGroupOptionsTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mRingGroupOptionsTab.Name = "mRingGroupOptionsTab";
            this.mRingGroupOptionsTab.ShowCloseButton = true;
            this.mRingGroupOptionsTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mRingGroupOptionsTab.ThemesEnabled = true;
            // 
            // mRingGroupOptionsPanel
            // 
            resources.ApplyResources(this.mRingGroupOptionsPanel, "mRingGroupOptionsPanel");
            this.mRingGroupOptionsPanel.Controls.Add(this.lblCascadeRingTimer, 0, 2);
            this.mRingGroupOptionsPanel.Controls.Add(this.cboRingAlgorithm, 1, 0);
            this.mRingGroupOptionsPanel.Controls.Add(this.lblCallQueuedTimer, 0, 3);
            this.mRingGroupOptionsPanel.Controls.Add(this.txtCallRingingTimer, 0, 4);
            this.mRingGroupOptionsPanel.Controls.Add(this.lblRingAlgorithm, 0, 0);
            this.mRingGroupOptionsPanel.Controls.Add(this.mCallRingingTimerTimeControl, 1, 4);
            this.mRingGroupOptionsPanel.Controls.Add(this.txtCallCoverageServiceNumber, 0, 5);
            this.mRingGroupOptionsPanel.Controls.Add(this.mCallQueuedTimerTimeControl, 1, 3);
            this.mRingGroupOptionsPanel.Controls.Add(this.mCascadeRingTimerTimeControl, 1, 2);
            this.mRingGroupOptionsPanel.Controls.Add(this.tbOverflowPoint, 1, 6);
            this.mRingGroupOptionsPanel.Controls.Add(this.lblOverflowPoint, 0, 6);
            this.mRingGroupOptionsPanel.Controls.Add(this.lblCOS, 0, 1);
            this.mRingGroupOptionsPanel.Controls.Add(this.cboCOS, 1, 1);
            this.mRingGroupOptionsPanel.Controls.Add(this.mCallCoverageServiceNumberUpDown, 1, 5);
            this.mRingGroupOptionsPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRingGroupOptionsPanel.Name = "mRingGroupOptionsPanel";
            // 
            // lblCascadeRingTimer
            // 
            resources.ApplyResources(this.lblCascadeRingTimer, "lblCascadeRingTimer");
            this.lblCascadeRingTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCascadeRingTimer.Name = "lblCascadeRingTimer";
            // 
            // cboRingAlgorithm
            //
            this.cboRingAlgorithm.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cboRingAlgorithm, "cboRingAlgorithm");
            this.cboRingAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRingAlgorithm.FormattingEnabled = true;
            this.cboRingAlgorithm.Name = "cboRingAlgorithm";
            // 
            // lblCallQueuedTimer
            // 
            resources.ApplyResources(this.lblCallQueuedTimer, "lblCallQueuedTimer");
            this.lblCallQueuedTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCallQueuedTimer.Name = "lblCallQueuedTimer";
            // 
            // txtCallRingingTimer
            // 
            resources.ApplyResources(this.txtCallRingingTimer, "txtCallRingingTimer");
            this.txtCallRingingTimer.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtCallRingingTimer.Name = "txtCallRingingTimer";
            // 
            // lblRingAlgorithm
            // 
            resources.ApplyResources(this.lblRingAlgorithm, "lblRingAlgorithm");
            this.lblRingAlgorithm.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRingAlgorithm.Name = "lblRingAlgorithm";
            // 
            // mCallRingingTimerTimeControl
            // 
            this.mCallRingingTimerTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mCallRingingTimerTimeControl.BackColor = System.Drawing.Color.White;
            this.mCallRingingTimerTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCallRingingTimerTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCallRingingTimerTimeControl.DefaultSelection = 1;
            this.mCallRingingTimerTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mCallRingingTimerTimeControl, "mCallRingingTimerTimeControl");
            this.mCallRingingTimerTimeControl.MaximumValue = System.TimeSpan.Parse("00:05:00");
            this.mCallRingingTimerTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:05");
            this.mCallRingingTimerTimeControl.Name = "mCallRingingTimerTimeControl";
            this.mCallRingingTimerTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.mCallRingingTimerTimeControl.Tag = "CallRingingTimer";
            this.mCallRingingTimerTimeControl.Value = System.TimeSpan.Parse("00:00:20");
            // 
            // txtCallCoverageServiceNumber
            // 
            resources.ApplyResources(this.txtCallCoverageServiceNumber, "txtCallCoverageServiceNumber");
            this.txtCallCoverageServiceNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtCallCoverageServiceNumber.Name = "txtCallCoverageServiceNumber";
            // 
            // mCallQueuedTimerTimeControl
            // 
            this.mCallQueuedTimerTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mCallQueuedTimerTimeControl.BackColor = System.Drawing.Color.White;
            this.mCallQueuedTimerTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCallQueuedTimerTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCallQueuedTimerTimeControl.DefaultSelection = 2;
            this.mCallQueuedTimerTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mCallQueuedTimerTimeControl, "mCallQueuedTimerTimeControl");
            this.mCallQueuedTimerTimeControl.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mCallQueuedTimerTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:05");
            this.mCallQueuedTimerTimeControl.Name = "mCallQueuedTimerTimeControl";
            this.mCallQueuedTimerTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mCallQueuedTimerTimeControl.Tag = "CallQueuedTimer";
            this.mCallQueuedTimerTimeControl.Value = System.TimeSpan.Parse("00:00:20");
            // 
            // mCascadeRingTimerTimeControl
            // 
            this.mCascadeRingTimerTimeControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mCascadeRingTimerTimeControl.BackColor = System.Drawing.Color.White;
            this.mCascadeRingTimerTimeControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCascadeRingTimerTimeControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mCascadeRingTimerTimeControl.DefaultSelection = 1;
            this.mCascadeRingTimerTimeControl.DisplaySeconds = true;
            resources.ApplyResources(this.mCascadeRingTimerTimeControl, "mCascadeRingTimerTimeControl");
            this.mCascadeRingTimerTimeControl.MinimumValue = System.TimeSpan.Parse("00:00:05");
            this.mCascadeRingTimerTimeControl.Name = "mCascadeRingTimerTimeControl";
            this.mCascadeRingTimerTimeControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.mCascadeRingTimerTimeControl.Tag = "CascadeRingTimer";
            this.mCascadeRingTimerTimeControl.Value = System.TimeSpan.Parse("00:00:20");
            // 
            // tbOverflowPoint
            // 
            this.tbOverflowPoint.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.tbOverflowPoint, "tbOverflowPoint");
            this.tbOverflowPoint.Name = "tbOverflowPoint";
            // 
            // lblOverflowPoint
            // 
            resources.ApplyResources(this.lblOverflowPoint, "lblOverflowPoint");
            this.lblOverflowPoint.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOverflowPoint.Name = "lblOverflowPoint";
            // 
            // lblCOS
            // 
            resources.ApplyResources(this.lblCOS, "lblCOS");
            this.lblCOS.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCOS.Name = "lblCOS";
            // 
            // cboCOS
            // 
            this.cboCOS.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cboCOS, "cboCOS");
            this.cboCOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOS.FormattingEnabled = true;
            this.cboCOS.Name = "cboCOS";
            // 
            // mCallCoverageServiceNumberUpDown
            // 
            this.mCallCoverageServiceNumberUpDown.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mCallCoverageServiceNumberUpDown.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mCallCoverageServiceNumberUpDown, "mCallCoverageServiceNumberUpDown");
            this.mCallCoverageServiceNumberUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.mCallCoverageServiceNumberUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mCallCoverageServiceNumberUpDown.Name = "mCallCoverageServiceNumberUpDown";
            this.mCallCoverageServiceNumberUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RingGroupPage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            this.mGeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mRingGroupOptionsTab.ResumeLayout(false);
            this.mRingGroupOptionsTab.PerformLayout();
            this.mRingGroupOptionsPanel.ResumeLayout(false);
            this.mRingGroupOptionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCallCoverageServiceNumberUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mRingGroupOptionsTab;
        private System.Windows.Forms.ComboBox cboRingAlgorithm;
        private System.Windows.Forms.Label lblCOS;
        private System.Windows.Forms.Label lblOverflowPoint;
        private System.Windows.Forms.Label lblCallQueuedTimer;
        private System.Windows.Forms.Label lblCascadeRingTimer;
        private System.Windows.Forms.Label lblRingAlgorithm;
        private System.Windows.Forms.ComboBox cboCOS;
        private System.Windows.Forms.TextBox tbOverflowPoint;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mCallQueuedTimerTimeControl;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mCascadeRingTimerTimeControl;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mCallRingingTimerTimeControl;
        private System.Windows.Forms.Label txtCallRingingTimer;
        private System.Windows.Forms.Label txtCallCoverageServiceNumber;
        private System.Windows.Forms.TableLayoutPanel mRingGroupOptionsPanel;
        private System.Windows.Forms.NumericUpDown mCallCoverageServiceNumberUpDown;
    }
}
