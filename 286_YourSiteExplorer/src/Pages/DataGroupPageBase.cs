/*
 * Drives a Windows Forms property page that shows an entity's members and non-members in two
 * paged, searchable grids and lets the user move entities between them. LoadState starts a
 * background worker that loads the current pages of both collections under a static lock, then
 * parks until Activate or ResetState sets the wait handle, so RunWorkerCompleted binds the grids
 * and paging controls only after that signal. Paging, search, search reset, drag-drop and
 * add/remove handlers reload the data source's Members and NonMembers through LoadMembers and
 * LoadNonMembers and then re-initialise the paging controls with fresh counts. Column order,
 * widths, visibility, sort and row height come from, and are written back to, the category view
 * stored in App.Options. hookEvents wires the grid, paging and sort events to these handlers and
 * unhookEvents detaches them.
 */
namespace YourSiteExplorer.Pages
{
	using System;
    using System.Linq;
	using System.ComponentModel;
	using System.Collections;
    using System.Text;
	using System.Windows.Forms;
	using System.Net.Sockets;
    using System.Threading;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Drawing;

    using jaltaRen.Framework.Common.Logging;
	using C = jaltaRen.Framework.ContactCenterManagement;
    using Csla;
    using Csla.Core;
    using ObjectModel;
    using jaltaRen.CustomControls;
    using jaltaRen.CustomControls.Types;
    using jaltaRen.Configuration.BusinessObjects;
    using Controls;
    using YourSiteExplorer.Utils;
    using Types = ObjectModel.Types;
    using jaltaRen.Framework.Common.Utils;
    using YourSiteExplorer.Dialogs;
    using YourSiteExplorer.ObjectModel.Profile;

    public class DataGroupPageBase : DataPageBase
    {
        /// <summary>
        /// Identifies the member grid's stored GridView. DisplayColumns and SaveState pick
        /// GridMembers when a GridView has this ID and GridNonMembers for any other ID.
        /// </summary>
        public readonly static Guid MEMBER_GRID = new Guid("5EC7A5FF-2205-436c-9446-D3AA41A97C2E");
        /// <summary>
        /// Identifies the non-member grid's stored GridView, passed as the gridID argument of
        /// LoadColumns to select which stored layout to read.
        /// </summary>
        public readonly static Guid NONMEMBER_GRID = new Guid("18338234-DFCF-49da-B020-DCA22BF38958");
        /// <summary>
        /// Static, so one lock is shared by every instance of this page: only one page at a time
        /// can run InitializeMembershipControlDataSources from its load worker, and loads started
        /// by other pages queue behind it.
        /// </summary>
        private static readonly object mMembershipSyncLock = new object();
        /// <summary>
        /// Auto-reset gate between the load worker and the UI. DoWork waits on it after loading,
        /// and Activate or ResetState sets it. One Set releases one wait and the gate closes again;
        /// a Set that arrives before the worker starts waiting stays signalled and lets that later
        /// wait pass at once.
        /// </summary>
        private readonly EventWaitHandle mWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Modal progress dialog shown while the post-save reload runs; created in App_AfterSave
        /// and disposed in worker_LoadMembersCompleted.
        /// </summary>
        private LoadingProgressForm mLoadingProgressForm;

        #region AppMethod

        /// <summary>
        /// Fill-docked marquee panel placed over the membership tab in PageLoad and removed when
        /// the load worker completes or the page is reset.
        /// </summary>
        protected jaltaRen.CustomControls.LoadingStatusPanel mMembershipLoadingStatusPanel;
        /// <summary>
        /// Worker that loads the membership collections. LoadState replaces it with a fresh worker
        /// when the previous one is still busy.
        /// </summary>
        private BackgroundWorker mBackgroundWorker;
        /// <summary>
        /// Clone of Members carrying the active search filter, built by PerformMembershipSearch. It
        /// stays non-null while a member search is in effect and PerformMembersSearchReset sets it
        /// back to null.
        /// </summary>
        protected IEntityCollection m_membersSearchResults;
        /// <summary>
        /// Non-member counterpart of m_membersSearchResults, cleared by
        /// PerformNonMembersSearchReset.
        /// </summary>
        protected IEntityCollection m_nonMembersSearchResults;
        /// <summary>
        /// When false, RunWorkerCompleted skips binding the grids and calls MembershipLoadComplete
        /// instead, and LoadState skips the read-only hiding step.
        /// </summary>
        protected bool m_ShowGird = true;
        /// <summary>
        /// One-based page index of the member grid. The load worker, the post-save reload and the
        /// add/remove handlers all reload Members at this page so the user stays where they were;
        /// searches reset it to 1.
        /// </summary>
        protected int m_currentPageMember = 1;
        /// <summary>
        /// One-based page index of the non-member grid, used and reset in the same places as
        /// m_currentPageMember.
        /// </summary>
        protected int m_currentPageNonMember = 1;

        /// <summary>
        /// Wires the load worker's DoWork and RunWorkerCompleted handlers with cancellation and
        /// progress reporting enabled. The designer controls exist once InitializeComponent
        /// returns, so everything after it can rely on them.
        /// </summary>
        public DataGroupPageBase()
        {
            InitializeComponent();

            mValidateOnActivate = false;
            mBackgroundWorker = new BackgroundWorker();
            mBackgroundWorker.DoWork += new DoWorkEventHandler(m_backgroundWorker_DoWork);
            mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_backgroundWorker_RunWorkerCompleted);
            mBackgroundWorker.WorkerSupportsCancellation = true;
            mBackgroundWorker.WorkerReportsProgress = true;
        }

        /// <summary>
        /// Reports all three layouts as supported by combining the flags; performPageLayout treats
        /// Extended specially.
        /// </summary>
        public override Types.DisplayLayout PageLayout
        {
            get { return Types.DisplayLayout.Horizontal | Types.DisplayLayout.Vertical | Types.DisplayLayout.Extended; }
        }

        /// <summary>
        /// Does nothing before the designer has created the dual grid; otherwise it calls
        /// Reinitialize on both grids.
        /// </summary>
        public virtual void RefreshMembershipControl()
        {
            if (dualGridMembershipControl == null)
                return;

            dualGridMembershipControl.GridMembers.Grid.Reinitialize();
            dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForMembers { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<OrderByInfo> ColumnSortOrderByColumnsForNonMembers { get; set; }

        /// <summary>
        /// True when the changed property is Members or NonMembers, compared case-insensitively
        /// under the current culture. ChangedPropertyName must be non-null, which
        /// OnDataSourceChanged checks before calling.
        /// </summary>
        public static bool MembershipChanged(Types.ContainerDataSourceChangedEventArgs args)
        {
            return ((args.ChangedPropertyName.Equals("Members", StringComparison.CurrentCultureIgnoreCase)) ||
                    (args.ChangedPropertyName.Equals("NonMembers", StringComparison.CurrentCultureIgnoreCase)));
        }

        /// <summary>
        /// Visibility is tested by column name, so a column present in Columns but absent from
        /// VisibleColumns counts as hidden.
        /// </summary>
        private bool IsColumnVisible(Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor aColumn, GroupingFilteredList gridList)
        {
            return gridList.Grid.TableDescriptor.VisibleColumns.Contains(aColumn.Name);
        }

        #region Private Member Methods

        /// <summary>
        /// Runs on a thread-pool thread with the data source that LoadState passed as the worker
        /// argument. The static lock serialises loading across pages and is released before the
        /// wait below, so another page can load while this one waits to be shown.
        /// </summary>
        private void m_backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                lock (DataGroupPageBase.mMembershipSyncLock)
                {
                    this.InitializeMembershipControlDataSources((IEntity)e.Argument);
                }
            }
            finally
            {
                // The wait sits in the finally block, so it also runs when the load threw; that
                // exception then reaches RunWorkerCompleted as e.Error only after the page is
                // activated, reset or cancelled.
                if (!e.Cancel)
                {
                    // After the data sources are loaded, this worker thread blocks here until
                    // Activate or ResetState signals the wait handle. As a result,
                    // RunWorkerCompleted, which touches the grids on the UI thread, fires only
                    // once the page has been activated or reset. Waiting in one-second slices lets
                    // the loop notice a cancellation request between waits instead of blocking forever.
                    var worker = (BackgroundWorker)sender;
                    while (!mWaitHandle.WaitOne(1000))
                    {
                        if (worker.CancellationPending)
                            break;
                    }

                    // Marking the result as cancelled makes RunWorkerCompleted see e.Cancelled and
                    // skip binding.
                    if (worker.CancellationPending)
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled load, or a page that is closing or disposed, goes
        /// straight to the final cleanup; an error shows one message box; otherwise the grids are
        /// bound and the non-member sort is restored. The outer finally always removes the loading
        /// panel and hides the application progress indicator that LoadState showed.
        /// </summary>
        private void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || IsClosing || IsDisposed)
                    return;

                if (e.Error != null)
                {
                    var ex = e.Error;
                    var messageText = new StringBuilder();

                    // Endpoint, socket and data-portal failures all map to the communication
                    // message and any other exception type gets the generic one; the exception's
                    // own message is appended on the next line either way and the full exception
                    // is logged as a warning.
                    if (ex is EndpointNotFoundException)
                        messageText.AppendLine(Properties.Resources.ErrorCommunication);
                    else if (ex is SocketException)
                        messageText.AppendLine(Properties.Resources.ErrorCommunication);
                    else if (ex is DataPortalException)
                        messageText.AppendLine(Properties.Resources.ErrorCommunication);
                    else
                        messageText.AppendLine(Properties.Resources.ErrorUnknown);

                    messageText.AppendLine(ex.Message);
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.WARN, "RunWorkerCompleted {0}", e.Error);
                    MessageBox.Show(messageText.ToString(), Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        // Binding happens only when the page has a data source and grids are meant
                        // to be shown; otherwise the subclass hook MembershipLoadComplete runs
                        // instead.
                        if (DataSource != null && m_ShowGird)
                        {
                            // Both grids are unbound before PopulateMembershipControlGrids binds
                            // the freshly loaded collections again.
                            dualGridMembershipControl.GridMembers.Grid.DataSource = null;
                            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

                            // Clones of the non-member sort descriptors are saved, the live ones
                            // are cleared, and the clones are re-added after binding so the user's
                            // sort survives rebinding; with two sorted columns, both clones come
                            // back in their original order. Only the non-member grid gets this
                            // treatment. Re-adding raises the SortedColumns change events, whose
                            // handlers in this class clear selections and, for Add or AddRange
                            // actions, reload both collections with this sort.
                            var savedSortColumns = new List<Syncfusion.Grouping.SortColumnDescriptor>();

                            if (dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                                savedSortColumns.AddRange(
                                    dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Cast<
                                        Syncfusion.Grouping.SortColumnDescriptor>().Select(scd => scd.Clone()));

                            dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Clear();

                            PopulateMembershipControlGrids();

                            // Button states depend on what the grids now hold, so they are
                            // refreshed after binding.
                            dualGridMembershipControl.UpdateButtonStates();

                            if (savedSortColumns.Count > 0)
                                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.AddRange(savedSortColumns.ToArray());
                        }
                        else
                        {
                            MembershipLoadComplete();
                        }
                    }
                    finally
                    {
                        // Validation and a full repaint run whether or not binding succeeded; an
                        // exception from binding still leaves through the outer finally after
                        // these steps.
                        if (DataSource != null)
                            DataSource.Validate();

                        Invalidate(true);
                        Update();
                    }
                }
            }
            finally
            {
                // Also runs when ResetState already removed the panel; removing a control that is
                // not in the collection has no effect.
                tabPageMembership.Controls.Remove(mMembershipLoadingStatusPanel);
                App.HideLoadingProgress(null, new Types.HideLoadingProgressEventArgs());

            }
        }

