/*
 * Combines a GroupingFilteredList grid and a PagingControl into a searchable, filterable list that
 * has checkboxes and loads one page of an IEntityCollection at a time. Navigation, search, filter,
 * reset, sort changes and added rows all lead to Reload. Reload rebuilds the collection's where
 * criteria from the fixed initial criteria plus the current search/filter criteria, then starts a
 * new BackgroundWorker. DoWork sets the ordering and loads the page off the UI thread.
 * RunWorkerCompleted rebinds the grid, updates the paging control and re-applies checks. Checked
 * entities are tracked by their "ID" Guid in mCheckedItems, which persists across page loads,
 * while added and removed IDs are buffered and reported in one CheckedEntitiesChanged event
 * whenever SuspendCheckChanged is set back to false.
 */
#pragma warning disable IDE0079 
#pragma warning disable IDE1006 

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Collections;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System.Net.Sockets;

namespace jaltaRen.CustomControls
{
    public partial class GroupingFilteredPagedList : UserControl
    {
        #region delegates

        public delegate void SenderHandler(object aSender);
        /// <summary>
        /// The two lists are fresh copies of the pending added and removed IDs, so handlers may
        /// keep them after the internal buffers are cleared.
        /// </summary>
        public delegate void CheckedChangedHandler(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities);
        public delegate void ErrorHandler(object aSender, Exception aError);

        #endregion

        #region events

        public event SenderHandler SelectionChanged;
        /// <summary>
        /// Raised from DoWork, so handlers run on the worker thread right after the page was loaded
        /// into the collection, before the grid is rebound.
        /// </summary>
        public event SenderHandler DataLoaded;
        /// <summary>
        /// Raised on the UI thread only after a load that had no error and was not cancelled, once
        /// the grid, paging control and check states are updated.
        /// </summary>
        public event SenderHandler GridReady;
        public event EventHandler<ListPropertyChangedEventArgs> SortedColumnsChanged;
        public event CheckedChangedHandler CheckedEntitiesChanged;
        /// <summary>
        /// Raised after the error has already been logged and shown in a message box.
        /// </summary>
        public event ErrorHandler ErrorDuringLoad;

        #endregion

        #region private members

        /// <summary>
        /// One-based page index passed to DataSource.Load; it is reset to 1 by every new search or
        /// filter.
        /// </summary>
        private int mCurrentPage;
        /// <summary>
        /// IDs of all checked entities, including those on pages not currently loaded;
        /// RunWorkerCompleted re-checks the ones present on each new page.
        /// </summary>
        private readonly List<Guid> mCheckedItems;
        /// <summary>
        /// Pending IDs checked since the last CheckedEntitiesChanged; together with
        /// mRemovedCheckedItems, it is emptied only when that event is actually raised.
        /// </summary>
        private readonly List<Guid> mAddedCheckedItems;
        private readonly List<Guid> mRemovedCheckedItems;
        /// <summary>
        /// While true, NotifyCheckedChanged does nothing, so several check changes collect into one
        /// event.
        /// </summary>
        private bool mSuspendCheckChanged;
        private bool mSortByChecked;
        private bool mSortBySelected;
        /// <summary>
        /// Set by a grid search and cleared by a search reset; while set, a paging filter does not
        /// add the per-column StartsWith filters.
        /// </summary>
        private bool isSearchOn;

        #endregion

        public GroupingFilteredPagedList()
        {
            // Must run first, because every statement below uses the controls it creates.
            InitializeComponent();
            mPagingControl.AutoResizeFilterButtonWidths = false;
            mCurrentPage = 1;
            mPagingControl.CurrentPageIndex = 1;
            mCheckedItems = new List<Guid>();
            mAddedCheckedItems = new List<Guid>();
            mRemovedCheckedItems = new List<Guid>();

            Grid.AutoPopulateRelations = false;
            Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

            // Don't draw the next cell. This avoids that "(New)" text is drawn at the first row.
            Grid.Appearance.AnyRecordFieldCell.Enabled = false;

            // Overrides the designer's ShowSearchToolBar = false, so the search bar is always
            // shown.
            GroupingFilteredList.ShowSearchToolBar = true;
            GroupingFilteredList.ColumnAutoSize = true;

            // These handlers keep mCheckedItems and the grid's selection and check state
            // consistent.
            Grid.SelectedRecordsChanged += Grid_OnSelectedRecordsChanged;
            GroupingFilteredList.RecordsCheckChanged += mGroupingFilteredList_RecordCheckChanged;

            // A sort change in the grid triggers a reload, because sorting is done by the data
            // source and not in the grid.
            Grid.Table.TableDescriptor.SortedColumns.Changed += SortedColumnsOnChanged;

            GroupingFilteredList.AfterAddRow += mGroupingFilteredList_AfterAddRow;

            this.Load += (lSender, lArgs) => mPagingControl.EndEdit(true); // Close the PagingControl's textBox
        }

