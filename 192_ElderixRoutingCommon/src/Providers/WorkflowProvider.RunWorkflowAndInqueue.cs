/*
 * Prepares and starts Windows Workflow Foundation runs for a media record, and decides whether a
 * queue's media workflow may run. RunInqueueWorkflow builds a new MediaRecord from the incoming
 * one, clears its workflow and subroutine names, stamps queue, reporting and type data, and adds
 * per-media setup: the email queue address and a saved transfer record, open-media variables, or
 * an SMS room keep-alive. It then merges the extensions and hands off to a RunWorkflow overload
 * taking the ExecutingWorkflow. The private RunWorkflow with a WorkflowType parameter registers
 * the WorkflowApplication in mWorkflowApplicationInstances, posts tracking and reporting data,
 * runs the instance and publishes WorkflowStarted. Its task completes through the completion
 * source passed to AssociateWorkflowDelegates, or at once with a MediaProviderFailureException
 * when setup throws.
 */
namespace Elderix.Routing.Common.Providers
{
    #region Usings

    using System;
    using System.Activities;
    using Activity = System.Activities.Activity;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Runtime.Remoting.Messaging;
    using System.Threading.Tasks;
    using Activities;
    using Ccmwa;
    using Configuration;
    using Logging;
    using global::Elderix.Routing.Common.Sms;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Variable;
    using MassTransit;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using Strings = jaltaRen.Application.Data.Strings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Diagnostics;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Server.Messaging.Workflow;
    using Reporting;
    using Reporting.Data;
    using Newtonsoft.Json.Linq;
    using jaltaRen.Monitoring.Client;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.Storage.Common.Models;

    #endregion

    public partial class WorkflowProvider : IWorkflowProvider
    {
        /// <summary>
        /// Classifies the run as a top-level workflow or a subroutine, then creates, registers and
        /// starts the instance. On success it returns completionSource.Task, which finishes later
        /// through the delegates attached below. On any setup failure it returns an already
        /// completed task holding a MediaProviderFailureException instead of throwing, so callers
        /// must inspect the result.
        /// </summary>
        private Task<Exception> RunWorkflow(WorkflowType workflowType, string workflowName, IMediaRecord mediaRecord, Activity activity, out WorkflowApplication workflowApplication, Action<WorkflowState, WorkflowApplicationEventArgs> workflowStateChangedCallback, params object[] extensions)
        {
            // The out parameter must be assigned on every path; it stays null only if the
            // WorkflowApplication constructor is never reached.
            workflowApplication = null;
            var completionSource = new TaskCompletionSource<Exception>();

            // Stays empty if an exception is thrown before GlobalCallId is read, and the catch
            // block then passes that empty id on.
            var conversationId = string.Empty;
            // Defaults to the subroutine label. It switches to mWorkflow only when the record has
            // no WorkflowName yet. For example, a first run stores WorkflowName "Main" and counts
            // as a workflow; a nested call on the same record finds "Main" and stays a subroutine.
            string executionType = mSubroutine;

            try
            {
                if (string.IsNullOrEmpty(mediaRecord.GetVariableData<string>(SystemVariableConstants.WorkflowName)))
                {
                    mediaRecord.UpdateVariableData(SystemVariableConstants.WorkflowName, workflowName);
                    executionType = mWorkflow;
                }
                else
                {
                    // On CciscCcx only the first subroutine name is kept: it is written only while
                    // SubroutineName is empty and a non-empty name was given.
                    if (mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType) == PlatformType.CciscCcx && string.IsNullOrEmpty(mediaRecord.GetVariableData<string>(SystemVariableConstants.SubroutineName)) && !string.IsNullOrEmpty(workflowName))
                    {
                        mediaRecord.UpdateVariableData(SystemVariableConstants.SubroutineName, workflowName);
                    }
                }

                // add today into here, so any part of workflow can use this variable
                mediaRecord.UpdateVariableData(SystemVariableConstants.Today, DateTime.Now.Date);

                // The activity receives the record through the input key "MediaRecord", which must
                // match an argument declared by the activity.
                var workflowParameters = new Dictionary<string, object> { { "MediaRecord", mediaRecord } };
                var startMessage = string.Format("Starting {0} - Name [{1}] MediaRecord [{2}]", executionType, workflowName, mediaRecord.ToDetailedStringInfo());
                Logger.Log(Level.Info, startMessage);
                this.ConversationLog(Level.Info, mediaRecord, startMessage);

                conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);
                workflowApplication = new WorkflowApplication(activity, workflowParameters);
                // TryAdd fails only if this id is already registered. In that case the error is
                // logged, WorkflowId is left unchanged, and the run still continues.
                if (!mWorkflowApplicationInstances.TryAdd(workflowApplication.Id, new Pair<WorkflowApplication, WorkflowType>(workflowApplication, workflowType)))
                {
                    this.ConversationLog(Level.Error, mediaRecord, "Error adding workflowApplication to instance list. Conversation [{0}] WorkflowApplicationId [{1}] WorkflowName [{2}]", conversationId, workflowApplication.Id, workflowName);
                }
                else
                {
                    mediaRecord.UpdateVariableData(SystemVariableConstants.WorkflowId, workflowApplication.Id);
                }

