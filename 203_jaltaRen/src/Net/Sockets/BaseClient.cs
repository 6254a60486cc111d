/*
 * Per-connection base that turns raw socket bytes into messages of type T and batches outgoing
 * bytes. Network threads call OnDataReceived, which joins any cached bytes with the new chunk and
 * passes them to ProcessDataReceived, where a subclass parses and queues messages. A periodic
 * Pulse drains that queue through HandleMsg and then flushes the out buffer to the ClientHandler.
 * m_syncObject guards the cache and the queue between the receiving thread and the pulsing thread.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace jaltaRen.Net.Sockets
{
	public abstract class BaseClient<T>
	{
        protected ClientHandler m_clientHandler;
        /// <summary>
        /// Carry-over bytes from an earlier receive; this class only ever empties it, so any
        /// content comes from a subclass and is placed ahead of the next chunk.
        /// </summary>
        protected byte[] m_cache;
        protected Queue<T> m_receivedMsgQueue;
        /// <summary>
        /// Outgoing bytes collect here until Send crosses m_outBufferSize or Pulse flushes them.
        /// </summary>
        protected MemoryStream m_outBuffer;
        protected int m_outBufferSize;
        protected object m_syncObject;

        protected string m_connDesc = String.Empty;
        protected BaseClient(ClientHandler clientHandler, int outBufferSize)
		{
            m_clientHandler = clientHandler;
            m_cache = new byte[0];
            m_outBuffer = new MemoryStream(1024);
            m_outBufferSize = outBufferSize;
            m_receivedMsgQueue = new Queue<T>();
            m_syncObject = new object();

            SetConnDesc();
        }

        public string ConnectionDesc
        { 
            get { return m_connDesc; }
        }

		public virtual void Pulse()
		{
            ProcessReceivedMessages();

            // Flushing after handling lets replies written by HandleMsg leave in the same pulse.
            FlushOutBuffer();
		}

        public virtual void OnSocketError(ErrorCode code, string message)
        {
        }

        public void OnDataReceived(byte[] data, int bytesRead)
		{
			lock(m_syncObject)
			{
                int size;
                byte[] buffer;

				// With no cache the caller's array is passed as is and may be longer than size, so
				// ProcessDataReceived must go by size, not data.Length.
				if(m_cache.Length == 0)
				{
					size = bytesRead;
                    buffer = data;
				}
				else
				{
					// For example, 3 cached bytes and 10 new ones give a 13-byte buffer with the
					// cached bytes first.
					size = m_cache.Length + bytesRead;
                    buffer = new Byte[size];
					Array.Copy(m_cache, 0, buffer, 0, m_cache.Length);
					Array.Copy(data, 0, buffer, m_cache.Length, bytesRead);
					m_cache = new Byte[0];
				}

				ProcessDataReceived(buffer, size);
			}
		}

        public void Send(byte[] data, int size)
        {
            m_outBuffer.Write(data, 0, size);
            // With a threshold of 4096 and 1000-byte sends, the fifth send brings Position to 5000
            // and triggers a flush.
            if (m_outBuffer.Position >= m_outBufferSize)
            {
                FlushOutBuffer();
            }
        }

        public void FlushOutBuffer()
        {
            try
            {
                // Position, not Length, is the byte count, because Length keeps earlier larger
                // sizes after the reset below.
                m_clientHandler.Send(m_outBuffer.GetBuffer(), (int)m_outBuffer.Position);
            }
            catch
            {
            }
            finally
            {
                // Reset even when sending throws, so failed bytes are dropped rather than retried.
                m_outBuffer.Position = 0;
            }
        }

        public ClientHandler ClientHandler
        {
            get { return m_clientHandler; }
        }

        protected void ProcessReceivedMessages()
        {
            lock (m_syncObject)
            {
                // Count is read once, so messages queued while HandleMsg runs wait for the next
                // pulse.
                int size = m_receivedMsgQueue.Count;
                while (size-- > 0)
                {
                    T msg = m_receivedMsgQueue.Dequeue();

                    HandleMsg(msg);
                }
            }
        }

        protected virtual void ProcessDataReceived(byte[] data, int size)
		{
		}

		protected virtual void HandleMsg(T msg)
		{
		}

        protected void SetConnDesc()
        {
            try
            {
                if (m_clientHandler != null && m_clientHandler.IsConnected)
                {
                    m_connDesc = m_clientHandler.RemoteEndPoint.ToString();
                }
                else
                {
                    m_connDesc = "Unknown client end point";
                }

            }
            catch
            {
                // Any exception while reading the endpoint falls back to the same text as a
                // missing or disconnected handler.
                m_connDesc = "Unknown client end point";
            }
        }

    }
}
