/*
 * Runs a low-priority background thread that, once per cycle (60 minutes by default), walks the
 * collector's nodes. For each node with a VT100 connection string, it has a
 * VT100TrafficTransportAgent transfer traffic to a destination folder built from the node's
 * traffic connection string. Nodes that throw during a full pass are kept as FailedNodeInfo and
 * retried every retry interval (10 minutes by default) until they succeed or fail three retries;
 * the list is cleared at the start of each full pass. Start must be called once to launch the
 * thread, and Dispose clears the run flag so the loop ends after its current sleep.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.VT100TrafficLib;

namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// Tracks one node that failed in the last full pass; Counter counts its failed retries since
	/// then.
	/// </summary>
	class FailedNodeInfo
	{
		private int m_counter;
		private int m_nodeID;
		
		public int Counter
		{
			get { return m_counter; }
			set { m_counter = value; }
		}
		
		public int NodeID
		{
			get { return m_nodeID; }
			set { m_nodeID = value; }			
		}
		
		public FailedNodeInfo(int nodeID)
		{
			m_nodeID = nodeID;
		}
	}
	
	public sealed class VT100TrafficTransportManager : IDisposable
	{
		private const string CLASS_NAME = "VT100TrafficTransportManager";
		
		private bool m_disposed;
		private bool m_isRunning;
		private TimeSpan m_failureRetryInterval;
		private TimeSpan m_cycleInterval;
		private List<FailedNodeInfo> m_failedNodes;
		private Thread m_processThread;
		
		public TimeSpan CycleInterval
		{
			get { return m_cycleInterval; }
			set { m_cycleInterval = value; }
		}

		public TimeSpan FailureRetryInterval
		{
			get { return m_failureRetryInterval; }
			set { m_failureRetryInterval = value; }
		}
		
		public VT100TrafficTransportManager()
		: this(TimeSpan.FromMinutes(60), TimeSpan.FromMinutes(10))
		{
		}

		/// <summary>
		/// The thread is created here but only started by Start. Both intervals can also be changed
		/// later through the properties, and the loop reads them on every iteration.
		/// </summary>
		public VT100TrafficTransportManager(TimeSpan cycleInterval, TimeSpan failureRetryInterval)
		{
			m_cycleInterval = cycleInterval;
			m_failureRetryInterval = failureRetryInterval;
			m_failedNodes = new List<FailedNodeInfo>();

			m_cycleInterval = cycleInterval;
			m_failureRetryInterval = failureRetryInterval;
			
			m_processThread = new Thread(CollectionProc);
			m_processThread.Name = "VT100 Traffic Collection Thread";
			m_processThread.IsBackground = true;
			m_processThread.Priority = ThreadPriority.BelowNormal;
		}
		
		/// <summary>
		/// Only clears the run flag. The background thread is not joined, so it may still be
		/// sleeping or finishing a pass when Dispose returns.
		/// </summary>
		public void Dispose()
		{
			if(!m_disposed)
			{
				Cleanup();
				GC.SuppressFinalize(this);
				m_disposed = true;
			}
		}
		
		/// <summary>
		/// Throws ObjectDisposedException after Dispose. A thread can only be started once, so a
		/// second call fails inside Thread.Start.
		/// </summary>
		public void Start()
		{
			if(!m_disposed)
			{
				// Sets the run flag and starts the thread.
				m_isRunning = true;
				m_processThread.Start();
			}
			else
			{
				throw new ObjectDisposedException("VT100TrafficTransportManager has been disposed");
			}
		}
		
		/// <summary>
		/// Performs cleanup of resources
		/// </summary>
		/// <remarks></remarks>
		private void Cleanup()
		{
			m_isRunning = false;
		}
		
		/// <summary>
		/// Thread start function for asynchronous VT100 transmissions
		/// </summary>
		/// <remarks></remarks>
		private void CollectionProc()
		{
			const int STARTUP_DELAY = 30;
			
			Logger.Log(this, Level.Info, "VT100 Transport Manager started - Waiting {0} seconds to process", STARTUP_DELAY);
			Thread.Sleep(TimeSpan.FromSeconds(STARTUP_DELAY));
			
			// Starting one full cycle in the past makes the first iteration run a full pass
			// straight after the 30-second startup delay.
			DateTime nextCollectionTime = DateTime.Now - m_cycleInterval;
			// Set to now, so the first retry of failures waits a full retry interval after
			// startup.
			DateTime nextFailureTime = DateTime.Now;
			
			while(m_isRunning)
			{
				try
				{
					// Collection interval has elapsed...collect!
					if(DateTime.Now - nextCollectionTime >= m_cycleInterval)
					{
						// Failures from the previous cycle are forgotten, and the full pass builds
						// the list again.
						m_failedNodes.Clear();
						ProcessVT100Nodes();
						nextCollectionTime = DateTime.Now;
					}
					
					// If there are failed nodes, check the retry interval
					// to determine if anything needs to be attempted again
					if(m_failedNodes.Count > 0 && DateTime.Now - nextFailureTime >= m_failureRetryInterval)
					{
						// nextFailureTime only moves when retries run. So if the previous retry
						// was more than one retry interval ago, a failing full pass can be retried
						// in the same iteration.
						ProcessFailedNodes();
						nextFailureTime = DateTime.Now;
					}
				}
				catch(Exception ex)
				{
					Logger.Log(this, Level.Error, "Main VT100 Process loop exception: {0}", ex);
				}
				finally
				{
					// The loop wakes once a minute, so both intervals are kept only to the minute;
					// with a 10-minute retry interval, retries start about 10 to 11 minutes apart.
					Thread.Sleep(TimeSpan.FromSeconds(60));
				}
			}
		}
		
		/// <summary>
		/// Runs through the collector node list and processes all nodes which need VT100 traffic
		/// sent via FTP.  
		/// </summary>
		/// <remarks></remarks>
		private void ProcessVT100Nodes()
		{
			DateTime startTime = DateTime.Now;
		
			Collector collector = Collector.GetInstance();
			List<int> nodeIDs = new List<int>(collector.NodeMgr.NumberOfNodes);
			int processCount = 0;
			
			// Need to accumulate all of the node ID's in case someone
			// else is using the enumerator at the time, otherwise we
			// could miss needed processing cycles
			try
			{
				IEnumerator<Node> li = collector.NodeMgr.Nodes;
				while(li.MoveNext())
				{
					nodeIDs.Add(li.Current.Id);
				}
			}
			catch(Exception ex)
			{
				Logger.Log(this, Level.Warning, "Problem enumerating nodes - {0}", ex);
			}
			
			// GetNode is called again for each id, so nodes removed since the snapshot come back
			// null and are skipped. Any exception for a node, including a parse error, puts it on
			// the failed list.
			for(int i = 0; i != nodeIDs.Count; ++i)
			{
				try
				{
					Node node = collector.NodeMgr.GetNode(nodeIDs[i]);
					// Nodes with an empty VT100 connection string are not processed and are not
					// counted as failed.
					if(node != null && node.VT100ConnectionString != string.Empty)
					{
						using(VT100TrafficTransportAgent vt100Agent = new VT100TrafficTransportAgent())
						{
							LoadVT100Settings(vt100Agent, node.VT100ConnectionString);
							LoadTrafficSettings(vt100Agent, node.TrafficConnectionString, node.Id);
							
							vt100Agent.Process();
							++processCount;
						}
					}
				}
				catch(Exception ex)
				{
					Logger.Log(this, Level.Error, "Error processing VT100 transport for node {0}\r\n{1}", nodeIDs[i], ex);
					m_failedNodes.Add(new FailedNodeInfo(nodeIDs[i]));
				}
			}

			TimeSpan exec = DateTime.Now - startTime;
			Logger.Log(this, Level.Info, "VT100 Processing complete - Processed:[{0}] Failed:[{1}] Elapsed:[{2}]",
						processCount, m_failedNodes.Count, exec);
		}

		/// <summary>
		/// Re-processes the previously collected failed nodes during last full cycle.
		/// </summary>
		/// <remarks>
		/// Any node which still fails after 3 attempts will not be reattempted during
		/// this full cycle.  The new failed node list is built as we go to insure the
		/// list can be enumerated upon
		/// </remarks>
		private void ProcessFailedNodes()
		{
			Logger.Log(this, Level.Info, "Processing {0} failed VT100 traffic nodes...", m_failedNodes.Count);
			DateTime startTime = DateTime.Now;
			
			Collector collector = Collector.GetInstance();
			List<FailedNodeInfo> failedNodes = new List<FailedNodeInfo>();
			int succeeded = 0;
			
			// A node that failed the full pass enters with Counter 0. Failed retries raise it to 1
			// and then 2 and keep it; the third makes it 3 and drops it until the next full pass.
			// Nodes that succeed or are no longer configured also leave, since only kept failures
			// go into the new list.
			for(int i = 0; i != m_failedNodes.Count; ++i)
			{
				FailedNodeInfo nodeInfo = m_failedNodes[i];
				Node node = collector.NodeMgr.GetNode(nodeInfo.NodeID);
				
				// Make sure node should still be processed
				if(node != null && node.VT100ConnectionString != string.Empty)
				{
					using(VT100TrafficTransportAgent vt100Agent = new VT100TrafficTransportAgent())
					{
						try
						{
							LoadVT100Settings(vt100Agent, node.VT100ConnectionString);
							LoadTrafficSettings(vt100Agent, node.TrafficConnectionString, node.Id);
							vt100Agent.Process();
							++succeeded;
						}
						catch(Exception ex)
						{
							if(++nodeInfo.Counter >= 3)
							{
								Logger.Log(this, Level.Error, "Node {0} failed 3 times consecutively, will try again during next full iteration - Host:[{1}]\r\n{2}",
											node.Id, vt100Agent.Host, ex);
							}
							else
							{
								failedNodes.Add(nodeInfo);
								Logger.Log(this, Level.Error, "Error processing VT100 transport for failed node {0} - Host:[{1}]\r\n{2}",
											node.Id, vt100Agent.Host, ex);
							}
						}
					} // using..
				}
				else
				{
					Logger.Log(this, Level.Warning, "Failed VT100 node is no longer programmed for VT100 traffic collection - Node:[{0}]", nodeInfo.NodeID);
				}
			}
			
			TimeSpan exec = DateTime.Now - startTime;
			Logger.Log(this, Level.Info, "Processed {0} failed VT100 traffic nodes - Succeeded:[{1}] Elapsed[{2}]",
						m_failedNodes.Count, succeeded, exec);
			
			m_failedNodes = failedNodes;
		}
		
		private void LoadVT100Settings(VT100TrafficTransportAgent agent, string vt100ConnectionString)
		{
			// Expects "VT100;host:port;login;password;", where login and password may be empty but
			// all four semicolons must be present. For "VT100;host1:23;;;", Host is host1, Port is
			// 23 and both credentials are empty. A failed match throws, and the caller records
			// that as a node failure; a port too large for int makes int.Parse throw the same way.
			Match m = Regex.Match(vt100ConnectionString, "^VT100;(?<host>[\\w.-]+):(?<port>[\\d]+);(?<login>[\\w!'`.-]+)?;(?<password>[\\w!'`.-]+)?;", RegexOptions.Compiled);
			if(m.Success)
			{
				agent.Host = m.Groups["host"].Value;
				agent.Port = int.Parse(m.Groups["port"].Value);
				agent.Login = m.Groups["login"].Value;
				agent.Password = m.Groups["password"].Value;
				
				Logger.Log(this, Level.Info, "VT100 Traffic Connection Settings: host {0}, port {1}", agent.Host, agent.Port);
			}
			else
			{
				throw new ApplicationException("Unable to parse VT100 Connection string");
			}
		}
		
		private void LoadTrafficSettings(VT100TrafficTransportAgent agent, string trafficConnectionString, int nodeID)
		{
			// Only the folder group is applied. Forward slashes become backslashes, a trailing
			// backslash is ensured, and a per-node subfolder is appended with the id padded to two
			// digits. For node 7, folder "data/vt" gives "data\vt\Node_07\", and an empty folder
			// gives "\Node_07\"; node 123 gets "Node_123".
			Match m = Regex.Match(trafficConnectionString, "^FTP;(?<host>[\\w.-]+):(?<port>[\\d]+);(?<login>[\\w!'`.-]+)?;(?<password>[\\w!'`.-]+)?;(?<folder>[\\w\\\\/!'`.-]+)?", RegexOptions.Compiled);
			if(m.Success)
			{
				string strFolder = m.Groups["folder"].Value;
				strFolder = strFolder.Replace('/', '\\');
				
				if(!strFolder.EndsWith("\\"))
				{
					strFolder += "\\";
				}
				
				strFolder += string.Format("Node_{0:00}\\", nodeID);
				agent.DestinationFolder = strFolder;
			}
			else
			{
				throw new ApplicationException("Unable to parse Traffic Connection string for remote path");
			}
		}
	}
}
