/*
 * Represents one media server node. It holds the node's configuration flags, the maps from
 * reporting numbers to its agents, extensions, trunks, DNIS entries, queues and agent groups, and
 * the state of the alarms it raises about devices. Load runs after the base device load and copies
 * settings from this node's configuration row. For most settings it uses the first per-node
 * attribute table that has a row for the node. The Check…ExistenceInDSYoursite helpers decide
 * whether a reporting number counts as missing or historical. AuditDevicesAlarm marks tracked
 * entries for clearing from the configuration tables, and UpdateDevicesAlarms posts the raises and
 * clears under a shared lock. Setting ACDTime also shifts the relative ACD time of the other voice
 * media servers, and PulseTime passes elapsed seconds on to every queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.IVR;
using jaltaRen.Configuration.BusinessObjects.SIP;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Monitoring.Client.Alarms;
using Microsoft.Win32;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// A MediaServer is a "subclass" of a device. It represents the switch or other media server that we connect to.
    /// </summary>
    public class MediaServer : Device, IMedia
    {

        /// <summary>
        /// Filled from the node row's IP address at the end of a successful Load, and empty until
        /// then.
        /// </summary>
        protected string m_IPAddress = string.Empty;
        /// <summary>
        /// Set only by the last attribute-table branch in Load, when its row has a gateway ID.
        /// Otherwise it stays empty.
        /// </summary>
        protected string m_GatewayID = string.Empty;
        public string IPAddress => m_IPAddress;
        public string GatewayID => m_GatewayID;

        /// <summary>
        /// The base class never reports presence support. Derived servers can override this.
        /// </summary>
        public virtual bool SupportsPresence
        {
            get { return false; }
        }

        /// <summary>
        /// Reset to empty by InitializeMissingDevicesMaps. Nothing in this class reads or writes it
        /// otherwise.
        /// </summary>
        public string LastMissingDevicesAlarmString { get; set; }

        /// <summary>
        /// Returns the live map, not a copy. Changes made through it are what UpdateDevicesAlarms
        /// later acts on.
        /// </summary>
        public Dictionary<DeviceTypes, Dictionary<string, AlarmState>> MissingDevicesInUse
        {
            get { return m_MissingDevicesInUse; }
        }

        public string LastHistoricalDevicesAlarmString { get; set; }
        /// <summary>
        /// Same shape as MissingDevicesInUse, but it tracks devices that are configured as
        /// historical or not real-time.
        /// </summary>
        public Dictionary<DeviceTypes, Dictionary<string, AlarmState>> HistoricalDevicesInUse
        {
            get { return m_HistoricalDevicesInUse; }
        }

        private readonly Dictionary<string, Agent> m_Agents;  // maps Reporting DNs to Agents.
        private readonly Dictionary<string, Extn> m_Extns;  // maps Reporting DNs to Extns.
        private readonly Dictionary<string, Trunk> m_Trunks;  // maps trunk ids to Trunk objects.
        private readonly Dictionary<string, DNISDigits> m_DNISs; // maps dnis objects to dnis keys.
        private readonly Dictionary<string, Queue> m_Queues; // maps queues to queue keys.
        private readonly Dictionary<string, AgentGrp> m_AgentGroups; // maps agent groups to agent group keys.

        /// <summary>
        /// Keyed by device ID. AddAutoAttendant keeps the first device registered under an ID.
        /// </summary>
        private readonly Dictionary<string, Device> m_AutoAttendants;
        private readonly Dictionary<string, Device> m_AttendantConsoles;

        // routing numbers mapped to devices
        public Dictionary<string, Agent> Agents
        {
            get { return m_Agents; }
        }

        public Dictionary<string, Extn> Extns
        {
            get { return m_Extns; }
        }

        public Dictionary<string, Trunk> Trunks
        {
            get { return m_Trunks; }
        }

        public Dictionary<string, DNISDigits> DNISs
        {
            get { return m_DNISs; }
        }

        public Dictionary<string, Queue> Queues
        {
            get { return m_Queues; }
        }

        public Dictionary<string, AgentGrp> AgentGroups
        {
            get { return m_AgentGroups; }
        }

        /// <summary>
        /// Load can assign this twice, once in its first try block and once after the cluster
        /// lookup. Both assignments read the same column, so they give the same plan.
        /// </summary>
        private CarrierPlan m_CarrierPlan;
        public CarrierPlan DefaultCarrierPlan
        {
            get { return m_CarrierPlan; }
            set { m_CarrierPlan = value; }
        }

        private bool m_IsSMDRTraceEnabled;
        public bool IsSMDRTraceEnabled
        {
            get { return m_IsSMDRTraceEnabled; }
            set { m_IsSMDRTraceEnabled = value; }
        }

        private bool m_IgnoreSecondaryLineActivity;
        public bool IgnoreSecondaryLineActivity
        {
            get { return m_IgnoreSecondaryLineActivity; }
            set { m_IgnoreSecondaryLineActivity = value; }
        }

        /// <summary>
        /// Load resets this to false before checking the attribute tables. Only the first table
        /// kind found can turn it on.
        /// </summary>
        private bool m_CalcRinging;
        public bool CalcRinging
        {
            get { return m_CalcRinging; }
            set { m_CalcRinging = value; }
        }

        private bool m_CreditNonAnsweredOutboundCalls;
        public bool CreditNonAnsweredOutboundCalls
        {
            get { return m_CreditNonAnsweredOutboundCalls; }
            set { m_CreditNonAnsweredOutboundCalls = value; }
        }

        protected string m_ClusterID;
        public string ClusterID
        {
            get { return m_ClusterID; }
        }

        protected string m_ClusterIDDigits;
        public string ClusterIDDigits
        {
            get { return m_ClusterIDDigits; }
        }

        private Cluster m_Cluster;
        public Cluster Cluster
        {
            get { return m_Cluster; }
        }

        private Guid m_FKSite;
        public Guid FKSite
        {
            get { return m_FKSite; }
            set { m_FKSite = value; }
        }

        /// <summary>
        /// Cast directly from the node row's FKNodeType integer during Load.
        /// </summary>
        protected NodeTypes m_NodeType;

        public NodeTypes NodeType
        {
            get { return m_NodeType; }
        }

        public virtual bool Is24HourEnabled { get; set; }

        /// <summary>
        /// Defaults to 60 in the constructor. When the node row is found, Load overwrites it with
        /// that row's value.
        /// </summary>
        private int m_AgentRingingStateTime;
        public int AgentRingingStateTime
        {
            get { return m_AgentRingingStateTime; }
            set { m_AgentRingingStateTime = value; }
        }

        protected bool m_LifeCycleReportingEnabled;
        public bool LifeCycleReportingEnabled
        {
            get { return m_LifeCycleReportingEnabled; }
            set { m_LifeCycleReportingEnabled = value; }
        }

        protected bool m_DoesMkbDndStartOnlyAfterCallIsOver;

        public bool DoesMkbDndStartOnlyAfterCallIsOver
        {
            get { return m_DoesMkbDndStartOnlyAfterCallIsOver; }
        }


        /// <summary>
        /// Read only from the first attribute table kind. A zero value is kept as it is, but Load
        /// logs a warning about it.
        /// </summary>
        private int m_MaxWorktimerSeconds;
        public int MaxWorktimerSeconds
        {
            get { return m_MaxWorktimerSeconds; }
            set { m_MaxWorktimerSeconds = value; }
        }

        public bool IsLicensedForCallAccounting
        {
            get { return m_IsLicensedForCallAccounting; }
            set { m_IsLicensedForCallAccounting = value; }
        }

        private bool m_IsLicensedForCallAccounting;

        /// <summary>
        /// Load forces this to true for four node types. For other types it copies the row's value
        /// only when that column is not null.
        /// </summary>
        public bool IsLicensedForVoice
        {
            get { return m_IsLicensedForVoice; }
            set { m_IsLicensedForVoice = value; }
        }

        private bool m_IsLicensedForVoice;

        /// <summary>
        /// Each map goes from device type to reporting number to AlarmState. Both maps are built
        /// with the same six device types, so indexing by those types never throws.
        /// </summary>
        protected Dictionary<DeviceTypes, Dictionary<string, AlarmState>> m_MissingDevicesInUse;
        protected Dictionary<DeviceTypes, Dictionary<string, AlarmState>> m_HistoricalDevicesInUse;

        /// <summary>
        /// Pairs of alarm identifier and detail text. The audit methods remove pairs once their
        /// condition is resolved, and RaisedAlarmListContains checks only the identifier part.
        /// </summary>
        protected List<Tuple<Guid, string>> m_RaisedAlarmList;       

        /// <summary>
        /// Creates all the device maps up front, so the getters never return null. The arguments
        /// are passed to the base as a MediaServer device.
        /// </summary>
        public MediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.MediaServer, pKey, null, iD, name, deviceMgr)
        {
            // Time data is created per server and backs the ACDTime, SMDRTime and TimeData
            // properties.
            PBXTimeData = new VoiceMediaServerTimeData(deviceMgr);

            m_Agents = new Dictionary<string, Agent>();
            m_Extns = new Dictionary<string, Extn>();
            m_Trunks = new Dictionary<string, Trunk>();
            m_DNISs = new Dictionary<string, DNISDigits>();
            m_Queues = new Dictionary<string, Queue>();
            m_AgentGroups = new Dictionary<string, AgentGrp>();
            m_AttendantConsoles = new Dictionary<string, Device>();
            m_AutoAttendants = new Dictionary<string, Device>();
            m_RaisedAlarmList = new List<Tuple<Guid, string>>();

            // Default ringing-state time, in effect until Load reads the node row.
            m_AgentRingingStateTime = 60;

            m_LifeCycleReportingEnabled = false;

            m_IsLicensedForCallAccounting = false;
            m_IsLicensedForVoice = false;

            // The lock object must exist before InitializeMissingDevicesMaps runs below, because
            // that method locks on it. Locking on a null reference would throw.
            m_SerializeLock = new Object();

            // The IVR provider is tied to this server's PKey, so the key must already be set by
            // the base constructor.
            IvrCallDataProvider = new IVRCallDataProvider(this.PKey, deviceMgr);

            m_AccessCode = string.Empty;

            InitializeMissingDevicesMaps();
        }

        private readonly Object m_SerializeLock;

        /// <summary>
        /// The last ACD time accepted by UpdateRelativeACDTime. It starts at DateTime.MinValue, and
        /// that value means no time has been received yet.
        /// </summary>
        protected DateTime m_relativeACDTime;

        /// <summary>
        /// Is called after the DataRow for a particular device is set.
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The node row is read only if the base load succeeds. Either way, MediaServer is set
            // to this object and the base result is returned.
            bool rc = base.Load();

            if (rc)
            {
                // If no configuration row exists for this key, every node-level setting keeps its
                // constructor default.
                tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(PKey);
                if (nodeRow != null)
                {
                    // Failures here are logged as errors and do not stop the later blocks.
                    // Settings already assigned before the failure are kept.
                    try
                    {
                        if (!nodeRow.IsNull("CallCosting_DefaultCarrierPlanID"))
                            DefaultCarrierPlan = DeviceManager.GetCarrierPlan(nodeRow.CallCosting_DefaultCarrierPlanID);
                        // Read from the same row as the carrier plan. If the carrier plan lookup
                        // throws, the node type is not set.
                        m_NodeType = (NodeTypes)nodeRow.FKNodeType;

                        IgnoreSecondaryLineActivity = nodeRow.IgnoreAllAgentSecondaryLines;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
                    }

                    // The historical flag, the ringing and cluster values and the trace, credit
                    // and 24-hour flags all load here. The attribute tables are tried in a fixed
                    // order, and only the first one with a row for this node applies.
                    try
                    {
                        this.IsHistorical = nodeRow.IsHistorical;

                        this.CalcRinging = false;

                        // to start with
                        m_ClusterID = string.Empty;
                        m_ClusterIDDigits = string.Empty;

                        IsSMDRTraceEnabled = nodeRow.IsTraceReportingEnabled;

                        CreditNonAnsweredOutboundCalls = nodeRow.DoCreditNonAnsOutboundCalls;

                        Is24HourEnabled = nodeRow.Is24HourEnabled;

                        m_DoesMkbDndStartOnlyAfterCallIsOver = nodeRow.MkbDndStartOnlyAfterCallIsOver;

                        // First table kind: ringing, cluster ID, cluster ID digits and the maximum
                        // work timer all come from its first row.
                        if (nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows().GetLength(0) > 0)
                        {
                            CalcRinging = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].CalcRingState;

                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].IsClusterIDNull())
                            {
                                m_ClusterID = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].ClusterID;
                            }

                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].IsClusterIdDigitsNull())
                            {
                                m_ClusterIDDigits = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].ClusterIdDigits;
                            }

                            m_MaxWorktimerSeconds = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows()[0].MaxWorkTimerSeconds;
                            // Zero is still stored. The warning only makes the setting visible in
                            // the log.
                            if (m_MaxWorktimerSeconds == 0)
                            {
                                Logger.Log(Level.WARNING, "MediaServer::Load - MaxWorkTimerSeconds is set to ZERO on media {0}", ID);
                            }
                        }
                        else if (nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows().GetLength(0) > 0)
                        {
                            // For this table kind and the next two, the cluster ID comes from the
                            // row but the cluster ID digits come from the registry, keyed by this
                            // server's ID.
                            CalcRinging = nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows()[0].CalcRingState;
                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows()[0].IsClusterIDNull())
                            {
                                m_ClusterID = nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows()[0].ClusterID;
                            }

                            // Load the cluster id digits from the registry for any SX-2000
                            m_ClusterIDDigits = GetSX2000ClusterIDDigits(ID);
                        }
                        else if (nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows().GetLength(0) > 0)
                        {

                            CalcRinging = nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows()[0].CalcRingState;
                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows()[0].IsClusterIDNull())
                            {
                                m_ClusterID = nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows()[0].ClusterID;
                            }

                            // Load the cluster id digits from the registry for any SX-2000              
                            m_ClusterIDDigits = GetSX2000ClusterIDDigits(ID);
                        }
                        else if (nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows().GetLength(0) > 0)
                        {
                            // This table kind has no ringing column, so CalcRinging keeps the
                            // false value set above.
                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows()[0].IsClusterIDNull())
                            {
                                m_ClusterID = nodeRow.GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows()[0].ClusterID;
                            }

                            // Load the cluster id digits from the registry for any SX-2000
                            m_ClusterIDDigits = GetSX2000ClusterIDDigits(ID);

                        }
                        else if (nodeRow.GettblEnterpriseConfig_Node_Attributes_Callator5000Rows().GetLength(0) > 0)
                        {
                            // Last table kind: ringing is always calculated, and the row can
                            // supply a gateway ID instead of a cluster ID.
                            CalcRinging = true;
                            
                            if (!nodeRow.GettblEnterpriseConfig_Node_Attributes_Callator5000Rows()[0].IsGatewayIDNull())
                            {
                                m_GatewayID = nodeRow.GettblEnterpriseConfig_Node_Attributes_Callator5000Rows()[0].GatewayID;
                            }
                        }
                        else
                        {
                            var foo = nodeRow.FKNodeType;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in this block is logged as a warning, and Load goes on
                        // with whatever values were already assigned.
                        Logger.Log(Level.WARNING, "Problem setting SMDR Trace Flag: {0} {1}", ex.Message, ex.StackTrace);
                    }

                    // A cluster is resolved first by device key. If no such device is registered,
                    // it is resolved through the cluster name table.
                    if (!nodeRow.IsFKClusterNameNull())
                    {
                        // look for a Cluster object under the name, someone could of created it before we found it in the database.
                        m_Cluster = DeviceManager.GetDeviceByPkey(nodeRow.FKClusterName) as Cluster;
                        // The device registered under this key may be missing or may not be a
                        // Cluster, because the as-cast gives null for a wrong type. In both cases
                        // the name lookup is tried next.
                        if (m_Cluster == null)
                        {
                            tblEnterprise_ClusterNameRow cnRow = Global.YoursiteDS.tblEnterprise_ClusterName.FindByPkey(nodeRow.FKClusterName);

                            if (cnRow != null && !string.IsNullOrEmpty(cnRow.Name))
                            {
                                // Used only when the name row exists and its name is not empty.
                                // Otherwise m_Cluster stays null.
                                m_Cluster = DeviceManager.GetCreateCluster(cnRow.Name);
                            }
                        }
                    }

                    // Runs outside the try blocks, so a lookup failure here propagates to the
                    // caller of Load.
                    if (!nodeRow.IsCallCosting_DefaultCarrierPlanIDNull())
                    {
                        m_CarrierPlan = DeviceManager.GetCarrierPlan(nodeRow.CallCosting_DefaultCarrierPlanID);
                    }

                    // When the column is null, the license flag keeps its earlier value, which is
                    // false from the constructor on the first load.
                    if (!nodeRow.IsIsLicensedForCallAccountingNull())
                    {
                        m_IsLicensedForCallAccounting = nodeRow.IsLicensedForCallAccounting;
                    }

                    // we can set these values according to the NodeRow data for 8500's, as well as any value previously assigned 
                    if ((nodeRow.FKNodeType == (int)jaltaRen.BAL.NodeTypes.Elderix8500 ||
                        nodeRow.FKNodeType == (int)jaltaRen.BAL.NodeTypes.Elderix8500x ||
                        nodeRow.FKNodeType == (int)jaltaRen.BAL.NodeTypes.UnifiedCommunications ||
                        nodeRow.FKNodeType == (int)jaltaRen.BAL.NodeTypes.Elderix8xx5Flex))
                    {
                        // These node types are treated as voice-licensed whatever the row's
                        // license column says.
                        m_IsLicensedForVoice = true;
                    }
                    else
                    {
                        if (!nodeRow.IsIsLicensedForVoiceNull())
                        {
                            m_IsLicensedForVoice = nodeRow.IsLicensedForVoice;
                        }
                    }

                    // Read from the row on every successful Load. The setter is private, so only
                    // Load changes it.
                    CloudlinkEnabled = nodeRow.CloudlinkEnabled;

                    // Overwrites the constructor default of 60 with the configured value, which
                    // can be any integer the row holds.
                    m_AgentRingingStateTime = nodeRow.AgentRingingStateTime;

                    // Assigned directly from the row, so a null value in this column would make
                    // the typed accessor throw here.
                    this.m_IPAddress = nodeRow.IPAddress;
                }
            }

            // Set even when the base load fails, so the device always points at itself as its
            // media server.
            MediaServer = this;

            return rc;
        }

        /// <summary>
        /// Reads the digits stored in the registry under a value named after the media ID. The key
        /// is opened in the 32-bit registry view.
        /// </summary>
        private string GetSX2000ClusterIDDigits(string mediaID)
        {
            string rval = string.Empty;

            try
            {
                RegistryKey rk = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\SX2000ClusterDigits");
                if (rk != null)
                {
                    // If the key exists but has no value with this name, GetValue returns null and
                    // ToString throws. The catch below then turns that into an empty string.
                    rval = rk.GetValue(mediaID).ToString();
                }
            }
            catch
            {
                // Any registry failure gives an empty string, the same result as a missing key.
                rval = string.Empty;
            }

            return rval;
        }


        /// <summary>
        /// Runs the per-device audit only when the global auditing setting is on. The agent group
        /// map is not included.
        /// </summary>
        public void AuditDevices()
        {
            if (StatisticGlobal.Settings.PerformStatAuditing)
            {
                AuditDevices(m_Agents);
                AuditDevices(m_Extns);
                AuditDevices(m_Queues);
                AuditDevices(m_Trunks);
                AuditDevices(m_DNISs);
            }
        }

        //Trigger alarms
        public void AuditMediaServerAlarms(bool forceSend)
        {
            // The order is fixed: device alarms first, then the clears for the second-line,
            // 24-hour and uncosted-extension alarms. Only the device alarms can raise anything
            // here.
            AuditDevicesAlarm(forceSend);
            AuditSecondLineAlarm();
            AuditOperates24HourAlarm();

            // Just check if there are extensions with outbound activity that have costing turned off.  If so, raise an alarm.
            AuditUncostedExtnWithOutboundActivity();
        }

        /// <summary>
        /// Selects this node's extension rows whose reporting number matches the detail of any
        /// tracked alarm, whatever that alarm's identifier. A costed extension then gets its
        /// outbound-activity alarm cleared and its tracked entry dropped.
        /// </summary>
        private void AuditUncostedExtnWithOutboundActivity()
        {
            // Get a list of all the Extensions in the system, 
            // check against the alarm list.  If there is an alarm, and the extension is Costed.
            // Then clear the alarm.

            foreach (tblConfig_ExtensionRow row in Global.YoursiteDS.tblConfig_Extension.Cast<tblConfig_ExtensionRow>().Where(row => PKey == row.FKNode && m_RaisedAlarmList.Any(item => (item.Item2 == row.Reporting))))
            {
                // Uncosted extensions are left alone, so their alarm stays raised and tracked.
                if (row.IsCosted)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "MediaServer {0} - AuditUncostedExtnWithOutboundActivity - clearing alarm for Extn : {1}",
                            ID, row.Reporting);
                    }
                    // The clear is posted with the reporting number as the detail, so it targets
                    // the alarm for this one extension.
                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MonitorExtensionOutboundCallActivity, PKey, false, row.Reporting, null);
                    // Only the outbound-activity entries for this number are removed. Entries with
                    // other identifiers that share the number are kept.
                    m_RaisedAlarmList.RemoveAll(item => item.Item1 == AlarmIdentifiers.MonitorExtensionOutboundCallActivity && item.Item2 == row.Reporting);
                }
            }
        }

        /// <summary>
        /// Clears the 24-hour alarm once the node row says 24-hour operation is enabled. If the row
        /// is missing or the flag is off, nothing happens.
        /// </summary>
        private void AuditOperates24HourAlarm()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "MediaServer {0} - AuditOperates24HourAlarm - Performing audit",
                    ID);
            }
            var nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(PKey);
            if (nodeRow != null)
            {
                if (nodeRow.Is24HourEnabled)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "MediaServer {0} - AuditOperates24HourAlarm - clearing alarm",
                            ID);
                    }
                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.Monitor24HourCallCentre, PKey, false, null, null);
                    // Removes every tracked 24-hour entry, because this alarm has no per-device
                    // detail.
                    m_RaisedAlarmList.RemoveAll(item => item.Item1 == AlarmIdentifiers.Monitor24HourCallCentre);
                }
            }
        }

        /// <summary>
        /// Clears the second-line alarm and its tracked entries when the node row says secondary
        /// lines are ignored. It never raises the alarm.
        /// </summary>
        private void AuditSecondLineAlarm()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "MediaServer {0} - AuditSecondLineAlarm - Performing audit",
                    ID);
            }
           
            // Scans the node table for rows whose key equals this server's key.
            foreach (var nodeRow in Global.YoursiteDS.tblEnterpriseConfig_Node.Cast<tblEnterpriseConfig_NodeRow>().Where(row => PKey == row.Pkey))
            {
                if (nodeRow.IgnoreAllAgentSecondaryLines)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "MediaServer {0} - AuditSecondLineAlarm - Clearing second line alarm",
                            ID);
                    }
                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled, PKey, false, null, null);
                    m_RaisedAlarmList.RemoveAll(item => item.Item1 == AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled);

                }
            }
        }

        /// <summary>
        /// Marks tracked missing and historical entries for clearing when their reporting number
        /// now has a configuration row. It then pushes alarm changes, but only when forceSend is
        /// true. With forceSend false, the entries stay marked as ClearMe until a later forced
        /// call.
        /// </summary>
        public void AuditDevicesAlarm(bool forceSend)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "MediaServer - AuditDevicesAlarm - Auditing the missing devices list - forcesend = {0}", forceSend);
            }
            // Times the whole audit for the debug log line at the end.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Agent and extension rows are matched against both the Agent and VoiceExtension keys.
            // A number tracked under either type is cleared when it is found in either table.
            var agentRows = Global.YoursiteDS.tblConfig_Agent.Cast<tblConfig_AgentRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting)) || (m_MissingDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting)));
            var extnRows = Global.YoursiteDS.tblConfig_Extension.Cast<tblConfig_ExtensionRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting)) || (m_MissingDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting)));
            var hgRows = Global.YoursiteDS.tblConfig_Queue.Cast<tblConfig_QueueRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.HuntGroup].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.HuntGroup].ContainsKey(row.Reporting)));
            var acdRows = Global.YoursiteDS.tblConfig_AccountCode.Cast<tblConfig_AccountCodeRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.AccountCode].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.AccountCode].ContainsKey(row.Reporting)));
            var mkbRows = Global.YoursiteDS.tblConfig_MakeBusyReasonCode.Cast<tblConfig_MakeBusyReasonCodeRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.MakeBusyReasonCode].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.MakeBusyReasonCode].ContainsKey(row.Reporting)));
            var dnisRows = Global.YoursiteDS.tblConfig_DNIS.Cast<tblConfig_DNISRow>().Where(row => (m_MissingDevicesInUse[DeviceTypes.DNIS].ContainsKey(row.Reporting)) || (m_HistoricalDevicesInUse[DeviceTypes.DNIS].ContainsKey(row.Reporting)));

            // Finding the row clears both missing entries. Historical entries are cleared only
            // when the agent row is marked real-time.
            foreach (var row in agentRows)
            {
                if (m_MissingDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting))
                {
                    m_MissingDevicesInUse[DeviceTypes.Agent][row.Reporting] = AlarmState.ClearMe;
                }
                if (m_MissingDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting))
                {
                    m_MissingDevicesInUse[DeviceTypes.VoiceExtension][row.Reporting] = AlarmState.ClearMe;
                }
                // An agent row that is still not real-time keeps its historical alarm.
                if (row.IsRealTime)
                {
                    if (m_HistoricalDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting))
                    {
                        m_HistoricalDevicesInUse[DeviceTypes.Agent][row.Reporting] = AlarmState.ClearMe;
                    }
                    if (m_HistoricalDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting))
                    {
                        m_HistoricalDevicesInUse[DeviceTypes.VoiceExtension][row.Reporting] = AlarmState.ClearMe;
                    }
                }
            }

            // Extension rows clear only missing entries. Historical entries for extensions are not
            // touched here.
            foreach (var row in extnRows)
            {
                if (m_MissingDevicesInUse[DeviceTypes.Agent].ContainsKey(row.Reporting))
                {
                    m_MissingDevicesInUse[DeviceTypes.Agent][row.Reporting] = AlarmState.ClearMe;
                }
                if (m_MissingDevicesInUse[DeviceTypes.VoiceExtension].ContainsKey(row.Reporting))
                {
                    m_MissingDevicesInUse[DeviceTypes.VoiceExtension][row.Reporting] = AlarmState.ClearMe;
                }
            }

            // For this loop and the three after it, a row may have matched only through the
            // historical map. The indexer then adds a ClearMe entry to the missing map, and the
            // next forced update posts a clear for it and removes it. The historical entry itself
            // is left unchanged.
            foreach (var row in hgRows)
            {
                m_MissingDevicesInUse[DeviceTypes.HuntGroup][row.Reporting] = AlarmState.ClearMe;
            }

            foreach (var row in acdRows)
            {
                m_MissingDevicesInUse[DeviceTypes.AccountCode][row.Reporting] = AlarmState.ClearMe;
            }

            foreach (var row in mkbRows)
            {
                m_MissingDevicesInUse[DeviceTypes.MakeBusyReasonCode][row.Reporting] = AlarmState.ClearMe; ;
            }

            foreach (var row in dnisRows)
            {
                m_MissingDevicesInUse[DeviceTypes.DNIS][row.Reporting] = AlarmState.ClearMe;
            }
            // Both maps are processed. The same flag forces both sends, so one false value skips
            // all alarm posting.
            UpdateDevicesAlarms(true, true, forceSend, forceSend);
            sw.Stop();
            if(Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "AuditDevicesAlarm execution for mediaserver [{0}] took {1}ms", PKey, sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Runs only when at least one force flag is true. RaiseMe entries post a raise and move to
        /// AlreadyRaised. ClearMe entries post a clear and are removed. AlreadyRaised entries are
        /// skipped, so no alarm is posted twice.
        /// </summary>
        protected void UpdateDevicesAlarms(bool updateMissing, bool updateHistorical, bool forceSendMissing, bool forceSendHistorical)
        {
            // Serializes alarm updates with InitializeMissingDevicesMaps, which replaces both maps
            // under the same lock.
            lock (m_SerializeLock)
            {
                if (forceSendMissing || forceSendHistorical)
                {
                    if (updateMissing)
                    {
                        // State changes are collected into lists and applied after the loops.
                        // Changing a dictionary while iterating over its Keys throws
                        // InvalidOperationException.
                        List<Tuple<DeviceTypes, string>> missingAlarmsToBeRemoved = new List<Tuple<DeviceTypes, string>>();
                        List<Tuple<DeviceTypes, string>> missingAlarmsToBeUpdateToAlreadyRaised = new List<Tuple<DeviceTypes, string>>();

                        foreach (DeviceTypes type in m_MissingDevicesInUse.Keys)
                        {
                            foreach (string reporting in m_MissingDevicesInUse[type].Keys)
                            {
                                // The alarm detail joins the type and the number. For example,
                                // DeviceTypes.Agent with reporting "2001" gives "Agent:2001", so
                                // the same number under two types makes two separate alarms.
                                string reportingTemp = string.Format("{0}:{1}", type.ToString(), reporting);
                                if (m_MissingDevicesInUse[type][reporting] == AlarmState.RaiseMe)
                                {
                                    if (Logger.ShouldLog(Level.DEBUG))
                                    {
                                        Logger.Log(Level.DEBUG, "MediaServer {0} - UpdateDevicesAlarms - setting MissingDevices Alarm : {1}",
                                         ID, reportingTemp);
                                    }
                                    // A raise sends the combined key both as the identifying
                                    // detail and as the display text.
                                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MissingDevices, PKey, true, reportingTemp, reportingTemp);
                                    missingAlarmsToBeUpdateToAlreadyRaised.Add(new Tuple<DeviceTypes, string>(type, reporting));
                                }
                                else if (m_MissingDevicesInUse[type][reporting] == AlarmState.ClearMe)
                                {
                                    if (Logger.ShouldLog(Level.DEBUG))
                                    {
                                        Logger.Log(Level.DEBUG, "MediaServer {0} - UpdateDevicesAlarms - clearing MissingDevices Alarm : {1}",
                                            ID, reportingTemp);
                                    }
                                    // A clear sends the same combined key with empty text, so it
                                    // matches the alarm raised for that key.
                                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MissingDevices, PKey, false, reportingTemp, string.Empty);
                                    missingAlarmsToBeRemoved.Add(new Tuple<DeviceTypes, string>(type, reporting));
                                }
                            }
                        }

                        // Applied only after both loops are done. The raise-then-mark order means
                        // a failed post leaves no partial state change.
                        UpdateMissingAlarmStateRaiseMeToAlreadyRaised(missingAlarmsToBeUpdateToAlreadyRaised);
                        RemoveMissingAlarmsWhenFound(missingAlarmsToBeRemoved);
                    }

                    if (updateHistorical)
                    {
                        List<Tuple<DeviceTypes, string>> HistoricalAlarmsToBeRemoved = new List<Tuple<DeviceTypes, string>>();
                        List<Tuple<DeviceTypes, string>> HistoricalAlarmsToBeUpdateToAlreadyRaised = new List<Tuple<DeviceTypes, string>>();
                        // Same state machine as the missing map, but it posts the
                        // historical-activity alarm identifier.
                        foreach (DeviceTypes type in m_HistoricalDevicesInUse.Keys)
                        {
                            foreach (string reporting in m_HistoricalDevicesInUse[type].Keys)
                            {
                                string reportingTemp = string.Format("{0}:{1}", type.ToString(), reporting);
                                if (m_HistoricalDevicesInUse[type][reporting] == AlarmState.RaiseMe)
                                {
                                    if (Logger.ShouldLog(Level.DEBUG))
                                    {
                                        Logger.Log(Level.DEBUG, "MediaServer {0} - UpdateDevicesAlarms - setting HistoricalDevices Alarm : {1}",
                                         ID, reportingTemp);
                                    }
                                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.HistoricalAgentActivity, PKey, true, reportingTemp, reportingTemp);
                                    HistoricalAlarmsToBeUpdateToAlreadyRaised.Add(new Tuple<DeviceTypes, string>(type, reporting));
                                }
                                else if (m_HistoricalDevicesInUse[type][reporting] == AlarmState.ClearMe)
                                {
                                    if (Logger.ShouldLog(Level.DEBUG))
                                    {
                                        Logger.Log(Level.DEBUG, "MediaServer {0} - UpdateDevicesAlarms - clearing HistoricalDevices Alarm : {1}",
                                            ID, reportingTemp);
                                    }
                                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.HistoricalAgentActivity, PKey, false, reportingTemp, string.Empty);
                                    HistoricalAlarmsToBeRemoved.Add(new Tuple<DeviceTypes, string>(type, reporting));
                                }
                            }
                        }
                        // Like the missing branch, these updates run after the iteration over the
                        // historical map has finished.
                        UpdateHistoricalAlarmStateRaiseMeToAlreadyRaised(HistoricalAlarmsToBeUpdateToAlreadyRaised);
                        RemoveHistoricalAlarmsWhenFound(HistoricalAlarmsToBeRemoved);
                    }
                }
            }
        }

        /// <summary>
        /// Every tuple came from the map under the same lock, so the indexer write only changes
        /// existing entries.
        /// </summary>
        private void UpdateHistoricalAlarmStateRaiseMeToAlreadyRaised(List<Tuple<DeviceTypes, string>> HistoricalAlarmsToBeUpdate)
        {
            foreach (var tuple in HistoricalAlarmsToBeUpdate) { m_HistoricalDevicesInUse[tuple.Item1][tuple.Item2] = AlarmState.AlreadyRaised; }
        }

        private void UpdateMissingAlarmStateRaiseMeToAlreadyRaised(List<Tuple<DeviceTypes, string>> MissingAlarmsToBeUpdate)
        {
            foreach (var tuple in MissingAlarmsToBeUpdate) { m_MissingDevicesInUse[tuple.Item1][tuple.Item2] = AlarmState.AlreadyRaised; }
        }

        /// <summary>
        /// Removing a key that is already gone is a no-op for Dictionary.Remove, so a duplicate
        /// tuple does no harm.
        /// </summary>
        private void RemoveHistoricalAlarmsWhenFound(List<Tuple<DeviceTypes, string>> MissingToBeRemoved)
        {
            foreach (var tuple in MissingToBeRemoved) { m_HistoricalDevicesInUse[tuple.Item1].Remove(tuple.Item2); }
        }

        private void RemoveMissingAlarmsWhenFound(List<Tuple<DeviceTypes, string>> MissingToBeRemoved)
        {
            foreach (var tuple in MissingToBeRemoved) { m_MissingDevicesInUse[tuple.Item1].Remove(tuple.Item2); }
        }

        /// <summary>
        /// Returns the system identification from the first SMDR options row for this node, or -1
        /// when this node has none.
        /// </summary>
        protected int GetSysIDFromConfig()
        {
            foreach (tblConfig_SMDROptionsRow row in Global.YoursiteDS.tblConfig_SMDROptions.Rows)
            {
                if (row.FKNode == PKey)
                {
                    return row.SystemIdentification;
                }
            }
            return -1;
        }
        /// <summary>
        /// Replaces both maps with fresh ones holding the six tracked device types, so any earlier
        /// entries and their states are discarded. The last-alarm strings are then reset outside
        /// the lock.
        /// </summary>
        protected void InitializeMissingDevicesMaps()
        {
            lock (m_SerializeLock)
            {
                // New dictionaries are assigned instead of clearing the old ones. A caller still
                // holding an old map through the public getters will not see these resets.
                m_MissingDevicesInUse = new Dictionary<DeviceTypes, Dictionary<string, AlarmState>>();
                m_HistoricalDevicesInUse = new Dictionary<DeviceTypes, Dictionary<string, AlarmState>>();

                //add a dictionary of alarm dictionaries for the devices that are monitored
                m_MissingDevicesInUse.Add(DeviceTypes.Agent, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.Agent, new Dictionary<string, AlarmState>());

                m_MissingDevicesInUse.Add(DeviceTypes.VoiceExtension, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.VoiceExtension, new Dictionary<string, AlarmState>());
                
                m_MissingDevicesInUse.Add(DeviceTypes.HuntGroup, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.HuntGroup, new Dictionary<string, AlarmState>());

                m_MissingDevicesInUse.Add(DeviceTypes.AccountCode, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.AccountCode, new Dictionary<string, AlarmState>());

                m_MissingDevicesInUse.Add(DeviceTypes.MakeBusyReasonCode, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.MakeBusyReasonCode, new Dictionary<string, AlarmState>());

                m_MissingDevicesInUse.Add(DeviceTypes.DNIS, new Dictionary<string, AlarmState>());
                m_HistoricalDevicesInUse.Add(DeviceTypes.DNIS, new Dictionary<string, AlarmState>());
            }           
            LastMissingDevicesAlarmString = string.Empty;
            LastHistoricalDevicesAlarmString = string.Empty;
        }

        /// <summary>
        /// An agent counts as configured only if it is found and was not created from the event
        /// stream. A configured agent is flagged historical if it is historical. An unknown or
        /// stream-created agent is flagged missing.
        /// </summary>
        protected void CheckAgentExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            Agent tempAgent = DeviceManager.GetAgentByReportingDN(ID, reporting);
            // The hunt-group, ring-group and queue checks below follow the same rule.
            if ((tempAgent != null) && (tempAgent.IsCreatedFromStream == false))
            {
                if (tempAgent.IsHistorical)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        protected void CheckHuntGroupExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            HuntGrp hg = DeviceManager.GetHuntGroup(ID, reporting);
            if ((hg != null) && (hg.IsCreatedFromStream == false))
            {
                if (hg.IsHistorical)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        protected void CheckRingGroupExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            var rg = DeviceManager.GetRingGroup(ID, reporting);
            if ((rg != null) && (rg.IsCreatedFromStream == false))
            {
                if (rg.IsHistorical)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        /// <summary>
        /// A configured extension is flagged historical when it is not real-time. Otherwise the
        /// number falls back to the agent lookup, and it is flagged missing only if it is neither a
        /// configured agent nor already tracked as a missing agent.
        /// </summary>
        protected void CheckExtnExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            Extn extn = DeviceManager.GetExtn(ID, reporting);
            if ((extn != null) && (extn.IsCreatedFromStream == false))
            {
                // This test uses IsRealTime, while the agent check uses IsHistorical.
                if (!extn.IsRealTime)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                // A number that is a configured agent is not reported as a missing extension.
                Agent tempAgent = DeviceManager.GetAgentByReportingDN(ID, reporting);
                if ((tempAgent != null) && (tempAgent.IsCreatedFromStream == false))
                {
                    return;
                }

                // Skipping numbers already tracked under Agent avoids a second missing alarm for
                // the same number under VoiceExtension.
                if (!(m_MissingDevicesInUse[DeviceTypes.Agent].ContainsKey(reporting)))
                {
                    triggerMissingDevice = true;
                }
            }
        }

        /// <summary>
        /// The reporting value "P0000" returns early and is never flagged.
        /// </summary>
        protected void CheckQueueExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            if (reporting == ("P0000"))
            {
                return;
            }
            Queue queue = DeviceManager.GetQueue(ID, reporting);
            if ((queue != null) && (queue.IsCreatedFromStream == false))
            {
                if (queue.IsHistorical)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        /// <summary>
        /// The reporting value must parse as an integer, or it is flagged missing at once. The
        /// parsed value is formatted again for the lookup, so "007" is looked up as "7", by site
        /// rather than by server.
        /// </summary>
        protected void CheckMakeBusyCodeExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            int mkbCode = -999;
            // For example, an empty string or "A12" fails to parse and is flagged missing without
            // any lookup.
            if (!int.TryParse(reporting, out mkbCode))
            {
                triggerMissingDevice = true;
                return;
            }
            MKBCode mKBCode = DeviceManager.GetMKBCode(mkbCode.ToString(), this.FKSite);
            if ((mKBCode != null) && (mKBCode.IsCreatedFromStream == false))
            {
                if (mKBCode.IsHistorical)
                {
                    triggerHistoricalDevice = true;
                }
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        /// <summary>
        /// A number is accepted as soon as it matches any of these: a configured DNIS, extension or
        /// agent, an agent row's hot-desk external number, a queue dialable in this server's
        /// cluster, or an agent group. Only when all of them fail is it flagged missing. This check
        /// never flags historical.
        /// </summary>
        protected void CheckDNISExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            DNISDigits dnisDigit = DeviceManager.GetDNIS(ID, reporting);
            // Each lookup in the chain also treats stream-created objects as unknown.
            if ((dnisDigit != null) && (dnisDigit.IsCreatedFromStream == false))
            {                
                return;
            }

            // see if this DN or Agent exists
            Extn tempExtn = DeviceManager.GetExtn(ID, reporting);
            if ((tempExtn != null) && (tempExtn.IsCreatedFromStream == false))
            {
                return;
            }

            Agent tempAgent = DeviceManager.GetAgentByReportingDN(ID, reporting);
            if (tempAgent != null && (tempAgent.IsCreatedFromStream == false))
            {
                return;
            }

            // Special case Hotdesk users, want to re-purpose the hotdesk to include these numbers in the future, so lets not raise an alarm 
            foreach (tblConfig_AgentRow row in Global.YoursiteDS.tblConfig_Agent.Rows)
            {
                // Deleted agent rows are skipped; reading their fields would throw.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row.HotDeskUserExternalNumber == reporting)
                        return;
                }
            }

            // could be a queue being called
            Queue tempQueue = DeviceManager.GetQueueByDialable(this.Cluster, reporting);
            // The queue is looked up by dialable number in this server's cluster, not by its
            // reporting number. A null cluster is passed through as it is.
            if (tempQueue != null && (tempQueue.IsCreatedFromStream == false))
            {
                return;
            }

            //check for an agent group if not known to be dnis, extn, agent, or queue
            AgentGrp tempAgentGroup = DeviceManager.GetAgentGrp(ID, reporting);
            if (tempAgentGroup != null && (tempAgentGroup.IsCreatedFromStream == false))
            {
                return;
            }

            // This DNIS is not known to us, we should raise an alarm if asked to do so.
            triggerMissingDevice = true;
        }

        /// <summary>
        /// Account codes are looked up by site. A code is flagged missing when it is unknown or was
        /// created from the stream, and it is never flagged historical.
        /// </summary>
        protected void CheckAccountCodeExistenceInDSYoursite(string reporting, out bool triggerMissingDevice, out bool triggerHistoricalDevice)
        {
            triggerMissingDevice = false;
            triggerHistoricalDevice = false;
            AccCode accCode = DeviceManager.GetAccCode(reporting, this.FKSite);
            if (accCode != null && (accCode.IsCreatedFromStream == false))
            {
                return;
            }
            else
            {
                triggerMissingDevice = true;
            }
        }

        /// <summary>
        /// True when any tracked pair has this alarm identifier, whatever its detail.
        /// </summary>
        public bool RaisedAlarmListContains(Guid alarmKey)
        {
            return m_RaisedAlarmList.Where(item => item.Item1 == alarmKey).Count() > 0;
        }

        protected String m_AccessCode;
        public String AccessCode
        {
            get { return m_AccessCode; }
            set { m_AccessCode = value; }
        }

        /// <summary>
        /// Keyed by the device's ID. A second device with the same ID is ignored, so the first one
        /// stays.
        /// </summary>
        public void AddAutoAttendant(Device autoAttendant)
        {
            if (!m_AutoAttendants.ContainsKey(autoAttendant.ID))
            {
                m_AutoAttendants.Add(autoAttendant.ID, autoAttendant);
            }
        }

        public void AddAttendantConsole(Device console)
        {
            if (!m_AttendantConsoles.ContainsKey(console.ID))
            {
                m_AttendantConsoles.Add(console.ID, console);
            }
        }

        /// <summary>
        /// The dialable argument is matched against the device IDs used as keys in
        /// AddAutoAttendant. The method returns null when there is no match.
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Devices.Device GetAutoAttendant(string dialable)
        {
            if (m_AutoAttendants.ContainsKey(dialable))
            {
                return m_AutoAttendants[dialable];
            }
            else
            {
                return null;
            }
        }

        public jaltaRen.BAL.DataAnalysis.Devices.Device GetAttendantConsole(string dialable)
        {
            if (m_AttendantConsoles.ContainsKey(dialable))
            {
                return m_AttendantConsoles[dialable];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns whichever console the dictionary enumerates first.
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Devices.Device GetAttendantConsole()
        {
            //just return the first console
            Dictionary<string, Device>.Enumerator enumerator = m_AttendantConsoles.GetEnumerator();
            // With no consoles, MoveNext returns false and Current is the default pair, so the
            // method returns null.
            enumerator.MoveNext();
            return enumerator.Current.Value;
        }

        /// <summary>
        /// Takes the non-generic IDictionary so that each typed map can be passed in. Every value
        /// must be a Device, or the foreach cast throws.
        /// </summary>
        protected void AuditDevices(IDictionary ht)
        {
            foreach (Device dev in ht.Values) { dev.AuditDevice(); }
        }

        /// <summary>
        /// Moves the relative ACD time forward, and shifts every other voice media server's
        /// relative ACD time by the same amount. Values that are unset, earlier or equal are
        /// ignored.
        /// </summary>
        private void UpdateRelativeACDTime(DateTime dtCurrent)
        {
            if (dtCurrent != DateTime.MinValue)
            {
                DateTime prev = m_relativeACDTime;
                // Only forward moves count. An out-of-order or repeated timestamp changes nothing
                // here.
                if (dtCurrent > prev)
                {
                    m_relativeACDTime = dtCurrent;
                    // The first accepted time only records a baseline, so no shift is applied to
                    // the other servers.
                    if (prev != DateTime.MinValue)
                    {
                        // For example, going from 10:00:00 to 10:00:05 gives a 5-second
                        // difference. Another server at 09:59:58 then moves to 10:00:03.
                        TimeSpan diff = dtCurrent - prev;
                        foreach (MediaServer server in DeviceManager.Media.Values)
                        {
                            if (server != this)
                            {
                                // Only voice media servers are shifted, and only those whose
                                // relative time is already set. An unset MinValue stays unset.
                                if (server is VoiceMediaServer)
                                {
                                    VoiceMediaServer temp = server as VoiceMediaServer;
                                    if (temp.RelativeACDTime != DateTime.MinValue)
                                    {
                                        temp.RelativeACDTime = temp.RelativeACDTime + diff;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Created once in the constructor. The setter is private, so the instance is never
        /// replaced.
        /// </summary>
        public VoiceMediaServerTimeData PBXTimeData { get; private set; }

        public VoiceMediaServerTimeData TimeData => PBXTimeData;

        /// <summary>
        /// Reads and writes go through PBXTimeData. Setting MinValue is ignored completely, so it
        /// neither updates the stored time nor shifts the other servers.
        /// </summary>
        public DateTime ACDTime
        {
            get { return PBXTimeData.ACDTime; }
            set
            {
                if (value != DateTime.MinValue)
                {
                    // The relative-time update runs before the stored time changes. It compares
                    // against m_relativeACDTime, not against PBXTimeData.ACDTime.
                    UpdateRelativeACDTime(value);
                    PBXTimeData.ACDTime = value;
                }
            }
        }

        /// <summary>
        /// Unlike ACDTime, any value is passed straight through, MinValue included.
        /// </summary>
        public DateTime SMDRTime
        {
            get { return PBXTimeData.SMDRTime; }
            set { PBXTimeData.SMDRTime = value; }
        }

        public IVRCallDataProvider IvrCallDataProvider;

        protected PbxType m_servertype;
        public PbxType PBXType
        {
            get { return m_servertype; }
            set { m_servertype = value; }
        }

        public bool CloudlinkEnabled { get; private set; }

        /// <summary>
        /// Passes the elapsed seconds to every queue in this server's queue map. Subclasses can
        /// override it to pulse other devices as well.
        /// </summary>
        public virtual void PulseTime(double seconds)
        {
            foreach (Queue queue in Queues.Values)
            {
                queue.PulseTime(seconds);
            }
        }

        public int EventBufferDueTime;
    }
}
