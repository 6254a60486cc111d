using IApplicationSettingsService = Elderix.DralelioConfig.Services.IApplicationSettingsService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.Http.Batch;
using System.Web.Http.Cors;
using System.Web.Http.ExceptionHandling;
using Elderix.RenvoVik.App_Start;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.AspNet.SignalR.Transports;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NSwag;
using NSwag.AspNet.Owin;
using NSwag.Generation.Processors.Security;
using Ninject;
using Microsoft.Owin.Security.OAuth;
using NSwag.Generation.WebApi;
using Owin;
using WebApiThrottle;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Diagnostics;
using UserAccessMiddleware = Elderix.DralelioConfig.Infrastructure.UserAccessMiddleware;
using ApiLoggingMiddleware = CloudLinkProxy.Infrastructure.Tracing.ApiLoggingMiddleware;
using SignalRLoggingMiddleware = Elderix.DralelioConfig.Infrastructure.SignalRLoggingMiddleware;

namespace Elderix.RenvoVik
{
	internal class SignalRContractResolver : IContractResolver
	{
		private readonly Assembly _assembly;
		private readonly IContractResolver _camelCaseContractResolver;
		private readonly IContractResolver _defaultContractSerializer;

		public SignalRContractResolver()
		{
			_defaultContractSerializer = new DefaultContractResolver();
			_camelCaseContractResolver = new CamelCasePropertyNamesContractResolver();
			_assembly = typeof(Connection).Assembly;
		}

