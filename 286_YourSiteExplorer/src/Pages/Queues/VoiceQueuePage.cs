/*
 * Backs the property page for a voice queue. The constructor configures the entity pickers and
 * hooks up the workflow buttons. LoadState binds every editor to a queue property, sets which tabs
 * are visible, prepares the workflow pickers and then calls the base load. Afterwards, a change of
 * MediaServerRefId reloads the membership grids and recomputes which tabs apply, because
 * Icp3300-type media servers get their own membership and option tabs. Selecting a workflow tab,
 * or picking and creating workflows, loads a Callflow into the shared App.WorkflowManager, hosted
 * in the matching designer surface.
 */
using Csla;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class VoiceQueuePage : QueuePageBase
    {
        /// <summary>
        /// Designer component container; it owns mToolTip and is disposed in Dispose when disposing
        /// is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabPageAdv mVoiceOptionsTabPage;
        private Label mPriorityLabel;
        private Label mUnavailabeLabel;
        private TextBox mUnavailableTextBox;
        /// <summary>
        /// Interflow timer editor; the designer limits it to between zero and one day, and it is
        /// bound to QueueBase InterflowTimer by name.
        /// </summary>
        private TimeSpanEditControl mInterflowTimerControl;
        private Label mInteflowDNLabel;
        private Label mInteflowToThisQueueUsesThisQueuesPriorityLabel;
        private TextBox mInterflowDirectoryNumberTextBox;
        private Label mInterflowTimeoutLabel;
        private Label mInterflowEnabledLabel;
        private Label mAllowOverflowToInterflowBeforeTimeOutLabel;
        private TableLayoutPanel tlp3300General;
        private FlowLayoutPanel mColumn2Panel;
        private TabPageAdv mRecordedAnnouncementsTab;
        private TableLayoutPanel mRecordingGeneralPanel;
        private TextBox mDtmfReceiverUnavailableAnswerPointDialableTextBox;
        private Label mDtmfReceiverUnavailableAnswerPointDialableLabel;
        private Label mDtmfReceiverUnavailableActionLabel;
        private Label mRepeatRecordingIntervalLabel;
        private Label mRepeatRecordingEnabledLabel;
        /// <summary>
        /// Repeat interval editor; the designer caps it at 54 minutes with a zero minimum.
        /// </summary>
        private TimeSpanEditControl mRepeatRecordingIntervalPicker;
        private CheckBox mRepeatRecordingEnabledCheckBox;
        private ComboBox mDtmfReceiverUnavailableActionComboBox;
        private TableLayoutPanel mRecordingPanel;
        private Label mRecordingInterflowDialingListLabel;
        private Label mReleaseReceiverLabel;
        private Label mEmbeddedMusicSourceLabel;
        private Label mAlternativeDialableLabel;
        /// <summary>
        /// Dialable pickers for recording slots 1 to 4; all four share
        /// GetRadPortOrHuntGroupDialable for display text and
        /// LaunchRecordingDialableSelectionDialog for selection.
        /// </summary>
        private EntityCollectionControl mRecording1DialableEntityControl;
        private TimeSpanEditControl mRecording1StartDelayPicker;
        private TimeSpanEditControl mRecording2StartDelayPicker;
        private TimeSpanEditControl mRecording3StartDelayPicker;
        private TimeSpanEditControl mRecording4StartDelayPicker;
        /// <summary>
        /// Dialing list spinners for recordings 1 to 4; the designer gives each a maximum of 86400.
        /// </summary>
        private NumericUpDownCustom mRecording1DialingListPicker;
        private NumericUpDownCustom mRecording2DialingListPicker;
        private NumericUpDownCustom mRecording3DialingListPicker;
        private NumericUpDownCustom mRecording4DialingListPicker;
        private CheckBox mRecording1ReleaseDigitCheckBox;
        private CheckBox mRecording2ReleaseDigitCheckBox;
        private CheckBox mRecording3ReleaseDigitCheckBox;
        private CheckBox mRecording4ReleaseDigitCheckBox;
        private NumericUpDownCustom mRecording1EmbeddedMusicSource;
        private NumericUpDownCustom mRecording2EmbeddedMusicSource;
        private NumericUpDownCustom mRecording3EmbeddedMusicSource;
        private NumericUpDownCustom mRecording4EmbeddedMusicSource;
        private TextBox mRecording1AlternativeDialableTextBox;
        private TextBox mRecording3AlternativeDialableTextBox;
        private TextBox mRecording4AlternativeDialableTextBox;
        private TextBox mRecording2AlternativeDialableTextBox;
        private EntityCollectionControl mRecording2DialableEntityControl;
        private EntityCollectionControl mRecording3DialableEntityControl;
        private EntityCollectionControl mRecording4DialableEntityControl;
        private Label mRecordingStartDelayLabel;
        private Label mRecordingDialableLabel;
        private CheckBox mInterflowUsesThisQueuesPriorityCheckBox;
        private CheckBox mAllowOverflowToInterflowBeforeTimeOutCheckBox;
        private CheckBox mInterflowEnabledCheckBox;
        private TabPageAdv mQueueControlTab;
        private TableLayoutPanel tableLayoutPanel2;
        private EntityCollectionControl mBusinessHoursSchedulePicker;
        private Label mBusinessHoursScheduleLabel;
        /// <summary>
        /// The queue control label and pickers are protected, so subclasses can reach them;
        /// SetQueueControlEnabledStatesTo toggles them together.
        /// </summary>
        protected Label mQueueControlPlanLabel;
        protected EntityCollectionControl mQueueControlPlanPicker;
        protected EntityCollectionControl mQueueControlSchedulePicker;
        protected Label mQueueControlScheduleLabel;
        private CheckBox mEnableQueueControlCheckBox;
        private Label mQueueControlLabel;
        private ToolTip mToolTip;
        private Label mAbandonCallbackWorkflowLabel;
        private Label mAbandonCallbackQueueLabel;
        private EntityCollectionControl mAbandonCallbackWorkflowPicker;
        private EntityCollectionControl mAbandonCallbackQueuePicker;
        /// <summary>
        /// HPiQ workflow tab; Toggle3300Options shows it only for Icp3300-type media servers.
        /// </summary>
        private TabPageAdv mHPiQWorkflow;
        private System.Windows.Forms.TableLayoutPanel tlpHPiQWorkflow;
        /// <summary>
        /// Picker for the HPiQ workflow ID, bound to QueueBase FKHPiQWorkflow in LoadState.
        /// </summary>
        protected EntityCollectionControl eccHPiQWorkflow;
        private System.Windows.Forms.Label lblHPiQWorkflow;
        /// <summary>
        /// WPF host in which App.WorkflowManager shows the HPiQ workflow designer; every HPiQ Load
        /// call passes it as the surface.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost ehHPiQWorkflow;

        /// <summary>
        /// Builds the designer controls, then overrides picker button visibility and wires the
        /// in-queue and HPiQ workflow events, which the designer file does not hook up.
        /// </summary>
        public VoiceQueuePage()
            : base()
        {
            // Must run first: every field used below is null until InitializeComponent creates it.
            this.InitializeComponent();

            mQueueControlSchedulePicker.ShowLaunchButton = true;
            mQueueControlSchedulePicker.ShowClearButton = true;

            mQueueControlPlanPicker.ShowLaunchButton = true;
            mQueueControlPlanPicker.ShowClearButton = true;

            mBusinessHoursSchedulePicker.ShowLaunchButton = true;
            mBusinessHoursSchedulePicker.ShowClearButton = true;

            ucMediaServer.ShowLaunchButton = true;

            // The work timer editor comes from the base class; here it is capped at four hours.
            tmeWorkTimerValue.MaximumValue = new TimeSpan(4, 0, 0);

            // Fills the DTMF action combo with every DtmfReceiverUnavailableAction value, so the
            // binding in LoadState can select the stored enum value.
            mDtmfReceiverUnavailableActionComboBox.DataSource = Enum.GetValues(typeof(DtmfReceiverUnavailableAction));

            this.InqueueWorkflowSelectionEntity.Visible = true;

            // With custom clear handling the control leaves clearing to
            // InqueueWorkflowSelectionEntity_ClearButtonClicked, which also resets the foreign key
            // and the routing setup.
            this.InqueueWorkflowSelectionEntity.CustomHandlingOfClear = true;
            // Display text is used as the value only until LoadState switches this to false,
            // before the control is bound to FKInQueueRoutingWorkflow.
            this.InqueueWorkflowSelectionEntity.UseDisplayTextAsValue = true;
            this.InqueueWorkflowSelectionEntity.ShowAddButton = true;
            this.InqueueWorkflowSelectionEntity.ShowClearButton = true;
            this.InqueueWorkflowSelectionEntity.ShowLaunchButton = true;

            this.InqueueWorkflowSelectionEntity.ClearButtonClicked += new EventHandler(InqueueWorkflowSelectionEntity_ClearButtonClicked);
            this.InqueueWorkflowSelectionEntity.LaunchAddNewDialog += new EventHandler(InqueueWorkflowSelectionEntity_LaunchAddNewDialog);
            this.InqueueWorkflowSelectionEntity.LaunchSelectionDialog += new EventHandler(InqueueWorkflowSelectionEntity_LaunchSelectionDialog);

            // One chained assignment sets four properties on each of the four recording pickers,
            // sixteen in all, to true.
            mRecording1DialableEntityControl.ShowLaunchButton =
            mRecording2DialableEntityControl.ShowLaunchButton =
            mRecording3DialableEntityControl.ShowLaunchButton =
            mRecording4DialableEntityControl.ShowLaunchButton =
            mRecording1DialableEntityControl.ShowClearButton =
            mRecording2DialableEntityControl.ShowClearButton =
            mRecording3DialableEntityControl.ShowClearButton =
            mRecording4DialableEntityControl.ShowClearButton =
            mRecording1DialableEntityControl.ShowDialableTextbox =
            mRecording2DialableEntityControl.ShowDialableTextbox =
            mRecording3DialableEntityControl.ShowDialableTextbox =
            mRecording4DialableEntityControl.ShowDialableTextbox =
            mRecording1DialableEntityControl.UseDisplayTextAsValue =
            mRecording2DialableEntityControl.UseDisplayTextAsValue =
            mRecording3DialableEntityControl.UseDisplayTextAsValue =
            mRecording4DialableEntityControl.UseDisplayTextAsValue = true;

            // All four recording pickers share one static clear handler, which relies on the
            // sender being the picker whose button was clicked.
            mRecording1DialableEntityControl.ClearButtonClicked += RecordingDialableEntityControl_ClearButtonClicked;
            mRecording2DialableEntityControl.ClearButtonClicked += RecordingDialableEntityControl_ClearButtonClicked;
            mRecording3DialableEntityControl.ClearButtonClicked += RecordingDialableEntityControl_ClearButtonClicked;
            mRecording4DialableEntityControl.ClearButtonClicked += RecordingDialableEntityControl_ClearButtonClicked;
            // The HPiQ picker gets add, clear and launch buttons; LoadState turns them on again so
            // they are visible after a reload too.
            this.eccHPiQWorkflow.ShowAddButton = true;
            this.eccHPiQWorkflow.ShowClearButton = true;
            this.eccHPiQWorkflow.ShowLaunchButton = true;

            this.eccHPiQWorkflow.ClearButtonClicked += new EventHandler(eccHPiQWorkflow_ClearButtonClicked);
            this.eccHPiQWorkflow.LaunchAddNewDialog += new EventHandler(eccHPiQWorkflow_LaunchAddNewDialog);
            this.eccHPiQWorkflow.LaunchSelectionDialog += new EventHandler(eccHPiQWorkflow_LaunchSelectionDialog);

            // Business hours picker setup is done by the base class helper once the launch and
            // clear buttons are enabled.
            this.SetupBusinessHoursPicker(mBusinessHoursSchedulePicker);
        }

        /// <summary>
        /// Registers the bindings, recomputes the Icp3300 tabs, prepares the workflow pickers and
        /// agent workflows, and only then calls base.LoadState. Binding is suspended first, so the
        /// AddBoundControl calls do not push values while the list is being built.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;

            // Some bindings pass the property name as a string and others pass the property info
            // itself; both overloads are in use for QueueBase and VoiceQueue properties.
            this.AddBoundControl(new BindingInfo(mUnavailableTextBox, QueueBase.Properties.UnavailableAnswerPointDirectoryNumber.Name));

            this.AddBoundControl(new BindingInfo(mInterflowEnabledCheckBox, VoiceQueue.Properties.InterflowEnabled));

            this.AddBoundControl(new BindingInfo(mInterflowDirectoryNumberTextBox, QueueBase.Properties.InterflowDirectoryNumber.Name));
            this.AddBoundControl(new BindingInfo(mInterflowTimerControl, QueueBase.Properties.InterflowTimer.Name));

            this.AddBoundControl(new BindingInfo(mAllowOverflowToInterflowBeforeTimeOutCheckBox, VoiceQueue.Properties.AllowOverflowToInterflowBeforeTimeOut));

            this.AddBoundControl(new BindingInfo(mInterflowUsesThisQueuesPriorityCheckBox, VoiceQueue.Properties.InterflowToThisQueueUsesThisQueuesPriority));

            // The extra arguments link the editor with its caption label; the repeat recording and
            // DTMF bindings pass true for both flags.
            this.AddBoundControl(new BindingInfo(mRepeatRecordingEnabledCheckBox, VoiceQueue.Properties.RepeatRecordingEnabled.Name, true, true, mRepeatRecordingEnabledLabel));

            this.AddBoundControl(new BindingInfo(mRepeatRecordingIntervalPicker, VoiceQueue.Properties.RepeatRecordingInterval.Name, true, true, mRepeatRecordingIntervalLabel));

            this.AddBoundControl(new BindingInfo(mDtmfReceiverUnavailableActionComboBox, VoiceQueue.Properties.DtmfReceiverUnavailableAction.Name, true, true, mDtmfReceiverUnavailableActionLabel));

            this.AddBoundControl(new BindingInfo(mDtmfReceiverUnavailableAnswerPointDialableTextBox, VoiceQueue.Properties.DtmfReceiverUnavailableAnswerPointDialable.Name, true, true, mDtmfReceiverUnavailableAnswerPointDialableLabel));

            // The schedule and plan pickers hold a Guid; DisplayMemberFunc turns that ID into a
            // name through the cached lookup list when the picker renders its text.
            this.AddBoundControl(new BindingInfo(mBusinessHoursSchedulePicker, QueueBase.Properties.BusinessHoursRefId.Name, false, true, this.mBusinessHoursScheduleLabel));
            this.mBusinessHoursSchedulePicker.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().FindNameByID(id);
            // The queue control checkbox is bound here, and OnEnableQueueControlCheckedChanged
            // also writes EnableQueueControl directly when the check changes.
            this.AddBoundControl(new BindingInfo(mEnableQueueControlCheckBox, QueueBase.Properties.EnableQueueControl));
            this.mQueueControlSchedulePicker.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().FindNameByID(id);
            this.AddBoundControl(new BindingInfo(mQueueControlSchedulePicker, QueueBase.Properties.QueueControlScheduleRefId.Name, false, true, this.mQueueControlScheduleLabel));
            this.mQueueControlPlanPicker.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<QueueControlPlanCollection>().FindNameByID(id);
            this.AddBoundControl(new BindingInfo(mQueueControlPlanPicker, QueueBase.Properties.QueueControlPlanRefId.Name, false, true, this.mQueueControlPlanLabel));

            // All four recording pickers resolve their stored ID to text in the same way: a
            // RAD-port hunt group first, then a VM-port extension.
            this.mRecording1DialableEntityControl.DisplayMemberFunc = mRecording2DialableEntityControl.DisplayMemberFunc = mRecording3DialableEntityControl.DisplayMemberFunc = mRecording4DialableEntityControl.DisplayMemberFunc = GetRadPortOrHuntGroupDialable;
            // Each recording slot binds six editors to the matching numbered VoiceQueue
            // properties; slots 2 to 4 repeat the pattern below.
            this.AddBoundControl(new BindingInfo(mRecording1DialableEntityControl, VoiceQueue.Properties.Recording1DialableNumber.Name));
            this.AddBoundControl(new BindingInfo(mRecording1StartDelayPicker, VoiceQueue.Properties.Recording1StartDelay.Name));
            this.AddBoundControl(new BindingInfo(mRecording1DialingListPicker, VoiceQueue.Properties.Recording1InterflowDialingList.Name));
            this.AddBoundControl(new BindingInfo(mRecording1ReleaseDigitCheckBox, VoiceQueue.Properties.Recording1ReleaseDigitReceiverAfterRecording.Name));
            this.AddBoundControl(new BindingInfo(mRecording1EmbeddedMusicSource, VoiceQueue.Properties.Recording1EmbeddedMusicSource.Name));
            this.AddBoundControl(new BindingInfo(mRecording1AlternativeDialableTextBox, VoiceQueue.Properties.Recording1AlternativeDialable.Name));
            this.AddBoundControl(new BindingInfo(mRecording2DialableEntityControl, VoiceQueue.Properties.Recording2DialableNumber.Name));
            this.AddBoundControl(new BindingInfo(mRecording2StartDelayPicker, VoiceQueue.Properties.Recording2StartDelay.Name));
            this.AddBoundControl(new BindingInfo(mRecording2DialingListPicker, VoiceQueue.Properties.Recording2InterflowDialingList.Name));
            this.AddBoundControl(new BindingInfo(mRecording2ReleaseDigitCheckBox, VoiceQueue.Properties.Recording2ReleaseDigitReceiverAfterRecording.Name));
            this.AddBoundControl(new BindingInfo(mRecording2EmbeddedMusicSource, VoiceQueue.Properties.Recording2EmbeddedMusicSource.Name));
            this.AddBoundControl(new BindingInfo(mRecording2AlternativeDialableTextBox, VoiceQueue.Properties.Recording2AlternativeDialable.Name));
            this.AddBoundControl(new BindingInfo(mRecording3DialableEntityControl, VoiceQueue.Properties.Recording3DialableNumber.Name));
            this.AddBoundControl(new BindingInfo(mRecording3StartDelayPicker, VoiceQueue.Properties.Recording3StartDelay.Name));
            this.AddBoundControl(new BindingInfo(mRecording3DialingListPicker, VoiceQueue.Properties.Recording3InterflowDialingList.Name));
            this.AddBoundControl(new BindingInfo(mRecording3ReleaseDigitCheckBox, VoiceQueue.Properties.Recording3ReleaseDigitReceiverAfterRecording.Name));
            this.AddBoundControl(new BindingInfo(mRecording3EmbeddedMusicSource, VoiceQueue.Properties.Recording3EmbeddedMusicSource.Name));
            this.AddBoundControl(new BindingInfo(mRecording3AlternativeDialableTextBox, VoiceQueue.Properties.Recording3AlternativeDialable.Name));
            this.AddBoundControl(new BindingInfo(mRecording4DialableEntityControl, VoiceQueue.Properties.Recording4DialableNumber.Name));
            this.AddBoundControl(new BindingInfo(mRecording4StartDelayPicker, VoiceQueue.Properties.Recording4StartDelay.Name));
            this.AddBoundControl(new BindingInfo(mRecording4DialingListPicker, VoiceQueue.Properties.Recording4InterflowDialingList.Name));
            this.AddBoundControl(new BindingInfo(mRecording4ReleaseDigitCheckBox, VoiceQueue.Properties.Recording4ReleaseDigitReceiverAfterRecording.Name));
            this.AddBoundControl(new BindingInfo(mRecording4EmbeddedMusicSource, VoiceQueue.Properties.Recording4EmbeddedMusicSource.Name));
            this.AddBoundControl(new BindingInfo(mRecording4AlternativeDialableTextBox, VoiceQueue.Properties.Recording4AlternativeDialable.Name));

            // Runs before base.LoadState, so the membership, voice options and HPiQ tabs already
            // match the media server when the base load completes.
            this.Toggle3300Options();

            // Switched off now, so the in-queue picker stores the callflow ID rather than its
            // display text once it is bound to FKInQueueRoutingWorkflow below.
            this.InqueueWorkflowSelectionEntity.UseDisplayTextAsValue = false;

            // The abandon-callback pickers are bound through BrowseEntityUtil to a subroutine ID
            // and a queue destination, each paired with its caption label.
            BrowseEntityUtil.BindToEntityControlTo<SubroutineCollection>(this, this.mAbandonCallbackWorkflowPicker, this.mAbandonCallbackWorkflowLabel, QueueBase.Properties.OutboundCallbackWorkflowAbandonId, true);
            BrowseEntityUtil.BindToEntityControlTo<QueueCollection>(this, this.mAbandonCallbackQueuePicker, this.mAbandonCallbackQueueLabel, QueueBase.Properties.CallbackAbandonDestination, true);
            // The in-queue routing picker is bound without a caption label, because null is passed
            // for it.
            BrowseEntityUtil.BindToEntityControlTo<CallflowCollection>(this, this.InqueueWorkflowSelectionEntity, null, QueueBase.Properties.FKInQueueRoutingWorkflow, true);

            this.eccHPiQWorkflow.UseDisplayTextAsValue = false;
            // The HPiQ picker shows the name of the callflow whose ID it holds, looked up in the
            // cached CallflowCollection.
            this.eccHPiQWorkflow.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<CallflowCollection>().FindNameByID(id);

            BrowseEntityUtil.BindToEntityControlTo<CallflowCollection>(this, this.eccHPiQWorkflow, null, QueueBase.Properties.FKHPiQWorkflow, true);

            // Agent workflows are set up before base.LoadState, in the override below.
            this.LoadCallflows();

            // The base load runs after every binding above is registered.
            base.LoadState();

            //open from left panel and in designer ?
            if (this.ParentForm is MainForm || (this.ParentForm is Tab && this.ParentForm.ParentForm is MainForm))
                this.mRoutingTabPage.TabVisible = App.LicenseInfo.HasIvrLicense;
            else
                this.mRoutingTabPage.TabVisible = false;

            //in case previous workflow still active
            this.eccAgentWorkflow.ShowAddButton = true;
            // These re-enable the agent workflow buttons after the base load; the comment above
            // says a previous workflow may still be active.
            this.eccAgentWorkflow.ShowClearButton = true;
            this.eccAgentWorkflow.ShowLaunchButton = true;
            // The HPiQ buttons are reset the same way, because add is hidden while a new HPiQ
            // workflow is being edited.
            this.eccHPiQWorkflow.ShowAddButton = true;
            this.eccHPiQWorkflow.ShowClearButton = true;
            this.eccHPiQWorkflow.ShowLaunchButton = true;

            //for SVQ, media server only created on message templates page, during installation
            if (this.DataSource.IsNew && LookUpManager.MediaServerVoiceOnly.Count() == 1)
                DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.First().ID;
        }

        /// <summary>
        /// Agent workflows are loaded only with an IVR, Elderix CC or SIP CC licence. They are
        /// never loaded for IVR-only installs or for reporting/call-accounting-only installs.
        /// </summary>
        private static Boolean CanLoadAgentWorkflows()
        {
            // For example, a licence with HasIvrLicense true but IsIvrOnly also true yields false,
            // because the first two conditions must both be false before any of the three licence
            // flags count.
            return !App.LicenseInfo.IsIvrOnly && !App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly && (App.LicenseInfo.HasIvrLicense || App.LicenseInfo.IsLicensedForElderixCC || App.LicenseInfo.IsLicensedForSIPCC);
        }

        /// <summary>
        /// Sets up the agent workflow once for a real-time queue, then always defers to the base
        /// implementation.
        /// </summary>
        protected override void LoadCallflows()
        {
            // mRoutingInitialized guards against running SetupAgentWorkflow a second time on the
            // same page.
            if (base.DataSource.IsRealTime && !this.mRoutingInitialized && CanLoadAgentWorkflows())
            {
                try
                {
                    // Property-changed events stay off while the agent workflow is set up, so the
                    // setup does not reach the bound editors or listeners as edits.
                    base.DataSource.RaisePropertyChangedEvents = false;

                    this.SetupAgentWorkflow();

                    // Marks the queue clean, so that changes made by the setup alone do not leave
                    // the page in a modified state.
                    this.DataSource.MarkClean();
                }
                finally
                {
                    // Events are set back to true in finally, even if the setup throws; the
                    // earlier value is not captured.
                    base.DataSource.RaisePropertyChangedEvents = true;
                }
            }

            // Runs whether or not the agent workflow block above ran.
            base.LoadCallflows();
        }

        /// <summary>
        /// After the base reset, each of the four recording pickers is reset individually.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            this.mRecording1DialableEntityControl.ResetState();
            this.mRecording2DialableEntityControl.ResetState();
            this.mRecording3DialableEntityControl.ResetState();
            this.mRecording4DialableEntityControl.ResetState();
        }

        /// <summary>
        /// The recording delay editors switch to manual seconds entry once the base page load has
        /// finished.
        /// </summary>
        public override void PageLoad()
        {
            base.PageLoad();

            this.mRecording1StartDelayPicker.ChangeSecondsManually = true;
            this.mRecording2StartDelayPicker.ChangeSecondsManually = true;
            this.mRecording3StartDelayPicker.ChangeSecondsManually = true;
            this.mRecording4StartDelayPicker.ChangeSecondsManually = true;

            // The queue control pickers start enabled or disabled to match the stored
            // EnableQueueControl; a null DataSource leaves them as they are.
            if (this.DataSource != null)
                this.SetQueueControlEnabledStatesTo(this.DataSource.EnableQueueControl);
        }

        /// <summary>
        /// Puts a placeholder banner on the reporting text box, which is shown while the box is
        /// empty.
        /// </summary>
        protected override void SetupBannerText()
        {
            this.bannerTextProvider1.SetBannerText(this.mReportingTextBox,
                                                   new BannerTextInfo
                                                   {
                                                       Visible = true,
                                                       Text = @"P###"
                                                   });
        }

        /// <summary>
        /// Icp3300-type queues load their members through LoadIcp3300MediaServerMemberSource
        /// instead of the base member source.
        /// </summary>
        protected override void InitializeMembershipControlDataSources()
        {
            if (this.IsIcp3300MediaType())
            {
                // This may run off the UI thread, so the label change is marshalled with Invoke
                // when the control requires it.
                if (mMembersLabel.InvokeRequired)
                {
                    mMembersLabel.Invoke(new MethodInvoker(() =>
                    {
                        this.mMembersLabel.Visible = false;
                    }));
                }
                else
                    this.mMembersLabel.Visible = false;

                this.LoadIcp3300MediaServerMemberSource();
            }
            else
                base.InitializeMembershipControlDataSources();
        }

        /// <summary>
        /// Reloads one page of members and non-members for the queue, then refreshes the member
        /// times without raising list events.
        /// </summary>
        private void LoadIcp3300MediaServerMemberSource()
        {
            QueueMemberCollection memberSource = null;
            IEntityMembership membershipEntity = this.DataSource;

            if (membershipEntity != null)
            {
                // Where and order-by clauses left from earlier loads are cleared first, so the
                // current sort is not combined with old criteria.
                membershipEntity.Members.ClearWhere().ClearOrderBy();
                membershipEntity.NonMembers.ClearWhere().ClearOrderBy();

                membershipEntity.Members.OrderBy(this.ColumnSortOrderByColumnsForMembers);
                membershipEntity.NonMembers.OrderBy(this.ColumnSortOrderByColumnsForNonMembers);

                // A new queue has no stored members, so only non-members are fetched; the page
                // indexes come from the paging state kept on the page.
                if (!this.DataSource.IsNew)
                    membershipEntity.LoadMembers(this.mCurrentPageMember, App.Options.PageSize);

                membershipEntity.LoadNonMembers(this.mCurrentPageNonMember, App.Options.PageSize);

                // The cast gives null if Members is not a QueueMemberCollection, and then the time
                // update below is skipped.
                memberSource = membershipEntity.Members as QueueMemberCollection;
            }

            if (memberSource != null)
            {
                // The current RaiseListChangedEvents value is captured so that finally can restore
                // exactly that value.
                Boolean raise = memberSource.RaiseListChangedEvents;

                try
                {
                    memberSource.RaiseListChangedEvents = false;

                    // List change events are off during this call, so grids bound to the
                    // collection are not refreshed once for every updated row.
                    memberSource.UpdateMemberTimes(null, null);
                }
                finally
                {
                    memberSource.RaiseListChangedEvents = raise;
                }
            }
        }

        /// <summary>
        /// Icp3300-type queues rebuild their own membership tab; other media types use the base
        /// behaviour.
        /// </summary>
        protected override void AfterMemberLoadComplete()
        {
            if (this.IsIcp3300MediaType())
                this.LoadIcp3300MsQueueMembershipTab();
            else
                base.AfterMemberLoadComplete();
        }

        /// <summary>
        /// Rebuilds both membership grids while keeping the sort that the user applied to the
        /// non-members grid.
        /// </summary>
        private void LoadIcp3300MsQueueMembershipTab()
        {
            this.mMembersLabel.Visible = false;
            // The grid data sources are detached before PopulateMembershipControlGrids binds them
            // again.
            this.dualGridMembershipControl.GridMembers.Grid.DataSource = null;
            this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

            // Clones of the non-members sort descriptors are kept, because the originals are
            // cleared next. For example, a descending sort on one column is cloned here and added
            // back after the grids are repopulated.
            List<SortColumnDescriptor> scds = new List<SortColumnDescriptor>();

            if (this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                scds.AddRange(this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Cast<SortColumnDescriptor>().Select(scd => scd.Clone()));
            }

            // Clearing the sort before rebinding means the grid is not sorted while it is being
            // filled.
            this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Clear();

            this.PopulateMembershipControlGrids();

            // Button states are refreshed only after the grids hold their new data.
            this.dualGridMembershipControl.UpdateButtonStates();

            // The saved sort is reapplied only if one existed; otherwise the non-members grid
            // stays unsorted.
            if (scds.Count > 0)
            {
                this.dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.AddRange(scds.ToArray());
            }
        }

        /// <summary>
        /// Binds both grids to the queue's member collections, sets up both pagers and then applies
        /// the column layout for the container's category.
        /// </summary>
        protected virtual void PopulateMembershipControlGrids()
        {
            IEntityCollection membersCollection;
            IEntityCollection nonMembersCollection;

            IEntityMembership membershipEntity = this.DataSource;
            if (membershipEntity != null)
            {
                membersCollection = membershipEntity.Members;
                nonMembersCollection = membershipEntity.NonMembers;

                // Members and NonMembers are bound directly to the two grids, so list events from
                // those collections reach the grids.
                this.dualGridMembershipControl.GridMembers.Grid.DataSource = membershipEntity.Members;
                this.dualGridMembershipControl.GridNonMembers.Grid.DataSource = membershipEntity.NonMembers;

                // When called off the UI thread, the pagers are set up later through BeginInvoke,
                // starting at page 1. On the UI thread they start at the current member and
                // non-member page indexes.
                if (this.dualGridMembershipControl.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.dualGridMembershipControl.MembersPagingControl.Initialize(1, membersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfMemberRecords());
                        this.dualGridMembershipControl.NonMembersPagingControl.Initialize(1, nonMembersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfNonMemberRecords());
                    }));
                }
                else
                {
                    // Initialize receives the current page, the row count loaded on that page, the
                    // page size and the total record count from the entity.
                    this.dualGridMembershipControl.MembersPagingControl.Initialize(this.mCurrentPageMember, membersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfMemberRecords());
                    this.dualGridMembershipControl.NonMembersPagingControl.Initialize(this.mCurrentPageNonMember, nonMembersCollection.Count, App.Options.PageSize, membershipEntity.GetTotalNumberOfNonMemberRecords());
                }

                // The column layout depends on the category of the container, resolved by App.
                this.DisplayColumns(App.GetCategoryForContainer(this.DataSourceContainer).ID);
            }
        }

        /// <summary>
        /// After the base handling, a change of media server reloads membership, recomputes the
        /// Icp3300 tabs and then notifies through OnMediaServerValueChanged.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            base.OnDataSourceChanged(sender, args);

            // The property name is compared without regard to case, and a null name is skipped
            // before Equals is called.
            if (args.ChangedPropertyName != null && args.ChangedPropertyName.Equals("MediaServerRefId", StringComparison.InvariantCultureIgnoreCase))
            {
                this.ReloadMembershipGrid();
                this.Toggle3300Options();

                this.OnMediaServerValueChanged();
            }
        }

        /// <summary>
        /// Icp3300-type queues rebind and repaint both membership grids before the base after-save
        /// logic runs.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs args)
        {
            if (this.DataSource != null && this.IsIcp3300MediaType())
            {
                this.PopulateMembershipControlGrids();

                this.dualGridMembershipControl.GridMembers.Grid.Refresh();
                this.dualGridMembershipControl.GridNonMembers.Grid.Refresh();
            }

            base.App_AfterSave(sender, args);

            // Once the queue is saved and no longer new, the dialable text box can no longer be
            // edited.
            if (this.DataSource != null && !this.DataSource.IsNew)
            {
                this.mDialableTextBox.Enabled = false;
            }
        }

        /// <summary>
        /// Unsubscribes the three in-queue workflow handlers that the constructor attached; a new
        /// delegate to the same method removes the existing subscription.
        /// </summary>
        protected override void AfterDispose()
        {
            base.AfterDispose();

            this.InqueueWorkflowSelectionEntity.ClearButtonClicked -= new EventHandler(InqueueWorkflowSelectionEntity_ClearButtonClicked);
            this.InqueueWorkflowSelectionEntity.LaunchAddNewDialog -= new EventHandler(InqueueWorkflowSelectionEntity_LaunchAddNewDialog);
            this.InqueueWorkflowSelectionEntity.LaunchSelectionDialog -= new EventHandler(InqueueWorkflowSelectionEntity_LaunchSelectionDialog);
        }

        /// <summary>
        /// Shows a single-select callflow browser and returns the chosen Callflow, or null if the
        /// dialog is cancelled or the selection is not a Callflow.
        /// </summary>
        protected Callflow LaunchSelectionDialog(WorkflowType workflowtype)
        {
            Callflow result = null;

            // Filter: Visible and EnableValidationRule, and then a group matching the given
            // workflow type or Fax. For VoiceChat this lists visible, validated VoiceChat or Fax
            // callflows.
            List<WhereInfo> whereInfoList = new List<WhereInfo>
            {
                new WhereInfo(Callflow.Properties.Visible, true),
                new WhereInfo(Callflow.Properties.EnableValidationRule, true),
                WhereInfo.BeginGroup(),
                CallflowCollection.WhereClauseByWorkflowType(workflowtype, CombinationOperator.And),
                CallflowCollection.WhereClauseByWorkflowType(WorkflowType.Fax, CombinationOperator.Or),
                WhereInfo.EndGroup()
            };

            // The dialog is disposed by the using block whatever the outcome; CallflowPage is
            // passed as its page.
            using (BrowseEntityCollectionDialog gfGridCollectionDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectCallflowTitle, new String[] { Callflow.Properties.Name.FieldName }, false, false, new CallflowPage()))
            {
                gfGridCollectionDialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(), whereInfoList);
                gfGridCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                gfGridCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (gfGridCollectionDialog.ShowDialog() == DialogResult.OK)
                {
                    result = gfGridCollectionDialog.GetSelectedRecord() as Callflow;
                }
            }

            return result;
        }


        //On Tab change load the existing workflow
        protected override void OnTabControlSelectedIndexChanged(object sender, EventArgs args)
        {
            // The sender is cast to TabControlAdv, so this handler is only meant for the tab
            // control's selection event.
            TabPageAdv selectedTab = ((TabControlAdv)sender).SelectedTab;

            // Nothing is loaded when routing cannot be edited; in that case even the workflow
            // manager is not cleared.
            if (selectedTab != null && this.DataSource.RoutingEditable)
            {
                // The agent workflow tab loads the agent workflow into its own host, with
                // read-only passed as false.
                if (selectedTab != null && selectedTab.Equals(this.mAgentWorkflowTab) && this.DataSource != null && this.DataSource.FKAgentWorkflow != Guid.Empty)
                {
                    App.WorkflowManager.Load(this.AgentWorkflow, this.AgentWorkflow.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), false, this.ehAgentWorkflow);
                }
                else if (selectedTab != null && selectedTab.Equals(this.mRoutingTabPage) && this.DataSource != null && this.DataSource.FKInQueueRoutingWorkflow != Guid.Empty)
                {
                    //if user already loaded designer before and made cancel, in that case load previous saved entity
                    if (this.DataSource.InqueueRoutingWorkflowEntity == null || !this.DataSource.InqueueRoutingWorkflowEntity.IsDirty)
                    {
                        // The routing setup runs without its default flag, add is hidden, and the
                        // saved callflow is fetched again, so changes left by a cancelled designer
                        // session are dropped. A dirty entity skips this block and keeps its
                        // edits.
                        this.SetupRouting(WorkflowType.VoiceChat, false);
                        this.InqueueWorkflowSelectionEntity.ShowAddButton = false;
                        this.DataSource.InqueueRoutingWorkflowEntity = Callflow.GetByID(this.DataSource.FKInQueueRoutingWorkflow);
                    }

                    // The routing designer uses the shared DesignSurfaceHost, and read-only
                    // follows App.VwmPortCallflowDeviceReadOnlyEnabled.
                    App.WorkflowManager.Load(this.DataSource.InqueueRoutingWorkflowEntity, this.DataSource.InqueueRoutingWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.DesignSurfaceHost);

                }
                else if (selectedTab != null && selectedTab.Equals(this.mHPiQWorkflow) && this.DataSource != null && this.DataSource.FKHPiQWorkflow != Guid.Empty)
                {
                    // The HPiQ entity is fetched from storage only if it is missing or unmodified,
                    // so unsaved HPiQ edits survive a tab switch.
                    if (this.DataSource.HPiQWorkflowEntity == null || !this.DataSource.HPiQWorkflowEntity.IsDirty)
                    {
                        this.DataSource.HPiQWorkflowEntity = Callflow.GetByID(this.DataSource.FKHPiQWorkflow);
                    }

                    // The HPiQ workflow is shown in ehHPiQWorkflow rather than in the routing
                    // host.
                    App.WorkflowManager.Load(this.DataSource.HPiQWorkflowEntity, this.DataSource.HPiQWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.ehHPiQWorkflow);

                }
                //No need to clear datasource as all binding will be updated when saving.
                else if (DataSource != null && (App.WorkflowManager.IsActive(this.DataSource.FKAgentWorkflow) || App.WorkflowManager.IsActive(this.DataSource.FKInQueueRoutingWorkflow) || App.WorkflowManager.IsActive(this.DataSource.FKMediaWorkflow) || App.WorkflowManager.IsActive(this.DataSource.FKHPiQWorkflow)))
                    App.WorkflowManager.Clear();
            }
        }

        /// <summary>
        /// Shows the HPiQ, membership and voice options tabs only for Icp3300-type media servers,
        /// and swaps the members label and panel the other way.
        /// </summary>
        private void Toggle3300Options()
        {
            this.mHPiQWorkflow.TabVisible = this.tabPageMembership.TabVisible = this.mVoiceOptionsTabPage.TabVisible = this.IsIcp3300MediaType();    //these 3300 properties, even thou defined on queue they are only used by a voice queue

            // The inverse of the voice options tab visibility: Icp3300 queues hide the members
            // label and flow panel, and other queues show them.
            this.mMembersLabel.Visible = !this.mVoiceOptionsTabPage.TabVisible;
            this.mMembersFlowLayoutPanel.Visible = !this.mVoiceOptionsTabPage.TabVisible;
        }

        /// <summary>
        /// Reads the media server from the queue's lookup value; a queue with no resolvable media
        /// server is treated as not Icp3300.
        /// </summary>
        private Boolean IsIcp3300MediaType()
        {
            IMediaServer mediaServer = this.DataSource.GetMediaServerLookupValue();

            // Both MockCallManager and Icp3300CallManager count as Icp3300-type here.
            return mediaServer != null && (mediaServer.MediaServerType == NodeTypes.MockCallManager || mediaServer.MediaServerType == NodeTypes.Icp3300CallManager);
        }

        /// <summary>
        /// Applies the saved grid layout of the given category to both membership grids: read-only
        /// columns, visible columns, widths and row height.
        /// </summary>
        private void DisplayColumns(Guid id)
        {
            GridColSizeHelper gridColSizeHelper = new GridColSizeHelper();
            // Without a saved category view the grids keep their current layout.
            CategoryView categoryView = App.Options.GetCategoryView(id);

            if (categoryView != null)
            {
                Grids grids = App.Options.GetPropertyPageGrids(categoryView);

                foreach (GridView gridView in grids)
                {
                    // The grid with ID MEMBER_GRID maps to the members grid; every other ID maps
                    // to the non-members grid.
                    GroupingFilteredList groupingFilteredList = gridView.ID == DataGroupPageBase.MEMBER_GRID ? this.dualGridMembershipControl.GridMembers : this.dualGridMembershipControl.GridNonMembers;

                    // The size helper is wired to one grid at a time and unwired at the end of
                    // each loop pass.
                    gridColSizeHelper.WireGrid(groupingFilteredList.Grid);

                    List<ColumnInfo> colInfos = gridView.ColumnInfos;
                    // Sorts the column infos in place by ColumnIndex; for example indexes 3, 1, 2
                    // become 1, 2, 3 before the widths are applied.
                    colInfos.Sort(delegate(ColumnInfo info1, ColumnInfo info2)
                                  { return info1.ColumnIndex.CompareTo(info2.ColumnIndex); });

                    // Visible columns are cleared so that only the saved list below is shown.
                    groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Clear();

                    foreach (ColumnInfo colInfo in gridView.ColumnInfos)
                    {
                        // A read-only column is locked both on its descriptor and on its record
                        // cells; names with no matching column are skipped.
                        if (colInfo.ReadOnly)
                        {
                            GridColumnDescriptor gridColumn = groupingFilteredList.Grid.TableDescriptor.Columns[colInfo.MappingName];

                            if (gridColumn != null)
                            {
                                gridColumn.ReadOnly = true;
                                gridColumn.Appearance.AnyRecordFieldCell.ReadOnly = true;
                            }
                        }
                    }

                    // Columns are added in saved order, and duplicates in the saved list are
                    // skipped through the Contains check.
                    foreach (String visibleColumn in gridView.VisibleColumns)
                    {
                        if (!groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Contains(visibleColumn))
                            groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Add(visibleColumn);
                    }

                    gridColSizeHelper.DisplayColumnWidths(colInfos, false, App.Options.DisplayLayout);

                    // A saved row height of zero leaves the grid's current height unchanged;
                    // otherwise it is applied to row index 1.
                    if (gridView.RowHeight != 0)
                        groupingFilteredList.Grid.TableModel.RowHeights[1] = gridView.RowHeight;

                    gridColSizeHelper.UnwireGrid();
                }
            }
        }

        /// <summary>
        /// Opens the outbound subroutine picker for the abandon-callback workflow ID.
        /// </summary>
        private void OnAbandonCallbackPlanLaunchSelectionDialog(object sender, EventArgs args)
        {
            BrowseEntityUtil.LaunchOutboundSubroutineSelectionDialog(this.DataSource, QueueBase.Properties.OutboundCallbackWorkflowAbandonId);
        }

        /// <summary>
        /// Opens the voice queue picker for the abandon-callback destination.
        /// </summary>
        private void OnAbandonQueueDestinationLaunchSelectionDialog(object sender, EventArgs args)
        {
            BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(this.DataSource, QueueBase.Properties.CallbackAbandonDestination);
        }

        /// <summary>
        /// Shows a dual browser of RAD-port hunt groups and VM-port extensions on the queue's media
        /// server, and writes the chosen ID to the given picker.
        /// </summary>
        private void LaunchRecordingDialableSelectionDialog(EntityCollectionControl lControl)
        {
            // Column captions for the two collections offered in the dialog.
            String[] strColumnNames = { Properties.Resources.HuntGroups, Properties.Resources.Extension };

            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> collections = new Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember>();

            // Hunt groups are restricted to the RADPort type on the same media server as the
            // queue, and show their dialable and name.
            collections.Add(new HuntGroupCollection().Where<HuntGroupType>(HuntGroup.Properties.Type, HuntGroupType.RADPort).Where<Guid>(HuntGroup.Properties.MediaServerRefId, this.DataSource.MediaServerRefId),
                new BrowseDualEntityCollectionDialogMember(new String[] { HuntGroup.Properties.Dialable.Name, HuntGroup.Properties.Name.Name }, typeof(HuntGroup), HuntGroup.New()));
            // Extensions are restricted to the VmPort type on the same media server, and show
            // their reporting number and name.
            collections.Add(new ExtensionCollection().Where<ExtensionType>(Extension.Properties.ExtType, ExtensionType.VmPort).Where<Guid>(Extension.Properties.MediaServerRefId, this.DataSource.MediaServerRefId),
                new BrowseDualEntityCollectionDialogMember(new String[] { Extension.Properties.Reporting.Name, Extension.Properties.Name.Name }, typeof(Extension), Extension.New()));

            // The picker's current value is passed to the dialog, which is disposed by the using
            // block.
            using (BrowseDualEntityCollectionDialog collectionDialog = new BrowseDualEntityCollectionDialog(Properties.Resources.SelectFromADeviceTitle, strColumnNames, collections, lControl.Value))
            {
                if (collectionDialog.ShowDialog() == DialogResult.OK)
                {
                    IEntity entity = collectionDialog.GetSelectedRecord();

                    // The picker keeps its value when no record is selected.
                    if (entity != null)
                        lControl.Value = entity.ID;
                }
            }
        }

        /// <summary>
        /// Each recording picker's launch event calls the shared dialog method with that slot's
        /// picker.
        /// </summary>
        private void mRecording1DialableEntityControl_LaunchSelectionDialog(object sender, EventArgs args)
        {
            this.LaunchRecordingDialableSelectionDialog(this.mRecording1DialableEntityControl);
        }

        private void mRecording2DialableEntityControl_LaunchSelectionDialog(object sender, EventArgs args)
        {
            this.LaunchRecordingDialableSelectionDialog(this.mRecording2DialableEntityControl);
        }

        private void mRecording3DialableEntityControl_LaunchSelectionDialog(object sender, EventArgs args)
        {
            this.LaunchRecordingDialableSelectionDialog(this.mRecording3DialableEntityControl);
        }

        private void mRecording4DialableEntityControl_LaunchSelectionDialog(object sender, EventArgs args)
        {
            this.LaunchRecordingDialableSelectionDialog(this.mRecording4DialableEntityControl);
        }

        /// <summary>
        /// Static because it uses only the sender; PerformClearAction empties the picker that
        /// raised the event.
        /// </summary>
        private static void RecordingDialableEntityControl_ClearButtonClicked(object sender, EventArgs args)
        {
            ((EntityCollectionControl)sender).PerformClearAction();
        }

        /// <summary>
        /// Lets the user pick a VoiceChat or Fax callflow as the in-queue routing workflow and
        /// opens it in the designer.
        /// </summary>
        void InqueueWorkflowSelectionEntity_LaunchSelectionDialog(object sender, EventArgs args)
        {
            Callflow value = this.LaunchSelectionDialog(WorkflowType.VoiceChat);

            // A cancelled dialog or non-editable routing leaves the picker, the foreign key and
            // the designer unchanged.
            if (value != null && this.DataSource.RoutingEditable)
            {
                // The picker value, the foreign key and the cached entity are all set to the
                // chosen callflow before the routing setup runs.
                this.InqueueWorkflowSelectionEntity.Value = value.ID;
                this.DataSource.FKInQueueRoutingWorkflow = value.ID;
                this.DataSource.InqueueRoutingWorkflowEntity = value;

                // SetupRouting runs here with its default second argument, unlike the clear and
                // tab-switch paths, which pass false.
                this.SetupRouting(WorkflowType.VoiceChat);

                App.WorkflowManager.Load(this.DataSource.InqueueRoutingWorkflowEntity, this.DataSource.InqueueRoutingWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.DesignSurfaceHost);
            }
        }

        void InqueueWorkflowSelectionEntity_LaunchAddNewDialog(object sender, EventArgs args)
        {
            //Start a new one
            this.DataSource.FKInQueueRoutingWorkflow = Guid.Empty;
            // The foreign key is emptied first, so the setup starts a new routing workflow instead
            // of loading the assigned one.
            this.SetupRouting(WorkflowType.VoiceChat);

            // The designer opens only if the setup produced an entity and routing is editable.
            if (this.DataSource.InqueueRoutingWorkflowEntity != null && this.DataSource.RoutingEditable)
            {
                this.InqueueWorkflowSelectionEntity.ShowAddButton = false;
                // Add is hidden while the new workflow is being edited, and the workflow is
                // flagged ContinuouslyExecute.
                this.DataSource.InqueueRoutingWorkflowEntity.ContinuouslyExecute = true;

                App.WorkflowManager.Load(this.DataSource.InqueueRoutingWorkflowEntity, this.DataSource.InqueueRoutingWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.DesignSurfaceHost);
            }
        }

        /// <summary>
        /// Clears the assigned routing workflow, restores the add button and runs the routing setup
        /// without its default flag.
        /// </summary>
        void InqueueWorkflowSelectionEntity_ClearButtonClicked(object sender, EventArgs args)
        {
            this.DataSource.FKInQueueRoutingWorkflow = Guid.Empty;
            this.InqueueWorkflowSelectionEntity.ShowAddButton = true;
            this.SetupRouting(WorkflowType.VoiceChat, false);
        }

        /// <summary>
        /// Clearing sets the picker to Guid.Empty, which the binding carries to the queue property.
        /// </summary>
        private void OnAbandonQueueDestinationClearButtonClicked(object sender, EventArgs args)
        {
            this.mAbandonCallbackQueuePicker.Value = Guid.Empty;
        }

        private void OnAbandonCallbackPlanClearButtonClicked(object sender, EventArgs args)
        {
            this.mAbandonCallbackWorkflowPicker.Value = Guid.Empty;
        }

        /// <summary>
        /// Finds the reporting text for an ID, checking RAD-port hunt groups first and then VM-port
        /// extensions. Returns an empty string when neither matches, for example for Guid.Empty.
        /// </summary>
        static String GetRadPortOrHuntGroupDialable(Guid aId)
        {
            String result = String.Empty;

            HuntGroup huntGroup = LookUpManager.HuntGroups.FirstOrDefault(hg => hg.Type == HuntGroupType.RADPort && hg.ID.Equals(aId));

            // When a hunt group matches, the extension lookup is skipped entirely.
            if (!Object.Equals(huntGroup, null))
            {
                result = huntGroup.Reporting;
            }
            else
            {
                Extension extension = LookUpManager.Extensions.FirstOrDefault(ext => ext.ExtType == ExtensionType.VmPort && ext.ID.Equals(aId));

                if (!Object.Equals(extension, null))
                {
                    result = extension.Reporting;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the checkbox state to the queue and enables or disables the schedule and plan
        /// editors to match; nothing happens with no DataSource.
        /// </summary>
        private void OnEnableQueueControlCheckedChanged(object sender, EventArgs args)
        {
            if (this.DataSource != null)
            {
                this.DataSource.EnableQueueControl = this.mEnableQueueControlCheckBox.Checked;
                this.SetQueueControlEnabledStatesTo(this.mEnableQueueControlCheckBox.Checked);
            }
        }

        /// <summary>
        /// Shows a business schedule browser with the current schedule checked and sorted first,
        /// and stores the choice as the queue control schedule.
        /// </summary>
        private void OnQueueControlScheduleLaunchSelectionDialog(object sender, EventArgs args)
        {
            QueueBase qEntity = this.DataSource;

            if (qEntity != null)
            {
                using (BrowseEntityCollectionDialog singleSelectDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectScheduleTitle, new String[] { BusinessSchedule.Properties.Name.Name }))
                {
                    // An empty schedule ID means nothing is pre-checked or sorted.
                    if (qEntity.QueueControlScheduleRefId != Guid.Empty)
                    {
                        singleSelectDialog.GroupingFilteredpagedList.CheckEntity(qEntity.QueueControlScheduleRefId);
                        singleSelectDialog.GroupingFilteredpagedList.SortByChecked = true;
                    }

                    singleSelectDialog.SetDataSource<BusinessScheduleCollection, BusinessSchedule>(jaltaRen.Configuration.BusinessObjects.BusinessSchedule.New());
                    singleSelectDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                    singleSelectDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                    if (singleSelectDialog.ShowDialog() == DialogResult.OK)
                    {
                        BusinessSchedule businessSchedule = (BusinessSchedule)singleSelectDialog.GetSelectedRecord();
                        // An OK with no selected record clears the schedule to Guid.Empty.
                        mQueueControlSchedulePicker.Value = businessSchedule == null ? Guid.Empty : businessSchedule.ID;
                        this.DataSource.QueueControlScheduleRefId = mQueueControlSchedulePicker.Value;
                        // The text is refreshed by hand, because the value and the property were
                        // set directly.
                        this.mQueueControlSchedulePicker.RefreshText();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the schedule dialog, for queue control plans, but this browser also allows
        /// adding, editing through QueueControlPlanPage, and deleting.
        /// </summary>
        private void OnQueueControlPlanLaunchSelectionDialog(object sender, EventArgs args)
        {
            QueueBase qEntity = this.DataSource;

            if (qEntity != null)
            {
                using (BrowseEntityCollectionDialog singleSelectDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSiteTitle, new String[] { QueueControlPlan.Properties.Name.Name },
                                                                                                          true, true, new QueueControlPlanPage()))
                {
                    singleSelectDialog.EnableDelete = true;

                    if (qEntity.QueueControlPlanRefId != Guid.Empty)
                    {
                        singleSelectDialog.GroupingFilteredpagedList.CheckEntity(qEntity.QueueControlPlanRefId);
                        singleSelectDialog.GroupingFilteredpagedList.SortByChecked = true;
                    }

                    singleSelectDialog.SetDataSource<QueueControlPlanCollection, QueueControlPlan>(jaltaRen.Configuration.BusinessObjects.QueueControlPlan.New());
                    singleSelectDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                    singleSelectDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                    if (singleSelectDialog.ShowDialog() == DialogResult.OK)
                    {
                        QueueControlPlan queueControlPlan = (QueueControlPlan)singleSelectDialog.GetSelectedRecord();

                        // An OK with no selected record clears the plan to Guid.Empty; the picker
                        // text is then refreshed.
                        mQueueControlPlanPicker.Value = queueControlPlan == null ? Guid.Empty : queueControlPlan.ID;
                        this.DataSource.QueueControlPlanRefId = mQueueControlPlanPicker.Value;

                        this.mQueueControlPlanPicker.RefreshText();
                    }
                }
            }
        }

        /// <summary>
        /// The labels and pickers for schedule and plan are enabled and disabled together; the
        /// checkbox itself stays enabled.
        /// </summary>
        private void SetQueueControlEnabledStatesTo(Boolean enabled)
        {
            this.mQueueControlScheduleLabel.Enabled = enabled;
            this.mQueueControlSchedulePicker.Enabled = enabled;
            this.mQueueControlPlanLabel.Enabled = enabled;
            this.mQueueControlPlanPicker.Enabled = enabled;
        }

        /// <summary>
        /// Removes the HPiQ workflow from the queue, restores the add button and clears whatever
        /// the workflow manager shows.
        /// </summary>
        void eccHPiQWorkflow_ClearButtonClicked(object sender, EventArgs args)
        {
            this.DataSource.FKHPiQWorkflow = Guid.Empty;
            this.eccHPiQWorkflow.ShowAddButton = true;
            App.WorkflowManager.Clear();
        }

        /// <summary>
        /// Starts a new HPiQ workflow: the foreign key is emptied, SetupHPiQ runs, and if an entity
        /// exists and routing is editable it is shown in the HPiQ host.
        /// </summary>
        void eccHPiQWorkflow_LaunchAddNewDialog(object sender, EventArgs args)
        {
            this.DataSource.FKHPiQWorkflow = Guid.Empty;
            this.SetupHPiQ();

            if (this.DataSource.HPiQWorkflowEntity != null && this.DataSource.RoutingEditable)
            {
                // Add stays hidden while the new workflow is open; the picker takes the new
                // entity's ID and is redrawn.
                this.eccHPiQWorkflow.ShowAddButton = false;
                this.DataSource.HPiQWorkflowEntity.ContinuouslyExecute = true;

                this.eccHPiQWorkflow.Value = this.DataSource.HPiQWorkflowEntity.ID;
                this.eccHPiQWorkflow.Refresh();
                App.WorkflowManager.Load(this.DataSource.HPiQWorkflowEntity, this.DataSource.HPiQWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.ehHPiQWorkflow);
            }
        }

        /// <summary>
        /// Lets the user pick an HPiQ or Fax callflow and shows it in the HPiQ designer host.
        /// </summary>
        void eccHPiQWorkflow_LaunchSelectionDialog(object sender, EventArgs args)
        {
            Callflow value = this.LaunchSelectionDialog(WorkflowType.HPiQ);

            if (value != null && this.DataSource.RoutingEditable)
            {
                // The foreign key, the picker value and text, and the cached entity are set before
                // the designer loads.
                this.DataSource.FKHPiQWorkflow = value.ID;
                this.eccHPiQWorkflow.Value = value.ID;
                this.eccHPiQWorkflow.RefreshText();

                this.DataSource.HPiQWorkflowEntity = value;

                // Whatever the manager currently shows is cleared before the chosen HPiQ workflow
                // is loaded.
                App.WorkflowManager.Clear();
                App.WorkflowManager.Load(this.DataSource.HPiQWorkflowEntity, this.DataSource.HPiQWorkflowEntity.Type, GetPlatformType(this.DataSource), GetMediaServer(this.DataSource), App.VwmPortCallflowDeviceReadOnlyEnabled, this.ehHPiQWorkflow);
            }
        }

        private void VoiceQueuePage_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on explicit disposal, not from a finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoiceQueuePage));
            this.mVoiceOptionsTabPage = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlp3300General = new System.Windows.Forms.TableLayoutPanel();
            this.mAbandonCallbackWorkflowPicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mAbandonCallbackQueuePicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mAbandonCallbackWorkflowLabel = new System.Windows.Forms.Label();
            this.mAbandonCallbackQueueLabel = new System.Windows.Forms.Label();
            this.mInterflowUsesThisQueuesPriorityCheckBox = new System.Windows.Forms.CheckBox();
            this.mAllowOverflowToInterflowBeforeTimeOutCheckBox = new System.Windows.Forms.CheckBox();
            this.mInterflowEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.mUnavailableTextBox = new System.Windows.Forms.TextBox();
            this.mInterflowDirectoryNumberTextBox = new System.Windows.Forms.TextBox();
            this.mInterflowTimerControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mInteflowToThisQueueUsesThisQueuesPriorityLabel = new System.Windows.Forms.Label();
            this.mAllowOverflowToInterflowBeforeTimeOutLabel = new System.Windows.Forms.Label();
            this.mInterflowTimeoutLabel = new System.Windows.Forms.Label();
            this.mUnavailabeLabel = new System.Windows.Forms.Label();
            this.mInterflowEnabledLabel = new System.Windows.Forms.Label();
            this.mInteflowDNLabel = new System.Windows.Forms.Label();
            this.mPriorityLabel = new System.Windows.Forms.Label();
            this.mColumn2Panel = new System.Windows.Forms.FlowLayoutPanel();
            this.mRecordedAnnouncementsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mRecordingGeneralPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDtmfReceiverUnavailableAnswerPointDialableTextBox = new System.Windows.Forms.TextBox();
            this.mDtmfReceiverUnavailableAnswerPointDialableLabel = new System.Windows.Forms.Label();
            this.mDtmfReceiverUnavailableActionLabel = new System.Windows.Forms.Label();
            this.mRepeatRecordingIntervalLabel = new System.Windows.Forms.Label();
            this.mRepeatRecordingEnabledLabel = new System.Windows.Forms.Label();
            this.mRepeatRecordingIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mRepeatRecordingEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.mDtmfReceiverUnavailableActionComboBox = new System.Windows.Forms.ComboBox();
            this.mRecordingPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mRecordingInterflowDialingListLabel = new System.Windows.Forms.Label();
            this.mReleaseReceiverLabel = new System.Windows.Forms.Label();
            this.mEmbeddedMusicSourceLabel = new System.Windows.Forms.Label();
            this.mAlternativeDialableLabel = new System.Windows.Forms.Label();
            this.mRecording1DialableEntityControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mRecording1StartDelayPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mRecording2StartDelayPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mRecording3StartDelayPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mRecording4StartDelayPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mRecording1DialingListPicker = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording2DialingListPicker = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording3DialingListPicker = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording4DialingListPicker = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording1ReleaseDigitCheckBox = new System.Windows.Forms.CheckBox();
            this.mRecording2ReleaseDigitCheckBox = new System.Windows.Forms.CheckBox();
            this.mRecording3ReleaseDigitCheckBox = new System.Windows.Forms.CheckBox();
            this.mRecording4ReleaseDigitCheckBox = new System.Windows.Forms.CheckBox();
            this.mRecording1EmbeddedMusicSource = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording2EmbeddedMusicSource = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording3EmbeddedMusicSource = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording4EmbeddedMusicSource = new YourSiteExplorer.Controls.NumericUpDownCustom();
            this.mRecording1AlternativeDialableTextBox = new System.Windows.Forms.TextBox();
            this.mRecording3AlternativeDialableTextBox = new System.Windows.Forms.TextBox();
            this.mRecording4AlternativeDialableTextBox = new System.Windows.Forms.TextBox();
            this.mRecording2AlternativeDialableTextBox = new System.Windows.Forms.TextBox();
            this.mRecording2DialableEntityControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mRecording3DialableEntityControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mRecording4DialableEntityControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mRecordingStartDelayLabel = new System.Windows.Forms.Label();
            this.mRecordingDialableLabel = new System.Windows.Forms.Label();
            this.mQueueControlTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mBusinessHoursSchedulePicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mBusinessHoursScheduleLabel = new System.Windows.Forms.Label();
            this.mQueueControlPlanLabel = new System.Windows.Forms.Label();
            this.mQueueControlPlanPicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mQueueControlSchedulePicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mQueueControlScheduleLabel = new System.Windows.Forms.Label();
            this.mEnableQueueControlCheckBox = new System.Windows.Forms.CheckBox();
            this.mQueueControlLabel = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mHPiQWorkflow = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tlpHPiQWorkflow = new System.Windows.Forms.TableLayoutPanel();
            this.eccHPiQWorkflow = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblHPiQWorkflow = new System.Windows.Forms.Label();
            this.ehHPiQWorkflow = new System.Windows.Forms.Integration.ElementHost();
            this.mTopControlsContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
            this.tabControlAdv.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mVoiceOptionsTabPage.SuspendLayout();
            this.tlp3300General.SuspendLayout();
            this.mRecordedAnnouncementsTab.SuspendLayout();
            this.mRecordingGeneralPanel.SuspendLayout();
            this.mRecordingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording1DialingListPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording2DialingListPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording3DialingListPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording4DialingListPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording1EmbeddedMusicSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording2EmbeddedMusicSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording3EmbeddedMusicSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording4EmbeddedMusicSource)).BeginInit();
            this.mQueueControlTab.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.mHPiQWorkflow.SuspendLayout();
            this.tlpHPiQWorkflow.SuspendLayout();
            this.SuspendLayout();
            // 
            // mQueueSpectrumTab
            // 
            resources.ApplyResources(this.mQueueSpectrumTab, "mQueueSpectrumTab");
            // 
            // mTopControlsContainerPanel
            // 
            this.mTopControlsContainerPanel.Controls.Add(this.mColumn2Panel);
            resources.ApplyResources(this.mTopControlsContainerPanel, "mTopControlsContainerPanel");
            this.mTopControlsContainerPanel.Controls.SetChildIndex(this.mColumn2Panel, 0);
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.Controls.Add(this.mVoiceOptionsTabPage);
            this.tabControlAdv.Controls.Add(this.mRecordedAnnouncementsTab);
            this.tabControlAdv.Controls.Add(this.mQueueControlTab);
            this.tabControlAdv.Controls.Add(this.mHPiQWorkflow);
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.SetChildIndex(this.mHPiQWorkflow, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueControlTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mRecordedAnnouncementsTab, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mVoiceOptionsTabPage, 0);
            this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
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
            // mVoiceOptionsTabPage
            // 
            resources.ApplyResources(this.mVoiceOptionsTabPage, "mVoiceOptionsTabPage");
            this.mVoiceOptionsTabPage.Controls.Add(this.tlp3300General);
            this.mVoiceOptionsTabPage.Cursor = System.Windows.Forms.Cursors.Default;
            this.mVoiceOptionsTabPage.Image = null;
            this.mVoiceOptionsTabPage.ImageSize = new System.Drawing.Size(16, 16);
            this.mVoiceOptionsTabPage.Name = "mVoiceOptionsTabPage";
            this.mVoiceOptionsTabPage.ShowCloseButton = true;
            this.mVoiceOptionsTabPage.TabBackColor = System.Drawing.Color.Transparent;
            this.mVoiceOptionsTabPage.ThemesEnabled = true;
            // 
            // tlp3300General
            // 
            resources.ApplyResources(this.tlp3300General, "tlp3300General");
            this.tlp3300General.Controls.Add(this.mAbandonCallbackWorkflowPicker, 1, 9);
            this.tlp3300General.Controls.Add(this.mAbandonCallbackQueuePicker, 1, 8);
            this.tlp3300General.Controls.Add(this.mAbandonCallbackWorkflowLabel, 0, 9);
            this.tlp3300General.Controls.Add(this.mAbandonCallbackQueueLabel, 0, 8);
            this.tlp3300General.Controls.Add(this.mInterflowUsesThisQueuesPriorityCheckBox, 1, 6);
            this.tlp3300General.Controls.Add(this.mAllowOverflowToInterflowBeforeTimeOutCheckBox, 1, 5);
            this.tlp3300General.Controls.Add(this.mInterflowEnabledCheckBox, 1, 2);
            this.tlp3300General.Controls.Add(this.mUnavailableTextBox, 1, 1);
            this.tlp3300General.Controls.Add(this.mInterflowDirectoryNumberTextBox, 1, 4);
            this.tlp3300General.Controls.Add(this.mInterflowTimerControl, 1, 3);
            this.tlp3300General.Controls.Add(this.mInteflowToThisQueueUsesThisQueuesPriorityLabel, 0, 6);
            this.tlp3300General.Controls.Add(this.mAllowOverflowToInterflowBeforeTimeOutLabel, 0, 5);
            this.tlp3300General.Controls.Add(this.mInterflowTimeoutLabel, 0, 3);
            this.tlp3300General.Controls.Add(this.mUnavailabeLabel, 0, 1);
            this.tlp3300General.Controls.Add(this.mInterflowEnabledLabel, 0, 2);
            this.tlp3300General.Controls.Add(this.mInteflowDNLabel, 0, 4);
            this.tlp3300General.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlp3300General.Name = "tlp3300General";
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
            this.mAbandonCallbackWorkflowPicker.LaunchSelectionDialog += new System.EventHandler(this.OnAbandonCallbackPlanLaunchSelectionDialog);
            this.mAbandonCallbackWorkflowPicker.ClearButtonClicked += new System.EventHandler(this.OnAbandonCallbackPlanClearButtonClicked);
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
            this.mAbandonCallbackQueuePicker.LaunchSelectionDialog += new System.EventHandler(this.OnAbandonQueueDestinationLaunchSelectionDialog);
            this.mAbandonCallbackQueuePicker.ClearButtonClicked += new System.EventHandler(this.OnAbandonQueueDestinationClearButtonClicked);
            // 
            // mAbandonCallbackWorkflowLabel
            // 
            this.mAbandonCallbackWorkflowLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAbandonCallbackWorkflowLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAbandonCallbackWorkflowLabel, "mAbandonCallbackWorkflowLabel");
            this.mAbandonCallbackWorkflowLabel.Name = "mAbandonCallbackWorkflowLabel";
            // 
            // mAbandonCallbackQueueLabel
            // 
            this.mAbandonCallbackQueueLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAbandonCallbackQueueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAbandonCallbackQueueLabel, "mAbandonCallbackQueueLabel");
            this.mAbandonCallbackQueueLabel.Name = "mAbandonCallbackQueueLabel";
            // 
            // mInterflowUsesThisQueuesPriorityCheckBox
            // 
            resources.ApplyResources(this.mInterflowUsesThisQueuesPriorityCheckBox, "mInterflowUsesThisQueuesPriorityCheckBox");
            this.mInterflowUsesThisQueuesPriorityCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInterflowUsesThisQueuesPriorityCheckBox.Name = "mInterflowUsesThisQueuesPriorityCheckBox";
            this.mInterflowUsesThisQueuesPriorityCheckBox.UseVisualStyleBackColor = true;
            // 
            // mAllowOverflowToInterflowBeforeTimeOutCheckBox
            // 
            resources.ApplyResources(this.mAllowOverflowToInterflowBeforeTimeOutCheckBox, "mAllowOverflowToInterflowBeforeTimeOutCheckBox");
            this.mAllowOverflowToInterflowBeforeTimeOutCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAllowOverflowToInterflowBeforeTimeOutCheckBox.Name = "mAllowOverflowToInterflowBeforeTimeOutCheckBox";
            this.mAllowOverflowToInterflowBeforeTimeOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // mInterflowEnabledCheckBox
            // 
            resources.ApplyResources(this.mInterflowEnabledCheckBox, "mInterflowEnabledCheckBox");
            this.mInterflowEnabledCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInterflowEnabledCheckBox.Name = "mInterflowEnabledCheckBox";
            this.mInterflowEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // mUnavailableTextBox
            // 
            this.mUnavailableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mUnavailableTextBox, "mUnavailableTextBox");
            this.mUnavailableTextBox.Name = "mUnavailableTextBox";
            this.mUnavailableTextBox.Tag = "UnavailableAnswerPointDirectoryNumber";
            // 
            // mInterflowDirectoryNumberTextBox
            // 
            this.mInterflowDirectoryNumberTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.mInterflowDirectoryNumberTextBox, "mInterflowDirectoryNumberTextBox");
            this.mInterflowDirectoryNumberTextBox.Name = "mInterflowDirectoryNumberTextBox";
            this.mInterflowDirectoryNumberTextBox.Tag = "InterflowDirectoryNumber";
            // 
            // mInterflowTimerControl
            // 
            this.mInterflowTimerControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mInterflowTimerControl.BackColor = System.Drawing.Color.White;
            this.mInterflowTimerControl.BorderColor = System.Drawing.Color.SteelBlue;
            this.mInterflowTimerControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInterflowTimerControl.DisplaySeconds = true;
            resources.ApplyResources(this.mInterflowTimerControl, "mInterflowTimerControl");
            this.mInterflowTimerControl.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mInterflowTimerControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mInterflowTimerControl.Name = "mInterflowTimerControl";
            this.mInterflowTimerControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mInterflowTimerControl.Tag = "InterflowTimer";
            this.mInterflowTimerControl.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mInteflowToThisQueueUsesThisQueuesPriorityLabel
            // 
            this.mInteflowToThisQueueUsesThisQueuesPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.mInteflowToThisQueueUsesThisQueuesPriorityLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mInteflowToThisQueueUsesThisQueuesPriorityLabel, "mInteflowToThisQueueUsesThisQueuesPriorityLabel");
            this.mInteflowToThisQueueUsesThisQueuesPriorityLabel.Name = "mInteflowToThisQueueUsesThisQueuesPriorityLabel";
            // 
            // mAllowOverflowToInterflowBeforeTimeOutLabel
            // 
            this.mAllowOverflowToInterflowBeforeTimeOutLabel.BackColor = System.Drawing.Color.Transparent;
            this.mAllowOverflowToInterflowBeforeTimeOutLabel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mAllowOverflowToInterflowBeforeTimeOutLabel, "mAllowOverflowToInterflowBeforeTimeOutLabel");
            this.mAllowOverflowToInterflowBeforeTimeOutLabel.Name = "mAllowOverflowToInterflowBeforeTimeOutLabel";
            // 
            // mInterflowTimeoutLabel
            // 
            resources.ApplyResources(this.mInterflowTimeoutLabel, "mInterflowTimeoutLabel");
            this.mInterflowTimeoutLabel.BackColor = System.Drawing.Color.Transparent;
            this.mInterflowTimeoutLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInterflowTimeoutLabel.Name = "mInterflowTimeoutLabel";
            // 
            // mUnavailabeLabel
            // 
            resources.ApplyResources(this.mUnavailabeLabel, "mUnavailabeLabel");
            this.mUnavailabeLabel.BackColor = System.Drawing.Color.Transparent;
            this.mUnavailabeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mUnavailabeLabel.Name = "mUnavailabeLabel";
            // 
            // mInterflowEnabledLabel
            // 
            resources.ApplyResources(this.mInterflowEnabledLabel, "mInterflowEnabledLabel");
            this.mInterflowEnabledLabel.BackColor = System.Drawing.Color.Transparent;
            this.mInterflowEnabledLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInterflowEnabledLabel.Name = "mInterflowEnabledLabel";
            // 
            // mInteflowDNLabel
            // 
            resources.ApplyResources(this.mInteflowDNLabel, "mInteflowDNLabel");
            this.mInteflowDNLabel.BackColor = System.Drawing.Color.Transparent;
            this.mInteflowDNLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mInteflowDNLabel.Name = "mInteflowDNLabel";
            // 
            // mPriorityLabel
            // 
            resources.ApplyResources(this.mPriorityLabel, "mPriorityLabel");
            this.mPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.mPriorityLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPriorityLabel.Name = "mPriorityLabel";
            // 
            // mColumn2Panel
            // 
            resources.ApplyResources(this.mColumn2Panel, "mColumn2Panel");
            this.mColumn2Panel.BackColor = System.Drawing.Color.Transparent;
            this.mColumn2Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mColumn2Panel.Name = "mColumn2Panel";
            // 
            // mRecordedAnnouncementsTab
            // 
            this.mRecordedAnnouncementsTab.Controls.Add(this.mRecordingGeneralPanel);
            this.mRecordedAnnouncementsTab.Controls.Add(this.mRecordingPanel);
            this.mRecordedAnnouncementsTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mRecordedAnnouncementsTab, "mRecordedAnnouncementsTab");
            this.mRecordedAnnouncementsTab.Image = null;
            this.mRecordedAnnouncementsTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mRecordedAnnouncementsTab.Name = "mRecordedAnnouncementsTab";
            this.mRecordedAnnouncementsTab.ShowCloseButton = true;
            this.mRecordedAnnouncementsTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mRecordedAnnouncementsTab.ThemesEnabled = true;
            // 
            // mRecordingGeneralPanel
            // 
            resources.ApplyResources(this.mRecordingGeneralPanel, "mRecordingGeneralPanel");
            this.mRecordingGeneralPanel.Controls.Add(this.mDtmfReceiverUnavailableAnswerPointDialableTextBox, 1, 3);
            this.mRecordingGeneralPanel.Controls.Add(this.mDtmfReceiverUnavailableAnswerPointDialableLabel, 0, 3);
            this.mRecordingGeneralPanel.Controls.Add(this.mDtmfReceiverUnavailableActionLabel, 0, 2);
            this.mRecordingGeneralPanel.Controls.Add(this.mRepeatRecordingIntervalLabel, 0, 1);
            this.mRecordingGeneralPanel.Controls.Add(this.mRepeatRecordingEnabledLabel, 0, 0);
            this.mRecordingGeneralPanel.Controls.Add(this.mRepeatRecordingIntervalPicker, 1, 1);
            this.mRecordingGeneralPanel.Controls.Add(this.mRepeatRecordingEnabledCheckBox, 1, 0);
            this.mRecordingGeneralPanel.Controls.Add(this.mDtmfReceiverUnavailableActionComboBox, 1, 2);
            this.mRecordingGeneralPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecordingGeneralPanel.Name = "mRecordingGeneralPanel";
            // 
            // mDtmfReceiverUnavailableAnswerPointDialableTextBox
            // 
            resources.ApplyResources(this.mDtmfReceiverUnavailableAnswerPointDialableTextBox, "mDtmfReceiverUnavailableAnswerPointDialableTextBox");
            this.mDtmfReceiverUnavailableAnswerPointDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mDtmfReceiverUnavailableAnswerPointDialableTextBox.Name = "mDtmfReceiverUnavailableAnswerPointDialableTextBox";
            this.mDtmfReceiverUnavailableAnswerPointDialableTextBox.Tag = "";
            // 
            // mDtmfReceiverUnavailableAnswerPointDialableLabel
            // 
            resources.ApplyResources(this.mDtmfReceiverUnavailableAnswerPointDialableLabel, "mDtmfReceiverUnavailableAnswerPointDialableLabel");
            this.mDtmfReceiverUnavailableAnswerPointDialableLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDtmfReceiverUnavailableAnswerPointDialableLabel.Name = "mDtmfReceiverUnavailableAnswerPointDialableLabel";
            // 
            // mDtmfReceiverUnavailableActionLabel
            // 
            resources.ApplyResources(this.mDtmfReceiverUnavailableActionLabel, "mDtmfReceiverUnavailableActionLabel");
            this.mDtmfReceiverUnavailableActionLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDtmfReceiverUnavailableActionLabel.Name = "mDtmfReceiverUnavailableActionLabel";
            // 
            // mRepeatRecordingIntervalLabel
            // 
            resources.ApplyResources(this.mRepeatRecordingIntervalLabel, "mRepeatRecordingIntervalLabel");
            this.mRepeatRecordingIntervalLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRepeatRecordingIntervalLabel.Name = "mRepeatRecordingIntervalLabel";
            // 
            // mRepeatRecordingEnabledLabel
            // 
            resources.ApplyResources(this.mRepeatRecordingEnabledLabel, "mRepeatRecordingEnabledLabel");
            this.mRepeatRecordingEnabledLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRepeatRecordingEnabledLabel.Name = "mRepeatRecordingEnabledLabel";
            // 
            // mRepeatRecordingIntervalPicker
            // 
            resources.ApplyResources(this.mRepeatRecordingIntervalPicker, "mRepeatRecordingIntervalPicker");
            this.mRepeatRecordingIntervalPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRepeatRecordingIntervalPicker.BackColor = System.Drawing.Color.White;
            this.mRepeatRecordingIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mRepeatRecordingIntervalPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRepeatRecordingIntervalPicker.DisplaySeconds = true;
            this.mRepeatRecordingIntervalPicker.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mRepeatRecordingIntervalPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mRepeatRecordingIntervalPicker.Name = "mRepeatRecordingIntervalPicker";
            this.mRepeatRecordingIntervalPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mRepeatRecordingIntervalPicker.Tag = "";
            this.mRepeatRecordingIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mRepeatRecordingEnabledCheckBox
            // 
            resources.ApplyResources(this.mRepeatRecordingEnabledCheckBox, "mRepeatRecordingEnabledCheckBox");
            this.mRepeatRecordingEnabledCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRepeatRecordingEnabledCheckBox.Name = "mRepeatRecordingEnabledCheckBox";
            this.mRepeatRecordingEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // mDtmfReceiverUnavailableActionComboBox
            // 
            resources.ApplyResources(this.mDtmfReceiverUnavailableActionComboBox, "mDtmfReceiverUnavailableActionComboBox");
            this.mDtmfReceiverUnavailableActionComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mDtmfReceiverUnavailableActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDtmfReceiverUnavailableActionComboBox.FormattingEnabled = true;
            this.mDtmfReceiverUnavailableActionComboBox.Name = "mDtmfReceiverUnavailableActionComboBox";
            // 
            // mRecordingPanel
            // 
            resources.ApplyResources(this.mRecordingPanel, "mRecordingPanel");
            this.mRecordingPanel.Controls.Add(this.mRecordingInterflowDialingListLabel, 2, 0);
            this.mRecordingPanel.Controls.Add(this.mReleaseReceiverLabel, 3, 0);
            this.mRecordingPanel.Controls.Add(this.mEmbeddedMusicSourceLabel, 4, 0);
            this.mRecordingPanel.Controls.Add(this.mAlternativeDialableLabel, 5, 0);
            this.mRecordingPanel.Controls.Add(this.mRecording1DialableEntityControl, 0, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording1StartDelayPicker, 1, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording2StartDelayPicker, 1, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording3StartDelayPicker, 1, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4StartDelayPicker, 1, 4);
            this.mRecordingPanel.Controls.Add(this.mRecording1DialingListPicker, 2, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording2DialingListPicker, 2, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording3DialingListPicker, 2, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4DialingListPicker, 2, 4);
            this.mRecordingPanel.Controls.Add(this.mRecording1ReleaseDigitCheckBox, 3, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording2ReleaseDigitCheckBox, 3, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording3ReleaseDigitCheckBox, 3, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4ReleaseDigitCheckBox, 3, 4);
            this.mRecordingPanel.Controls.Add(this.mRecording1EmbeddedMusicSource, 4, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording2EmbeddedMusicSource, 4, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording3EmbeddedMusicSource, 4, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4EmbeddedMusicSource, 4, 4);
            this.mRecordingPanel.Controls.Add(this.mRecording1AlternativeDialableTextBox, 5, 1);
            this.mRecordingPanel.Controls.Add(this.mRecording3AlternativeDialableTextBox, 5, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4AlternativeDialableTextBox, 5, 4);
            this.mRecordingPanel.Controls.Add(this.mRecording2AlternativeDialableTextBox, 5, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording2DialableEntityControl, 0, 2);
            this.mRecordingPanel.Controls.Add(this.mRecording3DialableEntityControl, 0, 3);
            this.mRecordingPanel.Controls.Add(this.mRecording4DialableEntityControl, 0, 4);
            this.mRecordingPanel.Controls.Add(this.mRecordingStartDelayLabel, 1, 0);
            this.mRecordingPanel.Controls.Add(this.mRecordingDialableLabel, 0, 0);
            this.mRecordingPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecordingPanel.Name = "mRecordingPanel";
            // 
            // mRecordingInterflowDialingListLabel
            // 
            resources.ApplyResources(this.mRecordingInterflowDialingListLabel, "mRecordingInterflowDialingListLabel");
            this.mRecordingInterflowDialingListLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecordingInterflowDialingListLabel.Name = "mRecordingInterflowDialingListLabel";
            // 
            // mReleaseReceiverLabel
            // 
            resources.ApplyResources(this.mReleaseReceiverLabel, "mReleaseReceiverLabel");
            this.mReleaseReceiverLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mReleaseReceiverLabel.Name = "mReleaseReceiverLabel";
            // 
            // mEmbeddedMusicSourceLabel
            // 
            resources.ApplyResources(this.mEmbeddedMusicSourceLabel, "mEmbeddedMusicSourceLabel");
            this.mEmbeddedMusicSourceLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEmbeddedMusicSourceLabel.Name = "mEmbeddedMusicSourceLabel";
            // 
            // mAlternativeDialableLabel
            // 
            resources.ApplyResources(this.mAlternativeDialableLabel, "mAlternativeDialableLabel");
            this.mAlternativeDialableLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAlternativeDialableLabel.Name = "mAlternativeDialableLabel";
            // 
            // mRecording1DialableEntityControl
            // 
            resources.ApplyResources(this.mRecording1DialableEntityControl, "mRecording1DialableEntityControl");
            this.mRecording1DialableEntityControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mRecording1DialableEntityControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording1DialableEntityControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording1DialableEntityControl.CustomHandlingOfClear = false;
            this.mRecording1DialableEntityControl.Name = "mRecording1DialableEntityControl";
            this.mRecording1DialableEntityControl.ShowClearButton = false;
            this.mRecording1DialableEntityControl.ShowClearButtonOnDisabled = false;
            this.mRecording1DialableEntityControl.ShowLaunchButton = false;
            this.mRecording1DialableEntityControl.ShowLaunchButtonOnDisabled = false;
            this.mRecording1DialableEntityControl.UseDisplayTextAsValue = true;
            this.mRecording1DialableEntityControl.LaunchSelectionDialog += new System.EventHandler(this.mRecording1DialableEntityControl_LaunchSelectionDialog);
            // 
            // mRecording1StartDelayPicker
            // 
            resources.ApplyResources(this.mRecording1StartDelayPicker, "mRecording1StartDelayPicker");
            this.mRecording1StartDelayPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording1StartDelayPicker.BackColor = System.Drawing.Color.White;
            this.mRecording1StartDelayPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mRecording1StartDelayPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording1StartDelayPicker.DisplaySeconds = true;
            this.mRecording1StartDelayPicker.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mRecording1StartDelayPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mRecording1StartDelayPicker.Name = "mRecording1StartDelayPicker";
            this.mRecording1StartDelayPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mRecording1StartDelayPicker.StringAlignment = System.Drawing.StringAlignment.Center;
            this.mRecording1StartDelayPicker.Tag = "";
            this.mRecording1StartDelayPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mRecording2StartDelayPicker
            // 
            resources.ApplyResources(this.mRecording2StartDelayPicker, "mRecording2StartDelayPicker");
            this.mRecording2StartDelayPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording2StartDelayPicker.BackColor = System.Drawing.Color.White;
            this.mRecording2StartDelayPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mRecording2StartDelayPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording2StartDelayPicker.DisplaySeconds = true;
            this.mRecording2StartDelayPicker.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mRecording2StartDelayPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mRecording2StartDelayPicker.Name = "mRecording2StartDelayPicker";
            this.mRecording2StartDelayPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mRecording2StartDelayPicker.StringAlignment = System.Drawing.StringAlignment.Center;
            this.mRecording2StartDelayPicker.Tag = "";
            this.mRecording2StartDelayPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mRecording3StartDelayPicker
            // 
            resources.ApplyResources(this.mRecording3StartDelayPicker, "mRecording3StartDelayPicker");
            this.mRecording3StartDelayPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording3StartDelayPicker.BackColor = System.Drawing.Color.White;
            this.mRecording3StartDelayPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mRecording3StartDelayPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording3StartDelayPicker.DisplaySeconds = true;
            this.mRecording3StartDelayPicker.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mRecording3StartDelayPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mRecording3StartDelayPicker.Name = "mRecording3StartDelayPicker";
            this.mRecording3StartDelayPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mRecording3StartDelayPicker.StringAlignment = System.Drawing.StringAlignment.Center;
            this.mRecording3StartDelayPicker.Tag = "";
            this.mRecording3StartDelayPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mRecording4StartDelayPicker
            // 
            resources.ApplyResources(this.mRecording4StartDelayPicker, "mRecording4StartDelayPicker");
            this.mRecording4StartDelayPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording4StartDelayPicker.BackColor = System.Drawing.Color.White;
            this.mRecording4StartDelayPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mRecording4StartDelayPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording4StartDelayPicker.DisplaySeconds = true;
            this.mRecording4StartDelayPicker.MaximumValue = System.TimeSpan.Parse("00:54:00");
            this.mRecording4StartDelayPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mRecording4StartDelayPicker.Name = "mRecording4StartDelayPicker";
            this.mRecording4StartDelayPicker.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Seconds;
            this.mRecording4StartDelayPicker.StringAlignment = System.Drawing.StringAlignment.Center;
            this.mRecording4StartDelayPicker.Tag = "";
            this.mRecording4StartDelayPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mRecording1DialingListPicker
            // 
            resources.ApplyResources(this.mRecording1DialingListPicker, "mRecording1DialingListPicker");
            this.mRecording1DialingListPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording1DialingListPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording1DialingListPicker.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording1DialingListPicker.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording1DialingListPicker.Name = "mRecording1DialingListPicker";
            this.mRecording1DialingListPicker.Tag = "Priority";
            // 
            // mRecording2DialingListPicker
            // 
            resources.ApplyResources(this.mRecording2DialingListPicker, "mRecording2DialingListPicker");
            this.mRecording2DialingListPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording2DialingListPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording2DialingListPicker.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording2DialingListPicker.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording2DialingListPicker.Name = "mRecording2DialingListPicker";
            this.mRecording2DialingListPicker.Tag = "Priority";
            // 
            // mRecording3DialingListPicker
            // 
            resources.ApplyResources(this.mRecording3DialingListPicker, "mRecording3DialingListPicker");
            this.mRecording3DialingListPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording3DialingListPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording3DialingListPicker.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording3DialingListPicker.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording3DialingListPicker.Name = "mRecording3DialingListPicker";
            this.mRecording3DialingListPicker.Tag = "Priority";
            // 
            // mRecording4DialingListPicker
            // 
            resources.ApplyResources(this.mRecording4DialingListPicker, "mRecording4DialingListPicker");
            this.mRecording4DialingListPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording4DialingListPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording4DialingListPicker.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording4DialingListPicker.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording4DialingListPicker.Name = "mRecording4DialingListPicker";
            this.mRecording4DialingListPicker.Tag = "Priority";
            // 
            // mRecording1ReleaseDigitCheckBox
            // 
            resources.ApplyResources(this.mRecording1ReleaseDigitCheckBox, "mRecording1ReleaseDigitCheckBox");
            this.mRecording1ReleaseDigitCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording1ReleaseDigitCheckBox.Name = "mRecording1ReleaseDigitCheckBox";
            this.mRecording1ReleaseDigitCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRecording2ReleaseDigitCheckBox
            // 
            resources.ApplyResources(this.mRecording2ReleaseDigitCheckBox, "mRecording2ReleaseDigitCheckBox");
            this.mRecording2ReleaseDigitCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording2ReleaseDigitCheckBox.Name = "mRecording2ReleaseDigitCheckBox";
            this.mRecording2ReleaseDigitCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRecording3ReleaseDigitCheckBox
            // 
            resources.ApplyResources(this.mRecording3ReleaseDigitCheckBox, "mRecording3ReleaseDigitCheckBox");
            this.mRecording3ReleaseDigitCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording3ReleaseDigitCheckBox.Name = "mRecording3ReleaseDigitCheckBox";
            this.mRecording3ReleaseDigitCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRecording4ReleaseDigitCheckBox
            // 
            resources.ApplyResources(this.mRecording4ReleaseDigitCheckBox, "mRecording4ReleaseDigitCheckBox");
            this.mRecording4ReleaseDigitCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording4ReleaseDigitCheckBox.Name = "mRecording4ReleaseDigitCheckBox";
            this.mRecording4ReleaseDigitCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRecording1EmbeddedMusicSource
            // 
            resources.ApplyResources(this.mRecording1EmbeddedMusicSource, "mRecording1EmbeddedMusicSource");
            this.mRecording1EmbeddedMusicSource.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording1EmbeddedMusicSource.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording1EmbeddedMusicSource.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording1EmbeddedMusicSource.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording1EmbeddedMusicSource.Name = "mRecording1EmbeddedMusicSource";
            this.mRecording1EmbeddedMusicSource.Tag = "Priority";
            // 
            // mRecording2EmbeddedMusicSource
            // 
            resources.ApplyResources(this.mRecording2EmbeddedMusicSource, "mRecording2EmbeddedMusicSource");
            this.mRecording2EmbeddedMusicSource.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording2EmbeddedMusicSource.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording2EmbeddedMusicSource.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording2EmbeddedMusicSource.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording2EmbeddedMusicSource.Name = "mRecording2EmbeddedMusicSource";
            this.mRecording2EmbeddedMusicSource.Tag = "Priority";
            // 
            // mRecording3EmbeddedMusicSource
            // 
            resources.ApplyResources(this.mRecording3EmbeddedMusicSource, "mRecording3EmbeddedMusicSource");
            this.mRecording3EmbeddedMusicSource.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording3EmbeddedMusicSource.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording3EmbeddedMusicSource.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording3EmbeddedMusicSource.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording3EmbeddedMusicSource.Name = "mRecording3EmbeddedMusicSource";
            this.mRecording3EmbeddedMusicSource.Tag = "Priority";
            // 
            // mRecording4EmbeddedMusicSource
            // 
            resources.ApplyResources(this.mRecording4EmbeddedMusicSource, "mRecording4EmbeddedMusicSource");
            this.mRecording4EmbeddedMusicSource.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording4EmbeddedMusicSource.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording4EmbeddedMusicSource.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.mRecording4EmbeddedMusicSource.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.mRecording4EmbeddedMusicSource.Name = "mRecording4EmbeddedMusicSource";
            this.mRecording4EmbeddedMusicSource.Tag = "Priority";
            // 
            // mRecording1AlternativeDialableTextBox
            // 
            resources.ApplyResources(this.mRecording1AlternativeDialableTextBox, "mRecording1AlternativeDialableTextBox");
            this.mRecording1AlternativeDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mRecording1AlternativeDialableTextBox.Name = "mRecording1AlternativeDialableTextBox";
            this.mRecording1AlternativeDialableTextBox.Tag = "";
            // 
            // mRecording3AlternativeDialableTextBox
            // 
            resources.ApplyResources(this.mRecording3AlternativeDialableTextBox, "mRecording3AlternativeDialableTextBox");
            this.mRecording3AlternativeDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mRecording3AlternativeDialableTextBox.Name = "mRecording3AlternativeDialableTextBox";
            this.mRecording3AlternativeDialableTextBox.Tag = "";
            // 
            // mRecording4AlternativeDialableTextBox
            // 
            resources.ApplyResources(this.mRecording4AlternativeDialableTextBox, "mRecording4AlternativeDialableTextBox");
            this.mRecording4AlternativeDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mRecording4AlternativeDialableTextBox.Name = "mRecording4AlternativeDialableTextBox";
            this.mRecording4AlternativeDialableTextBox.Tag = "";
            // 
            // mRecording2AlternativeDialableTextBox
            // 
            resources.ApplyResources(this.mRecording2AlternativeDialableTextBox, "mRecording2AlternativeDialableTextBox");
            this.mRecording2AlternativeDialableTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.mRecording2AlternativeDialableTextBox.Name = "mRecording2AlternativeDialableTextBox";
            this.mRecording2AlternativeDialableTextBox.Tag = "";
            // 
            // mRecording2DialableEntityControl
            // 
            resources.ApplyResources(this.mRecording2DialableEntityControl, "mRecording2DialableEntityControl");
            this.mRecording2DialableEntityControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mRecording2DialableEntityControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording2DialableEntityControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording2DialableEntityControl.CustomHandlingOfClear = false;
            this.mRecording2DialableEntityControl.Name = "mRecording2DialableEntityControl";
            this.mRecording2DialableEntityControl.ShowClearButton = false;
            this.mRecording2DialableEntityControl.ShowClearButtonOnDisabled = false;
            this.mRecording2DialableEntityControl.ShowLaunchButton = false;
            this.mRecording2DialableEntityControl.ShowLaunchButtonOnDisabled = false;
            this.mRecording2DialableEntityControl.UseDisplayTextAsValue = true;
            this.mRecording2DialableEntityControl.LaunchSelectionDialog += new System.EventHandler(this.mRecording2DialableEntityControl_LaunchSelectionDialog);
            // 
            // mRecording3DialableEntityControl
            // 
            resources.ApplyResources(this.mRecording3DialableEntityControl, "mRecording3DialableEntityControl");
            this.mRecording3DialableEntityControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mRecording3DialableEntityControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording3DialableEntityControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording3DialableEntityControl.CustomHandlingOfClear = false;
            this.mRecording3DialableEntityControl.Name = "mRecording3DialableEntityControl";
            this.mRecording3DialableEntityControl.ShowClearButton = false;
            this.mRecording3DialableEntityControl.ShowClearButtonOnDisabled = false;
            this.mRecording3DialableEntityControl.ShowLaunchButton = false;
            this.mRecording3DialableEntityControl.ShowLaunchButtonOnDisabled = false;
            this.mRecording3DialableEntityControl.UseDisplayTextAsValue = true;
            this.mRecording3DialableEntityControl.LaunchSelectionDialog += new System.EventHandler(this.mRecording3DialableEntityControl_LaunchSelectionDialog);
            // 
            // mRecording4DialableEntityControl
            // 
            resources.ApplyResources(this.mRecording4DialableEntityControl, "mRecording4DialableEntityControl");
            this.mRecording4DialableEntityControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.mRecording4DialableEntityControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mRecording4DialableEntityControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecording4DialableEntityControl.CustomHandlingOfClear = false;
            this.mRecording4DialableEntityControl.Name = "mRecording4DialableEntityControl";
            this.mRecording4DialableEntityControl.ShowClearButton = false;
            this.mRecording4DialableEntityControl.ShowClearButtonOnDisabled = false;
            this.mRecording4DialableEntityControl.ShowLaunchButton = false;
            this.mRecording4DialableEntityControl.ShowLaunchButtonOnDisabled = false;
            this.mRecording4DialableEntityControl.UseDisplayTextAsValue = true;
            this.mRecording4DialableEntityControl.LaunchSelectionDialog += new System.EventHandler(this.mRecording4DialableEntityControl_LaunchSelectionDialog);
            // 
            // mRecordingStartDelayLabel
            // 
            resources.ApplyResources(this.mRecordingStartDelayLabel, "mRecordingStartDelayLabel");
            this.mRecordingStartDelayLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecordingStartDelayLabel.Name = "mRecordingStartDelayLabel";
            // 
            // mRecordingDialableLabel
            // 
            resources.ApplyResources(this.mRecordingDialableLabel, "mRecordingDialableLabel");
            this.mRecordingDialableLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mRecordingDialableLabel.Name = "mRecordingDialableLabel";
            // 
            // mQueueControlTab
            // 
            this.mQueueControlTab.Controls.Add(this.tableLayoutPanel2);
            this.mQueueControlTab.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mQueueControlTab, "mQueueControlTab");
            this.mQueueControlTab.Image = null;
            this.mQueueControlTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mQueueControlTab.Name = "mQueueControlTab";
            this.mQueueControlTab.ShowCloseButton = true;
            this.mQueueControlTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mQueueControlTab.ThemesEnabled = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.mBusinessHoursSchedulePicker, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.mBusinessHoursScheduleLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.mQueueControlPlanLabel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.mQueueControlPlanPicker, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.mQueueControlSchedulePicker, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.mQueueControlScheduleLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.mEnableQueueControlCheckBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.mQueueControlLabel, 0, 0);
            this.tableLayoutPanel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // mBusinessHoursSchedulePicker
            // 
            this.mBusinessHoursSchedulePicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mBusinessHoursSchedulePicker, "mBusinessHoursSchedulePicker");
            this.mBusinessHoursSchedulePicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mBusinessHoursSchedulePicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mBusinessHoursSchedulePicker.CustomHandlingOfClear = false;
            this.mBusinessHoursSchedulePicker.Name = "mBusinessHoursSchedulePicker";
            this.mBusinessHoursSchedulePicker.ShowClearButton = false;
            this.mBusinessHoursSchedulePicker.ShowClearButtonOnDisabled = false;
            this.mBusinessHoursSchedulePicker.ShowLaunchButton = false;
            this.mBusinessHoursSchedulePicker.ShowLaunchButtonOnDisabled = false;
            // 
            // mBusinessHoursScheduleLabel
            // 
            resources.ApplyResources(this.mBusinessHoursScheduleLabel, "mBusinessHoursScheduleLabel");
            this.mBusinessHoursScheduleLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mBusinessHoursScheduleLabel.Name = "mBusinessHoursScheduleLabel";
            // 
            // mQueueControlPlanLabel
            // 
            resources.ApplyResources(this.mQueueControlPlanLabel, "mQueueControlPlanLabel");
            this.mQueueControlPlanLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueControlPlanLabel.Name = "mQueueControlPlanLabel";
            this.mToolTip.SetToolTip(this.mQueueControlPlanLabel, resources.GetString("mQueueControlPlanLabel.ToolTip"));
            // 
            // mQueueControlPlanPicker
            // 
            this.mQueueControlPlanPicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mQueueControlPlanPicker, "mQueueControlPlanPicker");
            this.mQueueControlPlanPicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mQueueControlPlanPicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueControlPlanPicker.CustomHandlingOfClear = false;
            this.mQueueControlPlanPicker.Name = "mQueueControlPlanPicker";
            this.mQueueControlPlanPicker.ShowClearButton = false;
            this.mQueueControlPlanPicker.ShowClearButtonOnDisabled = false;
            this.mQueueControlPlanPicker.ShowLaunchButton = false;
            this.mQueueControlPlanPicker.ShowLaunchButtonOnDisabled = false;
            this.mQueueControlPlanPicker.LaunchSelectionDialog += new System.EventHandler(this.OnQueueControlPlanLaunchSelectionDialog);
            // 
            // mQueueControlSchedulePicker
            // 
            this.mQueueControlSchedulePicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mQueueControlSchedulePicker, "mQueueControlSchedulePicker");
            this.mQueueControlSchedulePicker.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.mQueueControlSchedulePicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueControlSchedulePicker.CustomHandlingOfClear = false;
            this.mQueueControlSchedulePicker.Name = "mQueueControlSchedulePicker";
            this.mQueueControlSchedulePicker.ShowClearButton = false;
            this.mQueueControlSchedulePicker.ShowClearButtonOnDisabled = false;
            this.mQueueControlSchedulePicker.ShowLaunchButton = false;
            this.mQueueControlSchedulePicker.ShowLaunchButtonOnDisabled = false;
            this.mQueueControlSchedulePicker.LaunchSelectionDialog += new System.EventHandler(this.OnQueueControlScheduleLaunchSelectionDialog);
            // 
            // mQueueControlScheduleLabel
            // 
            resources.ApplyResources(this.mQueueControlScheduleLabel, "mQueueControlScheduleLabel");
            this.mQueueControlScheduleLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueControlScheduleLabel.Name = "mQueueControlScheduleLabel";
            this.mToolTip.SetToolTip(this.mQueueControlScheduleLabel, resources.GetString("mQueueControlScheduleLabel.ToolTip"));
            // 
            // mEnableQueueControlCheckBox
            // 
            resources.ApplyResources(this.mEnableQueueControlCheckBox, "mEnableQueueControlCheckBox");
            this.mEnableQueueControlCheckBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.mEnableQueueControlCheckBox.Name = "mEnableQueueControlCheckBox";
            this.mEnableQueueControlCheckBox.UseVisualStyleBackColor = true;
            this.mEnableQueueControlCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableQueueControlCheckedChanged);
            // 
            // mQueueControlLabel
            // 
            resources.ApplyResources(this.mQueueControlLabel, "mQueueControlLabel");
            this.mQueueControlLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mQueueControlLabel.Name = "mQueueControlLabel";
            this.mToolTip.SetToolTip(this.mQueueControlLabel, resources.GetString("mQueueControlLabel.ToolTip"));
            // 
            // mHPiQWorkflow
            // 
            this.mHPiQWorkflow.Controls.Add(this.tlpHPiQWorkflow);
            this.mHPiQWorkflow.Image = null;
            this.mHPiQWorkflow.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.mHPiQWorkflow, "mHPiQWorkflow");
            this.mHPiQWorkflow.Name = "mHPiQWorkflow";
            this.mHPiQWorkflow.ShowCloseButton = true;
            this.mHPiQWorkflow.TabBackColor = System.Drawing.Color.Transparent;
            this.mHPiQWorkflow.ThemesEnabled = true;
            // 
            // tlpHPiQWorkflow
            // 
            resources.ApplyResources(this.tlpHPiQWorkflow, "tlpHPiQWorkflow");
            this.tlpHPiQWorkflow.Controls.Add(this.eccHPiQWorkflow, 1, 0);
            this.tlpHPiQWorkflow.Controls.Add(this.lblHPiQWorkflow, 0, 0);
            this.tlpHPiQWorkflow.Controls.Add(this.ehHPiQWorkflow, 0, 1);
            this.tlpHPiQWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlpHPiQWorkflow.Name = "tlpHPiQWorkflow";
            // 
            // eccHPiQWorkflow
            // 
            resources.ApplyResources(this.eccHPiQWorkflow, "eccHPiQWorkflow");
            this.eccHPiQWorkflow.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.eccHPiQWorkflow.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.eccHPiQWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.eccHPiQWorkflow.CustomHandlingOfClear = false;
            this.eccHPiQWorkflow.Name = "eccHPiQWorkflow";
            this.eccHPiQWorkflow.ShowClearButton = false;
            this.eccHPiQWorkflow.ShowClearButtonOnDisabled = false;
            this.eccHPiQWorkflow.ShowLaunchButton = false;
            this.eccHPiQWorkflow.ShowLaunchButtonOnDisabled = false;
            // 
            // lblHPiQWorkflow
            // 
            resources.ApplyResources(this.lblHPiQWorkflow, "lblHPiQWorkflow");
            this.lblHPiQWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHPiQWorkflow.Name = "lblHPiQWorkflow";
            // 
            // ehHPiQWorkflow
            // 
            this.tlpHPiQWorkflow.SetColumnSpan(this.ehHPiQWorkflow, 2);
            this.ehHPiQWorkflow.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.ehHPiQWorkflow, "ehHPiQWorkflow");
            this.ehHPiQWorkflow.Name = "ehHPiQWorkflow";
            this.ehHPiQWorkflow.Child = null;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VoiceQueuePage";
            this.mTopControlsContainerPanel.ResumeLayout(false);
            this.mTopControlsContainerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
            this.tabControlAdv.ResumeLayout(false);
            this.tabControlAdv.PerformLayout();
            this.mGeneralTab.ResumeLayout(false);
            this.mGeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mVoiceOptionsTabPage.ResumeLayout(false);
            this.tlp3300General.ResumeLayout(false);
            this.tlp3300General.PerformLayout();
            this.mRecordedAnnouncementsTab.ResumeLayout(false);
            this.mRecordedAnnouncementsTab.PerformLayout();
            this.mRecordingGeneralPanel.ResumeLayout(false);
            this.mRecordingGeneralPanel.PerformLayout();
            this.mRecordingPanel.ResumeLayout(false);
            this.mRecordingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording1DialingListPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording2DialingListPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording3DialingListPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording4DialingListPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording1EmbeddedMusicSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording2EmbeddedMusicSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording3EmbeddedMusicSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRecording4EmbeddedMusicSource)).EndInit();
            this.mQueueControlTab.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.mHPiQWorkflow.ResumeLayout(false);
            this.tlpHPiQWorkflow.ResumeLayout(false);
            this.tlpHPiQWorkflow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
