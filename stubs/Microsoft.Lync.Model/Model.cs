// Stand-in for the Lync client SDK (Microsoft.Lync.Model). A plain stand-in for the Lync desktop
// client, a communications program that is not on this host: LyncClient.GetClient and
// GetAutomation fail with ClientNotFoundException as they do where Lync is not running, so the
// program's "Lync not available" paths run. The model types hold their values for real. Only a
// test that plays a running, signed-in client sets one (internal members, seen by jaltaRen.Tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Group;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("jaltaRen.Tests")]

namespace Microsoft.Lync.Model
{
    public class LyncClientException : Exception
    {
        public LyncClientException(string message) : base(message) { }
    }

    public class ClientNotFoundException : LyncClientException
    {
        public ClientNotFoundException(string message) : base(message) { }
    }

    public class NotInitializedException : LyncClientException
    {
        public NotInitializedException(string message) : base(message) { }
    }

    public class NotSignedInException : LyncClientException
    {
        public NotSignedInException(string message) : base(message) { }
    }

    public class NotStartedByUserException : LyncClientException
    {
        public NotStartedByUserException(string message) : base(message) { }
    }

    public enum ClientState { Invalid = -1, Uninitialized, SignedOut, SigningIn, SignedIn, SigningOut, ShuttingDown, Initializing }

    public enum ContactAvailability { Invalid = -1, None = 0, Free = 3500, FreeIdle = 5000, Busy = 6500, BusyIdle = 7500, DoNotDisturb = 9500, TemporarilyAway = 12500, Away = 15500, Offline = 18500 }

    public enum ContactInformationType { Availability, DisplayName, PersonalNote, ActivityId, Activity, EmailAddresses, Title, Company, Department, Location, ContactEndpoints, PrimaryEmailAddress }

    public enum PublishableContactInformationType { Availability, PersonalNote, ActivityId, LocationName }

    [Flags]
    public enum ModalityTypes { None = 0, InstantMessage = 1, AudioVideo = 2, ContentSharing = 4, ApplicationSharing = 8 }

    public class ContactInformationChangedEventArgs : EventArgs
    {
        public ContactInformationChangedEventArgs(IEnumerable<ContactInformationType> changed) { ChangedContactInformation = changed; }
        public IEnumerable<ContactInformationType> ChangedContactInformation { get; private set; }
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientStateChangedEventArgs(ClientState oldState, ClientState newState) { OldState = oldState; NewState = newState; }
        public ClientState OldState { get; private set; }
        public ClientState NewState { get; private set; }
        public int StatusCode { get { return 0; } }
    }

    public class Contact
    {
        readonly Dictionary<ContactInformationType, object> information = new Dictionary<ContactInformationType, object>();

        public Contact(string uri) { Uri = uri; CustomGroups = new GroupCollection(); }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public string Uri { get; private set; }
        public GroupCollection CustomGroups { get; private set; }

        public object GetContactInformation(ContactInformationType type)
        {
            object value;
            return information.TryGetValue(type, out value) ? value : null;
        }

        internal void SetContactInformation(ContactInformationType type, object value)
        {
            information[type] = value;
            if (ContactInformationChanged != null) ContactInformationChanged(this, new ContactInformationChangedEventArgs(new[] { type }));
        }
    }

    public class Self
    {
        internal Self(Contact contact) { Contact = contact; }

        public Contact Contact { get; private set; }

        public IAsyncResult BeginPublishContactInformation(IDictionary<PublishableContactInformationType, object> values, AsyncCallback callback, object state)
        {
            // The client hands an availability back as its number (3500, 6500, ...), not as the enum.
            foreach (KeyValuePair<PublishableContactInformationType, object> v in values)
                Contact.SetContactInformation((ContactInformationType)Enum.Parse(typeof(ContactInformationType), v.Key.ToString()), v.Value is ContactAvailability ? (object)(int)(ContactAvailability)v.Value : v.Value);
            var result = new Done(state);
            if (callback != null) callback(result);
            return result;
        }

        public void EndPublishContactInformation(IAsyncResult result) { }
    }

