// Stand-in for Microsoft.Owin.Security.Cookies: the names of cookie authentication.
namespace Microsoft.Owin.Security.Cookies
{
    public static class CookieAuthenticationDefaults
    {
        public const string AuthenticationType = "Cookies";
        public const string CookiePrefix = ".AspNet.";
    }
}
