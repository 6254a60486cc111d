using System;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// The Azure sign-in endpoint and OAuth scope that a Microsoft 365 mail server's OAuth host
    /// (OAuthServer, e.g. outlook.office365.com) belongs to: the national clouds (.us, .de, .cn)
    /// sign in at their own login host.
    /// </summary>
    public static class EmailGlobalSettings
    {
        /// <summary>
        /// The token endpoint pattern: {0} is the tenant, {1} the endpoint name ("token").
        /// </summary>
        public static string GetOffice365AzureEndpointURLPatternFromMailServer(string oAuthServer, Guid mailServerId)
        {
            string host = Host(oAuthServer);
            string login = host.EndsWith(".us") ? "login.microsoftonline.us"
                : host.EndsWith(".de") ? "login.microsoftonline.de"
                : host.EndsWith(".cn") ? "login.chinacloudapi.cn"
                : "login.microsoftonline.com";
            return "https://" + login + "/{0}/oauth2/v2.0/{1}";
        }

        /// <summary>
        /// The client-credentials scope of the mail server's host, e.g. https://outlook.office365.com/.default.
        /// </summary>
        public static string GetOffice365OAuthAzureScopeFromMailServer(string oAuthServer, Guid mailServerId)
        {
            return "https://" + Host(oAuthServer) + "/.default";
        }

        private static string Host(string oAuthServer)
        {
            string server = (oAuthServer ?? string.Empty).Trim().ToLowerInvariant();
            Uri uri;
            return Uri.TryCreate(server, UriKind.Absolute, out uri) && uri.Host.Length > 0 ? uri.Host : server.TrimEnd('/');
        }
    }
}
