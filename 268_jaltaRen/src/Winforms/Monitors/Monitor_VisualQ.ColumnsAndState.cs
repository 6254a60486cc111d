/*
 * Restores and records the layout of a monitor with a queued-calls grid, an abandoned-calls grid
 * and, while initializing, a callback grid; it also colours rows, fills status labels, transfers
 * or deletes selected calls and builds alarm items. VisualQState is the shared store.
 * LoadMonitorPropertiesFromState reads column states, group panels, column manager heights, scroll
 * bars and splitter positions from it, while ColumnPropertyChanged and CallbackSizeChanged write
 * user changes back into it. Saved column indexes are checked with IsReorderRequired and
 * renumbered by ReorderVisibleIndex before they are applied. A state change event reloads
 * everything through CccObjectModel.Invoke, then recolours every queued row.
 */
namespace jaltaRen.WinForms.Monitors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using global::System.Runtime.CompilerServices;

    using Microsoft.ApplicationBlocks.UIProcess;

    using jaltaRen.Alarms.Client;
    using jaltaRen.Alarms.Common;
    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.Application.Data.Configuration;
    using static jaltaRen.Application.Data.Configuration.ApplicationData;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.Lookup;
    using jaltaRen.WinForms.Monitors.CCSMonitors;
    using jaltaRen.WinForm_Applications.ClientShell;
    using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
    using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;

