/*
 * Reloads conversations the router left unfinished in its state table and runs their workflows
 * again, and also decides overflow, offers queued conversations to agents and removes finished
 * ones. GetActiveConversationsFromDb reads router state records with no workflow end time, passes
 * them through CleanConversations and keeps the result in mActiveConversations.
 * RequeueActiveConversations takes such a dictionary, splits it into inbound and inqueue records
 * by workflow type, and checks each group page by page through mSearchProxy. Valid records get
 * their workflow run again; invalid ones are deleted or handed to UnsuccessfulValidation.
 * OfferToAgent uses IsNextReservedOfferedConversation to keep an employee's reserved offers in
 * priority order, and RemoveItem detaches, dequeues and disposes a conversation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Collections.Concurrent;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Routing;
using jaltaRen.Routing.Workflow;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using MassTransit;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data.RealTime;
using Elderix.Routing.Workflow.Common.Realtime;
using System.Reactive;
using jaltaRen.Common;
using jaltaRen.CallControl;
using jaltaRen.Framework.Common;
using jaltaRen.Routing.Common.WorkflowExtensions;

using System.Net.Http;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter: IConversationRouter, global::Elderix.Routing.Common.Providers.IMediaProvider
    {
        private Dictionary<string, RouterStateRecord> GetActiveConversationsFromDb(DateTime conversationsStartedBefore)
        {
            // A call made while another retrieval is running returns null and leaves the cached
            // dictionary alone; the flag is cleared in the finally block, so it cannot stay set
            // after an exception.
            if (mRetrievingActiveConversations)
                return null;
            mRetrievingActiveConversations = true;

            // Reset before any work, so when the tracker is null or reports no connection, the
            // method returns an empty, non-null dictionary and marks retrieval as done.
            mActiveConversations = new Dictionary<string, RouterStateRecord>();

            try
            {
                if (mZenvafenRoutingDbTracker != null && mZenvafenRoutingDbTracker.IsDatabaseConnected())
                {
                    try
                    {
                        // SqlDateTime.MinValue is the earliest value a SQL Server datetime column
                        // holds, so a WorkflowEnded at or below it is read as "workflow never
                        // ended".
                        DateTime sqlMinDateTime = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;
                        // The context is disposed at the end of the using block, so
                        // CleanConversations must finish its work on the query before control
                        // leaves it.
                        using (var routerDbContext = mRouterDbContextFactory.CreateRouterDbContext(mZenvafenRoutingDbTracker.ConnectionString))
                        {
                            var routerStateRecordDbSet = routerDbContext.Set<RouterStateRecord>();
                            // Keeps records that have a conversation id, have not ended and were
                            // created at or before the cutoff; records created after the cutoff
                            // are left for whoever owns them now.
                            var incompleteConversations = routerStateRecordDbSet.Where(r => !string.IsNullOrEmpty(r.ConversationId) && r.WorkflowEnded <= sqlMinDateTime && r.CreatedOn <= conversationsStartedBefore);

                            // The open context is passed along with the query, so any cleanup
                            // CleanConversations does runs against the same database connection.
                            mActiveConversations = CleanConversations(incompleteConversations, routerDbContext);

                            // The count is logged only when CleanConversations hands back a
                            // dictionary.
                            if (mActiveConversations != null)
                                Logger.Log(this, Level.Info, "Found {0} incomplete conversations from store ...", mActiveConversations.Count);
                                
                        }
                    }
                    catch (EntityCommandExecutionException ex1)
                    {
                        // Each catch sets the field to null, which the finally block turns into
                        // mRetrievedActiveConversations = false.
                        mActiveConversations = null;
                        // The exception is handed to the tracker so it can update its connection
                        // state before the error is logged.
                        mZenvafenRoutingDbTracker.UpdateConnectionStatus(ex1);
                        Logger.Log(this, Level.Error, "In ZENVAFENRouting database, your event tracking table is likely full.  We will not be processing any incomplete conversations until then. Exception is here: {0}", ex1.ToString());
                    }
                    catch (FileNotFoundException)
                    {
                        // A missing database file is only logged as a warning and is not reported
                        // to the tracker, unlike the other two failures.
                        mActiveConversations = null;
                        Logger.Log(this, Level.Warn, "The ZENVAFENRouting DB was not created in time. It is likely still being created.We will retry a few times to see if it's in the process of being created.");
                    }
                    catch (Exception e)
                    {
                        mActiveConversations = null;
                        mZenvafenRoutingDbTracker.UpdateConnectionStatus(e);
                        Logger.Log(this, e);

                    }
                }

            }
            finally
            {
                // True for any dictionary, including an empty one; false only when one of the
                // catch blocks ran.
                mRetrievedActiveConversations = (mActiveConversations != null);
                mRetrievingActiveConversations = false;
            }


            // The returned object is the same instance cached in mActiveConversations.
            return mActiveConversations;
        }

        /// <summary>
        /// The whole sync runs under mSyncConversationsLock, so two syncs cannot interleave. Any
        /// exception that escapes, including one from a null dictionary, is logged by the outer
        /// catch and not rethrown. Records whose workflow type is in neither list below are
        /// ignored.
        /// </summary>
        private void RequeueActiveConversations(Dictionary<string, RouterStateRecord> incompleteConversations, InQueueEventCause inQueueCause)
        {
            try
            {
                lock (mSyncConversationsLock)
                {

                    Logger.Log(this, Level.Info, "Starting inbound conversation store sync ...");
                    // Inbound group: Voice, SMSInbound, ChatInbound and EmailInbound records get
                    // their inbound workflow run from the start.
                    var incompleteVoiceInboundConversations = incompleteConversations.Values.Where((RouterStateRecord r) =>
                    {
                        return r.WorkflowType == (int)WorkflowType.Voice ||
                               r.WorkflowType == (int)WorkflowType.SMSInbound ||
                               r.WorkflowType == (int)WorkflowType.ChatInbound ||
                               r.WorkflowType == (int)WorkflowType.EmailInbound;
                    }).ToList();
                    Logger.Log(this, Level.Info, "There are {0} incomplete INBOUND workflows that need to be re-run...", incompleteVoiceInboundConversations.Count);
                    // The wait runs whenever any incomplete record exists, not only chat ones, and
                    // it blocks this thread while the lock is held.
                    if (incompleteConversations.Count > 0)
                    {

                        //make sure that the chat media bot is ready
                        var chatMediaBotTask = WaitForChatMediaServerBot();
                        chatMediaBotTask.Wait();
                    }
                    int skip = 0;
                    // Pages walk the list in steps of limit. For example, with limit 50 and 120
                    // records, pages 0, 1 and 2 run (0, 50 and 100 are below 120), and page 3
                    // stops the loop because 150 is not.
                    int limit = AcdRouterSettings.Default.GroupConversationValidationLimit;
                    while (skip * limit < incompleteVoiceInboundConversations.Count)
                    {
                        Logger.Log(this, Level.Info,"Running validation for incomplete Non-acd conversations. Page [{0}] PageSize [{1}]", skip, limit);
                        // The whole list goes to the proxy together with the page number and size,
                        // and the call blocks on Result. Each tuple pairs the record (Item1) with
                        // whether it passed validation (Item2).
                        var activeConversation = mSearchProxy.GetConversationState(incompleteVoiceInboundConversations, skip, limit, AcdRouterSettings.Default.GroupConversationValidationTimeout, true).Result.ToList();
                        skip++;
                        
                        activeConversation.ForEach(c =>
                        {
                            // A record that fails validation is removed from the router state
                            // table, so later syncs will not pick it up again.
                            if (!c.Item2)
                            {

                                this.ConversationLog(Level.Warn, c.Item1.ConversationId, "ConversationRouter::RequeueActiveConversations: Conversation is not in a valid state to re-run the workflow." +
                                                              "Workflow ended at [{0}]." +
                                                              "Deleting the conversation from the router state table. Workflow will not be run ...",
                                                              c.Item1.WorkflowEnded);
                                //is not in a valid state to requeue
                                if (mZenvafenRoutingDbTracker != null)
                                    mZenvafenRoutingDbTracker.DeleteRouterStateRecord(c.Item1.ConversationId);
                            }
                            else
                            {
                                Logger.Log(this, Level.Info, "Re-running inbound workflow: {0} for conversation: {1}", c.Item1.WorkflowType, c.Item1.ConversationId);
                                // The returned task is not awaited; LogExceptions is applied to
                                // it, and the loop goes on to the next record while the workflow
                                // runs.
                                RunInboundWorkflow(c.Item1).LogExceptions();
                            }
                        });
                    }
                   
                    Logger.Log(this, Level.Info, "Ending inbound router conversation sync...");


                    Logger.Log(this, Level.Info, "Starting inqueue conversation store sync...");
                    // Inqueue group: Inqueue, SMSInqueue, ChatInqueue and EmailInqueue records are
                    // put back into an ACD queue instead of being restarted.
                    var incompleteVoiceInQueueConversations = incompleteConversations.Values.Where((RouterStateRecord r) =>
                    {
                        return r.WorkflowType == (int)WorkflowType.Inqueue ||
                               r.WorkflowType == (int)WorkflowType.SMSInqueue ||
                               r.WorkflowType == (int)WorkflowType.ChatInqueue ||
                               r.WorkflowType == (int)WorkflowType.EmailInqueue;
                    }).Select(t => t).ToList();
                    Logger.Log(this, Level.Info, "There are {0} incomplete inqueue workflows that need to be queued...", incompleteVoiceInQueueConversations.Count);

                    // The page counter restarts for the second list, and the same page size is
                    // reused.
                    skip = 0;
                    while (skip * limit < incompleteVoiceInQueueConversations.Count)
                    {
                        Logger.Log(this, Level.Info, "Running validation for incomplete acd conversations. Page [{0}] PageSize [{1}]", skip, limit);
                        var searchResults = mSearchProxy.GetConversationState(incompleteVoiceInQueueConversations, skip, limit, AcdRouterSettings.Default.GroupConversationValidationTimeout, true).Result.ToList();
                        skip++;
                        searchResults.ForEach(c => //lets not do anything that is cpu intensive, or might be dependent on other cpu intensive things
                        {
                            if (!c.Item2)
                            {
                                // Failed inqueue records go to UnsuccessfulValidation with the
                                // media record parsed from the stored JSON, not to the direct row
                                // delete used for inbound records.
                                UnsuccessfulValidation(c.Item1.ConversationId, MediaRecord.FromJson(c.Item1.MediaRecord));
                            }
                            else
                            {
                                
                                // A conversation this router already holds, or one the real-time
                                // provider shows as ringing, is skipped so it is not queued a
                                // second time.
                                if ((GetAcdConversation(c.Item1.ConversationId, false) == null) &&
                                    (mRealTimeProvider.GetRingingAcdConversation(c.Item1.ConversationId) == null))
                                {
                                    try
                                    {
                                        // When the stored JSON yields no media record, the record
                                        // is skipped without a log entry.
                                        var queueMr = MediaRecord.FromJson(c.Item1.MediaRecord);
                                        if (queueMr != null)
                                        {
                                            queueMr.SetRealtimeProvider(mRealTimeProvider);
                                            // The media record is marked with the resync runtime
                                            // variable set to true before the inqueue workflow
                                            // runs.
                                            var variable = queueMr.CreateOrGetRuntimeVariable(ResyncConversationVariable.Name);
                                            queueMr.UpdateVariableData(variable.ID, true, variable);
                                            // The queue id comes from the media record's
                                            // variables, and the thread blocks until that queue's
                                            // chat bot is ready.
                                            var queueId = queueMr.GetVariableData<Guid>("<<QueueId>>");
                                            var chatBotTask = WaitForChatBot(queueId);
                                            chatBotTask.Wait();
                                            // The cause passed in by the caller is what the
                                            // inqueue workflow records as the reason for queueing.
                                            RunInqueueWorkflow(c.Item1.ConversationId, queueMr, queueId, inQueueCause); 
                                        }
                                        
                                    }
                                    catch (Exception e)
                                    {
                                        // A failure is logged and the loop moves on to the next
                                        // record. The exception detail is written to the log.
                                        Logger.Log(this, Level.Warn, "Unable to re-queue conversation: {0}, skipping it and going on to the next... Exception: {1}", c.Item1.ConversationId, e.ToString());
                                    }
                                }
                                
                            }
                        });
                    }
                    Logger.Log(this, Level.Info, "Ending inqueue router conversation sync...");
                    
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }
        
        /// <summary>
        /// Returns false when no agent groups are offering. DoNotOverflow overrides everything
        /// else. When agents are logged out and the item is set to overflow in that case, it
        /// returns true at once and marks the current group's overflow time as skipped. Otherwise
        /// it clears that mark and compares time in queue with OverflowTime. For example, an item
        /// queued at t=100s with a 30s OverflowTime is false at t=129s and true at t=130s.
        /// </summary>
        private static bool HasConversationOverflowed(AcdConversation item)
        {
            bool overflowedItem = false;
            if (item.OfferingAgentGroups.Count > 0)
            {
                if (item.DoNotOverflow)
                    return false;
                var currentQueueAgentGroup = item.GetCurrentQueueAgentGrpMember();
                if (item.OverflowItemWhenAgentsAreLoggedOut && item.AllAnsweringAgentsAreLoggedOut())
                {
                    if (currentQueueAgentGroup != null)
                        currentQueueAgentGroup.OverflowTimeSkipped = true;
                    return true;
                }
                if (currentQueueAgentGroup != null)
                    currentQueueAgentGroup.OverflowTimeSkipped = false;
                overflowedItem = TimeManager.CurrentTime - item.TimeQueued >= item.OverflowTime;                
            }
            return overflowedItem;
        }

        /// <summary>
        /// Returns false without offering when the reserved agent is missing, the attempt limit is
        /// passed or the agent has no employee; the first and last cases publish an ItemError state
        /// event. On success, ringing is recorded on both the agent and the item, the item leaves
        /// its queue device, the offer is published and the agent workflow is started.
        /// </summary>
        async private Task<bool> OfferToAgent(AcdConversation item, TimeSpan requeueTime)
        {
            ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(item.AgentId);
            if (agent == null)
            {
                this.ConversationLog(Level.Error, item.ConversationId, "There is no agent reserved against this conversation. Cannot offer it to agent! Item ID: {0}", item);
                mItemStateChangedSubject.OnNext(new ConversationManagerEvent(item.WorkflowId, item.CurrentActivityId, item.ConversationId, Guid.Empty, AcdRouterConversationState.ItemError, TimeManager.CurrentTime, item.Picked));
                return false;
            }
            // The counter goes up before the check and also on attempts that later fail. With a
            // maximum of 3, the first three calls pass (counts 1 to 3) and the fourth fails the
            // conversation.
            item.OfferToAgentCount++;
            if (item.OfferToAgentCount > AcdRouterSettings.Default.MaximumAttemptsToOfferItemToAgent)
            {
                this.ConversationLog(Level.Error, item.ConversationId, "Failing conversation. Maximum number of attempts: {0} to offer conversation to agent has been reached.", item.OfferToAgentCount);
                FailConversation(item.ConversationId, FailedRouteReason.OfferedTooManyTimes).LogExceptions();
                mItemStateChangedSubject.OnNext(new ConversationManagerEvent(item.WorkflowId, string.Empty, item.ConversationId, Guid.Empty, AcdRouterConversationState.Failed, TimeManager.CurrentTime, item.Picked));
                return false;
            }
            int retryCount = 0;
            retryCount = 0;
            // Polls once a second, up to 10 times (about 10 seconds), for this item to become the
            // employee's highest-ranked reserved offer; after that it is offered anyway out of
            // order.
            while (retryCount < 10)
            {
                if (IsNextReservedOfferedConversation(item, agent, mDeviceMgr))
                    break;
                await Task.Delay(TimeSpan.FromSeconds(1));
                retryCount++;
            }
            if (retryCount >= 10)
                this.ConversationLog(Level.Warn, item.ConversationId, "Conversation is not the highest priority conversation associated to Employee: [{0}]. The router has timed out waiting for higher priority conversations to be offered to agents. The router will offer this conversation to agent: [{1}] out of priority sequence.", agent.GetAssocEmployee() != null ? agent.GetAssocEmployee().ToString() : "???", agent);

            var assocEmployee = agent.GetAssocEmployee();
            if (assocEmployee == null)
            {
                this.ConversationLog(Level.Error, item.ConversationId, "There is no employee associated with agent: [{0}]. Cannot offer conversation to agent! Item ID: {1}", agent, item);
                mItemStateChangedSubject.OnNext(new ConversationManagerEvent(item.WorkflowId, item.CurrentActivityId, item.ConversationId, Guid.Empty, AcdRouterConversationState.ItemError, TimeManager.CurrentTime, item.Picked));
                return false;
            }

            // Agent and item both record ringing with the same requeue time and current time; the
            // item is then taken off its queue device if it is still there.
            agent.BeginRingingItem(item, requeueTime, TimeManager.CurrentTime);
            item.SetBeginRinging(agent, requeueTime, TimeManager.CurrentTime);
            ELRARIOQueueDevice queueDevice = mDeviceMgr.GetQueueByPKey(item.QueueId);
            if (queueDevice != null && queueDevice.ContainsCall(item))
                queueDevice.RemoveCall(item);

            var reason = item.Picked ? WorkItemOfferedToAgentReason.AgentPickedReplica : WorkItemOfferedToAgentReason.InitialRouting;
            // An agent-picked item reuses its pick correlation id when it has one; every other
            // offer gets a new id.
            Guid correlationId = item.Picked && item.AgentPickedWorkItemCorrelationId != Guid.Empty ? item.AgentPickedWorkItemCorrelationId : Guid.NewGuid();
            var screenPopUrl = string.Empty;
            // The screen pop URL stays empty when the item has no media record.
            if (item.MediaRecord != null)
                screenPopUrl = item.MediaRecord.GetVariableData<string>("<<ScreenPopOnRinging>>");
            var msg = new WorkItemOfferedToAgent(correlationId, item.ConversationId, agent.PKey, reason, TimeManager.CurrentTime, item.WorkflowId, requeueTime)
            {
                CallingDevice = item.VoiceConversationSession != null ? item.VoiceConversationSession.FromUri : string.Empty,
                AnswerBy = item.AnsBy,
                AnsweringAgentGroup = item.AnsweringAgentGroupKeyValue,
                OfferedAgentGroups = item.OfferingAgentGroupsKeyValueList,
                MediaSpecificInfo = item.VoiceConversationSession != null && !string.IsNullOrEmpty(item.VoiceConversationSession.GlobalCallId) ? "Linked IDs:" + item.VoiceConversationSession.GlobalCallId : string.Empty,
                ScreenPopOnRingingUrl = !string.IsNullOrEmpty(screenPopUrl) ? screenPopUrl : ""
            };

            this.ConversationLog(Level.Debug, item.ConversationId, "Offering item {0} to agent {1} (pkey {2}). Requeue time: {3}, Reason: {4}, CorrelationId: {5}", msg.MessageID, agent.Name ?? String.Empty, msg.AgentID, msg.RequeueTime, reason, correlationId);

            // The offer is published before the success counter and the agent workflow, so the
            // agent side can receive it even if the later steps throw.
            mServiceBus.Publish(msg);

            if (mCounterHelper != null)
            {
                mCounterHelper.Increment(GeneralRoutingCounters.SuccessfulRouteCount);
            }
            // The associated employee was checked for null before the offer was published.
            var agentWorkflowId = RunAgentWorkflow(msg.MessageID, mConversationMgr.GetMediaRecord(msg.MessageID), assocEmployee.PKey, item.VoiceActions, item.QueueId);
            // The agent workflow id is stored on the item so later handling can find the workflow
            // started for this offer.
            item.AgentWorkflowId = agentWorkflowId;
            return true;

        }

        /// <summary>
        /// Returns true unless another reserved offer of the same employee outranks this item, and
        /// also when the agent has no employee. Lower numbers rank first. The other offer wins if
        /// its own priority is lower, if its queue's priority is lower, or if the priorities are
        /// equal and it was queued earlier. For example, an item with priority 2 loses to a
        /// reserved offer with priority 1. A priority of -1 is kept out of the equal-priority test
        /// only.
        /// </summary>
        private static bool IsNextReservedOfferedConversation(AcdConversation item, ELRARIOAgentDevice agent, IPFDeviceMgr deviceMgr)
        {
            bool isNextReservedOfferedConversation = true;
            ELRARIOEmployeeDevice employee = agent.GetAssocEmployee();
            if (employee != null)
            {
                var reservedOfferedConversations = employee.GetReservedOfferedConversations().Where(conversation => conversation.ConversationId != item.ConversationId);
                if (reservedOfferedConversations.Any())
                {
                    foreach (var conversation in reservedOfferedConversations)
                    {
                        ELRARIOQueueDevice offeredConversationQueueDevice = deviceMgr.GetQueueByPKey(item.QueueId);
                        ELRARIOQueueDevice reservedOfferedConversationQueueDevice = deviceMgr.GetQueueByPKey(conversation.QueueId);
                        if (conversation.Priority < item.Priority ||
                            ((offeredConversationQueueDevice != null && reservedOfferedConversationQueueDevice != null && reservedOfferedConversationQueueDevice.Priority < offeredConversationQueueDevice.Priority) ||
                            ((conversation.Priority != -1 && item.Priority != -1 && conversation.Priority == item.Priority ||
                             (offeredConversationQueueDevice != null && reservedOfferedConversationQueueDevice != null && reservedOfferedConversationQueueDevice.Priority == offeredConversationQueueDevice.Priority)) && conversation.TimeQueued < item.TimeQueued)))
                        {
                            isNextReservedOfferedConversation = false;
                            break;
                        }
                    }
                }
            }
            return isNextReservedOfferedConversation;
        }

        /// <summary>
        /// Removes the item from the passed agent and from the agent looked up by item.AgentId, and
        /// only warns when neither exists. It then awaits the dequeue and removes the conversation
        /// from the conversation manager.
        /// </summary>
        async private Task RemoveItem(ELRARIOAgentDevice agent, AcdConversation item, OutQueueEventCause cause = OutQueueEventCause.DeletedFrom)
        {
            bool foundAgent = false;
            Logger.Log(Level.Info, String.Format("ConversationRouter::RemoveItem: [{0}]", item.ToStringLong()));
            if (agent != null)
            {
                foundAgent = true;
                agent.RemoveCall(item);
            }
            var agentInMaster = mDeviceMgr.GetAgentByPKey(item.AgentId);
            if (agentInMaster != null)
            {
                foundAgent = true;
                agentInMaster.RemoveCall(item);
            }
            if (!foundAgent) // should not happen and would be an bug.
            {
                this.ConversationLog(Level.Warn, item.ConversationId, "ConversationRouter::RemoveItem: Could not find agent with ID: [{0}] - Agent:[{1}] Item-conversation [{2}] ",
                    item.AgentId, agent == null? "null" : agent.Name, item.ConversationId);
            }

            // The dequeue is awaited before removal from the conversation manager, so the item is
            // still registered while it leaves the queue.
            await DequeueConversation(item, cause);

            IAcdConversation conversation = (mConversationMgr as ConversationMgr).RemoveConversation(item.ConversationId);
            
            if (conversation != null)
            {
                // The item is disposed only when the manager held the conversation; otherwise it
                // stays undisposed and a warning is logged.
                item.Dispose(); //Always dispose the workflow

                // The voice session is unregistered from the conversation the manager returned,
                // not from the passed item.
                if (conversation.VoiceConversationSession != null)
                    conversation.VoiceConversationSession.UnRegisterDisposable();
            }
            else
            {
                // This should not happen
                this.ConversationLog(Level.Warn, item.ConversationId, "ConversationRouter::RemoveItem: Could not find conversation: [{0}] to remove from master call list?", item);
            }

            // This final log is written whether or not the conversation manager held the
            // conversation.
            this.ConversationLog(Level.Info, item.ConversationId, "ConversationRouter::RemoveItem: Removed conversation: {0} from the router with cause: {1}.", item, cause);           
        }
    }
}
