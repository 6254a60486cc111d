/*
 * Holds the shared state of one collector stream: its data manager, node, connection string,
 * active and redundant flags and a daily error count. The constructor has the derived class parse
 * the connection string, Collect connects on demand, and Reset disconnects and clears errors.
 * UpdateLinkAlarm reports connection changes as node alarms for agent and call-data streams.
 */
using System;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;

namespace jaltaRen.Services.Collector
{
	public abstract class BaseCollectorStream
	{
		protected string					m_connectionString;
		protected bool						m_bConfigurationOK;
		protected StreamDataMgr				m_dataMgr;
		protected Node						m_node;
		protected bool						m_bIsActive;
		protected DateTime					m_dtActiveStateChangeTime;
		protected bool						m_bIsRedundant;
		protected int						m_iErrors;
		protected DateTime					m_dtLastConnectAttempt;

		protected abstract void ParseConnectionString();

		public BaseCollectorStream(StreamDataMgr dataMgr, string connectionString)
		{
			m_dataMgr										= dataMgr;
			m_node											= m_node = dataMgr.Node;
			m_connectionString								= connectionString;
			m_dtLastConnectAttempt							= Utility.Now - Utility.NintySeconds;
			
			// ParseConnectionString is virtual and runs here, before any derived constructor body;
			// NullStream, for example, sets m_bConfigurationOK only after this returns.
			ParseConnectionString();
		}

		public Node Node
		{
			get { return (m_node); }
		}

		public string ConnectionString
		{
			get { return (m_connectionString); }
		}

		public bool IsActive
		{
			get { return (m_bIsActive); }
		}

		public DateTime TimeOfLastActiveStateChange
		{
			get { return (m_dtActiveStateChangeTime); }
		}

		public bool IsRedundant
		{
			get { return (m_bIsRedundant); }
			set { m_bIsRedundant = value; }
		}

		public int ErrorCount
		{
			get { return (m_iErrors); }
		}

		public void SetActive(bool bState)
		{
			// The change time is stamped even when the state passed in equals the current one.
			m_bIsActive = bState;
			m_dtActiveStateChangeTime = Utility.Now;
		}

		public virtual void Connect()
		{}

		public virtual void Disconnect()
		{}

		public virtual bool IsConnected
		{
			get { return (false); }
		}

		public virtual void Collect()
		{
			try
			{
				// Streams whose configuration did not parse are skipped without any connect
				// attempt.
				if (!m_bConfigurationOK)
				{
					return;
				}
				if (!IsConnected)
				{
					Connect();
				}
				if (IsConnected)
				{
				}
			}
			catch (Exception e)
			{
				// Exceptions from Connect or the connection checks are logged and not rethrown, so
				// one failing stream does not propagate to its caller.
				Logger.Log(Level.Minimum, new Token(typeof(BaseCollectorStream)), "{0} {1}", e.Message, e.StackTrace);
			}
		}

		public virtual void Reset()
		{
			if (IsConnected)
			{
				Disconnect();
			}
			ResetConnectAttemptTimer();
			m_iErrors = 0;
		}

		public virtual void ResetConnectAttemptTimer()
		{
			m_dtLastConnectAttempt = Utility.Now - Utility.ThirtySeconds + Utility.FiveSeconds;
		}

		public virtual void ProcessAtMidnight()
		{
			// The count is cleared after each report, so every logged figure covers only the
			// errors since the previous call.
			if (m_iErrors > 0)
			{
				string errorMessage = string.Format("{0} errors encountered during the day for {1}", m_iErrors, m_connectionString);
				Logger.Log(Level.Minimum, new Token(typeof(BaseCollectorStream)), errorMessage);
				m_iErrors = 0;
			}
		}

		protected void UpdateLinkAlarm(bool bConnected)
		{
			// Only agent-state and call-data streams raise link alarms; each maps to its own
			// alarm, which is set when disconnected or cleared when connected, and the node's
			// alarms are then sent.
			if (m_dataMgr != null && m_dataMgr.Node != null)
			{
				if (m_dataMgr.StreamType == StreamTypes.AgentStateChange || m_dataMgr.StreamType == StreamTypes.CallDataChange)
				{
					// Since Agent and CTI map to the same alarm become one or the other
					AlarmTypes alarm;
					if (m_dataMgr.StreamType == StreamTypes.AgentStateChange)
					{
						alarm = AlarmTypes.Agent;
					}
					else
					{
						alarm = AlarmTypes.CTI;
					}

					if (bConnected)
					{
						m_dataMgr.Node.ClearAlarm(alarm);
					}
					else
					{
						m_dataMgr.Node.SetAlarm(alarm);
					}
					m_dataMgr.Node.SendAlarms();
				}
			}
		}
	}
}
