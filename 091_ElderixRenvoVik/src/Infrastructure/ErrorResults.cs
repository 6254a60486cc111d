using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// An RequestFailedResult is an IHttpActionResult helper class that produces the standard InternalServerError response containing a failure message and reason.
    /// </summary>
    public class RequestFailedResult : IHttpActionResult
    {
        /// <summary>
        /// The failure message.
        /// </summary>
        public string Message { get; private set; }
        /// <summary>
        /// The HTTP request that initiated the failure.
        /// </summary>
        public HttpRequestMessage Request { get; private set; }
        /// <summary>
        /// The HTTP response reason phrase to include in the error response.
        /// </summary>
        public string ReasonPhrase { get; private set; }

        /// <summary>
        /// Initializes the properties of the RequestFailedResult.
        /// </summary>
        /// <param name="message">The HTTP response message</param>
        /// <param name="request">The HTTP request that initiated the failure</param>
        /// <param name="reasonPhrase">The HTTP response reason phrase</param>
        public RequestFailedResult(string message, HttpRequestMessage request, string reasonPhrase)
        {
            // Both arguments are checked up front so that Execute never has to deal with a null
            // body or a null request; the reason phrase may be null.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            Message = message;
            Request = request;
            ReasonPhrase = reasonPhrase;
        }

        /// <summary>
        /// Callback function for Web API pipeline - asynchronously generates the response to the request.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token for the operation</param>
        /// <returns></returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The response is built synchronously, so the cancellation token is not consulted.
            return Task.FromResult(Execute());
        }

        /// <summary>
        /// Produces a HttpResponseMessage containing the specified parameters.
        /// </summary>
        /// <returns></returns>
        public HttpResponseMessage Execute()
        {
            // The status is always 500 whatever the message says, and the message becomes the
            // plain-text body.
            var response = new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent(Message),
                RequestMessage = Request,
                ReasonPhrase = ReasonPhrase
            };
            return response;
        }
    }

    /// For forbidden requests
    public class ForbiddenResult : IHttpActionResult
    {
        public string Reason { get; private set; }
        public HttpRequestMessage Request { get; private set; }

        /// <summary>
        /// The reason is written as the response body, and no null check is made on either
        /// argument.
        /// </summary>
        public ForbiddenResult(HttpRequestMessage request, string reason)
        {
            Request = request;
            Reason = reason;
        }

        public ForbiddenResult(HttpRequestMessage request)
        {
            Request = request;
            Reason = "Forbidden";
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // CreateResponse uses content negotiation on the request, so the reason string is
            // serialized in whatever format the client accepted.
            return Task.FromResult(Request.CreateResponse(HttpStatusCode.Forbidden, Reason));
        }
    }

    /// For validation failures
    public class ValidationFailedResult : IHttpActionResult
    {
        public string Reason { get; private set; }
        public HttpRequestMessage Request { get; private set; }

        public ValidationFailedResult(HttpRequestMessage request, string reason)
        {
            Request = request;
            Reason = reason;
        }

        /// <summary>
        /// The default reason is the literal text "BadRequest", not a status description.
        /// </summary>
        public ValidationFailedResult(HttpRequestMessage request)
        {
            Request = request;
            Reason = "BadRequest";
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The reason is wrapped in an anonymous object, so clients get a body with an "error"
            // field rather than a bare string.
            return Task.FromResult(Request.CreateResponse(HttpStatusCode.BadRequest, new { error = Reason }));
        }
    }
}
