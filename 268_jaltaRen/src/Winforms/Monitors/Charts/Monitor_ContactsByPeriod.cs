/*
 * Hosts a Visifire chart of per-period queue statistics inside a Windows Forms monitor through an
 * ElementHost, and keeps it in step with a filtered data view and with alarm definitions.
 * Initialize loads the alarms from state and starts a timer; data, list and state change events
 * mostly just set a dirty flag, and each tick either rebuilds every series with createSeries or
 * refreshes point values in place. Each visible source element becomes one chart series bound to
 * an ObservableCollection of ChartStatistic points, kept at the same index in chartStatisticList
 * and in chart.Series. Alarms sit in MonitorState.Alarms, grouped by device key or under
 * Guid.Empty for monitor-wide alarms, and their colors and bounds are copied onto the points of
 * the matching series. Context menu handlers and public command methods change legend, point
 * labels, colors and chart type on the control and record each choice in MonitorState so it can be
 * restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Common;
using jaltaRen.Alarms.Client;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using DSSourceData = jaltaRen.WinForms.Monitors.Charts.DSSourceData;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using Visifire.Charts;
using Visifire.Commons;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public partial class Monitor_ContactsByPeriod : ChartMonitorBase
    {
        /// <summary>
        /// Signature of the native EnumWindows callback: it receives each top-level window handle
        /// plus the caller's lParam, and returning true keeps the enumeration going.
        /// </summary>
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Set by view changes, IntervalTime column changes, every state change and Initialize;
        /// timer1_Tick reads it and clears it only after a refresh pass finishes without throwing,
        /// so a failed pass is retried on the next tick.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Designer-created timer with a one-second interval whose ticks drive every redraw; the
        /// handler stops it while working so ticks never overlap.
        /// </summary>
        System.Windows.Forms.Timer timer1;
	    /// <summary>
	    /// Container handed by the designer to the timer and context menu constructors, so
	    /// disposing it in Dispose also disposes them.
	    /// </summary>
	    private System.ComponentModel.IContainer components;

        #region Private Fields (6) 

        /// <summary>
        /// Created once in the constructor and shared with every BoundedConditionItem and every
        /// alarm's Initialize, so conditions read their values straight from QueueByPeriod rows
        /// through GetPropertyValue.
        /// </summary>
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        private ElementHost elementHost1;
        /// <summary>
        /// One collection per visible series, in chart.Series order, so index i here always pairs
        /// with Series[i]. chart.Series can hold one extra series appended last by createSeries,
        /// which is why loops over series are bounded by this list's Count.
        /// </summary>
        private readonly List<ObservableCollection<ChartStatistic>> chartStatisticList;
        /// <summary>
        /// True only when createAxis chose the time axis; timer1_Tick then refreshes through
        /// updateTimeSeries instead of updateSeries.
        /// </summary>
        private bool isTimeSpan;
        /// <summary>
        /// Keyed by the name of the column an alarm evaluates; together with clearAlarmEnd it marks
        /// a window of interval times whose points setColorAlarms leaves uncolored and whose rows
        /// evaluateAlarms skips. A new key starts at DateTime.MaxValue here and DateTime.MinValue
        /// in clearAlarmEnd, a window no time can fall inside.
        /// </summary>
        private readonly Hashtable clearAlarmStart;
        /// <summary>
        /// End of the clear window for each column; clearAlarms widens it and the column-change
        /// handler can pull it back by 15 minutes or reset it to DateTime.MinValue.
        /// </summary>
        private readonly Hashtable clearAlarmEnd;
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
        private ToolStripMenuItem chart_type;
        private ToolStripMenuItem column;
        private ToolStripMenuItem line;
        private ToolStripMenuItem spline;
        /// <summary>
        /// WPF control holding the chart, legend and axes; built once in the constructor and
        /// attached to or detached from elementHost1 through setElementHostChild.
        /// </summary>
        private readonly Monitor_ContactsByPeriodWPF userControl;
        
        #endregion Private Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="Monitor_ContactsByPeriod"/> class.
        /// </summary>
        public Monitor_ContactsByPeriod()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Null minimum and maximum on both axes leave the range to the chart; createSeries
            // resets them to null on every rebuild as well.
            userControl = new Monitor_ContactsByPeriodWPF
                              {
                                  xAxis = { AxisMinimum = null, AxisMaximum = null },
                                  yAxis = { AxisMinimum = null, AxisMaximum = null }
                              };

            // Both clear-window tables start empty and gain keys only in LoadChartFromState and
            // showAlarms.
            chartStatisticList = new List<ObservableCollection<ChartStatistic>>();
            clearAlarmStart = new Hashtable();
            clearAlarmEnd = new Hashtable();
            // The menu is attached through the ContextMenuStrip property, which is why
            // GetContextMenu can return null.
            ContextMenuStrip = contextMenuStrip1;
            // Method group conversion gives one delegate instance that every condition item later
            // shares.
            m_getPropertyValueDelegate = GetPropertyValue;
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Gets the monitor state.
        /// </summary>
        public QueueByPeriodChartMonitorState MonitorState
        {
            // An as-cast, so this is null when the controller's state is of another type; most
            // members use it without a null check, so the monitor expects that controller and
            // state pair.
            get { return MonitorController.MonitorState as QueueByPeriodChartMonitorState; }
        }

        /// <summary>
        /// Gets the monitor controller.
        /// </summary>
        public jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers.QueueByPeriodChartMonitorController
            MonitorController
        {
            get 
            {
                // Same as-cast pattern over the base class Controller; null when a different
                // controller type is attached.
                return Controller as jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers.QueueByPeriodChartMonitorController; 
            }
        }
        #endregion Properties 

        #region Public Methods (3) 

        /// <summary>
        /// Gets a context menu for the control.
        /// </summary>
        /// <returns>The context menu.</returns>
        public object GetContextMenu()
        {
            // Always returns null; the strip set in the constructor serves as the menu.
            return null;
        }

        /// <summary>
        /// Native call used with EnumWindows to pass this process's id to the window callback.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint GetCurrentProcessId();

        /// <summary>
        /// Native enumeration of top-level windows; ProcessCallback is invoked once per window with
        /// the lParam given here.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc,
           IntPtr lParam);

        /// <summary>
        /// Destroys the ClientFormBase.
        /// </summary>
        public void DestroyClientForm()
        {
            // The flag makes repeat calls do nothing, so Dispose after an explicit destroy does
            // not remove monitors or detach handlers twice.
            if (!m_bMonitorDestroyed)
            {
                // Every displayed device is removed from the controller before the flag is set.
                foreach (Guid deviceID in MonitorController.MonitorState.GetDisplayedDevices())
                {
                    MonitorController.RemoveMonitor(deviceID);
                }
                // Detaches the two handlers attached at the end of Initialize, so the data table
                // and view stop calling into this monitor.
                MonitorState.DeviceData.QueueByPeriod.ColumnChanged -= QueueByPeriod_ColumnChanged;
                MonitorState.CurrentDataView.ListChanged -= CurrentDataView_ListChanged;

                m_bMonitorDestroyed = true;

            }
        }

        /// <summary>
        /// Gets the device objects.
        /// </summary>
        /// <returns>The device objects.</returns>
        protected override IEnumerable GetDeviceObjects()
        {
            // A DataView enumerates DataRowView items, so the device objects are the rows that
            // pass the current filter.
            return MonitorState.CurrentDataView;
        }

        /// <summary>
        /// Initializes the specified args.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <param name="settings">The settings.</param>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // The chart is put into state before base.Initialize runs, so the state already refers
            // to it during that setup.
            MonitorState.Chart = userControl.chart;
            base.Initialize(args, settings);
            // The host control that will carry the WPF chart is handed to the base class here.
            SetRealTimeStatusControl(elementHost1);

            // Must run before the timer starts: it adds a clear-window entry for every alarm
            // column, and evaluateAlarms, called by the first createSeries, unboxes those entries
            // as DateTime.
            LoadChartFromState();
            // Forces the first tick to build the chart even if no data event has fired yet.
            m_isDirty = true;

            // Refresh ticks start only after state and alarms are loaded.
            timer1.Start();

            // Handlers are attached last; DestroyClientForm detaches the same two.
            MonitorState.DeviceData.QueueByPeriod.ColumnChanged += QueueByPeriod_ColumnChanged;
            MonitorState.CurrentDataView.ListChanged += CurrentDataView_ListChanged;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // On explicit dispose the monitor is torn down before the components container, which
            // owns timer1 and the context menu, is disposed.
            if (disposing)
            {
                DestroyClientForm();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setups the chart.
        /// </summary>
        protected override void SetupChart()
        {                      
            // A saved title wins; otherwise the current Text gets the first displayed queue's name
            // and Reporting value appended.
            if (!string.IsNullOrEmpty(MonitorState.Title))
            {
                Text = MonitorState.Title;
            }
            else
            {
                // Any failure here, such as no displayed device so FindByPkey finds no row, is
                // swallowed and the title stays as it was. Example: Text "Contacts", queue
                // "Support", Reporting "100" gives "Contacts (Support - 100)".
                try
                {
                    //add the queue name and reporting number to the chart title
                    Guid pKey = MonitorState.GetDisplayedDevices().FirstOrDefault();
                    var queueName = MonitorState.DeviceData.tblConfig_Queue.FindByPkey(pKey).Name;
                    var staticTitle = MonitorState.DeviceData.tblConfig_Queue.FindByPkey(pKey).Reporting;

                    Text = string.Format("{0} ({1} - {2})", Text, queueName, staticTitle);
                }
                catch (Exception)
                {
                }                
                
            }
        }

        /// <summary>
        /// Handles the State_StateChanged event of the MonitorState control. This causes the chart to be refreshed and the 
        /// monitor properties to be reloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.ApplicationBlocks.UIProcess.StateChangedEventArgs"/> instance containing the event data.</param>
        protected override void StateStateChanged(object sender, StateChangedEventArgs e)
        {
            // The whole handling is wrapped in a MethodInvoker passed to CccObjectModel.Invoke,
            // and the base handler runs before the key is inspected.
            CccObjectModel.Invoke(new MethodInvoker(() =>
                {
                    base.StateStateChanged(sender, e);


                    switch (e.Key)
                    {
                    // A change of displayed devices only marks the chart dirty; the next tick
                    // decides whether to rebuild.
                    case "DisplayedDevices":
                        m_isDirty = true;
                        break;
                    // New series data rebuilds at once, unless the view's row filter contains that
                    // literal date text, in which case only auditor mode still allows the rebuild.
                    case "SeriesData":
                        var isAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
                        var isInAuditorMode = isAuditorMode != null && Convert.ToBoolean(isAuditorMode);
                        if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode)
                        {
                            createSeries();
                            loadMonitorPropertiesFromState();
                        }
                        break;
                    // Property changes reapply title, legend, labels, chart type, colors and trend
                    // lines without rebuilding the series.
                    case "MonitorProperties":
                        loadMonitorPropertiesFromState();
                        break;
                    // This return leaves only the lambda; the assignment after the Invoke call
                    // still marks the chart dirty.
                    default:
                        return;
                    }
                }));
            // Runs for every key, including keys the switch ignores.
            m_isDirty = true;
        }
        #endregion Public Methods 

        #region Public methods (9)

        /// <summary>
        /// chartDisconnectedHandle
        /// </summary>
        /// <param name="disconnected"></param>
        public void chartDisconnected(bool disconnected)
        {
            // The first point of the first series stands for all: if it already carries the
            // requested flag nothing changes, otherwise every point in every series is set. With
            // no series or no points the call does nothing.
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0 && chartStatisticList[0][0].Disconnected != disconnected)
            {
                foreach (ChartStatistic chartStatistic in chartStatisticList.SelectMany(t => t))
                {
                    chartStatistic.Disconnected = disconnected;
                }
            }
        }

        public void setElementHostChild(bool set)
        {
            // Passing false detaches the WPF control from the host; true attaches it again.
            elementHost1.Child = set ? (UIElement)userControl : null;
        }

        public void AlarmsCommand(string command)
        {
            // Lowercasing lets "Clear" or "SET" work; any other command is ignored.
            switch (command.ToLower()) //Convert string to lowercase to make case insensitive comparison
            {
                case "clear":
                    {
                        clearAlarms();
                        return;
                    }
            	case "set":
            		{
                        // showAlarms builds its default condition from row 0 of QueueByPeriod, so
                        // it is only called when the table has at least one row.
                        if (MonitorState.DeviceData.QueueByPeriod.Any())
                        {
                            showAlarms();
                        }
            			return;
            		}
            }

        }

        public Boolean PointsLabelChecked()
        {
            // Reports the stored flag, not the menu check state.
            return MonitorState.PointsLabel;
        }

        /// <summary>
        /// Same toggle as points_label_Click, except that the shell form is not notified.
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
            // Flips each series' LabelEnabled rather than copying MonitorState.PointsLabel; a null
            // value counts as off, so null becomes true and true becomes false.
            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].LabelEnabled = !(userControl.chart.Series[i].LabelEnabled == true);
            }
        }

        public Boolean LegendChecked()
        {
            return MonitorState.LegendVisible;
        }

        /// <summary>
        /// Mirrors legend_box_Click, keyed by lowercase command words instead of menu item names,
        /// and does not notify the shell form. Positions are stored as the capitalised words that
        /// loadMonitorPropertiesFromState switches on.
        /// </summary>
        public void LegendCommand(string command)
        {
            switch (command.ToLower()) //Convert string to lowercase to make case insensitive comparison
            {
                case "enabled":
                {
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
                    return;
                }
                case "left":
                {
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
                    MonitorState.LegendPosition = "Left";
                    return;
                }
                case "bottom":
                {
                    userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Bottom";
                    return;
                }
                case "top":
                {
                    userControl.legend.VerticalAlignment = VerticalAlignment.Top;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
                    MonitorState.LegendPosition = "Top";
                    return;
                }
                case "right":
                {
                    userControl.legend.VerticalAlignment = VerticalAlignment.Center;
                    userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
                    MonitorState.LegendPosition = "Right";
                    return;
                }
                
            }
            
        }
        
        /// <summary>
        /// The string goes unchanged to the chart's ColorSet and into state, so it is restored by
        /// loadMonitorPropertiesFromState.
        /// </summary>
        public void Color_Command(string command)
        {
            userControl.chart.ColorSet = command;
            MonitorState.Color = command;
        }

        public void Properties_Command()
        {
            // Same call as the Properties menu item.
            MonitorController.ShowProperties();
        }

        /// <summary>
        /// Updates the type of the chart.
        /// </summary>
        /// <param name="chartType">Type of the chart.</param>
        public override void SetChartTypeAndRender(string chartType)
        {
            try
            {
                // GetAssociatedRenderType returns a nullable value; an unknown name yields null
                // and leaves state and series unchanged.
                var renderType = ChartMonitorState.GetAssociatedRenderType(chartType);

                if (renderType.HasValue)
                {
                    // Stored as the enum's text so loadMonitorPropertiesFromState can map it back
                    // with the same lookup; only the data series are touched, not the trailing
                    // extra series.
                    MonitorState.ChartType = renderType.Value.ToString();
                    for (int i = 0; i < chartStatisticList.Count; i++)
                    {
                        userControl.chart.Series[i].RenderAs = renderType.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at Alert level and swallowed, leaving the chart as it was.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Alert,
                           "Exception caught while attempting to render chart: {0}", ex);
            }

        }
        #endregion Public methods 

        #region Private Methods (36) 
        private void CurrentDataView_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Any add, remove or change in the filtered view only marks the chart dirty, so a
            // burst of changes costs a single refresh on the next tick.
            m_isDirty = true;
        }

        /// <summary>
        /// Handles the DeviceData.ColumnChanged event of the Monitor_ContactsByPeriod control. Determines if the data source has changed, or we
        /// need to update the alarm conditions.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataColumnChangeEventArgs"/> instance containing the event data.</param>
        private void QueueByPeriod_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
          // Only an IntervalTime change on a row of the first displayed device marks the chart
          // dirty; value changes reach the chart through the view's ListChanged event.
          if (e.Column.ColumnName == "IntervalTime"
            && ((jaltaRen.Application.Data.Configuration.ApplicationData.QueueByPeriodRow)e.Row).Pkey == MonitorState.GetDisplayedDevices().FirstOrDefault() )
          {
            m_isDirty = true;
          }

          // Alarm evaluation is skipped entirely while a profile is loading.
          if (!CccObjectModel.IsLoadingProfile)
            {
                // The first element of the controller's key array selects the alarm group; a null
                // key means no evaluation.
                Object key = MonitorController.getKeyForRow(e.Row)[0];
                if (key != null)
              {
                  // The monitor-wide group under Guid.Empty is checked first; a device-specific
                  // group for the same row is not evaluated when it exists.
                  if (MonitorState.Alarms.Contains(Guid.Empty))
                    {
                        // User has applied set all alarm; need to apply to each row in the intervals.
                        AlarmCollection collection = MonitorState.Alarms[Guid.Empty] as AlarmCollection;
                        // Holds, per evaluated column, the stored result that decides what the
                        // next alarm on that column is passed.
                        Hashtable results = new Hashtable();

                        // Reference queue key taken from the first point; with an empty chart it
                        // stays Guid.Empty, so only rows whose key is Guid.Empty would pass the
                        // next check.
                        Guid pKey = Guid.Empty;
                        if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
                            pKey = new Guid(chartStatisticList[0][0].Key);

                        // Continues only for rows of the charted queue and only when the table has
                        // pending changes, since GetChanges returns null when there are none.
                        if ((Guid)e.Row[cPkey] == pKey && MonitorState.DeviceData.QueueByPeriod.GetChanges() != null)
                        {
                            bool changed = false;
                            foreach (ApplicationData.QueueByPeriodRow row in (ApplicationData.QueueByPeriodDataTable)MonitorState.DeviceData.QueueByPeriod.GetChanges())
                            {
                                // Takes the first pending row with the same interval time and
                                // compares the changed column against e.Row by its runtime type;
                                // TimeSpan, double and int are compared, any other type leaves
                                // changed false. The loop stops after that first match.
                                if (row.IntervalTime == ((ApplicationData.QueueByPeriodRow)e.Row).IntervalTime)
                                {
                                    if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.TimeSpan")
                                    {
                                        if (((TimeSpan)row[e.Column.ColumnName]) != ((TimeSpan)e.Row[e.Column.ColumnName]))
                                        {
                                            changed = true;
                                        }
                                    }
                                    else if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Double")
                                    {
                                        if (((double)row[e.Column.ColumnName]) != ((double)e.Row[e.Column.ColumnName]))
                                        {
                                            changed = true;
                                        }
                                    }
                                    else if (e.Row[e.Column.ColumnName].GetType().ToString() == "System.Int32")
                                    {
                                        if (((int)row[e.Column.ColumnName]) != ((int)e.Row[e.Column.ColumnName]))
                                        {
                                            changed = true;
                                        }
                                    }
                                    break;
                                }
                            }

                            // Only alarms whose first condition item evaluates the changed column
                            // are considered, and only when a value difference was found.
                            foreach (Alarm alarm in collection)
                            {
                                if (alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate == e.Column.ColumnName)
                                {
                                    if (changed)
                                    {
                                        ApplicationData.QueueByPeriodRow r = (ApplicationData.QueueByPeriodRow)e.Row;
                                        // A change at the start of the column's clear window
                                        // resets it to the empty MaxValue to MinValue window. A
                                        // change at its end pulls the end back 15 minutes: a
                                        // window of 08:00 to 12:00 becomes 08:00 to 11:45 when the
                                        // 12:00 row changes.
                                        if (r.IntervalTime == (DateTime)clearAlarmStart[e.Column.ColumnName])
                                        {
                                            clearAlarmStart[e.Column.ColumnName] = DateTime.MaxValue;
                                            clearAlarmEnd[e.Column.ColumnName] = DateTime.MinValue; 
                                        }
                                        if (r.IntervalTime == (DateTime)clearAlarmEnd[e.Column.ColumnName])
                                        {
                                            clearAlarmEnd[e.Column.ColumnName] = ((DateTime)clearAlarmEnd[e.Column.ColumnName]).AddMinutes(-15);
                                        }
                                        
                                        // Chain per column: the first alarm is passed true and its
                                        // result stored; later alarms are passed false once a
                                        // stored result is true, and a stored false is replaced by
                                        // the next result. Alarms returning false, true, then
                                        // anything are passed true, true, false.
                                        bool existed = false;
                                        string propToEvaluate = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                        if (results.ContainsKey(propToEvaluate))
                                            existed = (bool)results[propToEvaluate];
                                        bool currentValue = alarm.EvaluateAndPerform(e.Row, e.Row, !existed);

                                        if (!existed)
                                            results[propToEvaluate] = currentValue;
                                    }
                                }
                            }
                        }
                    }
                    else if (MonitorState.Alarms.Contains(key))
                    {
                        // User has applied alarm to specific queue, so being rendered on a queue specific line.
                        AlarmCollection collection = MonitorState.Alarms[key] as AlarmCollection;
                        // Device-specific alarms follow the same per-column chain but use the
                        // overload that takes no row.
                        Hashtable results = new Hashtable();

                        foreach (Alarm alarm in collection)
                        {
                            bool existed = false;
                            string propToEvaluate = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                            if (results.ContainsKey(propToEvaluate))
                                existed = (bool)results[propToEvaluate];

                            bool currentValue = alarm.EvaluateAndPerform(!existed);
                            if (!existed)
                                results[propToEvaluate] = currentValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the colors for the series.
        /// </summary>
        private void setColorAlarms()
        {
            #region Variables
            
            // Collects each distinct queue key seen while scanning the period rows.
            var intervalKeyList = new ArrayList();
            var deviceData = MonitorState.DeviceData;

            // Sized as the row count divided by 96, rounded down; each new key goes to slot
            // currentRecord / 96. With 192 rows there are two slots and a new key first seen at
            // record 100 lands in slot 1. Every alarm item below uses slot 0's key.
            var devicesAssociatedWithChart = new DeviceIDItem[deviceData.QueueByPeriod.Rows.Count / 96];

            #endregion

            //iterate through created list to obtain dev info about the queue (i.e. Queue Name)
            for (int currentRecord = 0; currentRecord < deviceData.QueueByPeriod.Rows.Count; currentRecord++)
            {
                var queueByPeriodRow = deviceData.QueueByPeriod[currentRecord];

                if (!intervalKeyList.Contains(queueByPeriodRow.Pkey))
                {
                    intervalKeyList.Add(queueByPeriodRow.Pkey);
                    var queueVarListRow = queueByPeriodRow.QueueNowRow;

                    DeviceIDItem myDeviceId = new DeviceIDItem(queueByPeriodRow.Pkey,
                                                               queueVarListRow.Reporting, queueVarListRow.Name);
                    devicesAssociatedWithChart[currentRecord / 96] = myDeviceId;
                }
            }

            // Keys are copied into an array before iterating the groups.
            object[] itemgroups = new object[MonitorState.Alarms.Keys.Count];
            MonitorState.Alarms.Keys.CopyTo(itemgroups, 0);
            foreach (object key in itemgroups)
            {
                AlarmCollection collection = MonitorState.Alarms[key] as AlarmCollection;
                foreach (Alarm alarm in collection)
                {
                    // Each alarm is cloned and wrapped for the first device; items without a
                    // variable name or with a non-int foreground color are skipped.
                    ChartAlarmItem alarmItem = new ChartAlarmItem(devicesAssociatedWithChart[0].PKey, alarm.Clone() as Alarm);
                    if (alarmItem.PerformanceVariableName != null && alarmItem.ForegroundColor is int)
                    {
                        // A series is found by the Name of its first point, which createSeries set
                        // to the source element's name; -1 means the variable is not charted.
                        int serieIndex = -1;
                        for (int i = 0; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count > 0 && chartStatisticList[i][0].Name == alarmItem.PerformanceVariableName)
                            {
                                serieIndex = i;
                                break;
                            }
                        }
                        if (serieIndex != -1)
                        {
                            for (int j = 0; j < chartStatisticList[serieIndex].Count; j++)
                            {
                                // The color is converted channel by channel to a WPF brush and
                                // appended once per point, with that alarm's bounds appended at
                                // the same position in ConditionFrom and ConditionTo, so the three
                                // lists stay parallel.
                                Color convertColor = Color.FromArgb((int)alarmItem.ForegroundColor);
                                chartStatisticList[serieIndex][j].AlarmColor.Add(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(convertColor.A, convertColor.R, convertColor.G, convertColor.B)));
                                // TimeSpan bounds are stored as total minutes to match the plotted
                                // values, for example 00:02:30 becomes 2.5; any other bound is
                                // unboxed as int and widened to double.
                                if (alarmItem.LowerBound is TimeSpan)
                                {
                                    TimeSpan ts = (TimeSpan) alarmItem.LowerBound;
                                    chartStatisticList[serieIndex][j].ConditionFrom.Add(ts.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[serieIndex][j].ConditionFrom.Add(Convert.ToDouble((int) alarmItem.LowerBound));
                                }


                                if (alarmItem.UpperBound is TimeSpan)
                                {
                                    TimeSpan ts = (TimeSpan) alarmItem.UpperBound;
                                    chartStatisticList[serieIndex][j].ConditionTo.Add(ts.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[serieIndex][j].ConditionTo.Add(Convert.ToDouble((int) alarmItem.UpperBound));
                                }
                            }
                        }
                    }
                }
            }

            // Final pass: a point is recolored only if its column has a clear-window entry and its
            // time lies before the start or after the end. With the empty window every such point
            // is recolored; a column with no entry is never recolored here.
            foreach (ObservableCollection<ChartStatistic> ochartList in chartStatisticList)
            {
                if (ochartList.Count > 0)
                {
                    foreach (ChartStatistic c in ochartList)
                    {
                        if (clearAlarmStart.ContainsKey(c.Name))
                        {
                            if (c.XValue < (DateTime)clearAlarmStart[c.Name] || c.XValue > (DateTime)clearAlarmEnd[c.Name])
                            {
                                c.updateColorAlarms();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the series labels.
        /// </summary>
        private void createSeriesLabels()
        {
            // Legend texts come from the Columnnames resource in this assembly, looked up under
            // the column name plus "_Full".
            ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Resources.Columnnames", GetType().Assembly);
            // Keys from an earlier build are dropped first, so only the charted columns carry one.
            foreach (DataColumn c in MonitorState.DeviceData.QueueByPeriod.Columns)
            {
                c.ExtendedProperties.Remove(c_SERIESKEY);
            }
            for (int j = 0; j < chartStatisticList.Count; j++)
            {
                // Each charted column records its series index under c_SERIESKEY; showAlarms
                // offers only the columns carrying that key.
                string name = userControl.chart.Series[j].Name;
                userControl.chart.Series[j].LegendText = rm.GetString(MonitorState.DeviceData.QueueByPeriod.Columns[name].ColumnName + "_Full");
                MonitorState.DeviceData.QueueByPeriod.Columns[name].ExtendedProperties[c_SERIESKEY] = j;
            }
        }

        /// <summary>
        /// Creates the series.
        /// </summary>
        private void createSeries()
        {
            #region Variables

            // One-shot hook: alarm_update unsubscribes itself on the next Rendered event, so alarm
            // colors are applied once after the rebuilt series are drawn.
            userControl.chart.Rendered += alarm_update;
            userControl.xAxis.AxisMinimum = null;
            userControl.xAxis.AxisMaximum = null;
            userControl.yAxis.AxisMinimum = null;
            userControl.yAxis.AxisMaximum = null;
            
            // Old point collections are dropped and every series is detached from its data source
            // before the series list is emptied.
            chartStatisticList.Clear();

            foreach (DataSeries series in userControl.chart.Series)
            {
                series.DataSource = null;
            }
            userControl.chart.Series.Clear();

            // The axis and isTimeSpan are settled before any point is built.
            createAxis();
            
            int count = 0;
            
            #endregion

            // One series per visible source element, in table order; count is the index shared by
            // chartStatisticList and chart.Series.
            foreach (DSSourceData.tblSourceElementsRow rowSourceElements in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (rowSourceElements.Visible)
                {
                    var series1 = new DataSeries();

                    // These mappings bind the YValue, XValue, Name and Color properties of each
                    // ChartStatistic to the data point properties of the same name.
                    var m = new DataMapping { MemberName = "YValue", Path = "YValue" };
                    series1.DataMappings.Add(m);
                    m = new DataMapping { MemberName = "XValue", Path = "XValue" };
                    series1.DataMappings.Add(m);
                    m = new DataMapping { MemberName = "Name", Path = "Name" };
                    series1.DataMappings.Add(m);
                    m = new DataMapping { MemberName = "Color", Path = "Color" };
                    series1.DataMappings.Add(m);

                    series1.Legend = "legend";
                    series1.ShowInLegend = true;
                    series1.Enabled = true;
                    series1.XValueType = ChartValueTypes.DateTime;
                    // X values are times shown as hour, minutes and AM or PM, for example 1:30 PM.
                    series1.XValueFormatString = "h:mm tt";

                    ObservableCollection<ChartStatistic> chartStatistic_list = new ObservableCollection<ChartStatistic>();
                    // One point per view row in view order, so point j always pairs with view row
                    // j; updateSeries and timeColumn_Rendered rely on this.
                    for (int j = 0; j < MonitorState.CurrentDataView.Count; j++)
                    {
                        if (MonitorState.CurrentDataView.Count > 0 && MonitorState.CurrentDataView[j] != null)
                        {
                            double result = Convert.ToDouble(MonitorState.CurrentDataView[j][rowSourceElements.Name]);
                            // Sentinel values become -1: a value equal to
                            // TimeSpan.MinValue.TotalMinutes or to double.MinValue is plotted as
                            // -1, while a value such as 12 stays 12.
                            result = result == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || result == double.MinValue ? -1 : result;
                            // The key is the first part of the row filter shaped like a GUID
                            // (8-4-4-4-12 characters), or an empty string if none is found;
                            // showAlarms and the column-change handler compare queue keys against
                            // it.
                            string key = Regex.Match(MonitorState.CurrentDataView.RowFilter, ".{8}-.{4}-.{4}-.{4}-.{12}").ToString(); 
                            chartStatistic_list.Add(new ChartStatistic { YValue = result, Name = rowSourceElements.Name, XValue = (DateTime)MonitorState.CurrentDataView[j]["IntervalTime"], Key = key });
                        }
                    }
                    chartStatisticList.Add(chartStatistic_list);
                    series1.DataSource = chartStatisticList[count];
                    series1.Name = rowSourceElements.Name;
                    series1.LegendText = rowSourceElements.Name;
                    // Default tooltip shows legend text, x value and y value on separate lines.
                    series1.ToolTipText = "#LegendText\n#XValue\n#YValue";
                    userControl.chart.Series.Add(series1);
                    count++;
                }
            }
            // For TimeSpan statistics the tooltip replaces the y value with TimeSpan text: 90.5
            // minutes shows as 01:30:30, and the sentinel -1 as -00:01:00. The inner search stops
            // at the first empty collection.
            if (MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                foreach (DSSourceData.tblSourceElementsRow rowSourceElements in MonitorState.SeriesData.tblSourceElements.Rows)
                {
                    if (rowSourceElements.Visible)
                    {
                        for (int k = 0; k < chartStatisticList.Count; k++)
                        {
                            if (chartStatisticList[k].Count <= 0) break;
                            if (chartStatisticList[k][0].Name == rowSourceElements.Name)
                            {
                                for (int j = 0; j < chartStatisticList[k].Count; j++)
                                {
                                    // Reads view row j again for the matching series and applies
                                    // the same sentinel mapping as when the points were built.
                                    double result = Convert.ToDouble(MonitorState.CurrentDataView[j][rowSourceElements.Name]);
                                    result = result == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || result == double.MinValue ? -1 : result;
                                     ((IToolTip)userControl.chart.Series[k].DataPoints[j]).ToolTipText = "#LegendText\n#XValue\n" + TimeSpan.FromMinutes(result).ToString();
                                }
                                break;
                            }
                        }

                    }
                }
            }

            // Extra series kept out of the legend and appended after the data series, so it sits
            // beyond the shared index range.
            var series_alarm = new DataSeries { ShowInLegend = false, XValueType = ChartValueTypes.DateTime };
            userControl.chart.Series.Add(series_alarm);

            // When no series has any data points, everything is cleared, including the extra
            // series, and the axes are reset to automatic.
            bool allSeriesNoData = userControl.chart.Series.All(t => t.DataPoints.Count <= 0);

            if (allSeriesNoData)
            {
                chartStatisticList.Clear();
                userControl.chart.Series.Clear();
                userControl.xAxis.AxisMinimum = null;
                userControl.xAxis.AxisMaximum = null;
                userControl.yAxis.AxisMinimum = null;
                userControl.yAxis.AxisMaximum = null;
            }

            // Labels and column keys are refreshed on every rebuild so the alarm variable list
            // follows the current series; alarms are evaluated last, against the current view
            // rows.
            createSeriesLabels();
            evaluateAlarms();
        }

        /// <summary>
        /// Evaluates the alarms.
        /// </summary>
        private void evaluateAlarms()
        {
            // Monitor-wide alarms are evaluated row by row, skipping rows inside their column's
            // clear window; alarms of other groups are evaluated once without a row. False is
            // passed in both cases.
            foreach (object key in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection collection = MonitorController.MonitorState.Alarms[key] as AlarmCollection;
                foreach (Alarm alarm in collection)
                {
                    if (key.Equals(Guid.Empty))
                    {
                        foreach (DataRowView drv in MonitorState.CurrentDataView)
                        {
                            ApplicationData.QueueByPeriodRow rowQPeriod = (ApplicationData.QueueByPeriodRow)drv.Row;
                            // Unboxes the column's window ends, so every column an alarm evaluates
                            // needs entries in both tables.
                            if (rowQPeriod.IntervalTime < (DateTime)clearAlarmStart[alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate] || rowQPeriod.IntervalTime > (DateTime)clearAlarmEnd[alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate])
                            {
                                alarm.EvaluateAndPerform(rowQPeriod, rowQPeriod, false);
                            }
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
        /// Handle chart alarm update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void alarm_update(object sender, EventArgs e)
        {
            // Unsubscribes before working, so colors are applied once per createSeries.
            userControl.chart.Rendered -= alarm_update;
            setColorAlarms();
        }

        /// <summary>
        /// Gets the time max.
        /// </summary>
        /// <returns>The time max.</returns>
        private double getTimeMax()
        {
            // Starting at 0 keeps the result non-negative: visible values 3.5, 12 and -1 give 12,
            // and an empty view gives 0.
            double max = 0;
            foreach (DSSourceData.tblSourceElementsRow rowSourceElements in MonitorState.SeriesData.tblSourceElements.Rows)
            {
                if (rowSourceElements.Visible)
                {
                    for (int j = 0; j < MonitorState.CurrentDataView.Count; j++)
                    {
                        var temp = Convert.ToDouble(MonitorState.CurrentDataView[j][rowSourceElements.Name]);
                        if (max < temp)
                        {
                            max = temp;
                        }
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Updates the time series.
        /// </summary>
        private void updateTimeSeries()
        {
            // The time axis maximum is recomputed from current values on every refresh; point
            // updates wait for the next Rendered event.
            userControl.setTimeAxis(getTimeMax());
            userControl.chart.Rendered += timeColumn_Rendered;
        }

        /// <summary>
        /// Handle chart render event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeColumn_Rendered(object sender, EventArgs e)
        {
            // Also a one-shot hook, removed before any update is made.
            userControl.chart.Rendered -= timeColumn_Rendered;
            try
            {
                // Same positional update as updateSeries, but each changed point also gets its
                // tooltip and x label rewritten as TimeSpan text: a new value of 2.25 shows as
                // 00:02:15.
                for (int i = 0; i < chartStatisticList.Count; i++)
                {
                    for (int j = 0; j < chartStatisticList[i].Count; j++)
                    {
                        if (MonitorState.CurrentDataView.Count > 0 && MonitorState.CurrentDataView[j] != null)
                        {
                            double newResult = Convert.ToDouble(MonitorState.CurrentDataView[j][chartStatisticList[i][0].Name]);
                            newResult = newResult == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || newResult == double.MinValue ? -1 : newResult;
                            if (chartStatisticList[i][j].YValue != newResult)
                            {
                                chartStatisticList[i][j].YValue = newResult;
                                ((IToolTip)userControl.chart.Series[i].DataPoints[j]).ToolTipText = "#LegendText\n#XValue\n" + TimeSpan.FromMinutes(newResult).ToString();
                                // If an IndexOutOfRangeException occurs, the pass stops quietly;
                                // points already updated keep their new values and the rest wait
                                // for the next refresh.
                                userControl.chart.Series[i].DataPoints[j].AxisXLabel = TimeSpan.FromMinutes(newResult).ToString();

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
        /// Updates the series.
        /// </summary>
        private void updateSeries()
        {
            // Refreshes values in place by position, reading the column named by each series'
            // first point and applying the -1 sentinel mapping.
            foreach (ObservableCollection<ChartStatistic> chartStatistics in chartStatisticList)
            {
                for (int j = 0; j < chartStatistics.Count; j++)
                {
                    if (MonitorState.CurrentDataView.Count > 0 && MonitorState.CurrentDataView[j] != null)
                    {
                        double newResult = Convert.ToDouble(MonitorState.CurrentDataView[j][chartStatistics[0].Name]);
                        newResult = newResult == Convert.ToDouble(TimeSpan.MinValue.TotalMinutes) || newResult == double.MinValue ? -1 : newResult;
                        // Assigns only when the value differs, so unchanged points are left
                        // untouched.
                        if (chartStatistics[j].YValue != newResult)
                        {
                            chartStatistics[j].YValue = newResult;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the axis.
        /// </summary>
        private void createAxis()
        {
            // double statistics get the percentage axis, TimeSpan statistics the time axis sized
            // by getTimeMax, and any other type, including none, the integer axis.
            if (MonitorState.StatSelectionType == typeof(double))
            {
                userControl.setPercentageAxis();
                isTimeSpan = false;
            }
            else if (MonitorState.StatSelectionType == typeof(TimeSpan))
            {
                userControl.setTimeAxis(getTimeMax());
                isTimeSpan = true;
            }
            else
            {
                userControl.setIntegerAxis();
                isTimeSpan = false;
            }
        }

        /// <summary>
        /// Loads the monitor properties from state.
        /// </summary>
        private void loadMonitorPropertiesFromState()
        {
            // The title flows both ways: a saved title sets Text, otherwise the current Text is
            // saved.
            if (!string.IsNullOrEmpty(MonitorState.Title))
                Text = MonitorState.Title;
            else
                MonitorState.Title = Text;

            // Legend visibility and its menu check both follow state.
            userControl.legend.Enabled = MonitorState.LegendVisible;
            legend_enabled.Checked = MonitorState.LegendVisible;
           
            // Per-series settings; the points-label check is set inside the loop, so with no
            // series it keeps its earlier state.
            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                userControl.chart.Series[i].SelectionEnabled = MonitorState.Highlight;

                userControl.chart.Series[i].LabelEnabled = MonitorState.PointsLabel;
                points_label.Checked = MonitorState.PointsLabel;
                var renderType = ChartMonitorState.GetAssociatedRenderType(MonitorState.ChartType);
                if (renderType.HasValue)
                {
                    userControl.chart.Series[i].RenderAs = renderType.Value;
                }
            }

            // One flag drives both animated updates and animation.
            userControl.chart.View3D = MonitorState.View3D;
            userControl.chart.AnimatedUpdate = MonitorState.Animated;
            userControl.chart.AnimationEnabled = MonitorState.Animated;

            // Matches the capitalised words written by LegendCommand and legend_box_Click; any
            // other value leaves the alignment as it is.
            switch(MonitorState.LegendPosition)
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


            // A null color leaves the chart's current color set.
            if (MonitorState.Color != null)
            {
                userControl.chart.ColorSet = MonitorState.Color;
            }
            // Trend lines are rebuilt from scratch; the value, thickness and text lists are
            // indexed by the color list's positions, so each must be at least as long.
            userControl.chart.TrendLines.Clear();
            if (MonitorState.TrendLineColor != null)
            {
                for (int i = 0; i < MonitorState.TrendLineColor.Count; i++)
                {
                    Color convertColor = MonitorState.TrendLineColor[i];
                    var colorToUse = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(convertColor.A, convertColor.R, convertColor.G, convertColor.B));
                    userControl.chart.TrendLines.Add(new TrendLine { Value = MonitorState.TrendLineValue[i], LabelFontColor = colorToUse, LineColor = colorToUse, LineThickness = MonitorState.TrendLineThickness[i], LabelText = MonitorState.TrendLineText[i] });
                }
            }
        }

        /// <summary>
        /// Loads the chart from state.
        /// </summary>
        private void LoadChartFromState()
        {
            //// We are entirely restoring the state of the monitor onto the current
            //// monitor, so we start at 0 of the stream.
            if (MonitorState.ChartTemplate != null)
                MonitorState.ChartTemplate.Position = 0;

            // EnumWindows calls ProcessCallback for each top-level window with this process id as
            // lParam; m_MainWindowHandle is read only afterwards, and the form found from it
            // becomes the bring-to-front target and notification owner.
            uint procId = GetCurrentProcessId();
            EnumWindows(ProcessCallback, new IntPtr(procId));
            Form clientForm = (Form)Control.FromHandle(m_MainWindowHandle);
            // Walks every alarm of every group to wire its conditions and initialize it.
            foreach (object key in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection collection = MonitorController.MonitorState.Alarms[key] as AlarmCollection;
                foreach (Alarm alarm in collection)
                {
                    foreach (jaltaRen.Alarms.Common.Condition con in alarm.Conditions)
                    {
                        foreach (IConditionItem item in con.ConditionItems)
                        {
                            // The type is matched by its full name string, so subclasses of
                            // BoundedConditionItem do not get the delegate here.
                            if (item.GetType().ToString() == "jaltaRen.Alarms.Common.BoundedConditionItem")
                            {
                                item.GetPropertyValueDelegate = m_getPropertyValueDelegate;
                            }
                        }
                    }
                    // Per-alarm settings passed to Initialize: this monitor, the main form as
                    // target and owner, and a variable mapping over the device data.
                    Hashtable ht = new Hashtable();
                    ht["bringToFrontMonitor"] = this;
                    ht["bringToFrontTarget"] = clientForm;
                    ht["notificationOwner"] = clientForm;
                    ht["notificationVariables"] = new VariableValueMappings(MonitorState.DeviceData);
                    // Finds the group's row for the current interval index, minutes since midnight
                    // divided by 15 and truncated: at 10:37 that is 637 / 15 = 42.47, so 42. The
                    // group key is unboxed as Guid, so every key must be one, Guid.Empty included.
                    alarm.Initialize(MonitorState.DeviceData.QueueByPeriod.FindByPkeyInterval((Guid)key,
                                                                                                                (int)(DateTime.Now.TimeOfDay.TotalMinutes / 15)), ht, m_getPropertyValueDelegate);

                    // Each evaluated column gets its empty clear window once, no matter how many
                    // alarms use it.
                    if (!clearAlarmStart.ContainsKey(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                    {
                        clearAlarmStart.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MaxValue);
                    }
                    if (!clearAlarmEnd.ContainsKey(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                    {
                        clearAlarmEnd.Add(alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MinValue);
                    }
                }
            }
        }

        private void clear_alarms_Click(object sender, EventArgs e)
        {
        	// Same action as the public "clear" command.
        	clearAlarms();
        }

        private void set_alarms_Click(object sender, EventArgs e)
        {
            // Same row-count guard as the "set" command.
            if (MonitorState.DeviceData.QueueByPeriod.Any())
            {
                showAlarms();
            }
        }

        private void points_label_Click(object sender, EventArgs e)
        {
            // Toggles the menu check and the stored flag together.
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

            jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm shellForm;
            // The shell form is either the parent form or its parent; it is told the points-label
            // choice changed so its own context stays in step.
            if (ParentForm is jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm)
                shellForm = ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            else
                shellForm = ParentForm.ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            shellForm.ChartPointsLabelsContextUpdate();

            for (int i = 0; i < chartStatisticList.Count; i++)
            {
                // Flips each series' label flag, a null flag counting as off.
                userControl.chart.Series[i].LabelEnabled = !(userControl.chart.Series[i].LabelEnabled == true);
            }
        }

        private void legend_box_Click(object sender, EventArgs e)
        {
            // Shared by the five legend items; the switch uses the item's Name, so the designer
            // names must stay as they are.
            ToolStripItem selectedItem = sender as ToolStripItem;

            switch (selectedItem.Name)
            {
            	case "legend_enabled":
            		{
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
            			// Only the visibility toggle notifies the shell form; position changes are
            			// just stored.
            			jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm shellForm;
            			if (ParentForm is jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm)
            			    shellForm = ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            			else
            			    shellForm = ParentForm.ParentForm as jaltaRen.WinForm_Applications.ClientShell.SolnoVanForm;
            			shellForm.ChartLegendContextUpdate();
            			return;
            		}
            	case "legend_left":
            		{
            			userControl.legend.VerticalAlignment = VerticalAlignment.Center;
            			userControl.legend.HorizontalAlignment = HorizontalAlignment.Left;
            			MonitorState.LegendPosition = "Left";
            			return;
            		}
            	case "legend_bottom":
            		{
            			userControl.legend.VerticalAlignment = VerticalAlignment.Bottom;
            			userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
            			MonitorState.LegendPosition = "Bottom";
            			return;
            		}
            	case "legend_top":
            		{
            			userControl.legend.VerticalAlignment = VerticalAlignment.Top;
            			userControl.legend.HorizontalAlignment = HorizontalAlignment.Center;
            			MonitorState.LegendPosition = "Top";
            			return;
            		}
            	case "legend_right":
            		{
            			userControl.legend.VerticalAlignment = VerticalAlignment.Center;
            			userControl.legend.HorizontalAlignment = HorizontalAlignment.Right;
            			MonitorState.LegendPosition = "Right";
            			return;
            		}
            }
        }

        private void color_Click(object sender, EventArgs e)
        {
            // The clicked item's Name is used as the color set name, for example VisiRed, so
            // renaming an item changes the set requested.
            ToolStripItem myStrip = sender as ToolStripItem;
            userControl.chart.ColorSet = myStrip.Name;
            MonitorState.Color = myStrip.Name;
        }

        private void properties_Click(object sender, EventArgs e)
        {
            // Same call as Properties_Command.
            MonitorController.ShowProperties();
        }

        /// <summary>
        /// Clears the alarms.
        /// </summary>
        private void clearAlarms()
        {
            // Widens every clear window to cover the first series: start becomes the earlier of
            // the first point's time and the stored start, end the later of the last point's time
            // and the stored end. From the empty window with points 08:00 to 17:45 the window
            // becomes 08:00 to 17:45; clearing again keeps it.
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
            {
                List<string> allKeys = clearAlarmStart.Cast<DictionaryEntry>().Select(de => de.Key.ToString()).ToList();
                foreach (string key in allKeys)
                {
                    clearAlarmStart[key] = chartStatisticList[0][0].XValue < ((DateTime)clearAlarmStart[key]) ? chartStatisticList[0][0].XValue : clearAlarmStart[key];
                    clearAlarmEnd[key] = chartStatisticList[0][chartStatisticList[0].Count - 1].XValue > ((DateTime)clearAlarmEnd[key]) ? chartStatisticList[0][chartStatisticList[0].Count - 1].XValue : clearAlarmEnd[key];
                }
            }

            // Point colors are reset to null at once.
            foreach (ChartStatistic chartStatistic in chartStatisticList.SelectMany(t => t))
                chartStatistic.Color = null;
            // With a monitor-wide group, only its actions are undone on every view row; otherwise
            // actions of every group are undone on every row.
            if (MonitorState.Alarms.Contains(Guid.Empty))
            {
                AlarmCollection collection = MonitorState.Alarms[Guid.Empty] as AlarmCollection;
                foreach (Alarm alarm in collection)
                {
                    foreach (DataRowView drv in MonitorState.CurrentDataView)
                    {
                        DataRow tempDrv = drv.Row;
                        alarm.UnperformActions(tempDrv);
                    }
                }
            }
            else
            {
                foreach (DictionaryEntry de in MonitorState.Alarms)
                {
                    AlarmCollection collection = de.Value as AlarmCollection;
                    foreach (Alarm alarm in collection)
                    {
                        foreach (DataRow dataRow in MonitorState.CurrentDataView.Cast<DataRowView>().Select(dataRowView => dataRowView.Row))
                        {
                            alarm.UnperformActions(dataRow);
                        }
                    }
                }
            }

        }

        private void timer1_Tick(object sender, EventArgs args)
        {
            // Stopped while working and restarted in the finally block, so ticks never overlap and
            // an exception does not end the refresh cycle.
            timer1.Stop();
            try
            {
                if (m_isDirty)
                {
                    bool seriesCreated = false;
                    var isAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
                    var isInAuditorMode = isAuditorMode != null && Convert.ToBoolean(isAuditorMode);

                    // Rebuilds when chart and view disagree about having data: no collections
                    // while the view has rows, or collections while the view is empty. Each
                    // rebuild path is blocked when the row filter contains that literal date text,
                    // unless in auditor mode.
                    if ((chartStatisticList.Count == 0 && MonitorState.CurrentDataView.Count > 0) || (chartStatisticList.Count > 0 && MonitorState.CurrentDataView.Count == 0))
                    {
                        if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode)
                        {
                            createSeries();
                            loadMonitorPropertiesFromState();
                            seriesCreated = true;
                        }
                    }
                    else if (chartStatisticList.Count > 0)
                    {
                        if (chartStatisticList[0].Count > 0 && MonitorState.CurrentDataView.Count > 0)
                        {
                            // Also rebuilds when the first series' first or last interval time
                            // differs from the first or last view row, for instance after the
                            // filter selects other periods.
                            if (((chartStatisticList[0][0].XValue != (DateTime)MonitorState.CurrentDataView[0]["IntervalTime"]) || (chartStatisticList[0][chartStatisticList[0].Count - 1].XValue != (DateTime)MonitorState.CurrentDataView[MonitorState.CurrentDataView.Count - 1]["IntervalTime"])) && (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode))
                            {
                                createSeries();
                                loadMonitorPropertiesFromState();
                                seriesCreated = true;
                            }
                        }
                        else if (MonitorState.CurrentDataView.Count == 0 && userControl.chart.Series.Count() != 0 && (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode))
                        {
                            createSeries();
                            loadMonitorPropertiesFromState();
                            seriesCreated = true;
                        }
                    }
                    else if (!MonitorState.CurrentDataView.RowFilter.Contains("'1/1/0001 12:00:00 AM'") || isInAuditorMode)
                    {
                        // No collections and an empty view also lead to a rebuild, under the same
                        // filter rule.
                        createSeries();
                        loadMonitorPropertiesFromState();
                        seriesCreated = true;
                    }
                    // When nothing was rebuilt, values are refreshed in place according to the
                    // axis kind chosen at the last rebuild.
                    if (isTimeSpan)
                    {
                        if (seriesCreated == false)
                        {
                            updateTimeSeries();
                        }
                    }
                    else
                    {
                        if (seriesCreated == false)
                        {
                            updateSeries();
                        }
                    }
                    // Cleared only after the whole pass succeeded.
                    m_isDirty = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at Alert level; the dirty flag stays set, so the next tick
                // retries.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Alert,
                           "Exception caught while refreshing chart series: {0}", ex);
            }
            finally
            {
                timer1.Start();
            }
        }

        private void showAlarms()
        {
            System.Collections.ArrayList intervalKeysList = new System.Collections.ArrayList();
            ApplicationData data = MonitorState.DeviceData;

            jaltaRen.Alarms.Client.DeviceIDItem[] assignedDeviceIDItems = new jaltaRen.Alarms.Client.DeviceIDItem[1];

            // The device item is built only for the queue whose key text equals the first point's
            // Key; with an empty chart or no match the single slot stays null.
            if (chartStatisticList.Count > 0 && chartStatisticList[0].Count > 0)
            {
                for (int i = 0; i < data.QueueByPeriod.Rows.Count; i++)
                {
                    ApplicationData.QueueByPeriodRow r1 = data.QueueByPeriod[i];

                    Guid key = r1.Pkey;
                    if (key.ToString() == chartStatisticList[0][0].Key && !intervalKeysList.Contains(r1.Pkey))
                    {
                        intervalKeysList.Add(r1.Pkey);
                        ApplicationData.QueueNowRow row = r1.QueueNowRow;
                        jaltaRen.Alarms.Client.DeviceIDItem deviceIDItem1 = new jaltaRen.Alarms.Client.DeviceIDItem(r1.Pkey, row.Reporting, row.Name);
                        assignedDeviceIDItems[0] = deviceIDItem1;
                    }
                }
            }

            // Template for new items in the dialog: a bounded condition on "Offered" from 0 to
            // int.MaxValue plus a chart color action; the condition is built on the first period
            // row, which the callers' row check guarantees.
            Alarm defaultAlarm = new Alarm();
            jaltaRen.Alarms.Common.Condition defaultCondition = new jaltaRen.Alarms.Common.Condition(data.QueueByPeriod[0]);
            BoundedConditionItem boundedCondition = new BoundedConditionItem("Offered", 0, int.MaxValue, m_getPropertyValueDelegate);
            defaultCondition.AddConditionItem(boundedCondition);

            ChartColorAction colorAction = new ChartColorAction();

            defaultAlarm.AddAction(colorAction);
            defaultAlarm.AddCondition(defaultCondition);

            // Variables are offered in a fixed order with fixed types: count and percent columns
            // as int, the _MINS columns as TimeSpan.
            System.Collections.ArrayList listPV = new System.Collections.ArrayList();

            // A variable is offered only when its column has a series key, which
            // createSeriesLabels sets on the charted columns.
            if (data.QueueByPeriod.Columns["Offerred"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.Offerred"), "Offerred", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["Handled"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.Handled"), "Handled", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["ShortAbandon"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.ShortAbandon"), "ShortAbandon", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["Abandon"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.Abandon"), "Abandon", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["Interflow"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.Interflow"), "Interflow", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["Requeue"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.Requeue"), "Requeue", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleByOnePercent"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleByOnePercent"), "HandleByOnePercent", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleBy1Count"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleBy1Count"), "HandleBy1Count", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleByTwoPercent"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleByTwoPercent"), "HandleByTwoPercent", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleBy2Count"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleBy2Count"), "HandleBy2Count", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleByThreePercent"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleByThreePercent"), "HandleByThreePercent", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleBy3Count"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleBy3Count"), "HandleBy3Count", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleByFourPercent"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleByFourPercent"), "HandleByFourPercent", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandleBy4Count"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandleBy4Count"), "HandleBy4Count", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["AverageTimeToHandle_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.AverageTimeToHandle_MINS"), "AverageTimeToHandle_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["AverageTimeToAbandon_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.AverageTimeToAbandon_MINS"), "AverageTimeToAbandon_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["AverageTimeToInterflow_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.AverageTimeToInterflow_MINS"), "AverageTimeToInterflow_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["TotalTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.TotalTalk_MINS"), "TotalTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["AverageTalk_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.AverageTalk_MINS"), "AverageTalk_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["ServiceLevelPercentToday"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.ServiceLevelPercentToday"), "ServiceLevelPercentToday", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["HandlePercent"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.HandlePercent"), "HandlePercent", typeof(int), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["TotalWorktimer_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.TotalWorktimer"), "TotalWorktimer_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["TotalMakeBusy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.TotalMakeBusy"), "TotalMakeBusy_MINS", typeof(TimeSpan), defaultAlarm, true));
            if (data.QueueByPeriod.Columns["TotalOccupancy_MINS"].ExtendedProperties[c_SERIESKEY] != null)
                listPV.Add(new jaltaRen.Alarms.Client.PerformanceVariable(m_rm.GetString("Variable.TotalOccupancy"), "TotalOccupancy_MINS", typeof(TimeSpan), defaultAlarm, true));

            // The offered variables are copied into an array for the dialog.
            jaltaRen.Alarms.Client.PerformanceVariable[] vars = new jaltaRen.Alarms.Client.PerformanceVariable[listPV.Count];
            listPV.CopyTo(vars);

            // Only the first group in the table's key order is shown for editing; its alarms are
            // cloned, keyed on the assigned device and given EntireMonitor scope.
            ChartAlarmItemCollection items = new ChartAlarmItemCollection();
            if (MonitorState.Alarms.Keys.Count > 0)
            {
                object[] itemgroups = new object[MonitorState.Alarms.Keys.Count];
                MonitorState.Alarms.Keys.CopyTo(itemgroups, 0);
                object group = itemgroups[0];
                AlarmCollection one_collection = MonitorState.Alarms[group] as AlarmCollection;
                foreach (Alarm alarm in one_collection)
                {
                    ChartAlarmItem item = new ChartAlarmItem(assignedDeviceIDItems[0].PKey, alarm.Clone() as Alarm);
                    item.Scope = jaltaRen.Alarms.Client.AlarmItemScope.EntireMonitor;
                    items.Add(item);
                }
            }

            VariableValueMappings mappings = new VariableValueMappings(MonitorState.DeviceData);

            // In auditor mode the sound, notification, bring-to-front and email columns get false
            // as their third argument; other columns pass fixed values.
            object mydata = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            var isInAuditorMode = mydata != null && Convert.ToBoolean(mydata);
            jaltaRen.Alarms.Client.ColumnInfo[] columns = new[] {
				new jaltaRen.Alarms.Client.ColumnInfo("Columns",string.Empty, false, 99, true),
				new jaltaRen.Alarms.Client.ColumnInfo("Alarm",string.Empty, false, 99, true),						   
                new jaltaRen.Alarms.Client.ColumnInfo("DeviceID", string.Empty, false, 99, true),									   
				new jaltaRen.Alarms.Client.ColumnInfo("PerformanceVariableName", string.Empty, false, 99, true),
                new jaltaRen.Alarms.Client.ColumnInfo("LowerBound", m_rm.GetString("AlarmCol.LowerBound"), true, 0, true, System.Drawing.SystemColors.Control, null, null),
				new jaltaRen.Alarms.Client.ColumnInfo("UpperBound", m_rm.GetString("AlarmCol.UpperBound"), true, 1, false, Color.Empty, jaltaRen.Alarms.Client.ThresholdAlarmItem.UpperBoundEditor, jaltaRen.Alarms.Client.ThresholdAlarmItem.UpperBoundEditor),
                new jaltaRen.Alarms.Client.ColumnInfo("ForegroundColor", m_rm.GetString("AlarmCol.ForegroundColor"), true, 2, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                new jaltaRen.Alarms.Client.ColumnInfo("Backgroundcolor", m_rm.GetString("AlarmCol.Backgroundcolor"), false, 99, true),
				new jaltaRen.Alarms.Client.ColumnInfo("SoundAction", m_rm.GetString("AlarmCol.SoundAction"), !isInAuditorMode, 4, false, Color.Empty, MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer),																
				new jaltaRen.Alarms.Client.ColumnInfo("NotificationAction", m_rm.GetString("AlarmCol.NotificationAction"), !isInAuditorMode, 5, false, Color.Empty, MonitorAlarmItem.NotificationEditor,MonitorAlarmItem.NotificationViewer),
                new jaltaRen.Alarms.Client.ColumnInfo("BringToFrontAction", m_rm.GetString("AlarmCol.BringToFrontAction"), !isInAuditorMode, 6, false, Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer),
                new jaltaRen.Alarms.Client.ColumnInfo("Scope", string.Empty, false, 99, true),
                new jaltaRen.Alarms.Client.ColumnInfo("EmailAction", m_rm.GetString("AlarmCol.EmailAction"), !isInAuditorMode, 7, false, Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer)
			};

            // createDefaultMonitorAlarmItem is passed as the factory the dialog uses for new
            // items.
            jaltaRen.Alarms.Client.AlarmConfiguration configForm = new jaltaRen.Alarms.Client.AlarmConfiguration(assignedDeviceIDItems, vars, items, columns, createDefaultMonitorAlarmItem, jaltaRen.BAL.MessageDefinition.eVARIABLE_TYPE.eQPERIODDATA, mappings, false, true);

            // The dialog is owned by the control found from m_MainWindowHandle after the same
            // window enumeration.
            uint procId = GetCurrentProcessId();
            EnumWindows(ProcessCallback, new IntPtr(procId));
            if (configForm.ShowDialog(Control.FromHandle(m_MainWindowHandle)) == DialogResult.OK)
            {
                // On OK the existing monitor-wide alarms are undone, and their per-point colors
                // and bounds and all clear windows are discarded before the dialog's list replaces
                // them.
                if (MonitorState.Alarms.ContainsKey(Guid.Empty))
                {
                    AlarmCollection collection = MonitorState.Alarms[Guid.Empty] as AlarmCollection;
                    foreach (Alarm alarm in collection)
                    {
                        alarm.UnperformActions();
                    }

                    foreach (ChartStatistic chartStatistic in chartStatisticList.SelectMany(t => t))
                    {
                        chartStatistic.ConditionTo.Clear();
                        chartStatistic.ConditionFrom.Clear();
                        chartStatistic.AlarmColor.Clear();
                        
                    }
                    clearAlarmStart.Clear();
                    clearAlarmEnd.Clear();
                    MonitorState.Alarms.Remove(Guid.Empty);
                }

                // Filter items are removed from the dialog's list before its alarms are copied.
                jaltaRen.Alarms.Client.AlarmItemCollection all_items = configForm.Alarms;
                foreach (jaltaRen.Alarms.Client.FilterItem item in all_items.FilterItems)
                {
                    all_items.RemoveFilterItem(item);
                }
                // The Guid.Empty group has just been removed if it existed, so a new collection is
                // stored here and every confirmed alarm becomes monitor-wide.
                AlarmCollection alarm_col = null;
                if (MonitorState.Alarms.Contains(Guid.Empty))
                {
                    alarm_col = MonitorState.Alarms[Guid.Empty] as AlarmCollection;
                }
                else
                {
                    alarm_col = new AlarmCollection();
                    MonitorState.Alarms[Guid.Empty] = alarm_col;
                }
                foreach (ChartAlarmItem item in all_items)
                {
                    // Items with a foreground color are attached to their series exactly as
                    // setColorAlarms does: brush, lower bound and upper bound appended to every
                    // point.
                    if (item.ForegroundColor != DBNull.Value && Color.FromArgb((int)item.ForegroundColor) != Color.Empty)
                    {
                        int serieIndex = -1;
                        for (int i = 0; i < chartStatisticList.Count; i++)
                        {
                            if (chartStatisticList[i].Count > 0 && chartStatisticList[i][0].Name == item.PerformanceVariableName)
                            {
                                serieIndex = i;
                                break;
                            }
                        }
                        if (serieIndex != -1)
                        {
                            for (int i = 0; i < chartStatisticList[serieIndex].Count; i++)
                            {
                                System.Drawing.Color cc_col = Color.FromArgb((int)item.ForegroundColor);
                                chartStatisticList[serieIndex][i].AlarmColor.Add(new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(cc_col.A, cc_col.R, cc_col.G, cc_col.B)));
                                if (item.LowerBound is TimeSpan)
                                {
                                    TimeSpan ts = (TimeSpan)item.LowerBound;
                                    chartStatisticList[serieIndex][i].ConditionFrom.Add(ts.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[serieIndex][i].ConditionFrom.Add(Convert.ToDouble((int)item.LowerBound));
                                }


                                if (item.UpperBound is TimeSpan)
                                {
                                    TimeSpan ts = (TimeSpan)item.UpperBound;
                                    chartStatisticList[serieIndex][i].ConditionTo.Add(ts.TotalMinutes);
                                }
                                else
                                {
                                    chartStatisticList[serieIndex][i].ConditionTo.Add(Convert.ToDouble((int)item.UpperBound));
                                }
                            }
                        }
                    }
                    // Each alarm is stored and its column gets an empty clear window if it has
                    // none.
                    if (alarm_col != null)
                    {
                        alarm_col.Add(item.Alarm);
                        if (!clearAlarmStart.ContainsKey(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                        {
                            clearAlarmStart.Add(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MaxValue);
                        }
                        if (!clearAlarmEnd.ContainsKey(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate))
                        {
                            clearAlarmEnd.Add(item.Alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate, DateTime.MinValue);
                        }

                    }

                    // Each confirmed alarm is evaluated against every current view row with false.
                    foreach (System.Data.DataRowView dataView in MonitorState.CurrentDataView)
                    {
                        DataRow rw = dataView.Row;
                        item.Alarm.EvaluateAndPerform(rw, rw, false);
                    }
                }

                // Every point is recolored once all items have been added.
                foreach (ChartStatistic chartStatistic in chartStatisticList.SelectMany(t => t))
                {
                    chartStatistic.updateColorAlarms();
                }
            }
            // The dialog is disposed whichever way it closed.
            configForm.Dispose();
        }

        private static jaltaRen.Alarms.Client.AlarmItem createDefaultMonitorAlarmItem(object deviceID, jaltaRen.Alarms.Common.Alarm alarm, jaltaRen.Alarms.Client.PerformanceVariable performanceVariable)
        {
            // When a condition's lower bound is of another type than the chosen variable, both
            // bounds reset to that type's full range: int gives 0 to int.MaxValue, TimeSpan gives
            // TimeSpan.Zero to TimeSpan.MaxValue. Switching from Offered to AverageTalk_MINS
            // therefore yields 00:00:00 up to TimeSpan.MaxValue; matching bounds and other types
            // are kept.
            foreach (BoundedConditionItem boundedCondition in alarm.Conditions.SelectMany(condition => condition.ConditionItems).OfType<BoundedConditionItem>())
            {
                if(performanceVariable.VariableType == typeof(System.Int32) && !(performanceVariable.VariableType == boundedCondition.LowerValue.GetType()))
                {
                    boundedCondition.LowerValue = 0;
                    boundedCondition.UpperValue = int.MaxValue;
                }
                else if (performanceVariable.VariableType == typeof(TimeSpan) && !(performanceVariable.VariableType == boundedCondition.LowerValue.GetType()))
                {
                    boundedCondition.LowerValue = TimeSpan.Zero;
                    boundedCondition.UpperValue = TimeSpan.MaxValue;
                }
            }
            return new ChartAlarmItem((Guid)deviceID, alarm);
            
        }

        private static object GetPropertyValue(object objectData, string property)
        {
            // Reads the named column from a QueueByPeriodRow; for any other object the result is
            // null.
            object ret = null;
            if (objectData is ApplicationData.QueueByPeriodRow)
            {
                ApplicationData.QueueByPeriodRow dataRow = objectData as ApplicationData.QueueByPeriodRow;
                ret = dataRow[property];
            }
            return ret;
        }
        #endregion Private Methods 
    }
}
