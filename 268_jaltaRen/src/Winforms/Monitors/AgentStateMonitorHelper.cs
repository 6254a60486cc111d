/*
 * Registers and unregisters a key for agent monitoring with the application's shared monitor
 * manager. It also answers two questions for monitor views: whether a time-position column is
 * remapped, and whether an agent sits in a monitored group.
 */
using System;
using System.Linq;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates;

namespace jaltaRen.WinForms.Monitors
{
	public class AgentStateMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey)
		{ 
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentMonitor(pKey);
		}

		public bool ShouldRemap(StateByTimePositionProvider.Columns aColumn, MonitorState monitorState)
		{
			// By-queue monitors always remap. Other monitors count as group filtering unless they
			// are agent-state monitors, which need by-group display on and at least one monitored
			// group.
			if (monitorState is AgentByQueueByTimeMonitorState) return true;

			var laas = monitorState as AgentStateMonitorState;
			var filteringByGroup = laas == null || (laas.DisplayAgentAvailabilityByAgentGroup && laas.MonitoredGroups.Any());

			// Apart from by-queue monitors, LoggedOff and Unknown columns are never remapped.
			return filteringByGroup
					&& aColumn != StateByTimePositionProvider.Columns.LoggedOff
					&& aColumn != StateByTimePositionProvider.Columns.Unknown;
		}

		public bool IsPresent(AgentStateMonitorState agentStateMonitorState, Guid aAgentId)
		{
			var presentInGroups = ApplicationDataUtil.PresentInGroups(agentStateMonitorState.DeviceData, aAgentId);
			// Returns false when none of the agent's groups is monitored, including when no groups
			// are monitored at all.
			return agentStateMonitorState.MonitoredGroups.Any(x => presentInGroups.Contains(x));
		}
	}
}
