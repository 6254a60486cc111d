/*
 * Starts the agent workflow for a queue, stops running workflow instances, and builds the variable
 * and tracking data that is recorded for a conversation. The queue-based RunAgentWorkflow finds
 * the queue, its workflow definition and the cached activity, and writes greeting, queue and
 * employee variables. It then calls the activity-based overload, which gathers the extensions,
 * starts the run through RunWorkflow and attaches a continuation that cleans up when the run ends.
 * AbortWorkflow, TerminateWorkFlow and that continuation all share the
 * mWorkflowApplicationInstances registry, which is keyed by workflow instance id. Whichever of
 * them removes an entry first is the one that acts on that instance.
 */
namespace Elderix.Routing.Common.Providers
{
    using System;
    using System.Activities;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.Logging;
    using global::Elderix.Routing.Common.Reporting;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Common.WorkflowExtensions.Tracking;
    using global::Elderix.Routing.Workflow.Common;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Realtime;
    using System.IO;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

    public partial class WorkflowProvider : IWorkflowProvider
    {
        /// <summary>
        ///  Runs the agent workflow associated with a given queue
        /// </summary>
        public Task<Exception> RunAgentWorkflow(IMediaRecord mediaRecord, Guid employeeId, Guid queueId, out WorkflowApplication workflowApplication, params object[] extensions)
        {
            // The default is an already completed task carrying no exception, so every early
            // return below hands the caller a finished task instead of null.
            Task<Exception> runWorkflow = Task.FromResult((Exception)null);
            try
            {
                // The wrapped record is the one passed to the workflow run, so variables that must
                // reach the workflow are written through it.
                MediaRecord mediaRecordwithCustomVar = new MediaRecord(mRealtimeProvider, mMessageIndexController, mediaRecord);

                //Important that we set workflowApplication to null BEFORE any conditionals are tested for early return
                workflowApplication = null;

                
                // If the queue is not in the entity cache, an error is logged and the completed
                // default task is returned, with workflowApplication left null.
                QueueBase queue = mEntityCache.GetDevice<QueueBase>(queueId);
                if(queue == null)
                {
                    string message = string.Format("There is no associated queue to the agent. No agent workflow will run! Employee: {0}", employeeId);
                    this.ConversationLog(Level.Error, mediaRecordwithCustomVar, message);
                    return runWorkflow;
                }

                // FirstOrDefault takes the first configured workflow whose ID matches the queue's
                // agent workflow key, and yields null when none matches.
                Callflow workflow = mConfigProvider.Workflows.Query(
                                workflows =>
                                        workflows.FirstOrDefault(entity => (entity.ID == queue.FKAgentWorkflow))
                                                                                                                );
                if(workflow == null)
                {
                    this.ConversationLog(Level.Warn, mediaRecord, string.Format("There is no associated Agent workflow to the queue. Using Default Agent Workflow... Queue [{0}]", queue.ID));
                    // When the queue has no agent workflow of its own, the default agent greeting
                    // workflow is looked up by its fixed ID instead.
                    workflow = mConfigProvider.Workflows.Query(workflows => workflows.FirstOrDefault(entity => (entity.ID == DefaultWorkflowProvider.DefaultAgentGreetingWorkflowID)));
                }

                /// For agent workflow, we ignore the business logic
                ExecutingWorkflow executingWorkflow = new ExecutingWorkflow(workflow);
                // An empty file path goes to the else branch below, which logs an error. Nothing
                // runs in that case, and the completed default task is returned.
                if(!String.IsNullOrEmpty(executingWorkflow.FilePath))
                {
                    this.ConversationLog(Level.Info, mediaRecordwithCustomVar, "Running agent workflow [{0}] for queue [{1}]", new object[] {executingWorkflow.FilePath, queue.ID});
                    // The activity comes from the workflow cache, keyed by file path. If it is
                    // null, nothing runs and no message is logged. The default task is returned
                    // and workflowApplication stays null.
                    Activity activity = mWorkflowCaching.GetActivity(executingWorkflow.FilePath, mediaRecordwithCustomVar);
                    if(activity != null)
                    {
                        // Whether a greeting applies is decided by the site that owns the queue,
                        // not by the queue itself.
                        var site = EntityCacheExtensions.GetSiteForDevice<QueueBase>(mEntityCache, queue);

                        if(site.IsAgentGreetingEnabled)
                        {
                            // By the wording of the two log messages, a greeting whose QueueId is
                            // Guid.Empty is treated as the employee's default greeting, not one
                            // set for this queue.
                            PreAnnounce agentGreeting = mConfigProvider.GetAgentPreAnnounce(employeeId, queueId);
                            if(agentGreeting != null)
                            {
                                if(agentGreeting.QueueId != Guid.Empty)
                                {
                                    var message = string.Format("Using agent greeting [{0}] for employee [{1}] on queue [{2}]", agentGreeting.Name, employeeId, queueId);
                                    this.ConversationLog(Level.Info, mediaRecordwithCustomVar, message);
                                }
                                else
                                {
                                    var message = string.Format("Using *default* agent greeting [{0}] for employee [{1}] on queue [{2}]", agentGreeting.Name, employeeId, queueId);
                                    this.ConversationLog(Level.Info, mediaRecordwithCustomVar, message);
                                }

                                // Get employee Language Setting  
                                var employee = mConfigProvider.GetEmployeeById(employeeId);
                                // employee is dereferenced with no null check, so an unknown
                                // employee id throws here. The catch block then logs that
                                // exception and wraps it.
                                mediaRecordwithCustomVar.UpdateVariableData("<<Language>>", employee.Language, false);
                                var language = StringEnum.GetStringValue(employee.Language);
                                var setting = EntityCacheExtensions.GetEnterprise(mEntityCache);


                                // Path.Combine skips empty segments, so with site-based security
                                // off the result is
                                // MediaDir\Recording\<language>\<employeeId>\<greeting name>. With
                                // it on, the site ID is placed between Recording and the language.
                                var AgentGreetingPath = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir, "Recording",
                                    setting != null && setting.UseSiteBasedSecurity ? site.ID.ToString() : string.Empty, language,
                                    employeeId.ToString(), agentGreeting.Name);



                                // The greeting path is written to the caller's mediaRecord, not to
                                // the wrapper. The clear calls in the two else branches also use
                                // mediaRecord.
                                mediaRecord.UpdateVariableData("<<AgentGreetingRecording>>", AgentGreetingPath, false);
                            }
                            else
                            {
                                this.ConversationLog(Level.Info, mediaRecord, "No agent greeting configured for employee [{0}]", new object[] { employeeId});
                                mediaRecord.ClearVariableData("<<AgentGreetingRecording>>");
                            }
                        }
                        else
                        {
                            this.ConversationLog(Level.Info, mediaRecord, "Agent greetings diabled on site [{0}]", new object[] {site.Name});
                            mediaRecord.ClearVariableData("<<AgentGreetingRecording>>");
                        }


                        // Queue and employee ids are placed on the wrapped record so the workflow
                        // can read them as variables.
                        mediaRecordwithCustomVar.UpdateVariableData("<<QueueId>>", queueId, false);
                        mediaRecordwithCustomVar.UpdateVariableData("<<EmployeeId>>", employeeId, false);

                        /// Even though the agent workflow is not technically an ACD call it needs to be able to support sending
                        /// notifications via ACD properties to the desktop
                        runWorkflow = RunAgentWorkflow(mediaRecordwithCustomVar,
                                                        activity,
                                                        executingWorkflow,
                                                        out workflowApplication,
                                                        mAcdRouterExtensionFactory.CreateAcdRouterExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForHangupExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForHoldExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForInviteExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForMergeExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForPreAnnounceExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForRemoveHoldExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForAnswerExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForTransferParkedCallExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForRecallParkedCallExtension(),
                                                        mAcdRouterExtensionFactory.GetWaitForPerformConferenceActionExtension(),
                                                        extensions);

                        // The conversation is found through the <<GlobalCallId>> variable. The
                        // null-conditional means a missing conversation just skips the header
                        // step.
                        var voiceSession = mConversationMgr.GetConversation(mediaRecordwithCustomVar.GetVariableData<string>("<<GlobalCallId>>"), false)?.VoiceConversationSession;
                        if (voiceSession != null && workflowApplication != null)
                        {
                            // The new instance id is stored in the voice session's custom headers
                            // under cAgentWorkflowId. This only happens when a session exists and
                            // a workflow was actually started.
                            voiceSession.CustomHeaders[cAgentWorkflowId] = workflowApplication.Id.ToString();
                        }
                    }
                }
                else
                {
                    var message = string.Format("There is no associated Agent workflow to the queue. No agent workflow will run! Queue [{0}]", queue.ID);
                    this.ConversationLog(Level.Error, mediaRecord, message);
                }
            }
            catch(Exception exception)
            {
                // Any failure is logged and then rethrown as MediaProviderFailureException, so the
                // caller receives no task on error.
                this.ConversationLog(mediaRecord, exception, true);
                throw new MediaProviderFailureException(string.Empty, exception);
            }

