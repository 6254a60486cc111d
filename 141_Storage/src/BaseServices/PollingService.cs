using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.BaseServices
{
    /// <summary>
    /// Runs a set of polled connections: a service loads its connections and watches its
    /// configuration for changes, then each main timer interval pulses every connection (when
    /// ShouldPollConnections allows it), reconnects the ones that are down, and audits them each
    /// AuditInterval. Each item a connection finds goes to OnNewItemHandler.
    /// </summary>
    public abstract class PollingService<TMsg, TConnectionInfo> : IPollingService<TMsg, TConnectionInfo>
    {
        private readonly ConcurrentDictionary<Guid, IPollingConnection<TMsg>> mConnections = new ConcurrentDictionary<Guid, IPollingConnection<TMsg>>();
        private readonly ConcurrentDictionary<Guid, IDisposable> mSubscriptions = new ConcurrentDictionary<Guid, IDisposable>();
        private readonly Subject<object> mFinished = new Subject<object>();
        private readonly AutoResetEvent mWakeUp = new AutoResetEvent(false);
        private volatile bool mRunning;

        protected PollingService(IPollingServiceConfiguration serviceConfiguration)
        {
            ServiceConfiguration = serviceConfiguration;
        }

        public IPollingServiceConfiguration ServiceConfiguration { get; private set; }

        public IObservable<object> OnFinished => mFinished.AsObservable();

        public IEnumerable<IPollingConnection<TMsg>> Connections => mConnections.Values.ToList();

        protected abstract TimeSpan AuditInterval { get; }

        protected abstract IPollingConnection<TMsg> CreateConnection(TConnectionInfo connectionInfo);

        protected abstract void LoadInitialConnections();

        protected abstract void MonitorConnections();

        protected abstract void AuditConnections();

        protected abstract void OnNewItemHandler(TMsg newItem);

        protected virtual bool ShouldPollConnections()
        {
            return true;
        }

        public Task Start()
        {
            mRunning = true;
            LoadInitialConnections();
            MonitorConnections();
            return Task.Factory.StartNew(RunLoop, TaskCreationOptions.LongRunning);
        }

        public void Stop(bool stopLoop = true)
        {
            foreach (var connection in Connections)
                connection.StopPulse = true;

            if (stopLoop)
            {
                mRunning = false;
                mWakeUp.Set();
            }
        }

        protected void AddConnection(IPollingConnection<TMsg> connection)
        {
            RemoveConnection(connection.Id);
            mSubscriptions[connection.Id] = connection.OnNewItem.Subscribe(OnNewItem);
            mConnections[connection.Id] = connection;
            Connect(connection);
        }

        protected void RemoveConnection(Guid id)
        {
            IDisposable subscription;
            if (mSubscriptions.TryRemove(id, out subscription))
                subscription.Dispose();

            IPollingConnection<TMsg> connection;
            if (mConnections.TryRemove(id, out connection))
                Close(connection);
        }

        private void OnNewItem(TMsg newItem)
        {
            try
            {
                OnNewItemHandler(newItem);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void Connect(IPollingConnection<TMsg> connection)
        {
            try
            {
                if (!connection.Connect())
                    Logger.Log(this, Level.Warning, "Unable to connect to {0}; retrying in {1}.", connection, ServiceConfiguration.RetryConnectionInterval);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void Close(IPollingConnection<TMsg> connection)
        {
            try
            {
                connection.StopPulse = true;
                connection.Disconnect();
                connection.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void RunLoop()
        {
            var lastAudit = DateTime.Now;
            var lastRetry = DateTime.Now;
            int cycles = 0;

            try
            {
                while (mRunning)
                {
                    var watch = Stopwatch.StartNew();

                    if (ShouldPollConnections())
                    {
                        bool retry = DateTime.Now - lastRetry >= ServiceConfiguration.RetryConnectionInterval;
                        Parallel.ForEach(Connections, connection => Pulse(connection, retry));
                        if (retry)
                            lastRetry = DateTime.Now;
                    }

                    if (DateTime.Now - lastAudit >= AuditInterval)
                    {
                        lastAudit = DateTime.Now;
                        AuditConnections();
                    }

                    watch.Stop();
                    if (watch.Elapsed > ServiceConfiguration.ExecutionCycleWarningThreshold)
                        Logger.Log(this, Level.Warning, "Polling cycle took {0}, longer than {1}.", watch.Elapsed, ServiceConfiguration.ExecutionCycleWarningThreshold);

                    if (ServiceConfiguration.NumberOfCyclesToRun > 0 && ++cycles >= ServiceConfiguration.NumberOfCyclesToRun)
                        break;

                    var wait = ServiceConfiguration.MainTimerInterval - watch.Elapsed;
                    if (wait < ServiceConfiguration.MinimumTimerInterval)
                        wait = ServiceConfiguration.MinimumTimerInterval;
                    mWakeUp.WaitOne(wait);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            finally
            {
                mRunning = false;
                foreach (var id in mConnections.Keys.ToList())
                    RemoveConnection(id);
                mFinished.OnNext(this);
                mFinished.OnCompleted();
            }
        }

        private void Pulse(IPollingConnection<TMsg> connection, bool retry)
        {
            try
            {
                if (connection.Connected)
                    connection.Pulse();
                else if (retry)
                    Connect(connection);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }
    }
}
