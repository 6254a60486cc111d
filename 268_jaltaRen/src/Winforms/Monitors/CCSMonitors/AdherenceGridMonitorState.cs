/*
 * Keeps an adherence grid monitor's DataSet rows in step with realtime adherence events and with
 * changes to the schedule tables. The public handlers hand their work to CccObjectModel.Invoke,
 * and the private methods edit the ShiftAdherence, EmbeddedAdherence, out-of-adherence and
 * EmployeeAdherence tables. Several caches are shared by these methods: each employee's active
 * shift row, each employee's open out-of-adherence row, a two-way employee/node map, and the last
 * ACD time seen per node. NodeTimeChangedHandler is the periodic driver: it recomputes shift
 * duration, out-of-adherence times and percentages from those caches, and it re-runs a full
 * refresh after an adherence data reset. CCSDataWrapper is initialized through GetTimeEventData,
 * which the DeviceData getter calls the first time it adds the schedules table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Monitors.CCSMonitors;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	/// <summary>
	/// The serialization constructor gives every cache a fresh empty dictionary, so employee
	/// caches, node maps and refresh times start empty after deserialization.
	/// </summary>
	[Serializable]
	public class AdherenceGridMonitorState : GridMonitorState
	{
		/// <summary>
		/// Maps an employee Pkey to the ShiftAdherence row of the shift currently being timed for
		/// that employee. A cached row can become Detached, so readers recheck it through
		/// validateAndUpdateEmployeeShiftAdherenceData.
		/// </summary>
		private readonly Dictionary<Guid, ApplicationData.ShiftAdherenceRow> m_activeShiftForEmployees = new Dictionary<Guid, ApplicationData.ShiftAdherenceRow>();
		/// <summary>
		/// Maps an employee Pkey to the open out-of-adherence row (either a shift row or an
		/// embedded row) whose End is still unset. updateMonitorTime extends its TimeOutOfAdherence
		/// on each processed tick.
		/// </summary>
		private readonly Dictionary<Guid, DataRow> m_activeOutOfAdherenceRecordForEmployees = new Dictionary<Guid, DataRow>();
		
		/// <summary>
		/// Extra table added lazily to DeviceData that lists schedules by ScheduleID and
		/// DisplayName.
		/// </summary>
		private const string cSchedulesTable = "tblCCS_Schedules";
		
		/// <summary>
		/// Last ACD time processed per node ID. It throttles refreshes and supplies the current
		/// date to shiftRowChanged and GetCurrentTime.
		/// </summary>
		private readonly Dictionary<short, DateTime> m_lastRefresh = new Dictionary<short, DateTime>();
		
		/// <summary>
		/// Employee to node and node to employees are two views of one mapping; updateEmployeeState
		/// updates both together so they stay consistent.
		/// </summary>
		private readonly Dictionary<Guid, Int32> m_nodeByEmployee = new Dictionary<Guid, int>();
		private readonly Dictionary<Int32, List<Guid>> m_employeesByNode = new Dictionary<int, List<Guid>>();
		
		/// <summary>
		/// Minimum ACD-time gap between processed ticks for one node, applied to non-auditors. The
		/// comparison is strict: after a tick at 10:00:00, ticks at 10:00:04 and at exactly
		/// 10:00:05 are skipped, and 10:00:06 is processed.
		/// </summary>
		private readonly TimeSpan m_refreshInterval = TimeSpan.FromSeconds(5);
		
		/// <summary>
		/// Set only when this instance performed the CCSDataWrapper initialization;
		/// AdherenceParametersChanged does nothing while it is false.
		/// </summary>
		bool schedulingDataLoaded = false;
		
		/// <summary>
		/// Set by an adherence data reset and cleared only after ThreadSafeRefreshAllMonitors
		/// succeeds, so the refresh is retried on later ticks until it works.
		/// </summary>
		private bool m_forceRefreshAllMonitors = false;

		#region Construction

		/// <summary>
		/// Restores base state and replaces every readonly cache with a new empty collection;
		/// unlike the persistence constructor, it leaves ColumnManagerHeight unchanged.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected AdherenceGridMonitorState(SerializationInfo si, StreamingContext context)
			: base(si, context)
		{
			m_activeShiftForEmployees = new Dictionary<Guid, ApplicationData.ShiftAdherenceRow>();
			m_activeOutOfAdherenceRecordForEmployees = new Dictionary<Guid, DataRow>();
			m_lastRefresh = new Dictionary<short, DateTime>();
			m_nodeByEmployee = new Dictionary<Guid, int>();
			m_employeesByNode = new Dictionary<int, List<Guid>>();
			m_refreshInterval = TimeSpan.FromSeconds(5);
		}

		/// <summary>
		/// Same cache setup as the serialization constructor, and additionally sets the column
		/// manager height to 17.
		/// </summary>
		public AdherenceGridMonitorState(IStatePersistence statePersistenceProvider)
			: base(statePersistenceProvider)
		{
			m_activeShiftForEmployees = new Dictionary<Guid, ApplicationData.ShiftAdherenceRow>();
			m_activeOutOfAdherenceRecordForEmployees = new Dictionary<Guid, DataRow>();
			m_lastRefresh = new Dictionary<short, DateTime>();
			m_nodeByEmployee = new Dictionary<Guid, int>();
			m_employeesByNode = new Dictionary<int, List<Guid>>();
			m_refreshInterval = TimeSpan.FromSeconds(5);
			ColumnManagerHeight = 17;
		}

		/// <summary>
		/// The constructors below rely on the field initializers for their empty caches and the
		/// 5-second interval.
		/// </summary>
		public AdherenceGridMonitorState()
		{
		}

		public AdherenceGridMonitorState(Guid taskId)
			: base(taskId)
		{
		}

		public AdherenceGridMonitorState(Guid taskId, string navGraph)
			: base(taskId, navGraph)
		{
		}

		public AdherenceGridMonitorState(Guid taskId, string navGraph, string currentView)
			: base(taskId, navGraph, currentView)
		{
		}

		public AdherenceGridMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
			: base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

		#endregion

		#region Properties

		public override IMonitorHelper MonitorHelper
		{
			// A new helper bound to this state is created on every access.
			get { return new AdherenceGridMonitorHelper(this); }
		}

		public override DeviceTypes DisplayedDeviceType
		{
			get { return DeviceTypes.Employee; }
		}

		public override IList<DeviceTypes> SelectedDeviceTypes
		{
			// Employees are the displayed rows, but Agent devices are selected as well, so
			// agent-level events also reach this state.
			get { return new List<DeviceTypes> { DisplayedDeviceType, DeviceTypes.Agent }; }
		}

		public override ApplicationData DeviceData
		{
			get
			{
				// The schedules table is added before GetTimeEventData runs. That method reads
				// DeviceData again, and the nested access then finds the table and does not
				// re-enter this branch.
				var lData = base.DeviceData;
				if (!lData.Tables.Contains(cSchedulesTable))
				{
					var lSchedulesTable = lData.Tables.Add(cSchedulesTable);
					// ScheduleID is the primary key so that Rows.Contains in GetTimeEventData can
					// look rows up by ID.
					lSchedulesTable.PrimaryKey = new[] { lSchedulesTable.Columns.Add("ScheduleID", typeof(Guid)) };
					lSchedulesTable.Columns.Add("DisplayName", typeof(string));    // to support a multi column combo box in preferences dialog
					GetTimeEventData();
				}
				return lData;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes CCSDataWrapper if it reports not initialized, syncs the schedules table, and
		/// returns the shared TimeEventData. It is safe to call repeatedly: the remove-then-add
		/// pattern leaves this instance subscribed to AdherenceDataReset exactly once.
		/// </summary>
		public TimeEventData GetTimeEventData()
		{
			//create the scheduling object with the application configuration

			if (!CCSDataWrapper.Initialized)
			{
				CCSDataWrapper.Initialize(DeviceData);
				schedulingDataLoaded = true;
			}

			CCSDataWrapper.AdherenceDataReset -= CCSDataWrapper_AdherenceDataReset;
			CCSDataWrapper.AdherenceDataReset += CCSDataWrapper_AdherenceDataReset;

			//make sure the schedules are kept up to date
			if (DeviceData.Tables[cSchedulesTable].Rows.Count != SchedulingData.Instance.ConfigurationData.tblSchedule.Count)
			{
				foreach (var lSchedule in SchedulingData.Instance.ConfigurationData.tblSchedule)
				{
					if (!DeviceData.Tables[cSchedulesTable].Rows.Contains(lSchedule.ScheduleID))
					{
						DeviceData.Tables[cSchedulesTable].Rows.Add(lSchedule.ScheduleID, lSchedule.DisplayName);
					}
				}
			}
			return SchedulingData.Instance.TimeEventData;
		}

		public void NodeTimeChangedHandler(
			object sender,
			MediaTimeChangedEventArgs e)
		{
			var lRealTimeClient =
				RealTimeFactory.GetRealtimeClient();
			var lIsAuditor = lRealTimeClient.IsAuditor;
			if (Monitor != null)
			{
				// Auditors process every tick. Other clients process a node's tick only the first
				// time that node is seen, or once the interval has passed since its last processed
				// ACD time.
				if (lIsAuditor || !m_lastRefresh.ContainsKey(e.NodeID) || m_lastRefresh[e.NodeID] + m_refreshInterval < e.ACDTime)
				{
					var lDate = e.ACDTime.Date;
					// Moves the wrapper to the tick's calendar day when the ACD date rolls past
					// the wrapper's current date.
					if (lDate != CCSDataWrapper.CurrentDate)
					{
						CCSDataWrapper.ThreadSafeMoveToDay(lDate);
					}

					// Recorded before the row updates, so GetCurrentTime and shiftRowChanged see
					// this tick's time.
					m_lastRefresh[e.NodeID] = e.ACDTime;

					var lMonitor = (MonitorBase)Monitor;
					// Row recomputation runs only for a visible monitor, but the refresh time
					// above is stored either way.
					if (lMonitor.Visible)
					{
						updateMonitorTime(e);
					}
					// A pending refresh after a reset is attempted only when auditing or
					// connected. NotConnectedException is swallowed and leaves the flag set for
					// the next processed tick; any other exception is rethrown.
					if (m_forceRefreshAllMonitors)
					{
						if (
							lIsAuditor || lRealTimeClient.IsConnected)
						{
							try
							{
								CCSDataWrapper.ThreadSafeRefreshAllMonitors(
									GetDisplayedDevices().ToList(),
									((MonitorBase)Monitor).MonitorController);
								m_forceRefreshAllMonitors = false;
							}
							catch (Exception ex)
							{
								if (!(ex is NotConnectedException))
								{
									throw;
								}
							}
						}
					}
				}
			}
		}

		public void EmployeeStateChangedHandler(
			object sender,
			EmployeeStateChangedEventArgs e)
		{
			// Each handler below wraps its private worker in a MethodInvoker passed to
			// CccObjectModel.Invoke; the worker performs the actual table edits.
			CccObjectModel.Invoke(new MethodInvoker(() => updateEmployeeState(e)));
		}
		
		public void EmployeeAdherenceChangedHandler(
			object sender,
			EmployeeAdherenceChangedEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => updateEmployeeAdherence(e)));
		}

		public void ActualEventAdherenceSnapShotHandler(
			object sender,
			ActualEventAdherenceSnapShotEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => fillEventActualStartEndTimes(e)));
		}

		public void ActualEventAdherenceDeltaHandler(
			object sender,
			ActualEventAdherenceDeltaEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => updateEventActualStartEndTimes(e)));
		}

		public void OutOfAdherenceSnapShotHandler(
			object sender,
			OutOfAdherenceSnapShotEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => fillOutOfAdherenceRecords(e)));
		}

		public void OutOfAdherenceDeltaHandler(
			object sender,
			OutOfAdherenceDeltaEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => updateEventOutOfAdherenceRecord(e)));
		}

		public void ShiftRowChangedEvent(
			object sender,
			DataRowChangeEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => shiftRowChanged(e)));
		}

		public void EmbeddedRowChangedEvent(
			object sender,
			DataRowChangeEventArgs e)
		{
			CccObjectModel.Invoke(new MethodInvoker(() => embeddedRowChanged(e)));
		}

		public void AdherenceParametersChanged(
			object sender,
			DataRowChangeEventArgs e)
		{
			// Parameter changes are applied only by the instance that loaded the scheduling data.
			if (schedulingDataLoaded)
			{
				CccObjectModel.Invoke(new MethodInvoker(adherenceParametersChanged));
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Returns the employee's node's last processed ACD time, or DateTime.MinValue when the
		/// employee has no node yet.
		/// </summary>
		internal DateTime GetCurrentTime(Guid employeeID)
		{
			if (!m_nodeByEmployee.ContainsKey(employeeID))
			{
				return DateTime.MinValue;
			}
			// Node IDs are stored as int in the employee map but the refresh times are keyed by
			// short. DateTime.MinValue is returned until the employee's node has ticked.
			var lNodeID = (short)m_nodeByEmployee[employeeID];
			DateTime lTime;
			return m_lastRefresh.TryGetValue(lNodeID, out lTime) ? lTime : DateTime.MinValue;
		}

		/// <summary>
		/// Drops both employee caches so rows are looked up again, and schedules a full monitor
		/// refresh on the next processed node tick.
		/// </summary>
		internal void CCSDataWrapper_AdherenceDataReset(object sender, EventArgs e)
		{
			m_activeShiftForEmployees.Clear();
			m_activeOutOfAdherenceRecordForEmployees.Clear();
			m_forceRefreshAllMonitors = true;
		}
		
		/// <summary>
		/// For each employee on the ticking node who has a scheduled time event, this updates the
		/// running shift duration, the open out-of-adherence time, the totals and the percentage.
		/// </summary>
		void updateMonitorTime(MediaTimeChangedEventArgs e)
		{
			//We need to be able to update the current shift duration and current outofadherence time
			//every xx seconds during a shift
			if (m_employeesByNode.ContainsKey(e.NodeID)
				&& m_employeesByNode[e.NodeID].Count > 0)
			{
				foreach (var lEmployeeLoginPKey in m_employeesByNode[e.NodeID])
				{
					var lEmployeeAdherenceRow = DeviceData.EmployeeAdherence.FindByPkey(lEmployeeLoginPKey);
					if (lEmployeeAdherenceRow != null && lEmployeeAdherenceRow.CurrentlyScheduledTimeEventID != Guid.Empty)
					{
						// BeginEdit and EndEdit group all of this row's field changes into one
						// edit.
						lEmployeeAdherenceRow.BeginEdit();

						// Duration is measured from the cached shift's scheduled start. For
						// example, a ScheduledStart of 08:00 and an ACD time of 10:30 give 02:30;
						// it is written only when it has changed.
						if (validateAndUpdateEmployeeShiftAdherenceData(lEmployeeAdherenceRow.Pkey, lEmployeeAdherenceRow.CurrentlyScheduledTimeEventID))
						{
							var lShiftDuration = e.ACDTime - m_activeShiftForEmployees[lEmployeeAdherenceRow.Pkey].ScheduledStart;
							if (lEmployeeAdherenceRow.IsCurrentShiftDurationNull() ||
								lEmployeeAdherenceRow.CurrentShiftDuration != lShiftDuration)
							{
								lEmployeeAdherenceRow.CurrentShiftDuration = lShiftDuration;
							}
						}

						// Drops cached entries when the employee has no scheduled event or is back
						// in adherence, before the open record is read below.
						updateEmployeeLookupTables(lEmployeeAdherenceRow);

						if (m_activeOutOfAdherenceRecordForEmployees.ContainsKey(lEmployeeAdherenceRow.Pkey))
						{
							
							var lActiveOutOfAdherenceRecord =
								m_activeOutOfAdherenceRecordForEmployees[lEmployeeAdherenceRow.Pkey];
							// A detached cached row no longer belongs to the table, so it is
							// forgotten instead of being extended.
							if (lActiveOutOfAdherenceRecord.RowState == DataRowState.Detached)
							{
								m_activeOutOfAdherenceRecordForEmployees.Remove(lEmployeeAdherenceRow.Pkey);
							}
							else if (lActiveOutOfAdherenceRecord is ApplicationData.ShiftOutOfAdherenceEventRow)
							{
								var lShiftOutOfAdherenceRow =
									lActiveOutOfAdherenceRecord as ApplicationData.ShiftOutOfAdherenceEventRow;
								// The open record grows with ACD time: a start of 10:20 and a tick
								// at 10:30 give 10 minutes. The shift total is then rebuilt as the
								// sum of all of that shift's out-of-adherence rows, including this
								// one.
								lShiftOutOfAdherenceRow.TimeOutOfAdherence = e.ACDTime - lShiftOutOfAdherenceRow.Start;

								var lShiftAdherenceRow = lShiftOutOfAdherenceRow.ShiftAdherenceRow;

								var lTotal =
									lShiftAdherenceRow.GetShiftOutOfAdherenceEventRows().Aggregate(
										TimeSpan.Zero,
										(lCurrent, currentOutOfAdherenceRow) => lCurrent + currentOutOfAdherenceRow.TimeOutOfAdherence);
								lShiftAdherenceRow.TotalOutOfAdherence = lTotal;
								lEmployeeAdherenceRow.CurrentOutOfAdherenceTime = lShiftOutOfAdherenceRow.TimeOutOfAdherence;
							}
							else if (lActiveOutOfAdherenceRecord is ApplicationData.EmbeddedOutOfAdherenceEventRow)
							{
								var lEmbeddedOutOfAdherenceRow =
									lActiveOutOfAdherenceRecord as ApplicationData.EmbeddedOutOfAdherenceEventRow;
								// Same as the shift case, but the total is rebuilt over the
								// embedded event's own out-of-adherence rows.
								lEmbeddedOutOfAdherenceRow.TimeOutOfAdherence = e.ACDTime - lEmbeddedOutOfAdherenceRow.Start;

								var lEmbeddedAdherenceRow = lEmbeddedOutOfAdherenceRow.EmbeddedAdherenceRow;

								var lTotal =
									lEmbeddedAdherenceRow.GetEmbeddedOutOfAdherenceEventRows().Aggregate(
										TimeSpan.Zero,
										(lCurrent, currentOutOfAdherenceRow) => lCurrent + currentOutOfAdherenceRow.TimeOutOfAdherence);
								lEmbeddedAdherenceRow.TotalOutOfAdherence = lTotal;
								lEmployeeAdherenceRow.CurrentOutOfAdherenceTime = lEmbeddedOutOfAdherenceRow.TimeOutOfAdherence;
							}
						}
						else
						{
							// With no open record there is no current out-of-adherence time, so a
							// stale value is cleared.
							if (!lEmployeeAdherenceRow.IsCurrentOutOfAdherenceTimeNull())
							{
								lEmployeeAdherenceRow.SetCurrentOutOfAdherenceTimeNull();
							}
						}

						if (m_activeShiftForEmployees.ContainsKey(lEmployeeAdherenceRow.Pkey))
						{
							// The employee total is the shift's own total plus every embedded
							// event's total. For example, 15 minutes plus 5 and 3 embedded minutes
							// gives 23 minutes.
							var lTotal = m_activeShiftForEmployees[lEmployeeAdherenceRow.Pkey].TotalOutOfAdherence;
							//AdherenceRecords tree structure sum of all complete outOfAdherences and embedded outOfAdherences
							lTotal = m_activeShiftForEmployees[lEmployeeAdherenceRow.Pkey].GetEmbeddedAdherenceRows().Aggregate(
								lTotal,
								(lCurrent, embeddedAdherenceData) => lCurrent + embeddedAdherenceData.TotalOutOfAdherence);
							lEmployeeAdherenceRow.TotalOutOfAdherence = lTotal;
						}

						// The percentage is total out-of-adherence time over shift duration, times
						// 100, rounded to two decimals. For example, 23 minutes of 150 minutes
						// gives 15.33.
						if (!lEmployeeAdherenceRow.IsCurrentShiftDurationNull() && !lEmployeeAdherenceRow.IsTotalOutOfAdherenceNull())
						{
							lEmployeeAdherenceRow.PercentOutOfAdherence =
								System.Math.Round(
									(lEmployeeAdherenceRow.TotalOutOfAdherence.TotalSeconds / lEmployeeAdherenceRow.CurrentShiftDuration.TotalSeconds) * 100,
									2);
						}
						lEmployeeAdherenceRow.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Prunes the caches from the employee's current status: no scheduled event drops both
		/// entries, and being in adherence drops only the open out-of-adherence record.
		/// </summary>
		void updateEmployeeLookupTables(ApplicationData.EmployeeAdherenceRow employeeAdherence)
		{
			if (employeeAdherence.CurrentlyScheduledTimeEventID == Guid.Empty)
			{
				m_activeShiftForEmployees.Remove(employeeAdherence.Pkey);
				m_activeOutOfAdherenceRecordForEmployees.Remove(employeeAdherence.Pkey);
			}
			else if (employeeAdherence.IsInAdherence)
			{
				m_activeOutOfAdherenceRecordForEmployees.Remove(employeeAdherence.Pkey);
			}
		}

		/// <summary>
		/// Returns whether a live shift row is cached for the employee. If no row is cached, or the
		/// cached row is Detached, the row is fetched again by shiftID, and the entry is removed
		/// when no row is found. An attached cached row is kept without comparing it to shiftID.
		/// </summary>
		bool validateAndUpdateEmployeeShiftAdherenceData(Guid employeeID, Guid shiftID)
		{
			if (!m_activeShiftForEmployees.ContainsKey(employeeID))
			{
				var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(shiftID);
				if (lShiftAdherenceRow != null)
				{
					m_activeShiftForEmployees[employeeID] = lShiftAdherenceRow;
				}
			}
			else if (m_activeShiftForEmployees[employeeID].RowState == DataRowState.Detached)
			{
				var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(shiftID);
				if (lShiftAdherenceRow == null)
				{
					m_activeShiftForEmployees.Remove(employeeID);
				}
				else
				{
					m_activeShiftForEmployees[employeeID] = lShiftAdherenceRow;
				}
			}
			return m_activeShiftForEmployees.ContainsKey(employeeID);
		}

		void updateEmployeeState(EmployeeStateChangedEventArgs e)
		{
			// Only events with stats, for devices currently displayed, update the node maps.
			if (e.Stats != null && GetDisplayedDevices().Contains(e.DevicePKey))
			{
				// Node choice, in order: the node of the reporting agent; otherwise the node of
				// the employee's first agent; otherwise the first configured node; otherwise 0.
				var lAgentRow = base.DeviceData.tblConfig_Agent.FindByPkey(e.Stats.AgentID);
				var lNodeID = 0;
				if (lAgentRow != null)
				{
					lNodeID = lAgentRow.tblEnterpriseConfig_NodeRow.NodeID;
				}
				else
				{
					var lEmployee = base.DeviceData.tblConfig_Employee.FindByPkey(e.DevicePKey);
					var lAgentRows = lEmployee.GettblConfig_AgentRows();
					if (lAgentRows != null && lAgentRows.Length > 0)
					{
						lNodeID = lAgentRows[0].tblEnterpriseConfig_NodeRow.NodeID;
					}
					else
					{
						//if no appropriate node found, the pick the first node to avoid crash
						if (base.DeviceData.tblEnterpriseConfig_Node.Count > 0)
						{
							lNodeID = base.DeviceData.tblEnterpriseConfig_Node[0].NodeID;
						}
					}
				}
				
				// A new employee is registered in both maps. An employee whose node changed is
				// moved from the old node's list to the new one, and then its node entry is
				// updated.
				if (!m_nodeByEmployee.ContainsKey(e.DevicePKey))
				{
					m_nodeByEmployee[e.DevicePKey] = lNodeID;
					if (!m_employeesByNode.ContainsKey(lNodeID))
					{
						var lEmployees = new List<Guid> { e.DevicePKey };
						m_employeesByNode[lNodeID] = lEmployees;
					}
					else
					{
						m_employeesByNode[lNodeID].Add(e.DevicePKey);
					}
				}
				else
				{
					if (m_nodeByEmployee[e.DevicePKey] != lNodeID)
					{
						m_employeesByNode[m_nodeByEmployee[e.DevicePKey]].Remove(e.DevicePKey);
						if (!m_employeesByNode.ContainsKey(lNodeID))
						{
							var lEmployees = new List<Guid> { e.DevicePKey };
							m_employeesByNode[lNodeID] = lEmployees;
						}
						else
						{
							m_employeesByNode[lNodeID].Add(e.DevicePKey);
						}
						m_nodeByEmployee[e.DevicePKey] = lNodeID;
					}
				}
			}
		}
		
		/// <summary>
		/// Adherence-state changes only prune the caches here; the figures are recomputed on the
		/// next processed node tick.
		/// </summary>
		void updateEmployeeAdherence(EmployeeAdherenceChangedEventArgs e)
		{
			var lEmployeeAdherenceRow = DeviceData.EmployeeAdherence.FindByPkey(e.DevicePKey);
			if (lEmployeeAdherenceRow != null)
			{
				updateEmployeeLookupTables(lEmployeeAdherenceRow);
			}
		}

		/// <summary>
		/// Applies a snapshot of actual start and end times. A shift with no end (MinValue) is
		/// still running and becomes the employee's active shift. An embedded event registers its
		/// parent shift only if the employee has no shift cached.
		/// </summary>
		void fillEventActualStartEndTimes(ActualEventAdherenceSnapShotEventArgs e)
		{
			foreach (var lActualEvent in e.ActualEventList)
			{
				if (lActualEvent.TimeEventType == TimeEventType.Shift)
				{
					var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(lActualEvent.TimeEventID);
					if (lShiftAdherenceRow != null)
					{
						lShiftAdherenceRow.ActualStart = lActualEvent.ActualStart;
						if (lActualEvent.ActualEnd != DateTime.MinValue)
						{
							lShiftAdherenceRow.ActualEnd = lActualEvent.ActualEnd;
						}
						else
						{
							m_activeShiftForEmployees[e.DevicePKey] = lShiftAdherenceRow;
						}
					}
				}
				else if (lActualEvent.TimeEventType == TimeEventType.EmbeddedRequired ||
					lActualEvent.TimeEventType == TimeEventType.EmbeddedOptional)
				{
					var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID(lActualEvent.TimeEventID);
					{
						if (lEmbeddedAdherenceRow != null)
						{
							lEmbeddedAdherenceRow.ActualStart = lActualEvent.ActualStart;
							if (lActualEvent.ActualEnd != DateTime.MinValue)
							{
								lEmbeddedAdherenceRow.ActualEnd = lActualEvent.ActualEnd;
							}
							if (!m_activeShiftForEmployees.ContainsKey(lEmbeddedAdherenceRow.ShiftAdherenceRow.EmployeeID))
							{
								m_activeShiftForEmployees[lEmbeddedAdherenceRow.ShiftAdherenceRow.EmployeeID] = lEmbeddedAdherenceRow.ShiftAdherenceRow;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Applies one actual-time change. Created, Snapshot, Closed and ReOpened sync ActualStart
		/// and ActualEnd, where an ActualEnd of MinValue means the event is still open. Removed
		/// clears both times.
		/// </summary>
		void updateEventActualStartEndTimes(ActualEventAdherenceDeltaEventArgs e)
		{
			if (e != null && e.Stats != null)
			{
				if (e.Stats.TimeEventType == TimeEventType.Shift)
				{
					var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(e.Stats.TimeEventID);

					if (lShiftAdherenceRow != null)
					{
						if (e.Operation == AdherenceRecordsOperation.Created ||	e.Operation == AdherenceRecordsOperation.Snapshot || e.Operation == AdherenceRecordsOperation.Closed || e.Operation == AdherenceRecordsOperation.ReOpened)
						{
							if (lShiftAdherenceRow.IsActualStartNull() ||
								lShiftAdherenceRow.ActualStart != e.Stats.ActualStart)
							{
								lShiftAdherenceRow.ActualStart = e.Stats.ActualStart;
							}
							// A newly set shift end closes the shift, so it stops being the
							// employee's active shift. Clearing a previously set end reopens the
							// shift and makes it active again.
							if (e.Stats.ActualEnd != DateTime.MinValue && 
								((lShiftAdherenceRow.IsActualEndNull()) || lShiftAdherenceRow.ActualEnd != e.Stats.ActualEnd))
							{
								lShiftAdherenceRow.ActualEnd = e.Stats.ActualEnd;
								m_activeShiftForEmployees.Remove(e.DevicePKey);
							}
							else if (e.Stats.ActualEnd == DateTime.MinValue && !lShiftAdherenceRow.IsActualEndNull())
							{
								lShiftAdherenceRow.SetActualEndNull();
								m_activeShiftForEmployees[e.DevicePKey] = lShiftAdherenceRow;
							}
						}
						else if (e.Operation == AdherenceRecordsOperation.Removed)
						{
							// A removed shift loses its actual times and is no longer timed for
							// the employee.
							lShiftAdherenceRow.SetActualStartNull();
							lShiftAdherenceRow.SetActualEndNull();
							m_activeShiftForEmployees.Remove(e.DevicePKey);
						}
					}
					else
					{
						Logger.Log(Level.Error, "AdherenceGridMonitorState - shiftAdherenceData is null.");
					}
				}
				else if (e.Stats.TimeEventType == TimeEventType.EmbeddedRequired ||	e.Stats.TimeEventType == TimeEventType.EmbeddedOptional)
				{
					var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID(e.Stats.TimeEventID);
					if (lEmbeddedAdherenceRow != null)
					{
						if (e.Operation == AdherenceRecordsOperation.Created ||	e.Operation == AdherenceRecordsOperation.Snapshot || e.Operation == AdherenceRecordsOperation.Closed || e.Operation == AdherenceRecordsOperation.ReOpened)
						{
							if (lEmbeddedAdherenceRow.IsActualStartNull() ||
								lEmbeddedAdherenceRow.ActualStart != e.Stats.ActualStart)
							{
								lEmbeddedAdherenceRow.ActualStart = e.Stats.ActualStart;
							}
							// Embedded end changes never remove the cached shift; the parent shift
							// is cached only if none is present.
							if (e.Stats.ActualEnd != DateTime.MinValue && 
								((lEmbeddedAdherenceRow.IsActualEndNull()) || lEmbeddedAdherenceRow.ActualEnd != e.Stats.ActualEnd))
							{
								lEmbeddedAdherenceRow.ActualEnd = e.Stats.ActualEnd;
							}
							else if (e.Stats.ActualEnd == DateTime.MinValue && !lEmbeddedAdherenceRow.IsActualEndNull())
							{
								lEmbeddedAdherenceRow.SetActualEndNull();
							}
							if (!m_activeShiftForEmployees.ContainsKey(lEmbeddedAdherenceRow.ShiftAdherenceRow.EmployeeID))
							{
								m_activeShiftForEmployees[lEmbeddedAdherenceRow.ShiftAdherenceRow.EmployeeID] = lEmbeddedAdherenceRow.ShiftAdherenceRow;
							}
						}
						else if (e.Operation == AdherenceRecordsOperation.Removed)
						{
							lEmbeddedAdherenceRow.SetActualStartNull();
							lEmbeddedAdherenceRow.SetActualEndNull();
						}
					}
					else
					{
						Logger.Log(Level.Error, "AdherenceGridMonitorState - embeddedAdherenceData is null.");
					}
				}
			}
			else
			{
				// Missing event args or stats are logged and otherwise ignored.
				Logger.Log(Level.Warning, "AdherenceGridMonitorState - Actual Event stats received from the server were null.");
			}
		}

		/// <summary>
		/// Snapshots and deltas are both handled by processOutOfAdherenceList, so a delta item is
		/// treated the same way as a snapshot item.
		/// </summary>
		void fillOutOfAdherenceRecords(OutOfAdherenceSnapShotEventArgs e)
		{
			processOutOfAdherenceList(e.DevicePKey, e.OutOfAdherenceList);
		}

		void updateEventOutOfAdherenceRecord(OutOfAdherenceDeltaEventArgs e)
		{
			processOutOfAdherenceList(e.DevicePKey, e.Delta);
		}

		/// <summary>
		/// Upserts one out-of-adherence row per item. Shift rows are keyed by start and shift ID,
		/// and embedded rows by embedded ID and start, so a redelivered item updates its row
		/// instead of adding a duplicate. Items whose event row is missing are skipped.
		/// </summary>
		void processOutOfAdherenceList(Guid deviceID, IEnumerable<OutOfAdherenceData> outOfAdherenceList)
		{
			foreach (var item in outOfAdherenceList)
			{
				if (item.TimeEventType == TimeEventType.Shift)
				{
					var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(item.TimeEventID);
					if (lShiftAdherenceRow != null)
					{
						var lShiftOutOfAdherenceRow =
							DeviceData.ShiftOutOfAdherenceEvent.FindByStartShiftID(item.Start, item.TimeEventID);
						if (lShiftOutOfAdherenceRow == null)
						{
							// A new row stays detached until it is added below; only existing rows
							// need BeginEdit.
							lShiftOutOfAdherenceRow = DeviceData.ShiftOutOfAdherenceEvent.NewShiftOutOfAdherenceEventRow();
						}
						else
						{
							lShiftOutOfAdherenceRow.BeginEdit();
						}

						lShiftOutOfAdherenceRow.ShiftID = item.TimeEventID;
						lShiftOutOfAdherenceRow.ExpectedStates = lShiftAdherenceRow.ExpectedStates;
						lShiftOutOfAdherenceRow.ActualState = CCSDataWrapper.GetStringForACDState(item.ACDState, item.ReasonCode);
						lShiftOutOfAdherenceRow.MakeBusyReasonCode = item.ReasonCode;

						lShiftOutOfAdherenceRow.Start = item.Start;

						// A closed item gets its final duration, for example 10:00 to 10:07 gives
						// 7 minutes. An open item starts at zero and is extended on node ticks.
						if (item.End != DateTime.MinValue)
						{
							lShiftOutOfAdherenceRow.End = item.End;
							lShiftOutOfAdherenceRow.TimeOutOfAdherence = item.End - item.Start;
						}
						else
						{
							lShiftOutOfAdherenceRow.SetEndNull();
							lShiftOutOfAdherenceRow.TimeOutOfAdherence = TimeSpan.Zero;
						}

						// A Detached row was created above and must be added; an attached one only
						// ends its edit.
						if (lShiftOutOfAdherenceRow.RowState == DataRowState.Detached)
						{
							DeviceData.ShiftOutOfAdherenceEvent.AddShiftOutOfAdherenceEventRow(lShiftOutOfAdherenceRow);
						}
						else
						{
							lShiftOutOfAdherenceRow.EndEdit();
						}
						
						// An open item becomes the employee's active record. A closed item drops
						// that entry, and the shift total is rebuilt from all of the shift's rows.
						if (item.End == DateTime.MinValue)
						{
							if (!m_activeShiftForEmployees.ContainsKey(deviceID))
							{
								m_activeShiftForEmployees[deviceID] = lShiftOutOfAdherenceRow.ShiftAdherenceRow;
							}
							m_activeOutOfAdherenceRecordForEmployees[deviceID] = lShiftOutOfAdherenceRow;
						}
						else
						{
							if (m_activeOutOfAdherenceRecordForEmployees.ContainsKey(deviceID))
							{
								m_activeOutOfAdherenceRecordForEmployees.Remove(deviceID);
							}

							var lTotal =
								lShiftAdherenceRow.GetShiftOutOfAdherenceEventRows().Aggregate(
									TimeSpan.Zero,
									(lCurrent, outOfAdherenceRow) => lCurrent + outOfAdherenceRow.TimeOutOfAdherence);
							
							lShiftAdherenceRow.TotalOutOfAdherence = lTotal;
						}
					}
				}
				else if (item.TimeEventType == TimeEventType.EmbeddedRequired ||
							item.TimeEventType == TimeEventType.EmbeddedOptional)
				{
					var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID(item.TimeEventID);
					if (lEmbeddedAdherenceRow != null)
					{
						var lEmbeddedOutOfAdherenceRow =
							DeviceData.EmbeddedOutOfAdherenceEvent.FindByEmbeddedIDStart(item.TimeEventID, item.Start);
						if (lEmbeddedOutOfAdherenceRow == null)
						{
							lEmbeddedOutOfAdherenceRow = DeviceData.EmbeddedOutOfAdherenceEvent.NewEmbeddedOutOfAdherenceEventRow();
						}
						else
						{
							lEmbeddedOutOfAdherenceRow.BeginEdit();
						}

						lEmbeddedOutOfAdherenceRow.EmbeddedID = item.TimeEventID;
						lEmbeddedOutOfAdherenceRow.ExpectedStates = lEmbeddedAdherenceRow.ExpectedStates;
						lEmbeddedOutOfAdherenceRow.ActualState = CCSDataWrapper.GetStringForACDState(item.ACDState, item.ReasonCode);
						lEmbeddedOutOfAdherenceRow.MakeBusyReasonCode = item.ReasonCode;

						lEmbeddedOutOfAdherenceRow.Start = item.Start;

						if (item.End != DateTime.MinValue)
						{
							lEmbeddedOutOfAdherenceRow.End = item.End;
							lEmbeddedOutOfAdherenceRow.TimeOutOfAdherence = item.End - item.Start;
						}
						else
						{
							lEmbeddedOutOfAdherenceRow.SetEndNull();
							lEmbeddedOutOfAdherenceRow.TimeOutOfAdherence = TimeSpan.Zero;
						}

						if (lEmbeddedOutOfAdherenceRow.RowState == DataRowState.Detached)
						{
							DeviceData.EmbeddedOutOfAdherenceEvent.AddEmbeddedOutOfAdherenceEventRow(lEmbeddedOutOfAdherenceRow);
						}
						else
						{
							lEmbeddedOutOfAdherenceRow.EndEdit();
						}
						
						// Same open and closed handling as the shift case, with the active shift
						// taken from the embedded event's parent shift.
						if (item.End == DateTime.MinValue)
						{
							if (!m_activeShiftForEmployees.ContainsKey(deviceID))
							{
								m_activeShiftForEmployees[deviceID] = lEmbeddedOutOfAdherenceRow.EmbeddedAdherenceRow.ShiftAdherenceRow;
							}
							m_activeOutOfAdherenceRecordForEmployees[deviceID] = lEmbeddedOutOfAdherenceRow;
						}
						else
						{
							if (m_activeOutOfAdherenceRecordForEmployees.ContainsKey(deviceID))
							{
								m_activeOutOfAdherenceRecordForEmployees.Remove(deviceID);
							}

							var lTotal =
								lEmbeddedAdherenceRow.GetEmbeddedOutOfAdherenceEventRows().Aggregate(
									TimeSpan.Zero,
									(lCurrent, outOfAdherenceRow) => lCurrent + outOfAdherenceRow.TimeOutOfAdherence);
							
							lEmbeddedAdherenceRow.TotalOutOfAdherence = lTotal;
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirrors shift schedule changes into ShiftAdherence and EmbeddedAdherence. The reference
		/// date is the single node's last refresh date, or getLastRefreshDate when there are
		/// several nodes. It stays DateTime.MinValue before any tick has been processed.
		/// </summary>
		private void shiftRowChanged(DataRowChangeEventArgs e)
		{
			var lShiftTimeEventRow = (TimeEventData.tblShiftTimeEventRow)e.Row;
			var lNow = DateTime.MinValue;
			var lNodeData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node;
			var lNodeCount = lNodeData.Rows.Count;
			if (m_lastRefresh.Count > 0)
			{
				// With a single node, use that node's last refresh date
				lNow = (lNodeCount == 1) ? m_lastRefresh[m_lastRefresh.Keys.First()].Date : getLastRefreshDate();
			}

			if (e.Action == DataRowAction.Add)
			{
				var lStart = lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime;
				var lEnd = lShiftTimeEventRow.tblPrimaryTimeEventRow.EndDateTime;

				//Don't put records into the adherence table that are not now. Also, using multi-tz single stream, add only the time window that the stream is processing.
				if ((DeviceData.ShiftAdherence.FindByShiftID(lShiftTimeEventRow.TimeEventID) == null) && 
					(lEnd > lNow &&
					lStart < lNow.AddDays(1)))
				{
					var lShiftAdherenceRow = DeviceData.ShiftAdherence.NewShiftAdherenceRow();
					lShiftAdherenceRow.EmployeeID = lShiftTimeEventRow.tblPrimaryTimeEventRow.EmployeeID;
					lShiftAdherenceRow.ShiftID = lShiftTimeEventRow.TimeEventID;
					lShiftAdherenceRow.ExpectedStates = ApplicationDataUtil.GetShiftExpectedStates(DeviceData, lShiftTimeEventRow);
					lShiftAdherenceRow.ScheduledStart = lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime;
					lShiftAdherenceRow.ScheduledEnd = lShiftTimeEventRow.tblPrimaryTimeEventRow.EndDateTime;
					lShiftAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
					DeviceData.ShiftAdherence.AddShiftAdherenceRow(lShiftAdherenceRow);

					var lEmbeddedTimeEventRows = lShiftTimeEventRow.GettblEmbeddedTimeEventRows();
					foreach (var item in lEmbeddedTimeEventRows)
					{
						if (DeviceData.EmbeddedAdherence.FindByEmbeddedID(item.TimeEventID) == null)
						{
							var lNewEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.NewEmbeddedAdherenceRow();

							lNewEmbeddedAdherenceRow.ShiftID = lShiftTimeEventRow.TimeEventID;
							lNewEmbeddedAdherenceRow.EmbeddedID = item.TimeEventID;
							lNewEmbeddedAdherenceRow.ExpectedStates = ApplicationDataUtil.GetEmbeddedExpectedStates(DeviceData, item);
							// An embedded event's times are offsets from the shift start. For
							// example, a shift at 08:00 with StartDelta 2h and Duration 15m gives
							// 10:00 to 10:15.
							lNewEmbeddedAdherenceRow.ScheduledStart = lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime.Add(item.StartDelta);
							lNewEmbeddedAdherenceRow.ScheduledEnd = lNewEmbeddedAdherenceRow.ScheduledStart.Add(item.Duration);
							lNewEmbeddedAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
							DeviceData.EmbeddedAdherence.AddEmbeddedAdherenceRow(lNewEmbeddedAdherenceRow);
						}
					}
				}
			}
			else if (e.Action == DataRowAction.Change)
			{
				var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID(lShiftTimeEventRow.TimeEventID);
				
				if (lShiftAdherenceRow != null)
				{
					if (lShiftAdherenceRow.EmployeeID !=
						lShiftTimeEventRow.tblPrimaryTimeEventRow.EmployeeID)
					{
						lShiftAdherenceRow.EmployeeID =
							lShiftTimeEventRow.tblPrimaryTimeEventRow.EmployeeID;
					}

					// Moving the shift start also moves every embedded event, because their times
					// are derived from it.
					if (lShiftAdherenceRow.ScheduledStart !=
						lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime)
					{
						lShiftAdherenceRow.ScheduledStart = lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime;
						var lEmbeddedTimeEvents = lShiftTimeEventRow.GettblEmbeddedTimeEventRows();

						foreach (var item in lEmbeddedTimeEvents)
						{
							var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID(item.TimeEventID);
							lEmbeddedAdherenceRow.ScheduledStart =
								lShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime.Add(item.StartDelta);
							lEmbeddedAdherenceRow.ScheduledEnd = lEmbeddedAdherenceRow.ScheduledStart.Add(item.Duration);
						}
					}
					if (lShiftAdherenceRow.ScheduledEnd !=
						lShiftTimeEventRow.tblPrimaryTimeEventRow.EndDateTime)
					{
						lShiftAdherenceRow.ScheduledEnd = lShiftTimeEventRow.tblPrimaryTimeEventRow.EndDateTime;
					}
				}
			}
			else if (e.Action == DataRowAction.Delete)
			{
				// A deleted row's current values cannot be read, so the Original version supplies
				// its ID. The cached active shift is removed only if it is this same shift.
				var lShiftAdherenceRow = DeviceData.ShiftAdherence.FindByShiftID((Guid)lShiftTimeEventRow["TimeEventID", DataRowVersion.Original]);
				if (lShiftAdherenceRow != null)
				{
					if (m_activeShiftForEmployees.ContainsKey(lShiftAdherenceRow.EmployeeID) &&
						m_activeShiftForEmployees[lShiftAdherenceRow.EmployeeID].ShiftID ==
						lShiftAdherenceRow.ShiftID)
					{
						m_activeShiftForEmployees.Remove(lShiftAdherenceRow.EmployeeID);
					}
					lShiftAdherenceRow.Delete();
				}
			}
		}

		/// <summary>
		/// Prefers node 0's last refresh date; otherwise it uses the first key in dictionary order.
		/// It returns MinValue when nothing has been recorded.
		/// </summary>
		private DateTime getLastRefreshDate()
		{
			var lNow = DateTime.MinValue;
			if (m_lastRefresh.ContainsKey(0))
			{
				lNow = m_lastRefresh[0].Date;
			}
			else
			{
				foreach (var lRefreshDates in m_lastRefresh.Keys)
				{
					lNow = m_lastRefresh[lRefreshDates].Date;
					break;
				}
			}
			return lNow;
		}

		/// <summary>
		/// Keeps one EmbeddedAdherence row per embedded schedule row, with times derived from the
		/// parent shift start as in shiftRowChanged.
		/// </summary>
		private void embeddedRowChanged(DataRowChangeEventArgs e)
		{
			var lTimeEventRow = (TimeEventData.tblEmbeddedTimeEventRow)e.Row;
			if (e.Action == DataRowAction.Add)
			{
				if (DeviceData.EmbeddedAdherence.FindByEmbeddedID(lTimeEventRow.TimeEventID) == null)
				{
					var lNewEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.NewEmbeddedAdherenceRow();
					lNewEmbeddedAdherenceRow.ShiftID = lTimeEventRow.ParentShiftID;
					lNewEmbeddedAdherenceRow.EmbeddedID = lTimeEventRow.TimeEventID;
					lNewEmbeddedAdherenceRow.ExpectedStates = ApplicationDataUtil.GetEmbeddedExpectedStates(DeviceData, lTimeEventRow);
					lNewEmbeddedAdherenceRow.ScheduledStart = lTimeEventRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime.Add(lTimeEventRow.StartDelta);
					lNewEmbeddedAdherenceRow.ScheduledEnd = lNewEmbeddedAdherenceRow.ScheduledStart.Add(lTimeEventRow.Duration);
					lNewEmbeddedAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
					DeviceData.EmbeddedAdherence.AddEmbeddedAdherenceRow(lNewEmbeddedAdherenceRow);
				}
			}
			else if (e.Action == DataRowAction.Change)
			{
				var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID(lTimeEventRow.TimeEventID);

				if (lEmbeddedAdherenceRow != null)
				{
					lEmbeddedAdherenceRow.ScheduledStart = lTimeEventRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime.Add(lTimeEventRow.StartDelta);
					lEmbeddedAdherenceRow.ScheduledEnd = lEmbeddedAdherenceRow.ScheduledStart.Add(lTimeEventRow.Duration);
				}
			}
			else if (e.Action == DataRowAction.Delete)
			{
				// As with shifts, the Original version supplies the deleted row's ID.
				var lEmbeddedAdherenceRow = DeviceData.EmbeddedAdherence.FindByEmbeddedID((Guid)lTimeEventRow["TimeEventID", DataRowVersion.Original]);
				if (lEmbeddedAdherenceRow != null)
				{
					lEmbeddedAdherenceRow.Delete();
				}
			}
		}

		/// <summary>
		/// Recomputes ExpectedStates for every shift and embedded adherence row, and then copies
		/// them to each employee row. The copy comes from a shift row if the current event ID
		/// matches one, otherwise from an embedded row; if neither matches, the employee row is
		/// left unchanged.
		/// </summary>
		private void adherenceParametersChanged()
		{
			// Update Shift State Intervals
			foreach (var lRow in DeviceData.ShiftAdherence.AsEnumerable())
			{
				lRow.ExpectedStates = ApplicationDataUtil.GetShiftExpectedStates(DeviceData, SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(lRow.ShiftID));
			}

			// Update Embedded State Intervals
			foreach (var lRow in DeviceData.EmbeddedAdherence.AsEnumerable())
			{
				lRow.ExpectedStates = ApplicationDataUtil.GetEmbeddedExpectedStates(DeviceData, SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(lRow.EmbeddedID));
			}

			// Update Employee Adherence Interval based on CurrentlyScheduleTimeEventId
			foreach (var lRow in DeviceData.EmployeeAdherence.AsEnumerable())
			{
				if (DeviceData.ShiftAdherence.FindByShiftID(lRow.CurrentlyScheduledTimeEventID) != null)
				{
					lRow.ExpectedStates = DeviceData.ShiftAdherence.FindByShiftID(lRow.CurrentlyScheduledTimeEventID).ExpectedStates;
				}
				else if (DeviceData.EmbeddedAdherence.FindByEmbeddedID(lRow.CurrentlyScheduledTimeEventID) != null)
				{
					lRow.ExpectedStates = DeviceData.EmbeddedAdherence.FindByEmbeddedID(lRow.CurrentlyScheduledTimeEventID).ExpectedStates;
				}
			}
		}
		#endregion
	}
}
