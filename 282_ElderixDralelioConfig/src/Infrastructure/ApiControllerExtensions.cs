/*
 * Extension methods let any Web API controller create timeout, accepted and failed results in one
 * call. Each passes the controller's current Request into the result it builds.
 */
namespace Elderix.DralelioConfig.Infrastructure
{
    using System.Web.Http;
    using Elderix.DralelioConfig.Models;

    public static class ApiControllerExtensions
    {
        public static RequestTimeoutResult RequestTimeout(this ApiController controller, string message)
        {
            return new RequestTimeoutResult(message, controller.Request);
        }

        public static AcceptedResult Accepted(this ApiController controller)
        {
            return new AcceptedResult(controller.Request);
        }

        /// <summary>
        /// The message and reason phrase go into the result unchanged, next to the request.
        /// </summary>
        public static RequestFailedResult RequestFailed(this ApiController controller, string message, string reasonPhrase)
        {
            return new RequestFailedResult(message, controller.Request, reasonPhrase);
        }
    }
}
