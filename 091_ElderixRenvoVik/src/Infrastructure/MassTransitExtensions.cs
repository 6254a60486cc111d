/*
 * Lets a bus configuration register an outbound message interceptor, which is attached to the
 * outbound pipeline of the bus once that bus has been created.
 */
using MassTransit;
using MassTransit.BusConfigurators;
using MassTransit.Pipeline.Configuration;

namespace Elderix.RenvoVik.Infrastructure
{
    public static class MassTransitExtensions
    {
        public static void AddOutboundInterceptor(this ServiceBusConfigurator configurator, IOutboundMessageInterceptor interceptor)
        {
            var builderConfigurator = new PostCreateBusBuilderConfigurator(bus =>
            {
                // Wraps the created bus's outbound pipeline so the interceptor sees outgoing
                // messages.
                var cfg = new OutboundMessageInterceptorConfigurator(bus.OutboundPipeline);
                cfg.Create(interceptor);
            });

            configurator.AddBusConfigurator(builderConfigurator);
        }
    }

}
