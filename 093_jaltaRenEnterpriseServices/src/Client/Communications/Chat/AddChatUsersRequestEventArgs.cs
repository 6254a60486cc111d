using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
	/// <summary>
	/// EventArgs for the AddChatUsersRequestEventArgs event/.
	/// </summary>
	public class AddChatUsersRequestEventArgs : EventArgs
	{
		#region Fields --------------------------------------------------

		private readonly ChatSession m_chatSession;
		private readonly Form m_ownerForm;
		private readonly List<ChatUser> m_currentParticipants;

		/// <summary>
		/// Returns the current chat session.
		/// </summary>
		public ChatSession ChatSession
		{
			get { return m_chatSession; }
		}

		/// <summary>
		/// Returns the owner form for the request.
		/// </summary>
		public Form Owner
		{
			get { return m_ownerForm; }
		}

		/// <summary>
		/// Returns a collection of the current session participants.
		/// </summary>
		public List<ChatUser> CurrentParticipants
		{
			get { return m_currentParticipants; }
		}

		#endregion

		#region Constructors --------------------------------------------

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="session">The current chat session.</param>
		/// <param name="ownerForm">The form requestion the event.</param>
		public AddChatUsersRequestEventArgs(ChatSession session, Form ownerForm)
		{
			m_chatSession = session;
			m_ownerForm = ownerForm;
			// The list is taken from the session rather than copied, so later changes to the
			// session's participants show up here; a null session throws at this line.
			m_currentParticipants = session.Participants;
		}
		#endregion
	}
}
