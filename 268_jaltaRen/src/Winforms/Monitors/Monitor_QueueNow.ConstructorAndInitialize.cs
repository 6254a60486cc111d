/*
 * Runs a real-time queue monitor in a grid, with a detail grid of agents under each queue row. The
 * constructor wires designer controls to grid, header-cell and column events. It also subscribes
 * to configuration changes so that alarms are reset. Initialize must run after construction: it
 * lays out columns, subscribes to the state's data tables and events, then clears and reapplies
 * alarms. Stored alarms live in QueueNowMonitorState.Alarms, keyed by queue Guid, with Guid.Empty
 * holding monitor-wide alarms. SetAlarms edits copies of them in a dialog and replaces the whole
 * set on OK, and ClearAllAlarms undoes their actions without removing them.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using DevExpress.XtraGrid.Columns;
using System.Linq;
using Xceed.Grid;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Monitoring.Client;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.WinForms;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using System.Runtime.CompilerServices;
using jaltaRen.WinForms.Management;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using XceedUtil = jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.XceedUtil;
using Columnnames = jaltaRen.WinForms.Monitors.Resources.Columnnames;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This monitor displays real time information on queues.
    /// </summary>
    public partial class Monitor_QueueNow : MonitorBase
    {
        private Dictionary<Guid, DataRow> mDataGrid = new Dictionary<Guid, DataRow>();
        /// <summary>
        /// Names of table relations (the FK_ entries) and helper columns such as the _MINS
        /// variants. The field is readonly, so the list reference can't be replaced, though its
        /// entries can still be changed through IList.
        /// </summary>
        private readonly IList<string> mHiddenColumns = new List<string>{ "FK_QueueNow_QueueByPeriod", "FK_QueueNow_QueueTotal", "FK_QueueNow_QueueAgentShift", 
                                                                           "FK_QueueNow_QueueAgentGroupShift", "FK_QueueNow_VisualQueue", 
                                                                           "TimeOfLastReceivedUpdate", "FK_QueueNow_AcdConversation", "EstimatedWaitTimeForNewConversations", 
                                                                           "EstimatedWaitTimeForNewConversations_MINS", "QueueNowtblAgentGroupShift", "LongestWaiting_MINS",
                                                                           "LastHourAvgHandle_MINS", "AverageTTHandle_MINS", "TotalWorktimer_MINS", "TotalOccupancy_MINS", "AverageTTAbandon_MINS",
                                                                           "AverageTalk_MINS", "TotalTalk_MINS", "LastHourTTHandle_MINS", "Last15TT_MINS", "Last15HandleAvg_MINS", "RemoteLongestWaiting_MINS",
                                                                           "TotalMakeBusy_MINS", "LastLongestWaiting", "LastLongestWaitingUpdate", "RemoteCallsWaiting", "LWStartedTime"
                                                                         };
        /// <summary>
        /// Queue-level column names, currently only Reporting, kept separately from mHiddenColumns.
        /// </summary>
        private IList<string> mHiddenQueueColumns = new List<string> { "Reporting" };
        private List<DetailGrid> mBoundAgentGrids = new List<DetailGrid>();
        /// <summary>
        /// Keyed by queue Guid; each value is an observable wrapper over that queue's member table.
        /// </summary>
        private Dictionary<Guid, DataTableObservableCollection<QueueNowMember>> mQueueIdMemberTableObservableDictionary = new Dictionary<Guid, DataTableObservableCollection<QueueNowMember>>();
        /// <summary>
        /// Keyed by queue Guid. Each value is a subscription handle, and disposing it ends the
        /// subscription, so an entry should be disposed before it is replaced or removed.
        /// </summary>
        private Dictionary<Guid, IDisposable> mQueueIdAgentDetailChildPropertyChangeDisposables = new Dictionary<Guid, IDisposable>();

        public Monitor_QueueNow()
        {
            // Must run first, because every following line uses designer-created controls such as
            // gridQueueNow, queueNowColManager and detailAgentShift.
            InitializeComponent();
            // With synchronization off, detail grids don't mirror each other's layout
            // automatically; changes on the agent template columns are routed to
            // OnAgentColumnPropertyChanged below instead.
            gridQueueNow.SynchronizeDetailGrids = false;
            gridQueueNow.AddingDataRow += gridQueueNow_AddingDataRow;
            // Field names of the status, media server, Pkey and name columns, taken from the
            // designer columns so they follow any FieldName change.
            mFixedColumns = new string[] {colMitaiQueueStatus.FieldName, colMediaServer.FieldName, 
                                                             colPkey.FieldName, colName.FieldName};
            mTimeSpanViewer = new TimeInStateViewer();
            mTimeViewer = new DateTimeViewer();
            // Only cells that exist in the column manager row at this point get the three mouse
            // handlers; cells added later are not hooked here.
            foreach (Cell cell in queueNowColManager.Cells)
            {
                cell.MouseDown += OnCellMouseDown;
                cell.MouseMove += OnCellMouseMove;
                cell.MouseUp += OnCellMouseUp;
            }
            // Only the first detail template is watched. Width, visibility, visible position and
            // sort direction changes all go to the same handler.
            foreach (Column column in gridQueueNow.DetailGridTemplates[0].Columns)
            {
                column.WidthChanged += OnAgentColumnPropertyChanged;
                column.VisibleChanged += OnAgentColumnPropertyChanged;
                column.VisibleIndexChanged += OnAgentColumnPropertyChanged;
                column.SortDirectionChanged += OnAgentColumnPropertyChanged;
            }

            groupByRow1.VisibleChanged += new EventHandler(groupByRow1_VisibleChanged);
            queueNowColManager.HeightChanged += new EventHandler(OnColumnManagerRow1HeightChanged);
            // Users can't drag row heights from the row selector pane.
            gridQueueNow.RowSelectorPane.AllowRowResize = false;
            // Must be set before PerformanceVariables is first read, because the condition item
            // built there takes this delegate as it is at that moment.
            mGetPropertyValueDelegate = GetPropertyValue;

            //Adds the "IsSecondary" column if it doesn't exist
            Column column1 = detailAgentShift.Columns["IsSecondary"];

            // Adds the column only when the designer template lacks it. Initialize later indexes
            // Columns["IsSecondary"] directly, so it relies on the column existing by then.
            if (column1 == null)
            {
                column1 = new DataBoundColumn("IsSecondary");
                detailAgentShift.Columns.Add(column1);

                // The title is borrowed from the designer column colIsSecondary so both show the
                // same text.
                column1.Title = colIsSecondary.Title;
                column1.Width = 50;
            }

            XceedUtil.MonitorAndHideMinsColumns(gridQueueNow);

            // SetDataType is called by name through TypeUtil with typeof(DateTime), so renaming
            // that method would only fail at run time, not at compile time.
            TypeUtil.Invoke(colLogOnTime, "SetDataType", new object[] { typeof(DateTime) });
            TypeUtil.Invoke(mLogOffTimeColumn, "SetDataType", new object[] { typeof(DateTime) });

            // The filter is built over gridQueueNow after its columns and handlers are in place.
            mRowFilter = new RowFilter(gridQueueNow);

            groupByRow1.NoGroupText = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.NoGroupText;
            RedirectColumnNames();

            // FromEventPattern attaches the handler when Subscribe runs and detaches it when the
            // returned subscription is disposed. Each ConfigurationDataChanged event therefore
            // calls ResetAlarms until the subscription is disposed. The error branch disposes the
            // subscription and logs, so after an error no further events reach ResetAlarms.
            mConfigurationDataChangeSubscriber =
                Observable.FromEventPattern <jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs>(h => jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += h, h => jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= h).Subscribe(evt => ResetAlarms()
                                                                                                                                                                                                                    , ex =>
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        mConfigurationDataChangeSubscriber.Dispose();
                                                                                                                                                                                                                        Logger.Log(Level.Error, "{0} -  Fail to subscribe event.", this);
                                                                                                                                                                                                                    });
        }

        public QueueNowMonitorController QueueNowMonitorController
        {
            // The as-cast yields null when Controller is null or of another type, so callers must
            // handle a null result.
            get { return Controller as QueueNowMonitorController; }
        }

        public QueueNowMonitorState QueueNowMonitorState
        {
            // Unlike the property above, this reads Controller.State, so it throws if Controller
            // is null. It yields null when the state is not a QueueNowMonitorState.
            get { return Controller.State as QueueNowMonitorState; }
        }

        /// <summary>
        /// Determines whether or not the specific monitor supports alarms that are not tied in to a specific device id.
        /// </summary>
        public override bool ContainsTimeAlarms
        {
            get { return false; }
        }

        /// <summary>
        /// Initialize the controls and event handlers for this monitor.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // Runs before base.Initialize and reads MonitorController.MonitorState directly. The
            // secondary flag is shown only when the monitor state is resilient.
            detailAgentShift.Columns["IsSecondary"].Visible = MonitorController.MonitorState.IsResilient;

            gridQueueNow.UIStyle = Xceed.UI.UIStyle.WindowsClassic;

            // The order below is layout first (column order, saved properties), then data and
            // state subscriptions, then alarms. Alarm actions therefore touch a grid that is
            // already laid out and filled.
            base.Initialize(args, settings);

            SetColumnOrder();

            LoadMonitorPropertiesFromState();

            // These subscriptions use += every time Initialize runs, so Initialize should run once
            // per instance; a second call would make each handler fire twice per change.
            QueueNowMonitorState.DeviceData.QueueNow.ColumnChanged += OnQueueNowColumnChanged;
            QueueNowMonitorState.DeviceData.QueueAgentShift.RowChanged += OnAgentShift_OnRowChanged;
            QueueNowMonitorState.DeviceData.ExtensionState.RowChanged += OnExtensionStateRowChanged;
            SetRealTimeStatusControl(gridQueueNow);

            // Only rows already in the grid at this point are hooked here. Both handlers are
            // attached to the same event and run in the order they were added.
            foreach (DataRow row in gridQueueNow.DataRows)
            {
                Xceed.Grid.DetailGrid detailGrid = row.DetailGrids[0];
                detailGrid.CollapsedChanged += OnAgentGroupDetailGridCollapsedChanged;
                detailGrid.CollapsedChanged += OnAgentDetailGridCollapsedChanged;
            }

            QueueNowMonitorState.StateChanged += Monitor_QueueNow_StateChanged;

            ConfigureDateTimeFormat();

            // GlobalSharedPropertyChanged is reached through the type name, not an instance, so
            // this monitor is notified of changes raised for every subscriber.
            DockingState.GlobalSharedPropertyChanged += OnDockingStateGlobalSharedPropertyChanged;

            new MonitorTip(gridQueueNow);


            // Registers the monitor's menu item with the shared context-functionality instance.
            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent( queueNowMenuItem);

            CccObjectModel.LoadingProfilEnded += new EventHandler(OnCccObjectModelLoadedProfile);
            // The stored alarms' earlier actions are undone before ResetAlarms runs, so effects
            // from a previous state don't stay on the grid.
            ClearAllAlarms();
            ResetAlarms();

            // Grouping is restored after the alarms are applied. SetNonApplicableColumns and the
            // group-by title lookups follow, once the grouped layout exists.
            RestoreGroupedColumns();
            SetNonApplicableColumns();

            InitGroupByTitleLookups();            
        }

        /// <summary>
        /// Launches the properties window for the column manager.
        /// </summary>
        public void SetProperties()
        {
            // EnumWindows walks the top-level windows and passes this process's id to
            // ProcessCallback. m_MainWindowHandle is read right after. Control.FromHandle yields
            // null when that handle isn't a control of this process, and the dialog then has no
            // owner.
            EnumWindows(ProcessCallback, new IntPtr(GetCurrentProcessId()));
            // Only columns outside mHiddenColumns are offered in the properties dialog.
            QueueNowMonitorController.ShowProperties(gridQueueNow.Columns, Control.FromHandle(m_MainWindowHandle), mHiddenColumns);

        }

        /// <summary>
        /// Built on first read and cached in mPerformanceVariables, so every later read returns the
        /// same list. The first read needs at least one QueueNow row and one grid data row, because
        /// both are indexed at [0].
        /// </summary>
        public List<PerformanceVariable> PerformanceVariables 
        {
            get 
            {
                if (mPerformanceVariables == null)
                {
                    ApplicationData data = QueueNowMonitorState.DeviceData;
                    ApplicationData.QueueNowDataTable queueNowTable = data.QueueNow;
                    // The bounds 0 to int.MaxValue admit every non-negative CallsWaiting count.
                    // Values are read through the delegate set in the constructor.
                    BoundedConditionItem item = new BoundedConditionItem(queueNowTable.CallsWaitingColumn.ColumnName, 0, int.MaxValue, mGetPropertyValueDelegate);
                    // The condition is tied to the first QueueNow row and the colour action to the
                    // first grid row. That makes this alarm a template attached to every variable,
                    // not an alarm for a particular queue.
                    var condition = new Condition(queueNowTable[0]);
                    condition.AddConditionItem(item);
                    Alarm alarm = new Alarm();
                    // Both colours are Color.Empty, so the template action carries no colour of
                    // its own.
                    XceedCellColourAction action = new XceedCellColourAction( queueNowTable[0].Pkey, queueNowTable.CallsWaitingColumn.ColumnName, gridQueueNow.DataRows[0], Color.Empty, Color.Empty);
                    alarm.AddAction(action);
                    alarm.AddCondition(condition);
                    // Each entry pairs a display label with a QueueNow column. All entries share
                    // the single template alarm built above and pass true as the last argument.
                    mPerformanceVariables = new List<PerformanceVariable>  {new PerformanceVariable(Columnnames.ContactsWtg, queueNowTable.CallsWaitingColumn, alarm, true), 
                                                                            new PerformanceVariable(Strings.Variable_LongestWaiting, queueNowTable.LongestWaitingColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_AgentsAvailable, queueNowTable.AgentsAvailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_ACD, queueNowTable.ACDColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Idle, queueNowTable.IdleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Logged_In_Not_Present, queueNowTable.LoggedInNotPresentColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_NonACD, queueNowTable.NonACDColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Out, queueNowTable.OutColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Unavailable, queueNowTable.UnavailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Offered, queueNowTable.OfferedColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Handled, queueNowTable.HandledColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Abandoned, queueNowTable.AbandonedColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Interflow, queueNowTable.InterflowColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Requeue, queueNowTable.RequeueColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_AverageTTHandle, queueNowTable.AverageTTHandleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_AverageTTAbandon, queueNowTable.AverageTTAbandonColumn, alarm, true),
                                                                            new PerformanceVariable(Columnnames.AverageConversationTimeFullName, queueNowTable.AverageTalkColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_ServiceLevelPercentage, queueNowTable.ServiceLevelPercentageColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandledPercentage, queueNowTable.HandledPercentageColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy1, queueNowTable.HandleBy1Column, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy1Count, queueNowTable.HandleBy1CountColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy2, queueNowTable.HandleBy2Column, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy2Count, queueNowTable.HandleBy2CountColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy3, queueNowTable.HandleBy3Column, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy3Count, queueNowTable.HandleBy3CountColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy4, queueNowTable.HandleBy4Column, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_HandleBy4Count, queueNowTable.HandleBy4CountColumn, alarm, true),
                                                                            new PerformanceVariable(Columnnames.TotalConversationTimeFull, queueNowTable.TotalTalkColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_TotalQUnavailable, queueNowTable.TotalQUnavailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_CurrentQUnavailable, queueNowTable.CurrentQUnavailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourOffered, queueNowTable.LastHourOfferedColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourTTHandle, queueNowTable.LastHourTTHandleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourHandlePerc, queueNowTable.LastHourHandlePercColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourTSF, queueNowTable.LastHourTSFColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourHandle, queueNowTable.LastHourHandleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourAbdn, queueNowTable.LastHourAbdnColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourInterflow, queueNowTable.LastHourInterflowColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourUnavailable, queueNowTable.LastHourUnavailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourAvgHandle, queueNowTable.LastHourAvgHandleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15Offered, queueNowTable.Last15OfferedColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15TT, queueNowTable.Last15TTColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15HandlePerc, queueNowTable.Last15HandlePercColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15TSF, queueNowTable.Last15TSFColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15Handle, queueNowTable.Last15HandleColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15Abdn, queueNowTable.Last15AbdnColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15Interflow, queueNowTable.Last15InterflowColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15Unavailable, queueNowTable.Last15UnavailableColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15HandleAvg, queueNowTable.Last15HandleAvgColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_AbdnPerc, queueNowTable.AbdnPercColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_LastHourAbdnPerc, queueNowTable.LastHourAbdnPercColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_Last15AbdnPerc, queueNowTable.Last15AbdnPercColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_TotalWorktimer, queueNowTable.TotalWorktimerColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_TotalMakeBusy, queueNowTable.TotalMakeBusyColumn, alarm, true),
                                                                            new PerformanceVariable(Strings.Variable_TotalOccupancy, queueNowTable.TotalOccupancyColumn, alarm, true)};
                }
                return mPerformanceVariables;
            }
        }

        /// <summary>
        /// The displayed queues, as the alarm set-up lists them (with their configured Reporting).
        /// </summary>
        private DeviceIDItem[] DeviceIDITems()
        {
            // The ids come from QueueNowMonitorState.GetDisplayedDevices() in its order. Ids with
            // no QueueNow row are dropped, so for displayed ids {A, B} where only A has a row, one
            // item is returned.
            ApplicationData data = QueueNowMonitorState.DeviceData;
            return QueueNowMonitorState.GetDisplayedDevices()
                .Select(id => data.QueueNow.FindByPkey(id))
                .Where(row => row != null)
                .Select(row =>
                {
                    var config = data.tblConfig_Queue.FindByPkey(row.Pkey);
                    // The Reporting text comes from the queue's tblConfig_Queue row, or is empty
                    // when the queue has no config row. The name always comes from the QueueNow
                    // row.
                    return new DeviceIDItem(row.Pkey, config != null ? config.Reporting : string.Empty, row.Name);
                })
                .ToArray();
        }

        /// <summary>
        /// Shows the alarm configuration for this monitor and applies the changed alarms.
        /// </summary>
        public void SetAlarms()
        {
            // The result of this call is discarded; DeviceIDITems calls GetDisplayedDevices again.
            this.QueueNowMonitorState.GetDisplayedDevices();

            IEnumerable<DeviceIDItem> deviceItems = DeviceIDITems();

            // Stored alarms are copied into dialog items as clones, so edits made in the dialog
            // don't reach the live alarms unless the user confirms.
            MonitorAlarmItemCollection filterItems = new MonitorAlarmItemCollection();
            foreach (object obj in QueueNowMonitorState.Alarms.Keys)
            {
                AlarmCollection alarms = (AlarmCollection)(QueueNowMonitorState.Alarms[obj]);
                foreach (Alarm alarm in alarms)
                {

                    // Alarms is a non-generic dictionary whose keys are cast to Guid; a key of any
                    // other type would throw here.
                    MonitorAlarmItem filterItem = new MonitorAlarmItem((Guid)obj, alarm.Clone() as Alarm);
                    // Guid.Empty is the key for monitor-wide alarms, so their items get
                    // EntireMonitor scope. All other items keep the default scope for their queue
                    // id.
                    if ((Guid)obj == Guid.Empty)
                    { filterItem.Scope = AlarmItemScope.EntireMonitor; }
                    filterItems.Add(filterItem);
                }
            }

                VariableValueMappings mapping = new VariableValueMappings(QueueNowMonitorState.DeviceData);

                // CurrentMonitor is static, so it always points at the monitor that opened the
                // alarm dialog most recently.
                MonitorAlarmItem.CurrentMonitor = this;

                // The dialog gets the displayed queues, the cached performance variables, the
                // cloned alarms and a value mapping over the same DeviceData, typed as queue data.
                AlarmConfiguration configuration = new AlarmConfiguration(new jaltaRen.WinForm_Applications.ClientShell.Alarms.Common.AlarmConfigurationData(){ DeviceItems = deviceItems.ToList(), PerformanceVariables = PerformanceVariables.ToArray(), AlarmCollection = filterItems, AllowedAlarms = AllowedAlarms(), AlarmCreateHandler = CreateDefaultMonitorAlarmItem, ValueMapping = mapping, VariableType = eVARIABLE_TYPE.eQUEUEDATA}, true, false);

                EnumWindows(ProcessCallback, new IntPtr(GetCurrentProcessId()));

                // On any result other than OK, the stored alarms are left untouched and the dialog
                // is still disposed below.
                if (configuration.ShowDialog(Control.FromHandle(m_MainWindowHandle)) == DialogResult.OK)
                {
                    // The keys are snapshotted with ToList because entries are removed inside the
                    // loop; enumerating the live key collection while removing would throw.
                    foreach (object obj in QueueNowMonitorState.Alarms.Keys.Cast<object>().ToList())
                    {
                        AlarmCollection alarms = (AlarmCollection)QueueNowMonitorState.Alarms[obj];
                        foreach (Alarm alarm in alarms)
                        {
                            // Monitor-wide alarms are undone on each grid row separately, while
                            // alarms for one queue undo their actions with the parameterless call.
                            if (obj.Equals(Guid.Empty))
                            {
                                foreach (DataRow row in gridQueueNow.DataRows)
                                { alarm.UnperformActions(row); }
                            }
                            else
                            {
                                alarm.UnperformActions();
                            }
                        }
                        QueueNowMonitorState.Alarms.Remove(obj);
                    }

                    // Filter items are stripped from the dialog's result. The Cast below requires
                    // every remaining element to be a MonitorAlarmItem.
                    AlarmItemCollection MonitorAlarmCollection = configuration.Alarms;

                    var removedFilter = MonitorAlarmCollection.FilterItems;
                    foreach (FilterItem nf in removedFilter)
                    {
                        MonitorAlarmCollection.RemoveFilterItem(nf);
                    }

                ApplicationData.QueueNowDataTable queueNowTable = QueueNowMonitorState.DeviceData.QueueNow;
                // Keeps items whose queue still has a QueueNow row, plus all monitor-wide items.
                // An item for a queue removed while the dialog was open is dropped. The Where is
                // lazy and is evaluated during the foreach.
                var newFiltercollection = MonitorAlarmCollection.Cast<MonitorAlarmItem>().Where(alarmItem => queueNowTable.FindByPkey(alarmItem.DeviceID) != null || alarmItem.Scope == AlarmItemScope.EntireMonitor);

                foreach (MonitorAlarmItem filterItem in newFiltercollection)
                    {
                        // All monitor-wide items map to Guid.Empty and so share one collection.
                        // For example, two monitor-wide items and one item for queue Q produce
                        // keys {Empty: 2 alarms, Q: 1 alarm}.
                        Guid pKey = Guid.Empty;
                        if (filterItem.Scope != AlarmItemScope.EntireMonitor)
                            pKey = filterItem.DeviceID;

                        // A collection is created on the first alarm for a key, and later alarms
                        // for the same key are appended to it.
                        if (!this.QueueNowMonitorState.Alarms.Contains(pKey))
                            this.QueueNowMonitorState.Alarms[pKey] = new AlarmCollection();

                        AlarmCollection alarms = (AlarmCollection)this.QueueNowMonitorState.Alarms[pKey];

                        alarms.Add(filterItem.Alarm);

                        if (filterItem.Scope == AlarmItemScope.EntireMonitor)
                        {
                            // A monitor-wide alarm is evaluated once per grid row. The QueueNow
                            // row is found through the row's Pkey cell, which must hold a Guid for
                            // the cast to succeed, and qRow is null when no QueueNow row matches.
                            foreach (DataRow row in gridQueueNow.DataRows)
                            {
                                ApplicationData.QueueNowRow qRow = queueNowTable.FindByPkey((Guid)((CellRow)row).Cells[queueNowTable.PkeyColumn.ColumnName].Value);
                                filterItem.Alarm.EvaluateAndPerform(qRow, row, false);
                            }
                        }
                        else
                            filterItem.Alarm.EvaluateAndPerform(false);
                    }
                }

                // Disposed on both the OK and cancel paths, after the new alarms have been
                // applied.
                configuration.Dispose();            
        }

        /// <summary>
        /// Undoes the actions performed by the alarms of this monitor.
        /// </summary>
        public void ClearAllAlarms()
        {
            // When monitor-wide alarms exist, those are undone row by row, and each per-device
            // alarm undoes its own actions. When they don't, every stored alarm undoes its own actions.
            if (QueueNowMonitorState.Alarms.Contains(Guid.Empty))
            {
                // Only the monitor-wide undo is wrapped in try/catch. A failure there is logged,
                // and the alarms for individual queues below are still undone.
                try
                {
                    AlarmCollection entireMonitorAlarms = (AlarmCollection)QueueNowMonitorState.Alarms[Guid.Empty];
                    // Each monitor-wide alarm is undone on every grid row. With 3 rows and 2
                    // monitor-wide alarms, that is 6 UnperformActions(row) calls.
                    foreach (DataRow row in gridQueueNow.DataRows)
                    {
                        foreach (Alarm alarm in entireMonitorAlarms)
                        {
                            alarm.UnperformActions(row);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error clearing alarms in QueueNow Monitor: {0}", ex);
                }

                // Guid.Empty is skipped here because its alarms were already undone row by row
                // above.
                foreach (DictionaryEntry item in QueueNowMonitorState.Alarms)
                {
                    if (item.Key.Equals(Guid.Empty))
                        continue;
                    AlarmCollection alarms = (AlarmCollection)item.Value;
                    foreach (Alarm alarm in alarms)
                    { alarm.UnperformActions(); }
                }
            }
            else
            {
                // With no monitor-wide key, every stored alarm uses the parameterless undo. An
                // empty Alarms dictionary does nothing, and the alarms themselves stay stored in
                // both branches.
                foreach (DictionaryEntry item in QueueNowMonitorState.Alarms)
                {
                    AlarmCollection alarms = (AlarmCollection)item.Value;
                    foreach (Alarm alarm in alarms)
                    { alarm.UnperformActions(); }
                }
            }
        }

    }
}
