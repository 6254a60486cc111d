using System;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// A trusted application endpoint on a Lync front end (UCMA). It keeps one conference ready
    /// for the next queued call, and makes the next when that one is taken.
    /// </summary>
    public class UcmaSipEndpoint : ILocalEndpoint
    {
        private readonly ConcurrentQueue<UcmaConferenceAudioVideoCallSession> mConferencePool = new ConcurrentQueue<UcmaConferenceAudioVideoCallSession>();
        private readonly Subject<IAudioVideoCallSession> mIncomingCalls = new Subject<IAudioVideoCallSession>();

        public UcmaSipEndpoint(LocalEndpoint endpoint, string displayName)
        {
            Endpoint = endpoint;
            Uri = endpoint.Uri;
            DisplayName = displayName;
        }

        public LocalEndpoint Endpoint { get; }
        public string DisplayName { get; set; }
        public string Uri { get; set; }
        public string EndpointHost { get; set; }
        public string DefaultDomain => Endpoint.DefaultDomain;
        public bool IsRoutingEndpoint { get; set; }
        public bool IsMediaByPassEnabled { get; set; }
        public IDisposable Subscribed { get; set; }

        public IObservable<IAudioVideoCallSession> ObserveIncomingCalls()
        {
            return mIncomingCalls.AsObservable();
        }

        public Task Start()
        {
            mConferencePool.Enqueue(new UcmaConferenceAudioVideoCallSession(Endpoint));
            return Task.FromResult<object>(null);
        }

        public Task Stop()
        {
            while (mConferencePool.TryDequeue(out var conference))
            {
                conference.Dispose();
            }
            mIncomingCalls.OnCompleted();
            return Task.FromResult<object>(null);
        }

        /// <summary>No class of the tree places an outbound UCMA call (the provider's pre-announce and outbound dialer need one).</summary>
        public IAudioVideoCallSession CreateOutboundAudioVideoCallSession(string displayName, string uri, bool enableMediaByPass)
        {
            throw new NotSupportedException("Outbound UCMA call sessions are not available");
        }

        public IDisposable FetchConferenceFromPool()
        {
            mConferencePool.Enqueue(new UcmaConferenceAudioVideoCallSession(Endpoint));
            return mConferencePool.TryDequeue(out var conference) ? conference : null;
        }
    }
}
