/*
 * Runs a MiTAI link for one collector node, on top of the base Node's ACD handling. It works out
 * the MiTAI host:port, opens a MitaiCollectorStream, and sends device control, queue control,
 * queries and presence requests through that stream. Load rebuilds the queue, ring group,
 * extension, agent and trunk maps from the site dataset: it marks every entry invalid,
 * re-validates the ones still configured, drops the rest, and sets monitors when the collector is
 * collecting. The periodic AuditState and CollectData calls pulse the ACD clock, pull stream
 * events, re-set missing monitors on a timer and log monitor counts. Most stream calls are guarded
 * by IsConnectedToMitai, which is false while no stream exists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.RTStream;
using MiTAILib = jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine;

namespace jaltaRen.Services.Collector
{
	public class MitaiNode : Node
	{
		#region Members

		/// <summary>
		/// App setting key read by LoadDeviceMonitorsDisabledConfigOption; a value of true turns
		/// off path, extension and agent monitoring but not ring group monitoring.
		/// </summary>
		private const string DisableDeviceMonitorConfigKeyName = "DisableDeviceMonitors";
		/// <summary>
		/// Fixed port appended to every MiTAI host, whether the host comes from the registry or
		/// from the ACD connection string.
		/// </summary>
		private const int cMitaiPort = 5320;

		protected MitaiCollectorStream m_mitaiStream;
		/// <summary>
		/// Stamp for the five-minute throttle in AuditAlarms on posting the link alarm.
		/// </summary>
		protected DateTime m_dtLastMiTAIAlarmAudit = DateTime.Now;

		/// <summary>
		/// Set in LoadConfig to the configured auto-sync value times 15, and to -1 for non-ACD
		/// nodes.
		/// </summary>
		protected int m_iAutoSyncTime;
		protected bool m_bAutoSyncDoneToday;
		protected bool m_bMitaiSimulation;
		protected DateTime m_dtLastQueryQueue;
		protected DateTime m_dtLastMiTAIMonitorCheck;
		protected DateTime m_dtLastMiTAIMonitorCountCheck;
		/// <summary>
		/// Interval between full monitor re-set passes and between monitor count logs;
		/// SetMonitorThreshold replaces it during Load.
		/// </summary>
		protected TimeSpan m_tsMonitorCheckThreshold = TimeSpan.FromMinutes(30);
		/// <summary>
		/// A monitor with no MiTAI event for longer than this is counted as inactive by
		/// AuditMonitors.
		/// </summary>
		protected readonly TimeSpan m_tsStaleMonitorThreshold = TimeSpan.FromHours(24);

		public bool IsACDStreamUp;

		#endregion

		#region Constructor

		public MitaiNode(DSYourSite.tblEnterpriseConfig_NodeRow row)
			: base(row)
		{
			MitaiConnectionString = string.Empty;
			if (MaxNumberOfMiTAIMonitors == 0)
			{
				MaxNumberOfMiTAIMonitors = 1000;
			}

			m_bAutoSyncDoneToday = false;
			m_dtLastQueryQueue = Utility.Now;
			m_dtLastMiTAIMonitorCheck = Utility.Now;
			// Backdates the count-check stamp so the first monitor count log comes about five
			// minutes after construction instead of a full threshold later. With the 30-minute
			// threshold the stamp starts 25 minutes in the past.
			m_dtLastMiTAIMonitorCountCheck = Utility.Now - m_tsMonitorCheckThreshold + TimeSpan.FromMinutes(5);

			// Only voice-licensed nodes opt in to a MiTAI connection; InitMitaiCollector does
			// nothing while this flag is false.
			if (row.IsLicensedForVoice)
			{
				ShouldConnectToMitai = true;
			}

			// A host found in the registry wins; otherwise the host is taken from the ACD
			// connection string by SetMitaiConfigString.
			LoadMitaiConnectionString();
			LoadPresenceAuditFrequency();

			// The first presence audit is due one frequency after construction. With a
			// non-positive frequency, AuditAgentGroupPresence returns before it reads this.
			NextAuditTime = DateTime.Now.AddMinutes(PresenceAuditFrequency);

			IsACDStreamUp = false;

			mUsername = row.UserName;
			// The password is kept decrypted for the UserPassword property; it is decrypted from
			// the stored value using the row key.
			mPassword = MediaServerBase.DecryptPassword(row.Pkey, row.Password);
		}

		#endregion

		#region Public Properties

		protected DateTime NextAuditTime { get; set; }

		public bool ShouldConnectToMitai { get; set; }

		public string UserName { get { return mUsername; } }

		public string UserPassword { get { return mPassword; } }

		private string mUsername = string.Empty;
		private string mPassword = string.Empty;

		public MitaiCollectorStream MitaiStream
		{
			get { return m_mitaiStream; }
		}

		#endregion

		#region Public Methods

		public override void Connect()
		{
			try
			{
				base.Connect();
				// MiTAI is started only when the ACD data manager is connected or the collector
				// knows its local IP; otherwise this call leaves the stream untouched.
				if (GetDataMgr(StreamTypes.ACD).IsConnected || !string.IsNullOrEmpty(Collector.GetInstance().NodeMgr.LocalIPAddress))
				{
					InitMitaiCollector();
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode Connect {0}", e); }
		}

		public override void Disconnect()
		{
			try
			{
				base.Disconnect();
				// The stream is disconnected only when it is live; the stream object itself is
				// kept, and InitMitaiCollector can reuse it.
				if (IsConnectedToMitai)
					m_mitaiStream.Disconnect();
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode Disconnect {0}", e); }
		}

		public override void AuditState()
		{
			base.AuditState();

			try
			{
				// Each of the three checks below runs on its own timer or flag, and none runs
				// without a live MiTAI link.
				if (IsConnectedToMitai)
				{
					CheckQueryQueueSchedule();
					CheckMiTAIMonitors();
					CheckQueueQueryDNDState();
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "{0} {1}", e.Message, e.StackTrace); }
		}

		public override void CollectData()
		{
			try
			{
				// The ACD clock is pulsed on every collect cycle, even while MiTAI is down, so
				// m_ACDTime keeps tracking wall time.
				PulseACDTime();
				base.CollectData();

				if (IsConnectedToMitai)
				{
					// Events are pulled from the stream before presence is audited, and only while
					// connected.
					m_mitaiStream.Collect();
					AuditAgentGroupPresence();
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "{0} {1}", e.Message, e); }
		}

		/// <summary>
		/// Fires at most once per PresenceAuditFrequency minutes. For example, with a frequency of
		/// 10, a call at 09:00 when NextAuditTime is 08:59 queries all three groups and moves
		/// NextAuditTime to 09:10; calls made before then return early.
		/// </summary>
		void AuditAgentGroupPresence()
		{
			if (PresenceAuditFrequency <= 0 || NextAuditTime >= DateTime.Now)
				return;

			// Rescheduled before querying, so a query that throws is not retried on every collect
			// cycle but waits for the next interval.
			NextAuditTime = DateTime.Now.AddMinutes(PresenceAuditFrequency);

			QueryAgentPresence();
			QueryExtnPresence();
			QueryRingGroupPresence();
		}

		private void QueryAgentPresence()
		{
			// Only devices whose CanQueryPresence is set are queried; each one sends a request
			// keyed by its device ID.
			foreach (var device in m_Agents.Values.Cast<CollectorDevice>())
				if (device.CanQueryPresence)
					m_mitaiStream.QueryAgentGroupPresence(device.ID);
		}

		private void QueryExtnPresence()
		{
			// Extensions are queried with the same agent group presence request as agents.
			foreach (var device in m_Extns.Values.Cast<CollectorDevice>())
				if (device.CanQueryPresence)
					m_mitaiStream.QueryAgentGroupPresence(device.ID);
		}

		public void QueryRingGroupPresence()
		{
			Logger.Log(Level.Verbose, "Querying ring group presence");
			foreach (var device in m_RingGroups.Values.Cast<CollectorDevice>())
				if (device.CanQueryPresence)
					m_mitaiStream.QueryAgentGroupPresence(device.ID);
		}

		public override void Load(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
			base.Load(row);
			LoadTrunks();
			LoadQueues();
			LoadAgents();
			LoadExtns(); // Extns must load after queues
			// The threshold depends on the loaded device counts, so it must be computed after
			// every load above.
			SetMonitorThreshold();
		}

		/// <summary>
		/// Overrides the base alarm update with no action; the MiTAI link alarm is handled in
		/// InitAlarms, LoadConfig and AuditAlarms.
		/// </summary>
		public override void UpdateAlarms()
		{
		}

		public override void ProcessDeviceControl(DeviceControlMsg msg)
		{
			// Control is forwarded in MiTAI simulation mode even without a live link. Otherwise
			// the request is only logged, and no return code goes back to the client.
			if (IsInteractive && (IsConnectedToMitai || IsRunningInMitaiSimulationMode))
			{
				m_mitaiStream.ProcessDeviceControl(msg);
			}
			else
			{
				Logger.Log(Level.Warning,
					   "MitaiNode.ProcessDeviceControl('{0}') IsInteractive: {1}  IsConnectedToMitai: {2}  IsRunningInMitaiSimulationMode: {3}",
					   msg, IsInteractive, IsConnectedToMitai, IsRunningInMitaiSimulationMode);
			}
		}

		public override void ProcessQueueControl(QueueControlMsg msg)
		{
			// Unlike device control, a rejected queue control request is dropped with no log entry
			// and no reply.
			if (IsInteractive && (IsConnectedToMitai || IsRunningInMitaiSimulationMode))
			{
				// Must run before forwarding, so that a pending test trap is armed for this very
				// request.
				CheckForQueueControlExceptionFlag();
				m_mitaiStream.QueueControl(msg);
			}
		}

		private void CheckForQueueControlExceptionFlag()
		{
			// One-shot flag: CrashQueueControl raises it, and the first queue control request made
			// while connected arms the engine trap and clears the flag.
			if (IsConnectedToMitai && s_SetupExceptionOnQueueControlRequest)
			{
				MiTAIEngine.SetTrapOnEventFlag();
				s_SetupExceptionOnQueueControlRequest = false;
			}
		}

		public override void QueryAllQueues()
		{
			if (IsInteractive && IsConnectedToMitai)
			{
				// Sends one query per entry in m_queues; ring groups live in their own map and are
				// not queried here.
				foreach (MitaiCollectorQueue queue in m_queues.Values)
				{
					m_mitaiStream.QueryQueue(queue);
				}
			}
		}

		/// <summary>
		/// Only counts monitors that are set but have had no MiTAI event for more than 24 hours,
		/// across queues, extensions, agents and ring groups. For example, an extension whose last
		/// event was 25 hours ago counts, and one at 23 hours does not. The total is logged only
		/// when it is nonzero.
		/// </summary>
		public override void AuditMonitors()
		{
			// One timestamp is taken before the loops so every device is measured against the same
			// instant.
			var dt = DateTime.Now;
			var inactiveMonitorsFound = 0;

			if (IsConnectedToMitai)
			{
				Logger.Log(Level.Confidential, "Auditing monitors for node {0}. Inactive monitors will be reset", m_id);
				foreach (MitaiCollectorQueue queue in m_queues.Values)
				{
					if (queue.IsPathMonitorSet && dt - queue.MitaiStats.LastMitaiEventReceived > m_tsStaleMonitorThreshold)
						inactiveMonitorsFound++;
				}

				foreach (CollectorDevice extn in m_Extns.Values)
				{
					if (extn.IsMonitorSet && dt - extn.MitaiStats.LastMitaiEventReceived > m_tsStaleMonitorThreshold)
						inactiveMonitorsFound++;
				}

				foreach (var agent in m_Agents.Values.Cast<CollectorDevice>())
				{
					if (agent.IsMonitorSet && dt - agent.MitaiStats.LastMitaiEventReceived > m_tsStaleMonitorThreshold)
 						inactiveMonitorsFound++;
				}

				foreach (var rg in m_RingGroups.Values.Cast<CollectorDevice>())
				{
					if (rg.IsMonitorSet && dt - rg.MitaiStats.LastMitaiEventReceived > m_tsStaleMonitorThreshold)
						inactiveMonitorsFound++;
				}

			    if (inactiveMonitorsFound > 0)
			    {
					Logger.Log(Level.Warning, "Found a total of {0} inactive monitors for node {1}", inactiveMonitorsFound, m_id);
			    }
			}
		}

		public void OnDeviceControlProcessed(DeviceControlMsg msg, IMiTAIReturn rc)
		{
			// A snapshot return becomes a device snapshot message sent to the requester; any other
			// return is reported as a plain return code.
			if (rc != null && rc is MiTAILib.SnapShotInfoDeviceStateReturn)
			{
				CreateCollectorDeviceSnapShotMessageAndSendToES(rc, msg.ClientHandle, msg.ReqID);
			}
			else
			{
				// A missing return object is reported as code 1001.
				var value = (rc == null) ? 1001 : rc.ReturnCode;
				OnDeviceControlProcessed(msg, value);
			}
		}

		public void OnDeviceControlProcessed(DeviceControlMsg msg, int rc)
		{
			// The code is tagged with the node id, client handle and request id so the client can
			// match it to its request.
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorDeviceControlRCMessage(m_id, msg.ClientHandle, msg.ReqID, rc));
		}

		public void OnQueueControlProcessed(QueueControlMsg msg, int rc)
		{
			EnterpriseServer.GetInstance().Send(CollectorClientMsg.CreateCollectorQueueControlRcMessage(msg, rc));
		}

		public bool IsRunningInMitaiSimulationMode { get { return m_bMitaiSimulation; } }

		/// <summary>
		/// False whenever no stream has been created, so calls guarded by this property never touch
		/// a null stream.
		/// </summary>
		public bool IsConnectedToMitai { get { return m_mitaiStream != null && m_mitaiStream.IsConnected; } }

		#endregion

		#region Set and Remove MiTAI monitors

		public void ForceSetMiTAIMonitors()
		{
			// Backdates the last check so that CheckMiTAIMonitors sees the threshold exceeded
			// about 60 seconds from now and runs SetAllMonitors on the first audit after that.
			m_dtLastMiTAIMonitorCheck = Utility.Now - m_tsMonitorCheckThreshold + Utility.SixtySeconds;
		}

		public void SetQueueMonitors()
		{
			if (IsConfiguredForMitaiPathMonitoring && IsConnectedToMitai)
			{
				foreach (MitaiCollectorQueue queue in m_queues.Values)
				{
					// Only queues configured for MiTAI monitoring and not yet monitored are
					// touched, so repeated calls do not stack monitors. Each such queue is queried
					// before its monitor is set.
					if (queue.IsConfiguredForMiTAIMonitoring && !queue.IsPathMonitorSet)
					{
						m_mitaiStream.QueryQueue(queue);
						m_mitaiStream.SetQueueMonitor(queue);
					}
				}
			}
		}

		public void RemoveQueueMonitors()
		{
			if (IsConnectedToMitai)
			{
				foreach (MitaiCollectorQueue queue in m_queues.Values)
				{
					if (queue.IsPathMonitorSet)
						m_mitaiStream.RemoveQueueMonitor(queue);
				}
			}
		}

		public void SetExtnMonitors()
		{
			if (IsConfiguredForMitaiExtnMonitoring && IsConnectedToMitai)
			{
				foreach (CollectorDevice extn in m_Extns.Values)
				{
					// The first pass handles extensions whose agent is on the same server, and the
					// second pass the rest. Within one call each eligible extension is attempted
					// once, with same-server ones first.
					if (extn.IsConfiguredForCTIMonitoring && !extn.IsMonitorSet && extn.IsExtensionWithAgentOnSameServer && extn.NeedsMonitor)
						m_mitaiStream.SetExtnMonitor(extn);
				}
				foreach (CollectorDevice extn in m_Extns.Values)
				{
					if (extn.IsConfiguredForCTIMonitoring && !extn.IsMonitorSet && !extn.IsExtensionWithAgentOnSameServer && extn.NeedsMonitor)
						m_mitaiStream.SetExtnMonitor(extn);
				}
			}
		}

		public void RemoveExtnMonitors()
		{
			if (IsConnectedToMitai)
			{
				foreach (CollectorDevice extn in m_Extns.Values)
				{
					// Each Remove method drops every monitor that is set in its family, regardless
					// of configuration; RemoveUnconfiguredMonitors calls them for families whose
					// configuration is off.
					if (extn.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(extn);
				}
			}
		}

		public void SetTrunkMonitors()
		{
			if (IsConfiguredForMitaiTrunkMonitoring && IsConnectedToMitai)
			{
				foreach (CollectorDevice trunk in m_Trunks.Values)
				{
					if (trunk.IsConfiguredForCTIMonitoring && !trunk.IsMonitorSet)
						m_mitaiStream.SetTrunkMonitor(trunk);
				}
			}
		}

		public void RemoveTrunkMonitors()
		{
			if (IsConnectedToMitai)
			{
				foreach (CollectorDevice trunk in m_Trunks.Values)
				{
					if (trunk.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(trunk);
				}
			}
		}

		public void SetAgentMonitors()
		{
            // Agent monitors are set only for hotdesking, interactive nodes with device monitors
            // enabled (see IsConfiguredForMitaiAgentMonitoring).
            if (IsConfiguredForMitaiAgentMonitoring && IsConnectedToMitai)
			{
				foreach (CollectorDevice agent in m_Agents.Values)
				{
					if (agent.IsConfiguredForCTIMonitoring && !agent.IsMonitorSet && agent.NeedsMonitor)
					{
						m_mitaiStream.SetAgentMonitor(agent);
					}
				}
			}
		}

		public void RemoveAgentMonitors()
		{
			if (IsConnectedToMitai)
			{
				foreach (CollectorDevice agent in m_Agents.Values)
				{
					if (agent.IsMonitorSet)
					{
						m_mitaiStream.RemoveDNMonitor(agent);
					}
				}
			}
		}

		public void SetRingGroupMonitors()
		{
			if (IsConfiguredForMitaiRingGroupMonitoring && IsConnectedToMitai)
			{
				foreach (CollectorDevice ringGroup in m_RingGroups.Values)
				{
					if (ringGroup.IsConfiguredForCTIMonitoring && !ringGroup.IsMonitorSet && ringGroup.NeedsMonitor)
						m_mitaiStream.SetRingGroupMonitor(ringGroup);
				}
			}
		}

		public void RemoveRingGroupMonitors()
		{
			if (IsConnectedToMitai)
			{
				foreach (CollectorDevice ringGroup in m_RingGroups.Values)
				{
					if (ringGroup.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(ringGroup);
				}
			}
		}

		/// <summary>
		/// Resets local flags only, and only once the link is down, so the first SetAllMonitors
		/// after reconnecting sets those monitors again. Ring group and trunk flags are left as
		/// they are.
		/// </summary>
		public void RemoveAllMonitors()
		{
			if (!IsConnectedToMitai)
			{
				foreach (var extn in m_Extns.Values.Cast<CollectorDevice>())
				{
					extn.IsMonitorSet = false;
				}

				foreach (var agent in m_Agents.Values.Cast<CollectorDevice>())
				{
					agent.IsMonitorSet = false;
				}

				foreach (var queue in m_queues.Values.Cast<MitaiCollectorQueue>())
				{
					queue.IsPathMonitorSet = false;
				}
			}
		}

		#endregion

		public override void ProcessAtMidnight()
		{
			base.ProcessAtMidnight();
			// The midnight pass also runs the 24-hour inactivity count.
			AuditMonitors();
		}

		#region Unit Testing methods

		public void IntroduceMitaiCommandDelay(int delayInMilliseconds)
		{
			// Needs an existing stream; unlike the test switches below, this method has no null
			// check.
			m_mitaiStream.IntroduceMitaiCommandDelay(delayInMilliseconds);
		}

		public override void IgnoreQueueControl(bool shouldIgnoreQueueControl)
		{
			if (m_mitaiStream != null)
			{
				// These test switches only take effect on an existing stream; when no stream
				// exists, the call does nothing.
				m_mitaiStream.IsIgnoringQueueControl = shouldIgnoreQueueControl;
			}
		}

		public override void BlockQueueDndEvents(bool shouldBlock)
		{
			if (m_mitaiStream != null)
			{
				m_mitaiStream.IsBlockingQueueDndEvents = shouldBlock;
			}
		}

		public override void BlockAllQueueDnd(bool shouldBlock)
		{
			if (m_mitaiStream != null)
			{
				m_mitaiStream.IsBlockingAllQueueDnd = shouldBlock;
			}
		}

		public override void FailQueueControl(bool shouldFailQueueControl)
		{
			if (m_mitaiStream != null)
			{
				m_mitaiStream.IsFailingQueueControl = shouldFailQueueControl;
			}
		}

		/// <summary>
		/// One-shot test flag shared by all MitaiNode instances; CheckForQueueControlExceptionFlag
		/// consumes it.
		/// </summary>
		static private bool s_SetupExceptionOnQueueControlRequest = false;
		public static void CrashQueueControl()
		{
			s_SetupExceptionOnQueueControlRequest = true;
		}

		public bool IsConfiguredForMitaiPathMonitoring
		{
			// Path monitors need device monitors enabled, an interactive node, and either a
			// networked ACD (set in LoadConfig) or a collector licence.
			get { return !DeviceMonitorsDisabled && IsInteractive && (m_bNetworkACD || Collector.GetInstance().IsLicensedToSetPathMonitors); }
		}

		public bool IsConfiguredForMitaiRingGroupMonitoring
		{
			get { return true; }
		}

		/// <summary>
		/// With this false, LoadTrunks reads no trunk rows, and RemoveUnconfiguredMonitors removes
		/// any trunk monitors.
		/// </summary>
		public bool IsConfiguredForMitaiTrunkMonitoring { get { return false; } }

		public bool IsConfiguredForMitaiExtnMonitoring
		{
			get { return !DeviceMonitorsDisabled; }
		}

		public bool IsConfiguredForMitaiAgentMonitoring
		{
			// Agent monitoring covers hotdesking only, so LoadAgents loads no agents unless all
			// three conditions hold.
			get { return IsInteractive && IsHotdesking && !DeviceMonitorsDisabled; }
		}

		public string MitaiConnectionString { get; protected set; }
		public bool MiTAIIPReadFromRegistry { get; set; }

        private bool m_isHotdesking;
		public bool IsHotdesking {
		    get { return m_isHotdesking; }
		    // The setter pushes the new value to an existing stream; InitMitaiCollector pushes it
		    // to a newly built one.
		    protected set
		    {
		        m_isHotdesking = value;
		        if (m_mitaiStream != null)
		        {
		            m_mitaiStream.SetHotdesking();
		        }
		    }
		}

		public int MaxNumberOfMiTAIMonitors { get; protected set; }

		private bool DeviceMonitorsDisabled { get; set; }

		#endregion

		#region Private and Protected Methods

		private void LoadPresenceAuditFrequency()
		{
			// -1 is the result when the key is missing, empty or not a number; any value of 0 or
			// less disables presence auditing.
			var presenceAuditFrequency = -1;
			try
			{
				var presenceAuditFrequencyStr = ConfigurationManager.AppSettings["PresenceAuditFrequencyInMinutes"];
				if (!string.IsNullOrEmpty(presenceAuditFrequencyStr))
				{
					// For example, "15" means an audit every 15 minutes.
					presenceAuditFrequency = Convert.ToInt32(presenceAuditFrequencyStr);
				}
			}
			catch (FormatException)
			{
				presenceAuditFrequency = -1;
			}
			
			PresenceAuditFrequency = presenceAuditFrequency;

			if (PresenceAuditFrequency <= 0)
			{
				Logger.Log(Level.Verbose, "Presence auditing disabled");
			}
			else
			{
				Logger.Log(Level.Verbose, "Presence auditing is enabled and will be invoked every {0} minutes", PresenceAuditFrequency);
			}
		}

		protected int PresenceAuditFrequency { get; set; }

		/// <summary>
		/// Resets all connection strings, then for ACD nodes reads this node's single 3300ICPMiTAI
		/// attribute row. Zero or several matching rows leave the strings empty and the simulation
		/// flags unchanged.
		/// </summary>
		protected override void LoadConfig(DSYourSite.tblEnterpriseConfig_NodeRow row)
		{
			// Read first so the device-monitor switch is current before any monitor property is
			// evaluated.
			LoadDeviceMonitorsDisabledConfigOption();

			m_SmdrConnectionString = string.Empty;
			m_AcdConnectionString = string.Empty;
			m_trafficConnectionString = string.Empty;
			MitaiConnectionString = string.Empty;
			if (m_type == NodeTypes.ACD)
			{
				m_pbxName = row.Name;
				// Filter expression for DataTable.Select that matches attribute rows on this
				// node's key.
				string clause = string.Format("FKNode = '{0}'", row.Pkey);
				DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] attrRows = (YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(clause) as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[]);
				if (attrRows != null && attrRows.Length == 1)
				{
					m_bSimulation = attrRows[0].RunInSimulationMode;
					if (!m_bSimulation)
					{
						m_SmdrConnectionString = attrRows[0].SMDRComportSettings;
						m_AcdConnectionString = attrRows[0].ACDComportSettings;
						if (!attrRows[0].IsTrafficComportSettingsNull())
						{
							SetTrafficConnectiongString(attrRows[0].TrafficComportSettings);
						}
					}
					// MiTAI simulation is independent of ACD simulation. When it is on, the
					// auto-sync time, connection string and monitor maximum are not reloaded.
					m_bMitaiSimulation = attrRows[0].RunSimulationMiTAIIsConnected;
					if (!m_bMitaiSimulation)
					{
						// For example, an FKAutoSyncMinutes value of 4 gives 60.
						m_iAutoSyncTime = attrRows[0].FKAutoSyncMinutes * 15;

						LoadMitaiConnectionString();
						MaxNumberOfMiTAIMonitors = attrRows[0].MaxMitaiMonitors;
					}
					// The ACD is networked when failover points at a different node, a cluster
					// name is set, or a non-empty cluster ID exists. Because && binds tighter than
					// ||, the failover test needs both a non-null value and one that differs from
					// this node's key.
					m_bNetworkACD = (!row.IsFKFailOverNull() && row.FKFailOver != m_pkey ||
						!row.IsFKClusterNameNull() || (!attrRows[0].IsClusterIDNull() && attrRows[0].ClusterID != string.Empty));
					// Setting through the property also updates any existing stream.
					IsHotdesking = attrRows[0].HasACDHotDesking;
				}
			}
			else
			{
				m_bSimulation = true;
				m_iAutoSyncTime = -1;
			}

			// In MiTAI simulation no link is expected, so the link-down alarm raised by InitAlarms
			// is cleared.
			if (IsRunningInMitaiSimulationMode)
			{
				ClearAlarm(AlarmTypes.MiTAILinkDown);
			}
		}

		private void LoadMitaiConnectionString()
		{
			// Registry.GetValue returns null when the key is absent and the supplied empty default
			// when the value is absent; both cases fall back to the host derived from the ACD
			// string.
			string mitaiIP = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\ICP3300withMiTAI", m_name, "");

			if (string.IsNullOrEmpty(mitaiIP))
			{
				SetMitaiConfigString(cMitaiPort);
			}
			else
			{
				// Registry host plus the fixed port; for example, host H becomes "H:5320".
				MitaiConnectionString = string.Format("{0}:{1}", mitaiIP, cMitaiPort);
				Logger.Log(Level.Verbose, "Using registry supplied MitaiIP {0} for Node {1}", mitaiIP, m_name);
			}
		}

		private void LoadDeviceMonitorsDisabledConfigOption()
		{
			string monitorsDisabled = ConfigurationManager.AppSettings[DisableDeviceMonitorConfigKeyName];
			if (!string.IsNullOrEmpty(monitorsDisabled))
			{
				try
				{
					// Convert.ToBoolean accepts true or false in any letter case; any other text
					// throws FormatException.
					DeviceMonitorsDisabled = Convert.ToBoolean(monitorsDisabled);
				}
				catch (FormatException)
				{
					Logger.Log(Level.Critical, "'{0}' is not a valid option for {1}", monitorsDisabled, DisableDeviceMonitorConfigKeyName);

					//If we can't read the value properly, default to not disabling device monitors
					DeviceMonitorsDisabled = false;
				}
			}
			else
			{
				DeviceMonitorsDisabled = false;
			}
		}

		protected override void InitAlarms()
		{
			base.InitAlarms();

			if (!IsRunningInMitaiSimulationMode)
			{
				// Non-simulated nodes start with the link-down alarm raised.
				SetAlarm(AlarmTypes.MiTAILinkDown);
			}
		}

		public override void AuditAlarms(bool forceAudit = false)
		{
			base.AuditAlarms(forceAudit);

			// Throttled to once every five minutes. The stamp moves even when the link is down, so
			// nothing is posted in that window.
			if ((DateTime.Now - m_dtLastMiTAIAlarmAudit) >= TimeSpan.FromMinutes(5))
			{
				m_dtLastMiTAIAlarmAudit = DateTime.Now;
				if (IsConnectedToMitai)
				{
					AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAILinkDown, MiTAIEngineLibHelper.GetMiTAILinkAlarmClassifier(m_mitaiStream.IP), false);
				}
			}
		}

		protected void CheckQueryQueueSchedule()
		{
			if ((Utility.Now - m_dtLastQueryQueue) > Utility.OneHour)
			{
				m_dtLastQueryQueue = Utility.Now;
			}
		}

		protected void CheckMiTAIMonitors()
		{
			LogNumberOfMiTAIMonitorsSet();

			// For example, with a one-hour threshold, a monitor pass runs on the first audit more
			// than an hour after the last SetAllMonitors, or after the backdating done by
			// ForceSetMiTAIMonitors.
			if ((Utility.Now - m_dtLastMiTAIMonitorCheck) > m_tsMonitorCheckThreshold)
				SetAllMonitors();
		}

		public void SetAllMonitors()
		{
			// Stamped first, so even a pass that throws waits a full threshold before it is tried
			// again.
			m_dtLastMiTAIMonitorCheck = Utility.Now;
			SetTrunkMonitors();
			SetQueueMonitors();
			SetRingGroupMonitors();
			SetAgentMonitors();
			SetExtnMonitors(); // Extns must be set after Agents
		}

		protected void CheckQueueQueryDNDState()
		{
			// Runs only when the collector has DND state queries turned on.
			if (Collector.GetInstance().PerformMitaiQueryQueueDNDState
				&& IsInteractive && IsConnectedToMitai)
			{
				foreach (MitaiCollectorQueue queue in m_queues.Values)
				{
					if (queue.ShouldQueryDndState)
					{
						queue.QueryDNDStateAt = DateTime.MaxValue;
						m_mitaiStream.QueryQueue(queue);
					}
				}
			}
		}

		protected void LoadQueues()
		{
			// Every entry starts invalid; rows that are still configured re-validate their
			// entries, and whatever stays invalid is removed below. A non-interactive node
			// therefore ends with no queues or ring groups.
			InvalidateQueues();
			InvalidateRingGroups();
			try
			{
				if (IsInteractive)
				{
					var queueRows = GetQueueRows();
					var skipped = 0;
					foreach (DSYourSite.tblConfig_QueueRow queueRow in queueRows)
					{
						if (queueRow.isActive && queueRow.IsRealTime)
						{
							// Ring group rows go to m_RingGroups and all other queue types to
							// m_queues, both keyed by dialable number; existing objects are reused
							// rather than replaced.
							if (queueRow.QueueType == (int)jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.RingGroup)
							{
								if (m_RingGroups.ContainsKey(queueRow.Dialable))
								{
									CollectorDevice ringGroup = (CollectorDevice)m_RingGroups[queueRow.Dialable];
									ringGroup.Valid = true;
									ringGroup.LoadAttributes(queueRow);
								}
								else
								{
									CollectorDevice ringGroup = new CollectorDevice(m_id);
									m_RingGroups[queueRow.Dialable] = ringGroup;
									ringGroup.LoadAttributes(queueRow);
									Logger.Log(Level.Confidential, "Detect new ring group [{0}] added to Yoursite", ringGroup);
								}
							}
							else
							{
								if (m_queues.ContainsKey(queueRow.Dialable))
								{
									MitaiCollectorQueue queue = (MitaiCollectorQueue)(m_queues[queueRow.Dialable]);
									queue.Valid = true;
									queue.LoadAttributes(queueRow);
								}
								else
								{
									MitaiCollectorQueue queue = new MitaiCollectorQueue(m_id);
									m_queues[queueRow.Dialable] = queue;
									queue.LoadAttributes(queueRow);
									Logger.Log(Level.Confidential, "Detected new queue [{0}] added to Yoursite", queue);
								}
							}
						}
						else
						{
							// Inactive or non-real-time rows are only counted, so any entry they
							// had stays invalid and is removed.
							skipped++;
						}
					}

					Logger.Log(Level.Verbose, "Node {0}. {1} queues out of {2} are skipped for monitoring", m_id, skipped, queueRows.Count());
				}
				else if (m_queues.Count > 0 || m_RingGroups.Count > 0)
				{
					// Logs only when earlier loads left entries; the logged flag is false in this
					// branch.
					Logger.Log(Level.Verbose, "Node {0}. All queues are skipped for monitoring due to: {1}", m_id, IsInteractive);
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode LoadQueues {0}", e); }

			// Removal runs outside the try block, so after a caught exception any entry not yet
			// revisited is removed too.
			RemoveInvalidRingGroups();
			// Monitors are set here only while collecting; otherwise later SetAllMonitors passes
			// pick them up.
			if (Collector.GetInstance().State == CollectorState.Collecting)
				SetRingGroupMonitors();

			RemoveInvalidQueues();
			if (Collector.GetInstance().State == CollectorState.Collecting)
				SetQueueMonitors();

			Logger.Log(Level.Verbose, "Node {0}. Loaded a total of {1} MiTAI queues and {2} Ring Groups", m_id, m_queues.Count, m_RingGroups.Count);
		}

		protected void LoadExtns()
		{
			InvalidateExtns();
			try
			{
				if (IsConfiguredForMitaiExtnMonitoring)
				{
					var extensionRows = GetExtensionRows();
					var skipped = 0;
					foreach (DSYourSite.tblConfig_ExtensionRow extensionRow in extensionRows)
					{
						if (extensionRow.isActive && extensionRow.IsRealTime)
						{
							// Non-monitorable IVR types are skipped outright; since they stay
							// invalid, any existing entry for them is removed.
							if (IsNonMonitorableIVRPort((ExtensionType)extensionRow.FKExtensionType))
							{
								skipped++;
								continue;
							}

							// Monitorable IVR types are forced MiTAI-enabled on the row before
							// LoadAttributes reads it.
							if (IsMonitorableIVRPort((ExtensionType)extensionRow.FKExtensionType))
							{
								extensionRow.IsEnabledForMitai = true;
							}

							// Extensions are keyed by reporting number; an existing object is
							// updated in place.
							if (m_Extns.ContainsKey(extensionRow.Reporting))
							{
								CollectorDevice extn = m_Extns[extensionRow.Reporting];
								extn.Valid = true;
								extn.LoadAttributes(extensionRow);
							}
							else
							{
								CollectorDevice extn = new CollectorDevice(m_id);
								m_Extns[extensionRow.Reporting] = extn;
								extn.LoadAttributes(extensionRow);
								Logger.Log(Level.Confidential, "Detected new extension [{0}] added to Yoursite", extn);
							}
						}
						else
						{
							skipped++;
						}
					}

					Logger.Log(Level.Verbose, "Node {0}. {1} extensions out of {2} are skipped for monitoring", m_id, skipped, extensionRows.Count());
				}
				else if (m_Extns.Count > 0)
				{
					// In this branch the logged flag is always false, because extension monitoring
					// is off only when device monitors are disabled.
					Logger.Log(Level.Verbose, "Node {0}. All extensions are skipped for monitoring due to: {1}", m_id, !DeviceMonitorsDisabled);
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode LoadExtns {0}", e); }

			RemoveInvalidExtns();
			if (Collector.GetInstance().State == CollectorState.Collecting)
				SetExtnMonitors();

			Logger.Log(Level.Verbose, "Node {0}. Loaded a total of {1} MiTAI extensions", m_id, m_Extns.Count);
		}

		protected void LoadAgents()
		{
			InvalidateAgents();

			try
			{
				// load for hotdeskers
				if (IsConfiguredForMitaiAgentMonitoring)
				{
					// Agent rows fill m_Agents keyed by reporting number, with the same reuse and
					// skip rules as extensions.
					var agentRows = GetAgentRows();
					var skipped = 0;
					foreach (DSYourSite.tblConfig_AgentRow agentRow in agentRows)
					{
						if (agentRow.isActive && agentRow.IsRealTime)
						{
							if (m_Agents.ContainsKey(agentRow.Reporting))
							{
								var agent = (CollectorDevice)m_Agents[agentRow.Reporting];
								agent.Valid = true;
								agent.LoadAttributes(agentRow);
							}
							else
							{
								CollectorDevice agent = new CollectorDevice(m_id);
								m_Agents[agentRow.Reporting] = agent;
								agent.LoadAttributes(agentRow);
								Logger.Log(Level.Confidential, "Detected new hotdesking agent [{0}] added to Yoursite", agent);
							}
						}
						else
						{
							skipped++;
						}
					}

					Logger.Log(Level.Verbose, "Node {0}. {1} agents out of {2} are skipped for monitoring", m_id, skipped, agentRows.Count());
				}
				else if (m_Agents.Count > 0)
				{
					Logger.Log(Level.Verbose, "Node {0}. All agents are skipped for monitoring due to: {1} AND {2} AND {3}",
						m_id, IsInteractive, IsHotdesking, !DeviceMonitorsDisabled);
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode LoadAgents {0}", e); }

			RemoveInvalidAgents();
			if (Collector.GetInstance().State == CollectorState.Collecting)
				SetAgentMonitors();
			
			Logger.Log(Level.Verbose, "Node {0}. Loaded a total of {1} MiTAI hotdesking agents", m_id, m_Agents.Count);
		}

		protected void LoadTrunks()
		{
			InvalidateTrunks();
			try
			{
				// Trunk rows are read only when trunk monitoring is configured; otherwise every
				// trunk stays invalid and is removed below.
				if (IsConfiguredForMitaiTrunkMonitoring)
				{
					var trunkRows = GetTrunkRows();
					foreach (var trunkRow in trunkRows)
					{
						if (m_Trunks.ContainsKey(trunkRow.Reporting))
						{
							var trunk = (CollectorDevice)m_Trunks[trunkRow.Reporting];
							trunk.Valid = true;
							trunk.LoadAttributes(trunkRow);
						}
						else
						{
							CollectorDevice trunk = new CollectorDevice(m_id);
							m_Trunks[trunkRow.Reporting] = trunk;
							trunk.LoadAttributes(trunkRow);
							Logger.Log(Level.Confidential, "Detected new trunk [{0}] added to Yoursite", trunk);
						}
					}
				}
			}
			catch (Exception e) { Logger.Log(Level.Critical, "MiTAINode LoadTrunks {0}", e); }

			RemoveInvalidTrunks();

			if (Collector.GetInstance().State == CollectorState.Collecting)
				SetTrunkMonitors();
			
			Logger.Log(Level.Confidential, "Node {0}. Loaded a total of {1} MiTAI trunks", m_id, m_Trunks.Count);
		}

		/// <summary>
		/// Each Invalidate method clears Valid on every entry of one map, which is the mark step of
		/// the loads' mark-and-sweep.
		/// </summary>
		protected void InvalidateTrunks()
		{
			foreach (CollectorDevice trunk in m_Trunks.Values)
			{
				trunk.Valid = false;
			}
		}

		protected void InvalidateQueues()
		{
			foreach (CollectorQueue queue in m_queues.Values)
			{
				((MitaiCollectorQueue)queue).Valid = false;
			}
		}

		protected void InvalidateExtns()
		{
			foreach (CollectorDevice extn in m_Extns.Values)
			{
				extn.Valid = false;
			}
		}

		protected void InvalidateAgents()
		{
			foreach (CollectorDevice agent in m_Agents.Values)
			{
				agent.Valid = false;
			}
		}

		protected void InvalidateRingGroups()
		{
			foreach (CollectorDevice device in m_RingGroups.Values)
			{
				device.Valid = false;
			}
		}

		/// <summary>
		/// Invalid entries are gathered first and removed afterwards, because removing from a
		/// dictionary while enumerating its Values throws InvalidOperationException.
		/// </summary>
		protected void RemoveInvalidQueues()
		{
			List<MitaiCollectorQueue> queuesToRemove = null;
			foreach (MitaiCollectorQueue queue in m_queues.Values)
			{
				if (!queue.Valid)
				{
					if (queuesToRemove == null)
						queuesToRemove = new List<MitaiCollectorQueue>();
					queuesToRemove.Add(queue);
				}
			}

			if (queuesToRemove != null)
			{
				foreach (MitaiCollectorQueue queue in queuesToRemove)
				{
					// Queues are removed by Dialable, the key LoadQueues stores them under.
					m_queues.Remove(queue.Dialable);
					// A monitor still set on a dropped queue is removed from the link only when
					// connected; otherwise the object is simply discarded.
					if (IsConnectedToMitai && queue.IsPathMonitorSet)
						m_mitaiStream.RemoveQueueMonitor(queue);
				}
			}
		}

		protected void RemoveInvalidExtns()
		{
			List<CollectorDevice> extnsToRemove = null;
			foreach (CollectorDevice extn in m_Extns.Values)
			{
				if (!extn.Valid)
				{
					if (extnsToRemove == null)
						extnsToRemove = new List<CollectorDevice>();
					extnsToRemove.Add(extn);
				}
			}

			if (extnsToRemove != null)
			{
				foreach (CollectorDevice extn in extnsToRemove)
				{
					m_Extns.Remove(extn.ID);
					if (IsConnectedToMitai && extn.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(extn);
				}
			}
		}

		protected void RemoveInvalidAgents()
		{
			List<CollectorDevice> agentsToRemove = null;
			foreach (CollectorDevice agent in m_Agents.Values)
			{
				if (!agent.Valid)
				{
					if (agentsToRemove == null)
						agentsToRemove = new List<CollectorDevice>();
					agentsToRemove.Add(agent);
				}
			}

			if (agentsToRemove != null)
			{
				foreach (CollectorDevice agent in agentsToRemove)
				{
					m_Agents.Remove(agent.ID);
					if (IsConnectedToMitai && agent.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(agent);
				}
			}
		}

		protected void RemoveInvalidTrunks()
		{
			List<CollectorDevice> trunksToRemove = null;
			foreach (CollectorDevice trunk in m_Trunks.Values)
			{
				if (!trunk.Valid)
				{
					if (trunksToRemove == null)
						trunksToRemove = new List<CollectorDevice>();
					trunksToRemove.Add(trunk);
				}
			}

			if (trunksToRemove != null)
			{
				foreach (CollectorDevice trunk in trunksToRemove)
				{
					m_Trunks.Remove(trunk.ID);
					if (IsConnectedToMitai && trunk.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(trunk);
				}
			}
		}

		protected void RemoveInvalidRingGroups()
		{
			List<CollectorDevice> deviceToRemove = null;
			foreach (CollectorDevice device in m_RingGroups.Values)
			{
				if (!device.Valid)
				{
					if (deviceToRemove == null)
						deviceToRemove = new List<CollectorDevice>();
					deviceToRemove.Add(device);
				}
			}

			if (deviceToRemove != null)
			{
				foreach (CollectorDevice device in deviceToRemove)
				{
					m_RingGroups.Remove(device.ID);
					if (IsConnectedToMitai && device.IsMonitorSet)
						m_mitaiStream.RemoveDNMonitor(device);
				}
			}
		}

		/// <summary>
		/// A new stream is built when none exists or the connection string has changed (for example
		/// after LoadConfig derived a different host), and the old stream is disconnected first.
		/// Connect is then called every time, on a reused stream as well.
		/// </summary>
		protected void InitMitaiCollector()
		{
			if (ShouldConnectToMitai)
			{
				if (m_mitaiStream == null || m_mitaiStream.ConnectionString != MitaiConnectionString)
				{
					if (m_mitaiStream != null)
						m_mitaiStream.Disconnect();
					m_mitaiStream = new MitaiCollectorStream(GetDataMgr(StreamTypes.ACD), MitaiConnectionString);
                    // A new stream gets the hotdesking setting here, because the IsHotdesking
                    // setter only reaches a stream that already exists.
                    m_mitaiStream.SetHotdesking();
				}
				m_mitaiStream.Connect();
			}
		}

		/// <summary>
		/// For example, an ACD string of the form tcp;host:port gives host:5320; in ACD simulation
		/// the string stays empty.
		/// </summary>
		protected void SetMitaiConfigString(int port)
		{
			MitaiConnectionString = string.Empty;
			if (!m_bSimulation)
			{
				int protocolSeparator = m_AcdConnectionString.IndexOf(";");
				// The protocol is compared case-insensitively, so a TCP prefix also matches; no
				// semicolon or any other protocol leaves the string empty.
				if (protocolSeparator >= 0 && m_AcdConnectionString.Substring(0, protocolSeparator).ToLower().Equals("tcp"))
				{
					string[] hostAndPort = m_AcdConnectionString.Substring(protocolSeparator + 1).Split(":".ToCharArray());
					// If no colon follows the host, the string stays empty.
					if (hostAndPort.Length >= 2)
					{
						string host = hostAndPort[0];
						MitaiConnectionString = string.Format("{0}:{1}", host, port);
					}
				}
			}
		}

		/// <summary>
		/// Advances m_ACDTime by the elapsed wall time once at least a second has passed. For
		/// example, a last pulse 1.4 s ago adds 1.4 s and restarts the count, while 0.6 s ago
		/// changes nothing, so fractions accumulate rather than being dropped.
		/// </summary>
		protected void PulseACDTime()
		{
			DateTime dtNow = DateTime.Now;
			TimeSpan pulse = dtNow - m_dtLastACDTimePulse;
			if (pulse >= TimeSpan.FromSeconds(1))
			{
				m_dtLastACDTimePulse = dtNow;
				m_ACDTime = m_ACDTime.Add(pulse);
				if (IsConnectedToMitai)
					m_mitaiStream.SetClock(new TimeSpan(m_ACDTime.Hour, m_ACDTime.Minute, m_ACDTime.Second));
			}
		}

		protected void SetMonitorThreshold()
		{
			// One second per loaded device, never below one hour: 500 devices give 3600 s, and
			// 5000 devices give 5000 s, about 83 minutes.
			m_tsMonitorCheckThreshold = TimeSpan.FromSeconds(System.Math.Max(3600, (m_queues.Count + m_Extns.Count + m_Agents.Count + m_RingGroups.Count)));
		}

		protected void LogNumberOfMiTAIMonitorsSet()
		{
			// Uses the same threshold as the monitor re-set pass but keeps its own stamp.
			if ((Utility.Now - m_dtLastMiTAIMonitorCountCheck) > m_tsMonitorCheckThreshold)
			{
				m_dtLastMiTAIMonitorCountCheck = Utility.Now;

				LogMiTAIMonitorCount();
				LogDevicesMissingMiTAIMonitors();
			}
		}

		private void LogMiTAIMonitorCount()
		{
			var numberOfMonitorsSet = m_mitaiStream.NumberOfMonitorsSet;
			var actualMaxMiTAIMonitors = m_mitaiStream.ActualMaxMiTAIMonitors;

			// A count equal to the maximum is still logged as acceptable.
			if (numberOfMonitorsSet <= actualMaxMiTAIMonitors)
			{
				Logger.Log(Level.Verbose, "Number of MiTAI monitors set for node {0} is {1}. " + "This count is acceptable as it is within the configured maximum allowable count of {2} monitors", m_id, numberOfMonitorsSet, actualMaxMiTAIMonitors);
			}
			else
			{
				Logger.Log(Level.Critical, "Number of MiTAI monitors set for node {0} is {1}. " + "This count exceeds the configured maximum allowable count of {2} monitors", m_id, numberOfMonitorsSet, actualMaxMiTAIMonitors);
			}
		}

		private void LogDevicesMissingMiTAIMonitors()
		{
			var devicesMissingMonitors = new List<CollectorDevice>();
			var pathsMissingMonitors = new List<CollectorQueue>();

			// Every map entry without a monitor is listed, whether or not it is configured for
			// monitoring; entries are sorted by ID and printed through their ToString.
			devicesMissingMonitors.AddRange(m_Extns.Values.Where(device => !device.IsMonitorSet).ToList().OrderBy(device => device.ID));
			if (devicesMissingMonitors.Count > 0)
			{
				Logger.Log(Level.Warning, new Token("MitaiNodeMissingMonitors"), 
					"The following extensions on node {0} should have MiTAI monitors but currently don't: {1}",
					Id, 
					string.Join(", ", devicesMissingMonitors));
				devicesMissingMonitors.Clear();
			}

			devicesMissingMonitors.AddRange(m_Agents.Values.Where(device => !device.IsMonitorSet).ToList().OrderBy(device => device.ID));
			if (devicesMissingMonitors.Count > 0)
			{
				Logger.Log(Level.Warning, new Token("MitaiNodeMissingMonitors"), 
					"The following agents on node {0} should have MiTAI monitors but currently don't: {1}",
					Id, 
					string.Join(", ", devicesMissingMonitors));
				devicesMissingMonitors.Clear();
			}

			devicesMissingMonitors.AddRange(m_RingGroups.Values.Where(device => !device.IsMonitorSet).ToList().OrderBy(device => device.ID));
			if (devicesMissingMonitors.Count > 0)
			{
				Logger.Log(Level.Warning, new Token("MitaiNodeMissingMonitors"), 
					"The following ring groups on node {0} should have MiTAI monitors but currently don't: {1}",
					Id, 
					string.Join(", ", devicesMissingMonitors));
				devicesMissingMonitors.Clear();
			}

			// Queues are judged by their path monitor flag rather than IsMonitorSet.
			pathsMissingMonitors.AddRange(m_queues.Values.Cast<MitaiCollectorQueue>().Where(device => !device.IsPathMonitorSet).ToList().OrderBy(device => device.ID));
			if (pathsMissingMonitors.Count > 0)
			{
				Logger.Log(Level.Warning, new Token("MitaiNodeMissingMonitors"), 
					"The following queues on node {0} should have MiTAI monitors but currently don't: {1}",
					Id, 
					string.Join(", ", pathsMissingMonitors));
				pathsMissingMonitors.Clear();
			}
		}

		/// <summary>
		/// Same guard as QueryAllQueues, applied to a single queue.
		/// </summary>
		protected void QueryQueue(MitaiCollectorQueue queue)
		{
			if (IsInteractive && IsConnectedToMitai)
				m_mitaiStream.QueryQueue(queue);
		}

		public override void ProcessDeviceStateQuery(DeviceStateQueryMsg msg)
		{
			if (msg.DeviceFamily == DeviceFamily.Queue) 
				QueryQueueById(msg.DeviceDN);
			else if (msg.DeviceFamily == DeviceFamily.Extension) 
			{
				// Extension queries need only an existing stream, not a live link.
				if (m_mitaiStream != null)
					m_mitaiStream.QueryExtensionState(msg.DeviceDN);
			}
			else 
				Logger.Log(Level.Warning, "Querying devices of type {0} is not currently supported", msg.DeviceFamily);
		}

		/// <summary>
		/// Scans the queues linearly by ID and queries the first match; an unknown DN does nothing.
		/// </summary>
		private void QueryQueueById(string queueDn)
		{
			if (!IsInteractive || !IsConnectedToMitai)
				return;

			foreach (var mitaiCollectorQueue in m_queues.Values.Cast<MitaiCollectorQueue>())
			{
				if (mitaiCollectorQueue.ID == queueDn)
				{
					m_mitaiStream.QueryQueue(mitaiCollectorQueue);
					return;
				}
			}
		}

		/// <summary>
		/// LoadExtns skips these four extension types entirely.
		/// </summary>
		private bool IsNonMonitorableIVRPort(ExtensionType extnType)
		{
			return extnType == ExtensionType.Hotline || extnType == ExtensionType.MailboxAdmin || extnType == ExtensionType.OutboundDial || extnType == ExtensionType.GotoIVR;
		}

		private bool IsMonitorableIVRPort(ExtensionType extnType)
		{
			return extnType == ExtensionType.VoicemailTaggedMessage ||
					extnType == ExtensionType.VoicemailTransferOnBusy ||
					extnType == ExtensionType.VoicemailSubscriberPort;
		}

		/// <summary>
		/// Removes monitors for each device family whose configuration property is now false,
		/// checking the families in the same order SetAllMonitors sets them.
		/// </summary>
		public void RemoveUnconfiguredMonitors()
		{
			if (!IsConfiguredForMitaiTrunkMonitoring)
			{
				RemoveTrunkMonitors();
			}

			if (!IsConfiguredForMitaiPathMonitoring)
			{
				RemoveQueueMonitors();
			}

			if (!IsConfiguredForMitaiAgentMonitoring)
			{
				RemoveAgentMonitors();
			}

			if (!IsConfiguredForMitaiRingGroupMonitoring)
			{
				RemoveRingGroupMonitors();
			}

			if (!IsConfiguredForMitaiExtnMonitoring)
			{
				RemoveExtnMonitors();
			}
		}

		#endregion
	}
}
