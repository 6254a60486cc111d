// Stand-in for MassTransit 2.x: the message, consumer and context contracts that the program's
// code implements and calls. The bus behind them is the in-process one in Bus.cs.
using System;
using System.Collections.Generic;

namespace MassTransit
{
    /// <summary>Returned by every subscription; calling it removes the subscription.</summary>
    public delegate bool UnsubscribeAction();

    public interface CorrelatedBy<TKey>
    {
        TKey CorrelationId { get; }
    }

    /// <summary>Marker for anything the bus can hand messages to.</summary>
    public interface IConsumer
    {
    }

    public static class Consumes<TMessage> where TMessage : class
    {
        public interface All : IConsumer
        {
            void Consume(TMessage message);
        }

        /// <summary>Gets only the messages that Accept lets through.</summary>
        public interface Selected : All
        {
            bool Accept(TMessage message);
        }

        public interface For<TCorrelationId> : All, CorrelatedBy<TCorrelationId>
        {
        }

        /// <summary>Gets the message with its consume context, so that it can respond.</summary>
        public interface Context : Consumes<IConsumeContext<TMessage>>.All
        {
        }
    }

    public interface IMessageContext
    {
        string MessageId { get; }
        string MessageType { get; }
        string ContentType { get; }
        string RequestId { get; }
        string ConversationId { get; }
        string CorrelationId { get; }
        Uri SourceAddress { get; }
        Uri InputAddress { get; }
        Uri DestinationAddress { get; }
        Uri ResponseAddress { get; }
        Uri FaultAddress { get; }
        string Network { get; }
        DateTime? ExpirationTime { get; }
        int RetryCount { get; }
        IDictionary<string, string> Headers { get; }
    }

    public interface IMessageContext<T> : IMessageContext where T : class
    {
        T Message { get; }
    }

    public interface IConsumeContext : IMessageContext
    {
        IServiceBus Bus { get; }
        IEndpoint Endpoint { get; }
        bool IsContextAvailable(Type messageType);
        bool TryGetContext<T>(out IConsumeContext<T> context) where T : class;
        void Respond<T>(T message, Action<ISendContext<T>> contextCallback) where T : class;
        void RetryLater();
        void GenerateFault(Exception ex);
    }

    public interface IConsumeContext<T> : IConsumeContext, IMessageContext<T> where T : class
    {
    }

    public interface ISendContext : IMessageContext
    {
        Type DeclaringMessageType { get; }
        void SetMessageId(string value);
        void SetRequestId(string value);
        void SetConversationId(string value);
        void SetCorrelationId(string value);
        void SetSourceAddress(Uri uri);
        void SetDestinationAddress(Uri uri);
        void SetResponseAddress(Uri uri);
        void SetFaultAddress(Uri uri);
        void SetNetwork(string network);
        void SetExpirationTime(DateTime value);
        void SetRetryCount(int retryCount);
        void SetHeader(string key, string value);
    }

    public interface ISendContext<T> : ISendContext, IMessageContext<T> where T : class
    {
    }

    public interface IPublishContext : ISendContext
    {
        /// <summary>Runs once the publish has reached no subscriber.</summary>
        void IfNoSubscribers(Action action);
        /// <summary>Runs for each endpoint that the publish reached.</summary>
        void ForEachSubscriber(Action<IEndpointAddress> action);
    }

    public interface IPublishContext<T> : IPublishContext, ISendContext<T> where T : class
    {
    }

    public interface IReceiveContext : IMessageContext
    {
    }

    public interface IEndpointAddress
    {
        Uri Uri { get; }
        bool IsLocal { get; }
        bool IsTransactional { get; }
    }

    /// <summary>Sent back to the requester (or published) when a consumer throws.</summary>
    [Serializable]
    public class Fault<TMessage> where TMessage : class
    {
        public Fault(TMessage message, Exception ex)
        {
            FailedMessage = message;
            OccurredAt = DateTime.UtcNow;
            FaultType = ex.GetType().FullName;
            Messages = new List<string>();
            for (var e = ex; e != null; e = e.InnerException)
                Messages.Add(e.Message);
            StackTrace = new List<string> { ex.StackTrace };
        }

        public TMessage FailedMessage { get; set; }
        public DateTime OccurredAt { get; set; }
        public string FaultType { get; set; }
        public List<string> Messages { get; set; }
        public List<string> StackTrace { get; set; }
    }

    public interface IBusService : IDisposable
    {
        void Start(IServiceBus bus);
        void Stop();
    }

    public interface IEndpointCache : IDisposable
    {
        IEndpoint GetEndpoint(Uri uri);
    }
}

namespace MassTransit.Saga
{
    /// <summary>A saga: a consumer whose instances are kept by CorrelationId.</summary>
    public interface ISaga : CorrelatedBy<Guid>
    {
        IServiceBus Bus { get; set; }
    }

    /// <summary>Where the instances of a saga are kept (NHibernateIntegration's repository keeps them in a database).</summary>
    public interface ISagaRepository<TSaga> where TSaga : class, ISaga
    {
    }
}

namespace MassTransit.Exceptions
{
    [Serializable]
    public class RequestException : Exception
    {
        public RequestException(string message) : base(message) { }
        public RequestException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Thrown when no response came to a request in its timeout.</summary>
    [Serializable]
    public class RequestTimeoutException : RequestException
    {
        public RequestTimeoutException(string message) : base(message) { }
    }

    [Serializable]
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message) { }
    }
}

namespace MassTransit.Context
{
    /// <summary>The consume context of the message that the current thread is handling.</summary>
    public static class ContextStorage
    {
        [ThreadStatic] static IConsumeContext sCurrent;

        public static IConsumeContext CurrentConsumeContext
        {
            get => sCurrent;
            internal set => sCurrent = value;
        }
    }
}
