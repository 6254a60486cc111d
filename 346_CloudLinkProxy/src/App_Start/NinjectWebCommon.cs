/*
 * Builds and tears down the application's Ninject kernel. The WebActivatorEx attributes run Start
 * before the application starts and Stop at shutdown. Start first registers the per-request and
 * Ninject HTTP modules, then hands CreateKernel to the bootstrapper. CreateKernel adds two
 * infrastructure bindings and calls RegisterServices, which maps each service interface to its
 * implementation as a singleton. GetKernel exposes the same kernel to code outside dependency
 * injection once Start has run.
 */
using System;
using System.Web;
using CloudLinkProxy.Services.ContactCenterServices.DralelioConfig;
using CloudLinkProxy.Services.ContactCenterServices.RenvoVik;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject;
using Ninject.Web.Common;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.CloudlinkServices.Chat;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.CloudlinkServices.Presence;
using CloudLinkProxy.Services.CloudlinkServices.Router;
using CloudLinkProxy.Services.CloudlinkServices.Workflow;
using CloudLinkProxy.Services.ProxyServices;
using JalreNo;
using JalreNo.Storage;


[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(CloudLinkProxy.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(CloudLinkProxy.App_Start.NinjectWebCommon), "Stop")]

namespace CloudLinkProxy.App_Start
{
    public static class NinjectWebCommon
    {
        /// <summary>
        /// Static, so the bootstrapper and the kernel it owns live from Start until Stop for the
        /// whole application domain.
        /// </summary>
        private static readonly Bootstrapper mBootstrapper = new Bootstrapper();

        /// <summary>
        /// Starts the application
        /// </summary>
        public static void Start()
        {
            // Dynamic module registration is only accepted during pre-application start, which is
            // why this runs from the PreApplicationStartMethod hook rather than later.
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            // Initialize invokes CreateKernel and stores the resulting kernel in the bootstrapper.
            mBootstrapper.Initialize(CreateKernel);
        }

        /// <summary>
        /// Stops the application.
        /// </summary>
        public static void Stop()
        {
            // Shutting down disposes the kernel, which also disposes the singleton instances it
            // created.
            mBootstrapper.ShutDown();
        }

        /// <summary>
        /// Gets the kernel.
        /// </summary>
        public static IKernel GetKernel()
        {
            // Reads the kernel from the bootstrapper, so the value is only set after Start has
            // initialized it.
            return mBootstrapper.Kernel;
        }

