/*
 * Two status contracts: one returns a service status on request, the other exposes a connection's
 * current status.
 */
using jaltaRen.Routing.Multimedia.Models;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Controllers
{
    public interface IStatusController
    {
        ServiceStatusModel GetStatus();
    }

    public interface IServerConnection
    {
        ServiceStatusModel CurrentStatus { get; }
    }
}
