/*
 * Implements IMonitorHelper for visual queue monitors by passing each add or remove for a device
 * id directly to the app-wide MonitorManager, with no state kept here.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers
{
	public class VisualQMonitorHelper : IMonitorHelper
    {
		#region IMonitorHelper Members

		public void AddMonitor(Guid deviceId)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddVisualQueueMonitor(deviceId);
		}

		public void RemoveMonitor(Guid deviceId)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveVisualQueueMonitor(deviceId);
		}

		#endregion
	}
}
