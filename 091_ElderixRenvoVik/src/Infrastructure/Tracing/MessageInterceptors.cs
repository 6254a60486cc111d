using MassTransit;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Infrastructure.Tracing
{
    /// <summary>
    /// Traces every message the site's service bus sends or publishes (MassTransitModule adds it to the bus).
    /// </summary>
    public class OutboundMessageInterceptor : IOutboundMessageInterceptor
    {
        public void PreDispatch(ISendContext context)
        {
            Logger.Log(this, Level.Verbose, "[MassTransit] Sending {0} [{1}] to {2}", context.MessageType, context.MessageId, context.DestinationAddress);
        }

        public void PostDispatch(ISendContext context)
        {
            Logger.Log(this, Level.Verbose, "[MassTransit] Sent {0} [{1}]", context.MessageType, context.MessageId);
        }
    }

    /// <summary>
    /// Traces every message the site's service bus hands to its consumers (MassTransitModule adds it to the bus).
    /// </summary>
    public class InboundMessageInterceptor : IInboundMessageInterceptor
    {
        public void PreDispatch(IConsumeContext context)
        {
            Logger.Log(this, Level.Verbose, "[MassTransit] Received {0} [{1}] from {2}", context.MessageType, context.MessageId, context.SourceAddress);
        }

        public void PostDispatch(IConsumeContext context)
        {
            Logger.Log(this, Level.Verbose, "[MassTransit] Consumed {0} [{1}]", context.MessageType, context.MessageId);
        }
    }
}
