using FluentNHibernate.Mapping;
using jaltaRen.Services.MassTransitRuntimeServices.Sagas;

namespace jaltaRen.Services.MassTransitRuntimeServices.Mappings {
    public class SubscriptionClientSagaMap : ClassMap<SubscriptionClientSaga> {
        public SubscriptionClientSagaMap() {
            Table("SubscriptionClientSaga");
            Id(x => x.CorrelationId).GeneratedBy.Assigned();
            Map(x => x.ControlUri);
            Map(x => x.DataUri);
        }
    }
}
