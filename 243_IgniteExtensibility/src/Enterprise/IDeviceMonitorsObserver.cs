/*
 * Declares the callbacks an observer receives when agent, agent group, queue, queue group or
 * employee monitors are added or removed. Each kind of monitor has one Added and one Removed
 * method, and each method receives the monitor object itself.
 */
using jaltaRen.Application.Data.RealTime.Statistics;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
	public interface IDeviceMonitorsObserver
	{
		/// <summary>
		/// The observer reports a SystemDeviceType, declared in UniversalResources.
		/// </summary>
		SystemDeviceType DeviceType { get; }
		void OnAgentMonitorAdded(AgentState monitor);
		void OnAgentMonitorRemoved(AgentState monitor);
		void OnAgentGroupMonitorAdded(AgentGroupState monitor);
		void OnAgentGroupMonitorRemoved(AgentGroupState monitor);
		void OnQueueMonitorAdded(QueueState monitor);
		void OnQueueMonitorRemoved(QueueState monitor);
		void OnQueueGroupMonitorAdded(QueueGroupState monitor);
		void OnQueueGroupMonitorRemoved(QueueGroupState monitor);
		void OnEmployeeMonitorAdded(IEmployeeStateMonitor monitor);
		void OnEmployeeMonitorRemoved(IEmployeeStateMonitor monitor);
	}
}
