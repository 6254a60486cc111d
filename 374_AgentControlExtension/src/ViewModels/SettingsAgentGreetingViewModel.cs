/*
 * Backs the agent greeting page of the settings screen, keeping a local EmployeeGreetingModel that
 * mirrors the employee's pre-announce recordings and shows it as sortable, filterable views of
 * recording rows and voice queue rows. InitializeQueuesAndRecordings must run first: it fills the
 * voice queues, listens for newly added recordings and calls ResyncEmployeeGreetingModel. That
 * method rebuilds the model and rows from the repository, or hides the tab when there is no active
 * voice agent, the site has greetings off, or the workflow is not validated. Each user action
 * edits the model, pushes the whole model through UpdateAgentGreeting, and updates the rows on
 * success or resyncs from the repository on failure. Event handlers for site, workflow and voice
 * state changes trigger further resyncs or enable and disable the rows.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Data;
using Csla;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using AgentControlExtension.Models;
using AgentControlExtension.Properties;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

#endregion

namespace AgentControlExtension.ViewModels
{
    using Resources = AgentControlExtension.Properties.Resources;
    /// <summary>
    ///     ViewModel for Agent Greeting in Settings
    /// </summary>
    internal class SettingsAgentGreetingViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Owner settings screen, used to show or hide the agent greeting tab and to switch tabs
        /// when it is hidden.
        /// </summary>
        private readonly SettingsViewModel mSettingsViewModel;
        /// <summary>
        /// Either a row for the real default greeting or the placeholder row that ResetDefault
        /// builds, named with the add-new-recording text.
        /// </summary>
        private SettingsAgentGreetingRecordingViewModel mDefaultRecording;
        /// <summary>
        /// Placeholder row for creating a new recording; Reset and a resync put its name back to
        /// the add-new-recording text.
        /// </summary>
        private SettingsAgentGreetingRecordingViewModel mAddRecording;
        private bool mIsRecordingsExpanded = true;
        private bool mIsQueuesExpanded = true;
        private bool mShowNonDefaultQueues;
        private bool mShowNotificationPopup;
        private bool mShowConfirmDeletePopup;
        private bool mIsApplyingRecording;
        private string mNotificationPopupText;
        private string mConfirmDeletePopupText;
        private string mApplyRecordingSearchTerm;
        private string mRecordingSearchTerm;
        private string mQueueSearchTerm;
        /// <summary>
        /// Holds the recording between ConfirmDeleteRecording opening the popup and ConfirmDelete
        /// acting on the answer.
        /// </summary>
        private SettingsAgentGreetingRecordingViewModel mAwaitingDeleteRecording;
        /// <summary>
        /// Pending 5 second auto-hide timer for the notification popup; disposing it cancels the
        /// hide.
        /// </summary>
        private IDisposable mNotificationPopup;
        /// <summary>
        /// Pending 8 second timer that swaps the incoming-call notice for the timeout notice;
        /// AgentGreetingCallReceived disposes it when the call arrives in time.
        /// </summary>
        private IDisposable mAgentGreetingIncomingPopup;

        /// <summary>
        /// Backing list for Recordings; add and remove rows here, since the view only sorts and
        /// filters it.
        /// </summary>
        internal ObservableCollection<SettingsAgentGreetingRecordingViewModel> RecordingsCollection;
        /// <summary>
        /// Backing list shared by the Queues and ApplyingQueues views.
        /// </summary>
        internal ObservableCollection<SettingsAgentGreetingQueueViewModel> QueuesCollection;
        /// <summary>
        /// Lowercased name of a recording to make default once it shows up;
        /// AddRecordingForAgentGreeting compares it with the incoming name lowercased and then
        /// clears it.
        /// </summary>
        internal string LastRequestedDefaultRecording;
        /// <summary>
        /// Lowercased names of recordings that have not yet arrived; each entry is removed when
        /// AddRecordingForAgentGreeting sees that name added.
        /// </summary>
        internal List<string> LastRequestedRecordings = new List<string>();
        /// <summary>
        /// Local copy of the greeting setup; UpdateAgentGreeting sends it whole, so every edit goes
        /// here before the call.
        /// </summary>
        internal EmployeeGreetingModel EmployeeGreetingModel;
        /// <summary>
        /// Taken from the media server snapshot's EnableValidationRule during a resync, and it
        /// keeps its old value if no workflow is found.
        /// </summary>
        internal bool AgentGreetingWorkflowValidated;

        #endregion

        #region Public Properties

        /// <summary>
        /// Sorted by Name; its filter comes from whichever search term was set last, the main one
        /// or the apply-dialog one.
        /// </summary>
        public ICollectionView Recordings { get; private set; }

        public ICollectionView Queues { get; private set; }

        /// <summary>
        /// Separate view over the queue list so its checked-only filter does not disturb the Queues
        /// filter.
        /// </summary>
        public ICollectionView ApplyingQueues { get; private set; }

        public SettingsAgentGreetingRecordingViewModel AddRecording
        {
            get => mAddRecording;
            set => SetPropertyValue(value, ref mAddRecording, nameof(AddRecording));
        }

        public SettingsAgentGreetingRecordingViewModel DefaultRecording
        {
            get => mDefaultRecording;
            set => SetPropertyValue(value, ref mDefaultRecording, nameof(DefaultRecording));
        }

        /// <summary>
        /// Looks at the first agent state whose media server is a voice server; false when there is
        /// no assistant or no such state, true only for the ringing, talking, consulting, outbound
        /// and preview states listed.
        /// </summary>
        public bool IsEmployeeOnCall
        {
            get
            {
                if (Extension.Instance.EmployeeAssistant is null) return false;

                var activeAgentState = Extension.Instance.EmployeeAssistant.AgentStates.Query(statesCollection =>
                {
                    return statesCollection.FirstOrDefault(state => state.AgentMediaServerType.IsVoiceServer());
                });

                if (activeAgentState is null) return false;

                return activeAgentState.CurrentState == CurrentState.Ringing ||
                       activeAgentState.CurrentState == CurrentState.Talking ||
                       activeAgentState.CurrentState == CurrentState.Consulting ||
                       activeAgentState.CurrentState == CurrentState.TalkingExternal ||
                       activeAgentState.CurrentState == CurrentState.OutBoundDialing ||
                       activeAgentState.CurrentState == CurrentState.OutBoundPaused ||
                       activeAgentState.CurrentState == CurrentState.PreviewDialing ||
                       activeAgentState.CurrentState == CurrentState.OutboundVoicemailCampaign;
            }
        }

        /// <summary>
        /// True only when at least one queue is checked and at least one recording row exists.
        /// </summary>
        public bool ShowApply => QueuesCollection.Any(r => r.IsChecked) && RecordingsCollection.Count > 0;

        public bool IsRecordingsExpanded
        {
            get => mIsRecordingsExpanded;
            set => SetPropertyValue(value, ref mIsRecordingsExpanded, nameof(IsRecordingsExpanded));
        }

        public bool IsQueuesExpanded
        {
            get => mIsQueuesExpanded;
            set => SetPropertyValue(value, ref mIsQueuesExpanded, nameof(IsQueuesExpanded));
        }

        /// <summary>
        /// When on, the queue filter hides queues that have no queue-specific recording.
        /// </summary>
        public bool ShowNonDefaultQueues
        {
            get => mShowNonDefaultQueues;
            set
            {
                SetPropertyValue(value, ref mShowNonDefaultQueues, nameof(ShowNonDefaultQueues));
                // Reapplies the queue filter with the current search term so the toggle takes
                // effect at once.
                UpdateQueueSearch(QueueSearchTerm, mShowNonDefaultQueues);
            }
        }

        /// <summary>
        /// Set NotificationPopupText before setting this to true, because the text chooses the
        /// timer.
        /// </summary>
        public bool ShowNotificationPopup
        {
            get => mShowNotificationPopup;
            set
            {
                SetPropertyValue(value, ref mShowNotificationPopup, nameof(ShowNotificationPopup));
                if (value)
                {
                    // Cancels both pending timers so an older timer cannot hide or retitle the new
                    // popup.
                    mNotificationPopup?.Dispose();
                    mAgentGreetingIncomingPopup?.Dispose();

                    // The incoming-call notice gets 8 seconds; if the call is not reported by
                    // then, the popup is reopened with the timeout text, which in turn falls into
                    // the 5 second branch below.
                    if (NotificationPopupText == Resources.AgentGreetingCallIncoming)
                    {
                        mAgentGreetingIncomingPopup = Observable.Timer(TimeSpan.FromMilliseconds(8000))
                            .Subscribe(t =>
                            {
                                ShowNotificationPopup = false;
                                NotificationPopupText = Resources.AgentGreetingTimeout;
                                ShowNotificationPopup = true;
                            });
                    }
                    else
                    {
                        mNotificationPopup = Observable.Timer(TimeSpan.FromMilliseconds(5000))
                            .Subscribe(t => { ShowNotificationPopup = false; });
                    }
                }
                else
                {
                    // Only the auto-hide timer is cancelled here; the 8 second timer is left
                    // running, which is what lets it reopen the popup with the timeout text.
                    mNotificationPopup?.Dispose();
                }
            }
        }

        public bool ShowConfirmDeletePopup
        {
            get => mShowConfirmDeletePopup;
            set => SetPropertyValue(value, ref mShowConfirmDeletePopup, nameof(ShowConfirmDeletePopup));
        }

        public bool IsApplyingRecording
        {
            get => mIsApplyingRecording;
            set => SetPropertyValue(value, ref mIsApplyingRecording, nameof(IsApplyingRecording));
        }

        public string NotificationPopupText
        {
            get => mNotificationPopupText;
            set => SetPropertyValue(value, ref mNotificationPopupText, nameof(NotificationPopupText));
        }

        public string ConfirmDeletePopupText
        {
            get => mConfirmDeletePopupText;
            set => SetPropertyValue(value, ref mConfirmDeletePopupText, nameof(ConfirmDeletePopupText));
        }

        /// <summary>
        /// Null or blank input becomes empty and the stored term is lowercased, so the filter's
        /// lowercased Contains check ignores case; for example "  " clears the filter and "Sales"
        /// is stored as "sales".
        /// </summary>
        public string ApplyRecordingSearchTerm
        {
            get => mApplyRecordingSearchTerm;
            set
            {
                if (value != mApplyRecordingSearchTerm)
                {
                    if (value is null || string.IsNullOrWhiteSpace(value))
                        value = string.Empty;

                    SetPropertyValue(value.ToLower(), ref mApplyRecordingSearchTerm, nameof(ApplyRecordingSearchTerm));
                    // Drives the same Recordings filter as RecordingSearchTerm, so the last term
                    // set wins.
                    UpdateRecordingSearch(mApplyRecordingSearchTerm);
                }
            }
        }

        public string RecordingSearchTerm
        {
            get => mRecordingSearchTerm;
            set
            {
                if (value != mRecordingSearchTerm)
                {
                    if (value is null || string.IsNullOrWhiteSpace(value))
                        value = string.Empty;

                    SetPropertyValue(value.ToLower(), ref mRecordingSearchTerm, nameof(RecordingSearchTerm));
                    UpdateRecordingSearch(mRecordingSearchTerm);
                }
            }
        }

        /// <summary>
        /// Stored lowercased like the recording terms; it matches both queue names and recording
        /// names.
        /// </summary>
        public string QueueSearchTerm
        {
            get => mQueueSearchTerm;
            set
            {
                if (value != mQueueSearchTerm)
                {
                    if (value is null || string.IsNullOrWhiteSpace(value))
                        value = string.Empty;

                    SetPropertyValue(value.ToLower(), ref mQueueSearchTerm, nameof(QueueSearchTerm));
                    UpdateQueueSearch(mQueueSearchTerm, ShowNonDefaultQueues);
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Creates the empty collections and their views; queues and recordings are filled later by
        /// InitializeQueuesAndRecordings and ResyncEmployeeGreetingModel.
        /// </summary>
        public SettingsAgentGreetingViewModel(SettingsViewModel settingsViewModel)
            : base(false)
        {
            mSettingsViewModel = settingsViewModel;
            EmployeeGreetingModel = new EmployeeGreetingModel();
            RecordingsCollection = new ObservableCollection<SettingsAgentGreetingRecordingViewModel>();
            Recordings = new CollectionViewSource {Source = RecordingsCollection}.View;
            Recordings.SortDescriptions.Add(new SortDescription(nameof(SettingsAgentGreetingRecordingViewModel.Name), ListSortDirection.Ascending));

            QueuesCollection = new ObservableCollection<SettingsAgentGreetingQueueViewModel>();
            Queues = new CollectionViewSource {Source = QueuesCollection}.View;
            // Two views over one list give independent filters; only Queues is sorted by queue
            // name.
            ApplyingQueues = new CollectionViewSource {Source = QueuesCollection}.View;
            Queues.SortDescriptions.Add(new SortDescription(nameof(SettingsAgentGreetingQueueViewModel.QueueName), ListSortDirection.Ascending));

            // The add-new row: not a default row, but flagged as the add-new placeholder.
            AddRecording = new SettingsAgentGreetingRecordingViewModel(this, Resources.AddNewRecording, false, true);
        }

        /// <summary>
        /// The call arrived in time, so the popup closes and the 8 second timeout notice is
        /// cancelled.
        /// </summary>
        public void AgentGreetingCallReceived()
        {
            ShowNotificationPopup = false;
            mAgentGreetingIncomingPopup?.Dispose();
        }

        /// <summary>
        /// Only the exact string "true" deletes; any other value just closes the popup.
        /// </summary>
        public void ConfirmDelete(string confirm)
        {
            if (confirm == "true") DeleteRecording(mAwaitingDeleteRecording);
            ShowConfirmDeletePopup = false;
        }

        /// <summary>
        /// Returns the page to browsing: ends add and rename modes, closes the apply dialog, clears
        /// its search and reapplies the main recording search.
        /// </summary>
        public void Reset()
        {
            if (DefaultRecording is not null)
            {
                DefaultRecording.IsAddingRecording = false;
                // The placeholder default row gets its add-new name back if the user had typed
                // over it.
                if (DefaultRecording.IsAddNewRecording) DefaultRecording.Name = Resources.AddNewRecording;
                if (DefaultRecording.IsRenamingRecording) DefaultRecording.CancelRenameRecording();
            }

            AddRecording.IsAddingRecording = false;
            IsApplyingRecording = false;
            ApplyRecordingSearchTerm = "";
            UpdateRecordingSearch(RecordingSearchTerm);
            AddRecording.Name = Resources.AddNewRecording;
            RecordingsCollection.Where(r => r.IsRenamingRecording).ForEach(e => e.CancelRenameRecording());
        }

        /// <summary>
        /// The collection subscription reacts only to Add actions, so removed or replaced
        /// recordings are not handled here, and only queues on voice servers get rows.
        /// </summary>
        public void InitializeQueuesAndRecordings(
            IObservableCollection<QueueBase> queues,
            IObservableCollection<PreAnnounce> agentGreetings)
        {
            agentGreetings.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .Subscribe(args =>
                {
                    args.NewItems.ForEach(recording => AddRecordingForAgentGreeting(recording));
                });

            // ToSafeList takes a list of the queues as they are now; later queues arrive through
            // AddQueue.
            queues.ToSafeList()
                .Where(q => q.MediaServerType.IsVoiceServer())
                .ForEach(q => QueuesCollection.Add(new SettingsAgentGreetingQueueViewModel(this, q)));

            // Loads the model now that the queue rows exist, so queue greetings can be matched to
            // their rows.
            ResyncEmployeeGreetingModel();
        }

        /// <summary>
        ///     Clear default recording
        /// </summary>
        public void ClearDefault()
        {
            // Reads DefaultRecording.CurrentName, so a default row must exist before this is
            // called.
            Logger.Log(this, Level.Debug, "Clear default recording {0}", DefaultRecording.CurrentName);
            EmployeeGreetingModel.DefaultGreeting = null;
            // On success the default row goes back to the placeholder and every row raises
            // IsCurrentDefault to redraw; on failure the model is reloaded to undo the local null.
            if (UpdateAgentGreeting(EmployeeGreetingModel, "ClearDefault"))
            {
                ResetDefault();
                RecordingsCollection.ForEach(r => r.OnPropertyChanged("IsCurrentDefault"));
            }
            else
            {
                ResyncEmployeeGreetingModel();
            }
        }

        /// <summary>
        ///     Use recording as default agent greeting
        /// </summary>
        /// <param name="recording"></param>
        public void MakeDefault(SettingsAgentGreetingRecordingViewModel recording)
        {
            // The model stores the recording's CurrentName, while the new default row is built
            // from its Name.
            Logger.Log(this, Level.Debug, "Use recording {0} as default recording", recording.CurrentName);
            EmployeeGreetingModel.DefaultGreeting = recording.CurrentName;
            if (UpdateAgentGreeting(EmployeeGreetingModel, "MakeDefault"))
            {
                DefaultRecording = new SettingsAgentGreetingRecordingViewModel(this, recording.Name, true, false);
                // Each recording row raises IsCurrentDefault so rows whose default marker changed
                // redraw.
                RecordingsCollection.ForEach(r => r.OnPropertyChanged("IsCurrentDefault"));
            }
            else
            {
                ResyncEmployeeGreetingModel();
            }
        }

        public void UseDefaultOnSelectedQueues()
        {
            // Deferred query, evaluated again at each use; the checked flags do not change in
            // between.
            var queuesChecked = QueuesCollection.Where(q => q.IsChecked);
            // Only checked queues that already have a queue-specific greeting are affected;
            // removing their entries makes them fall back to the default.
            var list = EmployeeGreetingModel.QueueGreetings.Where(q => queuesChecked.Any(c => c.QueueId == q.QueueRefId))
                .ToList();

            // If no checked queue had its own greeting, nothing is sent to the server.
            if (list.Any())
            {
                foreach (var q in list)
                {
                    Logger.Log(this, Level.Debug, "Use default recording on selected queue {0}", q.QueueRefId);
                    EmployeeGreetingModel.QueueGreetings.Remove(q);
                }

                if (UpdateAgentGreeting(EmployeeGreetingModel, "UseDefaultOnSelectedQueues"))
                {
                    // Clears the recording on every checked row, even those that had no entry; the
                    // queues stay checked.
                    queuesChecked.ForEach(q => q.Recording = null);
                }
                else
                {
                    ResyncEmployeeGreetingModel();
                }
            }

            // Closes the apply dialog whether or not anything changed.
            IsApplyingRecording = false;
        }

        /// <summary>
        ///     Use default agent greeting in specific queue
        /// </summary>
        /// <param name="queue"></param>
        public void UseDefault(SettingsAgentGreetingQueueViewModel queue)
        {
            // Nothing happens if the queue already uses the default.
            var model = EmployeeGreetingModel.QueueGreetings.FirstOrDefault(q => q.QueueRefId == queue.QueueId);
            if (model is not null)
            {
                Logger.Log(this, Level.Debug, "Use default recording for queue {0} - {1}", queue.QueueName,
                    queue.QueueId);
                EmployeeGreetingModel.QueueGreetings.Remove(model);
                if (UpdateAgentGreeting(EmployeeGreetingModel, "UseDefault"))
                {
                    queue.Recording = null;
                }
                else
                {
                    ResyncEmployeeGreetingModel();
                }
            }
        }

        /// <summary>
        /// Only opens the confirmation; the delete happens in ConfirmDelete once the answer is
        /// "true".
        /// </summary>
        public void ConfirmDeleteRecording(SettingsAgentGreetingRecordingViewModel recording)
        {
            mAwaitingDeleteRecording = recording;
            ConfirmDeletePopupText = string.Format(Resources.AreYouSureYouWantToDeleteRecording, recording.DisplayName);
            ShowConfirmDeletePopup = true;
        }

        /// <summary>
        ///     Select all queues
        /// </summary>
        public void SelectAllQueues()
        {
            Queues.MoveCurrentToFirst();
            if (Queues.CurrentItem is SettingsAgentGreetingQueueViewModel queue)
                queue.IsChecked = true;

            // MoveCurrentToNext returns false after the last item, leaving the cursor past the
            // end.
            while (Queues.MoveCurrentToNext())
            {
                if (Queues.CurrentItem is SettingsAgentGreetingQueueViewModel q)
                    q.IsChecked = true;
            }
        }

        /// <summary>
        ///     Unselect all queues
        /// </summary>
        public void UnselectAllQueues()
        {
            Queues.MoveCurrentToFirst();
            if (Queues.CurrentItem is SettingsAgentGreetingQueueViewModel queue)
                queue.IsChecked = false;

            while (Queues.MoveCurrentToNext())
            {
                if (Queues.CurrentItem is SettingsAgentGreetingQueueViewModel q)
                    q.IsChecked = false;
            }
        }

        /// <summary>
        /// Opens the apply dialog and limits ApplyingQueues to the queues checked at this moment.
        /// </summary>
        public void ShowApplyRecording()
        {
            IsApplyingRecording = true;
            ApplyingQueues.Filter = queue => ((SettingsAgentGreetingQueueViewModel) queue).IsChecked;
            // Switches the recording filter to the apply-dialog term, which Reset or
            // CancelApplyRecording leaves empty.
            UpdateRecordingSearch(ApplyRecordingSearchTerm);
        }

        /// <summary>
        /// Clears the apply term and puts back the main recording search term.
        /// </summary>
        public void CancelApplyRecording()
        {
            IsApplyingRecording = false;
            ApplyRecordingSearchTerm = "";
            UpdateRecordingSearch(RecordingSearchTerm);
        }

        public void ApplyRecording(SettingsAgentGreetingRecordingViewModel recording)
        {
            // Checked queue IDs are copied into a list before the model is edited, so later steps
            // use that set.
            var queuesToApply = QueuesCollection.Where(q => q.IsChecked);
            var queuesToApplyGuids = new ObservableCollection<Guid>(queuesToApply.Select(q => q.QueueId));

            if (!queuesToApply.Any())
            {
                Logger.Log(this, Level.Debug, "No queues selected to apply recording {0}",
                    recording.CurrentName);
            }
            else
            {
                Logger.Log(this, Level.Debug, "Applying recording {0} to queues {1}",
                    recording.CurrentName, string.Join(", ", queuesToApplyGuids.ToList()));

                // A queue that already has its own greeting gets its name replaced; otherwise a
                // new queue greeting is added, so each queue has at most one entry.
                foreach (var qGuid in queuesToApplyGuids)
                {
                    var existingModel = EmployeeGreetingModel.QueueGreetings.FirstOrDefault(qg => qg.QueueRefId == qGuid);
                    if (existingModel is not null)
                    {
                        existingModel.Name = recording.CurrentName;
                    }
                    else
                    {
                        EmployeeGreetingModel.QueueGreetings.Add(new QueueGreetingModel
                        {
                            Name = recording.CurrentName,
                            QueueRefId = qGuid
                        });
                    }
                }

                if (UpdateAgentGreeting(EmployeeGreetingModel, "ApplyRecording"))
                {
                    // On success the applied queues get this recording and every queue row is
                    // unchecked, including any not in the applied set; for example with q1 and q2
                    // checked both get the recording and end up unchecked.
                    QueuesCollection.ForEach(q =>
                    {
                        if (queuesToApplyGuids.Contains(q.QueueId)) q.Recording = recording;
                        q.IsChecked = false;
                    });
                }
                else
                {
                    ResyncEmployeeGreetingModel();
                }
            }

            IsApplyingRecording = false;
        }

        /// <summary>
        ///     Get autoupdate property names
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a row for a queue whatever its media server type; the voice filter is only applied
        /// in InitializeQueuesAndRecordings.
        /// </summary>
        internal void AddQueue(QueueBase queue)
        {
            QueuesCollection.Add(new SettingsAgentGreetingQueueViewModel(this, queue));
        }

        /// <summary>
        /// Matches by queue ID and detaches the row's handlers before removing it; unknown queues
        /// are ignored.
        /// </summary>
        internal void RemoveQueue(QueueBase queue)
        {
            var existingQueue = QueuesCollection.FirstOrDefault(q => q.QueueId == queue.ID);
            if (existingQueue is not null)
            {
                existingQueue.RemoveEventHandlers();
                QueuesCollection.Remove(existingQueue);
            }
        }

        /// <summary>
        /// With eventCheck false this always rebuilds or hides the tab. With eventCheck true the
        /// work is skipped when there is no assistant or when the tab's visibility already matches
        /// whether a voice agent is active, for example voice active and tab visible, or no voice
        /// and tab hidden.
        /// </summary>
        internal void ResyncEmployeeGreetingModel(bool eventCheck = false)
        {
            var doResync = true;

            // Check employee assistant exists
            var hasActiveVoice = Guid.Empty;
            bool isSiteAgentGreetingEnabled = false;
            if (Extension.Instance.EmployeeAssistant is not null)
            {
                hasActiveVoice = Extension.Instance.EmployeeAssistant.GetActiveVoiceAgent();
                isSiteAgentGreetingEnabled = Extension.Instance.EmployeeAssistant.Site.IsAgentGreetingEnabled;
                if (hasActiveVoice != Guid.Empty)
                {
                    var activeVoiceAgent = Extension.Instance.EmployeeAssistant.Agents.ToSafeList()
                        .FirstOrDefault(a => a.ID == hasActiveVoice);
                    if (activeVoiceAgent is not null)
                    {
                        var agentMediaServer =
                            Extension.Instance.EmployeeAssistant.GetMediaServer(activeVoiceAgent.MediaServerRefId);
                        if (agentMediaServer.AgentGreetingWorkflow is not null)
                        {
                            // Unhooking before hooking keeps one subscription however many resyncs
                            // run.
                            agentMediaServer.AgentGreetingWorkflow.DataChanged -= AgentGreetingWorkflow_DataChanged;
                            agentMediaServer.AgentGreetingWorkflow.DataChanged += AgentGreetingWorkflow_DataChanged;
                            // The validation flag comes from the media server snapshot, while the
                            // DataChanged event above is on the live media server object.
                            AgentGreetingWorkflowValidated =
                                Extension.Instance.EmployeeAssistant.GetMediaServerSnapshot(
                                        activeVoiceAgent.MediaServerRefId).AgentGreetingWorkflow
                                    .EnableValidationRule;
                        }
                    }
                }

                // Same unhook then hook step, so a site flag change triggers a single resync.
                Extension.Instance.EmployeeAssistant.Site.PropertyChanged -= Site_PropertyChanged;
                Extension.Instance.EmployeeAssistant.Site.PropertyChanged += Site_PropertyChanged;
            }

            if (eventCheck)
            {
                if (Extension.Instance.EmployeeAssistant is null) doResync = false;
                else
                {
                    if (hasActiveVoice != Guid.Empty && mSettingsViewModel.AgentGreetingTabVisible)
                        doResync = false;
                    else if (hasActiveVoice == Guid.Empty && !mSettingsViewModel.AgentGreetingTabVisible)
                        doResync = false;
                }
            }

            if (!doResync) return;

            Logger.Log(this, Level.Debug, "Attempting to resync employee greeting model");
            // All three conditions must hold to load the model; each failure below logs its own
            // reason and hides the tab.
            if (hasActiveVoice != Guid.Empty && isSiteAgentGreetingEnabled && AgentGreetingWorkflowValidated)
            {
                var voiceAgentState =
                    Extension.Instance.EmployeeAssistant.AgentStates.Query(statesCollection =>
                    {
                        return statesCollection.FirstOrDefault(state => state.AgentMediaServerType.IsVoiceServer());
                    });

                if (voiceAgentState is not null)
                {
                    // Keeps one subscription on the voice state so call changes enable or disable
                    // the rows.
                    voiceAgentState.PropertyChanged -= voiceAgentState_PropertyChanged;
                    voiceAgentState.PropertyChanged += voiceAgentState_PropertyChanged;
                }

                //model
                ResetDefault();
                RecordingsCollection.Clear();
                AddRecording.IsAddingRecording = false;
                AddRecording.Name = Resources.AddNewRecording;

                var newModel = GetEmployeeGreetingModel();
                if (newModel is not null)
                {
                    // Replaces the local model, dropping any unsent local edits.
                    EmployeeGreetingModel = newModel;

                    // default
                    if (!string.IsNullOrEmpty(EmployeeGreetingModel.DefaultGreeting))
                        DefaultRecording =
                            new SettingsAgentGreetingRecordingViewModel(this, EmployeeGreetingModel.DefaultGreeting,
                                true, false);

                    // recordings
                    if (EmployeeGreetingModel.Greetings.Count > 0)
                        EmployeeGreetingModel.Greetings.ForEach(g =>
                            RecordingsCollection.Add(
                                new SettingsAgentGreetingRecordingViewModel(this, g, false, false)));

                    // queues
                    if (EmployeeGreetingModel.QueueGreetings.Count > 0)
                        EmployeeGreetingModel.QueueGreetings.ForEach(qg =>
                        {
                            // Queue greetings for queues without a row are skipped; First requires
                            // each queue greeting name to also be one of the general greetings.
                            var queue = QueuesCollection.FirstOrDefault(q => q.QueueId == qg.QueueRefId);
                            if (queue is not null)
                                queue.Recording =
                                    RecordingsCollection.First(r => r.CurrentName == qg.Name);
                        });

                    // Show agent greeting tab in Settings
                    mSettingsViewModel.AgentGreetingTabVisible = true;
                }
                else
                {
                    Logger.Log(this, Level.Debug,
                        "Did not initialize employee greeting model for agent greetings, employee greeting model was null");
                    HideAgentGreetingTab();
                }
            }
            else if (hasActiveVoice == Guid.Empty)
            {
                Logger.Log(this, Level.Debug,
                    "Employee has no active voice agent for agent greeting, not attempting to get employee greeting model");
                HideAgentGreetingTab();
            }
            else if (!isSiteAgentGreetingEnabled)
            {
                Logger.Log(this, Level.Debug,
                    "Agent greeting is not enabled on the site, not attempting to get employee greeting model");
                HideAgentGreetingTab();
            }
            else if (!AgentGreetingWorkflowValidated)
            {
                Logger.Log(this, Level.Debug,
                    "Agent greeting is not validated, not attempting to get employee greeting model");
                HideAgentGreetingTab();
            }
            else
            {
                Logger.Log(this, Level.Debug,
                    "No active voice agent, not attempting to get employee greeting model");
                HideAgentGreetingTab();
            }
        }

        /// <summary>
        /// Only a change to ENABLEVALIDATIONRULE matters; the resync is handed to
        /// Extension.ExecuteOnUIThread as a delegate, without the event check.
        /// </summary>
        private void AgentGreetingWorkflow_DataChanged(object sender, EntityDataChangedEventArgs e)
        {
            if (e.ChangeList.Any(c => c.ChangedProperties.Contains("ENABLEVALIDATIONRULE")))
            {
                Extension.ExecuteOnUIThread = () => ResyncEmployeeGreetingModel();
            }
        }

        /// <summary>
        /// Any change of CurrentState re-raises IsEmployeeOnCall and enables or disables every
        /// recording row, the default row and the add row together.
        /// </summary>
        private void voiceAgentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AgentState.CurrentState))
            {
                OnPropertyChanged(nameof(IsEmployeeOnCall));
                if (IsEmployeeOnCall)
                {
                    RecordingsCollection.ForEach(r => r.IsEnabled = false);
                    if (DefaultRecording is not null)
                        DefaultRecording.IsEnabled = false;

                    AddRecording.IsEnabled = false;
                }
                else
                {
                    RecordingsCollection.ForEach(r => r.IsEnabled = true);
                    if (DefaultRecording is not null)
                        DefaultRecording.IsEnabled = true;

                    AddRecording.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Resyncs only when the site's IsAgentGreetingEnabled changes, and only while an assistant
        /// exists.
        /// </summary>
        private void Site_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Extension.Instance.EmployeeAssistant is not null &&
                e.PropertyName == "IsAgentGreetingEnabled")
            {
                ResyncEmployeeGreetingModel();
            }
        }

        /// <summary>
        /// If the hidden tab was selected, selection moves to the General tab so the view is not
        /// left on a hidden tab.
        /// </summary>
        private void HideAgentGreetingTab()
        {
            //hide AgentGreeting tab
            mSettingsViewModel.AgentGreetingTabVisible = false;
            if (mSettingsViewModel.HostView is not null && mSettingsViewModel.HostView.AgentGreetingTab.IsSelected)
            {
                mSettingsViewModel.HostView.AgentGreetingTab.IsSelected = false;
                mSettingsViewModel.HostView.GeneralTab.IsSelected = true;
            }
        }

        /// <summary>
        /// The filter is cleared first; a blank term leaves every row visible, otherwise a row is
        /// kept if its CurrentName lowercased contains the term, so "sal" matches "Sales Intro",
        /// and add-new placeholder rows are always kept.
        /// </summary>
        private void UpdateRecordingSearch(string searchTerm)
        {
            Recordings.Filter = null;
            if (!string.IsNullOrWhiteSpace(searchTerm))
            {
                Recordings.Filter = recording =>
                    ((SettingsAgentGreetingRecordingViewModel) recording).CurrentName.ToLower().Contains(searchTerm) ||
                    ((SettingsAgentGreetingRecordingViewModel) recording).IsAddNewRecording;
            }
        }

        /// <summary>
        /// A filter is always set, even for a blank term, because the non-default option must still
        /// hide queues; a queue passes if its name or recording name contains the term and, when
        /// the option is on, it has a recording.
        /// </summary>
        private void UpdateQueueSearch(string searchTerm, bool showNonDefaultQueues)
        {
            Queues.Filter = null;
            Queues.Filter = queue =>
            {
                bool show = true;
                if (!string.IsNullOrWhiteSpace(searchTerm))
                {
                    show =
                        ((SettingsAgentGreetingQueueViewModel) queue).QueueName.ToLower().Contains(searchTerm) ||
                        ((SettingsAgentGreetingQueueViewModel) queue).RecordingName.ToLower().Contains(searchTerm);
                }

                if (showNonDefaultQueues && ((SettingsAgentGreetingQueueViewModel) queue).Recording is null)
                    show = false;

                return show;
            };
        }

        /// <summary>
        /// Called for each recording the repository reports as added; a name already in the model
        /// is not added again, and the check is case-sensitive.
        /// </summary>
        private void AddRecordingForAgentGreeting(PreAnnounce recording)
        {
            if (!EmployeeGreetingModel.Greetings.Contains(recording.Name))
            {
                EmployeeGreetingModel.Greetings.Add(recording.Name);
                RecordingsCollection.Add(
                    new SettingsAgentGreetingRecordingViewModel(this, recording.Name, false, false));
                // The recording has arrived, so its pending request is dropped.
                LastRequestedRecordings.Remove(recording.Name.ToLower());
            }

            // If this recording was the one asked to become default, it is made default and pushed
            // to the server; the result of that update is not checked here.
            if (LastRequestedDefaultRecording == recording.Name.ToLower())
            {
                DefaultRecording = new SettingsAgentGreetingRecordingViewModel(this, recording.Name, true, false);
                EmployeeGreetingModel.DefaultGreeting = recording.Name;
                LastRequestedDefaultRecording = string.Empty;
                UpdateAgentGreeting(EmployeeGreetingModel, "SetDefault");
            }
        }

        /// <summary>
        /// The default row becomes an add-new placeholder flagged as the default slot.
        /// </summary>
        private void ResetDefault()
        {
            DefaultRecording = new SettingsAgentGreetingRecordingViewModel(this, Resources.AddNewRecording,
                true, true);
        }

        /// <summary>
        /// Removes the name from the default, the general list and every queue greeting in the
        /// model, then sends the model with the file name to delete.
        /// </summary>
        private void DeleteRecording(SettingsAgentGreetingRecordingViewModel recording)
        {
            Logger.Log(this, Level.Debug, "Deleting recording {0}", recording.CurrentName);

            if (EmployeeGreetingModel.DefaultGreeting == recording.CurrentName)
                EmployeeGreetingModel.DefaultGreeting = null;

            EmployeeGreetingModel.Greetings.Remove(recording.CurrentName);

            // ToList copies the matches first so the queue greeting list can be changed inside the
            // loop.
            foreach (var model in EmployeeGreetingModel.QueueGreetings
                .Where(q => q.Name == recording.CurrentName).ToList())
            {
                EmployeeGreetingModel.QueueGreetings.Remove(model);
            }

            if (UpdateAgentGreeting(EmployeeGreetingModel, "DeleteRecording", recording.CurrentName))
            {
                // The UI is changed only after the server call succeeds; queue rows that point to
                // this recording object fall back to the default.
                if (DefaultRecording.CurrentName == recording.CurrentName)
                {
                    ResetDefault();
                }

                RecordingsCollection.Remove(recording);
                QueuesCollection.Where(q => q.Recording == recording)
                    .ForEach(q => q.Recording = null);
            }
            else
            {
                ResyncEmployeeGreetingModel();
            }
        }

        /// <summary>
        /// Builds a fresh model from the repository's greetings: the first one flagged IsDefault
        /// gives the default name, greetings tied to a queue become queue greetings, and the rest
        /// become general greetings.
        /// </summary>
        private EmployeeGreetingModel GetEmployeeGreetingModel()
        {
            var ret = new EmployeeGreetingModel();
            var repoAgentGreetings = Extension.Instance.EmployeeAssistant.AgentGreetings;
            var preAnnounces = repoAgentGreetings.ToSafeList();

            var defaultRecording = preAnnounces.FirstOrDefault(g => g.IsDefault);
            if (defaultRecording is not null)
                ret.DefaultGreeting = defaultRecording.Name;

            preAnnounces.Where(g => g.QueueId != Guid.Empty).ForEach(g => ret.QueueGreetings.Add(
                new QueueGreetingModel
                {
                    Name = g.Name,
                    QueueRefId = g.QueueId
                }));

            preAnnounces.Where(g => g.QueueId == Guid.Empty).ForEach(g => ret.Greetings.Add(g.Name));

            return ret;
        }

        /// <summary>
        /// Flattens the model into new PreAnnounce objects for the logged-in employee and sends
        /// them in one DataPortal command; any exception is logged and turns into false, and
        /// callers resync on false.
        /// </summary>
        private bool UpdateAgentGreeting(EmployeeGreetingModel model, string actionName, string fileToDelete = "")
        {
            try
            {
                var loggedInEmployeeId = Extension.Instance.EmployeeAssistant.Employee.ID;
                var newGreetings = new List<PreAnnounce>();

                if (model.Greetings is not null)
                {
                    // One PreAnnounce per general greeting, with an empty queue ID.
                    model.Greetings.ForEach(g =>
                    {
                        var preAnnounce = PreAnnounce.New();
                        preAnnounce.Name = g;
                        preAnnounce.EmployeeId = loggedInEmployeeId;
                        preAnnounce.QueueId = Guid.Empty;
                        newGreetings.Add(preAnnounce);
                    });
                }

                // Only a general greeting can carry the default flag; for example Greetings A and
                // B with default B and a queue greeting A on q1 give three objects: A, B marked
                // default, and A on q1. A default name missing from Greetings marks nothing.
                if (!string.IsNullOrEmpty(model.DefaultGreeting))
                {
                    var defaultRecording = newGreetings.FirstOrDefault(n => n.Name == model.DefaultGreeting);
                    if (defaultRecording is not null) defaultRecording.IsDefault = true;
                }

                if (model.QueueGreetings is not null)
                {
                    // One PreAnnounce per queue greeting, carrying its queue ID.
                    model.QueueGreetings.ForEach(g =>
                    {
                        var preAnnounce = PreAnnounce.New();
                        preAnnounce.Name = g.Name;
                        preAnnounce.EmployeeId = loggedInEmployeeId;
                        preAnnounce.QueueId = g.QueueRefId;
                        newGreetings.Add(preAnnounce);
                    });
                }

                Logger.Log(this, Level.Debug, "Updating agent greetings for {0}",
                    loggedInEmployeeId);
                foreach (var greeting in newGreetings)
                {
                    Logger.Log(this, Level.Debug, "Updated agent greeting model {0}",
                        greeting);
                }

                // A delete adds the file name to the command; other actions send only the
                // greetings, employee ID and action name.
                if (string.IsNullOrEmpty(fileToDelete))
                    DataPortal.Execute(
                        new AgentGreetingUpdateDataCommand(newGreetings, loggedInEmployeeId, actionName));
                else
                    DataPortal.Execute(
                        new AgentGreetingUpdateDataCommand(newGreetings, loggedInEmployeeId, actionName, fileToDelete));

                Logger.Log(this, Level.Debug, "Completed update agent greeting for {0}",
                    loggedInEmployeeId);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error updating agent greeting: {0}", e);
                return false;
            }
        }

        #endregion
    }
}
