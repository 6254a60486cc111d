/*
 * Carries the users a ChatSession just added. AddParticipants passes only newly accepted users and
 * never raises the event with an empty list.
 */
using System;
using System.Collections.Generic;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatUsersAddedEventArgs : EventArgs
    {
        #region Private Members

        readonly List<ChatUser> m_listChatUsers;

        #endregion

        #region Public Properties

        public List<ChatUser> ChatUsers
        {
            get { return m_listChatUsers; }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Stores the list reference itself, so it is the same list object AddParticipants built.
        /// </summary>
        public ChatUsersAddedEventArgs(List<ChatUser> listOfChatUsers)
        {
            m_listChatUsers = listOfChatUsers;
        }
        #endregion
    }
}
