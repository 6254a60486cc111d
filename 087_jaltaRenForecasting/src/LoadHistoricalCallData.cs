/*
 * Collects the inputs for a historical forecasting request (one queue or queue group, a set of
 * included and excluded dates, a daily time window and an interval size), sends them to the
 * forecasting server and keeps the reply for the caller. Two filterable grid lists offer queues
 * and queue groups, and checking an entry in one list clears the other. Date spans pile up in a
 * list box through the add and exclude buttons. On submit they are expanded, the excluded days are
 * taken out, and the times are turned into 15-minute slot indexes before the server call. The Load
 * handler must run first: it registers the filter options, builds the grid columns, binds the
 * collections and selects the first interval, which the time-snapping handler needs.
 */
#region Using directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Common;
using System.Reflection;
using Csla.Core;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.CustomControls.Types;

#endregion

namespace jaltaRen.Forecasting
{
    using jaltaRen.Forecasting.Properties;

    /// <summary>
    /// A fixed-border dialog with no control box whose results are read from its public properties
    /// after it closes. DialogResult OK means ForecastingData holds the server reply. Cancel comes
    /// from CloseButton or from a submit that got no data back. Failed validation leaves the dialog
    /// open.
    /// </summary>
    public class LoadHistoricalCallData : System.Windows.Forms.Form
    {
        #region Constant Strings

        /// <summary>
        /// These are grid column mapping names. They are compared with column.Name, which the
        /// descriptor methods take from business-object property names, so they must match those
        /// names exactly to get widths, cell formatting and exclusion from filtering.
        /// </summary>
        const string cReporting = "Reporting";
        const string cName = "Name";
        const string cMediaServerColumn = "MediaServerRefId";
        const string cQueueType = "QueueType";
        const string cIsUnifiedColumn = "IsUnified";

        #endregion

        #region Constructors/Destructors

