/*
 * Builds and maintains a WPF folder tree for multimedia work items in six collections. MyFolders
 * holds the agent's Inbox, Drafts, My History and Failed folders. ArchiveFolders and FailedFolders
 * hold search folders. UnifiedFolders, NonUnifiedQueueFolders and IndividualQueues hold queue
 * folders, the last for queues outside every unified group. As an enterprise status observer it
 * waits for an employee load, then stores the assistant, builds folders with firstLoad true, wires
 * queue-group change handlers, starts a background poll of the agent's failed-item count and hooks
 * main-window events; on unload it undoes these and clears every folder. Selection is kept single
 * across all six collections, and each queue collection's sort direction is saved to profile data
 * before sign-out and restored at sign-in.
 */
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Properties;
using MultimediaExtension.Views;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Ignite.Extensibility.Extensions;

namespace MultimediaExtension.ViewModels
{
    using Resources = MultimediaExtension.Properties.Resources;
	/// <summary>
	/// Registers itself as an enterprise status observer in the constructor and unregisters in
	/// OnDispose, so the IEnterpriseStatusObserver members below drive the whole folder lifecycle.
	/// </summary>
	public class FoldersViewModel : ViewModelBase, IEnterpriseStatusObserver
	{
		#region Fields
		#region Private Fields

		/// <summary>
		/// Backing fields for the six folder collections; each is created lazily by its property
		/// getter, so reading the property never yields null.
		/// </summary>
		private ObservableCollection<FolderContentViewModel> mMyFolders;
		private ObservableCollection<FolderContentViewModel> mUnifiedFolders;
		private ObservableCollection<FolderContentViewModel> mArchiveFolders;
		private ObservableCollection<FolderContentViewModel> mFailedFolders;
		private ObservableCollection<FolderContentViewModel> mNonUnifiedQueueFolder;
		private ObservableCollection<FolderContentViewModel> mIndividualQueues;
		/// <summary>
		/// Current folder selection across all collections; written only through SelectedFolder,
		/// which ignores null.
		/// </summary>
		private FolderContentViewModel mSelectedFolder;
		/// <summary>
		/// Folder whose drafts view is active; reset to null when SelectedFolder moves to a
		/// different folder.
		/// </summary>
		private FolderContentViewModel mSelectedFolderShowingDrafts;
		/// <summary>
		/// Filtered view over EmployeeAssistant.Queues that shows only queues belonging to no
		/// unified group; built once on first load and refreshed when unified groups or their
		/// members change.
		/// </summary>
		private ICollectionView mOrphanedQueueView;
		/// <summary>
		/// Gates creation of agent and queue folders in InitializeFolders; set from the employee's
		/// reduced-mode flag on load.
		/// </summary>
		private bool mShowMCCFolders;

		/// <summary>
		/// Per-collection sort directions; SortTreeList writes them after each sort, and they
		/// round-trip through profile data at sign-out and sign-in.
		/// </summary>
		bool mIsUnifiedAscending;
		bool mIsNonUnifiedAscending;
		bool mIsIndividualAscending;
		/// <summary>
		/// Bound enable flag, set true by the constructor.
		/// </summary>
		bool mIsEnabled;

		/// <summary>
		/// Sort commands created on first access and then reused.
		/// </summary>
		ICommand mSortAsc;
		ICommand mSortDesc;

		/// <summary>
		/// Keys passed as the command parameter and compared in SortTreeList; any string other than
		/// the first two selects the individual-queue branch.
		/// </summary>
		private const string UNIFIED = "unified";
		private const string NONUNIFIED = "nonunified";
		private const string INDIVIDUAL = "individual";
		/// <summary>
		/// Static, so it is shared by every instance; while true, both selection setters drop
		/// incoming values, which keeps reordering in a collection view from changing the
		/// selection.
		/// </summary>
		private static bool isSortingTreeList;

		/// <summary>
		/// Inclusion lists read from settings on each InitializeFolders call; null means every
		/// group or queue is included, otherwise IDs are matched by their string form.
		/// </summary>
		private List<string> mUnifiedQueueInclusionList;

		private List<string> mReportingQueueInclusionList;

		private List<string> mIndividualQueueInclusionList;

		/// <summary>
		/// Agent Failed folder whose item count the background poller updates; null until
		/// CreateAgentFolders reaches it and again after employee unload, and the poller skips
		/// counting while it is null.
		/// </summary>
		private FolderContentViewModel mAgentFailedFolderContentViewModel;

		/// <summary>
		/// Cancels the current polling loop; replaced on each first-load initialization.
		/// </summary>
		private CancellationTokenSource mPollingCancellation;

		#endregion Private Fields
		#endregion Fields

		/// <summary>
		/// ToString of these values is passed as the last string argument when each
		/// FolderContentViewModel is built, so renaming a member changes that string.
		/// </summary>
		public enum DisplayFolderNames
		{
			MyFolders,
			Drafts,
			MyHistory,
			History,
			Failed,
			Processed
		}
		#region Public Properties

		public IExtensionHost ExtensionHost { get; private set; }

		public IRealtimeServer RealtimeServer { get; private set; }

		public MultimediaViewModel HostViewModel { get; private set; }

		public bool DisableSearchOnSelection { get; set; }

		#region Overrides of ViewModelBase
		/// <summary>
		/// Fixed name returned for the base class.
		/// </summary>
		public override string ViewModelName { get { return "FoldersViewModel"; } }
		#endregion

		public ObservableCollection<FolderContentViewModel> UnifiedFolders { get { return mUnifiedFolders ?? (mUnifiedFolders = new ObservableCollection<FolderContentViewModel>()); } }
		 
		public ObservableCollection<FolderContentViewModel> MyFolders { get { return mMyFolders ?? (mMyFolders = new ObservableCollection<FolderContentViewModel>()); } }

		public ObservableCollection<FolderContentViewModel> ArchiveFolders { get { return mArchiveFolders ?? (mArchiveFolders = new ObservableCollection<FolderContentViewModel>()); } }

		public ObservableCollection<FolderContentViewModel> FailedFolders { get { return mFailedFolders ?? (mFailedFolders = new ObservableCollection<FolderContentViewModel>()); } }

		public ObservableCollection<FolderContentViewModel> NonUnifiedQueueFolders { get { return mNonUnifiedQueueFolder ?? (mNonUnifiedQueueFolder = new ObservableCollection<FolderContentViewModel>()); } }

		public ObservableCollection<FolderContentViewModel> IndividualQueues { get { return mIndividualQueues ?? (mIndividualQueues = new ObservableCollection<FolderContentViewModel>()); } }

		/// <summary>
		/// The setter ignores null and ignores every value while a sort is running. When the folder
		/// was already IsSelected before this call, and is searchable, it reruns its search with
		/// Resources.InactiveDrafts and the arguments 0 and 50.
		/// </summary>
		public FolderContentViewModel SelectedFolderShowingDrafts
		{
			get { return mSelectedFolderShowingDrafts; }
			set
			{
				var oldSelection = this.SelectedFolderShowingDrafts;
				if (value != null && !isSortingTreeList)
				{
					SetPropertyValue(value, ref mSelectedFolderShowingDrafts);
					// The profile is saved only when the selection really moves to another folder,
					// so re-setting the same folder does not save it.
					if (oldSelection != null && oldSelection != mSelectedFolderShowingDrafts)
					{
						// Save the grid view profile of the old selection
						oldSelection.SaveGridViewProfileSettings();
					}

					// Read before forcing IsSelected to true; a folder selected for the first time
					// by this call does not search here.
					bool wasSelected = mSelectedFolderShowingDrafts.IsSelected;

					mSelectedFolderShowingDrafts.IsSelected = true;
					if (wasSelected)
					{
						if (mSelectedFolderShowingDrafts.IsSearchable)
							mSelectedFolderShowingDrafts.UpdateSearch(Resources.InactiveDrafts,0,50);
					}
				}
			}
		}

