using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Web.Http.Controllers;
using jaltaRen.Routing.Multimedia.MediaProviders;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 222's Web API localization filter takes the request's preferred language as the thread's
    /// culture; a language tag that names no culture leaves the culture as it was.
    /// </summary>
    public class LocalizationFilterTests
    {
        [Fact]
        public void AWildcardPreferredLanguageKeepsTheThreadCulture()
        {
            var request = new HttpRequestMessage();
            request.Headers.Add("Accept-Language", "*");
            var context = new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request } };
            CultureInfo before = Thread.CurrentThread.CurrentCulture;

            new LocalizationFilter().OnActionExecuting(context);

            Assert.Equal(before.Name, Thread.CurrentThread.CurrentCulture.Name);
        }
    }
}
