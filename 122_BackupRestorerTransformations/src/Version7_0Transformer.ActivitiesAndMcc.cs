/*
 * Supports a version 7.0 migration of restored configuration data by building workflow activities
 * and moving MCC media servers, agent groups and related rows to new nodes. UpgradeMcc runs only
 * for data whose raw media server table lacks the AllowAgentPreview column. It marks matching
 * media servers (node types 7, 14, 17, 22) historical and, for types 7 and 14, calls
 * createNewMccMediaServer to clone each one. That call fills the caller-owned dictionaries mapping
 * old server keys to new keys, node types and node ids, which the agent, agent group and queue
 * steps then read, so those steps must run after every server has been cloned. Whether clones and
 * their detail rows are actually added to the tables depends on the setting read by
 * ShouldCreateSimplifiedConfiguration.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using Variable = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Variable;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {


        /// <summary>
        /// Tries to parse the digit name as an eDigit member and returns that member's StringEnum
        /// string value. Enum.TryParse also accepts numeric text, so a number can parse even
        /// without a matching name.
        /// </summary>
        private static string GetStringValueForDigit(string callersBranchDigit)
        {
            // Fallback returned when parsing fails, for example on null or an unknown name.
            var strValue = "0";
            if (Enum.TryParse(callersBranchDigit, out eDigit enumValue))
            {
                strValue = StringEnum.GetStringValue(enumValue);
            }

            return strValue;
        }

        /// <summary>
        /// Builds a GoToActivity that jumps back to the given menu. It targets a Clone() of the
        /// menu's bookmark rather than the menu's own reference. The ICloneable cast throws if the
        /// bookmark does not implement it, and the as cast yields null if the clone is not an
        /// IBookmarkExtension.
        /// </summary>
        private static Activity CreateGotoBackToMenuActivity(MenuActivity menuActivity)
        {
            // MediaRecord is a Visual Basic expression evaluated when the workflow runs, so it
            // binds to whatever variable or argument named MediaRecord is in scope there. The
            // other builders here bind the same way.
            var goToMenu = new GoToActivity
                               {
                                   MediaRecord =
                                       new VisualBasicValue<IMediaRecord>(
                                       "MediaRecord"),
                                       TargetActivity = ((ICloneable)menuActivity.Bookmark).Clone() as Elderix.Routing.Workflow.Activities.Extensions.IBookmarkExtension
                               };

            return goToMenu;
        }

        /// <summary>
        /// Builds a message-greeting playback whose prompt is looked up by greetingPromptId;
        /// displayName is only the label shown for the activity.
        /// </summary>
        private static Activity CreatePlayMessageActivity(string displayName, Guid greetingPromptId)
        {
            var playMessageActivity = new PlayMessageActivity
                                          {
                                              MediaRecord =
                                                  new VisualBasicValue<IMediaRecord>(
                                                  "MediaRecord"),
                                              DisplayName = displayName,
                                              PromptType = PromptTypes.MessageGreetings,
                                              GreetingPromptRefID = greetingPromptId
                                          };

            return playMessageActivity;
        }

        /// <summary>
        /// Builds a callback-request activity for the given reason with success, timeout, failure
        /// and invalid outcomes. Each outcome gets an empty Branch labelled from the resource
        /// strings.
        /// </summary>
        private static Activity CreateSaveCallbackRequest(CallbackRequestReason reasonCode)
        {
            var saveCallbackRequest = new SaveCallbackRequestActivity()
                                          {
                                              MediaRecord =
                                                  new VisualBasicValue<IMediaRecord>(
                                                  "MediaRecord"),
                                              CallbackRequestReason = reasonCode,
                                              SuccessBranch = { Handler = new Branch(){DisplayName = Properties.Resources.Success} },
                                              TimeoutBranch =
                                                 {
                                                     Handler = new Branch()
                                                        {
                                                            DisplayName = Properties.Resources.Timeout
                                                        }
                                                 },
                                              FailureBranch =
                                                  {
                                                      Handler = new Branch()
                                                          {
                                                              DisplayName = Properties.Resources.Pending
                                                          }
                                                  },
                                              InvalidBranch =
                                                  {
                                                      Handler = new Branch()
                                                          {
                                                              DisplayName = Properties.Resources.Invalid
                                                          }
                                                  }
                                          };
            return saveCallbackRequest;
        }

        /// <summary>
        /// Wraps the variable assignments in a container and an activity that share displayName.
        /// SetVariables copies the collection's entries into the container before the activity is
        /// built around it.
        /// </summary>
        private static Activity CreateSetVariable(VariableCollection variableCollection, string displayName)
        {
            var setVariableContainer = new SetVariableContainer { Name = displayName };
            SetVariables(setVariableContainer, variableCollection);
            var setVariable = new SetVariablesActivity
            {
                DisplayName = displayName,
                Variables = setVariableContainer,
                MediaRecord =
                                         new VisualBasicValue<IMediaRecord>(
                                         "MediaRecord")
            };

            return setVariable;
        }

        /// <summary>
        /// Creates a business-object variable whose template comes from CallVariableMapping keyed
        /// by variableName. The new variable's own ID is then copied into FKCallVariable.
        /// </summary>
        private static Variable CreateBusinessObjectVariable(string variableName, string action)
        {
            var variable = Variable.New(VoiceVariableConstants.CallVariableMapping[variableName]);
            variable.Name = variableName;
            variable.Action = action;
            variable.FKCallVariable = variable.ID;
            return variable;
        }

        /// <summary>
        /// Entry point of the MCC upgrade. The list and dictionaries are owned by the caller and
        /// filled here for later transformation steps, so the same instances must be passed on to
        /// whatever reads them afterwards.
        /// </summary>
        private void UpgradeMcc(DataSet aRawData, DataSet aTransformedData,
            List<Guid> mccMediaServerIdsToSetHistorical, Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap, Dictionary<Guid, int> oldMccMediaServerNodeIdMap,
            Dictionary<Guid, int> newMccMediaServerNodeIdMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeIdMap, Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap, Dictionary<Guid, Guid> oldMccAgentIdToNewMap, Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>> oldMccQueueToNewQueue)
        {
            const string faxMediaServerTable = cMediaServerTable;
            // Gate: the whole upgrade, including the fax/SMS deprecation below, is skipped when
            // the raw data has no media server table or already has the AllowAgentPreview column.
            if (aRawData.Tables[faxMediaServerTable] != null && !aRawData.Tables[faxMediaServerTable].Columns.Contains("AllowAgentPreview"))
            {
                var nodeAttributesTable = aTransformedData.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"];
                var allNodesTable = aTransformedData.Tables[faxMediaServerTable];
                // Without the attributes table or its FK node column no servers are migrated, but
                // fax and SMS agent groups are still deprecated at the end.
                if (nodeAttributesTable != null && nodeAttributesTable.Columns.Contains(columnFKNode))
                {
                    // Keeps the FK node key of each attributes row whose node is a non-historical
                    // media server of type 7, 14, 17 or 22. One key is produced per attributes
                    // row, so a node referenced by two rows appears twice and its second pass
                    // would hit duplicate-key Add calls in createNewMccMediaServer.
                    var nodesUsingMedserOrNotSet = (from DataRow mccNodeAttribsRow in nodeAttributesTable.AsEnumerable()
                                                    where allNodesTable.SelectByColumn("Pkey", mccNodeAttribsRow[columnFKNode]).Where(
                                            nodeRow =>
                                            (int)nodeRow["FKNodeType"] == 7 || (int)nodeRow["FKNodeType"] == 14 || (int)nodeRow["FKNodeType"] == 17 || (int)nodeRow["FKNodeType"] == 22).Any(
                                            nodeRow => !(bool)nodeRow[columnIsHistorical])
                                                    select (Guid)mccNodeAttribsRow[columnFKNode]);
                    // The query is lazy and only runs here. AddRange appends to whatever the
                    // caller already put in the list, and the ForEach below walks every entry,
                    // including those earlier ones.
                    mccMediaServerIdsToSetHistorical.AddRange(nodesUsingMedserOrNotSet);
                    mccMediaServerIdsToSetHistorical.ForEach(
                                           oldMediaServerPkey =>
                                           {
                                               DataRow newMediaServerRow = null;
                                               // Placeholder that the switch replaces with the real
                                               // detail table; it is never added to the data set.
                                               var mediaRow = new DataTable();
                                               var oldMediaServerRow = allNodesTable.FindByPkey(oldMediaServerPkey);
                                               // The old node is kept but flagged historical before
                                               // cloning; the clone resets the flag to false.
                                               oldMediaServerRow[columnIsHistorical] = true;
                                               Logger.Log(Level.Debug, "Old media server: Name {0} NodeId {1} NodeType {2}", oldMediaServerRow["Name"], oldMediaServerRow["NodeID"], oldMediaServerRow["FKNodeType"]);
                                               // Only types 7 and 14 get a detail row. For types 17
                                               // and 22 newMediaServerRow stays null, so those
                                               // servers are only flagged historical and
                                               // createNewMccMediaServer is not called for them.
                                               switch ((int)oldMediaServerRow["FKNodeType"])
                                               {
                                                   case 7:
                                                       mediaRow = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"];
                                                       newMediaServerRow = mediaRow.NewRow();
                                                       newMediaServerRow["PreferredMakeBusyAgents"] = false;
                                                       newMediaServerRow["ActiveMailServers"] = string.Empty;
                                                       break;
                                                   case 14:
                                                       mediaRow = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"];
                                                       newMediaServerRow = mediaRow.NewRow();
                                                       newMediaServerRow["Port"] = 80;
                                                       newMediaServerRow["SessionIdleTimer"] = 10;
                                                       // Chat servers get a user name made of the old
                                                       // name's letters and digits only, e.g. "Chat Server
                                                       // #1" becomes "ChatServer1".
                                                       oldMediaServerRow["UserName"] =
                                                          Regex.Replace(oldMediaServerRow["Name"].ToString(), @"[^0-9a-zA-Z]+", "");
                                                       break;
                                               }
                                               if (newMediaServerRow != null)
                                               {
                                                   // The detail row is keyed by the old node's Pkey, so
                                                   // it belongs to the historical node, not the clone.
                                                   newMediaServerRow["Pkey"] = oldMediaServerRow["Pkey"];
                                                   newMediaServerRow["CreatedOn"] = newMediaServerRow["ModifiedOn"] = DateTime.UtcNow;
                                                   newMediaServerRow["CreatedBy"] = newMediaServerRow["ModifiedBy"] = createdBy;
                                                   mediaRow.Rows.Add(newMediaServerRow);
                                                   createNewMccMediaServer(aTransformedData, oldMediaServerRow,
                                                       oldMccMediaServerIdToNewMap, oldMccMediaServerIdToNodeTypeMap, oldMccMediaServerNodeIdMap, newMccMediaServerNodeIdMap);
                                               }
                                           });

                    // Order matters: agents are migrated with the agent id map before the group
                    // step reads it, and groups fill the group id map before the queue step reads
                    // it.
                    migrateMccAgents(aTransformedData, oldMccMediaServerIdToNewMap, oldMccMediaServerNodeIdMap, newMccMediaServerNodeIdMap, oldMccAgentIdToNewMap);
                    migrateMccAgentGroups(aTransformedData, oldMccMediaServerIdToNewMap, oldMccMediaServerIdToNodeIdMap, oldMccAgentGroupIdToNewMap,
                                          oldMccMediaServerIdToNodeTypeMap, oldMccAgentIdToNewMap, newMccMediaServerNodeIdMap);
                    migrateMccQueues(aTransformedData, oldMccMediaServerIdToNewMap, oldMccMediaServerNodeIdMap, oldMccMediaServerIdToNodeTypeMap, oldMccQueueToNewQueue, newMccMediaServerNodeIdMap, oldMccAgentGroupIdToNewMap);

                }
                // Runs whenever the gate passed, even if no servers were migrated.
                DeprecateFaxAndSmsAgentGroups(aTransformedData);
            }
        }

        /// <summary>
        /// Turns off IsRealtime on every agent group attached to a fax (17) or SMS (22) media
        /// server. This covers historical nodes and any clones added to the table, since the node
        /// type is checked on every row. Groups with a null FK node are skipped.
        /// </summary>
        private static void DeprecateFaxAndSmsAgentGroups(DataSet aTransformedData)
        {

            var faxAndSmsMediaServerPkeys = aTransformedData.Tables[cMediaServerTable].AsEnumerable().Where(row => ((int)row["FKNodeType"] == 17 || (int)row["FKNodeType"] == 22)).Select(row => (Guid)row["Pkey"]).ToList();
            // The key list is materialised first, so Contains is a linear lookup per agent group
            // row.
            aTransformedData.Tables[cAgentGroupTable].AsEnumerable().Where(row => row[columnFKNode] != DBNull.Value && faxAndSmsMediaServerPkeys.Contains((Guid)row[columnFKNode])).ForEach(
                 row =>
                 {
                     row["IsRealtime"] = false;
                 });
        }

        /// <summary>
        /// Reads the migration setting as text. Null or empty means false; otherwise
        /// Convert.ToBoolean accepts "true"/"false" in any case and throws FormatException for
        /// other text.
        /// </summary>
        internal bool ShouldCreateSimplifiedConfiguration()
        {
            var shouldCreate = SettingsWrapper.GetMigrateToMCCSimplifiedConfiguration();

            return !(string.IsNullOrEmpty(shouldCreate)) && Convert.ToBoolean(shouldCreate);
        }

        private void createNewMccMediaServer(DataSet aTransformedData, DataRow oldRow,
            Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap, Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap,
            Dictionary<Guid, int> oldMccMediaServerNodeIdMap, Dictionary<Guid, int> newMccMediaServerNodeIdMap)
        {
            var nodesTable = aTransformedData.Tables[cMediaServerTable];
            // The new node id is one above the current maximum of the table, e.g. a maximum of 12
            // gives 13. The old row is in this table, so Max never sees an empty sequence. A clone
            // that is not added does not raise the maximum for the next call.
            var maxNodeId =
                nodesTable.AsEnumerable().Max(
                    dr => dr.GetFieldOrDefault<int>("NodeId"));

            var currentTime = DateTime.UtcNow;

            var newMediaServerRow = oldRow.Clone();
            var nodeAttributesTable = aTransformedData.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"];
            var mediaRow = new DataTable();
            DataRow newRow = null;

            // Appends " Migrated " and a local timestamp (underscores for separators, 12-hour
            // clock with AM/PM) to the old name. Take(50) then cuts the result to at most 50
            // characters.
            newMediaServerRow["Name"] =
                string.Join(string.Empty, (oldRow["Name"]?.ToString() + @" Migrated " + System.DateTime.Now.ToString("MM_dd_yyyy hh_mm_ss tt")).Take(50));
            newMediaServerRow[columnIsHistorical] = false;
            newMediaServerRow["Pkey"] = Guid.NewGuid();
            newMediaServerRow["NodeID"] = ++maxNodeId;
            newMediaServerRow["FKNodeType"] = (int)oldRow["FKNodeType"];
            newMediaServerRow["FKSite"] = (Guid)oldRow["FKSite"];
            // A DBNull computer name converts to an empty string, so the Guid cast, which would
            // fail on DBNull, is only reached when a value exists.
            if (!oldRow["FKComputerName"].ToString().Equals(string.Empty))
            {
                newMediaServerRow["FKComputerName"] = (Guid)oldRow["FKComputerName"];
            }
            newMediaServerRow["CreatedOn"] = newMediaServerRow["ModifiedOn"] = currentTime;
            newMediaServerRow["CreatedBy"] = newMediaServerRow["ModifiedBy"] = createdBy;
            newMediaServerRow["IsLicensedForVoice"] = true;
            newMediaServerRow["AgentRingingStateTime"] = (int)oldRow["AgentRingingStateTime"];

            // The cloned node row and its type detail row are added only when the
            // simplified-configuration setting is on.
            if (ShouldCreateSimplifiedConfiguration())
            {
                nodesTable.Rows.Add(newMediaServerRow);

                switch ((int)newMediaServerRow["FKNodeType"])
                {
                    case 7:
                        mediaRow = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer"];
                        newRow = mediaRow.NewRow();
                        newRow["PreferredMakeBusyAgents"] = false;
                        newRow["ActiveMailServers"] = string.Empty;

                        break;
                    case 17:
                        mediaRow = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer"];
                        newRow = mediaRow.NewRow();

                        //Here we are adding the default fax provider
                        var faxProviderTable = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer_FaxProvider"];
                        var rowProvider = faxProviderTable.NewRow();
                        rowProvider["Pkey"] = Guid.NewGuid();
                        rowProvider["FaxProviderType"] = (int)FaxProviderType.HostedProvider;
                        rowProvider["FaxProviderTypeName"] = "HostedProvider";
                        rowProvider["CreatedBy"] = rowProvider["ModifiedBy"] = createdBy;
                        rowProvider["CreatedOn"] = rowProvider["ModifiedOn"] = currentTime;
                        faxProviderTable.Rows.Add(rowProvider);
                        newRow["FaxProvider"] = rowProvider["Pkey"];
                        break;
                    case 22:
                        mediaRow =
                            aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer"];
                        newRow = mediaRow.NewRow();
                        // SMS and chat clones get a user name of the sanitised old name plus an
                        // underscore and a random suffix. The password is the clone's Pkey as 32
                        // hex digits without hyphens ("N" format).
                        newMediaServerRow["UserName"] =
                            $"{Regex.Replace(oldRow["Name"].ToString(), @"[^0-9a-zA-Z]+", "")}_{Helper.GenerateUniqueRandomString()}";
                        newMediaServerRow["Password"] =
                            ((Guid)newMediaServerRow["Pkey"]).ToString("N");
                        break;
                    case 14:
                        mediaRow = aTransformedData.Tables["tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"];
                        newRow = mediaRow.NewRow();
                        newRow["Port"] = 80;
                        newRow["SessionIdleTimer"] = 10;
                        newMediaServerRow["UserName"] =
                             $"{Regex.Replace(oldRow["Name"].ToString(), @"[^0-9a-zA-Z]+", "")}_{Helper.GenerateUniqueRandomString()}";
                        newMediaServerRow["Password"] =
                            ((Guid)newMediaServerRow["Pkey"]).ToString("N");
                        break;
                }
            }
            // The old node was found through an attributes row in UpgradeMcc, so one exists; the
            // first such row is copied and re-pointed at the clone.
            var newNodeAttributesRow = nodeAttributesTable.SelectByColumn(columnFKNode, oldRow["Pkey"]).FirstOrDefault().Clone();
            newNodeAttributesRow["Pkey"] = Guid.NewGuid();
            newNodeAttributesRow[columnFKNode] = newMediaServerRow["Pkey"];
            newNodeAttributesRow["CreatedOn"] = newNodeAttributesRow["ModifiedOn"] = currentTime;
            newNodeAttributesRow["CreatedBy"] = newNodeAttributesRow["ModifiedBy"] = createdBy;

            if (ShouldCreateSimplifiedConfiguration())
            {

                // Mail servers get a default voicemail root-language-menu workflow named after the
                // old server. It is registered in the workflow table, saved, and set as the
                // clone's inbound routing workflow.
                if ((int)oldRow["FKNodeType"] == 7)
                {
                    var defaultWorkflow = DefaultWorkflowProvider.GetDefaultWorkFlow(DefaultWorkflowProvider.DefaultWorkflow.VoicemailRootLanguageMenu, (string)oldRow["Name"]);
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, defaultWorkflow.ID, defaultWorkflow.Name, defaultWorkflow.Type, cWorkflowTable);
                    SaveWorkflow(defaultWorkflow);
                    newNodeAttributesRow["FKInboundRoutingWorkflow"] = defaultWorkflow.ID;
                }

                nodeAttributesTable.Rows.Add(newNodeAttributesRow);

                // newRow was set by the switch above for types 7, 14, 17 and 22; the detail row
                // shares the clone's Pkey.
                newRow["Pkey"] = newMediaServerRow["Pkey"];
                newRow["CreatedOn"] = newRow["ModifiedOn"] = currentTime;
                newRow["CreatedBy"] = newRow["ModifiedBy"] = createdBy;
                mediaRow.Rows.Add(newRow);
            }
            Logger.Log(Level.Debug, "New media server: Name {0} NodeId {1} NodeType {2}", newMediaServerRow["Name"], newMediaServerRow["NodeID"], newMediaServerRow["FKNodeType"]);
            // These three maps are filled whether or not the clone was added, so later steps see a
            // new key even when the setting is off. Dictionary.Add throws if the same old server
            // is processed twice.
            oldMccMediaServerIdToNewMap.Add((Guid)oldRow["Pkey"], (Guid)newMediaServerRow["Pkey"]);
            oldMccMediaServerIdToNodeTypeMap.Add((Guid)oldRow["Pkey"], (int)oldRow["FKNodeType"]);
            oldMccMediaServerNodeIdMap.Add((Guid)oldRow["Pkey"], (int)oldRow["NodeID"]);
            // Only clones actually added to the node table get a new node id entry.
            if (ShouldCreateSimplifiedConfiguration())
            {
                newMccMediaServerNodeIdMap.Add((Guid)newMediaServerRow["Pkey"], (int)newMediaServerRow["NodeID"]);
            }
        }

        /// <summary>
        /// Selects agent groups attached to any old server that has a clone and groups them by
        /// their Reporting value. Each group is passed to createBlendedAgentGroup, so groups
        /// sharing a Reporting value across servers are handled together in one call.
        /// </summary>
        private void migrateMccAgentGroups(DataSet aTransformedData,
            Dictionary<Guid, Guid> oldMccMediaServerIdToNewMap, Dictionary<Guid, int> oldMccMediaServerIdToNodeIdMap, Dictionary<Guid, Guid> oldMccAgentGroupIdToNewMap,
            Dictionary<Guid, int> oldMccMediaServerIdToNodeTypeMap, Dictionary<Guid, Guid> oldMccAgentIdToNewMap, Dictionary<Guid, int> newMccMediaServerNodeIdMap)
        {

            aTransformedData.
                Tables[cAgentGroupTable].AsEnumerable().
                Where(row => row[columnFKNode] != DBNull.Value && oldMccMediaServerIdToNewMap.ContainsKey((Guid)row[columnFKNode]))
                .GroupBy(row => row["Reporting"]).
                ToList().AsEnumerable().
                ForEach(agentGroupByReporting =>
                {

                    createBlendedAgentGroup(aTransformedData, agentGroupByReporting, oldMccMediaServerIdToNodeTypeMap, oldMccMediaServerIdToNodeIdMap, oldMccAgentGroupIdToNewMap, oldMccAgentIdToNewMap, newMccMediaServerNodeIdMap, oldMccMediaServerIdToNewMap);

                });
        }
    }
}
