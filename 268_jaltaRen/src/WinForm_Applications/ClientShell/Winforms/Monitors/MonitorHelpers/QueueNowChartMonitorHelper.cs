/*
 * Starts and stops queue-now monitoring for a key by forwarding to the app-wide MonitorManager,
 * making the same two calls as QueueNowMonitorHelper.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers
{
	public class QueueNowChartMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueNowMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey)
		{
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueNowMonitor(pKey);
		}
	}
}
