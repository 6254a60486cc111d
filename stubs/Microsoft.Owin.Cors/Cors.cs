// Stand-in for Microsoft.Owin.Cors: CORS as OWIN middleware. A preflight (OPTIONS with
// Access-Control-Request-Method) from an allowed origin is answered at once; other requests from
// an allowed origin get Access-Control-Allow-Origin on their response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Cors;

namespace Microsoft.Owin.Cors
{
    public class CorsPolicy
    {
        public bool AllowAnyOrigin { get; set; }
        public bool AllowAnyHeader { get; set; }
        public bool AllowAnyMethod { get; set; }
        public bool SupportsCredentials { get; set; }
        public IList<string> Origins { get; } = new List<string>();
        public IList<string> Headers { get; } = new List<string>();
        public IList<string> Methods { get; } = new List<string>();
        public long? PreflightMaxAge { get; set; }
    }

    public class CorsOptions
    {
        public static CorsOptions AllowAll => new CorsOptions
        {
            Policy = new CorsPolicy { AllowAnyOrigin = true, AllowAnyHeader = true, AllowAnyMethod = true, SupportsCredentials = true }
        };

        public CorsPolicy Policy { get; set; } = new CorsPolicy();
    }

    public class CorsMiddleware : OwinMiddleware
    {
        readonly CorsPolicy mPolicy;

        public CorsMiddleware(OwinMiddleware next, CorsOptions options) : base(next)
        {
            mPolicy = options.Policy;
        }

        public override Task Invoke(IOwinContext context)
        {
            var origin = context.Request.Headers.Get("Origin");
            if (origin == null || !(mPolicy.AllowAnyOrigin || mPolicy.Origins.Contains(origin, StringComparer.OrdinalIgnoreCase)))
                return Next.Invoke(context);

            var method = context.Request.Headers.Get("Access-Control-Request-Method");
            if (context.Request.Method == "OPTIONS" && method != null)
            {
                if (!mPolicy.AllowAnyMethod && !mPolicy.Methods.Contains(method, StringComparer.OrdinalIgnoreCase))
                    return Next.Invoke(context);
                Stamp(context, origin);
                context.Response.Headers.Set("Access-Control-Allow-Methods", method);
                var headers = context.Request.Headers.Get("Access-Control-Request-Headers");
                if (!string.IsNullOrEmpty(headers)) context.Response.Headers.Set("Access-Control-Allow-Headers", headers);
                if (mPolicy.PreflightMaxAge.HasValue) context.Response.Headers.Set("Access-Control-Max-Age", mPolicy.PreflightMaxAge.Value.ToString());
                context.Response.StatusCode = 200;
                return Task.FromResult(0);
            }

            Stamp(context, origin);
            return Next.Invoke(context);
        }

        void Stamp(IOwinContext context, string origin)
        {
            var allowAnyWithoutCredentials = mPolicy.AllowAnyOrigin && !mPolicy.SupportsCredentials;
            context.Response.Headers.Set("Access-Control-Allow-Origin", allowAnyWithoutCredentials ? "*" : origin);
            if (mPolicy.SupportsCredentials) context.Response.Headers.Set("Access-Control-Allow-Credentials", "true");
        }
    }
}

namespace Owin
{
    public static class CorsExtensions
    {
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options)
        {
            return app.Use(typeof(CorsMiddleware), options);
        }
    }
}
