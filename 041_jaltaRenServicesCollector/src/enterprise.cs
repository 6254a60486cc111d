/*
 * Keeps one TCP link from this collector to an enterprise server and routes the server's text
 * messages to the collector's nodes. EnterpriseServer is a process-wide instance. Its owner calls
 * Pulse repeatedly, and each Pulse handles up to 100 buffered incoming messages, flushes queued
 * outgoing bytes, writes an hourly state dump and resets the link after five idle minutes. Socket
 * events from the client fill a circular message buffer and record disconnects. Each message taken
 * from that buffer is wrapped in an EnterpriseMsg, whose Handle picks a handler by message type
 * and acts on the matching Node. All timing reads Utility.Now, so the clocks here only move when
 * Utility.SetCurrentTime is called.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

using jaltaRen.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;
using jaltaRen.Interfaces;


namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// ResetConnection must be called once with a host and port before Connect does anything,
	/// because Connect returns early while no client exists.
	/// </summary>
	public class EnterpriseServer 
	{
		/// <summary>
		/// Created by the static constructor and handed out by GetInstance. The protected
		/// constructor stops other code outside subclasses from creating more.
		/// </summary>
		protected static EnterpriseServer	m_instance;
		
		protected string				m_host = string.Empty;
		protected int					m_port;
		protected jaltaRen.Net.Sockets.Client				m_tcpClient;
		/// <summary>
		/// Client_DataReceived fills this with raw bytes, and ProcessIncomingMsgs drains it one
		/// complete message at a time.
		/// </summary>
		protected TcpMsgCircBuffer		m_msgBuffer;
		protected DateTime				m_dtLastConnectAttempt;
		protected DateTime				m_dtLastMsgReceived;
		protected DateTime				m_dtLastDump;
		
		/// <summary>
		/// Outgoing text collects here as ASCII bytes, with Position marking how many are pending.
		/// The stream itself is the lock that guards both Send and the flush.
		/// </summary>
		protected MemoryStream	m_sendBuffer;
		
		/// <summary>
		/// Guards the two timestamps exposed through LastMsgReceived and LastConnectAttempt.
		/// </summary>
		protected object				m_syncLock;

		private static readonly TimeSpan	EnterpriseServerPulseTimeout = TimeSpan.FromMinutes( 5 );

		static EnterpriseServer()
		{
			m_instance = new EnterpriseServer();
		}

		protected EnterpriseServer()
		{
			m_syncLock = new object();
			m_msgBuffer = new TcpMsgCircBuffer();
			// Set 30 seconds in the past so that Connect's strictly-greater test passes as soon as
			// Utility.Now moves forward at all after construction.
			m_dtLastConnectAttempt = Utility.Now - Utility.ThirtySeconds;
			// Set 59 minutes in the past, so the first dump comes once Utility.Now is more than 60
			// seconds past construction, not after a full hour.
			m_dtLastDump = Utility.Now - Utility.OneHour + Utility.SixtySeconds;
			m_dtLastMsgReceived = Utility.Now;

			// This is only the initial capacity; the stream grows as Send appends.
			m_sendBuffer = new MemoryStream(1024);
		}

		public static EnterpriseServer GetInstance()
		{
			return m_instance;
		}

		/// <summary>
		/// Makes at most one connection attempt every 30 seconds. Each attempt builds a brand-new
		/// client for the stored host and port before connecting. It also restarts LastMsgReceived,
		/// so the idle timeout counts from the attempt. Exceptions are logged, not thrown.
		/// </summary>
		public void Connect()
		{
			try
			{
				if (IsConnected)	return;
				if (m_tcpClient == null)	return;
				// Example: with LastConnectAttempt at 12:00:00, calls up to 12:00:30 do nothing,
				// and the first call after that connects.
				if (Utility.Now - LastConnectAttempt > Utility.ThirtySeconds)
				{
					LastConnectAttempt = Utility.Now;
					Logger.Log(Level.Info, "Attempting to connect to .Net Enterprise collector server at {0}:{1}", m_host, m_port);
					// Replacing the client drops any socket left from the previous attempt and
					// rewires the event handlers.
					ResetConnection(m_host, m_port);
					LastMsgReceived = Utility.Now;
					m_tcpClient.Connect();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, new Token(typeof(EnterpriseServer)), "{0} {1}", e.Message, e.StackTrace );
			}
		}
		
		public bool IsConnected
		{
			get
			{
				return m_tcpClient != null && m_tcpClient.IsConnected;
			}
		}

		public void Disconnect()
		{
			if (IsConnected)
				m_tcpClient.Disconnect();
		}

		/// <summary>
		/// Order matters. Incoming messages are handled first, so a watchdog just received both
		/// refreshes LastMsgReceived and queues its reply. The flush right after sends that reply
		/// in the same pulse, and the idle check then sees the refreshed time.
		/// </summary>
		public void Pulse()
		{
			ProcessIncomingMsgs();
			ProcessOutgoingMsgs();

			if (ShouldDumpState())
			{
				DumpState();
			}

			// Only a connected link can time out; a disconnected one is retried by Connect
			// instead.
			if ((IsConnected) && (HasConnectionBeenIdleTooLong()))
			{
				ResetTimedOutConnection();
			}
		}

		private bool ShouldDumpState()
		{
			return Utility.Now - m_dtLastDump > Utility.OneHour ? true : false;
		}

		private bool HasConnectionBeenIdleTooLong()
		{
			return Utility.Now - LastMsgReceived > EnterpriseServerPulseTimeout;
		}

		/// <summary>
		/// Leaves a fresh, unconnected client in place and logs out every node. LastMsgReceived is
		/// restarted first so the five-minute count begins again.
		/// </summary>
		private void ResetTimedOutConnection()
		{
			LastMsgReceived = Utility.Now;

			Logger.Log(Level.Error, new Token(typeof(EnterpriseServer)), "Timed out on the .Net collector server. Reseting the connection");
			ResetConnection(m_host, m_port);
			Logout();
			// Now minus 30 seconds plus 10 seconds is Now minus 20 seconds, so Connect's
			// more-than-30-seconds test passes after 10 more seconds.
			LastConnectAttempt = Utility.Now - Utility.ThirtySeconds + Utility.TenSeconds;
		}

		/// <summary>
		/// Appends the message to the send buffer and flushes early once more than 1024 bytes are
		/// pending; otherwise the bytes wait for the next Pulse. While disconnected, nothing is
		/// queued.
		/// </summary>
		public void Send(string msg)
		{
			if (IsConnected)
			{
				lock (m_sendBuffer)
				{
					m_sendBuffer.Write( Encoding.ASCII.GetBytes(msg), 0, msg.Length );
					// ProcessOutgoingMsgs takes the same lock again, which Monitor allows for the
					// thread that already holds it.
					if (m_sendBuffer.Position > 1024)
						ProcessOutgoingMsgs();
				}
			}
		}

		public string IPAddress
		{
			get { return m_host; }
		}

		public int Port
		{
			get { return m_port; }
		}
		
		/// <summary>
		/// Disconnects and unhooks any existing client, then creates a new one for the given
		/// endpoint; the new client is not connected here, because Connect does that. Handlers are
		/// removed first so events from the discarded client no longer reach this instance.
		/// </summary>
		public void ResetConnection(string host, int port)
		{
			if( m_tcpClient != null )
			{
				m_tcpClient.Disconnect();
				RemoveClientEvents();
				m_tcpClient = null;
			}

			m_host = host;
			m_port = port;
			m_tcpClient = new jaltaRen.Net.Sockets.Client(m_host, m_port);
			RegisterClientEvents();
		}
		
		protected void RegisterClientEvents()
		{
			m_tcpClient.Connected += new jaltaRen.Net.Sockets.Client.ConnectedEvent(Client_Connected);
			m_tcpClient.Disconnected += new jaltaRen.Net.Sockets.Client.DisconnectedEvent(Client_Disconnected);
			m_tcpClient.DataReceived += new jaltaRen.Net.Sockets.Client.DataReceivedEvent(Client_DataReceived);
			m_tcpClient.Error += new jaltaRen.Net.Sockets.Client.ErrorEvent(Client_Error);
		}

		protected void RemoveClientEvents()
		{
			// Removing with newly created delegates works because delegates bound to the same
			// target and method compare equal.
			m_tcpClient.Connected -= new jaltaRen.Net.Sockets.Client.ConnectedEvent(Client_Connected);
			m_tcpClient.Disconnected -= new jaltaRen.Net.Sockets.Client.DisconnectedEvent(Client_Disconnected);
			m_tcpClient.DataReceived -= new jaltaRen.Net.Sockets.Client.DataReceivedEvent(Client_DataReceived);
			m_tcpClient.Error -= new jaltaRen.Net.Sockets.Client.ErrorEvent(Client_Error);
		}

		private void	Client_Connected(object sender, EventArgs args)
		{
			Logger.Log(Level.Info, "Connected to .Net Enterprise collector server at {0}:{1}", m_host, m_port);
		}

		/// <summary>
		/// Every node is logged out because its enterprise login ended with the link. The attempt
		/// time is set back so that a reconnect can follow about 10 seconds later instead of 30.
		/// </summary>
		private void	Client_Disconnected(object sender, EventArgs args)
		{
			Logger.Log(Level.Info, "Disconnected from .Net Enterprise collector server at {0}:{1}", m_host, m_port);
			Logout();

			LastConnectAttempt = Utility.Now - Utility.ThirtySeconds + Utility.TenSeconds;
		}

		private void	Client_Error(object sender, jaltaRen.Net.Sockets.ErrorEventArgs args)
		{
			// Refused connections are not logged, which keeps the 30-second retry loop from
			// writing an error on every attempt while nothing is listening.
			if ((int)args.ErrorCode != (int)SocketError.ConnectionRefused)
			{
				string msg = string.Format("TCP error from .Net Enterprise collector server at {0}:{1}. Error code: {2}, msg: {3}", m_host, m_port, args.ErrorCode, args.Message);
				Logger.Log(Level.Error, new Token(typeof(EnterpriseServer)), msg );
			}
		}
		
		private void Client_DataReceived(object sender, DataEventArgs args)
		{
			// A false return means the circular buffer could not take the bytes; that case is only
			// logged.
			if (!m_msgBuffer.Write(args.Data, args.Length))
			{
				Logger.Log(Level.Error, new Token(typeof(EnterpriseServer)), "{0}. .Net collector server msg buffer is full", ToString());
			}
		}

		/// <summary>
		/// Both timestamp properties take m_syncLock, so reads and writes from Pulse, Connect and
		/// the client's Disconnected handler do not interleave.
		/// </summary>
		protected DateTime LastMsgReceived
		{
			get { lock (m_syncLock) return m_dtLastMsgReceived; }
			set { lock (m_syncLock) m_dtLastMsgReceived = value; }
		}

		protected DateTime LastConnectAttempt
		{
			get { lock (m_syncLock) return m_dtLastConnectAttempt; }
			set { lock (m_syncLock) m_dtLastConnectAttempt = value; }
		}

		/// <summary>
		/// Handles at most 100 messages per call and leaves the rest in the buffer for the next
		/// Pulse; a null from GetNextMsg means no complete message is left. A handled message of
		/// any type counts as activity for the idle timeout.
		/// </summary>
		protected void ProcessIncomingMsgs()
		{
			string strMsg;
			int msgCount = 0;
			for (; msgCount < 100; msgCount++)
			{
				strMsg = m_msgBuffer.GetNextMsg();
				if (strMsg == null) break;

				new EnterpriseMsg(strMsg).Handle();
			}
			if (msgCount > 0)
			{
				LastMsgReceived = Utility.Now;
			}
		}

		/// <summary>
		/// Sends the bytes from the start of the underlying array up to Position as one block, then
		/// rewinds Position. When not connected, the rewind drops the pending bytes. Length is left
		/// unchanged, so later writes overwrite the old bytes in place.
		/// </summary>
		protected void ProcessOutgoingMsgs()
		{
			lock (m_sendBuffer)
			{
				if (m_sendBuffer.Position > 0)
				{
					if (IsConnected)
					{
						m_tcpClient.Send( m_sendBuffer.GetBuffer(), (int)m_sendBuffer.Position );
					}
					m_sendBuffer.Position = 0;
				}
			}
		}

		/// <summary>
		/// Tells every node it is no longer logged in to the enterprise server; this is called
		/// whenever the link drops or is reset.
		/// </summary>
		protected void Logout()
		{
			IEnumerator<Node> collectorList = Collector.GetInstance().NodeMgr.Nodes;
			while (collectorList.MoveNext())
				collectorList.Current.LogoutFromEnterpriseServer();
		}

		/// <summary>
		/// Builds a single multi-line log entry. When connected, it lists each node with
		/// IsLoggedInToRealtimeServer set, and each id is followed by " - ", so nodes 3 and 7 give
		/// "3 - 7 - ". Updating m_dtLastDump first restarts the hourly count.
		/// </summary>
		protected void DumpState()
		{
			m_dtLastDump = Utility.Now;

			string msg = "Connection state dump";
			if (IsConnected)
			{
				msg += string.Format("\r\n.Net collector server at {0}:{1} - CONNECTED", m_host, m_port);
				msg += "\r\nIds of nodes logged in: ";
				IEnumerator<Node> collectorList = Collector.GetInstance().NodeMgr.Nodes;
				while (collectorList.MoveNext())
				{
					Node collector = collectorList.Current;
					if (collector.IsLoggedInToRealtimeServer)
					{
						msg += string.Format("{0} - ", collector.Id);
					}
				}
			}
			else
			{
				msg += string.Format("\r\n.Net collector server at {0}:{1} - NOT CONNECTED", m_host, m_port);
			}
			Logger.Log(Level.Info, msg);
		}
	}

	
	/// <summary>
	/// Wraps one complete text message from the server. GetMsgType reads the type from the text,
	/// and each handler parses the same text again into its own message class.
	/// </summary>
	public class EnterpriseMsg
	{
		protected string m_strMsg;
		
		public EnterpriseMsg(string strMsg)
		{
			m_strMsg = strMsg;
		}
		
		/// <summary>
		/// Message types with no case are ignored. Any exception from parsing or handling is logged
		/// and swallowed, so one bad message does not stop ProcessIncomingMsgs from handling the
		/// rest.
		/// </summary>
		public void Handle()
		{
			try
			{
				switch (CollectorServerMsg.GetMsgType(m_strMsg))
				{
					case CollectorServerMsgType.ServerConnect:
						HandleServerConnect();
						break;
					
					case CollectorServerMsgType.ServerLogin:
						HandleServerLogin();
						break;

					case CollectorServerMsgType.ServerLogout:
						HandleServerLogout();
						break;

					case CollectorServerMsgType.WatchDog:
						HandleServerWatchDog();
						break;

					case CollectorServerMsgType.DBUpdateEnd:
						HandleDatabaseReload();
						break;

					case CollectorServerMsgType.QueueControl:
						HandleQueueControl();
						break;

					case CollectorServerMsgType.DeviceControl:
						HandleDeviceControl();
						break;
					
					case CollectorServerMsgType.BufferedRecordsReceived:
						HandleBufferedRecordsReceived();
						break;

					case CollectorServerMsgType.DBSync:
						HandleDBSync();
						break;

					case CollectorServerMsgType.RequestAlarms:
						HandleRequestAlarms();
						break;

					case CollectorServerMsgType.ClearAlarms:
						HandleClearAlarms();
						break;

					case CollectorServerMsgType.ResetDataLink:
						HandleResetDataLink();
						break;

					case CollectorServerMsgType.DataBlockAck:
						HandleDataBlockAck();
						break;

					case CollectorServerMsgType.MiTAIMonitor:
						HandleMiTAIMonitorRequset();
						break;

					case CollectorServerMsgType.MediaServerTime:
						HandleMediaTimeSync();
						break;

					case CollectorServerMsgType.DeviceStateQuery:
						HandleDeviceStateQuery();
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, new Token(typeof(EnterpriseMsg)), "{0} {1}", e.Message, e.StackTrace );
			}
		}

		/// <summary>
		/// State queries, like queue and device control, reach only interactive nodes; node ids
		/// with no matching node are ignored.
		/// </summary>
		private void HandleDeviceStateQuery()
		{
			DeviceStateQueryMsg msg = new DeviceStateQueryMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if ((collector != null) && (collector.IsInteractive))
				collector.ProcessDeviceStateQuery(msg);
		}

		/// <summary>
		/// On the server's connect acknowledgement, the node list is loaded if it is still empty,
		/// and then every node is made to log in.
		/// </summary>
		protected void HandleServerConnect()
		{
			CollectorServerMsg msg = new CollectorServerMsg(m_strMsg);
			Logger.Log(Level.Info, "Connection accepted by .Net Enterprise collector server");

			if (Collector.GetInstance().NodeMgr.NumberOfNodes == 0)
				Collector.GetInstance().NodeMgr.Load();

			//First time, all nodes automatically login
			AttemptAllNodeLogin();
		}

		/// <summary>
		/// A login reply with a false state is ignored. On success, the node is marked logged in,
		/// which DumpState reports, and the node sends its alarms.
		/// </summary>
		protected void HandleServerLogin()
		{
			ServerLoginMsg msg = new ServerLoginMsg(m_strMsg);
			if (msg.LoginState)
			{
				Logger.Log(Level.Info, "Node {0} - successfully logged-in to .Net Enterprise collector server", msg.Node);
				
				Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
				if ((collector != null))
				{
					collector.IsLoggedInToRealtimeServer = true;
					collector.SendAlarms();
				}
			}
		}
		
		protected void HandleServerLogout()
		{
			ServerLogoutMsg msg = new ServerLogoutMsg(m_strMsg);
			if (msg.LogoutState)
			{
				Logger.Log(Level.Info, "Collector node {0} - successfully logged-out from the .Net Enterprise collector server", msg.Node);
				Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
				if (collector != null)
					collector.IsLoggedInToRealtimeServer = false;
			}
			else
			{
				Logger.Log(Level.Error, new Token(typeof(EnterpriseMsg)), "Node {0} - failed to logout from the .Net Enterprise collector server", msg.Node);
			}
		}

		/// <summary>
		/// Replies to the server's watchdog at once; the reply goes out on the next flush, and the
		/// incoming watchdog itself keeps the idle timeout from firing.
		/// </summary>
		protected void HandleServerWatchDog()
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorWatchDogMsg());
		}

		protected void HandleDatabaseReload()
		{
			Collector.GetInstance().NodeMgr.Load();
		}

		protected void HandleBufferedRecordsReceived()
		{
			BufferedRecordsReceivedMsg msg = new BufferedRecordsReceivedMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if (collector != null)
			{
				// The cast throws if the node returns a data manager of another type, and Handle
				// logs that; a null manager is skipped.
				StreamDataMgr dataMgr = (StreamDataMgr) collector.GetDataMgr(msg.StreamType);
				if (dataMgr != null)
					dataMgr.OnBufferedDataReceived(msg.Count);
			}
		}

		protected void HandleQueueControl()
		{
			QueueControlMsg msg = new QueueControlMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if ((collector != null) && (collector.IsInteractive))
				collector.ProcessQueueControl(msg);
		}

		protected void HandleDeviceControl()
		{
			DeviceControlMsg msg = new DeviceControlMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if ((collector != null) && (collector.IsInteractive))
				collector.ProcessDeviceControl(msg);
		}

		protected void HandleDBSync()
		{
		}

		/// <summary>
		/// Not tied to one node: every node sends its alarms.
		/// </summary>
		protected void HandleRequestAlarms()
		{
			IEnumerator<Node> collectorList = Collector.GetInstance().NodeMgr.Nodes;
			while (collectorList.MoveNext())
			{
				collectorList.Current.SendAlarms();
			}
		}

		protected void HandleClearAlarms()
		{
			CollectorServerMsg msg = new CollectorServerMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if (collector != null)
				collector.ClearDataAlarms();
		}

		protected void HandleResetDataLink()
		{
			ResetDataLinkMsg msg = new ResetDataLinkMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if (collector != null)
			{
				collector.ResetDataLink(msg.StreamType);
			}
		}

		protected void HandleDataBlockAck()
		{
			DataBlockReceivedMsg msg = new DataBlockReceivedMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if (collector != null)
			{
				// Same path as HandleBufferedRecordsReceived, but it passes the acknowledged
				// block's Size instead of a record Count.
				StreamDataMgr dataMgr = (StreamDataMgr) collector.GetDataMgr(msg.StreamType);
				if (dataMgr != null)
					dataMgr.OnBufferedDataReceived(msg.Size);
			}
		}

		protected void HandleMiTAIMonitorRequset()
		{
			MiTAIMonitorMsg msg = new MiTAIMonitorMsg(m_strMsg);

			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			if( collector != null )
			{
				collector.ProcessMonitorRequest(msg);
			}
		}

		protected void HandleMediaTimeSync()
		{
			MediaServerTimeMsg msg = new MediaServerTimeMsg(m_strMsg);
			Node collector = Collector.GetInstance().NodeMgr.GetNode(msg.Node);
			// The server's media time is applied only to nodes that cannot take their time from
			// their own stream.
			if (collector != null && !collector.CanUpdateTimeFromStream)
				collector.SyncACDTime(msg.MediaTime);
		}

		/// <summary>
		/// ForceAttemptLogin is called on every node, whatever its current login state.
		/// </summary>
		protected void AttemptAllNodeLogin()
		{
			IEnumerator<Node> collectorList = Collector.GetInstance().NodeMgr.Nodes;
			while (collectorList.MoveNext())
			{
				collectorList.Current.ForceAttemptLogin();
			}
		}
		
	}
}
