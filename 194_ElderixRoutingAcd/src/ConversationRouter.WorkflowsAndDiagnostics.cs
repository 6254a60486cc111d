/*
 * Reruns, starts and audits routing workflows for conversations. An inbound rerun parses the
 * stored router state record into a media record, reads the MediaId variable, finds the inbound
 * workflow configured for that media server, and checks the conversation through
 * ValidateActiveConversation before running it or deleting the state record. In-queue workflows
 * get handler objects chosen by the queue's node type, and agent workflows start only for offboard
 * voice or openmedia queues. Each path that cannot proceed calls FailConversation. Expired
 * conversations are audited one at a time up to a configured cap, and queued agent states are
 * drained in bounded batches.
 */
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Storage.Common.Models;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using MassTransit;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.PlatformGateway.Freeswitch;
using Employee = jaltaRen.Configuration.BusinessObjects.Employee;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : IConversationRouter, IConversationRouterDiagnostics, IMediaProvider, Consumes<OfferToAgentAck>.All, Consumes<OfferToAgentNack>.All, Consumes<AgentAcceptedWorkItem>.All, Consumes<AgentPickRequest>.All, Consumes<WorkItemTransferredExternally>.All, Consumes<AgentStateRequest>.Context, Consumes<AgentGroupStateRequest>.Context, Consumes<QueueStateRequest>.Context, Consumes<ConversationStateRequest>.Context, Consumes<AllConversationsRequest>.Context, Consumes<ConversationCountRequest>.Context, Consumes<QueueListRequest>.Context, Consumes<MassTransitStateRequest>.Context, Consumes<AuditConversationRequest>.Context, Consumes<PerformConferenceAction>.All, Consumes<PerformSilentMonitor>.Context, Consumes<CancelMessage>.All, Consumes<OriginateConversationResponse>.Context, Consumes<SwapHoldMessage>.All, IObserver<ConnectedEventArgs>, IObserver<DisconnectedEventArgs>
    {
        private async Task RunInboundWorkflow(RouterStateRecord routerStateRecord)
        {
            MediaRecord mediaRecord;
            try
            {
                // If parsing returns null, the method ends here without logging and without
                // failing the conversation.
                mediaRecord = MediaRecord.FromJson(routerStateRecord.MediaRecord);

                if (mediaRecord != null)
                {
                    var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    // An empty MediaId means no media server can be matched, so the conversation
                    // is failed with NoWorkflow instead of being left in the state table.
                    if (mediaId != Guid.Empty)
                    {
                        //Get the inbound workflow that should be running on the media server that was used for this conversation.

                        IWorkflowEntity workflow = mConfigProvider.GetInboundWorkflowFromMediaServer(mediaId);

                        if (workflow != null)
                        {
                            // The first and third callbacks both call SuccessfulInboundValidation,
                            // so only the middle callback skips the workflow; that one removes the
                            // router state record, and only when a tracker is configured.
                            await ValidateActiveConversation(
                                routerStateRecord.ConversationId,
                                () => SuccessfulInboundValidation(mediaRecord, mediaId, workflow, routerStateRecord),
                                () =>
                                {
                                    this.ConversationLog(Level.Warn, mediaRecord, "Conversation is not in a valid state to re- run the workflow. Deleting the conversation from the router state table. Workflow will not be run ...");

                                    if (mZenvafenRoutingDbTracker != null)
                                    {
                                        mZenvafenRoutingDbTracker.DeleteRouterStateRecord(routerStateRecord.ConversationId);
                                    }
                                },
                                () => SuccessfulInboundValidation(mediaRecord, mediaId, workflow, routerStateRecord));

                        }
                        else
                        {
                            this.ConversationLog(Level.Warn, mediaRecord, "There is no inbound workflow to run against media server: {0}! Unable to run workflow! Failing conversation!", mediaId);

                            await FailConversation(routerStateRecord.ConversationId, FailedRouteReason.NoWorkflow);
                        }
                    }
                    else
                    {
                        this.ConversationLog(Level.Warn, mediaRecord, "There is no valid media server associated to this conversation! Unable to run workflow! Failing conversation!");

                        await FailConversation(routerStateRecord.ConversationId, FailedRouteReason.NoWorkflow);
                    }
                }
            }
            catch (Exception)
            {
                Logger.Log(this, Level.Warn, "Unable to re- run INBOUND workflow for conversation: {0}, failing it and going on to the next ...", routerStateRecord.ConversationId);
                // The fail task is not awaited here; LogExceptions is chained onto it so the catch
                // block returns at once.
                FailConversation(routerStateRecord.ConversationId, FailedRouteReason.Exception).LogExceptions();
            }
        }

        /// <summary>
        /// This synchronous overload resolves the queue device from its key and skips
        /// ValidateActiveConversation, calling SuccessfulInqueueValidation directly; an unknown key
        /// gives a null device, which that method logs and fails.
        /// </summary>
        private void RunInqueueWorkflow(string conversationId, IMediaRecord mediaRecord, Guid queue, InQueueEventCause inQueueCause)
        {
            ELRARIOQueueDevice dev = mDeviceMgr.GetQueueByPKey(queue);

            if (mediaRecord == null)
            {
                this.ConversationLog(Level.Warn, conversationId, "Unable to retrieve the media record for the conversation! Failing conversation ...");

                FailConversation(conversationId, FailedRouteReason.Exception).LogExceptions();

                return;
            }

            SuccessfulInqueueValidation(conversationId, inQueueCause, mediaRecord, dev);
        }

        /// <summary>
        /// This overload takes the queue device already resolved and awaits the active-conversation
        /// check first, using the same callback for the first and third outcomes.
        /// </summary>
        private async Task RunInqueueWorkflow(string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, ELRARIOQueueDevice queue)
        {
            if (mediaRecord == null)
            {
                this.ConversationLog(Level.Warn, conversationId, "Unable to retrieve the media record for the conversation! Failing conversation ...");

                FailConversation(conversationId, FailedRouteReason.Exception).LogExceptions();

                return;
            }

            await ValidateActiveConversation(
                conversationId,
                () => SuccessfulInqueueValidation(conversationId, inQueueEventCause, mediaRecord, queue),
                () => UnsuccessfulValidation(conversationId, mediaRecord),
                () => SuccessfulInqueueValidation(conversationId, inQueueEventCause, mediaRecord, queue));
        }

        /// <summary>
        /// Used as the rejection callback of the in-queue validation: the conversation is logged
        /// and its state record deleted, but it is not failed here.
        /// </summary>
        private void UnsuccessfulValidation(string conversationId, IMediaRecord mediaRecord)
        {
            //Conversation is not in a valid state to re- run the workflow so remove from the router state
            this.ConversationLog(Level.Warn, mediaRecord, "Conversation is not in a valid state to re- run the workflow. Deleting the conversation from the router state table. Workflow will not be run ...");
        
            if (mZenvafenRoutingDbTracker != null)
            {
                mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversationId);
            }
        }

        /// <summary>
        /// Four node types start a workflow: email, chat, sms and openmedia. Every other outcome
        /// leaves queueWorkflow null, which is caught by the check at the end: no queue, a queue
        /// without a Node, or an unknown node type. The one exception is a queue missing from the
        /// entity cache, which fails and returns early, so FailConversation runs only once on that
        /// path.
        /// </summary>
        private void SuccessfulInqueueValidation (string conversationId, InQueueEventCause inQueueEventCause, IMediaRecord mediaRecord, ELRARIODevice queue)
        {
            // The cause is written into the ContinuingConversationVariable of the media record
            // before the workflow starts, so the workflow can read it; NotSet leaves the variable
            // untouched.
            if (inQueueEventCause != InQueueEventCause.NotSet)
            {
                mediaRecord.UpdateVariableData(ContinuingConversationVariable.ID, inQueueEventCause, ContinuingConversationVariable);
            }

            Task queueWorkflow = null;

            if (queue != null)
            {
                // The device manager may still hold a queue that has been removed from
                // configuration, so the entity cache is checked before any workflow starts.
                if (mEntityCache.GetDevice<QueueBase>(queue.PKey) == null)
                {
                    this.ConversationLog(Level.Error, mediaRecord, "The queueId [{0}] is no longer a valid queue in the system! Marking this conversation as FailedRoute.", queue.PKey);

                    FailConversation(conversationId, FailedRouteReason.InvalidDestination).LogExceptions();

                    return;
                }

                if (queue.Node != null)
                {
                    switch (queue.Node.Type)
                    {
                        case NodeTypes.email:
                            {
                                this.ConversationLog(Level.Info, conversationId, "Queuing Email conversation to queue: {0}", queue.Name);

                                // The diagnostics array gives the workflow its media handler and
                                // the message index controller; email uses its own email handler,
                                // chat and sms share one handler, and openmedia uses the open
                                // media handler.
                                object[] diagnostics = new object[] { mEmailOpenMediaWorkflowHandler, mMessageIndexController };

                                // The out WorkflowApplication is not used after this call; only
                                // the returned task is kept for the failure check below.
                                queueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.PKey, out WorkflowApplication wfManager, diagnostics);

                                break;
                            }

                        case NodeTypes.chat:
                            {
                                this.ConversationLog(Level.Info, conversationId, "Queuing Chat conversation to queue: {0}", queue.Name);

                                object[] diagnostics = new object[] { mChatSmsWorkflowHandler, mMessageIndexController };

                                queueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.PKey, out WorkflowApplication wfManager, diagnostics);

                                break;
                            }
       
                        case NodeTypes.sms:
                            {

                                this.ConversationLog(Level.Info, conversationId, "Queuing Sms conversation to queue: {0} ...", queue.Name);

                                object[] diagnostics = new object[] { mChatSmsWorkflowHandler, mMessageIndexController };

                                queueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.PKey, out WorkflowApplication wfManager, diagnostics);

                                break;

                            }
                        case NodeTypes.openmedia:
                            {

                                this.ConversationLog(Level.Info, conversationId, "Queuing OpenMedia conversation to queue: {0} ...", queue.Name);

                                object[] diagnostics = new object[] { mOpenMediaWorkflowHandler, mMessageIndexController };

                                queueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.PKey, out WorkflowApplication wfManager, diagnostics);

                                break;

                            }


                        default:
                            {
                                // Only logged here; the conversation is actually failed by the
                                // null check after the switch.
                                this.ConversationLog(Level.Warn, conversationId, "Invalid media against queue: {0} for conversation: {1} to start a new inqueue workflow. Failing conversation", queue, conversationId);
                                break;
                            }
                    }
                }
            }
            else
            {
                this.ConversationLog(Level.Warn, conversationId, "Unable to find the associated queue for conversation to start a new inqueue workflow. Failing conversation");
            }

            // Task.Exception is non-null only when the task has already faulted, so this catches a
            // workflow that failed while starting; a fault that comes later is not seen here.
            if (queueWorkflow == null || queueWorkflow.Exception != null)
            {
                FailConversation(conversationId, FailedRouteReason.Exception).LogExceptions();
            }
        }

        /// <summary>
        /// Returns the id of the started workflow, or Guid.Empty. Empty is returned in four cases:
        /// the media record is null (conversation failed), the employee is unknown (failed as
        /// InvalidDestination), the start threw before assigning the manager, or the queue is
        /// missing or neither offboard voice nor openmedia. The last case returns Empty without
        /// failing anything.
        /// </summary>
        private Guid RunAgentWorkflow(string conversationId, IMediaRecord mediaRecord, Guid employeeId, IVoiceActions actions, Guid queueId)
        {
            Guid workflowId = Guid.Empty;
            if (mediaRecord == null)
            {
                this.ConversationLog(Level.Warn, conversationId, "Unable to retrieve the media record for the conversation. Failing conversation");
                FailConversation(conversationId, FailedRouteReason.Exception).LogExceptions();

                return Guid.Empty;
            }

            ELRARIOQueueDevice queue = mDeviceMgr.GetQueueByPKey(queueId);
            // Example: when GetQueueByPKey returns null, this block is skipped and the method
            // returns Guid.Empty with no log and no failure.
            if (queue != null && (queue.IsOffboardVoice() || queue.GetAssociatedNodeType() == NodeTypes.openmedia))
            {
                if (mEntityCache.GetDevice<Employee>(employeeId) == null)
                {
                    this.ConversationLog(Level.Error, mediaRecord, "The employee ID [{0}] is no longer in the system, marking as failed (invalid destination)", employeeId);
                    FailConversation(conversationId, FailedRouteReason.InvalidDestination).LogExceptions();
                    return Guid.Empty;
                }

                this.ConversationLog(Level.Info, conversationId, "Running agent workflow for employee [{0}]", employeeId);
                WorkflowApplication manager = null;

                try
                {
                    // The task is not awaited. Its faults are only logged by the continuation, at
                    // Info level, so the workflow id can be returned as soon as the out manager is
                    // assigned.
                    mWorkflowProvider.RunAgentWorkflow(mediaRecord, employeeId, queueId, out manager, actions, null).ContinueWith(c =>
                    {
                        if (c.Exception != null)
                        {
                            this.ConversationLog(Level.Info, conversationId, "Error: Running agent workflow for employee [{0}] {1}", employeeId, c.Exception.ToString());
                        }
                    });
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
                // The manager stays null if RunAgentWorkflow threw before assigning it, in which
                // case the caller gets Guid.Empty.
                if (manager != null)
                {
                    workflowId = manager.Id;
                }
            }

            return workflowId;
        }

        #region Helper Functions

        /// <summary>
        /// Reads the GlobalCallId variable from the media record. A null record, a null value and
        /// any exception from the lookup all give an empty string; an exception is logged.
        /// </summary>
        private string GetConversationIdSafe(IMediaRecord mediaRecord)
        {
            string conversationId = string.Empty;

            try
            {
                if (mediaRecord != null)
                {
                    conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>") ?? string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return conversationId;
        }

        /// <summary>
        /// Builds the voicemail redirect from the agent's SIP destination. The "sip" test is
        /// case-sensitive and checks the original string, while the appVoicemail test checks the
        /// lowercased copy. Example: "sip:1001@host" becomes "sip:1001@host" plus appVoicemail,
        /// plus voicememo when ShowMissedCallNotificationWhileTransferring is false. A destination
        /// without "sip" is returned lowercased with a warning, and a null or empty destination
        /// gives an empty string.
        /// </summary>
        private string GetAgentVoiceMailBox(string conversationId, string destination)
        {
      
            string vmRedirect = string.Empty;

            if (!string.IsNullOrEmpty(destination))
            {
                vmRedirect = destination.ToLower();

                if (!destination.Contains("sip"))
                {
                    this.ConversationLog(Level.Warn, conversationId, "The agent's SipAddress is not valid! Transfer to:[{0}]", destination);
                }
                else if (!vmRedirect.Contains(appVoicemail))
                {
                    vmRedirect = string.Format("{0}{1}", vmRedirect, appVoicemail);

                    if (!AcdRouterSettings.Default.ShowMissedCallNotificationWhileTransferring)
                    {
                        vmRedirect = string.Format("{0}{1}", vmRedirect, voicememo);
                    }
                }
            }

            this.ConversationLog(Level.Info, conversationId, "Destination: [{0}], VoiceMail box [{1}]", destination, vmRedirect);

            return vmRedirect;
        }

        /// <summary>
        /// Only offboard voice conversations are changed. With isEmployee, pkey may match either a
        /// SIP agent's EmployeeRefId or its ID, but the dialable number comes only from an Employee
        /// whose ID equals pkey, so an agent-id key leaves dn empty. Otherwise pkey is used as the
        /// agent id and the line URI comes from configuration.
        /// </summary>
        public void SetActionPerformByConversationOwner(Guid pkey, IAcdConversation conversation, bool isEmployee = true, bool updateActionPerformedOwner = true) {
            if (conversation.IsOffboardVoiceConversation) {
                Guid agentGuid = Guid.Empty;
                string dn = "";
                if (isEmployee) {
                    var agent = mEntityCache.GetDevice<Agent>(
                        a => ((a.EmployeeRefId == pkey || a.ID == pkey) && a.MediaServerType == NodeTypes.sip));

                    // When no SIP agent matches, agentGuid stays Guid.Empty and dn stays empty,
                    // and these empty values are still written to the session below.
                    if (agent == null) {
                        this.ConversationLog(Level.Error, (conversation as AcdConversation).ConversationId, "Received WorkItemTransferred message. Could not find SIP Agent with EmployeeID: {0}", pkey);
                    }
                    else {
                        var emp = mEntityCache.GetDevice<Employee>(a => a.ID == pkey);
                        if (emp != null) {
                            dn = emp.LineURI;
                        }
                        agentGuid = agent.ID;

                        Logger.Log(Level.Info, "SetActionPeformByConversationOwner: Found Agent ID:[{0}] Name:[{1}] Dialable:[{2}]", agentGuid, agent.Name, dn);
                    }
                }
                else {
                    dn = mConfigProvider.GetLineUriByAgent(pkey);
                    agentGuid = pkey;
                }


                // Only a Freeswitch session is updated. The owner flag is true only when the
                // performer is the conversation's assigned agent, and passing
                // updateActionPerformedOwner as false keeps the earlier flag while the performer
                // id and DN are still overwritten.
                if (conversation.VoiceConversationSession is FreeswitchAudioVideoCallSession session) {
                    if (updateActionPerformedOwner) {
                        session.ActionPerformedByConversationOwner = agentGuid == conversation.AgentId;
                    }
                    session.ActionPerformerId = agentGuid;
                    session.ActionPerformerDN = dn;
                    Logger.Log(Level.Info, "SetActionPeformByConversationOwner: CallId [{0}] - AgentID [{1}] - ActionPerformedByConversationOwner [{2}] - ActionPerformerDN [{3}] - ActionPerformerId [{4}]. [Update={5}]",
                        session.CallId, conversation.AgentId, session.ActionPerformedByConversationOwner, session.ActionPerformerDN, session.ActionPerformerId, updateActionPerformedOwner);
                }
            }


        }

        #endregion

        #region Diagnostics

        /// <summary>
        /// Throws when the conversation cannot be found, after deleting its state record;
        /// HandleExpiredConversations catches that exception. ConversationLock is released in
        /// finally whenever the lookup returned a conversation, including when a later step throws.
        /// </summary>
        private void AuditConversation(string conversationId, FolderNames? conversationStateFolderName)
        {
            AcdConversation conversation = null;

            try
            {
                Logger.Log(this, Level.Info, "Auditing conversation [{0}]", conversationId);

                conversation = GetAcdConversation(conversationId, true);

                if (conversation == null)
                {
                    var error = string.Format("Could not audit conversation [{0}]. We could not find the conversation in the router. This is normal if the state record has a valid workflow ended time. The router state record will be deleted.", conversationId);
                    Logger.Log(this, Level.Warn, error);

                    if (mZenvafenRoutingDbTracker != null)
                    {
                        mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversationId);
                    }

                    throw new Exception(error);
                }

                // Only the Abandoned folder leads to a HardAudit failure. Every other state,
                // including null, still publishes the completion below and aborts the workflow.
                if (conversationStateFolderName.HasValue && conversationStateFolderName == FolderNames.Abandoned)
                {
                    Logger.Log(this, Level.Warn, "Conversation {0} has state of {1} so we are going to Fail it with Hard Audit!", conversationId, conversationStateFolderName == null ? "null" : conversationStateFolderName.ToString());
                    FailConversation(conversationId, FailedRouteReason.HardAudit).LogExceptions();
                }
                else
                {
                    Logger.Log(this, Level.Info, "Conversation {0} has state of {1} so we are NOT going to Fail it with Hard Audit.", conversationId, conversationStateFolderName == null ? "null" : conversationStateFolderName.ToString());
                }

                var queue = mDeviceMgr.GetQueueByPKey(conversation.QueueId);

                if (queue != null)
                {
                    // Publishes an Expired WorkItemCompleted carrying the queue's node type; if
                    // the queue is no longer in the device manager, nothing is published, but the
                    // workflow is still aborted.
                    var workItemCompleted = new WorkItemCompleted(conversation.ConversationId, WorkItemCompletedReason.Expired, queue.Node.Type, DateTimeOffset.Now);

                    mServiceBus.Publish(workItemCompleted);
                }

                mWorkflowProvider.AbortWorkflow(conversation.ConversationId, conversation.WorkflowId, conversation.MediaRecord);

            }
            finally
            {
                if (conversation != null)
                {
                    conversation.ConversationLock.Release();
                }
            }
        }

        private void HandleExpiredConversations(List<Tuple<string, FolderNames?>> expiredConversations)
        {
            if (expiredConversations == null)
            {
                return;
            }

            int conversationToExpireCount = 0;

            Logger.Log(this, Level.Warn, "Auditing [{0}] conversations because they have been in the routing record table for too long.", expiredConversations.Count);

            // Each audit runs in its own try block, so a failure is logged and the loop continues
            // with the next entry.
            foreach (var expiredConversation in expiredConversations)
            {
                try
                {
                    this.AuditConversation(expiredConversation.Item1, expiredConversation.Item2);
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }

                //only expire so many
                if (++conversationToExpireCount >= AcdRouterSettings.Default.MaxConversationsToExpire)
                {
                    Logger.Log(this, Level.Info, "Skipping the rest of the audits because we've reached our max of [{0}]", AcdRouterSettings.Default.MaxConversationsToExpire);
                    break;
                }
            }

        }

        /// <summary>
        /// Merges the entity cache's collection changes and its child property changes for type T
        /// into one stream, cast to EventArgs so subscribers can treat either kind of change the
        /// same way.
        /// </summary>
        private IObservable<EventArgs> ObserveChangesOf<T>() where T : IEntity
        {
            var observableCollection = mEntityCache.GetObservable<T>();

            return Observable.Merge(observableCollection.AsCollectionObservable().Cast<EventArgs>(),
                observableCollection.AsChildPropertyObservable().Cast<EventArgs>());
        }

        #endregion

        private void LoadDeviceMgr()
        {
            mDeviceMgr.Load();
        }

        private void QueueAgentState(AgentState agentState)
        {
            // Agent states are only queued here and applied later by SetAgentsAvailability, so a
            // caller does not wait for SetAgentAvailability to run.
            mAgentStates.Enqueue(agentState);
        }

        #region Scheduled Processor

        // For now, as an optimization, only process up to 10000 messages at a time
        private void SetAgentsAvailability()
        {
            for (int i = 0; i < 10000; ++i)
            {
                // The loop stops early once the queue is empty. States left over after 10000 wait
                // for the next call, and states are applied in the order they were dequeued.
                if (!mAgentStates.TryDequeue(out var agentState))
                {
                    break;
                }

                SetAgentAvailability(agentState);
            }
        }

        #endregion
    }
}
