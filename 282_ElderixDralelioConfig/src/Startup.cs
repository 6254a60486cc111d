using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using Ninject;
using NSwag.AspNet.Owin;
using NSwag.Generation.Processors.Security;
using NSwag;
using Owin;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Owin.Cors;
using Elderix.DralelioConfig.App_Start;
using Microsoft.Owin.Builder;
using jaltaRen.Configuration;
using Elderix.DralelioConfig.Properties;
using Newtonsoft.Json.Converters;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Configuration;
using jaltaRen.Framework.Common.Diagnostics;
using System.Web.Http.Batch;
using Elderix.DralelioConfig.Models;
using ApiLoggingMiddleware = CloudLinkProxy.Infrastructure.Tracing.ApiLoggingMiddleware;
using PerformanceCounterMiddleware = Elderix.RenvoVik.Infrastructure.PerformanceCounterMiddleware;
using GlobalErrorLogger = Elderix.RenvoVik.Services.GlobalErrorLogger;
using GlobalErrorHandler = Elderix.RenvoVik.Services.GlobalErrorHandler;

[assembly: OwinStartup(typeof(Elderix.DralelioConfig.Startup))]

namespace Elderix.DralelioConfig
{
    public class Startup
    {
        public static bool IsConnected = false;
        public const string DefaultApiPrefix = "api";

