/*
 * Holds process-wide server settings in static fields. The static constructor seeds them with
 * hard-coded values, and Load then overwrites them from the application's appSettings. Callers
 * read the values through read-only static properties, and the only constructor is private, so the
 * type has no instance state. Load parses each key in its own try block so one bad entry never
 * stops the rest, and most keys then pass through a finally block that clamps or replaces
 * out-of-range results. The purge queue size depends on the alarm queue size, so those two reads
 * must stay in that order.
 */
using System;
using System.Linq;
using System.Configuration;

namespace jaltaRen.Services.EnterpriseServer
{
    public class ELRARIOEnterpriseConfig
    {
        /// <summary>
        /// Fallback for the lifecycle flush interval, used both by SetDefaults and when Load reads
        /// a value of zero or less.
        /// </summary>
        private const int DEFAULT_LIFECYCLE_INTERVAL = 60;
        /// <summary>
        /// Serves as both the starting value and the replacement when the configured threshold is
        /// zero or negative.
        /// </summary>
        private const int DEFAULT_EXECUTION_CYCLE_WARNING_THRESHOLD = 1500;
        /// <summary>
        /// SetDefaults applies this, and Load applies it only when parsing the key throws; a
        /// missing key gives 0 instead.
        /// </summary>
        private const int DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT = 300000; //5 Minutes
        /// <summary>
        /// SetDefaults sets this to 250; after any call to Load it lies within 100..5000.
        /// </summary>
        private static int m_mainTimerInterval;

        //During a Config Service reload, the main timer is changed to an aggressive timing setting
        //during this time (but never less than this minumum setting)
        private static int m_mainTimerMinimumInterval;
        private static int m_executionCycleWarningThreshold;
        /// <summary>
        /// After Load this is within 1..100, and anything outside that range becomes 1.
        /// </summary>
        private static int m_callRecordingTagAttempts;
        /// <summary>
        /// After Load this is within 0..60000, and anything outside that range becomes 0.
        /// </summary>
        private static int m_callRecordingTagWaitInterval;
        /// <summary>
        /// Taken from config with no range check.
        /// </summary>
        private static int m_collectorServerPort;
        private static int m_ACDAlarmLevel;
        private static int m_InstrumentationTickLength;
        private static int m_RTClientBufferSize;
        private static int m_RTClientMessageProcessPerCycle;
        /// <summary>
        /// Convert.ToBoolean returns false for a missing key, so an absent entry turns the link
        /// off.
        /// </summary>
        private static bool m_EnterpriseMSMQLinkEnabled;
        private static int m_MSMQAlarmQueueSize;
        private static int m_MSMQPurgeQueueSize;
        private static bool m_LogCallTrackingMiTAIEvents;
        private static int m_LifeCycleRealTimeFlushInterval;
        private static int m_RealTimeFlushIntervalSeconds;
        /// <summary>
        /// Raw, unparsed config string; null when the key is absent.
        /// </summary>
        private static string m_InteractiveNodes;
        /// <summary>
        /// Overwritten only when its key exists; a value that fails to parse becomes 0.0.
        /// </summary>
        private static double m_ConfigServiceDelayBetweenConnectionAttempts;
        private static int m_ConfigServiceConnectionAttempts;
        private static int m_snapshotNumberOfSQLWritingThreads;
        private static int m_massTransitSubscriptionTimeout;
        /// <summary>
        /// SetDefaults does not set this, so it reads 0 until Load runs.
        /// </summary>
        private static int m_inQueueDataServiceSleepTimer; //defaults to 1 second
        /// <summary>
        /// SetDefaults does not set this either; Load only lifts negative values to 0.
        /// </summary>
        private static int m_offeredEventDelaySleepTimer; //defaults to 0ms

        public static int ConfigServiceConnectionAttempts
        {
            get { return m_ConfigServiceConnectionAttempts; }
        }
        public static double ConfigServiceDelayBetweenConnectionAttempts
        {
            get { return m_ConfigServiceDelayBetweenConnectionAttempts; }
        }

        //Documented 30 Jul 2014
        public static int MainTimerInterval
        {
            //The main timer interval, in ms
            get { return m_mainTimerInterval; }
        }

        //Documented 30 Jul 2014
        public static int MainTimerMinimumInterval
        {
            // Load reads no config key for this value, so it keeps whatever SetDefaults assigned.
            get
            { 
                //During a Config Service reload, the main timer is changed to an aggressive timing setting
                //during this time (but never less than this minumum setting)
                //minimum 20ms
                return m_mainTimerMinimumInterval;
            }
        }

        //Documented 30 Jul 2014
        public static int ExecutionCycleWarningThreshold
        {
            get { return m_executionCycleWarningThreshold; }
        }

        //Documented 30 Jul 2014
        public static int CallRecordingTagAttempts
        {
            get { return m_callRecordingTagAttempts; }
        }

