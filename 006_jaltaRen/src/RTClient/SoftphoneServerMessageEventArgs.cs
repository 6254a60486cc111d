/*
 * Passes a softphone server message to event handlers unchanged, exposing the whole message
 * through a readonly reference rather than individual fields.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class SoftphoneServerMessageEventArgs : EventArgs
    {
        private readonly SoftphoneServerMsg m_serverMessage;

        public SoftphoneServerMessageEventArgs(SoftphoneServerMsg serverMessage)
        {
            m_serverMessage = serverMessage;
        }

        public SoftphoneServerMsg ServerMessage
        {
            get { return m_serverMessage; }
        }
    }
}
