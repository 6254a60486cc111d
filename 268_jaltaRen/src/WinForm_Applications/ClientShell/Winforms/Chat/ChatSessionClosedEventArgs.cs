/*
 * Event payload naming the session id that ChatSession.Close passes to Closed handlers.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatSessionClosedEventArgs : EventArgs
	{
		private readonly Guid m_sessionID;

		public Guid SessionID
		{
			get
			{
				return this.m_sessionID;
			}
		}

		public ChatSessionClosedEventArgs(Guid sessionID)
		{
			this.m_sessionID = sessionID;
		}
	}
}
