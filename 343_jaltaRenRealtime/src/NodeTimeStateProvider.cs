using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.BAL.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTClient;
using jaltaRen.Framework.Common;

namespace jaltaRen.Realtime
{
	public class NodeTimeStateProvider : StateProvider, IDisposable
	{
		/// <summary>
		/// Represents a node time
		/// </summary>
		internal class NodeTime
		{
			/// <summary>
			/// Last state known about this node
			/// </summary>
			private MediaTimeChangedEventArgs m_args;
			/// <summary>
			/// Last time the local time was calculated
			/// </summary>
			private DateTime m_lastUpdateTime;
			/// <summary>
			/// Constructs a NodeTime from the given parameters
			/// </summary>
			/// <param name="args"></param>
			internal NodeTime(MediaTimeChangedEventArgs args)
			{
				m_args = args;
				m_lastUpdateTime = DateTime.Now;
			}
			/// <summary>
			/// Last state known about this node
			/// </summary>
			internal MediaTimeChangedEventArgs Args
			{
				get { return m_args; } 
			}
			/// <summary>
			/// Last time the local time was calculated
			/// </summary>
			internal DateTime LastUpdateTime
			{
				get { return m_lastUpdateTime; } 
			}
			/// <summary>
			/// Increment the state by dtNow - LastUpdateTime
			/// </summary>
			/// <param name="dtNow"></param>
			internal void Increment(DateTime dtNow)
			{
				// Local time was not changed yet, so should be null
				if (m_args != null)
				{
					// Fractional seconds are kept, so a tick that fires 1.2 s after the last one
					// moves both clocks by 1.2 s, not 1.
					double lSeconds = (dtNow - m_lastUpdateTime).TotalSeconds;
					m_args.ACDTime = m_args.ACDTime.AddSeconds(lSeconds);
					m_args.SMDRTime = m_args.SMDRTime.AddSeconds(lSeconds);
				}
				// Reset even when no state has arrived yet, so the first real state is not pushed
				// ahead by the time spent waiting.
				m_lastUpdateTime = dtNow;
			}
		}
		/// <summary>
		/// Server pbx states keyed by node id
		/// </summary>
		private Dictionary<short, NodeTime> m_nodeTimes;
		/// <summary>
		/// Lock object
		/// </summary>
		private object m_lockObject = null;
		/// <summary>
		/// Use the same timer to periodically update node times
		/// </summary>
		private Timer m_nodeTimeTimer;

		// First Node ID for setting First Node flag source
		static private int m_firstNodeID;
		/// <summary>
		/// Runs once per process and calls the configuration service; if there are no node rows the
		/// value stays int.MaxValue and no node is marked first.
		/// </summary>
		static NodeTimeStateProvider()
		{
			ConfigurationServiceClient c = ConfigurationServiceClient.GetInstance();
			DSEnterprise.tblEnterpriseConfig_NodeDataTable dtNode = c.GetEnterpriseData().tblEnterpriseConfig_Node;
			m_firstNodeID = int.MaxValue;
			foreach (DSEnterprise.tblEnterpriseConfig_NodeRow row in dtNode)
			{
				if (m_firstNodeID > row.NodeID)
				{
					m_firstNodeID = row.NodeID;
				}
			}
		}
		/// <summary>
		/// Starts the local clock timer at once unless the client is in auditor (replay) mode.
		/// </summary>
		public NodeTimeStateProvider (NewRealtimeClient rtClient)
			: base(rtClient, 15)
		{
			m_nodeTimes = new Dictionary<short, NodeTime>();
			m_lockObject = new Object();
			setAuditorState();
			// Register for the auditor events
			rtClient.ReplayModeChanged += new EventHandler(rtClient_ReplayModeChanged);
		}
		/// <summary>
		/// Replay mode must not tick node clocks locally, so the timer is disposed there and
		/// recreated only when it is absent.
		/// </summary>
		private void setAuditorState()
		{
			lock (m_lockObject)
			{
				if (m_rtClient.IsAuditor)
				{
					if (m_nodeTimeTimer != null)
					{
						m_nodeTimeTimer.Dispose();
						m_nodeTimeTimer = null;
					}
				}
				else if (m_nodeTimeTimer == null)
				{
					// One-shot timer; updateNodeTime re-arms it each time, so ticks never overlap
					// even when a pass runs longer than a second.
					m_nodeTimeTimer = new Timer(updateNodeTime, null, 1000, Timeout.Infinite);
				}
			}
		}

