using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Workflow.Runtime.Configuration;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Workflow.Telephony;
using StateMachineWorkflow = System.Workflow.Activities.StateMachineWorkflowActivity;
using jaltaRen.Configuration.BusinessObjects.Enums;



namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Activity Designed to encapsulate the semantics associated with
    /// Answering a call
    /// </summary>
    [ToolboxBitmap(typeof(ActivityAnswer), "Resources.answer32x32.png")]
    [ToolboxItem(typeof(ActivityAnswerToolboxItem))]
    [Designer(typeof(ActivityAnswerDesigner))]
    [WorkflowSupported(
        WorkflowType.Incoming, 
        WorkflowType.AdjunctRoutePoint, 
        WorkflowType.AdjunctVDN)]
    [ActivityToolboxName("ActivityAnswer")]
    public class ActivityAnswer : ActivityAsyncTelephony
    {
        /// <summary>
        /// Determines whether we have effectively tried to answer 
        /// or answer hard of the current port.
        /// </summary>
        private bool m_timeoutAnswerAttempted;

        /// <summary>
        /// Determines whether we did an answer or an answer hard.
        /// </summary>
        private bool m_timeoutAnswerHardHangUp;

        /// <summary>
        /// Default Constructor of ActivityAnswer.
        /// </summary>
        public ActivityAnswer()
            : base()
        {

        }

        /// <summary>
        /// Final initialization after construction
        /// </summary>
        /// <param name="provider"></param>
        protected override void Initialize(IServiceProvider provider)
        {
            // The base initialization runs first so the handler below is built on a fully
            // initialized activity. The answer-attempt flag is cleared here so every execution of
            // this activity starts with one forced hard answer still available to HandleTimeout.
            base.Initialize(provider);
            m_timeoutAnswerAttempted = false;
            // The provider is passed on as an ActivityExecutionContext; if the provider is some
            // other kind of service provider, the handler receives null.
            this.Handler =
                new jaltaRen.Workflow.Telephony.Activities.HandlerActivityAsyncTelephony(provider as ActivityExecutionContext);
        }

        /// <summary>
        /// Invoked on filter of activity interface for an On Node
        /// to perform its task. Built for extra security in telephony systems.
        /// Override for detailed detail control.
        /// </summary>
        /// <param name="executionContext">Standard workflow execution context.</param>
        /// <returns></returns>
        public override bool PerformTask(ActivityExecutionContext executionContext)
        {
            // The base result is only a starting value. Each branch of the switch below sets its
            // own outcome, and the catch block sets it to false.
            bool wasSuccessful = base.PerformTask(executionContext);

            try
            {
                // The line state is polled in 250 ms steps. The number of polls is derived from
                // Timeout. With the toolbox default of 4000 ms, that is 4000 / 250 = 16 polls, so
                // the wait stays within the activity's own timeout.
                int threshHold = 250;
                double iterations = (this.Timeout / threshHold);
                Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                    string.Format("{0} - Waiting up to {1}ms to get line state [RINGING].", this, (100 * iterations)));
                // Waiting for either Ringing or CallHold means the wait also ends early when the
                // call is already connected, and not only when it is still alerting.
                TelephonyResponse currentResponse = 
                    TelephonyActivityHelper.WaitForLineState(executionContext, 
                    threshHold, Convert.ToInt32(System.Math.Ceiling(iterations)), 
                    ePrimeLineState.RINGING, ePrimeLineState.HOLDING);

                // Unknown stays in place when the wait returns nothing or returns a response that
                // is not a phone state. That case falls to the default branch and the answer is
                // skipped.
                ePrimeLineState currentState = ePrimeLineState.UNKNOWN;
                if (currentResponse != null && currentResponse is TelephonyResponsePhoneState)
                {
                    TelephonyResponsePhoneState response = (TelephonyResponsePhoneState)currentResponse;
                    currentState = response.PhoneState;
                }
                
                TelephonyRequestLineCommand request = null;
                // Only a ringing line is sent an Answer command. A held call counts as already
                // answered and succeeds without a command. Every other state fails without
                // touching the line.
                switch (currentState)
                {
                    case ePrimeLineState.RINGING:
                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                            string.Format("{0} - Line is {1}, answering Call.", this, currentState));
                        request = 
                            new TelephonyRequestLineCommand(this.ID, this.DeviceID, eLineCommand.ANSWER);
                        break;
                    case ePrimeLineState.HOLDING:
                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                            string.Format("{0} - Line State is [{1}]. Ignoring Answer we are already talking.", 
                            this, currentState));
                        wasSuccessful = true;
                        break;
                    default:
                        Logger.Log(Level.Warn, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                            string.Format("{0} - Line State is [{1}]. Ignoring Answer.", 
                            this, currentState));
                        wasSuccessful = false;
                        break;
                }

                // The request is non-null only in the Ringing case, so the command and the
                // wait-time counter are both limited to calls that were actually alerting.
                if (request != null)
                {
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);

                    // Success here means the command was issued. Confirmation that the line is
                    // talking arrives later through ProcessTaskEvent.
                    wasSuccessful = true;

                    // Counter failures are caught separately so a performance-counter problem
                    // cannot turn an answer that was already issued into a failure.
                    try
                    {
                        using (CounterHelper<MessagingCounters> counters =
                            PerformanceHelper.CreateCounterHelper<MessagingCounters>())
                        {
                            // Adds the number of whole seconds between call initiation and this
                            // answer. For example, 12.8 s since CallInitiatedAt adds 12, because
                            // the cast to long truncates.
                            counters.IncrementBy(MessagingCounters.CumulativeCallWaitingTime,
                                (long)(DateTime.Now.Subtract(TelephonyActivityHelper.GetCallRecord(executionContext).CallInitiatedAt).TotalSeconds));
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error,
                            this.Port.LoggingToken,
                            "[{0}] - An error occurred updating performance counters.  {1}",
                            this, ex);
                    }

                }
            }
            catch (Exception exception)
            {
                wasSuccessful = false;
                VwmLogWrapper.Log(Level.Error, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                    string.Format("{0} - Error occured while trying to answer call. The error was : {1}", this, exception), 
                    TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return wasSuccessful;

        }

        /// <summary>
        /// Invoked when a task (such as Answer, Hangup, Transfer, etc) has completed.
        /// Provides sniffing and pruning of events to determine if the request is still
        /// valid (such as ringing == connected).
        /// </summary>
        /// <param name="response">Response or event signaled by an external source.</param>
        /// <param name="context">Default Context.</param>
        /// <returns></returns>
        public override ActivityExecutionResult ProcessTaskEvent(object response, ActivityExecutionContext context)
        {
            // by default all unknown frameworg responses are true (aka there wasn't a handler for this response type)
            ActivityExecutionResult result = base.ProcessTaskEvent(response, context);

            // Any exception is logged and the base result is returned unchanged, so a malformed
            // event cannot fault the workflow from this method.
            try
            {

                // Events are inspected only when the base handler has not already reported
                // success. A success from the base is never downgraded.
                if (result != ActivityExecutionResult.Succeeded)
                {
                    if (response is TelephonyResponseLineState)
                    {
                        // line state
                        TelephonyResponseLineState state = ((TelephonyResponseLineState)response);
                        // A line-state event counts as answered as soon as the helper reports the
                        // line as talking.
                        if (TelephonyHelper.IsTalking(state.LineState))
                        {
                            result = ActivityExecutionResult.Succeeded;
                        }
                    }
                    else if (response is TelephonyResponsePhoneState)
                    {
                        // phone state
                        TelephonyResponsePhoneState state = ((TelephonyResponsePhoneState)response);
                        switch (state.PhoneState)
                        {
                            // CallHold is treated the same as Talking, which matches PerformTask's
                            // treatment of a held call as already answered.
                            case ePrimeLineState.HOLDING:
                            case ePrimeLineState.TALKING:
                                result = ActivityExecutionResult.Succeeded;
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                VwmLogWrapper.Log(Level.Error, DeviceID.Token, exception.ToString(), TelephonyActivityHelper.GetCallRecord(context));
            }

            return result;
        }

        /// <summary>
        /// Handles default timeout routines to perform to ensure the call is answered appropiately.
        /// Attempts to correct previous instances such as a Associate Call to attempt to clear the alerting
        /// device.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override ActivityExecutionResult HandleTimeout(ActivityExecutionContext context)
        {
            ActivityExecutionResult result = base.HandleTimeout(context);
            // The forced hard answer is tried only once per execution. After that, later timeouts
            // only check the outcome.
            if (!m_timeoutAnswerAttempted)
            {
                // If the port is already talking by the time the timeout fires, the answer landed
                // late and the activity succeeds without a retry.
                if (!TelephonyActivityHelper.IsPortTalking(this.DeviceID))
                {
                    Logger.Log(Level.Warn, TelephonyActivityHelper.GetLoggingToken(context), 
                        string.Format("{0} - Timed out... Forcing Hard Answer.", this));

                    TelephonyRequestLineCommand command = 
                        new TelephonyRequestLineCommand(this.ID, this.DeviceID, eLineCommand.ANSWER_HARD);

                    // The timeout is registered again before the hard answer is sent, so another
                    // timeout will fire to check its result.
                    context.GetService<ActivityTimeoutService>().Register(context, this);
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(command);

                    // Both flags are set so the next timeout takes the verification branch below
                    // instead of issuing a second hard answer.
                    m_timeoutAnswerAttempted = true;
                    m_timeoutAnswerHardHangUp = true;

                    // None keeps the activity running and waiting for either an event or the
                    // timeout that was just registered.
                    result = ActivityExecutionResult.None;
                }
                else
                {
                    result = ActivityExecutionResult.Succeeded;
                }
            }
            else if (m_timeoutAnswerHardHangUp)
            {
                // checks for satisfaction for Success (CallHold) or go to Ringing anotherway.
                TelephonyResponsePhoneState state = 
                    TelephonyActivityHelper.WaitForLineState(context, threshHold: 250, iterations: 8,
                    lineStates: new ePrimeLineState[] { ePrimeLineState.RINGING, ePrimeLineState.HOLDING }) 
                    as TelephonyResponsePhoneState;
                
                // The line still ringing after the hard answer means it did not take. The call is
                // then dialled to the enterprise's default destination, if one is configured.
                if (state != null && state.PhoneState == ePrimeLineState.RINGING)
                {
                    string destination = jaltaRen.Configuration.BusinessObjects.Enterprise.Get().GetVWMDefaultDestinationDialable();
                    // With no default destination configured, result keeps the value returned by
                    // the base HandleTimeout.
                    if (!string.IsNullOrEmpty(destination))
                    {
                        Logger.Log(Level.Warn, TelephonyActivityHelper.GetLoggingToken(context), 
                            string.Format("{0} - Timed out and hard answer failed so dialing default destination {1}, Line State is RINGING", 
                            this, destination));

                        TelephonyRequestLineCommand command = 
                            new TelephonyRequestLineCommand(this.ID, this.DeviceID, eLineCommand.MAKE_CALL, destination, 0);
                        TelephonyServiceManagerSingleton.Instance.ExecuteCommand(command);
                        result = ActivityExecutionResult.Succeeded;
                    }
                }
                else if (state != null && (state.PhoneState == ePrimeLineState.HOLDING || 
                    state.PhoneState == ePrimeLineState.TALKING))
                {
                    Logger.Log(Level.Warn, TelephonyActivityHelper.GetLoggingToken(context), 
                        string.Format("{0} - Hard Answer Successfull", this));
                    result = ActivityExecutionResult.Succeeded;
                }
                else
                {
                    // An empty wait, or any state other than Ringing, CallHold or Talking, faults
                    // the activity.
                    result = ActivityExecutionResult.Faulted;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// A custom toolbox item class for the designer.
    /// </summary>
    [Serializable]
    public class ActivityAnswerToolboxItem : System.Workflow.ComponentModel.Design.ActivityToolboxItem
    {
        /// <summary>
        /// Public constructor for the activity toolbox item.
        /// </summary>
        /// <param name="type">The type of the activity.</param>
        public ActivityAnswerToolboxItem(Type type) : base(type) { }

        /// <summary>
        /// Private constructor for the activity toolbox item.
        /// </summary>
        /// <param name="si">SerializationInfo class instance.</param>
        /// <param name="context">StreamingContext class instance.</param>
        private ActivityAnswerToolboxItem(System.Runtime.Serialization.SerializationInfo si,
            System.Runtime.Serialization.StreamingContext context) { Deserialize(si, context); }

        /// <summary>
        /// An overridden method that is responsible for creating the 
        /// components for the activity toolbox item.
        /// </summary>
        /// <param name="designerHost">IDesignerHost class instance.</param>
        /// <returns>Type is array.</returns>
        protected override System.ComponentModel.IComponent[] CreateComponentsCore(System.ComponentModel.Design.IDesignerHost designerHost)
        {
            ActivityAnswer answerActivity = new ActivityAnswer();
            answerActivity.FriendlyName = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.AnswerFriendlyName;
            answerActivity.Description = jaltaRen.Ivr.Workflow.Activities.Properties.Resource.AnswerDescription;
            // Toolbox default of 4000 ms, which gives PerformTask 16 polls of 250 ms.
            answerActivity.Timeout = 4000;
            return new IComponent[] { answerActivity };
        }
    }

    /// <summary>
    /// A custom designer class for the answer activity designer.
    /// </summary>
    [ActivityDesignerThemeAttribute(typeof(ActivityCallControlTheme))]
    public class ActivityAnswerDesigner : ActivityBaseDesigner
    {
        /// <summary>
        /// An overridden initialize method for the activity designer.
        /// </summary>
        /// <param name="activity">Activity class instance.</param>
        protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
        {
            base.Initialize(activity);
            SetImage(Properties.Resource.answer32x32);
        }

        /// <summary>
        /// An overridden pre filter properties method for the activity designer.
        /// </summary>
        /// <param name="properties">IDictionary interface instance.</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Renames and orders the property-grid categories, with the activity-specific category
            // first.
            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>> {
                                                                                new KeyValuePair<string, string>("Activity", Properties.Resource.CategoryAnswer),
                                                                                new KeyValuePair<string, string>("Misc", Properties.Resource.CategoryMisc),
                                                                                new KeyValuePair<string, string>("Auditing", Properties.Resource.CategoryAuditing),
                                                                                });
        }
    }
}
