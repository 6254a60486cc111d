using Ninject.Modules;
using Elderix.Routing.Common.Providers;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Modules
{
    /// <summary>
    /// A module which defines DI bindings for specific OpenMedia instances of commonly used service interfaces
    /// </summary>
    public class OpenMediaModule : NinjectModule
    {
        /// <summary>
        /// Rebind rather than Bind, so this replaces any IGlobalMediaProvider binding already
        /// loaded, and one instance is shared kernel-wide.
        /// </summary>
        public override void Load()
        {
            Rebind<IGlobalMediaProvider>().To<GlobalMediaProvider>().InSingletonScope();
        }
    }
}