        //Documented 30 Jul 2014
        public static int CallRecordingTagWaitInterval
        {
            get { return m_callRecordingTagWaitInterval; }
        }

        //Documented 30 Jul 2014
        public static int CollectorServerPort
        {
            get { return m_collectorServerPort; }
        }

        //Documented 30 Jul 2014
        public static int ACDAlarmLevel
        {
            get { return m_ACDAlarmLevel; }
        }

        //Documented 30 Jul 2014
        public static int InstrumentationTickLength
        {
            get { return m_InstrumentationTickLength; }
        }
        
        //Documented 30 Jul 2014
        public static int RTClientBufferSize
        {
            get { return m_RTClientBufferSize; }
        }

        //Documented 30 Jul 2014
        public static int RTClientMessageProcessPerCycle
        {
            get { return m_RTClientMessageProcessPerCycle; }
        }

        //Documented 7 Aug 2014
        public static bool EnterpriseMSMQLinkEnabled
        {
            get { return m_EnterpriseMSMQLinkEnabled; }
       
        }

        //Documented 30 Jul 2014
        public static int MSMQAlarmQueueSize
        {
            get { return m_MSMQAlarmQueueSize; }
        }

        //Documented 30 Jul 2014
        public static int MSMQPurgeQueueSize
        {
            get { return m_MSMQPurgeQueueSize; }
        }
        //Documented 29 Aug 2014
        public static bool LogCallTrackingMiTAIEvents
        {
            get { return m_LogCallTrackingMiTAIEvents;}
        }

        //Documented 10 Sep 2014
        public static int LifeCycleRealTimeFlushInterval
        {
            get { return m_LifeCycleRealTimeFlushInterval; }
          
        }

        //Documented 29 Sep 2014
        public static int RealTimeFlushIntervalSeconds
        {
            get { return m_RealTimeFlushIntervalSeconds; }
        }

        //Documented 14 Oct 2014
        public static string InteractiveNodes
        {
            get { return m_InteractiveNodes; }
        }
        //Documented 16 Oct 2014
        public static int SnapshotNumberOfSQLWritingThreads
        {
            get { return m_snapshotNumberOfSQLWritingThreads; }   
        }

        /// <summary>
        /// Returns 300000 when parsing throws, but 0 when the key is missing, because
        /// Convert.ToInt32 returns 0 for null without throwing.
        /// </summary>
        public static int MasssTransitSubscriptionTimeout
        {
            get { return m_massTransitSubscriptionTimeout; }
        }

        public static int InQueueDataServiceSleepTimer
        {
            get { return m_inQueueDataServiceSleepTimer; }
        }

        public static int OfferedEventDelaySleepTimer
        {
            get { return m_offeredEventDelaySleepTimer; }
        }

        /// <summary>
        /// Runs once before the type is first used, so the properties return these fallback values
        /// even if Load is never called.
        /// </summary>
        static ELRARIOEnterpriseConfig()
        {
            SetDefaults();
        }

        /// <summary>
        /// Private, so the type cannot be instantiated and all access is static.
        /// </summary>
        private ELRARIOEnterpriseConfig()
        {
        }


