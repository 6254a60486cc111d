/*
 * Adds or removes an extension key with the shared monitor manager, always pairing the extension
 * state monitor with its current-call monitor.
 */
using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	public class ExtensionStateMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionMonitor(pKey);
			// This is to get the current call of the extension
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionNowMonitor(pKey);
		}

		/// <summary>
		/// Undoes both registrations from AddMonitor, in the same order.
		/// </summary>
		public void RemoveMonitor(Guid pKey) {
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionMonitor(pKey);
			WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionNowMonitor(pKey);
		}
	}
}
