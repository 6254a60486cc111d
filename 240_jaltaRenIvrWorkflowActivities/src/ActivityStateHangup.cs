/*
 * Runs the hang-up state of a telephony workflow state machine. Execute first runs the base
 * state's setup, then builds a hang-up command for the call and sends it through the shared
 * telephony service manager. Any exception is logged against the call record rather than escaping.
 * ProcessMessage gives the base class first choice of the next state and moves to the Exit child
 * only once the line reports idle.
 */
using System;
using System.Workflow.ComponentModel;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{    
    public class ActivityStateHangup : ActivityStateTelephony
    {
        private const string cStateName = "stHangup";

        public ActivityStateHangup(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, string.Empty, stateMachine, 10000)
        {

        }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // The base result is captured before the hang-up is attempted and returned unchanged,
            // so a failed or skipped hang-up does not change what the state machine receives.
            ActivityStateExecutionResult result = base.Execute(executionContext);
            try
            {
                TelephonyRequestLineCommand hangupRequest = TelephonyActivityHelper.GetHangupRequest(executionContext);

                if (hangupRequest != null)
                {
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(hangupRequest);
                }
            }
            catch (Exception exError) { VwmLogWrapper.Log(exError, TelephonyActivityHelper.GetCallRecord(executionContext)); }

            return result;
        }


        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase base_activityState = base.ProcessMessage(executionContext, response);
            // Null from the base means it chose no next state; a null result from this method
            // keeps the machine waiting in this state.
            if (base_activityState == null)
            {
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState responseLineState = (TelephonyResponseLineState)response;
                    if (TelephonyHelper.IsIdle(responseLineState.LineState))
                    {
                        base_activityState = base.GetChild(eActivityReturns.Exit); ;
                    }
                }
            }

            return base_activityState;
        }
    }
}
