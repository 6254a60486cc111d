/*
 * Event payload with extension strings for the chat contact-list context menu. The parameterless
 * constructor supplies an empty list, so Extensions is not null on that path.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatContactListContextMenuEventArgs : EventArgs
	{
		private readonly List<string> m_extensions;

		public List<string> Extensions
		{
			get
			{
				return this.m_extensions;
			}
		}

		public ChatContactListContextMenuEventArgs()
		{
			this.m_extensions = new List<string>();
		}

		public ChatContactListContextMenuEventArgs(List<string> extensions)
		{
			this.m_extensions = extensions;
		}
	}
}
