/*
 * Passes the adding and removing of a queue-group-now monitor for a key straight to the
 * application's shared monitor manager.
 */
using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	public class QueueGroupNowMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueGroupNowMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueGroupNowMonitor(pKey);
		}
	}
}
