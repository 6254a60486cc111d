using System;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.IQFramework
{
    [Serializable()]
    public class TimeSpanTimeout
    {
        long m_Start = -1;
        double m_Timeout = 1000;
        bool m_enabled = true;

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public double Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }

        /// <summary>
        /// default ctor sets start time to now
        /// </summary>
        public TimeSpanTimeout()
        {
            m_Start = DateTime.Now.Ticks;
        }

        /// <summary>
        /// useful ctor to set start time as well as a timeout
        /// NOTE: resets the start time to now
        /// </summary>
        /// <param name="TimeoutThreshold">double value of milliseconds to trigger timeout</param>
        public TimeSpanTimeout(double TimeoutThreshold)
        {
            m_Start = DateTime.Now.Ticks;
            Timeout = TimeoutThreshold;
        }

        /// <summary>
        /// The elapsed time in milliseconds.
        /// </summary>
        public double GetElapsedTime()
        {
            double elapsedTime = -1;

            try
            {
                if (m_Start >= 0)
                {
                    elapsedTime = TimeSpan.FromTicks(DateTime.Now.Ticks - m_Start).TotalMilliseconds;

                    // Check whether the time elapsed was negative.  This could
                    // happen if the data was archived before being processed
                    // and the date was changed in the meantime.
                    if (elapsedTime < 0)
                    {
                        elapsedTime = 0;
                        m_Start = DateTime.Now.Ticks;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return elapsedTime;
        }

        /// <summary>
        /// Resets the timer.
        /// </summary>
        public void Reset()
        {
            m_Start = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Checks whether the amount of time that has elapsed since the last call exceeds the 
        /// timeout setting.  
        /// </summary>
        /// <returns>If timeout had passed then true else false is returned.</returns>
        public bool TimeoutExceeded()
        {
            bool timeoutExceeded = false;

            try
            {
                if (m_enabled == false)
                {
                    return timeoutExceeded;
                }

                if (GetElapsedTime() >= Timeout)
                {
                    // Resets the timeout period for when this method is next called.
                    m_Start = DateTime.Now.Ticks;
                    timeoutExceeded = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.ToString());
            }

            return timeoutExceeded;
        }
    }
}
