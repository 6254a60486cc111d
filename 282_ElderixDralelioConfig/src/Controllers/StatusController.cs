/*
 * Serves GET api/v1/status by returning the status model that the injected server connection
 * reports, passing it back without any change.
 */
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;

namespace Elderix.DralelioConfig.Controllers
{
    [RoutePrefix("api/v1/status")]
    [OpenApiTag("Status", Description = "Provides status information of the state of the server and its core functions")]
    public class StatusController : ApiController
    {
        private readonly IServerConnection mConnection;

        public StatusController(IServerConnection serverConnection) 
            => mConnection = serverConnection;

        /// <summary>
        /// The action returns the model directly, so the framework serializes it into a 200
        /// response.
        /// </summary>
        [Route("")]
        [HttpGet]
        public ServerStatusModel Get() 
            => mConnection.GetCurrentStatus();
    }
}
