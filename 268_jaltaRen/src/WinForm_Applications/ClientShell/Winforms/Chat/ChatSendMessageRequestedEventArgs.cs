/*
 * Carries no data beyond the sender of the event.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatSendMessageRequestedEventArgs : EventArgs
	{
	}
}
