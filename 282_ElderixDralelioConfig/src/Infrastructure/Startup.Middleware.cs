using System;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Elderix.DralelioConfig.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin;
using Newtonsoft.Json.Serialization;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.DralelioConfig.Infrastructure
{
    /// <summary>
    /// Answers 503 to API requests while the server connection is not ready; the status route
    /// and swagger's base path stay open, so a client can tell when to log in.
    /// </summary>
    internal class ConnectionMiddleware : OwinMiddleware
    {
        private readonly IServerConnection mCnn;

        public ConnectionMiddleware(OwinMiddleware next, IServerConnection serverConnection) : base(next)
        {
            mCnn = serverConnection;
        }

        public override async Task Invoke(IOwinContext context)
        {
            if (context.Request.Path.StartsWithSegments(new PathString("/api"), out PathString remainingPath) &&
                remainingPath.HasValue && remainingPath.Value != "/" && !mCnn.IsReady &&
                !remainingPath.Value.EndsWith("/status"))
            {
                context.Response.StatusCode = (int)HttpStatusCode.ServiceUnavailable;
                context.Response.ReasonPhrase = "The server is still initializing";
                context.Response.Headers.Add("Retry-After", new[] { "30" });
                Logger.Log(this, Level.Warning, $"Blocked request to [{context.Request.Path}]. The web app is initializing...");
                return;
            }

            await Next.Invoke(context);
        }
    }

    /// <summary>
    /// Refuses SignalR connects and hub calls while the server connection is not ready.
    /// </summary>
    public class SignalRHubPipelineModule : HubPipelineModule
    {
        private readonly Lazy<ISignalRGroupService> mSignalRGroupService;
        private readonly Lazy<IServerConnection> mServerConnection;

        public SignalRHubPipelineModule(Lazy<ISignalRGroupService> signalRGroupService, Lazy<IServerConnection> connection)
        {
            mSignalRGroupService = signalRGroupService;
            mServerConnection = connection;
        }

        protected override bool OnBeforeAuthorizeConnect(HubDescriptor hubDescriptor, IRequest request)
        {
            if (mServerConnection.Value == null || !mServerConnection.Value.IsReady)
            {
                Logger.Log(this, Level.Warning, "Blocked request to SignalR Connect. The web app is initializing...");
                return false;
            }

            return base.OnBeforeAuthorizeConnect(hubDescriptor, request);
        }

        protected override bool OnBeforeIncoming(IHubIncomingInvokerContext context)
        {
            if (mServerConnection.Value == null || !mServerConnection.Value.IsReady)
            {
                Logger.Log(this, Level.Warning, $"Blocked request to [{context.Hub.GetType()}]. The web app is initializing...");
                return false;
            }

            return base.OnBeforeIncoming(context);
        }
    }

    /// <summary>
    /// Logs each hub call and each message sent to clients (Settings.SignalRDebugLogging).
    /// </summary>
    public class SignalRLoggingMiddleware : HubPipelineModule
    {
        protected override bool OnBeforeIncoming(IHubIncomingInvokerContext context)
        {
            Logger.Log(this, Level.Debug, "=> {0}.{1} from {2}", context.MethodDescriptor.Hub.Name, context.MethodDescriptor.Name, context.Hub.Context.ConnectionId);
            return base.OnBeforeIncoming(context);
        }

        protected override bool OnBeforeOutgoing(IHubOutgoingInvokerContext context)
        {
            Logger.Log(this, Level.Debug, "<= {0}.{1}", context.Invocation.Hub, context.Invocation.Method);
            return base.OnBeforeOutgoing(context);
        }

        protected override void OnIncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
        {
            Logger.Log(this, Level.Error, "{0}.{1} failed: {2}", invokerContext.MethodDescriptor.Hub.Name, invokerContext.MethodDescriptor.Name, exceptionContext.Error);
            base.OnIncomingError(exceptionContext, invokerContext);
        }
    }

    /// <summary>
    /// SignalR's own messages keep their property names; the site's models go out camel-cased.
    /// </summary>
    internal class SignalRContractResolver : IContractResolver
    {
        private readonly Assembly mSignalRAssembly = typeof(Microsoft.AspNet.SignalR.Infrastructure.Connection).Assembly;
        private readonly IContractResolver mDefault = new DefaultContractResolver();
        private readonly IContractResolver mCamelCase = new CamelCasePropertyNamesContractResolver();

        public JsonContract ResolveContract(Type type)
        {
            return type.Assembly.Equals(mSignalRAssembly) ? mDefault.ResolveContract(type) : mCamelCase.ResolveContract(type);
        }
    }
}
