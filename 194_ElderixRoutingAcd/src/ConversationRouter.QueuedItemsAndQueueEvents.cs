using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using MassTransit;
using MassTransit.RequestResponse.Configurators;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Polly;
using System.Reactive.Subjects;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// Media agnostic conversation router.
    /// </summary>
    public partial class ConversationRouter : IConversationRouter, IConversationRouterDiagnostics, IMediaProvider, IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>,
        Consumes<OfferToAgentAck>.All,
        Consumes<OfferToAgentNack>.All,
        Consumes<AgentAcceptedWorkItem>.All,
        Consumes<AgentPickRequest>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<AgentStateRequest>.Context,
        Consumes<AgentGroupStateRequest>.Context,
        Consumes<QueueStateRequest>.Context,
        Consumes<ConversationStateRequest>.Context,
        Consumes<AllConversationsRequest>.Context,
        Consumes<ConversationCountRequest>.Context,
        Consumes<QueueListRequest>.Context,
        Consumes<MassTransitStateRequest>.Context,
        Consumes<AuditConversationRequest>.Context,
        Consumes<PerformConferenceAction>.All,
        Consumes<PerformSilentMonitor>.Context,
        Consumes<CancelMessage>.All,
        Consumes<OriginateConversationResponse>.Context,
        Consumes<SwapHoldMessage>.All
    {

        #region Private Methods

        /// <summary>
        /// If there are no agents in the target agent groups specified for a queue, then we offer to all the agents
        /// as a fallback. Else, if offering to agent is disabled, or if agents are available to service the item
        /// we de-queue to all agents.
        /// </summary>
        private void ProcessQueuedItem(AcdConversation call, Dictionary<AcdConversation, AcdConversation> callsToBeDequeued)
        {
            // Tracks whether the conversation lock is not held (never acquired, or already released
            // by the no-agents path), so that it is released at most once and only if acquired.
            bool lockReleased = false;
            try
            {
                bool offerToAllAgents = false;

                // Waits at most 10 seconds for the lock. If the wait times out, processing goes on
                // after the warning below.
                if (!call.ConversationLock.Wait(TimeSpan.FromSeconds(10)))
                {
                    lockReleased = true;
                    ConversationLogExtensions.ConversationLog(this, Level.Warning, call.ConversationId, "*********** Conversation Lock Timed Out! Will continue to process conversation. ***********");
                }

                //Skip it if the conversation is pending an action from the workflow.
                if (call.IsPendingWorkflowAction)
                    return;

                //Check to make sure it's still an active queued call
                if (!ValidateCall(call) || call.State != AcdConversationState.Queued)
                {
                    // The caller removes these items after the pass. The dictionary is keyed by
                    // the conversation itself, so adding the same item twice only overwrites the
                    // entry.
                    ConversationLogExtensions.ConversationLog(this, Level.Warning, call.ConversationId, "Conversation: {0} is not in a queued state: {1}, de- queueing it!", call, call.State);

                    // Adding to pending removal list
                    callsToBeDequeued[call] = call;
                    return;
                }

                // Overflow is checked before any agent lookup. An overflowed item therefore goes
                // to its overflow activity even when an agent is free.
                if (HasConversationOverflowed(call))
                {
                    ConversationLogExtensions.ConversationLog(this, Level.Info, call.ConversationId, "Conversation: {0} is in an overflow state. Overflow conversation ...", call);
                    // Later passes return early at the IsPendingWorkflowAction check above, so the
                    // overflowed item is not re-evaluated until that flag is cleared.
                    call.IsPendingWorkflowAction = true; //it would be for the current activity
                    // this event has the activity as the OVERFLOW activity. Next processor will pick this up and route
                    // conversation to the appropriate activity.
                    mItemStateChangedSubject.OnNext(new ConversationManagerEvent(call.WorkflowId, call.CurrentActivityId, call.ConversationId, Guid.Empty,
                        AcdRouterConversationState.MEDIATASK_OVERFLOW, TimeManager.CurrentTime, call.Picked));
                }
                else if (call.PushItemToAgent)
                {
                    //If we find an agent to service the call ... 
                    AcdConversation currentCall = call;
                    ELRARIOAgentDevice agent = currentCall.GetAgentToRouteCallTo();

                    if (agent != null)
                    {
                        // All we really need to do here is re-serve this agent for this work item.
                        ReserveAgentForConversation(currentCall, agent, true, AcdRouterConversationState.QueuedToAgent);

                        // Adding to pending removal list
                        callsToBeDequeued[call] = call;
                    }
                    else if (call.OfferingAgentGroups.Count > 0)
                    {
                        //If we can NOT find an agent to service the call, and we are querying by group. 
                        //Query the ACD for all agents. This was the case when the call was not
                        //serviceable by any agents in that group. This is a test to see if any 
                        //agents are available.
                        offerToAllAgents = true;
                    }
                }
                else
                {
                    // Items that are not pushed to agents always take the no-agents path below.
                    // When the item is pushed and no agent is found, that path is taken only if
                    // OfferingAgentGroups is non-empty.
                    offerToAllAgents = true;
                }

                if (offerToAllAgents)
                {
                    // Because of this flag, NoAgentsAvailable is published only on the first pass
                    // that finds no agent. Later passes just set the flag again and publish
                    // nothing while it stays set.
                    if (!call.AttemptedOfferToAgent)
                    {
                        // OnNext runs the subscribers on this thread, so the lock is released
                        // first to let them take the conversation lock without waiting on this
                        // pass. Setting lockReleased keeps the finally block from releasing a
                        // second time.
                        if (!lockReleased)
                            call.ConversationLock.Release();
                        lockReleased = true;

                        //No route agent action ... this was the case when the call was not
                        //serviceable by any agents in that group. This is a test to see if any 
                        //agents are available.
                        mItemStateChangedSubject.OnNext(
                            new ConversationManagerEvent(call.WorkflowId, call.CurrentActivityId, 
                                call.ConversationId, Guid.Empty, AcdRouterConversationState.NoAgentsAvailable, 
                                    TimeManager.CurrentTime, call.Picked));

                    }

                    // Next pass will route this call appropriately.
                    call.AttemptedOfferToAgent = true;
                }

                return;
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failure on one item does not
                // reach the caller processing the other queued items.
                ConversationLogExtensions.ConversationLog(this, Level.Error, call.ConversationId, "Exeption was thrown while trying to process item: [{0}]! Message: {1}; Stack trace: {2}", call, e.Message, e.StackTrace);
            }
            finally
            {
                if (!lockReleased)
                    call.ConversationLock.Release();
            }
        }

        /// <summary>
        /// Reserve the agent for the given conversation.
        /// </summary>
        private void ReserveAgentForConversation(AcdConversation conversation, ELRARIOAgentDevice agent, bool pushedToAgent, AcdRouterConversationState state)
        {
            // All we really need to do here is re-serve this agent for this work item.
            agent.ReserveItemAgainstAgent(TimeManager.CurrentTime, conversation, pushedToAgent);
            // Picked conversations are reported with an empty activity id. Other conversations
            // carry their current activity.
            mItemStateChangedSubject.OnNext(new ConversationManagerEvent(conversation.WorkflowId,
                conversation.Picked? string.Empty : conversation.CurrentActivityId, 
                conversation.ConversationId, agent.PKey, state, TimeManager.CurrentTime, conversation.Picked));

        }

        /// <summary>
        /// Returns false when the item is already held by its agent, or when it has been queued
        /// more than 50 times; in the second case it is also removed. Any exception returns true,
        /// so the item is still queued.
        /// </summary>
        private bool PreQueueVerifyCall(AcdConversation call)
        {
            try
            {
                var currentAgent = mDeviceMgr.GetAgentByPKey(call.AgentId);
                //Make sure this call is not already offered to some other agent.
                if (currentAgent?.GetConversation(call.ConversationId) != null)
                {
                    var errorString = $"MCC Call {call.ConversationId} is already offered to agent: {currentAgent.Reporting}. Current state: {call.State}";
                    ConversationLogExtensions.ConversationLog(this, Level.Warning, call.ConversationId, errorString);
                    return false;
                }

                // The limit is strict: an item queued 50 times passes, and at 51 it is refused and
                // removed.
                if (call.NumberOfTimesQueued > 50)
                {
                    string errorString = $"MCC conversation {call.ConversationId} will not be queued as it has already been queued {call.NumberOfTimesQueued} times. Circular interflowing is a potential cause for this error";
                    ConversationLogExtensions.ConversationLog(this, Level.Error, call.ConversationId, errorString);

                    // The removal task is not awaited. A fault in it is only logged, and this
                    // method returns false straight away.
                    ConversationLogExtensions.LogExceptions(RemoveItem(currentAgent, call, OutQueueEventCause.Process));
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Log(this, e);

                // We'd rather try again rather than go on to the next step. Certainly, update call below doesnt have
                // the side effect as above so might as well just skip that.
                return true;
            }
        }

        /// <summary>
        /// Used to send a WorkItemEnqueued message through the ServiceBus to whoever is interested.
        /// </summary>
        private void SendDeliverToQueueEvent(IAcdConversation conversation, InQueueEventCause cause)
        {
            try
            {
                // When the item has no queue, only an error is logged and no WorkItemEnqueued is
                // published.
                ELRARIOQueueDevice queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
                if (queue != null)
                {
                    ConversationLogExtensions.ConversationLog(this, Level.Info, conversation.ConversationId, "Sending inqueue message to queue: {0} with cause: {1}", queue, cause);

                    EmailParser fromEmail;
                    EmailParser toEmail;
                    string screenPopUrl;

                    // Each media type maps its own variables onto the sender, recipient and
                    // subject fields. Voice and any unlisted node type use the default branch.
                    switch (queue.GetAssociatedNodeType())
                    {
                        case NodeTypes.EmailDevice:
                            screenPopUrl = conversation.MediaRecord.GetVariableData<string>("<<ScreenPopOnRinging>>");
                            fromEmail = new EmailParser(conversation.MediaRecord.GetVariableData<string>("<<From>>"));
                            toEmail = new EmailParser(conversation.MediaRecord.GetVariableData<string>("<<To>>"));
                            // Within this case the node type is always EmailDevice, so the value
                            // is true only when cause is Parked.
                            var supportsPickAction = queue.GetAssociatedNodeType() == NodeTypes.EmailDevice && cause == InQueueEventCause.Parked;
                            var emailDisplayName = fromEmail.DisplayName;
                            // Falls back to the <<Name>> variable when the From header has no
                            // display name.
                            if (string.IsNullOrEmpty(emailDisplayName))
                            {
                                emailDisplayName = conversation.MediaRecord.GetVariableData<string>("<<Name>>");
                            }
                            var workItemEnqueued = new WorkItemEnqueued(conversation.CaseID,
                                        conversation.ConversationId,
                                        queue.PKey,
                                        cause,
                                        fromEmail.EmailAddress,
                                        emailDisplayName,
                                        toEmail.EmailAddressList,
                                        toEmail.DisplayNameList,
                                        conversation.MediaRecord.GetVariableData<string>("<<Subject>>"),
                                        TimeManager.CurrentTime,
                                        conversation.WorkflowId,
                                        supportsPickAction)
                            {
                                TimeInQueue = conversation.TimeQueued,
                                TimeInSystem = conversation.TimeCreated,
                                ScreenPopOnRingingUrl = !string.IsNullOrEmpty(screenPopUrl) ? screenPopUrl : string.Empty
                            };

                            mServiceBus.Publish(workItemEnqueued);
                            // Email is the only branch that stores the last inqueue record. On
                            // resync, the other media types find no stored event and get a freshly
                            // built message.
                            if (mZenvafenRoutingDbTracker != null)
                            {
                                mZenvafenRoutingDbTracker.UpdateLastInqueueRecord(DateTime.Now, conversation.MediaRecord, workItemEnqueued);
                            }
                            break;
                        case NodeTypes.OpenMediaDevice:
                            // Open media uses the raw From and To values both as addresses and as
                            // display names.
                            mServiceBus.Publish(
                                new WorkItemEnqueued(conversation.CaseID,
                                        conversation.ConversationId,
                                        queue.PKey,
                                        cause,
                                        conversation.MediaRecord.GetVariableData<string>("<<From>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<From>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<To>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<To>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<Subject>>"),
                                        TimeManager.CurrentTime,
                                        conversation.WorkflowId)
                                {
                                    TimeInQueue = conversation.TimeQueued,
                                    TimeInSystem = conversation.TimeCreated
                                });
                            break;
                        // Chat and SMS messages carry no recipient fields. Chat takes the sender
                        // from <<Email>>, and SMS takes it from <<TextFrom>>.
                        case NodeTypes.ChatDevice:
                            mServiceBus.Publish(
                                new WorkItemEnqueued(conversation.CaseID,
                                        conversation.ConversationId,
                                        queue.PKey,
                                        cause,
                                        conversation.MediaRecord.GetVariableData<string>("<<Email>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<Username>>"),
                                        string.Empty,
                                        string.Empty,
                                        conversation.MediaRecord.GetVariableData<string>("<<Topic>>"),
                                        TimeManager.CurrentTime,
                                        conversation.WorkflowId)
                                {
                                    TimeInQueue = conversation.TimeQueued,
                                    TimeInSystem = conversation.TimeCreated
                                });
                            break;
                        case NodeTypes.SmsDevice:
                            mServiceBus.Publish(
                                new WorkItemEnqueued(conversation.CaseID,
                                        conversation.ConversationId,
                                        queue.PKey,
                                        cause,
                                        conversation.MediaRecord.GetVariableData<string>("<<TextFrom>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<Username>>"),
                                        string.Empty,
                                        string.Empty,
                                        conversation.MediaRecord.GetVariableData<string>("<<Topic>>"),
                                        TimeManager.CurrentTime,
                                        conversation.WorkflowId)
                                {
                                    TimeInQueue = conversation.TimeQueued,
                                    TimeInSystem = conversation.TimeCreated
                                });
                            break;
                        default:
                            // Stays empty when there is no voice session or the initial call id
                            // header is absent.
                            string calIdOfQueue = "";
                            if (
                                    (
                                        (conversation.VoiceConversationSession != null)
                                        &&
                                        (conversation.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                    )
                               )
                                calIdOfQueue = conversation.VoiceConversationSession.CustomHeaders[FSUtils.VariableInitialCallId];

                            // The id sent is the voice CallId when a session exists, otherwise the
                            // ConversationId. Receivers can therefore see either id for the same
                            // kind of item.
                            mServiceBus.Publish(
                                new WorkItemEnqueued(conversation.CaseID,
                                        conversation.VoiceConversationSession != null ? conversation.VoiceConversationSession.CallId : conversation.ConversationId,
                                        queue.PKey,
                                        cause,
                                        conversation.MediaRecord.GetVariableData<string>("<<ANI>>"),
                                        conversation.MediaRecord.GetVariableData<string>("<<CallerName>>"),
                                        string.Empty,
                                        string.Empty,
                                        string.Empty,
                                        TimeManager.CurrentTime,
                                        conversation.WorkflowId)
                                {
                                    TimeInQueue = conversation.TimeQueued,
                                    TimeInSystem = conversation.TimeCreated,
                                    MediaSpecificInfo = conversation.VoiceConversationSession != null && !string.IsNullOrEmpty(conversation.VoiceConversationSession.GlobalCallId)
                                    ? "Linked IDs:" + conversation.VoiceConversationSession.GlobalCallId
                                    : string.Empty,
                                    IsCallback = conversation.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty,
                                    CalIdOfQueue = calIdOfQueue
                                });
                            break;
                    }
                }
                else
                {
                    ConversationLogExtensions.ConversationLog(this, Level.Error, conversation.ConversationId, "Unable to send inqueue message for item: {0}, there is no queue associated to the item", conversation);
                }
            }
            catch (Exception e)
            {
                ConversationLogExtensions.ConversationLog(this, conversation.ConversationId, e);
            }
        }

        /// <summary>
        /// Republishes the stored enqueue event with cause PillowMsg so the enterprise server can
        /// resync after a router restart. It does nothing when there is no tracker or the database
        /// is not connected, and it builds a new event when none is stored.
        /// </summary>
        private void SendLastDeliverToQueueEvent(IAcdConversation conversation)
        {
            if (mZenvafenRoutingDbTracker != null && mZenvafenRoutingDbTracker.IsDatabaseConnected())
            {
                try
                {
                    using (var routerDbContext = mRouterDbContextFactory.CreateRouterDbContext(mZenvafenRoutingDbTracker.ConnectionString))
                    {
                        string screenPopUrl = string.Empty;
                        // A record counts only when its ConversationId matches exactly. A missing
                        // record leads to the fallback below.
                        RouterStateRecord matchingRecord = routerDbContext.Set<RouterStateRecord>()?.FirstOrDefault(r => r.ConversationId == conversation.ConversationId);

                        if (conversation.MediaRecord != null)
                            screenPopUrl = conversation.MediaRecord.GetVariableData<string>("<<ScreenPopOnRinging>>");

                        if (matchingRecord != null && !string.IsNullOrEmpty(matchingRecord.LastWorkItemEnqueuedEvent))
                        {
                            //Send the last queue event again telling the ES that ACD Router restarted
                            ConversationLogExtensions.ConversationLog(this, Level.Warning, conversation.ConversationId, "Sending last known enqueue message to enterprise server for conversation.");
                            // If the stored JSON gives no object, a fresh enqueue event is sent
                            // instead.
                            WorkItemEnqueued workItem = ServiceBusMessage.FromJson<WorkItemEnqueued>(matchingRecord.LastWorkItemEnqueuedEvent);
                            if (workItem != null)
                            {
                                // The event time is reset to now. The resent message reflects the
                                // resync time, not the original enqueue time.
                                workItem.EventTime = DateTime.Now;
                                // DateTimeOffset.MinValue is treated as unset. For example, a
                                // stored TimeInQueue of 0001-01-01 is replaced with the current
                                // time, so receivers do not compute an age of about two thousand
                                // years.
                                if (workItem.TimeInQueue.Equals(DateTimeOffset.MinValue))
                                {
                                    workItem.TimeInQueue = DateTimeOffset.Now;
                                }

                                if (workItem.TimeInSystem.Equals(DateTimeOffset.MinValue))
                                {
                                    workItem.TimeInSystem = DateTime.Now;
                                }
                                // The stored cause is overwritten, so receivers can tell a resync
                                // from a real enqueue.
                                workItem.Cause = InQueueEventCause.PillowMsg;
                                // The screen-pop URL comes from the current media record, not from
                                // the stored event.
                                workItem.ScreenPopOnRingingUrl = !string.IsNullOrEmpty(screenPopUrl) ? screenPopUrl : string.Empty;

                                mServiceBus.Publish(workItem);
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "Unable to retrieve the last enqueue message for conversatsion in order to re- sync with the ES. Sending new enqueue message");
                                SendDeliverToQueueEvent(conversation, InQueueEventCause.PillowMsg);
                            }
                        }
                        else
                        {
                            ConversationLogExtensions.ConversationLog(this, Level.Warning, conversation.ConversationId, "Unable to find the last enqueue message for conversation in order to re- sync with the ES. Sending new enqueue message");
                            SendDeliverToQueueEvent(conversation, InQueueEventCause.PillowMsg);
                        }
                    }
                }
                catch (EntityException e)
                {
                    // Only EntityException is caught here. It is passed to the tracker so that its
                    // connection status, checked by IsDatabaseConnected above, reflects the
                    // failure.
                    mZenvafenRoutingDbTracker.UpdateConnectionStatus(e);
                    ConversationLogExtensions.ConversationLog(this, conversation.ConversationId, e);
                }
            }
        }

        /// <summary>
        /// Overload for dequeues with no target device. It sends Guid.Empty and
        /// DeviceTypes.Unknown.
        /// </summary>
        private Task SendRemoveFromQueueEvent(IAcdConversation conversation, OutQueueEventCause cause)
        {
            return SendRemoveFromQueueEvent(conversation, Guid.Empty, DeviceTypes.Unknown, cause);
        }

        /// <summary>
        /// Used to send a WorkItem Picked from the ACD Router Queue to the MCC. Works really well to clear a call
        /// from the MCC Call Queue (MCC does a few things when it thinks a call is enqueued). This event plays the
        /// same role as DequeueNotificationMessage, "work item picked" : "picked up   (note this is conceptually different to 
        /// a work item being assigned to agent but the processing is the same)
        /// </summary>
        private Task SendRemoveFromQueueEvent(IAcdConversation conversation, Guid targetDevice, DeviceTypes targetDeviceType, OutQueueEventCause cause)
        {
            string conversationId;
            // Starts out as a completed task, so callers can always await the result even when no
            // request was sent, the queue was missing or an exception was logged.
            Task dequeueTask = Task.FromResult<object>(null);
            try
            {
                ELRARIOQueueDevice queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
                if (queue != null)
                {
                    ConversationLogExtensions.ConversationLog(this, Level.Info, conversation.ConversationId, "Sending de- queue message to queue: {0} with cause: {1}", queue, cause);
                    // Conversations with VoiceActions use request/response, which gives callers a
                    // task bounded by DequeueConversationTimeout. All other conversations get a
                    // one-way publish and an already completed task.
                    if (conversation.VoiceActions != null)
                    {
                        // The same id rule as the enqueue event: the voice CallId when a session
                        // exists, otherwise the ConversationId, so the receiver can match both
                        // messages.
                        conversationId = conversation.VoiceConversationSession != null ? conversation.VoiceConversationSession.CallId : conversation.ConversationId;
                        var dequeueRequest = new WorkItemDequeuedRequest(
                                     conversationId,
                                     queue.PKey,
                                     cause,
                                     TimeManager.CurrentTime)
                        {
                            TargetDevice = targetDevice,
                            TargetDeviceType = targetDeviceType
                        };
                        dequeueRequest.MediaSpecificInfo = conversation.VoiceConversationSession != null && !string.IsNullOrEmpty(conversation.VoiceConversationSession.GlobalCallId) ? "Linked IDs:" + conversation.VoiceConversationSession.GlobalCallId : string.Empty;
                        var dequeueToTask = mServiceBus.PublishRequestAsync(dequeueRequest, context =>
                        {
                            // The response body is ignored. Only the completion or fault of the
                            // request matters.
                            context.Handle<WorkItemDequeuedResponse>(response => { });
                            // A request with no response within this timeout faults the task
                            // instead of leaving it pending.
                            context.SetTimeout(AcdRouterSettings.Default.DequeueConversationTimeout);
                        });

                        dequeueTask = dequeueToTask.Task;

                        // log on timeout
                        dequeueToTask.Task.ContinueWith(t => ConversationLogExtensions.ConversationLog(this, Level.Warning, conversationId, "Received an error to a dequeue request. Moving on .. "),
                            TaskContinuationOptions.OnlyOnFaulted);

                    }
                    else
                    {
                        conversationId = conversation.VoiceConversationSession != null ? conversation.VoiceConversationSession.CallId : conversation.ConversationId;
                        WorkItemDequeued dequeued = new WorkItemDequeued(conversationId,
                                     queue.PKey,
                                     cause,
                                     TimeManager.CurrentTime,
                                     conversation.WorkflowId)
                        {
                            TargetDevice = targetDevice,
                            TargetDeviceType = targetDeviceType
                        };
                        dequeued.MediaSpecificInfo = conversation.VoiceConversationSession != null && !string.IsNullOrEmpty(conversation.VoiceConversationSession.GlobalCallId) ? "Linked IDs:" + conversation.VoiceConversationSession.GlobalCallId : string.Empty;
                        mServiceBus.Publish(dequeued);
                    }
                }
                else
                {
                    ConversationLogExtensions.ConversationLog(this, Level.Error, conversation.ConversationId, "Unable to send de- queue message. There is no queue associated to the item.");
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown. The caller then receives whatever
                // dequeueTask held at that point.
                ConversationLogExtensions.ConversationLog(this, conversation.ConversationId, e);
            }

            return dequeueTask;
        }

        /// <summary>
        /// To be used in the event of a successful inbound email, open media card validation. Once a conversation has its media action, we want pick, exit or beginconversation actions
        /// to come in before executing the corresponding activity (which in turn will update IPF's state machine). Whilst we are waiting for those actions, we do not want to blindly 
        /// de-queue the item.
        /// </summary>
        private void SuccessfulInboundValidation(MediaRecord mediaRecord, Guid mediaId, IWorkflowEntity workflow, RouterStateRecord routerStateRecord)
        {
            // The media device decides which workflow handler runs the conversation. When it is
            // unknown, the conversation is failed instead.
            ELRARIONode media = mDeviceMgr.GetMedia(mediaId);
            if (media != null)
            {
                // here is a bulletproof way to track that the conversation that has run its card.
                // this is required to be able to track if the card finished execution on the ACD/router end and only then
                // handle at the ES server end. This was required in situations where the workflow timer on the ES would 
                // kick off before the other end has response and thus, for ex in case of start workflow, may have sent a 
                // DENY even before the router ACCEPTED it (resulting in the conversation being left single-legged etc).
                LittleCallVariable resyncConversation = mediaRecord.CreateOrGetRuntimeVariable(ResyncConversationVariable.Name);
                // The resync flag is written to the media record before the workflow starts, so it
                // is already set when the workflow and the other server read it.
                mediaRecord.UpdateVariableData(resyncConversation.ID, true, resyncConversation, false);

                switch (media.Type)
                {
                    case NodeTypes.EmailDevice:
                        ConversationLogExtensions.ConversationLog(this, Level.Info, mediaRecord, "Running INBOUND Email conversation ...");
                        // Email runs on the shared email/open media handler.
                        mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mEmailOpenMediaWorkflowHandler);
                        break;
                    case NodeTypes.ChatDevice:
                        ConversationLogExtensions.ConversationLog(this, Level.Info, mediaRecord, "Running INBOUND Chat conversation ...");
                        // Chat and SMS share one workflow handler.
                        mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mChatSmsWorkflowHandler);
                        break;
                    case NodeTypes.SmsDevice:
                        ConversationLogExtensions.ConversationLog(this, Level.Info, mediaRecord, "Running INBOUND Sms conversation ...");
                        mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mChatSmsWorkflowHandler);
                        break;
                    case NodeTypes.OpenMediaDevice:
                        ConversationLogExtensions.ConversationLog(this, Level.Info, mediaRecord, "Running INBOUND OpenMedia conversation ...");
                        // Open media uses its own handler, not the one email runs on.
                        mWorkflowProvider.RunWorkflow(mediaRecord, new ExecutingWorkflow(workflow), mOpenMediaWorkflowHandler);
                        break;
                    default:
                        ConversationLogExtensions.ConversationLog(this, Level.Warning, mediaRecord, "Invalid media: {0} to start a new INBOUND workflow. Failing conversation!", mediaId);
                        // Fails by the conversation id from the router state record. The fault of
                        // the returned task is only logged.
                        ConversationLogExtensions.LogExceptions(FailConversation(routerStateRecord.ConversationId, FailedRouteReason.Unknown));
                        break;
                }
            }
            else
            {
                ConversationLogExtensions.ConversationLog(this, Level.Warning, mediaRecord, "Could not find media: {0} in the Acd router!! Unable to run workflow! Failing conversation!", mediaId);
                // The same failure path as an unknown media type, but here the media id did not
                // resolve at all.
                ConversationLogExtensions.LogExceptions(FailConversation(routerStateRecord.ConversationId, FailedRouteReason.Unknown));
            }
        }
        #endregion
    }
}
