using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Infrastructure;
using jaltaRen.Framework.Common.Logging;
using System;
using Polly.RateLimiting;
using Polly;
using System.Threading.RateLimiting;
using System.Collections.Generic;
using Elderix.RenvoVik.Services;

namespace Elderix.RenvoVik.Infrastructure
{
    /// <summary>
    /// Intercepts HubPipeline execution to apply rate limiting
    /// </summary>
    public class SignalRHubPipelineModule : HubPipelineModule
    {
        private readonly Lazy<ISignalRGroupService> mSignalRGroupService;
        private readonly Lazy<IServerConnection> mServerConnection;
        private readonly RateLimiter mRateLimiter;
        // Resilience pipeline with rate limiting
        private readonly ResiliencePipeline mPipeline;

        /// <summary>
        /// The settings are read once, so changing the limit needs the module to be recreated.
        /// </summary>
        public SignalRHubPipelineModule(Lazy<ISignalRGroupService> signalRGroupService, Lazy<IServerConnection> connection)
        {
            Logger.Log(this, Level.Informational, "Starting SignalRHubPipelineModule");

            mSignalRGroupService = signalRGroupService;
            mServerConnection = connection;

            // Create a rate limiter (if limit was eneabled in the settings)
            int limit = Properties.Settings.Default.SignalRRateLimit;
            var timeSpan = Properties.Settings.Default.SignalRRateLimitTimeSpan;

            // mPipeline is built only when the limit is positive; the checks in OnBeforeConnect
            // and OnBeforeReconnect depend on this to avoid a null pipeline.
            if (limit > 0)
            {
                // The TimeSpan is rebuilt from TotalSeconds, which keeps the same value.
                mRateLimiter = new RateLimiter(limit, TimeSpan.FromSeconds(timeSpan.TotalSeconds));
                Logger.Log(Level.Informational, new Token(typeof(Startup)), $"Using SignalR rate limiter with allowed limit of {limit} requests per {timeSpan.TotalSeconds} second(s)");

                //Configure resilience pipeline with rate limiting
                mPipeline = new ResiliencePipelineBuilder().AddRateLimiter(new FixedWindowRateLimiter(new FixedWindowRateLimiterOptions()
                {
                    PermitLimit = mRateLimiter.GetLimit(),
                    Window = TimeSpan.FromSeconds(mRateLimiter.GetTimeSpan().TotalSeconds)
                })).Build();
            }
            else
            {
                // A zero-limit limiter is still created so that GetLimit can be called without a
                // null check.
                mRateLimiter = new RateLimiter(0, TimeSpan.FromSeconds(1));
                Logger.Log(Level.Informational, new Token(typeof(Startup)), $"SignalR rate limiter disabled");
            }
        }


        /// <summary>
        /// Called before an attempt is made to authorize an incoming client request.
        /// (Used to block authorize requests if the server is not fully initialized yet.)
        /// </summary>
        /// <param name="hubDescriptor">Hub Descriptor</param>
        /// <param name="request">IRequest object that is being processed</param>
        /// <returns>If true - allow request to continue processing, else block the request</returns>
        protected override bool OnBeforeAuthorizeConnect(HubDescriptor hubDescriptor, IRequest request)
        {
            // If the server cannot initialize properly (e.g. MassTransit can't connect)  
            // then the SignalR connection can't be established
            if (mServerConnection.Value == null || !mServerConnection.Value.IsReady)
            {
                // Returning false before base stops authorization of the connect while the server
                // is not ready.
                Logger.Log(this, Level.Warning, $"Blocked request to SignalR Connect. The web app is initializing...");
                return false;
            }

            // mServerConnection.Value is forced here, so the lazy connection is created on the
            // first connect attempt.
            return base.OnBeforeAuthorizeConnect(hubDescriptor, request);
        }

        /// <summary>
        /// Called before an incoming client request is processed.
        /// (Used to block signalr hub requests, if the server not fully initialzied yet.")
        /// </summary>
        /// <param name="context">Invoker context</param>
        /// <returns>If true - allow hub call to continue processing, else block the call</returns>
        protected override bool OnBeforeIncoming(IHubIncomingInvokerContext context)
        {
            // If the server cannot initialize properly (e.g. MassTransit can't connect)  
            // then the SignalR Hub requests can't be processed
            if (mServerConnection.Value == null || !mServerConnection.Value.IsReady)
            {
                Logger.Log(this, Level.Warning, $"Blocked request to [{context.Hub.GetType()}]. The web app is initializing...");
                return false;
            }

            return base.OnBeforeIncoming(context);
        }

