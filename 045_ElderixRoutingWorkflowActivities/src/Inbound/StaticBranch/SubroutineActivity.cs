/*
 * Runs a configured subroutine as its own workflow application for an async routing activity,
 * waits until that child finishes or goes idle, then lets the parent continue, jump or terminate.
 * BeginExecute clears two runtime flags on the media record, resolves the subroutine, and runs
 * PerformAction through a delegate off the workflow thread. PerformAction starts the child on a
 * thread-pool work item and blocks on an AutoResetEvent that the child's state callback sets. That
 * callback records aborts in a media-record variable and passes GoTo requests to
 * SubroutineExtension. EndExecute then calls HandleEndExecute, which reads those variables to
 * terminate the parent or schedule its next activity.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.SMSService;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Common.Interfaces;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{    
    public class SubroutineActivity : RoutingActivity
    {
        #region Properties
        /// <summary>
        /// Key of the runtime variable holding the "child aborted" flag: InitializeExtraVariables
        /// clears it, the state callback sets it to true, and HandleEndExecute reads it.
        /// </summary>
        private const string cSubroutineAborted = "309DD108-081E-4D44-85D0-D45C8DCABF02";
        /// <summary>
        /// Backing field written by the SubroutineName setter and overwritten by getSubroutine
        /// whenever a subroutine resolves by its own Id; the getter never reads it.
        /// </summary>
        private string mSubroutineName = string.Empty;
        /// <summary>
        /// Holds the resolved name for the current execution so HandleEndExecute can log it after
        /// the async part has run; it stays unset when BeginExecute cannot resolve a subroutine.
        /// </summary>
        private readonly Variable<string> InternalSubroutineName = new Variable<string>();                           

        /// <summary>
        /// Either a subroutine Id or the Id of a media-record variable whose Guid value names the
        /// subroutine (see getSubroutine); Guid.Empty fails Validate.
        /// </summary>
        [Browsable(false)]
        public Guid SubroutineId { get; set; }

        /// <summary>
        /// Read in BeginExecute and passed to PerformAction as resetRepeatCount.
        /// </summary>
        [GlobalizedProperty("ResetRepeatCount", Description = "Desc_ResetRepeatCountSub", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Goto")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ResetRepeatCount { get; set; }

        [Browsable(false)]
        public Subroutine Subroutine
        {
            get                                               
			{
                // Looked up again on every get via Subroutine.GetByID; Validate uses it at
                // metadata time, while run time resolves through the config provider in
                // getSubroutine.
                return Subroutine.GetByID(SubroutineId);
            }
        }

        /// <summary>
        /// When set and the child reports a GoToParentWorkflowException as its unhandled exception,
        /// the state callback asks SubroutineExtension to jump to this target in the parent.
        /// </summary>
        [Category("Activity")]
        [Browsable(true)]
        [GlobalizedProperty("TargetActivity", Description = "Desc_TargetActivity", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        public IBookmarkExtension TargetActivity { get; set; }

        [GlobalizedProperty("SubroutineName", Description = "Desc_SubroutineName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public String SubroutineName
        {
            get
            {
                // Recomputed from SubroutineId on every read, so the name always reflects the
                // current Id rather than the last assigned value.
                return GetSubroutineName(SubroutineId);
            }
            set
            {
                Set(ref mSubroutineName, value, "SubroutineName");
            }
        }

        /// <summary>
        /// When true, Validate skips the EnableValidationRule check on the subroutine.
        /// </summary>
        public bool IsInternal { get; set; }

        /// <summary>
        /// Wraps PerformAction so BeginExecute and EndExecute can use BeginInvoke and EndInvoke;
        /// every input is resolved from the context up front so the asynchronous body never touches
        /// the NativeActivityContext.
        /// </summary>
        private readonly Action<IWorkflowProvider, IConfigProvider, IAlarmProvider, IVoiceActions, IMediaRecord, SubroutineExtension, Guid, bool, List<Object>, IWorkflowInstanceInfo,
            ITrackingParticipant, IRealtimeProvider, IConversationRouterExtension> PerformActionDelegate;

        #endregion Properties

        #region Constructor, Delegate and CacheMetadata
        public SubroutineActivity()
        {
            IsInternal = false;
            IsAsync = true;
            PerformActionDelegate = PerformAction;

            // Registers a constraint that reports the given message when this activity is nested
            // inside a HoldStateActivity.
            Constraints.Add(MetadataHelper.GetNestingConstraint<SubroutineActivity, HoldStateActivity>(this, "This Activity can cause run-time errors when nested within a Hold State Activity if the Subroutine itself contains another Hold State Activity", true));
        }

        // Caching of properties according to WF4 Best Practices document
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // A default SubroutineExtension is supplied when the host registered none, and the
            // requirement makes sure one exists, because PerformAction, the state callback and
            // HandleEndExecute all use it.
            metadata.AddDefaultExtensionProvider(() => new SubroutineExtension());
            metadata.RequireExtension<SubroutineExtension>();
            // Registration is what makes InternalSubroutineName.Set and Get valid at run time.
            metadata.AddImplementationVariable(InternalSubroutineName);

            // Validate runs whenever metadata is cached, so a missing or non-validating subroutine
            // is reported before execution.
            Validate(metadata);
        }
        #endregion

        #region Perform Action

        protected void PerformAction(IWorkflowProvider workflowProvider, IConfigProvider configProvider, IAlarmProvider alarmProvider, IVoiceActions actions, IMediaRecord mediaRecord, 
            SubroutineExtension subExt, Guid subroutineId, bool resetRepeatCount, List<Object> extensions, IWorkflowInstanceInfo workflowInstanceInfo, 
            ITrackingParticipant trackingParticipant, IRealtimeProvider realtimeProvider, IConversationRouterExtension conversationRouterExtension)
        {            
            // Resolved again here on the async thread, using the config provider passed in; when
            // it is null nothing runs, and EndExecute still goes on to HandleEndExecute with the
            // flags left false.
            var subroutine = getSubroutine(subroutineId, mediaRecord, configProvider);

            if (subroutine != null)
            {
				// Reset the Workflow Application instance, subroutines should always run in their own workflow app instance.
				WorkflowApplication workflowApplication = null;

                // Handshake between this thread and the child's state callback: PerformAction
                // blocks on it until the callback sees Canceled, Completed, Unloaded or Idle.
                AutoResetEvent mSyncEvent = new AutoResetEvent(false);
                // Orders the nulling of mSyncEvent after the wait against the work item's write of
                // ActiveWorkflowId, so that write cannot land after the reset below.
                var activeWorkflowIdLock = new object();
                var portDN = mediaRecord.GetVariableData<string>("<<PortDN>>");
                var globalCallID = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                var subroutineName = subroutine.Name;

                // Makes the alarm key port-specific, e.g. subroutine "Greeting" with PortDN "2001"
                // becomes "Greeting - Port: [2001]"; the same string is used to clear and raise
                // the alarm.
                if (!string.IsNullOrEmpty(portDN))
                    subroutineName += $" - Port: [{portDN}]";

                var workflowToRun = new ExecutingWorkflow(subroutine);
                
                // An empty FilePath leaves nothing to load, so the else branch raises an alarm and
                // returns without starting a child or waiting.
                if (!string.IsNullOrEmpty(workflowToRun.FilePath))
                {
                    // Clears any earlier failure alarm for this name and port before the run.
                    alarmProvider.ClearAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, subroutineName);
                    
                    // Called by the workflow provider on the child's state changes, possibly more
                    // than once; args may be null, which the log line allows for.
                    Action < WorkflowState, WorkflowApplicationEventArgs > mWorkflowStateChangedCallBack = (state, args) =>
                    {
                        TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, $"{this} - Subroutine [{subroutine.Name}] InstanceId [{(args != null ? args.InstanceId.ToString() : "N/A")}] mWorkflowStateChangedCallBack State is [{state.ToString()}], (mSyncEvent == null) = [{mSyncEvent == null}], GlobalCallID is [{globalCallID}].");

                        // Idle counts as finishing, so a child that stops to wait on a bookmark
                        // also releases the parent; once mSyncEvent has been nulled after the
                        // wait, later calls only log.
                        if (mSyncEvent != null && (state == WorkflowState.Canceled || state == WorkflowState.Completed || state == WorkflowState.Unloaded || state == WorkflowState.Idle))
                        {
                            try
                            {
                                TraceHelper.ConversationLog(this, Level.Diagnostic, mediaRecord, $"{this} - Subroutine [{subroutine.Name}] State: [{state}].");

                                var subroutineAbortedVar = mediaRecord.CreateOrGetRuntimeVariable(cSubroutineAborted);

                                // For Completed args the abort flag is set only when the
                                // termination exception's message equals HangUpReason; a normal
                                // completion leaves it false.
                                var completedEvent = args as WorkflowApplicationCompletedEventArgs;

                                if (completedEvent != null)
                                {
                                    Exception ex = completedEvent.TerminationException;

                                    if (ex != null && ex.Message == CommonHelper.HangUpReason)
                                        mediaRecord.UpdateVariableData(subroutineAbortedVar.ID, true, subroutineAbortedVar);
                                }
                                else
                                {
                                    // Any Aborted args set the flag regardless of the reason.
                                    if (args is WorkflowApplicationAbortedEventArgs)
                                        mediaRecord.UpdateVariableData(subroutineAbortedVar.ID, true, subroutineAbortedVar);
                                }

                                if (TargetActivity != null)
                                {
                                    // The GoTo is only requested here and is carried out later by
                                    // HandleRequestedGoTo in HandleEndExecute, on the parent's
                                    // workflow thread.
                                    var unhandledException = args as WorkflowApplicationUnhandledExceptionEventArgs;
                                    if (unhandledException != null && unhandledException.UnhandledException is GoToParentWorkflowException)
                                    {
                                        subExt.RequestGoTo(this, TargetActivity);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Exceptions are logged and swallowed so the finally block still
                                // releases the waiting thread.
                                Logger.Log(Level.Severe, "Exception occurred in WorkflowStateChangedCallBack for SubroutineActivity.");
                                Logger.Log(ex);
                            }
                            finally
                            {  //release all

                                try
                                {
                                    // Runs in finally so WaitOne in PerformAction returns as soon
                                    // as a finishing state has been seen, even if the handling
                                    // above threw.
                                    if (mSyncEvent != null)
                                        mSyncEvent.Set();
                                }
                                catch (Exception ex)
                                {
                                    TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, "mSyncEvent == null", ex);
                                }
                            }
                        }
                    };

                    // Perform the functionality on a background thread to prevent blocking WF execution if Subroutine is repeated.
                    ThreadPool.QueueUserWorkItem(delegate(object o)
                    {
                        // The work item starts the child so this thread can go straight to
                        // WaitOne; the child gets its own MediaRecord, built from the parent's
                        // record and sharing its message index controller.
                        MediaRecord subroutineMediaRecord = new MediaRecord(realtimeProvider, ((MediaRecord)mediaRecord).GetMessageIndexController(), mediaRecord);
                        subroutineMediaRecord.UpdateVariableData("<<SubroutineName>>", subroutine.Name, false);
                        // Each child gets a newly created ACD router extension plus the factory's
                        // DTMF and queue-exit extensions; the cast requires workflowProvider to be
                        // the concrete WorkflowProvider.
                        var subroutineAcdRouter = (workflowProvider as WorkflowProvider).AcdRouterExtensionFactory.CreateAcdRouterExtension();
                        var dtmfExtension = (workflowProvider as WorkflowProvider).AcdRouterExtensionFactory.GetWaitForDtmfExtension();
                        var queueExitExtension = (workflowProvider as WorkflowProvider).AcdRouterExtensionFactory.GetWaitForQueueExitExtension();

                        extensions.Add(new List<object>() { subroutineAcdRouter, dtmfExtension, queueExitExtension });

                        // RunWorkflow assigns workflowApplication through out; its Id is read
                        // below, so this call must come first.
                        workflowProvider.RunWorkflow(subroutineMediaRecord, workflowToRun, out workflowApplication, mWorkflowStateChangedCallBack, extensions.ToArray()).LogExceptions();

                        // Only for ConversaDial workflows on an offboard voice conversation, the
                        // child's Id is recorded against the parent's media workflow Id on the
                        // conversation.
                        if (mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>") == WorkflowType.ConversaDial && conversationRouterExtension != null)
                        {
                            var conversation = conversationRouterExtension.GetConversation(globalCallID);
                            if (conversation != null && conversation.IsOffboardVoiceConversation)
                            {
                                var mediaWorkflowId = mediaRecord.GetVariableData<Guid>(WorkflowProvider.cMediaWorkflowId);

                                // If the tuple already belongs to this media workflow, the child
                                // Id is appended; otherwise the tuple is replaced, dropping the
                                // Ids kept for the other media workflow.
                                if (conversation.SubroutinesRunningByMediaWorkflow.Item1 == mediaWorkflowId)
                                {
                                    conversation.SubroutinesRunningByMediaWorkflow.Item2.Add(workflowApplication.Id);
                                }
                                else
                                {
                                    conversation.SubroutinesRunningByMediaWorkflow = Tuple.Create(mediaWorkflowId, new List<Guid>() { workflowApplication.Id });
                                }
                            }
                        }

                        Logger.Log(Level.Diagnostic, "CallID: [{0}] - Started Subroutine: [{1}] - WfAppId: [{2}]", globalCallID, subroutine.Name, workflowApplication.Id);
                        // The write happens only while PerformAction is still waiting; if the
                        // child already finished and the event was nulled under this lock, it is
                        // skipped so the parent's own Id restored below stays in place.
                        lock (activeWorkflowIdLock)
                        {
                            if (mSyncEvent != null)
                                mediaRecord.UpdateVariableData("<<ActiveWorkflowId>>", workflowApplication.Id, false);
                        }

                    });

                    // Blocks the delegate's thread, not the workflow thread, with no timeout; it
                    // returns only after the callback signals one of the listed states.
                    mSyncEvent.WaitOne();
                    // Copy, null under the lock, then dispose: nulling first turns later callback
                    // runs and the work item's write into no-ops before the handle is released.
                    var syncEvent = mSyncEvent;
                    lock (activeWorkflowIdLock)
                    {
                        mSyncEvent = null;
                    }
                    syncEvent.Dispose();

                    if (actions != null)
                    {
                        // With voice actions present, ActiveWorkflowId goes back to this
                        // workflow's own WorkflowId, replacing the child's Id written by the work
                        // item.
                        var updatedActiveWorkflowId = mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
                        mediaRecord.UpdateVariableData("<<ActiveWorkflowId>>", updatedActiveWorkflowId, false);
                        TraceHelper.ConversationLog(this, Level.Verbose, mediaRecord, $"{this} - Reset ActiveWorkflowInstanceId to [{updatedActiveWorkflowId}]");
                    }
                }
                else
                {
                    // The failure is logged to the conversation log and the tracking trace and
                    // raises the alarm under the same key that a successful run clears.
                    var message = $"{this} - Failed to Execute Subroutine [{subroutine.Name}] - XamlFileName is Empty.";
                    TraceHelper.ConversationLog(this, Level.Severe, mediaRecord, message);
                    TraceHelper.DbTraceError(this, trackingParticipant, mediaRecord, message);
                    alarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, subroutineName);
                }
            }
        }

        #endregion Perform Action                
       
        #region Helpers            
        
        /// <summary>
        /// Init any extra variables used to control flow.
        /// </summary>
        protected void InitializeExtraVariables(IMediaRecord mediaRecord)
        {
            // Resetting before every run keeps a flag set by an earlier subroutine run from
            // terminating the parent this time.
            var subroutineAbortedVar = mediaRecord.CreateOrGetRuntimeVariable(cSubroutineAborted);
            mediaRecord.UpdateVariableData(subroutineAbortedVar.ID, false, subroutineAbortedVar);

            // HandleEndExecute reads this flag and ignores an abort while it is true.
            var xferConfVar = mediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cTransferOrConferenceInProgress);
            mediaRecord.UpdateVariableData(xferConfVar.ID, false, xferConfVar);
        }

        #region Implementation
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            // Must come before PerformAction starts, since the child's callback may set the
            // aborted flag at any time after that.
            InitializeExtraVariables(MediaRecord.Get(context));

            // Resolved on the workflow thread only to store the name for later logging;
            // PerformAction resolves it again on its own thread.
            var subroutine = (getSubroutine(SubroutineId, MediaRecord.Get(context), context.GetExtension<IConfigProvider>()));

            if(subroutine != null)
            {
                InternalSubroutineName.Set(context, subroutine.Name);
            }
            
            // BeginInvoke runs PerformAction on a thread-pool thread; when it returns, the
            // callback leads the runtime into EndExecute.
            return PerformActionDelegate.BeginInvoke(context.GetExtension<IWorkflowProvider>(), context.GetExtension<IConfigProvider>(),
                context.GetExtension<IAlarmProvider>(), context.GetExtension<IVoiceActions>(), MediaRecord.Get(context), context.GetExtension<SubroutineExtension>(), SubroutineId, ResetRepeatCount,
                GetExtensions(context), context.GetExtension<IWorkflowInstanceInfo>(), context.GetExtension<ITrackingParticipant>(), context.GetExtension<IRealtimeProvider>(),
                context.GetExtension<IConversationRouterExtension>(), callback, state);
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception raised inside PerformAction.
                PerformActionDelegate.EndInvoke(result);
                HandleEndExecute(context);
            }
            catch (Exception ex)
            {
                // GoToParentWorkflowException is passed upward for an enclosing parent to handle;
                // any other error is logged and the flow goes on to the next activity.
                if (ex is GoToParentWorkflowException)
                    throw;

                Log(context, ex, true);
                ScheduleNextAction(context);
            }
        }        

        protected virtual void HandleEndExecute(NativeActivityContext context)
        {
            var mediaRecord = MediaRecord.Get(context);

            // Set by the child's state callback during this run; false when no child ran or it
            // completed normally.
            var subroutineAborted = mediaRecord.GetVariableData<bool>(cSubroutineAborted);

            #region Checking for LastDeviceState to resolve the bug: TC-948 [VWM 10.1] PBX: Elderix PlatformType Hold State Activity does not work.

            // On this platform type, a last device state that parses to an idle line state in a
            // non-outbound workflow terminates the parent with the hang-up reason.
            if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.Elderix)
            {
                eLineState lastDeviceState;
                var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                // If the stored text does not parse, lastDeviceState keeps the default value of
                // eLineState, and the idle test is made on that.
                Enum.TryParse<eLineState>(mediaRecord.GetVariableData<string>("<<LastDeviceState>>"), out lastDeviceState);

                TraceHelper.ConversationLog(this, Level.Diagnostic, mediaRecord, $"{this} - Platform is Elderix - LastDeviceState is [{lastDeviceState}]");
                
                if (TelephonyHelper.IsIdle(lastDeviceState) && !WorkflowTypeHelper.IsOutboundType(workflowType))
                    TerminateWorkflow(context, CommonHelper.HangUpReason);
            }

            #endregion

            var isTransferOrConferenceInProgress = mediaRecord.GetVariableData<bool>(WorkflowProvider.cTransferOrConferenceInProgress);

            // An abort terminates the parent only when no transfer or conference is in progress;
            // e.g. aborted true with transfer true takes the else branch and continues.
            if (subroutineAborted && !isTransferOrConferenceInProgress)
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, $"{this} - Workflow [abort] detected in Subroutine [{InternalSubroutineName.Get(context)}] - Terminating current workflow...");
                TerminateWorkflow(context, CommonHelper.HangUpReason);
            }
            else
            {
                // If using GoTo Activity in subroutine, handle that now - else just continue as normal and schedule the next activity.
                context.GetExtension<SubroutineExtension>().HandleRequestedGoTo(this, context);

                // The name logged here is empty when BeginExecute could not resolve the
                // subroutine.
                TraceHelper.ConversationLog(this, Level.Diagnostic, mediaRecord, $"{this} - Subroutine [{InternalSubroutineName.Get(context)}] Completed - Scheduling next activity...");
                ScheduleNextAction(context);
            }
        }

        protected virtual void Validate(NativeActivityMetadata aMetadata)
        {
            // An empty Id gives one error and returns, so the enable check below never runs for
            // it.
            if (this.SubroutineId == Guid.Empty)
            {
                CacheError(aMetadata, Resources.SubroutineNotAssigned);
                return;
            }

            // Uses the Subroutine property lookup; when it finds nothing, no error is cached here.
            if(!IsInternal && this.Subroutine != null && !this.Subroutine.EnableValidationRule)
            {
                CacheError(aMetadata, Resources.SubroutineNotEnabledForValidation);
            }
        }

        #endregion Implementation

        protected List<Object> GetExtensions(NativeActivityContext context)
        {
            // Collects whichever of the parent's optional services are registered so the child
            // gets the same ones; missing ones are skipped, the order is fixed, and up to sixteen
            // may be added beyond the initial capacity.
            var extensions = new List<Object>(11);

            var emailExtension = context.GetExtension<IEmailExtension>();
            if (emailExtension != null)
            {
                extensions.Add(emailExtension);
            }

            var databaseExtension = context.GetExtension<IDatabaseExtension>();
            if (databaseExtension != null)
            {
                extensions.Add(databaseExtension);
            }

            var timeExtension = context.GetExtension<ITimeExtension>();
            if (timeExtension != null)
            {
                extensions.Add(timeExtension);
            }

            var smsServiceWrapper = context.GetExtension<ISmsServiceWrapper>();
            if (smsServiceWrapper != null)
            {
                extensions.Add(smsServiceWrapper);
            }

            var configProvider = context.GetExtension<IConfigProvider>();
            if (configProvider != null)
            {
                extensions.Add(configProvider);
            }

            var voiceActions = context.GetExtension<IVoiceActions>();
            if (voiceActions != null)
            {
                extensions.Add(voiceActions);
            }

            var reportingExtension = context.GetExtension<IReportingProvider>();
            if (reportingExtension != null)
            {
                extensions.Add(reportingExtension);
            }
            
            var alarmProvider = context.GetExtension<IAlarmProvider>();
            if (alarmProvider != null)
            {
                extensions.Add(alarmProvider);
            }

            var realtimeProvider = context.GetExtension<IRealtimeProvider>();
            if (realtimeProvider != null)
            {
                extensions.Add(realtimeProvider);
            }

            var workflowProvider = context.GetExtension<IWorkflowProvider>();
            if (workflowProvider != null)
            {
                extensions.Add(workflowProvider);
            }

            var interactiveActions = context.GetExtension<IInteractiveActions>();
            if (interactiveActions != null)
            {
                extensions.Add(interactiveActions);
            }

            var routingActions = context.GetExtension<IRoutingActions>();
            if (routingActions != null)
            {
                extensions.Add(routingActions);
            }

            var conversationRouterExtension = context.GetExtension<IConversationRouterExtension>();
            if (conversationRouterExtension != null)
            {
                extensions.Add(conversationRouterExtension);
            }

            var trackingParticipant = context.GetExtension<ITrackingParticipant>();
            if (trackingParticipant != null)
            {
                extensions.Add(trackingParticipant);
            }

            var workflowInstanceInfo = context.GetExtension<IWorkflowInstanceInfo>();
            if(workflowInstanceInfo != null)
            {
                extensions.Add(workflowInstanceInfo);
            }

            var renvoVikDiagnostics = context.GetExtension<IRenvoVikDiagnostics>();
            if (renvoVikDiagnostics != null)
            {
                extensions.Add(renvoVikDiagnostics);
            }

            return extensions;
        }

        internal string GetSubroutineName(Guid m_workflowID)
        {
            var workflowName = string.Empty;
            // An empty Id returns the empty string without any lookup.
            if (m_workflowID == Guid.Empty)
                return workflowName;

            // This is called at design time by the VWM 10.0 AADesigner.
            // We need to check both Subroutines and CallVariables because VWM 9.2 used to store the subroutine ID as a CallVariable.
            var subroutine = jaltaRen.Configuration.BusinessObjects.LookUpManager.SubroutineAll[m_workflowID];
            if (subroutine != null)
                workflowName = subroutine.Name;

            // Call variables are searched only while no subroutine name was found, so an Id known
            // only as a call variable yields that variable's name.
            if (workflowName == string.Empty)
            {
                var callVariable = jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll[m_workflowID];
                if (callVariable != null)
                    workflowName = callVariable.Name;
            }

            return workflowName;
        }
        #endregion Helpers

        private Subroutine getSubroutine(Guid subroutineId, IMediaRecord mediaRecord, IConfigProvider configProvider)
        {
            // SingleOrDefault returns null when no entity matches and throws if more than one
            // matches the Id.
            var subroutine = configProvider.Subroutines.Query(entities => { return entities.SingleOrDefault(sr => sr.ID.Equals(subroutineId)); } );
            
            if (subroutine != null)
            {
                // A successful direct lookup also stores the name in the backing field.
                mSubroutineName = subroutine.Name;
            }
            else
            {
                var subroutineRefVariable = mediaRecord.GetVariable(subroutineId, false);

                if (subroutineRefVariable != null)
                {
                    // Only a Reference variable is followed: its Guid value is used as the
                    // subroutine Id for a second lookup.
                    if (subroutineRefVariable.VariableType == VariableType.Reference)
                    {
                        var refValue = mediaRecord.GetVariableData<Guid>(subroutineRefVariable);
                        subroutine = configProvider.Subroutines.Query(entities => { return entities.SingleOrDefault(sr => sr.ID.Equals(refValue)); });

                        if (subroutine == null)
                        {
                            // Each failed lookup path logs at Severe level and leaves the result
                            // null.
                            TraceHelper.ConversationLog(this, Level.Severe, mediaRecord, $"{this} - Subroutine Reference Lookup [{subroutineRefVariable}] with Value [{refValue.ToString()}] could not be resolved to a Subroutine");
                        }
                    }
                    else
                    {
                        TraceHelper.ConversationLog(this, Level.Severe, mediaRecord, $"{this} - Subroutine Reference Lookup [{subroutineRefVariable}] is not of type Subroutine");
                    }
                }
                else
                {
                    TraceHelper.ConversationLog(this, Level.Severe, mediaRecord, $"{this} - Subroutine Reference Lookup for ID [{subroutineId}] is NULL");
                }
            }

            // Null here means PerformAction does nothing and BeginExecute leaves
            // InternalSubroutineName unset.
            return subroutine;
        }
    }
}
