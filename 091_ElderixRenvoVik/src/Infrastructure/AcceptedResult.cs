/*
 * Builds an HTTP 202 Accepted response with no body as a Web API action result, linked to the
 * request it answers. ExecuteAsync wraps the synchronous Execute in an already-completed task, so
 * the cancellation token is never checked.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace Elderix.RenvoVik.Infrastructure
{
  public class AcceptedResult : IHttpActionResult
  {
    public HttpRequestMessage Request { get; private set; }

    public AcceptedResult(HttpRequestMessage request)
    {
      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      Request = request;
    }

    public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
    {
      return Task.FromResult(Execute());
    }

    public HttpResponseMessage Execute()
    {
      HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.Accepted);
      response.RequestMessage = Request;
      return response;
    }
  }
}