		/// <summary>
		/// Like the drafts setter, this drops null and drops values during sorting. It saves the
		/// old folder's grid profile, drops any drafts selection on a different folder, marks the
		/// new folder selected and clears selection flags in every other collection. A search runs
		/// only when the folder actually changed, is a search folder and neither
		/// DisableSearchOnSelection nor IsClearing is set.
		/// </summary>
		public FolderContentViewModel SelectedFolder
		{
			get { return mSelectedFolder; }
			set
			{
				var oldSelection = this.SelectedFolder;
				if (value != null && !isSortingTreeList)
				{
					Logger.Log(this, Level.Trace, "Selected folder changed to {0}", value.Name);

					SetPropertyValue(value, ref mSelectedFolder);

					if (oldSelection != null && oldSelection != mSelectedFolder)
					{
						// Save the grid view profile of the old selection
						oldSelection.SaveGridViewProfileSettings();
					}

					// Selecting any folder other than the drafts folder ends its drafts state
					// after saving its grid profile.
					if (mSelectedFolderShowingDrafts != null && mSelectedFolderShowingDrafts != mSelectedFolder)
					{
						mSelectedFolderShowingDrafts.SaveGridViewProfileSettings();
						mSelectedFolderShowingDrafts = null;
					}

					value.IsSelected = true;

					// Only the collections that do not contain the new folder are cleared; flags
					// inside its own collection are left as they are.
					ClearFolderSelections(value);
					// IsClearing is true during a full ClearFolders, so the fallback selection
					// RemoveFolderContentItem makes while clearing does not start a search.
					if (oldSelection != mSelectedFolder && mSelectedFolder.IsSearchFolder && !this.DisableSearchOnSelection && !this.IsClearing) 
						mSelectedFolder.UpdateSearch();
				}
			}
		}

		/// <summary>
		/// Finds the first collection, in the order My, Archive, Unified, NonUnified, Individual,
		/// Failed, that holds vm at any depth, and clears selection flags recursively in the other
		/// five. If vm is in none of them, nothing is cleared.
		/// </summary>
		private void ClearFolderSelections(FolderContentViewModel vm)
		{
			// Go through all the folders and clear any selection
			if (FoundInFolders(MyFolders, vm))
			{
				ClearFolderSelection(UnifiedFolders);
				ClearFolderSelection(ArchiveFolders);
				ClearFolderSelection(FailedFolders);
				ClearFolderSelection(NonUnifiedQueueFolders);
				ClearFolderSelection(IndividualQueues);
			}
			else if (FoundInFolders(ArchiveFolders, vm))
			{
				ClearFolderSelection(UnifiedFolders);
				ClearFolderSelection(MyFolders);
				ClearFolderSelection(NonUnifiedQueueFolders);
				ClearFolderSelection(IndividualQueues);
				ClearFolderSelection(FailedFolders);
			}
			else if (FoundInFolders(UnifiedFolders, vm))
			{
				ClearFolderSelection(MyFolders);
				ClearFolderSelection(ArchiveFolders);
				ClearFolderSelection(FailedFolders);
				ClearFolderSelection(NonUnifiedQueueFolders);
				ClearFolderSelection(IndividualQueues);
			}
			else if (FoundInFolders(NonUnifiedQueueFolders, vm))
			{
				ClearFolderSelection(UnifiedFolders);
				ClearFolderSelection(ArchiveFolders);
				ClearFolderSelection(FailedFolders);
				ClearFolderSelection(MyFolders);
				ClearFolderSelection(IndividualQueues);
			}
			else if (FoundInFolders(IndividualQueues, vm))
			{
				ClearFolderSelection(UnifiedFolders);
				ClearFolderSelection(ArchiveFolders);
				ClearFolderSelection(FailedFolders);
				ClearFolderSelection(MyFolders);
				ClearFolderSelection(NonUnifiedQueueFolders);
			}
			else if (FoundInFolders(FailedFolders, vm))
			{
				ClearFolderSelection(UnifiedFolders);
				ClearFolderSelection(ArchiveFolders);
				ClearFolderSelection(IndividualQueues);
				ClearFolderSelection(MyFolders);
				ClearFolderSelection(NonUnifiedQueueFolders);
			}
		}

		/// <summary>
		/// Set on employee load before folders are built, and null after unload; every folder
		/// builder and the poller read it.
		/// </summary>
		public IEmployeeAssistant EmployeeAssistant { get; private set; }

		/// <summary>
		/// False when the employee runs in reduced mode; only agent and queue folders depend on it,
		/// and archive and failed folders are built regardless.
		/// </summary>
		public bool ShowMCCFolders
		{
			get { return mShowMCCFolders; }
			set { SetPropertyValue(value, ref mShowMCCFolders); }
		}

		public bool IsUnifiedAscending
		{
			get { return mIsUnifiedAscending; }
			set { SetPropertyValue(value, ref mIsUnifiedAscending); }
		}

		public bool IsNonUnifiedAscending
		{
			get { return mIsNonUnifiedAscending; }
			set { SetPropertyValue(value, ref mIsNonUnifiedAscending); }
		}

		public bool IsIndividualAscending
		{
			get { return mIsIndividualAscending; }
			set { SetPropertyValue(value, ref mIsIndividualAscending); }
		}

		/// <summary>
		/// Set only by a full ClearFolders and reset after it, even when clearing throws.
		/// </summary>
		public bool IsClearing { get; set; }

		public bool IsEnabled
		{
			get { return mIsEnabled; }
			set { SetPropertyValue(value, ref mIsEnabled); }
		}

		/// <summary>
		/// The command parameter must be one of the three sort keys; SortTreeList sorts that
		/// collection by Name and stores the direction.
		/// </summary>
		public ICommand SortAsc
		{
			get
			{
				return mSortAsc ??
					   (mSortAsc = new DelegateCommand<string>(param =>
					   {
						   SortTreeList(param, ListSortDirection.Ascending);
					   }));
			}
		}

