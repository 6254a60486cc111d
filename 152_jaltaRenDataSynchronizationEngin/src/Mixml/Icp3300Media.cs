/*
 * Reads a phone system's configuration tables through a connector node into one DataSet, can save
 * that set to an XML cache file and load it back, and copies it into the shared PbxConfig rows for
 * the media server at MediaData.Address. RefreshData() pulls the tables in a fixed order and
 * always logs the node out. RefreshData(DataSet) stores the set and detects which column headings
 * each table uses. PopulateConfig needs that stored set: for each device kind it prunes stale
 * rows, then fills rows for devices whose home server, resolved through the remote-number and
 * network-element tables, is this one. Group, queue and trunk-group members are filled together
 * with their parent.
 */
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using jaltaRen.DataSynchronizationEngine.Progress;
using jaltaRen.DataSynchronizationEngine.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using DnsClient;
using static jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.MixmlConsts;
using static jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.MixmlUtility;

namespace jaltaRen.DataSynchronizationEngine.Mixml
{
    /// <summary>
    /// Keeps state between calls: Configuration and the detected column names come from
    /// RefreshData, and mPbxConfig comes from PopulateConfig. The address-resolution helpers read
    /// all of them, so Configuration must be loaded before PopulateConfig runs. One instance serves
    /// the single address held in MediaData.
    /// </summary>
    internal class Icp3300Media : MediaBase
    {
        // MixmlUtility's extension methods under the plain names this class calls them by
        // (a using static directive brings in no extension method as a plain name).
        private static string ReadField(DataRow aRow, string aColumn, string aNotPresent = "") => aRow.ReadField(aColumn, aNotPresent);
        private static int ReadPbxInt(DataRow aRow, string aColumn, int aNotPresent = 0) => aRow.ReadPbxInt(aColumn, aNotPresent);
        private static bool ReadPbxBool(DataRow aRow, string aColumn) => aRow.ReadPbxBool(aColumn);
        private static bool FromPbxBool(string aPbxBool) => aPbxBool.FromPbxBool();
        private static jaltaRen.Framework.ContactCenterManagement.Interfaces.RingAlgorithm ToAlgorithm(RingGroupMode aMode) => aMode.ToAlgorithm();

        /// <summary>
        /// Filled by ReadTable through SyncUtil.AddToMaps for each table read from the node, and
        /// exposed as EnumerationDefinitionMap. Loading from the cache reads no table through the
        /// node, so this map is not filled on that path.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, string>> mEnumerationDefinitionMap;
        /// <summary>
        /// Filled together with the enumeration map for every table read by ReadTable, and exposed
        /// as FormNameMap. It is left untouched when Configuration comes from the cache file.
        /// </summary>
        private readonly Dictionary<string, string> mMixmlFormNameMap;
        /// <summary>
        /// Source of every live table, of the IsInGdmMode check and of the view description read in
        /// PopulateMediaServerSettings. RefreshData logs it out in its finally block.
        /// </summary>
        private readonly MixmlConnectorNode mMixmlNode;

        /// <summary>
        /// Resolves host names for GetIpAddressForHost when the network-element address is not a
        /// literal IP. The client makes one retry per query and uses its cache with a five-minute
        /// minimum lifetime. Repeated lookups of the same element, once per device, can therefore
        /// be answered from the cache.
        /// </summary>
        private readonly DnsClient.LookupClient mLookupClient;

        /// <summary>
        /// Column headings picked by DetectFieldNames from CUS_AGENT_GROUP_INFO. The same value may
        /// sit under a "Group ..." or a "Skill Group ..." heading. These fields stay null when that
        /// table was not read.
        /// </summary>
        private string mGroupIdNumber;
        private string mGroupName;
        private string mGroupReportingNumber;
        /// <summary>
        /// Together with the primary fields below, these form id/minutes/seconds heading triples
        /// for overflow groups 1 to 3 of SX2K_ACD2_PATH_DATA. SetAgentGroupFields sets them, and
        /// they are empty strings when that table is absent.
        /// </summary>
        private string mOverFlow1AgentGroupId;
        private string mOverFlow1AgentGroupOverFlowTimerMin;
        private string mOverFlow1AgentGroupOverFlowTimerSec;
        private string mOverFlow2AgentGroupId;
        private string mOverFlow2AgentGroupOverFlowTimerMin;
        private string mOverFlow2AgentGroupOverFlowTimerSec;
        private string mOverFlow3AgentGroupId;
        private string mOverFlow3AgentGroupOverFlowTimerMin;
        private string mOverFlow3AgentGroupOverFlowTimerSec;
        /// <summary>
        /// Assigned on entry to PopulateConfig. GetIpAddressFor walks its MediaServer table, so
        /// home-address resolution only works once PopulateConfig has started.
        /// </summary>
        private PbxConfig mPbxConfig;
        /// <summary>
        /// Heading triple for the primary agent group of a path. PopulateQueueMembers reads it as
        /// answer-by position 1.
        /// </summary>
        private string mPrimaryAgentGroupId;
        private string mPrimaryAgentGroupOverFlowTimerMin;
        private string mPrimaryAgentGroupOverFlowTimerSec;
        /// <summary>
        /// Holds whichever of the two queue-callers headings CUS_AGENT_GROUP_INFO carries.
        /// PopulateAgentGroup reads the group's queueing flag from it.
        /// </summary>
        private string mQueueCallersToGroup;
        /// <summary>
        /// Either "Skill" or "Skill Level", depending on the member table.
        /// PopulateAgentGroupMembers reads the member's skill from it.
        /// </summary>
        private string mSkill;
        /// <summary>
        /// Time from the start of RefreshData() to the last device table read. It stays zero when
        /// SyncDevices is off, and PopulateConfig then leaves LastSyncDuration as it was.
        /// </summary>
        private TimeSpan mSyncDuration;
        /// <summary>
        /// Empty until DetectFieldNames asks SystemOptionsFields which system-options column holds
        /// this flag. PopulateSystemOptions reads it.
        /// </summary>
        private string mAcdMakeLastAgentUnavailableOnNoAnswer = "";
        /// <summary>
        /// Either "PBX Number/Cluster Element ID" or "Cluster Element ID", whichever the
        /// network-element table has. GetClusterElementId and every cluster-id comparison in
        /// GetIpAddressFor use it.
        /// </summary>
        private string mClusterElementIdFieldName = "";

        /// <summary>
        /// Only wires fields. No table is read here, so Configuration stays null until RefreshData
        /// or ReadCache runs, and members that read Configuration cannot be used before that.
        /// </summary>
        public Icp3300Media(MediaConnectionInfo aInfo, MixmlConnectorNode aConnector, SynchronizationOptions aOptions,
            IProgressUpdater aProgressUpdater) : base(aInfo, aOptions, aProgressUpdater)
        {
            mMixmlNode = aConnector;
            mEnumerationDefinitionMap = new Dictionary<string, Dictionary<int, string>>();
            mMixmlFormNameMap = new Dictionary<string, string>();
            mLookupClient = new LookupClient(new LookupClientOptions()
            {
                Retries = 1,
                UseCache = true,
                MinimumCacheTimeout = TimeSpan.FromMinutes(5),
            });
        }

        /// <summary>
        /// Set only by the live RefreshData(), right after the network-element table is read. A
        /// cache load does not touch it, so on a fresh instance it stays false.
        /// </summary>
        public bool IsInGdmMode { get; private set; }

        /// <summary>
        /// The set last passed to RefreshData(DataSet). Tables are keyed by view name, such as
        /// "SX2K_COS". It is null until a refresh or cache load.
        /// </summary>
        public DataSet Configuration { get; private set; }

        public Dictionary<string, Dictionary<int, string>> EnumerationDefinitionMap =>
            mEnumerationDefinitionMap;

        public Dictionary<string, string> FormNameMap => mMixmlFormNameMap;

        /// <summary>
        /// The name depends only on MediaData.Address, passed to PbxCacheFile as a tcp URI. Address
        /// text that does not form a valid URI makes the Uri constructor throw UriFormatException.
        /// </summary>
        public string CachedFileName
        {
            get {  return PbxCacheFile(new Uri("tcp://" + MediaData.Address)); }
        }

        /// <summary>
        /// Needs Configuration loaded. PopulateMediaServerSettings uses it to stamp the media
        /// server row.
        /// </summary>
        public string GetVersion()
        {
            return GetVersionFrom(Configuration);
        }

        /// <summary>
        /// Read from the local network-element row, not from the cluster-element table.
        /// </summary>
        public string GetClusterName()
        {
            return ReadField(GetLocalNetworkElement(), "Cluster Name");
        }

        /// <summary>
        /// Must run whenever Configuration changes. DetectFieldNames refills the column-name fields
        /// that the populate methods read, so swapping the set without it would keep headings
        /// detected for the previous layout.
        /// </summary>
        public void RefreshData(DataSet aConfigData)
        {
            Configuration = aConfigData;
            DetectFieldNames();
        }

        /// <summary>
        /// WriteSchema embeds the table schemas in the file, so ReadXml in ReadCache gets back the
        /// same columns and types. A failed write is logged and swallowed, so the caller is not
        /// stopped by a cache error. With no Configuration, nothing is written.
        /// </summary>
        public void WriteCache()
        {
            try
            {
                if (Configuration != null)
                {
                    Configuration.WriteXml(CachedFileName, XmlWriteMode.WriteSchema);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "Error writing cache:  {0}", e);
            }
        }

        /// <summary>
        /// Replays a saved set instead of reading the device. It goes through RefreshData(DataSet),
        /// so column headings are detected, but IsInGdmMode, the sync duration and the enumeration
        /// and form maps are not restored. A missing file throws FileNotFoundException naming the
        /// path.
        /// </summary>
        public void ReadCache()
        {
            if (File.Exists(CachedFileName))
            {
                var lDataSet = new DataSet();
                lDataSet.ReadXml(CachedFileName);
                RefreshData(lDataSet);
            }
            else
            {
                throw new FileNotFoundException(CachedFileName + " not found. must run sync at least once in debug");
            }
        }

