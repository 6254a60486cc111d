using System.Threading;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Owin;
using CloudLinkProxy.App_Start;
using CloudLinkProxy.Infrastructure;
using CloudLinkProxy.Infrastructure.Tracing;
using CloudLinkProxy.Services.Common;
using Microsoft.Owin;
using Ninject;
using Owin;

[assembly: OwinStartup(typeof(CloudLinkProxy.Startup))]

namespace CloudLinkProxy
{
    /// <summary>
    /// The proxy's OWIN pipeline: its performance counter and API logging middlewares, then Web API
    /// with the controllers' attribute routes, each controller built by the Ninject kernel that
    /// NinjectWebCommon starts. Starts the server connection, which starts the proxy's services.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            var kernel = NinjectWebCommon.GetKernel();
            var config = new HttpConfiguration();
            WebApiConfig.Register(config, kernel);

            var onAppDisposingToken = new OwinContext(app.Properties).Get<CancellationToken>("host.OnAppDisposing");

            app.Use(typeof(PerformanceCounterMiddleware));
            app.Use(typeof(ApiLoggingMiddleware));
            // Web API's OWIN adapter as UseWebApi adds it (UseWebApi itself takes the strong-named
            // Owin.IAppBuilder, which the Owin stand-in cannot be)
            app.Use(typeof(HttpMessageHandlerAdapter), new HttpMessageHandlerOptions
            {
                MessageHandler = new HttpServer(config),
                BufferPolicySelector = new OwinBufferPolicySelector(),
                ExceptionLogger = ExceptionServices.GetLogger(config),
                ExceptionHandler = ExceptionServices.GetHandler(config),
                AppDisposing = onAppDisposingToken
            });
            _ = kernel.Get<IServerConnection>().ConnectAsync(SynchronizationContext.Current, onAppDisposingToken);
        }
    }
}
