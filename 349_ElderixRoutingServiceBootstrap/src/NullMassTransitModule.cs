using MassTransit;
using Ninject.Modules;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging.Helpers;

namespace Elderix.Routing.ServiceBootstrap
{
    // This null module is used to insure that no bindings are created for consumers that
    // should not be created. (i.e. We don't want someone to use Ninject to attempt to get the ServiceBus)
    internal class NullMassTransitModule : NinjectModule
    {
        #region NinjectModule

        /// <summary>
        /// Binds IServiceBus to a null bus as a singleton so resolving the bus never yields the
        /// real one when this module replaces MassTransitModule.
        /// </summary>
        public override void Load()
        {
            Bind<IServiceBus>().To<NullServiceBus>().InSingletonScope();
        }

        #endregion
    }
}
