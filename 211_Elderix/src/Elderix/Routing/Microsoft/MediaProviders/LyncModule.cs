/*
 * Registers LyncMediaProvider as one singleton that serves both IMediaProvider and IVoiceActions
 * in Ninject.
 */
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Media;
using Ninject.Modules;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public class LyncModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IMediaProvider, IVoiceActions>().To<LyncMediaProvider>().InSingletonScope();
        }
    }
}