using Xceed.Grid;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

    using Framework.Common.Collections;
    using Framework.Common.Logging;
    using VisualQ;

    public partial class Monitor_VisualQ : MonitorBase
    {
        #region Private Methods
        /// <summary>
        /// Colours one grid row from the state of its call. The sender must be an Xceed DataRow
        /// whose SourceObject is a DataRowView over a VisualQueueRow, or the casts throw. The args
        /// are not read, so callers may pass null.
        /// </summary>
        private void OnCellValueChanged(object sender, EventArgs args)
        {
            var lRow = (Xceed.Grid.DataRow)sender;
            var lQueue = (ApplicationData.VisualQueueRow)((DataRowView)((Xceed.Grid.DataRow)sender).SourceObject).Row;

            // Invalid calls get the invalid colours and can be neither selected nor made current,
            // so selection-based actions such as transfers cannot reach them.
            if (lQueue.State == VisualQueueStates.Invalid)
            {
                lRow.BackColor = this.VisualQState.InvalidBackColor;
                lRow.ForeColor = this.VisualQState.InvalidForeColor;
                lRow.CanBeSelected = false;
                lRow.CanBeCurrent = false;
            }
            else
            {
                // A valid call with at least one transfer gets the transfer colours. A valid call
                // without transfers keeps whatever colours the row already had, because nothing
                // here resets them.
                if (lQueue.TransferCount > 0)
                {
                    lRow.BackColor = this.VisualQState.TransferedCallBackColor;
                    lRow.ForeColor = this.VisualQState.TransferedCallForeColor;
                }

                // These are restored here because a row that was Invalid earlier may be valid now.
                lRow.CanBeSelected = true;
                lRow.CanBeCurrent = true;
            }
        }

        /// <summary>
        /// Determines if after the user has moved the location of the columns there might be duplicate indexes
        /// </summary>
        /// <param name="name">The name of the grid to check for duplicate column indexes.</param>
        /// <returns>true if re-odering is required</returns>
        private bool IsReorderRequired(string name)
        {
            // A grid with no saved table counts as needing no reorder. Otherwise the entries are
            // sorted by ColumnIndex and the first index seen twice returns true, e.g. indexes 0,
            // 1, 1, 3 return true as soon as the second 1 is reached, and 0, 2, 5 return false.
            // Gaps alone do not trigger a reorder.
            Hashtable gridState = this.VisualQState.GridColumnStates[name];
            if (gridState != null)
            {
                var gridStates = from DictionaryEntry aEntry in gridState
                                 select new
                                            {
                                                ColumnName = (string)aEntry.Key,
                                                ColumnState = (ColumnStateInfo)aEntry.Value
                                            } into aPair
                                 orderby aPair.ColumnState.ColumnIndex
                                 select aPair;

                var columnIndexes = new List<int>();
                foreach (var lPair in gridStates)
                {
                    ColumnStateInfo lColumnState = lPair.ColumnState;

                    if (!columnIndexes.Contains(lColumnState.ColumnIndex))
                    {
                        columnIndexes.Add(lColumnState.ColumnIndex);
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Re-orders the visible index of the column for the state saved in the grid column state
        /// </summary>
        /// <param name="name"> Name of the grid on which the sorting needs to be done.</param>
        /// <remarks> This method done the re-ordering on the basis of the ColumnIndex saved in the State for
        /// each column </remarks>
        private void ReorderVisibleIndex(string name)
        {
            // The renumbering runs only when two columns share an index, so saved gaps such as 0,
            // 2, 5 are left as they are.
            if (IsReorderRequired(name))
            {
                Hashtable lGridState = this.VisualQState.GridColumnStates[name];

                if (lGridState != null)
                {
                    // OrderBy is stable, so columns that share an index keep the order in which
                    // the Hashtable enumerated them, and that order is not defined.
                    IEnumerable<KeyValuePair<string, ColumnStateInfo>> gridStates = from DictionaryEntry aEntry in lGridState
                                                                                    select new KeyValuePair<string, ColumnStateInfo>(
                                                                                        (string)aEntry.Key,
                                                                                        (ColumnStateInfo)aEntry.Value) into aPair
                                                                                    orderby aPair.Value.ColumnIndex
                                                                                    select aPair;

                    // The sorted query is copied into a list first, because the loop writes back
                    // into lGridState and the lazy query is still enumerating that same Hashtable.
                    var lOrderedList = gridStates.ToList();
                    for (var index = 0; index < lOrderedList.Count; index++)
                    {
                        ColumnStateInfo lColumnState = lOrderedList[index].Value;
                        // Assigns consecutive positions in sorted order, e.g. saved indexes 0, 2,
                        // 2, 5 become 0, 1, 2, 3. The entry is then stored again under its field
                        // name.
                        lColumnState.ColumnIndex = index;
                        lGridState[lOrderedList[index].Key] = lColumnState;
                    }
                }
            }
        }

        /// <summary>
        /// Applies everything saved in VisualQState to the form. Styles and status text come first.
        /// Column states follow, and are applied only when some exist. The group panels, column
        /// manager heights and scroll bars each fall back to defaults when the queued grid's key is
        /// missing. Sticky columns are then re-pinned, and the splitters are placed last.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            Text = this.VisualQState.Title;
            this.UpdateStatusMessages();
            this.InitializeGridStyleFor(queuedCallsGridControl);
            this.InitializeGridStyleFor(abandonnedCallsGridControl);

            Dictionary<string, Hashtable> gridColumnStates = this.VisualQState.GridColumnStates;

            // Collects the columns marked sticky, keyed by their visible index, so that they can
            // later be walked in ascending order. SortedList.Add throws if the same key is added
            // twice.
            SortedList sortedDictionary = new SortedList();
            if (!gridColumnStates.IsNullOrEmpty())
            {
                // Every column is hidden first, so only columns that have a saved state with
                // IsVisible set appear again.
                SetAllColumnsInvisibleFor(this.queuedCallsGridControl);
                SetAllColumnsInvisibleFor(this.abandonnedCallsGridControl);

                // Removes duplicate saved indexes for each grid before any VisibleIndex is
                // assigned from them.
                gridColumnStates.ForEach(pair => 
                    {                        
                        bool reorderRequired = this.IsReorderRequired(pair.Key);
                        if (reorderRequired)
                        {
                            this.ReorderVisibleIndex(pair.Key);
                        }
                    });

                // Reads the dictionary again after the reorder pass, so the loop below sees the
                // renumbered indexes.
                gridColumnStates = this.VisualQState.GridColumnStates;
                foreach (var gridColumnStatePair in gridColumnStates)
                {
                    // A key that matches neither the queued grid's name falls back to the
                    // abandoned grid.
                    Xceed.Grid.GridControl lGridControl = this.queuedCallsGridControl.Name.Equals(gridColumnStatePair.Key)
                                                          ? this.queuedCallsGridControl
                                                          : this.abandonnedCallsGridControl;

                    // While initializing, a key that names neither grid is applied to the callback
                    // monitor's grid if it has one. Outside initialization such a key ends the
                    // whole loop, so any entries enumerated after it are not applied either.
                    if (this.mIsInitializing && lGridControl.Name != gridColumnStatePair.Key && this.callbackMonitor.Grid != null)
                    {
                        lGridControl = this.callbackMonitor.Grid;
                    }
                    else if (!this.mIsInitializing && lGridControl.Name != gridColumnStatePair.Key)
                    {
                        break;
                    }

                    // Columns are placed in ascending ColumnIndex order, so each VisibleIndex
                    // assignment happens after those of the columns to its left.
                    IEnumerable<KeyValuePair<string, ColumnStateInfo>> gridStates = from DictionaryEntry aEntry in gridColumnStatePair.Value
                                                                                    select new KeyValuePair<string, ColumnStateInfo>(
                                                                                        (string)aEntry.Key,
                                                                                        (ColumnStateInfo)aEntry.Value) into aPair
                                                                                    orderby aPair.Value.ColumnIndex
                                                                                    select aPair;

                    foreach (var pair in gridStates)
                    {
                        ColumnStateInfo lState = pair.Value;

                        Xceed.Grid.Column lColumn = lGridControl.Columns[pair.Key];
                        // Saved entries for fields that the grid no longer has are skipped.
                        if (lColumn != null)
                        {
                            lColumn.Width = lState.ColumnWidth;
                            lColumn.Visible = lState.IsVisible;
                            lColumn.VisibleIndex = lState.ColumnIndex;
                            lColumn.SortDirection = lState.ColumnSort;

                            if (lState.IsSticky)
                            {
                                // The key is the VisibleIndex the column holds just after its own
                                // assignment.
                                sortedDictionary.Add(lColumn.VisibleIndex, lColumn);
                            }
                        }
                    }
                }
            }
            else
            {
                // When no column states are saved, the grids keep their current layout and
                // PopulateGridStatesFromGrid is called instead.
                this.PopulateGridStatesFromGrid();
            }

            // Only the queued grid's key is checked. If it is missing, the whole dictionary is
            // replaced, which discards any other entries and turns grouping off for both grids.
            if (!this.VisualQState.GridGroupPanelsVisible.ContainsKey(this.queuedCallsGridControl.Name))
            {
                this.VisualQState.GridGroupPanelsVisible = new Dictionary<string, bool>();
                this.VisualQState.GridGroupPanelsVisible[this.queuedCallsGridControl.Name] = false;
                this.VisualQState.GridGroupPanelsVisible[this.abandonnedCallsGridControl.Name] = false;
            }

            if (this.VisualQState.GridGroupPanelsVisible[this.queuedCallsGridControl.Name])
            {
                queuedCallsGridControl.EnableGrouping();
            }
            else
            {
                queuedCallsGridControl.DisableGrouping();
            }

            if (this.VisualQState.GridGroupPanelsVisible[this.abandonnedCallsGridControl.Name])
            {
                abandonnedCallsGridControl.EnableGrouping();
            }
            else
            {
                abandonnedCallsGridControl.DisableGrouping();
            }

            if (!this.VisualQState.GridColumnManagerHeights.ContainsKey(this.queuedCallsGridControl.Name))
            {
                // The replacement dictionary gives both column manager rows a default height of
                // 18.
                this.VisualQState.GridColumnManagerHeights = new Dictionary<string, int>();
                this.VisualQState.GridColumnManagerHeights[this.queuedCallsGridControl.Name] = 18;
                this.VisualQState.GridColumnManagerHeights[this.abandonnedCallsGridControl.Name] = 18;
            }

            columnManagerRow1.Height = this.VisualQState.GridColumnManagerHeights[this.queuedCallsGridControl.Name];
            columnManagerRow2.Height = this.VisualQState.GridColumnManagerHeights[this.abandonnedCallsGridControl.Name];

            if (!this.VisualQState.GridGridScrollBars.ContainsKey(this.queuedCallsGridControl.Name))
            {
                // The replacement dictionary shows both scroll bars on both grids.
                this.VisualQState.GridGridScrollBars = new Dictionary<string, GridScrollBars>();
                this.VisualQState.GridGridScrollBars[this.queuedCallsGridControl.Name] = GridScrollBars.Both;
                this.VisualQState.GridGridScrollBars[this.abandonnedCallsGridControl.Name] = GridScrollBars.Both;
            }

            queuedCallsGridControl.ScrollBars = this.VisualQState.GridGridScrollBars[this.queuedCallsGridControl.Name];
            abandonnedCallsGridControl.ScrollBars = this.VisualQState.GridGridScrollBars[this.abandonnedCallsGridControl.Name];

            if (sortedDictionary.Count > 0)
            {
                // Rebuilds the list of fixed field names in ascending visible index order. Each
                // sticky column is then set back to the index recorded when it was collected,
                // after every other column has been placed.
                this.mFixedColumns = new string[sortedDictionary.Count];
                var lIndex = 0;
                foreach (var key in sortedDictionary.Keys)
                {
                    var lVisibleFixedColumn = (Xceed.Grid.Column)sortedDictionary[key];
                    this.mFixedColumns[lIndex] = lVisibleFixedColumn.FieldName;
                    lVisibleFixedColumn.VisibleIndex = (int)key;
                    lIndex++;
                }
            }

            // A SplitterPosition of -1 means nothing is saved. The splitter then goes to half the
            // container height, provided that half exceeds Panel1MinSize, e.g. a height of 400
            // gives 200 when the minimum is 25. If the half is not larger, the splitter is left
            // where it is.
            if (this.VisualQState.SplitterPosition == -1 && ((this.splitContainer1.Height / 2) > this.splitContainer1.Panel1MinSize))
            {
                this.SetSplitterDistance(this.splitContainer1.Height / 2);
            }
            else if (this.VisualQState.SplitterPosition != -1)
            {
                this.SetSplitterDistance(this.VisualQState.SplitterPosition);
            }

            // A CallbackHeight of -1 leaves the callback splitter where it is.
            if (this.VisualQState.CallbackHeight != -1)
            {
                this.SetCallbackSplitterHeight(this.VisualQState.CallbackHeight);
            }
        }

        private static void SetAllColumnsInvisibleFor(Xceed.Grid.GridControl gridControl)
        {
            // Applies to every column of the grid, including ones that are not visible.
            gridControl.Columns.Cast<Xceed.Grid.Column>().ForEach(aColumn => aColumn.Visible = false);
        }

        private void InitializeGridStyleFor(GridControl grid)
        {
            // The style sheet is applied before SetSelectionColors, so the selection colours are
            // set after the sheet.
            grid.ApplyStyleSheet(this.GetGridStyleFor(grid));
            SetSelectionColors(grid);
        }

        private StyleSheet GetGridStyleFor(GridControl grid)
        {            
            // A saved style is held as a stream. It is rewound before loading because an earlier
            // load leaves its position at the end, and reading from there would fail.
            if (this.VisualQState.GridStyles.ContainsKey(grid.Name))
            {
                this.VisualQState.GridStyles[grid.Name].Position = 0;
                return StyleSheet.Load(this.VisualQState.GridStyles[grid.Name]);
            }

            // The default sheet used when nothing is saved has left-aligned column headers and an
            // 8 point Tahoma font.
            var gridStyle = new StyleSheet();
            gridStyle.ColumnManagerRow.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            gridStyle.Grid.Font = new Font("Tahoma", 8f);

            return gridStyle;
        }

        private void SetCallbackSplitterHeight(int height)
        {
            try
            {
                // The distance is set only when Panel2 has a non-zero size and the height lies
                // strictly between Panel1MinSize and the container width. For example, with a
                // minimum of 25 and a width of 600, a height of 300 is applied while 20 or 600 is
                // ignored.
                if (this.splitContainer2.Panel2.Width != 0
                    && this.splitContainer2.Panel2.Height != 0
                    && height > this.splitContainer2.Panel1MinSize
                    && height < this.splitContainer2.Width)
                {
                    this.splitContainer2.SplitterDistance = height;
                }
            }
            catch (Exception exception)
            {
                // Any failure is logged and not rethrown, so a bad saved height cannot stop the
                // state from loading.
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Callback Splitter height could not be set to value {0} Exception Received {1}", height, exception));
            }
        }

        /// <summary>
        /// Sets splitter distance into the monitor 
        /// </summary>
        /// <param name="distance">distance of the splitter distance in the grid</param>
        private void SetSplitterDistance(int distance)
        {
            // Skipped when the container has zero width or height. Any exception from
            // SplitterDistance is logged and swallowed.
            try
            {
                if (this.splitContainer1.Width != 0 && this.splitContainer1.Height != 0)
                {
			         this.splitContainer1.SplitterDistance = distance;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Framework.Common.Logging.Level.Error, string.Format("Callback Splitter distance could not be set to value {0} Exception Received {1}", distance, exception));
            }
        }

        /// <summary>
        /// Records a user change to one column in VisualQState. Changes that happen while
        /// initializing are ignored, so applying the saved state does not write itself back.
        /// </summary>
        private void ColumnPropertyChanged(object sender)
        {
            if (!this.mIsInitializing)
            {
                var lColumn = (Xceed.Grid.Column)sender;

                // The outer dictionary and the per-grid table are created on first use, keyed by
                // the grid's Name and then by the column's FieldName.
                if (this.VisualQState.GridColumnStates == null)
                {
                    this.VisualQState.GridColumnStates = new Dictionary<string, Hashtable>();
                }

                if (!this.VisualQState.GridColumnStates.ContainsKey(lColumn.GridControl.Name))
                {
                    this.VisualQState.GridColumnStates[lColumn.GridControl.Name] = new Hashtable();
                }

                Hashtable lTable = this.VisualQState.GridColumnStates[lColumn.GridControl.Name];
                // A column counts as sticky when its field name is in mFixedColumns. Null slots in
                // that array are skipped.
                var lIsSticky = this.mFixedColumns.Any(fixedColumn => fixedColumn != null && fixedColumn.Equals(lColumn.FieldName));
                if (lTable.ContainsKey(lColumn.FieldName))
                {
                    var lState = (ColumnStateInfo)lTable[lColumn.FieldName];
                    lState.ColumnWidth = lColumn.Width;
                    lState.IsVisible = lColumn.Visible;
                    lState.IsSticky = lIsSticky;
                    lState.ColumnSort = lColumn.SortDirection;

                    if (lColumn.GridControl.FirstVisibleColumn != null)
                    {
                        var lFirstVisibleColumn = lColumn.GridControl.FirstVisibleColumn.VisibleIndex;
                        // Converts the on-screen position back into the stored index relative to
                        // the first visible column F and the number of fixed columns N. With F = 2
                        // and N = 2, visible index 3 lies in the fixed band and is stored as 1,
                        // index 1 lies before F and is stored as 3, and index 5 lies past the band
                        // and is stored unchanged as 5.
                        if (lColumn.VisibleIndex >= lFirstVisibleColumn && lColumn.VisibleIndex < lFirstVisibleColumn + this.mFixedColumns.Length)
                        {
                            lState.ColumnIndex = lColumn.VisibleIndex - lFirstVisibleColumn;
                        }
                        else if (lColumn.VisibleIndex < lFirstVisibleColumn)
                        {
                            lState.ColumnIndex = lColumn.VisibleIndex + this.mFixedColumns.Length;
                        }
                        else if (lColumn.VisibleIndex >= lFirstVisibleColumn + this.mFixedColumns.Length)
                        {
                            lState.ColumnIndex = lColumn.VisibleIndex;
                        }
                    }
                    else
                    {
                        // With no visible column, there is no offset to remove and the raw index
                        // is kept.
                        lState.ColumnIndex = lColumn.VisibleIndex;
                    }

                    lTable[lColumn.FieldName] = lState;
                }
                else
                {
                    // The first state recorded for a column stores its raw VisibleIndex, without
                    // the adjustment that later updates apply.
                    var lState = new ColumnStateInfo(lColumn.Width, lColumn.Visible, lColumn.VisibleIndex, lIsSticky, lColumn.SortDirection);
                    lTable[lColumn.FieldName] = lState;
                }
                // Marks the state as changed after either an update or an insert.
                this.VisualQState.MakeStateDirty();
            }
        }
        
        private void UpdateStatusMessages()
        {
            statusLabel.Text = MonitorResources.Ready;
            // Lists the Reporting value of each displayed device, joined with commas, skipping
            // devices whose queue type is Abandoned. Each device is looked up in tblConfig_Queue
            // once for the filter and once more for the value.
            dialableLabel.Text = MonitorResources.Reporting + " " + String.Join(",", this.VisualQState.GetDisplayedDevices().Where(queueId => this.VisualQState.DeviceData.tblConfig_Queue.FindByPkey(queueId).QueueType != (int)QueueType.Abandoned ).Select(queueId => this.VisualQState.DeviceData.tblConfig_Queue.FindByPkey(queueId).Reporting));
        }

        private void UpdateCountLabel(ListChangedType listChangedType)
        {
            // Only additions, deletions and resets can change the row count. Other change types
            // leave the label alone.
            if (listChangedType == ListChangedType.ItemAdded
                || listChangedType == ListChangedType.ItemDeleted
                || listChangedType == ListChangedType.Reset)
            {
                // Assumes the queued grid is bound to a DataView and counts the rows visible
                // through it.
                var lString = string.Format(MonitorResources.ContactsInQueue, ((DataView)queuedCallsGridControl.DataSource).Count);

                // The text is assigned only when it differs from what the label already shows.
                if (!Equals(countLabel.Text, lString))
                {
                    countLabel.Text = lString; 
                }
            }
        }

        private void OnVisualQueueStateChanged(object sender, StateChangedEventArgs e)
        {
            // The reload runs through CccObjectModel.Invoke. Loading is bracketed by
            // UnhookPropertyChanged and HookPropertyChanged, and afterwards every queued row is
            // recoloured with null args.
            CccObjectModel.Invoke(new MethodInvoker(
                () =>
                    {
                        this.UnhookPropertyChanged();
                        this.LoadMonitorPropertiesFromState();
                        this.HookPropertyChanged();
                        queuedCallsGridControl.DataRows.Cast<Xceed.Grid.DataRow>().ForEach(row => this.OnCellValueChanged(row, null));
                    }));
        }

        private void TransferToQueueClicked(object sender, EventArgs e)
        {
            var lTag = sender as ToolStripMenuItem;
            // Only menu items whose Tag holds a Guid start a transfer, and that Guid is used as
            // the destination queue.
            if (lTag != null && lTag.Tag is Guid)
            {
                this.TransferSelectedConversations((Guid)lTag.Tag, TransferDestinationType.Queue);
            }
        }

        private void ExternalTransfer(object sender, CallItemEventArgs args)
        {
            // Null args show the too-many-calls warning. An empty destination does nothing.
            if (args != null)
            {
                if (args.TransferDestination != String.Empty)
                {
                    // Requeues this one call as a UserStrategy transfer. The node type comes from
                    // the node row of the call's source queue in the application configuration.
                    this.VisualQController.RequeueCall(new CallTransfer
                        {
                            ConversationId = args.CallId,
                            FromQueue = args.FromQueue,
                            NodeType =
                                (NodeTypes)jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(args.FromQueue).tblEnterpriseConfig_NodeRow.FKNodeType,
                            Destination = args.TransferDestination,
                            DestinationType = TransferDestinationType.UserStrategy
                        });
                }
            }
            else
            {
                MessageBox.Show(MonitorResources.TooManyCallsToExtension, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void TransferSelectedConversations(object destination, TransferDestinationType transferType)
        {
            // The controller is called only when the selected rows produce at least one transfer.
            List<CallTransfer> lCallTransfers = this.CreateCallTransfersFromSelectedRows(destination, transferType);
            if (lCallTransfers.Any())
            {
                this.VisualQController.RequeueCall(lCallTransfers);
            }
        }

        private object GetPropertyValue(object data, string property)
        {
            ApplicationData.VisualQueueRow lCallDataRow = data as ApplicationData.VisualQueueRow;
            // Returns null for anything that is not a VisualQueueRow, or for a row that
            // IsAccessible rejects.
            if (lCallDataRow != null && lCallDataRow.IsAccessible())
            {
                ApplicationData.VisualQueueDataTable lVisualQueueTable = this.VisualQState.DeviceData.VisualQueue;
                Func<object> lDefaultRow =
                    () => lCallDataRow[property];

                // The map is rebuilt on every call. The listed data columns read the row directly,
                // just as unmapped names do. The time entries run a stored timestamp and the row's
                // media server id through OffsetByMediaServer.
                Dictionary<string, Func<object>> lSpecialCaseRows = new Dictionary<string, Func<object>>
                {
                    { lVisualQueueTable.NameColumn.ColumnName, lDefaultRow},
                    { lVisualQueueTable.DialableColumn.ColumnName, lDefaultRow },
                    { lVisualQueueTable.DNISNameColumn.ColumnName, lDefaultRow },
                    { lVisualQueueTable.DNISNumberColumn.ColumnName, lDefaultRow},
                    { lVisualQueueTable.CollectedDigitsColumn.ColumnName, lDefaultRow},
                    { lVisualQueueTable.CollectedInfoColumn.ColumnName, lDefaultRow },
                    { "TotalAbandonTime", () => StateTimeExtension.OffsetByMediaServer((Guid)lCallDataRow[lVisualQueueTable.QueueMediaServerIdColumn], (DateTime)lCallDataRow[lVisualQueueTable.TimeAbandonedColumn]) },
                    { "TotalTime", () => StateTimeExtension.OffsetByMediaServer((Guid)lCallDataRow[lVisualQueueTable.QueueMediaServerIdColumn], (DateTime)lCallDataRow[lVisualQueueTable.OriginalTimeOfferedColumn])},
                    { "TotalQueuedTime", () => StateTimeExtension.OffsetByMediaServer((Guid)lCallDataRow[lVisualQueueTable.QueueMediaServerIdColumn], (DateTime)lCallDataRow[lVisualQueueTable.TimeOfferedColumn])},
                    { "ServiceLevelCountDown", () => ((TimeSpan)lCallDataRow[VisualQState.DeviceData.VisualQueue.TargetTimeForServiceLevelColumn.ColumnName] - StateTimeExtension.OffsetByMediaServer((Guid)lCallDataRow[lVisualQueueTable.QueueMediaServerIdColumn], (DateTime)lCallDataRow["TimeOffered"]))}
                };

                // ServiceLevelCountDown subtracts the OffsetByMediaServer result for TimeOffered
                // from the target time, e.g. a target of 20 s and a result of 5 s give 15 s. The
                // value turns negative once the result passes the target.
                return lSpecialCaseRows.ContainsKey(property) ? lSpecialCaseRows[property]() : lCallDataRow[property];
            }

            return null;
        }

        private AlarmItem CreateDefaultMonitorAlarmItem(object deviceId, Alarm alarm,
        PerformanceVariable performanceVariable)
        {
            // Points the first condition at the device's QueueNow row, so the alarm needs at least
            // one condition.
            alarm.Conditions[0].ConditionTarget = this.VisualQState.DeviceData.QueueNow.FindByPkey((Guid)deviceId);

            foreach (IConditionItem conditionItem in alarm.Conditions.SelectMany(condition => condition.ConditionItems))
            {
                if (conditionItem is ListConditionItem)
                {
                    ListConditionItem listConditionItem = conditionItem as ListConditionItem;
                    // For String variables the list is reduced to one empty string.
                    if (performanceVariable.VariableType == typeof(String))
                    {
                        // Clear out the dafault value as it will not be valid
                        listConditionItem.ValueList.Clear();
                        listConditionItem.ValueList.Add(string.Empty);
                    }
                }
                else
                {
                    // Any item that is not a ListConditionItem must be a BoundedConditionItem, or
                    // this cast throws.
                    BoundedConditionItem boundedConditionItem = (BoundedConditionItem)conditionItem;

                    // A bounded range is reset to the widest range for the variable's type only
                    // when its current LowerValue has a different type. Int32 gives 0 to
                    // Int32.MaxValue, and TimeSpan gives Zero to MaxValue.
                    if (performanceVariable.VariableType == typeof(Int32) && performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                    {
                        boundedConditionItem.LowerValue = 0;
                        boundedConditionItem.UpperValue = Int32.MaxValue;
                    }
                    else if (performanceVariable.VariableType == typeof(TimeSpan) && performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                    {
                        boundedConditionItem.LowerValue = TimeSpan.Zero;
                        boundedConditionItem.UpperValue = TimeSpan.MaxValue;
                    }
                    else if ((performanceVariable.VariableType == typeof(Single) || performanceVariable.VariableType == typeof(Double)) && performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                    {
                        // Single and Double variables both get Single bounds, from 0f to
                        // Single.MaxValue.
                        boundedConditionItem.LowerValue = 0f;
                        boundedConditionItem.UpperValue = Single.MaxValue;
                    }
                }
            }

            foreach (IAction action in alarm.Actions)
            {
                if (action is XceedCellColourAction)
                {
                    XceedCellColourAction cellColourAction = action as XceedCellColourAction;
                    cellColourAction.DeviceID = deviceId;
                    // Attaches the first queued row whose cPkey cell equals the device id. If no
                    // row matches, Row is left unset.
                    foreach (Xceed.Grid.DataRow dataRow in this.queuedCallsGridControl.DataRows.Cast<Xceed.Grid.DataRow>().Where(dataRow => dataRow.Cells[cPkey].Value.Equals(deviceId)))
                    {
                        cellColourAction.Row = dataRow;
                        break;
                    }
                }
                else if (action is NotificationAction)
                {
                    NotificationAction notificationAction = action as NotificationAction;
                    notificationAction.DeviceID = (Guid)deviceId;
                }
                else if (action is BringToFrontAction)
                {
                    BringToFrontAction bringToFrontAction = action as BringToFrontAction;
                    bringToFrontAction.DeviceID = deviceId;
                }
            }

            // The static CurrentMonitor is set before any item is created, so it always points at
            // the last monitor that built an alarm item.
            VisualQAlarmItem.CurrentMonitor = this;
            // The item class follows the variable type: bool gives AdherenceGridAlarmItem, String
            // gives VisualQAlarmItem and every other type gives MonitorAlarmItem.
            if (performanceVariable.VariableType == typeof(bool))
            {
                return new AdherenceGridAlarmItem((Guid)deviceId, alarm);
            }
            else if (performanceVariable.VariableType == typeof(String))
            {
                return new VisualQAlarmItem((Guid)deviceId, alarm);
            }
            else
            {
                return new MonitorAlarmItem((Guid)deviceId, alarm);
            }
        }

        private void CallbackSizeChanged(object sender, EventArgs e)
        {
            // The height is stored only when both the controller and the state exist and no
            // profile is loading. This keeps splitter moves made while a profile loads out of the
            // saved height.
            if (this.VisualQController != null && this.VisualQState != null && !CccObjectModel.IsLoadingProfile)
            {
                this.VisualQState.CallbackHeight = splitContainer2.SplitterDistance;
            }
        }

        #endregion Private Methods

        private void DeleteSelectedQueuedItems()
        {

            // Deletion needs a selection that IsSelectingOnlyVoice accepts and a confirmation from
            // ConfirmDeleteConversations. If the first check fails, the confirmation is not shown.
            if (IsSelectingOnlyVoice() && ConfirmDeleteConversations())
            {
                // Each selected row becomes a conversation key through ConversationKey.Create. The
                // keys are built lazily and passed to the controller in a single call.
                var lConversations = queuedCallsGridControl.SelectedRows.Cast
                    <CellRow>().Select(VisualQState.ConversationKey.Create);
                this.VisualQController.DeleteQueuedCalls(lConversations);
            }
        }
    }
}
