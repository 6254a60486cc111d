/*
 * Holds the User-Agent header name and a value built lazily once from the product version.
 */
namespace CloudLinkProxy.Models
{
    public static class Http
    {
        private static string mUserAgent;
        public static string UserAgentId =>
        mUserAgent ?? (mUserAgent = $"DralelioBusiness/{Version.ProductVersion}");

        public static string UserAgentHeader => "User-Agent";
    }
}
