/*
 * Connects queue-totals monitoring in the base StateProvider to the realtime client's monitor
 * client. Add, remove and refresh requests for a device key go to the monitor client, and each
 * QueueTotals event it raises is passed on unchanged through FireQueueTotalsStateChanged.
 */
using System;
using jaltaRen.RTClient;
using jaltaRen.BAL.Client;

namespace jaltaRen.Realtime
{
	public class NQueueTotalsStateProvider : StateProvider, IDisposable
	{
		public NQueueTotalsStateProvider(NewRealtimeClient rtClient) : base(rtClient, 4)
		{
		}

		override protected void sendAddMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.AddQueueTotalsMonitor(devicePKey);
		}

		override protected void sendRemoveMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.RemoveQueueTotalsMonitor(devicePKey);
		}

		override protected void refreshMonitor(Guid devicePKey)
		{
			m_rtClient.MonitorClient.AddQueueTotalsMonitor(devicePKey, false);
		}

		override protected void reInitRTClientEvents()
		{
			m_rtClient.MonitorClient.QueueTotals += new EventHandler<QueueTotalsEventArgs>(MonitorClient_QueueTotals);
		}

		private void MonitorClient_QueueTotals(object sender, QueueTotalsEventArgs args)
		{
			// Send the generated snapshot to the remote clients end by Async callback.
			m_rtClient.FireQueueTotalsStateChanged(args);
		}

		public void Dispose()
		{
			// Removing a fresh delegate works because removal matches on target and method; the
			// null checks let Dispose run without a client.
			if (m_rtClient != null && m_rtClient.MonitorClient != null)
			{
				m_rtClient.MonitorClient.QueueTotals -= new EventHandler<QueueTotalsEventArgs>(MonitorClient_QueueTotals);
			}
		}
	}
}
