/*
 * Runs a synchronization for the selected media servers, shows its progress, then turns the same
 * page into a report. LoadState shows the progress panel and, unless a sync was already running,
 * starts DataSource.ExecuteSync on a pool thread. ProgressUpdate events from mMediaSyncMessanger
 * go through OnMediaSyncMessagerProgressUpdate, which marshals work onto the UI thread and maps
 * each phase to a fixed share of a 0–100 bar. On the Finish phase the tab either closes or
 * GenerateReport shows an error, a broken-rules panel per server, or a device-change tree with
 * Commit, Discard and Modify buttons. The broken-rules panels and the two delegate dictionaries,
 * all keyed by media server ID, let handlers be found and detached later.
 */
namespace YourSiteExplorer.Pages
{
	using System;
	using Csla;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
    using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using Csla.Validation;

	using ComponentFactory.Krypton.Toolkit;
	using jaltaRen.BAL.Settings;
    using jaltaRen.Common;
    using jaltaRen.Configuration;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.SerializationServices;
	using Syncfusion.Windows.Forms.Tools;
	using YourSiteExplorer.Controls;
	using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Base;
    using YourSiteExplorer.ObjectModel.Types;
	using YourSiteExplorer.Properties;
	using YourSiteExplorer.Utils;

	/// <summary>
	/// Summary description for SyncProgressPage.
	/// </summary>
	public class SyncProgressPage : DataPageBase
	{
		#region Fields

		/// <summary>
		/// Tab hosting this page, looked up in LoadState by the container ID; it stays null until
		/// then, and the progress, report and button handlers use it without a null check.
		/// </summary>
		private Tab mTab;
		/// <summary>
		/// Worker that builds the report off the UI thread; GenerateReport replaces it on each
		/// call, so handlers attached to an earlier worker are not carried over.
		/// </summary>
		private BackgroundWorker mBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
		/// <summary>
		/// Source of progress and cancel-job events; hookEvents subscribes to it and
		/// CancelButton_Click sends the cancel request through it.
		/// </summary>
		private readonly MediaSyncMessager mMediaSyncMessanger = new MediaSyncMessager();
		/// <summary>
		/// Job history row for the running sync, fetched on the first Read-phase update and re-read
		/// by ID in GenerateReport; it stays null if no Read update arrived, and the report code
		/// falls back to "00:00" or no job details.
		/// </summary>
		private PbxConfig.JobHistoryRow mCurrentJob;
		/// <summary>
		/// One header group per selected media server, filled when the report is built; each Tag
		/// holds the server ID as a Guid, and every lookup casts Tag to Guid, so any panel added
		/// here must carry one.
		/// </summary>
		private readonly List<KryptonHeaderGroup> mBrokenRulesPanels = new List<KryptonHeaderGroup>();
		/// <summary>
		/// Keeps the exact delegate attached to each server's broken-rules list so it can be
		/// removed later, and its keys stop a second subscription for the same server ID.
		/// </summary>
		private readonly Dictionary<Guid, ListChangedEventHandler> mMediaServerBrokenRulesListChangedEventDelegates = new Dictionary<Guid, ListChangedEventHandler>();
		/// <summary>
		/// Same as the broken-rules map but for PropertyChanged, used to keep a panel's heading in
		/// step with the server name.
		/// </summary>
		private readonly Dictionary<Guid, PropertyChangedEventHandler> mMediaServerPropertyChangedDelegates = new Dictionary<Guid, PropertyChangedEventHandler>();
		/// <summary>
		/// Progress view added to the tab in LoadState and buttonCommit_Click and removed when
		/// GenerateReport switches to the report.
		/// </summary>
		private readonly SyncProgressPanel mSyncProgressPanel = new SyncProgressPanel();
		/// <summary>
		/// Set once the user cancels; from then on every progress update that is not Finish repeats
		/// the cancel request instead of updating the bar.
		/// </summary>
		private bool mCancelRequested;

        /// <summary>
        /// One-shot timer started by each cancel request and stopped on the Finish phase, on
        /// elapse, or at cleanup.
        /// </summary>
        private readonly System.Timers.Timer mCancelTimer;

		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupSyncReport;
		/// <summary>
		/// The error, warning and valid palettes are picked by
		/// SetHeaderPalleteBasedOnBrokenRuleCounts to colour a panel by its worst rule severity.
		/// </summary>
		private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPaletteError;
		private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPaletteWarning;
		private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPaletteValid;
		/// <summary>
		/// Change tree shown only after a device-sync preview; the device-sync branch of
		/// GenerateReport fills it.
		/// </summary>
		private YourSiteExplorer.Controls.DSYourSiteSyncTree treeViewDeviceSelection;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonModify;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonDiscard;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonCommit;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroupReportResults;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader headerChooseOption;

		#endregion

		#region Constructors

		/// <summary>
		/// Builds the designer layout first, then the cancel timer, which needs the page as its
		/// synchronizing object.
		/// </summary>
		public SyncProgressPage()
		{
			InitializeComponent();

            // SynchronizingObject set to this raises Elapsed on the page's UI thread, and
            // AutoReset false makes each Start fire at most once, 30 seconds later.
            mCancelTimer = new System.Timers.Timer
                               {
                                   AutoReset = false,
                                   SynchronizingObject = this,
                                   Interval = TimeSpan.FromSeconds(30).TotalMilliseconds
                               };
		}

		#endregion

		#region Methods

		///<summary>
		///Called when the child is loaded into the Tab.
		///</summary>
		public override void LoadState()
		{
			// The page's own tab is found by the data source container ID; the progress panel is
			// then docked over the whole tab, on top of the page.
			mTab = App.Tabs.FindByID(DataSourceContainer.ID);

			mTab.Controls.Add(mSyncProgressPanel);
			mSyncProgressPanel.Dock = DockStyle.Fill;
			mSyncProgressPanel.Visible = true;
			mSyncProgressPanel.BringToFront();
            mSyncProgressPanel.CancelButton.Visible = true;

			// A sync that was already running when the page opened has no known progress yet, so
			// the bar is set to marquee; the first progress update switches it back if it is in
			// WaitingGradient style.
			if (DataSource.SyncWasInProgress)
			{
				mSyncProgressPanel.SetOverallProgressBarToMarquee();
				mSyncProgressPanel.OverallPhaseStatusText = string.Empty;
				mSyncProgressPanel.WasSyncInProgress = true;
			}
			else
			{
				mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, Phase.PhaseStep.Initialize.ConvertToString());
				mSyncProgressPanel.WasSyncInProgress = false;
			}

			// A maximum of 100 makes every value set in the progress handler a percentage.
			mSyncProgressPanel.OverallPhaseProgressBar.Maximum = 100;
			// The sub-phase tree gets one entry per selected server, which
			// UpdateMediaServerSubPhaseProgress later advances during the Read phase.
			mSyncProgressPanel.InitializeMediaServerSubPhaseTreeView(DataSource.SelectedMediaServers);
			mSyncProgressPanel.ForceResize();

			mTab.HidePageLoadingStatusPanel();

			// Only a fresh sync marks the enterprise active and starts ExecuteSync; a resumed one
			// reuses the existing MisyncMessage and waits for the events of the sync already under
			// way.
			if (!DataSource.SyncWasInProgress)
			{
				Enterprise.SyncIsActive = true;
				// InitializeMisyncMessage runs on the UI thread before the sync is queued, so the
				// job details show before any progress arrives.
				mSyncProgressPanel.SyncJobDetails.GetDetailsFrom(DataSource.InitializeMisyncMessage());

				// ExecuteSync blocks, so it runs on a pool thread; its progress returns through
				// mMediaSyncMessanger events, not through this call.
				ThreadPool.QueueUserWorkItem(cb => DataSource.ExecuteSync());
			}
			else
			{
				mSyncProgressPanel.SyncJobDetails.GetDetailsFrom(DataSource.MisyncMessage);
			}

			mSyncProgressPanel.SyncJobDetails.GetDetailsFrom(DataSource.SelectedMediaServers);
			
			// Modify is hidden for a sync that only covers Active Directory.
			buttonModify.Visible = !DataSource.ActiveDirectoryOnlySync;

			base.LoadState();
        }