        /// <summary>
        /// Can be called more than once. Fields are not reset between calls, so a key whose value
        /// fails to parse keeps what the previous call or SetDefaults stored.
        /// </summary>
        public static void Load()
        {
            // Load configuration informations into memory and return
            //No error logging if something goes wrong -- this is called before you load the logging handle

            //Main timer default
            try
            {
                // Convert.ToInt32 returns 0 for a missing key rather than throwing, so an absent
                // entry lands at 0 and the clamp below turns it into 100, not 250.
                m_mainTimerInterval =  Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "MainTimerInterval"]);
            }
            catch
            {
            }
            finally
            {
                // The finally runs whether or not parsing succeeded, so the clamp also covers the
                // retained value after a format error. For example, 20 becomes 100 and 9000
                // becomes 5000.
                if (m_mainTimerInterval < 100)
                {
                    m_mainTimerInterval = 100;
                }
                else if (m_mainTimerInterval > 5000)
                {
                    m_mainTimerInterval = 5000;
                }

            }
            
         
            try
            {
                m_executionCycleWarningThreshold =  Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "ExecutionCycleWarningThreshold"]);
            }
            catch
            {
            }
            finally
            {
                // A missing key gives 0 here, so it also falls back to 1500.
                if (m_executionCycleWarningThreshold <= 0)
                {
                    //Default from 30 Jul 2014
                    m_executionCycleWarningThreshold = DEFAULT_EXECUTION_CYCLE_WARNING_THRESHOLD;
                }
            }
           


            try
            {
                m_callRecordingTagAttempts = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "CallRecordingTagAttempts"]);
            }
            catch
            {
               
            }
            finally
            {
                // A missing key gives 0, which is below the range and is reset to 1; 150 is also
                // reset to 1 rather than capped at 100.
                if (m_callRecordingTagAttempts < 1 || m_callRecordingTagAttempts > 100)
                {
                    m_callRecordingTagAttempts = 1;
                }
                
            }



            try
            {
                m_callRecordingTagWaitInterval = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "CallRecordingTagWaitInterval"]);
            }
            catch
            {
            }
            finally
            {
                // A missing key gives 0, which is in range, so it replaces the 1000 from
                // SetDefaults.
                if (m_callRecordingTagWaitInterval < 0 || m_callRecordingTagWaitInterval > 60000)
                {
                    m_callRecordingTagWaitInterval = 0;
                }

            }
         
            try
            {
                // No check follows, so a missing key leaves the port at 0.
                m_collectorServerPort = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "CollectorServerPort"]);
            }
            catch
            {

            }

            try
            {
                // Also unchecked; a missing key gives 0, which matches the SetDefaults value.
                m_ACDAlarmLevel = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "ACDAlarmLevel"]);
            }
            catch
            {

            }

            try
            {
                // Unlike Convert.ToInt32, int.Parse throws on null, so a missing key keeps the
                // existing 20480 instead of becoming 0.
                m_RTClientBufferSize = int.Parse(ConfigurationManager.AppSettings["RTClientBufferSize"]);
            }
            catch
            {
            }
            finally
            {
                // Set the default TCP buffer size for the RTClient
                // - 20 KB is a good starting point
                // Do not allow this value to be too low (since it is O/S overhead per socket) so we set
                // a minimum of 1024 and a max of 1024kb (which is the high limit for the real time client - 
                // that is a lot of data for real time events).
                if (m_RTClientBufferSize < 1024 || m_RTClientBufferSize > 1048576)
                {
                    // For example, 512 or 2000000 both become 20480.
                    m_RTClientBufferSize = 20480;
                }
            }
          
            try
            {
                m_InstrumentationTickLength = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "InstrumentationTickLength"]);
                // This floor sits inside the try, so it is skipped when parsing throws. Zero or
                // negative values pass through untouched, so 0 (also what a missing key gives)
                // stays 0, while 1500 becomes 3000.
                if (m_InstrumentationTickLength > 0 &&
                    m_InstrumentationTickLength < 3000)
                {
                    //Don't allow the instrumentation to update faster than every 3 seconds when enabled
                    m_InstrumentationTickLength = 3000;
                }
            }
            catch
            {

            }
        
            try
            {
                // No bounds check; a missing key gives 0, replacing the 100 from SetDefaults.
                m_RTClientMessageProcessPerCycle = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "RTClientMessageProcessPerCycle"]);
            }
            catch
            {
            }


            try
            {
                // Any string other than a case-insensitive true or false throws and leaves the
                // previous value.
                m_EnterpriseMSMQLinkEnabled = Convert.ToBoolean(
                                                  ConfigurationManager.AppSettings[
                                                      "EnterpriseMSMQLinkEnabled"]);
            }
            catch
            {
            }

            try
            {
                // The config key is MSMQAlarmSize, which differs from the property name.
                m_MSMQAlarmQueueSize = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "MSMQAlarmSize"]);
            }
            catch
            {
            }
            finally
            {
                if (m_MSMQAlarmQueueSize <= 0)
                {
                    m_MSMQAlarmQueueSize = 100000;
                }
            }

            try
            {
                // The config key is MSMQPurgeSize, which differs from the property name.
                m_MSMQPurgeQueueSize = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "MSMQPurgeSize"]);
            }
            catch
            {
            }
            finally
            {
                // This check uses the alarm size set just above. With an alarm size of 100000 and
                // no purge key, 0 <= 100000 gives Min(500000, 200000) = 200000. With an alarm size
                // of 300000 the result is 500000.
                if (m_MSMQPurgeQueueSize <= m_MSMQAlarmQueueSize)
                {
                    m_MSMQPurgeQueueSize = System.Math.Min(500000, m_MSMQAlarmQueueSize * 2);
                }
            }

            try
            {
                // A missing key gives false, replacing the true set by SetDefaults.
                m_LogCallTrackingMiTAIEvents = Convert.ToBoolean(
                                                  ConfigurationManager.AppSettings[
                                                      "LogCallTrackingMiTAIEvents"]);
            }
            catch
            {
            }
            try
            {
                m_LifeCycleRealTimeFlushInterval = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "LifeCycleRealTimeFlushInterval"]);
            }
            catch
            {

            }
            finally
            {
                // Zero from a missing key falls back to the 60 from DEFAULT_LIFECYCLE_INTERVAL.
                if (m_LifeCycleRealTimeFlushInterval <= 0)
                {
                    m_LifeCycleRealTimeFlushInterval = DEFAULT_LIFECYCLE_INTERVAL;
                }
            }
            try
            {
                m_RealTimeFlushIntervalSeconds = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "RealTimeFlushIntervalSeconds"]);
            }
            catch
            {

            }
            finally
            {
                // Zero or negative, including a missing key, becomes 900.
                if (m_RealTimeFlushIntervalSeconds <= 0)
                {
                    m_RealTimeFlushIntervalSeconds = 900;
                }
            }
            // This needs no try because the AppSettings indexer returns null for an absent key.
            m_InteractiveNodes = ConfigurationManager.AppSettings["InteractiveNodes"];
            try
            {
                // No check; a missing key gives 0 in place of 5.
                m_snapshotNumberOfSQLWritingThreads = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "SnapshotNumberOfSQLWritingThreads"]);
            }
            catch
            {

            }
            try
            {
                m_massTransitSubscriptionTimeout = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "MassTransitSubscriptionTimeout"]);
            }
            catch
            {
                // Only this catch restores the default, and there is no finally, so a configured 0
                // or negative value is kept.
                m_massTransitSubscriptionTimeout = DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT;
            }

            try
            {
                m_inQueueDataServiceSleepTimer = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "InQueueDataServiceSleepTimer"]);
            }
            catch
            {

            }
            finally
            {
                // Zero from a missing key is replaced with 1000.
                if (m_inQueueDataServiceSleepTimer <= 0)
                {
                    m_inQueueDataServiceSleepTimer = 1000;
                }
            }

            try
            {
                m_offeredEventDelaySleepTimer = Convert.ToInt32(
                                                  ConfigurationManager.AppSettings[
                                                      "OfferedEventDelaySleepTimer"]);
            }
            catch
            {

            }
            finally
            {
                // Zero itself is allowed, so only negative values are changed.
                if (m_offeredEventDelaySleepTimer < 0)
                {
                    m_offeredEventDelaySleepTimer = 0;
                }
            }
            // Runs last and does its own parsing with TryParse, leaving each field alone when its
            // key is absent.
            SetConfigServiceConnectionProperties();
        }

        private static void SetConfigServiceConnectionProperties()
        {
            var connAttemptsSetting = ConfigurationManager.AppSettings["ConfigServiceConnectionAttempts"];
            // When the key is absent, the null check keeps the 6 from SetDefaults.
            if (connAttemptsSetting != null)
            {
                // TryParse writes 0 on failure, so a malformed value ends as 1 attempt after the
                // floor below, not 6.
                int.TryParse(connAttemptsSetting.ToString(), out m_ConfigServiceConnectionAttempts);
                if (m_ConfigServiceConnectionAttempts < 1)
                {
                    m_ConfigServiceConnectionAttempts = 1;
                }
            }
            var delayBetweenSetting = ConfigurationManager.AppSettings["ConfigServiceDelayBetweenConnectionAttempts"];
            if (delayBetweenSetting != null)
            {
                // A failed parse stores 0.0, and no lower bound is applied to the delay.
                double.TryParse(delayBetweenSetting.ToString(), out m_ConfigServiceDelayBetweenConnectionAttempts);
            }
        }

        /// <summary>
        /// Set Configuration Options to Defaults Settings (safe in case of bad config entries)
        /// </summary>
        private static void SetDefaults()
        {
            // These values hold from type initialisation until Load replaces them; the minimum
            // interval of 20 is set only here.
            m_mainTimerInterval = 250;
            m_mainTimerMinimumInterval = 20;
            m_executionCycleWarningThreshold = DEFAULT_EXECUTION_CYCLE_WARNING_THRESHOLD;
            m_callRecordingTagAttempts = 1;
            m_callRecordingTagWaitInterval = 1000;
            m_collectorServerPort = 5500;
            m_ACDAlarmLevel = 0;
            m_InstrumentationTickLength = 5000;
            m_RTClientBufferSize = 20480;
            m_RTClientMessageProcessPerCycle = 100;
            m_EnterpriseMSMQLinkEnabled = false;
            m_MSMQAlarmQueueSize = 100000;
            m_MSMQPurgeQueueSize = 200000;
            m_LogCallTrackingMiTAIEvents = true;
            m_LifeCycleRealTimeFlushInterval = DEFAULT_LIFECYCLE_INTERVAL;
            m_RealTimeFlushIntervalSeconds = 900;
            m_ConfigServiceConnectionAttempts = 6;
            m_ConfigServiceDelayBetweenConnectionAttempts = 10.0;
            m_InteractiveNodes = null;
            m_snapshotNumberOfSQLWritingThreads = 5;
            m_massTransitSubscriptionTimeout = DEFAULT_MASSTRANSIT_SUBSCRIPTION_TIMEOUT;
        }
    }
}
