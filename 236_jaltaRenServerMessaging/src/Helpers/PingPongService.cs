/*
 * Answers liveness pings on a bus and sends its own, waiting for the reply. The constructor
 * subscribes a Ping handler that publishes a Pong back. Ping publishes a Ping, then blocks a pool
 * thread on an event that a temporary Pong handler sets.
 */
using System.Threading.Tasks;
using MassTransit;
using jaltaRen.Server.Messaging;
using System;
using System.Threading;

namespace jaltaRen.Server.Messaging.Helpers
{
    public class PingPongService
    {
        private readonly IServiceBus mBus;
        private readonly string mWhoAmI;
        private UnsubscribeAction mPingHandler;

        public PingPongService(IServiceBus bus, string whoAmI)
        {
            mBus = bus;
            mWhoAmI = whoAmI;

            mPingHandler = bus.SubscribeHandler<Ping>(p =>
            {
                // A ping counts as addressed to this service when its target matches this
                // service's name, ignoring case, or when it has no target at all.
                if (string.Equals(p.ToServiceName, mWhoAmI, StringComparison.InvariantCultureIgnoreCase) ||
                    string.IsNullOrEmpty(p.ToServiceName))
                {
                    bus.Publish(new Pong(p.CorrelationId, p.FromServiceName, mWhoAmI));
                }
            });
        }

        public Task<bool> Ping(string toServiceName, int waitTimeMs = 10000)
        {
            return Task.Factory.StartNew(() =>
            {
                var waitHandle = new AutoResetEvent(false);

                var ping = new Ping(toServiceName, mWhoAmI, DateTimeOffset.Now);

                // Subscribed before publishing so that a quick reply is not missed. Any Pong whose
                // sender name matches the target, ignoring case, sets the event, whatever its
                // correlation ID.
                var unsubscribePong = mBus.SubscribeHandler<Pong>(p =>
                {
                    if (p.FromServiceName.Equals(toServiceName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        waitHandle.Set();
                    }
                });

                try
                {
                    mBus.Publish(ping);

                    // True if a matching Pong arrived within waitTimeMs (10000 ms, ten seconds, by
                    // default); false once that time runs out.
                    return waitHandle.WaitOne(TimeSpan.FromMilliseconds(waitTimeMs));
                }
                finally
                {
                    // A holder whose bus is not set yet returns no unsubscribe action.
                    if (unsubscribePong != null)
                    {
                        unsubscribePong();
                    }
                    waitHandle.Dispose();
                }
            });
        }
    }
}
