using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Callback
{
    /// <summary>
    /// The callback side of a running call flow: the callback request that its outbound port
    /// dials for.
    /// </summary>
    public static class CallbackHelper
    {
        /// <summary>
        /// The request of the call's outbound port; null when the call is on another kind of port.
        /// </summary>
        public static CallbackRequest GetCallbackRequest(ActivityExecutionContext context)
        {
            WFOutboundPort port = context.GetPort<WFOutboundPort>();
            return port == null ? null : port.CallbackRequest;
        }

        /// <summary>
        /// Why the call to the agent's side of a callback did not go through, from the port's
        /// last answer: a busy or invalid destination, a failure of the network or the PBX;
        /// anything else (no answer, no state) is taken as the agent not answering.
        /// </summary>
        public static CallbackRequestReason GetReasonForMakeCall(object response)
        {
            TelephonyResponseLineState lineState = response as TelephonyResponseLineState;
            if (lineState != null)
            {
                switch (lineState.LineState)
                {
                    case eLineState.ERR_BUSY_DESTINATION:
                        return CallbackRequestReason.Requeued_Busy_Agent;
                    case eLineState.ERR_INVALID_DESTINATION:
                        return CallbackRequestReason.Completed_Invalid_Destination_Agent;
                    case eLineState.ERR_NETWORK:
                    case eLineState.ERR_OUTOFORDER:
                    case eLineState.ERROR:
                        return CallbackRequestReason.Requeued_Fail_PBX;
                }
            }
            return CallbackRequestReason.Requeued_NoAnswer_Agent;
        }
    }
}
