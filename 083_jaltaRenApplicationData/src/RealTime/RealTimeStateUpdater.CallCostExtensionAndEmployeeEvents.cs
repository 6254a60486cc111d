/*
 * Applies real-time events about extensions, employees, employee shift days, presence and agent
 * shifts to rows of the in-memory `ApplicationData` set held in `mConfig`. Each event handler
 * passes its work to `Invoke`, and `CheckStats` drops events whose payload is null. Row updates
 * run inside `BeginEdit`. When an `updateOccurred` or `changed` flag shows a field moved, the edit
 * is committed with `EndEdit`; otherwise it is discarded with `CancelEdit`, though some shift and
 * presence paths always commit. Call costing is split in two. `CallCostingSetup` caches the row's
 * `Rate` in `mRateMap`, keyed by the row's `Pkey`, and zeroes the cost. `UpdateCallCost` later
 * prices the elapsed call from that cache and sets the toll fraud flag. Presence events update the
 * agent's group list and state first, because the shift rows copy that state afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using AgentStates = jaltaRen.BAL.DataAnalysis.AgentStates;
using System.Threading.Tasks;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// Updates jaltaRen configuration data state based on cccMonitor events
    /// </summary>
    internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        //Agent Stats Update
        private static void UpdateAgentShiftCurrentStateTimeColumns(ApplicationData.AgentShiftRow shiftRow, eAGENT_STATES cccState, TimeSpan timeInState)
        {
            // Convert to Seconds, for now
            if (timeInState.Milliseconds != 0)
            {
                // Rebuilds the span from its hours, minutes and seconds, so the millisecond part
                // is dropped. For example, 00:01:05.750 becomes 00:01:05 before it is stored in
                // the talk or idle column.
                timeInState = new TimeSpan(timeInState.Hours, timeInState.Minutes, timeInState.Seconds);
            }

            // Make sure timeInState is not negative
            if (timeInState < TimeSpan.Zero)
            {
                timeInState = TimeSpan.Zero;
            }

            // Only one of talk or idle duration is non-zero at a time. Call states fill talk,
            // IDLE and the make busy states fill idle, and any other state zeroes both.
            switch (cccState)
            {
                case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD:
                case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD:
                case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT:
                case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD:
                case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD:
                case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT:
                case eAGENT_STATES.eAGENT_STATE_VOICE_RINGING:
                    shiftRow.AgentStateTalkDuration = timeInState;
                    shiftRow.AgentStateIdleDuration = TimeSpan.Zero;
                    break;
                case eAGENT_STATES.eAGENT_STATE_VOICE_IDLE:
                case eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY:
                case eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY:
                    shiftRow.AgentStateTalkDuration = TimeSpan.Zero;
                    shiftRow.AgentStateIdleDuration = timeInState;
                    break;
                default:
                    shiftRow.AgentStateTalkDuration = TimeSpan.Zero;
                    shiftRow.AgentStateIdleDuration = TimeSpan.Zero;
                    break;
            }
        }
        /// <summary>
        /// Shared null guard for every event payload. The row work in `goodStatsAction` runs only
        /// when `stats` is non-null; otherwise a warning naming `deviceId` is logged and no row is
        /// touched.
        /// </summary>
        private static void CheckStats(Guid deviceId, object stats, Action goodStatsAction)
        {
            if (null != stats)
            {
                goodStatsAction();
            }
            else
            {
                Logger.Log(Level.WARN, new Token(typeof(RealTimeStateUpdater)), "Received null states for device {0}", deviceId);
            }
        }

        #region Card Monitor data state updating
        /// <summary>
        /// An empty `rateId` is turned into a null `Rate` instead of being looked up. In the
        /// overload below, a null rate removes any cached rate for the row, so `UpdateCallCost`
        /// stops pricing it.
        /// </summary>
        private void CallCostingSetup(DataRow stateRow, Guid rateId, DateTime callEstablishedOn, bool isTollFraud,
            ref bool updateOccurred)
        {
            Logger.Log(this, Level.DEBUG, "CardMonitorState - CallCostingSetup - Received rate id {0} for device with id {1}",
                rateId, GetIdFrom(stateRow));
            var rate = rateId == Guid.Empty ? null : Rate.GetByID(rateId);
            CallCostingSetup(stateRow, rate, callEstablishedOn, isTollFraud, ref updateOccurred);
        }

        /// <summary>
        /// Resets call costing for one state row at the start of a call. The old `mRateMap` entry
        /// is always removed, and a new one is stored only for a non-null rate. The start time and
        /// toll-fraud flag are written, and the cost is set back to zero so it stays at zero until
        /// the next `UpdateCallCost` pass. All three writes go through `UpdateField`, so they feed
        /// the caller's `updateOccurred` flag.
        /// </summary>
        private void CallCostingSetup(DataRow stateRow, Rate rate, DateTime callEstablishedOn, bool isTollFraud,
            ref bool updateOccurred)
        {
            Guid id = GetIdFrom(stateRow);
            if (mRateMap.ContainsKey(id))
            {
                mRateMap.Remove(id);
            }

            if (null != rate)
            {
                mRateMap[id] = rate;
            }

            UpdateField(stateRow, mCallEstablishedOn, callEstablishedOn, ref updateOccurred);
            UpdateField(stateRow, mIsTollFraud, isTollFraud, ref updateOccurred);
            ClearCallCost(stateRow, ref updateOccurred);
        }

        /// <summary>
        /// Writes zero to the cost column through `UpdateField`, so a row that already held zero
        /// does not count as changed.
        /// </summary>
        private static void ClearCallCost(DataRow stateRow, ref bool updateOccurred)
        {
            UpdateField(stateRow, mCallCost, decimal.Zero, ref updateOccurred);
        }

        /// <summary>
        /// Both extension and employee state rows are read through their "Pkey" column. That value
        /// is the key `mRateMap` is indexed by.
        /// </summary>
        private static Guid GetIdFrom(DataRow stateRow)
        {
            return (Guid)stateRow["Pkey"];
        }

        /// <summary>
        /// Recomputes the running cost of a call only for rows that have a cached rate. The rate is
        /// asked to cost a call that began at `CallEstablishedOn` and has lasted until
        /// `currentTime`. For example, a start of 10:00:00 and a `currentTime` of 10:03:00 give a
        /// duration of three minutes. The row is written directly, with no edit bracket and no
        /// change flag.
        /// </summary>
        private void UpdateCallCost(DataRow stateRow, DateTime currentTime)
        {
            Rate rate;
            Guid id = GetIdFrom(stateRow);
            if (mRateMap.TryGetValue(id, out rate))
            {
                var callEstablishedOn = (DateTime)stateRow[mCallEstablishedOn];
                decimal callCost = rate.CostCall(callEstablishedOn, currentTime - callEstablishedOn);
                stateRow[mCallCost] = callCost;

                // Calculate IsTollFraud status
                decimal tollFraudThreshold = mConfig.tblEnterpriseConfig_Enterprise.GetTollFraudThreshold();
                // The toll-fraud flag is sticky: once true it stays true for the call. It turns on
                // when the cost exceeds the enterprise threshold, and only if that threshold is
                // positive. For example, with a threshold of 50 a cost of 50.01 sets it. With a
                // threshold of 0 or less, cost never sets it.
                stateRow[mIsTollFraud] = (bool)stateRow[mIsTollFraud] ||
                    (callCost > tollFraudThreshold && tollFraudThreshold > decimal.Zero);
            }
        }
        #endregion
        //Extension State Updates
        #region Extension Event Handling
        private void InvokeExtensionStateChanged(object sender, ExtensionStateChangedEventArgs args)
        {
            // Hands the event to `Invoke` instead of handling it on the raising thread; every
            // event handler in this class follows the same pattern.
            Invoke(() => OnExtensionStateChanged(args));
        }

        private void OnExtensionStateChanged(ExtensionStateChangedEventArgs args)
        {
            var stats = args.Stats;
            CheckStats(args.DevicePKey, stats, () =>
            {
                // Events for an extension with no `ExtensionState` row are ignored.
                var stateRow = mConfig.ExtensionState.FindByPkey(args.DevicePKey);

                if (null != stateRow)
                {
                    // All field writes below are buffered in this edit. The `updateOccurred` flag
                    // decides at the end whether they are committed or cancelled.
                    stateRow.BeginEdit();
                    bool updateOccurred = false;

                    // The agent is the one the row is linked to (AgentState_ExtensionState).
                    bool hasAssociatedAgent = !stateRow.IsFKAgentNull() && stateRow.AgentStateRow != null;
                    // `Guid.Empty` stands for "no agent". It is also what drives the clearing of a
                    // dangling `FKAgent` further down.
                    Guid agentId = hasAssociatedAgent ? stateRow.FKAgent : Guid.Empty;
                    string currentOccupiedCallId = stats.GlobalCallID;
                    bool onCamp = hasAssociatedAgent && agentId != Guid.Empty && (AgentStates)stats.EventState == AgentStates.CampOn;
                    // The extension state is derived differently when an agent is linked. Group
                    // presence counts only when the row's observable group list is non-empty.
                    eAGENT_STATES extensionState = GetExtensionState((AgentStates)stats.EventState, hasAssociatedAgent, !stateRow.ObservablePresentInGroups.IsNullOrEmpty());
                    var mediaServerRow = stateRow.GetConfigRow()?.tblEnterpriseConfig_NodeRow;
                    // `TimeSpan.MinValue` marks an unknown time in state when the extension has no
                    // config row or no media server node.
                    TimeSpan timeSpentInCurrentState = mediaServerRow == null ? TimeSpan.MinValue
                        : GetTimeInState(mediaServerRow, stats.EventStartedAt, extensionState);

                    var table = (ApplicationData.ExtensionStateDataTable)stateRow.Table;
                    // The call is costed from its rate; UpdateCallCost fills the cost in on each tick.
                    CallCostingSetup(stateRow, stats.Rate, stats.CallEstablishedOn, stats.IsTollFraud, ref updateOccurred);
                    UpdateField(stateRow, table.EventStateColumn, extensionState, ref updateOccurred);
                    UpdateField(stateRow, table.TimeInStateColumn, timeSpentInCurrentState, ref updateOccurred);
                    // A null call id is stored as an empty string, so a cleared call compares
                    // equal across events and does not keep flagging a change.
                    UpdateField(stateRow, table.AcdIdColumn, currentOccupiedCallId ?? string.Empty, ref updateOccurred);
                    // A row whose `FKAgent` is set but points to no loaded agent state, or that
                    // holds `Guid.Empty`, gets its foreign key cleared. Because this bypasses
                    // `UpdateField`, the change flag is set by hand.
                    if (agentId == Guid.Empty && !stateRow.IsFKAgentNull())
                    {
                        stateRow.SetFKAgentNull();
                        updateOccurred = true;
                    }
                    UpdateField(stateRow, table.EventStartedAtColumn, stats.EventStartedAt, ref updateOccurred);
                    UpdateField(stateRow, table.LastDeviceUpdateColumn, DateTime.UtcNow, ref updateOccurred);
                    // With an agent linked, the raw event state is stored; without one, the
                    // derived extension state is stored. Both are kept as an int.
                    UpdateField(stateRow, table.AgentStateColumn, (int)(hasAssociatedAgent ? (eAGENT_STATES)stats.EventState : extensionState), ref updateOccurred);

                    // Makes sure the extension has one `tblAlarmInfo` row for each active alarm
                    // group, unless this event asks for alerts to be ignored.
                    if (!stats.AlertsIgnored)
                    {
                        // here we check if we have alarms for each alarm group, if not we will populate the necessary rows
                        var alarmGroups = mConfig.tblConfig_AlarmGroup.GetActiveAlarmGroups();
                        foreach (var alarmGroup in alarmGroups)
                        {
                            // Matches an existing alarm row for this extension by alarm group key,
                            // so repeated events never add a second row for the same group.
                            var alarmRow =
                                stateRow.GettblAlarmInfoRows()
                                        .FirstOrDefault(code => code.FKAlarmGroup.Equals(alarmGroup.Pkey));

                            if (null == alarmRow)
                            {
                                // A new alarm row starts as `AL_OK`, stamped with the current UTC
                                // time. Adding it does not set `updateOccurred`, so alarm rows
                                // alone do not commit the state edit.
                                alarmRow = mConfig.tblAlarmInfo.NewtblAlarmInfoRow();
                                alarmRow.ExtensionPkey = stateRow.Pkey;
                                alarmRow.FKAlarmGroup = alarmGroup.Pkey;
                                alarmRow.AlarmStarted = DateTime.UtcNow;
                                alarmRow.AlarmCode = AlarmCondition.AL_OK;

                                mConfig.tblAlarmInfo.AddtblAlarmInfoRow(alarmRow);
                            }
                        }
                    }

                    // Only a committed change raises `Updated` and refreshes `ExtensionNow`.
                    // `Updated` runs through `Task.Run`, so this handler continues without waiting
                    // for subscribers.
                    if (updateOccurred)
                    {
                        stateRow.EndEdit();
                        if (null != Updated)
                        {
                            Task.Run(() => Updated.Invoke(this, args));
                        }
                        UpdateExtensionNowFromState(stateRow);
                    }
                    else
                    {
                        stateRow.CancelEdit();
                    }
                }
            });
        }

        /// <summary>
        /// Copies display fields from an extension state row into the matching `ExtensionNow` row,
        /// if one exists; nothing is created when none exists. The copy runs inside its own edit
        /// and is committed every time.
        /// </summary>
        private void UpdateExtensionNowFromState(ApplicationData.ExtensionStateRow stateRow)
        {
            var extensionNowRow = mConfig.ExtensionNow.FindByPkey(stateRow.Pkey);
            if (null != extensionNowRow)
            {
                extensionNowRow.BeginEdit();
                extensionNowRow.Pkey = stateRow.Pkey;
                extensionNowRow.ExtensionName = stateRow.Name;
                extensionNowRow.FKMediaServer = stateRow.FKNode;
                extensionNowRow.State = stateRow.EventState;
                extensionNowRow.Reporting = stateRow.Reporting;
                extensionNowRow.IsSecondary = stateRow.IsSecondary;
                extensionNowRow.PresentInQueues = stateRow.ObservablePresentInGroups;
                extensionNowRow.EndEdit();
            }
        }
        /// <summary>
        /// Resolves an IM presence state in priority order. First comes the employee of the linked
        /// agent, then the single employee assigned to the extension, then the extension's own
        /// `Reporting` value. Zero or several employee members fall through to the extension
        /// lookup.
        /// </summary>
        private int GetIMStateForExtension(Guid aExtensionId, Guid aAgentId)
        {
            // check for an associated agent
            if (aAgentId != Guid.Empty)
            {
                var agentRow = mConfig.tblConfig_Agent.FindByPkey(aAgentId);
                if (null != agentRow && !agentRow.IsFKEmployeeNull())
                {
                    return IMStateProvider.Instance.GetIMStateForEmployeeID(agentRow.tblConfig_EmployeeRow.Pkey);
                }
            }

            // check for an employee assigned to the extension
            var extensionRow = mConfig.tblConfig_Extension.FindByPkey(aExtensionId);
            var extEmpMembers = extensionRow.GettblConfig_EmployeeExtensionMembersRows();
            if (null != extEmpMembers && extEmpMembers.Length == 1)
            {
                return IMStateProvider.Instance.GetIMStateForEmployeeID(extEmpMembers[0].FKEmployee);
            }

            // no joy, go with extension
            return IMStateProvider.Instance.GetIMStateForExtension(extensionRow.Reporting);
        }

        /// <summary>
        /// Measures time in state against the media server node's clock, not local time. For
        /// example, a `NodeTime` of 12:05:30 and an event start of 12:04:00 give 00:01:30. It
        /// returns the `TimeSpan.MinValue` marker when the node time is null, the start is
        /// `DateTime.MinValue`, or the state is in `mIgnoreTimeInState`.
        /// </summary>
        private static TimeSpan GetTimeInState(ApplicationData.tblEnterpriseConfig_NodeRow mediaServerRow, DateTime eventStartedAt, eAGENT_STATES eventState)
        {
            var stateRow = mediaServerRow.GetStateRow();
            return stateRow.IsNodeTimeNull() || eventStartedAt == DateTime.MinValue || mIgnoreTimeInState.Contains(eventState)
                ? TimeSpan.MinValue
                : stateRow.NodeTime - eventStartedAt;
        }

        /// <summary>
        /// With an agent, the BAL state is mapped to a `CurrentState` that takes group presence
        /// into account, then to the ccc agent state. Without an agent, the value is cast through
        /// `sbyte` to `eAGENT_STATES` and mapped to an extension voice state.
        /// </summary>
        private static eAGENT_STATES GetExtensionState(AgentStates balState, bool hasAssociatedAgent, bool presentInGroups)
        {
            return hasAssociatedAgent
                ? StateUtil.ToCccAgentState(StateUtil.ToCurrentState(balState, presentInGroups)) // has agent
                : StateUtil.GetExtensionFromVoiceState((eAGENT_STATES)(sbyte)balState);
        }
        #endregion
        //Employee State Updates
        #region Employee Event Handling
        private void InvokeEmployeeStateChanged(object sender, EmployeeStateChangedEventArgs args)
        {
            // Defers employee state events to `Invoke`, like the other handlers.
            Invoke(() => OnEmployeeStateChanged(args));
        }

        private void OnEmployeeStateChanged(EmployeeStateChangedEventArgs args)
        {
            var stats = args.Stats;
            CheckStats(args.DevicePKey, stats, () =>
            {
                // Employee state events are keyed by the employee state row's `Pkey`; events for
                // unknown employees are dropped.
                var row = mConfig.EmployeeState.FindByPkey(args.DevicePKey);
                if (row != null)
                {
                    row.BeginEdit();

                    var changed = false;
                    var p = mConfig.EmployeeState;
                    UpdateField(row, p.ExtensionColumn, stats.Extension, ref changed);
                    UpdateField(row, p.PathColumn, stats.Path, ref changed);
                    UpdateField(row, p.AvailableStateColumn, stats.AvailableState, ref changed);
                    UpdateField(row, p.EventStartedAtColumn, stats.EventStartedAt, ref changed);
                    UpdateField(row, p.AgentIDColumn, stats.AgentID, ref changed);
                    ApplicationData.tblConfig_AgentRow agentRow;

                    // Only one of make-busy or do-not-disturb is active at a time. The inactive
                    // pair is set to `Guid.Empty` and -99. The active pair is resolved from
                    // `ReasonCodeIfMakeBusyOrDnd` in the matching reason-code table. Its code is
                    // the `Reporting` text parsed as `sbyte`, for example "12" gives 12. It falls
                    // back to -99 when the reason is not found or the text does not parse, for
                    // example "300", which is beyond the `sbyte` range.
                    if (stats.ReasonCodeIsMkb)
                    {
                        UpdateField(row, p.DoNotDisturbIdColumn, Guid.Empty, ref changed);
                        UpdateField(row, p.DNDCodeColumn, (sbyte)-99, ref changed);
                        var mb = mConfig.tblConfig_MakeBusyReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
                        UpdateField(row, p.MakeBusyIdColumn, mb == null ? Guid.Empty : mb.Pkey, ref changed);
                        UpdateField(row, p.MakeBusyCodeColumn, mb == null || !sbyte.TryParse(mb.Reporting, out sbyte id) ? (sbyte)-99 : id, ref changed);
                    }
                    else
                    {
                        UpdateField(row, p.MakeBusyIdColumn, Guid.Empty, ref changed);
                        UpdateField(row, p.MakeBusyCodeColumn, (sbyte)-99, ref changed);
                        var mb = mConfig.tblConfig_DNDReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
                        UpdateField(row, p.DoNotDisturbIdColumn, mb == null ? Guid.Empty : mb.Pkey, ref changed);
                        UpdateField(row, p.DNDCodeColumn, mb == null || !sbyte.TryParse(mb.Reporting, out sbyte id) ? (sbyte)-99 : id, ref changed);
                    }

                    // Must run after the make-busy code is written, because `UpdateEmployeeState`
                    // reads `MakeBusyCode` from this row to choose between make-busy and system
                    // make-busy.
                    UpdateEmployeeState(row, stats, ref changed);

                    Logger.Log(this, Level.Debug, "Setting employee [{0}] state to {1}", row.Reporting, (CurrentState)row.CurrentState);

                    // The agent is looked up only when the row now holds a non-empty `AgentID`,
                    // which the earlier `UpdateField` copied from the event.
                    agentRow = null;
                    if (row.AgentID != Guid.Empty)
                    {
                        agentRow = mConfig.tblConfig_Agent.FindByPkey(stats.AgentID);
                    }

                    if (agentRow != null)
                    {
                        var mediaServerNode = agentRow.tblEnterpriseConfig_NodeRow;
                        // Uses the `EventState` just set by `UpdateEmployeeState`, so states
                        // listed in `mIgnoreTimeInState` get the `MinValue` marker.
                        UpdateField(row, p.TimeInStateColumn, GetTimeInState(mediaServerNode, stats.EventStartedAt, (eAGENT_STATES)row.EventState), ref changed);
                        // DND notes are kept from the event's `Misc` text only when the agent's
                        // node reports `IsCallator()`; otherwise they are cleared.
                        UpdateField(row, p.DNDNotesColumn, mediaServerNode.IsCallator() ? stats.Misc : string.Empty, ref changed);
                        UpdateField(row, p.AgentMediaServerIdColumn, mediaServerNode.Pkey, ref changed);
                    }
                    else
                    {
                        // Without an agent, the time in state falls back to the `MinValue` marker
                        // and the notes are cleared. The media server id column keeps its previous
                        // value.
                        UpdateField(row, p.TimeInStateColumn, TimeSpan.MinValue, ref changed);
                        UpdateField(row, p.DNDNotesColumn, string.Empty, ref changed);
                    }

                    UpdateField(row, p.IsSecondaryColumn, stats.IsOnSecondaryMedia, ref changed);
                    UpdateField(row, p.CallerNameColumn, stats.CallerName ?? string.Empty, ref changed);
                    UpdateField(row, p.CallerPhoneNumberColumn, stats.CallerNumber ?? string.Empty, ref changed);
                    UpdateField(row, p.DNISColumn, stats.DialedDigits ?? string.Empty, ref changed);
                    UpdateField(row, p.CollectedDigitsColumn, stats.CollectedDigits ?? string.Empty, ref changed);

                    // Call costing
                    CallCostingSetup(row, stats.Rate, stats.CallEstablishedOn, stats.IsTollFraud, ref changed);

                    UpdateField(row, p.IMStateColumn, IMStateProvider.Instance.GetIMStateForEmployeeID(args.DevicePKey), ref changed);
                    // Employees whose IM state comes back as -1 or 1 are recorded in
                    // `mEmployeePresenceGuids`, at most once each.
                    if (row.IMState == -1 || row.IMState == 1)
                    {
                        AddPkeyToUnknownList(mEmployeePresenceGuids, args.DevicePKey);
                    }

                    // As with extensions, `Updated` is raised on the thread pool only after a
                    // committed change.
                    if (changed)
                    {
                        row.EndEdit();
                        if (null != Updated)
                        {
                            Task.Run(() => Updated.Invoke(this, args));
                        }
                    }
                    else
                    {
                        row.CancelEdit();
                    }
                }
            });
        }

        /// <summary>
        /// Stores both the `CurrentState` and its ccc agent state equivalent as ints. For example,
        /// an event that maps to `MakeBusy` while `MakeBusyCode` holds the -99 fallback is stored
        /// as `SystemMakeBusy` instead.
        /// </summary>
        private static void UpdateEmployeeState(ApplicationData.EmployeeStateRow stateRow, EmployeeStateData stats, ref bool updateOccurred)
        {
            var table = (ApplicationData.EmployeeStateDataTable)stateRow.Table;
            // Group presence is taken from the event's group list, not from the row.
            bool presentInGroups = stats.GroupsPresentIn.Count > 0;
            CurrentState currentState = StateUtil.ToCurrentState((AgentStates)stats.EventState, presentInGroups);
            if (CurrentState.MakeBusy == currentState &&
                stateRow.MakeBusyCode < 0)
            {
                currentState = CurrentState.SystemMakeBusy;
            }
            UpdateField(stateRow, table.CurrentStateColumn, (int)currentState, ref updateOccurred);
            UpdateField(stateRow, table.EventStateColumn, (int)StateUtil.ToCccAgentState(currentState), ref updateOccurred);
        }
        #endregion
        //Employee Shift Updates
        #region Employee Shift Day Event Handling
        private static void AddPkeyToUnknownList(List<Guid> guidlist, Guid pkey )
        {
            // add to processing list, if not already there
            if (!guidlist.Exists(element => element.Equals(pkey)))
            {
                // Keeps the list free of duplicates by scanning it first, so a key reported many
                // times is added only once.
                Logger.Log(Level.DEBUG, "Adding to list: ", pkey);
                guidlist.Add(pkey);
            }
        }

        private void InvokeEmployeeShiftChanged(object sender, EmployeeShiftDayChangedEventArgs args)
        {
            // Defers shift-day events to `Invoke`, like the other handlers.
            Invoke(() => OnEmployeeShiftChanged(args));
        }

        private void OnEmployeeShiftChanged(EmployeeShiftDayChangedEventArgs args)
        {
            var stats = args.Stats;
            CheckStats(args.DevicePKey, stats, () =>
            {
                // Shift-day totals land on the same `EmployeeState` row as employee state events,
                // keyed by the event's device key.
                var stateRow = mConfig.EmployeeState.FindByPkey(args.DevicePKey);
                if (null != stateRow)
                {
                    stateRow.BeginEdit();
                    bool updateOccurred = false;

                    var table = mConfig.EmployeeState;

                    // Today's first login and last logout are copied from the event as given.
                    UpdateField(stateRow,
                        table.FirstAgentLoginTimeTodayColumn,
                        stats.Login,
                        ref updateOccurred);
                    UpdateField(stateRow,
                        table.LastAgentLogoutTimeTodayColumn,
                        stats.Logout,
                        ref updateOccurred);

                    #region Employee ACDConversations(ACD/OM/Chat/Email/SMS) Today
                    // Per-channel ACD conversation counts for today are copied straight from the
                    // event; each write can flag a change.
                    UpdateField(stateRow,
                        table.AcdChatConversationsTodayColumn,
                        stats.ACDCountChat,
                        ref updateOccurred);
                    UpdateField(stateRow,
                        table.AcdEmailConversationsTodayColumn,
                        stats.ACDCountEmail,
                        ref updateOccurred);
                    UpdateField(stateRow,
                        table.AcdOpenMediaConversationsTodayColumn,
                        stats.ACDCountOpenMedia,
                        ref updateOccurred);
                    UpdateField(stateRow,
                        table.AcdSmsConversationsTodayColumn,
                        stats.ACDCountSMS,
                        ref updateOccurred);
                    UpdateField(stateRow,
                        table.AcdVoiceConversationsTodayColumn,
                        stats.ACDCountVoice,
                        ref updateOccurred);
                    #endregion
                
                    // Unlike the employee state handler, a committed shift-day change raises no
                    // `Updated` event.
                    if (updateOccurred)
                    {
                        stateRow.EndEdit();
                    }
                    else
                    {
                        stateRow.CancelEdit();
                    }
                }
            });
        }
        #endregion
        //Agent Presence(Login/Logoff) Event Handling
        #region Presence Event Handling
        private void InvokePresenceChanged(object sender, PresenceEventArgs args)
        {
            // Defers presence events to `Invoke`, like the other handlers.
            Invoke(() => OnPresenceChanged(args));
        }

        private void OnPresenceChanged(PresenceEventArgs args)
        {
            // Order is important:
            UpdateAgentPresence(args);
            // The queue and agent shift rows copy `AgentState.EventState`. `UpdateAgentPresence`
            // may just have recomputed that value, so these calls must run after it.
            UpdateQueueAgentShift(args);
            UpdateAgentShift(args);
            // Extension presence is applied last, using the same delta as the agent.
            UpdateExtensionStatePresence(args);
        }

        /// <summary>
        /// Applies a presence delta to the extension's queue list. A Refresh action replaces the
        /// set, and other actions merge into it. For example, with {A,B} held, a Refresh carrying
        /// Join B and Join C leaves {B,C}. A non-Refresh Leave A on {A,B} leaves {B}. An empty
        /// result is written to `PresentInQueues` as null, so the next event starts a fresh
        /// collection.
        /// </summary>
        private void UpdateExtensionStatePresence(PresenceEventArgs args)
        {
            var stateRow = mConfig.ExtensionState.FindByPkey(args.DevicePKey);
            if (null != stateRow)
            {
                if (stateRow.IsPresentInQueuesNull())
                {
                    // A null column gets a fresh empty collection, so the merge below always has a
                    // list to work on.
                    stateRow.ObservablePresentInGroups = new ObservableCollection<Guid>();
                }
                var presentInGroups = stateRow.ObservablePresentInGroups;

                stateRow.BeginEdit();

                // clear list, if necessary
                if (args.Action == PresenceActionTypes.Refresh &&
                    presentInGroups.Any())
                {
                    // Refresh means the delta is the full new set, so the old groups are cleared
                    // first.
                    presentInGroups.Clear();
                }

                // Update groups extension is assigned to
                foreach (var item in args.Delta)
                {
                    // A Join adds a group only if it is absent, so a repeated Join is harmless. A
                    // Leave for a group that is not present does nothing.
                    if (item.Action == PresenceItemActionTypes.Join &&
                        !presentInGroups.Contains(item.Pkey))
                    {
                        presentInGroups.Add(item.Pkey);
                    }
                    else if (item.Action == PresenceItemActionTypes.Leave)
                    {
                        presentInGroups.Remove(item.Pkey);
                    }
                }

                // ensure the datatable column gets updated
                stateRow.PresentInQueues = presentInGroups.Any() ? presentInGroups : null;

                // We need to do this since Card Monitor is 
                // not updated when we login/logoff an agent
                // Jira: MTAIENG-5987

                // NOTE: If in future, the Presence data meaning is altered && 
                // Card Monitor is updated to capture AgentLogin/Logoff, please 
                // revert the change. Check MTAIENG-5987 and the next commit to 
                // remember the exact errors encountered before.
                UpdateExtensionStatePresenceState(stateRow);

                // This edit is always committed, with no change check, and `ExtensionNow` is
                // refreshed after it.
                stateRow.EndEdit();
                UpdateExtensionNowFromState(stateRow);
            }
        }

        /// <summary>
        /// Copies the agent's current `EventState` into each of its agent shift rows. An id with no
        /// agent config row gets no shift rows at all.
        /// </summary>
        private void UpdateAgentShift(PresenceEventArgs args)
        {
            var stateRow = mConfig.AgentState.FindByPkey(args.DevicePKey);
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            var shiftRows = agentRow == null
                ? new ApplicationData.AgentShiftRow[0]
                : stateRow.GetAgentShiftRows().Where(row => row != null).ToArray();

            // Update state of all shifts belonging to agent
            foreach (var shiftRow in shiftRows)
            {
                if (stateRow != null)
                {
                    shiftRow.BeginEdit();
                    bool updateOccurred = false;

                    // Commits only when the copied state actually differs from what the shift row
                    // already held.
                    UpdateField(shiftRow,
                        mConfig.AgentShift.AgentStateColumn,
                        stateRow.EventState,
                        ref updateOccurred);

                    if (updateOccurred)
                    {
                        shiftRow.EndEdit();
                    }
                    else
                    {
                        shiftRow.CancelEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Presence pass over the agent's queue shift rows. It copies the agent state and sets each
        /// queue's `Present` flag from the delta. This edit is always committed.
        /// </summary>
        private void UpdateQueueAgentShift(PresenceEventArgs args)
        {
            var stateRow = mConfig.AgentState.FindByPkey(args.DevicePKey);
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            var shiftRows = agentRow == null
                ? new ApplicationData.QueueAgentShiftRow[0]
                : stateRow.GetQueueAgentShiftRows().Where(row => row != null).ToArray();

            foreach (var shiftRow in shiftRows)
            {
                shiftRow.BeginEdit();

                if (args.Action == PresenceActionTypes.Refresh)
                {
                    // Under Refresh every queue starts out absent, and only groups in the delta
                    // become present again.
                    shiftRow.Present = false;
                }

                if (stateRow != null)
                {
                    // Refreshes the queue shift's agent state from the state row, which
                    // `UpdateAgentPresence` has already brought up to date.
                    shiftRow.AgentState = stateRow.EventState;
                }

                // Update groups extension is assigned to
                foreach (var item in args.Delta.Where(item => item.Pkey == shiftRow.PKGroup))
                {
                    // Only delta items for this row's group apply, and the last one wins. For
                    // example, Join then Leave for the same group leaves the row not present.
                    // Groups missing from the delta keep their flag, except after a Refresh reset.
                    shiftRow.Present = item.Action == PresenceItemActionTypes.Join;
                }

                // Committed every time, even when nothing changed.
                shiftRow.EndEdit();
            }
        }

        /// <summary>
        /// Merges the presence delta into the agent state's group list and then recomputes the
        /// agent state. Unknown agents are skipped. Creating the list, clearing it on Refresh,
        /// adding a group and any Leave all count as changes.
        /// </summary>
        private void UpdateAgentPresence(PresenceEventArgs args)
        {
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            if (agentRow != null)
            {
                var stateRow = agentRow.GetStateRow();
                stateRow.BeginEdit();

                bool updateOccurred = false;

                // A missing group list is replaced with an empty one, and that counts as a change
                // so the column gets written.
                if (stateRow.IsPresentInGroupsNull())
                {
                    stateRow.ObservablePresentInGroups = new ObservableCollection<Guid>();
                    updateOccurred = true;
                }
                var presentInGroups = stateRow.ObservablePresentInGroups;

                // clear list, if necessary
                if (args.Action == PresenceActionTypes.Refresh &&
                    presentInGroups.Any())
                {
                    // Refresh means the delta is the full new set, so the old groups are dropped
                    // first.
                    presentInGroups.Clear();
                    updateOccurred = true;
                }
                // Update groups agent is assigned to
                foreach (var item in args.Delta)
                {
                    if (item.Action == PresenceItemActionTypes.Join &&
                        !presentInGroups.Contains(item.Pkey))
                    {
                        // Adds the group only if it is not already in the list, so a repeated Join
                        // does not count as a change.
                        presentInGroups.Add(item.Pkey);
                        updateOccurred = true;
                    }
                    else if (item.Action == PresenceItemActionTypes.Leave)
                    {
                        presentInGroups.Remove(item.Pkey);
                        // A Leave counts as a change even when the group was not in the list.
                        updateOccurred = true;
                    }
                }

                // ensure the datatable column gets updated
                UpdateField(stateRow,
                    mConfig.AgentState.PresentInGroupsColumn,
                            presentInGroups,
                            ref updateOccurred);

                // We need to do this since Card Monitor is
                // not updated when we login/logoff an agent
                // Jira: MTAIENG-5987

                // NOTE: If in future, the Presence data meaning is altered && 
                // Card Monitor is updated to capture AgentLogin/Logoff, please 
                // revert the change. Check MTAIENG-5987 and the next commit to 
                // remember the exact errors encountered before.
                UpdateAgentState(stateRow, 
                    StateUtil.ToBalState(stateRow.GetCurrentState()), 
                    ref updateOccurred);

                // Before this check, `UpdateAgentState` was given the row's own current state,
                // converted back with `StateUtil.ToBalState`. It runs after the new group list is
                // stored and can also set `updateOccurred`.
                if (updateOccurred)
                {
                    stateRow.EndEdit();
                    // `AgentPresenceChanged` fires on this thread, and only after a committed
                    // change.
                    AgentPresenceChanged?.Invoke(this, args);
                }
                else
                {
                    stateRow.CancelEdit();
                }
            }
        }

        #endregion
        //Agent Shift Event Handling
        #region Agent Shift Event Handling
        private void InvokeAgentShiftChanged(object sender, AgentShiftEventArgs args)
        {
            // Defers agent shift events to `Invoke`, like the other handlers.
            Invoke(() => OnAgentShiftChanged(args));
        }

        private void OnAgentShiftChanged(AgentShiftEventArgs args)
        {
            AgentShiftData stats = args.Stats;
            // Agent-level shift totals are applied before the per-queue copies, and both are
            // skipped for a null payload.
            CheckStats(args.DevicePKey, stats, () =>
            {
                UpdateAgentShift(args);
                UpdateQueueAgentShift(args);
            });
        }

        /// <summary>
        /// Copies one agent's shift statistics into every one of its queue shift rows, so all
        /// queues of an agent carry the same totals. Agents with no config row are skipped. Each
        /// row is rewritten and committed on every event, with no change check and no notification.
        /// </summary>
        private void UpdateQueueAgentShift(AgentShiftEventArgs args)
        {
            var agentRow = mConfig.tblConfig_Agent.FindByPkey(args.DevicePKey);
            AgentShiftData stats = args.Stats;
            if (null != agentRow)
            {
                var stateRow = agentRow.GetStateRow();
                var shiftRows = stateRow.GetQueueAgentShiftRows();
                foreach (var shiftRow in shiftRows)
                {
                    shiftRow.BeginEdit();
                    shiftRow.ACDCount = stats.ACDCount;
                    shiftRow.ACDDuration = stats.ACDDuration;
                    shiftRow.DNDCount = stats.DNDCount;
                    shiftRow.DNDDuration = stats.DNDDuration;
                    shiftRow.HoldACDCount = stats.HoldACDCount;
                    shiftRow.HoldACDDuration = stats.HoldACDDuration;
                    shiftRow.HoldNonACDCount = stats.HoldNonACDCount;
                    shiftRow.HoldNonACDDuration = stats.HoldNonACDDuration;
                    shiftRow.HoldOutCount = stats.HoldOutCount;
                    shiftRow.HoldOutDuration = stats.HoldOutDuration;
                    shiftRow.LogOnTime = stats.LoginTime;
                    shiftRow.LogOffTime = stats.LogoutTime;
                    shiftRow.MKBCount = stats.MKBCount;
                    shiftRow.MakeBusyDuration = stats.MKBDuration;
                    shiftRow.NonACDCount = stats.NonACDCount;
                    shiftRow.NonACDDuration = stats.NonACDDuration;
                    shiftRow.OutCount = stats.OutCount;
                    shiftRow.OutDuration = stats.OutDuration;
                    shiftRow.ShiftDuration = stats.ShiftDuration;
                    shiftRow.ShortACDCount = stats.ShortACDCount;
                    shiftRow.WorkTimerDuration = stats.WTDuration;
                    shiftRow.AvgHandled = stats.AvgACDDuration;
                    // Calls per hour are derived by `CalculateCallsPerHour` from the whole stats
                    // object, not from the fields just copied.
                    shiftRow.CallsPerHour = CalculateCallsPerHour(stats);
                    // The guard reads the `ShiftDuration` set a few lines above. A zero or
                    // negative shift length stores 0 instead of calling
                    // `CalculateUnavailablePercent`.
                    shiftRow.AgentUnavailablePercent = shiftRow.ShiftDuration > TimeSpan.Zero ? CalculateUnavailablePercent(stats) : 0;
                    shiftRow.IsSecondary = stats.IsOnSecondaryMedia;
                    shiftRow.Occupancy = stats.Occupancy;
                    shiftRow.LoggedInNotPresentDuration = stats.LoggedInNotPresentDuration;
                    // External handle time sums the ACD, non-ACD and outbound external durations.
                    // For example, 120 s, 30 s and 45 s give 195 s.
                    shiftRow.ExternalHandleDuration = stats.ExternalACDDuration + stats.ExternalNonACDDuration + stats.ExternalOutboundDuration;
                    // External inbound counts combine the ACD and non-ACD calls. Outbound is kept
                    // separately below.
                    shiftRow.ExternalInboundCount = stats.ExternalACDCount + stats.ExternalNonACDCount;
                    shiftRow.ExternalOutboundCount = stats.ExternalOutboundCount;
                    shiftRow.EndEdit();
                }
            }
        }
        #endregion
    }
}
