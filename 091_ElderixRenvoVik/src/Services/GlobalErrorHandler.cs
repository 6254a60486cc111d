/*
 * Replaces Web API's unhandled-exception response with a fixed JSON 500 body, so exception details
 * are not sent to the client.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Services
{
	public class GlobalErrorHandler : ExceptionHandler
	{
		public override void Handle(ExceptionHandlerContext context)
		{
			// Every exception gets the same result, because the context's exception is never read.
			context.Result = new GenericResult();
		}

		private class GenericResult : IHttpActionResult
		{
			public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
			{
				var data = new Dictionary<string, string> {{"message", "An error occurred, please retry"}};

				// The body serializes to {"message":"An error occurred, please retry"}, and the
				// response carries an X-ERROR: true header.
				var response = new HttpResponseMessage(HttpStatusCode.InternalServerError) {Headers = {{"X-ERROR", "true"}}, Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json")};

				// Nothing runs asynchronously, so a completed task is returned.
				return Task.FromResult(response);
			}
		}
	}
}
