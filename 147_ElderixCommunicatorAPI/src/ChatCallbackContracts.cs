/*
 * Declares the chat notification contract and the event data it maps to. IChatEventCallbacks has
 * one void operation per chat event, and ChatEventArgs gathers the fields of all of them, so each
 * event fills only some of its properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
	/// <summary>
	/// Contacts serves session creation and participant changes, Contact a single sender, Message
	/// with Epoch text messages, Url with FileSize file links and TypingState typing indications;
	/// the rest stay at their defaults.
	/// </summary>
	public class ChatEventArgs : EventArgs
	{
		public String SessionId { get; set; }
		public IList<ContactInfo> Contacts { get; set; }
		public String Message { get; set; }
		public long Epoch { get; set; }
		public ChatTypingState TypingState { get; set; }
		public string Url { get; set; }
		public long FileSize { get; set; }
		public ContactInfo Contact { get; set; }
	}

	[DataContract]
	public enum ChatTypingState
	{
		[EnumMember]
		Typing,
		[EnumMember]
		Idle,
		[EnumMember]
		Unknown
	}

	[ServiceContract]
	public interface IChatEventCallbacks
	{
		[OperationContract]
		void OnChatSessionCreated(String sessionId, IList<ContactInfo> contactList);

		[OperationContract]
		void OnChatSessionRemoved(String sessionId);

		[OperationContract]
		void OnChatMessage(String sessionId, ContactInfo contact, String message, long epoch);

		[OperationContract]
		void OnAddChatSessionParticipant(String sessionId, IList<ContactInfo> contactList);

		[OperationContract]
		void OnRemoveChatSessionParticipant(String sessionId, IList<ContactInfo> contactList);

		[OperationContract]
		void OnChatTypingIndication(String sessionId, ContactInfo contact, ChatTypingState state);

		[OperationContract]
		void OnChatFileLinkMessage(string sessionId, ContactInfo contact, string url, long epoch, long fileSize);

		[OperationContract]
		void OnAutoReplyChatMessage(string sessionId, ContactInfo contact, string message, long epoch);
	}
}
