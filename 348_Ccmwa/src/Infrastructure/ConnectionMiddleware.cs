/*
 * OWIN middleware that answers every request with 503 Service Unavailable until the application
 * settings report ready, then passes requests on unchanged.
 */
using Ccmwa.Services;
using Microsoft.Owin;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading.Tasks;

namespace Ccmwa.Infrastructure
{
    class ConnectionMiddleware: OwinMiddleware
    {
        private readonly IApplicationSettings mApplicationSettings;

        public ConnectionMiddleware(OwinMiddleware next, Services.IApplicationSettings applicationSettings) : base(next)
        {
            mApplicationSettings = applicationSettings;
        }

        public override async Task Invoke(IOwinContext context)
        {
            // A missing settings object is treated as not ready, so requests stay blocked.
            if (mApplicationSettings == null || mApplicationSettings.IsReady == false)
            {
                context.Response.StatusCode = 503;
                context.Response.ReasonPhrase = "The chat server is still initializing";

                // Retry-After is sent as a seconds count, asking the client to wait 30 seconds.
                context.Response.Headers.Add("Retry-After", new string[] { "30" });

                Logger.Log(this, Level.Warn, "Blocked request to [{0}]. The web app is initializing...", context.Request.Path);

                // Returning without Next.Invoke ends the pipeline here, so no later middleware or
                // handler sees the request.
                return;
            }

            await Next.Invoke(context);
        }
    }
}
