using System;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.Pages.Queues
{
    public class ChatQueuePage : MultimediaQueuePageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mChatOptionsTabPage;
        private System.Windows.Forms.TextBox mTranscriptEmailAddressTextBox;
        private System.Windows.Forms.CheckBox mEnableEmailTranscriptCheckBox;
        private System.Windows.Forms.TextBox textBoxExternalUrlForQueue;
        private System.Windows.Forms.Label labelExternalUrlForQueue;
        private System.Windows.Forms.Label labelInternalUrlForQueue;
        private System.Windows.Forms.TextBox textBoxInternalUrlForQueue;
        private System.Windows.Forms.TableLayoutPanel mChatOptionsLayoutPanel;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Label mEmailChatTranscriptLabel;
        private System.Windows.Forms.Label mHoldRequeueTimeLabel;
        private jaltaRen.CustomControls.CellModel.TimeSpanEditControl mHoldRequeueTimeEditor;

        public ChatQueuePage()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After InitializeComponent, LoadState is next. It binding all the related controls with the object.
        /// </summary>
        public override void LoadState()
        {
            ChangeDialableLabel(Properties.Resources.Username);
            mPasswordIsVisible = true;
            AddBoundControl(new ObjectModel.Types.BindingInfo(mEnableEmailTranscriptCheckBox, ChatQueue.Properties.DeliverTranscript));
            AddBoundControl(new ObjectModel.Types.BindingInfo(mTranscriptEmailAddressTextBox, ChatQueue.Properties.TranscriptAddress));
            AddBoundControl(new ObjectModel.Types.BindingInfo(mHoldRequeueTimeEditor, ChatQueue.Properties.HoldRequeueTimeOut)); 

            base.LoadState();

            //get the URLs from queue
            Guid queueID = DataSource.ID;
            this.textBoxInternalUrlForQueue.Text = string.Format("http{0}://{1}/ccmwa/chat/{2}",
                jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.ServerIsUsingSSL ? "s" : string.Empty,
                jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.ServerIPAddress, queueID);
            
            ChatQueue chatQueue = DataSource as ChatQueue;
            if (chatQueue != null)
            {
                this.textBoxExternalUrlForQueue.Text = chatQueue.GetPublicURL();
                //hide these fields when cloudlink is enabled
                if (chatQueue.IsCloudlinkEnabled())
                {
                    labelInternalUrlForQueue.Visible = textBoxInternalUrlForQueue.Visible = false;
                    labelExternalUrlForQueue.Visible = textBoxExternalUrlForQueue.Visible = false;
                }
            }

            mTranscriptEmailAddressTextBox.Enabled = mEnableEmailTranscriptCheckBox.Checked;
        }

        private void OnEnableTranscriptCheckBoxCheckedChanged(object sender, EventArgs args)
        {
            mTranscriptEmailAddressTextBox.Enabled = mEnableEmailTranscriptCheckBox.Checked;
        }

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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatQueuePage));
            this.mChatOptionsTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mChatOptionsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mHoldRequeueTimeEditor = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mHoldRequeueTimeLabel = new System.Windows.Forms.Label();
            this.mEmailChatTranscriptLabel = new System.Windows.Forms.Label();
            this.mEnableEmailTranscriptCheckBox = new System.Windows.Forms.CheckBox();
            this.labelExternalUrlForQueue = new System.Windows.Forms.Label();
            this.mTranscriptEmailAddressTextBox = new System.Windows.Forms.TextBox();
            this.textBoxInternalUrlForQueue = new System.Windows.Forms.TextBox();
            this.labelInternalUrlForQueue = new System.Windows.Forms.Label();
            this.textBoxExternalUrlForQueue = new System.Windows.Forms.TextBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mChatOptionsTabPage.SuspendLayout();
            this.mChatOptionsLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.Controls.Add(this.mChatOptionsTabPage);
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mChatOptionsTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mGeneralTab, 0);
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
            // 
            // panelBaseHeader
            // 
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // mChatOptionsTabPage
            // 
            this.mChatOptionsTabPage.Controls.Add(this.mChatOptionsLayoutPanel);
            this.mChatOptionsTabPage.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mChatOptionsTabPage, "mChatOptionsTabPage");
            this.mChatOptionsTabPage.Image = null;
            this.mChatOptionsTabPage.ImageSize = new System.Drawing.Size(16, 16);
            this.mChatOptionsTabPage.Name = "mChatOptionsTabPage";
            this.mChatOptionsTabPage.ShowCloseButton = true;
            this.mChatOptionsTabPage.TabBackColor = System.Drawing.Color.Transparent;
            this.mChatOptionsTabPage.ThemesEnabled = true;
            // 
            // mChatOptionsLayoutPanel
            // 
            resources.ApplyResources(this.mChatOptionsLayoutPanel, "mChatOptionsLayoutPanel");
            this.mChatOptionsLayoutPanel.Controls.Add(this.mHoldRequeueTimeEditor, 2, 1);
            this.mChatOptionsLayoutPanel.Controls.Add(this.mHoldRequeueTimeLabel, 0, 1);
            this.mChatOptionsLayoutPanel.Controls.Add(this.mEmailChatTranscriptLabel, 0, 0);
            this.mChatOptionsLayoutPanel.Controls.Add(this.mEnableEmailTranscriptCheckBox, 1, 0);
            this.mChatOptionsLayoutPanel.Controls.Add(this.labelExternalUrlForQueue, 0, 2);
            this.mChatOptionsLayoutPanel.Controls.Add(this.mTranscriptEmailAddressTextBox, 2, 0);
            this.mChatOptionsLayoutPanel.Controls.Add(this.textBoxInternalUrlForQueue, 2, 3);
            this.mChatOptionsLayoutPanel.Controls.Add(this.labelInternalUrlForQueue, 0, 3);
            this.mChatOptionsLayoutPanel.Controls.Add(this.textBoxExternalUrlForQueue, 2, 2);
            this.mChatOptionsLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mChatOptionsLayoutPanel.Name = "mChatOptionsLayoutPanel";
            // 
            // mHoldRequeueTimeEditor
            // 
            this.mHoldRequeueTimeEditor.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mHoldRequeueTimeEditor.BackColor = System.Drawing.Color.White;
            this.mHoldRequeueTimeEditor.BorderColor = System.Drawing.Color.SteelBlue;
            this.mHoldRequeueTimeEditor.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mHoldRequeueTimeEditor, "mHoldRequeueTimeEditor");
            this.mHoldRequeueTimeEditor.MaximumValue = System.TimeSpan.Parse("60.00:00:00");
            this.mHoldRequeueTimeEditor.MinimumValue = System.TimeSpan.Parse("00:01:00");
            this.mHoldRequeueTimeEditor.Name = "mHoldRequeueTimeEditor";
            this.mHoldRequeueTimeEditor.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Day;
            this.mHoldRequeueTimeEditor.Tag = "ServiceLevel";
            this.mHoldRequeueTimeEditor.Value = System.TimeSpan.Parse("00:01:00");
            // 
            // mHoldRequeueTimeLabel
            // 
            resources.ApplyResources(this.mHoldRequeueTimeLabel, "mHoldRequeueTimeLabel");
            this.mHoldRequeueTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mHoldRequeueTimeLabel.Name = "mHoldRequeueTimeLabel";
            this.mToolTip.SetToolTip(this.mHoldRequeueTimeLabel, resources.GetString("mHoldRequeueTimeLabel.ToolTip"));
            // 
            // mEmailChatTranscriptLabel
            // 
            resources.ApplyResources(this.mEmailChatTranscriptLabel, "mEmailChatTranscriptLabel");
            this.mEmailChatTranscriptLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEmailChatTranscriptLabel.Name = "mEmailChatTranscriptLabel";
            this.mToolTip.SetToolTip(this.mEmailChatTranscriptLabel, resources.GetString("mEmailChatTranscriptLabel.ToolTip"));
            // 
            // mEnableEmailTranscriptCheckBox
            // 
            resources.ApplyResources(this.mEnableEmailTranscriptCheckBox, "mEnableEmailTranscriptCheckBox");
            this.mEnableEmailTranscriptCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableEmailTranscriptCheckBox.Name = "mEnableEmailTranscriptCheckBox";
            this.mEnableEmailTranscriptCheckBox.UseVisualStyleBackColor = true;
            this.mEnableEmailTranscriptCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableTranscriptCheckBoxCheckedChanged);
            // 
            // labelExternalUrlForQueue
            // 
            resources.ApplyResources(this.labelExternalUrlForQueue, "labelExternalUrlForQueue");
            this.labelExternalUrlForQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelExternalUrlForQueue.Name = "labelExternalUrlForQueue";
            // 
            // mTranscriptEmailAddressTextBox
            // 
            this.mTranscriptEmailAddressTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mTranscriptEmailAddressTextBox, "mTranscriptEmailAddressTextBox");
            this.mTranscriptEmailAddressTextBox.Name = "mTranscriptEmailAddressTextBox";
            // 
            // textBoxInternalUrlForQueue
            // 
            this.textBoxInternalUrlForQueue.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxInternalUrlForQueue, "textBoxInternalUrlForQueue");
            this.textBoxInternalUrlForQueue.Name = "textBoxInternalUrlForQueue";
            this.textBoxInternalUrlForQueue.ReadOnly = true;
            // 
            // labelInternalUrlForQueue
            // 
            resources.ApplyResources(this.labelInternalUrlForQueue, "labelInternalUrlForQueue");
            this.labelInternalUrlForQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelInternalUrlForQueue.Name = "labelInternalUrlForQueue";
            // 
            // textBoxExternalUrlForQueue
            // 
            this.textBoxExternalUrlForQueue.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textBoxExternalUrlForQueue, "textBoxExternalUrlForQueue");
            this.textBoxExternalUrlForQueue.Name = "textBoxExternalUrlForQueue";
            this.textBoxExternalUrlForQueue.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChatQueuePage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.panelBaseHeader.PerformLayout();
            this.mChatOptionsTabPage.ResumeLayout(false);
            this.mChatOptionsLayoutPanel.ResumeLayout(false);
            this.mChatOptionsLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
