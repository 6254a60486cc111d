/*
 * Keeps the real-time state tables current for one media server and for agent state events. The
 * queue and queue-group methods pass a set of config rows, a state table and a per-row callback to
 * UpdateStateRowTimes; the by-period callbacks date each interval row so that intervals later in
 * the day than the current one count as yesterday. Agent events pass through Invoke into
 * OnAgentStateChanged, which uses CheckStats to run UpdateAgentState and then the two shift
 * updates. The order matters because both shift updates copy EventState from the AgentState row
 * that UpdateAgentState has just written.
 */
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace jaltaRen.Application.Data.RealTime
{
    internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        private void UpdateQueueGroupNowTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            // Keyed by queue Pkey so the group filter below can test membership with a lookup
            // instead of a scan.
            var queueIdsOnMediaServer = mediaServerRow.GettblConfig_QueueRows().ToDictionary(row => row.Pkey);
            // A queue group is kept when any accessible member queue of it belongs to this media
            // server.
            var allowedQueueGroups = mConfig.tblConfig_QueueGroupMembers
                                        .Where(DataSetUtil.IsAccessible)
                                        .GroupBy(row => row.FKQueueGroup)
                                        .Where(rows => rows.Any(row => queueIdsOnMediaServer.ContainsKey(row.FKQueue)))
                                        .Select(rows => rows.First().FKQueueGroup);

            // allowedQueueGroups is a deferred LINQ query, so it is evaluated only when SelectIn
            // enumerates it. The now-time update for the selected groups also receives
            // HasCallsWaiting and UpdateLongestWaiting as callbacks.
            UpdateStateRowTimes(mConfig.tblConfig_QueueGroup.SelectIn(mConfig.tblConfig_QueueGroup.PkeyColumn, allowedQueueGroups)
                              , mConfig.QueueGroupNow
                              , mediaServerTime
                              , HasCallsWaiting
                              , UpdateLongestWaiting);
        }

        private void UpdateQueuePeriodTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            // Index of the current period of the day by the media server's clock, truncated by the
            // int cast. For example, with 15-minute periods, 10:07 is 607 minutes, and 607 / 15 =
            // 40.46, which gives period 40.
            var breakingInterval = (int)(mediaServerTime.TimeOfDay.TotalMinutes / mNumMinutesInAnPeriod);

            // The callback ignores the timestamp and casts each row to QueueByPeriodRow, so every
            // row this table yields for the queues must be of that type.
            UpdateStateRowTimes(mediaServerRow.GettblConfig_QueueRows(), mConfig.QueueByPeriod, mediaServerTime, (row, timeStamp) => UpdateQueuePeriodRow((ApplicationData.QueueByPeriodRow)row, breakingInterval));
        }

        private static void UpdateQueuePeriodRow(ApplicationData.QueueByPeriodRow queuePeriodRow, int breakingInterval)
        {
            // The date part comes from the local clock (DateTime.Now), while breakingInterval
            // comes from the media server time. With 15-minute periods, Interval 90 gives today at
            // 22:30, and if breakingInterval is 40 then 90 > 40, so the row is moved to yesterday
            // at 22:30.
            var intervalTime = DateTime.Now.Date + TimeSpan.FromMinutes(mNumMinutesInAnPeriod * queuePeriodRow.Interval);
            if (queuePeriodRow.Interval > breakingInterval)
                intervalTime = intervalTime.AddDays(-1);

            // The edit is opened only when the computed time differs, so rows that are already
            // correct are left untouched.
            if (queuePeriodRow.IntervalTime != intervalTime)
            {
                queuePeriodRow.BeginEdit();
                queuePeriodRow.IntervalTime = intervalTime;
                queuePeriodRow.EndEdit();
            }
        }

        private void UpdateQueueGroupPeriodTimes(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime mediaServerTime)
        {
            var breakingInterval = (int)(mediaServerTime.TimeOfDay.TotalMinutes / mNumMinutesInAnPeriod);
            var queueGroupRows = new List<ApplicationData.tblConfig_QueueGroupRow>();
            // Several queues on the server can share a group, so AddUnique keeps each group once.
            // Null member rows are skipped.
            foreach (var memberRow in mediaServerRow.GettblConfig_QueueRows().SelectMany(row => row.GettblConfig_QueueGroupMembersRows()).Where(row => row != null))
                queueGroupRows.AddUnique(memberRow.tblConfig_QueueGroupRow);

            // Same pattern as UpdateQueuePeriodTimes, but it targets the queue-group by-period
            // table.
            UpdateStateRowTimes(queueGroupRows.ToArray(), mConfig.QueueGroupByPeriod, mediaServerTime, (row, timeStamp) => UpdateQueueGroupPeriodRow((ApplicationData.QueueGroupByPeriodRow)row, breakingInterval));
        }

        private static void UpdateQueueGroupPeriodRow(ApplicationData.QueueGroupByPeriodRow queueGroupByPeriodRow, int breakingInterval)
        {
            // Same dating rule as UpdateQueuePeriodRow: an interval index after the current period
            // belongs to the previous day.
            var intervalTime = DateTime.Now.Date + TimeSpan.FromMinutes(mNumMinutesInAnPeriod * queueGroupByPeriodRow.Interval);
            if (queueGroupByPeriodRow.Interval > breakingInterval)
                intervalTime = intervalTime.AddDays(-1);

            if (queueGroupByPeriodRow.IntervalTime != intervalTime)
            {
                queueGroupByPeriodRow.BeginEdit();
                queueGroupByPeriodRow.IntervalTime = intervalTime;
                queueGroupByPeriodRow.EndEdit();
            }
        }

        private void InvokeAgentStateChanged(object sender, AgentStateChangedEventArgs args)
        {
            // Event handler; the real work is passed to Invoke instead of being done inline.
            Invoke(() => OnAgentStateChanged(args));
        }

        private void InvokeConcurrentAgentStateChanged(object sender, ConcurrentAgentsEventArgs args)
        {
            Invoke(() => OnConcurrentAgentStateChanged(args));
        }

        private void OnConcurrentAgentStateChanged(ConcurrentAgentsEventArgs args)
        {
            var stats = args.Stats;
            // The callback is empty, so for concurrent-agent events only the work CheckStats does
            // itself takes place.
            CheckStats(args.DevicePKey, stats, delegate
                                               {
                                               });
        }

        private void OnAgentStateChanged(AgentStateChangedEventArgs args)
        {
            var stats = args.Stats;
            // UpdateAgentState must run first, because UpdateAgentShift and UpdateQueueAgentShift
            // copy the EventState it has just computed.
            CheckStats(args.DevicePKey, stats, delegate
                                               {
                                                   UpdateAgentState(args);
                                                   UpdateAgentShift(args);
                                                   UpdateQueueAgentShift(args);
                                               });
        }

        private void UpdateQueueAgentShift(AgentStateChangedEventArgs args)
        {
            // Agents with no config row are ignored. Every queue-agent-shift row of the agent's
            // state row gets the same state and extension.
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            if (agentRow != null)
            {
                var agentStateRow = agentRow.GetStateRow();
                foreach (var queueAgentShiftRow in agentRow.GetStateRow().GetQueueAgentShiftRows())
                {
                    queueAgentShiftRow.BeginEdit();
                    queueAgentShiftRow.AgentState = agentStateRow.EventState;
                    queueAgentShiftRow.Extension = args.Stats.Extension;
                    queueAgentShiftRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Rebuilds the AgentState row from the event stats inside one edit. Every UpdateField call
        /// receives updateOccurred by reference, and the flag decides at the end whether the edit
        /// is committed or cancelled. Nothing happens unless both the agent config row and its
        /// state row exist.
        /// </summary>
        private void UpdateAgentState(AgentStateChangedEventArgs args)
        {
            var stats = args.Stats;
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            var stateRow = mConfig.AgentState.FindByPkey(args.DevicePKey);

            if (agentRow != null && stateRow != null)
            {
                var mediaServerRow = agentRow.tblEnterpriseConfig_NodeRow;
                stateRow.BeginEdit();
                var updateOccurred = false;

                var agentStateTable = mConfig.AgentState;
                // The media server id and type come from the agent's config node, not from the
                // stats.
                UpdateField(stateRow, agentStateTable.MediaServerIdColumn, mediaServerRow.Pkey, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.MediaServerTypeColumn, mediaServerRow.FKNodeType, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.ExtensionColumn, stats.Extension, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.PathColumn, stats.Path, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.EventStartedAtColumn, stats.EventStartedAt, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.AvailableStateColumn, stats.AvailableState, ref updateOccurred);
                // Misc is used as DND notes only for Callator media servers; other types get an
                // empty string.
                UpdateField(stateRow, agentStateTable.DNDNotesColumn, mediaServerRow.IsCallator() ? stats.Misc : string.Empty, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.IsSecondaryColumn, stats.IsOnSecondaryMedia, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.WorkTimerCountColumn, stats.WorkTimerCount, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.CoacherDNColumn, stats.CoacherDN, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.IsSilentMonitoredColumn, stats.IsSilentMonitored, ref updateOccurred);

                // Make busy and DND are mutually exclusive here: the branch taken clears the
                // other's id to Guid.Empty and its code to -99, then looks up its own reason code
                // by ReasonCodeIfMakeBusyOrDnd. The code is the reason row's Reporting text parsed
                // as sbyte, so "5" gives 5, while a missing row, non-numeric text or "300"
                // (outside the sbyte range) gives -99.
                if (stats.ReasonCodeIsMkb)
                {
                    UpdateField(stateRow, agentStateTable.DoNotDisturbIdColumn, Guid.Empty, ref updateOccurred);
                    UpdateField(stateRow, agentStateTable.DNDCodeColumn, (sbyte)-99, ref updateOccurred);
                    var mkbRow = mConfig.tblConfig_MakeBusyReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
                    UpdateField(stateRow, agentStateTable.MakeBusyIdColumn, mkbRow == null ? Guid.Empty : mkbRow.Pkey, ref updateOccurred);
                    sbyte parsedMkb;
                    UpdateField(stateRow, agentStateTable.MakeBusyCodeColumn, mkbRow != null && sbyte.TryParse(mkbRow.Reporting, out parsedMkb) ? parsedMkb : (sbyte)-99, ref updateOccurred);
                }
                else
                {
                    // DND mirror of the branch above: make-busy fields are reset and the DND
                    // reason row supplies the id and code.
                    UpdateField(stateRow, agentStateTable.MakeBusyIdColumn, Guid.Empty, ref updateOccurred);
                    UpdateField(stateRow, agentStateTable.MakeBusyCodeColumn, (sbyte)-99, ref updateOccurred);
                    var dndRow = mConfig.tblConfig_DNDReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
                    UpdateField(stateRow, agentStateTable.DoNotDisturbIdColumn, dndRow == null ? Guid.Empty : dndRow.Pkey, ref updateOccurred);
                    sbyte parsedDnd;
                    UpdateField(stateRow, agentStateTable.DNDCodeColumn, dndRow != null && sbyte.TryParse(dndRow.Reporting, out parsedDnd) ? parsedDnd : (sbyte)-99, ref updateOccurred);
                }

                // Must run after the make-busy code is set, because a negative MakeBusyCode
                // changes how a make busy state is mapped.
                UpdateAgentState(stateRow, (AgentStates)stats.EventState, ref updateOccurred);
                // Null caller and digit strings are stored as empty strings.
                UpdateField(stateRow, agentStateTable.CallerNameColumn, stats.CallerName ?? string.Empty, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.CallerPhoneNumberColumn, stats.CallerNumber ?? string.Empty, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.DNISColumn, stats.DialedDigits ?? string.Empty, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.CollectedDigitsColumn, stats.CollectedDigits ?? string.Empty, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.OutOfServiceColumn, !stats.InService, ref updateOccurred);
                // A null conversation id collection is replaced with an empty one, which counts as
                // a change.
                if (stateRow.IsConversationIdsNull())
                {
                    stateRow.ObservableConversationIds = new System.Collections.ObjectModel.ObservableCollection<string>();
                    updateOccurred = true;
                }
                // Syncs the stored ids with the event in place: ids missing from the event are
                // removed and new ones are appended. For example, stored {a, b} and event {b, c}
                // remove a and add c, giving {b, c}. A null id list from the event clears all
                // stored ids.
                var conversationIds = stats.CurrentCallGlobalCallID ?? new List<string>();
                updateOccurred |= stateRow.ObservableConversationIds.RemoveWhere(id => !conversationIds.Contains(id));
                var conversationsAdded = conversationIds.Where(id => !stateRow.ObservableConversationIds.Contains(id)).ToList();
                if (conversationsAdded.Any())
                {
                    stateRow.ObservableConversationIds.AddAll(conversationsAdded);
                    updateOccurred = true;
                }
                // May set MaxAllowedConversations from the employee's workload, then call costing
                // fields are updated from the rate, establish time and toll-fraud flag.
                UpdateMaxAgentWorkLoad(stateRow, agentRow, ref updateOccurred);
                CallCostingSetup(stateRow, stats.Rate, stats.CallEstablishedOn, stats.IsTollFraud, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.ClassificationCodeEnteredColumn, stats.ClassificationCodeEntered, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.AvailableToRouteToColumn, stats.AvailableToRouteTo, ref updateOccurred);
                UpdateField(stateRow, agentStateTable.IsLoggedInExternallyColumn, stats.IsExternal, ref updateOccurred);

                // IM state comes from a separate provider keyed by the state row's Pkey, not from
                // the event stats.
                UpdateField(stateRow, agentStateTable.IMStateColumn, IMStateProvider.Instance.GetIMStateForEmployeeID(stateRow.Pkey), ref updateOccurred);

                // IM state values -1 and 1 add the device key to mAgentPresenceGuids through
                // AddPkeyToUnknownList.
                if (stateRow.IMState == -1 ||
                    stateRow.IMState == 1)
                {
                    AddPkeyToUnknownList(mAgentPresenceGuids, args.DevicePKey);
                }

                // Cancelling when no field changed discards the open edit, leaving the row as it
                // was.
                if (updateOccurred)
                    stateRow.EndEdit();
                else
                    stateRow.CancelEdit();
            }
        }

        /// <summary>
        /// Rewrites the extension row's EventState with the presence-adjusted state. Queue presence
        /// is true when ObservablePresentInGroups has any entries. No BeginEdit/EndEdit is used
        /// here, and the local change flag is not read afterwards.
        /// </summary>
        private static void UpdateExtensionStatePresenceState(ApplicationData.ExtensionStateRow stateRow)
        {
            bool updateOccurred = false;
            UpdateField(stateRow,
                        ((ApplicationData.ExtensionStateDataTable)stateRow.Table).EventStateColumn,
                        (sbyte)GetExtensionPresenceState((eAGENT_STATES)stateRow.EventState,
                                                         !stateRow.ObservablePresentInGroups.IsNullOrEmpty(),
                                                         stateRow.IsQueueMember),
                        ref updateOccurred);
        }

        /// <summary>
        /// Maps only three cases and returns all other states unchanged. Idle becomes
        /// logged-in-not-present for a queue member present in no queue. Logged-in-not-present goes
        /// back to idle when the extension is no longer a queue member or is present in some queue.
        /// For example, idle with isQueueMember true and presentInQueues false returns
        /// logged-in-not-present.
        /// </summary>
        private static eAGENT_STATES GetExtensionPresenceState(eAGENT_STATES cccState, bool presentInQueues, bool isQueueMember)
        {
            if (cccState == eAGENT_STATES.eAGENT_STATE_EXT_IDLE && isQueueMember && !presentInQueues)
                return eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT;
            if (cccState == eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT && !isQueueMember)
                return eAGENT_STATES.eAGENT_STATE_EXT_IDLE;
            if (cccState == eAGENT_STATES.eAGENT_STATE_EXT_LOGGED_IN_NOT_PRESENT && presentInQueues)
                return eAGENT_STATES.eAGENT_STATE_EXT_IDLE;
            return cccState;
        }

        /// <summary>
        /// Converts the raw event state into two stored values: CurrentState, via ToCurrentState
        /// with the multimedia flag, and EventState, the CCC form of that current state. The caller
        /// must already have written MakeBusyCode, because it is read here.
        /// </summary>
        private static void UpdateAgentState(ApplicationData.AgentStateRow stateRow, AgentStates agentState, ref bool updateOccurred)
        {
            var isOnMultiMediaApp = !stateRow.ObservablePresentInGroups.IsNullOrEmpty();
            var adjustedState = agentState;
            // Make busy with a negative make-busy code, including the -99 "no code", was set by
            // the system, not by the agent (as UpdateEmployeeState reports it).
            if (agentState == AgentStates.MKB && stateRow.MakeBusyCode < 0)
                adjustedState = AgentStates.SystemMKB;
            // isOnMultiMediaApp is true when the agent's PresentInGroups collection has any
            // entries.
            var curState = adjustedState.ToCurrentState(isOnMultiMediaApp);
            var cccState = curState.ToCccAgentState();
            var agentStateTable = (ApplicationData.AgentStateDataTable)stateRow.Table;
            UpdateField(stateRow, agentStateTable.CurrentStateColumn, (int)curState, ref updateOccurred);
            UpdateField(stateRow, agentStateTable.EventStateColumn, (int)cccState, ref updateOccurred);
        }

        /// <summary>
        /// Picks the agent's max concurrent contacts from the employee's workload. Only accessible
        /// workload media rows for that workload whose media type fits this media server's node
        /// type are considered. With no employee, workload or media server nothing changes.
        /// </summary>
        private void UpdateMaxAgentWorkLoad(ApplicationData.AgentStateRow stateRow, ApplicationData.tblConfig_AgentRow agentRow, ref bool updateOccurred)
        {
            var mediaServerRow = agentRow.tblEnterpriseConfig_NodeRow;
            var employeeRow = agentRow.tblConfig_EmployeeRow;
            var workload = employeeRow == null ? null : employeeRow.tblConfig_WorkLoadRow;
            if (workload != null && mediaServerRow != null)
            {
                var matchingMedia = mConfig.tblConfig_WorkLoadMediaType
                    .Where(DataSetUtil.IsAccessible)
                    .Where(row => row.WorkLoadID == workload.Pkey)
                    .Where(row => WorkLoadTypeMatchesMediaServerType(row, mediaServerRow))
                    .ToList();
                // No match is logged and MaxAllowedConversations keeps its previous value. With
                // several matches, the first in table order wins.
                if (!matchingMedia.Any())
                {
                    Logger.Log(this, Level.Verbose, "No work load media types found for {0}-{1}", (NodeTypes)mediaServerRow.FKNodeType, workload.Pkey);
                    return;
                }
                else if (matchingMedia.Count > 1)
                    Logger.Log(this, Level.Verbose, "Multiple media types found for {0}-{1}.  Choosing the first one.", (NodeTypes)mediaServerRow.FKNodeType, workload.Pkey);

                UpdateField(stateRow, mConfig.AgentState.MaxAllowedConversationsColumn, matchingMedia.First().MaxContacts, ref updateOccurred);
            }
        }

        /// <summary>
        /// Each workload media option maps to a fixed set of media server node types from
        /// MediaServerCollection. An unrecognized option throws ArgumentOutOfRangeException, which
        /// surfaces while UpdateMaxAgentWorkLoad enumerates its query.
        /// </summary>
        private static bool WorkLoadTypeMatchesMediaServerType(ApplicationData.tblConfig_WorkLoadMediaTypeRow row, ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow)
        {
            var workLoadMediaType = (WorkLoadMediaOptions)row.MediaType;
            var mediaServerType = (NodeTypes)mediaServerRow.FKNodeType;
            switch (workLoadMediaType)
            {
                case WorkLoadMediaOptions.Voice:
                    return MediaServerCollection.VoiceNodeTypes.Contains(mediaServerType);
                case WorkLoadMediaOptions.Chat:
                    return MediaServerCollection.ChatNodeTypes.Contains(mediaServerType);
                case WorkLoadMediaOptions.Email:
                    return MediaServerCollection.EmailNodeTypes.Contains(mediaServerType);
                case WorkLoadMediaOptions.OpenMedia:
                    return MediaServerCollection.OpenMediaNodeTypes.Contains(mediaServerType);
                case WorkLoadMediaOptions.SMS:
                    return MediaServerCollection.SMSNodeTypes.Contains(mediaServerType);
                default:
                    throw new ArgumentOutOfRangeException($"Unknown work load media type option encountered:  {workLoadMediaType}");
            }
        }

        /// <summary>
        /// Updates the agent's shift row only when one exists for the device key. The shift's
        /// AgentState is copied from the AgentState row's EventState written just before, so this
        /// runs after UpdateAgentState.
        /// </summary>
        private void UpdateAgentShift(AgentStateChangedEventArgs args)
        {
            var stats = args.Stats;
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            var stateRow = mConfig.AgentState.FindByPkey(args.DevicePKey);
            var shiftRows = mConfig.AgentShift.FindByPkey(args.DevicePKey);
            if (shiftRows != null)
            {
                var mediaServerRow = agentRow.tblEnterpriseConfig_NodeRow;
                shiftRows.BeginEdit();
                shiftRows.AgentState = stateRow.EventState;
                shiftRows.Extension = args.Stats.Extension;
                shiftRows.EventStartedAt = args.Stats.EventStartedAt;
                // Time in state is worked out from the media server and the event start time for
                // the state just copied, and it then drives the current-state time columns of the
                // shift row.
                var timeInState = GetTimeInState(mediaServerRow, stats.EventStartedAt, (eAGENT_STATES)shiftRows.AgentState);
                UpdateAgentShiftCurrentStateTimeColumns(shiftRows, (eAGENT_STATES)shiftRows.AgentState, timeInState);
                shiftRows.EndEdit();
            }
        }
    }
}
