using System;
using MassTransit;
using MassTransit.Saga;

namespace jaltaRen.Services.MassTransitRuntimeServices.Sagas {
    /// <summary>
    /// A bus known to the subscription service, kept in the SubscriptionClientSaga table.
    /// </summary>
    public class SubscriptionClientSaga : ISaga {
        protected SubscriptionClientSaga() {
        }

        public SubscriptionClientSaga(Guid correlationId) {
            CorrelationId = correlationId;
        }

        public virtual Guid CorrelationId { get; set; }
        public virtual string ControlUri { get; set; }
        public virtual string DataUri { get; set; }
        public virtual IServiceBus Bus { get; set; }
    }
}
