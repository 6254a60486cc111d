using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Controllers.Api;
using jaltaRen.MCCWA.Models;
using Xunit;

namespace jaltaRen.Tests.MCCWA
{
    /// <summary>
    /// The site's reply-template list for a directory (POST templates): the form names the employee and
    /// the path; the employee's site's e-mail server gives the template location, whose templates the cache returns.
    /// </summary>
    public class FAQTemplatesControllerTests
    {
        /// <summary>Answers an interface's calls by name.</summary>
        private sealed class Fake<T> : RealProxy
        {
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AnotherFormFieldAfterTheEmployeeKeepsTheEmployeesTemplates()
        {
            var mailServer = EmailMediaServer.EmptyEmailMediaServer;
            mailServer.ReplyTemplateLocation = Path.Combine(Path.GetTempPath(), "FAQTemplatesControllerTests");
            var employees = new Fake<IObservableCollection<Employee>>((name, args) =>
                ((Delegate)args[0]).DynamicInvoke(new List<Employee>()));
            var config = new Fake<IConfigProvider>((name, args) =>
                name == "GetEmployees" ? employees.Object : name == "GetEmailMediaServer" ? (object)mailServer : null);
            var templates = new Dictionary<string, string> { { "greeting.txt", "Hello" } };
            string askedLocation = null;
            var cache = new Fake<ITemplateCacheProvider>((name, args) =>
            {
                askedLocation = (string)args[1];
                return templates;
            });
            var controller = new FAQTemplatesController(config.Object, cache.Object)
            {
                Request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/mccwa/api/faqtemplates/templates")
                {
                    Content = new StringContent("employeeID=" + Guid.NewGuid() + "&path=&culture=en-US", Encoding.UTF8, "application/x-www-form-urlencoded")
                }
            };

            var result = controller.GetTemplatesForDirectory();

            Assert.Same(templates, result);
            Assert.Equal(mailServer.GetCurrentReplyTemplateLocation(), askedLocation);
        }
    }
}
