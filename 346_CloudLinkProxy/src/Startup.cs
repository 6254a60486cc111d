using System.Threading;
using System.Web.Http;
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
            app.UseWebApi(config);
            _ = kernel.Get<IServerConnection>().ConnectAsync(SynchronizationContext.Current, onAppDisposingToken);
        }
    }
}
