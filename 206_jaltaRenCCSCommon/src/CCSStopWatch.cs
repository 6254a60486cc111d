using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace jaltaRen.CCS.Common
{
    /// <summary>
    /// A StopWatch that saves out intermediate times
    /// </summary>
    public class CCSStopWatch
    {
        /// <summary>
        /// Every instance member reads and writes through this static instance, so any CCSStopWatch
        /// object shares one stopwatch and one list of lap times.
        /// </summary>
        private static CCSStopWatch m_instance;

        private Stopwatch m_stopWatch;
        private List<TimeSpan> m_times;

        /// <summary>
        /// The static constructor builds the shared instance before first use, so Instance is never
        /// null.
        /// </summary>
        static CCSStopWatch()
        {
            m_instance = new CCSStopWatch();

            m_instance.m_stopWatch = new Stopwatch();
            m_instance.m_times = new List<TimeSpan>();
        }

        #region Public Properties

        /// <summary>
        /// Static singleton instance for this class
        /// </summary>
        public static CCSStopWatch Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        ///  The number of times that have been saved since the last time ResetAll() was called
        /// </summary>
        public int NumberOfSavedTimes
        {
            get
            {
                return m_instance.m_times.Count;
            }
        }

        /// <summary>
        /// The times that were saved since the last time ResetAll() was called
        /// </summary>
        public TimeSpan[] Times
        {
            get 
            {
                // Returns a copy, so callers cannot change the saved list through this array.
                return m_instance.m_times.ToArray();
            }
        }

        /// <summary>
        ///  The last time that was saved before the current ElapsedTime 
        /// </summary>
        public TimeSpan LastSavedTime
        {
            get
            {
                if (m_instance.m_times.Count > 0)
                {
                    return m_instance.m_times[m_instance.m_times.Count-1];
                }

                // With no saved laps this returns zero rather than throwing.
                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// The total elapsed time of all of the saved times
        /// </summary>
        public TimeSpan TotalElapsedTime
        {
            get
            {
                TimeSpan totalTimeSpan = TimeSpan.Zero;

                // Only saved laps are summed; time on the running stopwatch is left out until
                // Reset() saves it.
                foreach (TimeSpan span in m_instance.m_times)
                {
                    totalTimeSpan += span;
                }

                return totalTimeSpan;
            }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Same as DotNet Stopwatch.Start()
        /// </summary>
        public void Start()
        {
            m_instance.m_stopWatch.Start();
        }

        /// <summary>
        /// Same as DotNet Stopwatch.Stop()
        /// </summary>
        public void Stop()
        {
            m_instance.m_stopWatch.Stop();
        }

        /// <summary>
        ///  This method will call Stop(), save the time and call Reset()
        /// </summary>
        public void Reset()
        {
            // Stopping first fixes Elapsed, so the saved value matches the lap that just ended.
            if (m_instance.m_stopWatch.IsRunning)
                m_instance.m_stopWatch.Stop();

            // A zero lap is never saved, so calling Reset() twice in a row adds only one entry.
            if(m_instance.m_stopWatch.Elapsed > TimeSpan.Zero)
                m_instance.m_times.Add(m_instance.m_stopWatch.Elapsed);

            m_instance.m_stopWatch.Reset();
        }

        /// <summary>
        ///  This method will call Reset() and then Start()
        /// </summary>
        public void ResetStart()
        {
            // Saves the lap and clears the stopwatch before timing restarts, so each lap begins at
            // zero.
            Reset();
            Start();
        }

        /// <summary>
        /// This method will reset the stopwatch and remove all of the saved times
        /// </summary>
        public void ResetAll()
        {
            // Unlike Reset(), this discards the current lap instead of saving it.
            if (m_instance.m_stopWatch.IsRunning)
                m_instance.m_stopWatch.Stop();

            m_instance.m_stopWatch.Reset();
            m_instance.m_times.Clear();
        }
        #endregion
    }
}
