/*
 * Tracks one chat conversation on the client: its session ID, its ChatUser participants, the
 * message that started it, and a lazily created MessagingService used for sending. Incoming
 * messages go through ReceiveMessage, which merges the message's participants through
 * AddParticipants and then raises ChatMessageReceived. Outgoing messages go to every participant
 * except the signed-in identity. Each constructor subscribes to
 * ChatClient.Instance.UserStatusChanged, and Close (also reached through Dispose) unsubscribes
 * before raising Closed. Participant checks compare lowercased Identifier strings, except status
 * updates, which match on Identifier.ServiceName.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatSession : IDisposable
    {
        #region Private Members
        /// <summary>
        /// Every constructor replaces this list, and the list is shared by reference with whoever
        /// supplied it or reads it through Participants.
        /// </summary>
        List<ChatUser> m_participants = new List<ChatUser>();
        Guid m_SessionID;
        MessagingService m_messagingService;
       
        /// <summary>
        /// Holds a clone of the incoming message when the ChatMessage constructor is used, and a
        /// blank ChatMessage otherwise.
        /// </summary>
        ChatMessage m_originatingChatMessage;
        #endregion

        #region Events
        public event EventHandler<ChatUsersAddedEventArgs> ParticipantsAdded;
        public event EventHandler ParticipantsRemoved;
        public event EventHandler<ChatUserStatusChangedEventArgs> ParticipantStatusChanged;
        public event EventHandler<ChatMessageReceivedEventArgs> ChatMessageReceived;
        public event EventHandler<ChatSessionClosedEventArgs> Closed;
        public event EventHandler<EventArgs> Activated;
        /// <summary>
        /// Raised by AddParticipantRequest with this session and the owner Form. The session itself
        /// adds nobody until AddParticipants is called.
        /// </summary>
        public event EventHandler<AddChatUsersRequestEventArgs> AddChatUsersRequested;
        /// <summary>
        /// The arguments carry the replacement session, while the sender remains this session.
        /// </summary>
        public event EventHandler<ChatSessionModifiedEventArgs> SessionReplaced;
        #endregion

        #region Protected Event Handlers
        /// <summary>
        /// Passes along the ChatUser from the ChatClient event, not the stored participant whose
        /// Status was just updated.
        /// </summary>
        protected virtual void OnParticipantStatusChanged(ChatUser aChatUser)
        {
            if (ParticipantStatusChanged != null)
            {
                ParticipantStatusChanged(this, new ChatUserStatusChangedEventArgs(aChatUser));
            }
        }

        /// <summary>
        /// Receives only the newly added users, not the full participant list.
        /// </summary>
        protected virtual void OnParticipantsAdded(List<ChatUser> listOfChatUsers)
        {
            if (ParticipantsAdded != null)
            {
                ParticipantsAdded(this, new ChatUsersAddedEventArgs(listOfChatUsers));
            }
        }

        protected virtual void OnChatMessageReceived(ChatMessage aChatMessage)
        {
            if (ChatMessageReceived != null)
            {
                ChatMessageReceived(this, new ChatMessageReceivedEventArgs(aChatMessage));
            }
        }

        protected virtual void OnClosed(Guid sessionID)
        {
            if (Closed != null)
            {
                Closed(this, new ChatSessionClosedEventArgs(sessionID));
            }
        }

        protected virtual void OnAddParticipantsRequested(ChatSession aChatSession, Form owner)
        {
            if (AddChatUsersRequested != null)
            {
                AddChatUsersRequested(this, new AddChatUsersRequestEventArgs(aChatSession, owner));
            }
        }

        protected virtual void OnSessionReplaced(ChatSessionModifiedEventArgs  e)
        {
            if (SessionReplaced != null)
            {
                SessionReplaced(this, e);
            }
        }

        /// <summary>
        /// Activate is its only caller here, and it raises Activated with empty EventArgs.
        /// </summary>
        protected void OnActivated()
        {
            if (Activated != null)
            {
                Activated(this, new EventArgs());
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Exposes the live list. Changes made through it skip the duplicate and self checks in
        /// AddParticipants and raise no events.
        /// </summary>
        public List<ChatUser> Participants
        {
            get { return m_participants; }
            set { m_participants = value; }
        }

        /// <summary>
        /// Builds a new list on each read, keeping users whose lowercased identifier differs from
        /// the signed-in identity's. For participants [A, me, B] it returns [A, B]. It needs
        /// Authentication.Instance.CurrentIdentity to be set.
        /// </summary>
        public List<ChatUser> ParticipantsExcludingMyself
        {
            get 
            {
                List<ChatUser> participants = new List<ChatUser>();
                foreach (ChatUser user in m_participants)
                {
                    if (user.Identifier.ToString().ToLower() != Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ToString().ToLower())
                    {
                        participants.Add(user);
                    }
                }
                return participants;
            }
        }

        /// <summary>
        /// Returns every participant, the signed-in user included, as a new EndPoint array.
        /// </summary>
        public EndPoint[] ParticipantsAsEndPoints
        {
            get
            {
                List<EndPoint> endPoints = new List<EndPoint>();
                foreach (ChatUser participant in m_participants)
                {
                    endPoints.Add(participant);
                }
                return endPoints.ToArray();
            }
        }
        
        public Guid SessionID
        {
            get { return m_SessionID; }
            set { m_SessionID = value; }
        }

        /// <summary>
        /// Creates the service through ServiceFactory.Communications on the first read and reuses
        /// it afterwards.
        /// </summary>
        public MessagingService MessagingService
        {
            get
            {
                if (m_messagingService == null)
                {
                    m_messagingService = ServiceFactory.Communications.CreateMessagingService();
                }
                return m_messagingService;
            }
        }

        public ChatMessage OriginatingChatMessage
        {
            get { return m_originatingChatMessage; }
        }
        #endregion

        #region Public Methods

        public void AddParticipantRequest(Form owner)
        {
            OnAddParticipantsRequested(this, owner);
        }

        public void Activate()
        {
            OnActivated();
        }

        /// <summary>
        /// Sends a caller-built message to every participant except the signed-in user, taking From
        /// from the message itself. Returns false for a null response, a response with HasErrors,
        /// or any exception, so callers learn only whether it succeeded.
        /// </summary>
        public bool SendMessage(ChatMessage aChatMessage)
        {
            try
            {
                jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest request = new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest();
                // ParticipantsExcludingMyself builds a fresh list, so this array is a snapshot
                // taken at send time.
                request.To = ParticipantsExcludingMyself.ToArray();
                request.From = aChatMessage.From;
                request.Message = aChatMessage;
                jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse response = MessagingService.SendMessage(request);
                if (response == null || response.HasErrors)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This method will send a message to all of the participants in the chat session excluding the currently logged in user
        /// </summary>
        /// <param name="strMessage"></param>
        public bool SendMessage(string strMessage)
        {
            try
            {
                jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest request = new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageRequest();
                // Wraps the text in a new ChatMessage carrying this session's ID, the other
                // participants and the signed-in endpoint as sender. The To line below evaluates
                // ParticipantsExcludingMyself again, which produces a second, separate list.
                ChatMessage chatMessage = new ChatMessage(m_SessionID, strMessage, ParticipantsExcludingMyself, Authentication.Instance.CurrentIdentity.EndPoint);
                request.To = ParticipantsExcludingMyself.ToArray();
                request.From = chatMessage.From;
                request.Message = chatMessage;
                jaltaRen.Configuration.EnterpriseServices.Communications.Messages.SendMessageResponse response = MessagingService.SendMessage(request);
                if (response == null || response.HasErrors)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Merges users into the session, skipping the signed-in user and anyone whose lowercased
        /// identifier already matches a participant. It then raises ParticipantsAdded once with
        /// just the new users, or not at all if none were new. Each accepted user joins
        /// m_participants at once, so a user repeated in the input is added only once. For example,
        /// a session [me, A] given input [A, B, me] adds only B.
        /// </summary>
        public void AddParticipants(List<ChatUser> listOfChatUsers)
        {
            List<ChatUser> listOfNewParticipants = new List<ChatUser>();
            bool skip = false;
            foreach (ChatUser participant in listOfChatUsers)
            {
                skip = participant.Identifier.ToString().ToLower() == Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ToString().ToLower();
                foreach (ChatUser existingParticipant in m_participants)
                {
                    // The self-check also runs before this loop, so the signed-in user is skipped
                    // even when the list is empty.
                    skip = (existingParticipant.Identifier.ToString().ToLower() == participant.Identifier.ToString().ToLower() || participant.Identifier.ToString().ToLower() == Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ToString().ToLower());
                    if (skip)
                    {
                        break;
                    }
                }
                // skip holds the result of the iteration that broke out, or of the last existing
                // participant compared if none matched.
                if (!skip)
                {
                    m_participants.Add(participant);
                    listOfNewParticipants.Add(participant);
                }
            }
            if (listOfNewParticipants.Count > 0)
            {
                this.OnParticipantsAdded(listOfNewParticipants);
            }
        }

        /// <summary>
        /// This should be called when the ChatSession receives a message
        /// </summary>
        /// <param name="aChatMessage"></param>
        public void ReceiveMessage(ChatMessage aChatMessage)
        {
            // Participants are merged first, so ParticipantsAdded fires before ChatMessageReceived
            // and handlers already see the new users in Participants.
            AddParticipants(aChatMessage.Participants);
            OnChatMessageReceived(aChatMessage);
        }

        public void Close()
        {
            // Unsubscribing first means no status update reaches this session once Closed handlers
            // run. Calling Close again raises Closed again, and removing an absent handler does
            // nothing.
            unHookEvents();
            this.OnClosed(m_SessionID);
        }

        /// <summary>
        /// Leaves this session's state unchanged and only tells SessionReplaced subscribers which
        /// session takes over.
        /// </summary>
        public void ReplaceSessionWith(ChatSession aChatSession)
        {
            OnSessionReplaced(new ChatSessionModifiedEventArgs(aChatSession));
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Starts with Guid.Empty and an empty participant list, and still subscribes to status
        /// changes.
        /// </summary>
        public ChatSession():this(Guid.Empty, new List<ChatUser>())
        {
           
        }

        /// <summary>
        /// Keeps the caller's list reference rather than copying it.
        /// </summary>
        public ChatSession(Guid sessionID,List<ChatUser> participants)
        {
            m_SessionID = sessionID;
            this.m_participants = participants;
            // Gives OriginatingChatMessage a blank message instead of null.
            m_originatingChatMessage = new ChatMessage();
            hookEvents();
        }
        /// <summary>
        /// This constructor should be called when a chat message is received and the session does not exist
        /// </summary>
        /// <param name="aChatMessage"></param>
        public ChatSession(ChatMessage aChatMessage)
        {
            // The as cast yields null if Clone returns anything other than a ChatMessage.
            m_originatingChatMessage = aChatMessage.Clone() as ChatMessage;
            m_participants = new List<ChatUser>();
            // The session takes the message's ID, and SendMessage stamps later messages with this
            // same ID.
            m_SessionID = new Guid(aChatMessage.ID);
            // The list was just created, so this always holds and the sender always becomes the
            // first participant, marked Online.
            if (m_participants.Count == 0)
            {
                m_participants.Add(new ChatUser(aChatMessage.From, jaltaRen.Configuration.EnterpriseServices.Communications.Types.ChatUserStatus.Online));
            }
            // The inner loop keeps newParticipant only if no existing entry matched and the user
            // is not the signed-in identity. A match resets it to null and stops the loop. For
            // example, with list [S] and message participants [me, S, B], only B is added.
            foreach (ChatUser participant in aChatMessage.Participants)
            {
                ChatUser newParticipant = null;
                foreach (ChatUser existingParticipant in m_participants)
                {
                    if (existingParticipant.Identifier.ToString().ToLower() == participant.Identifier.ToString().ToLower() || participant.Identifier.ToString().ToLower() == Authentication.Instance.CurrentIdentity.EndPoint.Identifier.ToString().ToLower())
                    {
                        newParticipant = null;
                        break;
                    }
                    newParticipant = participant;
                }
                if (newParticipant != null)
                {
                    m_participants.Add(newParticipant);
                }
            }
            hookEvents();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Each call adds one more subscription, and each constructor calls it once.
        /// </summary>
        private void hookEvents()
        {
            ChatClient.Instance.UserStatusChanged += new EventHandler<ChatUserStatusChangedEventArgs>(chatClientUserStatusChanged);
        }
        /// <summary>
        /// A new delegate for the same method on this instance compares equal in .NET, so this
        /// removes the handler that hookEvents added.
        /// </summary>
        private void unHookEvents()
        {
            ChatClient.Instance.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(chatClientUserStatusChanged);
        }
        /// <summary>
        /// Events with no user are ignored.
        /// </summary>
        private void chatClientUserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
        {
            if (e.User != null)
            {
                ChangeParticipantStatus(e.User);
            }
        }
      
       
        /// <summary>
        /// Finds the first participant whose Identifier.ServiceName matches after lowercasing both
        /// sides. It copies the incoming Status onto that participant and raises
        /// ParticipantStatusChanged. Users who are not in this session are ignored.
        /// </summary>
        private void ChangeParticipantStatus(ChatUser chatUserWithStatusChange)
        {
            Predicate<ChatUser> userMatch = delegate(ChatUser aChatUserInParticipantsList)
            {
                return aChatUserInParticipantsList.Identifier.ServiceName.ToString().ToLower() == chatUserWithStatusChange.Identifier.ServiceName.ToString().ToLower();
            };
            int index = -1;
            if ((index = m_participants.FindIndex(userMatch)) != -1)
            {
                m_participants[index].Status = chatUserWithStatusChange.Status;
                this.OnParticipantStatusChanged(chatUserWithStatusChange);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation, reachable only through an IDisposable reference or a using
        /// block. It just closes the session.
        /// </summary>
        void IDisposable.Dispose()
        {
            Close();
        }

        #endregion
    }
}
