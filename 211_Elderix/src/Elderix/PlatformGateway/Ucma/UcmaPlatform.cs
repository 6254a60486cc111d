// Written for this build (not in the tree): the UCMA platform that the Lync media provider starts
// on a front end's trusted application port and whose endpoints it listens on (from the
// provider's calls). The UCMA library under it is the Microsoft.Rtc.Collaboration stand-in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Rtc.Collaboration;

namespace Elderix.PlatformGateway
{
    /// <summary>What the trusted application needs to start on a Lync pool.</summary>
    public class UcmaPlatformSettings : PlatformSettings
    {
        public string ApplicationUserAgentName { get; set; }
        public string CertificateName { get; set; }
        public string TrustedApplicationServiceGruu { get; set; }
        public string LocalMachineFqdn { get; set; }
        public int TrustedApplicationPort { get; set; }
        public string LyncServerFqdn { get; set; }
        public int LyncServerPort { get; set; }
    }

    /// <summary>The started collaboration platform and the settings it was started with.</summary>
    public class UcmaPlatformConnection : IPlatformConnection
    {
        public UcmaPlatformConnection(CollaborationPlatform platform, UcmaPlatformSettings settings)
        {
            CollaborationPlatform = platform;
            UcmaSettings = settings;
        }

        public CollaborationPlatform CollaborationPlatform { get; }
        public UcmaPlatformSettings UcmaSettings { get; }
        public bool IsStarted => CollaborationPlatform.State == PlatformState.Started;

        public Task Stop()
        {
            return Task.Factory.FromAsync(CollaborationPlatform.BeginShutdown, CollaborationPlatform.EndShutdown, null);
        }

        /// <summary>UCMA calls are the endpoints' sessions; the platform keeps no call legs of its own.</summary>
        public bool CallLegExists(string callLegId) => false;
        public ConversationEvent GetSessionDetails(string callId) => null;
        public List<ConversationEvent> GetActiveCalls(bool retry = false) => new List<ConversationEvent>();
    }

    public class UcmaPlatform : BasePlatform
    {
        private readonly Subject<NotifyCollectionChangedEventArgs> mEndpointStream = new Subject<NotifyCollectionChangedEventArgs>();

        /// <summary>Set once the platform has started; endpoint changes wait on it.</summary>
        public ManualResetEvent PlatformStartingMnualResetEvent { get; } = new ManualResetEvent(false);

        public UcmaPlatformConnection PlatformConnection { get; private set; }

        /// <summary>Endpoints added (NewItems) and removed (OldItems).</summary>
        public IObservable<NotifyCollectionChangedEventArgs> UcmaSipEndpointStream => mEndpointStream.AsObservable();

        public override async Task Startup(PlatformSettings settings)
        {
            var ucmaSettings = (UcmaPlatformSettings)settings;
            var platform = new CollaborationPlatform(new ServerPlatformSettings(ucmaSettings.ApplicationUserAgentName,
                ucmaSettings.LocalMachineFqdn, ucmaSettings.TrustedApplicationPort, ucmaSettings.TrustedApplicationServiceGruu));
            await Task.Factory.FromAsync(platform.BeginStartup, platform.EndStartup, null);
            PlatformConnection = new UcmaPlatformConnection(platform, ucmaSettings);
            Connections[ucmaSettings.LyncServerFqdn ?? string.Empty] = PlatformConnection;
            PlatformStartingMnualResetEvent.Set();
            Logger.Log(Level.Info, "{0} - UCMA platform started on [{1}:{2}] for pool [{3}:{4}]", this, ucmaSettings.LocalMachineFqdn, ucmaSettings.TrustedApplicationPort, ucmaSettings.LyncServerFqdn, ucmaSettings.LyncServerPort);
        }

        public ILocalEndpoint AddEndpoint(Guid mediaID, string mediaName, string mediaServerIPAddress, string uri, bool defaultEndpoint)
        {
            var endpoint = AddEndpoint(mediaID, mediaName, mediaServerIPAddress, mediaServerIPAddress, uri, defaultEndpoint, false);
            if (endpoint != null)
            {
                mEndpointStream.OnNext(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<ILocalEndpoint> { endpoint }));
            }
            return endpoint;
        }

        public ILocalEndpoint RemoveEndpoint(Guid mediaID, string mediaName, string uri)
        {
            ILocalEndpoint endpoint = null;
            if (MediaEndpoints.TryGetValue(mediaID, out var endpoints))
            {
                endpoint = endpoints.Find(e => e.Uri == uri);
                if (endpoint != null)
                {
                    endpoint = RemoveEndpoint(mediaID, mediaName, endpoint.EndpointHost, uri);
                }
            }
            if (endpoint != null)
            {
                mEndpointStream.OnNext(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<ILocalEndpoint> { endpoint }));
            }
            return endpoint;
        }

        /// <summary>An application endpoint on the started platform, registered with the pool.</summary>
        protected override ILocalEndpoint CreateAndStartSipEndpoint(string mediaName, string mediaServerIPAddresses, string fsHostIP, string uri, bool isRoutingEndpoint, bool enableMediaByPass)
        {
            if (PlatformConnection == null)
            {
                throw new InvalidOperationException(this + " is not started");
            }
            var settings = PlatformConnection.UcmaSettings;
            var applicationEndpoint = new ApplicationEndpoint(PlatformConnection.CollaborationPlatform,
                new ApplicationEndpointSettings(uri, settings.LyncServerFqdn, settings.LyncServerPort));
            applicationEndpoint.EndEstablish(applicationEndpoint.BeginEstablish(null, null));

            var endpoint = new UcmaSipEndpoint(applicationEndpoint, mediaName)
            {
                EndpointHost = fsHostIP,
                IsRoutingEndpoint = isRoutingEndpoint,
                IsMediaByPassEnabled = enableMediaByPass
            };
            endpoint.Start().Wait();
            return endpoint;
        }

        public override async Task Shutdown()
        {
            await base.Shutdown();
            PlatformStartingMnualResetEvent.Reset();
        }
    }
}
