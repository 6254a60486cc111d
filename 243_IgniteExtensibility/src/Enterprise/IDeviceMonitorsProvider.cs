/*
 * Publishes the add and remove notifications for monitors in two forms: as Action events and
 * through registered IDeviceMonitorsObserver objects. The events match the observer's callbacks
 * one to one, by name and by parameter type.
 */
using System;
using jaltaRen.Application.Data.RealTime.Statistics;

namespace Ignite.Extensibility.Enterprise
{
	public interface IDeviceMonitorsProvider
	{
		event Action<AgentState> AgentMonitorAdded;
		event Action<AgentState> AgentMonitorRemoved;
		event Action<AgentGroupState> AgentGroupMonitorAdded;
		event Action<AgentGroupState> AgentGroupMonitorRemoved;
		event Action<QueueState> QueueMonitorAdded;
		event Action<QueueState> QueueMonitorRemoved;
		event Action<QueueGroupState> QueueGroupMonitorAdded;
		event Action<QueueGroupState> QueueGroupMonitorRemoved;
		event Action<IEmployeeStateMonitor> EmployeeMonitorAdded;
		event Action<IEmployeeStateMonitor> EmployeeMonitorRemoved;
		/// <summary>
		/// Registration lets a listener implement IDeviceMonitorsObserver once instead of
		/// subscribing to all ten events.
		/// </summary>
		void AddObserver(IDeviceMonitorsObserver observer);
		void RemoveObserver(IDeviceMonitorsObserver observer);
	}
}
