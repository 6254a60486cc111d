using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTClient;

namespace jaltaRen.WinForms.Monitors.Charts
{
	/// <summary>
	/// Contains state information about the Queue By Period chart monitor.
	/// </summary>
	[Serializable]
	public class QueueByPeriodChartMonitorState : QueueChartMonitorState
	{
		/// <summary>
		/// Creates a QueueByPeriodChartMonitorState object.
		/// </summary>
		/// <param name="statePersistenceProvider">The state persistence provider to use with the object.</param>
		public QueueByPeriodChartMonitorState(IStatePersistence statePersistenceProvider)
			: base(statePersistenceProvider)
		{
			initializeState();
		}

		/// <summary>
		/// Serialization constructor.
		/// </summary>
		/// <param name="si">The serialization info object.</param>
		/// <param name="context">The serialization streaming context.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected QueueByPeriodChartMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
			// The chart settings are read back under the same keys GetObjectData writes; renaming
			// a key breaks restoring saved charts.
			m_intervalType = (eXAxisIntervalType)si.GetValue(INTERVAL_TYPE, typeof(eXAxisIntervalType));
			m_intervalsToChart = (int) si.GetValue(INTERVALS_TO_CHART, typeof(int));
			m_hoursToChart = (int)si.GetValue(HOURS_TO_CHART, typeof(int));
			m_fixedStartTime = (DateTime)si.GetValue(FIXED_START_TIME, typeof(DateTime));
			initializeState();
		}

