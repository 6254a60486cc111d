/*
 * Event payload carrying the replacement ChatSession given to SessionReplaced handlers; the
 * session being replaced is the event sender.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatSessionModifiedEventArgs : EventArgs
	{
		private readonly ChatSession m_chatSession;

		public ChatSession ChatSession
		{
			get
			{
				return this.m_chatSession;
			}
		}

		public ChatSessionModifiedEventArgs(ChatSession aChatSession)
		{
			this.m_chatSession = aChatSession;
		}
	}
}
