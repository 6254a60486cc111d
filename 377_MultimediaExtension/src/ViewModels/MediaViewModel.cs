/*
 * Presents one media item (an IMediaMetadata whose Source is a conversation) as a WPF view model.
 * That view model drives the list entry, the embedded web view, the voice call window, and the
 * transfer, account-code and history panels. Change notifications from the model and from an
 * AcdConversation source arrive in OnModelPropertyChanged and the two conversation handlers. Those
 * handlers recompute derived flags, call UpdateWebViewUri to pick a URI from the folder category
 * and media state, and forward the property name to bindings. StartPendingServerRequest and
 * StopPendingServerRequest share a timeout subscription that turns into a temporary warning when
 * the expected state never arrives. OnMediaViewControlLoaded captures the WebBrowserControl and
 * TransferView parts and attaches handlers, which MediaViewOnUnloaded and OnDispose detach again.
 * Most UI work is handed to setters on MultimediaExtension.Extension (ExecuteOnUIThread,
 * ExecuteOnThreadPool, ExecuteOnIdle) instead of running inline.
 */
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.UI.Controls;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Controllers;
using MultimediaExtension.Controls;
using MultimediaExtension.Messages;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using MultimediaExtension.Views;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MultimediaExtension.ViewModels {
    using Resources = MultimediaExtension.Properties.Resources;
    public class MediaViewModel : ViewModelBase, IHandle<SelectionModeChangeMessage>
	{
        #region Class Variables

        /// <summary>
        /// Backing value for IsSelected; that setter also cancels transfers and refreshes the web
        /// view, so writes should go through the property.
        /// </summary>
        private bool mIsSelected;
		private bool mIsInSelectionMode;
		/// <summary>
		/// Starts true for every new instance; the first selection clears it, and no code in the
		/// class sets it back.
		/// </summary>
		private bool mIsNew = true;
		private bool mHasCustomerResponded;
		/// <summary>
		/// Last overlay flag reported by the extension through OnOverlayInUseChanged; the
		/// OverlayInUse getter ORs it with ShowTransferWindow, so the stored and exposed values can
		/// differ.
		/// </summary>
		private bool mOverlayInUse;
        private bool mShowTransferWindow;
        private bool mIsTransferringItem;
        private bool mIsAccountCodeVisible;
        private bool mIsConference;
        /// <summary>
        /// Semicolon-separated names copied from the CallParticipants supplemental detail; starts
        /// empty rather than null.
        /// </summary>
        private string mCallParticipants = String.Empty;
        private string mServerRequestWarning;
		private string mStatusMessage;
		/// <summary>
		/// Absolute URI last chosen by UpdateWebViewUri; a null or empty value hides the web view
		/// through ShowWebView.
		/// </summary>
		private string mWebViewUri;
		/// <summary>
		/// Updated only when StatusMessage receives a new non-empty text; until then it holds
		/// default(DateTime), so StatusDuration measures from DateTime.MinValue.
		/// </summary>
		private DateTime mStatusChanged;
		/// <summary>
		/// Five-second dismissal timer started lazily by the ShowServerRequestWarning getter;
		/// non-null means a dismissal is already scheduled, and clearing ServerRequestWarning
		/// disposes it.
		/// </summary>
		private IDisposable mDismissShowServerRequestWarning;
		private TransferViewModel mTransferContent;
        private bool mIsHistoryVisible;
        private bool mIsCaseHistoryVisible;
        /// <summary>
        /// Timeout subscription created by StartPendingServerRequest; non-null means a server
        /// request is being watched, and StopPendingServerRequest does nothing while it is null.
        /// </summary>
        private IDisposable mObservePendingServerRequest;
        /// <summary>
        /// Lazily filled by the MediaServer getter and kept once it resolves to a non-default
        /// value.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.MediaServerBase mMediaServer;
        /// <summary>
        /// Guarded by locking the list itself in AddObserver and RemoveObserver.
        /// </summary>
        private readonly List<IMediaViewModelObserver> mObservers = new List<IMediaViewModelObserver>();
        /// <summary>
        /// The media state a pending server request is expected to produce; None means nothing is
        /// awaited.
        /// </summary>
        private MediaMetaState mPendingServerRequest = MediaMetaState.None;
        /// <summary>
        /// Last MediaState seen by OnModelPropertyChanged, used to detect transitions such as None
        /// to Ringing or entering Active.
        /// </summary>
        private MediaMetaState _OldState = MediaMetaState.None;
        /// <summary>
        /// Views registered through RegisterViewWithAutoContent; auto-update is switched off once
        /// the last one unloads.
        /// </summary>
        private readonly List<FrameworkElement> mRegisteredViews = new List<FrameworkElement>();
        /// <summary>
        /// Created only for TeamsCalling voice records; every call-window helper below checks it
        /// for null and does nothing without it.
        /// </summary>
        private CallConversationViewModel mCallConversationViewModel;
        private bool mSelectedConversationInWorkTimer;
        /// <summary>
        /// Re-entrancy guard for UpdateWebVoiceVariables, which can be triggered again by the
        /// browser while it is filling the list.
        /// </summary>
        private bool mUpdatingWebVoiceVariables;
        private bool mIsMergeGoingOn;
        /// <summary>
        /// Both brushes are built once per instance; only the consult-transfer colour in
        /// MediaStateColor is created on each read.
        /// </summary>
        private readonly Brush mRingingMediaStateBrush = Extensions.ColorOf(SystemAgentState.Ringing);
        private readonly Brush mDefaultMediaStateBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF444444"));

        #endregion

        /// <summary>
        /// Folder list that holds this item; it may be null when the two-argument constructor is
        /// used, and several members check for that.
        /// </summary>
        public FolderContentViewModel FolderContentViewModel { get; private set; }

        /// <summary>
        /// Plain notifying flag; no code in the class reads it.
        /// </summary>
        public bool IsMergeGoingOn
        {
            get { return mIsMergeGoingOn; }
            set
            {
                base.SetPropertyValue(value, ref mIsMergeGoingOn, "IsMergeGoingOn");
            }
        }

        #region Member Properties

        /// <summary>
        /// The wrapped media record; set once in the constructor and never null, since the
        /// constructor rejects a null media or media.Source.
        /// </summary>
        public IMediaMetadata Model { get; private set; }
        /// <summary>
        /// True when no media server could be resolved or the server allows agent preview; when
        /// false, UpdateWebViewUri appends "/preview-not-allowed" to the preview URI.
        /// </summary>
        public bool IsPreviewModeEnabled { get { return MediaServer == null || MediaServer.AllowAgentPreview; } }

        public string MediaAgentReporting
        {
            get
            {
                // Only an AcdConversation source carries agent reporting text; any other source
                // yields null.
                if (Model != null && Model.Source != null && Model.Source is AcdConversation)
                {
                    return ((AcdConversation)Model.Source).AgentReporting;
                }

                return null;
            }
        }

        public string MediaQueueReporting
        {
            get
            {
                if (Model != null)
                {
                    return Model.QueueReporting;
                }
                return null;
            }
        }

        public override string ViewModelName
        {
            get { return nameof(MediaViewModel); }
        }

        public IExtension Extension { get; private set; }
        public IRealtimeServer RealTimeServer { get; private set; }
        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        /// <summary>
        /// Returns the cached server when set; otherwise resolves it through ContactHistoryContent,
        /// but only for Conversation sources, so other sources repeat the lookup on every read and
        /// return null.
        /// </summary>
        public MediaServerBase MediaServer
        {
            get
            {
                if (mMediaServer != default(jaltaRen.Configuration.BusinessObjects.MediaServerBase))
                {
                    return mMediaServer;
                }

                if (Model.Source is Conversation)
                {
                    mMediaServer = ContactHistoryContent.GetMediaServer(Model.Source as Conversation);
                }

                return mMediaServer;
            }
        }

		/// <summary>
		/// Selection drives the web view: it resets the page on re-selection, clears IsNew and the
		/// response flag on select, and cancels transfer on deselect.
		/// </summary>
		public bool IsSelected
		{
			get { return mIsSelected; }
			set
			{
				// Reselecting an already selected item does not change the value but still reloads
				// the web page; deselecting twice just returns.
				if (value == mIsSelected)
				{
					// Need to reset the web app
					if (value)
					{
						UpdateWebViewUri();
					}
					return;
				}

                // Covers only the false-to-true transition, so a selected item does not keep
                // showing the unanswered-response highlight.
                if (!mIsSelected && value)
                {
                    //If we are selecting the media, but it has not responded yet, then we need
                    //to clear the HasCustomerResponded flag to avoid flashing
                    HasCustomerResponded = false;
                }

                if (value)
				{
					if (IsNew)
					{
                        IsNew = false;
                    }
				}
				else
				{
                    // Cancelling the transfer runs on a background task, so the selection change
                    // does not wait for it.
                    Task.Factory.StartNew(() => TransferContent.OnCancelTransfer());
                }

				// The flag must be stored before the check below, because UpdateWebViewUri only
				// navigates when IsSelected is already true.
				base.SetPropertyValue(value, ref mIsSelected, "IsSelected");

                // Refreshes the page again when the host's selected folder currently shows a media
                // item with the same ConversationId; this can be a different instance that wraps
                // the same conversation.
                if (FolderContentViewModel != null && FolderContentViewModel.HostViewModel != null
                    && FolderContentViewModel.HostViewModel.SelectedFolder != null && FolderContentViewModel.HostViewModel.SelectedFolder.SelectedMedia != null
                    && FolderContentViewModel.HostViewModel.SelectedFolder.SelectedMedia.Model.ConversationId == Model.ConversationId
                    && value)
                {
				    //Need to reset the web window.
				    //It doesn't reset via bindings
                    UpdateWebViewUri();
                }
			}
		}

        /// <summary>
        /// Set by Conversation_OnPropertyChanged when the ACD conversation enters the Offered
        /// state.
        /// </summary>
        public bool SelectedConversationInWorkTimer
        {
            get { return mSelectedConversationInWorkTimer; }
            set
            {
                base.SetPropertyValue(value, ref mSelectedConversationInWorkTimer, nameof(SelectedConversationInWorkTimer));
            }
        }

		//Indicates if the user has hit delete and the media is deleting.
		public bool IsDeleting { get; set; }

		/// <summary>
		/// Updated by Handle when a SelectionModeChangeMessage arrives.
		/// </summary>
		public bool IsInSelectionMode
		{
			get { return mIsInSelectionMode; }
			set { base.SetPropertyValue(value, ref mIsInSelectionMode, nameof(IsInSelectionMode)); }
		}

		public bool IsNew
		{
			get { return mIsNew; }
			private set { base.SetPropertyValue(value, ref mIsNew, nameof(IsNew)); }
		}

        public bool HasCustomerResponded
        {
            get { return mHasCustomerResponded; }
            private set { base.SetPropertyValue(value, ref mHasCustomerResponded, nameof(HasCustomerResponded)); }
        }

        /// <summary>
        /// Only ringing items count as priority; OnModelPropertyChanged raises the change by name
        /// whenever MediaState changes.
        /// </summary>
        public bool IsPriorityItem
        {
            get { return Model != null && Model.MediaState == MediaMetaState.Ringing; }
        }

        /// <summary>
        /// Registers a folder that shows this media; each observer is kept once.
        /// </summary>
        public void AddObserver(IMediaViewModelObserver observer)
        {
            // Contains-then-Add under the lock keeps each observer at most once, even with
            // concurrent callers.
            lock (mObservers)
            {
                if (!mObservers.Contains(observer))
                    mObservers.Add(observer);
            }
        }

        public void RemoveObserver(IMediaViewModelObserver observer)
        {
            lock (mObservers)
            {
                mObservers.Remove(observer);
            }
        }

        /// <summary>
        /// Reads the list without taking the lock that AddObserver and RemoveObserver use.
        /// </summary>
        public bool HasObservers
        {
            get { return mObservers.Any(); }
        }

        /// <summary>
        /// Set by ShowScreenPop as soon as it finds a ScreenPopOnRinging detail, so the screen pop
        /// is attempted only once per instance.
        /// </summary>
        public bool AlreadyLaunchedScreenPop { get; set; }

        /// <summary>
        /// Set from the IsConference supplemental detail; when the folder is the Inbox, a change
        /// also asks the first dashboard view model to refresh its new-call button.
        /// </summary>
        public bool IsConference
        {
            get { return mIsConference; }
            private set
            {
                base.SetPropertyValue(value, ref mIsConference, nameof(IsConference));

                if (FolderContentViewModel.Name == Resources.Inbox)
                {
                    var multimediaFeature = MultimediaExtension.Extension.Instance.ExtensionHost.GetMultimediaFeature();
                    if (multimediaFeature != null)
                    {
                        (multimediaFeature.DashboardViewModels[0] as MultimediaViewModel).UpdateNewCallButton();
                    }
                }
            }
        }

        /// <summary>
        /// Also rebuilds the call window's participant list on the UI thread, one entry per
        /// ';'-separated piece; for example "Ann;Bo" gives two entries and an empty string gives
        /// one empty entry.
        /// </summary>
        public string CallParticipants
        {
            get { return mCallParticipants; }
            private set
            {
                base.SetPropertyValue(value, ref mCallParticipants, nameof(CallParticipants));

                if (mCallConversationViewModel != null)
                {
                    MultimediaExtension.Extension.ExecuteOnUIThread = () =>
                    {
                        mCallConversationViewModel.Participants.Clear();
                        foreach (var name in value.Split(';'))
                        {
                            mCallConversationViewModel.Participants.Add(name);
                        }
                    };
                }
            }
        }

		/// <summary>
		/// Joins nine model fields with SEPARATOR, including a trailing one; null fields contribute
		/// nothing, because string concatenation treats null as empty. ContainsFilterTerm searches
		/// this text.
		/// </summary>
		public string SearchableContent
		{
			get
			{
				return Model.QueueName + SEPARATOR +
					   Model.QueueReporting + SEPARATOR +
					   Model.FromName + SEPARATOR +
					   Model.FromAddress + SEPARATOR +
					   Model.ToName + SEPARATOR +
					   Model.ToAddress + SEPARATOR +
					   Model.Subject + SEPARATOR +
					   Model.QueueDialable + SEPARATOR +
					   Model.MediaType + SEPARATOR;
			}
		}

		/// <summary>
		/// Setting a non-null URI first ends any pending server request wait, because a new page
		/// replaces the pending state; setting null leaves the wait running. Both cases also notify
		/// ShowWebView.
		/// </summary>
		public string WebViewUri
		{
			get { return mWebViewUri; }
			private set
			{
                if (value != null)
                {
                    StopPendingServerRequest();

                    if (FolderContentViewModel == null)
                    {
                        Logger.Log(Level.Error, "Requested URL '{0}' for current state {1} and type {2} but FolderContentViewModel was null!", value,
                            Model.MediaState, Model.GetType());
                    }
                }
                
				base.SetPropertyValue(value, ref mWebViewUri, "WebViewUri", "ShowWebView");
			}
		}

        /// <summary>
        /// Indicates whether another instance of an extension has indicated that it wants to use the entire WPF overlay region.  
        /// </summary>
        public bool OverlayInUse
        {
            // The transfer window counts as overlay use, so showing it hides the web view even
            // when no other extension claims the overlay.
            get { return mOverlayInUse || ShowTransferWindow; }
            private set { base.SetPropertyValue(value, ref mOverlayInUse, "OverlayInUse", "ShowWebView"); }
        }

		/// <summary>
		/// The web view shows only when all four hold: no overlay use, a non-empty URI, no transfer
		/// window, and a visible multimedia feature view.
		/// </summary>
		public bool ShowWebView { get { return !OverlayInUse && !string.IsNullOrEmpty(WebViewUri) && !ShowTransferWindow && IsMultimediaFeatureVisible(); } }

        public bool ShowTransferWindow
        {
            get { return mShowTransferWindow; }
            // Raises OverlayInUse and ShowWebView as well, because both getters read this flag.
            set { base.SetPropertyValue(value, ref mShowTransferWindow, "ShowTransferWindow", "OverlayInUse", "ShowWebView"); }
        }

        public bool IsTransferringItem
        {
            get { return mIsTransferringItem; }
            set { base.SetPropertyValue(value, ref mIsTransferringItem, nameof(IsTransferringItem)); }
        }

		public TransferViewModel TransferContent
		{
			get { return mTransferContent; }
			set { base.SetPropertyValue(value, ref mTransferContent, nameof(TransferContent)); }
		}

		public bool IsAccountCodeVisible
		{
			get { return mIsAccountCodeVisible; }
			set { base.SetPropertyValue(value, ref mIsAccountCodeVisible, nameof(IsAccountCodeVisible)); }
		}

        public bool IsHistoryVisible
        {
            get { return mIsHistoryVisible; }
            set { base.SetPropertyValue(value, ref mIsHistoryVisible, nameof(IsHistoryVisible)); }
        }

        public bool IsCaseHistoryVisible
        {
            get { return mIsCaseHistoryVisible; }
            set { base.SetPropertyValue(value, ref mIsCaseHistoryVisible, nameof(IsCaseHistoryVisible)); }
        }

        public AccountCodesViewModel AccountCodesContent { get; private set; }
        public ContactHistoryViewModel ContactHistoryContent { get; private set; }
        public WebBrowserControl WebBrowserControl { get; private set; }
        public TransferView TransferView { get; private set; }

        /// <summary>
        /// Changing the awaited state also notifies IsPendingServerRequest, which is derived from
        /// it.
        /// </summary>
        public MediaMetaState PendingServerRequest
        {
            get { return mPendingServerRequest; }
            private set { base.SetPropertyValue(value, ref mPendingServerRequest, nameof(PendingServerRequest), nameof(IsPendingServerRequest)); }
        }

        /// <summary>
        /// The setter can only clear the wait; assigning true just raises the notification without
        /// changing state.
        /// </summary>
        public bool IsPendingServerRequest
        {
            get { return PendingServerRequest != MediaMetaState.None; }
            set
            {
                if (!value) { PendingServerRequest = MediaMetaState.None; }
                OnPropertyChanged(nameof(IsPendingServerRequest));
            }
        }

		/// <summary>
		/// Clearing the warning disposes the dismissal timer, so the next warning gets a fresh
		/// five-second display.
		/// </summary>
		public string ServerRequestWarning
		{
			get { return mServerRequestWarning; }
			private set
			{
				if (value == null && mDismissShowServerRequestWarning != null)
				{
					mDismissShowServerRequestWarning.Dispose();
					mDismissShowServerRequestWarning = null;
				}

				base.SetPropertyValue(value, ref mServerRequestWarning, nameof(ServerRequestWarning), nameof(ShowServerRequestWarning));
			}
		}

		/// <summary>
		/// Reading this property has a side effect: the first read while a warning is set starts a
		/// five-second timer. That timer clears ServerRequestWarning on the UI thread, so dismissal
		/// depends on a binding reading the property. For example, a warning is set and a binding
		/// reads true; five seconds later ServerRequestWarning becomes null, the timer is disposed,
		/// and the property reads false.
		/// </summary>
		public bool ShowServerRequestWarning
		{
			get
			{
				var b = !string.IsNullOrEmpty(mServerRequestWarning);
				if (mDismissShowServerRequestWarning == default(IDisposable) && b)
				{
                    mDismissShowServerRequestWarning = Observable.Timer(TimeSpan.FromSeconds(5)).Subscribe(t => MultimediaExtension.Extension.ExecuteOnUIThread = () => { ServerRequestWarning = null; });
				}
				return b;
			}
			// Like IsPendingServerRequest, assigning true only raises the notification; false
			// clears the warning and its timer.
			set
			{
				if (!value)
				{
					ServerRequestWarning = null;
				}
				OnPropertyChanged(nameof(ShowServerRequestWarning));
			}
		}

		public string StatusMessage
		{
			get { return mStatusMessage; }
			private set
			{
				// The timestamp resets only on a new non-empty text, so clearing the message or
				// setting the same text keeps the previous duration base.
				if (!string.IsNullOrEmpty(value) && value != mStatusMessage) { mStatusChanged = DateTime.Now; }
				base.SetPropertyValue(value, ref mStatusMessage, nameof(StatusMessage), nameof(StatusDuration));
			}
		}

		/// <summary>
		/// Computed on every read; it appears in the auto-update list, so it is re-notified while
		/// registered views are shown.
		/// </summary>
		public TimeSpan StatusDuration
		{
			get { return DateTime.Now - mStatusChanged; }
		}

		public MediaStatusProvider StatusProvider { get; private set; }

		/// <summary>
		/// Ringing takes precedence over consult transfer; any other case, including a null Model,
		/// gets the default brush.
		/// </summary>
		public Brush MediaStateColor
		{
			get
			{
				if (Model != null)
				{
					if (Model.MediaState == MediaMetaState.Ringing)
					{
						return mRingingMediaStateBrush;
					}

                    if(Model.ConversationState == MediaMetaState.ConsultTransfer)
                    {
                        return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E68A00"));
                    }
				}
				return mDefaultMediaStateBrush;
			}
		}

        /// <summary>
        /// True only for pFAcdRecord e-mails that are no longer ringing and whose queue, looked up
        /// by QueueId on each read, has RequeueOnLogout set.
        /// </summary>
        public bool RequeueOnLogout
        {
            get
            {
                return  Model is jalreVia.pFAcdRecord && Model.MediaType == SystemMediaType.Email && Model.MediaState != MediaMetaState.Ringing
                        && EmailQueue.GetByID(((AcdConversation)Model.Source).QueueId).RequeueOnLogout;
            }
        }

        /// <summary>
        /// Non-voice media show FromName directly. For voice, the name comes from supplemental
        /// details, with model fields as fallback. A help request from this employee shows the
        /// requester's name. Otherwise, a call whose From side matches the active voice agent (or
        /// has no From data) shows the To name, and any other call shows the From name. When
        /// nothing is found, the agent's own "Last,First" is used.
        /// </summary>
        public string SenderName
        {
            get
            {
                if (Model.MediaType != SystemMediaType.Voice)
                {
                    return Model.FromName;
                }
                string callerName = string.Empty;

                // Records other than pFAcdRecord and pFVisualQueueRecord keep this empty
                // dictionary, so only model fields feed the name.
                IDictionary<string, MatchedPair<string>> supplementalDetails = new Dictionary<string, MatchedPair<string>>();
                if (Model is jalreVia.pFAcdRecord)
                {
                    supplementalDetails = ((Conversation)((jalreVia.pFAcdRecord)Model).Source).SupplementalDetails;
                }
                else if (Model is jalreVia.pFVisualQueueRecord)
                {
                    supplementalDetails = ((Conversation)((jalreVia.pFVisualQueueRecord)Model).Source).SupplementalDetails;
                }

                var fromaddress = string.Empty;
                var ani = string.Empty;

                if (supplementalDetails.ContainsKey("ANI"))
                {
                    ani = supplementalDetails["ANI"].Second;
                }

                if (supplementalDetails.ContainsKey("FromAddress"))
                {
                    fromaddress = supplementalDetails["FromAddress"].Second;
                }
                else
                {
                    fromaddress = Model.FromAddress;
                }

                // Finds the agent whose ID matches the employee's active voice agent; it is
                // default when none matches, which leaves both agent identifiers empty.
                var agent = EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.ID == EmployeeAssistant.GetActiveVoiceAgent()));

                string agentPhoneNumber = string.Empty;
                string agentLineUri = string.Empty;
                if (agent != default(Agent))
                {
                    // A line URI is only compared for TeamsCalling agents; for other agents the
                    // dialable number is the only match.
                    agentLineUri = (agent.MediaServerType == jaltaRen.Lookup.NodeTypes.TeamsCalling) ? agent.GetEmployee().LineURI : string.Empty;
                    agentPhoneNumber = agent.Dialable;
                }

                //Chech if request for help (risk of false positives, so be careful)
                var isRequestForHelp = false;
                // These lookups match on each entry's First text, compared case-insensitively, not
                // on the dictionary key; FirstOrDefault yields a default pair when nothing
                // matches, and the checks below compare against that default.
                var helpFrom = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("supervisorid"));
                var isHelpOn = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("outboundcalltype"));
                // A help request needs both an outboundcalltype entry and a supervisorid entry
                // whose value equals this employee's ID as text.
                if(!isHelpOn.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                {
                    if(!helpFrom.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                    {
                        if (helpFrom.Value.Second.Equals(EmployeeAssistant.Employee.ID.ToString()))
                        {
                            isRequestForHelp = true;
                            var rfh = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("requesthelpfromname"));
                            if (rfh.Value != null) callerName += rfh.Value.Second;
                        }
                    }
                }

                // Not request for help is on the go
                if (!isRequestForHelp)
                {
                    // Example: fromaddress "100" and agent.Dialable "100" match the agent, so the
                    // To name is shown; fromaddress "555" with no ANI match shows the From name;
                    // empty fromaddress and empty ANI also fall to the To side.
                    if (!string.IsNullOrEmpty(fromaddress) && (fromaddress == agentPhoneNumber || fromaddress == agentLineUri) ||
                        !String.IsNullOrEmpty(ani) && (ani == agentPhoneNumber || ani == agentLineUri) ||
                        (String.IsNullOrEmpty(fromaddress) && String.IsNullOrEmpty(ani)))
                    {

                        if (supplementalDetails.ContainsKey("ToName"))
                        {
                            callerName += supplementalDetails["ToName"].Second;
                        }
                        else if (!string.IsNullOrEmpty(Model.ToName))
                        {
                            callerName += Model.ToName;
                        }
                    }
                    else
                    {
                        if (supplementalDetails.ContainsKey("FromName"))
                        {
                            callerName += supplementalDetails["FromName"].Second;
                        }
                        else
                        {
                            callerName += Model.FromName;
                        }
                    }
                }

                // The agent-name fallback applies only when an agent was found and no caller name
                // was built.
                if (agent != default(Agent) && String.IsNullOrEmpty(callerName))
                {
                    // For TeamsCalling this also requires the agent state for Model.AgentId to be
                    // neither Available nor Ready.
                    if (Model.MediaServerType == jaltaRen.Lookup.NodeTypes.TeamsCalling)
                    {
                        var agentState = EmployeeAssistant.AgentStates.Query(q => q.FirstOrDefault(x => x.AgentId == Model.AgentId));
                        if (agentState.CurrentState != CurrentState.Available && agentState.CurrentState != CurrentState.Ready)
                        {
                            callerName += agent.LastName + "," + agent.FirstName;
                        }
                    }
                    else
                    {
                        callerName += agent.LastName + "," + agent.FirstName;
                    }
                }

                return callerName;
            }
        }

        /// <summary>
        /// Follows the same agent-matching rule as SenderName, without the help-request branch, and
        /// returns an address instead of a name.
        /// </summary>
        public string SenderAddress
        {
            get
            {
                if (Model.MediaType != SystemMediaType.Voice)
                {
                    return Model.FromAddress;
                }
                string Address = string.Empty;

                IDictionary<string, MatchedPair<string>> supplementalDetails = new Dictionary<string, MatchedPair<string>>();
                if (Model is jalreVia.pFAcdRecord)
                {
                    supplementalDetails = ((Conversation)((jalreVia.pFAcdRecord)Model).Source).SupplementalDetails;
                }
                else if (Model is jalreVia.pFVisualQueueRecord)
                {
                    supplementalDetails = ((Conversation)((jalreVia.pFVisualQueueRecord)Model).Source).SupplementalDetails;
                }

                var fromaddress = string.Empty;
                var ani = string.Empty;

                if (supplementalDetails.ContainsKey("ANI"))
                {
                    ani = supplementalDetails["ANI"].Second;
                }

                if (supplementalDetails.ContainsKey("FromAddress"))
                {
                    fromaddress = supplementalDetails["FromAddress"].Second;
                }
                else
                {
                    fromaddress = Model.FromAddress;
                }

                var agent = EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.ID == EmployeeAssistant.GetActiveVoiceAgent()));

                string agentPhoneNumber = string.Empty;
                string agentLineUri = string.Empty;
                if (agent != default(Agent))
                {
                    agentLineUri = (agent.MediaServerType == jaltaRen.Lookup.NodeTypes.TeamsCalling) ? agent.GetEmployee().LineURI : string.Empty;
                    agentPhoneNumber = agent.Dialable;
                }

                // A From side matching the agent (or no From data at all) yields the To address,
                // taken from supplemental details first; otherwise the From address is used.
                if (!string.IsNullOrEmpty(fromaddress) && (fromaddress == agentPhoneNumber || fromaddress == agentLineUri) ||
                    !String.IsNullOrEmpty(ani) && (ani == agentPhoneNumber || ani == agentLineUri) ||
                    (String.IsNullOrEmpty(fromaddress) && String.IsNullOrEmpty(ani)))
                {

                    if (supplementalDetails.ContainsKey("ToAddress"))
                    {
                        Address += supplementalDetails["ToAddress"].Second;
                    }
                    else
                    {
                        Address += Model.ToAddress;
                    }
                }
                else
                {
                    Address += fromaddress;
                }

                // When no address was found, falls back to the agent's line URI for TeamsCalling
                // or the dialable number otherwise.
                if (agent != default(Agent) && String.IsNullOrEmpty(Address))
                {
                    Address += agent.MediaServerType == jaltaRen.Lookup.NodeTypes.TeamsCalling ? agentLineUri : agentPhoneNumber;
                }

                return Address;
            }
        }

        /// <summary>
        /// These timers return zero without a model; they are all in the auto-update list, so
        /// bindings are refreshed while views are registered.
        /// </summary>
        public TimeSpan AutoServiceLevelCountDown
		{
			get { return (Model != null) ? Model.ServiceLevelCountDown : TimeSpan.Zero; }
		}

		public TimeSpan AutoDurationInQueue
		{
			get { return (Model != null) ? Model.DurationInQueue : TimeSpan.Zero; }
		}

        public TimeSpan AutoDurationInSystem
        {
            get { return (Model != null) ? Model.DurationInSystem : TimeSpan.Zero; }
        }

        public TimeSpan AutoDurationWithAgent
		{
			get { return (Model != null) ? Model.DurationWithAgent : TimeSpan.Zero; }
		}

		public TimeSpan AutoDurationSinceLastCustomerResponse
		{
			get { return (Model != null) ? Model.DurationSinceLastCustomerResponse : TimeSpan.Zero; }
		}

		public TimeSpan AutoDurationSinceLastAgentResponse
		{
			get { return (Model != null) ? Model.DurationSinceLastAgentResponse : TimeSpan.Zero; }
		}

        /// <summary>
        /// Returns a flag indicating whether the MediaViewModel has been properly disposed of.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Auto-update fields that will cause this view model to automatically notify that the properties have
        /// changed when the target view is visible.
        /// </summary>
        private static readonly List<string> mAutoUpdatePropertyNames = new List<string> { nameof(StatusDuration),
			nameof(AutoDurationInQueue),
            nameof(AutoDurationInSystem),
			nameof(AutoDurationWithAgent),
			nameof(AutoDurationSinceLastCustomerResponse),
			nameof(AutoDurationSinceLastAgentResponse),
			nameof(AutoServiceLevelCountDown) };

        /// <summary>
        /// Public and static, so changing it affects SearchableContent for every instance;
        /// ContainsFilterTerm still splits terms on a plain space regardless of this value.
        /// </summary>
        public static string SEPARATOR = " ";

		#endregion

		/// <summary>
		/// Convenience overload with no owning folder; members that need FolderContentViewModel
		/// guard or log for null.
		/// </summary>
		public MediaViewModel(IMediaMetadata media, IExtension extension) : this(media, extension, null) { }
		/// <summary>
		/// Validates the inputs and wires the overlay event and model notifications. It then
		/// derives the visibility flags from the initial model state and creates the child view
		/// models, which receive this instance. For a TeamsCalling pFAcdRecord it also creates the
		/// call window and shows it if the call is already active. Finally it switches auto-update
		/// on.
		/// </summary>
		public MediaViewModel(IMediaMetadata media, IExtension extension, FolderContentViewModel folderContentViewModel) : base(true)
		{
			if (media == null) { throw new ArgumentNullException(nameof(media)); }
			if (extension == null) { throw new ArgumentNullException(nameof(extension)); }

			//Verify Mail has a valid Outlook item.
			if (media.Source == null) { throw new ArgumentNullException("media.Source", "Must provide a Model with a data source."); }

            this.FolderContentViewModel = folderContentViewModel;
			this.Extension = extension;

            // Subscribes first and then applies the extension instance's current value, so the
            // flag starts in sync and later changes are received.
            this.Extension.OverlayInUseChanged += OnOverlayInUseChanged;
            if (MultimediaExtension.Extension.Instance != null)
            {
                OnOverlayInUseChanged(MultimediaExtension.Extension.Instance.OverlayInUse);
            }
            
            EmployeeAssistant = extension.EmployeeAssistant;

			RealTimeServer = extension.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>();

			Model = media;
            // Models that do not notify are still accepted, but then no state-driven updates
            // happen.
            if (Model is INotifyPropertyChanged) { ((INotifyPropertyChanged)Model).PropertyChanged += OnModelPropertyChanged; }
			IsNew = true;
            ShowTransferWindow = false;
            // Set after the initial property assignments above.
            base.SupressInvalidPropertyExceptions = true;

            // Account codes show for Active or Wrapup media outside consult transfer; the
            // voice-server check below can widen this. OnModelPropertyChanged repeats the same
            // rule on every MediaState change.
            IsAccountCodeVisible = (Model.MediaState == MediaMetaState.Active || Model.MediaState == MediaMetaState.Wrapup)
                && Model.ConversationState != MediaMetaState.ConsultTransfer;

            // On voice servers, account codes also show during consult transfer or while the agent
            // is PendingAnswer; for example, an Active call in ConsultTransfer is hidden by the
            // rule above but shown here.
            if (Model.MediaServerType.IsVoiceServer())
            {
                var agentState = EmployeeAssistant.AgentStates.Query(q => q.FirstOrDefault(x => x.AgentId == Model.AgentId));
                if (Model.ConversationState == MediaMetaState.ConsultTransfer ||
                    (agentState != null && agentState.CurrentState == CurrentState.PendingAnswer))
                {
                    IsAccountCodeVisible = true;
                }
            }

            // At construction, history shows for Email, Chat and SMS, while case history shows
            // only for Email and Chat.
            IsHistoryVisible = Model.MediaType == SystemMediaType.Email || Model.MediaType == SystemMediaType.Chat ||
                               Model.MediaType == SystemMediaType.SMS;

            IsCaseHistoryVisible = Model.MediaType == SystemMediaType.Email || Model.MediaType == SystemMediaType.Chat;

            // The child view models are created after Model is set, because they take this
            // instance or Model in their constructors.
            StatusProvider = new MediaStatusProvider(this);
			TransferContent = new TransferViewModel(this);
			AccountCodesContent = new AccountCodesViewModel(this, extension);
            ContactHistoryContent = new ContactHistoryViewModel(Model, extension);

            // The call window is created only when a WPF Application exists, the record is a
            // pFAcdRecord on TeamsCalling, and it is not a consult-transfer leg.
            if (Application.Current != default(Application) && media is jalreVia.pFAcdRecord && 
                media.MediaServerType == NodeTypes.TeamsCalling && media.ConversationState != MediaMetaState.ConsultTransfer)
            {
                mCallConversationViewModel = new CallConversationViewModel(this);

                if(Model.MediaState == MediaMetaState.Active)
                {
                    ShowCallConversationWindow();
                }
            }

            // Raises SenderName and SenderAddress and loads conference data before any binding
            // reads them.
            UpdateVoiceConferenceParticipants();

            // Subscribes the same source object twice, once through each static type, so both
            // handlers receive its changes; OnDispose removes both.
            if (Model.Source is AcdConversation)
            {
                (Model.Source as Conversation).PropertyChanged += Conversation_OnPropertyChanged;
                (Model.Source as AcdConversation).PropertyChanged += ACDConversation_OnPropertyChanged;
            }

			// Starts the base class's periodic notification of the auto-update properties.
			TurnOnAutoUpdate();
        }

        /// <summary>
        /// Builds the call window again after DisposeWindowCallConversationWindow has cleared it,
        /// but only while the call is an active TeamsCalling call; unlike the constructor, it does
        /// not check the record type or consult transfer.
        /// </summary>
        public void ReCreateCallConversationWindow()
        {
            if (mCallConversationViewModel == null && Model.MediaServerType == NodeTypes.TeamsCalling && Model.MediaState == MediaMetaState.Active)
            {
                mCallConversationViewModel = new CallConversationViewModel(this);
                ShowCallConversationWindow();
            }
        }

        /// <summary>
        /// Reacts only to ConversationState changes on an AcdConversation source. Entering Offered
        /// sets the work-timer flag and refreshes the page, which makes UpdateWebViewUri choose the
        /// work-timer preview for the listed mail servers. TeamsCalling changes in the Inbox also
        /// refresh the dashboard's new-call button.
        /// </summary>
        private void Conversation_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AcdConversation.ConversationState))
            {
                var acdConversation = sender as AcdConversation;
                if(acdConversation == null)
                    return;

                // Leaving Offered clears the flag but does not refresh the URI here.
                SelectedConversationInWorkTimer = acdConversation.ConversationState == ConversationState.Offered;
                if (SelectedConversationInWorkTimer)
                {
                    UpdateWebViewUri();
                }

                // Only TeamsCalling conversations affect the new-call button.
                if (acdConversation.MediaServerType != NodeTypes.TeamsCalling) return;

                if (FolderContentViewModel.Name == Resources.Inbox)
                {
                    var multimediaFeature = MultimediaExtension.Extension.Instance.ExtensionHost.GetMultimediaFeature();
                    if (multimediaFeature != null)
                    {
                        (multimediaFeature.DashboardViewModels[0] as MultimediaViewModel).UpdateNewCallButton();
                    }
                }
            }
        }

        /// <summary>
        /// A change to the Native property of a TeamsCalling conversation in the Inbox refreshes
        /// the dashboard's new-call button.
        /// </summary>
        private void ACDConversation_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(jaltaRen.Application.Data.RealTime.Statistics.AcdConversation.Native))
            {
                var acdConversation = sender as AcdConversation;
                if (acdConversation == null || acdConversation.MediaServerType != NodeTypes.TeamsCalling)
                    return;

                if (FolderContentViewModel.Name == Resources.Inbox)
                {
                    var multimediaFeature = MultimediaExtension.Extension.Instance.ExtensionHost.GetMultimediaFeature();
                    if (multimediaFeature != null)
                    {
                        (multimediaFeature.DashboardViewModels[0] as MultimediaViewModel).UpdateNewCallButton();
                    }
                }
            }
        }

		/// <summary>
		/// This by default is used for when user is chatting or in process of sending an email.
		/// </summary>
		/// <param name="element"></param>
		public void RegisterViewWithAutoContent(FrameworkElement element)
		{
			//If the view has not yet been registered
			if (!mRegisteredViews.Contains(element))
			{
				// The Unloaded handler removes the view again, and auto-update stops once no
				// registered view remains.
				mRegisteredViews.Add(element);
				element.Unloaded += OnRegisteredViewUnloaded;

				//If using Auto layout be sure to turn on updating.
				TurnOnAutoUpdate();
			}
		}

		/// <summary>
		/// Returns the shared static list, not a copy, so callers must not modify it.
		/// </summary>
		public override List<string> GetAutoUpdatePropertyNames() { return mAutoUpdatePropertyNames; }

		public void ShowCallConversationWindow()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.ShowWindow();
            }
        }

        public void HideCallConversationTransferWindow()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.ShowTransferWindow = false;
            }
        }

        /// <summary>
        /// Disables every action button at once. A thread-pool work item then blocks for 2000 ms
        /// and re-enables the buttons on the UI thread, but only if the call window still exists at
        /// that point.
        /// </summary>
        public void DisableCallConversationWindowButtonsForTwoSeconds()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.ActionButtons.ForEach(x => x.IsEnabled = false);

                MultimediaExtension.Extension.ExecuteOnThreadPool = () =>
                {
                    Task.Delay(2000).Wait();

                    MultimediaExtension.Extension.ExecuteOnUIThread = () =>
                    {
                        if (mCallConversationViewModel != null)
                        {
                            mCallConversationViewModel.ActionButtons.ForEach(x => x.IsEnabled = true);
                        }
                    };
                };
            }
        }

        public void HideCallConversationWindow()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.HideWindow();
            }
        }

        public void ShowCallConversationButton(ActionName actionName, bool show)
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.ShowActionButton(actionName, show);
            }
        }

        /// <summary>
        /// The invite button is enabled only in the Inbox, with show true, when more than one SIP
        /// conversation is outside consult transfer; for example, two SIP calls with one in
        /// ConsultTransfer give a count of 1, so invite stays disabled.
        /// </summary>
        public void ShowInviteAndDialPadButton(bool show)
        {
            if (mCallConversationViewModel != null)
            {
                var inviteEnabled = false;
                if (FolderContentViewModel != null && FolderContentViewModel.Name == Resources.Inbox)
                {
                    inviteEnabled = FolderContentViewModel.SipConversations.Count(x => x.Model.ConversationState != MediaMetaState.ConsultTransfer)  > 1  && show;
                }

                mCallConversationViewModel.ShowInviteAndDialPadButton(show, inviteEnabled);
            }
        }

        public void ShowCallConversationMergeButton(bool show)
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.MergeButton.IsVisible = show;
            }
        }

        /// <summary>
        /// Also refreshes the browser's voice variables for voice media once the browser overlay
        /// exists.
        /// </summary>
        public void UpdateCallConversationDetails()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.UpdateCallConversationDetails();
            }

            if (WebBrowserControl != default(WebBrowserControl) &&
                WebBrowserControl.Overlay != default(WebBrowserOverlay) && 
                Model.MediaType == SystemMediaType.Voice)
            {
                UpdateWebVoiceVariables();
            }
        }

        /// <summary>
        /// SenderName and SenderAddress are re-notified for every server type; the participant and
        /// conference details are read only for TeamsCalling.
        /// </summary>
        public void UpdateVoiceConferenceParticipants()
        {
            OnPropertyChanged(nameof(SenderName));
            OnPropertyChanged(nameof(SenderAddress));

            if (Model.MediaServerType == NodeTypes.TeamsCalling)
            {
                var supplementalDetails = ((Conversation)Model.Source).SupplementalDetails;

                if (supplementalDetails.ContainsKey("CallParticipants"))
                {
                    CallParticipants = supplementalDetails["CallParticipants"].Second;
                }
                if (supplementalDetails.ContainsKey("IsConference"))
                {
                    // Convert.ToBoolean parses the detail text, so values such as "True" or
                    // "false" set the flag.
                    IsConference = Convert.ToBoolean(supplementalDetails["IsConference"].Second);
                }
            }
        }

	    /// <summary>
	    /// Mirrors the application-wide selection-mode message onto this item.
	    /// </summary>
	    public void Handle(SelectionModeChangeMessage msg) { IsInSelectionMode = msg.IsSelectionModeEnabled; }

		# region IsFiltrable

		/// <summary>
		/// An empty or null term never matches. Otherwise the whole lower-cased term is tried
		/// first, then each space-separated word. For example, "ann smith" matches content that
		/// contains "ann" even without "smith".
		/// </summary>
		public bool ContainsFilterTerm(string filterTerm)
		{
			if (string.IsNullOrEmpty(filterTerm)) { return false; }

			//'toLower' because string compare is case sensitive
			var term = filterTerm.ToLower().Trim();
			var mediaString = SearchableContent.ToLower().Trim();

			//base string
			if (mediaString.Contains(term)) { return true; }

			//split base string
			return term.Split(' ').Any(mediaString.Contains);
		}

		# endregion

		/// <summary>
		/// Runs synchronously on the UI thread and replaces any earlier wait. It shows the
		/// in-progress status, records the awaited state, and starts a timeout on the default
		/// scheduler. OnModelPropertyChanged ends the wait early when MediaState reaches the
		/// awaited value. If the timer fires first, the UI thread undoes any in-progress delete,
		/// clears status and pending state, and shows the server warning.
		/// </summary>
		public void StartPendingServerRequest(MediaMetaState mediaMetaState, TimeSpan timeout)
		{
			MultimediaExtension.Extension.ExecuteOnUIThreadSynchronous = () =>
			{
                // Ends any earlier wait first, so only one timeout is ever active.
                StopPendingServerRequest();

                StatusMessage = Resources.PerformingServerRequest;
			    PendingServerRequest = mediaMetaState;

				// The timer fires on a scheduler thread, so the handling below is handed back to
				// the UI thread.
				mObservePendingServerRequest = Observable.Timer(timeout, Scheduler.Default)
                    .Subscribe(t =>
                    {
                        MultimediaExtension.Extension.ExecuteOnUIThread = () =>
                        {
                            // Ensure any leftover in progress deletes get unflagged if server did not respond
                            if (IsDeleting)
                            {
                                // Turn autosave back on if this was an active email (even if the user cancels)
                                if (WebBrowserControl != null && FolderContentViewModel.SelectedMedia == this && Model is jalreVia.pFAcdRecord && Model.MediaState != MediaMetaState.Ringing)
                                {
                                    WebBrowserControl.EnableDisableAutosave(true);
                                }
                                
                                IsDeleting = false;
                                // Nulling WebViewUri first defeats the same-URI early return in
                                // UpdateWebViewUri, so the browser navigates again to the restored
                                // page.
                                WebViewUri = null;
                                UpdateWebViewUri();
                            }

                            // The timeout path clears the wait directly instead of calling
                            // StopPendingServerRequest, because that method would also clear the
                            // warning set just after.
                            StatusMessage = null;
                            PendingServerRequest = MediaMetaState.None;
                            ServerRequestWarning = Resources.ServerRequestWarning;

                            // Clean up the observable when it finishes
                            if (mObservePendingServerRequest != default(IDisposable)) { mObservePendingServerRequest.Dispose(); }
                            mObservePendingServerRequest = null;
                        };
					});
			};
		}

		/// <summary>
		/// Does nothing unless a timeout subscription exists. Otherwise it undoes an in-progress
		/// delete, clears status, warning and pending state, and disposes the timer. It is called
		/// when a new URI is set, when the awaited state arrives, and on consult transfer.
		/// </summary>
		public void StopPendingServerRequest()
		{
			//Check if the request is in progress.
			if (mObservePendingServerRequest != default(IDisposable))
			{
                // Ensure any leftover in progress deletes get unflagged if server did not respond
                if (IsDeleting)
                {
                    IsDeleting = false;
                    WebViewUri = null;
                    UpdateWebViewUri();
                }

                StatusMessage = null;
				ServerRequestWarning = null;
				// Goes through IsPendingServerRequest, which sets PendingServerRequest to None and
				// notifies both properties.
				IsPendingServerRequest = false;

				//Cleanup the observable
				if (mObservePendingServerRequest != default(IDisposable)) { mObservePendingServerRequest.Dispose(); }
				mObservePendingServerRequest = null;
			}
		}

        /// <summary>
        /// The warning stays until the five-second timer clears it, which starts when
        /// ShowServerRequestWarning is next read.
        /// </summary>
        public void ShowMaxedOutWarning()
        {
            ServerRequestWarning = Resources.OverloadedWarning;
        }

		/// <summary>
		/// Codes are sent only for AcdConversation sources and only for a parseable, non-empty
		/// GUID; any other input is silently ignored, and server exceptions are logged rather than
		/// thrown.
		/// </summary>
		public void EnterAccountCode(string accountCodeIdentifier)
		{			
			try
			{
                Guid accountCodeId;
				if (Model.Source is AcdConversation && 
                    Guid.TryParse(accountCodeIdentifier, out accountCodeId) &&
                    accountCodeId != Guid.Empty)
				{
					var conversation = Model.Source as AcdConversation;
                    RealTimeServer.EnterAccountCode(conversation, accountCodeId);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
			}
		}

        public void CheckBoxSelection(ListBoxItem item)
        {
            if (item == null) { return; }

            item.IsSelected = !item.IsSelected;
        }

        /// <summary>
        /// A history row whose Received is DateTime.MinValue acts as a load-more entry: while a
        /// page is shown and history is idle, it requests 50 more items, starting after the grid's
        /// current count. A real row opens its PreviewUri with Process.Start, and failures are
        /// logged.
        /// </summary>
        public void OnHistoryItemPreview(object data, object dataGrid)
        {
            var gridName = ((DataGrid)dataGrid).Name;

            if (data is DataGridRow && ((DataGridRow)data).Item is ContactHistoryItem)
            {
                var item = ((DataGridRow)data).Item as ContactHistoryItem;
                // Which history is extended depends on the grid's name, CustomerHistoryGrid or
                // CaseHistoryGrid; other grids do nothing.
                if (item.Received == DateTime.MinValue)
                {
                    if (!string.IsNullOrEmpty(WebViewUri) && ContactHistoryContent.HistoryState == ContactHistoryViewModel.PopulateHistoryState.Idle)
                    {
                        if (gridName == "CustomerHistoryGrid")
                        {
                            ContactHistoryContent.PrepareHistory(ContactHistoryContent.CustomerHistoryCount, 50, true, false);
                        }
                        else if (gridName == "CaseHistoryGrid")
                        {
                            ContactHistoryContent.PrepareHistory(ContactHistoryContent.CaseHistoryCount, 50, false, true);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(item.PreviewUri.AbsoluteUri))
                {
                    try
                    {
                        Process.Start(item.PreviewUri.AbsoluteUri);
                    }
                    catch (Exception)
                    {
                        Logger.Log(this, Level.Error, "Could not browser to item with the specified URI: {0}", item.PreviewUri.AbsoluteUri);
                    }
                }
            }
        }

        public bool IsInFolderAndCurrentMedia()
        {
            if (FolderContentViewModel == null)
            {
                return false;
            }

            // Looks up the folder's entry by ConversationId, which can be a different instance,
            // and compares that entry by reference with the dashboard's CurrentMedia.
            var model = FolderContentViewModel.Content.FirstOrDefault(c => c.Model.ConversationId == Model.ConversationId);

            if (model != null)
            {
                var multimediaFeature = MultimediaExtension.Extension.Instance.ExtensionHost.GetMultimediaFeature();

                if (multimediaFeature != null)
                {
                    var viewModel = (MultimediaViewModel)multimediaFeature.DashboardViewModels[0];
                    if (model == viewModel.CurrentMedia)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// False when the multimedia feature is missing or has no dashboard view model; otherwise
        /// it reports whether the first view model's feature view is visible.
        /// </summary>
        public bool IsMultimediaFeatureVisible()
        {
            var multimediaFeature = MultimediaExtension.Extension.Instance.ExtensionHost.GetMultimediaFeature();

            if (multimediaFeature != null)
            {
                var viewModel = (MultimediaViewModel)multimediaFeature.DashboardViewModels.FirstOrDefault();

                return viewModel != null && viewModel.Feature.FeatureView.IsVisible;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the browser's voice-variable list for the selected item only. It first adds the
        /// From, To and queue rows, then the filtered call variables. A help request from this
        /// employee instead lists this employee as From and the requester as To.
        /// </summary>
        internal void UpdateWebVoiceVariables()
        {
            var requestHelp = false;
            // Returning early while a rebuild is running stops a nested trigger from the browser
            // from interleaving with the list being filled.
            if (mUpdatingWebVoiceVariables) return;
            mUpdatingWebVoiceVariables = true;
            // Only the selected item owns the shared browser, so unselected items do not touch its
            // list.
            if (FolderContentViewModel.SelectedMedia == this)
            {
                var supplementalDetails = ((Conversation)Model.Source).SupplementalDetails;

                // The list is emptied before rows are added, so each call produces a complete list
                // instead of appending to the old one.
                WebBrowserControl.EmptyVoiceVariableList();

                var helpFrom = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("supervisorid"));
                var isHelOn = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("outboundcalltype"));
                if (!isHelOn.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                {
                    if (!helpFrom.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                    {
                        if (helpFrom.Value.Second.Equals(EmployeeAssistant.Employee.ID.ToString()))
                        {
                            requestHelp = true;
                            var rfh = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("requesthelpfromname"));

                            WebBrowserControl.AddVoiceInformation(Resources.FromName, EmployeeAssistant.Employee.Name);
                            if (rfh.Value != null)
                                WebBrowserControl.AddVoiceInformation(Resources.ToName, rfh.Value.Second);

                            if (!String.IsNullOrEmpty(Model.FromAddress))
                                WebBrowserControl.AddVoiceInformation(Resources.ToPhoneNumber, Model.FromAddress);
                        }
                    }
                }

                if (!requestHelp)
                {
                    // The From name row is skipped only when a CallerName entry already holds the
                    // same name. For example: CallerName "Ann" with Model.FromName "Ann" and no
                    // FromName entry is skipped. CallerName "Ann" with FromName "Ann" is skipped.
                    // CallerName "Ann" with FromName "Bo" adds "Bo".
                    if (!supplementalDetails.ContainsKey("CallerName") || supplementalDetails.ContainsKey("FromName") || supplementalDetails["CallerName"].Second != Model.FromName)
                    {
                        if (!supplementalDetails.ContainsKey("CallerName") || !supplementalDetails.ContainsKey("FromName") || supplementalDetails["CallerName"].Second != supplementalDetails["FromName"].Second)
                        {
                            WebBrowserControl.AddVoiceInformation(Resources.FromName, supplementalDetails.ContainsKey("FromName") ? supplementalDetails["FromName"].Second : Model.FromName);
                        }
                    }
                    // Same rule as the From name: the phone row is skipped only when the ANI entry
                    // equals the From address that would be shown.
                    if (!supplementalDetails.ContainsKey("ANI") || supplementalDetails.ContainsKey("FromAddress") || supplementalDetails["ANI"].Second != Model.FromAddress)
                    {
                        if (!supplementalDetails.ContainsKey("ANI") || !supplementalDetails.ContainsKey("FromAddress") || supplementalDetails["ANI"].Second != supplementalDetails["FromAddress"].Second)
                        {
                            WebBrowserControl.AddVoiceInformation(Resources.FromPhoneNumber, supplementalDetails.ContainsKey("FromAddress") ? supplementalDetails["FromAddress"].Second : Model.FromAddress);
                        }
                    }
                    WebBrowserControl.AddVoiceInformation(Resources.ToName, (supplementalDetails.ContainsKey("ToName") ? supplementalDetails["ToName"].Second : Model.ToName));
                    // Same rule for the To number, comparing the DNIS entry with the To address
                    // that would be shown; the To name row just above is always added.
                    if (!supplementalDetails.ContainsKey("DNIS") || supplementalDetails.ContainsKey("ToAddress") || supplementalDetails["DNIS"].Second != Model.ToAddress)
                    {
                        if (!supplementalDetails.ContainsKey("DNIS") || !supplementalDetails.ContainsKey("ToAddress") || supplementalDetails["DNIS"].Second != supplementalDetails["ToAddress"].Second)
                        {
                            WebBrowserControl.AddVoiceInformation(Resources.ToPhoneNumber, supplementalDetails.ContainsKey("ToAddress") ? supplementalDetails["ToAddress"].Second : Model.ToAddress);
                        }
                    }
                }

				// Replaces the stored CallbackType value with the text from
				// UniversalResources.CallbackTypeName, writing it back into the conversation's
				// dictionary before the variables are listed.
				if (supplementalDetails.ContainsKey("CallbackType"))
				{
					var result = UniversalResources.CallbackTypeName(supplementalDetails["CallbackType"].Second);
					supplementalDetails["CallbackType"].Second = result;
				}

                WebBrowserControl.AddVoiceInformation(Resources.QueueName, Model.QueueName);
                WebBrowserControl.AddVoiceInformation(Resources.QueueDialable, Model.QueueDialable);
                WebBrowserControl.AddVoiceInformation(Resources.QueueReporting, Model.QueueReporting);

                // DateTime.MinValue means the item was never offered, so the row is left out.
                if(Model.TimeOfferedToAgent != DateTime.MinValue)
                {
                    WebBrowserControl.AddVoiceInformation(Resources.TimeOfferedToAgentString, Model.TimeOfferedToAgent.ToString());
                }

                foreach (var detail in SupplementalDetailsFilter.GetCallVariables(supplementalDetails, Model.MediaServerType))
                {
                    // In a help request, the callername entry is relabelled with the Customer
                    // resource by changing the entry's First.
                    if (requestHelp && detail.Value.First.ToLower().Equals("callername"))
                    {
                        detail.Value.First = Resources.Customer;
                    }

                    WebBrowserControl.AddVoiceVariable(detail.Value.First, detail.Value.Second);
                }
            }

            mUpdatingWebVoiceVariables = false;
        }

        #region Event Handlers

        /// <summary>
        /// Turns model changes into view-model updates, then re-raises the same property name for
        /// bindings. Consult transfer tears down deletes, waits and the call window. MediaState
        /// changes end a matching wait, log the change, show the ringing notification and recompute
        /// account-code visibility. They also refresh the page and may launch the screen pop.
        /// Address or name changes reload the browser and refresh the sender fields.
        /// </summary>
        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		    switch (args.PropertyName)
		    {
		        case nameof(IMediaMetadata.ConversationState):
		            // Entering consult transfer abandons any delete or server wait and disposes
		            // the call window; leaving it does nothing here.
		            if (Model.ConversationState == MediaMetaState.ConsultTransfer)
		            {
                        IsDeleting = false;
                        StopPendingServerRequest();
                        HideCallConversationTransferWindow();
                        DisposeWindowCallConversationWindow();
                    }
                    break;
                case nameof(IMediaMetadata.MediaState):

					if (mCallConversationViewModel != null)
					{
						mCallConversationViewModel.UpdateCallConversationButtonStates();
					}

                    // The call window is shown when the call becomes Active from any state other
                    // than Wrapup or Active, so returning from Wrapup does not reopen it.
                    if (Model.MediaState == MediaMetaState.Active && _OldState != MediaMetaState.Wrapup && _OldState != MediaMetaState.Active)
                    {
                        ShowCallConversationWindow();
                    }

                    // Everything in this block runs only on a real transition; repeated
                    // notifications with the same state skip it. If the new state is the awaited
                    // one, the server wait ends.
                    if (_OldState != Model.MediaState)
                    {
                        //Check if this is the pending result that we are waiting on and stop waiting.
                        if (PendingServerRequest == Model.MediaState) { StopPendingServerRequest(); }

                        if (FolderContentViewModel == null)
                        {
                            Logger.Log(Level.Error, "Media State Changed: {0} from {1} to {2} for type {3} but FolderContentViewModel was null!",
                                Model.ConversationId, _OldState, Model.MediaState, Model.GetType());
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Media State Changed: {0} from {1} to {2} for type {3} in {4}",
                            Model.ConversationId, _OldState, Model.MediaState, Model.GetType(), FolderContentViewModel.Name);

                            // Once the just-accepted conversation turns Active, the marker is
                            // cleared, so UpdateWebViewUri previews that conversation again if it
                            // later returns to New or Ringing.
                            if (Model.MediaState == MediaMetaState.Active && FolderContentViewModel.LastAcceptedConversationId == Model.ConversationId)
                            {
                                FolderContentViewModel.LastAcceptedConversationId = string.Empty;
                            }
                        }

                        // The inbox notification appears only for the first transition from None
                        // to Ringing.
                        if (_OldState == MediaMetaState.None && Model.MediaState == MediaMetaState.Ringing)
                        {
                            Extension.ExtensionHost.ShowNotificationMessage(Model.ConversationId, new InboxNotificationDetails(this));
                        }

                        // Remembered only after the transition checks above, which compare against
                        // the previous value.
                        _OldState = Model.MediaState;
                    }

                    IsAccountCodeVisible = (Model.MediaState == MediaMetaState.Active || Model.MediaState == MediaMetaState.Wrapup)
                                            && Model.ConversationState != MediaMetaState.ConsultTransfer;
                    if (Model.MediaServerType.IsVoiceServer())
                    {
                        var agentState = EmployeeAssistant.AgentStates.Query(q => q.FirstOrDefault(x => x.AgentId == Model.AgentId));
                        if (Model.ConversationState == MediaMetaState.ConsultTransfer ||
                            (agentState != null && agentState.CurrentState == CurrentState.PendingAnswer))
                        {
                            IsAccountCodeVisible = true;
                        }
                    }

                    //Updates the web app when media state changes.
                    UpdateWebViewUri();

                    // Triggers the screen pop on becoming Active; ShowScreenPop also checks the
                    // flag itself.
                    if (Model.MediaState == MediaMetaState.Active && !AlreadyLaunchedScreenPop) { ShowScreenPop(); }
                    OnPropertyChanged("IsPriorityItem");
                    OnPropertyChanged(nameof(MediaStateColor));
                    OnPropertyChanged(nameof(RequeueOnLogout));
                    break;

                // A customer reply sets the response highlight and calls ShowNotificationMessage
                // with two nulls; an agent reply below clears the highlight.
                case nameof(IMediaMetadata.TimeOfLastCustomerResponse):
					HasCustomerResponded = true;
                    Extension.ExtensionHost.ShowNotificationMessage(null, null);
                    break;

                case nameof(IMediaMetadata.TimeOfLastAgentResponse):
					HasCustomerResponded = false;
					break;

                // Address or name changes reload the current page through LoadUrl, so the browser
                // picks up new voice variables, and then notify the derived sender fields and the
                // call window's title.
                case nameof(IMediaMetadata.FromAddress):
                case nameof(IMediaMetadata.FromName):
                case nameof(IMediaMetadata.ToAddress):
                case nameof(IMediaMetadata.ToName):

                    // This is needed because of how 'Navigate' works, if the db has address changes, 
                    // we need to navigate to the url again for the voice variables to be updated.
                    if (WebBrowserControl != default(WebBrowserControl) &&
                        WebBrowserControl.Overlay != default(WebBrowserOverlay) &&
                        WebBrowserControl.Overlay.Browser != default(EO.WebBrowser.WebView))
                    {
                        WebBrowserControl.Overlay.Browser.LoadUrl(WebBrowserControl.Navigate);
                    }

                    OnPropertyChanged(nameof(SenderName));
                    OnPropertyChanged(nameof(SenderAddress));

                    if (mCallConversationViewModel != null)
                    {
                        mCallConversationViewModel.OnPropertyChanged("ConversationTitle");
                    }
                    break;

                case nameof(IMediaMetadata.MediaServerType):
                    // A record that becomes TeamsCalling after construction gets a new call window
                    // here, which is shown at once if the call is Active.
                    if (Model is jalreVia.pFAcdRecord && Model.MediaServerType == NodeTypes.TeamsCalling)
                    {
                        mCallConversationViewModel = new CallConversationViewModel(this);

                        if (Model.MediaState == MediaMetaState.Active)
                        {
                            ShowCallConversationWindow();
                        }
                    }
                    break;

                case nameof(IMediaMetadata.MediaType):
                    // After a media-type change, history visibility covers Email and Chat only.
                    IsHistoryVisible = Model.MediaType == SystemMediaType.Email || Model.MediaType == SystemMediaType.Chat;
                    break;
            }

            // Always runs, so bindings on model-named properties refresh even for cases not
            // handled above.
            OnPropertyChanged(args.PropertyName);
		}

		private void OnRegisteredViewUnloaded(object sender, RoutedEventArgs e)
		{
			var c = (sender as FrameworkElement);
			// Ignores unloads from views that were never registered or are already removed.
			if (c == null || !mRegisteredViews.Contains(c)) { return; }

			//Unregister the view from the list of views to synch update, remove the event handler to prevent memory leaks.
			c.Unloaded -= OnRegisteredViewUnloaded;
			mRegisteredViews.Remove(c);

			//If none exist anymore then turn off updating
			if (mRegisteredViews.IsNullOrEmpty()) { TurnOffAutoUpdate(); }
		}

        /// <summary>
        /// Launches the command in the ScreenPopOnRinging detail once per item, and only if the
        /// employee is licensed for screen pop. Commands that contain ".exe" are split into a
        /// program path and its arguments; anything else goes to Process.Start as one string.
        /// Afterwards the main window is activated again.
        /// </summary>
        public void ShowScreenPop()
        {
            if (AlreadyLaunchedScreenPop) { return; }

            try
            {
                var conversation = Model.Source as Conversation;
                var permittedLicense = LicenseTracker.Get().GetLicenseInformation().IsLicensedForScreenPop(EmployeeAssistant.Employee);
                if(conversation != null && permittedLicense && !conversation.SupplementalDetails.IsNullOrEmpty() && conversation.SupplementalDetails.ContainsKey("ScreenPopOnRinging"))
                {
                    // The flag is set before the command is checked, so an empty command also
                    // counts as launched and is not retried.
                    AlreadyLaunchedScreenPop = true;
                    var execLine = conversation.SupplementalDetails["ScreenPopOnRinging"].Second;
                    if (!string.IsNullOrEmpty(execLine))
                    {
                        Logger.Log(this, Level.Info, "Screen Pop for Conversation {0}: {1}", Model.ConversationId, execLine);
                        MultimediaExtension.Extension.ExecuteOnIdle = () =>
                        {
                            if (execLine.ToLowerInvariant().Contains(".exe"))
                            {
                                // Splits after the first ".exe", ignoring case; for example
                                // "tool.EXE /x 42" gives the file name "tool.EXE" and the
                                // arguments "/x 42".
                                var splitIndex = execLine.ToLowerInvariant().IndexOf(".exe") + 4;

                                var fileName = execLine.Substring(0, splitIndex).Trim();
                                var fileArgs = execLine.Substring(splitIndex).Trim();

                                Process.Start(new ProcessStartInfo(fileName, fileArgs));
                            }
                            else
                            {
                                // Without ".exe", the whole text is passed to Process.Start, which
                                // lets the shell open documents or registered protocols.
                                Process.Start(execLine);
                            }
                            
                            //Get focus back on IGNITE after ScreenPop is launched.
                            Application.Current.MainWindow.Activate();
                        };
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Unable to launch or execute screen pop {0}", e);
            }
        }

        #endregion

        /// <summary>
        /// Indicates whether another instance of an extension has indicated that it wants to use the entire WPF overlay region.
        /// </summary>
        /// <param name="isOverlayInUse">A flag indicating whether any instance of an extension wants to use the whole overlay region.</param>
        private void OnOverlayInUseChanged(bool isOverlayInUse)
        {
            // Stored first, so the OverlayInUse and ShowWebView bindings update even when no
            // browser exists yet.
            OverlayInUse = isOverlayInUse;

            // Only reposition the control if it is indeed added to the visual tree.  The visibility of the control bound
            // to 'OverlayInUse' should be hidden when the overlay is in use.
            if (WebBrowserControl != default(WebBrowserControl) &&
                WebBrowserControl.Overlay != default(WebBrowserOverlay))
            {
                // Checks again inside the queued action, because the browser or its overlay may be
                // gone by the time the UI thread runs it.
                MultimediaExtension.Extension.ExecuteOnUIThread = () =>
                {
                    if (WebBrowserControl != default(WebBrowserControl) &&
                        WebBrowserControl.Overlay != default(WebBrowserOverlay))
                    {
                        WebBrowserControl.Overlay.UpdateTargetLayout();
                    }
                };
            }
        }

		/// <summary>
		/// Convenience method for updating the bindings to the WebViewUri.
		/// </summary>
		public void UpdateWebViewUri()
		{
			// Chooses the page URI on the UI thread. Folder category is checked first: Outbox uses
			// the new draft, Sent and Trash use the inbox draft, and Forward uses the forward
			// draft. After that the media state decides: New and Ringing get the preview, Active
			// and Wrapup get the reply, plus Forward and New_Retry. The result is applied only to
			// a selected item and is skipped when it matches the page already loaded.
			MultimediaExtension.Extension.ExecuteOnUIThread = () =>
			{
                // A deleting item keeps its current page; the delete paths clear IsDeleting before
                // calling here.
                if (!IsDeleting)
                {
                    // Stays null for unhandled states or a just-accepted conversation, and a null
                    // uri changes nothing below.
                    Uri uri = null;

                    //Updates the WebView Uri depending on media state.
                    if (Model.Category == FolderNames.Outbox.ToString())
                    {
                        uri = Model.NewDraftURI;
                    }
                    else if(Model.Category == FolderNames.Sent.ToString() || Model.Category == FolderNames.Trash.ToString())
                    {
                        // Sent and Trash items also get their MediaState reassigned (Active for
                        // Sent, Wrapup for Trash) on the model itself.
                        uri = Model.InboxDraftURI;
                        if (Model.Category == FolderNames.Sent.ToString())
                        {
                            Model.MediaState = MediaMetaState.Active;
                        }
                        else
                        {
                            Model.MediaState = MediaMetaState.Wrapup;
                        }
                    }
                    else if (Model.Category == FolderNames.Forward.ToString())
                    {
                        uri = Model.ForwardDraftURI;
                    }
                    else if (Model.MediaState == MediaMetaState.New)
                    {
                        // The conversation just accepted in this folder is not previewed again
                        // while its state catches up; OnModelPropertyChanged clears the marker
                        // when it turns Active.
                        if(FolderContentViewModel.LastAcceptedConversationId != Model.ConversationId)
                        {
                            if (IsPreviewModeEnabled)
                            {
                                uri = Model.PreviewURI;
                            }
                            else
                            {
                                // With preview disallowed, "/preview-not-allowed" is appended to
                                // the preview URI's absolute form.
                                uri = new Uri(Model.PreviewURI.AbsoluteUri + "/preview-not-allowed");
                            }
                        }
                    }
                    else if (Model.MediaState == MediaMetaState.Ringing)
                    {
                        if (FolderContentViewModel.LastAcceptedConversationId != Model.ConversationId)
                        {
                            if (IsPreviewModeEnabled)
                            {
                                uri = Model.PreviewURI;
                            }
                            else
                            {
                                uri = new Uri(Model.PreviewURI.AbsoluteUri + "/preview-not-allowed");
                            }
                        }
                    }
                    else if (Model.MediaState == MediaMetaState.Active || Model.MediaState == MediaMetaState.Wrapup)
                    {
                        // For these mail server types, an active item whose ACD conversation is
                        // still Offered gets the work-timer preview instead of the reply page.
                        if ((Model.MediaServerType == NodeTypes.Exchange2010 || Model.MediaServerType == NodeTypes.SharpTools
                             || Model.MediaServerType == NodeTypes.EAWS || Model.MediaServerType == NodeTypes.Office365)
                            && Model.Source is AcdConversation && (Model.Source as AcdConversation).ConversationState == ConversationState.Offered)
                        {
                            uri = Model.WorkTimerPreviewURI;
                        }
                        else
                        {
                            uri = Model.ReplyURI;
                        }
                    }
                    else if (Model.MediaState == MediaMetaState.Forward)
                    {
                        uri = Model.ForwardURI;
                    }
                    else if (Model.MediaState == MediaMetaState.New_Retry)
                    {
                        uri = Model.RetryURI;
                    }

                    //We need to only update the web browser if the media view is selected, else it may just get overwritten when the next is selected
                    if (IsSelected)
                    {
                        //If the request we are making is the same as the one we have already then don't continue (prevent prob with webviews)
                        if (uri != null && !string.IsNullOrEmpty(WebViewUri) && WebBrowserControl != default(WebBrowserControl)
                            && uri.AbsoluteUri == WebBrowserControl.Navigate) { return; }

                        // The chat queue is recorded before navigating, so the browser has it when
                        // the page loads.
                        if (WebBrowserControl != default(WebBrowserControl) && uri != default(Uri))
                        {
                            UpdateLastQueueIfChat();
                            WebBrowserControl.Navigate = uri.AbsoluteUri;
                        }

                        // Stored even when no browser is attached yet; OnMediaViewControlLoaded
                        // navigates to it once the view arrives.
                        if (uri != default(Uri))
                        {
                            WebViewUri = uri.AbsoluteUri;
                        }
                    }
                }
            };

		}

		///<summary>
		///Updates the media view control to show the associated control.
		///</summary>
		///<param name="placeholder"></param>
		public void OnMediaViewPlaceholderLoaded(object placeholder)
		{
			//Get the control from the resources dictionary
			if (placeholder is ContentControl)
			{
				// Builds the control for the placeholder's DataContext, which can differ from this
				// instance. Passing true skips the direct load hook, because a freshly placed
				// control reports its own load.
				var contentControl = ((ContentControl)placeholder);
				InitializeMediaViewControl(contentControl, contentControl.DataContext as MediaViewModel, true);
                // After 1.5 seconds, on a timer thread, the call window, if any, is brought to the
                // front.
                Observable.Timer(TimeSpan.FromMilliseconds(1500)).Subscribe(x =>
                {
                    if (mCallConversationViewModel != null)
                    {
                        mCallConversationViewModel.BringToFront(true);
                    }
                });
            }
		}

		/// <summary>
		/// Detaches this instance's placeholder handlers and unloads the inner media view, so its
		/// browser events stop firing.
		/// </summary>
		private void contentControl_Unloaded(object sender, RoutedEventArgs e)
		{
			var contentControl = sender as ContentControl;
			if (contentControl != null)
			{
				contentControl.Unloaded -= contentControl_Unloaded;
				contentControl.DataContextChanged -= contentControl_DataContextChanged;

				// Assumes the content is the ContentControl built by MediaViewControlFactory, with
				// the MediaView inside it.
				if (contentControl.Content != default(object))
				{
					MediaViewOnUnloaded((contentControl.Content as ContentControl).Content as MultimediaExtension.Views.MediaView, null);
				}
			}
		}

		/// <summary>
		/// When the placeholder is reused for another item, the control is rebuilt for the new
		/// context, and its load hook is called directly.
		/// </summary>
		private void contentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			InitializeMediaViewControl((ContentControl)sender, e.NewValue as MediaViewModel, false);
		}

		/// <summary>
		/// Removes this instance's placeholder handlers and unloads any previous media view. It
		/// then creates a new control for the context's media type through MediaViewControlFactory
		/// and lets the context subscribe its own handlers, so handler ownership moves to that
		/// context.
		/// </summary>
		private void InitializeMediaViewControl(ContentControl contentControl, MediaViewModel context, bool isTotalNewSelection)
		{
			if (contentControl != null)
			{
				contentControl.Unloaded -= contentControl_Unloaded;
				contentControl.DataContextChanged -= contentControl_DataContextChanged;
				if (contentControl.Content != default(object))
				{
					MediaViewOnUnloaded((contentControl.Content as ContentControl).Content as MultimediaExtension.Views.MediaView, null);
				}

				// The media type decides which control is built; context must not be null here.
				var mediaViewControl = MediaViewControlFactory.GetMediaViewControl(context.Model.MediaType, context);
				contentControl.Content = mediaViewControl;
				
				//Event to handle when things are disposed
				context.SubscribeToContentControlEvents(contentControl);
				
				//Event to handle if the control is unloaded
				if (!isTotalNewSelection)
				{
					// On data-context swaps the inner content is passed on directly, so the
					// browser parts are captured without waiting for another load.
					context.OnMediaViewControlLoaded(((ContentControl)contentControl.Content).Content);
				}
			}
		}

		public void SubscribeToContentControlEvents(ContentControl contentControl)
		{
			// Removing before adding keeps exactly one subscription per handler, even when this
			// runs repeatedly for the same control.
			contentControl.DataContextChanged -= contentControl_DataContextChanged;
			contentControl.Unloaded -= contentControl_Unloaded;

			contentControl.DataContextChanged += contentControl_DataContextChanged;
			contentControl.Unloaded += contentControl_Unloaded;
		}

		/// <summary>
		/// Detaches the browser events attached in OnMediaViewControlLoaded and the MediaView's own
		/// Unloaded handler; it is also called with null event args from the placeholder paths.
		/// </summary>
		public void MediaViewOnUnloaded(object sender, RoutedEventArgs e)
        {
            if (WebBrowserControl != null)
            {
                WebBrowserControl.SaveLastReplyTemplateLocation -= OnSavetLastReplyTemplateLocation;
                WebBrowserControl.SaveLastAttachmentLocation -= OnSaveLastAttachmentLocation;
                WebBrowserControl.UpdateVoiceVariables -= WebBrowserControl_UpdateVoiceVariables;
                WebBrowserControl.RemoveItem -= WebBrowserControl_RemoveItem;
                WebBrowserControl.GetLastAttachmentLocation -= OnGetLastAttachmentLocation;
                WebBrowserControl.SaveLastAttachmentLocation -= OnSaveLastAttachmentLocation;
            }

			(sender as MultimediaExtension.Views.MediaView).Unloaded -= MediaViewOnUnloaded;
		}

		/// <summary>
		/// Captures the MediaView's browser and transfer parts and attaches the browser events for
		/// this item, each with remove-then-add so a reload does not double them. It navigates to
		/// an already chosen URI, loads the first history page, and notifies ShowWebView.
		/// </summary>
		public void OnMediaViewControlLoaded(object control)
		{
            if (control is MultimediaExtension.Views.MediaView)
            {
                var multimediaView = (MultimediaExtension.Views.MediaView)control;
                multimediaView.Unloaded -= MediaViewOnUnloaded;
                multimediaView.Unloaded += MediaViewOnUnloaded;
                // The parts are replaced on every load, so later code always talks to the current
                // view's browser.
                WebBrowserControl = multimediaView.PART_WebBrowserControl;
                TransferView = multimediaView.PART_TransferView;

                if (WebBrowserControl != null)
                {
                    // A loading indicator is shown until UpdateWebViewUri supplies a URI.
                    if (WebViewUri == null)
                    {
                        WebBrowserControl.ShowLoading();
                    }
                    WebBrowserControl.EnableBrowserConsoleLogging = Settings.Default.EnableBrowserConsoleLogging;

                }
                // RemoveItem is handled only for search records shown in the Sent category.
                if (WebBrowserControl != null && Model is jalreVia.pFSearchRecord)
                {
                    if (Model.Category == FolderNames.Sent.ToString())
                    {
                        WebBrowserControl.RemoveItem -= WebBrowserControl_RemoveItem;
                        WebBrowserControl.RemoveItem += WebBrowserControl_RemoveItem;
                    }
                }

                // Only voice media listen for the browser's request to refresh voice variables.
                if (WebBrowserControl != null && Model.MediaType == SystemMediaType.Voice)
                {
                    WebBrowserControl.UpdateVoiceVariables -= WebBrowserControl_UpdateVoiceVariables;
                    WebBrowserControl.UpdateVoiceVariables += WebBrowserControl_UpdateVoiceVariables;
                }

                // A deleting item does not navigate, so the removed page is not reloaded.
                if (!string.IsNullOrEmpty(WebViewUri) && !IsDeleting)
                {
                    UpdateLastQueueIfChat();
                    WebBrowserControl.Navigate = WebViewUri;
                }

                // Requests the first 50 items of both customer and case history, but only while
                // history is idle.
                if (!IsDeleting && ContactHistoryContent.HistoryState == ContactHistoryViewModel.PopulateHistoryState.Idle)
                {
                    ContactHistoryContent.PrepareHistory(0, 50, true, true);
                }

                WebBrowserControl.SaveLastReplyTemplateLocation -= OnSavetLastReplyTemplateLocation;
                WebBrowserControl.SaveLastReplyTemplateLocation += OnSavetLastReplyTemplateLocation;
                WebBrowserControl.GetLastReplyTemplateLocation -= OnGettLastReplyTemplateLocation;
                WebBrowserControl.GetLastReplyTemplateLocation += OnGettLastReplyTemplateLocation;
                WebBrowserControl.SaveLastAttachmentLocation -= OnSaveLastAttachmentLocation;
                WebBrowserControl.SaveLastAttachmentLocation += OnSaveLastAttachmentLocation;
                WebBrowserControl.GetLastAttachmentLocation -= OnGetLastAttachmentLocation;
                WebBrowserControl.GetLastAttachmentLocation += OnGetLastAttachmentLocation;
                OnPropertyChanged(nameof(ShowWebView));
            }
        }

        /// <summary>
        /// Stores the last reply-template folder only when the host enables it, under separate
        /// profile keys for chat and e-mail; locations that are neither are dropped.
        /// </summary>
        private void OnSavetLastReplyTemplateLocation(object sender, LastAccessedLocationEventArgs args)
        {
            if (MultimediaExtension.Extension.Instance.ExtensionHost.UseLastReplyTemplateFolderLocation)
            {
                if (args.IsChatLocation)
                {
                    MultimediaExtension.Extension.Instance.ExtensionHost.StoreProfileData("LastReplyTemplateLocationChat", args.Location);
                }
                else
                {
                    if (args.IsEmailLocation)
                    {
                        MultimediaExtension.Extension.Instance.ExtensionHost.StoreProfileData("LastReplyTemplateLocation", args.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the matching location first, so the browser receives an empty string when the
        /// host feature is off.
        /// </summary>
        private void OnGettLastReplyTemplateLocation(object sender, LastAccessedLocationEventArgs lastAccessedLocationEventArgs)
        {
            if (lastAccessedLocationEventArgs.IsChatLocation)
            {
                // Chat and e-mail keep separate last locations, matching the keys written by
                // OnSavetLastReplyTemplateLocation.
                WebBrowserControl.LastAccessedReplyTemplateLocationChat = "";
                if (MultimediaExtension.Extension.Instance.ExtensionHost.UseLastReplyTemplateFolderLocation)
                {
                    MultimediaExtension.Extension.Instance.ExtensionHost.LoadProfileData("LastReplyTemplateLocationChat", out string lastAccessedReplyTemplateLocationChat);
                    WebBrowserControl.LastAccessedReplyTemplateLocationChat = lastAccessedReplyTemplateLocationChat;
                }
            }
            else
            {
                if (lastAccessedLocationEventArgs.IsEmailLocation)
                {
                    WebBrowserControl.LastAccessedReplyTemplateLocation = "";
                    if (MultimediaExtension.Extension.Instance.ExtensionHost.UseLastReplyTemplateFolderLocation)
                    {
                        MultimediaExtension.Extension.Instance.ExtensionHost.LoadProfileData("LastReplyTemplateLocation", out string lastReplyTemplateLocation);
                        WebBrowserControl.LastAccessedReplyTemplateLocation = lastReplyTemplateLocation;
                    }
                }             
            }
        }

        /// <summary>
        /// Attachment locations are stored unconditionally, unlike reply-template locations.
        /// </summary>
        private void OnSaveLastAttachmentLocation(object sender, LastAccessedLocationEventArgs args)
        {
            MultimediaExtension.Extension.Instance.ExtensionHost.StoreProfileData("LastAttachmentLocation", args.Location);
        }

        private void OnGetLastAttachmentLocation(object sender, LastAccessedLocationEventArgs lastAccessedLocationEventArgs)
        {
            MultimediaExtension.Extension.Instance.ExtensionHost.LoadProfileData("LastAttachmentLocation", out string lastAccessedAttachmentLocation);
            // A missing profile entry leaves the browser's current attachment location unchanged.
            if (lastAccessedAttachmentLocation != null)
            {
                WebBrowserControl.LastAccessedAttachmentLocation = lastAccessedAttachmentLocation;
            }
        }

        /// <summary>
        /// The browser's remove request is passed to the owning folder, which handles removing the
        /// item; without a folder it is only logged.
        /// </summary>
        private void WebBrowserControl_RemoveItem(object sender, RemoveItemEventArgs e)
        {
            Logger.Log(this, Level.Info, "Received RemoveItem event for {0}", Model.ConversationId);

            if (FolderContentViewModel != null)
            {
                FolderContentViewModel.OnMediaRemoved(this.Model);
            }
        }

        private void WebBrowserControl_UpdateVoiceVariables(object sender, EventArgs e)
        {
            UpdateWebVoiceVariables();
        }

        /// <summary>
        /// Gives the browser the queue ID for chat media and clears it for anything else.
        /// </summary>
        private void UpdateLastQueueIfChat()
        {
            WebBrowserControl.LastChatQueueId = string.Empty;
            if (Model.MediaType == SystemMediaType.Chat)
            {
                // AcdConversation is tried before QueuedConversation; a chat with any other source
                // leaves the queue ID empty.
                if (Model.Source is AcdConversation)
                {
                    var conversation = Model.Source as AcdConversation;
                    WebBrowserControl.LastChatQueueId = conversation.QueueId.ToString();
                    return;
                }
                if (Model.Source is QueuedConversation)
                {
                    var conversation = Model.Source as QueuedConversation;
                    WebBrowserControl.LastChatQueueId = conversation.QueueId.ToString();
                }
            }
        }

        /// <summary>
        /// Hides and disposes the call window and drops the reference, so the call-window helpers
        /// become no-ops until ReCreateCallConversationWindow builds a new one.
        /// </summary>
        public void DisposeWindowCallConversationWindow()
        {
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.HideWindow();
                mCallConversationViewModel.DisposeWindow();
                mCallConversationViewModel.Dispose();
                mCallConversationViewModel = null;
            }
            // The main window is focused even when no call window existed.
            Application.Current.MainWindow.Focus();
        }

		/// <summary>
		/// Forces OverlayInUse true first, so ShowWebView turns false and the browser hides before
		/// teardown. It then unsubscribes from the model, conversation, extension and browser, and
		/// disposes the call window and child view models. Afterwards it drops service references
		/// and the transfer browser, calls the base disposal, and marks the instance disposed.
		/// </summary>
		protected override void OnDispose()
		{
            OverlayInUse = true;

            // Removes both subscriptions added in the constructor for AcdConversation sources.
            if (Model.Source is AcdConversation)
            {
                (Model.Source as Conversation).PropertyChanged -= Conversation_OnPropertyChanged;
                (Model.Source as AcdConversation).PropertyChanged -= ACDConversation_OnPropertyChanged;
            }
			(Model as INotifyPropertyChanged).PropertyChanged -= OnModelPropertyChanged;
            if (Extension != null)
            {
                Extension.OverlayInUseChanged -= OnOverlayInUseChanged;
            }

            // Same teardown as DisposeWindowCallConversationWindow, but without moving focus to
            // the main window.
            if (mCallConversationViewModel != null)
            {
                mCallConversationViewModel.HideWindow();
                mCallConversationViewModel.DisposeWindow();
                mCallConversationViewModel.Dispose();
                mCallConversationViewModel = null;
            }

            // Mirrors the subscriptions from OnMediaViewControlLoaded, so a disposed item stops
            // receiving browser callbacks.
            if (WebBrowserControl != null)
            {
                WebBrowserControl.SaveLastReplyTemplateLocation -= OnSavetLastReplyTemplateLocation;
                WebBrowserControl.SaveLastAttachmentLocation -= OnSaveLastAttachmentLocation;
                WebBrowserControl.UpdateVoiceVariables -= WebBrowserControl_UpdateVoiceVariables;
                WebBrowserControl.RemoveItem -= WebBrowserControl_RemoveItem;
                WebBrowserControl.GetLastAttachmentLocation -= OnGetLastAttachmentLocation;
                WebBrowserControl.GetLastReplyTemplateLocation -= OnGettLastReplyTemplateLocation;
                WebBrowserControl.SaveLastAttachmentLocation -= OnSaveLastAttachmentLocation;
            }

            if (TransferContent != null)
            {
                TransferContent?.Dispose();
            }

            // Clearing these references makes later calls that need them, such as SenderName on
            // voice media, fail after disposal.
            EmployeeAssistant = null;
            Extension = null;

            if (AccountCodesContent != null)
            {
                AccountCodesContent.Dispose();
            }

            if (ContactHistoryContent != null)
            {
                ContactHistoryContent.Dispose();
            }

            if (WebBrowserControl != null)
            {
                WebBrowserControl = null;
            }

            // The transfer browser is disposed and the TransferView reference dropped only when
            // that browser exists.
            if (TransferView != null && TransferView.MicrosoftTransferBrowser != null)
            {
                TransferView.MicrosoftTransferBrowser.Dispose();
                TransferView.MicrosoftTransferBrowser = null;
                TransferView = null;
            }

			base.OnDispose();
            // Set last, so IsDisposed turns true only after the base disposal has finished.
            IsDisposed = true;
		}
	}
}
