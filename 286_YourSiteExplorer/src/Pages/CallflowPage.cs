/*
 * Edits a callflow's memberships in four entity kinds (hunt groups, ports, media servers and
 * queues), each shown as a pair of member and non-member grids. LoadState starts a background
 * worker when the container holds exactly one item. The worker's LoadData queries every assigned
 * and unassigned collection under a lock, using that grid's sort order, page index and page size.
 * LoadedData then runs back on the UI thread: it binds the grids and refreshes tab visibility,
 * totals and validation. Change notifications from the data source mark the page dirty and
 * invalidate the matching category lists in other tabs.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq.Expressions;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CallflowPage : WorkflowBasePage
    {
        #region Private Members
        /// <summary>
        /// Set to true when LoadState cancels a worker that is still running. LoadData reads it to
        /// decide whether an exception thrown during a cancelled load is swallowed. Nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool mBackgroundWorkerWasBusy;
        /// <summary>
        /// Replaced with a new worker whenever LoadState finds it busy, because RunWorkerAsync
        /// throws on a BackgroundWorker that is still running.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_bgWorker;
        private IEntityCollection m_HuntGroupMembersSearchResults = null;
        private IEntityCollection m_HuntGroupNonMembersSearchResults = null;
        private IEntityCollection m_PortMembersSearchResults = null;
        private IEntityCollection m_PortNonMembersSearchResults = null;
        private IEntityCollection m_MediaServerMembersSearchResults = null;
        private IEntityCollection m_MediaServerNonMembersSearchResults = null;
        private IEntityCollection m_QueueMembersSearchResults = null;
        private IEntityCollection m_QueueNonMembersSearchResults = null;

        private int mConnectToCallerActivities;
        /// <summary>
        /// Serializes InitializeDataSources. Without it, a cancelled worker that is still running
        /// and its replacement could reset and load the same collections at the same time.
        /// </summary>
        private readonly object m_loadLock = new object();

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageDesigner;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageHGMembership;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridHuntGroupMembershipControl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPagePortMembership;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridPortMembershipControl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageMediaServerMembership;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridMediaServerMembershipControl;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageQueueMembership;
        private jaltaRen.CustomControls.DualGridMembershipControl dualGridQueueMembershipControl;
        private System.Windows.Forms.Integration.ElementHost DesignSurfaceHost;

        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Gives callers outside the page access to the designer tab page.
        /// </summary>
        public TabPageAdv WorkflowDesignerTab
        {
            get { return tabPageDesigner; }
        }

        public System.Windows.Forms.Integration.ElementHost PublicDesignSurfaceHost
        {
            get
            {
                return DesignSurfaceHost;
            }
        }

        /// <summary>
        /// Null whenever the base data source is not a Callflow, so every loader and LoadedData
        /// check it before touching any collection.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow DataSource
        {
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow; }
        }
        #endregion Public Properties

        #region Public Methods
        public override void handleHotKey_Pressed(object sender, EventArgs e)
        {
            // Don't wire up the hot key
        }

        /// <summary>
        /// Restarts loading for the current item. A busy worker is cancelled rather than awaited,
        /// and a fresh one is created with the same handlers. The finally block builds the
        /// membership controls, resumes binding, hides the loading indicator and calls the base
        /// page, even if starting the worker throws or no load is started.
        /// </summary>
        public override void LoadState()
        {
            try
            {
                if (m_bgWorker.IsBusy)
                {
                    mBackgroundWorkerWasBusy = true;
                    m_bgWorker.CancelAsync();

                    m_bgWorker = PageUtil.CreateBackgroundWorker(LoadData, LoadedData);
                }
                // Only follow through with background work if there is one "page" of data to be shown
                if (DataSourceContainer.DataSource.Count == 1)
                {
                    // LoadData runs on a pool thread; LoadedData runs later on the thread that
                    // created the worker.
                    m_bgWorker.RunWorkerAsync();
                }

            }
            finally
            {
                createMembershipControls();
                BindingSuspended = false;
                App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
                base.LoadState();
            }
        }


        #endregion Public Methods

        #region Public Properties
        /// <summary>
        /// Sort order for the hunt-group member grid, passed to OrderBy before each load. These
        /// attributes, and those on the properties below, keep the designer from showing or
        /// serializing these properties.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersHuntGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Each remaining property follows the same pattern for its own member or non-member grid.
        /// It is read only by the matching Initialize method.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersHuntGroup
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersPort
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersPort
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersMediaServer
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersMediaServer
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembersQueue
        {
            get;
            set;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembersQueue
        {
            get;
            set;
        }
        #endregion Public Properties

        #region Private Methods

        #region On Demand Loading

        /// <summary>
        /// Worker body. Every path ends in the finally block, so the worker's completion waits on
        /// the same signal whether the run succeeds, is cancelled or fails.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs e)
        {
            try
            {
                var bgWorker = sender as System.ComponentModel.BackgroundWorker;
                // A sender that is not a BackgroundWorker, or a cancellation requested before any
                // work starts, both count as a cancelled run. LoadedData then returns without
                // binding anything.
                if (bgWorker == null || bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                try
                {
                    lock (m_loadLock)
                    {
                        InitializeDataSources();
                    }
                }
                catch (Exception)
                {
                    if (!bgWorker.CancellationPending)
                    {
                        throw;
                    }
                    if (!mBackgroundWorkerWasBusy)
                    {
                        throw;
                    }
                }

                // The check is repeated after loading, so results from a run cancelled partway are
                // flagged as cancelled and never bound to the grids.
                if (bgWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                e.Cancel = true;
                return;
            }
            finally
            {
                // Blocks the worker thread until waitHandle is signalled, so completion is held
                // back on every path, including early returns.
                waitHandle.WaitOne();
            }
        }

        /// <summary>
        /// The loaders run in a fixed order. An exception in one skips all the loaders after it.
        /// </summary>
        private void InitializeDataSources()
        {
            InitializeHuntGroupsDataSource();
            InitializePortsDataSource();
            InitializeMediaServersDataSource();
            InitializeQueuesDataSource();

        }
        /// <summary>
        /// For each collection, ordering and filtering state from earlier loads is cleared first,
        /// then the grid's current sort is applied. The page is loaded using that grid's page index
        /// and App.Options.PageSize.
        /// </summary>
        private void InitializeHuntGroupsDataSource()
        {
            if (DataSource != null)
            {
                DataSource.AssignedHuntGroups.ClearOrderBy().ClearWhere();
                DataSource.AssignedHuntGroups.OrderBy(ColumnSortOrderByColumnsForMembersHuntGroup);
                DataSource.LoadAssignedHuntGroups(m_currentPageMemberForHuntGroup, App.Options.PageSize);

                DataSource.UnassignedHuntGroups.ClearOrderBy().ClearWhere();
                DataSource.UnassignedHuntGroups.OrderBy(ColumnSortOrderByColumnsForNonMembersHuntGroup);
                // The unassigned list offers only items whose IsRealTime flag is set.
                DataSource.UnassignedHuntGroups.Where(hg => hg.IsRealTime);
                DataSource.LoadUnassignedHuntGroups(m_currentPageNonMemberForHuntGroup, App.Options.PageSize);
            }
        }

        private void InitializePortsDataSource()
        {
            if (DataSource != null)
            {
                DataSource.AssignedPorts.ClearOrderBy().ClearWhere();
                DataSource.AssignedPorts.OrderBy(ColumnSortOrderByColumnsForMembersPort);
                DataSource.LoadAssignedPorts(m_currentPageMemberForPort, App.Options.PageSize);

                DataSource.UnassignedPorts.ClearOrderBy().ClearWhere();
                DataSource.UnassignedPorts.OrderBy(ColumnSortOrderByColumnsForNonMembersPort);
                DataSource.UnassignedPorts.Where(port => port.IsRealTime);
                DataSource.LoadUnassignedPorts(m_currentPageNonMemberForPort, App.Options.PageSize);
            }
        }

        /// <summary>
        /// Unlike the other loaders, this one loads the unassigned media servers only when that
        /// collection is not null.
        /// </summary>
        private void InitializeMediaServersDataSource()
        {
            if (DataSource != null)
            {
                DataSource.AssignedMediaServers.ClearOrderBy().ClearWhere();
                DataSource.AssignedMediaServers.OrderBy(ColumnSortOrderByColumnsForMembersMediaServer);
                DataSource.LoadAssignedMediaServers(m_currentPageMemberForMediaServer, App.Options.PageSize);

                if (DataSource.UnassignedMediaServers != null)
                {
                    DataSource.UnassignedMediaServers.ClearOrderBy().ClearWhere();
                    DataSource.UnassignedMediaServers.OrderBy(ColumnSortOrderByColumnsForNonMembersMediaServer);
                    // Here the candidates are filtered to exclude historical servers rather than
                    // kept to real-time ones.
                    DataSource.UnassignedMediaServers.Where(ms => !ms.IsHistorical);
                    DataSource.LoadUnassignedMediaServers(m_currentPageNonMemberForMediaServer, App.Options.PageSize);
                }
            }
        }

        /// <summary>
        /// Queues use the same pattern as hunt groups and ports, with unassigned queues limited to
        /// real-time ones.
        /// </summary>
        private void InitializeQueuesDataSource()
        {
            if (DataSource != null)
            {
                DataSource.AssignedQueues.ClearOrderBy().ClearWhere();
                DataSource.AssignedQueues.OrderBy(ColumnSortOrderByColumnsForMembersQueue);
                DataSource.LoadAssignedQueues(m_currentPageMemberForQueue, App.Options.PageSize);

                DataSource.UnassignedQueues.ClearOrderBy().ClearWhere();
                DataSource.UnassignedQueues.OrderBy(ColumnSortOrderByColumnsForNonMembersQueue);
                DataSource.UnassignedQueues.Where(q => q.IsRealTime);
                DataSource.LoadUnassignedQueues(m_currentPageNonMemberForQueue, App.Options.PageSize);
            }
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends. Unless the run was cancelled or failed, it
        /// binds each grid to the collections the worker loaded, then refreshes tab visibility,
        /// member totals and validation.
        /// </summary>
        private void LoadedData(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                // Only the message of a load error is shown to the user. The grids keep whatever
                // they were bound to before.
                MessageBox.Show(this, e.Error.Message);
                return;
            }
            if (DataSource != null)
            {
                // Each membership control receives both of its collections, with members on one
                // grid and non-members on the other.
                dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedHuntGroups;
                dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedHuntGroups;
                dualGridPortMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedPorts;
                dualGridPortMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedPorts;
                dualGridMediaServerMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedMediaServers;
                dualGridMediaServerMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedMediaServers;
                dualGridQueueMembershipControl.GridMembers.Grid.DataSource = DataSource.AssignedQueues;
                dualGridQueueMembershipControl.GridNonMembers.Grid.DataSource = DataSource.UnassignedQueues;

                FilterTabVisibility();

                // Update the "Total Member(s)" label
                UpdateMembersTotalControl();

                // Validate the current workflow
                ValidateInqueueWorkflow();

                // The business object's own validation runs after the workflow validation.
                DataSource.Validate();
            }
        }
        #endregion On Demand Loading

        /// <summary>
        /// Detaches the worker's handlers so that a load finishing after disposal cannot call
        /// LoadData or LoadedData on this page.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            if (m_bgWorker != null)
            {
                m_bgWorker.DoWork -= LoadData;
                m_bgWorker.RunWorkerCompleted -= LoadedData;
            }
            base.cleanupBeforeDispose();
        }

        #region DataSource

        /// <summary>
        /// The base handler runs first, then the page reacts to the change. Workflow validation
        /// runs on every notification, whether or not a property name is supplied.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // A save clears the dirty flag. A membership change in the same notification sets it
            // again.
            if (e.ChangeType == ItemChangeType.Saved)
            {
                PageIsDirty = false;
            }

            if (e.ChangedPropertyName != null)
            {
                // The comparison ignores case, so a notification for "Name" or "NAME" also updates
                // the header.
                if (e.ChangedPropertyName.ToLower() == "name")
                {
                    kryptonHeader.Values.Heading = DataSource.Name;
                }
                // A membership change both dirties the page and refreshes any list that groups or
                // filters by category.
                if (DataGroupPageBase.MembershipChanged(e))
                {
                    PageIsDirty = true;
                    InvalidateCallflowGrid();
                }
            }

            ValidateInqueueWorkflow();
        }

        /// <summary>
        /// Finds the category of this page's container, then every open tab that contains that
        /// category. On each tab whose page is a DataSplitLayoutPageBase with a category page, it
        /// calls InvalidiateGroupingFilteredList so that list reflects the new memberships. Tabs
        /// with other page types are skipped, as is the whole method when no category is found.
        /// </summary>
        private void InvalidateCallflowGrid()
        {
            Category category = App.GetCategoryForContainer(DataSourceContainer);
            if (category != null)
            {
                List<Tab> tabs = App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                if (tabs != null)
                {
                    foreach (Tab tab in tabs)
                    {
                        DataSplitLayoutPageBase curDataSplitPage = tab.Page as DataSplitLayoutPageBase;
                        if (curDataSplitPage != null && curDataSplitPage.CategoryPage != null)
                        {
                            curDataSplitPage.CategoryPage.InvalidiateGroupingFilteredList();
                        }
                    }
                }
            }
        }
        #endregion DataSource
        #endregion Private Methods
    }
}
