/*
 * Fills the alarm table of a transformed configuration DataSet with a fixed list of alarm
 * definitions, all tied to the one schedule id the caller passes in. The method looks the table up
 * once, then hands a single delegate to LogWrapCreateDefault under the label "alarms". Inside that
 * delegate, each alarm is one call to one of three helpers. CreateExternalDataAlarm takes an
 * identifier, CreateCounterAlarm takes a counter path built by AlarmIdentifiers.CreateCounterPath,
 * and CreateMediaServerAlarm adds a bool. Every call shares the captured table and schedule id,
 * and each adds a resource text, three ThresholdConfig slots and an AlarmCategory.
 */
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
        /// Takes the DataSet produced by earlier transformation steps and the Guid every alarm is
        /// tied to, and returns nothing, so its effect shows only through what the helpers do with
        /// the table. The Guid is passed unchanged to every helper call; the method neither reads
        /// nor validates it.
        /// </summary>
        private void CreateDefaultAlarms(DataSet aTransformedData, Guid aDefaultScheduleId)
        {
            // With a string argument, the DataSet.Tables indexer looks the table up by name and
            // yields null when the set holds no table of that name. That null would then be the
            // table argument of every helper call below. Reading the table once here means all the
            // calls in the lambda get the same instance through the closure.
            var lAlarmTable = aTransformedData.Tables["tblConfig_Alarm"];

            // The whole list of helper calls is one lambda passed to LogWrapCreateDefault with the
            // label "alarms". The wrapper therefore receives the batch as one unit rather than one
            // call per alarm. The lambda takes no parameters and captures lAlarmTable and
            // aDefaultScheduleId, so it works with whatever those hold when the wrapper invokes
            // it.
            LogWrapCreateDefault("alarms", () =>
                                                {
                                                    // External-data calls take, in order: the table, the
                                                    // schedule id, an AlarmIdentifiers member, a
                                                    // Properties.Resources text, three ThresholdConfig
                                                    // slots, an AlarmCategory and a final text. In these
                                                    // calls one slot gets the value 1 and the other two
                                                    // use the parameterless constructor; here it is the
                                                    // second slot. The final "String.Empty" is a quoted
                                                    // literal, the text String.Empty itself and not an
                                                    // empty string. It has the same expression-like
                                                    // shape as the format texts given to the counter
                                                    // alarms further down.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNoUpiqPortsProgrammedOnPbx,
                                                        Properties.Resources.NoUpiqPortsProgrammedOnPbxAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Same shape as the call above, with the 1 in the
                                                    // second slot. Each call only reads members off
                                                    // AlarmIdentifiers and Properties.Resources. Adding
                                                    // or renaming an alarm therefore needs both members
                                                    // to exist under exactly the names used here, or the
                                                    // file does not compile.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.FileSynchonrizationFailure,
                                                        Properties.Resources.FileSynchronizationAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Here the 1 moves to the first slot and the other
                                                    // two stay parameterless. Across the external-data
                                                    // and media-server calls, the position of that
                                                    // single 1 is the threshold setting that varies from
                                                    // alarm to alarm. Identifier, text and category
                                                    // change around it.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMissingAudioFile,
                                                        Properties.Resources.MissingAudioFile, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot again, category Ivr. The calls do not
                                                    // depend on each other's results, so their order
                                                    // here is only the order in which they run.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortOutOfService,
                                                        Properties.Resources.PortOutOfService, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Counter calls take, in order: the table, the
                                                    // schedule id, the resource text, a counter path,
                                                    // three ThresholdConfig slots, the category, a bool,
                                                    // a format text (null here), a ClassifierType and a
                                                    // final string. The path is built from a category
                                                    // name and a counter name only, with no instance
                                                    // part. All three slots carry values, 1, 5 and 10,
                                                    // and none of them gives a TimeSpan or
                                                    // ThresholdType, so those come from
                                                    // ThresholdConfig's own defaults.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.VwmPortsOutOfServiceCount,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN VWM General Single Instance", "Out of Service Events Count"), 
                                                        new ThresholdConfig(1), new ThresholdConfig(5), new ThresholdConfig(10), AlarmCategory.Ivr, true, null, ClassifierType.None, "");

                                                    // First slot holds the 1, category Ivr, same final
                                                    // "String.Empty" text as the other external-data
                                                    // calls.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmInvalidCallbackDestination,
                                                        Properties.Resources.InvalidCallbackDestination, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot holds the 1. Like the calls before it,
                                                    // it passes three fresh ThresholdConfig instances,
                                                    // so no slot object is shared between alarms.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmWorkflowFailedToExecute,
                                                        Properties.Resources.WorkflowFailedToExecute, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // This is the only counter alarm here that passes
                                                    // false for the bool after the category. It is also
                                                    // the only one whose final argument is a second
                                                    // counter path rather than "", and CreateCounterPath
                                                    // is called once for each path. Only two slots carry
                                                    // values, 10 and 30; the third is parameterless.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.VwmAverageTimeToAnswerSeconds, AlarmIdentifiers.CreateCounterPath("ZENVAFEN VWM Messaging", "Average time to answer"),
                                                        new ThresholdConfig(10), new ThresholdConfig(30), new ThresholdConfig(), AlarmCategory.Ivr, false, null, ClassifierType.None,
                                                        AlarmIdentifiers.CreateCounterPath("Routing Elderix Inbound Calls", "Average time to answer"));

                                                    // The levels rise from 5 to 15 to 100 across the
                                                    // three positions. The category is Site rather than
                                                    // VirtualDeviceServers, even though the path is
                                                    // another "ZENVAFEN" counter.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.ZenvafenMitaiCongestion,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN Mitai", "Mitai congestion errors that occured in the last hour"),
                                                        new ThresholdConfig(5), new ThresholdConfig(15), new ThresholdConfig(100), AlarmCategory.General, true, null, ClassifierType.None, "");

                                                    // The next two external-data calls switch from
                                                    // AlarmCategory.Ivr to AlarmCategory.General. This
                                                    // one puts the 1 in the first slot.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmaConnection,
                                                        Properties.Resources.SmaConnectionLost, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // The 1 sits in the second slot; the rest of the
                                                    // call is identical in form to the one above.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ServiceUnavailable,
                                                        Properties.Resources.ServiceUnavailable, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // The path has a third argument, "_Total", the
                                                    // Windows processor counter instance that covers all
                                                    // processors together. Both filled slots use 85 with
                                                    // UpperBoundIncludeBoundary and differ only in the
                                                    // TimeSpan, 5 versus 10 minutes; the third slot is
                                                    // empty. The format text at run time reads
                                                    // String.Format("{{0:0}}", {0}). Read as a composite
                                                    // format with a sample value of 92.3, the doubled
                                                    // braces collapse and give String.Format("{0:0}",
                                                    // 92.3), whose "0" format rounds to 92.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.HighCpuUsageWithUnits,
                                                        AlarmIdentifiers.CreateCounterPath("Processor", "% Processor Time", "_Total"), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(5), ThresholdType.UpperBoundIncludeBoundary), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(10), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(), AlarmCategory.Performance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // Available MBytes is the Windows memory counter in
                                                    // megabytes, so the levels 250, 100 and 50 are
                                                    // megabytes. They fall rather than rise because each
                                                    // uses LowerBoundIncludeBoundary. For example, 80 MB
                                                    // lies at or below 250 and 100 but above 50, so it
                                                    // is within the first two bounds only. All three
                                                    // levels use 10 minutes, and the format text is the
                                                    // same as the processor alarm's.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.LowAvailableMemoryMegabytes,
                                                        AlarmIdentifiers.CreateCounterPath("Memory", "Available MBytes"), 
                                                        new ThresholdConfig(250, TimeSpan.FromMinutes(10), ThresholdType.LowerBoundIncludeBoundary), 
                                                        new ThresholdConfig(100, TimeSpan.FromMinutes(10), ThresholdType.LowerBoundIncludeBoundary),
                                                        new ThresholdConfig(50, TimeSpan.FromMinutes(10), ThresholdType.LowerBoundIncludeBoundary), 
                                                        AlarmCategory.Performance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // Three rising levels, 5, 20 and 50, with no
                                                    // TimeSpan or ThresholdType, null format text,
                                                    // category General and ClassifierType.None. The
                                                    // structure matches the out-of-service count alarm
                                                    // higher up.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.MccFailedFolderCounter,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN MCC Fail Count", "Email or Chat FailedRoute Count"), 
                                                        new ThresholdConfig(5), new ThresholdConfig(20), new ThresholdConfig(50),
                                                        AlarmCategory.General, true, null, ClassifierType.None, "");

                                                    // External-data call with the 1 in the first slot,
                                                    // category Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmBadAudioFile,
                                                        Properties.Resources.VwmBadAudioFile, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr. The identifier and resource
                                                    // member share the name VwmPortInDnd, which is not
                                                    // the case for every call in the list.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortInDnd,
                                                        Properties.Resources.VwmPortInDnd, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr, same form as the call above.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortNotAnswering,
                                                        Properties.Resources.VwmPortNotAnswering, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // First slot, Ivr. The resource member name differs
                                                    // from the identifier name, so both must be looked
                                                    // up separately when changing this entry.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmUpiqPortDeprived,
                                                        Properties.Resources.VwmInsufficientUpiqPorts, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMiaudioError,
                                                        Properties.Resources.VwmMiaudioError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmCallbackRequestFailureOnSave,
                                                        Properties.Resources.VwmCallbackRequestFailureOnSave, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, but the category switches to General.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.Maintenance,
                                                        Properties.Resources.Maintenance, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // Here the 1 is in the third slot, and the category
                                                    // is ServerResource. The next several external-data
                                                    // calls use ServerResource too.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataFilingIoProblem,
                                                        Properties.Resources.DataFilingIoProblem, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    // First slot, ServerResource.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.IisProblem,
                                                        Properties.Resources.IisProblem, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    // Second slot, ServerResource; the following two
                                                    // calls keep this same slot and category.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MsmqProblem,
                                                        Properties.Resources.MsmqProblem, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.WindowsSearchServiceDown,
                                                        Properties.Resources.WindowsSearchServiceDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SqlProblem,
                                                        Properties.Resources.SqlProblem, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    // The category here is
                                                    // AlarmCategory.LicenseViolation, matching the
                                                    // identifier name, and the 1 is in the first slot.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.LicenseViolation,
                                                        Properties.Resources.LicenseViolation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.LicenseViolation, "String.Empty");

                                                    // Second slot, ServerResource, closing this run of
                                                    // external-data calls before the media-server calls
                                                    // begin.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.LowDiskSpace,
                                                        Properties.Resources.LowDiskSpace, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    // Media-server calls take the same arguments as
                                                    // external-data calls, with a bool inserted between
                                                    // the category and the final text. Every
                                                    // media-server call in this list passes true except
                                                    // MissingDevices and
                                                    // MonitorExtensionOutboundCallActivity. This one
                                                    // puts the 1 in the first slot with category
                                                    // Configuration.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidConfiguration,
                                                        Properties.Resources.InvalidConfiguration, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // The 1 is in the third slot, category
                                                    // Communication.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerOffline,
                                                        Properties.Resources.MediaServerOffline, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Communication, true, "String.Empty");

                                                    // Second slot, Configuration.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerDataTimeoutConfiguration,
                                                        Properties.Resources.MediaServerDataTimeoutConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // First slot, General.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PbxToPcTimeDrift,
                                                        Properties.Resources.PbxToPcTimeDrift, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // The first slot has the value 1 with a TimeSpan of
                                                    // 90 seconds, a minute and a half, and no
                                                    // ThresholdType, so that falls back to
                                                    // ThresholdConfig's default. The category is
                                                    // DataCollection.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataCollection,
                                                        Properties.Resources.DataCollection, new ThresholdConfig(1, TimeSpan.FromSeconds(90)), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.DataCollection, true, "String.Empty");

                                                    // Same 1 with 90 seconds as the call above, but
                                                    // placed in the third slot rather than the first;
                                                    // both calls share the DataCollection category.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DataLink,
                                                        Properties.Resources.DataLink, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1, TimeSpan.FromSeconds(90)),
                                                        AlarmCategory.DataCollection, true, "String.Empty");

                                                    // Second slot with no TimeSpan, DataCollection.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.OAILinkDown,
                                                        Properties.Resources.OAILinkDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.DataCollection, true, "String.Empty");

                                                    // First slot, General.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.QueueControl,
                                                        Properties.Resources.QueueControlAlarm, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // First slot, Ivr, with true for the bool like most
                                                    // media-server calls.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmCallsForwarded,
                                                        Properties.Resources.VwmCallsForwarded, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, true, "String.Empty");

                                                    // The path's instance part is the placeholder "{0}",
                                                    // and ClassifierType.Instance is passed; this call
                                                    // and the next are the only ones using Instance. The
                                                    // levels are Private Bytes values in bytes: 1.5 ×
                                                    // 1024 × 1024 × 1000 = 1,572,864,000, then
                                                    // 2,097,152,000 and 2,621,440,000. Each operand set
                                                    // contains a double, so the products are computed as
                                                    // double. A pure int product such as 3 × 1024 × 1024
                                                    // × 1000 would exceed int.MaxValue and fail to
                                                    // compile as a constant.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.ServiceHighMemoryBytes,
                                                        AlarmIdentifiers.CreateCounterPath("Process", "Private Bytes", "{0}"), 
                                                        new ThresholdConfig(1.5 * 1024 * 1024 * 1000, TimeSpan.FromMinutes(5), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(2 * 1024 * 1024 * 1000.0, TimeSpan.FromMinutes(10), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(2.5 * 1024 * 1024 * 1000, TimeSpan.FromMinutes(10), ThresholdType.UpperBoundIncludeBoundary),
                                                        AlarmCategory.Performance, true, "String.Format(\"{{0:0}}MB\", {0} / 1024 / 1024)", ClassifierType.Instance, "");

                                                    // The format text divides by 1024 twice before
                                                    // formatting, so the first level shows as
                                                    // 1,572,864,000 / 1,048,576 = 1500, giving 1500MB,
                                                    // and the others as 2000MB and 2500MB. The next call
                                                    // uses a derived-process counter with the same "{0}"
                                                    // instance part and Instance classifier. Its levels
                                                    // are 85 at 5 minutes and 85 at 10 minutes, with the
                                                    // same CPU format text as the processor alarm.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.ServiceHighCpuWithUnits,
                                                        AlarmIdentifiers.CreateCounterPath("ZENVAFEN Derived Process", "% Normalized Processor Time", "{0}"), 
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(5), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(85, TimeSpan.FromMinutes(10), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(), AlarmCategory.Performance, true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.Instance, "");

                                                    // The only external-data call here that gives a
                                                    // ThresholdType: 1 in the first slot,
                                                    // UpperBoundIncludeBoundary, held over
                                                    // TimeSpan.FromHours(2). The other two slots are
                                                    // empty and the category is General.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ClientVersion,
                                                        Properties.Resources.ClientVersionAlarm, new ThresholdConfig(1, TimeSpan.FromHours(2), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(), new ThresholdConfig(), AlarmCategory.General, "String.Empty");

                                                    // Third slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmPortsOverLicensed,
                                                        Properties.Resources.VwmPortsOverLicensed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // First slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNotLicensedForWebCallbacks,
                                                        Properties.Resources.VwmNotLicensedForWebCallbacks, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // First slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AudioDriverNotFound,
                                                        Properties.Resources.AudioDriverNotFound, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Third slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmMissingCallflowDevice,
                                                        Properties.Resources.VwmMissingCallflowDevice, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // First slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmAbandonCallbackNoANI,
                                                        Properties.Resources.VwmAbandonCallbackNoANI, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // The 1 sits in the second slot with a 90-second
                                                    // TimeSpan, the same duration the data-collection
                                                    // and data-link media-server alarms use in their
                                                    // slots.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAILinkDown,
                                                        Properties.Resources.MiTAILinkDown, new ThresholdConfig(), new ThresholdConfig(1, TimeSpan.FromSeconds(90)), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr, no TimeSpan.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAiInitFailed,
                                                        Properties.Resources.MiTAiInitFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Second slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MiTAIHotRestartTriggered,
                                                        Properties.Resources.MiTAIHotRestartTriggered, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // A percentage-available counter with falling levels
                                                    // 20, 10 and 5 under LowerBoundIncludeBoundary. For
                                                    // example, 8 percent is at or below 20 and 10 but
                                                    // above 5. Each level passes
                                                    // TimeSpan.FromMinutes(0), a zero duration, and the
                                                    // format text rounds to a whole number as in the CPU
                                                    // alarms.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.ZENVAFENDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","ZENVAFEN Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), AlarmCategory.Performance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // These are the same thresholds as the
                                                    // installed-drive alarm above, read from a different
                                                    // counter under the same "ZENVAFEN Disk Space" category.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.OSDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","OS Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), AlarmCategory.Performance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // This third disk alarm repeats the 20, 10 and 5
                                                    // levels, zero duration and format text of the two
                                                    // above. Changing the levels for one drive leaves
                                                    // the others as they are unless all three calls are
                                                    // edited.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.SQLDiskSpace, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Disk Space","SQL Installed Drive % Available"),
                                                        new ThresholdConfig(20, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(10, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), new ThresholdConfig(5, TimeSpan.FromMinutes(0), ThresholdType.LowerBoundIncludeBoundary), AlarmCategory.Performance,
                                                        true, "String.Format(\"{{0:0}}\", {0})", ClassifierType.None, "");

                                                    // Media-server call with the 1 in the second slot,
                                                    // category Communication.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ListenerOffline,
                                                        Properties.Resources.ListenerOffline, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Communication, true, "String.Empty");

                                                    // First slot, General.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ResiliencyInEffect,
                                                        Properties.Resources.ResiliencyInEffect, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // Third slot, ServerResource.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SipDiskAlarm,
                                                        Properties.Resources.SIPDiskSpace, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.ServerResource, true, "String.Empty");

                                                    // External-data call again, first slot, category
                                                    // Configuration.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerDuplicateSystemIDInCluster,
                                                        Properties.Resources.DuplicateSystemIDWithinCluster, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, "String.Empty");

                                                    // First slot, Configuration, external-data like the
                                                    // call above.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerInitialSyncNotDone,
                                                        Properties.Resources.MediaServerSyncNotDone, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, "String.Empty");

                                                    // Media-server call, first slot, Configuration.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AgentWorktimerShorterThanQueue,
                                                        Properties.Resources.AgentWorktimerShorterThanQueue, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // Levels 60, 150 and 300, each with new TimeSpan(0,
                                                    // 1, 0), which is hours, minutes, seconds, so one
                                                    // minute. All use UpperBoundIncludeBoundary, so the
                                                    // levels rise. The format text is null and the
                                                    // category is DataCollection.
                                                    CreateCounterAlarm(lAlarmTable, aDefaultScheduleId, Properties.Resources.ACDTimeDrift, AlarmIdentifiers.CreateCounterPath("ZENVAFEN Enterprise Server", "ACDTimeDrift"),
                                                        new ThresholdConfig(60, new TimeSpan(0, 1, 0), ThresholdType.UpperBoundIncludeBoundary), new ThresholdConfig(150, new TimeSpan(0, 1, 0), ThresholdType.UpperBoundIncludeBoundary),
                                                        new ThresholdConfig(300, new TimeSpan(0, 1, 0), ThresholdType.UpperBoundIncludeBoundary), AlarmCategory.DataCollection, true, null, ClassifierType.None, "");

                                                    // Second slot, DataCollection, media-server with
                                                    // true.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRTimeRollback,
                                                        Properties.Resources.SMDRTimeRollback, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.DataCollection, true, "String.Empty");

                                                    // One of the two media-server calls that pass false
                                                    // for the bool; first slot, Configuration.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MissingDevices,
                                                        Properties.Resources.MissingDevices, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, false, "String.Empty");

                                                    // From here through the hot-desking alarm, every
                                                    // call is CreateMediaServerAlarm in category
                                                    // Configuration, with the 1 in the first slot and
                                                    // true for the bool. The one exception is
                                                    // MonitorExtensionOutboundCallActivity, which passes
                                                    // false.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.HistoricalAgentActivity,
                                                        Properties.Resources.HistoricalAgentActivity, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SysIDConfigMismatch,
                                                        Properties.Resources.SysIDConfigMismatch, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // The identifier and resource member names differ
                                                    // here and must each match their declarations
                                                    // exactly.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled,
                                                        Properties.Resources.IgnoreSecondLineNotEnabledagent, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.Monitor24HourCallCentre,
                                                        Properties.Resources.Monitor24HourCallCentre, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // The second of the two media-server calls passing
                                                    // false; otherwise identical in form to its
                                                    // neighbours.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorExtensionOutboundCallActivity,
                                                        Properties.Resources.MonitorExtensionOutboundCallActivity, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, false, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CallControlAllowed,
                                                        Properties.Resources.CallControlAllowed, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorAllowed,
                                                        Properties.Resources.MonitorAllowed, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MessageWaiting, 
                                                        Properties.Resources.MessageWaiting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.DoNotDisturb,
                                                        Properties.Resources.DoNotDisturb, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PublicNetworkAccessViaDpnss,
                                                        Properties.Resources.PublicNetworkAccessViaDpnss, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RecordedAnnouncementDevice,
                                                        Properties.Resources.RecordedAnnouncementDevice, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRExternal,
                                                        Properties.Resources.SMDRExternal, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRInternal,
                                                        Properties.Resources.SMDRInternal, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SuppressSimulatedCallConnectMessageAfterIsdnProgress,
                                                        Properties.Resources.SuppressSimulatedCallConnectMessageAfterIsdnProgress, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // Same Configuration pattern: first slot 1,
                                                    // remaining two slots parameterless, true.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACD2000LastLogOn,
                                                        Properties.Resources.ACD2000LastLogOn, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACDMakeBusyWalkAway,
                                                        Properties.Resources.ACDMakeBusyWalkAway, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ACDRealTimeEvents,
                                                        Properties.Resources.ACDRealTimeEvents, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ExtendedDigitLength,
                                                        Properties.Resources.ExtendedDigitLength, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.McdReportTransfers,
                                                        Properties.Resources.McdReportTransfers, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.NetworkFormat,
                                                        Properties.Resources.NetworkFormat, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportAccountCodes,
                                                        Properties.Resources.ReportAccountCodes, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportIncomingCalls,
                                                        Properties.Resources.ReportIncomingCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportInternalCalls,
                                                        Properties.Resources.ReportInternalCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportMeterPulses,
                                                        Properties.Resources.ReportMeterPulses, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportOutgoingCalls,
                                                        Properties.Resources.ReportOutgoingCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SMDRMeterUnitPerStation,
                                                        Properties.Resources.SMDRMeterUnitPerStation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrRecordTransfer,
                                                        Properties.Resources.SmdrRecordTransfer, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SystemIdentification,
                                                        Properties.Resources.SystemIdentification, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), 
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TimeChangeReporting,
                                                        Properties.Resources.TimeChangeReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TwentyFourHourTimeReporting,
                                                        Properties.Resources.TwentyFourHourTimeReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.NumberDeliveryReporting,
                                                        Properties.Resources.NumberDeliveryReporting, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ExtendedTimeToAnswer,
                                                        Properties.Resources.ExtendedTimeToAnswer, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StandardizedNetworkOli,
                                                        Properties.Resources.StandardizedNetworkOli, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StandardizedCallIdFormat, 
                                                        Properties.Resources.StandardizedCallIdFormat, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportInternalUnansweredCalls,
                                                        Properties.Resources.ReportInternalUnansweredCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // Level 1 and level 2 below are separate alarms with
                                                    // their own identifiers and resources, not two slots
                                                    // of one alarm.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrExtendedReportingLevel1,
                                                        Properties.Resources.SmdrExtendedReportingLevel1, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmdrExtendedReportingLevel2,
                                                        Properties.Resources.SmdrExtendedReportingLevel2, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ReportAttendantName,
                                                        Properties.Resources.ReportAttendantName, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AccountCodeReportingForInternalCalls,
                                                        Properties.Resources.AccountCodeReportingForInternalCalls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.PathReportingForInternalAcd2Calls,
                                                        Properties.Resources.PathReportingForInternalAcd2Calls, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RealTimeEventsEnabledAgentGroup,
                                                        Properties.Resources.RealTimeEventsEnabledAgentGroup, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RealTimeEventsEnabledVoiceQueue,
                                                        Properties.Resources.RealTimeEventsEnabledVoiceQueue, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorAgentRingStateNotEnabled,
                                                        Properties.Resources.MonitorAgentRingStateNotEnabled, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.WarningNoCarrierPlanAssociation,
                                                        Properties.Resources.WarningNoCarrierPlanAssociation, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.AgentProgrammedAsExtension,
                                                        Properties.Resources.AgentProgrammedAsExtension, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // Last call of the Configuration run; the calls
                                                    // after it switch to General.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MonitorHotDeskingConfig,
                                                        Properties.Resources.MonitorHotDeskingConfig, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.Configuration, true, "String.Empty");

                                                    // From here the media-server calls are category
                                                    // General with true. This one has the 1 in the
                                                    // second slot.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.RouterTransferInvalidDestination,
                                                        Properties.Resources.RouterInvalidTransferDestination, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StorageServiceNotPolling,
                                                        Properties.Resources.StorageServiceNotPolling, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.EmailsInFailedFolder,
                                                        Properties.Resources.EmailsInFailedFolder, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // The 1 is in the third slot, unlike the second-slot
                                                    // calls around it.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder,
                                                        Properties.Resources.UnableToMoveEmailsToProcesssedFolder, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.OutboxEmailsWithExceededRetries,
                                                        Properties.Resources.OutboxEmailsWithExceededRetries, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // External-data call, second slot, General.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MediaServerSyncFailure,
                                                        Properties.Resources.MediaServerSyncFailure, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // Third slot, General.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ZenvafenRoutingDbNotConnected,
                                                        Properties.Resources.ZenvafenRoutingDbNotConnected, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.General, "String.Empty");

                                                    // Third slot, category Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ConcurrentCallsExceeed,
                                                        Properties.Resources.ConcurrentCallsExceeed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // From here through the SMS polling alarm, every
                                                    // call is a media-server call in category General,
                                                    // with the 1 in the second slot and true.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CloudlinkProxyUnavailable,
                                                        Properties.Resources.CloudlinkProxyUnavailable, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.CloudlinkClientLoginFailed,
                                                        Properties.Resources.CloudlinkClientLoginFailed, new ThresholdConfig(), new ThresholdConfig(1),new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.FailedToSaveSmsConfigurationLocally,
                                                        Properties.Resources.FailedToSaveSmsConfigurationLocally, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmsConnectionCreation,
                                                        Properties.Resources.SmsConnectionCreationError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidSmsConnectionConfiguration,
                                                        Properties.Resources.InvalidSmsConnectionConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.InvalidSmsServiceConfiguration,
                                                        Properties.Resources.InvalidSmsServiceConfiguration, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SmsConnectionNotPolling,
                                                        Properties.Resources.SmsConnectionNotPolling, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    // The next three external-data calls share category
                                                    // Ivr and the second slot.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.TtsPlaybackError,
                                                        Properties.Resources.TtsPlaybackError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MrcpInitializationError,
                                                        Properties.Resources.MrcpInitializationError, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.SpeechRecognitionRequestFailed,
                                                        Properties.Resources.SpeechRecognitionRequestFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // Three media-server calls follow in category
                                                    // General, second slot, true.
                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UpdateValidationMismatch,
                                                        Properties.Resources.UpdateValidationMismatch, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StoragePathNotAccessibleToStorageService,
                                                        Properties.Resources.StoragePathNotAccessibleToStorageService, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");

                                                    CreateMediaServerAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StoragePathNotAccessibleToMCCWa,
                                                        Properties.Resources.StoragePathNotAccessibleToMCCWa, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, true, "String.Empty");
                                                    
                                                    // External-data, second slot, category
                                                    // Communication.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.UnableToConnectToMassTransit,
                                                        Properties.Resources.UnableToConnectToMassTransit, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Communication, "String.Empty");

                                                    // Second slot, ServerResource.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ElasticsearchServiceDown,
                                                        Properties.Resources.ElasticsearchServiceDown, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.ServerResource, "String.Empty");

                                                    // Second slot, General.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.StartMitaiMonitorFailed,
                                                        Properties.Resources.StartMitaiMonitorFailed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // Second slot, Communication.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.MessageQueueOfRealTimeClientOverflowed,
                                                        Properties.Resources.MessageQueueOfRealTimeClientOverflowed, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Communication, "String.Empty");

                                                    // Third slot, Communication.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.ClientManagmentThreadCrashed,
                                                        Properties.Resources.ClientManagmentThreadCrashed, new ThresholdConfig(), new ThresholdConfig(), new ThresholdConfig(1),
                                                        AlarmCategory.Communication, "String.Empty");

                                                    // First slot, General; the next call has the same
                                                    // form.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.BlockedVoiceLogin,
                                                        Properties.Resources.BlockedVoiceLogin, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.BlockedMultimediaLogin,
                                                        Properties.Resources.BlockedMultimediaLogin, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(),
                                                        AlarmCategory.General, "String.Empty");

                                                    // Second slot, Ivr.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx,
                                                        Properties.Resources.NoHPiQPortsProgrammedOnPbxAlarm, new ThresholdConfig(), new ThresholdConfig(1), new ThresholdConfig(),
                                                        AlarmCategory.Ivr, "String.Empty");

                                                    // The final call puts the 1 in the first slot with
                                                    // category Ivr. After it the lambda closes and the
                                                    // method returns with nothing further to do.
                                                    CreateExternalDataAlarm(lAlarmTable, aDefaultScheduleId, AlarmIdentifiers.VwmHPiQPortDeprived,
                                                        Properties.Resources.VwmInsufficientHPiQPorts, new ThresholdConfig(1), new ThresholdConfig(), new ThresholdConfig(), AlarmCategory.Ivr, "String.Empty");
                                                }
                                            );
        }
}
