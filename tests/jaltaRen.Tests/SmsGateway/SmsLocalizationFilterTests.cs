using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Web.Http.Controllers;
using Sms.Gateway.Filters;
using Xunit;

namespace jaltaRen.Tests.SmsGateway
{
    /// <summary>
    /// The gateway's Web API localization filter takes the request's preferred language as the
    /// thread's culture.
    /// </summary>
    public class SmsLocalizationFilterTests
    {
        [Fact]
        public void ABrowserHeaderWithSeveralLanguagesSetsThePreferredOne()
        {
            var request = new HttpRequestMessage();
            request.Headers.Add("Accept-Language", "en-US;q=0.5, fr-FR");
            var context = new HttpActionContext { ControllerContext = new HttpControllerContext { Request = request } };
            CultureInfo before = Thread.CurrentThread.CurrentCulture, beforeUi = Thread.CurrentThread.CurrentUICulture;
            try
            {
                new LocalizationFilter().OnActionExecuting(context);

                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
                Thread.CurrentThread.CurrentUICulture = beforeUi;
            }
        }
    }
}
