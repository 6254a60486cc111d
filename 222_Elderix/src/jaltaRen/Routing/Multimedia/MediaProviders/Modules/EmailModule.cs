using Elderix.Routing.Common.Providers;
using Elderix.Routing.Multimedia.MediaProviders;
using Ninject.Modules;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Modules
{
    /// <summary>The E-mail channel: Bindings loads it when the service is started with its key.</summary>
    public class EmailModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IMediaProvider>().To<EmailMediaProvider>().InSingletonScope();
        }
    }
}
