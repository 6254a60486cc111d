using System.Net;
using System.Net.Http;
using System.Web.Http.SelfHost;
using Sms.Gateway;
using Xunit;

namespace jaltaRen.Tests.SmsGateway
{
    /// <summary>
    /// The gateway's web configuration served by the self-host: Web API answers, and the gateway's
    /// ErrorMessageHandler strips the body of an error response.
    /// </summary>
    public class SmsWebConfigurationTests
    {
        [Fact]
        public void An_unknown_route_gets_404_without_a_body()
        {
            var configuration = SmsWebConfiguration.GenerateSelfHostConfiguration();
            using (var server = new HttpSelfHostServer(configuration))
            using (var client = new HttpClient())
            {
                server.OpenAsync().Wait();

                var response = client.GetAsync(configuration.BaseAddress + "api/nosuchcontroller/get/1").Result;

                Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
                Assert.Equal(string.Empty, response.Content.ReadAsStringAsync().Result);
                server.CloseAsync().Wait();
            }
        }
    }
}