		public QueueByPeriodChartMonitorState()
		{
			initializeState();
		}
		public QueueByPeriodChartMonitorState(Guid taskId):base(taskId)
		{
			initializeState();
		}
		public QueueByPeriodChartMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
			initializeState();
		}
		public QueueByPeriodChartMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
			initializeState();
		}
		public QueueByPeriodChartMonitorState(Guid taskId, string navigationGraph,
		                                      string currentView, string navigateValue,
		                                      IStatePersistence statePersistence)
			: base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
			initializeState();
		}

		#region Enums

		public enum eXAxisIntervalType
		{
			VariableTime,
			FixedTime,
			Interval
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the fixed start time for the QueueByPeriod chart.
		/// </summary>
		public DateTime FixedStartTime
		{
			get { return m_fixedStartTime; }
			set
			{
				// The setters rebuild the view only when the new value differs from the old one and
				// CreateDataView has already run.
				bool widgetInited = !m_fixedStartTime.Equals(value);
				m_fixedStartTime = value;
				if (widgetInited && m_dvCreated)
					updateDataView();
			}
		}

		/// <summary>
		/// Gets or sets the number of hours to chart.
		/// </summary>
		public int HoursToChart
		{
			get { return m_hoursToChart; }
			set
			{
				bool widgetInited = !m_hoursToChart.Equals(value);
				m_hoursToChart = value;
				if (widgetInited && m_dvCreated)
					updateDataView();
			}
		}

		/// <summary>
		/// Gets or sets the number of intervals to chart.
		/// </summary>
		public int IntervalsToChart
		{
			get { return m_intervalsToChart; }
			set
			{
				bool widgetInited = !m_intervalsToChart.Equals(value);
				m_intervalsToChart = value;
				if (widgetInited && m_dvCreated)
					updateDataView();
			}
		}

		/// <summary>
		/// Gets or sets the x-axis interval type.
		/// </summary>
		public eXAxisIntervalType IntervalType
		{
			get { return m_intervalType; }
			set
			{
				bool widgetInited = !m_intervalType.Equals(value);
				m_intervalType = value;
				if (widgetInited && m_dvCreated)
					updateDataView();
			}
		}

		/// <summary>
		/// Gets the DataView for the QueueByPeriod chart.
		/// </summary>
		public DataView CurrentDataView
		{
			get
			{
				// Before CreateDataView runs, the unfiltered default view of the table is returned
				// instead of null.
				if (m_currentDataView == null && QueueData != null)
					return QueueData.tblQueueByPeriod.DefaultView;

				return m_currentDataView;
			}
		}

		/// <summary>
		/// Gets or sets the calculated start time for the QueueByPeriod chart.
		/// </summary>
		public DateTime StartTime
		{
			get { return m_startTime; }
			set { m_startTime = value; }
		}

		public override IMonitorHelper MonitorHelper
		{
			// This chart supplies no monitor helper.
			get { return null; }
		}

		#endregion

		#region Event Handlers
		/// <summary>
		/// Handler for when the server sends an event that the queue data has been updated.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The new data for the queue by period.</param>
		public void QueueByPeriodStateChangedHandler(object sender, QueueByPeriodEventArgs e)
		{
			// Server events can arrive off the UI thread; the work is marshalled onto the shell's
			// thread because it edits rows that may be bound to the chart.
			if (CCCObjectModel.MainShellContainer.InvokeRequired)
			{
				System.Delegate method = new EventHandler<QueueByPeriodEventArgs>(queueByPeriodStateChangedHandler);
				CCCObjectModel.MainShellContainer.BeginInvoke(method, new object[] { sender, e });

			}
			else
			{
				queueByPeriodStateChangedHandler(sender, e);
			}
		}

		private void queueByPeriodStateChangedHandler(object sender, QueueByPeriodEventArgs e)
		{
			/// Get the current interval.
			int currentInterval = Convert.ToInt32(m_switchTime.TimeOfDay.TotalMinutes - 0.5) / 15;

			/// Update the interval times.
			foreach (DSQueue.tblQueueByPeriodRow localRow in QueueData.tblQueueByPeriod.Rows)
			{
				/// Get the interval time for the selected interval.
				DateTime intervalDt = (new DateTime(1900, 1, 1)) + TimeSpan.FromMinutes(15 * localRow.Interval);

				/// Set the datetime to yesterday if its before our current time.
				if (localRow.Interval > currentInterval)
				{
					// Intervals later than the current one belong to the previous day, so a
					// 15-minute slot at 23:45 seen at 09:00 sorts before today's slots and can be
					// excluded by the window filter.
					intervalDt = intervalDt.AddDays(-1d);
				}
				/// If the times are different, update the local version of the
				/// interval time (not the database).
				if (localRow.IntervalTime != intervalDt)
					localRow.IntervalTime = intervalDt;
			}

			/// Find the row in the local data to update.
			DSQueue.tblQueueByPeriodRow selectedRow = QueueData.tblQueueByPeriod.FindByPkeyInterval(
				e.Stats.PKey, (int)e.Stats.Interval);

			/// If we found the row, update its data.
			if (selectedRow != null)
			{

				selectedRow.BeginEdit();
				selectedRow.Abandon = e.Stats.AbandonCount > 0 ? Convert.ToInt32(e.Stats.AbandonCount) : 0;
				// AverageTalk, AverageTimeToAbandon and AverageTimeToHandle are all filled from
				// the same abandon average.
				selectedRow.AverageTalk = e.Stats.AvgTTAbandon;
				selectedRow.AverageTimeToAbandon = e.Stats.AvgTTAbandon;
				selectedRow.AverageTimeToHandle = e.Stats.AvgTTAbandon;
				selectedRow.AverageTimeToInterflow = e.Stats.AvgTTInterflow;
				selectedRow.HandleByOnePercent = e.Stats.AnswerBy1Count > 0 ? Convert.ToInt32(e.Stats.AnswerBy1Count) : 0;
				selectedRow.HandleByTwoPercent = e.Stats.AnswerBy2Count > 0 ? Convert.ToInt32(e.Stats.AnswerBy2Count) : 0;
				selectedRow.HandleByThreePercent = e.Stats.AnswerBy3Count > 0 ? Convert.ToInt32(e.Stats.AnswerBy3Count) : 0;
				selectedRow.HandleByFourPercent = e.Stats.AnswerBy4Count > 0 ? Convert.ToInt32(e.Stats.AnswerBy4Count) : 0;
				selectedRow.Handled = e.Stats.AnswerCount > 0 ? Convert.ToInt32(e.Stats.AnswerCount) : 0;
				selectedRow.HandlePercent = e.Stats.AnswerPercentage > 0 ? Convert.ToInt32(e.Stats.AnswerPercentage) : 0;
				selectedRow.Interflow = e.Stats.InterflowCount > 0 ? Convert.ToInt32(e.Stats.InterflowCount) : 0;
				// Offered is derived as abandoned plus answered plus interflowed, e.g. 3 + 20 + 2
				// gives 25; a negative sum is stored as zero.
				int totalOffered = e.Stats.AbandonCount + e.Stats.AnswerCount + e.Stats.InterflowCount;
				selectedRow.Offerred = totalOffered > 0 ? totalOffered : 0;
				selectedRow.Requeue = e.Stats.RequeueCount > 0 ? Convert.ToInt32(e.Stats.RequeueCount) : 0;
				selectedRow.ServiceLevelPercentToday = e.Stats.ServiceCount > 0 ? Convert.ToInt32(e.Stats.ServiceCount) : 0;
				selectedRow.ShortAbandon = e.Stats.ShortAbandonCount > 0 ? Convert.ToInt32(e.Stats.ShortAbandonCount) : 0;
				selectedRow.TotalTalk = e.Stats.TotalTalk;
				selectedRow.EndEdit();

				// The minute columns are set after EndEdit and exist only once Initialize has
				// created them; negative durations are stored as zero.
				selectedRow["AverageTimeToHandle_MINS"] = selectedRow.AverageTimeToHandle.TotalMinutes > 0 ?
					selectedRow.AverageTimeToHandle.TotalMinutes : 0;
				selectedRow["AverageTimeToAbandon_MINS"] = selectedRow.AverageTimeToAbandon.TotalMinutes > 0 ?
					selectedRow.AverageTimeToAbandon.TotalMinutes : 0;
				selectedRow["AverageTimeToInterflow_MINS"] = selectedRow.AverageTimeToInterflow.TotalMinutes > 0 ?
					selectedRow.AverageTimeToInterflow.TotalMinutes : 0;
				selectedRow["TotalTalk_MINS"] = selectedRow.TotalTalk.TotalMinutes > 0 ?
					selectedRow.TotalTalk.TotalMinutes : 0;
				selectedRow["AverageTalk_MINS"] = selectedRow.AverageTalk.TotalMinutes > 0 ?
					selectedRow.AverageTalk.TotalMinutes : 0;
			}

			// The view is refiltered only after CreateDataView; listeners are notified either way.
			if (m_dvCreated)
				updateDataView();

			// Notify listeners that the data view has been updated.
			FireStateChanged(DATAVIEWUPDATED);
		}
		#endregion

		#region OnServerTimeElapsed
		/// <summary>
		/// Called when server-sent event for the ACD time has elapsed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">The <see cref="MediaTimeChangedEventArgs"/> with information about the media.</param>
		public void OnServerTimeElapsed(object sender, MediaTimeChangedEventArgs e)
		{
			if (CCCObjectModel.MainShellContainer.InvokeRequired)
			{
				System.Delegate method = new EventHandler<MediaTimeChangedEventArgs>(onServerTimeElapsed);
				CCCObjectModel.MainShellContainer.BeginInvoke(method, new object[] { sender, e });
				
			}
			else
			{
				onServerTimeElapsed(sender, e);
			}
		}

		private void onServerTimeElapsed(object sender, MediaTimeChangedEventArgs e)
		{
			// Time from another node is not used; the local clock stands in so the window keeps
			// moving.
			if (e.NodeID != m_node)
			{
				// The time is not sent by the service for each chart. We get service local time.
				m_switchTime = DateTime.Now;
				return;
			}

			// The ACD time for this queue's node drives both the interval calculation and the
			// chart window.
			m_switchTime = e.ACDTime;
			// Fire the event
			if (ServerTimeElapsed != null)
				ServerTimeElapsed(this, e);
		}

		/// <summary>
		/// Fires when a server-sent event telling us the media time has elapsed.
		/// </summary>
		public event System.EventHandler<MediaTimeChangedEventArgs> ServerTimeElapsed;
		#endregion

		#region Public Methods

		/// <summary>
		/// Creates the current dataview for the Queue by Period chart.
		/// </summary>
		public void CreateDataView()
		{
			// The flag is set after the first build so property setters do not rebuild a view that
			// does not exist yet.
			updateDataView();
			m_dvCreated = true;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// The view is created once and reused; only its sort and filter change, so bound charts
		/// keep the same object.
		/// </summary>
		private void updateDataView()
		{
			/// Get the filter for the current dataview.
			string filter = getDataViewFilter();

			/// Create a new dataview to bind to.
			if (m_currentDataView == null)
				m_currentDataView = new DataView(QueueData.tblQueueByPeriod);

			/// Sort the dataview.
			m_currentDataView.Sort = "IntervalTime, Interval ASC";

			/// Update the row filter.
			m_currentDataView.RowFilter = filter;
		}

		private void initializeState()
		{
		}
		#endregion

		private void loadQueueData()
		{
			//load data for specified service.
			try
			{
				// Only the first selected device is used; any failure, such as no selection or no
				// matching row, leaves the node unset and is ignored.
				DSQueue.tblConfig_QueueRow row = QueueData.tblConfig_Queue.FindByPkey(
					SelectedDevices[0]);

				m_nodeID = row.FKNode;

				m_node = row.tblEnterpriseConfig_NodeRow.NodeID;
			}
			catch (Exception)
			{
			}
		}

		#region Public Methods
		public void Initialize()
		{
			// Column resources must be loaded before loadSeriesData looks up display names.
			m_columnRM = new ResourceManager("jaltaRen.WinForms.Monitors.Resources.Columnnames", GetType().Assembly);
			loadQueueData();
			// Minute columns are created before the series list so they appear in it.
			createDurationMinuteColumns();
			loadSeriesData();
		}

		private void createDurationMinuteColumns()
		{
			ArrayList newCols = new ArrayList();
			foreach (DataColumn localCol in QueueData.tblQueueByPeriod.Columns)
			{
				if (localCol.DataType == typeof(TimeSpan))
				{
					// Each TimeSpan column gets a double twin named with the _MINS suffix, e.g.
					// TotalTalk becomes TotalTalk_MINS; existing twins are not added again.
					string newColName = localCol.ColumnName + c_MINPOSTFIX;
					if (!QueueData.tblQueueByPeriod.Columns.Contains(newColName))
					{
						DataColumn newMinColumn = new DataColumn(newColName, typeof(double));
						newMinColumn.Caption = localCol.Caption;
						newMinColumn.DefaultValue = 0d;
						newMinColumn.AllowDBNull = false;
						newCols.Add(newMinColumn);
					}
				}
			}
			if (newCols.Count > 0)
			{
				DataColumn[] localNewCols = new DataColumn[newCols.Count];
				newCols.CopyTo(localNewCols);
				QueueData.tblQueueByPeriod.Columns.AddRange(localNewCols);
			}

		}

		private void loadSeriesData()
		{
			// create the series data for the chart
			if (SeriesData == null)
			{
				SeriesData = new DSSourceData();
				foreach (DataColumn col in QueueData.tblQueueByPeriod.Columns)
				{
					/// Do not allow timespans to be in the series datasource.
					/// There is currently no way of displaying them in the UI and not much
					/// use. Additionally, data series are converted to doubles before plotting
					/// anyway.
					if (col.DataType == typeof(TimeSpan)) continue;

					DSSourceData.tblSourceElementsRow sdRow = SeriesData.tblSourceElements.NewtblSourceElementsRow();
					
					// hide the primary key column
					if (col.ColumnName == "PKey" || col.ColumnName == "Interval" || col.ColumnName == "IntervalTime")
					{
						continue;
					}
					else
					{
						sdRow.Name = col.ColumnName;
						sdRow.FriendlyName = m_columnRM.GetString(col.ColumnName + "_Full");
						if (col.ColumnName == "HandleByOnePercent"
							|| col.ColumnName == "HandleByTwoPercent"
							|| col.ColumnName == "HandleByThreePercent"
							|| col.ColumnName == "HandleByFourPercent"
							|| col.ColumnName == "ServiceLevelPercentToday"
							|| col.ColumnName == "HandlePercent")
						{
							sdRow.Type = "System.Double";
						}
						else
						{
							sdRow.Type = col.DataType.ToString();
						}
						// Minute columns are typed as TimeSpan in the series list even though they
						// hold doubles.
						if (col.ColumnName.EndsWith(c_MINPOSTFIX))
						{
							sdRow.Type = "System.TimeSpan";
						}
					}
					// Only Handled, Abandon and Interflow are shown by default.
					if (col.ColumnName == "Handled" ||
						col.ColumnName == "Abandon" ||
						col.ColumnName == "Interflow")
					{
						sdRow.Visible = true;
					}
					SeriesData.tblSourceElements.Rows.Add(sdRow);
				}
			}
		}

		private string getDataViewFilter()
		{
			// All times are projected onto 1 January 1900 so they compare with the IntervalTime
			// values in the table.
			DateTime currentMediaDate = m_switchTime;
			/// Get a standard time (all dates set to 1900/1/1) with the local
			/// ISComm client's time,
			/// assuming the data comes from the same ACD.
			DateTime actualTime = new DateTime(1900, 1, 1,
				currentMediaDate.Hour, currentMediaDate.Minute, currentMediaDate.Second);
			
			/// Calculate the start time based on the interval type.
			switch (m_intervalType)
			{
				case eXAxisIntervalType.VariableTime:
					// With a two-hour window at 10:30 the start is 08:30. Near midnight the
					// subtraction falls to 31 December 1899, which still compares correctly with
					// the previous-day rows.
					m_startTime = actualTime.Subtract(new TimeSpan(0, m_hoursToChart, 0, 0, 0));
					break;
				case eXAxisIntervalType.FixedTime:
					m_startTime = new DateTime(1900, 1, 1,
						m_fixedStartTime.Hour, m_fixedStartTime.Minute, m_fixedStartTime.Second);
					break;
				case eXAxisIntervalType.Interval:
					// Each interval is 15 minutes, so the default 8 intervals cover 120 minutes.
					int totalMinutes = m_intervalsToChart * 15;
					m_startTime = actualTime.Subtract(new TimeSpan(0, 0, totalMinutes, 0, 0));
					break;
				default:
					m_startTime = actualTime.Subtract(new TimeSpan(0, m_hoursToChart, 0, 0, 0));
					break;
			}

			// The date is embedded as an invariant-culture date literal.
			return string.Format(CultureInfo.InvariantCulture, "[IntervalTime] >= #{0}#",
				m_startTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Saves the state of the object to a serializable form.
		/// </summary>
		/// <param name="info">Contains information about the object.</param>
		/// <param name="context">Contains information about the context of the object when serialited.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// These keys must match those read in the serialization constructor.
			info.AddValue(INTERVAL_TYPE, m_intervalType);
			info.AddValue(INTERVALS_TO_CHART, m_intervalsToChart);
			info.AddValue(HOURS_TO_CHART, m_hoursToChart);
			info.AddValue(FIXED_START_TIME, m_fixedStartTime);
		}
		#endregion

		#region Property storage

		const string INTERVAL_TYPE = "IntervalType";
		const string HOURS_TO_CHART = "HoursToChart";
		const string INTERVALS_TO_CHART = "IntervalsToChart";
		const string FIXED_START_TIME = "FixedStartTime";

		private Guid m_nodeID = Guid.Empty;
		private int m_intervalsToChart = 8;
		private int m_hoursToChart = 2;
		private DateTime m_fixedStartTime;
		private DataView m_currentDataView;
		private DateTime m_startTime;
		private eXAxisIntervalType m_intervalType;
		private DateTime m_switchTime;
		private int m_node;
		private bool m_dvCreated;
		private ResourceManager m_columnRM;
		#endregion
	}
}
