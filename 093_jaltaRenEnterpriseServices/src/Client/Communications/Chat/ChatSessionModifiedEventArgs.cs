/*
 * Carries a ChatSession for a session-modified event. ChatSession.ReplaceSessionWith uses it to
 * give SessionReplaced subscribers the replacement session, while the event's sender stays the
 * session being replaced.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatSessionModifiedEventArgs : EventArgs
    {
        #region Private Members

        private readonly ChatSession m_chatSession;

        #endregion

        #region Public Members

        public ChatSession ChatSession
        {
            get
            {
                return m_chatSession;
            }
        }

        #endregion
        #region Constructors
        public ChatSessionModifiedEventArgs(ChatSession aChatSession)
        {
            m_chatSession = aChatSession;
        }
        #endregion
    }
}
