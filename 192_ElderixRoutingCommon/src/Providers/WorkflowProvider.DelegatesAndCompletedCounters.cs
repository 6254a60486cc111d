/*
 * Hooks a provider into the lifecycle events of a hosted WorkflowApplication and turns each event
 * into bookkeeping. The Aborted, Unloaded, OnUnhandledException and Completed handlers do the
 * shared cleanup: they drop the instance's start time, which records its duration, and remove the
 * instance from the provider. They also report, publish bus messages, post tracking records and
 * finish the caller's TaskCompletionSource. The media record captured by each handler is the
 * shared state. It supplies workflow type, platform, call id and workflow id, and it decides which
 * performance counters move. IVR entered/exited messages and the inbound SIP session count are
 * kept in SendIvrEnteredExitedMessage, which the handlers call on exit.
 */
using System;
using System.Collections.Concurrent;

using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Media;
using jaltaRen.Server.Messaging.Workflow;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.Performance;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using System.Activities;
using System.Threading.Tasks;
using Elderix.Routing.Common.Logging;

namespace Elderix.Routing.Common.Providers
{
    public partial class WorkflowProvider : IWorkflowProvider
    {
        /// <summary>
        /// Builds an event tracking record and hands it to the tracking participant. When no
        /// participant is set, the method does nothing. A failure while posting is logged against
        /// the conversation and then swallowed, so tracking can never break the caller.
        /// </summary>
        private void PostTrackingRecord(WorkflowType workflowType, Guid workflowInstanceId, string conversationId, DateTime eventTime, string eventType, string data, IMediaRecord mediaRecord)
        {
            if (mTrackingParticipant != null)
            {
                try
                {
                    var eventTrackingRecord = new EventTrackingRecord
                    {
                        WorkflowInstanceId = workflowInstanceId,
                        ConversationId = conversationId,
                        EventTime = eventTime,
                        Source = this.GetType().ToString(),
                        EventType = eventType,
                        WorkflowType = (short)workflowType,
                        Data = data
                    };

                    mTrackingParticipant.PostTrackingRecord(eventTrackingRecord);
                }
                catch (Exception exc)
                {
                    // The failure is logged twice: first as a warning with the formatted text,
                    // then as the exception itself.
                    this.ConversationLog(Level.Warn, mediaRecord, "Unable to post tracking record. {0}", exc);
                    this.ConversationLog(mediaRecord, exc , false);
                }
            }
        }

