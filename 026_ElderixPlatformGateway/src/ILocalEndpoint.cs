using System;
using System.Threading.Tasks;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// An endpoint (a SIP address) that a media platform listens on for its media server
    /// (FreeswitchSipEndpoint): BasePlatform keeps them by media server, and the voice media
    /// providers subscribe to the calls that arrive on them.
    /// </summary>
    public interface ILocalEndpoint
    {
        string DisplayName { get; set; }
        string Uri { get; set; }
        string EndpointHost { get; set; }
        /// <summary>The SIP domain of the endpoint (the host of the addresses it makes up).</summary>
        string DefaultDomain { get; }
        bool IsRoutingEndpoint { get; set; }
        bool IsMediaByPassEnabled { get; set; }
        IDisposable Subscribed { get; set; }

        IObservable<IAudioVideoCallSession> ObserveIncomingCalls();
        Task Start();
        Task Stop();

        /// <summary>Hands over a conference that the endpoint keeps ready for a queued call; null when it has none.</summary>
        IDisposable FetchConferenceFromPool();

        /// <summary>A new outbound call session from this endpoint (not yet dialled), shown as displayName from uri.</summary>
        IAudioVideoCallSession CreateOutboundAudioVideoCallSession(string displayName, string uri, bool enableMediaByPass);
    }
}