        /// <summary>
        /// Empty hook for subclasses, called in place of grid binding when there is no data source
        /// or m_ShowGird is false.
        /// </summary>
        protected virtual void MembershipLoadComplete()
        { }

        /// <summary>
        /// Handles first, next and previous page requests for the non-member grid. While the search
        /// box still shows the Search placeholder resource text, the plain NonMembers collection is
        /// reloaded at the requested page; otherwise the search is rebuilt from the box text and
        /// the requested page of the search clone is loaded. The grid is unbound first and rebound
        /// at the end; any failure is logged, shown and turned into a cancelled navigation.
        /// </summary>
        protected virtual void PerformNonMembersPageNavigation(PagingEventArgs e)
        {
            // Tracks whether BeginUpdate is outstanding so the catch block can balance it with
            // EndUpdate.
            bool updateBegun = false;
            try
            {
                var membersNonMembers = (IEntityMembership)DataSource;

                dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

                if (membersNonMembers != null)
                {
                    // Equality with the placeholder resource is how this method detects that no
                    // search text was entered.
                    if (dualGridMembershipControl.GridNonMembers.SearchText == Properties.Resources.Search)
                    {
                        if (membersNonMembers.NonMembers != null)
                        {
                            // ClearWhere drops any leftover search filter so the page is read from
                            // the unfiltered non-member set, at the page size the paging control
                            // asked for.
                            membersNonMembers.NonMembers.ClearWhere();
                            LoadNonMembers(e.PageIndex, e.PageSize, DataSource);
                            m_currentPageNonMember = e.PageIndex;
                        }

                        // With no collection the navigation reports zero records and is cancelled;
                        // otherwise the record count is the size of the page just loaded.
                        if (membersNonMembers.NonMembers == null)
                        {
                            e.RecordCount = 0;
                            e.Cancel = true;
                        }
                        else
                        {
                            e.RecordCount = membersNonMembers.NonMembers.Count;
                        }

                        // The total comes from the data source, not from the loaded page, so the
                        // pager can show how many pages exist.
                        e.TotalRecordCount = membersNonMembers.GetTotalNumberOfNonMemberRecords();
                        dualGridMembershipControl.GridNonMembers.Grid.DataSource = membersNonMembers.NonMembers;
                    }
                    else
                    {
                        GroupingFilteredList nonMembers = dualGridMembershipControl.GridNonMembers;
                        nonMembers.Grid.BeginUpdate();
                        updateBegun = true;

                        var searchArgs = new PerformSearchEventArgs();

                        // Only columns in GridColumnDescriptorsToFilterOn are searched;
                        // setColumnDescriptor adds a column there only when it has no custom cell
                        // viewer.
                        foreach (Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor column in nonMembers.GridColumnDescriptorsToFilterOn)
                            searchArgs.ColumNames.Add(column.Name);

                        // The whole search box text becomes a single search token.
                        var tokenizedSearchStringToken = new SearchStringToken(dualGridMembershipControl.GridNonMembers.SearchText);
                        searchArgs.TokenizedSearchString.Add(tokenizedSearchStringToken);
                        // Replaces m_nonMembersSearchResults with a fresh clone whose filter is
                        // the collection's existing conditions plus a grouped search clause.
                        PerformMembershipSearch(searchArgs, ref m_nonMembersSearchResults, dualGridMembershipControl.NonMembersPagingControl, nonMembers,
                                                ((IEntityMembership)DataSource).NonMembers);
                        nonMembers.Grid.DataSource = null;

                        // The requested page is loaded at the application page size rather than
                        // e.PageSize, and the paging state helper then synchronises that page with
                        // the non-member collection.
                        int selectedRecordsCount = ((IEntityMembership)DataSource).PagingStateHelper.SynchronizeNonMembersCollection(m_nonMembersSearchResults.Load(e.PageIndex, App.Options.PageSize), false);

                        nonMembers.Grid.DataSource = m_nonMembersSearchResults;
                        nonMembers.Grid.EndUpdate(true);
                        updateBegun = false;

                        // A grid left without a data source resets the pager to page 1 with no
                        // records; otherwise the event args carry the search totals back to the
                        // paging control and the page index is remembered.
                        if (nonMembers.Grid.DataSource == null)
                            dualGridMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
                        else
                        {
                            m_currentPageNonMember = e.PageIndex;
                            e.TotalRecordCount = m_nonMembersSearchResults.TotalNumberOfRecords;
                            e.RecordCount = m_nonMembersSearchResults.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // EndUpdate is called only when the failure came between BeginUpdate and
                // EndUpdate, so an earlier failure does not end an update that never began.
                if (updateBegun)
                    dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                Logger.Log(Level.WARN, "Error during non-member page navigation. {0}", ex);
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + ex.Message,
                                Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Member-grid mirror of PerformNonMembersPageNavigation using Members, LoadMembers,
        /// m_membersSearchResults and the member paging control. For example, a request for page 3
        /// with no search text clears the member filter, loads page 3 at the requested size, sets
        /// m_currentPageMember to 3 and reports the page's count and the data source's member
        /// total.
        /// </summary>
        protected virtual void PerformMembersPageNavigation(PagingEventArgs e)
        {
            bool updateBegun = false;
            try
            {
                var membersNonMembers = (IEntityMembership)DataSource;

                dualGridMembershipControl.GridMembers.Grid.DataSource = null;

                if (membersNonMembers != null)
                {
                    if (dualGridMembershipControl.GridMembers.SearchText == Properties.Resources.Search)
                    {
                        if (membersNonMembers.Members != null)
                        {
                            membersNonMembers.Members.ClearWhere();
                            LoadMembers(e.PageIndex, e.PageSize, DataSource);
                            m_currentPageMember = e.PageIndex;
                        }

                        if (membersNonMembers.Members == null)
                        {
                            e.RecordCount = 0;
                            e.Cancel = true;
                        }
                        else
                        {
                            e.RecordCount = membersNonMembers.Members.Count;
                        }

                        e.TotalRecordCount = membersNonMembers.GetTotalNumberOfMemberRecords();
                        dualGridMembershipControl.GridMembers.Grid.DataSource = membersNonMembers.Members;
                    }
                    else
                    {
                        GroupingFilteredList members = dualGridMembershipControl.GridMembers;
                        members.Grid.BeginUpdate();
                        updateBegun = true;

                        var searchArgs = new PerformSearchEventArgs();

                        foreach (Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor column in members.GridColumnDescriptorsToFilterOn)
                            searchArgs.ColumNames.Add(column.Name);

                        var tokenizedSearchStringToken = new SearchStringToken(dualGridMembershipControl.GridMembers.SearchText);
                        searchArgs.TokenizedSearchString.Add(tokenizedSearchStringToken);
                        PerformMembershipSearch(searchArgs, ref m_membersSearchResults, dualGridMembershipControl.MembersPagingControl, dualGridMembershipControl.GridMembers,
                                                ((IEntityMembership)DataSource).Members);
                        dualGridMembershipControl.GridMembers.Grid.DataSource = null;

                        int selectedRecordsCount = ((IEntityMembership)DataSource).PagingStateHelper.SynchronizeMembersCollection(m_membersSearchResults.Load(e.PageIndex, App.Options.PageSize), false);

                        dualGridMembershipControl.GridMembers.Grid.DataSource = m_membersSearchResults;
                        members.Grid.EndUpdate(true);
                        updateBegun = false;

                        if (dualGridMembershipControl.GridMembers.Grid.DataSource == null)
                            dualGridMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
                        else
                        {
                            m_currentPageMember = e.PageIndex;
                            e.TotalRecordCount = m_membersSearchResults.TotalNumberOfRecords;
                            e.RecordCount = m_membersSearchResults.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (updateBegun)
                    dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                Logger.Log(Level.WARN, "Error during member page navigation. {0}", ex);
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + ex.Message,
                                Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies a new search to the non-member grid and always lands on page 1. The pager's
        /// total is the search's TotalNumberOfRecords minus the count returned by
        /// SynchronizeNonMembersCollection: 120 matching records and a returned count of 5 make the
        /// pager show 115.
        /// </summary>
        protected virtual void PerformNonMembersSearch(PerformSearchEventArgs e)
        {
            GroupingFilteredList nonMembers = dualGridMembershipControl.GridNonMembers;
            nonMembers.Grid.BeginUpdate();
            PerformMembershipSearch(e, ref m_nonMembersSearchResults, dualGridMembershipControl.NonMembersPagingControl, nonMembers,
                                    ((IEntityMembership)DataSource).NonMembers);
            nonMembers.Grid.DataSource = null;

            int selectedRecordsCount = ((IEntityMembership)DataSource).PagingStateHelper.SynchronizeNonMembersCollection(m_nonMembersSearchResults.Load(1, App.Options.PageSize), false);
            nonMembers.Grid.DataSource = m_nonMembersSearchResults;
            nonMembers.Grid.EndUpdate(true);

            // A grid left without a data source shows an empty pager; otherwise the pager starts
            // on page 1 with the loaded count.
            if (nonMembers.Grid.DataSource == null)
                dualGridMembershipControl.NonMembersPagingControl.Initialize(1, 0, -1);
            else
                dualGridMembershipControl.NonMembersPagingControl.Initialize(1, m_nonMembersSearchResults.Count, m_nonMembersSearchResults.TotalNumberOfRecords - selectedRecordsCount);

            m_currentPageNonMember = 1;
        }

        /// <summary>
        /// Builds the search collection without touching the bound collection. It clones
        /// membershipCollection, lets App.BuildSearchWhereClause add the search conditions to the
        /// clone, captures the clone's conditions, then rewrites the clone's filter as the original
        /// collection's conditions followed by the captured conditions inside one where group. The
        /// new clone is handed back through the ref parameter, replacing whichever search-results
        /// field the caller passed.
        /// </summary>
        protected virtual void PerformMembershipSearch(PerformSearchEventArgs e, ref IEntityCollection searchResultsCollection, PagingControl pagingControl,
                                                       GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection)
        {
            IEnumerable<WhereInfo> preExistingWhereClause = membershipCollection.GetWhereInfos();
            searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);
            IEnumerable<WhereInfo> searchPerformedWhereClause = searchResultsCollection.GetWhereInfos();

            // Clearing and re-adding keeps the original conditions outside the group and the
            // search conditions together inside it, so the search narrows the existing filter as a
            // single unit.
            searchResultsCollection.ClearWhere();
            searchResultsCollection.Where(preExistingWhereClause);
            searchResultsCollection.BeginWhereGroup();
            searchResultsCollection.Where(searchPerformedWhereClause);
            searchResultsCollection.EndWhereGroup();

            // Only SortedColumns[0] is carried over, so a secondary grid sort is not part of the
            // search query; the property is looked up by the column's name on the data source.
            if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0)
            {
                var sortColumn = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
                searchResultsCollection.ClearOrderBy();
                searchResultsCollection.OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
            }
        }

        /// <summary>
        /// Member counterpart of PerformNonMembersSearch: page 1, the same pager total of
        /// TotalNumberOfRecords minus the synchronised count, and m_currentPageMember reset to 1.
        /// </summary>
        protected virtual void PerformMembersSearch(PerformSearchEventArgs e)
        {
            PerformMembershipSearch(e, ref m_membersSearchResults, dualGridMembershipControl.MembersPagingControl, dualGridMembershipControl.GridMembers,
                                    ((IEntityMembership)DataSource).Members);
            dualGridMembershipControl.GridMembers.Grid.DataSource = null;

            int selectedRecordsCount = ((IEntityMembership)DataSource).PagingStateHelper.SynchronizeMembersCollection(m_membersSearchResults.Load(1, App.Options.PageSize), false);

            dualGridMembershipControl.GridMembers.Grid.DataSource = m_membersSearchResults;

            if (dualGridMembershipControl.GridMembers.Grid.DataSource == null)
                dualGridMembershipControl.MembersPagingControl.Initialize(1, 0, -1);
            else
                dualGridMembershipControl.MembersPagingControl.Initialize(1, m_membersSearchResults.Count, m_membersSearchResults.TotalNumberOfRecords - selectedRecordsCount);

            m_currentPageMember = 1;
        }

        /// <summary>
        /// Returns the non-member grid to the unfiltered first page. When the pager still holds a
        /// filter string, page 1 is reloaded, the search clone is rebuilt from the grid's current
        /// search request with its first sort column, and loaded in full; without one, the grid's
        /// first sort column is applied to NonMembers. In both paths NonMembers then has its order
        /// and filter cleared, page 1 is reloaded at the pager's page size, the pager restarts at
        /// page 1 and m_nonMembersSearchResults becomes null.
        /// </summary>
        protected virtual void PerformNonMembersSearchReset()
        {
            PagingControl pager = dualGridMembershipControl.NonMembersPagingControl;

            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

            if (!string.IsNullOrEmpty(pager.CurrentFilterString))
            {
                LoadNonMembers(1, pager.CurrentPageSize, DataSource);

                var e = dualGridMembershipControl.GridNonMembers.BuildSearchRequest();

                m_nonMembersSearchResults = App.BuildSearchWhereClause(((IEntityMembership)DataSource).NonMembers.Clone(), e);

                if (dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    var sortColumn = dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    m_nonMembersSearchResults.OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }

                m_nonMembersSearchResults.Load();
            }
            else
            {
                if (dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    ((IEntityMembership)DataSource).NonMembers.ClearOrderBy();

                    var sortColumn = dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns[0];
                    ((IEntityMembership)DataSource).NonMembers.OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
            }

            ((IEntityMembership)DataSource).NonMembers.ClearOrderBy().ClearWhere();
            LoadNonMembers(1, pager.CurrentPageSize, DataSource);
            pager.Initialize(1, ((IEntityMembership)DataSource).NonMembers.Count,
                             ((IEntityMembership)DataSource).NonMembers.TotalNumberOfRecords);

            dualGridMembershipControl.GridNonMembers.Grid.DataSource = ((IEntityMembership)DataSource).NonMembers;
            m_nonMembersSearchResults = null;
        }

        /// <summary>
        /// Member counterpart of PerformNonMembersSearchReset, except that the filtered path first
        /// calls the parameterless LoadMembers, passing -1 for page index and size, and the pager
        /// total comes from GetTotalNumberOfMemberRecords.
        /// </summary>
        protected virtual void PerformMembersSearchReset()
        {
            PagingControl pager = dualGridMembershipControl.MembersPagingControl;

            dualGridMembershipControl.GridMembers.Grid.DataSource = null;

            if (!string.IsNullOrEmpty(pager.CurrentFilterString))
            {
                LoadMembers();

                var e = dualGridMembershipControl.GridMembers.BuildSearchRequest();

                m_membersSearchResults = App.BuildSearchWhereClause(((IEntityMembership)DataSource).Members.Clone(), e);

                if (dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    var sortColumn = dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    m_membersSearchResults.OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }

                m_membersSearchResults.Load();
            }
            else
            {
                if (dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Count > 0)
                {
                    var sortColumn = dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns[0];
                    ((IEntityMembership)DataSource).Members.ClearOrderBy();
                    ((IEntityMembership)DataSource).Members.OrderBy(DataSource.GetPropertyInfoByName(sortColumn.Name), sortColumn.SortDirection);
                }
            }

            ((IEntityMembership)DataSource).Members.ClearOrderBy().ClearWhere();
            LoadMembers(1, pager.CurrentPageSize, DataSource);
            pager.Initialize(1, ((IEntityMembership)DataSource).Members.Count, ((IEntityMembership)DataSource).GetTotalNumberOfMemberRecords());

            dualGridMembershipControl.GridMembers.Grid.DataSource = ((IEntityMembership)DataSource).Members;
            m_membersSearchResults = null;
        }
        
        #endregion


        #region Virtual Methods
        /// <summary>
        /// Overridable load step. The base implementation casts the data source to
        /// IEntityMembership, so any other entity throws InvalidCastException, and forwards the
        /// page index and size unchanged.
        /// </summary>
        protected virtual void LoadMembers(int pageIndex, int currentPageSize, IEntity dataSource)
        {
            var membershipDS = (IEntityMembership)dataSource;
            membershipDS.LoadMembers(pageIndex, currentPageSize);
        }

        /// <summary>
        /// Passes -1 for both page index and page size; how that is read is up to
        /// IEntityMembership.LoadMembers.
        /// </summary>
        private void LoadMembers()
        {
            LoadMembers(-1, -1, DataSource);
        }

        /// <summary>
        /// Non-member counterpart of LoadMembers with the same cast and forwarding.
        /// </summary>
        protected virtual void LoadNonMembers(int pageIndex, int pageSize, IEntity dataSource)
        {
            var membershipDS = (IEntityMembership)dataSource;
            membershipDS.LoadNonMembers(pageIndex, pageSize);
        }

        /// <summary>
        /// Prepares both collections for a fresh load: clears filter and order, applies the sort
        /// lists captured from the grids, loads the current member page unless the entity is new,
        /// and loads the current non-member page. Entities that are not IEntityMembership are
        /// ignored. It runs on the worker thread from DoWork and on the UI thread from
        /// SortedColumns_Changed.
        /// </summary>
        protected virtual void InitializeMembershipControlDataSources(IEntity dataSource)
        {
            var membershipDS = dataSource as IEntityMembership;

            if (membershipDS != null)
            {
                // A cancellation requested before this point skips the load; once loading starts
                // it runs to the end.
                if (!mBackgroundWorker.CancellationPending)
                {
                    membershipDS.Members.ClearWhere().ClearOrderBy();
                    membershipDS.NonMembers.ClearWhere().ClearOrderBy();
                    // The sort lists are set by SortedColumns_Changed, so a grid sort is pushed
                    // into the query instead of being applied only to the rows already on screen.
                    membershipDS.Members.OrderBy(ColumnSortOrderByColumnsForMembers);
                    membershipDS.NonMembers.OrderBy(ColumnSortOrderByColumnsForNonMembers);

                    // Retrieve member names from the database
                    if (!dataSource.IsNew)
                        LoadMembers(m_currentPageMember, App.Options.PageSize, dataSource);

                    // Non-members load even for a new entity, so a new group gets candidates to
                    // choose from while its members are not fetched.
                    LoadNonMembers(m_currentPageNonMember, App.Options.PageSize, dataSource);
                }
            }
        }

        /// <summary>
        /// Runs only while the page is not yet loaded: configures both grids and clears their
        /// columns, and turns off double-click add/remove when saving is disabled.
        /// </summary>
        protected virtual void InitializeMembershipControlGrids()
        {
            if (IsLoaded)
                return;

            InitializeGrid(dualGridMembershipControl.GridMembers);
            InitializeGrid(dualGridMembershipControl.GridNonMembers);

            if (!App.SaveButtonEnabled)
                dualGridMembershipControl.AllowAddRemoveOnDoubleClick = false;
        }

        /// <summary>
        /// Clearing Columns leaves the grid without columns until LoadColumns or
        /// setColumnDescriptor adds them. Per-record checkboxes are hidden and the search toolbar
        /// is shown, overriding the designer's setting.
        /// </summary>
        private static void InitializeGrid(GroupingFilteredList groupingFilteredList)
        {
            groupingFilteredList.ShowSearchToolBar = true;
            groupingFilteredList.ShowCheckBoxesForEachRecord = false;
            groupingFilteredList.Grid.BindToCurrencyManager = false;
            groupingFilteredList.Grid.AutoPopulateRelations = false;
            groupingFilteredList.Grid.TableDescriptor.Columns.Clear();
        }

        /// <summary>
        /// Binds Members and NonMembers to their grids, sets both paging controls from the loaded
        /// counts, the application page size and the data source totals, and applies the saved
        /// column layout. Called off the UI thread, the pager update is posted with BeginInvoke and
        /// starts at page 1; on the UI thread it starts at the remembered current pages.
        /// </summary>
        protected virtual void PopulateMembershipControlGrids()
        {
            IEntityMembership membershipEntity = DataSource as IEntityMembership;

            if (membershipEntity == null)
                return;

            IEntityCollection membersCollection = membershipEntity.Members;
            IEntityCollection nonMembersCollection = membershipEntity.NonMembers;

            dualGridMembershipControl.GridMembers.Grid.DataSource = membershipEntity.Members;
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = membershipEntity.NonMembers;

            // The collections are captured in locals first, so the posted delegate reads the same
            // collection objects that were just bound.
            if (dualGridMembershipControl.InvokeRequired)
            {
                MethodInvoker setMembershipPagingControls = delegate
                    {
                        dualGridMembershipControl.MembersPagingControl.Initialize(
                            1, 
                            membersCollection.Count, 
                            App.Options.PageSize, 
                            membershipEntity.GetTotalNumberOfMemberRecords());

                        dualGridMembershipControl.NonMembersPagingControl.Initialize(
                            1, 
                            nonMembersCollection.Count, 
                            App.Options.PageSize, 
                            membershipEntity.GetTotalNumberOfNonMemberRecords());
                    };

                BeginInvoke(setMembershipPagingControls);
            }
            else
            {
                dualGridMembershipControl.MembersPagingControl.Initialize(
                    m_currentPageMember, 
                    membersCollection.Count, 
                    App.Options.PageSize, 
                    membershipEntity.GetTotalNumberOfMemberRecords());

                dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    m_currentPageNonMember, 
                    nonMembersCollection.Count, 
                    App.Options.PageSize, 
                    membershipEntity.GetTotalNumberOfNonMemberRecords());
            }

            // The category for the page's container chooses the stored layout; DisplayColumns
            // leaves the grids alone when no category view exists for it.
            DisplayColumns(App.GetCategoryForContainer(DataSourceContainer).ID);
        }

        /// <summary>
        /// Method to toggle the visiblity property for a column.
        /// </summary>
        /// <param name="aIsVisible">The aIsVisible value</param>
        protected void SetColumnVisibilityTo(bool aIsVisible, Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor aColumn, GroupingFilteredList gridList)
        {
            // Checking first keeps VisibleColumns free of duplicate names and avoids removing a
            // name that is not there.
            if (aIsVisible)
            {
                //if the column is not visible - set it to visible
                if (!IsColumnVisible(aColumn, gridList))
                {
                    //control was not visible - set it to visible
                    gridList.Grid.TableDescriptor.VisibleColumns.Add(aColumn.Name);
                }
            }
            else
            {
                //column is visible - make it invisible.
                if (IsColumnVisible(aColumn, gridList))
                {
                    //control is visible - set it to invisible
                    gridList.Grid.TableDescriptor.VisibleColumns.Remove(aColumn.Name);
                }
            }
        }

        /// <summary>
        /// Matches MappingName exactly, returning the first matching column or null when none
        /// matches.
        /// </summary>
        protected static Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor FindByMappingName(GroupingFilteredList aGroupingFilteredList, string aMappingName)
        {
            return aGroupingFilteredList.Grid.TableDescriptor.Columns.Cast<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor>()
                       .FirstOrDefault(lColumn => lColumn.MappingName == aMappingName);
        }

        /// <summary>
        /// Bolds every cell of a record whose business object has unsaved changes or is a new group
        /// member, so pending membership changes stand out. Cells with no record keep their style,
        /// and any exception during styling is swallowed so painting continues.
        /// </summary>
        protected virtual void dualGridMembershipControl_TableQueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                Syncfusion.Grouping.Record record = e.TableCellIdentity.DisplayElement.GetRecord();
                if (record != null)
                {
                    var entity = record.GetData() as IEditableBusinessObject;
                    // The IEntity cast is unchecked: an IEditableBusinessObject that is not an
                    // IEntity throws, and the empty catch leaves the style unchanged.
                    if (entity != null && (entity.IsDirty || ((IEntity)entity).IsNewGroupMember))
                        e.Style.Font.Bold = true;
                    else
                        e.Style.Font.Bold = false;
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Only the member grid subscribes to this event in hookEvents, so only member rows are
        /// reported to MarkMemberDirty.
        /// </summary>
        protected virtual void GridMembers_SourceListRecordChanged(object sender, Syncfusion.Grouping.RecordChangedEventArgs e)
        {
            HandleGridSourceListRecordChanged(dualGridMembershipControl.GridMembers.Grid, e);
        }

        /// <summary>
        /// Restyles one changed row immediately instead of waiting for the next style query, and
        /// reports a dirty or new member to the data source through MarkMemberDirty. The row range
        /// comes from the record's position among the table's nested display elements, and errors
        /// are swallowed.
        /// </summary>
        protected virtual void HandleGridSourceListRecordChanged(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl sourceControl,
                                                                 Syncfusion.Grouping.RecordChangedEventArgs e)
        {
            try
            {
                Syncfusion.Grouping.Record record = e.Record;
                Syncfusion.Windows.Forms.Grid.GridRangeInfo range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Auto(sourceControl.Table.NestedDisplayElements.IndexOf(e.Record), -1);

                if (record != null)
                {
                    var entity = record.GetData() as IEditableBusinessObject;
                    var style = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();

                    if (entity != null && (entity.IsDirty || ((IEntity)entity).IsNewGroupMember))
                    {
                        style.Font.Bold = true;
                        var data = record.GetData() as IEntity;
                        if (data != null)
                            ((IEntityMembership)DataSource).MarkMemberDirty(data);
                    }
                    else
                        style.Font.Bold = false;

                    sourceControl.TableModel.ChangeCells(range, style);
                }

                // The row is refreshed even when the record is null, so the range is repainted in
                // every non-failing case.
                sourceControl.TableControl.RefreshRange(range, true);
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Adds a column descriptor for each ColumnInfo of the stored grid view in ColumnIndex
        /// order, using the display name when set and the mapping name otherwise as the header
        /// resource key. Columns already present are skipped by setColumnDescriptor.
        /// InitializeCustomCellModels then lets subclasses install cell models.
        /// </summary>
        protected virtual void LoadColumns(GroupingFilteredList aGroupingFilteredList, Guid gridID)
        {
            CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(DataSourceContainer).ID);
            GridView gridView = App.Options.GetPropertyPageMembershipGrid(categoryView, gridID);

            foreach (ColumnInfo info in gridView.ColumnInfos.OrderBy(i => i.ColumnIndex))
                setColumnDescriptor(aGroupingFilteredList,
                                    info.MappingName,
                                    info.MappingName,
                                    string.IsNullOrEmpty(info.DisplayName) ? info.MappingName : info.DisplayName,
                                    info.CellViewer,
                                    info.Width);

            aGroupingFilteredList.ShowCheckBoxesForEachRecord = false;

            List<ColumnInfo> columnInfos = gridView.ColumnInfos;
            // Sorting changes the grid view's own list in place, so later readers of ColumnInfos
            // see it in index order.
            columnInfos.Sort((info1, info2) => info1.ColumnIndex.CompareTo(info2.ColumnIndex));

            InitializeCustomCellModels();
        }

        /// <summary>
        /// Empty hook run at the end of LoadColumns; subclasses install custom cell models here,
        /// for example through AddLookupBrowseButtonCellToBothMembershipGrids.
        /// </summary>
        protected virtual void InitializeCustomCellModels()
        {
        }

        #region LookupBrowseButton Cells Methods

        /// <summary>
        /// Creates one lookup browse-button cell model per grid, each on that grid's own table
        /// model with the same lookup list source and bound property, so the two grids never share
        /// a model instance.
        /// </summary>
        protected virtual void AddLookupBrowseButtonCellToBothMembershipGrids<T, C>(string columnMappingName, string cellTypeName, string boundPropertyName,
                                                                                    BrowseEntityCollectionDialogInfo info)
            where T : EntityCollection<T, C>, new()
            where C : Entity<C>
        {
            AddLookupBrowseButtonCellToMembersGrid(columnMappingName, cellTypeName,
                                                   new LookupBrowseButtonCellModel<T, C>(
                                                       dualGridMembershipControl.GridMembers.Grid.TableModel,
                                                       LookupManagerEx.GetLookupValueList<T>,
                                                       boundPropertyName),
                                                   info);

            AddLookupBrowseButtonCellToNonMembersGrid(columnMappingName, cellTypeName,
                                                      new LookupBrowseButtonCellModel<T, C>(
                                                          dualGridMembershipControl.GridNonMembers.Grid.TableModel,
                                                          LookupManagerEx.GetLookupValueList<T>,
                                                          boundPropertyName),
                                                      info);
        }

        /// <summary>
        /// Targets the member grid.
        /// </summary>
        protected virtual void AddLookupBrowseButtonCellToMembersGrid(string columnMappingName, string cellTypeName, ButtonEditCellModel cellModel,
                                                                      BrowseEntityCollectionDialogInfo info)
        {
            AddLookupBrowseButtonCell(dualGridMembershipControl.GridMembers.Grid,
                                      columnMappingName,
                                      cellTypeName,
                                      cellModel,
                                      info);
        }

        /// <summary>
        /// Targets the non-member grid.
        /// </summary>
        protected virtual void AddLookupBrowseButtonCellToNonMembersGrid(string columnMappingName, string cellTypeName, ButtonEditCellModel cellModel,
                                                                         BrowseEntityCollectionDialogInfo info)
        {
            AddLookupBrowseButtonCell(dualGridMembershipControl.GridNonMembers.Grid,
                                      columnMappingName,
                                      cellTypeName,
                                      cellModel,
                                      info);
        }

        /// <summary>
        /// Registers the model under cellTypeName for the given column and subscribes
        /// OnBrowseButtonCellButtonClicked to its button clicks; each call adds one more
        /// subscription to that model.
        /// </summary>
        protected virtual void AddLookupBrowseButtonCell(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid, string columnMappingName, string cellTypeName,
                                                         ButtonEditCellModel cellModel,
                                                         BrowseEntityCollectionDialogInfo info)
        {
            GridHelper.InitializeLookupBrowseButtonCell(grid, columnMappingName, cellTypeName, cellModel, info);
            cellModel.GridButtonClick += new EventHandler<ButtonEditCellClickedEventArgs>(OnBrowseButtonCellButtonClicked);
        }

        /// <summary>
        /// Shows the dialog modally over the main form, and only when the click supplied one.
        /// </summary>
        protected virtual void OnBrowseButtonCellButtonClicked(object sender, ButtonEditCellClickedEventArgs e)
        {
            if (e.BrowseDialog != null)
                e.BrowseDialog.ShowDialog(App.ApplicationContext.MainForm);
        }

        #endregion
        /// <summary>
        /// Each sort descriptor added or inserted gets a CustomDummyComparer in place of the grid's
        /// own comparison; row order then comes from the query, which SortedColumns_Changed reloads
        /// with the new sort.
        /// </summary>
        protected virtual void OnSortedColumnsChanged(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs args)
        {
            // When a new column is sorted, we would like to disable the native shift key sorting functionality 
            if (new[] {Syncfusion.Collections.ListPropertyChangedType.Add, Syncfusion.Collections.ListPropertyChangedType.Insert}.Contains(args.Action))
            {
                ((Syncfusion.Grouping.SortColumnDescriptor)args.Item).Comparer = new CustomDummyComparer();
            }
        }

        /// <summary>
        /// Applies a stored category view to both grids. For each stored GridView it chooses the
        /// grid by ID, sorts ColumnInfos by ColumnIndex, marks read-only columns, rebuilds
        /// VisibleColumns from the stored list, applies widths through the size helper and sets the
        /// row height. The helper is wired to one grid at a time and unwired before the next.
        /// </summary>
        public virtual void DisplayColumns(Guid id)
        {
            GridColSizeHelper layoutMgr = new GridColSizeHelper();
            CategoryView categoryView = App.Options.GetCategoryView(id);
            if (categoryView != null)
            {
                Grids grids = App.Options.GetPropertyPageGrids(categoryView);
                foreach (GridView gridView in grids)
                {
                    GroupingFilteredList gridList = gridView.ID == MEMBER_GRID ? dualGridMembershipControl.GridMembers : dualGridMembershipControl.GridNonMembers;
                    layoutMgr.WireGrid(gridList.Grid);
                    List<ColumnInfo> columnInfos = gridView.ColumnInfos;
                    columnInfos.Sort((info1, info2) => info1.ColumnIndex.CompareTo(info2.ColumnIndex));

                    // Clearing first makes the stored list the only source of visible columns; a
                    // name listed twice is added once because of the Contains check below.
                    gridList.Grid.TableDescriptor.VisibleColumns.Clear();

                    foreach (ColumnInfo info in gridView.ColumnInfos)
                    {
                        if (info.ReadOnly)
                        {
                            // A column that the grid does not have yields null and is skipped, so
                            // stored read-only flags for missing columns are ignored.
                            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor col = gridList.Grid.TableDescriptor.Columns[info.MappingName];
                            if (col != null)
                            {
                                col.ReadOnly = true;
                                col.Appearance.AnyRecordFieldCell.ReadOnly = true;
                            }
                        }
                    }

                    foreach (string visibleColumnMappingName in gridView.VisibleColumns)
                        if (!gridList.Grid.TableDescriptor.VisibleColumns.Contains(visibleColumnMappingName))
                            gridList.Grid.TableDescriptor.VisibleColumns.Add(visibleColumnMappingName);

                    layoutMgr.DisplayColumnWidths(columnInfos, false, App.Options.DisplayLayout);

                    // A stored height of zero means none was saved and the grid keeps its own. Row
                    // index 1 is the same row SaveState reads.
                    if (gridView.RowHeight != 0)
                        gridList.Grid.TableModel.RowHeights[1] = gridView.RowHeight;

                    layoutMgr.UnwireGrid();
                }
            }
        }

        /// <summary>
        /// Adds a column named columnName and bound to fieldName at the end of the descriptor list,
        /// unless a column with that name already exists. displayName is a resource key; when no
        /// resource string exists the header falls back to columnName and a warning is logged.
        /// Columns without a cell viewer join the searchable set, while columns with one get that
        /// cell type and stay out of search.
        /// </summary>
        protected void setColumnDescriptor(GroupingFilteredList aGroupList, string fieldName, string columnName, string displayName, string cellViewer, double width)
        {
            if (!aGroupList.Grid.TableDescriptor.Columns.Contains(columnName))
            {
                var columnDescriptor = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor {MappingName = fieldName, Name = columnName, HeaderText = Properties.Resources.ResourceManager.GetString(displayName)};

                if (columnDescriptor.HeaderText == null)
                {
                    columnDescriptor.HeaderText = columnName;
                    Logger.Log(Level.WARN, "DataGroupPageBase - setColumnDescriptor: Missing column header resource string for column {0}", displayName);
                }

                columnDescriptor.Width = -1;
                columnDescriptor.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;
                // Inserting at the current count appends the column.
                int index = aGroupList.Grid.TableDescriptor.Columns.Count;

                if (String.IsNullOrEmpty(cellViewer))
                {
                    aGroupList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
                }
                else
                {
                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                }

                aGroupList.Grid.TableDescriptor.Columns.Insert(index, columnDescriptor);
            }
        }

        /// <summary>
        /// Writes each grid's layout back to the stored category view and saves it. ColumnIndex
        /// follows the grid's visible column order, counting only stored columns, and width comes
        /// from the column descriptor; row height and the grouped, sorted and visible column names
        /// are copied too. With visible columns B, A and stored infos A, B, C, B gets index 0, A
        /// gets 1, and C keeps its old index and width.
        /// </summary>
        protected override void SaveState()
        {
            CategoryView categoryView = App.Options.GetCategoryView(App.GetCategoryForContainer(DataSourceContainer).ID);
            if (categoryView != null)
            {
                Grids columnControllers = App.Options.GetPropertyPageGrids(categoryView);

                if (columnControllers != null)
                {
                    foreach (GridView gridView in columnControllers)
                    {
                        List<ColumnInfo> columnInfos = gridView.ColumnInfos;

                        int cnt = 0;
                        GroupingFilteredList groupingFilteredList = gridView.ID == MEMBER_GRID ? dualGridMembershipControl.GridMembers : dualGridMembershipControl.GridNonMembers;

                        // Only visible columns get a new index and width; a hidden column keeps
                        // what it had.
                        foreach (Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor visibleColumnDesc in groupingFilteredList.Grid.TableControl.TableDescriptor.VisibleColumns)
                            foreach (ColumnInfo columnInfo in columnInfos)
                                if (visibleColumnDesc.Name == columnInfo.MappingName)
                                {
                                    columnInfo.ColumnIndex = cnt++;
                                    columnInfo.Width = FindColumnWidth(columnInfo.MappingName, groupingFilteredList);
                                    break;
                                }

                        gridView.RowHeight = groupingFilteredList.Grid.TableModel.RowHeights[1];

                        List<string> groupColumns = (from descript in groupingFilteredList.GroupedColumns.Cast<Syncfusion.Grouping.SortColumnDescriptor>() select descript.Name).ToList();
                        List<string> sortColumns = (from descript in groupingFilteredList.Grid.TableDescriptor.SortedColumns.Cast<Syncfusion.Grouping.SortColumnDescriptor>() select descript.Name).ToList();
                        List<string> visibleColumns = (from descript in groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Cast<Syncfusion.Windows.Forms.Grid.Grouping.GridVisibleColumnDescriptor>() select descript.Name).ToList();

                        gridView.GroupColumns = groupColumns;
                        gridView.SortedColumns = sortColumns;
                        gridView.VisibleColumns = visibleColumns;
                    }
                    App.Options.SaveCategoryView(categoryView);
                }
            }
        }

        /// <summary>
        /// Returns 0 when no descriptor has that name, the default for int.
        /// </summary>
        private int FindColumnWidth(string name, GroupingFilteredList groupingFilteringList)
        {
            return groupingFilteringList.Grid.TableDescriptor.Columns
                       .Cast<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor>()
                       .Where(columnDescriptor => columnDescriptor.Name == name)
                       .Select(columnDescriptor => columnDescriptor.Width)
                       .FirstOrDefault();
        }

        /// <summary>
        /// After the base handling, a Saved change clears the dirty flag. A change to Members or
        /// NonMembers marks this page and matching category grids dirty and refreshes both pagers
        /// in place with the current page, counts, totals and HasMorePages. A null property name
        /// skips the membership check.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, Types.ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangeType == Types.ItemChangeType.Saved)
                PageIsDirty = false;

            if (e.ChangedPropertyName != null && MembershipChanged(e))
            {
                DirtyCategoryGrid();
                dualGridMembershipControl.MembersPagingControl.Initialize(
                    dualGridMembershipControl.MembersPagingControl.CurrentPageIndex,
                    ((IEntityMembership)DataSource).Members.Count,
                    ((IEntityMembership)DataSource).GetTotalNumberOfMemberRecords(),
                    ((IEntityMembership)DataSource).Members.HasMorePages);
                
                dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex,
                    ((IEntityMembership)DataSource).NonMembers.Count,
                    ((IEntityMembership)DataSource).GetTotalNumberOfNonMemberRecords(),
                    ((IEntityMembership)DataSource).NonMembers.HasMorePages);
            }
        }

        /// <summary>
        /// Marks this page dirty and invalidates the grouping list of every split-layout tab that
        /// shows the same category, so those views re-read it. Tabs whose page is not a
        /// DataSplitLayoutPageBase, or has no category page, are skipped.
        /// </summary>
        public void DirtyCategoryGrid()
        {
            PageIsDirty = true;

            Types.Category selectedCategory = App.GetCategoryForContainer(DataSourceContainer);

            if (selectedCategory != null)
            {
                List<Tab> tabItems = App.Tabs.FindAllTabsContainingBusinessObjectContainer(selectedCategory);

                if (tabItems != null)
                {
                    foreach (Tab tab in tabItems)
                    {
                        var pageBase = tab.Page as DataSplitLayoutPageBase;

                        if (pageBase != null && pageBase.CategoryPage != null)
                            pageBase.CategoryPage.InvalidiateGroupingFilteredList();
                    }
                }
            }

            // Need to reset the filters to prevent the lookup grid from having empty filter items
            if (App.ActiveTab != App.Tabs.FindTabForPage(this))
            {
                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
        }

        /// <summary>
        /// Starts a membership load: suspends binding, shows the progress indicator that
        /// RunWorkerCompleted later hides, sets up the grids once and starts the worker with the
        /// current data source. A busy worker is asked to cancel and replaced, because
        /// RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            App.ShowLoadingProgress(null, new Types.ShowLoadingProgressEventArgs());

            InitializeMembershipControlGrids();

            if (mBackgroundWorker.IsBusy)
            {
                mBackgroundWorker.CancelAsync();
                mBackgroundWorker = PageUtil.CreateBackgroundWorker(m_backgroundWorker_DoWork, m_backgroundWorker_RunWorkerCompleted);
            }

            // The worker parks after loading until Activate or ResetState sets the wait handle, so
            // the grids are not bound before one of those runs.
            mBackgroundWorker.RunWorkerAsync(DataSource);

            // The dual grid is registered as a bound control of the membership tab before the base
            // LoadState runs.
            AddBoundControl(new Types.BindingInfo(dualGridMembershipControl, false, true, false, tabPageMembership));
            DataPageBaseLoadState();

            // Without save permission the membership control hides its editing parts, but only
            // when grids are shown.
            if (!App.SaveButtonEnabled && m_ShowGird)
            {
                dualGridMembershipControl.executeReadOnlyHiding();
            }
        }

        /// <summary>
        /// Lets subclasses that override LoadState reach DataPageBase's LoadState directly,
        /// skipping this class's worker start.
        /// </summary>
        protected void DataPageBaseLoadState()
        {
            base.LoadState();
        }

        /// <summary>
        /// Cancels a running load, releases the worker's wait, removes the loading panel and
        /// unbinds both grids after the base reset. Setting the handle lets a cancelled worker
        /// finish at once instead of at its next one-second poll; if no worker is waiting, the
        /// signal stays set and lets the next load's wait pass immediately.
        /// </summary>
        public override void ResetState()
        {
            if (mBackgroundWorker.IsBusy && mBackgroundWorker.WorkerSupportsCancellation)
                mBackgroundWorker.CancelAsync();

            mWaitHandle.Set();
            tabPageMembership.Controls.Remove(mMembershipLoadingStatusPanel);
            base.ResetState();
            dualGridMembershipControl.GridMembers.Grid.DataSource = null;
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;
        }

        /// <summary>
        /// Lays out the tab control for the current display layout, then releases the waiting load
        /// worker so RunWorkerCompleted can bind the grids.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            performPageLayout();
            mWaitHandle.Set();
        }

        /// <summary>
        /// Re-applies the tab control layout each time the page is shown.
        /// </summary>
        public override void PageShown()
        {
            base.PageShown();
            performPageLayout();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            
            // Build membership loading progress as this will be visible
            // only when opening a new layout in new tab
            mMembershipLoadingStatusPanel = new LoadingStatusPanel(Properties.Resources.LoadingMembershipsStatusMessage);
            mMembershipLoadingStatusPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            mMembershipLoadingStatusPanel.ProgressBar.Visible = true;
            tabPageMembership.Controls.Add(mMembershipLoadingStatusPanel);
            // Docked to fill and brought to the front, the panel covers the membership grid until
            // RunWorkerCompleted or ResetState removes it.
            mMembershipLoadingStatusPanel.Dock = DockStyle.Fill;
            mMembershipLoadingStatusPanel.BringToFront();
        }

        /// <summary>
        /// Only a DisplayLayout change triggers relayout here; other option changes are ignored.
        /// </summary>
        protected override void Options_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DisplayLayout")
                performPageLayout();
        }

        /// <summary>
        /// In Extended layout the tab control fills the content and is brought to the front; in any
        /// other layout it is undocked and keeps its current bounds.
        /// </summary>
        private void performPageLayout()
        {
            if (App.Options.DisplayLayout == Types.DisplayLayout.Extended)
            {
                tabControlAdv.Dock = DockStyle.Fill;
                tabControlAdv.BringToFront();
            }
            else
            {
                tabControlAdv.Dock = DockStyle.None;
            }
        }

        /// <summary>
        /// After the base save handling, reloads both collections on a separate worker while a
        /// modal progress form blocks the main form. Both grids are unbound for the reload and
        /// rebound in worker_LoadMembersCompleted, which also disposes the form.
        /// </summary>
        protected override void App_AfterSave(object sender, Types.AfterSaveEventArgs e)
        {
            DataPageBaseAppAfterSave(sender, e);

            if (DataSource != null)
            {
                var saveBackgroundWorker = new BackgroundWorker {WorkerReportsProgress = true};
                saveBackgroundWorker.DoWork += worker_LoadEntityMembersDoWork;
                saveBackgroundWorker.ProgressChanged += worker_LoadMembersProgressChanged;
                saveBackgroundWorker.RunWorkerCompleted += worker_LoadMembersCompleted;

                mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, false);
                mLoadingProgressForm.ProgressBar.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.WaitingGradient;
                mLoadingProgressForm.LoadingStatusMessage = Properties.Resources.ApplyingChanges;
                dualGridMembershipControl.GridMembers.Grid.DataSource = null;
                dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;
                // The worker starts before ShowDialog blocks this handler, so the reload runs
                // while the dialog is up, and its completion handler runs on the UI thread through
                // the dialog's message loop.
                saveBackgroundWorker.RunWorkerAsync();
                mLoadingProgressForm.ShowDialog(App.ApplicationContext.MainForm);
            }
        }

        protected void DataPageBaseAppAfterSave(object sender, Types.AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
        }

        /// <summary>
        /// Runs on the UI thread. Keeps the non-member filter and order while a search is active in
        /// that grid and clears them otherwise, rebinds both grids and disposes the progress form.
        /// </summary>
        private void worker_LoadMembersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var membershipDS = ((IEntityMembership)DataSource);

            if (!dualGridMembershipControl.GridNonMembers.IsSearchActive())
                membershipDS.NonMembers.ClearOrderBy().ClearWhere();

            dualGridMembershipControl.GridMembers.Grid.DataSource = membershipDS.Members;
            dualGridMembershipControl.GridNonMembers.Grid.DataSource = membershipDS.NonMembers;

            if (mLoadingProgressForm != null)
                mLoadingProgressForm.Dispose();
        }
        
        /// <summary>
        /// Copies the reported percentage into the dialog's progress bar.
        /// </summary>
        private void worker_LoadMembersProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            mLoadingProgressForm.ProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on a worker thread and reloads the remembered member and non-member pages at the
        /// application page size; the stopwatch wraps the reload for timing output.
        /// </summary>
        private void worker_LoadEntityMembersDoWork(object sender, DoWorkEventArgs e)
        {
            using (var watch = new DebugStopWatch("DataGroupPageBase: worker_LoadEntityMembersDoWork Loading entity members and nonmembers"))
            {
                var membershipDS = ((IEntityMembership)DataSource);

                LoadMembers(m_currentPageMember, App.Options.PageSize, DataSource);
                LoadNonMembers(m_currentPageNonMember, App.Options.PageSize, DataSource);
            }
        }

        /// <summary>
        /// The four search handlers only forward to the overridable Perform methods, so subclasses
        /// change search behaviour there.
        /// </summary>
        protected virtual void GridNonMembers_SearchReset(object sender, EventArgs e)
        {
            PerformNonMembersSearchReset();
        }

        protected virtual void GridMembers_SearchReset(object sender, EventArgs e)
        {
            PerformMembersSearchReset();
        }

        protected virtual void GridNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformNonMembersSearch(e);
        }

        protected virtual void GridMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            PerformMembersSearch(e);
        }

        /// <summary>
        /// With saving disabled the effect is left untouched. A drag within the same grid is
        /// refused unless the control allows it; a drag from another grid shows Move only when the
        /// source allows moving.
        /// </summary>
        protected virtual void GridNonMembers_DragOver(object sender, DragEventArgs e)
        {
            if (!App.SaveButtonEnabled)
                return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;

            if (source == sender)
            {
                if (!dualGridMembershipControl.AllowDragDropSourceToEqualDestination)
                    e.Effect = DragDropEffects.None;
            }
            else
            {
                if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0)
                    e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Same rules as GridNonMembers_DragOver, for drags over the member grid.
        /// </summary>
        protected virtual void GridMembers_DragOver(object sender, DragEventArgs e)
        {
            if (!App.SaveButtonEnabled)
                return;

            AccessibleGridGroupingControl source = e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl;

            if (source == sender)
            {
                if (!dualGridMembershipControl.AllowDragDropSourceToEqualDestination)
                    e.Effect = DragDropEffects.None;
            }
            else
            {
                if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0)
                    e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// A drop on the non-member grid removes the dragged entities from the group, calling the
        /// removing handler with the member grid as source and the non-member grid as target. Drops
        /// without a non-empty List&lt;object&gt; payload are ignored.
        /// </summary>
        protected virtual void GridNonMembers_DragDrop(object sender, DragEventArgs e)
        {
            if (!App.SaveButtonEnabled)
                return;

            object data = e.Data.GetData(typeof(List<object>));

            if (data != null && data is List<object>)
            {
                var persistentObjects = data as List<object>;
                if (persistentObjects.Count == 0)
                    return;

                dualGridMembershipControl_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(persistentObjects,
                                                                                                       dualGridMembershipControl.GridMembers.Grid,
                                                                                                       dualGridMembershipControl.GridNonMembers.Grid));
            }
        }

        /// <summary>
        /// A drop on the member grid adds the dragged entities to the group, with the non-member
        /// grid as source and the member grid as target.
        /// </summary>
        protected virtual void GridMembers_DragDrop(object sender, DragEventArgs e)
        {
            if (!App.SaveButtonEnabled)
                return;

            object data = e.Data.GetData(typeof(List<object>));
            
            if (data != null && data is List<object>)
            {
                var persistentObjects = data as List<object>;
                if (persistentObjects.Count == 0)
                    return;

                dualGridMembershipControl_AddingToSelectedList(this, new GridItemsChangedEventArgs(persistentObjects,
                                                                                                   dualGridMembershipControl.GridNonMembers.Grid,
                                                                                                   dualGridMembershipControl.GridMembers.Grid));
            }
        }

        /// <summary>
        /// Adds entities to the group and reloads both grids at their remembered pages. When the
        /// selection holds exactly one page of items, say 50 with a page size of 50, the user is
        /// asked whether to add everything, and Yes resets paging state and adds all. Both pagers
        /// are refreshed, active searches rerun, and the finally block always ends updates and
        /// reinitialises both grids, even after an error.
        /// </summary>
        protected virtual void dualGridMembershipControl_AddingToSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            try
            {
                // Items that are not IEntity become null entries rather than being dropped.
                List<IEntity> entities = ((List<object>)e.Items).Select(anObject => anObject as IEntity).ToList();
                DialogResult addAllResult = DialogResult.None;

                if (entities.Count == App.Options.PageSize)
                    addAllResult = MessageBox.Show(Properties.Resources.QuestionAddAllToGroup, Properties.Resources.QuestionAddAllToGroupHeader,
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();

                var membershipDS = (IEntityMembership)DataSource;

                if (addAllResult == DialogResult.Yes)
                {
                    membershipDS.PagingStateHelper.ResetState();
                    membershipDS.AddAllToGroup();
                }
                else
                {
                    membershipDS.AddToGroup(entities.ToArray());
                }

                // The non-member order survives only while a search is active; the where clauses
                // of both collections are cleared regardless, and ExecuteSearch below reapplies
                // active searches.
                if (!dualGridMembershipControl.GridNonMembers.IsSearchActive())
                    membershipDS.NonMembers.ClearOrderBy().ClearWhere();

                membershipDS.NonMembers.ClearWhere();
                membershipDS.Members.ClearWhere();

                LoadMembers(m_currentPageMember, App.Options.PageSize, DataSource);
                LoadNonMembers(m_currentPageNonMember, App.Options.PageSize, DataSource);

                // An emptied non-member page with more pages behind it loads the next one:
                // emptying page 2 of 4 loads page 3.
                if (membershipDS.NonMembers.Count == 0)
                {
                    dualGridMembershipControl.NonMembersPagingControl.SelectedRecordsCount = 0;

                    if (membershipDS.NonMembers.HasMorePages)
                    {
                        dualGridMembershipControl.GridNonMembers.Grid.DataSource = null;

                        membershipDS.NonMembers.ClearOrderBy().ClearWhere();
                        LoadNonMembers(dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize, DataSource);
                        dualGridMembershipControl.GridNonMembers.Grid.DataSource = membershipDS.NonMembers;
                    }
                }

                dualGridMembershipControl.MembersPagingControl.Initialize(
                    dualGridMembershipControl.MembersPagingControl.CurrentPageIndex,
                    membershipDS.Members.Count,
                    membershipDS.GetTotalNumberOfMemberRecords(),
                    membershipDS.Members.HasMorePages);

                dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex,
                    membershipDS.NonMembers.Count,
                    membershipDS.GetTotalNumberOfNonMemberRecords(),
                    membershipDS.NonMembers.HasMorePages);

                if (dualGridMembershipControl.GridNonMembers.IsSearchActive())
                    dualGridMembershipControl.GridNonMembers.ExecuteSearch();

                if (dualGridMembershipControl.GridMembers.IsSearchActive())
                    dualGridMembershipControl.GridMembers.ExecuteSearch();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.WARN, "Error during add to group. {0}", ex);
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + ex.Message,
                                Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridMembers.Grid.Refresh();

                dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// Converts the items to IEntity and hands them to removeMembers.
        /// </summary>
        protected virtual void dualGridMembershipControl_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e)
        {
            IEntity[] entities = ((List<object>)e.Items).Select(anObject => anObject as IEntity).ToArray();
            removeMembers(entities);
        }

        /// <summary>
        /// Counterpart of the add path: removes the given entities or, after Yes to the remove-all
        /// question for a full page, every member. It then reloads both grids, advances past an
        /// emptied member page when more pages exist, refreshes both pagers, reruns active searches
        /// and always ends updates on both grids.
        /// </summary>
        protected void removeMembers(IEntity[] entities)
        {
            try
            {
                DialogResult removeAllResult = DialogResult.None;

                if (entities.Length == App.Options.PageSize)
                    removeAllResult = MessageBox.Show(Properties.Resources.QuestionRemoveAllFromGroup, Properties.Resources.QuestionRemoveAllFromGroupHeader,
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                dualGridMembershipControl.GridMembers.Grid.BeginUpdate();

                dualGridMembershipControl.GridNonMembers.Grid.BeginUpdate();

                var membershipDS = (IEntityMembership)DataSource;

                if (removeAllResult == DialogResult.Yes)
                {
                    membershipDS.PagingStateHelper.ResetState();
                    membershipDS.RemoveAllFromGroup();
                }
                else
                    membershipDS.RemoveFromGroup(entities);

                if (!dualGridMembershipControl.GridNonMembers.IsSearchActive())
                    membershipDS.NonMembers.ClearOrderBy().ClearWhere();

                membershipDS.Members.ClearWhere();
                membershipDS.NonMembers.ClearWhere();

                LoadMembers(m_currentPageMember, App.Options.PageSize, DataSource);
                LoadNonMembers(m_currentPageNonMember, App.Options.PageSize, DataSource);
                
                if (membershipDS.Members.Count == 0)
                {
                    dualGridMembershipControl.MembersPagingControl.SelectedRecordsCount = 0;

                    if (membershipDS.Members.HasMorePages)
                    {
                        dualGridMembershipControl.GridMembers.Grid.DataSource = null;

                        membershipDS.Members.ClearOrderBy();
                        membershipDS.Members.ClearWhere();
                        LoadMembers(dualGridMembershipControl.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize, DataSource);
                        dualGridMembershipControl.GridMembers.Grid.DataSource = membershipDS.Members;
                    }
                }

                dualGridMembershipControl.MembersPagingControl.Initialize(
                    dualGridMembershipControl.MembersPagingControl.CurrentPageIndex,
                    membershipDS.Members.Count,
                    membershipDS.GetTotalNumberOfMemberRecords(),
                    membershipDS.Members.HasMorePages);

                dualGridMembershipControl.NonMembersPagingControl.Initialize(
                    dualGridMembershipControl.NonMembersPagingControl.CurrentPageIndex,
                    membershipDS.NonMembers.Count,
                    membershipDS.GetTotalNumberOfNonMemberRecords(),
                    membershipDS.NonMembers.HasMorePages);

                if (dualGridMembershipControl.GridNonMembers.IsSearchActive())
                    dualGridMembershipControl.GridNonMembers.ExecuteSearch();

                if (dualGridMembershipControl.GridMembers.IsSearchActive())
                    dualGridMembershipControl.GridMembers.ExecuteSearch();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.WARN, "Error during add to group {0}", ex);
                MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + Environment.NewLine + ex.Message,
                                Properties.Resources.ErrorUnknown, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dualGridMembershipControl.GridMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridMembers.Grid.Refresh();

                dualGridMembershipControl.GridNonMembers.Grid.EndUpdate(true);
                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.Refresh();
            }
        }

        /// <summary>
        /// The paging handlers forward first, next and previous page requests to the overridable
        /// navigation methods.
        /// </summary>
        protected virtual void NonMembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            PerformNonMembersPageNavigation(e);
        }

        protected virtual void MembersPagingControl_Navigation(object sender, PagingEventArgs e)
        {
            PerformMembersPageNavigation(e);
        }
        #endregion

        /// <summary>
        /// Subscribes search, drag-drop, paging, add/remove, styling, record-change and sort events
        /// of the dual grid before the base hooks run. The sort Changed event gets two handlers per
        /// grid, subscribed in this order: SortedColumns_Changed reloads data and
        /// OnSortedColumnsChanged installs the dummy comparer.
        /// </summary>
        protected override void hookEvents()
        {
            if (dualGridMembershipControl != null)
            {
                dualGridMembershipControl.GridMembers.PerformSearch += GridMembers_PerformSearch;
                dualGridMembershipControl.GridMembers.SearchReset += GridMembers_SearchReset;
                dualGridMembershipControl.GridNonMembers.PerformSearch += GridNonMembers_PerformSearch;
                dualGridMembershipControl.GridNonMembers.SearchReset += GridNonMembers_SearchReset;
                dualGridMembershipControl.GridMembers.Grid.DragDrop += GridMembers_DragDrop;
                dualGridMembershipControl.GridMembers.Grid.DragOver += GridMembers_DragOver;
                dualGridMembershipControl.GridNonMembers.Grid.DragDrop += GridNonMembers_DragDrop;
                dualGridMembershipControl.GridNonMembers.Grid.DragOver += GridNonMembers_DragOver;
                dualGridMembershipControl.NonMembersPagingControl.NavigateToFirstPage += NonMembersPagingControl_Navigation;
                dualGridMembershipControl.NonMembersPagingControl.NavigateToNextPage += NonMembersPagingControl_Navigation;
                dualGridMembershipControl.NonMembersPagingControl.NavigateToPrevPage += NonMembersPagingControl_Navigation;
                dualGridMembershipControl.MembersPagingControl.NavigateToFirstPage += MembersPagingControl_Navigation;
                dualGridMembershipControl.MembersPagingControl.NavigateToNextPage += MembersPagingControl_Navigation;
                dualGridMembershipControl.MembersPagingControl.NavigateToPrevPage += MembersPagingControl_Navigation;
                dualGridMembershipControl.AddingToSelectedList += dualGridMembershipControl_AddingToSelectedList;
                dualGridMembershipControl.RemovingFromSelectedList += dualGridMembershipControl_RemovingFromSelectedList;
                dualGridMembershipControl.GridMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                dualGridMembershipControl.GridNonMembers.Grid.Table.QueryCellStyleInfo += dualGridMembershipControl_TableQueryCellStyleInfo;
                dualGridMembershipControl.GridMembers.Grid.SourceListRecordChanged += GridMembers_SourceListRecordChanged;
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += SortedColumns_Changed;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += SortedColumns_Changed;
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changed += OnSortedColumnsChanged;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changed += OnSortedColumnsChanged;
            }

            base.hookEvents();
        }

        /// <summary>
        /// When a sort descriptor is added, recomputes the sort lists for both grids, reloads both
        /// collections on the UI thread with that order and reinitialises the grids. Other actions,
        /// such as removing a sort, do not reload here.
        /// </summary>
        private void SortedColumns_Changed(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            if (e.Item != null && e.Item is Syncfusion.Grouping.SortColumnDescriptor)
            {
                if (e.Action == Syncfusion.Collections.ListPropertyChangedType.Add || e.Action == Syncfusion.Collections.ListPropertyChangedType.AddRange)
                {
                    ColumnSortOrderByColumnsForNonMembers = GetColumnSortInfoForNonMembers();
                    ColumnSortOrderByColumnsForMembers = GetColumnSortInfoForMembers();

                    InitializeMembershipControlDataSources(DataSource);

                    dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                    dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
                }
            }
        }

        /// <summary>
        /// Unsubscribing for the duration keeps the clearing and Reinitialize calls from
        /// re-entering this handler if they raise Changing again; the finally block restores the
        /// subscription even if clearing fails.
        /// </summary>
        private void SortedColumns_Changing(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs e)
        {
            // Clear selected records before changing sort column
            dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
            dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;

            try
            {
                dualGridMembershipControl.GridMembers.Grid.Table.SelectedRecords.Clear();
                dualGridMembershipControl.GridNonMembers.Grid.Table.SelectedRecords.Clear();

                dualGridMembershipControl.GridMembers.Grid.Reinitialize();
                dualGridMembershipControl.GridNonMembers.Grid.Reinitialize();
            }
            finally
            {
                dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
                dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.Changing += SortedColumns_Changing;
            }
        }

        /// <summary>
        /// Turns the non-member grid's sort columns into OrderByInfo, using the first bound entity
        /// to look up properties by column name; an unbound or empty grid yields an empty list. The
        /// Select is lazy, so the lookups happen when InitializeMembershipControlDataSources
        /// enumerates the result.
        /// </summary>
        private IEnumerable<OrderByInfo> GetColumnSortInfoForNonMembers()
        {
            var nonMembers = dualGridMembershipControl.GridNonMembers.Grid.DataSource as IEntityCollection;
            if (nonMembers != null && nonMembers.Count > 0)
            {
                var entity = nonMembers.First();
                if (entity != null)
                {
                    return dualGridMembershipControl.GridNonMembers.Grid.TableDescriptor.SortedColumns.ToArray().Select(aColumn =>
                    {
                        IPropertyInfo pi = entity.GetPropertyInfoByName(aColumn.Name);
                        if (pi.Name.EndsWith("RefId"))
                        {
                            // A RefId property is swapped for its Name property so sorting follows
                            // the readable name: for QueueRefId, length 10 minus 5 keeps Queue,
                            // and appending Name gives QueueName.
                            string referringPropertyName = pi.Name.Substring(0, pi.Name.Length - "RefId".Length) + "Name";
                            pi = entity.GetPropertyInfoByName(referringPropertyName);
                        }
                        return new OrderByInfo(pi, aColumn.SortDirection);
                    });
                }
            }
            return new List<OrderByInfo>();
        }

        /// <summary>
        /// Same translation for the member grid's sort columns.
        /// </summary>
        private IEnumerable<OrderByInfo> GetColumnSortInfoForMembers()
        {
            var members = dualGridMembershipControl.GridMembers.Grid.DataSource as IEntityCollection;
            if (members != null && members.Count > 0)
            {
                var entity = members.First();
                if (entity != null)
                {
                    return dualGridMembershipControl.GridMembers.Grid.TableDescriptor.SortedColumns.ToArray().Select(aColumn =>
                    {
                        IPropertyInfo pi = entity.GetPropertyInfoByName(aColumn.Name);
                        if (pi.Name.EndsWith("RefId"))
                        {
                            string referringPropertyName = pi.Name.Substring(0, pi.Name.Length - "RefId".Length) + "Name";
                            pi = entity.GetPropertyInfoByName(referringPropertyName);
                        }
                        return new OrderByInfo(pi, aColumn.SortDirection);
                    });
                }
            }
            return new List<OrderByInfo>();
        }

        /// <summary>
        /// Detaches the handlers added in hookEvents. Grid-level handlers are removed only when the
        /// grid exists, while search, paging and add/remove handlers are removed unconditionally,
        /// so dualGridMembershipControl must exist.
        /// </summary>
        protected override void unhookEvents()
        {
            dualGridMembershipControl.GridMembers.PerformSearch -= GridMembers_PerformSearch;
            dualGridMembershipControl.GridMembers.SearchReset -= GridMembers_SearchReset;
            dualGridMembershipControl.GridNonMembers.PerformSearch -= GridNonMembers_PerformSearch;
            dualGridMembershipControl.GridNonMembers.SearchReset -= GridNonMembers_SearchReset;
            
            var gridMembersControl = dualGridMembershipControl.GridMembers.Grid;
            if (gridMembersControl != null)
            {
                gridMembersControl.TableDescriptor.SortedColumns.Changed -= SortedColumns_Changed;
                gridMembersControl.TableDescriptor.SortedColumns.Changed -= OnSortedColumnsChanged;
                gridMembersControl.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
                gridMembersControl.DragDrop -= GridMembers_DragDrop;
                gridMembersControl.DragOver -= GridMembers_DragOver;
                gridMembersControl.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
                gridMembersControl.SourceListRecordChanged -= GridMembers_SourceListRecordChanged;
            }
            
            var gridNonMembersControl = dualGridMembershipControl.GridNonMembers.Grid;
            if (gridNonMembersControl != null)
            {
                gridNonMembersControl.TableDescriptor.SortedColumns.Changing -= SortedColumns_Changing;
                gridNonMembersControl.TableDescriptor.SortedColumns.Changed -= SortedColumns_Changed;
                gridNonMembersControl.TableDescriptor.SortedColumns.Changed -= OnSortedColumnsChanged;
                gridNonMembersControl.DragDrop -= GridNonMembers_DragDrop;
                gridNonMembersControl.DragOver -= GridNonMembers_DragOver;
                gridNonMembersControl.Table.QueryCellStyleInfo -= dualGridMembershipControl_TableQueryCellStyleInfo;
            }

            dualGridMembershipControl.NonMembersPagingControl.NavigateToFirstPage -= NonMembersPagingControl_Navigation;
            dualGridMembershipControl.NonMembersPagingControl.NavigateToNextPage -= NonMembersPagingControl_Navigation;
            dualGridMembershipControl.NonMembersPagingControl.NavigateToPrevPage -= NonMembersPagingControl_Navigation;
            dualGridMembershipControl.MembersPagingControl.NavigateToFirstPage -= MembersPagingControl_Navigation;
            dualGridMembershipControl.MembersPagingControl.NavigateToNextPage -= MembersPagingControl_Navigation;
            dualGridMembershipControl.MembersPagingControl.NavigateToPrevPage -= MembersPagingControl_Navigation;
            dualGridMembershipControl.AddingToSelectedList -= dualGridMembershipControl_AddingToSelectedList;
            dualGridMembershipControl.RemovingFromSelectedList -= dualGridMembershipControl_RemovingFromSelectedList;
            base.unhookEvents();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components and the tooltip only when called from Dispose with
            // a components container present, then lets the base class release the rest.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
				    superToolTip.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGroupPageBase));
            this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip();
            this.tabPageMembership = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.dualGridMembershipControl = new jaltaRen.CustomControls.DualGridMembershipControl();
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.panelContentContainer.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            this.tabControlAdv.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tabControlAdv);
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            this.tabPageMembership.Controls.Add(this.dualGridMembershipControl);
            this.tabPageMembership.Image = null;
            this.tabPageMembership.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMembership.Name = "tabPageMembership";
            this.tabPageMembership.ThemesEnabled = true;
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonEnable = false;
            this.dualGridMembershipControl.AddAllButtonVisible = false;
            this.dualGridMembershipControl.BackColor = System.Drawing.Color.Transparent;
            this.dualGridMembershipControl.CurrentPageSize = 50;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.DownButtonEnable = false;
            this.dualGridMembershipControl.EnableAddButton = false;
            this.dualGridMembershipControl.EnableRemoveButton = false;
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.Name = "dualGridMembershipControl";
            this.dualGridMembershipControl.RemoveAllButtonEnable = false;
            this.dualGridMembershipControl.RemoveAllButtonVisible = false;
            this.dualGridMembershipControl.UpButtonEnable = false;
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.Add(this.tabPageMembership);
            this.tabControlAdv.HotTrack = true;
            this.tabControlAdv.InactiveTabColor = System.Drawing.Color.White;
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.RotateTextWhenVertical = true;
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            this.tabControlAdv.ThemesEnabled = true;
            // 
            // DataGroupPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DataGroupPageBase";
            this.panelContentContainer.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.tabControlAdv.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
        /// <summary>
        /// Hosts the membership tab; performPageLayout docks it according to the display layout.
        /// </summary>
        protected Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlAdv;
        /// <summary>
        /// Created in InitializeComponent; almost every method here works through its two grids and
        /// two paging controls.
        /// </summary>
        protected jaltaRen.CustomControls.DualGridMembershipControl dualGridMembershipControl;
        /// <summary>
        /// Holds the dual grid and, while loading, the status panel placed over it.
        /// </summary>
        protected Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageMembership;
    }
}