		public JsonContract ResolveContract(Type type)
		{
			if (type.Assembly.Equals(_assembly))
			{
				return _defaultContractSerializer.ResolveContract(type);
			}

			return _camelCaseContractResolver.ResolveContract(type);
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

	public class Startup
	{
		public const string DefaultApiPrefix = "api";

		private static void ConfigureZenvafen(IKernel kernel, IAppBuilder app)
		{
			Logger.Log(Level.Detailed, "Setting up ZENVAFEN connection...");

			var serverConnection = kernel.Get<IServerConnection>();

			app.Use(typeof(ConnectionMiddleware), serverConnection);
			app.Use(typeof(UserAccessMiddleware));

			var settings = kernel.Get<IApplicationSettingsService>().GetSettings();

			// Get the owin host cancellation token - this will be cancelled when the owin app is shut down
			var ct = new OwinContext(app.Properties).Get<CancellationToken>("host.OnAppDisposing");

			// Can't await this otherwise it will block config
			serverConnection.ConnectAsync(SynchronizationContext.Current, ct, settings.EnterpriseHostName).ContinueWith(t =>
			{
				Logger.Log(Level.Standard, "Setting up ZENVAFEN connection failed with error: {0}. Restarting app domain...", t.Exception);

				try
				{
					using (var manager = new Microsoft.Web.Administration.ServerManager())
					{
						var siteName = HostingEnvironment.ApplicationHost.GetSiteName();
						var site = manager.Sites[siteName];
						var virtualPath = HostingEnvironment.ApplicationHost.GetVirtualPath();
						var application = site.Applications[virtualPath];

						var appPool = manager.ApplicationPools[application.ApplicationPoolName];

						appPool.Recycle();
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Standard, "Error recycling app pool: {0}", ex);
				}
			}, TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Configure the Open Authentication server
		/// </summary>
		private static void ConfigureAuth(IAppBuilder app)
		{
			//some apps can't set the authorization header, so pick it up out of the query string instead if so
			app.Use(async (context, next) =>
			{
				if (context.Request.QueryString.HasValue)
				{
					if (string.IsNullOrWhiteSpace(context.Request.Headers.Get("Authorization")))
					{
						var sessionId = HttpUtility.ParseQueryString(context.Request.QueryString.Value).Get("sessionid");
						if (!string.IsNullOrWhiteSpace(sessionId))
						{
							if (!sessionId.StartsWith("Bearer "))
							{
								sessionId = string.Format("Bearer {0}", sessionId);
							}

							context.Request.Headers.Add("Authorization", new[] { sessionId });
						}
					}
				}

				await next();
			});

			//this validates incoming access tokens
			app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions());

			app.Use(typeof (ApiLoggingMiddleware));
		}
		
		public static void Register(HttpConfiguration config)
		{
			// Replace the default exception handlers with our own global implementations which will return our default error message
			config.Services.Replace(typeof(IExceptionLogger), new GlobalErrorLogger());
			config.Services.Replace(typeof(IExceptionHandler), new GlobalErrorHandler());

			var origins = WebConfigurationManager.AppSettings["CorsAllowedOrigins"];
			var methods = WebConfigurationManager.AppSettings["CorsAllowedMethods"];
			var headers = WebConfigurationManager.AppSettings["CorsAllowedHeaders"];

			var corsOrigins = origins ?? "*";
			var corsHeaders = headers ?? "*";
			var corsMethods = methods ?? "*";

			var cors = new EnableCorsAttribute(corsOrigins, corsHeaders, corsMethods);
			config.EnableCors(cors);

			//Use an OWIN based authentication 
			config.SuppressDefaultHostAuthentication();
			config.Filters.Add(new HostAuthenticationFilter(OAuthDefaults.AuthenticationType));

			//Override the default response format
			config.Formatters.Clear();

			var formatter = new JsonMediaTypeFormatter
			                {
				                SerializerSettings =
				                {
					                NullValueHandling = NullValueHandling.Ignore
				                }
			                };

			formatter.SerializerSettings.Converters.Add(new StringEnumConverter());
			formatter.SerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
			formatter.SerializerSettings.DateParseHandling = DateParseHandling.None;
			
			config.Formatters.Add(formatter);

			// Use WebAPI attribute based routing
			config.MapHttpAttributeRoutes();

			config.Routes.MapHttpBatchRoute("batch", $"{DefaultApiPrefix}/v1/batch", new DefaultHttpBatchHandler(GlobalConfiguration.DefaultServer) { ExecutionOrder = BatchExecutionOrder.NonSequential });

			config.Routes.MapHttpRoute("DefaultApi", $"{DefaultApiPrefix}/v1/{{controller}}/{{id}}", new { controller = "Status", id = RouteParameter.Optional });

			var assemblyPath = HttpRuntime.AppDomainAppPath; 

			if (File.Exists(Path.Combine(assemblyPath, "ThrottlePolicy.config")))
			{
				Logger.Log(Level.Detailed, "Using ThrottlePolicy.config from [{0}]", assemblyPath);

				// WebAPI Rate Limiting
				config.MessageHandlers.Add(new ThrottlingHandler
				{
					Policy = ThrottlePolicy.FromStore(new PolicyConfigurationProvider()),
					Repository = new CacheRepository(),
					QuotaExceededResponseCode = HttpStatusCode.ServiceUnavailable,
					QuotaExceededMessage = "Too many requests! We can only allow {0} per {1}"
				});
			}
			else
			{
				Logger.Log(Level.Warning, new Token(typeof(Startup)), "WebApiThrottle disabled - [ThrottlePolicy.config] is missing from [{0}]", assemblyPath);
			}
		}

		
		private void ConfigureDiagnostics(IAppBuilder app)
		{
			Logger.Log(this, Level.Detailed, "Starting the MiContact Center Web SDK...");

			// Uninstall counters then sleep for a bit before installing the counters again
			// if config file tells us to.
			if (Properties.Settings.Default.UninstallPerformanceCountersOnStartup)
			{
				Logger.Log(this, Level.Detailed, "Config option UninstallPerformanceCountersOnStartup set to true so UnInstalling performance counters...");
				PerformanceHelper.Uninstall(Assembly.GetExecutingAssembly().GetName().Name);
				Logger.Log(this, Level.Detailed, "Sleeping 3 seconds after uninstalling before reinstalling performance counters...");
				Thread.Sleep(3000);
			}

			// Install performance counters if we are not installed already
			Logger.Log(this, Level.Detailed, "Checking if performance counters are installed...");
			if (PerformanceHelper.CheckCounterInstallation(true))
			{
				Logger.Log(this, Level.Detailed, "Installing performance counters...");
				PerformanceHelper.Install(Assembly.GetExecutingAssembly().GetName().Name);
				Logger.Log(this, Level.Detailed, "Performance counters are installed.");
			}
			else
			{
				Logger.Log(this, Level.Detailed, "Performance counters are already installed.");
			}
			
			app.Use<PerformanceCounterMiddleware>();
		}


		public void Configuration(IAppBuilder app)
		{
			ConfigureDiagnostics(app);
			
			var cancellationToken = new OwinContext(app.Properties).Get<CancellationToken>("host.OnAppDisposing");
			if (cancellationToken != CancellationToken.None)
			{
				cancellationToken.Register(Dispose);
			}

			//this generates the swagger api docs, it works out default url path templates from routes for your own controllers
			app.UseSwaggerUi3(typeof(Startup).Assembly, settings =>
			{
				settings.PersistAuthorization = true;
				settings.CustomJavaScriptPath = "/scripts/nswag.authorize.js";
				settings.CustomStylesheetPath = "/scripts/nswag.css";
				settings.GeneratorSettings.DefaultUrlTemplate = $"{DefaultApiPrefix}/v1/{{controller}}/{{id}}";
				settings.OperationsSorter = "alpha";
				settings.TagsSorter = "alpha";
				settings.EnableTryItOut = Properties.Settings.Default.SwaggerEnableTryItOut;
				settings.PostProcess = document =>
				{
					document.Host = null;
					document.Info.Title = "MiContact Center Web SDK";
				};

				settings.DocumentTitle = "MiContact Center Web SDK";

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

			ConfigureSignalR(NinjectWebCommon.GetKernel(), app);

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

				var signalrDependencyResolver = new NinjectSignalRDependencyResolver(kernel);

				var tm = signalrDependencyResolver.Resolve<ITransportManager>() as TransportManager;

				if (!Settings.Default.SignalRTransportForeverFrameEnabled)
				{
					Logger.Log(Level.Detailed, "Removing foreverFrame transport for signalR");

					// If we don't remove this, it'll potentially be negotiated by browsers despite the config the ZENVAFEN has, we should ideally enforce
					// what the ZENVAFEN is telling the SDK so we're consistent with what the ZENVAFEN wants, not what the browser is doing.
					tm?.Remove("foreverFrame");
				}

				if (!Settings.Default.SignalRTransportServerSentEventsEnabled)
				{
					Logger.Log(Level.Detailed, "Removing serverSentEvents transport for signalR");

					// If we don't remove this, it'll potentially be negotiated by browsers despite the config the ZENVAFEN has, we should ideally enforce
					// what the ZENVAFEN is telling the SDK so we're consistent with what the ZENVAFEN wants, not what the browser is doing.
					tm?.Remove("serverSentEvents");
				}

				if (!Settings.Default.SignalRTransportLongPollingEnabled)
				{
					Logger.Log(Level.Detailed, "Removing longPolling transport for signalR");

					// If we don't remove this, it'll potentially be negotiated by browsers despite the config the ZENVAFEN has, we should ideally enforce
					// what the ZENVAFEN is telling the SDK so we're consistent with what the ZENVAFEN wants, not what the browser is doing.
					tm?.Remove("longPolling");
				}

				if (!Settings.Default.SignalRTransportWebSocketsEnabled)
				{
					Logger.Log(Level.Detailed, "Removing webSockets transport for signalR");

					// If we don't remove this, it'll potentially be negotiated by browsers despite the config the ZENVAFEN has, we should ideally enforce
					// what the ZENVAFEN is telling the SDK so we're consistent with what the ZENVAFEN wants, not what the browser is doing.
					tm?.Remove("webSockets");
				}


				var signalrConfig = new HubConfiguration
				{
					EnableJSONP = true,
					Resolver = signalrDependencyResolver,
					EnableDetailedErrors = true,
				};

				GlobalHost.DependencyResolver = signalrDependencyResolver;

				Logger.Log(Level.Detailed, "Using a SignalR DefaultMessageBufferSize of {0}", Settings.Default.DefaultMessageBufferSize);
				GlobalHost.Configuration.DefaultMessageBufferSize = Settings.Default.DefaultMessageBufferSize;

				GlobalHost.Configuration.ConnectionTimeout = Settings.Default.SignalRConnectionTimeout;
				Logger.Log(Level.Detailed, "SignalR ConnectionTimeout set to {0}", GlobalHost.Configuration.ConnectionTimeout);

				GlobalHost.Configuration.DisconnectTimeout = Settings.Default.SignalRDisconnectTimeout;

				Logger.Log(Level.Detailed, "SignalR DisconnectTimeout set to {0}", GlobalHost.Configuration.DisconnectTimeout);

				if (Settings.Default.DisableSignalRKeepAlive)
				{
					Logger.Log(Level.Detailed, "Disabling SignalR KeepAlive");
					GlobalHost.Configuration.KeepAlive = null;
				}
				else
				{
					Logger.Log(Level.Detailed, "SignalR KeepAlive set to {0} before setting it manually", GlobalHost.Configuration.KeepAlive);
					try
					{
						GlobalHost.Configuration.KeepAlive = Settings.Default.SignalRKeepAliveInterval;
						Logger.Log(Level.Detailed, "SignalR KeepAlive set to {0}", GlobalHost.Configuration.KeepAlive);
					}
					catch (Exception e)
					{
						Logger.Log(Level.Standard, "Error trying to set custom value of {0} for SignalR KeepAlive:{1}", Settings.Default.SignalRKeepAliveInterval, e);
						Logger.Log(Level.Detailed, "SignalR KeepAlive set to {0} instead", GlobalHost.Configuration.KeepAlive);
					}
				}

				var jsonSerializerSettings = new JsonSerializerSettings()
				{
					ContractResolver = new SignalRContractResolver()
				};

				jsonSerializerSettings.Converters.Add(new StringEnumConverter());

				var serializer = JsonSerializer.Create(jsonSerializerSettings);
				GlobalHost.DependencyResolver.Register(typeof(JsonSerializer), () => serializer);

				var serverConnection = new Lazy<IServerConnection>(() => kernel.Get<IServerConnection>());
				
				var signalRGroupService = new Lazy<ISignalRGroupService>(() => kernel.Get<ISignalRGroupService>());

				GlobalHost.HubPipeline.AddModule(new SignalRHubPipelineModule(signalRGroupService, serverConnection));
				GlobalHost.HubPipeline.AddModule(new SignalRReconnectPipelineModule(signalRGroupService));

				if (Settings.Default.SignalRDebugLogging)
				{
					GlobalHost.HubPipeline.AddModule(new SignalRLoggingMiddleware());
				}

				map.RunSignalR(signalrConfig);
			});
		}
	}
}
