using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ccmwa;
using Owin;
using Xunit;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;

namespace jaltaRen.Tests.Ccmwa
{
    public class StartupTests
    {
        private const string Hubs = "connectionData=%5B%7B%22name%22%3A%22chat%22%7D%5D&clientProtocol=1.5";

        private static string Send(AppFunc pipeline, string method, string path, string query, string form = "")
        {
            var body = new MemoryStream();
            var env = new Dictionary<string, object>(StringComparer.Ordinal)
            {
                ["owin.RequestMethod"] = method,
                ["owin.RequestScheme"] = "http",
                ["owin.RequestPathBase"] = "",
                ["owin.RequestPath"] = path,
                ["owin.RequestQueryString"] = query,
                ["owin.RequestProtocol"] = "HTTP/1.1",
                ["owin.RequestHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
                {
                    ["Host"] = new[] { "localhost" },
                    ["Content-Type"] = new[] { "application/x-www-form-urlencoded" }
                },
                ["owin.RequestBody"] = new MemoryStream(Encoding.UTF8.GetBytes(form)),
                ["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase),
                ["owin.ResponseBody"] = body,
                ["owin.CallCancelled"] = CancellationToken.None,
            };
            pipeline(env).Wait();
            return env.ContainsKey("host.PassedOn") ? null : Encoding.UTF8.GetString(body.ToArray());
        }

        [Fact]
        public void TheChatHubAnswersUnderSignalrAndOtherPathsGoOnToTheRoutes()
        {
            var app = (IAppBuilder)Activator.CreateInstance(Type.GetType("Microsoft.Owin.Builder.AppBuilder, Microsoft.Owin", true));
            app.Properties["host.AppName"] = "ccmwa-test";
            app.Properties["host.OnAppDisposing"] = CancellationToken.None;
            app.Properties["builder.DefaultApp"] = new AppFunc(env => { env["host.PassedOn"] = true; return Task.FromResult(0); });
            new Startup().Configuration(app);
            var pipeline = (AppFunc)app.Build(typeof(AppFunc));

            var negotiate = Send(pipeline, "GET", "/signalr/negotiate", Hubs);
            var token = Newtonsoft.Json.Linq.JObject.Parse(negotiate)["ConnectionToken"].ToString();
            var reply = Send(pipeline, "POST", "/signalr/send", "transport=longPolling&connectionToken=" + Uri.EscapeDataString(token) + "&" + Hubs,
                "data=" + Uri.EscapeDataString("{\"H\":\"chat\",\"M\":\"isNotWhiteListed\",\"A\":[\"<script>\"],\"I\":0}"));

            Assert.Equal("{\"R\":true,\"I\":\"0\"}", reply);
            Assert.Null(Send(pipeline, "GET", "/api/test", ""));
        }
    }
}
