/*
 * Queues outgoing data instead of writing from the caller's thread. A SendThread callback
 * registered with the server drains the queue through synchronous base sends. Setting
 * m_runSendThreadEvent asks the server's manager to run SendThread on a pool thread.
 * m_sendDataAddedEvent keeps that run looping until no data arrives for the inactivity timeout.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Concurrent;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Net.Sockets
{
    internal class ThreadBasedClientHandler : ClientHandler
    {
        private static TimeSpan m_rtClientInactivityTimeout;        
        ConcurrentQueue<Tuple<byte[], int>> m_queue;            
        AutoResetEvent m_sendDataAddedEvent;
        AutoResetEvent m_runSendThreadEvent;
        private static int m_rtClientMessagesCountThreshold;

        static ThreadBasedClientHandler()
        {
            m_rtClientMessagesCountThreshold = jaltaRen.Framework.Common.Properties.Settings.Default.RTClientMessagesCountThreshold;

            m_rtClientInactivityTimeout = TimeSpan.FromMilliseconds(jaltaRen.Framework.Common.Properties.Settings.Default.RTClientInactivityTimeout);
        }

        public ThreadBasedClientHandler(jaltaRen.Net.Sockets.Server server, Socket clientSocket)
            : base(server, clientSocket)
        {
            m_queue = new ConcurrentQueue<Tuple<byte[], int>>();
            m_sendDataAddedEvent = new AutoResetEvent(false);
            m_runSendThreadEvent = new AutoResetEvent(false);
            m_server.RegisterClientHandler(m_runSendThreadEvent, SendThread);
        }

        public override void Send(byte[] data, int size)
        {         
            // Data is dropped and an overflow reported once the queue holds more than the
            // threshold. With a threshold of 100, up to 101 items are queued, and the call that
            // finds 101 is refused.
            if (m_queue.Count > m_rtClientMessagesCountThreshold)
            {
                m_server.OnClientSendBufferOverflowed(this);
                return;
            }

            // Enqueued before the events are set, so a woken SendThread always finds the item.
            m_queue.Enqueue(new Tuple<byte[], int>(data, size));
            m_sendDataAddedEvent.Set();
            m_runSendThreadEvent.Set();
        }

        public override void Close()
        {
            try
            {
                // Also after a peer reset, when the socket no longer reports connected.
                base.Close();
                // Removes the registration so the manager stops scheduling sends for this handler.
                m_server.UnregisterClientHandler(m_runSendThreadEvent);
            }
            catch { }
        }

        /// <summary>
        /// Forces synchronous base sends, which keeps queued data in order on the single running
        /// SendThread.
        /// </summary>
        protected override bool IsAsyncSocketSendSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Returns, ending the work item, once no data has been added for the inactivity timeout.
        /// The manager can then schedule it again the next time Send sets m_runSendThreadEvent.
        /// </summary>
        private void SendThread(object obj)
        {
            while (m_sendDataAddedEvent.WaitOne(m_rtClientInactivityTimeout))
            {
                Tuple<byte[], int> data;
                while (m_queue.TryDequeue(out data))
                {
                    base.Send(data.Item1, data.Item2);
                }
                // Cleared after draining, so data already sent in this run does not cause another
                // scheduling.
                m_runSendThreadEvent.Reset();
            }
        }
    }
}
