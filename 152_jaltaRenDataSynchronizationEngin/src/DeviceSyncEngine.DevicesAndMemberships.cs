/*
 * Copies PBX configuration for a media server into the ZENVAFEN dataset: extensions, queues, hunt
 * groups, ring groups, agents, agent groups and the membership rows that link them. Per-device
 * methods skip PBX rows flagged ExcludeFromZENVAFEN and pass each remaining row to a per-row
 * Synchronize method. Membership methods first delete ZENVAFEN rows the PBX no longer lists, then
 * add or update the rest from PBX data. Association methods look up an accessible row by its two
 * keys, create it when absent or update one field, and mark the parent group or queue modified.
 * State is shared through ZenvafenDataset, mPbxConfig and the mRemainingPortLicenses counter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        private void SynchronizeExtensions(DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.MediaServerRow pbxMediaServer)
        {
            // Passed by ref to every SynchronizeExtension call, so a value set by one call is seen
            // by the next; it starts true for the first extension.
            bool lIsFailoverHeader = true;
            pbxMediaServer.GetExtensionRows().Where(aRow => !aRow.ExcludeFromZENVAFEN).ForEach(
                row => SynchronizeExtension(zenvafenMediaServer, row, ref lIsFailoverHeader));

            // Collects VWM-type extensions that are currently real-time on this media server,
            // after the loop above has synchronized them.
            List<DSYourSite.tblConfig_ExtensionRow> lZenvafenVWMList =
                zenvafenMediaServer.GetExtensionRows().Where(row => row.IsRealTime && Extension.IsVWMExtensionType((ExtensionType)row.FKExtensionType)).ToList();

            // A negative mRemainingPortLicenses means more real-time ports are in use than
            // licensed. Each pass turns one VWM extension off real-time and gives back one
            // license. Example: with -2 and five such rows, the first two are switched off and the
            // loop stops at 0. With only one row, the counter stays at -1.
            for (int i = 0; (i < lZenvafenVWMList.Count() && mRemainingPortLicenses < 0); i++)
            {
                lZenvafenVWMList[i].IsRealTime = false;
                this.mRemainingPortLicenses++;

                // Records the change so the updated extension row is saved.
                UpdateModified(lZenvafenVWMList[i]);
            }
        }

        private void SynchronizeQueueMembers()
        {
            // This query is lazy, so the ToList call below rescans the table in its current state
            // for each queue, including deletions made for earlier queues.
            var lZenvafenMembership = ZenvafenDataset.tblConfig_QueueAgentGroupMembers.AsEnumerable().Where(
                DataSetUtil.IsAccessible);
            foreach (var allQueueMembersAndQueueId in GetQueueMembers())
            {
                var lQueueId = allQueueMembersAndQueueId.Key;
                var lPbxAgentGroupMemberForQueue = allQueueMembersAndQueueId.Value;

                var lQueueRow = ZenvafenDataset.tblConfig_Queue.FindByPkey(lQueueId);
                // Queues that ShouldUpdateDevice rejects keep their ZENVAFEN memberships
                // unchanged.
                if (!ShouldUpdateDevice(lQueueRow))
                    continue;

                var lZenvafenQueues = lZenvafenMembership.Where(row => row.FKQueue == lQueueId).ToList();
                lZenvafenQueues.ForEach(memberRow =>
                    {
                        // Deletes each ZENVAFEN queue membership whose agent group the PBX no longer
                        // lists for this queue. This runs before the adds and updates below, so
                        // only stale rows are removed.
                        if (lPbxAgentGroupMemberForQueue.Find(queueMemberData => queueMemberData.AgentGroupId == memberRow.FKAgentGroup) == null)
                            DeleteMembership(memberRow);
                    });

                // Adds or updates every agent group the PBX lists for this queue.
                foreach (var agentGroupMember in lPbxAgentGroupMemberForQueue)
                    SynchronizeAgentGroupToQueueAssociation(lQueueId, agentGroupMember);
            }
        }

        private void SynchronizeQueues(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.MediaServerRow aPbxMediaServer)
        {
            aPbxMediaServer.GetQueueRows().Where(aRow => !aRow.ExcludeFromZENVAFEN).ForEach(
                aRow => SynchronizeQueue(aZenvafenMediaServer, aRow));
        }

        private void SynchronizeHuntGroups(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.MediaServerRow aPbxMediaServer)
        {
            aPbxMediaServer.GetHuntGroupRows().Where(aRow => !aRow.ExcludeFromZENVAFEN).ForEach(
                aRow => SynchronizeHuntGroup(aZenvafenMediaServer, aRow));
        }

        private void SynchronizeRingGroups(DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.MediaServerRow pbxMediaServer)
        {
            pbxMediaServer.GetRingGroupRows().Where(row => !row.ExcludeFromZENVAFEN).ForEach(
                row => SynchronizeRingGroup(zenvafenMediaServer, row));
        }

        /// <summary>
        /// Works like SynchronizeQueueMembers, but for agents within agent groups, and it keeps
        /// skill and presence for each member.
        /// </summary>
        private void SynchronizeAgentGroupMembers()
        {
            var lZenvafenMembers = ZenvafenDataset.tblConfig_AgentGroupMembers.
                AsEnumerable().Where(DataSetUtil.IsAccessible);

            foreach (var agentGroupAndAgentData in GetAgentGroupMembers())
            {
                var lAgentGroupPKey = agentGroupAndAgentData.Key;
                var lPbxAgentMembersForGroup = agentGroupAndAgentData.Value;

                var lZenvafenAgentGroupRow = ZenvafenDataset.tblConfig_AgentGroup.FindByPkey(lAgentGroupPKey);

                if (!ShouldUpdateDevice(lZenvafenAgentGroupRow))
                    continue;

                // Only memberships whose agent sits on a node with a type in
                // MediaServerCollection.VoiceNodeTypes are considered. Memberships of agents on
                // other node types are never deleted here.
                var lZenvafenAgentsInGroup = lZenvafenMembers.Where(row => (row.FKAgentGroup == lAgentGroupPKey)).Where(row =>
                    Enumerable.Contains(MediaServerCollection.VoiceNodeTypes, 
                        (NodeTypes)ZenvafenDataset.tblEnterpriseConfig_Node.FindByPkey(row.tblConfig_AgentRow.FKNode).FKNodeType)).ToList();

                lZenvafenAgentsInGroup.ForEach(
                    memberRow =>
                        {
                            // A ZENVAFEN membership is removed only when the PBX no longer lists it and
                            // the agent exists on the PBX. Agents with ExistsOnPBX false keep
                            // their memberships.
                            if (lPbxAgentMembersForGroup.Find(pair => pair.AgentId == memberRow.FKAgent) == null && 
                                ZenvafenDataset.tblConfig_Agent.FindByPkey(memberRow.FKAgent).ExistsOnPBX)
                                DeleteMembership(memberRow);
                        });

                // Each PBX member is added or updated with its skill and presence flag.
                lPbxAgentMembersForGroup.ForEach(
                    agent => SynchronizeAgentToGroupAssociation(lAgentGroupPKey, agent.AgentId, agent.Skill, agent.Present));
            }
        }

        private void SynchronizeAgents(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.MediaServerRow aPbxMediaServer)
        {
            bool lTheFailoverHeader = true;
            // Becomes true as soon as any included agent row is hotdesking and stays true for the
            // rest of the loop.
            bool lHasHotdeskAgents = false;

            aPbxMediaServer.GetAgentRows().Where(aRow => !aRow.ExcludeFromZENVAFEN).ForEach(
                aRow =>
                    {
                        lHasHotdeskAgents = lHasHotdeskAgents || aRow.IsHotdesking;
                        // The failover flag is shared across calls by ref, as in
                        // SynchronizeExtensions.
                        SynchronizeAgent(aZenvafenMediaServer, aRow, ref lTheFailoverHeader);
                    });

            // When the node has no such attribute row, HasACDHotDesking is not written.
            var lPbxNode = aZenvafenMediaServer.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows().FirstOrDefault();
            if (lPbxNode != null)
                lPbxNode.HasACDHotDesking = lHasHotdeskAgents;
        }

        private void SynchronizeAgentGroups(DSYourSite.tblEnterpriseConfig_NodeRow aZenvafenMediaServer, PbxConfig.MediaServerRow aPbxMediaServer)
        {
            aPbxMediaServer.GetAgentGroupRows().Where(aRow => !aRow.ExcludeFromZENVAFEN).ForEach(
                aRow => SynchronizeAgentGroup(aZenvafenMediaServer, aRow));
        }

        #region Delete Membership
        private static void DeleteMembership(DSYourSite.tblConfig_QueueAgentGroupMembersRow memberRow)
        {
            // The parent queue is read and marked modified before Delete. ADO.NET throws when
            // reading the current values of a deleted row, so this order cannot be swapped.
            UpdateModified(memberRow.tblConfig_QueueRow);

            memberRow.Delete();
        }

        private static void DeleteMembership(DSYourSite.tblConfig_TrunkGroupMembersRow memberRow)
        {
            // Marked before Delete for the same reason as the queue overload.
            UpdateModified(memberRow.tblConfig_TrunkGroupRow);

            memberRow.Delete();
        }
        #endregion

        /// <summary>
        /// Only adds missing links. An existing trunk-to-group row has no fields to update, so
        /// nothing happens when it is found.
        /// </summary>
        private void SynchronizeTrunkToGroupAssociation(Guid trunkGroupId, Guid trunkId)
        {
            // Matches on the pair of trunk group and trunk, ignoring rows that
            // DataSetUtil.IsAccessible filters out.
            DSYourSite.tblConfig_TrunkGroupMembersRow calledGroupTrunkRow = ZenvafenDataset.tblConfig_TrunkGroupMembers.
                AsEnumerable().Where(DataSetUtil.IsAccessible).FirstOrDefault(
                aRow => aRow.FKTrunkGroup == trunkGroupId && aRow.FKTrunk == trunkId);

            if (calledGroupTrunkRow == null)
            {
                calledGroupTrunkRow = (DSYourSite.tblConfig_TrunkGroupMembersRow)ZenvafenDataset.tblConfig_TrunkGroupMembers.NewRow();
                calledGroupTrunkRow.FKTrunk = trunkId;
                calledGroupTrunkRow.FKTrunkGroup = trunkGroupId;

                // Creation details are set before the row joins the table, and the owning trunk
                // group is then marked modified.
                UpdateCreated(calledGroupTrunkRow);
                ZenvafenDataset.tblConfig_TrunkGroupMembers.Rows.Add(calledGroupTrunkRow);

                UpdateModified(calledGroupTrunkRow.tblConfig_TrunkGroupRow);
            }
        }

        /// <summary>
        /// Keeps one hunt group membership per pair of hunt group and extension. It creates the row
        /// when missing, otherwise it syncs only Priority.
        /// </summary>
        private void SynchronizeExtensionToHuntGroupAssociation(Guid aHuntGroupId, HuntGroupMemberData aHuntGroupMemberData)
        {
            DSYourSite.tblConfig_HuntGroupMembersDataTable lZenvafenHuntGroupMemberDataTable = ZenvafenDataset.tblConfig_HuntGroupMembers;

            DSYourSite.tblConfig_HuntGroupMembersRow lZenvafenHuntGroupMemberRow = lZenvafenHuntGroupMemberDataTable.AsEnumerable().
                Where(DataSetUtil.IsAccessible).FirstOrDefault(
                    aRow => aRow.FKHuntGroup == aHuntGroupId && aRow.FKExtension == aHuntGroupMemberData.ExtensionId);


            if (lZenvafenHuntGroupMemberRow == null)
            {
                lZenvafenHuntGroupMemberRow = (DSYourSite.tblConfig_HuntGroupMembersRow)lZenvafenHuntGroupMemberDataTable.NewRow();
                // New membership rows get a fresh Guid key; the PBX data supplies only the two
                // foreign keys and the priority.
                lZenvafenHuntGroupMemberRow.Pkey = Guid.NewGuid();
                lZenvafenHuntGroupMemberRow.FKExtension = aHuntGroupMemberData.ExtensionId;
                lZenvafenHuntGroupMemberRow.FKHuntGroup = aHuntGroupId;
                lZenvafenHuntGroupMemberRow.Priority = aHuntGroupMemberData.Priority;

                UpdateCreated(lZenvafenHuntGroupMemberRow);
                lZenvafenHuntGroupMemberDataTable.Rows.Add(lZenvafenHuntGroupMemberRow);

                UpdateModified(lZenvafenHuntGroupMemberRow.tblConfig_HuntGroupRow);
            }
            else
            {
                // Priority is the only column compared for an existing membership.
                var fieldsToUpdate = new Dictionary<DataColumn, object>
                                            {
                                                {lZenvafenHuntGroupMemberDataTable.PriorityColumn, aHuntGroupMemberData.Priority}
                                            };

                // The hunt group is marked modified only when UpdateFields returns true, so an
                // unchanged priority leaves it untouched.
                if (UpdateFields(lZenvafenHuntGroupMemberRow, fieldsToUpdate))
                    UpdateModified(lZenvafenHuntGroupMemberRow.tblConfig_HuntGroupRow);
            }
        }

        /// <summary>
        /// Ring group memberships are stored in the queue membership table. The ring group id goes
        /// in FKQueue and the member's Index is stored as AnswerByPosition.
        /// </summary>
        private void SynchronizeExtensionToRingGroupAssociation(Guid ringGroupId, RingGroupMemberData ringGroupMemberData)
        {
            DSYourSite.tblConfig_QueueAgentGroupMembersDataTable lZenvafenRingGroupMemberDataTable = ZenvafenDataset.tblConfig_QueueAgentGroupMembers;

            // Rows are matched by queue and extension, not by agent group, so these rows are
            // separate from the agent group memberships that SynchronizeQueueMembers manages.
            DSYourSite.tblConfig_QueueAgentGroupMembersRow lZenvafenRingGroupMemberRow = lZenvafenRingGroupMemberDataTable.AsEnumerable().
                Where(DataSetUtil.IsAccessible).FirstOrDefault(
                    aRow => aRow.FKQueue == ringGroupId && aRow.FKExtension == ringGroupMemberData.ExtensionId);

            if (lZenvafenRingGroupMemberRow == null)
            {
                lZenvafenRingGroupMemberRow = (DSYourSite.tblConfig_QueueAgentGroupMembersRow)lZenvafenRingGroupMemberDataTable.NewRow();
                lZenvafenRingGroupMemberRow.Pkey = Guid.NewGuid();
                lZenvafenRingGroupMemberRow.FKExtension = ringGroupMemberData.ExtensionId;
                lZenvafenRingGroupMemberRow.FKQueue = ringGroupId;
                lZenvafenRingGroupMemberRow.AnswerByPosition = ringGroupMemberData.Index;

                UpdateCreated(lZenvafenRingGroupMemberRow);
                lZenvafenRingGroupMemberDataTable.Rows.Add(lZenvafenRingGroupMemberRow);

                UpdateModified(lZenvafenRingGroupMemberRow.tblConfig_QueueRow);
            }
            else
            {
                var fieldsToUpdate = new Dictionary<DataColumn, object>
                                            {
                                                {lZenvafenRingGroupMemberDataTable.AnswerByPositionColumn, ringGroupMemberData.Index}
                                            };

                // As with hunt groups, the parent queue is marked modified only when the answer
                // position actually changed.
                if (UpdateFields(lZenvafenRingGroupMemberRow, fieldsToUpdate))
                    UpdateModified(lZenvafenRingGroupMemberRow.tblConfig_QueueRow);
            }
        }

        private Dictionary<Guid, List<AgentGroupMemberData>> GetAgentGroupMembers()
        {
            // The same table instance supplies both the row source and the two column objects
            // passed below.
            var lUnlinkAgentMemberTable = mPbxConfig.UnlinkedAgentGroupMember;
            
            // The resulting map is keyed by ZENVAFEN agent group id. Each entry lists its members as
            // agent id, skill and presence, taken from the unlinked member table using each
            // group's media server IP and dialable number.
            return GetGroupMembers<AgentGroupMemberData, PbxConfig.AgentGroupRow, PbxConfig.UnlinkedAgentGroupMemberRow>(mPbxConfig.AgentGroup, lUnlinkAgentMemberTable,
                lUnlinkAgentMemberTable.AgentGroupMediaServerIpColumn, lUnlinkAgentMemberTable.AgentGroupDialableColumn,
                groupRow => groupRow.MediaServerRow.IPAddress, groupRow => groupRow.Dialable,
                groupRow => FindAgentGroupIdFor(groupRow.MediaServerRow, groupRow.Dialable),
                memberRow => FindAgentIdFor(memberRow.AgentMediaServer, memberRow.AgentDialable),
                (memberId, memberRow) => new AgentGroupMemberData(memberId, memberRow.Skill, memberRow.IsPresent));
        }
    }
}
