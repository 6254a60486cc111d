/*
 * Adds shorthand methods to Web API controllers that build the custom action results around the
 * controller's current Request. The timeout and Accepted results throw ArgumentNullException when
 * that Request is null, so these suit code running inside an action.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace Elderix.RenvoVik.Infrastructure
{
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

    public static RequestFailedResult RequestFailed(this ApiController controller, string message, string reasonPhrase)
    {
      return new RequestFailedResult(message, controller.Request, reasonPhrase);
    }
  }
}
