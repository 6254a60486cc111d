// Stand-in for the Unified Communications Managed API (Microsoft.Rtc.Collaboration[.AudioVideo],
// Microsoft.Rtc.Signaling). The Lync/Skype front end and its conferencing servers are
// communications servers and are not rebuilt: this is a plain stand-in. It holds the conversation,
// conference, call and media-routing objects that the program builds and reads; nothing is sent,
// no participant ever joins, so no routing or attendance event is raised.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Rtc.Signaling
{
    public class RealTimeException : Exception
    {
        public RealTimeException(string message) : base(message) { }
    }

    public class OperationFailureException : RealTimeException
    {
        public OperationFailureException(string message) : base(message) { }
    }
}

namespace Microsoft.Rtc.Collaboration
{
    using Microsoft.Rtc.Collaboration.AudioVideo;
    using Microsoft.Rtc.Signaling;

    public class ConferenceFailureException : RealTimeException
    {
        public ConferenceFailureException(string message) : base(message) { }
    }

    /// <summary>The application's endpoint on the front end.</summary>
    public abstract class LocalEndpoint
    {
        public string Uri { get; protected set; }
        public string DefaultDomain { get; protected set; }
    }

    public class ConversationParticipant
    {
        public ConversationParticipant(string uri) { Uri = uri; }
        public string Uri { get; }
        public ConferencingRosterVisibility RosterVisibility { get; set; } = ConferencingRosterVisibility.Listed;
    }

    public class ParticipantEndpoint
    {
        public ParticipantEndpoint(ConversationParticipant participant, string endpointUri)
        {
            Participant = participant;
            EndpointUri = endpointUri;
        }

        public ConversationParticipant Participant { get; }
        public string EndpointUri { get; }
    }

    public class Conversation
    {
        public Conversation(LocalEndpoint endpoint)
        {
            Endpoint = endpoint;
            ConferenceSession = new ConferenceSession(this);
        }

        public LocalEndpoint Endpoint { get; }
        public ConferenceSession ConferenceSession { get; }
        public string ImpersonatedUri { get; private set; }
        public string ImpersonatedPhoneUri { get; private set; }
        public string ImpersonatedDisplayName { get; private set; }

        /// <summary>The identity the conversation's calls and joins present.</summary>
        public void Impersonate(string uri, string phoneUri, string displayName)
        {
            ImpersonatedUri = uri;
            ImpersonatedPhoneUri = phoneUri;
            ImpersonatedDisplayName = displayName;
        }
    }

    public class ConferenceSession
    {
        private readonly List<ParticipantEndpoint> mRemoteParticipants = new List<ParticipantEndpoint>();

        internal ConferenceSession(Conversation conversation)
        {
            Conversation = conversation;
            AudioVideoMcuSession = new AudioVideoMcuSession(this);
        }

        public Conversation Conversation { get; }
        public AudioVideoMcuSession AudioVideoMcuSession { get; }
        /// <summary>Set once a conference is joined; none is, here.</summary>
        public string ConferenceUri { get; internal set; }

        public ReadOnlyCollection<ParticipantEndpoint> GetRemoteParticipantEndpoints() => mRemoteParticipants.AsReadOnly();
    }

    public enum JoinMode { Default, TrustedParticipant }

    public enum BackToBackCallState { Idle, Establishing, Established, Terminating, Terminated }

    public class BackToBackCallStateChangedEventArgs : EventArgs
    {
        public BackToBackCallStateChangedEventArgs(BackToBackCallState previousState, BackToBackCallState state)
        {
            PreviousState = previousState;
            State = state;
        }

        public BackToBackCallState PreviousState { get; }
        public BackToBackCallState State { get; }
    }
    public enum ConferencingRosterVisibility { Listed, Unlisted }

    public class ConferenceJoinOptions
    {
        public JoinMode JoinMode { get; set; }
    }

    public class McuDialOutOptions
    {
        public string ParticipantUri { get; set; }
        public string ParticipantDisplayName { get; set; }
    }

    public class AddToDefaultRoutingOptions { }
    public class RemoveFromDefaultRoutingOptions { }

    public class ParticipantEndpointAttendanceChangedEventArgs<TProperties> : EventArgs
    {
        public ParticipantEndpointAttendanceChangedEventArgs(IDictionary<ParticipantEndpoint, TProperties> joined, ICollection<ParticipantEndpoint> left)
        {
            Joined = joined;
            Left = left;
        }

        public IDictionary<ParticipantEndpoint, TProperties> Joined { get; }
        public ICollection<ParticipantEndpoint> Left { get; }
    }

    public class ParticipantEndpointPropertiesChangedEventArgs<TProperties> : EventArgs
    {
        public ParticipantEndpointPropertiesChangedEventArgs(ParticipantEndpoint participantEndpoint, TProperties properties)
        {
            ParticipantEndpoint = participantEndpoint;
            Properties = properties;
        }

        public ParticipantEndpoint ParticipantEndpoint { get; }
        public TProperties Properties { get; }
    }
}

namespace Microsoft.Rtc.Collaboration.AudioVideo
{
    public class AudioVideoMcuParticipantEndpointProperties
    {
        public bool IsMuted { get; set; }
        public string ParticipantEndpointUri { get; set; }
    }

    public class AudioVideoMcuSession
    {
        internal AudioVideoMcuSession(ConferenceSession conferenceSession) { ConferenceSession = conferenceSession; }

        public ConferenceSession ConferenceSession { get; }
        public event EventHandler<ParticipantEndpointAttendanceChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>> ParticipantEndpointAttendanceChanged;
        public event EventHandler<ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>> ParticipantEndpointPropertiesChanged;
    }

    public class AudioVideoCallEstablishOptions { }

    public class AudioVideoCall
    {
        public AudioVideoCall(Conversation conversation)
        {
            Conversation = conversation;
            CallId = Guid.NewGuid().ToString();
        }

        public Conversation Conversation { get; }
        public string CallId { get; }
        /// <summary>Routing of the call's audio in the MCU; present once the call is established in a conference.</summary>
        public AudioVideoMcuRouting AudioVideoMcuRouting { get; internal set; }
    }

    public class AudioVideoMcuRouting { }

    public enum RouteUpdateOperation { AddRouting, RemoveRouting }

    public class IncomingAudioRoute
    {
        public IncomingAudioRoute(ParticipantEndpoint remoteSource) { RemoteSource = remoteSource; }
        public ParticipantEndpoint RemoteSource { get; }
        public RouteUpdateOperation Operation { get; set; }
    }

    public class OutgoingAudioRoute
    {
        public OutgoingAudioRoute(ParticipantEndpoint remoteSink) { RemoteSink = remoteSink; }
        public ParticipantEndpoint RemoteSink { get; }
        public RouteUpdateOperation Operation { get; set; }
    }

    public enum ToneId { Tone0, Tone1, Tone2, Tone3, Tone4, Tone5, Tone6, Tone7, Tone8, Tone9, Star, Pound, A, B, C, D, Flash }

    public class ToneControllerEventArgs : EventArgs
    {
        public ToneControllerEventArgs(int tone) { Tone = tone; }
        public int Tone { get; }
    }

    /// <summary>DTMF of an attached call flow; with no media flow, no tone is ever received.</summary>
    public class ToneController
    {
        public event EventHandler<ToneControllerEventArgs> ToneReceived;
    }
}

// Namespaces the parts name in a using directive without using a type from them.
