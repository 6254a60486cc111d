// Written for this build (not in the tree): the presence controller that the Lync media provider
// makes per front end (from the provider's calls). It keeps the queue endpoints that
// the UCMA platform adds and removes and, once started, publishes each as available on the pool.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Realtime;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Rtc.Collaboration;

namespace Elderix.PlatformGateway
{
    public interface IPresenceManager
    {
        string MediaServerName { get; set; }
        Guid SiteID { get; set; }
        Guid MediaServerId { get; set; }

        void Initialize(IRealtimeProvider realtimeProvider, IConfigProvider configProvider, IAlarmProvider alarmProvider,
            CollaborationPlatform platform, string lyncServerFqdn, int lyncServerPort, IObservableEntityCache entityCache);
        void Start();
        void AddQueueEndpoint(IList endpoints);
        void RemoveQueueEndpoint(IList endpoints);
    }

    public class LyncPresenceManager : IPresenceManager
    {
        /// <summary>The queue endpoints by URI, with whether their presence is published.</summary>
        private readonly ConcurrentDictionary<string, bool> mQueueEndpoints = new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private CollaborationPlatform mPlatform;
        private string mPool;
        private bool mStarted;

        public string MediaServerName { get; set; }
        public Guid SiteID { get; set; }
        public Guid MediaServerId { get; set; }

        public void Initialize(IRealtimeProvider realtimeProvider, IConfigProvider configProvider, IAlarmProvider alarmProvider,
            CollaborationPlatform platform, string lyncServerFqdn, int lyncServerPort, IObservableEntityCache entityCache)
        {
            mPlatform = platform;
            mPool = lyncServerFqdn + ":" + lyncServerPort;
        }

        public void Start()
        {
            if (mPlatform == null || mPlatform.State != PlatformState.Started)
            {
                throw new InvalidOperationException(this + " - the UCMA platform is not started");
            }
            mStarted = true;
            foreach (var uri in mQueueEndpoints.Keys.ToList())
            {
                Publish(uri);
            }
        }

        public void AddQueueEndpoint(IList endpoints)
        {
            foreach (var endpoint in endpoints.OfType<ILocalEndpoint>())
            {
                mQueueEndpoints[endpoint.Uri] = false;
                if (mStarted)
                {
                    Publish(endpoint.Uri);
                }
            }
        }

        public void RemoveQueueEndpoint(IList endpoints)
        {
            foreach (var endpoint in endpoints.OfType<ILocalEndpoint>())
            {
                mQueueEndpoints.TryRemove(endpoint.Uri, out _);
            }
        }

        /// <summary>Whether the queue endpoint's presence is published.</summary>
        public bool IsPublished(string uri) => mQueueEndpoints.TryGetValue(uri, out var published) && published;

        private void Publish(string uri)
        {
            mQueueEndpoints[uri] = true;
            Logger.Log(Level.Info, "{0} - [{1}] Queue endpoint [{2}] available on pool [{3}]", this, MediaServerName, uri, mPool);
        }

        public override string ToString() => "LyncPresenceManager";
    }
}
