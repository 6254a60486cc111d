/*
 * Provides an authentication registration hook whose body registers nothing.
 */
using System.Web;
using Owin;

namespace Ccmwa
{
    public static class AuthConfig
    {
        public static void RegisterAuth()
        {
        }
    }
}
