// Stand-in for Microsoft.Owin.Host.SystemWeb: before the application starts, registers a module that
// builds the OWIN pipeline once from the site's startup class (appSetting owin:AppStartup, else the
// assembly's OwinStartupAttribute; none, or owin:AutomaticAppStartup = false: the module stays out of
// the way) with Katana's own AppBuilder, and runs every request through it as an OWIN environment
// before the request's handler is chosen. A request that reaches the pipeline's end goes on to the
// site's own handlers (routes, pages), as with the real host; any other is completed with the
// pipeline's response, buffered and written when the pipeline is done.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Compilation;
using Microsoft.Owin;
using Owin;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;

[assembly: PreApplicationStartMethod(typeof(Microsoft.Owin.Host.SystemWeb.PreApplicationStart), "Initialize")]

namespace Microsoft.Owin.Host.SystemWeb
{
    public static class PreApplicationStart
    {
        public static void Initialize()
        {
            HttpApplication.RegisterModule(typeof(OwinHttpModule));
        }
    }

    public sealed class OwinHttpModule : IHttpModule
    {
        private static readonly Lazy<AppFunc> Pipeline = new Lazy<AppFunc>(BuildPipeline, LazyThreadSafetyMode.ExecutionAndPublication);
        private static readonly CancellationTokenSource AppDisposing = new CancellationTokenSource();

        public void Init(HttpApplication context)
        {
            if (Pipeline.Value == null) return;
            // the request's environment is laid when the request begins, before its route is resolved, as the real host lays
            // it: Web API's web host hands it to the request message that it makes then (the OWIN authentication manager of
            // SuppressDefaultHostAuthentication and HostAuthenticationFilter)
            context.BeginRequest += (sender, e) => OwinHttpHandler.CreateEnvironment(((HttpApplication)sender).Context);
            var run = new EventHandlerTaskAsyncHelper(async (sender, e) =>
            {
                var application = (HttpApplication)sender;
                if (await new OwinHttpHandler(Pipeline.Value).ProcessRequestAsync(application.Context)) application.CompleteRequest();
            });
            context.AddOnPostResolveRequestCacheAsync(run.BeginEventHandler, run.EndEventHandler);
            // a request handed on to the site's handlers holds the pipeline at its end until the request ends, as the real
            // host holds it: the middlewares' work after their next (the authentication handlers that Web API's
            // HostAuthenticationFilter asks) stays in place while the handler runs
            context.EndRequest += (sender, e) => OwinHttpHandler.EndRequest(((HttpApplication)sender).Context);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => AppDisposing.Cancel();
        }

        public void Dispose()
        {
        }

        private static AppFunc BuildPipeline()
        {
            if (string.Equals(ConfigurationManager.AppSettings["owin:AutomaticAppStartup"], "false", StringComparison.OrdinalIgnoreCase))
                return null;
            var startupType = FindStartup();
            if (startupType == null) return null;

            var app = (IAppBuilder)Activator.CreateInstance(Type.GetType("Microsoft.Owin.Builder.AppBuilder, Microsoft.Owin", true));
            app.Properties["host.OnAppDisposing"] = AppDisposing.Token;
            app.Properties["host.AppName"] = HttpRuntime.AppDomainAppId;
            app.Properties["owin.Version"] = "1.0";
            app.Properties["builder.DefaultApp"] = new AppFunc(OwinHttpHandler.PassOn);
            // the host's data protection for the bearer and cookie tickets: System.Web's machine key, as the real host gives it
            app.Properties["security.DataProtectionProvider"] = new Func<string[], Tuple<Func<byte[], byte[]>, Func<byte[], byte[]>>>(purposes =>
                Tuple.Create<Func<byte[], byte[]>, Func<byte[], byte[]>>(
                    data => System.Web.Security.MachineKey.Protect(data, purposes),
                    data => System.Web.Security.MachineKey.Unprotect(data, purposes)));
            var startup = Activator.CreateInstance(startupType);
            startupType.GetMethod("Configuration", new[] { typeof(IAppBuilder) }).Invoke(startup, new object[] { app });
            return (AppFunc)app.Build(typeof(AppFunc));
        }

        private static Type FindStartup()
        {
            var named = ConfigurationManager.AppSettings["owin:AppStartup"];
            var assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>().ToList();
            if (!string.IsNullOrEmpty(named))
            {
                return assemblies.Select(a => a.GetType(named, false)).FirstOrDefault(t => t != null)
                    ?? throw new EntryPointNotFoundException("The OWIN startup class " + named + " was not found.");
            }
            var found = assemblies.SelectMany(a => a.GetCustomAttributes(typeof(OwinStartupAttribute), false).Cast<OwinStartupAttribute>()).ToList();
            if (found.Count > 1)
                throw new EntryPointNotFoundException("More than one OwinStartupAttribute: name the startup class in appSetting owin:AppStartup.");
            return found.FirstOrDefault()?.StartupType;
        }
    }

    /// <summary>
    /// One request through the OWIN pipeline: the environment of the OWIN 1.0 keys from the request,
    /// the status, headers and buffered body written back when the pipeline's task ends.
    /// </summary>
    public sealed class OwinHttpHandler : IHttpAsyncHandler
    {
        private readonly AppFunc mApp;

        public OwinHttpHandler(AppFunc app)
        {
            mApp = app;
        }

        public bool IsReusable => false;

        public void ProcessRequest(HttpContext context)
        {
            ProcessRequestAsync(context).GetAwaiter().GetResult();
        }

