/*
 * Event payload with one chat user whose status changed. ChatSession consumes it from ChatClient,
 * ignoring a null User, and raises it for its own participants.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatUserStatusChangedEventArgs : EventArgs
	{
		private readonly ChatUser m_chatUser;

		public ChatUser User
		{
			get
			{
				return this.m_chatUser;
			}
		}

		public ChatUserStatusChangedEventArgs(ChatUser aChatUser)
		{
			this.m_chatUser = aChatUser;
		}
	}
}
