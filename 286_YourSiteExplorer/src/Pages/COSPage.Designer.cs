using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    partial class COSPage
    {
        #region Custom Fields

        private System.Windows.Forms.Label lblSMDRInternal;
        private System.Windows.Forms.Label lblSMDRExternal;
        private System.Windows.Forms.Label lblMonitorAllowed;
        private System.Windows.Forms.Label lblCallControlAllowed;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label mDefaultTypeLabel;
        private System.Windows.Forms.TableLayoutPanel mLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel mCallControlPanel;
        private System.Windows.Forms.RadioButton rdoCallControlYes;
        private System.Windows.Forms.RadioButton rdoCallControlNo;
        private System.Windows.Forms.FlowLayoutPanel mMonitorAllowedPanel;
        private System.Windows.Forms.RadioButton rdoMonitorAllowedYes;
        private System.Windows.Forms.RadioButton rdoMonitorAllowedNo;
        private System.Windows.Forms.FlowLayoutPanel mSmdrInterlPanel;
        private System.Windows.Forms.RadioButton rdoSMDRInternalYes;
        private System.Windows.Forms.RadioButton rdoSMDRInternalNo;
        private System.Windows.Forms.FlowLayoutPanel mSmdrExternalPanel;
        private System.Windows.Forms.RadioButton rdoSMDRExternalYes;
        private System.Windows.Forms.RadioButton rdoSMDRExternalNo;
        private System.Windows.Forms.Label mCallForwardDelayLabel;
        private TimeSpanEditControl mCallForwardDelayPicker;
        private System.Windows.Forms.Label mCallForwardNoAnswerTimerLabel;
        private TimeSpanEditControl mCallForwardNoAnswerPicker;
        private System.Windows.Forms.ComboBox mDefaultTypeComboBox;
        private System.Windows.Forms.FlowLayoutPanel mMessageWaitingPanel;
        private System.Windows.Forms.RadioButton mMessageWaitingYesRadioButton;
        private System.Windows.Forms.RadioButton mMessageWaitingNoRadioButton;
        private System.Windows.Forms.Label mMessageWaitingLabel;
        private System.Windows.Forms.Label mMessageWaitingAudibleToneNotificationLabel;
        private System.Windows.Forms.Label mDoNotDisturbLabel;
        private System.Windows.Forms.Label mDoNotDisturbPermanentLabel;
        private System.Windows.Forms.Label mPublicNetworkAccessLabel;
        private System.Windows.Forms.Label mSuppressSimulatedLabel;
        private System.Windows.Forms.Label mRecordedAnnouncementDeviceLabel;
        private System.Windows.Forms.FlowLayoutPanel mRecordedAnnouncementDevicePanel;
        private System.Windows.Forms.RadioButton mRecordedAnnouncementDeviceYesRadioButton;
        private System.Windows.Forms.RadioButton mRecordedAnnouncementDeviceNoRadioButton;
        private System.Windows.Forms.FlowLayoutPanel mSuppressSimulatedPanel;
        private System.Windows.Forms.RadioButton mSuppressSimulatedYesRadioButton;
        private System.Windows.Forms.RadioButton mSuppressSimulatedNoRadioButton;
        private System.Windows.Forms.FlowLayoutPanel mPublicNetworkAccessPanel;
        private System.Windows.Forms.RadioButton mPublicNetworkAccessYesRadioButton;
        private System.Windows.Forms.RadioButton mPublicNetworkAccessNoRadioButton;
        private System.Windows.Forms.FlowLayoutPanel mDoNotDisturbPermanentPanel;
        private System.Windows.Forms.RadioButton mDoNotDisturbPermanentYesRadioButton;
        private System.Windows.Forms.RadioButton mDoNotDisturbPermanentNoRadioButton;
        private System.Windows.Forms.FlowLayoutPanel mDoNotDisturbPanel;
        private System.Windows.Forms.RadioButton mDoNotDisturbYesRadioButton;
        private System.Windows.Forms.RadioButton mDoNotDisturbNoRadioButton;
        private System.Windows.Forms.FlowLayoutPanel mMessageWaitingAudibleToneNotificationPanel;
        private System.Windows.Forms.RadioButton mMessageWaitingAudibleToneNotificationYesRadioButton;
        private System.Windows.Forms.RadioButton mMessageWaitingAudibleToneNotificationNoRadioButton;
        private System.Windows.Forms.Label mAcceptHotDeskLoginLabel;
        private System.Windows.Forms.FlowLayoutPanel mAcceptHotDeskLoginPanel;
        private System.Windows.Forms.RadioButton mAcceptHotDeskLoginYesRadioButton;
        private System.Windows.Forms.RadioButton mAcceptHotDeskLoginNoRadioButton;
        private System.Windows.Forms.Label mVoiceMailPortLabel;
        private System.Windows.Forms.FlowLayoutPanel mVoiceMailPanel;
        private System.Windows.Forms.RadioButton mVoiceMailYesRadioButton;
        private System.Windows.Forms.RadioButton mVoiceMailNoRadioButton;
        private TimeSpanEditControl mMessageLengthTimerPicker;
        private System.Windows.Forms.Label mMessageLengthTimerLabel;
        private System.Windows.Forms.Label mExpectedOffHookTimerLabel;
        private TimeSpanEditControl mExpectedOffHookTimerPicker;
        private System.Windows.Forms.FlowLayoutPanel mExternalHotDeskUserAnswerConfirmationLayoutPanel;
        private System.Windows.Forms.RadioButton mExternalHotDeskUserAnswerConfirmationYesRadioButton;
        private System.Windows.Forms.RadioButton mExternalHotDeskUserAnswerConfirmationNoRadioButton;
        private System.Windows.Forms.Label mExternalHotDeskUserAnswerConfirmationLabel;
        private System.Windows.Forms.Label mWorkTimerLabel;
        private TimeSpanEditControl mWorkTimerPicker;

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COSPage));
            this.lblSMDRInternal = new System.Windows.Forms.Label();
            this.lblSMDRExternal = new System.Windows.Forms.Label();
            this.lblMonitorAllowed = new System.Windows.Forms.Label();
            this.lblCallControlAllowed = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.mDefaultTypeLabel = new System.Windows.Forms.Label();
            this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mExternalHotDeskUserAnswerConfirmationYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mExternalHotDeskUserAnswerConfirmationLabel = new System.Windows.Forms.Label();
            this.mExpectedOffHookTimerPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mExpectedOffHookTimerLabel = new System.Windows.Forms.Label();
            this.mMessageLengthTimerPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mMessageLengthTimerLabel = new System.Windows.Forms.Label();
            this.mAcceptHotDeskLoginPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mAcceptHotDeskLoginYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mAcceptHotDeskLoginNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mAcceptHotDeskLoginLabel = new System.Windows.Forms.Label();
            this.mSmdrInterlPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoSMDRInternalYes = new System.Windows.Forms.RadioButton();
            this.rdoSMDRInternalNo = new System.Windows.Forms.RadioButton();
            this.mCallForwardNoAnswerTimerLabel = new System.Windows.Forms.Label();
            this.mRecordedAnnouncementDevicePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mRecordedAnnouncementDeviceYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mRecordedAnnouncementDeviceNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mSuppressSimulatedPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mSuppressSimulatedYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mSuppressSimulatedNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mPublicNetworkAccessPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mPublicNetworkAccessYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mPublicNetworkAccessNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mDoNotDisturbPermanentPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mDoNotDisturbPermanentYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mDoNotDisturbPermanentNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mDoNotDisturbPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mDoNotDisturbYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mDoNotDisturbNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mMessageWaitingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mMessageWaitingYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mMessageWaitingNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mSmdrExternalPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoSMDRExternalYes = new System.Windows.Forms.RadioButton();
            this.rdoSMDRExternalNo = new System.Windows.Forms.RadioButton();
            this.mMonitorAllowedPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoMonitorAllowedYes = new System.Windows.Forms.RadioButton();
            this.rdoMonitorAllowedNo = new System.Windows.Forms.RadioButton();
            this.mCallControlPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.rdoCallControlYes = new System.Windows.Forms.RadioButton();
            this.rdoCallControlNo = new System.Windows.Forms.RadioButton();
            this.mCallForwardDelayLabel = new System.Windows.Forms.Label();
            this.mCallForwardDelayPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mCallForwardNoAnswerPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mMessageWaitingLabel = new System.Windows.Forms.Label();
            this.mMessageWaitingAudibleToneNotificationLabel = new System.Windows.Forms.Label();
            this.mDoNotDisturbLabel = new System.Windows.Forms.Label();
            this.mDoNotDisturbPermanentLabel = new System.Windows.Forms.Label();
            this.mPublicNetworkAccessLabel = new System.Windows.Forms.Label();
            this.mSuppressSimulatedLabel = new System.Windows.Forms.Label();
            this.mRecordedAnnouncementDeviceLabel = new System.Windows.Forms.Label();
            this.mMessageWaitingAudibleToneNotificationPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mMessageWaitingAudibleToneNotificationYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mMessageWaitingAudibleToneNotificationNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mDefaultTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mVoiceMailPortLabel = new System.Windows.Forms.Label();
            this.mVoiceMailPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mVoiceMailYesRadioButton = new System.Windows.Forms.RadioButton();
            this.mVoiceMailNoRadioButton = new System.Windows.Forms.RadioButton();
            this.mWorkTimerLabel = new System.Windows.Forms.Label();
            this.mWorkTimerPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.panelContentContainer.SuspendLayout();
            this.mLayoutPanel.SuspendLayout();
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.SuspendLayout();
            this.mAcceptHotDeskLoginPanel.SuspendLayout();
            this.mSmdrInterlPanel.SuspendLayout();
            this.mRecordedAnnouncementDevicePanel.SuspendLayout();
            this.mSuppressSimulatedPanel.SuspendLayout();
            this.mPublicNetworkAccessPanel.SuspendLayout();
            this.mDoNotDisturbPermanentPanel.SuspendLayout();
            this.mDoNotDisturbPanel.SuspendLayout();
            this.mMessageWaitingPanel.SuspendLayout();
            this.mSmdrExternalPanel.SuspendLayout();
            this.mMonitorAllowedPanel.SuspendLayout();
            this.mCallControlPanel.SuspendLayout();
            this.mMessageWaitingAudibleToneNotificationPanel.SuspendLayout();
            this.mVoiceMailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.mLayoutPanel);
          
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // lblSMDRInternal
            // 
            resources.ApplyResources(this.lblSMDRInternal, "lblSMDRInternal");
            this.lblSMDRInternal.Name = "lblSMDRInternal";
            // 
            // lblSMDRExternal
            // 
            resources.ApplyResources(this.lblSMDRExternal, "lblSMDRExternal");
            this.lblSMDRExternal.Name = "lblSMDRExternal";
            // 
            // lblMonitorAllowed
            // 
            resources.ApplyResources(this.lblMonitorAllowed, "lblMonitorAllowed");
            this.lblMonitorAllowed.Name = "lblMonitorAllowed";
            // 
            // lblCallControlAllowed
            // 
            resources.ApplyResources(this.lblCallControlAllowed, "lblCallControlAllowed");
            this.lblCallControlAllowed.Name = "lblCallControlAllowed";
            // 
            // lblComment
            // 
            resources.ApplyResources(this.lblComment, "lblComment");
            this.lblComment.Name = "lblComment";
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            this.txtComment.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            // 
            // mDefaultTypeLabel
            // 
            resources.ApplyResources(this.mDefaultTypeLabel, "mDefaultTypeLabel");
            this.mDefaultTypeLabel.Name = "mDefaultTypeLabel";
            // 
            // mLayoutPanel
            // 
            resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
            this.mLayoutPanel.Controls.Add(this.mExternalHotDeskUserAnswerConfirmationLayoutPanel, 1, 21);
            this.mLayoutPanel.Controls.Add(this.mExternalHotDeskUserAnswerConfirmationLabel, 0, 21);
            this.mLayoutPanel.Controls.Add(this.mExpectedOffHookTimerPicker, 1, 20);
            this.mLayoutPanel.Controls.Add(this.mExpectedOffHookTimerLabel, 0, 20);
            this.mLayoutPanel.Controls.Add(this.mMessageLengthTimerPicker, 1, 19);
            this.mLayoutPanel.Controls.Add(this.mMessageLengthTimerLabel, 0, 19);
            this.mLayoutPanel.Controls.Add(this.mAcceptHotDeskLoginPanel, 1, 17);
            this.mLayoutPanel.Controls.Add(this.mAcceptHotDeskLoginLabel, 0, 17);
            this.mLayoutPanel.Controls.Add(this.mSmdrInterlPanel, 1, 5);
            this.mLayoutPanel.Controls.Add(this.mCallForwardNoAnswerTimerLabel, 0, 9);
            this.mLayoutPanel.Controls.Add(this.txtComment, 1, 1);
            this.mLayoutPanel.Controls.Add(this.lblComment, 0, 1);
            this.mLayoutPanel.Controls.Add(this.mRecordedAnnouncementDevicePanel, 1, 16);
            this.mLayoutPanel.Controls.Add(this.mSuppressSimulatedPanel, 1, 15);
            this.mLayoutPanel.Controls.Add(this.mPublicNetworkAccessPanel, 1, 14);
            this.mLayoutPanel.Controls.Add(this.mDoNotDisturbPermanentPanel, 1, 13);
            this.mLayoutPanel.Controls.Add(this.mDoNotDisturbPanel, 1, 12);
            this.mLayoutPanel.Controls.Add(this.mMessageWaitingPanel, 1, 10);
            this.mLayoutPanel.Controls.Add(this.lblSMDRInternal, 0, 5);
            this.mLayoutPanel.Controls.Add(this.mSmdrExternalPanel, 1, 4);
            this.mLayoutPanel.Controls.Add(this.mMonitorAllowedPanel, 1, 3);
            this.mLayoutPanel.Controls.Add(this.lblSMDRExternal, 0, 4);
            this.mLayoutPanel.Controls.Add(this.lblMonitorAllowed, 0, 3);
            this.mLayoutPanel.Controls.Add(this.mCallControlPanel, 1, 2);
            this.mLayoutPanel.Controls.Add(this.lblCallControlAllowed, 0, 2);
            this.mLayoutPanel.Controls.Add(this.mCallForwardDelayLabel, 0, 8);
            this.mLayoutPanel.Controls.Add(this.mCallForwardDelayPicker, 1, 8);
            this.mLayoutPanel.Controls.Add(this.mCallForwardNoAnswerPicker, 1, 9);
            this.mLayoutPanel.Controls.Add(this.mMessageWaitingLabel, 0, 10);
            this.mLayoutPanel.Controls.Add(this.mMessageWaitingAudibleToneNotificationLabel, 0, 11);
            this.mLayoutPanel.Controls.Add(this.mDoNotDisturbLabel, 0, 12);
            this.mLayoutPanel.Controls.Add(this.mDoNotDisturbPermanentLabel, 0, 13);
            this.mLayoutPanel.Controls.Add(this.mPublicNetworkAccessLabel, 0, 14);
            this.mLayoutPanel.Controls.Add(this.mSuppressSimulatedLabel, 0, 15);
            this.mLayoutPanel.Controls.Add(this.mRecordedAnnouncementDeviceLabel, 0, 16);
            this.mLayoutPanel.Controls.Add(this.mMessageWaitingAudibleToneNotificationPanel, 1, 11);
            this.mLayoutPanel.Controls.Add(this.mDefaultTypeLabel, 0, 0);
            this.mLayoutPanel.Controls.Add(this.mDefaultTypeComboBox, 1, 0);
            this.mLayoutPanel.Controls.Add(this.mVoiceMailPortLabel, 0, 18);
            this.mLayoutPanel.Controls.Add(this.mVoiceMailPanel, 1, 18);
            this.mLayoutPanel.Controls.Add(this.mWorkTimerLabel, 0, 22);
            this.mLayoutPanel.Controls.Add(this.mWorkTimerPicker, 1, 22);
            this.mLayoutPanel.Name = "mLayoutPanel";
            // 
            // mExternalHotDeskUserAnswerConfirmationLayoutPanel
            // 
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.Controls.Add(this.mExternalHotDeskUserAnswerConfirmationYesRadioButton);
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.Controls.Add(this.mExternalHotDeskUserAnswerConfirmationNoRadioButton);
            resources.ApplyResources(this.mExternalHotDeskUserAnswerConfirmationLayoutPanel, "mExternalHotDeskUserAnswerConfirmationLayoutPanel");
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.Name = "mExternalHotDeskUserAnswerConfirmationLayoutPanel";
            // 
            // mExternalHotDeskUserAnswerConfirmationYesRadioButton
            // 
            resources.ApplyResources(this.mExternalHotDeskUserAnswerConfirmationYesRadioButton, "mExternalHotDeskUserAnswerConfirmationYesRadioButton");
            this.mExternalHotDeskUserAnswerConfirmationYesRadioButton.Name = "mExternalHotDeskUserAnswerConfirmationYesRadioButton";
            this.mExternalHotDeskUserAnswerConfirmationYesRadioButton.TabStop = true;
            this.mExternalHotDeskUserAnswerConfirmationYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mExternalHotDeskUserAnswerConfirmationYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mExternalHotDeskUserAnswerConfirmationNoRadioButton
            // 
            resources.ApplyResources(this.mExternalHotDeskUserAnswerConfirmationNoRadioButton, "mExternalHotDeskUserAnswerConfirmationNoRadioButton");
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton.Name = "mExternalHotDeskUserAnswerConfirmationNoRadioButton";
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton.TabStop = true;
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mExternalHotDeskUserAnswerConfirmationLabel
            // 
            resources.ApplyResources(this.mExternalHotDeskUserAnswerConfirmationLabel, "mExternalHotDeskUserAnswerConfirmationLabel");
            this.mExternalHotDeskUserAnswerConfirmationLabel.Name = "mExternalHotDeskUserAnswerConfirmationLabel";
            // 
            // mExpectedOffHookTimerPicker
            // 
            this.mExpectedOffHookTimerPicker.BackColor = System.Drawing.Color.White;
            this.mExpectedOffHookTimerPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mExpectedOffHookTimerPicker.ChangeSecondsManually = true;
            this.mExpectedOffHookTimerPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mExpectedOffHookTimerPicker, "mExpectedOffHookTimerPicker");
            this.mExpectedOffHookTimerPicker.MaximumValue = System.TimeSpan.Parse("00:04:15");
            this.mExpectedOffHookTimerPicker.Name = "mExpectedOffHookTimerPicker";
            this.mExpectedOffHookTimerPicker.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mExpectedOffHookTimerPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mExpectedOffHookTimerLabel
            // 
            resources.ApplyResources(this.mExpectedOffHookTimerLabel, "mExpectedOffHookTimerLabel");
            this.mExpectedOffHookTimerLabel.Name = "mExpectedOffHookTimerLabel";
            // 
            // mMessageLengthTimerPicker
            // 
            this.mMessageLengthTimerPicker.BackColor = System.Drawing.Color.White;
            this.mMessageLengthTimerPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mMessageLengthTimerPicker.ChangeSecondsManually = true;
            this.mMessageLengthTimerPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mMessageLengthTimerPicker, "mMessageLengthTimerPicker");
            this.mMessageLengthTimerPicker.MaximumValue = System.TimeSpan.Parse("00:02:00");
            this.mMessageLengthTimerPicker.Name = "mMessageLengthTimerPicker";
            this.mMessageLengthTimerPicker.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mMessageLengthTimerPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mMessageLengthTimerLabel
            // 
            resources.ApplyResources(this.mMessageLengthTimerLabel, "mMessageLengthTimerLabel");
            this.mMessageLengthTimerLabel.Name = "mMessageLengthTimerLabel";
            // 
            // mAcceptHotDeskLoginPanel
            // 
            this.mAcceptHotDeskLoginPanel.Controls.Add(this.mAcceptHotDeskLoginYesRadioButton);
            this.mAcceptHotDeskLoginPanel.Controls.Add(this.mAcceptHotDeskLoginNoRadioButton);
            resources.ApplyResources(this.mAcceptHotDeskLoginPanel, "mAcceptHotDeskLoginPanel");
            this.mAcceptHotDeskLoginPanel.Name = "mAcceptHotDeskLoginPanel";
            // 
            // mAcceptHotDeskLoginYesRadioButton
            // 
            resources.ApplyResources(this.mAcceptHotDeskLoginYesRadioButton, "mAcceptHotDeskLoginYesRadioButton");
            this.mAcceptHotDeskLoginYesRadioButton.Name = "mAcceptHotDeskLoginYesRadioButton";
            this.mAcceptHotDeskLoginYesRadioButton.TabStop = true;
            this.mAcceptHotDeskLoginYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mAcceptHotDeskLoginYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mAcceptHotDeskLoginNoRadioButton
            // 
            resources.ApplyResources(this.mAcceptHotDeskLoginNoRadioButton, "mAcceptHotDeskLoginNoRadioButton");
            this.mAcceptHotDeskLoginNoRadioButton.Name = "mAcceptHotDeskLoginNoRadioButton";
            this.mAcceptHotDeskLoginNoRadioButton.TabStop = true;
            this.mAcceptHotDeskLoginNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mAcceptHotDeskLoginNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mAcceptHotDeskLoginLabel
            // 
            resources.ApplyResources(this.mAcceptHotDeskLoginLabel, "mAcceptHotDeskLoginLabel");
            this.mAcceptHotDeskLoginLabel.Name = "mAcceptHotDeskLoginLabel";
            // 
            // mSmdrInterlPanel
            // 
            this.mSmdrInterlPanel.Controls.Add(this.rdoSMDRInternalYes);
            this.mSmdrInterlPanel.Controls.Add(this.rdoSMDRInternalNo);
            resources.ApplyResources(this.mSmdrInterlPanel, "mSmdrInterlPanel");
            this.mSmdrInterlPanel.Name = "mSmdrInterlPanel";
            // 
            // rdoSMDRInternalYes
            // 
            resources.ApplyResources(this.rdoSMDRInternalYes, "rdoSMDRInternalYes");
            this.rdoSMDRInternalYes.Name = "rdoSMDRInternalYes";
            this.rdoSMDRInternalYes.TabStop = true;
            this.rdoSMDRInternalYes.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoSMDRInternalYes.UseVisualStyleBackColor = true;
            // 
            // rdoSMDRInternalNo
            // 
            resources.ApplyResources(this.rdoSMDRInternalNo, "rdoSMDRInternalNo");
            this.rdoSMDRInternalNo.Name = "rdoSMDRInternalNo";
            this.rdoSMDRInternalNo.TabStop = true;
            this.rdoSMDRInternalNo.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoSMDRInternalNo.UseVisualStyleBackColor = true;
            // 
            // mCallForwardNoAnswerTimerLabel
            // 
            resources.ApplyResources(this.mCallForwardNoAnswerTimerLabel, "mCallForwardNoAnswerTimerLabel");
            this.mCallForwardNoAnswerTimerLabel.Name = "mCallForwardNoAnswerTimerLabel";
            // 
            // mRecordedAnnouncementDevicePanel
            // 
            this.mRecordedAnnouncementDevicePanel.Controls.Add(this.mRecordedAnnouncementDeviceYesRadioButton);
            this.mRecordedAnnouncementDevicePanel.Controls.Add(this.mRecordedAnnouncementDeviceNoRadioButton);
            resources.ApplyResources(this.mRecordedAnnouncementDevicePanel, "mRecordedAnnouncementDevicePanel");
            this.mRecordedAnnouncementDevicePanel.Name = "mRecordedAnnouncementDevicePanel";
            // 
            // mRecordedAnnouncementDeviceYesRadioButton
            // 
            resources.ApplyResources(this.mRecordedAnnouncementDeviceYesRadioButton, "mRecordedAnnouncementDeviceYesRadioButton");
            this.mRecordedAnnouncementDeviceYesRadioButton.Name = "mRecordedAnnouncementDeviceYesRadioButton";
            this.mRecordedAnnouncementDeviceYesRadioButton.TabStop = true;
            this.mRecordedAnnouncementDeviceYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mRecordedAnnouncementDeviceYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mRecordedAnnouncementDeviceNoRadioButton
            // 
            resources.ApplyResources(this.mRecordedAnnouncementDeviceNoRadioButton, "mRecordedAnnouncementDeviceNoRadioButton");
            this.mRecordedAnnouncementDeviceNoRadioButton.Name = "mRecordedAnnouncementDeviceNoRadioButton";
            this.mRecordedAnnouncementDeviceNoRadioButton.TabStop = true;
            this.mRecordedAnnouncementDeviceNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mRecordedAnnouncementDeviceNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mSuppressSimulatedPanel
            // 
            this.mSuppressSimulatedPanel.Controls.Add(this.mSuppressSimulatedYesRadioButton);
            this.mSuppressSimulatedPanel.Controls.Add(this.mSuppressSimulatedNoRadioButton);
            resources.ApplyResources(this.mSuppressSimulatedPanel, "mSuppressSimulatedPanel");
            this.mSuppressSimulatedPanel.Name = "mSuppressSimulatedPanel";
            // 
            // mSuppressSimulatedYesRadioButton
            // 
            resources.ApplyResources(this.mSuppressSimulatedYesRadioButton, "mSuppressSimulatedYesRadioButton");
            this.mSuppressSimulatedYesRadioButton.Name = "mSuppressSimulatedYesRadioButton";
            this.mSuppressSimulatedYesRadioButton.TabStop = true;
            this.mSuppressSimulatedYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mSuppressSimulatedYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mSuppressSimulatedNoRadioButton
            // 
            resources.ApplyResources(this.mSuppressSimulatedNoRadioButton, "mSuppressSimulatedNoRadioButton");
            this.mSuppressSimulatedNoRadioButton.Name = "mSuppressSimulatedNoRadioButton";
            this.mSuppressSimulatedNoRadioButton.TabStop = true;
            this.mSuppressSimulatedNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mSuppressSimulatedNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mPublicNetworkAccessPanel
            // 
            this.mPublicNetworkAccessPanel.Controls.Add(this.mPublicNetworkAccessYesRadioButton);
            this.mPublicNetworkAccessPanel.Controls.Add(this.mPublicNetworkAccessNoRadioButton);
            resources.ApplyResources(this.mPublicNetworkAccessPanel, "mPublicNetworkAccessPanel");
            this.mPublicNetworkAccessPanel.Name = "mPublicNetworkAccessPanel";
            // 
            // mPublicNetworkAccessYesRadioButton
            // 
            resources.ApplyResources(this.mPublicNetworkAccessYesRadioButton, "mPublicNetworkAccessYesRadioButton");
            this.mPublicNetworkAccessYesRadioButton.Name = "mPublicNetworkAccessYesRadioButton";
            this.mPublicNetworkAccessYesRadioButton.TabStop = true;
            this.mPublicNetworkAccessYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mPublicNetworkAccessYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mPublicNetworkAccessNoRadioButton
            // 
            resources.ApplyResources(this.mPublicNetworkAccessNoRadioButton, "mPublicNetworkAccessNoRadioButton");
            this.mPublicNetworkAccessNoRadioButton.Name = "mPublicNetworkAccessNoRadioButton";
            this.mPublicNetworkAccessNoRadioButton.TabStop = true;
            this.mPublicNetworkAccessNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mPublicNetworkAccessNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDoNotDisturbPermanentPanel
            // 
            this.mDoNotDisturbPermanentPanel.Controls.Add(this.mDoNotDisturbPermanentYesRadioButton);
            this.mDoNotDisturbPermanentPanel.Controls.Add(this.mDoNotDisturbPermanentNoRadioButton);
            resources.ApplyResources(this.mDoNotDisturbPermanentPanel, "mDoNotDisturbPermanentPanel");
            this.mDoNotDisturbPermanentPanel.Name = "mDoNotDisturbPermanentPanel";
            // 
            // mDoNotDisturbPermanentYesRadioButton
            // 
            resources.ApplyResources(this.mDoNotDisturbPermanentYesRadioButton, "mDoNotDisturbPermanentYesRadioButton");
            this.mDoNotDisturbPermanentYesRadioButton.Name = "mDoNotDisturbPermanentYesRadioButton";
            this.mDoNotDisturbPermanentYesRadioButton.TabStop = true;
            this.mDoNotDisturbPermanentYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mDoNotDisturbPermanentYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDoNotDisturbPermanentNoRadioButton
            // 
            resources.ApplyResources(this.mDoNotDisturbPermanentNoRadioButton, "mDoNotDisturbPermanentNoRadioButton");
            this.mDoNotDisturbPermanentNoRadioButton.Name = "mDoNotDisturbPermanentNoRadioButton";
            this.mDoNotDisturbPermanentNoRadioButton.TabStop = true;
            this.mDoNotDisturbPermanentNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mDoNotDisturbPermanentNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDoNotDisturbPanel
            // 
            this.mDoNotDisturbPanel.Controls.Add(this.mDoNotDisturbYesRadioButton);
            this.mDoNotDisturbPanel.Controls.Add(this.mDoNotDisturbNoRadioButton);
            resources.ApplyResources(this.mDoNotDisturbPanel, "mDoNotDisturbPanel");
            this.mDoNotDisturbPanel.Name = "mDoNotDisturbPanel";
            // 
            // mDoNotDisturbYesRadioButton
            // 
            resources.ApplyResources(this.mDoNotDisturbYesRadioButton, "mDoNotDisturbYesRadioButton");
            this.mDoNotDisturbYesRadioButton.Name = "mDoNotDisturbYesRadioButton";
            this.mDoNotDisturbYesRadioButton.TabStop = true;
            this.mDoNotDisturbYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mDoNotDisturbYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDoNotDisturbNoRadioButton
            // 
            resources.ApplyResources(this.mDoNotDisturbNoRadioButton, "mDoNotDisturbNoRadioButton");
            this.mDoNotDisturbNoRadioButton.Name = "mDoNotDisturbNoRadioButton";
            this.mDoNotDisturbNoRadioButton.TabStop = true;
            this.mDoNotDisturbNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mDoNotDisturbNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mMessageWaitingPanel
            // 
            this.mMessageWaitingPanel.Controls.Add(this.mMessageWaitingYesRadioButton);
            this.mMessageWaitingPanel.Controls.Add(this.mMessageWaitingNoRadioButton);
            resources.ApplyResources(this.mMessageWaitingPanel, "mMessageWaitingPanel");
            this.mMessageWaitingPanel.Name = "mMessageWaitingPanel";
            // 
            // mMessageWaitingYesRadioButton
            // 
            resources.ApplyResources(this.mMessageWaitingYesRadioButton, "mMessageWaitingYesRadioButton");
            this.mMessageWaitingYesRadioButton.Name = "mMessageWaitingYesRadioButton";
            this.mMessageWaitingYesRadioButton.TabStop = true;
            this.mMessageWaitingYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mMessageWaitingYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mMessageWaitingNoRadioButton
            // 
            resources.ApplyResources(this.mMessageWaitingNoRadioButton, "mMessageWaitingNoRadioButton");
            this.mMessageWaitingNoRadioButton.Name = "mMessageWaitingNoRadioButton";
            this.mMessageWaitingNoRadioButton.TabStop = true;
            this.mMessageWaitingNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mMessageWaitingNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mSmdrExternalPanel
            // 
            this.mSmdrExternalPanel.Controls.Add(this.rdoSMDRExternalYes);
            this.mSmdrExternalPanel.Controls.Add(this.rdoSMDRExternalNo);
            resources.ApplyResources(this.mSmdrExternalPanel, "mSmdrExternalPanel");
            this.mSmdrExternalPanel.Name = "mSmdrExternalPanel";
            // 
            // rdoSMDRExternalYes
            // 
            resources.ApplyResources(this.rdoSMDRExternalYes, "rdoSMDRExternalYes");
            this.rdoSMDRExternalYes.Name = "rdoSMDRExternalYes";
            this.rdoSMDRExternalYes.TabStop = true;
            this.rdoSMDRExternalYes.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoSMDRExternalYes.UseVisualStyleBackColor = true;
            // 
            // rdoSMDRExternalNo
            // 
            resources.ApplyResources(this.rdoSMDRExternalNo, "rdoSMDRExternalNo");
            this.rdoSMDRExternalNo.Name = "rdoSMDRExternalNo";
            this.rdoSMDRExternalNo.TabStop = true;
            this.rdoSMDRExternalNo.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoSMDRExternalNo.UseVisualStyleBackColor = true;
            // 
            // mMonitorAllowedPanel
            // 
            this.mMonitorAllowedPanel.Controls.Add(this.rdoMonitorAllowedYes);
            this.mMonitorAllowedPanel.Controls.Add(this.rdoMonitorAllowedNo);
            resources.ApplyResources(this.mMonitorAllowedPanel, "mMonitorAllowedPanel");
            this.mMonitorAllowedPanel.Name = "mMonitorAllowedPanel";
            // 
            // rdoMonitorAllowedYes
            // 
            resources.ApplyResources(this.rdoMonitorAllowedYes, "rdoMonitorAllowedYes");
            this.rdoMonitorAllowedYes.Name = "rdoMonitorAllowedYes";
            this.rdoMonitorAllowedYes.TabStop = true;
            this.rdoMonitorAllowedYes.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoMonitorAllowedYes.UseVisualStyleBackColor = true;
            // 
            // rdoMonitorAllowedNo
            // 
            resources.ApplyResources(this.rdoMonitorAllowedNo, "rdoMonitorAllowedNo");
            this.rdoMonitorAllowedNo.Name = "rdoMonitorAllowedNo";
            this.rdoMonitorAllowedNo.TabStop = true;
            this.rdoMonitorAllowedNo.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoMonitorAllowedNo.UseVisualStyleBackColor = true;
            // 
            // mCallControlPanel
            // 
            this.mCallControlPanel.Controls.Add(this.rdoCallControlYes);
            this.mCallControlPanel.Controls.Add(this.rdoCallControlNo);
            resources.ApplyResources(this.mCallControlPanel, "mCallControlPanel");
            this.mCallControlPanel.Name = "mCallControlPanel";
            // 
            // rdoCallControlYes
            // 
            resources.ApplyResources(this.rdoCallControlYes, "rdoCallControlYes");
            this.rdoCallControlYes.Name = "rdoCallControlYes";
            this.rdoCallControlYes.TabStop = true;
            this.rdoCallControlYes.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoCallControlYes.UseVisualStyleBackColor = true;
            // 
            // rdoCallControlNo
            // 
            resources.ApplyResources(this.rdoCallControlNo, "rdoCallControlNo");
            this.rdoCallControlNo.Name = "rdoCallControlNo";
            this.rdoCallControlNo.TabStop = true;
            this.rdoCallControlNo.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.rdoCallControlNo.UseVisualStyleBackColor = true;
            // 
            // mCallForwardDelayLabel
            // 
            resources.ApplyResources(this.mCallForwardDelayLabel, "mCallForwardDelayLabel");
            this.mCallForwardDelayLabel.Name = "mCallForwardDelayLabel";
            // 
            // mCallForwardDelayPicker
            // 
            this.mCallForwardDelayPicker.BackColor = System.Drawing.Color.White;
            this.mCallForwardDelayPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCallForwardDelayPicker.ChangeSecondsManually = true;
            this.mCallForwardDelayPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mCallForwardDelayPicker, "mCallForwardDelayPicker");
            this.mCallForwardDelayPicker.MaximumValue = System.TimeSpan.Parse("00:02:05");
            this.mCallForwardDelayPicker.Name = "mCallForwardDelayPicker";
            this.mCallForwardDelayPicker.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mCallForwardDelayPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mCallForwardNoAnswerPicker
            // 
            this.mCallForwardNoAnswerPicker.BackColor = System.Drawing.Color.White;
            this.mCallForwardNoAnswerPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCallForwardNoAnswerPicker.ChangeSecondsManually = true;
            this.mCallForwardNoAnswerPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mCallForwardNoAnswerPicker, "mCallForwardNoAnswerPicker");
            this.mCallForwardNoAnswerPicker.MaximumValue = System.TimeSpan.Parse("00:02:05");
            this.mCallForwardNoAnswerPicker.Name = "mCallForwardNoAnswerPicker";
            this.mCallForwardNoAnswerPicker.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mCallForwardNoAnswerPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mMessageWaitingLabel
            // 
            resources.ApplyResources(this.mMessageWaitingLabel, "mMessageWaitingLabel");
            this.mMessageWaitingLabel.Name = "mMessageWaitingLabel";
            // 
            // mMessageWaitingAudibleToneNotificationLabel
            // 
            resources.ApplyResources(this.mMessageWaitingAudibleToneNotificationLabel, "mMessageWaitingAudibleToneNotificationLabel");
            this.mMessageWaitingAudibleToneNotificationLabel.Name = "mMessageWaitingAudibleToneNotificationLabel";
            // 
            // mDoNotDisturbLabel
            // 
            resources.ApplyResources(this.mDoNotDisturbLabel, "mDoNotDisturbLabel");
            this.mDoNotDisturbLabel.Name = "mDoNotDisturbLabel";
            // 
            // mDoNotDisturbPermanentLabel
            // 
            resources.ApplyResources(this.mDoNotDisturbPermanentLabel, "mDoNotDisturbPermanentLabel");
            this.mDoNotDisturbPermanentLabel.Name = "mDoNotDisturbPermanentLabel";
            // 
            // mPublicNetworkAccessLabel
            // 
            resources.ApplyResources(this.mPublicNetworkAccessLabel, "mPublicNetworkAccessLabel");
            this.mPublicNetworkAccessLabel.Name = "mPublicNetworkAccessLabel";
            // 
            // mSuppressSimulatedLabel
            // 
            resources.ApplyResources(this.mSuppressSimulatedLabel, "mSuppressSimulatedLabel");
            this.mSuppressSimulatedLabel.Name = "mSuppressSimulatedLabel";
            // 
            // mRecordedAnnouncementDeviceLabel
            // 
            resources.ApplyResources(this.mRecordedAnnouncementDeviceLabel, "mRecordedAnnouncementDeviceLabel");
            this.mRecordedAnnouncementDeviceLabel.Name = "mRecordedAnnouncementDeviceLabel";
            // 
            // mMessageWaitingAudibleToneNotificationPanel
            // 
            this.mMessageWaitingAudibleToneNotificationPanel.Controls.Add(this.mMessageWaitingAudibleToneNotificationYesRadioButton);
            this.mMessageWaitingAudibleToneNotificationPanel.Controls.Add(this.mMessageWaitingAudibleToneNotificationNoRadioButton);
            resources.ApplyResources(this.mMessageWaitingAudibleToneNotificationPanel, "mMessageWaitingAudibleToneNotificationPanel");
            this.mMessageWaitingAudibleToneNotificationPanel.Name = "mMessageWaitingAudibleToneNotificationPanel";
            // 
            // mMessageWaitingAudibleToneNotificationYesRadioButton
            // 
            resources.ApplyResources(this.mMessageWaitingAudibleToneNotificationYesRadioButton, "mMessageWaitingAudibleToneNotificationYesRadioButton");
            this.mMessageWaitingAudibleToneNotificationYesRadioButton.Name = "mMessageWaitingAudibleToneNotificationYesRadioButton";
            this.mMessageWaitingAudibleToneNotificationYesRadioButton.TabStop = true;
            this.mMessageWaitingAudibleToneNotificationYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mMessageWaitingAudibleToneNotificationYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mMessageWaitingAudibleToneNotificationNoRadioButton
            // 
            resources.ApplyResources(this.mMessageWaitingAudibleToneNotificationNoRadioButton, "mMessageWaitingAudibleToneNotificationNoRadioButton");
            this.mMessageWaitingAudibleToneNotificationNoRadioButton.Name = "mMessageWaitingAudibleToneNotificationNoRadioButton";
            this.mMessageWaitingAudibleToneNotificationNoRadioButton.TabStop = true;
            this.mMessageWaitingAudibleToneNotificationNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mMessageWaitingAudibleToneNotificationNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDefaultTypeComboBox
            // 
            resources.ApplyResources(this.mDefaultTypeComboBox, "mDefaultTypeComboBox");
            this.mDefaultTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDefaultTypeComboBox.FormattingEnabled = true;
            this.mDefaultTypeComboBox.Name = "mDefaultTypeComboBox";
            this.mDefaultTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnDefaultTypeChanged);
            // 
            // mVoiceMailPortLabel
            // 
            resources.ApplyResources(this.mVoiceMailPortLabel, "mVoiceMailPortLabel");
            this.mVoiceMailPortLabel.Name = "mVoiceMailPortLabel";
            // 
            // mVoiceMailPanel
            // 
            resources.ApplyResources(this.mVoiceMailPanel, "mVoiceMailPanel");
            this.mVoiceMailPanel.Controls.Add(this.mVoiceMailYesRadioButton);
            this.mVoiceMailPanel.Controls.Add(this.mVoiceMailNoRadioButton);
            this.mVoiceMailPanel.Name = "mVoiceMailPanel";
            // 
            // mVoiceMailYesRadioButton
            // 
            resources.ApplyResources(this.mVoiceMailYesRadioButton, "mVoiceMailYesRadioButton");
            this.mVoiceMailYesRadioButton.Name = "mVoiceMailYesRadioButton";
            this.mVoiceMailYesRadioButton.TabStop = true;
            this.mVoiceMailYesRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mVoiceMailYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // mVoiceMailNoRadioButton
            // 
            resources.ApplyResources(this.mVoiceMailNoRadioButton, "mVoiceMailNoRadioButton");
            this.mVoiceMailNoRadioButton.Name = "mVoiceMailNoRadioButton";
            this.mVoiceMailNoRadioButton.TabStop = true;
            this.mVoiceMailNoRadioButton.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mVoiceMailNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // mWorkTimerLabel
            // 
            resources.ApplyResources(this.mWorkTimerLabel, "mWorkTimerLabel");
            this.mWorkTimerLabel.Name = "mWorkTimerLabel";
            // 
            // mWorkTimerPicker
            // 
            this.mWorkTimerPicker.BackColor = System.Drawing.Color.White;
            this.mWorkTimerPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mWorkTimerPicker.ChangeSecondsManually = true;
            this.mWorkTimerPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mWorkTimerPicker, "mWorkTimerPicker");
            this.mWorkTimerPicker.MaximumValue = System.TimeSpan.Parse("04:00:00");
            this.mWorkTimerPicker.Name = "mWorkTimerPicker";
            this.mWorkTimerPicker.Tag = YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.mWorkTimerPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           
            this.HeaderVisible = false;
            this.Name = "COSPage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.mLayoutPanel.ResumeLayout(false);
            this.mLayoutPanel.PerformLayout();
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.ResumeLayout(false);
            this.mExternalHotDeskUserAnswerConfirmationLayoutPanel.PerformLayout();
            this.mAcceptHotDeskLoginPanel.ResumeLayout(false);
            this.mAcceptHotDeskLoginPanel.PerformLayout();
            this.mSmdrInterlPanel.ResumeLayout(false);
            this.mSmdrInterlPanel.PerformLayout();
            this.mRecordedAnnouncementDevicePanel.ResumeLayout(false);
            this.mRecordedAnnouncementDevicePanel.PerformLayout();
            this.mSuppressSimulatedPanel.ResumeLayout(false);
            this.mSuppressSimulatedPanel.PerformLayout();
            this.mPublicNetworkAccessPanel.ResumeLayout(false);
            this.mPublicNetworkAccessPanel.PerformLayout();
            this.mDoNotDisturbPermanentPanel.ResumeLayout(false);
            this.mDoNotDisturbPermanentPanel.PerformLayout();
            this.mDoNotDisturbPanel.ResumeLayout(false);
            this.mDoNotDisturbPanel.PerformLayout();
            this.mMessageWaitingPanel.ResumeLayout(false);
            this.mMessageWaitingPanel.PerformLayout();
            this.mSmdrExternalPanel.ResumeLayout(false);
            this.mSmdrExternalPanel.PerformLayout();
            this.mMonitorAllowedPanel.ResumeLayout(false);
            this.mMonitorAllowedPanel.PerformLayout();
            this.mCallControlPanel.ResumeLayout(false);
            this.mCallControlPanel.PerformLayout();
            this.mMessageWaitingAudibleToneNotificationPanel.ResumeLayout(false);
            this.mMessageWaitingAudibleToneNotificationPanel.PerformLayout();
            this.mVoiceMailPanel.ResumeLayout(false);
            this.mVoiceMailPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
