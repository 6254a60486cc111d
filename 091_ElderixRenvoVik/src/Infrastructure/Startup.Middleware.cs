using Microsoft.Owin;
using Elderix.RenvoVik.Services;
using Elderix.RenvoVik.Properties;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http.Owin;
using System.Web.Hosting;

namespace Elderix.RenvoVik.Infrastructure
{
    internal class ConnectionMiddleware : OwinMiddleware
    {
        private readonly IServerConnection mCnn;

        public ConnectionMiddleware(OwinMiddleware next, IServerConnection serverConnection) : base(next)
        {
            mCnn = serverConnection;
        }

        public override async Task Invoke(IOwinContext context)
        {
            // Block web api requests and signalR connections while the web app is initializing
            if (context.Request.Path.StartsWithSegments(new PathString("/api"), out PathString remainingPath) ||
                context.Request.Path.ToString().Contains("signalr"))
            {
                // Allow api calls from swagger (the root "/api" base path suffix) and /api/user/status so the
                // client can know when the system is ready and allow login.
                if (remainingPath.HasValue && remainingPath.Value != "/" && !mCnn.IsReady &&
                    !remainingPath.Value.EndsWith("/status") && 
                    !remainingPath.Value.EndsWith("/diagnostics"))
                {
                    context.Response.StatusCode = (int)HttpStatusCode.ServiceUnavailable;
                    context.Response.ReasonPhrase = "The server is still initializing";
                    // Retry-After is sent as a seconds count, asking the client to wait 30 seconds.
                    context.Response.Headers.Add("Retry-After", new[] { "30" });

                    Logger.Log(this, Level.Warning, $"Blocked request to [{context.Request.Path}]. The web app is initializing...");
                    return;
                }
            }
           
            // Hand off to next middleware component 
            // UNLESSS an error has been returned as the response
            await Next.Invoke(context);
        }
    }
     
    internal class PerformanceCounterMiddleware : OwinMiddleware
    {
        public static readonly CounterHelper<StandardCounters> counterHelper = PerformanceHelper.CreateCounterHelper<StandardCounters>();

        public PerformanceCounterMiddleware(OwinMiddleware next) : base(next)
        {
        }
        public override async Task Invoke(IOwinContext context)
        {
            // The try wraps only the counter increment; exceptions from later middleware propagate.
            try
            {
                // Increment Request Counters Per Second
                counterHelper.Increment(StandardCounters.RequestsPerSecond);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error incrementing Requests Per Second performance counter: {0}.", ex.Message);
            }

            // Hand off to next middleware component 
            // UNLESSS an error has been returned as the response
            await Next.Invoke(context);
        }
    }
}
