using Microsoft.Win32;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats
{
    /// <summary>
    /// Test subclass of SMSettings whose setters let tests flip individual settings; pass an
    /// instance to StatisticGlobal.TestReplace to make it the global settings.
    /// </summary>
    public class TestSMSettings: SMSettings
    {
        /// <summary>
        /// Passes false to the SMSettings base constructor, unlike the parameterless constructor
        /// used for production settings.
        /// </summary>
        public TestSMSettings() : base(false)
        {
            
        }

        public void SetHandleInternalAbandonAcdWithFullDigitsDialedAsAnswered(bool param)
        {
            HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered = param;
        }

        public void SetProcessConferenceRecordsInLifeCycle(bool param)
        {
            ProcessConferenceRecordsInLifeCycle = param;
        }

        public void SetCreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue(bool param)
        {
            CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue = param;
        }

        public void SetCalculateLastACDIdleFromLastACD(bool param)
        {
            CalculateLastACDIdleFromLastACD = param;
        }

        public void SetCallSequencerEnabled(bool param)
        {
            CallSequencerEnabled = param;
        }

        public void SetLineUpQueueByPeriodWithQueueByAgentForTransConfCalls(bool param)
        {
            LineUpQueueByPeriodWithQueueByAgentForTransConfCalls = param;
        }

        public void SetCreditTransferredACDCallsAsACDForAllTransferredSegments(bool param)
        {
            CreditTransferredACDCallsAsACDForAllTransferredSegments = param;
        }
    }

    /// <summary>
    /// Holds the process-wide SMSettings instance that every statistic class reads through
    /// Settings, plus the registry value names for the settings.
    /// </summary>
    public class StatisticGlobal:jaltaRen.BAL.DataAnalysis.Devices.Global
    {
        /// <summary>
        /// Base Key for all ZENVAFEN Global settings
        /// </summary>
        public const string ZENVAFEN_REGISTRY_SUBKEY_BASE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\";

        /// <summary>
        /// Common subKey Key for all ZENVAFEN Commmon Global settings
        /// </summary>
        public const string ZENVAFEN_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        public const long RT_DIRTYCOUNT_INITIAL_VALUE = -1;

        public const string PROCESS_CONFERENCE_RECORDS_IN_LIFE_CYCLE_REG_VALUE_NAME = "ProcessConferenceRecordsInLifeCycle";

        /// <summary>
        /// RegistryValue name for WSM Life Cyle LifeCycle flush interval
        /// </summary>
        public const string LIFE_CYCLE_FLUSH_INTERVAL_IN_MINUTES_REG_VALUE_NAME = "LifeCycleFlushIntervalInMinutes";

        /// <summary>
        /// RegistryValue name for WSM LifeCycle flush sliding window size
        /// </summary>
        public const string LIFE_CYCLE_FLUSH_SLIDING_WINDOW_SIZE_IN_MINUTES_REG_VALUE_NAME = "LifeCycleFlushSlidingIntervalInMinutes";

        /// <summary>
        /// RegistryValue name for WSM Life Cycle HandleInternalAbandonInLC setting
        /// </summary>
        public const string HANDLE_INTERNAL_ABANDON_IN_LC = "HandleInternalAbandonInLC";

        /// <summary>
        /// RegistryValue name for WSM disable CA_Trace in Maintenance mode.
        /// </summary>
        public const string DISABLE_UPDATING_CA_TRACE_DURING_MAINTENANCE = "DisableUpdatingCATraceDuringMaintenance";

        /// <summary>
        /// RegistryValue name for WSM CALL_LENGTH_IN_MINUTES setting
        /// </summary>
        public const string CALL_LENGTH_IN_MINUTES = "CallLengthInMinutes";

        /// <summary>
        /// RegistryValue name for WSM Life Cycle DisableUpdatingCATraceDuringRealTime setting
        /// </summary>
        public const string DISABLE_UPDATING_CA_TRACE_DURING_REAL_TIME = "DisableUpdatingCATraceDuringRealTime";

        /// <summary>
        /// RegistryValue name for WSM Life Cycle IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime setting
        /// </summary>
        public const string IGNORE_PROCESS_CONFERENCE_RECORDS_IN_LIFE_CYCLE_DURING_REAL_TIME = "IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime";

        /// <summary>
        /// RegistryValue name for WSM Life Cycle EnforceQueueControl setting
        /// </summary>
        public const string ENFORCE_QUEUE_CONTROL = "EnforceQueueControl";

        public const string DAILY_RESET_TIME_OF_DAY = "DailyResetTimeOfDay";

        /// <summary>
        /// Static and replaced by assignment, so every reader sees whichever instance was assigned
        /// last; existing references to the old instance are not updated.
        /// </summary>
        protected static SMSettings settings = new SMSettings();

        /// <summary>
        /// The global Statistic settings for production
        /// </summary>
        public static SMSettings Settings
        {
            get { return settings; }
        }
        /// <summary>
        /// Replace the normal settings with test settings
        /// </summary>
        /// <param name="testSettings">TestSMSettings</param>
        public static void TestReplace(TestSMSettings testSettings)
        {
            Logger.Log(Level.Debug, "Replacing registry settings with test settings");
            settings = testSettings;
        }

        /// <summary>
        /// Discards any test settings and builds a fresh SMSettings, reloading values such as the
        /// registry settings.
        /// </summary>
        public static void ForceLoad()
        {
            Logger.Log(Level.Debug, "Loading registry settings");
            settings = new SMSettings();
        }
    }
}
