// The piece of Monitor_QueueNow that no file held: the members its other pieces call
// (Initialize's column order, date/time formats, grouping, non-applicable member columns and group
// titles; the alarm actions allowed; the grid's row and grouping events; the member name lookups;
// the ring group members' observable) and the MonitorBase overrides that bind the grid and answer
// its menu, written from those callers and from Monitor_QueueGroupNow's and Monitor_QueueByPeriod's
// same members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Alarms.Client;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Common;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;
using DataRow = Xceed.Grid.DataRow;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueNow : MonitorBase
    {
        #region Initialize

        /// <summary>
        /// Puts the fixed columns first, in their own order; the saved column states laid over
        /// them afterwards (the grid extender) keep the user's order.
        /// </summary>
        private void SetColumnOrder()
        {
            for (int index = 0; index < mFixedColumns.Length; index++)
            {
                Column column = gridQueueNow.Columns[mFixedColumns[index]];
                if (column != null)
                {
                    column.VisibleIndex = index;
                }
            }
        }

        /// <summary>
        /// Applies the shell's current hour, time and day formats; later changes come through
        /// OnDockingStateGlobalSharedPropertyChanged.
        /// </summary>
        private void ConfigureDateTimeFormat()
        {
            SetTimeSpanViewer(gridQueueNow.Columns);
            SetTimeSpanViewer(gridQueueNow.DetailGridTemplates[0].Columns);

            SetHourFormat(DockingState.GetGlobalProperty("PFHourFormat"));
            SetTimeFormat(DockingState.GetGlobalProperty("PFTimeFormat"));
            SetDayFormat(DockingState.GetGlobalProperty("PFDayFormat"));
        }

        /// <summary>
        /// Groups the queue grid and the member template as the state keeps them (members by agent
        /// group when nothing was saved).
        /// </summary>
        private void RestoreGroupedColumns()
        {
            gridQueueNow.RestoreGrouping(QueueNowMonitorState.GroupingState);
        }

        /// <summary>
        /// The member columns that an agent row or a ring group's extension row has no value for:
        /// the fields that only the other kind's property map fills.
        /// </summary>
        private void SetNonApplicableColumns()
        {
            ApplicationData data = QueueNowMonitorState.DeviceData;
            var agentProperties = CreateAgentShiftPropertyMap(data.QueueAgentShift).Values.Select(property => property.Name).ToList();
            var extensionProperties = CreateExtensionNowPropertyMap(data.ExtensionNow).Values.Select(property => property.Name).ToList();
            var memberColumns = gridQueueNow.DetailGridTemplates[0].Columns.Cast<Column>().Select(column => column.FieldName).ToList();

            mAgentNonApplicableColumns = memberColumns.Where(name => extensionProperties.Contains(name) && !agentProperties.Contains(name)).ToList();
            mExtensionNonApplicableColumns = memberColumns.Where(name => agentProperties.Contains(name) && !extensionProperties.Contains(name)).ToList();
        }

        /// <summary>
        /// Shows names instead of keys in the queue grid's group titles (the member grids name
        /// theirs in OnDetailGridGroupAdded).
        /// </summary>
        private void InitGroupByTitleLookups()
        {
            ApplicationData data = QueueNowMonitorState.DeviceData;
            mGroupTitleLookupManager = new GridGroupTitleLookupManager(gridQueueNow);
            mGroupTitleLookupManager.AddGroupTitleLookup(colMediaServer, LookupHelpers.CreateMediaServerLookup(data));
            mGroupTitleLookupManager.AddGroupTitleLookup(colPkey, LookupHelpers.CreateQueueNameLookup(data));
        }

        /// <summary>
        /// The alarm actions offered in the alarm set-up; in auditor mode only the value, make
        /// busy and colour actions.
        /// </summary>
        private List<AlarmActionType> AllowedAlarms()
        {
            object auditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            if (auditorMode != null && Convert.ToBoolean(auditorMode))
            {
                return new List<AlarmActionType> { AlarmActionType.Value, AlarmActionType.MakeBusy, AlarmActionType.BackgroundColor, AlarmActionType.ForegroundColor };
            }

            return new List<AlarmActionType>
                   {
                       AlarmActionType.Value, AlarmActionType.Sound, AlarmActionType.BringToFront,
                       AlarmActionType.BackgroundColor, AlarmActionType.ForegroundColor, AlarmActionType.Email,
                       AlarmActionType.Notification, AlarmActionType.MakeBusy
                   };
        }

        #endregion

        #region Grid events

        /// <summary>
        /// Keeps each queue's grid row by its key (GetGridRowFor), follows its member grid's
        /// expansion into the state and restores the saved expansion.
        /// </summary>
        private void gridQueueNow_AddingDataRow(object sender, AddingDataRowEventArgs args)
        {
            DataRow row = args.DataRow;
            object pkey = row.Cells[cPkey].Value;
            if (pkey is Guid)
            {
                mDataGrid[(Guid) pkey] = row;
            }

            foreach (DetailGrid detailGrid in row.DetailGrids)
            {
                detailGrid.CollapsedChanged += OnAgentGroupDetailGridCollapsedChanged;
                detailGrid.CollapsedChanged += OnAgentDetailGridCollapsedChanged;

                if (pkey != null && QueueNowMonitorState.DetailGridStates.ContainsKey(pkey)
                    && !((DetailGridState) QueueNowMonitorState.DetailGridStates[pkey]).IsCollapsed)
                {
                    detailGrid.Expand();
                }
            }
        }

        /// <summary>
        /// A member grid's grouping changed: the queue grid's and that member grid's grouping are
        /// kept in the state.
        /// </summary>
        private void OnGroupingUpdate(object sender, EventArgs args)
        {
            var detailGrid = sender as DetailGrid;
            if (detailGrid != null)
            {
                QueueNowMonitorState.GroupingState = new GridGroupingState(new List<List<string>>
                    {
                        gridQueueNow.GroupTemplates.Cast<Group>().Select(group => group.GroupBy).ToList(),
                        detailGrid.GroupTemplates.Cast<Group>().Select(group => group.GroupBy).ToList()
                    });
                QueueNowMonitorState.MakeStateDirty();
            }
        }

        #endregion

        #region Member lookups

        /// <summary>
        /// The agent group's name for a member row's group key ("0" for no group).
        /// </summary>
        private static string AgentGroupLookup(Cell cell, ApplicationData data)
        {
            return LookupHelpers.CreateAgentGroupNameLookup(data).Lookup(cell.FieldName, (DataRow) cell.ParentRow);
        }

        /// <summary>
        /// A member's name: the agent's, in the shell's name order (PFSFullnameFormat "0" or unset:
        /// first name first), or a ring group extension's.
        /// </summary>
        private static string NameLookup(Cell cell, ApplicationData data)
        {
            if (!(cell.Value is Guid))
            {
                return string.Empty;
            }

            var memberId = (Guid) cell.Value;
            ApplicationData.tblConfig_AgentRow agentRow = data.tblConfig_Agent.FindByPkey(memberId);
            if (DataSetUtil.IsAccessible(agentRow))
            {
                if (!mIsFirstNameLastName.HasValue)
                {
                    object nameFormat = DockingState.GetGlobalProperty("PFSFullnameFormat");
                    mIsFirstNameLastName = nameFormat == null || nameFormat.ToString().Equals("0");
                }

                string firstName = Convert.ToString(agentRow[data.tblConfig_Agent.FirstNameColumn]);
                string lastName = Convert.ToString(agentRow[data.tblConfig_Agent.LastNameColumn]);
                return mIsFirstNameLastName.Value ? string.Format("{0} {1}", firstName, lastName) : string.Format("{0}, {1}", lastName, firstName);
            }

            ApplicationData.tblConfig_ExtensionRow extensionRow = data.tblConfig_Extension.FindByPkey(memberId);
            return DataSetUtil.IsAccessible(extensionRow) ? Convert.ToString(extensionRow[data.tblConfig_Extension.NameColumn]) : string.Empty;
        }

        /// <summary>
        /// The live member list of a ring group: its extensions' rows of the ExtensionNow table.
        /// </summary>
        private DataTableObservableCollection<QueueNowMember> CreateExtensionNowObservable(IEnumerable<Guid> extensionIds)
        {
            ApplicationData.ExtensionNowDataTable dataTable = QueueNowMonitorState.DeviceData.ExtensionNow;

            // With no extension the filter matches only Guid.Empty, so the view starts empty.
            string filterExpression = DataSetUtil.ExpressionMatching(dataTable.PkeyColumn,
                CollectionUtil.IsNullOrEmpty(extensionIds) ? new List<Guid> { Guid.Empty } : extensionIds, true);
            return CreateDataTableObservable<QueueNowMember>(dataTable, filterExpression, CreateExtensionNowPropertyMap(dataTable));
        }

        /// <summary>
        /// Maps each ExtensionNow column to the QueueNowMember property of the same meaning.
        /// </summary>
        private static IDictionary<DataColumn, System.Reflection.PropertyInfo> CreateExtensionNowPropertyMap(ApplicationData.ExtensionNowDataTable extensionNowDataTable)
        {
            return CreatePropertyMap<QueueNowMember>(new List<Pair<DataColumn, string>>
                {
                    new Pair<DataColumn, string>(extensionNowDataTable.PkeyColumn, cPkey),
                    new Pair<DataColumn, string>(extensionNowDataTable.ReportingColumn, "Reporting"),
                    new Pair<DataColumn, string>(extensionNowDataTable.StateColumn, "AgentState"),
                    new Pair<DataColumn, string>(extensionNowDataTable.FKMediaServerColumn, "MediaServer"),
                    new Pair<DataColumn, string>(extensionNowDataTable.IsSecondaryColumn, "IsSecondary"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ACDCountColumn, "ACDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ACDDurationColumn, "ACDDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.DNDCountColumn, "DNDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.DNDDurationColumn, "DNDDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldACDCountColumn, "HoldACDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldACDDurationColumn, "HoldACDDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldNonACDCountColumn, "HoldNonACDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldNonACDDurationColumn, "HoldNonACDDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldOutCountColumn, "HoldOutCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.HoldOutDurationColumn, "HoldOutDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.NonACDCountColumn, "NonACDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.NonACDDurationColumn, "NonACDDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.OutCountColumn, "OutCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.OutDurationColumn, "OutDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ShortACDCountColumn, "ShortACDCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.AvgHandleColumn, "AvgHandled"),
                    new Pair<DataColumn, string>(extensionNowDataTable.CallsPerHourColumn, "CallsPerHour"),
                    new Pair<DataColumn, string>(extensionNowDataTable.UnavailablePercentColumn, "AgentUnavailablePercent"),
                    new Pair<DataColumn, string>(extensionNowDataTable.OccupancyColumn, "Occupancy"),
                    new Pair<DataColumn, string>(extensionNowDataTable.LoggedInNotPresentDurationColumn, "LoggedInNotPresentDuration"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ExternalOutboundCountColumn, "ExternalOutboundCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ExternalInboundCountColumn, "ExternalInboundCount"),
                    new Pair<DataColumn, string>(extensionNowDataTable.ExternalHandleDurationColumn, "ExternalHandleDuration"),
                }
            );
        }

        #endregion

        #region MonitorBase overrides

        protected override IEnumerable GetDeviceObjects()
        {
            return gridQueueNow.DataRows;
        }

        /// <summary>Binds the grid to the displayed queues' rows; the alarms are rebuilt against them.</summary>
        protected override void SetupListeners()
        {
            SetColumnViewers();
            BindQueueGrid(gridQueueNow);
            ResetAlarms();
        }

        /// <summary>
        /// Media servers and agent groups show by name, member states by their icons.
        /// </summary>
        private void SetColumnViewers()
        {
            if (mLookupMediaServer == null)
            {
                ApplicationData data = QueueNowMonitorState.DeviceData;
                mLookupMediaServer = new LookupViewer { DisplayMember = "Name", ValueMember = "Pkey", DataSource = data.tblEnterpriseConfig_Node };
                mLookupAgentGroup = new LookupViewer { DisplayMember = "Name", ValueMember = "Pkey", DataSource = data.tblConfig_AgentGroup };
                mStateImageViewer = new StateImageViewer(new MediaServerTypeImageLookupSource());

                colMediaServer.CellViewer = mLookupMediaServer;
                colMediaServer1.CellViewer = mLookupMediaServer;
                colPKGroup.CellViewer = mLookupAgentGroup;
                colAgentState.CellViewer = mStateImageViewer;
            }
        }

        /// <summary>
        /// The connection is lost (or the user logged out): the member grids are collapsed and
        /// their live lists let go.
        /// </summary>
        protected override void realTimeDisconnected()
        {
            CollapseAllGrids();
            base.realTimeDisconnected();
        }

        protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
        {
            base.initContextMenu(aContextMenuStrip);
            gridQueueNow.ContextMenuStrip = aContextMenuStrip;
            aContextMenuStrip.Opening += OnContextMenuOpening;
        }

        protected override void PropertiesItem_Click(object sender, EventArgs e)
        {
            SetProperties();
        }

        protected override void AlarmItem_Click(object sender, EventArgs e)
        {
            // Alarms need at least one queue row to set a condition on.
            if (!AlarmsDisallowed())
            {
                SetAlarms();
            }
        }

        protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
        {
            ClearAllAlarms();
        }

        protected override void PrintGridItem_Click(object sender, EventArgs e)
        {
            QueueNowMonitorController.Print(gridQueueNow);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(queueNowMenuItem);
                CccObjectModel.LoadingProfilEnded -= OnCccObjectModelLoadedProfile;
                DockingState.GlobalSharedPropertyChanged -= OnDockingStateGlobalSharedPropertyChanged;
                if (mConfigurationDataChangeSubscriber != null)
                {
                    mConfigurationDataChangeSubscriber.Dispose();
                    mConfigurationDataChangeSubscriber = null;
                }
                if (Controller != null && QueueNowMonitorState != null)
                {
                    QueueNowMonitorState.DeviceData.QueueNow.ColumnChanged -= OnQueueNowColumnChanged;
                    QueueNowMonitorState.DeviceData.QueueAgentShift.RowChanged -= OnAgentShift_OnRowChanged;
                    QueueNowMonitorState.DeviceData.ExtensionState.RowChanged -= OnExtensionStateRowChanged;
                    QueueNowMonitorState.StateChanged -= Monitor_QueueNow_StateChanged;
                }
                CollapseAllGrids();
                if (mExtender != null)
                {
                    mExtender.Dispose();
                    mExtender = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
