using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using CloudLinkProxy.App_Start;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using Xunit;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// The proxy's Web API as its Startup configures it: an attribute route reaches its controller,
    /// built by the Ninject kernel; a verb the route lacks and a path no route has are refused.
    /// </summary>
    public class WebApiConfigTests
    {
        [Fact]
        public async Task TheAlarmsRouteAnswersGetAndRefusesOtherVerbsAndUnknownPaths()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IAlarmManagerService>().To<AlarmManagerService>().InSingletonScope();
            var config = new HttpConfiguration();
            WebApiConfig.Register(config, kernel);

            using (var client = new HttpClient(new HttpServer(config)))
            {
                var alarms = await client.GetAsync("http://localhost/api/v1/alarms");
                Assert.Equal(HttpStatusCode.OK, alarms.StatusCode);
                Assert.Equal("{}", await alarms.Content.ReadAsStringAsync());

                Assert.Equal(HttpStatusCode.MethodNotAllowed, (await client.PostAsync("http://localhost/api/v1/alarms", null)).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("http://localhost/api/v1/nothing")).StatusCode);
            }
        }
    }
}
