/*
 * One chat conversation: a session id, a participant list, and a messaging service that sends to
 * everyone except the local user. Participants are matched by the lowercase string of their
 * Identifier. The local user is recognised through App.GetIdentity(). Construction subscribes to
 * ChatClient.Instance.UserStatusChanged so that matching participants get status updates. Close,
 * which IDisposable.Dispose also reaches, unsubscribes and raises Closed. ReceiveMessage first
 * merges new participants, raising ParticipantsAdded, then raises ChatMessageReceived. Adding
 * users, activation and replacement are only forwarded as events for handlers to act on.
 */
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatSession : IDisposable
	{
		private List<ChatUser> m_participants;

		private Guid m_SessionID;

		private MessagingService m_messagingService;

		private readonly ChatMessage m_originatingChatMessage;

		public List<ChatUser> Participants
		{
			get
			{
				return this.m_participants;
			}
			set
			{
				this.m_participants = value;
			}
		}

		/// <summary>
		/// Builds a new list on each access and drops every participant whose identifier string
		/// equals the local identity's, ignoring case.
		/// </summary>
		public List<ChatUser> ParticipantsExcludingMyself
		{
			get
			{
				Identity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
				return (
					from aChatUser in this.m_participants
					where aChatUser.Identifier.ToString().ToLower() != identity.EndPoint.Identifier.ToString().ToLower()
					select aChatUser).ToList<ChatUser>();
			}
		}

		public EndPoint[] ParticipantsAsEndPoints
		{
			get
			{
				// Cast throws InvalidCastException during enumeration for any participant that is
				// not an EndPoint.
				return this.m_participants.Cast<EndPoint>().ToArray<EndPoint>();
			}
		}

		public Guid SessionID
		{
			get
			{
				return this.m_SessionID;
			}
			set
			{
				this.m_SessionID = value;
			}
		}

		public MessagingService MessagingService
		{
			get
			{
				// Created on first access, then reused for every later send.
				if (this.m_messagingService == null)
				{
					this.m_messagingService = ServiceFactory.Communications.CreateMessagingService();
				}
				return this.m_messagingService;
			}
		}

		public ChatMessage OriginatingChatMessage
		{
			get
			{
				return this.m_originatingChatMessage;
			}
		}

		public ChatSession() : this(Guid.Empty, new List<ChatUser>())
		{
		}

		public ChatSession(Guid sessionID, List<ChatUser> participants)
		{
			this.m_participants = new List<ChatUser>();
			this.m_SessionID = sessionID;
			// The caller's list is kept by reference, so later AddParticipants calls add to that
			// same list.
			this.m_participants = participants;
			this.m_originatingChatMessage = new ChatMessage();
			this.hookEvents();
		}

		public ChatSession(ChatMessage aChatMessage)
		{
			// The stored message is the result of Clone, not the argument itself.
			this.m_originatingChatMessage = (aChatMessage.Clone() as ChatMessage);
			this.m_participants = new List<ChatUser>();
			this.m_SessionID = new Guid(aChatMessage.ID);
			if (this.m_participants.Count == 0)
			{
				// The sender goes in first, marked Online.
				this.m_participants.Add(new ChatUser(aChatMessage.From, ChatUserStatus.Online));
			}
			// A message participant is added only if it matches no current participant and is not
			// the local user. For example, with sender A and participants [A, B, me], A matches
			// the sender and me matches the local user, so the list ends as [A, B].
			foreach (ChatUser participant in aChatMessage.Participants)
			{
				ChatUser chatUser = null;
				foreach (ChatUser mParticipant in this.m_participants)
				{
					if (mParticipant.Identifier.ToString().ToLower() == participant.Identifier.ToString().ToLower() || participant.Identifier.ToString().ToLower() == WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint.Identifier.ToString().ToLower())
					{
						// Any match discards the candidate, even if earlier iterations had set it.
						chatUser = null;
						break;
					}
					chatUser = participant;
				}
				if (chatUser != null)
				{
					this.m_participants.Add(chatUser);
				}
			}
			this.hookEvents();
		}

		public event EventHandler<ChatUsersAddedEventArgs> ParticipantsAdded;

		public event EventHandler<ChatUserStatusChangedEventArgs> ParticipantStatusChanged;

		public event EventHandler<ChatMessageReceivedEventArgs> ChatMessageReceived;

		public event EventHandler<ChatSessionClosedEventArgs> Closed;

		public event EventHandler<EventArgs> Activated;

		public event EventHandler<AddChatUsersRequestEventArgs> AddChatUsersRequested;

		public event EventHandler<ChatSessionModifiedEventArgs> SessionReplaced;

		protected virtual void OnParticipantStatusChanged(ChatUser aChatUser)
		{
			EventHandler<ChatUserStatusChangedEventArgs> participantStatusChanged = this.ParticipantStatusChanged;
			if (participantStatusChanged != null)
			{
				participantStatusChanged(this, new ChatUserStatusChangedEventArgs(aChatUser));
			}
		}

		protected virtual void OnParticipantsAdded(List<ChatUser> listOfChatUsers)
		{
			EventHandler<ChatUsersAddedEventArgs> participantsAdded = this.ParticipantsAdded;
			if (participantsAdded != null)
			{
				participantsAdded(this, new ChatUsersAddedEventArgs(listOfChatUsers));
			}
		}

		protected virtual void OnChatMessageReceived(ChatMessage aChatMessage)
		{
			EventHandler<ChatMessageReceivedEventArgs> chatMessageReceived = this.ChatMessageReceived;
			if (chatMessageReceived != null)
			{
				chatMessageReceived(this, new ChatMessageReceivedEventArgs(aChatMessage));
			}
		}

		protected virtual void OnClosed(Guid sessionID)
		{
			EventHandler<ChatSessionClosedEventArgs> closed = this.Closed;
			if (closed != null)
			{
				closed(this, new ChatSessionClosedEventArgs(sessionID));
			}
		}

		protected virtual void OnAddParticipantsRequested(ChatSession aChatSession, Form owner)
		{
			EventHandler<AddChatUsersRequestEventArgs> addChatUsersRequested = this.AddChatUsersRequested;
			if (addChatUsersRequested != null)
			{
				addChatUsersRequested(this, new AddChatUsersRequestEventArgs(aChatSession, owner));
			}
		}

		protected virtual void OnSessionReplaced(ChatSessionModifiedEventArgs e)
		{
			EventHandler<ChatSessionModifiedEventArgs> sessionReplaced = this.SessionReplaced;
			if (sessionReplaced != null)
			{
				sessionReplaced(this, e);
			}
		}

		protected void OnActivated()
		{
			EventHandler<EventArgs> activated = this.Activated;
			if (activated != null)
			{
				activated(this, new EventArgs());
			}
		}

		public void AddParticipantRequest(Form owner)
		{
			this.OnAddParticipantsRequested(this, owner);
		}

		public void Activate()
		{
			this.OnActivated();
		}

		private void ChangeParticipantStatus(ChatUser chatUserWithStatusChange)
		{
			Predicate<ChatUser> lMatch = delegate(ChatUser aChatUserInParticipantsList)
			{
				// Status updates match on Identifier.ServiceName in lowercase, a narrower key than
				// the full Identifier used elsewhere.
				return aChatUserInParticipantsList.Identifier.ServiceName.ToString().ToLower() == chatUserWithStatusChange.Identifier.ServiceName.ToString().ToLower();
			};
			int num;
			// FindIndex returns -1 when no participant matches; then nothing changes and no event
			// is raised.
			if ((num = this.m_participants.FindIndex(lMatch)) != -1)
			{
				this.m_participants[num].Status = chatUserWithStatusChange.Status;
				// Only the first match is updated, and handlers receive the incoming user object,
				// not the stored participant.
				this.OnParticipantStatusChanged(chatUserWithStatusChange);
			}
		}

		public bool SendMessage(ChatMessage aChatMessage)
		{
			bool result;
			try
			{
				SendMessageRequest sendMessageRequest = new SendMessageRequest();
				// Recipients are the participants minus the local user; the message's own From is
				// used as the sender.
				sendMessageRequest.To = this.ParticipantsExcludingMyself.ToArray();
				sendMessageRequest.From = aChatMessage.From;
				sendMessageRequest.Message = aChatMessage;
				SendMessageRequest lRequest = sendMessageRequest;
				SendMessageResponse sendMessageResponse = this.MessagingService.SendMessage(lRequest);
				// Any exception, a null response or an error response all give false.
				result = (sendMessageResponse != null && !sendMessageResponse.HasErrors);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		public bool SendMessage(string strMessage)
		{
			bool result;
			try
			{
				SendMessageRequest sendMessageRequest = new SendMessageRequest();
				sendMessageRequest.To = this.ParticipantsExcludingMyself.ToArray();
				// Builds a new message addressed to the other participants, with the local
				// endpoint as sender and the session id attached.
				ChatMessage chatMessage = new ChatMessage(this.m_SessionID, strMessage, this.ParticipantsExcludingMyself, WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint);
				sendMessageRequest.From = chatMessage.From;
				sendMessageRequest.Message = chatMessage;
				SendMessageRequest lRequest = sendMessageRequest;
				SendMessageResponse sendMessageResponse = this.MessagingService.SendMessage(lRequest);
				result = (sendMessageResponse != null && !sendMessageResponse.HasErrors);
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		public void AddParticipants(List<ChatUser> listOfChatUsers)
		{
			List<ChatUser> list = new List<ChatUser>();
			foreach (ChatUser mParticipant in listOfChatUsers)
			{
				// Starts as "is the local user", so with an empty participant list the local user
				// is still skipped.
				bool flag = mParticipant.Identifier.ToString().ToLower() == WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint.Identifier.ToString().ToLower();
				foreach (ChatUser existingParticipant in this.m_participants)
				{
					// New entries are added to m_participants at once, so repeats within the same
					// input are also caught. For example, existing [A] with input [B, B, me] adds
					// only the first B.
					flag = (existingParticipant.Identifier.ToString().ToLower() == mParticipant.Identifier.ToString().ToLower() || mParticipant.Identifier.ToString().ToLower() == WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint.Identifier.ToString().ToLower());
					if (flag)
					{
						break;
					}
				}
				if (!flag)
				{
					this.m_participants.Add(mParticipant);
					list.Add(mParticipant);
				}
			}
			// Handlers are notified only when at least one user was really added.
			if (list.Count > 0)
			{
				this.OnParticipantsAdded(list);
			}
		}

		public void ReceiveMessage(ChatMessage aChatMessage)
		{
			// Participants are merged before the message event so handlers see the updated list.
			this.AddParticipants(aChatMessage.Participants);
			this.OnChatMessageReceived(aChatMessage);
		}

		private void hookEvents()
		{
			// The subscription lets the ChatClient singleton keep a reference to this session
			// until unHookEvents runs.
			ChatClient.Instance.UserStatusChanged += new EventHandler<ChatUserStatusChangedEventArgs>(this.chatClientUserStatusChanged);
		}

		private void unHookEvents()
		{
			ChatClient.Instance.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(this.chatClientUserStatusChanged);
		}

		private void chatClientUserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
		{
			if (e.User != null)
			{
				this.ChangeParticipantStatus(e.User);
			}
		}

		/// <summary>
		/// Each call raises Closed again; removing a handler that is no longer subscribed does
		/// nothing.
		/// </summary>
		public void Close()
		{
			this.unHookEvents();
			this.OnClosed(this.m_SessionID);
		}

		/// <summary>
		/// Only raises SessionReplaced; this session's own state is left unchanged.
		/// </summary>
		public void ReplaceSessionWith(ChatSession aChatSession)
		{
			this.OnSessionReplaced(new ChatSessionModifiedEventArgs(aChatSession));
		}

		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IDisposable reference or a
		/// using block.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Close();
		}
	}
}
