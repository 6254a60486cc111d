/*
 * Sets up the application's Ninject container and runs the startup checks that depend on it;
 * WebActivator calls Start before the application starts and Stop when it shuts down. Start sets
 * up logging, creates a fresh cancellation source, registers the per-request and Ninject HTTP
 * modules, and has the bootstrapper build the kernel through CreateKernel, which binds every
 * service and installs the Web API resolver. The public initialize and check methods resolve
 * services from that kernel, so they work only after Start. The cancellation token is shared:
 * ConfigProvider gets it at construction and ConfigLoader.Register gets it too, and Stop cancels
 * it before unregistering the loader and shutting the kernel down.
 */
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Http;
using Csla.Configuration;
using Magnum;
using MassTransit;
using MassTransit.Context;
using Microsoft.Web.Infrastructure.DynamicModuleHelper;
using Elderix.Routing.Common;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Ninject;
using Ninject.Modules;
using Ninject.Web.Common;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Infrastructure;
using jaltaRen.MCCWA.Models;
using jaltaRen.Server.Messaging.Helpers;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Helpers;
using WebActivator;

[assembly: WebActivator.PreApplicationStartMethod(typeof(jaltaRen.MCCWA.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivator.ApplicationShutdownMethodAttribute(typeof(jaltaRen.MCCWA.App_Start.NinjectWebCommon), "Stop")]

namespace jaltaRen.MCCWA.App_Start
{
    public static class NinjectWebCommon
    {
        /// <summary>
        /// A single static bootstrapper holds the kernel, which is read through GetKernel.
        /// </summary>
        private static readonly Bootstrapper mBootStrapper = new Bootstrapper();
        /// <summary>
        /// Null until Start runs, so InitializeProviderManager and kernel creation both depend on
        /// Start having created it.
        /// </summary>
        private static CancellationTokenSource mTokenSource;

        /// <summary>
        ///     Starts the application
        /// </summary>
        public static void Start()
        {
            Logger.Detailed.SetupWebStandardLoggingToLogsDir("MccWa.log");
            Logger.Log(Level.Info, "Starting MccWa...");

            // If Start runs again, the old source is disposed so that only the newest token is
            // handed out.
            if (mTokenSource != null)
                mTokenSource.Dispose();
            // Must exist before Initialize, because RegisterServices reads mTokenSource.Token
            // while the kernel is being built.
            mTokenSource = new CancellationTokenSource();
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            // Initialize calls CreateKernel to build and configure the kernel.
            mBootStrapper.Initialize(CreateKernel);
        }

        /// <summary>
        ///     Stops the application.
        /// </summary>
        public static void Stop()
        {
            Logger.Log(Level.Info, "Stopping MccWa...");
            // Cancelling first signals everything holding the token before the loader is
            // unregistered.
            if (mTokenSource != null)
                mTokenSource.Cancel();

            // The finally block shuts the kernel down even if resolving or unregistering the
            // loader throws.
            try
            {
                // Unregister the ConfigManager events and timer.
                var configLoader = GetKernel().Get<ConfigLoader>();
                configLoader.Unregister();
            }
            finally
            {
                mBootStrapper.ShutDown();
            }
        }

        public static bool InitializeProviderManager()
        {
            // Register config manager
            var configLoader = GetKernel().Get<ConfigLoader>();
            // ConfigLoader is a singleton, so this is the same instance that Stop later
            // unregisters.
            return configLoader.Register(mTokenSource.Token);
        }

        public static bool InitializeMassTransitServiceBus()
        {
            try
            {
                Logger.Log(Level.Info, "Initializing Mass Transit Service Bus...");
                // The binding is added at call time rather than in RegisterServices, and the
                // following Get constructs the initializer.
                GetKernel().Bind<ServiceBusInitializer>().ToSelf();
                var serviceBusInitializer = GetKernel().Get<ServiceBusInitializer>();
                // A NullServiceBus means no real bus was connected, which counts as failure even
                // though no exception was thrown.
                if (!(serviceBusInitializer.ServiceBus is NullServiceBus))
                {
                    Logger.Log(Level.Info, "Mass Transit Service Bus initialized!");
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, ex);
            }
            // Reached both when the bus is a NullServiceBus and when setup threw.
            return false;
        }

        /// <summary>
        ///     checking that the storage path is accessible
        /// </summary>
        public static bool IsStoragePathAccessible()
        {
            // Declared outside the first try so that the second try can use the resolved provider.
            IConfigProvider configProvider;
            try
            {
                Logger.Log(Level.Info, "Instantiating Config Provider...");
                configProvider = GetKernel().Get<IConfigProvider>();
                if (configProvider == null)
                {
                    Logger.Log(Level.Warn, "Config Provider was null!");
                    return false;
                }

                Logger.Log(Level.Info, "Config Provider instantiated!");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warn, e);
                return false;
            }

            try
            {
                var storagePath = configProvider.StoragePath;
                Logger.Log(Level.Info, "StoragePath: {0}", storagePath);

                // following is used only for checking, removing Unused local
#pragma warning disable 168, 219
                var accessCheck = Directory.GetCreationTime(storagePath);
#pragma warning restore 168, 219
                // Throwing here sends a missing directory into the catch below, so it raises the
                // same alarm as any other access failure.
                if (!Directory.Exists(storagePath))
                    throw new DirectoryNotFoundException(storagePath);
                // The creation time read above is discarded; the existence check proves the
                // directory can be reached, and reaching this line means it succeeded.
                Logger.Log(Level.Debug, "Clearing alarm for StoragePathNotAccessibleToMCCWa ({0})", AlarmIdentifiers.StoragePathNotAccessibleToMCCWa);
                // ClearAlarm logs its own failures instead of throwing, so a successful check
                // still returns true.
                ClearAlarm(AlarmIdentifiers.StoragePathNotAccessibleToMCCWa);
                return true;
            }
            catch (Exception e)
            {
                // Any exception from reading the path ends here; the alarm is raised and the check
                // reports false.
                Logger.Log(Level.Critical, "Raising alarm for StoragePathNotAccessibleToMCCWa ({0}). Error: {1}", AlarmIdentifiers.StoragePathNotAccessibleToMCCWa, e.Message);
                RaiseAlarm(AlarmIdentifiers.StoragePathNotAccessibleToMCCWa);
                return false;
            }
        }

        /// <summary>
        ///     Required so that the TemplateCacheProvider can be instatiated.
        /// </summary>
        public static void LoadTemplateCache()
        {
            // Resolving the singleton forces its construction now rather than on first use by a
            // request.
            var templateCacheProvider = GetKernel().Get<ITemplateCacheProvider>();
            if (templateCacheProvider == null)
            {
                Logger.Log(Level.Warn, "TemplateCache is not loaded.");
            }
        }

        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();
                RegisterServices(kernel);
                // Web API controllers get their dependencies from this kernel.
                GlobalConfiguration.Configuration.DependencyResolver = new NinjectDependencyResolver(kernel);
                return kernel;
            }
            catch
            {
                // A partly configured kernel is disposed, and the rethrow lets the bootstrapper
                // see that startup failed.
                kernel.Dispose();
                throw;
            }
        }

        /// <summary>
        ///     Load your modules or register your services here!
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        private static void RegisterServices(IKernel kernel)
        {
            kernel.Load(new MassTransitModule());
            // The argument name must match the ConfigProvider constructor parameter so that it
            // receives the token created in Start.
            kernel.Bind<IConfigProvider>()
                .To<ConfigProvider>()
                .InSingletonScope()
                .WithConstructorArgument("cancelToken", mTokenSource.Token);
            kernel.Bind<IHelper>().To<HelperCommon>().InSingletonScope();
            kernel.Bind<IEmail>().To<RebexEmail>();
            kernel.Bind<ILazyElasticClient>().To<LazyElasticClient>().InSingletonScope();

            // connect Elastic Search Client
            kernel.Get<ILazyElasticClient>().ConnectAsync(default);
            // Bindings with no scope, such as IEmail and IEmailProvider, give a new instance on
            // each resolve, while the singletons are shared for the kernel's lifetime.
            kernel.Bind<IMessageIndexController>().To<MessageIndexController>().InSingletonScope();
            kernel.Bind<ISearch>().To<ElasticsearchProxy>().InSingletonScope();
            kernel.Bind<IEmailProvider>().To<EmailProvider>();
            kernel.Bind<IHttpCustomContext>().To<HttpMccwaContext>().InSingletonScope();
            kernel.Bind<IProviderManager>().To<ProviderManager>().InSingletonScope();
            kernel.Bind<ConfigLoader>().ToSelf().InSingletonScope();
            kernel.Bind<ITrackingParticipant>().To<NullTrackingParticipant>().InSingletonScope();
            kernel.Bind<IAlarmProvider>().To<AlarmProvider>().InSingletonScope();
            kernel.Bind<ITemplateCacheProvider>().To<TemplateCacheProvider>().InSingletonScope();
        }

        private static IKernel GetKernel()
        {
            return mBootStrapper.Kernel;
        }

        /// <summary>
        ///     Raises the alarm.
        /// </summary>
        /// <param name="alarmId"></param>
        private static void RaiseAlarm(Guid alarmId)
        {
            try
            {
                // A failure to reach the alarm provider is logged at Warn and swallowed, so the
                // caller's result does not depend on alarm delivery.
                var alarmProvider = GetKernel().Get<IAlarmProvider>();
                if (alarmProvider != null)
                    alarmProvider.RaiseAlarm(alarmId, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "Cannot raise alarm {0}. {1}",
                    alarmId, ex.Message);
            }
        }

        /// <summary>
        ///     Clears the alarm.
        /// </summary>
        /// <param name="alarmId"></param>
        private static void ClearAlarm(Guid alarmId)
        {
            try
            {
                // Like RaiseAlarm, this swallows and logs failures so the storage check still
                // returns its own result.
                var alarmProvider = GetKernel().Get<IAlarmProvider>();
                if (alarmProvider != null)
                    alarmProvider.ClearAlarm(alarmId, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "Cannot clear alarm {0}. {1}",
                    alarmId, ex.Message);
            }
        }

    }    
}
