/*
 * Carries one buffered message, which is null on a pulse with nothing queued, to
 * ProcessMessageEvent handlers.
 */
using System;

namespace jaltaRen.IQFramework
{
    public class MessageBufferEventArgs<T> : EventArgs
    {
        private T m_msg;
        public T Msg
        {
            get { return m_msg; }
            set { m_msg = value; }
        }

        public MessageBufferEventArgs(T msg)
            : base()
        {
            m_msg = msg;
        }

    }

}
