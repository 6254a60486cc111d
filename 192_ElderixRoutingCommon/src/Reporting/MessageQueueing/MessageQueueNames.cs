/*
 * Maps each message queue value to its queue name through a StringValue attribute.
 */
namespace Elderix.Routing.Common.Reporting.MessageQueueing
{
    using jaltaRen.Framework.Common;

    public enum MessageQueueNames
    {
        [StringValue("RoutingMediaQueue")] RoutingMedia,
        [StringValue("CallbackRequestQueue")] CallbackRequest
    }
}
