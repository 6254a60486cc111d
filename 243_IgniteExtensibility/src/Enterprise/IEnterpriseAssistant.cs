/*
 * Gives enterprise-wide access to configuration collections and their realtime state collections,
 * plus monitor control and conversation transfer. It extends IDeviceMonitorsProvider, so it also
 * raises the monitor add and remove events. Load takes an IRealtimeServer and returns a
 * Task<bool>, so it is awaited before the data is read. Monitor… calls start or stop monitoring
 * one device by id and return that device's state object.
 */
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ignite.Extensibility.Enterprise
{
	public interface IEnterpriseAssistant : IDeviceMonitorsProvider
	{
		IObservableCollection<Agent> Agents { get; }
		IObservableCollection<AgentGroup> AgentGroups { get; }
		IObservableCollection<QueueBase> Queues { get; }
		IObservableCollection<QueueGroup> QueueGroups { get; }
		IObservableCollection<Employee> Employees { get; }
		IObservableCollection<AgentState> AgentStates { get; }
		IObservableCollection<AgentGroupState> AgentGroupStates { get; }
		IObservableCollection<QueueState> QueueStates { get; }
		IObservableCollection<QueueGroupState> QueueGroupStates { get; }

		/// <summary>
		/// The employee state monitors are kept separately from the four device-state collections
		/// above.
		/// </summary>
		IObservableCollection<IEmployeeStateMonitor> EmployeeStateMonitors { get; }

		IObservableCollection<MakeBusyReason> MakeBusyCodes { get; }
		IObservableCollection<DNDReasonCode> DoNotDisturbCodes { get; }
		IObservableCollection<Sites> Sites { get; }
		IObservableCollection<COS> COS { get; }
		jaltaRen.Configuration.BusinessObjects.Enterprise Enterprise { get; }

		Task<bool> Load(IRealtimeServer realtimeServer);
		/// <summary>
		/// The same method adds or removes a monitor: removeMonitor defaults to false, and passing
		/// true asks for removal instead.
		/// </summary>
		AgentState MonitorAgent(Guid agentId, bool removeMonitor = false);
		AgentGroupState MonitorAgentGroup(Guid agentGroupId, bool removeMonitor = false);
		QueueState MonitorQueue(Guid queueId, bool removeMonitor = false);
		QueueGroupState MonitorQueueGroup(Guid agentId, bool removeMonitor = false);
		EmployeeState MonitorEmployee(Guid agentId, bool removeMonitor = false);
		bool IsAgentOnline(Guid agentId);
		/// <summary>
		/// The conversation and the transfer target are typed as object; isVoiceMailTransfer
		/// defaults to false, and the call returns a CommandResult.
		/// </summary>
		CommandResult TransferConversation(object conversation, Employee employee, object transferTo, bool isVoiceMailTransfer = false);
		IEnumerable<MediaServerBase> GetVoiceMediaServers();
		EndpointCollection GetMediaServersEndpoints();
		/// <summary>
		/// Takes a queue and returns a BusinessSchedule.
		/// </summary>
		BusinessSchedule GetBusinessScheduleForQueue(QueueBase queue);
	}
}
