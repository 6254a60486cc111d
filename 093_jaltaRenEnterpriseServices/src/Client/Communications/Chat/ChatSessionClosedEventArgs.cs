/*
 * Carries the ID of a session that closed. ChatSession.Close raises it with m_SessionID, which is
 * Guid.Empty for a session built with the parameterless constructor.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatSessionClosedEventArgs : EventArgs
    {
        #region Private Members
        private readonly Guid m_sessionID;
        #endregion

        #region Public Properties
        public Guid SessionID
        {
            get { return m_sessionID; }
        }

        #endregion
        #region Constructors
        public ChatSessionClosedEventArgs(Guid sessionID)
        {
            m_sessionID = sessionID;
        }
        #endregion
    }
}
