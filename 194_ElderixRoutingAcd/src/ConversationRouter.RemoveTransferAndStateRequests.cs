/*
 * Takes conversations out of ACD routing, carries out agent, queue and external transfers, and
 * answers diagnostic state requests that arrive over the message bus. The removal and transfer
 * paths look a conversation up by id and take it out of the router through
 * RemoveConversationUnsafe or InterflowItemUnsafe. Removal then tells subscribers through
 * mItemStateChangedSubject, and the persisted row in mZenvafenRoutingDbTracker is deleted when
 * that tracker is set. The string overload of RemoveConversation delegates to the IAcdConversation
 * overload and releases the conversation's lock afterwards, while the transfer paths look
 * conversations up without that flag. Each request/response consumer builds a response carrying
 * the request's CorrelationId, sets Success or the caught exception, and sends it from a finally
 * block, so a reply goes out even on failure or early return.
 */
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
namespace Elderix.Routing.Acd
{
    using DeviceMgr;
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.CallControl;
    using jaltaRen.CallControl.Events;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Lookup;
    using jaltaRen.Monitoring.Client;
    using jaltaRen.Routing.Common;
    using jaltaRen.Routing.Common.WorkflowExtensions;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Server.Messaging.Diagnostics;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Timers;
    using global::Elderix.Routing.Common.Configuration;
    using MassTransit;
    using Polly;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using AcdConversation = global::Elderix.Routing.Acd.DeviceMgr.AcdConversation;
    using global::Elderix.Routing.Common.Logging;
    using jaltaRen.Framework.Common.Configuration;

