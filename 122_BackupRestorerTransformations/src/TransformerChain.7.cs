using System;
using System.Data;
using BackupRestorer.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.CallRecording;

namespace BackupRestorer.Transformations;

public partial class TransformerChain : IDataTransformer
{
        /// <summary>
        /// This fills the alarm table of the restored data set with the default alarms, one call
        /// per alarm, all sharing aDefaultScheduleId. Three helpers are used:
        /// CreateExternalDataAlarm takes thresholds, a category and expression text;
        /// CreateMediaServerAlarm takes the same plus a boolean; CreateCounterAlarm takes a counter
        /// path from AlarmIdentifiers.CreateCounterPath, a boolean, a display expression or null, a
        /// ClassifierType and a trailing string.
        /// </summary>
        private void CreateDefaultAlarms(DataSet aTransformedData, Guid aDefaultScheduleId)
        {
            // DataTableCollection's string indexer returns null when no table has this name, so
            // aTransformedData must already contain "tblConfig_Alarm". Otherwise every helper call
            // below receives a null table.
            var lAlarmTable = aTransformedData.Tables["tblConfig_Alarm"];

            // All the alarm creation runs inside one lambda passed to LogWrapCreateDefault with
            // the label "alarms". The calls below therefore share that single wrapper rather than
            // each being wrapped separately.
            LogWrapCreateDefault("alarms", () =>
                                                {
                                                    // The final "String.Empty" argument is the literal
                                                    // text S-t-r-i-n-g-.-E-m-p-t-y, passed inside
                                                    // quotes, not the empty string. It sits in the same
                                                    // position where counter alarms pass display
                                                    // expressions such as "String.Format(...)", so it is
                                                    // stored as expression text. Every external-data and
                                                    // media-server call in this method passes that same
                                                    // literal.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNoUpiqPortsProgrammedOnPbx,
                                                        Resources.NoUpiqPortsProgrammedOnPbxAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.FileSynchonrizationFailure,
                                                        Resources.FileSynchronizationAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // The value 1 is in the first position, unlike the
                                                    // port alarms around it, which use the second.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMissingAudioFile,
                                                        Resources.MissingAudioFile, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortOutOfService,
                                                        Resources.PortOutOfService, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // The three counter levels 1, 5 and 10 rise with the
                                                    // argument position. ThresholdConfig is given only a
                                                    // value here, with no duration or comparison type.
                                                    // This differs from the performance counters further
                                                    // down, which state GreaterThanOrEquals or
                                                    // LessThanOrEquals explicitly.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.VwmPortsOutOfServiceCount,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN VWM General Single Instance", "Out of Service Events Count"), 
                                                        new ThresholdConfig(1), new ThresholdConfig(5), new ThresholdConfig(10), AlarmCategory.VirtualDeviceServers, true, null, ClassifierType.None, "");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmInvalidCallbackDestination,
                                                        Resources.InvalidCallbackDestination, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmWorkflowFailedToExecute,
                                                        Resources.WorkflowFailedToExecute, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // This is the only call in the method that passes a
                                                    // second counter path as the last argument; every
                                                    // other counter alarm passes "". The boolean before
                                                    // the display argument is false here, while the
                                                    // other counter alarms pass true. Only two levels
                                                    // are set, 10 and 30, and the third takes no
                                                    // argument.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.VwmAverageTimeToAnswerSeconds, AlarmIdentifiers.CreateCounterPath("ZENVAFEN VWM Messaging", "Average time to answer"),
                                                        new ThresholdConfig(10), new ThresholdConfig(30), new ThresholdConfig(), AlarmCategory.VirtualDeviceServers, false, null, ClassifierType.None,
                                                        AlarmIdentifiers.CreateCounterPath("Routing Elderix Inbound Calls", "Average time to answer"));

                                                    // The levels rise from 5 to 15 to 100 across the
                                                    // three positions. The category is Site rather than
                                                    // VirtualDeviceServers, even though the path is
                                                    // another "ZENVAFEN" counter.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.ZenvafenMitaiCongestion,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN Mitai", "Mitai congestion errors that occured in the last hour"),
                                                        new ThresholdConfig(5), new ThresholdConfig(15), new ThresholdConfig(100), AlarmCategory.Site, true, null, ClassifierType.None, "");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmaConnection,
                                                        Resources.SmaConnectionLost, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ServiceUnavailable,
                                                        Resources.ServiceUnavailable, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    // Both configured levels use the same value, 85,
                                                    // with GreaterThanOrEquals. They are told apart only
                                                    // by duration: 5 minutes for the first argument and
                                                    // 10 minutes for the second. "_Total" selects the
                                                    // aggregate processor instance, so this alarm uses
                                                    // ClassifierType.None rather than Instance.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.HighCpuUsageWithUnits,
                                                        AlarmIdentifiers.CreateCounterPath("Processor", "% Processor Time", "_Total"), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(5), ThresholdType.GreaterThanOrEquals), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(10), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(), AlarmCategory.ServerPerformance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // This comparison is LessThanOrEquals, so the values
                                                    // fall as the levels rise: 250, then 100, then 50
                                                    // available megabytes, each held for 10 minutes.
                                                    // Reordering these three arguments would make a less
                                                    // severe level fire at a lower free-memory value
                                                    // than a more severe one.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.LowAvailableMemoryMegabytes,
                                                        AlarmIdentifiers.CreateCounterPath("Memory", "Available MBytes"), 
                                                        new ThresholdConfig(250, TimeSpan.FromMinutes(10), ThresholdType.LessThanOrEquals), 
                                                        new ThresholdConfig(100, TimeSpan.FromMinutes(10), ThresholdType.LessThanOrEquals),
                                                        new ThresholdConfig(50, TimeSpan.FromMinutes(10), ThresholdType.LessThanOrEquals), 
                                                        AlarmCategory.ServerPerformance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // The levels rise from 5 to 20 to 50 failed items,
                                                    // with no duration or comparison type given.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.MccFailedFolderCounter,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN MCC Fail Count", "Email or Chat FailedRoute Count"), 
                                                        new ThresholdConfig(5), new ThresholdConfig(20), new ThresholdConfig(50),
                                                        AlarmCategory.Site, true, null, ClassifierType.None, "");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmBadAudioFile,
                                                        Resources.VwmBadAudioFile, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortInDnd,
                                                        Resources.VwmPortInDnd, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortNotAnswering,
                                                        Resources.VwmPortNotAnswering, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmUpiqPortDeprived,
                                                        Resources.VwmInsufficientUpiqPorts, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMiaudioError,
                                                        Resources.VwmMiaudioError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmCallbackRequestFailureOnSave,
                                                        Resources.VwmCallbackRequestFailureOnSave, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.Maintenance,
                                                        Resources.Maintenance, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    // The value 1 is in the third position. It is one of
                                                    // the few external-data alarms to use that position;
                                                    // the others are the ports-over-licensed, missing
                                                    // callflow device, routing database, concurrent
                                                    // calls and thread crash alarms.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataFilingIoProblem,
                                                        Resources.DataFilingIoProblem, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.IisProblem,
                                                        Resources.IisProblem, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MsmqProblem,
                                                        Resources.MsmqProblem, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.WindowsSearchServiceDown,
                                                        Resources.WindowsSearchServiceDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SqlProblem,
                                                        Resources.SqlProblem, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.LicenseViolation,
                                                        Resources.LicenseViolation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Licensing, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.LowDiskSpace,
                                                        Resources.LowDiskSpace, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    // Media-server alarms take one more boolean than
                                                    // external-data alarms, placed just before the
                                                    // expression text. Every media-server call here
                                                    // passes true except the missing devices and
                                                    // extension outbound call activity alarms, which
                                                    // pass false.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidConfiguration,
                                                        Resources.InvalidConfiguration, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerOffline,
                                                        Resources.MediaServerOffline, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.ComputerTelephoneInterface, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerDataTimeoutConfiguration,
                                                        Resources.MediaServerDataTimeoutConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PbxToPcTimeDrift,
                                                        Resources.PbxToPcTimeDrift, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    // ThresholdConfig(1, TimeSpan.FromSeconds(90)) adds
                                                    // a 90-second duration to the first-position value.
                                                    // The data link alarm below uses the same 90 seconds
                                                    // but in the third position. Both get a duration,
                                                    // unlike most media-server alarms, which pass only
                                                    // the value 1.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataCollection,
                                                        Resources.DataCollection, new ThresholdConfig(1, TimeSpan.FromSeconds(90)), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.ComputerVoiceInterface, true, "String.Empty");

                                                    // This has the same 90-second duration as the data
                                                    // collection alarm, but the value is in the third
                                                    // position.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataLink,
                                                        Resources.DataLink, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1, TimeSpan.FromSeconds(90)),
                                                        AlarmCategory.ComputerVoiceInterface, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.OAILinkDown,
                                                        Resources.OAILinkDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ComputerVoiceInterface, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.QueueControl,
                                                        Resources.QueueControlAlarm, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmCallsForwarded,
                                                        Resources.VwmCallsForwarded, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, true, "String.Empty");

                                                    // The thresholds are raw byte counts, while the
                                                    // display expression shows megabytes. Worked values:
                                                    // 1.5 * 1024 * 1024 * 1000 = 1,572,864,000; 2 * 1024
                                                    // * 1024 * 1000.0 = 2,097,152,000; 2.5 * 1024 * 1024
                                                    // * 1000 = 2,621,440,000. The multiplier is 1000,
                                                    // not 1024, so after the display expression divides
                                                    // by 1024 twice, the three levels read as 1500MB,
                                                    // 2000MB and 2500MB rather than 1.5, 2 and 2.5
                                                    // binary gigabytes.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.ServiceHighMemoryBytes,
                                                        AlarmIdentifiers.CreateCounterPath("Process", "Private Bytes", "{0}"), 
                                                        new ThresholdConfig(1.5 * 1024 * 1024 * 1000, TimeSpan.FromMinutes(5), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(2 * 1024 * 1024 * 1000.0, TimeSpan.FromMinutes(10), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(2.5 * 1024 * 1024 * 1000, TimeSpan.FromMinutes(10), ThresholdType.GreaterThanOrEquals),
                                                        AlarmCategory.ServerPerformance, true, "String.Format(\"{{0:0}}MB\", {0} / 1024 / 1024)", ClassifierType.Instance, "");

                                                    // This uses the same per-instance pattern as the
                                                    // private bytes alarm: the "{0}" instance
                                                    // placeholder together with ClassifierType.Instance.
                                                    // The first two levels are both 85 and differ only
                                                    // in duration (5 minutes against 10 minutes), so the
                                                    // level reached depends on how long the value stays
                                                    // at or above 85. The third level takes no argument.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.ServiceHighCpuWithUnits,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN Derived Process", "% Normalized Processor Time", "{0}"), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(5), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(10), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(), AlarmCategory.ServerPerformance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.Instance, "");

                                                    // TimeSpan.FromHours(2) is a duration of 2 hours on
                                                    // the first-position value, with the comparison
                                                    // stated explicitly as GreaterThanOrEquals. It is
                                                    // the only external-data alarm here that names a
                                                    // comparison type.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ClientVersion,
                                                        Resources.ClientVersionAlarm, new ThresholdConfig(1, TimeSpan.FromHours(2), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(), new ThresholdConfig(), AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortsOverLicensed,
                                                        Resources.VwmPortsOverLicensed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNotLicensedForWebCallbacks,
                                                        Resources.VwmNotLicensedForWebCallbacks, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AudioDriverNotFound,
                                                        Resources.AudioDriverNotFound, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMissingCallflowDevice,
                                                        Resources.VwmMissingCallflowDevice, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmAbandonCallbackNoANI,
                                                        Resources.VwmAbandonCallbackNoANI, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // The second position carries a 90-second duration,
                                                    // TimeSpan.FromSeconds(90), which matches the data
                                                    // collection and data link media-server alarms.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAILinkDown,
                                                        Resources.MiTAILinkDown, new ThresholdConfig(), new ThresholdConfig(1, TimeSpan.FromSeconds(90)), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAiInitFailed,
                                                        Resources.MiTAiInitFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAIHotRestartTriggered,
                                                        Resources.MiTAIHotRestartTriggered, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // Each of the three disk alarms uses
                                                    // LessThanOrEquals with falling percentages of 20,
                                                    // 10 and 5. TimeSpan.FromMinutes(0) is a zero
                                                    // duration, so the level applies as soon as a sample
                                                    // is at or below the value rather than after it has
                                                    // persisted. The same triple is repeated for the OS
                                                    // and SQL drives, and all three must be kept in step
                                                    // by hand.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.ZENVAFENDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","ZENVAFEN Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), AlarmCategory.ServerPerformance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // These are the same thresholds as the
                                                    // installed-drive alarm above, read from a different
                                                    // counter under the same "ZENVAFEN Disk Space" category.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.OSDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","OS Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), AlarmCategory.ServerPerformance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // These are the same thresholds again, for the SQL
                                                    // installed drive.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.SQLDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","SQL Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LessThanOrEquals), AlarmCategory.ServerPerformance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ListenerOffline,
                                                        Resources.ListenerOffline, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ComputerTelephoneInterface, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ResiliencyInEffect,
                                                        Resources.ResiliencyInEffect, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SipDiskAlarm,
                                                        Resources.SIPDiskSpace, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Server, true, "String.Empty");

                                                    // This media-server-themed identifier is created
                                                    // through CreateExternalDataAlarm, not
                                                    // CreateMediaServerAlarm, so it takes no extra
                                                    // boolean argument. The same applies to the initial
                                                    // sync alarm below.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerDuplicateSystemIDInCluster,
                                                        Resources.DuplicateSystemIDWithinCluster, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerInitialSyncNotDone,
                                                        Resources.MediaServerSyncNotDone, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AgentWorktimerShorterThanQueue,
                                                        Resources.AgentWorktimerShorterThanQueue, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    // The comparison is GreaterThanOrEquals, so here the
                                                    // values rise with the levels: 60, 150 and 300. Each
                                                    // has a duration of new TimeSpan(0, 1, 0), which is
                                                    // one minute (hours, minutes, seconds). The display
                                                    // argument is null rather than a format expression,
                                                    // unlike the disk and memory counters.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Resources.ACDTimeDrift, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Enterprise Server", "ACDTimeDrift"),
                                                        new ThresholdConfig(60, new TimeSpan(0, 1, 0), ThresholdType.GreaterThanOrEquals), new ThresholdConfig(150, new TimeSpan(0, 1, 0), ThresholdType.GreaterThanOrEquals),
                                                        new ThresholdConfig(300, new TimeSpan(0, 1, 0), ThresholdType.GreaterThanOrEquals), AlarmCategory.ComputerVoiceInterface, true, null, ClassifierType.None, "");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRTimeRollback,
                                                        Resources.SMDRTimeRollback, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ComputerVoiceInterface, true, "String.Empty");

                                                    // The boolean is false here, one of only two
                                                    // media-server alarms that pass false.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MissingDevices,
                                                        Resources.MissingDevices, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, false, "String.Empty");

                                                    // From here through the carrier-plan and hot-desking
                                                    // alarms, every media-server alarm uses the same
                                                    // shape: the value 1 in the first position, the
                                                    // Database category and true. A new alarm of this
                                                    // group should follow that pattern unless it is
                                                    // meant to differ.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.HistoricalAgentActivity,
                                                        Resources.HistoricalAgentActivity, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SysIDConfigMismatch,
                                                        Resources.SysIDConfigMismatch, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled,
                                                        Resources.IgnoreSecondLineNotEnabledagent, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.Monitor24HourCallCentre,
                                                        Resources.Monitor24HourCallCentre, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    // The boolean is false here, as it is for the
                                                    // missing devices alarm above.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorExtensionOutboundCallActivity,
                                                        Resources.MonitorExtensionOutboundCallActivity, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, false, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CallControlAllowed,
                                                        Resources.CallControlAllowed, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorAllowed,
                                                        Resources.MonitorAllowed, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MessageWaiting, 
                                                        Resources.MessageWaiting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DoNotDisturb,
                                                        Resources.DoNotDisturb, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PublicNetworkAccessViaDpnss,
                                                        Resources.PublicNetworkAccessViaDpnss, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RecordedAnnouncementDevice,
                                                        Resources.RecordedAnnouncementDevice, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRExternal,
                                                        Resources.SMDRExternal, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRInternal,
                                                        Resources.SMDRInternal, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SuppressSimulatedCallConnectMessageAfterIsdnProgress,
                                                        Resources.SuppressSimulatedCallConnectMessageAfterIsdnProgress, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACD2000LastLogOn,
                                                        Resources.ACD2000LastLogOn, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACDMakeBusyWalkAway,
                                                        Resources.ACDMakeBusyWalkAway, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACDRealTimeEvents,
                                                        Resources.ACDRealTimeEvents, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ExtendedDigitLength,
                                                        Resources.ExtendedDigitLength, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.McdReportTransfers,
                                                        Resources.McdReportTransfers, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.NetworkFormat,
                                                        Resources.NetworkFormat, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportAccountCodes,
                                                        Resources.ReportAccountCodes, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportIncomingCalls,
                                                        Resources.ReportIncomingCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportInternalCalls,
                                                        Resources.ReportInternalCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportMeterPulses,
                                                        Resources.ReportMeterPulses, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportOutgoingCalls,
                                                        Resources.ReportOutgoingCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRMeterUnitPerStation,
                                                        Resources.SMDRMeterUnitPerStation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrRecordTransfer,
                                                        Resources.SmdrRecordTransfer, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SystemIdentification,
                                                        Resources.SystemIdentification, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TimeChangeReporting,
                                                        Resources.TimeChangeReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TwentyFourHourTimeReporting,
                                                        Resources.TwentyFourHourTimeReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.NumberDeliveryReporting,
                                                        Resources.NumberDeliveryReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ExtendedTimeToAnswer,
                                                        Resources.ExtendedTimeToAnswer, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StandardizedNetworkOli,
                                                        Resources.StandardizedNetworkOli, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StandardizedCallIdFormat, 
                                                        Resources.StandardizedCallIdFormat, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportInternalUnansweredCalls,
                                                        Resources.ReportInternalUnansweredCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrExtendedReportingLevel1,
                                                        Resources.SmdrExtendedReportingLevel1, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrExtendedReportingLevel2,
                                                        Resources.SmdrExtendedReportingLevel2, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportAttendantName,
                                                        Resources.ReportAttendantName, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AccountCodeReportingForInternalCalls,
                                                        Resources.AccountCodeReportingForInternalCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PathReportingForInternalAcd2Calls,
                                                        Resources.PathReportingForInternalAcd2Calls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RealTimeEventsEnabledAgentGroup,
                                                        Resources.RealTimeEventsEnabledAgentGroup, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RealTimeEventsEnabledVoiceQueue,
                                                        Resources.RealTimeEventsEnabledVoiceQueue, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorAgentRingStateNotEnabled,
                                                        Resources.MonitorAgentRingStateNotEnabled, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.WarningNoCarrierPlanAssociation,
                                                        Resources.WarningNoCarrierPlanAssociation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AgentProgrammedAsExtension,
                                                        Resources.AgentProgrammedAsExtension, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorHotDeskingConfig,
                                                        Resources.MonitorHotDeskingConfig, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Database, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RouterTransferInvalidDestination,
                                                        Resources.RouterInvalidTransferDestination, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StorageServiceNotPolling,
                                                        Resources.StorageServiceNotPolling, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.EmailsInFailedFolder,
                                                        Resources.EmailsInFailedFolder, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder,
                                                        Resources.UnableToMoveEmailsToProcesssedFolder, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.OutboxEmailsWithExceededRetries,
                                                        Resources.OutboxEmailsWithExceededRetries, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    // This is also created as an external-data alarm
                                                    // despite its media-server name. It therefore has no
                                                    // boolean argument.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerSyncFailure,
                                                        Resources.MediaServerSyncFailure, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ZenvafenRoutingDbNotConnected,
                                                        Resources.ZenvafenRoutingDbNotConnected, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ConcurrentCallsExceeed,
                                                        Resources.ConcurrentCallsExceeed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CloudlinkProxyUnavailable,
                                                        Resources.CloudlinkProxyUnavailable, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CloudlinkClientLoginFailed,
                                                        Resources.CloudlinkClientLoginFailed, new ThresholdConfig(), new ThresholdConfig(1),new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.FailedToSaveSmsConfigurationLocally,
                                                        Resources.FailedToSaveSmsConfigurationLocally, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmsConnectionCreation,
                                                        Resources.SmsConnectionCreationError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidSmsConnectionConfiguration,
                                                        Resources.InvalidSmsConnectionConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidSmsServiceConfiguration,
                                                        Resources.InvalidSmsServiceConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmsConnectionNotPolling,
                                                        Resources.SmsConnectionNotPolling, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TtsPlaybackError,
                                                        Resources.TtsPlaybackError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MrcpInitializationError,
                                                        Resources.MrcpInitializationError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SpeechRecognitionRequestFailed,
                                                        Resources.SpeechRecognitionRequestFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UpdateValidationMismatch,
                                                        Resources.UpdateValidationMismatch, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StoragePathNotAccessibleToStorageService,
                                                        Resources.StoragePathNotAccessibleToStorageService, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StoragePathNotAccessibleToMCCWa,
                                                        Resources.StoragePathNotAccessibleToMCCWa, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, true, "String.Empty");
                                                    
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UnableToConnectToMassTransit,
                                                        Resources.UnableToConnectToMassTransit, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ComputerTelephoneInterface, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ElasticsearchServiceDown,
                                                        Resources.ElasticsearchServiceDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Server, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StartMitaiMonitorFailed,
                                                        Resources.StartMitaiMonitorFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MessageQueueOfRealTimeClientOverflowed,
                                                        Resources.MessageQueueOfRealTimeClientOverflowed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ComputerTelephoneInterface, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ClientManagmentThreadCrashed,
                                                        Resources.ClientManagmentThreadCrashed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.ComputerTelephoneInterface, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.BlockedVoiceLogin,
                                                        Resources.BlockedVoiceLogin, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.BlockedMultimediaLogin,
                                                        Resources.BlockedMultimediaLogin, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Site, "String.Empty");

                                                    // This matches the UPiQ "no ports programmed" alarm
                                                    // at the top of the list, with the value 1 in the
                                                    // same second position.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx,
                                                        Resources.NoHPiQPortsProgrammedOnPbxAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.VirtualDeviceServers, "String.Empty");

                                                    // This is the last call in the list and follows the
                                                    // same first-position pattern as the UPiQ port
                                                    // deprived alarm above. Its category and expression
                                                    // text are on one line, unlike the other calls.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmHPiQPortDeprived,
                                                        Resources.VwmInsufficientHPiQPorts, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), AlarmCategory.VirtualDeviceServers, "String.Empty");
                                                }
                                            );
        }
}
