/*
 * Watches alarms for devices through the real-time client's network client. Each Alarms event is
 * forwarded to FireAlarmEvent. A private key list on top of the base subscription counts decides
 * when the network client is called.
 */
using System;
using System.Collections.Generic;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {

	public class NNetworkMonitorProvider : StateProvider {
		/// <summary>
		/// Keys with an alarm monitor sent. Adds and removes reach the network client only when
		/// this list changes, so a second add for a listed key sends nothing.
		/// </summary>
		private List<System.Guid> m_monitoredList = new List<System.Guid>();

		public NNetworkMonitorProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.ENTERPRISE_SERVER_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			if(!m_monitoredList.Contains(devicePKey)) {
				m_monitoredList.Add(devicePKey);
				m_rtClient.NetworkClient.AddAlarmMonitor(devicePKey);
			}
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			if(m_monitoredList.Contains(devicePKey)) {
				m_monitoredList.Remove(devicePKey);
				m_rtClient.NetworkClient.RemoveAlarmMonitor(devicePKey);
			}
		}

		protected override void refreshMonitor(Guid devicePKey) {
			// Bypasses the list and always calls AddAlarmMonitor, passing false.
			m_rtClient.NetworkClient.AddAlarmMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.NetworkClient.Alarms += new EventHandler<AlarmEventArgs>(MonitorClient_Alarms);
		}

		void MonitorClient_Alarms(object sender, AlarmEventArgs e) {
			m_rtClient.FireAlarmEvent(e);
		}
		
	}
}
