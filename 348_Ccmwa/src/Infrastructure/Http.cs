using System.Web;

namespace Ccmwa.Infrastructure
{
    public static class Http
    {
        /// <summary>
        /// The site's root as an absolute URL ending in "/", e.g. "https://host:8443/ccmwa/",
        /// taken from the current request.
        /// </summary>
        public static string GetAbsoluteApplicationBase()
        {
            HttpRequest request = HttpContext.Current.Request;
            string applicationPath = request.ApplicationPath ?? "/";
            if (!applicationPath.EndsWith("/"))
                applicationPath += "/";
            return request.Url.GetLeftPart(System.UriPartial.Authority) + applicationPath;
        }
    }
}
