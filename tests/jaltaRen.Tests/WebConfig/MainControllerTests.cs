using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Routing;
using Xunit;

namespace jaltaRen.Tests.WebConfig
{
    // The WebConfig page's MainController (003), reached by reflection: this project does not
    // reference System.Web.Mvc, which the library carries.
    public class MainControllerTests
    {
        private class Request : HttpRequestBase
        {
            private readonly NameValueCollection mQuery;
            public Request(NameValueCollection query) { mQuery = query; }
            public override NameValueCollection QueryString => mQuery;
        }

        private class Context : HttpContextBase
        {
            private readonly HttpRequestBase mRequest;
            public Context(HttpRequestBase request) { mRequest = request; }
            public override HttpRequestBase Request => mRequest;
        }

        private static (string ViewName, IDictionary<string, object> ViewData) Index(string query)
        {
            var controllerType = Type.GetType("WebConfig.Controllers.MainController, jaltaRen", true);
            var controller = Activator.CreateInstance(controllerType);
            var contextType = Type.GetType("System.Web.Mvc.ControllerContext, System.Web.Mvc", true);
            var context = Activator.CreateInstance(contextType, new Context(new Request(HttpUtility.ParseQueryString(query))), new RouteData(), controller);
            controllerType.GetProperty("ControllerContext").SetValue(controller, context);

            var result = controllerType.GetMethod("Index").Invoke(controller, null);
            var viewName = (string)result.GetType().GetProperty("ViewName").GetValue(result);
            return (viewName, (IDictionary<string, object>)controllerType.GetProperty("ViewData").GetValue(controller));
        }

        [Fact]
        public void TheStandaloneFlagComesFromTheQueryAndABadOneEndsInTheErrorView()
        {
            var page = Index("runStandalone=false&languageCode=fr-CA");
            Assert.Equal("", page.ViewName);
            Assert.Equal("false", page.ViewData["RunStandalone"]);

            Assert.Equal("true", Index("languageCode=null").ViewData["RunStandalone"]);

            Assert.Equal("Error", Index("runStandalone=maybe").ViewName);
        }
    }
}
