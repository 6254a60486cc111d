using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
   /// <summary>
   /// Interface to allow Provider intercept the Provider http request  to handle errors.
   /// </summary>
   public class ErrorMessageHandler : DelegatingHandler
   {
      /// <summary>
      /// Task processes the requests.
      /// </summary>
      /// <param name="request">The Request value .</param>
      /// <param name="cancellationToken">The CancellationToken value .</param>
      protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
      {
         // The request goes down the pipeline first, so every response, including ones produced by
         // controllers or exceptions, passes through the check below.
         HttpResponseMessage response = await base.SendAsync(request, cancellationToken);

         if (!response.IsSuccessStatusCode)
         {
            // The null checks keep the log call from throwing on a malformed request; only the
            // fuller message reads the method and the absolute URI.
            if (request == null || request.Method == null)
               Logger.Log(Level.DEBUG, "HTTP request {0}, returning {1} - [{2}]", request == null ? "was NULL" : "had no Method", (int)response.StatusCode, response.ReasonPhrase);
            else
               Logger.Log(Level.DEBUG, "{0} - [{1}]  HTTP error occurred while handling request {2} {3}", (int)response.StatusCode, response.ReasonPhrase, request.Method.Method, request.RequestUri.AbsoluteUri);

            // Error bodies are removed before returning, so clients receive only the status code
            // and reason phrase.
            response.Content = null;
         }

         return response;
      }
   }
}
