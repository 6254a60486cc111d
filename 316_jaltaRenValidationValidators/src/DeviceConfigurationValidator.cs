/*
 * Checks the devices that telephony call records refer to against the site configuration, and
 * reports per device type those the configuration does not list. Start must run first: it loads
 * configured devices into Devices, grouped by type and by the cluster of their node, with a
 * Guid.Empty bucket for entries valid on every media. HandleAcdRecord and HandleSmdrRecord take
 * device IDs from each parsed record and test them against one or more candidate types. Misses go
 * into the shared devicesNotInConfiguration map, keyed by the type they are reported under. Finish
 * turns each non-empty bucket into one Warning result, with one detail line per missing device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Validation.Validators
{
    public class DeviceConfigurationValidator : Validator
    {
        /// <summary>
        /// Maps a report type, such as Trunk or Partie, to the devices filed under it. Being sorted
        /// by type name, results come out in alphabetical type order, e.g. Account Code before
        /// Agent. Candidate types also get empty buckets here.
        /// </summary>
        private SortedDictionary<string, DeviceNotInConfiguration> devicesNotInConfiguration = new SortedDictionary<string, DeviceNotInConfiguration>();
        /// <summary>
        /// Built by Start; the Handle methods dereference it, so Start must have run before any
        /// record arrives.
        /// </summary>
        private Devices devices;

        public override string Description
        {
            get { return "Ensures that devices that we are seeing in records are in our configuration"; }
        }

        public override string Name
        {
            get { return "Device Configuration Validator"; }
        }

        public override void Start()
        {
            devices = new Devices(Context.YourSiteConfig);
        }

        /// <summary>
        /// True only for text Int32.TryParse accepts: "12" and "-3" pass, while "12a", "" and
        /// values beyond Int32 range fail.
        /// </summary>
        private static bool IsInteger(string someString)
        {
            int someInt;
            return Int32.TryParse(someString, out someInt);
        }

        public override void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            // Unparsed records are skipped entirely, including the code checks below.
            if (!record.IsParsedSuccessfully)
                return;

            if (record.IsAgentSetMKBEvent)
            {
                // Make-busy and classification codes are loaded only into the global Guid.Empty
                // bucket, so the two-argument lookup, which ignores the media's cluster, is used.
                if (!devices.IsDeviceValid(Devices.MakeBusyCode, record.Line.ToString()))
                {
                    EnsureDeviceTypeHasBeenAdded(Devices.MakeBusyCode);
                    // Unlike the party checks, these two add the record every time the code is
                    // missing, so the detail's record count grows with each occurrence.
                    devicesNotInConfiguration[Devices.MakeBusyCode].Add(record.Line.ToString(), record, mediaId, devices.ConfiguredNodes.GetNodesClusterName(mediaId));
                }
            }

            if (record.IsExtnCallClassificationCode)
            {
                if (!devices.IsDeviceValid(Devices.ClassificationCode, record.AccountCode))
                {
                    EnsureDeviceTypeHasBeenAdded(Devices.ClassificationCode);
                    devicesNotInConfiguration[Devices.ClassificationCode].Add(record.AccountCode, record, mediaId, devices.ConfiguredNodes.GetNodesClusterName(mediaId));
                }
            }

            // Raw records starting with "--" still get the code checks above but stop before the
            // agent and extension checks.
            if (((Record)record).RawRecord.StartsWith("--"))
                return;

            // When agent and extension hold the same value, one check tries it as Agent, then as
            // Extension, and files it once under Parties only if neither matches. Otherwise each
            // value is tested against its own type only, and both misses still go under Parties.
            if (record.Agent == record.Extn)
            {
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent, Devices.Extension }, Devices.Parties, record.Agent, mediaId);
            }
            else
            {
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent }, Devices.Parties, record.Agent, mediaId);
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Extension }, Devices.Parties, record.Extn, mediaId);
            }
        }

        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            if (!record.IsParsedSuccessfully)
                return;

            // Account codes are loaded globally, so the cluster-aware lookup finds them through
            // its Guid.Empty fallback.
            CheckForDeviceErrorAndAdd(record, Devices.AccountCode, record.AccCode, mediaId);

            // Each normalized trunk field passes if it is a configured Trunk or else an Agent;
            // misses are filed under Trunk. Trunk is also the first candidate, so a trunk ID
            // already filed returns at once without adding the record again.
            CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Trunk, Devices.Agent }, Devices.Trunk, record.NormalizedCalledPartyTrunk, mediaId);
            CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Trunk, Devices.Agent }, Devices.Trunk, record.NormalizedCallingPartyTrunk, mediaId);
            CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Trunk, Devices.Agent }, Devices.Trunk, record.NormalizedThirdPartyTrunk, mediaId);

            // Party fields lose a leading X or T first; only the called and third party may also
            // match a Queue.
            if (!string.IsNullOrEmpty(record.CalledParty))
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent, Devices.Extension, Devices.Trunk, Devices.Queue }, Devices.Parties, GetNormalizedAgentOrExtension(record.CalledParty), mediaId);
            if (!string.IsNullOrEmpty(record.CallingParty))
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent, Devices.Extension, Devices.Trunk }, Devices.Parties, GetNormalizedAgentOrExtension(record.CallingParty), mediaId);
            if (!string.IsNullOrEmpty(record.ThirdParty))
                CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent, Devices.Extension, Devices.Trunk, Devices.Queue }, Devices.Parties, GetNormalizedAgentOrExtension(record.ThirdParty), mediaId);

            // The answering group may be an agent, group or trunk ID. Configured group IDs had
            // leading zeros removed at load time, while this value is compared as it stands.
            CheckForMultipleDevicesErrorAndAdd(record, new[] { Devices.Agent, Devices.AgentGroup, Devices.Trunk }, Devices.AgentGroup, record.AnsweringAgentGrp, mediaId);

            // These direct Queue checks have no early return for already-filed devices, so each
            // failing record is added.
            if (record.IsCalledPartyQueue)
            {
                CheckForDeviceErrorAndAdd(record, Devices.Queue, record.CalledParty, mediaId);
            }

            if (record.IsCallingPartyQueue)
            {
                CheckForDeviceErrorAndAdd(record, Devices.Queue, record.CallingParty, mediaId);
            }

            if (record.IsThirdPartyQueue)
            {
                CheckForDeviceErrorAndAdd(record, Devices.Queue, record.ThirdParty, mediaId);
            }
        }

        private static string GetNormalizedAgentOrExtension(string agentOrExtension)
        {
            // Drops one leading X or T in either case: "x123" becomes "123", "T45" becomes "45",
            // and "X" becomes "", which the later empty check ignores. Callers pass only non-empty
            // values.
            return agentOrExtension.ToUpper().StartsWith("X") || agentOrExtension.ToUpper().StartsWith("T") ? agentOrExtension.Substring(1, agentOrExtension.Length - 1) : agentOrExtension;
        }

        private void CheckForDeviceErrorAndAdd(Record record, string deviceType, string device, int mediaId)
        {
            EnsureDeviceTypeHasBeenAdded(deviceType);
            // An empty device is ignored. A device already filed under this type is looked up
            // again, and this record is added to it.
            if (string.IsNullOrEmpty(device))
            {
                return;
            }

            // Cluster-aware lookup: the bucket of the media's cluster first, then the global
            // bucket.
            if (!devices.IsDeviceValid(deviceType, device, mediaId))
            {
                devicesNotInConfiguration[deviceType].Add(device, record, mediaId, devices.ConfiguredNodes.GetNodesClusterName(mediaId));
            }

        }

        /// <summary>
        /// Tries the device against each candidate type in order, returning at the first match, so
        /// it is filed under deviceErrorType only when no candidate matches. The early-return check
        /// looks in the candidate type's bucket, not deviceErrorType's, so it sees earlier misses
        /// only for types that are also filed under directly, such as Trunk, Agent Group and Queue.
        /// </summary>
        private void CheckForMultipleDevicesErrorAndAdd(Record record, IEnumerable<string> potentialDeviceTypes, string deviceErrorType, string device, int mediaId)
        {
            foreach (var deviceType in potentialDeviceTypes)
            {
                EnsureDeviceTypeHasBeenAdded(deviceType);
                if (string.IsNullOrEmpty(device) || devicesNotInConfiguration[deviceType].Contains(device))
                {
                    return;
                }

                if (devices.IsDeviceValid(deviceType, device, mediaId))
                {
                    return;
                }

                // SmdrRecord and its subclasses get the DNIS retry.
                if (record is SmdrRecord && ((SmdrRecord)record).DNISDigits != null)
                {
                    // If the device ends with at least three DNIS digits but is not exactly them,
                    // the digits are tried instead. With device "5551234" and DNIS "1234", device
                    // becomes "1234"; if that fails too, later candidates and the final filing use
                    // "1234", and this branch cannot fire again.
                    if (((SmdrRecord)record).DNISDigits.Length >= 3 && !device.Equals(((SmdrRecord)record).DNISDigits) && device.EndsWith(((SmdrRecord)record).DNISDigits))
                    {
                        device = ((SmdrRecord)record).DNISDigits;
                        if (devices.IsDeviceValid(deviceType, device, mediaId))
                        {
                            return;
                        }
                    }

                }
            }

            // Reached only after every candidate failed; the error type need not have been a
            // candidate, so its bucket is created here.
            EnsureDeviceTypeHasBeenAdded(deviceErrorType);
            devicesNotInConfiguration[deviceErrorType].Add(device, record, mediaId, devices.ConfiguredNodes.GetNodesClusterName(mediaId));
        }

        private void EnsureDeviceTypeHasBeenAdded(string deviceErrorType)
        {
            // Creates a type's bucket on first use or replaces a null entry; existing buckets and
            // their filed devices are kept.
            if (!devicesNotInConfiguration.ContainsKey(deviceErrorType) || devicesNotInConfiguration[deviceErrorType] == null)
            {
                devicesNotInConfiguration[deviceErrorType] = new DeviceNotInConfiguration(deviceErrorType);
            }
        }

        public override void Finish()
        {
            // Results are reported before the base Finish runs.
            ReportResults();
            base.Finish();
        }

        private void ReportResults()
        {
            // Candidate-only buckets stay empty and are skipped, so each reported type has at
            // least one device.
            foreach (var error in devicesNotInConfiguration.Values.Where(error => error.HasErrors))
            {
                Report(GetErrors(error));
            }
        }

        public ValidationResult GetErrors(DeviceNotInConfiguration deviceNotInConfiguration)
        {
            // One Warning per type. For three missing trunks the name is "Device Configuration
            // Validator (Trunks)" and the description "3 Trunks found in records were not found in
            // the configuration".
            var validationResult = new ValidationResult(ValidationResultType.Warning, GetResultName(deviceNotInConfiguration), GetResultDescription(deviceNotInConfiguration), GetResultName(deviceNotInConfiguration));
            // Errors come in the sorted order of their device ID strings, so "10" precedes "9".
            foreach (var error in deviceNotInConfiguration.Errors.Where(error => error != null))
            {
                string additionalDetail;
                // Party misses name a likely type, which GetPartyType works out from the first
                // records filed.
                if (deviceNotInConfiguration.DeviceType == Devices.Parties)
                {
                    string partyType = GetPartyType(error);
                    additionalDetail = "The calling, called, or third party field refered to " + partyType + " \"" + error.ID + "\" which";
                }
                else
                    additionalDetail = deviceNotInConfiguration.DeviceType + " \"" + error.ID + "\"";
                // The media number is concatenated before formatting and the count is filled in
                // after: NodeId 2 with five records gives " is not configured for media 2, but
                // appeared in 5 records". NodeId comes from the record that first filed the
                // device.
                additionalDetail += string.Format(" is not configured for media " + error.NodeId.ToString() +", but appeared in {0} records", error.Count);
                var detail = new ValidationResult.AdditionalDetail(additionalDetail);
                // The first SMDR record is attached if there is one, otherwise the first ACD
                // record.
                detail.AssociatedRecords.Add(error.FirstSmdrRecord ?? error.FirstAcdRecord);
                validationResult.AdditionalDetails.Add(detail);
            }
            return validationResult;
        }

        /// <summary>
        /// A match on one of the first SMDR record's normalized trunk fields means Trunk, an ID
        /// starting with P means Queue, and anything else is Agent or Extension. When a first ACD
        /// record exists and its agent and extension differ, whichever of them equals the ID
        /// overrides that guess.
        /// </summary>
        private static string GetPartyType(DeviceInConfigError error)
        {
            string partyType;
            var smdrRecord = error.FirstSmdrRecord as SmdrRecord;
            if (smdrRecord != null && (smdrRecord.NormalizedCalledPartyTrunk == error.ID || smdrRecord.NormalizedCallingPartyTrunk == error.ID || smdrRecord.NormalizedThirdPartyTrunk == error.ID))
            {
                partyType = Devices.Trunk;
            }
            else if (error.ID.StartsWith("P"))
            {
                partyType = Devices.Queue;
            }
            else
            {
                partyType = Devices.Agent + " or " + Devices.Extension;
            }

            AcdRecord acdRecord = error.FirstAcdRecord as AcdRecord;
            if (acdRecord != null)
            {
                if (acdRecord.Agent != acdRecord.Extn)
                {
                    if (acdRecord.Agent == error.ID)
                    {
                        partyType = Devices.Agent;
                    }
                    if (acdRecord.Extn == error.ID)
                    {
                        partyType = Devices.Extension;
                    }
                }
            }

            return partyType;
        }

        private string GetResultName(DeviceNotInConfiguration deviceNotInConfiguration)
        {
            return string.Format("{0} ({1}s)", Name, deviceNotInConfiguration.DeviceType);
        }

        private static string GetResultDescription(DeviceNotInConfiguration deviceNotInConfiguration)
        {
            return string.Format("{0} {1}s found in records were not found in the configuration", deviceNotInConfiguration.Count, deviceNotInConfiguration.DeviceType);
        }

        public class Devices
        {
            public const string Agent = "Agent";
            public const string Extension = "Extension";
            public const string Trunk = "Trunk";
            public const string MakeBusyCode = "Make Busy Code";
            public const string AgentGroup = "Agent Group";
            public const string Queue = "Queue";
            public const string ClassificationCode = "Classification Code";
            public const string AccountCode = "Account Code";
            public const string ANI = "ANI";
            /// <summary>
            /// Result text appends "s" to the type, so this becomes "Parties" in names and
            /// descriptions.
            /// </summary>
            public const string Parties = "Partie";

            public Nodes ConfiguredNodes;

            private readonly DSYourSite configuration;
            /// <summary>
            /// Type, then cluster Guid, then device IDs. Guid.Empty holds entries valid for every
            /// media; the other keys hold node-scoped entries under their cluster's Guid. A list
            /// may hold the same ID twice, e.g. a queue whose reporting and dialable IDs are equal.
            /// </summary>
            private readonly SortedDictionary<string, Dictionary<Guid, List<string>>> devices = new SortedDictionary<string, Dictionary<Guid, List<string>>>();

            public Devices(DSYourSite configuration)
            {
                this.configuration = configuration;
                // Nodes is built before loading, because Add resolves each row's node to its
                // cluster through it.
                ConfiguredNodes = new Nodes(configuration);
                LoadConfiguredDevices();
            }

            private void LoadConfiguredDevices()
            {
                AddConfiguredExtensions();
                AddConfiguredAgents();
                AddConfiguredANI();
                AddConfiguredAgentGroups();
                AddConfiguredAccountCodes();
                AddConfiguredTrunks();
                AddConfiguredClassificationCodes();
                AddConfiguredMakeBusyCodes();
                AddConfiguredQueues();
            }

            private void AddConfiguredQueues()
            {
                foreach (DSYourSite.tblConfig_QueueRow row in configuration.tblConfig_Queue)
                {
                    // A queue is accepted by its reporting ID or its dialable ID.
                    Add(Queue, row.Reporting, row.FKNode);
                    Add(Queue, row.Dialable, row.FKNode);
                }
            }

            private void AddConfiguredMakeBusyCodes()
            {
                // Only codes whose reporting text parses as Int32 are loaded, and only into the
                // global bucket.
                foreach (DSYourSite.tblConfig_MakeBusyReasonCodeRow row in configuration.tblConfig_MakeBusyReasonCode.Cast<DSYourSite.tblConfig_MakeBusyReasonCodeRow>().Where((DSYourSite.tblConfig_MakeBusyReasonCodeRow row) => IsInteger(row.Reporting)))
                {
                    Add(MakeBusyCode, row.Reporting);
                }
            }

            private void AddConfiguredClassificationCodes()
            {
                // Account code rows with classification enabled also count as classification
                // codes; every account code row is loaded as an account code as well.
                foreach (DSYourSite.tblConfig_AccountCodeRow row in configuration.tblConfig_AccountCode.Cast<DSYourSite.tblConfig_AccountCodeRow>().Where((DSYourSite.tblConfig_AccountCodeRow row) => row.IsClassificationCodeEnabled))
                {
                    Add(ClassificationCode, row.Reporting);
                }
            }

            private void AddConfiguredANI()
            {
                foreach (DSYourSite.tblConfig_ANIRow row in configuration.tblConfig_ANI)
                {
                    // ANI entries go into the global bucket.
                    Add(ANI, row.ANI, Guid.Empty);
                }
            }

            private void AddConfiguredTrunks()
            {
                foreach (DSYourSite.tblConfig_TrunkRow row in configuration.tblConfig_Trunk)
                {
                    Add(Trunk, row.Reporting, row.FKNode);
                }
            }

            private void AddConfiguredAccountCodes()
            {
                foreach (DSYourSite.tblConfig_AccountCodeRow row in configuration.tblConfig_AccountCode)
                {
                    Add(AccountCode, row.Reporting);
                }
            }

            private void AddConfiguredAgentGroups()
            {
                foreach (DSYourSite.tblConfig_AgentGroupRow row in configuration.tblConfig_AgentGroup)
                {
                    // Group IDs are stored without leading zeros.
                    Add(AgentGroup, RemoveLeadingZeros(row.Reporting), row.FKNode);
                    Add(AgentGroup, RemoveLeadingZeros(row.Dialable), row.FKNode);
                }
            }

            /// <summary>
            /// Strips zeros but keeps at least one character: "007" gives "7", "000" gives "0" and
            /// "0" stays "0".
            /// </summary>
            private static string RemoveLeadingZeros(string number)
            {
                if (number.StartsWith("0") && number.Length > 1)
                {
                    return RemoveLeadingZeros(number.Substring(1));
                }
                return number;
            }

            private void AddConfiguredExtensions()
            {
                foreach (DSYourSite.tblConfig_ExtensionRow row in configuration.tblConfig_Extension)
                {
                    Add(Extension, row.Reporting, row.FKNode);
                }
            }

            private void AddConfiguredAgents()
            {
                foreach (DSYourSite.tblConfig_AgentRow row in configuration.tblConfig_Agent)
                {
                    Add(Agent, row.Reporting, row.FKNode);
                }
            }

            /// <summary>
            /// Resolves the node to its cluster's Guid; a node in no known cluster is stored under
            /// its own Guid, and Guid.Empty means global. A device on a node of cluster C is stored
            /// under C, so later media on any node of C accept it.
            /// </summary>
            public void Add(string deviceType, string device, Guid node)
            {
                CreateDeviceIfNeeded(deviceType);
                Guid cluster = Guid.Empty;
                if (node != Guid.Empty)
                {
                    cluster = ConfiguredNodes.GetClusterGuidForNode(node);
                    if (cluster == Guid.Empty)
                    {
                        cluster = node;
                    }
                }

                EnsureClusterExistsForDevice(cluster, deviceType);
                devices[deviceType][cluster].Add(device);
            }

            private void EnsureClusterExistsForDevice(Guid cluster, string deviceType)
            {
                if (!devices[deviceType].ContainsKey(cluster) || devices[deviceType][cluster] == null)
                {
                    devices[deviceType][cluster] = new List<string>();
                }
            }

            public void Add(string deviceType, string device)
            {
                Add(deviceType, device, Guid.Empty);
            }

            private void CreateDeviceIfNeeded(string deviceType)
            {
                if (!devices.ContainsKey(deviceType) || devices[deviceType] == null)
                {
                    devices[deviceType] = new Dictionary<Guid, List<string>>();
                }
            }

            /// <summary>
            /// True when the device is in the bucket of the cluster holding mediaId's node, or in
            /// the global bucket. For media in no cluster, both lookups hit the global bucket.
            /// </summary>
            public bool IsDeviceValid(string deviceType, string device, int mediaId)
            {
                if (!devices.ContainsKey(deviceType) || devices[deviceType] == null)
                    return false;
                return IsDeviceValidForCluster(deviceType, device, ConfiguredNodes.GetClusterGuidForNode(mediaId)) || IsDeviceValidForCluster(deviceType, device, Guid.Empty);
            }

            private bool IsDeviceValidForCluster(string deviceType, string device, Guid clusterId)
            {
                return devices[deviceType].ContainsKey(clusterId) && devices[deviceType][clusterId].Contains(device);
            }

            /// <summary>
            /// Checks the global bucket only and ignores clusters; used for codes loaded without a
            /// node.
            /// </summary>
            public bool IsDeviceValid(string deviceType, string device)
            {
                if(devices.ContainsKey(deviceType) && devices[deviceType].ContainsKey(Guid.Empty) && devices[deviceType][Guid.Empty].Contains(device))
                    return true;
                if (!devices.ContainsKey(deviceType) || devices[deviceType] == null)
                    return false;
                return devices[deviceType][Guid.Empty].Contains(device);
                
            }

            public class Nodes
            {
                /// <summary>
                /// Cluster keys compare by reference, so EnsureClusterExists matches on ClusterGuid
                /// to keep one key per Guid. Each maps a node's integer NodeID to its Pkey Guid.
                /// </summary>
                private readonly Dictionary<Cluster, Dictionary<int, Guid>> clusters = new Dictionary<Cluster, Dictionary<int, Guid>>();

                public Nodes(DSYourSite configuration)
                {
                    AddNodes(configuration);
                }

                private void AddNodes(DSYourSite configuration)
                {
                    foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in configuration.tblEnterpriseConfig_Node)
                    {
                        // A node without a cluster name gets a one-node cluster whose Guid is its
                        // own Pkey and whose name is empty.
                        if (row.IsFKClusterNameNull())
                        {
                            AddNodeToItsOwnCluster(row);
                            continue;
                        }

                        // Finds the cluster name row whose Pkey matches the node's cluster key and
                        // adds the node to that cluster once; a node already present by Pkey is
                        // not added again.
                        foreach (DSYourSite.tblEnterprise_ClusterNameRow clusterRow in configuration.tblEnterprise_ClusterName.Cast<DSYourSite.tblEnterprise_ClusterNameRow>().Where((DSYourSite.tblEnterprise_ClusterNameRow clusterRow) => clusterRow.Pkey == row.FKClusterName))
                        {
                            EnsureClusterExists(row.FKClusterName, clusterRow.Name);
                            foreach (var cluster in clusters.Keys.Where(cluster => cluster.ClusterGuid == row.FKClusterName && !clusters[cluster].ContainsValue(row.Pkey)))
                            {
                                clusters[cluster].Add(row.NodeID, row.Pkey);
                                break;
                            }
                        }
                    }
                }

                private void AddNodeToItsOwnCluster(DSYourSite.tblEnterpriseConfig_NodeRow row)
                {
                    EnsureClusterExists(row.Pkey, "");
                    // TakeWhile stops when the node is already present, so repeat calls add
                    // nothing.
                    foreach (var cluster in clusters.Keys.Where(cluster => cluster.ClusterGuid == row.Pkey).TakeWhile(cluster => !clusters[cluster].ContainsValue(row.Pkey)))
                    {
                        clusters[cluster].Add(row.NodeID, row.Pkey);
                        return;
                    }
                }

                private void EnsureClusterExists(Guid cluster, string clusterName)
                {
                    if (clusters.Keys.Any(knownCluster => knownCluster.ClusterGuid == cluster))
                        return;

                    clusters[new Cluster(cluster, clusterName)] = new Dictionary<int, Guid>();
                }

                public Guid GetClusterGuidForNode(int nodeId)
                {
                    // Returns the first cluster holding that NodeID, or Guid.Empty when none does,
                    // which IsDeviceValid then treats as global-only.
                    foreach (Cluster cluster in clusters.Keys.Where(cluster => clusters[cluster].ContainsKey(nodeId)))
                    {
                        return cluster.ClusterGuid;
                    }

                    return Guid.Empty;
                }
                
                /// <summary>
                /// Same search by node Pkey; Add falls back to the node's own Guid when this
                /// returns Guid.Empty.
                /// </summary>
                public Guid GetClusterGuidForNode(Guid node)
                {
                    foreach (Cluster cluster in clusters.Keys.Where(cluster => clusters[cluster].ContainsValue(node)))
                    {
                        return cluster.ClusterGuid;
                    }

                    return Guid.Empty;
                }

                /// <summary>
                /// Stand-alone nodes give an empty name; NodeIDs in no cluster give "Unknown
                /// cluster".
                /// </summary>
                public string GetNodesClusterName(int node)
                {
                    foreach (Cluster cluster in clusters.Keys.Where(cluster => clusters[cluster].ContainsKey(node)))
                    {
                        return cluster.ClusterName;
                    }

                    return "Unknown cluster";
                }

                public class Cluster
                {
                    public Guid ClusterGuid { get; set; }
                    public string ClusterName { get; set; }

                    public Cluster(Guid cluster, string clusterName)
                    {
                        ClusterGuid = cluster;
                        ClusterName = clusterName;
                    }
                }
            }
        }

        /// <summary>
        /// One missing device within a report type. ID, media and cluster name come from its first
        /// filing; later records are only appended.
        /// </summary>
        public class DeviceInConfigError
        {
            public string ID { get; set; }
            public int NodeId { get; set; }
            public string Cluster { get; set; }
            protected List<Record> Records = new List<Record>();

            public DeviceInConfigError(string id, int nodeId, string cluster)
            {
                ID = id;
                NodeId = nodeId;
                Cluster = cluster;
            }

            public int Count
            {
                get { return Records.Count; }
            }

            public Record this[int index]
            {
                get { return Records[index]; }
            }

            public void Add(Record record)
            {
                Records.Add(record);
            }

            public Record FirstSmdrRecord
            {
                get
                {
                    // Matches the exact runtime type WrappedSmdrRecord, not subclasses, and gives
                    // null when no such record was filed.
                    return Records.FirstOrDefault<Record>(a => a.GetType() == typeof(WrappedSmdrRecord));
                }
            }

            public Record FirstAcdRecord
            {
                get
                {
                    return Records.FirstOrDefault<Record>(a => a.GetType() == typeof(WrappedAcdRecord));
                }
            }

        }

        /// <summary>
        /// All missing devices of one report type, keyed and sorted by device ID.
        /// </summary>
        public class DeviceNotInConfiguration
        {
            public string DeviceType { get; private set; }
            private readonly SortedDictionary<string, DeviceInConfigError> devices = new SortedDictionary<string, DeviceInConfigError>();

            public DeviceNotInConfiguration(string deviceType)
            {
                DeviceType = deviceType;
            }

            public IEnumerable<DeviceInConfigError> Errors
            {
                get { return devices.Values; }
            }

            public bool Contains(string device)
            {
                // Checks for null first, since SortedDictionary does not accept null keys.
                return device != null && devices.ContainsKey(device);
            }

            /// <summary>
            /// The first call fixes nodeId and cluster for the device; later calls only append the
            /// record.
            /// </summary>
            public void Add(string device, Record record, int nodeId, string cluster)
            {
                if (!devices.ContainsKey(device))
                {
                    devices[device] = new DeviceInConfigError(device, nodeId, cluster);
                }

                devices[device].Add(record);
            }

            /// <summary>
            /// Counts distinct devices, not records; the result description uses it.
            /// </summary>
            public int Count
            {
                get { return devices.Count; }
            }

            public bool HasErrors
            {
                get { return Count != 0; }
            }
        }
    }
}
