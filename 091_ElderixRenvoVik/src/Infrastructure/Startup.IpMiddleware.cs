/*
 * OWIN middleware that answers requests from listed remote IP addresses with 403 Forbidden and
 * passes every other request on to the next component.
 */
using Microsoft.Owin;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Infrastructure
{
    internal class IpMiddleware : OwinMiddleware
    {        
        /// <summary>
        /// Matched as text against the request's server.RemoteIpAddress environment value, using
        /// this set's own comparer.
        /// </summary>
        private readonly HashSet<string> mDeniedIps;

        public IpMiddleware(OwinMiddleware next, HashSet<string> deniedIps) : base(next)
        {
            mDeniedIps = deniedIps;
        }

        public async override Task Invoke(IOwinContext context)
        {
            var remoteIpAddress = (string)context.Request.Environment["server.RemoteIpAddress"];

            if (mDeniedIps.Contains(remoteIpAddress))
            {
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                context.Response.ReasonPhrase = "The calling API address has been denied by the server";
                // Returning without calling Next ends the pipeline, so later middleware never sees
                // a denied request.
                return;
            }

            // Hand off to next middleware component 
            // UNLESSS an error has been returned as the response
            await Next.Invoke(context);
        }
    }
}
