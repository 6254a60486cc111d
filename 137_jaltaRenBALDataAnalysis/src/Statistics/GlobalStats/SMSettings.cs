/*
 * Gathers the summary engine's tuning options into one object. The constructor first gives every
 * option a hard-coded default. When asked, it then overwrites most of them from the generated
 * application Settings inside Load, which runs under a static lock, logs each value, replaces a
 * few out-of-range values and finally lists every setting that differs from its declared default.
 * LoadAppSettings always runs last and reads a smaller group of numeric options from appSettings,
 * capping each at a maximum. Some values go into static members of Devices.Global rather than into
 * this instance, so building an instance changes process-wide state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Properties;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats
{
    // jaltaRen.BAL.Settings (a namespace) would otherwise hide the settings class
    using Settings = jaltaRen.BAL.DataAnalysis.Properties.Settings;

    /// <summary>
    /// Instances hold read-mostly option values. Most setters are private or protected, so after
    /// construction only the properties with public setters can change.
    /// </summary>
    public class SMSettings
    {
        #region Fields

        public const string RegistryInstallLocation = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        /// <summary>
        /// 86,400 seconds. It caps both SMDR reorder buffer settings read in LoadAppSettings at one
        /// day.
        /// </summary>
        private const uint SecondsPerDay = 24u * 60u * 60u;
        
        #endregion  Fields

        #region Public Properties

        /// <summary>
        /// Filled only by Load, so it stays false when the instance is built without loading.
        /// </summary>
        public bool PBXStripsLeadingDigitsInSMDRRecords { get; private set; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Delegates with true, so the parameterless form always runs Load before LoadAppSettings.
        /// </summary>
        public SMSettings() : 
            this(true)
        {
        }

        /// <summary>
        /// The order matters: defaults first, then Load's overrides, then appSettings. With false,
        /// every option Load would set keeps the default below. Options that get no default here,
        /// such as IgnoreShortInternalAbandoned or DailyResetTimeOfDay, keep their type's zero
        /// value (false or TimeSpan.Zero).
        /// </summary>
        public SMSettings(bool loadDataFromRegistry)
        {
            // Several defaults here equal the fallbacks Load uses for rejected values (15 and 120
            // for the life-cycle flush settings, 90 for CallLengthInMinutes), so a rejected
            // setting and a skipped Load end up with the same value.
            ModifyTransferDurationsWithACD = false;
            // 5 is also what Load derives when TrunkTransferSuppressOutboundCallsByAgent is false,
            // so the two paths agree.
            TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep = 5;
            TrunkTransferSuppressOutboundCallsByAgent = false;
            // Nothing in this class reads this from configuration; 4 is its only source here.
            MinimumAgentTalkTimeToCredit = 4;
            CallSequencerEnabled = false;
            RoundCallDurationUpToWholeMinutes = false;
            LifeCycleFlushSlidingWindowSizeInMinutes = 15;
            LifeCycleFlushIntervalInMinutes = 120;
            PerformStatAuditing = true;
            RebuildingMccStateMode = false;
            DaysToRebuildMccState = 0;
            ProcessMitaiEvents = true;
            ProcessConferenceRecordsInLifeCycle = false;
            CreditCallDurationForConfernceCallsOnVirtualQueues = false;
            CreditAccountCodeByAgentWhenCallTransferedWithAccountCode = false;
            LogoutClearLinesThreshold = 900;
            LoginClearLinesThreshold = 900;
            

            HandleIVRCallBackAsIncomingACD = true;
            EnableServiceLevelAffectedByTotalTimeInQueue = true;
            SubtractJunkEmailStatsFromCompletedStats = false;
            SubtractJunkSMSStatsFromCompletedStats = false;
            EnableSepcialIPTrunkHandlingForTransferedCalls = false;
            IgnoreIdleRecordIfWorkTimeEventInEffect = false;
            DisableShortAbandonedCreditingWhenGreaterThanInterflow = false;
            // Like MinimumAgentTalkTimeToCredit, this is set only here and never loaded.
            TimeDifferenceWindow = 90;
            CreditOutboundAccountCodesAgainstAgents = true;
            HandleInternalAbandonInLC = false;
            DisableUpdatingCATraceDuringMaintenance = false;
            DisableUpdatingCATraceDuringRealTime = false;
            IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime = false;
            EnforceQueueControl = false;
            CallLengthInMinutes = 90;
            // LoadAppSettings always overwrites this, with the same fallback of 60.
            AuditMissingDevicesIntervalMinutes = 60;
            VoiceStaleCallFlushingTime = 5400;
            MCCEmailStaleCallFlushingTime = -1;
            MCCFaxStaleCallFlushingTime = -1;
            MCCSMSStaleCallFlushingTime = 5400;
            MCCChatStaleCallFlushingTime = -1;
            MCCAuditFrequencyInSeconds = 3600;
            SIPStaleCallFlushingTime = 28800;
            MCCAuditEnabled = false;
            MCCAuditNumberOfActiveItemsToQueryFromSearchStorage = 2000;
            MCCSearchItemAuditThresholdInSeconds = 3600;
            TimeOutOnDeleteInSeconds = 0;
            CreditAgentShiftMKBDNDToAllAssocQueues = false;
            LineUpQueueByPeriodWithQueueByAgentForTransConfCalls = true;
            PulseOutboundClientsOnBackgroundThread = false;
            OutboundMessageQueueWarningThreshold = 500000;
            OutboundMessageQueueCriticalThreshold = 1000000;
            LogSMDRAccountCodeInfiniteLoop = false;
            FinalizeAgentIntervalShiftStats = false;
            LinkRecordsWithCallSequencer = false;
            SmdrRollbackThreshold = 1200;
            IgnoreInternalShortAbandonRecords = false;
            EnableCallIDLinking = false;
            RemoveDuplicateDNISfields = false;
            // This writes a static, so every new instance, even one built with false, resets the
            // process-wide audit period to 60 until Load replaces it.
            Devices.Global.AuditCallsEveryXSeconds = 60;
            TimeDeltaForAuditorRecords = 18000;
            
            
            IgnoreAbandonedHPiQPegs = true;
            LifeCycleTimeCorrectionEnabled = true;

            // Only this step touches Settings.Default and takes the static lock.
            if (loadDataFromRegistry == true)
            {
                Load();
            }
            
            // Runs whether or not Load ran, so appSettings values always win over the constructor
            // defaults.
            LoadAppSettings();
        }

        /// <summary>
        /// Reads each key through GetAppSetting, which falls back to a default when the key is
        /// missing or not a non-negative integer and caps larger numbers at a maximum. The 0-to-1
        /// keys turn into flags: "0" gives false, while "1" or any larger number (capped to 1)
        /// gives true.
        /// </summary>
        void LoadAppSettings()
        {
            // The reorder buffer's default hold time depends on the mode. In on-demand summarize
            // mode it is 1200 seconds, otherwise 60 seconds. An explicit setting replaces either
            // default but is still capped at one day.
            uint flushThreshold = Devices.Global.IsOnDemandSummarizeMode? SmdrReorderBufferReleaseIntervalDayModeOffset: SmdrReorderBufferReleaseIntervalOldestRecordModeOffset;

            // Exact, case-sensitive compare against the current process name, which Process
            // reports without a file extension.
            Devices.Global.RunningInEnterpriseService = Process.GetCurrentProcess().ProcessName.Equals("jaltaRen.Services.EnterpriseServer");

            // Capped at 1440 minutes, one day. There is no lower bound, so "0" is accepted as 0.
            AuditMissingDevicesIntervalMinutes = GetAppSetting("AuditMissingDevicesIntervalMinutes", 60u, 1440u);
            // Example: a missing key in oldest-record mode gives 60; "100000" is capped to 86400.
            SMDRReorderBufferReleaseIntervalInSeconds = GetAppSetting("SMDRReorderBufferReleaseIntervalInSeconds", flushThreshold, SecondsPerDay);
            SMDRReorderBufferReleaseFrequencyInSeconds = GetAppSetting("SMDRReorderBufferReleaseFrequencyInSeconds", SmdrReorderBufferReleaseFrequency, SecondsPerDay);
            // Keeps the release frequency no larger than the hold interval. With frequency 120 and
            // interval 60 the frequency becomes 60; with the defaults 5 and 60 it stays 5. This
            // depends on the interval having been read on the line above.
            SMDRReorderBufferReleaseFrequencyInSeconds = System.Math.Min(SMDRReorderBufferReleaseFrequencyInSeconds, SMDRReorderBufferReleaseIntervalInSeconds);
            // Default 40 minutes, cap 3600 minutes.
            SMDRRecordMatcherExpiryInMinutes = GetAppSetting("SMDRRecordMatcherExpiryInMinutes", 40u, 60u * 60u);
            // "5" is capped to 1 and gives true; "yes" fails to parse and gives the default 0, so
            // false.
            EnableSMDRPreLinking = GetAppSetting("EnableSMDRPreLinking", 0u, 1u) != 0;
            UseDnisFixForPreMCD6 = GetAppSetting("UseDnisFixForPreMCD6", 0u, 1u) != 0;
            PropagateDnisForAllRecords = GetAppSetting("PropagateDnisForAllRecords", 0u, 1u) != 0;
            // The cap of 3600 keeps the uint-to-int conversion in range.
            InlineTraceFilingThrottle = Convert.ToInt32(GetAppSetting("InlineTraceFilingThrottle", 5u, 3600u));
            // The cap of 60 keeps the value within Int16, so Convert.ToInt16 cannot overflow here.
            CallRecordingHuntThreshold = Convert.ToInt16(GetAppSetting("CallRecordingHuntThreshold", 3u, 60u));
            InternalCallSmdrRecordMatchingThresholdInSeconds = GetAppSetting("InternalCallSmdrRecordMatchingThresholdInSeconds", 1u, 60u);
        }

        /// <summary>
        /// A missing key gives null from AppSettings, and uint.TryParse fails on null, negatives
        /// and non-numbers, so all of these return defaultValue. Numbers above maxValue return
        /// maxValue rather than the default. The default itself is not checked against maxValue.
        /// </summary>
        private static uint GetAppSetting(string key, uint defaultValue, uint maxValue)
        {
            uint value;

            if (uint.TryParse(ConfigurationManager.AppSettings[key], out value))
            {
                // Example: maxValue 60 with "75" returns 60; "30" returns 30.
                return (value <= maxValue) ? value : maxValue;
            }

            return defaultValue;
        }

        /// <summary>
        /// Same rule for signed values. Since only the upper end is capped, "-5" with maxValue 10
        /// returns -5.
        /// </summary>
        private static int GetAppSetting(string key, int defaultValue, int maxValue)
        {
            int value;

            if (int.TryParse(ConfigurationManager.AppSettings[key], out value))
            {
                return value <= maxValue ? value : maxValue;
            }

            return defaultValue;
        }
        /// <summary>
        /// Only delegates to WatchConfiguration on the settings instance. The constructor does not
        /// call it, so a caller that wants watching must call it separately.
        /// </summary>
        public void SetupWatcher()
        {
            Settings.Default.WatchConfiguration();
        }
        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Copies each Settings.Default value into this instance, or into Devices.Global, and logs
        /// it. Most values are copied as they are; a few are checked and replaced. If anything
        /// throws, options assigned before the failure keep their loaded values, later ones keep
        /// the constructor defaults, and the outer catch forces two flags to false.
        /// </summary>
        private void Load()
        {
            // The lock is static, so Loads on different instances run one at a time. This matters
            // because Load writes shared Devices.Global members.
            lock (SMSettings.m_LoadLock)
            {
                try
                {
                    Logger.Log(Level.Info, "--------------------------------------------------------------------");
                    Logger.Log(Level.Info, "Load Summary Settings Started");
                    Logger.Log(Level.Info, "--------------------------------------------------------------------");

                    HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered = Settings.Default.HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered;
                    Logger.Log(Level.Info, "Name: HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered Value: " + HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered);

                    CallSequencerEnabled = Settings.Default.CallSequencerEnabled;
                    Logger.Log(Level.Info, "Name: CallSequencerEnabled Value: " + CallSequencerEnabled);

                    IgnoreShortInternalAbandoned = Settings.Default.IgnoreShortInternalAbandoned;
                    Logger.Log(Level.Info, "Name: IgnoreShortInternalAbandoned Value: " + IgnoreShortInternalAbandoned);

                    // Also reset to false by the outer catch if any later read fails.
                    this.CalculateLastACDIdleFromLastACD = Settings.Default.CalculateLastACDIdleFromLastACD;
                    Logger.Log(Level.Info, "Name: CalculateLastACDIdleFromLastACD Value: " + this.CalculateLastACDIdleFromLastACD);

                    IsTransConfExtendedCalculations = Settings.Default.IsTransConfExtendedCalculations;
                    Logger.Log(Level.Info, "Name: IsTransConfExtendedCalculations Value: " + IsTransConfExtendedCalculations);

                    IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk = Settings.Default.IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk;
                    Logger.Log(Level.Info, "Name: IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk Value: " + IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk.ToString());

                    this.CreditOutboundAccountCodesAgainstAgents = Settings.Default.CreditOutboundAccountCodesAgainstAgents;
                    Logger.Log(Level.Info, "Name: CreditOutboundAccountCodesAgainstAgents Value: " + this.CreditOutboundAccountCodesAgainstAgents);


                    this.CreditTransferredACDCallsAsACDForAllTransferredSegments = Settings.Default.CreditTransferredACDCallsAsACDForAllTransferredSegments;
                    Logger.Log(Level.Info, "Name: CreditTransferredACDCallsAsACDForAllTransferredSegments Value: " + this.CreditTransferredACDCallsAsACDForAllTransferredSegments);


                    this.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue = Settings.Default.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue;
                    Logger.Log(Level.Info, "Name: CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue Value: " + this.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue);

                    this.CreditAgentShiftMKBDNDToAllAssocQueues = Settings.Default.CreditAgentShiftMKBDNDToAllAssocQueues;
                    Logger.Log(Level.Info, "Name: CreditAgentShiftMKBDNDToAllAssocQueues Value: " + this.CreditAgentShiftMKBDNDToAllAssocQueues);


                    this.DisableShortAbandonedCreditingWhenGreaterThanInterflow = Settings.Default.DisableShortAbandonedCreditingWhenGreaterThanInterflow;
                    Logger.Log(Level.Info, "Name: DisableShortAbandonedCreditingWhenGreaterThanInterflow Value: " + this.DisableShortAbandonedCreditingWhenGreaterThanInterflow);

                    this.IgnoreIdleRecordIfWorkTimeEventInEffect = Settings.Default.IgnoreIdleRecordIfWorkTimeEventInEffect;
                    Logger.Log(Level.Info, "Name: IgnoreIdleRecordIfWorkTimeEventInEffect Value: " + this.IgnoreIdleRecordIfWorkTimeEventInEffect);


                    this.EnableSepcialIPTrunkHandlingForTransferedCalls = Settings.Default.EnableSepcialIPTrunkHandlingForTransferedCalls;
                    Logger.Log(Level.Info, "Name: EnableSepcialIPTrunkHandlingForTransferedCalls Value: " + this.EnableSepcialIPTrunkHandlingForTransferedCalls);

                    this.SubtractJunkEmailStatsFromCompletedStats = Settings.Default.SubtractJunkEmailStatsFromCompletedStats;
                    Logger.Log(Level.Info, "Name: SubtractJunkEmailStatsFromCompletedStats Value: " + this.SubtractJunkEmailStatsFromCompletedStats);

                    this.SubtractJunkSMSStatsFromCompletedStats = Settings.Default.SubtractJunkSMSStatsFromCompletedStats;
                    Logger.Log(Level.Info, "Name: SubtractJunkSMSStatsFromCompletedStats Value: " + this.SubtractJunkSMSStatsFromCompletedStats);


                    this.EnableServiceLevelAffectedByTotalTimeInQueue = Settings.Default.EnableServiceLevelAffectedByTotalTimeInQueue;
                    Logger.Log(Level.Info, "Name: EnableServiceLevelAffectedByTotalTimeInQueue Value: " + this.EnableServiceLevelAffectedByTotalTimeInQueue);

                    this.HandleIVRCallBackAsIncomingACD = Settings.Default.HandleIVRCallBackAsIncomingACD;
                    Logger.Log(Level.Info, "Name: HandleIVRCallBackAsIncomingACD Value: " + this.HandleIVRCallBackAsIncomingACD);


                    this.CreditAccountCodeByAgentWhenCallTransferedWithAccountCode = Settings.Default.CreditAccountCodeByAgentWhenCallTransferedWithAccountCode;
                    Logger.Log(Level.Info, "Name: CreditAccountCodeByAgentWhenCallTransferedWithAccountCode Value: " + this.CreditAccountCodeByAgentWhenCallTransferedWithAccountCode);

                    
                    // The property name differs in case from the setting it reads,
                    // UseSysIDToLookupDevices.
                    UseSysIdToLookupDevices = Settings.Default.UseSysIDToLookupDevices;
                    Logger.Log(Level.Info, "Name: UseSysIdToLookupDevices Value: " + UseSysIdToLookupDevices);

                    this.PegQueueAnsweredFromAgentSMDR = Settings.Default.PegQueueAnsweredFromAgentSMDR;
                    Logger.Log(Level.Info, "Name: PegQueueAnsweredFromAgentSMDR Value: " + PegQueueAnsweredFromAgentSMDR);

                    this.SmdrRollbackThreshold = Settings.Default.SmdrRollbackThreshold;
                    Logger.Log(Level.Info, "Name: SmdrRollbackThreshold Value: " + SmdrRollbackThreshold);

                    // Reads the same setting as IgnoreShortInternalAbandoned above, so the two
                    // properties carry the same loaded value.
                    this.IgnoreInternalShortAbandonRecords = Settings.Default.IgnoreShortInternalAbandoned;
                    Logger.Log(Level.Info, "Name: IgnoreInternalShortAbandonRecords Value: " + IgnoreInternalShortAbandonRecords);

                    this.DaysToRebuildMccState = Settings.Default.DaysToRebuildMccState;
                    Logger.Log(Level.Info, "Name: DaysToRebuildMccState Value: " + DaysToRebuildMccState);

                    this.TrunkTransferSuppressOutboundCallsByAgent = Settings.Default.TrunkTransferSuppressOutboundCallsByAgent;
                    Logger.Log(Level.Info, "Name: TrunkTransferSuppressOutboundCallsByAgent Value: " +TrunkTransferSuppressOutboundCallsByAgent);

                    this.LinkRecordsWithCallSequencer = Settings.Default.LinkRecordsWithCallSequencer;
                    Logger.Log(Level.Info, "Name: LinkRecordsWithCallSequencer Value: " + LinkRecordsWithCallSequencer);

                    this.LoginClearLinesThreshold = Settings.Default.LoginClearLinesThreshold;
                    Logger.Log(Level.Info,"Name: LoginClearLinesThreshold Value: " + LoginClearLinesThreshold);

                    this.LogoutClearLinesThreshold = Settings.Default.LogoutClearLinesThreshold;
                    Logger.Log(Level.Info,"Name: LogoutClearLinesThreshold Value: " + LogoutClearLinesThreshold);

                    this.ProcessConferenceRecordsInLifeCycle = Settings.Default.ProcessConferenceRecordsInLifeCycle;
                    Logger.Log(Level.Info, "Name: ProcessConferenceRecordsInLifeCycle Value: " + ProcessConferenceRecordsInLifeCycle);

                    this.CreditCallDurationForConfernceCallsOnVirtualQueues = Settings.Default.CreditCallDurationForConfernceCallsOnVirtualQueues;
                    Logger.Log(Level.Info, "Name: CreditCallDurationForConfernceCallsOnVirtualQueues Value: " + this.CreditCallDurationForConfernceCallsOnVirtualQueues);


                    this.EnableLifeCycleHistorical = Settings.Default.EnableLifeCycleHistorical;
                    Logger.Log(Level.Info, "Name: EnableLifeCycleHistorical Value: " + EnableLifeCycleHistorical);


                    // Derived, not read: true gives 1 and false gives 5. It must follow the
                    // assignment of TrunkTransferSuppressOutboundCallsByAgent above, or it would
                    // use the constructor default.
                    this.TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep = TrunkTransferSuppressOutboundCallsByAgent ? 1 : 5;
                    Logger.Log(Level.Info, "Name: TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep Value: " + TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep);

                    this.PBXStripsLeadingDigitsInSMDRRecords = Settings.Default.PBXStripsLeadingDigitsInSMDRRecords;
                    Logger.Log(Level.Info, "Name: PBXStripsLeadingDigitsInSMDRRecords Value: " + PBXStripsLeadingDigitsInSMDRRecords);

                    this.RoundCallDurationUpToWholeMinutes = Settings.Default.RoundCallDurationUpToWholeMinutes;
                    Logger.Log(Level.Info, "Name: RoundCallDurationUpToWholeMinutes Value: " + RoundCallDurationUpToWholeMinutes);

                    this.HandleInternalAbandonInLC = Settings.Default.HandleInternalAbandonInLC;
                    Logger.Log(Level.Info, "Name: HandleInternalAbandonInLC Value: " + HandleInternalAbandonInLC);

                    this.DisableUpdatingCATraceDuringMaintenance = Settings.Default.DisableUpdatingCATraceDuringMaintenance;
                    Logger.Log(Level.Info, "Name: DisableUpdatingCATraceDuringMaintenance Value: " + DisableUpdatingCATraceDuringMaintenance);


                    this.LineUpQueueByPeriodWithQueueByAgentForTransConfCalls = Settings.Default.LineUpQueueByPeriodWithQueueByAgentForTransConfCalls;
                    Logger.Log(Level.Info, "Name: LineUpQueueByPeriodWithQueueByAgentForTransConfCalls Value: " + LineUpQueueByPeriodWithQueueByAgentForTransConfCalls);

                    this.DisableUpdatingCATraceDuringRealTime = Settings.Default.DisableUpdatingCATraceDuringRealTime;
                    Logger.Log(Level.Info, "Name: DisableUpdatingCATraceDuringRealTime Value: " + DisableUpdatingCATraceDuringRealTime);

                    this.IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime = Settings.Default.IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime;
                    Logger.Log(Level.Info, "Name: IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime Value: " + IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime);

                    this.EnforceQueueControl = Settings.Default.EnforceQueueControl;
                    Logger.Log(Level.Info, "Name: EnforceQueueControl Value: " + EnforceQueueControl);

                    this.ModifyTransferDurationsWithACD = Settings.Default.ModifyTransferDurationsWithACD;
                    Logger.Log(Level.Info, "Name: ModifyTransferDurationsWithACD Value: " + ModifyTransferDurationsWithACD);

                    // The six stale-flush times are copied as they are, with no range check.
                    this.VoiceStaleCallFlushingTime = Settings.Default.VoiceStaleCallFlushingTime;
                    Logger.Log(Level.Info, "Name: VoiceStaleCallFlushingTime Value: " + VoiceStaleCallFlushingTime);

                    this.MCCEmailStaleCallFlushingTime = Settings.Default.MCCEmailStaleCallFlushingTime;
                    Logger.Log(Level.Info, "Name: MCCEmailStaleCallFlushingTime Value: " + MCCEmailStaleCallFlushingTime);

                    this.MCCFaxStaleCallFlushingTime = Settings.Default.MCCFaxStaleCallFlushingTime;
                    Logger.Log(Level.Info, "Name: MCCFaxStaleCallFlushingTime Value: " + MCCFaxStaleCallFlushingTime);

                    this.MCCSMSStaleCallFlushingTime = Settings.Default.MCCSMSStaleCallFlushingTime;
                    Logger.Log(Level.Info, "Name: MCCSMSStaleCallFlushingTime Value: " + MCCSMSStaleCallFlushingTime);

                    this.MCCChatStaleCallFlushingTime = Settings.Default.MCCChatStaleCallFlushingTime;
                    Logger.Log(Level.Info, "Name: MCCChatStaleCallFlushingTime Value: " + MCCChatStaleCallFlushingTime);

                    this.SIPStaleCallFlushingTime = Settings.Default.SIPStaleCallFlushingTime;
                    // Uses the format-string overload, unlike most neighbours, which concatenate.
                    Logger.Log(Level.Info, "Name: SIPStaleCallFlushingTime Value: {0}", SIPStaleCallFlushingTime);

                    // Both audit values are assigned before either is logged, so a failure on the
                    // second read leaves the first one loaded but unlogged.
                    this.MCCAuditFrequencyInSeconds = Settings.Default.MCCAuditFrequencyInSeconds;
                    this.MCCSearchItemAuditThresholdInSeconds = Settings.Default.MCCSearchItemAuditThresholdInSeconds;
                    Logger.Log(Level.Info, "Name: MCCSearchItemAuditThresholdInSeconds Value: " + MCCSearchItemAuditThresholdInSeconds);
                    Logger.Log(Level.Info, "Name: MCCAuditFrequencyInSeconds Value: " + MCCAuditFrequencyInSeconds);

                    this.MCCAuditEnabled = Settings.Default.MCCAuditEnabled;
                    Logger.Log(Level.Info, "Name: MCCAuditEnabled Value: " + MCCAuditEnabled);

                    this.MCCAuditNumberOfActiveItemsToQueryFromSearchStorage = Settings.Default.MCCAuditNumberOfActiveItemsToQueryFromSearchStorage;
                    Logger.Log(Level.Info, "Name: MCCAuditNumberOfActiveItemsToQueryFromSearchStorage Value: " + MCCAuditNumberOfActiveItemsToQueryFromSearchStorage);

                    this.ProcessNativeCTIEvents = Settings.Default.ProcessNativeCTIEvents;
                    Logger.Log(Level.Info, "Name: ProcessNativeCTIEvents Value: {0}", ProcessNativeCTIEvents);


                    this.PulseOutboundClientsOnBackgroundThread = Settings.Default.PulseOutboundClientsOnBackgroundThread;
                    Logger.Log(Level.Info, "Name: PulseOutboundClientsOnBackgroundThread Value: " + PulseOutboundClientsOnBackgroundThread);

                    this.OutboundMessageQueueWarningThreshold = Settings.Default.OutboundMessageQueueWarningThreshold;
                    Logger.Log(Level.Info, "Name: OutboundMessageQueueWarningThreshold Value: " + OutboundMessageQueueWarningThreshold);

                    this.OutboundMessageQueueCriticalThreshold = Settings.Default.OutboundMessageQueueCriticalThreshold;
                    Logger.Log(Level.Info, "Name: OutboundMessageQueueCriticalThreshold Value: " + OutboundMessageQueueCriticalThreshold);

                    // Values below 30 are replaced by 120, not raised to 30. For example, 10
                    // becomes 120, while 45 is kept.
                    this.LifeCycleFlushIntervalInMinutes = Settings.Default.LifeCycleFlushIntervalInMinutes;
                    if (this.LifeCycleFlushIntervalInMinutes < 30)
                    {
                        Logger.Log(Level.Warning, "LifeCycleFlushIntervalInMinutesThe mininum value is 30 minutes. Default 120 minutes is used instead.");
                        this.LifeCycleFlushIntervalInMinutes = 120;
                    }
                    Logger.Log(Level.Info, "Name: LifeCycleFlushIntervalInMinutes Value: " + LifeCycleFlushIntervalInMinutes);




                    // Must run after the flush interval has been validated, because the window is
                    // capped by it. With interval 120, a window of 200 becomes 120 with no
                    // warning, 20 is kept, and 0 becomes 15.
                    this.LifeCycleFlushSlidingWindowSizeInMinutes = Settings.Default.LifeCycleFlushSlidingWindowSizeInMinutes;
                    if (this.LifeCycleFlushSlidingWindowSizeInMinutes >= 1)
                    {
                        Logger.Log(Level.Info, "LifeCycleFlushSlidingIntervalInMinutes has been enabled");

                        if (LifeCycleFlushSlidingWindowSizeInMinutes > LifeCycleFlushIntervalInMinutes)
                        {
                            LifeCycleFlushSlidingWindowSizeInMinutes = LifeCycleFlushIntervalInMinutes;
                        }
                    }
                    else
                    {
                        LifeCycleFlushSlidingWindowSizeInMinutes = 15;
                        Logger.Log(Level.Warning, "LifeCycleFlushSlidingIntervalInMinutesThe mininum value is 1 minute. Default 15 minutes is used instead.");
                    }
                    Logger.Log(Level.Info, "Name: LifeCycleFlushSlidingWindowSizeInMinutes Value: " + LifeCycleFlushSlidingWindowSizeInMinutes);

                    this.LifeCycleTimeCorrectionEnabled = Settings.Default.LifeCycleTimeCorrectionEnabled;
                    Logger.Log(Level.Info, "Name: LifeCycleTimeCorrectionEnabled Value: " + LifeCycleTimeCorrectionEnabled);

                    // Negative values are set to 0, so the value is never below zero after a
                    // successful Load.
                    TimeOutOnDeleteInSeconds = Settings.Default.TimeOutOnDeleteInSeconds;
                    if (TimeOutOnDeleteInSeconds <= 0)
                    {
                        Logger.Log(Level.Info, "Setting TimeOutOnDeleteInSeconds Value: 0");
                        TimeOutOnDeleteInSeconds = 0;
                    }
                    Logger.Log(Level.Info, "Name: TimeOutOnDeleteInSeconds Value: " + TimeOutOnDeleteInSeconds);

                    // Same rule as the flush interval: below 30 falls back to 90. For example, 20
                    // becomes 90.
                    this.CallLengthInMinutes = Settings.Default.CallLengthInMinutes;
                    if (this.CallLengthInMinutes < 30)
                    {
                        Logger.Log(Level.Warning, "CallLengthInMinutesThe mininum value is 30 minutes. Default 90 minutes is used instead.");
                        this.CallLengthInMinutes = 90;
                    }
                    Logger.Log(Level.Info, "Name: CallLengthInMinutes Value: " + CallLengthInMinutes);

                    // Only values of 24 hours or more are replaced. For example, 1.02:00:00
                    // becomes 00:00:00, while 23:30:00 is kept.
                    DailyResetTimeOfDay = Settings.Default.DailyResetTimeOfDay;
                    if (DailyResetTimeOfDay >= TimeSpan.FromDays(1))
                    {
                        Logger.Log(Level.Warning, "DailyResetTimeOfDayThe Maximum value is 1 day. Default 0 minutes is used instead.");
                        DailyResetTimeOfDay = TimeSpan.Zero;
                    }
                    Logger.Log(Level.Info, "Name: DailyResetTimeOfDay Value: " + DailyResetTimeOfDay);

                    this.FinalizeAgentIntervalShiftStats = Settings.Default.FinalizeAgentIntervalShiftStats;
                    Logger.Log(Level.Info, "Name: FinalizeAgentIntervalShiftStats Value: " + FinalizeAgentIntervalShiftStats);

                    this.LogSMDRAccountCodeInfiniteLoop = Settings.Default.LogSMDRAccountCodeInfiniteLoop;
                    Logger.Log(Level.Info, "Name: LogSMDRAccountCodeInfiniteLoop Value: " + LogSMDRAccountCodeInfiniteLoop);

                    EnableCallIDLinking = Settings.Default.EnableCallIDLinking;
                    Logger.Log(Level.Info, "Name: EnableCallIDLinking Value: " + EnableCallIDLinking);

                    // This and the next assignment change process-wide static state, not this
                    // instance.
                    Devices.Global.EnableDataAnalyticsKeepFeatureEvents = Settings.Default.EnableDataAnalyticsKeepFeatureEvents;
                    Logger.Log(Level.Info, "Name: EnableDataAnalyticsKeepFeatureEvents Value: " + Devices.Global.EnableDataAnalyticsKeepFeatureEvents);
                    
                    Devices.Global.SortDataAnalyticsEvents = Settings.Default.SortDataAnalyticsEvents;
                    Logger.Log(Level.Info, "Name: SortDataAnalyticsEvents Value: " + Devices.Global.SortDataAnalyticsEvents);

                    SMDRDurationThreshold = Settings.Default.SMDRDurationThreshold;
                    Logger.Log(Level.Info, "Name: SMDRDurationThreshold Value: " + SMDRDurationThreshold);

                    this.TimeDeltaForAuditorRecords = Settings.Default.TimeDeltaForAuditorRecords;
                    Logger.Log(Level.Info, "Name: TimeDeltaForAuditorRecords Value: " + TimeDeltaForAuditorRecords);

                    this.RemoveDuplicateDNISfields = Settings.Default.RemoveDuplicateDNISfields;
                    Logger.Log(Level.Info, "Name: RemoveDuplicateDNISfields Value: " + RemoveDuplicateDNISfields);

                    // 0 is raised to 1; any other loaded value is kept as it is.
                    Devices.Global.AuditCallsEveryXSeconds = Settings.Default.AuditCallsEveryXSeconds;
                    if (Devices.Global.AuditCallsEveryXSeconds == 0)
                    {
                        Devices.Global.AuditCallsEveryXSeconds = 1;
                    }
                    Logger.Log(Level.Info, "Name: AuditCallsEveryXSeconds Value: " + Devices.Global.AuditCallsEveryXSeconds);

                    this.MinSizeInBytesForBackgroundClientThreadLogging = Settings.Default.MinSizeInBytesForBackgroundClientThreadLogging;
                    Logger.Log(Level.Info, "Name: MinSizeInBytesForBackgroundClientThreadLogging Value: " + this.MinSizeInBytesForBackgroundClientThreadLogging);
                    
                    this.IgnoreAbandonedHPiQPegs = Settings.Default.IgnoreAbandonedHPiQPegs;
                    Logger.Log(Level.Info, "Name: IgnoreAbandonedHPiQPegs Value: " + IgnoreAbandonedHPiQPegs);

                    // Only logs the current static value; Load never assigns it.
                    Logger.Log(Level.Info, "Name: EnableDataAnalyticsKeepCallEvents Value: " + Devices.Global.EnableDataAnalyticsKeepCallEvents);

                    // The inner try keeps a failure in this diagnostic listing from reaching the
                    // outer catch, so the settings already loaded and the two flags reset there
                    // are left untouched.
                    try
                    {
                        Logger.Log(Level.Info, "*** BEGIN - Custom Summary Settings Options ***");

                        // PropertyValues supplies the current values and Properties the
                        // definitions that carry DefaultValue. The reads above ensure values have
                        // been loaded before they are listed.
                        var properties = Settings.Default.PropertyValues.Cast<SettingsPropertyValue>().Select(p => p).ToList();
                        var defaultProperties = Settings.Default.Properties.Cast<SettingsProperty>().Select(p => p).ToList();

                        // The banner is chosen by how many values exist, not by how many differ,
                        // so it prints even when every value matches its default.
                        if (properties.Count > 0)
                        {
                            Logger.Log(Level.Info, "*** The following options can significantly affect how the summary credits statistics during summary.***");
                        }
                        else
                        {
                            Logger.Log(Level.Info, "*** There are NO custom summary options enabled.***");
                        }

                        foreach (var lProp in properties)
                        {
                            // Definitions are matched to values by setting name.
                            var lDefaultProp = 
                                defaultProperties
                                    .Where(p => p.Name == lProp.Name)
                                    .FirstOrDefault();

                            // Compares as strings, ignoring case, so a value of "True" matches a
                            // default of "true". A null value or default throws here, and the
                            // catch below then ends the listing after one error log.
                            if(!lProp.PropertyValue.ToString().Equals(lDefaultProp.DefaultValue.ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                Logger.Log(Level.Info,
                                           "{0} = {1} - Default Value = {2} {3}", 
                                           lProp.Name, 
                                           lProp.PropertyValue,
                                           lDefaultProp.DefaultValue,
                                           "WARNING setting is different from default value and may affect statistics.");
                            }                            
                        }

                        Logger.Log(Level.Info, "*** END - Custom Summary Settings End ***");
                    }
                    catch(Exception e)
                    {
                        Logger.Log(Level.Error, "An error occured logging out custom settings. The error was {0}", e);
                    }
                    Logger.Log(Level.Info, "Load Summary Settings Complete");
                }
                catch (Exception ex)
                {
                    
                    // Logs the exception. The two flags are forced false whatever they were loaded
                    // as; all other options keep whatever they had when the failure happened.
                    Logger.Log(Level.Error, "SMSettings - Load {0}", ex);
                    this.HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered = false;
                    this.CalculateLastACDIdleFromLastACD = false;
                }

                // Runs after both success and failure, still inside the lock.
                Logger.Log(Level.Info, "--------------------------------------------------------------------");
                Logger.Log(Level.Info, "Load Summary Settings Completed");
                Logger.Log(Level.Info, "--------------------------------------------------------------------");
            }
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Options loaded by Load take their value from there. Those not read there keep the
        /// constructor defaults, and those not given a default keep their type's zero value.
        /// </summary>
        public bool CallSequencerEnabled { get; protected set; }
        public bool CreditOutboundAccountCodesAgainstAgents { get; private set; }
        public Int32 MinimumAgentTalkTimeToCredit { get; private set; }
        
        public bool TrunkTransferSuppressOutboundCallsByAgent { get; private set; }
        public Int32 TrunkTransferSuppressOutboundCallsByAgentNumberOfLastTXCallsToKeep { get; private set; }

        /// <summary>
        /// Get or set if the call length should be adjusted for calls transferred via ACD
        /// </summary>
        public bool ModifyTransferDurationsWithACD { get; private set; }

        /// <summary>
        /// Get or set if a supervised transfer's wrap-up takes the queue's custom work timer.
        /// </summary>
        public bool SupervisedTransferUsesCustomWorktimer { get; set; }

        /// <summary>
        /// Get or set if a supervised transfer is credited as an internal call.
        /// </summary>
        public bool TreatSupervisedTransferAsInternal { get; set; }
        

        /// <summary>
        /// If true, the short transferred conference durations will be calculated
        /// at the end instead of the start of the call.
        /// </summary>
        public bool IsTransConfExtendedCalculations { get; private set; }

        /// <summary>
        /// Ignore any records for short internally abandoned calls of durations that are
        /// less than CalculateShortInternalAbandonedAfterDuration
        /// </summary>
        public bool IgnoreShortInternalAbandoned { get; protected set;}
        public bool IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk { get; private set; }
        public bool HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered { get; protected set; }
        /// <summary>
        /// This setter is public, so other code can change it after construction. Load's outer
        /// catch also forces it to false on failure.
        /// </summary>
        public bool CalculateLastACDIdleFromLastACD { get; set; }
        public Int32 TimeDifferenceWindow { get; private set; }
        /// <summary>
        /// Virtual, so a subclass can supply its own value in place of the one Load stores.
        /// </summary>
        public virtual bool CreditTransferredACDCallsAsACDForAllTransferredSegments { get; protected set; }
        public bool CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue { get; protected set; }
        public bool CreditAgentShiftMKBDNDToAllAssocQueues { get; protected set; }
        public bool DisableShortAbandonedCreditingWhenGreaterThanInterflow { get; private set; }
        public bool IgnoreIdleRecordIfWorkTimeEventInEffect { get; private set; }
        public bool EnableSepcialIPTrunkHandlingForTransferedCalls { get; private set; }
        public bool SubtractJunkEmailStatsFromCompletedStats { get; private set; }
        public bool SubtractJunkSMSStatsFromCompletedStats { get; private set; }
        public bool EnableServiceLevelAffectedByTotalTimeInQueue { get; private set; }
        public bool HandleIVRCallBackAsIncomingACD { get; private set; }
        public int LoginClearLinesThreshold { get; private set; }
        public int LogoutClearLinesThreshold { get; private set; }
        public bool CreditAccountCodeByAgentWhenCallTransferedWithAccountCode { get; private set; }

        /// <summary>
        /// Get or set if Conferences within Life Cycle should be Processed. 
        /// </summary>
        public bool ProcessConferenceRecordsInLifeCycle { get; set; }

        /// <summary>
        /// Get or set if Call Duration for Conferenced on Virutal Queues should be credited to the Virtual Queue as well as the Agent who started the conference.
        /// </summary>
        public bool CreditCallDurationForConfernceCallsOnVirtualQueues { get; set; }

        /// <summary>
        /// Gets no constructor default, so it stays false unless Load reads it.
        /// </summary>
        public bool EnableLifeCycleHistorical { get; set; }
        public bool ProcessMitaiEvents { get; set; }
        public bool PerformStatAuditing { get; set; }

        /// <summary>
        /// During rebuild mode certain settings are automatically turned off to achieve
        /// optimal speed. These settings are determined during the daily schema optimization.
        /// </summary>
        public bool RebuildingMccStateMode { get; set; }
        public int DaysToRebuildMccState { get; set; }
        public int MCCAuditFrequencyInSeconds { get; set; }
        public int MCCSearchItemAuditThresholdInSeconds { get; set; }
        public bool MCCAuditEnabled { get; set; }
        public int MCCAuditNumberOfActiveItemsToQueryFromSearchStorage { get; set; }
        /// <summary>
        /// After a successful Load this is at least 30.
        /// </summary>
        public int LifeCycleFlushIntervalInMinutes { get; private set; }
        /// <summary>
        /// After a successful Load this is between 1 and LifeCycleFlushIntervalInMinutes.
        /// </summary>
        public int LifeCycleFlushSlidingWindowSizeInMinutes { get; private set; }
        public bool RoundCallDurationUpToWholeMinutes { get; protected set; }
        public int TimeOutOnDeleteInSeconds { get; protected set; }
        public bool HandleInternalAbandonInLC { get; protected set; }
        public bool DisableUpdatingCATraceDuringMaintenance { get; protected set; }
        public int CallLengthInMinutes { get; protected set; }
        public bool LineUpQueueByPeriodWithQueueByAgentForTransConfCalls { get; protected set; }
        public bool DisableUpdatingCATraceDuringRealTime { get; protected set; }
        public bool IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime { get; protected set; }
        public bool EnforceQueueControl { get; set; }
        public TimeSpan DailyResetTimeOfDay { get; private set; }
        public bool LinkRecordsWithCallSequencer { get; protected set; }
        /// <summary>
        /// LoadAppSettings keeps this no larger than SMDRReorderBufferReleaseIntervalInSeconds, but
        /// only at construction. The interval has a public setter and later changes do not re-cap
        /// this value.
        /// </summary>
        public uint SMDRReorderBufferReleaseFrequencyInSeconds { get; protected set; }
        public uint SMDRReorderBufferReleaseIntervalInSeconds { get; set; }
        public uint AuditMissingDevicesIntervalMinutes { get; set; }
        public bool UseDnisFixForPreMCD6 { get; set; }
        public bool PropagateDnisForAllRecords { get; set; }
        public int InlineTraceFilingThrottle { get; set; }

        public uint SMDRRecordMatcherExpiryInMinutes { get; set; }

        public bool EnableSMDRPreLinking { get; set; }

        public short CallRecordingHuntThreshold { get; set; }

        /// <summary>
        /// Between 0 and 60 after construction, defaulting to 1.
        /// </summary>
        public uint InternalCallSmdrRecordMatchingThresholdInSeconds { get; set; }

        public bool UseSysIdToLookupDevices { get; set; }
        public bool PegQueueAnsweredFromAgentSMDR { get; set; }
        /// <summary>
        /// These three constants are the appSettings fallbacks used by LoadAppSettings: a 5-second
        /// release frequency, and a 60-second or 1200-second hold interval depending on the
        /// summarize mode.
        /// </summary>
        const uint SmdrReorderBufferReleaseFrequency = 5; // How often the SmdrReorderBuffer releases mature records for further processing (in seconds).
        const uint SmdrReorderBufferReleaseIntervalOldestRecordModeOffset = 60; // How many seconds SmdrReorderBuffer buffles fresh entries before any are considered mature ready for further processing - oldest record mode
        const uint SmdrReorderBufferReleaseIntervalDayModeOffset = 1200; // How many seconds SmdrReorderBuffer buffles fresh entries before any are considered mature ready for further processing - on demand summarize mode

        /// <summary>
        /// Loaded as it is with no range check; the constructor default is 1200.
        /// </summary>
        public int SmdrRollbackThreshold { get; protected set; }
        public bool IgnoreInternalShortAbandonRecords { get; protected set; }

        #region Stale flush time thresholds

        /// <summary>
        /// Constructor defaults: 5400 for voice and SMS, 28800 for SIP, and -1 for email, fax and
        /// chat. Load replaces all six with the configured values.
        /// </summary>
        public int VoiceStaleCallFlushingTime { get; protected set; }
        public int MCCEmailStaleCallFlushingTime { get; protected set; }
        public int MCCFaxStaleCallFlushingTime { get; protected set; }
        public int MCCSMSStaleCallFlushingTime { get; protected set; }
        public int MCCChatStaleCallFlushingTime { get; protected set; }
        public int SIPStaleCallFlushingTime { get; protected set; }

        #endregion Stale flush time thresholds

        #region Outbound Threading

        public bool ProcessNativeCTIEvents { get; set; }
        public bool PulseOutboundClientsOnBackgroundThread { get; protected set; }
        /// <summary>
        /// Gets no constructor default, so it is 0 unless Load reads it.
        /// </summary>
        public long MinSizeInBytesForBackgroundClientThreadLogging { get; protected set; }
        /// <summary>
        /// Constructor defaults are 500000 for the warning threshold and 1000000 for the critical
        /// one. Load copies both with no check that one is below the other.
        /// </summary>
        public int OutboundMessageQueueWarningThreshold { get; protected set; }
        public int OutboundMessageQueueCriticalThreshold { get; protected set; }

        #endregion

        public bool FinalizeAgentIntervalShiftStats { get; protected set; }
        public bool LogSMDRAccountCodeInfiniteLoop { get; protected set; }
        public bool EnableCallIDLinking { get; protected set; }
        /// <summary>
        /// Gets no constructor default, so it is TimeSpan.Zero unless Load reads it.
        /// </summary>
        public TimeSpan SMDRDurationThreshold { get; private set; }
        public Int32 TimeDeltaForAuditorRecords { get; protected set; }
        public bool RemoveDuplicateDNISfields { get; protected set; }

        /// <summary>
        /// Read from Settings.Default on every access, not cached. Any exception logs a warning and
        /// returns true, and that happens again on each later access.
        /// </summary>
        public bool IsWorktimerPeggedAsUnavailable
        {
            get
            {
                try
                {
                    return Settings.Default.IsWorktimerPeggedAsUnavailable;
                }
                catch
                {
                    Logger.Log(this, Level.Warning, "Could not find properties in app.config for IsWorktimerPeggedAsUnavailable return true as default value");
                    return true;
                }

            }
        }
        /// <summary>
        /// Defaults to true in the constructor. Load replaces it, and it is one of the last values
        /// read there.
        /// </summary>
        public bool IgnoreAbandonedHPiQPegs
        {
            get;
            protected set;
        }
        /// <summary>
        /// Defaults to true in the constructor; the private setter leaves Load as its only other
        /// writer.
        /// </summary>
        public bool LifeCycleTimeCorrectionEnabled
        {
            get;
            private set;
        }
        #endregion Public Properties

        #region Static Fields
        /// <summary>
        /// One lock object for the whole type, shared by every instance's Load.
        /// </summary>
        static readonly object m_LoadLock = new Object();

        #endregion STATIC_FIELDS

    }
}
