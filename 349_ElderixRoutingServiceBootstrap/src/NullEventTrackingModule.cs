/*
 * Binds ITrackingParticipant to one shared NullTrackingParticipant. Unlike the SQL binding, it is
 * not registered as an IMediaProvider.
 */
using Ninject.Modules;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;

namespace Elderix.Routing.ServiceBootstrap
{
    public class NullEventTrackingModule : NinjectModule
    {
        #region Ninject

        public override void Load()
        {
            Bind<ITrackingParticipant>().To<NullTrackingParticipant>().InSingletonScope();
        }
        #endregion
    }
}
