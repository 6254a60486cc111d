/*
 * Measures elapsed wall-clock milliseconds since a start mark and reports when a threshold is
 * reached, restarting the mark each time it fires so one instance can be polled as a repeating
 * interval. The mark is set at construction and by Reset.
 */
using System;

namespace jaltaRen.WatchDog
{
    public class TimeSpanTimeout
    {
        private long m_Start = (long)-1;
        /// <summary>
        /// Threshold in milliseconds; the parameterless constructor keeps this 1000.
        /// </summary>
        private double m_Timeout = (double)1000;

        public TimeSpanTimeout()
        {
            m_Start = System.DateTime.Now.Ticks;
        }

        public TimeSpanTimeout( double TimeoutThreshold )
        {
            m_Start = System.DateTime.Now.Ticks;
            Timeout = TimeoutThreshold;
        }

        public double Timeout
        {
            get
            {
                return m_Timeout;
            }
            set
            {
                m_Timeout = value;
            }
        }

        private double GetElapsedTime()
        {
            // Stays -1 if the mark is negative or an exception is caught, which never reaches a
            // nonnegative Timeout.
            double elapsedTime = (double)-1;
            try
            {
                if ( m_Start >= (long)0 )
                {
                    DateTime dtEnd = System.DateTime.Now;
                    // Ticks are 100 ns, so a difference of 15,000,000 ticks gives 1500 ms.
                    elapsedTime = TimeSpan.FromTicks(dtEnd.Ticks - m_Start).TotalMilliseconds;

                    // wierd daylight savings thing ...
                    // we will doulbe-check to make sure the time difference is not negative ...
                    if ( elapsedTime < (double)0 )
                    {
                        // A clock moved backwards reports zero and restarts the mark.
                        elapsedTime = (double)0;
                        m_Start = System.DateTime.Now.Ticks;
                    }

                }
            }

            catch( Exception exp )
            {
            }

            return elapsedTime;
        }


        public bool TimeoutExceeded()
        {
            bool expired = false;

            try
            {
                if ( GetElapsedTime() >= Timeout )
                {
                    // Restarting here makes polling periodic: with Timeout 1000, a call at 1200 ms
                    // returns true, then calls return false until another 1000 ms pass.
                    m_Start = System.DateTime.Now.Ticks;
                    expired = true;
                }
            }

            catch( Exception exp )
            {
            }

            return expired;
        }

        public void Reset()
        {
            m_Start = System.DateTime.Now.Ticks;
        }
    }
}
