using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common.DataContracts;
using jaltaRen.Ivr.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Callback
{
    /// <summary>
    /// The port an outgoing callback is dialled on: it carries the callback request that the
    /// outgoing callflow and its activities read.
    /// </summary>
    public abstract class WFOutboundPort : WFPortBase
    {
        protected WFOutboundPort(IDeviceID deviceID, Extension businessObject, CallbackRequest callbackRequest)
            : base(deviceID, businessObject)
        {
            CallbackRequest = callbackRequest;
        }

        public CallbackRequest CallbackRequest { get; private set; }
    }
}