        public IAsyncResult BeginProcessRequest(HttpContext context, AsyncCallback cb, object extraData)
        {
            var tcs = new TaskCompletionSource<object>(extraData);
            ProcessRequestAsync(context).ContinueWith(t =>
            {
                if (t.IsFaulted) tcs.TrySetException(t.Exception.InnerExceptions);
                else tcs.TrySetResult(null);
                cb?.Invoke(tcs.Task);
            });
            return tcs.Task;
        }

        public void EndProcessRequest(IAsyncResult result)
        {
            ((Task)result).GetAwaiter().GetResult();
        }

        internal const string PassedOn = "host.PassedOn";
        private const string RequestEndKey = "host.RequestEnd";

        /// <summary>The pipeline's end: signals that the request goes on to the site's handlers and waits for the request's end.</summary>
        internal static Task PassOn(IDictionary<string, object> env)
        {
            env[PassedOn] = true;
            ((TaskCompletionSource<bool>)env[PassedOn + ".Signal"]).TrySetResult(true);
            return ((TaskCompletionSource<object>)env[RequestEndKey]).Task;
        }

        internal static void EndRequest(HttpContext context)
        {
            (context.Items[RequestEndKey] as TaskCompletionSource<object>)?.TrySetResult(null);
        }

        internal const string EnvironmentKey = "owin.Environment";
        private const string SendingHeadersKey = "host.SendingHeadersCallbacks";

        /// <summary>The environment of the OWIN 1.0 keys from the request, kept in the request's items.</summary>
        internal static IDictionary<string, object> CreateEnvironment(HttpContext context)
        {
            var request = context.Request;
            var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in request.Headers)
                requestHeaders[key] = request.Headers.GetValues(key);
            var onSendingHeaders = new List<Tuple<Action<object>, object>>();
            var pathBase = request.ApplicationPath == "/" ? string.Empty : request.ApplicationPath;

            var env = new Dictionary<string, object>(StringComparer.Ordinal)
            {
                ["owin.Version"] = "1.0",
                ["owin.RequestMethod"] = request.HttpMethod,
                ["owin.RequestScheme"] = request.Url.Scheme,
                ["owin.RequestPathBase"] = pathBase,
                ["owin.RequestPath"] = request.Path.Substring(pathBase.Length),
                ["owin.RequestQueryString"] = request.Url.Query.TrimStart('?'),
                ["owin.RequestProtocol"] = request.ServerVariables["SERVER_PROTOCOL"] ?? "HTTP/1.1",
                ["owin.RequestHeaders"] = requestHeaders,
                ["owin.RequestBody"] = request.InputStream,
                ["owin.ResponseHeaders"] = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase),
                ["owin.ResponseBody"] = new MemoryStream(),
                ["owin.ResponseStatusCode"] = 200,
                ["owin.CallCancelled"] = CancellationToken.None,
                ["server.RemoteIpAddress"] = request.UserHostAddress,
                ["server.LocalPort"] = request.Url.Port.ToString(),
                ["server.IsLocal"] = request.IsLocal,
                ["server.OnSendingHeaders"] = new Action<Action<object>, object>((callback, state) => onSendingHeaders.Add(Tuple.Create(callback, state))),
                ["System.Web.HttpContextBase"] = new HttpContextWrapper(context)
            };
            context.Items[EnvironmentKey] = env;
            context.Items[SendingHeadersKey] = onSendingHeaders;
            return env;
        }

        /// <summary>False, with nothing written, when the request reached the pipeline's end.</summary>
        internal async Task<bool> ProcessRequestAsync(HttpContext context)
        {
            var env = context.Items[EnvironmentKey] as IDictionary<string, object> ?? CreateEnvironment(context);
            var responseHeaders = (IDictionary<string, string[]>)env["owin.ResponseHeaders"];
            var responseBody = (MemoryStream)env["owin.ResponseBody"];
            var onSendingHeaders = (List<Tuple<Action<object>, object>>)context.Items[SendingHeadersKey];
            // the request's user; an anonymous request carries an unauthenticated one with one identity, as under IIS
            // (Mono's anonymous GenericPrincipal lists no identity)
            env["server.User"] = context.User?.Identity?.IsAuthenticated == true ? context.User : new System.Security.Claims.ClaimsPrincipal(new System.Security.Claims.ClaimsIdentity());

            var passedOn = new TaskCompletionSource<bool>();
            var requestEnd = new TaskCompletionSource<object>();
            env[PassedOn + ".Signal"] = passedOn;
            env[RequestEndKey] = requestEnd;
            context.Items[RequestEndKey] = requestEnd;
            var pipeline = mApp(env);
            if (await Task.WhenAny(pipeline, passedOn.Task) != pipeline)
            {
                // what the pipeline does after the request's end is not the request's any more
                pipeline.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                // the user that the pipeline's authentication set is the request's user, as server.User is under the real host
                if (env["server.User"] is System.Security.Principal.IPrincipal user) context.User = user;
                return false;
            }
            requestEnd.TrySetResult(null);
            await pipeline;

            for (var i = onSendingHeaders.Count - 1; i >= 0; i--)
                onSendingHeaders[i].Item1(onSendingHeaders[i].Item2);

            var response = context.Response;
            response.StatusCode = (int)env["owin.ResponseStatusCode"];
            if (env.TryGetValue("owin.ResponseReasonPhrase", out var reason) && reason is string phrase && phrase.Length > 0)
                response.StatusDescription = phrase;
            foreach (var header in responseHeaders)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    response.ContentType = header.Value.FirstOrDefault();
                else if (!string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                    foreach (var value in header.Value)
                        response.AppendHeader(header.Key, value);
            }
            response.TrySkipIisCustomErrors = true;
            responseBody.Position = 0;
            responseBody.CopyTo(response.OutputStream);
            return true;
        }
    }
}
