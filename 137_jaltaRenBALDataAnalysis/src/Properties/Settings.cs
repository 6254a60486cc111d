// Written for this build: the settings class of BAL data analysis (the designer file is not in
// the tree). The settings are those its callers read, with the defaults that SMSettings falls back
// on (or that the callers' comments give), else the type's plain default. Values come from the
// application's config through the shared GlobalApplicationSettingsProvider.
using System;
using System.Configuration;
using jaltaRen.Framework.Common.Configuration;

namespace jaltaRen.BAL.DataAnalysis.Properties
{
    [SettingsProvider(typeof(GlobalApplicationSettingsProvider))]
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Raised when a setting changes (WatchConfiguration reloads them on a change).</summary>
        public event EventHandler<EventArgs> AppSettingsChanged;

        public Settings()
        {
            PropertyChanged += (aSender, aArgs) => AppSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool AccountCodeGroupedByActivityPeriod
        {
            get { return (bool)this["AccountCodeGroupedByActivityPeriod"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("60")]
        public int AuditCallsEveryXSeconds
        {
            get { return (int)this["AuditCallsEveryXSeconds"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("00:05:00")]
        public System.TimeSpan BlockedLoginAlarmTime
        {
            get { return (System.TimeSpan)this["BlockedLoginAlarmTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string CDR_ClassCode_NoteTimeStampFormat
        {
            get { return (string)this["CDR_ClassCode_NoteTimeStampFormat"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CalculateLastACDIdleFromLastACD
        {
            get { return (bool)this["CalculateLastACDIdleFromLastACD"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("90")]
        public int CallLengthInMinutes
        {
            get { return (int)this["CallLengthInMinutes"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CallSequencerEnabled
        {
            get { return (bool)this["CallSequencerEnabled"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CreditAccountCodeByAgentWhenCallTransferedWithAccountCode
        {
            get { return (bool)this["CreditAccountCodeByAgentWhenCallTransferedWithAccountCode"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CreditAgentShiftMKBDNDToAllAssocQueues
        {
            get { return (bool)this["CreditAgentShiftMKBDNDToAllAssocQueues"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CreditCallDurationForConfernceCallsOnVirtualQueues
        {
            get { return (bool)this["CreditCallDurationForConfernceCallsOnVirtualQueues"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool CreditOutboundAccountCodesAgainstAgents
        {
            get { return (bool)this["CreditOutboundAccountCodesAgainstAgents"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue
        {
            get { return (bool)this["CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool CreditTransferredACDCallsAsACDForAllTransferredSegments
        {
            get { return (bool)this["CreditTransferredACDCallsAsACDForAllTransferredSegments"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("00:00:00")]
        public System.TimeSpan DailyResetTimeOfDay
        {
            get { return (System.TimeSpan)this["DailyResetTimeOfDay"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int DaysToRebuildMccState
        {
            get { return (int)this["DaysToRebuildMccState"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisableShortAbandonedCreditingWhenGreaterThanInterflow
        {
            get { return (bool)this["DisableShortAbandonedCreditingWhenGreaterThanInterflow"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisableUpdatingCATraceDuringMaintenance
        {
            get { return (bool)this["DisableUpdatingCATraceDuringMaintenance"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DisableUpdatingCATraceDuringRealTime
        {
            get { return (bool)this["DisableUpdatingCATraceDuringRealTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableCallIDLinking
        {
            get { return (bool)this["EnableCallIDLinking"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int EnableCallObjectsCleanUpAfterXsec
        {
            get { return (int)this["EnableCallObjectsCleanUpAfterXsec"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableDataAnalyticsKeepFeatureEvents
        {
            get { return (bool)this["EnableDataAnalyticsKeepFeatureEvents"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableLifeCycleHistorical
        {
            get { return (bool)this["EnableLifeCycleHistorical"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableLinkerTraceInfoLogging
        {
            get { return (bool)this["EnableLinkerTraceInfoLogging"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnableSepcialIPTrunkHandlingForTransferedCalls
        {
            get { return (bool)this["EnableSepcialIPTrunkHandlingForTransferedCalls"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool EnableServiceLevelAffectedByTotalTimeInQueue
        {
            get { return (bool)this["EnableServiceLevelAffectedByTotalTimeInQueue"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int EndCallThreshold
        {
            get { return (int)this["EndCallThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EnforceQueueControl
        {
            get { return (bool)this["EnforceQueueControl"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool FinalizeAgentIntervalShiftStats
        {
            get { return (bool)this["FinalizeAgentIntervalShiftStats"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool HandleIVRCallBackAsIncomingACD
        {
            get { return (bool)this["HandleIVRCallBackAsIncomingACD"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered
        {
            get { return (bool)this["HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool HandleInternalAbandonInLC
        {
            get { return (bool)this["HandleInternalAbandonInLC"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool IgnoreAbandonedHPiQPegs
        {
            get { return (bool)this["IgnoreAbandonedHPiQPegs"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreIdleRecordIfWorkTimeEventInEffect
        {
            get { return (bool)this["IgnoreIdleRecordIfWorkTimeEventInEffect"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime
        {
            get { return (bool)this["IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk
        {
            get { return (bool)this["IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreShortInternalAbandoned
        {
            get { return (bool)this["IgnoreShortInternalAbandoned"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool IsTransConfExtendedCalculations
        {
            get { return (bool)this["IsTransConfExtendedCalculations"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool IsWorktimerPeggedAsUnavailable
        {
            get { return (bool)this["IsWorktimerPeggedAsUnavailable"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int JitterMillisecondsAllowed
        {
            get { return (int)this["JitterMillisecondsAllowed"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int JitterMillisecondsWarning
        {
            get { return (int)this["JitterMillisecondsWarning"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("120")]
        public int LifeCycleFlushIntervalInMinutes
        {
            get { return (int)this["LifeCycleFlushIntervalInMinutes"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("15")]
        public int LifeCycleFlushSlidingWindowSizeInMinutes
        {
            get { return (int)this["LifeCycleFlushSlidingWindowSizeInMinutes"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool LifeCycleTimeCorrectionEnabled
        {
            get { return (bool)this["LifeCycleTimeCorrectionEnabled"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool LineUpQueueByPeriodWithQueueByAgentForTransConfCalls
        {
            get { return (bool)this["LineUpQueueByPeriodWithQueueByAgentForTransConfCalls"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool LinkRecordsWithCallSequencer
        {
            get { return (bool)this["LinkRecordsWithCallSequencer"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool LogCallInfoMgrRecordProcessingVerbosely
        {
            get { return (bool)this["LogCallInfoMgrRecordProcessingVerbosely"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool LogSMDRAccountCodeInfiniteLoop
        {
            get { return (bool)this["LogSMDRAccountCodeInfiniteLoop"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("900")]
        public int LoginClearLinesThreshold
        {
            get { return (int)this["LoginClearLinesThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("900")]
        public int LogoutClearLinesThreshold
        {
            get { return (int)this["LogoutClearLinesThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool MCCAuditEnabled
        {
            get { return (bool)this["MCCAuditEnabled"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("3600")]
        public int MCCAuditFrequencyInSeconds
        {
            get { return (int)this["MCCAuditFrequencyInSeconds"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("2000")]
        public int MCCAuditNumberOfActiveItemsToQueryFromSearchStorage
        {
            get { return (int)this["MCCAuditNumberOfActiveItemsToQueryFromSearchStorage"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("-1")]
        public int MCCChatStaleCallFlushingTime
        {
            get { return (int)this["MCCChatStaleCallFlushingTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("-1")]
        public int MCCEmailStaleCallFlushingTime
        {
            get { return (int)this["MCCEmailStaleCallFlushingTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("-1")]
        public int MCCFaxStaleCallFlushingTime
        {
            get { return (int)this["MCCFaxStaleCallFlushingTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("5400")]
        public int MCCSMSStaleCallFlushingTime
        {
            get { return (int)this["MCCSMSStaleCallFlushingTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("3600")]
        public int MCCSearchItemAuditThresholdInSeconds
        {
            get { return (int)this["MCCSearchItemAuditThresholdInSeconds"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("50")]
        public int MaxBufferedSmdrRecordsPerCallThreshold
        {
            get { return (int)this["MaxBufferedSmdrRecordsPerCallThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public long MinSizeInBytesForBackgroundClientThreadLogging
        {
            get { return (long)this["MinSizeInBytesForBackgroundClientThreadLogging"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ModifyTransferDurationsWithACD
        {
            get { return (bool)this["ModifyTransferDurationsWithACD"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("1000000")]
        public int OutboundMessageQueueCriticalThreshold
        {
            get { return (int)this["OutboundMessageQueueCriticalThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("500000")]
        public int OutboundMessageQueueWarningThreshold
        {
            get { return (int)this["OutboundMessageQueueWarningThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool PBXStripsLeadingDigitsInSMDRRecords
        {
            get { return (bool)this["PBXStripsLeadingDigitsInSMDRRecords"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool PegQueueAnsweredFromAgentSMDR
        {
            get { return (bool)this["PegQueueAnsweredFromAgentSMDR"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public int PendingRingingTimeout
        {
            get { return (int)this["PendingRingingTimeout"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ProcessConferenceRecordsInLifeCycle
        {
            get { return (bool)this["ProcessConferenceRecordsInLifeCycle"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ProcessNativeCTIEvents
        {
            get { return (bool)this["ProcessNativeCTIEvents"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool PulseOutboundClientsOnBackgroundThread
        {
            get { return (bool)this["PulseOutboundClientsOnBackgroundThread"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RemoveDuplicateDNISfields
        {
            get { return (bool)this["RemoveDuplicateDNISfields"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool RoundCallDurationUpToWholeMinutes
        {
            get { return (bool)this["RoundCallDurationUpToWholeMinutes"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("28800")]
        public int SIPStaleCallFlushingTime
        {
            get { return (int)this["SIPStaleCallFlushingTime"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("00:00:00")]
        public System.TimeSpan SMDRDurationThreshold
        {
            get { return (System.TimeSpan)this["SMDRDurationThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int ShortOutThresholdSeconds
        {
            get { return (int)this["ShortOutThresholdSeconds"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("1200")]
        public int SmdrRollbackThreshold
        {
            get { return (int)this["SmdrRollbackThreshold"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SortDataAnalyticsEvents
        {
            get { return (bool)this["SortDataAnalyticsEvents"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string StripsLeadingDigitsExternalCalls
        {
            get { return (string)this["StripsLeadingDigitsExternalCalls"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SubtractJunkEmailStatsFromCompletedStats
        {
            get { return (bool)this["SubtractJunkEmailStatsFromCompletedStats"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SubtractJunkSMSStatsFromCompletedStats
        {
            get { return (bool)this["SubtractJunkSMSStatsFromCompletedStats"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("18000")]
        public int TimeDeltaForAuditorRecords
        {
            get { return (int)this["TimeDeltaForAuditorRecords"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int TimeOutOnDeleteInSeconds
        {
            get { return (int)this["TimeOutOnDeleteInSeconds"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool TrunkTransferSuppressOutboundCallsByAgent
        {
            get { return (bool)this["TrunkTransferSuppressOutboundCallsByAgent"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool UpdateDeviceNameFromPBX
        {
            get { return (bool)this["UpdateDeviceNameFromPBX"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool UseSysIDToLookupDevices
        {
            get { return (bool)this["UseSysIDToLookupDevices"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("5400")]
        public int VoiceStaleCallFlushingTime
        {
            get { return (int)this["VoiceStaleCallFlushingTime"]; }
        }
    }
}
