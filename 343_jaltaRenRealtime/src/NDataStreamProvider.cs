/*
 * Watches stream status for devices through the real-time client's network client. Each
 * StreamStatsChanged event is forwarded to FireStreamStatsChangedEvent. Its own key list sits on
 * top of the base class's subscription counts and decides when the network client is actually
 * called.
 */
using System;
using System.Collections.Generic;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {

	public class NDataStreamProvider : StateProvider {
		/// <summary>
		/// Keys with an outstanding stream status monitor. Add and remove calls reach the network
		/// client only when this list changes. A repeat add for a listed key, including the one
		/// ReInitializeMonitors makes, sends nothing.
		/// </summary>
		private List<System.Guid> m_monitoredList = new List<System.Guid>();

		public NDataStreamProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.ENTERPRISE_SERVER_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			if(!m_monitoredList.Contains(devicePKey)) {
				m_monitoredList.Add(devicePKey);
				m_rtClient.NetworkClient.AddStreamStatusMonitor(devicePKey);
			}
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			if(m_monitoredList.Contains(devicePKey)) {
				m_monitoredList.Remove(devicePKey);
				m_rtClient.NetworkClient.RemoveStreamStatusMonitor(devicePKey);
			}
		}

		protected override void refreshMonitor(Guid devicePKey) {
			// Bypasses the list and always calls the network client, passing false.
			m_rtClient.NetworkClient.AddStreamStatusMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.NetworkClient.StreamStatsChanged += new EventHandler<StreamStatsChangedEventArgs>(MonitorClient_StreamStatsChanged);
		}

		void MonitorClient_StreamStatsChanged(object sender, StreamStatsChangedEventArgs e) {
			m_rtClient.FireStreamStatsChangedEvent(e);
		}
		
	}
}
