/*
 * Extends MessageBuffer with pulling: callers can Dequeue or Peek directly under the base lock.
 * OnlyPulse stops the worker loop from consuming messages, which leaves the queue to those callers
 * while pulses keep firing.
 */
using System;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
    public class MessageBufferAdvanced<T> : MessageBuffer<T> where T : class
    {

        /// <summary>
        /// When true, the loop never dequeues; events fire only if PulseEnabled, and then always
        /// with a null Msg.
        /// </summary>
        protected bool m_onlyPulse;

        public bool OnlyPulse
        {
            get { return m_onlyPulse; }
            set { m_onlyPulse = value; }
        }

        public MessageBufferAdvanced() : base() { }
        public MessageBufferAdvanced(int dataRate, int pollingRate, bool pulseEnabled) : base(dataRate, pollingRate, pulseEnabled) { }
        public MessageBufferAdvanced(int dataRate, int pollingRate, bool pulseEnabled, int maxBufferSize) : base(dataRate, pollingRate, pulseEnabled, maxBufferSize) { }
        public MessageBufferAdvanced(int dataRate, int pollingRate, bool pulseEnabled, int maxBufferSize, int initBufferSize) : base(dataRate, pollingRate, pulseEnabled, maxBufferSize, initBufferSize) { }


        /// <summary>
        /// Returns null when the queue is empty and logs at verbose level; an exception is logged
        /// and also yields null.
        /// </summary>
        public virtual T Dequeue()
        {

            var msg = default(T);

            try
            {
                lock (m_msgSyncLock)
                {
                    if (m_msgQueue != null && m_msgQueue.Count > 0)
                    {
                        msg = m_msgQueue.Dequeue();
                    }
                    else
                    {
                        Logger.Log(Level.Verbose, "[{0}] - Dequeue failed. Nothing to dequeue.", m_loggingHeader);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return msg;
        }

        public virtual T Peek()
        {

            var msg = default(T);

            try
            {

                lock (m_msgSyncLock)
                {
                    if (m_msgQueue != null && m_msgQueue.Count > 0)
                    {
                        // Leaves the message in place, so a later Dequeue or the worker loop may
                        // take it.
                        msg = m_msgQueue.Peek();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return msg;
        }

        protected override void ProcessMessages()
        {

            while (m_running)
            {
                T msg = default(T);

                lock (m_msgSyncLock)
                {
                    // Skipping the dequeue under OnlyPulse leaves BufferEmpty false, so the loop
                    // waits DataRate instead of PollingRate while messages sit unpulled.
                    if (m_msgQueue.Count > 0 && !m_onlyPulse)
                    {
                        msg = m_msgQueue.Dequeue();
                    }
                }

                if (msg != null || m_pulseEnabled)
                {
                    // Goes through the base helper because the inherited event cannot be invoked
                    // from this class.
                    FireProcessMessageEvent(new MessageBufferEventArgs<T>(msg));
                }

                //******************************************/
                //* When buffer is empty, we use the pollingRate
                //* to check to see when msg are present. This
                //* will generally be a little slower than the
                //* data rate.
                if (BufferEmpty)
                {
                    m_resetEvent.WaitOne(m_pollingRate, false);
                }
                else
                {
                    m_resetEvent.WaitOne(m_dataRate, false);
                }
            }

        }


    }
}
