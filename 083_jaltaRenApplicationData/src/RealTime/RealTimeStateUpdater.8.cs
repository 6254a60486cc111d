using System;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.Application.Data.RealTime
{
	internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
	{
		private sealed partial class aq
		{
			/// <summary>
			/// Applies one real-time statistics event to the matching employee state row; an event
			/// whose device key has no row is ignored.
			/// </summary>
			internal void ms()
			{
					var row = mr.mConfig.EmployeeState.FindByPkey(args.DevicePKey);
					if (row != null)
					{
						// Edits are batched between BeginEdit and EndEdit so row change events
						// fire once for the whole event.
						row.BeginEdit();

						var changed = false;
						var p = mr.mConfig.EmployeeState;
						UpdateField(row, p.ExtensionColumn, stats.Extension, ref changed);
						UpdateField(row, p.PathColumn, stats.Path, ref changed);
						UpdateField(row, p.AvailableStateColumn, stats.AvailableState, ref changed);
						UpdateField(row, p.EventStartedAtColumn, stats.EventStartedAt, ref changed);
						UpdateField(row, p.AgentIDColumn, stats.AgentID, ref changed);
						ApplicationData.tblConfig_AgentRow agentRow;

						// Only one reason family is kept: the other one's id is cleared to
						// Guid.Empty and its code set to -99.
						if (stats.ReasonCodeIsMkb)
						{
							UpdateField(row, p.DoNotDisturbIdColumn, Guid.Empty, ref changed);
							UpdateField(row, p.DNDCodeColumn, (sbyte)-99, ref changed);
							var mb = mr.mConfig.tblConfig_MakeBusyReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
							UpdateField(row, p.MakeBusyIdColumn, mb == null ? Guid.Empty : mb.Pkey, ref changed);
							// -99 marks "no code": used when the reason is not found or its
							// Reporting text does not parse as an sbyte (-128 to 127).
							UpdateField(row, p.MakeBusyCodeColumn, mb == null || !sbyte.TryParse(mb.Reporting, out sbyte id) ? (sbyte)-99 : id, ref changed);
						}
						else
						{
							UpdateField(row, p.MakeBusyIdColumn, Guid.Empty, ref changed);
							UpdateField(row, p.MakeBusyCodeColumn, (sbyte)-99, ref changed);
							var mb = mr.mConfig.tblConfig_DNDReasonCode.FindByPkey(stats.ReasonCodeIfMakeBusyOrDnd);
							UpdateField(row, p.DoNotDisturbIdColumn, mb == null ? Guid.Empty : mb.Pkey, ref changed);
							UpdateField(row, p.DNDCodeColumn, mb == null || !sbyte.TryParse(mb.Reporting, out sbyte id) ? (sbyte)-99 : id, ref changed);
						}

						UpdateEmployeeState(row, stats, ref changed);

						Logger.Log(mr, Level.Debug, "Setting employee [{0}] state to {1}", row.Reporting, (CurrentState)row.CurrentState);

						// Time in state is only computed when the row has an agent and that agent
						// is found in configuration.
						agentRow = null;
						if (row.AgentID != Guid.Empty)
						{
							agentRow = mr.mConfig.tblConfig_Agent.FindByPkey(stats.AgentID);
						}

						if (agentRow != null)
						{
							var mediaServerNode = agentRow.tblEnterpriseConfig_NodeRow;
							UpdateField(row, p.TimeInStateColumn, GetTimeInState(mediaServerNode, stats.EventStartedAt, (eAGENT_STATES)row.EventState), ref changed);
							UpdateField(row, p.DNDNotesColumn, mediaServerNode.IsCallator() ? stats.Misc : string.Empty, ref changed);
							UpdateField(row, p.AgentMediaServerIdColumn, mediaServerNode.Pkey, ref changed);
						}
						else
						{
							// TimeSpan.MinValue marks the time in state as unknown when there is
							// no agent row.
							UpdateField(row, p.TimeInStateColumn, TimeSpan.MinValue, ref changed);
							UpdateField(row, p.DNDNotesColumn, string.Empty, ref changed);
						}

						UpdateField(row, p.IsSecondaryColumn, stats.IsOnSecondaryMedia, ref changed);
						UpdateField(row, p.CallerNameColumn, stats.CallerName ?? string.Empty, ref changed);
						UpdateField(row, p.CallerPhoneNumberColumn, stats.CallerNumber ?? string.Empty, ref changed);
						UpdateField(row, p.DNISColumn, stats.DNIS ?? string.Empty, ref changed);
						UpdateField(row, p.CollectedDigitsColumn, stats.CollectedDigits ?? string.Empty, ref changed);

						// Call costing
						mr.CallCostingSetup(row, stats.Rate, stats.CallEstablishedOn, stats.IsTollFraud, ref changed);

						UpdateField(row, p.IMStateColumn, IMStateProvider.Instance.GetIMStateForEmployeeID(args.DevicePKey), ref changed);
						// IM states -1 and 1 queue the employee key in the unknown presence list.
						if (row.IMState == -1 || row.IMState == 1)
						{
							AddPkeyToUnknownList(mr.mEmployeePresenceGuids, args.DevicePKey);
						}

						row.EndEdit();
					}
				}
			}
	}
}