        #region properties

        public string HeaderText
        {
            get { return mHeader.Text; }
            set { mHeader.Text = value; }
        }

        public bool HeaderVisible
        {
            get { return mHeader.Visible; }
            set { mHeader.Visible = value; }
        }

        public int PageSize
        {
            get { return mPagingControl.CurrentPageSize; }
            set { mPagingControl.CurrentPageSize = value; }
        }
        
        public bool ShowFilterByBarInPagingControl
        {
            get { return mPagingControl.ShowFilterByBar; }
            set { mPagingControl.ShowFilterByBar = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEntityCollection DataSource
        {
            get { return (IEntityCollection)Grid.DataSource; }
            // Assigning the same collection again does nothing; any other collection immediately
            // starts a reload.
            set
            {
                if (DataSource != value)
                {
                    // Captured as the base criteria that Reload applies again on every load,
                    // whatever search or filter is active.
                    InitialWhereInfos = value.GetWhereInfos();
                    Grid.DataSource = value;
                    Reload();
                }
            }
        }

        /// <summary>
        /// Used for server-side ordering in PopulateGrid, AddCollectionFiltersAndOrderBy and
        /// BuildWhereClause; SortedColumnsOnChanged overwrites it with the last column the grid
        /// sorted by.
        /// </summary>
        [DefaultValue("Name")]
        public string SortByColumnName { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<IEntity> SelectedItems
        {
            get
            {
                // Covers only the rows of the loaded page; each record's data is cast to IEntity.
                return Grid.Table.SelectedRecords.Cast<SelectedRecord>()
                    .Select(lRecord => (IEntity)lRecord.Record.GetData()).ToList();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Collections.ObjectModel.ReadOnlyCollection<Guid> CheckedEntities { get { return mCheckedItems.AsReadOnly(); } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SelectedRecordsCollection SelectedRecords { get { return mGroupingFilteredList.Grid.Table.SelectedRecords; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GridTableDescriptor TableDescriptor
        {
            get { return Grid.TableDescriptor; }
            set { Grid.TableDescriptor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GroupingFilteredList GroupingFilteredList { get { return mGroupingFilteredList; } }

        [DefaultValue(true)]
        public bool ShowCheckBoxes
        {
            get { return GroupingFilteredList.ShowCheckBoxesForEachRecord; }
            set { GroupingFilteredList.ShowCheckBoxesForEachRecord = value; }
        }

        [DefaultValue(false)]
        public bool SynchronizeSelectedAndCheckedRecords
        {
            get { return mSynchronizeSelectedAndCheckedRecords; }
            // Both the backing field and the list's SuspendTableDescriptorRecordValueChanged
            // receive the same value.
            set { mSynchronizeSelectedAndCheckedRecords = GroupingFilteredList.SuspendTableDescriptorRecordValueChanged = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SortByChecked
        {
            get { return mSortByChecked; }
            set
            {
                // Ignored while checkboxes are hidden. Otherwise it adds or removes the "checkbox"
                // sort column, the same name that Reload looks for to put checked IDs first and
                // that SortedColumnsOnChanged forces to Descending.
                if (ShowCheckBoxes)
                {
                    mSortByChecked = value;
                    if (mSortByChecked)
                    {
                        if (!Grid.TableDescriptor.SortedColumns.Contains("checkbox"))
                        {
                            Grid.TableDescriptor.SortedColumns.Add("checkbox");
                        }
                    }
                    else
                    {
                        Grid.TableDescriptor.SortedColumns.Remove("checkbox");
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool SortBySelected
        {
            get { return mSortBySelected; }
            set
            {
                // The value is kept only while selection and checks are synchronized; otherwise
                // the assignment is silently dropped.
                if (SynchronizeSelectedAndCheckedRecords)
                {
                    mSortBySelected = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool AllowMultiSelect
        {
            get { return Grid.TableOptions.ListBoxSelectionMode == SelectionMode.MultiExtended; }
            // False means single selection; mGroupingFilteredList_RecordCheckChanged also reads
            // this to allow only one checked record.
            set { Grid.TableOptions.ListBoxSelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; }
        }

        #endregion

        #region public methods

        public void SetCheckboxReadonly(bool isReadOnly)
        {
            GroupingFilteredList.SetCheckboxReadonly(isReadOnly);
        }

        public void CheckEntity(Guid aEntityId)
        {
            CheckEntities(new List<Guid> { aEntityId });
        }

        public void CheckEntities(IEnumerable<Guid> aEntityIds)
        {
            // An empty sequence returns at once without raising any event.
            if (aEntityIds.Any())
            {
                SuspendCheckChanged = true;
                // Check only new items. This improves performance.
                var lNewItems = aEntityIds.Where(aEntityId => !mCheckedItems.Contains(aEntityId)).ToList();
                lNewItems.ForEach(aEntityId => SetCheckStateFor(aEntityId, true));
                CheckItems(lNewItems);
                // Clearing suspension flushes the buffered additions as one
                // CheckedEntitiesChanged, for example one event with three added IDs for three new
                // entities.
                SuspendCheckChanged = false;
            }
        }

        public void UncheckEntity(Guid aEntityId)
        {
            UncheckEntities(new List<Guid> { aEntityId });
        }

        public void UncheckAll()
        {
            // Passes a snapshot list of the currently checked IDs.
            UncheckEntities(new List<Guid>(CheckedEntities));
        }

        public void UncheckEntities(IEnumerable<Guid> aEntityIds)
        {
            // Unlike CheckEntities there is no emptiness check, so even an empty sequence toggles
            // suspension and so flushes any pending changes and updates the select-all toggle.
            SuspendCheckChanged = true;
            var lItems = aEntityIds.Where(aEntityId => mCheckedItems.Contains(aEntityId)).ToList();
            lItems.ForEach(aEntityId => SetCheckStateFor(aEntityId, false));
            UncheckItems(lItems);
            SuspendCheckChanged = false;
        }

        public void ResetSelection()
        {
            // Removes all where and order criteria from the data source; Reload later restores the
            // initial criteria.
            ClearFilters();
            Grid.Table.SelectedRecords.Clear();
            // Keeps the current page index but takes the record count from the grid's rows as
            // currently bound.
            mPagingControl.Initialize(mPagingControl.CurrentPageIndex,
                                      Grid.Table.GetRecordCount(),
                                      DataSource.TotalNumberOfRecords);
            mPagingControl.SelectedRecordsCount = 0;
        }

        public Record GetRecordFor(Guid aEntityId)
        {
            // A linear scan of the loaded page that compares each record's "ID"; it returns null
            // when the entity is on another page.
            return Grid.Table.Records.Cast<Record>().FirstOrDefault(lRecord => GetEntityIdFrom(lRecord) == aEntityId);
        }

        public void ResetWHereClause()
        {
            // BuildWhereClause adds criteria only while the search text read back is non-empty;
            // this method does not reload.
            mGroupingFilteredList.SearchText = string.Empty;
            BuildWhereClause(mGroupingFilteredList.BuildSearchRequest(), string.Empty);
        }

        #endregion

        #region private properties

        /// <summary>
        /// Criteria taken from the collection when DataSource was assigned; Reload always applies
        /// them first.
        /// </summary>
        private IEnumerable<WhereInfo> InitialWhereInfos { get; set; }
        /// <summary>
        /// Snapshot of the collection's criteria after the last search or filter, reapplied by
        /// Reload inside an And group; null or empty means no extra criteria.
        /// </summary>
        private IEnumerable<WhereInfo> SearchAndFilterWhereInfos { get; set; }

        private GridGroupingControl Grid
        {
            // Null-safe, because the designer-created list may not exist yet.
            get { return GroupingFilteredList == null ? null : GroupingFilteredList.Grid; }
        }

        private bool SuspendCheckChanged
        {
            get { return mSuspendCheckChanged; }
            set
            {
                // Every assignment, including setting it to true, calls NotifyCheckedChanged; only
                // the false assignment actually raises events.
                mSuspendCheckChanged = value;
                NotifyCheckedChanged();
            }
        }

        #endregion

        private IEnumerable<Record> GetRecordsFrom(IEnumerable<Guid> aEntityIds)
        {
            var lRecords = new List<Record>();
            aEntityIds.ForEach(aEntityId =>
            {
                var lRecord = GetRecordFor(aEntityId);
                // IDs not on the loaded page are dropped, so grid-level check and select calls
                // touch only visible records.
                if (lRecord != null) lRecords.Add(lRecord);
            });
            return lRecords;
        }

        private bool HasChanges()
        {
            return mAddedCheckedItems.Count > 0 || mRemovedCheckedItems.Count > 0;
        }

        /// <summary>
        /// Runs on the worker thread. The sort direction comes from the grid's sorted column of the
        /// same name and is Ascending otherwise.
        /// </summary>
        private void PopulateGrid()
        {
            if (!string.IsNullOrEmpty(SortByColumnName))
            {
                var lSortDirection = ListSortDirection.Ascending;
                if (GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Contains(SortByColumnName))
                {
                    lSortDirection = GroupingFilteredList.Grid.TableDescriptor.SortedColumns[SortByColumnName].SortDirection;
                }
                if (SortByColumnName != "checkbox") // Hack to be able to add a "Select" checkbox in GroupingFilteredList
                {
                    DataSource.OrderBy(DataSource.GetChildPropertyInfoByName(SortByColumnName), lSortDirection);
                }
            }
            // Loads only the requested page, with mCurrentPage starting at 1 and PageSize taken
            // from the paging control.
            DataSource.Load(mCurrentPage, PageSize);
        }

        private void mBackgroundWorker_DoWork(object aSender, DoWorkEventArgs aArgs)
        {
            PopulateGrid();
            NotifyDataLoaded();
        }

        private void mBackgroundWorker_RunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            // Re-enabled before any other check, so the control does not stay disabled after a
            // cancelled or failed load.
            Enabled = true;

            if (aArgs.Cancelled || IsDisposed) return;

            if (aArgs.Error != null)
            {
                var lException = aArgs.Error;
                var lMessage = new StringBuilder();
                // Socket and CSLA data-portal errors share the communication message; any other
                // exception gets the unknown-error text, and the exception message is appended in
                // every case.
                if (lException is SocketException)
                {
                    lMessage.AppendLine(Properties.Resources.ErrorCommunication);
                }
                else if (lException is Csla.DataPortalException)
                {
                    lMessage.AppendLine(Properties.Resources.ErrorCommunication);
                }
                else
                {
                    lMessage.AppendLine(Properties.Resources.ErrorUnknown);
                }
                lMessage.AppendLine(lException.Message);
                Logger.Log(Level.Error, "RunWorkerCompleted {0}", aArgs.Error);
                MessageBox.Show(lMessage.ToString(), Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                NotifyErrorDuringLoad(lException);
                // After an error the grid is not rebound and GridReady is not raised.
                return;
            }
            if (Grid != null)
            {
                // The grid is rebound and re-checked inside one update block, so it does not
                // redraw for each step.
                Grid.BeginUpdate();
                RefreshDataSource();
                if (DataSource != null)
                {
                    // Passes the page size actually loaded, the total count and the more-pages
                    // flag, so the paging control can enable its buttons.
                    mPagingControl.Initialize(mCurrentPage, DataSource.Count, DataSource.TotalNumberOfRecords, DataSource.HasMorePages);
                }
                // Re-applies the persistent checked IDs to the records of the new page; IDs on
                // other pages are skipped by GetRecordsFrom.
                CheckItems(mCheckedItems);
                mGroupingFilteredList.EnableEditButton = SelectedRecords.Count > 0;
                Grid.EndUpdate(false);
            }
            mGroupingFilteredList.UpdateSelectAllToggleState();
            NotifyGridReady();
        }

        void mGroupingFilteredList_AfterAddRow(object sender, Types.AddRowEventArgs args)
        {
            // Reloads the page so that the added row comes from the data source.
            Reload();
        }

        private void NotifyGridReady()
        {
            if (GridReady != null)
            {
                GridReady(this);
            }
        }

        private void NotifyErrorDuringLoad(Exception aException)
        {
            if (ErrorDuringLoad != null)
            {
                ErrorDuringLoad(this, aException);
            }
        }

        private void NotifyDataLoaded()
        {
            if (DataLoaded != null)
            {
                DataLoaded(this);
            }
        }

        private void RefreshDataSource()
        {
            // Relations and source-list entries are saved before the data source is detached, then
            // restored, so rebinding the same collection keeps them.
            var lRelations = (GridRelationDescriptorCollection)Grid.TableDescriptor.Relations.Clone();
            Grid.TableDescriptor.Relations.Reset();
            var lBoundaryTypes = new List<SourceListSetEntry>(Grid.SourceListSet.Count);
            foreach (SourceListSetEntry lEntry in Grid.SourceListSet)
            {
                lBoundaryTypes.Add(lEntry);
            }
            var lDataSource = DataSource;
            Grid.DataSource = null; // Need this to properly remove the boundary types
            // Closes the update block that RunWorkerCompleted opened, before the source-list
            // entries are checked.
            Grid.EndUpdate(false);

            // The saved entries are added back only when detaching removed all of them.
            if (Grid.SourceListSet.Count == 0)
            {
                lBoundaryTypes.ForEach(aEntry => Grid.SourceListSet.Add(aEntry)); // Don't get these entries lost
            }
            Grid.TableDescriptor.Relations = lRelations;
            // Set the proper data source (not cleared)
            Grid.DataSource = lDataSource;
        }

        private void mPagingControl_FilterBy(object aSender, PagingEventArgs aArgs)
        {
            try
            {
                if (string.IsNullOrEmpty(aArgs.FilterString))
                {
                    aArgs.FilterString = "%"; // Show all entries if nothing is written.
                }
                PerformFilterBy(aArgs);
            }
            catch
            {
                // Marks the request as cancelled on the shared args object, then rethrows the
                // original exception.
                aArgs.Cancel = true;
                throw;
            }
        }

        private void mPagingControl_NavigateToFirstPage(object aSender, PagingEventArgs aArgs)
        {
            PerformNavigation(aArgs);
        }

        private void mPagingControl_NavigateToNextPage(object aSender, PagingEventArgs aArgs)
        {
            PerformNavigation(aArgs);
        }

        private void mPagingControl_NavigateToPrevPage(object aSender, PagingEventArgs aArgs)
        {
            PerformNavigation(aArgs);
        }

        private void PerformNavigation(PagingEventArgs aArgs)
        {
            // First, next and previous share this path because the target index arrives in the
            // args; asking for the current page again does nothing.
            if (aArgs.PageIndex != mCurrentPage)
            {
                mCurrentPage = aArgs.PageIndex;
                Reload();
            }
        }

        private void PerformFilterBy(PagingEventArgs aArgs)
        {
            // Starts from a clean where and order state on the data source before building
            // criteria for the search and the new filter.
            ResetSelection();
            BuildWhereClause(this.GroupingFilteredList.BuildSearchRequest(), aArgs.FilterString);
            if (!string.IsNullOrEmpty(aArgs.FilterString) && !isSearchOn)
            {
                // The per-column StartsWith filters read the paging control's current filter
                // string, not aArgs.FilterString.
                AddCollectionFiltersAndOrderBy();
            }
            // Snapshots the criteria built so far, because Reload erases the collection and
            // reapplies this snapshot.
            SearchAndFilterWhereInfos = DataSource.GetWhereInfos();
            mCurrentPage = 1;
            Reload();
        }

        private void mGroupingFilteredList_PerformSearch(object aSender, PerformSearchEventArgs aArgs)
        {
            isSearchOn = true;
            ResetSelection();
            // Combines the grid search with any filter already active in the paging control.
            BuildWhereClause(aArgs, mPagingControl.CurrentFilterString);
            SearchAndFilterWhereInfos = DataSource.GetWhereInfos();
            mCurrentPage = 1;

            Reload();
        }

        private void BuildWhereClause(PerformSearchEventArgs aArgs, string aFilterString)
        {
            // Adds nothing when the list has no search text or there are no args.
            if (!String.IsNullOrEmpty(GroupingFilteredList.SearchText) && aArgs != null)
            {
                if (!string.IsNullOrEmpty(aFilterString))
                {
                    BuildSearchWithFilterWhereClause(aArgs, aFilterString);
                }
                else
                {
                    BuildSearchWhereClause(aArgs);
                }
            }
        }

        private void mGroupingFilteredList_SearchReset(object aSender, System.EventArgs aArgs)
        {
            ResetSelection();
            // With a paging filter still active, the collection filters are rebuilt (which also
            // refreshes SearchAndFilterWhereInfos); otherwise the stored search criteria are
            // dropped, so only the initial criteria remain.
            if (!string.IsNullOrEmpty(mPagingControl.CurrentFilterString))
            {
                DataSource.ClearWhere();
                DataSource.ClearOrderBy();
                AddCollectionFiltersAndOrderBy();
                isSearchOn = false;
            }
            else
            {
                SearchAndFilterWhereInfos = null;
                isSearchOn = false;
            }
            Reload();
        }


        private void ClearFilters()
        {
            DataSource.ClearOrderBy();
            DataSource.ClearWhere();
        }

        private void AddCollectionFiltersAndOrderBy()
        {
            // Each filter column gets its own group, opened with Or, in which every filter value
            // is a StartsWith criterion joined by Or; for example "[A,B]" gives Name StartsWith A
            // or Name StartsWith B.
            foreach (GridColumnDescriptor lColumnDescriptor in GroupingFilteredList.GridColumnDescriptorsToFilterOn)
            {
                var lFilterValues = SplitFilterString(mPagingControl.CurrentFilterString);
                if (lFilterValues.Any())
                {
                    DataSource.BeginWhereGroup(CombinationOperator.Or);
                    foreach (var lFilterString in lFilterValues)
                    {
                        DataSource.Where(DataSource.GetChildPropertyInfoByName(lColumnDescriptor.ToString()), lFilterString, CriteriaOperator.StartsWith, CombinationOperator.Or);
                    }
                    DataSource.EndWhereGroup();
                }
            }

            if (!CollectionUtil.IsNullOrEmpty(SortByColumnName))
            {
                DataSource.OrderBy(DataSource.GetChildPropertyInfoByName(SortByColumnName));
            }
            // Stores the criteria so that the next Reload applies them again.
            SearchAndFilterWhereInfos = DataSource.GetWhereInfos();
        }

        /// <summary>
        /// A callback that adds one criterion, so the token and column loop in BuildWhereClause
        /// serves both the plain search and the search combined with a filter.
        /// </summary>
        private delegate void AddWhereClause(IEntityCollection aCollection, IPropertyInfo aPropertyInfo, Types.SearchStringToken aToken, CombinationOperator aOperator);

        private void BuildSearchWhereClause(PerformSearchEventArgs aArgs)
        {
            BuildWhereClause(aArgs, (aCollection, aPropertyInfo, aToken, aOperator) =>
                                 aCollection.Where(aPropertyInfo, aToken.Token, CriteriaOperator.Like, aOperator));
        }

        private void BuildSearchWithFilterWhereClause(PerformSearchEventArgs aArgs, string aFilterString)
        {
            // The search criteria come first; each filter value then repeats the column and token
            // loop inside one And group, matching the column Like that filter value instead of the
            // token.
            BuildSearchWhereClause(aArgs);
            var lFilterValues = SplitFilterString(aFilterString);
            if (lFilterValues.Any())
            {
                DataSource.BeginWhereGroup(CombinationOperator.And);
                foreach (var lFilterString in lFilterValues)
                {
                    BuildWhereClause(aArgs, (aCollection, aPropertyInfo, aToken, aOperator) =>
                                             aCollection.Where(aPropertyInfo, lFilterString, CriteriaOperator.Like, aOperator));
                }
                DataSource.EndWhereGroup();
            }
        }

        private static IEnumerable<string> SplitFilterString(string aFilterString)
        {
            // Only leading and trailing brackets are trimmed, and empty parts are dropped: "[A,B]"
            // gives A and B, "%" gives one value, and "[,]" gives none.
            return aFilterString.Trim(new char[] { '[', ']' }).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void BuildWhereClause(PerformSearchEventArgs aArgs, AddWhereClause aAddWhereClause)
        {
            foreach (string lColumName in aArgs.ColumNames)
            {
                var lFirstSearch = true;
                // i holds the token count and j walks the tokens in order.
                for (int i = aArgs.TokenizedSearchString.Count, j = 0; j < i; j++)
                {
                    // A token is read as an operator only when there is more than one token and it
                    // is not the last one, so the last token is always used as a search value.
                    var lNextToken = i > 1 && (j + 1) < i ? aArgs.TokenizedSearchString[j].Token.ToLower() : string.Empty;
                    // The match is case-insensitive because of ToLower. For the tokens foo, and,
                    // bar: foo is added with Or, "and" switches the next criterion to And, and bar
                    // is added with And.
                    if (lNextToken.Equals("and"))
                    {
                        lFirstSearch = false;
                    }
                    else if (lNextToken.Equals("or"))
                    {
                        lFirstSearch = true;
                    }
                    else
                    {
                        aAddWhereClause(DataSource, DataSource.GetChildPropertyInfoByName(lColumName), aArgs.TokenizedSearchString[j],
                                        lFirstSearch ? CombinationOperator.Or : CombinationOperator.And);
                        // After each value the joiner falls back to Or, so an "and" affects only
                        // the value that follows it.
                        lFirstSearch = true;
                    }
                }
            }
            // Every call also orders the collection by SortByColumnName when that name is set.
            if (!string.IsNullOrEmpty(SortByColumnName))
            {
                DataSource.OrderBy(DataSource.GetChildPropertyInfoByName(SortByColumnName));
            }
        }

        private bool mSynchronizeSelectedAndCheckedRecords;

        private void Grid_OnSelectedRecordsChanged(object aSender, SelectedRecordsChangedEventArgs aArgs)
        {
            if (SynchronizeSelectedAndCheckedRecords)
            {
                // A selected row is checked and a deselected row is unchecked, both by the
                // record's ID; SelectionChanged is raised in every case.
                if (aArgs.Action == SelectedRecordsChangedType.Added)
                {
                    CheckItem(GetEntityIdFrom(aArgs.SelectedRecord.Record));
                }
                else if (aArgs.Action == SelectedRecordsChangedType.Removed)
                {
                    UncheckItem(GetEntityIdFrom(aArgs.SelectedRecord.Record));
                }
                mPagingControl.SelectedRecordsCount = GroupingFilteredList.Grid.Table.SelectedRecords.Count;
            }
            if (SelectionChanged != null)
            {
                SelectionChanged(this);
            }
        }

        private void mGroupingFilteredList_RecordCheckChanged(object aSender, RecordsCheckChangedEventArgs aArgs)
        {
            SuspendCheckChanged = true;
            foreach (var lChangedRecord in aArgs.ChangedRecords)
            {
                // In single-select mode, checking a record first unchecks every previously checked
                // record on the grid and empties mCheckedItems.
                if (!AllowMultiSelect && lChangedRecord.Checked)
                {
                    mCheckedItems.ForEach(UncheckItem);
                    mCheckedItems.Clear();
                }
                SetCheckStateFor(GetEntityIdFrom(lChangedRecord.Record), lChangedRecord.Checked);
            }
            // The count comes from the list's own checked records, not from mCheckedItems.
            mPagingControl.SelectedRecordsCount = GroupingFilteredList.GetAllCheckedItems().Count;
            SuspendCheckChanged = false;
        }

        private void ClearChecks()
        {
            // Detaching the handler keeps this grid-wide uncheck from reaching SetCheckStateFor,
            // so mCheckedItems keeps its IDs through a reload and RunWorkerCompleted can re-check
            // them.
            GroupingFilteredList.RecordsCheckChanged -= mGroupingFilteredList_RecordCheckChanged;
            GroupingFilteredList.Grid.Table.SelectedRecords.DisableEvents();
            GroupingFilteredList.UncheckAll();
            if (SynchronizeSelectedAndCheckedRecords)
            {
                SelectedRecords.Clear();
                mPagingControl.SelectedRecordsCount = 0;
            }
            // Events and the handler are restored in reverse order of removal.
            GroupingFilteredList.Grid.Table.SelectedRecords.EnableEvents();
            GroupingFilteredList.RecordsCheckChanged += mGroupingFilteredList_RecordCheckChanged;
        }

        private void Reload()
        {
            ClearChecks();
            GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
            if (DataSource != null)
            {
                DataSource.EraseAll();
                // The initial criteria come first; the search/filter snapshot is added in its own
                // And group, so it can only narrow them.
                DataSource.Where(InitialWhereInfos); // This should never be cleared
                if (!CollectionUtil.IsNullOrEmpty(SearchAndFilterWhereInfos))
                {
                    DataSource.BeginWhereGroup(CombinationOperator.And);
                    DataSource.Where(SearchAndFilterWhereInfos);
                    DataSource.EndWhereGroup();
                }
                // The data source's priority list is rebuilt on each load and filled with the
                // checked IDs only when sorting by selection or by the "checkbox" column.
                var lPriortySorting = DataSource.PrioritySorting.EntityIds;
                lPriortySorting.Clear();
                if (mSortBySelected || Grid.TableDescriptor.SortedColumns.Contains("checkbox"))
                {
                    lPriortySorting.AddRange(CheckedEntities);
                }
                // A running load only receives a cancellation request; a new worker is created so
                // this load does not wait for the earlier one.
                if (mBackgroundWorker.IsBusy)
                {
                    mBackgroundWorker.CancelAsync();
                }
                mBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                mBackgroundWorker.DoWork += mBackgroundWorker_DoWork;
                mBackgroundWorker.RunWorkerCompleted += mBackgroundWorker_RunWorkerCompleted;
                mBackgroundWorker.RunWorkerAsync();
                // The control stays disabled until RunWorkerCompleted runs for this worker.
                Enabled = false;
            }
        }

        private void CheckItem(Guid aEntityId)
        {
            CheckItems(new List<Guid> { aEntityId });
        }

        private void CheckItems(IEnumerable<Guid> aEntityIds)
        {
            var lRecords = GetRecordsFrom(aEntityIds);
            GroupingFilteredList.CheckRecords(lRecords);
            if (SynchronizeSelectedAndCheckedRecords)
            {
                try
                {
                    // Selection changes are made with the collection's events disabled, and
                    // finally turns them back on even if a record throws; the last record also
                    // becomes the current record.
                    GroupingFilteredList.Grid.Table.SelectedRecords.DisableEvents();
                    lRecords.ForEach(aRecord =>
                    {
                        aRecord.SetSelected(true);
                        GroupingFilteredList.Grid.Table.CurrentRecordManager.CurrentRecord = aRecord;
                    });
                    mPagingControl.SelectedRecordsCount = GroupingFilteredList.Grid.Table.SelectedRecords.Count;
                }
                finally
                {
                    GroupingFilteredList.Grid.Table.SelectedRecords.EnableEvents();
                }
            }
        }

        private void UncheckItem(Guid aEntityId)
        {
            UncheckItems(new List<Guid> { aEntityId });
        }

        private void UncheckItems(IEnumerable<Guid> aEntityIds)
        {
            var lRecords = GetRecordsFrom(aEntityIds);
            GroupingFilteredList.UncheckRecords(lRecords);
            if (SynchronizeSelectedAndCheckedRecords)
            {
                try
                {
                    GroupingFilteredList.Grid.Table.SelectedRecords.DisableEvents();
                    // Only the records of the loaded page are deselected.
                    lRecords.ForEach(aRecord => aRecord.SetSelected(false));
                }
                finally
                {
                    GroupingFilteredList.Grid.Table.SelectedRecords.EnableEvents();
                }
            }
        }

        private void SetCheckStateFor(Guid aEntityId, bool aIsChecked)
        {
            var lChanged = false;
            if (aIsChecked)
            {
                // A change counts only when AddUnique reports a new entry or Remove finds the ID,
                // so duplicates and unknown IDs raise nothing.
                if (mCheckedItems.AddUnique(aEntityId))
                {
                    mAddedCheckedItems.AddUnique(aEntityId);
                    lChanged = true;
                }
            }
            else if (mCheckedItems.Remove(aEntityId))
            {
                // The removal is recorded only when the ID had been in mCheckedItems.
                mRemovedCheckedItems.Add(aEntityId);
                lChanged = true;
            }
            if (lChanged)
            {
                NotifyCheckedChanged();
            }
        }

        private void NotifyCheckedChanged()
        {
            if (!SuspendCheckChanged)
            {
                // The pending lists are cleared only after a handler received them; with no
                // handler attached they keep accumulating until one is present.
                if (HasChanges() && CheckedEntitiesChanged != null)
                {
                    CheckedEntitiesChanged(this, new List<Guid>(mAddedCheckedItems), new List<Guid>(mRemovedCheckedItems));
                    mAddedCheckedItems.Clear();
                    mRemovedCheckedItems.Clear();
                }
                // The select-all toggle is refreshed on every unsuspended call, even when nothing
                // changed.
                mGroupingFilteredList.UpdateSelectAllToggleState();
            }
        }

        private static Guid GetEntityIdFrom(Record aRecord)
        {
            // Each bound row must hold a Guid in its "ID" field for this cast to succeed.
            return (Guid)aRecord.GetValue("ID");
        }

        private void SortedColumnsOnChanged(object aSender, ListPropertyChangedEventArgs aArgs)
        {
            // Subscribers are notified first, before the sort is adjusted or the reload starts.
            EventsHelper.Fire(SortedColumnsChanged, aSender, aArgs);

            var lSortColumnDescriptor = aArgs.Item as SortColumnDescriptor;
            if (lSortColumnDescriptor != null)
            {
                if (lSortColumnDescriptor.Name == "checkbox")
                {
                    // The handler is detached while the direction is forced, so that change does
                    // not re-enter this method.
                    Grid.Table.TableDescriptor.SortedColumns.Changed -= SortedColumnsOnChanged;
                    lSortColumnDescriptor.SortDirection = ListSortDirection.Descending;
                    Grid.Table.TableDescriptor.SortedColumns.Changed += SortedColumnsOnChanged;
                }
            }
            // Only added or cleared sort columns cause a reload; the column name is stored when
            // the item provides one.
            if ((aArgs.Action == ListPropertyChangedType.Added || aArgs.Action == ListPropertyChangedType.Cleared))
            {
                if (aArgs != null && aArgs.Item != null && (aArgs.Item as SortColumnDescriptor).Name != null)
                {
                    SortByColumnName = (aArgs.Item as SortColumnDescriptor).Name;
                }
                Reload();
            }
        }
    }
}
