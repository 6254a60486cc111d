using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace jaltaRen.Framework.Common.BaseServices
{
    /// <summary>
    /// One polled server: where it is, who logs on, and the stream of the items its pulses find.
    /// A connection hands an item on with Subject.OnNext.
    /// </summary>
    public abstract class PollingConnection<T> : IPollingConnection<T>
    {
        protected PollingConnection(IPollingServiceConfiguration serviceConfiguration, Guid id, string host, int port, string username, string password)
        {
            ServiceConfiguration = serviceConfiguration;
            Id = id;
            Host = host;
            Port = port;
            Username = username;
            Password = password;
            Subject = new Subject<T>();
        }

        protected Subject<T> Subject { get; private set; }

        public IPollingServiceConfiguration ServiceConfiguration { get; private set; }
        public IObservable<T> OnNewItem => Subject.AsObservable();
        public Guid Id { get; set; }
        public bool StopPulse { get; set; }
        public string Host { get; private set; }
        public int Port { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        public abstract bool Connected { get; set; }

        public abstract bool Connect();
        public abstract void Reconnect();
        public abstract void Disconnect();
        public abstract void Pulse();
        public abstract DateTimeOffset GetLastSuccessfulPulseTime();
        public abstract void Dispose();
    }
}