                if (mReportingProvider != null)
                {
                    // Only top-level runs set ReportingId, so subroutines keep the id of the
                    // workflow that started them.
                    if (executionType == mWorkflow)
                    {
                        // set the ReportingId to the workflow application id
                        var variable = mediaRecord.CreateOrGetRuntimeVariable(SystemVariableConstants.ReportingId);
                        mediaRecord.UpdateVariableData(variable.ID, workflowApplication.Id.ToString(), null);
                    }
                }

                // Posted before Run, so the starting record comes ahead of anything the running
                // workflow reports.
                PostWorkflowStateTrackingRecords(workflowType, workflowApplication.Id, mediaRecord, "WorkflowStarting", startMessage);

                // Extensions have to be added before Run, because a WorkflowApplication does not
                // accept new extensions once the instance has started.
                AddWorkflowExtensions(workflowApplication, extensions);

                // Receives completionSource, which is the task this method returns when setup
                // succeeds.
                AssociateWorkflowDelegates(workflowType, workflowApplication, workflowStateChangedCallback, completionSource, mediaRecord);

                mediaRecord.UpdateVariableData(SystemVariableConstants.WorkflowType, workflowType);

                var platformType = mediaRecord.GetVariableData<PlatformType>(SystemVariableConstants.PlatformType);
                if (mReportingProvider != null)
                {
                    // Only the CciscCcx and Elderix5000CP platforms report a started workflow at
                    // all.
                    if (platformType == PlatformType.CciscCcx || platformType == PlatformType.Elderix5000CP)
                    {
                        // Outbound, message-play, sync and download workflows are left out of the
                        // started report; only CciscCcx and Elderix5000CP platforms report at all.
                        if (!WorkflowTypeHelper.IsOutboundType(workflowType) && workflowType != WorkflowType.MessageUrlPlay && workflowType != WorkflowType.WorkflowSync && workflowType != WorkflowType.DownloadConvQueue)
                        {
                            mReportingProvider.WorkflowStarted(mediaRecord);
                        }
                    }
                }

                SendIvrEnteredExitedMessage(mediaRecord, true, false);

                // Run only schedules the instance, so the remaining steps here can run while the
                // workflow is already executing.
                workflowApplication.Run();

                // The start time is taken after Run. The same value goes into the WorkflowStarted
                // message and the outbound start-time map.
                var startTime = DateTimeOffset.Now;

                //Inbound reentry scenario in outbound workflow, let's deal with the previous workflow
                if (workflowType == WorkflowType.WorkflowSync && executionType == mWorkflow)
                {
                    // For a top-level WorkflowSync run, cMediaWorkflowId holds the id of the
                    // workflow run before it. A non-empty id is aborted, and only then is it
                    // replaced with this instance's id. The new workflow is already running when
                    // the old one is aborted.
                    var variable = mediaRecord.CreateOrGetRuntimeVariable(cMediaWorkflowId);
                    var previousWorkflowId = mediaRecord.GetVariableData<Guid>(cMediaWorkflowId);
                    if (previousWorkflowId != Guid.Empty)
                    {
                        AbortWorkflow(conversationId, previousWorkflowId, mediaRecord);
                    }
                    mediaRecord.UpdateVariableData(variable.ID, workflowApplication.Id, null);
                }

                // WorkflowStarted is published only when the record carries a GlobalCallId.
                if (!string.IsNullOrEmpty(conversationId))
                {
                    mServiceBus.Publish(new WorkflowStarted(conversationId, startTime, workflowApplication.Id, workflowType));
                }

