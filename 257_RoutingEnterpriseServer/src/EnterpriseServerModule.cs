/*
 * Binds IMediaProvider to EnterpriseMediaProvider in Ninject, so every resolution shares one
 * instance.
 */
using Elderix.Routing.Common.Providers;
using Ninject.Modules;

namespace Routing.EnterpriseServer
{
    public class EnterpriseServerModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IMediaProvider>().To<EnterpriseMediaProvider>().InSingletonScope();
        }
    }
}
