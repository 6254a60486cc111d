/*
 * Serves GET api/v1/status by returning the snapshot from the IServerConnection resolved from the
 * global kernel.
 */
using Ninject;
using System.Net.Http;
using System.Web.Http;
using jaltaRen.Routing.Multimedia.Models;

namespace jaltaRen.Routing.Multimedia.MediaProviders.Controllers
{
    [RoutePrefix("api/v1/status")]
    public class StatusController : ApiController, IStatusController
    {
        private readonly IServerConnection mServerConnection;

        public StatusController() {
            // Each request creates a controller that resolves the connection from the kernel, and
            // every GET triggers a fresh health check.
            mServerConnection = GlobalKernelAccess.Kernel.Get<IServerConnection>();
        }
        [Route("")]
        [HttpGet]
        public ServiceStatusModel GetStatus()
        {
            return mServerConnection.CurrentStatus;
        }
    }
}
