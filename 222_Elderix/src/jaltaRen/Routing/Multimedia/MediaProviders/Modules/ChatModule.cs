using Elderix.Routing.Common.Providers;
using Elderix.Routing.Multimedia.MediaProviders;
using Ninject.Modules;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Modules
{
    /// <summary>The Chat channel: Bindings loads it when the service is started with its key.</summary>
    public class ChatModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IMediaProvider>().To<ChatMediaProvider>().InSingletonScope();
        }
    }
}
