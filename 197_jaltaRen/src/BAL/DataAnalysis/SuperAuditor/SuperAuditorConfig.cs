using System;
using System.Configuration;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
    /// <summary>
    /// Allows access to the application settings of the config file
    /// </summary>
    public static class SuperAuditorConfig
    {
        #region TickLength

        // Determines the heartbeat of the update thread in MS
        // * CAN BE CHANGED BY THE CONFIG FILE
        private static int m_TickLength;

        /// <summary>
        /// Determines the heartbeat of the thread in MS
        /// </summary>
        public static int TickLength
        {
            get { return m_TickLength; }
        }
        #endregion

        #region LoggingLevel
        private static int m_loggingLevel;

        /// <summary>
        /// Temporary Logging Level, the bottom should be written to disk to save resources
        /// * CAN BE CHANGED BY THE CONFIG FILE
        /// </summary>
        public static int LoggingLevel
        {
            get { return m_loggingLevel; }
        }
        #endregion

        #region ServerPort
        private static int m_rtServerPort;
        /// <summary>
        /// Secondary RTServer port
        /// </summary>
        public static int ServerPort
        {
            get { return m_rtServerPort; }
            set { m_rtServerPort = value; }
        }
        #endregion

        #region WachDogPulseTime
        /// <summary>
        /// For granular control this stores the rate at which pulse request are sent.
        /// The web client currenlty uses this value to set the interval on the client.
        /// Since the SuperAuditor session cleanup is set at 60 seconds, any value
        /// set here that is larger than or near the 60 second interval will create
        /// a premature Session loss during normal operation.
        /// </summary>
        public static TimeSpan WatchDogPulseInterval { get; internal set; }

        static SuperAuditorConfig()
        {
            // set the defaults.
            SetDefaults();
        }

        /// <summary>
        /// Reads the app settings. On any failure it restores the defaults and rethrows; the pulse
        /// and lifespan loaders catch their own errors, so a bad value there does not reach this
        /// handler.
        /// </summary>
        public static void Load()
        {
            try
            {
                // A missing key converts to 0 and is then raised to the 50 ms floor.
                m_TickLength = Convert.ToInt32(ConfigurationManager.AppSettings["TickLength"]);
                if (m_TickLength < 50)
                    m_TickLength = 50;

                // SuperAuditor, always loaded on port 5025
                m_rtServerPort = 5025;
                LoadLoggingLevel();
                LoadWatchDogPulseTime();
                LoadAuditorSessionLifespanHours();
                LoadAuditorSessionRemoveStaleSessionInterval();
            }
            catch (Exception exc)
            {
                SetDefaults();
                throw exc;
            }
        }
        #endregion

        #region LoadLoggingLevel

        public static void LoadLoggingLevel()
        {
            m_loggingLevel = Convert.ToInt32(ConfigurationManager.AppSettings["LoggingLevel"]);
            // Values outside the Level range from Finish through Exception, including a missing
            // key read as 0, fall back to 3.
            if (m_loggingLevel < (int)Level.Finish || m_loggingLevel > (int)Level.Exception)
            {
                m_loggingLevel = 3; // set minimum logging as a safety

            }
        }
        #endregion

        #region LoadWatchDogPulseTime
        /// <summary>
        /// Attempts to load a value for the pulse time (sec). If the
        /// value for WatchdogPulseTimeInSeconds in the config file is
        /// missing or invalid, we set a 15.0 secs.
        /// </summary>
        public static void LoadWatchDogPulseTime()
        {
            try
            {
                // The default is set first so that a missing, non-numeric or non-positive setting
                // leaves 15 seconds in place.
                WatchDogPulseInterval = TimeSpan.FromSeconds(15.0);

                // Because an alert will occur with normal application operation
                // if this value is set outside of a safety bandwidth, we give it a check.
                int configPulseTime = Convert.ToInt32(ConfigurationManager.AppSettings["WatchDogPulseTimeInSeconds"]);
                if (configPulseTime > 0)
                {
                    // time is considered hw many seconds are to elapse between pulses.
                    WatchDogPulseInterval = TimeSpan.FromSeconds(configPulseTime);
                }
            }
            catch { }
        }
        #endregion

        #region AuditorSessionLifespanHours
 
 
        /// <summary>
        /// This property controls the lifespan of an auditor session in hours.
        /// </summary>
        public static double AuditorSessionLifespanHours
        {
            get;
            private set;
        }
        #endregion
        #region AuditorSessionRemoveStaleSessionInterval
 
 
        /// <summary>
        /// This property controls how frequently the stale sessions are removed from Watchdog
        /// </summary>
        public static double AuditorSessionRemoveStaleSessionInterval 
        {
            get;
            private set;
        }
        #endregion

        #region SetDefaults
        private static void SetDefaults()
        {
            // default tick    
            m_TickLength = 1000;
            m_loggingLevel = (int)Level.ErrorData;
            AuditorSessionLifespanHours = 24; //Default is 24 hours
            // In milliseconds, unlike the lifespan, which is in hours: 2 × 60 × 60 × 1000 is
            // 7,200,000.
            AuditorSessionRemoveStaleSessionInterval = 2 * 60 * 60 * 1000; //Convert 2 hours to millie seconds
        }

        #endregion

        #region LoadAuditorSessionLifespanHours
        /// <summary>
        /// This property controls the lifespan of an auditor session in hours.
        /// </summary>
        private static void LoadAuditorSessionLifespanHours()
        {
            try
            {
                var sessionLifespan = ConfigurationManager.AppSettings["AuditorSessionLifespanHours"];
                if (!string.IsNullOrEmpty(sessionLifespan))
                {
                    AuditorSessionLifespanHours = Convert.ToDouble(sessionLifespan);
                }
                // Logged at Exception level so that the value is written even under the strictest
                // logging filter.
                Logger.Log(Level.Exception, "Loading AuditorSessionLifespanHours = {0}", AuditorSessionLifespanHours);
            }
            catch (Exception)
            {
                AuditorSessionLifespanHours = 24; //Default is 24 hours. 
            }
        }
       #endregion

        #region LoadAuditorSessionRemoveStaleSessionInterval

        /// <summary>
        /// This property controls how frequently the stale sessions are removed from Watchdog
        /// </summary>
         private static void LoadAuditorSessionRemoveStaleSessionInterval()
        {
            try
            {
                var removeStaleSessionInterval = ConfigurationManager.AppSettings["AuditorSessionRemoveStaleSessionInterval"];
                // A missing or empty key keeps the current value; a non-numeric one resets it to 2
                // hours.
                if (!string.IsNullOrEmpty(removeStaleSessionInterval))
                {
                    AuditorSessionRemoveStaleSessionInterval = Convert.ToDouble(removeStaleSessionInterval);
                }
            }
            catch (Exception)
            {
                AuditorSessionRemoveStaleSessionInterval = 2 * 60 * 60 * 1000; //Convert 2 hours to millie seconds
            }
            Logger.Log(Level.Exception, "Loading AuditorSessionRemoveStaleSessionInterval = {0}", AuditorSessionRemoveStaleSessionInterval);

 
        }
        #endregion


    }
}
