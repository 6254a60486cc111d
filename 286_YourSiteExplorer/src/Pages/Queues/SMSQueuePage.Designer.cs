namespace YourSiteExplorer.Pages.Queues
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using jaltaRen.CustomControls.CellModel;
    using YourSiteExplorer.Properties;
    using ComponentFactory.Krypton.Toolkit;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Grouping;

    partial class SMSQueuePage
    {
        private IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mSMSOptionsTabPage;
        private TimeSpanEditControl mRequeueTimeout;
        private Label mNumberSMSSessionsLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private Label mRequeueTimeoutLabel;
        private ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SMSQueuePage));
            mSMSOptionsTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mRequeueTimeout = new TimeSpanEditControl();
            mNumberSMSSessionsLabel = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            mRequeueTimeoutLabel = new Label();
            toolTip1 = new ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            mSMSOptionsTabPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // mQueueSpectrumTab
            // 
            resources.ApplyResources(this.mQueueSpectrumTab, "mQueueSpectrumTab");
            resources.ApplyResources(this.mTopControlsContainerPanel, "mTopControlsContainerPanel");
            // 
            // tabControlAdv
            // 
            tabControlAdv.Controls.Add(this.mSMSOptionsTabPage);
            resources.ApplyResources(tabControlAdv, "tabControlAdv");
            tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
            tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
            tabControlAdv.Controls.SetChildIndex(this.mGeneralTab, 0);
            tabControlAdv.Controls.SetChildIndex(this.mSMSOptionsTabPage, 0);
            // 
            // mGeneralTab
            // 
            resources.ApplyResources(mGeneralTab, "mGeneralTab");
            // 
            // mRoutingTabPage
            // 
            resources.ApplyResources(this.mRoutingTabPage, "mRoutingTabPage");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(tabPageMembership, "tabPageMembership");
            // 
            // dualGridMembershipControl.GridMembers
            // 
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
            this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
            this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
            this.dualGridMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dualGridMembershipControl.GridMembers.Cursor = Cursors.Default;
            this.dualGridMembershipControl.GridMembers.Dock = ((DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridMembers.Font")));
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridMembers.ImeMode = ((ImeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.ImeMode")));
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.MinimumSize = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.MinimumSize")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.RightToLeft = ((RightToLeft)(resources.GetObject("dualGridMembershipControl.GridMembers.RightToLeft")));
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
            this.dualGridMembershipControl.GridNonMembers.Cursor = Cursors.Default;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Font")));
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
            this.dualGridMembershipControl.GridNonMembers.ImeMode = ((ImeMode)(resources.GetObject("dualGridMembershipControl.GridNonMembers.ImeMode")));
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.RightToLeft = ((RightToLeft)(resources.GetObject("dualGridMembershipControl.GridNonMembers.RightToLeft")));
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
            resources.ApplyResources(dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // mAgentWorkflowTab
            // 
            resources.ApplyResources(this.mAgentWorkflowTab, "mAgentWorkflowTab");
            // 
            // mSyncIncompleteTimer
            // 
            mSyncIncompleteTimer.Enabled = false;
            // 
            // mUpdateInformationBarTimer
            // 
            mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.Cursor = Cursors.Default;
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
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
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // mSMSOptionsTabPage
            // 
            mSMSOptionsTabPage.Controls.Add(this.tableLayoutPanel1);
            mSMSOptionsTabPage.Controls.Add(mNumberSMSSessionsLabel);
            mSMSOptionsTabPage.Cursor = Cursors.Default;
            resources.ApplyResources(mSMSOptionsTabPage, "mSMSOptionsTabPage");
            mSMSOptionsTabPage.Image = null;
            mSMSOptionsTabPage.ImageSize = new System.Drawing.Size(16, 16);
            mSMSOptionsTabPage.Name = "mSMSOptionsTabPage";
            mSMSOptionsTabPage.ShowCloseButton = true;
            mSMSOptionsTabPage.TabBackColor = System.Drawing.Color.Transparent;
            mSMSOptionsTabPage.ThemesEnabled = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(mRequeueTimeoutLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(mRequeueTimeout, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mRequeueTimeoutLabel
            // 
            resources.ApplyResources(mRequeueTimeoutLabel, "mRequeueTimeoutLabel");
            mRequeueTimeoutLabel.Name = "mRequeueTimeoutLabel";
            toolTip1.SetToolTip(mRequeueTimeoutLabel, resources.GetString("mRequeueTimeoutLabel.ToolTip"));
            // 
            // mRequeueTimeout
            // 
            mRequeueTimeout.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            mRequeueTimeout.BackColor = System.Drawing.Color.White;
            mRequeueTimeout.BorderColor = System.Drawing.Color.SteelBlue;
            mRequeueTimeout.Cursor = Cursors.Default;
            resources.ApplyResources(mRequeueTimeout, "mRequeueTimeout");
            mRequeueTimeout.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            mRequeueTimeout.MinimumValue = System.TimeSpan.Parse("00:00:00");
            mRequeueTimeout.Name = "mRequeueTimeout";
            mRequeueTimeout.SelectedSlot = SelectedSlot.SecondAndMinute;
            mRequeueTimeout.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mNumberSMSSessionsLabel
            // 
            mNumberSMSSessionsLabel.Cursor = Cursors.Default;
            resources.ApplyResources(mNumberSMSSessionsLabel, "mNumberSMSSessionsLabel");
            mNumberSMSSessionsLabel.Name = "mNumberSMSSessionsLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "SMSQueuePage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            mSMSOptionsTabPage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
