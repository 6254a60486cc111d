/*
 * Offers a queued conversation to its assigned agent and handles the agent's responses.
 * OfferToAgent finds the conversation and its agent, marks the agent as ringing and sends a
 * remove-from-queue event. When the conversation has voice actions and a voice session, it rings
 * the agent, and on success it publishes AgentAcceptedWorkItem. Each kind of failure leads to a
 * requeue plus a decline, a work-item-completed message, or a failed conversation. The Consume
 * handlers find the conversation for a bus message and start RejectOfferToAgent,
 * AcceptConversation or PickConversation on a thread-pool task, so the handler returns before that
 * work ends.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Polly;
using Polly.Retry;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Monitoring.Client;
using jaltaRen.Routing.Common;
using jaltaRen.Routing.Common.WorkflowExtensions;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Workflow.Common.Media;
using MassTransit;
using Elderix.Routing.Workflow.Common;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using jaltaRen.Configuration;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.Logging;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : IConversationRouter, IConversationRouterDiagnostics, IMediaProvider
    {
        /// <summary>
        /// The agent who is rung is always item.AgentId; agentId is used only to decide whether to
        /// look for a better correlation id. With retryPollyEnabled true and isLastRetry false, an
        /// invalid-destination failure is rethrown so a caller's retry can run the offer again.
        /// With isLastRetry true the item is requeued and declined instead.
        /// </summary>
        public async Task OfferToAgent(string conversationId, Guid agentId, bool retryPollyEnabled = false, bool isLastRetry = true)
        {
            // Declared outside the try so the voice offer and every catch block below can use the
            // conversation and agent found here.
            AcdConversation item;
            ELRARIOAgentDevice agent;

            try
            {
                // Passes false for checkPickedWorkItems; if nothing is found the offer stops with
                // only an error log.
                item = GetAcdConversation(conversationId,/*checkPickedWorkItems*/false);
                if (item == null)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent - Unable to find item: [{0}]", conversationId);
                    return;
                }

                // The agent comes from the conversation's own AgentId, not from the agentId
                // argument.
                agent = mDeviceMgr.GetAgentByPKey(item.AgentId);
                if (agent == null)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent - Unable to find agent: [{0}] - ConversationID: [{1}]", item.AgentId, conversationId);
                    return;
                }

				// The agent is marked ringing before the dequeue event is sent and before the
				// media offer, so the agent's state shows the offer while the call is still being
				// placed.
				agent.SetRinging(item, TimeManager.CurrentTime);

				// A picked item reports Picked as its dequeue cause; any other item reports
				// IbnQueueCallControl.
				OutQueueEventCause dequeueCause = item.Picked ? OutQueueEventCause.Picked : OutQueueEventCause.IbnQueueCallControl;
                // Not awaited, so the offer goes on without waiting for the event to be sent.
                SendRemoveFromQueueEvent(item, agent.PKey, DeviceTypes.Agent, dequeueCause).LogExceptions();
            }
            catch (System.Exception ex)
            {
                // Any failure during lookup, ringing or dequeue ends the offer here; nothing is
                // requeued or published.
                Logger.Log(conversationId, ex);
                return;
            }

            Logger.Log(Level.Info, "ConversationRouter::OfferToAgent - Offering conversation to Agent: [{0}] - ConversationID: [{1}] - isLastRetry: [{2}]", agent, conversationId, isLastRetry);
			// Without voice actions or a voice session, the method ends after the log line above
			// and publishes nothing.
			if (item.VoiceActions != null && item.VoiceConversationSession != null)
            {
                try
                {
                    // The timeout is twice the requeue time in milliseconds; the cast binds before
                    // the multiply. For example, a RequeueTime of 15 seconds gives (int)15000 * 2
                    // = 30000.
                    await item.VoiceActions.OfferToAgent(item.MediaRecord, (int)item.RequeueTime.TotalMilliseconds * 2, agent.SipAddress);
                    // Once the offer has succeeded, the outbound make-call flag in the media
                    // record's variable data is set back to false.
                    if (item.MediaRecord.GetVariableData<bool>("ExecutingOutboudMakeCallToQueue")) //PF-131827: Clear Outbound flag in VCON once offered to agent
                    {
                        item.MediaRecord.UpdateVariableData("ExecutingOutboudMakeCallToQueue", false, false);
                    }

                    this.ConversationLog(Level.Info, item.ConversationId, "Successfully finished offered item to agent [{0}] from QueueId[{1}]", agent, item.QueueId);
                    // For an enhanced transfer that has an other-party call id, an OfferToAgent
                    // state event is pushed for that other call. The event carries this agent's
                    // key, so state changes on that leg can be followed.
                    if (item.VoiceConversationSession.Tags.ContainsKey("RequestReason") && item.VoiceConversationSession.Tags["RequestReason"].Equals("EnhanceTransfer") && !string.IsNullOrEmpty(item.VoiceConversationSession.OtherPartyCallId))
                    {
                        Logger.Log(Level.Info, "Listening to ItemStateChanged on OtherPartyCallID: [{0}]",item.VoiceConversationSession.OtherPartyCallId);

                        mItemStateChangedSubject.OnNext(new ConversationManagerEvent(
                           item.WorkflowId,
                           item.CurrentActivityId,
                           item.VoiceConversationSession.OtherPartyCallId,
                           agent.PKey,
                           AcdRouterConversationState.OfferToAgent,
                           TimeManager.CurrentTime,
                           item.Picked
                        ));
                    }

                    // The correlation id starts as the item's own. If that is empty, it is taken
                    // from the other party's conversation when that one has a non-empty id.
                    Guid correlationId = item.AgentAcceptedWorkItemCorrelationId;

                    if (item.AgentAcceptedWorkItemCorrelationId == Guid.Empty && !string.IsNullOrEmpty(item.VoiceConversationSession.OtherPartyCallId))
                    {
                        AcdConversation otherParyConv = GetAcdConversation(item.VoiceConversationSession.OtherPartyCallId);
                        if (otherParyConv != null && otherParyConv.AgentAcceptedWorkItemCorrelationId != Guid.Empty)
                            correlationId = otherParyConv.AgentAcceptedWorkItemCorrelationId;
                    }

                    // When the caller asked for a different agent than the item's, the first
                    // conversation held by the item's agent wins, if it has a non-empty
                    // correlation id. The warning log records both ids.
                    if (agentId != item.AgentId)
                    {
                        var agentConvs = mConversationMgr.GetAgentConversations(agent.PKey);
                        if (agentConvs != null)
                        {
                            var agentConv = agentConvs.FirstOrDefault();
                            if (agentConv != null)
                            {
                                if (agentConv.AgentAcceptedWorkItemCorrelationId != Guid.Empty)
                                {
                                    Logger.Log(Level.Warn, "ConversationRouter - using correct correlationID: [{0}] - instead of: [{1}] for AgentID: [{2}]",
                                        agentConv.AgentAcceptedWorkItemCorrelationId, correlationId, agentId);
                                    correlationId = agentConv.AgentAcceptedWorkItemCorrelationId;
                                }
                            }
                        }
                    }

                    // Success is published with the agent's node type and is not awaited.
                    mServiceBus.Publish(new AgentAcceptedWorkItem(correlationId, item.ConversationId, agent.PKey, DateTimeOffset.Now) { Success = true, NodeType = agent.Node.Type });
                }
                catch (MediaProviderCallAbandonedException ex)
                {
                    // An abandoned call is read as either an agent decline or a caller abandon,
                    // based on which device released it and whether the other-party leg still
                    // exists.
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderCallAbandonedException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);

                    mEntityCache.GetDevice<Agent>(agent.PKey);
                    var employeeLineUri = mConfigProvider.GetLineUriByAgent(agent.PKey);
                    var isActiveLeg = item.VoiceConversationSession.CallLegExists(item.VoiceConversationSession.OtherPartyCallId);

                    // Example: if the agent's own line URI released the call while the other leg
                    // is active, the item is requeued and declined as NoAnswer. Any other release
                    // completes the work item as WasAbandoned, with no requeue.
                    if (isActiveLeg && ex.ReleasingDevice == employeeLineUri)
                    {
                        Logger.Log(Level.Info, "OfferToAgent::MediaProviderCallAbandonedException - ReleaseDevice [" + ex.ReleasingDevice + "] - employeeLineUri [" + employeeLineUri + "] - " +
                            $"Indicates Agent is declining - Leg: {item.VoiceConversationSession.OtherPartyCallId} isActiveLeg {isActiveLeg}");

                        RequeueItem(agent.PKey, item, InQueueEventCause.Declined, true);
                        PublishAgentDeclined(conversationId, item.AgentId, agent.PKey, item.QueueId, AgentDeclinedReason.NoAnswer);
                    }
                    else
                    {
                        Logger.Log(Level.Info, "OfferToAgent::MediaProviderCallAbandonedException: ReleaseDevice [" + ex.ReleasingDevice + "] - employeeLineUri [" + employeeLineUri + "] - Indicates an abandon" +
                            $" - Leg: {item.VoiceConversationSession.OtherPartyCallId} isActiveLeg {isActiveLeg}");
                        PublishWorkItemCompleted(conversationId,
                        WorkItemCompletedReason.WasAbandoned, agent);
                    }
                }
                catch (System.TimeoutException ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::TimeoutException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);
                    // A timeout requeues with cause TimedOut but reports the decline reason as
                    // InvalidNumber.
                    RequeueItem(agent.PKey, item, InQueueEventCause.TimedOut, true);
                    PublishAgentDeclined(conversationId, item.AgentId, agent.PKey, item.QueueId, AgentDeclinedReason.InvalidNumber);
                }
                catch (MediaProviderDestinationBusyException ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderDestinationBusyException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);

                    // The queue is looked up only to read its reseize settings.
                    var queue = mEntityCache.GetDevice<QueueBase>(item.QueueId);

                    // With reseize enabled, the decline is published here directly as UserBusy
                    // with the queue's reseize timer. It is keyed by the item's conversation id,
                    // so it does not go through the call-id choice in PublishAgentDeclined.
                    if (queue != null && queue.IsReseizeTimeEnabled)
                    {
                        Logger.Log(Level.Info, string.Format("ConversationRouter::OfferToAgent::MediaProviderDestinationBusyException: Queue is not null and IsReseizeTimeEnabled Indicates a Decline"));

                        RequeueItem(agent.PKey, item, InQueueEventCause.Declined, true);

                        mServiceBus.Publish(new AgentDeclinedWorkItem(
                            item.ConversationId,
                            agent.PKey,
                            item.QueueId,
                            AgentDeclinedReason.UserBusy,
                            DateTimeOffset.Now)
                        {
                            ReseizeTimer = queue.ReseizeTimerValue
                        });
                    }
                    else
                    {
                        // A missing queue or disabled reseize is logged and then handled as an
                        // ordinary NoAnswer decline.
                        var msg = string.Format("ConversationRouter::OfferToAgent::MediaProviderDestinationBusyException: Queue is null [{0}] is IsReseizeTimeEnabled [{1}]", (queue == null ? "true" : "false"), (queue != null ? queue.IsReseizeTimeEnabled.ToString() : "n/a"));
                        msg = string.Format("{0} Indicates agent is declining", msg);
                        Logger.Log(Level.Info, msg);

                        RequeueItem(agent.PKey, item, InQueueEventCause.Declined, true);
                        PublishAgentDeclined(conversationId, item.AgentId, agent.PKey, item.QueueId, AgentDeclinedReason.NoAnswer);
                    }
                }
                catch (MediaProviderAgentDisconnectedException ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderAgentDisconnectedException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);
                    // A stored DeclineReason of InvalidNumber requeues with cause TimedOut; any
                    // other stored reason requeues as Declined.
                    var dequeueReason = item.DeclineReason == AgentDeclinedReason.InvalidNumber ? InQueueEventCause.TimedOut : InQueueEventCause.Declined;

                    Logger.Log(Level.Info, string.Format("ConversationRouter::OfferToAgent::MediaProviderAgentDisconnectedException: item.DeclineReason = [{0}] dequeueReason [{1}]",
                        item.DeclineReason, dequeueReason));

                    // A stored BargedIn reason is reported as NoAnswer; any other stored reason is
                    // passed on unchanged, e.g. InvalidNumber stays InvalidNumber.
                    var declineReason = item.DeclineReason == AgentDeclinedReason.BargedIn ? AgentDeclinedReason.NoAnswer : item.DeclineReason;

                    Logger.Log(Level.Info, string.Format("ConversationRouter::OfferToAgent::MediaProviderAgentDisconnectedException: item.DeclineReason = [{0}] declineReason [{1}]",
                        item.DeclineReason, declineReason));

                    RequeueItem(agent.PKey, item, dequeueReason, true);
                    PublishAgentDeclined(conversationId, item.AgentId, agent.PKey, item.QueueId, declineReason);
                }
                catch (MediaProviderInvalidDestinationException ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderInvalidDestinationException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);
                    Logger.Log(Level.Info, string.Format("ConversationRouter::OfferToAgent::MediaProviderInvalidDestinationException: Setting reason as InQueueEventCause.Declined"));

                    // Requeue and decline happen only on the last attempt. Before that, the
                    // exception is rethrown with its stack for the retry policy if retries are
                    // enabled; otherwise it is swallowed and nothing further happens.
                    if (isLastRetry)
                    {
                        RequeueItem(agent.PKey, item, InQueueEventCause.Declined, true);
                        PublishAgentDeclined(conversationId, item.AgentId, agent.PKey, item.QueueId, AgentDeclinedReason.NoAnswer);
                    }
                    else if (retryPollyEnabled)
                    {
                        throw;
                    }
                }
                catch (MediaProviderInvalidCallSessionException ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderInvalidCallSessionException: Unable to offer call to agent: {0}; Message: {1}", agent, ex);
                    // An invalid call session fails the conversation with RoutingError without
                    // awaiting that, then completes the work item with ErrorOccurred. No requeue
                    // is done.
                    FailConversation(conversationId, FailedRouteReason.RoutingError).LogExceptions();

                    if (item != null)
                    {
                        PublishWorkItemCompleted(item.ConversationId,
                        WorkItemCompletedReason.ErrorOccurred, agent);
                    }
                }
                catch (MediaProviderCancelInviteException x)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::MediaProviderCancelInviteException: Unable to offer call to agent: {0}; Message: {1}", x.InviteeDN, x);
                    // Completion is keyed on the invitee call id carried by the exception, not on
                    // conversationId.
                    PublishWorkItemCompleted(x.InviteeCallID, WorkItemCompletedReason.WasAbandoned, agent);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "ConversationRouter::OfferToAgent::Catch all exception: Unable to offer call to agent: {0}; agentID {1} Message: {2}",
                        agent, item.AgentId, ex);

                    // On the last attempt, the conversation is failed and completed only while the
                    // agent's copy of it is still OfferToAgentPending; in any other state the
                    // error is only logged.
                    if (isLastRetry && (agent != null && item != null))
                    {
                        var  agentConversation = agent.GetConversation(item.ConversationId);
                        if (agentConversation != null)
                        {
                            Logger.Log(this, Level.Info, "ConversationRouter::OfferToAgent::Exception Ocurred on OfferToAgent: Agent:[{0}] State:[{1}]", agent.Name, agentConversation.State);

                            if (agentConversation.State == AcdConversationState.OfferToAgentPending)
                            {
                                FailConversation(conversationId, FailedRouteReason.RoutingError).LogExceptions();

                                Logger.Log(this, Level.Info, "OfferToAgent Publishing WIC: Agent:[{0}] State:[{1}]", agent.Name, agentConversation.State);
                                PublishWorkItemCompleted(item.ConversationId, WorkItemCompletedReason.ErrorOccurred, agent);
                            }       
                        }
                    }

                    // When retries are enabled, an invalid-destination exception wrapped inside
                    // another exception is unwrapped and thrown, so the caller's retry sees that
                    // type.
                    if (retryPollyEnabled && ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException)
                    {
                        throw ex.InnerException;
                    }
                  }
             }
        }

        /// <summary>
        /// Publishes an agent decline. convAgentPkey is the conversation's agent and agentPkey the
        /// declining agent; comparing them picks which call id the message is keyed by.
        /// </summary>
        public void PublishAgentDeclined(string conversationId, Guid convAgentPkey, Guid agentPkey, Guid queueId, AgentDeclinedReason agentDeclinedReason)
        {
            // MinValue stands for no reseize timer; it stays that way unless the override below
            // finds a queue with reseize enabled.
            TimeSpan reseizeTimer = TimeSpan.MinValue;

            // Logic to check if the queue has IsReseize time enabled, and if it does...
            // To end up with a User Busy state... Overriding AgentDeclinedVerb with UserBusy. 
            if (AcdRouterSettings.Default.OverrideSystemMakeBusyWithReseizeTimer)
            {
                // The override changes the reason only when the queue exists and has reseize
                // enabled; otherwise it logs an error and keeps the given reason.
                var queue = mEntityCache.GetDevice<QueueBase>(queueId);

                if (queue != null && queue.IsReseizeTimeEnabled)
                {
                    Logger.Log(this, Level.Info, $"Overriding AgentDeclinedReason {agentDeclinedReason} with UserBusy because of override setting");
                    reseizeTimer = queue.ReseizeTimerValue;
                    agentDeclinedReason = AgentDeclinedReason.UserBusy;
                }
                else
                {
                    Logger.Log(this, Level.Error, $"Overriding AgentDeclinedReason {agentDeclinedReason} Could not find queueId [{queueId}] due to IsQueue Null = [{(queue == null)}] IsReseizeTimeEnabled = [{(queue != null ? queue.IsReseizeTimeEnabled.ToString() : "none")}]");
                }
            }

            // Looked up without picked work items, as OfferToAgent does.
            AcdConversation item = GetAcdConversation(conversationId, false);
            if (item != null)
            {
                Logger.Log(this, Level.Info, $"Conversation AgentId [{convAgentPkey}] AgentPkey [{agentPkey}] CallId [{item.VoiceConversationSession.CallId}] OtherPartyCallId [{item.VoiceConversationSession.OtherPartyCallId}] QueueId [{queueId}]");

                // Example: if the conversation's agent is the declining agent, or the request
                // reason is EnhanceTransfer, the message uses CallId. Otherwise it uses
                // OtherPartyCallId, and falls back to CallId when that is null or empty.
                var otherPartyCallId = (convAgentPkey == agentPkey
                    || (item.VoiceConversationSession.Tags.ContainsKey("RequestReason") && item.VoiceConversationSession.Tags["RequestReason"].Equals("EnhanceTransfer")))
                    ? item.VoiceConversationSession.CallId
                    : item.VoiceConversationSession.OtherPartyCallId;

                if (string.IsNullOrEmpty(otherPartyCallId))
                    otherPartyCallId = item.VoiceConversationSession.CallId;
                
                // CallingDeviceId is always the session's CallId, whichever id the message is
                // keyed by.
                mServiceBus.Publish(
                     new AgentDeclinedWorkItem(otherPartyCallId,
                     agentPkey,
                     queueId,
                     agentDeclinedReason,
                     DateTimeOffset.Now)
                     {
                         ReseizeTimer = reseizeTimer,
                         CallingDeviceId = item.VoiceConversationSession.CallId,
                         CallingAgent = item.VoiceConversationSession.OtherPartyOnReleasingDevice
                     }); 
            }
            else
            {
                // When the conversation is gone, no decline is published at all.
                Logger.Log(this, Level.Warn, "Cannot to find conversation for id: [{0}], unable to send agent DECLINE message!", conversationId);
            }
        }

        /// <summary>
        /// OfferToAgentNack from a MAW Router to indicate the agent did not accept the Item
        /// </summary>
        /// <param name="message"></param>
        public void Consume(OfferToAgentNack message)
        {
            // The reject runs on a thread-pool task that is not awaited, so Consume returns before
            // the rejection finishes.
            var item = GetAcdConversation(message.MessageID);
            if (item != null)
            {
                Task.Run(() => RejectOfferToAgent(message.MessageID, message.Reason));
            }
            else
            {
                this.ConversationLog(Level.Warn, message.MessageID, "Unable to find conversation. Ignoring OfferToAgentNack message ...");
            }
        }

        /// <summary>
        /// Internal command to abort the item out of queue reserve, put it back into queued state, and put the agent into the queue if it is still available.
        /// </summary>
        /// <param name="agentId"></param>
        /// <param name="item"></param>
        /// <param name="cause"></param>
        public void RequeueItem(Guid agentId, IAcdConversation item, InQueueEventCause cause, bool setUnavailable = true)
        {
            // The agent and item are requeued first, then the deliver-to-queue event is sent;
            // cause is used only for that event.
            var agent = mDeviceMgr.GetAgentByPKey(agentId);
            RequeueItem(agent, item as AcdConversation, setUnavailable);
            SendDeliverToQueueEvent(item, cause);
        }

        /// <summary>
        /// Event that occurs when an agent calls MAW --> AgentAcceptedWorkItem - we call the ACD to Accept
        /// That the agent has picked the item prior to web socket event and movement of the item to RoutingRequest
        /// 
        /// There are several flow married to this event jump to AcceptConversation to see the logic
        /// </summary>
        /// <param name="message">the message from MAW, in this case correlationID is an item</param>
        public void Consume(AgentAcceptedWorkItem message)
        {
            // Messages that IsVoiceConversation flags are skipped here; OfferToAgent publishes
            // this same message type after a voice offer succeeds.
            if (message.IsVoiceConversation())
                return;

            // Found by the message together with the accepting agent's id.
            AcdConversation item = GetAcdConversation(message, message.AgentID);
            if (item == null)
            {
                this.ConversationLog(Level.Warn, message.MessageID, "Unable to find conversation. Ignoring AgentAcceptedWorkItem request ...");
            }
            else
            {
                // A non-empty OriginatingAgentId is moved into AgentId and then cleared, so this
                // hand-back happens only once per item.
                if (item.OriginatingAgentId != Guid.Empty)
                {
                    // Attached to the buddy agent
                    item.AgentId = item.OriginatingAgentId;
                    item.OriginatingAgentId = Guid.Empty;
                }

                // Acceptance runs on a thread-pool task and is not awaited.
                Task.Run(() => AcceptConversation(message.MessageID, message.AgentID));

            // Call into Case Helper with what we need!
            if (   message.NodeType == NodeTypes.SMS
                || message.NodeType == NodeTypes.WebChat 
                || message.NodeType == NodeTypes.Email)
            {
                  // Only for SMS, web chat and email, and only when the conversation was found,
                  // the case is upserted in Elasticsearch as Handled. The task is neither awaited
                  // nor checked.
                  Task.Factory.StartNew(() =>
                    {
                        return mCaseHelper.UpsertElasticsearchCase(
                            message.MessageID,
                            CaseState.Handled,
                            message.NodeType,
                            Guid.Empty,
                            message.AgentID
                        );
                    }
                );
            }

            }
        }

        /// <summary>
        /// Occurs when the Agent has chosen to answer an ACD Voice Call that has been parked on the Agent
        /// via a Hold - all contexts are in place to move the Call control from one Device to another, 
        /// now we have to let the Queue platform know to Lift the Hold so the call continues to flow down the Agents pipe.
        /// </summary>
        /// <param name="message">The Agent Pick Request from the MAW Router</param>
        public void Consume(AgentPickRequest message)
        {
            // Voice picks are skipped here.
            if (message.IsVoiceConversation())
                return;

            var conversation = GetAcdConversation(message, message.AgentId);
            if (conversation == null)
            {
                this.ConversationLog(Level.Warn, message.MessageID, "Unable to find conversation in the ConversationMgr. Ignoring AgentPickRequest...");
                return;
            }

            // The correlation id is stored before the pick task starts, so PickConversation can
            // read it from the conversation.
            conversation.AgentPickedWorkItemCorrelationId = message.CorrelationId;
            // The pick runs on a thread-pool task that is not awaited.
            Task.Run(() => { return PickConversation(conversation.ConversationId, message.AgentId); });
        }
    }
}
