using FluentNHibernate.Mapping;
using jaltaRen.Services.MassTransitRuntimeServices.Sagas;

namespace jaltaRen.Services.MassTransitRuntimeServices.Mappings {
    public class SubscriptionSagaMap : ClassMap<SubscriptionSaga> {
        public SubscriptionSagaMap() {
            Table("SubscriptionSaga");
            Id(x => x.CorrelationId).GeneratedBy.Assigned();
            Map(x => x.ClientId);
            Map(x => x.EndpointUri);
            Map(x => x.MessageName);
        }
    }
}
