using System;
using jaltaRen.RTClient;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// Must be derived from <see cref="StateProvider"/>
	/// and implement <see cref="StateProvider.sendAddMonitorRequest"/> and <see cref="StateProvider.sendRemoveMonitorRequest"/>.
	/// These are the methods called when the first and last
	/// subscriber is added to the specific monitor.
	/// This is especially useful for monitors that need to be subscribed to a server.
	/// If the particular monitor must be turned on and off through the StateProvider interface.
	/// </summary>
	public class VisualQueueProvider : StateProvider, IDisposable
	{
		/// <summary>
		/// Relays visual-queue snapshots and deltas; the base is given 16.
		/// </summary>
		public VisualQueueProvider(NewRealtimeClient rtClient) : base(rtClient, 16)
		{
		}
		/// <summary>
		/// Sends the add monitor request to the server if
		/// the server monitor is not available.
		/// </summary>
		/// <param name="devicePKey"></param>
		override protected void sendAddMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.AddVisualQueueMonitor(devicePKey);
		}
		/// <summary>
		///  Sends the remove monitor request to the server if
		/// no subscribers are interested in the monitor.
		/// </summary>
		/// <param name="devicePKey"></param>
		override protected void sendRemoveMonitorRequest(Guid devicePKey)
		{
			m_rtClient.MonitorClient.RemoveVisualQueueMonitor(devicePKey);
		}
		/// <summary>
		/// Sends the monitor refresh request to the server monitor.
		/// Any instructions for sending the snapshot should be completed
		/// from within this method.  Server should send the snapshot to the
		/// remote clients.
		/// </summary>
		/// <param name="devicePKey"></param>
		override protected void refreshMonitor(Guid devicePKey)
		{
			// A refresh uses the add call with false; the server is expected to resend the
			// snapshot to remote clients.
			m_rtClient.MonitorClient.AddVisualQueueMonitor(devicePKey, false);
		}
		override protected void reInitRTClientEvents()
		{
			// Two separate streams, a full snapshot and deltas, each relayed unchanged to the
			// client.
			m_rtClient.MonitorClient.VisualQueueDelta += new EventHandler<VisualQueueDeltaEventArgs>(MonitorClient_VisualQueueDelta);
			m_rtClient.MonitorClient.VisualQueueSnapshot += new EventHandler<VisualQueueSnapshotEventArgs>(MonitorClient_VisualQueueSnapshot);

		}
		private void MonitorClient_VisualQueueSnapshot(object sender, VisualQueueSnapshotEventArgs e)
		{
			m_rtClient.FireVisualQueueSnapshotEvent(e);
		}

		private void MonitorClient_VisualQueueDelta(object sender, VisualQueueDeltaEventArgs e)
		{
			m_rtClient.FireVisualQueueDeltaEvent(e);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Both handlers must be removed to match the two subscriptions made in
			// reInitRTClientEvents.
			m_rtClient.MonitorClient.VisualQueueDelta -= new EventHandler<VisualQueueDeltaEventArgs>(MonitorClient_VisualQueueDelta);
			m_rtClient.MonitorClient.VisualQueueSnapshot -= new EventHandler<VisualQueueSnapshotEventArgs>(MonitorClient_VisualQueueSnapshot);
		}

		#endregion
	}
}
