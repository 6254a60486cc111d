// Stand-in for MassTransit 2.x: subscriptions by handler and by instance, and request/response
// (PublishRequest, PublishRequestAsync) on top of the in-process bus. A request carries a new
// request id and the requesting bus's address; the responder's Respond sends back there with the
// same id, and only the handlers of that request see it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MassTransit.Exceptions;
using MassTransit.RequestResponse.Configurators;

namespace MassTransit
{
    public static class SubscriptionExtensions
    {
        public static UnsubscribeAction SubscribeHandler<T>(this IServiceBus bus, Action<T> handler) where T : class
        {
            return bus.Configure(p => p.Subscribe<T>(c => handler(c.Message), null));
        }

        public static UnsubscribeAction SubscribeHandler<T>(this IServiceBus bus, Action<T> handler, Predicate<T> condition) where T : class
        {
            return bus.Configure(p => p.Subscribe<T>(c => handler(c.Message), c => condition == null || condition(c.Message)));
        }

        public static UnsubscribeAction SubscribeContextHandler<T>(this IServiceBus bus, Action<IConsumeContext<T>> handler) where T : class
        {
            return bus.Configure(p => p.Subscribe(handler, null));
        }

        /// <summary>
        /// Subscribes the instance for every message type it consumes: Consumes&lt;T&gt;.All gets the
        /// message (after Accept, for Selected), Consumes&lt;T&gt;.Context gets the consume context.
        /// </summary>
        public static UnsubscribeAction SubscribeInstance(this IServiceBus bus, object instance)
        {
            var unsubscribes = new List<UnsubscribeAction>();
            foreach (var i in instance.GetType().GetInterfaces())
            {
                if (!i.IsGenericType || i.DeclaringType == null || !i.DeclaringType.IsGenericTypeDefinition) continue;
                if (i.GetGenericTypeDefinition() != typeof(Consumes<>.All)) continue;
                var messageType = i.GetGenericArguments()[0];
                var isContext = messageType.IsGenericType && messageType.GetGenericTypeDefinition() == typeof(IConsumeContext<>);
                var method = typeof(SubscriptionExtensions).GetMethod(isContext ? "SubscribeContextConsumer" : "SubscribeConsumer",
                    BindingFlags.NonPublic | BindingFlags.Static);
                var generic = method.MakeGenericMethod(isContext ? messageType.GetGenericArguments()[0] : messageType);
                unsubscribes.Add((UnsubscribeAction)generic.Invoke(null, new[] { bus, instance }));
            }
            return () => unsubscribes.Aggregate(true, (ok, u) => u() && ok);
        }

        public static UnsubscribeAction SubscribeInstance<T>(this IServiceBus bus, T instance) where T : class
        {
            return SubscribeInstance(bus, (object)instance);
        }

        static UnsubscribeAction SubscribeConsumer<T>(IServiceBus bus, object instance) where T : class
        {
            var consumer = (Consumes<T>.All)instance;
            var selected = instance as Consumes<T>.Selected;
            return bus.Configure(p => p.Subscribe<T>(c => consumer.Consume(c.Message), c => selected == null || selected.Accept(c.Message)));
        }

        static UnsubscribeAction SubscribeContextConsumer<T>(IServiceBus bus, object instance) where T : class
        {
            var consumer = (Consumes<IConsumeContext<T>>.All)instance;
            var selected = instance as Consumes<IConsumeContext<T>>.Selected;
            return bus.Configure(p => p.Subscribe<T>(consumer.Consume, c => selected == null || selected.Accept(c)));
        }

        /// <summary>Lets a using block end a subscription.</summary>
        public static IDisposable Disposable(this UnsubscribeAction unsubscribe)
        {
            return new Unsubscriber(unsubscribe);
        }

        class Unsubscriber : IDisposable
        {
            UnsubscribeAction mAction;
            public Unsubscriber(UnsubscribeAction action) { mAction = action; }
            public void Dispose() { Interlocked.Exchange(ref mAction, null)?.Invoke(); }
        }

