using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.DigitTree;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using CallType = jaltaRen.BAL.DataAnalysis.CallAccounting.CallType;
using CarrierPlan = jaltaRen.BAL.DataAnalysis.CallAccounting.CarrierPlan;
using DigitPattern = jaltaRen.BAL.DataAnalysis.CallAccounting.DigitPattern;
using SubscriberPlan = jaltaRen.BAL.DataAnalysis.CallAccounting.SubscriberPlan;
using MCCMediaServer = jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCMediaServer;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Subclasses supply CreateDevice, AddDigitPattern, AddCarrierPlan and LoadSubscriberPlans; the
    /// loading sequence, the indexes and the lookups are all kept here.
    /// </summary>
    public abstract class DeviceMgr
    {
        /// <summary>
        /// Keyed by the subscriber's reporting ID. GetSubscriber(Guid) looks up pkey.ToString() in
        /// this same dictionary, so it only finds a subscriber whose reporting ID is that exact
        /// text.
        /// </summary>
        private readonly Dictionary<string, Subscriber> m_Subscribers;
        /// <summary>
        /// Primary-key index shared by every device type. UpdateDevice keeps it in step with device
        /// PKeys, and Load marks every entry invalid first and removes the ones that no Add* step
        /// revalidated at the end.
        /// </summary>
        protected Dictionary<Guid, Device> m_DeviceByPkey;
        /// <summary>
        /// Digit tree of ANI devices, filled by AddANI under the upper-cased ANI ID and pruned by
        /// LoadANI; GetANI reads it.
        /// </summary>
        private readonly DigitNode<Device> m_ANILookup;
        /// <summary>
        /// Phone numbers by ID; each entry's numbers from GetAllNumbers are also inserted into
        /// m_PhoneNumberLookup, and RemoveAllInvalidPhoneNumbers removes them from both.
        /// </summary>
        private readonly Dictionary<string, PhoneNumber> m_PhoneNumber;
        private readonly DigitNode<Device> m_PhoneNumberLookup;
        /// <summary>
        /// Used as a set: every stored value is true and only the keys matter. LoadIVRPorts clears
        /// and refills it from the registry.
        /// </summary>
        private readonly Dictionary<string, bool> m_IVRPorts;
        protected readonly Dictionary<Guid, CarrierPlan> m_Carriers;
        private readonly Dictionary<Guid, Rate> m_Rates;
        private readonly Dictionary<Guid, CallType> m_CallTypes;
        protected readonly Dictionary<Guid, DigitPattern> m_Patterns;
        protected readonly Dictionary<Guid, SubscriberPlan> m_SubscriberPlans;

        /// <summary>
        /// Queue by cluster plus dialable digits, keyed by MakeQueueDialableKey. It is rebuilt from
        /// Queues at the end of each LoadQueues and read by GetQueueByDialable.
        /// </summary>
        private readonly Dictionary<string, Queue> m_queuesByDialable = new Dictionary<string, Queue>();

        public Dictionary<string, AgentsLastTXAndIntraSwitchOutboundCallsPair> AgentsLastTXAndIntraSwitchOutboundCalls = new Dictionary<string, AgentsLastTXAndIntraSwitchOutboundCallsPair>();

        /// <summary>
        /// Holds, per key of the outer dictionary, one outbound record and a bounded history of the
        /// most recent TX records.
        /// </summary>
        public class AgentsLastTXAndIntraSwitchOutboundCallsPair
        {
            public ISMDRRecord OBRecord;
            public List<ISMDRRecord> TXRecords = new List<ISMDRRecord>();

            /// <summary>
            /// A null txRecord leaves TXRecords empty; the outbound record is stored as given, null
            /// included.
            /// </summary>
            public AgentsLastTXAndIntraSwitchOutboundCallsPair(ISMDRRecord txRecord, ISMDRRecord obRecord)
            {
                if (txRecord != null)
                {
                    AddTX(txRecord);
                }
                OBRecord = obRecord;
            }

            /// <summary>
            /// Keeps at most the configured number of records, oldest first. With the setting at 3
            /// and the list holding a, b, c, adding d removes a and leaves b, c, d. The test is an
            /// equality, so the list is trimmed by one entry per call only when its length equals
            /// the setting exactly.
            /// </summary>
            public void AddTX(ISMDRRecord record)
            {
                if (TXRecords.Count == StatisticGlobal.Settings.TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep)
                {
                    TXRecords.RemoveAt(0);
                }
                TXRecords.Add(record);
            }
        }

        /// <summary>
        /// Every collection starts empty. HideInReportPhoneNumbers stays null, and Enterprise,
        /// License and PossibleTimeKeepingMedia stay unset until a load step or a caller sets them.
        /// </summary>
        protected DeviceMgr()
        {
            Media = new Dictionary<string, MediaServer>();
            MediaBySysId = new Dictionary<string, MediaServer>();
            DeviceBySipEndpoint = new Dictionary<Guid, Dictionary<string, Device>>();
            EmployeeBySipAddress = new Dictionary<string, Device>();
            EmployeeByStrippedLineUri = new Dictionary<string, Employee>();
            EmployeeByLineUri = new Dictionary<string, Employee>();
            Cluster = new Dictionary<string, Cluster>();
            Agents = new Dictionary<string, Agent>();
            AgentGrps = new Dictionary<string, AgentGrp>();
            ANI = new Dictionary<string, ANIDigits>();
            DNIS = new Dictionary<string, DNISDigits>();
            Employees = new Dictionary<Guid, Employee>();
            Workloads = new Dictionary<string, Workload>();
            EmployeeGrps = new Dictionary<string, EmployeeGrp>();
            Extns = new Dictionary<string, Extn>();
            Queues = new Dictionary<string, Queue>();
            QueueGrps = new Dictionary<string, QueueGrp>();
            UniqueQueues = new Dictionary<string, Queue>();
            Trunks = new Dictionary<string, Trunk>();
            TrunkGrps = new Dictionary<string, TrunkGrp>();
            HuntGroups = new Dictionary<string, HuntGrp>();
            SipEndPoints = new Dictionary<string, Dictionary<string, string>>();
            MKBCodes = new Dictionary<string, MKBCode>();
            DNDCodes = new Dictionary<string, DNDCode>();
            AccCodes = new Dictionary<string, AccCode>();
            m_ANILookup = new DigitNode<Device>();
            m_PhoneNumber = new Dictionary<string, PhoneNumber>();
            m_PhoneNumberLookup = new DigitNode<Device>();
            m_DeviceByPkey = new Dictionary<Guid, Device>();
            m_IVRPorts = new Dictionary<string, bool>();
            m_Carriers = new Dictionary<Guid, CarrierPlan>();
            m_Rates = new Dictionary<Guid, Rate>();
            m_CallTypes = new Dictionary<Guid, CallType>();
            m_Patterns = new Dictionary<Guid, DigitPattern>();
            m_SubscriberPlans = new Dictionary<Guid, SubscriberPlan>();
            SubscriberGrps = new Dictionary<string, SubscriberGrp>();
            m_Subscribers = new Dictionary<string, Subscriber>();
            HideInReportPhoneNumbers = null;
            RingGroupDnWithPni = new Dictionary<string, string>();
            RingGroupDnWithCeid = new Dictionary<string, string>();
            RingGroupDnWithPniAndCeid = new Dictionary<string, string>();
            FailedRingGroups = new Dictionary<string, RingGroup>();
            VWMReportableConditions = new HashSet<string>();
        }

        /// <summary>
        /// Called once per digit-pattern row by LoadDigitPatterns, and with an empty pattern by
        /// GetCreateDigitPattern when a pkey is unknown.
        /// </summary>
        protected abstract DigitPattern AddDigitPattern(Guid pkey, string pattern);

        protected abstract void AddCarrierPlan(Guid pkey, string name);

        protected abstract void LoadSubscriberPlans();

        /// <summary>
        /// Factory for every device type added by this class. Callers convert the result with "as",
        /// so the object returned for a DeviceTypes value must be of the matching class, or the
        /// caller gets null.
        /// </summary>
        protected abstract Device CreateDevice(DeviceTypes type, Guid pKey, string mediaServer, string iD, string name, Guid? site = null);

        public PhoneNumberCollection HideInReportPhoneNumbers { get; set; }

        public Dictionary<string, MediaServer> Media { get; private set; }

        /// <summary>
        /// Keys are system identification numbers as strings; LoadMediaBySysID writes them
        /// zero-padded to three digits, while PopulateValidateSysID adds whatever string it is
        /// given.
        /// </summary>
        public Dictionary<string, MediaServer> MediaBySysId { get; set; }

        /// <summary>
        /// Site primary key to a map of lower-cased SIP endpoint text to device. LoadSites creates
        /// an empty map per site, and AddDeviceBySipEndpoint fills it.
        /// </summary>
        public Dictionary<Guid, Dictionary<string, Device>> DeviceBySipEndpoint { get; set; }

        /// <summary>
        /// Holds employees under their lower-cased SIP address and also under their lower-cased
        /// line URI, as written by AddEmployee and UpdateEmployeeUri.
        /// </summary>
        public Dictionary<string, Device> EmployeeBySipAddress { get; set; }

        public Dictionary<string, Employee> EmployeeByLineUri { get; set; }

        /// <summary>
        /// Keys are line URIs reduced to their digits only, so "+1 (555) 010-2000" is stored as
        /// "15550102000".
        /// </summary>
        public Dictionary<string, Employee> EmployeeByStrippedLineUri { get; set; }

        /// <summary>
        /// Media server ID to a map of endpoint line URI to endpoint name, rebuilt for offboard
        /// media on every LoadMedia.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> SipEndPoints { get; set; }

        public Dictionary<string, Cluster> Cluster { get; private set; }

        public Dictionary<string, Agent> Agents { get; private set; }

        public Dictionary<string, Extn> Extns { get; private set; }

        public Dictionary<string, AgentGrp> AgentGrps { get; private set; }

        public Dictionary<string, ANIDigits> ANI { get; private set; }

        public Dictionary<string, DNISDigits> DNIS { get; private set; }

        public Dictionary<Guid, Employee> Employees { get; private set; }

        public Dictionary<string, Workload> Workloads { get; private set; }

        public Dictionary<string, EmployeeGrp> EmployeeGrps { get; private set; }

        public Dictionary<string, SubscriberGrp> SubscriberGrps { get; private set; }

        public Enterprise Enterprise { get; private set; }

        public Dictionary<string, Queue> Queues { get; private set; }

        /// <summary>
        /// The three ring-group maps below take a key built from media ID and a cluster-prefixed
        /// ring-group DN and give the plain MakeKey key of the ring group in Queues; AddQueue fills
        /// them and GetQueueByQueueWithClusterPrefix reads them.
        /// </summary>
        public Dictionary<string, string> RingGroupDnWithPni { get; private set; }

        public Dictionary<string, string> RingGroupDnWithCeid { get; private set; }

        public Dictionary<string, string> RingGroupDnWithPniAndCeid { get; private set; }

        public Dictionary<string, QueueGrp> QueueGrps { get; private set; }

        /// <summary>
        /// Holds each queue once under queue.MakeKey(), whereas Queues may hold the same queue
        /// under both its reporting and its dialable key.
        /// </summary>
        public Dictionary<string, Queue> UniqueQueues { get; private set; }

        public Dictionary<string, Trunk> Trunks { get; private set; }

        public Dictionary<string, TrunkGrp> TrunkGrps { get; private set; }

        public Dictionary<string, MKBCode> MKBCodes { get; private set; }

        public Dictionary<string, DNDCode> DNDCodes { get; private set; }

        public Dictionary<string, AccCode> AccCodes { get; private set; }

        public Dictionary<string, HuntGrp> HuntGroups { get; private set; }

        public HashSet<string> VWMReportableConditions { get; private set; }

        /// <summary>
        /// Ring groups under the four key shapes built by AddRingGroupToFailed; only that method
        /// and RemoveRingGroupFromFailed change it.
        /// </summary>
        public Dictionary<string, RingGroup> FailedRingGroups { get; private set; }

        /// <summary>
        /// When null, LoadMedia treats every node of the matching type as possible; when set, only
        /// nodes whose pkey is listed can set HasVoiceNode.
        /// </summary>
        public List<Guid> PossibleTimeKeepingMedia { get; set; }

        /// <summary>
        /// Set only by the parameterless Load, so LoadBasic leaves it unchanged.
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Returns a copy of the keys, so callers cannot change the stored set through it.
        /// </summary>
        public List<string> IVRPorts
        {
            get
            {
                return new List<string>(m_IVRPorts.Keys);
            }
        }

        public LicenseInformation License { get; protected set; }

        public bool HasVoiceNode { get; protected set; }

        public bool Load(LicenseInformation license)
        {
            // Setting License first means LoadEmployees, LoadExtns and LoadSubscribers skip their
            // own calls to the licensing service.
            License = license;
            return Load();
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first step that returns false. Among the steps called,
        /// LoadEnterprise returns false on an empty enterprise table and LoadAgents returns false
        /// after logging an exception; the others always return true. Unlike Load, this runs no
        /// validity sweep on m_DeviceByPkey, skips call accounting, clusters, trunks and phone
        /// numbers, and leaves IsLoaded as it was.
        /// </summary>
        public bool LoadBasic()
        {
            return ((((LoadEnterprise() && LoadSites()) && LoadMedia()) && LoadAgents()) && LoadExtns() && LoadAccCodes()) && LoadEmployees() && LoadEmployeeGrps() && LoadAgentGrps() && LoadQueues() && LoadQueueGrps() && LoadMKBCodes() && LoadDNDCodes();
        }

        public virtual bool Load()
        {
            // Any exception from a step skips all later steps, including the closing sweep of
            // m_DeviceByPkey, and leaves IsLoaded false; the exception is logged at Alert and not
            // rethrown. The bool results of the individual steps are ignored here.
            bool flag = false;
            try
            {
                // Every device keeps its primary-key entry only if some step below revalidates it
                // (through UpdateDevice or a direct IsValid assignment) or it was created from the
                // stream; the final RemoveAllInvalidDevices drops the rest.
                SetAllDevicesValid(m_DeviceByPkey, false);
                LoadEnterprise();
                LoadSites();
                LoadCallTypes();
                LoadRates();
                LoadDigitPatterns();
                LoadCarrierPlans();
                LoadMedia();
                LoadMediaBySysID();
                LoadCluster();
                LoadAgents();
                LoadExtns();
                LoadAccCodes();
                LoadWorkloads();
                LoadEmployees();
                LoadEmployeeGrps();
                LoadAgentGrps();
                // LoadSubscriberPlans is the subclass's and runs just before subscribers are
                // loaded.
                LoadSubscriberPlans();
                LoadSubscribers();
                LoadSubscriberGrps();
                LoadANI();
                LoadDNIS();
                LoadQueues();
                LoadQueueGrps();
                LoadTrunks();
                LoadTrunkGrps();
                LoadMKBCodes();
                LoadDNDCodes();
                LoadHuntGroups();
                LoadPhoneNumbers();
                LoadIVRPorts();
                LoadVWMConditions();
                // Pairs with the SetAllDevicesValid call at the top of the try block.
                RemoveAllInvalidDevices(m_DeviceByPkey);
                flag = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
            IsLoaded = flag;
            return flag;
        }

        private void LoadVWMConditions()
        {
            // Replaces the whole set rather than merging, so conditions removed from configuration
            // disappear on each Load.
            VWMReportableConditions = GetVWMReportableConditions();
        }

        public HashSet<string> GetVWMReportableConditions()
        {
            HashSet<string> hashSet = new HashSet<string>();
            foreach (DSYourSite.tblConfig_VWM_ConditionBranchesRow tblConfig_VWM_ConditionBranchesRow in Global.YoursiteDS.tblConfig_VWM_ConditionBranches)
            {
                // Each entry is the condition and branch system names joined by a dot; a condition
                // "Cond" with branch "Br" gives "Cond.Br". Duplicate rows collapse because the set
                // keeps one copy.
                string item = tblConfig_VWM_ConditionBranchesRow.ConditionSystemName + "." + tblConfig_VWM_ConditionBranchesRow.BranchSystemName;
                hashSet.Add(item);
            }
            return hashSet;
        }

        public Device GetDeviceByPkey(Guid pkey)
        {
            // Returns null for unknown keys instead of throwing, unlike the dictionary indexer.
            if (!m_DeviceByPkey.ContainsKey(pkey))
            {
                return null;
            }
            return m_DeviceByPkey[pkey];
        }

        public MediaServer GetMedia(string media)
        {
            MediaServer result = null;
            // TryGetValue leaves result null when the ID is unknown; a null ID makes the
            // dictionary throw ArgumentNullException.
            Media.TryGetValue(media, out result);
            return result;
        }

        public Device GetDeviceBySipEndpoint(string endpoint)
        {
            // Asks each site in turn, in dictionary order, and returns the first device found;
            // with no sites the result is null.
            Device device = null;
            using (Dictionary<Guid, Dictionary<string, Device>>.KeyCollection.Enumerator enumerator = DeviceBySipEndpoint.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    device = GetDeviceBySipEndpoint(enumerator.Current, endpoint);
                    if (device != null)
                    {
                        break;
                    }
                }
            }
            return device;
        }

        public Device GetDeviceBySipEndpoint(Guid sitepkey, string endpoint)
        {
            // The ShouldLog check avoids building the log arguments when trace logging is off.
            if (Logger.ShouldLog(Level.Trace))
            {
                Logger.Log(Level.Trace, "GetDeviceBySipEndpoint: {0}", new object[]
                {
                    endpoint
                });
            }
            Device device = null;
            if (!string.IsNullOrEmpty(endpoint))
            {
                // Everything below compares against lower-cased text, which matches how
                // AddEmployee and AddDeviceBySipEndpoint store their keys.
                endpoint = endpoint.ToLower();
                Employee employee = null;
                employee = GetEmployee(endpoint);
                // Tries, in order, an employee whose ID equals the endpoint, an employee by line
                // URI, then any device by SIP address. The && short-circuits, so a hit stops later
                // lookups; a hit in EmployeeBySipAddress sets device directly and skips the DN
                // fallback below.
                if (employee == null && !EmployeeByLineUri.TryGetValue(endpoint, out employee) && !EmployeeBySipAddress.TryGetValue(endpoint, out device))
                {
                    // Falls back to the DN that DeviceHelper.ExtractDnFromSipAddress pulls from
                    // the endpoint, matched first as an employee ID and then, only when the
                    // endpoint contains '+', against the digit-only line URI index.
                    string text = DeviceHelper.ExtractDnFromSipAddress(endpoint);
                    employee = GetEmployee(text);
                    if (employee == null && !string.IsNullOrEmpty(text) &&
                        endpoint.Contains<char>('+') && EmployeeByStrippedLineUri.ContainsKey(text))
                    {
                        employee = EmployeeByStrippedLineUri[text];
                    }
                }
                // An employee found in the steps above counts only when it has SIP agents;
                // otherwise device stays null and the site's endpoint map is tried.
                if (employee != null && employee.SIPAgents.Any<KeyValuePair<string, Agent>>())
                {
                    device = employee;
                }
                if (device == null && DeviceBySipEndpoint.ContainsKey(sitepkey))
                {
                    // First an exact lookup; if that fails, each stored key of the site is reduced
                    // to its DN and compared, lower-cased, with the endpoint, and the first match
                    // wins.
                    DeviceBySipEndpoint[sitepkey].TryGetValue(endpoint, out device);
                    if (device == null)
                    {
                        foreach (string text2 in DeviceBySipEndpoint[sitepkey].Keys)
                        {
                            string endpoint2 = DeviceHelper.ExtractDnFromSipAddress(text2);
                            if (!string.IsNullOrEmpty(endpoint2) && endpoint.Equals(endpoint2.ToLower()))
                            {
                                device = DeviceBySipEndpoint[sitepkey][text2];
                                break;
                            }
                        }
                    }
                }
            }
            return device;
        }

        public Cluster GetCluster(string clusterName)
        {
            // Clusters are keyed by name, not by ID.
            if (!Cluster.ContainsKey(clusterName))
            {
                return null;
            }
            return Cluster[clusterName];
        }

        public Cluster GetCreateCluster(string clusterName)
        {
            Cluster cluster = GetCluster(clusterName);
            if (cluster == null)
            {
                // The placeholder has an empty pkey, and the IsCreatedFromStream flag keeps it
                // through RemoveAllInvalidDevices until a configuration row with that name
                // revalidates it.
                cluster = AddCluster(Guid.Empty, clusterName);
                if (cluster != null)
                {
                    cluster.IsCreatedFromStream = true;
                }
            }
            return cluster;
        }

        public string GetSipEndPointName(string media, string id)
        {
        	Dictionary<string, string> dictionary;
        	string result;
        	// Returns an empty string, never null, when either the media server or the endpoint is
        	// unknown.
        	if (SipEndPoints.TryGetValue(media, out dictionary) && dictionary.TryGetValue(id, out result))
        	{
        		return result;
        	}
        	return string.Empty;
        }

        public Agent GetAgentByReportingDN(string mediaServer, string iD)
        {
        	// Tries the exact key first. For offboard media with an access code, a DN that starts
        	// with that code is retried once without it: with access code "9", "91234" is retried
        	// as "1234".
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (Agents.ContainsKey(key))
        	{
        		return Agents[key];
        	}
        	MediaServer media = GetMedia(mediaServer);
        	if (media != null && MediaTypeHelper.IsOffboardMedia(media.NodeType) && !string.IsNullOrEmpty(media.AccessCode) && iD.StartsWith(media.AccessCode))
        	{
        		iD = iD.Substring(media.AccessCode.Length);
        		key = DeviceHelper.MakeKey(mediaServer, iD);
        		if (Agents.ContainsKey(key))
        		{
        			return Agents[key];
        		}
        	}
        	return null;
        }

        /// <summary>
        /// Other media servers are tried only when they are voice media in the same cluster as the
        /// preferred one. When GetMedia(preferredMediaServer) finds nothing, no other media server
        /// is tried.
        /// </summary>
        public Agent GetAgentByReportingDNAnyMediaServer(string preferredMediaServer, string iD)
        {
        	// The preferred media server is always tried first, through the same access-code
        	// stripping as GetAgentByReportingDN.
        	Agent agent = GetAgentByReportingDN(preferredMediaServer, iD);
        	if (agent == null)
        	{
        		MediaServer media = GetMedia(preferredMediaServer);
        		foreach (MediaServer mediaServer in Media.Values)
        		{
        			// Media servers are visited in dictionary order and the first match ends the
        			// search.
        			if (media != null && MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType) && mediaServer.ID != preferredMediaServer && mediaServer.Cluster == media.Cluster)
        			{
        				agent = GetAgentByReportingDN(mediaServer.ID, iD);
        			}
        			if (agent != null)
        			{
        				break;
        			}
        		}
        	}
        	return agent;
        }

        public string GetLineUriByDialable(string mediaServer, string iD)
        {
            // The DN is returned unchanged unless it can be shortened. With access code "8" on an
            // offboard media server, "85551234" becomes "5551234" only if some agent's employee
            // has exactly that LineUri; otherwise "85551234" is returned.
            string result = iD;
            MediaServer media = GetMedia(mediaServer);
            if (media != null && Agents != null && Agents.Values != null && MediaTypeHelper.IsOffboardMedia(media.NodeType) && 
                !string.IsNullOrEmpty(media.AccessCode) && iD.StartsWith(media.AccessCode))
            {
                iD = iD.Substring(media.AccessCode.Length);
                Employee lineUriEmp = Agents.Values.Select(agentVal => agentVal.Employee).FirstOrDefault(emp => emp.LineUri == iD);
                if (lineUriEmp != null)
                {
                    result = iD;
                }
            }
            return result;
        }

        public Dictionary<Guid, Agent> GetAllAgentsOfType(NodeTypes nodeType)
        {
            // Merges agents from every non-historical media server of the given node type, keyed
            // by agent pkey. An agent on several such servers appears once, the later server's
            // entry overwriting the earlier, and agents sharing Guid.Empty as pkey collapse into a
            // single entry.
            Dictionary<Guid, Agent> dictionary = new Dictionary<Guid, Agent>();
            using (Dictionary<string, MediaServer>.ValueCollection.Enumerator enumerator = Media.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current != null && enumerator.Current.NodeType == nodeType && !enumerator.Current.IsHistorical)
                    {
                        foreach (KeyValuePair<string, Agent> current in enumerator.Current.Agents)
                        {
                            if (!dictionary.ContainsKey(current.Value.PKey))
                            {
                                dictionary.Add(current.Value.PKey, current.Value);
                            }
                            else
                            {
                                dictionary[current.Value.PKey] = current.Value;
                            }
                        }
                    }
                }
            }
            return dictionary;
        }

        public AgentGrp GetAgentGrp(string mediaServer, string iD)
        {
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (!AgentGrps.ContainsKey(key))
        	{
        		return null;
        	}
        	return AgentGrps[key];
        }

        public List<AgentGrp> GetMCCAgentGrps()
        {
            // AgentGrps holds a group under both its reporting and its dialable key, so the
            // Contains check keeps each group with no media server in the list once.
            List<AgentGrp> list = new List<AgentGrp>();
            foreach (KeyValuePair<string, AgentGrp> keyValuePair in AgentGrps)
            {
            	if (keyValuePair.Value.MediaServer == null && !list.Contains(keyValuePair.Value))
            	{
            		list.Add(keyValuePair.Value);
            	}
            }
            return list;
        }

        public AgentGrp GetAgentGrpAnyMediaServer(string preferredMediaID, string id)
        {
            return GetAgentGrpAnyMediaServer(preferredMediaID, id, null);
        }

        public AgentGrp GetAgentGrpAnyMediaServer(string preferredMediaID, string id, Agent agent)
        {
            // The first lookup depends on the preferred media: an MCCMediaServer uses media ID
            // "0", the ID LoadAgentGrps gives rows with no node; offboard media use the SIP
            // endpoint map of the media's site; other media use the normal key. preferredMediaID
            // must name a known media server unless the media is an MCCMediaServer, since
            // media.NodeType is read otherwise.
            MediaServer media = GetMedia(preferredMediaID);
            AgentGrp agentGrp;
            if (media is MCCMediaServer)
            {
                agentGrp = GetAgentGrp("0", id);
            }
            else if (MediaTypeHelper.IsOffboardMedia(media.NodeType))
            {
                agentGrp = (GetDeviceBySipEndpoint(media.FKSite, id) as AgentGrp);
            }
            else
            {
                agentGrp = GetAgentGrp(preferredMediaID, id);
            }
            // A missing or stream-created group triggers a scan of every media server with no type
            // or cluster filter. The first config-loaded group wins, or, when an agent is given,
            // the first config-loaded group containing that agent. If the scan ends without a
            // match, the result is whatever the last media server's lookup returned, which may be
            // null or a stream-created group.
            if (agentGrp == null || agentGrp.IsCreatedFromStream)
            {
                foreach (MediaServer mediaServer in Media.Values)
                {
                    agentGrp = GetAgentGrp(mediaServer.ID, id);
                    if (agentGrp != null && !agentGrp.IsCreatedFromStream)
                    {
                        if (agent == null)
                        {
                            break;
                        }
                        if (agentGrp.Agents.ContainsValue(agent))
                        {
                            break;
                        }
                    }
                }
            }
            return agentGrp;
        }

        public virtual ANIDigits GetANI(string iD)
        {
            // AddANI inserts IDs upper-cased, while iD is passed here as given; any node value
            // that is not ANIDigits gives null.
            return m_ANILookup.Traverse(iD) as ANIDigits;
        }

        public Device GetPhoneNumber(string iD)
        {
            // Traverses the tree filled by AddPhoneNumber; the result is null when the tree's
            // value is not a PhoneNumber.
            return m_PhoneNumberLookup.Traverse(iD, true) as PhoneNumber;
        }

        public DNISDigits GetDNIS(string mediaServer, string iD)
        {
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (!DNIS.ContainsKey(key))
        	{
        		return null;
        	}
        	return DNIS[key];
        }

        public Agent GetCreateAgent(string mediaServer, string iD)
        {
            // A placeholder agent uses the DN as both ID and name and is marked
            // IsCreatedFromStream so the next Load keeps it.
            Agent agent = GetAgentByReportingDN(mediaServer, iD);
            if (agent == null)
            {
                agent = AddAgent(Guid.Empty, mediaServer, iD, iD);
                if (agent != null)
                {
                    agent.IsCreatedFromStream = true;
                }
            }
            return agent;
        }

        public Employee GetEmployee(string iD)
        {
            // Employees is keyed by pkey, so this lookup is a linear scan by ID.
            if (iD == null)
            {
                return null;
            }
            // When nothing matches, FirstOrDefault gives the default key/value pair, whose Value
            // is null, so the method returns null rather than throwing.
            return Employees.FirstOrDefault(empl => empl.Value.ID == iD).Value;
        }

        public Employee GetEmployee(Guid? pKey)
        {
            // A null pkey or an unknown pkey both give null.
            if (pKey.HasValue)
            {
                if (Employees.ContainsKey(pKey.Value))
                    return Employees[pKey.Value];
            }

            return null;
        }

        public Workload GetWorkload(string iD)
        {
        	if (iD == null)
        	{
        		return null;
        	}
        	if (!Workloads.ContainsKey(iD))
        	{
        		return null;
        	}
        	return Workloads[iD];
        }

        public EmployeeGrp GetEmployeeGrp(string iD)
        {
        	if (iD == null)
            {
                return null;
            }

            if(!EmployeeGrps.ContainsKey(iD))
            {
                return null;
            }
            
            return EmployeeGrps[iD];
        }

        public Subscriber GetSubscriber(string iD)
        {
        	if (iD == null)
        	{
        		return null;
        	}
        	if (!m_Subscribers.ContainsKey(iD))
        	{
        		return null;
        	}
        	return m_Subscribers[iD];
        }

        public Subscriber GetSubscriber(Guid pkey)
        {
            // Subscribers are stored by reporting ID, so this finds one only when the Guid's
            // default string form equals that ID.
            if (!m_Subscribers.ContainsKey(pkey.ToString()))
            {
                return null;
            }
            return m_Subscribers[pkey.ToString()];
        }

        public SubscriberGrp GetSubscriberGrp(string iD)
        {
        	if (iD == null)
        	{
        		return null;
        	}
        	if (!SubscriberGrps.ContainsKey(iD))
        	{
        		return null;
        	}
        	return SubscriberGrps[iD];
        }

        public Extn GetExtn(string mediaServer, string iD)
        {
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (!Extns.ContainsKey(key))
        	{
        		return null;
        	}
        	return Extns[key];
        }

        public Extn GetExtnAnyMediaServer(string preferredMediaServer, string id)
        {
        	// Same fallback as GetAgentByReportingDNAnyMediaServer: only other voice media servers
        	// in the preferred server's cluster are tried, and none at all when the preferred
        	// server is unknown.
        	Extn extn = GetExtn(preferredMediaServer, id);
        	if (extn == null)
        	{
        		MediaServer media = GetMedia(preferredMediaServer);
        		if (media != null)
        		{
        			foreach (MediaServer mediaServer in Media.Values)
        			{
        				if (MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType) && mediaServer.ID != preferredMediaServer && mediaServer.Cluster == media.Cluster)
        				{
        					extn = GetExtn(mediaServer.ID, id);
        				}
        				if (extn != null)
        				{
        					break;
        				}
        			}
        		}
        	}
        	return extn;
        }

        public AccCode GetAccCode(string code, Guid siteKey)
        {
            // Codes are stored under the site key's string form followed by the code. The
            // site-specific entry is tried first, then the site-less entry stored under
            // Guid.Empty, so a code configured for a site overrides the same code configured
            // without one.
            if (code == null)
            {
                return null;
            }
            string key = siteKey + code;
            if (AccCodes.ContainsKey(key))
            {
                return AccCodes[key];
            }
            key = Guid.Empty + code;
            if (!AccCodes.ContainsKey(key))
            {
                return null;
            }
            return AccCodes[key];
        }

        public Extn GetCreateExtn(string mediaServer, string iD)
        {
            Extn extn = GetExtn(mediaServer, iD);
            if (extn == null)
            {
                // As with agents, the DN serves as ID and name, and the stream flag keeps the
                // placeholder through the next Load.
                extn = AddExtn(Guid.Empty, mediaServer, iD, iD);
                if (extn != null)
                {
                    extn.IsCreatedFromStream = true;
                }
            }
            return extn;
        }

        public Queue GetQueueAnyMediaServer(string preferredMediaServer, string id)
        {
        	return GetQueueAnyMediaServer(preferredMediaServer, id, null, null);
        }

        public Queue GetQueueAnyMediaServer(string preferredMediaServer, string id, string sysID, string calledParty)
        {
        	Queue queue = null;
        	// A called party lets an extension or agent that already has a queue from the current
        	// call decide first, through LookupAgentQueueBasedOnMiTAI.
        	if (calledParty != null)
        	{
        		queue = LookupAgentQueueBasedOnMiTAI(preferredMediaServer, id, calledParty);
        	}
        	MediaServer media;
        	// Next comes the media server registered for the record's system ID, then the
        	// preferred media server.
        	if (queue == null && !string.IsNullOrEmpty(sysID) && MediaBySysId.TryGetValue(sysID, out media))
        	{
        		queue = GetQueue(media.ID, id);
        	}
        	if (queue == null)
        	{
        		queue = GetQueue(preferredMediaServer, id);
        	}
        	// A missing, historical or stream-created result triggers a search of the other voice
        	// media servers in the preferred server's cluster; when the preferred server is
        	// unknown or has no cluster, the system ID's media server supplies the cluster.
        	if (queue == null || queue.IsHistorical || queue.IsCreatedFromStream)
        	{
        		MediaServer media2 = GetMedia(preferredMediaServer);
        		if (media2 == null || media2.Cluster == null)
        		{
        			if (sysID != null && MediaBySysId.ContainsKey(sysID))
        			{
        				media2 = MediaBySysId[sysID];
        			}
        		}
        		if (media2 != null && media2.Cluster != null)
        		{
        			foreach (MediaServer mediaServer in Media.Values)
        			{
        				Cluster cluster = mediaServer.Cluster;
        				if (MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType) && mediaServer.ID != preferredMediaServer && cluster != null && cluster == media2.Cluster)
        				{
        					Queue queue2 = GetQueue(mediaServer.ID, id);
        					// A candidate must be config-loaded. It replaces a missing or
        					// stream-created result even if historical, but replaces a historical
        					// result only when it is itself current. With no result yet, a
        					// historical candidate is taken here and the wider search below may
        					// still replace it with a current one.
        					if (queue2 != null && !queue2.IsCreatedFromStream && (queue == null || queue.IsCreatedFromStream || !queue2.IsHistorical))
        					{
        						queue = queue2;
        						break;
        					}
        				}
        			}
        		}
        	}
        	// Last pass over every voice media server regardless of cluster, the preferred one
        	// included, under the same acceptance rule.
        	if (queue == null || queue.IsHistorical || queue.IsCreatedFromStream)
        	{
        		foreach (MediaServer mediaServer2 in Media.Values)
        		{
        			if (MediaTypeHelper.IsVoiceMedia(mediaServer2.NodeType))
        			{
        				Queue queue3 = GetQueue(mediaServer2.ID, id);
        				if (queue3 != null && !queue3.IsCreatedFromStream && (queue == null || queue.IsCreatedFromStream || !queue3.IsHistorical))
        				{
        					queue = queue3;
        					break;
        				}
        			}
        		}
        	}
        	return queue;
        }

        public List<Queue> GetAllQueuesWithReporting(string reportingId, string currentMediaServer)
        {
        	List<Queue> result = new List<Queue>();
        	// currentMediaServer must name a known media server, since its FKSite is read for
        	// every voice media server compared.
        	MediaServer media = GetMedia(currentMediaServer);
        	foreach (MediaServer mediaServer in Media.Values)
        	{
        		// Collects the queue with this reporting ID from every voice media server on the
        		// same site, the current one included, leaving out stream-created placeholders.
        		if (MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType) && mediaServer.FKSite == media.FKSite)
        		{
        			Queue queue = GetQueue(mediaServer.ID, reportingId);
        			if (queue != null && !queue.IsCreatedFromStream)
        			{
        				result.Add(queue);
        			}
        		}
        	}
        	return result;
        }

        private Queue LookupAgentQueueBasedOnMiTAI(string mediaServer, string queueId, string calledParty)
        {
            // The called party is resolved as a voice agent, whose associated extension is used,
            // or else directly as a voice extension.
            VoiceAgent voiceAgent = GetAgentByReportingDN(mediaServer, calledParty) as VoiceAgent;
            jaltaRen.BAL.DataAnalysis.Statistics.Extension.VoiceExtn voiceExtn;
            if (voiceAgent == null)
            {
                voiceExtn = GetExtn(mediaServer, calledParty) as jaltaRen.BAL.DataAnalysis.Statistics.Extension.VoiceExtn;
            }
            else
            {
                voiceExtn = (voiceAgent.AssocExtn as jaltaRen.BAL.DataAnalysis.Statistics.Extension.VoiceExtn);
            }
            if (voiceExtn == null)
            {
                return null;
            }
            Queue queue = null;
            // The extension's queue counts only when it was loaded for the current call and its ID
            // equals the requested queue ID.
            if (voiceExtn.IsQueueLoadedFromMitaiForThisCall)
            {
                queue = voiceExtn.AssocQueue;
            }
            if (queue != null && queue.ID != queueId)
            {
                queue = null;
            }
            return queue;
        }

        public Queue GetQueue(string mediaServer, string iD)
        {
            // Exact key first, then, for offboard media with an access code, the DN without that
            // prefix, exactly as GetAgentByReportingDN does.
            string key = DeviceHelper.MakeKey(mediaServer, iD);
            if (Queues.ContainsKey(key))
            {
                return Queues[key];
            }

            MediaServer media = GetMedia(mediaServer);
            if (media != null && MediaTypeHelper.IsOffboardMedia(media.NodeType) && !string.IsNullOrEmpty(media.AccessCode) && iD.StartsWith(media.AccessCode))
            {
                iD = iD.Substring(media.AccessCode.Length);
                key = DeviceHelper.MakeKey(mediaServer, iD);
                if (Queues.ContainsKey(key))
                {
                    return Queues[key];
                }
            }

            return null;
        }

        public Queue GetQueueByQueueWithClusterPrefix(string mediaId, string id)
        {
            string key = DeviceHelper.MakeKey(mediaId, id);
            string ringGroupKey;
            Queue ringGroup = null;

            // Tried in order: cluster ID digits prefix, cluster ID plus digits prefix, cluster ID
            // prefix. Given ring group "300" on media "2" with ClusterIDDigits "7", AddQueue
            // mapped the key of ("2", "7300") to the key of ("2", "300"), so a DN "7300" resolves
            // to that ring group.
            if (RingGroupDnWithCeid.TryGetValue(key, out ringGroupKey))
            {
                Queues.TryGetValue(ringGroupKey, out ringGroup);
            }

            if (ringGroup == null)
            {
                if (RingGroupDnWithPniAndCeid.TryGetValue(key, out ringGroupKey))
                {
                    Queues.TryGetValue(ringGroupKey, out ringGroup);
                }
            }

            if (ringGroup == null)
            {
                if (RingGroupDnWithPni.TryGetValue(key, out ringGroupKey))
                {
                    Queues.TryGetValue(ringGroupKey, out ringGroup);
                }
            }

            return ringGroup;
        }

        public Queue GetRingGroup(string mediaServer, string iD)
        {
            return GetQueue(mediaServer, iD);
        }

        public Queue GetCreateQueue(string mediaServer, string iD)
        {
            Queue queue = GetQueue(mediaServer, iD);
            if (queue == null)
            {
                // The DN serves as dialable, reporting ID and name of the placeholder queue.
                queue = AddQueue(Guid.Empty, mediaServer, iD, iD, iD);
                if (queue != null)
                {
                    queue.IsCreatedFromStream = true;
                }
            }
            return queue;
        }

        public Queue GetQueueByPkey(Guid pkey)
        {
            Device device;
            // A pkey that belongs to a device of another type gives null, as in the sibling typed
            // lookups below.
            if (m_DeviceByPkey.TryGetValue(pkey, out device) && device != null && device is Queue)
            {
                return device as Queue;
            }

            return null;
        }

        public Agent GetAgentByPkey(Guid pkey)
        {
            Device device;
            if (m_DeviceByPkey.TryGetValue(pkey, out device) && device != null && device is Agent)
            {
                return device as Agent;
            }

            return null;
        }

        public AgentGrp GetAgentGrpByPkey(Guid pkey)
        {
            Device device;
            if (m_DeviceByPkey.TryGetValue(pkey, out device) && device != null && device is AgentGrp)
            {
                return device as AgentGrp;
            }
            return null;
        }

        public QueueGrp GetQueueGrp(string iD)
        {
        	if (iD == null)
            {
                return null;
            }

            if (!QueueGrps.ContainsKey(iD))
            {
                return null;
            }
            
            return QueueGrps[iD];
        }

        public Trunk GetTrunk(string mediaServer, string iD)
        {
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (!Trunks.ContainsKey(key))
        	{
        		return null;
        	}
        	return Trunks[key];
        }

        public TrunkGrp GetTrunkGrp(string mediaServer, string iD)
        {
        	string key = DeviceHelper.MakeKey(mediaServer, iD);
        	if (!TrunkGrps.ContainsKey(key))
        	{
        		return null;
        	}
        	return TrunkGrps[key];
        }

        public MKBCode GetMKBCode(string code, Guid siteKey)
        {
            if (code == null)
            {
                return null;
            }
            // Same site-first, then site-less, rule as GetAccCode.
            string key = siteKey + code;
            if (MKBCodes.ContainsKey(key))
            {
                return MKBCodes[key];
            }
            key = Guid.Empty + code;
            if (!MKBCodes.ContainsKey(key))
            {
                return null;
            }
            return MKBCodes[key];
        }

        public DNDCode GetDNDCode(string code, Guid siteKey)
        {
            if (code == null)
            {
                return null;
            }
            string key = siteKey + code;
            if (DNDCodes.ContainsKey(key))
            {
                return DNDCodes[key];
            }
            key = Guid.Empty + code;
            if (!DNDCodes.ContainsKey(key))
            {
                return null;
            }
            return DNDCodes[key];
        }

        public Trunk GetCreateTrunk(string mediaServer, string iD)
        {
            Trunk trunk = GetTrunk(mediaServer, iD);
            if (trunk == null)
            {
                trunk = AddTrunk(Guid.Empty, mediaServer, iD, iD);
                if (trunk != null)
                {
                    trunk.IsCreatedFromStream = true;
                }
            }
            return trunk;
        }

        /// <summary>
        /// The IQ collections are not touched by Load; entries only come from the GetCreate methods
        /// below and are never removed or revalidated here.
        /// </summary>
        private readonly Dictionary<string, IQPort> m_IQPorts = new Dictionary<string, IQPort>();
        private readonly Dictionary<string, IQLayer> m_IQLayers = new Dictionary<string, IQLayer>();
        private readonly Dictionary<string, IQExitCode> m_IQExitCodes = new Dictionary<string, IQExitCode>();

        /// <summary>
        /// The IQ port, menu layer and exit code that an IQ SMDR record names, by media server and ID
        /// (an empty media server for exit codes shared by the contact center); GetCreate adds one
        /// from the stream when none is known, as GetCreateTrunk does.
        /// </summary>
        public IQPort GetIQPort(string mediaServer, string iD)
        {
            IQPort port;
            // Unlike GetCreateIQPort, this never creates an entry.
            m_IQPorts.TryGetValue(DeviceHelper.MakeKey(mediaServer, iD), out port);
            return port;
        }

        public IQPort GetCreateIQPort(string mediaServer, string iD)
        {
            IQPort port = GetIQPort(mediaServer, iD);
            if (port == null)
            {
                // Built directly rather than through CreateDevice, so it is not placed in
                // m_DeviceByPkey. "this as StatisticMgr" passes null when this manager is not a
                // StatisticMgr, and GetMedia gives null for an unknown media ID.
                port = new IQPort(Guid.Empty, GetMedia(mediaServer), iD, iD, this as StatisticMgr);
                port.IsCreatedFromStream = true;
                m_IQPorts[DeviceHelper.MakeKey(mediaServer, iD)] = port;
            }
            return port;
        }

        public IQLayer GetCreateIQLayer(string mediaServer, string iD)
        {
            IQLayer layer;
            // A single TryGetValue serves as both lookup and existence check; layers have no
            // separate Get method.
            if (!m_IQLayers.TryGetValue(DeviceHelper.MakeKey(mediaServer, iD), out layer))
            {
                layer = new IQLayer(Guid.Empty, GetMedia(mediaServer), iD, iD, this as StatisticMgr);
                layer.IsCreatedFromStream = true;
                m_IQLayers[DeviceHelper.MakeKey(mediaServer, iD)] = layer;
            }
            return layer;
        }

        public IQExitCode GetIQExitCode(string mediaServer, string iD)
        {
            IQExitCode exitCode;
            m_IQExitCodes.TryGetValue(DeviceHelper.MakeKey(mediaServer, iD), out exitCode);
            return exitCode;
        }

        public IQExitCode GetCreateIQExitCode(string mediaServer, string iD)
        {
            IQExitCode exitCode = GetIQExitCode(mediaServer, iD);
            if (exitCode == null)
            {
                exitCode = new IQExitCode(Guid.Empty, GetMedia(mediaServer), iD, iD, this as StatisticMgr);
                exitCode.IsCreatedFromStream = true;
                m_IQExitCodes[DeviceHelper.MakeKey(mediaServer, iD)] = exitCode;
            }
            return exitCode;
        }

        public TrunkGrp GetCreateTrunkGrp(string mediaServer, string iD)
        {
            TrunkGrp trunkGrp = GetTrunkGrp(mediaServer, iD);
            if (trunkGrp == null)
            {
                trunkGrp = AddTrunkGrp(Guid.Empty, mediaServer, iD, iD);
                if (trunkGrp != null)
                {
                    trunkGrp.IsCreatedFromStream = true;
                }
            }
            return trunkGrp;
        }

        public bool IsDNIS(string dnisID)
        {
            // Exact, case-sensitive match against every DNIS reporting ID, then every endpoint
            // line URI, scanning the tables each call.
            foreach (DSYourSite.tblConfig_DNISRow tblConfig_DNISRow in Global.YoursiteDS.tblConfig_DNIS)
            {
                if (dnisID == tblConfig_DNISRow.Reporting)
                {
                    return true;
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_EndpointRow tblEnterpriseConfig_EndpointRow in Global.YoursiteDS.tblEnterpriseConfig_Endpoint)
            {
                if (dnisID == tblEnterpriseConfig_EndpointRow.LineUri)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CallParticipantIsDnisOrSpecialDevice(Guid devicePkey, string dnisName, string dnisPhoneNumber)
        {
            // Only a participant with no device pkey is matched against DNIS phone numbers. A
            // match means the configured number ends with the participant's number after its
            // leading '+' signs are removed: "+5551234567" becomes "5551234567", which matches a
            // configured "15551234567".
            if (devicePkey == Guid.Empty)
            {
                foreach (DSYourSite.tblConfig_DNISRow tblConfig_DNISRow in Global.YoursiteDS.tblConfig_DNIS)
                {
                    if (!tblConfig_DNISRow.IsPhoneNumberNull())
                    {
                        if ((dnisName == tblConfig_DNISRow.Name && !string.IsNullOrEmpty(tblConfig_DNISRow.PhoneNumber)
                            && tblConfig_DNISRow.PhoneNumber.EndsWith(dnisPhoneNumber.TrimStart(new char[] { '+' })))
                            || (!string.IsNullOrEmpty(tblConfig_DNISRow.PhoneNumber) && tblConfig_DNISRow.PhoneNumber.EndsWith(dnisPhoneNumber.TrimStart(new char[] { '+' }))))
                        {
                            return true;
                        }
                    }
                }
            }
            // Endpoint line URIs and the special DN list are checked for every participant, with
            // or without a device pkey, by exact comparison.
            foreach (DSYourSite.tblEnterpriseConfig_EndpointRow tblEnterpriseConfig_EndpointRow in Global.YoursiteDS.tblEnterpriseConfig_Endpoint)
            {
                if (dnisPhoneNumber == tblEnterpriseConfig_EndpointRow.LineUri)
                {
                    return true;
                }
            }
            if (DraleLioSipSettings.SpecialDeviceDNs.Contains<string>(dnisPhoneNumber))
            {
                return true;
            }
            return false;
        }

        public bool IsOffboardMedia(Guid mediaGuid)
        {
            bool result = false;
            try
            {
                // A missing row or a null FKNodeType leaves NodeTypes.None, which is what
                // MediaTypeHelper classifies here; any exception gives false after an Alert log.
                NodeTypes nodeTypes = NodeTypes.None;
                DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(mediaGuid);

                if (tblEnterpriseConfig_NodeRow != null && !tblEnterpriseConfig_NodeRow.IsNull("FKNodeType"))
                {
                    nodeTypes = (NodeTypes)tblEnterpriseConfig_NodeRow.FKNodeType;
                }

                result = MediaTypeHelper.IsOffboardMedia(nodeTypes);
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
            return result;
        }

        public bool IsOffboardMedia(string mediaID)
        {
            bool result;
            try
            {
                IMedia media = GetMedia(mediaID);
                result = (media != null && MediaTypeHelper.IsOffboardMedia(media.NodeType));
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
            return result;
        }

        public bool IsVoiceMedia(string mediaID)
        {
            bool result;
            try
            {
                IMedia media = GetMedia(mediaID);
                result = (media != null && MediaTypeHelper.IsVoiceMedia(media.NodeType));
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
            return result;
        }

        public bool IsEndpointForThisMedia(MediaServer media, string lineUri)
        {
            // Exact match on the line URI as stored by LoadMedia, which does not lower-case it.
            if (SipEndPoints.ContainsKey(media.ID) && SipEndPoints[media.ID].ContainsKey(lineUri))
            {
                return true;
            }
            return false;
        }

        public bool PopulateValidateSysID(string sysID, MediaServer mediaServer)
        {
            // Registers a media server's system ID, or checks it against the one already
            // registered. Empty IDs and IDs already held by another media server both turn off
            // system-ID lookups globally and return false; the same media server reporting its own
            // ID again returns true.
            bool result = true;
            if (string.IsNullOrEmpty(sysID))
            {
                ShutdownUseSysIDToLookupDevices(sysID, mediaServer);
                result = false;
            }
            else if (MediaBySysId.ContainsKey(sysID))
            {
                bool flag = MediaBySysId[sysID].PKey == mediaServer.PKey;
                if (!flag)
                {
                    ShutdownUseSysIDToLookupDevices(sysID, mediaServer);
                }
                result = flag;
            }
            else
            {
                // The first media server to report an unregistered ID claims it.
                MediaBySysId.Add(sysID, mediaServer);
            }
            return result;
        }

        public void AddRingGroupToFailed(RingGroup rg)
        {
            // Ring groups without a secondary media server are ignored. Otherwise the group is
            // registered under four DNs on the secondary media server: plain, with cluster ID,
            // with cluster ID digits, and with both. With ClusterID "P", ClusterIDDigits "7" and
            // ID "300" these are "300", "P300", "7300" and "P7300", matching the prefixed shapes
            // AddQueue stores for ring groups.
            if (rg.SecondaryMediaServer != null)
            {
                string text = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, rg.ID);
                string text2 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}", rg.SecondaryMediaServer.ClusterID, rg.ID));
                string text3 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}", rg.SecondaryMediaServer.ClusterIDDigits, rg.ID));
                string text4 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}{2}", rg.SecondaryMediaServer.ClusterID, rg.SecondaryMediaServer.ClusterIDDigits, rg.ID));
                // When a prefix is empty two keys coincide, and the ContainsKey checks make the
                // second add a no-op; a key already held by another ring group keeps that group.
                if (!FailedRingGroups.ContainsKey(text))
                {
                    FailedRingGroups.Add(text, rg);
                }
                if (!FailedRingGroups.ContainsKey(text2))
                {
                    FailedRingGroups.Add(text2, rg);
                }
                if (!FailedRingGroups.ContainsKey(text3))
                {
                    FailedRingGroups.Add(text3, rg);
                }
                if (!FailedRingGroups.ContainsKey(text4))
                {
                    FailedRingGroups.Add(text4, rg);
                }
            }
        }

        public void RemoveRingGroupFromFailed(RingGroup rg)
        {
            if (rg.SecondaryMediaServer != null)
            {
                // Rebuilds the same four keys as AddRingGroupToFailed and removes whichever are
                // present.
                string text = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, rg.ID);
                string text2 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}", rg.SecondaryMediaServer.ClusterID, rg.ID));
                string text3 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}", rg.SecondaryMediaServer.ClusterIDDigits, rg.ID));
                string text4 = DeviceHelper.MakeKey(rg.SecondaryMediaServer.ID, string.Format("{0}{1}{2}", rg.SecondaryMediaServer.ClusterID, rg.SecondaryMediaServer.ClusterIDDigits, rg.ID));
                if (FailedRingGroups.ContainsKey(text))
                {
                    FailedRingGroups.Remove(text);
                }
                if (FailedRingGroups.ContainsKey(text2))
                {
                    FailedRingGroups.Remove(text2);
                }
                if (FailedRingGroups.ContainsKey(text3))
                {
                    FailedRingGroups.Remove(text3);
                }
                if (FailedRingGroups.ContainsKey(text4))
                {
                    FailedRingGroups.Remove(text4);
                }
            }
        }

        private void ShutdownUseSysIDToLookupDevices(string sysID, MediaServer mediaServer)
        {
            // Names the media server already holding the system ID, or a fixed phrase when the ID
            // is empty or unregistered.
            string text = !string.IsNullOrEmpty(sysID) && MediaBySysId.ContainsKey(sysID) ? MediaBySysId[sysID].ID : "with no system ID";
            Logger.Log(Level.Alert, "DeviceMgr - PopulateValidateSysID - duplicate system identification number {2} detected between media {0} and media {1}. Turning off UseSysIdToLookupDevices. This problem need to be corrected on the PBX directly. RealTime stats may not be as accurate until system identification numbers are fixed. ", new object[]
            {
                mediaServer.ID,
                text,
                sysID
            });
            // Turns the shared setting off for the whole process; nothing in this class turns it
            // back on.
            StatisticGlobal.Settings.UseSysIdToLookupDevices = false;
        }

        public Rate GetRate(Guid pkey)
        {
            if (m_Rates.ContainsKey(pkey))
            {
                return m_Rates[pkey];
            }
            return null;
        }

        public Rate GetCreateRate(Guid pkey)
        {
            // Creates the rate on first use through AddRate.
            return GetRate(pkey) ?? AddRate(pkey);
        }

        private void LoadRates()
        {
            // Rates get no validity sweep, unlike call types, patterns and carrier plans, so rates
            // removed from configuration stay cached. A row that raises ArgumentException is
            // logged and skipped.
            foreach (DSYourSite.tblConfig_CA_RateRow tblConfig_CA_RateRow in Global.YoursiteDS.tblConfig_CA_Rate)
            {
                try
                {
                    AddRate(tblConfig_CA_RateRow.Pkey);
                }
                catch (ArgumentException ex)
                {
                    Logger.Log(Level.Warning, "Unable to add rate row " + tblConfig_CA_RateRow.Name + ": " + ex.Message, new object[0]);
                }
            }
        }

        private Rate AddRate(Guid pkey)
        {
            // GetRate returns null both for an unknown pkey and for a pkey stored with a null
            // value, so the two cases are told apart below.
            Rate rate = GetRate(pkey);

            if (rate == null)
            {
                // Reached when an earlier call stored null for this pkey: Rate.GetByID is asked
                // again, and if it still has nothing, a Rate is built from the configuration row
                // and cached in place of the null.
                if (m_Rates.ContainsKey(pkey))
                {
                    rate = Rate.GetByID(pkey);

                    if (rate == null)
                    {
                        rate = new Rate();
                        LoadRate(pkey, rate);
                        m_Rates[pkey] = rate;
                    }
                }
                else
                {
                    // The first call for a pkey caches whatever Rate.GetByID returns, null
                    // included; a later call for the same pkey then takes the branch above.
                    rate = Rate.GetByID(pkey);
                    m_Rates.Add(pkey, rate);
                }
            }
            return rate;
        }

        private void LoadRate(Guid pkey, Rate rate)
        {
            try
            {
                DSYourSite.tblConfig_CA_RateRow tblConfig_CA_RateRow = Global.YoursiteDS.tblConfig_CA_Rate.FindByPkey(pkey);
                if (tblConfig_CA_RateRow != null)
                {
                	rate.Name = tblConfig_CA_RateRow.Name;
                	rate.SurchargePerCall = tblConfig_CA_RateRow.SurchargePerCall;
                	// The boundary is configured in whole seconds, so a CostBoundarySeconds of 90
                	// becomes a TimeSpan of 1 minute 30 seconds.
                	rate.CostBoundaryDuration = new TimeSpan(0, 0, 0, tblConfig_CA_RateRow.CostBoundarySeconds);
                	rate.CostBoundaryPercentSurcharge = tblConfig_CA_RateRow.CostBoundaryPercentSurcharge;
                	rate.CostBoundaryCostSurcharge = tblConfig_CA_RateRow.CostBoundaryCostSurcharge;
                	rate.Created = tblConfig_CA_RateRow.CreatedOn;
                	// Null CreatedBy and ModifiedBy columns become empty strings. A pkey with no
                	// row leaves the Rate's defaults, and any exception while copying is logged at
                	// Alert instead of propagating.
                	rate.CreatedBy = (tblConfig_CA_RateRow.IsCreatedByNull() ? "" : tblConfig_CA_RateRow.CreatedBy);
                	rate.LastModified = tblConfig_CA_RateRow.ModifiedOn;
                	rate.LastModifiedBy = (tblConfig_CA_RateRow.IsModifiedByNull() ? "" : tblConfig_CA_RateRow.ModifiedBy);
					rate.RoundToCostInterval = tblConfig_CA_RateRow.RoundToCostInterval;
				}
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
        }

        public CallType GetCallType(Guid pkey)
        {
            if (m_CallTypes.ContainsKey(pkey))
            {
                return m_CallTypes[pkey];
            }
            return null;
        }

        public CallType GetCreateCallType(Guid pkey)
        {
            CallType callType = GetCallType(pkey);
            if (callType == null)
            {
                // A call type created on demand has an empty name until a configuration row with
                // that pkey reloads it.
                callType = AddCallType(pkey, string.Empty);
            }
            return callType;
        }

        private void LoadCallTypes()
        {
            // Mark, re-add, sweep: entries not revalidated by a row are removed by
            // RemoveAllCAItems once the loop ends. A row that raises ArgumentException is logged
            // and skipped, so it is dropped by the sweep unless an earlier part of AddCallType
            // already revalidated it.
            SetAllCATypesValid<CallType>(m_CallTypes.Values, false);
            foreach (DSYourSite.tblConfig_CA_CallTypeRow tblConfig_CA_CallTypeRow in Global.YoursiteDS.tblConfig_CA_CallType)
            {
                try
                {
                    AddCallType(tblConfig_CA_CallTypeRow.Pkey, tblConfig_CA_CallTypeRow.Name);
                }
                catch (ArgumentException ex)
                {
                    Logger.Log(Level.Warning, "Unable to add call type row " + tblConfig_CA_CallTypeRow.Name + ": " + ex.Message, new object[0]);
                }
            }
            RemoveAllCAItems<CallType>(m_CallTypes);
        }

        private CallType AddCallType(Guid pkey, string name)
        {
            // An existing call type is revalidated in place, keeping the same object for holders
            // of a reference; Load runs for new and existing ones alike.
            CallType callType = GetCallType(pkey);
            if (callType == null)
            {
                callType = new CallType(pkey, name);
                m_CallTypes.Add(pkey, callType);
            }
            else
            {
                callType.IsValid = true;
            }
            callType.Load();
            return callType;
        }

        public DigitPattern GetDigitPattern(Guid pkey)
        {
            if (m_Patterns.ContainsKey(pkey))
            {
                return m_Patterns[pkey];
            }
            return null;
        }

        public DigitPattern GetCreateDigitPattern(Guid pkey)
        {
            // Pattern creation is the subclass's job; an unknown pkey gets a pattern with an empty
            // string until configuration supplies one.
            return GetDigitPattern(pkey) ?? AddDigitPattern(pkey, string.Empty);
        }

        private void LoadDigitPatterns()
        {
            // Same mark, re-add, sweep sequence as LoadCallTypes, with AddDigitPattern expected to
            // set IsValid on the patterns it keeps.
            SetAllCATypesValid<DigitPattern>(m_Patterns.Values, false);
            foreach (DSYourSite.tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRow in Global.YoursiteDS.tblConfig_CA_DigitPatterns)
            {
                try
                {
                    AddDigitPattern(tblConfig_CA_DigitPatternsRow.Pkey, tblConfig_CA_DigitPatternsRow.Pattern);
                }
                catch (ArgumentException ex)
                {
                    Logger.Log(Level.Warning, "Unable to add digit pattern row " + tblConfig_CA_DigitPatternsRow.Pattern + ": " + ex.Message, new object[0]);
                }
            }
            RemoveAllCAItems<DigitPattern>(m_Patterns);
        }

        public CarrierPlan GetCarrierPlan(Guid pkey)
        {
            if (m_Carriers.ContainsKey(pkey))
            {
                return m_Carriers[pkey];
            }
            return null;
        }

        private void LoadCarrierPlans()
        {
            // Same sequence again; AddCarrierPlan is expected to add or revalidate each plan.
            SetAllCATypesValid<CarrierPlan>(m_Carriers.Values, false);
            foreach (DSYourSite.tblConfig_CA_CarrierPlanRow tblConfig_CA_CarrierPlanRow in Global.YoursiteDS.tblConfig_CA_CarrierPlan)
            {
                try
                {
                    AddCarrierPlan(tblConfig_CA_CarrierPlanRow.Pkey, tblConfig_CA_CarrierPlanRow.Name);
                }
                catch (ArgumentException ex)
                {
                    Logger.Log(Level.Warning, "Unable to add carrier plan row " + tblConfig_CA_CarrierPlanRow.Name + ": " + ex.Message, new object[0]);
                }
            }
            RemoveAllCAItems<CarrierPlan>(m_Carriers);
        }

        public SubscriberPlan GetSubscriberPlan(Guid pKey)
        {
            if (m_SubscriberPlans.ContainsKey(pKey))
            {
                return m_SubscriberPlans[pKey];
            }
            return null;
        }

        protected static void SetAllCATypesValid<T>(IEnumerable<T> values, bool valid) where T : CAEntityBase
        {
            foreach (T current in values)
            {
                current.IsValid = valid;
            }
        }

        protected static void RemoveAllCAItems<T>(Dictionary<Guid, T> collection) where T : CAEntityBase
        {
            // Keys are collected first and removed afterwards because a Dictionary cannot be
            // changed while it is being enumerated. Null values are removed along with invalid
            // ones.
            List<Guid> list = new List<Guid>();
            using (Dictionary<Guid, T>.Enumerator enumerator = collection.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value == null || !enumerator.Current.Value.IsValid)
                    {
                        list.Add(enumerator.Current.Key);
                    }
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                collection.Remove(list[i]);
            }
        }
        
        public bool ContainsClassificationCodes()
        {
        	// The default non-compliance code that LoadAccCodes adds does not count, even though
        	// it is present in every loaded set.
        	foreach (AccCode accCode in AccCodes.Values)
        	{
        		if (accCode != null && accCode.IsClassificationCode && !accCode.IsDefaultNonCompliance)
        		{
        			return true;
        		}
        	}
        	return false;
        }

        public Queue GetQueueByDialable(Cluster cluster, string dialable)
        {
            if (string.IsNullOrEmpty(dialable))
            {
                return null;
            }

            // The key includes the cluster, so the same dialable digits in different clusters map
            // to different queues.
            string key = MakeQueueDialableKey(cluster, dialable);

            if (!m_queuesByDialable.ContainsKey(key))
            {
                return null;
            }

            return m_queuesByDialable[key];
        }

        public void SetPossibleTimeKeepingMedias(Guid[] mediaPkeys)
        {
            // Must be called before LoadMedia for the HasVoiceNode filter to apply; a null array
            // makes ToList throw ArgumentNullException.
            PossibleTimeKeepingMedia = mediaPkeys.ToList<Guid>();
        }

        /// <summary>
        /// Takes the non-generic IDictionary so any Dictionary whose values are devices can be
        /// passed.
        /// </summary>
        protected static void SetAllDevicesValid(IDictionary ht, bool valid)
        {
            foreach (Device device in ht.Values)
            {
                device.IsValid = valid;
            }
        }

        protected void RemoveAllInvalidPhoneNumbers()
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, PhoneNumber> keyValuePair in m_PhoneNumber)
            {
                PhoneNumber value = keyValuePair.Value;
                // Invalid numbers created from the stream are revalidated and kept; other invalid
                // numbers are removed from the map and each of their numbers from the lookup tree.
                // Null entries are removed from the map only.
                if (value != null)
                {
                    if (!value.IsValid)
                    {
                        if (value.IsCreatedFromStream)
                        {
                            value.IsValid = true;
                        }
                        else
                        {
                            list.Add(keyValuePair.Key);
                            List<string> allNumbers = value.GetAllNumbers();
                            for (int i = 0; i < allNumbers.Count; i++)
                            {
                                m_PhoneNumberLookup.Remove(allNumbers[i]);
                            }
                        }
                    }
                }
                else
                {
                    list.Add(keyValuePair.Key);
                }
            }
            // Removal happens after enumeration because the dictionary cannot change while it is
            // being enumerated.
            foreach (string key in list)
            {
                m_PhoneNumber.Remove(key);
            }
        }

        protected static void RemoveAllInvalidDevices(IDictionary ht)
        {
            List<object> list = new List<object>();
            IDictionaryEnumerator dictionaryEnumerator = ht.GetEnumerator();
            while (dictionaryEnumerator.MoveNext())
            {
                // A value that is not a Device, null included, is removed. Stream-created devices
                // are revalidated rather than removed, so placeholders survive every reload until
                // configuration replaces them.
                Device device = dictionaryEnumerator.Value as Device;
                if (device != null)
                {
                    if (!device.IsValid)
                    {
                        if (device.IsCreatedFromStream)
                        {
                            device.IsValid = true;
                        }
                        else
                        {
                            list.Add(dictionaryEnumerator.Key);
                        }
                    }
                }
                else
                {
                    list.Add(dictionaryEnumerator.Key);
                }
            }
            // A device indexed under several keys, as queues and agent groups are, is removed
            // under each key, and every removal is logged at Warning.
            for (int i = 0; i < list.Count; i++)
            {
                ht.Remove(list[i]);
                Logger.Log(Level.Warning, "RemoveAllInvalidDevices() post config load - removed invalid device with key {0}", new object[]
                {
                    list[i]
                });
            }
        }

        protected void UpdateDevice(Device device, string name, Guid pkey)
        {
            device.IsValid = true;
            device.Name = name;
            // When the primary key changes, the entry under the old key is removed first,
            // whichever device it held.
            if (device.PKey != pkey)
            {
                if (m_DeviceByPkey.ContainsKey(device.PKey))
                {
                    m_DeviceByPkey.Remove(device.PKey);
                }
                device.PKey = pkey;
            }
            // Devices with an empty pkey stay out of the primary-key index and keep their stream
            // flag. A real pkey makes the device config-backed: the stream flag is cleared and the
            // index entry for that pkey is made to point at this device, replacing any other
            // device that held it.
            if (!(device.PKey == Guid.Empty))
            {
                if (device.IsCreatedFromStream)
                {
                    device.IsCreatedFromStream = false;
                }
                Device deviceByPkey = GetDeviceByPkey(device.PKey);
                if (deviceByPkey != device)
                {
                    if (deviceByPkey != null)
                    {
                        m_DeviceByPkey.Remove(device.PKey);
                    }
                    m_DeviceByPkey.Add(device.PKey, device);
                }
            }
        }

        internal bool IsIVRPort(string port)
        {
            // Only ports listed in the registry and loaded by LoadIVRPorts count.
            return m_IVRPorts.ContainsKey(port);
        }

        internal bool IsIVRPort(jaltaRen.BAL.DataAnalysis.Statistics.Extension.VoiceExtn ext)
        {
            return IsIVRPort(ext.ExtensionType);
        }

        internal bool IsIVRPort(ExtensionType extType)
        {
            // Any of these six extension types counts as an IVR port, independent of the registry
            // list used by the string overload.
            return extType == ExtensionType.ACDIVR ||
                   extType == ExtensionType.IVRACD ||
                   extType == ExtensionType.ACDIVRWithSupervisorOverRide ||
                   extType == ExtensionType.IVRACDWithSupervisorOverRide ||
                   extType == ExtensionType.ACDIVRNetworkedSupervisorOverRide ||
                   extType == ExtensionType.IVRACDNetworkedSupervisorOverRide;
        }

        internal bool IsMessagingPort(string port)
        {
            // Only the first extension row with this reporting ID is checked, so a DN configured
            // on several media servers is judged by whichever of those rows the table yields
            // first.
            DSYourSite.tblConfig_ExtensionRow extension = Global.YoursiteDS.tblConfig_Extension.FirstOrDefault(row => row.Reporting == port);
            return extension != null && extension.FKExtensionType == 11;
        }

        public Cluster AddCluster(Guid pKey, string name)
        {
            // Clusters are looked up and stored by name, and a new one gets the name as its ID and
            // an empty media server ID.
            Cluster cluster = GetCluster(name);
            if (cluster == null)
            {
                cluster = (CreateDevice(DeviceTypes.Cluster, pKey, string.Empty, name, name, null) as Cluster);
                try
                {
                    Cluster.Add(name, cluster);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                // An existing cluster is refreshed in place and its Type is set back to Cluster.
                UpdateDevice(cluster, name, pKey);
                cluster.Type = DeviceTypes.Cluster;
            }
            return cluster;
        }

        public MediaServer AddMedia(Guid pKey, string iD, string name)
        {
            // Media servers are keyed by their node ID string; an existing one is refreshed, gets
            // the ID written back, and is reloaded on every call.
            MediaServer mediaServer = GetMedia(iD);
            if (mediaServer == null)
            {
                mediaServer = (CreateDevice(DeviceTypes.MediaServer, pKey, iD, name, name, null) as MediaServer);
                Media.Add(iD, mediaServer);
            }
            else
            {
                UpdateDevice(mediaServer, name, pKey);
                mediaServer.ID = iD;
                mediaServer.Type = DeviceTypes.MediaServer;
            }
            if (mediaServer != null)
            {
                mediaServer.Load();
            }
            return mediaServer;
        }

        protected bool LoadEnterprise()
        {
            // Only the first enterprise row is used. An empty table returns false and leaves
            // Enterprise as it was, which is null on a first load.
            if (Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Count <= 0)
            {
                return false;
            }
            DSYourSite.tblEnterpriseConfig_EnterpriseRow enterpriseRow = Global.YoursiteDS.tblEnterpriseConfig_Enterprise[0];
            Enterprise = new Enterprise(enterpriseRow);
            return true;
        }

        protected bool LoadSites()
        {
            foreach (DSYourSite.tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow in Global.YoursiteDS.tblEnterpriseConfig_Site)
            {
                // Sites are only ever added, so each known site keeps its endpoint map across
                // loads, including for sites later removed from configuration.
                if (!DeviceBySipEndpoint.ContainsKey(tblEnterpriseConfig_SiteRow.Pkey))
                {
                    DeviceBySipEndpoint.Add(tblEnterpriseConfig_SiteRow.Pkey, new Dictionary<string, Device>());
                }
            }
            return true;
        }

        protected bool LoadCluster()
        {
            SetAllDevicesValid(Cluster, false);
            foreach (DSYourSite.tblEnterprise_ClusterNameRow tblEnterprise_ClusterNameRow in Global.YoursiteDS.tblEnterprise_ClusterName)
            {
                Cluster cluster = AddCluster(tblEnterprise_ClusterNameRow.Pkey, tblEnterprise_ClusterNameRow.Name);
                if (cluster != null)
                {
                    cluster.Load();
                    // Clusters named in configuration are no longer treated as stream
                    // placeholders, even when their pkey is empty and UpdateDevice left the flag
                    // set.
                    cluster.IsCreatedFromStream = false;
                }
            }
            RemoveAllInvalidDevices(Cluster);
            return true;
        }

        protected bool LoadMedia()
        {
            SetAllDevicesValid(Media, false);
            HasVoiceNode = false;
            // Endpoint names are rebuilt from scratch for each load, while DeviceBySipEndpoint
            // entries are only added or overwritten.
            SipEndPoints.Clear();

            foreach (DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow in Global.YoursiteDS.tblEnterpriseConfig_Node)
            {
                Guid processPkey = tblEnterpriseConfig_NodeRow.Pkey;
                MediaServer mediaServer = AddMedia(processPkey, tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblEnterpriseConfig_NodeRow.Name);

                // HasVoiceNode becomes true at the first node of this type that
                // PossibleTimeKeepingMedia allows (all when it is null) and is not reset again
                // within the loop.
                if (!HasVoiceNode && tblEnterpriseConfig_NodeRow.NodeType == jaltaRen.Lookup.NodeTypes.MiVoiceCallAccountingM5k)
                {
                    if (PossibleTimeKeepingMedia == null || PossibleTimeKeepingMedia.Contains(tblEnterpriseConfig_NodeRow.Pkey))
                    {
                        HasVoiceNode = true;
                    }
                }
                if (mediaServer != null)
                {
                    mediaServer.FKSite = tblEnterpriseConfig_NodeRow.FKSite;

                    // Only offboard media get an access code, a PBX type and SIP endpoints. A null
                    // PrefixDigits leaves any access code from an earlier load in place.
                    if (MediaTypeHelper.IsOffboardMedia(mediaServer.NodeType))
                    {
                        if (!tblEnterpriseConfig_NodeRow.IsPrefixDigitsNull())
                        {
                            mediaServer.AccessCode = tblEnterpriseConfig_NodeRow.PrefixDigits;
                        }

                        DataRow[] extensionRows = Global.YoursiteDS.tblEnterpriseConfig_Endpoint.Select(string.Format("FKNode = '{0}'", mediaServer.PKey));
                        DataRow[] sipRows = Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_SIP.Select(string.Format("FKNode = '{0}'", mediaServer.PKey));

                        if (sipRows.Length > 0)
                        {
                            DSYourSite.tblEnterpriseConfig_Node_Attributes_SIPRow sipRow = sipRows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_SIPRow;
                            // Only the first SIP attributes row of the node sets the PBX type.
                            mediaServer.PBXType = (PbxType)sipRow.ServerType;
                        }

                        if (extensionRows.Length > 0)
                        {
                            if (SipEndPoints.ContainsKey(mediaServer.ID))
                            {
                                SipEndPoints[mediaServer.ID] = new Dictionary<string, string>();
                            }
                            else
                            {
                                SipEndPoints.Add(mediaServer.ID, new Dictionary<string, string>());
                            }

                            foreach (DataRow extensionRow in extensionRows)
                            {
                                DSYourSite.tblEnterpriseConfig_EndpointRow epRow = extensionRow as DSYourSite.tblEnterpriseConfig_EndpointRow;
                                if (!epRow.IsLineUriNull())
                                {
                                    // A line URI repeated within one media server's endpoints
                                    // makes Add throw ArgumentException, which ends Load at this
                                    // point.
                                    SipEndPoints[mediaServer.ID].Add(epRow.LineUri, epRow.Name);
                                }
                                // The media server itself is indexed under the endpoint's line URI
                                // in its site's map; endpoints missing either the SIP or the line
                                // URI value get an empty key, which AddDeviceBySipEndpoint
                                // ignores.
                                AddDeviceBySipEndpoint(mediaServer.FKSite, epRow.IsSipNull() || epRow.IsLineUriNull() ? string.Empty : epRow.LineUri, mediaServer);
                            }
                        }
                    }
                }
            }
            RemoveAllInvalidDevices(Media);
            return true;
        }

        protected bool LoadMediaBySysID()
        {
            // Each options row is matched to the first media server with its node pkey. The system
            // ID is padded to three digits, so 7 becomes "007" and 123 stays "123". A later row
            // with the same ID overwrites the earlier entry, and entries are never cleared.
            foreach (DSYourSite.tblConfig_SMDROptionsRow tblConfig_SMDROptionsRow in Global.YoursiteDS.tblConfig_SMDROptions)
            {
                foreach (string key in Media.Keys)
                {
                    if (tblConfig_SMDROptionsRow.FKNode == Media[key].PKey)
                    {
                        string text = tblConfig_SMDROptionsRow.SystemIdentification.ToString("00#");
                        if (MediaBySysId.ContainsKey(text))
                        {
                            MediaBySysId[text] = Media[key];
                            break;
                        }

                        MediaBySysId.Add(text, Media[key]);
                        break;
                    }
                }
            }
            return true;
        }

        public Agent AddAgent(Guid pKey, string mediaServer, string iD, string name)
        {
            // Agents are found by pkey, not by DN. Placeholders from the stream carry Guid.Empty,
            // which UpdateDevice never puts in the index, so GetCreateAgent always builds a new
            // object.
            Agent agent = GetAgentByPkey(pKey);
            string oldId = string.Empty;

            if (agent == null)
            {
                agent = CreateDevice(DeviceTypes.Agent, pKey, mediaServer, iD, name) as Agent;
            }
            else
            {
                // The reporting ID before reload lets AddAgentToMediaServersCollection drop the
                // old keys if agent.Load changes the ID.
                oldId = agent.ID;                
                UpdateDevice(agent, name, pKey);                
            }

            if (agent == null)
            {
                return null;
            }

            // Load runs before indexing, so keys are built from the reloaded ID and media server.
            agent.Load();
            return AddAgentToMediaServersCollection(agent, oldId);
        }

        protected Agent AddAgentToMediaServersCollection(Agent agent, string oldId = "")
        {
            // An agent whose media server cannot be resolved is left out of every index, and the
            // caller gets null.
            MediaServer mediaServer = agent.MediaServer;
            if (mediaServer == null)
            {
                Logger.Log(Level.Alert, "Unable to obtain Agent's media server", new object[0]);
                return null;
            }
            // After a reporting-ID change, the agent is removed from the global and per-media maps
            // under its old ID.
            if (!string.IsNullOrEmpty(oldId) && oldId != agent.ID)
            {
                string key = DeviceHelper.MakeKey(agent.MediaServer.ID, oldId);
                if (Agents.ContainsKey(key))
                {
                    Agents.Remove(key);
                }
                if (mediaServer.Agents.ContainsKey(oldId))
                {
                    mediaServer.Agents.Remove(oldId);
                }
                agent.IsValid = true;
            }

            // A configured agent replaces an existing entry under its key only when that entry has
            // an empty pkey, that is a stream placeholder; otherwise the first agent stored under
            // the key keeps it.
            if (!Agents.ContainsKey(agent.MakeKey()))
            {
                Agents.Add(agent.MakeKey(), agent);
            }
            else if (Agents[agent.MakeKey()].PKey == Guid.Empty && agent.PKey != Guid.Empty)
            {
                Agents.Remove(agent.MakeKey());
                Agents.Add(agent.MakeKey(), agent);
            }

            if (!mediaServer.Agents.ContainsKey(agent.ID))
            {
                mediaServer.Agents.Add(agent.ID, agent);
            }

            // Resilient agents are also indexed under their secondary media server. Otherwise, on
            // Callator media with an IP address, the agent is indexed under every other Callator
            // media server that shares that IP.
            if (agent.IsResilient)
            {
                // Reached only for resilient agents; the agent's secondary media server and its
                // extension are indexed too.
                UpdateSecondaryMediaForResilientAgent(agent);
            }
            else if (mediaServer.NodeType == NodeTypes.Callator && mediaServer.IPAddress != string.Empty)
            {
                AddLookupForAllOtherCallatorMedia(agent, mediaServer);
            }
            return agent;
        }

        protected void UpdateSecondaryMediaForResilientAgent(Agent agent)
        {
            // An agent with no secondary media server is left as indexed under its primary media
            // server.
            MediaServer secondaryMediaServer = agent.SecondaryMediaServer;
            if (secondaryMediaServer == null)
            {
                return;
            }
            if (!secondaryMediaServer.Agents.ContainsKey(agent.ID))
            {
                secondaryMediaServer.Agents.Add(agent.ID, agent);
            }
            // The agent is added under its secondary key if that key is free, and the check below
            // replaces any different agent stored there, so afterwards the key always points at
            // this agent.
            if (!Agents.ContainsKey(DeviceHelper.MakeKey(secondaryMediaServer.ID, agent.ID)))
            {
                Agents.Add(DeviceHelper.MakeKey(secondaryMediaServer.ID, agent.ID), agent);
            }
            string secondaryMediaServerId = agent.SecondaryMediaServer.ID;
            string key = DeviceHelper.MakeKey(secondaryMediaServerId, agent.ID);
            Agent agent2 = null;
            if (Agents.ContainsKey(key))
            {
                agent2 = Agents[key];
            }
            if (agent2 != null && !agent2.Equals(agent))
            {
                Agents.Remove(DeviceHelper.MakeKey(secondaryMediaServerId, agent.ID));
                Agents.Add(DeviceHelper.MakeKey(secondaryMediaServerId, agent.ID), agent);
            }
            // The extension with the agent's DN on the primary media server is made to exist. Only
            // a newly created one is also indexed under the secondary media server; an existing
            // extension is left as indexed.
            Extn extn = GetExtn(agent.GetMediaID(), agent.ID);
            if (extn == null)
            {
                extn = GetCreateExtn(agent.GetMediaID(), agent.ID);

                if (!secondaryMediaServer.Extns.ContainsKey(extn.ID))
                {
                    secondaryMediaServer.Extns.Add(extn.ID, extn);
                }

                if (!Extns.ContainsKey(DeviceHelper.MakeKey(secondaryMediaServer.ID, extn.ID)))
                {
                    Extns.Add(DeviceHelper.MakeKey(secondaryMediaServer.ID, extn.ID), extn);
                }
            }
        }

        public bool IsSiteBasedSecurityEnabled()
        {
            // LoadEnterprise must have succeeded, since Enterprise is read without a null check.
            return Enterprise.IsUseSiteBasedSecurity;
        }

        private void AddLookupForAllOtherCallatorMedia(Agent agent, MediaServer media)
        {
            foreach (MediaServer mediaServer in Media.Values)
            {
                // Each other media server of type NodeTypes.Callator with the same IP address also
                // gets the agent under its own ID, without replacing an agent already indexed
                // there.
                if (!(mediaServer.ID == media.ID) && mediaServer.NodeType == NodeTypes.Callator && !(mediaServer.IPAddress != media.IPAddress))
                {
                    string key = DeviceHelper.MakeKey(mediaServer.ID, agent.ID);
                    if (!Agents.ContainsKey(key))
                    {
                        Agents.Add(key, agent);
                    }
                    if (!mediaServer.Agents.ContainsKey(agent.ID))
                    {
                        mediaServer.Agents.Add(agent.ID, agent);
                    }
                }
            }
        }

        public bool LoadAgents()
        {
            try
            {
                // The global map is swept after all rows are added, then each media server's own
                // agent map, since an agent can be indexed in both.
                SetAllDevicesValid(Agents, false);

                foreach (DSYourSite.tblConfig_AgentRow tblConfig_AgentRow in Global.YoursiteDS.tblConfig_Agent)
                {
                    // Agent names are built as "LastName, FirstName".
                    string name = string.Format("{0}, {1}", tblConfig_AgentRow.LastName, tblConfig_AgentRow.FirstName);
                    AddAgent(tblConfig_AgentRow.Pkey, tblConfig_AgentRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_AgentRow.Reporting, name);
                }

                RemoveAllInvalidDevices(Agents);

                foreach (MediaServer mediaServer in Media.Values)
                {
                    RemoveAllInvalidDevices(mediaServer.Agents);
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception while loading agents is logged and returns false, which ends the
                // LoadBasic chain at this step.
                Logger.Log(Level.Alert, "{0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
            return false;
        }

        public void UpdateEmployeeUri(string iD, string uri)
        {
            Employee employee = GetEmployee(iD);
            // Acts only when the employee exists, the new URI is non-empty and differs from the
            // current one, the employee has a SIP address, and the current line URI is indexed.
            if (employee != null && !string.IsNullOrEmpty(uri) && employee.LineUri != uri && !string.IsNullOrEmpty(employee.SipAddress) && EmployeeByLineUri.ContainsKey(employee.LineUri))
            {
                EmployeeByLineUri.Remove(employee.LineUri);
                EmployeeBySipAddress.Remove(employee.LineUri);
                EmployeeBySipAddress.Remove(employee.SipAddress);
                Logger.Log(Level.Warning, "{0} Updating LineUri for Employee [{1}] - OldUri: [{2}] - NewUri: [{3}]", new object[]
                {
                    this,
                    iD,
                    employee.LineUri,
                    uri
                });
                // The old line URI text inside the SIP address is replaced, so "sip:1001@pbx" with
                // old URI "1001" and new URI "2001" becomes "sip:2001@pbx". With no old line URI
                // and no DN in the address, the new URI is inserted right after the first colon.
                if (!string.IsNullOrEmpty(employee.LineUri))
                {
                    employee.SipAddress = employee.SipAddress.Replace(employee.LineUri, uri);
                }
                else if (DeviceHelper.ExtractDnFromSipAddress(employee.SipAddress) == "")
                {
                    employee.SipAddress = employee.SipAddress.Insert(employee.SipAddress.IndexOf(":") + 1, uri);
                }
                employee.LineUri = uri;
                // The employee is re-indexed under the new URI as given and the rewritten SIP
                // address; LoadEmployees then calls AddEmployee for the same row, which writes the
                // lower-cased keys.
                EmployeeByLineUri[uri] = employee;
                EmployeeBySipAddress[uri] = employee;
                EmployeeBySipAddress[employee.SipAddress] = employee;
            }
        }

        public Employee AddEmployee(Guid pKey, string iD, string name)
        {
            // Employees are found and stored by pkey.
            Employee employee = GetEmployee(pKey);
            if (employee == null)
            {
                employee = (CreateDevice(DeviceTypes.Employee, pKey, string.Empty, iD, name) as Employee);
                try
                {
                    Employees.Add(pKey, employee);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(employee, name, pKey);
            }
            if (employee != null)
            {
                employee.Load();
                // SIP address and line URI are refreshed from the configuration row each time; a
                // null LINEURI becomes an empty string.
                DataRow[] array = Global.YoursiteDS.tblConfig_Employee.Select(string.Format("Pkey = '{0}'", employee.PKey));
                if (array.Length > 0)
                {
                    try
                    {
                        DSYourSite.tblConfig_EmployeeRow tblConfig_EmployeeRow = array[0] as DSYourSite.tblConfig_EmployeeRow;
                        if (tblConfig_EmployeeRow != null)
                        {
                            string text = tblConfig_EmployeeRow.GetSipAddress();
                            if (Logger.ShouldLog(Level.Verbose))
                            {
                                Logger.Log(Level.Verbose, "Employee {0} has a sipAddress of {1}", new object[]
                                {
                                    employee.Name,
                                    text
                                });
                            }
                            string text2 = tblConfig_EmployeeRow.IsLineURINull() ? string.Empty : tblConfig_EmployeeRow.LineURI;
                            employee.SipAddress = text;
                            employee.LineUri = text2;
                            DataRow[] array2 = Global.YoursiteDS.tblConfig_Attributes_User_Employee.Select(string.Format("FKEmployee = '{0}'", employee.PKey));
                            // The lookup indexes below are updated only when the employee has a
                            // user attributes row.
                            if (array2.Length > 0)
                            {
                                DSYourSite.tblConfig_Attributes_User_EmployeeRow tblConfig_Attributes_User_EmployeeRow = array2[0] as DSYourSite.tblConfig_Attributes_User_EmployeeRow;
                                if (tblConfig_Attributes_User_EmployeeRow != null && !tblConfig_Attributes_User_EmployeeRow.IsFKRealtimeSiteNull())
                                {
                                    employee.FKSite = tblConfig_Attributes_User_EmployeeRow.FKRealtimeSite;
                                }
                                else
                                {
                                    employee.FKSite = Guid.Empty;
                                    Logger.Log(Level.Information, "FKRealtimeSite column is null for employee {0}", new object[]
                                    {
                                        tblConfig_Attributes_User_EmployeeRow.LoginUserName
                                    });
                                }
                                // Keys are lower-cased to match GetDeviceBySipEndpoint, which
                                // lower-cases the endpoint before looking it up.
                                text = text.ToLower();
                                if (!EmployeeBySipAddress.ContainsKey(text))
                                {
                                    EmployeeBySipAddress.Add(text, employee);
                                }
                                else
                                {
                                    EmployeeBySipAddress[text] = employee;
                                }
                                text2 = text2.ToLowerInvariant();
                                if (!EmployeeByLineUri.ContainsKey(text2))
                                {
                                    EmployeeByLineUri.Add(text2, employee);
                                }
                                else
                                {
                                	EmployeeByLineUri[text2] = employee;
                                }
                                // The digit-only form feeds EmployeeByStrippedLineUri, used when
                                // the endpoint contains '+'.
                                string text3 = Regex.Replace(text2, "[^0-9]", "");
                                // A line URI not yet in EmployeeBySipAddress claims its digit-only
                                // key only if that key is free, and a clash is logged with the
                                // existing holder kept. A line URI already present overwrites both
                                // entries with this employee.
                                if (!EmployeeBySipAddress.ContainsKey(text2))
                                {
                                    EmployeeBySipAddress.Add(text2, employee);
                                    if (!EmployeeByStrippedLineUri.ContainsKey(text3))
                                    {
                                        EmployeeByStrippedLineUri.Add(text3, employee);
                                    }
                                    else
                                    {
                                        Logger.Log(Level.Warning, "DeviceMgr::AddEmployee - StrippedUri already exists. FullUri[{0}] StrippedUri[{1}] ExistingEmployee[{2}]", new object[]
                                        {
                                            text2,
                                            text3,
                                            EmployeeByStrippedLineUri[text3].PKey
                                        });
                                    }
                                }
                                else
                                {
                                    EmployeeBySipAddress[text2] = employee;
                                    EmployeeByStrippedLineUri[text3] = employee;
                                }
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        // A failure while indexing is logged and the employee is still returned
                        // with whatever was set before the failure.
                        Logger.Log(Level.Alert, "DeviceMgr::AddEmployee - Exception while loading employee SIPAddresses {0}-{1}", new object[]
                        {
                            ex2.Message,
                            ex2.StackTrace
                        });
                    }
                }
            }
            return employee;
        }

        protected Workload AddWorkload(Guid pKey, string iD, string name)
        {
            // Workloads are keyed by the ID passed in, which LoadWorkloads sets to the pkey's
            // string form.
            Workload workload = GetWorkload(iD);
            if (workload == null)
            {
                workload = (CreateDevice(DeviceTypes.Workload, pKey, string.Empty, iD, name) as Workload);
                try
                {
                    Workloads.Add(iD, workload);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(workload, name, pKey);
            }
            if (workload != null)
            {
                workload.Load();
            }
            return workload;
        }

        protected EmployeeGrp AddEmployeeGrp(Guid pKey, string iD, string name)
        {
            // Employee groups are not loaded here; LoadEmployeeGrps loads each one after its
            // sweep.
            EmployeeGrp employeeGrp = GetEmployeeGrp(iD);
            if (employeeGrp == null)
            {
                employeeGrp = (CreateDevice(DeviceTypes.EmployeeGroup, pKey, string.Empty, iD, name) as EmployeeGrp);
                try
                {
                    EmployeeGrps.Add(iD, employeeGrp);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(employeeGrp, name, pKey);
            }
            return employeeGrp;
        }

        protected Subscriber AddSubscriber(Guid pKey, string id, string name)
        {
            // Subscribers are looked up and stored by reporting ID.
            Subscriber subscriber = GetSubscriber(id);

            if (subscriber == null)
            {
                subscriber = (CreateDevice(DeviceTypes.Subscriber, pKey, string.Empty, id, name) as Subscriber);
                try
                {
                    m_Subscribers.Add(id, subscriber);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(subscriber, name, pKey);
            }

            if (subscriber != null)
            {
                subscriber.Load();
            }
            return subscriber;
        }

        protected SubscriberGrp AddSubscriberGrp(Guid pKey, string iD, string name)
        {
            // Subscriber groups are loaded by LoadSubscriberGrps after its sweep, not here.
            SubscriberGrp subscriberGrp = GetSubscriberGrp(iD);

            if (subscriberGrp == null)
            {
                subscriberGrp = (CreateDevice(DeviceTypes.SubscriberGroup, pKey, string.Empty, iD, name) as SubscriberGrp);
                try
                {
                    SubscriberGrps.Add(iD, subscriberGrp);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(subscriberGrp, name, pKey);
            }

            return subscriberGrp;
        }

        protected bool LoadWorkloads()
        {
            SetAllDevicesValid(Workloads, false);
            foreach (DSYourSite.tblConfig_WorkLoadRow tblConfig_WorkLoadRow in Global.YoursiteDS.tblConfig_WorkLoad)
            {
                AddWorkload(tblConfig_WorkLoadRow.Pkey, tblConfig_WorkLoadRow.Pkey.ToString(), tblConfig_WorkLoadRow.Name);
            }
            RemoveAllInvalidDevices(Workloads);
            return true;
        }

        public bool LoadEmployees()
        {
            SetAllDevicesValid(Employees, false);

            int num = 0;
            if (License == null)
            {
                // Without a license supplied through Load(license), the licensing service is asked
                // once. An exception from that call is caught with no log, leaving License null;
                // an error response is logged and also leaves License null.
                try
                {
                    GetLicenseInformationResponse licenseInformation = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest()
                    {
                        IncludeAllocationInformation = true
                    });
                    if (licenseInformation.HasErrors)
                    {
                        Logger.Log(Level.Alert, "There was a problem getting the license information, all Extns are being set as not costed {0}", new object[]
                        {
                            licenseInformation.Error.Message
                        });
                    }
                    else
                    {
                        License = licenseInformation.License;
                    }
                }
                catch (Exception)
                {
                }
            }

            foreach (DSYourSite.tblConfig_EmployeeRow tblConfig_EmployeeRow in Global.YoursiteDS.tblConfig_Employee)
            {
                // Rows with a non-blank line URI first re-key an already loaded employee through
                // UpdateEmployeeUri; AddEmployee then refreshes the same employee from the row.
                if (!tblConfig_EmployeeRow.IsLineURINull() && tblConfig_EmployeeRow.LineURI.Trim().Length > 0)
                {
                    UpdateEmployeeUri(tblConfig_EmployeeRow.Reporting, tblConfig_EmployeeRow.LineURI);
                }

                string name = string.Format("{0}, {1}", tblConfig_EmployeeRow.LastName, tblConfig_EmployeeRow.FirstName);
                Employee employee = AddEmployee(tblConfig_EmployeeRow.Pkey, tblConfig_EmployeeRow.Reporting, name);

                // Resiliency is cleared unless the license allows it and the employee has a voice
                // or MCC license; only the employees still marked resilient are counted for the
                // log line below.
                if (License == null || !License.IsLicensedForResiliency || (!tblConfig_EmployeeRow.HasLicenseForVoice && !tblConfig_EmployeeRow.HasLicenseForMCC))
                {
                    employee.IsResilient = false;
                }
                if (employee.IsResilient)
                {
                    if (tblConfig_EmployeeRow.HasLicenseForVoice || tblConfig_EmployeeRow.HasLicenseForMCC)
                    {
                        num++;
                    }
                }
            }

            if (num > 0)
            {
                Logger.Log(Level.Information, "{0} Employees set for Resiliency.", new object[]
                {
                    num
                });
            }

            // The secondary employee indexes hold Device values too, so the same sweep drops
            // invalid employees from them.
            RemoveAllInvalidDevices(Employees);
            if (EmployeeByLineUri != null)
            {
                RemoveAllInvalidDevices(EmployeeByLineUri);
            }
            if (EmployeeBySipAddress != null)
            {
                RemoveAllInvalidDevices(EmployeeBySipAddress);
            }
            if (EmployeeByStrippedLineUri != null)
            {
                RemoveAllInvalidDevices(EmployeeByStrippedLineUri);
            }
            return true;
        }

        protected bool LoadEmployeeGrps()
        {
            SetAllDevicesValid(EmployeeGrps, false);
            foreach (DSYourSite.tblConfig_EmployeeGroupRow tblConfig_EmployeeGroupRow in Global.YoursiteDS.tblConfig_EmployeeGroup)
            {
                AddEmployeeGrp(tblConfig_EmployeeGroupRow.Pkey, tblConfig_EmployeeGroupRow.Reporting, tblConfig_EmployeeGroupRow.Name);
            }
            RemoveAllInvalidDevices(EmployeeGrps);
            // Groups are loaded after the sweep, so only groups still present are loaded.
            foreach (EmployeeGrp employeeGrp in EmployeeGrps.Values)
            {
                employeeGrp.Load();
            }
            return true;
        }

        protected AgentGrp AddAgentGrp(Guid pKey, string mediaServer, string dial, string iD, string name)
        {
            // Agent groups are found by reporting ID but indexed under both the reporting ID and
            // the dialable digits, in the global map and, when the group has a media server, in
            // that server's map.
            AgentGrp agentGrp = GetAgentGrp(mediaServer, iD);
            if (agentGrp == null)
            {
                agentGrp = (CreateDevice(DeviceTypes.AgentGroup, pKey, mediaServer, iD, name) as AgentGrp);
            }
            else
            {
                UpdateDevice(agentGrp, name, pKey);
            }
            if (agentGrp != null)
            {
                MediaServer mediaServer2 = agentGrp.MediaServer;
                // A group with no resolvable media server, such as those loaded with media ID "0",
                // is still indexed in the global map.
                if (mediaServer2 == null)
                {
                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose, "Unable to obtain agent group's media server", new object[0]);
                    }
                    if (!AgentGrps.ContainsKey(DeviceHelper.MakeKey(mediaServer, iD)))
                    {
                        AgentGrps.Add(DeviceHelper.MakeKey(mediaServer, iD), agentGrp);
                    }
                    if (!AgentGrps.ContainsKey(DeviceHelper.MakeKey(mediaServer, dial)))
                    {
                        AgentGrps.Add(DeviceHelper.MakeKey(mediaServer, dial), agentGrp);
                    }
                }
                else
                {
                    if (!AgentGrps.ContainsKey(DeviceHelper.MakeKey(mediaServer, iD)))
                    {
                        AgentGrps.Add(DeviceHelper.MakeKey(mediaServer, iD), agentGrp);
                    }
                    if (!AgentGrps.ContainsKey(DeviceHelper.MakeKey(mediaServer, dial)))
                    {
                        AgentGrps.Add(DeviceHelper.MakeKey(mediaServer, dial), agentGrp);
                    }
                    if (!mediaServer2.AgentGroups.ContainsKey(agentGrp.ID))
                    {
                        mediaServer2.AgentGroups.Add(agentGrp.ID, agentGrp);
                    }
                    if (!mediaServer2.AgentGroups.ContainsKey(dial))
                    {
                        mediaServer2.AgentGroups.Add(dial, agentGrp);
                    }
                }
                agentGrp.Load();

                // Groups on offboard media are also reachable by their dialable as a SIP endpoint
                // of the media's site.
                if (agentGrp.MediaServer != null && MediaTypeHelper.IsOffboardMedia(agentGrp.MediaServer.NodeType))
                {
                    AddDeviceBySipEndpoint(agentGrp.MediaServer.FKSite, agentGrp.Dialable, agentGrp);
                }
            }
            return agentGrp;
        }

        public bool LoadAgentGrps()
        {
            SetAllDevicesValid(AgentGrps, false);
            foreach (DSYourSite.tblConfig_AgentGroupRow tblConfig_AgentGroupRow in Global.YoursiteDS.tblConfig_AgentGroup)
            {
                // Rows with no node are loaded under media ID "0", the key that
                // GetAgentGrpAnyMediaServer uses for an MCCMediaServer.
                if (tblConfig_AgentGroupRow.tblEnterpriseConfig_NodeRow != null)
                {
                    AddAgentGrp(tblConfig_AgentGroupRow.Pkey, tblConfig_AgentGroupRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_AgentGroupRow.Dialable, tblConfig_AgentGroupRow.Reporting, tblConfig_AgentGroupRow.Name);
                }
                else
                {
                    AddAgentGrp(tblConfig_AgentGroupRow.Pkey, "0", tblConfig_AgentGroupRow.Dialable, tblConfig_AgentGroupRow.Reporting, tblConfig_AgentGroupRow.Name);
                }
            }
            RemoveAllInvalidDevices(AgentGrps);
            foreach (MediaServer mediaServer in Media.Values)
            {
                RemoveAllInvalidDevices(mediaServer.AgentGroups);
            }
            // After the sweep, a logged-in agent left with no group gets CreditLeaveGroupPresence
            // with an empty list.
            foreach (Agent agent in Agents.Values)
            {
                if (agent.AgentGrps.Count == 0 && agent.GetOverridingState() == AgentStates.LoggedIn)
                {
                    agent.PresenceData.CreditLeaveGroupPresence(new string[0]);
                }
            }
            return true;
        }

        protected ANIDigits AddANI(Guid pKey, string iD, string name)
        {
            // ANI devices are keyed by their ID exactly as configured, while the lookup tree uses
            // the upper-cased ID.
            ANIDigits aniDigits = ANI.ContainsKey(iD) ? ANI[iD] : null;
            if (aniDigits == null)
            {
                aniDigits = (CreateDevice(DeviceTypes.ANI, pKey, string.Empty, iD, name) as ANIDigits);
                if (aniDigits != null)
                {
                    aniDigits.Load();
                    try
                    {
                        ANI.Add(aniDigits.ID, aniDigits);
                    }
                    catch (ArgumentNullException ex)
                    {
                        Logger.Log(Level.Alert, "{0} {1}", new object[]
                        {
                            ex.Message,
                            ex.StackTrace
                        });
                    }
                    // Only new ANIs are inserted in the tree; existing ones keep their earlier
                    // tree entry. An ArgumentOutOfRangeException from the tree is logged, leaving
                    // the ANI in the map but not in the tree.
                    try
                    {
                        m_ANILookup.Insert(iD.ToUpper(), aniDigits);
                    }
                    catch (ArgumentOutOfRangeException ex2)
                    {
                        Logger.Log(Level.Alert, "{0} {1}", new object[]
                        {
                            ex2.Message,
                            ex2.StackTrace
                        });
                    }
                }
            }
            else
            {
                UpdateDevice(aniDigits, name, pKey);
                aniDigits.Type = DeviceTypes.ANI;
                aniDigits.Load();
            }
            return aniDigits;
        }

        protected bool LoadANI()
        {
            SetAllDevicesValid(ANI, false);
            foreach (DSYourSite.tblConfig_ANIRow tblConfig_ANIRow in Global.YoursiteDS.tblConfig_ANI)
            {
                AddANI(tblConfig_ANIRow.Pkey, tblConfig_ANIRow.ANI, tblConfig_ANIRow.Name);
            }
            // The tree is pruned before the sweep because RemoveAllInvalidDevices knows only the
            // ANI map.
            foreach (ANIDigits aniDigits in ANI.Values)
            {
                try
                {
                    if (!aniDigits.IsValid)
                    {
                        m_ANILookup.Remove(aniDigits.ID.ToUpper());
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            RemoveAllInvalidDevices(ANI);
            return true;
        }

        protected PhoneNumber AddPhoneNumber(Guid pKey, string iD, string name)
        {
            PhoneNumber phoneNumber;
            // Phone numbers are keyed by ID; an existing one is refreshed and reloaded, a new one
            // created and stored.
            if (m_PhoneNumber.TryGetValue(iD, out phoneNumber))
            {
                UpdateDevice(phoneNumber, name, pKey);
                phoneNumber.Type = DeviceTypes.PhoneNumber;
            }
            else
            {
                phoneNumber = (CreateDevice(DeviceTypes.PhoneNumber, pKey, string.Empty, iD, name) as PhoneNumber);
                m_PhoneNumber.Add(phoneNumber.ID, phoneNumber);
            }
            phoneNumber.Load();
            PhoneNumber phoneNumber2 = phoneNumber;
            List<string> allNumbers = phoneNumber2.GetAllNumbers();
            for (int i = 0; i < allNumbers.Count; i++)
            {
                string numberStr = allNumbers[i];
                // Each number of the phone number goes into the lookup tree if it passes
                // ValidatePhoneNumber; others are logged at Warning and left out.
                if (ValidatePhoneNumber(numberStr))
                {
                    m_PhoneNumberLookup.Insert(numberStr, phoneNumber);
                }
                else
                {
                    Logger.Log(Level.Warning, "DeviceMgr - AddPhoneNumber - Unable to add lookup[{0}] for phonenumber {1}, number contains invalid chars", new object[]
                    {
                        numberStr,
                        phoneNumber2.Name
                    });
                }
            }
            return phoneNumber;
        }

        private static bool ValidatePhoneNumber(string number)
        {
            // Accepts only digits and the characters 'X', '*' and '#', so "555XXXX" passes and
            // "555-1234" fails. An empty string passes.
            for (int i = 0; i < number.Length; i++)
            {
                if (!char.IsDigit(number[i]) && 'X' != number[i] && '*' != number[i] && '#' != number[i])
                {
                    return false;
                }
            }
            return true;
        }

        protected bool LoadPhoneNumbers()
        {
            // No AddPhoneNumber call comes between marking and sweeping, so this keeps only phone
            // numbers flagged IsCreatedFromStream.
            SetAllDevicesValid(m_PhoneNumber, false);
            RemoveAllInvalidPhoneNumbers();
            return true;
        }

        protected DNISDigits AddDNIS(Guid pKey, string mediaServer, string iD, string name)
        {
            DNISDigits dNISDigits = GetDNIS(mediaServer, iD);
            if (dNISDigits == null)
            {
                dNISDigits = (CreateDevice(DeviceTypes.DNIS, pKey, mediaServer, iD, name) as DNISDigits);
                try
                {
                    // DNIS entries are keyed by the device's MakeKey, which GetDNIS reproduces
                    // from media ID and reporting ID.
                    DNIS.Add(dNISDigits.MakeKey(), dNISDigits);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(dNISDigits, name, pKey);
                dNISDigits.Type = DeviceTypes.DNIS;
            }
            MediaServer media = GetMedia(mediaServer);
            // When the media server cannot be found, the DNIS is returned without being added to a
            // media server or loaded.
            if (media == null)
            {
                Logger.Log(Level.Alert, "Unable to obtain media server for DNIS", new object[0]);
                return dNISDigits;
            }
            if (!media.DNISs.ContainsKey(dNISDigits.ID))
            {
                media.DNISs.Add(dNISDigits.ID, dNISDigits);
            }
            dNISDigits.Load();
            return dNISDigits;
        }

        protected bool LoadDNIS()
        {
            SetAllDevicesValid(DNIS, false);
            foreach (DSYourSite.tblConfig_DNISRow tblConfig_DNISRow in Global.YoursiteDS.tblConfig_DNIS)
            {
                // A DNIS row whose node is missing is logged and skipped, and an exception from
                // AddDNIS is logged without stopping the loop.
                DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(tblConfig_DNISRow.FKNode);
                if (tblEnterpriseConfig_NodeRow == null)
                {
                    Logger.Log(Level.Alert, "Unable to load DNIS with pkey of {0} because the associated media server could not be found", new object[]
                    {
                        tblConfig_DNISRow.Pkey
                    });
                }
                else
                {
                    try
                    {
                        AddDNIS(tblConfig_DNISRow.Pkey, tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_DNISRow.Reporting, tblConfig_DNISRow.Name);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Alert, "{0} {1}", new object[]
                        {
                            ex.Message,
                            ex.StackTrace
                        });
                    }
                }
            }
            RemoveAllInvalidDevices(DNIS);
            // The global DNIS map and each media server's own map are swept separately, since a
            // DNIS is indexed in both.
            foreach (MediaServer mediaServer in Media.Values)
            {
                RemoveAllInvalidDevices(mediaServer.DNISs);
            }
            return true;
        }

        protected Queue AddQueue(Guid pKey, string mediaServer, string dial, string iD, string name)
        {
            // Queues are looked up by reporting ID, including the access-code stripping that
            // GetQueue does for offboard media.
            Queue queue = GetQueue(mediaServer, iD);
            if (queue == null)
            {
                queue = (CreateDevice(DeviceTypes.Queue, pKey, mediaServer, iD, name) as Queue);
            }
            else
            {
                UpdateDevice(queue, name, pKey);
                queue.Type = DeviceTypes.Queue;
            }
            if (queue != null)
            {
                MediaServer mediaServer2 = queue.MediaServer;
                // A queue whose media server cannot be resolved is returned without indexing or
                // loading.
                if (mediaServer2 == null)
                {
                    Logger.Log(Level.Alert, "Unable to obtain media server for queue", new object[0]);
                    return queue;
                }

                // Ring groups are registered under their DN prefixed with the cluster ID digits,
                // the cluster ID plus digits, and the cluster ID, each pointing at the plain key;
                // a prefix that is blank skips its map, and the first ring group to claim a
                // prefixed key keeps it.
                if (queue.IsRingGroup)
                {
                    if (!string.IsNullOrWhiteSpace(mediaServer2.ClusterIDDigits))
                    {
                        string key = DeviceHelper.MakeKey(mediaServer, string.Concat(mediaServer2.ClusterIDDigits, iD));
                        if (!RingGroupDnWithCeid.ContainsKey(key))
                        {
                            RingGroupDnWithCeid.Add(key, DeviceHelper.MakeKey(mediaServer, iD));
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(mediaServer2.ClusterID) && !string.IsNullOrWhiteSpace(mediaServer2.ClusterIDDigits))
                    {
                        string key = DeviceHelper.MakeKey(mediaServer, string.Concat(mediaServer2.ClusterID, mediaServer2.ClusterIDDigits, iD));
                        if (!RingGroupDnWithPniAndCeid.ContainsKey(key))
                        {
                            RingGroupDnWithPniAndCeid.Add(key, DeviceHelper.MakeKey(mediaServer, iD));
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(mediaServer2.ClusterID))
                    {
                        string key = DeviceHelper.MakeKey(mediaServer, string.Concat(mediaServer2.ClusterID, iD));
                        if (!RingGroupDnWithPni.ContainsKey(key))
                        {
                            RingGroupDnWithPni.Add(key, DeviceHelper.MakeKey(mediaServer, iD));
                        }
                    }
                }

                // If the reporting key is already taken, by this queue on a reload or by another
                // queue, IsNew is cleared and the key left as it is.
                if (!Queues.ContainsKey(DeviceHelper.MakeKey(mediaServer, iD)))
                {
                    Queues.Add(DeviceHelper.MakeKey(mediaServer, iD), queue);
                }
                else
                {
                    queue.IsNew = false;
                }
                // The queue is also reachable by its dialable digits, unless another queue already
                // holds that key.
                if (!Queues.ContainsKey(DeviceHelper.MakeKey(mediaServer, dial)))
                {
                    Queues.Add(DeviceHelper.MakeKey(mediaServer, dial), queue);
                }
                if (!UniqueQueues.ContainsKey(queue.MakeKey()))
                {
                    UniqueQueues.Add(queue.MakeKey(), queue);
                }
                if (!mediaServer2.Queues.ContainsKey(queue.MakeKey()))
                {
                    mediaServer2.Queues.Add(queue.MakeKey(), queue);
                }
                queue.Load();

                // Queues on offboard media are also indexed by dialable as a SIP endpoint of the
                // media's site.
                if (MediaTypeHelper.IsOffboardMedia(mediaServer2.NodeType))
                {
                    AddDeviceBySipEndpoint(queue.MediaServer.FKSite, queue.Dialable, queue);
                }
            }
            return queue;
        }

        protected void AddDeviceBySipEndpoint(Guid sitekey, string endpoint, Device device)
        {
            if (string.IsNullOrEmpty(endpoint))
            {
                return;
            }
            // Endpoints are stored lower-cased; empty or null endpoints are ignored. A later
            // device for the same endpoint replaces the earlier one, and nothing in this class
            // removes entries.
            string key = endpoint.ToLower();
            if (!DeviceBySipEndpoint.ContainsKey(sitekey))
            {
                DeviceBySipEndpoint.Add(sitekey, new Dictionary<string, Device>());
                DeviceBySipEndpoint[sitekey].Add(key, device);
                return;
            }
            if (DeviceBySipEndpoint[sitekey].ContainsKey(key))
            {
                DeviceBySipEndpoint[sitekey][key] = device;
                return;
            }
            DeviceBySipEndpoint[sitekey].Add(key, device);
        }

        public bool IsMCCDevice(Device device)
        {
            return IsMCCDevice(device.Type, device.PKey, device.GetMediaID());
        }

        public bool IsMCCDevice(DeviceTypes type, Guid pKey, string mediaServer)
        {
            // Starts from NodeTypes.Compas and keeps it whenever the node type cannot be found;
            // the answer is whether the resulting type is Exchange media.
            NodeTypes nodeTypes = NodeTypes.Compas;
            if (type == DeviceTypes.Agent || type == DeviceTypes.AgentGroup || type == DeviceTypes.Queue)
            {
                // Agents, agent groups and queues take the type of their media server, read from
                // the node table by NodeID when the server is not loaded yet; the quote doubling
                // keeps the ID valid inside the DataTable.Select filter.
                IMedia media = GetMedia(mediaServer);
                if (media != null)
                {
                    nodeTypes = media.NodeType;
                }
                else
                {
                    DataRow[] array = Global.YoursiteDS.tblEnterpriseConfig_Node.Select(string.Format("NodeID = '{0}'", mediaServer.Replace("'", "''")));
                    if (array != null && array.Length > 0)
                    {
                        DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow = array[0] as DSYourSite.tblEnterpriseConfig_NodeRow;
                        if (tblEnterpriseConfig_NodeRow != null && !tblEnterpriseConfig_NodeRow.IsNull("FKNodeType"))
                        {
                            nodeTypes = (NodeTypes)tblEnterpriseConfig_NodeRow.FKNodeType;
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "StatisticMgr - IsMCCDevice - Couldn't get node type for device pkey {0}, DeviceType {1} for node {2}, defaulting to Voice", new object[]
                            {
                                pKey,
                                type,
                                mediaServer
                            });
                        }
                    }
                    else if (mediaServer.Equals("0"))
                    {
                        Logger.Log(Level.Warning, "No Media ID detected, which means it's not a Voice Group, unable to determine Group Type, assigning to Email for default.", new object[0]);
                        nodeTypes = NodeTypes.EmailOld;
                    }
                }
            }
            else if (type == DeviceTypes.MediaServer)
            {
                // Media servers are classified by their own node row, found by pkey; other device
                // types keep the starting type.
                DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(pKey);
                if (nodeRow != null && !nodeRow.IsNull("FKNodeType"))
                {
                    nodeTypes = (NodeTypes)nodeRow.FKNodeType;
                }
            }

            return MediaTypeHelper.IsExchangeMedia(nodeTypes);
        }

        public bool IsRingGroup(DeviceTypes type, Guid pKey)
        {
            bool flag = false;
            if (type == DeviceTypes.Queue)
            {
                // Only queues are checked, by the QueueType column of their configuration row; an
                // unknown pkey gives false.
                DSYourSite.tblConfig_QueueRow tblConfig_QueueRow = Global.YoursiteDS.tblConfig_Queue.FindByPkey(pKey);
                if (tblConfig_QueueRow != null)
                {
                    flag = (tblConfig_QueueRow.QueueType == 1);
                }
            }
            if (flag)
            {
                Trace.WriteLine("Ring group found");
            }
            return flag;
        }

        public bool IsRingGroupExtn(DeviceTypes type, Guid pKey)
        {
            // An extension counts when any queue or agent group member row refers to its pkey.
            return type == DeviceTypes.VoiceExtension &&
                   Global.YoursiteDS.tblConfig_QueueAgentGroupMembers.Count(
                       i => !i.IsFKExtensionNull() && i.FKExtension.Equals(pKey)) > 0;
        }

        public DeviceTypes ScanAllDeviceWithDN(string mediaServer, string iD)
        {
            try
            {
                // Outside on-demand summarize mode, and in live real-time mode, the scan is
                // skipped and Unknown returned.
                if (!Global.IsRunningInLiveRealtimeMode && Global.IsOnDemandSummarizeMode)
                {
                    bool activeAgentFound = false;
                    bool activeQueueFound = false;
                    bool activeExtnFound = false;
                    bool historicalAgentFound = false;
                    bool historicalQueueFound = false;
                    bool historicalExtnFound = false;
                    // Configuration rows are matched by node ID and reporting DN, then resolved to
                    // loaded devices by pkey; rows with no loaded device are ignored.
                    List<DSYourSite.tblConfig_AgentRow> agentRows = Global.YoursiteDS.tblConfig_Agent.Where(agentObject => agentObject.tblEnterpriseConfig_NodeRow.NodeID.ToString() == mediaServer && agentObject.Reporting == iD).ToList<DSYourSite.tblConfig_AgentRow>();
                    List<DSYourSite.tblConfig_QueueRow> queueRows = Global.YoursiteDS.tblConfig_Queue.Where(queueObject => queueObject.tblEnterpriseConfig_NodeRow.NodeID.ToString() == mediaServer && queueObject.Reporting == iD).ToList<DSYourSite.tblConfig_QueueRow>();
                    List<DSYourSite.tblConfig_ExtensionRow> extensionRows = Global.YoursiteDS.tblConfig_Extension.Where(extensionObject => extensionObject.tblEnterpriseConfig_NodeRow.NodeID.ToString() == mediaServer && extensionObject.Reporting == iD).ToList<DSYourSite.tblConfig_ExtensionRow>();
                    foreach (DSYourSite.tblConfig_AgentRow agentRow in agentRows)
                    {
                        Agent agentByPkey = GetAgentByPkey(agentRow.Pkey);
                        if (agentByPkey != null)
                        {
                            if (!agentByPkey.IsHistorical)
                            {
                                activeAgentFound = true;
                            }
                            else
                            {
                                historicalAgentFound = true;
                            }
                        }
                    }
                    foreach (DSYourSite.tblConfig_QueueRow queueRow in queueRows)
                    {
                        Queue queueByPkey = GetQueueByPkey(queueRow.Pkey);
                        if (queueByPkey != null)
                        {
                            if (!queueByPkey.IsHistorical)
                            {
                                activeQueueFound = true;
                            }
                            else
                            {
                                historicalQueueFound = true;
                            }
                        }
                    }
                    foreach (DSYourSite.tblConfig_ExtensionRow extensionRow in extensionRows)
                    {
                        Extn extensionByPkey = GetExtensionByPkey(extensionRow.Pkey);
                        if (extensionByPkey != null)
                        {
                            if (!extensionByPkey.IsHistorical)
                            {
                                activeExtnFound = true;
                            }
                            else
                            {
                                historicalExtnFound = true;
                            }
                        }
                    }
                    // Priority order: current agent, current queue, current extension, then
                    // historical agent, queue and extension. A DN configured both as a current
                    // queue and a historical agent is reported as a queue.
                    if (activeAgentFound | activeQueueFound | activeExtnFound)
                    {
                        if (activeAgentFound)
                        {
                            return DeviceTypes.Agent;
                        }
                        if (activeQueueFound)
                        {
                            return DeviceTypes.Queue;
                        }
                        if (activeExtnFound)
                        {
                            return DeviceTypes.VoiceExtension;
                        }
                    }
                    if (historicalAgentFound)
                    {
                        return DeviceTypes.Agent;
                    }
                    if (historicalQueueFound)
                    {
                        return DeviceTypes.Queue;
                    }
                    if (historicalExtnFound)
                    {
                        return DeviceTypes.VoiceExtension;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the scan answers Unknown.
                Logger.Log(Level.Alert, "{0} {1} {2}", new object[]
                {
                    "There was a problem getting while scannin all device in DeviceMgr --> ScanAllDeviceWithDN",
                    ex.Message,
                    ex.ToString()
                });
            }
            return DeviceTypes.Unknown;
        }

        public Extn GetExtensionByPkey(Guid pkey)
        {
            try
            {
                Device device;
                if (m_DeviceByPkey.TryGetValue(pkey, out device) && device != null && device is Extn)
                {
                    return device as Extn;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Alert, "{0} {1} {2}", new object[]
                {
                    "There was a problem getting extension by pkey in DeviceMgr --> GetExtensionByPkey",
                    ex.Message,
                    ex.ToString()
                });
            }
            return null;
        }

        protected QueueGrp AddQueueGrp(Guid pKey, string iD, string name)
        {
            // Queue groups are keyed by their reporting ID.
            QueueGrp queueGrp = GetQueueGrp(iD);
            if (queueGrp == null)
            {
                queueGrp = (CreateDevice(DeviceTypes.QueueGroup, pKey, string.Empty, iD, name) as QueueGrp);
                try
                {
                    QueueGrps.Add(queueGrp.ID, queueGrp);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(queueGrp, name, pKey);
                queueGrp.Type = DeviceTypes.QueueGroup;
            }
            // Load runs on every call, for new and existing groups alike.
            queueGrp.Load();
            return queueGrp;
        }

        public bool LoadQueues()
        {
            SetAllDevicesValid(Queues, false);
            foreach (DSYourSite.tblConfig_QueueRow row in Global.YoursiteDS.tblConfig_Queue)
            {
                // A ring-group row that is not real-time is skipped when another row with the same
                // reporting and dialable digits is real-time. Given two such rows, one real-time
                // and one not, only the real-time row is loaded; a non-real-time row with no
                // real-time twin is loaded.
                if (row.QueueType == 1)
                {
                    bool fallBackAgentGroupIgnored = !row.IsRealTime;

                    bool ringGroupFallbackAgentGroupExists = fallBackAgentGroupIgnored && Global.YoursiteDS.tblConfig_Queue.Where(x => x.Reporting == row.Reporting && x.Dialable == row.Dialable && x.IsRealTime).Any();

                    if (fallBackAgentGroupIgnored && ringGroupFallbackAgentGroupExists)
                    {
                        continue;
                    }
                }

                AddQueue(row.Pkey, row.tblEnterpriseConfig_NodeRow.NodeID.ToString(), row.Dialable, row.Reporting, row.Name);
            }
            // UniqueQueues, the global map and each media server's queue map hold the same queue
            // objects under different keys, so each is swept; the dialable map is rebuilt only
            // after that.
            RemoveAllInvalidDevices(UniqueQueues);
            RemoveAllInvalidDevices(Queues);
            foreach (MediaServer mediaServer in Media.Values)
            {
                RemoveAllInvalidDevices(mediaServer.Queues);
            }
            InitialiseQueueByDialableMap();
            return true;
        }

        private void InitialiseQueueByDialableMap()
        {
            try
            {
                // Cleared first so the map reflects only queues that survived the sweep.
                m_queuesByDialable.Clear();

                foreach (Queue queue in Queues.Values)
                {
                    MediaServer mediaServer = queue.MediaServer;

                    if (mediaServer != null)
                    {
                        string key = MakeQueueDialableKey(mediaServer.Cluster, queue.Dialable);

                        // A current queue always takes the slot; a historical one only fills an
                        // empty slot. So a current queue beats a historical one with the same
                        // cluster and dialable, and among several current queues the last visited
                        // wins.
                        if (!queue.IsHistorical || !m_queuesByDialable.ContainsKey(key))
                        {
                            m_queuesByDialable[key] = queue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Alert, "Error initialising queue by dialable map: {0} {1}", new object[]
                {
                    ex.Message,
                    ex.StackTrace
                });
            }
        }

        protected bool LoadQueueGrps()
        {
            SetAllDevicesValid(QueueGrps, false);
            foreach (DSYourSite.tblConfig_QueueGroupRow tblConfig_QueueGroupRow in Global.YoursiteDS.tblConfig_QueueGroup)
            {
                AddQueueGrp(tblConfig_QueueGroupRow.Pkey, tblConfig_QueueGroupRow.Reporting, tblConfig_QueueGroupRow.Name);
            }
            RemoveAllInvalidDevices(QueueGrps);
            return true;
        }

        protected Device AddAutoAttendant(Guid pkey, string mediaServer, string iD, string name)
        {
            // An auto attendant is an ordinary extension that is also registered with its media
            // server through AddAutoAttendant.
            Extn extn = AddExtn(pkey, mediaServer, iD, name);
            if (extn != null && extn.MediaServer != null)
            {
                extn.MediaServer.AddAutoAttendant(extn);
            }
            return extn;
        }

        protected Device AddAttendantConsole(Guid pkey, string mediaServer, string iD, string name)
        {
            // The same for attendant consoles, registered through AddAttendantConsole.
            Extn extn = AddExtn(pkey, mediaServer, iD, name);
            if (extn != null && extn.MediaServer != null)
            {
                extn.MediaServer.AddAttendantConsole(extn);
            }
            return extn;
        }

        public Extn AddExtn(Guid pKey, string mediaServer, string iD, string name, bool isCosted = true, bool isRealTime = true)
        {
            Extn extn = GetExtn(mediaServer, iD);
            if (extn == null)
            {
                extn = (CreateDevice(DeviceTypes.VoiceExtension, pKey, mediaServer, iD, name) as Extn);
            }
            else if (!((isCosted && isRealTime) || ((!extn.IsCosted && !extn.IsRealTime) || extn.PKey.Equals(Guid.Empty) || pKey.Equals(extn.PKey))))
            {
                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, "Extension {0} [Costed:{1} RealTime:{2}] won't be loaded because it already exists with params [Costed:{3} RealTime:{4}]", new object[5]
                    {
                        iD,
                        isCosted,
                        isRealTime,
                        extn.IsCosted,
                        extn.IsRealTime
                    });
                }
                return extn;
            }
            else
            {
                UpdateDevice(extn, name, pKey);
            }

            if (extn != null)
            {
                // Load runs before indexing, so the keys come from the loaded ID and media server.
                extn.Load();
                MediaServer mediaServer2 = extn.MediaServer;
                if (mediaServer2 == null)
                {
                    Logger.Log(Level.Alert, "Unable to obtain media server for extension", new object[0]);
                    return extn;
                }
                if (!Extns.ContainsKey(extn.MakeKey()))
                {
                    Extns.Add(extn.MakeKey(), extn);
                }
                if (!mediaServer2.Extns.ContainsKey(extn.ID))
                {
                    mediaServer2.Extns.Add(extn.ID, extn);
                }
                // Resilient extensions are also indexed under their secondary media server;
                // without one, this is logged and the extension returned as indexed so far.
                if (extn.IsResilient)
                {
                    mediaServer2 = extn.SecondaryMediaServer;
                    if (mediaServer2 == null)
                    {
                        Logger.Log(Level.Alert, "Unable to obtain secondary media server for extension {0} on media {1}", new object[]
                        {
                            extn.ID,
                            extn.MediaServer.ID
                        });
                        return extn;
                    }
                    if (!mediaServer2.Extns.ContainsKey(extn.ID))
                    {
                        mediaServer2.Extns.Add(extn.ID, extn);
                    }
                    if (!Extns.ContainsKey(DeviceHelper.MakeKey(mediaServer2.ID, extn.ID)))
                    {
                        Extns.Add(DeviceHelper.MakeKey(mediaServer2.ID, extn.ID), extn);
                    }
                }
            }
            return extn;
        }

        public HuntGrp GetHuntGroup(string mediaServer, string id)
        {
            // Hunt groups are keyed by media ID and the hunt group's ID, which LoadHuntGroups sets
            // to its dialable digits.
            string key = DeviceHelper.MakeKey(mediaServer, id);
            if (!HuntGroups.ContainsKey(key))
            {
                return null;
            }
            return HuntGroups[key];
        }

        public HuntGrp GetHuntGroupAnyMediaServer(string preferredMediaServer, string id)
        {
            HuntGrp huntGrp = GetHuntGroup(preferredMediaServer, id);
            if (huntGrp == null)
            {
                // The preferred media server must be known, as its cluster is read while other
                // voice media are compared; the search then mirrors GetExtnAnyMediaServer.
                MediaServer media = GetMedia(preferredMediaServer);
                foreach (MediaServer mediaServer in Media.Values)
                {
                    if (MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType) && mediaServer.ID != preferredMediaServer && mediaServer.Cluster == media.Cluster)
                    {
                        huntGrp = GetHuntGroup(mediaServer.ID, id);
                    }
                    if (huntGrp != null)
                    {
                        break;
                    }
                }
            }
            return huntGrp;
        }

        protected bool LoadHuntGroups()
        {
            // Hunt groups get no validity sweep and are rebuilt as new objects each load,
            // overwriting the entries under the same keys.
            foreach (DSYourSite.tblConfig_HuntGroupRow tblConfig_HuntGroupRow in Global.YoursiteDS.tblConfig_HuntGroup)
            {
                HuntGrp huntGrp = CreateDevice(DeviceTypes.HuntGroup, tblConfig_HuntGroupRow.Pkey, tblConfig_HuntGroupRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_HuntGroupRow.Dialable, tblConfig_HuntGroupRow.Name) as HuntGrp;
                huntGrp.Load();
                HuntGroups[DeviceHelper.MakeKey(huntGrp.MediaServer.ID, huntGrp.ID)] = huntGrp;
            }
            return true;
        }

        public bool LoadExtns()
        {
            SetAllDevicesValid(Extns, false);

            int num = 0;
            // The license total starts at -1, so without a license every extension takes the
            // test-mode value as IsCosted.
            int num2 = -1;
            int totalCosted = 0;
            int count = 0;
            if (License == null)
            {
                try
                {
                    GetLicenseInformationResponse licenseInformation = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest()
                    {
                        IncludeAllocationInformation = true
                    });
                    if (licenseInformation.HasErrors)
                    {
                        Logger.Log(Level.Alert, "There was a problem getting the license information, all Extns are being set as not costed {0}", new object[]
                        {
                            licenseInformation.Error.Message
                        });
                    }
                    else
                    {
                        License = licenseInformation.License;
                    }
                }
                catch (Exception ex2)
                {
                    Logger.Log(Level.Alert, "There was a problem getting the license information, all Extns are being set as not costed: {0} {1}", new object[]
                    {
                        ex2.Message,
                        ex2.StackTrace
                    });
                }
            }
            if (License != null)
            {
                try
                {
                    // An allocation failure wrapped in TargetInvocationException is logged,
                    // leaving the total set and the used and remaining counts at 0, so the warning
                    // below is not logged.
                    num2 = License.TotalCallAccountingExtensionLicenses;
                    totalCosted = License.GetAllocation().UsedCallAccountingExtensionLicenses;
                    count = License.GetAllocation().RemainingCallAccountingExtensionLicenses;
                }
                catch (TargetInvocationException ex3)
                {
                    Logger.Log(this, Level.Alert, string.Format("Unable to load allocation information: {0}\n{1}", ex3.Message, ex3.StackTrace), new object[0]);
                }
            }

            foreach (DSYourSite.tblConfig_ExtensionRow tblConfig_ExtensionRow in Global.YoursiteDS.tblConfig_Extension)
            {
                Extn extn;
                // Rows of extension type 4 go through AddAttendantConsole and type 3 through
                // AddAutoAttendant, both with the default costed and real-time flags; other rows
                // pass their own flags.
                if (tblConfig_ExtensionRow.FKExtensionType == 4)
                {
                    extn = (AddAttendantConsole(tblConfig_ExtensionRow.Pkey, tblConfig_ExtensionRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_ExtensionRow.Reporting, tblConfig_ExtensionRow.Name) as Extn);
                }
                else if (tblConfig_ExtensionRow.FKExtensionType == 3)
                {
                    extn = (AddAutoAttendant(tblConfig_ExtensionRow.Pkey, tblConfig_ExtensionRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_ExtensionRow.Reporting, tblConfig_ExtensionRow.Name) as Extn);
                }
                else
                {
                    extn = AddExtn(tblConfig_ExtensionRow.Pkey, tblConfig_ExtensionRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_ExtensionRow.Reporting, tblConfig_ExtensionRow.Name, tblConfig_ExtensionRow.IsCosted, tblConfig_ExtensionRow.IsRealTime);
                }

                if (extn == null)
                {
                    Logger.Log(Level.Alert, "Unable to load extension for row " + tblConfig_ExtensionRow.Pkey.ToString(), new object[0]);
                }
                else
                {
                    // Costing is granted in table order up to the licensed total. With 100
                    // licenses, the first 100 extensions that end up costed are counted, and every
                    // later one gets IsCosted equal to Global.IsTestMode, which in test mode lets
                    // the count keep growing.
                    if (num >= num2)
                    {
                        extn.IsCosted = Global.IsTestMode;
                    }
                    if (extn.IsCosted)
                    {
                        num++;
                    }
                    // Resiliency is cleared only when a license is present and does not allow it;
                    // without a license, IsResilient stays as loaded.
                    if (License != null && !License.IsLicensedForResiliency && extn.IsResilient)
                    {
                        extn.IsResilient = false;
                    }
                }
            }
            // A negative remaining count from the allocation triggers the warning, naming used,
            // total and counted extensions.
            if (count < 0)
            {
                Logger.Log(Level.Alert, "{0} Extns set for Costing, only {1} are allowed. Only the first {2} Extns were loaded and set up for costing", new object[]
                {
                    totalCosted,
                    num2,
                    num
                });
            }
            RemoveAllInvalidDevices(Extns);
            foreach (MediaServer mediaServer in Media.Values)
            {
                RemoveAllInvalidDevices(mediaServer.Extns);
            }
            return true;
        }

        protected Trunk AddTrunk(Guid pKey, string mediaServer, string iD, string name)
        {
            Trunk trunk = GetTrunk(mediaServer, iD);
            if (trunk == null)
            {
                trunk = (CreateDevice(DeviceTypes.Trunk, pKey, mediaServer, iD, name) as Trunk);
                try
                {
                    // Trunks are stored under the trunk's own MakeKey, which GetTrunk reproduces
                    // from media and reporting ID.
                    Trunks.Add(trunk.MakeKey(), trunk);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(trunk, name, pKey);
                trunk.Type = DeviceTypes.Trunk;
            }
            MediaServer mediaServer2 = trunk.MediaServer;
            // A trunk whose media server cannot be resolved is returned without being added to
            // that server or loaded.
            if (mediaServer2 == null)
            {
                Logger.Log(Level.Alert, "Unable to obtain media server for trunk", new object[0]);
                return trunk;
            }
            if (!mediaServer2.Trunks.ContainsKey(trunk.ID))
            {
                mediaServer2.Trunks.Add(trunk.ID, trunk);
            }
            trunk.Load();
            return trunk;
        }

        protected bool LoadTrunks()
        {
            SetAllDevicesValid(Trunks, false);
            foreach (DSYourSite.tblConfig_TrunkRow tblConfig_TrunkRow in Global.YoursiteDS.tblConfig_Trunk)
            {
                AddTrunk(tblConfig_TrunkRow.Pkey, tblConfig_TrunkRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(), tblConfig_TrunkRow.Reporting, tblConfig_TrunkRow.Name);
            }
            RemoveAllInvalidDevices(Trunks);
            foreach (MediaServer mediaServer in Media.Values)
            {
                RemoveAllInvalidDevices(mediaServer.Trunks);
            }
            return true;
        }

        protected TrunkGrp AddTrunkGrp(Guid pKey, string mediaServer, string iD, string name)
        {
            TrunkGrp trunkGrp = GetTrunkGrp(mediaServer, iD);
            if (trunkGrp == null)
            {
                trunkGrp = (CreateDevice(DeviceTypes.TrunkGroup, pKey, mediaServer, iD, name) as TrunkGrp);
                try
                {
                    // Trunk groups are keyed by MakeKey only and are not added to any media
                    // server's collection.
                    TrunkGrps.Add(trunkGrp.MakeKey(), trunkGrp);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(trunkGrp, name, pKey);
            }
            trunkGrp.Load();
            return trunkGrp;
        }

        protected bool LoadTrunkGrps()
        {
            SetAllDevicesValid(TrunkGrps, false);
            foreach (DSYourSite.tblConfig_TrunkGroupRow tblConfig_TrunkGroupRow in Global.YoursiteDS.tblConfig_TrunkGroup)
            {
                // Trunk groups with no node get an empty media ID.
                string mediaServer = tblConfig_TrunkGroupRow.IsFKNodeNull() ? string.Empty : tblConfig_TrunkGroupRow.tblEnterpriseConfig_NodeRow.NodeID.ToString();
                AddTrunkGrp(tblConfig_TrunkGroupRow.Pkey, mediaServer, tblConfig_TrunkGroupRow.Reporting, tblConfig_TrunkGroupRow.Name);
            }

            RemoveAllInvalidDevices(TrunkGrps);
            return true;
        }

        protected bool LoadIVRPorts()
        {
            m_IVRPorts.Clear();
            // IVR ports are read only when IVR callbacks are handled as incoming ACD; otherwise
            // the set stays empty after the clear.
            if (StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD)
            {
                Microsoft.Win32.RegistryKey registryKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common");
                if (registryKey != null)
                {
                    object value = registryKey.GetValue("IVRPorts");
                    string[] array = value as string[];
                    // The value must be a multi-string; any other value type or an empty list is
                    // logged and no ports are loaded.
                    if (array != null && array.Length != 0)
                    {
                        string[] array2 = array;
                        for (int i = 0; i < array2.Length; i++)
                        {
                            string text = array2[i];
                            if (text.Contains('-'))
                            {
                                // An entry "100-103" adds "100", "101", "102" and "103". Only the
                                // first two parts count, so "1-2-3" adds "1" and "2", and a range
                                // whose start exceeds its end adds nothing.
                                string[] array3 = text.Split(new char[]
                                {
                                    '-'
                                });
                                if (array3.Length > 1)
                                {
                                    try
                                    {
                                        int num = int.Parse(array3[0]);
                                        int num2 = int.Parse(array3[1]);
                                        for (int j = num; j <= num2; j++)
                                        {
                                            m_IVRPorts[string.Format("{0}", j)] = true;
                                        }
                                    }
                                    catch (FormatException)
                                    {
                                        Logger.Log(Level.Warning, "Invalid IVR port registry value. IVR ports cannot be loaded", new object[0]);
                                    }
                                }
                                else
                                {
                                    var tempRegistryFile = "Invalid IVR port range specified for" + registryKey;
                                    Logger.Log(Level.Warning, tempRegistryFile, new object[0]);
                                }
                            }
                            else
                            {
                                // A single port is stored trimmed, while range values are stored
                                // as their formatted integers.
                                m_IVRPorts[text.Trim()] = true;
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Invalid IVR port registry value. IVR ports cannot be loaded", new object[0]);
                    }
                    registryKey.Close();
                }
                else
                {
                    Logger.Log(Level.Warning, "Registry key 'Common' cannot be located. IVR ports cannot be loaded", new object[0]);
                }
            }
            return true;
        }

        protected AccCode AddAccCode(Guid pKey, Guid siteKey, string iD, string name)
        {
            // Account codes are stored under the site key's string form followed by the code. An
            // existing code is refreshed by direct assignments rather than UpdateDevice, so its
            // entry in m_DeviceByPkey is not updated here.
            AccCode accCode = GetAccCode(iD, siteKey);
            if (accCode == null)
            {
                accCode = (CreateDevice(DeviceTypes.AccountCode, pKey, string.Empty, iD, name, siteKey) as AccCode);
                try
                {
                    AccCodes.Add(siteKey + accCode.ID, accCode);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                accCode.IsValid = true;
                accCode.Name = name;
                accCode.PKey = pKey;
                accCode.Type = DeviceTypes.AccountCode;
            }
            if (accCode != null)
            {
                accCode.Load();
            }
            return accCode;
        }

        protected bool LoadAccCodes()
        {
            SetAllDevicesValid(AccCodes, false);
            foreach (DSYourSite.tblConfig_AccountCodeRow tblConfig_AccountCodeRow in Global.YoursiteDS.tblConfig_AccountCode)
            {
                Guid guid = Guid.Empty;
                if (!tblConfig_AccountCodeRow.IsFKSiteNull())
                {
                    guid = tblConfig_AccountCodeRow.FKSite;
                }
                AddAccCode(tblConfig_AccountCodeRow.Pkey, guid, tblConfig_AccountCodeRow.Reporting, tblConfig_AccountCodeRow.Name);
            }
            RemoveAllInvalidDevices(AccCodes);
            // The default code "-1" is added after the sweep when no site-less entry exists, so it
            // is present after every load even when the table lacks it.
            if (GetAccCode("-1", Guid.Empty) == null)
            {
                AddAccCode(Guid.Empty, Guid.Empty, "-1", "Default Non-Compliance Account Code");
            }
            // Every code is loaded again after the sweep, including codes AddAccCode already
            // loaded.
            foreach (AccCode accCode in AccCodes.Values)
            {
                accCode.Load();
            }
            return true;
        }

        protected MKBCode AddMKBCode(Guid pKey, Guid siteKey, string iD, string name)
        {
            // The reporting ID "SM" is stored as "-1", sharing the key with the "System MKB"
            // default added by LoadMKBCodes.
            if (iD == "SM")
            {
                iD = "-1";
            }
            MKBCode mKBCode = GetMKBCode(iD, siteKey);
            if (mKBCode == null)
            {
                mKBCode = (CreateDevice(DeviceTypes.MakeBusyReasonCode, pKey, string.Empty, iD, name, siteKey) as MKBCode);
                try
                {
                    MKBCodes.Add(siteKey + mKBCode.ID, mKBCode);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(mKBCode, name, pKey);
            }
            return mKBCode;
        }

        protected DNDCode AddDNDCode(Guid pKey, Guid siteKey, string iD, string name)
        {
            DNDCode dNDCode = GetDNDCode(iD, siteKey);
            if (dNDCode == null)
            {
                dNDCode = (CreateDevice(DeviceTypes.DNDReasonCode, pKey, string.Empty, iD, name, siteKey) as DNDCode);
                try
                {
                    DNDCodes.Add(siteKey + dNDCode.ID, dNDCode);
                }
                catch (ArgumentNullException ex)
                {
                    Logger.Log(Level.Alert, "{0} {1}", new object[]
                    {
                        ex.Message,
                        ex.StackTrace
                    });
                }
            }
            else
            {
                UpdateDevice(dNDCode, name, pKey);
            }
            return dNDCode;
        }

        protected bool LoadMKBCodes()
        {
            SetAllDevicesValid(MKBCodes, false);
            foreach (DSYourSite.tblConfig_MakeBusyReasonCodeRow tblConfig_MakeBusyReasonCodeRow in Global.YoursiteDS.tblConfig_MakeBusyReasonCode)
            {
                Guid guid = Guid.Empty;
                if (!tblConfig_MakeBusyReasonCodeRow.IsFKSiteNull())
                {
                    guid = tblConfig_MakeBusyReasonCodeRow.FKSite;
                }
                AddMKBCode(tblConfig_MakeBusyReasonCodeRow.Pkey, guid, tblConfig_MakeBusyReasonCodeRow.Reporting, tblConfig_MakeBusyReasonCodeRow.Name);
            }
            // MKB codes get no sweep, so codes missing from configuration stay in MKBCodes marked
            // invalid. The four defaults are added under fresh random pkeys only when absent for
            // the site-less key.
            if (GetMKBCode("-1", Guid.Empty) == null)
            {
                AddMKBCode(Guid.NewGuid(), Guid.Empty, "-1", "System MKB");
            }
            if (GetMKBCode("-3", Guid.Empty) == null)
            {
                AddMKBCode(Guid.NewGuid(), Guid.Empty, "-3", "Software WKT");
            }
            if (GetMKBCode("0", Guid.Empty) == null)
            {
                // Only the missing "0" code is logged at Alert; the other defaults are added
                // silently.
                Logger.Log(Level.Alert, "Default \"No Make Busy Code\" code is missing", new object[0]);
                AddMKBCode(Guid.NewGuid(), Guid.Empty, "0", "No Make Busy Code");
            }
            if (GetMKBCode(MKBCode.OverloadedCode, Guid.Empty) == null)
            {
                AddMKBCode(Guid.NewGuid(), Guid.Empty, MKBCode.OverloadedCode, "Overloaded MKB");
            }
            return true;
        }

        protected bool LoadDNDCodes()
        {
            SetAllDevicesValid(DNDCodes, false);
            foreach (DSYourSite.tblConfig_DNDReasonCodeRow tblConfig_DNDReasonCodeRow in Global.YoursiteDS.tblConfig_DNDReasonCode)
            {
                Guid guid = Guid.Empty;
                if (!tblConfig_DNDReasonCodeRow.IsFKSiteNull())
                {
                    guid = tblConfig_DNDReasonCodeRow.FKSite;
                }
                AddDNDCode(tblConfig_DNDReasonCodeRow.Pkey, guid, tblConfig_DNDReasonCodeRow.Reporting, tblConfig_DNDReasonCodeRow.Name);
            }
            // Codes are loaded after the sweep, so only codes still present are loaded.
            RemoveAllInvalidDevices(DNDCodes);

            foreach (DNDCode dNDCode in DNDCodes.Values)
            {
                dNDCode.Load();
            }
            return true;
        }

        protected bool LoadSubscribers()
        {
            SetAllDevicesValid(m_Subscribers, false);
            // The same one-time licensing request as LoadEmployees, with any exception swallowed
            // without a log.
            if (License == null)
            {
                try
                {
                    GetLicenseInformationResponse licenseInformation = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest()
                    {
                        IncludeAllocationInformation = true
                    });

                    if (licenseInformation.HasErrors)
                    {
                        Logger.Log(Level.Alert, "There was a problem getting the license information, all Extns are being set as not costed {0}", new object[]
                        {
                            licenseInformation.Error.Message
                        });
                    }
                    else
                    {
                        License = licenseInformation.License;
                    }
                }
                catch (Exception)
                { }
            }

            foreach (DSYourSite.tblConfig_CA_SubscriberRow tblConfig_CA_SubscriberRow in Global.YoursiteDS.tblConfig_CA_Subscriber)
            {
                // Subscribers are keyed by their reporting ID.
                AddSubscriber(tblConfig_CA_SubscriberRow.Pkey, tblConfig_CA_SubscriberRow.Reporting, tblConfig_CA_SubscriberRow.Name);
            }
            RemoveAllInvalidDevices(m_Subscribers);
            return true;
        }

        protected bool LoadSubscriberGrps()
        {
            SetAllDevicesValid(SubscriberGrps, false);
            foreach (DSYourSite.tblConfig_CA_SubscriberGroupRow tblConfig_CA_SubscriberGroupRow in Global.YoursiteDS.tblConfig_CA_SubscriberGroup)
            {
                AddSubscriberGrp(tblConfig_CA_SubscriberGroupRow.Pkey, tblConfig_CA_SubscriberGroupRow.Reporting, tblConfig_CA_SubscriberGroupRow.Name);
            }
            RemoveAllInvalidDevices(SubscriberGrps);
            // Groups are loaded after the sweep, so only groups still present are loaded.
            foreach (SubscriberGrp subscriberGrp in SubscriberGrps.Values)
            {
                subscriberGrp.Load();
            }
            return true;
        }

        private static string MakeQueueDialableKey(Cluster cluster, string dialable)
        {
            // Queues with no cluster share the "000" prefix: cluster ID "5" with dialable "3000"
            // gives "5c3000", and no cluster gives "000c3000".
            string text = (cluster != null) ? cluster.ID : "000";
            return string.Format("{0}c{1}", text, dialable);
        }
    }
}
