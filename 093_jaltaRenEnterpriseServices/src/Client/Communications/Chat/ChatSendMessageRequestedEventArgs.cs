/*
 * Defines an argument type for a send-message request that carries no data beyond the base
 * EventArgs.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Windows.Forms;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
    public class ChatSendMessageRequestedEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Does nothing, because the type itself is the whole signal.
        /// </summary>
        public ChatSendMessageRequestedEventArgs()
        {
            
        }
        #endregion
    }
}
