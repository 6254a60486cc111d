/*
 * Reconciles an in-memory configuration dataset with configuration read from a phone system, one
 * media server at a time. The constructor takes the dataset, the sync options and a license
 * snapshot. SynchronizeZenvafenWith first handles Active Directory users and groups. Unless the
 * options limit the run to those, it then checks every media server, updates server settings and
 * devices into the dataset, and finally rebuilds group and queue memberships. The public
 * per-device methods share one pattern: find a row by dialable and node key, create it when none
 * matches, otherwise update it through UpdateRealTimeDevice. Nothing reaches the database until
 * CommitToZenvafenDatabase is called.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using ZenvafenConfig = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        #region Constructor
        /// <summary>
        /// The allocation is read once, and both remaining counts (voice employees and IVR ports)
        /// are copied into fields that are not readonly. mLicenseInformation is used at once, so a
        /// null license argument throws here rather than later during a sync.
        /// </summary>
        public DeviceSyncEngine(DSYourSite aZenvafenDataset, SynchronizationOptions aSynchronizationOptions, LicenseInformation aLicenseInformation)
        {
            mZenvafenDataSet = aZenvafenDataset;
            mLicenseInformation = aLicenseInformation;

            var lLicense = mLicenseInformation.GetAllocation();
            mRemainingVoiceLicenses = lLicense.RemainingVoiceEmployeeLicenses;
            mRemainingPortLicenses = lLicense.RemainingIVRPortLicenses;

            SynchronizationOptions = aSynchronizationOptions;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every lookup, insert and update in this class goes through this dataset, so edits build
        /// up in memory until the commit call.
        /// </summary>
        public DSYourSite ZenvafenDataset
        {
            get { return mZenvafenDataSet; }
        }
        /// <summary>
        /// Set only in the constructor. OnlySynchronizeActiveDirectoryDevices and SyncDevices, read
        /// in SynchronizeZenvafenWith, decide which phases of a run happen.
        /// </summary>
        SynchronizationOptions SynchronizationOptions { get; set; }
        #endregion

        #region Public Methods
        /// <exception cref="SynchronizationException">A media server has no sync data</exception>
        public void SynchronizeZenvafenWith(PbxConfig aPbxConfig)
        {
            // The phone-system config is stored in a field at the start of every run, so each call
            // works against the config passed most recently.
            mPbxConfig = aPbxConfig;

            ZenvafenConfig.tblEnterpriseConfig_EnterpriseRow lEnterprise = ZenvafenDataset.Enterprise;
            // With no AD sync paths on the enterprise row (null or empty string), the phone
            // config's AD user, group and member tables are cleared first. The two AD sync calls
            // below then work on empty input instead of the loaded AD data.
            if (lEnterprise.IsActiveDirectorySyncPathsNull() || string.IsNullOrEmpty(lEnterprise.ActiveDirectorySyncPaths))
            {
                mPbxConfig.ActiveDirectoryUser.Clear();
                mPbxConfig.ActiveDirectoryGroup.Clear();
                mPbxConfig.ActiveDirectoryGroupMember.Clear();
            }

            // These two AD steps run on every call, whatever the synchronization options say.
            SynchronizeActiveDirectoryUsers();
            SynchronizeActiveDirectoryGroups();

            // When this option is set, the run skips every media server step and member step and
            // goes straight to UpdateAdFieldsForEmployees.
            if (!SynchronizationOptions.OnlySynchronizeActiveDirectoryDevices)
            {
                // Media servers with no matching ZENVAFEN node are purged first, so the no-data check
                // and the main loop below only see servers that map to a ZENVAFEN node; the loop
                // dereferences that node without a null check and relies on this order.
                mPbxConfig.GetMediaServers()
                    .Where(pbxMediaServer => FindZenvafenMediaServerFor(pbxMediaServer) == null)
                    .ForEach(pbxMediaServer =>
                    {
                        pbxMediaServer.Purge();
                    });
                // A server counts as having no data only when its ZENVAFEN node is one of the Elderix
                // node types and it has no system options rows; other node types never block the
                // sync. Duplicate IP addresses are collapsed so each one is listed once in the
                // message.
                var mediaServersWithNoData = mPbxConfig.GetMediaServers()
                    .Where(HasNoData)
                    .Select(row => row.IPAddress).Distinct().ToList();
                // The whole run stops before any device is touched if even one server has no sync
                // data, so a partial load from the phone system cannot delete or change ZENVAFEN
                // devices for that server.
                if (mediaServersWithNoData.Any())
                {
                    throw new SynchronizationException("Unable to sync because the following media servers have no sync data:  " + String.Join(", ", mediaServersWithNoData));
                }
                // Steps run in a fixed order for each server: existence alignment, server-level
                // settings, then devices, then the sync timestamp. An exception in any step ends
                // the loop, and later servers are not processed.
                foreach (var pbxMediaServer in mPbxConfig.GetMediaServers())
                {
                    ZenvafenConfig.tblEnterpriseConfig_NodeRow zenvafenMediaServer = FindZenvafenMediaServerFor(pbxMediaServer);
                    AlignExistsOnPbx(zenvafenMediaServer.Pkey, pbxMediaServer);

                    SynchronizeMediaServerSettings(pbxMediaServer);
                    SynchronizeClusterSettings(pbxMediaServer, zenvafenMediaServer);
                    SynchronizeFeatureAccessCodes(pbxMediaServer, zenvafenMediaServer);
                    SynchronizeClassOfService(zenvafenMediaServer, pbxMediaServer);
                    SynchronizeClassOfRestriction(zenvafenMediaServer, pbxMediaServer);
                    SynchronizeSystemOptions(zenvafenMediaServer, pbxMediaServer);
                    SynchronizeSmdrOptions(zenvafenMediaServer, pbxMediaServer);

                    // With SyncDevices off, only the server-level settings above and the timestamp
                    // below are refreshed for each server.
                    if (SynchronizationOptions.SyncDevices)
                    {
                        SetDefaultCosAndCor(zenvafenMediaServer, pbxMediaServer);

                        // Agents, agent groups and queues need a voice license. Extensions, hunt
                        // groups, ring groups, trunks and trunk groups are synchronized whether or
                        // not that license exists.
                        if (mLicenseInformation.IsLicensedForVoice)
                        {
                            SynchronizeAgents(zenvafenMediaServer, pbxMediaServer);
                            SynchronizeAgentGroups(zenvafenMediaServer, pbxMediaServer);
                            SynchronizeQueues(zenvafenMediaServer, pbxMediaServer);
                        }
                        SynchronizeExtensions(zenvafenMediaServer, pbxMediaServer);
                        SynchronizeHuntGroups(zenvafenMediaServer, pbxMediaServer);
                        SynchronizeRingGroups(zenvafenMediaServer, pbxMediaServer);
                        SynchronizeTrunks(zenvafenMediaServer, pbxMediaServer);
                        SynchronizeTrunkGroups(zenvafenMediaServer, pbxMediaServer);

                        SynchronizeDndCodes(pbxMediaServer);

                        AlignRealtimeSettings(zenvafenMediaServer);
                    }

                    // The last-sync time uses local DateTime.Now and is written only after every
                    // step for this server has finished without throwing.
                    UpdateFields(zenvafenMediaServer, new Dictionary<DataColumn, object>
                    {
                        {ZenvafenDataset.tblEnterpriseConfig_Node.MisyncLastSyncTimeColumn, DateTime.Now},
                    });
                }

                // The membership passes run once, after the loop. By then the devices for every
                // media server have been created or updated in the dataset.
                SynchronizeQueueMembers();

                SynchronizeAgentGroupMembers();

                SynchronizeHuntGroupMembers();

                SynchronizeRingGroupMembers();

                SynchronizeTrunkGroupMembers();
            }

            // Runs in both modes, after the AD-only path and after the full device sync.
            UpdateAdFieldsForEmployees();
        }

        bool HasNoData(PbxConfig.MediaServerRow pbxMediaServerRow)
        {
            var zenvafenRow = FindZenvafenMediaServerFor(pbxMediaServerRow);
            // Returns false for unmatched or non-Elderix nodes, so those servers never count as
            // missing data.
            if (zenvafenRow == null || !MediaServerCollection.ElderixNodeTypes.Contains(zenvafenRow.NodeType))
            {
                return false;
            }
            // One system options row is enough to count the server as having data. No other child
            // rows of the server are checked.
            return !pbxMediaServerRow.GetSystemOptionsRows().Any();
        }

        public void CommitToZenvafenDatabase()
        {
            // Writes all pending changes in the dataset. Before this call, every create, update
            // and delete from synchronization exists only in memory.
            SyncUtil.CommitToDb(ZenvafenDataset);
        }

        public void SynchronizeAgent(ZenvafenConfig.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.AgentRow aAgent, ref bool aFailoverHeader)
        {
            // DataTable.Select with a filter string. Reporting must equal the agent's dialable and
            // FKNode must equal this node's key. Single quotes are doubled first, so a dialable of
            // 12'3 becomes the literal '12''3'.
            ZenvafenConfig.tblConfig_AgentRow[] lMatchingDevices = (ZenvafenConfig.tblConfig_AgentRow[]) ZenvafenDataset.tblConfig_Agent.Select(string.Format("[Reporting] = '{0}' AND [FKNode] = '{1}'", EscapeFilterValue(aAgent.Dialable), aZenvafenMediaServer.Pkey));

            if (lMatchingDevices.Length == 0)
            {
                CreateAgent(aZenvafenMediaServer, aAgent);
                return;
            }

            // When several rows match, only the first one returned by Select is updated. The
            // others are left alone.
            var lExistingAgentRow = lMatchingDevices[0];
            UpdateRealTimeDevice(lExistingAgentRow, () => UpdateAgent(aAgent, lExistingAgentRow));
        }

        public void DeleteMembership(ZenvafenConfig.tblConfig_AgentGroupMembersRow memberRow)
        {
            // The parent group is marked modified before Delete, because the parent is reached
            // through this member row and the row has to be read while it is still current.
            UpdateModified(memberRow.tblConfig_AgentGroupRow);
            memberRow.Delete();
        }

        public void SynchronizeAgentToGroupAssociation(Guid agentGroupId, Guid agentId, int skill, bool present)
        {
            var t = ZenvafenDataset.tblConfig_AgentGroupMembers;
            // Rows that DataSetUtil.IsAccessible rejects are ignored. If several rows match the
            // group and agent ids, the first one is used.
            var agentGroupMembershipRow =
                t.AsEnumerable().Where(DataSetUtil.IsAccessible).Where(aRow =>
                    aRow.FKAgentGroup == agentGroupId && aRow.FKAgent == agentId).FirstOrDefault();
            if (agentGroupMembershipRow == null)
            {
                agentGroupMembershipRow = (ZenvafenConfig.tblConfig_AgentGroupMembersRow) t.NewRow();
                agentGroupMembershipRow.Pkey = Guid.NewGuid();
                agentGroupMembershipRow.FKAgent = agentId;
                agentGroupMembershipRow.FKAgentGroup = agentGroupId;
                agentGroupMembershipRow.SkillLevel = skill;
                // New memberships always get Presence 3. The update branch below changes only
                // SkillLevel, so an existing row keeps its Presence value.
                agentGroupMembershipRow.Presence = 3;
                UpdateCreated(agentGroupMembershipRow);
                t.Rows.Add(agentGroupMembershipRow);
                // A new membership always counts as a change to its agent group, so the group is
                // marked modified with no comparison.
                UpdateModified(agentGroupMembershipRow.tblConfig_AgentGroupRow);
            }
            else
            {
                var updatedFields = new Dictionary<DataColumn, object> {{t.SkillLevelColumn, skill}};
                // The group is marked modified only when UpdateFields reports a change. For
                // example, a stored skill of 5 synced again with 5 leaves the group untouched.
                if (UpdateFields(agentGroupMembershipRow, updatedFields))
                {
                    UpdateModified(agentGroupMembershipRow.tblConfig_AgentGroupRow);
                }
            }
        }

        public void SynchronizeDndCode(PbxConfig.DndCodeRow aDndCode)
        {
            // DND codes are matched only on Reporting against the dialable, with no node filter.
            // The same code coming from two media servers therefore updates one shared row.
            var lZenvafenDndCode =
                ZenvafenDataset.tblConfig_DNDReasonCode.AsEnumerable().FirstOrDefault(lRow => lRow.Reporting == aDndCode.Dialable);
            if (lZenvafenDndCode != null)
            {
                UpdateDndCode(aDndCode, lZenvafenDndCode);
            }
            else
            {
                AddDndCode(aDndCode);
            }
        }

        public void SynchronizeTrunk(ZenvafenConfig.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.TrunkRow aTrunk)
        {           
            // Trunks are matched with a LINQ predicate on node key and Reporting instead of a
            // filter string, so the dialable needs no quote escaping here.
            ZenvafenConfig.tblConfig_TrunkRow lZenvafenTrunk = ZenvafenDataset.tblConfig_Trunk.AsEnumerable().FirstOrDefault(lZenvafenTrunk2 => ((lZenvafenTrunk2.FKNode == aZenvafenMediaServer.Pkey) && (lZenvafenTrunk2.Reporting == aTrunk.Dialable)));
            if (lZenvafenTrunk != null)
            {
                UpdateTrunk(aTrunk, lZenvafenTrunk);
            }
            else
            {
                AddTrunk(aZenvafenMediaServer, aTrunk);
            }
        }

        public void SynchronizeExtension(ZenvafenConfig.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.ExtensionRow extension, ref bool failoverHeader)
        {
            // Same lookup as agents. Reporting is compared to the extension's dialable within this
            // node, and the first match wins when there are duplicates.
            ZenvafenConfig.tblConfig_ExtensionRow[] zenvafenExtensions = (ZenvafenConfig.tblConfig_ExtensionRow[])ZenvafenDataset.tblConfig_Extension.Select(string.Format("[Reporting] = '{0}' AND [FKNode] = '{1}'", EscapeFilterValue(extension.Dialable), zenvafenMediaServer.Pkey));
            if (zenvafenExtensions.Length == 0)
            {
                CreateExtension(zenvafenMediaServer, extension);
                return;
            }

            var lExistingRow = zenvafenExtensions[0];
            UpdateRealTimeDevice(lExistingRow, () => UpdateExtension(extension, lExistingRow));
        }

        public void SynchronizeQueue(ZenvafenConfig.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.QueueRow queue)
        {
            // Queues are matched on dialable, reporting number and node. A null result from
            // GetMatchingRow means several rows matched. That case is logged as an error and the
            // queue is skipped; no exception is thrown.
            var reportingNumber = ReportingNumberFrom(queue);

            if (IsNewDevice(queue.Dialable, reportingNumber, zenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_Queue))
            {
                CreateQueue(queue, zenvafenMediaServer.Pkey);
            }
            else
            {
                var matchingQueueRow = GetMatchingRow<ZenvafenConfig.tblConfig_QueueRow>(queue.Dialable, reportingNumber, zenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_Queue);
                if (matchingQueueRow == null)
                {
                    var msg = string.Format("Queue with Dialable[{0}] and Reporting[{1}] has found multiple matches in the DB.  Unable to sync this device.", queue.Dialable, queue.Reporting);
                    Logger.Log(this, Level.Error, msg);
                    return;
                }
                // The existing row is checked against QueueType.Queue before any update. Ring
                // groups are stored in the same queue table under QueueType.RingGroup.
                AssertNoQueueConversion(matchingQueueRow, QueueType.Queue);
                UpdateRealTimeDevice(matchingQueueRow, () => UpdateQueue(queue, matchingQueueRow));
            }
        }

        public void SynchronizeHuntGroup(ZenvafenConfig.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.HuntGroupRow aHuntGroup)
        {
            // Hunt groups are matched on dialable and node only. If more than one row matches,
            // only the first is updated.
            ZenvafenConfig.tblConfig_HuntGroupRow[] lHuntGroupRows = FindMatchingDialable<ZenvafenConfig.tblConfig_HuntGroupRow>(aHuntGroup.Dialable, aZenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_HuntGroup);
            if (lHuntGroupRows.Length == 0)
            {
                CreateHuntGroup(aHuntGroup, aZenvafenMediaServer.Pkey);
                return;
            }
            
            UpdateRealTimeDevice(lHuntGroupRows[0], () => UpdateHuntGroup(aHuntGroup, lHuntGroupRows[0]));
        }


        public void SynchronizeRingGroup(ZenvafenConfig.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.RingGroupRow ringGroup)
        {
            // Ring groups live in tblConfig_Queue and are matched on dialable alone, with no
            // reporting number. New rows go through the same CreateQueue name used for queues.
            ZenvafenConfig.tblConfig_QueueRow[] ringGroupRows = FindMatchingDialable<ZenvafenConfig.tblConfig_QueueRow>(ringGroup.Dialable, zenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_Queue);
            if (ringGroupRows.Length == 0)
            {
                CreateQueue(ringGroup, zenvafenMediaServer.Pkey);
                return;
            }

            AssertNoQueueConversion(ringGroupRows[0], QueueType.RingGroup);
            UpdateRealTimeDevice(ringGroupRows[0], () => UpdateQueue(ringGroup, ringGroupRows[0]));
        }

        public void SynchronizeAgentGroup(ZenvafenConfig.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.AgentGroupRow aAgentGroup)
        {
            var agentGroupReportingNumber = ReportingNumberFrom(aAgentGroup);

            // Same decision path as queues: create when IsNewDevice says so, skip with a logged
            // error when GetMatchingRow finds more than one match, otherwise update.
            if (IsNewDevice(aAgentGroup.Dialable, agentGroupReportingNumber, aZenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_AgentGroup))
            {
                CreateAgentGroup(aZenvafenMediaServer, aAgentGroup);
            }
            else
            {
                var lMatchingGroupRow = GetMatchingRow<ZenvafenConfig.tblConfig_AgentGroupRow>(aAgentGroup.Dialable, agentGroupReportingNumber, aZenvafenMediaServer.Pkey, ZenvafenDataset.tblConfig_AgentGroup);
                if (lMatchingGroupRow == null)
                {
                    var msg = string.Format("AgentGroup with Dialable[{0}] and Reporting[{1}] has found multiple matches in the DB.  Unable to sync this device.", aAgentGroup.Dialable, aAgentGroup.Reporting);
                    Logger.Log(this, Level.Error, msg);
                    return;
                }
                UpdateRealTimeDevice(lMatchingGroupRow, () => UpdateAgentGroup(aAgentGroup, lMatchingGroupRow));
            }
        }

        public Guid FindExtensionIdFor(PbxConfig.MediaServerRow aPbxMediaServer, string aExtensionDialable)
        {
            ZenvafenConfig.tblConfig_ExtensionDataTable lExtensions = ZenvafenDataset.tblConfig_Extension;
            // Extension ids are looked up by the Reporting column. The hunt group, ring group,
            // queue and agent group lookups below search their Dialable column instead.
            return FindDeviceIdIn(lExtensions.TableName, aPbxMediaServer, lExtensions.ReportingColumn.ColumnName, aExtensionDialable, DeviceTypes.VoiceExtension);
        }

        public Guid FindHuntGroupIdFor(PbxConfig.MediaServerRow aPbxMediaServer, string aHuntGroupDialable)
        {
            ZenvafenConfig.tblConfig_HuntGroupDataTable lHuntGroups = ZenvafenDataset.tblConfig_HuntGroup;
            return FindDeviceIdIn(lHuntGroups.TableName, aPbxMediaServer, lHuntGroups.DialableColumn.ColumnName, aHuntGroupDialable, DeviceTypes.HuntGroup);
        }

        public Guid FindRingGroupIdFor(PbxConfig.MediaServerRow pbxMediaServer, string ringGroupDialable)
        {
            ZenvafenConfig.tblConfig_QueueDataTable queues = ZenvafenDataset.tblConfig_Queue;
            // Ring groups and queues search the same table with DeviceTypes.Queue, so the same
            // dialable on one media server yields the same id from both methods.
            return FindDeviceIdIn(queues.TableName, pbxMediaServer, queues.DialableColumn.ColumnName, ringGroupDialable, DeviceTypes.Queue);
        }

        public Guid FindQueueIdFor(PbxConfig.MediaServerRow aPbxMediaServer, string aQueueDialable)
        {
            ZenvafenConfig.tblConfig_QueueDataTable lQueues = ZenvafenDataset.tblConfig_Queue;
            return FindDeviceIdIn(lQueues.TableName, aPbxMediaServer, lQueues.DialableColumn.ColumnName, aQueueDialable, DeviceTypes.Queue);
        }

        public Guid FindAgentGroupIdFor(PbxConfig.MediaServerRow aPbxMediaServer, string aAgentGroupDialable)
        {
            ZenvafenConfig.tblConfig_AgentGroupDataTable lAgentGroups = ZenvafenDataset.tblConfig_AgentGroup;
            return FindDeviceIdIn(lAgentGroups.TableName, aPbxMediaServer, lAgentGroups.DialableColumn.ColumnName, aAgentGroupDialable, DeviceTypes.AgentGroup);
        }

        public void SynchronizeAgentGroupToQueueAssociation(Guid queueId, QueueMemberData queueMemberData)
        {
            var agentGroupId = queueMemberData.AgentGroupId;
            var overflowTime = queueMemberData.OverflowTime;
            var queueMembershipRow =
                ZenvafenDataset.tblConfig_QueueAgentGroupMembers.AsEnumerable().Where(DataSetUtil.IsAccessible).Where(row => !row.IsFKAgentGroupNull()).Where(row => row.FKAgentGroup == agentGroupId && row.FKQueue == queueId).FirstOrDefault();
            if (queueMembershipRow == null)
            {
                queueMembershipRow = (ZenvafenConfig.tblConfig_QueueAgentGroupMembersRow) ZenvafenDataset.tblConfig_QueueAgentGroupMembers.NewRow();
                queueMembershipRow.Pkey = Guid.NewGuid();
                queueMembershipRow.FKQueue = queueId;
                queueMembershipRow.FKAgentGroup = agentGroupId;
                // Overflow time is cast to whole seconds, which truncates toward zero: 90.7
                // seconds is stored as 90.
                queueMembershipRow.OverflowTimeSeconds = (int) overflowTime.TotalSeconds;
                queueMembershipRow.AnswerByPosition = queueMemberData.AnswerByPosition;
                UpdateCreated(queueMembershipRow);
                ZenvafenDataset.tblConfig_QueueAgentGroupMembers.Rows.Add(queueMembershipRow);
                UpdateModified(queueMembershipRow.tblConfig_QueueRow);
            }
            else
            {
                ZenvafenConfig.tblConfig_QueueAgentGroupMembersDataTable t = ZenvafenDataset.tblConfig_QueueAgentGroupMembers;
                var updatedFields = new Dictionary<DataColumn, object>
                {
                    {t.OverflowTimeSecondsColumn, (int) overflowTime.TotalSeconds},
                    {t.AnswerByPositionColumn, queueMemberData.AnswerByPosition}
                };
                // The queue is marked modified only when the overflow time or the
                // answer-by-position value actually changed.
                if (UpdateFields(queueMembershipRow, updatedFields))
                {
                    UpdateModified(queueMembershipRow.tblConfig_QueueRow);
                }
            }
        }
        #endregion

        #region Private Methods
        void UpdateRealTimeDevice(DataRow deviceRow, Action updateAction)
        {
            // When ShouldUpdateDevice refuses, the update lambda never runs. The skip is logged at
            // Error level and synchronization continues with the next device.
            if (ShouldUpdateDevice(deviceRow))
            {
                updateAction();
            }
            else
            {
                var deviceFound = string.Format("{0} is not active and real-time so has been skipped during synchronization", GetIdentifierFor(deviceRow));
                Logger.Log(this, Level.Error, deviceFound);
            }
        }

        static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so the value fits inside a quoted DataTable filter
            // literal. A null value stays null, and string.Format then writes it as an empty
            // string, giving the filter ''.
            return value == null ? null : value.Replace("'", "''");
        }

        public ZenvafenConfig.tblEnterpriseConfig_NodeRow FindZenvafenMediaServerFor(PbxConfig.MediaServerRow aPbxMediaServer)
        {
            if (aPbxMediaServer != null)
            {
                // Returns the first node, in table order, that SyncUtil.IsSyncAble accepts and
                // whose IP string exactly equals the server's IPAddress. A null argument or no
                // match gives null, which callers use to purge or skip servers.
                return
                    ZenvafenDataset.tblEnterpriseConfig_Node.AsEnumerable().FirstOrDefault(aMediaServerRow => (SyncUtil.IsSyncAble(aMediaServerRow) && SyncUtil.GetMediaServerIp(aMediaServerRow) == aPbxMediaServer.IPAddress));
            }
            return null;
        }
        #endregion

        #region Private Variables
        readonly DSYourSite mZenvafenDataSet;
        readonly LicenseInformation mLicenseInformation;
        /// <summary>
        /// Assigned by SynchronizeZenvafenWith at the start of each run. It holds the phone-system
        /// config that the current run works through.
        /// </summary>
        PbxConfig mPbxConfig;
        /// <summary>
        /// Copied from the license allocation in the constructor. These two fields are not
        /// readonly, so they can change after construction.
        /// </summary>
        int mRemainingVoiceLicenses;
        int mRemainingPortLicenses;
        private Dictionary<Guid, string> adEmployees;
        #endregion
    }
}
