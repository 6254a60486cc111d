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
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            using (var client = new HttpClient(new HttpServer(config)))
            {
                return client.GetAsync("http://localhost/" + path).Result;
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
        public void AnUnknownControllerIsNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, Get("api/nosuch").StatusCode);
        }
    }
}
