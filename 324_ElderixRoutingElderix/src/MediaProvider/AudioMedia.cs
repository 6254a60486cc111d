using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Media;
using Ninject;
using Ninject.Modules;

namespace Elderix.Routing.Elderix.MediaProvider
{
    /// <summary>
    /// Optional injection attribute for the Elderix provider.
    /// </summary>
    public class ElderixAttribute : OptionalAttribute
    {
    }

    /// <summary>
    /// Used to inject our Media Provider
    /// </summary>
    public class ElderixModule : NinjectModule
    {
        /// <summary>
        /// Sets our Media Provider to be a singleton
        /// </summary>
        public override void Load()
        {
            // One provider serves both interfaces, and InSingletonScope makes every IMediaProvider
            // and IElderixActions request share the same ElderixMediaProvider instance.
            Bind<IMediaProvider, IElderixActions>()
                .To<ElderixMediaProvider>().InSingletonScope();
        }
    }
}
