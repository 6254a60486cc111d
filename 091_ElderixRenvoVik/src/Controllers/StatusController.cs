/*
 * Reports server status and version from the injected IServerConnection and offers an
 * authorization probe. Only the authorization probe requires an authenticated caller; status and
 * version need no [Authorize].
 */
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Controllers
{
    [RoutePrefix("api/v1/status")]
    [OpenApiTag("Status", Description = "Provides status information of the state of the server and its core functions")]
    public class StatusController : ApiController
    {
        private readonly IServerConnection mConnection;

        public StatusController(IServerConnection serverConnection)
        {
            this.mConnection = serverConnection;
        }

        [Route("")]
        [HttpGet]
        public ServerStatusModel Get()
        {
            return mConnection.GetCurrentStatus();
        }

        /// <summary>
        /// Returns 200 with no body once [Authorize] lets the request through, so a client can test
        /// whether its credentials are accepted.
        /// </summary>
        [Authorize]
        [Route("authorization")]
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetAuthorizationStatus()
        {
            return Ok();
        }

        [Route("version")]
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public ServerVersionModel GetVersion()
        {
            return mConnection.GetCurrentVersion();
        }
    }
}
