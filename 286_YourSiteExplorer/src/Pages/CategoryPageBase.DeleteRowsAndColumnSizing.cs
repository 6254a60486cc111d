/*
 * Styles grid cells for changed and invalid records, deletes selected grid rows on a background
 * worker behind a modal progress form, and builds, sorts, groups and sizes the grid's columns from
 * the saved page view. LoadColumns drives column setup: it reads the stored view, calls
 * setColumnDescriptor for each column (which registers cell models by name), then applies sort and
 * group columns. GetColumnSortInfo turns the grid's sorted columns into OrderByInfo values kept in
 * ColumnSortOrderByColumns, which LoadCollectionAndSwapSiteIfRequired uses when it loads a page of
 * m_collection under readerWriterLockSlim. DeleteRows removes entities from m_collection and then
 * rebuilds the page through ResetState, PageLoad, LoadState and Activate, so it depends on that
 * shared collection, sort state and pagingControl.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using YourSiteExplorer.Utils;
using System.ComponentModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.CustomException;
using Csla.Core;
using YourSiteExplorer.ObjectModel.Profile;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Interfaces;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages;
using System.Linq;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class CategoryPageBase : DesignModeUserControl, IEntityPage, IUniqueID
    {
        #region Events
        /// <summary>
        /// Grid style callback. Records whose data is a dirty or new IEditableBusinessObject are
        /// drawn bold and mark the whole page dirty. In extended layout, record field cells on rows
        /// listed in m_InvalidCells also get error styling, but only while the row's entity reports
        /// IsValid false.
        /// </summary>
        protected virtual void HandleTableQueryCellStyleInfo(GridTableCellStyleInfoEventArgs aArgs)
        {
            try
            {
                Record record = aArgs.TableCellIdentity.DisplayElement.GetRecord();
                if (record != null)
                {
                    // Data that is not an IEditableBusinessObject, or is clean and saved, falls to
                    // the else branch and is drawn non-bold.
                    IEditableBusinessObject recordObject = record.GetData() as IEditableBusinessObject;
                    if (recordObject != null && (recordObject.IsDirty || recordObject.IsNew))
                    {
                        // Only ever set to true here; DeleteRows recomputes it from
                        // DataSourceContainer.IsDirty.
                        this.PageIsDirty = true;
                        aArgs.Style.Font.Bold = true;
                    }
                    else
                    {
                        aArgs.Style.Font.Bold = false;
                    }
                }

                // Both must hold: the global option is Extended and the page's PageLayout has the
                // Extended flag bit set. The bitmask test still passes when PageLayout carries
                // other flags besides Extended.
                if (YourSiteExplorer.ObjectModel.App.Options.DisplayLayout == DisplayLayout.Extended && (this.PageLayout & DisplayLayout.Extended) == DisplayLayout.Extended)
                {
                    GridTableCellStyleInfo grdStyle = aArgs.Style;

                    if (grdStyle.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell ||
                       grdStyle.TableCellIdentity.TableCellType == GridTableCellType.DetailsRecordFieldCell)
                    {
                        // Entries are matched by display row index, and every match is applied in
                        // turn, so when several entries share a row the last one's description is
                        // what the cell shows.
                        foreach (InvalidCell s in this.m_InvalidCells)
                        {
                            // The row's data is cast directly to IEntity, so non-null data of
                            // another type throws here and drops into the catch.
                            if (s.RowIndex == aArgs.TableCellIdentity.RowIndex &&
                                aArgs.TableCellIdentity.DisplayElement.GetData() != null &&
                                !((IEntity)aArgs.TableCellIdentity.DisplayElement.GetData()).IsValid)
                            {
                                // The "Error" tag marks the style as an error cell alongside the
                                // tip text and error text.
                                grdStyle.Tag = "Error";
                                grdStyle.BackColor = Color.MistyRose;
                                grdStyle.CellTipText = s.Description;
                                grdStyle.Error = s.Description;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Deletion runs in two phases on a BackgroundWorker while a modal LoadingProgressForm
        /// blocks the UI. The first loop collects deletable entities and disposes their grid
        /// records. The second loop calls Delete and Save on each entity. All UI access from the
        /// worker goes through Invoke. The finally block always refreshes paging, shows collected
        /// errors and fully reloads the page.
        /// </summary>
        protected virtual void DeleteRows(List<object> gridRowsToDelete)
        {
            // The DoWork and RunWorkerCompleted delegates capture this local, so it must be
            // assigned (done before RunWorkerAsync) before the worker starts touching it.
            LoadingProgressForm lLoadingProgressForm = null;
            // Written by the worker thread and read on the UI thread only after ShowDialog
            // returns, so the worker has finished with it by then.
            StringBuilder lErrorBuilder = new StringBuilder();

            bool lHasErrors = false;
            List<Tab> tabsToCloseAfterDelete = new List<Tab>();
            List<IEntity> lEntityItemsToDelete = new List<IEntity>();
            List<IEntity> lEntityItemsSuccessfullyDeleted = new List<IEntity>();

            try
            {
                // Painting is suspended for the whole delete and resumed with a rebind once the
                // worker finishes. Clearing the selection keeps disposed records out of
                // SelectedRecords.
                GroupingFilteredList.Grid.BeginUpdate();
                GroupingFilteredList.Grid.Table.SelectedRecords.Clear();

                // Cancellation support is enabled on the worker itself.
                BackgroundWorker lProcessDeleteWorker = new BackgroundWorker() { WorkerSupportsCancellation = true };
                lProcessDeleteWorker.DoWork += delegate
                {
                    DateTime lNow = DateTime.Now;
                    foreach (object gridRow in gridRowsToDelete)
                    {
                        // Progress comes from the row's position in the list. For the third of
                        // four rows this passes (0, 4, 2). IndexOf scans from the start, so
                        // duplicate entries report the position of the first occurrence.
                        int lProgressValue = LoadingProgressForm.CalculateProgressValue(0, gridRowsToDelete.Count, gridRowsToDelete.IndexOf(gridRow));
                        // Invoke runs the update on the UI thread and blocks the worker until it
                        // has been applied.
                        this.Invoke((MethodInvoker)delegate { lLoadingProgressForm.ProgressBar.Value = lProgressValue; });

                        // On cancellation the loop returns before the second phase. No entity from
                        // this run is deleted or saved, and the completion args are flagged as
                        // cancelled for HandleErrors.
                        if (lLoadingProgressForm.BackgroundWorker.CancellationPending)
                        {
                            lHasErrors = true;
                            lLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = new RunWorkerCompletedEventArgs(null, null, true);
                            return;
                        }

                        // Only Record rows carry entities; other rows, such as totals, are
                        // skipped.
                        Record lRecord = gridRow as Record;
                        //are we dealing with a totals row?
                        if (lRecord == null)
                        {
                            continue;
                        }

                        IEntity lEntityRecordToDelete = lRecord.GetData() as IEntity;

                        if (lEntityRecordToDelete != null)
                        {
                            // A new entity that has not been given an ID yet is skipped. It is
                            // neither queued for deletion nor disposed from the grid.
                            if (lEntityRecordToDelete.ID == Guid.Empty && lEntityRecordToDelete.IsNew)
                            {
                                continue;
                            }

                            // An open tab for the same entity may veto the delete through
                            // MayClose. A veto records an error message and leaves the entity
                            // untouched.
                            Tab lTab = YourSiteExplorer.ObjectModel.App.Tabs.FindByID(lEntityRecordToDelete.ID);

                            if (lTab != null && !lTab.MayClose(this))
                            {
                                lHasErrors = true;
                                lErrorBuilder.AppendLine(string.Format(Resources.MessageCannotCloseTab, lEntityRecordToDelete.Name));
                                continue;
                            }

                            string lLabelText = string.Format("{0} '{1}'.", Resources.MessageDeletingItem, lEntityRecordToDelete.Name);
                            this.Invoke((MethodInvoker)delegate { lLoadingProgressForm.LoadingBoxLabelText = lLabelText; });

                            // Queued now, deleted in the second loop. The grid record must be
                            // disposed on the UI thread, hence Invoke.
                            lEntityItemsToDelete.Add(lEntityRecordToDelete);
                            this.Invoke((MethodInvoker)delegate { lRecord.Dispose(); });

                            if (lTab != null)
                            {
                                tabsToCloseAfterDelete.Add(lTab);
                            }
                        }
                    }

                    // Each entity is deleted and saved independently. A failure records its
                    // message and the loop continues, and only entities whose Save returned are
                    // removed from m_collection. For example, if 3 are queued and the second
                    // throws, the first and third are removed and one error line is reported.
                    foreach (IEntity eToDelete in lEntityItemsToDelete)
                    {
                        try
                        {
                            eToDelete.Delete();
                            eToDelete.Save();
                            lEntityItemsSuccessfullyDeleted.Add(eToDelete);
                            m_collection.Remove(eToDelete);
                        }
                        catch (Exception x)
                        {
                            lHasErrors = true;
                            lErrorBuilder.AppendLine(x.Message);
                        }
                    }
                    // Marks normal completion so HandleErrors sees a non-cancelled result.
                    lLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = new RunWorkerCompletedEventArgs(null, null, false);
                    DateTime lAftertNow = DateTime.Now;

                    TimeSpan diff = lAftertNow - lNow;
                    System.Diagnostics.Debug.WriteLine("DeleteRows took {0} miliseconds.", diff.TotalMilliseconds);
                };
                // RunWorkerAsync is called on the UI thread, so this handler runs there. Closing
                // the form ends the ShowDialog call below.
                lProcessDeleteWorker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    lLoadingProgressForm.RunningInBackgrounWorkerThread = false;
                    lLoadingProgressForm.Close();
                };

                // Created before the worker starts because the DoWork delegate reads it
                // immediately.
                lLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, true) { LoadingStatusMessage = string.Format("{0}...", Resources.MessagePreparingToDelete) };
                lLoadingProgressForm.ProgressBar.Value = 1;
                Form lParent = YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm;
                lProcessDeleteWorker.RunWorkerAsync();
                // Blocks here, with the dialog modal to the main form, until the completed handler
                // closes it.
                lLoadingProgressForm.ShowDialog(lParent);

                this.groupingFilteredList.Grid.EndUpdate(rebindingDataSource: true);

                lLoadingProgressForm.RunningInBackgrounWorkerThread = false;
                // Receives the collected error text, the completion args set by the worker
                // (cancelled or not) and the rows that were requested.
                HandleErrors(lErrorBuilder, lLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs, gridRowsToDelete);
            }
            finally
            {
                // Runs whether or not the delete threw. Dirtiness is recomputed from the data
                // source, replacing any true left by the style callback.
                this.PageIsDirty = this.DataSourceContainer.IsDirty;
                YourSiteExplorer.ObjectModel.App.RefreshingTabs(this, new EventArgs());

                // Also covers the exception path, where the completed handler may never have
                // closed the form.
                if (lLoadingProgressForm != null)
                {
                    lLoadingProgressForm.RunningInBackgrounWorkerThread = false;
                    lLoadingProgressForm.Close();
                    lLoadingProgressForm.Dispose();
                    lLoadingProgressForm = null;
                }

                // The paging control is rebuilt from the rebound data source. That source must be
                // both an ICollection and an IEntityCollection, or these casts throw.
                this.pagingControl.Initialize(this.pagingControl.CurrentPageIndex, ((System.Collections.ICollection)this.groupingFilteredList.Grid.DataSource).Count, this.GetTotalRecordCount(), ((IEntityCollection)this.groupingFilteredList.Grid.DataSource).HasMorePages);
                this.groupingFilteredList.Grid.EndUpdate(rebindingDataSource: true);

                if (lHasErrors)
                {
                    YourSiteExplorer.ObjectModel.App.DisplayMessageBox(
                        this,
                        new MessageBoxArgs(
                            lErrorBuilder.ToString(),
                            Resources.ErrorMessageTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1));
                }

                // Sort info is taken from the grid's current sorted columns before the reload, so
                // PageLoad uses the same ordering.
                ColumnSortOrderByColumns = GetColumnSortInfo();
                ResetState();
                PageLoad();
                LoadState();
                Activate();
                SetGridToMode(YourSiteExplorer.ObjectModel.App.Options.DisplayLayout);
                // Runs after the page has been fully reloaded.
                OnAfterDeleteRows();
            }
        }

        /// <summary>
        /// Empty hook for derived pages; it runs after every DeleteRows, whether or not errors
        /// occurred.
        /// </summary>
        protected virtual void OnAfterDeleteRows()
        {
        }

        protected virtual void OnRecordDoubleClicked(object sender, EventArgs e)
        {
            OpenEntityInNewWindow();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// On first use the current column set is snapshotted as the licensed set. The dialog is
        /// then filled from the grid, and the page state is saved after it closes, whatever the
        /// dialog result.
        /// </summary>
        protected virtual void ShowGridColumnOptions()
        {
            ColumnOptionsDialog lDialog = new ColumnOptionsDialog();

            // Hide licensed out columns
            if (mLicensedColumnDescriptionCollection == null)
            {
                HideNonLicensedColumns();
            }

            lDialog.PopulateDialogFromGrid(groupingFilteredList.Grid.TableDescriptor, mLicensedColumnDescriptionCollection);

            lDialog.ShowDialog();

            this.SaveState();
        }

        protected virtual void AutosizeColumnWidths()
        {
            groupingFilteredList.AutosizeColumnWidths();
        }

        protected virtual void AutosizeColumnWidths(GridRangeInfo columns)
        {
            groupingFilteredList.AutosizeColumnWidths(columns);
        }

        protected virtual void AutosizeHeaderRowHeight(int headerRowIndex)
        {
            groupingFilteredList.AutosizeHeaderRowHeight(headerRowIndex);
        }

        /// <summary>
        /// Header row 1 is the default passed to the indexed overload.
        /// </summary>
        protected virtual void AutosizeHeaderRowHeight()
        {
            AutosizeHeaderRowHeight(1);
        }

        /// <summary>
        /// Configures the grouping grid only once: before the page is loaded and while it has no
        /// data source. Existing column descriptors are cleared so LoadColumns can rebuild them
        /// from the page view.
        /// </summary>
        protected virtual void InitializeGrid()
        {
            if (!this.IsLoaded && this.groupingFilteredList.Grid.DataSource == null)
            {
                this.groupingFilteredList.Grid.AllowedOptimizations = EngineOptimizations.DisableCounters | EngineOptimizations.PassThroughSort;
                this.groupingFilteredList.Grid.TableControl.OptimizeInsertRemoveCells = true;

                this.groupingFilteredList.Grid.TableOptions.ColumnsMaxLengthStrategy = GridColumnsMaxLengthStrategy.None;
                this.groupingFilteredList.Grid.Engine.AllowCacheStyles = true;
                this.groupingFilteredList.Grid.BindToCurrencyManager = false;
                this.groupingFilteredList.Grid.AutoPopulateRelations = false;
                this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
                this.groupingFilteredList.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
                this.groupingFilteredList.Grid.TableDescriptor.Columns.Clear();

                this.groupingFilteredList.ShowCheckBoxesForEachRecord = false;
                this.groupingFilteredList.ShowGroupByToolBar = false;
                this.groupingFilteredList.ShowSearchToolBar = true;
                this.groupingFilteredList.Grid.TableControl.WantEscapeKey = false;

                this.groupingFilteredList.Grid.InvalidateAllWhenListChanged = false;
                this.groupingFilteredList.Grid.UpdateDisplayFrequency = 500;
                this.groupingFilteredList.Grid.UseDefaultsForFasterDrawing = false;
                //Controls the update UI when a field value is changed on a child object that causes the parents sort order to change (mostly experimental).
                this.groupingFilteredList.Grid.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.InvalidateVisible;
                this.groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.InvalidateVisible;
                this.groupingFilteredList.Grid.CacheRecordValues = false;
                this.groupingFilteredList.Grid.Appearance.AnyRecordFieldCell.WrapText = false;

                //Only allow grid editing for enterprise layout.
                EnableGridEditing(PageLayout == DisplayLayout.Extended);
            }
        }

        /// <summary>
        /// Adds a column at the end of the descriptor list unless a column with that name already
        /// exists; duplicate names are ignored. The header text is looked up in resources using
        /// displayName as the key. A missing resource falls back to the column name and is logged.
        /// </summary>
        protected virtual void setColumnDescriptor(string fieldName, string columnName, string displayName, string cellViewer, double width)
        {
            if (!this.groupingFilteredList.Grid.TableDescriptor.Columns.Contains(columnName))
            {
                GridColumnDescriptor columnDescriptor = new GridColumnDescriptor()
                {
                    MappingName = fieldName,
                    Name = columnName,
                    HeaderText = Resources.ResourceManager.GetString(displayName),
                    SortByDisplayMember = true
                };

                if (columnDescriptor.HeaderText == null)
                {
                    columnDescriptor.HeaderText = columnName;
                    Logger.Log(Level.Error, "CategoryPageBase - setColumnDescriptor: Missing column header resource string for column {0}", displayName);
                }

                columnDescriptor.Width = -1;
                columnDescriptor.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;
                int pos = this.groupingFilteredList.Grid.TableDescriptor.Columns.Count;
                this.groupingFilteredList.Grid.TableDescriptor.Columns.Insert(pos, columnDescriptor);

                // A named cell viewer is resolved to a cell model type by name, first under
                // YourSiteExplorer.Controls and then in the jaltaRen.CustomControls.CellModel
                // namespace of the assembly that holds CustomCurrencyUpDownCellModel. For a viewer
                // named Foo that means YourSiteExplorer.Controls.Foo, then
                // jaltaRen.CustomControls.CellModel.Foo. Names already in CellModels skip the
                // lookup.
                if (!string.IsNullOrEmpty(cellViewer))
                {
                    if (!this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey(cellViewer))
                    {
                        Type CellModelType = Type.GetType(string.Format("{0}.{1}", "YourSiteExplorer.Controls", cellViewer));
                        if (CellModelType == null)
                        {
                            Assembly assembly = typeof(CustomCurrencyUpDownCellModel).Assembly;
                            CellModelType = assembly.GetType(string.Format("{0}.{1}", "jaltaRen.CustomControls.CellModel", cellViewer));
                        }

                        if (CellModelType != null)
                        {
                            // The type must have a constructor taking the table model. The
                            // instance is registered under the viewer name so the CellType
                            // assignment below can refer to it.
                            GridCellModelBase cellModelBase = Activator.CreateInstance(CellModelType, this.groupingFilteredList.Grid.TableModel) as GridCellModelBase;
                            this.groupingFilteredList.Grid.TableModel.CellModels.Add(cellViewer, cellModelBase);
                        }
                    }

                    // CellType is set to the viewer name even when no matching model type was
                    // found.
                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                    if (cellViewer.Equals("ComboBox"))
                    {
                        initializeComboBoxCellViewer(columnDescriptor);
                    }

                }

                // The name field, in any letter case, becomes one of the columns the search
                // toolbar filters on.
                if (fieldName.ToLower() == "name")
                {
                    AddColumnsToSearchOn(columnDescriptor);
                }

                // Created and last-modified columns always use the UTC converter cell model, which
                // replaces any cell viewer chosen above. The model is registered under
                // UTCConverter only the first time.
                if (fieldName.ToLower() == "lastmodified" || fieldName.ToLower() == "created")
                {
                    UtcFromConverterCellModel utcFromCellModel = new UtcFromConverterCellModel(this.groupingFilteredList.Grid.TableModel);

                    if (!this.groupingFilteredList.Grid.TableModel.CellModels.ContainsKey(UTCConverter))
                    {
                        this.groupingFilteredList.Grid.TableModel.CellModels.Add(UTCConverter, utcFromCellModel);
                    }

                    columnDescriptor.Appearance.AnyRecordFieldCell.CellType = UTCConverter;
                }
            }
        }

        /// <summary>
        /// Empty hook called for columns whose cell viewer is ComboBox.
        /// </summary>
        protected virtual void initializeComboBoxCellViewer(GridColumnDescriptor columnDescriptor)
        {

        }

        /// <summary>
        /// Rebuilds columns from the stored category and page view. Each column's mapping name
        /// serves as both the field and the column name, and the display name falls back to the
        /// mapping name. Sort columns keep their stored order, while group columns are applied in
        /// alphabetical order. Derived pages then add custom cell models.
        /// </summary>
        protected virtual void LoadColumns()
        {
            CategoryView categoryView = YourSiteExplorer.ObjectModel.App.Options.GetCategoryView(ID);
            PageView pageView = YourSiteExplorer.ObjectModel.App.Options.GetPageView(categoryView);
            foreach (ColumnInfo columnInfo in pageView.ColumnInfos)
            {
                setColumnDescriptor(columnInfo.MappingName, columnInfo.MappingName, string.IsNullOrEmpty(columnInfo.DisplayName) ? columnInfo.MappingName : columnInfo.DisplayName,
                    columnInfo.CellViewer, columnInfo.Width);
            }

            foreach (string sortedColumn in pageView.SortedColumns)
            {
                AddColumnsToSortOn(sortedColumn);
            }

            foreach (string s in pageView.GroupColumns.OrderBy<string, string>(s => s))
            {
                AddColumnsToGroupByOn(s);
            }

            InitializeCustomCellModels();
        }

        protected virtual void InitializeCustomCellModels()
        { }

        protected virtual void HideNonLicensedColumns()
        {
            // Snapshots the columns present right now; ShowGridColumnOptions passes this clone to
            // the dialog as the licensed set.
            mLicensedColumnDescriptionCollection = groupingFilteredList.Grid.TableDescriptor.Columns.Clone();
        }

        protected virtual void AddColumnsToSearchOn(GridColumnDescriptor columnDescriptor)
        {
            groupingFilteredList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
        }

        /// <summary>
        /// Adds a sort column once, using CustomDummyComparer as its comparer.
        /// ColumnSortOrderByColumns is refreshed after each addition so that data loads follow the
        /// grid's sort columns.
        /// </summary>
        protected virtual void AddColumnsToSortOn(string name)
        {
            if (!groupingFilteredList.Grid.TableDescriptor.SortedColumns.Contains(name))
            {
                groupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(name);
                groupingFilteredList.Grid.TableDescriptor.SortedColumns[name].Comparer = new CustomDummyComparer();
                ColumnSortOrderByColumns = GetColumnSortInfo();
            }
        }

        protected virtual void AddColumnsToGroupByOn(string name)
        {
            groupingFilteredList.SetPreGroupedBy(name);
        }

        /// <summary>
        /// Adds a custom Button Cell. This is called from overrideable functions and always initializes
        /// a ButtonEditCellModel.
        /// </summary>
        /// <param name="columnMappingName"></param>
        /// <param name="cellModel"></param>
        protected virtual void AddCustomBrowseButtonCell(string columnMappingName, string cellTypeName, ButtonEditCellModel cellModel)
        {
            GridHelper.InitializeCustomBrowseButtonCell(groupingFilteredList.Grid, columnMappingName, cellTypeName, cellModel);
        }

        /// <summary>
        /// Sets up the lookup button cell and routes its button clicks to
        /// OnBrowseButtonCellButtonClicked.
        /// </summary>
        protected virtual void AddLookupBrowseButtonCell(string columnMappingName, string cellTypeName, ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            GridHelper.InitializeLookupBrowseButtonCell(groupingFilteredList.Grid, columnMappingName, cellTypeName, cellModel, info);
            cellModel.GridButtonClick += new EventHandler<ButtonEditCellClickedEventArgs>(OnBrowseButtonCellButtonClicked);
        }

        /// <summary>
        /// Shows the browse dialog carried by the event, modal to the main form. Nothing happens
        /// when the event carries no dialog.
        /// </summary>
        protected virtual void OnBrowseButtonCellButtonClicked(object sender, ButtonEditCellClickedEventArgs e)
        {
            if (e.BrowseDialog != null)
            {
                e.BrowseDialog.ShowDialog(YourSiteExplorer.ObjectModel.App.ApplicationContext.MainForm);
            }
        }

        /// <summary>
        /// Does the same setup as AddLookupBrowseButtonCell, including the click handler.
        /// </summary>
        protected virtual void AddDynamicLookupBrowseButtonCell(string columnMappingName, string cellTypeName, ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            GridHelper.InitializeLookupBrowseButtonCell(groupingFilteredList.Grid, columnMappingName, cellTypeName, cellModel, info);
            cellModel.GridButtonClick += new EventHandler<ButtonEditCellClickedEventArgs>(OnBrowseButtonCellButtonClicked);
        }

        protected virtual void AddDynamicLocalizedEnumCell(string columnMappingName, string cellTypeName, GridComboBoxCellModel cellModel)
        {
            GridHelper.InitializeLocalizedEnumCell(groupingFilteredList.Grid, columnMappingName, cellTypeName, cellModel);
        }

        /// <summary>
        /// Turns every column whose mapping name matches into an editable browse-button cell. The
        /// style tag holds a BrowseEntityCollectionDialogInfo built with the given display members.
        /// </summary>
        protected void FillRelationshipLookup<T, C>(T data, string[] displayMembers, string ColumnMappingName, string tag) where T : EntityCollection<T, C>, new() where C : Entity<C>
        {
            foreach (GridColumnDescriptor col in GroupingFilteredList.Grid.TableDescriptor.Columns)
            {
                if (col.MappingName == ColumnMappingName)
                {
                    ButtonEditStyleProperties prop = new ButtonEditStyleProperties(col.Appearance.AnyRecordFieldCell);
                    prop.ButtonEditInfo.ButtonEditType = ButtonType.Browse;
                    prop.StyleInfo.Tag = new BrowseEntityCollectionDialogInfo("test", displayMembers);
                    col.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Without a paging control nothing happens. Sorting is cleared first. When the table has
        /// records, the one at pos in UnsortedRecords is recorded in m_newItems by ID, so pos must
        /// be a valid index there.
        /// </summary>
        protected virtual void AddRowToGrid(int pos)
        {
            if (this.pagingControl == null)
            {
                return;
            }

            groupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();

            IEntity entity = null;

            if (groupingFilteredList.Grid.Table.UnsortedRecords.Count > 0)
            {
                entity = ((IEntity)groupingFilteredList.Grid.Table.UnsortedRecords[pos].GetData());
                m_newItems.Add(entity.ID);
            }

            pagingControl.Initialize(pagingControl.CurrentPageIndex, groupingFilteredList.Grid.Table.GetRecordCount(), this.GetTotalRecordCount());

            // Listeners are notified after paging has been updated with the new record count.
            this.OnAddedEntity(this, new System.EventArgs());

            // The exact type is compared, so only ChargeBandCategoryPage itself skips the
            // container. An existing container for the entity's ID is reused before a new one is
            // created.
            if (entity != null && this.GetType() != typeof(ChargeBandCategoryPage))
            {
                BusinessObjectContainer container = YourSiteExplorer.ObjectModel.App.BusinessObjectContainers.FindByID(entity.ID) as BusinessObjectContainer ??
                                                    new BusinessObjectContainer(entity);

                container.Show();
            }
        }

        protected virtual void PopulateGrid()
        {
            LoadCollectionAndSwapSiteIfRequired();
        }

        /// <summary>
        /// Loads the current page of m_collection ordered by ColumnSortOrderByColumns. The second
        /// argument to GetSynchronizedCollection is true only for page 1. The site-swap path holds
        /// the write lock, so no other load runs while AssociatedSiteSwap is in scope. That scope
        /// is disposed before the lock is released. The normal path takes a read lock, so such
        /// loads can run together.
        /// </summary>
        private void LoadCollectionAndSwapSiteIfRequired()
        {
            if (IsSiteSwapRequired())
            {
                readerWriterLockSlim.EnterWriteLock();
                try
                {
                    using (new AssociatedSiteSwap())
                    {
                        m_collection = GetSynchronizedCollection(m_collection.OrderBy(ColumnSortOrderByColumns).Load(m_currentPage, pagingControl.CurrentPageSize), m_currentPage == 1);
                    }
                }
                finally
                {
                    readerWriterLockSlim.ExitWriteLock();
                }
            }
            else
            {
                readerWriterLockSlim.EnterReadLock();
                try
                {
                    m_collection = GetSynchronizedCollection(m_collection.OrderBy(ColumnSortOrderByColumns).Load(m_currentPage, pagingControl.CurrentPageSize), m_currentPage == 1);
                }
                finally
                {
                    readerWriterLockSlim.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// All three conditions must hold. The type check is exact, so pages derived from
        /// SiteCategoryPage never swap.
        /// </summary>
        private bool IsSiteSwapRequired()
        {
            return
                typeof(SiteCategoryPage) == GetType() &&
                LookUpManager.Enterprise.UseSiteBasedSecurity &&
                SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(YourSiteExplorer.ObjectModel.App.CurrentIdentity);
        }

        /// <summary>
        /// When the new item is added to the grid, we need to modify the style of the cells so the cells appear to be not active. Also
        /// we need to make sure the style is reverted back when the new item is saved. This behavior mirrors the showing of an entry form.
        /// Since the entry form is essentially a popup for the Grid, we display the entry form and we won't open a new window. Since
        /// we open the page in the same window, we don't show the entry form and we mimic some of the same behaviors.
        /// </summary>
        protected void FillInactiveCells(Record rec)
        {
            // The row index is the record's position among the table's display elements. The
            // entity is null when the record's data is not an IEntity.
            IEntity entity = rec.GetData() as IEntity;

            int rowIndex = groupingFilteredList.Grid.Table.DisplayElements.IndexOf(rec);
            FillInactiveCellSupport(entity, rowIndex);
        }

        protected void FillInactiveCells()
        {
            // Uses the current cell's row and acts only when the first selected record's entity is
            // the same object shown at that row.
            int rowIndex = GroupingFilteredList.Grid.TableControl.CurrentCell.RowIndex;
            IEntity curEntity = null;

            if (groupingFilteredList.Grid.Table.SelectedRecords.Count > 0)
            {
                curEntity = groupingFilteredList.Grid.Table.SelectedRecords[0].Record.GetData() as IEntity;
            }

            Element el = GroupingFilteredList.Grid.TableControl.Model.GetDisplayElementAt(rowIndex);
            if (el != null && curEntity == el.GetData() as IEntity)
            {
                FillInactiveCellSupport(curEntity, rowIndex);
            }
        }

        #endregion

        #region Private Methods

        protected virtual void InitializeContextMenu()
        {
        }

        protected virtual void EntityCollectionLookupCell_LookupCellSelectedValueChanged(object sender, YourSiteExplorer.ObjectModel.Types.LookupCellSelectedValueChangedArgs e)
        {
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformCopy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PerformPaste();
        }

        /// <summary>
        /// BrowseOnly is the inverse of enabled, and focus on mouse down follows it. Only columns
        /// present at the time of the call have their cell appearance changed.
        /// </summary>
        private void EnableGridEditing(bool enabled)
        {
            groupingFilteredList.Grid.BrowseOnly = !enabled;
            groupingFilteredList.Grid.TableControl.FocusOnMouseDown = enabled;

            foreach (GridColumnDescriptor desc in groupingFilteredList.Grid.Table.TableDescriptor.Columns)
            {
                desc.Appearance.AnyRecordFieldCell.Enabled = enabled;
                desc.Appearance.AnyRecordFieldCell.ReadOnly = !enabled;
            }
        }

        /// <summary>
        /// Returns an empty list when the data source is not an IEntityCollection. Otherwise the
        /// sorted columns are copied to an array now, but the Select runs lazily, so metadata
        /// errors surface when the result is enumerated.
        /// </summary>
        private IEnumerable<OrderByInfo> GetColumnSortInfo()
        {
            IEntityCollection lCollection = DataSourceContainer.DataSource as IEntityCollection;

            if (lCollection != null)
            {
                return groupingFilteredList.Grid.TableDescriptor.SortedColumns.ToArray().Select(aColumn =>
                {
                    //find the PropertyInfo (part of csla)
                    IDictionary<string, IPropertyInfo> propInfoDict = lCollection.GetAllChildPropertyInfos();
                    string lMappingName = aColumn.Name;

                    if (!propInfoDict.ContainsKey(lMappingName))
                    {
                        // Every sorted column must have matching metadata in the collection's
                        // child property infos.
                        throw new ProfileMismatchException(string.Format("There is no metadata for property {0} found in the profile", lMappingName));
                    }

                    IPropertyInfo lPropInfo = propInfoDict[lMappingName];

                    // Reference columns sort by their name property when one exists. For example,
                    // CustomerRefId becomes CustomerName, and if no CustomerName property exists
                    // the RefId property is kept.
                    if (lMappingName.EndsWith("RefId"))
                    {
                        //get the name property
                        string lNameMetaData = lMappingName.Substring(0, lMappingName.Length - "RefId".Length) + "Name";

                        if (propInfoDict.ContainsKey(lNameMetaData))
                        {
                            lPropInfo = propInfoDict[lNameMetaData];
                        }
                    }

                    return new OrderByInfo(lPropInfo, aColumn.SortDirection);
                });
            }

            return new List<OrderByInfo>();
        }

        /// <summary>
        /// Creates the paging control only once, starting at page 1 with zero records. The page
        /// size comes from the application options except in the designer. It is docked at the
        /// bottom and brought to front so it takes its docked space ahead of the other controls.
        /// </summary>
        private void InitialzePagingControl()
        {
            if (this.pagingControl == null)
            {
                this.pagingControl = new PagingControl();
                this.pagingControl.BeginEdit();
                this.pagingControl.CurrentPageIndex = 1;

                if (!InDesignMode)
                {
                    this.pagingControl.CurrentPageSize = YourSiteExplorer.ObjectModel.App.Options.PageSize;
                }

                this.pagingControl.MinimumSize = new Size(0, 50);
                this.pagingControl.Name = "pagingControl";
                this.pagingControl.RecordCount = 0;
                this.pagingControl.Dock = DockStyle.Bottom;
                this.Controls.Add(this.pagingControl);
                this.pagingControl.BringToFront();
            }
        }
        #endregion

    }
}