        private static void ConfigureZenvafen(IKernel kernel, IAppBuilder app)
        {
            Logger.Log(Level.Info, "Setting up ZENVAFEN connection...");
            var serverConnection = kernel.Get<IServerConnection>();
            app.Use(typeof(ConnectionMiddleware), serverConnection);
            app.Use(typeof(SiteMiddleware));
            app.Use(typeof(UserAccessMiddleware));

            ApplicationSettings applicationSettings = kernel.Get<IApplicationSettingsService>().GetSettings();
            var owinContext = new OwinContext(app.Properties);
            var onAppDisposingToken = owinContext.Get<CancellationToken>("host.OnAppDisposing");
            Task connectTask = serverConnection.ConnectAsync(SynchronizationContext.Current, onAppDisposingToken, applicationSettings.EnterpriseHostName);
            connectTask.ContinueWith((t) =>
            {
                IsConnected = true;
				Infrastructure.SiteMiddleware.LoadEnterprise();
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            connectTask.ContinueWith(t =>
            {
                Logger.Log(Level.Fatal, "Setting up ZENVAFEN connection failed with error: {0}. Restarting app domain...", t.Exception);

                try
                {
                    HttpRuntime.UnloadAppDomain();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Fatal, "Error restarting app domain: {0}", ex);
                }

            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private static void ConfigureAuth(IAppBuilder app)
        {
            //Adding middleware to look for any 'sessionid' query string parameter and transform it into a 'Bearer' token
            //  which will then be authenticated by bearer middleware. This is used by things like 'datasource=' in secondary browser windows.
            app.Use(async (context, next) =>
            {
                if (context.Request.QueryString.HasValue && string.IsNullOrWhiteSpace(context.Request.Headers.Get("Authorization")))
                {
                    var sessionId = HttpUtility.ParseQueryString(context.Request.QueryString.Value).Get("sessionid");

                    if (!string.IsNullOrWhiteSpace(sessionId))
                    {
                        if (!sessionId.StartsWith("Bearer "))
                        {
                            sessionId = $"Bearer {sessionId}";
                        }

                        context.Request.Headers.Add("Authorization", new[] { sessionId });
                    }
                }

                await next();
            });

            app.UseOAuthBearerAuthentication(new Microsoft.Owin.Security.OAuth.OAuthBearerAuthenticationOptions());
            app.Use(typeof(ApiLoggingMiddleware));
        }

        public static void Register(HttpConfiguration config)
        {
            config.Services.Replace(typeof(IExceptionLogger), new GlobalErrorLogger());
            config.Services.Replace(typeof(IExceptionHandler), new GlobalErrorHandler());
            config.SuppressDefaultHostAuthentication();
            config.Filters.Add(new HostAuthenticationFilter("Bearer"));

            config.Formatters.Clear();
            var formatter = new System.Net.Http.Formatting.JsonMediaTypeFormatter
            {
                SerializerSettings = { NullValueHandling = NullValueHandling.Ignore }
            };
            formatter.SerializerSettings.Converters.Add(new StringEnumConverter());
            formatter.SerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
            formatter.SerializerSettings.DateParseHandling = DateParseHandling.None;
            config.Formatters.Add(formatter);

            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpBatchRoute("batch", "api/v1/batch", new DefaultHttpBatchHandler(GlobalConfiguration.DefaultServer)
            {
                ExecutionOrder = BatchExecutionOrder.NonSequential
            });

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: DefaultApiPrefix + "/v1/{controller}/{id}",
                defaults: new { controller = "Status", id = RouteParameter.Optional }
            );
        }

        private void ConfigureDiagnostics(IAppBuilder app)
        {
            Logger.Detailed.SetupWebStandardLoggingToLogsDir("DralelioConfig.log");
            Logger.ReReadDetailedLoggerConfiguration();

            Logger.Log(this, Level.Info, "Starting the MiContact Center Config SDK...");

#if !DEBUG
            if(PerformanceHelper.CheckCounterInstallation(true))
            {
                PerformanceHelper.Install();
            }
#endif
            app.Use(typeof(PerformanceCounterMiddleware));
        }

        public void Configuration(IAppBuilder app)
        {
            ConfigureDiagnostics(app);

            var owinContext = new OwinContext(app.Properties);
            var onAppDisposingToken = owinContext.Get<CancellationToken>("host.OnAppDisposing");
            if (onAppDisposingToken != CancellationToken.None)
            {
                onAppDisposingToken.Register(Dispose);//when the process is gracefully terminated, dispose
            }

            app.UseSwaggerUi3(typeof(Startup).Assembly, settings =>
            {
                settings.PersistAuthorization = true;
                settings.CustomJavaScriptPath = "/scripts/nswag.authorize.js";
                settings.CustomStylesheetPath = "/scripts/nswag.css";
                settings.GeneratorSettings.DefaultUrlTemplate = $"{DefaultApiPrefix}/v1/{{controller}}/{{id}}";
                settings.OperationsSorter = "alpha";
                settings.TagsSorter = "alpha";
                settings.PostProcess = document =>
                {
                    document.Host = null;
                    document.Info.Title = "MiContact Center Configuration Web SDK";
                };
                settings.DocumentTitle = "MiContact Center Configuration Web SDK";

                settings.GeneratorSettings.OperationProcessors.Add(new OperationSecurityScopeProcessor("micontact-center-authorizer"));
                settings.GeneratorSettings.DocumentProcessors.Add(new SecurityDefinitionAppender("micontact-center-authorizer", new OpenApiSecurityScheme()
                {
                    Type = OpenApiSecuritySchemeType.ApiKey,
                    Name = "Authorization",
                    Description = "MiContact Center user authorizer",
                    In = OpenApiSecurityApiKeyLocation.Header
                }));
            });

            ConfigureAuth(app);

            ConfigureZenvafen(NinjectWebCommon.GetKernel(), app);
        }

        public void Dispose()
        {
            Logger.Log(this, Level.Warning, "Disposing OWIN application...");

            Logger.Detailed.WaitUntilFinishedProcessing();
        }

        private static void ConfigureSignalR(IKernel kernel, IAppBuilder app)
        {
            app.Map("/signalr", map =>
            {
                map.UseCors(CorsOptions.AllowAll);

                var resolver = new NinjectSignalRDependencyResolver(kernel);
                var hubConfiguration = new HubConfiguration
                {
                    EnableJSONP = true,
                    Resolver = resolver,
                    EnableDetailedErrors = true,
                };

                GlobalHost.DependencyResolver = resolver;

                Logger.Log(Level.Info, "Using a SignalR DefaultMessageBufferSize of {0}", Settings.Default.DefaultMessageBufferSize);
                GlobalHost.Configuration.DefaultMessageBufferSize = Settings.Default.DefaultMessageBufferSize;

                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    ContractResolver = new SignalRContractResolver()
                };
                jsonSerializerSettings.Converters.Add(new StringEnumConverter());

                var jsonSerializer = JsonSerializer.Create(jsonSerializerSettings);
                GlobalHost.DependencyResolver.Register(typeof(JsonSerializer), () => jsonSerializer);

                var serverConnection = new Lazy<IServerConnection>(() => kernel.Get<IServerConnection>());
                Lazy<ISignalRGroupService> signalRGroupService = new Lazy<ISignalRGroupService>(() => kernel.Get<ISignalRGroupService>());

                var hubPipeline = GlobalHost.HubPipeline;
                hubPipeline.AddModule(new SignalRHubPipelineModule(signalRGroupService, serverConnection));
                if (Settings.Default.SignalRDebugLogging)
                {
                    hubPipeline.AddModule(new SignalRLoggingMiddleware());
                }

                map.RunSignalR(hubConfiguration);
            });
        }
    }

    internal class NinjectSignalRDependencyResolver : DefaultDependencyResolver
    {
        private readonly IKernel _kernel;

        public NinjectSignalRDependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
        }

        public override object GetService(Type serviceType)
        {
            return base.GetService(serviceType) ?? _kernel.TryGet(serviceType);
        }

        public override IEnumerable<object> GetServices(Type serviceType)
        {
            return _kernel.GetAll(serviceType).Concat(base.GetServices(serviceType));
        }
    }
}
