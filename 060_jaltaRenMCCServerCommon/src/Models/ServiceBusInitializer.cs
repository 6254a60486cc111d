using MassTransit;

namespace jaltaRen.MCC.Server.Common.Models {
    /// <summary>
    /// component used to services the bus and app IOC configs.  This breaks the circular dependency of the nInject kernal needing to construct a
    /// service before all resident components are loaded.  this class will receive the component and its dependencies will be satisfied shortly
    /// thereafter.
    /// </summary>
    public class ServiceBusInitializer {
        /// <summary>
        /// constructor.  create a new ServiceBusInitializer
        /// </summary>
        /// <param name="serviceBus">the service bus to initialize</param>
        public ServiceBusInitializer(IServiceBus serviceBus) {
            // Holds whatever bus is injected; the setter stays public so the bus can be replaced
            // once later dependencies are satisfied.
            this.ServiceBus = serviceBus;
        }

        /// <summary>
        /// the service bus to initialize
        /// </summary>
        public IServiceBus ServiceBus { get; set; }
    }
}
