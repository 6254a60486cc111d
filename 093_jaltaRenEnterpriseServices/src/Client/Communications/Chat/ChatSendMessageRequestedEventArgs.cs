using System;

using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Client;
using jaltaRen.EnterpriseServices.Messages.Management;
using jaltaRen.EnterpriseServices.Messages.Configuration;
using System.Windows.Forms;

namespace jaltaRen.EnterpriseServices.Client.Communications.Chat
{
    /// <summary>
    /// Carries no data. Raising the event is itself the signal that a send was requested.
    /// </summary>
    public class ChatSendMessageRequestedEventArgs : EventArgs
    {
        #region Constructors

        public ChatSendMessageRequestedEventArgs()
        {
            
        }
        #endregion
    }
}