    public class ContactManager
    {
        readonly Dictionary<string, Contact> contacts = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);

        internal ContactManager() { Groups = new GroupCollection(); }

        public GroupCollection Groups { get; private set; }

        public Contact GetContactByUri(string contactUri)
        {
            Contact c;
            if (!contacts.TryGetValue(contactUri, out c)) contacts[contactUri] = c = new Contact(contactUri);
            return c;
        }

        public ContactSubscription CreateSubscription() { return new ContactSubscription(); }
    }

    public enum ContactSubscriptionRefreshRate { Low, High }

    /// <summary>A subscription to contacts' information; with no Lync client here, no update ever comes.</summary>
    public class ContactSubscription
    {
        public void Subscribe(ContactSubscriptionRefreshRate refreshRate, IEnumerable<ContactInformationType> contactInformationTypes) { }
    }

    public class LyncClient
    {
        /// <summary>The client running on this host: none, unless a test that plays one sets it.</summary>
        internal static LyncClient Running;

        LyncClient() { }

        /// <summary>A client signed in as selfUri, with no groups yet.</summary>
        internal LyncClient(string selfUri)
        {
            ContactManager = new ContactManager();
            ConversationManager = new ConversationManager();
            Self = new Self(ContactManager.GetContactByUri(selfUri));
            State = ClientState.SignedIn;
        }

        public event EventHandler<ClientStateChangedEventArgs> StateChanged;
        public event EventHandler ClientDisconnected;

        public ClientState State { get; private set; } = ClientState.Invalid;
        public string Uri { get { return Self != null ? Self.Contact.Uri : null; } }
        public Self Self { get; private set; }
        public ContactManager ContactManager { get; private set; }
        public ConversationManager ConversationManager { get; private set; }
        public bool InSuppressedMode { get { return false; } }

        public static LyncClient GetClient() { if (Running == null) throw NotRunning(); return Running; }

        public static Automation GetAutomation() { if (Running == null) throw NotRunning(); return new Automation(); }

        public IAsyncResult BeginSignIn(string userUri, string domainAndUsername, string password, AsyncCallback callback, object state) { throw NotRunning(); }

        public void EndSignIn(IAsyncResult result) { }

        public IAsyncResult BeginSignOut(AsyncCallback callback, object state) { throw NotRunning(); }

        public void EndSignOut(IAsyncResult result) { }

        public void EndShutdown(IAsyncResult result) { }

        internal static ClientNotFoundException NotRunning()
        {
            return new ClientNotFoundException("The Lync client is not running on this host.");
        }
    }

    internal class Done : IAsyncResult
    {
        public Done(object state) { AsyncState = state; }
        public object AsyncState { get; private set; }
        public System.Threading.WaitHandle AsyncWaitHandle { get { return new System.Threading.ManualResetEvent(true); } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }
}

namespace Microsoft.Lync.Model.Group
{
    public class Group : IEnumerable<Contact>
    {
        readonly List<Contact> contacts = new List<Contact>();
        public Group(string name) { Name = name; }
        public string Name { get; private set; }
        public int Count { get { return contacts.Count; } }
        public event EventHandler<GroupMemberChangedEventArgs> ContactAdded;
        public event EventHandler<GroupMemberChangedEventArgs> ContactRemoved;
        public IEnumerator<Contact> GetEnumerator() { return contacts.GetEnumerator(); }

        internal void Add(Contact contact)
        {
            contacts.Add(contact);
            contact.CustomGroups.Add(this);
            if (ContactAdded != null) ContactAdded(this, new GroupMemberChangedEventArgs(contact));
        }

        /// <summary>Raised while the contact still lists this group, then the group is dropped from its list.</summary>
        internal void Remove(Contact contact)
        {
            if (!contacts.Remove(contact)) return;
            if (ContactRemoved != null) ContactRemoved(this, new GroupMemberChangedEventArgs(contact));
            contact.CustomGroups.Remove(this);
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GroupCollection : Collection<Group> { }

    public class GroupMemberChangedEventArgs : EventArgs
    {
        public GroupMemberChangedEventArgs(Contact contact) { Contact = contact; }
        public Contact Contact { get; private set; }
    }
}

namespace Microsoft.Lync.Model.Conversation
{
    public enum ConversationState { Inactive, Active, Parked, Terminated, Invalid }

