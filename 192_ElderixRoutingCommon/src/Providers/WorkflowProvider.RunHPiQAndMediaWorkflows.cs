/*
 * Starts the HPiQ, inqueue and media workflows for a conversation's media record and cleans up
 * once each one ends. The queue-based entry points resolve and validate the queue's workflow, load
 * its cached activity, and pass freshly built extensions to the overloads that take an activity,
 * which hand the run to RunWorkflow. After an HPiQ run, a continuation removes the tracked
 * workflow instance and decides whether the conversation is abandoned, redirected, failed or
 * requeued as a callback. It then resets the HPiQ port, copies the variables back onto the live
 * conversation and disposes the extensions. The media workflow does similar cleanup inline after
 * awaiting the run, and the CloudLink helpers check and end a chat interaction over HTTP.
 */
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using System;
using System.Activities;
using Activity = System.Activities.Activity;
using System.Activities.Statements;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using MassTransit;
using System.Diagnostics;
using Elderix.Routing.Common.WorkflowExtensions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Common;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Net;
using System.Net.Http;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.CallControl.Events;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Common.Providers
{
    public partial class WorkflowProvider : IWorkflowProvider
    {
        #region Public Methods

        /// <summary>
        /// Works on a copy of the media record, fills in the routing variables and flattens the
        /// extensions before starting the workflow. The returned task is the workflow task itself,
        /// not the continuation attached below, so a caller awaiting it can resume before that
        /// cleanup has finished. Setup failures come out wrapped in MediaProviderFailureException
        /// with an empty message. The catch does not cover anything thrown later inside the
        /// continuation.
        /// </summary>
        public Task<Exception> RunHPiQWorkflow(IMediaRecord mediaRecord, Activity activity, ExecutingWorkflow workflow,
            out WorkflowApplication workflowApplication, Guid queue,
            IConversationRouterExtension conversationManagerExtension,
            IOfferToAgentGroupExtension offerToAgentGroupExtension, IOfferToAgentExtension offerToAgentExtension,
            IHttpPostExtension httpPostExtension, IWaitExtension waitForPickRequestExtension, params object[] extensions)
        {
            try
            {
                // The cached queue is cast to MediaEntityMembership further down to read
                // Reporting, so it must be of that membership type. Otherwise the cast throws and
                // the catch below wraps the error.
                jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase queue1 = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>(queue);
                // The conversation id is read once from the caller's record and captured by the
                // continuation for logging, queue checks and the final conversation lookup.
                string conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

                // Variable updates from here on go to this copy, not the caller's record. They
                // reach the live conversation only when UpdateConversationMediaRecord copies them
                // back at the end of the continuation.
                var newMediaRecord = new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord);

                // Clearing the subroutine and workflow names means the name read in the
                // continuation is whatever the workflow itself set, or empty.
                newMediaRecord.UpdateVariableData("<<SubroutineName>>", string.Empty, false);
                newMediaRecord.UpdateVariableData("<<WorkflowName>>", string.Empty, false);
                newMediaRecord.UpdateVariableData("<<QueueId>>", queue, false);
                newMediaRecord.UpdateVariableData("<<QueueReporting>>", ((MediaEntityMembership<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase, QueueMember, QueueMemberCollection>)queue1).Reporting, false);
                newMediaRecord.UpdateVariableData("<<WorkflowType>>", workflow.Type, false);
                // Making sure this variable exists lets the continuation read IsWorkflowRestarted
                // even when the workflow never touched it.
                newMediaRecord.CreateOrGetRuntimeVariable("<<IsWorkflowRestarted>>");

                // The five fixed extensions always come first, in this order, ahead of anything
                // the caller adds. The whole list is disposed when the workflow ends.
                var allExtensions = new List<object>
                {
                    conversationManagerExtension,
                    offerToAgentGroupExtension,
                    offerToAgentExtension,
                    httpPostExtension,
                    waitForPickRequestExtension
                };
                // Flattens exactly one level. An argument that is an IList<object>, which includes
                // any object[], has its items added one by one, while anything else is added as
                // is. For example, extensions {a, new object[]{b, c}} adds a, b and c after the
                // five fixed ones. A List<string> is not an IList<object>, so it would be added as
                // a single object.
                extensions.ToList().ForEach(e =>
                {
                    var collection = e as IList<object>;
                    if (collection != null)
                    {
                        collection.ForEach(allExtensions.Add);
                    }
                    else
                    {
                        allExtensions.Add(e);
                    }
                });

                // wfApplication is assigned by the out parameter before the continuation can run,
                // so the lambda reads the application created by this run.
                Task<Exception> task = RunWorkflow(newMediaRecord, activity, workflow, out WorkflowApplication wfApplication, allExtensions);
                task.ContinueWith(t =>
                {
                    // When no application was created, the continuation does nothing at all. There
                    // is no instance removal, no port reset, no variable copy-back and no
                    // extension disposal.
                    if (wfApplication != null)
                    {
                        string workflowName = newMediaRecord.GetVariableData<string>("<<WorkflowName>>");

                        // Remove wf from list
                        if (mWorkflowApplicationInstances.ContainsKey(wfApplication.Id))
                        {
                            WorkflowApplication wfa;
                            // A failed removal is only logged; the rest of the cleanup still runs.
                            if (!RemoveWorkflowInstance(wfApplication.Id, out wfa))
                            {
                                this.ConversationLog(Level.ERROR, newMediaRecord,
                                    "Error removing workflowApplication from instance list. Conversation [{0}] WorkflowApplicationId [{1}] WorkflowName [{2}]",
                                    conversationId, wfApplication.Id, workflowName);
                            }
                        }

                        // A restarted workflow skips the whole queue-state decision below. The
                        // HPiQ port reset, variable copy-back and disposal still happen.
                        bool isWorkflowRestarted = newMediaRecord.GetVariableData<bool>("<<IsWorkflowRestarted>>");

                        if (!isWorkflowRestarted)
                        {
                            // The INFO check is evaluated once and guards only the INFO messages.
                            // Warnings and errors are always written.
                            bool shouldLog = Logger.ShouldLog(Level.INFO);
                            if (shouldLog)
                            {
                                this.ConversationLog(Level.INFO, newMediaRecord,
                                                     "HPiQ workflow [{0}] ended and wasn't restarted. Checking now to see if conversation Id [{1}] is still " +
                                                     "active in the router queue [{2}]...", wfApplication.Id, conversationId, queue);
                            }

                            // If the conversation is still queued in this router queue, the
                            // workflow ended without routing it. The exception the task returned
                            // then picks the OutQueueEventCause used to pull it from the router.
                            if (conversationManagerExtension.IsConversationQueued(conversationId, queue))
                            {
                                if (shouldLog)
                                {
                                    this.ConversationLog(Level.INFO, newMediaRecord,
                                                         "HPiQ workflow [{0}] ended but conversation Id [{1}] is still active in the router queue [{2}]. Checking for the " +
                                                         "reason now...", wfApplication.Id, conversationId, queue);
                                }
                                // t.Result is the exception the workflow run produced, returned as
                                // the task's value rather than thrown. An abandoned call is
                                // removed with the Abandoned cause.
                                if (t.Result is MediaProviderCallAbandonedException)
                                {
                                    this.ConversationLog(Level.WARNING, newMediaRecord,
                                                         "HPiQ workflow [{0}] ended because conversation Id [{1}] in queue [{2}] was abandoned. Removing conversation " +
                                                         "from the router...", wfApplication.Id, conversationId, queue);

                                    conversationManagerExtension.RemoveConversation(conversationId,
                                                                                    OutQueueEventCause.Abandoned);
                                }
                                else if (t.Status == TaskStatus.RanToCompletion && t.Result is WorkflowTerminatedException && ((WorkflowTerminatedException)t.Result).Message == "Expected Termination")
                                {
                                    // Reaching this branch needs a completed task whose result is
                                    // a WorkflowTerminatedException with the exact message
                                    // "Expected Termination". Any other message, or any other
                                    // exception type, falls through to the failure branch.
                                    if(shouldLog)
                                    {
                                        this.ConversationLog(Level.INFO, newMediaRecord,
                                                         "HPiQ workflow [{0}] ended as expected for conversation Id [{1}] in queue [{2}].", wfApplication.Id, conversationId, queue);
                                    }
                                    conversationManagerExtension.RemoveConversation(conversationId,
                                                                                    OutQueueEventCause.Redirected);
                                }
                                else
                                {
                                    // Every other ending while still queued counts as a failure.
                                    // The conversation is removed with the Failed cause and the
                                    // record is moved to the failed-route folder with
                                    // GatewayFailure as the reason.
                                    this.ConversationLog(Level.WARNING, newMediaRecord,
                                                         "HPiQ workflow [{0}] ended prematurely for conversation Id [{1}] in queue [{2}]. Failing this conversation...", wfApplication.Id, conversationId, queue);

                                    conversationManagerExtension.RemoveConversation(conversationId, OutQueueEventCause.Failed);
                                    FailedHelper.SetFolder(mServiceBus, newMediaRecord, FolderNames.FailedRoute, FailedRouteReason.GatewayFailure);
                                }
                            }
                            else
                            {
                                // The conversation is no longer queued. Only an aborted workflow
                                // gets further handling here; any other ending is just logged as
                                // the normal case.
                                if (t.Result is WorkflowApplicationAbortedException)
                                {
                                    if (shouldLog)
                                    {
                                        this.ConversationLog(Level.INFO, newMediaRecord,
                                                             "HPiQ workflow [{0}] ended and conversation Id [{1}] was aborted from queue [{2}] (unexpected). Checking for active Callback to Requeue",
                                                             wfApplication.Id, conversationId, queue);
                                    }
                                    // A non-empty callback reference id marks a callback request
                                    // tied to this conversation, and only that case is requeued.
                                    if (newMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                                    {
                                        // This error is logged against the caller's original
                                        // record, not the copy.
                                        this.ConversationLog(Level.ERROR, mediaRecord, "HPiQ Workflow failed unexpectedly, but a Callback Request was detected.  Requeuing Callback.");

                                        // A zero interval is treated as unset and replaced with 30
                                        // on the copy before the request is built.
                                        if (newMediaRecord.GetVariableData<int>("<<CallbackNextRequestInMinutes>>") == 0)
                                        {
                                            newMediaRecord.UpdateVariableData("<<CallbackNextRequestInMinutes>>", 30, false);
                                        }


                                        // An existing request is reused, with its reason set to
                                        // Error and a zero expiration duration replaced by 30. If
                                        // none is found, a new one is generated from the record
                                        // with Error as the reason and HIGH priority. In both
                                        // cases the request is then submitted.
                                        tblAction_VWM_CallbackRequest request = mReportingProvider.CallbackApiProxy.Get(newMediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>"));

                                        if (request != null)
                                        {
                                            request.Reason = CallbackRequestReason.Error;
                                            if (request.RequestTimeExpirationDuration == 0)
                                            {
                                                request.RequestTimeExpirationDuration = 30;
                                            }
                                        }
                                        else
                                        {
                                            request = CallBackHelper.GenerateRequest(newMediaRecord, mConfigProvider, CallbackRequestReason.Error);
                                            request.Priority = CallbackRequestPriority.HIGH;
                                        }

                                        mReportingProvider.SubmitCallbackRequest(request);
                                    }
                                    else if (shouldLog)
                                    {
                                        this.ConversationLog(Level.INFO, newMediaRecord,
                                                             "HPiQ workflow [{0}] No callback was detected for conversation Id [{1}] from queue [{2}], no need to requeue.",
                                                             wfApplication.Id, conversationId, queue);
                                    }
                                }
                                else if (shouldLog)
                                {
                                    this.ConversationLog(Level.INFO, newMediaRecord,
                                                         "HPiQ workflow [{0}] ended and conversation Id [{1}] was no longer active in the router queue [{2}] (as expected).",
                                                         wfApplication.Id, conversationId, queue);
                                }
                            }
                        }

                        // The port is set back to Idle only when the record carries a non-zero
                        // node id, a non-empty PortDN, and the extension configured for that DN is
                        // of type VwmHPiQ.
                        int nodeId = newMediaRecord.GetVariableData<int>("<<NodeId>>");
                        string endpointDn = newMediaRecord.GetVariableData<string>("<<PortDN>>");
                        jaltaRen.Configuration.BusinessObjects.Extension extension = mConfigProvider.GetExtension(endpointDn);

                        if (nodeId != 0 && !string.IsNullOrEmpty(endpointDn)
                                        && extension.ExtType == ExtensionType.VwmHPiQ)
                        {
                            mInqueueDataService.UpdateHPiQPort(
                                new HPiQArgs(HPiQAction.Update, nodeId, endpointDn, HPiQState.Idle, ""));
                        }

                        // The conversation may no longer exist. A null result is tolerated because
                        // UpdateConversationMediaRecord does nothing in that case.
                        IAcdConversation conversation = mConversationMgr.GetConversation(conversationId, false);
                        UpdateConversationMediaRecord(newMediaRecord, conversation);
                        // Disposes every extension in the flattened list, including those that
                        // came from the caller.
                        DisposeOfExtensions(allExtensions);
                    }
                });
                // The out parameter is set only after the continuation has been attached. If setup
                // throws, the exception leaves the method before this line.
                workflowApplication = wfApplication;

                return task;
            }
            catch (Exception e)
            {
                // Wraps any setup failure with an empty message and keeps the original as the
                // inner exception.
                throw new MediaProviderFailureException(string.Empty, e);
            }
        }

        /// <summary>
        /// Returns true only when CloudLink reports the interaction as active and the DELETE
        /// answers 200 OK. A non-OK DELETE is logged and gives false. An inactive interaction gives
        /// false without a log, and any exception is logged and also gives false.
        /// </summary>
        private async Task<bool> EndInteractionInCloudlink(IMediaRecord mediaRecord, Guid interactionId)
        {
            try
            {
                // The same 20 seconds serves as both the HTTP client timeout and the limit on the
                // synchronous wait for the active check below.
                TimeSpan timeout = TimeSpan.FromSeconds(20);
                var proxy = new CloudlinkProxy();
                proxy.HttpClientTimeout = timeout;

                this.ConversationLog(Level.DEBUG, mediaRecord, "Checking if interaction is still active in CloudLink");
                Task<bool> activeCheck = IsInteractionActiveInCloudlink(mediaRecord, interactionId, proxy);
                // Wait blocks the calling thread. If the check takes longer than 20 seconds, the
                // interaction is treated as inactive and no DELETE is sent. Result is read only
                // after a successful Wait because of the short-circuit. A faulted check makes Wait
                // throw, and the outer catch turns that into false.
                bool isInteractionActive = activeCheck.Wait(timeout) && activeCheck.Result;

                if (isInteractionActive)
                {
                    this.ConversationLog(Level.DEBUG, mediaRecord, "Interaction is still active in CloudLink, ending it now");

                    // The DELETE request carries the interaction id in the path and the resolved
                    // bot id as the deviceId query value.
                    Guid botId = GetBotIdFromMediaRecord(mediaRecord);
                    HttpResponseMessage deleteResponse = await proxy.DeleteAsync($"interaction/{interactionId}?deviceId={botId}");
                    if (deleteResponse.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }

                    this.ConversationLog(Level.ERROR, mediaRecord, "HTTP status code {0} was returned when trying to end the chat interaction in CloudLink",
                        deleteResponse.StatusCode);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(mediaRecord, ex, false);
            }
            return false;
        }

        /// <summary>
        /// Peeks at the interaction. 200 gives true, and 404 is logged and gives false. Any other
        /// status throws MediaProviderFailureException, which the catch below logs and rethrows, as
        /// it does for transport errors. The caller sees such failures through its Wait.
        /// </summary>
        private async Task<bool> IsInteractionActiveInCloudlink(IMediaRecord mediaRecord, Guid interactionId, CloudlinkProxy cloudlinkProxy)
        {
            try
            {
                this.ConversationLog(Level.DEBUG, mediaRecord, "Checking if interaction is still valid in CloudLink");
                
                HttpResponseMessage response = await cloudlinkProxy.GetAsync($"interaction/{interactionId}/peek");
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        return true;
                    
                    case HttpStatusCode.NotFound:
                        this.ConversationLog(Level.ERROR, mediaRecord, "HTTP status code {0} was returned from {1}",
                            response.StatusCode, response.RequestMessage.RequestUri);
                        return false;
                    
                    default:
                        throw new MediaProviderFailureException($"HTTP status code {response.StatusCode} was returned from {response.RequestMessage.RequestUri}");
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(mediaRecord, ex, false);
                throw;
            }
        }

        /// <summary>
        /// In a BotQueue workflow the bot id is the QueueId variable, falling back to MediaId when
        /// that is an empty GUID. For every other workflow type, MediaId is used directly.
        /// </summary>
        private static Guid GetBotIdFromMediaRecord(IMediaRecord mediaRecord)
        {
            Guid botId;
            if (mediaRecord.GetVariableData<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType>("<<WorkflowType>>") == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.BotQueue)
            {
                botId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
                if (botId.Equals(Guid.Empty))
                {
                    botId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                }
            }   
            else
            {
                botId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            }
            return botId;
        }

        /// <summary>
        /// Resolves the queue's inqueue workflow and requires it to exist, be enabled for
        /// validation and have a file path. Each failed check is logged and thrown inside the try,
        /// so the catch logs it again and wraps it in a second MediaProviderFailureException. If no
        /// cached activity is found, the method returns a null task and a null application without
        /// raising an error.
        /// </summary>
        public Task<Exception> RunInqueueWorkflow(global::Elderix.Routing.Workflow.Common.Media.IMediaRecord mediaRecord, Guid queue, out WorkflowApplication workflowApplication, params object[] extensions)
        {
            Task<Exception> workflowTask = null;
            WorkflowApplication wfApplication = null;

            try
            {
                ExecutingWorkflow workflow = mConfigProvider.GetWorkflowFromQueue(queue);

                if (workflow == null)
                {
                    string msg = $"There was no associated workflow for queue [{queue}]. Will not run workflow.";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                if (!workflow.EnableForValidation)
                {
                    string msg = $"The workflow [{workflow.Name}] for Queue [{queue}] is not validated. Will not run workflow.";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                if (string.IsNullOrEmpty(workflow.FilePath))
                {
                    string msg = "There is no associated Inqueue workflow to the queue. No Inqueue workflow will be run! " +
                                      $"Queue: {queue}";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                this.ConversationLog(Level.INFO, mediaRecord, "Running inqueue workflow: {0} for queue: {1}", workflow.FilePath, queue);

                // Activities are fetched through the workflow cache, keyed by the workflow's file
                // path.
                Activity activity = this.mWorkflowCaching.GetActivity(workflow.FilePath, mediaRecord);

                if (activity != null)
                {

                    // Each run gets new router, offer and HTTP post extensions from the factory,
                    // while the wait-for-pick extension is obtained with a Get call. The caller's
                    // extensions are passed through unchanged.
                    workflowTask = RunInqueueWorkflow(mediaRecord, activity, workflow, out wfApplication, queue,
                        this.mAcdRouterExtensionFactory.CreateAcdRouterExtension(),
                        this.mAcdRouterExtensionFactory.CreateOfferToAgentGroupExtension(),
                        this.mAcdRouterExtensionFactory.CreateOfferToAgentExtension(),
                        this.mAcdRouterExtensionFactory.CreateHttpPostExtension(),
                        this.mAcdRouterExtensionFactory.GetWaitForPickRequestExtension(), extensions);
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(mediaRecord, e, true);
                throw new MediaProviderFailureException(string.Empty, e);
            }

            workflowApplication = wfApplication;
            return workflowTask;
        }

        /// <summary>
        /// Follows the same validation and launch steps as RunInqueueWorkflow, but takes the
        /// queue's HPiQ workflow. It also rejects a workflow whose ID is an empty GUID.
        /// </summary>
        public Task<Exception> RunHPiQWorkflow(IMediaRecord mediaRecord, Guid queue,
            out WorkflowApplication workflowApplication, params object[] extensions)
        {
            Task<Exception> workflowTask = null;
            WorkflowApplication wfApplication = null;

            try
            {
                // An HPiQ workflow counts as missing if it is null or has an empty ID, and both
                // cases are rejected the same way.
                ExecutingWorkflow workflow = mConfigProvider.GetHPiQFromQueue(queue);
               
                if (workflow == null || workflow.ID == Guid.Empty)
                {
                    string msg = $"There was no associated HPiQ workflow for queue [{queue}]. Will not run workflow.";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                if (!workflow.EnableForValidation)
                {
                    string msg = $"The HPiQ workflow [{workflow.Name}] for Queue [{queue}] is not validated. Will not run workflow.";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                if (string.IsNullOrEmpty(workflow.FilePath))
                {
                    string msg = "There is no associated HPiQ  workflow to the queue. No HPiQ workflow will be run! " +
                                 $"Queue: {queue}";
                    this.ConversationLog(Level.ERROR, mediaRecord, msg);
                    throw new MediaProviderFailureException(msg);
                }

                this.ConversationLog(Level.INFO, mediaRecord, "Running HPiQ workflow: {0} for queue: {1}", workflow.FilePath, queue);

                Activity activity = this.mWorkflowCaching.GetActivity(workflow.FilePath, mediaRecord);

                if (activity != null)
                {
                    // Calls the activity overload above, so the HPiQ end-of-run continuation
                    // applies to runs started here.
                    workflowTask = RunHPiQWorkflow(mediaRecord, activity, workflow, out wfApplication, queue,
                        this.mAcdRouterExtensionFactory.CreateAcdRouterExtension(),
                        this.mAcdRouterExtensionFactory.CreateOfferToAgentGroupExtension(),
                        this.mAcdRouterExtensionFactory.CreateOfferToAgentExtension(),
                        this.mAcdRouterExtensionFactory.CreateHttpPostExtension(),
                        this.mAcdRouterExtensionFactory.GetWaitForPickRequestExtension(),
                        extensions);
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(mediaRecord, e, true);
                throw new MediaProviderFailureException(string.Empty, e);
            }

            workflowApplication = wfApplication;
            return workflowTask;
        }

        /// <summary>
        /// Runs the queue's media workflow on the caller's record itself, not a copy, and awaits
        /// it, so cleanup runs inline once the workflow finishes. A queue that is not in the entity
        /// cache, an empty file path or a missing cached activity each ends the call quietly after
        /// at most a warning.
        /// </summary>
        public async Task RunMediaWorkflow(IMediaRecord mediaRecord, params object[] extensions)
        {
            try
            {
                var queueId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
                var queue = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>(queueId);
                if (queue == null)
                {
                    this.ConversationLog(Level.WARNING, mediaRecord, "Cannot find queue: [{0}], no media workflow will be run ..", queueId);
                    return;
                }
                // The media workflow is the first Callflow whose ID equals the queue's
                // FKMediaWorkflow.
                var workflow =
                    new ExecutingWorkflow(mConfigProvider.Workflows
                        .Query<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(
                            workflows =>
                                workflows.FirstOrDefault(entity => entity.ID == queue.FKMediaWorkflow)));

                if (!string.IsNullOrEmpty(workflow.FilePath))
                {
                    this.ConversationLog(Level.TRACE, mediaRecord, "Running Media workflow: {0} for queue: {1}", workflow.FilePath, queue);
                    Activity activity = this.mWorkflowCaching.GetActivity(workflow.FilePath, mediaRecord);
                    if (activity != null)
                    {
                        string conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

                        // Stores the resolved queue entity under <<QueueId>> before the workflow
                        // runs.
                        mediaRecord.UpdateVariableData("<<QueueId>>", queue, false);

                        // Only these three extensions go into allExtensions, so only they are
                        // disposed at the end. Extensions passed in by the caller are handed to
                        // the workflow but not disposed here.
                        var conversationManagerExtension = this.mAcdRouterExtensionFactory.CreateAcdRouterExtension();
                        var waitForDtmfExtension = this.mAcdRouterExtensionFactory.GetWaitForDtmfExtension();
                        var waitForQueueExitExtension = this.mAcdRouterExtensionFactory.GetWaitForQueueExitExtension();
                        var allExtensions = new List<object>()
                        {
                            conversationManagerExtension,
                            waitForDtmfExtension,
                            waitForQueueExitExtension
                        };
                        // Awaiting the returned task means the instance removal below happens
                        // after the workflow has ended.
                        await RunMediaWorkflow(mediaRecord, activity, workflow, out WorkflowApplication workflowApplication, conversationManagerExtension, waitForDtmfExtension, waitForQueueExitExtension, extensions);

                        if (workflowApplication != null)
                        {
                            string workflowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");

                            // Remove wf from list
                            if (mWorkflowApplicationInstances.ContainsKey(workflowApplication.Id))
                            {
                                WorkflowApplication wfa;
                                if (!RemoveWorkflowInstance(workflowApplication.Id, out wfa))
                                {
                                    this.ConversationLog(Level.ERROR, mediaRecord, "Error removing workflowApplication to instance list. Conversation [{0}] WorkflowApplicationId [{1}] WorkflowName [{2}]", 
                                        conversationId, workflowApplication.Id, workflowName);
                                }
                            }
                        }

                        // Before the variables are copied back, the media workflow id variable is
                        // removed from the live conversation's record.
                        IAcdConversation conversation = mConversationMgr.GetConversation(conversationId, false);

                        if (conversation != null)
                        {
                            LittleCallVariable var = conversation.MediaRecord.GetVariable(cMediaWorkflowId);
                            if (var != null)
                            {
                                conversation.MediaRecord.RemoveVariable(var.Name);
                            }
                        }
                        UpdateConversationMediaRecord(mediaRecord, conversation);
                        DisposeOfExtensions(allExtensions);
                    }
                }
            }
            catch (Exception e)
            {
                this.ConversationLog(mediaRecord, e, true);
                throw new MediaProviderFailureException(string.Empty, e);
            }
        }

        /// <summary>
        /// Re-initializes the live conversation's variables from every variable on the modified
        /// record. A null conversation is skipped.
        /// </summary>
        private static void UpdateConversationMediaRecord(IMediaRecord modifiedMediaRecord, IAcdConversation acdConversation)
        {
            acdConversation?.MediaRecord.InitializeVariables(modifiedMediaRecord.Variables.Values);
        }

        /// <summary>
        /// Seeds the last reported position to 50 and the last reported expected wait to six hours,
        /// using the names mapped in CallVariableMapping. It then runs the workflow with the
        /// realtime provider, reporting provider and the three extensions placed before the
        /// caller's extensions. Unlike the HPiQ path, nested extension lists are not flattened
        /// here.
        /// </summary>
        public Task<Exception> RunMediaWorkflow(IMediaRecord mediaRecord, Activity activity, ExecutingWorkflow workflow,
                                                out WorkflowApplication workflowApplication, IConversationRouterExtension conversationManagerExtension, IWaitExtension waitForDtmfExtension, IWaitExtension waitForQueueExitExtension, params object[] extensions)
        {
            mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastPositionReported>>"],
                                           50, null, false);
            mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastExpectedWaitTimeReported>>"],
                                           new TimeSpan(6, 0, 0), null, false);

            return RunWorkflow(mediaRecord, activity, workflow, out workflowApplication, new object[] { mRealtimeProvider, mReportingProvider, conversationManagerExtension, waitForDtmfExtension, waitForQueueExitExtension }.Concat(extensions).ToArray());
        }

        #endregion Public Methods
    }
}
