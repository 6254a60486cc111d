// Stand-in for MassTransit 2.x: an in-process service bus. Each bus receives from its own
// address (ReceiveFrom) on its own worker threads. Publish reaches every bus of the same network
// in this process that has a subscription for the message's type (or one of its base types or
// interfaces), as the MSMQ subscription service would arrange; Send goes to the queue at the
// address, which keeps what arrives until a bus receives from it. Messages are handed over as the
// objects themselves, with their headers (request id, response address, ...) beside them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using MassTransit.Diagnostics.Introspection;
using MassTransit.Logging;
using MassTransit.Pipeline;
using MassTransit.Serialization;
using MassTransit.Transports;

namespace MassTransit
{
    /// <summary>A message on its way, with its headers.</summary>
    internal class Envelope
    {
        public object Message;
        public Type MessageType;
        public string MessageId = Guid.NewGuid().ToString();
        public string RequestId, ConversationId, CorrelationId, Network;
        public Uri SourceAddress, DestinationAddress, ResponseAddress, FaultAddress;
        public DateTime? ExpirationTime;
        public int RetryCount;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public Envelope CopyTo(Uri destination)
        {
            var e = (Envelope)MemberwiseClone();
            e.DestinationAddress = destination;
            e.Headers = new Dictionary<string, string>(Headers);
            return e;
        }
    }

    /// <summary>The headers of one message, as read by consumers and set by senders.</summary>
    internal class MessageContext<T> : IConsumeContext<T>, IPublishContext<T>, IReceiveContext where T : class
    {
        internal readonly Envelope Envelope;
        readonly ServiceBus mBus;
        internal readonly List<Action> NoSubscriberActions = new List<Action>();
        internal readonly List<Action<IEndpointAddress>> SubscriberActions = new List<Action<IEndpointAddress>>();

        internal MessageContext(ServiceBus bus, Envelope envelope)
        {
            mBus = bus;
            Envelope = envelope;
        }

        public T Message => (T)Envelope.Message;
        public string MessageId => Envelope.MessageId;
        public string MessageType => Envelope.MessageType.FullName;
        public string ContentType => new JsonMessageSerializer().ContentType;
        public string RequestId => Envelope.RequestId;
        public string ConversationId => Envelope.ConversationId;
        public string CorrelationId => Envelope.CorrelationId;
        public Uri SourceAddress => Envelope.SourceAddress;
        public Uri InputAddress => mBus?.Endpoint.Address.Uri;
        public Uri DestinationAddress => Envelope.DestinationAddress;
        public Uri ResponseAddress => Envelope.ResponseAddress;
        public Uri FaultAddress => Envelope.FaultAddress;
        public string Network => Envelope.Network;
        public DateTime? ExpirationTime => Envelope.ExpirationTime;
        public int RetryCount => Envelope.RetryCount;
        public IDictionary<string, string> Headers => Envelope.Headers;
        public Type DeclaringMessageType => typeof(T);

        public IServiceBus Bus => mBus;
        public IEndpoint Endpoint => mBus?.Endpoint;

        public bool IsContextAvailable(Type messageType) => messageType.IsInstanceOfType(Envelope.Message);

        public bool TryGetContext<TOther>(out IConsumeContext<TOther> context) where TOther : class
        {
            context = Envelope.Message is TOther ? new MessageContext<TOther>(mBus, Envelope) : null;
            return context != null;
        }

        /// <summary>
        /// Sends the response to the requester's address with the request's id, or publishes it
        /// when the message named no response address.
        /// </summary>
        public void Respond<TResponse>(TResponse message, Action<ISendContext<TResponse>> contextCallback) where TResponse : class
        {
            Action<ISendContext<TResponse>> callback = c =>
            {
                c.SetRequestId(RequestId);
                c.SetConversationId(ConversationId);
                contextCallback?.Invoke(c);
            };
            if (ResponseAddress != null)
                mBus.GetEndpoint(ResponseAddress).Send(message, callback);
            else
                mBus.Publish(message, c => callback(c));
        }

