/*
 * Keeps one folder of conversations for a WPF multimedia panel: its items, its selection, its
 * search state and its grid layout. Four public constructors build a queue-group, single-queue,
 * inbox-style or search folder; each chains the private constructor, which creates the Content
 * collection, its shared default view and the event aggregator. Media and search providers call
 * back through observer methods such as OnMediaAdded, OnMediaRemoved and OnSearchResultsFound.
 * Those methods queue adds and removes on the UI thread as DispatcherOperations, keyed by
 * conversation id in mAddingActions and mRemovingActions, so pending work can be aborted.
 * Selection is mirrored between each item's IsSelected flag, SelectedMedia and whichever list or
 * grid view the static dual view shows, and grid layouts live in a static dictionary loaded at
 * sign-in and saved at pre-sign-out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Reactive.Linq;
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.UI.Controls;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Controllers;
using MultimediaExtension.Controls;
using MultimediaExtension.Converters;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using MultimediaExtension.Views;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using Syncfusion.Windows.Controls.Grid;
using Syncfusion.Windows.Data;
using jalreVia;
using Ignite.Extensibility.Services;
using System.Reflection;

namespace MultimediaExtension.ViewModels
{
    using Resources = MultimediaExtension.Properties.Resources;
    /// <summary>
    /// Registers itself as an observer with the media provider, the search provider and the
    /// extension host, so it receives callbacks until OnDispose unregisters it; OnDispose also
    /// releases the media connection and the sub-folders it created.
    /// </summary>
    public class FolderContentViewModel : ViewModelBase, IGroupHeaderCoordinator, IMediaSearchObserver, IMediaObserver, IServerConnectionObserver, IEnterpriseStatusObserver, IMediaViewModelObserver, IHandlePropertyChanged, ISupportEventAggregator, IFilterPaneObserver
    {
        /// <summary>
        /// Pending one-shot timer that starts the drafts search after
        /// Settings.Default.ShowDraftsTimer; its callback disposes and nulls it, so a non-null
        /// value means the delay has not yet elapsed, which OnMediaAdded uses to restart the wait.
        /// </summary>
        private IDisposable mShowDraftsTimer;
        /// <summary>
        /// Subscription to queue-group state objects added later for this folder's group id; each
        /// one replaces the state observer, and OnDispose disposes the subscription.
        /// </summary>
        private IDisposable mQueueGroupStatesSubscription;
        /// <summary>
        /// Same as the group subscription, but for state objects of the single queue this folder
        /// shows.
        /// </summary>
        private IDisposable mQueueStatesSubscription;
        
        /// <summary>
        /// Shared setup for every public constructor: it validates the realtime server first,
        /// creates the content collection and its view, hooks the host view model and decides
        /// site-based security. mUseSiteBasedSecurity falls back to true whenever the extension
        /// host or its data factory is missing; otherwise it copies the enterprise flag and is
        /// false if no enterprise is returned.
        /// </summary>
        private FolderContentViewModel(FoldersViewModel hostVM, IRealtimeServer realtimeServer) : base(false) 
        {
            IsDisposed = false;
            IsEnabled = true;

            RealtimeServer = realtimeServer;
            // Checked before any other state is built, so a null server fails the construction
            // without leaving a half-registered instance.
            if (RealtimeServer == null)
                throw new ArgumentNullException("realtimeServer", "Must provide valid realtime server for folder content view model");

            // The column manager gets this instance and later builds grid columns for the folder's
            // ContentType and Name in ResetGridControl and RestoreGridViewProfileSettings.
            ColumnManager = new GridColumnManager(this);

            Content = new ObservableCollection<MediaViewModel>();
            // Both maps are keyed by conversation id and hold the UI-thread operation still
            // pending for that id, so a later remove, clear or dispose can abort it.
            mAddingActions = new Dictionary<string, DispatcherOperation>();
            mRemovingActions = new Dictionary<string, DispatcherOperation>();
            // Registers mContentLock with WPF, so bound views take that lock when they read
            // Content and the collection may be changed off the UI thread under the same lock.
            BindingOperations.EnableCollectionSynchronization(Content, mContentLock);

            // The default view is shared by every binding to Content, so the filters set later by
            // SetFilter and the search code affect every view of this folder at once.
            ContentView = CollectionViewSource.GetDefaultView(Content);
            ContentView.Filter = null;
            
            // Every add or remove goes through OnContentCollectionChanged, which does its work
            // after a 50 ms delay on the UI thread.
            Content.CollectionChanged += OnContentCollectionChanged;
            if(!(hostVM is null))
            {
                HostViewModel = hostVM;
                // The host view model hears about every property change on this folder; OnDispose
                // removes this handler.
                PropertyChanged += HostViewModel.OnFolderContentViewModelPropertyChanged;
            }

            Events = new EventAggregator();
            
            if (Extension.Instance != null && Extension.Instance.ExtensionHost != null)
            {
                // Registration for sign-in and sign-out callbacks, which load and store the static
                // grid layout settings.
                Extension.Instance.ExtensionHost.AddObserver((IEnterpriseStatusObserver)this);
                if (Extension.Instance.ExtensionHost.ServerDataFactory != null)
                {
                    var ne = Extension.Instance.ExtensionHost.ServerDataFactory.Encapsulate<IConfigProvider>(null).GetEnterprise();
                    // Example: an enterprise with UseSiteBasedSecurity false yields false here,
                    // while a null enterprise also yields false, unlike the missing-host branches
                    // below.
                    mUseSiteBasedSecurity = ne != null && ne.UseSiteBasedSecurity;
                }
                else
                    mUseSiteBasedSecurity = true;
            }
            else
                mUseSiteBasedSecurity = true;
        }

        /// <summary>
        /// Queue-group folder: its queues become SubFolders and its own content comes from the
        /// group's media connection. ContentType and SortOrder are taken from the arguments, so
        /// this is the path that can build Unified or Reporting folders.
        /// </summary>
        public FolderContentViewModel(FoldersViewModel hostVM, QueueGroup group, ICollectionView queues, 
                                      IMediaProvider mediaConnection, IRealtimeServer realtimeServer, IMediaSearchProvider searchProvider,
                                      FolderContentType folderType, bool sortOrder) : this( hostVM, realtimeServer )
        {
            ContentType = folderType;
            SortOrder = sortOrder;
            QueueGroup = group;
            SortAndGroupViewModel = new SortAndGroupViewModel(this);

            // Loads the static grid settings once but passes false because no grid control exists
            // yet; the restore happens when the grid is loaded.
            InitializeViewDataGridSettings(false);

            // QueueGroup is set first, because the state connection uses its ID and Name now
            // resolves to the group's name.
            ConnectQueueGroupPropertiesAndStates(QueueGroup);
            // With no Queue set, SetGlyph picks the fixed group geometry.
            SetGlyph();

            SubQueuesView = queues;
            // Keeps SubFolders in step with later additions, removals, replacements and resets of
            // the group's queue list.
            SubQueuesView.CollectionChanged += OnQueueGroupMembersChanged;
            MediaConnection = mediaConnection;
            MediaConnection.AddObserver(this);
            // The search provider is stored before InitializeSubFolders runs, because AddSubFolder
            // passes MediaSearchProvider and Name to each child folder.
            MediaSearchProvider = searchProvider;
            MediaSearchProvider.AddObserver(this);
            
            InitializeSubFolders(queues);
            // IsAgentFolder is false here since QueueGroup is set, so the content is read from the
            // provider's nested containers.
            InitializeContent();
        }

        /// <summary>
        /// Single-queue folder; ContentType is fixed to IVQ whatever the caller passes, so
        /// IsSearchable is true and the search provider is always attached. ParentFolderName gets a
        /// "Queue_" prefix, e.g. "Sales" becomes "Queue_Sales" and the default empty name becomes
        /// "Queue_".
        /// </summary>
        public FolderContentViewModel(FoldersViewModel hostVM, QueueBase queue, IMediaProvider mediaConnection, 
                                      IRealtimeServer realtimeServer, IMediaSearchProvider searchProvider, string parentFolderName = "", 
                                      bool isReportingSubfolder = false ) : this( hostVM, realtimeServer )
        {
            ContentType = FolderContentType.IVQ;
            IsReportingSubfolder = isReportingSubfolder;
            Queue = queue;
            ParentFolderName = "Queue_" + parentFolderName;
            SortAndGroupViewModel = new SortAndGroupViewModel(this);
            InitializeViewDataGridSettings(false);

            // Queue must be set before this call and before SetGlyph, which reads
            // Queue.MediaServerType to choose the glyph.
            ConnectQueuePropertiesAndStates(Queue);
            SetGlyph();
            
            MediaConnection = mediaConnection;
            MediaConnection.AddObserver(this);
            if (IsSearchable)
            {
                MediaSearchProvider = searchProvider;
                MediaSearchProvider.AddObserver(this);
            }
            InitializeContent();
        }

        /// <summary>
        /// Inbox-style folder filled directly from an agent media connection; the predicate passed
        /// in becomes the base view filter, which HasSortFilter does not count as a user filter.
        /// </summary>
        public FolderContentViewModel(FoldersViewModel hostVM, string name, IMediaProvider mediaConnection, Predicate<object> mediaViewFilter, 
                                      IRealtimeServer realtimeServer, string parentFolderName = "") : this(hostVM, realtimeServer) 
        {
            ContentType = FolderContentType.ACD;
            mFolderName = name;
            ParentFolderName = parentFolderName;
           
            SortAndGroupViewModel = new SortAndGroupViewModel(this);
            InitializeViewDataGridSettings(false);

            mMediaViewFilter = mediaViewFilter;
            // The base filter is stored in mMediaViewFilter so HasSortFilter can tell it apart
            // from a search filter that replaces it.
            ContentView.Filter = mMediaViewFilter;

            MediaConnection = mediaConnection;
            MediaConnection.AddObserver(this);
            // With no Queue or QueueGroup this is an agent folder, so InitializeContent treats the
            // provider itself as a list of metadata.
            InitializeContent();

            // Compared with the localized Inbox resource; only that folder puts a dashboard badge
            // bound to this instance.
            if (name == Resources.Inbox)
                Extension.Instance.Feature.SetDashboardBadge(new Controls.DashboardBadge { DataContext = this});
        }

        /// <summary>
        /// Search folder: it has no media connection and no initial content; every item arrives
        /// through OnMediaAdded once UpdateSearch starts a search on the provider.
        /// </summary>
        public FolderContentViewModel(FoldersViewModel hostVM, string name, IMediaSearchProvider searchProvider, IRealtimeServer realtimeServer, string parentFolderName = "") : this(hostVM, realtimeServer) 
        {
            ContentType = FolderContentType.Search;
            mFolderName = name;
            ParentFolderName = parentFolderName;

            SortAndGroupViewModel = new SortAndGroupViewModel(this);
            InitializeViewDataGridSettings(false);

            MediaSearchProvider = searchProvider;
            MediaSearchProvider.AddObserver(this);
        }

        #region Public Properties

        /// <summary>
        /// Reference to implementation of IRealtime service.
        /// Used by GridColumnManager to zero out columns for skills and entry points for the RealtimeServer configuration we are subscribed to
        /// </summary>
        public IRealtimeServer RealtimeServer { get; private set; }

        /// <summary>
        /// Safe assessor name to use as property name when notifying MVVM observers of changes.
        /// Matches the name of this class.
        /// Use this in place of direct naming references.
        /// </summary>
        public override string            ViewModelName
        {
            get
            {
                return(nameof(FolderContentViewModel));
            }
        }
        
        /// <summary>
        /// Collection of MediaViewModels representing the Content (conversations) of this Folder.
        /// </summary>
        public ObservableCollection<MediaViewModel> Content { get; private set; }


        /// <summary>
        /// Null for search folders; the code that adds or removes realtime monitors checks for null
        /// before using it.
        /// </summary>
        public IMediaProvider MediaConnection { get; private set; }

        
        /// <summary>
        /// CollectionView over the collection of Content (conversations) above. This property should always be the one
        /// wired up to the ListView (or other UI element) that we're sorting and/or grouping.
        /// </summary>
        public ICollectionView ContentView { get; private set; }

        /// <summary>
        /// Set by OnContentListViewLoaded and cleared when that list unloads, so it is null
        /// whenever no list is shown.
        /// </summary>
        public ListView        ContentListView { get; private set; }

        /// <summary>
        /// Assigned 0.5 s after the grid reports loaded and cleared on unload; most grid code
        /// checks it for null first.
        /// </summary>
        public GridDataControl ContentGridView { get; private set; }

        public FolderContentType  ContentType { get; private set; }

        /// <summary>
        /// True sorts sub-folders by name ascending, false descending, both at creation and in
        /// SortSubFolders.
        /// </summary>
        public bool SortOrder { get; private set; }
        
        /// <summary>
        /// Built from each item's IsSelected flag, not from a view's selection; Content is copied
        /// with ToList before filtering, so the query runs over a snapshot.
        /// </summary>
        public List<MediaViewModel> Selection { get { return Content.ToList().Where(item => item.IsSelected).ToList(); } }
        
        /// <summary>
        /// CollectionView over the collection of SubFolders. It will be assigned a non-null value
        /// only when this folder represents a queue group. This property orders the SubFolder collection
        /// by the order specified by the SortOrder property.
        /// </summary>
        public ICollectionView SubQueuesView { get; private set; }

        /// <summary>
        /// Indicates when the first conversation in this folder, if any, should be selected. 
        /// </summary>
        public bool ActivateFirstSelectedMedia { get; set; }

        /// <summary>
        /// When a removed Inbox item has this id, OnContentCollectionChanged skips the automatic
        /// jump to the longest waiting conversation.
        /// </summary>
        public string DeclinedInboxScreenPopId { get; set; }

        /// <summary>
        /// The currently selected media, can be the same as Selection, and is used for keeping this in context specific actions.
        /// </summary>
        public MediaViewModel SelectedMedia
        {
            get { return mSelectedMedia; }
            // Changes are accepted only while mIsActive is true, i.e. while list or grid handlers
            // are attached or SelectMedia forces it, and an item that is being deleted is refused.
            set
            {
                if (value != mSelectedMedia && mIsActive)
                {
                    if (!(value is null) && value.IsDeleting)
                        return;

                    if(!(mSelectedMedia is null))
                    {
                        // The item being left, if it was in Completed state, is set back to Active
                        // before the new selection is stored.
                        if(mSelectedMedia.Model.MediaState == MediaMetaState.Completed)
                            mSelectedMedia.Model.MediaState = MediaMetaState.Active;
                    }

                    SetPropertyValue(value, ref mSelectedMedia, nameof(SelectedMedia));
                    if (mSelectedMedia != null)
                    {
                        mSelectedMedia.IsSelected = true;

                        // Sets the conversation in context for the employee assistant. For a
                        // search result in the Inbox category it looks up the Inbox folder item
                        // whose id equals the result's OriginalMessageIdReplyingTo; any other
                        // source is used directly, and the as cast leaves null when it is not an
                        // AcdConversation.
                        if (Extension.Instance != null && Extension.Instance.EmployeeAssistant != null && value != null && value.Model != null)
                        {
                            if (value.Model.Source is SearchResultsConversationWrapper)
                            { 
                                if ((value.Model.Source as SearchResultsConversationWrapper).Category == FolderNames.Inbox.ToString())
                                {
                                    var folder = HostViewModel.MyFolders.FirstOrDefault(f => f.Name == Properties.Resources.Inbox);

                                    if (folder != null)
                                    {
                                        var message = folder.Content.FirstOrDefault(i => i.Model.ConversationId == value.Model.OriginalMessageIdReplyingTo);

                                        if (message != null)
                                        {
                                            Extension.Instance.EmployeeAssistant.AcdConversationInContext = message.Model.Source as AcdConversation;
                                        }
                                    }
                                }
                                else
                                {
                                    Extension.Instance.EmployeeAssistant.AcdConversationInContext = value.Model.Source as AcdConversation;
                                }
                            }
                            else
                            {
                                Extension.Instance.EmployeeAssistant.AcdConversationInContext = value.Model.Source as AcdConversation;
                            }
                        }
                    }
                    else
                    {
                        // Clearing the selection also clears the conversation in context.
                        if (Extension.Instance != null && Extension.Instance.EmployeeAssistant != null)
                        {
                            Extension.Instance.EmployeeAssistant.AcdConversationInContext = null;
                        }
                    }
                    // Raises Selection, HasSelection, AllSelected and NoneSelected so bound
                    // controls re-read them.
                    UpdateSelectionProperties();
                    // After 25 ms the list scrolls to SelectedMedia as read at that moment, so
                    // rapid changes end on the latest selection; nothing happens when no list view
                    // is loaded.
                    Observable.Timer(TimeSpan.FromMilliseconds(25))
                        .Subscribe(t => 
                        {
                            Extension.ExecuteOnUIThread = () =>
                            {
                                if (ContentListView != null && SelectedMedia != null)
                                {
                                    ContentListView.ScrollIntoView(SelectedMedia);
                                }
                            };
                        });
                }
            }
        }
        
        /// <summary>
        /// An offered Inbox item whose id matches this value gets no notification or screen pop in
        /// OnContentCollectionChanged.
        /// </summary>
        public string LastAcceptedConversationId { get; set; }
        
        public SortAndGroupViewModel SortAndGroupViewModel { get; private set; }

        public bool HasSelection
        {
            // True if a current item exists or any item carries IsSelected; NoneSelected is the
            // exact negation.
            get { return SelectedMedia != null || Selection.Any(); }
        }
        
        public bool NoneSelected
        {
            get { return SelectedMedia == null && !Selection.Any(); }
        }
        
        public bool AllSelected
        {
            // All over an empty sequence is true, so an empty folder counts as all selected and
            // ToggleSelectAll then calls SelectNone.
            get { return Content.ToList().All(media => media.IsSelected); }
        }

        public GridColumnManager ColumnManager { get; private set; }

        public IEventAggregator Events { get; private set; }
       
        public QueueBase Queue { get; private set; }
        
        public QueueState QueueState { get; private set; }
        
        public QueueGroup QueueGroup { get; private set; }

        public QueueGroupState QueueGroupState { get; private set; }
        
        public string Name
        {
            // Queue wins over QueueGroup, which wins over the constructor name, e.g. a sub-folder
            // for queue "Sales" reports "Sales" even though its parent passed a name too.
            get { return (Queue != null) ? Queue.Name : (QueueGroup != null ? QueueGroup.Name : mFolderName); }
        }

        public Guid Id
        {
            // Guid.Empty for inbox-style and search folders, which have neither a queue nor a
            // group.
            get { return (Queue != null) ? Queue.ID : (QueueGroup != null ? QueueGroup.ID : Guid.Empty); }
        }
        
        public SystemMediaType FolderMediaType
        {
            get
            {
                // Unknown for group, inbox-style and search folders, since only a single queue
                // carries a media server type.
                return (Queue == null) ?
                        SystemMediaType.Unknown :
                        Queue.MediaServerType.ToSystemMediaType();
            }
        }

        public IEnumerable<MediaViewModel> SipConversations 
        { 
            // A lazy query, so each enumeration re-reads Content; OnContentCollectionChanged
            // enumerates it again for every call it counts.
            get { return Content.Where(c => c.Model.MediaServerType == NodeTypes.SIP); }
        }

        public bool IsAgentFolder
        {
            // True for the inbox-style and search constructors; InitializeContent uses it to
            // choose how to read the media connection.
            get{ return (Queue == null) && (QueueGroup == null); }
        }
        
        public bool IsEmailQueueFolder
        {
            get { return Queue != null && Queue.MediaServerType == NodeTypes.Email; }
        }

        public bool IsIVQFolder
        {
            get { return ContentType == FolderContentType.IVQ; }
        }
        
        public bool IsUnifiedFolder
        {
            get { return ContentType == FolderContentType.Unified; }
        }

        public bool IsReportingFolder
        {
            get { return ContentType == FolderContentType.Reporting; }
        }
        public bool IsReportingSubfolder { get; private set; }

        public bool IsACDFolder
        {
            get { return ContentType == FolderContentType.ACD; }
        }
        
        public bool IsSearchFolder
        {
            get { return ContentType == FolderContentType.Search; }
        }

        public bool IsGroupFolder
        {
            // Depends on SubFolders holding items, not on QueueGroup being set, so a group whose
            // queues produced no media provider reports false.
            get { return SubFolders != null && SubFolders.Any(); }
        }

        public bool IsGroupFolderAndQueueFolder
        {
            // The same test as IsGroupFolder with search folders excluded; it decides whether
            // realtime monitors are managed per sub-folder.
            get { return SubFolders != null && SubFolders.Any() && !IsSearchFolder; }
        }
        
        public bool IsIVQQueue
        {
            // SubFolders never returns null because its getter creates the collection, so this is
            // true for an IVQ folder that has no sub-folders.
            get { return ContentType == FolderContentType.IVQ && SubFolders != null && !SubFolders.Any(); }
        }

        public bool IsSelected
        {
            get { return mIsSelected; }
            // Deselecting drops every item's selection, leaves drafts mode and, when monitoring is
            // on demand, removes realtime monitors; selecting attaches the dual view handlers and
            // adds the monitors. The last three statements run even when the value is unchanged,
            // re-raising ShowSearchControl.
            set
            {
                if (value != mIsSelected)
                {
                    if (!value)
                    {
                        // Set while the items are deselected; it only changes behaviour in
                        // RemoveMediaItem, where it suppresses automatic reselection.
                        mIsClearing = true;
                        DetachDualViewEventHandlers();
                        Content.ToList().ForEach(item => item.IsSelected = false);
                        // Takes effect only while mIsActive is true, because the SelectedMedia
                        // setter ignores changes otherwise.
                        SelectedMedia = null;
                        if(IsShowingDrafts)
                            IsShowingDrafts = false;
                        
                        //remove the monitor if Realtime Monitoring is on demand only
                        if (RealtimeServer.GetOnDemandIVQSetting() && MediaConnection != null && Name != MultimediaExtension.Properties.Resources.Inbox && !IsSearchFolder)
                        {
                            // A group folder has no monitor of its own here; each sub-folder's
                            // connection is removed, matching how they are added on selection.
                            if(IsGroupFolderAndQueueFolder)
                            {
                                foreach (var subfolder in SubFolders)
                                {
                                    RealtimeServer.RemoveMonitor(subfolder.MediaConnection as IRealtimeDeviceMonitor);
                                }
                            }
                            else
                            {
                                RealtimeServer.RemoveMonitor(MediaConnection as IRealtimeDeviceMonitor);
                            }
                        }
                        // Search folders drop their results when deselected, so reopening one
                        // starts empty until a new search runs.
                        if (IsSearchFolder)
                            ClearFolder();
                    }
                    else
                    {
                        AttachDualViewEventHandlers();

                        //Add the monitor if Realtime Monitoring is on demand only
                        if (RealtimeServer.GetOnDemandIVQSetting() && MediaConnection != null && Name != MultimediaExtension.Properties.Resources.Inbox && !IsSearchFolder)
                        {
                            if (IsGroupFolderAndQueueFolder)
                            {
                                foreach (var subfolder in SubFolders)
                                {
                                    RealtimeServer.AddMonitor(subfolder.MediaConnection as IRealtimeDeviceMonitor);
                                }
                            }
                            else
                            {
                                RealtimeServer.AddMonitor(MediaConnection as IRealtimeDeviceMonitor);
                            }
                        }
                    }
                }
                mIsClearing = false;
                SetPropertyValue(value, ref mIsSelected, nameof(IsSelected));
                OnPropertyChanged(nameof(ShowSearchControl));
            }
        }
        
        /// <summary>
        /// Raised together with AgentFailedFolderItemCount by its setter.
        /// </summary>
        public bool HasAgentFailedFolderAnyItem
        {
            get
            {
                return AgentFailedFolderItemCount > 0;
            }
        }

        public int AgentFailedFolderItemCount
        {
            get { return mAgentFailedFolderItemCount; }

            // Also notifies HasAgentFailedFolderAnyItem, since that value is derived from this
            // count.
            set { SetPropertyValue(value, ref mAgentFailedFolderItemCount, nameof(AgentFailedFolderItemCount),nameof(HasAgentFailedFolderAnyItem)); }
        }

        public string QueueNameOrDrafts
        {
            // A null field yields the Drafts resource, so before any toggle the button offers
            // drafts; while drafts are shown it holds the folder name to switch back.
            get { return mQueueNameOrDrafts != null ? mQueueNameOrDrafts : Resources.Drafts; }
            set { SetPropertyValue(value, ref mQueueNameOrDrafts, nameof(QueueNameOrDrafts)); }
        }

        public ICommand ViewQueueItemsOrDrafts
        {
            get
            {
                // Created on first use and reused; the string parameter is ignored and each
                // execution flips IsShowingDrafts.
                return this.mViewQueueItemsOrDrafts ?? 
                    (this.mViewQueueItemsOrDrafts = new DelegateCommand<string>((string folder) => this.IsShowingDrafts = !this.IsShowingDrafts));
            }
        }
        
        public bool IsShowingDrafts
        {
            get { return mIsShowingDrafts; }
            // Leaving drafts clears the selection, search filters and search term and rebuilds
            // Content from the media connection. Entering drafts attaches the dual view handlers,
            // and if the folder is not selected it first starts the delayed drafts search.
            set
            {
                if (value != mIsShowingDrafts)
                {
                    if (!value)
                    {
                        DetachDualViewEventHandlers();
                        Content.ToList().ForEach(item => item.IsSelected = false);
                        SelectedMedia = null;
                        // For a folder not in drafts mode yet this clears the search id set; the
                        // flag still reads true here, so for search-backed content the folder is
                        // emptied.
                        OnMediaCleared();
                        ClearSearch();
                        CurrentSearchTerm = string.Empty;
                        // Re-reads the queue's live media, because the drafts results that were in
                        // Content are replaced.
                        InitializeContent();
                    }
                    else
                    {
                        if (!IsSelected)
                        {
                            mShowDraftsTimer =
                            Observable.Timer(Settings.Default.ShowDraftsTimer)
                                .Subscribe(t =>
                                {
                                    // The callback ends its own subscription first, so
                                    // mShowDraftsTimer is null again by the time the search
                                    // starts.
                                    mShowDraftsTimer.Dispose();
                                    mShowDraftsTimer = null;
                                    if (IsSearchable)
                                    {
                                        // A fixed search term used only to request drafts;
                                        // UpdateSearch treats it like any non-empty term.
                                        UpdateSearch("***INACTIVE_DRAFTS***");
                                    }
                                });
                        }
                        AttachDualViewEventHandlers();
                    }

                    // When drafts are shown the toggle shows the folder name, and the Drafts label
                    // otherwise.
                    QueueNameOrDrafts = value ? Name : Resources.Drafts;
                    SetPropertyValue(value, ref mIsShowingDrafts, nameof(IsShowingDrafts));
                    OnPropertyChanged(nameof(ShowSearchControl));
                }
            }
        }

        
        public bool HasNewContent
        {
            // Each count works on a ToList snapshot; UpdateItemStatusProperties raises all six of
            // these values together.
            get { return Content != null && Content.ToList().Any(item => item.IsNew); }
        }
        
        public int NewContentCount
        {
            // Example: three items, two with IsNew, give 2; a null Content gives 0.
            get { return Content == null ? 0 : Content.ToList().Sum(item => item.IsNew ? 1 : 0); }
        }

        public bool HasPriorityContent
        {
            get { return Content != null && Content.ToList().Any(item => item.IsPriorityItem); }
        }

        public int PriorityContentCount
        {
            get { return Content == null ? 0 : Content.ToList().Sum(item => item.IsPriorityItem ? 1 : 0); }
        }

        public bool HasCustomerResponse
        {
            get { return Content != null && Content.ToList().Any(item => item.HasCustomerResponded); }
        }

        public int CustomerResponseCount
        {
            get { return Content == null ? 0 : Content.ToList().Sum(item => item.HasCustomerResponded ? 1 : 0); }
        }


        public ObservableCollection<FolderContentViewModel> SubFolders
        {
            // Created lazily on first read, so callers never see null.
            get { return mSubFolders ?? (mSubFolders = new ObservableCollection<FolderContentViewModel>()); }
        }

        public bool CloseAdvancedSortAsAResultOfAction { get; set; }

        public bool ShowAdvancedSortOverlay
        {
            get { return mShowAdvancedSortOverlay; }
            // Closing the overlay without an action restores the cached sort; closing it because
            // of an action applies advanced sorting only if an option is set. The action flag is
            // reset after every assignment, open or close.
            set
            {
                SetPropertyValue(value, ref mShowAdvancedSortOverlay, nameof(ShowAdvancedSortOverlay));
                if(value == false)
                {
                    if (CloseAdvancedSortAsAResultOfAction == false)
                        SortAndGroupViewModel.RestoreAdvancedSortCache();
                    else if (SortAndGroupViewModel.AdvancedSortOptions.Any(vm => vm.IsClear == false))
                        SortAndGroupViewModel.UpdateAdvancedSorting();
                }
                CloseAdvancedSortAsAResultOfAction = false;
            }
        }
        public IMediaSearchProvider MediaSearchProvider { get; private set; }

        public bool ContentHasServerRequestWarnings
        {
            get
            {
                // Raised again by OnItemPropertyChanged and ClearWarnings whenever an item's
                // warning flag changes.
                return Content.ToList().Any(item => item.ShowServerRequestWarning);
            }
        }
        
        public bool HasSortFilter 
        {
            get {
                // False with no filter and also with the inbox's base filter, so only a search or
                // text filter counts; e.g. after SetFilter("abc") the lambda differs and this
                // returns true.
                if (ContentView.Filter == null)
                    return false;
                return (ContentView.Filter == mMediaViewFilter) ? false : true;
            }
        }
        
        public bool IsAllGroupHeadersExpanded
        {
            get { return mIsAllGroupHeadersExpanded; }
            set { SetPropertyValue(value, ref mIsAllGroupHeadersExpanded, nameof(IsAllGroupHeadersExpanded)); }
        }

        public bool ShowClearGridFilters
        {
            get { return mShowClearGridFilters; }
            set { SetPropertyValue(value, ref mShowClearGridFilters, nameof(ShowClearGridFilters)); }
        }
        
        public bool ShowExpandGroupHeaders
        {
            get { return mShowExpandGroupHeaders; }
            set { SetPropertyValue(value, ref mShowExpandGroupHeaders, nameof(ShowExpandGroupHeaders)); }
        }

        public bool IsSearchable
        {
            // Reporting folders are searchable only when their queue's media server type is in the
            // MCC node types; inbox-style folders are never searchable, so they use the local text
            // filter.
            get { return IsSearchFolder || IsUnifiedFolder || IsGroupFolder || IsIVQFolder || (IsReportingFolder && MediaServerCollection.MCCNodeTypes.Contains(Queue.MediaServerType)); }
        }

        public bool IsSearching
        {
            get { return mIsSearching; }
            set { SetPropertyValue(value, ref mIsSearching, nameof(IsSearching)); }
        }

        public bool IsLoading
        {
            // Example: an IVQ folder with no items while the queue reports 3 waiting shows as
            // loading; the WaitingConversations setter and AddMedia raise this value.
            get { return IsIVQFolder && Content.Count == 0 && WaitingConversations > 0; }
        }

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { SetPropertyValue(value, ref mIsEnabled, nameof(IsEnabled)); }
        }
        
        public int TotalReturnedSearchResults
        {
            get { return mTotalReturnedSearchResults; }
            // Also raises TotalSearchResults and HasSearchResults, which are read straight from
            // this count.
            set { SetPropertyValue(value, ref mTotalReturnedSearchResults, nameof(TotalReturnedSearchResults), nameof(TotalSearchResults), nameof(HasSearchResults)); }
        }
        public bool HasMoreSearchResults
        {
            get { return mHasMoreSearchResults; }
            set
            {
                // Also raises TotalSearchResults, since the view reads it with this flag.
                SetPropertyValue(value, ref mHasMoreSearchResults, nameof(HasMoreSearchResults), nameof(TotalSearchResults), nameof(HasMoreSearchResults));
            }
        }
        public int TotalSearchResults
        {
            get { return TotalReturnedSearchResults; }
        }

        public bool HasSearchResults
        {
            get { return TotalReturnedSearchResults != 0; }
        }

        public string CurrentSearchTerm { get; private set; }

        public FoldersViewModel HostViewModel { get; private set; }

        public Geometry Glyph { get; set; }

        public int ServiceLevelPercentageToday
        {
            get { return mServiceLevelPercentageToday; }
            private set
            {
                // Also raises ServiceLevelStateColor, which is computed from this value.
                SetPropertyValue(value, ref mServiceLevelPercentageToday, nameof(ServiceLevelPercentageToday),
                                 nameof(ServiceLevelStateColor));
            }
        }

        public Brush ServiceLevelStateColor
        {
            get
            {
                // Example: 80 gives dark green, 75 gives orange because the test is strictly above
                // 75, 50 and 0 give red, and a negative value gives transparent.
                if(ServiceLevelPercentageToday > 75)
                {
                    return Brushes.DarkGreen;
                }
                else if(ServiceLevelPercentageToday > 50)
                {
                    return Brushes.Orange;
                }
                else if(ServiceLevelPercentageToday >= 0)
                {
                    return Brushes.Red;
                }

                return Brushes.Transparent;
            }
        }

        public int WaitingConversations
        {
            get { return mWaitingConversations; }
            private set
            {
                // IsLoading depends on this count, so it is raised after the new value is stored.
                SetPropertyValue(value, ref mWaitingConversations, nameof(WaitingConversations));
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public TimeSpan LongestWaitingConversationDuration
        {
            get { return mLongestWaitingConversationDuration; }
            private set
            {
                SetPropertyValue(value, ref mLongestWaitingConversationDuration, nameof(LongestWaitingConversationDuration));
            }
        }

        public int AgentsAvailable
        {
            get { return mAgentsAvailable; }
            private set
            {
                SetPropertyValue(value, ref mAgentsAvailable, nameof(AgentsAvailable));
                
            }
        }
        
        public bool IsDisposed { get; private set; }

        public bool IsShowingCardView
        {
            get 
            {
                // mDualModeDataView is static, so every folder reads the dual view that was loaded
                // most recently.
                return mDualModeDataView != null && mDualModeDataView.IsView1Visible;
            }
        }

        public bool IsShowingGridView
        {
            get
            {
                return mDualModeDataView != null && mDualModeDataView.IsView2Visible;
            }
        }

        public bool ShowSearchControl
        {
            get
            {
                // The search box shows for searchable and inbox-style folders, and for any folder
                // whenever the grid is not the visible view.
                return IsSearchable || !IsShowingGridView || IsACDFolder;
            }
        }
        
        /// <summary>
        /// Static flags shared by all folders; only OnActiveViewIndexChanged sets them, and
        /// selection handlers ignore the view whose flag is false.
        /// </summary>
        public static bool IsListViewActive { get; private set; }

        public static bool IsGridViewActive { get; private set; }
        
        /// <summary>
        /// Maps a profile key to a serialized grid layout, or to the marker "reset" after
        /// ResetGridControl; it is static, so every folder of the same kind shares one entry.
        /// </summary>
        public static Dictionary<string, string> ViewDataGridSettings { get; private set; }

        public string ParentFolderName { get; private set; }

        #endregion

        #region Private Properties

        /// <summary>
        /// Lock registered with WPF for cross-thread access to Content.
        /// </summary>
        private readonly object mContentLock = new object();
        /// <summary>
        /// Conversation ids returned by a search, compared without case; for searchable queue
        /// folders the view filter shows only items whose id is here.
        /// </summary>
        private readonly HashSet<string> mSearchResults = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly string mFolderName;
        /// <summary>
        /// The base predicate given to the inbox-style constructor, null for other folder types.
        /// </summary>
        private readonly Predicate<object> mMediaViewFilter;

        /// <summary>
        /// Static column chooser list, rebound to the current grid's VisibleColumns by
        /// UpdateColumnSelectorBinding.
        /// </summary>
        private static ListBox mColumnSelectorList;
        private static DualModeDataView mDualModeDataView;

        private bool mIsAllGroupHeadersExpanded;
        private bool mIsSelected;
        private bool mIsShowingDrafts;
        private MediaViewModel mSelectedMedia;
        private ObservableCollection<FolderContentViewModel> mSubFolders;
        private bool mShowAdvancedSortOverlay;
        private bool mShowClearGridFilters;
        private bool mShowExpandGroupHeaders;
        private bool mIsSearching;
        private int mTotalReturnedSearchResults;
        private bool mHasMoreSearchResults;
        /// <summary>
        /// Prevents attaching the list selection handler twice for the same list.
        /// </summary>
        private bool mContentListViewHandlersAttached;
        
        /// <summary>
        /// True while list or grid handlers are attached; the SelectedMedia setter and the
        /// automatic reselection after removals both require it.
        /// </summary>
        private bool mIsActive;
        private bool mIsEnabled;
        /// <summary>
        /// True while bulk removals run, so RemoveMediaItem does not pick a new selection for each
        /// removed item.
        /// </summary>
        private bool mIsClearing;
        private int mAgentFailedFolderItemCount;
        
        /// <summary>
        /// The property observers are held in fields so they stay referenced while in use;
        /// OnDispose nulls them.
        /// </summary>
        private PropertyObserver<QueueState> mQueueStateObserver;
        private PropertyObserver<QueueBase> mQueueObserver;

        private PropertyObserver<QueueGroupState> mQueueGroupStateObserver;
        private PropertyObserver<QueueGroup> mQueueGroupObserver;
        private int mServiceLevelPercentageToday;
        private int mAgentsAvailable;
        private int mWaitingConversations;
        private TimeSpan mLongestWaitingConversationDuration;

        private bool mIsObservingDualViewEvents;

        /// <summary>
        /// Per-instance guard, but the dictionary it guards is static; sign-in resets it so the
        /// settings are reloaded.
        /// </summary>
        private bool mContentGridViewSettingsInitialized;
        
        /// <summary>
        /// Static cache shared by every folder, so the same metadata yields the same MediaViewModel
        /// in each folder showing it; an entry is disposed and dropped only when that model has no
        /// observers left.
        /// </summary>
        private static readonly Dictionary<IMediaMetadata, MediaViewModel> mCachedMediaViewModels = new Dictionary<IMediaMetadata, MediaViewModel>();

        /// <summary>
        /// Holds "True" or "False" once saved or loaded, so the Failed folder reads the profile
        /// only the first time.
        /// </summary>
        private string isFailedRouteColumnVisible;

        //Keep track of media pending for insert via the ListView.First method and ongoing removes
        private readonly Dictionary<string, DispatcherOperation> mAddingActions;
        private readonly Dictionary<string, DispatcherOperation> mRemovingActions;

        private readonly bool mUseSiteBasedSecurity;

        /// <summary>
        /// The grid placeholder, kept so switching from list to grid can rebuild the grid control
        /// inside it.
        /// </summary>
        private ContentControl mContentControl;
        private bool mSwitchedFromListToGrid;
        private string mQueueNameOrDrafts;
        private ICommand mViewQueueItemsOrDrafts;

        #endregion

        #region IGroupHeaderCoordinator Implementation

        /// <summary>
        /// These events let group headers expand, collapse or toggle together; they are raised by
        /// the OnExpand, OnCollapse and OnToggle methods.
        /// </summary>
        public event EventHandler ExpandAll;

        public event EventHandler CollapseAll;

        public event EventHandler ToggleAll;

        #endregion
        
        /// <summary>
        /// Returns null, so no property names are registered for automatic updates.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {

            return null;
        }

        /// <summary>
        /// Runs on the UI thread, clears every item's server warning and then raises
        /// ContentHasServerRequestWarnings once.
        /// </summary>
        public void ClearWarnings()
        {
            Extension.ExecuteOnUIThread = () =>
                                          {
                                              Content.ToList()
                                                     .Where(item => item.ShowServerRequestWarning)
                                                     .ToList()
                                                     .ForEach(item => item.ShowServerRequestWarning = false);

                                              OnPropertyChanged(nameof(ContentHasServerRequestWarnings));
                                          };
        }

        #region Object Overrides

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Init Methods

        /// <summary>
        /// Group and other queue-less folders get one fixed embedded geometry; a queue folder gets
        /// the glyph data for its media type. Empty glyph data leaves Glyph null, and a parse or
        /// lookup failure is logged and replaced by the Unknown media type glyph.
        /// </summary>
        private void SetGlyph()
        {
            if (Queue == null)
            {
                Glyph = Geometry.Parse("M18.660349,20.393C14.879011,20.393 11.806,23.468643 11.806,27.249899 11.806,31.026154 14.879011,34.103001 18.660349,34.103001 22.444386,34.103001 25.519998,31.026154 25.519998,27.249899 25.519998,23.468643 22.444386,20.393 18.660349,20.393z M50.07317,8.7561953C49.408178,8.7706149 48.735172,8.9156297 48.090648,9.2053407 45.51765,10.359123 44.36155,13.394207 45.51765,15.96858 46.671449,18.541552 49.709146,19.691384 52.283444,18.540251 54.856342,17.378819 56.012442,14.352736 54.856342,11.771862 53.990993,9.8450501 52.068145,8.7129386 50.07317,8.7561953z M15.597473,8.6000007L21.868224,8.6000007 22.20032,14.327933 22.20032,14.531032C23.236712,14.816134,24.218506,15.221134,25.133898,15.736836L25.253695,15.615635 29.675461,11.900828 34.111725,16.338337 30.296556,20.624846 30.165057,20.758946C30.683352,21.674349,31.08955,22.659951,31.378649,23.696451L31.544045,23.696451 37.293999,24.196451 37.293999,30.468565 31.566147,30.803267 31.378649,30.803267C31.08955,31.836972,30.683352,32.821373,30.165057,33.736874L30.280955,33.853974 33.993225,38.274582 29.558261,42.709496 25.271895,38.896988 25.133898,38.758988C24.218506,39.274586,23.236712,39.678185,22.20032,39.963387L22.20032,40.146988 21.868224,45.897 15.597473,45.897 15.093578,40.166485 15.093578,39.959488C14.064985,39.671688,13.084595,39.265385,12.174301,38.749787L12.040102,38.881485 7.7381763,42.709496 3.3033104,38.274582 6.9999428,33.869675 7.1522102,33.721176C6.6379356,32.807072,6.2343292,31.83057,5.9464817,30.803267L5.7499523,30.803267 0,30.468565 0,24.196451 5.7278118,23.696451 5.9464817,23.696451C6.2343292,22.665051,6.6379356,21.687248,7.1522102,20.775946L7.0128822,20.640444 3.1874237,16.338337 7.6209869,11.900828 12.027203,15.600036 12.174301,15.744536C13.084595,15.231535,14.064985,14.825334,15.093578,14.537533L15.093578,14.350033z M52.888157,0L57.259197,1.6601361 56.091211,5.7941664 56.035212,5.937414C56.665401,6.3971274,57.240894,6.9413698,57.753986,7.5533617L57.878984,7.4947021 61.949226,6.0845716 63.865797,10.35405 60.071657,12.331821 59.933659,12.393021C60.053354,13.18731,60.075457,13.977598,60.003952,14.758987L60.12245,14.803286 63.999998,16.682059 62.337223,21.053194 58.253977,19.771912 58.12108,19.721113C57.656389,20.352705,57.112095,20.928097,56.496105,21.441189L56.549604,21.556988 57.962284,25.627228 53.691446,27.541302 51.712375,23.744456 51.653774,23.615557C50.862186,23.736756,50.066597,23.760056,49.285309,23.687157L49.241009,23.800455 47.366036,27.678 42.991099,26.017823 44.277584,21.928082 44.325682,21.799183C43.696789,21.334391,43.121297,20.784899,42.607106,20.171606L42.487208,20.225006 38.469066,21.753483 36.553693,17.486847 40.297138,15.390477 40.441637,15.327978C40.321941,14.53499,40.299839,13.744601,40.372736,12.963413L40.24384,12.915114 36.321998,11.158738 37.984774,6.7851217 42.113513,7.9530752 42.263212,8.009104C42.728206,7.3840535,43.269797,6.8124616,43.879186,6.3033789L43.82189,6.1652506 42.29051,2.1496897 46.562749,0.22918414 48.656518,3.977782 48.722916,4.1289099C49.511906,4.0091622,50.299695,3.9843827,51.075585,4.0534113L51.127785,3.9218233z");
                return;
            }

            try
            {
                var glyphData = UniversalResources.MediaGlyphData(Queue.MediaServerType.ToSystemMediaType());
                Glyph = string.IsNullOrEmpty(glyphData) ? null : Geometry.Parse(glyphData);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Error setting GlyphData: {0}", ex);
                Glyph = Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.Unknown));
            }
        }

        /// <summary>
        /// Picks which shared layout entry a folder uses: inbox, queue and archive layouts; any
        /// other type, such as ActiveCallsAndEmails, gets an empty key.
        /// </summary>
        private string GetProfileGridKey()
        {
            if (IsACDFolder)
                return "inbox_grid_settings";
            if (IsIVQFolder || IsUnifiedFolder || IsReportingFolder)
                return "queue_grid_settings";
            if (IsSearchFolder)
                return "archive_grid_settings";
            return "";
        }

        /// <summary>
        /// Copies the group's current state and then follows state objects that appear later for
        /// the same group id. Each new state object replaces the previous observer, so the newest
        /// one drives the counts shown.
        /// </summary>
        private void ConnectQueueGroupPropertiesAndStates( QueueGroup group)
        {
            if (group == null) 
                return;

            mQueueGroupObserver = new PropertyObserver<QueueGroup>(group)
                                      .RegisterHandler(g => g.Name, g => OnPropertyChanged(nameof(Name)));

            AddQueueGroupStateMonitor(Extension.Instance.EnterpriseAssistant.MonitorQueueGroup(group.ID));

            // Only Add actions are used; each new item is flattened out of the change args and
            // kept if its QueueGroupId matches.
            mQueueGroupStatesSubscription = Extension.Instance.EnterpriseAssistant.QueueGroupStates.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(items => items.NewItems)
                .Where(item => item.QueueGroupId == group.ID)
                .Subscribe(AddQueueGroupStateMonitor);
        }

        /// <summary>
        /// The queue version of the group connection; any failure is logged with the message only,
        /// leaving whatever observers were set up before the exception.
        /// </summary>
        private void ConnectQueuePropertiesAndStates( QueueBase queue)
        {
            if (queue == null) 
                return;
            try
            {
                mQueueObserver = new PropertyObserver<QueueBase>(queue)
                .RegisterHandler(q => q.Name, q => OnPropertyChanged(nameof(Name)));

                AddQueueStateMonitor(Extension.Instance.EnterpriseAssistant.MonitorQueue(queue.ID));

                mQueueStatesSubscription = Extension.Instance.EnterpriseAssistant.QueueStates.AsCollectionObservable()
                    .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(items => items.NewItems)
                    .Where(item => item.QueueId == queue.ID)
                    .Subscribe(AddQueueStateMonitor);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Error attempting to connect queue properties and states: {0}",
                        ex.Message);
            }
        }

        private void AddQueueStateMonitor(QueueState queueState)
        {
            // A negative waiting count means the state has no data yet, so the counts keep their
            // current values; the observer is registered either way to receive later changes.
            if(queueState.WaitingConversations > -1)
            {
                WaitingConversations = queueState.WaitingConversations;
                ServiceLevelPercentageToday = queueState.ServiceLevelPercentageToday;
                LongestWaitingConversationDuration = queueState.LongestWaitingConversationDuration;
                AgentsAvailable = queueState.AgentsAvailable;
            }

            mQueueStateObserver = new PropertyObserver<QueueState>(queueState)
                      .RegisterHandler(state => state.ServiceLevelPercentageToday, 
                                       state => ServiceLevelPercentageToday = state.ServiceLevelPercentageToday)
                      .RegisterHandler(state => state.WaitingConversations, 
                                       state => WaitingConversations = state.WaitingConversations)
                      .RegisterHandler(state => state.LongestWaitingConversationDuration,
                                       state => LongestWaitingConversationDuration = state.LongestWaitingConversationDuration)
                      .RegisterHandler(state => state.AgentsAvailable, 
                                       state => AgentsAvailable = state.AgentsAvailable);
        }

        /// <summary>
        /// A null state is ignored. Unlike the queue version, the observer here does not track
        /// LongestWaitingConversationDuration, so only the value copied at this point is shown for
        /// groups.
        /// </summary>
        private void AddQueueGroupStateMonitor(QueueGroupState groupState)
        {
            if (groupState != null)
            {
                if (groupState.WaitingConversations > -1)
                {
                    WaitingConversations = groupState.WaitingConversations;
                    ServiceLevelPercentageToday = groupState.ServiceLevelPercentageToday;
                    LongestWaitingConversationDuration = groupState.LongestWaitingConversationDuration;
                    AgentsAvailable = groupState.AgentsAvailable;
                }

                mQueueGroupStateObserver = new PropertyObserver<QueueGroupState>(groupState)
                          .RegisterHandler(g => g.ServiceLevelPercentageToday,
                                           g => ServiceLevelPercentageToday = g.ServiceLevelPercentageToday)
                          .RegisterHandler(g => g.WaitingConversations,
                                           g => WaitingConversations = g.WaitingConversations)
                          .RegisterHandler(g => g.AgentsAvailable,
                                           g => AgentsAvailable = g.AgentsAvailable);
            }
        }

        public bool ObservesQueue(QueueBase queue)
        {
            // A queue folder matches on its own ID; a group folder matches any member id; folders
            // with neither return false.
            return (Queue != null) ? Queue.ID == queue.ID :
                    (QueueGroup != null && QueueGroup.MemberIds.Any(memberId => memberId == queue.ID));
        }

        /// <summary>
        /// Only MediaViewModel arguments are forwarded, and the host receives the underlying model.
        /// </summary>
        public void DoMediaAction( object media)
        {
            if (media is MediaViewModel)
                HostViewModel.DoMediaAction((media as MediaViewModel).Model);
        }

        private void SortSubFolders()
        {
            // Sorts the default view of SubFolders by Name in the SortOrder direction;
            // DeferRefresh makes the clear and add cause one refresh.
            var subfoldersView = CollectionViewSource.GetDefaultView(SubFolders);
            using (subfoldersView.DeferRefresh())
            {
                subfoldersView.SortDescriptions.Clear();
                subfoldersView.SortDescriptions.Add(new SortDescription("Name", SortOrder ? ListSortDirection.Ascending : ListSortDirection.Descending));
            }
        }

        /// <summary>
        /// Items that are not QueueBase are skipped; the rest are added in name order, ascending
        /// when SortOrder is true.
        /// </summary>
        private void InitializeSubFolders(ICollectionView queues)
        {
            (SortOrder
                ? queues.OfType<QueueBase>().OrderBy(queue => queue.Name)
                : queues.OfType<QueueBase>().OrderByDescending(queue => queue.Name)).ToList().ForEach(AddSubFolder);
            OnPropertyChanged(nameof(IsGroupFolder));
        }

        /// <summary>
        /// Each child is a single-queue folder with this folder's name as parent name and this
        /// folder's reporting flag as IsReportingSubfolder; a queue for which the factory returns
        /// no provider gets no sub-folder.
        /// </summary>
        public void AddSubFolder(QueueBase queue)
        {
            var media = Extension.Instance.ExtensionHost.ServerMonitorFactory.Encapsulate<IMediaProvider>
                (queue, RealtimeServer, false);

            if (media != null)
                SubFolders.Add(new FolderContentViewModel(HostViewModel, queue, media, RealtimeServer, MediaSearchProvider, Name, IsReportingFolder));
        }

        /// <summary>
        /// The child is disposed after removal, which releases its media connection and observers.
        /// </summary>
        public void RemoveSubFolder(FolderContentViewModel viewModel)
        {
            SubFolders.Remove(viewModel);
            viewModel.Dispose();
        }

        /// <summary>
        /// Replace is handled as remove plus add. Adds skip queues already present, so repeated
        /// notifications create no duplicates, and Reset rebuilds every sub-folder from the
        /// sender's current items. IsGroupFolder is raised at the end because it depends on
        /// SubFolders holding items.
        /// </summary>
        private void OnQueueGroupMembersChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Replace || args.Action == NotifyCollectionChangedAction.Remove)
            {
                args.OldItems.OfType<QueueBase>().ToList().ForEach(queue =>
                                                                           {
                                                                               SubFolders.ToList()
                                                                                            .Where(viewModel => viewModel.Queue.ID == queue.ID)
                                                                                            .ForEach(RemoveSubFolder);
                                                                           });
            }

            if (args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace)
            {
                args.NewItems.OfType<QueueBase>()
                             .ToList()
                             .Where(queue => SubFolders.All(vm => vm.Queue.ID != queue.ID))
                             .ForEach(AddSubFolder);
                SortSubFolders();
            }

            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                SubFolders.ToList().ForEach(RemoveSubFolder);
                (sender as ICollectionView).Cast<QueueBase>().ForEach(AddSubFolder);
                SortSubFolders();
            }
            OnPropertyChanged(nameof(IsGroupFolder));
        }

        /// <summary>
        /// Clears Content and reloads it. Queue and group folders create each item now but add it
        /// in a nested UI-thread operation recorded in mAddingActions, so a later remove or clear
        /// can abort it. Agent folders read the provider as a plain list and add directly, and any
        /// failure there is logged.
        /// </summary>
        private void InitializeContent()
        {
            if (Content != null)
            {
                Content.Clear();
                if (!IsAgentFolder)
                {
                    ExtractContentFromMedia(MediaConnection).Select(CreateMediaItem)
                                                        .ForEach(media =>
                                                                {
                                                                    Extension.ExecuteOnUIThread = () =>
                                                                                                {
                                                                                                    // Dictionary.Add throws if the same conversation id
                                                                                                    // already has a pending add.
                                                                                                    var operation = Extension.ExecuteOnUIThreadOperation(() => AddMedia(media.Model));
                                                                                                    
                                                                                                    if (operation != null)
                                                                                                        mAddingActions.Add(media.Model.ConversationId, operation);
                                                                                                };
                                                                });
                }
                else
                {
                    try
                    {
                        (MediaConnection as System.Collections.IList).Cast<IMediaMetadata>().Select(CreateMediaItem).ForEach(Content.Add);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Critical, "Error initializing content: {0}", ex);
                    }
                }
            }

            UpdateSelectionProperties();
        }

        /// <summary>
        /// Media is a list of CollectionContainers holding either metadata or one more level of
        /// containers; the first container decides which. Example: two containers of three items
        /// each give six items, and nested containers are flattened two levels; an empty list
        /// yields an empty result.
        /// </summary>
        private static IEnumerable<IMediaMetadata> ExtractContentFromMedia(IMediaProvider mediaConnection)
        {
            var containers = mediaConnection.Media.Cast<CollectionContainer>();

            if (!containers.Any())
            {
                return new List<IMediaMetadata>();
            }

            if (!containers.First().Collection.OfType<CollectionContainer>().Any())
            {
                return containers.SelectMany(x => x.Collection.Cast<IMediaMetadata>()).ToList();
            }

            return containers.SelectMany(x => x.Collection.Cast<CollectionContainer>().SelectMany(y => y.Collection.Cast<IMediaMetadata>())).ToList();
        }

        /// <summary>
        /// Every change waits 50 ms and then, on the UI thread, re-expands grid groups and
        /// re-selects the current item in the grid. For the Inbox it also refreshes merge buttons,
        /// hooks voice conversations, raises notifications and screen pops for offered items, and
        /// reselects after removals. Status and selection values are raised last.
        /// </summary>
        private void OnContentCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Observable.Timer(TimeSpan.FromMilliseconds(50))
                .Subscribe(t =>
                {
                    Extension.ExecuteOnUIThread = () =>
                    {
                        if (ContentGridView != null)
                        {
                            if(ContentGridView.GroupedColumns.Any())
                                ContentGridView.Model.Table.ExpandAllGroups();
                            if (SelectedMedia != null)
                            {
                                ContentGridView.SelectedItem = SelectedMedia;
                                if(!ContentGridView.SelectedItems.Contains(SelectedMedia))
                                    ContentGridView.SelectedItems.Add(SelectedMedia);
                            }
                                
                        }
                        if (Name == Resources.Inbox)
                        {
                            var calls = SipConversations;
                            bool changeSelection = true;

                            foreach (var call in calls)
                            {
                                // Example: two SIP calls that are not disconnected, one native,
                                // give the merge button only to the non-native call; a single
                                // active call shows none.
                                call.ShowCallConversationMergeButton(calls.Count(x => x.Model.ConversationState != MediaMetaState.Disconnected) > 1 && !call.Model.Native);                            
                            }
                                
                            switch (e.Action)
                            {
                                case NotifyCollectionChangedAction.Add:
                                    
                                    // Voice items are hooked so changes to names, addresses,
                                    // details and state reach Conversation_PropertyChanged;
                                    // removals unhook them below.
                                    e.NewItems.OfType<MediaViewModel>()
                                                .Where(item => item.Model.MediaType == SystemMediaType.Voice)
                                                .ForEach(item => 
                                                {
                                                    ((item.Model as pFAcdRecord).Source as Conversation).PropertyChanged += Conversation_PropertyChanged;                                                
                                                });

                                    e.NewItems.OfType<MediaViewModel>()
                                                .Where(item => item.Model.MediaState == MediaMetaState.Offered)
                                                .ForEach(item =>
                                                            {
                                                                // An item the agent just accepted gets no new
                                                                // notification or screen pop.
                                                                if (LastAcceptedConversationId != item.Model.ConversationId)
                                                                {
                                                                    Extension.Instance.ExtensionHost.ShowNotificationMessage(item.Model.ConversationId, new InboxNotificationDetails(item));
                                                                    item.ShowScreenPop();
                                                                }
                                                            });
                                    break;
                                case NotifyCollectionChangedAction.Remove:

                                    e.OldItems.OfType<MediaViewModel>()
                                                .Where(item => item.Model.MediaType == SystemMediaType.Voice)
                                                .ForEach(item =>
                                                {
                                                    ((item.Model as pFAcdRecord).Source as Conversation).PropertyChanged -= Conversation_PropertyChanged;
                                                });

                                    // Notifications are removed for items that left while offered,
                                    // queued, connected or on hold; removing the declined
                                    // screen-pop item blocks the reselection below.
                                    e.OldItems.OfType<MediaViewModel>()
                                                .Where(item => item.Model.MediaState == MediaMetaState.Offered || item.Model.MediaState == MediaMetaState.InQueue || item.Model.MediaState == MediaMetaState.Connected || item.Model.MediaState == MediaMetaState.OnHold)
                                                .ForEach(item =>
                                                {
                                                    Extension.Instance.ExtensionHost.RemoveNotificationMessage(item.Model.ConversationId);
                                                    if (item.Model.ConversationId == DeclinedInboxScreenPopId)
                                                    {
                                                        changeSelection = false;
                                                    }
                                                });

                                    // When the last item leaves and both sidebar settings are on,
                                    // the sidebar region is shown again.
                                    if (Content.Count == 0 && SettingsPanelKeys.IsSideBarAlwaysShown(Extension.Instance.ExtensionHost) && SettingsPanelKeys.IsIgniteCollapsedOnEmptiedInbox(Extension.Instance.ExtensionHost))
                                    {
                                        Extension.Instance.ExtensionHost.ShowSidebarRegion();
                                    }
                                    // Jumps to the longest waiting item only while a selection
                                    // exists and list or grid handlers are active.
                                    if (SelectedMedia != null && changeSelection && mIsActive)
                                    {
                                        SelectLongestWaiting();
                                    }
                                    break;
                            }
                        }

                        UpdateItemStatusProperties();
                        UpdateSelectionProperties();
                    };
                });
        }

        /// <summary>
        /// Only AcdConversation senders are handled. Name, address and detail changes refresh the
        /// matching item and, except for the To fields, update the notification with just the
        /// changed value while the others are passed as null. Becoming Active removes the
        /// notification, may close the sidebar and selects the conversation.
        /// </summary>
        private void Conversation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var conversation = sender as AcdConversation;
            
            if (conversation == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "ToName":
                case "ToAddress":
                    {
                        var viewModel = Content.FirstOrDefault(c => c.Model.ConversationId == conversation.ConversationId);

                        if (viewModel == null)
                        {
                            break;
                        }

                        viewModel.UpdateCallConversationDetails();
                        viewModel.UpdateVoiceConferenceParticipants();
                        
                        break;
                    }
                case "FromName":

                    Extension.Instance.ExtensionHost.UpdateNotificationMessage
                        (
                            conversation.ConversationId, 
                            conversation.FromName, 
                            null, 
                            null,
                            conversation.MediaServerType
                        );

                    {
                        var viewModel = Content.FirstOrDefault(c => c.Model.ConversationId == conversation.ConversationId);

                        if (viewModel == null)
                        {
                            break;
                        }

                        viewModel.UpdateCallConversationDetails();
                        viewModel.UpdateVoiceConferenceParticipants();
                        
                        break;
                    }
                case "FromAddress":

                    Extension.Instance.ExtensionHost.UpdateNotificationMessage
                        (
                            conversation.ConversationId,
                            null,
                            conversation.FromAddress,
                            null,
                            conversation.MediaServerType
                        );

                    {
                        var viewModel = Content.FirstOrDefault(c => c.Model.ConversationId == conversation.ConversationId);

                        if (viewModel == null)
                        {
                            break;
                        }

                    
                        viewModel.UpdateCallConversationDetails();
                        viewModel.UpdateVoiceConferenceParticipants();
                        
                        break;
                    }
                case "SupplementalDetails":

                    Extension.Instance.ExtensionHost.UpdateNotificationMessage
                        (
                            conversation.ConversationId,
                            null,
                            null,
                            conversation.SupplementalDetails,
                            conversation.MediaServerType
                        );

                    {
                        var viewModel = Content.FirstOrDefault(c => c.Model.ConversationId == conversation.ConversationId);

                        if (viewModel == null)
                        {
                            break;
                        }
                        // The ScreenPopOnRinging key triggers a screen pop once per item, guarded
                        // by AlreadyLaunchedScreenPop.
                        if (conversation.SupplementalDetails.ContainsKey("ScreenPopOnRinging") && !viewModel.AlreadyLaunchedScreenPop)
                        {
                            viewModel.ShowScreenPop();
                        }

                        viewModel.UpdateCallConversationDetails();
                        viewModel.UpdateVoiceConferenceParticipants();
                        
                        break;
                    }
                case "ConversationState":

                    if (conversation.ConversationState == ConversationState.Active)
                    {
                        Extension.Instance.ExtensionHost.RemoveNotificationMessage(conversation.ConversationId);
                        if (SettingsPanelKeys.IsSideBarAlwaysShown(Extension.Instance.ExtensionHost) && SettingsPanelKeys.IsIgniteExpandedOnVoiceCallAccepted(Extension.Instance.ExtensionHost))
                        {
                            Extension.Instance.ExtensionHost.CloseSidebarRegion();
                        }
                        var selectedConversationViewModel = Content.ToList().FirstOrDefault(c => c.Model.ConversationId == conversation.ConversationId);
                        SelectMedia(selectedConversationViewModel);
                    }
                    break;
                   
            }
                
        }

        /// <summary>
        /// Search records are ignored unless the folder is selected; for queue folders outside
        /// drafts they only add the id to the visible set and grid filter. Inbox-style folders
        /// queue the add and, for voice servers, call AgentGreetingCallReceived on the application
        /// by reflection. Other items go through the drafts handling and are queued for AddMedia.
        /// </summary>
        public void OnMediaAdded( IMediaMetadata data)
        {
            var searchRecord = data as pFSearchRecord;
            if(searchRecord != null && !IsSelected)
                return;
            if (searchRecord != null && !IsSearchFolder && !IsShowingDrafts)
            {
                Extension.ExecuteOnUIThread = () =>
                {
                    mSearchResults.Add(searchRecord.ConversationId);
                    ContentView.Refresh();
                    if(ContentGridView != null && IsIVQFolder)
                    {
                        // Each matching id adds an OR'ed equality predicate on the conversation id
                        // column, so the grid shows the same results as the view filter.
                        var predicate = new FilterPredicate()
                        {
                            FilterType = Syncfusion.Linq.FilterType.Equals,
                            PredicateType = PredicateType.Or,
                            FilterValue = searchRecord.ConversationId,
                            IsCaseSensitive = false,
                            FilterBehavior = Syncfusion.Linq.FilterBehavior.StringTyped
                        };
                        ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Add(predicate);
                    }
                        
                    
                };
            }
            else if(IsACDFolder)
            {
                // Adds and lookups on mAddingActions use this lock, since media callbacks can
                // arrive off the UI thread.
                lock (mAddingActions)
                {
                    var operation = Extension.ExecuteOnUIThreadOperation(() => AddMedia(data));
                    if (operation != null)
                        mAddingActions.Add(data.ConversationId, operation);
                }
                if (data.MediaServerType.IsVoiceServer())
                {
                    System.Windows.Application.Current.GetType().GetMethod("AgentGreetingCallReceived").Invoke(System.Windows.Application.Current, null);
                }
                   
            }
            else
            {
                if (searchRecord == null && IsShowingDrafts)
                {

                    // While the drafts delay is still running the item is dropped and the delay
                    // restarts, so a burst of changes leads to one drafts search after things go
                    // quiet.
                    if (mShowDraftsTimer != null)
                    {
                        mShowDraftsTimer.Dispose();
                        mShowDraftsTimer = null;
                        mShowDraftsTimer = 
                        Observable.Timer(Settings.Default.ShowDraftsTimer)
                            .Subscribe(t =>
                            {
                                mShowDraftsTimer.Dispose();
                                mShowDraftsTimer = null;
                                if (IsSearchable)
                                {
                                    UpdateSearch("***INACTIVE_DRAFTS***");
                                }
                            });
                        
                        return;
                    }

                    // Draft data coming 1st and so we added a sleep here
                    // in order to allow server to process the draft and now the draft from original + draft data
                    Thread.Sleep(1000);

                    // The draft record replaces the incoming data; if none comes back, or the id
                    // is already pending or shown, nothing is added.
                    data = MediaSearchProvider.GetDraftSearchRecordFromOriginal( data.ConversationId);
                    
                    if((data == null) || mAddingActions.ContainsKey(data.ConversationId) || Content.FirstOrDefault(c => c.Model.ConversationId == data.ConversationId) != null)
                    {
                        return;
                    }
                }

                lock (mAddingActions)
                {
                DispatcherOperation operation;

                // Search and drafts results use a normal UI dispatch; queue items use ContextIdle
                // priority so large loads yield to rendering and input.
                if (IsSearchFolder || IsShowingDrafts)
                { 
                    operation = Extension.ExecuteOnUIThreadOperation(() => AddMedia(data));
                }
                else
                { 
                    operation = Extension.ExecuteOnPrioritySpecified(() => AddMedia(data), DispatcherPriority.ContextIdle);
                }

                if (operation != null)
                {
                    // If an add and a remove are both pending for the id, both are aborted and the
                    // new add takes their place; a pending add without a pending remove makes the
                    // Add below throw.
                    if (mAddingActions.ContainsKey(data.ConversationId) && mRemovingActions.ContainsKey(data.ConversationId))
                    {
                        mAddingActions[data.ConversationId].Abort();
                        mAddingActions.Remove(data.ConversationId);
                        mRemovingActions[data.ConversationId].Abort();
                        mRemovingActions.Remove(data.ConversationId);
 
                    }
                    mAddingActions.Add(data.ConversationId, operation);
                }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and first drops the pending entry for this id. In grid view the
        /// selected items and current item are saved and put back after the add, and items outside
        /// the saved set are deselected. A queued voice item then selects the first item, and the
        /// Inbox refreshes the dashboard's new call button.
        /// </summary>
        private void AddMedia(IMediaMetadata data)
        {
            IList<object> selectedItems = null;
            object currentItem = null;

            if (IsACDFolder)
                Logger.Log(this, Level.Debug,
                           "Adding {0} item {1} to Inbox with state {2}. From: {3} - {4}",
                           data.MediaType, data.ConversationId, data.MediaState, data.FromName, data.FromAddress);

            lock (mAddingActions)
                mAddingActions.Remove(data.ConversationId);

            if (IsGridViewActive && ContentGridView != null)
            {
                    if (ContentGridView.SelectedItems != null)
                        selectedItems = ContentGridView.SelectedItems.ToList();

                    if (ContentGridView.SelectedItem != null)
                        currentItem = ContentGridView.SelectedItem;
            }

            Content.Add(CreateMediaItem(data));

            if (IsGridViewActive && selectedItems != null)
            {
                    ContentGridView.SelectedItems.Clear();

                    Content.ForEach(
                        x =>
                        { if (selectedItems.All(y => ((MediaViewModel)y).Model.ConversationId != x.Model.ConversationId)) { x.IsSelected = false; } });

                    selectedItems.ForEach(x => ((MediaViewModel)x).IsSelected = true);
                    selectedItems.ForEach(ContentGridView.SelectedItems.Add);
                    
                    ContentGridView.SelectedItem = currentItem;
            }
            OnPropertyChanged(nameof(IsLoading));

            // A voice item in queue requests activation, so the flag below fires on this same
            // call.
            if(data.MediaType == SystemMediaType.Voice && data.MediaState == MediaMetaState.InQueue)
            {
                ActivateFirstSelectedMedia = true;
            }
            if (ActivateFirstSelectedMedia)
            {
                ActivateFirstSelectedMedia = false;
                // Content[0] is the first item in collection order, not in the sorted view.
                SelectMedia(Content[0]);
            }

            if(Name == Resources.Inbox)
            {
                IFeature multimediaFeature = Extension.Instance.ExtensionHost.GetMultimediaFeature();
                if(multimediaFeature != null)
                {
                    (multimediaFeature.DashboardViewModels[0] as MultimediaViewModel).UpdateNewCallButton();
                }
            }
        }

        /// <summary>
        /// Clears the grid's summary rows whenever an item's property changes.
        /// </summary>
        public void OnMediaPropertyChanged()
        {
            if (ContentGridView != null)
                ContentGridView.SummaryRows.Clear();
        }

        /// <summary>
        /// An inbox-style folder also forwards the removal to the selected search folder when that
        /// one is Drafts or Inbox. The removal is queued on the UI thread and stored by id,
        /// replacing any earlier pending remove. A Failed folder under My Folders recounts the
        /// agent's failed items after 2 s.
        /// </summary>
        public void OnMediaRemoved( IMediaMetadata data)
        {
            if (IsACDFolder)
                if(HostViewModel.SelectedFolder.IsSearchFolder)
                    if (HostViewModel.SelectedFolder.Name == Resources.Drafts || HostViewModel.SelectedFolder.Name == Resources.Inbox)
                        HostViewModel.SelectedFolder.OnMediaRemoved(data);

            var operation = Extension.ExecuteOnUIThreadOperation(() => RemoveMediaItem(data));

            if (operation != null)
                mRemovingActions[data.ConversationId] = operation;

            if (Name.Equals(Resources.Failed))
            {
                if(ParentFolderName.Equals(FoldersViewModel.DisplayFolderNames.MyFolders.ToString()) && AgentFailedFolderItemCount > 0)
                {
                    // The recount runs only if the agent has an email, chat or voice server entry.
                    var isAllowed = Extension.Instance.EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.Email || a.MediaServerType == NodeTypes.Chat || a.MediaServerType == NodeTypes.Voice) != null);

                    if (isAllowed)
                    {
                        Observable.Timer(new TimeSpan(0, 0, 0, 2))
                            .Subscribe(t =>
                            {
                                // Counts at most the first 50 results, so the value caps at 50.
                                var agentFailedFolders = MediaSearchProvider.GetSearchResults(string.Format("Folder:FailedRoute;FailedRouteReason:{0} OR {1};HandlingEmployeeId:{2}", FailedRouteReason.AgentMovedDeclinedOrRequested, FailedRouteReason.AssignedAgentUnavailable, Extension.Instance.EmployeeAssistant.Employee.ID), Extension.Instance.EmployeeAssistant.SiteKey, 0, 50);
                                AgentFailedFolderItemCount = agentFailedFolders.Count();
                            });
                    }


                }
            }
        }

        /// <summary>
        /// Queue folders outside drafts keep their items and clear only the id set and grid filter,
        /// which hides everything under a search filter; search folders and drafts mode remove all
        /// items.
        /// </summary>
        public void OnMediaCleared()
        {
            if (!IsSearchFolder && !IsShowingDrafts)
                Extension.ExecuteOnUIThread = () => {mSearchResults.Clear(); ContentView.Refresh();
                    if (ContentGridView != null)
                        ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Clear();
                };
            else
                ClearFolder();
        }
        
        /// <summary>
        /// Aborts every pending add and remove and removes every item on the UI thread; mIsClearing
        /// suppresses reselection while items go.
        /// </summary>
        private void ClearFolder()
        {
            Extension.ExecuteOnUIThread = () => 
            {
                mIsClearing = true;

                mAddingActions.ForEach(a => a.Value.Abort());
                mAddingActions.Clear();
                mRemovingActions.ForEach(a => a.Value.Abort());
                mRemovingActions.Clear();

                Content.ToList().Select(mvm => mvm.Model).ForEach(RemoveMediaItem);
                
                mIsClearing = false;
            };
        }

        /// <summary>
        /// The lock guards the static cache shared by all folders. The same metadata key returns
        /// the cached model; this folder is added as its observer each time, which keeps the model
        /// alive until every folder drops it.
        /// </summary>
        private MediaViewModel CreateMediaItem(IMediaMetadata item)
        {
            MediaViewModel model;
            lock (mCachedMediaViewModels)
            {
                if (!mCachedMediaViewModels.ContainsKey(item))
                    mCachedMediaViewModels[item] = new MediaViewModel(item, Extension.Instance, this);

                model = mCachedMediaViewModels[item];
            }
            model.AddObserver(this);

            UpdateItemStatusProperties();

            return model;
        }

        /// <summary>
        /// Finds the shown item by conversation id plus offer time and sender address, or by a
        /// reply that points to this id. If none is found, any pending add for the id is aborted
        /// instead. Otherwise it unobserves, removes, may pick a new selection, refreshes the grid
        /// after 100 ms and disposes the model when no folder observes it.
        /// </summary>
        private void RemoveMediaItem( IMediaMetadata media)
        {
            if (IsACDFolder)
                Logger.Log(this, Level.Debug,
                            "Removing {0} item {1} from Inbox. From: {2} - {3}",
                            media.MediaType, media.ConversationId, media.FromName, media.FromAddress);

            mRemovingActions.Remove(media.ConversationId);
            if (Content == null)
                return;
            MediaViewModel item = Content.FirstOrDefault(m=> (m.Model.ConversationId == media.ConversationId && m.Model.TimeOfferedToSystem == media.TimeOfferedToSystem && m.Model.FromAddress == media.FromAddress) || (m.Model.OriginalMessageIdReplyingTo == media.ConversationId));

            if (item == null)
            {
                if (mAddingActions.ContainsKey(media.ConversationId))
                {
                    mAddingActions[media.ConversationId].Abort();
                    mAddingActions.Remove(media.ConversationId);
                }

                return;
            }

            lock (mCachedMediaViewModels)
            {
                item.RemoveObserver(this);
                if (!Content.IsNullOrEmpty())
                {
                    try
                    {
                        //if can select next, will be selected otherwise unselect item to be removed
                        MediaViewModel newSelectedItem = item == SelectedMedia ? null : SelectedMedia;
                        Content.Remove(item);
                        // A new item is chosen only when the setting asks for it, items remain, no
                        // bulk clear is running, nothing is selected and the folder is active.
                        if (Settings.Default.SelectItemOnDequeue && Content.Any() && !mIsClearing && Selection.Count == 0 && mIsActive)
                        {
                            SelectMedia(newSelectedItem ?? Content.FirstOrDefault());
                        }

                        Observable.Timer(TimeSpan.FromSeconds(0.1))
                            .Subscribe(t =>
                            {
                                Extension.ExecuteOnUIThread = () =>
                                {
                                    if (ContentGridView != null)
                                    {
                                        // Filtering is refreshed after removals, groups
                                        // re-expanded and the grid selection reset to
                                        // SelectedMedia.
                                        ContentGridView.Model.View.RefreshFiltering();
                                        if (ContentGridView.GroupedColumns.Any())
                                            ContentGridView.Model.Table.ExpandAllGroups();
                                        if (SelectedMedia != null)
                                        {
                                            ContentGridView.SelectedItems.Clear();
                                            ContentGridView.SelectedItems.Add(SelectedMedia);
                                        }

                                    }

                                };
                            });
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Critical, "Error removing media item: {0}", ex);
                    }
                }

                // if the folder doesn't have observers...
                if (!item.HasObservers)
                {
                    // ... it's gone, dispose of it
                    item.Dispose();
                    // The cache key is the model's metadata, so it is removed along with the
                    // disposed model.
                    mCachedMediaViewModels.Remove(item.Model);
                }
                if (Name == Resources.Inbox)
                {
                    IFeature multimediaFeature = Extension.Instance.ExtensionHost.GetMultimediaFeature();
                    if (multimediaFeature != null)
                    {
                        (multimediaFeature.DashboardViewModels[0] as MultimediaViewModel).UpdateNewCallButton();
                    }
                }
            }
        }

        /// <summary>
        /// Selection changes raise selection values; New, Priority and customer response changes
        /// raise the six counts; warning changes raise ContentHasServerRequestWarnings; other
        /// properties are ignored.
        /// </summary>
        public void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(!(sender is MediaViewModel))
                return;

            if (e.PropertyName == "IsSelected")
            {
                UpdateSelectionProperties();
                return;
            }

            if(e.PropertyName == nameof(MediaViewModel.IsNew) || e.PropertyName == nameof(MediaViewModel.IsPriorityItem) || e.PropertyName == nameof(MediaViewModel.HasCustomerResponded))
            {
                UpdateItemStatusProperties();
                return;
            }

            if(e.PropertyName == "ShowServerRequestWarning")
            {
                OnPropertyChanged(nameof(ContentHasServerRequestWarnings));
            }
        }

        private void UpdateItemStatusProperties()
        {
            OnPropertyChanged(nameof(HasNewContent));
            OnPropertyChanged(nameof(NewContentCount));
            OnPropertyChanged(nameof(HasPriorityContent));
            OnPropertyChanged(nameof(PriorityContentCount));
            OnPropertyChanged(nameof(HasCustomerResponse));
            OnPropertyChanged(nameof(CustomerResponseCount));
        }

        #endregion        

        #region MediaSearchProvider Methods

        /// <summary>
        /// A search with no results ends searching and resets both the count and the more-results
        /// flag.
        /// </summary>
        public void OnSearchNoResultsFound()
        {
            IsSearching = false;
            TotalReturnedSearchResults = 0;
            HasMoreSearchResults = false;
            Logger.Log(this, Level.Info, "No Search Results Found");
        }

        /// <summary>
        /// Stores the count returned by the provider and whether more results exist, which
        /// ShowAllSearchResults uses to widen its request.
        /// </summary>
        public void OnSearchResultsFound( int returnedResultsCount, bool hasMore)
        {
            IsSearching = false;
            TotalReturnedSearchResults = returnedResultsCount;
            HasMoreSearchResults = hasMore;
            Logger.Log(this, Level.Info, "Found {0} search results", returnedResultsCount);
        }
        
        /// <summary>
        /// Sets a local text filter over the items already loaded. A null or empty term removes the
        /// view filter entirely, including an inbox's base filter. A non-empty term filters the
        /// view by ContainsFilterTerm and, in the grid, adds an OR'ed id predicate for each
        /// matching item.
        /// </summary>
        public void SetFilter(string filterTerms)
        {
            CurrentSearchTerm = filterTerms;
            
            if (ContentGridView != null && ContentGridView.VisibleColumns["Model.ConversationId"] != null)
            {
                ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Clear();
            }

            if (string.IsNullOrEmpty(filterTerms))
            {
                ContentView.Filter = null;
            }
            else
            {
                if (ContentGridView != null && ContentGridView.VisibleColumns["Model.ConversationId"] != null)
                {
                    // Added before the per-item predicates, so the column has a predicate even
                    // when no item matches the term.
                    var predicate = new FilterPredicate()
                    {
                        FilterType = Syncfusion.Linq.FilterType.Equals,
                        PredicateType = PredicateType.Or,
                        FilterValue = "",
                        IsCaseSensitive = false,
                        FilterBehavior = Syncfusion.Linq.FilterBehavior.StringTyped
                    };
                    ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Add(predicate);
                    foreach(var item in Content)
                    {
                        if(item.ContainsFilterTerm(filterTerms))
                        {
                            var filter_predicate = new FilterPredicate()
                            {
                                FilterType = Syncfusion.Linq.FilterType.Equals,
                                PredicateType = PredicateType.Or,
                                FilterValue = item.Model.ConversationId,
                                IsCaseSensitive = false,
                                FilterBehavior = Syncfusion.Linq.FilterBehavior.StringTyped
                            };
                            ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Add(filter_predicate);
                        }
                    }
                }
                    

                ContentView.Filter = item =>
                {
                    MediaViewModel media = item as MediaViewModel;
                    return media != null && media.ContainsFilterTerm(filterTerms);
                };
            }
            
            OnPropertyChanged(nameof(HasSortFilter));
        }

        /// <summary>
        /// A blank term on a non-search folder clears the filter and search ids. Otherwise the view
        /// is limited to search ids, old results are cleared, the Failed, FailedSend and Bounce
        /// folders add failed-route terms, and the search starts with the given skip and take.
        /// Example: a non-supervisor searching "abc" in Failed sends "abc;failedroutereason:NOT
        /// AssignedAgentUnavailable;failedroutereason:NOT AgentMovedDeclinedOrRequested".
        /// </summary>
        public void UpdateSearch(string searchTerm = null, int skip = 0, int take = 50)
        {
            if (MediaSearchProvider == null || IsDisposed)
                return;

            IsSearching = false;
            TotalReturnedSearchResults = 0;
            CurrentSearchTerm = searchTerm;

            if (!IsSearchFolder && string.IsNullOrWhiteSpace(searchTerm))
            {
                ContentView.Filter = null;
                if(!IsSearchFolder)
                    OnMediaCleared();
            }
            else
            {
                if (!IsSearchFolder && !IsShowingDrafts)
                    SetFilterForSearchableQueueFolder();

                IsSearching = true;
                // For queue folders this empties the id set, so no item shows until results
                // arrive; for search folders it removes the old results.
                OnMediaCleared();
                if (ContentGridView != null && IsIVQFolder && !IsShowingDrafts)
                {
                    var predicate = new FilterPredicate()
                    {
                        FilterType = Syncfusion.Linq.FilterType.Equals,
                        PredicateType = PredicateType.Or,
                        FilterValue = "",
                        IsCaseSensitive = false,
                        FilterBehavior = Syncfusion.Linq.FilterBehavior.StringTyped
                    };
                    ContentGridView.VisibleColumns["Model.ConversationId"].Filters.Add(predicate);
                }

                if (Name == Resources.Failed && ParentFolderName == Resources.Failed)
                {
                    if (!HostViewModel.EmployeeAssistant.IsSupervisor)
                    {
                        if (!string.IsNullOrWhiteSpace(CurrentSearchTerm))
                        {
                            // A separator is added only when a term already exists, so a blank
                            // term starts with the failed-route clause alone.
                            CurrentSearchTerm = CurrentSearchTerm + ";";
                        }
                        CurrentSearchTerm = CurrentSearchTerm + "failedroutereason:NOT " + FailedRouteReason.AssignedAgentUnavailable.ToString() + ";failedroutereason:NOT " + FailedRouteReason.AgentMovedDeclinedOrRequested.ToString();
                    }
                }
                else if (Name == Resources.FailedSendFolder)
                {
                    if (!string.IsNullOrWhiteSpace(CurrentSearchTerm))
                    {
                        CurrentSearchTerm = CurrentSearchTerm + ";";
                    }
                    CurrentSearchTerm = CurrentSearchTerm + "failedroutereason:" + FailedRouteReason.AssignedAgentUnavailable.ToString();
                }
                else if (Name == Resources.BounceDetectedFolder)
                {
                    if (!string.IsNullOrWhiteSpace(CurrentSearchTerm))
                    {
                        CurrentSearchTerm = CurrentSearchTerm + ";";
                    }
                    CurrentSearchTerm = CurrentSearchTerm + "failedroutereason:" + FailedRouteReason.AgentMovedDeclinedOrRequested.ToString();
                }

                // The stored CurrentSearchTerm includes the added clauses, so ShowAllSearchResults
                // repeats the same restricted search.
                MediaSearchProvider.StartSearch(CurrentSearchTerm, mUseSiteBasedSecurity, skip, take, GetAssociatedQueueIds());

            }

        }

        public IMediaMetadata CreateSearchRecord(SearchResultsItem item)
        {
            return MediaSearchProvider.CreateSearchRecord(item);
        }

        /// <summary>
        /// Reruns the current search from the start with a wider page. Example: 50 results returned
        /// gives a request for 100 starting at 0.
        /// </summary>
        public void ShowAllSearchResults()
        {
            if (MediaSearchProvider == null || IsDisposed)
                return;

            IsSearching = false;

            OnMediaCleared();

            IsSearching = true;

            MediaSearchProvider.StartSearch(CurrentSearchTerm, mUseSiteBasedSecurity, 0, TotalReturnedSearchResults + 50, GetAssociatedQueueIds());
            
        }

        private IEnumerable<Guid> GetAssociatedQueueIds()
        {
            // Group and unified folders search their member queues, an IVQ folder its own queue,
            // and others pass null.
            if(IsUnifiedFolder || ((IsGroupFolder) && !IsSearchFolder))
                return QueueGroup.MemberIds;
            if(IsIVQFolder)
                return new[] { Queue.ID };
            return null;
        }

        private void SetFilterForSearchableQueueFolder()
        {
            // Shows only items whose conversation id is in mSearchResults; the method throws for
            // folders that are not searchable or are search folders.
            if(IsSearchable && !IsSearchFolder)
                ContentView.Filter = item => mSearchResults.Contains(((MediaViewModel)item).Model.ConversationId);
            else
                throw new InvalidOperationException("The requested operation is valid only for a Searchable folder that is not a Search Folder (e.g. MCC Queue).");
        }
        
        public void ClearSearch()
        {
            // A null term removes the view filter and the grid id filter.
            SetFilter(null);

            HasMoreSearchResults = false;
        }

        #endregion

        #region Selection Methods

        public void ToggleSelectAll()
        {
            if (AllSelected)
                SelectNone();
            else
                SelectAll();
        }
        
        /// <summary>
        /// Only the active view is changed; its selection handler then sets each item's IsSelected.
        /// </summary>
        private void SelectAll()
        {
            if (ContentListView != null && IsListViewActive)
                ContentListView.SelectAll();
            if (ContentGridView != null && IsGridViewActive)
            {
                ContentGridView.SelectedItems.Clear();
                Content.ToList().ForEach(ContentGridView.SelectedItems.Add);
            }
            UpdateSelectionProperties();
        }
        
        private void SelectNone()
        {
            if (ContentListView != null && IsListViewActive)
                ContentListView.SelectedItems.Clear();
            if (ContentGridView != null && IsGridViewActive)
                ContentGridView.SelectedItems.Clear();
            UpdateSelectionProperties();
        }


        /// <summary>
        /// On the UI thread it picks the item with the earliest TimeOfferedToAgent; on ties the
        /// first in Content order stays. Example: items offered at 10:02 and 10:01 select the 10:01
        /// one, unless it is already selected.
        /// </summary>
        public void SelectLongestWaiting()
        {
                Extension.ExecuteOnUIThread = () =>
                                              {
                                                  var mediaViewModels = Content.ToList();
                                                  MediaViewModel longestWaitingMedia = null;

                                                  mediaViewModels.ForEach(media =>
                                                                          {
                                                                              if (longestWaitingMedia == null)
                                                                                  longestWaitingMedia = media;

                                                                              if (media.Model.TimeOfferedToAgent <
                                                                                  longestWaitingMedia.Model.
                                                                                                      TimeOfferedToAgent)
                                                                                  longestWaitingMedia = media;
                                                                          });

                                                  if (longestWaitingMedia != null &&
                                                      longestWaitingMedia != SelectedMedia)
                                                  {
                                                      SelectNone();
                                                      // tell the MM.ListView this is the one to be selected
                                                      SelectMedia(longestWaitingMedia);
                                                  }

                                                  // When Content is empty but a selection still
                                                  // exists, the views' selections are cleared.
                                                  if (!Content.Any() && SelectedMedia != null)
                                                      SelectNone();
                                              };
        }

        private void UpdateSelectionProperties()
        {
            // Selection and the derived values are raised together because views bind to all four.
            OnPropertyChanged(nameof(Selection));
            OnPropertyChanged(nameof(HasSelection));
            OnPropertyChanged(nameof(AllSelected));
            OnPropertyChanged(nameof(NoneSelected));
        }

        #endregion

        #region View Data Control Handlers

        #region Advanced Sort View Handlers

        /// <summary>
        /// Builds the advanced sort view for the folder in the placeholder's data context now and
        /// again each time that context changes.
        /// </summary>
        public void OnAdvancedSortViewPlaceholderLoaded( object placeholder)
        {
            if (placeholder is ContentControl)
            {
                var contentControl = (ContentControl)placeholder;
                contentControl.DataContextChanged += (o, a) =>
                {
                    var model = a.NewValue as FolderContentViewModel;
                    if (model != null)
                        model.InitializeAdvancedSortView(contentControl);
                };

                var viewModel = contentControl.DataContext as FolderContentViewModel;
                if (viewModel != null)
                    viewModel.InitializeAdvancedSortView(contentControl);
            }
        }

        private void InitializeAdvancedSortView( ContentControl contentControl)
        {
            contentControl.Content =
                new AdvancedSortView {DataContext = SortAndGroupViewModel};
            // The new view is bound to SortAndGroupViewModel, which restores its earlier options.
            SortAndGroupViewModel.RestorePreviousState();
        }
        
        #endregion

        #region Expand/Collapse Handlers

        public void OnExpandAllContentHeaders()
        {
            // Raised only when a group header has subscribed.
            if (ExpandAll != null)
                ExpandAll(this, new EventArgs());
        }

        public void OnCollapseAllContentHeaders()
        {
            if (CollapseAll != null)
                CollapseAll(this, new EventArgs());
        }

        public void OnToggleAllContentHeaders()
        {
            if (ToggleAll != null)
                ToggleAll(this, new EventArgs());
        }

        #endregion

        #region View Toggle Handlers

        /// <summary>
        /// Stores the dual view in the static field shared by all folders and attaches handlers
        /// only for the folder in use, selected or in drafts mode.
        /// </summary>
        public void OnDualViewLoaded( object dualview)
        {
            mDualModeDataView = dualview as DualModeDataView;
            if (mDualModeDataView != null && (IsSelected || IsShowingDrafts))
                AttachDualViewEventHandlers();
        }
        
        /// <summary>
        /// Index 0 is the list and 1 the grid. Both flags are false while the new view's selection
        /// is synced from IsSelected, so the views' selection handlers ignore the events this
        /// causes. Switching from list to grid also rebuilds the grid control in its placeholder.
        /// </summary>
        private void OnActiveViewIndexChanged( int viewIndex)
        {
            //used for disabling the grid properties Icons when in card view
            OnPropertyChanged(nameof(ShowSearchControl));

            bool lastViewIsListView = IsListViewActive;
            bool lastViewIsGridView = IsGridViewActive;
            IsListViewActive = false;
            IsGridViewActive = false;

            if (viewIndex == 0)
            {
                if (!lastViewIsListView && ContentListView != null)
                {
                    Content.ToList().ForEach(item =>
                                             {
                                                 if (item.IsSelected)
                                                 {
                                                     if (!ContentListView.SelectedItems.Contains(item))
                                                         ContentListView.SelectedItems.Add(item);
                                                 }
                                                 else
                                                     ContentListView.SelectedItems.Remove(item);
                                             });
                }
            }
            else
            {
                if (mContentControl != null && lastViewIsListView)
                {
                    InitializeDataGridView(mContentControl);
                    mSwitchedFromListToGrid = true;
                }

                if (!lastViewIsGridView && ContentGridView != null)
                {
                    ContentGridView.SelectedItems.Clear();
                    Selection.ForEach(ContentGridView.SelectedItems.Add);
                }
            }

            IsListViewActive = viewIndex == 0;
            IsGridViewActive = viewIndex == 1;
        }

        /// <summary>
        /// Runs on the UI thread and is idempotent through mIsObservingDualViewEvents; the
        /// immediate call with the current index syncs the active view at once.
        /// </summary>
        private void AttachDualViewEventHandlers()
        {
            Extension.ExecuteOnUIThread = () =>
                                          {
                                              if (mIsObservingDualViewEvents)
                                                  return;

                                              if (mDualModeDataView != null)
                                              {
                                                  mIsObservingDualViewEvents = true;

                                                  mDualModeDataView.ActiveViewIndexChanged += OnActiveViewIndexChanged;
                                                  OnActiveViewIndexChanged(mDualModeDataView.IsView1Visible ? 0 : 1);
                                              }
                                          };
        }

        /// <summary>
        /// Runs on the calling thread; the flag is cleared first so a later attach can subscribe
        /// again.
        /// </summary>
        private void DetachDualViewEventHandlers()
        {
            if (!mIsObservingDualViewEvents)
                return;

            mIsObservingDualViewEvents = false;
            
            if (mDualModeDataView != null)
                mDualModeDataView.ActiveViewIndexChanged -= OnActiveViewIndexChanged;
        }

        #endregion

        #region ListView Handlers
        
        /// <summary>
        /// Removing before adding keeps one subscription per placeholder even when this is called
        /// repeatedly.
        /// </summary>
        public void OnListPlaceholderContextChanged( object placeholder)
        {
            if (placeholder is ContentControl)
            {
                var contentControl = (ContentControl)placeholder;

                contentControl.DataContextChanged -= ListPlaceholderDataContextChanged;
                contentControl.DataContextChanged += ListPlaceholderDataContextChanged;

                FolderContentViewModel viewModel = contentControl.DataContext as FolderContentViewModel;

                if (viewModel != null)
                    viewModel.InitializeDataListView(contentControl);
            }
        }

        private void ListPlaceholderDataContextChanged( object sender, DependencyPropertyChangedEventArgs e)
        {
            var contentModel = e.NewValue as FolderContentViewModel;
            if (contentModel != null)
                contentModel.InitializeDataListView(sender as ContentControl);
        }

        /// <summary>
        /// The list control is bound to this folder.
        /// </summary>
        private void InitializeDataListView( ContentControl contentControl)
        {
            contentControl.Content =
                new MediaListViewControl {DataContext = this};
        }

        /// <summary>
        /// Keeps the list, detaches its handlers when it unloads and, if the list is the active
        /// view, copies the current selection into it before attaching handlers.
        /// </summary>
        public void OnContentListViewLoaded( object list)
        {
            ContentListView = list as ListView;
            if (ContentListView == null)
                return;

            ContentListView.Unloaded += (o, a) =>
                                        {
                                            DetachContentListViewEventHandlers();
                                            ContentListView = null;
                                        };

            if (IsListViewActive)
                Selection.ForEach(item => ContentListView.SelectedItems.Add(item));

            AttachContentListViewEventHandlers();

            UpdateSelectionProperties();
        }

        /// <summary>
        /// Copies the list's added and removed items into IsSelected and refocuses the list after
        /// 200 ms.
        /// </summary>
        private void OnContentListViewSelectionChanged( object sender, SelectionChangedEventArgs e)
        {
            // unless the List is the active view, ignore its selection changed events
            if (!IsListViewActive)
                return;

            e.AddedItems.OfType<MediaViewModel>().ForEach(item => item.IsSelected = true);
            e.RemovedItems.OfType<MediaViewModel>().ForEach(item => item.IsSelected = false);

            Observable.Timer(TimeSpan.FromSeconds(0.2))
                .Subscribe(t =>
                {
                    Extension.ExecuteOnUIThread = () =>
                    {
                        if (ContentListView != null)
                            ContentListView.Focus();
                    };
                });
            
        }

        /// <summary>
        /// Attaching also marks the folder active, so SelectedMedia changes are accepted again.
        /// </summary>
        private void AttachContentListViewEventHandlers()
        {
            if (ContentListView != null && !mContentListViewHandlersAttached)
            {
                Logger.Log(Level.Info, "Attaching List View Handlers: {0}", this);

                ContentListView.SelectionChanged += OnContentListViewSelectionChanged;

                mContentListViewHandlersAttached = true;
                mIsActive = true;
            }
        }

        /// <summary>
        /// Detaching marks the folder inactive; grid handlers use the same flag, so unloading
        /// either view turns it off.
        /// </summary>
        private void DetachContentListViewEventHandlers()
        {
            if (ContentListView != null)
            {
                Logger.Log(Level.Info, "Detaching List View Handlers: {0}", this);

                ContentListView.SelectionChanged -= OnContentListViewSelectionChanged;

                mContentListViewHandlersAttached = false;
                mIsActive = false;
            }
        }
        
        #endregion

        #region GridView Handlers
        /// <summary>
        /// The placeholder is remembered so OnActiveViewIndexChanged can rebuild the grid inside it
        /// later.
        /// </summary>
        public void OnGridPlaceholderContextChanged( object placeholder)
        {
            if (placeholder is ContentControl)
            {
                var contentControl = (ContentControl)placeholder;

                mContentControl = contentControl;

                contentControl.DataContextChanged -= GridPlaceholderDataContextChanged;
                contentControl.DataContextChanged += GridPlaceholderDataContextChanged;

                FolderContentViewModel viewModel = contentControl.DataContext as FolderContentViewModel;

                if (viewModel != null)
                    viewModel.InitializeDataGridView(contentControl);
            }
        }

        private void GridPlaceholderDataContextChanged( object sender, DependencyPropertyChangedEventArgs e)
        {
            var contentModel = e.NewValue as FolderContentViewModel;
            if (contentModel != null)
                contentModel.InitializeDataGridView(sender as ContentControl);
        }

        /// <summary>
        /// Each call creates a new grid control bound to this folder.
        /// </summary>
        private void InitializeDataGridView( ContentControl contentControl)
        {
            contentControl.Content = new MediaGridViewControl {DataContext = this};
        }

        /// <summary>
        /// Waits 0.5 s for the grid to finish loading, then synchronously on the UI thread restores
        /// the saved layout, expands groups, syncs selection and attaches handlers. It stops early
        /// if the grid has no model or table. Searchable queue folders rerun a non-blank search and
        /// inbox-style folders reapply their text filter.
        /// </summary>
        public void OnContentGridViewLoaded( object grid)
        {
            TimeSpan timeToFinishLoading = TimeSpan.FromSeconds(0.5);
            if(mSwitchedFromListToGrid)
            {
                mSwitchedFromListToGrid = false;
            }

            Observable.Timer(timeToFinishLoading)
                .Subscribe(t =>
                {Extension.ExecuteOnUIThreadSynchronous = () =>
            {
                try 
                {
                    ContentGridView = grid as GridDataControl;
                        if (ContentGridView == null || ContentGridView.Model == null || ContentGridView.Model.Table == null)
                        {
                            return;
                        }
                        ContentGridView.Unloaded += (o, a) =>
                        {
                            // Saving happens before detaching, so the layout is stored while the
                            // grid is still intact.
                            SaveGridViewProfileSettings();
                            DetachContentGridViewEventHandlers();
                            ContentGridView = null;
                        };

                        RestoreGridViewProfileSettings();

                        ContentGridView.AutoFocusCurrentItem = false;
                        ContentGridView.IsGroupsExpanded = true;
                        ContentGridView.PersistGroupsExpandState = true;
                        ContentGridView.ExpandGroupsWhenGrouped = true;
                        
                        ContentGridView.Model.Table.ExpandAllGroups();
                        ShowExpandGroupHeaders = ContentGridView.Model.Table.HasGroups;

                        UpdateColumnSelectorBinding();

                        if (IsGridViewActive)
                            Selection.ForEach(ContentGridView.SelectedItems.Add);

                        AttachContentGridViewEventHandlers();

                        UpdateSelectionProperties();

                        if(IsSearchable && !IsShowingDrafts)
                        {
                            if(IsIVQFolder || IsUnifiedFolder || IsReportingFolder)
                            {
                                if(!string.IsNullOrWhiteSpace(CurrentSearchTerm))
                                    UpdateSearch(CurrentSearchTerm);
                            }
                        }
                        else if(IsACDFolder && !string.IsNullOrWhiteSpace(CurrentSearchTerm))
                            SetFilter(CurrentSearchTerm);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Critical, "An error occurred on OnContentGridViewLoaded: " + ex);
                    }
                };
            });
        }

        /// <summary>
        /// Marks the shared layout entry as "reset", rebuilds columns from the column manager,
        /// clears grouping and sorting, and saves. When the grid has a model, the save writes the
        /// new default layout over the marker.
        /// </summary>
        public void ResetGridControl()
        {
            if (ContentGridView != null)
            {
                if (ViewDataGridSettings != null)
                {
                    ViewDataGridSettings[GetProfileGridKey()] = "reset";
                }
                ColumnManager.PrepareColumns(ContentType, ContentGridView, Name);
                UpdateColumnStyles();
                UpdateColumnSelectorBinding();
                ContentGridView.GroupedColumns.Clear();
                ContentGridView.SortColumns.Clear();
                ShowExpandGroupHeaders = false;
                SaveGridViewProfileSettings();
            }
        }

        public void ClearGridFilters()
        {
            if (ContentGridView == null)
                return;
            
            // Changes are wrapped in BeginInit and EndInit so the grid refreshes once.
            ContentGridView.BeginInit();
            ContentGridView.VisibleColumns.Where(c => c.Filters.Any()).ForEach(column => { column.Filters.Clear(); });
            ContentGridView.EndInit();

            // Recomputed afterwards; it stays true only if some filter value is a non-empty
            // string.
            ShowClearGridFilters = ContentGridView.VisibleColumns.Where(c => c.Filters.Any()).Any(c => c.Filters.Any(f => !string.IsNullOrEmpty((string)f.FilterValue)));
        }

        public void ExpandGroupHeaders()
        {
            if (ContentGridView != null && ContentGridView.Model != null && ContentGridView.Model.Table != null)
                ContentGridView.Model.Table.ExpandAllGroups();
        }
        
        public void OnColumnSelectorLoaded( object list)
        {
            ListBox selectorList = list as ListBox;
            if (selectorList != null)
            {
                mColumnSelectorList = selectorList;
                UpdateColumnSelectorBinding();
            }
        }

        /// <summary>
        /// Loads the inbox, queue and archive layouts from the profile once per sign-in, decoding
        /// each from Base64 into the static dictionary. With the default argument the loaded layout
        /// is applied to the current grid.
        /// </summary>
        private void InitializeViewDataGridSettings(bool restoreToGrid = true)
        {
            if (ViewDataGridSettings == null && Extension.Instance != null && !mContentGridViewSettingsInitialized)
            {
                ViewDataGridSettings = new Dictionary<string, string>();
                var keys = new List<string> { "inbox_grid_settings", "queue_grid_settings", "archive_grid_settings" };

                keys.ForEach(key =>
                {
                    var setting = "";
                    Extension.Instance.ExtensionHost.LoadProfileData(key, out setting);
                    ViewDataGridSettings[key] = setting.FromBase64();
                });
                mContentGridViewSettingsInitialized = true;
            }
            if(restoreToGrid)
                RestoreGridViewProfileSettings();
        }

        /// <summary>
        /// Stores the grid's serialized model under this folder's key, skipped when the key is
        /// empty, and saves the Failed folder's extra columns.
        /// </summary>
        public void SaveGridViewProfileSettings()
        {
            if (ViewDataGridSettings == null)
                ViewDataGridSettings = new Dictionary<string, string>();

            if (ContentGridView != null && ContentGridView.Model != null)
            {
                var key = GetProfileGridKey();
                if (!string.IsNullOrEmpty(key))
                    ViewDataGridSettings[key] = ContentGridView.Model.SerializeAsString();

                SaveAdditionalColumns();
                
            }
        }
        
        /// <summary>
        /// Applies a stored layout unless it is missing, empty or "reset". Grouped and sorted
        /// columns are read back and re-added through RestoreAdditionalColumns, which recreates
        /// their converters. Columns are then reconciled with a freshly prepared grid; any failure
        /// or missing layout falls back to ResetGridControl.
        /// </summary>
        public void RestoreGridViewProfileSettings()
        {
            if (ContentGridView == null)
                return;

            bool invalidCaches = true;
            string key = GetProfileGridKey();
            if (ViewDataGridSettings != null && ViewDataGridSettings.ContainsKey(key) && !string.IsNullOrEmpty(ViewDataGridSettings[key]) && ViewDataGridSettings[key] != "reset")
            {
                try
                {
                    ContentGridView.Model.DeserializeFromString(ViewDataGridSettings[key]);
                    List<string> GroupedColumns = new List<string>();
                    List<IValueConverter> ConverterColumns = new List<IValueConverter>();
                    List<ListSortDirection> SortColumns = new List<ListSortDirection>();
                    List<string> SortColumnsNames = new List<string>();

                    ContentGridView.GroupedColumns.ForEach(e => GroupedColumns.Add(e.ColumnName));
                    ContentGridView.GroupedColumns.ForEach(e => ConverterColumns.Add(e.Converter));
                    ContentGridView.SortColumns.ForEach(e => SortColumns.Add(e.SortDirection));
                    ContentGridView.SortColumns.ForEach(e => SortColumnsNames.Add(e.ColumnName));


                    ContentGridView.GroupedColumns.Clear();
                    ContentGridView.SortColumns.Clear();

                    // Example: an IVQ layout saved with no sorting gets an ascending sort on
                    // Model.PositionInQueue.
                    if (IsIVQFolder && SortColumnsNames.Count == 0)
                    {
                        SortColumns.Add(ListSortDirection.Ascending);
                        SortColumnsNames.Add("Model.PositionInQueue");
                    }

                    RestoreAdditionalColumns(SortColumnsNames, SortColumns, GroupedColumns);
                    invalidCaches = false;

                    var tempGridDataControl = new GridDataControl();
                    ColumnManager.PrepareColumns(ContentType, tempGridDataControl, Name);

                    List<GridDataVisibleColumn> columnsToRemove = new List<GridDataVisibleColumn>();

                    ContentGridView.VisibleColumns.ForEach(column => 
                    {
                        // A column is kept only if the current definition has one with the same
                        // mapping name and header text, so renamed or dropped columns leave and
                        // new ones are added.
                        if (tempGridDataControl.VisibleColumns.Any(x => x.MappingName == column.MappingName && x.HeaderText == column.HeaderText) == false)
                            columnsToRemove.Add(column);
                    });

                    columnsToRemove.ForEach(item => ContentGridView.VisibleColumns.Remove(item));

                    tempGridDataControl.VisibleColumns.ForEach(column =>
                    {
                        if (ContentGridView.VisibleColumns.Any(x => x.MappingName == column.MappingName && x.HeaderText == column.HeaderText) == false)
                            ContentGridView.VisibleColumns.Add(column);
                    });

                    if (Name.Equals(Resources.Failed))
                    {
                        CheckColumnVisibilityForFailedFolder();
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Critical, "Error restoring grid view profile: {0}", ex);
                    invalidCaches = true;
                }
            }

            if (invalidCaches)
            {
                ResetGridControl();
            }
            else
            {
                UpdateColumnStyles();
                UpdateColumnSelectorBinding();
            }
        }

        /// <summary>
        /// Only the Failed folder stores extras: the failed-route column's visibility as "True" or
        /// "False", and its grouping as "ColumnName|Asc" or "ColumnName|Desc", or an empty string
        /// when not grouped.
        /// </summary>
        private void SaveAdditionalColumns()
        {
            if(Name.Equals(Resources.Failed))
            {
                var failedRouteColumn = ContentGridView.VisibleColumns.FirstOrDefault(x => x.HeaderText == Resources.FailedRouteReason);
                if(failedRouteColumn != null && failedRouteColumn.IsHidden == true)
                {
                    isFailedRouteColumnVisible = "False";
                    Extension.Instance.ExtensionHost.StoreProfileData("isFailedRouteColumnVisible", isFailedRouteColumnVisible);
                }
                else
                {
                    isFailedRouteColumnVisible = "True";
                    Extension.Instance.ExtensionHost.StoreProfileData("isFailedRouteColumnVisible", isFailedRouteColumnVisible);
                }
                var failedRouteReasonGroupColumn = ContentGridView.GroupedColumns.FirstOrDefault(e => e.ColumnName.Contains("FailedRouteReason"));
                if (failedRouteReasonGroupColumn != null)
                {
                    var failedRouteReasonSortColumn = ContentGridView.SortColumns.FirstOrDefault(e => e.ColumnName.Contains("FailedRouteReason"));
                    Extension.Instance.ExtensionHost.StoreProfileData("FailedRouteReasonPropColumnGroupProp", failedRouteReasonGroupColumn.ColumnName + "|" + (failedRouteReasonSortColumn.SortDirection == ListSortDirection.Ascending ? "Asc" : "Desc"));
                }
                else
                {
                    Extension.Instance.ExtensionHost.StoreProfileData("FailedRouteReasonPropColumnGroupProp", "");
                }
            }
        }

        /// <summary>
        /// Re-adds sort columns, then grouped columns each paired with the sort direction at the
        /// same index. Failed-route columns are skipped and, for the Failed folder only, restored
        /// from the stored "ColumnName|Asc" value. Grouped media type and status columns get their
        /// converters again.
        /// </summary>
        private void RestoreAdditionalColumns(List<string> SortColumnsNames,List<ListSortDirection> SortColumns, List<string> GroupedColumns)
        {
            //Restore Sort Columns
            for (int i = 0; i < SortColumnsNames.Count; i++)
            {
                if(!SortColumnsNames[i].Contains("FailedRouteReason"))
                    ContentGridView.SortColumns.Add(new GridDataSortColumn() { ColumnName = SortColumnsNames[i], SortDirection = SortColumns[i] });
            }
            //Restore Grouped Columns
            for (int i = 0; i < GroupedColumns.Count; i++)
            {
                if(!GroupedColumns[i].Contains("FailedRouteReason"))
                {
                    if (GroupedColumns[i] == "Model.MediaTypeComparable")
                    {
                        ContentGridView.GroupedColumns.Add(new GridDataGroupColumn() { ColumnName = GroupedColumns[i], Converter = new MediaViewModelMediaTypeConverter() });
                    }
                    else if (GroupedColumns[i] == "StatusProvider")
                    {
                        ContentGridView.GroupedColumns.Add(new GridDataGroupColumn() { ColumnName = GroupedColumns[i], Converter = new MediaViewModelConversationStateConverter() });
                    }
                    else
                    {
                        ContentGridView.GroupedColumns.Add(new GridDataGroupColumn() { ColumnName = GroupedColumns[i] });
                    }
                    ContentGridView.SortColumns.Add(new GridDataSortColumn() { ColumnName = GroupedColumns[i], SortDirection = SortColumns[i] });
                }

            }

            string FailedRouteReasonPropColumnGroupProp = "";
            Extension.Instance.ExtensionHost.LoadProfileData("FailedRouteReasonPropColumnGroupProp", out FailedRouteReasonPropColumnGroupProp);
            if (!CollectionUtil.IsNullOrEmpty(FailedRouteReasonPropColumnGroupProp) && Name.Equals(Resources.Failed))
            {
                ContentGridView.GroupedColumns.Add(new GridDataGroupColumn() { ColumnName = FailedRouteReasonPropColumnGroupProp.Split('|')[0] });
                // Example: a stored "X|Desc" groups by X and sorts it descending; any text other
                // than "Asc" after the bar gives descending.
                ContentGridView.SortColumns.Add(new GridDataSortColumn() { ColumnName = FailedRouteReasonPropColumnGroupProp.Split('|')[0], SortDirection = (FailedRouteReasonPropColumnGroupProp.Split('|')[1].Equals("Asc") ? ListSortDirection.Ascending : ListSortDirection.Descending) });
            }

        }

        /// <summary>
        /// Uses the cached string if set, otherwise the stored profile value; an empty value means
        /// visible. Convert.ToBoolean accepts the "True" and "False" written by
        /// SaveAdditionalColumns.
        /// </summary>
        private void CheckColumnVisibilityForFailedFolder()
        {
            bool isVisible = true;
            if (CollectionUtil.IsNullOrEmpty(isFailedRouteColumnVisible))
            {
                Extension.Instance.ExtensionHost.LoadProfileData("isFailedRouteColumnVisible", out isFailedRouteColumnVisible);
                isVisible = CollectionUtil.IsNullOrEmpty(isFailedRouteColumnVisible) ? true : Convert.ToBoolean(isFailedRouteColumnVisible);
            }
            else
            {
                isVisible = Convert.ToBoolean(isFailedRouteColumnVisible);
            }

            var failedRouteColumn = ContentGridView.VisibleColumns.FirstOrDefault(x => x.HeaderText == Resources.FailedRouteReason);
            if (failedRouteColumn != null)
            {
                failedRouteColumn.IsHidden = !isVisible;
            }
        }

        /// <summary>
        /// Looks up column styles in the grid's resources: Outbox uses its own media type style,
        /// and every TimeSpan and DateTime column gets the duration or date style.
        /// </summary>
        private void UpdateColumnStyles()
        {
            if (ContentGridView == null)
                return;
            
            var mediaTypeStyle = ContentGridView.FindResource("MediaTypeColumnStyle") as GridDataColumnStyle;

            if(Name.Equals(Resources.Outbox))
            {
                mediaTypeStyle = ContentGridView.FindResource("OutboxMediaTypeColumnStyle") as GridDataColumnStyle;
            }

            var mediaTypeColumn = ContentGridView.VisibleColumns.FirstOrDefault(c => c.HeaderText == Resources.MediaType);
            if (mediaTypeColumn != null)
                mediaTypeColumn.ColumnStyle = mediaTypeStyle;

            var mediaStateStyle = ContentGridView.FindResource("StatusColumnStyle") as GridDataColumnStyle;
            var mediaStateColumn = ContentGridView.VisibleColumns.FirstOrDefault(c => c.HeaderText == Resources.MediaState);
            if (mediaStateColumn != null)
                mediaStateColumn.ColumnStyle = mediaStateStyle;

            var durationStyle = ContentGridView.FindResource("DurationTypeColumnStyle") as GridDataColumnStyle;

            ContentGridView.VisibleColumns
                            .Where(c => c.ColumnType == typeof(TimeSpan))
                            .ForEach(c => { c.ColumnStyle = durationStyle; });

            var dateStyle = ContentGridView.FindResource("DateTypeColumnStyle") as GridDataColumnStyle;

            ContentGridView.VisibleColumns
                            .Where(c => c.ColumnType == typeof(DateTime))
                            .ForEach(c => { c.ColumnStyle = dateStyle; });
        }

        private void UpdateColumnSelectorBinding()
        {
            if (mColumnSelectorList != null && ContentGridView != null)
            {
                // Binds the static column chooser to the current grid's VisibleColumns so it lists
                // that grid's columns.
                mColumnSelectorList.SetBinding(ItemsControl.ItemsSourceProperty,
                                            new Binding("VisibleColumns")
                                            {
                                                Source = ContentGridView
                                            });
            }
        }

        /// <summary>
        /// Updates ShowExpandGroupHeaders. When the media type or status column is grouped, it sets
        /// that column's converter and 100 ms later removes and re-adds the column so grouping uses
        /// it. The handler is detached around that step so the re-add does not trigger it again.
        /// </summary>
        private void OnGroupedColumnsChanged( object sender,
                                              GridDataGroupedColumnsChangedEventArgs args)
        {
            if (ContentGridView != null)
            {
                ShowExpandGroupHeaders = ContentGridView.Model.Table.HasGroups;
                // Refreshes Category Groupings
                if (args.Action == NotifyCollectionChangedAction.Add)
                {
                    if (args.AddedItems[0].ColumnName == "Model.MediaTypeComparable" || args.AddedItems[0].ColumnName == "StatusProvider")
                    {
                        if ( args.AddedItems[0].ColumnName == "Model.MediaTypeComparable")
                        {
                            args.AddedItems[0].Converter = new MediaViewModelMediaTypeConverter();
                        }
                        else if (args.AddedItems[0].ColumnName == "StatusProvider")
                        {
                            args.AddedItems[0].Converter = new MediaViewModelConversationStateConverter();
                        }
                        Observable.Timer(TimeSpan.FromSeconds(0.1))
                                  .Subscribe(t =>
                                  {
                                      Extension.ExecuteOnUIThread = () =>
                                      {
                                          ContentGridView.Model.Table.GroupedColumnsChanged -=
                                              OnGroupedColumnsChanged;
                                          ContentGridView.GroupedColumns.Remove(args.AddedItems[0]);
                                          ContentGridView.GroupedColumns.Add(args.AddedItems[0]);
                                          ContentGridView.Model.Table.GroupedColumnsChanged +=
                                              OnGroupedColumnsChanged;
                                      };
                                  });
                    }
                }
            }
        }

        #endregion
        
        /// <summary>
        /// First clears IsSelected on selected items whose conversation id is no longer in the
        /// grid's selection, then applies the event's added and removed items; events are ignored
        /// unless the grid is active.
        /// </summary>
        private void OnContentGridViewRecordsSelectionChanged( object sender, GridDataRecordsSelectionChangedEventArgs e)
        {
            // unless the Grid is the active view, ignore its selection changed events
            if (!IsGridViewActive)
                return;

            foreach (MediaViewModel item in Selection)
            {
                if (((ObservableCollection<object>)ContentGridView.SelectedItems).FirstOrDefault(x => ((MediaViewModel)x).Model.ConversationId == item.Model.ConversationId) == null)
                {
                    item.IsSelected = false;
                }
            }

            e.AddedItems.OfType<MediaViewModel>().ForEach(item => item.IsSelected = true);
            e.RemovedItems.OfType<MediaViewModel>().ForEach(item => item.IsSelected = false);
        }

        /// <summary>
        /// Attaching marks the folder active, as the list version does.
        /// </summary>
        private void AttachContentGridViewEventHandlers()
        {
            if (ContentGridView != null)
            {
                Logger.Log(Level.Debug, "Attaching Grid View Handlers: {0}", this);

                ContentGridView.Model.Table.GroupedColumnsChanged += OnGroupedColumnsChanged;
                ContentGridView.RecordsSelectionChanged += OnContentGridViewRecordsSelectionChanged;
                mIsActive = true;
               
            }
        }
        
        private void DetachContentGridViewEventHandlers()
        {
            if (ContentGridView != null)
            {
                Logger.Log(Level.Debug, "Detaching Grid View Handlers: {0}", this);

                ContentGridView.Model.Table.GroupedColumnsChanged -= OnGroupedColumnsChanged;
                ContentGridView.RecordsSelectionChanged -= OnContentGridViewRecordsSelectionChanged;
                mIsActive = false;
            }
        }
        #endregion

        /// <summary>
        /// On the UI thread it forces mIsActive on while setting SelectedMedia, so the setter
        /// accepts the change, then makes the model the only selected item and restores the
        /// previous flag. The grid also gets the model as its only selection. A disposed model
        /// leads to SelectLongestWaiting instead, and with no list or grid loaded nothing changes.
        /// </summary>
        public void SelectMedia(MediaViewModel model)
        {
            Extension.ExecuteOnUIThread = () =>
            {
                if (!model.IsDisposed)
                {
                    if (ContentGridView != null)
                    {
                        var listState = mIsActive;
                        mIsActive = true;
                        SelectedMedia = model;
                        Content.ForEach(m => m.IsSelected = false);
                        model.IsSelected = true;
                        mIsActive = listState;
                        ContentGridView.SelectedItems.Clear();
                        ContentGridView.SelectedItems.Add(model);
                    }
                    else if(ContentListView != null)
                    {
                        var listState = mIsActive;
                        mIsActive = true;
                        SelectedMedia = model;
                        Content.ForEach(m => m.IsSelected = false);
                        model.IsSelected = true;
                        mIsActive = listState;
                       
                    }
                }
                else
                {
                    SelectLongestWaiting();
                }
            };
        }

        /// <summary>
        /// Recomputes whether any grid column has a non-empty filter value when the filter pane
        /// opens or closes.
        /// </summary>
        public void OnFilterPaneShownOrHidden(object sender, RoutedEventArgs e)
        {
            if(ContentGridView != null)
            {
                ShowClearGridFilters = ContentGridView.VisibleColumns.Where(c => c.Filters.Any()).Any(c => c.Filters.Any(f => !string.IsNullOrEmpty((string)f.FilterValue)));
            }
        }

        /// <summary>
        /// Perform our housekeeping when being disposed of.
        /// </summary>
        protected override void OnDispose()
        {
            // Set first, so UpdateSearch and ShowAllSearchResults return early from now on.
            IsDisposed = true;

            if (mDualModeDataView != null)
                mDualModeDataView.ActiveViewIndexChanged -= OnActiveViewIndexChanged;
            
            mQueueGroupObserver = null;
            mQueueGroupStatesSubscription?.Dispose();
            mQueueGroupStatesSubscription = null;
            mQueueStatesSubscription?.Dispose();
            mQueueStatesSubscription = null;
            mQueueGroupStateObserver = null;
            mQueueObserver = null;
            mQueueStateObserver = null;
            PropertyChanged -= HostViewModel.OnFolderContentViewModelPropertyChanged;
            Content.CollectionChanged -= OnContentCollectionChanged;

            if (SubQueuesView != null)
                SubQueuesView.CollectionChanged -= OnQueueGroupMembersChanged;

            if (MediaSearchProvider != null)
            {
                MediaSearchProvider.RemoveObserver(this);
                MediaSearchProvider = null;
            }

            if (MediaConnection != null)
            {
                MediaConnection.RemoveObserver(this);
                // The monitor is released through the factory before the connection itself is
                // disposed.
                Extension.Instance.ExtensionHost.ServerMonitorFactory.ReleaseMonitor(MediaConnection);
                ((IDisposable)MediaConnection).Dispose();
                MediaConnection = null;
            }

            // Pending adds and removes are aborted before the items are removed, with mIsClearing
            // on so no new selection is picked.
            mAddingActions.ForEach(a => a.Value.Abort());
            mAddingActions.Clear();
            mRemovingActions.ForEach(a => a.Value.Abort());
            mRemovingActions.Clear();
            mIsClearing = true;
            Content.ToList().ForEach(item => RemoveMediaItem(item.Model));
            mIsClearing = false;
            
            // Group sub-folders are disposed and cleared on the UI thread, each running this same
            // cleanup.
            if(IsGroupFolder)
            {
                Extension.ExecuteOnUIThread = () => 
                { 
                                              SubFolders.ForEach(f => f.Dispose());
                                              SubFolders.Clear();
                                          };
            }
        }
        #region IServerConnectionObserver Implementation

        /// <summary>
        /// Connection status callbacks are received but cause no change in this folder.
        /// </summary>
        void IServerConnectionObserver.OnConnecting(IServerConnection server)
        { 
        }

        void IServerConnectionObserver.OnConnectionFailed(IServerConnection server, string returnCode)
        {
        }

        void IServerConnectionObserver.OnConnectionFaulted(IServerConnection server, string errorMessage)
        { 
        }

        void IServerConnectionObserver.OnConnected(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnDisconnecting(IServerConnection server)
        {
        }

        void IServerConnectionObserver.OnDisconnected(IServerConnection server)
        {
        }

        #endregion
        #region IEnterpriseStatusObserver Implementation
        /// <summary>
        /// Clearing the flag forces the layouts to reload for the signed-in user and applies them
        /// to the current grid; card view settings are restored on the UI thread.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
            mContentGridViewSettingsInitialized = false;
            InitializeViewDataGridSettings();

            Extension.ExecuteOnUIThread = () => SortAndGroupViewModel.RestoreCardViewProfileSettings();
        }

        /// <summary>
        /// Saves the current grid synchronously, then stores every shared layout in Base64, writing
        /// "reset" as an empty string, and clears the dictionary. Card view settings are saved
        /// last.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
            Extension.ExecuteOnUIThreadSynchronous = SaveGridViewProfileSettings;
            
            if (!CollectionUtil.IsNullOrEmpty(ViewDataGridSettings))
            {

                ViewDataGridSettings.ForEach(setting =>
                {
                    var key = setting.Key;
                    var value = ViewDataGridSettings[key];
                    if (value == "reset")
                        value = "";
                    Extension.Instance.ExtensionHost.StoreProfileData(key, value.ToBase64());
                });
                ViewDataGridSettings.Clear();
            }

            SortAndGroupViewModel.SaveCardViewProfileSettings();

        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
            // Dropping the dictionary makes the next sign-in load the layouts again.
            ViewDataGridSettings = null;
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterprise)
        {
        }

        #endregion

        /// <summary>
        /// Selects the folder's behaviour: IVQ is a single queue, ACD an inbox-style folder, Search
        /// an archive search, and Unified and Reporting are passed to the group constructor;
        /// ActiveCallsAndEmails has no layout key in GetProfileGridKey.
        /// </summary>
        public enum FolderContentType
        {
            IVQ = 0,
            Unified = 1,
            ACD = 2,
            Search = 3,
            Reporting = 4,
            ActiveCallsAndEmails = 5,
        }
    }
}
