/*
 * Declares Web API routing endpoints, each returning IHttpActionResult. POST takes a ringing
 * request body, PUT takes an id plus an update body, and DELETE takes an id and a reason string.
 */
using Elderix.Routing.Common.Routing;
using System.Web.Http;

namespace Elderix.Routing.Common.MediaProviders
{
    public interface IRoutingController
    {
        IHttpActionResult PostRoute([FromBody] RingingRequestModel ringingRequest);
        IHttpActionResult PutRoute(string id, [FromBody] UpdateRequestModel updateRequest);
        IHttpActionResult DeleteRoute(string id, string reason);
    }
}
