/*
 * Handles the queue-now monitor's UI events and binds its grids. Column edits are written into
 * per-column state, after which the monitor state is marked dirty, and shared formatting
 * properties retune the time and time-span viewers. Three mouse handlers share
 * mMovingNonFixedColumn: it is set on mouse down over a header cell, read on move, and cleared on
 * mouse up, so that sticky columns block reordering. Each queue's detail grid is bound to an
 * observable member collection stored by queue id, and unbinding removes that entry, the queue's
 * disposables entry and the grouping handlers. The main grid is bound to a view of the QueueNow
 * table built from the displayed device keys.
 */
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForms.CustomControls;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueNow : MonitorBase
    {
        #region Event Handlers

        /// <summary>
        /// Records the changed column's width, sort direction and visible index in
        /// AgentColumnStates, keyed by field name. Whether the entry exists or is created here, the
        /// column is always saved as visible and not sticky.
        /// </summary>
        private void OnAgentColumnPropertyChanged(object sender, EventArgs args)
        {
            var column = (Column) sender;
            var columnStates = QueueNowMonitorState.AgentColumnStates;

            if (columnStates.ContainsKey(column.FieldName))
            {
                var columnData = (ColumnStateInfo) columnStates[column.FieldName];
                columnData.ColumnWidth = column.Width;
                columnData.IsVisible = true;
                columnData.IsSticky = false;
                columnData.ColumnSort = column.SortDirection;
                columnData.ColumnIndex = column.VisibleIndex;
                columnStates[column.FieldName] = columnData;
            }
            else
            {
                var columnInfo = new ColumnStateInfo(column.Width, true, column.VisibleIndex, false, column.SortDirection);
                columnStates[column.FieldName] = columnInfo;
            }

            // Runs on both branches, so any column property change flags the monitor state as
            // changed.
            QueueNowMonitorState.MakeStateDirty();
        }

        private void OnSizeGridToFrameItemClick(object sender, EventArgs args)
        {
            // Resizing every column to fit the grid changes their widths, so the state is flagged
            // as changed as well.
            GridColResizer.FitColsToGrid(gridQueueNow);
            QueueNowMonitorState.MakeStateDirty();
        }

        private void OnAgentGroupProgressValueChanged(object sender, ProgressBarValueChangedEventArgs args)
        {
            // Setting Handled and replacing Text makes the bar show custom text, for example
            // "Loading members 40%" when the value is 40.
            args.Handled = true;
            args.Text = $@"Loading members {AgentGroupProgress.Value}%";
        }

        /// <summary>
        /// Only these three shared property names are acted on; any other name is ignored.
        /// </summary>
        private void OnDockingStateGlobalSharedPropertyChanged(SharedPropertyChangedEventArgs args)
        {
            var name = args.Name;

            if (name == "PFHourFormat")
            {
                SetHourFormat(args.Value);
            }
            else if (name == "PFTimeFormat")
            {
                SetTimeFormat(args.Value);
            }
            else if (name == "PFDayFormat")
            {
                SetDayFormat(args.Value);
            }
        }

        /// <summary>
        /// Maps the hour setting to a .NET format string: "t" is the culture's short time, "h:mm
        /// tt" gives 2:05 PM and "HH:mm" gives 14:05. A null value changes nothing and skips the
        /// repaint; a value outside the three cases keeps the old format but still repaints.
        /// </summary>
        private void SetHourFormat(object hourFormat)
        {
            if (hourFormat != null)
            {
                switch ((ePFHourFormat) hourFormat)
                {
                    case ePFHourFormat.eSysDefault:
                        mTimeViewer.TimeFormat = "t";
                        break;
                    case ePFHourFormat.e12Hours:
                        mTimeViewer.TimeFormat = "h:mm tt";
                        break;
                    case ePFHourFormat.e24Hours:
                        mTimeViewer.TimeFormat = "HH:mm";
                        break;
                }

                // Invalidate(true) repaints this control and its children so that visible cells
                // redraw in the new format.
                Invalidate(true);
            }
        }

        /// <summary>
        /// Switches leading zeros on the time-span viewer. As with the hour format, null skips both
        /// the change and the repaint.
        /// </summary>
        private void SetTimeFormat(object timeFormat)
        {
            if (timeFormat != null)
            {
                switch ((ePFTimeFormat) timeFormat)
                {
                    case ePFTimeFormat.eLeadingZero:
                        mTimeSpanViewer.ShowLeadingZeros = true;
                        break;
                    case ePFTimeFormat.eNoLeadingZero:
                        mTimeSpanViewer.ShowLeadingZeros = false;
                        break;
                }

                Invalidate(true);
            }
        }

        /// <summary>
        /// Shows or hides the day part of time spans. A null value leaves the viewer and the
        /// display untouched.
        /// </summary>
        private void SetDayFormat(object dayFormat)
        {
            if (dayFormat != null)
            {
                switch ((ePFDayFormat)dayFormat)
                {
                    case ePFDayFormat.eHideDay:
                        mTimeSpanViewer.ShowDays = false;
                        break;
                    case ePFDayFormat.eShowDay:
                        mTimeSpanViewer.ShowDays = true;
                        break;
                }

                Invalidate(true);
            }
        }

        /// <summary>
        /// Pressing a header cell looks up its sticky flag in ColumnStates, not AgentColumnStates.
        /// A sticky column cannot be reordered, and only a non-sticky column starts the drag
        /// tracking that OnCellMouseMove relies on.
        /// </summary>
        private void OnCellMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender is ColumnManagerCell cell)
            {
                var isSticky = ((ColumnStateInfo) QueueNowMonitorState.ColumnStates[cell.FieldName]).IsSticky;
                queueNowColManager.AllowColumnReorder = !isSticky;
                mMovingNonFixedColumn = !isSticky;
            }
        }

        private void OnCellMouseMove(object sender, System.Windows.Forms.MouseEventArgs args)
        {
            // Cursor.Position is in screen coordinates, so it is mapped into the grid's client
            // space before hit-testing.
            if (mMovingNonFixedColumn)
            {
                // The cursor is mapped into the grid's coordinates, and the grid looks up the
                // element at that point.
                var position = gridQueueNow.PointToClient(Cursor.Position);
                var visualElement = gridQueueNow.GetVisualGridElementAtPoint(position);
                // Defaults to allowing reorder: empty space, non-header elements and header cells
                // with no state entry all leave it allowed. Only a sticky header cell under the
                // cursor blocks the drop.
                bool returnVal = true;
                if (visualElement is ColumnManagerCell cell)
                {
                    var columnState = QueueNowMonitorState.ColumnStates[cell.FieldName];
                    if (columnState != null)
                    {
                        if (((ColumnStateInfo) columnState).IsSticky)
                        {
                            returnVal = false;
                        }
                    }
                }

                queueNowColManager.AllowColumnReorder = returnVal;
            }
        }

        private void OnCellMouseUp(object sender, System.Windows.Forms.MouseEventArgs args)
        {
            // Ends drag tracking, so later mouse moves leave AllowColumnReorder alone until the
            // next mouse down.
            mMovingNonFixedColumn = false;
        }

        #endregion

        #region BindGrids

        /// <summary>
        /// Undoes BindMemberGrid. The data manager is always detached, the grouping handlers
        /// removed and the grid dropped from mBoundAgentGrids. The per-queue entries are removed
        /// only when the parent row exists and its key cell has a value.
        /// </summary>
        private void UnbindGrid(DetailGrid detailGrid)
        {
            XceedUtil.UnbindDataManager(detailGrid);

            if (detailGrid.ParentDataRow != null && detailGrid.ParentDataRow.Cells[cPkey].Value != null)
            {
                // The key cell is expected to hold a Guid; that queue id keys both per-queue
                // dictionaries.
                var key = (Guid) detailGrid.ParentDataRow.Cells[cPkey].Value;

                if (mQueueIdMemberTableObservableDictionary.ContainsKey(key))
                {
                    mQueueIdMemberTableObservableDictionary.Remove(key);
                }

                RemoveEventObservableForQueue(key);
            }

            detailGrid.GroupingUpdated -= OnGroupingUpdate;
            detailGrid.GroupAdded -= OnDetailGridGroupAdded;
            mBoundAgentGrids.Remove(detailGrid);
        }

        /// <summary>
        /// The group-by header and handlers are set up first. The member collection is then built,
        /// wrapped in a binding collection inside a BindingSource, and assigned as the data source.
        /// </summary>
        private void BindMemberGrid(DetailGrid detailGrid, Guid queueId)
        {
            ConfigureDetailGridGroupBy(detailGrid);
            var detailGridCollection = BindDetailGrid(detailGrid, queueId);

            var bindingSource = new BindingSource();
            var bindingCollection = new BindingDataTableObservableCollection<QueueNowMember>(detailGridCollection);
            bindingSource.DataSource = bindingCollection;

            detailGrid.DataSource = bindingSource;
        }

        [SuppressMessage("ReSharper", "AccessToForEachVariableInClosure")]
        private void ConfigureDetailGridGroupBy(DetailGrid detailGrid)
        {
            // Adds the group-by header row only once, so binding the same grid again does not
            // stack extra rows.
            if (!DetailGridHasGroupByHeader(detailGrid))
            {
                var groupByRow = new GroupByRow
                                 {
                                     NoGroupText = WinForm_Applications.ClientShell.Properties.Resources.NoGroupText
                                 };
                detailGrid.HeaderRows.Add(groupByRow);
            }

            // First cannot fail here because a GroupByRow was ensured above. Its visibility
            // follows the saved GroupPanelVisible setting.
            detailGrid.HeaderRows.Cast<Row>().First(header => header.GetType() == typeof(GroupByRow)).Visible = QueueNowMonitorState.GroupPanelVisible;
            // UnbindGrid removes these same handlers. A grid bound twice without an unbind between
            // would run each handler twice per event.
            detailGrid.GroupingUpdated += OnGroupingUpdate;
            detailGrid.GroupAdded += OnDetailGridGroupAdded;
        }

        /// <summary>
        /// A fresh collection is created on every call and returned. The dictionary keeps whichever
        /// collection was stored first for the queue id, and the grid is always added to
        /// mBoundAgentGrids.
        /// </summary>
        private DataTableObservableCollection<QueueNowMember> BindDetailGrid(DetailGrid detailGrid, Guid queueId)
        {
            var shiftObservable = CreateQueuedAgentShiftObservable(queueId);

            if (!mQueueIdMemberTableObservableDictionary.ContainsKey(queueId))
            {
                mQueueIdMemberTableObservableDictionary.Add(queueId, shiftObservable);
            }

            mBoundAgentGrids.Add(detailGrid);

            return shiftObservable;
        }

        /// <summary>
        /// Replaces raw group keys with readable titles: agent group and agent names come from
        /// lookups, a media server comes from the node row's "Name" column, and an agent state uses
        /// a resource string. Any other grouped field keeps its default title.
        /// </summary>
        private void OnDetailGridGroupAdded(object sender, GroupAddedEventArgs e)
        {
            var detailGrid = sender as DetailGrid;
            if (detailGrid != null)
            {
                var groupByFieldName = e.Group.GroupBy;

                if (groupByFieldName == colPKGroup.FieldName)
                {
                    e.Group.Title = AgentGroupLookup(e.DataRow.Cells[groupByFieldName], QueueNowMonitorState.DeviceData);
                }
                else if (groupByFieldName == colPKey2.FieldName)
                {
                    e.Group.Title = NameLookup(e.DataRow.Cells[groupByFieldName], QueueNowMonitorState.DeviceData);
                }
                else if (groupByFieldName == colMediaServer1.FieldName)
                {
                    e.Group.Title = (string) ((System.Data.DataRow) QueueNowMonitorState.DeviceData.tblEnterpriseConfig_Node.FindByPkey((Guid) e.DataRow.Cells[groupByFieldName].Value))["Name"];
                }
                else if (groupByFieldName == colAgentState.FieldName)
                {
                    // The cell holds a boxed sbyte, so it is unboxed before the cast to the enum.
                    // The enum member's name is the resource key, with "Unknown" used when no
                    // resource matches.
                    e.Group.Title = WinForm_Applications.ClientShell.Properties.Resources.ResourceManager.GetString(((eAGENT_STATES)(sbyte) e.DataRow.Cells[groupByFieldName].Value).ToString()) ?? "Unknown";
                }
            }
        }

        private static bool DetailGridHasGroupByHeader(DetailGrid grid)
        {
            return grid.HeaderRows.Cast<Row>().Any(header => header.GetType() == typeof(GroupByRow));
        }

        private void RemoveEventObservableForQueue(Guid queueId)
        {
            if (mQueueIdAgentDetailChildPropertyChangeDisposables.ContainsKey(queueId))
            {
                mQueueIdAgentDetailChildPropertyChangeDisposables.Remove(queueId);
            }
        }

        /// <summary>
        /// Queues of type 1 are built from the extension ids on their membership rows, skipping
        /// rows whose FKExtension is null. Every other queue is built from the agents in its agent
        /// groups whose node has the same FKNodeType as the queue's node. For example, if the
        /// queue's node type is X and a group holds agents on nodes of type X and Y, only the X
        /// agent is kept.
        /// </summary>
        private DataTableObservableCollection<QueueNowMember> CreateQueuedAgentShiftObservable(Guid queueId)
        {
            var queue = QueueNowMonitorState.DeviceData.tblConfig_Queue.FindByPkey(queueId);

            if (queue.QueueType != 1)
            {
                var mediaServerFromQueueGroup = queue.tblEnterpriseConfig_NodeRow.FKNodeType;

                // Keys of every agent group linked to the queue; like agents, this sequence is
                // lazy and runs when the overload enumerates it.
                var agentGroups = queue.GettblConfig_QueueAgentGroupMembersRows().Select(queueAgentGroup => queueAgentGroup.tblConfig_AgentGroupRow).Select(queueAgentGroup => queueAgentGroup.Pkey);
                var agents = queue.GettblConfig_QueueAgentGroupMembersRows().Select(queueAgentGroup => queueAgentGroup.tblConfig_AgentGroupRow).SelectMany(agentGroupRow => agentGroupRow.GettblConfig_AgentGroupMembersRows().Where(agentGroupmember => agentGroupmember.tblConfig_AgentRow.tblEnterpriseConfig_NodeRow.FKNodeType == mediaServerFromQueueGroup).Select(agentGroupMemberRow => agentGroupMemberRow.FKAgent));
                return CreateQueuedAgentShiftObservable(agents, agentGroups, queueId);
            }
            
                var extensions = queue.GettblConfig_QueueAgentGroupMembersRows().Where(qag => !qag.IsFKExtensionNull()).Select(queueAgentGroup => queueAgentGroup.FKExtension);

                return CreateExtensionNowObservable(extensions);
           
        }

        /// <summary>
        /// Hides the first group-by header row if there is one; a grid without one is left
        /// unchanged.
        /// </summary>
        private static void HideGroupByRowsFromGrid(DetailGrid grid)
        {
            var groupRow = grid.HeaderRows.Cast<Row>().FirstOrDefault(header => header.GetType() == typeof(GroupByRow));

            if (groupRow != null)
            {
                groupRow.Visible = false;
            }
        }
        #endregion

        #region BindQueueGrid

        /// <summary>
        /// Builds a view of the QueueNow table by pairing its Pkey column with the displayed device
        /// keys, and uses it as the grid's data source.
        /// </summary>
        private void BindQueueGrid(GridControl grid)
        {
            var queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
            var view = ApplicationDataUtil.CreateView(queueNowTable, new[] { new Pair<DataColumn, IEnumerable<Guid>>(queueNowTable.PkeyColumn, QueueNowMonitorState.GetDisplayedDevices()) });

            grid.DataSource = view;

            // Hides the columns named in mHiddenColumns on gridQueueNow, skipping any name that
            // matches no column.
            mHiddenColumns.Select(column => gridQueueNow.Columns[column]).Where(column => column != null).ForEach(column => column.Visible = false);
        }
        #endregion
    }
}
