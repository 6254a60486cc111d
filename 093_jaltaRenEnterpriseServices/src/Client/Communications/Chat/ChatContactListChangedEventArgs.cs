/*
 * Carries a list of ChatUser entries as the payload of a contact-list-changed event. The
 * constructor stores the caller's list reference, and the read-only property returns that same
 * reference.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatContactListChangedEventArgs : EventArgs
    {
        #region Private Members

        readonly List<ChatUser> m_chatUsers;

        #endregion

        #region Public Properties
        public List<ChatUser> ChatUsers
        {
            get { return m_chatUsers; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Does not check for null, so a null list is stored and handed back unchanged.
        /// </summary>
        public ChatContactListChangedEventArgs(List<ChatUser> chatUsers)
        {
            m_chatUsers = chatUsers;            
        }

        #endregion
    }
}
