/*
 * Event payload for a chat session request, pairing a ChatSession with the SessionRequestedLocally
 * flag. Both are set only by the constructor and exposed read-only.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatSessionRequestedEventArgs : EventArgs
	{
		private readonly ChatSession m_chatSession;

		/// <summary>
		/// Not marked readonly, but only the constructor assigns it.
		/// </summary>
		private bool m_sessionRequestedLocally;

		public ChatSession ChatSession
		{
			get
			{
				return this.m_chatSession;
			}
		}

		public bool SessionRequestedLocally
		{
			get
			{
				return this.m_sessionRequestedLocally;
			}
		}

		public ChatSessionRequestedEventArgs(ChatSession aChatSession, bool sessionRequestedLocally)
		{
			this.m_chatSession = aChatSession;
			this.m_sessionRequestedLocally = sessionRequestedLocally;
		}
	}
}
