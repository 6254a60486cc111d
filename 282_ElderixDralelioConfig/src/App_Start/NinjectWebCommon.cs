/*
 * Sets up Ninject dependency injection for the web application and connects it to ASP.NET Web API.
 * The assembly attributes make WebActivatorEx call Start before the application starts and Stop
 * when it shuts down. Start registers the per-request and Ninject HTTP modules, then has the
 * bootstrapper build the kernel through CreateKernel and RegisterServices. Stop disposes the
 * message bus before shutting the kernel down. NinjectDependencyScope and
 * NinjectDependencyResolver let Web API resolve its types from a Ninject resolution root.
 */
using System;
using System.Linq;
using System.Web;

using MassTransit;

using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Ninject;
using Ninject.Activation;
using Ninject.Web.Common;

using Elderix.DralelioConfig;
using Elderix.DralelioConfig.App_Start;
using Elderix.DralelioConfig.Models.EntityFramework;
using Elderix.DralelioConfig.Services;

using jaltaRen.Framework.Common.Logging;

using WebActivatorEx;


using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

using System.Web.Http.Controllers;
using RouteService = Elderix.RenvoVik.Services.RouteService;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(NinjectWebCommon), "Stop")]

namespace Elderix.DralelioConfig.App_Start
{
    public static class NinjectWebCommon
    {
        /// <summary>
        /// Shared by Start, Stop and GetKernel; its Kernel only exists after Start has called
        /// Initialize.
        /// </summary>
        private static readonly Bootstrapper mBootstrapper = new Bootstrapper();

        /// <summary>
        /// Starts the application
        /// </summary>
        public static void Start()
        {
            // Both modules are registered before the kernel is built. OnePerRequestHttpModule ends
            // request-scoped objects, such as the data context, when each request finishes.
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            mBootstrapper.Initialize(CreateKernel);
        }

        /// <summary>
        /// Stops the application.
        /// </summary>
        public static void Stop()
        {
            try
            {
                // The bus is resolved and disposed inside the try, so a failure to resolve or
                // dispose it is only logged and the kernel shutdown below still runs.
                var bus = mBootstrapper.Kernel.Get<IServiceBus>();

                if (bus != null)
                {
                    bus.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            mBootstrapper.ShutDown();
        }

        /// <summary>
        /// Callers must not use this until Start has initialized the bootstrapper.
        /// </summary>
        public static IKernel GetKernel()
        {
            return mBootstrapper.Kernel;
        }

        /// <summary>
        /// Creates the kernel that will manage your application.
        /// </summary>
        /// <returns>The created kernel.</returns>
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                // In Ninject.Web.Common the Bootstrapper's kernel is shared static state, so a
                // fresh Bootstrapper returns the kernel that Initialize set.
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // If any registration throws, the partly built kernel is disposed and the
                // exception is rethrown, so Initialize fails instead of running with missing
                // bindings.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
            // Singleton scope gives one instance for the kernel's lifetime, shared by every
            // request and thread.
            kernel.Bind<IApplicationSettingsService>().To<ApplicationSettingsService>().InSingletonScope();

            // Request scope gives one data context per HTTP request, which is released when the
            // request ends.
            kernel.Bind<IZenvafenDataContext>()
                .To<ZENVAFENDataEntities>().InRequestScope();

            kernel.Bind<IFileUploadService>().To<FileUploadService>().InSingletonScope();

            kernel.Bind<IServerConnection>().To<ServerConnection>().InSingletonScope();

            kernel.Bind<IConfiguration>().To<ConfigurationService>().InSingletonScope();

            kernel.Bind<ISecurity>().To<SecurityService>().InSingletonScope();

            kernel.Bind<IApplicationProfileService>().To<ApplicationProfileService>().InSingletonScope();

            // Ninject does not build this object; it returns SignalR's global connection manager,
            // so hub contexts come from the running host.
            kernel.Bind<IConnectionManager>().ToMethod(ctx => GlobalHost.ConnectionManager).InSingletonScope();

            kernel.Bind<ISignalRGroupService>().To<SignalRGroupService>().InSingletonScope();

            kernel.Bind<IHttpClientService>().To<HttpClientService>().InSingletonScope();

            kernel.Bind<ILazyElasticClient>().To<LazyElasticClient>().InSingletonScope();

            kernel.Bind<IContactIndexController>().To<ContactIndexController>().InSingletonScope();

            kernel.Bind<IMessageIndexController>().To<MessageIndexController>().InSingletonScope();

            kernel.Bind<ICaseIndexController>().To<CaseIndexController>().InSingletonScope();

            kernel.Bind<IVoiceIndexController>().To<VoiceIndexController>().InSingletonScope();

            kernel.Bind<ISearch>().To<ElasticsearchProxy>().InSingletonScope();

            // This is the only transient binding here, so each resolution creates a new
            // RouteService.
            kernel.Bind<IRouteService>().To<RouteService>().InTransientScope();

            kernel.Bind<IDistributedLockClient>().To<DistributedLockClient>().InSingletonScope();
        }
    }

    /// <summary>
    /// Adapts a Ninject resolution root to Web API's IDependencyScope.
    /// </summary>
    public class NinjectDependencyScope : System.Web.Http.Dependencies.IDependencyScope
    {
        protected Ninject.Syntax.IResolutionRoot mResolutionRoot;

        public NinjectDependencyScope(Ninject.Syntax.IResolutionRoot kernel)
        {
            mResolutionRoot = kernel;
        }

        public object GetService(Type serviceType)
        {
            // The request is optional and unique. An unbound type yields an empty result, so
            // SingleOrDefault returns null, which is what Web API expects for types it should
            // build itself.
            var request = mResolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, true);
            return mResolutionRoot.Resolve(request).SingleOrDefault();
        }

        public System.Collections.Generic.IEnumerable<object> GetServices(Type serviceType)
        {
            // With isUnique false every matching binding is resolved, and ToList creates all the
            // instances now.
            var request = mResolutionRoot.CreateRequest(serviceType, null, new Ninject.Parameters.Parameter[0], true, false);
            return mResolutionRoot.Resolve(request).ToList();
        }

        /// <summary>
        /// Disposing the scope does nothing, so the kernel behind it stays alive.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class NinjectDependencyResolver : NinjectDependencyScope, 
        System.Web.Http.Dependencies.IDependencyResolver
    {
        private readonly IKernel mKernel;

        public NinjectDependencyResolver(IKernel kernel)
            : base(kernel)
        {
            mKernel = kernel;
        }

        /// <summary>
        /// No child scope is created: every Web API scope resolves from the root kernel, and
        /// per-request lifetime comes from the HTTP module instead.
        /// </summary>
        public System.Web.Http.Dependencies.IDependencyScope BeginScope()
        {
            return this;
        }

    }
}
