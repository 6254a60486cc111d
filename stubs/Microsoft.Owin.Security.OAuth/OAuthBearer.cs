// Stand-in for Microsoft.Owin.Security.OAuth: bearer-token authentication. This is a sign-in
// stand-in: a request's "Authorization: Bearer <token>" is read with the options'
// AccessTokenFormat and, when that gives a ticket, its identity becomes the request's user. The
// original's default token format (machine-key protected tickets) is not rebuilt, so without an
// AccessTokenFormat every request stays anonymous.
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.OAuth;

namespace Microsoft.Owin.Security.OAuth
{
    public static class OAuthDefaults
    {
        public const string AuthenticationType = "Bearer";
    }

    public class OAuthBearerAuthenticationOptions : AuthenticationOptions
    {
        public OAuthBearerAuthenticationOptions() : base(OAuthDefaults.AuthenticationType) { }

        public ISecureDataFormat<AuthenticationTicket> AccessTokenFormat { get; set; }
        public string Realm { get; set; }
    }

    public class OAuthBearerAuthenticationMiddleware : OwinMiddleware
    {
        readonly OAuthBearerAuthenticationOptions mOptions;

        public OAuthBearerAuthenticationMiddleware(OwinMiddleware next, OAuthBearerAuthenticationOptions options) : base(next)
        {
            mOptions = options;
        }

        public override Task Invoke(IOwinContext context)
        {
            var header = context.Request.Headers.Get("Authorization");
            if (mOptions.AccessTokenFormat != null && header != null && header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                var ticket = mOptions.AccessTokenFormat.Unprotect(header.Substring(7).Trim());
                var expires = ticket?.Properties.ExpiresUtc;
                if (ticket?.Identity != null && (!expires.HasValue || expires.Value > DateTimeOffset.UtcNow)
                    && mOptions.AuthenticationMode == AuthenticationMode.Active)
                    context.Request.User = new ClaimsPrincipal(ticket.Identity);
            }
            return Next.Invoke(context);
        }
    }
}

namespace Owin
{
    public static class OAuthBearerAuthenticationExtensions
    {
        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options)
        {
            return app.Use(typeof(OAuthBearerAuthenticationMiddleware), options);
        }
    }
}