    public enum ConversationProperty { Id, Subject, Modalities, SimpleUri, IsAccepted, Reserved2, Inviter, NumberOfParticipantsRecording }

    public enum ModalityState { Invalid, Disconnected, Connecting, Notified, Connected, OnHold, Joining, ConnectingToCaller }

    public class Participant
    {
        public Participant(Contact contact) { Contact = contact; }
        public Contact Contact { get; private set; }
        public bool IsSelf { get; internal set; }
    }

    public class ConversationStateChangedEventArgs : EventArgs
    {
        public ConversationStateChangedEventArgs(ConversationState oldState, ConversationState newState) { OldState = oldState; NewState = newState; }
        public ConversationState OldState { get; private set; }
        public ConversationState NewState { get; private set; }
    }

    public class ConversationPropertyChangedEventArgs : EventArgs
    {
        public ConversationPropertyChangedEventArgs(ConversationProperty property, object value) { Property = property; Value = value; }
        public ConversationProperty Property { get; private set; }
        public object Value { get; private set; }
    }

    public class ParticipantCollectionChangedEventArgs : EventArgs
    {
        public ParticipantCollectionChangedEventArgs(Participant participant) { Participant = participant; }
        public Participant Participant { get; private set; }
    }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        public ModalityStateChangedEventArgs(ModalityState oldState, ModalityState newState) { OldState = oldState; NewState = newState; }
        public ModalityState OldState { get; private set; }
        public ModalityState NewState { get; private set; }
    }

    public enum ModalityAction { Disconnect }

    public class ModalityActionAvailabilityChangedEventArgs : EventArgs
    {
        public ModalityActionAvailabilityChangedEventArgs(ModalityAction action, bool isAvailable) { Action = action; IsAvailable = isAvailable; }
        public ModalityAction Action { get; private set; }
        public bool IsAvailable { get; private set; }
    }

    public class Modality
    {
        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;
        public event EventHandler<ModalityActionAvailabilityChangedEventArgs> ActionAvailabilityChanged;
        public ModalityState State { get; protected set; }
        public Conversation Conversation { get; internal set; }

        public IAsyncResult BeginConnect(AsyncCallback callback, object state) { throw LyncClient.NotRunning(); }

        public void EndConnect(IAsyncResult result) { }

        public IAsyncResult BeginDisconnect(ModalityDisconnectReason reason, AsyncCallback callback, object state) { throw LyncClient.NotRunning(); }

        public void EndDisconnect(IAsyncResult result) { }
    }

    public enum ModalityDisconnectReason { None, Decline, NotAcceptableHere }

    public class Conversation
    {
        readonly Dictionary<ConversationProperty, object> properties = new Dictionary<ConversationProperty, object>();

        public Conversation()
        {
            Participants = new ObservableCollection<Participant>();
            Modalities = new Dictionary<ModalityTypes, Modality>
            {
                { ModalityTypes.InstantMessage, new Modality { Conversation = this } },
                { ModalityTypes.AudioVideo, new AudioVideo.AVModality { Conversation = this } }
            };
            properties[ConversationProperty.Id] = Guid.NewGuid().ToString();
        }

        public event EventHandler<ConversationStateChangedEventArgs> StateChanged;
        public event EventHandler<ConversationPropertyChangedEventArgs> PropertyChanged;
        public event EventHandler<ParticipantCollectionChangedEventArgs> ParticipantAdded;
        public event EventHandler<ParticipantCollectionChangedEventArgs> ParticipantRemoved;
        public event EventHandler ActionAvailabilityChanged;

        public ConversationState State { get; private set; }
        public IDictionary<ConversationProperty, object> Properties { get { return properties; } }
        public ObservableCollection<Participant> Participants { get; private set; }
        public IDictionary<ModalityTypes, Modality> Modalities { get; private set; }
        public Participant SelfParticipant { get { foreach (Participant p in Participants) if (p.IsSelf) return p; return null; } }

