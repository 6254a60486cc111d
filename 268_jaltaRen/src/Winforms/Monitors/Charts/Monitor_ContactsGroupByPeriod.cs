/*
 * Shows a period-grouped statistics chart for one queue group. Each visible source element becomes
 * a Visifire series hosted through an ElementHost, with one point per row of the monitor state's
 * current data view, placed by its IntervalTime. State events, data-view list changes and column
 * changes mostly just set a dirty flag, and a one-second timer then either rebuilds every series
 * or updates their Y values in place. Alarms live in the monitor state keyed by device id, with
 * Guid.Empty holding the monitor-wide alarms made through the alarm dialog; their colour bands are
 * copied onto every point of the matching series. Per-property start and end times mark a range
 * the user cleared, and points inside it are left out of re-evaluation and recolouring. Menu
 * clicks and the public command methods change legend, colour set, labels and chart type and write
 * each choice to the monitor state, which LoadMonitorPropertiesFromState reapplies after a
 * rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Alarms.Common;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers;
using Visifire.Charts;
using DataSeries = Visifire.Charts.DataSeries;
using Color = System.Drawing.Color;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Condition = jaltaRen.Alarms.Common.Condition;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Chart monitor for per-period queue-group data built on ChartMonitorBase. Its refreshes run
    /// from a Windows Forms timer, which ticks on the UI thread, so they run there alongside the
    /// menu handlers.
    /// </summary>
    public class Monitor_ContactsGroupByPeriod : ChartMonitorBase
    {
        /// <summary>
        /// Set by state, list and column events and by Initialize. Timer1Tick reads it and clears
        /// it only after a refresh pass ends without an exception, so a failed pass is tried again
        /// on the next tick.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Cached once in the constructor, so alarms, bounded condition items and the dialog
        /// template all receive the same GetPropertyValue delegate instance.
        /// </summary>
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        /// <summary>
        /// Holds one point collection per visible source element, in the same order as
        /// userControl.chart.Series, so index i here is series i. The extra right-hand series added
        /// by CreateSeries has no entry, so loops bounded by this list's Count never reach it.
        /// </summary>
        private readonly List<ObservableCollection<ChartStatistic>> chartStatisticList;
        /// <summary>
        /// True when CreateAxis set up a TimeSpan axis. Timer1Tick uses it to choose between
        /// UpdateTimeSeries and UpdateSeries for in-place refreshes.
        /// </summary>
        private bool isTimeSpan;
        /// <summary>
        /// Keyed by the property name an alarm evaluates; together with clearAlarmEnd it marks the
        /// interval range the user cleared. A new key starts at DateTime.MaxValue here and
        /// DateTime.MinValue in clearAlarmEnd. That range is empty because its start lies after its
        /// end, so no point counts as cleared.
        /// </summary>
        private readonly Hashtable clearAlarmStart;
        /// <summary>
        /// End of the cleared range for each property name, paired by key with clearAlarmStart.
        /// </summary>
        private readonly Hashtable clearAlarmEnd;
        /// <summary>
        /// WPF chart control that exposes the chart, the legend and both axes. It exists from
        /// construction on, but it is shown only while SetElementHostChild(true) makes it the
        /// host's child.
        /// </summary>
        private readonly Monitor_ContactsByPeriodWPF userControl;

        /// <summary>
        /// Ticks every 1000 ms and drives Timer1Tick, which stops it while working and starts it
        /// again in a finally block.
        /// </summary>
        private Timer timer1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts userControl inside the Windows Forms monitor; Initialize also passes it to
        /// SetRealTimeStatusControl.
        /// </summary>
        private ElementHost elementHost1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem clear_alarms;
        private ToolStripMenuItem set_alarms;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem properties;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem legend_box;
        private ToolStripMenuItem legend_enabled;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem legend_left;
        private ToolStripMenuItem legend_top;
        private ToolStripMenuItem legend_right;
        private ToolStripMenuItem legend_bottom;
        /// <summary>
        /// The colour-set items below are handled by ColorClick, which hands each item's Name to
        /// the chart as its ColorSet, so an item's Name decides the colour set it selects.
        /// </summary>
        private ToolStripMenuItem color;
        private ToolStripMenuItem Visifire1;
        private ToolStripMenuItem Visifire2;
        private ToolStripMenuItem VisiRed;
        private ToolStripMenuItem VisiBlue;
        private ToolStripMenuItem VisiGreen;
        private ToolStripMenuItem VisiViolet;
        private ToolStripMenuItem VisiGray;
        private ToolStripMenuItem VisiAqua;
        private ToolStripMenuItem VisiOrange;
        private ToolStripMenuItem DarkShades;
        private ToolStripMenuItem Caravan;
        private ToolStripMenuItem Picasso;
        private ToolStripMenuItem DullShades;
        private ToolStripMenuItem SandyShades;
        private ToolStripMenuItem SpiderWeb;
        private ToolStripMenuItem CandleLight;
        private ToolStripMenuItem points_label;
        /// <summary>
        /// The three chart type items share the ChartTypeSelectionItemOnClick handler, which ends
        /// in SetChartTypeAndRender with the chosen type name.
        /// </summary>
        private ToolStripMenuItem chart_type;
        private ToolStripMenuItem column;
        private ToolStripMenuItem line;
        private ToolStripMenuItem spline;

        /// <summary>
        /// InitializeComponent runs first, because contextMenuStrip1 must exist before it becomes
        /// this control's ContextMenuStrip. Both axes start with no fixed minimum or maximum;
        /// CreateSeries resets them again before CreateAxis picks the axis kind.
        /// </summary>
        public Monitor_ContactsGroupByPeriod()
        {
            InitializeComponent();
            userControl = new Monitor_ContactsByPeriodWPF
                {
                    xAxis = {AxisMinimum = null, AxisMaximum = null},
                    yAxis = {AxisMinimum = null, AxisMaximum = null}
                };
            chartStatisticList = new List<ObservableCollection<ChartStatistic>>();
            clearAlarmStart = new Hashtable();
            clearAlarmEnd = new Hashtable();
            ContextMenuStrip = contextMenuStrip1;
            m_getPropertyValueDelegate = GetPropertyValue;
        }

        #region Shortcuts

        /// <summary>
        /// Typed view of the controller's state. The as-cast yields null when the state is of
        /// another type, and the members here use the result without a null check.
        /// </summary>
        public QueueGroupByPeriodChartMonitorState MonitorState
        {
            get { return MonitorController.MonitorState as QueueGroupByPeriodChartMonitorState; }
        }

        /// <summary>
        /// The base Controller cast to the period chart controller type, or null when it is another
        /// type.
        /// </summary>
        public QueueGroupByPeriodChartMonitorController MonitorController
        {
            get { return Controller as QueueGroupByPeriodChartMonitorController; }
        }

        #endregion

        #region Override functions

        /// <summary>
        /// The order of these steps matters. The chart is handed to the state before
        /// base.Initialize, then the status control is attached and LoadChartFromState wires the
        /// alarms. m_isDirty is set before the timer starts so that the first tick builds the
        /// series, and the data handlers attached last are removed again in Dispose.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            MonitorState.Chart = userControl.chart;

            base.Initialize(args, settings);
            SetRealTimeStatusControl(elementHost1);
            LoadChartFromState();
            m_isDirty = true;
            timer1.Start();
            MonitorState.DeviceData.QueueGroupByPeriod.ColumnChanged +=
                QueueGroupByPeriodColumnChanged;
            // List changes of the filtered view only mark the chart dirty (see
            // CurrentDataViewListChanged).
            MonitorState.CurrentDataView.ListChanged += CurrentDataViewListChanged;
        }

        public object GetContextMenu()
        {
            return null;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Removes the monitor from the controller once for each displayed device.
        /// m_bMonitorDestroyed stops a second call, such as the one Dispose makes, from removing
        /// them again.
        /// </summary>
        public void DestroyClientForm()
        {
            if (m_bMonitorDestroyed == false)
            {
                foreach (Guid deviceId in MonitorController.MonitorState.GetDisplayedDevices())
                {
                    MonitorController.RemoveMonitor(deviceId);
                }

                m_bMonitorDestroyed = true;
            }
        }

        /// <summary>
        /// Pushes the flag to every point, but only when the first point of the first series
        /// differs from it; that point stands for all of them. With no series, or an empty first
        /// series, nothing changes.
        /// </summary>
        public void ChartDisconnected(bool disconnected)
        {
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0
                && chartStatisticList[0][0].Disconnected != disconnected)
            {
                foreach (var stat in chartStatisticList.SelectMany(t => t))
                    stat.Disconnected = disconnected;
            }
        }

        /// <summary>
        /// Attaches or detaches the chart from the host. The same userControl instance is used
        /// every time it is attached.
        /// </summary>
        public void SetElementHostChild(bool set)
        {
            elementHost1.Child = set ? userControl : null;
        }

        /// <summary>
        /// The command is lower-cased, so 'Clear' and 'clear' both match, and unknown commands do
        /// nothing. 'set' opens the dialog only when the period table has rows, because ShowAlarms
        /// builds its template condition from row 0.
        /// </summary>
        public void AlarmsCommand(string command)
        {
            switch (command.ToLower())
            {
                case "clear":
                    ClearAlarms();
                    break;

                case "set":
                    if (MonitorState.DeviceData.QueueGroupByPeriod.Any())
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

        /// <summary>
        /// Same toggle as PointsLabelClick, but without notifying the shell form. Each series'
        /// LabelEnabled is flipped rather than set from the new state; a null value becomes true
        /// because null != true.
        /// </summary>
        public void PointsLabelCommand()
        {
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

            for (var i = 0; i < chartStatisticList.Count; i++)
                userControl.chart.Series[i].LabelEnabled = userControl.chart.Series[i].LabelEnabled != true;
        }

        public bool LegendChecked()
        {
            return MonitorState.LegendVisible;
        }

        /// <summary>
        /// Word-command version of LegendBoxClick. 'enabled' toggles visibility and the menu check
        /// together. The four position words set the legend alignment and store the position name
        /// that LoadMonitorPropertiesFromState switches on. Other words are ignored.
        /// </summary>
        public void LegendCommand(string command)
        {
            switch (command.ToLower())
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

        /// <summary>
        /// Passes the string straight to the chart as a colour-set name and stores it in state,
        /// where LoadMonitorPropertiesFromState reapplies it after each rebuild.
        /// </summary>
        public void ColorCommand(string command)
        {
            userControl.chart.ColorSet = command;
            MonitorState.Color = command;
        }

        public void PropertiesCommand()
        {
            MonitorController.ShowProperties();
        }

        /// <summary>
        /// Maps the type name to a nullable RenderAs, and a null result leaves the chart untouched.
        /// The state stores RenderAs.ToString(), for example 'Line', which is the text
        /// LoadMonitorPropertiesFromState compares against. Only series that have a point
        /// collection are changed, so the extra right-hand series keeps its type, and any exception
        /// is logged rather than rethrown.
        /// </summary>
        public override void SetChartTypeAndRender(string chartType)
        {
            try
            {
                var renderType = ChartMonitorState.GetAssociatedRenderType(chartType);
                if (renderType != null)
                {
                    MonitorState.ChartType = renderType.Value.ToString();

                    for (var i = 0; i < chartStatisticList.Count; i++)
                    {
                        userControl.chart.Series[i].RenderAs = renderType.Value;
                    }
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to set chart type '{0}' and render: {1}",
                           chartType, x);
            }
        }
        #endregion

        #region Overridden functions

        /// <summary>
        /// The data handlers are detached before DestroyClientForm so that no column or list change
        /// reaches this control while it is torn down. components owns the timer and the context
        /// menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MonitorState.DeviceData.QueueGroupByPeriod.ColumnChanged -=
                    QueueGroupByPeriodColumnChanged;
                MonitorState.CurrentDataView.ListChanged -= CurrentDataViewListChanged;
                DestroyClientForm();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base class receives the current filtered data view as this monitor's device objects.
        /// </summary>
        protected override IEnumerable GetDeviceObjects()
        {
            return MonitorState.CurrentDataView;
        }


        /// <summary>
        /// After the base listeners are set up, LoadChartFromState runs again and re-initialises
        /// every alarm against the current interval's row.
        /// </summary>
        protected override void SetupListeners()
        {
            base.SetupListeners();
            LoadChartFromState();
        }

        /// <summary>
        /// A stored title wins. Otherwise the current text gets the first displayed device's Name
        /// and Reporting appended: text 'Chart' with Name 'Q1' and Reporting 'R' becomes 'Chart (Q1
        /// - R)'. Any exception, such as FindByPkey finding no row, leaves the text as it was.
        /// </summary>
        protected override void SetupChart()
        {
            if (!string.IsNullOrEmpty(MonitorState.Title))
            {
                Text = MonitorState.Title;
            }
            else
            {
                try
                {
                    var deviceId = MonitorState.GetDisplayedDevices().FirstOrDefault();
                    var s = MonitorState.DeviceData.tblConfig_QueueGroup.FindByPkey(deviceId).Name;
                    var r = MonitorState.DeviceData.tblConfig_QueueGroup.FindByPkey(deviceId).Reporting;
                    Text = string.Format("{0} ({1} - {2})", Text, s, r);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// The base handling and the key-specific work run through CccObjectModel.Invoke. Every
        /// key, including keys not listed, still marks the chart dirty afterwards.
        /// </summary>
        protected override void StateStateChanged(object sender, StateChangedEventArgs e)
        {
            CccObjectModel.Invoke((MethodInvoker)(() =>
            {
                base.StateStateChanged(sender, e);

                switch (e.Key)
                {
                    // Only marks dirty; the next timer tick decides whether the new device
                    // selection needs a rebuild.
                    case "DisplayedDevices":
                        {
                            m_isDirty = true;
                        }
                        break;

                    case "SeriesData":
                        {
                            // Reads the auditor flag from shared state; a null or false value
                            // means normal mode.
                            var inAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
                            var isInAuditorMode = (inAuditorMode != null && Convert.ToBoolean(inAuditorMode));

                            // Outside auditor mode, a row filter that contains the literal
                            // '1/1/0001 12:00:00 AM' suppresses the rebuild. Timer1Tick applies
                            // the same test before each of its rebuilds.
                            if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'")
                                || isInAuditorMode)
                            {
                                CreateSeries();
                                LoadMonitorPropertiesFromState();
                            }
                        }
                        break;

                    case "MonitorProperties":
                        {
                            LoadMonitorPropertiesFromState();
                        }
                        break;
                }
            }));

            m_isDirty = true;
        }

        /// <summary>
        /// Any change to the current data view, including a reset, only flags a refresh for the
        /// timer.
        /// </summary>
        private void CurrentDataViewListChanged(object sender, ListChangedEventArgs e)
        {
            m_isDirty = true;
        }

        /// <summary>
        /// Runs on every column change in the period table. A change to IntervalTime on the first
        /// displayed device's row flags a refresh. Unless a profile is loading, alarms are then
        /// re-run: monitor-wide alarms (key Guid.Empty) only for the charted device and only when
        /// the value differs from the pending-change copy, and device alarms on every change.
        /// </summary>
        private void QueueGroupByPeriodColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "IntervalTime"
                && ((ApplicationData.QueueGroupByPeriodRow)e.Row).Pkey == MonitorState.GetDisplayedDevices().FirstOrDefault())
            {
                m_isDirty = true;
            }

            if (!CccObjectModel.IsLoadingProfile)
            {
                // getKeyForRow returns an array whose first element is used as the device id; a
                // null id ends the handler.
                var deviceId = MonitorController.getKeyForRow(e.Row)[0];
                if (deviceId == null) return;
                // When monitor-wide alarms exist, device-keyed alarms are not evaluated here at
                // all.
                if (MonitorState.Alarms.Contains(Guid.Empty))
                {
                    var alarmCollection = (AlarmCollection)MonitorState.Alarms[Guid.Empty];
                    var alarmed = new Hashtable();
                    var pkey = Guid.Empty;
                    // The charted device's key comes from the first point, whose Key is the GUID
                    // text CreateSeries took from the row filter. With no points, pkey stays
                    // Guid.Empty.
                    if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
                    {
                        pkey = new Guid(chartStatisticList[0][0].Key);
                    }
                    // Evaluation happens only for rows of the charted device, and only while the
                    // table holds uncommitted changes to compare against.
                    if (((Guid)e.Row[cPkey]) == pkey &&
                        (MonitorState.DeviceData.QueueGroupByPeriod.GetChanges() != null))
                    {
                        var isDirty = false;
                        // Finds the changed-rows copy with the same IntervalTime and compares the
                        // changed column by its runtime type. Only TimeSpan, Double and Int32
                        // values are compared, so a column of any other type never sets isDirty.
                        // The first copy with a matching interval ends the search.
                        foreach (
                            var row in
                                (ApplicationData.QueueGroupByPeriodDataTable)MonitorState.DeviceData.QueueGroupByPeriod.GetChanges())
                        {
                            if (row.IntervalTime == ((ApplicationData.QueueGroupByPeriodRow)e.Row).IntervalTime)
                            {
                                if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.TimeSpan")
                                {
                                    var timespan1 = (TimeSpan)row[e.Column.ColumnName];
                                    var timespan2 = (TimeSpan)e.Row[e.Column.ColumnName];
                                    if (!timespan1.Equals(timespan2))
                                        isDirty = true;
                                }
                                else if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Double")
                                {
                                    var value1 = (double)row[e.Column.ColumnName];
                                    var value2 = (double)e.Row[e.Column.ColumnName];
                                    if (value1 != value2)
                                        isDirty = true;
                                }
                                else if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Int32")
                                {
                                    var value1 = (int)row[e.Column.ColumnName];
                                    var value2 = (int)e.Row[e.Column.ColumnName];
                                    if (!value1.Equals(value2))
                                        isDirty = true;
                                }
                                break;
                            }
                        }
                        foreach (Alarm alarm in alarmCollection)
                        {
                            // Only alarms whose first condition item evaluates the changed column
                            // run, and only after a real value change.
                            if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate
                                == e.Column.ColumnName)
                            {
                                if (isDirty)
                                {
                                    var qrow = (ApplicationData.QueueGroupByPeriodRow)e.Row;
                                    // A change at the start of the cleared range makes the range
                                    // empty again, with start at MaxValue and end at MinValue. A
                                    // change at the range's end moves the end back 15 minutes:
                                    // with end 10:00 and a change to the 10:00 row, the end
                                    // becomes 09:45, so that row falls outside the range for later
                                    // recolouring and evaluation.
                                    if (qrow.IntervalTime == (DateTime)clearAlarmStart[e.Column.ColumnName])
                                    {
                                        clearAlarmStart[e.Column.ColumnName] = DateTime.MaxValue;
                                        clearAlarmEnd[e.Column.ColumnName] = DateTime.MinValue;
                                    }
                                    if (qrow.IntervalTime == (DateTime)clearAlarmEnd[e.Column.ColumnName])
                                        clearAlarmEnd[e.Column.ColumnName]
                                            = ((DateTime)clearAlarmEnd[e.Column.ColumnName]).AddMinutes(-15);
                                    // For each property the first alarm's result is stored. If
                                    // that result is true, later alarms on the same property run
                                    // with last argument false and their results are not stored.
                                    // Example with alarms A then B on Handled: if A returns true,
                                    // B runs with false; if A returns false, B runs with true and
                                    // its result replaces A's.
                                    var isAlarmed = false;
                                    var alarmValue = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                    if (alarmed.ContainsKey(alarmValue))
                                        isAlarmed = (bool)alarmed[alarmValue];
                                    var result = alarm.EvaluateAndPerform(e.Row, e.Row, !isAlarmed);
                                    if (!isAlarmed)
                                        alarmed[alarmValue] = result;
                                }
                            }
                        }
                    }
                }
                else if (MonitorState.Alarms.Contains(deviceId))
                {
                    // Device-keyed alarms follow the same first-result-per-property rule, but use
                    // the overload that takes no row.
                    var alarmCollection = (AlarmCollection)MonitorState.Alarms[deviceId];
                    var alarmed = new Hashtable();
                    foreach (Alarm alarm in alarmCollection)
                    {
                        var isAlarmed = false;
                        var alarmValue = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                        if (alarmed.ContainsKey(alarmValue))
                            isAlarmed = (bool)alarmed[alarmValue];
                        var result = alarm.EvaluateAndPerform(!isAlarmed);
                        if (!isAlarmed)
                            alarmed[alarmValue] = result;
                    }
                }
            }
        }

        /// <summary>
        /// Copies alarm colour bands onto chart points. For each alarm whose foreground colour is
        /// an Int32, every point of the series named after its variable gets a brush and lower and
        /// upper bounds. Afterwards, points outside their property's cleared range call
        /// updateColorAlarms. It runs once per CreateSeries, from the first Rendered event after
        /// the rebuild.
        /// </summary>
        private void SetColorAlarms()
        {
            var devHash = new ArrayList();
            var data = MonitorState.DeviceData;
            // The idItems length is the row count divided by 96, and row i fills slot i / 96 when
            // it brings a new device. Example: 192 rows give two slots, and a device first seen at
            // row 100 goes to slot 1. Only idItems[0] is read below.
            var idItems = new DeviceIDItem[((DataTable)data.QueueGroupByPeriod).Rows.Count / 96];
            for (var i = 0; i < ((DataTable)data.QueueGroupByPeriod).Rows.Count; i++)
            {
                var devRow = data.QueueGroupByPeriod[i];
                if (!devHash.Contains(devRow.Pkey))
                {
                    devHash.Add(devRow.Pkey);
                    var d = devRow.QueueGroupNowRow;
                    var idItem = new DeviceIDItem(devRow.Pkey, d.Reporting, d.Name);
                    idItems[i / 96] = idItem;
                }
            }

            // The keys are copied to an array first, so the loop walks a fixed snapshot of the
            // alarm table.
            var deviceIds = new object[MonitorState.Alarms.Keys.Count];
            MonitorState.Alarms.Keys.CopyTo(deviceIds, 0);
            foreach (var deviceId in deviceIds)
            {
                // This cast is expected.
                var alarmCollection = (AlarmCollection)MonitorState.Alarms[deviceId];
                foreach (Alarm alarm in alarmCollection)
                {
                    // Each alarm is wrapped in a ChartAlarmItem under idItems[0].PKey, whatever
                    // key it was stored under.
                    var item = new ChartAlarmItem(idItems[0].PKey, alarm.Clone() as Alarm);
                    if (item.PerformanceVariableName != null)
                    {
                        // Only colours stored as Int32 ARGB values are applied. The series is
                        // found by comparing the first point's Name with the variable name, and
                        // empty series are skipped.
                        if (item.ForegroundColor.GetType().ToString() == "System.Int32")
                        {
                            var index = -1;
                            for (var i = 0; i < chartStatisticList.Count; i++)
                            {
                                if (chartStatisticList[i].Count > 0
                                    && chartStatisticList[i][0].Name == item.PerformanceVariableName)
                                {
                                    index = i;
                                    break;
                                }
                            }
                            if (index != -1)
                            {
                                for (var i = 0; i < chartStatisticList[index].Count; i++)
                                {
                                    var color = Color.FromArgb((int)item.ForegroundColor);
                                    chartStatisticList[index][i].AlarmColor.Add(
                                        new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R,
                                                                                                color.G, color.B)));

                                    // TimeSpan bounds become total minutes, the unit the TimeSpan
                                    // series are plotted in, so 00:02:30 becomes 2.5. Any other
                                    // bound is unboxed as int before it is converted to double.
                                    if (item.LowerBound is TimeSpan)
                                    {
                                        var span = (TimeSpan)item.LowerBound;
                                        chartStatisticList[index][i].ConditionFrom.Add(span.TotalMinutes);
                                    }
                                    else
                                    {
                                        chartStatisticList[index][i].ConditionFrom.Add(Convert.ToDouble((int)item.LowerBound));
                                    }

                                    if (item.UpperBound is TimeSpan)
                                    {
                                        var span = (TimeSpan)item.UpperBound;
                                        chartStatisticList[index][i].ConditionTo.Add(span.TotalMinutes);
                                    }
                                    else
                                    {
                                        chartStatisticList[index][i].ConditionTo.Add(Convert.ToDouble((int)item.UpperBound));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // set colors as default if not rid of by alarm
            foreach (var listItem in chartStatisticList)
            {
                // Only properties that have a cleared-range entry are considered. A point is
                // recoloured only outside that range, so points inside it keep the state
                // ClearAlarms left them in.
                if (listItem.Count > 0)
                {
                    foreach (var stat in listItem)
                    {
                        if (clearAlarmStart.ContainsKey(stat.Name))
                        {
                            if (stat.XValue < (DateTime)clearAlarmStart[stat.Name]
                                || stat.XValue > (DateTime)clearAlarmEnd[stat.Name])
                            {
                                stat.updateColorAlarms();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives each series its legend text from the Columnnames resource key
        /// '&lt;column&gt;_Full', so series Handled reads 'Handled_Full'. The table column with the
        /// series' name is tagged with the series index i under c_SERIESKEY.
        /// </summary>
        private void CreateSeriesLabels()
        {
            var columnNames = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Resources.Columnnames", GetType().Assembly);
            // Series keys from an earlier build are dropped first, so after the loop below only
            // charted columns carry one, and the ExtendedProperties tests in ShowAlarms match them.
            foreach (DataColumn c in MonitorState.DeviceData.QueueGroupByPeriod.Columns)
            {
                c.ExtendedProperties[c_SERIESKEY] = null;
            }

            // Runs after CreateSeries has built the series, since series i must exist for every
            // list entry.
            for (var i = 0; i < chartStatisticList.Count; i++)
            {
                var seriesName = userControl.chart.Series[i].Name;
                userControl.chart.Series[i].LegendText
                    = columnNames.GetString(MonitorState.DeviceData.QueueGroupByPeriod.Columns[seriesName].ColumnName
                                            + "_Full");
                MonitorState.DeviceData.QueueGroupByPeriod.Columns[seriesName].ExtendedProperties[c_SERIESKEY] = i;
            }
        }

        /// <summary>
        /// Rebuilds the chart from scratch. It clears points and series, picks the axis kind,
        /// refreshes the data view, then creates one bound DataSeries per visible source element
        /// with one point per data-view row. Afterwards it adds an extra series kept out of the
        /// legend, empties everything when no series has points, sets legend names, and
        /// re-evaluates alarms. Alarm colours come later, on the next Rendered event.
        /// </summary>
        private void CreateSeries()
        {
            // One-shot subscription: AlarmUpdate removes itself, so each rebuild applies
            // SetColorAlarms once, after the chart has rendered the new series.
            userControl.chart.Rendered += AlarmUpdate;
            userControl.xAxis.AxisMinimum = null;
            userControl.xAxis.AxisMaximum = null;
            userControl.yAxis.AxisMinimum = null;
            userControl.yAxis.AxisMaximum = null;
            // The points and series are cleared together, keeping index i of the list aligned with
            // series i.
            chartStatisticList.Clear();
            userControl.chart.Series.Clear();
            CreateAxis();
            // The data view is refreshed before points are read from it, so the new points follow
            // the current filter.
            MonitorState.UpdateDataView();
            // counter follows chartStatisticList's index, which skips invisible elements, so
            // DataSource always gets the collection that was just added.
            var counter = 0;

            foreach (DSSourceData.tblSourceElementsRow sourceRow in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (sourceRow.Visible)
                {
                    var series = new DataSeries();
                    // The four mappings bind the data points to the YValue, XValue, Name and Color
                    // properties of each ChartStatistic.
                    var yMapping = new DataMapping
                    {
                        MemberName = "YValue",
                        Path = "YValue"
                    };
                    series.DataMappings.Add(yMapping);

                    var xMapping = new DataMapping
                    {
                        MemberName = "XValue",
                        Path = "XValue"
                    };
                    series.DataMappings.Add(xMapping);

                    var nameMapping = new DataMapping
                    {
                        MemberName = "Name",
                        Path = "Name"
                    };
                    series.DataMappings.Add(nameMapping);

                    var colorMapping = new DataMapping
                    {
                        MemberName = "Color",
                        Path = "Color"
                    };
                    series.DataMappings.Add(colorMapping);

                    series.Legend = "legend";
                    series.ShowInLegend = true;
                    series.Enabled = true;
                    // X values are DateTimes taken from IntervalTime and labelled in hour:minute
                    // AM/PM form.
                    series.XValueType = ChartValueTypes.DateTime;
                    series.XValueFormatString = "h:mm tt";

                    var chartStatistics = new ObservableCollection<ChartStatistic>();
                    for (var i = 0; i < MonitorState.CurrentDataView.Count; i++)
                    {
                        if (MonitorState.CurrentDataView.Count > 0 
                            && MonitorState.CurrentDataView[i] != null)
                        {
                            // The row's value for this element becomes the point's Y value. A
                            // value equal to TimeSpan.MinValue's minute total, or to
                            // double.MinValue, is plotted as -1.
                            var xValue = Convert.ToDouble(MonitorState.CurrentDataView[i][sourceRow.Name]);
                            xValue = (xValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes)
                                      || xValue == double.MinValue)
                                         ? -1
                                         : xValue;
                            // Key gets the first GUID-shaped match (8-4-4-4-12 characters) in the
                            // row filter. Every point is built from the same filter, so all points
                            // share one Key.
                            var rowFilter = Regex.Match(MonitorState.CurrentDataView.RowFilter, ".{8}-.{4}-.{4}-.{4}-.{12}").ToString();
                            chartStatistics.Add(new ChartStatistic
                                {
                                    YValue = xValue,
                                    Name = sourceRow.Name,
                                    XValue = (DateTime)MonitorState.CurrentDataView[i]["IntervalTime"],
                                    Key = rowFilter
                                });
                        }
                    }
                    chartStatisticList.Add(chartStatistics);

                    series.DataSource = chartStatisticList[counter];
                    series.Name = sourceRow.Name;
                    series.LegendText = sourceRow.Name;
                    // Visifire placeholders. For TimeSpan statistics, the tooltips are replaced
                    // below with the minute value written as a TimeSpan.
                    series.ToolTipText = "#LegendText\n#XValue\n#YValue";

                    userControl.chart.Series.Add(series);
                    counter++;
                }
            }
            // For TimeSpan statistics, each point's tooltip shows its value as TimeSpan text: 90.5
            // minutes shows as 01:30:30 and -1 as -00:01:00. The series is found by name, and the
            // search stops at the first empty series.
            if (MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                foreach (DSSourceData.tblSourceElementsRow sourceRow in MonitorState.SeriesData.tblSourceElements.Rows)
                {
                    if (sourceRow.Visible)
                    {
                        var i = 0;
                        for (; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count <= 0)
                                break;
                            if (chartStatisticList[i][0].Name == sourceRow.Name)
                            {
                                for (var j = 0; j < chartStatisticList[i].Count; j++)
                                {
                                    // Row j of the data view supplies point j, matching the order
                                    // in which the points were created above.
                                    var rowValue = Convert.ToDouble(MonitorState.CurrentDataView[j][sourceRow.Name]);
                                    rowValue =
                                        (rowValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes)
                                         || rowValue == double.MinValue)
                                            ? -1
                                            : rowValue;
                                    userControl.chart.Series[i].DataPoints[j].ToolTipText
                                        = "#LegendText\n#XValue\n" + TimeSpan.FromMinutes(rowValue);
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // Extra DateTime series that is in neither chartStatisticList nor the legend. It is
            // added last, so loops indexed by chartStatisticList never reach it.
            var rightSeries = new DataSeries
                {
                    ShowInLegend = false,
                    XValueType = ChartValueTypes.DateTime
                };
            userControl.chart.Series.Add(rightSeries);

            // If every series, this extra one included, reports no data points, the chart is
            // emptied and the axis limits are reset, so Timer1Tick sees an empty list again.
            var rows = userControl.chart.Series.All(t => t.DataPoints.Count <= 0);
            if (rows)
            {
                chartStatisticList.Clear();
                userControl.chart.Series.Clear();
                userControl.xAxis.AxisMinimum = null;
                userControl.xAxis.AxisMaximum = null;
                userControl.yAxis.AxisMinimum = null;
                userControl.yAxis.AxisMaximum = null;
            }
            // Labels and alarm evaluation run even when the chart was just emptied; with no
            // series, the label loop does nothing.
            CreateSeriesLabels();
            EvaluateAlarms();
        }

        /// <summary>
        /// Re-runs every stored alarm with last argument false. Monitor-wide alarms (key
        /// Guid.Empty) run on each data-view row and skip rows whose IntervalTime lies inside the
        /// property's cleared range. With a range of 08:00 to 09:00, rows at 08:00, 08:30 and 09:00
        /// are skipped and 09:15 is evaluated. Other keys use the overload that takes no row.
        /// </summary>
        private void EvaluateAlarms()
        {
            foreach (var key in MonitorController.MonitorState.Alarms.Keys)
            {
                var alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    if (key.Equals(Guid.Empty))
                    {
                        foreach (DataRowView row in MonitorState.CurrentDataView)
                        {
                            var qrow = (ApplicationData.QueueGroupByPeriodRow)row.Row;
                            if (qrow.IntervalTime < (DateTime)clearAlarmStart[alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate]
                                || qrow.IntervalTime > (DateTime)clearAlarmEnd[alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate])
                                alarm.EvaluateAndPerform(qrow, qrow, false);
                        }
                    }
                    else
                        alarm.EvaluateAndPerform(false);
                }
            }
        }

        /// <summary>
        /// Runs once per rebuild: unsubscribing first stops later renders from applying the colour
        /// bands again.
        /// </summary>
        private void AlarmUpdate(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= AlarmUpdate;
            SetColorAlarms();
        }

        /// <summary>
        /// Returns the largest value over all visible elements and data-view rows. It starts from
        /// 0, so the result is never negative and is 0 for an empty view; values 3.5, 12 and 7 give
        /// 12. CreateAxis and UpdateTimeSeries use it to scale the time axis.
        /// </summary>
        private double GetTimeMax()
        {
            var max = 0.0;
            foreach (DSSourceData.tblSourceElementsRow sourceRow in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (sourceRow.Visible)
                {
                    for (var i = 0; i < MonitorState.CurrentDataView.Count; i++)
                    {
                        var rowValue = Convert.ToDouble(MonitorState.CurrentDataView[i][sourceRow.Name]);
                        if (max < rowValue)
                        {
                            max = rowValue;
                        }
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Rescales the time axis to the current maximum, then leaves the point updates to
        /// TimeColumnRendered, which runs after the next render.
        /// </summary>
        private void UpdateTimeSeries()
        {
            userControl.setTimeAxis(GetTimeMax());
            userControl.chart.Rendered += TimeColumnRendered;
        }

        /// <summary>
        /// One-shot handler that copies changed data-view values into the points. For each changed
        /// point it rewrites the tooltip and the X-axis label as TimeSpan text, so 45 becomes
        /// 00:45:00. An IndexOutOfRangeException, for example when the view has fewer rows than a
        /// series has points, ends the pass quietly.
        /// </summary>
        private void TimeColumnRendered(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= TimeColumnRendered;
            try
            {
                for (var i = 0; i < chartStatisticList.Count; i++)
                {
                    for (var j = 0; j < chartStatisticList[i].Count; j++)
                    {
                        if (MonitorState.CurrentDataView.Count > 0 &&
                            MonitorState.CurrentDataView[j] != null)
                        {
                            // The column is named by the series' first point, and row j matches
                            // point j.
                            var rowValue = Convert.ToDouble(MonitorState.CurrentDataView[j][chartStatisticList[i][0].Name]);
                            rowValue =
                                (rowValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes)
                                 || rowValue == double.MinValue)
                                    ? -1
                                    : rowValue;
                            if (chartStatisticList[i][j].YValue != rowValue)
                            {
                                chartStatisticList[i][j].YValue = rowValue;
                                userControl.chart.Series[i].DataPoints[j].ToolTipText
                                    = "#LegendText\n#XValue\n" + TimeSpan.FromMinutes(rowValue);
                                userControl.chart.Series[i].DataPoints[j].AxisXLabel = TimeSpan.FromMinutes(rowValue).ToString();
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                // ignored
            }
        }

        /// <summary>
        /// In-place refresh for non-time charts. Point j of each list takes row j's value for that
        /// list's element, with the same -1 mapping as CreateSeries, and only values that changed
        /// are written.
        /// </summary>
        private void UpdateSeries()
        {
            foreach (ObservableCollection<ChartStatistic> list in chartStatisticList)
            {
                for (var j = 0; j < list.Count; j++)
                {
                    if (MonitorState.CurrentDataView.Count > 0 && 
                        MonitorState.CurrentDataView[j] != null)
                    {
                        var rowValue =
                            Convert.ToDouble(MonitorState.CurrentDataView[j][list[0].Name]);
                        rowValue =
                            (rowValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes)
                             || rowValue == double.MinValue)
                                ? -1
                                : rowValue;
                        if (list[j].YValue != rowValue)
                        {
                            list[j].YValue = rowValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the axis by StatSelectionType: double gives a percentage axis, TimeSpan gives a
        /// time axis scaled by GetTimeMax, and any other type gives an integer axis. isTimeSpan
        /// records the choice for Timer1Tick.
        /// </summary>
        private void CreateAxis()
        {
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
        /// Reapplies the stored display settings once the series exist: title, legend, highlight,
        /// labels, chart type, 3D, animation, legend position, colour set and trend lines. It runs
        /// after each rebuild and on a MonitorProperties state change.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            // A stored title wins; otherwise the current text is copied into the state, so later
            // loads keep it.
            if (!string.IsNullOrEmpty(MonitorState.Title))
                Text = MonitorState.Title;
            else
                MonitorState.Title = Text;

            userControl.legend.Enabled = MonitorState.LegendVisible;
            legend_enabled.Checked = MonitorState.LegendVisible;

            // Only 'Column', 'Line' and 'Spline' are recognised; any other stored type leaves each
            // series' RenderAs as it is. The menu check is set inside the loop, so with no series
            // it keeps its old state.
            for (var i = 0; i < chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].SelectionEnabled = MonitorState.Highlight;
                userControl.chart.Series[i].LabelEnabled = MonitorState.PointsLabel;
                points_label.Checked = MonitorState.PointsLabel;
                if (MonitorState.ChartType == "Column")
                {
                    userControl.chart.Series[i].RenderAs = RenderAs.Column;
                }
                else if (MonitorState.ChartType == "Line")
                {
                    userControl.chart.Series[i].RenderAs = RenderAs.Line;
                }
                else if (MonitorState.ChartType == "Spline")
                {
                    userControl.chart.Series[i].RenderAs = RenderAs.Spline;
                }
            }

            userControl.chart.View3D = MonitorState.View3D;
            userControl.chart.AnimatedUpdate = MonitorState.Animated;
            userControl.chart.AnimationEnabled = MonitorState.Animated;

            // Same alignment pairs as LegendCommand; an unknown or null position leaves the legend
            // where it is.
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

            // A null colour leaves the chart's current colour set in place.
            if (MonitorState.Color != null)
            {
                userControl.chart.ColorSet = MonitorState.Color;
            }

            // Trend lines are rebuilt every time. The value, thickness and text lists are read at
            // the colour list's index, so each needs at least as many entries as TrendLineColor.
            userControl.chart.TrendLines.Clear();
            if (MonitorState.TrendLineColor != null)
            {
                for (var i = 0; i < MonitorState.TrendLineColor.Count; i++)
                {
                    var color = MonitorState.TrendLineColor[i];
                    SolidColorBrush brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
                    userControl.chart.TrendLines.Add(new TrendLine()
                    {
                        Value = MonitorState.TrendLineValue[i],
                        LabelFontColor = brush,
                        LineColor = brush,
                        LineThickness = MonitorState.TrendLineThickness[i],
                        LabelText = MonitorState.TrendLineText[i]
                    });
                }
            }
        }

        /// <summary>
        /// Prepares the alarms for this monitor. It rewinds the template, finds the main form,
        /// hands every bounded condition item the property getter, initialises each alarm against
        /// the current interval's row, and gives each evaluated property an empty cleared range.
        /// </summary>
        private void LoadChartFromState()
        {
            // Rewinds the stored template so the next reader starts at its beginning.
            if (MonitorState.ChartTemplate != null)
                MonitorState.ChartTemplate.Position = 0;

            // EnumWindows runs ProcessCallback over the top-level windows with this process id as
            // lParam. m_MainWindowHandle is then turned into the Form used as alarm owner and
            // bring-to-front target.
            uint pid = GetCurrentProcessId();
            EnumWindows(ProcessCallback, new IntPtr(pid));
            var form = (Form)Control.FromHandle(m_MainWindowHandle);
            foreach (var key in MonitorController.MonitorState.Alarms.Keys)
            {
                var alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // Ensure that the GetPropertyValue delegate is set for BoundedConditionItems.
                    foreach (var condition in alarm.Conditions)
                    {
                        foreach (var item in condition.ConditionItems)
                        {
                            // Compares the exact type name, so a subclass of BoundedConditionItem
                            // does not get the delegate here.
                            if (item.GetType().ToString() == "jaltaRen.Alarms.Common.BoundedConditionItem")
                            {
                                item.GetPropertyValueDelegate = m_getPropertyValueDelegate;
                            }
                        }
                    }

                    // Extra data the alarm actions receive: this monitor, the main form as
                    // bring-to-front target and notification owner, and value mappings over the
                    // device data.
                    var extraData = new Hashtable
                            {
                                {"bringToFrontMonitor", this},
                                {"bringToFrontTarget", form},
                                {"notificationOwner", form},
                                {"notificationVariables", new VariableValueMappings(MonitorState.DeviceData)}
                            };
                    // The interval index is the whole minutes since midnight divided by 15 and
                    // floored. At 10:37 that is 637 / 15 = 42.47, so the row with this key and
                    // interval 42 is used.
                    alarm.Initialize(
                        MonitorState.DeviceData.QueueGroupByPeriod.FindByPkeyInterval((Guid)key,
                                                                    Convert.ToInt32(System.Math.Floor(((DateTime.Now).TimeOfDay).TotalMinutes / 15))), extraData,
                        m_getPropertyValueDelegate);

                    // A property seen for the first time gets an empty cleared range (start
                    // MaxValue, end MinValue); ranges that already exist are kept across reloads.
                    if (!clearAlarmStart.ContainsKey(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                        clearAlarmStart.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MaxValue);
                    if (!clearAlarmEnd.ContainsKey(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                        clearAlarmEnd.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MinValue);
                }
            }
        }
        #endregion

        #region Events and Event Handlers

        private void ClearAlarmsClick(object sender, EventArgs e)
        {
            ClearAlarms();
        }

        /// <summary>
        /// Same guard as AlarmsCommand("set"): ShowAlarms needs row 0 of the period table.
        /// </summary>
        private void SetAlarmsClick(object sender, EventArgs e)
        {
            if (MonitorState.DeviceData.QueueGroupByPeriod.Any())
            {
                ShowAlarms();
            }
        }

        /// <summary>
        /// Toggles point labels from the menu. It then asks the shell form to update its matching
        /// context entry and flips every series' LabelEnabled, with null counting as off.
        /// </summary>
        private void PointsLabelClick(object sender, EventArgs e)
        {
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

            // The shell form is either the direct parent form or the parent's parent form. If
            // neither is a SolnoVanForm, form is null.
            SolnoVanForm form;
            if (ParentForm is SolnoVanForm)
                form = ParentForm as SolnoVanForm;
            else
                form = ParentForm.ParentForm as SolnoVanForm;

            form.ChartPointsLabelsContextUpdate();

            for (var i = 0; i < chartStatisticList.Count; i++)
                userControl.chart.Series[i].LabelEnabled = userControl.chart.Series[i].LabelEnabled != true;
        }

        /// <summary>
        /// Dispatches on the clicked item's Name, so the designer names legend_enabled, legend_left
        /// and the others must stay as written. Only the enabled toggle asks the shell form to
        /// update its legend entry.
        /// </summary>
        private void LegendBoxClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            switch (item.Name)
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
                    // The shell form is looked up the same way as in PointsLabelClick.
                    SolnoVanForm form;
                    if (ParentForm is SolnoVanForm)
                        form = ParentForm as SolnoVanForm;
                    else
                        form = ParentForm.ParentForm as SolnoVanForm;

                    form.ChartLegendContextUpdate();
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
        /// The item's Name, for example VisiRed, is the colour-set name given to the chart and
        /// stored in the state.
        /// </summary>
        private void ColorClick(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            userControl.chart.ColorSet = item.Name;
            MonitorState.Color = item.Name;
        }

        private void PropertiesClick(object sender, EventArgs e)
        {
            MonitorController.ShowProperties();
        }
        #endregion


        #region Utility Functions
        /// <summary>
        /// Clears the alarm display. It widens each property's cleared range to cover the first
        /// series' first and last interval, removes per-point colours, and undoes alarm actions on
        /// every data-view row. Example with points from 08:00 to 12:00: an empty range becomes
        /// 08:00 to 12:00, and a range of 07:00 to 09:00 becomes 07:00 to 12:00.
        /// </summary>
        private void ClearAlarms()
        {
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
            {
                // The keys are copied to a list first, because the loop writes back into
                // clearAlarmStart.
                var deviceKeys = (from DictionaryEntry de in clearAlarmStart select de.Key.ToString()).ToList();

                foreach (var de in deviceKeys)
                {
                    // Start becomes the earlier of the first point's time and the stored start,
                    // and end becomes the later of the last point's time and the stored end, so
                    // the range only grows.
                    clearAlarmStart[de] = chartStatisticList[0][0].XValue < (DateTime)clearAlarmStart[de]
                                              ? chartStatisticList[0][0].XValue : clearAlarmStart[de];
                    clearAlarmEnd[de] = chartStatisticList[0][chartStatisticList[0].Count - 1].XValue >
                                        (DateTime)clearAlarmEnd[de]
                                            ? chartStatisticList[0][chartStatisticList[0].Count - 1].XValue
                                            : clearAlarmEnd[de];
                }
            }

            // Setting Color to null drops every point's alarm colour, including points of series
            // that have no alarm.
            foreach (var list in chartStatisticList)
            {
                foreach (var stat in list)
                    stat.Color = null;
            }

            // When monitor-wide alarms exist, only they are undone; otherwise every stored
            // collection is undone row by row.
            if (MonitorState.Alarms.Contains(Guid.Empty))
            {
                var alarmCollection = (AlarmCollection)MonitorState.Alarms[Guid.Empty];
                foreach (Alarm alarm in alarmCollection)
                {
                    foreach (DataRowView row in MonitorState.CurrentDataView)
                    {
                        DataRow dataRow = row.Row;
                        alarm.UnperformActions(dataRow);
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry de in MonitorState.Alarms)
                {
                    var alarmCollection = (AlarmCollection)de.Value;
                    foreach (Alarm alarm in alarmCollection)
                    {
                        foreach (DataRowView row in MonitorState.CurrentDataView)
                        {
                            DataRow dataRow = row.Row;
                            alarm.UnperformActions(dataRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh pass. When m_isDirty is set, it rebuilds the series if the points no longer fit
        /// the view and the filter test allows it; otherwise it updates values in place. The timer
        /// stays stopped for the whole pass and restarts in finally, so passes never overlap and an
        /// exception does not end the refreshing.
        /// </summary>
        private void Timer1Tick(object sender, EventArgs e)
        {
            timer1.Stop();

            try
            {
                if (m_isDirty)
                {
                    var flag = false;
                    var inAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
                    var isInAuditorMode = inAuditorMode != null && Convert.ToBoolean(inAuditorMode);
                    // First rebuild case: the view has rows but there are no series, or there are
                    // series but the view is empty.
                    if (chartStatisticList.Count == 0 && MonitorState.CurrentDataView.Count > 0
                        || (chartStatisticList.Count > 0 && MonitorState.CurrentDataView.Count == 0))
                    {
                        if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode)
                        {
                            CreateSeries();
                            LoadMonitorPropertiesFromState();
                            flag = true;
                        }
                    }
                    else if (chartStatisticList.Count > 0)
                    {
                        // Second rebuild case: the first series' first or last time no longer
                        // equals the view's first or last IntervalTime. Points starting at 08:00
                        // while the view now starts at 08:15 trigger a rebuild.
                        if ((chartStatisticList[0].Count > 0
                             && (MonitorState.CurrentDataView.Count > 0 && (chartStatisticList[0][0].XValue !=
                                                                            (DateTime)MonitorState.CurrentDataView[0]["IntervalTime"]
                                                                            || chartStatisticList[0][chartStatisticList[0].Count - 1].XValue !=
                                                                            (DateTime)MonitorState.CurrentDataView[MonitorState.CurrentDataView.Count - 1]["IntervalTime"])))
                            && (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode))
                        {
                            CreateSeries();
                            LoadMonitorPropertiesFromState();
                            flag = true;
                        }
                    }
                    else if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode)
                    {
                        CreateSeries();
                        LoadMonitorPropertiesFromState();
                        flag = true;
                    }

                    // Without a rebuild, values are refreshed in place; after a rebuild the new
                    // points already hold the current values.
                    if (isTimeSpan)
                    {
                        if (flag == false)
                            UpdateTimeSeries();
                    }
                    else
                    {
                        if (flag == false)
                            UpdateSeries();
                    }
                    // Cleared only when the pass gets this far. An exception leaves it set, so the
                    // next tick tries again.
                    m_isDirty = false;
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.Error, "Exception caught while refreshing chart series: {0}", x);
            }
            finally
            {
                timer1.Start();
            }
        }

        /// <summary>
        /// Opens the alarm configuration dialog for the charted device. It offers one variable per
        /// charted column, lists the alarms stored under the first key of the alarm table, and on
        /// OK replaces the monitor-wide alarms under Guid.Empty. The new alarms' colour bands are
        /// copied onto the matching series, and each alarm is evaluated on every data-view row.
        /// </summary>
        private void ShowAlarms()
        {
            var devHash = new ArrayList();
            var data = MonitorState.DeviceData;
            var idItems = new DeviceIDItem[1];

            // The charted device is the table row whose Pkey text equals the first point's Key.
            // With no points, idItems[0] stays null.
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
            {
                for (var i = 0; i < ((DataTable)data.QueueGroupByPeriod).Rows.Count; i++)
                {
                    var devRow = data.QueueGroupByPeriod[i];
                    var uid = devRow.Pkey;
                    if (uid.ToString() == chartStatisticList[0][0].Key && !devHash.Contains(devRow.Pkey))
                    {
                        devHash.Add(devRow.Pkey);
                        var d = devRow.QueueGroupNowRow;
                        var idItem = new DeviceIDItem(devRow.Pkey, d.Reporting, d.Name);
                        idItems[0] = idItem;
                    }
                }
            }

            // Template alarm for the dialog: a condition on the table's first row with an Offered
            // item bounded from 0 to int.MaxValue, plus a chart colour action.
            var alarm = new Alarm();
            var cond = new Condition(data.QueueGroupByPeriod[0]);
            var conditionItem = new BoundedConditionItem("Offered", 0, int.MaxValue, m_getPropertyValueDelegate);
            cond.AddConditionItem(conditionItem);

            var action = new ChartColorAction();
            alarm.AddAction(action);
            alarm.AddCondition(cond);
            var performanceVariables = new ArrayList();

            // Each column below becomes a choice only if CreateSeriesLabels tagged it, meaning it
            // is charted now. Columns ending in _MINS are offered as TimeSpan and the others as
            // int.
            if (((DataTable)data.QueueGroupByPeriod).Columns["Offerred"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.Offerred"), "Offerred",
                                                                 typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["Handled"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.Handled"), "Handled",
                                                                 typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["ShortAbandon"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.ShortAbandon"),
                                                                 "ShortAbandon", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["Abandon"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.Abandon"),
                                                                 "Abandon", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["Interflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.Interflow"),
                                                                 "Interflow", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["Requeue"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.Requeue"),
                                                                 "Requeue", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["HandleByOnePercent"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleByOnePercent"),
                                                                 "HandleByOnePercent", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["HandleByTwoPercent"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleByTwoPercent"),
                                                                 "HandleByTwoPercent", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["HandleByThreePercent"].ExtendedProperties[c_SERIESKEY] !=
                null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleByThreePercent"),
                                                                 "HandleByThreePercent", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["HandleByFourPercent"].ExtendedProperties[c_SERIESKEY] !=
                null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleByFourPercent"),
                                                                 "HandleByFourPercent", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["AverageTimeToHandle_MINS"].ExtendedProperties[c_SERIESKEY]
                != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTimeToHandle_MINS"),
                                                                 "AverageTimeToHandle_MINS", typeof(TimeSpan), alarm,
                                                                 true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["AverageTimeToAbandon_MINS"].ExtendedProperties[
                    c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTimeToAbandon_MINS"),
                                                                 "AverageTimeToAbandon_MINS", typeof(TimeSpan), alarm,
                                                                 true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["AverageTimeToInterflow_MINS"].ExtendedProperties[
                    c_SERIESKEY] != null)
            {
                performanceVariables.Add(
                    new PerformanceVariable(m_rm.GetString("Variable.AverageTimeToInterflow_MINS"),
                                            "AverageTimeToInterflow_MINS", typeof(TimeSpan), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["TotalTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalTalk_MINS"),
                                                                 "TotalTalk_MINS", typeof(TimeSpan), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["AverageTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTalk_MINS"),
                                                                 "AverageTalk_MINS", typeof(TimeSpan), alarm, true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["ServiceLevelPercentToday"].ExtendedProperties[
                    c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.ServiceLevelPercentToday"),
                                                                 "ServiceLevelPercentToday", typeof(int), alarm, true));
            }

            if (((DataTable)data.QueueGroupByPeriod).Columns["HandlePercent"].ExtendedProperties[c_SERIESKEY] != null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.HandlePercent"),
                                                                 "HandlePercent", typeof(int), alarm, true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["TotalWorktimer_MINS"].ExtendedProperties[c_SERIESKEY] !=
                null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalWorktimer"),
                                                                 "TotalWorktimer_MINS", typeof(TimeSpan), alarm, true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["TotalMakeBusy_MINS"].ExtendedProperties[c_SERIESKEY] !=
                null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalMakeBusy"),
                                                                 "TotalMakeBusy_MINS", typeof(TimeSpan), alarm, true));
            }

            if (
                ((DataTable)data.QueueGroupByPeriod).Columns["TotalOccupancy_MINS"].ExtendedProperties[c_SERIESKEY] !=
                null)
            {
                performanceVariables.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalOccupancy"),
                                                                 "TotalOccupancy_MINS", typeof(TimeSpan), alarm, true));
            }

            // Copied into an array, the form AlarmConfigurationData takes for
            // PerformanceVariables.
            var performanceVariableList = new PerformanceVariable[performanceVariables.Count];
            performanceVariables.CopyTo(performanceVariableList);

            var chartAlarmItems = new ChartAlarmItemCollection();
            // Existing alarms come only from the first key in the table's key order, and each is
            // wrapped as an entire-monitor item for the charted device.
            if (MonitorState.Alarms.Keys.Count > 0)
            {
                var alarmKeys = new object[MonitorState.Alarms.Keys.Count];
                MonitorState.Alarms.Keys.CopyTo(alarmKeys, 0);
                var alarmKey = alarmKeys[0];
                var alarmCollection = (AlarmCollection)MonitorState.Alarms[alarmKey];
                foreach (Alarm existingAlarm in alarmCollection)
                {
                    var chartAlarm = new ChartAlarmItem(idItems[0].PKey, existingAlarm.Clone() as Alarm)
                    {
                        Scope = AlarmItemScope.EntireMonitor
                    };
                    chartAlarmItems.Add(chartAlarm);
                }
            }
            var valueMappings = new VariableValueMappings(MonitorState.DeviceData);

            var alarmData = new AlarmConfigurationData
                {
                    DeviceItems = idItems.ToList(),
                    PerformanceVariables = performanceVariableList,
                    AlarmCollection = chartAlarmItems,
                    AllowedAlarms = AllowedAlarms(),
                    AlarmCreateHandler = CreateDefaultMonitorAlarmItem,
                    ValueMapping = valueMappings,
                    VariableType = eVARIABLE_TYPE.eQPERIODDATA
                };
            // Shown modally, owned by the main window found through EnumWindows; the changes are
            // applied only on OK.
            var alarmConfigDlg = new AlarmConfiguration(alarmData, false, true);
            uint pid = GetCurrentProcessId();
            EnumWindows(ProcessCallback, new IntPtr(pid));
            if (alarmConfigDlg.ShowDialog((Control.FromHandle(m_MainWindowHandle))) == DialogResult.OK)
            {
                // The old monitor-wide alarms are removed completely before the dialog's alarms
                // are added. Their actions are undone, every point's colour bands are cleared, and
                // all cleared ranges are reset.
                if (MonitorState.Alarms.ContainsKey(Guid.Empty))
                {
                    var existingAlarms = (AlarmCollection)MonitorState.Alarms[Guid.Empty];
                    foreach (Alarm existingAlarm in existingAlarms)
                    {
                        existingAlarm.UnperformActions();
                    }
                    foreach (var stat in chartStatisticList.SelectMany(t => t))
                    {
                        stat.ConditionTo.Clear();
                        stat.ConditionFrom.Clear();
                        stat.AlarmColor.Clear();
                    }
                    clearAlarmStart.Clear();
                    clearAlarmEnd.Clear();
                    MonitorState.Alarms.Remove(Guid.Empty);
                }

                var newAlarms = alarmConfigDlg.Alarms;

                // Filter items are stripped from the returned alarms before they are stored.
                foreach (FilterItem filterItem in newAlarms.FilterItems)
                {
                    newAlarms.RemoveFilterItem(filterItem);
                }

                AlarmCollection alarmCollection;

                // The new alarms are collected under Guid.Empty, and a collection is created there
                // when none exists.
                if (MonitorState.Alarms.Contains(Guid.Empty))
                    alarmCollection = MonitorState.Alarms[Guid.Empty] as AlarmCollection;
                else
                {
                    alarmCollection = new AlarmCollection();
                    MonitorState.Alarms[Guid.Empty] = alarmCollection;
                }

                foreach (ChartAlarmItem item in newAlarms)
                {
                    // Colour bands are copied only for items that have a foreground colour. The
                    // series match and the bound conversion are the same as in SetColorAlarms, so
                    // an upper bound of 00:10:00 becomes 10.
                    if (item.ForegroundColor != DBNull.Value
                        && Color.FromArgb((int)item.ForegroundColor) != Color.Empty)
                    {
                        var index = -1;
                        for (var i = 0; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count > 0
                                && chartStatisticList[i][0].Name == item.PerformanceVariableName)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index != -1)
                        {
                            for (var i = 0; i < chartStatisticList[index].Count; i++)
                            {
                                var color = Color.FromArgb((int)item.ForegroundColor);
                                chartStatisticList[index][i].AlarmColor.Add(
                                    new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R,
                                                                                            color.G, color.B)));

                                if (item.LowerBound is TimeSpan)
                                {
                                    var span = (TimeSpan)item.LowerBound;
                                    chartStatisticList[index][i].ConditionFrom.Add(span.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[index][i].ConditionFrom.Add(Convert.ToDouble((int)item.LowerBound));
                                }

                                if (item.UpperBound is TimeSpan)
                                {
                                    var span = (TimeSpan)item.UpperBound;
                                    chartStatisticList[index][i].ConditionTo.Add(span.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[index][i].ConditionTo.Add(Convert.ToDouble((int)item.UpperBound));
                                }
                            }
                        }
                    }
                    // The alarm is stored under Guid.Empty, and its property gets an empty cleared
                    // range if it had none.
                    if (alarmCollection != null)
                    {
                        alarmCollection.Add(item.Alarm);

                        if (!clearAlarmStart.ContainsKey(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                            clearAlarmStart.Add(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MaxValue);
                        if (!clearAlarmEnd.ContainsKey(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                            clearAlarmEnd.Add(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MinValue);
                    }

                    // Each new alarm is evaluated on every data-view row with last argument false.
                    foreach (DataRowView row in MonitorState.CurrentDataView)
                    {
                        var dataRow = row.Row;
                        item.Alarm.EvaluateAndPerform(dataRow, dataRow, false);
                    }
                }
                // After all items are added, every point recomputes its alarm colour from the
                // bands collected above.
                foreach (var list in chartStatisticList)
                {
                    foreach (var stat in list)
                        stat.updateColorAlarms();
                }
            }
            // The dialog is disposed after both OK and cancel.
            alarmConfigDlg.Dispose();
        }

        /// <summary>
        /// The non-auditor list drops Value and adds Sound, BringToFront, Email and Notification to
        /// the four actions the auditor list allows.
        /// </summary>
        private List<AlarmActionType> AllowedAlarms()
        {
            // auditor mode returns only Value, MakeBusy, ForegroundColor and BackgroundColor
            if (IsInAuditorMode())
            {
                return new List<AlarmActionType> { AlarmActionType.Value,
                                            AlarmActionType.MakeBusy,
                                            AlarmActionType.ForegroundColor,
                                            AlarmActionType.BackgroundColor,
                                        };
            }


            return new List<AlarmActionType> {
                                            AlarmActionType.Sound,
                                            AlarmActionType.BackgroundColor,
                                            AlarmActionType.ForegroundColor,
                                            AlarmActionType.BringToFront,
                                            AlarmActionType.Email,
                                            AlarmActionType.Notification,
                                            AlarmActionType.MakeBusy,
                                        };
        }

        /// <summary>
        /// Same shared-property test as in StateStateChanged and Timer1Tick: a missing value counts
        /// as false.
        /// </summary>
        private bool IsInAuditorMode()
        {
            var inAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            var isInAuditorMode = inAuditorMode != null && Convert.ToBoolean(inAuditorMode);
            return isInAuditorMode;
        }

        /// <summary>
        /// Dialog callback for a new alarm. A bounded item whose lower value's type does not match
        /// the variable's type is reset to that type's full range: 0 to int.MaxValue for int,
        /// TimeSpan.Zero to TimeSpan.MaxValue for TimeSpan. The Offered template's int bounds
        /// chosen for AverageTalk_MINS become Zero to MaxValue. Items whose types already match
        /// keep the user's bounds.
        /// </summary>
        private static AlarmItem CreateDefaultMonitorAlarmItem(object deviceID, Alarm alarm, PerformanceVariable performanceVariable)
        {
            foreach (var condition in alarm.Conditions)
            {
                foreach (var item in condition.ConditionItems)
                {
                    if (item is BoundedConditionItem)
                    {
                        var boundedConditionItem = item as BoundedConditionItem;
                        if (performanceVariable.VariableType == typeof(int) &&
                            performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                        {
                            boundedConditionItem.LowerValue = 0;
                            boundedConditionItem.UpperValue = int.MaxValue;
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
            return new ChartAlarmItem((Guid)deviceID, alarm);
        }

        /// <summary>
        /// Property getter given to the alarms and condition items. It reads the named column from
        /// a period row and returns null for any other object. A name that is not a column makes
        /// the DataRow indexer throw.
        /// </summary>
        private static object GetPropertyValue(object objectData, string property)
        {
            object value = null;

            if (objectData is ApplicationData.QueueGroupByPeriodRow)
            {
                var data = objectData as ApplicationData.QueueGroupByPeriodRow;
                value = data[property];
            }
            return value;
        }
        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Builds the menu, timer and host. The menu item Names matter at run time: LegendBoxClick
        /// switches on them and ColorClick passes them to the chart as colour-set names. The
        /// timer's Tick is wired to Timer1Tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_ContactsGroupByPeriod));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            this.SpiderWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.CandleLight = new System.Windows.Forms.ToolStripMenuItem();
            this.points_label = new System.Windows.Forms.ToolStripMenuItem();
            this.chart_type = new System.Windows.Forms.ToolStripMenuItem();
            this.column = new System.Windows.Forms.ToolStripMenuItem();
            this.line = new System.Windows.Forms.ToolStripMenuItem();
            this.spline = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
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
            this.points_label,
            this.chart_type});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // clear_alarms
            // 
            this.clear_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_stop;
            this.clear_alarms.Name = "clear_alarms";
            resources.ApplyResources(this.clear_alarms, "clear_alarms");
            this.clear_alarms.Click += new System.EventHandler(this.ClearAlarmsClick);
            // 
            // set_alarms
            // 
            this.set_alarms.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_run;
            this.set_alarms.Name = "set_alarms";
            resources.ApplyResources(this.set_alarms, "set_alarms");
            this.set_alarms.Click += new System.EventHandler(this.SetAlarmsClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // properties
            // 
            this.properties.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.preferences;
            this.properties.Name = "properties";
            resources.ApplyResources(this.properties, "properties");
            this.properties.Click += new System.EventHandler(this.PropertiesClick);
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
            this.legend_box.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.legend;
            this.legend_box.Name = "legend_box";
            resources.ApplyResources(this.legend_box, "legend_box");
            // 
            // legend_enabled
            // 
            this.legend_enabled.Checked = true;
            this.legend_enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.legend_enabled.Name = "legend_enabled";
            resources.ApplyResources(this.legend_enabled, "legend_enabled");
            this.legend_enabled.Click += new System.EventHandler(this.LegendBoxClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // legend_left
            // 
            this.legend_left.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west;
            this.legend_left.Name = "legend_left";
            resources.ApplyResources(this.legend_left, "legend_left");
            this.legend_left.Click += new System.EventHandler(this.LegendBoxClick);
            // 
            // legend_top
            // 
            this.legend_top.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north;
            this.legend_top.Name = "legend_top";
            resources.ApplyResources(this.legend_top, "legend_top");
            this.legend_top.Click += new System.EventHandler(this.LegendBoxClick);
            // 
            // legend_right
            // 
            this.legend_right.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east;
            this.legend_right.Name = "legend_right";
            resources.ApplyResources(this.legend_right, "legend_right");
            this.legend_right.Click += new System.EventHandler(this.LegendBoxClick);
            // 
            // legend_bottom
            // 
            this.legend_bottom.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south;
            this.legend_bottom.Name = "legend_bottom";
            resources.ApplyResources(this.legend_bottom, "legend_bottom");
            this.legend_bottom.Click += new System.EventHandler(this.LegendBoxClick);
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
            this.color.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.colors;
            this.color.Name = "color";
            resources.ApplyResources(this.color, "color");
            // 
            // Visifire1
            // 
            this.Visifire1.Name = "Visifire1";
            resources.ApplyResources(this.Visifire1, "Visifire1");
            this.Visifire1.Click += new System.EventHandler(this.ColorClick);
            // 
            // Visifire2
            // 
            this.Visifire2.Name = "Visifire2";
            resources.ApplyResources(this.Visifire2, "Visifire2");
            this.Visifire2.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiRed
            // 
            this.VisiRed.Name = "VisiRed";
            resources.ApplyResources(this.VisiRed, "VisiRed");
            this.VisiRed.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiBlue
            // 
            this.VisiBlue.Name = "VisiBlue";
            resources.ApplyResources(this.VisiBlue, "VisiBlue");
            this.VisiBlue.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiGreen
            // 
            this.VisiGreen.Name = "VisiGreen";
            resources.ApplyResources(this.VisiGreen, "VisiGreen");
            this.VisiGreen.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiViolet
            // 
            this.VisiViolet.Name = "VisiViolet";
            resources.ApplyResources(this.VisiViolet, "VisiViolet");
            this.VisiViolet.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiGray
            // 
            this.VisiGray.Name = "VisiGray";
            resources.ApplyResources(this.VisiGray, "VisiGray");
            this.VisiGray.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiAqua
            // 
            this.VisiAqua.Name = "VisiAqua";
            resources.ApplyResources(this.VisiAqua, "VisiAqua");
            this.VisiAqua.Click += new System.EventHandler(this.ColorClick);
            // 
            // VisiOrange
            // 
            this.VisiOrange.Name = "VisiOrange";
            resources.ApplyResources(this.VisiOrange, "VisiOrange");
            this.VisiOrange.Click += new System.EventHandler(this.ColorClick);
            // 
            // DarkShades
            // 
            this.DarkShades.Name = "DarkShades";
            resources.ApplyResources(this.DarkShades, "DarkShades");
            this.DarkShades.Click += new System.EventHandler(this.ColorClick);
            // 
            // Caravan
            // 
            this.Caravan.Name = "Caravan";
            resources.ApplyResources(this.Caravan, "Caravan");
            this.Caravan.Click += new System.EventHandler(this.ColorClick);
            // 
            // Picasso
            // 
            this.Picasso.Name = "Picasso";
            resources.ApplyResources(this.Picasso, "Picasso");
            this.Picasso.Click += new System.EventHandler(this.ColorClick);
            // 
            // DullShades
            // 
            this.DullShades.Name = "DullShades";
            resources.ApplyResources(this.DullShades, "DullShades");
            this.DullShades.Click += new System.EventHandler(this.ColorClick);
            // 
            // SandyShades
            // 
            this.SandyShades.Name = "SandyShades";
            resources.ApplyResources(this.SandyShades, "SandyShades");
            this.SandyShades.Click += new System.EventHandler(this.ColorClick);
            // 
            // SpiderWeb
            // 
            this.SpiderWeb.Name = "SpiderWeb";
            resources.ApplyResources(this.SpiderWeb, "SpiderWeb");
            this.SpiderWeb.Click += new System.EventHandler(this.ColorClick);
            // 
            // CandleLight
            // 
            this.CandleLight.Name = "CandleLight";
            resources.ApplyResources(this.CandleLight, "CandleLight");
            this.CandleLight.Click += new System.EventHandler(this.ColorClick);
            // 
            // points_label
            // 
            this.points_label.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.pointslabel2;
            this.points_label.Name = "points_label";
            resources.ApplyResources(this.points_label, "points_label");
            this.points_label.Click += new System.EventHandler(this.PointsLabelClick);
            // 
            // chart_type
            // 
            this.chart_type.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.column,
            this.line,
            this.spline});
            this.chart_type.Image = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.charttype;
            this.chart_type.Name = "chart_type";
            resources.ApplyResources(this.chart_type, "chart_type");
            // 
            // column
            // 
            this.column.Name = "column";
            resources.ApplyResources(this.column, "column");
            this.column.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // line
            // 
            this.line.Name = "line";
            resources.ApplyResources(this.line, "line");
            this.line.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // spline
            // 
            this.spline.Name = "spline";
            resources.ApplyResources(this.spline, "spline");
            this.spline.Click += new System.EventHandler(this.ChartTypeSelectionItemOnClick);
            // 
            // Monitor_ContactsGroupByPeriod
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.elementHost1);
            this.Name = "Monitor_ContactsGroupByPeriod";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.elementHost1, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Native calls that LoadChartFromState and ShowAlarms use to find this process's main
        /// window before they build alarm data or show the dialog.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentProcessId();
        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
        /// <summary>
        /// Callback signature for EnumWindows; returning false from it stops the enumeration.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);
        #endregion
    }
}
