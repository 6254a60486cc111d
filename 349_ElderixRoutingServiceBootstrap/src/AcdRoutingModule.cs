using Ninject;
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
            // Diagnostics resolve through IConversationRouter, so they report on the same
            // singleton ConversationRouter instance as the binding above.
            Bind<IConversationRouterDiagnostics>().ToMethod(ctx => (IConversationRouterDiagnostics)ctx.Kernel.Get<IConversationRouter>());
        }

        #endregion
    }
}
