/*
 * Shows live per-queue-group statistics as a WPF column chart inside a WinForms monitor, and ties
 * that chart to the monitor's saved state, its alarms and its context menu. CreateSeries builds
 * one chart series and one ChartStatistic collection per visible source element, with one point
 * per row of the current data view. Those collections stay index-aligned with the chart's series,
 * and every later update relies on that. Initialize and state-change events mark the chart dirty;
 * a one-second timer then rescales the axis and, after the next render, copies fresh row values
 * into the points. Alarms live in MonitorState.Alarms, keyed by device Pkey or by Guid.Empty for
 * monitor-wide alarms. They are evaluated when rows change, coloured onto points after a render,
 * and edited through an alarm dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers;
using jaltaRen.WinForms.Monitors.Resources;
using Visifire.Charts;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class Monitor_CallGroupCount : ChartMonitorBase
    {
        /// <summary>
        /// Set by Initialize and by every StateStateChanged call, and cleared by pollTimer_Tick
        /// only after a refresh succeeds. A failed refresh therefore leaves it set, and the next
        /// tick tries again.
        /// </summary>
        bool m_isDirty = false;
		/// <summary>
		/// A one-second WinForms timer started at the end of Initialize. Its tick handler stops it
		/// while it works and restarts it in a finally block, so ticks never overlap.
		/// </summary>
		System.Windows.Forms.Timer pollTimer;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds GetPropertyValue as a delegate. The same instance is handed to every
        /// BoundedConditionItem, both the ones rebuilt in loadChartFromState and the default item
        /// built in showAlarms.
        /// </summary>
        readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        /// <summary>
        /// Holds one collection per data series, and each collection holds one ChartStatistic per
        /// row of CurrentDataView, in view order. Index i here always matches
        /// userControl.chart.Series[i], because CreateSeries adds both in the same loop and appends
        /// the extra legend-less series last.
        /// </summary>
        readonly List<ObservableCollection<ChartStatistic>> chartStatisticList;
        /// <summary>
        /// Set by createAxis. It picks which refresh path pollTimer_Tick runs: the time-axis path,
        /// which also rewrites point labels, or the plain value path.
        /// </summary>
        bool isTimeSpan;
        /// <summary>
        /// Holds entries of the form "&lt;column&gt; &lt;row name&gt;", for example "CallsWaiting
        /// Queue A". clearAlarms adds them. While an entry is present, evaluateAlarms skips that
        /// pair and setColorAlarms does not recolour points whose "Name AxisXLabel" matches it. An
        /// entry goes away when QueueGroupNow_ColumnChanged sees that column change on the row, or
        /// when a confirmed alarm dialog clears the whole list.
        /// </summary>
        readonly List<string> clearAlarmsList;

        /// <summary>
        /// The WPF control that owns the chart, legend and axes. It is placed in elementHost1
        /// through setElementHostChild.
        /// </summary>
        readonly Monitor_CallCountWPF userControl;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem clear_alarms;
        private ToolStripMenuItem set_alarms;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem properties;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem legend_box;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem legend_left;
        private ToolStripMenuItem legend_top;
        private ToolStripMenuItem legend_right;
        private ToolStripMenuItem legend_bottom;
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
        private ToolStripMenuItem legend_enabled;
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        public QueueGroupNowChartMonitorState MonitorState
        {
            // The as-cast gives null if the controller's state is of another type, and almost
            // every method here dereferences the result.
            get { return this.Controller.State as QueueGroupNowChartMonitorState; }
        }

        public QueueGroupNowChartMonitorController MonitorController
        {
            // The as-cast gives null if the controller is of another type.
            get { return this.Controller as QueueGroupNowChartMonitorController; }
        }

        public Monitor_CallGroupCount()
        {
            InitializeComponent();
            // Leaving all four axis limits null means no fixed range at construction. CreateSeries
            // resets them to null again before each rebuild.
            this.userControl = new Monitor_CallCountWPF { xAxis = { AxisMinimum = null, AxisMaximum = null }, yAxis = { AxisMinimum = null, AxisMaximum = null } };
            this.chartStatisticList = new List<ObservableCollection<ChartStatistic>>();
            this.clearAlarmsList = new List<string>();
            // Attaching the designer-built strip here makes the alarm, legend, colour and label
            // items appear on right-click over the monitor.
            ContextMenuStrip = contextMenuStrip1;
            // Creating the delegate once means every condition item this monitor sets up shares
            // the same delegate instance.
            this.m_getPropertyValueDelegate = GetPropertyValue;
        }

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // Hands the chart to the state before base.Initialize runs, so the chart is already
            // reachable through MonitorState during the base set-up.
            this.MonitorState.Chart = userControl.chart;
            // Subscribing to the table means every column edit on any QueueGroupNow row reaches
            // the alarm handler. DestroyClientForm unsubscribes it again.
            this.MonitorState.DeviceData.QueueGroupNow.ColumnChanged += this.QueueGroupNow_ColumnChanged;
            base.Initialize(args, settings);
            this.SetRealTimeStatusControl(this.elementHost1);
            // Applies title, legend, label and trend-line settings first. loadChartFromState then
            // rewires the saved alarms to this monitor and evaluates them once.
            LoadMonitorPropertiesFromState();
            this.loadChartFromState();
            // Forces the first timer tick to refresh the chart values without waiting for a state
            // change.
            m_isDirty = true;
			pollTimer.Start();
        }

        public object GetContextMenu()
        {
            return null;
        }

        public void DestroyClientForm()
        {
            // The flag makes teardown run at most once, whether it is reached through Dispose or
            // through a direct call.
            if (!m_bMonitorDestroyed)
            {
                // Each displayed device is removed from the controller's monitoring before the
                // table event is detached.
                IList<Guid> displayedDevices = this.MonitorController.MonitorState.GetDisplayedDevices();
                foreach (Guid deviceID in displayedDevices)
                {
                    this.MonitorController.RemoveMonitor(deviceID);
                }
                // Detaching stops row edits from reaching a monitor that is being torn down.
                this.MonitorState.DeviceData.QueueGroupNow.ColumnChanged -= this.QueueGroupNow_ColumnChanged;
                m_bMonitorDestroyed = true;
            }
        }

        public void chartDisconnected(Boolean disconnected)
        {
            if (this.chartStatisticList.Count > 0 && this.chartStatisticList[0].Count > 0 && this.chartStatisticList[0][0].Disconnected != disconnected)
            {
                foreach (ChartStatistic item in this.chartStatisticList.SelectMany(t => t))
                {
                    item.Disconnected = disconnected;
                }
            }
        }

        /// <summary>
        /// True puts the WPF chart into the host; false empties the host but keeps userControl and
        /// its data.
        /// </summary>
        public void setElementHostChild(bool set)
        {
            if (set)
            {
                elementHost1.Child = userControl;
            }
            else
            {
                elementHost1.Child = null;
            }
        }

        public void AlarmsCommand(string command)
        {
            // The command is matched case-insensitively. Any text other than "clear" or "set" is
            // ignored.
            switch (command.ToLower())
            {
                case "clear":
                    clearAlarms();
                    break;
                // showAlarms reads QueueGroupNow[0], so it needs at least one row, as in
                // set_alarms_Click.
                case "set":
                    if (MonitorState.DeviceData.QueueGroupNow.Count > 0)
                    {
                        showAlarms();
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the saved flag, not the menu item's check mark.
        /// </summary>
        public bool PointsLabelChecked()
        {
            return this.MonitorState.PointsLabel;
        }

        public void PointsLabelCommand()
        {
            // Mirrors points_label_Click but without notifying the parent form.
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
            // Flips each data series on its own. A null LabelEnabled counts as off and becomes
            // true; true becomes false. The trailing legend-less series is left alone because the
            // loop stops at chartStatisticList.Count.
            for (var i = 0; i < this.chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].LabelEnabled = !(userControl.chart.Series[i].LabelEnabled == true);
            }
        }

        public bool LegendChecked()
        {
            return this.MonitorState.LegendVisible;
        }

        /// <summary>
        /// Handles the same actions as legend_box_Click, keyed by lower-case words instead of menu
        /// item names. Only "enabled" toggles; the four positions set the alignment and store the
        /// capitalised word that LoadMonitorPropertiesFromState reads back.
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
                        this.MonitorState.LegendVisible = false;
                    }
                    else
                    {
                        legend_enabled.Checked = true;
                        userControl.legend.Enabled = true;
                        this.MonitorState.LegendVisible = true;
                    }
                    break;
                case "left":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    this.MonitorState.LegendPosition = "Left";
                    break;
                case "bottom":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    this.MonitorState.LegendPosition = "Bottom";
                    break;
                case "top":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    this.MonitorState.LegendPosition = "Top";
                    break;
                case "right":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    this.MonitorState.LegendPosition = "Right";
                    break;
            }
        }

        /// <summary>
        /// The command string is used directly as the chart's ColorSet name and is stored so
        /// LoadMonitorPropertiesFromState can reapply it later.
        /// </summary>
        public void Color_Command(string command)
        {
            userControl.chart.ColorSet = command;
            this.MonitorState.Color = command;
        }

        /// <summary>
        /// Same action as the Properties menu item.
        /// </summary>
        public void Properties_Command()
        {
            this.MonitorController.ShowProperties();
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Teardown runs before the designer components are disposed, so the controller still
            // sees a live monitor when devices are removed.
            if (disposing)
            {
                this.DestroyClientForm();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Protected Methods

        /// <summary>
        /// Returns every row of QueueGroupNow, not only the rows in CurrentDataView.
        /// </summary>
        protected override IEnumerable GetDeviceObjects()
        {
            return this.MonitorState.DeviceData.QueueGroupNow.Rows;
        }

        protected override void SetupChart()
        {
            // An empty title leaves the form text unchanged here. LoadMonitorPropertiesFromState
            // copies the text back into the state instead.
            if (!string.IsNullOrEmpty(this.MonitorState.Title))
            {
                this.Text = this.MonitorState.Title;
            }
            // A full rebuild: new series, new point collections, fresh labels and an alarm pass.
            this.CreateSeries();
        }

        protected override void StateStateChanged(object sender, StateChangedEventArgs e)
        {
            // All of the rebuild work is passed to CccObjectModel.Invoke inside a MethodInvoker,
            // rather than run directly in this handler.
            CccObjectModel.Invoke(
                new MethodInvoker(() =>
                {
                    switch (e.Key)
                    {
                        // A change of displayed devices refreshes the view before rebuilding, so
                        // the new series get one point per row of the new view.
                        case "DisplayedDevices":
                            {
                                this.MonitorState.UpdateDataView();
                                this.CreateSeries();
                                this.LoadMonitorPropertiesFromState();
                                break;
                            }
                        case "SeriesData":
                            {
                                // Rebuilding replaces every series. The properties step after it
                                // then reapplies label, selection and legend settings to the new
                                // series.
                                this.CreateSeries();
                                this.LoadMonitorPropertiesFromState();
                                break;
                            }
                        case "MonitorProperties":
                            {
                                this.LoadMonitorPropertiesFromState();
                                break;
                            }
                    }
                }));
            // This is set for every key, including unknown ones, so the next tick refreshes axis
            // and values even when no rebuild ran.
            m_isDirty = true;
        }

        /// <summary>
        /// Runs alarms only when a value actually differs in the changed column of a row shown in
        /// the current view. Monitor-wide alarms (key Guid.Empty) take precedence: when they exist,
        /// per-device alarms for the row are not looked at in this call. An alarm counts only if
        /// the first item of its first condition evaluates this column.
        /// </summary>
        private void QueueGroupNow_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Matches rows by Pkey against the current view. Edits on rows that are filtered out
            // of the view never trigger alarms.
            bool displayedDevice = this.MonitorState.CurrentDataView.Cast<DataRowView>().Select(dataRowView => (QueueGroupNowRow) dataRowView.Row).Any(dataRow => dataRow.Pkey == ((QueueGroupNowRow) e.Row).Pkey);
            if (displayedDevice)
            {
                // The first key part of the row stands as the device id, and it is looked up in
                // the Alarms table on the else-branch.
                object deviceID = this.MonitorController.getKeyForRow(e.Row)[0];
                if (deviceID != null)
                {
                    if (this.MonitorState.Alarms.Contains(Guid.Empty))
                    {
                        AlarmCollection alarms = (AlarmCollection)this.MonitorState.Alarms[Guid.Empty];
                        // Maps a column name to the result of its first alarm, within this one
                        // event. Once an entry is true, later alarms on the same column get false
                        // as their last argument and do not overwrite it.
                        Hashtable by = new Hashtable();
                        foreach (Alarm alarm in alarms)
                        {
                            if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate == e.Column.ColumnName)
                            {
                                // No pending changes in the table ends the whole handler at once,
                                // including any remaining alarms.
                                if(this.MonitorState.DeviceData.QueueGroupNow.GetChanges() == null)
                                {
                                    return;
                                }
                                bool found = false;
                                // GetChanges returns a new table holding only the changed rows.
                                // The loop finds this row's copy by Pkey and compares its value
                                // for this column with the event row's value.
                                foreach(QueueGroupNowRow dataRow in (QueueGroupNowDataTable)this.MonitorState.DeviceData.QueueGroupNow.GetChanges())
                                {
                                    if(dataRow.Pkey == ((QueueGroupNowRow) e.Row).Pkey)
                                    {
                                        // Only TimeSpan, Double and Int32 values are compared. For
                                        // any other type, found stays false and the alarm is
                                        // skipped.
                                        if(e.Row[e.Column.ColumnName].GetType().ToString() == "System.TimeSpan")
                                        {
                                            TimeSpan t1 = (TimeSpan)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            TimeSpan t2 = (TimeSpan)e.Row[e.Column.ColumnName];
                                            if(t1 != t2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if(e.Row[e.Column.ColumnName].GetType().ToString() == "System.Double")
                                        {
                                            double d1 = (double)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            double d2 = (double)e.Row[e.Column.ColumnName];
                                            if(d1 != d2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if(e.Row[e.Column.ColumnName].GetType().ToString() == "System.Int32")
                                        {
                                            int i1 = (int)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            int i2 = (int)e.Row[e.Column.ColumnName];
                                            if(i1 != i2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        // After the matching Pkey has been checked, whether or not
                                        // it differed, the remaining change rows are not scanned.
                                        break;
                                    }
                                }
                                if(found)
                                {
                                    bool hasCond = false;
                                    string itemKey = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                    // Example: two alarms on CallsWaiting. The first finds no
                                    // entry, passes true and stores its result, say true. The
                                    // second then reads true, passes false, and leaves the stored
                                    // value alone.
                                    if(by.ContainsKey(itemKey))
                                    {
                                        hasCond = (bool)by[itemKey];
                                    }
                                    // A real change on a cleared column and row lifts the
                                    // suppression, so this alarm and later evaluateAlarms and
                                    // setColorAlarms calls take effect again.
                                    if(clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow) e.Row).Name))
                                    {
                                        this.clearAlarmsList.Remove(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow) e.Row).Name);
                                    }
                                    // Monitor-wide alarms are given the row both as target and as
                                    // data, because their conditions are not bound to a single
                                    // device.
                                    bool condition = alarm.EvaluateAndPerform(e.Row, e.Row, !(hasCond));
                                    if(!hasCond)
                                    {
                                        by[itemKey] = condition;
                                    }
                                }
                            }
                        }
                    }
                    else if (this.MonitorState.Alarms.Contains(deviceID))
                    {
                        // The per-device branch follows the same change check and same column map
                        // as the monitor-wide branch above.
                        AlarmCollection alarms = (AlarmCollection)this.MonitorState.Alarms[deviceID];
                        Hashtable de = new Hashtable();
                        foreach (Alarm alarm in alarms)
                        {
                            if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate == e.Column.ColumnName)
                            {
                                if (this.MonitorState.DeviceData.QueueGroupNow.GetChanges() == null)
                                {
                                    return;
                                }
                                bool found = false;
                                foreach (QueueGroupNowRow dataRow in (QueueGroupNowDataTable)this.MonitorState.DeviceData.QueueGroupNow.GetChanges())
                                {
                                    if (dataRow.Pkey == ((QueueGroupNowRow) e.Row).Pkey)
                                    {
                                        if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.TimeSpan")
                                        {
                                            TimeSpan t1 = (TimeSpan)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            TimeSpan t2 = (TimeSpan)e.Row[e.Column.ColumnName];
                                            if (t1 != t2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Double")
                                        {
                                            double d1 = (double)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            double d2 = (double)e.Row[e.Column.ColumnName];
                                            if (d1 != d2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Int32")
                                        {
                                            int i1 = (int)((QueueGroupNowRow)dataRow)[e.Column.ColumnName];
                                            int i2 = (int)e.Row[e.Column.ColumnName];
                                            if (i1 != i2)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                if (found)
                                {
                                    bool hasCond = false;
                                    string itemKey = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                    if (de.ContainsKey(itemKey))
                                    {
                                        hasCond = (bool)de[itemKey];
                                    }
                                    if (clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow) e.Row).Name))
                                    {
                                        this.clearAlarmsList.Remove(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow)e.Row).Name);
                                    }
                                    // Per-device alarms are evaluated against their own bound
                                    // ConditionTarget, so no row is passed.
                                    bool condition = alarm.EvaluateAndPerform(!(hasCond));
                                    if (!hasCond)
                                    {
                                        de[itemKey] = condition;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion// Protected Methods

        /// <summary>
        /// Removes the colour override from every point first, then undoes each alarm's actions and
        /// records the column/row pairs in clearAlarmsList. When a monitor-wide collection exists,
        /// only that collection is handled; per-device collections are left as they are.
        /// </summary>
        private void clearAlarms()
        {
            foreach (ChartStatistic item in this.chartStatisticList.SelectMany(t => t))
            {
                item.Color = null;
            }
            if (this.MonitorState.Alarms.Contains(Guid.Empty))
            {
                AlarmCollection alarms = (AlarmCollection)this.MonitorState.Alarms[Guid.Empty];
                foreach (Alarm alarm in alarms)
                {
                    // Each monitor-wide alarm is undone and recorded for every row in the current
                    // view, for example "CallsWaiting Queue A" and "CallsWaiting Queue B".
                    foreach (DataRowView drv in this.MonitorState.CurrentDataView)
                    {
                        QueueGroupNowRow dataRow = (QueueGroupNowRow)drv.Row;
                        if (!this.clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + dataRow.Name))
                        {
                            this.clearAlarmsList.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + dataRow.Name);
                        }
                        alarm.UnperformActions(dataRow);
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry alarmCollectionEntry in this.MonitorState.Alarms)
                {
                    AlarmCollection alarms = (AlarmCollection)alarmCollectionEntry.Value;
                    foreach (Alarm alarm in alarms)
                    {
                        // Alarms whose first condition has no bound row are skipped, since no row
                        // name can form their entry.
                        if (alarm.Conditions[0].ConditionTarget != null)
                        {
                            if (!this.clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow)alarm.Conditions[0].ConditionTarget).Name))
                            {
                                this.clearAlarmsList.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow)alarm.Conditions[0].ConditionTarget).Name);
                            }
                            alarm.UnperformActions();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the saved display settings to the chart and the menu. It must run after
        /// CreateSeries, because the loop only touches the first chartStatisticList.Count series,
        /// and those are replaced on every rebuild.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            // Title sync works both ways: a saved title wins; otherwise the current form text is
            // saved as the title.
            if (!String.IsNullOrEmpty(this.MonitorState.Title))
            {
                this.Text = this.MonitorState.Title;
            }
            else
            {
                this.MonitorState.Title = this.Text;
            }

            userControl.legend.Enabled = this.MonitorState.LegendVisible;
            legend_enabled.Checked = this.MonitorState.LegendVisible;
            for (var i = 0; i < this.chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].SelectionEnabled = MonitorState.Highlight;
                userControl.chart.Series[i].LabelEnabled = MonitorState.PointsLabel;
                points_label.Checked = MonitorState.PointsLabel;
            }
            userControl.chart.View3D = MonitorState.View3D;
            userControl.chart.AnimatedUpdate = MonitorState.Animated;
            userControl.chart.AnimationEnabled = MonitorState.Animated;
            // Only the four capitalised words stored by LegendCommand and legend_box_Click match.
            // Any other value leaves the legend where it is.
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

            if (this.MonitorState.Color != null)
            {
                userControl.chart.ColorSet = this.MonitorState.Color;
            }

            // Trend lines are always rebuilt from state, so calling this repeatedly never stacks
            // duplicates.
            userControl.chart.TrendLines.Clear();

            if (this.MonitorState.TrendLineColor != null)
            {
                // TrendLineColor drives the count, and the value, thickness and text lists are
                // read at the same index, so each must hold at least as many entries. Example: a
                // colour of A=255, R=255, G=0, B=0 with value 5, thickness 2 and text "Max" adds a
                // red line at 5 carrying that label.
                for (var i = 0; i < this.MonitorState.TrendLineColor.Count; i++)
                {
                    var c = this.MonitorState.TrendLineColor[i];
                    System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B));
                    TrendLine trendLine = new TrendLine
                    {
                        Value = this.MonitorState.TrendLineValue[i],
                        LabelFontColor = brush,
                        LineColor = brush,
                        LineThickness = this.MonitorState.TrendLineThickness[i],
                        LabelText = this.MonitorState.TrendLineText[i]
                    };

                    userControl.chart.TrendLines.Add(trendLine);
                }
            }
        }

        /// <summary>
        /// Prepares the saved alarms for this monitor instance: it rewinds the chart template,
        /// attaches the property delegate and the window references, then runs one evaluation pass.
        /// </summary>
        private void loadChartFromState()
        {
            if (MonitorState.ChartTemplate != null)
            {
                // Rewinds the saved template so a later read starts from the beginning.
                MonitorState.ChartTemplate.Position = 0;
            }

            // Looks up the process's main window as a WinForms Form. If that handle isn't a
            // WinForms control, Control.FromHandle gives null, and the actions get null owners.
            var frm = (Form)Control.FromHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);

            foreach (object key in this.MonitorController.MonitorState.Alarms.Keys)
            {
                var alarms = (AlarmCollection)this.MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    foreach (var condition in alarm.Conditions)
                    {
                        foreach (var conditionItem in condition.ConditionItems)
                        {
                            // The check compares the exact runtime type name, so only
                            // BoundedConditionItem itself receives the delegate; derived types are
                            // not matched.
                            if (conditionItem.GetType().ToString() == "jaltaRen.Alarms.Common.BoundedConditionItem")
                            {
                                conditionItem.GetPropertyValueDelegate = this.m_getPropertyValueDelegate;
                            }
                        }
                    }
                    foreach (IAction action in alarm.Actions)
                    {
                        if (action is BringToFrontAction)
                        {
                            BringToFrontAction bringToFrontAction = action as BringToFrontAction;
                            bringToFrontAction.Monitor = this;
                            bringToFrontAction.RestoreTarget = frm;
                        }
                        else if (action is NotificationAction)
                        {
                            NotificationAction notifyAction = action as NotificationAction;
                            notifyAction.NotificationOwner = frm;
                            notifyAction.VariableValueMappings = new VariableValueMappings(this.MonitorState.DeviceData);
                        }
                    }

                    // Monitor-wide alarms are evaluated once per row of the whole table, not just
                    // the rows in the view.
                    if (key.Equals(Guid.Empty))
                    {
                        foreach (DataRow dataRow in this.MonitorState.DeviceData.QueueGroupNow.Rows)
                        {
                            alarm.EvaluateAndPerform(dataRow, dataRow, false);
                        }
                    }
                    else
                    {
                        foreach (var condition in alarm.Conditions)
                        {
                            // Every condition of a per-device alarm is rebound to the current row
                            // with that Pkey. FindByPkey gives null if the device has been
                            // removed.
                            condition.ConditionTarget = this.MonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)key);
                        }
                        alarm.EvaluateAndPerform(false);
                    }
                }
            }
        }

        /// <summary>
        /// Runs once after a chart render, through alarm_update. It turns each saved alarm with an
        /// integer colour into a colour and a value range on the matching points, then lets each
        /// point recolour itself unless the user cleared that pair.
        /// </summary>
        private void setColorAlarms()
        {
            DeviceIDItem[] drawnDevices;
            if (this.chartStatisticList.Count > 0)
            {
                // Maps each point of the first series to its table row by comparing the row Name
                // with AxisXLabel. A point with no matching row leaves a null slot in the array.
                drawnDevices = new DeviceIDItem[this.chartStatisticList[0].Count];
                for (int j = 0; j < this.chartStatisticList[0].Count; j++)
                {
                    for (var i = 0; i < this.MonitorState.DeviceData.QueueGroupNow.Rows.Count; i++)
                    {
                        if (this.MonitorState.DeviceData.QueueGroupNow[i].Name == this.chartStatisticList[0][j].AxisXLabel)
                        {
                            QueueGroupNowRow dr = this.MonitorState.DeviceData.QueueGroupNow[i];
                            DeviceIDItem dii = new DeviceIDItem(dr.Pkey, dr.Reporting, dr.Name, dr.Name);
                            drawnDevices[j] = dii;
                            break;
                        }
                    }
                }
            }
            else
            {
                drawnDevices = new DeviceIDItem[0];
            }

            // The keys are copied into an array before the lookups.
            object[] keys = new object[this.MonitorState.Alarms.Keys.Count];

            this.MonitorState.Alarms.Keys.CopyTo(keys, 0);

            foreach (object key in keys)
            {
                var alarms = (AlarmCollection)this.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // Works on a clone, so building the ChartAlarmItem does not change the stored
                    // alarm.
                    ChartAlarmItem mai = new ChartAlarmItem((Guid)key, alarm.Clone() as Alarm);
                    if (mai.PerformanceVariableName != null)
                    {
                        // Only colours whose runtime type is Int32 are used. A DBNull or any other
                        // type leaves the alarm out of the chart colouring.
                        if (mai.ForegroundColor.GetType().ToString() == "System.Int32")
                        {
                            int varpos = -1;
                            // Finds the series whose points carry this alarm's column name. Series
                            // with no points can't match.
                            for (var i = 0; i < this.chartStatisticList.Count; i++)
                            {
                                if (this.chartStatisticList[i].Count > 0 && this.chartStatisticList[i][0].Name == mai.PerformanceVariableName)
                                {
                                    varpos = i;
                                    break;
                                }
                            }
                            if (varpos != -1)
                            {
                                foreach (DeviceIDItem dii in drawnDevices)
                                {
                                    // Monitor-wide alarms, and alarms keyed by Guid.Empty, apply
                                    // to every drawn device; other alarms apply only to the device
                                    // with the same Pkey.
                                    if (dii.PKey == mai.DeviceID || mai.Scope == AlarmItemScope.EntireMonitor || mai.DeviceID == Guid.Empty)
                                    {
                                        for (int j = 0; j < this.chartStatisticList[varpos].Count; j++)
                                        {
                                            if (this.chartStatisticList[varpos][j].AxisXLabel == dii.Name)
                                            {
                                                Color c = Color.FromArgb((int)mai.ForegroundColor);
                                                this.chartStatisticList[varpos][j].AlarmColor.Add(new SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B)));
                                                // TimeSpan bounds become minutes, the same unit the
                                                // time axis plots. Example: a lower bound of
                                                // 00:02:30 is stored as 2.5. Integer bounds are
                                                // stored as they are, for example 10 becomes 10.0.
                                                if (mai.LowerBound is TimeSpan)
                                                {
                                                    TimeSpan t = (TimeSpan)mai.LowerBound;
                                                    this.chartStatisticList[varpos][j].ConditionFrom.Add(t.TotalMinutes);
                                                }
                                                else
                                                {
                                                    this.chartStatisticList[varpos][j].ConditionFrom.Add(Convert.ToDouble((int)mai.LowerBound));
                                                }
                                                if (mai.UpperBound is TimeSpan)
                                                {
                                                    TimeSpan t = (TimeSpan)mai.UpperBound;
                                                    this.chartStatisticList[varpos][j].ConditionTo.Add(t.TotalMinutes);
                                                }
                                                else
                                                {
                                                    this.chartStatisticList[varpos][j].ConditionTo.Add(Convert.ToDouble((int)mai.UpperBound));
                                                }
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        }

                    }
                }
            }
            foreach (ChartStatistic item in this.chartStatisticList.SelectMany(t => t))
            {
                // The key "Name AxisXLabel" uses the same format as the clearAlarmsList entries,
                // so points the user cleared keep their colour reset.
                if (!clearAlarmsList.Contains(item.Name + " " + item.AxisXLabel))
                {
                    item.updateColorAlarms();
                }
            }
        }

        /// <summary>
        /// Sets each series' legend text from the "&lt;column&gt;_Full" resource and tags the
        /// column with its series index. Tags from an earlier build are dropped first, so only
        /// the charted columns read as non-null in showAlarms.
        /// </summary>
        private void createSeriesLabels()
        {
            ResourceManager resourceMan = Columnnames.ResourceManager;
            foreach (DataColumn dataColumn in this.MonitorState.DeviceData.QueueGroupNow.Columns)
            {
                dataColumn.ExtendedProperties.Remove(c_SERIESKEY);
            }
            // Series[i].Name is the source element name and must also be a column of
            // QueueGroupNow; the column indexer gives null if it isn't. The resource text replaces
            // the plain name that CreateSeries set as legend text.
            for (int i = 0; i < this.chartStatisticList.Count; i++)
            {
                string variableName = userControl.chart.Series[i].Name;
                userControl.chart.Series[i].LegendText = resourceMan.GetString(this.MonitorState.DeviceData.QueueGroupNow.Columns[variableName].ColumnName + "_Full");
                this.MonitorState.DeviceData.QueueGroupNow.Columns[variableName].ExtendedProperties[c_SERIESKEY] = i;
            }
        }

        /// <summary>
        /// Rebuilds the chart from SeriesData and CurrentDataView. For each visible source element
        /// it creates one DataSeries bound to a new ChartStatistic collection holding one point per
        /// view row. It then labels the series, tags the columns, and re-evaluates alarms; point
        /// colouring waits for the next render.
        /// </summary>
        private void CreateSeries()
        {
            // A one-shot handler: alarm_update detaches itself and then colours the points once
            // the chart has drawn the new series.
            userControl.chart.Rendered += this.alarm_update;

            userControl.xAxis.AxisMinimum = null;
            userControl.xAxis.AxisMaximum = null;
            userControl.yAxis.AxisMinimum = null;
            userControl.yAxis.AxisMaximum = null;

            this.chartStatisticList.Clear();
            userControl.chart.Series.Clear();

            // Must run before the points are built so isTimeSpan and the axis type match the
            // selected statistic type.
            this.createAxis();

            int seriesCount = 0;
            
            foreach (var definedSeries in this.MonitorState.SeriesData.tblSourceElements.Rows)
            {
                var series = (DSSourceData.tblSourceElementsRow)definedSeries;
                if (series.Visible)
                {
                    DataSeries ds = new DataSeries();
                    // The four mappings bind the chart's YValue, AxisXLabel, Name and Color to the
                    // ChartStatistic properties of the same names, so changing a ChartStatistic
                    // updates its point.
                    DataMapping dm = new DataMapping { MemberName = "YValue", Path = "YValue" };
                    ds.DataMappings.Add(dm);
                    dm = new DataMapping { MemberName = "AxisXLabel", Path = "AxisXLabel" };
                    ds.DataMappings.Add(dm);
                    dm = new DataMapping { MemberName = "Name", Path = "Name" };
                    ds.DataMappings.Add(dm);
                    dm = new DataMapping { MemberName = "Color", Path = "Color" };
                    ds.DataMappings.Add(dm);
                    
                    ds.Legend = "legend";
                    ds.ShowInLegend = true;
                    ds.Enabled = true;

                    ObservableCollection<ChartStatistic> chartStatistic = new ObservableCollection<ChartStatistic>();

                    for (int j = 0; j < this.MonitorState.CurrentDataView.Count; j++)
                    {
                        // Sentinel values are charted as -1: a cell equal to TimeSpan.MinValue in
                        // minutes, or to Double.MinValue. Any other value, for example 7, is
                        // charted as it is.
                        double columnValue = Convert.ToDouble(this.MonitorState.CurrentDataView[j][series.Name]);
                        columnValue = columnValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) ||
                                      columnValue == Double.MinValue ? -1 : columnValue;
                        chartStatistic.Add(new ChartStatistic
                                               {
                                                   YValue = columnValue,
                                                   Name = series.Name,
                                                   AxisXLabel =
                                                       this.MonitorState.CurrentDataView[j]["Name"].ToString()
                                               });
                    }
                    this.chartStatisticList.Add(chartStatistic);

                    // seriesCount counts only visible source elements, so it stays equal to the
                    // index of the collection just added.
                    ds.DataSource = this.chartStatisticList[seriesCount];
                    ds.Name = series.Name;
                    ds.LegendText = series.Name;
                    ds.ToolTipText = "#LegendText\n#AxisXLabel\n#YValue";
                    userControl.chart.Series.Add(ds);
                    seriesCount++;
                }
            }
            // For time statistics, each point's tooltip and label show the value as a TimeSpan
            // instead of raw minutes. Example: 90.5 becomes "01:30:30", and the -1 sentinel
            // becomes "-00:01:00".
            if (this.MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                foreach (DSSourceData.tblSourceElementsRow series in this.MonitorState.SeriesData.tblSourceElements.Rows)
                {
                    if (series.Visible)
                    {
                        for (int i = 0; i < this.chartStatisticList.Count; i++)
                        {
                            // An empty collection stops the search for this source element, so it
                            // gets no time labels.
                            if (this.chartStatisticList[i].Count <= 0)
                            {
                                break;
                            }
                            if (this.chartStatisticList[i][0].Name == series.Name)
                            {
                                for (int j = 0; j < this.chartStatisticList[i].Count; j++)
                                {
                                    double columnValue =
                                        Convert.ToDouble(this.MonitorState.CurrentDataView[j][series.Name]);
                                    columnValue =
                                        columnValue ==
                                        Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) ||
                                        columnValue == double.MinValue
                                            ? -1
                                            : columnValue;
                                    DataPoint el =
                                        userControl.chart.Series[i].DataPoints[j] as DataPoint;
                                    if (el != null)
                                    {
                                        el.ToolTipText = "#LegendText\n#AxisXLabel\n" + TimeSpan.FromMinutes(columnValue).ToString();
                                        el.LabelText = TimeSpan.FromMinutes(columnValue).ToString();
                                        // Labels are turned vertical so the time strings stand on
                                        // their columns.
                                        el.LabelAngle = -90;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // An extra series with no points and no legend entry. It sits after every data series,
            // so the index alignment with chartStatisticList holds.
            DataSeries barset = new DataSeries
                                    {
                                        ShowInLegend = false
                                    };
            userControl.chart.Series.Add(barset);

            // The point-less trailing series always counts as empty, so this is true only when
            // every data series has no points either, for example when the view has no rows.
            var IsEmpty = userControl.chart.Series.All(t => t.DataPoints.Count <= 0);

            if (IsEmpty)
            {
                // The empty case drops every series, including the trailing one, and leaves
                // chartStatisticList empty. Later loops over it then touch no series.
                this.chartStatisticList.Clear();
                userControl.chart.Series.Clear();
                userControl.xAxis.AxisMinimum = null;
                userControl.xAxis.AxisMaximum = null;
                userControl.yAxis.AxisMinimum = null;
                userControl.yAxis.AxisMaximum = null;
            }
            
            // Runs after the empty-case cleanup, so an emptied chart tags no columns and
            // showAlarms then offers no variables.
            this.createSeriesLabels();

            this.evaluateAlarms();
            
        }

        /// <summary>
        /// Runs every saved alarm once against current data, skipping the column/row pairs held in
        /// clearAlarmsList.
        /// </summary>
        private void evaluateAlarms()
        {
            foreach (object key in this.MonitorController.MonitorState.Alarms.Keys)
            {
                var alarms = (AlarmCollection)this.MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    if (key.Equals(Guid.Empty))
                    {
                        foreach (DataRowView drv in this.MonitorState.CurrentDataView)
                        {
                            QueueGroupNowRow dataRow = (QueueGroupNowRow)drv.Row;
                            if (!this.clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + dataRow.Name))
                            {
                                alarm.EvaluateAndPerform(dataRow, dataRow, false);
                            }
                        }
                    }
                    else
                    {
                        // Per-device alarms need a bound row to build their clear-list key. Alarms
                        // without one are not evaluated here.
                        if (alarm.Conditions[0].ConditionTarget != null && !this.clearAlarmsList.Contains(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate + " " + ((QueueGroupNowRow)alarm.Conditions[0].ConditionTarget).Name))
                        {
                            alarm.EvaluateAndPerform(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaching first makes this a one-time response to the first render after CreateSeries.
        /// </summary>
        private void alarm_update(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= this.alarm_update;
            this.setColorAlarms();
        }

        /// <summary>
        /// A double statistic gets the percentage axis, a TimeSpan statistic gets the time axis
        /// sized by getTimeMax, and any other type gets the integer axis.
        /// </summary>
        private void createAxis()
        {
            if (MonitorState.StatSelectionType == typeof(double))
            {
                userControl.setPercentageAxis();
                this.isTimeSpan = false;
                return;
            }
            if (MonitorState.StatSelectionType == typeof (TimeSpan))
            {
                userControl.setTimeAxis(this.getTimeMax());
                this.isTimeSpan = true;
                return;
            }
            userControl.setIntegerAxis();
            this.isTimeSpan = false;
        }

        /// <summary>
        /// Returns the largest value across all visible source columns and all view rows, never
        /// less than 0. Example: values 3.5, 12 and -1 give 12; an empty view gives 0.
        /// </summary>
        private double getTimeMax()
        {
            double max = 0;
            foreach (DSSourceData.tblSourceElementsRow series in this.MonitorState.SeriesData.tblSourceElements.Rows)
            {
                // check to see if visible
                if (series.Visible)
                {
                    for (int i = 0; i < this.MonitorState.CurrentDataView.Count; i++)
                    {
                        double columnValue = Convert.ToDouble(this.MonitorState.CurrentDataView[i][series.Name]);
                        if (columnValue > max)
                        {
                            max = columnValue;
                        }
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Resizes the time axis right away, but pushes the new values only after the next render,
        /// through a one-shot handler.
        /// </summary>
        private void updateTimeSeries()
        {
            userControl.setTimeAxis(getTimeMax());
            userControl.chart.Rendered += this.timeColumn_Rendered;
        }

        /// <summary>
        /// Copies current view values into the points, mapping sentinels to -1. Only points whose
        /// value changed get a new TimeSpan tooltip and label. Series i is read by the first
        /// point's Name, and point j by the same view row index j.
        /// </summary>
        private void timeColumn_Rendered(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= this.timeColumn_Rendered;
            try
            {
                for (int i = 0; i < this.chartStatisticList.Count; i++)
                {
                    for (int j = 0; j < this.chartStatisticList[i].Count; j++)
                    {
                        double columnValue = Convert.ToDouble(this.MonitorState.CurrentDataView[j][this.chartStatisticList[i][0].Name]);
                        columnValue = columnValue == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || columnValue == Double.MinValue ? -1 : columnValue;
                        if (this.chartStatisticList[i][j].YValue != columnValue)
                        {
                            this.chartStatisticList[i][j].YValue = columnValue;
                            DataPoint el = userControl.chart.Series[i].DataPoints[j] as DataPoint;
                            if (el != null)
                            {
                                el.ToolTipText = "#LegendText\n#AxisXLabel\n" + TimeSpan.FromMinutes(columnValue).ToString();
                                el.LabelText = TimeSpan.FromMinutes(columnValue).ToString();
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
        /// Resets the percentage or integer axis and defers the value copy to the next render, as
        /// updateTimeSeries does for time values.
        /// </summary>
        private void updateSeries()
        {
            if (MonitorState.StatSelectionType == typeof(double))
            {
                userControl.setPercentageAxis();
            }
            else
            {
                userControl.setIntegerAxis();
            }

            userControl.chart.Rendered += this.valColumn_Rendered;
        }

        private void valColumn_Rendered(object sender, EventArgs e)
        {
            userControl.chart.Rendered -= this.valColumn_Rendered;
            try
            {
                // With an empty view no value is read, and the points keep their last values.
                if (this.MonitorState.CurrentDataView.Count > 0)
                {
                    foreach (ObservableCollection<ChartStatistic> t in this.chartStatisticList)
                    {
                        for (int j = 0; j < t.Count; j++)
                        {
                            double columnValue =
                                Convert.ToDouble(this.MonitorState.CurrentDataView[j][t[0].Name]);
                            columnValue = columnValue ==
                                          Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) ||
                                          columnValue == Double.MinValue
                                              ? -1
                                              : columnValue;
                            // Only changed values are written, so unchanged points send no update
                            // to the chart.
                            if (t[j].YValue != columnValue)
                            {
                                t[j].YValue = columnValue;
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
        }

        private void clear_alarms_Click(object sender, EventArgs e)
        {
            this.clearAlarms();
        }

        private void set_alarms_Click(object sender, EventArgs e)
        {
            // showAlarms builds its default condition on row 0, so an empty table opens no dialog.
            if (MonitorState.DeviceData.QueueGroupNow.Count > 0)
            {
                this.showAlarms();
            }
        }

        private void points_label_Click(object sender, EventArgs e)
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

            // The owning SolnoVanForm is either the direct parent form or that form's own parent.
            // The other chart menus are told about the new label state before the series are
            // flipped.
            SolnoVanForm ParentForm;
            if (this.ParentForm is SolnoVanForm)
            {
                ParentForm = this.ParentForm as SolnoVanForm;
            }
            else
            {
                ParentForm = this.ParentForm.ParentForm as SolnoVanForm;
            }
            ParentForm.ChartPointsLabelsContextUpdate();
            for (int i = 0; i < this.chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].LabelEnabled = !(userControl.chart.Series[i].LabelEnabled == true);
            }
        }

        private void legend_box_Click(object sender, EventArgs e)
        {
            // A single handler serves the enabled item and the four position items, and chooses by
            // the clicked item's Name.
            ToolStripItem tsi = (ToolStripItem)sender;
            SolnoVanForm ParentForm;
            switch (tsi.Name)
            {
                case "legend_enabled":
                    if (legend_enabled.Checked)
                    {
                        legend_enabled.Checked = false;
                        userControl.legend.Enabled = false;
                        this.MonitorState.LegendVisible = false;
                    }
                    else
                    {
                        legend_enabled.Checked = true;
                        userControl.legend.Enabled = true;
                        this.MonitorState.LegendVisible = true;
                    }
                    // Only the enabled toggle tells the parent form; position changes are stored
                    // without notice.
                    if (this.ParentForm is SolnoVanForm)
                    {
                        ParentForm = this.ParentForm as SolnoVanForm;
                    }
                    else
                    {
                        ParentForm = this.ParentForm.ParentForm as SolnoVanForm;
                    }
                    ParentForm.ChartLegendContextUpdate();
                    break;
                case "legend_left":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    this.MonitorState.LegendPosition = "Left";
                    break;
                case "legend_bottom":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    this.MonitorState.LegendPosition = "Bottom";
                    break;
                case "legend_top":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    this.MonitorState.LegendPosition = "Top";
                    break;
                case "legend_right":
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    this.MonitorState.LegendPosition = "Right";
                    break;
            }
        }

        private void color_Click(object sender, EventArgs e)
        {
            // Each colour item's Name doubles as the chart ColorSet name, so renaming a menu item
            // changes the colour set it selects.
            ToolStripItem tsi = (ToolStripItem)sender;
            userControl.chart.ColorSet = tsi.Name;
            this.MonitorState.Color = tsi.Name;
        }
        
        private void properties_Click(object sender, EventArgs e)
        {
            this.MonitorController.ShowProperties();
        }

        private void pollTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a slow refresh from overlapping the next tick. The finally
            // block restarts the timer even when the refresh throws.
            this.pollTimer.Stop();
            try
            {
                if (m_isDirty)
                {
                    if (this.isTimeSpan)
                    {
                        this.updateTimeSeries();
                    }
                    else
                    {
                        this.updateSeries();
                    }
                    // Cleared only after the update call returns, so an exception leaves the flag
                    // set and the next tick retries.
                    m_isDirty = false;
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.Error, "Exception caught while refreshing chart series: {0}", x);
            }
            finally
            {
                this.pollTimer.Start();	
            }
        }

        /// <summary>
        /// Passed to the alarm dialog as its factory for new alarm items. When a bounded item's
        /// lower value has a different type than the chosen variable, both bounds are reset to that
        /// type's full range. Example: the default 0..int.MaxValue item on a TimeSpan variable
        /// becomes TimeSpan.Zero..TimeSpan.MaxValue. deviceID must hold a Guid, because of the
        /// cast.
        /// </summary>
        private static AlarmItem createDefaultMonitorAlarmItem(Object deviceID, Alarm alarm, PerformanceVariable performanceVariable)
        {
            foreach (Condition condition in alarm.Conditions)
            {
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem is BoundedConditionItem)
                    {
                        BoundedConditionItem boundedConditionItem = conditionItem as BoundedConditionItem;

                        if (performanceVariable.VariableType == typeof(int) && performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
                        {
                            boundedConditionItem.LowerValue = 0;
                            boundedConditionItem.UpperValue = int.MaxValue;
                        }
                        else if (performanceVariable.VariableType == typeof(TimeSpan) && performanceVariable.VariableType != boundedConditionItem.LowerValue.GetType())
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
        /// The callback signature for EnumWindows. It must match the ProcessCallback method passed
        /// to it in showAlarms.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("kernel32.dll")]
        static extern uint GetCurrentProcessId();

        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// Opens the alarm dialog for the charted devices and the charted columns. When the dialog
        /// returns OK, it replaces every saved alarm with the dialog's list, rebinds and evaluates
        /// the alarms, and recolours the points. On any other result the saved alarms stay
        /// unchanged. The dialog is disposed in both cases.
        /// </summary>
        private void showAlarms()
        {

            // Built the same way as in setColorAlarms: point j of the first series maps to the
            // table row whose Name equals its AxisXLabel, and an unmatched point leaves a null
            // slot.
            DeviceIDItem[] drawnDevices;
            if (this.chartStatisticList.Count > 0)
            {
                drawnDevices = new DeviceIDItem[this.chartStatisticList[0].Count];
                for (int j = 0; j < this.chartStatisticList[0].Count; j++)
                {
                    for (var i = 0; i < this.MonitorState.DeviceData.QueueGroupNow.Rows.Count; i++)
                    {
                        if (this.MonitorState.DeviceData.QueueGroupNow[i].Name == this.chartStatisticList[0][j].AxisXLabel)
                        {
                            QueueGroupNowRow dr = this.MonitorState.DeviceData.QueueGroupNow[i];
                            DeviceIDItem dii = new DeviceIDItem(dr.Pkey, dr.Reporting, dr.Name, dr.Name);
                            drawnDevices[j] = dii;
                            break;
                        }
                    }
                }
            }
            else
            {
                drawnDevices = new DeviceIDItem[0];
            }

            Alarm defaultAlarm = new Alarm();
            // The default alarm is bound to row 0 and watches CallsWaiting over 0..int.MaxValue
            // with a chart colour action. Callers therefore check that the table has at least one
            // row first.
            Condition defCondition = new Condition(this.MonitorState.DeviceData.QueueGroupNow[0]);
            BoundedConditionItem boundedConditionItem = new BoundedConditionItem("CallsWaiting", 0, int.MaxValue, this.m_getPropertyValueDelegate);
            defCondition.AddConditionItem(boundedConditionItem);
            ChartColorAction sqa = new ChartColorAction();
            defaultAlarm.AddAction(sqa);
            defaultAlarm.AddCondition(defCondition);

            ArrayList pvArray = new ArrayList();
            // A column is offered as a variable only if createSeriesLabels tagged it, which means
            // only charted columns appear. Columns ending in _MINS and the three Total*_MINS ones
            // are declared as TimeSpan; the rest are declared as int.
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["CallsWaiting"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.CallsWaiting"), "CallsWaiting", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LongestWaiting_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LongestWaiting_MINS"), "LongestWaiting_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["AgentsAvailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.AgentsAvailable"), "AgentsAvailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["ACD"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.ACD"), "ACD", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Idle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Idle"), "Idle", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["NonACD"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.NonACD"), "NonACD", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Out"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Out"), "Out", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Unavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Unavailable"), "Unavailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Offered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Offered"), "Offered", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Handled"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Handled"), "Handled", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Abandoned"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Abandoned"), "Abandoned", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Interflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Interflow"), "Interflow", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Requeue"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Requeue"), "Requeue", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["AverageTTHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTTHandle_MINS"), "AverageTTHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["AverageTTAbandon_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTTAbandon_MINS"), "AverageTTAbandon_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["AverageTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.AverageTalk_MINS"), "AverageTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["ServiceLevelPercentage"].ExtendedProperties[c_SERIESKEY] != null)
            {
                // This is the only variable that passes false as the last argument; every other
                // one passes true.
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.ServiceLevelPercentage"), "ServiceLevelPercentage", typeof(int), defaultAlarm, false));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandledPercentage"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandledPercentage"), "HandledPercentage", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy1"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy1"), "HandleBy1", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy1Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy1Count"), "HandleBy1Count", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy2"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy2"), "HandleBy2", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy2Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy2Count"), "HandleBy2Count", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy3"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy3"), "HandleBy3", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy3Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy3Count"), "HandleBy3Count", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy4"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy4"), "HandleBy4", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["HandleBy4Count"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.HandleBy4Count"), "HandleBy4Count", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["TotalTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalTalk_MINS"), "TotalTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["TotalQUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalQUnavailable"), "TotalQUnavailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["CurrentQUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.CurrentQUnavailable"), "CurrentQUnavailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourOffered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourOffered"), "LastHourOffered", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourTTHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourTTHandle_MINS"), "LastHourTTHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourHandlePerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourHandlePerc"), "LastHourHandlePerc", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourTSF"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourTSF"), "LastHourTSF", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourHandle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourHandle"), "LastHourHandle", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourAbdn"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAbdn"), "LastHourAbdn", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourInterflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourInterflow"), "LastHourInterflow", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourUnavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourUnavailable"), "LastHourUnavailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourAvgHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAvgHandle_MINS"), "LastHourAvgHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15Offered"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Offered"), "Last15Offered", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15TT_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15TT_MINS"), "Last15TT_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15HandlePerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15HandlePerc"), "Last15HandlePerc", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15TSF"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15TSF"), "Last15TSF", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15Handle"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Handle"), "Last15Handle", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15Abdn"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Abdn"), "Last15Abdn", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15Interflow"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Interflow"), "Last15Interflow", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15Unavailable"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15Unavailable"), "Last15Unavailable", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15HandleAvg_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15HandleAvg_MINS"), "Last15HandleAvg_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["AbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.AbdnPerc"), "AbdnPerc", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["LastHourAbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.LastHourAbdnPerc"), "LastHourAbdnPerc", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["Last15AbdnPerc"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.Last15AbdnPerc"), "Last15AbdnPerc", typeof(int), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["TotalWorktimer_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalWorktimer"), "TotalWorktimer_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["TotalMakeBusy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalMakeBusy"), "TotalMakeBusy_MINS", typeof(TimeSpan), defaultAlarm, true));
            }
            if (this.MonitorState.DeviceData.QueueGroupNow.Columns["TotalOccupancy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
            {
                pvArray.Add(new PerformanceVariable(m_rm.GetString("Variable.TotalOccupancy"), "TotalOccupancy_MINS", typeof(TimeSpan), defaultAlarm, true));
            }

            // The variables are copied into a typed array, in the same order they were added
            // above.
            PerformanceVariable[] performanceVariables = new PerformanceVariable[pvArray.Count];
            pvArray.CopyTo(performanceVariables);

            // Create our alarm configuration list from local copies of the current alarms
            ChartAlarmItemCollection alarmConfigurations = new ChartAlarmItemCollection();           
            foreach (object key in this.MonitorState.Alarms.Keys)
            {
                var alarms = (AlarmCollection)this.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // The dialog edits clones. The live alarms stay untouched unless the user
                    // confirms.
                    ChartAlarmItem mai = new ChartAlarmItem((Guid)key, alarm.Clone() as Alarm);
                    if ((Guid)key == Guid.Empty)
                    {
                        mai.Scope = AlarmItemScope.EntireMonitor;
                    }
                    alarmConfigurations.Add(mai);
                }
            }

            VariableValueMappings vvm = new VariableValueMappings(this.MonitorState.DeviceData);

            // make sure we're not in auditor mode, that they are not allowed to set alarms
            object isAuditor = this.MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            // A missing shared property counts as not being in auditor mode.
            bool isInAuditor = isAuditor != null && Convert.ToBoolean(isAuditor);

            // Thirteen column descriptors for the dialog grid. In auditor mode the sound,
            // notification, bring-to-front and email columns get false as their third argument,
            // since it is passed as !isInAuditor.
            ColumnInfo[] columnInfo = new ColumnInfo[13];
            columnInfo[0] = new ColumnInfo(String.Concat("Columns"), string.Empty, false, 99, true);
            columnInfo[1] = new ColumnInfo(String.Concat("Alarm"), string.Empty, false, 99, true);
            columnInfo[2] = new ColumnInfo(String.Concat("DeviceID"), string.Empty, false, 99, true);
            columnInfo[3] = new ColumnInfo(String.Concat("PerformanceVariableName"), string.Empty, false, 99, true);
            columnInfo[4] = new ColumnInfo(String.Concat("LowerBound"), m_rm.GetString("AlarmCol.LowerBound"), true, 0, true, SystemColors.Control, null, null);
            columnInfo[5] = new ColumnInfo(String.Concat("UpperBound"), m_rm.GetString("AlarmCol.UpperBound"), true, 1, false, Color.Empty, ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor);
            columnInfo[6] = new ColumnInfo(String.Concat("ForegroundColor"), m_rm.GetString("AlarmCol.ForegroundColor"), true, 2, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer);
            columnInfo[7] = new ColumnInfo(String.Concat("Backgroundcolor"), m_rm.GetString("AlarmCol.Backgroundcolor"), false, 99, true);
            columnInfo[8] = new ColumnInfo(String.Concat("SoundAction"), m_rm.GetString("AlarmCol.SoundAction"), !isInAuditor, 4, false, Color.Empty, MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer);
            columnInfo[9] = new ColumnInfo(String.Concat("NotificationAction"), m_rm.GetString("AlarmCol.NotificationAction"), !isInAuditor, 5, false, Color.Empty, MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer);
            columnInfo[10] = new ColumnInfo(String.Concat("BringToFrontAction"), m_rm.GetString("AlarmCol.BringToFrontAction"), !isInAuditor, 6, false, Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer);
            columnInfo[11] = new ColumnInfo(String.Concat("Scope"), string.Empty, false, 99, true);
            columnInfo[12] = new ColumnInfo(String.Concat("EmailAction"), m_rm.GetString("AlarmCol.EmailAction"), !isInAuditor, 7, false, Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer);

            AlarmConfiguration dlgAlarmController = new AlarmConfiguration(
                                                    drawnDevices,
                                                    performanceVariables,
                                                    alarmConfigurations,
                                                    columnInfo,
                                                    createDefaultMonitorAlarmItem,
                                                    eVARIABLE_TYPE.eQUEUEDATA,
                                                    vvm);

            uint pid = GetCurrentProcessId();
            // Enumerates the top-level windows, passing this process id as lParam to
            // ProcessCallback. The dialog is then shown with the control found for
            // m_MainWindowHandle as its owner.
            EnumWindows(ProcessCallback, new IntPtr(pid));
            if (dlgAlarmController.ShowDialog(Control.FromHandle(m_MainWindowHandle)) == DialogResult.OK)
            {

                // Copying the keys first lets the loop remove entries from Alarms without
                // enumerating the live key collection.
                object[] keys = new object[this.MonitorState.Alarms.Keys.Count];

                this.MonitorState.Alarms.Keys.CopyTo(keys, 0);

                // Perform dynamic alarm unset

                foreach (object key in keys)
                {
                    var alarms = (AlarmCollection)this.MonitorState.Alarms[key];
                    foreach (Alarm alarm in alarms)
                    {
                        if (key.Equals(Guid.Empty))
                        {
                            foreach (DataRow dataRow in this.MonitorState.DeviceData.QueueGroupNow.Rows)
                            {
                                alarm.UnperformActions(dataRow);
                            }
                        }
                        else
                        {
                            alarm.UnperformActions();
                        }
                    }
                    // Each collection is undone and then removed, so after this loop Alarms holds
                    // only what the dialog returned.
                    this.MonitorState.Alarms.Remove(key);
                }

                foreach (ChartStatistic item in this.chartStatisticList.SelectMany(t => t))
                {
                    // Point ranges and colours are cleared before the new list is applied, so
                    // alarms that were removed leave no trace on the chart.
                    item.ConditionTo.Clear();
                    item.ConditionFrom.Clear();
                    item.AlarmColor.Clear();
                }
                this.clearAlarmsList.Clear();

                AlarmItemCollection alarmConfigList = dlgAlarmController.Alarms;
                foreach (FilterItem filteritem in alarmConfigList.FilterItems)
                {
                    alarmConfigList.RemoveFilterItem(filteritem);
                }
                foreach (ChartAlarmItem item in alarmConfigList)
                {
                    // ensure the device id still exists in the displayed devices
                    if (this.MonitorState.DeviceData.QueueGroupNow.FindByPkey(item.DeviceID) != null || item.Scope == AlarmItemScope.EntireMonitor)
                    {
                        // Monitor-wide items are stored under Guid.Empty, whatever DeviceID they
                        // carry.
                        Guid deviceId = Guid.Empty;
                        if (item.Scope != AlarmItemScope.EntireMonitor)
                        {
                            deviceId = item.DeviceID;
                        }

                        AlarmCollection DeviceAlarms;
                        if (this.MonitorState.Alarms.Contains(deviceId))
                        {
                            DeviceAlarms = (AlarmCollection)this.MonitorState.Alarms[deviceId];
                        }
                        else
                        {
                            DeviceAlarms = new AlarmCollection();
                            this.MonitorState.Alarms[deviceId] = DeviceAlarms;
                        }
                        foreach (DataRow dataRow in this.MonitorState.DeviceData.QueueGroupNow.Rows)
                        {
                            // Replaces the first condition with one bound to the device's current
                            // row while keeping its first condition item, so the alarm tracks the
                            // live row. If no row has that Pkey, the condition stays as the dialog
                            // left it.
                            if ((Guid)dataRow[cPkey] == item.DeviceID)
                            {
                                IConditionItem dummyItem = item.Alarm.Conditions[0].ConditionItems[0];
                                item.Alarm.RemoveCondition(item.Alarm.Conditions[0]);
                                Condition condition = new Condition(dataRow);
                                condition.AddConditionItem(dummyItem);
                                item.Alarm.AddCondition(condition);
                                break;
                            }
                        }

                        DeviceAlarms.Add(item.Alarm);

                        if (item.Scope == AlarmItemScope.EntireMonitor)
                        {
                            foreach (DataRow dataRow in this.MonitorState.DeviceData.QueueGroupNow.Rows)
                            {
                                item.Alarm.EvaluateAndPerform(dataRow, dataRow, false);
                            }
                        }
                        else
                        {
                            item.Alarm.EvaluateAndPerform(false);
                        }
                    }

                    // The colour is used only when it is not DBNull; the value is read as an ARGB
                    // integer.
                    if (item.ForegroundColor != DBNull.Value && Color.FromArgb((int)item.ForegroundColor) != Color.Empty)
                    {
                        int varpos = -1;
                        for (var i = 0; i < this.chartStatisticList.Count; i++)
                        {
                            if (this.chartStatisticList[i].Count > 0 && this.chartStatisticList[i][0].Name == item.PerformanceVariableName)
                            {
                                varpos = i;
                                break;
                            }
                        }
                        if (varpos != -1)
                        {
                            foreach (DeviceIDItem dii in drawnDevices)
                            {
                                // Follows the same matching rule as setColorAlarms: monitor-wide
                                // items and Guid.Empty ids apply to every drawn device.
                                if (dii.PKey == item.DeviceID || item.Scope == AlarmItemScope.EntireMonitor || item.DeviceID == Guid.Empty)
                                {
                                    for (int j = 0; j < this.chartStatisticList[varpos].Count; j++)
                                    {
                                        if (this.chartStatisticList[varpos][j].AxisXLabel == dii.Name)
                                        {
                                            Color c = Color.FromArgb((int)item.ForegroundColor);
                                            this.chartStatisticList[varpos][j].AlarmColor.Add(new SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B)));
                                            if (item.LowerBound is TimeSpan)
                                            {
                                                TimeSpan t = (TimeSpan)item.LowerBound;
                                                this.chartStatisticList[varpos][j].ConditionFrom.Add(t.TotalMinutes);
                                            }
                                            else
                                            {
                                                this.chartStatisticList[varpos][j].ConditionFrom.Add(Convert.ToDouble((int)item.LowerBound));
                                            }
                                            if (item.UpperBound is TimeSpan)
                                            {
                                                TimeSpan t = (TimeSpan)item.UpperBound;
                                                this.chartStatisticList[varpos][j].ConditionTo.Add(t.TotalMinutes);
                                            }
                                            else
                                            {
                                                this.chartStatisticList[varpos][j].ConditionTo.Add(Convert.ToDouble((int)item.UpperBound));
                                            }
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                foreach(ChartStatistic item in this.chartStatisticList.SelectMany(t => t))
                {
                    // Every point is recoloured here, with no clear-list check, because
                    // clearAlarmsList was emptied above.
                    item.updateColorAlarms();
                }
            }
            dlgAlarmController.Dispose();
        }

        /// <summary>
        /// Static lookup used by bounded condition items. It returns the named column's value for a
        /// live QueueGroupNowRow; for any other object, or for a deleted or detached row, it
        /// returns null. An unknown column name makes the row indexer throw.
        /// </summary>
        private static object GetPropertyValue(object objectData, string property)
        {
            object retVal = null;
            if(objectData is QueueGroupNowRow)
            {
                QueueGroupNowRow dataRow = objectData as QueueGroupNowRow;
                if(dataRow.RowState != DataRowState.Deleted && dataRow.RowState != DataRowState.Detached)
                {
                    retVal = dataRow[property];
                }
            }
            return retVal;
        }

        /// <summary>
        /// Designer-built layout. It creates the 1000 ms poll timer, the element host and the
        /// context menu. The enabled item and the four legend positions all share legend_box_Click,
        /// and all sixteen colour-set items share color_Click, which reads each item's Name. The
        /// enabled item starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_CallGroupCount));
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
            this.legend_bottom = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_right = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_top = new System.Windows.Forms.ToolStripMenuItem();
            this.legend_left = new System.Windows.Forms.ToolStripMenuItem();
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
            this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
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
            this.clear_alarms.Click += new System.EventHandler(this.clear_alarms_Click);
            // 
            // set_alarms
            // 
            this.set_alarms.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.alarmclock_run;
            this.set_alarms.Name = "set_alarms";
            resources.ApplyResources(this.set_alarms, "set_alarms");
            this.set_alarms.Click += new System.EventHandler(this.set_alarms_Click);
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
            this.properties.Click += new System.EventHandler(this.properties_Click);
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
            this.legend_bottom,
            this.legend_right,
            this.legend_top,
            this.legend_left});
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
            this.legend_enabled.Click += new System.EventHandler(this.legend_box_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // legend_bottom
            // 
            this.legend_bottom.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_south;
            this.legend_bottom.Name = "legend_bottom";
            resources.ApplyResources(this.legend_bottom, "legend_bottom");
            this.legend_bottom.Click += new System.EventHandler(this.legend_box_Click);
            // 
            // legend_right
            // 
            this.legend_right.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_east;
            this.legend_right.Name = "legend_right";
            resources.ApplyResources(this.legend_right, "legend_right");
            this.legend_right.Click += new System.EventHandler(this.legend_box_Click);
            // 
            // legend_top
            // 
            this.legend_top.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_north;
            this.legend_top.Name = "legend_top";
            resources.ApplyResources(this.legend_top, "legend_top");
            this.legend_top.Click += new System.EventHandler(this.legend_box_Click);
            // 
            // legend_left
            // 
            this.legend_left.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.layout_west;
            this.legend_left.Name = "legend_left";
            resources.ApplyResources(this.legend_left, "legend_left");
            this.legend_left.Click += new System.EventHandler(this.legend_box_Click);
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
            this.Visifire1.Click += new System.EventHandler(this.color_Click);
            // 
            // Visifire2
            // 
            this.Visifire2.Name = "Visifire2";
            resources.ApplyResources(this.Visifire2, "Visifire2");
            this.Visifire2.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiRed
            // 
            this.VisiRed.Name = "VisiRed";
            resources.ApplyResources(this.VisiRed, "VisiRed");
            this.VisiRed.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiBlue
            // 
            this.VisiBlue.Name = "VisiBlue";
            resources.ApplyResources(this.VisiBlue, "VisiBlue");
            this.VisiBlue.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiGreen
            // 
            this.VisiGreen.Name = "VisiGreen";
            resources.ApplyResources(this.VisiGreen, "VisiGreen");
            this.VisiGreen.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiViolet
            // 
            this.VisiViolet.Name = "VisiViolet";
            resources.ApplyResources(this.VisiViolet, "VisiViolet");
            this.VisiViolet.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiGray
            // 
            this.VisiGray.Name = "VisiGray";
            resources.ApplyResources(this.VisiGray, "VisiGray");
            this.VisiGray.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiAqua
            // 
            this.VisiAqua.Name = "VisiAqua";
            resources.ApplyResources(this.VisiAqua, "VisiAqua");
            this.VisiAqua.Click += new System.EventHandler(this.color_Click);
            // 
            // VisiOrange
            // 
            this.VisiOrange.Name = "VisiOrange";
            resources.ApplyResources(this.VisiOrange, "VisiOrange");
            this.VisiOrange.Click += new System.EventHandler(this.color_Click);
            // 
            // DarkShades
            // 
            this.DarkShades.Name = "DarkShades";
            resources.ApplyResources(this.DarkShades, "DarkShades");
            this.DarkShades.Click += new System.EventHandler(this.color_Click);
            // 
            // Caravan
            // 
            this.Caravan.Name = "Caravan";
            resources.ApplyResources(this.Caravan, "Caravan");
            this.Caravan.Click += new System.EventHandler(this.color_Click);
            // 
            // Picasso
            // 
            this.Picasso.Name = "Picasso";
            resources.ApplyResources(this.Picasso, "Picasso");
            this.Picasso.Click += new System.EventHandler(this.color_Click);
            // 
            // DullShades
            // 
            this.DullShades.Name = "DullShades";
            resources.ApplyResources(this.DullShades, "DullShades");
            this.DullShades.Click += new System.EventHandler(this.color_Click);
            // 
            // SandyShades
            // 
            this.SandyShades.Name = "SandyShades";
            resources.ApplyResources(this.SandyShades, "SandyShades");
            this.SandyShades.Click += new System.EventHandler(this.color_Click);
            // 
            // SpiderWeb
            // 
            this.SpiderWeb.Name = "SpiderWeb";
            resources.ApplyResources(this.SpiderWeb, "SpiderWeb");
            this.SpiderWeb.Click += new System.EventHandler(this.color_Click);
            // 
            // CandleLight
            // 
            this.CandleLight.Name = "CandleLight";
            resources.ApplyResources(this.CandleLight, "CandleLight");
            this.CandleLight.Click += new System.EventHandler(this.color_Click);
            // 
            // points_label
            // 
            this.points_label.Image = global::jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.pointslabel2;
            this.points_label.Name = "points_label";
            resources.ApplyResources(this.points_label, "points_label");
            this.points_label.Click += new System.EventHandler(this.points_label_Click);
            // 
            // Monitor_CallGroupCount
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.elementHost1);
            this.Name = "Monitor_CallGroupCount";
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.elementHost1, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
