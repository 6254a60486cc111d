/*
 * Binds both the router database tracker and the tracking participant to shared null
 * implementations. It registers no database context or RecordPurger.
 */
using Ninject.Modules;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;

namespace Elderix.Routing.ServiceBootstrap
{
    public class NullTrackingModule : NinjectModule
    {
        #region Ninject

        public override void Load()
        {
            Bind<IRouterDbTracker>().To<NullRouterDbTracker>().InSingletonScope();
            Bind<ITrackingParticipant>().To<NullTrackingParticipant>().InSingletonScope();
        }
        #endregion
    }
}
