/*
 * Holds a socket and a byte buffer of the same size. That size also becomes the socket's send and
 * receive buffer size. Endpoint properties read straight from the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using jaltaRen.Framework.Common;


namespace jaltaRen.Net.Sockets
{
    public class SocketState
    {
        protected Socket m_socket;
        protected byte[] m_buffer;

        public SocketState(Socket socket, int bufferSize)
        {
            this.m_socket = socket;
            this.m_socket.SendBufferSize = bufferSize;
            this.m_socket.ReceiveBufferSize = bufferSize;            

            this.m_buffer = new byte[bufferSize];
        }

        internal Socket Socket
        {
            get
            {
                return m_socket;
            }
        }

        public bool IsConnected
        {
            get
            {
                // False for a null socket. Socket.Connected reflects the last I/O, so a dropped
                // peer can still show true until an operation fails.
                return m_socket == null ? false : m_socket.Connected;
            }
        }

        public EndPoint RemoteEndPoint
        {
            get
            {
                return m_socket.RemoteEndPoint;
            }
        }

        public EndPoint LocalEndPoint
        {
            get
            {
                return m_socket.LocalEndPoint;
            }
        }

        public byte[] Buffer
        {
            get
            {
                return m_buffer;
            }
        }
    }
}
