using System;
using System.Linq;
using System.Web;

using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject;
using Ninject.Web.Common;

using Elderix.RenvoVik.App_Start;
using Elderix.RenvoVik.Models.EntityFramework;
using Elderix.RenvoVik.Services;

using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

using IApplicationSettingsService = Elderix.DralelioConfig.Services.IApplicationSettingsService;
using IZenvafenDataContext = Elderix.DralelioConfig.Models.EntityFramework.IZenvafenDataContext;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(NinjectWebCommon), "Stop")]

namespace Elderix.RenvoVik.App_Start
{
    /// <summary>
    /// The site's kernel: Startup takes its connection, settings and SignalR services from here, and
    /// Web API and the hubs their controllers' and hubs' services.
    /// </summary>
    public static class NinjectWebCommon
    {
        private static readonly Bootstrapper mBootstrapper = new Bootstrapper();

        /// <summary>
        /// Starts the application
        /// </summary>
        public static void Start()
        {
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            mBootstrapper.Initialize(CreateKernel);

            // Web API takes the controllers' services from the kernel (the work of Ninject's Web API
            // plug-in, which no registry serves), and looks only at this site's controllers: the
            // library holds every site's, and the twins' attribute routes share names.
            var config = System.Web.Http.GlobalConfiguration.Configuration;
            config.DependencyResolver = new NinjectDependencyResolver(mBootstrapper.Kernel);
            config.Services.Replace(typeof(System.Web.Http.Dispatcher.IAssembliesResolver), new System.Web.Http.Dispatcher.DefaultAssembliesResolver());
            config.Services.Replace(typeof(System.Web.Http.Dispatcher.IHttpControllerTypeResolver),
                new System.Web.Http.Dispatcher.DefaultHttpControllerTypeResolver(t =>
                    t.Namespace != null && t.Namespace.StartsWith("Elderix.RenvoVik.Controllers", StringComparison.Ordinal)
                    && t.IsClass && t.IsPublic && !t.IsAbstract && typeof(System.Web.Http.Controllers.IHttpController).IsAssignableFrom(t)));
        }

        /// <summary>
        /// Stops the application.
        /// </summary>
        public static void Stop()
        {
            mBootstrapper.ShutDown();
        }

        public static IKernel GetKernel()
        {
            return mBootstrapper.Kernel;
        }

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The services that the site's controllers, hubs and ServerConnection take.
        /// </summary>
        private static void RegisterServices(IKernel kernel)
        {
            kernel.Bind<IApplicationSettingsService>().To<ApplicationSettingsService>().InSingletonScope();
            kernel.Bind<IZenvafenDataContext>().To<ZENVAFENDataEntities>().InRequestScope();
            kernel.Bind<IFileUploadService>().To<FileUploadService>().InSingletonScope();

            // the real-time data and the configuration entities, one of each for the site
            kernel.Bind<IProviderManager>().To<ProviderManager>().InSingletonScope();
            kernel.Bind<IObservableEntityCache>().ToMethod(ctx => ObservableEntityCache.Create()).InSingletonScope();

            kernel.Bind<IServerConnection>().To<ServerConnection>().InSingletonScope();
            kernel.Bind<ISecurity>().To<SecurityService>().InSingletonScope();
            kernel.Bind<IApplicationProfileService>().To<ApplicationProfileService>().InSingletonScope();
            kernel.Bind<IStatistics>().To<StatisticsService>().InSingletonScope();
            kernel.Bind<IUserAlarm>().To<UserAlarmService>().InSingletonScope();
            kernel.Bind<ISearchService>().To<SearchService>().InSingletonScope();
            kernel.Bind<IConfiguration>().To<ConfigurationService>().InSingletonScope();
            kernel.Bind<IVoiceService>().To<VoiceService>().InSingletonScope();
            kernel.Bind<ISmsService>().To<Services.SmsService>().InSingletonScope();
            kernel.Bind<IReplyTemplateService>().To<ReplyTemplateService>().InSingletonScope();
            kernel.Bind<ICallbackRequestService>().To<CallbackRequestService>().InSingletonScope();
            kernel.Bind<IOpenMediaService>().To<OpenMediaService>().InSingletonScope();
            kernel.Bind<IEmailService>().To<EmailService>().InSingletonScope();
            kernel.Bind<IConversationControl>().To<ConversationControlService>().InSingletonScope();

            kernel.Bind<IConnectionManager>().ToMethod(ctx => GlobalHost.ConnectionManager).InSingletonScope();
            kernel.Bind<ISignalRGroupService>().To<SignalRGroupService>().InSingletonScope();
            kernel.Bind<IHttpClientService>().To<HttpClientService>().InSingletonScope();

            kernel.Bind<ILazyElasticClient>().To<LazyElasticClient>().InSingletonScope();
            kernel.Bind<IContactIndexController>().To<ContactIndexController>().InSingletonScope();
            kernel.Bind<IMessageIndexController>().To<MessageIndexController>().InSingletonScope();
            kernel.Bind<ICaseIndexController>().To<CaseIndexController>().InSingletonScope();
            kernel.Bind<IReplyTemplateIndexController>().To<ReplyTemplateIndexController>().InSingletonScope();
            kernel.Bind<IDistributedLockClient>().To<DistributedLockClient>().InSingletonScope();
            kernel.Bind<IPopularityIndexController>().To<PopularityIndexController>().InSingletonScope();
            kernel.Bind<IVoiceIndexController>().To<VoiceIndexController>().InSingletonScope();
            kernel.Bind<ISearch>().To<ElasticsearchProxy>().InSingletonScope();

            kernel.Bind<IRouteService>().To<RouteService>().InTransientScope();

            // the service bus that ServerConnection, the chat and callback services take (reads the application settings)
            kernel.Load(new Infrastructure.MassTransitModule());
        }
    }

    /// <summary>
    /// Web API's resolver over the site's kernel: an unbound type resolves to null.
    /// </summary>
    public class NinjectDependencyResolver : System.Web.Http.Dependencies.IDependencyResolver
    {
        private readonly IKernel mKernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            mKernel = kernel;
        }

        public object GetService(Type serviceType)
        {
            var request = mKernel.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, true);
            return mKernel.Resolve(request).SingleOrDefault();
        }

        public System.Collections.Generic.IEnumerable<object> GetServices(Type serviceType)
        {
            var request = mKernel.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, false);
            return mKernel.Resolve(request).ToList();
        }

        public System.Web.Http.Dependencies.IDependencyScope BeginScope()
        {
            return this;
        }

        public void Dispose()
        {
        }
    }
}
