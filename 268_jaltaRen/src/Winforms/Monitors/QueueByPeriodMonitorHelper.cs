/*
 * Passes the adding and removing of a queue-by-period monitor for a key straight to the
 * application's shared monitor manager.
 */
using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	public class QueueByPeriodMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pkey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueByPeriodMonitor(pkey);
		}

		public void RemoveMonitor(Guid pkey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueByPeriodMonitor(pkey);
		}
	}
}
