/*
 * The editor page for a SIP queue. When state loads, it binds the music-on-hold, abandon-callback
 * and in-queue workflow pickers to the queue's properties, makes membership read-only and moves
 * the media and agent workflow tabs to sit right after routing. For real-time queues, routing,
 * agent and media workflows are set up with property-change events switched off, and the queue is
 * marked clean afterwards. Tab switches go back to General until a media server is chosen. Saves
 * announced by the workflow manager refresh the matching workflow reference on the queue. Model
 * changes to the media workflow mark the page dirty; that handler is attached in hookEvents and
 * detached in unhookEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Csla;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Utils;
using CustomControls = jaltaRen.CustomControls;
using YourSiteExplorer.Workflow.Definitions;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Routing.Common;
using Elderix.Routing.Workflow.Presentation.Designer.Base;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class SIPQueuePage : QueuePageBase
    {
        #region ctor

        public SIPQueuePage()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region protected methods

        /// <summary>
        /// The pickers are configured and bound before base.LoadState runs; LoadCallflows and the
        /// tab reordering run after it.
        /// </summary>
        public override void LoadState()
        {
            // Binding for Music On Hold Collection Control
            this.AddBoundControl(new BindingInfo(ucMusicOnHold, SIPQueue.Properties.FKMusicOnHoldPlaylist.Name, false, true, mMustOnHoldLabel));
            // The picker shows the playlist name found by ID in the playlist lookup list, not the
            // raw key.
            ucMusicOnHold.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<PlaylistCollection>().FindNameByID(id);

            mAbandonCallbackQueuePicker.ShowLaunchButton = true;
            mAbandonCallbackQueuePicker.ShowClearButton = true;
            mAbandonCallbackWorkflowPicker.ShowLaunchButton = true;
            mAbandonCallbackWorkflowPicker.ShowClearButton = true;
            ucMusicOnHold.ShowLaunchButton = true;
            ucMusicOnHold.ShowClearButton = true;
            // Limits the work timer entry to at most eight hours.
            tmeWorkTimerValue.MaximumValue = new TimeSpan(8, 0, 0);

            mPasswordIsVisible = true;

            // If the media server is not set yet, offer the button to select it.
            if (DataSource.IsNew || DataSource.MediaServerRefId.Equals(Guid.Empty))
                ucMediaServer.ShowLaunchButton = true;

            // Membership is shown read-only: columns are locked and the left members grid is
            // collapsed.
            ShowReseizeTimerFields();
            SetMembershipToReadOnly();
            dualGridMembershipControl.CollapseLeftMembersGrid(true);

            // Each binding ties a picker and its label to one queue property; the label argument
            // is null for the in-queue workflow picker.
            BrowseEntityUtil.BindToEntityControlTo<SubroutineCollection>(this, mAbandonCallbackWorkflowPicker,
                mAbandonCallbackSubroutineLabel, QueueBase.Properties.OutboundCallbackWorkflowAbandonId, true);

            BrowseEntityUtil.BindToEntityControlTo<QueueCollection>(this, mAbandonCallbackQueuePicker,
               mAbandonCallbackQueueLabel, QueueBase.Properties.CallbackAbandonDestination, true);

            // queue-scope workflow               
            BrowseEntityUtil.BindToEntityControlTo<CallflowCollection>(this,
                InqueueWorkflowSelectionEntity, null, QueueBase.Properties.FKInQueueRoutingWorkflow, true);

            base.LoadState();

            LoadCallflows();

            // Example: if routing is at index 2, pos becomes 3 for the media tab and 4 for the
            // agent tab, so both follow routing in that order.
            var tabcollection = tabControlAdv.TabPages;
            int pos = tabcollection.IndexOf(mRoutingTabPage);
            tabcollection.MoveTabPage(tabcollection.IndexOf(mMediaWorkflowTab), ++pos);
            tabcollection.MoveTabPage(tabcollection.IndexOf(mAgentWorkflowTab), ++pos);

            // The voice options tab is visible only when the license type includes the Ivr flag.
            mVoiceOptionsTab.TabVisible = ActivityDefinitionHelper.GetLicenseType(App.LicenseInfo).HasFlag(IvrLicenseType.Ivr);

            ShowMembersLinkList = true;
        }

        /// <summary>
        /// Workflow setup runs only for real-time queues whose routing is not yet initialized;
        /// base.LoadCallflows runs in every case.
        /// </summary>
        protected override void LoadCallflows()
        {
            if (DataSource.IsRealTime && !mRoutingInitialized)
            {
                try
                {
                    // Property-changed events are off during setup, and MarkClean follows, so
                    // setup writes do not leave the queue dirty; the finally block turns events
                    // back on even if a setup step throws.
                    DataSource.RaisePropertyChangedEvents = false;
                    SetupRouting(WorkflowType.Queue);
                    SetupAgentWorkflow();
                    SetupMediaWorkflow();
                    DataSource.MarkClean();
                }
                finally
                {
                    DataSource.RaisePropertyChangedEvents = true;
                }
            }
            base.LoadCallflows();
        }

        /// <summary>
        /// Redirects, loads a workflow or defers to the base class, depending on the media server
        /// and the selected tab.
        /// </summary>
        protected override void OnTabControlSelectedIndexChanged(object sender, EventArgs args)
        {
            TabPageAdv tabpage = ((Syncfusion.Windows.Forms.Tools.TabControlAdv)sender).SelectedTab;

            // Any tab change without a media server snaps back to the General tab and runs
            // Validate on the queue.
            if (DataSource.MediaServerRefId.Equals(Guid.Empty))
            {
                tabControlAdv.SelectedTab = mGeneralTab;
                DataSource.Validate();
            }
            else if (tabpage != null && tabpage.Equals(mMediaWorkflowTab) && DataSource != null && DataSource.FKMediaWorkflow != Guid.Empty)
            {
                // The media workflow is loaded into mMediaWorkflowHost with the queue's platform
                // type and media server, only when FKMediaWorkflow is set.
                App.WorkflowManager.Load(MediaWorkflow, MediaWorkflow.Type, GetPlatformType(DataSource), DataSource.GetMediaServer(), false, mMediaWorkflowHost);
            }
            else
            {
                base.OnTabControlSelectedIndexChanged(sender, args);
            }
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            base.OnDataSourceChanged(sender, args);

            // The property name is matched ignoring case; a media server change rebuilds the
            // membership data sources, then reruns the post-load member step.
            if (args.ChangedPropertyName != null && args.ChangedPropertyName.Equals("MediaServerRefId", StringComparison.InvariantCultureIgnoreCase))
            {
                InitializeMembershipControlDataSources();
                AfterMemberLoadComplete();
            }

            // OnSave is broadcasted, assume we don't care about the broadcaster.
            if (args.ChangeType == ItemChangeType.Saved && App.WorkflowManager.ActiveDataSource != null)
            {
                // The saved item's ID is checked against the in-queue, media and agent workflow
                // keys in that order, and the first match is refreshed; the cast yields null if
                // the item is not a Callflow.
                if (App.WorkflowManager.ActiveDataSource.ID == DataSource.FKInQueueRoutingWorkflow)
                    DataSource.InqueueRoutingWorkflowEntity = App.WorkflowManager.ActiveDataSource as Callflow;
                else if (App.WorkflowManager.ActiveDataSource.ID == DataSource.FKMediaWorkflow)
                    DataSource.MediaWorkflow = App.WorkflowManager.ActiveDataSource as Callflow;
                else if (App.WorkflowManager.ActiveDataSource.ID == DataSource.FKAgentWorkflow)
                    DataSource.AgentWorkflow = App.WorkflowManager.ActiveDataSource as Callflow;
            }
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);

            // If the queue still reports new and dirty after a save, its paging state is reset.
            if (DataSource.IsNew && DataSource.IsDirty)
            {
                DataSource.PagingStateHelper.ResetState();
            }
        }

        protected override void hookEvents()
        {
            base.hookEvents();
            // Pairs with the removal in unhookEvents so the page stops receiving workflow model
            // changes once unhooked.
            App.WorkflowManager.ModelChanged += OnWorkflowManagerModelChanged;
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();
            App.WorkflowManager.ModelChanged -= OnWorkflowManagerModelChanged;
        }
        #endregion//protected methods

        #region private members/properties
        /// <summary>
        /// Null when there is no data source, so callers can test it before use.
        /// </summary>
        private Callflow MediaWorkflow
        {
            get {
                if (DataSource == null)
                    return null;

                return DataSource.MediaWorkflow;
            }
        }

        private void SetMembershipToReadOnly()
        {
            // Every non-null column descriptor of the members grid is locked after the read-only
            // hiding runs.
            dualGridMembershipControl.executeReadOnlyHiding();
            foreach (var column in from Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor descriptor in dualGridMembershipControl.GridMembers.Grid.TableDescriptor.Columns
                                   where descriptor != null
                                   select descriptor)
            {
                column.ReadOnly = true;
            }
        }

        /// <summary>
        /// Opens a single-select browser over a new playlist collection; the using block disposes
        /// the dialog.
        /// </summary>
        private void OnMusicOnHoldLaunchSelectionDialog(object sender, EventArgs args)
        {
            using (BrowseEntityCollectionDialog browse = new BrowseEntityCollectionDialog(Properties.Resources.SelectMusicOnHoldPlaylistTitle,
               new string[] { Playlist.Properties.Name.FieldName }, false, false, new MusicOnHoldPlaylistPage()))
            {
                browse.GroupingFilteredpagedList.DataSource = new PlaylistCollection();
                browse.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                browse.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (browse.ShowDialog() == DialogResult.OK)
                {
                    Playlist playlist = browse.GetSelectedRecord() as Playlist;

                    // Only OK with a Playlist record changes the picker value, which reaches
                    // FKMusicOnHoldPlaylist through the binding set in LoadState; cancel leaves it
                    // as it was.
                    if (playlist != null)
                        ucMusicOnHold.Value = playlist.ID;
                }
            }
        }

        private void OnMusicOnHoldClearButtonClicked(object sender, EventArgs args)
        {
            // The write is skipped when the key is already empty.
            if (!DataSource.FKMusicOnHoldPlaylist.Equals(Guid.Empty))
                DataSource.FKMusicOnHoldPlaylist = Guid.Empty;
        }

        private void OnWorkflowManagerModelChanged(object sender, WorkflowModelChangedArgs args)
        {
            // Reacts only when a media workflow exists and the change applies to its ID. It marks
            // the workflow and queue dirty, flags the page and asks the app to refresh tabs.
            if (MediaWorkflow != null && args.AppliesTo(MediaWorkflow.ID) && DataSource != null)
            {
                MediaWorkflow.MarkDirty();
                DataSource.MarkDirty();
                PageIsDirty = true;
                App.RefreshingTabs(this, EventArgs.Empty);
            }
        }

        private void OnAbandonCallbackQueuePickerLaunchSelectionDialog(object sender, EventArgs args)
        {
            // The dialog writes the chosen queue ID into CallbackAbandonDestination on the queue.
            BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(DataSource, QueueBase.Properties.CallbackAbandonDestination);
        }

        private void OnAbandonCallbackQueuePickerClearButtonClicked(object sender, EventArgs args)
        {
            // Setting the picker to Guid.Empty clears the bound abandon destination.
            mAbandonCallbackQueuePicker.Value = Guid.Empty;
        }

        private void OnAbandonCallbackWorkflowPickerLaunchSelectionDialog(object sender, EventArgs args)
        {
            // The dialog writes the chosen subroutine ID into OutboundCallbackWorkflowAbandonId on
            // the queue.
            BrowseEntityUtil.LaunchOutboundSubroutineSelectionDialog(DataSource, QueueBase.Properties.OutboundCallbackWorkflowAbandonId);
        }

        private void OnAbandonCallbackWorkflowPickerClearButtonClicked(object sender, EventArgs args)
        {
            mAbandonCallbackWorkflowPicker.Value = Guid.Empty;
        }
        #endregion//private members/properties


    }
}
