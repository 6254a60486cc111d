// Stand-in for MassTransit 2.x: ServiceBusFactory and the configurators that the program's bus
// set-up calls. The MSMQ and subscription-service settings name a transport that this
// in-process bus replaces: the receive address, network, consumer limit and subscriptions are
// kept, the rest is recorded only.
using System;
using System.Collections.Generic;
using MassTransit.BusConfigurators;
using MassTransit.Pipeline;
using MassTransit.SubscriptionConfigurators;
using MassTransit.Transports.Msmq.Configuration;

namespace MassTransit
{
    public static class ServiceBusFactory
    {
        public static IServiceBus New(Action<ServiceBusConfigurator> configure)
        {
            var configurator = new ServiceBusConfiguratorImpl();
            configure(configurator);
            return configurator.CreateBus();
        }
    }

    public static class TransportConfiguratorExtensions
    {
        public static void UseMsmq(this ServiceBusConfigurator configurator, Action<MsmqConfigurator> configure)
        {
            var msmq = new MsmqConfigurator();
            configure?.Invoke(msmq);
            ((ServiceBusConfiguratorImpl)configurator).SubscriptionService = msmq.SubscriptionService;
        }

        public static void UseJsonSerializer(this ServiceBusConfigurator configurator) { }

        /// <summary>Control messages share the bus here: ControlBus is the bus itself.</summary>
        public static void UseControlBus(this ServiceBusConfigurator configurator) { }

        /// <summary>Keeps the last 100 messages each bus received, reported by IServiceBus.Inspect.</summary>
        public static void EnableMessageTracing(this ServiceBusConfigurator configurator)
        {
            configurator.AddBusConfigurator(new PostCreateBusBuilderConfigurator(bus => ((ServiceBus)bus).TraceDepth = 100));
        }

        /// <summary>Hands every message the bus sends or publishes to the interceptor, once the bus is built.</summary>
        public static void AddOutboundInterceptor(this ServiceBusConfigurator configurator, IOutboundMessageInterceptor interceptor)
        {
            configurator.AddBusConfigurator(new PostCreateBusBuilderConfigurator(bus =>
                new Pipeline.Configuration.OutboundMessageInterceptorConfigurator(((ServiceBus)bus).OutboundPipeline).Create(interceptor)));
        }

        /// <summary>Hands every message the bus receives to the interceptor, once the bus is built.</summary>
        public static void AddInboundInterceptor(this ServiceBusConfigurator configurator, IInboundMessageInterceptor interceptor)
        {
            configurator.AddBusConfigurator(new PostCreateBusBuilderConfigurator(bus =>
                new Pipeline.Configuration.InboundMessageInterceptorConfigurator(((ServiceBus)bus).InboundPipeline).Create(interceptor)));
        }

        /// <summary>There is no distributed transaction coordinator to check for in-process.</summary>
        public static void VerifyMsDtcConfiguration(this ServiceBusConfigurator configurator) { }
    }
}

namespace MassTransit.Transports.Msmq.Configuration
{
    public class MsmqConfigurator
    {
        internal string SubscriptionService;

        /// <summary>No MSMQ is used, so there is nothing to verify.</summary>
        public void VerifyMsmqConfiguration() { }

        /// <summary>The in-process network stands for the subscription service at this address.</summary>
        public void UseSubscriptionService(string subscriptionServiceUri) { SubscriptionService = subscriptionServiceUri; }
    }
}

namespace MassTransit.BusConfigurators
{
    public interface ServiceBusConfigurator
    {
        void ReceiveFrom(string uri);
        void ReceiveFrom(Uri uri);
        void SetNetwork(string network);
        void SetConcurrentConsumerLimit(int concurrentConsumerLimit);
        void Subscribe(Action<SubscriptionBusServiceConfigurator> configure);
        void AddService(IBusService service);
        void AddBusConfigurator(BusBuilderConfigurator configurator);
    }

    public interface BusBuilderConfigurator
    {
        void Configure(IServiceBus bus);
    }

    /// <summary>Runs its action on the bus once the bus is built.</summary>
    public class PostCreateBusBuilderConfigurator : BusBuilderConfigurator
    {
        readonly Action<IServiceBus> mAction;
        public PostCreateBusBuilderConfigurator(Action<IServiceBus> action) { mAction = action; }
        public void Configure(IServiceBus bus) { mAction(bus); }
    }