    /// <summary>
    /// The conversation manager.
    /// </summary>
    public partial class ConversationRouter : IConversationRouter, IConversationRouterDiagnostics, IMediaProvider
        , IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>
        , Consumes<OfferToAgentAck>.All
        , Consumes<OfferToAgentNack>.All
        , Consumes<AgentAcceptedWorkItem>.All
        , Consumes<AgentPickRequest>.All
        , Consumes<WorkItemTransferredExternally>.All
        , Consumes<AgentStateRequest>.Context
        , Consumes<AgentGroupStateRequest>.Context
        , Consumes<QueueStateRequest>.Context
        , Consumes<ConversationStateRequest>.Context
        , Consumes<AllConversationsRequest>.Context
        , Consumes<ConversationCountRequest>.Context
        , Consumes<QueueListRequest>.Context
        , Consumes<MassTransitStateRequest>.Context
        , Consumes<AuditConversationRequest>.Context
        , Consumes<PerformConferenceAction>.All
        , Consumes<PerformSilentMonitor>.Context
        , Consumes<CancelMessage>.All
        , Consumes<OriginateConversationResponse>.Context
        , Consumes<SwapHoldMessage>.All
    {
        /// <summary>
        /// Removes a conversation that has completed against an agent and publishes the matching
        /// router state. The order of steps is: translate the reason, remove from the router,
        /// publish the event, then delete the tracker row. If RemoveConversationUnsafe throws, no
        /// event is published and no row is deleted. The exception is logged and rethrown. nodeType
        /// and mediaSpecificInfo are accepted for signature compatibility and are not read here.
        /// </summary>
        public async Task RemoveConversation(IAcdConversation conversation,
             Guid agentId,
             WorkItemCompletedReason reason,
             NodeTypes nodeType,
              string mediaSpecificInfo = "",
              string publisher = "",
              string publisherFQDN = "")
        {
            // The agent lookup runs outside the try, so a failure here is not logged against the
            // conversation.
            ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(agentId);

            try
            {
                // A null conversation means that the item has already completed on router.
                if (conversation != null)
                {
                    // Stays Guid.Empty when agentId does not resolve to a device, and the
                    // published event then carries an empty agent key.
                    Guid agentKey = Guid.Empty;
                    if (agent != null)
                    {
                        agentKey = agent.PKey;

                        this.ConversationLog(Level.Info,
                                             conversation.ConversationId,
                                             "ConversationRouter::RemoveConversation: WorkItemCompleted against agent: [{0}] was set to [{1}], publisher: [{2}], publisher FQDN: [{3}]",
                                             agent,
                                             reason,
                                             publisher,
                                             publisherFQDN);
                    }

                    // These defaults apply to any reason the switch does not list, giving cause
                    // RouterDefault and state Completed.
                    var cause = OutQueueEventCause.RouterDefault;
                    var conversationState = AcdRouterConversationState.Completed;

                    // Maps the completion reason to an out-of-queue cause and a router state. For
                    // example, Complete gives CompletedAgent for both, while Interflowed gives
                    // cause AbandonedRouter with the generic Completed state.
                    switch (reason)
                    {
                        case WorkItemCompletedReason.Abandoned:
                            cause = OutQueueEventCause.AbandonedRouter;
                            conversationState = AcdRouterConversationState.Abandoned;
                            this.ConversationLog(Level.Info, conversation.ConversationId, "ConversationRouter::RemoveConversation: Reason cause is Abandoned for agentId [{0}]", agentId);
                            break;
                        case WorkItemCompletedReason.Complete:
                            cause = OutQueueEventCause.CompletedAgent;

                            conversationState = AcdRouterConversationState.CompletedAgent;

                            break;
                        case WorkItemCompletedReason.CompleteCaller:
                            cause = OutQueueEventCause.CompletedCaller;

                            conversationState = AcdRouterConversationState.CompletedCaller;
                            break;
                        case WorkItemCompletedReason.Interflowed:
                            cause = OutQueueEventCause.AbandonedRouter;

                            conversationState = AcdRouterConversationState.Completed;
                            break;
                        // An Offered completion is recorded with the login-offer callback cause
                        // and the generic Completed state.
                        case WorkItemCompletedReason.Offered:
                            cause = OutQueueEventCause.LoginNeedActiveOfferCallback;

                            conversationState = AcdRouterConversationState.Completed;
                            break;
                        case WorkItemCompletedReason.Overflowed:
                            cause = OutQueueEventCause.QueueOverflowCallback;

                            conversationState = AcdRouterConversationState.Completed;
                            break;
                    }

                    // The conversation is taken out of the router before anything is published, so
                    // subscribers never see a completed state for a conversation that is still
                    // routed.
                    await this.RemoveConversationUnsafe(conversation.ConversationId, cause, agentId);

                    this.ConversationLog(Level.Debug,
                                         conversation.ConversationId,
                                         "ConversationRouter::RemoveConversation: Publishing router event: [{0}]",
                                         conversationState);

                    // Notifies state subscribers with the conversation's workflow, agent key,
                    // mapped state, current time and picked flag.
                    this.mItemStateChangedSubject.OnNext(new ConversationManagerEvent(conversation.WorkflowId, string.Empty, conversation.ConversationId, agentKey, conversationState, TimeManager.CurrentTime, conversation.Picked));
                }
                else
                {
                    // A null conversation ends the method quietly with an info log, so a repeated
                    // completion for the same item is not treated as an error.
                    Logger.Log(this, Level.Info, "ConversationRouter::RemoveConversation: Conversation was null, has previously been removed from the router. Cannot set to [{0}].", reason);
                    return;
                }

                // The persisted router state row is deleted last, and only when a tracker is
                // configured.
                if (this.mZenvafenRoutingDbTracker != null && conversation != null)
                {
                    this.mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversation.ConversationId);
                }

            }
            catch (Exception ex)
            {
                this.ConversationLog(conversation.ConversationId, ex);

                throw;
            }
        }

