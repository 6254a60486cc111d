using System;
using System.Activities;
using System.Activities.Tracking;
using System.Threading;

using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Media;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;

using static Elderix.Routing.Workflow.Activities.Base.TraceHelper;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract partial class RoutingActivity
    {
        #region Execution

        /// <summary>
        /// When implemented in a derived class, performs the execution
        /// of the native activity.
        /// </summary>
        /// <param name="context">The execution context under which the
        /// activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Base behaviour runs before the call check, so it happens even when the workflow is
            // then terminated.
            base.Execute(context);

            // If the workitem is a voice call... we want to check if the call is still connected before we continue...
            var mediaRecord = MediaRecord.Get(context);
            var mediaActions = context.GetExtension<IVoiceActions>();

            // Only overflow work items get the live-call check; other workflow types skip straight
            // to tracking.
            if(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>") == WorkflowType.Overflow)
            {
                try
                {
                    // The check applies only when the voice extension is the VoiceMediaProvider
                    // implementation; any other IVoiceActions is not checked.
                    if (mediaActions != null && mediaActions is global::Elderix.Routing.Common.MediaProviders.VoiceMediaProvider)
                    {
                        (mediaActions as global::Elderix.Routing.Common.MediaProviders.VoiceMediaProvider).CheckAndGetCallSession(mediaRecord);
                    }
                }
                catch (MediaProviderInvalidCallSessionException mpce)
                {
                    // A dropped call is expected here, so it is logged at Info rather than as an
                    // error.
                    Logger.Log(Level.Info, $"Terminating MediaWorkflow - {mpce.Message}");
                    // Halt the rest of the workflow we need to escape....
                    TerminateWorkflow(context, mpce.Message);
                    // Returning after termination stops tracking and the Now update from running
                    // for a call that no longer exists.
                    return;
                }
            }

            // Put in a Track to see if this is necessary; with a CustomTrackingRecord
            var record = new CustomTrackingRecord("RoutingActivityExecuting")
            {
                Data =
                {
                    { "ConversationId", MediaRecord.Get(context).GetVariableData<string>("<<GlobalCallId>>") },
                    { "Id", this.Id },
                    { "SystemName", this.SystemName },
                }
            };

            // Failure to stamp <<Now>> is logged and ignored so the activity still tracks and
            // continues.
            try
            {
                MediaRecord.Get(context).UpdateVariableData("<<Now>>", DateTime.Now, false);
            }
            catch (Exception ex)
            {
                TraceHelper.ConversationLog(this, Level.Info, MediaRecord.Get(context), 
                    "TODO: Fix this with setup of media record... Error during MediaRecord.Get(context).UpdateVariableData(SystemVariableConstants.Now, DateTime.Now); ???? ", 
                    ex.Message);
            }

            // Tracking is emitted last, after the Now variable update has been attempted.
            context.Track(record);
        }

        /// <summary>
        /// Returning null means no asynchronous work is started by this base class.
        /// </summary>
        protected override IAsyncResult BeginExecute(NativeActivityContext context, AsyncCallback callback, object state)
        {
            return null;
        }

        protected override void EndExecute(NativeActivityContext context, IAsyncResult result)
        {
        }

        /// <summary>
        /// Schedules the next action.
        /// </summary>
        /// <param name="context">The context.</param>
        protected virtual void ScheduleNextAction(NativeActivityContext context)
        {
            // Reporting Hook...
            if (SuccessBranch.Handler != null)
            {
                // Reporting is optional; when the extension is absent the success branch is still
                // scheduled.
                var reportingProvider = context.GetExtension<IReportingProvider>();
                if (reportingProvider != null)
                {
                    // Casts the handler to Branch, so the success handler must be a Branch or this
                    // throws InvalidCastException.
                    reportingProvider.ConditionBranchResult(
                        context.WorkflowInstanceId
                        , MediaRecord.Get(context)
                        , SuccessBranch.Handler.DisplayName
                        , ((Branch)SuccessBranch.Handler).SystemName
                        , SuccessBranch.Handler.DisplayName
                        , false
                        , this.DisplayName
                        , SystemName);

                    reportingProvider.SetConditionRepeat(MediaRecord.Get(context), ((Branch)SuccessBranch.Handler).DisplayName, ((Branch)SuccessBranch.Handler).SystemName);
                }
               
                // Scheduled only when a handler exists; with no handler the activity completes
                // without running a branch.
                context.ScheduleAction(SuccessBranch, OnChildActionCompleted, OnChildActionFaulted);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Called when [child action completed].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="completed">The completed.</param>
        protected virtual void OnChildActionCompleted(NativeActivityContext context, ActivityInstance completed)
        {
            // Reporting Hook...
            var reportingProvider = context.GetExtension<IReportingProvider>();
            // Both completion and fault report the same "Exiting" entry, so reports cannot tell
            // the two apart.
            if (reportingProvider != null)
            {
                reportingProvider.SubmitConditionReportData(
                    context.WorkflowInstanceId,
                    MediaRecord.Get(context),
                    $"{((Branch)SuccessBranch.Handler).DisplayName}-{((Branch)SuccessBranch.Handler).SystemName} - Exiting",
                    ((Branch)SuccessBranch.Handler).DisplayName,
                    ((Branch)SuccessBranch.Handler).SystemName
                );
            }
        }

        /// <summary>
        /// Called when [child action faulted].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="faulted">The faulted.</param>
        protected virtual void OnChildActionFaulted(NativeActivityContext context, Exception exception, ActivityInstance faulted)
        {
            // Reporting Hook...
            var reportingProvider = context.GetExtension<IReportingProvider>();
            // The exception is not recorded in the report and is not marked handled here.
            if (reportingProvider != null)
            {
                reportingProvider.SubmitConditionReportData(
                    context.WorkflowInstanceId,
                    MediaRecord.Get(context),
                    $"{((Branch)SuccessBranch.Handler).DisplayName}-{((Branch)SuccessBranch.Handler).SystemName} - Exiting",
                    ((Branch)SuccessBranch.Handler).DisplayName,
                    ((Branch)SuccessBranch.Handler).SystemName
                );
            }
        }

        #endregion

        #region Metadata Caching

        /// <summary>
        /// When implemented in a derived class, gets the set of delegates that represent any child activities of a native activity.
        /// </summary>
        /// <param name="metadata">The metadata to cache for this activity.</param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // get the core.
            base.CacheMetadata(metadata);

            // Bind Our Variables
            var mediaRecordRuntimeArg = new RuntimeArgument("MediaRecord", typeof(IMediaRecord), ArgumentDirection.In, true);
            // Timeout is optional, unlike MediaRecord, which is bound as required.
            var timeoutRuntimeArg = new RuntimeArgument("Timeout", typeof(int), ArgumentDirection.In);
            
            metadata.Bind(MediaRecord, mediaRecordRuntimeArg);
            // Timeout is not declared in the shown files and must exist on the class for this to
            // compile.
            metadata.Bind(Timeout, timeoutRuntimeArg);

            // cache the arguments.
            metadata.AddArgument(mediaRecordRuntimeArg);
            metadata.AddArgument(timeoutRuntimeArg);

            // add our delegates
            metadata.AddDelegate(SuccessBranch);
            // All four branches are registered so the runtime can schedule any of them from
            // derived activities.
            metadata.AddDelegate(TimeoutBranch);
            metadata.AddDelegate(FailureBranch);
            metadata.AddDelegate(InvalidBranch);
        }

        /// <summary>
        /// Binds and registers in one step, for derived activities adding their own arguments.
        /// </summary>
        protected void BindArgument(NativeActivityMetadata metadata, RuntimeArgument runtimeArg, Argument inArg)
        {
            metadata.Bind(inArg, runtimeArg);
            metadata.AddArgument(runtimeArg);
        }
        #endregion

        /// <summary>
        /// Sets the specified field when the new value differs from the current one.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="field">The property's associated field.</param>
        /// <param name="value">The new value for the field.</param>
        /// <param name="propertyName">The name of the property.</param>
        protected void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Uses object.Equals, so value types are boxed and null on both sides counts as equal.
            if (!Equals(field, value))
            {
                field = value;
            }
        }

        #region InStance Store Values

       
        /// <summary>
        /// Called on a GoTo to a menu or digit-collection activity: either clears its repeat state,
        /// or counts the visit and hangs up when the visit count exceeds MaxGoToHits.
        /// </summary>
        public virtual void EvaluateResetInternalStateOnTargetActivity(Activity targetActivity, NativeActivityContext context, IBookmarkIndex bookmarkIndex, bool resetRepeatCount)
        {
            try
            {
                // if resetCount is set to true then it will reset the status hitcount value of the appropriate casting in stance store target activity.
                if (resetRepeatCount)
                {
                    // Cast to menu activity and reset hitcounts.
                    if (targetActivity is MenuActivity)
                    {
                        var menuActivity = targetActivity as MenuActivity;
                        // Other target types are ignored in both the reset and the counting paths.
                        TraceHelper.ConversationLog(this, Level.Debug, MediaRecord.Get(context), "{0} - ResetRepeatCount Value is [{1}] - Resetting InternalStates for TargetActivity: [{2}].", this, resetRepeatCount, menuActivity.DisplayName);
                        menuActivity.ResetInternalStateValues(MediaRecord.Get(context));
                    }
                    else if (targetActivity is CollectDigitsActivity)
                    {
                        // Cast to CollectDigitsActivity and reset hitcounts.
                        var collectDigitsActivity = targetActivity as CollectDigitsActivity;
                        TraceHelper.ConversationLog(this, Level.Debug, MediaRecord.Get(context), "{0} - ResetRepeatCount Value is [{1}] - Resetting InternalStates for TargetActivity: [{2}].", this, resetRepeatCount, collectDigitsActivity.DisplayName);
                        collectDigitsActivity.ResetInternalStateValues(MediaRecord.Get(context));
                    }
                }
                else
                {
                    // If resetCount is set to false, check if hit count value is greater then configured value MaxGoToHits.
                    if ((targetActivity is MenuActivity && MediaRecord.Get(context).GetActivityHitCountData(((MenuActivity)targetActivity).ID) > Settings.Default.MaxGoToHits) ||
                        (targetActivity is CollectDigitsActivity && MediaRecord.Get(context).GetActivityHitCountData(((CollectDigitsActivity)targetActivity).ID) > Settings.Default.MaxGoToHits))
                    {
                        // The limit is strictly greater than MaxGoToHits; e.g. with 5, the sixth
                        // counted visit is allowed and the alarm trips on the next call.
                        var mediaRecord = MediaRecord.Get(context);
                        var callActions = context.GetExtension<IInteractiveActions>();
                        var alarmProvider = context.GetExtension<global::Elderix.Routing.Common.IAlarmProvider>();
                        var nodeId = mediaRecord.GetVariableData<string>("<<NodeId>>");
                        var workflowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>");
                        // The alarm provider is fetched without a null check; if absent the
                        // exception is caught and logged below and no hang-up happens.
                        alarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, $"Node: [{nodeId}], WorkflowName: [{workflowName}], ActivityName: [{((RoutingActivity)targetActivity).SystemName}]", null);
                        ((RoutingActivity)targetActivity).mAlarmRaised = true;

                        // based on the menu or collect digit it will mHitCount value and reset the  activity hitcount variables.
                        if (targetActivity is MenuActivity)
                        {
                            // store the mHitCount value to mHitCount variable before reseting hit count variable for that menu in instance store.
                            mHitCount = mediaRecord.GetActivityHitCountData(((MenuActivity)targetActivity).ID);
                            ((MenuActivity)targetActivity).ResetMenuActivityHitCount(((MenuActivity)targetActivity).ID, mediaRecord);
                        }
                        else
                        {
                            // store the mHitCount value to mHitCount variable before reseting hit count variable for that CollectDigit in instance store.
                            mHitCount = mediaRecord.GetActivityHitCountData(((CollectDigitsActivity)targetActivity).ID);
                            ((CollectDigitsActivity)targetActivity).ResetCollectDigitActivityHitCount(((CollectDigitsActivity)targetActivity).ID, mediaRecord);
                        }

                        // Logged before mHitCount is cleared, so the message carries the count
                        // that tripped the limit.
                        TraceHelper.ConversationLog(this, Level.Debug, MediaRecord.Get(context), "{0} - Reset Repeat Count isn't set and GoTo HitCount [{1}] has exceeded then MaxGoToHits [{2}]. Performing HangUp.", this, mHitCount, Settings.Default.MaxGoToHits);
                        // reset the hit count value to 0 before sending it to terminate workflow.
                        mHitCount = 0;

                        // if call is connected terminate active call and terminate the workflow.
                        if (callActions != null)
                        {
                            // Hang-up runs on a separate thread so the workflow thread can
                            // terminate without waiting up to the 10000 timeout value.
                            Thread thr = new Thread(() => { callActions.HangUp(mediaRecord, 10000); }); thr.Start();
                        }

                        // Returning after this call keeps the counting block below from running
                        // for the same target.
                        TerminateWorkflow(context, "HitCount is greater then configured value.");
                        return;
                    }

                    // if bookmarkIndex is not null then update the hit count and increment the attempts of the target activity.
                    if (bookmarkIndex != null)
                    {
                        // based on the menu or collect digit it will perform appropriate actions.
                        if (targetActivity is MenuActivity)
                        {
                            // Every counted visit increments the hit count; invalid attempts rise
                            // only when the bookmark is not the menu's timeout handler.
                            var menuActivity = targetActivity as MenuActivity;
                            menuActivity.IncrementMenuActivityHitCount(menuActivity.ID, MediaRecord.Get(context));
                            
                            // Reference comparison: a bookmark index that is the timeout handler
                            // counts as a timeout, anything else as an invalid entry.
                            if ((object)bookmarkIndex != menuActivity.TimeoutBranch.Handler)
                            {
                                // if the bookmark isn't the timeout branch then increment invalidcount.
                                menuActivity.IncrementInvalidAttempts(MediaRecord.Get(context));
                            }
                        }
                        else if (targetActivity is CollectDigitsActivity)
                        {
                            (targetActivity as CollectDigitsActivity).IncrementCollectDigitActivityHitCount((targetActivity as CollectDigitsActivity).ID, MediaRecord.Get(context));
                            (targetActivity as CollectDigitsActivity).IncrementRetryAttempts(MediaRecord.Get(context));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // All failures are logged and swallowed, so a GoTo never faults the workflow from
                // here.
                TraceHelper.ConversationLog(this, MediaRecord.Get(context), err, false);
            }
        }
        #endregion
        #endregion
    }
}
