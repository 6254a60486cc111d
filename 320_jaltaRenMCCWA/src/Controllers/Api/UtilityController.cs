/*
 * Validation endpoints that answer "true" or "false" as text/plain, always with status 200. The
 * controller builds its own EmailProvider from the injected services instead of receiving one.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

namespace jaltaRen.MCCWA.Controllers.Api
{
	public class UtilityController : ApiController
	{
		private readonly IEmailProvider mEmailProvider;

		public UtilityController(IConfigProvider configProvider, global::MassTransit.IServiceBus serviceBus,
			jaltaRen.MCC.Server.Common.Models.IEmail emailConverter,
			IMessageIndexController messageIndexController)
		{
			// A new provider is created per controller instance, with null as the last argument.
			mEmailProvider = new EmailProvider(configProvider, serviceBus, emailConverter, messageIndexController, null);
		}

		[HttpPost]
		[ActionName("ValidateEmails")]
		public HttpResponseMessage PostValidateEmails([FromBody]ValidateEmailRequest validateEmailRequest)
		{
			string to = validateEmailRequest.To;
			string cc = validateEmailRequest.Cc;
			string bcc = validateEmailRequest.Bcc;
			string isValid;
			// At least one field must be non-empty, and all three must pass CheckValidEmail, empty
			// ones included. For example, To set with Cc and Bcc empty is valid only if
			// CheckValidEmail accepts an empty value.
			if ((!string.IsNullOrEmpty(to) || !string.IsNullOrEmpty(cc) || !string.IsNullOrEmpty(bcc))
				&& Utilities.CheckValidEmail(to) && Utilities.CheckValidEmail(cc) && Utilities.CheckValidEmail(bcc))
				isValid = "true";
			else isValid = "false";
			return new HttpResponseMessage(HttpStatusCode.OK)
			{
				Content = new StringContent(isValid, Encoding.UTF8, "text/plain")
			};
		}

		[HttpPost]
		[ActionName("ValidateTranscriptEmail")]
		public HttpResponseMessage PostValidateTranscriptEmail([FromBody]string conversationId)
		{
			// conversationId is bound from the request body as a single string value.
			string isValid = mEmailProvider.ValidateTranscriptEmail(conversationId) ? "true" : "false";
			return new HttpResponseMessage(HttpStatusCode.OK)
			{
				Content = new StringContent(isValid, Encoding.UTF8, "text/plain")
			};
		}
	}
}
