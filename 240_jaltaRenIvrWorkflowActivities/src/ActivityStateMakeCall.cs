/*
 * Runs the make-call step of a telephony call flow as one state of an activity state machine.
 * Execute waits briefly for the line to go idle, then resolves and validates the destination. It
 * then sends either a dial-button press or a MAKE_CALL line command and arms the state timeout.
 * ProcessMessage reacts to the line-state responses that follow: it picks the success, busy,
 * invalid-destination or failure child and sets the activity's return code. HandleTimeoutMessage
 * picks the timeout or error child when no decisive response arrives first. Outbound dialer
 * counters are raised along the way for voice ports.
 */
using System;
using System.Linq;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Telephony;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Configuration;

namespace jaltaRen.Ivr.Workflow.Activities
{
    class ActivityStateMakeCall : ActivityStateTelephony
    {
        /// <summary>
        /// Returned by StateIdentifier whatever stateName was passed to the constructors.
        /// </summary>
        const string cStateName = "stMakeCall";

        #region [Constructor(s)]

        /// <summary>
        /// Delegates to the four-argument constructor with a timeout value of 10000.
        /// </summary>
        public ActivityStateMakeCall(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName)
            : this(context, stateMachine, stateName, 10000) { }

        public ActivityStateMakeCall(ActivityExecutionContext context, ActivityStateMachine stateMachine, string stateName, int timeoutValue)
            : base(context, stateName, stateMachine, timeoutValue) { }

        #endregion [Constructor(s)]

        #region [ActivityState Implementation]

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        /// <summary>
        /// Returns the base result with ExecutionSuccess set to false for an invalid destination,
        /// for a line already dialing or talking, or for any exception. It is set to true once a
        /// request has been sent. For any other line state, such as UNKNOWN after the wait, no
        /// request is built and the base result comes back unchanged.
        /// </summary>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult asResult = base.Execute(executionContext);

            try
            {
                // The activity in context is expected to be an ActivityMakeCall. It supplies the
                // destination data, the external-call flag and the return code written on an
                // invalid destination.
                ActivityMakeCall actMakeCall = ActivityHelper.GetActivity<ActivityMakeCall>(executionContext);
                ePrimeLineState linestate = ePrimeLineState.UNKNOWN;

                // Get Lastest Device State
                jaltaRen.Ivr.Common.TelephonyResponse response = WaitForIdleLine(executionContext);

                // linestate stays UNKNOWN unless the wait returns a phone-state response, and that
                // value decides the switch below.
                if (response != null && response is TelephonyResponsePhoneState)
                {
                    TelephonyResponsePhoneState phoneState = (TelephonyResponsePhoneState)response;
                    linestate = phoneState.PhoneState;
                }

                // Load Minet Dialer settings
                bool isMinetDialerEnabled = true;
                // A missing section or any read failure falls back to the dial-button path,
                // because isMinetDialerEnabled starts out true.
                try
                {
                    ConfigurationSectionTelephony telConfigSection = ConfigurationManagerSingleton.GetInstance.GetSection<ConfigurationSectionTelephony>();
                    isMinetDialerEnabled = telConfigSection.MinetDialerEnabled;
                }
                catch (Exception)
                {
                    Logger.Log(Level.WARNING, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                        "Failed to load MinetDialerEnabled setting from app.Config, using defautl value MinetDialerEnabled = True");
                }

                // Executable Request
                TelephonyRequest telRequest = null;

                bool externalCall = actMakeCall.ExternalCall;

                // The activity is also cast to ActivityDecisionAsyncReturnCode to read its Port; a
                // failed cast lands in the outer catch.
                CallControlHelper ccHelper = new CallControlHelper(actMakeCall.Destination, actMakeCall.DestinationRefId, 
                    ((ActivityDecisionAsyncReturnCode)actMakeCall).Port, actMakeCall.DestinationType, externalCall);

                ccHelper.CallflowName = ActivityHelper.RootActivity(executionContext.Activity).Name;
                // The destination is resolved at run time from the activity's settings and the
                // call-flow name set just above. Only this resolved string is validated and
                // dialled.
                String destination = ccHelper.GetDestinationRuntime();

                // An invalid number fails here, before any counter, request or timeout
                // registration.
                if (!TelephonyHelper.IsValidDN(destination))
                {
                    Logger.Log(Level.INFORMATIONAL, TelephonyActivityHelper.GetLoggingToken(executionContext),
                        String.Format("{0} - Invalid Destination: [{1}].", this, destination));

                    actMakeCall.ReturnCode = eActivityReturns.ACTIVITY_INVALID_DESTINATION;
                    asResult.ExecutionSuccess = false;

                    return asResult;
                }

                // Counted only after the destination has passed validation, so an idle line with
                // an invalid number is not counted.
                if (linestate == ePrimeLineState.IDLE)
                {
                    UpdateOutboundDialerPerfCounters(CallbackCounters.NCallPlaceDestFoundAndStateFoundIdle, executionContext);
                }

                switch (linestate)
                {
                    case ePrimeLineState.IDLE:
                        // When enabled (also the default after a config failure), a dial-button
                        // press is sent for the device. When disabled, a MAKE_CALL line command is
                        // sent that also carries this state's ID.
                        if (isMinetDialerEnabled)
                        {
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                String.Format("{0} - MinetDialer is enabled, calling destination [{1}] using MiAUDIO...", this, destination));

                                telRequest = new TelephonyRequestPressDialButton(DeviceID, destination);
                        }
                        else
                        {
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                String.Format("{0} - MinetDialer is disabled, calling destination [{1}] using MiTAI...", this, destination));
                         
                            telRequest = new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.MAKE_CALL, destination);
                        }

