/*
 * Ties queue-by-period monitoring on the monitor client to the StateProvider subscription counts.
 * The first add for a key sends AddQueueByPeriodMonitor, later adds refresh with false, and the
 * last removal sends RemoveQueueByPeriodMonitor. Each QueueByPeriod event is forwarded to
 * FireQueueByPeriodStateChanged.
 */
using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime {

	/// <summary>
	/// This object gets instantiated through the StateProviderFactory
	/// </summary>
	public class NQueueByPeriodStateProvider : StateProvider, IDisposable {
		public NQueueByPeriodStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR) { }

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddQueueByPeriodMonitor(devicePKey);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveQueueByPeriodMonitor(devicePKey);
		}

		protected override void refreshMonitor(Guid devicePKey) {
			// Uses the two-argument overload with false, where the first add uses the one-argument
			// form.
			m_rtClient.MonitorClient.AddQueueByPeriodMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.QueueByPeriod += new EventHandler<QueueByPeriodEventArgs>(m_rtClient_OnQueueByPeriodStateChanged);
		}

		private void m_rtClient_OnQueueByPeriodStateChanged(object sender, QueueByPeriodEventArgs e)
		{
			// Runs on whatever thread the monitor client raises QueueByPeriod on, and hands the
			// arguments on unchanged.
			m_rtClient.FireQueueByPeriodStateChanged(e);
		}

		/// <summary>
		/// Checks for the client and detaches the period handler.
		/// </summary>
		public void Dispose() {
			if(m_rtClient != null && m_rtClient.MonitorClient != null) {
				// Works because a delegate built from the same target and method equals the one
				// attached in reInitRTClientEvents.
				m_rtClient.MonitorClient.QueueByPeriod -= new EventHandler<QueueByPeriodEventArgs>(m_rtClient_OnQueueByPeriodStateChanged);
			}
		}
	}
}
