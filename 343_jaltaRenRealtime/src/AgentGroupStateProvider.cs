/*
 * Ties agent-group monitoring on the real-time client's monitor client to the StateProvider
 * subscription counts. The first add for a key sends AddAgentGroupMonitor with true, later adds
 * refresh it with false, and every AgentGroup event is handed on to the client's
 * FireAgentGroupStateChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {
	public class AgentGroupStateProvider : StateProvider, IDisposable {
		private const int AgentGroupDataType = 9;

		public AgentGroupStateProvider(NewRealtimeClient rtClient) : base(rtClient,AgentGroupDataType) {}

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentGroupMonitor(devicePKey,true);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveAgentGroupMonitor(devicePKey);
		}

		protected override void refreshMonitor(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentGroupMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.AgentGroup += new EventHandler<AgentGroupEventArgs>(MonitorClient_AgentGroup);
		}

		void MonitorClient_AgentGroup(object sender, AgentGroupEventArgs e) {
			m_rtClient.FireAgentGroupStateChanged(e);
		}

		public void Dispose() {
			// Removing a freshly made delegate works because delegates compare equal when their
			// target and method match. This detaches the handler that reInitRTClientEvents
			// attached.
			m_rtClient.MonitorClient.AgentGroup -= new EventHandler<AgentGroupEventArgs>(MonitorClient_AgentGroup);
		}
	}
}