        /// <summary>
        /// Attaches one handler to each WorkflowApplication event for a single instance. The
        /// handlers capture the workflow type, the media record, the optional state callback and
        /// tcs, which completes with the exception that ended the workflow, or with null. The
        /// callback, when not null, is told of every state change: Aborted, Idle, Unloaded,
        /// OnUnhandledException and Completed.
        /// </summary>
        private void AssociateWorkflowDelegates(WorkflowType workflowType, WorkflowApplication workflowApplication, Action<WorkflowState, WorkflowApplicationEventArgs> workflowStateChangedCallback, TaskCompletionSource<Exception> tcs, IMediaRecord mediaRecord)
        {
            #region WorkflowApplication Events

            workflowApplication.Aborted = ((WorkflowApplicationAbortedEventArgs e) =>
            {
                // On abort, counters, collections and reporting are updated inside a try block so
                // that a failure there still lets the IVR exit message, the bus messages, tcs and
                // the callback go ahead.
                this.ConversationLog(Level.Info, mediaRecord, "Workflow {0} aborted because of {1}!", e.InstanceId, e.Reason.Message);
                string callId;
                try
                {
                    UpdateAbortedWorkflowCounters(mediaRecord);
                    // The exact type is compared, so the customer-abandoned counters move only for
                    // MediaProviderCallAbandonedException itself and not for a type derived from
                    // it.
                    if (e.Reason.GetType() == typeof(MediaProviderCallAbandonedException))
                        UpdateCustomerAbandonedCounters(mediaRecord);

                    // Removing the start time also records the duration. Because the entry is
                    // taken out, a later handler for the same instance finds nothing and records
                    // no second duration.
                    RemoveWorkflowFromCollection(mediaRecord, e.InstanceId);

                    WorkflowApplication workflow = null;
                    RemoveWorkflowInstance(e.InstanceId, out workflow);

                    if (mReportingProvider != null)
                    {
                        // The three outbound types listed here are not reported as abandoned, but
                        // their end is still reported below.
                        if (workflowType != WorkflowType.AcdAgentOutbound
                            && workflowType != WorkflowType.AcdDcrEmailOutbound
                            && workflowType != WorkflowType.AcdTemplateEmailOutbound)
                        {
                            mReportingProvider.WorkflowAbandoned(mediaRecord, true, true);
                        }

                        mReportingProvider.WorkflowEnded(mediaRecord);
                        mReportingProvider.SubmitConditionReportDataOnWorkflowEnded(workflowApplication.Id, mediaRecord, true);
                    }
                }
                catch (Exception exc)
                {
                    Logger.Log(this, exc);
                }
                finally
                {
                    // Runs in finally so that the IVR exit, flagged as aborted, is sent even if
                    // the counter or reporting calls threw.
                    SendIvrEnteredExitedMessage(mediaRecord, false, true);
                }

                // Unlike the Completed path, the call id read here is published without an empty
                // check, in both a MediaTerminated and a WorkflowEnded message.
                callId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

                mServiceBus.Publish(new MediaTerminated(callId, MediaTerminationReason.Aborted, DateTimeOffset.Now));

                mServiceBus.Publish(new WorkflowEnded(callId, DateTimeOffset.Now, workflowApplication.Id, WorkflowTerminationReason.Aborted));

                // For example, a reason whose message is "Timeout" gives the state text "Aborted
                // (Timeout)".
                string workflowState = string.Format("Aborted ({0})", e.Reason.Message);
                this.PostWorkflowStateTrackingRecords(workflowType, workflowApplication.Id, mediaRecord, "WorkflowFinished", workflowState);

                // The abort reason becomes the task's result rather than faulting the task, so
                // awaiting code must inspect the returned exception. TrySetResult leaves an
                // already completed task unchanged.
                tcs.TrySetResult(e.Reason);

                if (workflowStateChangedCallback != null)
                {
                    workflowStateChangedCallback(WorkflowState.Aborted, e);
                }

                // The workflow id is cleared last, after every step above has read the media
                // record.
                ClearWorkflowInsanceFromMediaRecord(mediaRecord, workflowApplication.Id);
            });

            // Idle only logs and forwards the state. No cleanup happens, because the instance is
            // still loaded.
            workflowApplication.Idle = ((WorkflowApplicationIdleEventArgs e) =>
            {
                this.ConversationLog(Level.Info, mediaRecord, "Workflow went idle. Workflow Instance ID: {0}", e.InstanceId);

                if (workflowStateChangedCallback != null)
                {
                    workflowStateChangedCallback(WorkflowState.Idle, e);
                }
            });

            // Every path through this switch returns PersistableIdleAction.None, so the instance
            // is never persisted or unloaded here. The inqueue cases differ only in reaching the
            // final return instead of the one in default.
            workflowApplication.PersistableIdle = ((WorkflowApplicationIdleEventArgs e) =>
            {
                this.ConversationLog(Level.Info, mediaRecord, "Workflow went persistable idle. Returning [PersistableIdleAction.None]. Workflow Instance ID: {0}", e.InstanceId);

                switch (workflowType)
                {
                    case WorkflowType.EmailInqueue:
                    case WorkflowType.ChatInqueue:
                    case WorkflowType.OpenMediaInqueue:
                        break;
                    default:
                        return PersistableIdleAction.None;
                }

                return PersistableIdleAction.None;
            });

            // On unload, the instance is removed and its duration recorded before the callback
            // runs. Variables are then saved to Elastic only for multimedia workflows that are
            // also inqueue, inbound or response types.
            workflowApplication.Unloaded = ((WorkflowApplicationEventArgs e) =>
            {
                RemoveWorkflowFromCollection(mediaRecord, e.InstanceId);
                WorkflowApplication workflow = null;
                RemoveWorkflowInstance(e.InstanceId, out workflow);

                this.ConversationLog(Level.Info, mediaRecord, "Workflow Unloaded. Workflow Instance ID: {0}", e.InstanceId);

                if (workflowStateChangedCallback != null)
                {
                    workflowStateChangedCallback(WorkflowState.Unloaded, e);
                }

                if (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowTypeHelper.IsMultimediaType(workflowType))
                {
                    if (WorkflowTypeHelper.IsInqueueType(workflowType) ||
                        WorkflowTypeHelper.IsWorkflowInbound(workflowType) ||
                        WorkflowTypeHelper.IsResponseType(workflowType))
                    {
                        string callId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                        SaveVariablesToElastic(callId, mediaRecord, workflowType);
                    }
                }
            });

            // Removal happens here, before logging, so the Completed event that follows
            // termination finds no start-time entry and records no second duration.
            workflowApplication.OnUnhandledException = ((WorkflowApplicationUnhandledExceptionEventArgs e) =>
            {
                RemoveWorkflowFromCollection(mediaRecord, e.InstanceId);

                WorkflowApplication workflow = null;
                RemoveWorkflowInstance(e.InstanceId, out workflow);

                // A WorkflowInfoException is logged at Error with its message only. Any other
                // exception is logged at Fatal with the whole exception.
                if (e.UnhandledException is WorkflowInfoException)
                {
                    this.ConversationLog(Level.Error, mediaRecord, "Workflow {0} - {1}", e.InstanceId, e.UnhandledException.Message);
                }
                else
                {
                    this.ConversationLog(Level.Fatal, mediaRecord, "Workflow had an unhandled exception! Workflow Instance ID: {0} Error: {1}", e.InstanceId, e.UnhandledException);
                }

                UpdateUnhandledExceptionCounters(mediaRecord);

                if (workflowStateChangedCallback != null)
                {
                    workflowStateChangedCallback(WorkflowState.OnUnhandledException, e);
                }

                // Terminate makes the runtime end the instance, which then raises Completed with a
                // Faulted state and the exception as TerminationException. That handler completes
                // tcs.
                return UnhandledExceptionAction.Terminate;
            });

            workflowApplication.Completed = ((WorkflowApplicationCompletedEventArgs e) =>
            {
                this.ConversationLog(Level.Info, mediaRecord, "Workflow has completed. Workflow Instance ID: {0}", e.InstanceId);

                // The completed counters are moved before removal, so both the completed count and
                // the duration count are recorded for a normal finish.
                UpdateWorkflowCompletedCounters(mediaRecord);

                RemoveWorkflowFromCollection(mediaRecord, e.InstanceId);

                WorkflowApplication workflow = null;
                RemoveWorkflowInstance(e.InstanceId, out workflow);

                bool isWfEndedLogRequired = true;
                // The callback is inspected through the text of the object it is bound to. When
                // that text names one of these activities, the parent workflow goes on running the
                // conversation and reports its own end.
                if (workflowStateChangedCallback != null)
                {
                    //this means it is subroutine/callback/supervisable workflow, do not  log wf ended
                    if (workflowStateChangedCallback.Target.ToString().Contains("SubroutineActivity") || workflowStateChangedCallback.Target.ToString().Contains("CallbackRequestActivity") || workflowStateChangedCallback.Target.ToString().Contains("ManagementActivity") || workflowStateChangedCallback.Target.ToString().Contains("ConnectToCallerActivity"))
                        isWfEndedLogRequired = false;
                }

                // The IVR exited message, not flagged as aborted, is sent before the callback, so
                // the exit is published even if the callback throws.
                SendIvrEnteredExitedMessage(mediaRecord, false, false);

                if (workflowStateChangedCallback != null)
                {
                    workflowStateChangedCallback(WorkflowState.Completed, e);
                }

                // The reporting step, the WorkflowEnded publish, the media record clearing and the
                // tracking post run only inside this block. If the reporting provider is null, or
                // the callback target is one of the activities listed above, they are skipped, and
                // tcs is completed after the block instead.
                if (isWfEndedLogRequired && mReportingProvider != null)
                {
                    mReportingProvider.WorkflowEnded(mediaRecord);
                    mReportingProvider.SubmitConditionReportDataOnWorkflowEnded(workflowApplication.Id, mediaRecord, false);

                    string callId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                    if (!string.IsNullOrEmpty(callId))
                    {
                        mServiceBus.Publish(new WorkflowEnded(callId, DateTimeOffset.Now, workflowApplication.Id, WorkflowTerminationReason.Completed));
                    }

                    // The state text is built from the completion state. For example, Closed gives
                    // "Closed (No Route Defined)", Faulted with the message "Bad data" gives
                    // "Faulted (Bad data)", and Canceled stays "Canceled".
                    string workflowState = e.CompletionState.ToString();
                    if (e.CompletionState == ActivityInstanceState.Closed)
                    {
                        workflowState += " (No Route Defined)";
                    }
                    else if (e.CompletionState == ActivityInstanceState.Faulted && e.TerminationException != null)
                    {
                        workflowState = string.Format("{0} ({1})", workflowState, e.TerminationException.Message);
                    }

                    // The workflow id on the media record is cleared before the tracking post, and
                    // only inside this block, so a skipped activity leaves it for its parent
                    // workflow.
                    ClearWorkflowInsanceFromMediaRecord(mediaRecord, workflowApplication.Id);
                    this.PostWorkflowStateTrackingRecords(workflowType, workflowApplication.Id, mediaRecord, "WorkflowFinished", workflowState);
                    tcs.SetResult(e.TerminationException);
                }

                tcs.TrySetResult(e.TerminationException);
            });
            #endregion
        }

