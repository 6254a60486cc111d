using Ninject.Modules;
using Elderix.Routing.Acd;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;

namespace Elderix.Routing.ServiceBootstrap
{
    internal class AcdRoutingModule : NinjectModule
    {
        #region NinjectModule

        public override void Load()
        {
            // Multi-interface binding shares one singleton ConversationRouter between
            // IConversationRouter and IMediaProvider, so GetAll<IMediaProvider> sees the same
            // router instance.
            Bind<IConversationRouter, IMediaProvider>().To<ConversationRouter>().InSingletonScope();
            // A separate binding gets its own singleton scope, so diagnostics may resolve a
            // different ConversationRouter instance than line 18.
            Bind<IConversationRouterDiagnostics>().To<ConversationRouter>().InSingletonScope();
        }

        #endregion
    }
}
