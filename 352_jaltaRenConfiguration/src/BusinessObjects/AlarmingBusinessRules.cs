/*
 * Turns configuration validation results and license counts into alarms that are posted to a
 * monitoring client. Each entity is validated, and each rule argument that carries an identifier
 * is mapped through a fixed table to an alarm id. The resulting raise-or-clear entries are handed
 * to AsyncAlarm, which posts either media-server alarms or general alarms. AsyncEvaluateAll runs
 * EvaluateAll on a background task; that method walks the listed entity types in turn, then runs
 * cross-entity checks for work timers, shared agent/extension numbers and hot desking, and finally
 * posts license alarms on their own. The lock, the cancellation source and the running task are
 * shared static state, and a restore-started remote event requests cancellation of the current
 * run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Threading;
using System.Threading.Tasks;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Monitoring.Client.Alarms;
using Token = jaltaRen.Framework.Common.Logging.Token;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// All members are static. mLocker guards the shared task fields only inside CancelEvaluate and
    /// AsyncEvaluateAll.
    /// </summary>
    public static class AlarmingBusinessRules
    {
        /// <summary>
        /// These strings serve as rule identifiers and are keys of mBrokenRulesAlarmMap. Their text
        /// also becomes the start of the alarm classifier built by GetAlarmClassifier, so editing a
        /// value changes both the lookup key and the text shown with the alarm.
        /// </summary>
        public const string cDoNotDisturb = "Do Not Disturb";
        public const string cCallControlAllowed = "HCI/CTI/TAPI Call Control Allowed";
        public const string cMonitorAllowed = "HCI/CTI/TAPI Monitor Allowed is set to No";
        public const string cMessageWaiting = "Message Waiting";
        public const string cPublicNetworkAccessViaDpnss = "Public Network Access via DPNSS";
        public const string cRecordedAnnouncementDevice = "Recorded Announcement Device";
        public const string cSMDRExternal = "SMDR External";
        public const string cSMDRInternal = "SMDR Internal";
        public const string cSuppressSimulatedCallConnectMessageAfterIsdnProgress = "Suppress Simulated ZENVAFEN after ISDN Progress";
        public const string cACD2000LastLogOn = "ACD 2000 - Auto Logout Last Agent On No Answer";
        public const string cACDMakeBusyWalkAway = "ACD Make Busy Walk Away Codes";
        public const string cACDRealTimeEvents = "ACD Real Time Events Feature Level";
        public const string cExtendedDigitLength = "Extended Digit Length";
        public const string cMcdReportTransfers = "MCD - Report Transfers";
        public const string cNetworkFormat = "Network Format";
        public const string cReportAccountCodes = "Report Account Codes";
        public const string cReportIncomingCalls = "Report Incoming Calls";
        public const string cReportInternalCalls = "Report Internal Calls";
        public const string cReportMeterPulses = "Report Meter Pulses";
        public const string cReportOutgoingCalls = "Report Outgoing Calls";
        public const string cSMDRMeterUnitPerStation = "SMDR Meter Unit Per Station";
        public const string cSmdrRecordTransfer = "SMDR Record Transfer";
        public const string cSystemIdentification = "System Identification";
        public const string cTimeChangeReporting = "Time Change Reporting";
        public const string cTwentyFourHourTimeReporting = "Twenty-four Hour Time Reporting";
        public const string cNumberDeliveryReporting = "ANI/DNIS/ISDN/CLASS Number Delivery Reporting";
        public const string cExtendedTimeToAnswer = "Extended Time To Answer";
        public const string cStandardizedNetworkOli = "Standardized Network OLI";
        public const string cStandardizedCallIdFormat = "Standardized Call ID Format";
        public const string cReportInternalUnansweredCalls = "Report Internal Unanswered Calls";
        public const string cSmdrExtendedReportingLevel1 = "SMDR Extended Reporting Level 1";
        public const string cSmdrExtendedReportingLevel2 = "SMDR Extended Reporting Level 2";
        public const string cReportAttendantName = "Report Attendant Name";
        public const string cAccountCodeReportingForInternalCalls = "Account Code Reporting for Internal Calls";
        public const string cPathReportingForInternalAcd2Calls = "Path Reporting for Internal ACD2 Calls";
        /// <summary>
        /// The next three messages all map to the same LicenseViolation alarm id in
        /// mBrokenRulesAlarmMap. They are told apart only by their classifier text.
        /// </summary>
        public const string cVoiceWithCAOnlyLicense = "Not licensed for Call Accounting with a Call Accounting only license";
        public const string cCAMediaServerWithoutALicense = "Media server can't be enabled for Call Accounting without a Call Accounting license";
        public const string cMediaServerNotLicensedForAnything = "Neither historical nor licensed";
        public const string cMediaServerDuplicateSystemIDInCluster = "There is a duplicate System ID in media servers in the same Cluster";

        public const string cAgentProgrammedAsExtension = "Agent programmed as extension";

        public const string cRealTimeEventsEnabledAgentGroup = "Enable Agent Group Events";
        public const string cRealTimeEventsEnabledVoiceQueue = "Path Real Time Events Enabled";

        public const string cMediaServerSyncNotDone = "You must perform an initial media server synchronization";

        public const string cMonitorAgentRingStateNotEnabled = "Monitor agent ringing state is not enabled on this media server";
        public const string cMonitorIgnoreSecondLineNotEnabled = "Ignore agent secondary line activity is not enabled on this media server";
        public const string cMonitor24HourCallCentre = "Operates 24 hour call centre is not enabled on this media server";
        public const string cMonitorExtensionOutboundCallActivity = "Extensions that are not costed are making outbound calls.";
        public const string cMonitorHotDeskingConfig = "Hotdesking configuration problems";
        public const string cResiliencyInEffect = "Resiliency is in Effect for one or more agents";
        public const string cElasticsearchServiceDown = "Elasticsearch service is down";

        public const string cWarningNoCarrierPlanAssociation = "Warning: this carrier plan is not associated with a media server or a trunk group";

        /// <summary>
        /// Label used in the start, completion and cancel log lines of a full evaluation.
        /// </summary>
        private const string cMethodName = "Evaluate All Rules";

        /// <summary>
        /// Maps a rule identifier to its alarm id. Evaluate reads it with the indexer, so each
        /// identifier returned by an entity's GetRuleArgs must have an entry here, or
        /// KeyNotFoundException is thrown for that entity. Several keys may share one id, as the
        /// license messages do.
        /// </summary>
        private static readonly Dictionary<string, Guid> mBrokenRulesAlarmMap = new Dictionary<string, Guid>()
        {
            // Common

            { cDoNotDisturb, AlarmIdentifiers.DoNotDisturb },
            { cCallControlAllowed, AlarmIdentifiers.CallControlAllowed },
            { cMonitorAllowed, AlarmIdentifiers.MonitorAllowed },
            { cMessageWaiting, AlarmIdentifiers.MessageWaiting },
            { cPublicNetworkAccessViaDpnss, AlarmIdentifiers.PublicNetworkAccessViaDpnss },
            { cRecordedAnnouncementDevice, AlarmIdentifiers.RecordedAnnouncementDevice },
            { cSMDRExternal, AlarmIdentifiers.SMDRExternal },
            { cSMDRInternal, AlarmIdentifiers.SMDRInternal },
            { cSuppressSimulatedCallConnectMessageAfterIsdnProgress, AlarmIdentifiers.SuppressSimulatedCallConnectMessageAfterIsdnProgress },

            // System Property

            { cACD2000LastLogOn, AlarmIdentifiers.ACD2000LastLogOn },
            { cACDMakeBusyWalkAway, AlarmIdentifiers.ACDMakeBusyWalkAway },
            { cACDRealTimeEvents, AlarmIdentifiers.ACDRealTimeEvents },
            { cExtendedDigitLength, AlarmIdentifiers.ExtendedDigitLength },
            { cMcdReportTransfers, AlarmIdentifiers.McdReportTransfers },
            { cNetworkFormat, AlarmIdentifiers.NetworkFormat },
            { cReportAccountCodes, AlarmIdentifiers.ReportAccountCodes },
            { cReportIncomingCalls, AlarmIdentifiers.ReportIncomingCalls },
            { cReportInternalCalls, AlarmIdentifiers.ReportInternalCalls },
            { cReportMeterPulses, AlarmIdentifiers.ReportMeterPulses },
            { cReportOutgoingCalls, AlarmIdentifiers.ReportOutgoingCalls },
            { cSMDRMeterUnitPerStation, AlarmIdentifiers.SMDRMeterUnitPerStation },
            { cSmdrRecordTransfer, AlarmIdentifiers.SmdrRecordTransfer },
            { cSystemIdentification, AlarmIdentifiers.SystemIdentification },
            { cTimeChangeReporting, AlarmIdentifiers.TimeChangeReporting },
            { cTwentyFourHourTimeReporting, AlarmIdentifiers.TwentyFourHourTimeReporting },

            // SMDROptions

            { cNumberDeliveryReporting, AlarmIdentifiers.NumberDeliveryReporting },
            { cExtendedTimeToAnswer, AlarmIdentifiers.ExtendedTimeToAnswer },
            { cStandardizedNetworkOli, AlarmIdentifiers.StandardizedNetworkOli },
            { cStandardizedCallIdFormat, AlarmIdentifiers.StandardizedCallIdFormat },
            { cReportInternalUnansweredCalls, AlarmIdentifiers.ReportInternalUnansweredCalls },
            { cSmdrExtendedReportingLevel1, AlarmIdentifiers.SmdrExtendedReportingLevel1 },
            { cSmdrExtendedReportingLevel2, AlarmIdentifiers.SmdrExtendedReportingLevel2 },
            { cReportAttendantName, AlarmIdentifiers.ReportAttendantName },
            { cAccountCodeReportingForInternalCalls, AlarmIdentifiers.AccountCodeReportingForInternalCalls },
            { cPathReportingForInternalAcd2Calls, AlarmIdentifiers.PathReportingForInternalAcd2Calls },

            // AgentGroup

            { cRealTimeEventsEnabledAgentGroup, AlarmIdentifiers.RealTimeEventsEnabledAgentGroup },

            // Queue

            { cRealTimeEventsEnabledVoiceQueue, AlarmIdentifiers.RealTimeEventsEnabledVoiceQueue },

            // CallAccountingLicense

            { cVoiceWithCAOnlyLicense, AlarmIdentifiers.LicenseViolation },
            { cCAMediaServerWithoutALicense, AlarmIdentifiers.LicenseViolation },
            { cMediaServerNotLicensedForAnything, AlarmIdentifiers.LicenseViolation },
            { cMediaServerDuplicateSystemIDInCluster, AlarmIdentifiers.MediaServerDuplicateSystemIDInCluster },

            // MediaServer Sync

            { cMediaServerSyncNotDone, AlarmIdentifiers.MediaServerInitialSyncNotDone },

            // MediaServer

            { cMonitorAgentRingStateNotEnabled, AlarmIdentifiers.MonitorAgentRingStateNotEnabled },
            { cWarningNoCarrierPlanAssociation, AlarmIdentifiers.WarningNoCarrierPlanAssociation },
            { cMonitorIgnoreSecondLineNotEnabled, AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled },
            { cMonitor24HourCallCentre, AlarmIdentifiers.Monitor24HourCallCentre },
            { cMonitorExtensionOutboundCallActivity, AlarmIdentifiers.MonitorExtensionOutboundCallActivity },

            // Extension

            { cAgentProgrammedAsExtension, AlarmIdentifiers.AgentProgrammedAsExtension },

            // HotDeskAlarm

            { cMonitorHotDeskingConfig, AlarmIdentifiers.MonitorHotDeskingConfig },

            // Resiliency

            { cResiliencyInEffect, AlarmIdentifiers.ResiliencyInEffect },

            // Elasticsearch
            { cElasticsearchServiceDown, AlarmIdentifiers.ElasticsearchServiceDown }
        };

        /// <summary>
        /// Each entry pairs the alarm text with a getter for the remaining count of one license
        /// type. CheckForLicenseAllocationViolations raises the entry when the count is below zero.
        /// For example, a remaining count of -2 raises the alarm, while 0 or more clears it. Every
        /// entry is posted as a general alarm, not one tied to a media server.
        /// </summary>
        private static readonly Dictionary<string, Func<LicenseAllocation, int>> allocationsToCheck = new Dictionary<string, Func<LicenseAllocation, int>>
        {
            { "ScreenPop Licenses",                                  aAlocation => aAlocation.RemainingContactCenterScreenPopLicenses },
            { "Call Accounting Extension Licenses",                  aAlocation => aAlocation.RemainingCallAccountingExtensionLicenses },
            { "Call Accounting Media Server Licenses",               aAlocation => aAlocation.RemainingCallAccountingMediaServerLicenses },
            { "Premium Supervisor Licenses",                         aAlocation => aAlocation.RemainingCCPremiumSupervisorLicenses },
            { "Softphone Licenses",                                  aAlocation => aAlocation.RemainingCCSoftphoneLicenses },
            { "Chat Node Licenses",                                  aAlocation => aAlocation.RemainingChatNodeLicenses },
            { "Contact Centre Scheduling Employee Licenses",         aAlocation => aAlocation.RemainingContactCentreSchedulingEmployeeLicenses },
            { "Email Node Licenses",                                 aAlocation => aAlocation.RemainingEmailNodeLicenses },
            { "Open Media Node Licenses",                            aAlocation => aAlocation.RemainingOpenMediaNodeLicenses },
            { "IVR Port Licenses",                                   aAlocation => aAlocation.RemainingIVRPortLicenses },
            { "IVR Server Licenses",                                 aAlocation => aAlocation.RemainingIVRServerLicenses },
            { "Voice Enterprise Node Licenses",                      aAlocation => aAlocation.RemainingVoiceEnterpriseNodeLicenses }
        };

        /// <summary>
        /// Lock for starting and cancelling the background run; Monitor locks are re-entrant, so
        /// AsyncEvaluateAll can call CancelEvaluate while already holding it.
        /// </summary>
        private static readonly object mLocker = new object();
        /// <summary>
        /// Source of the token given to the current background task. It is replaced only after a
        /// cancel has been requested, so a cancelled source is never reused for a new task.
        /// </summary>
        private static CancellationTokenSource mCancelTask = new CancellationTokenSource();
        /// <summary>
        /// Last task started by AsyncEvaluateAll, or null before the first run; CancelEvaluate
        /// reads its status.
        /// </summary>
        private static Task mRunningTask = null;

        #region Events

        #region RegisterForRestoreEvents
        /// <summary>
        /// The subscription is made only when this client is registered for remote messages;
        /// otherwise restore events never reach CancelEvaluate.
        /// </summary>
        public static void RegisterForRestoreEvents()
        {
            if (Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorestarted.evt", new RemoteEventReceivedDelegate((sender, args) =>
                {
                    // Runs on each restore-started event and requests cancellation of the current
                    // evaluation run, if one exists.
                    CancelEvaluate();
                }));
            }
        }
        #endregion

        #region private static void CancelEvaluate()
        private static void CancelEvaluate()
        {
            lock (mLocker)
            {
                // Cancellation is requested only while the task is running or waiting to run, so a
                // finished or faulted task leaves the source untouched. The token is passed only
                // to StartNew and EvaluateAll does not read it, so the request stops a task that
                // has not begun yet; a task body already running continues.
                if (mRunningTask != null && (mRunningTask.Status == TaskStatus.Running || mRunningTask.Status == TaskStatus.WaitingToRun))
                {
                    mCancelTask.Cancel();
                    Log(Level.Sub, "Cancelling - {0}", cMethodName);
                }
            }
        }
        #endregion
        #endregion

        #region public static void Evaluate(this IEntity dataSource)

        /// <summary>
        /// Public entry for one entity. It routes the alarm list to AsyncAlarm, so each result is
        /// posted through AsyncAlarmClient.
        /// </summary>
        public static void Evaluate(this IEntity dataSource)
        {
            dataSource.Evaluate(AsyncAlarm);
        }
        #endregion

        #region public static void AsyncEvaluateAll()

        public static void AsyncEvaluateAll()
        {
            lock (mLocker)
            {
                // Any previous run gets a cancel request before a new one starts; the lock keeps
                // two callers from swapping mCancelTask and mRunningTask at the same time.
                CancelEvaluate();

                if (mCancelTask.IsCancellationRequested)
                {
                    mCancelTask = new CancellationTokenSource();
                }

                // The lambda catches and logs every exception, so a failure in any entity stops
                // the rest of that run without faulting the task.
                mRunningTask = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            EvaluateAll();
                        }
                        catch (Exception ex)
                        {
                            Log(Level.Error, "Evaluate all alarming business rules failed:  {0}", ex);
                        }
                    }, mCancelTask.Token);
            }
        }
        #endregion

        #region public static string GetAlarmClassifier(IEntity dataSource, string alarmClassifier)

        /// <summary>
        /// Appends the affected entity to the rule text for COS, AgentGroup and VoiceQueue; any
        /// other type, or null, returns the text unchanged. For example, rule "Report Incoming
        /// Calls" on a COS named Sales becomes "Report Incoming Calls - affects COS Sales".
        /// </summary>
        public static string GetAlarmClassifier(IEntity dataSource, string alarmClassifier)
        {
            return dataSource switch
            {
                COS _ => $"{alarmClassifier} - affects COS {dataSource.Name}",
                AgentGroup _ => $"{alarmClassifier} - affects Agent Group {((AgentGroup)dataSource).Reporting}",
                VoiceQueue _ => $"{alarmClassifier} - affects Queue {((VoiceQueue)dataSource).Reporting}",
                _ => alarmClassifier
            };
        }
        #endregion

        #region internal static void Evaluate(this IEntity dataSource, Action<IEntity, List<Tuple<Guid, string, bool, bool>>> aAlarmAction)

        /// <summary>
        /// Builds one list of alarm entries for an entity and passes it to aAlarmAction. In each
        /// tuple, Item1 is the alarm id, Item2 the classifier text, Item3 true to raise or false to
        /// clear, and Item4 true for a media-server alarm or false for a general one.
        /// </summary>
        internal static void Evaluate(this IEntity dataSource, Action<IEntity, List<Tuple<Guid, string, bool, bool>>> aAlarmAction)
        {
            // Validation runs first so that BrokenRulesCollection reflects the entity's current
            // values before it is read.
            dataSource.Validate();

            var lAlarmingMap = new List<Tuple<Guid, string, bool, bool>>();
            // Broken rules without an identifier are ignored. ToDictionary throws
            // ArgumentException if two broken rules share an identifier.
            var lBrokenAlarmingRules = dataSource.BrokenRulesCollection.Where(aRule => !string.IsNullOrEmpty(aRule.RuleIdentifier)).ToDictionary(aRule => aRule.RuleIdentifier);

            // An entry is added for each identified rule argument, whether the rule is broken or
            // not. Passing rules therefore produce clear entries, which let an alarm raised
            // earlier be reset.
            dataSource.GetRuleArgs().Where(aRuleArg => !string.IsNullOrEmpty(aRuleArg.RuleIdentifier))
                      .ForEach(each => lAlarmingMap.Add(new Tuple<Guid, string, bool, bool>(mBrokenRulesAlarmMap[each.RuleIdentifier], GetAlarmClassifier(dataSource, each.RuleIdentifier), lBrokenAlarmingRules.ContainsKey(each.RuleIdentifier), true)));

            // Get alarms from license
            lAlarmingMap.AddRange(CheckForLicenseAllocationViolations());

            // License entries are appended to every entity's list, so they are posted again for
            // each evaluated entity.
            aAlarmAction(dataSource, lAlarmingMap);
        }

        /// <summary>
        /// Returns one general alarm entry per allocationsToCheck item. If reading the license
        /// allocation throws, the warning is logged and an empty list is returned, so no license
        /// alarm is raised or cleared on that pass.
        /// </summary>
        internal static IEnumerable<Tuple<Guid, string, bool, bool>> CheckForLicenseAllocationViolations()
        {
            var retVal = new List<Tuple<Guid, string, bool, bool>>();
            try
            {
                var allocation = LicenseTracker.Get().GetLicenseInformation().GetAllocation();
                retVal.AddRange(allocationsToCheck.Select(check => new Tuple<Guid, string, bool, bool>(AlarmIdentifiers.LicenseViolation, check.Key, check.Value(allocation) < 0, false)));
            }
            catch (Exception ex)
            {
                Log(Level.Warning, "Error CheckForLicenseAllocationViolations: {0}", ex);
            }

            return retVal;

        }
        #endregion

        #region private static void AsyncAlarm(IEntity dataSource, List<Tuple<Guid, string, bool, bool>> lAlarmingRuleMap)

        /// <summary>
        /// Posts each entry in list order. A null dataSource is handled, because GetMediaId returns
        /// Guid.Empty for it; EvaluateAll calls this with null and only general license entries.
        /// </summary>
        private static void AsyncAlarm(IEntity dataSource, List<Tuple<Guid, string, bool, bool>> lAlarmingRuleMap)
        {
            foreach (var aTuple in lAlarmingRuleMap)
            {
                // Item4 chooses the target. Media-server alarms need the owning server's id, while
                // general alarms carry only the id, text and raise flag.
                if (aTuple.Item4)
                {
                    AsyncAlarmClient.PostMediaServerAlarm(aTuple.Item1, GetMediaId(dataSource), aTuple.Item3, aTuple.Item2);
                }
                else
                {
                    AsyncAlarmClient.PostGeneralAlarm(aTuple.Item1, aTuple.Item2, aTuple.Item3);
                }
            }
        }
        #endregion

        /// <summary>
        /// Finds the media server that owns the entity. COS uses FKNode, the option types and media
        /// entities use MediaServerRefId, and a media server uses its own ID. Any other type, or
        /// null, returns Guid.Empty. The concrete types are tested before the interface and the
        /// base class, so a type that matched two branches would take the earlier one.
        /// </summary>
        private static Guid GetMediaId(IEntity dataSource)
        {
            var mediaId = Guid.Empty;

            if (dataSource is COS)
            {
                mediaId = ((COS)dataSource).FKNode;
            }
            else if (dataSource is SystemOption)
            {
                mediaId = ((SystemOption)dataSource).MediaServerRefId;
            }
            else if (dataSource is SMDROptions)
            {
                mediaId = ((SMDROptions)dataSource).MediaServerRefId;
            }
            else if (dataSource is IMediaEntity)
            {
                mediaId = ((IMediaEntity)dataSource).MediaServerRefId;
            }
            else if (dataSource is MediaServerBase)
            {
                mediaId = dataSource.ID;
            }

            return mediaId;
        }

        #region private static void ValidateAgentWorktimerMismatch()

        /// <summary>
        /// For each COS, finds queues that have wrap-up enabled, are real time, and have a wrap-up
        /// timer longer than the COS work timer. It then collects the agents using that COS who
        /// belong to an agent group that is a member of such a queue. Each COS that loads gets one
        /// post, raised only if at least one agent was found. For example, work timer 30 and a
        /// queue with wrap-up 60 that contains a group with agent 2001 on that COS gives "There are
        /// 1 Agents and 1 Queues (...) affected."
        /// </summary>
        private static void ValidateAgentWorktimerMismatch()
        {
            var lAlarmParams = new List<Tuple<Guid, Guid, List<string>, List<string>>>();
            var lAllAgents = AgentCollection.GetAll();
            var lAllAgentGroups = AgentGroupCollection.GetAll();
            var lAllQueues = QueueCollection.GetAll();
            var lAllCOS = LookupManagerEx.GetLookupValueList<COSCollection>();

            foreach (var cos in lAllCOS)
            {
                // A COS that cannot be loaded is skipped and gets no post, so an alarm raised for
                // it earlier is not cleared here.
                var lCos = COS.GetByID(cos.ID);

                if (lCos != null)
                {
                    var lShorterWorkTimerQueues = new List<string>();
                    var lAffectedAgents = new List<string>();

                    foreach (var queue in lAllQueues.ToArray())
                    {
                        if (queue.IsWrapUpTimeEnabled && queue.IsRealTime && (queue.WrapUpTimerValue > lCos.WorkTimer))
                        {
                            foreach (var agentGroup in lAllAgentGroups.ToArray())
                            {
                                if (queue.MemberIds.Contains(agentGroup.ID))
                                {
                                    foreach(var agent in lAllAgents.ToArray())
                                    {
                                        if (agentGroup.MemberIds.Contains(agent.ID))
                                        {
                                            if (agent.CosRefID == lCos.ID)
                                            {
                                                // The lists hold reporting numbers without
                                                // duplicates, so an agent or queue reached through
                                                // several groups is counted once.
                                                if (!lAffectedAgents.Contains(agent.Reporting))
                                                {
                                                    lAffectedAgents.Add(agent.Reporting);
                                                }

                                                if (!lShorterWorkTimerQueues.Contains(queue.Reporting))
                                                {
                                                    lShorterWorkTimerQueues.Add(queue.Reporting);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The tuple holds the COS id, its media server id from FKNode, the affected
                    // agents and the affected queues. The COS id is used later to look the name up
                    // again when posting.
                    lAlarmParams.Add(new Tuple<Guid, Guid, List<string>, List<string>>(lCos.ID, lCos.FKNode, lAffectedAgents, lShorterWorkTimerQueues));                        
                }
            }

            foreach (var alarm in lAlarmParams)
            {
                // The raise flag comes only from the agent list. The queue list is filled only
                // together with agents, so both lists are empty or both are non-empty.
                AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.AgentWorktimerShorterThanQueue, alarm.Item2, alarm.Item3.Any(), $"Cos: {COS.GetByID(alarm.Item1).Name}", $"There are {alarm.Item3.Count} Agents and {alarm.Item4.Count} Queues ({string.Join(", ", alarm.Item4)}) affected.");
            }
        }

        /// <summary>
        /// Checks non-historical media servers that are licensed for Call Accounting for reporting
        /// numbers used by both an agent and an extension. The lookup list is lazy, so each server
        /// is loaded through GetByID only while the foreach enumerates it.
        /// </summary>
        private static void ValidateAgentProgrammedAsExtension()
        {
            var lMediaServers = LookupManagerEx.GetMediaServerBaseLookupList().Where(mediaServer => !mediaServer.IsHistorical).Where(mediaServer =>
            {
                var lMediaServerObj = MediaServerBase.GetByID(mediaServer.ID);
                return lMediaServerObj != null && lMediaServerObj.IsLicensedForCallAccounting;
            });
            var lAllAgents = AgentCollection.GetAll();
            var lAllExtensions = ExtensionCollection.GetAll();

            foreach (var media in lMediaServers)
            {
                // Weight per reporting number on this server. Values above 1 raise the alarm.
                var reportingNumberToIsRealtime = new Dictionary<string, int>();
                foreach (var agent in lAllAgents.Where(agent => agent.MediaServerRefId.Equals(media.ID)))
                {
                    var isRealtime = agent.IsRealTime ? 1 : 0;

                    // Only the first agent with a given reporting number sets the weight; later
                    // agents with the same number change nothing, so two agents alone never exceed
                    // 1.
                    if (!reportingNumberToIsRealtime.ContainsKey(agent.Reporting))
                    {
                        reportingNumberToIsRealtime.Add(agent.Reporting, isRealtime);
                    }
                }
                // Snapshot of agent numbers taken before extensions are added to the dictionary.
                var agentNumbers = new HashSet<string>(reportingNumberToIsRealtime.Keys);
                foreach (var extn in lAllExtensions.Where(extn => extn.MediaServerRefId.Equals(media.ID)))
                {
                    var isRealtime = extn.IsRealTime ? 1 : 0;
                    
                    // A costed extension that is not real time still counts as 1.
                    if (isRealtime == 0 && extn.IsCosted)
                        isRealtime = 1;
                    
                    if (reportingNumberToIsRealtime.ContainsKey(extn.Reporting))
                    {
                        // Weights add up across agents and extensions. For example, a real-time
                        // agent 2001 plus a costed extension 2001 gives 2, which is raised. A
                        // non-real-time agent plus a costed extension gives 1, which is cleared.
                        // Extensions add weight only to numbers that an agent also uses.
                        if (agentNumbers.Contains(extn.Reporting))
                            reportingNumberToIsRealtime[extn.Reporting] += isRealtime;
                    }
                    else
                    {
                        // An extension-only number is added with its own weight. It can reach at
                        // most 1, so it is always posted as cleared.
                        reportingNumberToIsRealtime.Add(extn.Reporting, isRealtime);
                    }
                }
                // Every number on the server is posted, including numbers with weight 0 or 1.
                // Numbers that no longer collide are cleared this way.
                foreach (var number in reportingNumberToIsRealtime.Keys)
                {
                    var isDuplicated = reportingNumberToIsRealtime[number] > 1;
                    AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.AgentProgrammedAsExtension, media.ID, isDuplicated, number,
                        $"Duplicate reporting number {number} found in both agents and extensions.");
                }
            }
        }
        #endregion

        /// <summary>
        /// this method will raise or clear the hotdeskingAlarm bool based on the value of IsHotdesking
        /// for each agent the are children of the MediaServerBase
        /// </summary>
        internal static void ValidateHotDesking(IEnumerable<MediaServerBase> mediaList, AgentCollection lAgents, IAlarmClient alarmDataReceiver)
        {
            // Historical servers are skipped, even when the caller has already filtered them. Each
            // remaining server gets exactly one post.
            foreach (var media in mediaList.Where(ms => !ms.IsHistorical))
            {
                var isHotDeskingEnabled = false;
                var isTraditionalEnabled = false;

                // Agents are matched to the server by MediaServerRefId. A server with no agents
                // leaves both flags false and is cleared.
                foreach (var agent in lAgents.Where(agent => agent.MediaServerRefId == media.ID))
                {
                    if (agent.IsHotDesking)
                    {
                        isHotDeskingEnabled = true;
                    }
                    else
                        isTraditionalEnabled = true;
                }

                string stateMessage;

                if (isTraditionalEnabled && isHotDeskingEnabled)
                {
                    stateMessage = "Raising HotDesking Alarm, Both Hot Desking and Traditional agents were found on this Media";

                }
                else if(isTraditionalEnabled)
                {
                    stateMessage = "Clearing HotDesking Alarm, this media only has traditional agents.";
                }
                else if (isHotDeskingEnabled)
                {
                    stateMessage = "Clearing HotDesking Alarm, this media only has hotdesking agents.";
                }
                else
                {
                    stateMessage ="Clearing HotDesking Alarm, this media has no agents.";
                }
                
                // The alarm is raised only for a mix of hot-desking and traditional agents. Every
                // other case clears it, with the state message saying which case applied.
                alarmDataReceiver.PostMediaServerAlarm(AlarmIdentifiers.MonitorHotDeskingConfig, media.ID, (isTraditionalEnabled && isHotDeskingEnabled), null, stateMessage);
            }
        }

        /// <summary>
        /// Runs the full pass in a fixed order: per-entity rules, then the cross-entity checks,
        /// then the license alarms alone. The first exception ends the pass; AsyncEvaluateAll's
        /// task logs it.
        /// </summary>
        private static void EvaluateAll()
        {
            using (new DebugStopWatch("Evaluate all alarming business rules took", Level.Main))
            {
                Log(Level.Main, "Started - {0}", cMethodName);

                Log(Level.Sub, "Evaluating on COS...");

                // Both caches are cleared before any lookups, so this pass reads current license
                // and lookup data instead of values cached by an earlier pass.
                LicenseTracker.Clear();
                LookupManagerEx.Reset();

                // Each lookup entry is loaded in full through GetByID, because Evaluate validates
                // the complete object.
                foreach (var cos in LookupManagerEx.GetLookupValueList<COSCollection>().Select(aLookup => COS.GetByID(aLookup.ID)))
                {
                    Evaluate(cos);
                }

                Log(Level.Sub, "Evaluating on SystemOption...");

                foreach (var so in LookupManagerEx.GetLookupValueList<SystemOptionCollection>().Select(aLookup => SystemOption.GetByID(aLookup.ID)))
                {
                    Evaluate(so);
                }

                Log(Level.Sub, "Evaluating on SmdrOptions...");

                foreach (var smdr in LookupManagerEx.GetLookupValueList<SMDROptionsCollection>().Select(aLookup => SMDROptions.GetByID(aLookup.ID)))
                {
                    Evaluate(smdr);
                }

                Log(Level.Sub, "Evaluating on AgentGroup...");

                foreach (var group in LookupManagerEx.GetLookupValueList<AgentGroupCollection>().Select(aLookup => AgentGroup.GetByID(aLookup.ID)))
                {
                    Evaluate(group);
                }

                Log(Level.Sub, "Evaluating on VoiceQueue...");

                // Only voice paths are loaded. The cast relies on WhereVoicePathsOnly returning
                // VoiceQueue instances.
                foreach (var queue in new QueueCollection().WhereVoicePathsOnly().Load())
                {
                    Evaluate((VoiceQueue)queue);
                }

                Log(Level.Sub, "Evaluating on MediaServers...");

                foreach (var server in LookUpManager.MediaServerNonHistoricalOnly)
                {
                    Evaluate(server);
                }

                Log(Level.Sub, "Evaluating on CarrierPlans...");

                // The media server assignments and assigned trunk groups are loaded before
                // Evaluate, so that validation of each carrier plan runs with them already in
                // place.
                foreach (var cp in LookupManagerEx.GetLookupValueList<CarrierPlanCollection>().Select(aLookup => CarrierPlan.GetByID(aLookup.ID)))
                {
                    cp.LoadMediaServerAssignments();
                    cp.LoadAssignedTrunkGroups();
                    Evaluate(cp);
                }

                Log(Level.Sub, "Evaluating on ValidateAgentWorktimerMismatch...");

                ValidateAgentWorktimerMismatch();

                Log(Level.Sub, "Evaluating on ValidateAgentProgrammedAsExtension...");

                ValidateAgentProgrammedAsExtension();

                Log(Level.Sub, "Evaluating on ValidateHotDesking...");

                // AsyncAlarmShim is passed as the IAlarmClient here, so the hot-desking results
                // are posted through the same client path as the other checks.
                ValidateHotDesking(MediaServerCollection.GetAll().Where(ms => !ms.IsHistorical), AgentCollection.GetAll(), new AsyncAlarmShim());
                 Log(Level.Main, "Completed - {0}", cMethodName);

                 // License alarms are posted once more with no entity. The entries are general
                 // alarms, so no media server id is needed.
                 AsyncAlarm(null, CheckForLicenseAllocationViolations().ToList());
            }
        }

        #region private static void Log(Level level, string messageFormat, params object[] messageParams)

        /// <summary>
        /// One logging token is shared by all messages from this class.
        /// </summary>
        private static readonly Token mLogginToken = new Token(typeof(AlarmingBusinessRules));

        /// <summary>
        /// Wraps Logger.Log with the class token, so callers pass only the level, the format and
        /// its arguments.
        /// </summary>
        private static void Log(Level level, string messageFormat, params object[] messageParams)
        {
            Logger.Log(level, mLogginToken, messageFormat, messageParams);
        }
        #endregion
    }
}