        public static void Respond<T>(this IConsumeContext context, T message) where T : class
        {
            context.Respond(message, null);
        }
    }

    public interface ITaskRequest<TRequest> where TRequest : class
    {
        TRequest Request { get; }
        string RequestId { get; }
        /// <summary>Ends when a response is handled; faults on timeout or on a Fault reply.</summary>
        Task Task { get; }
        Task<T> GetResponseTask<T>() where T : class;
        void Cancel();
    }

    public static class RequestExtensions
    {
        /// <summary>
        /// Publishes the request and blocks until one of its response handlers has run (true).
        /// On timeout the timeout handler runs and false is returned, or, with none,
        /// RequestTimeoutException is thrown.
        /// </summary>
        public static bool PublishRequest<T>(this IServiceBus bus, T message, Action<InlineRequestConfigurator<T>> configureCallback) where T : class
        {
            var request = new RequestImpl<T>(bus, message);
            configureCallback(request);
            request.Start(r => bus.Publish(message, c => r.Stamp(c)));
            try
            {
                request.Task.Wait();
                return true;
            }
            catch (AggregateException e) when (e.InnerException is RequestTimeoutException && request.HasTimeoutHandler)
            {
                return false;
            }
            catch (AggregateException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        /// <summary>As PublishRequest, without blocking: the returned request's Task tells the outcome.</summary>
        public static ITaskRequest<T> PublishRequestAsync<T>(this IServiceBus bus, T message, Action<TaskRequestConfigurator<T>> configureCallback) where T : class
        {
            var request = new RequestImpl<T>(bus, message);
            configureCallback(request);
            request.Start(r => bus.Publish(message, c => r.Stamp(c)));
            return request;
        }
    }

    internal class RequestImpl<TRequest> : InlineRequestConfigurator<TRequest>, TaskRequestConfigurator<TRequest>, ITaskRequest<TRequest>
        where TRequest : class
    {
        readonly IServiceBus mBus;
        readonly TaskCompletionSource<object> mDone = new TaskCompletionSource<object>();
        readonly List<Func<IServiceBus, UnsubscribeAction>> mHandlers = new List<Func<IServiceBus, UnsubscribeAction>>();
        readonly Dictionary<Type, object> mResponseTasks = new Dictionary<Type, object>();
        readonly List<UnsubscribeAction> mUnsubscribes = new List<UnsubscribeAction>();
        Action<TRequest> mTimeoutHandler;
        Timer mTimer;

        public RequestImpl(IServiceBus bus, TRequest request)
        {
            mBus = bus;
            Request = request;
            RequestId = Guid.NewGuid().ToString();
            Timeout = System.Threading.Timeout.InfiniteTimeSpan;
        }

        public TRequest Request { get; }
        public string RequestId { get; }
        public TimeSpan Timeout { get; set; }
        public Task Task => mDone.Task;
        internal bool HasTimeoutHandler => mTimeoutHandler != null;

        public void SetTimeout(TimeSpan timeout) { Timeout = timeout; }

        public void HandleTimeout(TimeSpan timeout, Action handler) { HandleTimeout(timeout, r => handler()); }

        public void HandleTimeout(TimeSpan timeout, Action<TRequest> handler)
        {
            Timeout = timeout;
            mTimeoutHandler = handler;
        }

        void InlineRequestConfigurator<TRequest>.Handle<TResponse>(Action<TResponse> handler) { Handle(handler); }

        public Task<TResponse> Handle<TResponse>(Action<TResponse> handler) where TResponse : class
        {
            var tcs = new TaskCompletionSource<TResponse>();
            mResponseTasks[typeof(TResponse)] = tcs;
            mHandlers.Add(bus => bus.Configure(p => p.Subscribe<TResponse>(c =>
            {
                if (mDone.Task.IsCompleted) return;
                try
                {
                    handler(c.Message);
                    tcs.TrySetResult(c.Message);
                    Complete(null);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                    Complete(ex);
                }
            }, c => c.RequestId == RequestId)));
            return tcs.Task;
        }

        public void HandleFault(Action<Fault<TRequest>> faultCallback)
        {
            mHandlers.Add(bus => bus.Configure(p => p.Subscribe<Fault<TRequest>>(c =>
            {
                if (mDone.Task.IsCompleted) return;
                var fault = new RequestException("The request faulted: " + string.Join("; ", c.Message.Messages));
                try
                {
                    faultCallback(c.Message);
                }
                catch (Exception ex)
                {
                    fault = new RequestException(fault.Message, ex);
                }
                Complete(fault);
            }, c => c.RequestId == RequestId)));
        }

        public Task<T> GetResponseTask<T>() where T : class
        {
            return mResponseTasks.TryGetValue(typeof(T), out var t)
                ? ((TaskCompletionSource<T>)t).Task
                : throw new ArgumentException("No handler for " + typeof(T) + " was set on the request");
        }

        internal void Stamp(ISendContext context)
        {
            context.SetRequestId(RequestId);
            context.SetResponseAddress(mBus.Endpoint.Address.Uri);
        }

        internal void Start(Action<RequestImpl<TRequest>> send)
        {
            foreach (var h in mHandlers) mUnsubscribes.Add(h(mBus));
            if (Timeout != System.Threading.Timeout.InfiniteTimeSpan && Timeout > TimeSpan.Zero)
                mTimer = new Timer(_ => OnTimeout(), null, Timeout, System.Threading.Timeout.InfiniteTimeSpan);
            try
            {
                send(this);
            }
            catch (Exception ex)
            {
                Complete(ex);
            }
        }

        void OnTimeout()
        {
            if (mDone.Task.IsCompleted) return;
            Exception outcome = new RequestTimeoutException("Timeout waiting for response, RequestId: " + RequestId);
            try
            {
                mTimeoutHandler?.Invoke(Request);
            }
            catch (Exception ex)
            {
                outcome = ex;
            }
            Complete(outcome);
        }

        void Complete(Exception ex)
        {
            mTimer?.Dispose();
            foreach (var u in mUnsubscribes) u?.Invoke();
            if (ex == null) mDone.TrySetResult(null);
            else mDone.TrySetException(ex);
            foreach (var t in mResponseTasks.Values)
                t.GetType().GetMethod("TrySetCanceled", Type.EmptyTypes).Invoke(t, null);
        }

        public void Cancel()
        {
            mTimer?.Dispose();
            foreach (var u in mUnsubscribes) u?.Invoke();
            mDone.TrySetCanceled();
        }
    }
}

namespace MassTransit.RequestResponse
{
    /// <summary>The request id a request carries (header name on the wire).</summary>
    public static class RequestHeaders
    {
        public const string RequestId = "RequestId";
    }
}

namespace MassTransit.RequestResponse.Configurators
{
    public interface RequestConfigurator<TRequest> where TRequest : class
    {
        TRequest Request { get; }
        string RequestId { get; }
        TimeSpan Timeout { get; set; }
        void SetTimeout(TimeSpan timeout);
        void HandleTimeout(TimeSpan timeout, Action handler);
        void HandleTimeout(TimeSpan timeout, Action<TRequest> handler);
        void HandleFault(Action<Fault<TRequest>> faultCallback);
    }

    public interface InlineRequestConfigurator<TRequest> : RequestConfigurator<TRequest> where TRequest : class
    {
        void Handle<TResponse>(Action<TResponse> handler) where TResponse : class;
    }

    public interface TaskRequestConfigurator<TRequest> : RequestConfigurator<TRequest> where TRequest : class
    {
        Task<TResponse> Handle<TResponse>(Action<TResponse> handler) where TResponse : class;
    }
}
