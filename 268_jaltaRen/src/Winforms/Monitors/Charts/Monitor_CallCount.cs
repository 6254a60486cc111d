/*
 * Shows queue statistics from the QueueNow table as a WPF column chart hosted in a WinForms
 * monitor, with one series per visible source element and one point per row of the current data
 * view, and runs threshold alarms over those values. CreateSeries rebuilds chartStatisticList and
 * the chart's series side by side, so list index i and Series[i] describe the same statistic; it
 * then evaluates alarms, and once the chart next renders, SetColorAlarms loads alarm colour ranges
 * into the statistics. State changes set m_isDirty, and the one-second poll timer then schedules a
 * value refresh that runs on the chart's next Rendered event. Column changes in QueueNow
 * re-evaluate matching alarms, while clearAlarmsList keeps alarms the user cleared quiet until
 * their value changes. The context-menu handlers and the public command methods perform the same
 * actions and write the chosen settings back to MonitorState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Interop;
using Csla;
using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.WindowsAPICodePack.Shell;
using jaltaRen.Alarms;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.BAL.Client;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Monitoring.Client;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForms.Monitors.Resources;
using Xceed.Grid;
using Xceed.Editors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers;
using jaltaRen.Framework.Common.Logging;
using Visifire.Charts;
using System.Windows.Media.Effects;
using Visifire.Commons;
using Clipboard = System.Windows.Clipboard;
using DataFormats = System.Windows.DataFormats;
using DataRow = System.Data.DataRow;
using Image = System.Windows.Controls.Image;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using Condition = jaltaRen.Alarms.Common.Condition;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Summary description for Monitor_CallCount.
    /// </summary>
    public class Monitor_CallCount : ChartMonitorBase
    {
        #region Variables
        /// <summary>
        /// Set by Initialize and StateStateChanged, and read and reset by PollTimerTick, so the
        /// chart values are refreshed at most once per timer tick after a change, however many
        /// state events arrived in between.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// One delegate instance is kept so that the same GetPropertyValue target can be handed to
        /// every bounded condition item in LoadChartFromState and to the default alarm built in
        /// ShowAlarms.
        /// </summary>
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        /// <summary>
        /// The WPF control holding the chart, legend and axes. It is placed inside elementHost1 by
        /// SetElementHostChild, and every chart setting in this class goes through it.
        /// </summary>
        private readonly Monitor_CallCountWPF userControl;
        /// <summary>
        /// Holds one observable collection per visible series, with one ChartStatistic per
        /// data-view row. The outer index matches userControl.chart.Series, and each collection is
        /// the DataSource of its series. CreateSeries clears and refills it.
        /// </summary>
        private readonly List<System.Collections.ObjectModel.ObservableCollection<ChartStatistic>> chartStatisticList;
        /// <summary>
        /// Chosen by createAxis from MonitorState.StatSelectionType. PollTimerTick uses it to
        /// choose between the time refresh (labels formatted as TimeSpan) and the plain value
        /// refresh.
        /// </summary>
        private bool isTimeSpan;
        /// <summary>
        /// Keys have the form "&lt;PropertyToEvaluate&gt; &lt;queue row Name&gt;", for example
        /// "CallsWaiting Sales". A key is added when the user clears alarms. While a key is
        /// present, EvaluateAlarms skips that alarm and SetColorAlarms leaves that bar's colour
        /// alone. QueueNowColumnChanged removes the key once the value changes.
        /// </summary>
        private readonly List<string> clearAlarmsList;
        #endregion
        #region Constructors
        /// <summary>
        /// The constructors.
        /// </summary>
        public Monitor_CallCount()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The axis limits are set to null so that the chart scales itself. CreateSeries
            // repeats this before each rebuild, because an empty rebuild pins the limits to fixed
            // values.
            userControl = new Monitor_CallCountWPF();
            userControl.xAxis.AxisMinimum = null;
            userControl.xAxis.AxisMaximum = null;
            userControl.yAxis.AxisMinimum = null;
            userControl.yAxis.AxisMaximum = null;
            chartStatisticList = new System.Collections.Generic.List<System.Collections.ObjectModel.ObservableCollection<ChartStatistic>>();
            clearAlarmsList = new List<string>();

            // The designer-built menu becomes this control's context menu. Its item names are read
            // by LegendBoxClick and ColorClick, so renaming an item changes behaviour.
            ContextMenuStrip = contextMenuStrip1;

            // create the delegate for the get property value function, this is used by alarms
            m_getPropertyValueDelegate = GetPropertyValue;
        }

        #endregion

        #region Alarm Processing
        /// <summary>
        /// Monitor Controller
        /// </summary>
        public QueueNowChartMonitorController MonitorController
        {
            // The 'as' casts give null when the base Controller or its State is of another type.
            // Every member that uses MonitorController or MonitorState therefore depends on this
            // monitor being driven by the queue-now chart controller.
            get { return Controller as QueueNowChartMonitorController; }
        }

        /// <summary>
        /// Monitor State
        /// </summary>
        public QueueNowChartMonitorState MonitorState
        {
            get { return Controller.State as QueueNowChartMonitorState; }
        }

        #endregion

        /// <summary>
        /// Initializes the monitor from its state and starts polling.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // The chart reference and the ColumnChanged handler are attached before
            // base.Initialize runs. DestroyClientForm detaches the same handler, so the two calls
            // must stay paired.
            MonitorState.Chart = userControl.chart;
            ((DataTable)MonitorState.DeviceData.QueueNow).ColumnChanged += QueueNowColumnChanged;
            base.Initialize(args, settings);
            SetRealTimeStatusControl(elementHost1);
            // LoadMonitorPropertiesFromState styles only as many series as chartStatisticList
            // holds. Series built before this call get labels and selection from the state, and an
            // empty list leaves series styling alone.
            LoadMonitorPropertiesFromState();
            // Alarms loaded from saved state get their property delegate, their action owners and
            // their target rows here, and they are evaluated once before polling starts.
            LoadChartFromState();
            // Marking the monitor dirty makes the first timer tick push current values into the
            // chart, even if no state change has arrived yet.
            m_isDirty = true;
            pollTimer.Start();
        }

        #region IViewPropertiesContext Members

        /// <summary>
        /// Returns no context menu.
        /// </summary>
        public object GetContextMenu()
        {
            // Always returns null. The monitor's own menu is attached through the ContextMenuStrip
            // property in the constructor instead.
            return null;
        }

        #endregion

        #region IWorkspaceViewSecurity Members

        /// <summary>
        /// Close the monitor inside the window 
        /// </summary>
        public void DestroyClientForm()
        {
            // The m_bMonitorDestroyed flag makes this method run its teardown once, because it is
            // reached both from Dispose and from any direct caller.
            if (!m_bMonitorDestroyed)
            {
                // Each displayed device key is handed to the controller for removal, and then the
                // ColumnChanged subscription made in Initialize is dropped, so later table edits
                // no longer reach this monitor.
                IList<Guid> AlarmkeyList = MonitorController.MonitorState.GetDisplayedDevices();
                foreach (Guid key in AlarmkeyList)
                {
                    MonitorController.RemoveMonitor(key);
                }
                ((DataTable)MonitorState.DeviceData.QueueNow).ColumnChanged -= QueueNowColumnChanged;
                m_bMonitorDestroyed = true;
            }
        }

        #endregion

        public void ChartDisconnected(bool disconnected)
        {
            // The first statistic serves as a sample of the current flag. The loop over all
            // statistics runs only when that sample differs from the requested value, so repeated
            // calls with the same value do nothing. An empty list is skipped by the Count checks.
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0 && chartStatisticList[0][0].Disconnected != disconnected)
            {
                foreach (ChartStatistic statistic in chartStatisticList.SelectMany(t => t))
                {
                    statistic.Disconnected = disconnected;
                }
            }
        }

        public void SetElementHostChild(bool set)
        {
            // Passing false detaches the WPF control from the host without disposing it, and
            // passing true reattaches the same instance, so the chart keeps its series between the
            // two calls.
            elementHost1.Child = set ? userControl : null;
        }

        public void AlarmsCommand(string command)
        {
            // Commands are lowercased, so "Clear" and "CLEAR" behave alike. Any word other than
            // clear or set is ignored.
            string commandString = command.ToLower();
            switch (commandString)
            {
                case "clear":
                    ClearAlarms();
                    break;
                case "set":
                    // ShowAlarms builds its default condition from QueueNow[0], so the dialog is
                    // opened only when the table has at least one row.
                    if (MonitorState.DeviceData.QueueNow.Any())
                    {
                        ShowAlarms();
                    }
                    break;
            }
        }

        public bool PointsLabelChecked()
        {
            return MonitorState.PointsLabel;
        }

        public void PointsLabelCommand()
        {
            // Toggles the menu check mark and the persisted PointsLabel setting together, so
            // LoadMonitorPropertiesFromState can restore the same state later.
            if (points_label.Checked)
            {
                points_label.Checked = false;
                MonitorState.PointsLabel = false;
            }
            else
            {
                points_label.Checked = true;
                MonitorState.PointsLabel = true;
            }

            // The loop bound is chartStatisticList.Count, so the trailing dummy series added by
            // CreateSeries is not touched. 'LabelEnabled != true' turns true into false, and both
            // false and null into true.
            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].LabelEnabled = userControl.chart.Series[i].LabelEnabled != true;
            }
        }

        public bool LegendChecked()
        {
            return MonitorState.LegendVisible;
        }

        public void LegendCommand(string command)
        {
            // Input is lowercased, but the stored LegendPosition uses capitalised words ("Left",
            // "Bottom", "Top", "Right"), which are the exact values that
            // LoadMonitorPropertiesFromState switches on.
            string commandString = command.ToLower();
            switch (commandString)
            {
                case "enabled":
                    if (legend_enabled.Checked)
                    {
                        legend_enabled.Checked = false;
                        userControl.legend.Enabled = false;
                        MonitorState.LegendVisible = false;
                    }
                    else
                    {
                        legend_enabled.Checked = true;
                        userControl.legend.Enabled = true;
                        MonitorState.LegendVisible = true;
                    }
                    break;
                case "left":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    MonitorState.LegendPosition = "Left";
                    break;
                case "bottom":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Bottom";
                    break;
                case "top":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Top";
                    break;
                case "right":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    MonitorState.LegendPosition = "Right";
                    break;
            }

        }

        public void ColorCommand(string command)
        {
            // The command string is used directly as the chart's ColorSet name and is saved
            // unchanged, so it must be a colour set name the chart accepts, such as the names of
            // the colour menu items.
            userControl.chart.ColorSet = command;
            MonitorState.Color = command;
        }

        public void PropertiesCommand()
        {
            MonitorController.ShowProperties();
        }

        #region Private Methods

        #region Overrides

        /// <summary>
        /// Make sure the monitor is cleaned up correctly
        /// </summary>
        /// <param name="disposing">disposing or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Teardown runs only on the disposing path, so event unsubscription and controller
                // cleanup do not run from a finalizer. DestroyClientForm guards itself against
                // running twice.
                DestroyClientForm();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The device objects.
        /// </summary>
        protected override System.Collections.IEnumerable GetDeviceObjects()
        {
            // Returns the full QueueNow row collection, not the filtered CurrentDataView that the
            // chart draws from.
            return MonitorState.DeviceData.QueueNow.Rows;
        }


        /// <summary>
        /// Setup the charts.
        /// </summary>
        protected override void SetupChart()
        {
            // An empty title keeps the form's existing Text. CreateSeries then rebuilds every
            // series from the current state.
            if (!string.IsNullOrEmpty(MonitorState.Title))
            {
                Text = MonitorState.Title;
            }
            CreateSeries();
        }

        /// <summary>
        /// State changed events.
        /// </summary>
        protected override void StateStateChanged(object sender, StateChangedEventArgs e)
        {
            // The switch runs inside CccObjectModel.Invoke with a MethodInvoker, and m_isDirty is
            // set after that call whatever the key is, so the next poll tick refreshes values even
            // for keys not handled here.
            CccObjectModel.Invoke(new MethodInvoker(() =>
            {
                switch (e.Key)
                {
                    // A change to the displayed devices first refreshes the data view, because
                    // CreateSeries reads CurrentDataView for its rows. Series data changes rebuild
                    // the chart without refreshing the view, and property changes only restyle it.
                    case "DisplayedDevices":
                        MonitorState.UpdateDataView();
                        CreateSeries();
                        LoadMonitorPropertiesFromState();
                        break;
                    case "SeriesData":
                        CreateSeries();
                        LoadMonitorPropertiesFromState();
                        break;
                    case "MonitorProperties":
                        LoadMonitorPropertiesFromState();
                        break;
                }
            }));

            m_isDirty = true;
        }
        #endregion


        void QueueNowColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The changed row is matched against the monitored view by Pkey, so edits to queues
            // this monitor does not display are ignored.
            bool isPresent = MonitorState.CurrentDataView.Cast<DataRowView>()
                                .Select(dataRowView => (QueueNowRow)dataRowView.Row)
                                .Any(dataRow => dataRow.Pkey == ((QueueNowRow)e.Row).Pkey);
            //Update monitor when monitored queue row changes
            if (isPresent)
            {
                // The first element of the controller's key for the row selects the alarm bucket.
                // A null key ends handling.
                object filter = MonitorController.getKeyForRow(e.Row)[0];
                if (filter != null)
                {
                    // Monitor-wide alarms are stored under Guid.Empty. When that key exists, the
                    // else-if means per-queue alarms are not evaluated by this handler for the
                    // change.
                    if (MonitorState.Alarms.Contains(Guid.Empty))
                    {
                        AlarmCollection allalarms = (AlarmCollection)MonitorState.Alarms[Guid.Empty];
                        // Maps a property name to the result of the first evaluation of an alarm
                        // on that property during this event. It is created fresh for each event
                        // and for each branch.
                        Hashtable alarmInfo = new Hashtable();
                        foreach (Alarm alarm in allalarms)
                        {
                            // Only the first item of the first condition is compared with the
                            // changed column, so an alarm reacts to one property. If the table
                            // holds no pending changes, the return leaves the whole handler and
                            // skips the remaining alarms.
                            if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate == e.Column.ColumnName)
                            {
                                //check if any value has been changed if not return
                                if (((DataTable)MonitorState.DeviceData.QueueNow).GetChanges() == null)
                                    return;
                                    
                                // Starts false and becomes true only when a TimeSpan, double or
                                // int value of the column differs between the copy from GetChanges
                                // and e.Row. Columns of other types never trigger evaluation here.
                                bool rowchanged = false;
                                // GetChanges returns a copy table, and its rows with the same Pkey
                                // as the edited row are scanned. Each typed branch breaks after
                                // its comparison, so at most one matching row is examined.
                                foreach (QueueNowRow row in ((QueueNowDataTable)((DataTable)MonitorState.DeviceData.QueueNow).GetChanges()).AsEnumerable().Where(row => row.Pkey == ((QueueNowRow)e.Row).Pkey))
                                {
                                    // The value's runtime type picks the cast. A DBNull or string
                                    // value fails all three tests, and the loop moves on to the
                                    // next matching row, if there is one.
                                    if (e.Row[e.Column.ColumnName] is TimeSpan)
                                    {
                                        TimeSpan oldvalue = (TimeSpan)row[e.Column.ColumnName];
                                        TimeSpan newvalue = (TimeSpan)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                    if (e.Row[e.Column.ColumnName] is double)
                                    {
                                        double oldvalue = (double)row[e.Column.ColumnName];
                                        double newvalue = (double)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                    if (e.Row[e.Column.ColumnName] is int)
                                    {
                                        int oldvalue = (int)row[e.Column.ColumnName];
                                        int newvalue = (int)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                }

                                // Worked example of the alarmInfo flag: the first CallsWaiting
                                // alarm finds no entry, is evaluated with true, and stores its
                                // result. If it returns true, later CallsWaiting alarms in this
                                // event get false and store nothing. If it returns false, the next
                                // alarm is evaluated with true again and overwrites the entry.
                                if (rowchanged)
                                {
                                    bool isalarmInforPresent = false;
                                    string performanceVariablename = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                    if (alarmInfo.ContainsKey(performanceVariablename))
                                    {
                                        isalarmInforPresent = (bool)alarmInfo[performanceVariablename];
                                    }
                                    // A value change removes the cleared key for this property and
                                    // queue, so an alarm the user cleared becomes active again and
                                    // its colour returns on the next SetColorAlarms pass.
                                    if (clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)e.Row).Name))
                                        clearAlarmsList.Remove(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)e.Row).Name);

                                    // Monitor-wide alarms have no fixed target, so the changed row
                                    // is passed in explicitly as both row arguments.
                                    var isalarmRaised = alarm.EvaluateAndPerform(e.Row, e.Row, !isalarmInforPresent);

                                    if (!isalarmInforPresent)
                                        alarmInfo[performanceVariablename] = isalarmRaised;

                                }
                            }
                        }

                    }
                    else if (MonitorState.Alarms.Contains(filter))
                    {
                        // Per-queue alarms follow the same steps as the monitor-wide branch above.
                        // The difference is the evaluation call at the end, which relies on the
                        // condition target set in LoadChartFromState or ShowAlarms.
                        AlarmCollection alarmCollection = (AlarmCollection)MonitorState.Alarms[filter];
                        Hashtable alarmInfo = new Hashtable();
                        foreach (Alarm alarm in alarmCollection)
                        {
                            if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate == e.Column.ColumnName)
                            {

                                //check if any value has been changed if not return
                                if (((DataTable)MonitorState.DeviceData.QueueNow).GetChanges() == null)
                                    return;

                                bool rowchanged = false;
                                foreach (QueueNowRow row in ((QueueNowDataTable)((DataTable)MonitorState.DeviceData.QueueNow).GetChanges()).AsEnumerable().Where(row => row.Pkey == ((QueueNowRow)e.Row).Pkey))
                                {
                                    if (e.Row[e.Column.ColumnName] is TimeSpan)
                                    {
                                        TimeSpan oldvalue = (TimeSpan)row[e.Column.ColumnName];
                                        TimeSpan newvalue = (TimeSpan)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                    if (e.Row[e.Column.ColumnName] is double)
                                    {
                                        double oldvalue = (double)row[e.Column.ColumnName];
                                        double newvalue = (double)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                    if (e.Row[e.Column.ColumnName] is int)
                                    {
                                        int oldvalue = (int)row[e.Column.ColumnName];
                                        int newvalue = (int)e.Row[e.Column.ColumnName];
                                        if (oldvalue != newvalue)
                                            rowchanged = true;
                                        break;
                                    }
                                }

                                if (rowchanged)
                                {
                                    bool isalarmInforPresent = false;
                                    string performanceVariablename = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                    if (alarmInfo.ContainsKey(performanceVariablename))
                                    {
                                        isalarmInforPresent = (bool)alarmInfo[performanceVariablename];
                                    }
                                    if (clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)e.Row).Name))
                                        clearAlarmsList.Remove(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)e.Row).Name);

                                    // Uses the overload without a row because the alarm's
                                    // condition is already bound to this queue's row.
                                    var isalarmRaised = alarm.EvaluateAndPerform(!isalarmInforPresent);

                                    if (!isalarmInforPresent)
                                        alarmInfo[performanceVariablename] = isalarmRaised;

                                }

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clear the chart alarm colours and undo the alarm actions.
        /// </summary>
        private void ClearAlarms()
        {
            // Sets Color to null on every bar first. The alarm bookkeeping is then updated so that
            // later evaluation passes do not colour them again.
            foreach (ChartStatistic stat in chartStatisticList.SelectMany(t => t))
            {
                stat.Color = null;
            }
            // When monitor-wide alarms exist, only they are cleared, once per row in the current
            // view. The per-queue branch runs only when no Guid.Empty bucket is present.
            if (MonitorState.Alarms.Contains(Guid.Empty))
            {
                AlarmCollection alarms = (AlarmCollection)MonitorState.Alarms[Guid.Empty];
                foreach (Alarm alarm in alarms)
                {
                    foreach (DataRowView dataRowView in MonitorState.CurrentDataView)
                    {
                        //Adding Clear Alarm List when the alarm is clear in a monitor
                        QueueNowRow queueNowrow = (QueueNowRow)dataRowView.Row;
                        // The key is built from the same property name and row Name that
                        // QueueNowColumnChanged and EvaluateAlarms use, so all three methods
                        // agree. A duplicate check keeps one entry per property and queue.
                        if (!(clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + (queueNowrow).Name)))
                            clearAlarmsList.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + (queueNowrow).Name);
                        alarm.UnperformActions(queueNowrow);
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry alarmItem in MonitorState.Alarms)
                {
                    AlarmCollection alarmCollection = (AlarmCollection)alarmItem.Value;
                    foreach (Alarm alarm in alarmCollection)
                    {
                        // Alarms whose condition has no target row are skipped, because the key
                        // needs the target row's Name.
                        if (alarm.Conditions[0].ConditionTarget != null)
                        {
                            //Adding Clear Alarm List when the alarm is clear in a monitor
                            if (!(clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)alarm.Conditions[0].ConditionTarget).Name)))
                                clearAlarmsList.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)alarm.Conditions[0].ConditionTarget).Name);
                            alarm.UnperformActions();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load monitor properties.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            // Works in both directions: a saved title renames the form, and a missing title is
            // filled from the form's current Text, so MonitorState.Title is not empty afterwards.
            if (!string.IsNullOrEmpty(MonitorState.Title))
            {
                Text = MonitorState.Title;
            }
            else
            {
                MonitorState.Title = Text;
            }

            userControl.legend.Enabled = MonitorState.LegendVisible;
            legend_enabled.Checked = MonitorState.LegendVisible;
            // Walks only the real series. points_label.Checked is written inside the loop, so with
            // no series the menu check mark keeps its previous value.
            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].SelectionEnabled = (MonitorState.Highlight);
                userControl.chart.Series[i].LabelEnabled = MonitorState.PointsLabel;
                points_label.Checked = MonitorState.PointsLabel;
            }

            // Animated drives both AnimatedUpdate and AnimationEnabled, so the two chart flags
            // cannot be set independently from the state.
            userControl.chart.View3D = MonitorState.View3D;
            userControl.chart.AnimatedUpdate = MonitorState.Animated;
            userControl.chart.AnimationEnabled = MonitorState.Animated;

            // The values are matched case-sensitively against the words written by LegendCommand
            // and LegendBoxClick. Any other value, including null, leaves the legend where it is.
            switch (MonitorState.LegendPosition)
            {
                case "Bottom":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    break;
                case "Top":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    break;
                case "Left":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    break;
                case "Right":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    break;
            }

            // A null colour keeps the chart's current ColorSet instead of resetting it.
            if (MonitorState.Color != null)
            {
                userControl.chart.ColorSet = MonitorState.Color;
            }
            // Trend lines are removed before being rebuilt, so repeated state loads do not stack
            // duplicates.
            userControl.chart.TrendLines.Clear();
            if (MonitorState.TrendLineColor != null)
            {
                // TrendLineColor, TrendLineValue, TrendLineThickness and TrendLineText are read
                // with the same index i, so they are parallel lists. The colour list sets the
                // count, and the other lists need at least as many entries.
                for (int i = 0; i < MonitorState.TrendLineColor.Count; i++)
                {
                    System.Drawing.Color color = MonitorState.TrendLineColor[i];
                    // Converts the WinForms colour to a WPF brush channel by channel, keeping
                    // alpha. The same brush is used for the label text and the line.
                    SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));

                    TrendLine line = new TrendLine
                    {
                        Value = MonitorState.TrendLineValue[i],
                        LabelFontColor = brush,
                        LineColor = brush, LineThickness = MonitorState.TrendLineThickness[i],
                        LabelText = MonitorState.TrendLineText[i]
                    };

                    userControl.chart.TrendLines.Add(line);
                }

            }
        }

        /// <summary>
        /// Load charts from monitor state.
        /// </summary>
        private void LoadChartFromState()
        {
            if (MonitorState.ChartTemplate != null)
            {
                // Sets the template's Position to 0 when a template is present.
                MonitorState.ChartTemplate.Position = 0;
            }

            // The owner for alarm actions is found through the process's main window handle, not
            // through this control's parent chain.
            Form monitorHost = (Form)Control.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

            foreach (Guid filter in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[filter];
                foreach (Alarm alarm in alarmCollection)
                {
                    // Every bounded condition item across all of the alarm's conditions gets the
                    // shared delegate, so it reads values through GetPropertyValue.
                    foreach (BoundedConditionItem conditionItem in alarm.Conditions.SelectMany(condition => condition.ConditionItems).OfType<BoundedConditionItem>())
                    {
                        conditionItem.GetPropertyValueDelegate = m_getPropertyValueDelegate;
                    }

                    foreach (IAction action in alarm.Actions)
                    {
                        // Bring-to-front actions get this monitor and the main window.
                        // Notification actions get the same owner plus a value-mapping table built
                        // from the device data.
                        if (action is BringToFrontAction)
                        {
                            BringToFrontAction bringToFront = action as BringToFrontAction;
                            bringToFront.Monitor = this;
                            bringToFront.RestoreTarget = monitorHost;
                        }
                        else if (action is NotificationAction)
                        {
                            NotificationAction notification = action as NotificationAction;
                            notification.NotificationOwner = monitorHost;
                            notification.VariableValueMappings = new VariableValueMappings(MonitorState.DeviceData);
                        }
                    }

                    // Monitor-wide alarms are checked against each row in the current view.
                    // Per-queue alarms have every condition pointed at the row whose Pkey equals
                    // the bucket key, and are then evaluated once.
                    if (filter.Equals(Guid.Empty))
                    {
                        foreach (DataRowView dataRowView in MonitorState.CurrentDataView)
                        {
                            DataRow dataRow = dataRowView.Row;
                            alarm.EvaluateAndPerform(dataRow, dataRow, false);
                        }
                    }
                    else
                    {
                        foreach (Condition condition in alarm.Conditions)
                        {
                            // FindByPkey gives null when the queue is no longer in QueueNow, which
                            // leaves the condition without a target. EvaluateAlarms and
                            // ClearAlarms skip such alarms.
                            condition.ConditionTarget = MonitorState.DeviceData.QueueNow.FindByPkey((Guid)filter);
                        }
                        alarm.EvaluateAndPerform(false);
                    }

                }
            }
        }

        /// <summary>
        /// Sets Color of a column graph.
        /// </summary>
        private void SetColorAlarms()
        {
            // Holds one entry per bar position, taken from the first series' x-axis labels. An
            // entry stays null when no QueueNow row has that name.
            DeviceIDItem[] Rows;

            #region Construct CellInfo array
            if (chartStatisticList.Count > 0)
            {
                Rows = new DeviceIDItem[chartStatisticList[0].Count];
                for (int j = 0; j < chartStatisticList[0].Count; j++)
                {
                    for (int i = 0; i < ((DataTable)MonitorState.DeviceData.QueueNow).Rows.Count; i++)
                    {
                        // Bars are tied to queue rows by Name, the value CreateSeries used for
                        // AxisXLabel, and the first matching row wins.
                        if (MonitorState.DeviceData.QueueNow[i].Name == chartStatisticList[0][j].AxisXLabel)
                        {
                            QueueNowRow row = MonitorState.DeviceData.QueueNow[i];

                            // The node name is looked up through FKNode in the enterprise node
                            // table, so every charted queue needs a node row there.
                            DeviceIDItem deviceitem = new DeviceIDItem(row.Pkey, row.Reporting, row.Name, MonitorState.DeviceData.tblEnterpriseConfig_Node.FindByPkey(row.FKNode).Name);
                            Rows[j] = deviceitem;
                            break;
                        }
                    }
                }
            }
            else
            {
                Rows = new DeviceIDItem[0];
            }
            #endregion


            // The alarm keys are copied into an array and then looped over.
            object[] keys = new object[MonitorState.Alarms.Keys.Count];
            MonitorState.Alarms.Keys.CopyTo(keys, 0);
            foreach (object key in keys)
            {
                AlarmCollection alarms = (AlarmCollection)MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // Each alarm is cloned before being wrapped, so reading its bounds and colour
                    // here leaves the stored alarm untouched.
                    ChartAlarmItem alarmItem = new ChartAlarmItem((Guid)key, alarm.Clone() as Alarm);
                    // Only alarms that name a variable and whose foreground colour is a boxed int
                    // add colour ranges. Other colour values, such as DBNull, are skipped.
                    if (alarmItem.PerformanceVariableName != null && alarmItem.ForegroundColor.GetType().ToString() == "System.Int32")
                    {
                        int index = -1;
                        // Finds the series whose statistics carry the alarm's variable name. Empty
                        // series are passed over, and -1 means the variable is not charted.
                        for (int i = 0; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count > 0 && chartStatisticList[i][0].Name ==
                                alarmItem.PerformanceVariableName)
                            {
                                index = i;
                                break;
                            }
                        }

                        if (index != -1)
                        {
                            // A bar gets the range when its queue is the alarm's device, when the
                            // alarm covers the whole monitor, or when its device id is Guid.Empty.
                            foreach (var item in Rows.Where(new Func<DeviceIDItem, bool>(t => t.PKey == alarmItem.DeviceID || alarmItem.Scope == AlarmItemScope.EntireMonitor || alarmItem.DeviceID == Guid.Empty)))
                            {
                                for (int i = 0; i < chartStatisticList[index].Count; i++)
                                {
                                    if (chartStatisticList[index][i].AxisXLabel == item.Name)
                                    {
                                        // The int colour is read as ARGB and copied into a WPF
                                        // brush. Colour, lower bound and upper bound are appended
                                        // together, so AlarmColor, ConditionFrom and ConditionTo
                                        // stay the same length.
                                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)alarmItem.ForegroundColor);
                                        chartStatisticList[index][i].AlarmColor.Add(new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B)));
                                        // TimeSpan bounds are stored in minutes to match the chart
                                        // values, so 00:05:00 becomes 5.0. Any other bound must be
                                        // a boxed int, so 3 becomes 3.0.
                                        if (alarmItem.LowerBound is TimeSpan)
                                        {
                                            TimeSpan spanFrom = (TimeSpan)alarmItem.LowerBound;
                                            chartStatisticList[index][i].ConditionFrom.Add((double)spanFrom.TotalMinutes);
                                        }
                                        else
                                        {
                                            chartStatisticList[index][i].ConditionFrom.Add(Convert.ToDouble((int)alarmItem.LowerBound));
                                        }

                                        if (alarmItem.UpperBound is TimeSpan)
                                        {
                                            TimeSpan spanTo = (TimeSpan)alarmItem.UpperBound;
                                            chartStatisticList[index][i].ConditionTo.Add((double)spanTo.TotalMinutes);
                                        }
                                        else
                                        {
                                            chartStatisticList[index][i].ConditionTo.Add(Convert.ToDouble((int)alarmItem.UpperBound));
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Statistic Name plus AxisXLabel forms the same "<property> <queue>" key used in
            // clearAlarmsList, so bars of cleared alarms keep their cleared colour.
            foreach (ChartStatistic chartStat in chartStatisticList.SelectMany(statistics => statistics))
            {
                if (!clearAlarmsList.Contains(chartStat.Name + " " + chartStat.AxisXLabel))
                    chartStat.updateColorAlarms();
            }
        }

        /// <summary>
        /// Creates series labels
        /// </summary>
        private void CreateSeriesLabels()
        {
            // Legend captions come from the column-name resources. ResourceManager returns null
            // for a missing key, which leaves that series with no legend text.
            ResourceManager rm = Columnnames.ResourceManager;

            // The series marker is removed from every QueueNow column first, so only columns
            // charted after this rebuild carry it. ShowAlarms offers alarm variables for those
            // columns.
            foreach (DataColumn column in MonitorState.DeviceData.QueueNow.Columns)
            {
                column.ExtendedProperties.Remove(c_SERIESKEY);
            }

            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                // Series names are QueueNow column names, set in CreateSeries, so they index the
                // table's columns directly. A series named "CallsWaiting" takes the resource
                // "CallsWaiting_Full" and stores its series index on that column.
                string statisticKey = userControl.chart.Series[i].Name;
                userControl.chart.Series[i].LegendText = rm.GetString(MonitorState.DeviceData.QueueNow.Columns[statisticKey].ColumnName + "_Full");
                MonitorState.DeviceData.QueueNow.Columns[statisticKey].ExtendedProperties[c_SERIESKEY] = i;
            }
        }

        /// <summary>
        /// Create series data.
        /// </summary>
        private void CreateSeries()
        {
            // The one-shot Rendered handler applies alarm colours after the rebuilt series have
            // drawn. AlarmUpdate removes itself, so each rebuild adds one handler.
            userControl.chart.Rendered += AlarmUpdate;
            userControl.xAxis.AxisMinimum = null;
            userControl.xAxis.AxisMaximum = null;
            userControl.yAxis.AxisMinimum = null;
            userControl.yAxis.AxisMaximum = null;
            // The statistics and the series are cleared together to keep their indices aligned.
            // New ChartStatistic objects start with empty alarm range lists, which SetColorAlarms
            // fills.
            chartStatisticList.Clear();
            userControl.chart.Series.Clear();

            // The axis type must be chosen before the series are filled, because createAxis also
            // sets isTimeSpan for polling.
            createAxis();
            int counter = 0;

            // Series order follows the rows of tblSourceElements, and hidden rows are skipped, so
            // counter equals the index of the series being added.
            foreach (DSSourceData.tblSourceElementsRow seriesRow in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (seriesRow.Visible)
                {
                    DataSeries dataSeries = new DataSeries();
                    // Each mapping binds a ChartStatistic property of the same name to the data
                    // point, so YValue, AxisXLabel, Name and Color on a statistic drive its bar.
                    DataMapping dataValues = new DataMapping() { MemberName = "YValue", Path = "YValue" };
                    dataSeries.DataMappings.Add(dataValues);
                    dataValues = new DataMapping() { MemberName = "AxisXLabel", Path = "AxisXLabel" };
                    dataSeries.DataMappings.Add(dataValues);
                    dataValues = new DataMapping() { MemberName = "Name", Path = "Name" };
                    dataSeries.DataMappings.Add(dataValues);
                    dataValues = new DataMapping() { MemberName = "Color", Path = "Color" };
                    dataSeries.DataMappings.Add(dataValues);

                    dataSeries.Legend = "legend";
                    dataSeries.ShowInLegend = true;
                    dataSeries.Enabled = true;

                    var ChartStatisticsCollection = new System.Collections.ObjectModel.ObservableCollection<ChartStatistic>();

                    for (int index = 0; index < MonitorState.CurrentDataView.Count; index++)
                    {
                        // Reads the series column from each view row.
                        double dataValue = Convert.ToDouble(MonitorState.CurrentDataView[index][seriesRow.Name]);
                        // The TimeSpan.MinValue-in-minutes and double.MinValue markers become -1,
                        // so a value of double.MinValue is drawn as -1 while 42 stays 42.
                        dataValue = (dataValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || dataValue == double.MinValue) ? -1 : dataValue;
                        // Name records the source column and AxisXLabel the queue row's Name.
                        // SetColorAlarms and ShowAlarms later find bars and series through these
                        // two strings.
                        ChartStatisticsCollection.Add(new ChartStatistic() { YValue = dataValue, Name = seriesRow.Name, AxisXLabel = MonitorState.CurrentDataView[index]["Name"].ToString() });
                    }

                    chartStatisticList.Add(ChartStatisticsCollection);
                    // The series is bound to the collection just stored at index counter, so later
                    // edits to its statistics reach the chart through the binding.
                    dataSeries.DataSource = chartStatisticList[counter];
                    dataSeries.Name = seriesRow.Name;
                    dataSeries.LegendText = seriesRow.Name;
                    // The tooltip uses chart placeholders for the legend text, the x label and the
                    // y value. TimeSpan charts replace it per point below.
                    dataSeries.ToolTipText = "#LegendText\n#AxisXLabel\n#YValue";
                    userControl.chart.Series.Add(dataSeries);

                    counter++;
                }
            }

            // Time charts get readable labels: each point's tooltip and label show the value as a
            // TimeSpan.
            if (MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                foreach (DSSourceData.tblSourceElementsRow seriesRow in MonitorState.SeriesData.tblSourceElements.Rows)
                {
                    if (seriesRow.Visible)
                    {
                        for (int i = 0; i < chartStatisticList.Count; i++)
                        {
                            // An empty statistics list stops the search for this source row.
                            if (chartStatisticList[i].Count <= 0)
                            {
                                break;
                            }

                            if (chartStatisticList[i][0].Name == seriesRow.Name)
                            {
                                for (int index = 0; index < chartStatisticList[i].Count; index++)
                                {
                                    // Re-reads the same view value and applies the same -1 mapping
                                    // as the fill loop, so the label matches the bar.
                                    double dataValue = Convert.ToDouble(MonitorState.CurrentDataView[index][seriesRow.Name]);
                                    dataValue = (dataValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || dataValue == double.MinValue) ? -1 : dataValue;
                                    DataPoint dataPoint = userControl.chart.Series[i].DataPoints[index] as DataPoint;
                                    if (dataPoint != null)
                                    {
                                        // The value is in minutes, so 90 is shown as "01:30:00"
                                        // and the -1 marker as "-00:01:00".
                                        dataPoint.ToolTipText = "#LegendText\n#AxisXLabel\n" + TimeSpan.FromMinutes(dataValue);
                                        dataPoint.LabelText = TimeSpan.FromMinutes(dataValue).ToString();
                                        // Time labels are turned to -90, which sets the label
                                        // angle on the data point.
                                        dataPoint.LabelAngle = -90;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            //Need to add 1 series as visifire plugin fails to produce graph
            DataSeries dataSeries1 = new DataSeries() { ShowInLegend = false };
            // The extra series is appended after the real ones, so the real series keep indices 0
            // to n-1 matching chartStatisticList. It is hidden from the legend.
            userControl.chart.Series.Add(dataSeries1);
            // Checks whether no series, the extra one included, has data points yet.
            bool datapFlag = userControl.chart.Series.All(t => t.DataPoints.Count <= 0);
            if (datapFlag)
            {
                chartStatisticList.Clear();
                userControl.chart.Series.Clear();
                // With nothing to show, all series are removed and the axes are pinned to x 0..0
                // and y 0..1. The next rebuild resets them to null.
                userControl.xAxis.AxisMinimum = 0;
                userControl.xAxis.AxisMaximum = 0;
                userControl.yAxis.AxisMinimum = 0;
                userControl.yAxis.AxisMaximum = 1;
            }
            // Labels come after the empty check, so an emptied chart also clears every column's
            // series marker.
            CreateSeriesLabels();

            // Alarm evaluation runs after the rebuild, so alarms see the new rows and skip entries
            // in clearAlarmsList.
            EvaluateAlarms();
        }

        /// <summary>
        /// Evaluate monitor alarms
        /// </summary>
        private void EvaluateAlarms()
        {
            // evaluate the alarms
            foreach (Guid filter in MonitorController.MonitorState.Alarms.Keys)
            {
                // Same bucket split as LoadChartFromState: Guid.Empty holds monitor-wide alarms,
                // checked per view row, and other keys hold per-queue alarms with a bound target.
                AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[filter];
                foreach (Alarm alarm in alarmCollection)
                {
                    if (filter.Equals(Guid.Empty))
                    {
                        foreach (DataRowView dataRowView in MonitorState.CurrentDataView)
                        {
                            QueueNowRow queueNowrow = (QueueNowRow)dataRowView.Row;
                            // Only alarms whose "<property> <queue>" key is not in clearAlarmsList
                            // are evaluated, so cleared alarms stay silent until
                            // QueueNowColumnChanged removes the key.
                            if (!(clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + (queueNowrow).Name)))
                                alarm.EvaluateAndPerform(queueNowrow, queueNowrow, false);
                        }
                    }
                    else
                    {
                        // A per-queue alarm needs a target row. Without one it is not evaluated,
                        // because the key cannot be formed.
                        if (alarm.Conditions[0].ConditionTarget != null && !(clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueNowRow)alarm.Conditions[0].ConditionTarget).Name)))
                            alarm.EvaluateAndPerform(false);
                    }
                }
            }
        }

        private void AlarmUpdate(object sender, EventArgs e)
        {
            // Unsubscribes before working, so colours are applied once per CreateSeries call and
            // not on every redraw.
            userControl.chart.Rendered -= AlarmUpdate;
            SetColorAlarms();
        }
        /// <summary>
        /// Create z axis for chart based upon selection
        /// </summary>
        private void createAxis()
        {
            // The axis type follows the selected statistic type: double gives a percentage axis,
            // TimeSpan gives a time axis scaled to the largest value, and any other type gives an
            // integer axis.
            if (MonitorState.StatSelectionType == typeof(double))
            {
                userControl.setPercentageAxis();
                isTimeSpan = false;
            }
            else if (MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                userControl.setTimeAxis(GetTimeMax());
                isTimeSpan = true;
            }
            else
            {
                userControl.setIntegerAxis();
                isTimeSpan = false;
            }
        }

        /// <summary>
        /// Get Max value of time
        /// </summary>
        private double GetTimeMax()
        {
            // Starts at 0, so a view whose values are all negative, such as the -1 marker, yields
            // 0. With values 3.5, 12 and -1, the result is 12.
            double MaxValue = 0;
            foreach (DSSourceData.tblSourceElementsRow seriesRow in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (seriesRow.Visible)
                {
                    for (int j = 0; j < MonitorState.CurrentDataView.Count; j++)
                    {
                        // Reads raw view values without the -1 mapping used elsewhere, across
                        // every visible series.
                        double dataValue = Convert.ToDouble(MonitorState.CurrentDataView[j][seriesRow.Name]);
                        if (dataValue > MaxValue)
                        {
                            MaxValue = dataValue;
                        }
                    }
                }
            }

            return MaxValue;
        }

        /// <summary>
        /// Update time based series
        /// </summary>
        private void updateTimeSeries()
        {
            // The time axis is rescaled to the current maximum, and the point values are copied on
            // the next render by TimeColumnRendered.
            userControl.setTimeAxis(GetTimeMax());
            userControl.chart.Rendered += TimeColumnRendered;
        }

        /// <summary>
        /// Invoked when timebased Chart is rendered
        /// </summary>
        private void TimeColumnRendered(object sender, EventArgs e)
        {
            // The handler removes itself first, so each poll tick that finds the monitor dirty
            // triggers one refresh pass.
            userControl.chart.Rendered -= TimeColumnRendered;
            try
            {
                // Statistic [i][j] is compared with view row j. An IndexOutOfRangeException, such
                // as one from reading past the end of the view, ends the pass quietly and keeps
                // the values already written.
                for (int i = 0; i < chartStatisticList.Count; i++)
                {
                    for (int j = 0; j < chartStatisticList[i].Count; j++)
                    {
                        double dataValue = Convert.ToDouble(MonitorState.CurrentDataView[j][chartStatisticList[i][0].Name]);
                        dataValue = (dataValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || dataValue == double.MinValue) ? -1 : dataValue;
                        // Only changed values are written, and their labels and tooltips are
                        // rebuilt in the same TimeSpan form that CreateSeries uses.
                        if (chartStatisticList[i][j].YValue != dataValue)
                        {
                            chartStatisticList[i][j].YValue = dataValue;
                            DataPoint dataPoint = userControl.chart.Series[i].DataPoints[j] as DataPoint;
                            if (dataPoint != null)
                            {
                                dataPoint.ToolTipText = "#LegendText\n#AxisXLabel\n" + TimeSpan.FromMinutes(dataValue);
                                dataPoint.LabelText = TimeSpan.FromMinutes(dataValue).ToString();
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }

        }

        /// <summary>
        /// Update a series with data from the dataview
        /// </summary>
        private void UpdateSeries()
        {
            // This path handles double and integer statistics. PollTimerTick sends time statistics
            // to updateTimeSeries instead.
            if (MonitorState.StatSelectionType == typeof(double))
            {
                userControl.setPercentageAxis();
            }
            else
            {
                userControl.setIntegerAxis();
            }

            // Values are copied after the next chart render by valColumn_Rendered, which removes
            // itself when it runs.
            userControl.chart.Rendered += valColumn_Rendered;
        }

        /// <summary>
        /// Invoked when ValueBasedChart is rendered
        /// </summary>
        private void valColumn_Rendered(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= valColumn_Rendered;

            try
            {
                foreach (System.Collections.ObjectModel.ObservableCollection<ChartStatistic> statistics in chartStatisticList)
                {
                    for (int i = 0; i < statistics.Count; i++)
                    {
                        // Matches CreateSeries: view row i feeds statistic i, and the
                        // minimum-value markers become -1.
                        double dataValue = Convert.ToDouble(MonitorState.CurrentDataView[i][statistics[0].Name]);
                        dataValue = (dataValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || dataValue == double.MinValue) ? -1 : dataValue;
                        if (statistics[i].YValue != dataValue)
                        {
                            statistics[i].YValue = dataValue;
                        }
                    }
                }

            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Clear alarms click performs the same operation as the clear command.
        /// </summary>
        private void ClearAlarmsClick(object sender, EventArgs e)
        {
            // Menu path for clear alarms, and the same call as AlarmsCommand("clear").
            ClearAlarms();
        }

        /// <summary>
        /// Show alarms click performs the same operation as the show command.
        /// </summary>
        private void SetAlarmsClick(object sender, EventArgs e)
        {
            // Same guard as AlarmsCommand("set"): the dialog needs QueueNow[0], so it opens only
            // when the table has rows.
            if (MonitorState.DeviceData.QueueNow.Any())
            {
                ShowAlarms();
            }
        }

        /// <summary>
        /// PointsLabelClick performs the same operation as the PointsLabel Command.
        /// </summary>
        private void PointsLabelClick(object sender, EventArgs e)
        {
            // Toggles the check mark and the saved PointsLabel setting, as PointsLabelCommand
            // does.
            if (points_label.Checked)
            {
                points_label.Checked = false;
                MonitorState.PointsLabel = false;
            }
            else
            {
                points_label.Checked = true;
                MonitorState.PointsLabel = true;
            }
            // The host form is the direct parent form when that is a SolnoVanForm, and otherwise
            // the parent's parent form. ChartPointsLabelsContextUpdate is called on it after the
            // toggle.
            jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm monitorHost;
            if (ParentForm is jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm)
            {
                monitorHost = ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            }
            else
            {
                monitorHost = ParentForm.ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            }
            monitorHost.ChartPointsLabelsContextUpdate();

            for (int i = 0; i < chartStatisticList.Count; i++)
            {

                // Inverts each real series' LabelEnabled, with null treated as false, and leaves
                // the trailing dummy series alone.
                userControl.chart.Series[i].LabelEnabled = userControl.chart.Series[i].LabelEnabled != true;
            }
        }

        /// <summary>
        /// LegendBoxClick performs the same operation as the legend command.
        /// </summary>
        private void LegendBoxClick(object sender, EventArgs e)
        {
            // The clicked item's Name selects the action, so the cases must match the item names
            // set in InitializeComponent.
            ToolStripItem item = (ToolStripItem)sender;
            string str = item.Name;
            switch (str)
            {
                case "legend_enabled":
                    if (legend_enabled.Checked)
                    {
                        legend_enabled.Checked = false;
                        userControl.legend.Enabled = false;
                        MonitorState.LegendVisible = false;
                    }
                    else
                    {
                        legend_enabled.Checked = true;
                        userControl.legend.Enabled = true;
                        MonitorState.LegendVisible = true;
                    }
                    jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm monitorHost;
                    if (ParentForm is jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm)
                    {
                        monitorHost = ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
                    }
                    else
                    {
                        monitorHost = ParentForm.ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
                    }
                    // After the legend is toggled, the host form found through the parent chain is
                    // told through ChartLegendContextUpdate. Position changes do not notify it.
                    monitorHost.ChartLegendContextUpdate();
                    break;

                case "legend_left":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    MonitorState.LegendPosition = "Left";
                    break;
                case "legend_bottom":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Bottom";
                    break;
                case "legend_top":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Top";
                    break;
                case "legend_right":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    MonitorState.LegendPosition = "Right";
                    break;
            }
        }

        /// <summary>
        /// ColorClick performs the same operation as the color command.
        /// </summary>
        private void ColorClick(object sender, EventArgs e)
        {
            // The colour menu item's Name is the colour set name given to the chart and saved in
            // the state, for example "VisiRed".
            ToolStripItem item = (ToolStripItem)sender;
            userControl.chart.ColorSet = item.Name;
            MonitorState.Color = item.Name;
        }

        /// <summary>
        /// PropertiesClick performs the same operation as the properties command.
        /// </summary>
        private void PropertiesClick(object sender, EventArgs e)
        {
            MonitorController.ShowProperties();
        }
        #region Windows Timer Event Handlers
        /// <summary>
        /// Invoked when the poll timer expires
        /// </summary>
        private void PollTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped while refreshing and restarted in finally, so a slow or failing
            // refresh never overlaps the next tick, and an exception does not stop polling.
            pollTimer.Stop();
            try
            {
                // Nothing happens unless state changed since the last refresh. The flag is cleared
                // only after the update call returns without throwing.
                if (m_isDirty)
                {
                    if (isTimeSpan)
                    {
                        updateTimeSeries();
                    }
                    else
                    {
                        UpdateSeries();
                    }
                    m_isDirty = false;
                }
            }
            catch (Exception x)
            {
                // Errors are logged and swallowed. m_isDirty stays true, so the next tick tries
                // again.
                Logger.Log(Level.Error, "Exception caught while refreshing chart series: {0}", x);
            }
            finally
            {
                pollTimer.Start();
            }
        }
        #endregion




        /// <summary>
        /// Passed to AlarmConfiguration as the factory for new rows in the dialog. It adjusts the
        /// bounds of the template alarm to the chosen variable's type and wraps it for the given
        /// device.
        /// </summary>
        private static AlarmItem CreateDefaultMonitorAlarmItem(object deviceID, Alarm alarm, PerformanceVariable performanceVariable)
        {
            foreach (Condition condition in alarm.Conditions)
            {
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem is BoundedConditionItem)
                    {
                        BoundedConditionItem boundedConditionItem = conditionItem as BoundedConditionItem;
                        // The type check compares against the current lower bound. The default
                        // alarm from ShowAlarms has int bounds 0..Int32.MaxValue, so picking a
                        // TimeSpan variable such as LongestWaiting_MINS replaces them with
                        // TimeSpan.Zero..TimeSpan.MaxValue, while an int variable keeps them.
                        if (performanceVariable.VariableType == typeof(int) &&
                            performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                        {
                            boundedConditionItem.LowerValue = 0;
                            boundedConditionItem.UpperValue = Int32.MaxValue;
                        }
                        else if (performanceVariable.VariableType == typeof(TimeSpan) &&
                            performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                        {
                            boundedConditionItem.LowerValue = TimeSpan.Zero;
                            boundedConditionItem.UpperValue = TimeSpan.MaxValue;
                        }
                    }
                }
            }
            // deviceID must be a boxed Guid, and the cast fails for any other value.
            return new ChartAlarmItem((Guid)deviceID, alarm);
        }
        /// <summary>
        /// Opens the alarm dialog for the charted queues and variables. On OK it replaces every
        /// stored alarm with the dialog's result, re-evaluates them, and rebuilds the bar colour
        /// ranges.
        /// </summary>
        private void ShowAlarms()
        {

            // Built the same way as in SetColorAlarms: one device entry per bar, found by queue
            // Name and carrying its node name.
            DeviceIDItem[] Rows;

            #region Construct CellInfo array
            if (chartStatisticList.Count > 0)
            {
                Rows = new DeviceIDItem[chartStatisticList[0].Count];
                for (int j = 0; j < chartStatisticList[0].Count; j++)
                {
                    for (int i = 0; i < ((DataTable)MonitorState.DeviceData.QueueNow).Rows.Count; i++)
                    {
                        if (MonitorState.DeviceData.QueueNow[i].Name == chartStatisticList[0][j].AxisXLabel)
                        {
                            QueueNowRow row = MonitorState.DeviceData.QueueNow[i];

                            DeviceIDItem deviceitem = new DeviceIDItem(row.Pkey, row.Reporting, row.Name, MonitorState.DeviceData.tblEnterpriseConfig_Node.FindByPkey(row.FKNode).Name);
                            Rows[j] = deviceitem;
                            break;
                        }
                    }
                }
            }
            else
            {
                Rows = new DeviceIDItem[0];
            }

            #endregion
            #region Construct default alarm
            Alarm defaultAlarm = new Alarm();

            // The template condition targets the first QueueNow row, which is why both callers
            // require the table to have rows.
            Condition condition = new Condition(MonitorState.DeviceData.QueueNow[0]);
            // The default template watches CallsWaiting with the full non-negative int range and
            // reads values through the shared GetPropertyValue delegate.
            BoundedConditionItem conditionItem = new BoundedConditionItem("CallsWaiting", 0, Int32.MaxValue, m_getPropertyValueDelegate);
            condition.AddConditionItem(conditionItem);

            // The template's action is a chart colour action.
            ChartColorAction chartColorAction = new ChartColorAction();
            defaultAlarm.AddAction(chartColorAction);
            defaultAlarm.AddCondition(condition);
            #endregion
            #region Construct PerformanceVariables array
            //need to add all keys that need alarm functionality to this collection
            //use perfomence variables to control the choices available to the user
            ArrayList varList = new ArrayList();

            // A column is offered as an alarm variable only when CreateSeriesLabels marked it as a
            // charted series. Columns whose names end in _MINS and the total time columns are
            // typed as TimeSpan, and the rest as int.
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["CallsWaiting"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.CallsWaiting"), "CallsWaiting", typeof(int), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LongestWaiting_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LongestWaiting_MINS"), "LongestWaiting_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["AgentsAvailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.AgentsAvailable"), "AgentsAvailable", typeof(int), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["ACD"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.ACD"), "ACD", typeof(int), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Idle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Idle"), "Idle", typeof(int), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LoggedInNotPresent"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Logged In Not Present"), "LoggedInNotPresent", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["NonACD"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.NonACD"), "NonACD", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Out"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Out"), "Out", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Unavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Unavailable"), "Unavailable", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Offered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Offered"), "Offered", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Handled"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Handled"), "Handled", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Abandoned"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Abandoned"), "Abandoned", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Interflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Interflow"), "Interflow", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Requeue"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Requeue"), "Requeue", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["AverageTTHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTTHandle_MINS"), "AverageTTHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["AverageTTAbandon_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTTAbandon_MINS"), "AverageTTAbandon_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["AverageTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTalk_MINS"), "AverageTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["ServiceLevelPercentage"].ExtendedProperties[c_SERIESKEY] != null)
            {
                // ServiceLevelPercentage is the one variable created with false as the last
                // constructor argument.
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.ServiceLevelPercentage"), "ServiceLevelPercentage", typeof(int), defaultAlarm, false));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandledPercentage"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandledPercentage"), "HandledPercentage", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy1"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy1"), "HandleBy1", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy1Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy1Count"), "HandleBy1Count", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy2"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy2"), "HandleBy2", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy2Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy2Count"), "HandleBy2Count", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy3"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy3"), "HandleBy3", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy3Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy3Count"), "HandleBy3Count", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy4"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy4"), "HandleBy4", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["HandleBy4Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy4Count"), "HandleBy4Count", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["TotalTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalTalk_MINS"), "TotalTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["TotalQUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalQUnavailable"), "TotalQUnavailable", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["CurrentQUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.CurrentQUnavailable"), "CurrentQUnavailable", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourOffered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourOffered"), "LastHourOffered", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourTTHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourTTHandle_MINS"), "LastHourTTHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourHandlePerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourHandlePerc"), "LastHourHandlePerc", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourTSF"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourTSF"), "LastHourTSF", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourHandle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourHandle"), "LastHourHandle", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourAbdn"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAbdn"), "LastHourAbdn", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourInterflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourInterflow"), "LastHourInterflow", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourUnavailable"), "LastHourUnavailable", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourAvgHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAvgHandle_MINS"), "LastHourAvgHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15Offered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Offered"), "Last15Offered", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15TT_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15TT_MINS"), "Last15TT_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15HandlePerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15HandlePerc"), "Last15HandlePerc", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15TSF"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15TSF"), "Last15TSF", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15Handle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Handle"), "Last15Handle", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15Abdn"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Abdn"), "Last15Abdn", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15Interflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Interflow"), "Last15Interflow", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15Unavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Unavailable"), "Last15Unavailable", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15HandleAvg_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15HandleAvg_MINS"), "Last15HandleAvg_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["AbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.AbdnPerc"), "AbdnPerc", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["LastHourAbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAbdnPerc"), "LastHourAbdnPerc", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["Last15AbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15AbdnPerc"), "Last15AbdnPerc", typeof(int), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["TotalWorktimer_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalWorktimer"), "TotalWorktimer_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["TotalMakeBusy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalMakeBusy"), "TotalMakeBusy_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            if (((DataTable)MonitorState.DeviceData.QueueNow).Columns["TotalOccupancy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                varList.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalOccupancy"), "TotalOccupancy_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            // The ArrayList is copied into a typed array for the dialog, keeping the order of the
            // checks above.
            PerformanceVariable[] Variables = new PerformanceVariable[varList.Count];
            varList.CopyTo(Variables);
            #endregion
            #region Construct AlarmItems
            // Existing alarms are cloned into dialog items, so edits in the dialog do not touch
            // stored alarms before OK.
            ChartAlarmItemCollection alarmItems = new ChartAlarmItemCollection();
            foreach (object k in MonitorState.Alarms.Keys)
            {
                AlarmCollection alarms = (AlarmCollection)MonitorState.Alarms[k];
                foreach (Alarm alarm in alarms)
                {
                    ChartAlarmItem alarmItem = new ChartAlarmItem((Guid)k, alarm.Clone() as Alarm);
                    // Items from the Guid.Empty bucket are marked as covering the entire monitor.
                    if ((Guid)k == Guid.Empty)
                    {
                        alarmItem.Scope = AlarmItemScope.EntireMonitor;
                    }
                    alarmItems.Add(alarmItem);
                }
            }
            #endregion

            VariableValueMappings variableValueMappings = new VariableValueMappings(MonitorState.DeviceData);

            object isInAuditorModeProperty = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            // A missing auditor flag counts as false. In auditor mode the sound, notification,
            // bring-to-front and email columns get false as their third argument.
            bool isInAuditorMode = isInAuditorModeProperty != null && Convert.ToBoolean(isInAuditorModeProperty);

            //setup the column definitions
            ColumnInfo[] columnInfos =
                                    {
                    new ColumnInfo("Columns", string.Empty, false, 99, true),
                    new ColumnInfo("Alarm", string.Empty, false, 99, true),
                    new ColumnInfo("DeviceID", string.Empty, false, 99, true),
                    new ColumnInfo("PerformanceVariableName", string.Empty, false, 99, true),
                    new ColumnInfo("LowerBound", m_rm.GetString("AlarmCol.LowerBound"), true, 0, true, System.Drawing.SystemColors.Control, null, null),
                    new ColumnInfo("UpperBound", m_rm.GetString("AlarmCol.UpperBound"), true, 1, false, System.Drawing.Color.Empty, ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor),
                    new ColumnInfo("ForegroundColor", m_rm.GetString("AlarmCol.ForegroundColor"), true, 2, false, System.Drawing.Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                    new ColumnInfo("Backgroundcolor", m_rm.GetString("AlarmCol.Backgroundcolor"), false, 99, true),
                    new ColumnInfo("SoundAction", m_rm.GetString("AlarmCol.SoundAction"), !isInAuditorMode, 4, false, System.Drawing.Color.Empty, MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer),
                    new ColumnInfo("NotificationAction", m_rm.GetString("AlarmCol.NotificationAction"), !isInAuditorMode, 5, false, System.Drawing.Color.Empty, MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer),
                    new ColumnInfo("BringToFrontAction", m_rm.GetString("AlarmCol.BringToFrontAction"), !isInAuditorMode, 6, false, System.Drawing.Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer),
                    new ColumnInfo("Scope", string.Empty, false, 99, true),
                    new ColumnInfo("EmailAction", m_rm.GetString("AlarmCol.EmailAction"), !isInAuditorMode, 7, false, System.Drawing.Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer)
                };

            #region Display dialog
            // The dialog receives the devices, the variables, the current items, the column layout
            // and CreateDefaultMonitorAlarmItem for new rows, with value mappings built from the
            // device data.
            AlarmConfiguration alarmConfiguration =
                new AlarmConfiguration(
                    Rows,
                    Variables,
                    alarmItems,
                    columnInfos,
                    CreateDefaultMonitorAlarmItem,
                    eVARIABLE_TYPE.eQUEUEDATA,
                    variableValueMappings);
            uint currentProcessId = GetCurrentProcessId();
            EnumWindows(ProcessCallback, new IntPtr(currentProcessId));
            // EnumWindows calls ProcessCallback for each top-level window, passing the current
            // process id as lParam. The dialog is then shown owned by the control for
            // m_MainWindowHandle.
            if (alarmConfiguration.ShowDialog(Control.FromHandle(m_MainWindowHandle)) == DialogResult.OK)
            {
                //remove alarms and clean up list
                object[] keys = new object[MonitorState.Alarms.Keys.Count];
                // Keys are copied into an array first, because the loop removes buckets from
                // MonitorState.Alarms and a Hashtable cannot be changed while its Keys are being
                // enumerated.
                MonitorState.Alarms.Keys.CopyTo(keys, 0);
                foreach (object key in keys)
                {
                    AlarmCollection alarms = (AlarmCollection)MonitorState.Alarms[key];
                    foreach (Alarm alarm in alarms)
                    {
                        // Before removal, monitor-wide alarms undo their actions on every QueueNow
                        // row, and per-queue alarms undo their actions on their own target.
                        if (key.Equals(Guid.Empty))
                        {
                            foreach (DataRow queueNowDataRow in (DataRowCollection)MonitorState.DeviceData.QueueNow.Rows)
                                alarm.UnperformActions(queueNowDataRow);
                        }
                        else
                        {
                            alarm.UnperformActions();
                        }
                    }
                    MonitorState.Alarms.Remove(key);

                }
                // Old colour ranges and cleared keys are dropped, so the new alarm set starts with
                // no leftover colours or suppressed alarms.
                foreach (ChartStatistic statistic in chartStatisticList.SelectMany(t => t))
                {
                    statistic.ConditionTo.Clear();
                    statistic.ConditionFrom.Clear();
                    statistic.AlarmColor.Clear();
                }
                clearAlarmsList.Clear();

                //update monitor state with the new alarms

                AlarmItemCollection alarmsToApply = alarmConfiguration.Alarms;

                // Filter items are stripped from the dialog result, so only alarm items are
                // applied.
                foreach (FilterItem filterItem in alarmsToApply.FilterItems)
                    alarmsToApply.RemoveFilterItem(filterItem);

                foreach (ChartAlarmItem alarmItem in alarmsToApply)
                {

                    // Items are kept when their queue still exists in QueueNow or when they cover
                    // the whole monitor. Other items are not stored, but a coloured one still goes
                    // through the colour-range step below.
                    if (MonitorState.DeviceData.QueueNow.FindByPkey(alarmItem.DeviceID) != null ||
                        alarmItem.Scope == AlarmItemScope.EntireMonitor)
                    {
                        // Monitor-wide items are filed under Guid.Empty whatever DeviceID they
                        // carry, which matches the bucket rule used by the evaluation methods.
                        Guid deviceID = Guid.Empty;
                        if (alarmItem.Scope != AlarmItemScope.EntireMonitor)
                        {
                            deviceID = alarmItem.DeviceID;
                        }

                        AlarmCollection alarms;
                        // An existing bucket is reused and a missing one is created, so several
                        // alarms on one queue share a collection.
                        if (MonitorState.Alarms.Contains(deviceID))
                        {
                            alarms = (AlarmCollection)MonitorState.Alarms[deviceID];
                        }
                        else
                        {
                            alarms = new AlarmCollection();
                            MonitorState.Alarms[deviceID] = alarms;
                        }
                        // For a queue-specific item, the first condition is replaced by a new one
                        // bound to that queue's row, keeping the original condition item, so the
                        // no-argument EvaluateAndPerform checks the right queue.
                        foreach (DataRow deviceIDRow in ((DataTable)MonitorState.DeviceData.QueueNow).Rows)
                        {
                            if ((Guid)deviceIDRow[cPkey] == alarmItem.DeviceID)
                            {
                                // change the condition to be specific for the monitored queue
                                IConditionItem queueConditionItem = alarmItem.Alarm.Conditions[0].ConditionItems[0];
                                alarmItem.Alarm.RemoveCondition(alarmItem.Alarm.Conditions[0]);
                                Condition newCondition = new Condition(deviceIDRow);
                                newCondition.AddConditionItem(queueConditionItem);
                                alarmItem.Alarm.AddCondition(newCondition);
                                break;
                            }
                        }
                        alarms.Add(alarmItem.Alarm);

                        // Evaluation follows the same split as elsewhere: monitor-wide alarms are
                        // checked against each view row, and queue alarms once against their bound
                        // row.
                        if (alarmItem.Scope == AlarmItemScope.EntireMonitor)
                        {
                            foreach (DataRowView dataRowView in MonitorState.CurrentDataView)
                            {
                                DataRow dataRow = dataRowView.Row;
                                alarmItem.Alarm.EvaluateAndPerform(dataRow, dataRow, false);
                            }
                        }
                        else
                        {
                            alarmItem.Alarm.EvaluateAndPerform(false);
                        }
                    }

                    // Only items with a colour value get a range. The remaining steps mirror
                    // SetColorAlarms, matching the series by variable name and the bars by device.
                    if (alarmItem.ForegroundColor != DBNull.Value && System.Drawing.Color.FromArgb((int)alarmItem.ForegroundColor) != System.Drawing.Color.Empty)
                    {
                        int index = -1;
                        for (int i = 0; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count > 0 && chartStatisticList[i][0].Name ==
                               alarmItem.PerformanceVariableName)
                            {
                                index = i;
                                break;
                            }
                        }

                        if (index != -1)
                        {
                            foreach (var item in Rows.Where(new Func<DeviceIDItem, bool>(t => t.PKey == alarmItem.DeviceID || alarmItem.Scope == AlarmItemScope.EntireMonitor || alarmItem.DeviceID == Guid.Empty)))
                            {
                                for (int i = 0; i < chartStatisticList[index].Count; i++)
                                {
                                    if (chartStatisticList[index][i].AxisXLabel == item.Name)
                                    {
                                        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)alarmItem.ForegroundColor);
                                        chartStatisticList[index][i].AlarmColor.Add(new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B)));
                                        if (alarmItem.LowerBound is TimeSpan)
                                        {
                                            TimeSpan spanFrom = (TimeSpan)alarmItem.LowerBound;
                                            chartStatisticList[index][i].ConditionFrom.Add((double)spanFrom.TotalMinutes);
                                        }
                                        else
                                        {
                                            chartStatisticList[index][i].ConditionFrom.Add(Convert.ToDouble((int)alarmItem.LowerBound));
                                        }
                                        if (alarmItem.UpperBound is TimeSpan)
                                        {
                                            TimeSpan spanTo = (TimeSpan)alarmItem.UpperBound;
                                            chartStatisticList[index][i].ConditionTo.Add((double)spanTo.TotalMinutes);
                                        }
                                        else
                                        {
                                            chartStatisticList[index][i].ConditionTo.Add(Convert.ToDouble((int)alarmItem.UpperBound));
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Every bar is recoloured here, since clearAlarmsList was just emptied.
                foreach (ChartStatistic chartStat in chartStatisticList.SelectMany(statistics => statistics))
                {
                    chartStat.updateColorAlarms();
                }
            }
            // The dialog is disposed whether OK or Cancel was chosen.
            alarmConfiguration.Dispose();

            #endregion
        }


        /// <summary>
        /// Value reader for bounded condition items. It returns the named column of a QueueNowRow,
        /// and null for any other object and for rows that are deleted or detached, whose values
        /// cannot be read in the normal way.
        /// </summary>
        private static object GetPropertyValue(object objectData, string property)
        {
            object val = null;

            if (objectData is QueueNowRow)
            {
                QueueNowRow qr = objectData as QueueNowRow;
                if (qr.RowState != DataRowState.Deleted && qr.RowState != DataRowState.Detached)
                {
                    val = qr[property];
                }
            }

            return val;
        }


        /// <summary>
        /// Win32 call for the id of the running process, passed to EnumWindows in ShowAlarms.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint GetCurrentProcessId();
        /// <summary>
        /// Win32 enumeration of top-level windows. It calls the callback once per window with the
        /// given lParam until the callback returns false.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Callback shape expected by EnumWindows: a window handle and the caller's lParam,
        /// returning true to continue enumeration.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// The required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_CallCount));
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clear_alarms = new System.Windows.Forms.ToolStripMenuItem();
            this.set_alarms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.properties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.legend_box = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_enabled = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.legend_left = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_top = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_right = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_bottom = new System.Windows.Forms.ToolStripMenuItem();
            this.color = new System.Windows.Forms.ToolStripMenuItem();
            this.Visifire1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Visifire2 = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiRed = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiGreen = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiViolet = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiGray = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiAqua = new System.Windows.Forms.ToolStripMenuItem();
            this.VisiOrange = new System.Windows.Forms.ToolStripMenuItem();
            this.DarkShades = new System.Windows.Forms.ToolStripMenuItem();
            this.Caravan = new System.Windows.Forms.ToolStripMenuItem();
            this.Picasso = new System.Windows.Forms.ToolStripMenuItem();
            this.DullShades = new System.Windows.Forms.ToolStripMenuItem();
            this.SandyShades = new System.Windows.Forms.ToolStripMenuItem();
            this.points_label = new System.Windows.Forms.ToolStripMenuItem();
            this.SpiderWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.CandleLight = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
            // 
            // pollTimer
            // 
            this.pollTimer.Interval = 1000;
            this.pollTimer.Tick += new System.EventHandler(this.PollTimerTick);
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clear_alarms,
            this.set_alarms,
            this.toolStripSeparator1,
            this.properties,
            this.toolStripSeparator2,
            this.legend_box,
            this.color,
            this.points_label});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // clear_alarms
            // 
            this.clear_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_stop;
            this.clear_alarms.Name = "clear_alarms";
            resources.ApplyResources(this.clear_alarms, "clear_alarms");
            this.clear_alarms.Click += ClearAlarmsClick;
            // 
            // set_alarms
            // 
            this.set_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_run;
            this.set_alarms.Name = "set_alarms";
            resources.ApplyResources(this.set_alarms, "set_alarms");
            this.set_alarms.Click += SetAlarmsClick;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // properties
            // 
            this.properties.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.preferences;
            this.properties.Name = "properties";
            resources.ApplyResources(this.properties, "properties");
            this.properties.Click += PropertiesClick;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // legend_box
            // 
            this.legend_box.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.legend_enabled,
            this.toolStripSeparator3,
            this.legend_left,
            this.legend_top,
            this.legend_right,
            this.legend_bottom});
            this.legend_box.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.legend;
            this.legend_box.Name = "legend_box";
            resources.ApplyResources(this.legend_box, "legend_box");
            // 
            // legend_enabled
            // 
            this.legend_enabled.Checked = true;
            this.legend_enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.legend_enabled.Name = "legend_enabled";
            resources.ApplyResources(this.legend_enabled, "legend_enabled");
            this.legend_enabled.Click += LegendBoxClick;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // legend_left
            // 
            this.legend_left.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west;
            this.legend_left.Name = "legend_left";
            resources.ApplyResources(this.legend_left, "legend_left");
            this.legend_left.Click += LegendBoxClick;
            // 
            // legend_top
            // 
            this.legend_top.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north;
            this.legend_top.Name = "legend_top";
            resources.ApplyResources(this.legend_top, "legend_top");
            this.legend_top.Click += LegendBoxClick;
            // 
            // legend_right
            // 
            this.legend_right.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east;
            this.legend_right.Name = "legend_right";
            resources.ApplyResources(this.legend_right, "legend_right");
            this.legend_right.Click += LegendBoxClick;
            // 
            // legend_bottom
            // 
            this.legend_bottom.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south;
            this.legend_bottom.Name = "legend_bottom";
            resources.ApplyResources(this.legend_bottom, "legend_bottom");
            this.legend_bottom.Click += LegendBoxClick;
            // 
            // color
            // 
            this.color.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Visifire1,
            this.Visifire2,
            this.VisiRed,
            this.VisiBlue,
            this.VisiGreen,
            this.VisiViolet,
            this.VisiGray,
            this.VisiAqua,
            this.VisiOrange,
            this.DarkShades,
            this.Caravan,
            this.Picasso,
            this.DullShades,
            this.SandyShades,
            this.SpiderWeb,
            this.CandleLight});
            this.color.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.colors;
            this.color.Name = "color";
            resources.ApplyResources(this.color, "color");
            // 
            // Visifire1
            // 
            this.Visifire1.Name = "Visifire1";
            resources.ApplyResources(this.Visifire1, "Visifire1");
            this.Visifire1.Click += ColorClick;
            // 
            // Visifire2
            // 
            this.Visifire2.Name = "Visifire2";
            resources.ApplyResources(this.Visifire2, "Visifire2");
            this.Visifire2.Click += ColorClick;
            // 
            // VisiRed
            // 
            this.VisiRed.Name = "VisiRed";
            resources.ApplyResources(this.VisiRed, "VisiRed");
            this.VisiRed.Click += ColorClick;
            // 
            // VisiBlue
            // 
            this.VisiBlue.Name = "VisiBlue";
            resources.ApplyResources(this.VisiBlue, "VisiBlue");
            this.VisiBlue.Click += ColorClick;
            // 
            // VisiGreen
            // 
            this.VisiGreen.Name = "VisiGreen";
            resources.ApplyResources(this.VisiGreen, "VisiGreen");
            this.VisiGreen.Click += ColorClick;
            // 
            // VisiViolet
            // 
            this.VisiViolet.Name = "VisiViolet";
            resources.ApplyResources(this.VisiViolet, "VisiViolet");
            this.VisiViolet.Click += ColorClick;
            // 
            // VisiGray
            // 
            this.VisiGray.Name = "VisiGray";
            resources.ApplyResources(this.VisiGray, "VisiGray");
            this.VisiGray.Click += ColorClick;
            // 
            // VisiAqua
            // 
            this.VisiAqua.Name = "VisiAqua";
            resources.ApplyResources(this.VisiAqua, "VisiAqua");
            this.VisiAqua.Click += ColorClick;
            // 
            // VisiOrange
            // 
            this.VisiOrange.Name = "VisiOrange";
            resources.ApplyResources(this.VisiOrange, "VisiOrange");
            this.VisiOrange.Click += ColorClick;
            // 
            // DarkShades
            // 
            this.DarkShades.Name = "DarkShades";
            resources.ApplyResources(this.DarkShades, "DarkShades");
            this.DarkShades.Click += ColorClick;
            // 
            // Caravan
            // 
            this.Caravan.Name = "Caravan";
            resources.ApplyResources(this.Caravan, "Caravan");
            this.Caravan.Click += ColorClick;
            // 
            // Picasso
            // 
            this.Picasso.Name = "Picasso";
            resources.ApplyResources(this.Picasso, "Picasso");
            this.Picasso.Click += ColorClick;
            // 
            // DullShades
            // 
            this.DullShades.Name = "DullShades";
            resources.ApplyResources(this.DullShades, "DullShades");
            this.DullShades.Click += ColorClick;
            // 
            // SandyShades
            // 
            this.SandyShades.Name = "SandyShades";
            resources.ApplyResources(this.SandyShades, "SandyShades");
            this.SandyShades.Click += ColorClick;
            // 
            // SpiderWeb
            // 
            this.SpiderWeb.Name = "SpiderWeb";
            resources.ApplyResources(this.SpiderWeb, "SpiderWeb");
            this.SpiderWeb.Click += ColorClick;
            // 
            // CandleLight
            // 
            this.CandleLight.Name = "CandleLight";
            resources.ApplyResources(this.CandleLight, "CandleLight");
            this.CandleLight.Click += ColorClick;
            // 
            // points_label
            // 
            this.points_label.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.pointslabel2;
            this.points_label.Name = "points_label";
            resources.ApplyResources(this.points_label, "points_label");
            this.points_label.Click += PointsLabelClick;
            // 
            // Monitor_CallCount
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.elementHost1);
            this.Name = "Monitor_CallCount";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.elementHost1, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Hosts the WPF chart control, which SetElementHostChild attaches and detaches.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clear_alarms;
        private System.Windows.Forms.ToolStripMenuItem set_alarms;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem properties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem legend_box;
        private System.Windows.Forms.ToolStripMenuItem legend_enabled;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem legend_left;
        private System.Windows.Forms.ToolStripMenuItem legend_top;
        private System.Windows.Forms.ToolStripMenuItem legend_right;
        private System.Windows.Forms.ToolStripMenuItem legend_bottom;
        /// <summary>
        /// Parent of the colour items. Each item's Name doubles as the chart colour set name read
        /// by ColorClick.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem color;
        private System.Windows.Forms.ToolStripMenuItem Visifire1;
        private System.Windows.Forms.ToolStripMenuItem Visifire2;
        private System.Windows.Forms.ToolStripMenuItem VisiRed;
        private System.Windows.Forms.ToolStripMenuItem VisiBlue;
        private System.Windows.Forms.ToolStripMenuItem VisiGreen;
        private System.Windows.Forms.ToolStripMenuItem VisiViolet;
        private System.Windows.Forms.ToolStripMenuItem VisiGray;
        private System.Windows.Forms.ToolStripMenuItem VisiAqua;
        private System.Windows.Forms.ToolStripMenuItem VisiOrange;
        private System.Windows.Forms.ToolStripMenuItem DarkShades;
        private System.Windows.Forms.ToolStripMenuItem Caravan;
        private System.Windows.Forms.ToolStripMenuItem Picasso;
        private System.Windows.Forms.ToolStripMenuItem DullShades;
        private System.Windows.Forms.ToolStripMenuItem SandyShades;
        private System.Windows.Forms.ToolStripMenuItem points_label;
        private ToolStripMenuItem SpiderWeb;
        private ToolStripMenuItem CandleLight;
        /// <summary>
        /// Ticks every 1000 ms and calls PollTimerTick. It is started in Initialize and restarted
        /// after each tick.
        /// </summary>
        private System.Windows.Forms.Timer pollTimer;
    }
}
