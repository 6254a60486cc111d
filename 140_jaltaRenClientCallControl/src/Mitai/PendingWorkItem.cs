using System;
using System.Threading;

namespace jaltaRen.Client.CallControl.Mitai
{
    /// <summary>
    /// Holds one request's name, start time and result. The result is set before SetComplete, and
    /// one or more callers block in WaitOne until then.
    /// </summary>
    internal class PendingWorkItem<TReturn>
    {
        private DateTime m_startTime = DateTime.MinValue;
        private bool m_isComplete = false;
        private TReturn m_returnValue = default(TReturn);
        private string m_name = "";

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
            get { return m_returnValue; }
            set { m_returnValue = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private ManualResetEvent m_completionSignal;

        public PendingWorkItem(string name)
        {
            m_startTime = DateTime.Now;
            // A ManualResetEvent stays set once signalled, so every waiter is released, including
            // any WaitOne made after completion.
            m_completionSignal = new ManualResetEvent(false);
            m_name = name;
        }

        public void SetComplete()
        {
            m_isComplete = true;
            m_completionSignal.Set();
        }

        public void WaitOne()
        {
            // A negative count means no time limit.
            this.WaitOne(-1);
        }

        public void WaitOne(int timeoutSeconds)
        {
            if (timeoutSeconds < 0)
            {
                // Wait forever
                m_completionSignal.WaitOne();
                return;
            }

            // Wait with a timeout, and throw if the timeout expires and the result has not beed reported.
            if (!m_completionSignal.WaitOne(TimeSpan.FromSeconds((double)timeoutSeconds), true))
            {
                throw new System.ApplicationException(string.Format("Mitai server did not respond after {0} seconds", timeoutSeconds));
            }
        }
    }

}