            return runWorkflow;
        }

        /// <summary>
        /// Starts the given activity with the ACD extensions, then arranges for the instance to be
        /// removed and the extensions disposed when the run ends. Returns the task from
        /// RunWorkflow, or null if RunWorkflow returns null.
        /// </summary>
        public Task<Exception> RunAgentWorkflow(IMediaRecord mediaRecord,
                                                Activity activity,
                                                ExecutingWorkflow workflow,
                                                out WorkflowApplication workflowApplication,
                                                IConversationRouterExtension conversationManagerExtension,
                                                IWaitExtension waitForHangupExtension,
                                                IWaitExtension waitForHoldExtension,
                                                IWaitExtension waitForInviteExtension,
                                                IWaitExtension waitForMergeExtension,
                                                IWaitExtension waitForPreAnnounceExtension,
                                                IWaitExtension waitForRemoveHoldExtension,
                                                IWaitExtension waitForAnswerExtension,
                                                IWaitExtension waitForTransferParkedCallExtension,
                                                IWaitExtension waitForRecallParkedCallExtension,
                                                IWaitExtension waitForPerformConferenceActionExtension,
                                                params object[] extensions)
        {
            // The value stays null unless RunWorkflow returns a task. Null is then passed back to
            // the caller as it is.
            Task<Exception> workflowComplete = null;
            try
            {
                // An outbound call made to a queue never starts the agent workflow. A completed
                // task with no exception is returned, and workflowApplication is set to null.
                if(mediaRecord.GetVariableData<bool>(cOutboundMakeCallToQueue))
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(
                        this,
                        jaltaRen.Framework.Common.Logging.Level.Warn,
                        "Not starting Agent Workflow - Outbound dial to a queue");

                    workflowApplication = null;
                    return Task.FromResult((Exception)null);
                }

                // The realtime and reporting providers lead the list, followed by the router and
                // wait extensions, and then the caller's extensions are appended by Concat. With
                // no params arguments, extensions is an empty array and adds nothing.
                object[] allExtensions = new object[]
                {
                    mRealtimeProvider,
                    mReportingProvider,
                    conversationManagerExtension,
                    waitForHangupExtension,
                    waitForHoldExtension,
                    waitForInviteExtension,
                    waitForMergeExtension,
                    waitForPreAnnounceExtension,
                    waitForRemoveHoldExtension,
                    waitForAnswerExtension,
                    waitForTransferParkedCallExtension,
                    waitForRecallParkedCallExtension,
                    waitForPerformConferenceActionExtension
                }.Concat(extensions).ToArray();

                // The out parameter must be assigned on every path. Setting null here means
                // callers see null whenever RunWorkflow returns no task.
                workflowApplication = null;

                WorkflowApplication wfApplication;
                workflowComplete = this.RunWorkflow(mediaRecord, activity, workflow, out wfApplication, allExtensions);
                if(workflowComplete != null)
                {
                    // ContinueWith without options runs after any completion, whether the run
                    // faulted, was cancelled or succeeded. The continuation task is not returned,
                    // so a caller awaiting workflowComplete may resume before this cleanup has
                    // finished.
                    workflowComplete.ContinueWith(
                        t =>
                        {
                            if(wfApplication != null)
                            {
                                var workFlowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");
                                WorkflowApplication terminatedWorkFlow;

                                // Only Terminate if the workflow wasn't terminated already
                                if(mWorkflowApplicationInstances.ContainsKey(wfApplication.Id))
                                {
                                    // The ContainsKey check skips instances that TerminateWorkFlow
                                    // or AbortWorkflow already removed. Removal fails only if the
                                    // entry disappears after that check, and that case is logged
                                    // as an error.
                                    if(!this.RemoveWorkflowInstance(wfApplication.Id, out terminatedWorkFlow))
                                    {
                                        this.ConversationLog(Level.Error, mediaRecord, "Error removing workflow application instance [{0}] for [{1}]",
                                            wfApplication.Id,
                                            workFlowName);
                                    }
                                }
                            }

                            // Every IDisposable in the combined array is disposed here. That
                            // includes the caller's extensions and the two provider fields, if
                            // they implement IDisposable.
                            DisposeOfExtensions(allExtensions.ToList());
                            // Exceptions from the finished workflow task are logged here rather
                            // than thrown out of the continuation.
                            ConversationLogExtensions.LogTaskExceptions(t);
                        });

                    // The application is only returned to the caller when a task exists, so a null
                    // task always comes with a null workflowApplication.
                    workflowApplication = wfApplication;
                }
            }
            catch(Exception exception)
            {
                this.ConversationLog(mediaRecord, exception, false);
                throw new MediaProviderFailureException(string.Empty, exception);
            }
            return workflowComplete;
        }

        public override string ToString()
        {
            // This text appears as {0} in the termination log message written by
            // TerminateWorkFlow.
            return "[WorkflowProvider]";
        }

        public void AbortWorkflow(string conversationId, IMediaRecord mediaRecord)
        {
            // Get the workflow associated with the conversation id
            Guid workflowInstanceId = mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
            // The instance to abort is taken from the record's <<WorkflowId>> variable. The
            // conversation id is only used in log messages.
            this.AbortWorkflow(conversationId, workflowInstanceId, mediaRecord);
        }

        public void AbortWorkflow(string conversationId, Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            WorkflowApplication applicationToAbort;
            /// Remove the workflow instance from our state info
            if(this.RemoveWorkflowInstance(workflowInstanceId, out applicationToAbort))
            {
                this.ConversationLog(
                    Level.Info,
                    mediaRecord,
                    "Aborting workflow [{0}] associated with conversation [{1}]",
                    workflowInstanceId,
                    conversationId);

                // The instance was removed from the registry before Abort is called. So when the
                // run ends, the cleanup continuation finds no entry and does not try to remove it
                // again.
                applicationToAbort.Abort("Hard Abort");
            }
            else
            {
                // An id that is not registered was never started here or has already been
                // terminated or aborted. Only a warning is logged, and nothing is aborted.
                this.ConversationLog(
                    Level.Warn,
                    mediaRecord,
                    "Tried to abort workflow [{0}] but it didn't exist in our internal list. Conversation [{1}]",
                    workflowInstanceId,
                    conversationId);
            }
        }

        /// <summary>
        /// A Guid.Empty &lt;&lt;ActiveWorkflowId&gt;&gt; means it is not set, and
        /// &lt;&lt;WorkflowId&gt;&gt; is used instead. For example, with ActiveWorkflowId empty and
        /// WorkflowId equal to X, instance X is terminated. Exceptions are logged and not rethrown.
        /// </summary>
        public void TerminateWorkFlow(string reason, WorkflowTerminationType type, IMediaRecord mediaRecord)
        {
            try
            {
                if(mediaRecord != null)
                {
                    var activeWorkflowId = mediaRecord.GetVariableData<Guid>("<<ActiveWorkflowId>>");
                    Guid workflowInstanceId = activeWorkflowId != Guid.Empty ?
                        activeWorkflowId
                        : mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
                    TerminateWorkFlow(workflowInstanceId, reason, type, mediaRecord);
                }
                else
                {
                    // A null record only produces a debug log entry, because there is no instance
                    // id to look up.
                    jaltaRen.Framework.Common.Logging.Logger.Log(
                        this,
                        jaltaRen.Framework.Common.Logging.Level.Debug,
                        "TerminateWorlflow Invoked but no workflow running - MediaRecord is NULL.");
                }
            }
            catch(Exception exception)
            {
                this.ConversationLog(mediaRecord, exception, false);
            }
        }

        /// <summary>
        /// Stops a registered instance unless a transfer or conference is in progress. In that case
        /// the instance stays registered and keeps running. Unknown ids are skipped without
        /// logging.
        /// </summary>
        public void TerminateWorkFlow(Guid workflowInstanceId, string reason, WorkflowTerminationType type, IMediaRecord mediaRecord)
        {
            try
            {
                Pair<WorkflowApplication, WorkflowType> applicationToTerminate;
                mWorkflowApplicationInstances.TryGetValue(workflowInstanceId, out applicationToTerminate);

                bool transferOrConferenceInProgress = mediaRecord.GetVariableData<bool>(cTransferOrConferenceInProgress);
                string callID = mediaRecord.GetVariableData<string>("<<CallID>>");

                // TryRemove makes sure only one caller takes the entry, even when termination and
                // the completion continuation run concurrently. Only the caller that removed it
                // goes on to cancel or abort the instance.
                if (applicationToTerminate != null &&
                    !transferOrConferenceInProgress &&
                    mWorkflowApplicationInstances.TryRemove(workflowInstanceId, out applicationToTerminate))
                {
                    WorkflowApplication app = applicationToTerminate.First;
                    string workflowName = string.Empty;

                    // Types other than Cancel and Abort still remove the instance from the
                    // registry and log the termination, but neither Cancel nor Abort is called on
                    // it.
                    switch(type)
                    {
                        case WorkflowTerminationType.Cancel:
                            app.Cancel();
                            break;
                        case WorkflowTerminationType.Abort:
                            app.Abort(reason);
                            break;
                        default:
                            break;
                    }

                    // A name is only available when the definition is a DynamicActivity. Otherwise
                    // the log shows an empty name.
                    if(app.WorkflowDefinition != null &&
                        app.WorkflowDefinition is DynamicActivity)
                    {
                        workflowName = (app.WorkflowDefinition as DynamicActivity).Name;
                    }

                    // The callid argument is placeholder {5}, even though it appears early in the
                    // message text.
                    this.ConversationLog(
                        Level.Info,
                        mediaRecord,
                        "{0} - Terminating workflow - callid - {5}  [Name: {1} - WfInstanceId: {2}] - Reason: [{3}] - WorkflowTerminationType: [{4}]",
                        this,
                        workflowName,
                        workflowInstanceId,
                        reason,
                        type,
                        callID);
                }
            }
            catch(Exception exception)
            {
                this.ConversationLog(mediaRecord, exception, false);
            }
        }

        public void UpdateZENVAFENCertificateExpiryDate(int daysRemaining)
        {
        }

        /// <summary>
        /// Collects custom variables with data, keyed by their converted name, skipping names that
        /// parse as GUIDs and names in mRedundantVariableNames. Fixed media fields are then added
        /// according to the workflow type. On an exception, whatever was collected so far is
        /// returned.
        /// </summary>
        public static Dictionary<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.ImplicitlyLowerCasedKey, object> CreateCustomVariableList(IMediaRecord mediaRecord, WorkflowType workflowType, Languages siteLanguage = Languages.English_UnitedStates)
        {
            var customVariables = new Dictionary<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.ImplicitlyLowerCasedKey, object>();
            try
            {
                foreach (var variableName in mediaRecord.Variables.Keys)
                {
                    var variable = mediaRecord.GetVariable(variableName, true);
                    Guid guidTest;
                    // Masked data is stored rather than raw data, so any masking defined on the
                    // variable carries through to the output.
                    if (variable.CategoryType == global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom &&
                        variable.Data != null &&
                        !Guid.TryParse(variable.Name, out guidTest) &&
                        !mRedundantVariableNames.Contains(variable.Name))
                    {
                        // A later variable with the same stripped name replaces the earlier entry.
                        customVariables[GetVariableNameWithoutVariableIdentifier(variable.Name)] = variable.MaskedData.ToString();
                    }
                }

                // The fixed media fields are added after the custom ones, so they replace a
                // custom variable with the same stripped name.
                if (WorkflowTypeHelper.IsOpenMediaType(workflowType))
                {
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<TargetUri>>")] = mediaRecord.GetVariableData<string>("<<TargetUri>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<TargetUriEmbedded>>")] = mediaRecord.GetVariableData<string>("<<TargetUriEmbedded>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<PreviewUrl>>")] = mediaRecord.GetVariableData<string>("<<PreviewUrl>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<HistoryUrl>>")] = mediaRecord.GetVariableData<string>("<<HistoryUrl>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<OpenMediaPropertyBag>>")] = mediaRecord.GetVariableData<string>("<<OpenMediaPropertyBag>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<Email>>")] = mediaRecord.GetVariableData<string>("<<Email>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<MobilePhoneNumber>>")] = mediaRecord.GetVariableData<string>("<<MobilePhoneNumber>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<PhoneNumber>>")] = mediaRecord.GetVariableData<string>("<<PhoneNumber>>");
                }

                if (WorkflowTypeHelper.IsChatType(workflowType))
                {
                    // These fields are added for chat workflow types only.
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<ChatPropertyBag>>")] = mediaRecord.GetVariableData<string>("<<ChatPropertyBag>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<HTTPReferrer>>")] = mediaRecord.GetVariableData<string>("<<HTTPReferrer>>");
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<ShowDayOfWeek>>")] = mediaRecord.GetVariableData<string>("<<ShowDayOfWeek>>");
                    // When the record has no <<Language>> value, the string value of the site
                    // language is used. With the default argument, that is the string for
                    // English_UnitedStates.
                    var language = mediaRecord.GetVariableData<string>("<<Language>>") ?? StringEnum.GetStringValue(siteLanguage);
                    customVariables[GetVariableNameWithoutVariableIdentifier("<<Language>>")] = language;
                }
            }
            catch (Exception exception)
            {
                // Errors are only logged, so a failure while reading variables leaves a partial
                // dictionary, not an exception for the caller.
                jaltaRen.Framework.Common.Logging.Logger.Log(exception);
            }
            
            return customVariables;
        }

        private static void DisposeOfExtensions(List<object> allExtensions)
        {
            // Objects that are not IDisposable are ignored. A Dispose that throws ends the loop,
            // so the remaining extensions are not disposed.
            allExtensions.ForEach(obj =>
                                  {
                                      IDisposable disposable = obj as IDisposable;
                                      if(disposable != null)
                                      {
                                          disposable.Dispose();
                                      }
                                  });
        }

        /// <summary>
        /// Always posts a tracking record for the event. The routing database tracker is updated
        /// only for a set list of workflow types or SIP voice calls, only outside subroutines, and
        /// only for start and finish events.
        /// </summary>
        private void PostWorkflowStateTrackingRecords(WorkflowType workflowType, Guid workflowInstanceId, IMediaRecord mediaRecord, string eventType, string details)
        {
            try
            {
                // This timestamp is used for the tracking record only. The database updates below
                // read DateTime.Now separately, so their times can differ slightly.
                DateTime time = DateTime.Now;
                string globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

                // Post to Server Tracking Log and Queue
                this.PostTrackingRecord(workflowType, workflowInstanceId, globalCallId, time, eventType, string.Format("WorkflowType [{0}] {1}", workflowType, details), mediaRecord);

                // With no database tracker configured, only the tracking record above is posted.
                if(mZenvafenRoutingDbTracker != null)
                {
                    bool trackWorkflowState;
                    switch(workflowType)
                    {
                        case WorkflowType.AnnouncementEvent:
                        case WorkflowType.BlockedCallerEvent:
                        case WorkflowType.Outbound:
                        case WorkflowType.AgentOutboundIvrWorkflow:
                        case WorkflowType.AgentOutboundMakeCallToQueue:
                        case WorkflowType.AgentOutboundMakeCallToQueueEvent:
                        case WorkflowType.CustomerTransferComingFromWorkflow:
                        case WorkflowType.CustomerTransferPortalWorkflow:
                            trackWorkflowState = true;
                            break;

                        default:
                            trackWorkflowState = IsSipWorkflow(workflowType, mediaRecord);
                            break;
                    }

                    // A non-empty <<SubroutineName>> marks a subroutine run, and those never
                    // change the recorded start or end state.
                    if(trackWorkflowState && string.IsNullOrEmpty(mediaRecord.GetVariableData<string>("<<SubroutineName>>")))
                    {
                        switch(eventType)
                        {
                            case "WorkflowStarting":
                                mZenvafenRoutingDbTracker.UpdateWorkflowStartedState(DateTime.Now, workflowType, workflowInstanceId, mediaRecord);
                                break;

                            case "WorkflowFinished":
                                mZenvafenRoutingDbTracker.UpdateWorkflowEndedState(DateTime.Now, workflowInstanceId, mediaRecord);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Tracking failures are logged and swallowed, so they never interrupt the workflow
                // that triggered them.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
            }
        }

        private void SaveVariablesToElastic(string conversationId, IMediaRecord mediaRecord, WorkflowType workflowType)
        {
            // The site is read from the entity cache with a null id. If no site comes back, the
            // language falls back to English_UnitedStates.
            var entity = mEntityCache.GetDevice<Sites>(null);

            Languages siteLanguage = (entity == null) ? Languages.English_UnitedStates : entity.LanguageRefId;
            var customVariables = CreateCustomVariableList(mediaRecord, workflowType, siteLanguage);
            // Nothing is sent when no variables were collected. The update is not awaited, and its
            // errors are only logged through LogExceptions.
            if (customVariables.Any()) 
            {
                
                    mMessageIndexController.UpdateAsync(new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord(conversationId)
                    {
                        Variables = customVariables
                    }).LogExceptions();
                
            }
        }

        private static bool IsSipWorkflow(WorkflowType workflowType, IMediaRecord mediaRecord)
        {
            // A voice workflow counts as SIP only when the record's <<PlatformType>> variable is
            // PlatformType.SIP.
            return workflowType == WorkflowType.Voice
                    && mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.SIP;
        }
    }
}
