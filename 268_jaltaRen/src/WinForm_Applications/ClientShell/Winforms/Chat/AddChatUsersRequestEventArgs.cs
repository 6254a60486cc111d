/*
 * Event data holding a chat session, an owner form and the session's participants, all set once in
 * the constructor and exposed through get-only properties.
 */
using System;
using System.Windows.Forms;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
    public class AddChatUsersRequestEventArgs : EventArgs
    {
        private readonly ChatSession m_chatSession;
        private readonly Form m_ownerForm;
        private readonly List<ChatUser> m_currentParticipants;

        public ChatSession ChatSession
        {
            get { return m_chatSession; }
        }

        public Form Owner
        {
            get { return m_ownerForm; }
        }

        public List<ChatUser> CurrentParticipants
        {
            // Returns the list read at construction, without reading the session again.
            get { return m_currentParticipants; }
        }

        public AddChatUsersRequestEventArgs(ChatSession session, Form ownerForm)
        {
            this.m_chatSession = session;
            this.m_ownerForm = ownerForm;
            // The session is dereferenced here, so passing a null session throws
            // NullReferenceException.
            this.m_currentParticipants = session.Participants;
        }
    }
}
