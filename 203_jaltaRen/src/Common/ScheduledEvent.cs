using System;
using System.ComponentModel;
using System.Timers;

namespace jaltaRen.Common
{
    /// <summary>
    /// Raises Elapsed once, at the moment set by Time, then stops until Time is set again.
    /// </summary>
    public class ScheduledEvent
    {
        private System.Timers.Timer m_timer;
        private DateTime m_time;
        private ISynchronizeInvoke m_syncronizingObject;

        #region ---- CONSTRUCTORS ----
        public ScheduledEvent() { }

        public ScheduledEvent(DateTime time)
        {
            Time = time;
        }
        #endregion

        #region ---- PROPERTIES ----
        public DateTime Time
        {
            get { return m_time; }
            set
            {
                // A time equal to or before now is rejected, so the timer interval is always
                // positive when set.
                if (value <= DateTime.Now)
                    throw new ArgumentException("Time cannot occur in the past");

                m_time = value;
                // Each new Time restarts the countdown from now; a pending event for the old time
                // is dropped.
                configureTimer();
            }
        }

        public ISynchronizeInvoke SyncronizingObject
        {
            get { return m_syncronizingObject; }
            set
            {
                // Applied to an existing timer at once; a timer made later picks it up in
                // configureTimer.
                m_syncronizingObject = value;
                if (m_timer != null)
                    m_timer.SynchronizingObject = m_syncronizingObject;
            }
        }
        #endregion

        #region ---- EVENTS ----
        public event EventHandler<ElapsedEventArgs> Elapsed;
        protected void OnElapsed(ElapsedEventArgs e)
        {
            if (Elapsed != null)
                Elapsed(this, e);
        }
        #endregion

        #region ---- PRIVATE METHODS ----
        private void configureTimer()
        {
            if (m_timer == null)
            {
                m_timer = new System.Timers.Timer();
                m_timer.SynchronizingObject = m_syncronizingObject;
                m_timer.Elapsed += new ElapsedEventHandler(m_timer_Elapsed);
            }

            m_timer.Stop();

            // The interval is the distance from now, e.g. a Time 90 seconds ahead gives 90000 ms.
            TimeSpan delta = m_time.Subtract(DateTime.Now);
            m_timer.Interval = delta.TotalMilliseconds;
            m_timer.Start();
        }

        void m_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping here makes the event one-shot, since System.Timers.Timer repeats by
            // default.
            m_timer.Stop();
            OnElapsed(e);
        }
        #endregion
    }
}
