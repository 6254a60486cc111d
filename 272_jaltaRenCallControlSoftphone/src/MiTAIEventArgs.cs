using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.CallControl.Softphone
{
    /// <summary>
    /// Event arguments for MiTAI-level notifications from the device or engine
    /// </summary>
    public class ConnectionStatusEventArgs : EventArgs
    {
        /// <summary>
        /// State and reason are set only by the constructor and have no setters, so each instance
        /// is a fixed snapshot of one state change.
        /// </summary>
        private CallControlConnectionState m_connState;
        private string m_strReason;

        /// <summary>
        /// Create a new instance, specifying the connection state
        /// </summary>
        /// <param name="connState"></param>
        /// <param name="strReason"></param>
        public ConnectionStatusEventArgs(CallControlConnectionState connState, string strReason)
        {
            m_connState = connState;
            // The reason is stored as given, so it may be null or empty, notably when the state is
            // Online.
            m_strReason = strReason;
        }

        /// <summary>
        /// The call control connection state
        /// </summary>
        public CallControlConnectionState ConnectionState
        {
            get
            {
                return m_connState;
            }
        }

        /// <summary>
        /// When offline or reconnecting, the reason for the disconnect
        /// </summary>
        public string Reason
        {
            get
            {
                return m_strReason;
            }
        }

    }

    /// <summary>
    /// The state of the call control connection
    /// </summary>
    public enum CallControlConnectionState
    {
        /// <summary>
        /// Offline is zero, so an uninitialised state field reads as Offline.
        /// </summary>
        Offline = 0,
        Online = 1,
        Reconnecting = 2,
    }
}
