using System;
using System.Collections.Concurrent;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using MassTransit.Diagnostics.Introspection;
using MassTransit.Pipeline;

namespace jaltaRen.Server.Messaging.Helpers
{
    /// <summary>
    /// This is a wrapper object that allows us to hide
    /// the fact that the service bus instance might not be
    /// available yet.
    /// 
    /// Instead of getting a direct reference to the IServiceBus,
    /// interested components get a reference to this object. 
    /// Publishes are stored until the service bus instance is set,
    /// after which all calls are delegated to it.
    /// </summary>
    public class ServiceBusHolder : IServiceBus
    {
        /// <summary>
        /// Holds publishes made before SetBus. Because it is a ConcurrentQueue, several threads can
        /// enqueue while the bus is still unset.
        /// </summary>
        private readonly ConcurrentQueue<object> mStoredMessages = new ConcurrentQueue<object>();

        private readonly object mBusLock = new object();
 
        /// <summary>
        /// The service bus instance once we are able to connect to it successfully.
        /// Until then, clients will get a null reference.
        /// </summary>
        public IServiceBus Bus { get; private set; }

        /// <summary>
        /// Sets the service bus instance, then dequeues all stored
        /// publishes and sends them to the service bus.
        /// </summary>
        /// <param name="bus"></param>
        public void SetBus(IServiceBus bus)
        {
            // Bus is set before the drain, so publishes that arrive during the drain go straight
            // to the bus instead of into the queue.
            lock (mBusLock)
            {
                Bus = bus;
            }
            DequeueStoredPublishes();
        }

        private void DequeueStoredPublishes()
        {
            // Loops until the queue reads as empty. If TryDequeue fails, the failure is logged and
            // the loop tries again.
            while (mStoredMessages.Count > 0)
            {
                object serviceBusMessage;

                if (mStoredMessages.TryDequeue(out serviceBusMessage))
                {
                    // Queued messages are published in the order they were queued.
                    var storedPublish = serviceBusMessage as Action<IServiceBus>;
                    if (storedPublish != null)
                    {
                        storedPublish(Bus);
                    }
                    else
                    {
                        Bus.Publish(serviceBusMessage);
                    }
                }
                else
                {
                    Logger.Log(this, Level.ERROR, "Error dequeueing stored publish");
                }
            }
        }

        /// <summary>
        /// Queues the publish while the bus is unset, checking under the lock SetBus takes so that
        /// nothing is queued after the drain. Returns false, queuing nothing, once the bus is set.
        /// </summary>
        private bool StoreIfNoBus(object publish)
        {
            lock (mBusLock)
            {
                if (Bus != null)
                {
                    return false;
                }
                mStoredMessages.Enqueue(publish);
                return true;
            }
        }

        /// <summary>
        /// Does not dispose the wrapped bus.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Does nothing until the bus is set.
        /// </summary>
        public void Inspect(DiagnosticsProbe probe)
        {
            Bus?.Inspect(probe);
        }

        /// <summary>
        /// Each Publish overload below forwards to the bus once it is set. Until then, only the
        /// publish is queued.
        /// </summary>
        public void Publish<T>(T message) where T : class
        {
            if (Bus != null)
            {
                Bus.Publish(message);
            }
            else
            {
                lock (mBusLock)
                {
                    if (Bus == null)
                    {
                        mStoredMessages.Enqueue(message);
                        return;
                    }
                }
                Bus.Publish(message);
            }
        }

        public void Publish<T>(T message, Action<IPublishContext<T>> contextCallback) where T : class
        {
            if (Bus != null || !StoreIfNoBus(message))
            {
                Bus.Publish(message, contextCallback);
            }
        }

        public void Publish(object message)
        {
            if (Bus != null || !StoreIfNoBus(message))
            {
                Bus.Publish(message);
            }
        }

        public void Publish(object message, Type messageType)
        {
            if (Bus != null || !StoreIfNoBus(message))
            {
                Bus.Publish(message, messageType);
            }
        }

        public void Publish(object message, Action<IPublishContext> contextCallback)
        {
            if (Bus != null || !StoreIfNoBus(message))
            {
                Bus.Publish(message, contextCallback);
            }
        }

        public void Publish(object message, Type messageType, Action<IPublishContext> contextCallback)
        {
            if (Bus != null || !StoreIfNoBus(message))
            {
                Bus.Publish(message, messageType, contextCallback);
            }
        }

        public void Publish<T>(object values) where T : class
        {
            if (Bus != null || !StoreIfNoBus((Action<IServiceBus>)(b => b.Publish<T>(values))))
            {
                Bus.Publish<T>(values);
            }
        }

        public void Publish<T>(object values, Action<IPublishContext<T>> contextCallback) where T : class
        {
            if (Bus != null || !StoreIfNoBus((Action<IServiceBus>)(b => b.Publish<T>(values))))
            {
                Bus.Publish<T>(values, contextCallback);
            }
        }

        /// <summary>
        /// Until SetBus is called, this lookup and the pipeline properties below return null.
        /// </summary>
        public IEndpoint GetEndpoint(Uri address)
        {
            return Bus?.GetEndpoint(address);
        }

        public UnsubscribeAction Configure(Func<IInboundPipelineConfigurator, UnsubscribeAction> configure)
        {
            return Bus?.Configure(configure);
        }

        public IBusService GetService(Type type)
        {
            return Bus?.GetService(type);
        }

        public bool TryGetService(Type type, out IBusService result)
        {
            // With no bus yet, reports false with a null result.
            if (Bus != null)
            {
                return Bus.TryGetService(type, out result);
            }
            result = null;
            return false;
        }

        public IEndpoint Endpoint => Bus?.Endpoint;

        public IInboundMessagePipeline InboundPipeline => Bus?.InboundPipeline;

        public IOutboundMessagePipeline OutboundPipeline => Bus?.OutboundPipeline;

        public IServiceBus ControlBus => Bus?.ControlBus;

        public IEndpointCache EndpointCache => Bus?.EndpointCache;

        /// <summary>
        /// Reads as TimeSpan.Zero until the bus is set, and writes made before then are ignored.
        /// </summary>
        public TimeSpan ShutdownTimeout { get => Bus?.ShutdownTimeout ?? TimeSpan.Zero; set { if (Bus != null) Bus.ShutdownTimeout = value; } }
    }
}
