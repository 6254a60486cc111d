// Stand-in for MassTransit 2.x: the bus and endpoint interfaces, as the program's own
// IServiceBus wrappers (ServiceBusHolder, NullServiceBus) implement them.
using System;
using MassTransit.Diagnostics.Introspection;
using MassTransit.Pipeline;
using MassTransit.Serialization;
using MassTransit.Transports;

namespace MassTransit
{
    public interface IServiceBus : IDisposable
    {
        IEndpoint Endpoint { get; }
        IInboundMessagePipeline InboundPipeline { get; }
        IOutboundMessagePipeline OutboundPipeline { get; }
        IServiceBus ControlBus { get; }
        IEndpointCache EndpointCache { get; }
        TimeSpan ShutdownTimeout { get; set; }

        void Inspect(DiagnosticsProbe probe);
        IEndpoint GetEndpoint(Uri address);

        void Publish<T>(T message) where T : class;
        void Publish<T>(T message, Action<IPublishContext<T>> contextCallback) where T : class;
        void Publish(object message);
        void Publish(object message, Type messageType);
        void Publish(object message, Action<IPublishContext> contextCallback);
        void Publish(object message, Type messageType, Action<IPublishContext> contextCallback);
        void Publish<T>(object values) where T : class;
        void Publish<T>(object values, Action<IPublishContext<T>> contextCallback) where T : class;

        UnsubscribeAction Configure(Func<IInboundPipelineConfigurator, UnsubscribeAction> configure);
        IBusService GetService(Type type);
        bool TryGetService(Type type, out IBusService result);
    }

    public interface IEndpoint : IDisposable
    {
        IEndpointAddress Address { get; }
        IInboundTransport InboundTransport { get; }
        IOutboundTransport OutboundTransport { get; }
        IOutboundTransport ErrorTransport { get; }
        IMessageSerializer Serializer { get; }

        void Send<T>(ISendContext<T> context) where T : class;
        void Send<T>(T message) where T : class;
        void Send<T>(T message, Action<ISendContext<T>> contextCallback) where T : class;
        void Send(object message);
        void Send(object message, Type messageType);
        void Send(object message, Action<ISendContext> contextCallback);
        void Send(object message, Type messageType, Action<ISendContext> contextCallback);
        void Send<T>(object values) where T : class;
        void Send<T>(object values, Action<ISendContext<T>> contextCallback) where T : class;
        void Receive(Func<IReceiveContext, Action<IReceiveContext>> receiver, TimeSpan timeout);
    }
}

namespace MassTransit.Transports
{
    public interface ITransport : IDisposable
    {
        IEndpointAddress Address { get; }
    }

    public interface IInboundTransport : ITransport
    {
    }

    public interface IOutboundTransport : ITransport
    {
    }
}

namespace MassTransit.Serialization
{
    public interface IMessageSerializer
    {
        string ContentType { get; }
    }

    /// <summary>The bus hands messages over in memory; this names the format that was chosen.</summary>
    public class JsonMessageSerializer : IMessageSerializer
    {
        public string ContentType => "application/vnd.masstransit+json";
    }
}

namespace MassTransit.Diagnostics.Introspection
{
    /// <summary>Collects name/value pairs that the bus reports about itself.</summary>
    public interface DiagnosticsProbe
    {
        void Add(string key, object value);
    }

    /// <summary>A probe that keeps what the bus reported; its text is one "key: value" line an entry.</summary>
    public class InMemoryDiagnosticsProbe : DiagnosticsProbe
    {
        private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> mEntries =
            new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>();

        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>> Entries
        {
            get { return mEntries; }
        }

        public void Add(string key, object value)
        {
            mEntries.Add(new System.Collections.Generic.KeyValuePair<string, object>(key, value));
        }

        public override string ToString()
        {
            var text = new System.Text.StringBuilder();
            foreach (var entry in mEntries)
                text.Append(entry.Key).Append(": ").Append(entry.Value).AppendLine();
            return text.ToString();
        }
    }
}

namespace MassTransit
{
    using MassTransit.Diagnostics.Introspection;

    public static class DiagnosticsExtensions
    {
        /// <summary>Asks the bus to report itself (IServiceBus.Inspect) into a new in-memory probe.</summary>
        public static DiagnosticsProbe Probe(this IServiceBus bus)
        {
            var probe = new InMemoryDiagnosticsProbe();
            bus.Inspect(probe);
            return probe;
        }
    }
}

// Namespaces the parts name in a using directive without using a type from them.
