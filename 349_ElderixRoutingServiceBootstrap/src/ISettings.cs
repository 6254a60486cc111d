/*
 * Declares a read-only string setting that holds the router endpoint.
 */
using jaltaRen.Configuration.BusinessObjects.Notifications;

namespace Elderix.Routing.ServiceBootstrap
{
    public interface ISettings
    {
        string RouterEndpoint { get; }
    }
}
