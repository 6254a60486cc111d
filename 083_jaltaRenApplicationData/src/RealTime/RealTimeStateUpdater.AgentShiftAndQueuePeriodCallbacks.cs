/*
 * Copies real-time agent-shift, queue and queue-group statistics from event arguments into rows of
 * the typed DataSet held in mConfig, finding each row by the event's device primary key and, for
 * per-period data, by interval as well. The Invoke* handlers receive the events and hand the
 * matching On* method to Invoke. The per-period handlers run their work inside a CheckStats
 * callback: they first re-date every interval row of the device against a breaking interval taken
 * from the media server's node time, then update the row for the reported interval. Most row
 * updates happen between BeginEdit and EndEdit, with UpdateField raising a shared flag whenever a
 * cell really changes.
 */
#nullable enable

using System;
using System.Data;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Realtime;
using jaltaRen.RTClient;

namespace jaltaRen.Application.Data.RealTime
{
  /// <summary>
  ///   Updates <see cref="DataSet" /> objects with real-time state information.
  /// </summary>
  internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
  {
    #region AgentShift Callbacks (2)

    /// <summary>
    ///   Updates the AgentShift information.
    /// </summary>
    /// <param name="args"> The args. </param>
    private void UpdateAgentShift(AgentShiftEventArgs args)
    {
      // The same statistics object feeds both the AgentShift row and the AgentState row below.
      var stats = args.Stats;

      // A device with no AgentShift row skips only this block; its AgentState row is still updated
      // further down.
      var agentShiftRow = mConfig.AgentShift.FindByPkey(args.DevicePKey);
      if(agentShiftRow != null)
      {
        // All writes below form one edit, so the row is committed or cancelled as a whole at the
        // end.
        agentShiftRow.BeginEdit();

        var agentShift = mConfig.AgentShift;
        // Each UpdateField call sets this flag when it writes a changed value and never clears it,
        // so after the calls it is true if at least one column changed.
        var updatedField = false;
        UpdateField(agentShiftRow, agentShift.ACDCountColumn, stats.ACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.ACDDurationColumn, stats.ACDDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.DNDCountColumn, stats.DNDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.DNDDurationColumn, stats.DNDDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldACDCountColumn, stats.HoldACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldACDDurationColumn, stats.HoldACDDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldNonACDCountColumn, stats.HoldNonACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldNonACDDurationColumn, stats.HoldNonACDDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldOutCountColumn, stats.HoldOutCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.HoldOutDurationColumn, stats.HoldOutDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.LogOnTimeColumn, stats.LoginTime, ref updatedField);
        UpdateField(agentShiftRow, agentShift.LogOffTimeColumn, stats.LogoutTime, ref updatedField);
        UpdateField(agentShiftRow, agentShift.MKBCountColumn, stats.MKBCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.MakeBusyDurationColumn, stats.MKBDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.NonACDCountColumn, stats.NonACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.NonACDDurationColumn, stats.NonACDDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.OutCountColumn, stats.OutCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.OutDurationColumn, stats.OutDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.ShiftDurationColumn, stats.ShiftDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.ShortACDCountColumn, stats.ShortACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.WorkTimerDurationColumn, stats.WTDuration, ref updatedField);

        UpdateField(agentShiftRow, agentShift.AvgHandleColumn, stats.AvgACDDuration, ref updatedField);
        // Calls per hour is derived here rather than copied from the statistics.
        UpdateField(agentShiftRow, agentShift.CallsPerHourColumn, CalculateCallsPerHour(stats), ref updatedField);

        // CalculateUnavailablePercent divides by the statistics' shift duration, so it runs only
        // when the row's ShiftDuration column is positive; otherwise 0 is written.
        UpdateField(agentShiftRow, agentShift.AgentUnavailablePercentColumn,
          agentShiftRow.ShiftDuration > TimeSpan.Zero ? CalculateUnavailablePercent(stats) : 0, ref updatedField);

        UpdateField(agentShiftRow, agentShift.IsSecondaryColumn, stats.IsOnSecondaryMedia, ref updatedField);
        UpdateField(agentShiftRow, agentShift.OccupancyColumn, stats.Occupancy, ref updatedField);
        // External handle time is the sum of external ACD, non-ACD and outbound durations; the
        // inbound count below adds only the ACD and non-ACD external counts.
        UpdateField(agentShiftRow, agentShift.ExternalHandleDurationColumn, stats.ExternalACDDuration + stats.ExternalNonACDDuration + stats.ExternalOutboundDuration, ref updatedField);
        UpdateField(agentShiftRow, agentShift.ExternalInboundCountColumn, stats.ExternalACDCount + stats.ExternalNonACDCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.ExternalOutboundCountColumn, stats.ExternalOutboundCount, ref updatedField);
        UpdateField(agentShiftRow, agentShift.LoggedInNotPresentDurationColumn, stats.LoggedInNotPresentDuration, ref updatedField);

        // An edit in which no value changed is cancelled rather than committed.
        if(updatedField)
        {
          agentShiftRow.EndEdit();
        }
        else
        {
          agentShiftRow.CancelEdit();
        }
      }

      // This lookup does not depend on whether an AgentShift row was found above.
      var agentStateRow = mConfig.AgentState.FindByPkey(args.DevicePKey);
      if(agentStateRow != null)
      {
        // Repeats the AgentShift update column for column against the AgentState table, with the
        // same commit-or-cancel rule at the end.
        agentStateRow.BeginEdit();

        var agentState = mConfig.AgentState;
        var updatedField = false;
        UpdateField(agentStateRow, agentState.ACDCountColumn, stats.ACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.ACDDurationColumn, stats.ACDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.DNDCountColumn, stats.DNDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.DNDDurationColumn, stats.DNDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldACDCountColumn, stats.HoldACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldACDDurationColumn, stats.HoldACDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldNonACDCountColumn, stats.HoldNonACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldNonACDDurationColumn, stats.HoldNonACDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldOutCountColumn, stats.HoldOutCount, ref updatedField);
        UpdateField(agentStateRow, agentState.HoldOutDurationColumn, stats.HoldOutDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.LogOnTimeColumn, stats.LoginTime, ref updatedField);
        UpdateField(agentStateRow, agentState.LogOffTimeColumn, stats.LogoutTime, ref updatedField);
        UpdateField(agentStateRow, agentState.MKBCountColumn, stats.MKBCount, ref updatedField);
        UpdateField(agentStateRow, agentState.MakeBusyDurationColumn, stats.MKBDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.NonACDCountColumn, stats.NonACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.NonACDDurationColumn, stats.NonACDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.OutCountColumn, stats.OutCount, ref updatedField);
        UpdateField(agentStateRow, agentState.OutDurationColumn, stats.OutDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.ShiftDurationColumn, stats.ShiftDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.ShortACDCountColumn, stats.ShortACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.WorkTimerDurationColumn, stats.WTDuration, ref updatedField);

        UpdateField(agentStateRow, agentState.AvgHandleColumn, stats.AvgACDDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.CallsPerHourColumn, CalculateCallsPerHour(stats), ref updatedField);

        // Same guard as for AgentShift: without a positive ShiftDuration on this row, 0 is
        // written.
        UpdateField(agentStateRow, agentState.AgentUnavailablePercentColumn,
          agentStateRow.ShiftDuration > TimeSpan.Zero ? CalculateUnavailablePercent(stats) : 0, ref updatedField);

        UpdateField(agentStateRow, agentState.IsSecondaryColumn, stats.IsOnSecondaryMedia, ref updatedField);
        UpdateField(agentStateRow, agentState.OccupancyColumn, stats.Occupancy, ref updatedField);
        UpdateField(agentStateRow, agentState.ExternalHandleDurationColumn, stats.ExternalACDDuration + stats.ExternalNonACDDuration + stats.ExternalOutboundDuration, ref updatedField);
        UpdateField(agentStateRow, agentState.ExternalInboundCountColumn, stats.ExternalACDCount + stats.ExternalNonACDCount, ref updatedField);
        UpdateField(agentStateRow, agentState.ExternalOutboundCountColumn, stats.ExternalOutboundCount, ref updatedField);
        UpdateField(agentStateRow, agentState.LoggedInNotPresentDurationColumn, stats.LoggedInNotPresentDuration, ref updatedField);

        if(updatedField)
        {
          agentStateRow.EndEdit();
        }
        else
        {
          agentStateRow.CancelEdit();
        }
      }
    }

    /// <summary>
    /// Adds the DND, make-busy and work-timer durations in seconds, scales by 100 and truncates to
    /// int; for example, 600 + 300 + 900 = 1800 seconds over a 3600-second shift gives 50. The
    /// caller supplies the check on shift duration.
    /// </summary>
    private static int CalculateUnavailablePercent(AgentShiftData stats)
    {
      var unavailableTime = stats.DNDDuration.TotalSeconds + stats.MKBDuration.TotalSeconds + stats.WTDuration.TotalSeconds;
      return (int)(unavailableTime * 100.0 / stats.ShiftDuration.TotalSeconds);
    }

    /// <summary>
    /// Counts ACD calls minus short ACD calls per hour of shift: 25 ACD and 5 short calls over a
    /// 2-hour shift give (25 - 5) / 2 = 10. A shift duration of zero or less yields 0.
    /// </summary>
    private static float CalculateCallsPerHour(AgentShiftData stats)
    {
      return stats.ShiftDuration > TimeSpan.Zero ? 
        (float)((stats.ACDCount - stats.ShortACDCount) / stats.ShiftDuration.TotalHours) : 0;
    }
    #endregion AgentShift Callbacks

    #region QueueGroupNow Callbacks (4)

    /// <summary>
    /// Event handler that does no work itself; it passes the update to Invoke as a lambda.
    /// </summary>
    private void InvokeQueueGroupNowChanged(object? sender, QueueNowEventArgs args)
    {
      Invoke(() => OnQueueGroupNowChanged(args));
    }

    private void OnQueueGroupNowChanged(QueueNowEventArgs args)
    {
      // If it's not in our file, don't enter the data into the DataSet.
      var queueNowData = args.Stats;
      var queueGroupNowRow = mConfig.QueueGroupNow.FindByPkey(args.DevicePKey);
      if (queueGroupNowRow == null)
      {
        return;
      }

      // The plain property assignments below always take effect and are not tracked by
      // updatedField.
      queueGroupNowRow.BeginEdit();

      queueGroupNowRow.CallsWaiting = queueNowData.CW;
      // The same converted longest-waiting value goes into both LongestWaiting and
      // LastLongestWaiting, and the time of that copy is recorded next.
      var longestWaiting = ConvertIntToTimeSpan(queueNowData.LW);
      queueGroupNowRow.LastLongestWaiting = queueGroupNowRow.LongestWaiting = longestWaiting;
      queueGroupNowRow.LastLongestWaitingUpdate = DateTime.Now;
      queueGroupNowRow.AgentsAvailable = queueNowData.AvailableAgents;
      queueGroupNowRow.ACD = queueNowData.ACD;
      queueGroupNowRow.Idle = queueNowData.Idle;
      queueGroupNowRow.NonACD = queueNowData.NonACD;
      queueGroupNowRow.Out = queueNowData.Out;
      queueGroupNowRow.Unavailable = queueNowData.Unavailable;

      // The raw queue state is mapped through ApplicationDataUtil.GetState before it is stored.
      queueGroupNowRow.MitaiQueueStatus = ApplicationDataUtil.GetState(queueNowData.State);
      // This timestamp is set on every event, so each received update changes the row.
      queueGroupNowRow.TimeOfLastReceivedUpdate = DateTime.Now;

      queueGroupNowRow.EstimatedWaitTime = queueNowData.EstimatedWaitTime;
      queueGroupNowRow.IsInDoNotDisturb = queueNowData.DND;

      var updatedField = false;
      // Minute-valued copies are looked up by name, built from the base column name plus
      // mMinutesSuffix; if the table has no such column, UpdateField skips it.
      UpdateField(queueGroupNowRow, "LongestWaiting" + mMinutesSuffix,
        queueGroupNowRow.LongestWaiting.TotalMinutes,
        ref updatedField);

      UpdateField(queueGroupNowRow,
        mConfig.QueueGroupNow.EstimatedWaitTimeColumn.ColumnName + mMinutesSuffix,
        queueGroupNowRow.EstimatedWaitTime.TotalMinutes, ref updatedField);

      UpdateField(queueGroupNowRow, mConfig.QueueGroupNow.LWStartedTimeColumn,
        queueNowData.LWStartedTime,
        ref updatedField);

      UpdateField(queueGroupNowRow, mConfig.QueueGroupNow.LWStartTimeMediaServerIDColumn,
        queueNowData.LWStartedTimeMediaServerId,
        ref updatedField);

      // The edit is always committed here, whatever the updatedField flag says.
      queueGroupNowRow.EndEdit();
    }

    /// <summary>
    /// Writes the value only when the table has a column of that name and the current cell does not
    /// already equal it; in either skipped case the flag is left as it was.
    /// </summary>
    private static void UpdateField(DataRow dataRow, string columnName, object value, ref bool updatedField)
    {
      if (dataRow.Table.Columns.Contains(columnName))
      {
        // Equals on boxed values also compares types, so a value whose type differs from the
        // column's stored type never matches; it is written and flagged on every call.
        if(!dataRow[columnName].Equals(value))
        {
          dataRow[columnName] = value;
          updatedField = true;
        }
      }
    }

    /// <summary>
    /// Returns whether or not the agent of the given EmployeeState row
    /// is on the node with the given Media Server ID.
    /// </summary>
    /// <param name="stateRow">
    /// The EmployeeState row to search.
    /// </param>
    /// <param name="mediaServerId">
    /// The Media Server ID to search for.
    /// </param>
    /// <returns>
    /// True if the agent's node has the given Media Server ID, false otherwise.
    /// </returns>
    private bool LinkedAgentExistsOnMediaServer(ApplicationData.EmployeeStateRow stateRow, Guid mediaServerId)
    {
      // Resolves the agent configuration row from the state row's AgentID.
      var agentRow = mConfig.tblConfig_Agent.FindByPkey(stateRow.AgentID);

      // An agent with no configuration row counts as not present; otherwise the agent's node key
      // is compared with the given media server ID.
      return agentRow != null && agentRow.tblEnterpriseConfig_NodeRow.Pkey == mediaServerId;
    }
    #endregion QueueGroupNow Callbacks

    #region QueueByPeriod Callbacks (7)

    /// <summary>
    /// Event handler that only forwards the update to Invoke.
    /// </summary>
    private void InvokeQueueByPeriodChanged(object? sender, QueueByPeriodEventArgs args)
    {
      Invoke(() => OnQueueByPeriodChanged(args));
    }

    private void OnQueueByPeriodChanged(QueueByPeriodEventArgs args)
    {
      var stats = args.Stats;

      // The whole update runs as the callback given to CheckStats, together with the device key
      // and statistics.
      CheckStats(args.DevicePKey, stats, () =>
      {
        // Interval rows for this queue are re-dated before the row for the reported interval is
        // looked up and edited.
        UpdateQueueIntervalTimes(args);

        // A missing row for this queue and interval leaves the table unchanged, apart from the
        // re-dating above.
        var queueByPeriodRow = mConfig.QueueByPeriod.FindByPkeyInterval(args.DevicePKey, stats.Interval);
        if(queueByPeriodRow != null)
        {
          queueByPeriodRow.BeginEdit();

          var updatedField = false;
          var queueByPeriod = mConfig.QueueByPeriod;
          UpdateField(queueByPeriodRow, queueByPeriod.AbandonColumn, stats.AbandonCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.AverageTalkColumn, stats.AverageTalkTime, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.AverageTimeToAbandonColumn, stats.AvgTTAbandon, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.AverageTimeToHandleColumn, stats.AvgTTAnswer, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.AverageTimeToInterflowColumn, stats.AvgTTInterflow, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleByOnePercentColumn, stats.AnswerBy1Percent, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleByTwoPercentColumn, stats.AnswerBy2Percent, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleByThreePercentColumn, stats.AnswerBy3Percent, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleByFourPercentColumn, stats.AnswerBy4Percent, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandledColumn, stats.AnswerCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandlePercentColumn, stats.AnswerPercentage, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.InterflowColumn, stats.InterflowCount, ref updatedField);
          // Offered is derived as abandoned + answered + interflowed; for example, 3 + 40 + 2
          // gives 45.
          UpdateField(queueByPeriodRow, queueByPeriod.OfferredColumn, stats.AbandonCount + stats.AnswerCount + stats.InterflowCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.RequeueColumn, stats.RequeueCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.ServiceLevelPercentTodayColumn, stats.ServiceCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.ShortAbandonColumn, stats.ShortAbandonCount, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.TotalTalkColumn, stats.TotalTalk, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.TotalOccupancyColumn, stats.TotalOccupancy, ref updatedField);

          // Minute-valued copies of the duration columns are written by name and only where such
          // columns exist.
          UpdateField(queueByPeriodRow, "AverageTimeToHandle" + mMinutesSuffix, stats.AvgTTAnswer.TotalMinutes, ref updatedField);
          UpdateField(queueByPeriodRow, "AverageTimeToAbandon" + mMinutesSuffix, stats.AvgTTAbandon.TotalMinutes, ref updatedField);
          UpdateField(queueByPeriodRow, "AverageTimeToInterflow" + mMinutesSuffix, stats.AvgTTInterflow.TotalMinutes, ref updatedField);
          UpdateField(queueByPeriodRow, "TotalTalk" + mMinutesSuffix, stats.TotalTalk.TotalMinutes, ref updatedField);
          UpdateField(queueByPeriodRow, "AverageTalk" + mMinutesSuffix, stats.AverageTalkTime.TotalMinutes, ref updatedField);
          // Reads the row's TotalOccupancy column, not the statistics directly, and writes 0
          // instead of a negative or zero number of minutes.
          UpdateField(queueByPeriodRow, "TotalOccupancy" + mMinutesSuffix, queueByPeriodRow.TotalOccupancy.TotalMinutes > 0 ? queueByPeriodRow.TotalOccupancy.TotalMinutes : 0,
            ref updatedField);

          UpdateField(queueByPeriodRow, queueByPeriod.TotalWorktimerColumn, stats.TotalWorktimer, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.TotalMakeBusyColumn, stats.TotalMakeBusy, ref updatedField);

          UpdateField(queueByPeriodRow, "TotalWorktimer" + mMinutesSuffix, stats.TotalWorktimer.TotalMinutes,
            ref updatedField);

          UpdateField(queueByPeriodRow, "TotalMakeBusy" + mMinutesSuffix, stats.TotalMakeBusy.TotalMinutes,
            ref updatedField);

          UpdateField(queueByPeriodRow, queueByPeriod.HandleBy1CountColumn, stats.AnswerBy1Count, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleBy2CountColumn, stats.AnswerBy2Count, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleBy3CountColumn, stats.AnswerBy3Count, ref updatedField);
          UpdateField(queueByPeriodRow, queueByPeriod.HandleBy4CountColumn, stats.AnswerBy4Count, ref updatedField);

          // Same rule as for agent rows: commit only if some column changed, otherwise cancel the
          // edit.
          if(updatedField)
          {
            queueByPeriodRow.EndEdit();
          }
          else
          {
            queueByPeriodRow.CancelEdit();
          }
        }
      });
    }

    /// <summary>
    /// Event handler that only forwards the update to Invoke.
    /// </summary>
    private void InvokeQueueGroupByPeriodChanged(object? sender, QueueGroupByPeriodEventArgs args)
    {
      Invoke(() => OnQueueGroupByPeriodChanged(args));
    }

    private void OnQueueGroupByPeriodChanged(QueueGroupByPeriodEventArgs args)
    {
      var stats = args.Stats;

      CheckStats(args.DevicePKey, stats, () =>
      {
        // As for single queues, all interval rows of the group are re-dated first.
        UpdateQueueGroupIntervalTimes(args);

        var queueGroupByPeriodRow = mConfig.QueueGroupByPeriod.FindByPkeyInterval(args.DevicePKey, stats.Interval);

        if(queueGroupByPeriodRow != null)
        {
          // The typed properties are assigned directly and are not tracked by the flag; only the
          // minute columns further down go through UpdateField.
          queueGroupByPeriodRow.BeginEdit();
          queueGroupByPeriodRow.Abandon = stats.AbandonCount;
          queueGroupByPeriodRow.AverageTalk = stats.AverageTalkTime;
          queueGroupByPeriodRow.AverageTimeToAbandon = stats.AvgTTAbandon;
          queueGroupByPeriodRow.AverageTimeToHandle = stats.AvgTTAnswer;
          queueGroupByPeriodRow.AverageTimeToInterflow = stats.AvgTTInterflow;
          queueGroupByPeriodRow.HandleByOnePercent = stats.AnswerBy1Count;
          queueGroupByPeriodRow.HandleByTwoPercent = stats.AnswerBy2Count;
          queueGroupByPeriodRow.HandleByThreePercent = stats.AnswerBy3Count;
          queueGroupByPeriodRow.HandleByFourPercent = stats.AnswerBy4Count;
          queueGroupByPeriodRow.Handled = stats.AnswerCount;
          queueGroupByPeriodRow.HandlePercent = stats.AnswerPercentage;
          queueGroupByPeriodRow.Interflow = stats.InterflowCount;
          // Offered uses the same sum as for single queues: abandoned + answered + interflowed.
          queueGroupByPeriodRow.Offerred = stats.AbandonCount + stats.AnswerCount + stats.InterflowCount;
          queueGroupByPeriodRow.Requeue = stats.RequeueCount;
          queueGroupByPeriodRow.ServiceLevelPercentToday = stats.ServiceCount;
          queueGroupByPeriodRow.ShortAbandon = stats.ShortAbandonCount;
          queueGroupByPeriodRow.TotalTalk = stats.TotalTalk;
          queueGroupByPeriodRow.TotalOccupancy = stats.TotalOccupancy;
          queueGroupByPeriodRow.TotalWorktimer = stats.TotalWorktimer;
          queueGroupByPeriodRow.TotalMakeBusy = stats.TotalMakeBusy;

          // The flag collects changes to the minute columns but does not decide the outcome; the
          // edit is committed below either way.
          var updatedField = false;
          UpdateField(queueGroupByPeriodRow, "AverageTimeToHandle" + mMinutesSuffix, stats.AvgTTAnswer.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "AverageTimeToAbandon" + mMinutesSuffix, stats.AvgTTAbandon.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "AverageTimeToInterflow" + mMinutesSuffix, stats.AvgTTInterflow.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "TotalTalk" + mMinutesSuffix, stats.TotalTalk.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "AverageTalk" + mMinutesSuffix, stats.AverageTalkTime.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "TotalOccupancy_MINS", stats.TotalOccupancy.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "TotalWorktimer_MINS", stats.TotalWorktimer.TotalMinutes, ref updatedField);
          UpdateField(queueGroupByPeriodRow, "TotalMakeBusy_MINS", stats.TotalMakeBusy.TotalMinutes, ref updatedField);

          queueGroupByPeriodRow.EndEdit();
        }
      });
    }

    /// <summary>
    /// Gives every QueueByPeriod row of this queue an IntervalTime of midnight plus the interval's
    /// offset. Rows past the breaking interval are moved to the previous day, so the periods after
    /// the day boundary belong to yesterday.
    /// </summary>
    private void UpdateQueueIntervalTimes(QueueByPeriodEventArgs args)
    {
      var breakingInterval = GetBreakingInterval(args);

      // Midnight of the local current date is taken once and used for every row.
      var now = DateTime.Now.Date;

      var queueIntervals = DataSetUtil
        .SelectByColumn(mConfig.QueueByPeriod, mConfig.QueueByPeriod.PkeyColumn.ColumnName, args.DevicePKey)
        .Cast<ApplicationData.QueueByPeriodRow>();

      // Selects all period rows for this queue's key, not just the interval that was reported.
      foreach (var queueInterval in queueIntervals)
      {
        // 1 Period = 15 minutes
        var intervalTime = now + TimeSpan.FromMinutes(mNumMinutesInAnPeriod * queueInterval.Interval);

        // With 15-minute periods and a node time of 06:00, the breaking interval is 24: interval
        // 30 becomes yesterday 07:30, while interval 10 stays today 02:30. A breaking interval of
        // -1 moves every row to yesterday.
        if (queueInterval.Interval > breakingInterval)
        {
          intervalTime = intervalTime.AddDays(-1);
        }

        // The row is edited only when its stored time differs, so unchanged rows are not touched.
        if (queueInterval.IntervalTime != intervalTime)
        {
          queueInterval.BeginEdit();
          queueInterval.IntervalTime = intervalTime;
          queueInterval.EndEdit();
        }
      }
    }

    /// <summary>
    /// Same re-dating as for queues, applied to the QueueGroupByPeriod rows of a queue group, with
    /// the breaking interval taken from the group's member nodes.
    /// </summary>
    private void UpdateQueueGroupIntervalTimes(QueueGroupByPeriodEventArgs args)
    {
      var breakingInterval = GetBreakingInterval(args);

      var queueGroupIntervals = DataSetUtil
        .SelectByColumn(mConfig.QueueGroupByPeriod, mConfig.QueueGroupByPeriod.PkeyColumn.ColumnName, args.DevicePKey)
        .Cast<ApplicationData.QueueGroupByPeriodRow>();

      foreach (var queueGroupInterval in queueGroupIntervals)
      {
        // 1 Period = 15 minutes
        var intervalTime = DateTime.Now.Date + TimeSpan.FromMinutes(mNumMinutesInAnPeriod * queueGroupInterval.Interval);

        // Intervals after the group's breaking interval are dated to the previous day.
        if (queueGroupInterval.Interval > breakingInterval)
        {
          intervalTime = intervalTime.AddDays(-1);
        }

        // The row is written only if its interval time changed.
        if (queueGroupInterval.IntervalTime != intervalTime)
        {
          queueGroupInterval.BeginEdit();
          queueGroupInterval.IntervalTime = intervalTime;
          queueGroupInterval.EndEdit();
        }
      }
    }

    /// <summary>
    /// Returns the period index at which the queue's day starts. The result is -1 when node rows
    /// exist but the queue's node has no node time.
    /// </summary>
    private int GetBreakingInterval(QueueByPeriodEventArgs args)
    {
      var breakingInterval = -1;
      // When the node table has rows, the boundary comes from the queue's own node state;
      // otherwise the reported interval itself is the boundary.
      if(mConfig.tblEnterpriseConfig_Node.Count > 0)
      {
        // Follows the queue configuration row to its node, then to that node's state row, which
        // carries NodeTime.
        var nodeRow = mConfig.tblConfig_Queue.FindByPkey(args.DevicePKey).tblEnterpriseConfig_NodeRow.GetStateRow();

        // The day resets at the Media Server's start period time.
        if(!nodeRow.IsNodeTimeNull())
        {
          // Minutes since midnight divided by 15 and truncated: a node time of 05:50 gives 350 /
          // 15 = 23.
          breakingInterval = (int)(nodeRow.NodeTime.TimeOfDay.TotalMinutes / 15);
        }
      }
      else
      {
        // With no nodes configured, only intervals later than the one just reported are dated to
        // the previous day.
        breakingInterval = args.Stats.Interval;
      }
      return breakingInterval;
    }

    /// <summary>
    /// For a queue group, the boundary is the largest breaking interval among the nodes of its
    /// member queues that have a node time, or -1 if none do.
    /// </summary>
    private int GetBreakingInterval(QueueGroupByPeriodEventArgs args)
    {
      var breakingInterval = -1;
      // Any() here plays the same role as the Count > 0 check in the queue overload.
      if (mConfig.tblEnterpriseConfig_Node.Any())
      {
        // The query is evaluated lazily and its last filter captures breakingInterval, so each
        // candidate is compared with the running maximum; nodes at 06:00 (24) and 08:15 (33) give
        // 33.
        foreach (var nodeBreakingInterval in mConfig.tblConfig_QueueGroup.FindByPkey(args.DevicePKey)
                   .GettblConfig_QueueGroupMembersRows()
                   .Select(queueGroupMembersRow => queueGroupMembersRow.tblConfig_QueueRow.tblEnterpriseConfig_NodeRow.GetStateRow())
                   .Where(nodeRow => !nodeRow.IsNodeTimeNull())
                   .Select(nodeRow => (int)(nodeRow.NodeTime.TimeOfDay.TotalMinutes / 15))
                   .Where(nodeBreakingInterval => nodeBreakingInterval > breakingInterval))
        {
          // Each value that passes the filter is larger than the one before, so the last one
          // assigned is the maximum.
          breakingInterval = nodeBreakingInterval;
        }
      }
      else
      {
        // Without nodes, the group falls back to the reported interval, as single queues do.
        breakingInterval = args.Stats.Interval;
      }
      return breakingInterval;
    }
    #endregion QueueByPeriod Callbacks

    #region QueueTotals Callbacks (1)

    /// <summary>
    /// Event handler that only forwards the totals update to Invoke.
    /// </summary>
    private void InvokeQueueTotalsChanged(object? sender, QueueTotalsEventArgs args)
    {
      Invoke(() => OnQueueTotalsChanged(args));
    }
    #endregion QueueTotals Callbacks
  }
}
