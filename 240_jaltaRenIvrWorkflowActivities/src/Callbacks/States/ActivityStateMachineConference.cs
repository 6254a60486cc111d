/*
 * Builds the call flow for connecting a callback client into a conference. It returns the entry
 * state of a graph of play, bridge, hold-swap, complete, cancel and hang-up states, linked by
 * eActivityReturns outcomes. The happy path runs pre-connect prompt, bridge to the destination,
 * client greeting, an optional hold-swap with music, then complete conference and end. Most
 * failure outcomes funnel into one shared cancel state, whose CancelConferenceAction updates and
 * saves the callback request. The cancel state then plays a failure prompt before ending or
 * hanging up.
 */
namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    using System;
    using System.Workflow.ComponentModel;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Ivr.Common;
    using jaltaRen.Workflow.Telephony;
    using jaltaRen.Workflow.Telephony.Activities;

    /// <summary>
    /// Entry point specific to this implementation. It has the timeout value already built in.
    /// </summary>
    internal class ActivityStateMachineConference : jaltaRen.Workflow.Telephony.Activities.ActivityStateMachineTelephony
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateMachineConference"/> class.
        /// </summary>
        public ActivityStateMachineConference()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateMachineConference" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public ActivityStateMachineConference(ActivityExecutionContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Builds the state tree for this instance.
        /// </summary>
        /// <param name="context">The execution context.</param>
        /// <returns>Return the entry point of the State Machine </returns>
        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            // Stays null when the activity, its DeviceID or its CallbackPlan is missing, so the
            // caller then receives a null entry state; the timing log still runs.
            ActivityStateBase root = null;

            // Start time for the elapsed-seconds figure logged at the end of the method.
            DateTime processTime = DateTime.Now;

            ActivityConference activity = ActivityHelper.GetActivity<ActivityConference>(context);
            // All later steps read CallbackPlan members, so the tree is only built when the plan
            // and device are both present.
            if (activity != null && activity.DeviceID != null && activity.CallbackPlan != null)
            {
                ////
                //// Play AgentPreConnectPrompt
                ////
                root = new ActivityStatePlay(
                    context,
                    this,
                    "ClientGreeting",
                    activity.CallbackPlan.AgentPreConnectPromptId,
                    100);
                ////
                //// Cancel conference
                ////
                ActivityStateCancelConference activityStateCancelConference = new ActivityStateCancelConference(
                    context,
                    this,
                    CancelConferenceAction);
                ////
                //// BridgingState.
                ////
                ActivityStateBridgeConference activityStateBridgeConferenceConfirm = new ActivityStateBridgeConference(
                    context,
                    this,
                    activity.Destination,
                    Convert.ToInt32(activity.CallbackPlan.NoAnswerTimeoutClient.TotalMilliseconds));

                ////
                //// Complete conference
                ////
                ActivityStateCompleteConference activityStateCompleteConference = new ActivityStateCompleteConference(context, this);

                ////
                //// HangUP:
                ////
                ActivityStateHangup activityStateHangup = new ActivityStateHangup(context, this);

                ////
                //// Client greeting
                ////
                ActivityStatePlay activityStateClientGreeting =
                    new ActivityStatePlay(
                        context,
                        this,
                        activity.CallbackPlan.ClientGreetingPromptId,
                        activity.LanguageType);

                ////
                //// Client failure
                ////
                ActivityStatePlay activityStateRetryToAgent =
                    new ActivityStatePlay(context, this, activity.CallbackPlan.ClientFailurePromptId);

                // A successful pre-connect prompt moves on to bridging the destination. The
                // bridge's no-answer timeout is the plan's NoAnswerTimeoutClient converted to
                // whole milliseconds, so 30 seconds becomes 30000.
                root.SetChild(activityStateBridgeConferenceConfirm, eActivityReturns.TRUE);

                ////
                //// Play Client Greeting
                ////
                activityStateBridgeConferenceConfirm.SetChild(activityStateClientGreeting, eActivityReturns.TRUE);

                //// To swap out of hold we will play a music then get out of the music state by 
                //// Calling an async activity this activity will create a new async complete state, that 
                //// will take us back to the machine waiting for the response.
                if (activity.CallbackPlan.AgentConnectionPromptId != Guid.Empty)
                {
                    // Only built when an agent-connection prompt is configured. After the
                    // greeting, this state's TRUE or FALSE outcome leads to the music prompt, and
                    // its TIMEOUT leads to cancelling.
                    ActvityStateSwapHold actvityStateSwapHold = new ActvityStateSwapHold(
                        context,
                        this,
                        10000);

                    // Either outcome of this music prompt goes to completing the conference, so
                    // the music never ends the call by itself.
                    ActivityStatePlay activityStatePlayMusic = new ActivityStatePlay(
                        context,
                        this,
                        activity.CallbackPlan.AgentConnectionPromptId);

                    activityStateClientGreeting.SetChild(
                        actvityStateSwapHold,
                        eActivityReturns.TRUE);
                    actvityStateSwapHold.SetChild(
                        activityStatePlayMusic,
                        eActivityReturns.TRUE,
                        eActivityReturns.FALSE);
                    actvityStateSwapHold.SetChild(
                        activityStateCancelConference,
                        eActivityReturns.TIMEOUT);
                    activityStatePlayMusic.SetChild(
                        activityStateCompleteConference,
                        eActivityReturns.TRUE,
                        eActivityReturns.FALSE);
                }
                else
                {
                    // Without an agent-connection prompt, the greeting goes straight to completing
                    // the conference.
                    activityStateClientGreeting.SetChild(activityStateCompleteConference, eActivityReturns.TRUE);
                }

                // Every bridge failure (disconnect, no answer, false or timeout) shares the one
                // cancel state, so each one runs CancelConferenceAction once.
                activityStateBridgeConferenceConfirm.SetChild(
                    activityStateCancelConference,
                    eActivityReturns.DISCONNECT,
                    eActivityReturns.NOANSWER,
                    eActivityReturns.FALSE,
                    eActivityReturns.TIMEOUT);

                ActivityStatePlay activityStateGoodbye =
                    new ActivityStatePlay(
                        context,
                        this,
                        SystemCallbackPromptsConstants.CallbackPlanClientFailurePrompt.ID);
                // If the pre-connect prompt ends in DISCONNECT, the system failure prompt plays
                // first, and all of its outcomes then reach the cancel state.
                root.SetChild(activityStateGoodbye, eActivityReturns.DISCONNECT);

                activityStateGoodbye.SetChild(activityStateCancelConference, eActivityReturns.TRUE,
                    eActivityReturns.FALSE,
                    eActivityReturns.TIMEOUT);

                // FALSE from the first prompt cancels the conference. TIMEOUT skips the cancel
                // action and hangs up directly.
                root.SetChild(activityStateCancelConference, eActivityReturns.FALSE);
                root.SetChild(activityStateHangup, eActivityReturns.TIMEOUT);
                // If completing the conference times out, the plan's client-failure prompt plays,
                // and its outcomes are routed to cancel or end.
                activityStateCompleteConference.SetChild(activityStateRetryToAgent, eActivityReturns.TIMEOUT);
                activityStateRetryToAgent.SetChild(activityStateCancelConference,
                    eActivityReturns.TIMEOUT,
                    eActivityReturns.TRUE,
                    eActivityReturns.FALSE);

                // Completing the conference successfully is the one path that ends the machine
                // without cancelling.
                activityStateCompleteConference.SetChild(ActivityStateEnd.Instance, eActivityReturns.TRUE);

                ActivityStatePlay activityStateCancelFailure =
                    new ActivityStatePlay(context, this, activity.CallbackPlan.ClientFailurePromptId);
                // After cancelling, the client-failure prompt is played whether the cancel
                // returned TRUE or FALSE; only a cancel TIMEOUT hangs up at once.
                activityStateCancelConference.SetChild(activityStateCancelFailure, eActivityReturns.TRUE, eActivityReturns.FALSE);
                activityStateCancelConference.SetChild(activityStateHangup, eActivityReturns.TIMEOUT);
                // A failure prompt that plays through ends the machine; a failed or timed-out
                // prompt hangs up instead.
                activityStateCancelFailure.SetChild(ActivityStateEnd.Instance, eActivityReturns.TRUE);
                activityStateCancelFailure.SetChild(activityStateHangup, eActivityReturns.FALSE, eActivityReturns.TIMEOUT);

                activityStateRetryToAgent.SetChild(ActivityStateEnd.Instance, eActivityReturns.TRUE);
            }

            // Logged on every call, including when the guard failed and null is returned.
            Logger.Log(Level.Performance, LoggingTokens.Performance, string.Format("{0} - PERFORMANCE - Completed Building State Tree in {1}s", this, (DateTime.Now.Subtract(processTime).TotalSeconds)), new object[0]);
            return root;
        }

        /// <summary>
        /// To cancel a conference
        /// </summary>
        /// <param name="executionContext">current execution context</param>
        private void CancelConferenceAction(ActivityExecutionContext executionContext)
        {
            // The callback request is reached through the workflow's root activity, which this
            // code expects to be an OutgoingCallback.
            OutgoingCallback outgoinActivity = ActivityHelper.RootActivity(executionContext.Activity) as OutgoingCallback;
            // The attempt limit is reloaded from the stored callback plan by the request's
            // FKCallbackPlan, not taken from the activity's in-memory plan.
            int maxAttempts = jaltaRen.Configuration.BusinessObjects.Entity<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks.CallbackPlan>.GetByID(outgoinActivity.CallbackRequest.FKCallbackPlan).NumberAttemptToContactClient;
            jaltaRen.IQInterfaces.IDeviceID devicID = TelephonyActivityHelper.GetDeviceId(executionContext);
            if (devicID != null)
            {
                // Reports the transfer only when a device id is available; the status update below
                // runs either way.
                jaltaRen.Workflow.Reporting.ReportingProviderSingleton.Instance.CallTransferred(devicID.DN, false);
            }
                    
            // For example, with NumberAttemptToContactClient 3, a request with 3 attempted client
            // calls is cancelled as exceeded, while one with 2 is marked Failed.
            if (outgoinActivity.CallbackRequest.AttemptedCallsClient >= maxAttempts)
            {
                Logger.Log(Level.Warning, TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken, string.Format("{0} - The maximum number of attempts to the client have exceeded the limit of {1}", this, maxAttempts), new object[0]);
                outgoinActivity.CallbackRequest.Status = CallbackRequestStatus.CANCELED;
                outgoinActivity.CallbackRequest.Reason = CallbackRequestReason.Completed_Fail_Exceeded_Client_Attempts;
                jaltaRen.Workflow.Reporting.ReportingProviderSingleton.Instance.SetCallbackMaxRetriesExceeded(outgoinActivity.Port.DeviceID.DN);
            }
            else if (outgoinActivity.CallbackRequest.Status != CallbackRequestStatus.CANCELED)
            {
                // A request that is already CANCELED keeps its status and reason instead of being
                // downgraded to Failed.
                outgoinActivity.CallbackRequest.Status = CallbackRequestStatus.Failed;
                outgoinActivity.CallbackRequest.Reason = CallbackRequestReason.FAIL;
            }

            // Saved on every path, so the reporting calls and the status change are always
            // followed by persisting the request.
            Callback.CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(outgoinActivity.CallbackRequest, executionContext);
        }
    }
}
