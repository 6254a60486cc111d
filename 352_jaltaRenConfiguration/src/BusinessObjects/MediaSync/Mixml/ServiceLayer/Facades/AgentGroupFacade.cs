/*
 * Manages agent skill groups and their members on a PBX through the Mixml node inherited from
 * MixmlConnectorFacade, reading and writing the CUS_AGENT_GROUP_INFO and CUS_AGENT_GROUP_MEMBERS
 * tables. The public methods first look up the existing row and then choose insert, update or
 * delete. They log any MixmlException and rethrow it unchanged. Deleting a group first detaches it
 * from ACD path queues through a PathFacade, and it refuses when a queue would be left with no
 * agent group. Adding a member checks that the agent exists and that it is under a participation
 * limit, both through an AgentFacade. Both helper facades are built by Initialize over the same
 * node, and both constructors call it before any other method can run.
 */
namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Exceptions;
    using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Data;
    using jaltaRen.Framework.Common.Logging;

    public class AgentGroupFacade : MixmlConnectorFacade {

        /// <summary>
        /// Created by Initialize over this facade's node and used to count and remove
        /// queue-to-group associations.
        /// </summary>
        private PathFacade mPathFacade;
        /// <summary>
        /// Created by Initialize and used for the agent existence check, the per-agent group count
        /// and the schema maximum for group participation.
        /// </summary>
        private AgentFacade mAgentFacade;

        public AgentGroupFacade(string icpAddress, string userName, string password, bool isInGdmMode)
            : base(icpAddress, userName, password, isInGdmMode) {
            Initialize(isInGdmMode);
        }

        internal AgentGroupFacade(MixmlConnectorNode node, bool isInGdmMode)
            : base(node, isInGdmMode) {
            Initialize(isInGdmMode);
        }

        /// <summary>
        /// Does nothing when no group row exists for the dialable. Queue associations are removed
        /// before the row is deleted, so if RemoveFromQueues throws, the group row stays in place.
        /// The PBX name is read from the existing row, not taken from the caller.
        /// </summary>
        public void Delete(string groupDialable, bool shouldUpdateName) {
            try {
                var existingRow = Get(groupDialable);
                if (existingRow != null) {
                    RemoveFromQueues(groupDialable);
                    var pbxName = PbxDeviceName.FromPbx(existingRow["Skill Group Name"].ToString());
                    DeleteEntity(groupDialable, pbxName, "CUS_AGENT_GROUP_INFO", shouldUpdateName, existingRow);
                }
            }
            catch (MixmlException e) {
                Logger.Log(this, Level.Error, "AgentGroupFacade-Delete - Couldn't delete agent group from PBX:  {0}", e);
                throw;
            }
        }

        /// <summary>
        /// On update, the existing row is cloned and edited, so columns not set here keep their PBX
        /// values. On insert, the edits start from a new criteria row that carries the dialable and
        /// the home element id. In both cases the edited row is built before Update or Insert runs.
        /// </summary>
        public void InsertUpdate(string groupDialable, PbxDeviceName groupName, string reporting, bool realTimeEvents,
            bool queueCallersToGroup, bool groupUsesSkills, bool shouldUpdateName, string failOverIp) {
            try {
                var existingAgentGroup = Get(groupDialable);

                if (existingAgentGroup != null) {
                    Update(groupDialable, groupName, groupUsesSkills, shouldUpdateName, existingAgentGroup, EditGroupCriteria(existingAgentGroup, reporting, realTimeEvents, queueCallersToGroup, groupUsesSkills, failOverIp));
                }
                else {
                    Insert(groupDialable, groupName, EditGroupCriteria(groupDialable, reporting, realTimeEvents, queueCallersToGroup, groupUsesSkills, failOverIp), shouldUpdateName);
                }
            }
            catch (MixmlException e) {
                Logger.Log(this, Level.Error,
                    "AgentGroupFacade-InsertUpdate - InsertUpdate Agent Group failed on PBX:  {0}", e);
                throw;
            }
        }

        /// <summary>
        /// Lookup values are the group dialable and an empty Secondary Element. Callers compare the
        /// result with null to choose between insert and update.
        /// </summary>
        public DataRow Get(string groupDialable) {
            return mMixmlNode.GetRow("CUS_AGENT_GROUP_INFO", FetchGroupCriteria(groupDialable));
        }

        public DataRow GetMember(string groupDialable, string memberDialable) {
            return mMixmlNode.GetRow("CUS_AGENT_GROUP_MEMBERS", FetchMemberCriteria(groupDialable, memberDialable));
        }

        /// <summary>
        /// Throws UnknownAgentException when the agent dialable is not found on this node. An
        /// existing membership only has its skill level rewritten, and presence is applied only
        /// when a new member row is inserted. On a MixmlException, CheckAgentLoggedInException is
        /// called before the original exception is rethrown.
        /// </summary>
        public void InsertUpdateMember(string groupDialable, string memberDialable, int? skillLevel, bool isPresent) {
            try {
                if (mAgentFacade.AgentExists(memberDialable, mMixmlNode)) {
                    var existingMember = GetMember(groupDialable, memberDialable);
                    if (existingMember != null) {
                        UpdateMember(existingMember, skillLevel);
                    }
                    else {
                        InsertMember(groupDialable, memberDialable, skillLevel, isPresent);
                    }
                }
                else {
                    throw new UnknownAgentException(memberDialable, string.Format("Agent with dialable {0} not found", memberDialable), mMixmlNode.IcpAddress);
                }
            }
            catch (MixmlException e) {
                Logger.Log(this, Level.Error, "InsertUpdateMember failed on PBX.  Possible reasons for this include the agent\r\n                    in question being logged in or has exceeded the maximum number of allowed group\r\n                    memberships.  Try the member add in ESM for a descriptive error.\r\n                    PBX error  {0}", e);
                CheckAgentLoggedInException(memberDialable, e);
                throw;
            }
        }

        /// <summary>
        /// Removing a member that is not in the group does nothing. The last member cannot be
        /// removed: a member count of 1 throws EmptyAgentGroupException, while a count of 2 or more
        /// deletes the row.
        /// </summary>
        public void DeleteMember(string groupDialable, string memberDialable) {
            try {
                var existingMember = GetMember(groupDialable, memberDialable);
                if (existingMember != null) {
                    if (NumberOfMembers(groupDialable) > 1) {
                        mMixmlNode.DeleteRow("CUS_AGENT_GROUP_MEMBERS", existingMember);
                    }
                    else {
                        throw new EmptyAgentGroupException("Agent groups must have at least one member");
                    }
                }
            }
            catch (MixmlException e) {
                Logger.Log(this, Level.Error, "AgentGroupFacade-DeleteMember - Couldn't delete agent group member from PBX:  {0}", e);
                CheckAgentLoggedInException(memberDialable, e);
                throw;
            }
        }

        private void Initialize(bool isInGdmMode) {
            mPathFacade = new PathFacade(mMixmlNode, isInGdmMode);
            mAgentFacade = new AgentFacade(mMixmlNode, this, isInGdmMode);
        }

        /// <summary>
        /// All or nothing. If any referencing queue has exactly one associated agent group, no
        /// association is removed and the exception lists those queues. Otherwise every referencing
        /// queue is detached. Example: queue 100 has groups A and B, and queue 200 has only A.
        /// Deleting A throws, names 200, and leaves 100 unchanged.
        /// </summary>
        private void RemoveFromQueues(string groupDialable) {
            var queuesUsingGroup = FindQueuesUsing(groupDialable);
            var queuesUsingOnlyThisGroup = queuesUsingGroup.FindAll(QueuesWithOneAgentGroup);

            if (queuesUsingOnlyThisGroup.Count == 0) {
                queuesUsingGroup.ForEach(queueDialable => mPathFacade.RemoveAgentGroupToQueueAssociations(queueDialable, groupDialable));
            }
            else {
                throw new AgentGroupUsedByQueueException(string.Format("Unable to remove AgentGroup with dialable {0} from Queues.", groupDialable), queuesUsingOnlyThisGroup);
            }
        }

        /// <summary>
        /// Counts every agent group on the queue. Because the queue is already known to use this
        /// group, a count of 1 means this group is the only one.
        /// </summary>
        private bool QueuesWithOneAgentGroup(string queueDialable) {
            return mPathFacade.NumberOfAssociatedAgentGroupsFor(queueDialable) == 1;
        }

        /// <summary>
        /// Matches the group against the primary skill group column and the three overflow skill
        /// group columns of the ACD path table.
        /// </summary>
        private List<string> FindQueuesUsing(string groupDialable) {
            return FindQueueNumbersWith(new SearchPair("Primary Agent Skill Group ID", groupDialable),
                new SearchPair("Overflow 1 Agent Skill Group ID", groupDialable),
                new SearchPair("Overflow 2 Agent Skill Group ID", groupDialable),
                new SearchPair("Overflow 3 Agent Skill Group ID", groupDialable));
        }

        private List<string> FindQueueNumbersWith(params SearchPair[] searchFields) {
            return FindQueueRowsWith(searchFields).Select(queueRow => queueRow["Path Directory Number"].ToString()).ToList();
        }

        /// <summary>
        /// Runs one FindRows query per search pair and joins the results. A queue that names the
        /// group in several slots is therefore returned once per slot. ToList runs all the queries
        /// immediately.
        /// </summary>
        private IEnumerable<DataRow> FindQueueRowsWith(IEnumerable<SearchPair> searchFields) {
            return searchFields.SelectMany(searchPair =>
                                           mMixmlNode.FindRows("SX2K_ACD2_PATH_DATA", new[] { searchPair })).ToList();
        }

        /// <summary>
        /// AssertDialableIsFree runs first, so an occupied dialable stops the write. The directory
        /// is updated only after the row is stored.
        /// </summary>
        private void Insert(string groupDialable, PbxDeviceName groupName, DataRow editCriteria, bool shouldUpdateName) {
            AssertDialableIsFree(groupDialable);
            mMixmlNode.InsertRow("CUS_AGENT_GROUP_INFO", editCriteria);
            UpdateDirectory(groupDialable, groupName, shouldUpdateName);
        }

        /// <summary>
        /// When skills are switched off, member skill levels are cleared before the group row is
        /// written. The old name from currentRow is passed to UpdateDirectory alongside the new
        /// groupName.
        /// </summary>
        private void Update(string groupDialable, PbxDeviceName groupName, bool groupUsesSkills, bool shouldUpdateName, DataRow currentRow, DataRow updatedRow) {
            if (!groupUsesSkills) {
                EraseMemberSkills(groupDialable);
            }
            mMixmlNode.UpdateRow("CUS_AGENT_GROUP_INFO", currentRow, updatedRow);
            UpdateDirectory(groupDialable, PbxDeviceName.FromPbx(currentRow["Skill Group Name"].ToString()), groupName, shouldUpdateName);
        }

        private int NumberOfMembers(string groupDialable) {
            return mMixmlNode.FindRows("CUS_AGENT_GROUP_MEMBERS", new[] { FetchMembersCriteria(groupDialable) }).Count;
        }

        /// <summary>
        /// Rewrites only members whose Skill Level does not read as "0", including those that read
        /// as the empty default. UpdateMember with a null level stores DBNull.
        /// </summary>
        private void EraseMemberSkills(string groupDialable) {
            var members = mMixmlNode.FindRows("CUS_AGENT_GROUP_MEMBERS", new[] { FetchMembersCriteria(groupDialable) });

            if (members != null) {
                members.Where(row => MixmlUtility.ReadField(row, "Skill Level", string.Empty) != "0").ForEach(row => UpdateMember(row, null));
            }
        }

        private static SearchPair FetchMembersCriteria(string groupDialable) {
            return new SearchPair("Skill Group ID Number", groupDialable);
        }

        /// <summary>
        /// Starts from a fresh schema row for the member table, carrying the group and agent keys,
        /// and then fills in skill and presence.
        /// </summary>
        private DataRow EditMemberFields(string groupDialable, string memberId, int? skillLevel, bool? isPresent = null) {
            var editCriteria = mMixmlNode.ReadTableSchema("CUS_AGENT_GROUP_MEMBERS").NewRow();
            editCriteria["Skill Group ID Number"] = groupDialable;
            editCriteria["Agent or Subgroup ID"] = memberId;
            return EditMemberFields(editCriteria, skillLevel, isPresent);
        }

        private DataRow EditMemberFields(DataRow memberRow, int? skillLevel, bool? isPresent = null) {
            // A skill level is stored only when the group currently has skill levels enabled on
            // the PBX and a level is given; otherwise DBNull is stored. Each call reads the group
            // row again through Get.
            memberRow["Skill Level"] = GroupUsesSkills(MixmlUtility.ReadField(memberRow, "Skill Group ID Number", string.Empty)) && skillLevel != null ? skillLevel.Value : DBNull.Value;
            // Presence is stored inverted: true stores 0 and false stores 1. A null argument
            // leaves the column untouched.
            if (isPresent != null) {
                memberRow["Presence"] = isPresent.Value ? 0 : 1;
            }

            return memberRow;
        }

        private bool GroupUsesSkills(string groupDialable) {
            return MixmlUtility.ReadPbxBool(Get(groupDialable), "Group uses Skill Levels");
        }

        private DataRow FetchMemberCriteria(string groupDialable, string memberDialable) {
            var criteria = mMixmlNode.ReadTableSchema("CUS_AGENT_GROUP_MEMBERS").NewRow();
            criteria["Skill Group ID Number"] = groupDialable;
            criteria["Agent or Subgroup ID"] = memberDialable;

            return criteria;
        }

        /// <summary>
        /// EditGroupCriteria later overwrites the empty Secondary Element with the failover id.
        /// </summary>
        private DataRow FetchGroupCriteria(string groupDialable) {
            var criteria = mMixmlNode.ReadTableSchema("CUS_AGENT_GROUP_INFO").NewRow();
            criteria["Skill Group ID Number"] = groupDialable;
            criteria["Secondary Element"] = string.Empty;
            return criteria;
        }

        /// <summary>
        /// Used only when creating a group, where the home element id must be added before the
        /// shared field edits.
        /// </summary>
        private DataRow EditGroupCriteria(string groupDialable, string reporting, bool realTimeEvents, bool queueCallersToGroup, bool groupUsesSkills, string failoverIp) {
            var agentGroup = FetchGroupCriteria(groupDialable);
            agentGroup["Home Element"] = GetHomeElementId();
            return EditGroupCriteria(agentGroup, reporting, realTimeEvents, queueCallersToGroup, groupUsesSkills, failoverIp);
        }

        private DataRow EditGroupCriteria(DataRow agentGroup, string reporting, bool realTimeEvents, bool queueCallersToGroup, bool groupUsesSkills, string failoverIp) {
            // Editing a clone leaves the row passed in unchanged. On update, that row is still
            // needed as the current value for UpdateRow.
            var editCriteria = DataSetUtil.Clone(agentGroup);
            editCriteria["Skill Group Reporting Number"] = reporting;
            editCriteria["Group Real Time Events Enabled"] = MixmlUtility.ToPbxBool(realTimeEvents);

            // Note:  "Queue Callers To Group When No Local Agents Are Logged In and Present" was available in MiMIC 1.6, only.
            editCriteria[editCriteria.Table.Columns.Contains("Queue Callers To Group When No Local Agents Are Logged In and Present") ? "Queue Callers To Group When No Local Agents Are Logged In and Present" : "Queue Callers To Group When No Local Agents Are Logged In"] = MixmlUtility.ToPbxBool(queueCallersToGroup);

            editCriteria["Group uses Skill Levels"] = MixmlUtility.ToPbxBool(groupUsesSkills);
            // Secondary Element holds the id that GetFailoverId resolves from the failover IP.
            editCriteria["Secondary Element"] = GetFailoverId(failoverIp);

            return editCriteria;
        }

        /// <summary>
        /// Prefers the integer in the first row of SX2K_CONFIGURATION_SELECT. It falls back to
        /// maxSchemaParticipation when the column is missing, the table is empty, the value is null
        /// or not an integer, or one of the caught exceptions is thrown. Only a MixmlException is
        /// logged. Example: "16" returns 16, and "abc" returns the schema maximum.
        /// </summary>
        private int GetPlatformMaximumParticipation(int maxSchemaParticipation) {
            try {
                const string CONFIGURATION_KEY = "ACD 2000 maximum Agent ID Appearances";
                const string SOURCE_TABLE_NAME = "SX2K_CONFIGURATION_SELECT";
                var source = mMixmlNode.ReadTable(SOURCE_TABLE_NAME);
                int maximumParticipation;
                if (source.Columns.Contains(CONFIGURATION_KEY) && source.Rows.Count > 0 && !source.Rows[0].IsNull(CONFIGURATION_KEY) && int.TryParse(source.Rows[0][CONFIGURATION_KEY].ToString(), out maximumParticipation)) {
                    return maximumParticipation;
                }
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
            catch (OverflowException) { }
            catch (MixmlException e) {
                Logger.Log(this, Level.Warning, "Falling back to maximum participation based on agent scheme because an exception occured trying to read {0}: {1}", "SX2K_CONFIGURATION_SELECT", e);
            }

            return maxSchemaParticipation;
        }

        private void InsertMember(string groupDialable, string memberDialable, int? skillLevel, bool isPresent) {
            var maxParticipation = GetPlatformMaximumParticipation(mAgentFacade.GetMaximumGroupCount(mMixmlNode));
            var participationCount = mAgentFacade.GroupCount(memberDialable, mMixmlNode);
            // With a maximum of 16, an agent already in 15 groups is inserted, while one in 16
            // throws GroupParticipationOverflowException.
            if (participationCount < maxParticipation) {
                mMixmlNode.InsertRow("CUS_AGENT_GROUP_MEMBERS", EditMemberFields(groupDialable, memberDialable, skillLevel, isPresent));
            }
            else {
                throw new GroupParticipationOverflowException(memberDialable, maxParticipation);
            }
        }

        private void UpdateMember(DataRow member, int? skillLevel) {
            // Passes no presence value, so only Skill Level changes on the cloned row.
            mMixmlNode.UpdateRow("CUS_AGENT_GROUP_MEMBERS", member, EditMemberFields(DataSetUtil.Clone(member), skillLevel));
        }
    }
}
