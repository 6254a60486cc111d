/*
 * Carries the new ConnectionState for a connection-state-changed event. Only this assembly can
 * reassign it.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionState State { get; internal set; }

        internal ConnectionStateChangedEventArgs(ConnectionState state)
        {
            State = state;
        }
    }
}
