using System;

namespace jaltaRen.CCS.Common
{
    /// <summary>
    /// Wraps the System.TimeSpan class to provide serialization of the TimeSpan class.
    /// </summary>
    [Serializable]
    public struct SerializableTimeSpan
    {
        private TimeSpan m_timeSpan;

        #region TimeSpan constructors
        public SerializableTimeSpan (TimeSpan timeSpan)
        {
            m_timeSpan = timeSpan;
        }

        public SerializableTimeSpan(long ticks)
        {
            m_timeSpan = new TimeSpan(ticks);
        }

        public SerializableTimeSpan(int hours, int minutes, int seconds)
        {
            m_timeSpan = new TimeSpan(hours, minutes, seconds);
        }

        public SerializableTimeSpan(int days, int hours, int minutes, int seconds)
        {
            m_timeSpan = new TimeSpan(days, hours, minutes, seconds);
        }

        public SerializableTimeSpan(int days, int hours, int minutes, int seconds, int milliseconds)
        {
            m_timeSpan = new TimeSpan(days, hours, minutes, seconds, milliseconds);
        }
        #endregion


        #region Time Properties
        /// <summary>
        /// The Days component of the Time
        /// </summary>
        public int Days 
        {
            get { return m_timeSpan.Days; }
            // Each setter rebuilds the span from the current components plus the new value.
            set { m_timeSpan = new TimeSpan(value, Hours, Minutes, Seconds, Milliseconds); }
        }

        /// <summary>
        /// The Hours component of the Time
        /// </summary>
        public int Hours 
        {
            get { return m_timeSpan.Hours; }
            // Components of a negative span come back negative, and out-of-range values carry
            // over, so setting Hours to 25 adds a day.
            set { m_timeSpan = new TimeSpan(Days, value, Minutes, Seconds, Milliseconds); }
        }

        /// <summary>
        /// The Minutes component of the Time
        /// </summary>
        public int Minutes 
        {
            get { return m_timeSpan.Minutes; }
            set { m_timeSpan = new TimeSpan(Days, Hours, value, Seconds, Milliseconds); }
        }

        /// <summary>
        /// The Seconds component of the Time
        /// </summary>
        public int Seconds 
        {
            get { return m_timeSpan.Seconds; }
            set { m_timeSpan = new TimeSpan(Days, Hours, Minutes, value, Milliseconds); }
        }

        /// <summary>
        /// The Milliseconds component of the Time
        /// </summary>
        public int Milliseconds 
        {
            get { return m_timeSpan.Milliseconds; }
            // Ticks below one millisecond are dropped by every setter, because only whole
            // components are rebuilt.
            set { m_timeSpan = new TimeSpan(Days, Hours, Minutes, Seconds, value); }
        }

        /// <summary>
        /// The full TimeSpan represented by this class.
        /// </summary>
        public TimeSpan Time
        {
            get 
            {
                return m_timeSpan;
            }
        }
        #endregion
    }
}