		/// <summary>
		/// Hooks the messager and cancel button; the node-paint handler is added only when the data
		/// source is a device sync at this moment, but unhookEvents removes it in every case, which
		/// C# allows for a handler that was never added.
		/// </summary>
		protected override void hookEvents()
		{
			base.hookEvents();
			mMediaSyncMessanger.ProgressUpdate += OnMediaSyncMessagerProgressUpdate;
			mMediaSyncMessanger.CancelJobs += OnMediaSyncMessagerCancelJobs;
            mSyncProgressPanel.CancelButton.Click += CancelButton_Click;

			if (DataSource != null)
			{
				if (DataSource.IsDeviceSync)
				{
					treeViewDeviceSelection.TreeView.AfterNodePaint += treeViewDeviceSelection_AfterNodePaint;

				}
			}

			// Elapsed is raised on the UI thread because of the timer's SynchronizingObject.
			mCancelTimer.Elapsed += mCancelTimer_Elapsed;
		}

        /// <summary>
        /// Subscribes to container list changes so panels can follow edit tabs being opened and
        /// closed; it is called only after unhookBusinessObjectContainerEvents, which keeps it to
        /// one subscription.
        /// </summary>
        private void hookBusinessObjectContainerEvents()
        {
            App.BusinessObjectContainers.ListChanged += BusinessObjectContainers_ListChanged;
            App.BusinessObjectContainers.RemovedItem += BusinessObjectContainers_RemovedItem;
        }

		/// <summary>
		/// The timer is stopped before disposal so Elapsed cannot fire into a page being torn down.
		/// </summary>
		protected override void cleanupBeforeDispose()
		{
			if (this.mCancelTimer != null)
			{
				this.mCancelTimer.Stop();
				this.mCancelTimer.Dispose();
			}

			base.cleanupBeforeDispose();
		}

		/// <summary>
		/// Removes every subscription this page made, including the per-server delegates kept in
		/// the two dictionaries.
		/// </summary>
		protected override void unhookEvents()
		{
			base.unhookEvents();

            this.unhookBusinessObjectContainerEvents();
            this.unhookMediaServerEvents();

			if (mMediaSyncMessanger != null)
			{
				mMediaSyncMessanger.ProgressUpdate -= OnMediaSyncMessagerProgressUpdate;
				mMediaSyncMessanger.CancelJobs -= OnMediaSyncMessagerCancelJobs;
			}

            mSyncProgressPanel.CancelButton.Click -= CancelButton_Click;

			treeViewDeviceSelection.TreeView.AfterNodePaint -= treeViewDeviceSelection_AfterNodePaint;

			mCancelTimer.Elapsed -= mCancelTimer_Elapsed;
        }

        private void unhookBusinessObjectContainerEvents()
        {
            App.BusinessObjectContainers.ListChanged -= BusinessObjectContainers_ListChanged;
            App.BusinessObjectContainers.RemovedItem -= BusinessObjectContainers_RemovedItem;
        }

        /// <summary>
        /// For each selected server, finds the live instance in the media server category by ID and
        /// removes the stored delegates from it; the dictionary entries are dropped even when no
        /// instance is found, so a later hook can add fresh ones.
        /// </summary>
        private void unhookMediaServerEvents()
        {
            // ToList takes a snapshot so the loop does not enumerate SelectedMediaServers while
            // other code may replace or change it.
            this.DataSource.SelectedMediaServers.ToList().ForEach(ms =>
			{
				var mediaServerInContainer = App.Categories.FindByID(App.MediaServerCategoryIdentifier).DataSource
					.OfType<MediaServerBase>().FirstOrDefault(item => item.ID.Equals(ms.ID));

				ListChangedEventHandler brokenRuleDelegate;

				if (mMediaServerBrokenRulesListChangedEventDelegates.TryGetValue(ms.ID, out brokenRuleDelegate))
				{
					if (mediaServerInContainer != null)
					{
						mediaServerInContainer.BrokenRulesCollection.ListChanged -= brokenRuleDelegate;
					}

					mMediaServerBrokenRulesListChangedEventDelegates.Remove(ms.ID);
				}

				PropertyChangedEventHandler propertyChangedDelegate;

				if (mMediaServerPropertyChangedDelegates.TryGetValue(ms.ID, out propertyChangedDelegate))
				{
					if (mediaServerInContainer != null)
					{
						mediaServerInContainer.PropertyChanged -= propertyChangedDelegate;
					}

					mMediaServerPropertyChangedDelegates.Remove(ms.ID);
				}
			});
        }