        /// <summary>
        /// Called before the Connect method on a hub is invoked (it is called when a client connects to a SignalR endpoint)
        /// </summary>
        /// <param name="hub">The Hub that is being connected to.</param>
        /// <returns>If true - allow hub call to continue processing, else block the call</returns>
        protected override bool OnBeforeConnect(IHub hub)
        {
            // If we established a limit inside the settings then check input request against the limiter
            if (mRateLimiter.GetLimit() > 0)
            {
                // This throws if the request has no user or identity, and an anonymous identity
                // yields a null name.
                var user = hub.Context.Request.User.Identity.Name;
                try
                {
                    // Validate request against resilience pipeline (e.g. rate limiter)
                    if (!mPipeline.Execute(_ => mRateLimiter.IsAllowed(user)))
                    {
                        Logger.Log(this, Level.Warning,
                            "SignalR connect blocked for User: [{0}] - Only {1} allowed per {2} second", user,
                            mRateLimiter.GetLimit(), mRateLimiter.GetTimeSpan().TotalSeconds);
                        return false;
                    }
                }
                catch (RateLimiterRejectedException ex)
                {
                    Logger.Log(this, Level.Warning,
                        "SignalR reconnect blocked for User: [{0}] - Only {1} allowed per {2} second", user,
                        mRateLimiter.GetLimit(), mRateLimiter.GetTimeSpan().TotalSeconds);
                    // Any other exception from the pipeline is not caught here and propagates to
                    // SignalR.
                    return false;
                }
            }

            return base.OnBeforeConnect(hub);
        }

        /// <summary>
        /// Called when a client reconnects after a timeout.
        /// </summary>
        /// <param name="hub">The Hub that is being reconnected to.</param>
        /// <returns>If true - allow hub call to continue processing, else block the call</returns>
        protected override bool OnBeforeReconnect(IHub hub)
        {
            // If we established a limit inside the settings then check input request against the limiter
            if (mRateLimiter.GetLimit() > 0)
            {
                var user = hub.Context.Request.User.Identity.Name;
                try
                {
                    // Validate request against resilience pipeline (e.g. rate limiter)
                    if (!mPipeline.Execute(_ => mRateLimiter.IsAllowed(user)))
                    {
                        Logger.Log(this, Level.Warning,
                            "SignalR reconnect blocked for User: [{0}] - Only {1} allowed per {2} second", user,
                            mRateLimiter.GetLimit(), mRateLimiter.GetTimeSpan().TotalSeconds);
                        return false;
                    }
                }
                catch (RateLimiterRejectedException ex)
                {
                    Logger.Log(this, Level.Warning,
                        "SignalR reconnect blocked for User: [{0}] - Only {1} allowed per {2} second", user,
                        mRateLimiter.GetLimit(), mRateLimiter.GetTimeSpan().TotalSeconds);
                    return false;
                }
            }

            return base.OnBeforeReconnect(hub);
        }


    }

    /// <summary>
    /// Intercepts HubPipeline execution to modify rejoining groups during reconnect
    /// </summary>
    public class SignalRReconnectPipelineModule : HubPipelineModule
    {
        private readonly Lazy<ISignalRGroupService> mSignalRGroupService;

        public SignalRReconnectPipelineModule(Lazy<ISignalRGroupService> signalRGroupService)
        {
            mSignalRGroupService = signalRGroupService;
        }

        /// <summary>
        /// Overrides the function that determines which groups a <see cref="IHub"/> joins on reconnect.
        /// </summary>
        /// <param name="rejoiningGroups">The function that determines which groups a <see cref="IHub"/> joins on reconnect.</param>
        /// <returns></returns>
        public override Func<HubDescriptor, IRequest, IList<string>, IList<string>> BuildRejoiningGroups(Func<HubDescriptor, IRequest, IList<string>, IList<string>> rejoiningGroups)
        {
            // The incoming rejoiningGroups function is replaced, not wrapped, so modules earlier
            // in the chain are bypassed.
            rejoiningGroups = (hb, r, l) =>
            {
                var connectionId = r.QueryString.Get("connectionId");
                // Groups are looked up only when the connectionId in the query string matches the
                // id inside the protected token; otherwise the groups the client claimed are
                // returned unchanged.
                if (string.IsNullOrEmpty(connectionId) ||
                    !string.Equals(connectionId, GetConnectionIdFromToken(r), StringComparison.Ordinal))
                {
                    return l;
                }
                
                // The group list comes from the server-side service rather than from what the
                // client sent.
                return mSignalRGroupService.Value.GetGroupsForHub(connectionId, hb.HubType);
            };

            return rejoiningGroups;
        }

        /// <summary>
        /// Reads the connection id from the protected connection token of the request.
        /// </summary>
        private static string GetConnectionIdFromToken(IRequest request)
        {
            var connectionToken = request.QueryString["connectionToken"];
            if (string.IsNullOrEmpty(connectionToken))
            {
                return null;
            }

            try
            {
                // Any failure while resolving or unprotecting gives null, which means the groups
                // the client supplied are used.
                var protectedData = GlobalHost.DependencyResolver.Resolve<IProtectedData>();
                var token = protectedData?.Unprotect(connectionToken, Purposes.ConnectionToken);
                if (string.IsNullOrEmpty(token))
                {
                    return null;
                }

                // The token has the form "id:user"; for example "abc:bob" gives "abc", and a token
                // with no colon is used whole.
                int separator = token.IndexOf(':');
                return separator >= 0 ? token.Substring(0, separator) : token;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
