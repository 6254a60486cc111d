using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using MassTransit;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Acd.Properties;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;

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
        /// Runs the in-memory state audit at most once per AuditInMemoryConversationStateInterval.
        /// It checks three states: Reserved or PendingConfirmation past the reserve timeout are
        /// aborted, SwitchingAgents past the requeue time gets a timeout decline, and answered
        /// MediaEstablished calls whose leg is gone are aborted.
        /// </summary>
        private void AuditInMemoryConversationStates()
        {
            // The throttle uses local DateTime.Now, while the time-in-state checks below use
            // TimeManager.CurrentTime. A change of the local clock can shift when the audit runs
            // but not how long a conversation counts as stuck.
            if (DateTime.Now - this.mLastAuditInMemoryConversationStatesAudit > AcdRouterSettings.Default.AuditInMemoryConversationStateInterval)
            {
                // The timestamp is taken before the scan, so a scan that throws still waits a full
                // interval before the next try.
                this.mLastAuditInMemoryConversationStatesAudit = DateTime.Now;

                Logger.Log(this, Level.Info, "Starting audit of conversation states. Reserved state timeout is: {0}.", AcdRouterSettings.Default.ReserveConversationsBeforeFailingSeconds);

                var conversationIdsToAbort = new List<IAcdConversation>();

                foreach (var tpMyConversation in mConversationMgr.GetAllConversationValuesSafe())
                {
                    if (tpMyConversation.State == AcdConversationState.Reserved || tpMyConversation.State == AcdConversationState.PendingConfirmation)
                    {
                        // Time in state is measured from the last state change, so any state
                        // change restarts the reserve timeout.
                        var tpTimeInState = TimeManager.CurrentTime - tpMyConversation.TimeOfLastStateChange;

                        // The comparison is strict, so a conversation exactly at the limit
                        // survives this pass. For example, with a 30 second setting, a
                        // conversation reserved for 30.0 seconds is kept and one reserved for 31
                        // seconds is aborted.
                        if (tpTimeInState > TimeSpan.FromSeconds(AcdRouterSettings.Default.ReserveConversationsBeforeFailingSeconds))
                        {
                            Logger.Log(Level.Warn, "The conversation [{0}] has been [{1}] for [{2}]. Adding this conversation to the list of conversations to be aborted.", tpMyConversation, tpMyConversation.State, tpTimeInState);

                            // Cannot abort the conversation here as we are in the middle of an GetAllConversationsSafe. Add all conversations we should abort to 
                            // a list for handling later as the workflow provider is also using the same function meaning we will cause a dead lock 
                            // if we call the workflow provider for an abort.
                            conversationIdsToAbort.Add(tpMyConversation);
                        }
                    }
                    else if (tpMyConversation.State == AcdConversationState.SwitchingAgents && tpMyConversation.WorkflowId != Guid.Empty)
                    {
                        // Only conversations that still have a workflow are considered. A
                        // SwitchingAgents conversation with an empty WorkflowId is never declined
                        // here.
                        var tpTimeInState = TimeManager.CurrentTime - tpMyConversation.TimeOfLastStateChange;

                        // A negative or zero time in state can happen when TimeOfLastStateChange
                        // is ahead of the current time. Such conversations are skipped, not
                        // declined.
                        if (tpTimeInState > TimeSpan.FromSeconds(0))
                        {
                            // The ringing limit is per conversation: its RequeueTime plus the
                            // AuditRequeueTimerAddition grace. For example, a 20 second requeue
                            // plus a 5 second addition declines only after more than 25 seconds.
                            if (tpTimeInState > TimeSpan.FromTicks(tpMyConversation.RequeueTime.Ticks + AcdRouterSettings.Default.AuditRequeueTimerAddition.Ticks))
                            {
                                this.ConversationLog(Level.Warn, tpMyConversation.ConversationId, "The conversation [{0}] has been ringing for [{1}] against agent: {2} queue: {3}. Publishing Agent decline.", tpMyConversation, tpTimeInState, tpMyConversation.AgentId, tpMyConversation.QueueId);

                                // If the queue can no longer be found, the decline still goes out,
                                // tagged Vanilla by default.
                                NodeTypes tpNodeType = NodeTypes.Vanilla;
                                var tpQueue = this.mDeviceMgr.GetQueueByPKey(tpMyConversation.QueueId);
                                if (tpQueue != null)
                                {
                                    tpNodeType = tpQueue.GetAssociatedNodeType();
                                }

                                // Only a decline with reason Timeout is published here; the
                                // conversation is not aborted. A conversation that stays
                                // SwitchingAgents gets another decline on every later audit pass.
                                this.mServiceBus.Publish(new AgentDeclineRequest(tpMyConversation.ConversationId, DateTimeOffset.Now) { AgentID = tpMyConversation.AgentId, QueueId = tpMyConversation.QueueId, Reason = AgentDeclinedReason.Timeout, NodeType = tpNodeType });
                            }
                        }
                    }
                    else if (tpMyConversation.State == AcdConversationState.MediaEstablished)
                    {
                        // AnsweredTime of DateTime.MinValue means not answered. Unanswered calls
                        // are never checked for a missing call leg.
                        if (tpMyConversation.VoiceConversationSession != null && tpMyConversation.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                        {
                            // AnsweredTime is compared against local time, so the current time is
                            // converted with ToLocalTime first. Without the conversion the age
                            // would be off by the UTC offset.
                            var t = (TimeManager.CurrentTime).ToLocalTime() - tpMyConversation.VoiceConversationSession.AnsweredTime;

                            // The five minute grace keeps calls that were just answered from being
                            // aborted while their leg may still be setting up. CallLegExists is
                            // checked last, so it is only called for calls older than that.
                            if (t > TimeSpan.FromMinutes(5.0) && !tpMyConversation.VoiceConversationSession.CallLegExists(tpMyConversation.ConversationId))
                            {
                                this.ConversationLog(Level.Warn, tpMyConversation.ConversationId, "AuditConversations:The  conversation [{0}] has been [{1}] for [{2}] and does not exist on FreeSWITCH", tpMyConversation, tpMyConversation.State, t);

                                // Cannot abort the conversation here as we are in the middle of an GetAllConversationsSafe. Add all conversations we should abort to 
                                // a list for handling later as the workflow provider is also using the same function meaning we will cause a dead lock 
                                // if we call the workflow provider for an abort.
                                conversationIdsToAbort.Add(tpMyConversation);
                            }
                        }
                    }
                }

                // Abort the conversations after we have finished enumerating the conversation manager
                foreach (var tpConversation in conversationIdsToAbort)
                {
                    // All aborts happen here, after the scan of the conversation manager has
                    // finished, so the workflow provider can take the same lock without
                    // deadlocking.
                    this.ConversationLog(Level.Info, tpConversation.ConversationId, "Conversation was marked to be abort because of the audit. Aborting now.");

                    // The failure is started but not awaited; exceptions are only logged. The
                    // steps below run whether or not it succeeds.
                    this.FailConversation(tpConversation.ConversationId, FailedRouteReason.RQ_DynamicPathProblems).LogExceptions();

                    // If the queue is gone, no WorkItemCompleted is published, but the workflow is
                    // still aborted below.
                    var tpQueue = this.mDeviceMgr.GetQueueByPKey(tpConversation.QueueId);
                    if (tpQueue != null)
                    {
                        var tpWorkItemCompletedMessage = new WorkItemCompleted(tpConversation.ConversationId, WorkItemCompletedReason.Completed, tpQueue.Node.Type, DateTimeOffset.Now) { AgentID = tpConversation.AgentId };

                        this.mServiceBus.Publish(tpWorkItemCompletedMessage);

                        // Note
                        //
                        // Ideally you would wait until you receive an ack of the workitem complete before aborting the workflow.
                        // This way you can guarantee cleanup of objects at the ACD mgr. We don't currently listen for an ack and 
                        // we don't want to add a timer to slow down vanilla calls.
                    }

                    // The workflow is aborted right after publishing, without waiting for an ack
                    // of the completion.
                    this.mWorkflowProvider.AbortWorkflow(tpConversation.ConversationId, tpConversation.WorkflowId, tpConversation.MediaRecord);
                }
            }
        }

        // Any time a conversation on the queue list is moved the queue list is audited for default behaviour.
        // We expensively check to make sure that everything is correctly queued.
        // The best way to track down issues, as a conversation comes into the queue list, or leaves the queue list 
        // call this function and note if an issue is found (note that this was created because of CORE-724)
        private void AuditQueuedConversationOrder()
        {
            // This is a plain field, not an interlocked flag. It guards against re-entry on the
            // same path but does not make two threads exclusive.
            if (mAuditingQueuedConversationOrder)
            {
                Logger.Log(this, Level.Warn, "Ignoring AuditQueuedConversationOrder as a previous audit is taking place ..");
                return;
            }

            // This is reset in the finally block, so an exception during the audit cannot leave
            // later audits blocked.
            mAuditingQueuedConversationOrder = true;

            try
            {
                var tpListOfInvalidQueuedConversations = new List<AcdConversation>();

                lock (this.mQueueLock)
                {
                    // ToList takes a copy of the per-queue lists under mQueueLock, so the values
                    // collection is not enumerated directly.
                    foreach (var tpQueuedConversations in this.mQueuedCalls.Values.ToList())
                    {
                        //Set to past date so the first pass of the loop has second value to compare against
                        var tpTime = new DateTimeOffset(new DateTime(2000, 01, 01));
                        foreach (var tpQueuedConversation in tpQueuedConversations)
                        {
                            // Each queue must be in non-decreasing TimeQueued order. Equal times
                            // are allowed, and only an item earlier than the one before it is
                            // flagged. The Ticks check never fails with the start value above.
                            if (tpTime.Ticks != 0 && tpQueuedConversation.TimeQueued < tpTime)
                            {
                                // The time of the conversation in the queued calls list is less than the previous one. This is NOT what we want!
                                // Log this fact.
                                tpListOfInvalidQueuedConversations.Add(tpQueuedConversation);
                            }

                            // Each item is compared to its direct predecessor, even if that
                            // predecessor was out of order.
                            tpTime = tpQueuedConversation.TimeQueued;
                        }
                    }
                }

                // The log is built after the lock is released, so the string building does not
                // hold up queue changes.
                if (tpListOfInvalidQueuedConversations.Count > 0)
                {
                    var tpMessageBuilder = new StringBuilder("The following conversation(s) are queued out of order:\n");
                    foreach (var tpQueuedConversation in tpListOfInvalidQueuedConversations)
                    {
                        tpMessageBuilder.Append($"[{tpQueuedConversation.ToStringLong()}]\n");
                    }

                    Logger.Log(this, Level.Warn, tpMessageBuilder.ToString());
                }
            }
            finally
            {
                mAuditingQueuedConversationOrder = false;
            }
        }

        // CORE-34434,
        // Any calls that are marked as InQueue but Enterprise doesn't show it as InQueue, get synched.
        private void AuditIvqConversations(bool skipSuspectInqueueListCheck = false)
        {
            // Nothing is reconciled until the active conversations have been retrieved. Otherwise
            // every local conversation would look missing.
            if (!mRetrievedActiveConversations)
                return;

            Logger.Log(this, Level.Info, "Starting Enterprise Server IVQ conversation sync ...");

            try
            {
                Dictionary<string, IAcdConversation> tpLocalInQueueCalls = mConversationMgr.GetAllConversationsSafe();
                
                // Get a list of conversations from ES in queue. The voice ones are logged.
                IList<QueuedConversation> tpEnterpriseQueuedConversations = mRealTimeProvider.GetQueuedConversations();
                // A null result from the enterprise server skips the whole reconciliation, and the
                // suspect lists keep their old contents.
                if (tpEnterpriseQueuedConversations != null)
                {
                    // Only the Vanilla node type is listed in the log. The reconciliation below
                    // uses every queued conversation.
                    List<QueuedConversation> webCallbackConversations = tpEnterpriseQueuedConversations.Where(c => c.MediaServerType == NodeTypes.Vanilla).ToList();

                    bool anyWebCallbackConversations = webCallbackConversations.Any();
                    if (anyWebCallbackConversations)
                    {
                        Logger.Log(this, Level.Info, "Currently there are {0} voice calls are in queue:", webCallbackConversations.Count);
                    }

                    foreach (var conversation in webCallbackConversations)
                    {
                        Logger.Log(this, Level.Info, "FromName:{0} ToName:{1} Queue Dialable: {2} ANI:{3} Id:{4}",
                            conversation.FromName,
                            conversation.ToName,
                            conversation.QueueDialable,
                            conversation.FromAddress,
                            conversation.ConversationId);
                    }

                    if (anyWebCallbackConversations)
                    {
                        Logger.Log(this, Level.Info, "End outputting voice calls are in queue");
                    }

                    // Make a distinct collection of the conversations as we have seen a problem where multiple queued conversations have the same conversation ID 
                    // but are in different queues. This usually means there was a glitch in the ES and the conversation was un-queued in the wrong order.
                    // The end result will be additional calls are queued in ES and not in the ACD.
                    Dictionary<string, string> tpEnterpriseQueuedCalls = tpEnterpriseQueuedConversations.Distinct(c => c.ConversationId).ToDictionary(c => c.ConversationId, c => c.ConversationId);

                    Dictionary<string, IAcdConversation> tpCurrentSuspectConversationToInqueue = new Dictionary<string, IAcdConversation>();
                    Dictionary<string, IAcdConversation> tpCurrentSuspectConversationToInqueueAndInList = new Dictionary<string, IAcdConversation>();

                    // Find conversations in AC in Queued state and which are missing in ES queue
                    foreach (var tpLocalInQueueCall in tpLocalInQueueCalls.Values.OrderBy(c => c.TimeCreated))
                    {
                        if (tpLocalInQueueCall.State == AcdConversationState.Queued && !tpEnterpriseQueuedCalls.ContainsKey(tpLocalInQueueCall.ConversationId))
                        {
                            //Deal with the case where we have answered a call, but the call is still showing queued in the ES.
                            if (tpLocalInQueueCall.VoiceConversationSession != null && tpLocalInQueueCall.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                            {
                                string acdConversation = string.Empty;
                                if (tpLocalInQueueCall is AcdConversation)
                                {
                                    acdConversation = (tpLocalInQueueCall as AcdConversation).ToStringLong();
                                }
                                Logger.Log(this, Level.Warn, "The Acd router audit has discovered a call that has been answered and the state is Queued - Conversation is {0} ", acdConversation);
                            }
                            else
                            {
                                // A conversation must be suspect on two passes in a row before it
                                // is resynced, unless skipSuspectInqueueListCheck is set. One
                                // missed poll caused by timing therefore does not trigger a
                                // resend.
                                tpCurrentSuspectConversationToInqueue.Add(tpLocalInQueueCall.ConversationId, tpLocalInQueueCall);

                                // Only flag the conversation as suspsect if it's in the previous suspect list or a flag has been set.
                                // This will mean for every check for suspect conversations we will always request the queue list from ES.
                                if (skipSuspectInqueueListCheck || mSuspectConversationToInqueue.ContainsKey(tpLocalInQueueCall.ConversationId))
                                {
                                    tpCurrentSuspectConversationToInqueueAndInList.Add(tpLocalInQueueCall.ConversationId, tpLocalInQueueCall);
                                }
                            }
                        }
                    }

                    // Replace the old suspect list with the new one
                    mSuspectConversationToInqueue = tpCurrentSuspectConversationToInqueue;

                    //See which calls ES has in queue we don't
                    Dictionary<string, IAcdConversation> tpCurrentSuspectCallsToDequeue = new Dictionary<string, IAcdConversation>();
                    Dictionary<string, IAcdConversation> tpCurrentSuspectCallsToDequeueAndInList = new Dictionary<string, IAcdConversation>();
                    // This loop uses the raw list, not the distinct one, so one conversation ID
                    // queued in two queues gives two entries.
                    foreach (QueuedConversation t3 in tpEnterpriseQueuedConversations)
                    {
                        //Do we already have the call in question?
                        IAcdConversation acdConversation = tpLocalInQueueCalls.ContainsKey(t3.ConversationId) ? tpLocalInQueueCalls[t3.ConversationId] : null;

                        //We don't have the conversation in our queue
                        if (acdConversation == null)
                        {
                            // The key combines conversation ID and queue, so the same ID in
                            // different queues is tracked separately. A repeat of the same ID and
                            // queue would throw on Add.
                            string tempKeyToUse = string.Format("{0}-{1}", t3.ConversationId, t3.QueueId);
                            // A placeholder conversation is built with an empty workflow ID and no
                            // media record, only for the remove-from-queue event.
                            acdConversation = new AcdConversation(Guid.Empty, string.Empty, t3.ConversationId, t3.QueueId, AcdConversationState.Queued, DateTime.Now, DateTime.Now, null);

                            tpCurrentSuspectCallsToDequeue.Add(tempKeyToUse, acdConversation);

                            if (mSuspectCallsToDequeue.ContainsKey(tempKeyToUse))
                            {
                                tpCurrentSuspectCallsToDequeueAndInList.Add(tempKeyToUse, acdConversation);
                            }
                        }
                    }

                    // Replace the old suspect list with the new one
                    mSuspectCallsToDequeue = tpCurrentSuspectCallsToDequeue;

                    // The time elpased since the last sync has expired, go ahead and sync.
                    var tpTimeSinceLastSync = DateTime.Now.ToUniversalTime() - this.mLastEnterpriseConversationSync;

                    // Add 1 second to time since last sync so that the first interval is 0 seconds + 1, which will succeed.
                    tpTimeSinceLastSync += TimeSpan.FromSeconds(1);

                    // Resync only if we are enabled to do so
                    if (AcdRouterSettings.Default.EnterpriseConversationSyncInterval != TimeSpan.Zero && tpTimeSinceLastSync >= this.mEnterpriseConversationSyncInterval)
                    {
                        // The sync time is recorded in UTC and compared in UTC, so a change of the
                        // local clock does not shift it.
                        this.mLastEnterpriseConversationSync = DateTime.Now.ToUniversalTime();

                        // Count the number of conversations that we have to sync so we know which interval to set for the next sync.
                        int tpNumberOfConversationsToSync = tpCurrentSuspectConversationToInqueueAndInList.Count + tpCurrentSuspectCallsToDequeueAndInList.Count;

                        if (tpNumberOfConversationsToSync > 0)
                        {
                            Logger.Log(this, Level.Warn, "The Acd router audit has discovered [{0}] Inqueue and [{1}] Dequeue conversations discrepencies between the Router and Enterprise server! The Acd router will attempt to synchronize these discrepencies ...",
                                tpCurrentSuspectConversationToInqueueAndInList.Count, tpCurrentSuspectCallsToDequeueAndInList.Count);
                        }

                        // Keep track of how many conversations we have sent both syncs so we don't hit the maximum per sync. This count will either terminate
                        // when the max conversations per sync has been reached or the count is equal to the amount we have been asked to sync.
                        int tpNumberOfConversationsSynced = 0;

                        //Synch InQueue conversations between AC and ES
                        foreach (var tpConversation in tpCurrentSuspectConversationToInqueueAndInList.Values)
                        {
                            // The in-queue loop runs first and shares the counter with the dequeue
                            // loop. Once the in-queue loop reaches the cap, the dequeue loop
                            // removes nothing.
                            this.ConversationLog(Level.Warn, tpConversation.ConversationId, "Conversation is missing from Enterprise Server.");

                            //ES does not have a queued call that we do so send up the Queued state again to the server
                            SendLastDeliverToQueueEvent(tpConversation);

                            //Resync the variables Enterprise Server uses to display to the agent
                            var tpQueueConcrete = this.mDeviceMgr.GetQueueByPKey(tpConversation.QueueId);
                            // Only OpenMedia queues get their display variables sent again. Each
                            // value is written back unchanged with the last argument set to true.
                            if (tpQueueConcrete != null && tpQueueConcrete.GetAssociatedNodeType() == NodeTypes.OpenMedia)
                            {
                                tpConversation.MediaRecord.UpdateVariableData("<<TargetUri>>", tpConversation.MediaRecord.GetVariableData<string>("<<TargetUri>>"), true);
                                tpConversation.MediaRecord.UpdateVariableData("<<PreviewUrl>>", tpConversation.MediaRecord.GetVariableData<string>("<<PreviewUrl>>"), true);
                                tpConversation.MediaRecord.UpdateVariableData("<<HistoryUrl>>", tpConversation.MediaRecord.GetVariableData<string>("<<HistoryUrl>>"), true);
                                tpConversation.MediaRecord.UpdateVariableData("<<TargetUriEmbedded>>", tpConversation.MediaRecord.GetVariableData<string>("<<TargetUriEmbedded>>"), true);
                                tpConversation.MediaRecord.UpdateVariableData("<<OpenMediaPropertyBag>>", tpConversation.MediaRecord.GetVariableData<string>("<<OpenMediaPropertyBag>>"), true);
                            }

                            ++tpNumberOfConversationsSynced;

                            if (tpNumberOfConversationsSynced >= AcdRouterSettings.Default.EnterpriseMaxConversationSync)
                            {
                                Logger.Log(this, Level.Info, "Reached the limit of: {0} conversations to be synched between the router and ES for this interval", AcdRouterSettings.Default.EnterpriseMaxConversationSync);
                                break;
                            }
                        }

                        //Synch conversations that we have but server does not
                        foreach (var tpConversation in tpCurrentSuspectCallsToDequeueAndInList)
                        {
                            if (tpNumberOfConversationsSynced >= AcdRouterSettings.Default.EnterpriseMaxConversationSync)
                            {
                                break;
                            }
                            this.ConversationLog(Level.Warn, tpConversation.Value.ConversationId, "Conversation will be removed from the IVQ lists. It no longer exists in the router");

                            /* Enterprise no longer recognizes this queued conversation id. */
                            /* We should remove it from our queue view when possible. */

                            SendRemoveFromQueueEvent(tpCurrentSuspectCallsToDequeue[tpConversation.Key], OutQueueEventCause.NoConversation).LogExceptions();

                            ++tpNumberOfConversationsSynced;

                            if (tpNumberOfConversationsSynced >= AcdRouterSettings.Default.EnterpriseMaxConversationSync)
                            {
                                Logger.Log(this, Level.Info, "Reached the limit of: {0} conversations to be synched between the router and ES for this interval", AcdRouterSettings.Default.EnterpriseMaxConversationSync);
                                break;
                            }
                        }

                        // Based on the amount of conversations we found to sync, either we need two intervals (we hit the max for the interval) or we need one (synced all conversations)
                        if (tpNumberOfConversationsToSync == 0 || tpNumberOfConversationsToSync == tpNumberOfConversationsSynced)
                        {
                            this.mEnterpriseConversationSyncInterval = AcdRouterSettings.Default.EnterpriseConversationSyncInterval;
                            Logger.Log(this, Level.Info, "Router has finished synching inqueue conversations with ES. Setting next audit interval to: {0}", this.mEnterpriseConversationSyncInterval);
                        }
                        else
                        {
                            this.mEnterpriseConversationSyncInterval = TimeSpan.FromSeconds(AcdRouterSettings.Default.AuditConversationsEveryXSeconds);
                            Logger.Log(this, Level.Info, "Router has NOT finished synching inqueue conversations with ES. Next audit interval is: {0}", this.mEnterpriseConversationSyncInterval);
                        }
                    }
                }
            }
            catch (Exception tpException)
            {
                // Any failure is logged and swallowed, so the end log line always runs. Suspect
                // lists that were already replaced keep their new contents.
                Logger.Log(this, tpException);
            }

            Logger.Log(this, Level.Info, "Ending Enterprise Server IVQ conversation sync ...");
        }

        private void AuditSystemInboxConversations()
        {
            // This runs only while conversations are being processed. The timestamp is not updated
            // while that is false, so the audit runs on the first pass once processing resumes.
            if (DateTime.Now - this.mLastAuditSystemInbox > AcdRouterSettings.Default.AuditSystemInboxTimeout && this.ProcessingConversations == true)
            {
                this.mLastAuditSystemInbox = DateTime.Now;

                IEnumerable<RouterStateRecord> tpConversations = this.GetSystemInboxConversations();

                if (tpConversations == null)
                {
                    Logger.Log(this, Level.Warn, "There was a problem generating a list of inbox items from the store.");
                    return;
                }

                // Each list covers both the process-route and the active-conversation workflow
                // types of its medium. Other workflow types in the inbox are ignored.
                List<string> tpEmailConversations = tpConversations.Where(r => r.WorkflowType == (int)WorkflowType.EmailInbound || r.WorkflowType == (int)WorkflowType.EmailInqueue).Select(r => r.ConversationId).ToList();
                List<string> tpOpenMediaConversations = tpConversations.Where(r => r.WorkflowType == (int)WorkflowType.OpenMediaInbound || r.WorkflowType == (int)WorkflowType.OpenMediaInqueue).Select(r => r.ConversationId).ToList();

                // ToList never returns null, so both audit messages are always published, even
                // when a list is empty.
                if (tpEmailConversations != null)
                {
                    this.mServiceBus.Publish(new AuditEmailConversations(tpEmailConversations));
                }

                if (tpOpenMediaConversations != null)
                {
                    this.mServiceBus.Publish(new AuditOpenMediaConversations(tpOpenMediaConversations));
                }
            }
        }

        //CORE-38688
        private void AuditClosedChatConversations()
        {
            // This uses the same processing gate and timestamp throttle as the system inbox audit.
            if (DateTime.Now - this.mLastClosedChatConversationsAudit > AcdRouterSettings.Default.AuditClosedChatConversationsInterval && this.ProcessingConversations == true)
            {
                this.mLastClosedChatConversationsAudit = DateTime.Now;

                /* Get the first available Chat bot to perform the audit */
                try
                {
                    // If no chat bot is logged in, this interval is skipped. The timestamp has
                    // already moved forward, so the next try waits a full interval.
                    IChatBot tpChatBot = mCcmwaConnector.GetFirstLoggedMediaServerBot();

                    if (tpChatBot != null)
                    {
                        // The audit is started without being awaited, and only its exceptions are
                        // logged. The catch below only handles failures that occur while getting
                        // the bot.
                        tpChatBot.AuditClosedChatConversations().LogExceptions();
                    }
                }
                catch (Exception tpGetChatBotException)
                {
                    Logger.Log(this, tpGetChatBotException);
                }
            }
        }
    }
}
