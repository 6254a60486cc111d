// Sms.Common polling engine, written from 355's gateway and bindings (the first commit does not
// hold the Sms.Common library).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace Sms.Common.Polling
{
    public interface IPollingScheduler
    {
        /// <summary>Calls action every interval on a worker thread, never twice at once, until disposed.</summary>
        IDisposable Schedule(Action action, TimeSpan interval);
    }

    public class PollingScheduler : IPollingScheduler
    {
        public IDisposable Schedule(Action action, TimeSpan interval)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                try
                {
                    action();
                }
                finally
                {
                    try { timer.Change(interval, Timeout.InfiniteTimeSpan); } catch (ObjectDisposedException) { }
                }
            });
            timer.Change(interval, Timeout.InfiniteTimeSpan);
            return timer;
        }
    }

    public interface IPollingEngine
    {
        void Start();
        void Stop();
        void AddClient(IPollingEngineClient client);
        void RemoveClient(IPollingEngineClient client);
    }

    /// <summary>Pulses every client once a second; a client's fault is logged and the others still run.</summary>
    public class PollingEngine : IPollingEngine
    {
        public static readonly TimeSpan PollingInterval = TimeSpan.FromSeconds(1);

        private readonly IPollingScheduler mScheduler;
        private readonly List<IPollingEngineClient> mClients = new List<IPollingEngineClient>();
        private IDisposable mSchedule;

        public PollingEngine(IPollingScheduler scheduler)
        {
            mScheduler = scheduler;
        }

        public void Start()
        {
            Stop();
            mSchedule = mScheduler.Schedule(PulseAll, PollingInterval);
        }

        public void Stop()
        {
            mSchedule?.Dispose();
            mSchedule = null;
        }

        public void AddClient(IPollingEngineClient client)
        {
            lock (mClients)
            {
                if (!mClients.Contains(client)) mClients.Add(client);
            }
        }

        public void RemoveClient(IPollingEngineClient client)
        {
            lock (mClients)
            {
                mClients.Remove(client);
            }
        }

        public void PulseAll()
        {
            List<IPollingEngineClient> clients;
            lock (mClients)
            {
                clients = mClients.ToList();
            }

            foreach (var client in clients)
            {
                try
                {
                    client.Pulse();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
        }
    }
}
