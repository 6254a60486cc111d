/*
 * Carries a call annotations server message to handlers; each property reads the stored message on
 * access, so the media key, call identifier and annotation array come straight from it.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class ClientCallAnnotationsEventArgs : EventArgs
    {
        protected ClientCallAnnotationsServerMsg m_msg;

        public ClientCallAnnotationsEventArgs(ClientCallAnnotationsServerMsg msg)
        {
            m_msg = msg;
        }

        public Guid Media
        {
            get { return m_msg.Media; }
        }

        public string MiTAICallID
        {
            get { return m_msg.MiTAICallID; }
        }

        public CallAnnotation[] Annotations
        {
            get { return m_msg.Annotations; }
        }
    }
}
