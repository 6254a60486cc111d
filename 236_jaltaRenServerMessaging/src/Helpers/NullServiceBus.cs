/*
 * Implements the MassTransit bus, bus-service and endpoint contracts with members that accept
 * every call and do nothing. Each Publish and Send overload drops its message, and Dispose,
 * Inspect, Start and Stop are empty. Lookups never return null: GetEndpoint returns a new
 * NullEndpoint and GetService a new NullBusService on each call, so callers can chain calls on the
 * results without null checks. The properties with private setters are not assigned anywhere here,
 * so they read as null; ShutdownTimeout keeps whatever value was last set.
 */
using MassTransit;
using System;
using MassTransit.Diagnostics.Introspection;
using MassTransit.Pipeline;

namespace jaltaRen.Server.Messaging.Helpers
{
    public class NullServiceBus : IServiceBus
    {
        public void Dispose()
        {
        }

        public void Inspect(DiagnosticsProbe probe)
        {
        }

        public IEndpoint GetEndpoint(Uri address)
        {
            // A new instance for every call, whatever the address, null included; nothing is
            // cached or looked up.
            return new NullEndpoint();
        }

        public void Publish<T>(T message) where T : class
        {
        }

        public void Publish<T>(T message, Action<IPublishContext<T>> contextCallback) where T : class
        {
        }

        public void Publish(object message)
        {
        }

        public void Publish(object message, Type messageType)
        {
        }

        public void Publish(object message, Action<IPublishContext> contextCallback)
        {
        }

        public void Publish(object message, Type messageType, Action<IPublishContext> contextCallback)
        {
        }

        public void Publish<T>(object values) where T : class
        {
        }

        public void Publish<T>(object values, Action<IPublishContext<T>> contextCallback) where T : class
        {
        }

        public UnsubscribeAction Configure(Func<IInboundPipelineConfigurator, UnsubscribeAction> configure)
        {
            // The private static Configure method group converts to UnsubscribeAction, so the
            // caller gets a delegate that does nothing and returns true; the configure callback
            // passed in is never invoked.
            return Configure;
        }

        public IBusService GetService(Type type)
        {
            return new NullBusService();
        }

        public bool TryGetService(Type type, out IBusService result)
        {
            // Reports success for any type, null included, so code that branches on the result
            // always takes the found-service path with a service whose methods do nothing.
            result = new NullBusService();
            return true;
        }

        public IEndpoint Endpoint { get; private set; }

        public IInboundMessagePipeline InboundPipeline { get; private set; }

        public IOutboundMessagePipeline OutboundPipeline { get; private set; }

        public IServiceBus ControlBus { get; private set; }

        public IEndpointCache EndpointCache { get; private set; }
       
        public TimeSpan ShutdownTimeout { get; set; }

        /// <summary>
        /// Has the UnsubscribeAction shape so the public Configure can hand it out as the
        /// unsubscribe delegate; calling it has no side effect.
        /// </summary>
        private static bool Configure()
        {
            return true;
        }
    }

    public class NullBusService : IBusService
    {
        public void Dispose()
        {
        }

        public void Start(IServiceBus bus)
        {
        }

        public void Stop()
        {
        }
    }

    public class NullEndpoint : IEndpoint
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Each Send overload drops its message; no serializer or transport is touched, and each of
        /// those properties stays null.
        /// </summary>
        public void Send<T>(ISendContext<T> context) where T : class
        {
        }

        public void Send<T>(T message) where T : class
        {
        }

        public void Send<T>(T message, Action<ISendContext<T>> contextCallback) where T : class
        {
        }

        public void Send(object message)
        {
        }

        public void Send(object message, Type messageType)
        {
        }

        public void Send(object message, Action<ISendContext> contextCallback)
        {
        }

        public void Send(object message, Type messageType, Action<ISendContext> contextCallback)
        {
        }

        public void Send<T>(object values) where T : class
        {
        }

        public void Send<T>(object values, Action<ISendContext<T>> contextCallback) where T : class
        {
        }

        /// <summary>
        /// Returns at once without calling receiver and without waiting out the timeout.
        /// </summary>
        public void Receive(Func<IReceiveContext, Action<IReceiveContext>> receiver, TimeSpan timeout)
        {
        }

        public IEndpointAddress Address { get; private set; }

        public global::MassTransit.Transports.IInboundTransport InboundTransport { get; private set; }

        public global::MassTransit.Transports.IOutboundTransport OutboundTransport { get; private set; }

        public global::MassTransit.Transports.IOutboundTransport ErrorTransport { get; private set; }

        public global::MassTransit.Serialization.IMessageSerializer Serializer { get; private set; }
    }
}
