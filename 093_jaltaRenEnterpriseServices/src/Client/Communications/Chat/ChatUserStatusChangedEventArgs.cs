/*
 * Carries one ChatUser whose status changed. ChatSession receives it from ChatClient and skips it
 * when User is null. Otherwise it updates the matching participant and raises a new instance with
 * the same incoming user.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatUserStatusChangedEventArgs : EventArgs
    {
        #region Private Members

        readonly ChatUser m_chatUser;

        #endregion

        #region Public Properties
        public ChatUser User
        {
            get{return m_chatUser;}
        }

        #endregion
        #region Constructors
        public ChatUserStatusChangedEventArgs(ChatUser aChatUser)
        {
            m_chatUser = aChatUser;
        }
        #endregion
    }
}
