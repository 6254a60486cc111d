using System;
using MassTransit;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.MassTransitRuntimeServices {
    /// <summary>
    /// The subscription service: Start builds the runtime services bus (its queue, the sagas and the
    /// consumers of the container), Stop closes it.
    /// </summary>
    public class SubscriptionService : IService {
        private readonly Func<IServiceBus> mBusFactory;
        private IServiceBus mBus;

        public SubscriptionService(Func<IServiceBus> busFactory) {
            mBusFactory = busFactory;
        }

        public void Start() {
            mBus = mBusFactory();
            Logger.Log(Level.Info, "Subscription service receiving at {0}", mBus.Endpoint.Address);
        }

        public void Stop() {
            if (mBus != null) {
                mBus.Dispose();
                mBus = null;
            }
        }
    }
}
