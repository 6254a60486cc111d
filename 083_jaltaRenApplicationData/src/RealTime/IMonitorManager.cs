using jaltaRen.Realtime;
using System;

namespace jaltaRen.Application.Data.RealTime;

/// <summary>
/// Monitors come in two kinds. The Add/Remove pairs below are reference counted, so each Add needs
/// exactly one matching Remove or the monitor either stays open or closes while another subscriber
/// still depends on it. Stateless monitors are not counted.
/// </summary>
public interface IMonitorManager
{
	/// <summary>
	/// Indicates if the monitor manager has an existing monitor for the device.
	/// </summary>
	/// <param name="monitorType"></param>
	/// <param name="deviceId"></param>
	/// <returns></returns>
	bool ContainsMonitor(eDATA_TYPE monitorType, Guid deviceId);

	/// <summary>
	/// Returns the number of reference counted subscribers to the same monitor event.
	/// </summary>
	int GetMonitorSubscriptions(eDATA_TYPE monitorType, Guid deviceId);

	/// <summary>
	/// Initializing a non reference counted monitor with this overload.
	/// </summary>
	/// <param name="monitorType">There is a limit to stateless monitors you can request, this method validates there are capacity for this monitor to be inserted.</param>
	/// <returns></returns>
	bool AddStatelessMonitor(eDATA_TYPE monitorType);
	/// <summary>
	/// Has to be given the same monitor type that was passed to AddStatelessMonitor.
	/// </summary>
	void RemoveStatelessMonitor(eDATA_TYPE monitorType);

	// Initializing a non reference counted monitor with this overload.
	bool AddStatelessMonitor(eDATA_TYPE monitorType, Guid deviceId);
	/// <summary>
	/// Matches the device-scoped AddStatelessMonitor, so the type and device id must both be the
	/// same as the ones that were added.
	/// </summary>
	void RemoveStatelessMonitor(eDATA_TYPE monitorType, Guid deviceId);

	/// <summary>
	/// This method implements reference counting on the monitor level, so only the first time is this method called will the monitor be initialized in RTSream. Publish/Subscribe concepts for basically 
	/// all real time events.
	/// </summary>
	/// <param name="queueGroupId"></param>
	void AddQueueGroupNowMonitor(Guid queueGroupId);
	/// <summary>
	/// Only the last matching Remove takes the monitor down; earlier calls just lower the
	/// subscription count.
	/// </summary>
	void RemoveQueueGroupNowMonitor(Guid queueGroupId);
	/// <summary>
	/// The key is the pair of agent group and queue, so a Remove has to pass both ids exactly as
	/// they were added.
	/// </summary>
	void AddAgentGroupShiftMonitor(Guid agentGroupId, Guid queueId);
	void RemoveAgentGroupShiftMonitor(Guid agentGroupId, Guid queueId);
	void AddQueueNowMonitor(Guid queueId);
	void RemoveQueueNowMonitor(Guid queueId);
	/// <summary>
	/// Takes no device id, which means one shared monitor backs every subscriber.
	/// </summary>
	void AddConcurrentAgentsMonitor();
	void RemoveConcurrentAgentsMonitor();
	void AddQueueByPeriodMonitor(Guid queueId);
	void RemoveQueueByPeriodMonitor(Guid queueId);
	void AddQueueGroupByPeriodMonitor(Guid queueGroupId);
	void RemoveQueueGroupByPeriodMonitor(Guid queueGroupId);
	void AddExtensionMonitor(Guid extensionId);
	void RemoveExtensionMonitor(Guid extensionId);
	void AddShiftAdherenceMonitors(Guid employeeId);
	void RemoveShiftAdherenceMonitors(Guid employeeId);
	void AddEmployeeAdherenceMonitor(Guid employeeId);
	void RemoveEmployeeAdherenceMonitor(Guid employeeId);
	void AddEmployeeMonitor(Guid employeeId);
	void RemoveEmployeeMonitor(Guid employeeId);
	/// <summary>
	/// The key combines agent, group and queue, and all three have to match on Remove.
	/// </summary>
	void AddQueueShiftMonitor(Guid agentId, Guid groupId, Guid queueId);
	void RemoveQueueShiftMonitor(Guid agentId, Guid groupId, Guid queueId);
	void AddAgentShiftMonitor(Guid agentId);
	void RemoveAgentShiftMonitor(Guid agentId);
	void AddAgentMonitor(Guid agentId);
	void RemoveAgentMonitor(Guid agentId);
	void AddVisualQueueMonitor(Guid queueId);
	void RemoveVisualQueueMonitor(Guid queueId);

	/// <summary>
	/// Used to monitor the time on each media server. The time reported can only be accurate down to a minute granularity.
	/// </summary>
	/// <param name="mediaServerId"></param>
	void AddMediaServerTimeMonitor(Guid mediaServerId);
	void RemoveMediaServerTimeMonitor(Guid mediaServerId);
	/// <summary>
	/// Montior is the name as declared; implementers and callers must spell it the same way.
	/// </summary>
	void AddAcdConversationMontior(Guid agentId);
	void RemoveAcdConversationMontior(Guid agentId);
	void AddAgentGroupMonitor(Guid agentGroupId);
	void RemoveAgentGroupMonitor(Guid agentGroupId);
	void AddExtensionNowMonitor(Guid extensionId);
	void RemoveExtensionNowMonitor(Guid extensionId);
	void AddIvrStateMonitor(Guid nodeId);
	void RemoveIvrStateMonitor(Guid nodeId);

}