                AddPersistedInqueueWorkflowInformation(workflowType, workflowApplication, startTime);

                UpdateRunWorkflowCounters(mediaRecord);
            }
            catch (Exception exception)
            {
                // Chat and SMS failures delete the conversation room, while every other type is
                // moved to the failed-route folder. In both cases the out workflowApplication may
                // already point at a created instance.
                this.ConversationLog(mediaRecord, exception, false);

                if (WorkflowTypeHelper.IsChatType(workflowType) || WorkflowTypeHelper.IsSMSType(workflowType))
                {
                    SmsHelper.DeleteRoom(conversationId, mCcmwaConnector, mServiceBus, FailedRouteReason.FailedToMoveToQueue, mMessageIndexController, workflowType, false);
                }
                else
                {
                    FailedHelper.SetFolder(mServiceBus, mediaRecord, FolderNames.FailedRoute, FailedRouteReason.FailedPersistToQueue);
                }

                return Task.FromResult<Exception>(new MediaProviderFailureException());
            }    
            return completionSource.Task;
        }

        private void AddPersistedInqueueWorkflowInformation(WorkflowType workflowType, WorkflowApplication workflowApplication, DateTimeOffset startTime)
        {
            // Only these four outbound and response types record a start time. It is keyed by
            // instance id, so a repeated id overwrites the earlier entry.
            if (workflowType == WorkflowType.Outbound || workflowType == WorkflowType.Response || workflowType == WorkflowType.SMSOutbound || workflowType == WorkflowType.OutboundMakeCallToQueue)
            {
                // Add our workflow start information, so we can pair this started information with the completed information
                // when a Workflow Completed / Aborted / Terminated is fired.
                mWorkflowStartTime[workflowApplication.Id] = startTime;
            }
        }

        /// <summary>
        /// Returns true only when every check passes: the queue is a SIPQueue with a media workflow
        /// set, the type is not outbound, the queue status is neither do-not-disturb nor closed,
        /// there is no outbound make-call-to-queue flag, and the call is not in a conference. For
        /// example, a SIPQueue with a workflow and status "closed" (any case) returns false.
        /// enabledForValidation stays false if the queue is not found.
        /// </summary>
        public bool CanRunMediaWorkflow(IMediaRecord mediaRecord, out bool enabledForValidation)
        {
            enabledForValidation = false;

            // remember the queue is optional
            Guid queueId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.Queue);

            // find queue by guid, which returns other objects that inherit from QueueBase (phone, email, chat etc)
            var queue = mEntityCache.GetDevice<QueueBase>(queueId);

            if (queue == null)
            {
                Logger.Log(this, Level.Warning, "Unable to find queue: [{0}] to run media workflow against!", queueId);
                return false;
            }

            // get the queued state (used for Do not disturb and closed checking)
            var queueState = mRealtimeProvider.GetQueueState(queueId);
            // The callback check can clear this flag, so a completed callback request is not
            // blocked by the make-call-to-queue rule.
            var oubooundMakeCallToQ = mediaRecord.GetVariableData<bool>(cOutboundMakeCallToQueue);

            if (CallBackHelper.HasCallBackRequestSuccessfullyCompleted(mediaRecord))
                // If this is a Callback execution ignore destination queue restrictions when checking if workflow can run
                oubooundMakeCallToQ = false;

            var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
            // enabledForValidation is true only if the queue's FKMediaWorkflow matches a
            // configured workflow whose EnableValidationRule is set.
            var mediaWorkflow = mConfigProvider.Workflows.Query(workflows => workflows.FirstOrDefault(entity => entity.ID == queue.FKMediaWorkflow));

            enabledForValidation = mediaWorkflow != null && mediaWorkflow.EnableValidationRule;
            var conversation = mConversationMgr.GetConversation(mediaRecord);
            bool isInConference = false;

            // A missing conversation or voice session counts as not in conference.
            if (conversation != null && conversation.VoiceConversationSession != null)
            {
                isInConference = conversation.VoiceConversationSession.IsInConference;
            }

            // Each logged flag is true when its check passes, except IsSIPQueue and
            // IsInConference, which are logged raw; IsInConference must be false for the method to
            // return true.
            Logger.Log(this, Level.Info, "CanRunMediaWorkflow IsSIPQueue {0} MediaWorkflowRefID {1} IsNotOutboundType {2} IsQueueDND {3} IsQueueClosed {4} NotCallQueuedIsCallback {5} IsInConference {6} ",
                queue is SIPQueue,
                queue.FKMediaWorkflow,
                !WorkflowTypeHelper.IsOutboundType(workflowType),
                !string.Equals(queueState.QueueStatus, Strings.DoNotDisturbShort, StringComparison.InvariantCultureIgnoreCase),
                !string.Equals(queueState.QueueStatus, Strings.Closed, StringComparison.InvariantCultureIgnoreCase),
                !oubooundMakeCallToQ,
                isInConference);

            // The status comparisons ignore case.
            return  queue is SIPQueue &&
                    queue.FKMediaWorkflow != Guid.Empty &&
                    !WorkflowTypeHelper.IsOutboundType(workflowType) &&
                    !string.Equals(queueState.QueueStatus, Strings.DoNotDisturbShort, StringComparison.InvariantCultureIgnoreCase) &&
                    !string.Equals(queueState.QueueStatus, Strings.Closed, StringComparison.InvariantCultureIgnoreCase) &&
                    !oubooundMakeCallToQ &&
                    !isInConference;
        }

        //----------------------------------------------Start of queued task code

        /// <summary>
        ///     Start the process of queueing a task in the given queue, running the given in-queue workflow.
        /// </summary>
        /// <param name="mediaRecord">indicates the task which needs queueing</param>
        /// <param name="activity">should be predefined workflow activity inbuilt in application</param>
        /// <param name="workflow">workflow to execute</param>
        /// <param name="workflowApplication">this is a handle for current workflow run, used for reporting when movement happens</param>
        /// <param name="queue">task destination</param>
        /// <param name="conversationManagerExtension">conversation manager needed for all workflow runs</param>
        /// <param name="offerToAgentGroupExtension">offer to agent group extension for automatic offer</param>
        /// <param name="offerToAgentExtension">offer to agent extension for manual offer</param>
        /// <param name="httpPostExtension">http post extension for call url, ccxChat actions</param>
        /// <param name="waitForPickRequestExtension">wait extension for managing timeouts at queue</param>
        /// <param name="extensions">additional extensions</param>
        /// <returns>execution exception</returns>
        public Task<Exception> RunInqueueWorkflow(IMediaRecord mediaRecord, Activity activity, ExecutingWorkflow workflow, out WorkflowApplication workflowApplication, Guid queue, IConversationRouterExtension conversationManagerExtension, IOfferToAgentGroupExtension offerToAgentGroupExtension, IOfferToAgentExtension offerToAgentExtension, IHttpPostExtension httpPostExtension, IWaitExtension waitForPickRequestExtension, params object[] extensions)
        {
            Task<Exception> wfResult;
            try
            {
                // A queue id that is not in the entity cache leaves queued null. Reading Reporting
                // from it then throws, and the catch at the end rethrows that as
                // MediaProviderFailureException.
                var queued = mEntityCache.GetDevice<QueueBase>(queue);
                var conversationId = mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId);

                // All following variable updates target newMediaRecord, not the incoming
                // mediaRecord.
                var newMediaRecord = new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord);

                // Empty names are what the private RunWorkflow tests when it classifies a run as a
                // top-level workflow rather than a subroutine.
                newMediaRecord.UpdateVariableData(SystemVariableConstants.SubroutineName, string.Empty);
                newMediaRecord.UpdateVariableData(SystemVariableConstants.WorkflowName, string.Empty);

                newMediaRecord.UpdateVariableData(SystemVariableConstants.Queue, queue);
                newMediaRecord.UpdateVariableData(SystemVariableConstants.QueueReporting, queued.Reporting);

                newMediaRecord.UpdateVariableData(SystemVariableConstants.WorkflowType, workflow.Type);

                // Only makes sure the runtime variable exists; no value is set here.
                newMediaRecord.CreateOrGetRuntimeVariable("<<IsWorkflowRestarted>>");

                var workflowType = newMediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);

                IDisposable smsKeepAliveTask = null;

                if (WorkflowTypeHelper.IsEmailType(workflowType))
                {
                    var queueEntity = mEntityCache.GetDevice<QueueBase>(queue);

                    // A queue that is not an EmailQueue is logged as an error, but queueing still
                    // goes on without QueuePrimaryEmailAddress.
                    var emailQueue = queueEntity as EmailQueue;
                    if (emailQueue != null)
                    {
                        newMediaRecord.UpdateVariableData(EmailVariableConstants.QueuePrimaryEmailAddress, emailQueue.PrimaryEmailAddress);
                    }
                    else
                    {
                        this.ConversationLog(Level.Error, newMediaRecord, "Could not set QueuePrimaryEmailAddress variable. Could not find queue with Guid [{0}]", queue);
                    }

                    if (mInqueueDataService != null)
                    {
                        //Save the transfer info to ES
                        this.ConversationLog(Level.Debug, newMediaRecord, "ConversationId {0}: Saving media record to ES for using the response workflow.", conversationId);
                        // The record is stored as JSON under the conversation id. When
                        // mInqueueDataService is null, this step is skipped with only a warning.
                        mInqueueDataService.AddTransferredCall(conversationId, newMediaRecord.ToJson());
                        this.ConversationLog(Level.Debug, newMediaRecord, "ConversationId {0}: Saved media record to ES for using the response workflow.", conversationId);
                    }
                    else
                    {
                        this.ConversationLog(Level.Warning, newMediaRecord, "InqueueDataService was null!");
                    }
                }
                else
                {
                    if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                    {
                        // Each of these five open-media variables is rewritten with its own
                        // current value, passing true as the extra argument.
                        var urls = newMediaRecord.GetVariableData<string >(SystemVariableConstants.TargetUri);

                        newMediaRecord.UpdateVariableData(SystemVariableConstants.TargetUri, urls, true);
                        newMediaRecord.UpdateVariableData(SystemVariableConstants.PreviewUrl, newMediaRecord.GetVariableData<string>(SystemVariableConstants.PreviewUrl), true);
                        newMediaRecord.UpdateVariableData(SystemVariableConstants.HistoryUrl, newMediaRecord.GetVariableData<string>(SystemVariableConstants.HistoryUrl), true);
                        newMediaRecord.UpdateVariableData(SystemVariableConstants.TargetUriEmbedded, newMediaRecord.GetVariableData<string>(SystemVariableConstants.TargetUriEmbedded), true);
                        newMediaRecord.UpdateVariableData(SystemVariableConstants.OpenMediaPropertyBag, newMediaRecord.GetVariableData<string>(SystemVariableConstants.OpenMediaPropertyBag), true);
                    }
                    else if (WorkflowTypeHelper.IsSMSType(workflowType))
                    {
                        //Nudge the room as the queueing process can take a long time.
                        SmsHelper.NudgeRoom(conversationId,mCcmwaConnector);

                        var keepAliveInterval = SmsHelper.GetNudgeInterval(mediaRecord, mConfigProvider);
                        // The subscription keeps nudging the room on a timer thread until it is
                        // disposed when the workflow task finishes.
                        smsKeepAliveTask = Observable.Interval(keepAliveInterval).Subscribe(i => SmsHelper.NudgeRoom(conversationId, mCcmwaConnector));
                    }
                }

                // The five named extensions always come first. An item from extensions is added
                // only if Contains does not already find it, so one object implementing several of
                // these interfaces appears once.
                var allExtensions = new List<object>
                {
                    conversationManagerExtension,
                    offerToAgentGroupExtension,
                    offerToAgentExtension,
                    httpPostExtension,
                    waitForPickRequestExtension
                };
                // add extensions to the list using a hack so that extensions implementing multiple different interface are only added once
                extensions.ToList().ForEach(param => {
                    if (!allExtensions.Contains(param)) allExtensions.Add(param);
                });

                // wf result will have all possible exceptions. it should be checked and final result should be thrown out of this method
                wfResult = RunWorkflow(newMediaRecord, activity, workflow, out WorkflowApplication wfApplication, allExtensions);
                // ContinueWith with default options runs whatever the outcome, so the SMS timer
                // stops on success, fault or a returned failure. For non-SMS types
                // smsKeepAliveTask is null and nothing happens.
                wfResult.ContinueWith(exc => { if (smsKeepAliveTask != null) smsKeepAliveTask.Dispose(); });
                workflowApplication = wfApplication;
            }
            catch (Exception e)
            {
                // Setup failures here are thrown, unlike the inner RunWorkflow, which reports
                // failures through the returned task, so callers must handle both paths.
                throw new MediaProviderFailureException(string.Empty, e);
            }

            return wfResult;
        }
    }
}
