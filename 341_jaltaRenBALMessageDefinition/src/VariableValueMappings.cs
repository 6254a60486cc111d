/*
 * Resolves a named variable of type eVARIABLE_NAME for one device, keyed by its Guid, into a
 * current value, or into the table and column that value lives in. It reads from four dataset
 * objects for agents, employees, extensions and queues, which the constructor captures.
 * GetValueForVariable finds the device's row in the table that holds the variable and returns one
 * column. When the row or column is missing, it returns a fallback that depends on the kind of
 * value: -1, 0, 1, an empty string, or a MinValue. The table, table-name and column methods answer
 * without touching any row. They let a caller see where a variable is stored, but they do not
 * always agree with the table the value method reads. Queue-by-period values are the only ones
 * keyed by an interval as well as the device; no call order is needed, since every method reads
 * the datasets at call time.
 */
using System;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.BAL.MessageDefinition {
	/// <summary>
	/// Each public method is a switch over eVARIABLE_NAME with no default case. A variable missing
	/// from one switch gets that method's starting value there: null for the value and table
	/// lookups, and an empty string for the two name lookups. It gets no exception. A new variable
	/// therefore needs a case in each of the four switches before it resolves everywhere.
	/// </summary>
	public class VariableValueMappings : IVariableValueMappings {
		#region Class Definition
		// declaration
		private DSAgent m_dsAgent;
		/// <summary>
		/// Source of the emp* variables. Its tblState gives live state, and tblConfig_Employee
		/// gives name and reporting values; both are looked up by the device Guid.
		/// </summary>
		private DSEmployee m_dsEmployee;
		/// <summary>
		/// Source of the ext* variables. Its tblState rows carry FKAgent, which the extension-agent
		/// variables follow into the agent config table. They also carry a related config row whose
		/// node supplies the clock used to compute time in state.
		/// </summary>
		private DSExtension m_dsExtension;
		/// <summary>
		/// Supplies the five queue tables read here: tblQueueNow and tblQueueGroupNow for live
		/// figures, tblQueueByPeriod for per-interval figures, and tblConfig_Queue and
		/// tblConfig_QueueGroup for names and reporting values.
		/// </summary>
		private DSQueue m_dsQueue;

		/// <summary>
		/// Stores the four datasets as given, with no null check. Nothing in this class loads or
		/// refreshes them, so every lookup sees whatever rows they hold when it runs. The agent
		/// dataset feeds the agt* and agtSHIFT* variables, and the agent half of the
		/// extension-agent variables.
		/// </summary>
		public VariableValueMappings(DSAgent dsAgent, DSEmployee dsEmployee, DSExtension dsExtension, DSQueue dsQueue) {
			m_dsAgent = dsAgent;
			m_dsEmployee = dsEmployee;
			m_dsExtension = dsExtension;
			m_dsQueue = dsQueue;
		}
		#endregion Class Definition
		/// <summary>
		/// Overload for variables not tied to a period; it passes an interval of -1. Only the qPer*
		/// cases use the interval. Calling this overload with a qPer* variable therefore looks up
		/// the period row whose interval key is -1, and if there is none it returns the usual -1 or
		/// TimeSpan.MinValue fallback.
		/// </summary>
		public Object GetValueForVariable(Guid deviceID, eVARIABLE_NAME variableName) {
			return GetValueForVariable(deviceID, -1, variableName);
		}

		/// <summary>
		/// Each case follows the same pattern. It finds the row with FindByPkey, or with
		/// FindByPkeyInterval for qPer*. It tests the row with is, which is false when the lookup
		/// gave null, then tests the column with its Is…Null method, and otherwise returns a
		/// fallback. The result is boxed in Object, so a caller must unbox it to the type that case
		/// produces: sbyte-cast state codes, Int32 counts, DateTime, TimeSpan or string.
		/// </summary>
		public Object GetValueForVariable(Guid deviceID, int interval, eVARIABLE_NAME variableName) {
			// Stays null for any variable with no case below. Most cases replace it with a typed
			// fallback when their row is missing, so null usually signals an unmatched name rather
			// than absent data.
			Object value = null;
			// Declared as the base DataRow so one local can hold agent state, agent config, agent
			// shift or extension state rows in turn. Each use re-tests the concrete row type with
			// is before casting with as, because the as cast alone would give null for a row of
			// another table.
			DataRow rAgent;
			// Used by the extension-agent and extension time-in-state cases, which call the typed
			// row's own members, IsFKAgentNull and FKAgent, without a cast.
			DSExtension.tblStateRow rExtenState;
			// Each typed row local is assigned and read within a single case. No row carries over
			// between cases or between calls, so the method keeps no state of its own.
			DSQueue.tblQueueNowRow rQueueNow;
			DSQueue.tblQueueByPeriodRow rQueueByPeriod;
			DSQueue.tblQueueGroupNowRow rQueueGroupNow;
			DSQueue.tblConfig_QueueRow rQueueConfig;
			DSQueue.tblConfig_QueueGroupRow rQueueGroupConfig;
			DSEmployee.tblStateRow rEmployeeState;
			DSEmployee.tblConfig_EmployeeRow rEmployeeConfig;
			DSExtension.tblStateRow rExtenState2;
			// Cases are grouped by prefix: agt* read agent state or config, agtSHIFT* read the
			// shift table, emp* read employee tables, ext* read extension state, q* read live
			// queues, qgrp* read live queue groups, and qPer* read per-period queue rows.
			switch (variableName) {
				#region Agent Values
				// A missing agent state row or a null AvailableState both yield (sbyte)1. The
				// caller always gets a value, but cannot tell an absent row from a stored state of
				// 1.
				case eVARIABLE_NAME.agtDataAvailableState:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					// The && stops before IsAvailableStateNull when the row is absent, and the
					// property is read only after the null test passes. The order of the tests
					// matters: it is the only thing between this line and calling a method on a
					// null row or reading a null column.
					value = ((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsAvailableStateNull())) ? (rAgent as DSAgent.tblStateRow).AvailableState : (sbyte)1;
					break;
				// Date values fall back to DateTime.MinValue, which is the sentinel every DateTime
				// read in this method uses for no data.
				case eVARIABLE_NAME.agtDataEventStartTime:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					value =((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsEventStartedAtNull())) ? (rAgent as DSAgent.tblStateRow).EventStartedAt : System.DateTime.MinValue;
					break;
				// The event-state fallback is 0, while available state falls back to 1 and
				// make-busy code to -1. Each state kind has its own "no data" value, and callers
				// must check against the right one.
				case eVARIABLE_NAME.agtDataEventState:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsEventStateNull())) ? (rAgent as DSAgent.tblStateRow).EventState : (sbyte)0;
					break;
				// String values fall back to string.Empty rather than null. Apart from unmatched
				// names, a string case never returns null.
				case eVARIABLE_NAME.agtDataExtension:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsExtensionNull())) ? (rAgent as DSAgent.tblStateRow).Extension : string.Empty;
					break;
				// Reads the agent config row, follows its relation to the enterprise node row, and
				// returns that node's Name. An absent config row gives string.Empty; the node row
				// and its Name are used as the relation returns them.
				case eVARIABLE_NAME.agtDataMediaServer:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).tblEnterpriseConfig_NodeRow.Name : string.Empty;
					break;
				// The make-busy code falls back to (sbyte)(-1) when the state row is missing or
				// the column is null.
				case eVARIABLE_NAME.agtDataMKBCode:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsMakeBusyCodeNull())) ? (rAgent as DSAgent.tblStateRow).MakeBusyCode : (sbyte)(-1);
					break;
				// Name and reporting values come from tblConfig_Agent rather than tblState. They
				// therefore resolve for an agent that is configured but has no live state row, and
				// they are tested only for the row's presence.
				case eVARIABLE_NAME.agtDataName:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).FullName : string.Empty;
					break;
				case eVARIABLE_NAME.agtDataReporting:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).Reporting : string.Empty;
					break;
				// Returns the stored TimeInState column, or TimeSpan.MinValue when it is
				// unavailable. The extension's time in state is computed instead; see
				// extDataTimeinState below.
				case eVARIABLE_NAME.agtDataTimeinState:
					rAgent = m_dsAgent.tblState.FindByPkey(deviceID);
					value =((rAgent is DSAgent.tblStateRow) && (!(rAgent as DSAgent.tblStateRow).IsTimeInStateNull())) ? (rAgent as DSAgent.tblStateRow).TimeInState : System.TimeSpan.MinValue;
					break;
				#endregion Agent Values
				#region Agent Shift Values
				// Shift counts fall back to (Int32)0, unlike queue counts, which fall back to -1.
				// A device with no tblAgentShift row therefore reads the same as a shift with zero
				// ACD calls.
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsACDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).ACDCount : (Int32)0;
					break;
				// Shift durations fall back to TimeSpan.MinValue. The column read here,
				// ACDDuration, is also the column name GetColumnForVariable reports for this
				// variable.
				case eVARIABLE_NAME.agtSHIFTDataACDTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsACDDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).ACDDuration : TimeSpan.MinValue;
					break;
				// Returns a TimeSpan read from AvgHandle, not a count, with TimeSpan.MinValue when
				// the shift row or column is missing.
				case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsAvgHandleNull())) ? (rAgent as DSAgent.tblAgentShiftRow).AvgHandle : TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsDNDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).DNDCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsDNDDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).DNDDuration : TimeSpan.MinValue;
					break;
				// Reads the Extension stored on the shift row. This is separate from
				// agtDataExtension, which reads the agent's live state row, so the two can differ
				// for the same agent.
				case eVARIABLE_NAME.agtSHIFTDataExtension:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsExtensionNull())) ? (rAgent as DSAgent.tblAgentShiftRow).Extension : string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldACDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldACDCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldACDDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldACDDuration : TimeSpan.MinValue;
					break;
				// Reads LogOnTime; like the other date reads, a missing value becomes
				// DateTime.MinValue.
				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsLogOnTimeNull())) ? (rAgent as DSAgent.tblAgentShiftRow).LogOnTime : System.DateTime.MinValue;
					break;
				// Reads LogOffTime. A shift with no LogOffTime and a device with no shift row both
				// give DateTime.MinValue.
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsLogOffTimeNull())) ? (rAgent as DSAgent.tblAgentShiftRow).LogOffTime : System.DateTime.MinValue;
					break;
				// Like agtDataMediaServer, this reads tblConfig_Agent and its node row rather than
				// the shift table.
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).tblEnterpriseConfig_NodeRow.Name : string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsMKBCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).MKBCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsMakeBusyDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).MakeBusyDuration : TimeSpan.MinValue;
					break;
				// Shift name and reporting come from the agent config row, so they resolve even
				// when tblAgentShift has no row for the device.
				case eVARIABLE_NAME.agtSHIFTDataName:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).FullName : string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsNonACDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).NonACDCount : (Int32)0;
					break;
				// The column read is HoldNonACDCount; its word order differs from the variable
				// name, and GetColumnForVariable reports the same column string.
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldNonACDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldNonACDCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldNonACDDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldNonACDDuration : TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsNonACDDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).NonACDDuration : TimeSpan.MinValue;
					break;
				// The outbound variables read the Out* shift columns: OutCount here, then
				// HoldOutCount, HoldOutDuration and OutDuration below. Counts fall back to 0 and
				// durations to TimeSpan.MinValue.
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsOutCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).OutCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldOutCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldOutCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsHoldOutDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).HoldOutDuration : TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsOutDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).OutDuration : TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.agtSHIFTDataReporting:
					rAgent = m_dsAgent.tblConfig_Agent.FindByPkey(deviceID);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).Reporting : string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsShiftDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).ShiftDuration : TimeSpan.MinValue;
					break;
				// Reads ShortACDCount with the same 0 fallback as the other shift counts.
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsShortACDCountNull())) ? (rAgent as DSAgent.tblAgentShiftRow).ShortACDCount : (Int32)0;
					break;
				case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
					rAgent = m_dsAgent.tblAgentShift.FindByPkey(deviceID);
					value = ((rAgent is DSAgent.tblAgentShiftRow) && (!(rAgent as DSAgent.tblAgentShiftRow).IsWorkTimerDurationNull())) ? (rAgent as DSAgent.tblAgentShiftRow).WorkTimerDuration : TimeSpan.MinValue;
					break;
				#endregion Agent Shift Values
				#region Employee Values
				// Employee state mirrors agent state over m_dsEmployee.tblState, with the same
				// fallbacks: 1 for available state, -1 for make-busy code and TimeSpan.MinValue
				// for time in state.
				case eVARIABLE_NAME.empDataAvailableState:
					rEmployeeState = m_dsEmployee.tblState.FindByPkey(deviceID);
					value = ((rEmployeeState is DSEmployee.tblStateRow) && (!(rEmployeeState as DSEmployee.tblStateRow).IsAvailableStateNull())) ? (rEmployeeState as DSEmployee.tblStateRow).AvailableState : (sbyte)1;
					break;
				case eVARIABLE_NAME.empDataEventStartTime:
					rEmployeeState = m_dsEmployee.tblState.FindByPkey(deviceID);
					break;
				case eVARIABLE_NAME.empDataEventState:
					rEmployeeState = m_dsEmployee.tblState.FindByPkey(deviceID);
					// Like the other state reads, a missing row or a null EventState returns 0.
					value = ((rEmployeeState is DSEmployee.tblStateRow) && (!(rEmployeeState as DSEmployee.tblStateRow).IsEventStateNull())) ? (rEmployeeState as DSEmployee.tblStateRow).EventState : (sbyte)0;
					break;
				case eVARIABLE_NAME.empDataMediaType:
						value = null;
					break;
				case eVARIABLE_NAME.empDataMKBCode:
					rEmployeeState = m_dsEmployee.tblState.FindByPkey(deviceID);
					value = ((rEmployeeState is DSEmployee.tblStateRow) && (!(rEmployeeState as DSEmployee.tblStateRow).IsMakeBusyCodeNull())) ? (rEmployeeState as DSEmployee.tblStateRow).MakeBusyCode : (sbyte)(-1);
					break;
				// Reads tblConfig_Employee rather than the state table, so the name resolves for
				// an employee with no live state row.
				case eVARIABLE_NAME.empDataName:
					rEmployeeConfig = m_dsEmployee.tblConfig_Employee.FindByPkey(deviceID);
					value = (rEmployeeConfig is DSEmployee.tblConfig_EmployeeRow) ? (rEmployeeConfig as DSEmployee.tblConfig_EmployeeRow).FullName : string.Empty;
					break;
				case eVARIABLE_NAME.empDataReporting:
					rEmployeeConfig = m_dsEmployee.tblConfig_Employee.FindByPkey(deviceID);
					value = (rEmployeeConfig is DSEmployee.tblConfig_EmployeeRow) ? (rEmployeeConfig as DSEmployee.tblConfig_EmployeeRow).Reporting : string.Empty;
					break;
				case eVARIABLE_NAME.empDataTimeinState:
					rEmployeeState = m_dsEmployee.tblState.FindByPkey(deviceID);
					value =((rEmployeeState is DSEmployee.tblStateRow) && (!(rEmployeeState as DSEmployee.tblStateRow).IsTimeInStateNull())) ? (rEmployeeState as DSEmployee.tblStateRow).TimeInState : System.TimeSpan.MinValue;
					break;
				#endregion Employee Values
				#region Extension Values
				// Two-step lookup. It finds the extension's state row, then uses its FKAgent to
				// find the agent config row and returns that agent's Reporting value. An absent
				// extension row or a null FKAgent skips the second lookup, and the final is test
				// turns the resulting null into string.Empty.
				case eVARIABLE_NAME.extDataAgentID:
					rExtenState = m_dsExtension.tblState.FindByPkey(deviceID);
					// rExtenState == null is tested first, so IsFKAgentNull is never called on a
					// missing row. Only when both tests pass is FKAgent used as the key into
					// tblConfig_Agent.
					rAgent = (rExtenState == null || rExtenState.IsFKAgentNull()) ? null : m_dsAgent.tblConfig_Agent.FindByPkey(rExtenState.FKAgent);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).Reporting : string.Empty;
					break;
				// Same two-step path as extDataAgentID, but it returns the agent's FullName. An
				// extension whose FKAgent matches a config row yields that row's FullName; an
				// extension with no agent, or whose agent has no config row, yields string.Empty.
				case eVARIABLE_NAME.extDataAgentName:
					rExtenState2 = m_dsExtension.tblState.FindByPkey(deviceID);
					rAgent = (rExtenState2 == null || rExtenState2.IsFKAgentNull()) ? null : m_dsAgent.tblConfig_Agent.FindByPkey(rExtenState2.FKAgent);
					value = (rAgent is DSAgent.tblConfig_AgentRow) ? (rAgent as DSAgent.tblConfig_AgentRow).FullName : string.Empty;
					break;
				// rAgent is reused here for extension state rows. The is test against
				// DSExtension.tblStateRow is what lets the as cast return a row rather than null.
				case eVARIABLE_NAME.extDataAvailableState:
					rAgent = m_dsExtension.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSExtension.tblStateRow) && (!(rAgent as DSExtension.tblStateRow).IsAvailableStateNull())) ? (rAgent as DSExtension.tblStateRow).AvailableState : (sbyte)1;
					break;
				case eVARIABLE_NAME.extDataEventStartTime:
					rAgent = m_dsExtension.tblState.FindByPkey(deviceID);
					value =((rAgent is DSExtension.tblStateRow) && (!(rAgent as DSExtension.tblStateRow).IsEventStartedAtNull())) ? (rAgent as DSExtension.tblStateRow).EventStartedAt : System.DateTime.MinValue;
					break;
				case eVARIABLE_NAME.extDataEventState:
					rAgent = m_dsExtension.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSExtension.tblStateRow) && (!(rAgent as DSExtension.tblStateRow).IsEventStateNull())) ? (rAgent as DSExtension.tblStateRow).EventState : (sbyte)0;
					break;
				case eVARIABLE_NAME.extDataExtension:
					rAgent = m_dsExtension.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSExtension.tblStateRow) && (!(rAgent as DSExtension.tblStateRow).IsExtensionNull())) ? (rAgent as DSExtension.tblStateRow).Extension : string.Empty;
					break;
				case eVARIABLE_NAME.extDataMKBCode:
					rAgent = m_dsExtension.tblState.FindByPkey(deviceID);
					value = ((rAgent is DSExtension.tblStateRow) && (!(rAgent as DSExtension.tblStateRow).IsMakeBusyCodeNull())) ? (rAgent as DSExtension.tblStateRow).MakeBusyCode : (sbyte)(-1);
					break;
				// Time in state is computed here, not read from a column: calculateTimeInState
				// subtracts the event start time from the current clock of the extension's node. A
				// missing state row gives TimeSpan.MinValue without calling the helper.
				case eVARIABLE_NAME.extDataTimeinState:
					rExtenState = m_dsExtension.tblState.FindByPkey(deviceID);
					value = rExtenState is DSExtension.tblStateRow ? this.calculateTimeInState(rExtenState as DSExtension.tblStateRow) : TimeSpan.MinValue;
					break;
				#endregion Extension Values
				#region Queue Values
				// Live queue counts fall back to (Int32)(-1) when the queue has no tblQueueNow row
				// or the column is null. For queue figures, -1 marks absent data apart from a real
				// zero.
				case eVARIABLE_NAME.qDataAbandonedCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAbandonedNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Abandoned : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataACDCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsACDNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).ACD : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAgentsAvailable:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAgentsAvailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).AgentsAvailable : (Int32)(-1);
					break;
				// The four AnswerBy*perc variables read HandleBy1 to HandleBy4 in tblQueueNow. The
				// per-period versions read HandleByOnePercent to HandleByFourPercent instead.
				case eVARIABLE_NAME.qDataAnswerBy1perc:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandleBy1Null()) ? (rQueueNow as DSQueue.tblQueueNowRow).HandleBy1 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAnswerBy2perc:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandleBy2Null()) ? (rQueueNow as DSQueue.tblQueueNowRow).HandleBy2 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAnswerBy3perc:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandleBy3Null()) ? (rQueueNow as DSQueue.tblQueueNowRow).HandleBy3 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAnswerBy4perc:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandleBy4Null()) ? (rQueueNow as DSQueue.tblQueueNowRow).HandleBy4 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAnsweredCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandledNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Handled : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataAnsweredPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsHandledPercentageNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).HandledPercentage : (Int32)(-1);
					break;
				// Time-valued queue figures fall back to TimeSpan.MinValue. The (TimeSpan) cast on
				// it restates the type it already has and changes no value.
				case eVARIABLE_NAME.qDataAverageTalkTime:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAverageTalkNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).AverageTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAbandon:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAverageTTAbandonNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).AverageTTAbandon : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAnswer:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAverageTTHandleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).AverageTTHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataCallsWaiting:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsCallsWaitingNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).CallsWaiting : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataCurrentUnavailable:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsCurrentQUnavailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).CurrentQUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataIdleCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsIdleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Idle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataInterflowedCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsInterflowNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Interflow : (Int32)(-1);
					break;
				// The Last15* and LastHour* variables read different columns of the same
				// tblQueueNow row. Each case still does its own FindByPkey, so reading several of
				// them costs one lookup each.
				case eVARIABLE_NAME.qDataLast15MinsAbandoned:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15AbdnNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15Abdn : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15AbdnPercNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15AbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15HandleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15Handle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15HandlePercNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15HandlePerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsInterflowed:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15InterflowNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15Interflow : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsOffered:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15OfferedNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15Offered : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsTalkTime:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15TTNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15TT : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15HandleAvgNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15HandleAvg : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTSF:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15TSFNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15TSF : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLast15MinsUnavailable:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLast15UnavailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Last15Unavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourAbandoned:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourAbdnNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourAbdn : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourAbdnPercNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourAbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourHandleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourHandle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourHandlePercNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourHandlePerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourInterflowed:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourInterflowNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourInterflow : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourOffered:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourOfferedNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourOffered : (Int32)(-1);
					break;
				// Reads LastHourAvgHandle, the same column GetColumnForVariable names for this
				// variable.
				case eVARIABLE_NAME.qDataLastHourTalkTime:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourAvgHandleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourAvgHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourTTHandleNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourTTHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataLastHourTSF:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourTSFNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourTSF : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLastHourUnavailable:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLastHourUnavailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LastHourUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataLongestWaiting:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsLongestWaitingNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).LongestWaiting : (TimeSpan)TimeSpan.MinValue;
					break;
				// The queue name comes from tblConfig_Queue, so a queue with a config row but no
				// tblQueueNow row still resolves its name.
				case eVARIABLE_NAME.qDataName:
					rQueueConfig = m_dsQueue.tblConfig_Queue.FindByPkey(deviceID);
					value = (rQueueConfig is DSQueue.tblConfig_QueueRow) ? (rQueueConfig as DSQueue.tblConfig_QueueRow).Name : string.Empty;
					break;
				case eVARIABLE_NAME.qDataNonACDCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsNonACDNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).NonACD : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataOutboundCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsOutNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Out : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsRemoteCallsWaitingNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).RemoteCallsWaiting : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataRemoteLongestWaiting:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsRemoteLongestWaitingNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).RemoteLongestWaiting : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataReporting:
					rQueueConfig = m_dsQueue.tblConfig_Queue.FindByPkey(deviceID);
					value = (rQueueConfig is DSQueue.tblConfig_QueueRow) ? (rQueueConfig as DSQueue.tblConfig_QueueRow).Reporting : string.Empty;
					break;
				case eVARIABLE_NAME.qDataRequeuedCalls:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsRequeueNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Requeue : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataServiceLevel:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsServiceLevelPercentageNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).ServiceLevelPercentage : (Int32)(-1);
					break;
				// Returns the MitaiQueueStatus string. It is the only tblQueueNow value here that
				// falls back to string.Empty instead of -1 or TimeSpan.MinValue.
				case eVARIABLE_NAME.qDataState:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsMitaiQueueStatusNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).MitaiQueueStatus : string.Empty;
					break;
				case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsAbdnPercNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).AbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataTotalTalkTime:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsTotalTalkNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).TotalTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qDataTotalUnavailable:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsTotalQUnavailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).TotalQUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataUnavailableCount:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsUnavailableNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Unavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qDataCallsOffered:
					rQueueNow = m_dsQueue.tblQueueNow.FindByPkey(deviceID);
					value = (rQueueNow is DSQueue.tblQueueNowRow && !(rQueueNow as DSQueue.tblQueueNowRow).IsOfferedNull()) ? (rQueueNow as DSQueue.tblQueueNowRow).Offered : (Int32)(-1);
					break;

				// The queue-group cases mirror the queue cases column for column, but look up
				// tblQueueGroupNow with the group's Guid. The fallbacks are the same -1 and
				// TimeSpan.MinValue.
				case eVARIABLE_NAME.qgrpDataAbandonedCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					// These conditions omit the outer parentheses the queue cases use. Because &&
					// binds tighter than ?:, the whole && test still chooses between the column
					// and the fallback.
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAbandonedNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Abandoned : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataACDCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsACDNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).ACD : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAgentsAvailable:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAgentsAvailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).AgentsAvailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandleBy1Null()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).HandleBy1 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandleBy2Null()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).HandleBy2 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandleBy3Null()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).HandleBy3 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandleBy4Null()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).HandleBy4 : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnsweredCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandledNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Handled : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsHandledPercentageNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).HandledPercentage : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataAverageTalkTime:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAverageTalkNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).AverageTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAverageTTAbandonNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).AverageTTAbandon : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAverageTTHandleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).AverageTTHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataCallsWaiting:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsCallsWaitingNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).CallsWaiting : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsCurrentQUnavailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).CurrentQUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataIdleCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsIdleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Idle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataInterflowedCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsInterflowNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Interflow : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15AbdnNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15Abdn : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15AbdnPercNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15AbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15HandleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15Handle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15HandlePercNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15HandlePerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15InterflowNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15Interflow : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15OfferedNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15Offered : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15TTNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15TT : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15HandleAvgNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15HandleAvg : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15TSFNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15TSF : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLast15UnavailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Last15Unavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourAbdnNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourAbdn : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourAbdnPercNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourAbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourHandleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourHandle : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourHandlePercNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourHandlePerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourInterflowNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourInterflow : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourOffered:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourOfferedNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourOffered : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourAvgHandleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourAvgHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourTTHandleNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourTTHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTSF:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourTSFNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourTSF : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLastHourUnavailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LastHourUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataLongestWaiting:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsLongestWaitingNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).LongestWaiting : (TimeSpan)TimeSpan.MinValue;
					break;
				// Group name and reporting come from tblConfig_QueueGroup, so they resolve without
				// a live group row.
				case eVARIABLE_NAME.qgrpDataName:
					rQueueGroupConfig = m_dsQueue.tblConfig_QueueGroup.FindByPkey(deviceID);
					value = (rQueueGroupConfig is DSQueue.tblConfig_QueueGroupRow) ? (rQueueGroupConfig as DSQueue.tblConfig_QueueGroupRow).Name : string.Empty;
					break;
				case eVARIABLE_NAME.qgrpDataNonACDCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsNonACDNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).NonACD : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataOutboundCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow && !(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsOutNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Out : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsRemoteCallsWaitingNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).RemoteCallsWaiting : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsRemoteLongestWaitingNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).RemoteLongestWaiting : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataReporting:
					rQueueGroupConfig = m_dsQueue.tblConfig_QueueGroup.FindByPkey(deviceID);
					value = (rQueueGroupConfig is DSQueue.tblConfig_QueueGroupRow) ? (rQueueGroupConfig as DSQueue.tblConfig_QueueGroupRow).Reporting : string.Empty;
					break;
				case eVARIABLE_NAME.qgrpDataRequeuedCalls:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsRequeueNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Requeue : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataServiceLevel:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsServiceLevelPercentageNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).ServiceLevelPercentage : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsAbdnPercNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).AbdnPerc : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataTotalTalkTime:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsTotalTalkNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).TotalTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qgrpDataTotalUnavailable:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsTotalQUnavailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).TotalQUnavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataUnavailableCount:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsUnavailableNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Unavailable : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qgrpDataCallsOffered:
					rQueueGroupNow = m_dsQueue.tblQueueGroupNow.FindByPkey(deviceID);
					value = (rQueueGroupNow is DSQueue.tblQueueGroupNowRow) && (!(rQueueGroupNow as DSQueue.tblQueueGroupNowRow).IsOfferedNull()) ? (rQueueGroupNow as DSQueue.tblQueueGroupNowRow).Offered : (Int32)(-1);
					break;
				// Period rows are found by FindByPkeyInterval with both the device Guid and the
				// interval, so one queue can hold a row per interval. With the two-argument
				// overload the interval is -1. A missing row or null column gives -1.
				case eVARIABLE_NAME.qPerDataAbandonCount:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsAbandonNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).Abandon : (Int32)(-1);
					break;
				// Reads HandleByOnePercent, the per-period counterpart of the live HandleBy1
				// column.
				case eVARIABLE_NAME.qPerDataAnswerBy1perc:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandleByOnePercentNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).HandleByOnePercent : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy2perc:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandleByTwoPercentNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).HandleByTwoPercent : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy3perc:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandleByThreePercentNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).HandleByThreePercent : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy4perc:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandleByFourPercentNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).HandleByFourPercent : (Int32)(-1);
					break;
				// Period durations fall back to TimeSpan.MinValue like the live ones, but read the
				// period row for the given interval.
				case eVARIABLE_NAME.qPerDataAverageTalkTime:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsAverageTalkNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).AverageTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsAverageTimeToAbandonNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).AverageTimeToAbandon : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsAverageTimeToHandleNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).AverageTimeToHandle : (TimeSpan)TimeSpan.MinValue;
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsAverageTimeToInterflowNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).AverageTimeToInterflow : (TimeSpan)TimeSpan.MinValue;
					break;
				// Handled is the same column name as in the live queue table, but here it is read
				// from the period row matching the interval.
				case eVARIABLE_NAME.qPerDataHandledCount:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandledNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).Handled : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataHandledPercentage:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsHandlePercentNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).HandlePercent : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataInterflowCount:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsInterflowNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).Interflow : (Int32)(-1);
					break;
				// Name and reporting ignore the interval and read tblConfig_Queue, so they return
				// the same value for every interval of a queue.
				case eVARIABLE_NAME.qPerDataName:
					rQueueConfig = m_dsQueue.tblConfig_Queue.FindByPkey(deviceID);
					value = (rQueueConfig is DSQueue.tblConfig_QueueRow) ? (rQueueConfig as DSQueue.tblConfig_QueueRow).Name : string.Empty;
					break;
				// The column is spelled Offerred, and GetColumnForVariable returns that same
				// spelling for this variable.
				case eVARIABLE_NAME.qPerDataOfferedCount:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsOfferredNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).Offerred : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataReporting:
					rQueueConfig = m_dsQueue.tblConfig_Queue.FindByPkey(deviceID);
					value = (rQueueConfig is DSQueue.tblConfig_QueueRow) ? (rQueueConfig as DSQueue.tblConfig_QueueRow).Reporting : string.Empty;
					break;
				case eVARIABLE_NAME.qPerDataRequeueCount:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsRequeueNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).Requeue : (Int32)(-1);
					break;
				// Reads ServiceLevelPercentToday from the period row; the live queue uses
				// ServiceLevelPercentage instead.
				case eVARIABLE_NAME.qPerDataServiceLevel:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsServiceLevelPercentTodayNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).ServiceLevelPercentToday : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataShortAbandon:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsShortAbandonNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).ShortAbandon : (Int32)(-1);
					break;
				case eVARIABLE_NAME.qPerDataTotalTalkTime:
					rQueueByPeriod = m_dsQueue.tblQueueByPeriod.FindByPkeyInterval(deviceID, interval);
					value = (rQueueByPeriod is DSQueue.tblQueueByPeriodRow) && (!(rQueueByPeriod as DSQueue.tblQueueByPeriodRow).IsTotalTalkNull()) ? (rQueueByPeriod as DSQueue.tblQueueByPeriodRow).TotalTalk : (TimeSpan)TimeSpan.MinValue;
					break;
				#endregion Queue Values
			}
			// Every case stores into value and breaks. This single return hands back whichever
			// column value or fallback the case chose, or null when no case matched.
			return value;
		}

		/// <summary>
		/// Returns the TableName string of the DataTable a variable is read from. For most
		/// variables it names the table GetTableForVariable returns as an object. A few variables,
		/// such as the extension-agent pair, agtDataMediaServer and the event start times, give
		/// string.Empty, as does any name without a case.
		/// </summary>
		public string GetTableNameForVariable(eVARIABLE_NAME variableName) {
			// Starts as string.Empty rather than null, so every path returns a non-null string.
			string value = string.Empty;
			switch (variableName) {
				#region Agent Variables
				case eVARIABLE_NAME.agtDataAvailableState:
					// All agent live-state variables name m_dsAgent.tblState. TableName is read on
					// each call, so the name reflects the table as it is now.
					value = m_dsAgent.tblState.TableName;
					break;
				case eVARIABLE_NAME.agtDataEventState:
					value = m_dsAgent.tblState.TableName;
					break;
				case eVARIABLE_NAME.agtDataExtension:
					value = m_dsAgent.tblState.TableName;
					break;
				case eVARIABLE_NAME.agtDataMediaServer:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.agtDataMKBCode:
					value = m_dsAgent.tblState.TableName;
					break;
				case eVARIABLE_NAME.agtDataName:
					value = m_dsAgent.tblConfig_Agent.TableName;
					break;
				case eVARIABLE_NAME.agtDataReporting:
					value = m_dsAgent.tblConfig_Agent.TableName;
					break;
				case eVARIABLE_NAME.agtDataTimeinState:
					value = m_dsAgent.tblState.TableName;
					break;
				case eVARIABLE_NAME.agtDataEventStartTime:
					value = string.Empty;
					break;
				#endregion Agent Variables
				#region Agent Shift Variables
				// Every shift counter and duration names tblAgentShift, the same table
				// GetValueForVariable searches for these variables.
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataACDTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataExtension:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				// Shift name and reporting name tblConfig_Agent, matching the config lookup
				// GetValueForVariable uses for them.
				case eVARIABLE_NAME.agtSHIFTDataName:
					value = m_dsAgent.tblConfig_Agent.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataReporting:
					value = m_dsAgent.tblConfig_Agent.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
					// The shift table, from which GetValueForVariable reads WorkTimerDuration.
					value = m_dsAgent.tblAgentShift.TableName;
					break;
				#endregion Agent Shift Variables
				#region Employee Variables
				// Employee state variables name m_dsEmployee.tblState; name and reporting name
				// tblConfig_Employee, as in GetValueForVariable.
				case eVARIABLE_NAME.empDataAvailableState:
					value = m_dsEmployee.tblState.TableName;
					break;
				case eVARIABLE_NAME.empDataEventState:
					value = m_dsEmployee.tblState.TableName;
					break;
				case eVARIABLE_NAME.empDataMKBCode:
					value = m_dsEmployee.tblState.TableName;
					break;
				case eVARIABLE_NAME.empDataName:
					value = m_dsEmployee.tblConfig_Employee.TableName;
					break;
				case eVARIABLE_NAME.empDataReporting:
					value = m_dsEmployee.tblConfig_Employee.TableName;
					break;
				case eVARIABLE_NAME.empDataTimeinState:
					// Employee time in state is read from the employee state table.
					value = m_dsEmployee.tblState.TableName;
					break;
				case eVARIABLE_NAME.empDataEventStartTime:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.empDataMediaType:
					value = string.Empty;
					break;
				#endregion Employee Variables
				#region Extension Variables
				// Both extension-agent variables are read across two tables, extension state and
				// agent config, and this method names neither for them.
				case eVARIABLE_NAME.extDataAgentID:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.extDataAgentName:
					value = string.Empty;
					break;
				// Extension state variables name m_dsExtension.tblState, the table their values
				// and computed time in state start from.
				case eVARIABLE_NAME.extDataAvailableState:
					value = m_dsExtension.tblState.TableName;
					break;
				case eVARIABLE_NAME.extDataEventState:
					value = m_dsExtension.tblState.TableName;
					break;
				case eVARIABLE_NAME.extDataExtension:
					value = m_dsExtension.tblState.TableName;
					break;
				case eVARIABLE_NAME.extDataMKBCode:
					value = m_dsExtension.tblState.TableName;
					break;
				case eVARIABLE_NAME.extDataTimeinState:
					value = m_dsExtension.tblState.TableName;
					break;
				case eVARIABLE_NAME.extDataEventStartTime:
					value = string.Empty;
					break;
				#endregion Extension Variables
				#region Queue Variables
				// In this region, every live queue figure names tblQueueNow; only qDataName and
				// qDataReporting name tblConfig_Queue.
				case eVARIABLE_NAME.qDataAbandonedCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataACDCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAgentsAvailable:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnswerBy1perc:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnswerBy2perc:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnswerBy3perc:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnswerBy4perc:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnsweredCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAnsweredPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAverageTalkTime:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAbandon:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAnswer:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataCallsWaiting:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataCurrentUnavailable:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataIdleCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataInterflowedCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandoned:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsInterflowed:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsOffered:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTalkTime:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTSF:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLast15MinsUnavailable:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourAbandoned:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourInterflowed:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourOffered:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourTalkTime:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourTSF:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLastHourUnavailable:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataLongestWaiting:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataName:
					// qDataName names tblConfig_Queue here, the table its value is read from.
					value = m_dsQueue.tblConfig_Queue.TableName;
					break;
				case eVARIABLE_NAME.qDataNonACDCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataOutboundCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataRemoteLongestWaiting:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataReporting:
					value = m_dsQueue.tblConfig_Queue.TableName;
					break;
				case eVARIABLE_NAME.qDataRequeuedCalls:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataServiceLevel:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataState:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataTotalTalkTime:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataTotalUnavailable:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataUnavailableCount:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				case eVARIABLE_NAME.qDataCallsOffered:
					value = m_dsQueue.tblQueueNow.TableName;
					break;
				#endregion Queue Variables
				#region Queue Group Variables
				// Stacked case labels share one assignment: every live group figure names
				// tblQueueGroupNow. A new qgrp* figure left off this list gets no case and returns
				// string.Empty.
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
					value = m_dsQueue.tblQueueGroupNow.TableName;
					break;
				// Group name and reporting name tblConfig_QueueGroup, mirroring the queue name and
				// reporting pair above.
				case eVARIABLE_NAME.qgrpDataName:
				case eVARIABLE_NAME.qgrpDataReporting:
					value = m_dsQueue.tblConfig_QueueGroup.TableName;
					break;
				#endregion Queue Group Variables
				#region Queue Per Period Variables
				// Per-period figures name tblQueueByPeriod. The interval used by
				// GetValueForVariable is not part of this answer, so every interval gives the same
				// table name.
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
					value = m_dsQueue.tblQueueByPeriod.TableName;
					break;
				// Per-period name and reporting name the queue config table, the same one
				// qDataName and qDataReporting use; there is no separate per-period config table
				// here.
				case eVARIABLE_NAME.qPerDataName:
				case eVARIABLE_NAME.qPerDataReporting:
					value = m_dsQueue.tblConfig_Queue.TableName;
					break;
				#endregion Queue Per Period Variables
			}
			// Returns whichever TableName the matching case assigned, or the initial string.Empty.
			return value;
		}
		/// <summary>
		/// Returns the DataTable object itself from the same datasets, so a caller can reach its
		/// rows or columns directly. It returns null for the variables given no table and for any
		/// name without a case.
		/// </summary>
		public DataTable GetTableForVariable(eVARIABLE_NAME variableName) {
			// Starts as null, which is the result for any variable that no case assigns.
			DataTable dataTable = null;
			switch (variableName) {
				#region Agent Variables
				// Each agent live-state variable returns the same tblState instance, so callers
				// comparing tables by reference see them as one table.
				case eVARIABLE_NAME.agtDataAvailableState:
					dataTable = m_dsAgent.tblState;
					break;
				case eVARIABLE_NAME.agtDataEventState:
					dataTable = m_dsAgent.tblState;
					break;
				case eVARIABLE_NAME.agtDataExtension:
					dataTable = m_dsAgent.tblState;
					break;
				// The explicit nulls in this method fall on the variables for which
				// GetTableNameForVariable returns string.Empty.
				case eVARIABLE_NAME.agtDataMediaServer:
					dataTable = null;
					break;
				case eVARIABLE_NAME.agtDataMKBCode:
					dataTable = m_dsAgent.tblState;
					break;
				case eVARIABLE_NAME.agtDataName:
					dataTable = m_dsAgent.tblConfig_Agent;
					break;
				case eVARIABLE_NAME.agtDataReporting:
					dataTable = m_dsAgent.tblConfig_Agent;
					break;
				case eVARIABLE_NAME.agtDataTimeinState:
					dataTable = m_dsAgent.tblState;
					break;
				case eVARIABLE_NAME.agtDataEventStartTime:
					dataTable = null;
					break;
				#endregion Agent Variables
				#region Agent Shift Variables
				// Every shift counter and duration returns tblAgentShift.
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataACDTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataExtension:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				// Shift name and reporting return tblConfig_Agent, the table GetValueForVariable
				// reads them from.
				case eVARIABLE_NAME.agtSHIFTDataName:
					dataTable = m_dsAgent.tblConfig_Agent;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataReporting:
					dataTable = m_dsAgent.tblConfig_Agent;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
					dataTable = m_dsAgent.tblAgentShift;
					break;
				#endregion Agent Shift Variables
				#region Employee Variables
				// Employee state variables return m_dsEmployee.tblState; name and reporting return
				// tblConfig_Employee.
				case eVARIABLE_NAME.empDataAvailableState:
					dataTable = m_dsEmployee.tblState;
					break;
				case eVARIABLE_NAME.empDataEventState:
					dataTable = m_dsEmployee.tblState;
					break;
				case eVARIABLE_NAME.empDataMKBCode:
					dataTable = m_dsEmployee.tblState;
					break;
				case eVARIABLE_NAME.empDataName:
					dataTable = m_dsEmployee.tblConfig_Employee;
					break;
				case eVARIABLE_NAME.empDataReporting:
					dataTable = m_dsEmployee.tblConfig_Employee;
					break;
				case eVARIABLE_NAME.empDataTimeinState:
					dataTable = m_dsEmployee.tblState;
					break;
				case eVARIABLE_NAME.empDataEventStartTime:
					dataTable = null;
					break;
				case eVARIABLE_NAME.empDataMediaType:
					dataTable = null;
					break;
				#endregion Employee Variables
				#region Extension Variables
				// Both extension-agent variables return null, matching the empty name
				// GetTableNameForVariable gives them.
				case eVARIABLE_NAME.extDataAgentID:
					dataTable = null;
					break;
				case eVARIABLE_NAME.extDataAgentName:
					dataTable = null;
					break;
				// Extension state variables, including computed time in state, return
				// m_dsExtension.tblState.
				case eVARIABLE_NAME.extDataAvailableState:
					dataTable = m_dsExtension.tblState;
					break;
				case eVARIABLE_NAME.extDataEventState:
					dataTable = m_dsExtension.tblState;
					break;
				case eVARIABLE_NAME.extDataExtension:
					dataTable = m_dsExtension.tblState;
					break;
				case eVARIABLE_NAME.extDataMKBCode:
					dataTable = m_dsExtension.tblState;
					break;
				case eVARIABLE_NAME.extDataTimeinState:
					dataTable = m_dsExtension.tblState;
					break;
				case eVARIABLE_NAME.extDataEventStartTime:
					dataTable = null;
					break;
				#endregion Extension Variables
				#region Queue Variables
				// Live queue figures return tblQueueNow; the queue name and reporting cases below
				// return tblConfig_Queue.
				case eVARIABLE_NAME.qDataAbandonedCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataACDCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAgentsAvailable:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnswerBy1perc:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnswerBy2perc:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnswerBy3perc:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnswerBy4perc:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnsweredCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAnsweredPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAverageTalkTime:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAbandon:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAnswer:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataCallsWaiting:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataCurrentUnavailable:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataIdleCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataInterflowedCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandoned:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsInterflowed:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsOffered:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTalkTime:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsTSF:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLast15MinsUnavailable:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourAbandoned:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourInterflowed:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourOffered:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourTalkTime:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourTSF:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLastHourUnavailable:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataLongestWaiting:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataName:
					// This matches GetTableNameForVariable, which also names tblConfig_Queue for the
					// queue name.
					dataTable = m_dsQueue.tblConfig_Queue;
					break;
				case eVARIABLE_NAME.qDataMediaServer:
					dataTable = m_dsQueue.tblConfig_Queue;
					break;
				case eVARIABLE_NAME.qDataNonACDCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataOutboundCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataRemoteLongestWaiting:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataReporting:
					dataTable = m_dsQueue.tblConfig_Queue;
					break;
				case eVARIABLE_NAME.qDataRequeuedCalls:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataServiceLevel:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataState:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataTotalTalkTime:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataTotalUnavailable:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataUnavailableCount:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				case eVARIABLE_NAME.qDataCallsOffered:
					dataTable = m_dsQueue.tblQueueNow;
					break;
				#endregion Queue Variables
				#region Queue Group Variables
				// Stacked labels share one assignment that returns tblQueueGroupNow for every live
				// group figure. This list matches the one in GetTableNameForVariable, and a new
				// figure must be added to both.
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
					dataTable = m_dsQueue.tblQueueGroupNow;
					break;
				// Group name and reporting return tblConfig_QueueGroup.
				case eVARIABLE_NAME.qgrpDataName:
				case eVARIABLE_NAME.qgrpDataReporting:
					dataTable = m_dsQueue.tblConfig_QueueGroup;
					break;
				#endregion Queue Group Variables
				#region Queue Per Period Variables
				// All per-period figures return tblQueueByPeriod, which holds one row per queue
				// and interval.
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
					dataTable = m_dsQueue.tblQueueByPeriod;
					break;

				// Per-period name and reporting return the queue config table, so they are not
				// split by interval.
				case eVARIABLE_NAME.qPerDataName:
				case eVARIABLE_NAME.qPerDataReporting:
					dataTable = m_dsQueue.tblConfig_Queue;
					break;
				#endregion Queue Per Period Variables
			}
			// Returns the assigned table, or null when no case matched.
			return dataTable;
		}

		/// <summary>
		/// Returns the name of the column a variable is stored in, as a literal string. For
		/// example, qDataACDCount gives "ACD", the column GetValueForVariable reads through the ACD
		/// property. An empty string means no column is given; this covers agent and employee name
		/// and reporting, several other variables and any name without a case.
		/// </summary>
		public string GetColumnForVariable(eVARIABLE_NAME variableName) {
			// Starts as string.Empty, which is the answer for every name without a case.
			string value = string.Empty;
			switch (variableName) {
				#region Agent Variables
				// Both available state and event state report the column "State" in the agent,
				// employee and extension tables alike, so the column string alone does not tell
				// those two variables apart.
				case eVARIABLE_NAME.agtDataAvailableState:
					value = "State";
					break;
				case eVARIABLE_NAME.agtDataEventState:
					value = "State";
					break;
				case eVARIABLE_NAME.agtDataExtension:
					value = "Extension";
					break;
				case eVARIABLE_NAME.agtDataMKBCode:
					value = "MakeBusyCode";
					break;
				case eVARIABLE_NAME.agtDataTimeinState:
					value = "TimeInState";
					break;
				// For these four agent variables the column string is empty, even though
				// GetTableForVariable names tblConfig_Agent for name and reporting.
				case eVARIABLE_NAME.agtDataName:
				case eVARIABLE_NAME.agtDataReporting:
				case eVARIABLE_NAME.agtDataMediaServer:
				case eVARIABLE_NAME.agtDataEventStartTime:
					value = string.Empty;
					break;
				#endregion Agent Variables
				#region Agent Shift Variables
				// Most shift column names here match the typed properties GetValueForVariable
				// reads; for example, agtSHIFTDataMKBTime gives "MakeBusyDuration" and
				// agtSHIFTDataLoginTime gives "LogOnTime".
				case eVARIABLE_NAME.agtSHIFTDataACDCount:
					value = "ACDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataACDTime:
					value = "ACDDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls:
					value = "AvgHandle";
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDCount:
					value = "DNDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataDNDTime:
					value = "DNDDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataExtension:
					value = "Extension";
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDCount:
					value = "HoldACDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataHoldACDTime:
					value = "HoldACDDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataLoginTime:
					value = "LogOnTime";
					break;
				case eVARIABLE_NAME.agtSHIFTDataLogoutTime:
					value = "LogOffTime";
					break;
				case eVARIABLE_NAME.agtSHIFTDataMediaServer:
					value = "MediaServer";
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBCount:
					value = "MKBCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataMKBTime:
					value = "MakeBusyDuration";
					break;
				// Shift name and reporting report no column.
				case eVARIABLE_NAME.agtSHIFTDataName:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDCount:
					value = "NonACDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldCount:
					value = "HoldNonACDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime:
					value = "HoldNonACDDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataNonACDTime:
					value = "NonACDDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundCount:
					value = "OutCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldCount:
					value = "HoldOutCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime:
					value = "HoldOutDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataOutboundTime:
					value = "OutDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataReporting:
					value =  string.Empty;
					break;
				case eVARIABLE_NAME.agtSHIFTDataShiftDuration:
					value = "ShiftDuration";
					break;
				case eVARIABLE_NAME.agtSHIFTDataShortACDCount:
					value = "ShortACDCount";
					break;
				case eVARIABLE_NAME.agtSHIFTDataWorkTimerTime:
					value = "WorkTimerDuration";
					break;
				
				#endregion Agent Shift Variables
				#region Employee Variables
				// Employee state uses the same column strings as agent state: "State" for both
				// state variables and "MakeBusyCode" for the make-busy code.
				case eVARIABLE_NAME.empDataAvailableState:
					value = "State";
					break;
				case eVARIABLE_NAME.empDataEventState:
					value = "State";
					break;
				case eVARIABLE_NAME.empDataMKBCode:
					value = "MakeBusyCode";
					break;
				case eVARIABLE_NAME.empDataTimeinState:
					// The column lives in the employee state table returned by
					// GetTableForVariable.
					value = "TimeInState";
					break;
				case eVARIABLE_NAME.empDataName:
				case eVARIABLE_NAME.empDataReporting:
				case eVARIABLE_NAME.empDataEventStartTime:
				case eVARIABLE_NAME.empDataMediaType:
					value = string.Empty;
					break;
				#endregion Employee Variables 
				#region Extension Variables
				// The column given for the extension's agent ID is FKAgent, the key
				// GetValueForVariable follows from the extension state row into tblConfig_Agent.
				case eVARIABLE_NAME.extDataAgentID:
					value = "FKAgent";
					break;
				case eVARIABLE_NAME.extDataAgentName:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.extDataAvailableState:
					value = "State";
					break;
				case eVARIABLE_NAME.extDataEventStartTime:
					value = string.Empty;
					break;
				case eVARIABLE_NAME.extDataEventState:
					value = "State";
					break;
				case eVARIABLE_NAME.extDataExtension:
					value = "Extension";
					break;
				case eVARIABLE_NAME.extDataMKBCode:
					value = "MakeBusyCode";
					break;
				// The extension's time in state is reported as column "Time". GetValueForVariable
				// does not read that column; it computes the span from the node clock and
				// EventStartedAt.
				case eVARIABLE_NAME.extDataTimeinState:
					value = "Time";
					break;
				#endregion Extension Variables
				#region Queue Variables
				// Queue column strings are tblQueueNow column names. The qgrp* block below repeats
				// them, because the group cases in GetValueForVariable read properties of the same
				// names from tblQueueGroupNow.
				case eVARIABLE_NAME.qDataAbandonedCalls:
					value = "Abandoned";
					break;
				case eVARIABLE_NAME.qDataACDCount:
					value = "ACD";
					break;
				case eVARIABLE_NAME.qDataAgentsAvailable:
					value = "AgentsAvailable";
					break;
				// The AnswerBy*perc variables map to HandleBy1 through HandleBy4, matching the
				// properties read for live queues.
				case eVARIABLE_NAME.qDataAnswerBy1perc:
					value = "HandleBy1";
					break;
				case eVARIABLE_NAME.qDataAnswerBy2perc:
					value = "HandleBy2";
					break;
				case eVARIABLE_NAME.qDataAnswerBy3perc:
					value = "HandleBy3";
					break;
				case eVARIABLE_NAME.qDataAnswerBy4perc:
					value = "HandleBy4";
					break;
				case eVARIABLE_NAME.qDataAnsweredCalls:
					value = "Handled";
					break;
				case eVARIABLE_NAME.qDataAnsweredPercentage:
					value = "HandledPercentage";
					break;
				case eVARIABLE_NAME.qDataAverageTalkTime:
					value = "AverageTalk";
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAbandon:
					value = "AverageTTAbandon";
					break;
				case eVARIABLE_NAME.qDataAverageTimeToAnswer:
					value = "AverageTTHandle";
					break;
				case eVARIABLE_NAME.qDataCallsWaiting:
					value = "CallsWaiting";
					break;
				case eVARIABLE_NAME.qDataCurrentUnavailable:
					value = "CurrentQUnavailable";
					break;
				case eVARIABLE_NAME.qDataIdleCount:
					value = "Idle";
					break;
				case eVARIABLE_NAME.qDataInterflowedCalls:
					value = "Interflow";
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandoned:
					value = "Last15Abdn";
					break;
				case eVARIABLE_NAME.qDataLast15MinsAbandonedPercentage:
					value = "Last15AbdnPerc";
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredCalls:
					value = "Last15Handle";
					break;
				case eVARIABLE_NAME.qDataLast15MinsAnsweredPercentage:
					value = "Last15HandlePerc";
					break;
				case eVARIABLE_NAME.qDataLast15MinsInterflowed:
					value = "Last15Interflow";
					break;
				case eVARIABLE_NAME.qDataLast15MinsOffered:
					value = "Last15Offered";
					break;
				case eVARIABLE_NAME.qDataLast15MinsTalkTime:
					value = "Last15TT";
					break;
				case eVARIABLE_NAME.qDataLast15MinsTimeToAnswer:
					value = "Last15HandleAvg";
					break;
				case eVARIABLE_NAME.qDataLast15MinsTSF:
					value = "Last15TSF";
					break;
				case eVARIABLE_NAME.qDataLast15MinsUnavailable:
					value = "Last15Unavailable";
					break;
				case eVARIABLE_NAME.qDataLastHourAbandoned:
					value = "LastHourAbdn";
					break;
				case eVARIABLE_NAME.qDataLastHourAbandonedPercentage:
					value = "LastHourAbdnPerc";
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredCalls:
					value = "LastHourHandle";
					break;
				case eVARIABLE_NAME.qDataLastHourAnsweredPercentage:
					value = "LastHourHandlePerc";
					break;
				case eVARIABLE_NAME.qDataLastHourInterflowed:
					value = "LastHourInterflow";
					break;
				case eVARIABLE_NAME.qDataLastHourOffered:
					value = "LastHourOffered";
					break;
				// The last-hour talk time maps to "LastHourAvgHandle", the column
				// GetValueForVariable reads for it.
				case eVARIABLE_NAME.qDataLastHourTalkTime:
					value = "LastHourAvgHandle";
					break;
				case eVARIABLE_NAME.qDataLastHourTimeToAnswer:
					value = "LastHourTTHandle";
					break;
				case eVARIABLE_NAME.qDataLastHourTSF:
					value = "LastHourTSF";
					break;
				case eVARIABLE_NAME.qDataLastHourUnavailable:
					value = "LastHourUnavailable";
					break;
				case eVARIABLE_NAME.qDataLongestWaiting:
					value = "LongestWaiting";
					break;
				case eVARIABLE_NAME.qDataName:
					// "Name" lives in tblConfig_Queue, which is also the table reported for
					// qDataName.
					value = "Name";
					break;
				case eVARIABLE_NAME.qDataNonACDCount:
					value = "NonACD";
					break;
				case eVARIABLE_NAME.qDataOutboundCount:
					value = "Out";
					break;
				case eVARIABLE_NAME.qDataRemoteCallsWaitingCount:
					value = "RemoteCallsWaiting";
					break;
				case eVARIABLE_NAME.qDataRemoteLongestWaiting:
					value = "RemoteLongestWaiting";
					break;
				case eVARIABLE_NAME.qDataReporting:
					value = "Reporting";
					break;
				case eVARIABLE_NAME.qDataRequeuedCalls:
					value = "Requeue";
					break;
				case eVARIABLE_NAME.qDataServiceLevel:
					value = "ServiceLevelPercentage";
					break;
				// Queue state maps to "MitaiQueueStatus", the only string column among the live
				// queue figures.
				case eVARIABLE_NAME.qDataState:
					value = "MitaiQueueStatus";
					break;
				case eVARIABLE_NAME.qDataTotalAbandonedPercentage:
					value = "AbdnPerc";
					break;
				case eVARIABLE_NAME.qDataTotalTalkTime:
					value = "TotalTalk";
					break;
				case eVARIABLE_NAME.qDataTotalUnavailable:
					value = "TotalQUnavailable";
					break;
				case eVARIABLE_NAME.qDataUnavailableCount:
					value = "Unavailable";
					break;
				case eVARIABLE_NAME.qDataCallsOffered:
					value = "Offered";
					break;
				#endregion Queue Variables
				#region Queue Group Variables
				// Group column strings repeat the queue strings one for one, including "Name" and
				// "Reporting", which live in tblConfig_QueueGroup.
				case eVARIABLE_NAME.qgrpDataAbandonedCalls:
					value = "Abandoned";
					break;
				case eVARIABLE_NAME.qgrpDataACDCount:
					value = "ACD";
					break;
				case eVARIABLE_NAME.qgrpDataAgentsAvailable:
					value = "AgentsAvailable";
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy1perc:
					value = "HandleBy1";
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy2perc:
					value = "HandleBy2";
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy3perc:
					value = "HandleBy3";
					break;
				case eVARIABLE_NAME.qgrpDataAnswerBy4perc:
					value = "HandleBy4";
					break;
				case eVARIABLE_NAME.qgrpDataAnsweredCalls:
					value = "Handled";
					break;
				case eVARIABLE_NAME.qgrpDataAnsweredPercentage:
					value = "HandledPercentage";
					break;
				case eVARIABLE_NAME.qgrpDataAverageTalkTime:
					value = "AverageTalk";
					break;
				case eVARIABLE_NAME.qgrpDataAverageTimeToAbandon:
					value = "AverageTTAbandon";
					break;
				case eVARIABLE_NAME.qgrpDataAverageTimeToAnswer:
					value = "AverageTTHandle";
					break;
				case eVARIABLE_NAME.qgrpDataCallsWaiting:
					value = "CallsWaiting";
					break;
				case eVARIABLE_NAME.qgrpDataCurrentUnavailable:
					value = "CurrentQUnavailable";
					break;
				case eVARIABLE_NAME.qgrpDataIdleCount:
					value = "Idle";
					break;
				case eVARIABLE_NAME.qgrpDataInterflowedCalls:
					value = "Interflow";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandoned:
					value = "Last15Abdn";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAbandonedPercentage:
					value = "Last15AbdnPerc";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredCalls:
					value = "Last15Handle";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsAnsweredPercentage:
					value = "Last15HandlePerc";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsInterflowed:
					value = "Last15Interflow";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsOffered:
					value = "Last15Offered";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTalkTime:
					value = "Last15TT";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer:
					value = "Last15HandleAvg";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsTSF:
					value = "Last15TSF";
					break;
				case eVARIABLE_NAME.qgrpDataLast15MinsUnavailable:
					value = "Last15Unavailable";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAbandoned:
					value = "LastHourAbdn";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAbandonedPercentage:
					value = "LastHourAbdnPerc";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredCalls:
					value = "LastHourHandle";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourAnsweredPercentage:
					value = "LastHourHandlePerc";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourInterflowed:
					value = "LastHourInterflow";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourOffered:
					value = "LastHourOffered";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTalkTime:
					value = "LastHourAvgHandle";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer:
					value = "LastHourTTHandle";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourTSF:
					value = "LastHourTSF";
					break;
				case eVARIABLE_NAME.qgrpDataLastHourUnavailable:
					value = "LastHourUnavailable";
					break;
				case eVARIABLE_NAME.qgrpDataLongestWaiting:
					value = "LongestWaiting";
					break;
				case eVARIABLE_NAME.qgrpDataName:
					value = "Name";
					break;
				case eVARIABLE_NAME.qgrpDataNonACDCount:
					value = "NonACD";
					break;
				case eVARIABLE_NAME.qgrpDataOutboundCount:
					value = "Out";
					break;
				case eVARIABLE_NAME.qgrpDataRemoteCallsWaitingCount:
					value = "RemoteCallsWaiting";
					break;
				case eVARIABLE_NAME.qgrpDataRemoteLongestWaiting:
					value = "RemoteLongestWaiting";
					break;
				case eVARIABLE_NAME.qgrpDataReporting:
					value = "Reporting";
					break;
				case eVARIABLE_NAME.qgrpDataRequeuedCalls:
					value = "Requeue";
					break;
				case eVARIABLE_NAME.qgrpDataServiceLevel:
					value = "ServiceLevelPercentage";
					break;
				case eVARIABLE_NAME.qgrpDataTotalAbandonedPercentage:
					value = "AbdnPerc";
					break;
				case eVARIABLE_NAME.qgrpDataTotalTalkTime:
					value = "TotalTalk";
					break;
				case eVARIABLE_NAME.qgrpDataTotalUnavailable:
					value = "TotalQUnavailable";
					break;
				case eVARIABLE_NAME.qgrpDataUnavailableCount:
					value = "Unavailable";
					break;
				case eVARIABLE_NAME.qgrpDataCallsOffered:
					value = "Offered";
					break;
				#endregion Queue Group Variables
				#region Queue Per Period Variables
				// Per-period columns have their own spellings, such as Abandon,
				// HandleByOnePercent, Offerred and ServiceLevelPercentToday, so this block cannot
				// reuse the live-queue strings.
				case eVARIABLE_NAME.qPerDataAbandonCount:
					value = "Abandon";
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy1perc:
					value = "HandleByOnePercent";
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy2perc:
					value = "HandleByTwoPercent";
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy3perc:
					value = "HandleByThreePercent";
					break;
				case eVARIABLE_NAME.qPerDataAnswerBy4perc:
					value = "HandleByFourPercent";
					break;
				case eVARIABLE_NAME.qPerDataAverageTalkTime:
					value = "AverageTalk";
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToAbandon:
					value = "AverageTimeToAbandon";
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToHandle:
					value = "AverageTimeToHandle";
					break;
				case eVARIABLE_NAME.qPerDataAverageTimeToInterflow:
					value = "AverageTimeToInterflow";
					break;
				case eVARIABLE_NAME.qPerDataHandledCount:
					value = "Handled";
					break;
				case eVARIABLE_NAME.qPerDataHandledPercentage:
					value = "HandlePercent";
					break;
				case eVARIABLE_NAME.qPerDataInterflowCount:
					value = "Interflow";
					break;
				// "Name" and "Reporting" here are columns of tblConfig_Queue, the table
				// GetTableForVariable returns for these two variables.
				case eVARIABLE_NAME.qPerDataName:
					value = "Name";
					break;
				case eVARIABLE_NAME.qPerDataOfferedCount:
					value = "Offerred";
					break;
				case eVARIABLE_NAME.qPerDataReporting:
					value = "Reporting";
					break;
				case eVARIABLE_NAME.qPerDataRequeueCount:
					value = "Requeue";
					break;
				case eVARIABLE_NAME.qPerDataServiceLevel:
					value = "ServiceLevelPercentToday";
					break;
				case eVARIABLE_NAME.qPerDataShortAbandon:
					value = "ShortAbandon";
					break;
				case eVARIABLE_NAME.qPerDataTotalTalkTime:
					value = "TotalTalk";
					break;
				#endregion Queue Per Period Variables
			}
			// Returns the assigned column string, or string.Empty when no case matched.
			return value;
		}
		#region UtilityFunctions
		// retrieve the timespan for the duration of time that the extension has been in its current state.
		private TimeSpan calculateTimeInState(DSExtension.tblStateRow row) {
			// TimeSpan.MinValue is the result whenever the span cannot be computed, the same
			// sentinel GetValueForVariable uses for other missing durations.
			TimeSpan timeSpan = TimeSpan.MinValue;
			// The span needs a row, a non-null NodeTime on the node reached through the
			// extension's config row, and a non-null EventStartedAt. && evaluates these left to
			// right, so each later test runs only after the earlier ones hold.
			if (row != null && (!row.tblConfig_ExtensionRow.tblEnterpriseConfig_NodeRow.IsNodeTimeNull()) && (!row.IsEventStartedAtNull())) {
				// Measured against the node's NodeTime rather than the clock of the machine
				// running this code. For example, NodeTime 10:15:00 and EventStartedAt 10:12:30
				// give 00:02:30. A start time after NodeTime, such as 10:15:05, gives a negative
				// span of -00:00:05, since nothing clamps it.
				timeSpan = (row.tblConfig_ExtensionRow.tblEnterpriseConfig_NodeRow.NodeTime - row.EventStartedAt);
			}
			// Returns the computed span, or TimeSpan.MinValue if any of the three conditions
			// failed.
			return timeSpan;
		}
		#endregion UtilityFunctions
	}
}
