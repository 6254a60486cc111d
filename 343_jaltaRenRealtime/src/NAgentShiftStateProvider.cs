/*
 * Ties agent-shift monitoring on the monitor client to the StateProvider subscription counts. The
 * first add for a key uses the one-argument AddAgentShiftMonitor, later adds refresh with false,
 * and each AgentShift event is forwarded to the client's FireAgentShiftChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {

	public class NAgentShiftStateProvider : StateProvider, IDisposable {

		public NAgentShiftStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR) {}

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentShiftMonitor(devicePKey);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveAgentShiftMonitor(devicePKey);
		}

		protected override void refreshMonitor(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentShiftMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.AgentShift += new EventHandler<AgentShiftEventArgs>(MonitorClient_AgentShift);
		}

		void MonitorClient_AgentShift(object sender, AgentShiftEventArgs args) {
			m_rtClient.FireAgentShiftChanged(args);
		}

		public void Dispose() {
			// The null checks let Dispose return quietly when the client or its monitor client is
			// missing. The new delegate matches the attached one by target and method.
			if(m_rtClient != null && m_rtClient.MonitorClient != null) {
				m_rtClient.MonitorClient.AgentShift -= new EventHandler<AgentShiftEventArgs>(MonitorClient_AgentShift);
			}
		}
	}
}
