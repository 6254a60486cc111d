/*
 * Binds IServiceBus to one shared ServiceBusHolder. MediaService fetches that bus from the kernel
 * and passes it to the router manager when it starts.
 */
using MassTransit;
using Ninject.Modules;
using jaltaRen.Server.Messaging.Helpers;

namespace Elderix.Routing.ServiceBootstrap
{
    internal class MassTransitModule : NinjectModule
    {
        #region NinjectModule

        public override void Load()
        {
            Bind<IServiceBus>().To<ServiceBusHolder>().InSingletonScope();
        }

        #endregion
    }
}