        /// <summary>Puts the message back at the end of this bus's queue.</summary>
        public void RetryLater()
        {
            var again = Envelope.CopyTo(Envelope.DestinationAddress);
            again.RetryCount++;
            InProcessNetwork.Queue(mBus.Endpoint.Address.Uri).Add(again);
        }

        public void GenerateFault(Exception ex) { mBus.SendFault(Envelope, ex); }

        public void SetMessageId(string value) { Envelope.MessageId = value; }
        public void SetRequestId(string value) { Envelope.RequestId = value; }
        public void SetConversationId(string value) { Envelope.ConversationId = value; }
        public void SetCorrelationId(string value) { Envelope.CorrelationId = value; }
        public void SetSourceAddress(Uri uri) { Envelope.SourceAddress = uri; }
        public void SetDestinationAddress(Uri uri) { Envelope.DestinationAddress = uri; }
        public void SetResponseAddress(Uri uri) { Envelope.ResponseAddress = uri; }
        public void SetFaultAddress(Uri uri) { Envelope.FaultAddress = uri; }
        public void SetNetwork(string network) { Envelope.Network = network; }
        public void SetExpirationTime(DateTime value) { Envelope.ExpirationTime = value; }
        public void SetRetryCount(int retryCount) { Envelope.RetryCount = retryCount; }
        public void SetHeader(string key, string value) { Envelope.Headers[key] = value; }
        public void IfNoSubscribers(Action action) { NoSubscriberActions.Add(action); }
        public void ForEachSubscriber(Action<IEndpointAddress> action) { SubscriberActions.Add(action); }
    }

    public class EndpointAddress : IEndpointAddress
    {
        public EndpointAddress(Uri uri) { Uri = uri; }
        public EndpointAddress(string uri) : this(new Uri(uri)) { }
        public Uri Uri { get; }
        public bool IsLocal => Uri.IsLoopback || string.Equals(Uri.Host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        public bool IsTransactional => false;
        public override string ToString() => Uri.ToString();
    }

    /// <summary>The queues and buses of this process, keyed by address.</summary>
    internal static class InProcessNetwork
    {
        static readonly ConcurrentDictionary<string, BlockingCollection<Envelope>> sQueues =
            new ConcurrentDictionary<string, BlockingCollection<Envelope>>();
        static readonly List<ServiceBus> sBuses = new List<ServiceBus>();

        /// <summary>localhost and this machine's name are one host; case is ignored.</summary>
        public static string Key(Uri uri)
        {
            var host = uri.Host.ToLowerInvariant();
            if (host == "localhost" || host == "." || host == "127.0.0.1" || host == Environment.MachineName.ToLowerInvariant())
                host = "localhost";
            return uri.Scheme.ToLowerInvariant() + "://" + host + uri.AbsolutePath.TrimEnd('/').ToLowerInvariant();
        }

        public static BlockingCollection<Envelope> Queue(Uri uri) =>
            sQueues.GetOrAdd(Key(uri), _ => new BlockingCollection<Envelope>());

        public static void Add(ServiceBus bus) { lock (sBuses) sBuses.Add(bus); }
        public static void Remove(ServiceBus bus) { lock (sBuses) sBuses.Remove(bus); }

        public static ServiceBus[] Buses(string network)
        {
            lock (sBuses) return sBuses.Where(b => b.Network == network).ToArray();
        }
    }

    internal class Endpoint : IEndpoint
    {
        public Endpoint(Uri uri) { Address = new EndpointAddress(uri); }

        public IEndpointAddress Address { get; }
        public IInboundTransport InboundTransport => null;
        public IOutboundTransport OutboundTransport => null;
        public IOutboundTransport ErrorTransport => null;
        public IMessageSerializer Serializer { get; } = new JsonMessageSerializer();

        public void Send<T>(ISendContext<T> context) where T : class
        {
            var env = ((MessageContext<T>)context).Envelope;
            InProcessNetwork.Queue(Address.Uri).Add(env.CopyTo(Address.Uri));
        }

        public void Send<T>(T message) where T : class { Send(message, (Action<ISendContext<T>>)null); }

