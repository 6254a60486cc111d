/*
 * Runs one socket session: outbound messages are buffered as ASCII text and flushed through the
 * handler, and queued inbound messages are dispatched by type to the server object. Two timers,
 * each firing every 1000 ms, drive ProcessInboundMessages and ProcessOutboundMessages. SendMessage
 * also flushes early once 1024 bytes are pending. Sequencing, buffering and flushing all run under
 * m_SyncLock, so bytes leave in the order their numbers were assigned. Status requests are
 * rejected until LoggedIn is set, and are routed to employee or agent status based on registry
 * values read in the constructor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Net.Sockets;

using jaltaRen.WFM.Controller.Common;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	class TotalViewSocketClient : SocketClient
	{

		#region constants

		/// <summary>
		/// Caps how many inbound messages one timer tick handles. Any remainder waits for the next
		/// tick.
		/// </summary>
		private const int m_MSG_PROCESS_COUNT_PER_CYCLE = 100;
		/// <summary>
		/// Used as the period in milliseconds for both timers, including the inbound one.
		/// </summary>
		private const int m_OUTBOUND_TIMER_INTERVAL = 1000;

		// Global variables and structures
		private const int m_MAX_OUTBOUND_BUFFER_SIZE = 1024;
		#endregion


		#region private member variables

		private TotalViewRealTimeAgentAdherence m_TotalViewServer;

		/// <summary>
		/// Updated on each Pulse before the base heartbeat runs.
		/// </summary>
		private DateTime m_LastHeartBeatMessageSent;
		/// <summary>
		/// Starts at construction time. After that it changes only through the property setter.
		/// </summary>
		private DateTime m_LastHeartBeatResponseReceived;

		private byte[] m_IncompleteMsgCache;

		/// <summary>
		/// Supplies the number that BufferOutboundMessage stamps on every outbound message.
		/// </summary>
		private MsgSequencer m_MsgSequencer;

		/// <summary>
		/// Created without the Synchronized wrapper. ProcessInboundMessages dequeues from it
		/// without taking a lock.
		/// </summary>
		private RTMessageQueue m_InboundMessageQueue;

		private AgentStatusDownloadMsg m_DownloadMsg;

		private RennovanEmployeeStatusDownloadMsg m_DownloadEmployeeMsgRennovan;
		
		/// <summary>
		/// Replaced in the constructor by the registry value; compared against the Rennovan subtype
		/// name when routing status requests.
		/// </summary>
		private string m_SubType = default(TotalViewSubtype).ToString();

		/// <summary>
		/// True only when the registry multimedia value is exactly "Y". It picks the employee
		/// download message and, together with the Rennovan subtype, the employee status path.
		/// </summary>
		private bool m_shouldUseRennovanEmployeeMonitor;

		/// <summary>
		/// Collects serialized messages between flushes. Position is the count of pending bytes.
		/// </summary>
		private MemoryStream m_SendBuffer = default(MemoryStream);
		private System.Threading.Timer m_InboundMessageProcessingTimer = null;
		private System.Threading.Timer m_OutboundMessageProcessingTimer = null;

		/// <summary>
		/// Until this is true, status requests get a rejection instead of an answer.
		/// </summary>
		private bool m_LoggedIn = false;

		/// <summary>
		/// Shared by SendMessage and ProcessOutboundMessages so that numbering, writing and sending
		/// do not interleave.
		/// </summary>
		internal object m_SyncLock = new object();
		#endregion


		#region properties

		public DateTime LastHeartBeatMessageSent
		{
			get { return m_LastHeartBeatMessageSent; }
		}

		public DateTime LastHeartBeatResponseReceived
		{
			get { return m_LastHeartBeatResponseReceived; }
			set { m_LastHeartBeatResponseReceived = value; }
		}

		public byte[] IncompleteMsgCache
		{
			get { return m_IncompleteMsgCache; }
			set { m_IncompleteMsgCache = value; }
		}

		public MsgSequencer MsgSequencer
		{
			get { return m_MsgSequencer; }
		}

		public RTMessageQueue InboundMessageQueue
		{
			get { return m_InboundMessageQueue; }
		}

		public AgentStatusDownloadMsg DownloadMsg
		{
			get { return m_DownloadMsg; }
			set { m_DownloadMsg = value; }
		}

		public RennovanEmployeeStatusDownloadMsg DownloadEmployeeMsgRennovan
		{
			get { return m_DownloadEmployeeMsgRennovan; }
			set { m_DownloadEmployeeMsgRennovan = value; }
		}

		public bool LoggedIn
		{
			get { return m_LoggedIn; }
			set { m_LoggedIn = value; }
		}
		#endregion

		#region constructors
		// <summary>
		// Constructor
		// </summary>
		public TotalViewSocketClient(TotalViewRealTimeAgentAdherence server,
			ClientHandler handler, int heartBeatInterval)
			: base(server, handler, heartBeatInterval)
		{
			m_LastHeartBeatResponseReceived = DateTime.Now;

			m_TotalViewServer = server;
			
			// create the memory stream for incrementally building the outbound message to watch for half messages
			m_SendBuffer = new System.IO.MemoryStream(m_MAX_OUTBOUND_BUFFER_SIZE);

			m_IncompleteMsgCache = new Byte[0];

			m_MsgSequencer = new MsgSequencer();
			// Starts with room for 32 messages and doubles its capacity when full.
			m_InboundMessageQueue = new RTMessageQueue(32, 2.0f);
			
			m_DownloadMsg = new AgentStatusDownloadMsg();
			m_DownloadEmployeeMsgRennovan = new RennovanEmployeeStatusDownloadMsg();
			
			m_LoggedIn = false;

			RegistryManager registryManager = RegistryManager.GetInstance();
			// The registry value replaces the default subtype name. Routing later compares it
			// case-sensitively against "Rennovan".
			m_SubType = registryManager.Type;
			m_shouldUseRennovanEmployeeMonitor = registryManager.Rennovan_Include_Multimedia == "Y";

			try
			{
				System.Threading.TimerCallback inboundTimerDelegate = new System.Threading.TimerCallback(ProcessInboundMessages);
				AutoResetEvent inboundAutoEvent = new System.Threading.AutoResetEvent(false);
				// The first tick comes one second after construction, and the timer then repeats
				// every second.
				m_InboundMessageProcessingTimer = new System.Threading.Timer(inboundTimerDelegate, inboundAutoEvent, m_OUTBOUND_TIMER_INTERVAL, m_OUTBOUND_TIMER_INTERVAL);
				System.Threading.TimerCallback outboundTimerDelegate = new System.Threading.TimerCallback(ProcessOutboundMessages);
				AutoResetEvent outboundAutoEvent = new System.Threading.AutoResetEvent(false);
				m_OutboundMessageProcessingTimer = new System.Threading.Timer(outboundTimerDelegate, outboundAutoEvent, m_OUTBOUND_TIMER_INTERVAL, m_OUTBOUND_TIMER_INTERVAL);
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}
		#endregion

		#region public methods

		public void SendDownloadMessage()
		{
			try
			{
				// This choice depends only on the multimedia flag, not on the subtype.
				if (m_shouldUseRennovanEmployeeMonitor)
				{
					SendMessage(m_DownloadEmployeeMsgRennovan);
					Logger.Log(Level.Verbose, "TotalViewRTA - SendDownloadMessage - Rennovan");
				}
				else
				{
					SendMessage(m_DownloadMsg);
				}
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}

		public void SendRejectionMessage(string reason, MsgHeader msg)
		{
			// The message is serialized again here. The result carries the current UTC time and
			// the message's current number, not necessarily the bytes that were received.
			string originalMsg = msg.Serialize();

			RejectionMsg rejectMsg = new RejectionMsg();
			rejectMsg.Reason = reason;
			rejectMsg.RecordNum = 1;
			// The length is taken before the braces are added. A 40-character original gives
			// MsgLength 40 and an OriginalMsg of 42 characters.
			rejectMsg.MsgLength = originalMsg.Length;
			rejectMsg.OriginalMsg = string.Format("{0}{1}{2}", "{", originalMsg, "}");

			SendMessage(rejectMsg);
		}


		/// <summary>
		/// Normally only buffers. Bytes are sent here only once 1024 or more are pending; otherwise
		/// they go out on the next outbound tick.
		/// </summary>
		public void SendMessage(MsgHeader msg)
		{
			lock (m_SyncLock)
			{
				try
				{
					BufferOutboundMessage(msg);
					// The check runs after the write, so whole messages are flushed. For example,
					// 1000 pending bytes plus a 60-byte message makes 1060, which triggers an
					// immediate flush of all of it.
					if (m_SendBuffer.Position >= m_MAX_OUTBOUND_BUFFER_SIZE)
					{
						// Taking m_SyncLock again inside the flush works because Monitor locks are
						// reentrant on the same thread.
						ProcessOutboundMessages(this);
					}
				}
				catch (Exception x)
				{
					Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
				}
			}
		}

		/// <summary>
		/// Messages are sent in a defined order so ensure they don't wind up getting sent out of order.
		/// </summary>
		/// 
		public void ProcessOutboundMessages(object sender)
		{
			lock (m_SyncLock)
			{
				try
				{
					// Re-Enable outbound polling
					m_OutboundMessageProcessingTimer.Change(m_OUTBOUND_TIMER_INTERVAL, m_OUTBOUND_TIMER_INTERVAL);

					if (m_SendBuffer.Position > 0)
					{
						// GetBuffer returns the stream's whole backing array, which can be longer
						// than the data, so Position limits what is sent.
						m_Handler.Send(m_SendBuffer.GetBuffer(), (int)m_SendBuffer.Position);

						// Rewinding reuses the stream. Older bytes past Position stay in the array
						// but are overwritten before they could be sent again.
						m_SendBuffer.Position = 0;
					}
				}
				catch (Exception x)
				{
					Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
				}
			}
		}

		public void ProcessInboundMessages(object sender)
		{
			try
			{
				// Count is read once, so messages enqueued during this loop wait for a later tick.
				int msgCount = System.Math.Min(m_MSG_PROCESS_COUNT_PER_CYCLE, m_InboundMessageQueue.Count);
				for (int i = 0; i < msgCount; i++)
				{
					// HandleBasedOnType catches its own errors, so one bad message does not stop
					// the loop. An exception from Dequeue ends this tick.
					MsgHeader msg = m_InboundMessageQueue.Dequeue();
					this.HandleBasedOnType(msg);
				}
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}

		public override void Dispose()
		{
			try
			{
				if (m_InboundMessageProcessingTimer != null)
					m_InboundMessageProcessingTimer.Dispose();
				if (m_OutboundMessageProcessingTimer != null)
					m_OutboundMessageProcessingTimer.Dispose();

				base.Dispose();
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}

		}
		#endregion


		#region internal methods
		protected override void Pulse(object sender)
		{
			try
			{
				// Recorded before the base pulse, so the time is set even if that pulse throws.
				m_LastHeartBeatMessageSent = DateTime.Now;

				base.Pulse(sender);
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}


		#endregion


		#region private methods
		private void BufferOutboundMessage(MsgHeader msg)
		{
			try
			{
				if (msg != null)
				{
					string msgType = msg.MsgIdentifier;

					Logger.Log(Level.Verbose, "BufferOutboundMessage: resetting msg sequence for {0}", msgType);
					// Each buffered message gets a fresh outgoing number, replacing any number it
					// already had.
					msg.SetSequenceNumber(m_MsgSequencer.GenerateNextOutgoingSeqNumber());

					string msgStr = msg.Serialize();
					// ASCII encoding replaces any non-ASCII character with '?'.
					byte[] b = System.Text.Encoding.ASCII.GetBytes(msgStr);

					m_SendBuffer.Write(b, 0, b.Length);
				}
				else
				{
					// A null message is logged and skipped: nothing is written and no sequence
					// number is used.
					Logger.Log(Level.Warn, "{0}: msg in BufferOutboundMessage() is null!", MethodBase.GetCurrentMethod().Name);
				}
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}

		private void HandleBasedOnType(MsgHeader msg)
		{
			try
			{
				switch (msg.MsgType)
				{
					case MsgTypes.Login:
						// The as-cast yields null if the dequeued object is a different MsgHeader
						// subclass.
						m_TotalViewServer.OnLogin(m_Handle, msg as LoginMsg);
						break;
					case MsgTypes.StatReq:
						if (!m_LoggedIn)
						{
							SendRejectionMessage("Not Logged In, unable to provide status", msg);
							break;
						}

						// The employee path needs both the Rennovan subtype and the multimedia
						// flag; either alone falls back to agent status.
						if (m_SubType == nameof(TotalViewSubtype.Rennovan) && m_shouldUseRennovanEmployeeMonitor == true)
						{
							m_TotalViewServer.OnEmployeeStatusReq(m_Handle, msg as RennovanEmployeeStatusReqMsg);
						}
						else
						{
							m_TotalViewServer.OnAgentStatusReq(m_Handle, msg as AgentStatusReqMsg);
						}

						break;
					// Status acks, beat requests, heartbeats and terminate messages are only
					// logged. None of them changes any state here.
					case MsgTypes.StatAck:
						Logger.Log(Level.Warn, string.Format("{0}: Received agent status ack message. " +
							"These are not supported", MethodBase.GetCurrentMethod().Name));
						break;
					case MsgTypes.BeatReq:
						Logger.Log(Level.Warn, string.Format("{0}: Received heart beat request message. Not supported. " +
							"We will not send any heart beat response message...", MethodBase.GetCurrentMethod().Name));
						break;
					case MsgTypes.HrtBeat:
						Logger.Log(Level.Verbose, string.Format("{0}: Received heart beat response message.",
							MethodBase.GetCurrentMethod().Name));
						break;
					case MsgTypes.Term:
						Logger.Log(Level.Info, string.Format("{0}: Received session terminate message.",
							MethodBase.GetCurrentMethod().Name));
						break;
					case MsgTypes.Reject:
						break;
					// Init, AgtStats, StatChg and EmpStats messages also land here and are logged
					// as unrecognized.
					default:
						Logger.Log(Level.Error, string.Format("{0}: Unrecognized msg type {1}",
							MethodBase.GetCurrentMethod().Name, msg.MsgType));
						break;
				}
			}
			catch (Exception x)
			{
				Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, x.ToString()));
			}
		}
		#endregion
	}
}
