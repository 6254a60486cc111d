/*
 * Keeps real-time client subscriptions in step with rows in the ApplicationData tables. Stateless
 * monitors go straight to the IRealTimeClient. Stateful monitors are also reference-counted per
 * monitor type, state table and key array. The first add creates a state row, the last remove
 * deletes it, and every DataTable edit is marshalled onto the supplied SynchronizationContext.
 * Period monitors pre-fill a day of fifteen-minute rows. RowDeleting handlers on the state tables
 * drain the counts for a deleted row, and the node table's add and delete events turn each node's
 * time monitor on and off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.RTClient;

namespace jaltaRen.Application.Data.RealTime
{
  /// <summary>
  /// Each stateful add passes through AddMonitor, which counts and subscribes, and each stateful
  /// remove passes through RemoveMonitor, which unsubscribes and decrements. The bool they return
  /// (first add, last remove) decides whether a state row is created or deleted, so adds and
  /// removes for the same key must be balanced.
  /// </summary>
  class MonitorManager : IMonitorManager
  {
    #region Fields (10)

    /// <summary>
    /// Width of one period interval in minutes; GetIntervalFor and GetTimeFor both divide or
    /// multiply by it.
    /// </summary>
    private const int mNumMinsPerInterval = 15;
    /// <summary>
    /// Set in the static constructor to 1440 / 15 = 96 intervals per day.
    /// </summary>
    private static readonly int mNumPeriodIntervals;
    /// <summary>
    /// One day after DateTime.MinValue, so it stays distinct from default(DateTime), which
    /// FirstOrDefault returns when no queue in a group yields a time.
    /// </summary>
    private static readonly DateTime mMinMediaServerTime;
    private readonly IRealTimeClient mRealTimeClient;
    /// <summary>
    /// May be null, in which case Invoke runs actions on the calling thread.
    /// </summary>
    private readonly SynchronizationContext mContext;
    private readonly ApplicationData mConfig;
    /// <summary>
    /// True only while RemoveAllMonitors is running; RemoveRowFrom then finds rows but does not
    /// delete them.
    /// </summary>
    private bool mDeleteInProgress;

    /// <summary>
    /// Outer key is the monitor type paired with the state table chosen for it; the inner map
    /// counts subscribers per key array and uses GuidArrayComparer, so equal-content arrays share
    /// one count. The map is also the lock object for every count read and change.
    /// </summary>
    private readonly IDictionary<Pair<eDATA_TYPE, DataTable>, Dictionary<Guid[], int>> mNumberOfMonitors =
      new Dictionary<Pair<eDATA_TYPE, DataTable>, Dictionary<Guid[], int>>();
    /// <summary>
    /// Populated once in the constructor and only read afterwards.
    /// </summary>
    private readonly DataTypeMapper mMapper = new DataTypeMapper();

    #endregion (10)

    #region Constructors (1)

    public MonitorManager(ApplicationData config, IRealTimeClient realTimeClient, SynchronizationContext context)
    {
      mConfig = config;
      mRealTimeClient = realTimeClient;
      mContext = context;

      // Two registrations share a monitor type here and again for AGTSHIFT below. GetStateTableFor
      // then picks between the two state tables by key length, and the later parent-table
      // registration for a type replaces the earlier one.
      mMapper.Add(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, mConfig.tblConfig_AgentGroup, mConfig.QueueAgentGroupShift);
      mMapper.Add(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, mConfig.tblConfig_AgentGroup, mConfig.AgentGroupNow);
      mMapper.Add(eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR, mConfig.tblConfig_Queue, mConfig.QueueByPeriod);
      mMapper.Add(eDATA_TYPE.QGROUPBYPERIOD_RTCLIENT_MONITOR, mConfig.tblConfig_QueueGroup, mConfig.QueueGroupByPeriod);
      mMapper.Add(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, mConfig.tblConfig_Agent, mConfig.AgentShift);
      mMapper.Add(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, mConfig.tblConfig_Agent, mConfig.QueueAgentShift);
      // EmployeeAdherence is registered under two monitor types, so a delete on that table drains
      // both EMPLOYEE_ADHERENCE_MONITOR and ACTUAL_EVENT_ADHERENCE_MONITOR counts.
      mMapper.Add(eDATA_TYPE.EMPLOYEE_ADHERENCE_MONITOR, mConfig.tblConfig_Employee, mConfig.EmployeeAdherence);
      mMapper.Add(eDATA_TYPE.ACTUAL_EVENT_ADHERENCE_MONITOR, mConfig.tblConfig_Employee, mConfig.EmployeeAdherence);
      mMapper.Add(eDATA_TYPE.EXTN_NOW_RTCLIENT_MONITOR, mConfig.tblConfig_Extension, mConfig.ExtensionNow);

      // Deleting a state row from outside removes every outstanding subscription counted for its
      // key; the tables below that need extra cleanup get their own handler.
      mConfig.QueueAgentGroupShift.RowDeleting += RemoveAllMonitors;
      mConfig.ExtensionState.RowDeleting += RemoveAllMonitors;
      mConfig.EmployeeAdherence.RowDeleting += RemoveAllMonitors;
      mConfig.EmployeeState.RowDeleting += RemoveAllMonitors;
      mConfig.AgentShift.RowDeleting += RemoveAllMonitors;
      mConfig.AgentState.RowDeleting += RemoveAllMonitors;
      mConfig.QueueNow.RowDeleting += RemoveAllMonitors;
      mConfig.QueueGroupNow.RowDeleting += RemoveAllQueueGroupNowMonitors;
      mConfig.QueueByPeriod.RowDeleting += RemoveAllPeriodMonitors;
      mConfig.QueueGroupByPeriod.RowDeleting += RemoveAllPeriodMonitors;
      mConfig.ShiftAdherence.RowDeleting += RemoveAllShiftAdherenceMonitors;
      mConfig.QueueAgentShift.RowDeleting += RemoveAllQueueShiftMonitors;
      mConfig.ExtensionNow.RowDeleting += RemoveAllExtensionNowMonitors;

      // New node rows subscribe a node time monitor; deleted ones unsubscribe it.
      mConfig.tblEnterpriseConfig_Node.RowChanged += OnMediaServerRowChanged;
      mConfig.tblEnterpriseConfig_Node.RowDeleting += OnMediaServerRowDeleted;
    }

    private void OnMediaServerRowDeleted(object sender, DataRowChangeEventArgs e)
    {
      // Reads Pkey while the row is still in RowDeleting, before it becomes Deleted.
      RemoveMediaServerTimeMonitor(((ApplicationData.tblEnterpriseConfig_NodeRow) e.Row).Pkey);
    }

    private void OnMediaServerRowChanged(object sender, DataRowChangeEventArgs args)
    {
      // Only additions subscribe; modified or committed rows also raise RowChanged and are
      // ignored.
      if (args.Action == DataRowAction.Add)
      {
        AddMediaServerTimeMonitor(((ApplicationData.tblEnterpriseConfig_NodeRow) args.Row).Pkey);
      }
    }

    #endregion Constructors (1)

    #region Public Methods (54)

    public bool ContainsMonitor(eDATA_TYPE monitorType, Guid deviceId)
    {
      return mRealTimeClient.ContainsMonitor(monitorType, deviceId);
    }

    public int GetMonitorSubscriptions(eDATA_TYPE monitorType, Guid deviceId)
    {
      return mRealTimeClient.GetMonitorSubscriptions(monitorType, deviceId);
    }

    public bool AddStatelessMonitor(eDATA_TYPE monitorType)
    {
      return AddStatelessMonitor(monitorType, Guid.Empty);
    }

    public void RemoveStatelessMonitor(eDATA_TYPE monitorType)
    {
      RemoveStatelessMonitor(monitorType, Guid.Empty);
    }

    /// <summary>
    /// Returns false only for the two connection exceptions, after logging and asking the client to
    /// reconnect; any other exception from AddMonitor propagates to the caller.
    /// </summary>
    public bool AddStatelessMonitor(eDATA_TYPE monitorType, Guid deviceId)
    {
      try
      {
        mRealTimeClient.AddMonitor(monitorType, deviceId);
        return true;
      }
      catch (NotConnectedException e)
      {
        Logger.Log(this, Level.Warning, "AddMonitor failed.  Forcing real time reconnect: {0}", e);
        mRealTimeClient.Reconnect();
        return false;
      }
      catch (NotLoggedInException e)
      {
        Logger.Log(this, Level.Warning, "AddMonitor failed.  Forcing real time reconnect: {0}", e);
        mRealTimeClient.Reconnect();
        return false;
      }
    }

    public void RemoveStatelessMonitor(eDATA_TYPE monitorType, Guid deviceId)
    {
      mRealTimeClient.RemoveMonitor(monitorType, deviceId);
    }

    public void AddQueueGroupNowMonitor(Guid queueGroupId)
    {
      // A queue group "now" view needs both the totals and the now streams, and
      // RemoveQueueGroupNowMonitor drops the same pair.
      AddStatelessMonitor(eDATA_TYPE.QGRP_TOTALS_RTCLIENT_MONITOR, queueGroupId);
      AddStatelessMonitor(eDATA_TYPE.QGRP_NOW_RTCLIENT_MONITOR, queueGroupId);
    }

    public void RemoveQueueGroupNowMonitor(Guid queueGroupId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.QGRP_TOTALS_RTCLIENT_MONITOR, queueGroupId);
      RemoveStatelessMonitor(eDATA_TYPE.QGRP_NOW_RTCLIENT_MONITOR, queueGroupId);
    }

    public void AddAgentGroupMonitor(Guid agentGroupId)
    {
      AddStatelessMonitor(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, agentGroupId);
    }

    public void AddAgentGroupShiftMonitor(Guid agentGroupId, Guid queueId)
    {
      // Parent row is looked up by the agent group id alone, while the counted key and state row
      // key are the pair [agentGroupId, queueId]. The no-op overload leaves the new row with only
      // its key set.
      AddStatefullMonitor(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, agentGroupId, new[] {agentGroupId, queueId});
    }

    public void RemoveAgentGroupMonitor(Guid agentGroupId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, agentGroupId);
    }

    public void RemoveAgentGroupShiftMonitor(Guid agentGroupId, Guid queueId)
    {
      RemoveStatefulMonitor(eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR, agentGroupId, queueId);
    }

    public void AddQueueNowMonitor(Guid queueId)
    {
      AddStatelessMonitor(eDATA_TYPE.QTOTALS_RTCLIENT_MONITOR, queueId);
      AddStatelessMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queueId);
    }

    public void AddConcurrentAgentsMonitor()
    {
      AddStatelessMonitor(eDATA_TYPE.CONCURRENT_RTCLIENT_MONITOR);
    }

    public void RemoveConcurrentAgentsMonitor()
    {
      RemoveStatelessMonitor(eDATA_TYPE.CONCURRENT_RTCLIENT_MONITOR);
    }

    public void RemoveQueueNowMonitor(Guid queueId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.QTOTALS_RTCLIENT_MONITOR, queueId);
      RemoveStatelessMonitor(eDATA_TYPE.QNOW_RTCLIENT_MONITOR, queueId);
    }

    public void AddQueueByPeriodMonitor(Guid queueId)
    {
      // The time function supplies the node clock that positions the pre-filled interval rows.
      AddStatefulPeriodMonitor(eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR, queueId, GetMediaServerTimeForQueue);
    }

    public void RemoveQueueByPeriodMonitor(Guid queueId)
    {
      RemoveStatefulPeriodMonitor(eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR, queueId);
    }

    public void AddQueueGroupByPeriodMonitor(Guid queueGroupId)
    {
      AddStatefulPeriodMonitor(eDATA_TYPE.QGROUPBYPERIOD_RTCLIENT_MONITOR, queueGroupId, GetMediaServerTimeForQueueGroup);
    }

    public void RemoveQueueGroupByPeriodMonitor(Guid queueGroupId)
    {
      RemoveStatefulPeriodMonitor(eDATA_TYPE.QGROUPBYPERIOD_RTCLIENT_MONITOR, queueGroupId);
    }

    public void AddExtensionMonitor(Guid extensionId)
    {
      AddStatelessMonitor(eDATA_TYPE.EXTN_STATE_RTCLIENT_MONITOR, extensionId);
    }

    public void RemoveExtensionMonitor(Guid extensionId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.EXTN_STATE_RTCLIENT_MONITOR, extensionId);
    }

    /// <summary>
    /// The whole sequence runs on the context thread, including the count change in AddMonitor.
    /// Nothing happens unless the employee exists in tblConfig_Employee.
    /// </summary>
    public void AddShiftAdherenceMonitors(Guid employeeId)
    {
      Invoke(() =>
      {
        ApplicationData.tblConfig_EmployeeRow employeeRow = mConfig.tblConfig_Employee.FindByPkey(employeeId);
        if (employeeRow != null)
        {
          // Subscribed on every call, whereas the actual-event monitor below builds rows only on
          // its first subscriber.
          AddStatelessMonitor(eDATA_TYPE.OUT_OF_ADHERENCE_MONITOR, employeeId);
          if (AddMonitor(eDATA_TYPE.ACTUAL_EVENT_ADHERENCE_MONITOR, employeeId))
          {
            ApplicationData.EmployeeAdherenceRow adherenceRow = mConfig.EmployeeAdherence.FindByPkey(employeeId);
            foreach (TimeEventData.tblPrimaryTimeEventRow timeEvent in GetShiftTimeEvents(adherenceRow))
            {
              ApplicationData.ShiftAdherenceDataTable lShiftAdherence = mConfig.ShiftAdherence;
              ApplicationData.ShiftAdherenceRow shiftAdherenceRow = lShiftAdherence.FindByShiftID(timeEvent.TimeEventID);

              if (shiftAdherenceRow == null)
              {
                // Keeps shifts that overlap today's calendar day. For example, a shift from 22:00
                // yesterday to 06:00 today starts before tomorrow's midnight and ends after
                // today's midnight, so it is included.
                if ((timeEvent.StartDateTime < DateTime.Now.Date.AddDays(1)) && (timeEvent.EndDateTime > DateTime.Now.Date))
                {
                  shiftAdherenceRow = lShiftAdherence.NewShiftAdherenceRow();
                  shiftAdherenceRow.EmployeeID = employeeRow.Pkey;
                  shiftAdherenceRow.ShiftID = timeEvent.TimeEventID;
                  // Expected states come from the first shift time event row; the embedded events
                  // below are read from that same row.
                  shiftAdherenceRow.ExpectedStates = ApplicationDataUtil.GetShiftExpectedStates(mConfig, timeEvent.GettblShiftTimeEventRows()[0]);
                  shiftAdherenceRow.ScheduledStart = timeEvent.StartDateTime;
                  shiftAdherenceRow.ScheduledEnd = timeEvent.EndDateTime;
                  shiftAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
                  lShiftAdherence.AddShiftAdherenceRow(shiftAdherenceRow);

                  foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEvent in timeEvent.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                  {
                    ApplicationData.EmbeddedAdherenceDataTable lEmbeddedAdherence = mConfig.EmbeddedAdherence;
                    ApplicationData.EmbeddedAdherenceRow embeddedAdherenceRow = lEmbeddedAdherence.FindByEmbeddedID(embeddedTimeEvent.TimeEventID);

                    if (embeddedAdherenceRow == null)
                    {
                      embeddedAdherenceRow = lEmbeddedAdherence.NewEmbeddedAdherenceRow();
                      embeddedAdherenceRow.ShiftID = timeEvent.TimeEventID;
                      embeddedAdherenceRow.EmbeddedID = embeddedTimeEvent.TimeEventID;
                      embeddedAdherenceRow.ExpectedStates = ApplicationDataUtil.GetEmbeddedExpectedStates(mConfig, embeddedTimeEvent);
                      // Embedded times are offsets from the shift start: a shift starting 09:00
                      // with StartDelta 2h and Duration 15min gives 11:00 to 11:15.
                      embeddedAdherenceRow.ScheduledStart = timeEvent.StartDateTime.Add(embeddedTimeEvent.StartDelta);
                      embeddedAdherenceRow.ScheduledEnd = embeddedAdherenceRow.ScheduledStart.Add(embeddedTimeEvent.Duration);
                      embeddedAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
                      lEmbeddedAdherence.AddEmbeddedAdherenceRow(embeddedAdherenceRow);
                    }
                  }
                }
              }
            }
          }
        }
      });
    }

    public void RemoveShiftAdherenceMonitors(Guid employeeId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.OUT_OF_ADHERENCE_MONITOR, employeeId);
      // Shift rows are deleted only when this call released the last actual-event subscription;
      // the out-of-adherence monitor above is dropped on every call.
      if (RemoveMonitor(eDATA_TYPE.ACTUAL_EVENT_ADHERENCE_MONITOR, employeeId))
      {
        Invoke(() =>
        {
          ApplicationData.EmployeeAdherenceRow adherenceRow = mConfig.EmployeeAdherence.FindByPkey(employeeId);
          if (adherenceRow != null)
          {
            foreach (TimeEventData.tblPrimaryTimeEventRow shiftTimeEvent in GetShiftTimeEvents(adherenceRow))
            {
              // ShiftAdherence is keyed by the shift's TimeEventID, so each shift row for this
              // employee is located by that single value.
              RemoveRowFrom(mConfig.ShiftAdherence, new object[] {shiftTimeEvent.TimeEventID});
            }
          }
        });
      }
    }

    public void AddEmployeeAdherenceMonitor(Guid employeeId)
    {
      // The new adherence row starts with CurrentlyScheduledTimeEventID set to Guid.Empty; no
      // other column is filled here.
      AddStatefullMonitor(eDATA_TYPE.EMPLOYEE_ADHERENCE_MONITOR, employeeId,
                          (stateRow, parentRow) => ((ApplicationData.EmployeeAdherenceRow) stateRow).CurrentlyScheduledTimeEventID = Guid.Empty);
    }

    public void RemoveEmployeeAdherenceMonitor(Guid employeeId)
    {
      RemoveStatefulMonitor(eDATA_TYPE.EMPLOYEE_ADHERENCE_MONITOR, employeeId);
    }

    public void AddEmployeeMonitor(Guid employeeId)
    {
      AddStatelessMonitor(eDATA_TYPE.EMPLOYEE_SHIFT_DAY, employeeId);
      AddStatelessMonitor(eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR, employeeId);
    }

    public void RemoveEmployeeMonitor(Guid employeeId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR, employeeId);
      RemoveStatelessMonitor(eDATA_TYPE.EMPLOYEE_SHIFT_DAY, employeeId);
    }

    public void AddQueueShiftMonitor(Guid agentId, Guid groupId, Guid queueId)
    {
      // Key is the triple [agent, group, queue], and the parent row is the agent. The pre-create
      // action subscribes the agent state monitor, so it runs once per triple on its first add and
      // is undone in RemoveQueueShiftMonitor's pre-remove action.
      AddStatefullMonitor(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, agentId, new[] {agentId, groupId, queueId},
                          () => AddAgentMonitor(agentId),
                          (stateRow, parentRow) =>
                          {
                            var queueAgentShiftRow = (ApplicationData.QueueAgentShiftRow) stateRow;
                            var agentRow = (ApplicationData.tblConfig_AgentRow) parentRow;
                            queueAgentShiftRow.MediaServer = agentRow.FKNode;
                            queueAgentShiftRow.MediaServerType = agentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
                            queueAgentShiftRow.Reporting = agentRow.Reporting;
                            PopulateDefaultTimeSpans(queueAgentShiftRow);
                          });
    }

    public void RemoveQueueShiftMonitor(Guid agentId, Guid groupId, Guid queueId)
    {
      // The agent state unsubscribe runs only when this triple's last subscriber goes away,
      // matching the single subscribe in AddQueueShiftMonitor.
      RemoveStatefulMonitor(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, new[] {agentId, groupId, queueId}, () => RemoveAgentMonitor(agentId));
    }

    public void AddAgentShiftMonitor(Guid agentId)
    {
      // Uses a single-id key, so GetStateTableFor selects the AGTSHIFT state table whose primary
      // key has one column.
      AddStatefullMonitor(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, agentId,
                          (stateRow, parentRow) =>
                          {
                            var agentShiftRow = (ApplicationData.AgentShiftRow) stateRow;
                            var agentRow = (ApplicationData.tblConfig_AgentRow) parentRow;
                            agentShiftRow.MediaServer = agentRow.FKNode;
                            agentShiftRow.MediaServerType = agentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
                            agentShiftRow.Reporting = agentRow.Reporting;
                            agentShiftRow.FirstName = agentRow.FirstName;
                            agentShiftRow.LastName = agentRow.LastName;
                            PopulateDefaultTimeSpans(agentShiftRow);
                          });
    }

    public void RemoveAgentShiftMonitor(Guid agentId)
    {
      RemoveStatefulMonitor(eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR, agentId);
    }

    public void AddExtensionNowMonitor(Guid extensionId)
    {
      AddStatefullMonitor(eDATA_TYPE.EXTN_NOW_RTCLIENT_MONITOR, extensionId,
                          (stateRow, parentRow) =>
                          {
                            var extensionNowRow = (ApplicationData.ExtensionNowRow) stateRow;
                            var config = (ApplicationData.tblConfig_ExtensionRow) parentRow;

                            extensionNowRow.FKMediaServer = config.FKNode;
                            extensionNowRow.Reporting = config.Reporting;
                            extensionNowRow.ExtensionName = config.Name;
                            PopulateDefaultTimeSpans(extensionNowRow);
                          });
    }

    public void RemoveExtensionNowMonitor(Guid extensionId)
    {
      RemoveStatefulMonitor(eDATA_TYPE.EXTN_NOW_RTCLIENT_MONITOR, extensionId);
    }

    public void AddAgentMonitor(Guid agentId)
    {
      AddStatelessMonitor(eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR, agentId);
    }

    public void RemoveAgentMonitor(Guid agentId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR, agentId);
    }

    public void AddVisualQueueMonitor(Guid queueId)
    {
      AddStatelessMonitor(eDATA_TYPE.VISUAL_QUEUE_MONITOR, queueId);
      // Added after the visual queue stream; RemoveVisualQueueMonitor removes them in the reverse
      // order.
      AddQueueNowMonitor(queueId);
    }

    public void RemoveVisualQueueMonitor(Guid queueId)
    {
      RemoveQueueNowMonitor(queueId);
      RemoveStatelessMonitor(eDATA_TYPE.VISUAL_QUEUE_MONITOR, queueId);
    }

    public void AddMediaServerTimeMonitor(Guid mediaServerId)
    {
      AddStatelessMonitor(eDATA_TYPE.NODE_TIME_MONITOR, mediaServerId);
    }

    public void RemoveMediaServerTimeMonitor(Guid mediaServerId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.NODE_TIME_MONITOR, mediaServerId);
    }

    public void AddAcdConversationMontior(Guid agentId)
    {
      AddStatelessMonitor(eDATA_TYPE.AgentInboxMonitor, agentId);
    }

    public void RemoveAcdConversationMontior(Guid agentId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.AgentInboxMonitor, agentId);
    }

    public void AddIvrStateMonitor(Guid nodeId)
    {
      AddStatelessMonitor(eDATA_TYPE.IvrEndpoint, nodeId);
    }

    public void RemoveIvrStateMonitor(Guid nodeId)
    {
      RemoveStatelessMonitor(eDATA_TYPE.IvrEndpoint, nodeId);
    }

    #endregion Public Methods (54)

    #region Internal Members (3)

    private static TimeEventData SchedulingTimeEventData
    {
      get { return SchedulingData.Instance.TimeEventData; }
    }

    /// <summary>
    /// Called after keys and parent-derived fields are set and before the row is added, so every
    /// TimeSpan column starts at TimeSpan.MinValue instead of its column default.
    /// </summary>
    private static void PopulateDefaultTimeSpans(DataRow dataRow)
    {
      foreach (DataColumn column in dataRow.Table.Columns.Cast<DataColumn>().Where(column => column.DataType == typeof (TimeSpan)))
      {
        dataRow[column.ColumnName] = TimeSpan.MinValue;
      }
    }

    /// <summary>
    /// Returns true only when the count was zero before this call. For example, the first add moves
    /// 0 to 1 and returns true, and a second add moves 1 to 2 and returns false. The client
    /// subscription uses only the first Guid of the key and is made outside the lock.
    /// </summary>
    private bool AddMonitor(eDATA_TYPE monitorType, params Guid[] deviceId)
    {
      bool isFirst;
      lock (mNumberOfMonitors)
      {
        isFirst = !IsMonitoring(monitorType, deviceId);
        Dictionary<Guid[], int> numberOfMonitors = GetDeviceMapFor(monitorType, deviceId);
        // Counts are kept per (type, state table, key array), so the same device monitored under
        // different composite keys is counted separately; the stateless subscription below is still
        // added on every call.
        numberOfMonitors[deviceId]++;
      }
      AddStatelessMonitor(monitorType, deviceId[0]);
      return isFirst;
    }

    /// <summary>
    /// Unsubscribes first, then returns true only when this call moved the count from 1 to 0. A
    /// count of 2 becomes 1 and returns false; a count already at 0 stays 0 and returns false.
    /// </summary>
    private bool RemoveMonitor(eDATA_TYPE monitorType, params Guid[] deviceId)
    {
      RemoveStatelessMonitor(monitorType, deviceId[0]);
      // This holds "still counted": the count is only lowered when it is above
      // zero, which keeps it from going negative.
      lock (mNumberOfMonitors)
      {
        var isStillCounted = IsMonitoring(monitorType, deviceId);
        if (isStillCounted)
        {
          Dictionary<Guid[], int> numberOfMonitors = GetDeviceMapFor(monitorType, deviceId);
          numberOfMonitors[deviceId]--;
        }
        return isStillCounted && !IsMonitoring(monitorType, deviceId);
      }
    }

    /// <summary>
    /// Creates the inner map and a zero entry on demand, so even a read through IsMonitoring leaves
    /// an entry behind. The state table in the key is chosen by the id array's length. Callers hold
    /// the lock on mNumberOfMonitors.
    /// </summary>
    private Dictionary<Guid[], int> GetDeviceMapFor(eDATA_TYPE monitorType, Guid[] deviceId)
    {
      DataTable dataTable = mMapper.GetStateTableFor(monitorType, deviceId);
      var pair = new Pair<eDATA_TYPE, DataTable>(monitorType, dataTable);
      Dictionary<Guid[], int> numberOfMonitors;
      if (!mNumberOfMonitors.TryGetValue(pair, out numberOfMonitors))
      {
        numberOfMonitors = new Dictionary<Guid[], int>(new GuidArrayComparer());
        mNumberOfMonitors.Add(pair, numberOfMonitors);
      }
      if (!numberOfMonitors.ContainsKey(deviceId))
      {
        numberOfMonitors.Add(deviceId, 0);
      }
      return numberOfMonitors;
    }

    private static IEnumerable<TimeEventData.tblPrimaryTimeEventRow> GetShiftTimeEvents(ApplicationData.EmployeeAdherenceRow adherenceRow)
    {
      // Filters the scheduling time events with a DataTable.Select expression on the employee key
      // and the Shift event type, then casts the result to the typed row array.
      return
        (TimeEventData.tblPrimaryTimeEventRow[]) SchedulingTimeEventData.tblPrimaryTimeEvent.Select(string.Format("EmployeeID = '{0}' AND EventType = {1}",
                                                                                                     adherenceRow.Pkey, (byte) jaltaRen.CCS.Common.EventType.Shift));
    }

    /// <summary>
    /// Returns mMinMediaServerTime when the queue is unknown, or when its node time is null or
    /// still in year 1; otherwise returns the node's reported time.
    /// </summary>
    private DateTime GetMediaServerTimeForQueue(Guid queueId)
    {
      DateTime mediaServerTime = mMinMediaServerTime;
      ApplicationData.tblConfig_QueueRow queueRow = mConfig.tblConfig_Queue.FindByPkey(queueId);
      if (queueRow != null)
      {
        ApplicationData.MediaServerStateRow stateRow = queueRow.tblEnterpriseConfig_NodeRow.GetStateRow();
        if (!stateRow.IsNodeTimeNull() && (stateRow.NodeTime.Year != 1))
        {
          mediaServerTime = stateRow.NodeTime;
        }
      }
      return mediaServerTime;
    }

    /// <summary>
    /// Takes the first member queue whose node reports a real time. If no member does,
    /// FirstOrDefault yields default(DateTime) or the sentinel, both not above mMinMediaServerTime,
    /// so DateTime.Now is used instead.
    /// </summary>
    private DateTime GetMediaServerTimeForQueueGroup(Guid queueGroupId)
    {
      ApplicationData.tblConfig_QueueGroupMembersDataTable table = mConfig.tblConfig_QueueGroupMembers;
      DateTime mediaServerTime =
        DataSetUtil.SelectByColumn(table, table.FKQueueGroupColumn, queueGroupId)
                   .Cast<ApplicationData.tblConfig_QueueGroupMembersRow>()
                   .Select(aRow => GetMediaServerTimeForQueue(aRow.FKQueue))
                   .FirstOrDefault(aTime => aTime != mMinMediaServerTime);
      return (mediaServerTime > mMinMediaServerTime) ? mediaServerTime : DateTime.Now;
    }

    private void RemoveRowFrom(DataTable dataTable, object[] pkeys)
    {
      // Rows.Find needs the values in primary-key column order, for example (deviceId, interval)
      // for the period tables.
      DataRow dataRow = dataTable.Rows.Find(pkeys);
      if ((dataRow != null) && !mDeleteInProgress)
      {
        dataRow.Delete();
      }
    }

    private void AddStatefullMonitor(eDATA_TYPE dataType, Guid id, Action<DataRow, DataRow> createRowAction)
    {
      AddStatefullMonitor(dataType, id, () => { }, createRowAction);
    }

    private void AddStatefullMonitor(eDATA_TYPE dataType, Guid id, Action preCreateRowAction, Action<DataRow, DataRow> createRowAction)
    {
      AddStatefullMonitor(dataType, id, new[] {id}, preCreateRowAction, createRowAction);
    }

    private void AddStatefullMonitor(eDATA_TYPE dataType, Guid parentId, Guid[] stateTableId)
    {
      AddStatefullMonitor(dataType, parentId, stateTableId, () => { }, (stateRow, parentRow) => { });
    }

    /// <summary>
    /// Requires the parent row to exist; a missing parent is neither counted nor subscribed. Only
    /// the first subscriber enters Invoke, and a row is created only when none exists for the key.
    /// The Guid key array is boxed to object[] for the typed lookup and for SetPrimaryKey.
    /// </summary>
    private void AddStatefullMonitor(eDATA_TYPE dataType, Guid parentId, Guid[] stateTableId, Action preCreateRowAction,
                                     Action<DataRow, DataRow> createRowAction)
    {
      DataRow parentRow = mMapper.GetParentTableFor(dataType).FindByPkey(parentId);
      if ((parentRow != null) && AddMonitor(dataType, stateTableId))
      {
        Invoke(() =>
        {
          preCreateRowAction();
          DataTable stateTable = mMapper.GetStateTableFor(dataType, stateTableId);
          object[] pkey = stateTableId.Cast<object>().ToArray();
          if (stateTable.FindByPkey(pkey) == null)
          {
            DataRow row = stateTable.NewRow();
            row.SetPrimaryKey(pkey);
            createRowAction(row, parentRow);
            stateTable.Rows.Add(row);
          }
        });
      }
    }

    /// <summary>
    /// Builds a day of rows walking backwards from the current node interval. At 01:20, 80 / 15 -
    /// 0.5 rounds to 5, so intervals 5 down to 0 are dated today and 95 down to 6 are dated the
    /// previous day: 96 rows in all, with interval 5 stamped 01:15.
    /// </summary>
    private void AddStatefulPeriodMonitor(eDATA_TYPE dataType, Guid deviceId, Func<Guid, DateTime> getMediaServerTime)
    {
      DataRow parentRow = mMapper.GetParentTableFor(dataType).FindByPkey(deviceId);
      if ((parentRow != null) && AddMonitor(dataType, deviceId))
      {
        Invoke(() =>
        {
          DateTime mediaServerTime = getMediaServerTime(deviceId);
          DateTime intervalDate = mediaServerTime.Date;
          int interval = GetIntervalFor(mediaServerTime);
          DataTable stateTable = mMapper.GetStateTableFor(dataType, deviceId);
          // The period tables' primary key is one Guid column plus one int column; these lookups
          // find each column by type, not by name.
          DataColumn keyColumn = stateTable.PrimaryKey.First(column => column.DataType == typeof (Guid));
          DataColumn intervalColumn = stateTable.PrimaryKey.First(column => column.DataType == typeof (int));
          // Rows are indexed by boxed interval value, and the table is filled only when this
          // device has no rows at all.
          IDictionary<object, DataRow> rows = stateTable.SelectByColumn(keyColumn, deviceId).ToDictionary(row => row[intervalColumn]);
          if (!rows.Any())
          {
            // BeginLoadData and EndLoadData bracket the 96 inserts.
            stateTable.BeginLoadData();
            for (int id = 0; id < mNumPeriodIntervals; id++)
            {
              if (!rows.ContainsKey(interval))
              {
                DataRow row = stateTable.NewRow();
                row["Pkey"] = deviceId;
                row["Interval"] = interval;
                row["IntervalTime"] = intervalDate + GetTimeFor(interval);
                PopulateDefaultTimeSpans(row);
                stateTable.Rows.Add(row);
              }
              // Wraps from interval 0 back to 95 and moves the date back one day.
              if (--interval < 0)
              {
                interval = mNumPeriodIntervals - 1;
                intervalDate = intervalDate.AddDays(-1);
              }
            }
            stateTable.EndLoadData();
          }
        });
      }
    }

    private static TimeSpan GetTimeFor(int interval)
    {
      // For example, interval 40 gives 600 minutes, which is 10:00.
      return TimeSpan.FromMinutes(interval*mNumMinsPerInterval);
    }

    /// <summary>
    /// Subtracts 0.5 and lets Convert.ToInt32 round, so a time inside an interval maps to its
    /// start: 10:07 gives 607 / 15 - 0.5 = 39.97, which rounds to 40.
    /// </summary>
    private static int GetIntervalFor(DateTime dateTime)
    {
      // 0 == 12:00 AM - 12:14:59.99999 AM
      return Convert.ToInt32(dateTime.TimeOfDay.TotalMinutes/mNumMinsPerInterval - 0.5);
    }

    private void RemoveStatefulMonitor(eDATA_TYPE dataType, params Guid[] stateTableId)
    {
      RemoveStatefulMonitor(dataType, stateTableId, () => { });
    }

    /// <summary>
    /// Deletes the state row only when this call released the last subscriber; the pre-remove
    /// action runs on the context thread just before the deletion.
    /// </summary>
    private void RemoveStatefulMonitor(eDATA_TYPE dataType, Guid[] stateTableId, Action preRemoveRowAction)
    {
      if (RemoveMonitor(dataType, stateTableId))
      {
        Invoke(() =>
        {
          preRemoveRowAction();
          RemoveRowFrom(mMapper.GetStateTableFor(dataType, stateTableId), stateTableId.Cast<object>().ToArray());
        });
      }
    }

    /// <summary>
    /// Only the device Guid is counted; the 96 rows are then deleted one interval at a time by
    /// (deviceId, interval).
    /// </summary>
    private void RemoveStatefulPeriodMonitor(eDATA_TYPE dataType, params Guid[] deviceId)
    {
      if (RemoveMonitor(dataType, deviceId))
      {
        Invoke(() =>
        {
          DataTable stateTable = mMapper.GetStateTableFor(dataType, deviceId);
          for (int interval = 0; interval < mNumPeriodIntervals; interval++)
          {
            RemoveRowFrom(stateTable, new object[] {deviceId[0], interval});
          }
        });
      }
    }

    private void RemoveAllMonitors(object sender, DataRowChangeEventArgs args)
    {
      RemoveAllMonitors(args, RemoveStatefulMonitor);
    }

    /// <summary>
    /// Reads the deleted row's key from the Original version if the row is already Deleted, and
    /// keeps only its Guid parts. A period row's (Guid, int) key therefore reduces to [deviceId].
    /// Each registered type is then removed repeatedly until its count reaches zero: a count of 3
    /// means three removeAction calls. While this runs, mDeleteInProgress keeps RemoveRowFrom from
    /// deleting rows.
    /// </summary>
    private void RemoveAllMonitors(DataRowChangeEventArgs args, Action<eDATA_TYPE, Guid[]> removeAction)
    {
      mDeleteInProgress = true;
      try
      {
        DataRow parentRow = args.Row;
        var deviceIds =
          ((IEnumerable<object>) parentRow.GetPrimaryKey(parentRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default))
            .OfType<Guid>().ToArray();
        foreach (eDATA_TYPE monitorType in mMapper.GetDataTypeFor(parentRow.Table))
        {
          while (IsMonitoring(monitorType, deviceIds))
          {
            removeAction(monitorType, deviceIds);
          }
        }
      }
      finally
      {
        // Reset in finally, so an exception thrown by a removal does not leave RemoveRowFrom
        // disabled.
        mDeleteInProgress = false;
      }
    }

    private void RemoveAllShiftAdherenceMonitors(object sender, DataRowChangeEventArgs args)
    {
      // Adapts the (type, ids) callback to the employee-level removal using the first Guid of the
      // deleted row's key.
      RemoveAllMonitors(args, (dataType, deviceIds) => RemoveShiftAdherenceMonitors(deviceIds[0]));
    }

    private void RemoveAllPeriodMonitors(object sender, DataRowChangeEventArgs args)
    {
      RemoveAllMonitors(args, RemoveStatefulPeriodMonitor);
    }

    private void RemoveAllQueueGroupNowMonitors(object sender, DataRowChangeEventArgs args)
    {
      RemoveAllMonitors(args, (dataType, deviceIds) => RemoveQueueGroupNowMonitor(deviceIds[0]));
    }

    private void RemoveAllQueueShiftMonitors(object sender, DataRowChangeEventArgs args)
    {
      // Queue-agent-shift rows carry a three-Guid key, passed in order as agent, group and queue.
      RemoveAllMonitors(args, (dataType, deviceIds) => RemoveQueueShiftMonitor(deviceIds[0], deviceIds[1], deviceIds[2]));
    }
    
    private void RemoveAllExtensionNowMonitors(object sender, DataRowChangeEventArgs args)
    {
      RemoveAllMonitors(args, (dataType, deviceIds) => RemoveExtensionNowMonitor(deviceIds[0]));
    }

    /// <summary>
    /// Goes through GetDeviceMapFor, so an unknown key is given a zero entry and returns false
    /// instead of throwing.
    /// </summary>
    private bool IsMonitoring(eDATA_TYPE dataType, Guid[] aRowId)
    {
      lock (mNumberOfMonitors)
      {
        return GetDeviceMapFor(dataType, aRowId)[aRowId] > 0;
      }
    }

    /// <summary>
    /// Send blocks until the action has run on the context's thread, so callers see the table
    /// changes when Invoke returns; with no context, or when already on it, the action runs inline.
    /// </summary>
    private void Invoke(Action action)
    {
      if ((mContext == null) || (SynchronizationContext.Current == mContext))
      {
        action();
      }
      else
      {
        mContext.Send(state => action(), null);
      }
    }

    private class GuidArrayComparer : EqualityComparer<Guid[]>
    {
      public override bool Equals(Guid[] first, Guid[] second)
      {
        return CollectionUtil.AreEqual(first, second);
      }

      public override int GetHashCode(Guid[] guids)
      {
        // XOR of the element hashes, so the same Guids in any order hash alike; equality itself is
        // decided by CollectionUtil.AreEqual.
        return guids == null ? 0 : guids.Aggregate(0, (current, guid) => current ^ guid.GetHashCode());
      }
    }

    private class DataTypeMapper
    {
      /// <summary>
      /// Parent tables are one per type and overwritten on a repeat registration; state tables and
      /// monitor types are recorded in both directions, and each map must already hold the key
      /// before it is read.
      /// </summary>
      public void Add(eDATA_TYPE dataType, DataTable parentTable, DataTable stateTable)
      {
        mParentTableMap[dataType] = parentTable;
        mDataTypeMap.Add(stateTable, dataType);
        mStateTableMap.Add(dataType, stateTable);
      }

      public DataTable GetParentTableFor(eDATA_TYPE dataType)
      {
        return mParentTableMap[dataType];
      }

      public DataTable GetStateTableFor(eDATA_TYPE dataType, params Guid[] ids)
      {
        List<DataTable> dataTables = mStateTableMap[dataType];
        // With one state table for the type it is returned regardless of ids; with several, the
        // first whose primary key has as many columns as ids is chosen.
        return (dataTables.Count == 1) ? dataTables.First() : dataTables.First(dataTable => (dataTable.PrimaryKey.Length == ids.Length));
      }

      public IEnumerable<eDATA_TYPE> GetDataTypeFor(DataTable table)
      {
        return mDataTypeMap[table];
      }

      #region Fields (3)

      private readonly ListMap<DataTable, eDATA_TYPE> mDataTypeMap = new ListMap<DataTable, eDATA_TYPE>();
      private readonly IDictionary<eDATA_TYPE, DataTable> mParentTableMap = new Dictionary<eDATA_TYPE, DataTable>();
      private readonly ListMap<eDATA_TYPE, DataTable> mStateTableMap = new ListMap<eDATA_TYPE, DataTable>();

      #endregion Fields (3)
    }

    static MonitorManager()
    {
      // 1440 minutes per day divided by 15 gives 96.
      mNumPeriodIntervals = (int) (TimeSpan.FromDays(1).TotalMinutes/mNumMinsPerInterval);
      mMinMediaServerTime = DateTime.MinValue.AddDays(1);
    }

    #endregion Internal Members (3)
  }
}
