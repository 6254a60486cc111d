using System.Net;
using System.Net.Http;
using System.Web.Http;
using Ccmwa;
using Xunit;

namespace jaltaRen.Tests.Ccmwa
{
    public class WebApiConfigTests
    {
        private static HttpResponseMessage Get(string path)
        {
            return Send(HttpMethod.Get, path);
        }

        private static HttpResponseMessage Send(HttpMethod method, string path)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            using (var client = new HttpClient(new HttpServer(config)))
            {
                return client.SendAsync(new HttpRequestMessage(method, "http://localhost/" + path)).Result;
            }
        }

        [Fact]
        public void TheSitesOwnTestControllerAnswersByConvention()
        {
            // TestController stands in 091 and 282 too: only the site's own is routed.
            var test = Get("api/test");
            Assert.Equal("\"success\"", test.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void AControllerWithConstructorArgumentsIsBuiltByTheSitesKernel()
        {
            // Api/ChatController takes the Chat hub: without the kernel Web API wants a parameterless constructor.
            var accept = Send(HttpMethod.Post, "api/v1/chat/chataccept/c1/a1");
            Assert.Equal(HttpStatusCode.MovedPermanently, accept.StatusCode);
        }

        [Fact]
        public void AChatAcceptPointsAtTheAgentsConversation()
        {
            var accept = Send(HttpMethod.Post, "api/v1/chat/chataccept/c1/a1");
            Assert.Equal("\"http://localhost/renvovik/api/v1/employees/a1/conversations/c1\"", accept.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void ACallbackRequestWithoutAnOutboundWorkflowIsRefusedWithTheSitesMessage()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var refused = client.PostAsync("http://localhost/api/callback", new StringContent("{\"DestinationNumber\":\"5551234\"}", System.Text.Encoding.UTF8, "application/json")).Result;
                Assert.Equal(HttpStatusCode.InternalServerError, refused.StatusCode);
                Assert.Contains("\"MessageSent\":\"false\"", refused.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void AnUnknownControllerIsNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, Get("api/nosuch").StatusCode);
        }
    }
}