        /// <summary>
        /// Creates the kernel that will manage your application.
        /// </summary>
        /// <returns>The created kernel.</returns>
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            // Any failure while binding leaves a half-configured kernel, which the catch block
            // disposes.
            try
            {
                // Bootstrapper keeps its kernel in static state, so a fresh Bootstrapper inside
                // this factory reads back the kernel built here rather than a new one.
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                // NinjectHttpModule, registered in Start, loads every IHttpModule binding; this
                // adds the Ninject.Web.Common application initialization module to that set.
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // Disposes the partly built kernel before rethrowing, so startup fails with the
                // original exception and no kernel remains alive.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Modules that must be registered as chronological things are getting initialized
        /// and the dependencies must all be in place
        /// </summary>
        private static void RegisterServices(IKernel kernel)
        {
            // Binding only records the mapping; InSingletonScope creates one instance per kernel
            // on first resolve, shares it across all requests and threads, and disposes it with
            // the kernel. Construction order follows resolution and constructor dependencies, not
            // the order of these lines.
            kernel.Bind<IChatService>().To<ChatService>().InSingletonScope();
            kernel.Bind<IConnectionService>().To<ConnectionService>().InSingletonScope();
            kernel.Bind<IConfigurationService>().To<ConfigurationService>().InSingletonScope();
            kernel.Bind<IDeviceManagerService>().To<DeviceManagerService>().InSingletonScope();
            kernel.Bind<IInteractionDistributionService>().To<InteractionDistributionService>().InSingletonScope();
            kernel.Bind<ICachedInteractionService>().To<CachedInteractionService>().InSingletonScope();
            kernel.Bind<ISubscriptionAuditorService>().To<SubscriptionAuditorService>().InSingletonScope();
            kernel.Bind<ITranscriptDistributionService>().To<TranscriptDistributionService>().InSingletonScope();
            kernel.Bind<IEphemeralChatTranscriptPurgeService>().To<EphemeralChatTranscriptPurgeService>().InSingletonScope();
            kernel.Bind<IInteractionAuditorService>().To<InteractionAuditorService>().InSingletonScope();
            kernel.Bind<IPresenceAuditorService>().To<PresenceAuditorService>().InSingletonScope();
            kernel.Bind<ISyncService>().To<SyncService>().InSingletonScope();
            kernel.Bind<IAlarmManagerService>().To<AlarmManagerService>().InSingletonScope();
            kernel.Bind<IClientCreationService>().To<ClientCreationService>().InSingletonScope();
            kernel.Bind<IClientRemovalService>().To<ClientRemovalService>().InSingletonScope();
            kernel.Bind<IDaemonCreationService>().To<DaemonCreationService>().InSingletonScope();
            kernel.Bind<IDaemonRemovalService>().To<DaemonRemovalService>().InSingletonScope();
            kernel.Bind<IWorkflowManagerService>().To<WorkflowManagerService>().InSingletonScope();
            kernel.Bind<IInteractionDeletionService>().To<InteractionDeletionService>().InSingletonScope();
            kernel.Bind<ICloudlinkAdminWrapper>().To<CloudlinkAdminWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkAdminService>().To<CloudlinkAdminService>().InSingletonScope();
            kernel.Bind<ICloudlinkAuthWrapper>().To<CloudlinkAuthWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkAuthService>().To<CloudlinkAuthService>().InSingletonScope();
            kernel.Bind<ICloudlinkChatWrapper>().To<CloudlinkChatWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkChatService>().To<CloudlinkChatService>().InSingletonScope();
            kernel.Bind<IStorageSync>().To<StorageSync>().InSingletonScope();
            kernel.Bind<ICloudlinkConfigurationService>().To<CloudlinkConfigurationService>().InSingletonScope();
            kernel.Bind<ICloudlinkNotificationsWrapper>().To<CloudlinkNotificationsWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkNotificationsService>().To<CloudlinkNotificationsService>().InSingletonScope();
            kernel.Bind<ICloudlinkPresenceWrapper>().To<CloudlinkPresenceWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkPresenceService>().To<CloudlinkPresenceService>().InSingletonScope();
            kernel.Bind<ICloudlinkRouterWrapper>().To<CloudlinkRouterWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkRouterService>().To<CloudlinkRouterService>().InSingletonScope();
            kernel.Bind<ICloudlinkWorkflowWrapper>().To<CloudlinkWorkflowWrapper>().InSingletonScope();
            kernel.Bind<ICloudlinkWorkflowService>().To<CloudlinkWorkflowService>().InSingletonScope();
            kernel.Bind<IDralelioAuthService>().To<DralelioAuthService>().InSingletonScope();
            kernel.Bind<IDralelioConfigurationService>().To<DralelioConfigurationService>().InSingletonScope();
            kernel.Bind<IRenvoVikService>().To<RenvoVikService>().InSingletonScope();
            kernel.Bind<IDralelioRouterService>().To<DralelioRouterService>().InSingletonScope();
            kernel.Bind<IApplicationSettingsService>().To<ApplicationSettingsService>().InSingletonScope();
            // The namespace-qualified name selects the HttpService type from Services.Common.
            kernel.Bind<IHttpMethod>().To<Services.Common.HttpService>().InSingletonScope();
            kernel.Bind<IServerConnection>().To<ServerConnection>().InSingletonScope();
            kernel.Bind<ISubscriptionService>().To<SubscriptionService>().InSingletonScope();
            kernel.Bind<ITokenService>().To<TokenService>().InSingletonScope();
        }
    }
}