                        UpdateOutboundDialerPerfCounters(CallbackCounters.NMakeCallsSent, executionContext);

                        break;
                    // A line already in a call aborts without sending anything; the return code is
                    // not changed here.
                    case ePrimeLineState.DIALING:
                    case ePrimeLineState.TALKING:
                        Logger.Log(Level.WARNING, TelephonyActivityHelper.GetLoggingToken(executionContext),
                            String.Format("{0} - Line State is [{1}]. Aborting Activity.", this, linestate));

                        asResult.ExecutionSuccess = false;

                        return asResult;
                    // Any other state, such as UNKNOWN when the idle wait ended without a
                    // phone-state response, leaves telRequest null, so nothing is sent.
                    default:
                        break;
                }

                if (telRequest != null)
                {
                    // Registered before the command goes out, so the timeout is in place before
                    // any reply to the command can be handled.
                    RegisterForTimeoutEvent(executionContext);

                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(telRequest);

                    asResult.ExecutionSuccess = true;

                    return asResult;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including a failed cast or a null from a helper, ends the state
                // with ExecutionSuccess false and leaves the return code as it was.
                asResult.ExecutionSuccess = false;

                VwmLogWrapper.Log(exc, TelephonyActivityHelper.GetCallRecord(executionContext));

                return asResult;
            }

            // Reached only when no request was built, that is, for a line state other than IDLE,
            // DIALING or TALKING.
            return asResult;
        }

        /// <summary>
        /// Called for each message while the state is active. A next state from the base class
        /// takes priority and skips the line-state handling. A null result means the state stays
        /// active with its timeout still armed.
        /// </summary>
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            IActivityReturnCode actReturnCode = null;
            IActivityAsync actAsync = ActivityHelper.GetActivity<IActivityAsync>(executionContext);

            if (nextState == null)
            {
                // The return code is written only when the async activity also implements
                // IActivityReturnCode. Otherwise the branches still choose a next state but record
                // no code.
                if (actAsync != null && actAsync is IActivityReturnCode)
                {
                    actReturnCode = (IActivityReturnCode)actAsync;
                }


                if (response is jaltaRen.Ivr.Common.Messages.TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                    // Call information carried by any line-state message is merged into the call
                    // record first, whatever the state.
                    if (lineState.CallInfo != null)
                    {
                        CallRecord call = TelephonyActivityHelper.GetCallRecord(executionContext);
                        if (call != null)
                        {
                            call.UpdateVariableData(lineState.CallInfo);
                        }
                    }

                    // While dialing, the <<LastDeviceState>> variable is written twice under the
                    // same name, with DIALING and then IDLE, in that order.
                    if (TelephonyHelper.IsDialing(lineState.LineState))
                    {
                        CallRecord call = TelephonyActivityHelper.GetCallRecord(executionContext);
                        if (call != null)
                        {
                            call.UpdateVariableData("<<LastDeviceState>>", eLineState.DIALING);
                            call.UpdateVariableData("<<LastDeviceState>>", eLineState.IDLE);
                        }
                    }

                    // Only a talking or an error state ends this state. Any other line state, such
                    // as dialing, returns null and keeps waiting.
                    if (TelephonyHelper.IsTalking(lineState.LineState))
                    {
                        UpdateOutboundDialerPerfCounters(CallbackCounters.NMakeCallSucceeded, executionContext);
                        
                        Logger.Log(Level.INFORMATIONAL, TelephonyActivityHelper.GetLoggingToken(executionContext),
                            String.Format("{0} - MakeCall was successfull, LineState is talking.", this));

                        // GetChild may return null when no success branch exists.
                        // UnRegisterFromTimeOut then does nothing and the timeout stays armed.
                        nextState = GetChild(eActivityReturns.ACTIVITY_SUCCESSFULL);
                        if (actReturnCode != null)
                        {
                            actReturnCode.ReturnCode = eActivityReturns.ACTIVITY_SUCCESSFULL;
                        }

                        UnRegisterFromTimeOut(nextState, executionContext);
                    }
                    else if (TelephonyHelper.IsError(lineState.LineState))
                    {
                        // Busy and invalid-destination fall back to the failure child when no
                        // branch exists for their own return code. Other errors go straight to the
                        // failure child with ACTIVITY_ERROR.
                        switch (lineState.LineState)
                        {
                            case eLineState.ERR_INVALID_DESTINATION:

                                Logger.Log(Level.INFORMATIONAL, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                    String.Format("{0} - MakeCall failed. Invalid Destination.", this));

                                nextState = GetChild(eActivityReturns.ACTIVITY_INVALID_DESTINATION);
                                // Example: in a flow with only a failure branch,
                                // ERR_INVALID_DESTINATION is routed there, yet the return code
                                // still reads ACTIVITY_INVALID_DESTINATION.
                                if (nextState == null)
                                {
                                    nextState = GetFailureChild();
                                }

                                if (actReturnCode != null)
                                {
                                    actReturnCode.ReturnCode = eActivityReturns.ACTIVITY_INVALID_DESTINATION;
                                }

                                UpdateOutboundDialerPerfCounters(CallbackCounters.NCallFailedInvalidDest, executionContext);
                                break;

                            case eLineState.ERR_BUSY_DESTINATION:

                                Logger.Log(Level.INFORMATIONAL, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                    String.Format("{0} - MakeCall failed. Busy Destination.", this));

                                nextState = GetChild(eActivityReturns.ACTIVITY_BUSY);
                                if (nextState == null)
                                {
                                    nextState = GetFailureChild();
                                }

                                if (actReturnCode != null)
                                {
                                    actReturnCode.ReturnCode = eActivityReturns.ACTIVITY_BUSY;
                                }

                                UpdateOutboundDialerPerfCounters(CallbackCounters.NCallFailedDestBusy, executionContext);
                                break;
                            default:

                                Logger.Log(Level.INFORMATIONAL, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                    String.Format("{0} - MakeCall failed due to an unexpected error: [{1}].", this, lineState.LineState.ToString()));

                                nextState = GetFailureChild();

                                if (actReturnCode != null)
                                {
                                    actReturnCode.ReturnCode = eActivityReturns.ACTIVITY_ERROR;
                                }

                                UpdateOutboundDialerPerfCounters(CallbackCounters.NCallFailedOtherReason, executionContext);
                                break;
                        }

                        // Called once the next state has been chosen, so the timeout is
                        // unregistered whenever an error branch leaves this state.
                        UnRegisterFromTimeOut(nextState, executionContext);
                    }
                }
            }

            // Runs even when a next state was already chosen, including one from the base class. A
            // failure response overwrites the return code with ACTIVITY_ERROR but leaves the next
            // state as it is.
            if (response is TelephonyResponseFailure)
            {
                if (actAsync != null && actAsync is IActivityReturnCode)
                {
                    actReturnCode = (IActivityReturnCode)actAsync;
                   
                    if (actReturnCode != null)
                    {
                        actReturnCode.ReturnCode = eActivityReturns.ACTIVITY_ERROR;
                    }
                }
            }

            return nextState;
        }

        /// <summary>
        /// Called when the registered timeout fires before a talking or error line state has
        /// arrived. The code is set on executionContext.Activity, not through the IActivityAsync
        /// lookup used in ProcessMessage.
        /// </summary>
        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            if (executionContext.Activity is IActivityReturnCode)
            {
                (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.ACTIVITY_TIMEOUT;
            }
                       
            ActivityStateBase nextState = null;
            
            Logger.Log(Level.INFORMATIONAL, ActivityHelper.GetLoggingToken(executionContext),
                String.Format("{0} - State Timing out...", this));

            nextState = GetChild(eActivityReturns.ACTIVITY_TIMEOUT);
            // Without a timeout branch the error child is used, not GetFailureChild as in
            // ProcessMessage. With neither branch present, null is returned.
            if (nextState == null)
            {
                nextState = GetChild(eActivityReturns.ACTIVITY_ERROR);
            }

            UpdateOutboundDialerPerfCounters(CallbackCounters.NMakeCallTimedOut, executionContext);

            return nextState;
        }

        #endregion

        #region [Utility functions]

        /// <summary>
        /// Polls every 250 ms for up to the rounded-up ComputeWaitCounts(250) attempts, with IDLE
        /// and UNKNOWN as the line-state arguments. A null or non-phone-state response leaves
        /// Execute's linestate at UNKNOWN.
        /// </summary>
        private TelephonyResponse WaitForIdleLine(ActivityExecutionContext executionContext)
        {
            int intervalms = 250;

            double iterations = ComputeWaitCounts(intervalms);

            Logger.Log(Level.Debug, ActivityHelper.GetLoggingToken(executionContext),
                String.Format("{0} - Waiting up to {1}ms to get line state [IDLE].", this, iterations * 100));

            // Ceiling rounds a fractional count up. For example, a Timeout of 5000 gives 20 × 0.3
            // = 6 exactly, while 3000 gives 12 × 0.3 = 3.6, which becomes 4 polls.
            TelephonyResponse response = TelephonyActivityHelper.WaitForLineState(executionContext, intervalms, Convert.ToInt32(System.Math.Ceiling(iterations)), ePrimeLineState.IDLE, ePrimeLineState.UNKNOWN);

            return response;
        }

        /// <summary>
        /// Returns about 30% of the state's Timeout measured in intervals, capped at 40. For
        /// example, Timeout 10000 with interval 250 gives 40 × 0.3 = 12 polls (3000 ms). Timeout
        /// 60000 gives 240 × 0.3 = 72, and since 72 × 250 = 18000 exceeds 10000, the result is 40.
        /// </summary>
        private double ComputeWaitCounts(int interval)
        {
            double counts = (this.Timeout / interval) * 0.3;

            // The cap test multiplies by 250 whatever interval is passed, so it holds the wait to
            // 10000 ms only for the 250 ms interval that WaitForIdleLine uses.
            if ((counts * 250) > 10000)
            {
                counts = 40;
            }

            return counts;
        }

        /// <summary>
        /// Counts only for ports whose extension type is Voice, and only when a
        /// CallbackStatisticService is available in the context. Any exception, such as a missing
        /// port, is logged as a warning and not rethrown, so counting cannot interrupt the call.
        /// </summary>
        private void UpdateOutboundDialerPerfCounters(CallbackCounters counterToUpdate, ActivityExecutionContext context)
        {
            try
            {
                WFPortBase port = TelephonyActivityHelper.GetPort<WFPortBase>(context);


                if (port.BusinessObject.ExtType == ExtensionType.Voice)
                {
                    CallbackStatisticService d = context.GetService<CallbackStatisticService>();

                    if (d != null)
                    {
                        d.Increment(counterToUpdate);
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Log(Level.WARNING, ActivityHelper.GetLoggingToken(context), e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Uses the chosen next state only as a guard: the timeout is unregistered only when a
        /// transition is happening, so a null next state leaves the state waiting under its
        /// timeout.
        /// </summary>
        private void UnRegisterFromTimeOut(ActivityStateBase actStateBase, ActivityExecutionContext executionContext)
        {
            if (actStateBase != null)
            {
                UnregisterForTimeoutEvent(executionContext);

                Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext),
                    "{0} - UnRegisteriing from Timet Out Event...", this);
            }
        }

        #endregion
    }
}