		public ICommand SortDesc
		{
			get
			{
				return mSortDesc ??
					   (mSortDesc = new DelegateCommand<string>(param =>
					   {
						   SortTreeList(param, ListSortDirection.Descending);
					   }));
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Throws on a null host; hostVM is stored without a check, although DoMediaAction and the
		/// key handler dereference it. The realtime server is obtained once here and shared by
		/// every folder built later.
		/// </summary>
		public FoldersViewModel(IExtensionHost extensionHost, MultimediaViewModel hostVM)
			: base(false)
		{
			if (extensionHost == null)
				throw new ArgumentNullException("extensionHost");

			this.ExtensionHost = extensionHost;
			this.RealtimeServer = this.ExtensionHost.ServerFactory.Encapsulate<IRealtimeServer>(null);

			// Registering here is what makes the sign-in, load and unload callbacks reach this
			// instance; OnDispose removes it again.
			this.ExtensionHost.AddObserver(this);

			this.HostViewModel = hostVM;
			this.IsEnabled = true;
		}
		#endregion

		#region Public Methods
		#region Overrides of ViewModelBase
		/// <summary>
		/// Returns null for the base class's auto-update property list.
		/// </summary>
		public override List<string> GetAutoUpdatePropertyNames() { return null; }
		#endregion

		/// <summary>
		/// With firstLoad true it builds every folder group, wires change handlers and starts
		/// polling. With false it rebuilds only the three queue groups and adds no handlers, so a
		/// later call after ClearFolders(true) does not duplicate subscriptions. Inclusion lists
		/// are re-read first, because the queue folder builders filter against them.
		/// </summary>
		public void InitializeFolders(bool firstLoad)
		{
			mUnifiedQueueInclusionList = SettingsPanelKeys.UnifiedQueuesSelected(Extension.Instance.ExtensionHost);
			mReportingQueueInclusionList = SettingsPanelKeys.ReportingQueuesSelected(Extension.Instance.ExtensionHost);
			mIndividualQueueInclusionList = SettingsPanelKeys.IndividualQueuesSelected(Extension.Instance.ExtensionHost);

			// Agent folders are built only on first load, while the three queue groups are rebuilt
			// on each call when ShowMCCFolders is true.
			if (ShowMCCFolders)
			{
				if (firstLoad)
					CreateAgentFolders();

				// Order matters: CreateNonUnifiedQueueFolder looks at existing unified and
				// individual folders, so unified folders must exist first; on a fresh load
				// IndividualQueues is still empty at that point.
				this.CreateUnifiedQueueFolders(firstLoad);
				this.CreateNonUnifiedQueueFolders(firstLoad);
				this.CreateIndividualQueues(firstLoad);
			}

			if (firstLoad)
			{
				CreateArchiveFolders();
				CreateFailedFolders();
				// Start polling for agent failed folder item counts
				if (mPollingCancellation != null) mPollingCancellation.Cancel();
				mPollingCancellation = new CancellationTokenSource();
				// The new source is assigned before the task starts because the poller captures
				// the field on entry.
				Task.Factory.StartNew(PollAgentFailedFolderItems);
			}
		}

		#region Folder Creation
		#region Private

		/// <summary>
		/// Builds the four MyFolders entries: Inbox over a realtime monitor of the ACD
		/// conversations, plus Drafts, My History and Failed, each a search folder with narrower
		/// subfolders. Every search provider here is limited to the employee's scope. Any exception
		/// is logged and swallowed, so folders added before the failure stay in MyFolders.
		/// </summary>
		private void CreateAgentFolders()
		{
			//	Create the myFolders
			try
			{
				var inboxMediaProvider = this.ExtensionHost.ServerMonitorFactory.Encapsulate<IMediaProvider>(EmployeeAssistant.AcdConversations, RealtimeServer, false);
				// A null monitor goes to the else branch, whose exception is caught below, so no
				// agent folders are created at all.
				if (inboxMediaProvider != null)
				{
					// Inbox
					var inboxVM = new FolderContentViewModel(
							this,
							Resources.Inbox,
							inboxMediaProvider,
							null,
							RealtimeServer, DisplayFolderNames.MyFolders.ToString());
					MyFolders.Add(inboxVM);

					// Drafts
					var allActiveDraftsProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(new[] {
							FolderNames.OutboxEmail.ToString(),
							FolderNames.OutboxWeb.ToString(),
							FolderNames.OutboxSocial.ToString(),
							FolderNames.OutboxSms.ToString() });
					allActiveDraftsProvider.EmployeeScopeOnly = true;
					var draftsVM = new FolderContentViewModel(
							this,
							Resources.Drafts,
							allActiveDraftsProvider,
							RealtimeServer, DisplayFolderNames.MyFolders.ToString());

					// Drafts/Active
					var activeDraftsProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(new[] {
							FolderNames.OutboxWeb.ToString(),
							FolderNames.OutboxSocial.ToString() });
					activeDraftsProvider.EmployeeScopeOnly = true;
					draftsVM.SubFolders.Add(
						new FolderContentViewModel(
							this,
							Resources.Inbox,
							activeDraftsProvider,
							RealtimeServer, DisplayFolderNames.Drafts.ToString()));

					// Drafts/New Emails
					var newEmailsProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.OutboxEmail.ToString());
					newEmailsProvider.EmployeeScopeOnly = true;
					draftsVM.SubFolders.Add(new FolderContentViewModel(
						this,
						Resources.NewEmails,
						newEmailsProvider,
						RealtimeServer, DisplayFolderNames.Drafts.ToString()));

					// Drafts/Forward
					var forwardProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.OutboxSms.ToString());
					forwardProvider.EmployeeScopeOnly = true;
					draftsVM.SubFolders.Add(new FolderContentViewModel(
						this,
						Resources.Forward,
						forwardProvider,
						RealtimeServer,
						DisplayFolderNames.Drafts.ToString()));

					MyFolders.Add(draftsVM);

					// My History
					var processedMediaProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(new[] {
							FolderNames.Handled.ToString(),
							FolderNames.NoReply.ToString(),
							FolderNames.Junk.ToString(),
							FolderNames.Sent.ToString()
							});
					processedMediaProvider.EmployeeScopeOnly = true;
					var myHistoryVM = new FolderContentViewModel(
							this,
							Resources.MyHistory,
							processedMediaProvider,
							RealtimeServer, DisplayFolderNames.MyFolders.ToString());

					// My History/Handled
					var handledProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Handled.ToString());
					handledProvider.EmployeeScopeOnly = true;
					myHistoryVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Handled, handledProvider, RealtimeServer, DisplayFolderNames.MyHistory.ToString()));

