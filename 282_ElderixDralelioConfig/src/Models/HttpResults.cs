using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;


namespace Elderix.DralelioConfig.Models
{
    #region RequestTimeoutResult
    /// <summary>
    /// Represents an action result for a HTTP Status Code 408 (Request Timeout).
    /// </summary>
    public class RequestTimeoutResult : IHttpActionResult
    {
        /// <summary>
        /// Message that describes what the timeout occured on.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Individual that made the timedout request. Allows for tracking back via IDs.
        /// </summary>
        public HttpRequestMessage Request { get; private set; }

        /// <summary>
        /// Constructor that accepts a description of what the timeout occured on and 
        /// the user that made the request.
        /// </summary>
        /// <param name="message">Description of timeout event.</param>
        /// <param name="request">User that made the request.</param>
        public RequestTimeoutResult(string message, HttpRequestMessage request)
        {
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
        }

        /// <summary>
        /// Executes the HTTP response wrapped to enable IHttpActionResult.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>Task with an HTTP response.</returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(Execute());
        }

        /// <summary>
        /// Creates the HTTP response.
        /// </summary>
        /// <returns>HTTP Response that represents the HTTP status code 408 (Request Timeout).</returns>
        public HttpResponseMessage Execute()
        {
            return new HttpResponseMessage(HttpStatusCode.RequestTimeout)
            {
                Content = new StringContent(Message),
                RequestMessage = Request
            };
        }
    }
    #endregion

    #region AcceptedResult
    /// <summary>
    /// Stand in replacement for the MVC System.Web.Mvc.HttpStatusCodeResult. 
    /// Returns HTTP 202 (Accepted).
    /// </summary>
    public class AcceptedResult : IHttpActionResult
    {
        /// <summary>
        /// The user that made the request.
        /// </summary>
        public HttpRequestMessage Request { get; private set; }

        /// <summary>
        /// Constructor that accepts the user that made the request.
        /// </summary>
        /// <param name="request">User that made the request.</param>
        public AcceptedResult(HttpRequestMessage request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            Request = request;
        }

        /// <summary>
        /// Executes the HTTP response wrapped to enable IHttpActionResult.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>Task with an HTTP response.</returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(Execute());
        }

        /// <summary>
        /// Creates the HTTP response.
        /// </summary>
        /// <returns>HTTP Response that represents the HTTP status code 202.</returns>
        public HttpResponseMessage Execute()
        {
            return new HttpResponseMessage(HttpStatusCode.Accepted)
            {
                RequestMessage = Request
            };
        }
    }
    #endregion

    #region RequestFailedResult
    /// <summary>
    /// Stand in replacement for the MVC System.Web.Mvc.HttpStatusCodeResult. 
    /// Returns HTTP 500 (Internal Server) + reason.
    /// </summary>
    public class RequestFailedResult : IHttpActionResult
    {
        /// <summary>
        /// Message to include in the response body.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The user that made the request.
        /// </summary>
        public HttpRequestMessage Request { get; private set; }

        /// <summary>
        /// ReasonPhrase to include in the response header.
        /// </summary>
        public string ReasonPhrase { get; private set; }

        /// <summary>
        /// Constructor that accepts a message to include, the user that made the request 
        /// and a reason to provide in the header.
        /// </summary>
        /// <param name="message">Description of requested failure.</param>
        /// <param name="request">User that made the request.</param>
        /// <param name="reasonPhrase">Reason to provide in the header.</param>
        public RequestFailedResult(string message, HttpRequestMessage request, string reasonPhrase)
        {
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
        /// Executes the HTTP response wrapped to enable IHttpActionResult.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>Task with an HTTP response.</returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(Execute());
        }

        /// <summary>
        /// Creates the HTTP response.
        /// </summary>
        /// <returns>HTTP Response that represents the HTTP status code 500.</returns>
        public HttpResponseMessage Execute()
        {
            return new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                Content = new StringContent(Message),
                RequestMessage = Request,
                ReasonPhrase = ReasonPhrase
            };
        }
    }
    #endregion

    #region ForbiddenResult
    /// <summary>
    /// Stand in replacement for the WebAPI System.Web.HttpStatusCodeResult. 
    /// Returns HTTP 403 (Forbidden)+ reason.
    /// </summary>
    public class ForbiddenResult : IHttpActionResult
    {
        /// <summary>
        /// Reason to include in the response body.
        /// </summary>
        public string Reason { get; private set; }

        /// <summary>
        /// The user that made the request.
        /// </summary>
        public HttpRequestMessage Request { get; private set; }

        /// <summary>
        /// Constructor that accepts the user that made the request and a reason phrase
        /// to provide in the header.
        /// </summary>
        /// <param name="request">User that made the request.</param>
        /// <param name="reason">Reason to provide in the header.</param>
        public ForbiddenResult(HttpRequestMessage request, string reason)
        {
            Request = request;
            Reason = reason;
        }

        /// <summary>
        /// Constructor that accepts the user that made the request.
        /// </summary>
        /// <param name="request">User that made the request.</param>
        public ForbiddenResult(HttpRequestMessage request)
        {
            Request = request;
            Reason = "Forbidden";
        }

        /// <summary>
        /// Executes the HTTP response wrapped to enable IHttpActionResult.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns>Task with an HTTP response.</returns>
        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(this.Request.CreateResponse<string>(HttpStatusCode.Forbidden, this.Reason));
        }
    }
    #endregion
}
