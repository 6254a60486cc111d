using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages.Queues
{
    public partial class EmailQueuePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailQueuePage));
            this.tlpRequeueOptions = new System.Windows.Forms.TableLayoutPanel();
            this.mRequeueOnLogoutCheckBox = new System.Windows.Forms.CheckBox();
            this.mRequeueOnLogoutLabel = new System.Windows.Forms.Label();
            this.mEmailSignaturePanel = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.emailSignFilePathTextBox = new System.Windows.Forms.TextBox();
            this.mEnableEmailSignaturesLabel = new System.Windows.Forms.Label();
            this.mEnableSignatureCheckBox = new System.Windows.Forms.CheckBox();
            this.labelHoldRequeueTime = new System.Windows.Forms.Label();
            this.mAllowPickFromAddressLabel = new System.Windows.Forms.Label();
            this.mAllowPickFromAddressCheckBox = new System.Windows.Forms.CheckBox();
            this.mHoldRequeueTimeEditor = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mEmailOptionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.entityCollectionMailServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mDialableEntityControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucEmployee = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel = new System.Windows.Forms.Label();
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tlpRequeueOptions.SuspendLayout();            
            this.mEmailSignaturePanel.SuspendLayout();
            this.mEmailOptionsTab.SuspendLayout();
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
            this.tabControlAdv.Controls.Add(this.mEmailOptionsTab);
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.SetChildIndex(this.mEmailOptionsTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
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
            // 
            // tlpRequeueOptions
            // 
            resources.ApplyResources(this.tlpRequeueOptions, "tlpRequeueOptions");
            this.tlpRequeueOptions.Controls.Add(this.mRequeueOnLogoutCheckBox, 1, 1);
            this.tlpRequeueOptions.Controls.Add(this.mRequeueOnLogoutLabel, 0, 1);
            this.tlpRequeueOptions.Controls.Add(this.mEmailSignaturePanel, 2, 0);
            this.tlpRequeueOptions.Controls.Add(this.mEnableEmailSignaturesLabel, 0, 0);
            this.tlpRequeueOptions.Controls.Add(this.mEnableSignatureCheckBox, 1, 0);
            this.tlpRequeueOptions.Controls.Add(this.labelHoldRequeueTime, 0, 2);
            this.tlpRequeueOptions.Controls.Add(this.mAllowPickFromAddressLabel, 0, 3);
            this.tlpRequeueOptions.Controls.Add(this.mAllowPickFromAddressCheckBox, 1, 3);
            this.tlpRequeueOptions.Controls.Add(this.mHoldRequeueTimeEditor, 1, 2);
            this.tlpRequeueOptions.Controls.Add(this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox, 1, 4);
            this.tlpRequeueOptions.Controls.Add(this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel, 0, 4);
            this.tlpRequeueOptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpRequeueOptions.Name = "tlpRequeueOptions";
            // 
            // mRequeueOnLogoutCheckBox
            // 
            resources.ApplyResources(this.mRequeueOnLogoutCheckBox, "mRequeueOnLogoutCheckBox");
            this.mRequeueOnLogoutCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRequeueOnLogoutCheckBox.Name = "mRequeueOnLogoutCheckBox";
            this.mRequeueOnLogoutCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRequeueOnLogoutLabel
            // 
            resources.ApplyResources(this.mRequeueOnLogoutLabel, "mRequeueOnLogoutLabel");
            this.mRequeueOnLogoutLabel.BackColor = System.Drawing.Color.Transparent;
            this.mRequeueOnLogoutLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRequeueOnLogoutLabel.Name = "mRequeueOnLogoutLabel";
            // 
            // mEmailSignaturePanel
            // 
            resources.ApplyResources(this.mEmailSignaturePanel, "mEmailSignaturePanel");
            this.mEmailSignaturePanel.Controls.Add(this.button2, 2, 0);
            this.mEmailSignaturePanel.Controls.Add(this.button1, 1, 0);
            this.mEmailSignaturePanel.Controls.Add(this.emailSignFilePathTextBox, 0, 0);
            this.mEmailSignaturePanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEmailSignaturePanel.Name = "mEmailSignaturePanel";
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = global::YourSiteExplorer.Properties.Resources.Eraser16x16;
            this.button2.Name = "button2";
            this.button2.Tag = "";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnEmailSignClearButtonClicked);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Cursor = System.Windows.Forms.Cursors.Default;
            this.button1.Image = global::YourSiteExplorer.Properties.Resources.btn_browse14x14;
            this.button1.Name = "button1";
            this.button1.Tag = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnEmailSignBrowseButtonClicked);
            // 
            // emailSignFilePathTextBox
            // 
            this.emailSignFilePathTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.emailSignFilePathTextBox, "emailSignFilePathTextBox");
            this.emailSignFilePathTextBox.Name = "emailSignFilePathTextBox";
            this.emailSignFilePathTextBox.MouseHover += new System.EventHandler(this.OnEmailSignTextBoxMouseHover);
            // 
            // mEnableEmailSignaturesLabel
            // 
            resources.ApplyResources(this.mEnableEmailSignaturesLabel, "mEnableEmailSignaturesLabel");
            this.mEnableEmailSignaturesLabel.BackColor = System.Drawing.Color.Transparent;
            this.mEnableEmailSignaturesLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableEmailSignaturesLabel.Name = "mEnableEmailSignaturesLabel";
            // 
            // mEnableSignatureCheckBox
            // 
            resources.ApplyResources(this.mEnableSignatureCheckBox, "mEnableSignatureCheckBox");
            this.mEnableSignatureCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableSignatureCheckBox.Name = "mEnableSignatureCheckBox";
            this.mEnableSignatureCheckBox.UseVisualStyleBackColor = true;
            this.mEnableSignatureCheckBox.CheckedChanged += new System.EventHandler(this.OnEmailSignEnableDisableCheckBoxCheckedChanged);
            // 
            // labelHoldRequeueTime
            // 
            resources.ApplyResources(this.labelHoldRequeueTime, "labelHoldRequeueTime");
            this.labelHoldRequeueTime.BackColor = System.Drawing.Color.Transparent;
            this.labelHoldRequeueTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelHoldRequeueTime.Name = "labelHoldRequeueTime";
            this.mToolTip.SetToolTip(this.labelHoldRequeueTime, resources.GetString("labelHoldRequeueTime.ToolTip"));
            // 
            // mAllowPickFromAddressLabel
            // 
            resources.ApplyResources(this.mAllowPickFromAddressLabel, "mAllowPickFromAddressLabel");
            this.mAllowPickFromAddressLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAllowPickFromAddressLabel.Name = "mAllowPickFromAddressLabel";
            // 
            // mAllowPickFromAddressCheckBox
            // 
            resources.ApplyResources(this.mAllowPickFromAddressCheckBox, "mAllowPickFromAddressCheckBox");
            this.mAllowPickFromAddressCheckBox.Name = "mAllowPickFromAddressCheckBox";
            this.mAllowPickFromAddressCheckBox.BackColor = System.Drawing.Color.Transparent;
            // 
            // mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel
            // 
            resources.ApplyResources(this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel, "mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel");
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel.Name = "mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel";

            // 
            // mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox
            // 
            resources.ApplyResources(this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox, "mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox");
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox.Name = "mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox";
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox.UseVisualStyleBackColor = true;
            this.mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox.CheckedChanged += new System.EventHandler(this.OnmUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBoxCheckedChanged);
            // 
            // mHoldRequeueTimeEditor
            // 
            this.mHoldRequeueTimeEditor.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mHoldRequeueTimeEditor.BackColor = System.Drawing.Color.White;
            this.mHoldRequeueTimeEditor.BorderColor = System.Drawing.Color.SteelBlue;
            this.tlpRequeueOptions.SetColumnSpan(this.mHoldRequeueTimeEditor, 2);
            this.mHoldRequeueTimeEditor.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mHoldRequeueTimeEditor, "mHoldRequeueTimeEditor");
            this.mHoldRequeueTimeEditor.MaximumValue = System.TimeSpan.Parse("60.00:00:00");
            this.mHoldRequeueTimeEditor.MinimumValue = System.TimeSpan.Parse("00:01:00");
            this.mHoldRequeueTimeEditor.Name = "mHoldRequeueTimeEditor";
            this.mHoldRequeueTimeEditor.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.mHoldRequeueTimeEditor.Tag = "ServiceLevel";
            this.mHoldRequeueTimeEditor.Value = System.TimeSpan.Parse("00:01:00");

            // 
            // mEmailOptionsTab
            // 
            this.mEmailOptionsTab.Controls.Add(this.tlpRequeueOptions);
            this.mEmailOptionsTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mEmailOptionsTab, "mEmailOptionsTab");
            this.mEmailOptionsTab.Image = null;
            this.mEmailOptionsTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mEmailOptionsTab.Name = "mEmailOptionsTab";
            this.mEmailOptionsTab.ShowCloseButton = true;
            this.mEmailOptionsTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mEmailOptionsTab.ThemesEnabled = true;
            // 
            // entityCollectionMailServer
            // 
            this.entityCollectionMailServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.entityCollectionMailServer, "entityCollectionMailServer");
            this.entityCollectionMailServer.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.entityCollectionMailServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.entityCollectionMailServer.CustomHandlingOfClear = false;
            this.entityCollectionMailServer.Name = "entityCollectionMailServer";
            this.entityCollectionMailServer.ShowClearButton = false;
            this.entityCollectionMailServer.ShowClearButtonOnDisabled = false;
            this.entityCollectionMailServer.ShowLaunchButton = false;
            this.entityCollectionMailServer.ShowLaunchButtonOnDisabled = false;
            //
            // mDialableEntityControl
            //
            resources.ApplyResources(this.mDialableEntityControl, "mDialableEntityControl");
            this.mDialableEntityControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mDialableEntityControl.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.mDialableEntityControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDialableEntityControl.CustomHandlingOfClear = true;
            this.mDialableEntityControl.Name = "mDialableEntityControl";
            this.mDialableEntityControl.ShowClearButtonOnDisabled = false;
            this.mDialableEntityControl.ShowLaunchButtonOnDisabled = false;
            this.mDialableEntityControl.LaunchSelectionDialog += new System.EventHandler(this.OnDialableLaunchEditDialog);
            this.mDialableEntityControl.ClearButtonClicked += new System.EventHandler(this.OnDialableClearButtonClicked);
            // 
            // ucEmployee
            // 
            resources.ApplyResources(this.ucEmployee, "ucEmployee");
            this.ucEmployee.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucEmployee.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ucEmployee.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucEmployee.CustomHandlingOfClear = false;
            this.ucEmployee.Name = "ucEmployee";
            this.ucEmployee.ShowClearButtonOnDisabled = false;
            this.ucEmployee.ShowLaunchButtonOnDisabled = false;
            // 
            // EmailQueuePage
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmailQueuePage";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tlpRequeueOptions.ResumeLayout(false);
            this.tlpRequeueOptions.PerformLayout();
            this.mEmailSignaturePanel.ResumeLayout(false);
            this.mEmailSignaturePanel.PerformLayout();
            this.mEmailOptionsTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Requeue options layout
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpRequeueOptions;

        /// <summary>
        /// RequeueTime label
        /// </summary>
        private System.Windows.Forms.Label labelHoldRequeueTime;

        #endregion
        /// <summary>
        /// Email signature tab
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv mEmailOptionsTab;

        /// <summary>
        /// Check/Uncheck signature options
        /// </summary>
        private System.Windows.Forms.CheckBox mEnableSignatureCheckBox;

        /// <summary>
        /// Email signature directory
        /// </summary>
        private System.Windows.Forms.TextBox emailSignFilePathTextBox;

        /// <summary>
        /// Email signature browse button
        /// </summary>
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Email signature clear button
        /// </summary>
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Label the CheckBox
        /// </summary>
        private System.Windows.Forms.Label mEnableEmailSignaturesLabel;

        /// <summary>
        /// EmailSignaturePanel
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel mEmailSignaturePanel;

        /// <summary>
        /// Requeue on logout
        /// </summary>
        private System.Windows.Forms.CheckBox mRequeueOnLogoutCheckBox;

        /// <summary>
        /// Requeue on logout label
        /// </summary>
        private System.Windows.Forms.Label mRequeueOnLogoutLabel;

        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionMailServer;
        private YourSiteExplorer.Controls.EntityCollectionControl mDialableEntityControl;

        private YourSiteExplorer.Controls.EntityCollectionControl ucEmployee;

        private TimeSpanEditControl mHoldRequeueTimeEditor;

        private ToolTip mToolTip;

        private Label mAllowPickFromAddressLabel;

        private CheckBox mAllowPickFromAddressCheckBox;

        private Label mUseMailServerFromAddressWhenQueueAddressIsNotDefinedLabel;

        private CheckBox mUseMailServerFromAddressWhenQueueAddressIsNotDefinedCheckBox;
    }
}
