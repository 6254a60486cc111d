using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors {
	/// <summary>
	/// Pairs the extension statistics subscription with the current-call subscription; both must be
	/// removed together.
	/// </summary>
	public class ExtensionStateMonitorHelper : IMonitorHelper
	{
		public void AddMonitor(Guid pKey) {
			App.MonitorManager.AddExtensionMonitor(pKey);
			// This is to get the current call of the extension
			App.MonitorManager.AddExtensionNowMonitor(pKey);
		}

		public void RemoveMonitor(Guid pKey) {
			App.MonitorManager.RemoveExtensionMonitor(pKey);
			App.MonitorManager.RemoveExtensionNowMonitor(pKey);
		}
	}
}
