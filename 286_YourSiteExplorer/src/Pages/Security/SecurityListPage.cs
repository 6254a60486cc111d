/*
 * Edits one security list: its name, description and read-only list type are bound to text boxes,
 * and its members are shown in a grid whose columns depend on the list type. LoadState binds the
 * fields, runs the base load, loads the list's non-members and then builds and binds the member
 * grid. Adding opens a paged dialog of non-members and copies the checked ones into the list.
 * Deleting removes the selected members, or all of them. While either bulk change runs,
 * mUpdatingMembers stops OnDataSourceChanged from rebinding on every change, and the handler
 * raises one "Members" change at the end so the grid rebinds once.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.ObjectModel;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;


namespace YourSiteExplorer.Pages.Security
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// This partial view can be used to display list properties
    /// </summary>
    public partial class SecurityListPage : DataPageBase
    {
        /// <summary>
        /// Maps each DeviceTypes value to its localized display text. Grid_QueryCellStyleInfo reads
        /// it to show the MemberType column, both in the page grid and in the add-members dialog.
        /// </summary>
        private Dictionary<DeviceTypes, string> mLocalizedDeviceTypes;
        /// <summary>
        /// True only while AddMembers or listMembers_BeforeDelete is changing the member
        /// collection; OnDataSourceChanged checks it and skips Rebind during that time.
        /// </summary>
        private bool mUpdatingMembers;

        public SecurityListPage()
        {
            // Filled before InitializeComponent from the lookup the converter builds over the
            // given resource manager. ToDictionary throws if that lookup yields the same key
            // twice.
            mLocalizedDeviceTypes =
                       new jaltaRen.Common.LocalizableEnumConverter<DeviceTypes>(jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager).
                           GetLocalizedLookup().ToDictionary(
                               s => s.Key, s => s.Value);
            InitializeComponent();
        }

        public IPageStateInfo PageStateInfo { get; set; }

        /// <summary>
        /// Uses an 'as' cast, so it returns null when the base data source is not a SecurityList.
        /// Only GetMembers checks for null; every other member dereferences it directly.
        /// </summary>
        public SecurityList DataSource { get { return base.DataSource as SecurityList; } }

        public override void LoadState()
        {
            // Bindings are registered before base.LoadState runs. The three properties map
            // one-to-one to the text boxes, and txtListType is read-only in the designer.
            AddBoundControl(new BindingInfo(txtName, SecurityList.Properties.Name));
            AddBoundControl(new BindingInfo(txtDescription, SecurityList.Properties.Description));
            AddBoundControl(new BindingInfo(txtListType, SecurityList.Properties.ListType));

            // Cleared on every load, so an earlier batch cannot leave rebinding switched off for
            // the next data source.
            mUpdatingMembers = false;

            base.LoadState();
            // Called after the base load, so it acts on the data source that load leaves in place.
            // It also runs before the grid is built from DataSource.Members.
            DataSource.LoadNonMembers();
            InitializeMemberGrid();
        }

        protected override void hookEvents()
        {
            // Every handler attached here is detached in unhookEvents. A new subscription needs a
            // matching removal there.
            listMembers.AddRow += listMembers_AddRow;
            listMembers.BeforeDelete += listMembers_BeforeDelete;
            listMembers.PerformSearch += listMembers_PerformSearch;
            listMembers.SearchReset += listMembers_SearchReset;
            listMembers.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;
            DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // The null checks let unhookEvents run even when the list control or the container is
            // null.
            if (listMembers != null)
            {
                listMembers.AddRow -= listMembers_AddRow;
                listMembers.BeforeDelete -= listMembers_BeforeDelete;
                listMembers.Grid.QueryCellStyleInfo -= Grid_QueryCellStyleInfo;
                listMembers.PerformSearch -= listMembers_PerformSearch;
                listMembers.SearchReset -= listMembers_SearchReset;
            }

            if (DataSourceContainer != null)
            {
                DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;
            }

            base.unhookEvents();
        }

        #region Event handlers

        private void listMembers_SearchReset(object sender, EventArgs e)
        {
            // Setting the source to null first forces a full rebind. This replaces the filtered
            // collection that PerformSearch bound with the full Members collection.
            listMembers.Grid.DataSource = null;
            listMembers.Grid.DataSource = DataSource.Members;
        }

        private void listMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Searches only within this list's members, not within all possible members.
            PerformSearch(listMembers, DataSource.Members, e);
        }

        #endregion

        #region ListGroupMembers

        /// <summary>
        /// For each loaded member, builds a new SecurityListMember tied to this list (ListRefId is
        /// DataSource.ID and ListType is the list's type) and copies its reference ID, reporting,
        /// name, media server and member type. The flag is set around the loop so that each
        /// AddToGroup does not trigger its own Rebind. The caller then raises a single "Members"
        /// change.
        /// </summary>
        private void AddMembers(List<SecurityListMember> addThese)
        {
            mUpdatingMembers = true;
            foreach (var member in addThese)
            {
                // The reference ID is passed to New and is also assigned again two lines below.
                var addMember = SecurityListMember.New(member.ListMemberRefId);
                addMember.ListType = DataSource.ListType;
                addMember.ListMemberRefId = member.ListMemberRefId;
                addMember.ListRefId = DataSource.ID;
                addMember.Reporting = member.Reporting;
                addMember.Name = member.Name;
                addMember.MediaServerName = member.MediaServerName;
                addMember.MemberType = member.MemberType;
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "SecurityListPage - Adding new member to device list: {0}", member.Name);
                DataSource.AddToGroup(addMember);
            }
            mUpdatingMembers = false;
        }

        /// <summary>
        /// This method will be called when somebody has added a member to the device group.
        /// </summary>
        private void Rebind()
        {
            // BeginEdit and EndEdit bracket the rebind. Clearing the source to null before
            // assigning Members forces the grid to reload, even when it is already bound to the
            // same collection.
            listMembers.BeginEdit();
            listMembers.Grid.DataSource = null;
            listMembers.Grid.DataSource = DataSource.Members;
            listMembers.Grid.Refresh();
            listMembers.EndEdit(true);
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // The check ignores case through ToUpper, so "Members", "members" and "NonMembers" all
            // qualify. A null property name, or any other name, skips the rebind. The base handler
            // is called in every case.
            if (e.ChangedPropertyName != null &&
                (e.ChangedPropertyName.ToUpper().Equals("MEMBERS") || e.ChangedPropertyName.ToUpper().Equals("NONMEMBERS")))
            {
                if (!mUpdatingMembers)
                {
                    Rebind();
                }
            }
            base.OnDataSourceChanged(sender, e);
        }
        #endregion        


        /// <summary>
        /// this is when the listMember is trying to delete some records from the security list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listMembers_BeforeDelete(object sender, BeforeDeleteEventArgs e)
        {
            DialogResult result = System.Windows.Forms.DialogResult.None;
            var listMembersSelected = listMembers.GetAllSelectedItems();

            // A prompt to remove everything appears only when the selection count equals
            // App.Options.PageSize exactly. With a page size of 100: 100 selected rows show the
            // prompt, Yes calls RemoveAllFromGroup and No removes just those 100. With 99 selected
            // there is no prompt, result stays None, and the else branch removes the 99.
            if (listMembersSelected.Count == App.Options.PageSize)
            {
                result = MessageBox.Show(
                Resources.QuestionRemoveAllFromGroup, Resources.QuestionRemoveAllFromGroupHeader, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
            }

            // Selected items are matched back to DataSource.Members by ID. This matters while a
            // search is active, because the grid then shows a separate collection, and only
            // matching instances from Members are passed to RemoveFromGroup.
            var membersToDelete = listMembersSelected.Cast<SecurityListMember>().Select(listMember => listMember.ID).ToList();

            var removeThese = (from listMember in DataSource.Members.Cast<SecurityListMember>()
                               where membersToDelete.Contains(listMember.ID)
                               select listMember).ToArray();

            mUpdatingMembers = true;

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                DataSource.RemoveAllFromGroup();
            }
            else
            {
                DataSource.RemoveFromGroup(removeThese);
            }

            // Clears the search text after removal.
            listMembers.SearchText = string.Empty;

            // The flag is cleared before the synthetic "Members" change is raised. Otherwise
            // OnDataSourceChanged would skip the rebind.
            mUpdatingMembers = false;

            var dataSourceChangedEventArgs = new ContainerDataSourceChangedEventArgs(new object(), ItemChangeType.Unknown)
            {
                ChangedPropertyName = "Members"
            };

            OnDataSourceChanged(null, dataSourceChangedEventArgs);
        }

        private void InitializeGrid()
        {
            // The grid is configured only while it has no data source, so this runs before the
            // first bind. Later calls leave the settings unchanged.
            if (listMembers.Grid.DataSource == null)
            {
                // Optimize for many records 
                listMembers.Grid.AllowedOptimizations = Syncfusion.Grouping.EngineOptimizations.DisableCounters | Syncfusion.Grouping.EngineOptimizations.PassThroughSort;
                listMembers.Grid.TableControl.OptimizeInsertRemoveCells = true;

                listMembers.Grid.TableOptions.ColumnsMaxLengthStrategy = default(GridColumnsMaxLengthStrategy);
                // Cell styles don't have to be dynamic 
                //Optimization: Retrieve styles from cache, rather from recomputing the style
                listMembers.Grid.Engine.AllowCacheStyles = true;

                // Remove DataBindings to outstanding columns 
                listMembers.Grid.BindToCurrencyManager = false;
                listMembers.Grid.AutoPopulateRelations = false;

                // Don't show added new record at record position 0 (works only for TopLevel Grouping) 
                listMembers.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
                listMembers.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

                // The columns are emptied here, and InitializeMemberColumns adds the
                // list-type-specific set afterwards.
                listMembers.Grid.TableDescriptor.Columns.Clear();
                listMembers.ShowCheckBoxesForEachRecord = false;
                listMembers.ShowGroupByToolBar = false;
                listMembers.ShowSearchToolBar = true;

                listMembers.Grid.TableControl.WantEscapeKey = false;

                // Together with the update frequency and the immediate-update insert and remove
                // behaviour below, this controls how the grid redraws when the bound list changes,
                // rather than invalidating everything on each change.
                listMembers.Grid.InvalidateAllWhenListChanged = false;
                listMembers.Grid.UpdateDisplayFrequency = 500;
                listMembers.Grid.UseDefaultsForFasterDrawing = false;

                listMembers.Grid.InsertRemoveBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
                listMembers.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.ScrollWithImmediateUpdate;
                // Record values are not cached, so the grid reads the current property values of
                // the members.
                listMembers.Grid.CacheRecordValues = false;
                listMembers.Grid.Appearance.AnyRecordFieldCell.WrapText = false;
            }
        }

        /// <summary>
        /// This method is used to initialize the listMembers grid
        /// </summary>
        protected void InitializeMemberGrid()
        {
            // The order is fixed. Grid options are set while the source is still null, because
            // InitializeGrid checks for that. Columns are built next, and Members is bound last.
            InitializeGrid();
            InitializeMemberColumns();
            listMembers.Grid.DataSource = DataSource.Members;
            listMembers.Refresh();
        }

        private void listMembers_AddRow(object sender, AddRowEventArgs e)
        {
            // Shows the list's non-members (GetMembers(true)), sorted by name and paged by
            // App.Options.PageSize. It uses the same columns as the page grid, with MemberType
            // left out of filtering.
            using (var dialog = new PagedEntityDialog(Resources.SecurityList))
            {
                var pagedList = dialog.PagedList;
                pagedList.PageSize = App.Options.PageSize;
                pagedList.SortByColumnName = SecurityListMember.Properties.Name.FieldName;
                pagedList.GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Add(SecurityListMember.Properties.Name.FieldName, ListSortDirection.Ascending);
                pagedList.DataSource = GetMembers(true);
                var listColumnDescriptor = GetColumnCollection();
                foreach (var columnDescriptor in listColumnDescriptor)
                {
                    pagedList.TableDescriptor.Columns.Add(columnDescriptor);
                    if (columnDescriptor.Name != SecurityListMember.Properties.MemberType.FieldName)
                    {
                        pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
                    }

                }

                // Lets the dialog's MemberType column show localized text. The handler is detached
                // again before the dialog is disposed.
                pagedList.GroupingFilteredList.Grid.QueryCellStyleInfo += Grid_AddMembers_QueryCellStyleInfo;
                bool changed = false;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The checked entities are passed to WhereIn on the ID property, and the
                    // matching members are loaded again from the collection.
                    var selectedIdCsv = pagedList.CheckedEntities;
                    var newMembers = new SecurityListMemberCollection().WhereIn(SecurityListMember.Properties.ID, selectedIdCsv).Load();
                    // If the dialog is cancelled, or nothing matching is loaded, changed stays
                    // false and no rebind is raised.
                    if (newMembers.Any())
                    {
                        changed = true;
                        AddMembers(newMembers.ToList());
                    }
                    
                }

                pagedList.GroupingFilteredList.Grid.QueryCellStyleInfo -= Grid_AddMembers_QueryCellStyleInfo;

                if (changed)
                {
                    var dataSourceChangedEventArgs = new ContainerDataSourceChangedEventArgs(new object(), ItemChangeType.Unknown)
                    {
                        ChangedPropertyName = "Members"
                    };

                    // One synthetic "Members" change is raised after AddMembers has cleared the
                    // flag, so the grid rebinds once for the whole batch.
                    OnDataSourceChanged(null, dataSourceChangedEventArgs);

                    
                }
            }
        }

        /// <summary>
        /// This method will control how the list is filtered according to the search text
        /// </summary>
        /// <param name="list"></param>
        /// <param name="membershipCollection"></param>
        /// <param name="e"></param>
        private void PerformSearch(GroupingFilteredList list, IEntityCollection membershipCollection, PerformSearchEventArgs e)
        {
            // The collection's own where clauses (those that limit it to this list's members) are
            // captured before the search is built.
            var membershipWhereInfos = membershipCollection.GetWhereInfos();
            // The search clauses are built on a clone, which leaves the bound collection's filter
            // untouched. They are then read back from the clone.
            var searchCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);
            var searchWhereInfos = searchCollection.GetWhereInfos();
            // The clone's clauses are cleared and rebuilt: first the membership clauses, then the
            // search clauses inside one where group. The search clauses therefore act as a single
            // unit and cannot widen the results beyond this list's members.
            searchCollection.ClearWhere();
            searchCollection.Where(membershipWhereInfos);
            searchCollection.BeginWhereGroup();
            searchCollection.Where(searchWhereInfos);
            searchCollection.EndWhereGroup();
            // Loads with 1 and App.Options.PageSize, so at most one page of matches is shown.
            // Setting the source to null first forces the grid to rebind.
            searchCollection.Load(1, App.Options.PageSize);
            list.Grid.DataSource = null;
            list.Grid.DataSource = searchCollection;
        }

        private void Grid_AddMembers_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // The dialog grid uses the same MemberType display logic as the page grid.
            Grid_QueryCellStyleInfo(sender, e);
        }

        private void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            // Only record field cells, including alternate rows, are changed. Headers, captions
            // and other cell types keep their default values.
            if (e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell || e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
            {
                var record = e.TableCellIdentity.DisplayElement.GetRecord();
                var current = (SecurityListMember)record.GetData();
                if (current != null)
                {
                    // Uses Contains on the column name, so any column whose name includes the
                    // MemberType field name is matched.
                    if (e.TableCellIdentity.Column.Name.Contains(SecurityListMember.Properties.MemberType.FieldName))
                    {
                        // Replaces the displayed value with the localized name of the member's
                        // type. If the type is missing from the lookup, FirstOrDefault returns a
                        // default pair whose Value is null, and the cell text is replaced with
                        // null.
                        e.Style.CellValue = mLocalizedDeviceTypes.Where(item => item.Key == current.MemberType).FirstOrDefault().Value;
                    }
                }
            }
        }
        /// <summary>
        /// Picks columns by DataSource.ListType. For example, WatchList gives Name (width 300,
        /// sortable), MemberType (width 100, not sortable, FKLookupKeyViewer cells) and
        /// MediaServerName. A list type not covered here yields an empty list, so the grid gets no
        /// columns. Each call creates new descriptor objects, which lets the page grid and the
        /// dialog each own a separate set.
        /// </summary>
        private List<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor> GetColumnCollection()
        {
            List<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor> listColumnCollection = new List<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor>();
            if (DataSource.ListType == SecurityListType.ImpactMonitoring)
            {
                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor memberType = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.MemberType.FieldName, SecurityListMember.Properties.MemberType.FieldName, Resources.DeviceType, true);
                memberType.SortByDisplayMember = false;
                memberType.AllowSort = false;
                memberType.Width = 200;
                // The cell type is set to FKLookupKeyViewer, and the text shown comes from
                // Grid_QueryCellStyleInfo.
                memberType.Appearance.AnyRecordFieldCell.CellType = "FKLookupKeyViewer";
                listColumnCollection.Add(memberType);
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Reporting.FieldName, SecurityListMember.Properties.Reporting.FieldName, Resources.Reporting, true, 200) { AllowSort = true });
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 200) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.CallerMonitoring)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 200) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.RoleBased)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 200) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.RecordingCategory)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 200) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.RepeatCallerRole)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 200) { SortByDisplayMember = true });
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Reporting.FieldName, SecurityListMember.Properties.Reporting.FieldName, Resources.Reporting, true) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.WatchList)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName,
                    SecurityListMember.Properties.Name.FieldName, Resources.Name, true, 300) { SortByDisplayMember = true, AllowSort = true });

                Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor memberType = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.MemberType.FieldName, SecurityListMember.Properties.MemberType.FieldName, Resources.DeviceType,true,100);
                memberType.SortByDisplayMember = false;
                memberType.AllowSort = false;
                memberType.Appearance.AnyRecordFieldCell.CellType = "FKLookupKeyViewer";
                listColumnCollection.Add(memberType);

                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.MediaServerName.FieldName,
                    SecurityListMember.Properties.MediaServerName.FieldName, Resources.MediaServerName, true) { SortByDisplayMember = true });
            }
            else if (DataSource.ListType == SecurityListType.CallerVipList)
            {
                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.Name.FieldName, SecurityListMember.Properties.Name.FieldName, Resources.Name, true)
                {
                    AllowSort = true
                });

                listColumnCollection.Add(new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor(SecurityListMember.Properties.MemberType.FieldName, SecurityListMember.Properties.MemberType.FieldName, Resources.MonitorType, true) { SortByDisplayMember = true });
            }
            return listColumnCollection;
        }

        /// <summary>
        /// This method is used to initialize the member columns for list search.
        /// </summary>
        private void InitializeMemberColumns()
        {
            // BeginUpdate and EndUpdate batch the column changes. Both Columns and VisibleColumns
            // are cleared first, so the new columns replace any existing ones instead of being
            // added to them.
            listMembers.Grid.BeginUpdate();
            listMembers.Grid.TableDescriptor.Columns.Clear();
            listMembers.Grid.TableDescriptor.VisibleColumns.Clear();
            List<Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor> listColumnCollection = GetColumnCollection();
            foreach (var columnDescriptor in listColumnCollection)
            {
                listMembers.Grid.TableDescriptor.Columns.Add(columnDescriptor);
                listMembers.Grid.TableDescriptor.VisibleColumns.Add(columnDescriptor.Name);
                // MemberType is left out of the search-filter columns. Its displayed text comes
                // from the localized lookup rather than the stored field.
                if (columnDescriptor.Name != SecurityListMember.Properties.MemberType.FieldName)
                {
                    listMembers.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
                }

            }
            listMembers.Grid.EndUpdate(true);
        }

        /// <summary>
        /// This method is used to get the members or non-members of the security list, ordered by name.
        /// </summary>
        /// <param name="nonMembers"></param>
        /// <returns></returns>
        private SecurityListMemberCollection GetMembers(bool nonMembers)
        {
            // Returns null when there is no data source. Otherwise it passes the list and the
            // nonMembers flag to Where and orders the result by Name ascending. listMembers_AddRow
            // calls it with true to fill the dialog.
            SecurityListMemberCollection members = null;
            if (DataSource != null)
            {
                members = new SecurityListMemberCollection().Where(DataSource, nonMembers).OrderBy(SecurityListMember.Properties.Name, ListSortDirection.Ascending);
            }

            return members;
        }
    }
}
