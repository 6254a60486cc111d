/*
 * Lets the inner pipeline build the response first, then, for any non-success status, writes a
 * debug log entry with the status code, reason phrase and request details, and removes the
 * response body before handing the response back.
 */
namespace Sms.Gateway.Handlers
{
    using jaltaRen.Framework.Common.Logging;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class ErrorMessageHandler : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request, CancellationToken cancellationToken
        )
        {
            var response = await base.SendAsync(request, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                // Request and method are checked only to pick the log message, because the second
                // message reads request.Method.Method and the request URI.
                if (request == null || request.Method == null)
                {
                    Logger.Log(Level.Debug, "HTTP request {0}, returning {1} - [{2}]", request == null ? "was NULL" : "had no Method",
                        (int)response.StatusCode,
                        response.ReasonPhrase);
                }
                else
                {
                    Logger.Log(Level.Debug, "{0} - [{1}]  HTTP error occurred while handling request {2} {3}",
                        (int)response.StatusCode,
                        response.ReasonPhrase,
                        request.Method.Method,
                        request.RequestUri.AbsoluteUri);
                }

                // Set Response Content to null, so that returned Json does not duplicate exception message.
                response.Content = null;
            }

            return response;
        }
    }
}
