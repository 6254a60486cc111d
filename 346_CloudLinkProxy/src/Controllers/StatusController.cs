/*
 * Exposes a GET at api/v1/status, which lacks the [Authorize] attribute that the other API
 * controllers carry. It returns the current server status model directly from the injected server
 * connection and adds no caching or error handling of its own.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;

using NSwag.Annotations;

using System.Web.Http;

namespace CloudLinkProxy.Controllers
{
    [RoutePrefix("api/v1/status")]
    [OpenApiTag("Status", Description = "Provides status information of the state of the server and its core functions.")]
    public class StatusController : ApiController
    {
        #region Attributes

        private readonly IServerConnection mConnection;

        #endregion

        #region Constructors

        public StatusController(IServerConnection serverConnection)
        {
            mConnection = serverConnection;
        }

        #endregion

        #region Actions

        [Route("")]
        public ServerStatusModel Get()
        {
            return mConnection.GetCurrentStatus();
        }

        #endregion
    }
}
