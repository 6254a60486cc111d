using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	/// <summary>
	/// Employee state and adherence subscriptions are always added and removed as a pair.
	/// </summary>
	public class EmployeeStateMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey) {
			// Schedule Adherence might be missing, for this scenarios, we don't have schedule in PM.
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeMonitor(pKey);
			// For Agent Schedule Adherence monitor, we'd like to get the notifications for agent state which includes agent schedule adherence information.
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeAdherenceMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeMonitor(pKey);
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeAdherenceMonitor(pKey);
		}
	}
}
