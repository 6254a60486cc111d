/*
 * Event payload listing the users that ChatSession.AddParticipants actually added, without
 * duplicates or the local user; ChatSession never raises it with an empty list.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using System;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatUsersAddedEventArgs : EventArgs
	{
		private readonly List<ChatUser> m_listChatUsers;

		public List<ChatUser> ChatUsers
		{
			get
			{
				return this.m_listChatUsers;
			}
		}

		public ChatUsersAddedEventArgs(List<ChatUser> listOfChatUsers)
		{
			this.m_listChatUsers = listOfChatUsers;
		}
	}
}
