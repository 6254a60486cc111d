/*
 * Starts the router and handles the steps that move a queued conversation through being offered,
 * rejected, accepted, picked and silently monitored. SetupRouter runs its setup once the real-time
 * provider is started and connected. It wires throttled device reloads on configuration changes,
 * loads devices, subscribes to connection and agent-state events and queues the current agent
 * states. It then starts routing either at once or after a delayed resync of conversations from
 * the database. RejectOfferToAgent, AcceptConversation and PickConversation each fetch the
 * conversation with its lock taken and release that lock in a finally block, so their state
 * changes happen under the lock. SilentMonitor and the OfferToAgentAck consumer wrap media calls
 * in a Polly retry policy when the trunk reports a retry count above zero, retrying only
 * invalid-destination failures at 100 ms intervals.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Polly;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common.Annotations;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using AgentGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : IConversationRouter,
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
        #region IConversationRouter Implementation

        // Returns mRouterReady. The setup body runs only while the router is not yet ready and the
        // provider is started and connected. A second call after a successful setup does nothing
        // and returns true, and a call made while disconnected returns false without side effects.
        public bool SetupRouter(bool syncConversationsWithEnterpriseServer)
        {
            if (!mRouterReady && mRealTimeProvider.Started && mRealTimeProvider.ProviderManager.IsConnected)
            {
                try
                {
                    // A scheduler that is already assigned is kept. DefaultScheduler is used only
                    // when none is set, because the Throttle below and TimeManager need a non-null
                    // scheduler.
                    if (TimeManager.Scheduler == null)
                    {
                        TimeManager.Scheduler = DefaultScheduler.Instance;
                    }
                    // Need to load devices before we get EnterpriseServer realtime notifications
                    ObserveChangesOf<MediaServerBase>()
                        .Merge(ObserveChangesOf<Employee>())
                        .Merge(ObserveChangesOf<Agent>())
                        .Merge(ObserveChangesOf<QueueBase>())
                        .Merge(ObserveChangesOf<AgentGroup>())
                        .Merge(ObserveChangesOf<AgentGroupMember>())
                        .Merge(ObserveChangesOf<QueueMember>())
                        .Throttle(AcdRouterSettings.Default.BufferConfigChanges, TimeManager.Scheduler)
                        .Subscribe(c => {
                                       // Throttle collapses a burst of changes to any of the seven
                                       // entity types into one reload, fired once no change has
                                       // arrived for BufferConfigChanges. The reload runs on the
                                       // thread pool so the Rx observer is not blocked, and its
                                       // failures are only logged.
                                       Task.Run(() => { LoadDeviceMgr(); }).LogExceptions();
                                   });
                }
                catch (Exception e)
                {
                    // A failure while wiring the change subscription is logged, and startup still
                    // continues with the first device load below.
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, e);
                }

                // It is the first start
                Logger.Log(this, Level.Info, "Loading devices into router for the FIRST time.");
                // The first load runs synchronously, so devices exist before connection events are
                // subscribed and before agent states are queued further down.
                LoadDeviceMgr();

                Logger.Log(this, Level.Info, "Subscribing to the Enterprise Server connection changed events.");

                // Subscribe to realtime connection changed events on both the realtime on the router
                mRealTimeProvider.ProviderManager.Subscribe((IObserver<ConnectedEventArgs>)this);
                // The router observes both connection and disconnection itself. The casts pick
                // which of its two IObserver implementations each Subscribe call registers.
                mRealTimeProvider.ProviderManager.Subscribe((IObserver<DisconnectedEventArgs>)this);

                Logger.Log(this, Level.Info, "Subscribing to the agent state changed events.");

                // Track changes to AgentState; there are events we're interested in
                mRealTimeProvider
                    .AgentStates
                    .AsChildPropertyObservable()
                    .Where(ap => (ap != null && (ap.PropertyName == "AvailableToRouteTo" || ap.PropertyName == "PresentInGroups" || ap.PropertyName == "CurrentState" || ap.PropertyName == "ConversationIds")))
                    .Select(args => args.ChildElement)
                    .Subscribe(agentState => {
                        // Only changes to AvailableToRouteTo, PresentInGroups, CurrentState or
                        // ConversationIds reach this point. Changes to other properties, and null
                        // notifications, are dropped by the Where filter.
                        Logger.Log(this, Level.Trace, "Agent (Name:[{0} {1}] Reporting:[{2}]) changed state to [{3}]; Conversation Count: [{4}]",
                                   agentState.AgentFirstName,
                                   agentState.AgentLastName,
                                   agentState.AgentReporting,
                                   agentState.CurrentState,
                                   agentState.ConversationIds.Count);

                        // Each change is queued on the thread pool, so the notifying thread never
                        // waits on router work, and failures are only logged.
                        Task.Run(() => { QueueAgentState(agentState); }).LogExceptions();
                    });

                Logger.Log(this, Level.Info, "Synchronizing the internal agent states with the Enterprise Server.");
                // The subscription above is made before this snapshot pass, so an agent whose
                // state changes during the pass is not missed. Such an agent can end up queued
                // both ways.
                mRealTimeProvider.AgentStates.ToSafeList().ForEach(QueueAgentState);

                if (syncConversationsWithEnterpriseServer)
                {
                    // SetupRouter returns true before this delayed work runs.
                    // ProcessingConversations keeps its previous value until the continuation sets
                    // it.
                    Logger.Log(this, Level.Info, "Waiting {0} seconds to allow Enterprise Server conversation information to update ...", AcdRouterSettings.Default.DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds);

                    Task.Delay(TimeSpan.FromSeconds(AcdRouterSettings.Default.DelayAcdRouterSyncrhonizationAfterRealtimeConnectionInSeconds)).ContinueWith(async t => {
                        Logger.Log(this, Level.Info, "Retrieving incomplete conversations from SQL...");

                        // The timestamp is taken after the delay and passed to the database query
                        // as the router start time.
                        mRouterStartedAt = DateTime.Now;

                        try
                        {
                            // If loading or declining throws, the exception is logged and the
                            // continuation goes on. The requeue below then depends only on
                            // mRetrievedActiveConversations.
                            GetActiveConversationsFromDb(mRouterStartedAt);

                            //Reject all ringing conversations
                            await DeclineAllRingingConversations();
                        }
                        catch (Exception e)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(this, e);
                        }

                        //Requeue active conversations in seperate thread so we don't block
                        if (mRetrievedActiveConversations)
                        {
                            // Requeuing runs on its own task with the ServerRouterRestart cause,
                            // so enabling routing below does not wait for it.
                            Task.Run(() => { RequeueActiveConversations(mActiveConversations, InQueueEventCause.ServerRouterRestart); }).LogExceptions();
                        }

                        try
                        {
                            // Routing is enabled only if the provider is still connected when the
                            // delay ends. If the connection query itself throws, the catch below
                            // enables routing anyway.
                            if (mRealTimeProvider.ProviderManager.IsConnected)
                            {
                                Logger.Log(this, Level.Info, "ACD router is connected to Enterprise Server. Starting routing...");
                                ProcessingConversations = true;
                            }
                            else
                            {
                                Logger.Log(this, Level.Info, "ACD router is not connected to Enterprise Server. Stopping routing...");
                                ProcessingConversations = false;
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Log(this, Level.Info, "ACD router cannot query the connection status of Enterprise Server. Starting routing...");
                            ProcessingConversations = true;
                        }
                    });
                }
                else
                {
                    Logger.Log(this, Level.Info, "ACD router set to start routing. Currently not set to sync conversations with Enterprise Server");

                    ProcessingConversations = true;
                }

                // Published is announced right away in both sync modes, not after the delayed
                // resync, and before mRouterReady is set.
                mStateChangedSubject.OnNext(ConversationManagerState.Published);
                mRouterReady = true;
            }
            return mRouterReady;
        }

        // Looks up the agent by AgentId and applies the new availability to it. When the agent is
        // missing, a warning is logged only for SipProxy, OmniPCX, Microsoft and Avaya media;
        // other media types are ignored silently. Exceptions are logged as warnings with their
        // message and are not rethrown.
        public void SetAgentAvailability([NotNull] AgentState agentState)
        {
            try
            {
                ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(agentState.AgentId);

                if (agent != null)
                {
                    agent.SetAvailable(agentState);
                }
                else if (agentState.AgentMediaServerType == NodeTypes.SipProxy ||
                         agentState.AgentMediaServerType == NodeTypes.OmniPCX ||
                         agentState.AgentMediaServerType == NodeTypes.Microsoft ||
                         agentState.AgentMediaServerType == NodeTypes.Avaya)
                {
                    Logger.Log(this, Level.Warn, "Unable to find agent: [{0} - {1} : {2}] on media: [{3}] in order to change its available state! This could be because the agent is NOT associated to a queue...",
                               agentState.AgentReporting,
                               agentState.AgentFirstName,
                               agentState.AgentLastName,
                               agentState.AgentMediaServerType);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warn, "Unable to update agent's: [{0} - {1} : {2}] on media: [{3}] availability. Message: [{4}]",
                                        agentState.AgentReporting,
                                        agentState.AgentFirstName,
                                        agentState.AgentLastName,
                                        agentState.AgentMediaServerType,
                                        e.Message);
            }
        }

        // Handles a refused offer under the conversation lock. With ConversationNotFound, the last
        // deliver-to-queue event is sent again, and the conversation is still requeued on its
        // agent afterwards. Exceptions are logged and rethrown, and the lock is released in
        // finally in every case.
        public void RejectOfferToAgent(string conversationId, OfferToAgentNackReason reason)
        {
            AcdConversation conversation = null;

            // Find conversation and lock for update
            try
            {
                // The variable is set before any check, so finally releases a lock only when a
                // conversation was actually found and locked. A null result leaves nothing to
                // release.
                conversation = GetAcdConversation(conversationId, lockConversation: true);

                // Found the item?
                if (conversation != null)
                {
                    // The conversation was not found by the server
                    if (reason == OfferToAgentNackReason.ConversationNotFound)
                    {
                        this.ConversationLog(Level.Warn, conversation.ConversationId, "The enterprise server cannot find the conversation: {0} that the router attempted to offer to an agent. Need to re- sync with Enterprise Server!", conversation);
                        SendLastDeliverToQueueEvent(conversation);
                    }

                    // Yes - then find agent
                    ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(conversation.AgentId);

                    if (agent != null)
                    {
                        // Yes - found agent
                        //Re-queue item on agent with failure event
                        this.ConversationLog(Level.Info, conversation.ConversationId, "Failed to offer item: [{0}] to agent: [{1}]", conversation, agent);

                        // The third argument is true for every nack reason except
                        // ConversationNotFound. For example, any other reason passes true, while a
                        // server that cannot find the conversation passes false.
                        RequeueItem(agent, conversation, reason != OfferToAgentNackReason.ConversationNotFound);
                    }
                    else
                    {
                        // No - didn't find agent :-(
                        this.ConversationLog(Level.Error, conversation.ConversationId, "Unable to find agent: [{0}] to update item: [{1}] to a queued state!", conversation.AgentId, conversation);
                    }
                }
                else
                {
                    // No - didn't find item :-(
                    this.ConversationLog(Level.Error, conversationId, "Unable to find item to update the state to queued!");
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(conversationId, e);
                // A bare throw keeps the original stack trace after logging. The finally block
                // still runs before the exception leaves the method.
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

        // The agent is looked up first, and the conversation is locked only when the agent exists.
        // There is no catch, so exceptions propagate after finally releases the lock.
        public void AcceptConversation(string conversationId, Guid agentId)
        {
            AcdConversation conversation = null;
            try
            {
                ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(agentId);

                //Found the associated agent?
                if (agent != null)
                {
                    // Yes - search for as to synchronize the update of the conversation
                    // Find item and lock for update
                    conversation = GetAcdConversation(conversationId, lockConversation: true);

                    if (conversation != null)
                    {
                        // ACCEPTED is only valid state is ringing
                        if (conversation.State == AcdConversationState.Ringing)
                        {
                            // Remove the ringing state and add accepted state
                            this.ConversationLog(Level.Info, conversation.ConversationId, "Agent ACCEPTED conversation. Agent: [{0}]", agent, conversation.ToStringLong());

                            // Removes the ringing call from the agent before the WorkAccepted
                            // event is published. Observers therefore never see the agent still
                            // holding the ringing call after acceptance.
                            agent.RemoveCall(conversation);

                            // The event carries the conversation's Picked flag and the agent's
                            // PKey. It is published while the lock is still held and before the
                            // state changes to Accepted.
                            mItemStateChangedSubject.OnNext(new ConversationManagerEvent(conversation.WorkflowId,
                                                                                            conversation.CurrentActivityId,
                                                                                            conversation.ConversationId,
                                                                                            agent.PKey,
                                                                                            AcdRouterConversationState.WorkAccepted,
                                                                                            TimeManager.CurrentTime,
                                                                                            conversation.Picked));

                            // The state is set last. A repeated accept for the same conversation
                            // then finds Accepted rather than Ringing and is only logged as
                            // ignored.
                            conversation.State = AcdConversationState.Accepted;
                        }
                        else
                        {
                            // Need to ignore if conversation is not ringing
                            Logger.Log(this, Level.Warn, "Ignoring ACCEPTED request. Conversation is not in a ringing state: {0}", conversation.State.ToString());
                        }
                    }
                    else
                    {
                        // No - didn't find item :-(
                        if (agent.Node.Type == NodeTypes.SipProxy)
                        {
                            // A missing conversation is logged only for SipProxy agents. For other
                            // node types the accept request is dropped without a log entry.
                            this.ConversationLog(Level.Error, conversationId, "Unable to find item: [{0}] associated with agent: [{1}] to update the state to accepted!", conversationId, agent);
                        }
                    }
                }
                else
                {
                    // No - didn't find associated agent :-(
                    this.ConversationLog(Level.Error, conversationId, "Unable to find agent: [{0}] to update item: [{1}] to an accepted state!", agentId, conversationId);
                }
            }
            finally
            {
                if (conversation != null)
                {
                    conversation.ConversationLock.Release();
                }
            }
        }

        // Returns false when the conversation cannot be found. Otherwise it returns whatever
        // PickConversationsUnsafe reports, with the lock taken here and held for the whole call.
        // Exceptions propagate after finally releases the lock.
        public bool PickConversation(string conversationId, Guid agentId)
        {
            bool pickConversationResult = false;
            AcdConversation conversation = null;
            try
            {
                conversation = GetAcdConversation(conversationId, lockConversation: true);

                if (conversation != null)
                {
                    //This conversation will be locked and checks for picked flag etc..
                    var x = PickConversationsUnsafe(conversationId, agentId);

                    pickConversationResult = x;
                }
            }
            finally
            {
                //Unlock the conversations
                if (conversation != null)
                {
                    conversation.ConversationLock.Release();
                }
            }

            return pickConversationResult;
        }

        // Reads the media id from the media record's "<<MediaId>>" variable and asks SIPTrunkIPMgr
        // for its retry count. The retry path is taken only when that count is above zero and the
        // level is SpyOnly or SpySendFull; any other case makes a single awaited attempt. Returns
        // Unknown on success, because the initial value is never changed then, or a reason mapped
        // from the failure.
        public async Task<OriginateResponseReason> SilentMonitor(AcdConversation conversation, PerformSilentMonitor message, string info)
        {
            OriginateResponseReason originateResponseReason = OriginateResponseReason.Unknown;

            Guid mediaId = conversation.MediaRecord.GetVariableData<Guid>("<<MediaId>>");

            int maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaId);

            // Advanced Routing Retry Enabled
            if ((maxRetryCount > 0) && ((message.Level == SilentMonitorLevel.SpyOnly) || (message.Level == SilentMonitorLevel.SpySendFull)))
            {
                // The predicate matches the exception itself or its inner exception being
                // MediaProviderInvalidDestinationException. This is needed because Wait() wraps
                // failures in AggregateException. Other exceptions are not retried and go straight
                // to the catch. With a count of 3, for example, there are up to 4 attempts, 100 ms
                // apart.
                var retryPolicy = Polly.Policy.Handle<Exception>(ex => (ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException) ||
                                                                       (ex is MediaProviderInvalidDestinationException))
                                            .WaitAndRetry(maxRetryCount,
                                                          retryAttempt => TimeSpan.FromMilliseconds(100),
                                                          (exception, timeSpan, retryCount, context) =>
                                                          {
                                                              // Every retried failure records a new last-failure
                                                              // time for this media id before the next attempt
                                                              // starts.
                                                              SIPTrunkIPMgr.UpdateLastFailureTime(mediaId, exception);
                                                              Logger.Log(Level.Warn, "Consume SilentMonitor message - Polly RetryCount: [{0}] of {1} - Level: [{2}] - SupervisorDN: [{3}] - ConversationID: [{4}] - CorrelationID: [{5}] ",
                                                                          retryCount,
                                                                          maxRetryCount,
                                                                          message.Level.ToString(),
                                                                          message.SupervisorDialable,
                                                                          conversation.ConversationId,
                                                                          message.CorrelationId);
                                                          });

                // Polly Exception: See https://github.com/App-vNext/Polly/wiki/Retry

                try
                {
                    // Wait() blocks the calling thread inside this async method for the duration
                    // of the attempt and its retries. The 60000 argument is passed through
                    // unchanged.
                    retryPolicy.Execute(context => {
                        conversation.VoiceActions.SilentMonitor(conversation.MediaRecord, message.Level, message.SupervisorDialable, 60000).Wait();
                    }, new Context());
                }
                catch (Exception eOrg)
                {
                    // When retries are exhausted, Polly rethrows the last exception, which is an
                    // AggregateException from Wait(). Unwrapping one level lets
                    // GetFailureReasonFromException see the media exception itself.
                    Exception e = (eOrg is AggregateException) ? eOrg.InnerException : eOrg;
                    originateResponseReason = CommonHelper.GetFailureReasonFromException(e);
                    Logger.Log(Level.Error, "Silent monitor failed with reason [{0} - {1}] {2}. {3}",
                               originateResponseReason,
                               e.GetType().ToString(),
                               info,
                               e.Message);
                }
            }
            else
            {
                try
                {
                    // Awaiting rethrows the inner exception directly rather than an
                    // AggregateException. The unwrap in the catch handles either form.
                    await conversation.VoiceActions.SilentMonitor(conversation.MediaRecord, message.Level, message.SupervisorDialable, 60000);
                }
                catch (Exception eOrg)
                {
                    Exception e = (eOrg is AggregateException) ? eOrg.InnerException : eOrg;
                    originateResponseReason = CommonHelper.GetFailureReasonFromException(e);
                    Logger.Log(Level.Error, "Silent monitor failed with reason [{0} - {1}] {2}. {3}",
                               originateResponseReason,
                               e.GetType().ToString(),
                               info,
                               e.Message);
                }
            }

            return originateResponseReason;
        }

        #endregion

        #region OfferToAgentAck Consumer

        // Looks up the conversation without locking it. A retry count is read only for FreeSwitch
        // voice actions; any other media keeps zero and gets one OfferToAgent call with false and
        // true. The offer runs on a thread-pool task, so Consume returns at once, and failures are
        // only logged.
        public void Consume(OfferToAgentAck message)
        {
            int maxRetryCount = 0;

            // Handle Advanced Routing Retry Here
            Guid mediaId = Guid.Empty;

            const string cIsLastRetry = "IsLastRetry";

            AcdConversation conversation = GetAcdConversation(message, message.AgentId, false);

            if (conversation != null)
            {
                if (conversation.VoiceActions is IFreeSwitchActions)
                {
                    mediaId = conversation.MediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaId);
                }
                #region Advanced Routing Retry Enabled

                Task.Run(() => {
                    // Advanced Routing Retry Enabled
                    if (maxRetryCount > 0)
                    {
                        var retryPolicy = Polly.Policy.Handle<Exception>(ex => (ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException) ||
                                                                               (ex is MediaProviderInvalidDestinationException))
                                                    .WaitAndRetry(maxRetryCount,
                                                                  retryAttempt => TimeSpan.FromMilliseconds(100),
                                                                  (exception, timeSpan, retryCount, context) => {
                                                                      // Polly calls this hook before each next attempt.
                                                                      // When retryCount reaches the maximum, the marker is
                                                                      // added so the final attempt runs with isLastRetry
                                                                      // true. With a maximum of 2: the first failure gives
                                                                      // retryCount 1, and attempt 2 runs with false; the
                                                                      // second failure gives 2 and sets the marker, so
                                                                      // attempt 3 runs with true. ContainsKey prevents a
                                                                      // duplicate-key Add.
                                                                      if ((retryCount == maxRetryCount) && !context.ContainsKey(cIsLastRetry))
                                                                      {
                                                                          context.Add(cIsLastRetry, true);
                                                                      }

                                                                      // The trunk's last-failure time is updated on every
                                                                      // retry, including the one that sets the last-retry
                                                                      // marker.
                                                                      SIPTrunkIPMgr.UpdateLastFailureTime(mediaId, exception);

                                                                      Logger.Log(Level.Warn, "Consume OfferToAgentAck message - Polly RetryCount: [{0}] of {1} - IsLastRetry: [{2}] For conversationID: [{3}] - AgentID: [{4}] - CorrelationID: [{5}] ", retryCount, maxRetryCount, (retryCount == maxRetryCount), conversation.ConversationId, message.AgentId, message.CorrelationId);
                                                                  });

                        // Each message gets a new Context, so the last-retry marker never carries
                        // over from one OfferToAgentAck to another.
                        retryPolicy.Execute(context => {
                            bool isLastRetry = false;

                            if (context.ContainsKey(cIsLastRetry))
                            {
                                isLastRetry = true;
                            }

                            // The third argument is true only on this retry path. The fourth
                            // argument is true only on the final attempt, once the marker is in
                            // the context.
                            OfferToAgent(conversation.ConversationId, message.AgentId, true, isLastRetry).Wait();

                        }, new Context());
                    }
                    else
                    {
                        OfferToAgent(conversation.ConversationId, message.AgentId, false, true).Wait();
                    }
                }).LogExceptions();
                #endregion
            }
            else
            {
                // A conversation that cannot be found makes this message a no-op beyond the error
                // log. No offer or retry is started.
                Logger.Log(Level.Error, "Consume(OfferToAgentAck message) - Unable to find Conversation - MessageID: [{0}] - AgentID: [{1}]. Ignoring OfferToAgentAck message ...", message.MessageID, message.AgentId);
            }
        }

        #endregion
    }
}
