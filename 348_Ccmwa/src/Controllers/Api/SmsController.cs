/*
 * Relays a posted SMS message to an external SMS service as JSON, tagged with a newly generated
 * interaction GUID, then streams the service's status code and body back to the caller.
 */
namespace Ccmwa.Controllers.Api
{
    using Ccmwa.Filters;
    using Ccmwa.Models;
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web.Http;

    using Newtonsoft.Json;
    using Ccmwa.Properties;

    /// <summary>
    /// Controller for injecting SMS traffic into Contact Center Manager.
    /// </summary>
    [RoutePrefix("api/v1/sms")]
    public class SmsController : ApiController
    {
        // POST /api/v1/sms/send
        [HttpPost]
        [Route("send")]
        [SSLRequired(false)]
        public async Task<HttpResponseMessage>  Post(SmsMessage msg)
        {
            // The anonymous type's property names become the JSON field names, so renaming them
            // changes the payload the service receives.
            var data = new { interactionGUID =Guid.NewGuid(), msg.MessageBody,msg.To,msg.From,msg.Outgoing};

            var deviceId = Settings.Default.SmsServiceURL + ":" + Settings.Default.SmsServicePort;
            var baseAdress = new Uri(String.Format("{0}", deviceId));

            using (var httpClient = new HttpClient { BaseAddress = baseAdress })
            {
                var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                var response = await httpClient.PostAsync("/api/messages", content);
                
                // The push delegate runs after this action returns, so the upstream response is
                // disposed inside it once its body is copied.
                return new HttpResponseMessage(response.StatusCode) { Content = new PushStreamContent(async (stream, content1, ctx) =>
                {
                    using (response)
                    {
                        await(await response.Content.ReadAsStreamAsync()).CopyToAsync(stream);
                    }
                    stream.Flush();
                    // Closing the stream ends the pushed body for the client.
                    stream.Close();
                }) };
            }
        }
    }
}
