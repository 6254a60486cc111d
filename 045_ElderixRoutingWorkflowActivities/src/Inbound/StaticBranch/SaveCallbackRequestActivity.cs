/*
 * Builds a callback request from the current call's variables, submits it through the reporting
 * provider, and continues on the success or failure branch. Execute first chooses the reason: the
 * configured one, or an outside-hours reason when the call carries a one-shot override flag. It
 * then assigns a fresh callback reference id when needed and generates the request with
 * CallBackHelper. A pending off-board hold-position-in-queue conversation switches the request
 * type to hold position in queue. Execute waits for the submission; afterwards it sets the
 * submitted flag on the call and on the routed conversation's media record.
 * GetBookmarkableChildren and Resume let a bookmark re-run Execute or continue inside one of the
 * branches.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SaveCallbackRequestActivity : ReportableActivity, IBookmarkIndex
    {
        #region Properties

        /// <summary>
        /// Reason is registered as an implementation variable in CacheMetadata, so the configured
        /// reason is stored per workflow instance each time Execute runs.
        /// </summary>
        private Variable<CallbackRequestReason> Reason { get; set; }

        [Category("Options")]
        [GlobalizedProperty("CallbackReasonCode", Name = "Text_CallbackReasonCode",
                            Description = "Desc_CallbackReasonCode",
                            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public CallbackRequestReason CallbackRequestReason { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        /// <summary>
        /// These reasons always get a new callback reference id in Execute; any other reason gets
        /// one only when the call has none yet.
        /// </summary>
        private static readonly List<CallbackRequestReason> NewReasons =
            new List<CallbackRequestReason>
                {
                    CallbackRequestReason.CallbackFromAutomation,
                    CallbackRequestReason.CallbackFromOffHoursVoicemail,
                    CallbackRequestReason.HoldPositionInQueue,
                    CallbackRequestReason.Callback
                };

        #endregion

        #region Constructor

        public SaveCallbackRequestActivity()
        {
            CallbackRequestReason = default(CallbackRequestReason);
            Reason = new Variable<CallbackRequestReason>();
        }

        #endregion

        #region Public Methods

        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            // Child branch activities plus the success and failure handlers that are bookmarkable
            // are gathered, so a bookmark set inside any of them can be located on resume.
            var children = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            if (SuccessBranch.Handler is IBookmarkable)
            {
                children.Add(SuccessBranch.Handler as IBookmarkable);
            }
            if (FailureBranch.Handler is IBookmarkable)
            {
                children.Add(FailureBranch.Handler as IBookmarkable);
            }

            return children;
        }

        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            // A bookmark equal to this activity's own re-runs Execute from the start. A bookmark
            // held by a child or by a branch handler schedules that child or branch. Any other
            // bookmark throws.
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                IBookmarkable bookmarkable = this[bookmark];
                if (ChildBranches.Contains(bookmarkable as Activity))
                    ScheduleNextActivity(bookmarkable as Activity, context);
                else if (this[bookmark] == SuccessBranch.Handler)
                    ScheduleNextAction(SuccessBranch, context);
                else if (this[bookmark] == TimeoutBranch.Handler)
                    ScheduleNextAction(TimeoutBranch, context);
                else if (this[bookmark] == InvalidBranch.Handler)
                    ScheduleNextAction(InvalidBranch, context);
                else if (this[bookmark] == FailureBranch.Handler)
                    ScheduleNextAction(FailureBranch, context);
            }
            else
                throw new InvalidOperationException("Unable to Resume Bookmark");
        }

        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);
            var mediaRecord = MediaRecord.Get(context);
            var reportingProvider = context.GetExtension<global::Elderix.Routing.Common.Reporting.IReportingProvider>();
            var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();

            // Set Variable for access in Generate
            Reason.Set(context, CallbackRequestReason);
            // The override flag wins over the configured reason: when
            // "CallbackQueueClosedOverrideReason" is true, the reason becomes
            // OutsideOperatingHoursAndNoAfterHoursPath whatever CallbackRequestReason holds.
            CallbackRequestReason callbackRequestReason = mediaRecord.GetVariableData<bool>("CallbackQueueClosedOverrideReason") ? CallbackRequestReason.OutsideOperatingHoursAndNoAfterHoursPath : CallbackRequestReason;

            if (mediaRecord.GetVariableData<bool>("CallbackQueueClosedOverrideReason"))
            {
                Log(context, Level.Warning, string.Format("Queue is currently outside scheduled business hours. Override reason with [{0}] ..", callbackRequestReason));
                // The flag is cleared after use, so a later callback on the same call falls back
                // to the configured reason.
                mediaRecord.UpdateVariableData("CallbackQueueClosedOverrideReason", false, false);
            }

            // With reason Callback, a new Guid replaces any existing reference id. With
            // AbandonReject, an existing id is kept and a new one is made only if the current one
            // is Guid.Empty.
            if (NewReasons.Contains(callbackRequestReason) || (mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") == Guid.Empty))
                mediaRecord.UpdateVariableData("<<CallbackReferenceId>>", Guid.NewGuid(), false);

            Log(context, Level.Info, "Generating callback request...");
            var callbackRequest = CallBackHelper.GenerateRequest(mediaRecord, configProvider, callbackRequestReason);

            var conversationRouterExtension = context.GetExtension<global::Elderix.Routing.Common.WorkflowExtensions.IConversationRouterExtension>();
            var globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            // When the router extension is not registered, the null-conditional leaves the
            // conversation null and the type change below is skipped.
            var hpiqCallbackConversation = conversationRouterExtension?.GetConversation(globalCallId);

            // The request type is rewritten only when isOffBoardHPiQRecordPending confirms the
            // off-board waiting state, and the reason on the request stays as generated.
            if(hpiqCallbackConversation != null && isOffBoardHPiQRecordPending(mediaRecord, hpiqCallbackConversation.HPiQState, callbackRequest))
            {
                callbackRequest.Type = (int)CallbackType.Holdpositioninqueue;
            }
            Log(context, Level.Info, $"Submitting callback request {callbackRequest}");

            // An AbandonReject reason is also marked on the reporting side before submission, so
            // it is recorded even if the submission then fails.
            if (callbackRequestReason == CallbackRequestReason.AbandonReject)
            {
                reportingProvider.SetIsCallbackRejected(MediaRecord.Get(context), (int)callbackRequestReason);
            }

            try
            {
                // calling synchronous method. using wait can potentially block for long duration. Callback activity (WFM) may change later on.
                reportingProvider.SubmitCallbackRequest(callbackRequest)
                                 .ContinueWith(c =>
                                 {
                                     // Errors inside the task are logged and rethrown so they reach
                                     // the catch below and the call takes FailureBranch. A
                                     // MassTransit request timeout only means the response came
                                     // late; it is logged as a warning and the call goes on.
                                     if (c.Exception != null)
                                     {
                                         if (c.Exception.InnerException is MassTransit.Exceptions.RequestTimeoutException)
                                         {
                                             Log(context, Level.Warning, $"Timeout receiving MassTransit response message for Callback request with pkey {callbackRequest.Pkey}");
                                             return;
                                         }
                                         else
                                         {
                                             Log(context, Level.Error, $"Error in publishing callback request with pkey {callbackRequest.Pkey} through MassTransit. Error Message [{c.Exception.InnerException.Message}]");
                                             // Rethrowing faults the continuation task, so Wait
                                             // throws an AggregateException wrapping this error,
                                             // and ex.Message in the catch is that wrapper's
                                             // message.
                                             throw c.Exception.InnerException;
                                         }
                                     }
                                 }).Wait();

                // This line is reached after a successful submission and also after a MassTransit
                // timeout, so in both cases the call is flagged as submitted and takes
                // SuccessBranch.
                mediaRecord.UpdateVariableData("<<CallbackWasSubmitted>>", true, false);

                var conversationRouter = context.GetExtension<global::Elderix.Routing.Common.WorkflowExtensions.IConversationRouterExtension>();
                if (conversationRouter != null)
                {
                    var conversationid = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                    var conversation = conversationRouter.GetConversation(conversationid);
                    // The conversation's copy of the media record is updated separately, so both
                    // records carry the submitted flag.
                    if (conversation?.MediaRecord != null)
                    {
                        conversation.MediaRecord.UpdateVariableData("<<CallbackWasSubmitted>>", true, false);
                    }
                }

                ScheduleNextAction(SuccessBranch, context);
            }
            catch (Exception ex)
            {
                Log(context, Level.Error, $"Failed to submit callback request with pkey {callbackRequest.Pkey}. Error message [{ex.Message}]");
                // Any failure, including one from the generation steps inside this try or from
                // updating variables, sends the call to FailureBranch.
                ScheduleNextAction(FailureBranch, context);
            }
        }

        /// <summary>
        /// The parameterless overload does nothing, because Execute and Resume schedule the
        /// branches explicitly.
        /// </summary>
        protected override void ScheduleNextAction(NativeActivityContext context)
        {
        }


        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Registering Reason as an implementation variable is required before Reason.Set can
            // be used in Execute, because the workflow runtime rejects access to undeclared
            // variables.
            metadata.AddImplementationVariable(Reason);
        }

        /// <summary>
        /// Returns true only when four conditions all hold: the call is on an off-board platform,
        /// the request reason is HoldPositionInQueue, the state is OffBoardHPiQWaiting and the
        /// current workflow type is HPiQ. Any exception while reading variables is logged and
        /// yields false, so the request type then stays as generated.
        /// </summary>
        private bool isOffBoardHPiQRecordPending(IMediaRecord mediaRecord, global::Elderix.Routing.Common.WorkflowExtensions.HoldPositionInQueueState hpiqState, tblAction_VWM_CallbackRequest callBackRequest)
        {
            try
            {
                if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.OffBoard &&
                    callBackRequest.Reason == CallbackRequestReason.HoldPositionInQueue)
                {
                    var currentWorkflow = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                    if (hpiqState == global::Elderix.Routing.Common.WorkflowExtensions.HoldPositionInQueueState.OffBoardHPiQWaiting && currentWorkflow == WorkflowType.HPiQ)
                    {
                        Logger.Log(Level.Info, "{0} - HPiQSipTrace - isOffBoardHPiQRecordPending - Flagged as HPiQ Record - ConversationID: [{1}] - HPiQState: [{2}] - cbPkey: [{3}]", this, callBackRequest.GlobalCallId, hpiqState, callBackRequest.Pkey);
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }
        #endregion
    }
}
