using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A 400 Bad Request answer that carries its reason as the response body.
    /// </summary>
    public class BadRequestActionResult : IHttpActionResult
    {
        private readonly string mMessage;

        public BadRequestActionResult(string message)
        {
            mMessage = message;
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent(mMessage ?? string.Empty) });
        }
    }
}
