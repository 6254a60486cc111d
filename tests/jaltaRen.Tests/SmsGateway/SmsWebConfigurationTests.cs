using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Web.Http.SelfHost;
using Newtonsoft.Json;
using Ninject;
using Ninject.Web.Common.SelfHost;
using Sms.Common.Interfaces;
using Sms.DataLayer.Repositories;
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

        /// <summary>
        /// As 327's WindowsSmsService starts it (the kernel by 355's NinjectBindings, messages kept in
        /// 096's in-memory repository), in a process that holds the whole library, where other sites'
        /// ConfigurationController and AlarmsController stand beside the gateway's.
        /// </summary>
        [Fact]
        public void The_gateways_routes_answer_beside_the_other_sites_controllers_of_the_library()
        {
            IKernel kernel = null;
            var configuration = SmsWebConfiguration.GenerateSelfHostConfiguration();
            string api = configuration.BaseAddress + "api/";
            using (var host = new NinjectSelfHostBootstrapper(() =>
            {
                kernel = new StandardKernel(new NinjectBindings());
                kernel.Rebind<ISmsRepository>().To<InMemoryRepository>().InSingletonScope();
                return kernel;
            }, configuration))
            using (var client = new HttpClient())
            {
                host.Start();
                var gateway = kernel.Get<ISmsGateway>();
                gateway.Start();
                try
                {
                    string config = "<SmsConfiguration>" +
                        "<Connection><ProviderTypeName>Mock</ProviderTypeName><PhoneNumber>+15550201</PhoneNumber><GroupId>g1</GroupId><ProcessIncoming>true</ProcessIncoming></Connection>" +
                        "<Connection><ProviderTypeName>Mock</ProviderTypeName><PhoneNumber>+15550202</PhoneNumber><GroupId>g1</GroupId><ProcessIncoming>true</ProcessIncoming></Connection>" +
                        "</SmsConfiguration>";
                    Assert.Equal(HttpStatusCode.OK, client.PutAsync(api + "configuration", Json(config)).Result.StatusCode);
                    Assert.Equal(HttpStatusCode.OK, client.GetAsync(api + "configuration").Result.StatusCode);
                    var sent = client.PostAsync(api + "messages", Json(new { from = "+15550201", to = "+15550202", body = "hi", outgoing = true })).Result;
                    Assert.Equal(HttpStatusCode.OK, sent.StatusCode);

                    // the receiving mock publishes on the polling engine's next pulse
                    string stored = Enumerable.Range(0, 50).Select(_ =>
                    {
                        Thread.Sleep(100);
                        return client.GetStringAsync(api + "messages?startTime=0001-01-01&endTime=2100-01-01&maxMessages=10&onlyUnread=false").Result;
                    }).First(m => m.Contains("\"hi\""));
                    Assert.Contains("\"To\":\"+15550202\"", stored);

                    var refused = client.PutAsync(api + "configuration", Json(string.Empty)).Result;
                    Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                    Assert.Equal(HttpStatusCode.OK, client.GetAsync(api + "alarms").Result.StatusCode);
                }
                finally
                {
                    gateway.Stop();
                    gateway.RemoveConnections();
                }
            }
        }

        private static StringContent Json(object value)
        {
            return new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
        }
    }
}
