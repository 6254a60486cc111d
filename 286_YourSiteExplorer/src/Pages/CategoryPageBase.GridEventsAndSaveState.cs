/*
 * Handles the grid, paging-control and data-source events of a category page, and saves the grid
 * layout back into the page's stored view. Filtering, searching, search reset and page navigation
 * all rebuild the where and order clauses on m_collection. Each of them then runs the same reload
 * sequence: ResetState, PageLoad, LoadState, Activate, SetGridToMode. Change notifications from
 * DataSourceContainer are copied into the grid's own IEntityCollection: new entities are inserted,
 * changed ones are swapped in, and deleted new ones are deselected and removed. PageIsDirty,
 * m_currentPage, SearchAndFilterWhereClause and ColumnSortOrderByColumns are the state these paths
 * share, and mDataSourceChangedTimer is restarted after most list changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using Csla.Core;

using jaltaRen.CustomControls;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Profile;
using YourSiteExplorer.Utils;
using jaltaRen.CustomControls.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CategoryPageBase : jaltaRen.CustomControls.DesignModeUserControl, IEntityPage, jaltaRen.Framework.Common.Interfaces.IUniqueID
    {
        /// <summary>
        /// The handler only forwards the event args, so a subclass can override either the handler
        /// or HandleGridSourceListRecordChanged.
        /// </summary>
        protected virtual void Grid_SourceListRecordChanged(object sender, RecordChangedEventArgs e)
        {
            HandleGridSourceListRecordChanged(e);
        }
        protected virtual void pagingControl_FilterBy(object sender, PagingEventArgs e)
        {
            try
            {
                PerformFilterBy(e);
            }
            catch
            {
                // Setting Cancel tells the paging control that the filter was not applied, and the
                // bare throw rethrows the exception with its stack trace intact.
                e.Cancel = true;
                throw;
            }
        }

        protected virtual void Table_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            HandleTableQueryCellStyleInfo(e);
        }

        protected virtual void groupingFilteredList_DeletingRow(object sender, DeleteRowEventArgs e)
        {
            DeleteRows(e.DeletedRows);
        }

        protected virtual void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
        }



        protected virtual void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            
            // The message box is shown only if no earlier handler took the event and
            // App.SaveButtonEnabled is true. Marking the event Handled stops later handlers from
            // showing it again.
            if (!e.Handled && App.SaveButtonEnabled)
            {
                App.DisplayMessageBox(this,e.MessageBoxArgs);
                e.Handled = true;    
            }
            
        }

        protected virtual void GridContextMenuStripOpening(object sender, CancelEventArgs e)
        {

            // The "open in new window" item is visible only when the grid has a current record and
            // the page has a DataSource.
            openInNewWindowToolStripMenuItem.Visible = ((Table)groupingFilteredList.Grid.Table).CurrentRecord != null && DataSource != null;
            
        }  

        /// <summary>
        /// Turns off every editing, import and recording button on the list and disables quick
        /// setup. Nothing in this method turns them back on.
        /// </summary>
        protected void ExecuteReadOnlyHiding()
        {
            groupingFilteredList.ShowAddButton = false;
            groupingFilteredList.ShowDeleteButton = false;
            groupingFilteredList.ShowEditButton = false;
            groupingFilteredList.ShowImportButton = false;
            groupingFilteredList.EnableQuickSetup = false;
            groupingFilteredList.EnableImportButton = false;
            groupingFilteredList.ShowRecordingButton = false;
        }

        protected virtual void SaveState()
        {
            // Returns before touching any grid state once the control is disposed or closing, so
            // nothing is saved at that point.
            if (IsDisposed || IsClosing) { return; }
            // The view is looked up by this page's ID; if none is stored, the method saves
            // nothing.
            CategoryView view = App.Options.GetCategoryView(this.ID);
            if (view != null)
            {
                PageView dv = App.Options.GetPageView(view);

              
                List<ColumnInfo> lColumns = dv.ColumnInfos;
                // Keeps the stored column infos whose MappingName matches the Name of a visible
                // grid column. When there is no groupingFilteredList, the list is empty and no
                // widths are refreshed.
                List<ColumnInfo> lVisibleColumnInfos = groupingFilteredList != null
                    ? lColumns.Where(ci => groupingFilteredList.Grid.TableControl.TableDescriptor.VisibleColumns.OfType<GridVisibleColumnDescriptor>().FirstOrDefault(vc => ci.MappingName.Equals(vc.Name)) != null).ToList()
                    : new List<ColumnInfo>();
                // Only visible columns get their width re-read from the grid; hidden columns keep
                // their stored width. For every column, a null CellViewer becomes an empty string
                // and a null DisplayName falls back to MappingName, so a column mapped to "Name"
                // with no display name is saved as "Name".
                lColumns.ForEach(
                    delegate(ColumnInfo ci)
                        {

                            if (
                                lVisibleColumnInfos.FirstOrDefault(
                                    vc => vc.MappingName.Equals(ci.MappingName)) != null)
                            {
                                ci.Width = FindColumnWidth(ci.MappingName);
                            }
                            ci.CellViewer = ci.CellViewer ?? string.Empty;
                            ci.DisplayName = ci.DisplayName ?? ci.MappingName;
                        });

                // The saved row height is read from row index 1 of the grid model.
                dv.RowHeight = ((GridModel)groupingFilteredList.Grid.TableModel).RowHeights[1];


                // Grouped, sorted and visible column names are stored in the order the grid
                // reports them, replacing the previous lists on the page view.
                List<string> lGroupColumns = (groupingFilteredList.GroupedColumns.Cast<SortColumnDescriptor>().Select(descript => descript.Name)).ToList();
                List<string> lSortedColumns = (((TableDescriptor)groupingFilteredList.Grid.TableDescriptor).SortedColumns.Cast<SortColumnDescriptor>().Select(descript => descript.Name)).ToList();
                List<string> lVisibleColumns = (groupingFilteredList.Grid.TableDescriptor.VisibleColumns.Cast<GridVisibleColumnDescriptor>().Select(descript => descript.Name)).ToList();

                dv.GroupColumns = lGroupColumns;
                dv.SortedColumns = lSortedColumns;
                dv.VisibleColumns = lVisibleColumns;

                // Persists the whole category view, including the page view changed above.
                App.Options.SaveCategoryView(view);
            }
        }

        #region Event Handlers
        protected virtual void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // Callers set SupressDataSourceChangedHandle to mute this handler completely.
            if (SupressDataSourceChangedHandle)
            {
                return;
            }

            if (e.ChangeType == ItemChangeType.Saved)
            {
                // A Saved change clears the dirty flag first. The list-change branches below may
                // set it again from DataSourceContainer.IsDirty.
                PageIsDirty = false;
            }

            if (e.ListChangedArgs != null && groupingFilteredList.Grid != null)
            {
                if (e.ListChangedArgs.ListChangedType == ListChangedType.ItemAdded)
                {
                    IEntityCollection lGrid = groupingFilteredList.Grid.DataSource as IEntityCollection;
                    // For ItemAdded, the added entity is read from the container's data source at
                    // NewIndex, not from the grid's collection.
                    IEntity lEntity = DataSourceContainer.DataSource[e.ListChangedArgs.NewIndex] as IEntity;
                    if (lGrid != null && lEntity != null)
                    {
                        if (lEntity.IsNew)
                        {
                            if (!lGrid.Contains(lEntity.ID))
                            {
                                // A new entity not yet in the grid goes to the top (index 0). In
                                // Extended layout it is appended instead, so with 20 grid rows pos
                                // becomes 20.
                                int pos = 0;
                                if (App.Options.DisplayLayout == DisplayLayout.Extended)
                                {
                                    //this is to prevent adding a new row that may very well be off the page being viewed.
                                    pos = lGrid.Count;
                                }
                                lGrid.Insert(pos, lEntity);
                                PageIsDirty = true;
                            }
                            else
                            {
                                // The ID is already in the grid, so Swap puts this instance in
                                // place of the grid's copy.
                                lGrid.Swap(lEntity);
                            }
                        }
                        else if (!IsProcessingSelectedRecords)
                        {
                            try
                            {
                                groupingFilteredList.Grid.BeginUpdate();
                                // For an existing entity, the grid's data source is rebuilt. The
                                // IDs of the selected rows are captured first so that selection
                                // can be restored by ID after Reinitialize.
                                List<Guid> lSelectedRecordIDs = ((Table)groupingFilteredList.Grid.Table).SelectedRecords.Cast<SelectedRecord>().ToList().Where(
                                                     sr =>
                                                     sr.Record != null &&
                                                     sr.Record.GetData() is IEntity).Select(
                                                     sr =>
                                                     ((IEntity)sr.Record.GetData()).ID).ToList();
                                ((Table)groupingFilteredList.Grid.Table).SelectedRecords.DisableEvents();
                                // The selection is cleared with its events disabled, so the
                                // temporary clear raises no selection-changed events. The finally
                                // block re-enables events even if Clear throws.
                                try
                                {
                                    ((Table)groupingFilteredList.Grid.Table).SelectedRecords.Clear();
                                }
                                finally
                                {
                                    ((Table)groupingFilteredList.Grid.Table).SelectedRecords.EnableEvents();
                                }
                                // Passing false keeps GetSynchronizedCollection from putting the
                                // container's new items in front of the grid rows again.
                                groupingFilteredList.Grid.DataSource = GetSynchronizedCollection(lGrid, false);
                                groupingFilteredList.Grid.Reinitialize();
                                ((Table)groupingFilteredList.Grid.Table).FilteredRecords.Cast<Record>().ToList().ForEach(
                                    fr =>
                                        {
                                            // Only records that survive the grid's filter can be
                                            // reselected; a selected row that is now filtered out
                                            // stays unselected.
                                            IEntity lFilteredEntity = fr.GetData() as IEntity;
                                            if (lFilteredEntity != null && lSelectedRecordIDs.Contains(lFilteredEntity.ID))
                                            {
                                                fr.SetSelected(true);
                                            }
                                        }
                                    );
                            }
                            finally
                            {
                                // Pairs with BeginUpdate above and runs even if rebuilding the
                                // data source fails.
                                groupingFilteredList.Grid.EndUpdate(true);
                            }
                        }
                        // The page's dirty flag follows the container's IsDirty rather than this
                        // single change.
                        this.PageIsDirty = DataSourceContainer.IsDirty;

                        // Stopping and then starting restarts the timer's interval, so a burst of
                        // changes keeps pushing its tick back.
                        mDataSourceChangedTimer.Stop();
                        mDataSourceChangedTimer.Start();
                    }
                }
                else if (e.ListChangedArgs.ListChangedType == ListChangedType.ItemDeleted)
                {
                    // For ItemDeleted, e.Item is the source collection, and its GetDeletedItems
                    // list is applied to the grid's collection.
                    IEntityCollection lList = e.Item as IEntityCollection;
                    if (lList != null)
                    {
                        ReadOnlyCollection<IEntity> lDeleted = lList.GetDeletedItems();
                        IEntityCollection lGrid = groupingFilteredList.Grid.DataSource as IEntityCollection;
                        if (lGrid != null)
                        {
                            foreach (IEntity lEntity in lDeleted.Where(aEntity => aEntity != null))
                            {
                                // A deleted entity that was never saved is deselected in the grid
                                // and then removed by ID. OnForceSelectedRecordsChanged is raised
                                // for each selected record that matched.
                                if (lEntity.IsNew)
                                {
                                    //if this is the primary screen for this category collection (any+all)...
                                    var records = new SelectedRecord[((Table)groupingFilteredList.Grid.Table).SelectedRecords.Count];
                                    ((Table)groupingFilteredList.Grid.Table).SelectedRecords.CopyTo(records, 0);
                                    // Selection is walked over a copy, so calling
                                    // SetSelected(false) does not change the collection being
                                    // read.
                                    List<SelectedRecord> lRecordsBeingProcessed = new List<SelectedRecord>(records);

                                    // Takes and drops the first entry each pass until the copy is
                                    // empty.
                                    while (lRecordsBeingProcessed.Count > 0)
                                    {
                                        SelectedRecord record = lRecordsBeingProcessed[0];
                                        IEntity lDeletedEntity = record.Record.GetData() as IEntity;
                                        if (lDeletedEntity != null && lDeletedEntity.ID == lEntity.ID)
                                        {
                                            record.Record.SetSelected(false);                              
                                            this.OnForceSelectedRecordsChanged(this, new EventArgs());
                                        }
                                        lRecordsBeingProcessed.RemoveAt(0);
                                    }
                                    lGrid.Remove(lEntity.ID);
                                }
                                else if (!IsProcessingSelectedRecords && lGrid.Contains(lEntity))
                                {
                                    //if this is the primary screen for this category collection (any+all)...
                                    IEntity lReloaded = lEntity.Reload();
                                    // A saved entity still in the grid is replaced by its reloaded
                                    // instance. If Reload returns null, the grid keeps the
                                    // instance it has.
                                    if (lReloaded != null)
                                    {
                                        lGrid.Swap(lReloaded);
                                    }
                                }
                            }
                        }
                    }
                    // Same dirty-flag update and timer restart as for ItemAdded.
                    this.PageIsDirty = DataSourceContainer.IsDirty;
                    mDataSourceChangedTimer.Stop();
                    mDataSourceChangedTimer.Start();
                }
                else if (e.ListChangedArgs.ListChangedType == ListChangedType.ItemChanged)
                {
                    // The timer is stopped and this handler unsubscribed while the swap runs, so
                    // notifications raised by Swap do not re-enter this method. Both are restored
                    // afterwards.
                    mDataSourceChangedTimer.Stop();
                    this.m_categoryContainer.DataSourceChanged -=
                        new EventHandler<ContainerDataSourceChangedEventArgs>(OnDataSourceChanged);
                    var lGrid = groupingFilteredList.Grid.DataSource as IEntityCollection;
                    var lEnumerable = e.Item as IEnumerable<IEntity>;
                    // Only a change to exactly one entity is swapped in; a change covering two or
                    // more entities leaves the grid as it is.
                    if (lGrid != null && lEnumerable != null && lEnumerable.Count() == 1)
                    {
                        // Swap is passed as First's predicate, so it runs on the single item.
                        lEnumerable.ToList().First(lGrid.Swap);
                    }
                    mDataSourceChangedTimer.Start();
                    this.m_categoryContainer.DataSourceChanged +=
                        new EventHandler<ContainerDataSourceChangedEventArgs>(OnDataSourceChanged);
                }
                else if (e.ListChangedArgs.ListChangedType == ListChangedType.Reset)
                {
                    // For Reset, every entity in e.Item is swapped into the grid. Neither the
                    // dirty flag nor the timer is touched here.
                    IEntityCollection lGrid = groupingFilteredList.Grid.DataSource as IEntityCollection;
                    IEnumerable<IEntity> lArg = e.Item as IEnumerable<IEntity>;
                    if (lGrid != null && lArg != null)
                    {
                        lArg.ToList().ForEach(item => lGrid.Swap(item));
                    }
                }
            }
        }

        protected virtual void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shows the filter bar and paging bar according to the matching App.Options values,
            // and only when the paging control exists.
            if (e.PropertyName == "FilterBar")
            {
                if (pagingControl != null) { pagingControl.ShowFilterByBar = App.Options.FilterBar; }
            }
            else if (e.PropertyName == "PagingBar")
            {
                if (pagingControl != null) { pagingControl.ShowPagingBar = App.Options.PagingBar; }
            }
            else if (e.PropertyName == "DisplayLayout")
            {
                // Grid editing is enabled when the Extended flag is set in DisplayLayout.
                EnableGridEditing((App.Options.DisplayLayout & DisplayLayout.Extended) == DisplayLayout.Extended);
            }
        }
        #endregion

        protected void addUnboundColumn(string headerText)
        {

            // The cFileSyncColumn column is added only once. A later call with a different
            // headerText changes nothing.
            if (!groupingFilteredList.Grid.TableDescriptor.Columns.Contains(cFileSyncColumn))
            {
                FieldDescriptor columndescriptorunbound = new FieldDescriptor(cFileSyncColumn,typeof(string));
                //UnBoundFields are readonly by default, below codes displayed textbox for edit.
                columndescriptorunbound.ReadOnly = false;
                // The field is registered as an unbound field, and the grid column below is built
                // from that same descriptor.
                groupingFilteredList.Grid.TableDescriptor.UnboundFields.Add(columndescriptorunbound);


                groupingFilteredList.Grid.TableDescriptor.Columns.Add(new GridColumnDescriptor(columndescriptorunbound));
                // The new column is 175 wide, uses a Textbox cell, centres its values and stays
                // enabled for editing.
                groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].Width = 175;
                groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].Appearance.AnyRecordFieldCell.CellType = "Textbox";
                groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center; //centers value in cell
                groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].HeaderText = headerText;
                groupingFilteredList.Grid.TableDescriptor.Columns[cFileSyncColumn].Appearance.AnyRecordFieldCell.Enabled = true;
            }
        }

        protected virtual void OnSortedColumnsChanged(object sender, Syncfusion.Collections.ListPropertyChangedEventArgs args)
        {
            // Only added or inserted sort columns get a CustomDummyComparer; removals and other
            // actions are ignored.
            if (new Syncfusion.Collections.ListPropertyChangedType[] { Syncfusion.Collections.ListPropertyChangedType.Add, Syncfusion.Collections.ListPropertyChangedType.Insert }.Contains(args.Action))
            {
                SortColumnDescriptor item = (SortColumnDescriptor)args.Item;
                item.Comparer = new CustomDummyComparer();
            }
        }

        protected virtual int GetTotalRecordCount()
        {
            int rv = 0;
            if (m_collection != null)
            {
                // Server-side total plus locally added items, e.g. 100 stored records and 2 new
                // ones give 102. The result is 0 when there is no collection.
                rv = m_collection.TotalNumberOfRecords + m_newItems.Count;
            }
            return rv;
        }

        /// <summary>
        /// Aligns the grid's collection with the container's instances. New container items are
        /// inserted at index 0 only when insertNewItems is true, and because each one goes to index
        /// 0 they end up in reverse order: new A then B gives B, A. A saved item found in the
        /// collection is erased by ID and reinserted at its old index, so the container's instance
        /// takes its place without moving. Saved items not in the collection are ignored, and a
        /// container that is not an IEntityCollection leaves the collection unchanged.
        /// </summary>
        protected IEntityCollection GetSynchronizedCollection(IEntityCollection collection, bool insertNewItems)
        {
            collection = GridHelper.SynchronizeObjectReferences(collection);
            IEntityCollection lContainerList = DataSourceContainer.DataSource as IEntityCollection;
            if (lContainerList != null)
            {
                for (int ndx = 0; ndx < lContainerList.Count; ndx++)
                {
                    if (lContainerList.GetByIndex(ndx).IsNew)
                    {
                        if (insertNewItems)
                        {
                            //only insert if explicitly told and only insert new items...
                            collection.Insert(0, lContainerList.GetByIndex(ndx));
                        }
                    }
                    else
                    {
                        int lOldIndex = collection.IndexOf(lContainerList.GetByIndex(ndx));
                        if (lOldIndex != -1)
                        {
                            collection.Erase(lContainerList.GetByIndex(ndx).ID);
                            collection.Insert(lOldIndex, lContainerList.GetByIndex(ndx));
                        }
                    }
                }
            }
            return collection;
        }

        protected virtual void PerformPageNavigation(object sender, PagingEventArgs e)
        {
            // Requesting the page already shown does nothing. Otherwise the column sort is read
            // from the grid before ResetState and PageLoad reload it.
            if (e.PageIndex != m_currentPage)
            {
                m_currentPage = e.PageIndex;
                ColumnSortOrderByColumns = GetColumnSortInfo();
                ResetState();
                PageLoad();
                LoadState();
                Activate();
                SetGridToMode(App.Options.DisplayLayout);
            }
        }

       
        protected virtual void PerformFilterBy(PagingEventArgs e)
        {
            // The paging control is disabled for the whole filter and reload, and re-enabled in
            // the finally block even when an exception escapes.
            pagingControl.Enabled = false;
            try
            {
                this.OnForceSelectedRecordsChanged(this, new EventArgs());
                PerformSearchEventArgs lSearchInfo = groupingFilteredList.BuildSearchRequest();
                if (this is CallVariableCategoryPage)
                {
                    // On a CallVariableCategoryPage the filter text gets a "<<" prefix, so "ab"
                    // becomes "<<ab".
                    e.FilterString = String.Format("<<{0}", e.FilterString);
                }
                // Clearing the order and resetting the where clause leaves only the grid's filter
                // options before the search or filter conditions are added.
                m_collection.ClearOrderBy();
                ResetWhereClauseOnCollection();
                // With both search text and a filter string, the combined clause is built. With
                // search text alone, only the search clause is built. Both of these load the
                // requested page at once.
                if (!String.IsNullOrEmpty(groupingFilteredList.SearchText) && lSearchInfo != null)
                {
                    if (!String.IsNullOrEmpty(e.FilterString))
                    {
                        App.BuildSearchWithFilterWhereClause(m_collection, lSearchInfo, e.FilterString, m_defaultOrderByInfo.PropertyInfo.FieldName).OrderBy(m_defaultOrderByInfo).Load(e.PageIndex, e.PageSize);
                    }
                    else
                    {
                        App.BuildSearchWhereClause(m_collection, lSearchInfo, false, !groupingFilteredList.HasFilterOptionsApplied).OrderBy(m_defaultOrderByInfo).Load(e.PageIndex, e.PageSize);
                    }
                }
                else if (!String.IsNullOrEmpty(e.FilterString))
                {
                    ResetWhereClauseOnCollection();
                    m_collection.ClearOrderBy();
                    // With a filter string and no search text, each filter column gets a
                    // StartsWith condition. These are combined with Or inside one group that is
                    // joined to the rest with And.
                    m_collection.BeginWhereGroup(CombinationOperator.And);
                    foreach (GridColumnDescriptor lColumn in groupingFilteredList.GridColumnDescriptorsToFilterOn)
                    {
                        m_collection.Where(m_collection.GetChildPropertyInfoByName(lColumn.ToString()), e.FilterString, CriteriaOperator.StartsWith, CombinationOperator.Or);
                    }
                    m_collection.EndWhereGroup();
                    m_collection.OrderBy(m_defaultOrderByInfo);
                }

                // The final where clause is kept in SearchAndFilterWhereClause, and the view
                // returns to page 1 before the reload sequence runs.
                SearchAndFilterWhereClause = m_collection.GetWhereInfos();

                m_currentPage = 1;
                ColumnSortOrderByColumns = GetColumnSortInfo();
                ResetState();
                PageLoad();
                LoadState();
                Activate();
                SetGridToMode(App.Options.DisplayLayout);
            }
            finally
            {
                pagingControl.Enabled = true;
            }
        }

        protected virtual void ResetWhereClauseOnCollection()
        {
            // The where clause is cleared and then only the grid's own filter options are
            // re-applied, if any are set.
            m_collection.ClearWhere();
            if (groupingFilteredList.HasFilterOptionsApplied)
            {
                m_collection.Where(groupingFilteredList.GetFilterOptionsApplied());
            }
        }

        protected virtual void PerformSearch(PerformSearchEventArgs e)
        {
            // Uses the paging control's current page size.
            PerformSearch(e, pagingControl.CurrentPageSize);
        }

        protected virtual void PerformSearch(PerformSearchEventArgs e, int pageSize)
        {
            ((Table)groupingFilteredList.Grid.Table).SelectedRecords.Clear();
            // Selection is cleared and the change is announced before the query is rebuilt.
            this.OnForceSelectedRecordsChanged(this, new EventArgs());
            m_collection.ClearOrderBy();
            ResetWhereClauseOnCollection();
            // The conditions are built the same way as in PerformFilterBy, but they take the
            // filter string remembered by the paging control. No Load is called here; loading is
            // left to PageLoad. m_currentPage is not changed.
            if (!String.IsNullOrEmpty(groupingFilteredList.SearchText) && e != null)
            {
                if (!String.IsNullOrEmpty(pagingControl.CurrentFilterString))
                {
                    App.BuildSearchWithFilterWhereClause(m_collection, e, pagingControl.CurrentFilterString, m_defaultOrderByInfo.PropertyInfo.FieldName).OrderBy(m_defaultOrderByInfo);
                }
                else
                {
                    App.BuildSearchWhereClause(m_collection, e, false, !groupingFilteredList.HasFilterOptionsApplied).OrderBy(m_defaultOrderByInfo);
                }
            }
            SearchAndFilterWhereClause = m_collection.GetWhereInfos();
            ColumnSortOrderByColumns = GetColumnSortInfo();
            ResetState();
            PageLoad();
            LoadState();
            Activate();
            SetGridToMode(App.Options.DisplayLayout);
        }

        protected virtual void PerformSearchReset()
        {
            ((Table)groupingFilteredList.Grid.Table).SelectedRecords.Clear();
            this.OnForceSelectedRecordsChanged(this, new EventArgs());
            m_collection.ClearOrderBy();
            ResetWhereClauseOnCollection();
            // The remembered filter is reapplied without the search text. Here each column's
            // StartsWith condition is combined with Or inside one group.
            if (!String.IsNullOrEmpty(pagingControl.CurrentFilterString))
            {
                m_collection.BeginWhereGroup(CombinationOperator.And);
                foreach (GridColumnDescriptor lColumn in groupingFilteredList.GridColumnDescriptorsToFilterOn)
                {
                    m_collection.Where(m_collection.GetChildPropertyInfoByName(lColumn.ToString()), pagingControl.CurrentFilterString, CriteriaOperator.StartsWith, CombinationOperator.Or);
                }
                m_collection.EndWhereGroup();
                m_collection.OrderBy(m_defaultOrderByInfo);
                SearchAndFilterWhereClause = m_collection.GetWhereInfos();
            }
            else
            {
                // With no remembered filter, the clause to keep is just the grid's filter options,
                // and no default ordering is added.
                SearchAndFilterWhereClause = groupingFilteredList.GetFilterOptionsApplied();
            }
            // The same reload sequence as search and filter runs after the clause is set.
            ColumnSortOrderByColumns = GetColumnSortInfo();
            ResetState();
            PageLoad();
            LoadState();
            Activate();
            SetGridToMode(App.Options.DisplayLayout);
        }

        protected virtual void HandleGridSourceListRecordChanged(RecordChangedEventArgs e)
        {
            try
            {
                // Records are handled only when the container holds an IEntityCollection.
                if (!(DataSourceContainer.DataSource is IEntityCollection))
                {
                    return;
                }

                Record lRecord = e.Record;
                if (lRecord != null)
                {
                    IEditableBusinessObject lEditableObject = lRecord.GetData() as IEditableBusinessObject;

                    if (App.Options.DisplayLayout == DisplayLayout.Extended)
                    {
                        // In Extended layout, the changed record's inactive cells are filled.
                        FillInactiveCells(lRecord);
                    }

                    GridStyleInfo lStyle = new GridStyleInfo();
                    // A dirty or new business object marks the page dirty. A clean record never
                    // clears the flag here.
                    if (lEditableObject != null && (lEditableObject.IsDirty || lEditableObject.IsNew))
                    {
                        this.PageIsDirty = true;
                        lStyle.Font.Bold = true;
                    }
                    else
                    {
                        lStyle.Font.Bold = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
