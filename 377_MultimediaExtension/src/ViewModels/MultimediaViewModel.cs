/*
 * Drives a multimedia dashboard panel. It follows the folder and item the user selects, runs
 * server searches or local filters, and turns toolbar and user commands into requests to the
 * server. Selection flows from FoldersViewModel's property changes into CurrentFolder, and from
 * that folder's SelectedMedia into CurrentMedia; each setter unhooks the old object before hooking
 * the new one. Employee load creates the MediaActionController, the left action-bar buttons and
 * the workload monitors, and employee unload disposes them again. Every single-item media action
 * passes through ExecuteMediaActionOn, which does nothing while no controller exists. Panel sizes
 * are saved to profile data before sign-out and read back on employee load.
 */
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
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using HttpResponse = jaltaRen.Framework.Common.HttpClient.HttpResponse;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using jalreVia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NAudio.Wave;

namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// Serves as a dashboard panel and also observes enterprise status and workload monitors. Most
    /// server-bound work depends on EmployeeAssistant and MediaActionController, which exist only
    /// between the employee load and unload callbacks.
    /// </summary>
    public class MultimediaViewModel : ViewModelBase, IDashboardPanel, IDisposable, IEnterpriseStatusObserver, IWorkloadMonitorObserver
    {
        #region Fields

        // Fields
        private static readonly String ProfileKey = "multipanelstate";
        /// <summary>
        /// Starts as an empty string rather than null, so the first non-empty value passed to
        /// SearchTerm counts as a change and triggers a search.
        /// </summary>
        private String mSearchTerm = "";
        private Boolean mShowFoldersPanel = true;
        private Boolean mShowContentPanel = true;
        /// <summary>
        /// Starts true and is recomputed in OnApplicationLoadedEmployee from the employee's agent
        /// groups and reduced-mode flag.
        /// </summary>
        private Boolean mShowACDUnavailableWarning = true;
        private FolderContentViewModel mCurrentFolderVM;
        private MediaViewModel mCurrentMediaVM;
        private Boolean mShowSearchResults;
        /// <summary>
        /// Set to true only briefly inside GoToDraft, so that assigning SearchTerm there stores the
        /// draft id without SearchOperation starting a search.
        /// </summary>
        private Boolean mDisableSearch;
        private String mPersistedMultiPanelSizes;
        /// <summary>
        /// Created only when the SMS button is added to the action bar, so ShowNewSMSWindow and
        /// HideNewSMSWindow do nothing until then.
        /// </summary>
        private NewSMSViewModel mNewSMSViewModel;
        /// <summary>
        /// Holds the output device and reader of the most recent greeting playback, so a later
        /// PlayAgentGreeting call can stop and dispose them before starting a new download.
        /// </summary>
        WaveOutEvent output;
        MediaFoundationReader player;

        #endregion

        #region Properties

        // Properties
        Dictionary<SystemMediaType, WorkloadMonitor> mWorkloadMonitors = new Dictionary<SystemMediaType, WorkloadMonitor>();

        public IFeature Feature { get; private set; }

        public IExtensionHost ExtensionHost { get; private set; }

        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        public String Title { get; private set; }

        public Geometry Glyph { get; private set; }

        public override String ViewModelName { get { return "MultimediaViewModel"; } }

        /// <summary>
        /// Binds a view command to the SearchTerm setter, so a command search goes through the same
        /// operator upper-casing and SearchOperation path as typed input.
        /// </summary>
        public DelegateCommand<String> SearchOperationCommand { get; private set; }

        /// <summary>
        /// Null until an employee is loaded and set back to null on unload; ExecuteMediaActionOn
        /// checks it before running any wrapped action.
        /// </summary>
        public MultimediaExtension.Controllers.MediaActionController MediaActionController { get; private set; }

        public MediaActionStateController MediaActionStateController { get; private set; }

        /// <summary>
        /// Passed to every StartPendingServerRequest call as the time a media item may stay in a
        /// pending server state.
        /// </summary>
        public TimeSpan DefaultTimeout { get; private set; }

        public FoldersViewModel Folders { get; private set; }

        public FolderContentViewModel CurrentFolder
        {
            get
            {
                return mCurrentFolderVM;
            }

            // The order matters: a shown search is cancelled while the old folder is still
            // current, then the old folder's handler is removed and its media cleared, and only
            // then is the new folder stored and hooked up.
            set
            {
                if (ShowSearchResults)
                {
                    // CancelSearch works on CurrentFolder, so it must run before the field changes
                    // or it would clear the search on the new folder.
                    CancelSearch();
                }

                if (mCurrentFolderVM != null)
                {
                    mCurrentFolderVM.PropertyChanged -= OnFolderContentViewModelPropertyChanged;

                    // Clearing the media also removes the SendCompleted handler from the old
                    // item's browser control through the CurrentMedia setter.
                    CurrentMedia = null;
                }

                // Also raises change notifications for ShowSearchResults, HasSearchResults and
                // UseFilterControl, because their values depend on the folder.
                SetPropertyValue(value, ref mCurrentFolderVM, "CurrentFolder", "ShowSearchResults", "HasSearchResults", "UseFilterControl");

                if (mCurrentFolderVM != null)
                {
                    mCurrentFolderVM.PropertyChanged += OnFolderContentViewModelPropertyChanged;

                    // Starts the new folder with whatever item it already had selected, which may
                    // be null.
                    CurrentMedia = mCurrentFolderVM.SelectedMedia;
                }
            }
        }

        public MediaViewModel CurrentMedia
        {
            get
            {
                return mCurrentMediaVM;
            }

            set
            {
                // A pending transfer on the old item is cancelled only when another item replaces
                // it; setting CurrentMedia to null leaves that transfer alone.
                if (value != null && mCurrentMediaVM != null)
                {
                    mCurrentMediaVM.TransferContent.OnCancelTransfer();
                }

                if (mCurrentMediaVM != null && mCurrentMediaVM.WebBrowserControl != null)
                {
                    // Unhooks the old item's control, because WebBrowserControl_SendCompleted acts
                    // on CurrentMedia and would otherwise act on the newly selected item when the
                    // old send finishes.
                    mCurrentMediaVM.WebBrowserControl.SendCompleted -= WebBrowserControl_SendCompleted;
                }
                SetPropertyValue(value, ref mCurrentMediaVM, "CurrentMedia");
            }
        }

        public AgentsACDStatesViewModel AgentAcdStatesViewModel { get; private set; }

        public OutboundDialerViewModel OutboundDialerViewModel { get; private set; }

        /// <summary>
        /// Assigned from outside this class; OnCreateCall brings that conversation window to the
        /// front before it opens the dialer.
        /// </summary>
        public CallConversationViewModel CallConversationWindowJustDeactivated { get; set; }

        public String SearchTerm
        {
            get
            {
                return mSearchTerm;
            }

            set
            {
                // The raw value is compared with the stored, upper-cased term. If upper-casing
                // changed the stored text, assigning the same raw text again still counts as a
                // change and runs the search again.
                if (value != mSearchTerm)
                {
                    SetPropertyValue(UpperCaseOperators(value), ref mSearchTerm, "SearchTerm");
                    SearchOperation();
                }
            }
        }

        /// <summary>
        /// Applies the Or, And and Not operator texts in that order to a non-empty term. A null or
        /// empty term is returned as is. If an exception occurs, it is logged and the term is
        /// returned with whatever replacements were already made.
        /// </summary>
        private String UpperCaseOperators(string searchTerm)
        {
            try
            {
                if (!String.IsNullOrEmpty(searchTerm))
                {
                    searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.Or);
                    searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.And);
                    searchTerm = UpperCaseOperator(searchTerm, Properties.Resources.Not);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return searchTerm;
        }

        private String UpperCaseOperator(string searchTerm, string searchOperator)
        {
            try
            {
                if (!String.IsNullOrEmpty(searchTerm) && !String.IsNullOrEmpty(searchOperator))
                {
                    // The (?i) flag makes the match case-insensitive, and the pattern requires one
                    // space on each side. For an operator text X, "a x b" becomes "a X b", while a
                    // term that starts or ends with x, or has x next to punctuation, is left
                    // unchanged.
                    searchTerm = Regex.Replace(searchTerm, String.Format(@"(?i) {0} (?i)", searchOperator), String.Format(" {0} ", searchOperator.ToUpper()));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return searchTerm;
        }

        public Boolean ShowSearchResults
        {
            get
            {
                return mShowSearchResults;
            }

            set
            {
                SetPropertyValue(value, ref mShowSearchResults, "ShowSearchResults");
            }
        }

        public Boolean HasSearchResults
        {
            get
            {
                // Derived on every read, so it changes only when CurrentFolder changes or when
                // code raises its notification.
                return CurrentFolder != null && CurrentFolder.HasSortFilter;
            }
        }

        /// <summary>
        /// Empty until an employee is loaded. Buttons are inserted at index 0, so the button added
        /// last appears first.
        /// </summary>
        public ObservableCollection<IContentAction> ActionBarLeftContent { get; private set; }

        /// <summary>
        /// Filled once by the state controller in the constructor and not rebuilt on employee load.
        /// </summary>
        public ObservableCollection<IContentAction> ActionBarRightContent { get; private set; }

        public Boolean ShowFoldersPanel
        {
            get
            {
                return mShowFoldersPanel;
            }

            set
            {
                SetPropertyValue(value, ref mShowFoldersPanel, "ShowFoldersPanel");
            }
        }

        public Boolean ShowContentPanel
        {
            get
            {
                return mShowContentPanel;
            }

            set
            {
                SetPropertyValue(value, ref mShowContentPanel, "ShowContentPanel");
            }
        }

        public Boolean ShowACDUnavailableWarning
        {
            get
            {
                return mShowACDUnavailableWarning;
            }

            set
            {
                SetPropertyValue(value, ref mShowACDUnavailableWarning, "ShowACDUnavailableWarning");
            }
        }

        public Boolean UseFilterControl
        {
            // True when there is a folder and it cannot use a server search, either because it is
            // not searchable or because it has no search provider. For example, a searchable
            // folder whose provider is null still uses the filter control.
            get { return CurrentFolder != null && (!CurrentFolder.IsSearchable || CurrentFolder.MediaSearchProvider == null); }
        }

        public TextBox SearchInputTextBox { get; private set; }

        public MultiPanel MultiPanelView { get; private set; }

        /// <summary>
        /// Filled from profile data in OnApplicationLoadedEmployee. The view reads it to restore
        /// the panel sizes it saved on sign-out.
        /// </summary>
        public String PersistedMultiPanelSizes
        {
            get { return mPersistedMultiPanelSizes; }
            private set
            {
                SetPropertyValue(value, ref mPersistedMultiPanelSizes, "PersistedMultiPanelSizes");
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            // Returning null means no property names are offered to the base class for automatic
            // updates.
            return null;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The state controller is built first because the action-bar items come from it. Host and
        /// feature are checked before the instance registers as an observer, so a rejected call
        /// never adds itself to the host.
        /// </summary>
        public MultimediaViewModel(IExtensionHost host, IFeature feature, IRealtimeServer realtimeServer) : base(false)
        {
            MediaActionStateController = new MediaActionStateController(realtimeServer);
            try
            {
                // The setting is read as a number of seconds. If reading it or converting it
                // throws, the timeout becomes 20 seconds and the error is logged.
                DefaultTimeout = TimeSpan.FromSeconds(Properties.Settings.Default.ServerOperationTimeOut);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error setting DefaultTimeout, setting to 20 seconds: {0}", ex);
                DefaultTimeout = TimeSpan.FromSeconds(20);
            }
            ExtensionHost = host;
            Feature = feature;

            if (Feature == null || ExtensionHost == null)
            {
                throw new ArgumentNullException("Cannot create MultimediaViewModel without a valid ExtensionHost or Feature object");
            }

            // Paired with RemoveObserver in OnDispose.
            ExtensionHost.AddObserver(this);

            Folders = new FoldersViewModel(ExtensionHost, this);
            // This subscription is what moves a folder chosen in the folder list into
            // CurrentFolder and CurrentMedia.
            Folders.PropertyChanged += OnFoldersViewModelPropertyChanged;

            SearchOperationCommand = new DelegateCommand<String>(term => SearchTerm = term);

            ActionBarRightContent = MediaActionStateController.CreateActionItems();
            // Lets the state controller watch this view model and manage the right-hand action
            // items it just created.
            MediaActionStateController.ObserveAndManage(this);

            
            // Starts empty; AddToActionBarLeftContent fills it once the employee's agents are
            // known.
            ActionBarLeftContent = new ObservableCollection<IContentAction>();
        }

        public void ShowNewSMSWindow()
        {
            if (mNewSMSViewModel != null)
            {
                mNewSMSViewModel.ShowWindow();
            }
        }

        public void HideNewSMSWindow()
        {
            if (mNewSMSViewModel != null)
            {
                mNewSMSViewModel.HideWindow();
            }
        }

        #endregion

        #region Methods

        // Methods
        protected override void OnDispose()
        {
            // Removes the host registration first. The folder list is then disposed
            // unconditionally, since the constructor always creates it.
            if (ExtensionHost != null)
            {
                ExtensionHost.RemoveObserver(this);
            }

            Folders.Dispose();

            base.OnDispose();
        }

        private void OnFoldersViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the two selection properties; all other property changes of the
            // folder list are ignored.
            switch (e.PropertyName)
            {
                case "SelectedFolder":
                    {
                        // Returning early when the folder has not changed keeps the current search
                        // and selection intact.
                        if (CurrentFolder == ((FoldersViewModel)sender).SelectedFolder)
                        {
                            break;
                        }

                        // Clearing the term first runs SearchOperation against the old folder. The
                        // CurrentFolder setter then cancels any shown results there before it
                        // switches.
                        SearchTerm = "";
                        CurrentFolder = ((FoldersViewModel)sender).SelectedFolder;

                        if (CurrentFolder == null)
                            break;

                        CurrentMedia = CurrentFolder.SelectedMedia;
                        break;
                    }
                case "SelectedFolderShowingDrafts":
                    {
                        // Same flow as the SelectedFolder case, but for a folder selected in its
                        // drafts view.
                        if (CurrentFolder == ((FoldersViewModel)sender).SelectedFolderShowingDrafts)
                        {
                            break;
                        }

                        SearchTerm = "";
                        CurrentFolder = ((FoldersViewModel)sender).SelectedFolderShowingDrafts;
                        if (CurrentFolder != null)
                        {
                            CurrentMedia = CurrentFolder.SelectedMedia;
                        }

                        break;
                    }
            }
        }

        private void OnFolderContentViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedMedia")
            {
                // Without this check, reassigning the same item would make the CurrentMedia setter
                // cancel that item's own pending transfer.
                if (CurrentMedia == ((FolderContentViewModel)sender).SelectedMedia)
                {
                    return;
                }

                CurrentMedia = ((FolderContentViewModel)sender).SelectedMedia;
            }
        }

        /// <summary>
        /// The button is disabled right away and only the three-second timer enables it again,
        /// whether the request succeeds, fails or never answers.
        /// </summary>
        public async void OnCreateDraft(IContentAction action)
        {
            // Find new draft button
            var createDraftButton = ActionBarLeftContent.FirstOrDefault(a => a.Key == ActionName.CreateDraft);

            if (createDraftButton != null)
            {
                // Disable button until operation returns a response
                createDraftButton.Enabled = false;

                // Wait 3s and reenable button if we have not heard anything back from EDS.
                Observable.Timer(new TimeSpan(0, 0, 0, 3)).Subscribe(t =>
                    {
                        Extension.ExecuteOnUIThread = () =>
                        {
                            createDraftButton.Enabled = true;
                        };
                    });
            }

            // Requires a loaded employee, because EmployeeAssistant is null before
            // OnApplicationLoadedEmployee runs.
            Task<HttpResponse> httpResponse = EmployeeAssistant.RealtimeServer.CreateDraft();
            await httpResponse;
            if (httpResponse.Result.HttpStatusCode == HttpStatusCode.OK)
            {
                // Reads the values out of the status text. For a text containing id:<<abc>> and
                // subject:<<Hello>>, draftId is "abc" and subject is "Hello". If a marker is
                // missing, the failed match's group yields an empty string.
                string draftId = Regex.Match(httpResponse.Result.StatusText, @"id:<<([^>]*)>>").Groups[1].ToString();
                string subject = Regex.Match(httpResponse.Result.StatusText, @"subject:<<([^>]*)>>").Groups[1].ToString();
                // Navigate to this draft
                Extension.ExecuteOnUIThread = () =>
                {
                    // GoToDraft throws if no Drafts folder exists; that exception is raised inside
                    // the UI delegate and not in this method.
                    GoToDraft(draftId, subject);
                };
            }
            else
            {
                // A non-OK status is only logged; no draft is opened and no message is shown to
                // the user.
                Logger.Log(this, Level.Error, "Unable to create draft, error code is {0} and description is: {1}",
                    httpResponse.Result.HttpStatusCode, httpResponse.Result.StatusText);
            }
        }

        public void OnCreateSMSDraft(IContentAction action)
        {
            ShowNewSMSWindow();
        }

        public void OnCreateCall(IContentAction item)
        {
            if (CallConversationWindowJustDeactivated != null)
            {
                CallConversationWindowJustDeactivated.BringToFront(false);
            }
            // OutboundDialerViewModel exists only once the call button has been added for an
            // employee with a call-server agent.
            OutboundDialerViewModel.ShowWindow();
        }

        public void OnTransferItem()
        {
            if (CurrentFolder != null)
            {
                // Passing true makes the item show its own transfer window, unlike calls from
                // other code that use the default of false.
                OnTransferItem(CurrentFolder.SelectedMedia, true);
            }
            else
            {
                Logger.Log(this, Level.Error, "CurrentFolder is null, can't transfer item");
            }
        }

        public void OnTransferItem(MediaViewModel mediaViewModel, bool showIgniteTransferWindow = false)
        {
            try
            {
                if (mediaViewModel != null)
                {
                    if (showIgniteTransferWindow)
                    {
                        mediaViewModel.ShowTransferWindow = true;
                    }

                    IEnumerable<Agent> agentsList = null;

                    // Drafts are always transferred among email agents; any other item goes to
                    // agents on the same media server type as the item.
                    if (mediaViewModel.Model.Category == FolderNames.Draft.ToString())
                    {
                        agentsList = mediaViewModel.TransferContent.HostViewModel.Extension.EnterpriseAssistant.Agents.ToSafeList().Where(a => a.MediaServerType == NodeTypes.Email);
                    }
                    else
                    {
                        agentsList = mediaViewModel.TransferContent.HostViewModel.Extension.EnterpriseAssistant.Agents.ToSafeList().Where(a => a.MediaServerType == mediaViewModel.Model.MediaServerType);
                    }
                    // Voice-capable agents are collected separately and handed to every
                    // AgentWithACDState entry.
                    IEnumerable<Agent> voiceAgentsList = mediaViewModel.TransferContent.HostViewModel.Extension.EnterpriseAssistant.Agents.ToSafeList().Where(a => a.MediaServerType.IsVoiceServer());

                    // The folder is assigned through the UI thread because the transfer content is
                    // bound to the view.
                    Extension.ExecuteOnUIThread = () =>
                    {
                        mediaViewModel.TransferContent.CurrentFolder = CurrentFolder;
                    };

                    // A new AgentsACDStatesViewModel replaces the previous one on every call, so
                    // the property always reflects the most recent transfer.
                    AgentAcdStatesViewModel = new AgentsACDStatesViewModel(ExtensionHost, agentsList
                        .Select(agent => new AgentWithACDState(agent, mediaViewModel.TransferContent.HostViewModel.Extension.EnterpriseAssistant.AgentStates, mediaViewModel.TransferContent, voiceAgentsList)).ToList());

                    AgentAcdStatesViewModel.Initialize();

                    Extension.ExecuteOnUIThread = () =>
                    {
                        if (mediaViewModel.TransferContent != null)
                        {
                            // The view over the agent collection is built on the UI thread. Paging
                            // is set from the agent count before the agents and queues are
                            // prepared.
                            mediaViewModel.TransferContent.TransferAgents = new CollectionViewSource
                            {
                                Source = AgentAcdStatesViewModel.ObservableAgentsWithACDStates
                            }.View;
                            mediaViewModel.TransferContent.SetPagingParameters(AgentAcdStatesViewModel.ObservableAgentsWithACDStates.Count());
                            mediaViewModel.TransferContent.PrepareTransferAgents();
                            mediaViewModel.TransferContent.PrepareTransferQueues();
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a failed transfer setup leaves the item
                // without a transfer list.
                Logger.Log(this, Level.Error, "OnTransferItem: {0}", ex);
            }
        }

        public void OnPickItem()
        {
            PickMedia(CurrentMedia);
        }

        public void OnPickAndReplyItem()
        {
            if (CurrentMedia == null)
                return;

            // Returns early with no item. The monitor below is set up before the pick, so an
            // arriving reply cannot be missed.
            Logger.Log(this, Level.Debug, "[PickAndReply] request for {0} in {1}", CurrentMedia.Model.ConversationId, CurrentFolder);

            Extension.ExecuteOnUIThreadSynchronous = () =>
            {
                //Get and store the ID of the orignal conversation
                MediaViewModel Media = CurrentMedia;
                // SelectInbox(false) finds the inbox without changing the UI selection. The stored
                // id marks the conversation being accepted, and a failed reply clears it again.
                FolderContentViewModel inboxFolder = SelectInbox(false);
                inboxFolder.LastAcceptedConversationId = Media.Model.ConversationId;

                //Monitor for when a new email is received, once received, get the MediaVM for that email, then Reply or ReplyAll depending on Email type
                MediaMonitor mediaMonitor = new MediaMonitor((Media.Model.Category == FolderNames.Forward.ToString()) ? Media.Model.OriginalMessageIdReplyingTo : Media.Model.ConversationId, inboxFolder, TimeSpan.FromSeconds(10));
                // When the monitored item arrives, the code waits half a second, looks it up in
                // the inbox by conversation id, and selects it. It then replies on the thread
                // pool, because the reply wrappers block on the server task.
                mediaMonitor.MediaReceived += media =>
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(t =>
                    {
                        // Find new email in the inbox now that we've been notified about it
                        MediaViewModel mediaVM = inboxFolder.Content.FirstOrDefault(c => c.Model.ConversationId == media.Model.ConversationId);

                        if (mediaVM != null)
                        {
                            SelectInboxItem(mediaVM.Model.ConversationId);

                            Extension.ExecuteOnThreadPool = () =>
                            {
                                // Emails and chat histories get a reply-all; every other type gets
                                // a plain reply.
                                if (mediaVM.Model.MediaType == SystemMediaType.Email || mediaVM.Model.MediaType == SystemMediaType.ChatHistory)
                                {
                                    ReplyAllMedia(mediaVM);
                                }
                                else
                                {
                                    ReplyMedia(mediaVM);
                                }
                            };
                        }
                    });
                };

                //Pick the email
                PickMedia(Media);
            };
        }

        public void OnJunkItems()
        {
            // ToList takes a snapshot, so items removed from the selection while requests run do
            // not change the loop.
            List<MediaViewModel> mediaSelected= CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any()) 
                return;

            // In the Failed and bounce folders, junking is a re-tag to the junk category. It
            // applies only to email, chat and transcript items and runs at most two requests at a
            // time.
            if (CurrentFolder.Name == Properties.Resources.Failed || CurrentFolder.Name == Properties.Resources.BounceDetectedFolder)
            {
                mediaSelected.ForEach(m => m.IsDeleting=true);
                Parallel.ForEach(mediaSelected.Where(e => e.Model.MediaType == SystemMediaType.Email || e.Model.MediaType == SystemMediaType.Chat || e.Model.MediaType == SystemMediaType.Transcript),
                    new ParallelOptions() { MaxDegreeOfParallelism = 2 }, JunkTagMedia);
            }
            else
            {
                mediaSelected.ForEach(m => m.IsDeleting = true);
                // Autosave is turned off only for the selected item, and only when it is in the
                // selection, has a browser control, is not a visual-queue record and is not being
                // picked. JunkMedia turns it back on if a draft junk fails.
                if (mediaSelected.Contains(CurrentFolder.SelectedMedia) && CurrentFolder.SelectedMedia.WebBrowserControl != null &&
                        !(CurrentFolder.SelectedMedia.Model is pFVisualQueueRecord) && CurrentFolder.SelectedMedia.Model.MediaState != MediaMetaState.Pick)
                {
                    CurrentFolder.SelectedMedia.WebBrowserControl.EnableDisableAutosave(false);
                }
                // Outside those folders, items are junked one after another on the calling thread.
                mediaSelected.ForEach(JunkMedia);
            }
        }

        public void OnDiscardDraftItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any())
                return;

            mediaSelected.ForEach(m => m.IsDeleting = true);
            if (mediaSelected.Contains(CurrentFolder.SelectedMedia) && CurrentFolder.SelectedMedia.WebBrowserControl != null)
            {
                CurrentFolder.SelectedMedia.WebBrowserControl.EnableDisableAutosave(false);
            }

            // Discarding depends on the folder. In the Drafts, NewEmails and Forward search
            // folders, email drafts are discarded. In other search folders, forward drafts of
            // email, chat and transcript items are discarded. Folders that are not search folders
            // send no request after the items are marked.
            if((CurrentFolder.IsSearchFolder) && (CurrentFolder.Name == Properties.Resources.Drafts || CurrentFolder.Name == Properties.Resources.NewEmails || CurrentFolder.Name == Properties.Resources.Forward))
            {
                Parallel.ForEach(mediaSelected.Where(e => e.Model.MediaType == SystemMediaType.Email), new ParallelOptions() { MaxDegreeOfParallelism = 2 }, JunkDraftMedia);
            }
            else if(CurrentFolder.IsSearchFolder)
            {
                Parallel.ForEach(mediaSelected.Where(e => e.Model.MediaType == SystemMediaType.Email || e.Model.MediaType == SystemMediaType.Chat || e.Model.MediaType == SystemMediaType.Transcript),
                    new ParallelOptions() { MaxDegreeOfParallelism = 2 }, JunkForwardDraftMedia);
            }

        }

        public void OnNoReplyItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any())
                return;

            mediaSelected.ForEach(m => m.IsDeleting = true);
            // Uses the same autosave rule as OnJunkItems; NoReplyMedia turns autosave back on if a
            // draft request fails.
            if (mediaSelected.Contains(CurrentFolder.SelectedMedia) && CurrentFolder.SelectedMedia.WebBrowserControl != null &&
                       !(CurrentFolder.SelectedMedia.Model is pFVisualQueueRecord) && CurrentFolder.SelectedMedia.Model.MediaState != MediaMetaState.Pick)
            {
                CurrentFolder.SelectedMedia.WebBrowserControl.EnableDisableAutosave(false);
            }
            mediaSelected.ForEach(NoReplyMedia);


        }

        public void OnDeclineItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any())
                return;

            // Unlike junk and no-reply, declined items are not marked as deleting first.
            mediaSelected.ForEach(DeclineMedia);
        }

        public void OnRerouteItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();

            if (!mediaSelected.Any())
                return;

            mediaSelected.ForEach(m => m.IsDeleting = true);
            // Rerouting is a re-tag to the system inbox category and applies only to emails, with
            // at most two requests at a time.
            Parallel.ForEach(mediaSelected.Where(e => e.Model.MediaType == SystemMediaType.Email), new ParallelOptions() { MaxDegreeOfParallelism = 2 }, SystemInboxTagMedia);
        }

        public void OnRetryItem()
        {
            RetryMedia(CurrentMedia);
        }

        public void OnReplyItem()
        {
            ReplyMedia(CurrentMedia);
        }

        public void OnReplyAll()
        {
            // ReplyAll is the only single-item wrapper here that checks for a missing item itself;
            // the others rely on the wrapped method.
            if (CurrentMedia != null)
            {
                ReplyAllMedia(CurrentMedia);
            }
        }

        public void OnForwardItem()
        {
            ForwardMedia(CurrentMedia);
        }

        public void OnSendItem()
        {
            SendMedia(CurrentMedia);
        }

        public void OnSendForwardItem()
        {
            SendForwardMedia(CurrentMedia);
        }

        public void OnHoldItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any())
                return;

            // Each item is handled in turn; HoldMedia decides per item whether it is a draft or an
            // inbox item.
            mediaSelected.ForEach(HoldMedia);
        }

        public void OnRemoveHoldItems()
        {
            List<MediaViewModel> mediaSelected = CurrentFolder.Selection.ToList();
            if (!mediaSelected.Any())
                return;

            mediaSelected.ForEach(RemoveHoldMedia);
        }

        public void OnEndConversationItem()
        {
            EndConversation(CurrentMedia);
        }

        public void OnLongestItems()
        {
            Logger.Log(this, Level.Debug, "[OnNextLongest] request");
            if (CurrentMedia == null || CurrentFolder == null)
            {
                return;
            }

            // The media type of the current item decides which queue order is used; types not
            // listed here do nothing.
            switch (CurrentMedia.Model.MediaType)
            {
                case SystemMediaType.Chat:
                    // A chat moves to the customer who has waited longest and is selected through
                    // SelectMedia.
                    MediaViewModel chatMedia = CurrentFolder.Content.SelectMediaByLongestWaitingCustomer(CurrentMedia.Model.MediaType);

                    if (chatMedia != null)
                    {
                        CurrentFolder.SelectMedia(chatMedia);
                    }

                    break;
                case SystemMediaType.Email:
                case SystemMediaType.Voice:
                case SystemMediaType.Eticket:
                case SystemMediaType.Transcript:
                case SystemMediaType.ChatHistory:
                    // Other listed types move to the item that has waited longest for an agent
                    // response, selected through the SelectedMedia setter.
                    MediaViewModel media = CurrentFolder.Content.SelectMediaByLongestAgentResponse(CurrentMedia.Model.MediaType);
                    
                    if (media != null)
                    {
                        CurrentFolder.SelectedMedia = media;
                    }
                    break;
            }
        }

        public void RegisterSearchTextBox(Object control)
        {
            // Anything that is not a TextBox leaves SearchInputTextBox null and attaches no
            // handler.
            SearchInputTextBox = control as TextBox;

            if (SearchInputTextBox != null)
            {
                SearchInputTextBox.KeyUp += OnSearchTextBoxKeyUp;
                // The key handler is removed when the text box unloads, so it does not keep
                // calling this view model.
                SearchInputTextBox.Unloaded += (o, e) =>
                {
                    ((TextBox)o).KeyUp -= OnSearchTextBoxKeyUp;
                };
            }
        }

        public void RegisterMultiPanelView(Object control)
        {
            MultiPanelView = control as MultiPanel;
        }

        private void ExecuteActionBarItem(IContentAction item)
        {
            // Only the folder and content view keys toggle a panel; any other key is ignored.
            switch(item.Key)
            {
                case ActionName.FolderView:
                    ShowFoldersPanel = !ShowFoldersPanel;
                    break;
                case ActionName.ContentView:
                    ShowContentPanel = !ShowContentPanel;
                    break;
            }
        }

        public void SearchOperation(String searchTerm)
        {
            // Goes through the setter, so repeating the current term does not search again.
            SearchTerm = searchTerm;
        }

        public void SearchOperation()
        {
            // No search runs without a folder, or while GoToDraft has searching turned off.
            if (CurrentFolder == null || mDisableSearch)
            {
                return;
            }

            if (CurrentFolder.IsSearchable)
            {
                // Searchable folders search on the server, even with an empty term. In the drafts
                // view the term gets a fixed prefix, so "abc" is sent as the prefix followed by
                // abc. The arguments 0 and 50 are passed unchanged.
                CurrentFolder.UpdateSearch(CurrentFolder.IsShowingDrafts ? "***INACTIVE_DRAFTS***" + SearchTerm : SearchTerm, 0, 50);
                ShowSearchResults = true;
            }
            else
            {
                // Folders without server search filter their items locally, and an empty term
                // removes the filter.
                if (String.IsNullOrEmpty(SearchTerm))
                {
                    CancelSearch();
                }
                else
                {
                    ShowSearchResults = true;
                    CurrentFolder.SetFilter(SearchTerm);
                }
            }
        }

        /// <summary>
        /// Needs a non-null CurrentFolder. Resetting SearchTerm re-enters SearchOperation. For a
        /// folder without server search, that calls CancelSearch again, which stops because the
        /// term is already empty. For a searchable folder, it runs an empty search and sets
        /// ShowSearchResults to true, and the next line sets it back to false.
        /// </summary>
        private void CancelSearch()
        {
            CurrentFolder.ClearSearch();
            SearchTerm = "";
            ShowSearchResults = false;
        }

        private void OnSearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search. The event is marked as handled, and the term is
            // set only when the text differs, so pressing Return again does not repeat the search.
            if (e.Key == Key.Return && sender != null)
            {
                TextBox input = sender as TextBox;

                if (input != null)
                {
                    e.Handled = true;

                    if (SearchTerm != input.Text)
                    {
                        SearchTerm = input.Text;
                    }
                }
            }
        }

        ///<summary>Selects the inbox and searches for item in the local cache of inbox items. If the item is found
        ///and auto selection is enabled, it is selected in the inbox shortly afterwards.</summary>
        ///<returns>True if found, false if not.</returns>
        public Boolean SelectInboxItem(String itemKey)
        {
            // Switches the UI to the inbox synchronously, then looks for the item in the items
            // already loaded.
            var inboxFolder = SelectInbox(true);

            if (inboxFolder == null)
            {
                return false;
            }

            var itemOfInterest = inboxFolder.Content.FirstOrDefault(item => item.Model.ConversationId == itemKey);

            if (itemOfInterest == null)
            {
                return false;
            }

            if (Properties.Settings.Default.AutoSelectionEnabled)
            {
                // After half a second the item is selected, but only if the inbox is still the
                // selected folder. A user who moved to another folder in the meantime keeps that
                // folder.
                Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(x =>
                {
                    if (Folders.SelectedFolder == Folders.MyFolders.FirstOrDefault(f => f.Name == Properties.Resources.Inbox))
                    {
                        inboxFolder.SelectMedia(itemOfInterest);
                    }
                });
            }

            return true;
        }

        public Boolean InboxHasItemOfInterest(String itemKey)
        {
            // Same lookup as SelectInboxItem, but it does not change the selection.
            var inboxFolder = Folders.MyFolders.FirstOrDefault(folder => folder.Name == Properties.Resources.Inbox);
            var itemOfInterest = inboxFolder != null ? inboxFolder.Content.FirstOrDefault(item => item.Model.ConversationId == itemKey) : null;

            return itemOfInterest != null ? true : false;
        }

        public void RefreshFolders()
        {
            // Clears the folder list, then initializes it again.
            Folders.ClearFolders(true);
            Folders.InitializeFolders(false);
        }

        public FolderContentViewModel SelectInbox(Boolean updateUISelection)
        {
            // The inbox is the first folder of MyFolders whose name matches the Inbox resource;
            // null means no such folder.
            var inboxFolder = Folders.MyFolders.FirstOrDefault(f => f.Name == Properties.Resources.Inbox);

            if (inboxFolder == null)
            {
                return null;
            }

            if (updateUISelection)
            {
                // Runs synchronously, so the selection change and its PropertyChanged handling
                // finish before the inbox is returned.
                Extension.ExecuteOnUIThreadSynchronous = () =>
                {
                    Folders.SelectedFolder = inboxFolder;
                };
            }
            
            return inboxFolder;
        }

        private void GoToDraft(String draftId, String subject)
        {
            var draftFolder = Folders.MyFolders.FirstOrDefault(f => f.Name == Properties.Resources.Drafts);

            if(draftFolder == null)
            {
                // Thrown to the caller, here the UI delegate in OnCreateDraft, when the Drafts
                // folder is missing.
                throw new Exception("Application is not configured correctly. No Drafts Folder.");
            }

            if(Folders.SelectedFolder != draftFolder)
            {
                // Switching folders with search turned off stops the selection from starting a
                // search that would replace the draft lookup below.
                Folders.DisableSearchOnSelection = true;
                Folders.SelectedFolder = draftFolder;
                Folders.DisableSearchOnSelection = false;
            }

            CurrentFolder.OnMediaCleared();
            // The draft id becomes the visible search term, but with the flag set SearchOperation
            // returns at once, so no search runs.
            mDisableSearch = true;
            SearchTerm = draftId;
            mDisableSearch = false;

            // Builds a placeholder search record for the new draft. The draft id serves as both
            // conversation and message content id, the category is NewDraft, the last action is
            // Draft, and the remaining fields get new GUIDs, empty strings or default dates.
            SearchResultsItem searchResult = new SearchResultsItem(draftId,              //ConversationId,
                subject,           //Subject
                "",                     //InitiatorUri
                "",                     //Sender
                "",                     //ToAddress
                "",                     //ToAddressDisplay
                ActionType.NewDraft.ToString(),         //Category
                Guid.NewGuid(),          //ItemId
                "",                     //ItemIndex
                MediaType.Unspecified,               //MediaType
                new DateTime(),         //TimeCreated
                new DateTime(),         //LastUpdated
                new DateTime(),          //TimeSent
                Guid.Empty,  //SiteId
                0,                       //PriorityLevel
                0,                       //Weight
                Guid.Empty,//Processors
                "",                     //OriginalMessageIdReplyingTo
                "",                     //CampaignId
                draftId,                     //MessageContentId
                Guid.Empty,               //TransferId
                "",                     //Title
                "",                     //Account
                "",                     //Number
                "",                      //BackRefId
                Guid.NewGuid(),          //ContactId
                Guid.NewGuid(),          //ObjectId1
                0,                      //Len
                0,                      //StateFlags
                false,                 //IsHold
                String.Empty,               //UserData
                new DateTime(),            //Schedule
                string.Empty,               //TargetUri
                string.Empty,              //ScriptFileName
                FailedRouteReason.Unset,             //FailedRouteReason
                ActionType.Draft,       //LastAction
                new DateTime(),             //ReceivedOn
                "",
                "");

            // The flag makes the folder activate the first selected item. The record is added 100
            // milliseconds later on the timer thread.
            Folders.SelectedFolder.ActivateFirstSelectedMedia = true;
            Observable.Timer(TimeSpan.FromMilliseconds(100)).Subscribe(t =>
                Folders.SelectedFolder.OnMediaAdded(Folders.SelectedFolder.CreateSearchRecord(searchResult)));
        }

        private static void StartOpenMediaTargetUriProcessIfRequired(Conversation conversation, NodeTypes nodeTypes)
        {
            try
            {
                // Acts only on open-media route conversations; any other server type, or a null
                // conversation, does nothing.
                if (nodeTypes == NodeTypes.OpenMediaRouteServer &&
                    conversation != null)
                {
                    // Each detail value is taken from the pair's Second member. A missing key
                    // gives an empty string.
                    string targetUri = conversation.SupplementalDetails.ContainsKey("TargetUri")
                        ? conversation.SupplementalDetails["TargetUri"].Second
                        : string.Empty;

                    string isEmbeddedUri = conversation.SupplementalDetails.ContainsKey("TargetUriEmbedded")
                        ? conversation.SupplementalDetails["TargetUriEmbedded"].Second
                        : string.Empty;


                    // The target is opened outside the application only when the embedded flag
                    // reads "false" in any letter case. For example "False" opens it, while an
                    // empty or "true" flag leaves it alone.
                    if (!string.IsNullOrEmpty(targetUri) && isEmbeddedUri != null &&
                        isEmbeddedUri.ToLowerInvariant().Equals("false"))
                    {
                        Uri parsedTargetUri;
                        // Only absolute http or https addresses are started; Process.Start opens
                        // them with the system's default handler. Any other scheme is logged and
                        // skipped.
                        if (Uri.TryCreate(targetUri, UriKind.Absolute, out parsedTargetUri) &&
                            (parsedTargetUri.Scheme == Uri.UriSchemeHttp || parsedTargetUri.Scheme == Uri.UriSchemeHttps))
                        {
                            System.Diagnostics.Process.Start(parsedTargetUri.AbsoluteUri);
                        }
                        else
                        {
                            Logger.Log(Level.Error, "Open Media item {0} has a TargetUri that is not an http or https address; it was not opened.",
                                conversation.ConversationId);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is logged with the conversation id when there is one, so a failed
                // launch never reaches the reply flow.
                Logger.Log(Level.Error, "Could not start the process for Open Media{0}. The following exception occured {1}.",
                    conversation != null ? " item " + conversation.ConversationId : string.Empty, exception);
            }
        }

        #region MediaActionController Wrappers

        internal void PickMedia(MediaViewModel media)
        {
            // Forward items are logged by the message they reply to, other items by their
            // conversation id.
            String id = (media.Model.Category == FolderNames.Forward.ToString()) ? media.Model.OriginalMessageIdReplyingTo : media.Model.ConversationId;
            Logger.Log(this, Level.Debug, "[Pick] request for {0} in {1}", id, CurrentFolder);

            ExecuteMediaActionOn(media, m => 
            {
                // The item is marked as pending a pick before the request is sent.
                m.StartPendingServerRequest(MediaMetaState.Pick, DefaultTimeout);
                MediaActionController.Pick(m.Model);
            });
        }

        internal void JunkMedia(MediaViewModel media)
        {
            // Drafts are identified by their category. Their notification is keyed by the id of
            // the message they reply to, not by their own conversation id.
            if (media.Model.Category == FolderNames.Draft.ToString())
            {
                Logger.Log(this, Level.Debug, "[Junk] request in Drafts folder for {0}", media.Model.OriginalMessageIdReplyingTo);

                ExecuteMediaActionOn(media, m =>
                {
                    Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.OriginalMessageIdReplyingTo);

                    m.StartPendingServerRequest(MediaMetaState.Junk, DefaultTimeout);

                    // A draft is removed from the current folder only when the controller reports
                    // success. On failure the pending state is cleared and autosave comes back on
                    // if the draft is still its folder's selection.
                    if (MediaActionController.Junk(m.Model))
                    {
                        CurrentFolder.OnMediaRemoved(m.Model);
                    }
                    else
                    {
                        m.StopPendingServerRequest();
                        if (m.WebBrowserControl != null && m.FolderContentViewModel.SelectedMedia == m)
                        {
                            m.WebBrowserControl.EnableDisableAutosave(true);
                        }
                    }

                });
            }
            else
            {
                Logger.Log(this, Level.Debug, "[Junk] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);

                // For items that are not drafts, the result is not checked and the item is not
                // removed here.
                ExecuteMediaActionOn(media, m =>
                {
                    Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);

                    m.StartPendingServerRequest(MediaMetaState.Junk, DefaultTimeout);

                    MediaActionController.Junk(m.Model);
                });
            }
        }

        internal void ReplyMedia(MediaViewModel media)
        {
            Boolean useComunicatorApi = false;
            Logger.Log(this, Level.Debug, "[Reply] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);
            var communicatorController = Extension.Instance.ExtensionHost.CommunicatorController;
            // The local communicator answers only when it is running, is of the type named in this
            // condition, and the item comes from the voice call server type. If AnswerCall returns
            // false, the server accept below is used instead.
            if (communicatorController != null &&
                communicatorController.IsCommunicatorRunning &&
                communicatorController.Type == CommunicatorType.Mivoice &&
                media.Model.MediaServerType == NodeTypes.MivoiceCallShoutServer)
            {
                Logger.Log(this, Level.Debug, "Answering {0} in {1} for toAddress {2} with Micollab Api", media.Model.ConversationId, CurrentFolder, media.Model.ToAddress);
                useComunicatorApi = Extension.Instance.ExtensionHost.CommunicatorController.AnswerCall();
            }
            if (!useComunicatorApi)
            {
                ExecuteMediaActionOn(media, m =>
                {
                    var conversation = media.Model.Source as Conversation;

                    m.StartPendingServerRequest(MediaMetaState.Reply, DefaultTimeout);
                    // Accept is started first; whether this method waits for it depends on the
                    // server type below.
                    var task = EmployeeAssistant.RealtimeServer.Accept(conversation, ActionType.Reply.ToString());
                    // For the voice call server, the state is set to Reply without waiting for the
                    // accept result.
                    if (conversation.MediaServerType== NodeTypes.MivoiceCallShoutServer)
                    {
                        Extension.ExecuteOnUIThreadSynchronous = () =>
                        {
                            Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);
                            m.Model.MediaState = MediaMetaState.Reply;
                        };
                    }
                    else
                    {
                        // Blocks the calling thread until the server answers, which is why
                        // OnPickAndReplyItem calls this on the thread pool.
                        task.Wait();
                        if (task.Result == CommandResult.Success)
                        {
                            Extension.ExecuteOnUIThreadSynchronous = () =>
                            {
                                Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);
                                m.Model.MediaState = MediaMetaState.Reply;
                            };

                            StartOpenMediaTargetUriProcessIfRequired(conversation, media.Model.MediaServerType);
                        }
                        else
                        {
                            // Clears the id stored by OnPickAndReplyItem so the failed
                            // conversation is no longer treated as accepted, then refreshes the
                            // item's web view.
                            SelectInbox(false).LastAcceptedConversationId = string.Empty;

                            Logger.Log(this, Level.Error, "Error on server for [Reply] on {0}", media.Model.ConversationId);
                            media.UpdateWebViewUri();
                        }
                    }
                    // Runs on both success and failure, so the item never stays pending after this
                    // method.
                    m.StopPendingServerRequest();
                });
            }
        }

        internal void ReplyAllMedia(MediaViewModel media, bool toasterAccept = false)
        {
            Logger.Log(this, Level.Debug, "[ReplyAll] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);

            // Same accept flow as ReplyMedia, but always through the server with the ReplyAll
            // action and always waiting for the result.
            ExecuteMediaActionOn(media, m =>
            {
                var conversation = media.Model.Source as Conversation;

                m.StartPendingServerRequest(MediaMetaState.Reply, DefaultTimeout);
                var task = EmployeeAssistant.RealtimeServer.Accept(conversation, ActionType.ReplyAll.ToString());
                task.Wait();

                if (task.Result == CommandResult.Success)
                {
                    Extension.ExecuteOnUIThreadSynchronous = () =>
                    {
                        Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);
                        m.Model.MediaState = MediaMetaState.Reply;
                    };

                    StartOpenMediaTargetUriProcessIfRequired(conversation, media.Model.MediaServerType);
                }
                else
                {
                    SelectInbox(false).LastAcceptedConversationId = string.Empty;

                    Logger.Log(this, Level.Error, "Error on server for [ReplyAll] on {0}", media.Model.ConversationId);
                    media.UpdateWebViewUri();
                }

                m.StopPendingServerRequest();
            });
        }

        internal void ForwardMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Forward] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);

            ExecuteMediaActionOn(media, m =>
            {
                // An item that is not an email, chat or transcript makes this throw;
                // ExecuteMediaActionOn does not catch it, so it reaches the caller.
                if ((m.Model.MediaType != SystemMediaType.Email) && (m.Model.MediaType != SystemMediaType.Chat) && (m.Model.MediaType != SystemMediaType.Transcript))
                {
                    throw new Exception("Cannot forward a non-email reply or chat/sms transcript");
                }

                // Without a browser control nothing is sent. The request always uses an
                // email-server conversation that carries the item's conversation id.
                if (m.WebBrowserControl != null)
                {
                    var acdConversation = new AcdConversation { ConversationId = media.Model.ConversationId, MediaServerType = NodeTypes.Email};

                    // Send to server to execute.
                    var task = EmployeeAssistant.RealtimeServer.Accept(acdConversation, ActionType.Forward.ToString());
                    task.Wait();

                    if (task.Result == CommandResult.Success)
                    {
                        Extension.ExecuteOnUIThread = () =>
                        {
                            m.Model.MediaState = MediaMetaState.Forward;
                        };
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Error on server for [Forward] on {0}", media.Model.ConversationId);
                    }
                }
            });
        }

        /// <summary>
        /// Use the Retry AcceptRetry action to Retry un-sent draft; used to acquire compose level and property locks for a given email draft.
        /// </summary>
        /// <param name="media">The MediaViewModel (media to act on).</param>
        internal void RetryMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Retry] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);

            // Only emails and chats can be retried; other types throw to the caller.
            ExecuteMediaActionOn(media, m =>
            {
                if ((m.Model.MediaType != SystemMediaType.Email) && (m.Model.MediaType != SystemMediaType.Chat))
                {
                    throw new Exception("Cannot retry a non-email reply or chat transcript");
                }

                if (m.WebBrowserControl != null)
                {
                    var acdConversation = new AcdConversation { ConversationId = media.Model.ConversationId, MediaServerType = NodeTypes.Email};

                    // Send to server to execute.
                    var task = EmployeeAssistant.RealtimeServer.AcceptRetry(acdConversation, ActionType.AcceptRetry.ToString());
                    task.Wait();
                    // 200 puts the item into Retry state. 417 means another user holds the lock.
                    // 410 means the draft was already sent, so it is removed from the folder. Any
                    // other status is only logged.
                    switch (task.Result.HttpStatusCode)
                    {
                        case HttpStatusCode.OK:
                            Extension.ExecuteOnUIThread = () =>
                            {
                                m.Model.MediaState = MediaMetaState.Retry;
                            };
                            break;
                        case HttpStatusCode.ExpectationFailed:
                            // Reads the lock holder from the status text. For "id:<7> name:<Ann>",
                            // the id is "7" and the alert shows "Ann". A missing marker gives an
                            // empty string.
                            string lockHolderId = Regex.Match(task.Result.StatusText, @"id:<([^>]*)>").Groups[1].Value;
                            string lockHolderDisplayName = Regex.Match(task.Result.StatusText, @"name:<([^>]*)>").Groups[1].Value;
                            Logger.Log(this, Level.Debug, "Accept failed on server for [Retry] on {0}, it is already being edited by {1}", media.Model.ConversationId, lockHolderId);
                            m.WebBrowserControl.PrintAlert(System.String.Format(Properties.Resources.EmailIsAlreadyBeingEditedBy, lockHolderDisplayName));
                            break;
                        case HttpStatusCode.Gone:
                            Logger.Log(this, Level.Debug, "Accept failed on server for [Retry] on {0}, it has already been sent", media.Model.ConversationId);
                            CurrentFolder.OnMediaRemoved(m.Model);
                            break;
                        default:
                            Logger.Log(this, Level.Error, "Error on server for [Retry] on {0}", media.Model.ConversationId);
                            break;
                    }
                }
            });
        }

        internal void SendMedia(MediaViewModel media)
        {
            // The folder and the folder list are disabled synchronously before any other step.
            // Every exit path below enables them again, including the guard in
            // ExecuteMediaActionOn.
            Extension.ExecuteOnUIThreadSynchronous = () =>
            {
                CurrentFolder.IsEnabled = false;
                Folders.IsEnabled = false;
            };

            Logger.Log(this, Level.Debug, "[Send] request for {0}", media.Model.ConversationId);
            ExecuteMediaActionOn(media, m =>
            {
                // An item passes when it is in Reply or Retry state or is an email; otherwise both
                // lists are enabled again and the call throws.
                if(m.Model.MediaState != MediaMetaState.Reply && m.Model.MediaState != MediaMetaState.Retry && m.Model.MediaType != SystemMediaType.Email)
                {
                    CurrentFolder.IsEnabled = true;
                    Folders.IsEnabled = true;
                    throw new Exception("Cannot send a non-email reply");
                }

                try
                {
                    if (m.WebBrowserControl != null)
                    {
                        m.StartPendingServerRequest(MediaMetaState.Send, DefaultTimeout);
                        // Sending is asynchronous, so need to check for callback stating completed/failed/canceled.
                        CurrentMedia.WebBrowserControl.SendCompleted -= WebBrowserControl_SendCompleted;
                        CurrentMedia.WebBrowserControl.SendCompleted += WebBrowserControl_SendCompleted;
                        // Send runs only once the control has loaded the conversation. Its result
                        // arrives later through SendCompleted, which clears the pending state.
                        if (m.WebBrowserControl.WaitForLoad(m.Model.ConversationId))
                        {
                            m.WebBrowserControl.Send();
                        }
                    }
                }
                catch(Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error during SendMedia: {0}", ex.Message);
                    // The exception is rethrown after logging; the finally block still enables
                    // both lists first.
                    throw;
                }
                finally
                {
                    CurrentFolder.IsEnabled = true;
                    Folders.IsEnabled = true;
                }
            });
        }

        private void WebBrowserControl_SendCompleted(object sender, SendCompletedEventArgs e)
        {
            // Clear pending state as webview call to Send() is completed.
            CurrentMedia.StopPendingServerRequest();
            // The result is compared as text in any letter case. A retried draft reported as
            // "true" has been sent, so it leaves the folder.
            if(CurrentMedia.Model.MediaState == MediaMetaState.Retry && e.Result.ToLower() == "true")
            {
                CurrentFolder.OnMediaRemoved(CurrentMedia.Model);
            }
        }

        internal void SendForwardMedia(MediaViewModel media)
        {
            Extension.ExecuteOnUIThreadSynchronous = () =>
            {
                CurrentFolder.IsEnabled = false;
                Folders.IsEnabled = false;
            };

            Logger.Log(this, Level.Debug, "[SendForward] request for {0}", media.Model.ConversationId);
            ExecuteMediaActionOn(media, m =>
            {
                // An item passes when it is in Forward state or is an email.
                if (m.Model.MediaState != MediaMetaState.Forward && m.Model.MediaType != SystemMediaType.Email)
                {
                    CurrentFolder.IsEnabled = true;
                    Folders.IsEnabled = true;                    
                    throw new Exception("Cannot send a non-email reply");
                }

                try
                {
                    if (m.WebBrowserControl != null)
                    {
                        m.StartPendingServerRequest(MediaMetaState.SendForward, DefaultTimeout);

                        bool proceedWithSend = true;
                        // Chats must pass transcript validation before the forward is sent; other
                        // types go straight to SendForward.
                        if(media.Model.MediaType == SystemMediaType.Chat)
                        {
                            proceedWithSend = m.WebBrowserControl.ValidateTranscriptEmail();
                        }

                        //Give the user a chance to fix and re-validate the email
                        if(proceedWithSend && m.WebBrowserControl.SendForward())
                        {
                            Extension.ExecuteOnUIThread = () =>
                            {
                                m.Model.MediaState = MediaMetaState.Unspecified;
                            };

                            // Sent items are removed only from the Drafts, NewEmails and Forward
                            // folders, or from an agent's Failed folder when the item's failure
                            // reason matches the dial-failed sync error text.
                            bool hasFailedState = CurrentFolder.Name == Properties.Resources.Failed && CurrentFolder.IsAgentFolder && m.Model.FailedRouteReason == SearchResultsConversationWrapper.GetFailedRouteReasonString(FailedRouteReason.DialFailedSyncError);
                            //Only remove from folders we know it'll be removed from
                            if ((CurrentFolder.Name == Properties.Resources.Drafts || CurrentFolder.Name == Properties.Resources.NewEmails || CurrentFolder.Name == Properties.Resources.Forward) || hasFailedState)
                            {
                                CurrentFolder.OnMediaRemoved(m.Model);
                            }
                        }
                        // Reached only when no exception occurs. Unlike SendMedia, errors here are
                        // logged and not rethrown.
                        m.StopPendingServerRequest();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error during SendForwardMedia: {0}", ex.Message);
                }
                finally
                {
                    CurrentFolder.IsEnabled = true;
                    Folders.IsEnabled = true;
                }
            });
        }

        internal void NoReplyMedia(MediaViewModel media)
        {
            // Mirrors JunkMedia: drafts are keyed by the message they reply to and are removed
            // only on success, while other items send the request without checking the result.
            if (media.Model.Category == FolderNames.Draft.ToString())
            {
                Logger.Log(this, Level.Debug, "[NoReply] request in Drafts folder for {0}", media.Model.OriginalMessageIdReplyingTo);

                ExecuteMediaActionOn(media, m =>
                {
                    Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.OriginalMessageIdReplyingTo);

                    m.StartPendingServerRequest(MediaMetaState.NoReply, DefaultTimeout);

                    if (MediaActionController.NoReply(m.Model))
                    {
                        CurrentFolder.OnMediaRemoved(m.Model);
                    }
                    else
                    {
                        m.StopPendingServerRequest();
                        if (m.WebBrowserControl != null && m.FolderContentViewModel.SelectedMedia == m)
                        {
                            m.WebBrowserControl.EnableDisableAutosave(true);
                        }
                    }
                });
            }
            else
            {
                Logger.Log(this, Level.Debug, "[NoReply] request for {0} in {1}", media.Model.ConversationId, CurrentFolder);

                ExecuteMediaActionOn(media, m =>
                {
                    Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);

                    m.StartPendingServerRequest(MediaMetaState.NoReply, DefaultTimeout);

                    MediaActionController.NoReply(m.Model);
                });
            }
        }

        internal void ChangeMediaProperty(MediaViewModel media, String propertyName, 
            String value, IEnumerable<MediaMetaState> statesToFilter, Boolean statePositiveMatch, 
            IEnumerable<SystemMediaType> mediaTypesToFilter, Boolean typePositiveMatch, ActionType actionType)
        {
            Logger.Log(this, Level.Debug, "[ChangeMediaProperty] request for property {0} on {1}", propertyName,
                media.Model.ConversationId);

            // The filter lists and match flags are passed to the controller unchanged; this
            // wrapper only logs and applies the null guard.
            ExecuteMediaActionOn(media, m =>
            {
                MediaActionController.ChangeMediaProperty(propertyName, value, statesToFilter, statePositiveMatch,
                    mediaTypesToFilter, typePositiveMatch, actionType, m.Model);
            });
        }

        internal void SystemInboxTagMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Reroute] request in Failed folder for {0}", media.Model.ConversationId);
            // Rerouting moves the item to the system inbox category through TagCategoryMedia.
            TagCategoryMedia(media, FolderNames.SystemInbox.ToString());
        }

        internal void JunkTagMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Junk] request in Failed folder for {0}", media.Model.ConversationId);
            // Junking in the Failed folders moves the item to the junk category through
            // TagCategoryMedia.
            TagCategoryMedia(media, FolderNames.JunkItems.ToString());
        }

        internal void JunkDraftMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Junk] request for draft {0}", media.Model.ConversationId);

            ExecuteMediaActionOn(media, m =>
            {
                m.StartPendingServerRequest(MediaMetaState.Junk, DefaultTimeout);

                // A discarded draft is removed from the current folder. On failure the pending
                // state is cleared and autosave comes back on if the draft is still selected.
                if (MediaActionController.DiscardDraft(m.Model))
                {
                    CurrentFolder.OnMediaRemoved(m.Model);
                }
                else
                {
                    m.StopPendingServerRequest();
                    if (m.WebBrowserControl != null && m.FolderContentViewModel.SelectedMedia == m)
                    {
                        m.WebBrowserControl.EnableDisableAutosave(true);
                    }
                }
            });
        }

        internal void JunkForwardDraftMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Junk] request for forward draft of {0}", media.Model.ConversationId);

            ExecuteMediaActionOn(media, m =>
            {
                m.StartPendingServerRequest(MediaMetaState.Junk, DefaultTimeout);

                // After the forward draft is discarded, the item stays in the folder and only
                // returns to Unspecified state.
                if (MediaActionController.DiscardForwardDraft(m.Model))
                {
                    Extension.ExecuteOnUIThread = () =>
                    {
                        m.Model.MediaState = MediaMetaState.Unspecified;
                    };
                    m.StopPendingServerRequest();
                }
                else
                {
                    m.StopPendingServerRequest();
                    if (m.WebBrowserControl != null && m.FolderContentViewModel.SelectedMedia == m)
                    {
                        m.WebBrowserControl.EnableDisableAutosave(true);
                    }
                }
            });
        }

        internal void TagCategoryMedia(MediaViewModel media, string category)
        {
            ExecuteMediaActionOn(media, m =>
            {
                m.StartPendingServerRequest(MediaMetaState.TagCategory, DefaultTimeout);

                // The state returns to Unspecified whether or not tagging succeeded. The item
                // leaves the current folder only on success.
                var success = MediaActionController.TagCategory(category, m.Model);
                
                m.Model.MediaState = MediaMetaState.Unspecified;

                if (success)
                {
                    CurrentFolder.OnMediaRemoved(m.Model);
                }
            });
        }

        internal void DeclineMedia(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[Decline] request for {0}", media.Model.ConversationId);

            ExecuteMediaActionOn(media, m =>
            {
                // The notification is removed before the decline request, whatever the request
                // returns.
                Extension.Instance.ExtensionHost.RemoveNotificationMessage(m.Model.ConversationId);

                m.StartPendingServerRequest(MediaMetaState.Decline, DefaultTimeout);

                MediaActionController.Decline(m.Model);
            });
        }

        internal void HoldMedia(MediaViewModel media)
        {
            // Drafts are held directly through the controller, without ExecuteMediaActionOn. On
            // success they move to the ReadyForReview category with Hold state. Other items only
            // send the hold request.
            if (media.Model.Category == FolderNames.Draft.ToString())
            {
                Extension.Instance.ExtensionHost.RemoveNotificationMessage(media.Model.OriginalMessageIdReplyingTo);

                Logger.Log(this, Level.Debug, "[Hold] request in Drafts folder for {0}", media.Model.OriginalMessageIdReplyingTo);

                if (MediaActionController.Hold(media.Model))
                {
                    media.Model.Category = FolderNames.ReadyForReview.ToString();
                    media.Model.MediaState = MediaMetaState.Hold;
                }
            }
            else
            {
                Extension.Instance.ExtensionHost.RemoveNotificationMessage(media.Model.ConversationId);

                Logger.Log(this, Level.Debug, "[Hold] request in Inbox folder for {0}", media.Model.ConversationId);

                ExecuteMediaActionOn(media, m =>
                {
                    MediaActionController.Hold(m.Model);
                });
            }
        }

        internal void RemoveHoldMedia(MediaViewModel media)
        {
            // Reverses a draft hold. On success a ReadyForReview item returns to the Draft
            // category with Reply state; other items only send the remove-hold request.
            if (media.Model.Category == FolderNames.ReadyForReview.ToString())
            {
                Logger.Log(this, Level.Debug, "[RemoveHold] request in Drafts folder for {0}", media.Model.OriginalMessageIdReplyingTo);

                if (MediaActionController.RemoveHold(media.Model))
                {
                    media.Model.Category = FolderNames.Draft.ToString();
                    media.Model.MediaState = MediaMetaState.Reply;
                }
            }
            else
            {
                Logger.Log(this, Level.Debug, "[RemoveHold] request in Inbox folder for {0}", media.Model.ConversationId);

                ExecuteMediaActionOn(media, m =>
                {
                    MediaActionController.RemoveHold(m.Model);
                });
            }
        }

        internal void EndConversation(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[EndConversation] request for {0}", media.Model.ConversationId);

            // A merge in progress is only logged as a warning; the conversation is still ended.
            if(media.IsMergeGoingOn)
            {
                Logger.Log(this, Level.Warn, "End conversation request while merge is in progress for conversation {0}", media.Model.ConversationId);
            }

            // Conversations on the voice call server end through the SIP-specific controller call;
            // all others use the general one.
            if (media.Model.MediaServerType == NodeTypes.MivoiceCallShoutServer)
            {
                ExecuteMediaActionOn(media, m =>
                {
                    MediaActionController.EndConversationForSip(m.Model);
                });
            }
            else
            {
                ExecuteMediaActionOn(media, m =>
                {
                    MediaActionController.EndConversation(m.Model);
                });
            }
        }

        public HttpResponse Invite(MediaViewModel media, List<String> invitees)
        {
            Logger.Log(this, Level.Debug, "[Invite] request for {0} with invitees {1}", media.Model.ConversationId, String.Join(";", invitees.ToArray()));
            // Blocks until the server answers. A Source that is not an AcdConversation is passed
            // on as null by the as cast.
            return EmployeeAssistant.RealtimeServer.Invite(media.Model.Source as AcdConversation, invitees).Result;
        }

        public HttpResponse CancelInvite(MediaViewModel media)
        {
            Logger.Log(this, Level.Debug, "[CancelInvite] request for {0}", media.Model.ConversationId);
            return EmployeeAssistant.RealtimeServer.CancelInvite(media.Model.Source as AcdConversation).Result;
        }

        public HttpResponse AgentOutboundCall(String to)
        {
            // The first inbox SIP conversation not in CallingPhone state is treated as the active
            // call, and its id goes with the request. With no such call, the id is null and is
            // logged as "Null".
            var activeCall = SelectInbox(false).SipConversations.FirstOrDefault(x => x.Model.ConversationState != MediaMetaState.CallingPhone);
            String callId = null;
            if (activeCall != null)
            {
                callId = activeCall.Model.ConversationId;
            }
            Logger.Log(this, Level.Debug, "[AgentOutboundCall] request with destination {0} - callId {1}", to, callId ?? "Null");
            return EmployeeAssistant.RealtimeServer.AgentOutboundCall(to, callId).Result;
        }

        public Boolean Dtmf(AcdConversation conversation, String digits)
        {
            Logger.Log(this, Level.Debug, "[Dtmf] request for {0} - with digits {1}", conversation.ConversationId, digits);
            // True only for a Success result; any other result gives false.
            return EmployeeAssistant.RealtimeServer.Dtmf(conversation, digits).Result == CommandResult.Success;
        }

        public void RequestAgentGreeting(String recordingName, Boolean isDefaultRecording)
        {
            Logger.Log(this, Level.Debug, "[RequestAgentGreeting] request with name {0} and isDefault = {1}", recordingName, isDefaultRecording);
            // The returned task is not awaited, so this returns before the server responds.
            EmployeeAssistant.RealtimeServer.RequestAgentGreeting(recordingName, isDefaultRecording);
        }

        public void PlayAgentGreeting(string employeeId, string siteKey, string language, string fileName)
        {
            Logger.Log(this, Level.Debug, "[PlayAgentGreeting] request for {0} for employee {1}, siteKey {2}, and site language {3}", fileName, employeeId, siteKey, language);
            //if site based security is turned on we want to include sitekey as part of the path
            Uri realtimeUri;
            // The server template is filled with the escaped file name and a URL-encoded recording
            // path. For site key S, language en and employee 42, the path is Recording\S\en\42
            // with site-based security, or Recording\en\42 without it.
            if (Extension.Instance.EnterpriseAssistant.Enterprise.UseSiteBasedSecurity)
            {
                realtimeUri = new Uri(String.Format(EmployeeAssistant.RealtimeServer.GetDownloadPromptUri().ToString(), Uri.EscapeDataString(fileName), HttpUtility.UrlEncode("Recording\\" + siteKey + "\\" + language + "\\" + employeeId)));
            }
            else
            {
                realtimeUri = new Uri(String.Format(EmployeeAssistant.RealtimeServer.GetDownloadPromptUri().ToString(), Uri.EscapeDataString(fileName), HttpUtility.UrlEncode("Recording\\" + language + "\\" + employeeId)));
            }
            try
            {
                string jaltaRenDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elderix\\Ignite");
                List<string> filePaths = new List<string>();

                // Ten numbered file names are prepared. A download that fails, for example because
                // the file is still open from an earlier playback, moves on to the next name.
                for (int i = 0; i < 10; i++)
                {
                    filePaths.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elderix\\Ignite\\agentgreetingrecording" + i + ".wav"));
                }

                if (!Directory.Exists(jaltaRenDirectory))
                {
                    Directory.CreateDirectory(jaltaRenDirectory);
                }

                // A previous playback is stopped and its output and reader disposed before a new
                // download is tried.
                if (player != null)
                {
                    output.Stop();
                    output.Dispose();
                    player.Dispose();
                    Logger.Log(this, Level.Debug, "Stopping player if its already playing..");
                }
                String finalPath = "";
                var identity = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity;
                using (var client = new WebClient())
                {
                    foreach (var filePath in filePaths)
                    {
                        try
                        {
                            // The header is set again before each attempt, carrying the current
                            // access token as a bearer token, or null when there is no identity.
                            client.Headers.Set(HttpRequestHeader.Authorization, identity == null ? null : "Bearer " + identity.AccessToken);
                            client.DownloadFile(realtimeUri, filePath);
                            finalPath = filePath;
                            // The first successful download ends the loop; finalPath stays empty
                            // if every attempt fails.
                            break;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, Level.Error, "Failed to download agent greeting {0}: {1}", realtimeUri, ex);
                        }
                    }
                }
                // Playback runs on the thread pool and checks every 500 milliseconds until
                // playback stops, after which the using blocks dispose the output and the reader.
                Extension.ExecuteOnThreadPool = () =>
                {
                    using (output = new WaveOutEvent())
                    using (player = new MediaFoundationReader(finalPath))
                    {
                        output.Init(player);
                        output.Play();
                        while (output.PlaybackState == PlaybackState.Playing)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                // A file-in-use error inside the inner exception is logged at debug level as a
                // greeting already playing; any other failure is logged as an error.
                if(ex.InnerException != null && ex.InnerException.ToString().StartsWith("System.IO.IOException: The process cannot access the file"))
                {
                    Logger.Log(this, Level.Debug, "Failed to play agent greeting {0} because another agent greeting was already being played", fileName);
                } else
                {
                    Logger.Log(this, Level.Error, "Failed to play agent greeting {0}: {1}", fileName, ex);
                }

            }

        }

        public void UpdateNewCallButton()
        {
            var newCallAction = ActionBarLeftContent.FirstOrDefault(a => a.Title == Properties.Resources.NewCall);
            if (newCallAction != null)
            {
                var inboxFolder = SelectInbox(false);
                if (inboxFolder != null && inboxFolder.Content != null)
                {
                    // The call button is enabled only when no inbox item on the voice call server
                    // is a conference, native or on hold. For example, one held call gives a count
                    // of 1 and disables it.
                    newCallAction.Enabled = inboxFolder.Content.Count(c => (c.IsConference || c.Model.Native || c.Model.ConversationState == MediaMetaState.Hold) && c.Model.MediaServerType == NodeTypes.MivoiceCallShoutServer) == 0;
                }
            }
        }

        private void ExecuteMediaActionOn(MediaViewModel media, Action<MediaViewModel> action)
        {
            // Enables the folder and the folder list again, because SendMedia and SendForwardMedia
            // disable them before they get here. Without a controller or an item, the action is
            // skipped and logged.
            if (MediaActionController == null || media == null)
            {
                CurrentFolder.IsEnabled = true;
                Folders.IsEnabled = true;
                Extension.LogInfo("Attempting to perform action on media, but action controller or media is unavailable");
                return;
            }

            // Runs the action synchronously on the caller's thread; exceptions from the action
            // reach the caller.
            action(media);
        }

        void MonitorAgentWorkloads()
        {
            // Creates one monitor per value of SystemMediaType, with this instance as its
            // observer. The indexer replaces any entry already stored for that type.
            Enum.GetValues(typeof(SystemMediaType)).Cast<SystemMediaType>().ForEach(type =>
            {
                var monitor = new WorkloadMonitor(type, EmployeeAssistant);

                monitor.AddObserver(this);

                mWorkloadMonitors[type] = monitor;
            });
        }

        void DisposeAgentWorkloadMonitors()
        {
            // Each monitor first stops notifying this instance and is then disposed. A fresh
            // dictionary replaces the old one, so the next employee load starts empty.
            mWorkloadMonitors.ForEach(pair =>
            {
                pair.Value.RemoveObserver(this);
                pair.Value.Dispose();
            });

            mWorkloadMonitors = new Dictionary<SystemMediaType, WorkloadMonitor>();
        }
        #endregion
        #endregion

        #region IEnterpriseStatusObserver

        void IEnterpriseStatusObserver.OnApplicationSignedIn(Object sender, IAuthenticationDetails credentials)
        {
            // Noop
        }

        /// <summary>
        /// Panel sizes are saved only when a multi-panel view was registered;
        /// OnApplicationLoadedEmployee reads them back under the same key.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
            // Persist panel sizes on logout.
            if (MultiPanelView != null)
            {
                ExtensionHost.StoreProfileData(ProfileKey, MultiPanelView.SerializeToString());
            }
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(Object sender, IAuthenticationDetails credentials)
        {
            if (CurrentFolder != null)
            {
                // Clearing the folder's selection reaches CurrentMedia through
                // OnFolderContentViewModelPropertyChanged.
                CurrentFolder.SelectedMedia = null;
            }
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(Object sender, IEmployeeAssistant assistant)
        {
            // The assistant must be stored before the controller and the agent queries below, all
            // of which use it.
            EmployeeAssistant = assistant;
            MediaActionController = new MediaActionController(EmployeeAssistant);
            
            MediaActionStateController.AttachEmployeeAssistantPropertyChanged();

            // Buttons for agents that arrive later are added by Agents_CollectionChanged; this
            // subscription is removed on employee unload.
            EmployeeAssistant.Agents.CollectionChanged += Agents_CollectionChanged;

            // Each query adds a button when at least one agent has the given media server type.
            // The chat dashboard entry currently adds nothing, because its case in
            // AddToActionBarLeftContent is empty.
            if (EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.Email) != null))
            {
                AddToActionBarLeftContent(ActionName.CreateDraft);
            }
            if (EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.MivoiceCallShoutServer) != null))
            {
                AddToActionBarLeftContent(ActionName.CreateCall);
            }
            if (EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.Sms) != null))
            {
                AddToActionBarLeftContent(ActionName.CreateSMS);
            }
            if (EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.OpenMediaRouteServer) != null))
            {
                AddToActionBarLeftContent(ActionName.OpenChatDashboard);
            }

            // The warning shows only when the employee has no agent groups and reduced mode is not
            // allowed. For example, zero groups with AllowReducedMode false gives true.
            ShowACDUnavailableWarning = !(EmployeeAssistant.AgentGroups.Query(groups => groups.Any()) || EmployeeAssistant.AllowReducedMode);

            //Get panel sizes for UX
            string sizes;
            // Reads the sizes stored before the last sign-out; the value is passed on unchecked.
            ExtensionHost.LoadProfileData(ProfileKey, out sizes);
            PersistedMultiPanelSizes = sizes;

            MonitorAgentWorkloads();
        }

        private void Agents_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only added agents are handled. When NewItems is null, as for a reset, an empty list
            // is used and nothing happens.
            foreach (Agent agent in e.NewItems ?? new List<Agent>())
            {
                // The button title is checked first, so an agent type that already has its button
                // does not add a second one.
                if (agent.MediaServerType == NodeTypes.Email && ActionBarLeftContent.FirstOrDefault(a => a.Title == Properties.Resources.NewEmail) == null)
                {
                    AddToActionBarLeftContent(ActionName.CreateDraft);
                }

                if (agent.MediaServerType == NodeTypes.MivoiceCallShoutServer && ActionBarLeftContent.FirstOrDefault(a => a.Title == Properties.Resources.NewCall) == null)
                {
                    AddToActionBarLeftContent(ActionName.CreateCall);
                }

                if (agent.MediaServerType == NodeTypes.Sms && ActionBarLeftContent.FirstOrDefault(a => a.Title == Properties.Resources.NewSMS) == null)
                {
                    AddToActionBarLeftContent(ActionName.CreateSMS);
                }
            }
        }

        private void AddToActionBarLeftContent(ActionName actionName)
        {
            // The insertion runs on the UI thread because the collection is bound to the action
            // bar.
            Extension.ExecuteOnUIThread = () =>
            {
                switch (actionName)
                {
                    case ActionName.CreateDraft:
                        ActionBarLeftContent.Insert(0, new ActionBarItem(ActionName.CreateDraft)
                        {
                            Title = Properties.Resources.NewEmail,
                            GlyphData = "M0,1.4200591L0.040033408,1.4200591 12.618441,13.742285 26.626588,27.494828 40.634736,13.742285 53.213021,1.4200591 53.333001,1.4200591 53.333001,39.08706 0,39.08706z M3.1698927,0L26.665893,0 50.161893,0 38.413892,9.8814956 26.665893,19.76299 14.917893,9.8814956z",
                            Action = OnCreateDraft
                        });
                        break;
                    case ActionName.CreateCall:
                        ActionBarLeftContent.Insert(0, new ActionBarItem(ActionName.CreateCall)
                        {
                            Title = Properties.Resources.NewCall,
                            GlyphData = "M17.615809,13.931075C18.016371,13.934987,18.415146,14.089291,18.721796,14.395949L20.521294,16.194096C21.133193,16.807412,21.137094,17.789238,20.547295,18.418152L20.556395,18.424754 20.521294,18.459755 18.844097,20.136999 14.697,15.99359 16.454899,14.395949 16.489998,14.362049 16.499098,14.368548C16.812897,14.073641,17.215247,13.927162,17.615809,13.931075z M17.851,3.0679998L16.908317,10.139595 14.963946,8.1956482 11.840172,11.318 9.8960004,9.3739924 13.019775,6.2503214 10.780078,4.0106936z M3.6849222,8.2015991E-05C4.0854731,0.0041484833,4.4835758,0.15877151,4.789546,0.46606255L6.5890465,2.2629919C7.199697,2.8763027,7.2062273,3.8594246,6.6176672,4.4856653L6.6243868,4.4948149 6.5890465,4.5286961 4.9940166,6.2904739C4.0330763,8.9103699 5.477046,11.169544 7.6476374,13.341515 9.8168979,15.509486 12.075999,16.954933 14.6971,15.993901L18.843001,20.137337 18.841702,20.141237C14.8221,22.327409 9.7283978,20.077335 5.3168859,15.667091 0.91063499,11.260647 -1.3418064,6.1654701 0.84703445,2.1445284L0.84947491,2.143178 2.5252657,0.46606255 2.5604153,0.43090534 2.5656052,0.4374361C2.8813705,0.14250469,3.2843704,-0.0039844513,3.6849222,8.2015991E-05z",
                            Action = OnCreateCall
                        });
                        // The dialer is created together with the call button, so OnCreateCall can
                        // rely on it once the button exists.
                        OutboundDialerViewModel = new OutboundDialerViewModel(this);
                        break;
                    case ActionName.CreateSMS:
                        ActionBarLeftContent.Insert(0, new ActionBarItem(ActionName.CreateSMS)
                        {
                            Title = Properties.Resources.NewSMS,
                            GlyphData = "F1 M 20.385,24.979 C 20.385,25.458 19.516,25.842 18.447,25.842 L 4.892,25.842 C 3.820,25.842 2.954,25.458 2.954,24.979 L 2.954,4.620 C 2.954,4.142 3.820,3.758 4.892,3.758 L 18.447,3.758 C 19.516,3.758 20.385,4.142 20.385,4.620 L 20.385,24.979 Z M 20.650,0.000 L 2.581,0.000 C 1.159,0.000 0.000,0.979 0.000,2.188 L 0.000,30.461 C 0.000,31.670 1.159,32.649 2.581,32.649 L 20.650,32.649 C 22.074,32.649 23.232,31.670 23.232,30.461 L 23.232,2.188 C 23.232,0.979 22.074,0.000 20.650,0.000 Z",
                            Action = OnCreateSMSDraft
                        });
                        // Creating the SMS view model here is what lets ShowNewSMSWindow and
                        // HideNewSMSWindow work.
                        mNewSMSViewModel = new NewSMSViewModel(this);
                        break;
                    case ActionName.OpenChatDashboard:
                        break;
                }
            };
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(Object sender, IEmployeeAssistant assistant)
        {
            if (MediaActionController != null)
            {
                // The controller is disposed and cleared; the next employee load creates a new one.
                MediaActionController.Dispose();
                MediaActionController = null;
            }

            if (EmployeeAssistant != null)
            {
                // Unsubscribed before the assistant is cleared, so agent changes after unload no
                // longer add buttons.
                EmployeeAssistant.Agents.CollectionChanged -= Agents_CollectionChanged;
            }

            Extension.ExecuteOnUIThread = () =>
            {
                // Cleared on the UI thread; the next employee load adds buttons again.
                ActionBarLeftContent.Clear();
            };

            // Monitors are disposed and the assistant cleared last, after everything that used
            // them has been torn down.
            DisposeAgentWorkloadMonitors();

            EmployeeAssistant = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(Object sender, IEnterpriseAssistant enterpriseAssistant)
        {
            // Noop
        }

        void IWorkloadMonitorObserver.OnWorkloadChanged(int current, int totalAllowed)
        {
            
        }

        #endregion
    }
}
