/*
 * Binds SqlTrackingParticipant as one shared instance that serves as both ITrackingParticipant and
 * IMediaProvider. The same object therefore shows up among the media providers.
 */
using Ninject.Modules;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Common.Providers;

namespace Elderix.Routing.ServiceBootstrap
{
    public class EventTrackingModule : NinjectModule
    {
        #region Ninject

        public override void Load()
        {
            Bind<ITrackingParticipant, IMediaProvider>().To<SqlTrackingParticipant>().InSingletonScope();
        }
        #endregion
    }
}
