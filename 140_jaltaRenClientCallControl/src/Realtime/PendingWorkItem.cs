/*
 * Tracks one outstanding request by a short tag, its start time, a return value and a client
 * message. A caller blocks in WaitOne until another thread calls SetComplete, which sets the flag
 * and then signals a manual-reset event. A tag of -1 makes every wait return at once, and a timed
 * wait that runs out throws TimeoutException.
 */
using System;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.RTStream.Softphone;

namespace jaltaRen.Client.CallControl.Realtime
{
    internal class PendingWorkItem<TReturn>
    {
        private short m_tag;
        private bool m_isComplete;
        private System.Threading.ManualResetEvent m_completionSignal;
        private DateTime m_startTime = new DateTime();
        private TReturn m_returnValue = default(TReturn);
        private ClientMessage m_clientMessage;

        public short Tag
        {
            get { return m_tag; }
        }

        public bool IsComplete
        {
            get { return m_isComplete; }
        }

        public DateTime StartTime
        {
            get { return m_startTime; }
        }

        public TReturn ReturnValue
        {
            set { m_returnValue = value; }
            get { return m_returnValue; }
        }

        public ClientMessage ClientMessage
        {
            set { m_clientMessage = value; }
            get { return m_clientMessage; }
        }

        public PendingWorkItem(short tag)
        {
            m_tag = tag;
            // Start time is taken from the local clock when the item is built.
            m_startTime = DateTime.Now;
            m_completionSignal = new System.Threading.ManualResetEvent(false);
        }

        public void SetComplete()
        {
            // The flag is set before the event is signalled, so a woken waiter finds IsComplete
            // true.
            m_isComplete = true;
            m_completionSignal.Set();
        }

        public void WaitOne()
        {
            // Passing -1 selects the wait with no timeout.
            this.WaitOne(-1);
        }

        public void WaitOne(Int32 timeoutSeconds)
        {
            // With tag -1 the wait returns at once even if the item was never completed, so
            // ReturnValue may still be its default.
            if (m_tag == -1)
            {
                return;
            }

            if (timeoutSeconds == -1)
            {
                m_completionSignal.WaitOne();
            }
            else
            {
                // A ManualResetEvent stays set once signalled, so every WaitOne after SetComplete
                // returns.
                if (m_completionSignal.WaitOne(TimeSpan.FromSeconds(timeoutSeconds), true) == false)
                {
                    // For example, a timeout of 5 waits 5 seconds and then throws, and the item
                    // stays incomplete.
                    throw new System.TimeoutException(string.Format("Softphone proxy server did not respond after {0} seconds", timeoutSeconds));
                }
            }
        }
    }
}
