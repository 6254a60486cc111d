/*
 * Ninject module that binds both IMediaProvider and IFreeSwitchActions to FreeSwitchMediaProvider
 * in singleton scope, so both interfaces resolve to one shared instance per kernel.
 */
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Ninject.Modules;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    /// <summary>
    /// Module class to define IoC configuration
    /// </summary>
    public class FreeSwitchModule: NinjectModule
    {
        public override void Load()
        {
            Bind<IMediaProvider, global::Elderix.Routing.Workflow.Common.Media.IFreeSwitchActions>().To<FreeSwitchMediaProvider>().InSingletonScope();
        }
    }
}