        public void Send<T>(T message, Action<ISendContext<T>> contextCallback) where T : class
        {
            var ctx = new MessageContext<T>(null, new Envelope { Message = message, MessageType = typeof(T) });
            contextCallback?.Invoke(ctx);
            Send<T>(ctx);
        }

        public void Send(object message) { Send(message, message.GetType(), null); }
        public void Send(object message, Type messageType) { Send(message, messageType, null); }
        public void Send(object message, Action<ISendContext> contextCallback) { Send(message, message.GetType(), contextCallback); }

        public void Send(object message, Type messageType, Action<ISendContext> contextCallback)
        {
            var ctx = (ISendContext)Activator.CreateInstance(typeof(MessageContext<>).MakeGenericType(messageType),
                BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { null, new Envelope { Message = message, MessageType = messageType } }, null);
            contextCallback?.Invoke(ctx);
            var env = (Envelope)ctx.GetType().GetField("Envelope", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctx);
            InProcessNetwork.Queue(Address.Uri).Add(env.CopyTo(Address.Uri));
        }

        public void Send<T>(object values) where T : class { Send(MessageFactory.Create<T>(values)); }
        public void Send<T>(object values, Action<ISendContext<T>> contextCallback) where T : class { Send(MessageFactory.Create<T>(values), contextCallback); }

        /// <summary>Takes one message from the queue at this address, if one comes within the timeout.</summary>
        public void Receive(Func<IReceiveContext, Action<IReceiveContext>> receiver, TimeSpan timeout)
        {
            if (!InProcessNetwork.Queue(Address.Uri).TryTake(out var env, timeout)) return;
            var ctx = (IReceiveContext)Activator.CreateInstance(typeof(MessageContext<>).MakeGenericType(env.MessageType),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null, env }, null);
            var accept = receiver(ctx);
            if (accept != null) accept(ctx);
            else InProcessNetwork.Queue(Address.Uri).Add(env);
        }

        public void Dispose() { }
        public override string ToString() => Address.ToString();
    }

    internal static class MessageFactory
    {
        /// <summary>A T with the same-named properties of values copied in.</summary>
        public static T Create<T>(object values) where T : class
        {
            if (typeof(T).IsInterface || typeof(T).IsAbstract)
                throw new NotSupportedException("The in-process bus builds messages from values for concrete classes only: " + typeof(T));
            var message = (T)Activator.CreateInstance(typeof(T), true);
            foreach (var p in values.GetType().GetProperties())
                typeof(T).GetProperty(p.Name)?.SetValue(message, p.GetValue(values));
            return message;
        }
    }

    internal class Subscription
    {
        public Type MessageType;
        public Action<Envelope> Deliver;
    }

    public class ServiceBus : IServiceBus, IInboundPipelineConfigurator
    {
        static readonly ILog sLog = Logger.Get(typeof(ServiceBus));

        readonly List<Subscription> mSubscriptions = new List<Subscription>();
        readonly List<IBusService> mServices;
        readonly ConcurrentDictionary<string, IEndpoint> mEndpoints = new ConcurrentDictionary<string, IEndpoint>();
        readonly CancellationTokenSource mStop = new CancellationTokenSource();
        readonly List<Thread> mWorkers = new List<Thread>();
        readonly BlockingCollection<Envelope> mQueue;
        readonly List<IOutboundMessageInterceptor> mOutbound = new List<IOutboundMessageInterceptor>();
        readonly List<IInboundMessageInterceptor> mInbound = new List<IInboundMessageInterceptor>();

        readonly Queue<string> mTrace = new Queue<string>();
        internal int TraceDepth;

        void Trace(Envelope env)
        {
            if (TraceDepth == 0) return;
            lock (mTrace)
            {
                mTrace.Enqueue(DateTime.UtcNow.ToString("o") + " " + env.MessageType.FullName + " " + env.MessageId + " from " + env.SourceAddress);
                while (mTrace.Count > TraceDepth) mTrace.Dequeue();
            }
        }

