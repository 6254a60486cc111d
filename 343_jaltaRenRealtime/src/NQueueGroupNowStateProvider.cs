using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime
{
	public class NQueueGroupNowStateProvider : StateProvider, IDisposable
	{
		/// <summary>
		/// Relays queue-group "now" updates from the monitor client; the base is given 7, whose
		/// meaning is set by StateProvider.
		/// </summary>
		public NQueueGroupNowStateProvider(NewRealtimeClient rtClient) : base(rtClient, 7)
		{
		}

		override protected void sendAddMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.AddQueueGroupNowMonitor(devicePKey);
		}

		override protected void sendRemoveMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.RemoveQueueGroupNowMonitor(devicePKey);
		}

		override protected void refreshMonitor(Guid devicePKey)
		{
			// The false argument is the only difference from the add request; this re-issues the
			// same queue-group monitor as a refresh.
			m_rtClient.MonitorClient.AddQueueGroupNowMonitor(devicePKey, false);
		}

		override protected void reInitRTClientEvents()
		{
			m_rtClient.MonitorClient.QueueGroupNow += new EventHandler<QueueNowEventArgs>(m_rtClient_OnQueueGroupNowStateChanged);
		}

		private void m_rtClient_OnQueueGroupNowStateChanged(object sender, QueueNowEventArgs e)
		{
			// fire the new state changed, regardless if its the same or not.  There will only be one monitor per entity regardless
			// of the number of subscribers. So if any state change is available, it should be notfied to the clients.
			m_rtClient.FireQueueGroupNowStateChanged(e);
		}
		public void Dispose()
		{
			// Removing a new delegate works because delegates for the same target and method
			// compare equal.
			m_rtClient.MonitorClient.QueueGroupNow -= new EventHandler<QueueNowEventArgs>(m_rtClient_OnQueueGroupNowStateChanged);
		}
	}
}
