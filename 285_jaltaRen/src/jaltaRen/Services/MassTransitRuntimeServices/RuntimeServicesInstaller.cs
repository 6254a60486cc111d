/*
 * Windsor installer that wires up the runtime services. It registers RuntimeServices, the typed
 * subscription-service factory and SubscriptionService as IService. It also registers NHibernate
 * saga repositories for the two subscription sagas, backed by one session factory that maps both
 * saga classes onto the runtime database. Finally it registers the MassTransit bus, which receives
 * over MSMQ from a local queue, handles one message at a time and loads its subscribers from this
 * same container.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using MassTransit;
using MassTransit.NHibernateIntegration.Saga;
using MassTransit.Saga;
using jaltaRen.MassTransit.quareRa;
using jaltaRen.Services.MassTransitRuntimeServices.Mappings;
using jaltaRen.Services.MassTransitRuntimeServices.Sagas;

namespace jaltaRen.Services.MassTransitRuntimeServices {
    class RuntimeServicesInstaller : IWindsorInstaller {
        public void Install(IWindsorContainer container, IConfigurationStore store) {
            // Read once at install time and captured by the lambda below, so later setting changes
            // are not seen.
            var connectionString = RuntimeServices.GetConnectionString();

            container.Register(
                Component.For<RuntimeServices>(),
                Component.For<SubscriptionServiceFactory>().AsFactory(),
                Component.For<IService>().ImplementedBy<SubscriptionService>(),
                Component.For<ISagaRepository<SubscriptionSaga>>().ImplementedBy<NHibernateSagaRepository<SubscriptionSaga>>(),
                Component.For<ISagaRepository<SubscriptionClientSaga>>().ImplementedBy<NHibernateSagaRepository<SubscriptionClientSaga>>(),

                Component
                    .For<NHibernate.ISessionFactory>()
                    .UsingFactoryMethod(x => {
                        // Runs on first resolve; being a singleton, the session factory is built
                        // only once and is shared by both saga repositories.
                        return Fluently.Configure().Database(
                            MsSqlConfiguration.MsSql2008.ConnectionString(connectionString))
                            .Mappings(mapConfig => mapConfig.FluentMappings.Add<SubscriptionClientSagaMap>())
                            .Mappings(mapConfig => mapConfig.FluentMappings.Add<SubscriptionSagaMap>())
                            .BuildSessionFactory();
                    })
                    .LifestyleSingleton()
                );

            container.Register(
                Component.For<IServiceBus>().UsingFactoryMethod(sb => {
                    return ServiceBusFactory.New(sbConfigurator => {
                        // Falls back to "localhost" when no computer name is configured; the
                        // result becomes the bus network name.
                        var name = string.IsNullOrEmpty(jaltaRen.BAL.Settings.Common.ComputerName) ? "localhost" : jaltaRen.BAL.Settings.Common.ComputerName;

                        // Subscribes consumers and sagas registered in this container, which is
                        // why the bus is built lazily after the other registrations.
                        sbConfigurator.Subscribe(x => x.LoadFrom(container));
                        sbConfigurator.UseMsmq(msmq => msmq.VerifyMsmqConfiguration());
                        sbConfigurator.UseJsonSerializer();
                        sbConfigurator.UseControlBus();
                        sbConfigurator.SetNetwork(name);
                        sbConfigurator.ReceiveFrom("msmq://localhost/masstransitruntimeservices");
                        // Limits the bus to one consumer at a time, so saga messages are handled
                        // one after another.
                        sbConfigurator.SetConcurrentConsumerLimit(1);
                        sbConfigurator.UsePfLogging();
                    });
                })
            );
        }
    }
}
