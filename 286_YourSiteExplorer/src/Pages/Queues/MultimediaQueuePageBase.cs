/*
 * Configures a queue editor page for multimedia queues on top of QueuePageBase. The constructor
 * builds the designer layout and shows the agent-workflow tab only when the application setting
 * enables it. LoadState first runs the base load. It then sets up routing for the queue's media
 * type, makes the membership grid read-only, collapses the left grid and hides the work-timer and
 * classification options. Until a media server is chosen, tab switching is held on the General
 * tab.
 */
namespace YourSiteExplorer.Pages.Queues
{
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class MultimediaQueuePageBase : QueuePageBase
    {
        private IContainer components = null;

        public MultimediaQueuePageBase()
        {
            InitializeComponent();

            mAgentWorkflowTab.TabVisible = YourSiteExplorer.Properties.Settings.Default.EnableMccAgentWorkflows;
        }

        public override void LoadState()
        {
            base.LoadState();

            LoadCallflows();
            SetMembershipToReadOnly();
            dualGridMembershipControl.CollapseLeftMembersGrid(true);

            // Hides the cancel-work-timer and force-classification options and their labels;
            // because this runs after the base load, they stay hidden whatever that load set.
            mCancelWorkTimeLabel.Visible = mCancelWorktimerCheckBox.Visible = mForceClassificationLabel.Visible = mForceClassificationCodeCheckBox.Visible = false;

            // Reads the setting again on each load, not only in the constructor, so the tab
            // follows the setting's current value.
            mAgentWorkflowTab.TabVisible = YourSiteExplorer.Properties.Settings.Default.EnableMccAgentWorkflows;

            ShowMembersLinkList = true;
        }

        protected override void LoadCallflows()
        {
            // Routing is set up only for a real-time data source and only while
            // mRoutingInitialized is false; the base call below runs in every case.
            if (DataSource.IsRealTime && !mRoutingInitialized)
            {
                try
                {
                    // Property-change events are muted during setup and restored in finally, even
                    // if SetupRouting throws.
                    DataSource.RaisePropertyChangedEvents = false;

                    SetupRouting(GetInqueueWorkflowType());
                }
                finally
                {
                    DataSource.RaisePropertyChangedEvents = true;
                }
            }

            base.LoadCallflows();
        }

        protected override void OnTabControlSelectedIndexChanged(object sender, EventArgs args)
        {
            // Without a media server, any tab change is sent back to General and validation runs;
            // the base handler still runs afterwards.
            if (DataSource.MediaServerRefId.Equals(Guid.Empty))
            {
                tabControlAdv.SelectedTab = mGeneralTab;
                DataSource.Validate();
            }

            base.OnTabControlSelectedIndexChanged(sender, args);
        }

        private WorkflowType GetInqueueWorkflowType()
        {
            if (DataSource != null)
            {
                switch (DataSource.QueueType)
                {
                    case QueueType.Voice:
                        return WorkflowType.VoiceISQInQueue;
                    case QueueType.Chat:
                        return WorkflowType.ChatISQInQueue;
                    case QueueType.OpenMedia:
                        return WorkflowType.SocialMessageISQInQueue;
                    case QueueType.Email:
                        return WorkflowType.EmailISQInQueue;
                }
            }
            // A null data source or an unmatched queue type ends here; for example, Email maps to
            // EmailISQInQueue above, but any other type throws.
            throw new ArgumentException("Unable to determine workflow type");
        }

        private void SetMembershipToReadOnly()
        {
            dualGridMembershipControl.executeReadOnlyHiding();

            // Null column descriptors are skipped; every remaining members-grid column is made
            // read-only.
            foreach (var column in dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns.Cast<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor>().Where(column => column != null))
            {
                column.ReadOnly = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal, and before the base
            // class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultimediaQueuePageBase));
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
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
            this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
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
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MultimediaQueuePageBase";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.panelBaseHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