        internal void AddInterceptor(IOutboundMessageInterceptor interceptor) { mOutbound.Add(interceptor); }
        internal void AddInterceptor(IInboundMessageInterceptor interceptor) { mInbound.Add(interceptor); }

        public ServiceBus(Uri receiveFrom, string network, int concurrentConsumerLimit, IEnumerable<IBusService> services)
        {
            Endpoint = GetEndpoint(receiveFrom);
            Network = network;
            ShutdownTimeout = TimeSpan.FromSeconds(60);
            mQueue = InProcessNetwork.Queue(receiveFrom);
            mServices = services.ToList();
            InProcessNetwork.Add(this);
            for (var i = 0; i < Math.Max(1, concurrentConsumerLimit); i++)
            {
                var worker = new Thread(Work) { IsBackground = true, Name = "MassTransit " + receiveFrom + " #" + i };
                mWorkers.Add(worker);
                worker.Start();
            }
            foreach (var service in mServices) service.Start(this);
        }

        public string Network { get; }
        public IEndpoint Endpoint { get; }
        public IServiceBus ControlBus => this;
        public IEndpointCache EndpointCache => null;
        public TimeSpan ShutdownTimeout { get; set; }
        IServiceBus IInboundPipelineConfigurator.Bus => this;

        public IInboundMessagePipeline InboundPipeline
        {
            get
            {
                lock (mSubscriptions)
                    return new InboundMessagePipeline(this, mSubscriptions.GroupBy(s => s.MessageType)
                        .Select(g => PipelineElements.Inbound(g.Key, g.Count())).ToList());
            }
        }

        public IOutboundMessagePipeline OutboundPipeline =>
            new OutboundMessagePipeline(this, InProcessNetwork.Buses(Network).SelectMany(b => b.SubscribedTypes())
                .Distinct().Select(PipelineElements.Outbound).ToList());

        internal Type[] SubscribedTypes() { lock (mSubscriptions) return mSubscriptions.Select(s => s.MessageType).ToArray(); }

        internal bool Wants(Type messageType)
        {
            lock (mSubscriptions) return mSubscriptions.Any(s => s.MessageType.IsAssignableFrom(messageType));
        }

