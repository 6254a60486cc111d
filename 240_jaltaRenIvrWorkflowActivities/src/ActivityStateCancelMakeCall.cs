/*
 * State entered after a failed MakeCall. ActivityStateMachineMakeCall routes here on a line error,
 * general error or timeout. Execute sends one hangup for the port's call. ProcessMessage then
 * waits for confirmation that the line is idle and moves to the child registered for
 * eResultCannotReachDestination, returning null for every other message.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities
{
    class ActivityStateCancelMakeCall : ActivityStateTelephony
    {
        /// <summary>
        /// Identifier that StateIdentifier returns for this state.
        /// </summary>
        private const string cStateName = "stCancelMakeCall";

        public ActivityStateCancelMakeCall(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, string.Empty, stateMachine)
        {
        }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // The base result is returned unchanged; the hangup is a side effect, and any failure
            // in it is only logged.
            ActivityStateExecutionResult result = base.Execute(executionContext);
            IPort port = TelephonyActivityHelper.GetPort<IPort>(executionContext);

            Logger.Log(Level.WARN_2, port.DeviceID.Token, "{0} - MakeCall has failed, attempting to clear line by hanging up the call.", new object[] { this });

            try
            {
                TelephonyRequestLineCommand hangup = TelephonyActivityHelper.GetHangupRequest(executionContext);

                // When no hangup request is available, no command is sent and the reporting call
                // is skipped too.
                if (hangup != null)
                {
                    // Reporting conditions for the port's DN are submitted before the hangup
                    // command is sent.
                    ReportingProviderSingleton.Instance.SubmitAllConditionsOnCallflowHangUp(port.DeviceID.DN);
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(hangup);
                }                
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(Level.ERROR, port.DeviceID.Token, 
                    string.Format("{0} - Error during Hangup. The error was : {1}", this, ex),
                    TelephonyActivityHelper.GetCallRecord(executionContext));
            }
            
            return result;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            // Only messages that the base did not already turn into a transition are examined
            // here.
            if (nextState == null)
            {
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                    // Line states are tested with TelephonyHelper.IsIdle, while phone states below
                    // are compared with IDLE directly; both lead to the same child.
                    if (TelephonyHelper.IsIdle(lineState.LineState))
                    {
                        Logger.Log(Level.DEBUG,
                                    TelephonyActivityHelper.GetLoggingToken(executionContext),
                                    "{0} - Successfully cleared the line.", new object[] { this });

                        nextState = GetChild(eActivityReturns.eResultCannotReachDestination);
                    }

                }
                else if (response is TelephonyResponsePhoneState)
                {
                    TelephonyResponsePhoneState phoneState = (TelephonyResponsePhoneState)response;

                    if (phoneState.PhoneState == ePrimeLineState.IDLE)
                    {
                        Logger.Log(Level.DEBUG,
                            TelephonyActivityHelper.GetLoggingToken(executionContext),
                            "{0} - Successfully cleared the line.", new object[] { this });

                        nextState = GetChild(eActivityReturns.eResultCannotReachDestination);
                    }
                }

            }

            return nextState;
        }
    }
}