        public Participant AddParticipant(Contact contact)
        {
            var p = new Participant(contact);
            Participants.Add(p);
            if (ParticipantAdded != null) ParticipantAdded(this, new ParticipantCollectionChangedEventArgs(p));
            return p;
        }

        public void RemoveParticipant(Participant participant)
        {
            if (Participants.Remove(participant) && ParticipantRemoved != null) ParticipantRemoved(this, new ParticipantCollectionChangedEventArgs(participant));
        }

        public void End()
        {
            ConversationState old = State;
            State = ConversationState.Terminated;
            if (StateChanged != null) StateChanged(this, new ConversationStateChangedEventArgs(old, State));
        }
    }

    public class ConversationManagerEventArgs : EventArgs
    {
        public ConversationManagerEventArgs(Conversation conversation) { Conversation = conversation; }
        public Conversation Conversation { get; private set; }
    }

    public class ConversationManager
    {
        public ConversationManager() { Conversations = new ObservableCollection<Conversation>(); }

        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public event EventHandler<ConversationManagerEventArgs> ConversationRemoved;

        public ObservableCollection<Conversation> Conversations { get; private set; }

        public Conversation AddConversation()
        {
            var c = new Conversation();
            Conversations.Add(c);
            if (ConversationAdded != null) ConversationAdded(this, new ConversationManagerEventArgs(c));
            return c;
        }

        public void RemoveConversation(Conversation conversation)
        {
            if (Conversations.Remove(conversation) && ConversationRemoved != null) ConversationRemoved(this, new ConversationManagerEventArgs(conversation));
        }
    }
}

namespace Microsoft.Lync.Model.Conversation.AudioVideo
{
    public class AVModality : Modality
    {
        readonly VideoChannel videoChannel = new VideoChannel();
        public VideoChannel VideoChannel { get { return videoChannel; } }
    }

    /// <summary>The video channel of an audio/video conversation; with no Lync client here it never starts.</summary>
    public class VideoChannel
    {
        internal VideoChannel() { }
        public IAsyncResult BeginStart(AsyncCallback callback, object state) { throw LyncClient.NotRunning(); }
        public void EndStart(IAsyncResult result) { }
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    [Flags]
    public enum AutomationModalities { InstantMessage = 1, Audio = 2, Video = 4, ApplicationSharing = 8, FileTransfer = 16 }

    public enum AutomationModalitySettings { FirstInstantMessage, SendFirstInstantMessageImmediately, SendIM, Subject, AudioVideoCallType }

    public class ConversationWindowNeedsAttentionEventArgs : EventArgs { }

    public class ConversationWindowNeedsSizeChangeEventArgs : EventArgs
    {
        public ConversationWindowNeedsSizeChangeEventArgs(int minimumWindowWidth, int minimumWindowHeight) { MinimumWindowWidth = minimumWindowWidth; MinimumWindowHeight = minimumWindowHeight; }
        public int MinimumWindowWidth { get; private set; }
        public int MinimumWindowHeight { get; private set; }
    }

    public class ConversationWindow
    {
        public event EventHandler<ConversationWindowNeedsAttentionEventArgs> NeedsAttention;
        public event EventHandler<ConversationWindowNeedsSizeChangeEventArgs> NeedsSizeChange;
        public Conversation.Conversation Conversation { get; internal set; }
        public IntPtr Handle { get { return IntPtr.Zero; } }
        public bool IsDocked { get; private set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public void Dock(IntPtr handle) { IsDocked = true; }
        public void Undock() { IsDocked = false; }
        public void Close() { }
    }

    public class Automation
    {
        internal Automation() { }

        public IAsyncResult BeginStartConversation(AutomationModalities modalities, IEnumerable<string> participantUris,
            IDictionary<AutomationModalitySettings, object> settings, AsyncCallback callback, object state)
        {
            throw LyncClient.NotRunning();
        }

        public ConversationWindow EndStartConversation(IAsyncResult result) { throw LyncClient.NotRunning(); }

        public ConversationWindow GetConversationWindow(Conversation.Conversation conversation) { throw LyncClient.NotRunning(); }
    }
}
