/*
 * Provides a Web API message-handler hook that leaves the configuration unchanged.
 */
namespace Ccmwa
{
    using System.Net.Http;
    using System.Web.Http;

    public static class MessageHandlersConfig
    {
        public static void Register(HttpConfiguration config)
        {
        }
    }
}
