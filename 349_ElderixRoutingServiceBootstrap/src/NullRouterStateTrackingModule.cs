/*
 * Uses null router database types: a new context on each resolve and one shared tracker. It also
 * registers a single RecordPurger, which the kernel builds itself.
 */
using Ninject.Modules;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;

namespace Elderix.Routing.ServiceBootstrap
{
    public class NullRouterStateTrackingModule : NinjectModule
    {
        #region Ninject

        public override void Load()
        {
            Bind<IRouterDbContext>().To<NullRouterDbContext>().InTransientScope();
            Bind<IRouterDbTracker>().To<NullRouterDbTracker>().InSingletonScope();
            Bind<RecordPurger>().ToSelf().InSingletonScope();
        }
        #endregion
    }
}
