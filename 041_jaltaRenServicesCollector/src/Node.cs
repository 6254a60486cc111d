using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;

namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// A media server node configured for this collector: its identity from the YourSite node row,
	/// the data streams (SMDR, ACD, traffic) it collects through its StreamDataMgrs, the devices
	/// and queues the subclasses monitor, its ACD clock, and its alarm state, which is sent to the
	/// .Net Enterprise collector server while the node is logged in there. NodeMgr builds one for
	/// each node row; MitaiNode and SIPNode add the MiTAI and CTI links.
	/// </summary>
	public class Node
	{
		#region Members

		protected static readonly TimeSpan c_AlarmAuditThreshold = TimeSpan.FromMinutes(5);

		protected int m_id;
		protected Guid m_pkey;
		protected string m_name = string.Empty;
		protected string m_pbxName = string.Empty;
		protected string m_ipAddress = string.Empty;
		protected NodeTypes m_type;

		protected bool m_bSimulation;
		protected bool m_bNetworkACD;
		protected string m_SmdrConnectionString = string.Empty;
		protected string m_AcdConnectionString = string.Empty;
		protected string m_trafficConnectionString = string.Empty;
		protected string m_vt100ConnectionString = string.Empty;

		protected DateTime m_ACDTime = DateTime.Now;
		protected DateTime m_dtLastACDTimePulse = DateTime.Now;
		protected DateTime m_dtLastAlarmAudit = DateTime.Now;

		protected Dictionary<StreamTypes, StreamDataMgr> m_streamDataMgrs = new Dictionary<StreamTypes, StreamDataMgr>();
		protected Dictionary<string, CollectorQueue> m_queues = new Dictionary<string, CollectorQueue>();
		protected Dictionary<string, CollectorDevice> m_Agents = new Dictionary<string, CollectorDevice>();
		protected Dictionary<string, CollectorDevice> m_Extns = new Dictionary<string, CollectorDevice>();
		protected Dictionary<string, CollectorDevice> m_Trunks = new Dictionary<string, CollectorDevice>();
		protected Dictionary<string, CollectorDevice> m_RingGroups = new Dictionary<string, CollectorDevice>();

		private AlarmTypes m_alarms = AlarmTypes.None;
		private AlarmTypes m_sentAlarms = AlarmTypes.None;
		private bool m_bLoggedIn;
		private Guid m_scheduleKey;

		#endregion

		#region Constructor

		public Node(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
			IsValid = true;
			Load(row);
			InitAlarms();
		}

		#endregion

		#region Public Properties

		public int Id { get { return m_id; } }
		public Guid Pkey { get { return m_pkey; } }
		public string Name { get { return m_name; } }
		public string PbxName { get { return m_pbxName; } }
		public string IpAddress { get { return m_ipAddress; } }
		public NodeTypes Type { get { return m_type; } }
		public bool IsMitai { get { return this is MitaiNode; } }

		/// <summary>
		/// Cleared by NodeMgr before a reload and set again for each node still configured.
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// Real-time nodes take queue, device and state requests; historical nodes only collect.
		/// </summary>
		public bool IsInteractive { get; protected set; }

		public int DataAlarmTimeoutMins { get; protected set; }
		public bool HasSchedule { get; protected set; }

		public string TrafficConnectionString { get { return m_trafficConnectionString; } }
		public string VT100ConnectionString { get { return m_vt100ConnectionString; } }

		public string LocalIPAddress { get { return Collector.GetInstance().NodeMgr.LocalIPAddress; } }

		public Dictionary<string, CollectorDevice> Agents { get { return m_Agents; } }
		public Dictionary<string, CollectorQueue> Queues { get { return m_queues; } }

		public DateTime ACDTime { get { return m_ACDTime; } }
		public bool IsACDTimeInitialized { get; protected set; }

		/// <summary>
		/// Set once a data stream has given the node its time; the server's media time is then no
		/// longer applied.
		/// </summary>
		public bool CanUpdateTimeFromStream { get; set; }

		/// <summary>
		/// On each login every raised alarm is sent again, so the server has the state raised while
		/// the node was logged out.
		/// </summary>
		public bool IsLoggedInToRealtimeServer
		{
			get { return m_bLoggedIn; }
			set
			{
				m_bLoggedIn = value;
				if (value)
				{
					m_sentAlarms = AlarmTypes.None;
				}
			}
		}

		#endregion

		#region Load and connect

		public virtual void Load(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
			m_id = row.NodeID;
			m_pkey = row.Pkey;
			m_name = row.IsNameNull() ? string.Empty : row.Name;
			m_pbxName = m_name;
			m_ipAddress = Column(row, "IPAddress", string.Empty);
			m_type = (NodeTypes)row.FKNodeType;
			IsInteractive = !Column(row, "IsHistorical", false);
			DataAlarmTimeoutMins = Column(row, "DataAlarmTimeOutMinutes", -1);
			m_scheduleKey = Column(row, "FKSchedule", Guid.Empty);
			HasSchedule = m_scheduleKey != Guid.Empty && !Column(row, "Is24HourEnabled", false);

			LoadConfig(row);
		}

		/// <summary>
		/// A column the loaded YourSite schema lacks, or a null, gives the default.
		/// </summary>
		private static T Column<T>(System.Data.DataRow row, string name, T whenNull)
		{
			return (row.Table.Columns.Contains(name) && !row.IsNull(name)) ? (T)row[name] : whenNull;
		}

		/// <summary>
		/// The subclasses read their attribute rows here; a plain node has no stream settings.
		/// </summary>
		protected virtual void LoadConfig(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
		}

		/// <summary>
		/// Each configured link counts as down until its stream connects.
		/// </summary>
		protected virtual void InitAlarms()
		{
			if (!string.IsNullOrEmpty(m_SmdrConnectionString))
			{
				SetAlarm(AlarmTypes.SMDRLinkDown);
			}
			if (!string.IsNullOrEmpty(m_AcdConnectionString))
			{
				SetAlarm(AlarmTypes.ACDLinkDown);
			}
		}

		/// <summary>
		/// Creates a data manager for each configured stream and (re)connects its stream; a stream
		/// whose connection string has changed is replaced.
		/// </summary>
		protected virtual void InitDataMgrs()
		{
			if (m_bSimulation)
			{
				return;
			}
			InitDataMgr(StreamTypes.SMDR, m_SmdrConnectionString);
			InitDataMgr(StreamTypes.ACD, m_AcdConnectionString);
			InitDataMgr(StreamTypes.Traffic, m_trafficConnectionString);
		}

		private void InitDataMgr(StreamTypes streamType, string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				return;
			}
			StreamDataMgr dataMgr;
			if (!m_streamDataMgrs.TryGetValue(streamType, out dataMgr))
			{
				dataMgr = (streamType == StreamTypes.Traffic) ? new TrafficDataMgr(this) : new StreamDataMgr(this, streamType);
				m_streamDataMgrs[streamType] = dataMgr;
			}
			dataMgr.InitCollectorStream(connectionString, false);
		}

		/// <summary>
		/// Called on every collection pass; the streams limit their own connect attempts.
		/// </summary>
		public virtual void Connect()
		{
			InitDataMgrs();
		}

		public virtual void Disconnect()
		{
			foreach (StreamDataMgr dataMgr in m_streamDataMgrs.Values)
			{
				dataMgr.Disconnect();
			}
		}

		public virtual StreamDataMgr GetDataMgr(StreamTypes streamType)
		{
			StreamDataMgr dataMgr;
			m_streamDataMgrs.TryGetValue(streamType, out dataMgr);
			return dataMgr;
		}

		/// <summary>
		/// Traffic settings hold either the traffic stream alone, or the VT100 login followed by
		/// the FTP traffic destination ("VT100;host:port;login;password;FTP;host:port;login;password;folder").
		/// </summary>
		protected void SetTrafficConnectiongString(string settings)
		{
			settings = (settings ?? string.Empty).Trim();
			if (settings.StartsWith("VT100;", StringComparison.OrdinalIgnoreCase))
			{
				m_vt100ConnectionString = settings;
				int ftp = settings.IndexOf("FTP;", StringComparison.OrdinalIgnoreCase);
				m_trafficConnectionString = (ftp >= 0) ? settings.Substring(ftp) : string.Empty;
			}
			else
			{
				m_trafficConnectionString = settings;
			}
		}

		#endregion

		#region Collection

		public virtual void CollectData()
		{
			Connect();
			foreach (StreamDataMgr dataMgr in m_streamDataMgrs.Values)
			{
				dataMgr.Collect();
			}
			AuditAlarms();
		}

		public virtual void AuditState()
		{
			UpdateAlarms();
		}

		public virtual void UpdateAlarms()
		{
		}

		public virtual void AuditMonitors()
		{
		}

		public virtual void ProcessAtMidnight()
		{
			foreach (StreamDataMgr dataMgr in m_streamDataMgrs.Values)
			{
				dataMgr.ProcessAtMidnight();
			}
		}

		/// <summary>
		/// A stream that starts giving data makes its plane (normal or redundant) the active one
		/// for all of the node's streams.
		/// </summary>
		public void SetActiveStream(bool bIsRedundant)
		{
			foreach (StreamDataMgr dataMgr in m_streamDataMgrs.Values)
			{
				dataMgr.SetActiveStream(bIsRedundant);
			}
		}

		public void SetTCPConnectionStatus(StreamTypes streamType, bool isConnected)
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorConnectionStatusMessage(m_id, streamType,
				isConnected ? CollectorConnectionStatusMsg.CollectorConnectionStatus.Connected : CollectorConnectionStatusMsg.CollectorConnectionStatus.Disconnected));
		}

		public void SyncACDTime(DateTime acdTime)
		{
			m_ACDTime = acdTime;
			m_dtLastACDTimePulse = DateTime.Now;
			IsACDTimeInitialized = true;
		}

		/// <summary>
		/// Without a schedule every hour is a business hour. A schedule gives each day of the week
		/// an enabled flag and start and end times in 15-minute intervals from midnight.
		/// </summary>
		public bool IsTimeWithinBusinessHours(DateTime time)
		{
			if (!HasSchedule)
			{
				return true;
			}
			System.Data.DataRow[] rows = YourSiteLoader.YourSiteDataSet.tblConfig_Schedule.Select(string.Format("Pkey = '{0}'", m_scheduleKey));
			if (rows.Length == 0)
			{
				return true;
			}
			int day = (int)time.DayOfWeek;
			int interval = (time.Hour * 60 + time.Minute) / 15;
			return Convert.ToBoolean(rows[0]["Is" + s_enabledDays[day] + "Enabled"])
				&& interval >= Convert.ToInt32(rows[0]["FK" + s_scheduleDays[day] + "StartTime"])
				&& interval < Convert.ToInt32(rows[0]["FK" + s_scheduleDays[day] + "EndTime"]);
		}

		private static readonly string[] s_scheduleDays = { "Sun", "Mon", "Tues", "Wed", "Thurs", "Fri", "Sat" };
		private static readonly string[] s_enabledDays = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };

		#endregion

		#region Enterprise server

		public void ForceAttemptLogin()
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorLoginMsg(m_id));
		}

		public void LogoutFromEnterpriseServer()
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorLogoutMsg(m_id));
			IsLoggedInToRealtimeServer = false;
		}

		public void CreateCollectorDeviceSnapShotMessageAndSendToES(IMiTAIReturn rc, long clientHandle, short clientReqID)
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorDeviceSnapShotMessage(m_id, clientHandle, clientReqID, rc.ReturnCode, rc.ToString()));
		}

		public void CreateCollectorDeviceFeatureStateMessageAndSendToES(IMiTAIReturn rc, long clientHandle, short clientReqID)
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorDeviceFeatureStateMessage(m_id, clientHandle, clientReqID, rc.ReturnCode, rc.ToString()));
		}

		#endregion

		#region Alarms

		public void SetAlarm(AlarmTypes alarm)
		{
			m_alarms |= alarm;
		}

		public void ClearAlarm(AlarmTypes alarm)
		{
			m_alarms &= ~alarm;
		}

		public bool IsAlarmSet(AlarmTypes alarm)
		{
			return (m_alarms & alarm) == alarm;
		}

		/// <summary>
		/// Sends each alarm raised or cleared since the last send; nothing is sent while the node is
		/// logged out of the enterprise server.
		/// </summary>
		public void SendAlarms()
		{
			if (!IsLoggedInToRealtimeServer)
			{
				return;
			}
			AlarmTypes changed = m_alarms ^ m_sentAlarms;
			foreach (AlarmTypes alarm in Enum.GetValues(typeof(AlarmTypes)))
			{
				uint bit = (uint)alarm;
				if (bit != 0 && (bit & (bit - 1)) == 0 && (changed & alarm) != 0)
				{
					EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorAlarmMsg(m_id, StreamTypes.Unknown, bit, (m_alarms & alarm) != 0));
				}
			}
			m_sentAlarms = m_alarms;
		}

		public void ClearDataAlarms()
		{
			foreach (StreamDataMgr dataMgr in m_streamDataMgrs.Values)
			{
				dataMgr.ClearDataTimeoutAlarm();
			}
		}

		/// <summary>
		/// At most every five minutes, or when forced, every raised alarm is sent again.
		/// </summary>
		public virtual void AuditAlarms(bool forceAudit = false)
		{
			if (forceAudit || (DateTime.Now - m_dtLastAlarmAudit) >= c_AlarmAuditThreshold)
			{
				m_dtLastAlarmAudit = DateTime.Now;
				m_sentAlarms = AlarmTypes.None;
				SendAlarms();
			}
		}

		#endregion

		#region Device and queue control

		public virtual void ProcessDeviceControl(DeviceControlMsg msg)
		{
			Logger.Log(Level.Warning, "Node {0} does not support device control ({1})", m_id, msg);
		}

		public virtual void ProcessQueueControl(QueueControlMsg msg)
		{
			Logger.Log(Level.Warning, "Node {0} does not support queue control ({1})", m_id, msg);
		}

		public virtual void ProcessDeviceStateQuery(DeviceStateQueryMsg msg)
		{
			Logger.Log(Level.Warning, "Node {0} does not support device state queries ({1})", m_id, msg);
		}

		public virtual void ProcessMonitorRequest(MiTAIMonitorMsg msg)
		{
			Logger.Log(Level.Warning, "Node {0} does not support MiTAI monitor requests ({1})", m_id, msg);
		}

		public virtual void QueryAllQueues()
		{
		}

		public virtual void ResetDataLink(StreamTypes streamType)
		{
			StreamDataMgr dataMgr = GetDataMgr(streamType);
			if (dataMgr != null)
			{
				dataMgr.ResetConnection();
			}
		}

		public virtual void IgnoreQueueControl(bool shouldIgnoreQueueControl)
		{
		}

		public virtual void FailQueueControl(bool shouldFailQueueControl)
		{
		}

		public virtual void BlockQueueDndEvents(bool shouldBlock)
		{
		}

		public virtual void BlockAllQueueDnd(bool shouldBlock)
		{
		}

		#endregion

		#region Devices and queues

		public CollectorQueue GetQueue(string dn) { return Find(m_queues, dn); }
		public CollectorDevice GetAgent(string dn) { return Find(m_Agents, dn); }
		public CollectorDevice GetExtn(string dn) { return Find(m_Extns, dn); }
		public CollectorDevice GetTrunk(string dn) { return Find(m_Trunks, dn); }
		public CollectorDevice GetRingGroup(string dn) { return Find(m_RingGroups, dn); }

		private static T Find<T>(Dictionary<string, T> devices, string dn) where T : class
		{
			T device;
			return (dn != null && devices.TryGetValue(dn, out device)) ? device : null;
		}

		protected DSYourSite.tblConfig_QueueRow[] GetQueueRows()
		{
			return SelectNodeRows<DSYourSite.tblConfig_QueueRow>(YourSiteLoader.YourSiteDataSet.tblConfig_Queue);
		}

		protected DSYourSite.tblConfig_AgentRow[] GetAgentRows()
		{
			return SelectNodeRows<DSYourSite.tblConfig_AgentRow>(YourSiteLoader.YourSiteDataSet.tblConfig_Agent);
		}

		protected DSYourSite.tblConfig_ExtensionRow[] GetExtensionRows()
		{
			return SelectNodeRows<DSYourSite.tblConfig_ExtensionRow>(YourSiteLoader.YourSiteDataSet.tblConfig_Extension);
		}

		protected DSYourSite.tblConfig_TrunkRow[] GetTrunkRows()
		{
			return SelectNodeRows<DSYourSite.tblConfig_TrunkRow>(YourSiteLoader.YourSiteDataSet.tblConfig_Trunk);
		}

		private T[] SelectNodeRows<T>(System.Data.DataTable table) where T : System.Data.DataRow
		{
			return table.Select(string.Format("FKNode = '{0}'", m_pkey)).Cast<T>().ToArray();
		}

		#endregion

		public override string ToString()
		{
			return string.Format("{0} ({1})", m_id, m_name);
		}
	}
}