        /// <summary>
        /// Sets the workflow id on the media record to Guid.Empty, but only when it still holds
        /// this instance's id. A workflow that ends after another instance has taken over the
        /// conversation therefore leaves the newer id in place.
        /// </summary>
        private void ClearWorkflowInsanceFromMediaRecord(IMediaRecord mediaRecord, Guid wfInstanceId)
        {
            //SWD-14911 Only set Workflow instance ID to Emptry Guid, if it is current WF instance running the conversation
            Guid currMediaRecWFInstanceId = mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
            if (currMediaRecWFInstanceId == wfInstanceId)
            {
                mediaRecord.UpdateVariableData("<<WorkflowId>>", Guid.Empty, false);
            }                        
        }

        /// <summary>
        /// Publishes an IVR entered or exited message for a call and keeps
        /// TotalInboundSIPSessionCount in step. Only Agent workflows, counted as inbound, and
        /// Response workflows with a DNIS, counted as outbound, publish anything. All other types
        /// leave the count unchanged, send nothing and log nothing. Every exception is logged and
        /// swallowed.
        /// </summary>
        public void SendIvrEnteredExitedMessage(IMediaRecord mediaRecord, bool isEntered, bool isAborted = false)
        {
            try
            {
                // Without a media record the type cannot be read, so the session count is moved
                // from isEntered alone. It goes up on enter and down on exit, and no message is
                // sent.
                if (mediaRecord == null)
                {
                    Logger.Log(this, Level.Fatal, "SendIvrEnteredExitedMessage:Media Record is null, forcing to update SessionCount");
                    if (isEntered)
                        TotalInboundSIPSessionCount++;
                    else
                        TotalInboundSIPSessionCount--;
                    return;
                }
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                string did = mediaRecord.GetVariableData<string>("<<DNIS>>");
                string callbackConvId = mediaRecord.GetVariableData<string>("<<CallbackReferenceId>>");

                // For example, a Response workflow with an empty DNIS fails this test and the
                // method returns with no message.
                if (workflowType == WorkflowType.Agent
                    || (workflowType == WorkflowType.Response && !string.IsNullOrEmpty(did)))
                {
                    string callId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                    int nodeId = mediaRecord.GetVariableData<int>("<<NodeId>>");
                    bool isInbound = workflowType == WorkflowType.Agent;
                    DateTimeOffset timeOfEnter = DateTimeOffset.Now;

                    //SWD-9524 On the callback for outbound call from agents
                    //SWD-10332 Allowed for new Outbound calls on CRA.
                    if (!isInbound && !isEntered)
                    {
                        string agentId = mediaRecord.GetVariableData<string>("<<ANI>>");
                        if (!string.IsNullOrEmpty(callbackConvId) && !string.IsNullOrEmpty(agentId))
                        {
                            did = agentId;
                        }
                    }

                    //SWD-12076 Don't Send IVR(contains Recover CallId) event to MAdapter for CRs on CRA/WF.
                    string subroutineName = string.Empty;
                    string wfName = string.Empty;
                    bool isMSGNeedToBeSend = true;
                    var logPrefix = string.Empty;
                    var isChatReq = false;
                    subroutineName = mediaRecord.GetVariableData<string>("<<SubroutineName>>");
                    wfName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");

                    //SWD-12076 Dont Send IVR(contains Recover CallId) event to MAdapter for CRs on CRA/WF.
                    if (string.IsNullOrEmpty(subroutineName))
                    {
                        // Only inbound calls move the session count. An enter followed by its exit
                        // brings it back to where it started.
                        if (isInbound)
                        {
                            if (isEntered)
                                TotalInboundSIPSessionCount++;
                            else
                                TotalInboundSIPSessionCount--;
                        }
                        // isChatReq is set only for callback conversations whose
                        // hold-position-in-queue state is Pending or Recovered. A conversation
                        // that is not found leaves it false.
                        if (!string.IsNullOrEmpty(callbackConvId))
                        {
                            var conv = mConversationMgr.GetConversation(callId, false);
                            if (conv != null)
                            {
                                if (conv.HPiQState == HoldPositionInQueueState.Pending || conv.HPiQState == HoldPositionInQueueState.Recovered)
                                {
                                    isChatReq = true;
                                }
                            }
                        }
                        mServiceBus.Publish(new IVREnteredExitMessage(callId, did, nodeId, isEntered, isInbound, isAborted, timeOfEnter, isChatReq));
                    }
                    else
                    {
                        isMSGNeedToBeSend = false;
                        logPrefix = " - NOT";
                    }

                    // The log line is written whether or not the message was sent, and it shows
                    // the session count after any change above.
                    Logger.Log(this, Level.Info, 
                        "Call {0} IVR - Call ID: [{1}] - Direction: [{2}] - Time: [{3}] - isAborted: [{4}] - msgSent: [{5}] - subroutineName: [{6}] workflowName: [{7}] TotalInboundSIPSessionCount: [{8}] IsHPiQConv: [{9}] - CallbackPkey: [{10}]",
                        isEntered ? "entered" : "exited", callId, isInbound ? "inbound" : "outbound", timeOfEnter, isAborted, isMSGNeedToBeSend, subroutineName, wfName, TotalInboundSIPSessionCount, isChatReq, callbackConvId);

                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }
        
        /// <summary>
        /// Takes the instance's start time out of the map and records how long it ran. If no entry
        /// exists, because it was never added or another handler already took it, nothing is
        /// recorded.
        /// </summary>
        private void RemoveWorkflowFromCollection(IMediaRecord mediaRecord, Guid instanceId)
        {
            DateTimeOffset workflowStartTime;

            if (mWorkflowStartTime.TryRemove(instanceId, out workflowStartTime))
            {
                TimeSpan wfDuration = DateTimeOffset.Now.Subtract(workflowStartTime);
                // A zero or negative span, such as one caused by a clock change, is not recorded.
                if (wfDuration.Ticks > 0)
                {
                    UpdateWorkflowDurationCounters(mediaRecord, wfDuration);
                }
            }
        }
        
        /// <summary>
        /// Moves the completed counters for one finished workflow. The total always moves. Then at
        /// most one counter moves in each of these groups: platform or media, inbound, outbound,
        /// and specific inqueue. The inqueue total moves as well when the type is an inqueue type.
        /// </summary>
        private void UpdateWorkflowCompletedCounters(IMediaRecord mediaRecord)
        {
            try
            {
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                PlatformType platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                mWorkflowTotalCounters.Increment(WorkflowTotalPerformanceCounters.TotalCompletedCount);

                // The Elderix platform takes precedence over the media type, so an Elderix
                // workflow never moves the email, chat, open media or SMS counter in this group.
                if (platformType == PlatformType.Elderix)
                {
                    mWorkflowElderixCounters.Increment(WorkflowElderixPerformanceCounters.ElderixCompletedCount);
                }
                else if (WorkflowTypeHelper.IsEmailType(workflowType))
                {
                    mWorkflowEmailCounters.Increment(WorkflowEmailPerformanceCounters.EmailCompletedCount);
                }
                else if (WorkflowTypeHelper.IsChatType(workflowType))
                {
                    mWorkflowChatCounters.Increment(WorkflowChatPerformanceCounters.ChatCompletedCount);
                }
                else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                {
                    mWorkflowOpenMediaCounters.Increment(WorkflowOpenMediaPerformanceCounters.OpenMediaCompletedCount);
                }
                else if (WorkflowTypeHelper.IsSMSType(workflowType))
                {
                    mWorkflowSMSCounters.Increment(WorkflowSMSPerformanceCounters.SMSCompletedCount);
                }

                // For example, an Agent workflow on the Elderix platform moves the total, Elderix
                // and Elderix inbound counters, plus the inqueue total if the helper treats Agent
                // as an inqueue type.
                if (platformType == PlatformType.Elderix && workflowType == WorkflowType.Agent)
                {
                    mWorkflowElderixInboundCounters.Increment(WorkflowElderixInboundPerformanceCounters.ElderixInboundCompletedCount);
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    mWorkflowEmailInboundCounters.Increment(WorkflowEmailInboundPerformanceCounters.EmailInboundCompletedCount);
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(WorkflowChatInboundPerformanceCounters.ChatInboundCompletedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundCompletedCount);
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(WorkflowSMSInboundPerformanceCounters.SMSInboundCompletedCount);
                }

                if (platformType == PlatformType.Elderix && WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    mWorkflowElderixOutboundCounters.Increment(WorkflowElderixOutboundPerformanceCounters.ElderixOutboundCompletedCount);
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    mWorkflowEmailOutboundCounters.Increment(WorkflowEmailOutboundPerformanceCounters.EmailOutboundCompletedCount);
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(WorkflowChatOutboundPerformanceCounters.ChatOutboundCompletedCount);
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundCompletedCount);
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(WorkflowSMSOutboundPerformanceCounters.SMSOutboundCompletedCount);
                }

                if (WorkflowTypeHelper.IsInqueueType(workflowType))
                {
                    mWorkflowTotalInqueueCounters.Increment(WorkflowTotalInqueuePerformanceCounters.TotalInqueueCompletedCount);
                }

                if (workflowType == WorkflowType.EmailInqueue)
                {
                    mWorkflowEmailInqueueCounters.Increment(WorkflowEmailInqueuePerformanceCounters.EmailInqueueCompletedCount);
                }
                else if (workflowType == WorkflowType.ChatInqueue)
                {
                    mWorkflowChatInqueueCounters.Increment(WorkflowChatInqueuePerformanceCounters.ChatInqueueCompletedCount);
                }
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(Level.Warn, "{0} - Failed to update performance counter: {1}", this, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Records a finished workflow's duration in the same counter groups, chosen by the same
        /// rules, as the completed counters.
        /// </summary>
        private void UpdateWorkflowDurationCounters(IMediaRecord mediaRecord, TimeSpan duration)
        {
            try
            {
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                PlatformType platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // Only the total counter receives an amount: the duration in whole seconds,
                // rounded by Convert.ToInt32. For example, 90.4 seconds gives 90, and 2.5 seconds
                // gives 2 because halves round to even. The other counters below are called
                // without an amount.
                mWorkflowTotalCounters.Increment(WorkflowTotalPerformanceCounters.TotalAverageDuration, Convert.ToInt32(duration.TotalSeconds));

                if (platformType == PlatformType.Elderix)
                {
                    mWorkflowElderixCounters.Increment(WorkflowElderixPerformanceCounters.ElderixAverageDuration);
                }
                else if (WorkflowTypeHelper.IsEmailType(workflowType))
                {
                    mWorkflowEmailCounters.Increment(WorkflowEmailPerformanceCounters.EmailAverageDuration);
                }
                else if (WorkflowTypeHelper.IsChatType(workflowType))
                {
                    mWorkflowChatCounters.Increment(WorkflowChatPerformanceCounters.ChatAverageDuration);
                }
                else if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                {
                    mWorkflowOpenMediaCounters.Increment(WorkflowOpenMediaPerformanceCounters.OpenMediaAverageDuration);
                }
                else if (WorkflowTypeHelper.IsSMSType(workflowType))
                {
                    mWorkflowSMSCounters.Increment(WorkflowSMSPerformanceCounters.SMSAverageDuration);
                }

                if (platformType == PlatformType.Elderix && workflowType == WorkflowType.Agent)
                {
                    mWorkflowElderixInboundCounters.Increment(WorkflowElderixInboundPerformanceCounters.ElderixInboundAverageDuration);
                }
                else if (workflowType == WorkflowType.EmailInbound)
                {
                    mWorkflowEmailInboundCounters.Increment(WorkflowEmailInboundPerformanceCounters.EmailInboundAverageDuration);
                }
                else if (workflowType == WorkflowType.ChatInbound)
                {
                    mWorkflowChatInboundCounters.Increment(WorkflowChatInboundPerformanceCounters.ChatInboundAverageDuration);
                }
                else if (workflowType == WorkflowType.OpenMediaInbound)
                {
                    mWorkflowOpenMediaInboundCounters.Increment(WorkflowOpenMediaInboundPerformanceCounters.OpenMediaInboundAverageDuration);
                }
                else if (workflowType == WorkflowType.SMSInbound)
                {
                    mWorkflowSMSInboundCounters.Increment(WorkflowSMSInboundPerformanceCounters.SMSInboundAverageDuration);
                }

                if (platformType == PlatformType.Elderix && WorkflowTypeHelper.IsOutboundType(workflowType))
                {
                    mWorkflowElderixOutboundCounters.Increment(WorkflowElderixOutboundPerformanceCounters.ElderixOutboundAverageDuration);
                }
                else if (workflowType == WorkflowType.EmailOutbound)
                {
                    mWorkflowEmailOutboundCounters.Increment(WorkflowEmailOutboundPerformanceCounters.EmailOutboundAverageDuration);
                }
                else if (workflowType == WorkflowType.ChatOutbound)
                {
                    mWorkflowChatOutboundCounters.Increment(WorkflowChatOutboundPerformanceCounters.ChatOutboundAverageDuration);
                }
                else if (workflowType == WorkflowType.OpenMediaOutbound)
                {
                    mWorkflowOpenMediaOutboundCounters.Increment(WorkflowOpenMediaOutboundPerformanceCounters.OpenMediaOutboundAverageDuration);
                }
                else if (workflowType == WorkflowType.SMSOutbound)
                {
                    mWorkflowSMSOutboundCounters.Increment(WorkflowSMSOutboundPerformanceCounters.SMSOutboundAverageDuration);
                }

                if (WorkflowTypeHelper.IsInqueueType(workflowType))
                {
                    mWorkflowTotalInqueueCounters.Increment(WorkflowTotalInqueuePerformanceCounters.TotalInqueueAverageDuration);
                }

                if (workflowType == WorkflowType.EmailInqueue)
                {
                    mWorkflowEmailInqueueCounters.Increment(WorkflowEmailInqueuePerformanceCounters.EmailInqueueAverageDuration);
                }
                else if (workflowType == WorkflowType.ChatInqueue)
                {
                    mWorkflowChatInqueueCounters.Increment(WorkflowChatInqueuePerformanceCounters.ChatInqueueAverageDuration);
                }
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(Level.Warn, "{0} - Failed to update performance counter: {1}", this, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }
    }
}
