/*
 * Binds queue-member detail data and restores a queue monitor's grid, menu and alarm state. Agent
 * shift rows are exposed as filtered observable collections of QueueNowMember, with each data
 * column mapped by reflection to a property of the same role. Row-change handlers for extension
 * state and agent shift tables find the matching agent row under each queue row and refresh its
 * state cells. The context menu handler chooses a queue device menu or a monitor menu based on the
 * cell under the cursor. LoadMonitorPropertiesFromState reapplies the persisted title, style,
 * layout, fixed columns and row filter, and CollapseAllGrids tears down the bound detail grids and
 * their observables.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Csla.Core;

using Xceed.Grid;

using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.Lookup;

using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using ShowContextMenuEventReturnData = jaltaRen.ApplicationBlockExtensions.UIProcess.ShowContextMenuEventReturnData;
using ContextFunctionalityProvider = jaltaRen.ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider;
using MenuTypeOrder = jaltaRen.ApplicationBlockExtensions.UIProcess.MenuTypeOrder;
using jaltaRen.CCS.Data;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueNow : MonitorBase
    {
        /// <summary>
        /// Builds a live, filtered view of agent shift rows for one queue. When agentIds is null or
        /// empty, the filter matches the key column against a single-item list holding Guid.Empty
        /// instead of the agent list. Otherwise it joins three conditions with "and": the key is
        /// one of agentIds, the group key is one of agentGroupIds, and the queue column equals
        /// queueId. No sort expression is passed on to the view.
        /// </summary>
        private DataTableObservableCollection<QueueNowMember> CreateQueuedAgentShiftObservable(IEnumerable<Guid> agentIds, IEnumerable<Guid> agentGroupIds, Guid queueId)
        {
            QueueAgentShiftDataTable dataTable = QueueNowMonitorState.DeviceData.QueueAgentShift;

            string filterExpression = CollectionUtil.IsNullOrEmpty(agentIds)
                ? DataSetUtil.ExpressionMatching(dataTable.PkeyColumn, new List<Guid> { Guid.Empty }, true)
                : string.Format("{0} and {1} and {2}", DataSetUtil.ExpressionMatching(dataTable.PkeyColumn, agentIds, true),
                DataSetUtil.ExpressionMatching(dataTable.PKGroupColumn, agentGroupIds, true), DataSetUtil.ExpressionBySingleColumn(dataTable.PKQueueColumn.ColumnName, queueId));
            return CreateDataTableObservable<QueueNowMember>(dataTable, filterExpression, CreateAgentShiftPropertyMap(dataTable));
        }

    	/// <summary>
    	/// Pairs each agent shift column with the QueueNowMember property of the named string;
    	/// CreatePropertyMap resolves the names, so a misspelt name fails when the map is built
    	/// rather than when rows are read.
    	/// </summary>
    	private static IDictionary<DataColumn, PropertyInfo> CreateAgentShiftPropertyMap(QueueAgentShiftDataTable agentShiftDataTable)
        {
            return CreatePropertyMap<QueueNowMember>(new List<Pair<DataColumn, string>>
                {
                    new Pair<DataColumn, string>(agentShiftDataTable.PkeyColumn, cPkey),
                    new Pair<DataColumn, string>(agentShiftDataTable.ReportingColumn, "Reporting"),
                    new Pair<DataColumn, string>(agentShiftDataTable.AgentStateColumn, "AgentState"),
                    new Pair<DataColumn, string>(agentShiftDataTable.MediaServerColumn, "MediaServer"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ExtensionColumn, "Extension"),
                    new Pair<DataColumn, string>(agentShiftDataTable.IsSecondaryColumn, "IsSecondary"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ACDCountColumn, "ACDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ACDDurationColumn, "ACDDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.DNDCountColumn, "DNDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.DNDDurationColumn, "DNDDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldACDCountColumn, "HoldACDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldACDDurationColumn, "HoldACDDuration"),                        
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldNonACDCountColumn, "HoldNonACDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldNonACDDurationColumn, "HoldNonACDDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldOutCountColumn, "HoldOutCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.HoldOutDurationColumn, "HoldOutDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.LogOnTimeColumn, "LogOnTime"),
                    new Pair<DataColumn, string>(agentShiftDataTable.LogOffTimeColumn, "LogOffTime"),
                    new Pair<DataColumn, string>(agentShiftDataTable.MKBCountColumn, "MKBCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.MakeBusyDurationColumn, "MakeBusyDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.NonACDCountColumn, "NonACDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.NonACDDurationColumn, "NonACDDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.OutCountColumn, "OutCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.OutDurationColumn, "OutDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ShiftDurationColumn, "ShiftDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ShortACDCountColumn, "ShortACDCount"),
                    new Pair<DataColumn, string>(agentShiftDataTable.WorkTimerDurationColumn, "WorkTimerDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.AvgHandledColumn, "AvgHandled"),
                    new Pair<DataColumn, string>(agentShiftDataTable.CallsPerHourColumn, "CallsPerHour"),
                    new Pair<DataColumn, string>(agentShiftDataTable.AgentUnavailablePercentColumn, "AgentUnavailablePercent"),
                    new Pair<DataColumn, string>(agentShiftDataTable.OccupancyColumn, "Occupancy"),
                    new Pair<DataColumn, string>(agentShiftDataTable.LoggedInNotPresentDurationColumn, "LoggedInNotPresentDuration"),
                    new Pair<DataColumn, string>(agentShiftDataTable.MediaServerTypeColumn, "MediaServerType"),
                    new Pair<DataColumn, string>(agentShiftDataTable.PKGroupColumn, "PKGroup"),
                    new Pair<DataColumn, string>(agentShiftDataTable.PresentColumn, "Present"),
                    new Pair<DataColumn, string>(agentShiftDataTable.ExternalOutboundCountColumn, "ExternalOutboundCount"), 
                    new Pair<DataColumn, string>(agentShiftDataTable.ExternalInboundCountColumn, "ExternalInboundCount"), 
                    new Pair<DataColumn, string>(agentShiftDataTable.ExternalHandleDurationColumn, "ExternalHandleDuration"),

                }
            );
        }

        private static DataTableObservableCollection<T> CreateDataTableObservable<T>(DataTable dataTable,
            string filterExpression, IDictionary<DataColumn, PropertyInfo> propertyMap) where T : class, INotifyPropertyChanged, new()
        {
            // Convenience overload that passes a null sort expression, so the resulting DataView
            // applies no sort of its own.
            return CreateDataTableObservable<T>(dataTable, filterExpression, null, propertyMap);
        }

        private static DataTableObservableCollection<T> CreateDataTableObservable<T>(DataTable dataTable,
            string filterExpression, string sortExpression, IDictionary<DataColumn, PropertyInfo> propertyMap) where T : class, INotifyPropertyChanged, new()
        {
            // DataViewRowState.CurrentRows keeps deleted rows out of the view and shows the
            // current version of added and modified rows. SynchronizationContext.Current is read
            // at the moment of construction, so the context handed to the collection is whichever
            // one belongs to the calling thread, and it is null on a thread that has none.
            return new DataTableObservableCollection<T>(new DataView(dataTable, filterExpression, sortExpression,
                DataViewRowState.CurrentRows), propertyMap, System.Threading.SynchronizationContext.Current);
        }

        /// <summary>
        /// Resolves each pair's property name on T with Type.GetProperty, which finds public
        /// properties only. A name with no matching property throws PropertyException naming both
        /// the property and the type. Listing the same DataColumn twice makes Dictionary.Add throw
        /// ArgumentException, so every column may appear at most once.
        /// </summary>
        private static IDictionary<DataColumn, PropertyInfo> CreatePropertyMap<T>(IEnumerable<Pair<DataColumn, string>> propertiesToMap)
        {
            var type = typeof(T);
            var map = new Dictionary<DataColumn, PropertyInfo>();
            foreach(var pair in propertiesToMap)
            {
                var property = type.GetProperty(pair.Second);
                if(property == null)
                {
                    throw new jaltaRen.Configuration.BusinessObjects.DataProviders.PropertyException(string.Format("Property {0} not found on type {1}", pair.Second, type));
                }
                map.Add(pair.First, property);
            }
            return map;
        }

    	/// <summary>
        /// Choose to use our interpretation of column names and not theirs ("match" vs. "condition")
        /// </summary>
        private void RedirectColumnNames()
        {
            // Each column receives the same resource string in both Title and Tag, keeping the
            // displayed header and the tag value identical.
            colCallsWaiting.Title = Resources.Columnnames.ContactsWtg;
            colCallsWaiting.Tag = Resources.Columnnames.ContactsWtg;
            colCallsPerHour.Title = Resources.Columnnames.ContactsPerHour;
            colCallsPerHour.Tag = Resources.Columnnames.ContactsPerHour;
            colAverageTalk.Title = Resources.Columnnames.AverageConversationTimeAbbreviatedName;
            colAverageTalk.Tag = Resources.Columnnames.AverageConversationTimeAbbreviatedName;
            colTotalTalk.Title = Resources.Columnnames.TotalConversationTime;
            colTotalTalk.Tag = Resources.Columnnames.TotalConversationTime;
            colInterflow.Title = Resources.Columnnames.Interflow;
            colInterflow.Tag = Resources.Columnnames.Interflow;
            colLastHourTSF.Title = Resources.Columnnames.LastHourTSF;
            colLastHourTSF.Tag = Resources.Columnnames.LastHourTSF;
            colTotalOccupancy.Title = Resources.Columnnames.TotalOccupancy;
            colTotalOccupancy.Tag = Resources.Columnnames.TotalOccupancy;
            colLoggedOut.Title = Resources.Columnnames.LoggedOutAbbreviatedName;
            colLoggedOut.Tag = Resources.Columnnames.LoggedOutAbbreviatedName;
            colMediaServer.Title = Resources.Columnnames.MediaServerAbbreviatedName;
            colMediaServer.Tag = Resources.Columnnames.MediaServerAbbreviatedName;
            colNonACD.Title = Resources.Columnnames.NonACD;
            colNonACD.Tag = Resources.Columnnames.NonACD;
            colAgentState.Title = Resources.Columnnames.State;
            colAgentState.Tag = Resources.Columnnames.State;
            colReporting.Title = Resources.Columnnames.QueueReporting;
            colReporting.Tag = Resources.Columnnames.QueueReporting;
            colMembersNotPresent.Title = Resources.Columnnames.NotPresent;
            colMembersNotPresent.Tag = Resources.Columnnames.NotPresent;
            colMembersNotPresentDuration.Title = Resources.Columnnames.NotPresentTime;
            colMembersNotPresentDuration.Tag = Resources.Columnnames.NotPresentTime;
        }

        /// <summary>
        /// Only acts when the sender is a ContextMenuStrip; any other sender is ignored, and
        /// UpdateAlarmItemState is not called either.
        /// </summary>
        private void OnContextMenuOpening(object sender, CancelEventArgs args)
        {
            ContextMenuStrip _sender = sender as ContextMenuStrip;
            if(_sender != null) 
            {
                // The cursor position is converted to this monitor's client coordinates and
                // hit-tested on the grid; anything other than a DataCell leaves cellRow null.
                DataCell dataCell = gridQueueNow.GetVisualGridElementAtPoint(PointToClient(Cursor.Position)) as DataCell;
                CellRow cellRow = dataCell != null ? dataCell.ParentRow : null;
                QueueNowDataTable queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
                // A row that has a queue status cell is treated as a queue row and gets the device
                // menu; clicks on empty space, headers or rows without that cell fall through to
                // the monitor menu.
                if (cellRow != null && cellRow.Cells[queueNowTable.MitaiQueueStatusColumn.ColumnName] != null)
                {
                    // Raises the queue device menu for the row's key. The state argument is
                    // derived from the status cell: when it equals Strings.Open the
                    // logged-in-not-present agent state is sent, and any other value sends the
                    // logged-out state, with either one narrowed to sbyte.
                    ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, _sender, DeviceTypes.Queue, (Guid)cellRow.Cells[queueNowTable.PkeyColumn.ColumnName].Value,
                        null, (sbyte)(object.Equals(jaltaRen.Application.Data.Strings.Open, cellRow.Cells[queueNowTable.MitaiQueueStatusColumn.ColumnName].Value) ? (int)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT : (int)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_OUT));
                }
                else
                {
                    // The monitor-level menu is raised with the contextMenuStrip field rather than
                    // the sender.
                    ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
                }
                UpdateAlarmItemState();
            }        
        }

        /// <summary>
        /// Supplies this monitor's own menu items when the request comes from this monitor, and
        /// null otherwise so no items are contributed.
        /// </summary>
        private ShowContextMenuEventReturnData? queueNowMenuItem(object sender)
        {
            if(sender == this)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                // Item captions are looked up in the resources of the runtime type, so the strings
                // must exist under SizeGridToFrameItem.Text and FilterItem.Text for that type.
                ComponentResourceManager resources = new ComponentResourceManager(GetType());

                menu.Items.Add(resources.GetString("SizeGridToFrameItem.Text"), null, OnSizeGridToFrameItemClick);
                menu.Items.Add(resources.GetString("FilterItem.Text"), null, OnFilterItemClick);

                // Tells the Provider that our menu items are Monitor specific, and to insert them into the menu
                // in the correct spot, apropriate to MenuType.
                return new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eMonitorSpecificPortion);
            }

            return null;
        }

        /// <summary>
        /// Collapses the main grid and binds and sets all agent state observables to disposable state.
        /// This happens when there is a loss of connection or the user logs out.
        /// </summary>
        private void CollapseAllGrids()
        {
            // Detail grids under the main grid are collapsed before any bound agent grid is
            // unbound.
            CollapseSubGrids(gridQueueNow);
            if (mBoundAgentGrids.Any())
            {
                // ToList takes a snapshot, so if UnbindGrid removes entries from mBoundAgentGrids
                // the enumeration stays valid.
                mBoundAgentGrids.ToList().ForEach(UnbindGrid);
            }
            // Every per-queue member observable is disposed before the dictionary is cleared, so
            // no disposed collection stays reachable through it.
            mQueueIdMemberTableObservableDictionary.ForEach(qIdMemberObservable => qIdMemberObservable.Value.Dispose());
            mQueueIdMemberTableObservableDictionary.Clear();

            // The property-change subscriptions kept per queue are disposed and cleared in the
            // same way, so no handler outlives the collapse.
            mQueueIdAgentDetailChildPropertyChangeDisposables.Values.ForEach(disposable => disposable.Dispose());
            mQueueIdAgentDetailChildPropertyChangeDisposables.Clear();
        }

        /// <summary>
        /// After a profile load, rows are refiltered, then every persisted alarm is reevaluated.
        /// </summary>
        private void OnCccObjectModelLoadedProfile(object sender, EventArgs args)
        {
            RefilterAllRows(false);

            // Evaluate the alarms of the types that were persisted (ie. Queues or Extensions)
            foreach (object id in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[id];
                foreach (Alarm alarm in alarms)
                {
                    // Alarms stored under the Guid.Empty key are evaluated once per grid data row,
                    // each time against the QueueNow row found by that grid row's key; alarms
                    // under any other key are evaluated once with no row.
                    if ((Guid.Empty).Equals(id))
                    {
                        foreach (Xceed.Grid.DataRow row in gridQueueNow.DataRows)
                        {
                            QueueNowDataTable queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
                            alarm.EvaluateAndPerform(queueNowTable.FindByPkey((Guid)((CellRow)row).Cells[queueNowTable.PkeyColumn.ColumnName].Value), row, false);
                        }
                    }
                    else
                    {
                        alarm.EvaluateAndPerform(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to an extension state change by refreshing that agent's cells in every queue it
        /// belongs to. Rows that are not ExtensionStateRow, or that DataSetUtil.IsAccessible
        /// rejects, are ignored.
        /// </summary>
        private void OnExtensionStateRowChanged(object sender, DataRowChangeEventArgs args)
        {
            if (args.Row is ExtensionStateRow && DataSetUtil.IsAccessible(args.Row))
            {
                QueueNowDataTable queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
                QueueAgentShiftDataTable queueAgentShiftTable = QueueNowMonitorState.DeviceData.QueueAgentShift;
                tblConfig_QueueAgentGroupMembersDataTable queueAgentGroupMemberTable = QueueNowMonitorState.DeviceData.tblConfig_QueueAgentGroupMembers;

                ExtensionStateRow extensionStateRow = (ExtensionStateRow)args.Row;
                // Collects the keys of every queue with a group-member row whose extension foreign
                // key equals the changed extension's key; an extension in no queue gives an empty
                // list, and no grid row then matches.
                List<Guid> pkeyQueues = DataSetUtil.SelectByColumn(queueAgentGroupMemberTable,
                    queueAgentGroupMemberTable.FKExtensionColumn, extensionStateRow.Pkey).Cast<tblConfig_QueueAgentGroupMembersRow>()
                    .Select(queueAgentGroupMember => queueAgentGroupMember.FKQueue).ToList();

                foreach (Xceed.Grid.DataRow row in gridQueueNow.DataRows)
                {
                    if (pkeyQueues.Contains((Guid)((CellRow)row).Cells[queueNowTable.PkeyColumn.ColumnName].Value))
                    {
                        // Only the first detail grid of a queue row is searched. The agent row is
                        // matched by comparing its agent shift key with the extension key.
                        foreach (Xceed.Grid.DataRow agentRow in row.DetailGrids[0].DataRows)
                        {
                            if ((Guid)((CellRow)agentRow).Cells[queueAgentShiftTable.PkeyColumn.ColumnName].Value == extensionStateRow.Pkey)
                            {
                                // The agent state cell is handed to AgentStateValueChanged and the
                                // Present cell is repainted, since both depend on the extension's
                                // state.
                                AgentStateValueChanged(((CellRow)agentRow).Cells[queueAgentShiftTable.AgentStateColumn.ColumnName]);
                                ((CellRow)agentRow).Cells[queueAgentShiftTable.PresentColumn.ColumnName].Invalidate();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the agent state cell for a changed agent shift row. args.Row is cast directly
        /// to QueueAgentShiftRow, so this handler expects events from that table only.
        /// </summary>
        private void OnAgentShift_OnRowChanged(object sender, DataRowChangeEventArgs args)
        {
            QueueAgentShiftRow agentShiftRow = (QueueAgentShiftRow)args.Row;
            QueueNowDataTable queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
            QueueAgentShiftDataTable queueAgentShiftTable = QueueNowMonitorState.DeviceData.QueueAgentShift;

            // Rows that DataSetUtil.IsAccessible rejects are skipped, so no grid cell is touched
            // for them.
            if (DataSetUtil.IsAccessible(agentShiftRow))
            {
                foreach (Xceed.Grid.DataRow row in gridQueueNow.DataRows)
                {
                    // The change is located in two steps: the queue row whose key equals the shift
                    // row's PKQueue, then within that queue's first detail grid the agent row
                    // whose key equals the shift row's Pkey.
                    if ((Guid)((CellRow)row).Cells[queueNowTable.PkeyColumn.ColumnName].Value == agentShiftRow.PKQueue)
                    {
                        foreach (Xceed.Grid.DataRow agentRow in row.DetailGrids[0].DataRows)
                        {
                            if ((Guid)((CellRow)agentRow).Cells[queueAgentShiftTable.PkeyColumn.ColumnName].Value == agentShiftRow.Pkey)
                            {
                                AgentStateValueChanged(((CellRow)agentRow).Cells[queueAgentShiftTable.AgentStateColumn.ColumnName]);
                                ((CellRow)agentRow).Cells[queueAgentShiftTable.AgentStateColumn.ColumnName].Invalidate();
                            }
                        }
                    }
                }
            }
        }

        #region Monitor Functions

        /// <summary>
        /// Using the loaded memory state, controller monitor state and alarm state,
        /// loads the monitor to appear as it previously appeared.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            // The order matters: the style sheet is loaded before grouping and layout are set,
            // fixed columns are computed before the grid extender is rebuilt with them, and the
            // row filter is restored last so refiltering runs on the fully configured grid.
            SetTitleFromState();
            SetStyleFromState();
            SetColumnHeightFromState();
            SetGroupingFromState();

            gridQueueNow.ScrollBars = QueueNowMonitorState.GridScrollBars;

            SetFixedColumnsFromState();
            ReinitGridExtenderFromState();
            LoadMemberColumnStatesFromState();
            LoadRowFilterFromState();
        }

        private void LoadRowFilterFromState()
        {
            // A null CompareValue means no filter was persisted, so mRowFilter is left unchanged
            // and no refilter runs.
            if (QueueNowMonitorState.CompareValue != null)
            {
                mRowFilter.CompareOperation = QueueNowMonitorState.Comparer;
                mRowFilter.CompareValue = QueueNowMonitorState.CompareValue;
                mRowFilter.PerformanceVariable = QueueNowMonitorState.FilterPerformanceVariable;
                RefilterAllRows(true);
            }
        }

        private void LoadMemberColumnStatesFromState()
        {
            Hashtable memberStates = QueueNowMonitorState.AgentColumnStates;
            if(memberStates != null)
            {
                // The keys are copied into a list before the loop; each key names a column in the
                // first detail grid template.
                List<string> keys = memberStates.Keys.Cast<string>().ToList();
                foreach(string key in keys)
                {
                    ColumnStateInfo columnPair = (ColumnStateInfo)memberStates[key];
                    Xceed.Grid.Column column = gridQueueNow.DetailGridTemplates[0].Columns[key];

                    // Persisted keys with no matching column are skipped; matching columns get
                    // their width, visible position and sort direction back.
                    if(column != null)
                    {
                        column.Width = columnPair.ColumnWidth;
                        column.VisibleIndex = columnPair.ColumnIndex;
                        column.SortDirection = columnPair.ColumnSort;
                    }
                }
            }
        }

        private void ReinitGridExtenderFromState()
        {
            if(mExtender != null)
            {
                // The previous extender is disposed before it is replaced, so at most one extender
                // stays attached to the grid.
                mExtender.Dispose();
            }
            // Uses mFixedColumns, so SetFixedColumnsFromState has to run first for the sticky
            // columns to be current.
            mExtender = new GridExtender(gridQueueNow, mFixedColumns, QueueNowMonitorState);
        }

        private void SetFixedColumnsFromState()
        {
            if(QueueNowMonitorState.ColumnStates != null)
            {
                // Keeps the names of the columns whose stored state is marked sticky; if
                // ColumnStates is null, mFixedColumns keeps its previous value.
                mFixedColumns = QueueNowMonitorState.ColumnStates.Keys.Cast<string>().Where(key =>
                ((ColumnStateInfo)QueueNowMonitorState.ColumnStates[key]).IsSticky).ToArray();
            }
        }

        private void SetGroupingFromState()
        {
            if(QueueNowMonitorState.GroupPanelVisible)
            {
                GridGroupingUtil.EnableGrouping(gridQueueNow);
            }
            else
            {
                GridGroupingUtil.DisableGrouping(gridQueueNow);
            }
        }

        private void SetColumnHeightFromState()
        {
            int xceedDefaultHeight = 55;
            // A stored height of 0 counts as unset. For example, with 0 stored, both the column
            // manager and the state get 55, so later saves keep 55 instead of 0.
            if(QueueNowMonitorState.ColumnManagerHeight != 0)
            {
                queueNowColManager.Height = QueueNowMonitorState.ColumnManagerHeight;
            }
            else
            {
                queueNowColManager.Height = xceedDefaultHeight;
                QueueNowMonitorState.ColumnManagerHeight = xceedDefaultHeight;
            }
        }

        private void SetStyleFromState()
        {
            if (QueueNowMonitorState.GridStyle != null)
            {
                // Stream.Null.Position is always 0, so this rewinds the stored stream to its
                // start; a stream left at its end from an earlier read would otherwise load
                // nothing.
                QueueNowMonitorState.GridStyle.Position = Stream.Null.Position;
                mGridStyle = Xceed.Grid.StyleSheet.Load(QueueNowMonitorState.GridStyle);
            }
            else
            {
                // Without a saved style, a default sheet with centered column headers and 8-point
                // Tahoma is built; it is applied but not written back into the state.
                mGridStyle = new Xceed.Grid.StyleSheet
                {
                    ColumnManagerRow = { HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center },
                    Grid = { Font = new System.Drawing.Font("Tahoma", 8f) }
                };
            }
            gridQueueNow.ApplyStyleSheet(mGridStyle);
        }

        private void SetTitleFromState()
        {
            // Only an empty string counts as unset: the state then takes the form's current Text,
            // and any other stored title replaces the form's Text.
            if(QueueNowMonitorState.Title != string.Empty)
            {
                Text = QueueNowMonitorState.Title;
            }
            else
            {
                QueueNowMonitorState.Title = Text;
            }
        }

        private bool AlarmsDisallowed()
        {
            // Alarms are disallowed while the QueueNow table holds no rows.
            return QueueNowMonitorState.DeviceData.QueueNow.Count < 1;
        }

        #endregion
    }
}
