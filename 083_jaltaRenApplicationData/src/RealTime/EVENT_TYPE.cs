/*
 * Enumerates kinds of real time events, each pinned to a consecutive integer from 0 to 15.
 */
namespace jaltaRen.Application.Data.RealTime;

/// <summary>
/// The numbers are explicit, so reordering members keeps every existing value; the next new member
/// would take 16.
/// </summary>
public enum EVENT_TYPE
{
	Connected = 0,
	Disconnected = 1,
	AgentStateChanged = 2,
	AgentShiftChanged = 3,
	OnAgentStateChanged = 4,
	OnAgentShiftChanged = 5,
	OnEmployeeStateChanged = 6,
	OnExtensionStateChanged = 7,
	OnMultiMediaEmployeeStateChanged = 8,
	OnQueueNowStateChanged = 9,
	OnQueueGroupNowStateChanged = 10,
	OnQueueByPeriodStateChanged = 11,
	OnQueueTotalsStateChanged = 12,
	OnQueueGroupTotalsStateChanged = 13,
	OnNodeTimeChanged = 14,
	ONACDSMDRStreamEvent = 15,
}