		/// <summary>
		/// Turn timer on or off depending on whether or not we in replay mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rtClient_ReplayModeChanged(object sender, EventArgs e)
		{
			setAuditorState();
		}

		/// <summary>
		/// Adds a Media Time monitor for the given pkey
		/// </summary>
		/// <param name="nodePkey"></param>
		public void AddMonitor(Guid nodePkey, short nodeId)
		{
			// Registering the node id before AddMonitor means an update that arrives early is
			// stored rather than dropped.
			lock (m_lockObject)
			{
				// If node time not registered yet, do so
				if (!m_nodeTimes.ContainsKey(nodeId))
				{
					// A null state means Increment only resets its timestamp until the first
					// update for this node arrives.
					m_nodeTimes.Add(nodeId, new NodeTime(null));
				}
				AddMonitor(nodePkey);
			}
		}
	
		override protected void sendAddMonitorRequest(Guid nodeId)
		{
			m_rtClient.NetworkClient.AddMediaTimeMonitor(nodeId); 
		}

		override protected void sendRemoveMonitorRequest(Guid nodeId)
		{
			m_rtClient.NetworkClient.RemoveMediaTimeMonitor(nodeId);
		}

		override protected void refreshMonitor(Guid devicePKey)
		{
			m_rtClient.NetworkClient.AddMediaTimeMonitor(devicePKey, false);
		}

		override protected void reInitRTClientEvents()
		{
			m_rtClient.NetworkClient.MediaTimeChanged += new EventHandler<MediaTimeChangedEventArgs>(MonitorClient_PBXTimeChanged);
		}

		private void MonitorClient_PBXTimeChanged(object sender, MediaTimeChangedEventArgs args)
		{
			lock (m_lockObject)
			{
				// Updates for unregistered nodes are not cached, but they are still relayed below.
				if (m_nodeTimes.ContainsKey(args.NodeID))
				{
					// Must set FirstNode flag from our node data. We don't have this kind of info
					// downstream. So set it from a constant.
					args.FirstNode = args.NodeID == m_firstNodeID;
					// A fresh NodeTime resets the local base to now, so later ticks count from
					// this server value.
					m_nodeTimes[args.NodeID] = new NodeTime(args);
				}
			}
			// Send just this event back to all client for which NodeID is interested in
			m_rtClient.FireAsyncOnNodeTimeChanged(args);
		}

		/// <summary>
		/// Send a node time changed event from local data
		/// </summary>
		/// <param name="stateInfo"></param>
		private void updateNodeTime(object stateInfo)
		{
			try
			{
				// Read outside the lock as a quick early exit; the real pass below takes the lock.
				if (m_nodeTimes == null || m_nodeTimes.Values.Count <= 0)
				{
					return;
				}
				// Create a temporary List to hold the updated times
				List<MediaTimeChangedEventArgs> changed = new List<MediaTimeChangedEventArgs>(m_nodeTimes.Count);
				lock (m_lockObject)
				{
					DateTime dtNow = DateTime.Now;
					foreach (NodeTime node in m_nodeTimes.Values)
					{
						node.Increment(dtNow);
						changed.Add(node.Args);
					}
				}
				foreach (MediaTimeChangedEventArgs args in changed)
				{
					// Nodes still waiting for their first update contribute null and are skipped.
					if (args != null)
					{
						m_rtClient.FireAsyncOnNodeTimeChanged(args);
					}
				}
			}
			catch (Exception)
			{
				// not fatal
			}
			finally
			{
				// Re-armed only while the timer still exists; if replay mode or Dispose has
				// cleared it, the chain stops here.
				lock (m_lockObject)
				{
					if (m_nodeTimeTimer != null)
					{
						m_nodeTimeTimer.Change(1000, Timeout.Infinite);
					}
				}
			}
		}
		public void Dispose()
		{
			if (m_rtClient != null)
			{
				m_rtClient.ReplayModeChanged -= new EventHandler(rtClient_ReplayModeChanged);
			}
			// The timer is cleared under the same lock that updateNodeTime uses to re-arm it.
			lock (m_lockObject)
			{
				if (m_nodeTimeTimer != null)
				{
					m_nodeTimeTimer.Dispose();
					m_nodeTimeTimer = null;
				}
			}
			if (m_rtClient != null && m_rtClient.MonitorClient != null)
			{
				m_rtClient.NetworkClient.MediaTimeChanged -= new EventHandler<MediaTimeChangedEventArgs>(MonitorClient_PBXTimeChanged);
			}
		}
	}
}
