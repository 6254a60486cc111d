/*
 * Event payload holding a list of chat users for a contact-list change; the given list is stored
 * by reference.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using System;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatContactListChangedEventArgs : EventArgs
	{
		private readonly List<ChatUser> m_chatUsers;

		public List<ChatUser> ChatUsers
		{
			get
			{
				return this.m_chatUsers;
			}
		}

		public ChatContactListChangedEventArgs(List<ChatUser> chatUsers)
		{
			this.m_chatUsers = chatUsers;
		}
	}
}
