/*
 * Uses the real router database types: a new RouterDbContext on each resolve, one shared
 * RouterDbTracker, and a single RecordPurger that the kernel builds itself.
 */
using Ninject.Modules;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;

namespace Elderix.Routing.ServiceBootstrap
{
    public class RouterStateTrackingModule : NinjectModule
    {
        #region Ninject

        public override void Load()
        {
            Bind<IRouterDbContext>().To<RouterDbContext>().InTransientScope();
            Bind<IRouterDbTracker>().To<RouterDbTracker>().InSingletonScope();
            Bind<RecordPurger>().ToSelf().InSingletonScope();
        }
        #endregion
    }
}
