using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RDL;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        /// <summary>
        /// Create a blended agent group for each old agent group that has the same dialable number but it's associated with a different media server.
        /// Doing this if the ShouldCreateSimplifiedConfiguration is true for the given backup version.
        /// </summary>
        /// <param name="aTransformedData">The dataset of the data that you are migrating, it will be modified if there is a need to create a new blended agent group.</param>
        /// <param name="oldAgentGroupsByRepNum">the old agent groups grouped by rep num, to be migrated to a blended agent group</param>
        /// <param name="oldMccMediaServerIdToNodeTypeMap">maps media server ids to node types</param>
        /// <param name="oldMccMediaServerNodeIdMap">maps media server key to node id</param>
        /// <param name="oldMccAgentGroupIdToNewMap">maps old agent group ids to new agent group IDs</param>
        /// <param name="oldMccAgentIdToNewMap">maps old agent ids to new agent ids</param>
        /// <param name="newMccMediaServerNodeIdMap">maps new media server ids to node id's</param>
        /// <param name="oldMccMediaServerIdToNewMap">maps old media server ids to new media server ids</param>
        void createBlendedAgentGroup(DataSet aTransformedData, IGrouping<object, DataRow> oldAgentGroupsByRepNum, Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap, Dictionary<Guid, int> oldMccMediaServerNodeIdMap, Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap, Dictionary<Guid, Guid> oldMccAgentIdToNewMap, Dictionary<Guid, int> newMccMediaServerNodeIdMap, Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap)
        {
            var agentGroupTable = aTransformedData.Tables[cAgentGroupTable];
            var newBlendedAgentGroup = agentGroupTable.NewRow();
            newBlendedAgentGroup["Pkey"] = Guid.NewGuid();
            // IGrouping is never empty, so First is always defined. All rows in the grouping share
            // the reporting and dialable numbers.
            newBlendedAgentGroup["Reporting"] = oldAgentGroupsByRepNum.First()["Reporting"]; //same reporting number
            // For example, groups named "Sales" and "SalesMail" give "Sales_SalesMail".
            newBlendedAgentGroup["Name"] = string.Join("_", oldAgentGroupsByRepNum.Select(ag => ag["Name"])); //concatenate names with _ since they are all different
            // A blended group is enabled for email if at least one of its source groups sat on an
            // Intelliemail server, and likewise for fax and chat below. The dictionary indexer
            // throws if a group's media server key is missing from the map, so every old group's
            // server must be in it.
            newBlendedAgentGroup["IsEnabledForEmail"] = oldAgentGroupsByRepNum.Any(row => oldMccMediaServerIdToNodeTypeMap[(Guid)row[columnFKNode]] == (int)MediaServerNodeTypes.Intelliemail);
            newBlendedAgentGroup["IsEnabledForFax"] = oldAgentGroupsByRepNum.Any(row => oldMccMediaServerIdToNodeTypeMap[(Guid)row[columnFKNode]] == (int)MediaServerNodeTypes.Exfax);
            newBlendedAgentGroup["IsEnabledForChat"] = oldAgentGroupsByRepNum.Any(row => oldMccMediaServerIdToNodeTypeMap[(Guid)row[columnFKNode]] == (int)MediaServerNodeTypes.ZeroClick);

            newBlendedAgentGroup["CreatedBy"] = newBlendedAgentGroup["ModifiedBy"] = createdBy;
            newBlendedAgentGroup["CreatedOn"] = newBlendedAgentGroup["ModifiedOn"] = newBlendedAgentGroup["Last_Modified"] = DateTime.UtcNow;
            newBlendedAgentGroup["Dialable"] = oldAgentGroupsByRepNum.First()["Dialable"]; //same dialbable number
            // The old groups are set to non-real time below, so only the blended group reports in
            // real time.
            newBlendedAgentGroup["IsRealTime"] = true; // we will mark each old agent groups as non-real time but will create the new blended agent group as real time.
            newBlendedAgentGroup["isActive"] = true;
            newBlendedAgentGroup["RealTimeEventsEnabled"] = true;
            // The blended row is added to the table only in simplified mode. The old groups below
            // are still retired and mapped to its Pkey either way, so in the other mode they point
            // at a key that is never stored.
            if (ShouldCreateSimplifiedConfiguration())
            {
                agentGroupTable.Rows.Add(newBlendedAgentGroup);
            }
            foreach (var row in oldAgentGroupsByRepNum)
            {
                row["IsRealTime"] = false; //mark these agent groups as non-real time and replace them with a new BLENDED agent group.
                row["IsEnabledForEmail"] = newBlendedAgentGroup["IsEnabledForEmail"]; //all the old agent groups mapped to a different mcc media server so its email setting is now associated with the new blended agent group
                row["IsEnabledForChat"] = newBlendedAgentGroup["IsEnabledForChat"]; //all the old agent groups mapped to a different mcc media server so its chat setting is now associated with the new blended agent group
                row["IsEnabledForFax"] = newBlendedAgentGroup["IsEnabledForFax"]; //all the old agent groups mapped to a different mcc media server so its fax setting is now associated with the new blended agent group
                Logger.Log(Level.Info, "Old agent group: Name {0} Dialable {1} associated to media server with Node Id: {2} Node Type {3}", row["Name"], row["Dialable"], oldMccMediaServerNodeIdMap[(Guid)row[columnFKNode]], oldMccMediaServerIdToNodeTypeMap[(Guid)row[columnFKNode]]);
                // Dictionary.Add throws on a duplicate key, so each old agent group must pass
                // through here only once across all groupings.
                oldMccAgentGroupIdToNewMap.Add((Guid)row["Pkey"], (Guid)newBlendedAgentGroup["Pkey"]);

                // If ShouldCreateSimplifiedConfiguration is false we will still mark these agent groups as non-real time and replace them with the new blended agent group to avoid conflict with the old configuration
                if (ShouldCreateSimplifiedConfiguration())
                {
                    //moved the agent group members over to the new blended agent group
                    migrateAgentGroupMembers(aTransformedData, row, newBlendedAgentGroup, oldMccMediaServerNodeIdMap, oldMccMediaServerIdToNodeTypeMap, oldMccAgentIdToNewMap, newMccMediaServerNodeIdMap, oldMccMediaServerIdToNewMap);
                }
            }
            if (ShouldCreateSimplifiedConfiguration())
            {
                // The grouping is enumerated again for Count. A count above 1 means groups were
                // merged; a count of 1 means the new group was made from a single old group.
                Logger.Log(Level.Info, "{0}: Name {1} Dialable {2} Email Enabled: {3} Chat Enabled: {4} Fax Enabled: {5} SMS Enabled: {6} Voice Enabled: {7}", oldAgentGroupsByRepNum.Count() > 1 ? $"The last {oldAgentGroupsByRepNum.Count()} agent groups had the same dialable number but were assocaited to different Mcc media servers so they will be migrated into a new BLENDED agent group" : "New agent group", newBlendedAgentGroup["Name"], newBlendedAgentGroup["Dialable"], newBlendedAgentGroup["IsEnabledForEmail"], newBlendedAgentGroup["IsEnabledForChat"], newBlendedAgentGroup["IsEnabledForFax"], newBlendedAgentGroup["IsEnabledForSMS"], newBlendedAgentGroup["IsEnabledForVoice"]);
            }
        }
        
        /// <summary>
        /// This copies the members of one old agent group into the blended group, using the new
        /// agent ids. The old member rows are left in place.
        /// </summary>
        private static void migrateAgentGroupMembers(DataSet aTransformedData,DataRow oldAg,DataRow newBlendedAgentGroup, Dictionary<Guid, int> oldMccMediaServerNodeIdMap, Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap, Dictionary<Guid, Guid> oldMccAgentIdToNewMap, Dictionary<Guid, int> newMccMediaServerNodeIdMap, Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap)
        {
            var agentGroupMembersTable = aTransformedData.Tables[cAgentGroupMembersTable];
            var oldMemberRows = DataSetUtil.SelectByColumn(agentGroupMembersTable, "FKAgentGroup", (Guid)oldAg["Pkey"]);
            Logger.Log(Level.Info, "Begin migration of {0} agent group members from old agent group with Name: {1} Dialable: {2} associated to media server with Node ID: {3} Node Type {4}", oldMemberRows.Count(), oldAg["Name"], oldAg["Dialable"], oldMccMediaServerNodeIdMap[(Guid)oldAg[columnFKNode]], oldMccMediaServerIdToNodeTypeMap[(Guid)oldAg[columnFKNode]]);
            oldMemberRows.ForEach(oldAgMemberRow =>
            {
                
                // The row is built before the check. When the check fails it is never added to the
                // table and is discarded.
                var newMemberRow = agentGroupMembersTable.NewRow();
                //Only one agent member can be added to the new agent group at a time because there is a unique constraint on pkey and fkagent. If the group members are equal then we don't need to add them since this is an inner join.
                if (oldMccAgentIdToNewMap.TryGetValue((Guid)oldAgMemberRow["FKAgent"],out Guid newAgentId) && !agentGroupMembersTable.AsEnumerable().Any(memberRow => (Guid)memberRow["FKAgent"] == newAgentId && memberRow["FKAgentGroup"].Equals(newBlendedAgentGroup["Pkey"])))
                {
                    newMemberRow["Pkey"] = Guid.NewGuid();
                    newMemberRow["FKAgent"] = newAgentId;
                    newMemberRow["FKAgentGroup"] = newBlendedAgentGroup["Pkey"];
                    newMemberRow["CreatedBy"] = newMemberRow["ModifiedBy"] = createdBy;
                    newMemberRow["CreatedOn"] = newMemberRow["ModifiedOn"] = DateTime.UtcNow;
                    newMemberRow["IsDefault"] = true;
                    agentGroupMembersTable.Rows.Add(newMemberRow);
                }
                
            });
            // This count is the total number of members now in the blended group, including
            // members added from earlier old groups, not just the rows migrated from this one. The
            // nested indexers throw if the old server has no new counterpart in either map.
            Logger.Log(Level.Info, "Migrated {0} agent group members from old agent group with Name: {1} Dialable: {2} to new agent group with Name: {3} Dialable: {4} associated to media server with Node ID: {5} Node Type {6}", DataSetUtil.SelectByColumn(agentGroupMembersTable, "FKAgentGroup", newBlendedAgentGroup["Pkey"]).Count(), oldAg["Name"], oldAg["Dialable"],newBlendedAgentGroup["Name"], newBlendedAgentGroup["Dialable"], newMccMediaServerNodeIdMap[oldMccMediaServerIdToNewMap[(Guid)oldAg[columnFKNode]]], oldMccMediaServerIdToNodeTypeMap[(Guid)oldAg[columnFKNode]]);
        }

        /// <summary>
        /// Migrate old agents to new agents. If ShouldCreateSimplifiedConfiguration returns true then we will be creating new agents for each of the new media servers created,otherwise we will retire ther original agents due to an unsupported media server type and insert new agents for each of the new media servers created.
        /// </summary>
        /// <param name="aTransformedData">The dataset of data that is being migrated. It be modified if a new agent is created.</param>
        /// <param name="oldToNewMap">Maps old mcc media server guidw with new media server guids.</param>
        /// <param name="oldMccMediaServerNodeIdMap">maps old mcc media server key to node id</param>
        /// <param name="newMccMediaServerNodeIdMap">maps new mcc media server key to node id</param>
        /// <param name="oldMccAgentIdToNewMap">maps old agent id to new agent id</param>
        void migrateMccAgents(DataSet aTransformedData, IDictionary<Guid, Guid> oldToNewMap, Dictionary<Guid, int> oldMccMediaServerNodeIdMap, Dictionary<Guid, int> newMccMediaServerNodeIdMap, Dictionary<Guid,Guid> oldMccAgentIdToNewMap)
        {
            var agentTable = aTransformedData.Tables[cAgentTable];
            
            // The keys are copied to a list first because createNewMccAgent adds rows to this same
            // table while the loop runs. The rows it adds are not visited by this loop.
            agentTable.AsEnumerable().Select(row => (Guid)row["Pkey"]).ToList().ForEach(oldAgentPkey =>
            {

                var mm = agentTable.FindByPkey(oldAgentPkey);
                // The node type is read before the branch because the fax/SMS retirement below
                // needs it when the server has no new counterpart.
                int oldNodeType = (int)aTransformedData.Tables[cMediaServerTable].FindByPkey(mm[columnFKNode])["FKNodeType"];
                //oldToNewMap contains only accepted/migrated node types, otherwise it's false: duplicated each agent for each new media servers
                if (oldToNewMap.TryGetValue((Guid)mm[columnFKNode], out Guid newNodeKey))
                {
                    //Since this agent is being migrated we will retire it to prevent conflicts using the old configuration of real time and redis.
                    mm["IsRealTime"] = false;
                    // The old agent keeps isActive here. Only fax and SMS agents below are
                    // deactivated.
                    mm["IsEnabledForMitai"] = false;
                    int nodeId = oldMccMediaServerNodeIdMap[(Guid)mm[columnFKNode]];
                    Logger.Log(Level.Info, "Old agent: First Name {0} Last Name {1} Reporting {2} associated to media server with NodeID: {3}", mm["FirstName"], mm["LastName"], mm["Reporting"], nodeId);

                    if (ShouldCreateSimplifiedConfiguration())
                    {
                        createNewMccAgent(aTransformedData, newNodeKey, mm, newMccMediaServerNodeIdMap, oldMccAgentIdToNewMap);
                    }
                    
                }
                //always retire fax/sms agents because they will no longer be supported
                //If ShouldCreateSimplifiedConfiguration returns false we will still retire the agent to avoid conflict with the old configuration
                else if (oldNodeType == (int)MediaServerNodeTypes.Exfax || oldNodeType == (int)MediaServerNodeTypes.SMSServer)
                {
                    mm["IsRealTime"] = false;
                    // Fax and SMS agents have no new server to move to, so they are only retired
                    // and never recreated.
                    mm["IsEnabledForMitai"] = false;
                    //IsActive is a legacy configuration setting: This will not exist in the future.
                    mm["isActive"] = false;
                }
            });
        }
        /// <summary>
        /// Migrate old queues to new queues. If ShouldCreateSimplifiedConfiguration returns true then we will be creating new queues for each of the new media servers created,otherwise we will retire ther original queues due to an unsupported media server type and insert new queues for each of the new media servers created.
        /// </summary>
        /// <param name="aTransformedData">The dataset of data that is being migrated. It be modified if a new queue is created.</param>
        /// <param name="oldMccMediaServerIdToNewMap">Maps old mcc media server with new media servers.</param>
        /// <param name="oldMccMediaServerNodeIdMap">maps old mcc media server key to node id</param>
        /// <param name="newMccMediaServerNodeIdMap">maps new mcc media server key to node id</param>
        /// <param name="oldMccMediaServerIdToNodeTypeMap">maps old media server key to node type</param>
        /// <param name="oldMccQueueToNewQueue">maps old mcc queue to new mcc queue</param>
        /// <param name="oldMccAgentGroupIdToNewMap">maps old agent group id to new agent group id</param>

        void migrateMccQueues(DataSet aTransformedData, Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap,
            Dictionary<Guid, int> oldMccMediaServerNodeIdMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap,
            Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>> oldMccQueueToNewQueue,
            Dictionary<Guid, int> newMccMediaServerNodeIdMap,
            Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap)
        {
            var queueTable = aTransformedData.Tables[cQueueTable];
            
            queueTable.AsEnumerable().Select(row => (Guid)row["Pkey"]).ToList().ForEach(oldQueuePkey =>
            {
                // Same as for agents: the queue keys are snapshotted because createNewMccQueue
                // adds rows to this table during the loop.
                int oldNodeType = (int)aTransformedData.Tables[cMediaServerTable].FindByPkey(queueTable.FindByPkey(oldQueuePkey)[columnFKNode])["FKNodeType"];
                var oldQueueRow = queueTable.FindByPkey(oldQueuePkey);
                //oldToNewMap contains only accepted/migrated node types, otherwise it's false: duplicated each queue for each new media servers
                if (oldMccMediaServerIdToNewMap.TryGetValue((Guid)oldQueueRow[columnFKNode], out Guid newNodeKey))
                {

                    //Since this queue is being migrated we will retire it to prevent conflicts using the old configuration of real time and redis.
                    oldQueueRow["IsRealTime"] = false;
                    oldQueueRow["IsEnabledForMitai"] = false;
                    Logger.Log(Level.Info, "Old queue: Name {0} Dialable {1} associated to media server with Node ID: {2} Node Type {3}", oldQueueRow["Name"], oldQueueRow["Dialable"], oldMccMediaServerNodeIdMap[(Guid)oldQueueRow[columnFKNode]], oldMccMediaServerIdToNodeTypeMap[(Guid)oldQueueRow[columnFKNode]]);
                    if (ShouldCreateSimplifiedConfiguration())
                    {
                        createNewMccQueue(aTransformedData, newNodeKey, oldQueueRow, oldMccMediaServerNodeIdMap, oldMccMediaServerIdToNodeTypeMap, newMccMediaServerNodeIdMap, oldMccMediaServerIdToNewMap, oldMccAgentGroupIdToNewMap, oldMccQueueToNewQueue);
                    }
                }
                //always retire fax/sms queues because they will no longer be supported
                //If ShouldCreateSimplifiedConfiguration returns false we will still retire the queue to avoid conflict with the old configuration
                else if (oldNodeType == (int)MediaServerNodeTypes.Exfax || oldNodeType == (int)MediaServerNodeTypes.SMSServer)
                {
                    oldQueueRow["IsRealTime"] = false;
                    // Fax and SMS queues have no new server to move to, so they are only retired;
                    // unlike agents, their isActive is left unchanged.
                    oldQueueRow["IsEnabledForMitai"] = false;
                }
            });
            // This runs only after every queue has been processed, so each old queue already has
            // its new queue recorded. The map holds entries only in simplified mode, so otherwise
            // nothing runs here.
            foreach (var row in oldMccQueueToNewQueue.Keys)
            {
                MigrateMccQueueToDefaultWorkflow(aTransformedData, row, oldMccQueueToNewQueue[row].Key, oldMccQueueToNewQueue[row].Value, oldMccQueueToNewQueue);
            }
        }

        /// <summary>
        /// The queue that replaces an old MCC queue gets the default in-queue workflow of its media
        /// (email, chat or SMS), named after the new queue; a fax queue has no default workflow and
        /// keeps none.
        /// </summary>
        void MigrateMccQueueToDefaultWorkflow(DataSet aTransformedData, DataRow oldQueueRow, DataRow newQueueRow, WorkflowType workflowType,
            Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>> oldMccQueueToNewQueue)
        {
            DefaultWorkflowProvider.DefaultWorkflow defaultWorkflowType;
            switch (workflowType)
            {
                case WorkflowType.EmailInbound:
                    defaultWorkflowType = DefaultWorkflowProvider.DefaultWorkflow.EmailInqueue;
                    break;
                case WorkflowType.ChatInbound:
                    defaultWorkflowType = DefaultWorkflowProvider.DefaultWorkflow.ChatInqueue;
                    break;
                case WorkflowType.SMSInbound:
                    defaultWorkflowType = DefaultWorkflowProvider.DefaultWorkflow.SmsInqueue;
                    break;
                default:
                    Logger.Log(Level.Info, "Queue with Name {0} Dialable {1} has no default workflow for {2}", newQueueRow["Name"], newQueueRow["Dialable"], workflowType);
                    return;
            }

            var defaultWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(defaultWorkflowType, (string)newQueueRow["Name"]);
            TransformerChain.CreateDefaultWorkflow(aTransformedData, defaultWorkflow.ID, defaultWorkflow.Name, defaultWorkflow.Type, cWorkflowTable);
            SaveWorkflow(defaultWorkflow);
            newQueueRow["FKInQueueRoutingWorkflow"] = defaultWorkflow.ID;
            Logger.Log(Level.Info, "Old queue {0} migrated to new queue {1} with default workflow {2}", oldQueueRow["Name"], newQueueRow["Name"], defaultWorkflow.Name);
        }

        /// <summary>
        /// This copies every agent-group member row of the old queue onto the new queue, pointing
        /// each one at the new agent group.
        /// </summary>
        static void migrateQueueMembers(
            DataSet aTransformedData,
            DataRow oldQueueRow,
            DataRow newQueueRow,
            Dictionary<Guid, int> oldMccMediaServerNodeIdMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap,
            Dictionary<Guid, int> newMccMediaServerNodeIdMap,
            Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap,
            Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap)
        {
            //Copy old agents to new agents and assign them to the new queue
            var queueMembersTable = aTransformedData.Tables[cQueueMembersTable];
            var oldQueueMemberRows = DataSetUtil.SelectByColumn(queueMembersTable, "FKQueue", (Guid)oldQueueRow["Pkey"]);
            Logger.Log(Level.Info, "Begin migration of {0} queue agent group members for old queue with  Name: {1} Dialable: {2} associated with media server with Node ID: {3} Node Type: {4}", oldQueueMemberRows.Count(), oldQueueRow["Name"], oldQueueRow["Dialable"], oldMccMediaServerNodeIdMap[(Guid)oldQueueRow[columnFKNode]], oldMccMediaServerIdToNodeTypeMap[(Guid)oldQueueRow[columnFKNode]]);
            oldQueueMemberRows.ForEach(oldQueueMemberRow =>
            {
                // The clone keeps every other column of the old member row; only keys and audit
                // fields are replaced.
                var newQueueMemberRow = DataSetUtil.Clone(oldQueueMemberRow);
                newQueueMemberRow["Pkey"] = Guid.NewGuid();
                newQueueMemberRow["FKQueue"] = newQueueRow["Pkey"];
                // The indexer throws if a member's agent group has no entry in the map, so agent
                // groups must be migrated before queues.
                newQueueMemberRow["FKAgentGroup"] = oldMccAgentGroupIdToNewMap[(Guid)oldQueueMemberRow["FKAgentGroup"]];
                newQueueMemberRow["CreatedBy"] = newQueueMemberRow["ModifiedBy"] = createdBy;
                newQueueMemberRow["CreatedOn"] = newQueueMemberRow["ModifiedOn"] = DateTime.UtcNow;
                queueMembersTable.Rows.Add(newQueueMemberRow);
            });
            Logger.Log(Level.Info, "Migrated {0} queue agent group members from old queue with Name: {1} Dialable: {2} to new queue with Name: {3} Dialable: {4} associated to media server with Node ID: {5} Node Type {6}", oldQueueMemberRows.Count(), oldQueueRow["Name"], oldQueueRow["Dialable"], newQueueRow["Name"], newQueueRow["Dialable"], newMccMediaServerNodeIdMap[oldMccMediaServerIdToNewMap[(Guid)oldQueueRow[columnFKNode]]], oldMccMediaServerIdToNodeTypeMap[(Guid)oldQueueRow[columnFKNode]]);
        }
        /// <summary>
        /// This copies one old queue and its attributes row onto the new media server and records
        /// the pair for the later workflow step. Rows are stored only in simplified mode.
        /// </summary>
        private void createNewMccQueue(DataSet aTransformedData, Guid newNodeKey, DataRow oldQueueRow,
            Dictionary<Guid, int> oldMccMediaServerNodeIdMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap,
            Dictionary<Guid, int> newMccMediaServerNodeIdMap,
            Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap,
            Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap,
            Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>> oldMccQueueToNewQueue)
        {
            var queueTable = aTransformedData.Tables[cQueueTable];
            var newNode = aTransformedData.Tables[cMediaServerTable].FindByPkey(newNodeKey);
            DataTable newNodeAttributesTable = null;
            // Email is the default. A node type outside the four cases below leaves the attribute
            // table null.
            var workflowType = WorkflowType.EmailInbound;

            //Select the correct attribute table based of the media server type
            switch ((MediaServerNodeTypes)newNode["FKNodeType"])
            {
                case MediaServerNodeTypes.Intelliemail:
                    newNodeAttributesTable = aTransformedData.Tables["tblConfig_Attributes_Exchange_Queue"];
                    workflowType = WorkflowType.EmailInbound;
                    break;
                case MediaServerNodeTypes.Exfax:
                    newNodeAttributesTable = aTransformedData.Tables["tblConfig_Attributes_Fax_Queue"];
                    workflowType = WorkflowType.Fax;
                    break;
                case MediaServerNodeTypes.SMSServer:
                    newNodeAttributesTable = aTransformedData.Tables["tblConfig_Attributes_SMS_Queue"];
                    workflowType = WorkflowType.SMSInbound;
                    break;
                case MediaServerNodeTypes.ZeroClick:
                    newNodeAttributesTable = aTransformedData.Tables["tblConfig_Attributes_Chat_Queue"];
                    workflowType = WorkflowType.ChatInbound;
                    break;
            }

            // if we can find the attribute row for the old queue it means a queue rule has been setup for it, so we will create a new queue rule for it.
            var oldAttributesRow = DataSetUtil.SelectByColumn(newNodeAttributesTable, "FKQueue", (Guid)oldQueueRow["Pkey"]).FirstOrDefault();
            // No attributes row means the queue is not copied at all. The caller has already
            // turned off real time on the old queue, so it is left with no replacement.
            if (oldAttributesRow == null)
            {
                Logger.Log(Level.Warn,
                    $"The queue with name {oldQueueRow["Name"]} and reporting number {oldQueueRow["Reporting"]} does not have any entry in the attributes table. Migration of this queue will not occur.Manual input will be required to create a new migrated queue"); // if the attributus row is null this means that this is a queue that has needs a dialable number so we will not migrate it.
                return;
            }

            //Non email queues are directly copied to the new mcc server, so are the email queues that are not SMS queues.
            if (workflowType != WorkflowType.EmailInbound ||
                    workflowType == WorkflowType.EmailInbound && !(bool)oldAttributesRow["IsSMSQueue"])
            {
                //Copy old queue to a new queue.

                var newQueueRow = DataSetUtil.Clone(oldQueueRow);
                newQueueRow["Pkey"] = Guid.NewGuid();
                newQueueRow[columnFKNode] = newNodeKey;
                // The new queue's dialable number is the public mail address from the attributes
                // row. For example, a chat queue's dialable number becomes whatever that column
                // holds.
                newQueueRow["Dialable"] = oldAttributesRow["PublicMailAddress"].ToString();
                //Enable real time for the new queue.
                newQueueRow["IsRealTime"] = newQueueRow["IsEnabledForMitai"] = true;
                newQueueRow["CreatedOn"] = newQueueRow["ModifiedOn"] = DateTime.UtcNow;
                newQueueRow["CreatedBy"] = newQueueRow["ModifiedBy"] = createdBy;
                // IsActive is a legacy configuration setting but it still needs to be set to true
                newQueueRow["isActive"] = true;
                // The clones are built whether or not simplified mode is on, but they are stored
                // only when it is.
                if (ShouldCreateSimplifiedConfiguration())
                {
                    queueTable.Rows.Add(newQueueRow);
                    //keeps track of the old queues that have had their queue rules created
                    if (!oldMccQueueToNewQueue.ContainsKey(oldQueueRow))
                    {
                        oldMccQueueToNewQueue.Add(oldQueueRow, new KeyValuePair<DataRow, WorkflowType>(newQueueRow, workflowType));
                    }
                }
                //Re-use the old attributes row for the new queue.
                var newAttributesRow = DataSetUtil.Clone(oldAttributesRow);
                newAttributesRow["Pkey"] = Guid.NewGuid();
                newAttributesRow["FKQueue"] = newQueueRow["Pkey"];
                newAttributesRow["CreatedOn"] = newAttributesRow["ModifiedOn"] = DateTime.UtcNow;
                newAttributesRow["CreatedBy"] = newAttributesRow["ModifiedBy"] = createdBy;
                if (ShouldCreateSimplifiedConfiguration())
                {
                    newNodeAttributesTable.Rows.Add(newAttributesRow);
                    Logger.Log(Level.Info, "new queue: Name {0} Dialable {1} associated to media server with Node ID: {2} Node Type {3}", newQueueRow["Name"], newQueueRow["Dialable"],newMccMediaServerNodeIdMap[newNodeKey], oldMccMediaServerIdToNodeTypeMap[(Guid)oldQueueRow[columnFKNode]]);
                    // Members are migrated only after the new queue row exists, since each copied
                    // member points at its Pkey.
                    migrateQueueMembers(aTransformedData, oldQueueRow, newQueueRow, oldMccMediaServerNodeIdMap, oldMccMediaServerIdToNodeTypeMap, newMccMediaServerNodeIdMap, oldMccMediaServerIdToNewMap, oldMccAgentGroupIdToNewMap);
                }
            }

        }
        private static DataRow GetDefaultSmtpServerRow(DataSet transformedData)
        {
            // This returns null when no SMTP server row is marked as the default.
            return DataSetUtil.SelectByColumn(transformedData.Tables[mSmtpServerTableName], "IsDefault", true).FirstOrDefault();
        }

        /// <summary>
        /// This creates one agent per employee per new media server and records the old-to-new
        /// agent id. Agents without an employee get no mapping, so their group and queue
        /// memberships are later skipped.
        /// </summary>
        private static void createNewMccAgent(DataSet aTransformedData, Guid newNodeKey, DataRow oldAgentRow, Dictionary<Guid, int> newMccMediaServerNodeIdMap, Dictionary<Guid, Guid> oldMccAgentIdToNewMap)
        {
            var employeeTable = aTransformedData.Tables["tblConfig_Employee"];
            var agentTable = aTransformedData.Tables[cAgentTable];
            var employeeRow = employeeTable.AsEnumerable().FirstOrDefault(row => row["Pkey"].Equals(oldAgentRow["FKEmployee"]));
            // agents need to be associated with an employee
            if (employeeRow != null)
            {

                //Create a new agent if one doesn't already exist for this employee and media server.
                if (!agentTable.AsEnumerable().Any(aRow => aRow["FKEmployee"].Equals(oldAgentRow["FKEmployee"]) && ((Guid)aRow["FKNode"]).Equals(newNodeKey)))
                {

                    var newAgentRow = DataSetUtil.Clone(oldAgentRow);
                    // A new agent is its own master: Pkey and FKMasterAgent receive the same new
                    // Guid.
                    newAgentRow["Pkey"] = newAgentRow["FKMasterAgent"] = Guid.NewGuid();
                    newAgentRow["FKNode"] = newNodeKey;
                    // The name and reporting number come from the employee, not the old agent row.
                    newAgentRow["FirstName"] = employeeRow["FirstName"];
                    newAgentRow["LastName"] = employeeRow["LastName"];
                    newAgentRow["Reporting"] = employeeRow["Reporting"];
                    newAgentRow["IsRealTime"] = newAgentRow["IsEnabledForMitai"] = true;
                    newAgentRow["CreatedOn"] = newAgentRow["ModifiedOn"] = DateTime.UtcNow;
                    newAgentRow["CreatedBy"] = newAgentRow["ModifiedBy"] = createdBy;
                    //IsActive is a legacy configuration setting but it still needs to be set to true.
                    newAgentRow["isActive"] = true;

                    agentTable.Rows.Add(newAgentRow);
                    var nodeId = newMccMediaServerNodeIdMap[newNodeKey];
                    Logger.Log(Level.Info, "New agent: First Name {0} Last Name {1} Reporting {2} associated to media server with NodeID: {3}", oldAgentRow["FirstName"], oldAgentRow["LastName"], newAgentRow["Reporting"], nodeId);
                    // Add throws if the same old agent is mapped twice.
                    oldMccAgentIdToNewMap.Add((Guid)oldAgentRow["Pkey"], (Guid)newAgentRow["Pkey"]);
                }
                //Ealier version of the migration tool can insert the same agent row more than once this ensures that we only have one agent for each employee per media server to avoid duplicates.
                else
                {
                    // An agent for this employee and node already exists here, so First cannot
                    // fail; the old agent is mapped to that existing row.
                    var newAgentRow = agentTable.AsEnumerable().First(aRow => aRow["FKEmployee"].Equals(oldAgentRow["FKEmployee"]) && ((Guid)aRow["FKNode"]).Equals(newNodeKey));
                    oldMccAgentIdToNewMap.Add((Guid)oldAgentRow["Pkey"], (Guid)newAgentRow["Pkey"]);
                    Logger.Log(Level.Info, "No migration required for this agent because there was already an agent migrated");
                }

            }
            else
            {
                Logger.Log(Level.Info, "No migration required for this agent because there was no employee associated to it.");
            }
        }
        /// <summary>
        /// Retires reports which are no longer valid given we are updating the media server node types to become generic intelliqueue
        /// </summary>
        /// <param name="aTransformedData">The data set to retire reports from</param>
        /// <param name="reportsToRetire">The enumeration of report ids to retire</param>
        private static void RetireReports(DataSet aTransformedData, IEnumerable<int> reportsToRetire)
        {
            // Nothing is done when the backup has no report table. When it does, the security
            // members table is assumed to exist as well.
            if (aTransformedData.Tables.Contains("tblReport_Base"))
            {
                foreach (var reportId in reportsToRetire)
                {
                    //Delete report defintions...
                    foreach (DataRow reportDefinition in
                        aTransformedData.Tables["tblReport_Base"].Select(string.Format("FKReport = {0}", reportId)))
                    {
                        // Under ADO.NET, DataRow.Delete marks a loaded row as Deleted and keeps it
                        // until AcceptChanges. A row added since the last AcceptChanges is removed
                        // at once.
                        reportDefinition.Delete();
                    }
                    //and report security
                    foreach (DataRow reportSecurity in
                        aTransformedData.Tables["tblSecurity_ReportList_Members"].Select(string.Format("FKReport = {0}", reportId)))
                    {
                        reportSecurity.Delete();
                    }
                }
            }
        }
    }
}