        public LoadHistoricalCallData(IForecastingServer forecastingServer)
        {
            InitializeComponent();
            // The list events are hooked before the Load handler binds anything, so filter picks,
            // cell formatting and check changes reach this form from the first binding on.
            QueueSelect.GroupingFilteredList.FilterBySelection += GroupingFilteredList_FilterBySelectionQueue;
            QueueGroupSelect.GroupingFilteredList.FilterBySelection += GroupingFilteredList_FilterBySelectionQueueGroup;
            QueueSelect.GroupingFilteredList.Grid.QueryCellStyleInfo += Grid_QueryCellStyleInfo;
            QueueSelect.CheckedEntitiesChanged += QueueSelect_CheckedEntitiesChanged;
            QueueGroupSelect.CheckedEntitiesChanged += QueueGroupSelect_CheckedEntitiesChanged;

            // Submit_Click uses the server. The flag starts false so the first check change in
            // either list may clear the other list.
            m_ForecastingServer = forecastingServer;
            m_controlFlag = false;
            // These are views over the dataset's queue and queue group tables, sorted by name,
            // with no row filter and current rows only.
            QueueView = new DataView(this.QueueAndQueueGroupDataset.Queues, String.Empty, "QueueName", System.Data.DataViewRowState.CurrentRows);
            QueueGroupView = new DataView(this.QueueAndQueueGroupDataset.QueueGroups, String.Empty, "QueueGroupName", System.Data.DataViewRowState.CurrentRows);

            // The filter handlers replace the where-clauses of these collections and rebind them
            // to the lists.
            Queues = new QueueCollection();
            QueueGroups = new QueueGroupCollection();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Runs when a filter is picked in the queue list. It clears column sorting, then rebinds
        /// Queues with the picked filter's clauses plus two clauses that keep Reporting and
        /// Functional queues out. These are the same two exclusions the Load handler sets.
        /// </summary>
        private void GroupingFilteredList_FilterBySelectionQueue(object sender, FilterEventArgs e)
        {
            if (QueueSelect != null)
            {
                try
                {
                    // Sorting is cleared between BeginUpdate and EndUpdate, and the finally makes
                    // EndUpdate run even when clearing throws, so the grid never stays in update
                    // mode.
                    this.QueueSelect.GroupingFilteredList.Grid.BeginUpdate();
                    this.QueueSelect.GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();

                }
                finally
                {
                    this.QueueSelect.GroupingFilteredList.Grid.EndUpdate(true);
                }

                List<WhereInfo> myWhereInfo = new List<WhereInfo>();

                WhereInfo excludeReportingWhereInfo = new WhereInfo(QueueBase.Properties.QueueType, new List<object> { QueueType.Reporting }, CriteriaOperator.NotEquals, CombinationOperator.And);
                WhereInfo excludeFunctionalWhereInfo = new WhereInfo(QueueBase.Properties.QueueType, new List<object> { QueueType.Functional }, CriteriaOperator.NotEquals, CombinationOperator.And);

                // ToList copies e.WhereInfos, so appending the two NotEquals clauses, both
                // combined with And, leaves the event's own sequence unchanged.
                myWhereInfo = e.WhereInfos.ToList();
                myWhereInfo.Add(excludeReportingWhereInfo);
                myWhereInfo.Add(excludeFunctionalWhereInfo);

                //clear previous WhereInfo objects on this collection
                this.Queues.ClearWhere();

                //Apply the new WhereInfo objects to this collection which will limit the items added to it during Refresh_Grid method
                //with these WhereInfo's.
                this.Queues.SetWhereInfos(myWhereInfo);

                // Binding an empty collection first means Queues is then assigned while a
                // different object is the source, instead of re-assigning the object already
                // bound.
                this.QueueSelect.DataSource = new QueueCollection();
                this.QueueSelect.DataSource = this.Queues;
            }
        }

        /// <summary>
        /// Builds the queue group clause list from the picked filter, treating IsVirtual and
        /// IsUnified properties specially, then clears sorting and rebinds QueueGroups like the
        /// queue handler does. When no clause names a property, the list stays empty and
        /// QueueGroups gets no clauses.
        /// </summary>
        private void GroupingFilteredList_FilterBySelectionQueueGroup(object sender, FilterEventArgs e)
        {
            List<WhereInfo> myWhereInfo = new List<WhereInfo>();

            if (QueueGroupSelect != null)
            {
                // Clauses whose property name is null or empty are dropped. Only the property
                // infos are kept here, not their values or operators.
                List<IPropertyInfo> foundProperties = new List<IPropertyInfo>(e.WhereInfos.Where(w => !String.IsNullOrEmpty(w.PropertyInfo.Name)).Select(w => w.PropertyInfo));

                int IsVirtualCount = 0;
                int IsUnifiedCount = 0;

                // The branch choice runs again after each property, so the final list depends on
                // the last pass, and while a count stays at 2 every later property appends its
                // clause again. Example, for IsVirtual then IsVirtual: the first pass copies all
                // of e.WhereInfos, and the second finds IsVirtualCount 2 and appends an IsUnified
                // clause with value false and Or. When both counts reach 2 the list is reset to
                // empty.
                foundProperties.ForEach(p =>
                {
                    if (p.Name.Equals(QueueGroup.Properties.IsVirtual.Name))
                        IsVirtualCount++;
                    else if (p.Name.Equals(QueueGroup.Properties.IsUnified.Name))
                        IsUnifiedCount++;

                    if (IsVirtualCount == 2 && IsUnifiedCount == 2)
                    {
                        myWhereInfo = new List<WhereInfo>();
                        
                    }
                    else if (IsVirtualCount == 2)
                    {
                        WhereInfo whereClauseVirtual = new WhereInfo(QueueGroup.Properties.IsUnified, false, CombinationOperator.Or);
                        myWhereInfo.Add(whereClauseVirtual);
                    }
                    else if (IsUnifiedCount == 2)
                    {
                        WhereInfo whereClauseUnified = new WhereInfo(QueueGroup.Properties.IsVirtual, false, CombinationOperator.Or);
                        myWhereInfo.Add(whereClauseUnified);
                    }
                    else
                        myWhereInfo = e.WhereInfos.ToList();

                });


                // This is the same guarded sort reset as in the queue handler.
                try
                {
                    this.QueueGroupSelect.GroupingFilteredList.Grid.BeginUpdate();
                    this.QueueGroupSelect.GroupingFilteredList.Grid.TableDescriptor.SortedColumns.Clear();

                }
                finally
                {
                    this.QueueGroupSelect.GroupingFilteredList.Grid.EndUpdate(true);
                }

                // clear previous WhereInfo objects on this collection
                this.QueueGroups.ClearWhere();

                // Apply the new WhereInfo objects to this collection which will limit the items added to it during Refresh_Grid method
                // with these WhereInfo's.
                this.QueueGroups.SetWhereInfos(myWhereInfo);

                // The empty collection is bound first for the same reason as in the queue handler.
                this.QueueGroupSelect.DataSource = new QueueGroupCollection();
                this.QueueGroupSelect.DataSource = this.QueueGroups;
            }
        }

        #region Class Properties

        /// <summary>
        /// Submit_Click resets both IDs to null at the start of each submit.
        /// </summary>
        public Guid? SelectedQueueId { get; set; }
        public Guid? SelectedQueuGroupId { get; set; }
        /// <summary>
        /// The check-change handlers set these from the first added ID. Submit_Click reads their ID
        /// for the server request and calls LoadMembers on them.
        /// </summary>
        public QueueBase SelectedQueue { get; set; }
        public QueueGroup SelectedQueueGroup { get; set; }
        /// <summary>
        /// Returns the first selected queue's name, or the first selected group's name when no
        /// queue is selected. First throws on an empty sequence, so one of the two lists needs a
        /// selection.
        /// </summary>
        public string SelectedDeviceName
        {
            get
            {
                if (QueueSelect.SelectedItems.Any())
                    return QueueSelect.SelectedItems.First().Name;
                else
                    return QueueGroupSelect.SelectedItems.First().Name;
            }
        }

        /// <summary>
        /// Submit_Click sets NumberOfIntervals from the start and end slot indexes.
        /// </summary>
        public int NumberOfIntervals { get; set; }
        /// <summary>
        /// Submit_Click sets this to the interval size in 15-minute slots: 1, 2 or 4.
        /// </summary>
        public int IntervalIndex { get; set; }

        /// <summary>
        /// Joins the ToString text of every date entry with ", " and puts no separator after the
        /// last one. An empty list gives an empty string.
        /// </summary>
        public string SelectedTimespans
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < SelectedDates.Items.Count; i++)
                {
                    sb.Append(SelectedDates.Items[i].ToString());
                    if (i < SelectedDates.Items.Count - 1) sb.Append(", ");
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Set true on every Submit click, including one that stops at a validation warning.
        /// </summary>
        public bool SubmitSelected { get; set; }
        /// <summary>
        /// Holds the server reply of the last fetch. A SocketException during Submit_Click sets it
        /// to null.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Reporting.Messages.ForecastingData ForecastingData { get; private set; }
        /// <summary>
        /// These return the full picker values. Only the time part is edited in the dialog, through
        /// up/down pickers with an hours-minutes-seconds format.
        /// </summary>
        public DateTime ForecastingStartTime { get { return StartTime.Value; } }
        public DateTime ForecastingEndTime { get { return EndTime.Value; } }

        #endregion

        #region Private variables

        /// <summary>
        /// messagesRM supplies the module's error and info texts. resources supplies this form's
        /// own warning texts used in Submit_Click.
        /// </summary>
        private ResourceManager messagesRM = new ResourceManager("jaltaRen.Forecasting.Messages", Assembly.GetExecutingAssembly());
        private ResourceManager resources = new ResourceManager(typeof(LoadHistoricalCallData));

        #endregion

        #region Component designer generated code
        private DeviceDataset QueueAndQueueGroupDataset;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker EndTime;
        private System.Windows.Forms.DateTimePicker StartTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox Interval;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Its minimum and starting value are both 1. The value becomes the week step of a
        /// continuous span.
        /// </summary>
        private System.Windows.Forms.NumericUpDown EveryXWeek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker SpecificDay;
        /// <summary>
        /// This panel holds the range, weekday and week-step inputs, which
        /// SpecificDate_CheckedChanged enables only while the single-day option is off.
        /// </summary>
        private System.Windows.Forms.Panel Continuous;
        private System.Windows.Forms.CheckBox OnSunday;
        private System.Windows.Forms.CheckBox OnSaturday;
        private System.Windows.Forms.CheckBox OnFriday;
        private System.Windows.Forms.CheckBox OnThursday;
        private System.Windows.Forms.CheckBox OnWednesday;
        private System.Windows.Forms.CheckBox OnTuesday;
        private System.Windows.Forms.CheckBox OnMonday;
        private System.Windows.Forms.RadioButton SpecificDate;
        private System.Windows.Forms.RadioButton ContinuousDate;
        private System.Windows.Forms.Button Submit;
        private System.Windows.Forms.Button CloseButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button AddDates;
        private System.Windows.Forms.Button DeleteDates;
        /// <summary>
        /// Holds ForecastingTimeSpan items, both inclusions and exclusions, which Submit_Click
        /// expands into single dates.
        /// </summary>
        private System.Windows.Forms.ListBox SelectedDates;
        private jaltaRen.CustomControls.GroupingFilteredPagedList QueueSelect;
        private jaltaRen.CustomControls.GroupingFilteredPagedList QueueGroupSelect;

        private IForecastingServer m_ForecastingServer;
        private System.Windows.Forms.Label label10;
        private DataView QueueView;
        private DataView QueueGroupView;
        /// <summary>
        /// Reentrancy guard: it is true while one list's check handler is unchecking the other
        /// list.
        /// </summary>
        private bool m_controlFlag;
        private QueueGroupCollection QueueGroups;
        private QueueCollection Queues;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Its text labels the empty-code row that Submit_Click puts first in each schedule name
        /// table.
        /// </summary>
        private System.Windows.Forms.Label labelNone;
        private System.Windows.Forms.Button ExcludeDates;
        public ConcurrentDictionary<IEntityCollection, GroupingFilteredPagedList> m_entityGridMapping;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadHistoricalCallData));
            this.QueueAndQueueGroupDataset = new jaltaRen.CustomControls.DeviceDataset();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.EndTime = new System.Windows.Forms.DateTimePicker();
            this.StartTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Interval = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ExcludeDates = new System.Windows.Forms.Button();
            this.SpecificDay = new System.Windows.Forms.DateTimePicker();
            this.SpecificDate = new System.Windows.Forms.RadioButton();
            this.ContinuousDate = new System.Windows.Forms.RadioButton();
            this.AddDates = new System.Windows.Forms.Button();
            this.DeleteDates = new System.Windows.Forms.Button();
            this.SelectedDates = new System.Windows.Forms.ListBox();
            this.labelNone = new System.Windows.Forms.Label();
            this.Continuous = new System.Windows.Forms.Panel();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.EveryXWeek = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.OnSunday = new System.Windows.Forms.CheckBox();
            this.OnSaturday = new System.Windows.Forms.CheckBox();
            this.OnFriday = new System.Windows.Forms.CheckBox();
            this.OnThursday = new System.Windows.Forms.CheckBox();
            this.OnWednesday = new System.Windows.Forms.CheckBox();
            this.OnTuesday = new System.Windows.Forms.CheckBox();
            this.OnMonday = new System.Windows.Forms.CheckBox();
            this.Submit = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.QueueSelect = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.QueueGroupSelect = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.QueueAndQueueGroupDataset)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Continuous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EveryXWeek)).BeginInit();
            this.SuspendLayout();
            // 
            // QueueAndQueueGroupDataset
            // 
            this.QueueAndQueueGroupDataset.DataSetName = "DeviceDataset";
            this.QueueAndQueueGroupDataset.Locale = new System.Globalization.CultureInfo("en-US");
            this.QueueAndQueueGroupDataset.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.EndTime);
            this.groupBox2.Controls.Add(this.StartTime);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.Interval);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // EndTime
            // 
            resources.ApplyResources(this.EndTime, "EndTime");
            this.EndTime.CustomFormat = "hh:mm:ss tt";
            this.EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndTime.Name = "EndTime";
            this.EndTime.ShowUpDown = true;
            this.EndTime.Value = new System.DateTime(2003, 5, 16, 17, 0, 0, 0);
            this.EndTime.ValueChanged += new System.EventHandler(this.StartTime_ValueChanged);
            // 
            // StartTime
            // 
            resources.ApplyResources(this.StartTime, "StartTime");
            this.StartTime.CustomFormat = "hh:mm:ss tt";
            this.StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartTime.Name = "StartTime";
            this.StartTime.ShowUpDown = true;
            this.StartTime.Value = new System.DateTime(2003, 5, 16, 8, 0, 0, 0);
            this.StartTime.ValueChanged += new System.EventHandler(this.StartTime_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // Interval
            // 
            this.Interval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Interval, "Interval");
            this.Interval.Items.AddRange(new object[] {
            resources.GetString("Interval.Items"),
            resources.GetString("Interval.Items1"),
            resources.GetString("Interval.Items2")});
            this.Interval.Name = "Interval";
            this.Interval.SelectedIndexChanged += new System.EventHandler(this.Interval_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ExcludeDates);
            this.groupBox1.Controls.Add(this.SpecificDay);
            this.groupBox1.Controls.Add(this.SpecificDate);
            this.groupBox1.Controls.Add(this.ContinuousDate);
            this.groupBox1.Controls.Add(this.AddDates);
            this.groupBox1.Controls.Add(this.DeleteDates);
            this.groupBox1.Controls.Add(this.SelectedDates);
            this.groupBox1.Controls.Add(this.labelNone);
            this.groupBox1.Controls.Add(this.Continuous);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ExcludeDates
            // 
            resources.ApplyResources(this.ExcludeDates, "ExcludeDates");
            this.ExcludeDates.Name = "ExcludeDates";
            this.ExcludeDates.Click += new System.EventHandler(this.ExcludeDates_Click);
            // 
            // SpecificDay
            // 
            this.SpecificDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.SpecificDay, "SpecificDay");
            this.SpecificDay.Name = "SpecificDay";
            // 
            // SpecificDate
            // 
            this.SpecificDate.Checked = true;
            resources.ApplyResources(this.SpecificDate, "SpecificDate");
            this.SpecificDate.Name = "SpecificDate";
            this.SpecificDate.TabStop = true;
            this.SpecificDate.CheckedChanged += new System.EventHandler(this.SpecificDate_CheckedChanged);
            // 
            // ContinuousDate
            // 
            resources.ApplyResources(this.ContinuousDate, "ContinuousDate");
            this.ContinuousDate.Name = "ContinuousDate";
            // 
            // AddDates
            // 
            resources.ApplyResources(this.AddDates, "AddDates");
            this.AddDates.Name = "AddDates";
            this.AddDates.Click += new System.EventHandler(this.AddDates_Click);
            // 
            // DeleteDates
            // 
            resources.ApplyResources(this.DeleteDates, "DeleteDates");
            this.DeleteDates.Name = "DeleteDates";
            this.DeleteDates.Click += new System.EventHandler(this.DeleteDates_Click);
            // 
            // SelectedDates
            // 
            resources.ApplyResources(this.SelectedDates, "SelectedDates");
            this.SelectedDates.Name = "SelectedDates";
            this.SelectedDates.SelectedIndexChanged += new System.EventHandler(this.SelectedDates_SelectedIndexChanged);
            // 
            // labelNone
            // 
            resources.ApplyResources(this.labelNone, "labelNone");
            this.labelNone.Name = "labelNone";
            // 
            // Continuous
            // 
            this.Continuous.Controls.Add(this.ToDate);
            this.Continuous.Controls.Add(this.label8);
            this.Continuous.Controls.Add(this.FromDate);
            this.Continuous.Controls.Add(this.label4);
            this.Continuous.Controls.Add(this.label3);
            this.Continuous.Controls.Add(this.EveryXWeek);
            this.Continuous.Controls.Add(this.label2);
            this.Continuous.Controls.Add(this.OnSunday);
            this.Continuous.Controls.Add(this.OnSaturday);
            this.Continuous.Controls.Add(this.OnFriday);
            this.Continuous.Controls.Add(this.OnThursday);
            this.Continuous.Controls.Add(this.OnWednesday);
            this.Continuous.Controls.Add(this.OnTuesday);
            this.Continuous.Controls.Add(this.OnMonday);
            resources.ApplyResources(this.Continuous, "Continuous");
            this.Continuous.Name = "Continuous";
            // 
            // ToDate
            // 
            resources.ApplyResources(this.ToDate, "ToDate");
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ToDate.Name = "ToDate";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // FromDate
            // 
            resources.ApplyResources(this.FromDate, "FromDate");
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.FromDate.Name = "FromDate";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // EveryXWeek
            // 
            resources.ApplyResources(this.EveryXWeek, "EveryXWeek");
            this.EveryXWeek.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.EveryXWeek.Name = "EveryXWeek";
            this.EveryXWeek.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OnSunday
            // 
            this.OnSunday.Checked = true;
            this.OnSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnSunday, "OnSunday");
            this.OnSunday.Name = "OnSunday";
            // 
            // OnSaturday
            // 
            this.OnSaturday.Checked = true;
            this.OnSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnSaturday, "OnSaturday");
            this.OnSaturday.Name = "OnSaturday";
            // 
            // OnFriday
            // 
            this.OnFriday.Checked = true;
            this.OnFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnFriday, "OnFriday");
            this.OnFriday.Name = "OnFriday";
            // 
            // OnThursday
            // 
            this.OnThursday.Checked = true;
            this.OnThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnThursday, "OnThursday");
            this.OnThursday.Name = "OnThursday";
            // 
            // OnWednesday
            // 
            this.OnWednesday.Checked = true;
            this.OnWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnWednesday, "OnWednesday");
            this.OnWednesday.Name = "OnWednesday";
            // 
            // OnTuesday
            // 
            this.OnTuesday.Checked = true;
            this.OnTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnTuesday, "OnTuesday");
            this.OnTuesday.Name = "OnTuesday";
            // 
            // OnMonday
            // 
            this.OnMonday.Checked = true;
            this.OnMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.OnMonday, "OnMonday");
            this.OnMonday.Name = "OnMonday";
            // 
            // Submit
            // 
            resources.ApplyResources(this.Submit, "Submit");
            this.Submit.Name = "Submit";
            this.Submit.Click += new System.EventHandler(this.Submit_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // QueueSelect
            // 
            this.QueueSelect.BackColor = System.Drawing.SystemColors.Control;
            this.QueueSelect.HeaderVisible = true;
            resources.ApplyResources(this.QueueSelect, "QueueSelect");
            this.QueueSelect.Name = "QueueSelect";
            this.QueueSelect.PageSize = 0;
            this.QueueSelect.ShowCheckBoxes = false;
            this.QueueSelect.ShowFilterByBarInPagingControl = true;
            this.QueueSelect.SortByColumnName = null;
            // 
            // QueueGroupSelect
            // 
            this.QueueGroupSelect.HeaderVisible = true;
            resources.ApplyResources(this.QueueGroupSelect, "QueueGroupSelect");
            this.QueueGroupSelect.Name = "QueueGroupSelect";
            this.QueueGroupSelect.PageSize = 0;
            this.QueueGroupSelect.ShowCheckBoxes = false;
            this.QueueGroupSelect.ShowFilterByBarInPagingControl = true;
            this.QueueGroupSelect.SortByColumnName = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // LoadHistoricalCallData
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.QueueGroupSelect);
            this.Controls.Add(this.QueueSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Submit);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoadHistoricalCallData";
            this.Load += new System.EventHandler(this.LoadHistoricalCallData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.QueueAndQueueGroupDataset)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Continuous.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EveryXWeek)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a named option with one clause to the queue list's filter drop-down. The list
        /// overload passes its clauses through as given.
        /// </summary>
        public void QueueAddFilterBy(string name, WhereInfo whereClause)
        {
            QueueAddFilterBy(name, new List<WhereInfo> { whereClause });
        }

        public void QueueAddFilterBy(string name, List<WhereInfo> whereClauses)
        {
            QueueSelect.GroupingFilteredList.AddFilterByOption(name, whereClauses);
        }

        /// <summary>
        /// The group variant accepts any sequence and turns it into a list.
        /// </summary>
        public void QueueGroupAddFilterBy(string name, IEnumerable<WhereInfo> whereClauses)
        {
            QueueGroupSelect.GroupingFilteredList.AddFilterByOption(name, whereClauses.ToList());
        }

        /// <summary>
        /// Prepares both lists: it registers filter options, adds grid columns, binds collections
        /// and selects the first interval. The filter options and columns are set up before any
        /// DataSource is assigned.
        /// </summary>
        private void LoadHistoricalCallData_Load(object sender, System.EventArgs e)
        {
            QueueAddFilterBy(Resources.FilterByVoice, QueueCollection.VoiceOnlyClause());
            QueueAddFilterBy(Resources.FilterByEmail, QueueCollection.EmailOnlyClause());
            QueueAddFilterBy(Resources.FilterByChat, QueueCollection.ChatOnlyClause());
            QueueAddFilterBy(Resources.FilterBySMS, QueueCollection.SmsOnlyClause());
            QueueAddFilterBy(Resources.FilterByOpenMedia, QueueCollection.OpenMediaOnlyClause());

            // Each group filter's clauses are built by the Where helpers of a temporary
            // QueueGroupCollection and read back with GetWhereInfos.
            QueueGroupAddFilterBy(Resources.FilterByReporting, new QueueGroupCollection().WhereIsReportingQueueGroup().GetWhereInfos());
            QueueGroupAddFilterBy(Resources.FilterByIsUnified, new QueueGroupCollection().WhereIsUnifiedQueueGroup().GetWhereInfos());
            QueueGroupAddFilterBy(Resources.FilterByVirtual, new QueueGroupCollection().WhereIsVirtualQueue().GetWhereInfos());

            LoggingUtil.LogMsg("LoadHistoricalCallData_Load()");

            // Columns are appended to each grid in the order of these calls.
            SetQueueDescriptor(QueueBase.Properties.Reporting);
            SetQueueDescriptor(QueueBase.Properties.Name);
            SetQueueDescriptor(QueueBase.Properties.MediaServerRefId);
            SetQueueDescriptor(QueueBase.Properties.QueueType);

            SetQueueGroupDescriptor(QueueGroup.Properties.Reporting);
            SetQueueGroupDescriptor(QueueGroup.Properties.Name);
            SetQueueGroupDescriptor(QueueGroup.Properties.IsUnified);

            // Each list shows per-record checkboxes and a filter drop-down and disallows
            // multi-select. Submit_Click and the check handlers read CheckedEntities.
            this.QueueSelect.SynchronizeSelectedAndCheckedRecords = true;
            this.QueueSelect.GroupingFilteredList.ShowCheckBoxesForEachRecord = true;
            this.QueueSelect.GroupingFilteredList.ShowFilterDropDown = true;
            this.QueueSelect.AllowMultiSelect = false;
            this.QueueSelect.ShowFilterByBarInPagingControl = false;
            // Queues is bound and then replaced by a new QueueCollection, whose two Where calls
            // exclude Reporting and Functional queues until a filter is picked.
            this.QueueSelect.DataSource = this.Queues;

            this.QueueSelect.DataSource = new QueueCollection();

            // Now set the WhereInfos
            this.QueueSelect.DataSource.Where(QueueBase.Properties.QueueType, QueueType.Reporting, CriteriaOperator.NotEquals, CombinationOperator.And);
            this.QueueSelect.DataSource.Where(QueueBase.Properties.QueueType, QueueType.Functional, CriteriaOperator.NotEquals, CombinationOperator.And);

            this.QueueGroupSelect.SynchronizeSelectedAndCheckedRecords = true;
            this.QueueGroupSelect.GroupingFilteredList.ShowCheckBoxesForEachRecord = true;
            this.QueueGroupSelect.GroupingFilteredList.ShowFilterDropDown = true;
            this.QueueGroupSelect.AllowMultiSelect = false;
            this.QueueGroupSelect.ShowFilterByBarInPagingControl = false;
            this.QueueGroupSelect.DataSource = this.QueueGroups;
            // Setting index 0 raises SelectedIndexChanged, which snaps both time pickers to
            // 15-minute boundaries. StartTime_ValueChanged also needs a selected index to compute
            // its step.
            Interval.SelectedIndex = 0;
        }

        /// <summary>
        /// Formats queue grid cells. A MediaServerRefId cell shows the name of the media server
        /// with that ID from the lookup list, or the NotAssigned text when none matches. A
        /// QueueType cell takes its display text as its value. Other cells are left to the grid.
        /// </summary>
        private void Grid_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            if (e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.RecordFieldCell ||
                e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.AlternateRecordFieldCell)
            {
                if (e.TableCellIdentity.Column != null
                    && e.TableCellIdentity.Column.FieldDescriptor.MappingName.Equals(cMediaServerColumn))
                {
                    Syncfusion.Windows.Forms.Grid.Grouping.GridRecord gridRecord = e.TableCellIdentity.DisplayElement.ParentRecord as Syncfusion.Windows.Forms.Grid.Grouping.GridRecord;
                    // Without record data the method returns before setting Handled, so the grid
                    // draws the cell its own way.
                    if (gridRecord?.GetData() != null)
                    {
                        var mediaServerId = (Guid)gridRecord.GetValue(e.TableCellIdentity.Column.FieldDescriptor.MappingName);
                        string cellValue = string.Empty;


                        // The lookup list is searched on every cell query, and the first server
                        // with a matching ID is used.
                        MediaServerBaseLookupValue mediaServer = LookupManagerEx.GetMediaServerBaseLookupList().Where(ms => ms.ID.Equals(mediaServerId)).FirstOrDefault();
                        cellValue = mediaServer == null ? Resources.NotAssigned : mediaServer.Name;
                        e.Style.CellValue = $"{cellValue}";
                    }
                    else
                    {
                        return;
                    }

                    // The return skips the QueueType check, which cannot match this column.
                    e.Handled = true;
                    return;
                }
            }

            
            if (e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.RecordFieldCell ||
               e.TableCellIdentity.TableCellType == Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellType.AlternateRecordFieldCell)
            {

                // The formatted text becomes the cell value, so the value and the text the grid
                // shows are the same.
                if (e.TableCellIdentity.Column != null
                   && e.Style.Text != null
                   && e.TableCellIdentity.Column.FieldDescriptor.MappingName.Equals(cQueueType))
                {
                    e.Style.CellValue = e.Style.Text;
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Adds a read-only queue grid column named and mapped after the property, with its header
        /// text looked up in Resources under that name. MediaServerRefId and QueueType, whose cells
        /// Grid_QueryCellStyleInfo rewrites, are not offered for filtering. Widths: Reporting 100,
        /// Name 243, MediaServerRefId 100, QueueType 75. Other columns keep the default.
        /// </summary>
        private void SetQueueDescriptor(IPropertyInfo columnProperties)
        {
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor column = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            column.Name = columnProperties.Name;
            column.MappingName = column.Name;

            column.HeaderText = Resources.ResourceManager.GetString(column.Name);

            column.ReadOnly = true;
            column.Appearance.AnyRecordFieldCell.Enabled = true;
            column.Appearance.AnyRecordFieldCell.CellType = this.Name;

            this.QueueSelect.TableDescriptor.Columns.Add(column);

            if (column.Name != cMediaServerColumn && column.Name != cQueueType)
            {
                this.QueueSelect.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(column);
            }

            // The width is set after Add on the same descriptor object the grid now holds.
            if (column.Name == cReporting)
            {
                column.Width = 100;
            }
            if (column.Name == cName)
            {
                column.Width = 243;
            }
            if (column.Name == cMediaServerColumn)
            {
                column.Width = 100;
            }
            if (column.Name == cQueueType)
            {
                column.Width = 75;
            }

        }

        /// <summary>
        /// Works like SetQueueDescriptor for the group grid, except that every cell is disabled.
        /// IsUnified is drawn as a centred 75-wide checkbox and is not offered for filtering, and
        /// Name is 343 wide.
        /// </summary>
        private void SetQueueGroupDescriptor(IPropertyInfo columnProperties)
        {
            Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor column = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor();
            column.Name = columnProperties.Name;
            column.MappingName = column.Name;

            column.HeaderText = Resources.ResourceManager.GetString(column.Name);

            column.ReadOnly = true;

            if (column.Name == cIsUnifiedColumn)
            {
                column.Width = 75;
                column.Appearance.AnyRecordFieldCell.CellType = "CheckBox";
                column.Appearance.AnyRecordFieldCell.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
                column.Appearance.AnyRecordFieldCell.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            }

            column.Appearance.AnyRecordFieldCell.Enabled = false;
            this.QueueGroupSelect.TableDescriptor.Columns.Add(column);
            if (column.Name != cIsUnifiedColumn)
            {
                this.QueueGroupSelect.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(column);
            }

            if (column.Name == cReporting)
            {
                column.Width = 100;
            }
            if (column.Name == cName)
            {
                column.Width = 343;
            }

        }

        /// <summary>
        /// Checks the choices, builds the request, calls the server and closes with OK when data
        /// came back or Cancel when none did. The two validation returns keep the dialog open.
        /// </summary>
        private void Submit_Click(object sender, System.EventArgs e)
        {
            this.SubmitSelected = true;
            this.SelectedQueueId = null;
            this.SelectedQueuGroupId = null;
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // A checked queue or group is required. The check handlers clear the other list, and a
            // checked queue takes precedence below.
            if (QueueSelect.CheckedEntities.Count < 1 && QueueGroupSelect.CheckedEntities.Count < 1)
            {
                MessageBox.Show(resources.GetString("NoQueueOrQueueGroupHasBeenSelected"), resources.GetString("Warning"));
                return;
            }

            Guid deviceID;
            bool isQueue;

            // LoadMembers runs on the chosen object before the server request is built.
            if (QueueSelect.CheckedEntities.Any())
            {
                deviceID = this.SelectedQueue.ID;
                isQueue = true;
                this.SelectedQueue?.LoadMembers();
            }
            else
            {
                deviceID = this.SelectedQueueGroup.ID;
                isQueue = false;
                this.SelectedQueueGroup?.LoadMembers();
                this.SelectedQueueGroup?.LoadAllMediaTypeMembers();
            }


            int intervalSize;
            // Maps the interval list index to a size in 15-minute slots: 0 gives 1, 1 gives 2, and
            // any other index gives 4. The size times 15 equals the 15, 30 or 60 minute step
            // StartTime_ValueChanged uses for indexes 0, 1 and 2.
            if (Interval.SelectedIndex == 0)
            {
                intervalSize = 1;
                IntervalIndex = 1;
            }
            else if (Interval.SelectedIndex == 1)
            {
                intervalSize = 2;
                IntervalIndex = 2;
            }
            else
            {
                intervalSize = 4;
                IntervalIndex = 4;
            }

            // Only the keys matter, since each date maps to itself. Exclusions win whatever the
            // list order: an excluded date is removed from dates and remembered, so a later
            // inclusion of it is skipped. Example: include a Monday-to-Friday week, then exclude
            // Wednesday, and you get four dates; exclude Wednesday first and then include the
            // week, and you get the same four. Repeated dates are kept once.
            SortedList<DateTime, DateTime> dates = new SortedList<DateTime, DateTime>();
            SortedList<DateTime, DateTime> exclusions = new SortedList<DateTime, DateTime>();
            foreach (ForecastingTimeSpan d in this.SelectedDates.Items)
            {
                foreach (DateTime d2 in d.GetAllDates())
                {
                    if (d.IsExclusion)
                    {
                        if (!exclusions.ContainsKey(d2)) exclusions.Add(d2, d2);
                        if (dates.ContainsKey(d2)) dates.Remove(d2);
                    }
                    else
                    {
                        if (!exclusions.ContainsKey(d2) && !dates.ContainsKey(d2)) dates.Add(d2, d2);
                    }
                }
            }

            // Every included date may also be excluded. In that case the dialog stays open with a
            // warning.
            if (dates.Count == 0)
            {
                MessageBox.Show(resources.GetString("NoDatesHaveBeenIncludedThatAlsoHaventBeenExcluded"), resources.GetString("Warning"));
                return;
            }

            int startTime;
            int endTime;

            // Times become 15-minute slot indexes of the day, from 0 to 95, and minutes are
            // truncated. The end index is the slot before the end time. Example: 08:00 gives 32
            // and 17:00 gives 17·4 − 1 = 67, so NumberOfIntervals is 67 − 32 = 35.
            startTime = StartTime.Value.Hour * 4 + StartTime.Value.Minute / 15;
            endTime = EndTime.Value.Hour * 4 + EndTime.Value.Minute / 15 - 1;
            // An end of 00:00 gives −1, which becomes slot 95. An end slot before the start slot
            // means the window crosses midnight. Example: 22:00 gives 88 and 02:00 gives 7, so
            // NumberOfIntervals is 7 + (96 − 88) = 15.
            if (endTime < 0) endTime = 24 * 4 + endTime;
            if (endTime < startTime)
                this.NumberOfIntervals = endTime + (24 * 4 - startTime);
            else
                this.NumberOfIntervals = endTime - startTime;

            if (QueueSelect.CheckedEntities.Any() || QueueGroupSelect.CheckedEntities.Any())
            {
                try
                {
                    // The endTime < startTime argument tells the server the window wraps past
                    // midnight. Dates are passed in ascending order because they are the keys of a
                    // SortedList.
                    this.ForecastingData = this.m_ForecastingServer.GetForecastingData(deviceID, isQueue, endTime < startTime, dates.Keys.ToArray(), startTime, endTime, intervalSize);
                }
                catch (SocketException)
                {
                    // A lost connection clears the reply, so the code below closes the dialog with
                    // Cancel.
                    this.ForecastingData = null;
                    MessageBox.Show(this.messagesRM.GetString("HistoricalConnectionLost"), this.messagesRM.GetString("ForecastingErrorTitle"));
                }
                catch (Exception exception)
                {
                    // Any other failure is logged and shown with a generic error message.
                    Framework.Common.Logging.Logger.Log(exception);
                    MessageBox.Show(this.messagesRM.GetString("HistoricalUnknownError"), this.messagesRM.GetString("ForecastingErrorTitle"));
                }
            }

            // Each of the five media datasets gets a row with an empty code and the labelNone text
            // at position 0, so the none choice comes first in its schedule name table.
            // AcceptChanges marks that row as unchanged instead of added.
            if (this.ForecastingData != null)
            {
                jaltaRen.Configuration.EnterpriseServices.Reporting.Types.DSForecasting.SchedNameCodeRow schedNameCodeRow;

                schedNameCodeRow = this.ForecastingData.DSForecastingVoice.SchedNameCode.NewSchedNameCodeRow();
                schedNameCodeRow.SCHEDNAMECODE = Guid.Empty;
                schedNameCodeRow.LABELTEXT = this.labelNone.Text;
                this.ForecastingData.DSForecastingVoice.SchedNameCode.Rows.InsertAt(schedNameCodeRow, 0);
                this.ForecastingData.DSForecastingVoice.SchedNameCode.AcceptChanges();

                schedNameCodeRow = this.ForecastingData.DSForecastingEmail.SchedNameCode.NewSchedNameCodeRow();
                schedNameCodeRow.SCHEDNAMECODE = Guid.Empty;
                schedNameCodeRow.LABELTEXT = this.labelNone.Text;
                this.ForecastingData.DSForecastingEmail.SchedNameCode.Rows.InsertAt(schedNameCodeRow, 0);
                this.ForecastingData.DSForecastingEmail.SchedNameCode.AcceptChanges();

                schedNameCodeRow = this.ForecastingData.DSForecastingChat.SchedNameCode.NewSchedNameCodeRow();
                schedNameCodeRow.SCHEDNAMECODE = Guid.Empty;
                schedNameCodeRow.LABELTEXT = this.labelNone.Text;
                this.ForecastingData.DSForecastingChat.SchedNameCode.Rows.InsertAt(schedNameCodeRow, 0);
                this.ForecastingData.DSForecastingChat.SchedNameCode.AcceptChanges();

                schedNameCodeRow = this.ForecastingData.DSForecastingSMS.SchedNameCode.NewSchedNameCodeRow();
                schedNameCodeRow.SCHEDNAMECODE = Guid.Empty;
                schedNameCodeRow.LABELTEXT = this.labelNone.Text;
                this.ForecastingData.DSForecastingSMS.SchedNameCode.Rows.InsertAt(schedNameCodeRow, 0);
                this.ForecastingData.DSForecastingSMS.SchedNameCode.AcceptChanges();

                schedNameCodeRow = this.ForecastingData.DSForecastingOpenMedia.SchedNameCode.NewSchedNameCodeRow();
                schedNameCodeRow.SCHEDNAMECODE = Guid.Empty;
                schedNameCodeRow.LABELTEXT = this.labelNone.Text;
                this.ForecastingData.DSForecastingOpenMedia.SchedNameCode.Rows.InsertAt(schedNameCodeRow, 0);
                this.ForecastingData.DSForecastingOpenMedia.SchedNameCode.AcceptChanges();

                // Setting DialogResult before Close ends a modal ShowDialog call with that result.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// The two radio buttons share a group box and switch each other, so picking ContinuousDate
        /// unchecks SpecificDate and runs this handler too. The single-day picker is enabled only
        /// for a specific date, and the range, weekday and week-step controls only otherwise.
        /// </summary>
        private void SpecificDate_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SpecificDay.Enabled = this.SpecificDate.Checked;
            this.EveryXWeek.Enabled = !this.SpecificDay.Enabled;
            this.OnMonday.Enabled = !this.SpecificDay.Enabled;
            this.OnTuesday.Enabled = !this.SpecificDay.Enabled;
            this.OnWednesday.Enabled = !this.SpecificDay.Enabled;
            this.OnThursday.Enabled = !this.SpecificDay.Enabled;
            this.OnFriday.Enabled = !this.SpecificDay.Enabled;
            this.OnSaturday.Enabled = !this.SpecificDay.Enabled;
            this.OnSunday.Enabled = !this.SpecificDay.Enabled;
            this.FromDate.Enabled = !this.SpecificDay.Enabled;
            this.ToDate.Enabled = !this.SpecificDay.Enabled;
        }

        private void SelectedDates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Delete is offered only while a list entry is selected.
            this.DeleteDates.Enabled = (this.SelectedDates.SelectedIndex > -1);
        }

        /// <summary>
        /// Adds an inclusion: either one day at midnight, or a range built from From and To, the
        /// weekday boxes and the week step. A range is refused with a message when From is after To
        /// or when it expands to no dates.
        /// </summary>
        private void AddDates_Click(object sender, System.EventArgs e)
        {
            if (this.SpecificDate.Checked)
            {
                ForecastingTimeSpan newDate = new ForecastingTimeSpan(new DateTime(
                    this.SpecificDay.Value.Year,
                     this.SpecificDay.Value.Month,
                     this.SpecificDay.Value.Day,
                     0,
                     0,
                     0), false);
                this.SelectedDates.Items.Add(newDate);
                this.Submit.Enabled = true;
            }
            else
            {
                // The comparison uses the date parts and both ends are rebuilt at midnight, so the
                // picker times play no part.
                if (this.FromDate.Value.Date <= this.ToDate.Value.Date)
                {
                    DateTime fromDateTime = new DateTime(
                        this.FromDate.Value.Year,
                        this.FromDate.Value.Month,
                        this.FromDate.Value.Day,
                        0,
                        0,
                        0);
                    DateTime toDateTime = new DateTime(this.ToDate.Value.Year,
                         this.ToDate.Value.Month,
                         this.ToDate.Value.Day,
                         0,
                         0,
                         0);

                    ForecastingTimeSpan continuousDates = new ForecastingTimeSpan(fromDateTime,
                        toDateTime,
                        this.OnMonday.Checked,
                        this.OnTuesday.Checked,
                        this.OnWednesday.Checked,
                        this.OnThursday.Checked,
                        this.OnFriday.Checked,
                        this.OnSaturday.Checked,
                        this.OnSunday.Checked,
                        Convert.ToInt32(this.EveryXWeek.Value),
                        false);

                    if (continuousDates.GetAllDates().Length > 0)
                    {
                        this.SelectedDates.Items.Add(continuousDates);
                        this.Submit.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show(this.messagesRM.GetString("NoDates"), this.messagesRM.GetString("ForecastingTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this.messagesRM.GetString("FromDateBiggerToDate"), this.messagesRM.GetString("ForecastingTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// Mirrors AddDates_Click, but the last constructor argument is true, which marks the span
        /// as an exclusion that Submit_Click takes away from the included dates. It also enables
        /// Submit, which still warns when no included date is left.
        /// </summary>
        private void ExcludeDates_Click(object sender, System.EventArgs e)
        {
            if (this.SpecificDate.Checked)
            {
                ForecastingTimeSpan newDate = new ForecastingTimeSpan(new DateTime(
                    this.SpecificDay.Value.Year,
                     this.SpecificDay.Value.Month,
                     this.SpecificDay.Value.Day,
                     0,
                     0,
                     0), true);
                this.SelectedDates.Items.Add(newDate);
                this.Submit.Enabled = true;
            }
            else
            {
                if (this.FromDate.Value.Date <= this.ToDate.Value.Date)
                {
                    DateTime fromDateTime = new DateTime(
                        this.FromDate.Value.Year,
                        this.FromDate.Value.Month,
                        this.FromDate.Value.Day,
                        0,
                        0,
                        0);
                    DateTime toDateTime = new DateTime(this.ToDate.Value.Year,
                         this.ToDate.Value.Month,
                         this.ToDate.Value.Day,
                         0,
                         0,
                         0);

                    ForecastingTimeSpan continuousDates = new ForecastingTimeSpan(fromDateTime,
                        toDateTime,
                        this.OnMonday.Checked,
                        this.OnTuesday.Checked,
                        this.OnWednesday.Checked,
                        this.OnThursday.Checked,
                        this.OnFriday.Checked,
                        this.OnSaturday.Checked,
                        this.OnSunday.Checked,
                        Convert.ToInt32(this.EveryXWeek.Value),
                        true);

                    if (continuousDates.GetAllDates().Length > 0)
                    {
                        this.SelectedDates.Items.Add(continuousDates);
                        this.Submit.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show(this.messagesRM.GetString("NoDates"), this.messagesRM.GetString("ForecastingTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this.messagesRM.GetString("FromDateBiggerToDate"), this.messagesRM.GetString("ForecastingTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// Removes the selected span and disables Submit once the list is empty.
        /// </summary>
        private void DeleteDates_Click(object sender, System.EventArgs e)
        {
            if (this.SelectedDates.SelectedIndex > -1)
            {
                this.SelectedDates.Items.RemoveAt(this.SelectedDates.SelectedIndex);
            }
            if (this.SelectedDates.Items.Count <= 0)
            {
                this.Submit.Enabled = false;
            }
        }

        /// <summary>
        /// Snaps a time picker to a step of 15 × 2^index minutes, which is 15, 30 or 60 for
        /// interval indexes 0, 1 and 2. A remainder of exactly 1, as one spinner step up from a
        /// boundary gives, rounds up to the next boundary. Any other remainder rounds down. Example
        /// with 30: 08:00 spun to 08:01 becomes 08:30, and 08:30 spun down to 08:29 becomes 08:00.
        /// </summary>
        private void StartTime_ValueChanged(object sender, System.EventArgs e)
        {
            DateTimePicker picker = sender as DateTimePicker;

            if (picker != null)
            {

                // Needs an interval index of 0 or more. InitializeComponent sets the picker values
                // before attaching this handler, and the Load handler selects index 0.
                int minuteIncrement = 15 * (int)(System.Math.Pow(2, this.Interval.SelectedIndex));

                int minuteRemainder = picker.Value.Minute % minuteIncrement;
                // Setting Value raises ValueChanged again. That call finds a remainder of 0 and
                // adds zero minutes.
                if (minuteRemainder == 1)
                    picker.Value = picker.Value.AddMinutes(minuteIncrement - minuteRemainder);
                else
                    picker.Value = picker.Value.AddMinutes(-(minuteRemainder));
            }
        }

        private void Interval_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Re-snaps both pickers to the new step. For example, 08:15 becomes 08:00 when
            // switching to 30 or 60 minutes.
            StartTime_ValueChanged(StartTime, e);
            StartTime_ValueChanged(EndTime, e);
        }

        #endregion

        private void label9_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Records the queue whose ID comes first in aAddedEntities, or null when no queue matches,
        /// then clears any check in the group list so a submit uses one kind of device. If
        /// UncheckAll raises the group list's handler, m_controlFlag is true at that point, so that
        /// handler does not clear this list in turn.
        /// </summary>
        private void QueueSelect_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            SelectedQueue = QueueSelect.DataSource.FirstOrDefault(q => q.ID == aAddedEntities.FirstOrDefault()) as QueueBase;

            if (!m_controlFlag)
            {
                m_controlFlag = true;
                if (QueueGroupSelect.CheckedEntities.Any())
                {
                    QueueGroupSelect.UncheckAll();
                    QueueGroupSelect.ResetSelection();
                }
                m_controlFlag = false;
            }

        }

        /// <summary>
        /// Works the same way as the queue handler with the two lists swapped: it records the group
        /// and clears the queue list under the same guard.
        /// </summary>
        private void QueueGroupSelect_CheckedEntitiesChanged(object aSender, IList<Guid> aAddedEntities, IList<Guid> aRemovedEntities)
        {
            SelectedQueueGroup = QueueGroupSelect.DataSource.FirstOrDefault(q => q.ID == aAddedEntities.FirstOrDefault()) as QueueGroup;

            if (!m_controlFlag)
            {
                m_controlFlag = true;
                if (QueueSelect.CheckedEntities.Any())
                {
                    QueueSelect.UncheckAll();
                    QueueSelect.ResetSelection();
                }
                m_controlFlag = false;
            }

        }
    }

}