        /// <summary>
        /// Builds a fresh set and hands it to RefreshData(DataSet) only after every read has
        /// succeeded. An exception partway through therefore leaves the previous Configuration in
        /// place. On success and on failure, the finally block logs the node out.
        /// </summary>
        public void RefreshData()
        {
            var lConfigDataSet = new DataSet("Elderix3300Pbx");
            try
            {
                var lStopwatch = new System.Diagnostics.Stopwatch();
                lStopwatch.Start();

                // PBX Network Element
                SendProgressUpdate(SubPhase.SubPhaseStep.NetworkElements);
                // The network-element table comes first and is read even when device sync is off.
                // DetectFieldNames needs it for the cluster-id heading, and every home-address
                // lookup reads it.
                lConfigDataSet.Tables.Add(ReadTable("SUPER_CUS_NETWORK_ELEMENT"));

                // Asked once per refresh, after the first table has been read through the node.
                // The value is copied to the media server row in PopulateMediaServerSettings.
                IsInGdmMode = mMixmlNode.IsInGdmMode();

                // System Capacity
                SendProgressUpdate(SubPhase.SubPhaseStep.LicenseOptions);
                // Kept in a local as well as added to the set, because its first row decides below
                // whether the networking trunk tables are read.
                var lSystemCapacityTable = ReadTable("CUS_LICENSE_AND_OPTIONS_SELECT");
                lConfigDataSet.Tables.Add(lSystemCapacityTable);

                // Cluster Elements
                SendProgressUpdate(SubPhase.SubPhaseStep.ClusterElements);
                lConfigDataSet.Tables.Add(ReadTable("SX2K_CLUSTER_ELEMENT"));

                //FAC
                SendProgressUpdate(SubPhase.SubPhaseStep.FeatureAccessCodes);
                lConfigDataSet.Tables.Add(ReadTable("SX2K_FAC"));

                SendProgressUpdate(SubPhase.SubPhaseStep.SystemOptions);
                lConfigDataSet.Tables.Add(ReadTable("CUS_SYSTEM_OPTIONS"));

                SendProgressUpdate(SubPhase.SubPhaseStep.SmdrOptions);
                lConfigDataSet.Tables.Add(ReadTable("SX2K_SMDR_OPTION_ASSIGNMENT"));
                SendProgressUpdate(SubPhase.SubPhaseStep.ClassOfServices);
                lConfigDataSet.Tables.Add(ReadTable("SX2K_COS"));
                SendProgressUpdate(SubPhase.SubPhaseStep.ClassOfRestrictions);
                lConfigDataSet.Tables.Add(ReadTable("SX2K_COR"));

                // Device tables are read only with SyncDevices set. PopulateConfig checks the same
                // option, so with it off only the system-level tables above exist and no device
                // pruning or filling happens.
                if (Options.SyncDevices)
                {
                    // Extension Objects
                    SendProgressUpdate(SubPhase.SubPhaseStep.Extensions);
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SX2K_IP_MULTILINE"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SX2K_IP_SINGLELINE"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SYS_WIRELESS_PHONE"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SX2K_ANALOG_SET"));
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_EXT_DATA"));
                    // Agents
                    SendProgressUpdate(SubPhase.SubPhaseStep.Agents);
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_ACD2_AGENT_ID"));
                    // Agent Groups
                    SendProgressUpdate(SubPhase.SubPhaseStep.AgentGroups);
                    lConfigDataSet.Tables.Add(ReadTable("CUS_AGENT_GROUP_INFO"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_AGENT_GROUP_MEMBERS"));
                    // Queue Objects
                    SendProgressUpdate(SubPhase.SubPhaseStep.Queues);
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_ACD2_PATH_INFO"));
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_ACD2_PATH_DATA"));
                    // Hunt Groups
                    SendProgressUpdate(SubPhase.SubPhaseStep.HuntGroups);
                    lConfigDataSet.Tables.Add(ReadTable("CUS_HUNT_GROUP_INFO"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_HUNT_GROUP_DATA"));
                    // Ring Groups
                    SendProgressUpdate(SubPhase.SubPhaseStep.RingGroups);
                    lConfigDataSet.Tables.Add(ReadTable("CUS_RING_GROUP_INFO"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_RING_GROUP_DATA"));

                    SendProgressUpdate(SubPhase.SubPhaseStep.Trunks);
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_TRUNK_ANS"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SX2K_ANALOG_TRUNK_ASSIGN"));
                    lConfigDataSet.Tables.Add(ReadTable("CUS_SX2K_DIGITAL_TRUNK_ASSIGN"));
                    SendProgressUpdate(SubPhase.SubPhaseStep.TrunkGroups);

                    // Rows[0] needs the license table to return at least one row. The two
                    // networking trunk tables are read when FromPbxBool reports either XNET or IP
                    // networking as enabled.
                    var lSystemCapacityData = lSystemCapacityTable.Rows[0];
                    if (FromPbxBool(ReadField(lSystemCapacityData, "XNET Networking")) ||
                        FromPbxBool(ReadField(lSystemCapacityData, "IP Networking")))
                    {
                        lConfigDataSet.Tables.Add(ReadTable("SX2K_XNET_TRUNK_PROFILE"));
                        lConfigDataSet.Tables.Add(ReadTable("SX2K_XNET_TRUNK_GROUP"));
                    }

                    // Trunk-group info and member tables. PopulateTrunkGroup reads the first, and
                    // its member rows come from the second.
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_TRUNK_HUNT_INFO"));
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_TRUNK_HUNT_DATA"));
                    SendProgressUpdate(SubPhase.SubPhaseStep.TelephoneDirectory);
                    // Corp Dir
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_CORP_DIR"));
                    SendProgressUpdate(SubPhase.SubPhaseStep.RemoteDirectory);
                    lConfigDataSet.Tables.Add(ReadTable("SX2K_REMOTE_DN"));
                    // Taken before the final RefreshData call, so field detection and the Finished
                    // progress update are not counted.
                    mSyncDuration = lStopwatch.Elapsed;
                }

                // Done
                RefreshData(lConfigDataSet);
                SendProgressUpdate(SubPhase.SubPhaseStep.Finished);
            }
            finally
            {
                // Runs on success and on failure.
                mMixmlNode.Logout();
            }
        }

        /// <summary>
        /// Requires Configuration loaded and a media server row whose address equals
        /// MediaData.Address. A missing row leaves lMediaServerRow null, and reading Id then
        /// throws. System-level tables are copied every time; device kinds follow only with
        /// SyncDevices.
        /// </summary>
        public override void PopulateConfig(PbxConfig pbxConfig)
        {
            mPbxConfig = pbxConfig;

            // Runs first, so a configuration holding two media servers with one address stops the
            // sync before FindByIpAddress could match either of them.
            CheckMediaServersWithSameIpAddress(mPbxConfig);

            var lMediaServer = mPbxConfig.MediaServer;
            var lPbxMediaServerIP = MediaData.Address;
            PbxConfig.MediaServerRow lMediaServerRow = lMediaServer.FindByIpAddress(lPbxMediaServerIP);
            var lMediaServerId = lMediaServerRow.Id;
            PopulateMediaServerSettings(lMediaServerRow);

            // These system-level rows are keyed by MediaData.Address and are filled whether or not
            // devices sync.
            Configuration.ForEachRowInTable("SX2K_COS", PopulateClassOfService);
            Configuration.ForEachRowInTable("SX2K_COR", PopulateClassOfRestriction);
            Configuration.ForEachRowInTable("CUS_SYSTEM_OPTIONS", PopulateSystemOptions);
            Configuration.ForEachRowInTable("SX2K_SMDR_OPTION_ASSIGNMENT", PopulateSmdrOptions);
            Configuration.ForEachRowInTable("SX2K_FAC", PopulateFeatureAccessCode);

            if (Options.SyncDevices)
            {
                // Each device kind follows the same pattern: rows no longer in the PBX table are
                // pruned, then every row homed here is filled. Member rows are handled per parent
                // inside the populate methods and again at table level by RemoveDevicesNotIn.
                RemoveFkLinkedDevicesNotIn("SX2K_ACD2_AGENT_ID", "Agent ID", mPbxConfig.Agent, lMediaServerId);
                Configuration.ForEachRowInTable("SX2K_ACD2_AGENT_ID", PopulateAgent);

                // Uses the detected group-id heading, so DetectFieldNames must already have run
                // for the layout of the CUS_AGENT_GROUP_INFO table in hand.
                RemoveFkLinkedDevicesNotIn("CUS_AGENT_GROUP_INFO", mGroupIdNumber, mPbxConfig.AgentGroup, lMediaServerId);
                Configuration.ForEachRowInTable("CUS_AGENT_GROUP_INFO", PopulateAgentGroup);
                var lUnlinkedAgentGroupMemberDataTable = mPbxConfig.UnlinkedAgentGroupMember;
                // Unlinked member rows are matched by the parent's media IP address column rather
                // than by FkMediaServer id, so the IP string is passed here instead of
                // lMediaServerId.
                RemoveDevicesNotIn("CUS_AGENT_GROUP_INFO", mGroupIdNumber, lUnlinkedAgentGroupMemberDataTable,
                    lUnlinkedAgentGroupMemberDataTable.AgentGroupMediaServerIpColumn.ColumnName, lPbxMediaServerIP,
                    lUnlinkedAgentGroupMemberDataTable.AgentGroupDialableColumn.ColumnName);

                // Queues are keyed by path directory number in both the prune and the populate
                // step.
                RemoveFkLinkedDevicesNotIn("SX2K_ACD2_PATH_INFO", "Path Directory Number", mPbxConfig.Queue,
                    lMediaServerId);
                Configuration.ForEachRowInTable("SX2K_ACD2_PATH_INFO", PopulateQueue);
                var lUnlinkedQueueDataTable = mPbxConfig.UnlinkedQueueMember;
                RemoveDevicesNotIn("SX2K_ACD2_PATH_INFO", "Path Directory Number", lUnlinkedQueueDataTable,
                    lUnlinkedQueueDataTable.QueueMediaServerIpColumn.ColumnName, lPbxMediaServerIP,
                    lUnlinkedQueueDataTable.QueueDialableColumn.ColumnName);

                RemoveFkLinkedDevicesNotIn("CUS_HUNT_GROUP_INFO", "Hunt Group", mPbxConfig.HuntGroup, lMediaServerId);
                Configuration.ForEachRowInTable("CUS_HUNT_GROUP_INFO", PopulateHuntGroup);
                var lUnlinkedHuntGroupMemberDataTable = mPbxConfig.UnlinkedHuntGroupMember;
                RemoveDevicesNotIn("CUS_HUNT_GROUP_DATA", "Hunt Group", lUnlinkedHuntGroupMemberDataTable,
                    lUnlinkedHuntGroupMemberDataTable.HuntGroupMediaServerIpColumn.ColumnName, lPbxMediaServerIP,
                    lUnlinkedHuntGroupMemberDataTable.HuntGroupDialableColumn.ColumnName);

                RemoveFkLinkedDevicesNotIn("CUS_RING_GROUP_INFO", "Ring Group", mPbxConfig.RingGroup, lMediaServerId);
                Configuration.ForEachRowInTable("CUS_RING_GROUP_INFO", PopulateRingGroup);
                var lUnlinkedRingGroupMemberDataTable = mPbxConfig.UnlinkedRingGroupMember;
                RemoveDevicesNotIn("CUS_RING_GROUP_DATA", "Ring Group", lUnlinkedRingGroupMemberDataTable,
                    lUnlinkedRingGroupMemberDataTable.RingGroupMediaServerIpColumn.ColumnName, lPbxMediaServerIP,
                    lUnlinkedRingGroupMemberDataTable.RingGroupDialableColumn.ColumnName);

                // Extension rows are pruned once for all four set tables, against the
                // SX2K_EXT_DATA numbers. The set tables then fill rows. SX2K_EXT_DATA runs last
                // because PopulateExtensionData only updates extension rows that already exist.
                RemoveExtensionSubDeviceFrom(mPbxConfig.Extension, lMediaServerId);
                Configuration.ForEachRowInTable("CUS_SX2K_ANALOG_SET", PopulateAnalogSet);
                Configuration.ForEachRowInTable("CUS_SX2K_IP_MULTILINE", ChoosePopulateMultilineSet);
                Configuration.ForEachRowInTable("CUS_SX2K_IP_SINGLELINE", PopulateSingleLineSet);
                Configuration.ForEachRowInTable("CUS_SYS_WIRELESS_PHONE", PopulateWirelessSet);
                Configuration.ForEachRowInTable("SX2K_EXT_DATA", PopulateExtensionData);

                // Trunks have no home-address filter: every trunk number from both assignment
                // tables is kept for this server.
                RemoveMissingTrunks(lMediaServerId);
                Configuration.ForEachRowInTable("CUS_SX2K_DIGITAL_TRUNK_ASSIGN", PopulateTrunk);
                Configuration.ForEachRowInTable("CUS_SX2K_ANALOG_TRUNK_ASSIGN", PopulateTrunk);

                // Passing false turns off the home-address filter, so every trunk group number in
                // the PBX table is kept regardless of what the remote-number table says.
                RemoveFkLinkedDevicesNotIn("SX2K_TRUNK_HUNT_INFO", "Trunk Group Number", mPbxConfig.TrunkGroup,
                    lMediaServerId, false);
                // The lambda captures lMediaServerId because PopulateTrunkGroup prunes member rows
                // by server id, not by IP.
                Configuration.ForEachRowInTable("SX2K_TRUNK_HUNT_INFO", row => { PopulateTrunkGroup(row, lMediaServerId); });
                PbxConfig.UnlinkedTrunkGroupMemberDataTable lUnlinkedTrunkGroupDataTable =
                    mPbxConfig.UnlinkedTrunkGroupMember;
                // Trunk group member rows are matched on the FkMediaServer id string with the home
                // filter off, matching how PopulateTrunkGroup keys them.
                RemoveDevicesNotIn("SX2K_TRUNK_HUNT_INFO", "Trunk Group Number", lUnlinkedTrunkGroupDataTable,
                    lUnlinkedTrunkGroupDataTable.FkMediaServerColumn.ColumnName, lMediaServerId.ToString(),
                    lUnlinkedTrunkGroupDataTable.TrunkGroupDialableColumn.ColumnName, false);

                // A zero duration means the device tables were not timed on this instance, for
                // instance after a cache load, so the stored value is kept.
                if (mSyncDuration != TimeSpan.Zero)
                {
                    lMediaServerRow.LastSyncDuration = mSyncDuration;
                }
            }
        }

        /// <summary>
        /// Returns null when the multiline table was not read, which happens when device sync is
        /// off. Otherwise it returns what SelectSingle finds for the number.
        /// </summary>
        public DataRow GetMultiLineRow(string aNumber)
        {
            var lMultilineTable = Configuration.Tables["CUS_SX2K_IP_MULTILINE"];
            if (lMultilineTable == null)
            {
                return null;
            }

            return lMultilineTable.SelectSingle("Number", aNumber);
        }

        /// <summary>
        /// The column read depends on DetectFieldNames, so the value comes from whichever of the
        /// two cluster-id headings the network-element table carries.
        /// </summary>
        public string GetClusterElementId()
        {
            return ReadField(GetLocalNetworkElement(), mClusterElementIdFieldName);
        }

        /// <summary>
        /// Returns an empty string when the cluster-element table yields no local row. Otherwise it
        /// reads that row's digits field.
        /// </summary>
        public string GetClusterElementIdDigits()
        {
            var lClusterElement = GetLocalClusterElement();
            if (lClusterElement == null)
            {
                return string.Empty;
            }
            return ReadField(lClusterElement, "Cluster Element ID Digits");
        }

        /// <summary>
        /// The keep list holds SX2K_EXT_DATA numbers homed here that are not agent IDs. An
        /// extension row whose number is now an agent ID is therefore not on the list, which
        /// matches PopulateMultilineSet skipping agent numbers.
        /// </summary>
        private void RemoveExtensionSubDeviceFrom(DataTable pbxConfigTable, Guid mediaServerId)
        {
            RemoveFkLinkedDevicesNotIn("SX2K_EXT_DATA", "Number", pbxConfigTable, mediaServerId, true, row =>
            {
                var number = ReadField(row, "Number");
                return !AgentExists(number);
            });
        }

        /// <summary>
        /// Collects "Trunk Number" from the digital and the analog assignment tables, skipping
        /// whichever is absent. The combined list goes to the table-level RemoveDevicesNotIn with
        /// this server's id as the FkMediaServer value.
        /// </summary>
        private void RemoveMissingTrunks(Guid mediaServerId)
        {
            var devices = new List<string>();

            if (Configuration.Tables["CUS_SX2K_DIGITAL_TRUNK_ASSIGN"] != null)
            {
                devices.AddRange(Configuration.Tables["CUS_SX2K_DIGITAL_TRUNK_ASSIGN"].AsEnumerable()
                    .Select(row => ReadField(row, "Trunk Number")).ToList());
            }

            if (Configuration.Tables["CUS_SX2K_ANALOG_TRUNK_ASSIGN"] != null)
            {
                devices.AddRange(Configuration.Tables["CUS_SX2K_ANALOG_TRUNK_ASSIGN"].AsEnumerable()
                    .Select(row => ReadField(row, "Trunk Number")).ToList());
            }

            RemoveDevicesNotIn(mPbxConfig.Trunk, "FkMediaServer", mediaServerId.ToString(), "Dialable", devices);
        }

        /// <summary>
        /// Shorthand for PbxConfig tables linked by the FkMediaServer id and keyed by their
        /// "Dialable" column. Only the server id has to be supplied.
        /// </summary>
        private void RemoveFkLinkedDevicesNotIn(string configurationTable, string configurationField,
            DataTable pbxConfigTable, Guid pbxMediaServerId, bool filterDialablesByHomeMedia = true,
            Func<DataRow, bool> customDeviceFilter = null)
        {
            RemoveDevicesNotIn(configurationTable, configurationField, pbxConfigTable, "FkMediaServer",
                pbxMediaServerId.ToString(), "Dialable", filterDialablesByHomeMedia, customDeviceFilter);
        }

        /// <summary>
        /// Builds the list of values to keep from one Configuration table and passes it on with the
        /// matching PbxConfig columns. A row counts when the home filter is off or its value
        /// resolves to MediaData.Address, and the custom filter accepts it. Example: a ring group
        /// 500 whose remote-number row points at another cluster element is left out. If the source
        /// table is absent, nothing is passed on at all.
        /// </summary>
        private void RemoveDevicesNotIn(string configurationTable, string configurationField, DataTable pbxConfigTable,
            string pbxConfigMediaServerField, string pbxMediaServerId, string pbxConfigField,
            bool filterDialablesByHomeMedia = true, Func<DataRow, bool> customDeviceFilter = null)
        {
            var lDataTable = Configuration.Tables[configurationTable];
            if (lDataTable != null)
            {
                // A null filter becomes accept-all, so the second Where passes every row.
                customDeviceFilter = customDeviceFilter ?? (e => true);
                RemoveDevicesNotIn(pbxConfigTable, pbxConfigMediaServerField, pbxMediaServerId, pbxConfigField,
                    lDataTable.AsEnumerable()
                        .Where(row => !filterDialablesByHomeMedia ||
                                      GetHomeIpAddressFor(ReadField(row, configurationField)) ==
                                      MediaData.Address)
                        .Where(customDeviceFilter).Select(row => ReadField(row, configurationField)).ToList());
            }
        }

        /// <summary>
        /// Copies identity fields from the local network-element and cluster-element rows onto the
        /// server row, then sets the largest work timer the device allows.
        /// </summary>
        private void PopulateMediaServerSettings(
            PbxConfig.MediaServerRow mediaServer)
        {
            mediaServer.Version = GetVersion();
            mediaServer.IsInGdmMode = IsInGdmMode;
            mediaServer.ClusterId = GetClusterElementId();
            mediaServer.ClusterIdDigits = GetClusterElementIdDigits();
            mediaServer.ClusterName = GetClusterName();
            mediaServer.PrimaryNodeId = ReadField(GetLocalNetworkElement(), "Primary Node Id (PNI)");

            // Stays 0 when cached data is used, since the view description can only be read live
            // from the node; MaxWorkTimer is then zero. GetValueOrDefault also gives 0 when the
            // field has no maximum. Example: a maximum of 600 becomes ten minutes.
            var lWorkTimer = 0;
            if (!Settings.Default.UseCachedDataInsteadOfPBX)
            {
                ViewDesc lViewDesc = SyncUtil.ReadViewDesc(mMixmlNode, "SX2K_COS");
                if (lViewDesc != null)
                {
                    lWorkTimer = MixmlUtility.GetFieldDesc(lViewDesc, "Work Timer").intFieldDesc.maxValue.GetValueOrDefault();
                }
            }

            mediaServer.MaxWorkTimer = TimeSpan.FromSeconds(lWorkTimer);
        }

        /// <summary>
        /// The agent ID is the key both for the home-address lookup and for the multiline row.
        /// IsHotdesking is true exactly when a multiline row with the same number exists, and only
        /// then are the external hot-desk fields copied.
        /// </summary>
        private void PopulateAgent(DataRow aAgentRow)
        {
            var lAgentId = aAgentRow["Agent ID"].ToString();
            CreateFailOverDevice(lAgentId,
                (aHomeMedia, aSecondaryMedia) =>
                {
                    var lAgentRow = (PbxConfig.AgentRow)mPbxConfig.FindCreateDeviceIn("Agent", lAgentId, aHomeMedia);
                    lAgentRow.ClassOfService = ReadPbxInt(aAgentRow, "COS");
                    lAgentRow.ClassOfRestriction = ReadPbxInt(aAgentRow, "COR");
                    lAgentRow.Name = ReadField(aAgentRow, "Agent Name");

                    var lMultilineDevice = GetMultiLineRow(lAgentId);
                    lAgentRow.IsHotdesking = lMultilineDevice != null;
                    if (lAgentRow.IsHotdesking)
                    {
                        lAgentRow.ExternalHotDeskLicense =
                            ReadPbxBool(lMultilineDevice, "External Hot Desk User License");
                        lAgentRow.ExternalHotDeskNumber =
                            ReadField(lMultilineDevice, "Hot Desk User External Number");
                        lAgentRow.ExternalHotDeskDialingPrefix =
                            ReadField(lMultilineDevice, "Hot Desk User External Dialing Prefix");
                    }

                    lAgentRow.UserPin = ReadField(lMultilineDevice, "User PIN");

                    // The secondary address comes from the remote-number row's secondary index,
                    // and is null when there is no such row.
                    mPbxConfig.SetSecondaryMediaTo(lAgentRow, aSecondaryMedia);
                });
        }


        /// <summary>
        /// The group row's values come from the detected column headings. Members are matched on
        /// "Skill Group ID Number" in the members table, whichever heading the info table uses for
        /// its id.
        /// </summary>
        private void PopulateAgentGroup(DataRow aAgentGroupRow)
        {
            var lDialable = aAgentGroupRow[mGroupIdNumber].ToString();
            CreateFailOverDevice(lDialable,
                (aHomeMedia, aSecondaryMedia) =>
                {
                    var lAgentGroupRow =
                        (PbxConfig.AgentGroupRow)mPbxConfig.FindCreateDeviceIn("AgentGroup", lDialable,
                            aHomeMedia);
                    lAgentGroupRow.Name = ReadField(aAgentGroupRow, mGroupName);
                    lAgentGroupRow.GroupUsesSkills =
                        FromPbxBool(ReadField(aAgentGroupRow, "Group uses Skill Levels"));
                    lAgentGroupRow.QueueCallersToThisGroup =
                        FromPbxBool(ReadField(aAgentGroupRow, mQueueCallersToGroup));
                    lAgentGroupRow.RealTimeEventsEnabled = FromPbxBool(ReadField(aAgentGroupRow,
                        "Group Real Time Events Enabled"));
                    lAgentGroupRow.Reporting = ReadField(aAgentGroupRow, mGroupReportingNumber);

                    mPbxConfig.SetSecondaryMediaTo(lAgentGroupRow, aSecondaryMedia);

                    var lMemberTable = Configuration.Tables["CUS_AGENT_GROUP_MEMBERS"];
                    // Each member row is written as an unlinked member row. RemoveMembersNotIn
                    // then receives this group's current "Agent or Subgroup ID" values together
                    // with the home address.
                    var lMemberRows = GetMembersFrom(lMemberTable, "Skill Group ID Number", lDialable);
                    lMemberRows.ForEach(PopulateAgentGroupMembers);

                    mPbxConfig.UnlinkedAgentGroupMember.RemoveMembersNotIn(lDialable, aHomeMedia,
                        GetMembersIdsFrom(lMemberRows,
                            "Agent or Subgroup ID"));
                });
        }


        /// <summary>
        /// A missing member table yields an empty list, so the parent's current-member list is
        /// empty too.
        /// </summary>
        private static IEnumerable<DataRow> GetMembersFrom(DataTable aMemberTable, string aParentFieldName,
            string aDialable)
        {
            if (aMemberTable == null)
            {
                return new List<DataRow>();
            }

            return aMemberTable.SelectByColumn(aParentFieldName, aDialable);
        }

        private static IEnumerable<string> GetMembersIdsFrom(IEnumerable<DataRow> aMemberRows, string aMemberFieldName)
        {
            return aMemberRows.Select(aRow => ReadField(aRow, aMemberFieldName));
        }

        /// <summary>
        /// Every path info row needs a path data row with the same directory number. Without one
        /// the whole PopulateConfig stops with SynchronizationException. This check comes before
        /// CreateFailOverDevice, so it applies even to paths homed elsewhere.
        /// </summary>
        private void PopulateQueue(DataRow aQueueInfoRow)
        {
            var lPathDirectoryNumber = ReadField(aQueueInfoRow, "Path Directory Number");
            var lQueueDataRow = FindPathDataRowByID(lPathDirectoryNumber);
            if (lQueueDataRow != null)
            {
                CreateFailOverDevice(lPathDirectoryNumber,
                    (aHomeMedia, aSecondaryMedia) =>
                    {
                        var lQueueRow = (PbxConfig.QueueRow)mPbxConfig.FindCreateDeviceIn("Queue",
                            lPathDirectoryNumber, aHomeMedia);
                        lQueueRow.Reporting = ReadField(aQueueInfoRow, "Path Reporting Number");
                        lQueueRow.Name = ReadField(aQueueInfoRow, "Path Name");

                        lQueueRow.Priority = ReadPbxInt(lQueueDataRow, "Priority");
                        lQueueRow.RealTimeEventsEnabled =
                            ReadPbxBool(lQueueDataRow, "Path Real Time Events Enabled");
                        lQueueRow.InterflowEnabled = ReadPbxBool(lQueueDataRow, "Interflow Enabled");
                        // Each duration in this block is stored as separate minute and second
                        // columns, joined by FromPbx. The recording delays and the repeat interval
                        // follow the same pattern.
                        lQueueRow.InterflowTime = FromPbx(
                            ReadPbxInt(lQueueDataRow,
                                "Interflow Time Out Minutes"),
                            ReadPbxInt(lQueueDataRow,
                                "Interflow Time Out Seconds"));
                        lQueueRow.InterflowNumber = ReadField(lQueueDataRow, "Interflow Point Directory Number");
                        lQueueRow.AllowOverflowToInterflowBeforeTimeOut =
                            ReadPbxBool(lQueueDataRow, "Allow Overflow to Interflow Before Time Out");
                        lQueueRow.InterflowToThisQueueUsesThisQueuePriority =
                            ReadPbxBool(lQueueDataRow, "Interflow To This Path Uses This Path Priority");
                        lQueueRow.UnavailableAnswerPointNumber =
                            ReadField(lQueueDataRow, "Path Unavailable Answer Point Directory Number");
                        lQueueRow.RepeatRecordingEnabled =
                            ReadPbxBool(lQueueDataRow, "Repeat Last Recording Enabled");
                        lQueueRow.RepeatRecordingInterval = FromPbx(
                            ReadPbxInt(lQueueDataRow,
                                "Last Recording Repeat Interval Minutes"),
                            ReadPbxInt(lQueueDataRow,
                                "Last Recording Repeat Interval Seconds"));
                        lQueueRow.DtmfReceiverUnavailableAction =
                            ReadPbxInt(lQueueDataRow, "DTMF Receiver Unavailable Action");
                        lQueueRow.DtmfReceiverUnavailableAnswerPointDialable =
                            ReadField(lQueueDataRow, "DTMF Receiver Unavailable Answer Point Directory Number");
                        lQueueRow.Recording1AlternativeDialable =
                            ReadField(lQueueDataRow, "Recording 1: Alternative Recording Device");
                        lQueueRow.Recording1DelayStartTime =
                            FromPbx(
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 1: Delay to Start Time Minutes"),
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 1: Delay to Start Time Seconds"));
                        lQueueRow.Recording1DialableNumber =
                            ReadField(lQueueDataRow, "Recording 1: Directory Number");
                        // Several recording headings end with a trailing space. Each lookup only
                        // matches a column spelled exactly that way.
                        lQueueRow.Recording1EmbeddedMusicSource =
                            ReadPbxInt(lQueueDataRow, "Recording 1: Embedded Music Source ");
                        lQueueRow.Recording1InterflowDialingList =
                            ReadPbxInt(lQueueDataRow, "Recording 1: Path Interflow Dialing List ");
                        lQueueRow.Recording1ReleaseDigitReceiverAfterRecording =
                            ReadPbxBool(lQueueDataRow, "Recording 1: Release Digit Receiver After Recording ");
                        lQueueRow.Recording2AlternativeDialable =
                            ReadField(lQueueDataRow, "Recording 2: Alternative Recording Device");
                        lQueueRow.Recording2DelayStartTime =
                            FromPbx(
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 2: Delay to Start Time Minutes"),
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 2: Delay to Start Time Seconds"));
                        lQueueRow.Recording2DialableNumber =
                            ReadField(lQueueDataRow, "Recording 2: Directory Number");
                        lQueueRow.Recording2EmbeddedMusicSource =
                            ReadPbxInt(lQueueDataRow, "Recording 2: Embedded Music Source ");
                        lQueueRow.Recording2InterflowDialingList =
                            ReadPbxInt(lQueueDataRow, "Recording 2: Path Interflow Dialing List ");
                        lQueueRow.Recording2ReleaseDigitReceiverAfterRecording =
                            ReadPbxBool(lQueueDataRow, "Recording 2: Release Digit Receiver After Recording ");
                        lQueueRow.Recording3AlternativeDialable =
                            ReadField(lQueueDataRow, "Recording 3: Alternative Recording Device");
                        lQueueRow.Recording3DelayStartTime =
                            FromPbx(
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 3: Delay to Start Time Minutes"),
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 3: Delay to Start Time Seconds"));
                        lQueueRow.Recording3DialableNumber =
                            ReadField(lQueueDataRow, "Recording 3: Directory Number");
                        lQueueRow.Recording3EmbeddedMusicSource =
                            ReadPbxInt(lQueueDataRow, "Recording 3: Embedded Music Source ");
                        lQueueRow.Recording3InterflowDialingList =
                            ReadPbxInt(lQueueDataRow, "Recording 3: Path Interflow Dialing List ");
                        lQueueRow.Recording3ReleaseDigitReceiverAfterRecording =
                            ReadPbxBool(lQueueDataRow, "Recording 3: Release Digit Receiver After Recording ");
                        lQueueRow.Recording4AlternativeDialable =
                            ReadField(lQueueDataRow, "Recording 4: Alternative Recording Device");
                        lQueueRow.Recording4DelayStartTime =
                            FromPbx(
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 4: Delay to Start Time Minutes"),
                                ReadPbxInt(lQueueDataRow,
                                    "Recording 4: Delay to Start Time Seconds"));
                        lQueueRow.Recording4DialableNumber =
                            ReadField(lQueueDataRow, "Recording 4: Directory Number");
                        lQueueRow.Recording4EmbeddedMusicSource =
                            ReadPbxInt(lQueueDataRow, "Recording 4: Embedded Music Source ");
                        lQueueRow.Recording4InterflowDialingList =
                            ReadPbxInt(lQueueDataRow, "Recording 4: Path Interflow Dialing List ");
                        lQueueRow.Recording4ReleaseDigitReceiverAfterRecording =
                            ReadPbxBool(lQueueDataRow, "Recording 4: Release Digit Receiver After Recording ");

                        // Path data rows double as member rows: each one names up to four agent
                        // groups, which PopulateQueueMembers writes out.
                        var lMemberRows =
                            GetMembersFrom(Configuration.Tables["SX2K_ACD2_PATH_DATA"], "Path Directory Number",
                                lPathDirectoryNumber);
                        lMemberRows.ForEach(PopulateQueueMembers);

                        // GetQueueMembersFrom is lazy, so the group IDs are read while
                        // RemoveMembersNotIn enumerates them. The sequence holds four entries per
                        // path data row, including empty ones for unused overflow slots.
                        mPbxConfig.UnlinkedQueueMember.RemoveMembersNotIn(lPathDirectoryNumber, aHomeMedia,
                            GetQueueMembersFrom(lMemberRows));
                    });
            }
            else
            {
                throw new SynchronizationException(
                    $"Path did not have corresponding record in PathDataRow - Path:[{lPathDirectoryNumber}]");
            }
        }

        /// <summary>
        /// Hunt groups follow the agent-group pattern: the parent is filled only when homed here,
        /// then its CUS_HUNT_GROUP_DATA rows become unlinked members.
        /// </summary>
        private void PopulateHuntGroup(DataRow huntGroupInfoRow)
        {
            var lDialable = ReadField(huntGroupInfoRow, "Hunt Group");
            CreateFailOverDevice(lDialable,
                (aHomeMedia, aSecondaryMedia) =>
                {
                    var lHuntGroupRow = (PbxConfig.HuntGroupRow)mPbxConfig.FindCreateDeviceIn("HuntGroup",
                        lDialable, aHomeMedia);
                    lHuntGroupRow.Name = ReadField(huntGroupInfoRow, "Hunt Group Name");
                    lHuntGroupRow.Mode = ReadPbxInt(huntGroupInfoRow, "Hunt Group Mode");
                    lHuntGroupRow.Type = ReadPbxInt(huntGroupInfoRow, "Hunt Group Type");
                    lHuntGroupRow.Priority = ReadPbxInt(huntGroupInfoRow, "Hunt Group Priority");
                    lHuntGroupRow.FirstBusyRad = ReadField(huntGroupInfoRow, "First RAD");
                    lHuntGroupRow.SecondBusyRad = ReadField(huntGroupInfoRow, "Second RAD");
                    lHuntGroupRow.NightRad = ReadField(huntGroupInfoRow, "Night Answer RAD");
                    lHuntGroupRow.PhaseTimerRing =
                        ReadPbxInt(huntGroupInfoRow, "Phase Timer Ring");

                    var lClassOfServiceDayValue = ReadPbxInt(huntGroupInfoRow, "Class of Service - Day");
                    var lClassOfServiceNight1Value = ReadPbxInt(huntGroupInfoRow, "Class of Service - Night1");
                    var lClassOfServiceNight2Value = ReadPbxInt(huntGroupInfoRow, "Class of Service - Night2");

                    // Example: day 3, night1 3 and night2 5 fail the second test, so a warning is
                    // logged and ClassOfService is set to 3. Only the day value is ever stored.
                    if (lClassOfServiceDayValue != lClassOfServiceNight1Value ||
                        lClassOfServiceNight1Value != lClassOfServiceNight2Value)
                    {
                        var lWarning =
                            $"Class of service day, night 1 and night 2 are different for hunt group {lDialable}.  Choosing day.";
                        Logger.Log(this, Level.WARN, lWarning);
                    }

                    lHuntGroupRow.ClassOfService = lClassOfServiceDayValue;

                    // Clears the secondary foreign key explicitly when the remote-number row has
                    // no secondary, instead of passing null to SetSecondaryMediaTo as the set
                    // methods do.
                    if (aSecondaryMedia == null)
                    {
                        lHuntGroupRow.SetFkSecondaryMediaServerNull();
                    }
                    else
                    {
                        mPbxConfig.SetSecondaryMediaTo(lHuntGroupRow, aSecondaryMedia);
                    }

                    var lMemberRows =
                        GetMembersFrom(Configuration.Tables["CUS_HUNT_GROUP_DATA"], "Hunt Group", lDialable);
                    lMemberRows.ForEach(PopulateHuntGroupMember);

                    mPbxConfig.UnlinkedHuntGroupMember.RemoveMembersNotIn(lDialable, aHomeMedia,
                        GetHuntGroupMembersFrom(lMemberRows));
                });
        }

        /// <summary>
        /// Several ring-group columns exist only in some table layouts. Each optional one is
        /// checked with Columns.Contains before it is read.
        /// </summary>
        private void PopulateRingGroup(DataRow ringGroupRow)
        {
            var dialable = ReadField(ringGroupRow, "Ring Group");
            CreateFailOverDevice(dialable,
                (homeMedia, secondaryMedia) =>
                {
                    var ringGroup =
                        (PbxConfig.RingGroupRow)mPbxConfig.FindCreateDeviceIn("RingGroup", dialable,
                            homeMedia);
                    ringGroup.Name =
                        ReadField(ringGroupRow, "Ring Group Name");
                    // The stored integer is cast to RingGroupMode and mapped by ToAlgorithm, so
                    // the column must hold a value that mapping understands.
                    ringGroup.RingGroupMode =
                        ToAlgorithm((RingGroupMode)ReadPbxInt(ringGroupRow,
                            "Ring Group Mode"));
                    ringGroup.Type =
                        ReadPbxInt(ringGroupRow, "Ring Group Type");

                    // When the column is absent, the row keeps whatever CallCoverageServiceNumber
                    // it already had.
                    if (ringGroupRow.Table.Columns.Contains("Call Coverage Service Number"))
                    {
                        ringGroup.CallCoverageServiceNumber =
                            ReadPbxInt(ringGroupRow, "Call Coverage Service Number");
                    }

                    ringGroup.CallRingingTimer =
                        TimeSpan.FromSeconds(ReadPbxInt(ringGroupRow,
                            "Call Ringing Timer"));
                    ringGroup.CascadeRingingTimer =
                        TimeSpan.FromSeconds(ReadPbxInt(ringGroupRow,
                            "Cascade Ring Timer"));
                    // Example: minute and second columns of 1 and 30 go through FromPbx. Without
                    // them, a single "Call Queued Timer" of 90 is read as 90 seconds.
                    ringGroup.CallQueueTimer = ringGroupRow.Table.Columns.Contains("Call Queued Timer - Minutes") ?
                        FromPbx(
                            ReadPbxInt(ringGroupRow,
                                "Call Queued Timer - Minutes"),
                            ReadPbxInt(ringGroupRow,
                                "Call Queued Timer - Seconds"))
                        : TimeSpan.FromSeconds(ReadPbxInt(ringGroupRow,
                            "Call Queued Timer"));
                    ringGroup.OverflowPoint =
                        ReadField(ringGroupRow, "Overflow Point");

                    // Without the minutes column the duration is zero. With it, minutes 2 and
                    // seconds 15 give 2 minutes 15 seconds. The seconds column is read whenever
                    // the minutes column exists.
                    ringGroup.PredictiveOverflowAverageCallDuration = !ringGroupRow.Table.Columns.Contains(
                        "Predictive Overflow Average Call Duration - Minutes")
                        ? TimeSpan.Zero
                        : TimeSpan
                            .FromMinutes(ReadPbxInt(ringGroupRow,
                                "Predictive Overflow Average Call Duration - Minutes"))
                            .Add(TimeSpan.FromSeconds(ReadPbxInt(ringGroupRow,
                                "Predictive Overflow Average Call Duration - Seconds")));

                    var lClassOfServiceDayValue =
                        ReadPbxInt(ringGroupRow, "Class of Service - Day");
                    var lClassOfServiceNight1Value =
                        ReadPbxInt(ringGroupRow, "Class of Service - Night1");
                    var lClassOfServiceNight2Value =
                        ReadPbxInt(ringGroupRow, "Class of Service - Night2");

                    if (lClassOfServiceDayValue != lClassOfServiceNight1Value ||
                        lClassOfServiceNight1Value != lClassOfServiceNight2Value)
                    {
                        var warning =
                            $"Class of service day, night 1 and night 2 are different for ring group {dialable}.  Choosing day.";
                        Logger.Log(this, Level.WARN, warning);
                    }

                    ringGroup.ClassOfService = lClassOfServiceDayValue;

                    if (secondaryMedia == null)
                    {
                        ringGroup.SetFkSecondaryMediaServerNull();
                    }
                    else
                    {
                        mPbxConfig.SetSecondaryMediaTo(ringGroup, secondaryMedia);
                    }

                    // Member rows are matched on "Ring Group". Each one also records its member
                    // index and presence flag.
                    var memberRows =
                        GetMembersFrom(Configuration.Tables["CUS_RING_GROUP_DATA"], "Ring Group", dialable);
                    memberRows.ForEach(PopulateRingGroupMember);

                    mPbxConfig.UnlinkedRingGroupMember.RemoveMembersNotIn(dialable, homeMedia,
                        GetRingGroupMembersFrom(memberRows));
                });
        }

        /// <summary>
        /// Acts as a gate for the multiline table. A row with an empty Number is logged with its
        /// Device Id and skipped. A row whose "Device type" does not parse as an integer is also
        /// logged and skipped. The parsed value is not used beyond this check.
        /// </summary>
        private void ChoosePopulateMultilineSet(DataRow aMultilineRow)
        {
            var lNumber = ReadField(aMultilineRow, "Number");
            if (string.IsNullOrEmpty(lNumber))
            {
                string lErrorMessage =
                    $"Number field is empty - Multiline Device ID:[{aMultilineRow["Device Id"]}]";
                Logger.Log(this, Level.WARN, $"PBX:[{MediaData.Address}] - {lErrorMessage}");
            }
            else
            {
                if (!int.TryParse(ReadField(aMultilineRow, "Device type"), out int lDeviceType))
                {
                    Logger.Log(this, Level.WARN,
                        $"Skipping multiline.  Unable to determine device type - DN:[{lNumber}]");
                }
                else
                {
                    PopulateMultilineSet(aMultilineRow);
                }
            }
        }

        /// <summary>
        /// Only updates an extension row that already exists for this number at MediaData.Address.
        /// SelectIn returns the COS rows whose number matches any of the three values, so equal
        /// values give one row.
        /// </summary>
        private void PopulateExtensionData(DataRow aExtensionData)
        {
            var lExtensionRow = mPbxConfig.Extension.FindBy(ReadField(aExtensionData, "Number"), MediaData.Address);
            if (lExtensionRow != null)
            {
                // Example: day 2, night1 2 and night2 4 match two COS rows, so a warning is logged
                // and the first returned row's number is stored.
                var lClassOfServiceDataRows = Configuration.Tables["SX2K_COS"].SelectIn("Class Of Service Number", new[] { aExtensionData["Class of Service - Day"], aExtensionData["Class of Service - Night1"], aExtensionData["Class of Service - Night2"]});
                if (lClassOfServiceDataRows.Length > 1)
                {
                    var lWarning = $"Class of service day, night 1 and 2 are different for extension {lExtensionRow.Dialable}.  Choosing day.";
                    Logger.Log(this, Level.WARN, lWarning);
                }
                lExtensionRow.ClassOfService = ReadPbxInt(lClassOfServiceDataRows.First(), "Class Of Service Number");
            }
        }


        /// <summary>
        /// Numbers that are also agent IDs are skipped so they stay agents. PopulateAgent reads
        /// this same multiline row through GetMultiLineRow to fill its hot-desk fields.
        /// </summary>
        private void PopulateMultilineSet(DataRow multilineRow)
        {
            var dialable = multilineRow["Number"].ToString();
            if (!AgentExists(dialable))
            {
                CreateFailOverDevice(dialable,
                    (homeMedia, secondaryMedia) =>
                    {
                        var extension =
                            (PbxConfig.ExtensionRow)mPbxConfig.FindCreateDeviceIn("Extension", dialable,
                                homeMedia);
                        extension.Name = FindNameById(dialable);
                        extension.DeviceType = ReadField(multilineRow, "Device type");
                        // General-business hot desking means a hot-desk user with ACD disabled. An
                        // ACD-enabled hot-desk user is not flagged here.
                        extension.IsGeneralBusinessHotdesking = ReadPbxBool(multilineRow, "Hot Desk User") &&
                                                                !ReadPbxBool(multilineRow, "ACD Enabled");
                        extension.ExternalHotDeskLicense =
                            ReadPbxBool(multilineRow, "External Hot Desk User License");
                        extension.ExternalHotDeskNumber =
                            ReadField(multilineRow, "Hot Desk User External Number");
                        extension.ExternalHotDeskDialingPrefix =
                            ReadField(multilineRow, "Hot Desk User External Dialing Prefix");
                        extension.MacAddress = ReadField(multilineRow, "MAC Address");
                        // Falls back to service level 2 when the row gives no value.
                        extension.ServiceLevel = ReadPbxInt(multilineRow,
                            "Service Level", 2);
                        extension.AcdEnabled = ReadPbxBool(multilineRow, "ACD Enabled");

                        mPbxConfig.SetSecondaryMediaTo(extension, secondaryMedia);
                    });
            }
        }

        /// <summary>
        /// Unlike the analog and multiline paths, there is no empty-number check here. The name
        /// comes from the corporate directory.
        /// </summary>
        private void PopulateWirelessSet(DataRow wirelessRow)
        {
            var dialable = wirelessRow["Number"].ToString();
            CreateFailOverDevice(dialable,
                                 (homeMedia, secondaryMedia) =>
                                 {
                                     var extension =
                                         (PbxConfig.ExtensionRow)mPbxConfig.FindCreateDeviceIn("Extension", dialable,
                                             homeMedia);
                                     extension.Name = FindNameById(dialable);
                                     extension.DeviceType =
                                         ReadField(wirelessRow, "Device type");
                                     extension.AcdEnabled = ReadPbxBool(wirelessRow, "ACD Enabled");
                                     mPbxConfig.SetSecondaryMediaTo(extension, secondaryMedia);
                                 });
        }

        private void PopulateSingleLineSet(DataRow aSingleLineRow)
        {
            var lDialable = aSingleLineRow["Number"].ToString();
            CreateFailOverDevice(lDialable,
                (aHomeMedia, aSecondaryMedia) =>
                {
                    var lExtensionRow =
                        (PbxConfig.ExtensionRow)mPbxConfig.FindCreateDeviceIn("Extension", lDialable, aHomeMedia);
                    lExtensionRow.Name = FindNameById(lDialable);
                    lExtensionRow.DeviceType = ReadField(aSingleLineRow, "Device type");
                    mPbxConfig.SetSecondaryMediaTo(lExtensionRow, aSecondaryMedia);
                });
        }

        /// <summary>
        /// Rows with an empty Number are skipped. The device type is fixed to the Analog enum value
        /// written as text, because this table supplies none.
        /// </summary>
        private void PopulateAnalogSet(DataRow aAnalogSetRow)
        {
            var lDialable = aAnalogSetRow["Number"].ToString();
            if (!string.IsNullOrEmpty(lDialable))
            {
                CreateFailOverDevice(lDialable,
                    (aHomeMedia, aSecondaryMedia) =>
                    {
                        var lExtensionRow =
                            (PbxConfig.ExtensionRow)mPbxConfig.FindCreateDeviceIn("Extension", lDialable,
                                aHomeMedia);
                        lExtensionRow.Name = FindNameById(lDialable);
                        lExtensionRow.DeviceType = ((int)PbxExtensionType.Analog).ToString();
                        mPbxConfig.SetSecondaryMediaTo(lExtensionRow, aSecondaryMedia);
                    });
            }
        }

        /// <summary>
        /// Trunks bypass the home-address logic and are always keyed by MediaData.Address. Example:
        /// trunk 12 gets the name "T12". Empty trunk numbers are skipped.
        /// </summary>
        private void PopulateTrunk(DataRow aTrunkRow)
        {
            var lTrunkNumber = ReadField(aTrunkRow, "Trunk Number");
            if (!string.IsNullOrEmpty(lTrunkNumber))
            {
                var lTrunk =
                    (PbxConfig.TrunkRow)mPbxConfig.FindCreateDeviceIn("Trunk", lTrunkNumber, MediaData.Address);
                lTrunk.Name = "T" + lTrunkNumber;
            }
        }

        /// <summary>
        /// Example: group 5 gets the name "Trunk group 5". Its SX2K_TRUNK_HUNT_DATA rows become
        /// member rows, then RemoveMembersNotIn receives their trunk numbers under this server's
        /// id.
        /// </summary>
        private void PopulateTrunkGroup(DataRow aTrunkGroupRow, Guid aPbxMediaServerId)
        {
            var lTrunkGroup = ReadField(aTrunkGroupRow, "Trunk Group Number");
            var lTrunkGroupRow =
                (PbxConfig.TrunkGroupRow)mPbxConfig.FindCreateDeviceIn("TrunkGroup", lTrunkGroup, MediaData.Address);
            lTrunkGroupRow.Name = "Trunk group " + lTrunkGroup;

            var lMembers = GetMembersFrom(Configuration.Tables["SX2K_TRUNK_HUNT_DATA"],
                                      "Trunk Group Number", lTrunkGroup);
            lMembers.ForEach(PopulateTrunkGroupMembers);

            mPbxConfig.UnlinkedTrunkGroupMember.RemoveMembersNotIn(lTrunkGroup, aPbxMediaServerId,
                GetMembersIdsFrom(lMembers, "Trunk Number"));
        }

        /// <summary>
        /// Keyed by COS number and MediaData.Address. The timer columns hold seconds and are
        /// converted with TimeSpan.FromSeconds, so a value of 30 becomes 30 seconds.
        /// </summary>
        private void PopulateClassOfService(DataRow aClassOfServiceRow)
        {
            var lClassOfServiceNumber = ReadField(aClassOfServiceRow, "Class Of Service Number");
            var lClassOfServiceRow =
                (PbxConfig.ClassOfServiceRow)mPbxConfig.FindCreateDeviceIn("ClassOfService",
                    lClassOfServiceNumber, MediaData.Address);
            lClassOfServiceRow.Comment = ReadField(aClassOfServiceRow, "Comment");
            lClassOfServiceRow.CallControlAllowed =
                ReadPbxBool(aClassOfServiceRow, "HCI/CTI/TAPI Call Control Allowed");
            lClassOfServiceRow.MonitorAllowed =
                ReadPbxBool(aClassOfServiceRow, "HCI/CTI/TAPI Monitor Allowed");
            lClassOfServiceRow.SmdrInternal = ReadPbxBool(aClassOfServiceRow, "SMDR Internal");
            lClassOfServiceRow.SmdrExternal = ReadPbxBool(aClassOfServiceRow, "SMDR External");
            lClassOfServiceRow.CallForwardDelaySeconds =
                ReadPbxInt(aClassOfServiceRow, "Call Forward - Delay");
            lClassOfServiceRow.CallForwardNoAnswerTimerSeconds =
                ReadPbxInt(aClassOfServiceRow, "Call Forward No Answer Timer");
            lClassOfServiceRow.MessageWaiting = ReadPbxBool(aClassOfServiceRow, "Message Waiting");
            lClassOfServiceRow.MessageWaitingAudibleToneNotification =
                ReadPbxBool(aClassOfServiceRow,
                    "Message Waiting Audible Tone Notification");
            lClassOfServiceRow.DoNotDisturb = ReadPbxBool(aClassOfServiceRow, "Do Not Disturb");
            lClassOfServiceRow.DoNotDisturbPermanent =
                ReadPbxBool(aClassOfServiceRow, "Do Not Disturb Permanent");
            lClassOfServiceRow.PublicNetworkAccess =
                ReadPbxBool(aClassOfServiceRow, "Public Network Access via DPNSS");
            lClassOfServiceRow.SuppressSimulatedCallConnectMessage =
                ReadPbxBool(aClassOfServiceRow, "Suppress Simulated ZENVAFEN after ISDN Progress");
            lClassOfServiceRow.RecordedAnnouncementDevice =
                ReadPbxBool(aClassOfServiceRow, "Recorded Announcement Device");
            lClassOfServiceRow.AcceptHotDeskLogin =
                ReadPbxBool(aClassOfServiceRow, "Hot Desk Login Accept");
            lClassOfServiceRow.VoiceMailPort =
                ReadPbxBool(aClassOfServiceRow, "COV/ONS/E&amp;M Voice Mail Port");
            lClassOfServiceRow.MessageLengthTimer = TimeSpan.FromSeconds(ReadPbxInt(aClassOfServiceRow,
                                                                                    "Answer Plus Message Length Timer"));
            lClassOfServiceRow.ExpectedOffHookTimer = TimeSpan.FromSeconds(ReadPbxInt(aClassOfServiceRow,
                                                                                      "Answer Plus Expected Off-hook Timer"));
            lClassOfServiceRow.ExternalHotDeskUserAnswerConfirmation =
                ReadPbxBool(aClassOfServiceRow,
                    "Hot Desk External User - Answer Confirmation");
            lClassOfServiceRow.WorkTimer =
                TimeSpan.FromSeconds(ReadPbxInt(aClassOfServiceRow, "Work Timer"));
        }

        /// <summary>
        /// Keyed by the COR "Number" column. Only the group restriction list is copied.
        /// </summary>
        private void PopulateClassOfRestriction(DataRow aClassOfRestrictionRow)
        {
            var lClassOfRestrictionNumber = ReadField(aClassOfRestrictionRow, "Number");
            var lClassOfRestrictionRow =
                (PbxConfig.ClassOfRestrictionRow)mPbxConfig.FindCreateDeviceIn("ClassOfRestriction",
                    lClassOfRestrictionNumber, MediaData.Address);
            lClassOfRestrictionRow.CorForGroup =
                ReadField(aClassOfRestrictionRow, "Classes Of Restriction For Group");
        }

        /// <summary>
        /// One row per media address, since FindCreateRowIn gets no key but MediaData.Address. The
        /// auto-logout flag comes from the column picked in DetectFieldNames.
        /// </summary>
        private void PopulateSystemOptions(DataRow aSystemOptionsRow)
        {
            var lSystemOptionsRow = (PbxConfig.SystemOptionsRow)mPbxConfig.FindCreateRowIn("SystemOptions",
                MediaData.Address);
            lSystemOptionsRow.AutoLogoutLastAgentOnNoAnswer =
                FromPbxBool(ReadField(aSystemOptionsRow, mAcdMakeLastAgentUnavailableOnNoAnswer));
            lSystemOptionsRow.AcdRealTimeEventsFeatureLevel =
                ReadPbxInt(aSystemOptionsRow, "ACD Real Time Events Feature Level");
            lSystemOptionsRow.AcdMakeBusyWalkAwayCodes =
                FromPbxBool(ReadField(aSystemOptionsRow, "ACD Make Busy Walk Away Codes"));
            lSystemOptionsRow.SetRegistrationAccessCode =
                ReadField(aSystemOptionsRow, "Set Registration Access Code");
            lSystemOptionsRow.SetReplacementAccessCode =
                ReadField(aSystemOptionsRow, "Set Replacement Access Code");
        }

        /// <summary>
        /// One SMDR options row per media address, filled field by field from the PBX flags.
        /// </summary>
        private void PopulateSmdrOptions(DataRow aSmdrOptionsRow)
        {
            var lSmdrTypedRow = (PbxConfig.SmdrOptionsRow)mPbxConfig.FindCreateRowIn("SmdrOptions",
                MediaData.Address);
            lSmdrTypedRow.AccountCodeReportingForInternalCalls =
                ReadPbxBool(aSmdrOptionsRow, "Account Code Reporting for Internal Calls");
            lSmdrTypedRow.ExtendedDigitLength = ReadPbxBool(aSmdrOptionsRow, "Extended Digit Length");
            lSmdrTypedRow.ExtendedTimeToAnswer =
                ReadPbxBool(aSmdrOptionsRow, "Extended Time To Answer");
            // Convert.ToInt32 throws FormatException on text that is not an integer, stopping
            // PopulateConfig. System Identification below uses TryParse instead and leaves the
            // field unchanged when parsing fails.
            lSmdrTypedRow.McdReportTransfers =
                Convert.ToInt32(ReadField(aSmdrOptionsRow, "MCD - Report Transfers"));
            lSmdrTypedRow.NetworkFormat = ReadPbxBool(aSmdrOptionsRow, "Network Format");
            lSmdrTypedRow.NumberDeliveryReporting =
                ReadPbxBool(aSmdrOptionsRow, "ANI/DNIS/ISDN/CLASS Number Delivery Reporting");
            lSmdrTypedRow.OliNodeIdFormatForIncomingTrunkCalls =
                ReadPbxBool(aSmdrOptionsRow, "OLI Node ID Format for Incoming Trunk Calls");
            lSmdrTypedRow.QueueReportingForInternalAcdCalls =
                ReadPbxBool(aSmdrOptionsRow, "Path Reporting for Internal ACD2 Calls");
            lSmdrTypedRow.ReportAccountCodes = ReadPbxBool(aSmdrOptionsRow, "Report Account Codes");
            lSmdrTypedRow.ReportAttendantName = ReadPbxBool(aSmdrOptionsRow, "Report Attendant Name");
            lSmdrTypedRow.ReportIncomingCalls = ReadPbxBool(aSmdrOptionsRow, "Report Incoming Calls");
            lSmdrTypedRow.ReportInternalCalls = ReadPbxBool(aSmdrOptionsRow, "Report Internal Calls");
            lSmdrTypedRow.ReportInternalUnansweredCalls =
                ReadPbxBool(aSmdrOptionsRow, "Report Internal Unanswered Calls");
            lSmdrTypedRow.ReportMeterPulses = ReadPbxBool(aSmdrOptionsRow, "Report Meter Pulses");
            lSmdrTypedRow.ReportOutgoingCalls = ReadPbxBool(aSmdrOptionsRow, "Report Outgoing Calls");
            lSmdrTypedRow.SmdrExtendedReportingLevel1 =
                ReadPbxBool(aSmdrOptionsRow, "SMDR Extended Reporting Level 1");
            lSmdrTypedRow.SmdrExtendedReportingLevel2 =
                ReadPbxBool(aSmdrOptionsRow, "SMDR Extended Reporting Level 2");
            lSmdrTypedRow.SmdrRecordTransfer = ReadPbxBool(aSmdrOptionsRow, "SMDR Record Transfer");
            lSmdrTypedRow.StandardizedCallIdFormat =
                ReadPbxBool(aSmdrOptionsRow, "Standardized Call ID Format");
            lSmdrTypedRow.StandardizedNetworkOli =
                ReadPbxBool(aSmdrOptionsRow, "Standardized Network OLI");
            lSmdrTypedRow.SuiteServicesReporting =
                ReadPbxBool(aSmdrOptionsRow, "Suite Services Reporting");
            lSmdrTypedRow.TimeChangeReporting = ReadPbxBool(aSmdrOptionsRow, "Time Change Reporting");
            lSmdrTypedRow.TwentyFourHourTimeReporting =
                ReadPbxBool(aSmdrOptionsRow, "Twenty-four Hour Time Reporting");
            lSmdrTypedRow.SmdrMeterUnitPerStation =
                ReadPbxBool(aSmdrOptionsRow, "SMDR Meter Unit Per Station");
            lSmdrTypedRow.ExternalHotDeskUserReporting =
                ReadPbxBool(aSmdrOptionsRow, "External Hot Desk User Reporting");
            lSmdrTypedRow.LocationInformationReporting =
                ReadPbxBool(aSmdrOptionsRow, "Location Information Reporting");
            lSmdrTypedRow.TwoBChannelTransferReporting =
                ReadPbxBool(aSmdrOptionsRow, "Two B-Channel Transfer Reporting");
            if (int.TryParse(ReadField(aSmdrOptionsRow, "System Identification"), out var lSystemIdentification))
            {
                lSmdrTypedRow.SystemIdentification = lSystemIdentification;
            }
        }

        /// <summary>
        /// Keyed by trunk group number, trunk number and this media address. Trunk members go
        /// through no remote-number lookup.
        /// </summary>
        private void PopulateTrunkGroupMembers(DataRow aTrunkGroupMemberRow)
        {
            var lTrunkGroupNumber = ReadField(aTrunkGroupMemberRow, "Trunk Group Number");
            var lTrunkNumber = ReadField(aTrunkGroupMemberRow, "Trunk Number");
            mPbxConfig.UnlinkedTrunkGroupMember.FindCreateDeviceIn(lTrunkGroupNumber, lTrunkNumber, this.MediaData.Address);
        }

        /// <summary>
        /// The parent and the member are resolved separately through the remote-number table, so a
        /// member homed on another cluster element is recorded with that element's address.
        /// </summary>
        private void PopulateAgentGroupMembers(DataRow memberRow)
        {
            var parentDialable = ReadField(memberRow, "Skill Group ID Number");
            var memberId = ReadField(memberRow, "Agent or Subgroup ID");
            var parentMediaAddress = GetHomeIpAddressFor(parentDialable);
            var memberMediaAddress = GetHomeIpAddressFor(memberId);

            var agentGroupMemberRow =
                mPbxConfig.UnlinkedAgentGroupMember.FindCreateDeviceIn(parentDialable, parentMediaAddress, memberId,
                    memberMediaAddress);
            agentGroupMemberRow.Skill = ReadPbxInt(memberRow, mSkill);
            // A presence value of 0 marks the member present. The fallback of 1 does not equal 0,
            // so the member is then recorded as not present.
            agentGroupMemberRow.IsPresent = ReadPbxInt(memberRow, "Presence", 1) == 0;
        }

        /// <summary>
        /// Yields four IDs per path data row, in the order primary, overflow 1, 2 and 3. This
        /// matches the positions PopulateQueueMembers assigns.
        /// </summary>
        private IEnumerable<string> GetQueueMembersFrom(IEnumerable<DataRow> aQueueDataRows)
        {
            foreach (var lQueueDataRow in aQueueDataRows)
            {
                yield return ReadField(lQueueDataRow, mPrimaryAgentGroupId);
                yield return ReadField(lQueueDataRow, mOverFlow1AgentGroupId);
                yield return ReadField(lQueueDataRow, mOverFlow2AgentGroupId);
                yield return ReadField(lQueueDataRow, mOverFlow3AgentGroupId);
            }
        }

        /// <summary>
        /// Hunt and ring group members are identified by their "Number" column only.
        /// </summary>
        private static IEnumerable<string> GetHuntGroupMembersFrom(IEnumerable<DataRow> aHuntGroupMemberRows)
        {
            return aHuntGroupMemberRows.Select(aHuntGroupMemberRow =>
                    ReadField(aHuntGroupMemberRow, "Number"));
        }

        private static IEnumerable<string> GetRingGroupMembersFrom(IEnumerable<DataRow> ringGroupMemberRows)
        {
            return ringGroupMemberRows.Select(aRingGroupMemberRow =>
                ReadField(aRingGroupMemberRow, "Number"));
        }

        /// <summary>
        /// Positions 1 to 4 stand for the primary group and overflow groups 1 to 3. Each uses its
        /// own heading triple from DetectFieldNames.
        /// </summary>
        private void PopulateQueueMembers(DataRow aQueueDataRow)
        {
            PopulateQueueMember(aQueueDataRow, 1, mPrimaryAgentGroupId, mPrimaryAgentGroupOverFlowTimerMin,
                mPrimaryAgentGroupOverFlowTimerSec);
            PopulateQueueMember(aQueueDataRow, 2, mOverFlow1AgentGroupId, mOverFlow1AgentGroupOverFlowTimerMin,
                mOverFlow1AgentGroupOverFlowTimerSec);
            PopulateQueueMember(aQueueDataRow, 3, mOverFlow2AgentGroupId, mOverFlow2AgentGroupOverFlowTimerMin,
                mOverFlow2AgentGroupOverFlowTimerSec);
            PopulateQueueMember(aQueueDataRow, 4, mOverFlow3AgentGroupId, mOverFlow3AgentGroupOverFlowTimerMin,
                mOverFlow3AgentGroupOverFlowTimerSec);
        }

        private void PopulateHuntGroupMember(DataRow aHuntGroupMemberRow)
        {
            var lHuntGroupNumber = ReadField(aHuntGroupMemberRow, "Hunt Group");
            var lNumber = ReadField(aHuntGroupMemberRow, "Number");

            var lUnlinkedHuntGroupMemberRow = mPbxConfig.UnlinkedHuntGroupMember.FindCreateDeviceIn(
                lHuntGroupNumber, GetHomeIpAddressFor(lHuntGroupNumber),
                lNumber, GetHomeIpAddressFor(lNumber));
            lUnlinkedHuntGroupMemberRow.Priority = ReadPbxInt(aHuntGroupMemberRow, "Member Index");
        }

        private void PopulateRingGroupMember(DataRow ringGroupMemberRow)
        {
            var ringGroup = ReadField(ringGroupMemberRow, "Ring Group");
            var dialable = ReadField(ringGroupMemberRow, "Number");
            var unlinkedRingGroupTableRow = mPbxConfig.UnlinkedRingGroupMember.FindCreateDeviceIn(
                ringGroup, GetHomeIpAddressFor(ringGroup),
                dialable, GetHomeIpAddressFor(dialable));
            unlinkedRingGroupTableRow.Index = ReadPbxInt(ringGroupMemberRow, "Member Index");
            unlinkedRingGroupTableRow.Present = ReadPbxBool(ringGroupMemberRow, "Presence");
        }

        /// <summary>
        /// An empty group id means the slot is unused and nothing is written. Example: an Overflow
        /// 1 group 7001 with 0 minutes and 45 seconds becomes position 2, with FromPbx(0, 45) as
        /// its overflow time.
        /// </summary>
        private void PopulateQueueMember(DataRow aQueueDataRow, int aAnswerByPostion, string aGroupField,
            string aOverflowMinsField, string aOverflowSecsField)
        {
            var lPathDirectoryNumber = ReadField(aQueueDataRow, "Path Directory Number");
            var lAgentGroup = ReadField(aQueueDataRow, aGroupField);
            if (!string.IsNullOrEmpty(lAgentGroup))
            {
                var lQueueMemberRow = mPbxConfig.UnlinkedQueueMember.FindCreateDeviceIn(
                    lPathDirectoryNumber, GetHomeIpAddressFor(lPathDirectoryNumber),
                    lAgentGroup, GetHomeIpAddressFor(lAgentGroup));
                lQueueMemberRow.AnswerByPosition = aAnswerByPostion;
                lQueueMemberRow.OverflowTime = FromPbx(ReadPbxInt(aQueueDataRow, aOverflowMinsField),
                    ReadPbxInt(aQueueDataRow, aOverflowSecsField));
            }
        }

        /// <summary>
        /// Returns null without a remote-number row. An empty secondary index also yields null,
        /// through GetIpAddressFor.
        /// </summary>
        private string GetSecondaryMediaIpAddressFrom(DataRow aRdnRow)
        {
            return aRdnRow != null
                ? GetIpAddressFor(ReadField(aRdnRow, "Secondary Cluster Element Index"))
                : null;
        }

        /// <summary>
        /// The enumeration and form maps are updated before the read, under the same table name.
        /// The DataTable returned by the node is what gets added to the set.
        /// </summary>
        private DataTable ReadTable(string aTableName)
        {
            SyncUtil.AddToMaps(mMixmlNode, aTableName, EnumerationDefinitionMap, mMixmlFormNameMap);
            return mMixmlNode.ReadTable(aTableName);
        }

        /// <summary>
        /// Scans corporate-directory rows with this number, keeping the last name read and stopping
        /// at the first one marked as prime name. Example: rows A (not prime), B (prime), C give B;
        /// A and C with neither prime give C. No rows, or no table, give an empty string.
        /// </summary>
        private string FindNameById(string aDeviceId)
        {
            var nameById = string.Empty;
            var corpDirTable = Configuration.Tables["SX2K_CORP_DIR"];
            // Doubling single quotes keeps the number a single literal inside the Select filter.
            // For example, O'Neil becomes 'O''Neil'.
            var rows = corpDirTable?.Select($"[Number] = '{aDeviceId?.Replace("'", "''")}'") ?? new DataRow[0];
            foreach (var corpDirRow in rows)
            {
                nameById = ReadField(corpDirRow, "Name");
                if (FromPbxBool(ReadField(corpDirRow, "Prime Name")))
                {
                    break;
                }
            }

            return nameById;
        }

        /// <summary>
        /// The creator runs only for devices homed on this server. Example: dialable 2001 with no
        /// remote-number row is local, so the creator runs with a null secondary. If its row has
        /// Cluster Element Index 3 and element 3 resolves to another server's address, nothing is
        /// written.
        /// </summary>
        private void CreateFailOverDevice(string aDialable, Action<string, string> aDeviceCreator)
        {
            var lRdnRow = FindRdnRowByID(aDialable);
            var lHomeMedia = GetHomeIpAddressFor(lRdnRow);
            // A null home address arises from an empty Cluster Element Index, and the device is
            // then skipped.
            if (lHomeMedia != null && lHomeMedia == MediaData.Address)
            {
                aDeviceCreator.Invoke(lHomeMedia, GetSecondaryMediaIpAddressFrom(lRdnRow));
            }
        }

        private string GetHomeIpAddressFor(string aDialable)
        {
            return GetHomeIpAddressFor(FindRdnRowByID(aDialable));
        }

        /// <summary>
        /// A number absent from SX2K_REMOTE_DN, or a missing table, counts as homed on this server.
        /// </summary>
        private string GetHomeIpAddressFor(DataRow aRdnRow)
        {
            return aRdnRow == null
                ? MediaData.Address
                : GetIpAddressFor(aRdnRow["Cluster Element Index"].ToString());
        }

        /// <summary>
        /// Keyed by feature name and media address. Both codes are copied as text.
        /// </summary>
        private void PopulateFeatureAccessCode(DataRow aFeatureAccessCodeRow)
        {
            var lFacRow = mPbxConfig.FeatureAccessCode.FindCreateRow(ReadField(aFeatureAccessCodeRow, "Feature Name"), MediaData.Address);
            lFacRow.PrimaryCode = ReadField(aFeatureAccessCodeRow, "Primary Code");
            lFacRow.AlternateCode = ReadField(aFeatureAccessCodeRow, "Alternate Code");
        }

        /// <summary>
        /// Returns the first path data row with this directory number, or null when there is none.
        /// </summary>
        private DataRow FindPathDataRowByID(string pathID)
        {
            DataRow queueRow = null;
            var rows = Configuration.Tables["SX2K_ACD2_PATH_DATA"].Select($"[Path Directory Number] = '{pathID?.Replace("'", "''")}'");
            if (rows.Any())
            {
                queueRow = rows[0];
            }

            return queueRow;
        }

        /// <summary>
        /// Returns null when the remote-number table is absent or has no row for this number.
        /// Callers treat that as a local device.
        /// </summary>
        private DataRow FindRdnRowByID(string deviceID)
        {
            DataRow rdnRow = null;
            var remoteNumberTable = Configuration.Tables["SX2K_REMOTE_DN"];
            if (remoteNumberTable != null)
            {
                var rows = remoteNumberTable.Select($"[Number] = '{deviceID?.Replace("'", "''")}'");
                if (rows.Any())
                {
                    rdnRow = rows[0];
                }
            }

            return rdnRow;
        }

        /// <summary>
        /// Each pick tests one heading and otherwise takes the alternative without checking it, so
        /// a table carrying neither heading still gets the fallback name. Agent-group and member
        /// headings are only set when their tables exist.
        /// </summary>
        private void DetectFieldNames()
        {
            if (Configuration.Tables.Contains("CUS_AGENT_GROUP_INFO"))
            {
                var lDataColumnCollection = Configuration.Tables["CUS_AGENT_GROUP_INFO"].Columns;
                mGroupIdNumber = lDataColumnCollection.Contains("Group ID Number")
                    ? "Group ID Number"
                    : "Skill Group ID Number";
                mGroupReportingNumber =
                    lDataColumnCollection.Contains("Group Reporting Number")
                        ? "Group Reporting Number"
                        : "Skill Group Reporting Number";
                mGroupName = lDataColumnCollection.Contains("Group Name")
                    ? "Group Name"
                    : "Skill Group Name";
                mQueueCallersToGroup =
                    lDataColumnCollection.Contains(
                        "Queue Callers To Group When No Local Agents Are Logged In and Present")
                        ? "Queue Callers To Group When No Local Agents Are Logged In and Present"
                        : "Queue Callers To Group When No Local Agents Are Logged In";
            }

            if (Configuration.Tables.Contains("CUS_AGENT_GROUP_MEMBERS"))
            {
                mSkill = Configuration.Tables["CUS_AGENT_GROUP_MEMBERS"].Columns
                    .Contains(
                        "Skill")
                    ? "Skill"
                    : "Skill Level";
            }

            // Heading triples for the primary group and overflow groups 1 to 3 of
            // SX2K_ACD2_PATH_DATA, as read by PopulateQueueMembers and GetQueueMembersFrom.
            SetAgentGroupFields("Primary", out mPrimaryAgentGroupId,
                out mPrimaryAgentGroupOverFlowTimerMin, out mPrimaryAgentGroupOverFlowTimerSec);
            SetOverflowAgentGroupFields(1, out mOverFlow1AgentGroupId, out mOverFlow1AgentGroupOverFlowTimerMin,
                out mOverFlow1AgentGroupOverFlowTimerSec);
            SetOverflowAgentGroupFields(2, out mOverFlow2AgentGroupId, out mOverFlow2AgentGroupOverFlowTimerMin,
                out mOverFlow2AgentGroupOverFlowTimerSec);
            SetOverflowAgentGroupFields(3, out mOverFlow3AgentGroupId, out mOverFlow3AgentGroupOverFlowTimerMin,
                out mOverFlow3AgentGroupOverFlowTimerSec);

            // Requires SUPER_CUS_NETWORK_ELEMENT in the set. RefreshData() reads it before any
            // other table.
            mClusterElementIdFieldName =
                Configuration.Tables["SUPER_CUS_NETWORK_ELEMENT"].Columns.Contains(
                    "PBX Number/Cluster Element ID")
                    ? "PBX Number/Cluster Element ID"
                    : "Cluster Element ID";

            // SystemOptionsFields inspects the system-options table and names the column holding
            // the last-agent flag.
            mAcdMakeLastAgentUnavailableOnNoAnswer =
                MixmlConsts.SystemOptionsFields.GetUnavailableColumnName(
                    Configuration.Tables["CUS_SYSTEM_OPTIONS"]);
        }

        /// <summary>
        /// Example: overflow number 2 becomes the prefix "Overflow 2", so the candidate headings
        /// start with "Overflow 2 Agent Group".
        /// </summary>
        private void SetOverflowAgentGroupFields(int aOverflowNumber, out string aOverflowGroup,
            out string aOverflowMins, out string aOverflowSecs)
        {
            SetAgentGroupFields(
                $"Overflow {aOverflowNumber}", out aOverflowGroup, out aOverflowMins,
                out aOverflowSecs);
        }

        /// <summary>
        /// Example: prefix "Primary" gives "Primary Agent Group ID" if that column exists, else
        /// "Primary Agent Skill Group ID". The overflow minutes and seconds headings are chosen the
        /// same way.
        /// </summary>
        private void SetAgentGroupFields(string aPrefix, out string aAgentGroup, out string aOverflowMins,
            out string aOverflowSecs)
        {
            var lDataTable = Configuration.Tables["SX2K_ACD2_PATH_DATA"];
            if (lDataTable != null)
            {
                var lColumns = lDataTable.Columns;
                var lAgentGroupId = string.Format("{0} Agent Group ID", aPrefix);
                aAgentGroup = lColumns.Contains(lAgentGroupId)
                    ? lAgentGroupId
                    : string.Format("{0} Agent Skill Group ID", aPrefix);

                var lAgentGroupOverFlowTimerMinutes =
                    string.Format("{0} Agent Group Overflow Timer Minutes", aPrefix);
                aOverflowMins = lColumns.Contains(lAgentGroupOverFlowTimerMinutes)
                    ? lAgentGroupOverFlowTimerMinutes
                    : string.Format("{0} Agent Skill Group Overflow Timer Minutes", aPrefix);

                var lAgentGroupOverFlowTimerSeconds =
                    string.Format("{0} Agent Group Overflow Timer Seconds", aPrefix);
                aOverflowSecs = lColumns.Contains(lAgentGroupOverFlowTimerSeconds)
                    ? lAgentGroupOverFlowTimerSeconds
                    : string.Format("{0} Agent Skill Group Overflow Timer Seconds", aPrefix);
            }
            else
            {
                // With no path data table all three headings are empty, so PopulateQueueMember
                // reads no group and writes nothing.
                aAgentGroup = string.Empty;
                aOverflowMins = string.Empty;
                aOverflowSecs = string.Empty;
            }
        }

        /// <summary>
        /// Uses the table's GetLocalRow extension. GetClusterElementIdDigits handles a null result.
        /// </summary>
        private DataRow GetLocalClusterElement()
        {
            return Configuration.Tables["SX2K_CLUSTER_ELEMENT"].GetLocalRow();
        }

        /// <summary>
        /// The same local network-element row feeds the version-independent fields: cluster name,
        /// cluster id and primary node id.
        /// </summary>
        private DataRow GetLocalNetworkElement()
        {
            return Configuration.Tables["SUPER_CUS_NETWORK_ELEMENT"].GetLocalRow();
        }

        /// <summary>
        /// Turns a cluster element id into an address string. Empty input gives null. A duplicated
        /// id stops the sync. An unknown id is treated as local. A found element's address is
        /// returned in the spelling of a matching media server row when there is one, so
        /// CreateFailOverDevice can compare it with MediaData.Address as plain text.
        /// </summary>
        private string GetIpAddressFor(string aClusterElementId)
        {
            if (string.IsNullOrEmpty(aClusterElementId))
            {
                return null;
            }

            var lSuperNetworkElementTable = Configuration.Tables["SUPER_CUS_NETWORK_ELEMENT"].AsEnumerable();

            var lNetworkElementsMatchingClusterId = lSuperNetworkElementTable
                .Where(aRow =>
                    ReadField(aRow, mClusterElementIdFieldName).Equals(aClusterElementId)).ToList();
            // More than one element with the same id makes the home server ambiguous. The
            // exception text lists the address of each clashing element.
            if (lNetworkElementsMatchingClusterId.Count > 1)
            {
                var lMessage = new System.Text.StringBuilder();
                lMessage.AppendLine(
                    $"Duplicate values for PBX Number/Cluster Element ID {aClusterElementId} have been detected in the Network Elements form on PBX {MediaData.Address}.");
                lMessage.AppendLine(
                    "Navigate to the Network Elements form in ESM and enforce that each element has a unique value for PBX Number/Cluster Element ID.");
                lMessage.AppendLine($"The following PBXs all share PBX Number/Cluster Element ID {aClusterElementId}:");
                lNetworkElementsMatchingClusterId.ForEach(
                    aRow => lMessage.AppendLine(ReadField(aRow, "FQDN or IP Address")));
                throw new SynchronizationException(lMessage.ToString());
            }

            var lNetworkElement = lNetworkElementsMatchingClusterId.FirstOrDefault();

            // An id missing from the network-element table is logged and mapped to this server's
            // address.
            if (lNetworkElement == null)
            {
                Logger.Log(this, Level.WARN,
                    $"Unable to find cluster element id {aClusterElementId} in network element data.  Assuming local element.");
                return MediaData.Address;
            }

            var lFqdn = ReadField(lNetworkElement, "FQDN or IP Address");
            var lIpAddress = GetIpAddressForHost(lFqdn);

            // Both sides are reduced to an IPv4 address before comparing. For example, a host name
            // and a literal IP for the same machine match, and the media server row's own spelling
            // is returned.
            if (!lIpAddress.IsNullOrEmpty())
            {
                // Determine if any media servers exist with the same IP address.  If so, choose that host.
                PbxConfig.MediaServerRow lMatchingMedia = null;
                foreach (var lMediaServerIter in mPbxConfig.MediaServer)
                {
                    if (GetIpAddressForHost(lMediaServerIter.IPAddress) == lIpAddress)
                    {
                        lMatchingMedia = lMediaServerIter;
                        break;
                    }
                }

                if (lMatchingMedia != null)
                {
                    return lMatchingMedia.IPAddress;
                }
            }

            // With no matching media server, or no IPv4 result, the element's address text is
            // returned as written.
            return lFqdn;
        }

        /// <summary>
        /// A literal IPv4 address is returned as text. A literal IPv6 address gives null. Other
        /// text is looked up through DNS and the first IPv4 address is returned. DNS response and
        /// socket errors are logged and give null; other exceptions propagate.
        /// </summary>
        private string GetIpAddressForHost(string host)
        {
            string result = null;
            try
            {
                if (System.Net.IPAddress.TryParse(host, out var address))
                {
                    if (!address.IsIPv6LinkLocal && address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        result = address.ToString();
                    }
                }
                else
                {
                    // Only InterNetwork (IPv4) entries are accepted, and the first one found wins.
                    var entry = mLookupClient.GetHostEntry(host);
                    if (entry != null)
                    {
                        foreach (var returnedAddress in entry.AddressList)
                        {
                            if (!returnedAddress.IsIPv6LinkLocal && returnedAddress.AddressFamily == AddressFamily.InterNetwork)
                            {
                                result = returnedAddress.ToString();
                                break;
                            }
                        }
                    }
                }
            }
            catch (DnsClient.DnsResponseException e)
            {
                Logger.Log(this, Level.WARN, "Error getting IP address for host {0}: {1}", host, e);
            }
            catch (SocketException e)
            {
                Logger.Log(this, Level.WARN, "Error getting IP address for host {0}: {1}", host, e);
            }

            return result;
        }

        /// <summary>
        /// Returns the first agent row whose "Agent ID" equals the given id. It returns null when
        /// the agent table was not read or has no match.
        /// </summary>
        private DataRow GetAgentRow(string aAgentId)
        {
            var lAgentTable = Configuration.Tables["SX2K_ACD2_AGENT_ID"];
            if (lAgentTable != null)
            {
                return lAgentTable.AsEnumerable()
                    .FirstOrDefault(aAgentRow => aAgentRow["Agent ID"].Equals(aAgentId));
            }

            return null;
        }

        private bool AgentExists(string aAgentId)
        {
            return GetAgentRow(aAgentId) != null;
        }

        /// <summary>
        /// Compares every pair of media server rows once (i below j) on their IpAddress value. On
        /// the first equal pair it logs a system error message and throws SynchronizationException
        /// naming that address.
        /// </summary>
        private static void CheckMediaServersWithSameIpAddress(PbxConfig pbxConfig)
        {
            var lMediaServerTable = pbxConfig.MediaServer;
            for (var i = 0; i < lMediaServerTable.Rows.Count; i++)
            {
                for (var j = i + 1; j < lMediaServerTable.Rows.Count; j++)
                {
                    var lFirst = lMediaServerTable.Rows[i];
                    var lSecond = lMediaServerTable.Rows[j];
                    if (lFirst["IpAddress"].Equals(lSecond["IpAddress"]))
                    {
                        var errorMessage =
                            $"Multiple media servers with the same IP Address {lFirst["IpAddress"]} exist in the system";
                        new jaltaRen.Framework.Common.ZenvafenSystemMessage("DSS0002", "Configuration Service General Failure", errorMessage, jaltaRen.Framework.Common.Logging.Level.ERROR).Log();
                        throw new SynchronizationException(errorMessage);
                    }
                }
            }
        }
    }
}