        void Work()
        {
            try
            {
                while (!mStop.IsCancellationRequested)
                {
                    var env = mQueue.Take(mStop.Token);
                    if (env.ExpirationTime.HasValue && env.ExpirationTime.Value < DateTime.UtcNow) continue;
                    Trace(env);
                    Subscription[] targets;
                    lock (mSubscriptions)
                        targets = mSubscriptions.Where(s => s.MessageType.IsInstanceOfType(env.Message)).ToArray();
                    foreach (var s in targets)
                    {
                        try
                        {
                            s.Deliver(env);
                        }
                        catch (Exception ex)
                        {
                            sLog.Error("Consumer of " + env.MessageType + " failed on " + Endpoint.Address, ex);
                            SendFault(env, ex);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>A failed message's Fault goes to its fault or response address, else it is published.</summary>
        internal void SendFault(Envelope env, Exception ex)
        {
            var faultType = typeof(Fault<>).MakeGenericType(env.MessageType);
            var fault = Activator.CreateInstance(faultType, env.Message, ex);
            var to = env.FaultAddress ?? env.ResponseAddress;
            Action<ISendContext> headers = c => c.SetRequestId(env.RequestId);
            if (to != null) GetEndpoint(to).Send(fault, faultType, headers);
            else Publish(fault, faultType, c => headers(c));
        }

        public UnsubscribeAction Subscribe<T>(Action<IConsumeContext<T>> handler, Predicate<IConsumeContext<T>> accept) where T : class
        {
            var s = new Subscription
            {
                MessageType = typeof(T),
                Deliver = env =>
                {
                    var ctx = new MessageContext<T>(this, env);
                    if (accept != null && !accept(ctx)) return;
                    var outer = Context.ContextStorage.CurrentConsumeContext;
                    Context.ContextStorage.CurrentConsumeContext = ctx;
                    try
                    {
                        foreach (var i in mInbound) i.PreDispatch(ctx);
                        handler(ctx);
                        foreach (var i in mInbound) i.PostDispatch(ctx);
                    }
                    finally
                    {
                        Context.ContextStorage.CurrentConsumeContext = outer;
                    }
                }
            };
            lock (mSubscriptions) mSubscriptions.Add(s);
            return () => { lock (mSubscriptions) return mSubscriptions.Remove(s); };
        }

        public UnsubscribeAction Configure(Func<IInboundPipelineConfigurator, UnsubscribeAction> configure) => configure(this);

        public IEndpoint GetEndpoint(Uri address) =>
            mEndpoints.GetOrAdd(InProcessNetwork.Key(address), _ => new Endpoint(address));

        public void Publish<T>(T message) where T : class { Publish(message, (Action<IPublishContext<T>>)null); }

        public void Publish<T>(T message, Action<IPublishContext<T>> contextCallback) where T : class
        {
            var ctx = new MessageContext<T>(this, new Envelope
            {
                Message = message, MessageType = typeof(T), Network = Network, SourceAddress = Endpoint.Address.Uri
            });
            contextCallback?.Invoke(ctx);
            foreach (var i in mOutbound) i.PreDispatch(ctx);
            var reached = 0;
            foreach (var bus in InProcessNetwork.Buses(Network).Where(b => b.Wants(message.GetType())))
            {
                bus.mQueue.Add(ctx.Envelope.CopyTo(bus.Endpoint.Address.Uri));
                reached++;
                foreach (var a in ctx.SubscriberActions) a(bus.Endpoint.Address);
            }
            if (reached == 0)
                foreach (var a in ctx.NoSubscriberActions) a();
            foreach (var i in mOutbound) i.PostDispatch(ctx);
        }

        static readonly MethodInfo sPublishTyped = typeof(ServiceBus).GetMethods()
            .First(m => m.Name == "Publish" && m.IsGenericMethodDefinition && m.GetParameters().Length == 2
                        && m.GetParameters()[0].ParameterType.IsGenericParameter);

        public void Publish(object message) { Publish(message, message.GetType(), null); }
        public void Publish(object message, Type messageType) { Publish(message, messageType, null); }
        public void Publish(object message, Action<IPublishContext> contextCallback) { Publish(message, message.GetType(), contextCallback); }

        public void Publish(object message, Type messageType, Action<IPublishContext> contextCallback)
        {
            var callbackType = typeof(Action<>).MakeGenericType(typeof(IPublishContext<>).MakeGenericType(messageType));
            Delegate typed = null;
            if (contextCallback != null)
                typed = Delegate.CreateDelegate(callbackType, contextCallback.Target, contextCallback.Method);
            try
            {
                sPublishTyped.MakeGenericMethod(messageType).Invoke(this, new object[] { message, typed });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        public void Publish<T>(object values) where T : class { Publish(MessageFactory.Create<T>(values)); }
        public void Publish<T>(object values, Action<IPublishContext<T>> contextCallback) where T : class { Publish(MessageFactory.Create<T>(values), contextCallback); }

        public IBusService GetService(Type type)
        {
            if (TryGetService(type, out var service)) return service;
            throw new InvalidOperationException("The bus has no service of type " + type);
        }

        public bool TryGetService(Type type, out IBusService result)
        {
            result = mServices.FirstOrDefault(type.IsInstanceOfType);
            return result != null;
        }

        public void Inspect(DiagnosticsProbe probe)
        {
            probe.Add("mt.receive_from", Endpoint.Address.Uri);
            probe.Add("mt.network", Network);
            probe.Add("mt.consumer_threads", mWorkers.Count);
            foreach (var t in SubscribedTypes().Distinct())
                probe.Add("mt.subscription", t.FullName);
            lock (mTrace)
                foreach (var line in mTrace) probe.Add("mt.trace", line);
        }

        public void Dispose()
        {
            foreach (var service in mServices) service.Stop();
            InProcessNetwork.Remove(this);
            mStop.Cancel();
            foreach (var w in mWorkers) w.Join(ShutdownTimeout);
        }
    }
}
