using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Workflow.Telephony
{
    /// <summary>
    /// The port of a call that came in: the incoming callflows run on it.
    /// </summary>
    public abstract class WFInboundPort : WFPortBase
    {
        protected WFInboundPort(IDeviceID deviceID, Extension businessObject)
            : base(deviceID, businessObject)
        {
        }
    }
}
