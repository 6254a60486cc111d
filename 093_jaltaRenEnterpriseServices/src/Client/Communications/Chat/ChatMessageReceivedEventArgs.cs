/*
 * Wraps one ChatMessage as the payload of a message-received event. ChatSession raises it from
 * OnChatMessageReceived after merging the message's participants into the session.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatMessageReceivedEventArgs : EventArgs
    {
        #region Private Members
        readonly ChatMessage m_chatMessage;
        #endregion

        #region Constructors
        /// <summary>
        /// Stores whatever message is given, null included.
        /// </summary>
        public ChatMessageReceivedEventArgs(ChatMessage aChatMessage)
        {
            m_chatMessage = aChatMessage;
        }
        #endregion

        #region Public Properties

        public ChatMessage ChatMessage
        {
            get{return m_chatMessage;}
        }

        #endregion
    }
}
