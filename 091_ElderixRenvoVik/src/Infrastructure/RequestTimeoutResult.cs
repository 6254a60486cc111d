/*
 * Builds an HTTP 408 Request Timeout response whose body is the given message as string content,
 * linked to the originating request. ExecuteAsync just wraps the synchronous Execute in a
 * completed task.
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
  public class RequestTimeoutResult : IHttpActionResult
  {
    public string Message { get; private set; }
    public HttpRequestMessage Request { get; private set; }

    public RequestTimeoutResult(string message, HttpRequestMessage request)
    {
      // Both arguments are required and null for either throws ArgumentNullException; an empty
      // message is accepted and gives an empty body.
      if (message == null)
      {
        throw new ArgumentNullException(nameof(message));
      }

      if (request == null)
      {
        throw new ArgumentNullException(nameof(request));
      }

      Message = message;
      Request = request;
    }

    public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
    {
      return Task.FromResult(Execute());
    }

    public HttpResponseMessage Execute()
    {
      HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.RequestTimeout);
      response.Content = new StringContent(Message);
      response.RequestMessage = Request;
      return response;
    }
  }
}
