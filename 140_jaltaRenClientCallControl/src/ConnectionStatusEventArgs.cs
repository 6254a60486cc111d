/*
 * Immutable payload for connection status notifications, holding the new connection state and the
 * provider's reason text; CallControlClient stores the state and logs the reason.
 */
using System;

namespace jaltaRen.Client.CallControl
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        private CallControlConnectionState m_connState;
        private string m_strReason;

        public ConnectionStatusEventArgs(CallControlConnectionState connState, string strReason)
        {
            m_connState = connState;
            m_strReason = strReason;
        }
        public CallControlConnectionState  ConnectionState
        {
            get {return m_connState;}
        }
        public string Reason
        {
            get { return m_strReason; }
        }
    }
}