					// My History/Sent
					var sentProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Sent.ToString());
					sentProvider.EmployeeScopeOnly = true;
					myHistoryVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Sent, sentProvider, RealtimeServer, DisplayFolderNames.MyHistory.ToString()));

					// My History/NoReply
					var noReplyProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.NoReply.ToString());
					noReplyProvider.EmployeeScopeOnly = true;
					myHistoryVM.SubFolders.Add(new FolderContentViewModel(this, Resources.NoReply, noReplyProvider, RealtimeServer, DisplayFolderNames.MyHistory.ToString()));

					// My History/Junk
					var junkProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Junk.ToString());
					junkProvider.EmployeeScopeOnly = true;
					myHistoryVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Junk, junkProvider, RealtimeServer, DisplayFolderNames.MyHistory.ToString()));

					MyFolders.Add(myHistoryVM);

					// Failed Folder
					var agentFailedFolderProvider = ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Failed.ToString());

					agentFailedFolderProvider.EmployeeScopeOnly = true;

					// Kept in a field because PollAgentFailedFolderItems updates this folder's
					// item count. If this method fails before this line, the field stays null and
					// the poller skips counting.
					mAgentFailedFolderContentViewModel = new FolderContentViewModel(this, Resources.Failed, agentFailedFolderProvider, RealtimeServer, DisplayFolderNames.MyFolders.ToString());

					// Each Failed subfolder gets its own provider instance rather than sharing the
					// parent's.
					agentFailedFolderProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Failed.ToString());
					agentFailedFolderProvider.EmployeeScopeOnly = true;
					mAgentFailedFolderContentViewModel.SubFolders.Add(new FolderContentViewModel(this, Resources.FailedSendFolder, agentFailedFolderProvider, RealtimeServer, DisplayFolderNames.Failed.ToString()));

					agentFailedFolderProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Failed.ToString());
					agentFailedFolderProvider.EmployeeScopeOnly = true;
					mAgentFailedFolderContentViewModel.SubFolders.Add(new FolderContentViewModel(this, Resources.BounceDetectedFolder, agentFailedFolderProvider, RealtimeServer, DisplayFolderNames.Failed.ToString()));

					MyFolders.Add(mAgentFailedFolderContentViewModel);

					// Marks Inbox as the initially selected folder once the whole agent tree is
					// built.
					inboxVM.IsSelected = true;
				}
				else
				{
					throw new Exception("Could not make inbox realtime monitor.  Inbox is not available.");
				}
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Unable to create agent inbox folders: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Supervisors also get an In Progress folder searching the Inbox and Hold folders.
		/// Everyone gets History, which searches five processed folders and has one subfolder for
		/// each. Folder names are passed as written, including mixed case. Exceptions are logged
		/// and swallowed.
		/// </summary>
		private void CreateArchiveFolders()
		{
			//	Create the archive folders
			try
			{
				//Visible to supervisors only
				if (EmployeeAssistant.IsSupervisor)
				{
					// Processed
					var inboxMediaProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(new[] {
							"Inbox",
							"Hold" });

					ArchiveFolders.Add(
						new FolderContentViewModel(
							this,
							Resources.InProgress,
							inboxMediaProvider,
							RealtimeServer, DisplayFolderNames.Processed.ToString()));
				}

				// History
				var processedMediaProviderList = new List<string>
						{
							"handled",
							"noreply",
							"junk",
							"Sent",
							"outbox"
						};

				// The History parent searches the combined list, while each subfolder below
				// searches a single folder.
				var processedMediaProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(processedMediaProviderList.ToArray());
				var processedVM = new FolderContentViewModel(
						this,
						Resources.History,
						processedMediaProvider,
						RealtimeServer, DisplayFolderNames.Processed.ToString());

				// History Handled
				var handledProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("handled");
				processedVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Handled, handledProvider, RealtimeServer, DisplayFolderNames.History.ToString()));

				// History Sent
				var sentProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("Sent");
				processedVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Sent, sentProvider, RealtimeServer, DisplayFolderNames.History.ToString()));

				// History NoReply
				var noReplyProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("noreply");
				processedVM.SubFolders.Add(new FolderContentViewModel(this, Resources.NoReply, noReplyProvider, RealtimeServer, DisplayFolderNames.History.ToString()));

				// History Junk
				var junkProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("junk");
				processedVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Junk, junkProvider, RealtimeServer, DisplayFolderNames.History.ToString()));

				// History Outbox
				var outboxProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("Outbox");
				processedVM.SubFolders.Add(new FolderContentViewModel(this, Resources.Outbox, outboxProvider, RealtimeServer, DisplayFolderNames.History.ToString()));

				ArchiveFolders.Add(processedVM);

			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Unable to create archive folders: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Creates one top-level Failed folder searching FailedRoute; supervisors also get two
		/// subfolders, and both search FolderNames.Failed. Exceptions are logged and swallowed.
		/// </summary>
		private void CreateFailedFolders()
		{
			//	Create the failed folders
			try
			{
                var failedFolderProvider = ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("FailedRoute");
				FolderContentViewModel failedFolderVm = new FolderContentViewModel(this, Resources.Failed, failedFolderProvider, RealtimeServer, DisplayFolderNames.Failed.ToString());

				//Visible to supervisors only
				if (EmployeeAssistant.IsSupervisor)
				{
					var failedSendFolderProvider = ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Failed.ToString());
					failedFolderVm.SubFolders.Add(new FolderContentViewModel(this, Resources.FailedSendFolder, failedSendFolderProvider, RealtimeServer, DisplayFolderNames.Failed.ToString()));

					var docketFolderProvider = ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>(FolderNames.Failed.ToString());
					failedFolderVm.SubFolders.Add(new FolderContentViewModel(this, Resources.BounceDetectedFolder, docketFolderProvider, RealtimeServer, DisplayFolderNames.Failed.ToString()));
				}
				FailedFolders.Add(failedFolderVm);
			}
			catch (Exception ex)
			{
				Logger.Log(this, Level.Error, "Unable to create Failed folders: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Without queue groups it logs a connectivity error and returns before wiring handlers, so
		/// a later first load must repeat this. On first load it wires three listeners:
		/// child-property changes that resync subfolders, collection changes that drop folders of
		/// removed or replaced groups, and an observable that also drops folders on Remove. Both of
		/// the last two react to the same Remove event. It then builds a folder for every included
		/// group that yields a monitor.
		/// </summary>
		private void CreateUnifiedQueueFolders(bool firstLoad)
		{
			try
			{
				if (EmployeeAssistant.UnifiedQueueGroups == null)
				{
					Extension.LogError("No unified queues were loaded on startup, this indicates a connectivity issue with the enterprise server.");
					return;
				}

				if (firstLoad)
				{
					this.EmployeeAssistant.UnifiedQueueGroups.ChildPropertyChanged += UnifiedQueueGroups_ChildPropertyChanged;

					this.EmployeeAssistant.UnifiedQueueGroups.CollectionChanged += (o, e) =>
					{
						Extension.ExecuteOnUIThreadSynchronous = () =>
						{
							Logger.Log(this, Level.Trace, "Got unified queue groups config changes");

							if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
							{
								// Lazy over e.OldItems; the IDs are evaluated while filtering the
								// folder snapshot.
								IEnumerable<System.Guid> removeQueueIds = e.OldItems.OfType<QueueGroup>().Select((q) => q.ID);
								// On Replace only the old groups' folders are removed; this
								// handler creates no folders for e.NewItems.
								var folders =
									UnifiedFolders
										.ToList()
										.Where((folder) => folder.QueueGroup != null && removeQueueIds.Contains(folder.QueueGroup.ID));

								// Removal works on a copied list, so it never enumerates
								// UnifiedFolders while that collection changes.
								folders.ToList().ForEach(RemoveFolderContentItem);
							}
							ExtensionHost.UpdateQueueSelectSettings();
						};
					};

					EmployeeAssistant.UnifiedQueueGroups.AsCollectionObservable()
							.Where(args => args.Action == NotifyCollectionChangedAction.Remove)
							.SelectMany(args => args.OldItems)
							.SelectMany(queueGroup =>
								UnifiedFolders
									.ToList()
									.Where(folder => folder.QueueGroup != null && folder.QueueGroup.ID == queueGroup.ID))
							.Subscribe(RemoveFolderContentItem);
				}

				// Groups that are excluded or have no monitor map to null and are skipped;
				// AddUnified re-sorts after each addition.
				this.EmployeeAssistant.UnifiedQueueGroups.ToSafeList()
					.Select(CreateUnifiedQueueFolder)
					.Where(folder => folder != null)
					.ForEach(AddUnified);
			}
			catch (Exception error)
			{
				Logger.Log(this, Level.Error, "Unable to create unified queue folders: {0}", error.Message);
			}
		}
		/// <summary>
		/// Resyncs a unified folder's subfolders with its group's MemberIds on any child property
		/// change. Example: MemberIds {A,B} and subfolders {A,C} where C is a known queue: C is
		/// removed, and B is added if Queues contains it. A subfolder whose ID is not a known queue
		/// is kept. Nothing happens to folders if no top-level folder has the group's ID, but queue
		/// settings are still updated.
		/// </summary>
		private void UnifiedQueueGroups_ChildPropertyChanged(object arg1, ChildPropertyChangedEventArgs<QueueGroup> arg2)
		{
			Logger.Log(this, Level.Trace, "Got unified queue groups child property changes");

			Extension.ExecuteOnUIThreadSynchronous = () =>
			{
				var matchingUnifiedQueue =
					this.UnifiedFolders.FirstOrDefault(q => q.Id == arg2.ChildElement.ID);

				if (matchingUnifiedQueue != null)
				{
					matchingUnifiedQueue.SubFolders
						.Where(s => !arg2.ChildElement.MemberIds.Contains(s.Id))
						.ToList()
					.ForEach(q =>
					{ // Check if it is one of the dynamic folders that get removed when this group is updated
						if (this.EmployeeAssistant.Queues.Query(a => a.FirstOrDefault(i => i.ID == q.Id)) != null)
							matchingUnifiedQueue.RemoveSubFolder(q);
					});


					arg2.ChildElement.MemberIds
						.Where(i => matchingUnifiedQueue.SubFolders.FirstOrDefault(s => s.Id == i) == null)
						.ForEach(q =>
						{
							var queue = this.EmployeeAssistant.Queues.Query(a => a.FirstOrDefault(i => i.ID == q));

							if (queue != null)
								matchingUnifiedQueue.AddSubFolder(queue);
						});
				}
				ExtensionHost.UpdateQueueSelectSettings();
			};
		}

		/// <summary>
		/// Same structure as the unified case, but NonUnifiedQueueGroups is not null-checked; a
		/// failure there is caught and logged as a reporting-queue error.
		/// </summary>
		private void CreateNonUnifiedQueueFolders(bool firstLoad)
		{
			try
			{
				if (firstLoad)
				{
					this.EmployeeAssistant.NonUnifiedQueueGroups.ChildPropertyChanged += NonUnifiedQueueGroups_ChildPropertyChanged;

					this.EmployeeAssistant.NonUnifiedQueueGroups.CollectionChanged += (o, e) =>
					{
						Extension.ExecuteOnUIThreadSynchronous = () =>
						{
							Logger.Log(this, Level.Trace, "Got non-unified queue groups config changes");

							if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
							{
								IEnumerable<System.Guid> removeQueueIds = e.OldItems.OfType<QueueGroup>().Select((q) => q.ID);
								var folders =
									NonUnifiedQueueFolders
										.ToList()
										.Where((folder) => folder.QueueGroup != null && removeQueueIds.Contains(folder.QueueGroup.ID));

								folders.ToList().ForEach(RemoveFolderContentItem);
							}
							ExtensionHost.UpdateQueueSelectSettings();
						};					
					};

					EmployeeAssistant.NonUnifiedQueueGroups.AsCollectionObservable()
							.Where(args => args.Action == NotifyCollectionChangedAction.Remove)
							.SelectMany(args => args.OldItems)
							.SelectMany(queueGroup =>
								NonUnifiedQueueFolders
									.ToList()
									.Where(folder => folder.QueueGroup != null && folder.QueueGroup.ID == queueGroup.ID))
							.Subscribe(RemoveFolderContentItem);
				}

				this.EmployeeAssistant.NonUnifiedQueueGroups.ToSafeList()
					.Select(CreateNonUnifiedQueueFolder)
					.Where(folder => folder != null)
					.ForEach(AddNonUnified);
			}
			catch (Exception error)
			{
				Logger.Log(this, Level.Error, "Unable to create reporting queue folders: {0}", error.Message);
			}
		}
		/// <summary>
		/// Same member resync as the unified handler, applied to NonUnifiedQueueFolders.
		/// </summary>
		private void NonUnifiedQueueGroups_ChildPropertyChanged(object arg1, ChildPropertyChangedEventArgs<QueueGroup> arg2)
		{
			Logger.Log(this, Level.Trace, "Got non-unified queue groups child property config changes");

			Extension.ExecuteOnUIThreadSynchronous = () =>
			{
				var matchingNonUnifiedQueue =
					this.NonUnifiedQueueFolders.FirstOrDefault(q => q.Id == arg2.ChildElement.ID);

				if (matchingNonUnifiedQueue != null)
				{
					matchingNonUnifiedQueue.SubFolders
						.Where(s => !arg2.ChildElement.MemberIds.Contains(s.Id))
						.ToList()
					.ForEach(q =>
					{ // Check if it is one of the dynamic folders that get removed when this group is updated
						if (this.EmployeeAssistant.Queues.Query(a => a.FirstOrDefault(i => i.ID == q.Id)) != null)
							matchingNonUnifiedQueue.RemoveSubFolder(q);
					});

					arg2.ChildElement.MemberIds
						.Where(i => matchingNonUnifiedQueue.SubFolders.FirstOrDefault(s => s.Id == i) == null)
						.ForEach(q =>
						{
							var queue = this.EmployeeAssistant.Queues.Query(a => a.FirstOrDefault(i => i.ID == q));

							if (queue != null)
								matchingNonUnifiedQueue.AddSubFolder(queue);
						});
				}

				ExtensionHost.UpdateQueueSelectSettings();
			};
		}

		/// <summary>
		/// On first load it builds the orphan view and the listeners that keep IndividualQueues in
		/// step with it; every call then adds folders for the queues currently visible in the view.
		/// Exceptions are logged and swallowed.
		/// </summary>
		private void CreateIndividualQueues(bool firstLoad)
		{
			try
			{
				if (firstLoad)
				{
					QueueGroup.New(Guid.Empty).Name = Resources.IndividualQueues;

					// The filter asks IsOrphan for each queue, so the view shows queues outside
					// every unified group.
					mOrphanedQueueView = new CollectionViewSource { Source = this.EmployeeAssistant.Queues }.View;
					mOrphanedQueueView.Filter = queue => IsOrphan((QueueBase)queue);

					// If changes happen to all unified then refresh mOrphanedQueueView
					this.EmployeeAssistant.UnifiedQueueGroups.AsCollectionObservable()
						.Where(args => args.Action != NotifyCollectionChangedAction.Move)
						.Subscribe(args => mOrphanedQueueView.Refresh());

					// If any unified group changes then refresh mOrphanedQueueView
					this.EmployeeAssistant.UnifiedQueueGroups.AsChildPropertyObservable()
						.Where(args => args.PropertyName == "MemberIds")
						.Subscribe(args => mOrphanedQueueView.Refresh());

					// Replace runs both the removal and the addition branch. Voice-server queues
					// are also removed from or added to agent greetings; only the removal path
					// also resyncs greetings.
					this.mOrphanedQueueView.CollectionChanged += (o, e) =>
					{
						Extension.ExecuteOnUIThreadSynchronous = () =>
						{
							if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
							{
								Logger.Log(this, Level.Trace, "Got individual queue remove/replace config changes");
								IEnumerable<System.Guid> removeQueueIds = e.OldItems.OfType<QueueBase>().Select((q) => q.ID);
								var folders =
									IndividualQueues
										.ToList()
										.Where((folder) => folder.Queue != null && removeQueueIds.Contains(folder.Queue.ID));

								folders.ToList().ForEach(RemoveFolderContentItem);

								foreach(var queue in e.OldItems.OfType<QueueBase>())
								{
									if (queue.MediaServerType.IsVoiceServer())
									{
										ExtensionHost.RemoveQueueForAgentGreeting(queue);
									}
								}
								ExtensionHost.UpdateQueueSelectSettings();
								ExtensionHost.ResyncAgentGreeting(false);
							}

							if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
							{
								Logger.Log(this, Level.Trace, "Got individual queue add/replace config changes");
								e.NewItems.OfType<QueueBase>()
									.Select(this.CreateOrphanedQueueFolder)
									.Where(folder => folder != null)
									.ForEach(this.AddIndividual);

								foreach (var queue in e.NewItems.OfType<QueueBase>())
								{
									if (queue.MediaServerType.IsVoiceServer())
									{
										ExtensionHost.AddQueueForAgentGreeting(queue);
									}
								}
								ExtensionHost.UpdateQueueSelectSettings();
							}

							// Diffs the folders' queues against the view. Example: folders for Q1
							// and Q2 with the view now showing Q2 and Q3 removes Q1's folder and
							// creates one for Q3. Group folders are left out of the old set.
							if (e.Action == NotifyCollectionChangedAction.Reset)
							{
								Logger.Log(this, Level.Trace, "Got individual queue reset config changes");
								// Remove stale queues
								var oldQueues = this.IndividualQueues.Where(folder => !folder.IsGroupFolder).Select(folder => folder.Queue);
								var newQueues = mOrphanedQueueView.Cast<QueueBase>();
								oldQueues.Except(newQueues)
									.SelectMany(queue =>
										this.IndividualQueues.ToList()
											.Where(folder => folder.Queue != null && folder.Queue.ID == queue.ID))
									.ToList()
									.ForEach(RemoveFolderContentItem);

								newQueues.Except(oldQueues)
									.Select(this.CreateOrphanedQueueFolder)
									.Where(folder => folder != null)
									.ForEach(this.AddIndividual);
								ExtensionHost.UpdateQueueSelectSettings();
							}
						};
					};
				}

				// Initial population from the filtered view; excluded queues and queues without a
				// monitor are skipped.
				mOrphanedQueueView.OfType<QueueBase>()
					.Select(this.CreateOrphanedQueueFolder)
					.Where(folder => folder != null)
					.ForEach(this.AddIndividual);
			}
			catch (Exception error)
			{
				Logger.Log(this, Level.Error, "Unable to create individual queue folders: {0}", error.Message);
			}
		}

		/// <summary>
		/// Each add re-sorts with the stored direction, so the collection stays ordered;
		/// SortTreeList writes back the same direction.
		/// </summary>
		private void AddIndividual(FolderContentViewModel folder)
		{
			IndividualQueues.Add(folder);
			SortTreeList(INDIVIDUAL, IsIndividualAscending ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		private void AddNonUnified(FolderContentViewModel folder)
		{
			NonUnifiedQueueFolders.Add(folder);
			SortTreeList(NONUNIFIED, IsNonUnifiedAscending ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		private void AddUnified(FolderContentViewModel folder)
		{
			UnifiedFolders.Add(folder);
			SortTreeList(UNIFIED, IsUnifiedAscending ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		/// <summary>
		/// Returns null when the group is not in a non-null inclusion list or no realtime monitor
		/// can be made. The member view filters queues for the group and tracks membership changes,
		/// and the folder starts in the stored unified sort direction.
		/// </summary>
		private FolderContentViewModel CreateUnifiedQueueFolder(QueueGroup group)
		{
			if (mUnifiedQueueInclusionList == null || mUnifiedQueueInclusionList.Contains(group.ID.ToString()))
			{
				// For reporting we need to filter queues for this group and watch for membership changes
				var memberView = this.EmployeeAssistant.Queues.MembershipCrossFilter(group);

				// Setup monitor
				var monitor = this.ExtensionHost.ServerMonitorFactory.Encapsulate<IMediaProvider>(group, this.RealtimeServer, false);
				if (monitor != null)
				{
					var unifiedInQueueProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("inqueue");
					return new FolderContentViewModel(this, group, memberView, monitor, RealtimeServer, unifiedInQueueProvider, FolderContentViewModel.FolderContentType.Unified, IsUnifiedAscending);
				}
			}
			return null;
		}

		/// <summary>
		/// Same inclusion rule as unified groups, using the reporting list. monitorCanRevert is
		/// true when any member queue already has a folder with content, either under a unified
		/// group or as an individual queue. Groups flagged IsUnified always yield null here.
		/// </summary>
		private FolderContentViewModel CreateNonUnifiedQueueFolder(QueueGroup group)
		{
			if (mReportingQueueInclusionList == null || mReportingQueueInclusionList.Contains(group.ID.ToString()))
			{
				// Check if this group has at least one unified group associated with it
				var deviceExistsInUnified =
					(from unifiedSubFolders in this.UnifiedFolders.SelectMany(u => u.SubFolders)
					 where @group.MemberIds.Contains(unifiedSubFolders.Id)
					 where unifiedSubFolders.Content.Count > 0
					 select unifiedSubFolders).FirstOrDefault();

				var deviceExistsAsIndividual =
					(from indiviualFolder in this.IndividualQueues
					 where @group.MemberIds.Contains(indiviualFolder.Id)
					 where indiviualFolder.Content.Count > 0
					 select indiviualFolder).FirstOrDefault();

				var monitorCanRevert =
					deviceExistsInUnified != null ||
					deviceExistsAsIndividual != null;

				// For reporting we need to filter queues for this group and watch for membership changes
				var memberView = this.EmployeeAssistant.Queues.MembershipCrossFilter(group);

				// Setup monitor
				var monitor = this.ExtensionHost.ServerMonitorFactory.Encapsulate<IMediaProvider>(group, this.RealtimeServer, monitorCanRevert);
				if (monitor != null && !group.IsUnified)
				{
					var unifiedInQueueProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("inqueue");
					return new FolderContentViewModel(this, group, memberView, monitor, RealtimeServer, unifiedInQueueProvider, FolderContentViewModel.FolderContentType.IVQ, IsNonUnifiedAscending);
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the individual-queue inclusion list matched on IDString. When the on-demand IVQ
		/// setting is off, the monitor is registered with the realtime server as soon as the folder
		/// is built.
		/// </summary>
		private FolderContentViewModel CreateOrphanedQueueFolder(QueueBase queue)
		{
			if (mIndividualQueueInclusionList == null || mIndividualQueueInclusionList.Contains(queue.IDString))
			{
				// Setup monitor
				var monitor = Extension.Instance.ExtensionHost.ServerMonitorFactory.Encapsulate<IMediaProvider>(queue, this.RealtimeServer, false);
				if (monitor != null)
				{
					if (!RealtimeServer.GetOnDemandIVQSetting())
					{
						this.RealtimeServer.AddMonitor(monitor as IRealtimeDeviceMonitor);
					}

					var unifiedInQueueProvider = this.ExtensionHost.ServerFactory.Encapsulate<IMediaSearchProvider>("inqueue");
					return new FolderContentViewModel(this, queue, monitor, RealtimeServer, unifiedInQueueProvider, "Individual", false);
				}
			}
			return null;
		}

		/// <summary>
		/// Ignores null. The removal is handed to Extension.ExecuteOnUIThread. If the selected
		/// folder is this folder or lies inside it, selection first moves to MyFolders[0], but only
		/// when MyFolders is not empty. The folder is then disposed and removed from the first
		/// top-level collection that contains it; nested subfolders are not searched.
		/// </summary>
		private void RemoveFolderContentItem(FolderContentViewModel folder)
		{
			if (folder != null)
			{
				Extension.ExecuteOnUIThread = () =>
				{
					if (FoundInFolders(new[] { folder }, this.SelectedFolder) && MyFolders.Count > 0)
						this.SelectedFolder = MyFolders[0];

					folder.Dispose();

					if (UnifiedFolders != null && UnifiedFolders.Contains(folder))
						UnifiedFolders.Remove(folder);
					else if (ArchiveFolders != null && ArchiveFolders.Contains(folder))
						ArchiveFolders.Remove(folder);
					else if (FailedFolders != null && FailedFolders.Contains(folder))
						FailedFolders.Remove(folder);
					else if (MyFolders != null && MyFolders.Contains(folder))
						MyFolders.Remove(folder);
					else if (NonUnifiedQueueFolders != null && NonUnifiedQueueFolders.Contains(folder))
						NonUnifiedQueueFolders.Remove(folder);
					else if (IndividualQueues != null && IndividualQueues.Contains(folder))
						IndividualQueues.Remove(folder);
				};
			}
		}

		/// <summary>
		/// Depth-first reference match through SubFolders; a null collection returns false.
		/// </summary>
		private static bool FoundInFolders(IEnumerable<FolderContentViewModel> folders, FolderContentViewModel vm)
		{
			return folders != null && folders.Any((FolderContentViewModel folder) => vm == folder || FoundInFolders(folder.SubFolders, vm));
		}

		/// <summary>
		/// Clears IsSelected on every folder and all of their descendants; a null collection is
		/// ignored.
		/// </summary>
		private static void ClearFolderSelection(IEnumerable<FolderContentViewModel> folders)
		{
			if (folders != null)
			{
				folders.ForEach((folder) =>
				{
					folder.IsSelected = false;
					ClearFolderSelection(folder.SubFolders);
				});
			}
		}
		#endregion Private

		#region Internal

		/// <summary>
		/// Delegates choosing an action for the media to the host view model's action-state
		/// controller.
		/// </summary>
		internal void DoMediaAction(IMediaMetadata media)
		{
			HostViewModel.MediaActionStateController.PickBestMediaAction(media);
		}

		#endregion Internal
		#endregion Folder Creation

		#endregion
		/// <summary>
		/// IndividualQueues is not part of this check. When any other collection still holds
		/// folders, it logs an error and clears everything.
		/// </summary>
		protected override void OnDispose()
		{
			if (ExtensionHost != null)
				this.ExtensionHost.RemoveObserver(this);

			if (MyFolders.Any() || ArchiveFolders.Any() || FailedFolders.Any() || UnifiedFolders.Any() || (NonUnifiedQueueFolders != null && NonUnifiedQueueFolders.Any()))
			{
				Extension.LogError("FolderViewModel should have handled a sign out event prior to the object being disposed.");
				ClearFolders();
			}
		}

		/// <summary>
		/// With onlyQueueFolders true, agent, archive and failed folders are kept and IsClearing
		/// stays false. Each loop copies the collection, removes every folder and repeats until the
		/// collection is empty. Exceptions are logged with the flag value and swallowed.
		/// </summary>
		public void ClearFolders(bool onlyQueueFolders = false)
		{
			try
			{
				if (!onlyQueueFolders)
				{
					IsClearing = true;
					while (MyFolders != null && MyFolders.Count > 0) MyFolders.ToList().ForEach(RemoveFolderContentItem);
					while (ArchiveFolders != null && ArchiveFolders.Count > 0) ArchiveFolders.ToList().ForEach(RemoveFolderContentItem);
					while (FailedFolders != null && FailedFolders.Count > 0) FailedFolders.ToList().ForEach(RemoveFolderContentItem);
				}
				while (UnifiedFolders != null && UnifiedFolders.Count > 0) UnifiedFolders.ToList().ForEach(RemoveFolderContentItem);
				while (NonUnifiedQueueFolders != null && NonUnifiedQueueFolders.Count > 0) NonUnifiedQueueFolders.ToList().ForEach(RemoveFolderContentItem);
				while (IndividualQueues != null && IndividualQueues.Count > 0) IndividualQueues.ToList().ForEach(RemoveFolderContentItem);
			}
			catch (Exception e)
			{
				Logger.Log(this, Level.Error, "Error clearing queues {0}. onlyQueueFolders = {1}", e, onlyQueueFolders);
			}

			IsClearing = false;
		}

		/// <summary>
		/// False while no employee is loaded. Otherwise true when no unified group lists the
		/// queue's ID, which includes the case of no unified groups at all.
		/// </summary>
		private bool IsOrphan(QueueBase queue)
		{
			return EmployeeAssistant != null &&
				   this.EmployeeAssistant.UnifiedQueueGroups
					   .Query(groups => groups.All(queueGroup => !queueGroup.MemberIds.Contains(queue.ID)));
		}

		#region EventHandlers

		/// <summary>
		/// The sender must be a FolderContentViewModel or the cast throws. Only changes to true are
		/// forwarded; clearing IsSelected or IsShowingDrafts changes nothing here.
		/// </summary>
		public void OnFolderContentViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var senderModel = (FolderContentViewModel)sender;
			switch (e.PropertyName)
			{
				case "IsSelected":
					if (senderModel.IsSelected)
					{
						this.SelectedFolder = senderModel;
					}
					break;
				case "IsShowingDrafts":
					if (senderModel.IsShowingDrafts)
					{
						this.SelectedFolderShowingDrafts = senderModel;
					}
					break;
			}
		}
        #endregion

        #region Static Filter Factories

        /// <summary>
        /// The predicate casts each item to IMediaMetadata and is true only when its state is in
        /// the list. A null or empty states array matches nothing.
        /// </summary>
        public static Predicate<object> CreateFilterFor(params MediaMetaState[] states)
		{
			return media => states != null && states.Contains(((IMediaMetadata)media).MediaState);
		}
		#endregion

		#region IEnterpriseStatusObserver Members

		/// <summary>
		/// A missing or empty profile value defaults to ascending. Otherwise Convert.ToBoolean
		/// parses the True or False text written at pre-sign-out, ignoring case; any other text
		/// throws FormatException. Example: no stored IsUnifiedAscending and "False" stored for the
		/// other two gives ascending, descending, descending.
		/// </summary>
		void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
		{
			string profileData;

			Extension.Instance.ExtensionHost.LoadProfileData("IsUnifiedAscending", out profileData);
			string isUnifiedAscendingValue = profileData;

			Extension.Instance.ExtensionHost.LoadProfileData("IsNonUnifiedAscending", out profileData);
			string isNonUnifiedAscendingValue = profileData;

			Extension.Instance.ExtensionHost.LoadProfileData("IsIndividualAscending", out profileData);
			string isIndividualAscendingValue = profileData;

			IsUnifiedAscending = (isUnifiedAscendingValue.IsNullOrEmpty()) || Convert.ToBoolean(isUnifiedAscendingValue);
			IsNonUnifiedAscending = (isNonUnifiedAscendingValue.IsNullOrEmpty()) || Convert.ToBoolean(isNonUnifiedAscendingValue);
			IsIndividualAscending = (isIndividualAscendingValue.IsNullOrEmpty()) || Convert.ToBoolean(isIndividualAscendingValue);
		}

		/// <summary>
		/// Saves the three directions as bool.ToString text for OnApplicationSignedIn to read back.
		/// </summary>
		void IEnterpriseStatusObserver.OnApplicationPreSignOut()
		{
			Extension.Instance.ExtensionHost.StoreProfileData("IsUnifiedAscending", IsUnifiedAscending.ToString());
			Extension.Instance.ExtensionHost.StoreProfileData("IsNonUnifiedAscending", IsNonUnifiedAscending.ToString());
			Extension.Instance.ExtensionHost.StoreProfileData("IsIndividualAscending", IsIndividualAscending.ToString());
		}

		void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
		{ }

		/// <summary>
		/// A null assistant throws before any work is queued. The assistant and ShowMCCFolders are
		/// set before InitializeFolders because folder building reads both.
		/// </summary>
		void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
		{
			if (assistant == null)
				throw new ArgumentNullException("assistant");

			Extension.ExecuteOnUIThread = () =>
			{
				this.EmployeeAssistant = assistant;

				// Don't allow the user to configure these folders if the employee is running on reduced mode
				this.ShowMCCFolders = !assistant.AllowReducedMode;

				this.InitializeFolders(true);

				// These window handlers are added on every employee load and removed on unload.
				Application.Current.MainWindow.StateChanged -= MainWindow_StateChanged;
				Application.Current.MainWindow.KeyDown -= MainWindow_KeyDown;
				Application.Current.MainWindow.StateChanged += MainWindow_StateChanged;
				Application.Current.MainWindow.KeyDown += MainWindow_KeyDown;
			};
		}

		/// <summary>
		/// Cancels polling and clears the failed-folder field so a running poll iteration skips
		/// counting. It then unhooks the window handlers and clears every folder collection.
		/// </summary>
		void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
		{
			Extension.ExecuteOnUIThread = () =>
			{
				this.EmployeeAssistant = null;
				if (mPollingCancellation != null) mPollingCancellation.Cancel();
				mAgentFailedFolderContentViewModel = null;
				Application.Current.MainWindow.StateChanged -= MainWindow_StateChanged;
				Application.Current.MainWindow.KeyDown -= MainWindow_KeyDown;

				this.ClearFolders();
			};
		}

		void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
		{ }

		#endregion

		/// <summary>
		/// Sorts the chosen collection's default view by Name, replacing any earlier sort. For
		/// unified and non-unified it also sorts each group folder's subfolders. The static flag
		/// keeps selection setters from reacting while views reorder, and the chosen direction is
		/// stored afterwards. Individual queues get no subfolder sorting.
		/// </summary>
		private void SortTreeList(string folderType, ListSortDirection sortOrder)
		{
			isSortingTreeList = true;
			ICollectionView collectionViewSource = null;
			if (folderType.Equals(NONUNIFIED))
			{
				collectionViewSource = CollectionViewSource.GetDefaultView(NonUnifiedQueueFolders);
			}
			else if(folderType.Equals(UNIFIED))
			{
				collectionViewSource = CollectionViewSource.GetDefaultView(UnifiedFolders);
			}
			else
			{
				collectionViewSource = CollectionViewSource.GetDefaultView(IndividualQueues);
			}

			// DeferRefresh batches the clear and add, so the view refreshes once when the block
			// ends.
			using (collectionViewSource.DeferRefresh())
			{
				collectionViewSource.SortDescriptions.Clear();
				collectionViewSource.SortDescriptions.Add(new SortDescription("Name", sortOrder));
				if (folderType.Equals(NONUNIFIED))
				{
					NonUnifiedQueueFolders.Where(folder => folder.IsGroupFolder).ForEach(folder =>
					{
						var collectionViewSourceSubFolder = CollectionViewSource.GetDefaultView(folder.SubFolders);
						using (collectionViewSourceSubFolder.DeferRefresh())
						{
							collectionViewSourceSubFolder.SortDescriptions.Clear();
							collectionViewSourceSubFolder.SortDescriptions.Add(new SortDescription("Name", sortOrder));
						}
					});
				}
				else if (folderType.Equals(UNIFIED))
				{
					UnifiedFolders.Where(folder => folder.IsGroupFolder).ForEach(folder =>
					{
						var collectionViewSourceSubFolder = CollectionViewSource.GetDefaultView(folder.SubFolders);
						using (collectionViewSourceSubFolder.DeferRefresh())
						{
							collectionViewSourceSubFolder.SortDescriptions.Clear();
							collectionViewSourceSubFolder.SortDescriptions.Add(new SortDescription("Name", sortOrder));
						}
					});
				}
			}

			if (folderType.Equals(NONUNIFIED))
			{
				IsNonUnifiedAscending = (sortOrder == ListSortDirection.Ascending);
			}
			else if (folderType.Equals(UNIFIED))
			{
				IsUnifiedAscending = (sortOrder == ListSortDirection.Ascending);
			}
			else
			{
				IsIndividualAscending = (sortOrder == ListSortDirection.Ascending);
			}

			isSortingTreeList = false;
		}
		/// <summary>
		/// Runs on a worker thread started by InitializeFolders on first load until the employee is
		/// unloaded or polling is restarted, and it reads EmployeeAssistant and
		/// mAgentFailedFolderContentViewModel without marshalling to the UI thread.
		/// </summary>
		private void PollAgentFailedFolderItems()
		{
			// Captured once, so a later replacement of the field does not keep this loop alive;
			// the loop ends only when its own source is cancelled.
			var cancellation = mPollingCancellation;
			while (!cancellation.IsCancellationRequested)
			{
				// The interval is in seconds with a floor of 30; a setting of 10 sleeps 30000 ms.
				// Cancellation is checked only after each sleep, so the loop can keep running for
				// up to one interval after being cancelled.
				int pollingInterval = Settings.Default.FailedBouncedEmailPollingCountInterval;
				if (pollingInterval < 30) pollingInterval = 30;

				// Both values are read into locals once per iteration, so nulling the field during
				// an iteration still updates the folder read at its start.
				var assistant = this.EmployeeAssistant;
				var failedFolder = mAgentFailedFolderContentViewModel;
				// The query takes the first agent on either multimedia server type; if there is
				// none, or no employee or failed folder, the search is skipped for this iteration.
				var agents = assistant == null || failedFolder == null ? null : assistant.Agents.Query(q => q.FirstOrDefault(a => a.MediaServerType == NodeTypes.MultimediaCessServer || a.MediaServerType == NodeTypes.MultimediaCessServer2));
				if (agents != null)
				{
					// Searches FailedRoute items for two failure reasons handled by this employee
					// within the employee's site, passing 0, 50 and true; the result count becomes
					// the folder's displayed count.
					var searchResultsItemsList = failedFolder.MediaSearchProvider.GetSearchResults(
										string.Format("Folder:FailedRoute;FailedRouteReason:{0} OR {1};HandlingEmployeeId:{2}",
										FailedRouteReason.SmtpReceipt.ToString(),
										FailedRouteReason.UndeliverableMailbox.ToString(),
										assistant.Employee.ID),
										assistant.SiteKey,
										0,
										50,
										true);
					failedFolder.AgentFailedFolderItemCount = searchResultsItemsList.Count();
				}

				Thread.Sleep(1000 * pollingInterval);
			}
		}

		/// <summary>
		/// On Maximized or Normal, hides the web browser of the selected folder's selected media
		/// when it shows a web view.
		/// </summary>
		private void MainWindow_StateChanged(object sender, EventArgs e)
		{
			if (Application.Current.MainWindow.WindowState == WindowState.Maximized || Application.Current.MainWindow.WindowState == WindowState.Normal)
			{
				if(SelectedFolder != null && SelectedFolder.SelectedMedia != null && SelectedFolder.SelectedMedia.ShowWebView)
				{
					// "Hide" the web browser so it can re-layout the web page.
					SelectedFolder.SelectedMedia.WebBrowserControl.ShowWebBrowser(false);
				}
			}	
		}

		/// <summary>
		/// Ctrl+F12 shows the current media's web browser when that media is selected and shows a
		/// web view. The mask test also passes when other modifiers are held with Ctrl.
		/// </summary>
		private void MainWindow_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F12 && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && 
				HostViewModel.CurrentMedia != null && HostViewModel.CurrentMedia.IsSelected && HostViewModel.CurrentMedia.ShowWebView)
			{
				Logger.Log(this, Level.Trace, "Manually trying to show web browser");

				HostViewModel.CurrentMedia.WebBrowserControl.ShowWebBrowser(true);
			}
				
		}
	}
}
