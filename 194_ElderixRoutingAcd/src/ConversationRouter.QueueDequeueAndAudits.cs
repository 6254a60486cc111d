/*
 * Keeps the router's in-memory queues in step and audits them on a timer. RequeueItem takes a
 * conversation back from an agent. SetConversationQueued moves it into the right queue device and
 * resets its state. QueueItem then places it in mQueuedCalls, a dictionary of lists keyed by
 * priority and ordered by TimeQueued. DequeueConversation undoes this. Entries in the
 * hold-position-in-queue "reserved" state keep their slot until the same conversation is queued
 * again. mQueuedCalls and QueuedCallCount are changed only under mQueueLock, and the audits are
 * serialised by the mAuditingRouter flag under mAuditLock.
 */
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using MassTransit;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Monitoring.Client;
using jaltaRen.Routing.Common.WorkflowExtensions;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Acd.DeviceMgr;
using Logger=jaltaRen.Framework.Common.Logging.Logger;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter :
        IConversationRouter,
        IConversationRouterDiagnostics,
        IMediaProvider,
        IObserver<ConnectedEventArgs>,
        IObserver<DisconnectedEventArgs>,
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
        /// <summary>
        /// Returns a conversation from an agent back to its queue. The agent device asked to do the
        /// requeue is looked up from item.AgentId. The agent argument is used only for logging and
        /// for the agent key in the published event, where a null agent gives Guid.Empty.
        /// </summary>
        private void RequeueItem(
            ELRARIOAgentDevice agent,
            AcdConversation item,
            bool setAgentUnavailable)
        {
            try
            {
                // Create the workflow inputs
                this.ConversationLog(Level.INFO, item.ConversationId,
                    "Requeuing conversation against agent: [{0}]",
                    agent != null ? agent.ToString() : item.AgentId.ToString());

                // If the agent no longer exists in the device manager, originalAgent is null. The
                // agent-side cleanup is then skipped, but the conversation is still put back in
                // the queue.
                var originalAgent = mDeviceMgr.GetAgentByPKey(item.AgentId);
                // A mismatch between the requesting agent and the recorded agent is only logged.
                // The requeue still goes ahead against the recorded agent.
                if (agent != null && originalAgent != null && originalAgent.PKey != agent.PKey)
                {
                    this.ConversationLog(Level.ERROR, item.ConversationId,
                        "Agent: {0} that is requesting the requeue does not line up with the agent: {1} associated with the conversation. Item will be requeued against agent: {2}!",
                        agent,
                        originalAgent,
                        originalAgent);
                }

                // The agent workflow is aborted before requeueing. The id is then set to
                // Guid.Empty so that a later requeue does not try to abort the same workflow
                // again.
                if (item.AgentWorkflowId != Guid.Empty)
                {
                    mWorkflowProvider.AbortWorkflow(item.ConversationId, item.AgentWorkflowId, item.MediaRecord);
                    item.AgentWorkflowId = Guid.Empty;
                }

                if (originalAgent != null)
                {
                    // Requeue the call against the agent - this will clean up workflows, releases etc
                    originalAgent.RequeueItem(item, TimeManager.CurrentTime, setAgentUnavailable);
                }

                // get the queue the call go in
                var queue = mDeviceMgr.GetQueueByPKey(item.QueueId);
                // and update queue wait time
                SetConversationQueued(item, queue, item.TimeQueued);

                // Picked is read here because QueueItem sets it to false. The event therefore
                // reports whether the item had been picked before the requeue.
                // SetConversationQueued was given the existing TimeQueued, so QueueItem files the
                // conversation back by its original queue time rather than the time of the
                // requeue.
                var wasPicked = item.Picked;

                // resync to the queue
                QueueItem(item);

                //For ELRARIO to recover using RouterDB
                mItemStateChangedSubject.OnNext(
                    new ConversationManagerEvent(
                        item.WorkflowId,
                        item.CurrentActivityId,
                        item.ConversationId,
                        agent?.PKey ?? Guid.Empty,
                        AcdRouterConversationState.Queued,
                        TimeManager.CurrentTime,
                        wasPicked));

            }
            catch (Exception ex)
            {
                // Exceptions are logged against the conversation and swallowed, so callers never
                // see a requeue failure.
                this.ConversationLog(item.ConversationId, ex);
            }
        }


        /// <summary>
        /// Updates only which queue device holds the conversation and resets its state to Queued.
        /// The priority lists in mQueuedCalls are left to QueueItem. A null queue is logged and
        /// nothing on the conversation is changed.
        /// </summary>
        private void SetConversationQueued(AcdConversation call, ELRARIOQueueDevice queue,
            DateTimeOffset dtTimeQueued)
        {
            if (queue == null)
            {
                Logger.Log(this, Level.ERROR, "Could not find queue for conversation [{0}]",
                    call.ConversationId);
                return;
            }

            // Remove it from any queue it may be in
            if (call.QueueId != queue.PKey)
            {
                // The conversation is taken out of its previous queue device only when the target
                // is a different queue. If that old queue no longer exists, there is nothing to
                // remove.
                var currentQueue = mDeviceMgr.GetQueueByPKey(call.QueueId);
                currentQueue?.RemoveCall(call);
            }

            // Always update queue id and queue start time
            call.QueueId = queue.PKey;
            // With a Guid.Empty key, the queue time and membership are not touched, but the state
            // reset below still runs. NumberOfTimesQueued goes up only when the conversation is
            // really added. Requeueing into a queue that already holds it, for example queue A
            // back into A, leaves the count as it was.
            if (call.QueueId != Guid.Empty)
            {
                call.TimeQueued = dtTimeQueued;
                if (!queue.ContainsCall(call))
                {
                    queue.AddCall(call);
                    call.NumberOfTimesQueued++;
                }
            }
            // The AgentId and DeclineReason left over from the last offer are cleared, so the
            // conversation is no longer tied to any agent.
            call.State = AcdConversationState.Queued;
            call.TimeOfLastStateChange = dtTimeQueued;
            call.AgentId = Guid.Empty;
            call.DeclineReason = AgentDeclinedReason.NoReason;
        }

        /// <summary>
        /// Returns true only when the conversation's queue exists and reports IsValid. The two
        /// failure cases are handled differently. A missing queue fails the whole conversation. An
        /// invalid queue only removes the conversation from that queue device and leaves
        /// mQueuedCalls unchanged.
        /// </summary>
        private bool ValidateCall(AcdConversation call)
        {
            var queue = mDeviceMgr.GetQueueByPKey(call.QueueId);
            if (queue == null)
            {
                this.ConversationLog(Level.ERROR, call.ConversationId,
                    "MCC queue {0} does not exist anymore in configuration. Failing Conversation.",
                    call.QueueId);

                // The fail task is not awaited; LogExceptions only records any error. ValidateCall
                // can therefore return false before the failure has finished.
                FailConversation(call.ConversationId, FailedRouteReason.QueueNotAvailbale)
                    .LogExceptions();

                return false;
            }

            if (!queue.IsValid)
            {
                this.ConversationLog(Level.ERROR, call.ConversationId,
                    "MCC queue {0} does not exist anymore (.IsValid == false).",
                    queue.Reporting);
                queue.RemoveCall(call);

                return false;
            }

            return true;
        }


        /// <summary>
        /// Inserts the conversation into the mQueuedCalls list for its effective priority. For
        /// example, Priority -1 on a queue with priority 5 is filed under key 5, while an explicit
        /// Priority of 2 is filed under key 2. The override is then reset to -1, so the next
        /// queueing falls back to the queue's priority unless it is set again.
        /// </summary>
        private void QueueItem(AcdConversation call)
        {
            var queue = mDeviceMgr.GetQueueByPKey(call.QueueId);
            // With no queue device, the priority lists are left alone and no DTMF subscription is
            // made.
            if (queue == null)
            {
                Logger.Log(this, Level.ERROR, "QueueItem could not find queueId [{0}] for call [{1}]",
                    call.QueueId, call.ConversationId);
                return;
            }

            // Put it in the queue object if it's not already there.
            call.AttemptedOfferToAgent = false;
            // These flags are reset so the conversation can be offered or picked again.
            call.Picked = false;

            // Determine queue priority
            var priority = call.Priority >= 0 ? call.Priority : queue.Priority;
            call.Priority = -1; // Clean for use next time queued.

            // mQueueLock covers the lookup of the list, its changes and QueuedCallCount, so they
            // all change together. DequeueConversation takes the same lock.
            lock (mQueueLock)
            {
                var substituteHoldPositionInQueueConv = false;
                List<AcdConversation> queuedConversations;
                // Check Priority Queue exists
                if (mQueuedCalls.ContainsKey(priority))
                {
                    queuedConversations = mQueuedCalls[priority];
                    // Looks for a placeholder with the same ConversationId in the reserved
                    // hold-position state. If one is found, the incoming object takes its index,
                    // so the conversation gets back its old place instead of being filed by time.
                    // QueuedCallCount is not raised, because the slot was already counted.
                    var holdPositionInQueueConversationIndex = queuedConversations.FindIndex(item =>
                        item.ConversationId == call.ConversationId &&
                        item.HPiQState == HoldPositionInQueueState.reserved);

                    if (holdPositionInQueueConversationIndex != -1)
                    {
                        queuedConversations[holdPositionInQueueConversationIndex] = call;
                        queuedConversations[holdPositionInQueueConversationIndex].HPiQState =
                            HoldPositionInQueueState.Recovered;
                        substituteHoldPositionInQueueConv = true;

                        Logger.Log(Level.INFO,
                            "{0} - HPiQSipTrace - QueueItem - substituting ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]",
                            this, call.ConversationId, call.HPiQState,
                            call.MediaRecord.GetVariableData<Guid>(VoiceVariableConstants.CallbackReferenceId));
                    }
                    else if (queuedConversations.Contains(call))
                    {
                        // Item has already been queued. Do nothing and return.
                        this.ConversationLog(Level.TRACE, call.ConversationId,
                            "Item is already queued [{0}]", call);
                        // An item already in the list is left where it is. Returning here also
                        // skips the DTMF subscription and the success trace below.
                        return;
                    }
                }
                else
                {
                    // The first conversation at a priority creates its list. DequeueConversation
                    // deletes the key again when the list becomes empty.
                    queuedConversations = new List<AcdConversation>();
                    mQueuedCalls[priority] = queuedConversations;
                }

                // Queue item orderered by TimeQueued ( oldest at end of the queue )
                if (!substituteHoldPositionInQueueConv)
                {
                    // Walks from the end towards the front until it finds an entry queued strictly
                    // earlier, then inserts just after it. This keeps the list in ascending
                    // TimeQueued order. For example, with [t1, t3], a call at t2 stops at index 0
                    // and is inserted at index 1, giving [t1, t2, t3]. A call whose time equals an
                    // existing entry's lands before that entry. A call older than every entry ends
                    // with index -1 and goes to the front.
                    var index = queuedConversations.Count - 1;
                    for (; index >= 0; index--)
                    {
                        var queuedItem = queuedConversations[index];
                        if (call.TimeQueued > queuedItem.TimeQueued)
                        {
                            // We have the index we need to insert it upon.
                            break;
                        }
                    }

                    // A conversation marked resync counts as recovered once it has been filed by
                    // time. The substitution path above sets Recovered on its own.
                    if (call.HPiQState == HoldPositionInQueueState.resync)
                    {
                        call.HPiQState = HoldPositionInQueueState.Recovered;
                        Logger.Log(Level.INFO,
                            "{0} - HPiQSipTrace - QueueItem - Recovered ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]",
                            this, call.ConversationId, call.HPiQState,
                            call.MediaRecord.GetVariableData<Guid>(VoiceVariableConstants.CallbackReferenceId));
                    }

                    queuedConversations.Insert(index + 1, call);
                    // The count rises only for real insertions, never for substitutions, so it
                    // matches the number of list entries added.
                    QueuedCallCount++;
                }
            }

            // PSD-3695: Subscribe for DTMF on sip line only during Queue. This subscription
            // is required during queuing announcement so that we can stop the announcement in middle if DTMF is received.
            var voiceConversationSession = call.VoiceConversationSession;
            // The DTMF subscription is made once per conversation and kept afterwards. The handler
            // forwards tones only while the conversation's state is Queued, so tones at any other
            // time are dropped.
            if (voiceConversationSession != null &&
                call.DTMFToneOberver == null)
            {
                call.DTMFToneOberver =
                    voiceConversationSession.ObserveDtmfTones().Subscribe(n =>
                    {
                        // We are queued. Will ignore dtmf if the conversationmanager has not been notified
                        // that we are queued yet.
                        if (call.State == AcdConversationState.Queued)
                        {
                            // The tone is forwarded as a one-character string. The event carries
                            // empty workflow and agent ids and a VoicePlaySucceeded state.
                            var dtmfTone = TelephonyHelper.ConvertDigitToChar(n).ToString();
                            mItemStateChangedSubject.OnNext(
                                new DtmfReceivedEvent(
                                    Guid.Empty,
                                    call.CurrentActivityId,
                                    call.ConversationId,
                                    Guid.Empty,
                                    AcdRouterConversationState.VoicePlaySucceeded,
                                    TimeManager.CurrentTime,
                                    dtmfTone)
                            );
                        }
                    });
            }

            // This runs after both a new insertion and a substitution into a reserved slot.
            this.ConversationLog(Level.TRACE, call.ConversationId,
                "Item successfully queued");
        }

        /// <summary>
        /// Removes the conversation from its queue device and from the priority lists. It returns
        /// true only when a list entry was actually removed. A reserved hold-position entry stays
        /// in its list to keep the place and gives false. A successful removal also sets the
        /// CTXResyncQueue variable on the media record to false.
        /// </summary>
        private bool DequeueConversation(AcdConversation conversation)
        {
            var removed = false;

            // This is called when a conversation is no longer queued i.e. Offered to Agent, Path State for all queues, etc
            // Therefore, we should remove it from its "current queue" which is where is was last queued
            var currentQueue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
            // The removal from the queue device happens whatever the hold-position state,
            // including reserved.
            if (currentQueue != null && currentQueue.ContainsCall(conversation))
            {
                currentQueue.RemoveCall(conversation);
            }

            // sequence of queue priority aka queue search priority
            if (currentQueue != null)
            {
                // This first looks under the queue's own priority. QueueItem may have filed the
                // conversation under an override priority instead, which the search of all lists
                // below handles.
                var priority = currentQueue.Priority;
                lock (mQueueLock)
                {
                    if (mQueuedCalls.ContainsKey(priority))
                    {
                        var calls = mQueuedCalls[priority];
                        if (calls.Contains(conversation))
                        {
                            // A reserved entry is kept in the list, and removed stays false.
                            if (conversation.HPiQState == HoldPositionInQueueState.reserved)
                            {
                                removed = false;
                                Logger.Log(Level.INFO,
                                    "{0} - HPiQSipTrace - Reserving Position In Queue - ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]",
                                    this, conversation.ConversationId, conversation.HPiQState,
                                    conversation.MediaRecord.GetVariableData<Guid>(VoiceVariableConstants
                                        .CallbackReferenceId));
                            }
                            else
                            {
                                removed = true;
                                calls.Remove(conversation);
                                QueuedCallCount--;

                                // A recovered hold-position conversation is marked notqueuedOld
                                // once it leaves the list.
                                if (conversation.HPiQState == HoldPositionInQueueState.Recovered)
                                {
                                    conversation.HPiQState = HoldPositionInQueueState.notqueuedOld;
                                    Logger.Log(Level.INFO,
                                        "{0} - HPiQSipTrace - Dequeueing HPiQ Conversation - ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]",
                                        this, conversation.ConversationId, conversation.HPiQState,
                                        conversation.MediaRecord.GetVariableData<Guid>(VoiceVariableConstants
                                            .CallbackReferenceId));
                                }
                            }

                            // An empty list's key is dropped, so mQueuedCalls never keeps an empty
                            // priority.
                            if (calls.Count == 0)
                            {
                                // Remove after the last item
                                mQueuedCalls.Remove(priority);
                            }

                            // This only logs, for a removed conversation whose caller had
                            // disconnected.
                            if ((
                                    removed && conversation.HPiQState == HoldPositionInQueueState.disconnected))
                            {
                                Logger.Log(Level.INFO,
                                    "{0} - HPiQSipTrace - Dial Out Of Queue - User hung up - Removing Conversation - ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]",
                                    this, conversation.ConversationId, conversation.HPiQState,
                                    conversation.MediaRecord.GetVariableData<Guid>(VoiceVariableConstants
                                        .CallbackReferenceId));
                            }
                        }
                    }
                }
            }

            // Runs only when the first pass removed nothing and the entry is not reserved. It
            // searches a snapshot of every priority list and removes the first match. Lists
            // emptied here keep their key.
            if (!removed &&
                conversation.HPiQState != HoldPositionInQueueState.reserved)
            {
                // In case we missed it in the above check, search all priority lists for the conversation
                // Do not touch the record if it is reserved, we need to put it back in line asap
                lock (mQueueLock)
                {
                    foreach (var queue in mQueuedCalls.Values.ToList())
                    {
                        if (queue.Contains(conversation))
                        {
                            removed = true;
                            queue.Remove(conversation);
                            QueuedCallCount--;

                            break;
                        }
                    }
                }
            }

            // Only a real removal clears CTXResyncQueue. A missing media record or variable is
            // skipped.
            if (removed)
            {
                var mediaRecord = mConversationMgr.GetMediaRecord(conversation.ConversationId);
                if (mediaRecord != null)
                {
                    var variable = mediaRecord.GetVariable(VoiceVariableConstants.CTXResyncQueue);
                    if (variable != null)
                    {
                        mediaRecord.UpdateVariableData(variable.ID, false, variable, false);
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// Same as the targeted overload, with no target device.
        /// </summary>
        private async Task DequeueConversation(AcdConversation conversation, OutQueueEventCause cause)
        {
            await DequeueConversation(conversation, Guid.Empty, DeviceTypes.None, cause);
        }

        private async Task DequeueConversation(AcdConversation conversation, Guid targetDevice,
            DeviceTypes targetDeviceType, OutQueueEventCause cause)
        {
            // The remove-from-queue event is sent when an entry was removed, or when the
            // conversation is Closing even if nothing was removed. The removal itself finishes
            // before the await.
            if (DequeueConversation(conversation) || conversation.State == AcdConversationState.Closing)
            {
                await SendRemoveFromQueueEvent(conversation, targetDevice, targetDeviceType, cause);
            }
        }

        /// <summary>
        /// Runs the periodic audits, one at a time. An overlapping call logs a warning and returns
        /// at once without waiting. The database check, the system inbox audit and the closed-chat
        /// audit run on every pass. The rest run only while ProcessingConversations is true. The
        /// two Elastic audits are blocked on with Wait, so this thread waits for them, and their
        /// failures come out as AggregateException once the finally block has run.
        /// </summary>
        private void AuditConversations(bool skipSuspectInqueueListCheck = false)
        {
            // allow only one audit to be going on at a time
            lock (mAuditLock)
            {
                // The flag is checked and set inside the same lock, so two callers cannot both
                // start an audit.
                if (mAuditingRouter)
                {
                    Logger.Log(this, Level.WARN,
                        "Attempting to start router audit while router is still auditing!");
                    return;
                }

                mAuditingRouter = true;
            }

            // All work after the flag is set sits inside try, so the finally block clears the flag
            // on the early returns and on exceptions too.
            try
            {
                // Check to see if ZENVAFENRouting DB is accessible
                if (mZenvafenRoutingDbTracker != null && !mZenvafenRoutingDbTracker.IsDatabaseConnected())
                {
                    Logger.Log(this, Level.ERROR,
                        "Router is unable to connect to ZENVAFENRouting DB. No routing will occur.");
                    return;
                }

                // Audit the system inbox for stranded conversations
                AuditSystemInboxConversations();
                AuditClosedChatConversations();
                Logger.Log(this, Level.INFO,
                    "Acd Router Stats: All Calls: [{0}], Queued Calls: [{1}], Processing Queued Calls: [{2}], " +
                    "Router Ready: [{3}] WorkflowInstances Running [{4}]",
                    mConversationMgr.ConversationCount,
                    QueuedCallCount,
                    ProcessingConversations,
                    mRouterReady,
                    mWorkflowProvider.GetRunningWorkflowCountByType());

                // When conversations are not being processed, only the inbox and closed-chat
                // audits have run.
                if (!ProcessingConversations)
                {
                    // do not perform the other audits if we are not processing conversations
                    return;
                }

                // Recover incomplete conversations
                RetrieveIncompleteConversations();

                // Audit our conversationss state
                AuditInMemoryConversationStates();

                // Audit the order of the queued conversations
                AuditQueuedConversationOrder();

                // Audit items that are in the Pending Accepted State, and remove them if they have been sitting there for too long
                AuditAgentPendingConversations();

                // PSD-3754: Check for conversations in MCCQueue that are not in IVQ list
                AuditIvqConversations(skipSuspectInqueueListCheck);

                // PSD-3745: To handle conversations talking to jaltaRen.Elastic (IQ + MCC only)
                AuditElasticInqueueConversations().Wait();

                // For Elastic conversations (Chat and SMS) that are waiting to be re-routed
                AuditElasticChatSMSConversations().Wait();
            }
            finally
            {
                lock (mAuditLock)
                {
                    mAuditingRouter = false;
                }
            }
        }

        /// <summary>
        /// Looks at agents with pending items and finds PendingAccepted, Closing and
        /// ClosingAbandoned conversations older than ReserveConversationsBeforeFailingSeconds. For
        /// example, with a setting of 30, a state change 45 seconds ago qualifies. If the
        /// conversation is unknown to the conversation manager and not ClosingAbandoned, it is
        /// removed from the agent. Otherwise, voice conversations with a GUID id go on to the
        /// call-leg check, and others are only logged. The catch is outside both loops, so one
        /// exception ends the sweep for every remaining agent until the next audit.
        /// </summary>
        private void AuditAgentPendingConversations()
        {
            try
            {
                var agents = mDeviceMgr.GetAllAgents();
                foreach (var agentDevice in agents)
                {
                    if (agentDevice is ELRARIOAgentDevice && (agentDevice as ELRARIOAgentDevice).HasPendingItems)
                    {
                        var agent = agentDevice as ELRARIOAgentDevice;
                        foreach (var conv in agent.GetConversationsSafe())
                        {
                            if (conv.State == AcdConversationState.PendingAccepted
                                || conv.State == AcdConversationState.Closing
                                || conv.State == AcdConversationState.ClosingAbandoned)
                            {
                                var timeReserved = TimeManager.CurrentTime - conv.TimeOfLastStateChange;
                                if (timeReserved > TimeSpan.FromSeconds(AcdRouterSettings.Default
                                        .ReserveConversationsBeforeFailingSeconds))
                                {
                                    var convFromMgr = mConversationMgr.GetConversation(conv.ConversationId, false);

                                    this.ConversationLog(Level.WARN, conv.ConversationId,
                                        "AuditAgentPendingConversations:The agent [{0}] conversation [{1}] has been in a pending state [{2}] for [{3}]  convFromMgrNull is null [{4}]",
                                        agent.Name, conv, conv.State,
                                        timeReserved, convFromMgr == null);

                                    // A ClosingAbandoned conversation that the manager no longer
                                    // knows goes to the else branch. There only the voice call-leg
                                    // check can remove it.
                                    if (convFromMgr == null &&
                                        conv.State != AcdConversationState.ClosingAbandoned)
                                    {
                                        this.ConversationLog(Level.WARN, conv.ConversationId,
                                            "AuditAgentPendingConversations:The agent [{0}]  conversation [{1}] has been [{2}] for [{3}] has been removed since the conversation does not exist in the conversation list",
                                            agent.Name, conv, conv.State,
                                            timeReserved);

                                        agent.RemoveCall(conv);
                                    }
                                    else
                                    {
                                        // Only voice conversations whose id parses as a GUID are
                                        // checked against the platform. All others reach no
                                        // further action.
                                        var platformType = conv.MediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
                                        if (Guid.TryParse(conv.ConversationId, out var result) && platformType == PlatformType.VOICE)
                                        {
                                            if (mPlatformConnections != null)
                                            {
                                                if (conv.VoiceActions == null || conv.VoiceConversationSession == null)
                                                {
                                                    Logger.Log(this, Level.WARN,
                                                        "AuditAgentPendingConversations: VoiceActions or VoiceConvesation is null which should never of happened for ConvId [{0}]",
                                                        conv.ConversationId);
                                                }

                                                // The connection comes from the conversation's own
                                                // session when that session is the call-session type
                                                // shown here. A session of any other type gives
                                                // null, and then only a log line follows. Without a
                                                // session, the first platform connection is used.
                                                var connection = conv.VoiceConversationSession != null
                                                    ? (conv.VoiceConversationSession as global::Elderix.PlatformGateway.Freeswitch.FreeswitchAudioVideoCallSession)?.Connection
                                                    : mPlatformConnections.FirstOrDefault().Value;
                                                AuditClearVoiceConversation(connection, conv, agent, timeReserved);

                                            }
                                            else
                                            {
                                                Logger.Log(this, Level.ERROR,
                                                    "AuditAgentPendingConversations: PlatformConnection is null  ConvId [{0}]",
                                                    conv.ConversationId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Removes the conversation from the agent only when the platform reports no call leg for
        /// its id and the state is ClosingAbandoned. Every other case only logs. With a null
        /// connection, only the first log line is written.
        /// </summary>
        private void AuditClearVoiceConversation(IPlatformConnection connection, AcdConversation conv, ELRARIOAgentDevice agent, TimeSpan timeReserved)
        {
            // The flag is true when the session is null, so the log prints its inverse as "is
            // voiceconv".
            var voiceConvTypeCalled = conv.VoiceConversationSession == null;
            Logger.Log(Level.WARN,
                "AuditAgentPendingConversations: Agent [{0}]  is voiceconv [{1}] voiceConvType [{2}]",
                agent.Name,
                (voiceConvTypeCalled == false),
                voiceConvTypeCalled ? "null" : conv.VoiceConversationSession?.GetType().ToString());

            if (connection != null)
            {
                if (!connection.CallLegExists(conv.ConversationId))
                {
                    Logger.Log(Level.WARN,
                        "AuditAgentPendingConversations: Agent [{0}] call leg [{1}] does not exist in FreeSWITCH", agent.Name, conv.ConversationId);
                    if (conv.State == AcdConversationState.ClosingAbandoned)
                    {
                        this.ConversationLog(Level.WARN, conv.ConversationId,
                            "AuditAgentPendingConversations:The agent [{0}] conversation [{1}] has been [{2}] for [{3}] has been removed since the conversation does not exist in the conversation list",
                            agent.Name, conv, conv.State,
                            timeReserved);

                        agent.RemoveCall(conv);
                    }
                }
                else
                {
                    Logger.Log(Level.WARN,
                        "AuditAgentPendingConversations:agent [{0}]  call leg [{1}] does exists in FreeSWITCH", agent.Name, conv.ConversationId);
                }
            }
        }

        /// <summary>
        /// Loads the active conversations from the database at most once. After a load, the flag is
        /// read again, and the requeue starts only if mRetrievedActiveConversations has been set.
        /// The requeue runs on the thread pool without being awaited, so the audit goes on at once
        /// and any errors are only logged.
        /// </summary>
        private void RetrieveIncompleteConversations()
        {
            if (!mRetrievingActiveConversations &&
                !mRetrievedActiveConversations)
            {
                GetActiveConversationsFromDb(mRouterStartedAt);

                if (mRetrievedActiveConversations)
                {
                    Task.Run(() =>
                    {
                        RequeueActiveConversations(mActiveConversations, InQueueEventCause.Routing);
                    }).LogExceptions();
                }
            }
        }
    }
}
