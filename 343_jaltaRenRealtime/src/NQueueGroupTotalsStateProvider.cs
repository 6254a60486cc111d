using System;
using jaltaRen.RTClient;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Realtime
{
	public class NQueueGroupTotalsStateProvider : StateProvider, IDisposable
	{
		/// <summary>
		/// Relays queue-group totals; also passes 4 to the base, the same value as the queue totals
		/// provider.
		/// </summary>
		public NQueueGroupTotalsStateProvider(NewRealtimeClient rtClient) : base(rtClient, 4)
		{
		}
		override protected void sendAddMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.AddQueueGroupTotalsMonitor(devicePKey);
		}

		override protected void sendRemoveMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.RemoveQueueGroupTotalsMonitor(devicePKey);
		}

		override protected void refreshMonitor(Guid devicePKey)
		{
			// Refresh path: the same add call with false instead of a separate refresh request.
			m_rtClient.MonitorClient.AddQueueGroupTotalsMonitor(devicePKey, false);
		}

		override protected void reInitRTClientEvents()
		{
			// Queue-group totals arrive as QueueTotalsEventArgs, the same argument type the queue
			// totals provider uses.
			m_rtClient.MonitorClient.QueueGroupTotals += new EventHandler<QueueTotalsEventArgs>(rtClient_OnQueueGroupTotalsStateChanged);
		}

		private void rtClient_OnQueueGroupTotalsStateChanged(object sender, QueueTotalsEventArgs e)
		{
			// fire the new state changed, regardless if its the same or not.  There will only be one monitor per entity regardless
			// of the number of subscribers. So if any state change is available, it should be notfied to the clients.
			m_rtClient.FireQueueGroupTotalsStateChanged(e);
		}
		public void Dispose()
		{
			// Unsubscribes only when both objects still exist, so Dispose stays harmless after
			// teardown.
			if (m_rtClient != null && m_rtClient.MonitorClient != null)
			{
				m_rtClient.MonitorClient.QueueGroupTotals -= new EventHandler<QueueTotalsEventArgs>(rtClient_OnQueueGroupTotalsStateChanged);
			}
		}
	}
}
