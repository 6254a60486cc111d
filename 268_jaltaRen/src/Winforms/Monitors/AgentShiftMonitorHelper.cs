using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	/// <summary>
	/// Subscribes to both agent and agent shift statistics for one agent, and unsubscribes from
	/// both.
	/// </summary>
	public class AgentShiftMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid aPKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(aPKey);
			// For Agent Schedule Adherence monitor, we'd like to get the notifications for agent state which includes agent schedule adherence information.
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentShiftMonitor(aPKey);
		}

		/// <summary>
		/// Removes both subscriptions added together in AddMonitor.
		/// </summary>
		public void RemoveMonitor(Guid pKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentMonitor(pKey);
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentShiftMonitor(pKey);
		}
	}
}
