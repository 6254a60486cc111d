/*
 * Looks up live values for display variables. Given an eVARIABLE_NAME and a device Guid, it finds
 * the matching row in one of the typed ApplicationData tables: agent and employee config and
 * state, agent shift, extension state, queue and queue-group "now" tables, or the per-interval
 * queue table. It then reads one field from that row. When no row or field is available, it
 * returns a fixed fallback that depends on the field's kind. Three companion switches map the same
 * names to a table name, a DataTable and a column name string. The only shared state is the
 * ApplicationData reference given at construction and a small dictionary of fixed values that is
 * checked before any table is read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace jaltaRen.BAL.MessageDefinition
{
    /// <summary>
    /// Stateless apart from the data reference and the fixed-value dictionary. Each call reads the
    /// tables as they are at that moment, so repeated calls reflect rows added, changed or removed
    /// in between. Its four public lookups are independent and can be called in any order.
    /// </summary>
    public class VariableValueMappings : IVariableValueMappings
    {
        /// <summary>
        /// Variables listed here never reach the switch in GetValueForVariable. They always return
        /// the stored object, so a case for one of these names inside the switch would never run.
        /// The (int) casts make the boxed value an int.
        /// </summary>
        readonly Dictionary<eVARIABLE_NAME, object> mDepricatedVariableDefaultValueDictionary = new Dictionary<eVARIABLE_NAME, object>
        {
			{eVARIABLE_NAME.qDataRemoteCallsWaitingCount, (int)-1},			
			{eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount, (int)-1},	
		};

        /// <summary>
        /// The single data source for every lookup in this class. It is set once in the constructor
        /// and never reassigned, because it is readonly.
        /// </summary>
        readonly ApplicationData mCccData;

        /// <summary>
        /// Keeps the given ApplicationData for later lookups. The constructor does no work of its
        /// own; every table access waits until a Get method is called.
        /// </summary>
        public VariableValueMappings(ApplicationData dsCCC)
        {
            mCccData = dsCCC;
        }

        /// <summary>
        /// Convenience overload for variables that are not tied to a reporting interval.
        /// </summary>
        public object GetValueForVariable(Guid deviceID, eVARIABLE_NAME variableName)
        {
            // Passes -1 as the interval. Only the Q By Period cases read the interval, so for
            // every other variable this overload gives the same result as the three-argument form.
            return this.GetValueForVariable(deviceID, -1, variableName);
        }

        /// <summary>
        /// Returns the value for one variable of one device as a boxed object. It first checks the
        /// fixed-value dictionary, then runs one switch case. The case does a key lookup in a table
        /// and either reads a field or falls back to a type-specific placeholder. Any name that is
        /// in neither the dictionary nor the switch returns null, because the switch has no
        /// default.
        /// </summary>
        public object GetValueForVariable(Guid deviceID, int interval, eVARIABLE_NAME variableName)
        {
            // Declared as the DataRow base type so that any case can store any table's typed row
            // here. The case then tests the concrete type with `is` before reading its field.
            DataRow row;
            // Starts as null and stays null for unhandled variable names. Callers must expect null
            // in addition to the per-type fallbacks.
            object value = null;
            // Read once per call, before the switch, even for variables that never format a name.
            // The result is passed as the second argument to GetAgentName and GetEmployeeName.
            var sortFullName = jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState.GetGlobalProperty("PFSFullnameFormat");
            // The dictionary takes priority over the switch. Removing a name from it would send
            // that name into the switch, and since no case handles it there, the result would be
            // null.
            if (mDepricatedVariableDefaultValueDictionary.ContainsKey(variableName))
                value = mDepricatedVariableDefaultValueDictionary[variableName];
            else

                switch (variableName)
                {
                    #region Agents
                    // Reads the agent's name through the config row. Which of the two name forms
                    // comes back depends on sortFullName; see GetAgentName.
                    case eVARIABLE_NAME.agtDataName:
                        {
                            // GetAgentName gives string.Empty when the agent has no state row,
                            // and this check covers a missing config row.
                            ApplicationData.tblConfig_AgentRow configRow = mCccData.tblConfig_Agent.FindByPkey(deviceID);
                            // Example: a config row exists with a state row, and sortFullName is
                            // "1". GetAgentName returns FullNameReverse. If sortFullName is null
                            // or "0", it returns FullName instead.
                            value = configRow == null ? string.Empty : GetAgentName(configRow, sortFullName);
                            break;
                        }
                    // The agent's Reporting text, taken from the config table rather than the
                    // state table.
                    case eVARIABLE_NAME.agtDataReporting:
                        row = mCccData.tblConfig_Agent.FindByPkey(deviceID);
                        // A null result from the lookup fails the `is` test, so a missing agent
                        // gives string.Empty instead of throwing.
                        value = row is ApplicationData.tblConfig_AgentRow ? (row as ApplicationData.tblConfig_AgentRow).Reporting : string.Empty;
                        break;
                    // Follows the config row to its parent node row and takes its Name. The `is`
                    // test guards only the config row itself.
                    case eVARIABLE_NAME.agtDataMediaServer:
                        row = mCccData.tblConfig_Agent.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_AgentRow ? (row as ApplicationData.tblConfig_AgentRow).tblEnterpriseConfig_NodeRow.Name : string.Empty;
                        break;
                    // The extension comes from AgentState, so it reflects the current state row.
                    // agtSHIFTDataExtension reads the shift table instead.
                    case eVARIABLE_NAME.agtDataExtension:
                        row = mCccData.AgentState.FindByPkey(deviceID);
                        value = row is ApplicationData.AgentStateRow ? (row as ApplicationData.AgentStateRow).Extension : string.Empty;
                        break;
                    // With no state row, the agent reports an available state of 1. The fallback
                    // is an sbyte value, not an int literal, so the boxed object is an sbyte.
                    case eVARIABLE_NAME.agtDataAvailableState:
                        row = mCccData.AgentState.FindByPkey(deviceID);
                        value = row is ApplicationData.AgentStateRow ? (row as ApplicationData.AgentStateRow).AvailableState : (sbyte)1;
                        break;
                    // With no state row, the event state falls back to sbyte 0, a different
                    // default from the available state's 1.
                    case eVARIABLE_NAME.agtDataEventState:
                        row = mCccData.AgentState.FindByPkey(deviceID);
                        value = row is ApplicationData.AgentStateRow ? (row as ApplicationData.AgentStateRow).EventState : (sbyte)0;
                        break;
                    // DateTime.MinValue marks a missing start time. Display code can test for it
                    // instead of checking for null.
                    case eVARIABLE_NAME.agtDataEventStartTime:
                        row = mCccData.AgentState.FindByPkey(deviceID);
                        value = row is ApplicationData.AgentStateRow ? (row as ApplicationData.AgentStateRow).EventStartedAt : DateTime.MinValue;
                        break;
                    // Unlike employees, whose TimeInState is read straight from the row, the agent
                    // time in state is computed. OffsetByMediaServer is applied to EventStartedAt
                    // using the row's MediaServerId.
                    case eVARIABLE_NAME.agtDataTimeinState:
                        {
                            // The `as` cast gives null both when no row matches and when the
                            // lookup returns another row type. A single null test therefore covers
                            // both cases.
                            var state = mCccData.AgentState.FindByPkey(deviceID) as ApplicationData.AgentStateRow;
                            // The MediaServerId column is checked for DBNull before the typed
                            // property is read. In a generated typed DataSet, reading a DBNull
                            // cell through its property throws. Either a missing row or a null
                            // server id yields TimeSpan.MinValue.
                            if (state != null && !state.IsNull(mCccData.AgentState.MediaServerIdColumn))
                                value = state.MediaServerId.OffsetByMediaServer(state.EventStartedAt);
                            else
                                value = TimeSpan.MinValue;
                        }
                        break;
                    // With no state row, the make-busy code falls back to sbyte -1.
                    case eVARIABLE_NAME.agtDataMKBCode:
                        row = mCccData.AgentState.FindByPkey(deviceID);
                        value = row is ApplicationData.AgentStateRow ? (row as ApplicationData.AgentStateRow).MakeBusyCode : (sbyte)(-1);
                        break;
                    #endregion
                    #region AgentShift

                    // The shift log-on time, or DateTime.MinValue when the agent has no shift row.
                    // This if/else form behaves the same as the conditional expressions used
                    // elsewhere.
                    case eVARIABLE_NAME.agtSHIFTDataLoginTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow)
                                value = (row as ApplicationData.AgentShiftRow).LogOnTime;
                            else
                                value = DateTime.MinValue;
                            break;
                        }
                    // The log-off time from the same shift row, with the same DateTime.MinValue
                    // fallback.
                    case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow)
                                value = (row as ApplicationData.AgentShiftRow).LogOffTime;
                            else
                                value = DateTime.MinValue;
                            break;
                        }
                    // Despite the shift prefix, this reads the agent config table and its parent
                    // node, exactly as agtDataMediaServer does. aState_Row is already typed, so
                    // the `is` test here works only as a null check.
                    case eVARIABLE_NAME.agtSHIFTDataMediaServer:
                        {
                            ApplicationData.tblConfig_AgentRow aState_Row = mCccData.tblConfig_Agent.FindByPkey(deviceID);
                            value = aState_Row is ApplicationData.tblConfig_AgentRow ? (aState_Row as ApplicationData.tblConfig_AgentRow).tblEnterpriseConfig_NodeRow.Name : string.Empty;
                            break;
                        }
                    // The shift table's own Extension column, kept separate from the AgentState
                    // extension used by agtDataExtension.
                    case eVARIABLE_NAME.agtSHIFTDataExtension:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = row is ApplicationData.AgentShiftRow ? (row as ApplicationData.AgentShiftRow).Extension : string.Empty;
                            break;
                        }
                    // `?.` gives null when the row is missing, and `?? 0` turns that into 0. Shift
                    // counts therefore default to 0, while the queue counts below default to -1.
                    case eVARIABLE_NAME.agtSHIFTDataACDCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.ACDCount ?? 0;
                            break;
                        }
                    // Both the row and the ACDDuration column must be present. The Is...Null check
                    // stops the typed property from being read on a DBNull cell, and either gap
                    // gives TimeSpan.MinValue.
                    case eVARIABLE_NAME.agtSHIFTDataACDTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsACDDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).ACDDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Only a missing row is handled here; AvgHandle has no column-null check. A
                    // missing row gives TimeSpan.MinValue through `??`.
                    case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.AvgHandle ?? TimeSpan.MinValue;
                            break;
                        }
                    // Do-not-disturb count, with 0 when the agent has no shift row.
                    case eVARIABLE_NAME.agtSHIFTDataDNDCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.DNDCount ?? 0;
                            break;
                        }
                    // Same row-and-column guard as the ACD time. The duration is returned only
                    // when the DNDDuration cell is not null.
                    case eVARIABLE_NAME.agtSHIFTDataDNDTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsDNDDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).DNDDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Hold count for ACD calls, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.HoldACDCount ?? 0;
                            break;
                        }
                    // Hold duration for ACD calls. Both a missing row and a null HoldACDDuration
                    // cell give TimeSpan.MinValue.
                    case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsHoldACDDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).HoldACDDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Make-busy count from the shift row, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataMKBCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.MKBCount ?? 0;
                            break;
                        }
                    // Reads MakeBusyDuration, guarded by IsMakeBusyDurationNull.
                    // GetColumnForVariable returns the same column name for this variable.
                    case eVARIABLE_NAME.agtSHIFTDataMKBTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsMakeBusyDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).MakeBusyDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Same resolution as agtDataName: config row, then GetAgentName with
                    // sortFullName. The shift table is not consulted.
                    case eVARIABLE_NAME.agtSHIFTDataName:
                        {
                            ApplicationData.tblConfig_AgentRow configRow = mCccData.tblConfig_Agent.FindByPkey(deviceID);

                            value = configRow == null ? string.Empty : GetAgentName(configRow, sortFullName);
                            break;
                        }
                    // Non-ACD call count, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.NonACDCount ?? 0;
                            break;
                        }
                    // Reads the HoldNonACDCount property. The column name is ordered differently
                    // from the variable name, and GetColumnForVariable returns "HoldNonACDCount"
                    // to match.
                    case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.HoldNonACDCount ?? 0;
                            break;
                        }
                    // Non-ACD hold duration, guarded against a missing row and a null cell.
                    case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsHoldNonACDDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).HoldNonACDDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Non-ACD duration, with the same two-part guard and TimeSpan.MinValue
                    // fallback.
                    case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsNonACDDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).NonACDDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Outbound count comes from the OutCount column, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.OutCount ?? 0;
                            break;
                        }
                    // Outbound hold count from HoldOutCount, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.HoldOutCount ?? 0;
                            break;
                        }
                    // Outbound hold duration from HoldOutDuration, guarded by
                    // IsHoldOutDurationNull.
                    case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsHoldOutDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).HoldOutDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Outbound duration from OutDuration, guarded by IsOutDurationNull.
                    case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsOutDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).OutDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // The Reporting text comes from the agent config table, as with
                    // agtDataReporting. configRow is already typed, so the `is` test works as a
                    // null check.
                    case eVARIABLE_NAME.agtSHIFTDataReporting:
                        {
                            ApplicationData.tblConfig_AgentRow configRow = mCccData.tblConfig_Agent.FindByPkey(deviceID);
                            value = configRow is ApplicationData.tblConfig_AgentRow ? (configRow as ApplicationData.tblConfig_AgentRow).Reporting : string.Empty;
                            break;
                        }
                    // Total shift duration, with TimeSpan.MinValue when the row or the
                    // ShiftDuration cell is missing.
                    case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsShiftDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).ShiftDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // Short ACD count, defaulting to 0.
                    case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.ShortACDCount ?? 0;
                            break;
                        }
                    // Work timer duration, with the same row-and-cell guard as the other shift
                    // durations.
                    case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            if (row is ApplicationData.AgentShiftRow && !(row as ApplicationData.AgentShiftRow).IsWorkTimerDurationNull())
                                value = (row as ApplicationData.AgentShiftRow).WorkTimerDuration;
                            else
                                value = TimeSpan.MinValue;
                            break;
                        }
                    // The 0 fallback takes the type of AgentUnavailablePercent through `??`, so a
                    // caller unboxing the result must use that property's type.
                    case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
                        {
                            row = mCccData.AgentShift.FindByPkey(deviceID);
                            value = (row as ApplicationData.AgentShiftRow)?.AgentUnavailablePercent ?? 0;
                            break;
                        }
                    #endregion

                    #region Employees Data
                    // Employee names follow the same pattern as agent names. A missing config row
                    // gives string.Empty here, and a missing state row gives string.Empty inside
                    // GetEmployeeName.
                    case eVARIABLE_NAME.empDataName:
                        {
                            ApplicationData.tblConfig_EmployeeRow configRow = mCccData.tblConfig_Employee.FindByPkey(deviceID);
                            value = configRow == null ? string.Empty : GetEmployeeName(configRow, sortFullName);
                            break;
                        }
                    // Employee Reporting text from the employee config table, or string.Empty.
                    case eVARIABLE_NAME.empDataReporting:
                        row = mCccData.tblConfig_Employee.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_EmployeeRow ? (row as ApplicationData.tblConfig_EmployeeRow).Reporting : string.Empty;
                        break;
                    // Employee available state, with the same sbyte 1 fallback used for agents and
                    // extensions.
                    case eVARIABLE_NAME.empDataAvailableState:
                        row = mCccData.EmployeeState.FindByPkey(deviceID);
                        value = row is ApplicationData.EmployeeStateRow ? (row as ApplicationData.EmployeeStateRow).AvailableState : (sbyte)1;
                        break;
                    // Employee event state, with sbyte 0 when no state row exists.
                    case eVARIABLE_NAME.empDataEventState:
                        row = mCccData.EmployeeState.FindByPkey(deviceID);
                        value = row is ApplicationData.EmployeeStateRow ? (row as ApplicationData.EmployeeStateRow).EventState : (sbyte)0;
                        break;
                    // Employee event start time, with DateTime.MinValue when no state row exists.
                    case eVARIABLE_NAME.empDataEventStartTime:
                        row = mCccData.EmployeeState.FindByPkey(deviceID);
                        value = row is ApplicationData.EmployeeStateRow ? (row as ApplicationData.EmployeeStateRow).EventStartedAt : DateTime.MinValue;
                        break;
                    // Employees store TimeInState directly, so no calculation is needed. The
                    // IsTimeInStateNull test must pass before the property is read, and it
                    // short-circuits after the `is` test.
                    case eVARIABLE_NAME.empDataTimeinState:
                        row = mCccData.EmployeeState.FindByPkey(deviceID);
                        value = row is ApplicationData.EmployeeStateRow && !(row as ApplicationData.EmployeeStateRow).IsTimeInStateNull() ? (row as ApplicationData.EmployeeStateRow).TimeInState : TimeSpan.MinValue;
                        break;
                    // Employee make-busy code, with sbyte -1 when no state row exists.
                    case eVARIABLE_NAME.empDataMKBCode:
                        row = mCccData.EmployeeState.FindByPkey(deviceID);
                        value = row is ApplicationData.EmployeeStateRow ? (row as ApplicationData.EmployeeStateRow).MakeBusyCode : (sbyte)(-1);
                        break;
                    #endregion

                    #region Extensions Data
                    // Two hops: the extension's state row gives the FKAgent key, and that key
                    // finds the agent config row. The value returned is the agent's Reporting
                    // text, not the key itself.
                    case eVARIABLE_NAME.extDataAgentID:
                        {
                            var row1 = mCccData.ExtensionState.FindByPkey(deviceID);
                            // Declared as DataRow and left null unless both hops succeed, so the
                            // `is` test further down covers every failure path.
                            DataRow row2 = null;
                            // FKAgent is read only when the row exists and the column is not
                            // DBNull. An extension with no assigned agent skips the second lookup.
                            if (row1 != null && !row1.IsFKAgentNull())
                            {
                                row2 = mCccData.tblConfig_Agent.FindByPkey(row1.FKAgent);
                            }
                            // Example: the extension row has no agent, so row2 stays null, the
                            // `is` test fails and the result is string.Empty.
                            value = row2 is ApplicationData.tblConfig_AgentRow ? (row2 as ApplicationData.tblConfig_AgentRow).Reporting : string.Empty;
                            break;
                        }
                    // Same two-hop lookup as extDataAgentID, but it ends by formatting the agent's
                    // name through GetAgentName.
                    case eVARIABLE_NAME.extDataAgentName:
                        {
                            var row1 = mCccData.ExtensionState.FindByPkey(deviceID);
                            // Typed as the agent config row because GetAgentName takes that type,
                            // so a plain null test is enough below.
                            ApplicationData.tblConfig_AgentRow row2 = null;
                            if (row1 != null && !row1.IsFKAgentNull())
                            {
                                row2 = mCccData.tblConfig_Agent.FindByPkey(row1.FKAgent);
                            }
                            // string.Empty covers a missing extension row, a null FKAgent and an
                            // unknown agent key. GetAgentName adds the case where the state row is
                            // missing.
                            value = row2 == null ? string.Empty : GetAgentName(row2, sortFullName);
                            break;
                        }
                    // Extension available state, with the same sbyte 1 fallback as agents and
                    // employees.
                    case eVARIABLE_NAME.extDataAvailableState:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? (row as ApplicationData.ExtensionStateRow).AvailableState : (sbyte)1;
                        break;
                    // Extension event state, with sbyte 0 when no extension row exists.
                    case eVARIABLE_NAME.extDataEventState:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? (row as ApplicationData.ExtensionStateRow).EventState : (sbyte)0;
                        break;
                    // Extension event start time, with DateTime.MinValue when missing.
                    case eVARIABLE_NAME.extDataEventStartTime:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? (row as ApplicationData.ExtensionStateRow).EventStartedAt : DateTime.MinValue;
                        break;
                    // For this variable the value is the extension row's Reporting column, not a
                    // separate Extension column.
                    case eVARIABLE_NAME.extDataExtension:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? (row as ApplicationData.ExtensionStateRow).Reporting : string.Empty;
                        break;
                    // SByte is the System name for C#'s sbyte, so this fallback has the same type
                    // as the -1 used for agents and employees.
                    case eVARIABLE_NAME.extDataMKBCode:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? (row as ApplicationData.ExtensionStateRow).MakeBusyCode : (SByte)(-1);
                        break;
                    // The time in state is worked out from node time by calculateTimeInState, not
                    // read from a column. A missing row gives TimeSpan.MinValue without calling
                    // the helper.
                    case eVARIABLE_NAME.extDataTimeinState:
                        row = mCccData.ExtensionState.FindByPkey(deviceID);
                        value = row is ApplicationData.ExtensionStateRow ? calculateTimeInState(row as ApplicationData.ExtensionStateRow) : TimeSpan.MinValue;
                        break;
                    #endregion



                    #region Q Now
                    // Every Q Now counter falls back to -1 when the queue has no QueueNow row, and
                    // every duration falls back to TimeSpan.MinValue.
                    case eVARIABLE_NAME.qDataAbandonedCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        // C# gives a conditional the common type of its two branches, so the -1
                        // takes the type of the row property before boxing. Callers unbox with
                        // that type.
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Abandoned : -1;
                        break;
                    // The ACD column count for the queue, with -1 when no QueueNow row exists.
                    case eVARIABLE_NAME.qDataACDCount:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).ACD : -1;
                        break;
                    // Available agent count from the QueueNow row, with the same -1 fallback.
                    case eVARIABLE_NAME.qDataAgentsAvailable:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).AgentsAvailable : -1;
                        break;
                    // HandleBy1 through HandleBy4 back the four AnswerBy percentage variables.
                    // Each uses the same -1 fallback.
                    case eVARIABLE_NAME.qDataAnswerBy1perc:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).HandleBy1 : -1;
                        break;
                    case eVARIABLE_NAME.qDataAnswerBy2perc:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).HandleBy2 : -1;
                        break;
                    case eVARIABLE_NAME.qDataAnswerBy3perc:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).HandleBy3 : -1;
                        break;
                    case eVARIABLE_NAME.qDataAnswerBy4perc:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).HandleBy4 : -1;
                        break;
                    // Answered calls map to the Handled column, and the answered percentage maps
                    // to HandledPercentage.
                    case eVARIABLE_NAME.qDataAnsweredCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Handled : -1;
                        break;
                    case eVARIABLE_NAME.qDataAnsweredPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).HandledPercentage : -1;
                        break;
                    // The Q Now durations check only that the row exists, not that the cell is
                    // null. This differs from the queue-group durations, which also test the
                    // column.
                    case eVARIABLE_NAME.qDataAverageTalkTime:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).AverageTalk : TimeSpan.MinValue;
                        break;
                    // Average time to abandon, read from AverageTTAbandon, with TimeSpan.MinValue
                    // when no row exists.
                    case eVARIABLE_NAME.qDataAverageTimeToAbandon:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).AverageTTAbandon : TimeSpan.MinValue;
                        break;
                    // Average time to answer, read from AverageTTHandle.
                    case eVARIABLE_NAME.qDataAverageTimeToAnswer:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).AverageTTHandle : TimeSpan.MinValue;
                        break;
                    // Calls currently waiting, or -1 when the queue has no live row.
                    case eVARIABLE_NAME.qDataCallsWaiting:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).CallsWaiting : -1;
                        break;
                    // Current and total unavailable counts use the CurrentQUnavailable and
                    // TotalQUnavailable columns.
                    case eVARIABLE_NAME.qDataCurrentUnavailable:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).CurrentQUnavailable : -1;
                        break;
                    // Idle count from the Idle column, with the -1 fallback.
                    case eVARIABLE_NAME.qDataIdleCount:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Idle : -1;
                        break;
                    // Interflowed calls from the Interflow column.
                    case eVARIABLE_NAME.qDataInterflowedCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Interflow : -1;
                        break;
                    // The Last15 group of cases reads the columns prefixed Last15, such as
                    // Last15Abdn and Last15AbdnPerc. Each uses -1 or TimeSpan.MinValue as its
                    // fallback.
                    case eVARIABLE_NAME.qDataLast15MinsAbandoned:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15Abdn : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15AbdnPerc : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15Handle : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15HandlePerc : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsInterflowed:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15Interflow : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsOffered:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15Offered : -1;
                        break;
                    // Last-15-minute talk time comes from the Last15TT column, and time to answer
                    // comes from Last15HandleAvg.
                    case eVARIABLE_NAME.qDataLast15MinsTalkTime:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15TT : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15HandleAvg : TimeSpan.MinValue;
                        break;
                    // Last15TSF is a numeric value and uses the -1 fallback, not
                    // TimeSpan.MinValue.
                    case eVARIABLE_NAME.qDataLast15MinsTSF:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15TSF : -1;
                        break;
                    case eVARIABLE_NAME.qDataLast15MinsUnavailable:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Last15Unavailable : -1;
                        break;
                    // The LastHour cases mirror the Last15 cases, using the columns prefixed
                    // LastHour.
                    case eVARIABLE_NAME.qDataLastHourAbandoned:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourAbdn : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourAbdnPerc : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourHandle : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourHandlePerc : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourInterflowed:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourInterflow : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourOffered:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourOffered : -1;
                        break;
                    // Last-hour talk time reads LastHourAvgHandle. GetColumnForVariable gives the
                    // same column, so the two mappings agree.
                    case eVARIABLE_NAME.qDataLastHourTalkTime:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourAvgHandle : TimeSpan.MinValue;
                        break;
                    // Last-hour time to answer reads LastHourTTHandle, with TimeSpan.MinValue when
                    // no row exists.
                    case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourTTHandle : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qDataLastHourTSF:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourTSF : -1;
                        break;
                    case eVARIABLE_NAME.qDataLastHourUnavailable:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LastHourUnavailable : -1;
                        break;
                    // Longest waiting time from the QueueNow row, or TimeSpan.MinValue.
                    case eVARIABLE_NAME.qDataLongestWaiting:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).LongestWaiting : TimeSpan.MinValue;
                        break;
                    // The queue name comes from the queue config table, not QueueNow, so it is
                    // available even when there is no live row.
                    case eVARIABLE_NAME.qDataName:
                        row = mCccData.tblConfig_Queue.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueRow ? (row as ApplicationData.tblConfig_QueueRow).Name : string.Empty;
                        break;
                    // Non-ACD and outbound counts read the NonACD and Out columns.
                    case eVARIABLE_NAME.qDataNonACDCount:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).NonACD : -1;
                        break;
                    case eVARIABLE_NAME.qDataOutboundCount:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Out : -1;
                        break;
                    // No table is read and the device id is ignored, so every queue gets
                    // TimeSpan.MinValue for this variable.
                    case eVARIABLE_NAME.qDataRemoteLongestWaiting:
                        value = TimeSpan.MinValue;
                        break;
                    // Queue Reporting text from the config table, or string.Empty.
                    case eVARIABLE_NAME.qDataReporting:
                        row = mCccData.tblConfig_Queue.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueRow ? (row as ApplicationData.tblConfig_QueueRow).Reporting : string.Empty;
                        break;
                    // Requeued calls from the Requeue column.
                    case eVARIABLE_NAME.qDataRequeuedCalls:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Requeue : -1;
                        break;
                    // Service level percentage from ServiceLevelPercentage, with the -1 fallback.
                    case eVARIABLE_NAME.qDataServiceLevel:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).ServiceLevelPercentage : -1;
                        break;
                    // The state is a text column, so a missing row gives string.Empty rather than
                    // -1.
                    case eVARIABLE_NAME.qDataState:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).MitaiQueueStatus : string.Empty;
                        break;
                    // Total abandoned percentage from AbdnPerc, and total talk time from
                    // TotalTalk.
                    case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).AbdnPerc : -1;
                        break;
                    case eVARIABLE_NAME.qDataTotalTalkTime:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).TotalTalk : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qDataTotalUnavailable:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).TotalQUnavailable : -1;
                        break;
                    // Unavailable count and calls offered read the Unavailable and Offered
                    // columns.
                    case eVARIABLE_NAME.qDataUnavailableCount:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Unavailable : -1;
                        break;
                    case eVARIABLE_NAME.qDataCallsOffered:
                        row = mCccData.QueueNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueNowRow ? (row as ApplicationData.QueueNowRow).Offered : -1;
                        break;
                    // Follows the queue config row to its parent node and returns the node's Name.
                    case eVARIABLE_NAME.qDataMediaServer:
                        row = mCccData.tblConfig_Queue.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueRow ? (row as ApplicationData.tblConfig_QueueRow).tblEnterpriseConfig_NodeRow.Name : string.Empty;
                        break;
                    #endregion

                    #region Q Now Group
                    // Queue-group cases follow the Q Now layout but look up QueueGroupNow, keyed
                    // by the group's Guid.
                    case eVARIABLE_NAME.qgrpDataAbandonedCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Abandoned : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataACDCount:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).ACD : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAgentsAvailable:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).AgentsAvailable : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).HandleBy1 : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).HandleBy2 : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).HandleBy3 : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).HandleBy4 : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnsweredCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Handled : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).HandledPercentage : -1;
                        break;
                    // Group durations also require the cell to be non-null, so a group row whose
                    // AverageTalk is DBNull still gives TimeSpan.MinValue instead of throwing.
                    case eVARIABLE_NAME.qgrpDataAverageTalkTime:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsAverageTalkNull() ? (row as ApplicationData.QueueGroupNowRow).AverageTalk : TimeSpan.MinValue;
                        break;
                    // Same two-part guard for AverageTTAbandon.
                    case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsAverageTTAbandonNull() ? (row as ApplicationData.QueueGroupNowRow).AverageTTAbandon : TimeSpan.MinValue;
                        break;
                    // Same two-part guard for AverageTTHandle.
                    case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsAverageTTHandleNull() ? (row as ApplicationData.QueueGroupNowRow).AverageTTHandle : TimeSpan.MinValue;
                        break;
                    // Group calls waiting, with -1 when no group row exists.
                    case eVARIABLE_NAME.qgrpDataCallsWaiting:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).CallsWaiting : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).CurrentQUnavailable : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataIdleCount:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Idle : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataInterflowedCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Interflow : -1;
                        break;
                    // The Last15 group counters read the same column names as the queue-level
                    // Last15 cases.
                    case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15Abdn : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15AbdnPerc : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15Handle : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15HandlePerc : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15Interflow : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15Offered : -1;
                        break;
                    // Last15TT is tested with IsLast15TTNull before it is read. A null cell gives
                    // TimeSpan.MinValue.
                    case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsLast15TTNull() ? (row as ApplicationData.QueueGroupNowRow).Last15TT : TimeSpan.MinValue;
                        break;
                    // Last15HandleAvg is guarded the same way.
                    case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsLast15HandleAvgNull() ? (row as ApplicationData.QueueGroupNowRow).Last15HandleAvg : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15TSF : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Last15Unavailable : -1;
                        break;
                    // The LastHour group counters share their column names with the queue-level
                    // cases.
                    case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourAbdn : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourAbdnPerc : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourHandle : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourHandlePerc : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourInterflow : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourOffered:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourOffered : -1;
                        break;
                    // Group last-hour talk time reads LastHourAvgHandle, guarded against DBNull.
                    case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsLastHourAvgHandleNull() ? (row as ApplicationData.QueueGroupNowRow).LastHourAvgHandle : TimeSpan.MinValue;
                        break;
                    // Group last-hour time to answer reads LastHourTTHandle, guarded against
                    // DBNull.
                    case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsLastHourTTHandleNull() ? (row as ApplicationData.QueueGroupNowRow).LastHourTTHandle : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourTSF:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourTSF : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).LastHourUnavailable : -1;
                        break;
                    // Group longest waiting checks the cell for null as well as the row, unlike
                    // qDataLongestWaiting.
                    case eVARIABLE_NAME.qgrpDataLongestWaiting:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsLongestWaitingNull() ? (row as ApplicationData.QueueGroupNowRow).LongestWaiting : TimeSpan.MinValue;
                        break;
                    // Group name and Reporting come from tblConfig_QueueGroup, not from the live
                    // group table.
                    case eVARIABLE_NAME.qgrpDataName:
                        row = mCccData.tblConfig_QueueGroup.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueGroupRow ? (row as ApplicationData.tblConfig_QueueGroupRow).Name : string.Empty;
                        break;
                    case eVARIABLE_NAME.qgrpDataNonACDCount:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).NonACD : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataOutboundCount:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Out : -1;
                        break;
                    // Constant TimeSpan.MinValue with no lookup, matching
                    // qDataRemoteLongestWaiting.
                    case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
                        value = TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qgrpDataReporting:
                        row = mCccData.tblConfig_QueueGroup.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueGroupRow ? (row as ApplicationData.tblConfig_QueueGroupRow).Reporting : string.Empty;
                        break;
                    // Group requeue and service level use the same column names as the queue-level
                    // cases.
                    case eVARIABLE_NAME.qgrpDataRequeuedCalls:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Requeue : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataServiceLevel:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).ServiceLevelPercentage : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).AbdnPerc : -1;
                        break;
                    // Total talk time for a group is guarded against a DBNull cell.
                    case eVARIABLE_NAME.qgrpDataTotalTalkTime:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow && !(row as ApplicationData.QueueGroupNowRow).IsTotalTalkNull() ? (row as ApplicationData.QueueGroupNowRow).TotalTalk : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qgrpDataTotalUnavailable:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).TotalQUnavailable : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataUnavailableCount:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Unavailable : -1;
                        break;
                    case eVARIABLE_NAME.qgrpDataCallsOffered:
                        row = mCccData.QueueGroupNow.FindByPkey(deviceID);
                        value = row is ApplicationData.QueueGroupNowRow ? (row as ApplicationData.QueueGroupNowRow).Offered : -1;
                        break;
                    #endregion

                    #region Q By Period
                    // By-period rows are keyed by both the device id and the interval. With the
                    // two-argument overload, the interval is -1.
                    case eVARIABLE_NAME.qPerDataAbandonCount:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).Abandon : -1;
                        break;
                    // The four AnswerBy percentages map to the HandleByOnePercent through
                    // HandleByFourPercent columns, each with -1 as fallback.
                    case eVARIABLE_NAME.qPerDataAnswerBy1perc:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).HandleByOnePercent : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataAnswerBy2perc:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).HandleByTwoPercent : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataAnswerBy3perc:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).HandleByThreePercent : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataAnswerBy4perc:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).HandleByFourPercent : -1;
                        break;
                    // Per-period averages are guarded against DBNull cells as well as a missing
                    // row.
                    case eVARIABLE_NAME.qPerDataAverageTalkTime:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow && !(row as ApplicationData.QueueByPeriodRow).IsAverageTalkNull() ? (row as ApplicationData.QueueByPeriodRow).AverageTalk : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow && !(row as ApplicationData.QueueByPeriodRow).IsAverageTimeToAbandonNull() ? (row as ApplicationData.QueueByPeriodRow).AverageTimeToAbandon : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow && !(row as ApplicationData.QueueByPeriodRow).IsAverageTimeToHandleNull() ? (row as ApplicationData.QueueByPeriodRow).AverageTimeToHandle : TimeSpan.MinValue;
                        break;
                    case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow && !(row as ApplicationData.QueueByPeriodRow).IsAverageTimeToInterflowNull() ? (row as ApplicationData.QueueByPeriodRow).AverageTimeToInterflow : TimeSpan.MinValue;
                        break;
                    // Handled count and handled percentage use the Handled and HandlePercent
                    // columns.
                    case eVARIABLE_NAME.qPerDataHandledCount:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).Handled : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataHandledPercentage:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).HandlePercent : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataInterflowCount:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).Interflow : -1;
                        break;
                    // Name and Reporting for a period variable come from the queue config table
                    // and ignore the interval.
                    case eVARIABLE_NAME.qPerDataName:
                        row = mCccData.tblConfig_Queue.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueRow ? (row as ApplicationData.tblConfig_QueueRow).Name : string.Empty;
                        break;
                    // Reads the Offerred property. The same spelling is used for the column in
                    // GetColumnForVariable.
                    case eVARIABLE_NAME.qPerDataOfferedCount:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).Offerred : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataReporting:
                        row = mCccData.tblConfig_Queue.FindByPkey(deviceID);
                        value = row is ApplicationData.tblConfig_QueueRow ? (row as ApplicationData.tblConfig_QueueRow).Reporting : string.Empty;
                        break;
                    // Requeue and short-abandon counts, each with -1 when no row exists for that
                    // device and interval.
                    case eVARIABLE_NAME.qPerDataRequeueCount:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).Requeue : -1;
                        break;
                    // The period service level reads ServiceLevelPercentToday.
                    case eVARIABLE_NAME.qPerDataServiceLevel:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).ServiceLevelPercentToday : -1;
                        break;
                    case eVARIABLE_NAME.qPerDataShortAbandon:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).ShortAbandon : -1;
                        break;
                    // Total talk time per period checks only that the row exists; the cell is not
                    // tested for DBNull.
                    case eVARIABLE_NAME.qPerDataTotalTalkTime:
                        row = mCccData.QueueByPeriod.FindByPkeyInterval(deviceID, interval);
                        value = row is ApplicationData.QueueByPeriodRow ? (row as ApplicationData.QueueByPeriodRow).TotalTalk : TimeSpan.MinValue;
                        break;
                        #endregion
                }
            // Single exit. value holds the dictionary value, the case result, or null for an
            // unhandled name.
            return value;
        }

        /// <summary>
        /// Gives string.Empty when the employee has no state row.
        /// </summary>
        private static string GetEmployeeName(ApplicationData.tblConfig_EmployeeRow configRow, object fullNameProperty)
        {
            // An employee with a config row but no state row has no name to show and gets
            // string.Empty.
            var stateRow = configRow.GetStateRow();
            if (stateRow == null)
                return string.Empty;

            // Any non-null setting other than "0" selects the reversed form. Example: "1" returns
            // FullNameReverse, while "0" or a null setting returns FullName. The comparison is
            // exact and case-sensitive.
            if (fullNameProperty != null && !fullNameProperty.ToString().Equals("0"))
            {
                return stateRow.FullNameReverse;
            }
            else
            {
                return stateRow.FullName;
            }
        }
        /// <summary>
        /// Returns object only so it fits the value slot in the switch. The result is one of the
        /// two name strings, or string.Empty when the agent has no state row.
        /// </summary>
        private static object GetAgentName(ApplicationData.tblConfig_AgentRow configRow, object fullNameProperty)
        {
            // Same flow as GetEmployeeName, applied to the agent's state row.
            var stateRow = configRow.GetStateRow();
            if (stateRow == null)
                return string.Empty;
            // Same selection rule: a null setting or "0" gives FullName, and anything else gives
            // FullNameReverse.
            if (fullNameProperty != null && !fullNameProperty.ToString().Equals("0"))
            {
                return stateRow.FullNameReverse;
            }
            else
            {
                return stateRow.FullName;
            }
        }

        /// <summary>
        /// Maps a variable to the TableName of the table its value comes from, or string.Empty.
        /// Names without a case get string.Empty because tableName starts out empty.
        /// </summary>
        public string GetTableNameForVariable(eVARIABLE_NAME variableName)
        {
            // Empty is also the answer for variables deliberately listed with no table below.
            string tableName = string.Empty;
            switch (variableName)
            {
                #region Agent

                // Agent state variables map to the AgentState table.
                case eVARIABLE_NAME.agtDataAvailableState:
                case eVARIABLE_NAME.agtDataEventState:
                case eVARIABLE_NAME.agtDataExtension:
                case eVARIABLE_NAME.agtDataMKBCode:
                case eVARIABLE_NAME.agtDataTimeinState:
                    tableName = this.mCccData.AgentState.TableName;
                    break;
                // These two are listed explicitly with an empty name, which callers cannot tell
                // apart from an unhandled variable.
                case eVARIABLE_NAME.agtDataMediaServer:
                case eVARIABLE_NAME.agtDataEventStartTime:
                    tableName = string.Empty;
                    break;
                // Name and Reporting map to the agent config table.
                case eVARIABLE_NAME.agtDataName:
                case eVARIABLE_NAME.agtDataReporting:
                    tableName = this.mCccData.tblConfig_Agent.TableName;
                    break;
                #endregion

                #region Agent Shift

                // Every shift counter and duration, including the shift media server, maps to
                // AgentShift here.
                case eVARIABLE_NAME.agtSHIFTDataMediaServer:
                case eVARIABLE_NAME.agtSHIFTDataExtension:
                case eVARIABLE_NAME.agtSHIFTDataLoginTime:
                case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
                case eVARIABLE_NAME.agtSHIFTDataACDCount:
                case eVARIABLE_NAME.agtSHIFTDataACDTime:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataMKBCount:
                case eVARIABLE_NAME.agtSHIFTDataMKBTime:
                case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
                case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
                case eVARIABLE_NAME.agtSHIFTDataDNDCount:
                case eVARIABLE_NAME.agtSHIFTDataDNDTime:
                case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
                case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
                    tableName = this.mCccData.AgentShift.TableName;
                    break;
                // Shift name and Reporting map to the agent config table.
                case eVARIABLE_NAME.agtSHIFTDataName:
                case eVARIABLE_NAME.agtSHIFTDataReporting:
                    tableName = this.mCccData.tblConfig_Agent.TableName;
                    break;
                #endregion
                #region Employee

                // Employee state variables map to EmployeeState.
                case eVARIABLE_NAME.empDataAvailableState:
                case eVARIABLE_NAME.empDataEventState:
                case eVARIABLE_NAME.empDataTimeinState:
                case eVARIABLE_NAME.empDataMKBCode:
                    tableName = this.mCccData.EmployeeState.TableName;
                    break;
                // Employee name and Reporting map to the employee config table.
                case eVARIABLE_NAME.empDataName:
                case eVARIABLE_NAME.empDataReporting:
                    tableName = this.mCccData.tblConfig_Employee.TableName;
                    break;
                // Given no table name. Variables under the ext prefix in this region follow below.
                case eVARIABLE_NAME.empDataEventStartTime:
                case eVARIABLE_NAME.empDataMediaType:
                    tableName = string.Empty;
                    break;
                #endregion
                #region Employee

                // Extension state variables map to ExtensionState.
                case eVARIABLE_NAME.extDataExtension:
                case eVARIABLE_NAME.extDataAvailableState:
                case eVARIABLE_NAME.extDataEventState:
                case eVARIABLE_NAME.extDataTimeinState:
                case eVARIABLE_NAME.extDataMKBCode:
                    tableName = this.mCccData.ExtensionState.TableName;
                    break;
                // The agent-linked extension variables and the start time have no table name.
                case eVARIABLE_NAME.extDataAgentName:
                case eVARIABLE_NAME.extDataAgentID:
                case eVARIABLE_NAME.extDataEventStartTime:
                    tableName = string.Empty;
                    break;
                #endregion
                #region Queue Now

                // All live queue counters, including the remote variables and qDataDialOutOfQueue,
                // map to QueueNow.
                case eVARIABLE_NAME.qDataCallsOffered:
                case eVARIABLE_NAME.qDataName:
                case eVARIABLE_NAME.qDataState:
                case eVARIABLE_NAME.qDataAgentsAvailable:
                case eVARIABLE_NAME.qDataACDCount:
                case eVARIABLE_NAME.qDataCallsWaiting:
                case eVARIABLE_NAME.qDataIdleCount:
                case eVARIABLE_NAME.qDataLongestWaiting:
                case eVARIABLE_NAME.qDataNonACDCount:
                case eVARIABLE_NAME.qDataOutboundCount:
                case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qDataUnavailableCount:
                case eVARIABLE_NAME.qDataAbandonedCalls:
                case eVARIABLE_NAME.qDataAnsweredCalls:
                case eVARIABLE_NAME.qDataAnswerBy1perc:
                case eVARIABLE_NAME.qDataAnswerBy2perc:
                case eVARIABLE_NAME.qDataAnswerBy3perc:
                case eVARIABLE_NAME.qDataAnswerBy4perc:
                case eVARIABLE_NAME.qDataAnsweredPercentage:
                case eVARIABLE_NAME.qDataAverageTalkTime:
                case eVARIABLE_NAME.qDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qDataCurrentUnavailable:
                case eVARIABLE_NAME.qDataInterflowedCalls:
                case eVARIABLE_NAME.qDataDialOutOfQueue:
                case eVARIABLE_NAME.qDataRequeuedCalls:
                case eVARIABLE_NAME.qDataServiceLevel:
                case eVARIABLE_NAME.qDataTotalTalkTime:
                case eVARIABLE_NAME.qDataTotalUnavailable:
                case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qDataLastHourOffered:
                case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qDataLastHourTSF:
                case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qDataLastHourAbandoned:
                case eVARIABLE_NAME.qDataLastHourInterflowed:
                case eVARIABLE_NAME.qDataLastHourUnavailable:
                case eVARIABLE_NAME.qDataLastHourTalkTime:
                case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qDataLast15MinsOffered:
                case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qDataLast15MinsTSF:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
                    tableName = this.mCccData.QueueNow.TableName;
                    break;
                // Only Reporting is mapped to the queue config table in this method.
                case eVARIABLE_NAME.qDataReporting:
                    tableName = this.mCccData.tblConfig_Queue.TableName;
                    break;
                #endregion
                #region Queue Now Group

                // Live group counters, including the remote group variables, map to QueueGroupNow.
                case eVARIABLE_NAME.qgrpDataCallsOffered:
                case eVARIABLE_NAME.qgrpDataAgentsAvailable:
                case eVARIABLE_NAME.qgrpDataACDCount:
                case eVARIABLE_NAME.qgrpDataCallsWaiting:
                case eVARIABLE_NAME.qgrpDataIdleCount:
                case eVARIABLE_NAME.qgrpDataLongestWaiting:
                case eVARIABLE_NAME.qgrpDataNonACDCount:
                case eVARIABLE_NAME.qgrpDataOutboundCount:
                case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qgrpDataUnavailableCount:
                case eVARIABLE_NAME.qgrpDataAbandonedCalls:
                case eVARIABLE_NAME.qgrpDataAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
                case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataAverageTalkTime:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
                case eVARIABLE_NAME.qgrpDataInterflowedCalls:
                case eVARIABLE_NAME.qgrpDataRequeuedCalls:
                case eVARIABLE_NAME.qgrpDataServiceLevel:
                case eVARIABLE_NAME.qgrpDataTotalTalkTime:
                case eVARIABLE_NAME.qgrpDataTotalUnavailable:
                case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourOffered:
                case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourTSF:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
                case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
                case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
                case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
                case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
                case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
                    tableName = this.mCccData.QueueGroupNow.TableName;
                    break;

                // Group name and Reporting map to the group config table.
                case eVARIABLE_NAME.qgrpDataName:
                case eVARIABLE_NAME.qgrpDataReporting:
                    tableName = this.mCccData.tblConfig_QueueGroup.TableName;
                    break;
                #endregion
                #region Q By Period

                // Per-period counters and durations map to QueueByPeriod.
                case eVARIABLE_NAME.qPerDataAbandonCount:
                case eVARIABLE_NAME.qPerDataAverageTalkTime:
                case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
                case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
                case eVARIABLE_NAME.qPerDataAnswerBy1perc:
                case eVARIABLE_NAME.qPerDataAnswerBy2perc:
                case eVARIABLE_NAME.qPerDataAnswerBy3perc:
                case eVARIABLE_NAME.qPerDataAnswerBy4perc:
                case eVARIABLE_NAME.qPerDataHandledCount:
                case eVARIABLE_NAME.qPerDataHandledPercentage:
                case eVARIABLE_NAME.qPerDataInterflowCount:
                case eVARIABLE_NAME.qPerDataOfferedCount:
                case eVARIABLE_NAME.qPerDataRequeueCount:
                case eVARIABLE_NAME.qPerDataServiceLevel:
                case eVARIABLE_NAME.qPerDataShortAbandon:
                case eVARIABLE_NAME.qPerDataTotalTalkTime:
                    tableName = this.mCccData.QueueByPeriod.TableName;
                    break;
                // Period name and Reporting map to the queue config table.
                case eVARIABLE_NAME.qPerDataName:
                case eVARIABLE_NAME.qPerDataReporting:
                    tableName = this.mCccData.tblConfig_Queue.TableName;
                    break;
                #endregion
            }
            // Returns the table's TableName string, or string.Empty.
            return tableName;
        }

        /// <summary>
        /// Same grouping as GetTableNameForVariable, but it returns the DataTable itself, or null
        /// when no table applies.
        /// </summary>
        public DataTable GetTableForVariable(eVARIABLE_NAME variableName)
        {
            // Starts as null, so an unhandled or deliberately unmapped variable returns null.
            // Callers must check for null before using the table.
            DataTable tableName = null;
            switch (variableName)
            {
                #region Agent

                // Agent state variables return the AgentState table.
                case eVARIABLE_NAME.agtDataAvailableState:
                case eVARIABLE_NAME.agtDataEventState:
                case eVARIABLE_NAME.agtDataExtension:
                case eVARIABLE_NAME.agtDataMKBCode:
                case eVARIABLE_NAME.agtDataTimeinState:
                    tableName = this.mCccData.AgentState;
                    break;
                // Agent name and Reporting return the agent config table.
                case eVARIABLE_NAME.agtDataName:
                case eVARIABLE_NAME.agtDataReporting:
                    tableName = this.mCccData.tblConfig_Agent;
                    break;
                #endregion
                #region Agent Shift

                // Shift variables return AgentShift.
                case eVARIABLE_NAME.agtSHIFTDataMediaServer:
                case eVARIABLE_NAME.agtSHIFTDataExtension:
                case eVARIABLE_NAME.agtSHIFTDataLoginTime:
                case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
                case eVARIABLE_NAME.agtSHIFTDataACDCount:
                case eVARIABLE_NAME.agtSHIFTDataACDTime:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
                case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
                case eVARIABLE_NAME.agtSHIFTDataMKBCount:
                case eVARIABLE_NAME.agtSHIFTDataMKBTime:
                case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
                case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
                case eVARIABLE_NAME.agtSHIFTDataDNDCount:
                case eVARIABLE_NAME.agtSHIFTDataDNDTime:
                case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
                case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
                    tableName = this.mCccData.AgentShift;
                    break;
                // Shift name and Reporting return the agent config table.
                case eVARIABLE_NAME.agtSHIFTDataName:
                case eVARIABLE_NAME.agtSHIFTDataReporting:
                    tableName = this.mCccData.tblConfig_Agent;
                    break;
                #endregion
                #region Employee

                // Employee state variables return EmployeeState.
                case eVARIABLE_NAME.empDataAvailableState:
                case eVARIABLE_NAME.empDataEventState:
                case eVARIABLE_NAME.empDataTimeinState:
                case eVARIABLE_NAME.empDataMKBCode:
                    tableName = this.mCccData.EmployeeState;
                    break;
                // Employee name and Reporting return the employee config table.
                case eVARIABLE_NAME.empDataName:
                case eVARIABLE_NAME.empDataReporting:
                    tableName = this.mCccData.tblConfig_Employee;
                    break;
                // Listed only to break with the table still null.
                case eVARIABLE_NAME.empDataEventStartTime:
                case eVARIABLE_NAME.empDataMediaType:
                    break;
                #endregion
                #region Employee

                // Extension state variables return ExtensionState.
                case eVARIABLE_NAME.extDataExtension:
                case eVARIABLE_NAME.extDataAvailableState:
                case eVARIABLE_NAME.extDataEventState:
                case eVARIABLE_NAME.extDataTimeinState:
                case eVARIABLE_NAME.extDataMKBCode:
                    tableName = this.mCccData.ExtensionState;
                    break;
                // These extension variables leave the table null.
                case eVARIABLE_NAME.extDataAgentName:
                case eVARIABLE_NAME.extDataAgentID:
                case eVARIABLE_NAME.extDataEventStartTime:
                    break;
                #endregion
                #region Queue Now

                // Live queue variables, including qDataName and qDataCallsOffered, return
                // QueueNow.
                case eVARIABLE_NAME.qDataName:
                case eVARIABLE_NAME.qDataState:
                case eVARIABLE_NAME.qDataAgentsAvailable:
                case eVARIABLE_NAME.qDataACDCount:
                case eVARIABLE_NAME.qDataCallsWaiting:
                case eVARIABLE_NAME.qDataIdleCount:
                case eVARIABLE_NAME.qDataLongestWaiting:
                case eVARIABLE_NAME.qDataNonACDCount:
                case eVARIABLE_NAME.qDataOutboundCount:
                case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qDataUnavailableCount:
                case eVARIABLE_NAME.qDataAbandonedCalls:
                case eVARIABLE_NAME.qDataAnsweredCalls:
                case eVARIABLE_NAME.qDataAnswerBy1perc:
                case eVARIABLE_NAME.qDataAnswerBy2perc:
                case eVARIABLE_NAME.qDataAnswerBy3perc:
                case eVARIABLE_NAME.qDataAnswerBy4perc:
                case eVARIABLE_NAME.qDataAnsweredPercentage:
                case eVARIABLE_NAME.qDataAverageTalkTime:
                case eVARIABLE_NAME.qDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qDataCurrentUnavailable:
                case eVARIABLE_NAME.qDataInterflowedCalls:
                case eVARIABLE_NAME.qDataRequeuedCalls:
                case eVARIABLE_NAME.qDataServiceLevel:
                case eVARIABLE_NAME.qDataTotalTalkTime:
                case eVARIABLE_NAME.qDataTotalUnavailable:
                case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qDataLastHourOffered:
                case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qDataLastHourTSF:
                case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qDataLastHourAbandoned:
                case eVARIABLE_NAME.qDataLastHourInterflowed:
                case eVARIABLE_NAME.qDataLastHourUnavailable:
                case eVARIABLE_NAME.qDataLastHourTalkTime:
                case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qDataLast15MinsOffered:
                case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qDataLast15MinsTSF:
                case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
                case eVARIABLE_NAME.qDataCallsOffered:
                    tableName = this.mCccData.QueueNow;
                    break;
                // Reporting and the media server return the queue config table.
                case eVARIABLE_NAME.qDataReporting:
                case eVARIABLE_NAME.qDataMediaServer:
                    tableName = this.mCccData.tblConfig_Queue;
                    break;
                #endregion
                #region Queue Now Group

                // Live group variables return QueueGroupNow.
                case eVARIABLE_NAME.qgrpDataAgentsAvailable:
                case eVARIABLE_NAME.qgrpDataACDCount:
                case eVARIABLE_NAME.qgrpDataCallsWaiting:
                case eVARIABLE_NAME.qgrpDataIdleCount:
                case eVARIABLE_NAME.qgrpDataLongestWaiting:
                case eVARIABLE_NAME.qgrpDataNonACDCount:
                case eVARIABLE_NAME.qgrpDataOutboundCount:
                case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
                case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
                case eVARIABLE_NAME.qgrpDataUnavailableCount:
                case eVARIABLE_NAME.qgrpDataAbandonedCalls:
                case eVARIABLE_NAME.qgrpDataAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
                case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
                case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataAverageTalkTime:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
                case eVARIABLE_NAME.qgrpDataInterflowedCalls:
                case eVARIABLE_NAME.qgrpDataRequeuedCalls:
                case eVARIABLE_NAME.qgrpDataServiceLevel:
                case eVARIABLE_NAME.qgrpDataTotalTalkTime:
                case eVARIABLE_NAME.qgrpDataTotalUnavailable:
                case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourOffered:
                case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLastHourTSF:
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
                case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
                case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
                case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
                case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
                case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
                case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
                case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
                case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
                case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
                case eVARIABLE_NAME.qgrpDataCallsOffered:
                    tableName = this.mCccData.QueueGroupNow;
                    break;
                // Group name and Reporting return the group config table.
                case eVARIABLE_NAME.qgrpDataName:
                case eVARIABLE_NAME.qgrpDataReporting:
                    tableName = this.mCccData.tblConfig_QueueGroup;
                    break;
                #endregion
                #region Q By Period

                // Per-period variables return QueueByPeriod.
                case eVARIABLE_NAME.qPerDataAbandonCount:
                case eVARIABLE_NAME.qPerDataAverageTalkTime:
                case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
                case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
                case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
                case eVARIABLE_NAME.qPerDataAnswerBy1perc:
                case eVARIABLE_NAME.qPerDataAnswerBy2perc:
                case eVARIABLE_NAME.qPerDataAnswerBy3perc:
                case eVARIABLE_NAME.qPerDataAnswerBy4perc:
                case eVARIABLE_NAME.qPerDataHandledCount:
                case eVARIABLE_NAME.qPerDataHandledPercentage:
                case eVARIABLE_NAME.qPerDataInterflowCount:
                case eVARIABLE_NAME.qPerDataOfferedCount:
                case eVARIABLE_NAME.qPerDataRequeueCount:
                case eVARIABLE_NAME.qPerDataServiceLevel:
                case eVARIABLE_NAME.qPerDataShortAbandon:
                case eVARIABLE_NAME.qPerDataTotalTalkTime:
                    tableName = this.mCccData.QueueByPeriod;
                    break;
                // Period name and Reporting return the queue config table.
                case eVARIABLE_NAME.qPerDataName:
                case eVARIABLE_NAME.qPerDataReporting:
                    tableName = this.mCccData.tblConfig_Queue;
                    break;
                    #endregion
            }
            // Returns the chosen table or null.
            return tableName;
        }

        /// <summary>
        /// Maps a variable to a column name as a string literal, or string.Empty. Each literal must
        /// match a column name in the table the variable maps to, letter for letter.
        /// </summary>
        public string GetColumnForVariable(eVARIABLE_NAME variableName)
        {
            // Empty for unhandled names and for variables whose value has no single column.
            string columnName = string.Empty;
            switch (variableName)
            {
                #region Agent

                // Both available state and event state map to the same "State" column.
                case eVARIABLE_NAME.agtDataAvailableState:
                    columnName = "State";
                    break;
                case eVARIABLE_NAME.agtDataEventState:
                    columnName = "State";
                    break;
                // Agent extension maps to "Extension", and the make-busy code maps to
                // "MakeBusyCode".
                case eVARIABLE_NAME.agtDataExtension:
                    columnName = "Extension";
                    break;
                case eVARIABLE_NAME.agtDataMKBCode:
                    columnName = "MakeBusyCode";
                    break;
                // "TimeInState" is returned even though the agent value is computed from
                // EventStartedAt rather than read from that column.
                case eVARIABLE_NAME.agtDataTimeinState:
                    columnName = "TimeInState";
                    break;
                // Listed explicitly with no column.
                case eVARIABLE_NAME.agtDataName:
                case eVARIABLE_NAME.agtDataReporting:
                case eVARIABLE_NAME.agtDataMediaServer:
                case eVARIABLE_NAME.agtDataEventStartTime:
                    columnName = string.Empty;
                    break;
                #endregion

                #region Agent Shift

                // Each shift variable maps to the column that its case in GetValueForVariable
                // reads.
                case eVARIABLE_NAME.agtSHIFTDataACDCount:
                    columnName = "ACDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataACDTime:
                    columnName = "ACDDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
                    columnName = "AvgHandle";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataDNDCount:
                    columnName = "DNDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataDNDTime:
                    columnName = "DNDDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataExtension:
                    columnName = "Extension";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
                    columnName = "HoldACDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
                    columnName = "HoldACDDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataLoginTime:
                    columnName = "LogOnTime";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
                    columnName = "LogOffTime";
                    break;
                // "MediaServer" is returned for the shift media server, whose value comes from the
                // node name.
                case eVARIABLE_NAME.agtSHIFTDataMediaServer:
                    columnName = "MediaServer";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataMKBCount:
                    columnName = "MKBCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataMKBTime:
                    columnName = "MakeBusyDuration";
                    break;
                // Shift name has no column.
                case eVARIABLE_NAME.agtSHIFTDataName:
                    columnName = string.Empty;
                    break;
                case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
                    columnName = "NonACDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
                    columnName = "HoldNonACDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
                    columnName = "HoldNonACDDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
                    columnName = "NonACDDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
                    columnName = "OutCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
                    columnName = "HoldOutCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
                    columnName = "HoldOutDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
                    columnName = "OutDuration";
                    break;
                // Shift Reporting has no column.
                case eVARIABLE_NAME.agtSHIFTDataReporting:
                    columnName = string.Empty;
                    break;
                case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
                    columnName = "ShiftDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
                    columnName = "ShortACDCount";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
                    columnName = "WorkTimerDuration";
                    break;
                case eVARIABLE_NAME.agtSHIFTDataAgentUnavailablePercent:
                    columnName = "AgentUnavailablePercent";
                    break;
                #endregion
                #region Employee

                // Employee available state and event state share "State".
                case eVARIABLE_NAME.empDataAvailableState:
                    columnName = "State";
                    break;
                case eVARIABLE_NAME.empDataEventState:
                    columnName = "State";
                    break;
                case eVARIABLE_NAME.empDataMKBCode:
                    columnName = "MakeBusyCode";
                    break;
                case eVARIABLE_NAME.empDataTimeinState:
                    columnName = "TimeInState";
                    break;
                // These employee variables have no column.
                case eVARIABLE_NAME.empDataName:
                case eVARIABLE_NAME.empDataReporting:
                case eVARIABLE_NAME.empDataEventStartTime:
                case eVARIABLE_NAME.empDataMediaType:
                    columnName = string.Empty;
                    break;
                #endregion
                #region Extensions Data

                // "FKAgent" is the extension's agent key column, while the value returned for this
                // variable is the agent's Reporting text.
                case eVARIABLE_NAME.extDataAgentID:
                    columnName = "FKAgent";
                    break;

                // Agent name on an extension has no column.
                case eVARIABLE_NAME.extDataAgentName:
                    columnName = string.Empty;
                    break;

                // Extension available state and event state both map to "State".
                case eVARIABLE_NAME.extDataAvailableState:
                    columnName = "State";
                    break;

                // Extension start time has no column.
                case eVARIABLE_NAME.extDataEventStartTime:
                    columnName = string.Empty;
                    break;

                case eVARIABLE_NAME.extDataEventState:
                    columnName = "State";
                    break;
                case eVARIABLE_NAME.extDataExtension:
                    columnName = "Extension";
                    break;
                case eVARIABLE_NAME.extDataMKBCode:
                    columnName = "MakeBusyCode";
                    break;
                // The extension time in state maps to "Time".
                case eVARIABLE_NAME.extDataTimeinState:
                    columnName = "Time";
                    break;
                #endregion
                #region Q Now

                // Q Now column names match the QueueNow properties read in GetValueForVariable.
                case eVARIABLE_NAME.qDataAbandonedCalls:
                    columnName = "Abandoned";
                    break;
                case eVARIABLE_NAME.qDataACDCount:
                    columnName = "ACD";
                    break;
                case eVARIABLE_NAME.qDataAgentsAvailable:
                    columnName = "AgentsAvailable";
                    break;
                case eVARIABLE_NAME.qDataAnswerBy1perc:
                    columnName = "HandleBy1";
                    break;
                case eVARIABLE_NAME.qDataAnswerBy2perc:
                    columnName = "HandleBy2";
                    break;
                case eVARIABLE_NAME.qDataAnswerBy3perc:
                    columnName = "HandleBy3";
                    break;
                case eVARIABLE_NAME.qDataAnswerBy4perc:
                    columnName = "HandleBy4";
                    break;
                case eVARIABLE_NAME.qDataAnsweredCalls:
                    columnName = "Handled";
                    break;
                case eVARIABLE_NAME.qDataAnsweredPercentage:
                    columnName = "HandledPercentage";
                    break;
                case eVARIABLE_NAME.qDataAverageTalkTime:
                    columnName = "AverageTalk";
                    break;
                case eVARIABLE_NAME.qDataAverageTimeToAbandon:
                    columnName = "AverageTTAbandon";
                    break;
                case eVARIABLE_NAME.qDataAverageTimeToAnswer:
                    columnName = "AverageTTHandle";
                    break;
                case eVARIABLE_NAME.qDataCallsWaiting:
                    columnName = "CallsWaiting";
                    break;
                case eVARIABLE_NAME.qDataCurrentUnavailable:
                    columnName = "CurrentQUnavailable";
                    break;
                case eVARIABLE_NAME.qDataIdleCount:
                    columnName = "Idle";
                    break;
                case eVARIABLE_NAME.qDataInterflowedCalls:
                    columnName = "Interflow";
                    break;
                // Both dial-out variables share the "DialOutOfQueue" column.
                case eVARIABLE_NAME.qDataDialOutOfQueue:
                case eVARIABLE_NAME.qDataDialOutOfQueueCalls:
                    columnName = "DialOutOfQueue";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsAbandoned:
                    columnName = "Last15Abdn";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
                    columnName = "Last15AbdnPerc";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
                    columnName = "Last15Handle";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
                    columnName = "Last15HandlePerc";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsInterflowed:
                    columnName = "Last15Interflow";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsOffered:
                    columnName = "Last15Offered";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsTalkTime:
                    columnName = "Last15TT";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
                    columnName = "Last15HandleAvg";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsTSF:
                    columnName = "Last15TSF";
                    break;
                case eVARIABLE_NAME.qDataLast15MinsUnavailable:
                    columnName = "Last15Unavailable";
                    break;
                case eVARIABLE_NAME.qDataLastHourAbandoned:
                    columnName = "LastHourAbdn";
                    break;
                case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
                    columnName = "LastHourAbdnPerc";
                    break;
                case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
                    columnName = "LastHourHandle";
                    break;
                case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
                    columnName = "LastHourHandlePerc";
                    break;
                case eVARIABLE_NAME.qDataLastHourInterflowed:
                    columnName = "LastHourInterflow";
                    break;
                case eVARIABLE_NAME.qDataLastHourOffered:
                    columnName = "LastHourOffered";
                    break;
                case eVARIABLE_NAME.qDataLastHourTalkTime:
                    columnName = "LastHourAvgHandle";
                    break;
                case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
                    columnName = "LastHourTTHandle";
                    break;
                case eVARIABLE_NAME.qDataLastHourTSF:
                    columnName = "LastHourTSF";
                    break;
                case eVARIABLE_NAME.qDataLastHourUnavailable:
                    columnName = "LastHourUnavailable";
                    break;
                case eVARIABLE_NAME.qDataLongestWaiting:
                    columnName = "LongestWaiting";
                    break;
                // "Name" is returned for the queue name, which GetValueForVariable reads from the
                // queue config table.
                case eVARIABLE_NAME.qDataName:
                    columnName = "Name";
                    break;
                case eVARIABLE_NAME.qDataNonACDCount:
                    columnName = "NonACD";
                    break;
                case eVARIABLE_NAME.qDataOutboundCount:
                    columnName = "Out";
                    break;
                // A column is named here for the remote calls-waiting count, whose value comes
                // from the fixed dictionary.
                case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
                    columnName = "RemoteCallsWaiting";
                    break;
                case eVARIABLE_NAME.qDataReporting:
                    columnName = "Reporting";
                    break;
                case eVARIABLE_NAME.qDataRequeuedCalls:
                    columnName = "Requeue";
                    break;
                case eVARIABLE_NAME.qDataServiceLevel:
                    columnName = "ServiceLevelPercentage";
                    break;
                // Queue state maps to "MitaiQueueStatus".
                case eVARIABLE_NAME.qDataState:
                    columnName = "MitaiQueueStatus";
                    break;
                case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
                    columnName = "AbdnPerc";
                    break;
                case eVARIABLE_NAME.qDataTotalTalkTime:
                    columnName = "TotalTalk";
                    break;
                case eVARIABLE_NAME.qDataTotalUnavailable:
                    columnName = "TotalQUnavailable";
                    break;
                case eVARIABLE_NAME.qDataUnavailableCount:
                    columnName = "Unavailable";
                    break;
                case eVARIABLE_NAME.qDataCallsOffered:
                    columnName = "Offered";
                    break;
                #endregion
                #region Q Now Group

                // Group column names repeat the queue-level names because the two tables share
                // those columns.
                case eVARIABLE_NAME.qgrpDataAbandonedCalls:
                    columnName = "Abandoned";
                    break;
                case eVARIABLE_NAME.qgrpDataACDCount:
                    columnName = "ACD";
                    break;
                case eVARIABLE_NAME.qgrpDataAgentsAvailable:
                    columnName = "AgentsAvailable";
                    break;
                case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
                    columnName = "HandleBy1";
                    break;
                case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
                    columnName = "HandleBy2";
                    break;
                case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
                    columnName = "HandleBy3";
                    break;
                case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
                    columnName = "HandleBy4";
                    break;
                case eVARIABLE_NAME.qgrpDataAnsweredCalls:
                    columnName = "Handled";
                    break;
                case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
                    columnName = "HandledPercentage";
                    break;
                case eVARIABLE_NAME.qgrpDataAverageTalkTime:
                    columnName = "AverageTalk";
                    break;
                case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
                    columnName = "AverageTTAbandon";
                    break;
                case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
                    columnName = "AverageTTHandle";
                    break;
                case eVARIABLE_NAME.qgrpDataCallsWaiting:
                    columnName = "CallsWaiting";
                    break;
                case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
                    columnName = "CurrentQUnavailable";
                    break;
                case eVARIABLE_NAME.qgrpDataIdleCount:
                    columnName = "Idle";
                    break;
                case eVARIABLE_NAME.qgrpDataInterflowedCalls:
                    columnName = "Interflow";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
                    columnName = "Last15Abdn";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
                    columnName = "Last15AbdnPerc";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
                    columnName = "Last15Handle";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
                    columnName = "Last15HandlePerc";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
                    columnName = "Last15Interflow";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
                    columnName = "Last15Offered";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
                    columnName = "Last15TT";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
                    columnName = "Last15HandleAvg";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
                    columnName = "Last15TSF";
                    break;
                case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
                    columnName = "Last15Unavailable";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
                    columnName = "LastHourAbdn";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
                    columnName = "LastHourAbdnPerc";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
                    columnName = "LastHourHandle";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
                    columnName = "LastHourHandlePerc";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
                    columnName = "LastHourInterflow";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourOffered:
                    columnName = "LastHourOffered";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
                    columnName = "LastHourAvgHandle";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
                    columnName = "LastHourTTHandle";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourTSF:
                    columnName = "LastHourTSF";
                    break;
                case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
                    columnName = "LastHourUnavailable";
                    break;
                case eVARIABLE_NAME.qgrpDataLongestWaiting:
                    columnName = "LongestWaiting";
                    break;
                case eVARIABLE_NAME.qgrpDataName:
                    columnName = "Name";
                    break;
                case eVARIABLE_NAME.qgrpDataNonACDCount:
                    columnName = "NonACD";
                    break;
                case eVARIABLE_NAME.qgrpDataOutboundCount:
                    columnName = "Out";
                    break;
                case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
                    columnName = "RemoteCallsWaiting";
                    break;
                // The group remote longest waiting maps to "RemoteLongestWaiting". No case here
                // handles qDataRemoteLongestWaiting, so it returns string.Empty.
                case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
                    columnName = "RemoteLongestWaiting";
                    break;
                case eVARIABLE_NAME.qgrpDataReporting:
                    columnName = "Reporting";
                    break;
                case eVARIABLE_NAME.qgrpDataRequeuedCalls:
                    columnName = "Requeue";
                    break;
                case eVARIABLE_NAME.qgrpDataServiceLevel:
                    columnName = "ServiceLevelPercentage";
                    break;
                case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
                    columnName = "AbdnPerc";
                    break;
                case eVARIABLE_NAME.qgrpDataTotalTalkTime:
                    columnName = "TotalTalk";
                    break;
                case eVARIABLE_NAME.qgrpDataTotalUnavailable:
                    columnName = "TotalQUnavailable";
                    break;
                case eVARIABLE_NAME.qgrpDataUnavailableCount:
                    columnName = "Unavailable";
                    break;
                case eVARIABLE_NAME.qgrpDataCallsOffered:
                    columnName = "Offered";
                    break;
                #endregion
                #region Q By Period

                // Per-period column names differ from the live ones, for example "Abandon" and
                // "HandleByOnePercent".
                case eVARIABLE_NAME.qPerDataAbandonCount:
                    columnName = "Abandon";
                    break;
                case eVARIABLE_NAME.qPerDataAnswerBy1perc:
                    columnName = "HandleByOnePercent";
                    break;
                case eVARIABLE_NAME.qPerDataAnswerBy2perc:
                    columnName = "HandleByTwoPercent";
                    break;
                case eVARIABLE_NAME.qPerDataAnswerBy3perc:
                    columnName = "HandleByThreePercent";
                    break;
                case eVARIABLE_NAME.qPerDataAnswerBy4perc:
                    columnName = "HandleByFourPercent";
                    break;
                case eVARIABLE_NAME.qPerDataAverageTalkTime:
                    columnName = "AverageTalk";
                    break;
                case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
                    columnName = "AverageTimeToAbandon";
                    break;
                case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
                    columnName = "AverageTimeToHandle";
                    break;
                case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
                    columnName = "AverageTimeToInterflow";
                    break;
                case eVARIABLE_NAME.qPerDataHandledCount:
                    columnName = "Handled";
                    break;
                case eVARIABLE_NAME.qPerDataHandledPercentage:
                    columnName = "HandlePercent";
                    break;
                case eVARIABLE_NAME.qPerDataInterflowCount:
                    columnName = "Interflow";
                    break;
                case eVARIABLE_NAME.qPerDataName:
                    columnName = "Name";
                    break;
                // "Offerred" matches the property used in the qPerDataOfferedCount case.
                case eVARIABLE_NAME.qPerDataOfferedCount:
                    columnName = "Offerred";
                    break;
                case eVARIABLE_NAME.qPerDataReporting:
                    columnName = "Reporting";
                    break;
                case eVARIABLE_NAME.qPerDataRequeueCount:
                    columnName = "Requeue";
                    break;
                // The per-period service level maps to "ServiceLevelPercentToday".
                case eVARIABLE_NAME.qPerDataServiceLevel:
                    columnName = "ServiceLevelPercentToday";
                    break;
                case eVARIABLE_NAME.qPerDataShortAbandon:
                    columnName = "ShortAbandon";
                    break;
                case eVARIABLE_NAME.qPerDataTotalTalkTime:
                    columnName = "TotalTalk";
                    break;
                    #endregion
            }
            // Returns the column name or string.Empty.
            return columnName;
        }

        /// <summary>
        /// Computes how long an extension has been in its current event. It subtracts the row's
        /// EventStartedAt from the node time of the media server the extension belongs to.
        /// </summary>
        private static TimeSpan calculateTimeInState(ApplicationData.ExtensionStateRow row)
        {
            // TimeSpan.MinValue is the result for a null row or a null node time.
            var value = TimeSpan.MinValue;
            // GetValueForVariable already checks for null, so this guard only matters for other
            // callers.
            if (row != null)
            {
                // Walks from the extension state row to its config row, then to that row's node,
                // then to the node's state row, which holds NodeTime.
                ApplicationData.MediaServerStateRow msServer = row.GetConfigRow().tblEnterpriseConfig_NodeRow.GetStateRow();
                // Example: NodeTime 10:05:30 and EventStartedAt 10:00:00 give 00:05:30. A DBNull
                // node time leaves TimeSpan.MinValue.
                if (!msServer.IsNodeTimeNull())
                    value = msServer.NodeTime - row.EventStartedAt;
            }
            // Returns the difference or TimeSpan.MinValue.
            return value;
        }
    }
}
