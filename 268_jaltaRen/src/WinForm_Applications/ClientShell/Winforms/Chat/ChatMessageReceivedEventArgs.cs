/*
 * Event payload wrapping one chat message; ChatSession.ReceiveMessage raises it after merging the
 * message's participants.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatMessageReceivedEventArgs : EventArgs
	{
		private readonly ChatMessage m_chatMessage;

		public ChatMessage ChatMessage
		{
			get
			{
				return this.m_chatMessage;
			}
		}

		public ChatMessageReceivedEventArgs(ChatMessage aChatMessage)
		{
			this.m_chatMessage = aChatMessage;
		}
	}
}
