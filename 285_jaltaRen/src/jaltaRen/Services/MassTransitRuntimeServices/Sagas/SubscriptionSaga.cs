using System;
using MassTransit;
using MassTransit.Saga;

namespace jaltaRen.Services.MassTransitRuntimeServices.Sagas {
    /// <summary>
    /// One message type that a client bus receives, kept in the SubscriptionSaga table.
    /// </summary>
    public class SubscriptionSaga : ISaga {
        protected SubscriptionSaga() {
        }

        public SubscriptionSaga(Guid correlationId) {
            CorrelationId = correlationId;
        }

        public virtual Guid CorrelationId { get; set; }
        public virtual Guid ClientId { get; set; }
        public virtual string EndpointUri { get; set; }
        public virtual string MessageName { get; set; }
        public virtual IServiceBus Bus { get; set; }
    }
}
