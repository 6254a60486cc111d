/*
 * Ties queue-now monitoring on the monitor client to the StateProvider subscription counts. The
 * first add for a key sends AddQueueNowMonitor, later adds refresh with false, and the last
 * removal sends RemoveQueueNowMonitor. Every QueueNow event goes on to FireQueueNowStateChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {
	public class NQueueNowStateProvider : StateProvider, IDisposable {
		public NQueueNowStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.QNOW_RTCLIENT_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddQueueNowMonitor(devicePKey);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveQueueNowMonitor(devicePKey);
		}

		protected override void refreshMonitor(Guid devicePKey) {
			m_rtClient.MonitorClient.AddQueueNowMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.QueueNow += new EventHandler<QueueNowEventArgs>(MonitorClient_QueueNow);
		}

		void MonitorClient_QueueNow(object sender, jaltaRen.RTClient.QueueNowEventArgs args) {
			m_rtClient.FireQueueNowStateChanged(args);
		}

		public void Dispose() {
			if(m_rtClient != null && m_rtClient.MonitorClient != null) {
				// The new delegate equals the attached one by target and method, so this detaches
				// it. Nothing is done when the client or its monitor client is null.
				m_rtClient.MonitorClient.QueueNow -= new EventHandler<QueueNowEventArgs>(MonitorClient_QueueNow);
			}
		}
	}
}