        /// <summary>
        /// Gives the page header the synchronization title and icon.
        /// </summary>
        protected override void updateHeader()
		{
			kryptonHeader.Values.Heading = Resources.Synchronization;
			kryptonHeader.Values.Image = Resources.synchronize32x32;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Cast with as, so this is null when the base data source is not a SyncPreview; hookEvents
		/// checks for null, while the other members use it directly.
		/// </summary>
		public SyncPreview DataSource
		{
			get { return base.DataSource as SyncPreview; }
		}

		#endregion

		#region Event Handler Methods

		/// <summary>
		/// Refreshes the open tabs that contain an edited media server.
		/// </summary>
		private void RefreshMediaServers()
		{
			#region Refresh the MediaServerCategoryTab

			// The IDs are captured before anything is refreshed because the final step replaces
			// SelectedMediaServers with freshly loaded objects matching these same IDs.
			var lMediaServerCollection = DataSource.SelectedMediaServers;

			var lWhereInfoList = lMediaServerCollection.Select(mediaServer => new WhereInfo(MediaServerBase.Properties.ID, ((Entity<MediaServerBase>)mediaServer).ID)).ToList();

			var lMediaServerCategoryTab = App.Tabs.FindByID(App.MediaServerCategoryIdentifier);
			if (lMediaServerCategoryTab != null)
			{
				// Invoke runs the refresh on the UI thread; when the caller is already on it, as
				// from the Finish handler, the call runs straight away.
				Invoke(new MethodInvoker(lMediaServerCategoryTab.Refresh));
			}

			#endregion

			#region Refresh Media Server tabs

			// Picks open tabs whose ID is one of the selected servers; the query is lazy and is
			// evaluated again by Any and by ToList.
			var lMediaServerIdivTabs = App.Tabs.GetAllNonCategoryContainerTabs()
				.Where(tab => tab != null && tab.ID != Guid.Empty && DataSource.SelectedMediaServers.Contains(tab.ID));

			if (lMediaServerIdivTabs.Any())
			{
				Invoke(new MethodInvoker(() => lMediaServerIdivTabs.ToList().ForEach(msTab => msTab.Refresh())));
			}

			#endregion

			// Lookup caches of media servers are reset before the reload so later lookups do not
			// return the old instances.
			LookUpManager.ResetMediaServerCollections();

			// Reloads the selected servers from storage by ID and replaces the collection,
			// dropping any unsaved changes held by the old objects.
			DataSource.SelectedMediaServers = new MediaServerCollection().Where(lWhereInfoList).Load();
		}

		/// <summary>
		/// Draws a change summary to the right of a node's text, only in left-to-right layout; the
		/// enterprise, cluster-collection, cluster and media server nodes use descendant counts,
		/// untagged nodes use child counts, and nodes tagged with any other type get nothing.
		/// </summary>
		private void treeViewDeviceSelection_AfterNodePaint(object sender, TreeNodeAdvPaintEventArgs e)
		{
			if (treeViewDeviceSelection.TreeView.RightToLeft == RightToLeft.No)
			{
				// get a reference to the node's TreeNodeAdv object
				TreeNodeAdv node = e.Node;

				// create a brush with the node's foreground color
				Brush brush = new SolidBrush(e.ForeColor);
                // Counts for the node being painted, computed by the tree on each paint.
                DSYourSiteSyncTreeNodeInfo lTreeNodeInfo = treeViewDeviceSelection.GetTotalChildrenCounts(e.Node);
				StringBuilder lPaintString = new StringBuilder();

                if (e.Node.Text.Equals(Resources.Enterprise))
				{
					lPaintString.AppendFormat(Resources.SyncTreeNodeSummaryDescription, lTreeNodeInfo.TotalDesendantsMinusParentNodes, lTreeNodeInfo.TotalAddedDesendants, lTreeNodeInfo.TotalModifiedDesendants, lTreeNodeInfo.TotalDeletedDesendants);
				}
				else if (e.Node.TagObject != null)
				{
					// Cluster collections and clusters add a "selected of total" part in front of
					// the summary, joined by " | ".
					if (e.Node.TagObject is ClusterCollection)
					{
                        lPaintString.AppendFormat("{0} | {1}",
                                                  string.Format(Resources.ClustersSelected, lTreeNodeInfo.TotalSelectedChildren,
                                                                lTreeNodeInfo.TotalChildren),
                                                  string.Format(
                                                      Resources.SyncTreeNodeSummaryDescription,
                                                      lTreeNodeInfo.TotalDesendantsMinusParentNodes,
                                                      lTreeNodeInfo.TotalAddedDesendants,
                                                      lTreeNodeInfo.TotalModifiedDesendants,
                                                      lTreeNodeInfo.TotalDeletedDesendants));
					}
					else if (e.Node.TagObject is Cluster)
                    {
                        lPaintString.AppendFormat("{0} | {1}",
                                                  string.Format(Resources.MediaServersSelected, lTreeNodeInfo.TotalSelectedChildren,
                                                                lTreeNodeInfo.TotalChildren),
                                                  string.Format(
                                                      Resources.SyncTreeNodeSummaryDescription,
                                                      lTreeNodeInfo.TotalDesendantsMinusParentNodes,
                                                      lTreeNodeInfo.TotalAddedDesendants,
                                                      lTreeNodeInfo.TotalModifiedDesendants,
                                                      lTreeNodeInfo.TotalDeletedDesendants));
					}
					else if (e.Node.TagObject is MediaServerBase)
					{
						lPaintString.AppendFormat(Resources.SyncTreeNodeSummaryDescription, lTreeNodeInfo.TotalDesendantsMinusParentNodes, lTreeNodeInfo.TotalAddedDesendants, lTreeNodeInfo.TotalModifiedDesendants, lTreeNodeInfo.TotalDeletedDesendants);
					}
					else
					{
						// The brush is disposed on this early return as well as after drawing,
						// since each paint creates a new one.
						brush.Dispose();
						return;
					}
				}
				else
				{
					lPaintString.AppendFormat(Resources.SyncTreeNodeSummaryDescription, lTreeNodeInfo.TotalDesendantsMinusParentNodes, lTreeNodeInfo.TotalAddedChildren, lTreeNodeInfo.TotalModifiedChildren, lTreeNodeInfo.TotalDeletedChildren);
				}

				// The text starts 2 pixels past the node text and is centred vertically: a node 20
				// high with text 14 high is drawn 3 pixels below the node's top.
				e.Graphics.DrawString(lPaintString.ToString(), node.Font, brush, node.TextBounds.Right + 2, node.Bounds.Y + (node.Height - node.TextBounds.Height) / 2);
                e.Graphics.DrawString(lPaintString.ToString(), node.Font, brush, node.TextBounds.Right + 2, node.Bounds.Y + (node.Height - node.TextBounds.Height) / 2);
				brush.Dispose();

			}
		}

		/// <summary>
		/// Picks a header colour by the worst severity present: errors beat warnings, warnings beat
		/// information, and no rules at all means valid; for 0 errors, 2 warnings and 5 information
		/// rules the warning palette is used.
		/// </summary>
		private void SetHeaderPalleteBasedOnBrokenRuleCounts(VisualControl aHeaderGroup, int aErrorCount, int aWarningCount, int aInfoCount)
		{
			if (aErrorCount > 0)
			{
				aHeaderGroup.Palette = kryptonPaletteError;
				aHeaderGroup.PaletteMode = PaletteMode.Custom;
			}
			else if (aWarningCount > 0)
			{
				aHeaderGroup.Palette = kryptonPaletteWarning;
				aHeaderGroup.PaletteMode = PaletteMode.Custom;
			}
			else if (aInfoCount > 0)
			{
				// Information-only uses the built-in Office 2007 blue mode and leaves the Palette
				// property as it was.
				aHeaderGroup.PaletteMode = PaletteMode.Office2007Blue;
			}
			else
			{
				aHeaderGroup.Palette = kryptonPaletteValid;
				aHeaderGroup.PaletteMode = PaletteMode.Custom;
			}
		}

        /// <summary>
        /// When an edit container of a selected server is closed, detaches that server's delegates,
        /// reverts unsaved edits by reloading, swaps the result into SelectedMediaServers and
        /// refreshes its panel; any exception, including a missing dictionary key when the server
        /// was never hooked, is logged at Debug level and ignored.
        /// </summary>
        private void BusinessObjectContainers_RemovedItem(object sender, jaltaRen.Framework.Common.Collections.RemovingItemEventArgs e)
        {
            try
            {
                if (e.RemovingItem is BusinessObjectContainer)
                {
                    BusinessObjectContainer lMediaServerBoct = (BusinessObjectContainer)e.RemovingItem;
                    var lMediaServer = lMediaServerBoct.FirstEntity as MediaServerBase;

                    if (lMediaServer != null)
                    {
                        // check to see if this media server container being removed is one that we care about removing
                        if (DataSource.SelectedMediaServers.Any(ms => ms.ID.Equals(lMediaServer.ID)))
                        {
                            // The dictionary indexer throws when no delegate was stored for this
                            // ID; the catch below turns that into a log entry.
                            ListChangedEventHandler brokenRuleDelegate = mMediaServerBrokenRulesListChangedEventDelegates[lMediaServer.ID];
                            lMediaServer.BrokenRulesCollection.ListChanged -= brokenRuleDelegate;
                            mMediaServerBrokenRulesListChangedEventDelegates.Remove(lMediaServer.ID);

                            PropertyChangedEventHandler propertyChangedDelegate = mMediaServerPropertyChangedDelegates[lMediaServer.ID];
                            lMediaServer.PropertyChanged -= propertyChangedDelegate;
                            mMediaServerPropertyChangedDelegates.Remove(lMediaServer.ID);

							// If the media server has been edited but not saved, reload it from the database to revert the state.
                            if (lMediaServer.IsDirty)
                            {
                                // Reload returns a new instance, and the variable now points to
                                // it, so the swap and the panel update use the reverted object.
                                lMediaServer = lMediaServer.Reload();
                            }

                            // replace the instance in the collection
                            DataSource.SelectedMediaServers.Swap(lMediaServer);

                            // Tag is cast to Guid for every panel, which relies on each panel
                            // having been tagged with its server ID.
                            KryptonHeaderGroup lBrokenRulesPanel = mBrokenRulesPanels.FirstOrDefault(panel => ((Guid)panel.Tag).Equals(lMediaServer.ID));
                            if (lBrokenRulesPanel != null)
                            {
                                lBrokenRulesPanel.ValuesPrimary.Heading = lMediaServer.Name;

                                // set the data source of broken rule grid for this media server to reset it (doesn't re-add the delegates)
                                lBrokenRulesPanel.Controls.OfType<KryptonGroupPanel>().First().Controls.OfType<BrokenRulesGrid>().First().DataSource = GetBrokenRulesInfoListFor(lMediaServer, true);
                                int lErrorCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Error);
                                int lWarningCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Warning);
                                int lInfoCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Information);

                                lBrokenRulesPanel.ValuesSecondary.Heading = string.Format(Resources.BrokenRulesSummary, lErrorCount, lWarningCount, lInfoCount);
                                this.SetHeaderPalleteBasedOnBrokenRuleCounts(lBrokenRulesPanel, lErrorCount, lWarningCount, lInfoCount);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Debug, "SyncProgressPage - BusinessObjectContainers_RemovedItem() {0}", ex);
            }
        }

        /// <summary>
        /// When an item is added to the container list after the report has panels, re-hooks the
        /// server it holds; this pairs with RemovedItem, which detached the server's delegates when
        /// its container closed.
        /// </summary>
        private void BusinessObjectContainers_ListChanged(object sender, ListChangedEventArgs e)
        {
            // NewIndex is checked against Count because the list may have changed again before
            // this handler reads it.
            if (mBrokenRulesPanels != null && mBrokenRulesPanels.Any() && e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex < App.BusinessObjectContainers.Count)
            {
                // check to see if this media server container being added is one that we want to resubscribe to the events for
                if (App.BusinessObjectContainers[e.NewIndex].GetDataSourceType() == typeof(ICP3300MediaServer))
                {
                    var lMediaServer = App.BusinessObjectContainers[e.NewIndex].FirstEntity as ICP3300MediaServer;
                    hookMediaServerEvents(lMediaServer);
                }
            }
        }

        /// <summary>
        /// Attaches a broken-rules handler and a name handler to a selected server, once per server
        /// ID; null and unselected servers are ignored, and a delegate built for an ID already
        /// present is discarded.
        /// </summary>
        private void hookMediaServerEvents(Entity<MediaServerBase> aMediaServer)
        {
            if (aMediaServer != null)
            {
                
                if (DataSource.SelectedMediaServers.Any(ms => ms.ID.Equals(aMediaServer.ID)))
                {
                    // The handlers capture the ID, not the instance, and look up the current
                    // instance in the media server category on each event, so they follow reloads
                    // and swaps.
                    Guid lMediaServerID = aMediaServer.ID;
                    ListChangedEventHandler lNewBrokenRuleDelegate = (aSender, aListChangedArgs) =>
                        {
                            MediaServerBase lMediaServer = (MediaServerBase)App.Categories.FindByID(App.MediaServerCategoryIdentifier).FindDataSourceItemByID(lMediaServerID);

                            KryptonHeaderGroup lBrokenRulesPanel = mBrokenRulesPanels.FirstOrDefault(panel => ((Guid)panel.Tag).Equals(lMediaServer.ID));

                            if (lBrokenRulesPanel != null)
                            {
                                if (!lBrokenRulesPanel.IsDisposed)
                                {
                                    // BeginInvoke queues the grid refresh on the panel's thread
                                    // and returns at once, so the rules list raising the event is
                                    // not held up while the grid is rebuilt.
                                    lBrokenRulesPanel.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            // False skips Validate here, since the event comes
                                            // from the rules collection itself and validating
                                            // again would change it while it is notifying.
                                            lBrokenRulesPanel.Controls.OfType<KryptonGroupPanel>().First().Controls.OfType<BrokenRulesGrid>().First().DataSource = GetBrokenRulesInfoListFor(lMediaServer, false);
                                            int lErrorCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Error);
                                            int lWarningCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Warning);
                                            int lInfoCount = GetBrokenRulesCountFor(lMediaServer, RuleSeverity.Information);

                                            lBrokenRulesPanel.ValuesSecondary.Heading = string.Format(Resources.BrokenRulesSummary, lErrorCount, lWarningCount, lInfoCount);

                                            this.SetHeaderPalleteBasedOnBrokenRuleCounts(lBrokenRulesPanel, lErrorCount, lWarningCount, lInfoCount);
                                        }));
                                }
                            }
                        };

                    if(!mMediaServerBrokenRulesListChangedEventDelegates.ContainsKey(lMediaServerID))
                    {
                        aMediaServer.BrokenRulesCollection.ListChanged += lNewBrokenRuleDelegate;

                        mMediaServerBrokenRulesListChangedEventDelegates.Add(lMediaServerID, lNewBrokenRuleDelegate);
                    }

                    
                    PropertyChangedEventHandler lNewPropertyChangedDelegate = (aSender, aPropertyHasChangedArgs) =>
                        {
                            MediaServerBase lMediaServer = (MediaServerBase)App.Categories.FindByID(App.MediaServerCategoryIdentifier).FindDataSourceItemByID(lMediaServerID);

                            KryptonHeaderGroup lBrokenRulesPanel = mBrokenRulesPanels.FirstOrDefault(panel => ((Guid)panel.Tag).Equals(lMediaServer.ID));

                            if (lBrokenRulesPanel != null)
                            {
                                // Any property change rewrites the heading from the current name,
                                // whichever property changed.
                                lBrokenRulesPanel.ValuesPrimary.Heading = lMediaServer.Name;
                            }

                        };

                    if(!mMediaServerPropertyChangedDelegates.ContainsKey(lMediaServerID))
                    {
                        aMediaServer.PropertyChanged += lNewPropertyChangedDelegate;

                        mMediaServerPropertyChangedDelegates.Add(lMediaServerID, lNewPropertyChangedDelegate);
                    }
                }
            }
        }

		/// <summary>
		/// Collects a server's broken rules with a label for where each came from: for ICP3300
		/// servers the system option, SMDR options, COS and COR entries first, then the server's
		/// own rules; a failure while reading the sub-objects is logged and the rules gathered so
		/// far are kept.
		/// </summary>
		private static IEnumerable<BrokenRulesInfo> GetBrokenRulesInfoListFor(Entity<MediaServerBase> aMediaServer, bool aFirstTimeLoading)
		{
			var lBrokenRulesInfoList = new List<BrokenRulesInfo>();
			if (aMediaServer is ICP3300MediaServer)
			{
				try
				{
					var lICP3300MediaServer = (ICP3300MediaServer)aMediaServer;

					lBrokenRulesInfoList.AddRange(from aRule in lICP3300MediaServer.GetSystemOption().BrokenRulesCollection
												  select new BrokenRulesInfo(aRule, Resources.SystemOption));

					lBrokenRulesInfoList.AddRange(from aRule in lICP3300MediaServer.GetSmdrOptions().BrokenRulesCollection
												  select new BrokenRulesInfo(aRule, Resources.SMDROptions));

					// COS and COR entries are filtered with OfType<COS>, so only items of that
					// type contribute rules.
					lBrokenRulesInfoList.AddRange(lICP3300MediaServer.GetCosOptionsCollection().OfType<COS>().SelectMany(aCos => aCos.BrokenRulesCollection).Select(aRule => new BrokenRulesInfo(aRule, Resources.COS)));

					lBrokenRulesInfoList.AddRange(lICP3300MediaServer.GetCorOptionsCollection().OfType<COS>().SelectMany(aCor => aCor.BrokenRulesCollection).Select(aRule => new BrokenRulesInfo(aRule, Resources.COR)));
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Debug, "SyncProgressPage - GetBrokenRulesInfoListFor() {0}", ex);
				}
			}

			// needed to validate all rules again for first load
			if (aFirstTimeLoading)
			{
				aMediaServer.Validate();
			}

			// The server's own rules are read after the optional Validate, so on first load they
			// reflect a full validation.
			lBrokenRulesInfoList.AddRange(from aRule in aMediaServer.BrokenRulesCollection
				select new BrokenRulesInfo(aRule, aMediaServer.Name));

			return lBrokenRulesInfoList;
		}

		/// <summary>
		/// Counts rules of one severity: ICP3300 servers add their own, system option and SMDR
		/// option counts, with COS and COR not included; Callator5000 servers count only their own;
		/// any other type, or another severity value, gives 0. A server with 1 error, system option
		/// 2 and SMDR 0 gives 3.
		/// </summary>
		private static int GetBrokenRulesCountFor(MediaServerBase aMediaServer, RuleSeverity aRuleSeverity)
		{
			int lRuleCount = 0;

			if (aMediaServer is ICP3300MediaServer)
			{
				var lICP3300MediaServer = aMediaServer as ICP3300MediaServer;

				switch (aRuleSeverity)
				{
					case RuleSeverity.Error:
						lRuleCount = lICP3300MediaServer.BrokenRulesCollection.ErrorCount
							+ lICP3300MediaServer.GetSystemOption().BrokenRulesCollection.ErrorCount
							+ lICP3300MediaServer.GetSmdrOptions().BrokenRulesCollection.ErrorCount;
						break;
					case RuleSeverity.Information:
						lRuleCount = lICP3300MediaServer.BrokenRulesCollection.InformationCount
							+ lICP3300MediaServer.GetSystemOption().BrokenRulesCollection.InformationCount
							+ lICP3300MediaServer.GetSmdrOptions().BrokenRulesCollection.InformationCount;
						break;
					case RuleSeverity.Warning:
						lRuleCount = lICP3300MediaServer.BrokenRulesCollection.WarningCount
							+ lICP3300MediaServer.GetSystemOption().BrokenRulesCollection.WarningCount
							+ lICP3300MediaServer.GetSmdrOptions().BrokenRulesCollection.WarningCount;
						break;
				}
			}
			else if (aMediaServer is Callator5000MediaServer)
			{
				var lCallator5000MediaServer = aMediaServer as Callator5000MediaServer;

				switch (aRuleSeverity)
				{
					case RuleSeverity.Error:
						lRuleCount = lCallator5000MediaServer.BrokenRulesCollection.ErrorCount;
						break;
					case RuleSeverity.Information:
						lRuleCount = lCallator5000MediaServer.BrokenRulesCollection.InformationCount;
						break;
					case RuleSeverity.Warning:
						lRuleCount = lCallator5000MediaServer.BrokenRulesCollection.WarningCount;
						break;
				}
			}

			return lRuleCount;
		}

		private static void OnMediaSyncMessagerCancelJobs(object sender, CancelJobEventArgs args)
		{
		}

		/// <summary>
		/// Raised by the messager, possibly off the UI thread, so every UI change goes through
		/// Invoke, which blocks until the UI thread has run it.
		/// </summary>
		private void OnMediaSyncMessagerProgressUpdate(object sender, ProgressUpdateEventArgs args)
		{
			// The first update of a resumed sync ends the marquee started in LoadState.
			if (DataSource.SyncWasInProgress && (mSyncProgressPanel.OverallPhaseProgressBar.ProgressStyle == ProgressBarStyles.WaitingGradient))
			{
				Invoke(new MethodInvoker(() => mSyncProgressPanel.SetOverallProgressBarToDefault()));
			}

			// While a cancel is pending, each non-final update repeats the cancel request and its
			// own contents are ignored.
			if (args.Phase.Step != Phase.PhaseStep.Finish && mCancelRequested)
			{
				CancelButton_Click(sender, EventArgs.Empty);
				return;
			}

			if (args.Phase.Step == Phase.PhaseStep.Finish)
			{
				// The configuration delta is stored before the UI work because the device-sync
				// report builds its tree from it.
				DataSource.DSYourSiteConfigChanges = args.GetYourSiteDelta();

				Invoke(new MethodInvoker(() =>
				                         	{
												mSyncProgressPanel.OverallPhaseProgressBar.Value = 100;
												mSyncProgressPanel.OverallPhaseStatusText = args.Status == ProgressStatus.Canceled ? Resources.Canceled : string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());

												// Closes without a report when the sync was
												// cancelled, or when a device-sync commit succeeded
												// and no settings report is wanted; a failure or a
												// preview always goes to the report.
												if (args.Status == ProgressStatus.Canceled ||
													DataSource.IsDeviceSync && args.Status == ProgressStatus.Succeeded && DataSource.Commit)
												{
                                                    mCancelTimer.Stop();

													if(DataSource.ShowPBXSettingsReport && args.Status != ProgressStatus.Canceled)
													{
														// Clearing IsDeviceSync makes GenerateReport take
														// the broken-rules path instead of rebuilding the
														// change tree.
														DataSource.IsDeviceSync = false;

														GenerateReport(args);
													}
													else
													{
														RefreshMediaServers();
														mTab.Close();
													}
												}
												else
												{
													GenerateReport(args);
												}

												// The application is told the sync stopped on every
												// Finish, whichever way the branch above went.
												NotifyAppPbxSynchronizationStopped(sender);
											}));
				// Runs after Invoke has returned, so the report setup has already started when the
				// enterprise is marked idle.
				Enterprise.SyncIsActive = false;
			}
			else if (args.Phase.Step == Phase.PhaseStep.Read)
			{
				Invoke(new MethodInvoker(() =>
				{
					// The current job is fetched once, on the first Read update, and kept for the
					// report and cancel logging.
					if (mCurrentJob == null)
					{
						mCurrentJob = App.PbxConfig.JobHistory.GetCurrentJob();
						mSyncProgressPanel.SyncJobDetails.GetDetailsFrom(mCurrentJob);
					}

					mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());
					if (mSyncProgressPanel.OverallPhaseProgressBar.Value < 5)
					{
						// add 5% to give a sense of progression, even if it takes a while
						mSyncProgressPanel.OverallPhaseProgressBar.Value = 5;
					}

					if (args.SubPhase != null)
					{
						mSyncProgressPanel.TreeView.Visible = true;

						// give the sub phase a max value of the number of steps minus one, times the number of media servers
						double lTotalSubSteps = (Enum.GetValues(typeof (SubPhase.SubPhaseStep)).Length - 1)*
												DataSource.SelectedMediaServers.Count;

						double lPBXEndProgressBar = DataSource.Commit ? 80 : 90;

						// With a SubPhaseStep of 5 values there are 4 sub-steps; with 3 servers
						// that makes 12; if 6 are done and Commit is false, 6/12 × 90 = 45, so the
						// bar shows 50; the Read phase thus spans 5 to 85 with Commit and 5 to 95
						// without.
						double lProgressBarValue = ((mSyncProgressPanel.UpdateMediaServerSubPhaseProgress(args)/lTotalSubSteps)*(lPBXEndProgressBar));
						mSyncProgressPanel.OverallPhaseProgressBar.Value = (int)(5 + lProgressBarValue);
					}
					else
					{
						mSyncProgressPanel.TreeView.Visible = false;
					}

					mSyncProgressPanel.ForceResize();
				}));
			}
			else if (args.Phase.Step == Phase.PhaseStep.ActiveDirectorySync)
			{
				Invoke(new MethodInvoker(() =>
				                         	{
				                         		mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());
				                         		mSyncProgressPanel.TreeView.Visible = false;
				                         		mSyncProgressPanel.ForceResize();
				                         		// The later phases use fixed values: 85 or 95 here,
				                         		// 90 or 95 for Synchronize, 97 for Commit, 99 for
				                         		// writing and 100 at Finish, so the bar only moves
				                         		// forward.
				                         		mSyncProgressPanel.OverallPhaseProgressBar.Value = DataSource.Commit ? 85 : 95;
				                         	}));
			}
			else if (args.Phase.Step == Phase.PhaseStep.Synchronize)
			{
				Invoke(new MethodInvoker(() =>
				                         	{
				                         		mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());
				                         		mSyncProgressPanel.OverallPhaseProgressBar.Value = DataSource.Commit ? 90 : 95;
				                         	}));
			}
			else if (args.Phase.Step == Phase.PhaseStep.Commit)
			{
				Invoke(new MethodInvoker(() =>
				                         	{
				                         		mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());
				                         		mSyncProgressPanel.OverallPhaseProgressBar.Value = 97;
				                         	}));
			}
			else if (args.Phase.Step == Phase.PhaseStep.WritingToYourSite)
			{
				Invoke(new MethodInvoker(() =>
												{
													mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, args.Phase.Step.ConvertToString());
													mSyncProgressPanel.OverallPhaseProgressBar.Value = 99;
												}));
			}
		}

		/// <summary>
		/// Replaces the progress view with a report: the failed case fills error details at once, a
		/// preview or report of a non-device sync builds one broken-rules panel per server on a
		/// worker, and a device-sync preview builds the change tree.
		/// </summary>
		private void GenerateReport(ProgressUpdateEventArgs args)
		{
            if (mCurrentJob != null)
            {
                // The job row is read again by ID so its end time and duration reflect the
                // finished job.
                mCurrentJob = App.PbxConfig.JobHistory.FindById(mCurrentJob.Id);
            }

			mTab.Controls.Remove(mSyncProgressPanel);

			mTab.LoadingStatusPanel.StatusText = Resources.GeneratingReportMessage;
			mTab.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
			mTab.LoadingStatusPanel.CancelButton.Visible = true;
			mTab.LoadingStatusPanel.ForceResize();
			mTab.ShowPageLoadingStatusPanel();

			// A worker that is still busy cannot be started again, so it is asked to cancel. The
			// worker is then always replaced with a new one, so that the handlers added below
			// attach to a fresh worker with no old handlers.
			if (mBackgroundWorker.IsBusy)
			{
				mBackgroundWorker.CancelAsync();
			}
			mBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

			// ProgressChanged is raised on the thread that started the worker, here the UI thread,
			// so it can touch the loading panel directly; a ProgressInfo state sets maximum, text
			// and style, and the value is applied only when the bar is not a marquee.
			mBackgroundWorker.ProgressChanged += (sender, progressArgs) =>
				{
					if (progressArgs.UserState != null)
					{
						var lProgressInfo = (ProgressInfo)progressArgs.UserState;
						mTab.LoadingStatusPanel.ProgressBar.Maximum = lProgressInfo.ProgressMaxValue;
						mTab.LoadingStatusPanel.StatusText = lProgressInfo.StatusMessage;
						mTab.LoadingStatusPanel.ProgressBar.Style = lProgressInfo.ProgressStyle;
						mTab.LoadingStatusPanel.ForceResize();
					}

					if (mTab.LoadingStatusPanel.ProgressBar.Style != ProgressBarStyle.Marquee)
					{
						mTab.LoadingStatusPanel.ProgressBar.Value = progressArgs.ProgressPercentage;
					}

					mTab.LoadingStatusPanel.Refresh();
				};

			// For a failed sync no DoWork or completion handler is added, so the worker started at
			// the end does no work; the finally hides the loading panel even if building the
			// details throws.
			if (args.Status == ProgressStatus.Failed)
			{
				try
				{
					HideDeviceSyncControls();

					headerGroupReportResults.Panel.Controls.Clear();
					headerGroupSyncReport.ValuesPrimary.Image = Resources.error;
					headerGroupSyncReport.ValuesPrimary.Heading = string.Format(Resources.SyncFailed, Common.LogsDir);
					headerGroupReportResults.HeaderVisiblePrimary = false;

					var lSyncJobDetails = new SyncJobDetails();
					TimeSpan? lTimeSpan = null;
					// mCurrentJob could be null here if there was a failure without a job having been created yet.
					if (mCurrentJob != null)
					{
						lSyncJobDetails.GetDetailsFrom(mCurrentJob);
						lSyncJobDetails.GetDetailsFrom(DataSource.SelectedMediaServers);
                        lSyncJobDetails.ShowEndTime(mCurrentJob.EndTime);
						lTimeSpan = mCurrentJob.Duration();
                    }
                    // With no job, lTimeSpan stays null and string.Format puts an empty string in
                    // its place.
                    headerGroupSyncReport.ValuesSecondary.Heading = string.Format(Resources.SyncDuration, lTimeSpan);
                    lSyncJobDetails.GetDetailsFrom(DataSource.MisyncMessage);
					lSyncJobDetails.ShowError(args);
					headerGroupReportResults.Panel.Controls.Add(lSyncJobDetails);
					lSyncJobDetails.Dock = DockStyle.Fill;
				}
				finally
				{
					mTab.HidePageLoadingStatusPanel();
				}
			}
            else if (!DataSource.IsDeviceSync)
			{
				HideDeviceSyncControls();

				RefreshMediaServers();
				headerGroupReportResults.HeaderVisiblePrimary = false;

				if (mTab != null)
				{
					// The maximum is twice the server count; the completion handler adds 1 per
					// server panel, so with 3 servers the maximum is 6 and 3 increments are made.
					mTab.LoadingStatusPanel.ProgressBar.Maximum = DataSource.SelectedMediaServers.Count() * 2;
					mTab.LoadingStatusPanel.StatusText = Resources.GeneratingReportMessage;
					mTab.LoadingStatusPanel.ForceResize();
					mTab.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
				}

				// Runs on the worker thread and only aligns object references; all control
				// creation waits for RunWorkerCompleted, which runs on the UI thread.
				mBackgroundWorker.DoWork += (aDoWorkSender, aDoWorkArgs) => GridHelper.SynchronizeObjectReferences(DataSource.SelectedMediaServers);

				mBackgroundWorker.RunWorkerCompleted += (aCompletedSender, aCompletedArgs) =>
					{
						// Every selected server is validated before its rule counts are read, so
						// the headers show current results.
						DataSource.SelectedMediaServers.OfType<MediaServerBase>().ToList().ForEach(ms => ms.Validate());

                        headerGroupSyncReport.ValuesSecondary.Heading = string.Format(Resources.SyncDuration, mCurrentJob != null ? mCurrentJob.Duration().ToString() : "00:00");
						headerGroupReportResults.Panel.Controls.Clear();
						mTab.LoadingStatusPanel.StatusText = Resources.GeneratingReportMessage;
						mTab.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Blocks;
						mTab.LoadingStatusPanel.ForceResize();
						mTab.LoadingStatusPanel.Refresh();

                        #region Add Media Server Broken Rule Grids

						// Each server gets a collapsed header group with its rules grid, a summary
						// heading, a colour by worst severity and an Edit button, and is added to
						// mBrokenRulesPanels for later lookups.
						DataSource.SelectedMediaServers.OfType<MediaServerBase>().ToList().ForEach(ms =>
						{
							var brokenRules = new BrokenRulesGrid { 
								DataSource = GetBrokenRulesInfoListFor(ms, true), 
								Dock = DockStyle.Top 
							};

							var lMediaServerControl = new KryptonHeaderGroup();
							KryptonHeaderGroup headerGroup = lMediaServerControl;

							//
							// kryptonHeaderGroup
							//
							var buttonSpecHeaderCollapse = new ButtonSpecHeaderGroup();
							var buttonOpenDetailedPage = new ButtonSpecHeaderGroup();

                            int lErrorCount = GetBrokenRulesCountFor(ms, RuleSeverity.Error);
                            int lWarningCount = GetBrokenRulesCountFor(ms, RuleSeverity.Warning);
                            int lInfoCount = GetBrokenRulesCountFor(ms, RuleSeverity.Information);

							headerGroup.AutoSize = true;
							headerGroup.ButtonSpecs.AddRange(new[] {
                                buttonOpenDetailedPage, 
								buttonSpecHeaderCollapse});
							headerGroup.Dock = DockStyle.Top;
							headerGroup.Location = new System.Drawing.Point(0, 0);
							headerGroup.Name = "kryptonHeaderGroup";
							headerGroup.Panel.Controls.Add(brokenRules);
							headerGroup.Size = new System.Drawing.Size(489, 35);
							headerGroup.TabIndex = 0;
							headerGroup.Text = " ";
							headerGroup.ValuesPrimary.Description = string.Empty;
							headerGroup.ValuesPrimary.Heading = ms.Name;
							headerGroup.ValuesPrimary.Image = null;
                            headerGroup.ValuesSecondary.Description = string.Empty;
                            headerGroup.ValuesSecondary.Heading = string.Format(Resources.BrokenRulesSummary, lErrorCount, lWarningCount, lInfoCount);
                            headerGroup.ValuesSecondary.Image = null;
							headerGroup.CollapseTarget = HeaderGroupCollapsedTarget.CollapsedToBoth;
							headerGroup.Collapsed = true;
							headerGroup.HeaderPositionSecondary = VisualOrientation.Top;
							// The ID in Tag is how the event handlers find this panel again.
							headerGroup.Tag = ms.ID;
							// A double-click on the header presses the collapse button, toggling
							// the panel.
							headerGroup.DoubleClick += (aSender, aEventArgs) => buttonSpecHeaderCollapse.PerformClick();
							//
							// buttonSpecHeaderCollapse
							//
							buttonSpecHeaderCollapse.ExtraText = "";
							buttonSpecHeaderCollapse.Image = null;
							buttonSpecHeaderCollapse.Text = "";
							buttonSpecHeaderCollapse.ToolTipImage = null;
							buttonSpecHeaderCollapse.Type = PaletteButtonSpecStyle.ArrowDown;
							buttonSpecHeaderCollapse.UniqueName = "905BDE7D6E37470F905BDE7D6E37470F";

                            buttonOpenDetailedPage.Edge = PaletteRelativeEdgeAlign.Near;
                            buttonOpenDetailedPage.ExtraText = "";
                            buttonOpenDetailedPage.Image = null;
                            buttonOpenDetailedPage.Style = PaletteButtonStyle.Standalone;
                            buttonOpenDetailedPage.Text = Resources.Edit;
                            buttonOpenDetailedPage.ToolTipImage = null;
                            buttonOpenDetailedPage.UniqueName = "A41A41E4CD294039A41A41E4CD294039";
                            Guid lMediaServerID = ms.ID;
                            Type lMediaServerType = ms.GetType();
                            // Opens the server's existing edit container or, if none is open,
                            // loads the server by the captured ID and wraps it in a new container;
                            // capturing ID and type keeps the handler from holding the object that
                            // a reload later replaces.
                            buttonOpenDetailedPage.Click += (aSender, aEventArgs) =>
                            {
                                IBusinessObjectContainer lBusinessObjectContainer = App.BusinessObjectContainers.FindByID(lMediaServerID);
                                if (lBusinessObjectContainer== null)
                                {
                                    MediaServerBase lMediaServer = null;
                                    if (typeof (MediaServerBase).IsAssignableFrom(lMediaServerType))
                                    {
                                        lMediaServer = MediaServerBase.GetByID(lMediaServerID);
                                    }
                                    lBusinessObjectContainer = new BusinessObjectContainer(lMediaServer);
                                }
                                App.SaveButtonEnabled = true;
                                lBusinessObjectContainer.Show();
                            };

							headerGroup.Dock = DockStyle.Top;

							SetHeaderPalleteBasedOnBrokenRuleCounts(headerGroup, lErrorCount, lWarningCount, lInfoCount);

							// Events are hooked on the instance held by the media server category,
							// not on ms, so edits made in an open container update this panel.
							MediaServerBase lMediaServerContainerMediaServer = App.Categories.FindByID(App.MediaServerCategoryIdentifier).FindDataSourceItemByID(ms.ID) as MediaServerBase;

							this.hookMediaServerEvents(lMediaServerContainerMediaServer);

							mBrokenRulesPanels.Add(lMediaServerControl);
							headerGroupReportResults.Panel.Controls.Add(lMediaServerControl);
							mTab.LoadingStatusPanel.ProgressBar.Increment(1);
							mTab.LoadingStatusPanel.Refresh();
						});

						// The last panel is expanded so at least one report shows its rules
						// without a click.
						mBrokenRulesPanels.Last().Collapsed = false;
						#endregion

						// Unhooking before hooking keeps a single subscription when the report is
						// built more than once.
						this.unhookBusinessObjectContainerEvents();
						this.hookBusinessObjectContainerEvents();

						mTab.HidePageLoadingStatusPanel();

					};
			}
			else
			{
				#region Run in device sync mode

				// Device-sync mode shows the configuration changes as a tree so the user can
				// commit or discard them.
				mTab.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
				mTab.LoadingStatusPanel.ForceResize();

				treeViewDeviceSelection.TreeView.Nodes.Clear();

				//skin tree view
				treeViewDeviceSelection.TreeView.Office2007ScrollBars =
				treeViewDeviceSelection.TreeView.ThemesEnabled = true;

				//checkbox configuration
				treeViewDeviceSelection.TreeView.ShowCheckBoxes = true;
				treeViewDeviceSelection.TreeView.InteractiveCheckBoxes = true;
				treeViewDeviceSelection.TreeView.FullRowSelect = true;

				treeViewDeviceSelection.TreeView.OwnerDrawNodes =
				treeViewDeviceSelection.TreeView.HotTracking =
				treeViewDeviceSelection.TreeView.ShowLines = true;

				treeViewDeviceSelection.TreeView.AllowKeyboardSearch = true;

				mBackgroundWorker.DoWork += (doWorkSender, doWorkArgs) =>
					{
						mBackgroundWorker.ReportProgress(0, new ProgressInfo(Resources.Loading, 100, ProgressBarStyle.Marquee));
						// The tree is built on the UI thread through Invoke. Progress is reported as a
						// marquee because the number of nodes is not known in advance.
						Invoke(new MethodInvoker(() =>
						{
						treeViewDeviceSelection.DSYourSiteConfigChanges = DataSource.DSYourSiteConfigChanges;
						treeViewDeviceSelection.BuildEnterpriseTreeView(null, mBackgroundWorker);

						// Node 0 is the enterprise root built by BuildEnterpriseTreeView and stays
						// as the anchor for the employee nodes.
						TreeNodeAdv lEnterpriseNode = treeViewDeviceSelection.TreeView.Nodes[0];

						mBackgroundWorker.ReportProgress(0, new ProgressInfo(Resources.Loading, 100, ProgressBarStyle.Marquee));

						// Without a delta only the enterprise tree is shown; with one, the
						// selected servers' device subtrees are built and checked, every unchecked
						// node except the root is removed, and employee and employee group nodes
						// are added.
						if (DataSource.DSYourSiteConfigChanges != null)
						{
							treeViewDeviceSelection.GetAllMediaServerNodesMatching(DataSource.SelectedMediaServers).ToList().ForEach(n =>
							{
								treeViewDeviceSelection.BuildMediaServerDevicesSubTree(n, mBackgroundWorker);

								n.Checked = true;
							});

							treeViewDeviceSelection.GetAllUnCheckedNodes(lEnterpriseNode, true).OfType<TreeNodeAdv>().ToList().ForEach(node =>
							{
								if (!node.Equals(lEnterpriseNode))
								{
									node.Remove();
								}
							});

							treeViewDeviceSelection.BuildEmployeeNode(lEnterpriseNode, mBackgroundWorker);
							treeViewDeviceSelection.BuildEmployeeGroupNode(lEnterpriseNode, mBackgroundWorker);
						}
						}));
					};

				// Runs on the UI thread after the tree is built: shows the job duration, expands
				// the root and hides the checkboxes, which were used to mark the nodes to keep.
				mBackgroundWorker.RunWorkerCompleted += (completedSender, completedArgs) =>
				                                        	{
				                                        		headerGroupSyncReport.ValuesSecondary.Heading =  string.Format(Resources.SyncDuration, mCurrentJob != null ? mCurrentJob.Duration().ToString() : "00:00");
				                                        		mTab.LoadingStatusPanel.StatusText = Resources.GeneratingReportMessage;
				                                        		mTab.LoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Blocks;
				                                        		mTab.LoadingStatusPanel.ForceResize();
				                                        		mTab.LoadingStatusPanel.Refresh();

				                                        		TreeNodeAdv lFirstNode = treeViewDeviceSelection.TreeView.Nodes[0];
				                                        		lFirstNode.Expand();

				                                        		treeViewDeviceSelection.TreeView.ShowCheckBoxes = false;

				                                        		mTab.HidePageLoadingStatusPanel();
				                                        	};

                #endregion

			}
			// Started for all three branches; handlers must be attached before this call.
			mBackgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Passes the same SyncPreview so listeners can read the result of this sync.
		/// </summary>
		private void NotifyAppPbxSynchronizationStopped(object sender)
		{
			App.TriggerPbxSynchronizationStopped(sender, new PbxSynchronizationEventArgs { SyncPreview = DataSource });
		}

        /// <summary>
        /// Used by the failed and broken-rules reports, where Commit, Discard and Modify have no
        /// meaning.
        /// </summary>
        private void HideDeviceSyncControls()
        {
            headerChooseOption.Visible = buttonCommit.Visible = buttonDiscard.Visible = buttonModify.Visible = false;
        }

        #region Button Events

		/// <summary>
		/// Can be called from the button on the UI thread or from the progress handler on another
		/// thread, so the status text goes through Invoke; each call sends another cancel job and
		/// restarts the timer.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			Invoke(new MethodInvoker(() => mSyncProgressPanel.OverallPhaseStatusText = Resources.Cancelling));

			mMediaSyncMessanger.SendCancelJob();

            // The log text defaults to "job info unknown" when no job or metadata exists; if the
            // metadata cannot be read as a MisyncMessage the error is logged at Debug and the text
            // stays empty.
            var jobDebugInfo = new StringBuilder("job info unknown");
            if (mCurrentJob != null && !string.IsNullOrEmpty(mCurrentJob.JobMetadata))
            {
                jobDebugInfo = new StringBuilder();
                try
                {
                    var misyncMsg = Serializer.FromXml<MisyncMessage>(mCurrentJob.JobMetadata);
                    if (misyncMsg != null)
                    {
                        jobDebugInfo.AppendFormat("Cancel Sync requested for: Job Id {0} Requested By {1}", mCurrentJob.Id, misyncMsg.RequesterIdentity);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Debug, "SyncProgressPage - CancelButton_Click. {0}", ex);                    
                }
            }
            Logger.Log(Level.Info, "Cancel Sync requested for: {0}", jobDebugInfo);
			
			mCancelRequested = true;

			mCancelTimer.Start();
		}

		/// <summary>
		/// Reruns the sync as a commit, reusing the progress view with Cancel hidden;
		/// SkipReadPBXData and Commit are set before queueing so ExecuteSync sees them, and Commit
		/// also lowers the Read phase's share of the bar and changes how Finish closes the page.
		/// </summary>
		private void buttonCommit_Click(object sender, EventArgs e)
		{
			Enterprise.SyncIsActive = true;
            mTab.Controls.Add(mSyncProgressPanel);
			mSyncProgressPanel.Dock = DockStyle.Fill;
			mSyncProgressPanel.Visible = true;
			mSyncProgressPanel.BringToFront();
            mSyncProgressPanel.CancelButton.Visible = false;

			mSyncProgressPanel.SetOverallProgressBarToMarquee();
			mSyncProgressPanel.OverallPhaseStatusText = string.Format(Resources.SyncOverallPhaseText, Phase.PhaseStep.Commit.ConvertToString());

			mSyncProgressPanel.OverallPhaseProgressBar.Maximum = 100;
			mSyncProgressPanel.InitializeMediaServerSubPhaseTreeView(DataSource.SelectedMediaServers);
			mSyncProgressPanel.ForceResize();


			DataSource.SkipReadPBXData = true;
			DataSource.Commit = true;
			// The commit runs ExecuteSync on a pool thread, as LoadState does.
			ThreadPool.QueueUserWorkItem(cb => DataSource.ExecuteSync());
		}

		/// <summary>
		/// Closes the tab without committing; the previewed changes are not applied.
		/// </summary>
		private void buttonDiscard_Click(object sender, EventArgs e)
		{
			mTab.Close();
		}

		/// <summary>
		/// Restarts the sync wizard at device selection with the same SyncPreview on a pool thread,
		/// then closes this tab.
		/// </summary>
		private void buttonModify_Click(object sender, EventArgs e)
		{
			ThreadPool.QueueUserWorkItem(cb => App.PerformPbxSynchronization(sender,
                    new PbxSynchronizationEventArgs { SkipToDeviceSelectionStep = true, SyncPreview = DataSource }));

			mTab.Close();
		}

        #endregion Button Events

		/// <summary>
		/// Only stops the one-shot timer; nothing else happens when 30 seconds pass after a cancel.
		/// </summary>
		private void mCancelTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			mCancelTimer.Stop();
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposing components also disposes the three palettes, which were created with it as
		/// their container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the report header group holds the results group, with the device tree,
		/// and the option header with Commit, Discard and Modify; the palettes give the red, yellow
		/// and green headers used for rule severity.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncProgressPage));
			this.headerGroupSyncReport = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.headerGroupReportResults = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.treeViewDeviceSelection = new YourSiteExplorer.Controls.DSYourSiteSyncTree();
			this.headerChooseOption = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.buttonCommit = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonDiscard = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonModify = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.kryptonPaletteError = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
			this.kryptonPaletteWarning = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
			this.kryptonPaletteValid = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncReport.Panel)).BeginInit();
			this.headerGroupSyncReport.Panel.SuspendLayout();
			this.headerGroupSyncReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerGroupReportResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerGroupReportResults.Panel)).BeginInit();
			this.headerGroupReportResults.Panel.SuspendLayout();
			this.headerGroupReportResults.SuspendLayout();
			this.SuspendLayout();
			//
			// kryptonHeader
			//
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
			this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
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
			this.panelContentContainer.Controls.Add(this.headerGroupSyncReport);
			resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			//
			// panelBaseHeader
			//
			resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
			//
			// headerGroupSyncReport
			//
			resources.ApplyResources(this.headerGroupSyncReport, "headerGroupSyncReport");
			this.headerGroupSyncReport.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.headerGroupSyncReport.Name = "headerGroupSyncReport";
			//
			// headerGroupSyncReport.Panel
			//
			this.headerGroupSyncReport.Panel.Controls.Add(this.headerGroupReportResults);
			this.headerGroupSyncReport.Panel.Controls.Add(this.headerChooseOption);
			this.headerGroupSyncReport.Panel.Controls.Add(this.buttonCommit);
			this.headerGroupSyncReport.Panel.Controls.Add(this.buttonDiscard);
			this.headerGroupSyncReport.Panel.Controls.Add(this.buttonModify);
			this.headerGroupSyncReport.ValuesPrimary.Heading = resources.GetString("headerGroupSyncReport.ValuesPrimary.Heading");
			this.headerGroupSyncReport.ValuesPrimary.Image = YourSiteExplorer.Properties.Resources.validationCheck;
			this.headerGroupSyncReport.ValuesSecondary.Heading = resources.GetString("headerGroupSyncReport.ValuesSecondary.Heading");
			//
			// headerGroupReportResults
			//
			resources.ApplyResources(this.headerGroupReportResults, "headerGroupReportResults");
			this.headerGroupReportResults.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.headerGroupReportResults.HeaderVisibleSecondary = false;
			this.headerGroupReportResults.Name = "headerGroupReportResults";
			//
			// headerGroupReportResults.Panel
			//
			resources.ApplyResources(this.headerGroupReportResults.Panel, "headerGroupReportResults.Panel");
			this.headerGroupReportResults.Panel.Controls.Add(this.treeViewDeviceSelection);
			this.headerGroupReportResults.ValuesPrimary.Heading = resources.GetString("headerGroupReportResults.ValuesPrimary.Heading");
			this.headerGroupReportResults.ValuesPrimary.Image = YourSiteExplorer.Properties.Resources.edit16x16;
			//
			// treeViewDeviceSelection
			//
			resources.ApplyResources(this.treeViewDeviceSelection, "treeViewDeviceSelection");
			this.treeViewDeviceSelection.Name = "treeViewDeviceSelection";
			//
			// headerChooseOption
			//
			resources.ApplyResources(this.headerChooseOption, "headerChooseOption");
			this.headerChooseOption.Name = "headerChooseOption";
			this.headerChooseOption.Values.Description = resources.GetString("headerChooseOption.Values.Description");
			this.headerChooseOption.Values.Heading = resources.GetString("headerChooseOption.Values.Heading");
			this.headerChooseOption.Values.Image = YourSiteExplorer.Properties.Resources.information;
			//
			// buttonCommit
			//
			resources.ApplyResources(this.buttonCommit, "buttonCommit");
			this.buttonCommit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonCommit.Name = "buttonCommit";
			this.buttonCommit.StateCommon.Content.LongText.Color1 = System.Drawing.Color.Black;
			this.buttonCommit.StateCommon.Content.LongText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
			this.buttonCommit.StateCommon.Content.LongText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
			this.buttonCommit.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			this.buttonCommit.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.buttonCommit.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(192, 255, 192);
			this.buttonCommit.Values.ExtraText = resources.GetString("buttonCommit.Values.ExtraText");
			this.buttonCommit.Values.Image = YourSiteExplorer.Properties.Resources.validationCheck;
			this.buttonCommit.Values.Text = resources.GetString("buttonCommit.Values.Text");
			this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
			//
			// buttonDiscard
			//
			resources.ApplyResources(this.buttonDiscard, "buttonDiscard");
			this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDiscard.Name = "buttonDiscard";
			this.buttonDiscard.StateCommon.Content.LongText.Color1 = System.Drawing.Color.Black;
			this.buttonDiscard.StateCommon.Content.LongText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
			this.buttonDiscard.StateCommon.Content.LongText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
			this.buttonDiscard.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			this.buttonDiscard.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.buttonDiscard.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(255, 192, 192);
			this.buttonDiscard.Values.ExtraText = resources.GetString("buttonDiscard.Values.ExtraText");
			this.buttonDiscard.Values.Image = YourSiteExplorer.Properties.Resources.exitword_icon_16;
			this.buttonDiscard.Values.Text = resources.GetString("buttonDiscard.Values.Text");
			this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
			//
			// buttonModify
			//
			resources.ApplyResources(this.buttonModify, "buttonModify");
			this.buttonModify.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.StateCommon.Content.LongText.Color1 = System.Drawing.Color.Black;
			this.buttonModify.StateCommon.Content.LongText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.True;
			this.buttonModify.StateCommon.Content.LongText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
			this.buttonModify.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			this.buttonModify.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.buttonModify.Values.ExtraText = resources.GetString("buttonModify.Values.ExtraText");
			this.buttonModify.Values.Image = YourSiteExplorer.Properties.Resources.edit16x16;
			this.buttonModify.Values.Text = resources.GetString("buttonModify.Values.Text");
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			//
			// kryptonPaletteError
			//
			this.kryptonPaletteError.Common.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			this.kryptonPaletteError.HeaderStyles.HeaderCommon.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(255, 192, 192);
			this.kryptonPaletteError.HeaderStyles.HeaderCommon.StateCommon.Back.Color2 = System.Drawing.Color.Red;
			//
			// kryptonPaletteWarning
			//
			this.kryptonPaletteWarning.Common.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.kryptonPaletteWarning.Common.StateCommon.Back.Color2 = System.Drawing.Color.Yellow;
			this.kryptonPaletteWarning.Common.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			//
			// kryptonPaletteValid
			//
			this.kryptonPaletteValid.Common.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(192, 255, 192);
			this.kryptonPaletteValid.Common.StateCommon.Back.Color2 = System.Drawing.Color.Green;
			this.kryptonPaletteValid.Common.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Black;
			//
			// SyncProgressPage
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SyncProgressPage";
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncReport.Panel)).EndInit();
			this.headerGroupSyncReport.Panel.ResumeLayout(false);
			this.headerGroupSyncReport.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerGroupSyncReport)).EndInit();
			this.headerGroupSyncReport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.headerGroupReportResults.Panel)).EndInit();
			this.headerGroupReportResults.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.headerGroupReportResults)).EndInit();
			this.headerGroupReportResults.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
