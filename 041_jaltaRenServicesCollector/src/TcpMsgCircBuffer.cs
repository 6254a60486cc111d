/*
 * Splits a TCP byte stream into messages ended by ';', held in a 100 KB circular buffer. ReadMsg
 * finds the next delimiter, copies the bytes before it and consumes the delimiter too. GetNextMsg
 * decodes that copy as ASCII. Both lock the buffer instance, and the lock is reentrant, so
 * GetNextMsg's nested call does not deadlock.
 */
using System.Text;

using jaltaRen.Net.Sockets;

namespace jaltaRen.Services.Collector
{
    public class TcpMsgCircBuffer : CircularBuffer
    {
        protected const byte c_MsgDelimiter = (byte)';';

        public TcpMsgCircBuffer()
            : base(1024 * 100)
        {
        }

        public byte[] ReadMsg()
        {
            lock (this)
            {
                byte[] msg = null;

                if (GetAvailableForRead() > 0)
                {
                    int readIndex = m_iReadIndex;
                    int delimiterIndex = GetIndexOf(c_MsgDelimiter);
                    int length = 0;
                    // With no delimiter yet, null is returned and nothing is consumed, so a
                    // partial message waits for more data.
                    if (delimiterIndex != -1)
                    {
                        // Handles wrap-around. With a size of 102400, a read index of 102390 and a
                        // delimiter at 5, the length is 5 - 102390 + 102400 = 15 bytes.
                        length = delimiterIndex - readIndex;
                        if (length < 0)
                        {
                            length += m_iBufferSize;
                        }
                        // A delimiter at the read index gives an empty array, so GetNextMsg
                        // returns an empty string rather than null.
                        msg = new byte[length];
                        Read(msg, length);

                        // Also need to mark the delimiter as marked for read.
                        MarkDataAsRead(1);
                    }
                }
                return msg;
            }
        }

        public string GetNextMsg()
        {
            lock (this)
            {
                byte[] msg = ReadMsg();
                string retString = null;
                if (msg != null)
                {
                    retString = Encoding.ASCII.GetString(msg);
                }
                return retString;
            }
        }
    }
}
