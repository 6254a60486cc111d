/*
 * Edits one COS record in a form of label and control rows, with yes/no radio pairs, time pickers,
 * a default-type list and a comment box. LoadState binds each control to a COS property, sets the
 * work-timer cap from the owning node, and then hands off to the base page. ResetState puts every
 * field back to its first type, No or zero. The fix-it handler resets, reloads and then validates.
 * Picking a default type also fills in an empty comment.
 */
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class COSPage : DataPageBase
    {
        public COSPage()
        {
            // This must run first: it creates every control used below and applies resource texts,
            // which the four label texts set next then overwrite.
            InitializeComponent();

            lblCallControlAllowed.Text = "HCI/CTI/TAPI call control allowed";
            lblMonitorAllowed.Text = "HCI/CTI/TAPI monitor allowed";
            lblSMDRExternal.Text = "SMDR external";
            lblSMDRInternal.Text = "SMDR internal";

            // The list holds every CosDefaultType value in declared order, so index 0 in
            // ResetState selects the first declared value.
            mDefaultTypeComboBox.DataSource = Enum.GetValues(typeof(CosDefaultType));

        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>The data source.</value>
        public COS DataSource
        {
            // The as cast gives null when the base page holds anything other than a COS, and
            // OnDefaultTypeChanged checks for that.
            get { return base.DataSource as COS; }
        }
        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Binding is suspended before the bindings below are registered.
            this.BindingSuspended = true;

            AddBoundControl(new BindingInfo(mDefaultTypeComboBox, COS.Properties.DefaultType));
            AddBoundControl(new BindingInfo(txtComment, COS.Properties.Comment));

            // Only the Yes button of each pair is bound. Its No partner sits in the same
            // FlowLayoutPanel, and WinForms radio buttons in one container exclude each other, so
            // checking No clears Yes.
            AddBoundControl(new BindingInfo(rdoCallControlYes, COS.Properties.CallControlAllowed));
            AddBoundControl(new BindingInfo(rdoMonitorAllowedYes, COS.Properties.MonitorAllowed));
            AddBoundControl(new BindingInfo(rdoSMDRExternalYes, COS.Properties.SMDRExternal));
            AddBoundControl(new BindingInfo(rdoSMDRInternalYes, COS.Properties.SMDRInternal));

            // The designer caps both call-forward pickers at 2 minutes 5 seconds. Unlike the work
            // timer below, these caps are not changed here.
            AddBoundControl(new BindingInfo(mCallForwardNoAnswerPicker, COS.Properties.CallForwardNoAnswerTimer));            
            AddBoundControl(new BindingInfo(mCallForwardDelayPicker, COS.Properties.CallForwardDelay));

            AddBoundControl(new BindingInfo(mMessageWaitingYesRadioButton, COS.Properties.MessageWaiting));
            AddBoundControl(new BindingInfo(mMessageWaitingAudibleToneNotificationYesRadioButton, COS.Properties.MessageWaitingAudibleToneNotification));

            AddBoundControl(new BindingInfo(mDoNotDisturbYesRadioButton, COS.Properties.DoNotDisbturb));
            AddBoundControl(new BindingInfo(mDoNotDisturbPermanentYesRadioButton, COS.Properties.DoNotDisbturbPermanent));

            AddBoundControl(new BindingInfo(mPublicNetworkAccessYesRadioButton, COS.Properties.PublicNetworkAccessViaDpnss));
            AddBoundControl(new BindingInfo(mSuppressSimulatedYesRadioButton, COS.Properties.SuppressSimulatedCallConnectMessageAfterIsdnProgress));
            AddBoundControl(new BindingInfo(mRecordedAnnouncementDeviceYesRadioButton, COS.Properties.RecordedAnnouncementDevice));

            AddBoundControl(new BindingInfo(mAcceptHotDeskLoginYesRadioButton, COS.Properties.AcceptHotDeskLogin));
            AddBoundControl(new BindingInfo(mVoiceMailYesRadioButton, COS.Properties.IsVoiceMailPort));
            AddBoundControl(new BindingInfo(mMessageLengthTimerPicker, COS.Properties.MessageLengthTimer));
            AddBoundControl(new BindingInfo(mExpectedOffHookTimerPicker, COS.Properties.ExpectedOffHookTimer));
            AddBoundControl(new BindingInfo(mExternalHotDeskUserAnswerConfirmationYesRadioButton, COS.Properties.ExternalHotDeskUserAnswerConfirmation));

            AddBoundControl(new BindingInfo(mWorkTimerPicker, COS.Properties.WorkTimer));
            // The designer caps this picker at four hours; here the cap is replaced by the owning
            // node's limit before base.LoadState when the node is an ICP3300MediaServer; any other
            // server type keeps the designer cap.
            ICP3300MediaServer tMediaServer = MediaServerBase.GetByID(DataSource.FKNode) as ICP3300MediaServer;
            if (tMediaServer != null)
                mWorkTimerPicker.MaximumValue = tMediaServer.MaxWorkTimer;

            // The base call comes last, so the bindings and the adjusted work-timer cap already
            // exist when it runs.
            base.LoadState();
        }
        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            // The base reset runs first, so the defaults set below are the values that remain.
            base.ResetState();

            // Index 0 is the first CosDefaultType in declared order. Setting it can raise
            // SelectedIndexChanged and so run OnDefaultTypeChanged.
            mDefaultTypeComboBox.SelectedIndex = 0;
            this.rdoCallControlNo.Checked = true;
            this.rdoMonitorAllowedNo.Checked = true;
            this.rdoSMDRExternalNo.Checked = true;
            this.rdoSMDRInternalNo.Checked = true;
            this.mMessageWaitingNoRadioButton.Checked = true;
            this.mMessageWaitingAudibleToneNotificationNoRadioButton.Checked = true;
            this.mDoNotDisturbNoRadioButton.Checked = true;
            this.mDoNotDisturbPermanentNoRadioButton.Checked = true;
            this.mPublicNetworkAccessNoRadioButton.Checked = true;
            this.mSuppressSimulatedNoRadioButton.Checked = true;
            this.mRecordedAnnouncementDeviceNoRadioButton.Checked = true;
            this.mAcceptHotDeskLoginNoRadioButton.Checked = true;
            this.mVoiceMailNoRadioButton.Checked = true;
            this.mMessageLengthTimerPicker.Value = TimeSpan.Zero;
            this.mExpectedOffHookTimerPicker.Value = TimeSpan.Zero;
            this.mExternalHotDeskUserAnswerConfirmationNoRadioButton.Checked = true;
        }

        protected override void informationBarControl_FixItClicked(object sender, EventArgs e)
        {
            base.informationBarControl_FixItClicked(sender, e);
            // ResetState puts the controls back to their defaults and LoadState then re-registers
            // the bindings. Validate runs only after both steps, so it sees the reloaded record.
            this.ResetState();
            this.LoadState();
            this.DataSource.Validate();
        }

        /// <summary>
        /// When a record is open, its comment is still empty and the chosen type is not None, this
        /// writes the type's converter text into the comment. The text is trimmed to the comment
        /// box's MaxLength. A comment that already has text, or a change to None, is left
        /// untouched.
        /// </summary>
        private void OnDefaultTypeChanged(object aSender, EventArgs aArgs)
        {
            COS tDataSource = this.DataSource;

            // SelectedItem can be null while the list has no selection, and the cast below would
            // fail then.
            if (mDefaultTypeComboBox.SelectedItem != null)
            {
                CosDefaultType tNewSelectedType = (CosDefaultType)mDefaultTypeComboBox.SelectedItem;

                if (tDataSource != null && tNewSelectedType != CosDefaultType.None &&
                    string.IsNullOrEmpty(tDataSource.Comment))
                {
                    tDataSource.Comment = StringUtil.TrimToLength(EnumUtil.TypeConverterToString(tNewSelectedType), this.txtComment.MaxLength);
                }
            }
        }
    }
}
