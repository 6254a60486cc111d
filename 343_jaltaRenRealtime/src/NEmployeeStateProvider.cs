/*
 * Ties employee state monitoring on the monitor client to the StateProvider subscription counts.
 * The first add for a key sends AddEmployeeStateMonitor, later adds refresh with false, and the
 * remove goes out when the last subscriber leaves. Each EmployeeStateChanged event is forwarded to
 * FireEmployeeStateChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {

	public class NEmployeeStateProvider : StateProvider, IDisposable {
		public NEmployeeStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddEmployeeStateMonitor(devicePKey);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveEmployeeStateMonitor(devicePKey);
		}

		protected override void refreshMonitor(Guid devicePKey) {
			m_rtClient.MonitorClient.AddEmployeeStateMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.EmployeeStateChanged += new EventHandler<EmployeeStateChangedEventArgs>(MonitorClient_EmployeeStateChanged);
		}

		void MonitorClient_EmployeeStateChanged(object sender, EmployeeStateChangedEventArgs args) {
			m_rtClient.FireEmployeeStateChanged(args);
		}

		public void Dispose() {
			// Returns without detaching when the client or its monitor client is null. Otherwise
			// the new delegate equals the attached one by target and method, so the handler is
			// removed.
			if(m_rtClient != null && m_rtClient.MonitorClient != null) {
				m_rtClient.MonitorClient.EmployeeStateChanged -= new EventHandler<EmployeeStateChangedEventArgs>(MonitorClient_EmployeeStateChanged);
			}
		}
		
	}
}
