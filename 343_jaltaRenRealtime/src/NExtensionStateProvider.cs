/*
 * Ties extension state monitoring on the monitor client to the StateProvider subscription counts.
 * The first add for a key sends AddExtensionStateMonitor, repeat adds refresh it with false, and
 * the last removal sends RemoveExtensionStateMonitor. Every ExtensionStateChanged event is passed
 * to the client's FireExtensionStateChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {
	public class NExtensionStateProvider : StateProvider, IDisposable {
		public NExtensionStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.EXTN_STATE_RTCLIENT_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddExtensionStateMonitor(devicePKey);
		}

		protected override void refreshMonitor(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddExtensionStateMonitor(devicePKey,false);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveExtensionStateMonitor(devicePKey);
		}

		protected override void reInitRTClientEvents() {
			// Called from the base constructor and again from ReInitializeMonitors. Each call adds
			// the handler with +=.
			m_rtClient.MonitorClient.ExtensionStateChanged += new EventHandler<ExtensionStateChangedEventArgs>(MonitorClient_ExtensionStateChanged);
		}

		void MonitorClient_ExtensionStateChanged(object sender, ExtensionStateChangedEventArgs args) { 
			m_rtClient.FireExtensionStateChanged(args);
		}

		/// <summary>
		/// Detaches the extension state handler from the monitor client.
		/// </summary>
		public void Dispose() {
			if(m_rtClient != null && m_rtClient.MonitorClient != null) {
				// Delegate equality by target and method lets this new instance remove the one
				// attached earlier.
				m_rtClient.MonitorClient.ExtensionStateChanged -= new EventHandler<ExtensionStateChangedEventArgs>(MonitorClient_ExtensionStateChanged);
			}
		}
	}
}