    internal class ServiceBusConfiguratorImpl : ServiceBusConfigurator
    {
        Uri mReceiveFrom;
        string mNetwork;
        int mConsumerLimit = Environment.ProcessorCount * 4;
        readonly List<Action<SubscriptionBusServiceConfigurator>> mSubscriptions = new List<Action<SubscriptionBusServiceConfigurator>>();
        readonly List<IBusService> mServices = new List<IBusService>();
        readonly List<BusBuilderConfigurator> mPostCreate = new List<BusBuilderConfigurator>();
        internal string SubscriptionService;

        public void ReceiveFrom(string uri) { ReceiveFrom(new Uri(uri)); }
        public void ReceiveFrom(Uri uri) { mReceiveFrom = uri; }
        public void SetNetwork(string network) { mNetwork = network; }
        public void SetConcurrentConsumerLimit(int concurrentConsumerLimit) { mConsumerLimit = concurrentConsumerLimit; }
        public void Subscribe(Action<SubscriptionBusServiceConfigurator> configure) { mSubscriptions.Add(configure); }
        public void AddService(IBusService service) { mServices.Add(service); }
        public void AddBusConfigurator(BusBuilderConfigurator configurator) { mPostCreate.Add(configurator); }

        public IServiceBus CreateBus()
        {
            if (mReceiveFrom == null)
                throw new Exceptions.ConfigurationException("The bus needs an address to receive from (ReceiveFrom)");
            var bus = new ServiceBus(mReceiveFrom, mNetwork, mConsumerLimit, mServices);
            var subscriptions = new SubscriptionBusServiceConfigurator(bus);
            foreach (var s in mSubscriptions) s(subscriptions);
            foreach (var c in mPostCreate) c.Configure(bus);
            return bus;
        }
    }
}

namespace MassTransit.SubscriptionConfigurators
{
    public class SubscriptionBusServiceConfigurator
    {
        readonly IServiceBus mBus;
        internal SubscriptionBusServiceConfigurator(IServiceBus bus) { mBus = bus; }

        /// <summary>Subscribes every Consumes&lt;T&gt; interface of the instance.</summary>
        public InstanceSubscriptionConfigurator Instance(object instance)
        {
            return new InstanceSubscriptionConfigurator(mBus.SubscribeInstance(instance));
        }

        public HandlerSubscriptionConfigurator<T> Handler<T>(Action<T> handler) where T : class
        {
            return new HandlerSubscriptionConfigurator<T>(mBus.SubscribeHandler(handler));
        }
    }

    public class InstanceSubscriptionConfigurator
    {
        internal InstanceSubscriptionConfigurator(UnsubscribeAction unsubscribe) { Unsubscribe = unsubscribe; }
        public UnsubscribeAction Unsubscribe { get; }

        /// <summary>Subscriptions made here last as long as the bus.</summary>
        public InstanceSubscriptionConfigurator Permanent() { return this; }
        public InstanceSubscriptionConfigurator Transient() { return this; }
    }

    public class HandlerSubscriptionConfigurator<T> where T : class
    {
        internal HandlerSubscriptionConfigurator(UnsubscribeAction unsubscribe) { Unsubscribe = unsubscribe; }
        public UnsubscribeAction Unsubscribe { get; }
        public HandlerSubscriptionConfigurator<T> Permanent() { return this; }
    }
}

namespace MassTransit
{
    /// <summary>Called around every message the bus sends or publishes.</summary>
    public interface IOutboundMessageInterceptor
    {
        void PreDispatch(ISendContext context);
        void PostDispatch(ISendContext context);
    }

    /// <summary>Called around every message the bus hands to its consumers.</summary>
    public interface IInboundMessageInterceptor
    {
        void PreDispatch(IConsumeContext context);
        void PostDispatch(IConsumeContext context);
    }
}

namespace MassTransit.Pipeline.Configuration
{
    public class OutboundMessageInterceptorConfigurator
    {
        readonly IOutboundMessagePipeline mPipeline;
        public OutboundMessageInterceptorConfigurator(IOutboundMessagePipeline pipeline) { mPipeline = pipeline; }

        public void Create(IOutboundMessageInterceptor interceptor)
        {
            ((OutboundMessagePipeline)mPipeline).Bus.AddInterceptor(interceptor);
        }
    }

    public class InboundMessageInterceptorConfigurator
    {
        readonly IInboundMessagePipeline mPipeline;
        public InboundMessageInterceptorConfigurator(IInboundMessagePipeline pipeline) { mPipeline = pipeline; }

        public void Create(IInboundMessageInterceptor interceptor)
        {
            ((InboundMessagePipeline)mPipeline).Bus.AddInterceptor(interceptor);
        }
    }
}
