/*
 * Designer half of the page: it adds a media workflow tab and a voice options tab to the tab
 * control inherited from the base page. The media workflow tab holds an element host and the
 * music-on-hold row. The voice options tab holds the two abandon-callback pickers with their
 * labels. Layout values come from the page's resources, and the picker events are wired to
 * handlers in the other half.
 */
namespace YourSiteExplorer.Pages.Queues
{
    partial class SIPQueuePage
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Free the required managed and unmanaged resources.
        /// </summary>
        /// <param name="disposing">true to specify that managed resources should also be freed, otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Only disposes the component container when called with disposing true and the
            // container exists; base disposal always follows.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.  Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YourSiteExplorer.Pages.Queues.SIPQueuePage));
            this.mMediaWorkflowTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mMediaWorkflowHost = new System.Windows.Forms.Integration.ElementHost();
            this.mMediaWorkflowLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucMusicOnHold = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mMustOnHoldLabel = new System.Windows.Forms.Label();
            this.mVoiceOptionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mAbandonCallbackWorkflowPicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mAbandonCallbackQueuePicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mAbandonCallbackSubroutineLabel = new System.Windows.Forms.Label();
            this.mAbandonCallbackQueueLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mMediaWorkflowTab.SuspendLayout();
            this.mMediaWorkflowLayoutPanel.SuspendLayout();
            this.mVoiceOptionsTab.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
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
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.mMediaWorkflowTab);
            this.tabControlAdv.Controls.Add(this.mVoiceOptionsTab);
            this.tabControlAdv.Controls.SetChildIndex(this.mVoiceOptionsTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mMediaWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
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
            this.dualGridMembershipControl.GridMembers.MinimumSize = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.MinimumSize")));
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
            // 
            // mAgentWorkflowTab
            // 
            resources.ApplyResources(this.mAgentWorkflowTab, "mAgentWorkflowTab");
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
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
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.informationBarControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            this.panelBaseHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // mMediaWorkflowTab
            // 
            this.mMediaWorkflowTab.Controls.Add(this.mMediaWorkflowHost);
            this.mMediaWorkflowTab.Controls.Add(this.mMediaWorkflowLayoutPanel);
            this.mMediaWorkflowTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mMediaWorkflowTab, "mMediaWorkflowTab");
            this.mMediaWorkflowTab.Image = null;
            this.mMediaWorkflowTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mMediaWorkflowTab.Name = "mMediaWorkflowTab";
            this.mMediaWorkflowTab.ShowCloseButton = true;
            this.mMediaWorkflowTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mMediaWorkflowTab.ThemesEnabled = true;
            // 
            // mMediaWorkflowHost
            // 
            this.mMediaWorkflowHost.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mMediaWorkflowHost, "mMediaWorkflowHost");
            this.mMediaWorkflowHost.Name = "mMediaWorkflowHost";
            this.mMediaWorkflowHost.Child = null;
            // 
            // mMediaWorkflowLayoutPanel
            // 
            resources.ApplyResources(this.mMediaWorkflowLayoutPanel, "mMediaWorkflowLayoutPanel");
            this.mMediaWorkflowLayoutPanel.Controls.Add(this.ucMusicOnHold, 1, 0);
            this.mMediaWorkflowLayoutPanel.Controls.Add(this.mMustOnHoldLabel, 0, 0);
            this.mMediaWorkflowLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMediaWorkflowLayoutPanel.Name = "mMediaWorkflowLayoutPanel";
            // 
            // ucMusicOnHold
            // 
            this.ucMusicOnHold.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucMusicOnHold, "ucMusicOnHold");
            this.ucMusicOnHold.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucMusicOnHold.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucMusicOnHold.CustomHandlingOfClear = false;
            this.ucMusicOnHold.Name = "ucMusicOnHold";
            this.ucMusicOnHold.ShowClearButton = false;
            this.ucMusicOnHold.ShowClearButtonOnDisabled = false;
            this.ucMusicOnHold.ShowLaunchButton = false;
            this.ucMusicOnHold.ShowLaunchButtonOnDisabled = false;
            this.ucMusicOnHold.LaunchSelectionDialog += new System.EventHandler(this.OnMusicOnHoldLaunchSelectionDialog);
            this.ucMusicOnHold.ClearButtonClicked += new System.EventHandler(this.OnMusicOnHoldClearButtonClicked);
            // 
            // mMustOnHoldLabel
            // 
            resources.ApplyResources(this.mMustOnHoldLabel, "mMustOnHoldLabel");
            this.mMustOnHoldLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMustOnHoldLabel.Name = "mMustOnHoldLabel";
            // 
            // mVoiceOptionsTab
            // 
            this.mVoiceOptionsTab.BackColor = System.Drawing.Color.Transparent;
            this.mVoiceOptionsTab.Controls.Add(this.tableLayoutPanel1);
            this.mVoiceOptionsTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mVoiceOptionsTab, "mVoiceOptionsTab");
            this.mVoiceOptionsTab.Image = null;
            this.mVoiceOptionsTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mVoiceOptionsTab.Name = "mVoiceOptionsTab";
            this.mVoiceOptionsTab.ShowCloseButton = true;
            this.mVoiceOptionsTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mVoiceOptionsTab.ThemesEnabled = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mAbandonCallbackWorkflowPicker, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mAbandonCallbackQueuePicker, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mAbandonCallbackSubroutineLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mAbandonCallbackQueueLabel, 0, 0);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mAbandonCallbackWorkflowPicker
            // 
            this.mAbandonCallbackWorkflowPicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mAbandonCallbackWorkflowPicker, "mAbandonCallbackWorkflowPicker");
            this.mAbandonCallbackWorkflowPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAbandonCallbackWorkflowPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAbandonCallbackWorkflowPicker.CustomHandlingOfClear = false;
            this.mAbandonCallbackWorkflowPicker.Name = "mAbandonCallbackWorkflowPicker";
            this.mAbandonCallbackWorkflowPicker.ShowClearButton = false;
            this.mAbandonCallbackWorkflowPicker.ShowClearButtonOnDisabled = false;
            this.mAbandonCallbackWorkflowPicker.ShowLaunchButton = false;
            this.mAbandonCallbackWorkflowPicker.ShowLaunchButtonOnDisabled = false;
            this.mAbandonCallbackWorkflowPicker.LaunchSelectionDialog += new System.EventHandler(this.OnAbandonCallbackWorkflowPickerLaunchSelectionDialog);
            this.mAbandonCallbackWorkflowPicker.ClearButtonClicked += new System.EventHandler(this.OnAbandonCallbackWorkflowPickerClearButtonClicked);
            // 
            // mAbandonCallbackQueuePicker
            // 
            this.mAbandonCallbackQueuePicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mAbandonCallbackQueuePicker, "mAbandonCallbackQueuePicker");
            this.mAbandonCallbackQueuePicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mAbandonCallbackQueuePicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAbandonCallbackQueuePicker.CustomHandlingOfClear = false;
            this.mAbandonCallbackQueuePicker.Name = "mAbandonCallbackQueuePicker";
            this.mAbandonCallbackQueuePicker.ShowClearButton = false;
            this.mAbandonCallbackQueuePicker.ShowClearButtonOnDisabled = false;
            this.mAbandonCallbackQueuePicker.ShowLaunchButton = false;
            this.mAbandonCallbackQueuePicker.ShowLaunchButtonOnDisabled = false;
            this.mAbandonCallbackQueuePicker.LaunchSelectionDialog += new System.EventHandler(this.OnAbandonCallbackQueuePickerLaunchSelectionDialog);
            this.mAbandonCallbackQueuePicker.ClearButtonClicked += new System.EventHandler(this.OnAbandonCallbackQueuePickerClearButtonClicked);
            // 
            // mAbandonCallbackSubroutineLabel
            // 
            this.mAbandonCallbackSubroutineLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAbandonCallbackSubroutineLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAbandonCallbackSubroutineLabel, "mAbandonCallbackSubroutineLabel");
            this.mAbandonCallbackSubroutineLabel.Name = "mAbandonCallbackSubroutineLabel";
            // 
            // mAbandonCallbackQueueLabel
            // 
            this.mAbandonCallbackQueueLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAbandonCallbackQueueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAbandonCallbackQueueLabel, "mAbandonCallbackQueueLabel");
            this.mAbandonCallbackQueueLabel.Name = "mAbandonCallbackQueueLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SIPQueuePage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            this.mGeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mMediaWorkflowTab.ResumeLayout(false);
            this.mMediaWorkflowLayoutPanel.ResumeLayout(false);
            this.mMediaWorkflowLayoutPanel.PerformLayout();
            this.mVoiceOptionsTab.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Tab whose host is filled with the media workflow designer when the tab is selected.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mMediaWorkflowTab;
        private System.Windows.Forms.TableLayoutPanel mMediaWorkflowLayoutPanel;
        private System.Windows.Forms.Integration.ElementHost mMediaWorkflowHost;
        /// <summary>
        /// Starts with its launch and clear buttons hidden; LoadState turns both on.
        /// </summary>
        private YourSiteExplorer.Controls.EntityCollectionControl ucMusicOnHold;
        private System.Windows.Forms.Label mMustOnHoldLabel;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mVoiceOptionsTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Like the other pickers, these start with buttons hidden until LoadState enables them.
        /// </summary>
        private YourSiteExplorer.Controls.EntityCollectionControl mAbandonCallbackWorkflowPicker;
        private YourSiteExplorer.Controls.EntityCollectionControl mAbandonCallbackQueuePicker;
        private System.Windows.Forms.Label mAbandonCallbackSubroutineLabel;
        private System.Windows.Forms.Label mAbandonCallbackQueueLabel;
    }
}
