/*
 * Handles the workflow-facing routing steps for ACD conversations: offering a queued conversation
 * to a preferred agent or an agent group, offering it to an agent, interflowing, overflowing,
 * querying, removing and failing it, reacting to connection changes of the real-time server, and a
 * periodic pass over all queued items. Most public methods fetch the conversation with
 * lockConversation set, change its fields, and report the outcome by publishing a
 * ConversationManagerEvent on mItemStateChangedSubject. Each of them releases the conversation
 * lock in a finally block. The ProcessingConversations flag is set after a delayed audit when the
 * server connects and cleared on disconnect. ProcessQueuedItems checks it before routing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using Polly;
using System.Reactive.Subjects;
using Task = System.Threading.Tasks.Task;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Sms;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using AgentGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// Provides the basic logic for assigning conversations to agents.
    /// </summary>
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
        #region OfferToAgentGroup

        /// <summary>
        /// Decides where a workflow's offer goes. A conversation that is not Queued counts as
        /// already reserved or offered, and AgentAvailable is published unless it was picked. A
        /// Queued conversation still in the queue named by queueId is aimed at the preferred agent
        /// when answeringAgentGroup is Guid.Empty, or at the named group otherwise. Each failed
        /// lookup publishes MEDIATASK_OVERFLOW and returns. A queue mismatch, or a conversation
        /// missing from the router, publishes ConversationMediaRequest instead.
        /// </summary>
        public async void OfferToAgentGroup(Guid workflowId, string activityId, IMediaRecord mediaRecord,
            Guid queueId,
            Guid answeringAgentGroup, bool pushMediaToAgents, bool overflowItemWhenAgentsLoggedOut,
            TimeSpan overflowTime,
            bool doNotOverflow, bool onlyOfferToAgentsAnsweringForThisQueue)
        {
            // Declared outside the try so that the finally can release the lock only when a
            // conversation was actually returned. Null means there is nothing to release.
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(mediaRecord, lockConversation: true);
                if (conversation != null)
                {
                    // These fields are set before any branch. As a result, every event later built
                    // from conversation.CurrentActivityId carries this call's activityId, and the
                    // pending-action flag is cleared whatever the outcome.
                    conversation.CurrentActivityId = activityId;
                    conversation.IsPendingWorkflowAction = false;
                    if (conversation.State != AcdConversationState.Queued)
                    {
                        // A picked conversation that is no longer Queued gets no event from this
                        // branch. The method just releases the lock.
                        if (!conversation.Picked)
                        {
                            this.ConversationLog(Level.Debug, conversation.ConversationId,
                                "Conversation: {0} associated to Workflow: {1} has already be reserved or offered to an agent. Sending down Agent Available branch.",
                                conversation,
                                workflowId);
                            mItemStateChangedSubject.OnNext(
                                new ConversationManagerEvent(conversation.WorkflowId,
                                    conversation.CurrentActivityId,
                                    conversation.ConversationId,
                                    conversation.AgentId, AcdRouterConversationState.AgentAvailable,
                                    time: TimeManager.CurrentTime,
                                    picked: conversation.Picked));
                        }
                    }
                    else
                    {
                        var queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
                        // The conversation must still sit in the queue the workflow asked about.
                        // If it has moved to another queue, or its queue is missing from the
                        // device manager, control goes to the ConversationMediaRequest branch,
                        // which marks the workflow step done.
                        if (queue != null && queue.PKey == queueId)
                        {
                            // These three options are stored before the preferred-agent or group
                            // split, so they apply on both paths, including paths that later
                            // overflow.
                            conversation.PushItemToAgent = pushMediaToAgents;
                            conversation.OverflowItemWhenAgentsAreLoggedOut = overflowItemWhenAgentsLoggedOut;
                            conversation.DoNotOverflow = doNotOverflow;
                            // An empty group id selects preferred-agent mode, which uses the agent
                            // named in the media record's PreferredAgent variable.
                            if (answeringAgentGroup == Guid.Empty)
                            {
                                this.ConversationLog(Level.Debug, conversation.ConversationId,
                                    "Offer To Preferred Agent: Conversation: {0}, Queue: [{1}], Push: [{2}], Overflow Item when Agents are Logged Out: [{3}], Overflow Time: [{4}], Do Not Overflow: [{5}], Only to Answering Agents of this Queue: [{6}]",
                                    conversation, queue.Name, pushMediaToAgents, overflowItemWhenAgentsLoggedOut,
                                    overflowTime.ToString(), doNotOverflow, onlyOfferToAgentsAnsweringForThisQueue);
                                // A null variable means no preferred agent was set, and the
                                // conversation overflows in the else branch below.
                                var preferredAgentId = mediaRecord.GetVariableData<string>("<<PreferredAgent>>");
                                if (preferredAgentId != null)
                                {
                                    // The string id is resolved within the media node of the
                                    // queue. If the cache returns null, the device lookup is
                                    // skipped. So an unknown id and an agent missing from the
                                    // device manager both end in the same Warning overflow branch.
                                    var preferredAgent =
                                        mEntityCache.GetAgentByStringIdByMedia(preferredAgentId, queue.Node.PKey);
                                    var preferredAgentDevice = preferredAgent == null ? null :  mDeviceMgr.GetAgentByPKey(preferredAgent.ID);
                                    if (preferredAgentDevice != null)
                                    {
                                        // With the restriction on, the preferred agent must be
                                        // associated with the queue's Reporting entity. Otherwise
                                        // the item overflows instead of reaching an agent outside
                                        // the queue.
                                        if (onlyOfferToAgentsAnsweringForThisQueue &&
                                            !preferredAgentDevice.IsAssocQueue(queue.Reporting))
                                        {
                                            this.ConversationLog(Level.Debug, conversation.ConversationId,
                                                "The preferred agent [{0}] does not answer for the queue [{1}] and the option to only transfer to agents answering for this queue is turned. " +
                                                "Therefore we are not offering it to the preferred agent. Overflow the item: [{2}]!",
                                                preferredAgentId,
                                                queue.Name, conversation);
                                            mItemStateChangedSubject.OnNext(
                                                new ConversationManagerEvent(conversation.WorkflowId,
                                                    conversation.CurrentActivityId,
                                                    conversation.ConversationId,
                                                    Guid.Empty,
                                                    AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                                    time: TimeManager.CurrentTime,
                                                    picked: conversation.Picked));
                                            return;
                                        }
                                        
                                        this.ConversationLog(Level.Debug, conversation.ConversationId,
                                            "Offering conversation to preferred agent: [{0}]", preferredAgentDevice);
                                        
                                        // we have to make the agent preferred agent group available before we set overflow parameters
                                        // because the setter will take care of setting the individual overflow time for this agent
                                        conversation.SetAnsweringAgentGroup(preferredAgentDevice.PreferredAgentGroup,
                                            overflowTime, onlyOfferToAgentsAnsweringForThisQueue);
                                        // Push is forced on here whatever pushMediaToAgents said.
                                        // AgentId pins the conversation to this one agent rather
                                        // than to any member of the group.
                                        conversation.PushItemToAgent = true;
                                        conversation.AgentId = preferredAgentDevice.PKey;
                                        // Checked only after SetAnsweringAgentGroup has applied
                                        // the overflow settings. If no overflow is reported,
                                        // nothing is published and the conversation stays Queued
                                        // with its new target.
                                        if (HasConversationOverflowed(conversation))
                                        {
                                            mItemStateChangedSubject.OnNext(
                                                new ConversationManagerEvent(conversation.WorkflowId,
                                                    conversation.CurrentActivityId,
                                                    conversation.ConversationId,
                                                    Guid.Empty,
                                                    AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                                    time: TimeManager.CurrentTime,
                                                    picked: conversation.Picked));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when either the cache or the device manager
                                        // lacks the agent, so the item overflows rather than
                                        // waiting for an agent the router cannot route to.
                                        this.ConversationLog(Level.Warning, conversation.ConversationId,
                                            "Unable to find the preferred agent [{0}] in the ACD router configuration. Overflow the item: [{1}]!",
                                            preferredAgentId, conversation);
                                        mItemStateChangedSubject.OnNext(
                                            new ConversationManagerEvent(conversation.WorkflowId,
                                                conversation.CurrentActivityId,
                                                conversation.ConversationId,
                                                Guid.Empty,
                                                AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                                time: TimeManager.CurrentTime,
                                                picked: conversation.Picked));
                                        return;
                                    }
                                }
                                else
                                {
                                    this.ConversationLog(Level.Debug, conversation.ConversationId,
                                        "There is no preferred agent associated with the conversation. Overflow conversation: [{0}]!", conversation);
                                    mItemStateChangedSubject.OnNext(
                                        new ConversationManagerEvent(conversation.WorkflowId,
                                            conversation.CurrentActivityId,
                                            conversation.ConversationId,
                                            Guid.Empty,
                                            AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                            time: TimeManager.CurrentTime,
                                            picked: conversation.Picked));
                                    return;
                                }
                            }
                            else
                            {
                                // The group is looked up in the device manager by the site and
                                // type of the queue's node, together with the group id.
                                var answeringAgent = mDeviceMgr.GetAgentGrpByPKey(queue.Node.Site, queue.Node.Type,
                                    answeringAgentGroup);
                                if (answeringAgent == null)
                                {
                                    // Fallback when the router's in-memory configuration lacks the
                                    // group. The entity cache is asked next. If it also has
                                    // nothing, answeringAgent stays null and the item overflows.
                                    this.ConversationLog(Level.Warning, conversation.ConversationId,
                                        "Unable to find the agent group [{0}] in the ACD router configuration. Will try to find the agent group through the config provider!",
                                        answeringAgentGroup);
                                    var agentGroup = mEntityCache.GetDevice<AgentGroup>(answeringAgentGroup);
                                    if (agentGroup != null)
                                    {
                                        // A reload is attempted only when the group has at least
                                        // one agent and associated queues. An empty or unattached
                                        // group restarts the workflow instead.
                                        if (mDeviceMgr.GetTotalNumberOfAgentsInAgentGroup(answeringAgentGroup) !=
                                            0 &&
                                            mDeviceMgr.IsAgentGroupHasAssosiatedQueues(
                                                answeringAgentGroup))
                                        {
                                            this.ConversationLog(Level.Warning,
                                                conversation.ConversationId,
                                                "Found agent group: [{0}] through the config provider. Will trigger a reload of the router configuration",
                                                answeringAgentGroup);
                                            // The router configuration is rebuilt and the lookup
                                            // is retried once. If the group is still missing, the
                                            // workflow is restarted with no overflow event.
                                            LoadDeviceMgr();
                                            answeringAgent = mDeviceMgr.GetAgentGrpByPKey(queue.Node.Site,
                                                queue.Node.Type,
                                                answeringAgentGroup);
                                            if (answeringAgent == null)
                                            {
                                                // The finally runs only after this await completes,
                                                // so the conversation lock is held for the whole
                                                // restart.
                                                await RestartWorkflow(mediaRecord, queueId,
                                                    conversation.ConversationId);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            await RestartWorkflow(mediaRecord, queueId,
                                                conversation.ConversationId);
                                            return;
                                        }
                                    }
                                }

                                if (answeringAgent != null)
                                {
                                    this.ConversationLog(Level.Debug, conversation.ConversationId, "Offer To Agent Group: Conversation: {0}, Agent Group: [{1}], Queue: [{2}], Push: [{3}], Overflow Item when Agents are Logged Out: [{4}], Overflow Time: [{5}], Do Not Overflow: [{6}]",
                                        conversation, answeringAgent.Name, queue.Name, pushMediaToAgents, overflowItemWhenAgentsLoggedOut, overflowTime.ToString(),
                                        doNotOverflow);
                                    // The third argument is fixed to true on the group path,
                                    // unlike the preferred-agent path, which passes
                                    // onlyOfferToAgentsAnsweringForThisQueue through.
                                    conversation.SetAnsweringAgentGroup(answeringAgent, overflowTime, true);
                                    if (HasConversationOverflowed(conversation))
                                    {
                                        Logger.Log(this, Level.Warning, "Conversation: [{0}] has overflowed!",
                                            conversation);
                                        mItemStateChangedSubject.OnNext(
                                            new ConversationManagerEvent(conversation.WorkflowId,
                                                conversation.CurrentActivityId,
                                                conversation.ConversationId,
                                                Guid.Empty,
                                                AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                                time: TimeManager.CurrentTime,
                                                picked: conversation.Picked));
                                        return;
                                    }
                                }
                                else
                                {
                                    // Reached when the group was not found either by the device
                                    // manager or by the entity cache.
                                    Logger.Log(this, Level.Warning,
                                        "Unable to find the agent group [{0}] in the ACD router configuration. Overflow the item: [{1}]!",
                                        answeringAgentGroup, conversation);
                                    mItemStateChangedSubject.OnNext(
                                        new ConversationManagerEvent(conversation.WorkflowId,
                                            conversation.CurrentActivityId,
                                            conversation.ConversationId,
                                            Guid.Empty,
                                            AcdRouterConversationState.MEDIATASK_OVERFLOW,
                                            time: TimeManager.CurrentTime,
                                            picked: conversation.Picked));
                                    return;
                                }
                            }
                        }
                        else
                        {
                            this.ConversationLog(Level.Warning, conversation.ConversationId,
                                "Conversation no longer belongs to the queue. Mark workflow as completed! - ItemID:[{0}] WorkflowInstanceId:[{1}] ExpectedQueueId:[{2}] ActualQueueId:[{3}] AnsweringAgentGroup:[{4}]",
                                GetItemId(mediaRecord), workflowId, queueId,
                                queue != null ? queue.PKey.ToString() : string.Empty,
                                answeringAgentGroup);
                            // Uses the workflowId argument and an empty activity id rather than
                            // the conversation's stored values. This ends the request for a
                            // conversation that left the queue.
                            mItemStateChangedSubject.OnNext(new ConversationManagerEvent(workflowId, string.Empty,
                                conversation.ConversationId, Guid.Empty,
                                AcdRouterConversationState.ConversationMediaRequest, time: TimeManager.CurrentTime, picked: conversation.Picked));
                        }
                    }
                }
                else
                {
                    // With no conversation to read, the item id comes from the GlobalCallId
                    // variable of the media record, and picked is reported as false.
                    this.ConversationLog(Level.Info, GetConversationIdSafe(mediaRecord),
                        "Item no longer exists in the ACD router. Mark item completed! - ItemID:[{0}] WorkflowInstanceId:[{1}] QueueId:[{2}] AnsweringAgentGroup:[{3}]",
                        GetItemId(mediaRecord), workflowId, queueId,
                        answeringAgentGroup);
                    //This needs to be marked done since it can been deleted by the ACD or by another routingconfig. 
                    mItemStateChangedSubject.OnNext(new ConversationManagerEvent(workflowId, string.Empty,
                        GetItemId(mediaRecord), Guid.Empty,
                        AcdRouterConversationState.ConversationMediaRequest, time: TimeManager.CurrentTime, picked: false));
                }
            }
            finally
            {
                // Runs on every return and on exceptions, so each path above, including the
                // restart awaits, gives the lock back exactly once.
                conversation?.ConversationLock.Release();
            }
        }

        #endregion OfferToAgentGroup

        #region OfferToAgent 

        /// <summary>
        /// Clears the pending-action flag and, for a picked conversation, swaps requeueTime for a
        /// configured default by media node type. The other overload then does the actual offer
        /// while this method still holds the lock. A conversation not found in the router gets a
        /// Stop event.
        /// </summary>
        public async Task OfferToAgent(Guid workflowId, string activityId, IMediaRecord mediaRecord, TimeSpan requeueTime)
        {
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(mediaRecord, lockConversation: true);
                if (conversation != null)
                {
                    var queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);
                    
                    // Unknown is the default when the conversation's queue is missing from the
                    // device manager. In that case the switch below is skipped and the caller's
                    // requeueTime is kept.
                    var nodetype = NodeTypes.Unknown;
                    if (queue != null)
                    {
                        nodetype = queue.GetAssociatedNodeType();
                    }

                    conversation.IsPendingWorkflowAction = false;
                    if (conversation.Picked)
                    {
                        // Only Mcmms and XmpP nodes get a replacement value. Any other node type
                        // keeps the requeueTime the caller passed, even for a picked conversation.
                        if (queue != null)
                            switch (nodetype)
                            {
                                case NodeTypes.Mcmms:
                                    requeueTime = AcdRouterSettings.Default.DefaultPickEmailRequeueTime;
                                    break;
                                case NodeTypes.XmpP:
                                    requeueTime = AcdRouterSettings.Default.DefaultPickChatRequeueTime;
                                    break;
                            }

                        this.ConversationLog(Level.Trace, mediaRecord, "Requeue time for picked conversation is: [{0}]", requeueTime);
                    }

                    // Awaited inside the try, so the lock is released only after the inner offer
                    // finishes.
                    await OfferToAgent(conversation, requeueTime);
                }
                else
                {
                    this.ConversationLog(Level.Info, GetConversationIdSafe(mediaRecord),
                        "Unable to find item in router! Cannot offer it to agent! Item ID: {0}", GetItemId(mediaRecord));
                    // Unlike the OfferToAgentGroup missing-item case, this event carries the
                    // caller's activityId and the Stop state.
                    mItemStateChangedSubject.OnNext(new ConversationManagerEvent(workflowId, activityId,
                        GetItemId(mediaRecord), Guid.Empty, AcdRouterConversationState.Stop, time: TimeManager.CurrentTime, picked: false));
                }
            }
            finally
            {
                conversation?.ConversationLock.Release();
            }
        }

        #endregion OfferToAgent

        #region InterflowItem

        /// <summary>
        /// Holds the conversation lock while InterflowItemUnsafe runs. If the conversation is not
        /// found, nothing is interflowed and no event is published. The defaults record the move as
        /// Interflown with state Interflowed.
        /// </summary>
        public async Task InterflowItem(IMediaRecord mediaRecord, string destination, bool maintainPriority,
            OutQueueEventCause cause = OutQueueEventCause.Interflown, AcdConversationState state = AcdConversationState.Interflowed)
        {
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(mediaRecord, lockConversation: true);
                if (conversation != null)
                {
                    await InterflowItemUnsafe(mediaRecord, destination, maintainPriority, cause, state);
                }
            }
            finally
            {
                conversation?.ConversationLock.Release();
            }
        }

        #endregion InterflowItem

        #region OverflowItem

        /// <summary>
        /// Publishes MEDIATASK_OVERFLOW using the conversation's stored WorkflowId and
        /// CurrentActivityId. An unknown conversationId publishes nothing.
        /// </summary>
        public void OverflowItem(string activityId, string conversationId)
        {
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(conversationId, lockConversation: true);
                if (conversation != null)
                {
                    conversation.IsPendingWorkflowAction = false;
                    mItemStateChangedSubject.OnNext(new ConversationManagerEvent(conversation.WorkflowId,
                        conversation.CurrentActivityId,
                        conversationId,
                        Guid.Empty,
                        AcdRouterConversationState.MEDIATASK_OVERFLOW, time: TimeManager.CurrentTime,
                        picked: conversation.Picked));
                }
            }
            finally
            {
                conversation?.ConversationLock.Release();
            }
        }

        #endregion OverflowItem

        #region IsConversationQueued

        /// <summary>
        /// True only if the conversation exists, is in the given queue, and is Queued or Offered.
        /// For example, an Interflowed conversation in the same queue gives false. The lock is
        /// taken so these fields are read together.
        /// </summary>
        public bool IsConversationQueued(string conversationId, Guid queue)
        {
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(conversationId, lockConversation: true);
                return conversation != null && conversation.QueueId == queue &&
                       (conversation.State == AcdConversationState.Queued || conversation.State == AcdConversationState.Offered);
            }
            finally
            {
                conversation?.ConversationLock.Release();
            }
        }

        #endregion IsConversationQueued

        #region PushConversationEvent

        /// <summary>
        /// Forwards a ready-made event to subscribers with no lookup and no locking.
        /// </summary>
        public void PushConversationEvent(ConversationManagerEvent conversation)
        {
            mItemStateChangedSubject.OnNext(conversation);
        }

        #endregion PushConversationEvent

        #region RemoveConversation

        /// <summary>
        /// Takes no conversation lock of its own before delegating. agentID defaults to Guid.Empty
        /// when omitted.
        /// </summary>
        public async Task RemoveConversation(string conversationId, OutQueueEventCause cause, Guid agentID = default(Guid))
        {
            await RemoveConversationUnsafe(conversationId, cause, agentID);
        }

        #endregion RemoveConversation

        #region FailConversation

        /// <summary>
        /// SMS and chat items have their room deleted. Other items have their media record moved to
        /// the Failed folder and are then removed with cause Failed. The exception is a voice
        /// session tagged as a supervised-transfer customer leg, which returns early and is kept.
        /// With no media record, the conversation is still removed.
        /// </summary>
        public async Task FailConversation(string conversationId, FailedRouteReason reason)
        {
            this.ConversationLog(Level.Warning, conversationId, "FAILING conversation with reason: {0}!", reason);

            var mediaRecord = mConversationMgr.GetMediaRecord(conversationId);
            if (mediaRecord != null)
            {
                // The workflow type stored in the media record decides which clean-up path runs.
                var mediaType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                
                if (mediaType.IsSMSType()|| mediaType.IsChatType())
                {
                    SmsHelper.DeleteRoom(conversationId,
                        mCcmwaConnector, mServiceBus, reason, mMessageIndexController, mediaType, false);
                }
                else
                {
                    FailedHelper.SetFolder(mServiceBus, mediaRecord,
                        FolderNames.Failed, reason);
                    
                    // these conversations are sent to a consultation queue
                    // now when we are failing it, it is to put back the customers on parked state
                    
                    var acdconv = mConversationMgr.GetConversation(conversationId, false);
                    
                    // The Failed folder has already been set at this point, so this early return
                    // skips only the removal from the router.
                    if (acdconv != null && acdconv.VoiceConversationSession != null &&
                        acdconv.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                    {
                        Logger.Log(Level.Debug, "FailConversation: not removing callid [{0}] as this is a consult and most like has failed due to duplicate call id", conversationId);
                        return;
                    }
                }
            }
            else
            {
                this.ConversationLog(Level.Info, conversationId,
                    "Could not find an associated MediaRecord for the conversation.");
            }

            // Reached for SMS and chat after the room deletion, for other media after the folder
            // move, and when no media record exists.
            await RemoveConversation(conversationId, OutQueueEventCause.Failed);
        }

        #endregion FailConversation

        #region IObserver<ConnectedEventArgs>

        /// <summary>
        /// Returns at once and schedules the sync. After the configured delay, the continuation
        /// turns routing on and audits conversations. The second log line is therefore written
        /// before the delay ends, not after the audit.
        /// </summary>
        public void OnNext(ConnectedEventArgs value)
        {
            Logger.Log(this, Level.Debug,
                "Waiting {0} seconds to allow Enterprise Server conversation information to update ...",
                AcdRouterSettings.Default.DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds);
            Task.Delay(TimeSpan.FromSeconds(AcdRouterSettings.Default.DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds))
                .ContinueWith(t =>
                {
                    // The flag is set before the audit starts, so a ProcessQueuedItems pass
                    // running at the same time can route while the audit is still in progress.
                    ProcessingConversations = true;
                    //synchronize conversations (for crashes and restarts)
                    AuditConversations(true);
                });
            Logger.Log(this, Level.Debug,
                "The Acd router is connected to the Enterprise Server. Beginning to route queued conversations ...");
        }

        /// <summary>
        /// Errors on the connection stream are only logged. ProcessingConversations is left as it
        /// was.
        /// </summary>
        void IObserver<ConnectedEventArgs>.OnError(Exception error)
        {
            Logger.Log(this, error);
        }

        void IObserver<ConnectedEventArgs>.OnCompleted()
        {
        }

        #endregion IObserver<ConnectedEventArgs>

        #region IObserver<DisconnectedEventArgs>

        /// <summary>
        /// Turns routing off at once. A connect continuation still waiting out its delay is not
        /// cancelled here, and it sets the flag back to true when the delay ends.
        /// </summary>
        public void OnNext(DisconnectedEventArgs value)
        {
            ProcessingConversations = false;
            Logger.Log(this, Level.Warning,
                "The Acd router is no longer connected to the Enterprise Server. No conversations will route ...");
        }

        void IObserver<DisconnectedEventArgs>.OnError(Exception error)
        {
            Logger.Log(this, error);
        }

        void IObserver<DisconnectedEventArgs>.OnCompleted()
        {
        }

        #endregion IObserver<DisconnectedEventArgs>

        #region MassTransit Stuff

        #region GetItemId

        /// <summary>
        /// Returns the GlobalCallId variable of the media record. A null or empty value is only
        /// logged and returned as it is, so callers may receive null or an empty string.
        /// </summary>
        public string GetItemId(IMediaRecord mediaRecord)
        {
            string itemId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            if (string.IsNullOrEmpty(itemId))
            {
                Logger.Log(this, Level.Warning, "Unable to query global conversation id from the media record!");
            }

            return itemId;
        }

        #endregion GetItemId

        #region ProcessQueuedItems

        /// <summary>
        /// A pass has three guards, applied in order: a known database tracker that reports no
        /// connection, a router setup that fails, and ProcessingConversations being false. Agent
        /// availability is refreshed before the last guard. Queued conversations are copied under
        /// mQueueLock and then processed outside it, and the removals collected during the pass are
        /// applied at the end.
        /// </summary>
        public void ProcessQueuedItems()
        {
            // The database check applies only when a tracker exists. A null tracker lets the pass
            // continue.
            if (mZenvafenRoutingDbTracker != null && !mZenvafenRoutingDbTracker.IsDatabaseConnected()) return;

            var isRouterSetup = SetupRouter(true);
            if (!isRouterSetup)
            {
                return;
            }

            // Runs even when routing is off, so availability stays current while disconnected.
            SetAgentsAvailability();
            if (!ProcessingConversations) return; //finished.  Router is not connected and synced with the server
            
            var queuedCalls = new List<AcdConversation>();
            // The conversations are copied so that the per-item processing below runs without
            // holding mQueueLock. Conversations whose hold-position-in-queue step is Executing are
            // left out of this pass.
            lock (mQueueLock)
            {
                foreach (var acdConversations in mQueuedCalls.Values)
                {
                    // sort by prioriry already done as we are iterting thru SortedDictioanry in a sequential order
                    foreach (var conversation in acdConversations.Where(q => q.HPiQState != HoldPositionInQueueState.Executing))
                    {
                        queuedCalls.Add(conversation);
                    }
                }
            }

            if (queuedCalls.Count > 0)
            {
                // refresh agent availability every 10th queue item since setting up queues is CPU intensive
                var iteration = 0;

                // removes to be done after loop
                var conversationsToBeremoved = new Dictionary<AcdConversation, AcdConversation>();

                foreach (var conversation in queuedCalls)
                {
                    // The counter is incremented before the test, so the refresh runs before the
                    // 10th, 20th and later items. For example, 25 items get refreshes before items
                    // 10 and 20, on top of the refresh made before the snapshot.
                    if (++iteration % 10 == 0)
                    {
                        SetAgentsAvailability();
                    }

                    // The item may be added to conversationsToBeremoved. Because the dictionary is
                    // keyed by the conversation, adding the same one twice still leads to a single
                    // dequeue.
                    ProcessQueuedItem(conversation, conversationsToBeremoved);
                }

                // Each conversation collected during the loop is dequeued exactly once, after
                // every item in the list has been processed.
                foreach (var c in conversationsToBeremoved.Values)
                {
                    DequeueConversation(c);
                }
            }
        }

        #endregion ProcessQueuedItems

        #endregion MassTransit Stuff
    }
}
