/*
 * Event data holding one text message, set by the constructor and replaceable later through its
 * public setter.
 */
using System;

namespace BrowserConnector
{
    public class SalesforeConnectWaitTimerExpiredEventArgs : EventArgs
    {
        public SalesforeConnectWaitTimerExpiredEventArgs(string messageData)
        {
            // Stored as given, with no check, so a null message passes through.
            Message = messageData;
        }

        public String Message { get; set; }
    }
}
