/*
 * Pairs a ChatSession with a SessionRequestedLocally flag for a session-request event. Both values
 * are set once in the constructor and exposed read-only.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatSessionRequestedEventArgs : EventArgs
    {
        #region Private Members

        private readonly ChatSession m_chatSession;
        /// <summary>
        /// Not marked readonly, but nothing outside the constructor assigns it.
        /// </summary>
        private bool m_sessionRequestedLocally;

        #endregion

        #region Public Properties

        public ChatSession ChatSession
        {
            get { return m_chatSession; }
        }

        public bool SessionRequestedLocally
        {
            get { return m_sessionRequestedLocally; }
        }
        #endregion

        #region Constructors


        public ChatSessionRequestedEventArgs(ChatSession aChatSession, bool sessionRequestedLocally)
        {
            m_chatSession = aChatSession;
            m_sessionRequestedLocally = sessionRequestedLocally;
        }

        #endregion
    }
}
