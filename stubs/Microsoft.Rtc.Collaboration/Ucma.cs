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

    /// <summary>The result of an operation that the stand-in completes at once (nothing is sent).</summary>
    internal sealed class CompletedOperation : IAsyncResult
    {
        private System.Threading.ManualResetEvent mWaitHandle;

        private CompletedOperation(object state) { AsyncState = state; }

        public object AsyncState { get; }
        public System.Threading.WaitHandle AsyncWaitHandle => mWaitHandle ?? (mWaitHandle = new System.Threading.ManualResetEvent(true));
        public bool CompletedSynchronously => true;
        public bool IsCompleted => true;

        internal static IAsyncResult Complete(AsyncCallback callback, object state)
        {
            var result = new CompletedOperation(state);
            callback?.Invoke(result);
            return result;
        }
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

    /// <summary>Settings of a trusted application's platform: its user agent, this machine's FQDN, the trusted port and the application's GRUU.</summary>
    public class ServerPlatformSettings
    {
        public ServerPlatformSettings(string userAgent, string localhost, int port, string gruu)
        {
            UserAgent = userAgent; Localhost = localhost; Port = port; Gruu = gruu;
        }

        public string UserAgent { get; }
        public string Localhost { get; }
        public int Port { get; }
        public string Gruu { get; }
    }

    public enum PlatformState { Idle, Starting, Started, Terminating, Terminated }

    /// <summary>The trusted application's collaboration platform: started and shut down; it holds its settings.</summary>
    public class CollaborationPlatform
    {
        public CollaborationPlatform(ServerPlatformSettings settings)
        {
            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public ServerPlatformSettings Settings { get; }
        public PlatformState State { get; private set; } = PlatformState.Idle;

        public IAsyncResult BeginStartup(AsyncCallback userCallback, object state)
        {
            if (State != PlatformState.Idle) throw new InvalidOperationException("The platform was started already.");
            if (Settings.Port <= 0) throw new RealTimeException("No trusted application port.");
            State = PlatformState.Started;
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndStartup(IAsyncResult result) { }

        public IAsyncResult BeginShutdown(AsyncCallback userCallback, object state)
        {
            State = PlatformState.Terminated;
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndShutdown(IAsyncResult result) { }
    }

    /// <summary>An application endpoint's owner URI and the front-end pool it registers with.</summary>
    public class ApplicationEndpointSettings
    {
        public ApplicationEndpointSettings(string ownerUri, string proxyHost, int proxyPort)
        {
            OwnerUri = ownerUri; ProxyHost = proxyHost; ProxyPort = proxyPort;
        }

        public string OwnerUri { get; }
        public string ProxyHost { get; }
        public int ProxyPort { get; }
    }

    /// <summary>A trusted application endpoint on a started platform.</summary>
    public class ApplicationEndpoint : LocalEndpoint
    {
        public ApplicationEndpoint(CollaborationPlatform platform, ApplicationEndpointSettings settings)
        {
            Platform = platform;
            Uri = settings.OwnerUri;
            var at = settings.OwnerUri?.IndexOf('@') ?? -1;
            DefaultDomain = at >= 0 ? settings.OwnerUri.Substring(at + 1) : settings.ProxyHost;
        }

        public CollaborationPlatform Platform { get; }

        public IAsyncResult BeginEstablish(AsyncCallback userCallback, object state)
        {
            if (Platform.State != PlatformState.Started) throw new InvalidOperationException("The platform is not started.");
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndEstablish(IAsyncResult result) { }

        public IAsyncResult BeginTerminate(AsyncCallback userCallback, object state) => CompletedOperation.Complete(userCallback, state);

        public void EndTerminate(IAsyncResult result) { }
    }

    public class ConversationParticipant
    {
        public ConversationParticipant(string uri) { Uri = uri; }
        public string Uri { get; }
        /// <summary>The URI without its "sip:" scheme.</summary>
        public string UserAtHost => Uri != null && Uri.StartsWith("sip:", StringComparison.OrdinalIgnoreCase) ? Uri.Substring(4) : Uri;
        public string DisplayName { get; set; } = string.Empty;
        public string PhoneUri { get; set; } = string.Empty;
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
            Id = Guid.NewGuid().ToString();
            ConferenceSession = new ConferenceSession(this);
        }

        public LocalEndpoint Endpoint { get; }
        public string Id { get; }
        /// <summary>This side of the conversation: the impersonated identity, else the endpoint's.</summary>
        public ConversationParticipant LocalParticipant => new ConversationParticipant(ImpersonatedUri ?? Endpoint?.Uri) { PhoneUri = ImpersonatedPhoneUri ?? string.Empty, DisplayName = ImpersonatedDisplayName ?? string.Empty };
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

        /// <summary>Joins the conference: the session takes its URI; no participant is ever reported.</summary>
        public IAsyncResult BeginJoin(string conferenceUri, ConferenceJoinOptions options, AsyncCallback userCallback, object state)
        {
            ConferenceUri = conferenceUri;
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndJoin(IAsyncResult result) { }

        /// <summary>Removes the participant's endpoints from the conference.</summary>
        public IAsyncResult BeginEject(ConversationParticipant participant, AsyncCallback userCallback, object state)
        {
            mRemoteParticipants.RemoveAll(p => string.Equals(p.Participant.Uri, participant.Uri, StringComparison.OrdinalIgnoreCase));
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndEject(IAsyncResult result) { }
    }

    /// <summary>A call of a conversation (the audio/video call among others).</summary>
    public abstract class Call
    {
        public abstract string CallId { get; }
    }

    /// <summary>Two calls joined back to back by the application.</summary>
    public class BackToBackCall
    {
        public BackToBackCall(Call call1, Call call2)
        {
            Call1 = call1;
            Call2 = call2;
        }

        public Call Call1 { get; }
        public Call Call2 { get; }
        public BackToBackCallState State { get; private set; } = BackToBackCallState.Idle;
        public event EventHandler<BackToBackCallStateChangedEventArgs> StateChanged;

        private void SetState(BackToBackCallState state)
        {
            var previous = State;
            State = state;
            StateChanged?.Invoke(this, new BackToBackCallStateChangedEventArgs(previous, state));
        }

        public IAsyncResult BeginEstablish(AsyncCallback userCallback, object state)
        {
            SetState(BackToBackCallState.Establishing);
            SetState(BackToBackCallState.Established);
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndEstablish(IAsyncResult result) { }

        public IAsyncResult BeginTerminate(AsyncCallback userCallback, object state)
        {
            if (State != BackToBackCallState.Terminated)
            {
                SetState(BackToBackCallState.Terminating);
                SetState(BackToBackCallState.Terminated);
            }
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndTerminate(IAsyncResult result) { }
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
        public ParticipantEndpointAttendanceChangedEventArgs(IDictionary<ParticipantEndpoint, TProperties> joined, IDictionary<ParticipantEndpoint, TProperties> left)
        {
            Joined = joined;
            Left = left;
        }

        public IDictionary<ParticipantEndpoint, TProperties> Joined { get; }
        /// <summary>The endpoints that left, with their last properties.</summary>
        public IDictionary<ParticipantEndpoint, TProperties> Left { get; }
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
        public ICollection<string> ChangedPropertyNames { get; set; } = new List<string>();
    }
}

namespace Microsoft.Rtc.Collaboration.AudioVideo
{
    using Microsoft.Rtc.Signaling;
    public class AudioVideoMcuParticipantEndpointProperties
    {
        public bool IsMuted { get; set; }
        public string ParticipantEndpointUri { get; set; }
        public IList<McuMediaChannel> Media { get; } = new List<McuMediaChannel>();
    }

    public enum McuMediaChannelStatus { None, Connected, OnHold, Disconnected }

    public class McuMediaChannel
    {
        public McuMediaChannelStatus Status { get; set; }
    }

    public class AudioVideoMcuSession
    {
        internal AudioVideoMcuSession(ConferenceSession conferenceSession) { ConferenceSession = conferenceSession; }

        public ConferenceSession ConferenceSession { get; }
        public event EventHandler<ParticipantEndpointAttendanceChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>> ParticipantEndpointAttendanceChanged;
        public event EventHandler<ParticipantEndpointPropertiesChangedEventArgs<AudioVideoMcuParticipantEndpointProperties>> ParticipantEndpointPropertiesChanged;

        public ReadOnlyCollection<ParticipantEndpoint> GetRemoteParticipantEndpoints() => ConferenceSession.GetRemoteParticipantEndpoints();

        /// <summary>Asks the MCU to dial the URI out into the conference; nothing is dialled here.</summary>
        public IAsyncResult BeginDialOut(string destinationUri, McuDialOutOptions options, AsyncCallback userCallback, object state)
        {
            if (ConferenceSession.ConferenceUri == null)
            {
                throw new InvalidOperationException("The conference has not been joined.");
            }
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndDialOut(IAsyncResult result) { }

        public IAsyncResult BeginAddToDefaultRouting(ParticipantEndpoint participantEndpoint, AddToDefaultRoutingOptions options, AsyncCallback userCallback, object state)
            => CompletedOperation.Complete(userCallback, state);

        public void EndAddToDefaultRouting(IAsyncResult result) { }

        public IAsyncResult BeginRemoveFromDefaultRouting(ParticipantEndpoint participantEndpoint, RemoveFromDefaultRoutingOptions options, AsyncCallback userCallback, object state)
            => CompletedOperation.Complete(userCallback, state);

        public void EndRemoveFromDefaultRouting(IAsyncResult result) { }
    }

    /// <summary>The media flow of an established audio/video call.</summary>
    public class AudioVideoFlow
    {
        internal AudioVideoFlow(AudioVideoCall call) { Call = call; }
        public AudioVideoCall Call { get; }
    }

    public class AudioVideoCallEstablishOptions { }

    public class AudioVideoCall : Call
    {
        public AudioVideoCall(Conversation conversation)
        {
            Conversation = conversation;
            mCallId = Guid.NewGuid().ToString();
        }

        private readonly string mCallId;

        public Conversation Conversation { get; }
        public override string CallId => mCallId;
        /// <summary>The call's media; present once the call is established.</summary>
        public AudioVideoFlow Flow { get; private set; }

        /// <summary>Establishes the call: it gets its flow, and its MCU routing when its conversation joined a conference.</summary>
        public IAsyncResult BeginEstablish(AudioVideoCallEstablishOptions options, AsyncCallback userCallback, object state)
        {
            Flow = new AudioVideoFlow(this);
            if (Conversation.ConferenceSession.ConferenceUri != null)
            {
                AudioVideoMcuRouting = new AudioVideoMcuRouting();
            }
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndEstablish(IAsyncResult result) { }
        /// <summary>Routing of the call's audio in the MCU; present once the call is established in a conference.</summary>
        public AudioVideoMcuRouting AudioVideoMcuRouting { get; internal set; }
    }

    public class AudioVideoMcuRouting
    {
        private readonly List<OutgoingAudioRoute> mOutgoing = new List<OutgoingAudioRoute>();
        private readonly List<IncomingAudioRoute> mIncoming = new List<IncomingAudioRoute>();

        /// <summary>The routes in force: each update adds or removes its routes by participant endpoint.</summary>
        public IList<OutgoingAudioRoute> OutgoingRoutes => mOutgoing.AsReadOnly();
        public IList<IncomingAudioRoute> IncomingRoutes => mIncoming.AsReadOnly();

        public IAsyncResult BeginUpdateAudioRoutes(IList<OutgoingAudioRoute> outgoingRoutes, IList<IncomingAudioRoute> incomingRoutes, AsyncCallback userCallback, object state)
        {
            lock (this)
            {
                foreach (var route in outgoingRoutes ?? new List<OutgoingAudioRoute>())
                {
                    mOutgoing.RemoveAll(r => r.RemoteSink == route.RemoteSink);
                    if (route.Operation == RouteUpdateOperation.AddRouting) mOutgoing.Add(route);
                }
                foreach (var route in incomingRoutes ?? new List<IncomingAudioRoute>())
                {
                    mIncoming.RemoveAll(r => r.RemoteSource == route.RemoteSource);
                    if (route.Operation == RouteUpdateOperation.AddRouting) mIncoming.Add(route);
                }
            }
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndUpdateAudioRoutes(IAsyncResult result) { }
    }

    public enum RouteUpdateOperation { AddRouting, RemoveRouting }

    public class IncomingAudioRoute
    {
        public IncomingAudioRoute(ParticipantEndpoint remoteSource) { RemoteSource = remoteSource; }
        public ParticipantEndpoint RemoteSource { get; }
        public RouteUpdateOperation Operation { get; set; }
        public bool IsDtmfEnabled { get; set; }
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

    public abstract class MediaSource
    {
        public abstract void Close();
    }

    public enum MediaSourceOpenMode { Buffered, Unbuffered }

    /// <summary>A WMA/WAV file to play; preparing it opens the file.</summary>
    public class WmaFileSource : MediaSource
    {
        public WmaFileSource(string fileName) { FileName = fileName; }
        public string FileName { get; }

        public IAsyncResult BeginPrepareSource(MediaSourceOpenMode mode, AsyncCallback userCallback, object state)
        {
            if (!System.IO.File.Exists(FileName))
            {
                throw new System.IO.FileNotFoundException("Media file not found", FileName);
            }
            return CompletedOperation.Complete(userCallback, state);
        }

        public void EndPrepareSource(IAsyncResult result) { }
        public override void Close() { }
    }

    public enum PlayerState { Stopped, Started, Paused }
    public enum PlayerStateTransitionReason { PlayCompleted, StoppedByUser, PlayInitiated }

    public class PlayerStateChangedEventArgs : EventArgs
    {
        public PlayerStateChangedEventArgs(PlayerState state, PlayerStateTransitionReason reason) { State = state; TransitionReason = reason; }
        public PlayerState State { get; }
        public PlayerStateTransitionReason TransitionReason { get; }
    }

    /// <summary>Plays a media source into attached flows. With no media here, a started source plays to its end at once.</summary>
    public class Player
    {
        private MediaSource mSource;

        public PlayerState State { get; private set; } = PlayerState.Stopped;
        public event EventHandler<PlayerStateChangedEventArgs> StateChanged;

        public void AttachFlow(AudioVideoFlow flow) { }
        public void SetSource(MediaSource source) { mSource = source; }

        public void Start()
        {
            if (mSource == null) throw new InvalidOperationException("No source set.");
            SetState(PlayerState.Started, PlayerStateTransitionReason.PlayInitiated);
            SetState(PlayerState.Stopped, PlayerStateTransitionReason.PlayCompleted);
        }

        public void Stop()
        {
            if (State != PlayerState.Stopped) SetState(PlayerState.Stopped, PlayerStateTransitionReason.StoppedByUser);
        }

        private void SetState(PlayerState state, PlayerStateTransitionReason reason)
        {
            State = state;
            StateChanged?.Invoke(this, new PlayerStateChangedEventArgs(state, reason));
        }
    }

    /// <summary>DTMF of an attached call flow; with no media flow, no tone is ever received.</summary>
    public class ToneController
    {
        public event EventHandler<ToneControllerEventArgs> ToneReceived;

        public AudioVideoFlow AudioVideoFlow { get; private set; }

        public void AttachFlow(AudioVideoFlow flow) { AudioVideoFlow = flow; }

        /// <summary>Sends the tone into the attached flow.</summary>
        public void Send(ToneId tone)
        {
            if (AudioVideoFlow == null) throw new InvalidOperationException("No flow attached.");
        }
    }
}

// Namespaces the parts name in a using directive without using a type from them.
