using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Specialized;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Monitors.MonitorStates.DeviceSelection;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CustomControls;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSMonitorCardDesign;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Monitors;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    public partial class DeviceSelectionForm : WindowsFormView
    {
        #region Interior Types

        /// <summary>
        /// Used by sorting events to ignore sorting by columns
        /// and use only sorting by record clicks.
        /// </summary>
        private class AllEqualComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Compare two objects and returns a value indicating
            /// whether one is less than, equal to, or greater than the other.
            /// </summary>
            /// <returns>
            /// 0: Equal
            /// </returns>
            /// <param name="x">The first object to compare. </param>
            /// <param name="y">The second object to compare. </param>
            public int Compare(object x, object y)
            {
                // Returning 0 for every pair keeps the records in their current order, so a header
                // click changes only the sort state and never reorders rows itself.
                return 0;
            }
        }

        #endregion Interior Types

        private CardDesigns mCardDesigns;

        private bool mTerminateOnCancel;

        private DeviceSelectionParameter mParameters;

        private readonly IDictionary<GroupingFilteredPagedList, bool> mInitialGridReady;

        /// <summary>
        /// Maps the DeviceList parameter to a factory, so each dialog gets its own helper instance
        /// rather than a shared one.
        /// </summary>
        static readonly Dictionary<String, Func<SelectionHelperBase>> mHelperMap =
            new Dictionary<string, Func<SelectionHelperBase>>
                {
                    { "Agents", () => new AgentSelectionHelper() },
                    { "Employees", () => new EmployeeSelectionHelper() },
                    { "Extensions", () => new ExtensionSelectionHelper() },
                    { "Queues", () => new QueueSelectionHelper() },
                    { "AgentsByQueue", () => new AgentByQueueSelectionHelper() },
                    { "Adherence", () => new AdherenceSelectionHelper() },
                    { "Ports", () => new PortSelectionHelper() },
                    { "Ivq", () => new IVQueueSelectionHelper() }
                };

        private SelectionHelperBase mSelectionHelper;

        public DeviceSelectionForm()
        {
            InitializeComponent();

            mInitialGridReady = new Dictionary<GroupingFilteredPagedList, bool>();

            SetupDeviceGrid();
            SetupGroupGrid();
        }

        public override void Initialize(TaskArgumentsHolder aArgs, ViewSettings aSettings)
        {
            base.Initialize(aArgs, aSettings);

            // if there were no task args passed, grab them if we have a registered the monitor state
            if (aArgs == null && MonitorState.TaskArgs != null)
            {
                aArgs = MonitorState.TaskArgs;
            }

            // if we passed in some parameters, use those source selects
            if (aArgs != null)
            {
                mParameters = DeviceSelectionParameter.ParseParameters(aArgs.TaskArguments as StringDictionary);

                // Opened with task arguments, the dialog owns the task, so cancelling completes it
                // instead of returning to a monitor.
                mTerminateOnCancel = true;
            }
            // or grab what has been set within the MonitorState
            else
            {
                // Reopened from a running monitor, the selection comes from the monitor's stored
                // parameters and cancel goes back to that monitor.
                mParameters = DeviceSelectionParameter.ParseParameters(MonitorState.Parameters);
                
                // Don't show the card designs if it was not passed in the parameters.
                mParameters.ShowSelectCardDesign = false;

                mTerminateOnCancel = false;
            }

            // DeviceList must match one of the keys above exactly; any other value, null included,
            // throws here before any grid is set up.
            mSelectionHelper = mHelperMap[mParameters.DeviceList]();

            // setup whether to allow multiple selects or not
            // these are stored in UserControl so can not set them statically.
            bool multiSelect = !mParameters.SingleDeviceSelect;
            // Single-select applies to both grids; AlignChecks relies on this to clear the other
            // grid when one grid has a check.
            DeviceGrid.AllowMultiSelect = multiSelect;
            GroupGrid.AllowMultiSelect = multiSelect;

            ShowPresenceByAgentGroupPresence.Visible = mParameters.DisplayAgentAvailabilityByAgentGroup;

            // Card designs are set up before the grids so that the combo box exists and is filled
            // whatever the grids later report.
            InitializeCardDesigns();
            InitializeGrid(DeviceGrid,
                           mParameters.EnableDevices,
                           mSelectionHelper.DeviceGridHeaderText,
                           mSelectionHelper.DeviceSortByColumn,
                           mSelectionHelper.DeviceColumns,
                           mSelectionHelper.CreateDeviceCollection());

            InitializeGrid(GroupGrid,
                           mParameters.EnableGroups,
                           mSelectionHelper.GroupGridHeaderText,
                           mSelectionHelper.GroupSortByColumn,
                           mSelectionHelper.GroupColumns,
                           mSelectionHelper.CreateGroupCollection());

            InitializeShowPresenceByAgentGroupPresence();
        }

        private MonitorController MonitorController
        {
            get { return Controller as MonitorController; }
        }

        private MonitorState MonitorState
        {
            get { return MonitorController.MonitorState; }
        }

        private GroupingFilteredPagedList DeviceGrid
        {
            get
            {
                return mDeviceSelectionList;
            }
        }

        private GroupingFilteredPagedList GroupGrid
        {
            get
            {
                return mGroupSelectionList;
            }
        }

        #region Grid binding

        private static void BindGridTo(GroupingFilteredPagedList aGrid, IEntityCollection aEntityCollection)
        {
            aGrid.DataSource = aEntityCollection;
        }

        #endregion

        #region Card Designs

        private void AddCardDesignsToDropDown(EMonitorType aMonitorType)
        {
            mCardDesigns = new CardDesigns(aMonitorType);

            foreach (tblMonitorCardDesignsRow row in mCardDesigns.All().tblMonitorCardDesigns.Rows)
            {
                mCardDesignComboBox.Items.Add(new CardDesigns.Lookup(row));
            }

            // Selecting index 0 assumes at least one card design row exists; with none, this
            // throws.
            mCardDesignComboBox.SelectedIndex = 0;

            mCardDesignComboBox.Size = new Size(DropDownWidth(mCardDesignComboBox), mCardDesignComboBox.Size.Height);
        }

        /// <summary>
        /// Used to override the size of the drop down combo box to the full text it has needs. This method also sets the upper
        /// max of 30% the the table width to the combo box
        /// </summary>
        /// <param name="myCombo"></param>
        /// <returns></returns>
        private int DropDownWidth(ComboBox myCombo)
        {
            int maxWidth = 0;
            foreach (var obj in myCombo.Items)
            {
                int temp = TextRenderer.MeasureText(obj.ToString(), myCombo.Font).Width;
                if (temp > maxWidth)
                {
                    maxWidth = temp;
                }
            }

            const double maxPercentage = .3;
            // Example: a bottom panel 1000 px wide caps the combo at 300 px even when the longest
            // item needs more.
            int maxWidthByTable = (int)(maxPercentage * bottomPanel.Width);

            // add the vertical scrollbar width in case the drop down list needs to scroll.
            int totalWidth = maxWidth+SystemInformation.VerticalScrollBarWidth;

            // dont allow the width to go over the tables width
            return totalWidth >= maxWidthByTable ? maxWidthByTable : totalWidth;
        }

        private void InitializeCardDesigns()
        {
            bool showCardDesigns = mParameters.ShowSelectCardDesign;

            mCardDesignsGroupBox.Visible = showCardDesigns;

            if (!showCardDesigns)
            {
                return;
            }

            AddCardDesignsToDropDown(mSelectionHelper.MonitorType);
        }

        private void SaveSelectedCardDesign()
        {
            if (!mParameters.ShowSelectCardDesign)
            {
                return;
            }

            // only for card monitors
            CardMonitorState state = MonitorState as CardMonitorState;

            if (state == null)
            {
                return;
            }

            // SelectedItem is never null here because index 0 was selected when the list was
            // filled and the list style is DropDownList.
            state.CardLayoutProvider = mCardDesigns.FindWith((CardDesigns.Lookup) mCardDesignComboBox.SelectedItem);
        }

        private void SaveShowPresenceByAgentGroupPresence()
        {
            // The cast assumes any monitor that asks for per-group presence is an
            // AgentStateMonitorState; any other state throws InvalidCastException.
            if ( mParameters.DisplayAgentAvailabilityByAgentGroup)
                ((AgentStateMonitorState)MonitorState).DisplayAgentAvailabilityByAgentGroup = ShowPresenceByAgentGroupPresence.Checked;
        }

        private void StartMonitor()
        {
            // Devices and groups go in one map keyed by type, so the monitor gets both selections
            // in a single call and the title can be built from both.
            var deviceMap = new Dictionary<DeviceTypes, IList<Guid>>
                {
                    [mSelectionHelper.DeviceType] = DeviceGrid.CheckedEntities,
                    [mSelectionHelper.GroupType] = GroupGrid.CheckedEntities
                };

            MonitorController.SetSelectedDevices(deviceMap);

            // The title is set after the selection is applied, so the helper builds it from the
            // same map the monitor received.
            MonitorController.MonitorState.Title = mSelectionHelper.MonitorTitle(MonitorController.MonitorState.Title, deviceMap);

            MonitorController.ShowMonitor();
        }

        #endregion

        #region Grid Initialization

        /// <summary>
        /// Sets the enable/disable state of the control.  Sets the HeaderText or hides the header.
        /// Sets the columns we will view in the grid.  Refreshes the grid.
        /// </summary>
        /// <param name="aGrid">Grid to instantiate</param>
        /// <param name="aEnabled">Whether the grid is active or disabled</param>
        /// <param name="aHeaderText">Text to display in grid header</param>
        /// <param name="aSortByColumnName">Which column is used to sort the grid.</param>
        /// <param name="aColumnInfos">Collection of columns used to view info in grid</param>
        /// <param name="aBindingSource">The collection that will be bound to the grid</param>
        private void InitializeGrid(
            GroupingFilteredPagedList aGrid,
            bool aEnabled,
            String aHeaderText,
            String aSortByColumnName,
            IEnumerable<SelectionColumnInfo> aColumnInfos,
            IEntityCollection aBindingSource)
        {
            aGrid.Enabled = aEnabled;

            // sets the text at the top center of the grid
            aGrid.HeaderText = aHeaderText;

            if (!aEnabled)
            {
                return;
            }

            // Columns and sort are set only on enabled grids; a disabled grid keeps its header
            // text but is never bound or loaded.
            SelectionHelperBase.InitializeColumns(aGrid.GroupingFilteredList, aColumnInfos);
            aGrid.SortByColumnName = aSortByColumnName;

            // Reset grid ready indicator so we know when both grids are loaded
            mInitialGridReady[aGrid] = false;

            // Binding the grid after the CheckBoxes on the grid
            // has been set. For some reason they do not show up
            // if they are set after Binding.
            BindGridTo(aGrid, aBindingSource);
        }

        private void InitializeShowPresenceByAgentGroupPresence()
        {
            if(mParameters.DisplayAgentAvailabilityByAgentGroup)
                ShowPresenceByAgentGroupPresence.Checked = ((AgentStateMonitorState)MonitorState).DisplayAgentAvailabilityByAgentGroup;
        }

        /// <summary>
        /// Celan-up on close.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void mOkayButton_Click(object aSender, EventArgs aArgs)
        {
            SaveSelectedCardDesign();

            SaveShowPresenceByAgentGroupPresence();

            StartMonitor();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean-up on cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mCancelButton_Click(object sender, EventArgs e)
        {
            CancelDialog();
        }

        /// <summary>
        /// If mTerminateOnCancel is false then the the monitor is shown again and the Task that was started
        /// to show this dialog is terminates by his.MonitorController.CompleteTask()
        /// </summary>
        private void CancelDialog()
        {
            if (mTerminateOnCancel)
            {
                MonitorController.CompleteTask();
            }
            else
            {
                MonitorController.ShowMonitor();
            }

            DialogResult = DialogResult.Cancel;
        }

        #region GroupingFilteredPagedList-specific event handling

        private void SetupGrid(GroupingFilteredPagedList aGrid)
        {
            aGrid.PageSize = WinForm_Applications.ClientShell.Configuration.App.Settings.PageSize;

            // This displays a checkbox for each row in the grid.
            aGrid.GroupingFilteredList.ShowCheckBoxesForEachRecord = true;

            // These handlers are attached once in the constructor, so Initialize must not be what
            // wires them, or they would fire twice.
            aGrid.CheckedEntitiesChanged += OnCheckedEntitiesChanged;
            aGrid.GridReady += OnGridReady;
            aGrid.ErrorDuringLoad += OnLoadError;

            SelectionHelperBase.AddMediaServerLookupToGrid(aGrid);

            // want column sorting to reset on each use
            aGrid.GroupingFilteredList.Grid.TableControl.QueryAllowSortColumn += OnQueryAllowSortColumn;

            // because we have a custom pagination control, this only sorts by the first item on the page
            // so limiting to single column sorts, results in a much cleaner user experience
            aGrid.GroupingFilteredList.Grid.TableOptions.AllowMultiColumnSort = false;

            // increase the size of the header row column
            aGrid.GroupingFilteredList.Grid.TableOptions.ColumnHeaderRowHeight = 30;
        }

        // save sort by column when column header row is clicked to sort
        private static void SortedColumnsChanged(
            GroupingFilteredPagedList aGrid,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            // Only sort-column descriptors matter; other changes to the sorted-column list are
            // ignored.
            if (aArgs.Item == null || !(aArgs.Item is Syncfusion.Grouping.SortColumnDescriptor))
            {
                return;
            }

            bool resorted =
                (aArgs.Action == Syncfusion.Collections.ListPropertyChangedType.Add ||
                 aArgs.Action == Syncfusion.Collections.ListPropertyChangedType.PropertyChanged);

            if (!resorted)
            {
                return;
            }

            var sortedColumn = aArgs.Item as Syncfusion.Grouping.SortColumnDescriptor;

            // The paged list sorts on the server side, so the clicked column is kept as its sort
            // key rather than being sorted in the grid.
            aGrid.SortByColumnName = sortedColumn.Name;
        }

        private void OnDeviceGridSortedColumnsChanged(
            Object aSender,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            SortedColumnsChanged(DeviceGrid, aArgs);
        }

        private void OnGroupGridSortedColumnsChanged(
            Object aSender,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            SortedColumnsChanged(GroupGrid, aArgs);
        }

        // cancel col header row sorting
        private static void SortedColumnsChanging(
            GroupingFilteredPagedList aGrid,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            // need to reset the selected records on the grid
            aGrid.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
            // Selections are cleared and the grid reinitialised before the sort change so no stale
            // row selection survives the reorder.
            aGrid.GroupingFilteredList.Grid.Reinitialize();

            var sortedColumn = aArgs.Item as Syncfusion.Grouping.SortColumnDescriptor;

            if (sortedColumn != null && sortedColumn.Comparer == null)
            {
                // An existing comparer is left in place; only descriptors without one get the
                // no-op comparer.
                sortedColumn.Comparer = new AllEqualComparer();
            }
        }

        private void OnDeviceGridSortedColumnsChanging(
            Object aSender,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            SortedColumnsChanging(DeviceGrid, aArgs);
        }

        private void OnGroupGridSortedColumnsChanging(
            Object aSender,
            Syncfusion.Collections.ListPropertyChangedEventArgs aArgs)
        {
            SortedColumnsChanging(GroupGrid, aArgs);
        }

        // make clicking a column toggle through asc, desc, none.  when no state, grouping filter default state is used.
        private static void OnQueryAllowSortColumn(
            Object aSender,
            GridQueryAllowSortColumnEventArgs aArgs)
        {
            // only allow intentional sorting
            // performed on click not column drag
            var styleInfo = aArgs
                .TableControl
                .Table
                .GetTableCellStyle(aArgs.CellClickEventArgs.RowIndex, aArgs.CellClickEventArgs.ColIndex);

            // No style means the click was not on a cell that can sort, for example during a
            // column drag.
            if (styleInfo == null)
            {
                return;
            }

            // each time we click the column header, toggle between sorting asc, desc, or none/IntellliSort
            if (styleInfo.Tag == null)
            {
                // default state is ascending
                styleInfo.Tag = System.ComponentModel.ListSortDirection.Ascending;
            }
            else if (styleInfo.Tag is System.ComponentModel.ListSortDirection)
            {
                // Tags that are not a ListSortDirection are left unchanged.
                var state = (ListSortDirection)styleInfo.Tag;
                if (state == System.ComponentModel.ListSortDirection.Ascending)
                {
                    styleInfo.Tag = System.ComponentModel.ListSortDirection.Descending;
                }
                else if (state == System.ComponentModel.ListSortDirection.Descending)
                {
                    styleInfo.Tag = null;
                }
            }
        }

        /// <summary>
        /// When we have a loading error we don't want to block the user, let them do what they need to
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aError"></param>
        private void OnLoadError(object aSender, Exception aError)
        {
            // A load error enables the form at once, even if the other grid is still loading, so
            // the user is never stuck on a disabled dialog.
            lock (mInitialGridReady)
            {
                EnableForm();
            }
        }

        /// <summary>
        /// Before enabling the form, make sure both grids have fetched their initial batch of data.
        /// This prevents a poor user experience where one grid is empty when still busy loading
        /// while the other has finished loading and enables the form.
        /// </summary>
        /// <param name="aSender"></param>
        private void OnGridReady(object aSender)
        {
            lock (mInitialGridReady)
            {
                // The sender must be one of the grids registered in InitializeGrid; the cast
                // throws for any other object.
                mInitialGridReady[(GroupingFilteredPagedList)aSender] = true;

                if (AreAllGridsReady())
                {
                    EnableForm();
                }
            }
        }

        private bool AreAllGridsReady()
        {
            lock (mInitialGridReady)
            {
                // With no enabled grids the dictionary is empty and this yields true, so the form
                // is never disabled.
                return mInitialGridReady.Values.Aggregate(true, (lCurrent, lGridDataLoaded) => lCurrent & lGridDataLoaded);
            }
        }

        private void OnCheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            if (aSender == DeviceGrid)
            {
                AlignChecks(DeviceGrid, GroupGrid);
            }
            else if (aSender == GroupGrid)
            {
                AlignChecks(GroupGrid, DeviceGrid);

                // Group checks change which devices are drawn bold, so the device grid is
                // repainted to update that.
                DeviceGrid.Refresh();
            }

            // OK needs at least one checked device or group; an empty selection keeps it disabled.
            mOkayButton.Enabled = DeviceGrid.CheckedEntities.Any() || GroupGrid.CheckedEntities.Any();
        }

        private static void AlignChecks(GroupingFilteredPagedList aGridToCheck, GroupingFilteredPagedList aTargetGrid)
        {
            // If a non-multi-select grid has any checked items, then
            // we should uncheck all items in the target grid.
            // AreAnyChecked is not used here because the getter is
            // fairly intensive, since it has to iterate Records and
            // check the state of their element types.
            if (!aGridToCheck.AllowMultiSelect && aGridToCheck.CheckedEntities.Any())
            {
                aTargetGrid.UncheckAll();
            }
        }

        /// <summary>
        /// Selects the appropriate Groups on the __groupGrid when the form becomes visible.
        /// </summary>
        /// <param name="aGroupIds">The ids of the groups to be selected.</param>
        private void SelectGroups(IEnumerable<Guid> aGroupIds)
        {
            GroupGrid.CheckEntities(aGroupIds);
        }

        /// <summary>
        /// Selects the appropriate Entities on the __deviceGrid when the form becomes visible.
        /// </summary>
        /// <param name="aEntities">The Entities to be selected.</param>
        private void SelectDevices(IEnumerable<Guid> aEntities)
        {
            DeviceGrid.CheckEntities(aEntities);
        }

        #endregion

        #region Window events

        /// <summary>
        /// Since we are loading all the devices, this can sometimes take some time.  There is no guarantee on
        /// when the grid will be loaded fully on a list view.  We have the list view loaded asynchronously but we
        /// block the form until the load is complete as a pseudo-synchronous load *after* the form has completed
        /// being instantiated but *before* the user sees it
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        private void DeviceSelectionForm_Shown(object aSender, EventArgs aArgs)
        {
            // disables the form if both the grids are not ready
            if (!AreAllGridsReady())
            {
                // The disabled state set here is cleared by OnGridReady or OnLoadError.
                DisableForm();
            }

            //get current devices selected
            IList<Guid> previouslySelectedDevices = MonitorState.GetRawSelectedDevices();

            // get the application Data in order to filter the IDs
            var appData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();

            // The monitor's stored IDs mix devices and groups, so they are split by type before
            // each grid is checked.
            SelectDevices(ApplicationDataUtil.FilterIdsByType(appData, mSelectionHelper.DeviceType, previouslySelectedDevices));
            SelectGroups(ApplicationDataUtil.FilterIdsByType(appData, mSelectionHelper.GroupType, previouslySelectedDevices));
        }

        #endregion Window events

        private void DeviceSelectionForm_FormClosing(object aSender, FormClosingEventArgs aArgs)
        {
            // Custom cancel handling since this is a form-level event
            CancelDialog();
        }

        #endregion

        /// <summary>
        /// Algorithm to enable this form.  Weeds-out successive Filtered Grid's internal asynchronous threads to
        /// accomplish this handshake task.  Simply enables all controls on the form.
        /// </summary>
        private void EnableForm()
        {
            Cursor.Current = Cursors.Arrow;

            mTableLayoutPanel.Enabled = true;
        }

        private void DisableForm()
        {
            // Update the cursor to let the user know we are still loading
            Cursor.Current = Cursors.WaitCursor;

            // Disable m_tableLayoutPanel
            mTableLayoutPanel.Enabled = false;
        }

        private void SetupGroupGrid()
        {
            SetupGrid(GroupGrid);

            GroupGrid.GroupingFilteredList.Grid.TableDescriptor
                .SortedColumns.Changing += OnGroupGridSortedColumnsChanging;

            GroupGrid.SortedColumnsChanged += OnGroupGridSortedColumnsChanged;
        }

        private void SetupDeviceGrid()
        {
            SetupGrid(DeviceGrid);

            DeviceGrid.GroupingFilteredList.Grid.TableDescriptor
                .SortedColumns.Changing += OnDeviceGridSortedColumnsChanging;

            DeviceGrid.SortedColumnsChanged += OnDeviceGridSortedColumnsChanged;

            DeviceGrid.GroupingFilteredList.Grid.Table.QueryCellStyleInfo += DeviceGrid_OnQueryCellStyleInfo;
        }

        private void DeviceGrid_OnQueryCellStyleInfo(object aSender, GridTableCellStyleInfoEventArgs aArgs)
        {
            Record record = aArgs.TableCellIdentity.DisplayElement.GetRecord();

            IEntity deviceEntity = record == null ? null : record.GetData() as IEntity;

            if (deviceEntity == null || GroupGrid.DataSource == null)
            {
                return;
            }

            // A device is bold when it belongs to any checked group; this scans every group in the
            // data source on each cell query.
            aArgs.Style.Font.Bold =
                GroupGrid
                    .DataSource.OfType<IEntityMembership>()
                    .Where(aGroup => GroupGrid.CheckedEntities.Contains(aGroup.ID))
                    .SelectMany(aGroup => aGroup.MemberIds)
                        .Distinct()
                    .Contains(deviceEntity.ID);
        }

        private void bottomPanel_SizeChanged(object sender, EventArgs e)
        {
            const double maxPercentage = .5;
            var maxWidth = (int)(maxPercentage * bottomPanel.Width);

            int[] widths = bottomPanel.GetColumnWidths();
            // Keeps the first column, the card design box, from taking more than half the bottom
            // panel; for an 800 px panel, at most 400 px.
            if (widths.Any() && widths.First() > maxWidth)
            {
                bottomPanel.ColumnStyles[0].Width = maxWidth;
                mCardDesignsGroupBox.Width = maxWidth;
            }
        }
    }
}