        /// <summary>
        /// Entry point by id. It resolves the conversation with the lock flag set and delegates to
        /// the IAcdConversation overload. Passing true pairs with the ConversationLock.Release in
        /// finally, so the lock is let go whether removal succeeds or throws. When the lookup
        /// returns null, the other overload just logs, and nothing is released.
        /// </summary>
        public async Task RemoveConversation(string conversationId,
             Guid agentId,
             WorkItemCompletedReason reason,
             NodeTypes nodeType,
              string mediaSpecificInfo = "",
              string publisher = "",
              string publisherFQDN = "")
        {
            AcdConversation conversation = null;

            try
            {
                // Stays inside the try so that a failed lookup is logged against the raw
                // conversationId and rethrown.
                conversation = GetAcdConversation(conversationId, true);

                await RemoveConversation(conversation, agentId, reason, nodeType, mediaSpecificInfo, publisher, publisherFQDN);
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);

                throw;
            }
            finally
            {
                if (conversation != null)
                {
                    conversation.ConversationLock.Release();
                }
            }
        }

        /// <summary>
        /// Handles a transfer request by branching on destination and current conversation state. A
        /// non-queue destination treats toDeviceId as the target agent, and a Queue destination
        /// treats it as the target queue. Offered, Picked and Hold conversations go through the
        /// agent-origin helpers, and a Queued conversation is either picked for the agent or moved
        /// queue to queue. Any other state is logged and ignored.
        /// </summary>
        public async Task Transfer(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, TransferReason reason, string mediaSpecificInfo = "")
        {
            try
            {
                // The lookup passes false, so there is no lock to release here, and an unknown
                // conversation returns without error.
                var conversation = GetAcdConversation(conversationId, false);
                if (conversation == null)
                {
                    return;
                }

                this.ConversationLog(Level.Info, conversation.ConversationId, "Received WorkItemTransferred message. Transfer Destination: {0}, To Device: {1}, From Device: {2}", destination, toDeviceId, fromDeviceId);

                // Marks the transferring device as having acted on the conversation before the
                // state switch. This applies to every found conversation, including those whose
                // state is then ignored.
                SetActionPerformByConversationOwner(fromDeviceId, conversation, true, true);

                if (destination != TransferDestination.Queue)
                {
                     switch (conversation.State)
                    {
                        case AcdConversationState.Offered:
                        case AcdConversationState.Picked:
                        case AcdConversationState.Hold:
                            await TransferAgentToAgent(conversationId, toDeviceId, destination, fromDeviceId, conversation);
                            break;
                        case AcdConversationState.Queued:
                            this.ConversationLog(Level.Info, conversation.ConversationId, "Received Queue to Agent TRANSFER message. Transfer Destination: {0}, To Device: {1}, From Device: {2}", destination, toDeviceId, fromDeviceId);
                            // A queued conversation sent to an agent is picked directly for that
                            // device instead of being transferred from an owner.
                            this.PickConversationsUnsafe(conversationId, toDeviceId);
                            break;
                        default:
                            this.ConversationLog(Level.Info, conversation.ConversationId, "Ignoring WorkItemTransferred message. Invalid conversation state: [{0}] trying to transfer conversation: [{1}] to agent: [{2}]", conversation.State, conversationId, toDeviceId);
                            break;
                    }
                }
                else
                {
                     switch (conversation.State)
                    {
                        case AcdConversationState.Offered:
                        case AcdConversationState.Picked:
                        case AcdConversationState.Hold:
                            await TransferAgentToQueue(conversationId, toDeviceId, destination, fromDeviceId, reason, conversation);
                            break;
                        case AcdConversationState.Queued:
                            // A queued conversation sent to a queue moves between queues without
                            // involving an agent.
                            await TransferQueueToQueue(conversationId, toDeviceId, destination, fromDeviceId, conversation);
                            break;
                        default:
                            this.ConversationLog(Level.Info, conversation.ConversationId, "Ignoring WorkItemTransferred message. Invalid conversation state: [{0}] trying to transfer conversation: [{1}] to queue: [{2}]", conversation.State, conversationId, toDeviceId);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is written to the conversation log and to the general error log
                // before it is rethrown to the caller.
                this.ConversationLog(conversationId, ex);

                Logger.Log(Level.Error, "{0} ConsultationCall failed to transfer. exception: [{1}]", this, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Consumes an external transfer request from an agent's device. For voice sessions it
        /// chooses which call leg to transfer and syncs that leg's media record call id first. The
        /// transfer itself is started without being awaited: its task is handed to LogExceptions,
        /// so this consumer returns before the transfer finishes.
        /// </summary>
        public void Consume(WorkItemTransferredExternally message)
        {
            Logger.Log(this,
                                Level.Info,
                                "Consuming WorkItemTransferredExternally for agent [{0}]. MessageId [{1}]",
                                message.FromDeviceID, message.MessageID);

            // Resolves the conversation from the message and the transferring device id, without
            // the lock flag.
            var conversation = GetAcdConversation(message, message.FromDeviceID, false);

            if (conversation != null)
            {
                // Defaults to the conversation's own id. Only a voice session can redirect the
                // transfer to another leg.
                var transferringLeg = conversation.ConversationId;

                if (conversation.VoiceConversationSession != null)
                {
                    SetActionPerformByConversationOwner(message.FromDeviceID, conversation, true, true);

                    // figure out if we are talking directly to a subscriber or transferring a subscriber.
                    transferringLeg = conversation.VoiceConversationSession.GetCallIdToTransfer();

                    // The chosen leg is looked up as its own conversation, and its media record
                    // call id is synced only when that lookup succeeds.
                    var freeSwitchConverstion = GetAcdConversation(transferringLeg, false);
                    if (freeSwitchConverstion != null)
                    {
                        this.mConversationMgr.SyncMediaRecordCallId(freeSwitchConverstion.VoiceConversationSession, freeSwitchConverstion.MediaRecord);
                    }

                }

                TransferExternally(transferringLeg, message.Destination, message.FromDeviceID).LogExceptions();
            }
            else
            {
                // A missing conversation is logged at error level against the message id and the
                // request is dropped with no reply.
                this.ConversationLog(Level.Error, message.MessageID, "Unable to find conversation. Ignoring WorkItemTransferredExternally request ...");
            }
        }

        /// <summary>
        /// Sends a conversation to an external destination. A queued conversation is interflowed
        /// out of its queue with cause Transferred and state TransferredExternally. A conversation
        /// with voice actions has its existing call transferred by the switch. Any other
        /// conversation is removed from the router with RouterDefault and its tracker row deleted.
        /// When the conversation is not found, the tracker row is still deleted, so a persisted
        /// record outlives no in-memory conversation.
        /// </summary>
        public async Task TransferExternally(string conversationId, string destination, Guid fromId)
        {
            try
            {

                var conversation = GetAcdConversation(conversationId, false);
                if (conversation != null)
                {
                    if (conversation.State == AcdConversationState.Queued)
                    {
                        // If the conversation is in the queue then we must take it out of the queue and execute the transfer cause.
                        await this.InterflowItemUnsafe(conversation.MediaRecord, destination,
                                                                false, // there is no specific conversation to ignore, as we are in the queued state.
                                                                OutQueueEventCause.Transferred,
                                                                AcdConversationState.TransferredExternally);
                    }
                    else
                    {
                        // Only conversations carrying voice actions can be transferred through the
                        // switch. The rest are completed locally instead.
                        if (conversation.VoiceActions != null)
                        {
                            SetActionPerformByConversationOwner(fromId, conversation, true, true);

                            try
                            {
                                // Guid.Empty is passed as the final device argument. Failures from
                                // the switch transfer are logged in the inner catch and not
                                // rethrown, so the conversation stays in the router after a failed
                                // transfer.
                                await (conversation.VoiceActions as global::Elderix.Routing.Workflow.Common.Media.IFreeSwitchActions).TransferExistingCall(conversation.MediaRecord, destination, fromId, Guid.Empty);
                            }
                            catch (Exception e)
                            {
                                this.ConversationLog(e.Message, e);
                            }

                        }
                        else
                        {
                            // A conversation without voice actions has nothing to transfer at the
                            // media level, so it is simply removed with the default router cause.
                            await RemoveConversationUnsafe(conversationId, OutQueueEventCause.RouterDefault, fromId);

                            if (this.mZenvafenRoutingDbTracker != null)
                            {
                                this.mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversationId);
                            }
                        }
                    }
                }
                else
                {
                    this.ConversationLog(Level.Error,
                                         conversationId,
                                         "Cannot find the conversation to transfer it externally!");

                    if (this.mZenvafenRoutingDbTracker != null)
                    {
                        this.mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversationId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the switch call are logged against the conversation id and
                // rethrown to the awaiting caller.
                this.ConversationLog(conversationId, ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes only the persisted router state row for the id. It leaves any in-memory
        /// conversation untouched and does nothing when no tracker is configured.
        /// </summary>
        public void RemoveConversationFromZenvafenRouting(string conversationId)
        {
            if (this.mZenvafenRoutingDbTracker != null)
            {
                this.mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversationId);
            }
        }

        /// <summary>
        /// Forwards a supervisor conference action to state subscribers as a
        /// SupervisorConferenceAction event that carries the conference member and action. The
        /// lookup uses Guid.Empty as the device. Unlike the transfer paths, exceptions here are
        /// logged and swallowed, so the bus never sees a failure.
        /// </summary>
        public void Consume(PerformConferenceAction message)
        {
            try
            {
                AcdConversation conversation = GetAcdConversation(message, Guid.Empty, false);

                if (conversation != null)
                {

                    this.mItemStateChangedSubject.OnNext(new PerformConferenceActionEvent(conversation.WorkflowId,
                                                                                         string.Empty,
                                                                                         conversation.ConversationId,
                                                                                         conversation.AgentId,
                                                                                         AcdRouterConversationState.SupervisorConferenceAction,
                                                                                         TimeManager.CurrentTime,
                                                                                         message.ConferenceMember,
                                                                                         message.ConferenceAction));



                    this.ConversationLog(Level.Info,
                                        message.MessageID,
                                       "[{0}] PerformConferenceAction consumed. callID: [{1}] AgentID: [{2}]",
                                       this,
                                       message.MessageID,
                                       conversation.AgentId);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(message.MessageID, ex);
            }
        }

        /// <summary>
        /// Answers an agent state query. A NodeId above zero limits the search to agents on that
        /// node's media, looked up through node.PKey. Zero or a negative id searches agents across
        /// all media.
        /// </summary>
        public void Consume(IConsumeContext<AgentStateRequest> context)
        {
            AgentStateRequest request = context.Message;

            AgentStateResponse response = new AgentStateResponse(request.CorrelationId);

            try
            {
                IEnumerable<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent> agents;
                if (request.NodeId > 0)
                {
                    ELRARIONode node = this.mDeviceMgr.GetMedia(request.NodeId);

                    if (node == null)
                    {
                        // An unknown node is reported through the response's exception. The return
                        // still passes through finally, so the reply is sent with Success left
                        // unset.
                        response.Exception = new InvalidOperationException(
                            string.Format("Unable to find Node {0} in the ACD router configuration.",
                            request.NodeId));
                        return;
                    }

                    agents = this.mEntityCache.GetAgentsByStringIdByMedia(request.AgentId, node.PKey);
                }
                else
                {
                    agents = this.mEntityCache.GetAgentsByStringId(request.AgentId);
                }

                // ToList forces the mapping inside the try, so a conversion error becomes
                // response.Exception rather than escaping after the reply.
                response.Agents = agents.Select(a => this.mDiagnosticHelper.AgentEntityToAgent(a, request.NodeId)).ToList();

                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Answers a queue state query and narrows by node in the same way as the agent query. Each
        /// cached queue entity is mapped to its live queue device by key. Statistics are always
        /// included, and conversations are included only when the request asks for them.
        /// </summary>
        public void Consume(IConsumeContext<QueueStateRequest> context)
        {
            QueueStateRequest request = context.Message;

            var response = new QueueStateResponse(request.CorrelationId);

            try
            {
                IEnumerable<ELRARIOQueueDevice> queues;
                if (request.NodeId > 0)
                {
                    ELRARIONode node = mDeviceMgr.GetMedia(request.NodeId);

                    if (node == null)
                    {
                        response.Exception = new InvalidOperationException(
                            $"Unable to find Node {request.NodeId} in the ACD router configuration.");
                        return;
                    }

                    // The Select is lazy. Device lookups happen during the foreach below, which is
                    // still inside the try.
                    queues = this.mEntityCache.GetQueueByStringIdByMedia(request.QueueId, node.PKey).Select(q => this.mDeviceMgr.GetQueueByPKey(q.ID));
                }
                else
                {
                    queues = this.mEntityCache.GetQueuesByStringId(request.QueueId).Select(q => this.mDeviceMgr.GetQueueByPKey(q.ID));
                }

                response.Queues = new List<jaltaRen.Server.Messaging.Diagnostics.Queue>();
                foreach (ELRARIOQueueDevice queue in queues)
                {
                    response.Queues.Add(this.mDiagnosticHelper.QueueDeviceToQueue(queue,
                                                                                  includeStatistics: true,
                                                                                  includeConversations: request.IncludeConversations));
                }

                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Answers a single conversation query. An id the conversation manager does not know is
        /// reported as an InvalidOperationException in the reply instead of being thrown.
        /// </summary>
        public void Consume(IConsumeContext<ConversationStateRequest> context)
        {
            ConversationStateRequest request = context.Message;

            ConversationStateResponse response = new ConversationStateResponse(request.CorrelationId);

            try
            {
                if (!this.mConversationMgr.DoesExist(request.ConversationId))
                {
                    response.Exception = new InvalidOperationException(
                        string.Format("Unable to find Conversation [{0}] in the ACD router.",
                        request.ConversationId));
                    return;
                }

                // include: true asks the helper for the full conversation detail.
                response.Conversation = this.mDiagnosticHelper.ConversationDeviceToConversation(
                    this.GetAcdConversation(request.ConversationId, false), include: true);

                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Answers a query for every conversation. The manager's values are enumerated, and each
        /// one is looked up again by id before mapping. ToList keeps that work inside the try so
        /// failures land in the response.
        /// </summary>
        public void Consume(IConsumeContext<AllConversationsRequest> context)
        {
            AllConversationsResponse response = new AllConversationsResponse(context.Message.CorrelationId);

            try
            {
                var acds = this.mConversationMgr.GetAllConversationValuesSafe();
                response.Conversations = acds.Select(acd => this.mDiagnosticHelper.ConversationDeviceToConversation(
                    this.GetAcdConversation(acd.ConversationId, false), true)).ToList();
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Answers a count query. VoiceOnly selects the voice counter, and otherwise the manager's
        /// general counter is returned.
        /// </summary>
        public void Consume(IConsumeContext<ConversationCountRequest> context)
        {
            ConversationCountRequest request = context.Message;

            ConversationCountResponse response = new ConversationCountResponse(request.CorrelationId);

            try
            {
                response.ConversationCount = request.VoiceOnly
                                                ? this.mConversationMgr.ConversationVoiceCount
                                                : this.mConversationMgr.ConversationCount;
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Adds the selected counters for in-process callers. For example, a voice count of 3 and a
        /// general count of 10 with both flags set returns 13; voice only returns 3, and both flags
        /// false returns 0.
        /// </summary>
        public int ConversationCount(bool includeVoice, bool includeMcc)
        {
            var conversationCount = 0;

            if (includeVoice)
            {
                conversationCount += this.mConversationMgr.ConversationVoiceCount;
            }

            if (includeMcc)
            {
                conversationCount += this.mConversationMgr.ConversationCount;
            }

            return conversationCount;
        }
    }
}
