using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common.DataContracts;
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
    }
}
