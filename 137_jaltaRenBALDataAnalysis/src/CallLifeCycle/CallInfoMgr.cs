/*
 * Correlates three record streams into one CallInfo per call: SMDR call-detail records, ACD agent
 * or extension records, and MiTAI call-control events. ProcessRecord sends each record to the
 * SMDR, ACD or MiTAI path. Each path looks for a partly built call in a set of caches keyed by
 * temporary device keys. The caches hold ACD calls in progress, calls waiting for SMDR, calls
 * waiting for an ACD idle, conference, stale, informational and IVR calls. MiTAI events wait in
 * per-device timestamp dictionaries until an SMDR or ACD match pulls in their conversation. When a
 * call is judged complete, MoveCallToProcessed merges it with any processed call sharing a local
 * ID and records the local-to-global mapping. It also credits the call to a minute interval. Audit
 * and AuditIntervals later flush whole intervals once they fall behind the flush threshold, and
 * Flush drains every cache at once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using StatisticsGlobal = jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using Extn = jaltaRen.BAL.DataAnalysis.Devices.Extn;
using VoiceAgent = jaltaRen.BAL.DataAnalysis.Statistics.Agents.VoiceAgent;
using VoiceExtn = jaltaRen.BAL.DataAnalysis.Statistics.Extension.VoiceExtn;
using StatisticsQueue = jaltaRen.BAL.DataAnalysis.Statistics.Queues.StatisticsQueue;

using CallEvent = jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents.CallEvent;
using CallEventData = jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventData;
namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
    /// <summary>
    /// Holds every in-flight and processed call for one statistics manager. All state lives in the
    /// dictionaries below and is changed in place by the record-processing methods, so the order in
    /// which records arrive decides which cache a call ends up in.
    /// </summary>
    public class CallInfoMgr
    {
        #region Members
        /// <summary>
        /// Snapshots of expired linker conversations, stored by LinkerOnConvExpired under every
        /// global call ID of the conversation. GetMiTaiEventsByCallID reads them when the live
        /// tracker no longer knows the call, then removes all keys of that snapshot together. Flush
        /// clears it.
        /// </summary>
        protected Dictionary<string, LifecycleLinkerCall> m_linkerExpiredCalls = new Dictionary<string, LifecycleLinkerCall>();
        /// <summary>
        /// Completed calls keyed by their global call ID. They stay here, still reachable through
        /// m_IDLinker, until FlushInterval flushes the interval they were credited to or Flush
        /// drains everything.
        /// </summary>
        private Dictionary<Guid, CallInfo> m_ProcessedCalls;
        /// <summary>
        /// Per temporary ACD key, the calls being built from ACD records, in arrival order. First
        /// is the oldest and Last is the newest call, which most linking decisions try first.
        /// </summary>
        private Dictionary<string, LinkedList<CallInfo>> m_ACDCallsInprogress;
        /// <summary>
        /// MiTAI agent-side events (originated, received, cleared, established) waiting to be
        /// matched. Keyed by MiTAI temporary key, then by absolute event time.
        /// StoreNewMitaiEventByTimeStamp keeps the inner keys unique by shifting collisions
        /// forward.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, CallEvent>> m_MiTaiAgentEventsReceived;
        /// <summary>
        /// MiTAI queue-side events (queued, path request, distribute, deliver, close) keyed like
        /// the agent dictionary. A second event with the same key and time overwrites the first.
        /// </summary>
        private Dictionary<string, Dictionary<DateTime, CallEvent>> m_MiTaiQueueEventsReceived;
        /// <summary>
        /// Calls whose ACD side is finished but that have not yet received an SMDR record, listed
        /// per temporary key so several can wait on one device.
        /// </summary>
        private Dictionary<string, LinkedList<CallInfo>> m_CallsMissingSMDRRecord;
        /// <summary>
        /// Calls that already have an SMDR record and ACD events but still wait for the terminating
        /// ACD idle record. There is at most one per temporary key, so a second call on the same
        /// key forces a swap in ProcessSMDRRecord.
        /// </summary>
        private Dictionary<string, CallInfo> m_CallsMissingACDIdleEvent;
        /// <summary>
        /// Calls given up as timed out, keyed by CallLifeCycleHelper.CreateProcessedKey. That key
        /// starts with the temporary key, which FindStaleCallInfoByTimestamp relies on when it
        /// matches by prefix.
        /// </summary>
        private Dictionary<string, CallInfo> m_StaleCalls;
        /// <summary>
        /// Calls in a conference, keyed by the temporary key of the third party so that the other
        /// leg's ACD or stale call can be merged into them later.
        /// </summary>
        private Dictionary<string, CallInfo> m_ConferenceCallsInProgress;
        /// <summary>
        /// Maps each local call ID to the global call ID of the processed call that owns it.
        /// Lookups and merges in MoveCallToProcessed, GetCallInfo and findProcessedCallInfo all go
        /// through it.
        /// </summary>
        private Dictionary<string, Guid> m_IDLinker;
        /// <summary>
        /// Keys are built as a temporary key, an underscore and a trunk or third-party ID. Entries
        /// are dropped by FlushInterval once their last record is older than the interval being
        /// flushed.
        /// </summary>
        private Dictionary<string, CallInfo> m_InformationalCalls; // Supports SuperExtendedwithSeconds calltags -X999, -N999
        /// <summary>
        /// Buckets of global call IDs by the minute interval of each call's first record. Its
        /// interval size equals m_FlushIntervalSizeInMinutes, so Init must run after that field is
        /// set.
        /// </summary>
        private MinuteIntervalManager<Guid> m_IntervalManager;
        /// <summary>
        /// Set once by the constructor and exposed through DeviceManager and StatisticManager; most
        /// lookups, the conversation tracker and stream checks go through it.
        /// </summary>
        private StatisticMgr m_DeviceMgr;
        /// <summary>
        /// Ensures the SMDR format warning in ValidateSMDREvent is logged only once per instance.
        /// </summary>
        private bool m_SmdrFormatWarningFired = false;
        /// <summary>
        /// True only when the registry flush location exists. Every FlushCache and
        /// FlushMiTaiInProgressCache dump is gated on it.
        /// </summary>
        private bool m_DebugEnvironment = false;
        /// <summary>
        /// Folder for the debug cache dumps; null unless Init found an existing directory.
        /// </summary>
        private string m_FlushLocation = null;
        /// <summary>
        /// Readonly, so it can only be set in the constructor; the -1 initializer is replaced
        /// before Init runs.
        /// </summary>
        private readonly int m_FlushIntervalSizeInMinutes = -1;
        /// <summary>
        /// Extra minutes added to the interval size before an interval is old enough to flush; read
        /// from settings in the constructor.
        /// </summary>
        private readonly int m_FlushIntervalWindowSizeInMinutes = -1;
        /// <summary>
        /// Absolute time of the last full audit. MinValue means no audit has run yet, and Audit
        /// seeds it on its first call instead of auditing.
        /// </summary>
        private DateTime m_LastAudit = DateTime.MinValue;
        /// <summary>
        /// Calls that received IVR enter or exit events, stored under each of their global call
        /// IDs. CreditVWM uses this to attach call-flow names and conditions.
        /// </summary>
        private readonly Dictionary<string, CallInfo> m_ivrCalls = new Dictionary<string, CallInfo>();
        /// <summary>
        /// Captured once at construction, so every dump file written by this instance shares one
        /// timestamp in its name and is opened in append mode.
        /// </summary>
        private DateTime m_TimeNow = DateTime.Now;
        /// <summary>
        /// Counts absolute-time fallbacks so the warning in GetAbsoluteACDTime is logged only the
        /// first time.
        /// </summary>
        private int m_errorLogCounter = 0;

        /// <summary>
        /// Lazily loaded by DefaultNonComplianceCode and replaceable through its setter.
        /// </summary>
        private AccCode defaultNonComplianceCode;

        #endregion

        #region C-Tor
        /// <summary>
        /// Builds the manager with an interval size in minutes. The size must divide the 1440
        /// minutes of a day exactly: 15 gives 96 intervals and passes, while 7 leaves a remainder
        /// of 5 and throws. A size of 0 fails in the modulo itself with a division error.
        /// </summary>
        public CallInfoMgr(StatisticMgr DeviceManager, int FlushIntervalSize)
        {
            m_DeviceMgr = DeviceManager;
            if ((1440 % FlushIntervalSize) > 0)
            {
                throw new Exception("Invalid flush interval size. Value has to divide 24 hours into equal whole-minute intervals");
            }

            // Stored before Init, because Init sizes the interval manager from this field.
            m_FlushIntervalSizeInMinutes = FlushIntervalSize;
            // Threshold arithmetic in FlushIntervalThresholdInMinutes adds this window to the
            // interval size.
            m_FlushIntervalWindowSizeInMinutes = StatisticsGlobal.StatisticGlobal.Settings.LifeCycleFlushSlidingWindowSizeInMinutes;
          
            // Init also reads the registry and can throw if the configured dump folder is missing,
            // which aborts construction.
            Init();
            // Subscribes after the caches exist so an expiry raised right away can be stored. The
            // handler reads StatisticManager, so a null device manager here fails at this point.
            StatisticManager.CallTracking.OnConvExpired += new ConversationTracker.ConvExpiredEventHandler(LinkerOnConvExpired);
        }

        /// <summary>
        /// Uses the configured lifecycle flush interval as the interval size and otherwise behaves
        /// like the two-argument constructor.
        /// </summary>
        public CallInfoMgr(StatisticMgr DeviceManager): this(DeviceManager, StatisticsGlobal.StatisticGlobal.Settings.LifeCycleFlushIntervalInMinutes)
        {

        }

        #endregion

        #region Properties

        public StatisticMgr DeviceManager
        {
            get { return m_DeviceMgr; }
        }

        /// <summary>
        /// Same object as DeviceManager, but a null value is logged as a warning before it is
        /// returned, so callers that dereference it still fail.
        /// </summary>
        public StatisticMgr StatisticManager
        {
            get
            {
                if (m_DeviceMgr == null)
                {
                    Logger.Log(Level.WARN, new Token("StatisticManager"), "Statistic Mgr is null for CallInfoManager");
                }

                return m_DeviceMgr;
            }
        }

        /// <summary>
        /// Loads the default non-compliance account code on first read. When no device manager
        /// exists it returns null without caching, so a later read retries the lookup. The setter
        /// replaces the cached value outright.
        /// </summary>
        public AccCode DefaultNonComplianceCode
        {
            get
            {
                if (defaultNonComplianceCode == null)
                {
                    if (m_DeviceMgr == null)
                    {
                        return null;
                    }
                    defaultNonComplianceCode = m_DeviceMgr.GetAccCode(AccCode.DefaultNonComplianceCodeID, Guid.Empty);
                }
                return defaultNonComplianceCode;
            }
            set
            {
                defaultNonComplianceCode = value;
            }
        }

        public bool IsLifeCycleReportingOn
        {
            // Goes through StatisticManager, so a null device manager logs a warning and then
            // fails on the dereference.
            get { return StatisticManager.Enterprise.IsLifeCycleReportsOn; }
        }

        /// <summary>
        /// Minutes an interval must lag behind the current time before AuditIntervals flushes it.
        /// For example, a 15-minute size and a 5-minute window give 20.
        /// </summary>
        public int FlushIntervalThresholdInMinutes
        {
            get { return m_FlushIntervalSizeInMinutes + m_FlushIntervalWindowSizeInMinutes; }
        }

        #endregion

        #region Public API

        /// <summary>
        /// Entry point for every incoming record. ACD records whose parser reports a MiTAI stream
        /// event are buffered by ProcessMiTaiRecord, other ACD records build calls in
        /// ProcessACDRecord, and SMDR records go to ProcessSMDRRecord. Any exception is logged and
        /// swallowed, so one bad record does not stop the stream; its partial changes to the caches
        /// remain.
        /// </summary>
        public void ProcessRecord(IRecord Record)
        {
            try
            {
                // Remains MinValue for ACD records, so only SMDR records drive AuditIntervals
                // here. Audit then falls back to tracker time through GetAbsoluteACDTime.
                DateTime smdrRecordGenerated = DateTime.MinValue;

                if (RecordHelper.IsACD(Record))
                {
                    IACDRecord acdRecord = Record as IACDRecord;

                    if (acdRecord == null)
                    {
                        Logger.Log(Level.ERROR, new Token("ProcessRecord"), "ACD record could not be converted to ACD");
                        return;
                    }

                    // The parser may not implement the MiTAI interface; a failed cast counts as a
                    // plain ACD record.
                    IMiTAIFunctionCode miTaiCode = acdRecord.Parser as IMiTAIFunctionCode;

                    if (miTaiCode != null && miTaiCode.IsPFMiTAIStreamEvent)
                    {
                        ProcessMiTaiRecord(acdRecord);
                    }
                    else
                    {
                        ProcessACDRecord(acdRecord);
                    }
                }
                else if (RecordHelper.IsSMDR(Record))
                {
                    ISMDRRecord smdrRecord = RecordHelper.SMDRCast(Record);

                    if (smdrRecord == null)
                    {
                        Logger.Log(Level.ERROR, new Token("ProcessRecord"), "SMDR record could not be converted to SMDR");
                        return;
                    }

                    ProcessSMDRRecord(smdrRecord);
                    // Rebuilds the generated time from its components, which drops sub-second
                    // ticks and yields a DateTime of unspecified kind.
                    smdrRecordGenerated = new DateTime(
                        smdrRecord.Parser.RecordGenerated.Year,
                        smdrRecord.Parser.RecordGenerated.Month,
                        smdrRecord.Parser.RecordGenerated.Day,
                        smdrRecord.Parser.RecordGenerated.Hour,
                        smdrRecord.Parser.RecordGenerated.Minute,
                        smdrRecord.Parser.RecordGenerated.Second);
                }
                else
                {
                    Logger.Log(Level.ERROR, new Token("ProcessRecord"), "Unknown Record Type");
                }

                // In most scenorios Day flip will triger audit and AUditIntervals to expire all the calls of old day.
                // Still if no record flows from midnight till next day, we need to audtit based on record generated time
                if (smdrRecordGenerated != DateTime.MinValue && smdrRecordGenerated.Year > 1)
                {
                    // Runs on every SMDR record with a real timestamp, unlike Audit, which
                    // rate-limits itself to one pass per 300 seconds.
                    AuditIntervals(smdrRecordGenerated);
                }

                // Audit triggers after 5 mins from last record. 
                Audit(smdrRecordGenerated);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, new Token("ProcessRecord"), "Failed to process current record - {0} InnerException: {1} {2}", ex.Message, ex.InnerException, ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds a call by device and time. First it looks among calls still in progress, matching
        /// within 3 seconds of their start, then it runs the processed-call hunt of
        /// findProcessedCallInfo without the recording filter. Returns null, with a debug log, when
        /// neither finds one.
        /// </summary>
        public CallInfo GetCallInfo(string MediaServerID, DateTime TimeStamp, string ExtensionID, string AgentID)
        {
            CallInfo callinfo = findInProgressCallInfo(MediaServerID, TimeStamp, ExtensionID, AgentID);
            if (callinfo != null)
            {
                return callinfo;
            }

            callinfo = findProcessedCallInfo(MediaServerID, TimeStamp, ExtensionID, AgentID, false);
            if (callinfo != null)
            {
                return callinfo;
            }

            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token("GetCallInfo"), "Cannot find CallInfo for Media = {0}, timestamp = {1}, Extension = {2}, Agent = {3}", MediaServerID, TimeStamp, ExtensionID, AgentID ?? "(none)");
            }
            return null;
        }

        /// <summary>
        /// Finds a processed call by SMDR IDs. The call ID wins over the associated call ID when
        /// both are linked, and the associated ID is used only when it is non-empty. A linked ID
        /// whose global ID is no longer in m_ProcessedCalls yields null. A null call ID throws.
        /// </summary>
        public CallInfo GetCallInfo(string SmdrCallID, string SmdrAssociatedCallID)
        {
            if (SmdrCallID == null)
            {
                throw new ArgumentException("SMDR Call ID cannot be null");
            }

            CallInfo callinfo = null;
            string mapKey = null;

            if (m_IDLinker.ContainsKey(SmdrCallID))
            {
                mapKey = SmdrCallID;
            }
            else if (!String.IsNullOrEmpty(SmdrAssociatedCallID) &&
                                    m_IDLinker.ContainsKey(SmdrAssociatedCallID))
            {
                mapKey = SmdrAssociatedCallID;
            }

            if (mapKey != null)
            {
                Guid globalID = m_IDLinker[mapKey];
                // The linker can outlive a processed entry after a merge or an interval flush, so
                // the global ID is checked before use.
                if (m_ProcessedCalls.ContainsKey(globalID))
                {
                    callinfo = m_ProcessedCalls[globalID];
                }
                else
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, new Token("GetCallInfo"), "localID {0} has global ID in linker that is different than in processed buffer", mapKey);
                    }
                }
            }

            if (callinfo == null)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("GetCallInfo"), "Cannot find CallInfo for SMDR CallID = {0}, AssocCallID = {1}", SmdrCallID, String.IsNullOrEmpty(SmdrAssociatedCallID) ? "null" : SmdrAssociatedCallID);
                }
            }

            return callinfo;
        }

        /// <summary>
        /// Drains every cache into processed and flushes all processed calls, but only when the
        /// voice device stream is the bulk stream; otherwise nothing changes. Pending calls are
        /// moved first so that incomplete calls are flushed as well. The linker map, the MiTAI
        /// event dictionaries and the interval manager are left as they are. Returns true in both
        /// cases.
        /// </summary>
        public bool Flush()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (StatisticManager.VoiceDeviceStatStream is DataExport.VoiceDeviceStatBulkStream)
            {
                // Dumps of each cache are written before anything moves, so the files show the
                // state as it was before the drain.
                if (m_DebugEnvironment)
                {
                    FlushCache(m_ProcessedCalls, "ProcessedCalls");
                    FlushCache(m_CallsMissingSMDRRecord, "CallsMissingSMDRInfo");
                    FlushCache(m_ACDCallsInprogress, "ACDCallsInprogress");
                    FlushCache(m_MiTaiAgentEventsReceived, "MiTaiCallsInProgress");
                    FlushCache(m_CallsMissingACDIdleEvent, "CallsMissingACDIdleEvent");
                    FlushCache(m_StaleCalls, "StaleCalls");
                    FlushCache(m_ConferenceCallsInProgress, "ConferenceCallsInProgress");
                }

                // MoveCallToProcessed does not touch this dictionary, so it can be enumerated
                // while its calls move; it is cleared once the loop ends.
                foreach (string key in m_CallsMissingSMDRRecord.Keys)
                {
                    foreach (CallInfo call in m_CallsMissingSMDRRecord[key])
                    {
                        MoveCallToProcessed(call);
                    }
                }
                m_CallsMissingSMDRRecord.Clear();

                foreach (LinkedList<CallInfo> linkedList in m_ACDCallsInprogress.Values)
                {
                    foreach (CallInfo call in linkedList)
                    {
                        MoveCallToProcessed(call);
                    }
                }
                m_ACDCallsInprogress.Clear();

                foreach (CallInfo call in m_CallsMissingACDIdleEvent.Values)
                {
                    MoveCallToProcessed(call);
                }
                m_CallsMissingACDIdleEvent.Clear();

                foreach (CallInfo call in m_ConferenceCallsInProgress.Values)
                {
                    MoveCallToProcessed(call);
                }
                m_ConferenceCallsInProgress.Clear();

                foreach (CallInfo call in m_StaleCalls.Values)
                {
                    MoveCallToProcessed(call);
                }
                m_StaleCalls.Clear();
                // Expired linker snapshots still unused are discarded, so MiTAI data for those
                // conversations can no longer be attached.
                m_linkerExpiredCalls.Clear();

                // Each processed call flushes its own data; the dictionary is cleared only after
                // all of them have run.
                foreach (CallInfo call in m_ProcessedCalls.Values)
                {
                    call.Flush();
                }
                m_ProcessedCalls.Clear();

                m_InformationalCalls.Clear();
                m_ivrCalls.Clear();
                sw.Stop();
                // Logs a warning when the whole drain takes more than 1.5 seconds.
                if (sw.ElapsedMilliseconds > 1500)
                {
                    Logger.Log(Level.WARN, "CallInfoMgr:Flush() took {0} : ", sw.Elapsed);
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Flushes one minute interval. Pending calls whose absolute first-record time lies within
        /// Start and End, both bounds included, are moved to processed. The processed calls
        /// credited to the interval are then flushed and unlinked. MiTAI events stamped in the
        /// interval are dropped, and informational and IVR calls whose last record precedes the
        /// interval start are forgotten. Matches are gathered into temporary dictionaries first,
        /// because removing entries from a dictionary while enumerating it would throw.
        /// </summary>
        public bool FlushInterval(MinuteInterval<Guid> Interval)
        {
            try
            {
                // Verbose logging needs both the application setting and the logger's debug level.
                if (Properties.Settings.Default.LogCallInfoMgrRecordProcessingVerbosely && Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "CallInfoMgr.FlushInterval() - Interval start: {0}, interval end: {1}", Interval.Start, Interval.End);
                }

                Dictionary<string, LinkedList<CallInfo>> SMDRCallsList = new Dictionary<string, LinkedList<CallInfo>>();

                foreach (string key in m_CallsMissingSMDRRecord.Keys)
                {
                    foreach (CallInfo call in m_CallsMissingSMDRRecord[key])
                    {
                        // Both bounds are inclusive. For an interval from 10:00 to 10:15, a call
                        // whose first record is at exactly 10:15:00 is taken, while one at
                        // 10:15:01 waits for the next interval.
                        if (Interval.Start.ToUniversalTime() > call.AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;
                        if (Interval.End.ToUniversalTime() < call.AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;

                        if (!SMDRCallsList.ContainsKey(key))
                        {
                            LinkedList<CallInfo> linkedList = new LinkedList<CallInfo>();
                            SMDRCallsList.Add(key, linkedList);
                        }

                        SMDRCallsList[key].AddLast(call);
                    }
                }

                Dictionary<string, LinkedList<CallInfo>> ACDCallsList = new Dictionary<string, LinkedList<CallInfo>>();

                foreach (string key in m_ACDCallsInprogress.Keys)
                {
                    // Empty lists are queued with a null value, so the removal loop below deletes
                    // their keys without moving anything.
                    if (m_ACDCallsInprogress[key].Count == 0)
                    {
                        ACDCallsList.Add(key, null);
                        continue;
                    }

                    // Only the newest call of the list is checked against the interval; when it
                    // matches, every call under that key moves together.
                    if (Interval.Start.ToUniversalTime() > m_ACDCallsInprogress[key].Last.Value.AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;
                    if (Interval.End.ToUniversalTime() < m_ACDCallsInprogress[key].Last.Value.AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;

                    ACDCallsList.Add(key, m_ACDCallsInprogress[key]);
                }

                Dictionary<string, CallInfo> ACDIdleCallsList = new Dictionary<string, CallInfo>();

                foreach (string key in m_CallsMissingACDIdleEvent.Keys)
                {
                    if (Interval.Start.ToUniversalTime() > m_CallsMissingACDIdleEvent[key].AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;
                    if (Interval.End.ToUniversalTime() < m_CallsMissingACDIdleEvent[key].AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;

                    ACDIdleCallsList.Add(key, m_CallsMissingACDIdleEvent[key]);
                }

                Dictionary<string, CallInfo> StaleCallsList = new Dictionary<string, CallInfo>();

                foreach (string key in m_StaleCalls.Keys)
                {
                    if (Interval.Start.ToUniversalTime() > m_StaleCalls[key].AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;
                    if (Interval.End.ToUniversalTime() < m_StaleCalls[key].AbsoluteTimeOfFirstRecord.ToUniversalTime()) continue;

                    StaleCallsList.Add(key, m_StaleCalls[key]);
                }

                Dictionary<string, CallInfo> InformationalCallsList = new Dictionary<string, CallInfo>();
                // Informational calls use a different rule from the other caches: the last record
                // must be strictly before the interval start, not inside the interval.
                foreach (KeyValuePair<string, CallInfo> pair in m_InformationalCalls)
                {
                    if (pair.Value.AbsoluteGeneratedTimeOfLastRecord.ToUniversalTime() < Interval.Start.ToUniversalTime())
                    {
                        InformationalCallsList.Add(pair.Key, pair.Value);
                    }
                }

                Dictionary<string, CallInfo> ivrCallsList = new Dictionary<string, CallInfo>();
                foreach (KeyValuePair<string, CallInfo> pair in m_ivrCalls)
                {
                    if (pair.Value.AbsoluteGeneratedTimeOfLastRecord.ToUniversalTime() < Interval.Start.ToUniversalTime())
                    {
                        ivrCallsList.Add(pair.Key, pair.Value);
                    }
                }

                // 
                // Flush the call to Processed
                //

                FlushCache(SMDRCallsList, "CallsMissingSMDRInfo");
                // Calls are collected while moving and removed from the live list afterwards, so
                // the list is not changed during its own enumeration.
                foreach (string key in SMDRCallsList.Keys)
                {
                    List<CallInfo> calls = new List<CallInfo>();
                    foreach (CallInfo call in SMDRCallsList[key])
                    {
                        MoveCallToProcessed(call);
                        calls.Add(call);
                    }

                    foreach (CallInfo call in calls)
                    {
                        m_CallsMissingSMDRRecord[key].Remove(call);
                    }

                    // A key whose list is now empty is removed so later lookups do not find an
                    // empty list.
                    if (m_CallsMissingSMDRRecord[key].Count < 1)
                    {
                        m_CallsMissingSMDRRecord.Remove(key);
                    }
                }
                SMDRCallsList.Clear();

                FlushCache(ACDCallsList, "ACDCallsInprogress");
                foreach (string key in ACDCallsList.Keys)
                {
                    LinkedList<CallInfo> callsList = ACDCallsList[key];
                    if (callsList != null)
                    {
                        foreach (CallInfo call in callsList)
                        {
                            MoveCallToProcessed(call);
                        }
                    }

                    // The whole key goes, since every call in that list was selected or the list
                    // was already empty.
                    m_ACDCallsInprogress.Remove(key);
                }
                ACDCallsList.Clear();

                FlushCache(ACDIdleCallsList, "CallsMissingACDIdleEvent");
                foreach (string key in ACDIdleCallsList.Keys)
                {
                    MoveCallToProcessed(ACDIdleCallsList[key]);
                    m_CallsMissingACDIdleEvent.Remove(key);
                }
                ACDIdleCallsList.Clear();

                FlushCache(StaleCallsList, "StaleCalls");
                foreach (string key in StaleCallsList.Keys)
                {
                    MoveCallToProcessed(StaleCallsList[key]);
                    m_StaleCalls.Remove(key);
                }
                StaleCallsList.Clear();

                MinuteInterval<Guid> callsMatchingInterval = m_IntervalManager.GetCreateInterval(Interval.Start);

                // When the manager has no interval for this start, the interval passed in supplies
                // the call IDs.
                if (callsMatchingInterval == null)
                {
                    callsMatchingInterval = Interval;
                }

                List<Guid> globalCallIdList = callsMatchingInterval.Data; // GetCreateInterval sometimes triggers a new MinuteInterval::ctor
                Dictionary<Guid, CallInfo> ValidCallsToFlush = new Dictionary<Guid, CallInfo>();

                // building a new dictionary with only those calls that map from our interval
                foreach (Guid id in globalCallIdList)
                {
                    // An ID can be listed more than once, or may belong to a call that was merged
                    // away and removed from processed; both are skipped.
                    if (m_ProcessedCalls.ContainsKey(id) && !ValidCallsToFlush.ContainsKey(id))
                    {
                        ValidCallsToFlush.Add(id, m_ProcessedCalls[id]);
                    }
                }

                FlushCache(ValidCallsToFlush, "ProcessedCalls");

                foreach (Guid key in ValidCallsToFlush.Keys)
                {
                    // Each link is removed only while it still points at this call, so local IDs
                    // re-pointed to a newer merged call survive the flush.
                    ValidCallsToFlush[key].Flush();

                    foreach (string id in m_ProcessedCalls[key].LocalIDs.Keys)
                    {
                        if (m_IDLinker.ContainsKey(id) && m_IDLinker[id] == key)
                        {
                            m_IDLinker.Remove(id);
                        }
                    }

                    // Removing the processed entry is what lets GetCallInfo and
                    // findProcessedCallInfo stop returning a flushed call.
                    m_ProcessedCalls.Remove(key);
                }
                ValidCallsToFlush.Clear();

                // flush the mitai in progress calls
                Dictionary<string, List<DateTime>> inboundRemoveKeysToFlush = new Dictionary<string, List<DateTime>>();
                // MiTAI agent events use their timestamp key, not a call's first record, for the
                // same inclusive interval test.
                foreach (string key in m_MiTaiAgentEventsReceived.Keys)
                {
                    foreach (DateTime stamp in m_MiTaiAgentEventsReceived[key].Keys)
                    {
                        if (Interval.Start.ToUniversalTime() > stamp.ToUniversalTime()) continue;
                        if (Interval.End.ToUniversalTime() < stamp.ToUniversalTime()) continue;
                       
                        if (!inboundRemoveKeysToFlush.ContainsKey(key))
                        {
                            inboundRemoveKeysToFlush[key] = new List<DateTime>();
                        }

                        inboundRemoveKeysToFlush[key].Add(stamp);
                    }
                }

                foreach (string key in inboundRemoveKeysToFlush.Keys)
                {
                    foreach (DateTime timeStamp in inboundRemoveKeysToFlush[key])
                    {
                        // The dump reads the event before it is removed.
                        FlushMiTaiInProgressCache(key, timeStamp);
                        m_MiTaiAgentEventsReceived[key].Remove(timeStamp);
                    }

                    // Keys left with no timestamps are removed so ContainsKey checks elsewhere
                    // stay meaningful.
                    if (m_MiTaiAgentEventsReceived[key].Count == 0)
                    {
                        m_MiTaiAgentEventsReceived.Remove(key);
                    }
                }
                inboundRemoveKeysToFlush.Clear();

                Dictionary<string, List<DateTime>> queueRemoveKeysToFlush = new Dictionary<string, List<DateTime>>();
                foreach (string key in m_MiTaiQueueEventsReceived.Keys)
                {
                    foreach (DateTime stamp in m_MiTaiQueueEventsReceived[key].Keys)
                    {
                        if (Interval.Start.ToUniversalTime() > stamp.ToUniversalTime()) continue;
                        if (Interval.End.ToUniversalTime() < stamp.ToUniversalTime()) continue;
                    
                        if (!queueRemoveKeysToFlush.ContainsKey(key))
                        {
                            queueRemoveKeysToFlush[key] = new List<DateTime>();
                        }

                        queueRemoveKeysToFlush[key].Add(stamp);
                    }
                }

                foreach (string key in queueRemoveKeysToFlush.Keys)
                {
                    foreach (DateTime timeStamp in queueRemoveKeysToFlush[key])
                    {
                        FlushMiTaiInProgressCache(key, timeStamp);
                        m_MiTaiQueueEventsReceived[key].Remove(timeStamp);
                    }

                    if (m_MiTaiQueueEventsReceived[key].Count == 0)
                    {
                        m_MiTaiQueueEventsReceived.Remove(key);
                    }
                }
                queueRemoveKeysToFlush.Clear();

                // Flushing the Informational calls
                foreach (string key in InformationalCallsList.Keys)
                {
                    m_InformationalCalls.Remove(key);
                }
                InformationalCallsList.Clear();

                //flushing the IVR calls
                foreach (string key in ivrCallsList.Keys)
                {
                    m_ivrCalls.Remove(key);
                }
                ivrCallsList.Clear();
                
            }
            catch (Exception ex)
            {
                // Logs at debug level only and rethrows, so AuditIntervals and ProcessRecord see
                // the failure.
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("FlushInterval"), ex.Message);
                }
                throw;
            }

            return true;
        }

        /// <summary>
        /// Rate-limits full audits to one per 300 seconds of absolute time. The first call only
        /// seeds m_LastAudit. For example, with the last audit at 10:00:00, a time of 10:05:00 is
        /// exactly 300 seconds and does not audit, while 10:05:01 audits and becomes the new mark.
        /// DoAudit receives the raw CurrentTime, not the absolute one.
        /// </summary>
        public void Audit(DateTime CurrentTime)
        {
            // When the tracker has a current time, that time replaces CurrentTime, so ACD records
            // passing MinValue still advance the audit clock.
            DateTime absoluteCurrentTime = GetAbsoluteACDTime(CurrentTime);

            if (m_LastAudit == DateTime.MinValue)
            {
                m_LastAudit = absoluteCurrentTime;
            }

            TimeSpan diff = (absoluteCurrentTime.ToUniversalTime()).Subtract(m_LastAudit.ToUniversalTime());
            if (diff.TotalSeconds > 300)
            {
                DoAudit(CurrentTime);
                m_LastAudit = absoluteCurrentTime;
            }
        }

        /// <summary>
        /// Handles a conversation expiring in the linker. Only with the bulk stream, with lifecycle
        /// reports or historical lifecycle enabled, and only for conversations that started on
        /// voice media, it takes a snapshot: IVR times, caller name, IVR port, media and the MiTAI
        /// events accepted by ShouldMitaiEventBeAdded. The snapshot is kept so SMDR or ACD records
        /// that arrive later can still attach it.
        /// </summary>
        protected void LinkerOnConvExpired(object sender, ConvMetadata call)
        {
            if (StatisticManager.VoiceDeviceStatStream is DataExport.VoiceDeviceStatBulkStream)
            {
                if (StatisticManager.Enterprise.IsLifeCycleReportsOn || StatisticsGlobal.StatisticGlobal.Settings.EnableLifeCycleHistorical)
                {
                    if (call.OriginatingMedia != null && MediaTypeHelper.IsVoiceMedia(call.OriginatingMedia.NodeType))
                    {
                        // The IVR port is stored as an empty string when the conversation has no
                        // valid port, matching the live path in CreateIVREvents.
                        LifecycleLinkerCall linkerCall = new LifecycleLinkerCall() {
                            UniqueID = call.UniqueID,
                            IVREnterTime = call.IVREnter,
                            IVRExitTime = call.IVRExit,
                            PFCallerName = call.GetData("PFCALLERNAME"),
                            OriginatingMediaPkey=call.OriginatingMedia.PKey,
                            MitaiCallEvents = new List<CallEventData>(),
                            GlobalCallIds = new HashSet<string>(call.GlobalCallIDs),
                            IVRPort = call.HasValidIQPort ? call.IQPort : String.Empty,
                            MediaID = call.OriginatingMedia.ID};

                        foreach (CallEventData evnt in call.Events)
                        {
                            // Events without a base event are skipped; a diverted event also sets
                            // the flag on the snapshot.
                            if (evnt.BaseEvent != null && CallLifeCycleHelper.ShouldMitaiEventBeAdded(evnt.BaseEvent.EventType))
                            {
                                linkerCall.MitaiCallEvents.Add(evnt);

                                if (evnt.BaseEvent.EventType == EventType.CallDivertedEvent)
                                {
                                    linkerCall.ContainsDivertedEvent = true;
                                }
                            }
                        }

                        //store the same linker call against every Global Id associated with it for later processing
                        foreach (string key in call.GlobalCallIDs)
                        {
                            // Because LifecycleLinkerCall is a struct, each key holds its own
                            // copy, but all copies share one event list and one global ID set.
                            // GetMiTaiEventsByCallID relies on that set to remove every copy at
                            // once.
                            this.m_linkerExpiredCalls[key] = linkerCall;
                        }
                    }                        
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Creates all caches and reads the optional dump folder from the 32-bit view of the
        /// local-machine registry. With no key or no value, dumps stay off. A value naming an
        /// existing directory turns dumps on. A value naming a missing directory throws, which
        /// aborts the constructor.
        /// </summary>
        protected void Init()
        {
            m_ProcessedCalls = new Dictionary<Guid, CallInfo>();
            m_ACDCallsInprogress = new Dictionary<string, LinkedList<CallInfo>>();
            m_MiTaiAgentEventsReceived = new Dictionary<string, Dictionary<DateTime, CallEvent>>();
            m_MiTaiQueueEventsReceived = new Dictionary<string, Dictionary<DateTime, CallEvent>>();
            m_CallsMissingSMDRRecord = new Dictionary<string, LinkedList<CallInfo>>();
            m_CallsMissingACDIdleEvent = new Dictionary<string, CallInfo>();
            m_StaleCalls = new Dictionary<string, CallInfo>();
            m_ConferenceCallsInProgress = new Dictionary<string, CallInfo>();
            m_IDLinker = new Dictionary<string, Guid>();
            m_InformationalCalls = new Dictionary<string, CallInfo>();
            // The interval manager gets the interval size, which is why the constructor sets that
            // field before calling Init.
            m_IntervalManager = new MinuteIntervalManager<Guid>(m_FlushIntervalSizeInMinutes);
            
            RegistryKey regKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common");
            object regVal = regKey == null ? null : regKey.GetValue("LifeCycleFlushLocation");
            if (regVal != null)
            {
                string tempLocation = regVal.ToString();
                if ((new DirectoryInfo(tempLocation)).Exists)
                {
                    m_DebugEnvironment = true;
                    m_FlushLocation = tempLocation;
                }
                else
                {
                    throw new Exception("Invalid Flush Location Specified by reg value LifeCycleFlushLocation");
                }
            }
        
        }

        /// <summary>
        /// Interval flushing runs before the conference audit, so conference calls still parked in
        /// m_ConferenceCallsInProgress are audited after the interval pass.
        /// </summary>
        protected void DoAudit(DateTime CurrentTime)
        {
            AuditIntervals(CurrentTime);
            AuditConferenceCalls(CurrentTime);
        }

        /// <summary>
        /// Flushes and removes every interval that starts before the current time minus the flush
        /// threshold. With a current time of 10:30 and a threshold of 20 minutes, intervals
        /// starting before 10:10 are flushed. A MinValue or year-1 time is first replaced by
        /// tracker time; if it is still unset, nothing is flushed. A run over 1.5 seconds is logged
        /// as a warning.
        /// </summary>
        private void AuditIntervals(DateTime CurrentTime)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            if (CurrentTime == DateTime.MinValue || CurrentTime.Year <= 1) 
            {
                CurrentTime = GetAbsoluteACDTime(CurrentTime);
            }

            if (CurrentTime != DateTime.MinValue && CurrentTime.Year > 1)
            {
                DateTime flushRange = CurrentTime.AddMinutes(-FlushIntervalThresholdInMinutes);

                foreach (DateTime time in m_IntervalManager.IntervalsAvailable)
                {
                    if (time.ToUniversalTime() < flushRange.ToUniversalTime())
                    {
                        // The interval is fetched again through the manager so FlushInterval works
                        // on the manager's own instance, then it is removed.
                        MinuteInterval<Guid> interval = m_IntervalManager.GetCreateInterval(time);
                        FlushInterval(interval);
                        m_IntervalManager.RemoveInterval(interval);
                    }
                }
            }
            sw.Stop();
            if (sw.ElapsedMilliseconds > 1500)
            {
                Logger.Log(Level.WARN, "CallInfoMgr:AuditIntervals() took {0} : ", sw.Elapsed);
            }
        }

        /// <summary>
        /// Resolves conference calls. A stale call under the same key that can link to the
        /// conference is merged with it and moved to processed. A conference whose last SMDR record
        /// marks a conferenced call is moved once it has been idle longer than one flush interval,
        /// or once its ACD idle arrived. Keys are collected during the loop and removed afterwards.
        /// </summary>
        protected void AuditConferenceCalls(DateTime CurrentTime)
        {
            if (m_ConferenceCallsInProgress.Count > 0)
            {
                List<string> conferenceMapKeys = new List<string>();
                foreach (string key in m_ConferenceCallsInProgress.Keys)
                {
                    if (m_StaleCalls.ContainsKey(key))
                    {
                        if (CanLinkToConferenceCallsInProgress(key, m_StaleCalls[key]))
                        {
                            
                            if (Logger.ShouldLog(Level.DEBUG))
                            {
                                Logger.Log(Level.DEBUG, new Token("AuditConferenceCalls"), "linking stale call {0} to conference call {1}", m_StaleCalls[key], m_ConferenceCallsInProgress[key]);
                            }

                            // Merge combines the stale leg with the conference; the merged result
                            // is what reaches processed, and the stale entry is dropped.
                            CallInfo conference = m_StaleCalls[key].Merge(m_ConferenceCallsInProgress[key]);
                            m_StaleCalls.Remove(key);
                            conferenceMapKeys.Add(key);
                            MoveCallToProcessed(conference);
                        }
                    }
                    CallInfo conferenceCall = m_ConferenceCallsInProgress[key];
                    // The last SMDR event's record is cast to ISMDRRecord and must be one.
                    if (conferenceCall.LastSMDREvent != null && ((ISMDRRecord)conferenceCall.LastSMDREvent.Record).IsConferencedCall)
                    {
                        DateTime absoluteCurrentTime = GetAbsoluteACDTime(CurrentTime);
                        TimeSpan diff = (absoluteCurrentTime.ToUniversalTime()).Subtract(conferenceCall.LastSMDREvent.EventGeneratedAbsoluteTime.ToUniversalTime());
                        // The limit is the interval size in seconds: a 15-minute interval allows
                        // 900 seconds since the conference's last SMDR event was generated.
                        if (diff.TotalSeconds > (m_FlushIntervalSizeInMinutes * 60) || conferenceCall.IsACDIdleEventReceived)
                        {
                            
                            if (Logger.ShouldLog(Level.DEBUG))
                            {
                                Logger.Log(Level.DEBUG, new Token("AuditConferenceCalls"), "conference call {0} exceeded life expectancy in conference cache. Moving to Processed", m_ConferenceCallsInProgress[key]);
                            }
                            
                            // The same key may also have been queued by the stale merge above;
                            // removing an absent key later is harmless.
                            conferenceMapKeys.Add(key);
                            MoveCallToProcessed(conferenceCall);
                        }
                    }
                    else
                    {
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, new Token("AuditConferenceCalls"), "Expecting SMDR conference call in last SMDR record for call {0}", conferenceCall);
                        }
                    }
                }
                foreach (string key in conferenceMapKeys)
                {
                    m_ConferenceCallsInProgress.Remove(key);
                }
            }
        }

        /// <summary>
        /// Links one SMDR record into the call model. After validation it tries, in order: an
        /// abandoned-queue match, ACD calls in progress, calls missing SMDR, a call missing its ACD
        /// idle, an informational trunk call, and finally a secondary key. Without a match a new
        /// call is created. It then links internal or conference legs, adds the record, pulls in
        /// MiTAI events, and either parks the call to wait for its idle or moves it to processed.
        /// </summary>
        protected void ProcessSMDRRecord(ISMDRRecord smdrRecord)
        {
            if (!ValidateSMDREvent(smdrRecord))
            {
                return;
            }

            // The temporary key identifies the device side of the record; records that yield no
            // key are ignored.
            string key = CallLifeCycleHelper.MakeTemporaryKey(smdrRecord);
            if (String.IsNullOrEmpty(key))
            {
                return;
            }

            CallInfo call = null;
            bool foundSourceMapItem = false;
            bool abandonedCallChecked = false;

            // Direction is used both for matching and for deciding whether an ACD call in progress
            // is the same call.
            CallVector callRecordDirection = CallLifeCycleHelper.GetDirection(smdrRecord);

            if (smdrRecord.DigitsDialedQueue != null)
            {
                // Abandoned or unavailable queue calls are only searched for when the record's own
                // key is the queue's key, that is, when the queue is the device the record belongs
                // to.
                if (smdrRecord.IsAbandonedCall || smdrRecord.IsUnavailableCall || smdrRecord.IsUnavailableAbandonedCall)
                {
                    if (key.Equals(CallLifeCycleHelper.MakeTemporaryKey(smdrRecord.Media.ID, smdrRecord.DigitsDialedQueue.ID)))
                    {
                        // FindAbandonedCallInfo removes the match from whichever cache held it, so
                        // the call is owned by this method from here on.
                        call = FindAbandonedCallInfo(smdrRecord);
                        abandonedCallChecked = true;
                       
                        if (call != null)
                        {
                            foundSourceMapItem = true;
                        }
                    }
                }
            }
            if (!abandonedCallChecked) // matching algorithim continues checking for call to link based on earlier checks
            {
                // The cascade stops at the first source that can link; abandonedCallChecked skips
                // it entirely once the queue search was tried, even when that search found
                // nothing.
                if (CanLinkSmdrRecordToCallsInProgress(smdrRecord, key, callRecordDirection))
                {
                    foundSourceMapItem = SMDRHandleLinkACDCallsInProgress(key, smdrRecord, ref call);
                }

                else if (CanLinkSmdrRecordToCallsMissingSMDR(key, smdrRecord, ref call))
                {
                    foundSourceMapItem = LinkSmdrRecordToCall(key, smdrRecord, ref call);
                }

                else if (m_CallsMissingACDIdleEvent.ContainsKey(key) &&
                    ((m_CallsMissingACDIdleEvent[key].Direction == callRecordDirection) || smdrRecord.IsInternalCall))
                {
                    foundSourceMapItem = SMDRHandleLinkCallsMissingACDIdleEvent(key, smdrRecord, ref call);
                }

                else if (smdrRecord.CallingTrunk != null)
                {
                    // No ACD events, no SMDR events, only information calls. This happens with DDI calls
                    string globalIdExt = key + "_" + smdrRecord.CallingTrunk.ID;
                    // Uses the same key shape as the informational placeholders created in
                    // SMDRHandleLinkInternalOrConferenceCall. The placeholder's events are cleared
                    // so only the current record's event remains once it is added below.
                    if (m_InformationalCalls.ContainsKey(globalIdExt))
                    {
                        call = m_InformationalCalls[globalIdExt];
                        m_InformationalCalls.Remove(globalIdExt);
                        foundSourceMapItem = true;
                        call.CallEvents.Clear();
                    }
                }
                else // Attempting to match on any extension in transfer list
                {
                    // The secondary key is built from the record itself and only used when the
                    // primary key found nothing and no trunk was present.
                    String extMapKey = CallLifeCycleHelper.MakeTemporarySecondaryKeySMDR(smdrRecord);
                    if (!String.IsNullOrEmpty(extMapKey) && CanLinkSmdrRecordToCallsMissingSMDR(extMapKey, smdrRecord, ref call))
                    {
                        foundSourceMapItem = LinkSmdrRecordToCall(extMapKey, smdrRecord, ref call);
                    }
                }
            }

            if (!foundSourceMapItem)
            {
                // A new CallInfo starts without any events; the record becomes its first event
                // just below.
                call = new CallInfo(this);
            }

            // Runs before the record is added, so the shared local ID exists on both calls when
            // MoveCallToProcessed later looks for merges.
            SMDRHandleLinkInternalOrConferenceCall(smdrRecord, call);
            call.AddCallEvent(smdrRecord);
          
            // MiTAI lookup is skipped only for a record that is at once a transferred voice-mail
            // call and an answered external non-ACD call with no queue; every other record tries
            // to attach MiTAI events.
            if (!((smdrRecord.IsVWMCall && smdrRecord.IsTransferedCall) && (smdrRecord.IsAnsweredNonACDCall && !smdrRecord.IsInternalCall && !smdrRecord.IsOutboundCall && smdrRecord.DigitsDialedQueue == null)))
            {
                GetMiTaiEvents(smdrRecord, ref call);
            }

            bool moveCallCompleted = true;

            // Only calls with ACD events but no ACD idle yet may wait in
            // m_CallsMissingACDIdleEvent; everything else is moved to processed below.
            if (call.FirstACDEvent != null && !call.IsACDIdleEventReceived)
            {
                // The new call takes the single slot for this key and the call that held it
                // becomes call. Since moveCallCompleted stays true, that older call is the one
                // moved to processed.
                if (m_CallsMissingACDIdleEvent.ContainsKey(key))   // if a smdr already exists in the dictionary we wont add a 2nd one.
                {
                    CallInfo swapTemp = call;
                    call = m_CallsMissingACDIdleEvent[key];
                    m_CallsMissingACDIdleEvent[key] = swapTemp;
                }
                else if ((call.MiTaiCall != null && call.MiTaiCall.IsFinished) ||   // independent call, looks SMDR already arrived for the call.
                    (smdrRecord.IsNonACDCall && !call.IsPureACDEventReceived) ||
                    // every call which is on work timer (part of agent work) will stay in cache till work timer receives      
                    (call.CallEndEvent != null && !call.IsACDCallOnWorktimerWaitingForFinishWkt))
                {
                    // An ACD call counts as complete here when its MiTAI conversation is finished,
                    // when a non-ACD record arrives before any pure ACD event, or when it has a
                    // call-end event and is not waiting for a finish-work-timer record.
                    moveCallCompleted = true;
                }
                else
                {
                    // Otherwise the call parks until its idle arrives. Conferenced records also
                    // register the call once under the third party's key so the other leg can find
                    // it.
                    moveCallCompleted = false;
                    if (smdrRecord.IsConferencedCall)
                    {
                        if (smdrRecord.ThirdAgent != null || smdrRecord.ThirdExtn != null)
                        {
                            // The conference key pairs the media ID with the third party from the
                            // parser, the same key that AuditConferenceCalls and
                            // ACDHandleLinkACDCallsInProgress look up.
                            string globalId = CallLifeCycleHelper.MakeTemporaryKey(smdrRecord.Media.ID, smdrRecord.Parser.ThirdParty);
                            if (!m_ConferenceCallsInProgress.ContainsKey(globalId))
                            {
                                m_ConferenceCallsInProgress.Add(globalId, call);
                                call.ContainsConferenceSegment = true;
                            }
                        }
                    }
                    // This is the first part of the call. So the key is m_CallsMissingACDIdleEvent
                    m_CallsMissingACDIdleEvent.Add(key, call);
                }
            }
            else if (smdrRecord.IsInternalCall && smdrRecord.IsInterflowedCall)
            {
                // Internal interflowed calls wait for their ACD records even without ACD events.
                // Dictionary.Add throws when the key is already present, and ProcessRecord logs
                // that.
                m_CallsMissingACDIdleEvent.Add(key, call);
            }


            if (moveCallCompleted)  // Move the call to processed.
            {
                // In on-demand summarize mode, a processed call holding an unfinished recording
                // event is merged in first.
                if (Devices.Global.IsOnDemandSummarizeMode)
                {
                    HuntForProcessedCallRecording(smdrRecord, ref call);
                }

                // MoveCallToProcessed can merge the call with an existing processed call, so its
                // return value replaces call.
                call = MoveCallToProcessed(call);
            }
        }

        /// <summary>
        /// True when any call in progress under the key has the same direction as the record, or
        /// the record is internal, and the record time is no earlier than 3 seconds before that
        /// call's first record started.
        /// </summary>
        private bool CanLinkSmdrRecordToCallsInProgress(ISMDRRecord smdrRecord, string key, CallVector callDirection)
        {
            if (!m_ACDCallsInprogress.ContainsKey(key))
            {
                return false;
            }

            // A 3-second grace allows for clock skew between the ACD and SMDR streams.
            TimeSpan matchThresholdTimeSpan = new TimeSpan(0, 0, 3);
            foreach (CallInfo acdCallInprogress in m_ACDCallsInprogress[key])
            {
                if (IsCallDirectionTheSame(smdrRecord, callDirection, acdCallInprogress)
                    && IsSmdrRecordTimeAfterCallStartTime(smdrRecord, ref matchThresholdTimeSpan, acdCallInprogress))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Chooses, among calls missing SMDR under the key, the one with the same direction whose
        /// start, less 3 seconds, is closest before the record time. The result is accepted only
        /// within 60 seconds. For example, a start of 10:00:10 gives 10:00:07: a record at 10:00:30
        /// is 23 seconds later and links, while one at 10:01:20 is 73 seconds later and does not.
        /// </summary>
        private bool CanLinkSmdrRecordToCallsMissingSMDR(string key, ISMDRRecord smdrRecord, ref CallInfo call)
        {
            if (!m_CallsMissingSMDRRecord.ContainsKey(key))
            {
                return false;
            }

            CallInfo foundMatchingCall = null;
            CallVector callRecordDirection = CallLifeCycleHelper.GetDirection(smdrRecord);
            
            TimeSpan matchThresholdTimeSpan = new TimeSpan(0, 0, 3);
            // MaxValue makes the first qualifying call always win the comparison; later calls
            // replace it only when strictly closer.
            TimeSpan delta = TimeSpan.MaxValue;
            TimeSpan deltaCap = new TimeSpan(0, 0, 60);

            foreach (CallInfo callMissingSMDR in m_CallsMissingSMDRRecord[key])
            {
                if (IsCallDirectionTheSame(smdrRecord, callRecordDirection, callMissingSMDR)
                    && IsSmdrRecordTimeAfterCallStartTime(smdrRecord, ref matchThresholdTimeSpan, callMissingSMDR)
                    && IsTheTimeDifferenceLessThanCurrentDelta(smdrRecord, ref matchThresholdTimeSpan, ref delta, callMissingSMDR)
                    ) 
                {
                    // The same difference that IsTheTimeDifferenceLessThanCurrentDelta compared is
                    // stored as the new best.
                    delta = smdrRecord.Parser.RecordTime - (callMissingSMDR.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan));
                    foundMatchingCall = callMissingSMDR;
                }
            }

            if (foundMatchingCall != null && delta <= deltaCap)
            {
                call = foundMatchingCall;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the record time's distance from the call's start, less the grace, with the best
        /// distance found so far.
        /// </summary>
        private static bool IsTheTimeDifferenceLessThanCurrentDelta(ISMDRRecord smdrRecord, ref TimeSpan matchThresholdTimeSpan, ref TimeSpan delta, CallInfo callMissingSMDR)
        {
            return (smdrRecord.Parser.RecordTime - callMissingSMDR.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan)) < delta;
        }

        /// <summary>
        /// A call start within 3 seconds of MinValue always passes. Otherwise the record time must
        /// be at or after the start minus the grace. Any exception while comparing is logged and
        /// treated as no match.
        /// </summary>
        private static bool IsSmdrRecordTimeAfterCallStartTime(ISMDRRecord smdrRecord, ref TimeSpan matchThresholdTimeSpan, CallInfo callMissingSMDR)
        {
            try 
            {
                // Subtracting the grace from a start this close to MinValue would underflow, so
                // that case is answered before the subtraction.
                if (callMissingSMDR.StartTimeOfFirstRecord <= DateTime.MinValue.AddSeconds(3))
                {
                    // there is a race condition that can result in the transfer time record being DateTime.MinValue
                    // we have to make a special case.
                    return true;
                }
                return smdrRecord.Parser.RecordTime >= callMissingSMDR.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan);
            }

            catch (Exception ex)
            {
                Logger.Log(Level.WARN, "CallInfoMgr :: IsSmdrRecordTimeAfterCallStartTime | There was an error comparing the following dates. SMDRRecord Record Time[{0}] | CallInfo Record StartTime[{1}] | {2} | {3}",
                       smdrRecord.Parser.RecordTime, callMissingSMDR.StartTimeOfFirstRecord, ex.Message, ex.StackTrace);

                return false;
            }
        }

        /// <summary>
        /// Internal records match regardless of the call's direction.
        /// </summary>
        private static bool IsCallDirectionTheSame(ISMDRRecord smdrRecord, CallVector callDirection, CallInfo callMissingSMDR)
        {
            return ((callDirection == callMissingSMDR.Direction) || smdrRecord.IsInternalCall);
        }

        /// <summary>
        /// Looks for a processed call that has a recording event but no segment-completed or
        /// call-end event yet, near the SMDR start time. It tries the extension first and then the
        /// agent. When one is found, it is merged into the current call and dropped from processed
        /// so the merged call can take its place. Failures are logged and leave call unchanged.
        /// </summary>
        private void HuntForProcessedCallRecording(ISMDRRecord smdrRecord, ref CallInfo call)
        {
            try
            {
                // Used only in the debug message below.
                String unhealthyState = "Missing";

                string extension = GetExtensionFromSMDR(smdrRecord, call.Direction);

                //
                // Important, we must pass null agent because in the smdrFormat = 0 
                // cases we are guaranteed to have a call recording record where Extn = null on the call vector side 
                //
                CallInfo callinfo = findProcessedCallInfo(smdrRecord.Media.ID, smdrRecord.Parser.RecordStarted, extension, null, true);

                //
                // For call recording, we need to hunt for a processed call that has the recording event that has no timestamp 
                // that is close enough since the timestamps for recording events can be off 
                //

                // Let's say we didn't find a call yet so we might be working in a format SMDR = 2 or higher
                if (callinfo == null) 
                {
                    string agent = GetAgentFromSMDR(smdrRecord, call.Direction);

                    callinfo = findProcessedCallInfo(smdrRecord.Media.ID, smdrRecord.Parser.RecordStarted, null, agent, true);
                }
                if (callinfo != null)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, new Token("HuntForProcessedCallRecording"), "SMDR record found a matching CallRecoring record with no CallEnd event. Merging {0} with {1}", smdrRecord, unhealthyState);
                    }

                    // Merge returns the combined call, which becomes the caller's call through the
                    // ref parameter.
                    call = call.Merge(callinfo);
                    // Removes the processed entry under the found call's global ID so the combined
                    // call can be added later by MoveCallToProcessed.
                    m_ProcessedCalls.Remove(callinfo.GlobalCallID);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, new Token("HuntForProcessedCallRecording"), "Failed to merge {0} with a CallRecording event. {1} {2}", smdrRecord, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Attaches MiTAI conversation events to a call after an SMDR record. The first ACD event
        /// that is an annotation or carries an extension decides the lookup: by call ID for
        /// annotations, by hot-desking agent ID, or by extension ID. The loop stops there whatever
        /// the outcome. If nothing is attached, the SMDR record's queue DN is used when it has one;
        /// otherwise its extension is used, after any matching MiTAI call-end event is attached.
        /// </summary>
        private void GetMiTaiEvents(ISMDRRecord Record, ref CallInfo call)
        {
            bool foundInACDEvents = false;
            foreach (CallEvent callEvent in call.CallEvents)
            {
                if (callEvent.EventSource == CallEventSource.ACD)
                {
                    IACDRecord acdRecord = (IACDRecord)callEvent.Record;

                    if (acdRecord.Parser.IsClientCallAnnotationEvent)
                    {
                        // Client call annotation records carry the MiTAI call ID directly, so no
                        // time matching is needed.
                        foundInACDEvents = GetMiTaiEventsByCallID(acdRecord.Parser.CallID, Record.Media, ref call);
                        break;
                    }
                    else if (acdRecord.Extn != null)
                    {
                        // Hot-desking agents have their MiTAI events stored under the agent ID
                        // rather than the physical extension.
                        if (acdRecord.Agent != null && acdRecord.Agent.IsHotdesking)
                        {
                            foundInACDEvents = GetMiTaiEventsByExtension(acdRecord.Agent.ID, Record.Media, ref call);
                            break;
                        }
                        else
                        {
                            foundInACDEvents = GetMiTaiEventsByExtension(acdRecord.Extn.ID, Record.Media, ref call);
                            break;
                        }
                    }
                }
            }

            if (!foundInACDEvents)
            {
                string extension = null;
                string queueDN = GetQueueDNFromSMDR(Record);
                // When the record names a queue, the extension is not used even if one is present.
                if (queueDN == null)
                {
                    extension = GetExtensionFromSMDR(Record, call.Direction);
                }
                else
                {
                    extension = null; // there was an extension in the SMDR record in addition to the queue. we won't look there.
                }
                if (!String.IsNullOrEmpty(extension))
                {
                    // The call-end event is attached only when the last SMDR event is a completed
                    // segment or an outbound event.
                    AddMiTaiCallEndEvent(extension, Record, call);
                    GetMiTaiEventsByExtension(extension, Record.Media, ref call);
                }
                else if (!String.IsNullOrEmpty(queueDN))
                {
                    GetMiTaiEventsByQueueDN(queueDN, Record.Media, ref call);
                }
            }
        }

        /// <summary>
        /// Returns the dialable number of the digits-dialed queue when it is a statistics queue,
        /// otherwise of the called party when that is a statistics queue, and null otherwise.
        /// </summary>
        private string GetQueueDNFromSMDR(ISMDRRecord SmdrRecord)
        {
            string queueDN = null;
            if ((SmdrRecord.DigitsDialedQueue != null) && (SmdrRecord.DigitsDialedQueue is StatisticsQueue))
            {
                queueDN = (SmdrRecord.DigitsDialedQueue as StatisticsQueue).Dialable;
            }
            else if (SmdrRecord.CalledParty is StatisticsQueue)
            {
                queueDN = (SmdrRecord.CalledParty as StatisticsQueue).Dialable;
            }
            return queueDN;
        }

        /// <summary>
        /// Moves the benchmark back by the first event's duration in seconds, so a record stamped
        /// at call end points at call start. For example, 10:05:00 with a 120-second duration
        /// becomes 10:03:00. The shift is skipped when it would fall below MinValue.
        /// </summary>
        private void CorrectTheTime(CallInfo call, ref DateTime timeBenchmark)
        {
            if ((timeBenchmark.ToUniversalTime() - DateTime.MinValue.ToUniversalTime()).TotalSeconds >= call.CallEvents[0].Duration)
            {
                timeBenchmark = timeBenchmark.AddSeconds(-call.CallEvents[0].Duration);
            }
        }

        /// <summary>
        /// Matches the call to a buffered MiTAI queue event by time, then pulls the whole
        /// conversation by that event's call ID. In non-live mode, with an SMDR or ACD first event,
        /// the corrected relative start is used for both benchmarks. Otherwise the absolute start
        /// is tried first, then a corrected start for SMDR-first calls. The matched event is
        /// removed, and an empty key is removed too.
        /// </summary>
        private void GetMiTaiEventsByQueueDN(string QueueDN, MediaServer Media, ref CallInfo call)
        {
            String key = CallLifeCycleHelper.MakeTemporaryKeyMiTai(Media.ID, QueueDN);
            if (m_MiTaiQueueEventsReceived.ContainsKey(key))
            {
                Dictionary<DateTime, CallEvent> timestamps = m_MiTaiQueueEventsReceived[key];
                if (timestamps != null)
                {
                    DateTime inQueueTimeStamp = DateTime.MinValue;
                    // Absolute times come from the tracker clock; relative times come from the
                    // record's own fields.
                    DateTime absoluteTimeBenchmark = call.AbsoluteStartTimeOfFirstRecord;
                    DateTime timeBenchmark = call.StartTimeOfFirstRecord;

                    if (!Global.IsRunningInLiveRealtimeMode && (call.CallEvents[0].EventSource == CallEventSource.SMDR || call.CallEvents[0].EventSource == CallEventSource.ACD))
                    {
                        CorrectTheTime(call, ref timeBenchmark);
                        MatchTimeStamps(timestamps, timeBenchmark, timeBenchmark, ref inQueueTimeStamp);
                    }
                    else
                    {
                        MatchTimeStamps(timestamps, absoluteTimeBenchmark, timeBenchmark, ref inQueueTimeStamp);
                        if (inQueueTimeStamp == DateTime.MinValue &&
                            call.CallEvents[0].EventSource == CallEventSource.SMDR)
                        {
                            CorrectTheTime(call, ref timeBenchmark);
                            MatchTimeStamps(timestamps, absoluteTimeBenchmark, timeBenchmark, ref inQueueTimeStamp);
                        }
                    }

                    if (inQueueTimeStamp != DateTime.MinValue)
                    {
                        // The stored event is expected to be a MiTaiCallEvent, since
                        // ProcessMiTaiRecord stores only that type.
                        MiTaiCallEvent inQueueEvent = timestamps[inQueueTimeStamp] as MiTaiCallEvent;
                        GetMiTaiEventsByCallID(GetMiTaiCallID(inQueueEvent), Media, ref call);
                        // Removed whether or not the conversation lookup found events, so a queue
                        // event is consumed at most once.
                        m_MiTaiQueueEventsReceived[key].Remove(inQueueTimeStamp);
                        if (m_MiTaiQueueEventsReceived[key].Count == 0)
                        {
                            m_MiTaiQueueEventsReceived.Remove(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the buffered timestamp closest to the benchmark, within 5 seconds. For example,
        /// with keys 10:00:02 and 10:00:04 and a benchmark of 10:00:03.6, the differences are 1.6
        /// and 0.4 seconds. The first sets the offset to 2 after rounding; the second is under 2
        /// and wins. Returns whether any key matched and sets miTaiEventTime to it, or to MinValue.
        /// </summary>
        private bool MatchTimeStamps(Dictionary<DateTime, CallEvent> timeStamps, DateTime absoluteTimeBenchmark, DateTime timeBenchmark, ref DateTime miTaiEventTime)
        {
            miTaiEventTime = DateTime.MinValue;
            // Starts above the 5-second limit so the first qualifying key always wins; the offset
            // is stored rounded to whole seconds.
            int secondsOffset = 60;
            foreach (DateTime timestamp in timeStamps.Keys)
            {
                try
                {
                    var ts = timestamp;
                    var abt = absoluteTimeBenchmark;
                    var ce = timeStamps[timestamp];

                    // Gap between an event's own start time and the key it was stored under; it
                    // grows when storage shifted the key or the event arrived late.
                    TimeSpan callStateTimeDifference = (ce.EventStartTime.ToUniversalTime()).Subtract(timestamp.ToUniversalTime()).Duration();

                    // handling slow queue events for externally generated calls (e.g. xfer from external source)
                    if (callStateTimeDifference.TotalSeconds >= 5)
                    {
                        // For events delayed by 5 seconds or more, the event's own start time is
                        // compared with the relative benchmark instead of the key with the
                        // absolute one.
                        ts = ce.EventStartTime;
                        abt = timeBenchmark;
                    }

                    TimeSpan difference = ts.ToUniversalTime().Subtract(abt.ToUniversalTime()).Duration();

                    if (difference.TotalSeconds < 5 && difference.TotalSeconds < secondsOffset)
                    {	
                        miTaiEventTime = timestamp;						
                        // Convert.ToInt32 rounds to the nearest integer, so a later candidate must
                        // beat the rounded value, not the exact one.
                        secondsOffset = Convert.ToInt32(difference.TotalSeconds);
                    }
                }
                catch(Exception)
                {
                    // A failing entry is logged and skipped; the remaining keys are still tried.
                    Logger.Log(Level.WARN, new Token("MatchTimeStamps"), "Problem to match events by timestamp");
                }
            }

            return miTaiEventTime != DateTime.MinValue;
        }

        /// <summary>
        /// Returns the called agent's ID for inbound calls and the calling agent's ID for outbound
        /// calls; other directions or missing agents give null.
        /// </summary>
        private string GetAgentFromSMDR(ISMDRRecord Record, CallVector Direction)
        {
            string agent = null;
            if (Direction == CallVector.Inbound && Record.CalledAgent != null)
            {
                agent = Record.CalledAgent.ID;
            }
            else if (Direction == CallVector.Outbound && Record.CallingAgent != null)
            {
                agent = Record.CallingAgent.ID;
            }

            return agent;
        }

        /// <summary>
        /// Returns the extension on the side the direction points to: the called side for inbound,
        /// the calling side for outbound. Without a direct extension, the agent's extension
        /// associated at the record time is used. Other directions return null.
        /// </summary>
        private string GetExtensionFromSMDR(ISMDRRecord Record, CallVector Direction)
        {
            string extension = null;
            if (Direction == CallVector.Inbound)
            {
                if (Record.CalledExtn != null || Record.CalledAgent != null)
                {
                    if (Record.CalledExtn != null)
                    {
                        extension = Record.CalledExtn.ID;
                    }
                    else
                    {
                        VoiceAgent tempAgent = Record.CalledAgent as VoiceAgent;
                        if (tempAgent != null)
                        {
                           jaltaRen.BAL.DataAnalysis.Devices.Extn rExtn = tempAgent.GetAssocExtn(Record.Parser.RecordTime);
                            if (rExtn != null)
                            {
                                extension = rExtn.ID;
                            }
                        }
                        
                    }
                }
            }
            else if (Direction == CallVector.Outbound)
            {
                if (Record.CallingExtn != null || Record.CallingAgent != null)
                {
                    if (Record.CallingExtn != null)
                    {
                        extension = Record.CallingExtn.ID;
                    }
                    else
                    {
                        VoiceAgent tempAgnet = Record.CallingAgent as VoiceAgent;
                        if (tempAgnet != null)
                        {
                           jaltaRen.BAL.DataAnalysis.Devices.Extn rExtn = tempAgnet.GetAssocExtn(Record.Parser.RecordTime);
                            if (rExtn != null)
                            {
                                extension = rExtn.ID;
                            }
                        }
                    }
                }
            }
            return extension;
        }

        /// <summary>
        /// Matches the call to a buffered MiTAI agent event under the device's key, then pulls the
        /// conversation by that event's call ID. An extension whose reporting DN belongs to a
        /// hot-desking agent is looked up under the agent ID instead. Returns true only when
        /// conversation events were attached; the matched event is consumed either way.
        /// </summary>
        private bool GetMiTaiEventsByExtension(string extension, MediaServer Media, ref CallInfo call)
        {
            bool result = false;
            string extensionHdeskID = extension;

            Agent hotdeskingAgent = DeviceManager.GetAgentByReportingDN(Media.ID, extension);
            if (hotdeskingAgent != null && hotdeskingAgent.IsHotdesking)
            {
                extensionHdeskID = hotdeskingAgent.ID;
            }

            String key = CallLifeCycleHelper.MakeTemporaryKeyMiTai(Media.ID, extensionHdeskID);
            if (m_MiTaiAgentEventsReceived.ContainsKey(key))
            {
                Dictionary<DateTime, CallEvent> timestamps = m_MiTaiAgentEventsReceived[key];
                if (timestamps != null)
                {
                    DateTime inboundTimeStamp = DateTime.MinValue;
                    DateTime absoluteTimeBenchmark = call.AbsoluteStartTimeOfFirstRecord;
                    DateTime timeBenchmark = call.StartTimeOfFirstRecord;
                    // Time correction applies only outside live real-time mode and when the
                    // setting is on. SMDR-first calls are shifted back by their first duration,
                    // ACD-first calls use the uncorrected relative start, and other first events
                    // use the absolute start.
                    if (!Global.IsRunningInLiveRealtimeMode && StatisticsGlobal.StatisticGlobal.Settings.LifeCycleTimeCorrectionEnabled)
                    {
                        if (call.CallEvents[0].EventSource == CallEventSource.SMDR || call.CallEvents[0].EventSource == CallEventSource.ACD)
                        {
                            if (call.CallEvents[0].EventSource == CallEventSource.SMDR)
                            {
                                CorrectTheTime(call, ref timeBenchmark);
                            }

                            MatchTimeStamps(timestamps, timeBenchmark, timeBenchmark, ref inboundTimeStamp);
                        }
                        else
                        {
                            MatchTimeStamps(timestamps, absoluteTimeBenchmark, timeBenchmark, ref inboundTimeStamp);
                        }
                    }
                    else
                    {
                        MatchTimeStamps(timestamps, absoluteTimeBenchmark, timeBenchmark, ref inboundTimeStamp);
                    }

                    if (inboundTimeStamp != DateTime.MinValue)
                    {
                        MiTaiCallEvent inboundEvent = timestamps[inboundTimeStamp] as MiTaiCallEvent;
                        // The result reflects the conversation lookup, not the timestamp match.
                        result = GetMiTaiEventsByCallID(GetMiTaiCallID(inboundEvent), Media, ref call);
                        m_MiTaiAgentEventsReceived[key].Remove(inboundTimeStamp);
                        if (m_MiTaiAgentEventsReceived[key].Count == 0)
                        {
                            m_MiTaiAgentEventsReceived.Remove(key);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the MiTAI ID used to find the conversation, preferring the original global call
        /// ID. For path request and requeue disconnects whose local call ID is "0", the ACD caller
        /// device's call reference ID is used instead when present.
        /// </summary>
        private static string GetMiTaiCallID(MiTaiCallEvent miTaiCallEvent)
        {
            string result;

            if (miTaiCallEvent.OriginalGlobalCallID != null)
            {
                result = miTaiCallEvent.OriginalGlobalCallID;
            }
            else
            {
                result = miTaiCallEvent.CallID;
            }

            //Localcallid 0 means this is a distribute request, callreferenceid will be used to link(null check is done below)
            if (miTaiCallEvent.CallID == "0") 
            {
                BaseDevice callerdevice = null;
                // Other event types keep the ID chosen above even when the local ID is "0".
                switch (miTaiCallEvent.CallControlEvent.EventType)
                {
                    case EventType.PathRequestDisconnectedEvent:
                        callerdevice = ((PathRequestDisconnectedEvent)(miTaiCallEvent.CallControlEvent)).AcdCallerDevice;
                        break;
                    case EventType.PathRequeueRequestDisconnectedEvent:
                        callerdevice = ((PathRequeueRequestDisconnectedEvent)(miTaiCallEvent.CallControlEvent)).AcdCallerDevice;
                        break;
                }

                if (callerdevice != null && callerdevice.CallReferenceID != null)
                {
                    result = callerdevice.CallReferenceID.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Attaches conversation events by MiTAI call ID. A live conversation with events is
        /// preferred: IVR events are created, then queued events that map to in-queue, close,
        /// deliver and established events are added. Established-at-extension events are added only
        /// for ring-group delivery. Otherwise, if the call has no MiTAI data yet, an expired linker
        /// snapshot is used. Returns true when either source was used.
        /// </summary>
        private bool GetMiTaiEventsByCallID(string MiTaiCallID, MediaServer Media, ref CallInfo call)
        {
            bool result = false;
            if (StatisticManager.CallTracking != null)
            {
                ConversationTracker tracker = StatisticManager.CallTracking;
                if (tracker != null)
                {
                    ConvMetadata miTaiCall = tracker.GetCallInfo(MiTaiCallID);
                    if (miTaiCall != null && miTaiCall.Events.Count > 0)
                    {
                        // Keeps the conversation on the call; MoveCallToProcessed clears this
                        // reference once the call reaches processed.
                        call.MiTaiCall = miTaiCall;
                        // Marks the call so MoveCallToProcessed does not search for MiTAI events
                        // again.
                        call.MitaiAddedToCall = true;

                        // IVR Handling
                        CreateIVREvents(miTaiCall, ref call);

                        foreach (CallEventData mitaiEvent in miTaiCall.Events)
                        {
                            BaseEvent baseEvent = mitaiEvent.BaseEvent;

                            // Each conversation event is wrapped against this call with the base
                            // event's own time.
                            MiTaiCallEvent miTai = new MiTaiCallEvent(baseEvent, mitaiEvent.Media.ID, call, baseEvent.EventTime);

                            // Queued events count only when they map to an in-queue event; close,
                            // deliver and established events count whatever they map to. All other
                            // conversation events are ignored.
                            if (((baseEvent.EventType == EventType.CallQueuedEvent) && (miTai.EventType == CallEventType.InQueue)) ||
                                (baseEvent.EventType == EventType.CallClose || baseEvent.EventType == EventType.CallDeliverD65 || baseEvent.EventType == EventType.CallEstablishedEvent))
                            {
                                // The wrapper itself decides whether its event is worth adding.
                                if (miTai.IsToAddEventNeeded)
                                {
                                    if (miTai.EventType == CallEventType.CallEstablishedAtExtension)
                                    {
                                        if (ShouldCreditExtensionDueToRingGroupEstablish(miTai, miTaiCall))
                                        {
                                            call.AddCallEvent(miTai);
                                        }
                                    }
                                    else
                                    {
                                        call.AddCallEvent(miTai);
                                    }
                                }
                            }
                        }
                        GetCallerIdentification(miTaiCall, ref call);

                        result = true;
                    }
                    else if(this.m_linkerExpiredCalls.ContainsKey(MiTaiCallID) && !call.MitaiAddedToCall)
                    {
                        // Snapshots are used only when the call has not already received MiTAI
                        // data, so a call never gets both sources.
                        LifecycleLinkerCall linkerCall = this.m_linkerExpiredCalls[MiTaiCallID];
                        CreateIVREvents(linkerCall, ref call);

                        foreach(CallEventData mitaiEvent in linkerCall.MitaiCallEvents)
                        {
                            MiTaiCallEvent miTai = new MiTaiCallEvent(mitaiEvent.BaseEvent, mitaiEvent.Media.ID, call, mitaiEvent.EventTime);

                            // In snapshot events, every non-queued event type is accepted, a wider
                            // set than on the live path; queued events still need to map to
                            // in-queue.
                            if((mitaiEvent.BaseEvent.EventType == EventType.CallQueuedEvent && miTai.EventType == CallEventType.InQueue) ||
                                    mitaiEvent.BaseEvent.EventType != EventType.CallQueuedEvent)
                            {
                                if(miTai.IsToAddEventNeeded)
                                {
                                    call.AddCallEvent(miTai);
                                }
                            }    
                        }

                        GetCallerIdentification(linkerCall, ref call);
                        result = true;
                        call.MitaiAddedToCall = true;

                        // Removing every global ID of the snapshot drops all struct copies stored
                        // by LinkerOnConvExpired, so the snapshot is used once.
                        foreach(string globalCallId in linkerCall.GlobalCallIds)
                        {
                            this.m_linkerExpiredCalls.Remove(globalCallId);
                        }
                    }
                }
            }
            return result;
        }

        // An established-at-extension event is credited only for extensions that belong to ring groups
        // and only when the conversation was delivered through the ring group.
        private bool ShouldCreditExtensionDueToRingGroupEstablish(CallEvent callEvent, ConvMetadata metaData)
        {
            // Non-voice extensions and extensions without ring groups are never credited this way.
            if (callEvent.Extension != null && callEvent.Extension is VoiceExtn)
            {
                VoiceExtn oriBroadworkExtn = callEvent.Extension as VoiceExtn;
                if (oriBroadworkExtn.RingGroups != null && oriBroadworkExtn.RingGroups.Count > 0)
                {
                    // Any deliver event in the conversation is enough; its device is not compared
                    // with the extension.
                    if(metaData.Events.Find(evt => (evt.BaseEvent.EventType == EventType.CallDeliverD65)) != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the caller name from the conversation's data under the caller-name key and applies
        /// it to the call.
        /// </summary>
        private void GetCallerIdentification(ConvMetadata miTaiCall, ref CallInfo call)
        {
            string callerName = miTaiCall.GetData("PFCALLERNAME");
            GetCallerIdentification(callerName, miTaiCall.UniqueID, ref call);
        }

        /// <summary>
        /// Applies the caller name stored in the expired linker snapshot.
        /// </summary>
        private void GetCallerIdentification(LifecycleLinkerCall linkerCall, ref CallInfo call)
        {
            GetCallerIdentification(linkerCall.PFCallerName, linkerCall.UniqueID, ref call);
        }

        /// <summary>
        /// Sets the call's caller identification. For an inbound call whose last SMDR record has a
        /// valid ANI listed as hidden in reports, a fixed masked string is used instead of the
        /// name. An empty name leaves the current value and only logs at debug level.
        /// </summary>
        private void GetCallerIdentification(string callerName, Guid callId, ref CallInfo call)
        {
            bool needToCheck = true;
            if (call.LastSMDREvent != null)
            {
                ISMDRRecord smdrParser = (ISMDRRecord)call.LastSMDREvent.Record;
                ISMDRParser parser = smdrParser.Parser;
                if (parser.IsANIValid && (call.Direction == CallVector.Inbound) && DataExport.StatStreamHelper.IsHideInReportNumber(parser.ANIDigits, smdrParser))
                //Not exposing hidden numbers in the call detail table.
                {
                    needToCheck = false;
                    // The masked value is written even when a caller name is known, so hidden
                    // numbers stay hidden in call detail.
                    call.CallerIdentification = "XXXXXXXXXXXXXXXXXXXXXXXXXXX";
                }
            }
            if (needToCheck)
            {
                if (!String.IsNullOrEmpty(callerName))
                {
                    call.CallerIdentification = callerName;
                }
                else if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("GetCallerIdentification"), "Could not fetch Caller ID for mitai Call with ID {0}", callId);
                }
            }
        }

        /// <summary>
        /// Builds IVR events from a live conversation. The IQ port is empty when not valid, and
        /// media falls back to "0" when the conversation has no current media.
        /// </summary>
        private void CreateIVREvents(ConvMetadata miTaiCall, ref CallInfo call)
        {
            string iqPort = miTaiCall.HasValidIQPort ? miTaiCall.IQPort : String.Empty;

            string media = "0";
            if (miTaiCall.CurrentMedia != null)
            {
                media = miTaiCall.CurrentMedia.ID;
            }

            CreateIVREvents(miTaiCall.IVREnter, miTaiCall.IVRExit, media, iqPort, ref call);
        }

        /// <summary>
        /// Same as the live overload but from the expired snapshot's stored times, port and media,
        /// with media falling back to "0".
        /// </summary>
        private void CreateIVREvents(LifecycleLinkerCall linkerCall, ref CallInfo call)
        {
            string media = "0";
            if (linkerCall.MediaID != null)
            {
                media = linkerCall.MediaID;
            }

            CreateIVREvents(linkerCall.IVREnterTime, linkerCall.IVRExitTime, media, linkerCall.IVRPort, ref call);
        }

        /// <summary>
        /// Adds IVR enter and exit events for each time that is set, registering the call in the
        /// IVR map each time. With both events present and the enter not after the exit, the enter
        /// event's duration is the gap between them. For example, enter 10:00:00 and exit 10:01:30
        /// give the enter event the duration computed for those 90 seconds.
        /// </summary>
        private void CreateIVREvents(DateTime ivrEnterTime, DateTime ivrExitTime, string media, string iqPort, ref CallInfo call)
        {
            int ivrEventCount = 0;

            MiTaiCallEvent ivrEnter = null;
            MiTaiCallEvent ivrExit = null;

            if (ivrEnterTime != DateTime.MinValue)
            {
                ivrEnter = new MiTaiCallEvent(CallEventType.IVREnter, media, call, ivrEnterTime, ivrEnterTime, iqPort);
                // Added directly to CallEvents rather than through AddCallEvent.
                call.CallEvents.Add(ivrEnter);
                ivrEventCount++;
                AddGlobalCallIdsToIvrMap(call);
            }
            if (ivrExitTime != DateTime.MinValue)
            {
                ivrExit = new MiTaiCallEvent(CallEventType.IVRExit, media, call, ivrExitTime, ivrExitTime, iqPort);
                call.CallEvents.Add(ivrExit);
                ivrEventCount++;
                AddGlobalCallIdsToIvrMap(call);
            }

            if (ivrEventCount == 2)
            {
                if (ivrEnter.EventTime <= ivrExit.EventTime)
                {
                    ivrEnter.Duration = CallLifeCycleHelper.CalculateEventDuration(ivrExit.EventTime, ivrEnter.EventTime);
                }
            }
        }

        /// <summary>
        /// Forgets the call under each of its global call IDs; IDs not present are ignored.
        /// </summary>
        public void RemoveGlobalCallIdsFromIvrMap(CallInfo call)
        {
            foreach(string globalCallId in call.GlobalCallIds)
            {
                m_ivrCalls.Remove(globalCallId);
            }
        }

        /// <summary>
        /// Registers the call under each global call ID, replacing any earlier call there, but only
        /// when lifecycle reports or historical lifecycle are on.
        /// </summary>
        public void AddGlobalCallIdsToIvrMap(CallInfo call)
        {
            if (StatisticManager.Enterprise.IsLifeCycleReportsOn || StatisticsGlobal.StatisticGlobal.Settings.EnableLifeCycleHistorical)
            {
                foreach (string key in call.GlobalCallIds)
                {
                    m_ivrCalls[key] = call;
                }
            }
        }

        /// <summary>
        /// Stamps the voice workflow name on every event of the IVR call matching the port's global
        /// contact ID. Nothing happens when lifecycle reporting is off, the ID is empty, or no IVR
        /// call is known for it.
        /// </summary>
        public void CreditVWM(VWMPort request)
        {
            if (StatisticManager.Enterprise.IsLifeCycleReportsOn || StatisticsGlobal.StatisticGlobal.Settings.EnableLifeCycleHistorical)
            {
                if (String.IsNullOrEmpty(request.GlobalContactID))
                {
                    // No valid GCID, no need to further code
                    return;
                }

                CallInfo call = null;
                if (m_ivrCalls.TryGetValue(request.GlobalContactID, out call))
                {
                    foreach (CallEvent calleve in call.CallEvents)
                    {
                        calleve.CallflowName = request.WorkflowName;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one condition result to every event of the IVR call with this global contact ID.
        /// With condition A and result B, an empty value becomes " A=B", and a second condition C
        /// with result D gives " A=B C=D". Unlike the port overload, this one does not check the
        /// reporting settings.
        /// </summary>
        public void CreditVWM(VWMCondition request)
        {
            if (request.GlobalContactID == null)
            {
                return;
            }
            string mediaID = request.GlobalContactID;

            CallInfo call = null;

            if (m_ivrCalls.TryGetValue(mediaID, out call))
            {
                foreach (CallEvent calleve in call.CallEvents)
                {
                    calleve.CallflowConditions = calleve.CallflowConditions + " " + request.ConditionActivityFriendlyName + "=" + request.BranchResult;
                }
            }
        }

        /// <summary>
        /// Picks the ACD call in progress that this SMDR record belongs to. First, calls that
        /// ShouldMoveCallToStaleCalls rejects are moved to stale. Among the rest with the same
        /// direction, or for internal records, the call whose start less 3 seconds is closest
        /// before the record time wins. The winner is taken out of the list, and an emptied key is
        /// removed. Returns false when nothing was chosen.
        /// </summary>
        private bool SMDRHandleLinkACDCallsInProgress(string key, ISMDRRecord smdrRecord, ref CallInfo call)
        {
            LinkedList<CallInfo> acdCallsInprogress = m_ACDCallsInprogress[key];
            // Starts at the largest span so the first qualifying call is always accepted.
            TimeSpan leastTimeDelta = new TimeSpan(TimeSpan.MaxValue.Ticks);
            CallInfo selectedCallForMerge = null;
            bool foundCall = true;
            // Stale calls are gathered and removed after the loop, because a linked list cannot
            // change while it is enumerated.
            List<CallInfo> stalecalls = new List<CallInfo>();

            foreach (CallInfo acdCallInprogress in acdCallsInprogress)
            {
                if (ShouldMoveCallToStaleCalls(acdCallInprogress, smdrRecord))
                {
                    MoveCallToStale(key, acdCallInprogress);
                    stalecalls.Add(acdCallInprogress);
                }
                else
                {
                    CallVector callRecordDirection = CallLifeCycleHelper.GetDirection(smdrRecord);
                    TimeSpan matchThresholdTimeSpan = new TimeSpan(0, 0, 3);
                    // Clamped to MinValue for starts within the grace of MinValue, where
                    // subtracting would underflow.
                    DateTime acdStartedTime = acdCallInprogress.StartTimeOfFirstRecord <= DateTime.MinValue.Add(matchThresholdTimeSpan) ? DateTime.MinValue : acdCallInprogress.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan);
                    if ((callRecordDirection == acdCallInprogress.Direction) || smdrRecord.IsInternalCall)
                    {
                        if (smdrRecord.Parser.RecordTime >= acdStartedTime && (smdrRecord.Parser.RecordTime - acdStartedTime) < leastTimeDelta)
                        {
                            leastTimeDelta = smdrRecord.Parser.RecordTime - acdStartedTime;
                            selectedCallForMerge = acdCallInprogress;
                        }
                    }
                }
            }
            foreach (CallInfo removecall in stalecalls)
            {
                acdCallsInprogress.Remove(removecall);
            }
            if (selectedCallForMerge != null)
            {
                call = selectedCallForMerge;
                selectedCallForMerge = null;

                //
                //Matched record is no longer needed, so removed to help with better FIFO
                //
                if (acdCallsInprogress.Count < 2)
                {
                    // A list with fewer than two calls holds only the chosen one, so the whole key
                    // goes.
                    m_ACDCallsInprogress.Remove(key);
                }
                else
                {
                    m_ACDCallsInprogress[key].Remove(call);
                }
            }
            else
            {
                foundCall = false;
            }

            // Clears keys left empty by the stale removal even when no call was chosen.
            if (m_ACDCallsInprogress.ContainsKey(key))
            {
                if (m_ACDCallsInprogress[key].Count == 0)
                {
                    m_ACDCallsInprogress.Remove(key);
                }
            }

            return foundCall;
        }

        /// <summary>
        /// Takes the call chosen by CanLinkSmdrRecordToCallsMissingSMDR out of the waiting list,
        /// removing the key when it was the last one. Returns false only when no call was chosen.
        /// </summary>
        private bool LinkSmdrRecordToCall(string key, ISMDRRecord smdrRecord, ref CallInfo call)
        {
            bool foundMatchingCall = true;
            if (call != null)
            {
                //
                //Matched record is no longer needed, so removed to help with better FIFO
                //
                if (m_CallsMissingSMDRRecord[key].Count > 1)
                {
                    // The call is known to be in this list because it was picked from it.
                    m_CallsMissingSMDRRecord[key].Remove(call);
                }
                else
                {
                    m_CallsMissingSMDRRecord.Remove(key);
                }
            }
            else
            {
                foundMatchingCall = false;
            }
            return foundMatchingCall;
        }

        /// <summary>
        /// Takes the call waiting for its idle under this key when the record time is not before
        /// the call's start; otherwise it sets call to null and returns false.
        /// </summary>
        private bool SMDRHandleLinkCallsMissingACDIdleEvent(string key, ISMDRRecord smdrRecord, ref CallInfo call)
        {
            bool foundMatchingCall = true;
            CallInfo callMissingACDIdleEvent = m_CallsMissingACDIdleEvent[key];
            if (smdrRecord.Parser.RecordTime >= callMissingACDIdleEvent.StartTimeOfFirstRecord)
            {
                call = callMissingACDIdleEvent;
                m_CallsMissingACDIdleEvent.Remove(key);
            }
            else
            {
                call = null;
                foundMatchingCall = false;
            }

            return foundMatchingCall;
        }

        /// <summary>
        /// Decides whether a call in progress has waited too long for its SMDR record. The last ACD
        /// event must be older than the record's generated time by more than the wait limit and
        /// must end the call. A conferenced record further needs its record time after the event's
        /// generated time. For example, an idle at 10:00:00 and a record generated at 10:00:07
        /// differ by 7 seconds, over the 5-second limit.
        /// </summary>
        private bool ShouldMoveCallToStaleCalls(CallInfo call, ISMDRRecord smdrRecord)
        {
            bool moveCallToStale = false;
            CallEvent lastEvent = call.LastACDEvent; 
            if (lastEvent != null)
            {
                DateTime currentRecordTime = smdrRecord.Parser.RecordGenerated;
                if (currentRecordTime > lastEvent.EventTime)
                {
                    // Whole seconds only; the fractional part is truncated by the cast.
                    long delta = (long)((currentRecordTime.ToUniversalTime()).Subtract(lastEvent.EventTime.ToUniversalTime())).Duration().TotalSeconds;
                    if (waitingTooLongForSMDR(lastEvent, delta))
                    {
                        if (lastEvent.IsCallTerminatingEvent() && (!smdrRecord.IsConferencedCall || (smdrRecord.IsConferencedCall && smdrRecord.Parser.RecordTime.ToUniversalTime() > lastEvent.EventGeneratedTime.ToUniversalTime())))
                        {
                            moveCallToStale = true;
                        }
                    }
                }
            }
            return moveCallToStale;
        }

        /// <summary>
        /// Filters SMDR records before linking. Null is rejected. Any call ID or associated call ID
        /// makes the record valid at once. Without IDs, internal abandoned records are rejected
        /// unless the setting allows them, and informational records without an associated ID are
        /// rejected. The level-4 format warning is only reached for records without IDs.
        /// </summary>
        protected bool ValidateSMDREvent(ISMDRRecord SmdrRecord)
        {
            if (SmdrRecord == null)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("ValidateSMDREvent"), "Asked to validate a null record");
                }
                return false;
            }

            if (!String.IsNullOrEmpty(SmdrRecord.Parser.CallID) || !String.IsNullOrEmpty(SmdrRecord.Parser.AssocCallID))
            {
                return true;
            }

            // Skipped when the setting enables internal abandon handling, in which case these
            // records go on to the checks below.
            if (!StatisticsGlobal.StatisticGlobal.Settings.HandleInternalAbandonInLC && SmdrRecord.IsInternalCall && SmdrRecord.IsAbandonedCall && String.IsNullOrEmpty(SmdrRecord.Parser.CallID))
            {
                return false;   // no linking info and internal call no callid its probably RCFs.
            }

            bool validRecord = true;

            if (CallLifeCycleHelper.IsInformationalEvent(SmdrRecord) && String.IsNullOrEmpty(SmdrRecord.Parser.AssocCallID))
            {
                validRecord = false;
            }

            if (!m_SmdrFormatWarningFired)
            {
                // Fires once, either for an external record without a call ID or for any record
                // whose format is not the super-extended-with-seconds format.
                if ((!SmdrRecord.IsInternalCall && String.IsNullOrEmpty(SmdrRecord.Parser.CallID))
                     || SmdrRecord.Parser.Format != SMDRFormat.SuperExtendedWithSeconds)
                {
                    Logger.Log(Level.WARN, new Token("ValidateSMDREvent"), "SMDR format is not Level 4. LifeCycle Reporting may not be accurate");
                    m_SmdrFormatWarningFired = true;
                }
            }

            return validRecord;
        }

        /// <summary>
        /// Links one ACD record into the call model. Invalid records are dropped, except MKB-set
        /// records carrying a work-timer code, which mark the waiting call. Call-recording records
        /// attach to an existing call or become their own processed call. Other records go through
        /// the cascade described in the method body; unmatched records that do not end a call start
        /// a new call in progress.
        /// </summary>
        protected void ProcessACDRecord(IACDRecord acdRecord)
        {
            if (!ValidateACDEvent(acdRecord))
            {
                IMiTAIFunctionCode miTaiCode = acdRecord.Parser as IMiTAIFunctionCode;
                // The work-timer flag goes on the call waiting for its idle under this key, or
                // else on the newest call in progress.
                if (miTaiCode != null && miTaiCode.IsMiTAIAgentSetMKBReqEvent && acdRecord.MKBCode != null && acdRecord.MKBCode.IsPFWorkTimerCode)
                {
                    CallInfo wtCall = null;
                    String wtKey = CallLifeCycleHelper.MakeTemporaryKey(acdRecord);
                    if (m_CallsMissingACDIdleEvent.ContainsKey(wtKey))
                    {
                        wtCall = m_CallsMissingACDIdleEvent[wtKey];
                    }

                    if (wtCall == null && m_ACDCallsInprogress.ContainsKey(wtKey))
                    {
                        wtCall = m_ACDCallsInprogress[wtKey].Last.Value;
                    }

                    if (wtCall == null)
                    {
                        return;
                    }

                    wtCall.ContainsPFWKT = true;
                }

                return;
            }

            if (acdRecord.Parser.IsCallRecordingEvent)
            {
                if (!ProcessCallRecording(acdRecord))
                {
                    CallInfo acdOnlyCallInfo = new CallInfo(this);
                    acdOnlyCallInfo.AddCallEvent(acdRecord);
                    // An unmatched recording becomes a standalone processed call, flagged so no
                    // MiTAI lookup runs for it.
                    acdOnlyCallInfo.MitaiAddedToCall = true;    // we are not going to use mitai or SMDR for this call.
                    MoveCallToProcessed(acdOnlyCallInfo);
                }

                return;
            }

            String key = CallLifeCycleHelper.MakeTemporaryKey(acdRecord);
            if (String.IsNullOrEmpty(key))
            {
                return;
            }

            CallInfo call = null;
            bool foundSourceMapItem = true;
            // Set when the record was already added while moving a call, so it is not added a
            // second time below.
            bool eventCreated = false;

            CallEventType callEventType = CallLifeCycleHelper.GetCallEventType(acdRecord);
            bool isCallTerminatingRecord = CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord);
            // Computed once and used to keep terminating records away from calls in progress or
            // missing SMDR when the idle cache can take them.
            bool canLinkToCallsMissingACDIdleEvent = CanLinkToCallsMissingACDIdleEvent(key, callEventType);

            // setting up for MKB handling /checking if the call ended and there is another MKB or insert/remove worktimer then move it . 
            bool handleMKB = false;

            // When a ringing record arrives and the newest call in progress holds a single ringing
            // event on the same line, the record joins that call directly and the cascade is
            // skipped.
            if ((callEventType == CallEventType.Ringing) && m_ACDCallsInprogress.ContainsKey(key))
            {
                LinkedList<CallInfo> callList = m_ACDCallsInprogress[key];

                if ((callList.Last != null) && (callList.Last.Value.CallEvents.Count == 1))
                {
                    ACDCallEvent EvilTwinLinkedLineRinging = callList.Last.Value.LastACDEvent;
                    bool acdSameLine = callList.Last.Value.IsEventForSameLine(acdRecord);
                    if ((EvilTwinLinkedLineRinging.EventType == CallEventType.Ringing) & acdSameLine)
                    {
                        // Setting Up MKB Handling
                        handleMKB = true;
                        call = callList.Last.Value;
                    }
                }
            }

            if (!handleMKB)
            {
                // A terminating record that a call waiting for its idle can accept goes to the
                // idle branch instead of the in-progress one.
                if (this.CanLinkToACDCallsInProgress(key, acdRecord) && !(isCallTerminatingRecord && canLinkToCallsMissingACDIdleEvent))
                {
                    ACDHandleLinkACDCallsInProgress(key, acdRecord, ref call);
                    foundSourceMapItem = false;
                }
                else if (this.CanLinkToCallsMissingSMDR(key, callEventType, acdRecord, ref call) && !(isCallTerminatingRecord && canLinkToCallsMissingACDIdleEvent))
                {
                    if (call != null)
                    {
                        bool stalecallHandled = false;
                        // A call that has logged out or waited too long is moved to processed or
                        // stale. The record then no longer counts as linked and may start a new
                        // call below.
                        call = CheckAndHandleStaleCall(call, key, m_CallsMissingSMDRRecord, acdRecord, out stalecallHandled);
                        if (!stalecallHandled)
                        {
                            foundSourceMapItem = false;
                        }
                    }
                }
                else if (canLinkToCallsMissingACDIdleEvent)
                {
                    call = m_CallsMissingACDIdleEvent[key];
                    foundSourceMapItem = false;
                    // For a conference leg the entry is only removed, because the conference cache
                    // still owns the call. Otherwise the idle is added and the call moves to
                    // processed.
                    if (call.IsCallTerminatingRecord(acdRecord))
                    {
                        if (call.ContainsConferenceSegment)
                        {
                            // This happens when an SMDR record arrives later and for some
                            // reason this ACD idle event arrives later than the SMDR and we move it to processed as well
                            // leaving m_conferenceCallsInProgress dangling with the object.
                            m_CallsMissingACDIdleEvent.Remove(key);
                        }
                        else
                        {
                            call.AddCallEvent(acdRecord);
                            eventCreated = true;
                            call = MoveCallToProcessed(m_CallsMissingACDIdleEvent, key);
                        }
                    }
                }
                else
                {
                    foundSourceMapItem = true;
                }

                // Only records that do not end a call may start a new one; classification codes
                // cannot start a call and are logged as unassociated.
                if (foundSourceMapItem && !CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord))
                {
                    if (acdRecord.Parser.IsExtnCallClassificationCode)
                    {
                        Logger.Log(Level.ERROR, new Token("ProcessACDRecord"), "Unable to associate classification code {0} to a call", acdRecord.AccountCode != null ? acdRecord.AccountCode.ID : "{null}");
                    }
                    else
                    {
                        // The new call is appended at the end of any existing list, so it becomes
                        // Last for the next records on this key.
                        call = new CallInfo(this);
                        LinkedList<CallInfo> callsInProgress = new LinkedList<CallInfo>();
                        callsInProgress.AddFirst(call);
                        if (!m_ACDCallsInprogress.ContainsKey(key))
                        {
                            m_ACDCallsInprogress.Add(key, callsInProgress);
                        }
                        else
                        {
                            m_ACDCallsInprogress[key].AddLast(call);
                        }
                    }
                }
            }

            if (call != null)
            {
                // A matching buffered MiTAI call-end event is attached before the ACD record
                // itself.
                AddMiTaiCallEndEvent(acdRecord, call);

                // Classification codes need both a programmed account code and an agent; without
                // either the record is logged and skipped.
                if (acdRecord.Parser.IsExtnCallClassificationCode)
                {
                    if (!String.IsNullOrEmpty(acdRecord.Parser.AccountCode) && acdRecord.AccountCode == null)
                    {
                        Logger.Log(Level.WARN, new Token("ProcessACDRecord"), "Account code not programmed. Cannot treat account code {0} as classification code", acdRecord.Parser.AccountCode);
                        return;
                    }
                    if (acdRecord.Agent == null)
                    {
                        Logger.Log(Level.WARN, "CallInfo - ProcessACDRecord - Agent not reachable from extension {0} for record {1}", acdRecord.Extn.ID, acdRecord.Parser.Record);
                        return;
                    }
                    call.AddClassificationCode(acdRecord.AccountCode, acdRecord.ACDTime, acdRecord.Extn as VoiceExtn, acdRecord.Agent as VoiceAgent, acdRecord.Media);
                }
                else if (!eventCreated)
                {
                    // Skipped when the idle branch already added the record while moving the call.
                    call.AddCallEvent(acdRecord);
                }
            }
        }

        private bool CanLinkToACDCallsInProgress(string key, IACDRecord acdRecord)
        {
            if (!m_ACDCallsInprogress.ContainsKey(key))
            {
                return false;
            }

            CallEventType eventType = CallLifeCycleHelper.GetCallEventType(acdRecord);

            if ((eventType == CallEventType.Ringing) || (eventType == CallEventType.AnswerNonACD))
            {
                return true;
            }

            bool result = false;

            foreach (CallInfo call in m_ACDCallsInprogress[key])
            {
                if (call.CanLinkEventType(eventType))
                {
                    result = true;

                    // Calls with a work timer take classification code records, except records
                    // carrying the account code whose ID is "-1" when the call already holds
                    // classification codes.
                    if (call.ContainsPFWKT || call.ContainsWorktimer)
                    {
                        // the exception to having pfwkt is link classification codes
                        if (eventType == CallEventType.MiTaiClassificationCode && acdRecord.AccountCode != null && acdRecord.AccountCode.ID == "-1" && call.ContainsClassificationCodes)
                        {
                            result = false;
                            continue;
                        }
                    }

                    // A finish-work-timer record still links, but only when no other call under
                    // the key accepts it.
                    if (eventType == CallEventType.FinishWorktimer && !call.ContainsWorktimer && !call.ContainsPFWKT)
                    {
                        result = false;   // to be low priority.
                    }

                    // going to filter last call/wkt by line numnber if available
                    if(eventType == CallEventType.Idle && acdRecord.Parser.Line != 0)
                    {
                        // With a line number, an idle record goes to the first call on the same
                        // line and returns at once; other calls with a different line are
                        // rejected.
                        if(call.IsEventForSameLine(acdRecord))
                        {
                            return true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }

                if (result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks for the call missing SMDR that this ACD record belongs to. Work-timer calls take
        /// the closest start, allowing a 3-second grace. Calls whose last event ended them take
        /// records between their start and 3 seconds after that event, and return at once. Other
        /// calls take the last one in list order that started before the record. Idle and
        /// finish-work-timer records then need the same line. The ref call is assigned only in that
        /// line check.
        /// </summary>
        private bool CanLinkToCallsMissingSMDR(string key, CallEventType callEventType, IACDRecord acdRecord, ref CallInfo call)
        {
            if (!m_CallsMissingSMDRRecord.ContainsKey(key))
            {
                return false;
            }

            CallInfo foundMatchingCall = null;
            TimeSpan matchThresholdTimeSpan = new TimeSpan(0, 0, 3);
            TimeSpan delta = TimeSpan.MaxValue;

            foreach (CallInfo potential in this.m_CallsMissingSMDRRecord[key])
            {
                // Work-timer calls must accept this event type and be the closest started no later
                // than 3 seconds after the record.
                if (potential.ContainsPFWKT || potential.ContainsWorktimer)
                {
                    if (potential.CanLinkEventType(callEventType))
                    {
                        if (acdRecord.ACDTime >= potential.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan) &&
                            acdRecord.ACDTime - potential.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan) < delta)
                        {
                            delta = acdRecord.ACDTime - potential.StartTimeOfFirstRecord.Subtract(matchThresholdTimeSpan);
                            foundMatchingCall = potential;
                        }
                    }
                }
                else if (potential.CallStartedEvent != null)
                {
                    // Accepts the first ended call in which the record falls between the call
                    // start and 3 seconds after the last event, skipping the line check below.
                    if (potential.LastCallEvent.IsCallTerminatingEvent())
                    {
                        //also check if this terminating event we believe has no SMDR is too old.
                        if (acdRecord.ACDTime >= potential.StartTimeOfFirstRecord && 
                            acdRecord.ACDTime < potential.LastCallEvent.EventTime.Add(matchThresholdTimeSpan))
                        {
                            foundMatchingCall = potential;
                            return true;
                        }
                    }
                    else
                    {
                        // Later calls in the list overwrite earlier ones here, so the last
                        // qualifying call wins, not the closest one.
                        if (acdRecord.ACDTime >= potential.StartTimeOfFirstRecord)
                        {
                            foundMatchingCall = potential;
                            delta = acdRecord.ACDTime - potential.StartTimeOfFirstRecord;
                        }
                    }
                }
                else
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "CallInfoMgr | CanLinkToCallsMissingSMDR | We are trying to link ACD records to a call with no CallStartedEvent. {0} | {1}", potential, callEventType);
                    }
                }
            }

            if (foundMatchingCall != null)
            {
                CallEventType acdEventType = CallLifeCycleHelper.GetCallEventType(acdRecord);
                if (acdEventType == CallEventType.Idle || acdEventType == CallEventType.FinishWorktimer)
                {
                    // A record on another line cancels the match, even though a candidate was
                    // found.
                    if (!foundMatchingCall.IsEventForSameLine(acdRecord))
                    {
                        foundMatchingCall = null;
                    }
                    else
                    {
                        call = foundMatchingCall;
                    }
                }
            }

            return foundMatchingCall != null;
        }

        /// <summary>
        /// True when a call waits for its idle under the key and can take this event type.
        /// </summary>
        private bool CanLinkToCallsMissingACDIdleEvent(string key, CallEventType callEventType)
        {
            if (!m_CallsMissingACDIdleEvent.ContainsKey(key))
            {
                return false;
            }

            return m_CallsMissingACDIdleEvent[key].CanLinkEventType(callEventType);
        }

        /// <summary>
        /// Attaches a call-recording record to the call it belongs to. The recording time and the
        /// extension's associated agent at that time are used to search calls in progress and then
        /// processed calls. Returns false when the record has no extension or no call is found, so
        /// the caller creates a standalone call.
        /// </summary>
        private bool ProcessCallRecording(IACDRecord acdRecord)
        {
            if (acdRecord.Extn != null)
            {
                string extension = acdRecord.Extn.ID;
                DateTime RecordTimeStamp = CallLifeCycleHelper.GetCallRecordingRecordTimeStamp(acdRecord);

                Agent assocAgent = ((VoiceExtn)(acdRecord.Extn)).GetAssocAgent(RecordTimeStamp);
                string agentID = assocAgent != null ? assocAgent.ID : null;

                CallInfo callinfo = GetCallInfo(acdRecord.Media.ID, RecordTimeStamp, extension, agentID);

                if (callinfo != null)
                {
                    callinfo.AddCallEvent(acdRecord);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("ProcessCallRecording"), "Extension null for call recording {0}", acdRecord.Parser.Record);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs only when exactly two calls are in progress under a key. Each call whose last ACD
        /// event ended the call and is older than the wait limit is moved to processed if it has
        /// SMDR data, or to the missing-SMDR cache if not. Such calls leave the in-progress list.
        /// </summary>
        private void MoveOldestTimedOutCallToProcessed(string key, LinkedList<CallInfo> calls, DateTime currentRecordTime)
        {
            if (calls.Count == 2)
            {
                List<CallInfo> removeCalls = new List<CallInfo>();
                foreach (CallInfo call in calls)
                {
                    CallEvent lastEvent = call.LastACDEvent;
                    if (lastEvent != null)
                    {
                        //
                        //ProcessCheck - Does the oldest call have an Idle event, and is it timed out (many records later than idle). 
                        //
                        int delta = (int)(currentRecordTime.Subtract(lastEvent.EventTime.ToUniversalTime())).Duration().TotalSeconds;

                        // The timestamp passed in is already universal time, so only the event
                        // side is converted before computing the gap.
                        if (waitingTooLongForSMDR(lastEvent, delta))
                        {
                            // 
                            // Process - If there is an idle event that has timed out and we still havent received a smdr record
                            // We are forcing this to be marked as a stale CallInfo which will disallow it from being retrieved as a live call
                            // but will cause this call info to end up in processed calls thus allowing it to be attributed later when the smdr
                            // arrives late or in another interval that arrives late.
                            //
                            if (lastEvent.IsCallTerminatingEvent())
                            {
                                if (call.IsSMDREventReceived)
                                {
                                    MoveCallToProcessed(call);
                                }
                                else
                                {
                                    AddToCallsMissingSMDR(key, call);
                                }
                                removeCalls.Add(call);
                            }
                        }
                    }
                }
                // Removed after the loop, because the list cannot change while it is enumerated.
                foreach (CallInfo call in removeCalls)
                {
                    calls.Remove(call);
                }
            }
        }

        /// <summary>
        /// Chooses, and if needed creates, the in-progress call that an ACD record joins. A new
        /// call starts when the previous call ended and the record does not end one, for ringing or
        /// answer-non-ACD records, or for outbound records on the same line after a non-hold event.
        /// In that case old calls are aged out and at most two calls are kept. Otherwise the newest
        /// call is used, adjusted by line, work-timer, classification, conference and logout rules.
        /// </summary>
        private void ACDHandleLinkACDCallsInProgress(string key, IACDRecord acdRecord, ref CallInfo call)
        {
            LinkedList<CallInfo> acdCallsInprogress = m_ACDCallsInprogress[key];
            bool acdSameLine = false;
            CallEvent lastEvent = null;
            // look to see if we need to connect to the latest call first. This resolves MiTAI agent events interferring with ACD events
            if (call != null)
            {
                // A call chosen by the ringing check in ProcessACDRecord takes priority over the
                // newest call when reading the last event.
                lastEvent = call.LastACDEvent;
                acdSameLine = call.IsEventForSameLine(acdRecord);
            }
            else if (acdCallsInprogress.Last != null && acdCallsInprogress.Last.Value.CallEvents.Count > 0)
            {
                lastEvent = acdCallsInprogress.Last.Value.LastACDEvent;
                acdSameLine = acdCallsInprogress.Last.Value.IsEventForSameLine(acdRecord);
            }

            CallEventType callEventType = CallLifeCycleHelper.GetCallEventType(acdRecord);
            if ((lastEvent != null && lastEvent.IsCallTerminatingEvent() && !CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord)) ||
                    callEventType == CallEventType.Ringing || callEventType == CallEventType.AnswerNonACD ||
                    ((callEventType == CallEventType.Outbound) && acdSameLine && (lastEvent.EventType != CallEventType.Hold)))
            {
                // Calls older than the wait limit leave the list before a new call is added.
                MoveOldestTimedOutCallToProcessed(key, acdCallsInprogress, acdRecord.ACDTime.ToUniversalTime());

                if (CallLifeCycleHelper.IsCallStartingRecord(acdRecord) || (acdCallsInprogress.Count == 0))
                {
                    // When two calls remain, the older one moves to the missing-SMDR cache so at
                    // most two stay in progress.
                    if (acdCallsInprogress.Count == 2)
                    {
                        AddToCallsMissingSMDR(key, acdCallsInprogress.First.Value);
                        acdCallsInprogress.Remove(acdCallsInprogress.First.Value);
                    }

                    call = new CallInfo(this);
                    acdCallsInprogress.AddLast(call);
                }
                else
                {
                    if (call == null || !acdCallsInprogress.Contains(call))
                    {
                        call = acdCallsInprogress.Last.Value;

                        // A work-timer call refuses MKB set or remove records after its
                        // finish-work-timer event, leaving call null.
                        if (call.ContainsPFWKT && !RecordCanLinkToOldPFWorktimer(acdRecord, call))
                        {
                            call = null;
                        }

                        // With a line number, an idle record goes to the last call on the same
                        // line in list order.
                        if (callEventType == CallEventType.Idle && acdRecord.Parser.Line != 0)
                        {
                            foreach (CallInfo inProgressCall in acdCallsInprogress)
                            {
                                if (inProgressCall.IsEventForSameLine(acdRecord))
                                {
                                    call = inProgressCall;
                                }
                            }
                        }
                        else if (callEventType == CallEventType.MiTaiClassificationCode && !call.GoodForClassificationCode)
                        {
                            // Classification codes move to the last call in list order that can
                            // take them, when the newest cannot.
                            foreach (CallInfo inProgressCall in acdCallsInprogress)
                            {
                                if (inProgressCall.GoodForClassificationCode)
                                {
                                    call = inProgressCall;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (call == null)
                {
                    call = acdCallsInprogress.Last.Value;

                    if (call.ContainsPFWKT && !RecordCanLinkToOldPFWorktimer(acdRecord, call))
                    {
                        call = null;
                    }
                }

                // A terminating record that a conference can take merges the current call with
                // that conference and moves it to processed. The newest list entry is then
                // removed, and the key too if empty.
                if (CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord) && CanLinkToConferenceCallsInProgress(key, call))
                {
                    call = LinkToCallToConferenceInProgress(key, call);
                    acdCallsInprogress.RemoveLast();
                    if (acdCallsInprogress.Count == 0)
                    {
                        m_ACDCallsInprogress.Remove(key);
                    }
                }

                // Logout ends every call under the key. The newest call gets the logout only if
                // its last ACD event did not already end it. Each call then moves to processed or
                // to the missing-SMDR cache. call is set to null so ProcessACDRecord does not add
                // the logout again.
                if (CallLifeCycleHelper.GetCallEventType(acdRecord) == CallEventType.Logout && acdCallsInprogress.Count > 0)
                {
                    call = acdCallsInprogress.Last.Value;
                    if (call.LastACDEvent != null && !call.LastACDEvent.IsCallTerminatingEvent())
                    {
                        call.AddCallEvent(acdRecord);
                    }
                    call = null;
                    foreach (CallInfo inProgressCall in acdCallsInprogress)
                    {
                        if (!inProgressCall.IsSMDREventReceived)
                        {
                            AddToCallsMissingSMDR(key, inProgressCall);
                        }
                        else
                        {
                            MoveCallToProcessed(inProgressCall);
                        }
                    }
                    acdCallsInprogress.Clear();
                    m_ACDCallsInprogress.Remove(key);
                }
                // if we have more than one acd call going, check here if its idle event then check the agent.
                if (callEventType == CallEventType.Idle && acdRecord.Parser.Line != 0)
                {
                    // With several calls in progress, the idle record goes to the last call on the
                    // same line.
                    foreach (CallInfo inProgressCall in acdCallsInprogress)
                    {
                        if (inProgressCall.IsEventForSameLine(acdRecord))
                        {
                            call = inProgressCall;
                        }
                    }
                }

                // A finish-work-timer record moves to a same-line call that has a work timer when
                // the chosen call has none.
                if (callEventType == CallEventType.FinishWorktimer && !call.ContainsWorktimer)
                {
                    foreach (CallInfo inProgressCall in acdCallsInprogress)
                    {
                        if (inProgressCall.IsEventForSameLine(acdRecord) && inProgressCall.ContainsWorktimer)
                        {
                            call = inProgressCall;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blocks MKB set or remove records from joining a call whose last ACD event is a
        /// finish-work-timer event. Every other record type is allowed.
        /// </summary>
        private bool RecordCanLinkToOldPFWorktimer(IACDRecord record, CallInfo call)
        {
            CallEventType csEventType = CallLifeCycleHelper.GetCallEventType(record);

            bool result = true;

            if (csEventType == CallEventType.SetMakeBusy || csEventType == CallEventType.RemoveMakeBusy)
            {
                result = call.LastACDEvent == null || call.LastACDEvent.EventType != CallEventType.FinishWorktimer;
            }

            return result;
        }

        /// <summary>
        /// Appends the call to the list for the key, creating the list when missing.
        /// </summary>
        private void AddToCallsMissingSMDR(string key, CallInfo tempCall)
        {
            if (m_CallsMissingSMDRRecord.ContainsKey(key))
            {
                m_CallsMissingSMDRRecord[key].AddLast(tempCall);
            }
            else
            {
                LinkedList<CallInfo> calls = new LinkedList<CallInfo>();
                calls.AddFirst(tempCall);
                m_CallsMissingSMDRRecord.Add(key, calls);
            }
        }

        /// <summary>
        /// The wait limit is 5 seconds normally. In on-demand summarize mode it is the SMDR reorder
        /// buffer release interval plus 5, so a 30-second buffer allows 35 seconds.
        /// </summary>
        private bool waitingTooLongForSMDR(CallEvent currentCallLastEvent, long delta)
        {
            bool tooLong = false;

            if (Devices.Global.IsOnDemandSummarizeMode)
            {
                tooLong = delta > StatisticsGlobal.StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds + 5;
            }
            else
            {
                tooLong = delta > 5;
            }

            return tooLong;
        }

        /// <summary>
        /// Merges the current call with the conference under the key, if any, and moves the result
        /// to processed. The conference entry is removed. If the conference has no idle yet, its
        /// entry in the idle cache, found through its first ACD event, is removed too, so the
        /// conference is not processed a second time. The call is moved even when no conference was
        /// found.
        /// </summary>
        private CallInfo LinkToCallToConferenceInProgress(string key, CallInfo call)
        {
            if (m_ConferenceCallsInProgress.ContainsKey(key))
            {
                CallInfo conferenceInprogress = m_ConferenceCallsInProgress[key];

                //
                // flag it for removal 
                //
                m_ConferenceCallsInProgress.Remove(key);

                //
                // ok so we merged this call, before doing so, lets make sure also to remove the acd idle timed out call
                // such that we dont end up with 3 calls instead of 2.
                //
                if (!conferenceInprogress.IsACDIdleEventReceived)
                {
                    string otherCallTempKey = null;
                    // Only the first ACD event supplies the key of the conference's own device.
                    foreach (CallEvent evnt in conferenceInprogress.CallEvents)
                    {
                        if (evnt is ACDCallEvent)
                        {
                            otherCallTempKey = CallLifeCycleHelper.MakeTemporaryKeyACD(evnt.Record as IACDRecord);
                            break;
                        }
                    }
                    if (otherCallTempKey != null && m_CallsMissingACDIdleEvent.ContainsKey(otherCallTempKey))
                    {
                        m_CallsMissingACDIdleEvent.Remove(otherCallTempKey);
                    }
                }

                call = call.Merge(conferenceInprogress);
            }

            call = MoveCallToProcessed(call);
            return call;
        }

        /// <summary>
        /// A conference can take the current call when its last SMDR record was generated after the
        /// call's last record and started before the call's first ACD record. For example, SMDR
        /// from 10:00:00 to 10:05:10 fits a call from 10:01:00 to 10:05:00.
        /// </summary>
        private bool CanLinkToConferenceCallsInProgress(string key, CallInfo currentCall)
        {
            bool result = false;

            if (m_ConferenceCallsInProgress.ContainsKey(key))
            {
                CallInfo conference = m_ConferenceCallsInProgress[key];
                if (conference.LastSMDREvent != null)
                {
                    if (conference.LastSMDREvent.EventGeneratedTime.ToUniversalTime() > currentCall.TimeOfLastRecord.ToUniversalTime())
                    {
                        if (conference.LastSMDREvent.EventTime.ToUniversalTime() < currentCall.TimeOfFirstACDRecord.ToUniversalTime())
                        {
                            result = true;
                        }
                    }
                }
            }
          
            return result;
        }

        /// <summary>
        /// Decides whether a call from the source map is finished. It is finished when its last ACD
        /// event is a logout, or when that event ended the call, the new record does not end one,
        /// and the gap exceeds the wait limit. A finished call moves to processed if it has SMDR
        /// data, otherwise to stale, and leaves the source map. IsHandled reports the outcome and
        /// the possibly merged call is returned.
        /// </summary>
        private CallInfo CheckAndHandleStaleCall(CallInfo Call, string Key, Dictionary<string, LinkedList<CallInfo>> SourceMap, IRecord NewRecord, out bool IsHandled)
        {
            IsHandled = false;
            CallEvent lastEvent = Call.LastACDEvent;
            if (lastEvent != null && lastEvent.EventType == CallEventType.Logout)
            {
                IsHandled = true;
            }
            else if (lastEvent != null && lastEvent.IsCallTerminatingEvent() && !CallLifeCycleHelper.IsCallTerminatingRecord(NewRecord as IACDRecord))
            {
                DateTime newRecordTime = DateTime.MinValue;
                // The new record's time is its ACD time or its SMDR generated time; other types
                // keep MinValue.
                if (RecordHelper.IsACD(NewRecord))
                {
                    newRecordTime = ((IACDRecord)NewRecord).ACDTime;
                }
                else if (RecordHelper.IsSMDR(NewRecord))
                {
                    newRecordTime = RecordHelper.SMDRCast(NewRecord).Parser.RecordGenerated;
                }

                long delta = (long)((newRecordTime.ToUniversalTime()).Subtract(lastEvent.EventTime.ToUniversalTime())).Duration().TotalSeconds;
                if (waitingTooLongForSMDR(lastEvent, delta))
                {
                    IsHandled = true;
                }
            }

            if (IsHandled)
            {
                if (Call.IsSMDREventReceived)
                {
                    Call = MoveCallToProcessed(Call);
                }
                else
                {
                    MoveCallToStale(Key, Call);
                }
                // A list of fewer than two holds only this call, so the whole key goes.
                if (SourceMap[Key].Count < 2)
                {
                    SourceMap.Remove(Key);
                }
                else
                {
                    SourceMap[Key].Remove(Call);
                }
            }
            return Call;
        }

        /// <summary>
        /// Accepts ACD records that name an agent or extension and whose function code is one of
        /// the call-related codes listed below. Null records and other codes are rejected.
        /// </summary>
        protected bool ValidateACDEvent(IACDRecord acdRecord)
        {
            if (acdRecord == null)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("ValidateACDEvent"), "Validate was passed a null record");
                }
                return false;
            }

            bool IsValid = false;
            if ((acdRecord.Agent != null) || (acdRecord.Extn != null))
            {
                IACDFunctionCode code = acdRecord.Parser;
                if (code != null)
                {
                    if (code.IsClientCallAnnotationEvent ||
                        code.IsCallRecordingEvent ||
                        code.IsExtnCallClassificationCode ||
                        code.IsAgentAnsACDEvent ||
                        code.IsAgentAnsNetACDEvent ||
                        code.IsAgentAnsNonACDEvent ||
                        code.IsAgentHoldAbdnEvent ||
                        code.IsAgentHoldEvent ||
                        code.IsAgentIdleEvent ||
                        code.IsAgentRetrieveHoldEvent ||
                        code.IsAgentRingingEvent ||
                        code.IsAgentStopRingingEvent ||
                        code.IsAgentLogoutEvent ||
                        code.IsAgentOutboundEvent ||
                        code.IsAgentWorktimerEvent ||
                        code.IsAgentRemoveWorktimerEvent ||
                        code.IsAgentSetMKBEvent ||
                        code.IsAgentRemoveMKBEvent)
                    {
                        IsValid = true;
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, new Token("ValidateACDEvent"), "Function code is null for record {0}", acdRecord.Parser.Record);
                }
            }

            return IsValid;
        }

        /// <summary>
        /// Validates a MiTAI record and returns its call-control event through the ref parameter.
        /// Originated, received and cleared events are accepted only when their DN is a known agent
        /// reporting DN or extension on that media. Diverted, established, queued, path request,
        /// requeue, distribute, deliver and close events are accepted as they are.
        /// </summary>
        protected bool ValidateMiTaiEvent(IACDRecord acdRecord, ref BaseCallControlEvent evt)
        {
            evt = acdRecord.MiTaiCallControlEvent;
            if (evt == null)
            {
                return false;
            }

            if (evt.EventType == EventType.CallOriginatedEvent
             || evt.EventType == EventType.CallReceivedEvent
             || evt.EventType == EventType.CallClearedEvent)
            {
                if (DeviceManager != null && (DeviceManager.GetAgentByReportingDN(acdRecord.Media.ID, evt.DN) != null || DeviceManager.GetExtn(acdRecord.Media.ID, evt.DN) != null))
                {
                    return true;
                }
            }
            else if (evt.EventType == EventType.CallDivertedEvent || evt.EventType == EventType.CallEstablishedEvent ||
                     evt.EventType == EventType.CallQueuedEvent || evt.EventType == EventType.PathRequestDisconnectedEvent ||
                     evt.EventType == EventType.PathRequeueRequestDisconnectedEvent || evt.EventType == EventType.DistributeCall ||
                     evt.EventType == EventType.CallDeliverD65 || evt.EventType == EventType.CallClose)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Buffers one MiTAI event under its media and DN key at the tracker's absolute time.
        /// Agent-side events go to the agent dictionary. Diverted events are dropped, and cleared
        /// events attach directly to the call they end when one is found. All other accepted events
        /// go to the queue dictionary, where a same-time event overwrites the earlier one.
        /// </summary>
        protected void ProcessMiTaiRecord(IACDRecord acdRecord)
        {
            BaseCallControlEvent evt = null;
            if (ValidateMiTaiEvent(acdRecord, ref evt) == false)
            {
                return;
            }

            String key = CallLifeCycleHelper.MakeTemporaryKeyMiTai(acdRecord.Media.ID, evt.DN);
            // The event is built against a new CallInfo owned by nothing; it is moved to the real
            // call when it is matched later.
            MiTaiCallEvent callEvent = new MiTaiCallEvent(acdRecord, new CallInfo(this));
            
            // Stored under tracker time, not record time, so the absolute benchmark in
            // MatchTimeStamps compares like with like.
            DateTime absoluteMiTaiEventTime = GetAbsoluteACDTime(acdRecord.ACDTime);

            if (evt.EventType == EventType.CallOriginatedEvent || evt.EventType == EventType.CallReceivedEvent ||
                evt.EventType == EventType.CallClearedEvent || evt.EventType == EventType.CallDivertedEvent ||
                evt.EventType == EventType.CallEstablishedEvent)
            {
                bool addToDictionary = true;
                
                if (evt.EventType == EventType.CallClearedEvent)
                {
                    // May turn the cleared cause into abandoned when the conversation shows a
                    // failed placement on the same DN.
                    UpdateCallClearedEvent(callEvent);

                    CallInfo callInfo = FindCallInfoForCallEndEvent(callEvent);
                    if (callInfo != null)
                    {
                        addToDictionary = false;

                        // Circumvent duplicate events issue. Vagrant callend events arrive due to timeouts 
                        if (callInfo.CallEndEvent != null && callInfo.CallEndEvent.MiTaiGlobalCallID != callEvent.MiTaiGlobalCallID && callInfo.LastCallEvent != null)
                        {
                            // Only a call-end arriving later than the call's last event can be a
                            // separate failed call; earlier ones just join the found call.
                            if (callInfo.LastCallEvent.EventGeneratedTime.ToUniversalTime() < callEvent.EventGeneratedTime.ToUniversalTime())
                            {
                                bool failedCall;
                                CheckForFailedCall(callEvent, out failedCall);
                                if (failedCall)
                                {
                                    addToDictionary = true;
                                }
                            }
                        }

                        if (!addToDictionary)
                        {
                            callInfo.AddCallEvent(callEvent);
                        }
                    }
                }
                else if (evt.EventType == EventType.CallDivertedEvent)
                {
                    addToDictionary = false;
                }

                if (addToDictionary)
                {
                    if (m_MiTaiAgentEventsReceived.ContainsKey(key))
                    {
                        StoreNewMitaiEventByTimeStamp(key, absoluteMiTaiEventTime, callEvent);
                    }
                    else
                    {
                        Dictionary<DateTime, CallEvent> miTaiTimeStamps = new Dictionary<DateTime, CallEvent>();
                        miTaiTimeStamps.Add(absoluteMiTaiEventTime, callEvent);
                        m_MiTaiAgentEventsReceived.Add(key, miTaiTimeStamps);
                    }
                }

            }
            else
            {
                if (m_MiTaiQueueEventsReceived.ContainsKey(key))
                {
                    // The indexer overwrites any event already stored at this exact time.
                    m_MiTaiQueueEventsReceived[key][absoluteMiTaiEventTime] = callEvent;
                }
                else
                {
                    Dictionary<DateTime, CallEvent> miTaiTimeStamps = new Dictionary<DateTime, CallEvent>();
                    miTaiTimeStamps.Add(absoluteMiTaiEventTime, callEvent);
                    m_MiTaiQueueEventsReceived.Add(key, miTaiTimeStamps);
                }
            }
        }

        //NOTE: There are cases where IVR sends back to back leasecall and refreshtransaction message, making sure timestamps are unique for such cases.
        private void StoreNewMitaiEventByTimeStamp(string key, DateTime recordTimeStamp, MiTaiCallEvent callEvent)
        {
            // On a timestamp collision, retries at a later time shifted by the gap between the two
            // events' times, or by one second when that gap is not positive. For example, a stored
            // 10:00:00 event and a new one also at 10:00:00 place the new event at 10:00:01, or
            // further if that is taken too.
            CallEvent dicPrevCallEvent = null;
            if (m_MiTaiAgentEventsReceived[key].TryGetValue(recordTimeStamp, out dicPrevCallEvent))
            {
                TimeSpan difference = callEvent.EventTime.Subtract(dicPrevCallEvent.EventTime);
                if(difference.TotalSeconds <= 0)
                {
                    difference = new TimeSpan(TimeSpan.TicksPerSecond);
                }

                // Recursion continues until a free timestamp is found.
                StoreNewMitaiEventByTimeStamp(key, recordTimeStamp.Add(difference), callEvent);
            }
            else
            {
                m_MiTaiAgentEventsReceived[key][recordTimeStamp] = callEvent;
            }
        }
        
        /// <summary>
        /// Returns the tracker's current time whenever it is set, ignoring the argument, and the
        /// argument otherwise. The fallback warning is logged only once.
        /// </summary>
        internal DateTime GetAbsoluteACDTime(DateTime acdTime)
        {
            ConversationTracker tracker = StatisticManager.CallTracking;
            DateTime calc = acdTime;
            if (tracker != null && tracker.CurrentTime != DateTime.MinValue)
            {
                calc = tracker.CurrentTime;
            }
            else
            {
                if (this.m_errorLogCounter == 0)
                {
                    Logger.Log(Level.WARN, new Token("GetAbsoluteACDTime"), "Error fetching absolute ACD Time. Use relative ACD Time instead.");
                    this.m_errorLogCounter++;
                }
            }

            return calc;

        }

        /// <summary>
        /// Moves the call stored under the key and removes that key afterwards; returns the call
        /// that MoveCallToProcessed returned.
        /// </summary>
        private CallInfo MoveCallToProcessed(Dictionary<string, CallInfo> SourceMap, string TempKey)
        {
            CallInfo CallObj = SourceMap[TempKey];
            CallObj = MoveCallToProcessed(CallObj);
            SourceMap.Remove(TempKey);
            return CallObj;
        }

        /// <summary>
        /// Final step for a call. MiTAI events are fetched if not yet attached. For each local ID,
        /// a processed call already linked to it is merged in when CanMergeCalls allows, taking
        /// over all its IDs. Every ID then points to this call. The call is added to processed if
        /// its global ID is new and credited to the interval of its first record. Callers must use
        /// the returned, possibly merged, call.
        /// </summary>
        private CallInfo MoveCallToProcessed(CallInfo call)
        {
            if (!call.MitaiAddedToCall)
            {
                AddMiTAICallEvents(call);
            }

            // IDs are copied first because merging can add to LocalIDs while the loop runs.
            String[] keys = new String[call.LocalIDs.Count];
            call.LocalIDs.Keys.CopyTo(keys, 0);
            foreach (string key in keys)
            {
                if (m_IDLinker.ContainsKey(key))
                {
                    if (m_ProcessedCalls.ContainsKey(m_IDLinker[key]))
                    {
                        CallInfo cachedCall = m_ProcessedCalls[m_IDLinker[key]];

                        if (CanMergeCalls(call, cachedCall, key))
                        {
                            if (Logger.ShouldLog(Level.DEBUG))
                            {
                                Logger.Log(Level.DEBUG, new Token("MoveCallToProcessed"), "local Call ID {0} already found with Global ID {1} - merging calls and re-using GlobalID {2}", key, m_IDLinker[key], call.GlobalCallID);
                            }

                            call = call.Merge(cachedCall);

                            // Links pointing at the merged-away call are re-pointed to the
                            // surviving global ID.
                            foreach (string key2 in cachedCall.LocalIDs.Keys)
                            {
                                if (m_IDLinker.ContainsKey(key2))
                                {
                                    m_IDLinker[key2] = call.GlobalCallID;
                                }
                            }

                            m_ProcessedCalls.Remove(cachedCall.GlobalCallID);
                        }
                    }
                    else
                    {
                        if (Logger.ShouldLog(Level.DEBUG))
                        {
                            Logger.Log(Level.DEBUG, new Token("MoveCallToProcessed"), "localID {0} has global ID in linker that is different than in processed buffer", key);
                        }
                    }
                }

                // Runs for every ID, merged or not, so the newest call owns each of its IDs in the
                // linker.
                m_IDLinker[key] = call.GlobalCallID;
            }

            if (!m_ProcessedCalls.ContainsKey(call.GlobalCallID))
            {
                m_ProcessedCalls.Add(call.GlobalCallID, call);
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("MoveCallToProcessed"), "Could not move call to Processed. Key {0} already exists with value {1}", call.GlobalCallID, m_ProcessedCalls[call.GlobalCallID]);
                }
            }

            // The interval is created on demand, so a call with an old first record can recreate
            // an interval that was already flushed.
            MinuteInterval<Guid> interval = m_IntervalManager.GetCreateInterval(call.AbsoluteTimeOfFirstRecord);
            interval.Credit(call.GlobalCallID);
            // The conversation reference is dropped once MiTAI data is no longer needed for this
            // call.
            call.MiTaiCall = null;

            return call;
        }

        /// <summary>
        /// Looks up MiTAI events for a call that has ACD events but no MiTAI data yet. The first
        /// ACD event gives the key: a hot-desking agent ID, the extension, the agent's associated
        /// extension, or the parser's extension, in that order. Without any, the queue's dialable
        /// number or the parser's queue is searched on the queue's media server. Errors are logged
        /// at debug level and ignored.
        /// </summary>
        private void AddMiTAICallEvents(CallInfo call)
        {
            try
            {
                if (call.FirstACDEvent == null)
                {
                    return;
                }

                IACDRecord acdRecord = call.FirstACDEvent.ACDRecord;
                String key = null;

                if (call.FirstACDEvent.Agent != null && call.FirstACDEvent.Agent.IsHotdesking)
                {
                    key = call.FirstACDEvent.Agent.ID;
                }
                else if (call.FirstACDEvent.Extension != null)
                {
                    key = call.FirstACDEvent.Extension.ID;
                }
                else if ((call.FirstACDEvent.Agent is VoiceAgent) && (call.FirstACDEvent.Agent as VoiceAgent).AssocExtn != null)
                {
                    key = (call.FirstACDEvent.Agent as VoiceAgent).AssocExtn.ID;
                }
                else if (acdRecord.Parser.IsExtnValid)
                {
                    key = acdRecord.Parser.Extn;
                }

                if (!String.IsNullOrEmpty(key))
                {
                    GetMiTaiEventsByExtension(key, acdRecord.Media, ref call);
                }
                else
                {
                    if (call.FirstACDEvent.Queue != null)
                    {
                        key = call.FirstACDEvent.Queue.Dialable;
                    }
                    else if (acdRecord.Parser.IsQueueValid)
                    {
                        key = acdRecord.Parser.Queue;
                    }

                    if (!String.IsNullOrEmpty(key))
                    {
                        if (acdRecord.Queue != null)
                        {
                            GetMiTaiEventsByQueueDN(key, acdRecord.Queue.MediaServer, ref call);
                        }
                        else
                        {
                            GetMiTaiEventsByQueueDN(key, acdRecord.Media, ref call);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, new Token("AddMiTAICallEvents"), "Error to add MiTAI call events to the call {0}", ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Two different calls merge when the local ID does not contain "X9999", their times
        /// overlap or their IDs match within a gap, and the same-device check passes. When time and
        /// ID both match but the device check fails, the merge depends on whether the first call's
        /// first event is an SMDR IVR intraswitch call.
        /// </summary>
        private bool CanMergeCalls(CallInfo callInfo1, CallInfo callInfo2, String localCallID)
        {
            bool result = false;
            bool sameTime = CanMergeCallsBasedOnTime(callInfo1, callInfo2);
            bool sameCallID = CanMergeCallsBasedOnCallID(callInfo1, callInfo2, localCallID);
            bool sameDevice = CanMergeCallsForSameDevice(callInfo1, callInfo2);

            if ((callInfo1 != callInfo2) && (!localCallID.Contains("X9999")) && (sameTime || sameCallID) && sameDevice)
            {
                result = true;
            }
            if (result == false && ((sameTime && sameCallID) && (!sameDevice)))
            {
                result = callInfo1.IsSMDRIvrCallingIntraswitch(callInfo1.FirstCallEvent);
            }
            return result;
        }

        /// <summary>
        /// True when both calls have first and last events and their spans overlap. For example,
        /// 10:00 to 10:05 overlaps 10:04 to 10:10, while 10:00 to 10:03 does not.
        /// </summary>
        private bool CanMergeCallsBasedOnTime(CallInfo callInfo1, CallInfo callInfo2)
        {
            bool result = false;

            if (callInfo1.FirstCallEvent != null && callInfo1.LastCallEvent != null
                && callInfo2.FirstCallEvent != null && callInfo2.LastCallEvent != null)
            {
                if (((callInfo1.FirstCallEvent.EventStartTime.ToUniversalTime() <= callInfo2.LastCallEvent.EventGeneratedTime.ToUniversalTime()) &&
                    (callInfo1.LastCallEvent.EventGeneratedTime.ToUniversalTime() >= callInfo2.FirstCallEvent.EventStartTime.ToUniversalTime())) ||

                    ((callInfo2.FirstCallEvent.EventStartTime.ToUniversalTime() <= callInfo1.LastCallEvent.EventGeneratedTime.ToUniversalTime()) &&
                    (callInfo2.LastCallEvent.EventGeneratedTime.ToUniversalTime() >= callInfo1.FirstCallEvent.EventStartTime.ToUniversalTime())))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// True when both calls hold the local ID and the gap between one's last generated record
        /// and the other's start is below a limit. The limit is unlimited when either call is just
        /// one SMDR record, and the SMDR matching threshold when either lacks ACD events. Otherwise
        /// it is 0, and no gap passes.
        /// </summary>
        private bool CanMergeCallsBasedOnCallID(CallInfo callInfo1, CallInfo callInfo2, String localCallID)
        {
            bool result = false;

            if (callInfo1.LocalIDs.ContainsKey(localCallID) && callInfo2.LocalIDs.ContainsKey(localCallID))
            {
                TimeSpan callTimeDifference = TimeSpan.Zero;

                // When the spans overlap, neither comparison holds and the gap stays zero.
                if (callInfo1.StartTimeOfFirstRecord.ToUniversalTime() >= callInfo2.GeneratedTimeOfLastRecord.ToUniversalTime())
                {
                    callTimeDifference = callInfo1.StartTimeOfFirstRecord.ToUniversalTime() - callInfo2.GeneratedTimeOfLastRecord.ToUniversalTime();
                }
                else if (callInfo2.StartTimeOfFirstRecord.ToUniversalTime() >= callInfo1.GeneratedTimeOfLastRecord.ToUniversalTime())
                {
                    callTimeDifference = callInfo2.StartTimeOfFirstRecord.ToUniversalTime() - callInfo1.GeneratedTimeOfLastRecord.ToUniversalTime();
                }

                double mustBeLessThan = 0;

                if ((callInfo1.CallEvents.Count == 1 && callInfo1.FirstSMDREvent != null) ||
                    (callInfo2.CallEvents.Count == 1 && callInfo2.FirstSMDREvent != null))
                {
                    mustBeLessThan = Int32.MaxValue; // Handles scenario where the only call record is an SMDR linking record
                }
                else if (callInfo1.FirstACDEvent == null || callInfo2.FirstACDEvent == null)
                {
                    // One of the calls don't have ACD link essentially flagging it as a potentially missing call.
                    mustBeLessThan = RecordHelper.SmdrRecordMatchingThresholdInSeconds;
                }

                if (callTimeDifference.Duration().TotalSeconds < mustBeLessThan)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks for an ACD event in one call at the same time and device key as the other's first
        /// ACD event. With no such event the calls may merge unless both start with voice-mail SMDR
        /// records. With one, they may merge only if it neither ends the call nor starts a work
        /// timer.
        /// </summary>
        private bool CanMergeCallsForSameDevice(CallInfo callInfo1, CallInfo callInfo2)
        {
            bool result = false;
            ACDCallEvent mitaiEvent = FindTimeMatchedACDEventForSameDevice(callInfo1, callInfo2);
            if ((mitaiEvent == null && !VwmRecords(callInfo1, callInfo2)) || (mitaiEvent != null && !mitaiEvent.IsCallTerminatingEvent() && mitaiEvent.EventType != CallEventType.StartWorkTimer))
            {
                result = true;
            }

            return result;
        }
   
        /// <summary>
        /// True only when both calls' first SMDR events are on voice-mail extensions.
        /// </summary>
        private bool VwmRecords(CallInfo callInfo1, CallInfo callInfo2)
        {
            if (callInfo1.FirstSMDREvent != null && callInfo1.FirstSMDREvent.Extension != null 
                && callInfo1.FirstSMDREvent.Extension is VoiceExtn && (callInfo1.FirstSMDREvent.Extension as VoiceExtn).ExtensionType == jaltaRen.Configuration.BusinessObjects.ExtensionType.VWM
                && callInfo2.FirstSMDREvent != null && callInfo2.FirstSMDREvent.Extension != null 
                && callInfo2.FirstSMDREvent.Extension is VoiceExtn && (callInfo2.FirstSMDREvent.Extension as VoiceExtn).ExtensionType == jaltaRen.Configuration.BusinessObjects.ExtensionType.VWM )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the call in the stale cache. A stale call already holding that key is first moved
        /// to processed and removed, so Add does not throw.
        /// </summary>
        private void MoveCallToStale(string key, CallInfo call)
        {
            string uniqueKey = CallLifeCycleHelper.CreateProcessedKey(call, key);
            if (m_StaleCalls.ContainsKey(uniqueKey))
            {
                MoveCallToProcessed(m_StaleCalls, uniqueKey);
            }

            m_StaleCalls.Add(uniqueKey, call);
        }

        /// <summary>
        /// Hunts for a processed call by local IDs built around a timestamp, stopping at the first
        /// hit. With the default threshold of 3, the seconds searched are T, T+1, T+2, T+3, then
        /// T-1 down to T-5. With the recording flag, the threshold comes from settings and hits
        /// without an unfinished recording event are discarded.
        /// </summary>
        private CallInfo findProcessedCallInfo(string MediaServerID, DateTime TimeStamp, string ExtensionID, string AgentID, bool CallRecordingFlag)
        {
            bool timeFound = false;
            DateTime newTimeStamp = TimeStamp;
            short count = 0;
            bool callRecordingFlag = false;
            short threshold;

            if (CallRecordingFlag)
            {
                threshold = StatisticsGlobal.StatisticGlobal.Settings.CallRecordingHuntThreshold;
            }
            else
            {
                threshold = 3;
            }

            CallInfo call = null;
            while (call == null && timeFound == false)
            {
                count += 1;
                // Each candidate second yields several local ID forms, tried in order until one
                // maps to a processed call.
                string[] Keys = CallLifeCycleHelper.CreateLocalCallID(MediaServerID, newTimeStamp, ExtensionID, AgentID);
                for (int pointer = 0; (pointer < Keys.Length) && (call == null); pointer++)
                {
                    if (m_IDLinker.ContainsKey(Keys[pointer]))
                    {
                        Guid globalID = m_IDLinker[Keys[pointer]];
                        if (m_ProcessedCalls.ContainsKey(globalID))
                        {
                            call = m_ProcessedCalls[globalID];
                        }
                        else
                        {
                            if (Logger.ShouldLog(Level.DEBUG))
                            {
                                Logger.Log(Level.DEBUG, new Token("findProcessedCallInfo"), "localID {0} has global ID in linker that is different than in processed buffer", Keys[pointer]);
                            }
                        }
                    }
                }
                // if there is a call then set the flag to call recording type
                if (call != null)
                {
                    // A recording event followed by a completed segment or call end does not
                    // qualify; the scan stops at the first such event.
                    if (CallRecordingFlag)
                    {
                        // loop through the callEvents of the call
                        foreach (CallEvent callEvent in call.CallEvents)
                        {
                            // if we have callrecording , set the flag to true
                            if (callEvent.EventType == CallEventType.Recording)
                            {
                                callRecordingFlag = true;
                            }
                            if (callEvent.EventType == CallEventType.SegmentCompleted || callEvent.EventType == CallEventType.CallEnd)
                            {
                                callRecordingFlag = false;
                                break;
                            }
                        }

                        // if we dont do this , then smdr record will blindly associate with the closest record
                        if (!callRecordingFlag)
                        {
                            call = null;
                        }
                    }
                }
                // Distance of the current probe from the original timestamp, used to stop the
                // forward scan.
                TimeSpan delta = TimeStamp.ToUniversalTime().Subtract(newTimeStamp.ToUniversalTime()).Duration();
                // After the forward probes, the search jumps to one second before the original
                // time.
                if (count == threshold + 1)
                {
                    newTimeStamp = TimeStamp.AddSeconds(-1);
                }
                else if (count > threshold && (count / threshold) <= 2)
                {
                    // Integer division keeps stepping back until the count reaches three times the
                    // threshold.
                    newTimeStamp = newTimeStamp.AddSeconds(-1);
                }
                else if (delta.TotalSeconds < threshold)
                {
                    newTimeStamp = newTimeStamp.AddSeconds(1);
                }
                else
                {
                    // Ends the search; call stays null if nothing was found.
                    timeFound = true;
                }
            }

            return call;
        }

        /// <summary>
        /// Searches calls still in progress by agent key first, then by extension key, using
        /// findInProgressCallInfo by key.
        /// </summary>
        private CallInfo findInProgressCallInfo(string MediaServerID, DateTime TimeStamp, string ExtensionID, string AgentID)
        {
            CallInfo result = null;
            if (!String.IsNullOrEmpty(AgentID))
            {
                String key = CallLifeCycleHelper.MakeTemporaryKeyACD(MediaServerID, AgentID, null);
                result = findInProgressCallInfo(key, TimeStamp);
            }
            if (result == null && !String.IsNullOrEmpty(ExtensionID))
            {
                String key = CallLifeCycleHelper.MakeTemporaryKeyACD(MediaServerID, null, ExtensionID);
                result = findInProgressCallInfo(key, TimeStamp);
            }
            return result;
        }

        /// <summary>
        /// Returns a call under the key that started within 3 seconds of the time. It tries calls
        /// in progress first, using their call-started event when present, then the call waiting
        /// for its idle, then calls missing SMDR.
        /// </summary>
        private CallInfo findInProgressCallInfo(String key, DateTime timeStamp)
        {
            CallInfo result = null;
            if (m_ACDCallsInprogress.ContainsKey(key))
            {
                TimeSpan callTimeDelta;
                foreach (CallInfo callInfo in m_ACDCallsInprogress[key])
                {
                    if (callInfo.CallStartedEvent != null)
                    {
                        callTimeDelta = (callInfo.CallStartedEvent.EventTime.ToUniversalTime()).Subtract(timeStamp.ToUniversalTime()).Duration();
                    }
                    else
                    {
                        callTimeDelta = (callInfo.TimeOfFirstACDRecord.ToUniversalTime()).Subtract(timeStamp.ToUniversalTime()).Duration();
                    }

                    if (callTimeDelta.TotalSeconds <= 3)
                    {
                        result = callInfo;
                        break;
                    }
                }
            }

            if (result == null && m_CallsMissingACDIdleEvent.ContainsKey(key))
            {
                TimeSpan deltaTime = (m_CallsMissingACDIdleEvent[key].TimeOfFirstACDRecord.ToUniversalTime()).Subtract(timeStamp.ToUniversalTime()).Duration();
                if (deltaTime.TotalSeconds <= 3)
                {
                    result = m_CallsMissingACDIdleEvent[key];
                }
            }

            if (result == null && m_CallsMissingSMDRRecord.ContainsKey(key))
            {
                foreach (CallInfo callMissingSMDR in m_CallsMissingSMDRRecord[key])
                {
                    if ((callMissingSMDR.TimeOfFirstACDRecord.ToUniversalTime()).Subtract(timeStamp.ToUniversalTime()).Duration().TotalSeconds <= 3)
                    {
                        result = callMissingSMDR;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds and removes the call with an ACD event on the abandoned queue, other than answer
        /// or ringing, whose time equals the SMDR generated time exactly. It searches calls in
        /// progress, the idle cache, the missing-SMDR cache and stale calls in that order and
        /// returns on the first hit.
        /// </summary>
        private CallInfo FindAbandonedCallInfo(ISMDRRecord smdrRecord)
        {
            CallInfo result = null;

            if (smdrRecord == null || smdrRecord.DigitsDialedQueue == null)
            {
                return result;
            }

            Queue queue = smdrRecord.DigitsDialedQueue;
            DateTime smdrTime = smdrRecord.Parser.RecordGenerated;

            List<string> keysWithMatchingCall = new List<string>();

            // Check the ACD calls in progress
            foreach (string key in m_ACDCallsInprogress.Keys)
            {
                Boolean shouldRemoveKey = false;
                LinkedList<CallInfo> calls = m_ACDCallsInprogress[key];
                foreach (CallInfo call in calls)
                {
                    foreach (CallEvent callEvent in call.CallEvents)
                    {
                        if (IsACDCallEventForQueueAbandoned(callEvent, queue, smdrTime))
                        {
                            result = call;
                            // Removing here is allowed because both enclosing loops break right
                            // after, before enumeration continues.
                            calls.Remove(call);
                            if (calls.Count == 0)
                            {
                                shouldRemoveKey = true;
                            }
                            break;
                        }
                    }
                    if (result != null){
                        break;
                    }
                }
                // Do not remove key while we are iterating over it.
                if (shouldRemoveKey)
                {
                    keysWithMatchingCall.Add(key);
                }
                
                // Key removal happens after the list loop, outside the enumeration of the
                // dictionary's keys, and is followed by an immediate return.
                if (result != null)
                {
                    for (int i = 0; i < keysWithMatchingCall.Count; i++)
                    {
                        m_ACDCallsInprogress.Remove(keysWithMatchingCall[i]);
                    }
                    return result;
                }
            }

            // Check the calls where we haven't received the ACD Idle event
            foreach (string key in m_CallsMissingACDIdleEvent.Keys)
            {
                CallInfo call = m_CallsMissingACDIdleEvent[key];
                foreach (CallEvent callEvent in call.CallEvents)
                {
                    if (IsACDCallEventForQueueAbandoned(callEvent, queue, smdrTime))
                    {
                        result = call;
                        keysWithMatchingCall.Add(key);
                        break;
                    }
                }
                if (result != null)
                {
                    for (int i = 0; i < keysWithMatchingCall.Count; i++)
                    {
                        m_CallsMissingACDIdleEvent.Remove(keysWithMatchingCall[i]);
                    }
                    return result;
                }
            }

            // Check the calls where we haven't received any SMDR records
            foreach (string key in m_CallsMissingSMDRRecord.Keys)
            {
                Boolean shouldRemoveKey = false;
                LinkedList<CallInfo> calls = m_CallsMissingSMDRRecord[key];
                foreach (CallInfo call in calls)
                {
                    foreach (CallEvent callEvent in call.CallEvents)
                    {
                        if (IsACDCallEventForQueueAbandoned(callEvent, queue, smdrTime))
                        {
                            result = call;

                            // A list of one call is not edited; its key is removed instead.
                            if (calls.Count > 1)
                            {
                                calls.Remove(call);
                            }
                            else
                            {
                                shouldRemoveKey = true;
                            }
                            break;
                        }
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
                if (shouldRemoveKey)
                {
                    keysWithMatchingCall.Add(key);
                }
                
                if (result != null)
                {
                    for (int i = 0; i < keysWithMatchingCall.Count; i++)
                    {
                        m_CallsMissingSMDRRecord.Remove(keysWithMatchingCall[i]);
                    }
                    return result;
                }
            }

            // Check the stales calls - last ditch effort.
            foreach (string key in m_StaleCalls.Keys)
            {
                CallInfo call = m_StaleCalls[key];
                foreach (CallEvent callEvent in call.CallEvents)
                {
                    if (IsACDCallEventForQueueAbandoned(callEvent, queue, smdrTime))
                    {
                        result = call;
                        keysWithMatchingCall.Add(key);
                        break;
                    }
                }
                if (result != null)
                {
                    for (int i = 0; i < keysWithMatchingCall.Count; i++)
                    {
                        m_StaleCalls.Remove(keysWithMatchingCall[i]);
                    }

                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// True for an ACD event on the given queue, other than answer or ringing, whose event time
        /// equals the given time exactly; one tick apart does not match.
        /// </summary>
        private bool IsACDCallEventForQueueAbandoned(CallEvent callEvent, Queue abandonedQueue, DateTime eventTime)
        {
            if (callEvent is ACDCallEvent && callEvent.Queue != null)
            {
                if ((callEvent.Queue) == abandonedQueue && callEvent.EventType != CallEventType.AnswerACD && callEvent.EventType != CallEventType.Ringing)
                {
                    return callEvent.EventTime.Equals(eventTime);
                }
            }

            return false;
        }

        /// <summary>
        /// Searches in both directions: one call's first ACD event against the other's events, then
        /// the reverse.
        /// </summary>
        private ACDCallEvent FindTimeMatchedACDEventForSameDevice(CallInfo callToMatch, CallInfo callToBeMatched)
        {
            ACDCallEvent result = null;
            if (callToMatch.FirstACDEvent != null)
            {
                result = FindTimeMatchedACDEventForSameDevice(callToMatch.FirstACDEvent, callToBeMatched);
            }

            if (result == null && callToBeMatched.FirstACDEvent != null)
            {
                result = FindTimeMatchedACDEventForSameDevice(callToBeMatched.FirstACDEvent, callToMatch);
            }

            return result;
        }

        /// <summary>
        /// Returns the first ACD event in the call with the same time and a non-empty temporary key
        /// equal to the given event's key.
        /// </summary>
        private ACDCallEvent FindTimeMatchedACDEventForSameDevice(ACDCallEvent acdCallEvent, CallInfo callInfo)
        {
            ACDCallEvent result = null;

            if (acdCallEvent != null)
            {
                foreach (CallEvent callInfoEvent in callInfo.CallEvents)
                {
                    if (callInfoEvent.EventSource == CallEventSource.ACD)
                    {
                        if (acdCallEvent.EventTime.Equals(callInfoEvent.EventTime))
                        {
                            string tempKey1 = CallLifeCycleHelper.MakeTemporaryKey(acdCallEvent.Record);
                            string tempKey2 = CallLifeCycleHelper.MakeTemporaryKey(callInfoEvent.Record);
                            if (!String.IsNullOrEmpty(tempKey1) && !String.IsNullOrEmpty(tempKey2) && tempKey1.Equals(tempKey2))
                            {
                                result = callInfoEvent as ACDCallEvent;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }
       
        /// <summary>
        /// Finds the call that a MiTAI call-end event ends. It uses the agent and extension key to
        /// search, in order: the newest call in progress, the idle cache, the closest missing-SMDR
        /// call that started before the event, stale calls within 3 seconds, and processed calls.
        /// Other event types return null.
        /// </summary>
        private CallInfo FindCallInfoForCallEndEvent(MiTaiCallEvent miTaiCallEvent)
        {
            CallInfo result = null;
            if (miTaiCallEvent.EventType == CallEventType.CallEnd && DeviceManager != null)
            {
                string mediaID = miTaiCallEvent.MediaID;
                Agent agent = miTaiCallEvent.Agent;
                Extn extension = miTaiCallEvent.Extension;
                string agentID = agent != null ? agent.ID : null;
                string extensionID = extension != null ? extension.ID : null;

                if (!String.IsNullOrEmpty(agentID) || !String.IsNullOrEmpty(extensionID))
                {
                    String key = CallLifeCycleHelper.MakeTemporaryKeyACD(mediaID, agentID, extensionID);
                    if (m_ACDCallsInprogress.ContainsKey(key))
                    {
                        // Only the newest call in progress is considered under this key.
                        result = m_ACDCallsInprogress[key].Last.Value;
                    }
                    else if (m_CallsMissingACDIdleEvent.ContainsKey(key))
                    {
                        result = m_CallsMissingACDIdleEvent[key];
                    }
                    else if (m_CallsMissingSMDRRecord.ContainsKey(key))
                    {
                        TimeSpan smallestDelta = new TimeSpan(TimeSpan.MaxValue.Ticks);
                        foreach (CallInfo callMissingSMDR in m_CallsMissingSMDRRecord[key])
                        {
                            // Only calls started strictly before the event qualify; the closest
                            // start wins.
                            if (miTaiCallEvent.EventTime > callMissingSMDR.StartTimeOfFirstRecord && miTaiCallEvent.EventTime - callMissingSMDR.StartTimeOfFirstRecord < smallestDelta)
                            {
                                smallestDelta = miTaiCallEvent.EventTime - callMissingSMDR.StartTimeOfFirstRecord;
                                result = callMissingSMDR;
                            }
                        }
                    }

                    if (result == null)
                    {
                        result = FindStaleCallInfoByTimestamp(key, miTaiCallEvent.EventTime);
                    }

                    if (result == null)
                    {
                        result = findProcessedCallInfo(mediaID, miTaiCallEvent.EventTime, extensionID, agentID, false);
                    }
                }
            }

            return result;
        }
      
        /// <summary>
        /// Returns the first call under the key with any event generated within 3 seconds of the
        /// time, searching calls in progress, then the idle cache, then calls missing SMDR.
        /// </summary>
        private CallInfo FindInProgressCallInfoByTimestamp(string key, DateTime timestamp)
        {
            CallInfo result = null;
            if (m_ACDCallsInprogress.ContainsKey(key))
            {
                foreach (CallInfo callinfo in m_ACDCallsInprogress[key])
                {
                    if (IsCallEventMatchedTime(callinfo, timestamp))
                    {
                        result = callinfo;
                        return result;
                    }
                }
            }

            if (m_CallsMissingACDIdleEvent.ContainsKey(key))
            {
                CallInfo callinfo = m_CallsMissingACDIdleEvent[key];
                if (IsCallEventMatchedTime(callinfo, timestamp))
                {
                    result = callinfo;
                    return result;
                }
            }

            if (m_CallsMissingSMDRRecord.ContainsKey(key))
            {
                foreach (CallInfo callinfo in m_CallsMissingSMDRRecord[key])
                {
                    if (IsCallEventMatchedTime(callinfo, timestamp))
                    {
                        result = callinfo;
                        return result;
                    }
                }
            }

            return result;
        }
  
        /// <summary>
        /// Scans stale keys beginning with the temporary key and returns the first whose call has
        /// an event generated within 3 seconds of the time.
        /// </summary>
        private CallInfo FindStaleCallInfoByTimestamp(string key, DateTime timestamp)
        {
            CallInfo result = null;
            foreach (string staleKey in m_StaleCalls.Keys)
            {
                if (staleKey.StartsWith(key))
                {
                    CallInfo callinfo = m_StaleCalls[staleKey];
                    if (IsCallEventMatchedTime(callinfo, timestamp))
                    {
                        result = callinfo;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True when any event's generated time is within 3 seconds of the time, in either
        /// direction.
        /// </summary>
        private bool IsCallEventMatchedTime(CallInfo call, DateTime timestamp)
        {
            bool result = false;

            foreach (CallEvent callEvent in call.CallEvents)
            {
                TimeSpan tispanCheck = (callEvent.EventGeneratedTime.ToUniversalTime()).Subtract(timestamp.ToUniversalTime()).Duration();
               
                if (tispanCheck.TotalSeconds <= 3)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
      
        /// <summary>
        /// For ACD records that end a call and name an extension, attaches a buffered MiTAI
        /// call-end event near the ACD time.
        /// </summary>
        private void AddMiTaiCallEndEvent(IACDRecord acdRecord, CallInfo call)
        {
            if (CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord) && acdRecord.Extn != null)
            {
                string mediaID = acdRecord.Media.ID;
                string extension = acdRecord.Extn.ID;

                AddMiTaiCallEndEvent(mediaID, extension, acdRecord.ACDTime, call);
            }
        }

        /// <summary>
        /// For SMDR records, attaches a buffered call-end event only when the call's last SMDR
        /// event is a completed segment or outbound.
        /// </summary>
        private void AddMiTaiCallEndEvent(string DN, ISMDRRecord smdrRecord, CallInfo call)
        {
            if (call.LastSMDREvent != null)
            {
                if ((call.LastSMDREvent.EventType == CallEventType.SegmentCompleted) || (call.LastSMDREvent.EventType == CallEventType.Outbound))
                {
                    string mediaID = smdrRecord.Media.ID;

                    AddMiTaiCallEndEvent(mediaID, DN, smdrRecord.Parser.RecordGenerated, call);
                }
            }
        }

        /// <summary>
        /// Attaches the first buffered call-end event under the key within 3 seconds of the time
        /// and consumes it, removing the key when it empties.
        /// </summary>
        private void AddMiTaiCallEndEvent(string mediaID, string DN, DateTime eventTime, CallInfo call)
        {
            String key = CallLifeCycleHelper.MakeTemporaryKeyMiTai(mediaID, DN);
            if (m_MiTaiAgentEventsReceived.ContainsKey(key))
            {
                Dictionary<DateTime, CallEvent> callEvents = m_MiTaiAgentEventsReceived[key];

                foreach (DateTime timeStamp in callEvents.Keys)
                {
                    MiTaiCallEvent miTaiCallEvent = (MiTaiCallEvent)callEvents[timeStamp];
                    if (miTaiCallEvent.EventType == CallEventType.CallEnd)
                    {
                        TimeSpan delta = (miTaiCallEvent.EventTime.ToUniversalTime()).Subtract(eventTime.ToUniversalTime()).Duration();
                        if (delta.TotalSeconds <= 3)
                        {
                            call.AddCallEvent(miTaiCallEvent);
                            m_MiTaiAgentEventsReceived[key].Remove(timeStamp);
                            if (m_MiTaiAgentEventsReceived[key].Count == 0)
                            {
                                m_MiTaiAgentEventsReceived.Remove(key);
                            }

                            // Leaves the loop straight after removing, since the dictionary being
                            // enumerated just changed.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For internal or transferred-conferenced SMDR records, finds the call on the device that
        /// handled the other leg and links the two through a shared local ID. MoveCallToProcessed
        /// can then merge them. Candidates come from the missing-SMDR cache, calls in progress, the
        /// idle cache, stale calls and processed calls. A candidate links only when its last event
        /// falls inside the SMDR record's time window or one of the other rules below holds.
        /// </summary>
        private void SMDRHandleLinkInternalOrConferenceCall(ISMDRRecord smdrRecord, CallInfo call)
        {
            if (!smdrRecord.IsInternalCall && !smdrRecord.IsTransferedConferencedCall)
            {
                return;
            }

            CallInfo foundSourceMapItem = null;
            Device callHandleDevice = CallLifeCycleHelper.GetCallHandledDevice(smdrRecord);
            if (callHandleDevice != null)
            {
                string mediaID = callHandleDevice.GetMediaID();
                string deviceID = callHandleDevice.ID;
                String key = CallLifeCycleHelper.MakeTemporaryKey(mediaID, deviceID);
                String smdrKey = CallLifeCycleHelper.MakeTemporaryKeySMDR(smdrRecord);

                if (key == smdrKey)
                {
                    return;     // this smdr record is the first part of an interflow or xfer of call and will never merge correctly with the call we already have.
                }

                // Set when a call in progress already shares a global call ID with this call; the
                // missing-SMDR search is then skipped.
                bool foundMatchingCall = false;

                if (m_CallsMissingSMDRRecord.ContainsKey(key) && m_ACDCallsInprogress.ContainsKey(key) && call != null && call.GlobalCallIds.Count > 0)
                {
                    // Instead of waiting for the SMDR to arrive, walk m_ACDCallsInprogress
                    // to match an ACD call to it as we know its a conference call.
                    string galId = null;
                    foreach (string gId in call.GlobalCallIds)
                    {
                        if (!String.IsNullOrEmpty(gId))
                        {
                            galId = gId;
                            break;
                        }
                    }
                    if (galId != null)
                    {
                        foreach (CallInfo query in m_ACDCallsInprogress[key])
                        {
                            if (query != null && query.GlobalCallIds.Count > 0 && query.GlobalCallIds.Contains(galId))
                            {
                                foundMatchingCall = true;
                                break;
                            }
                        }
                    }
                }

                if (m_CallsMissingSMDRRecord.ContainsKey(key) && foundMatchingCall == false)
                {
                    // Start at the largest span so the first qualifying call is always accepted;
                    // the closest start at or before the record time wins.
                    TimeSpan smallestDelta = TimeSpan.MaxValue;
                    TimeSpan timeDelta = new TimeSpan(smallestDelta.Ticks);

                    foreach (CallInfo callMissingSMDR in m_CallsMissingSMDRRecord[key])
                    {
                        if ((smdrRecord.Parser.RecordTime >= callMissingSMDR.StartTimeOfFirstRecord) &&
                            ((smdrRecord.Parser.RecordTime - callMissingSMDR.StartTimeOfFirstRecord) < timeDelta))
                        {
                            timeDelta = smdrRecord.Parser.RecordTime - callMissingSMDR.StartTimeOfFirstRecord;
                            foundSourceMapItem = callMissingSMDR;
                        }
                    }
                }
                else if (m_ACDCallsInprogress.ContainsKey(key))
                {
                    LinkedList<CallInfo> acdCallsInProgress = m_ACDCallsInprogress[key];
                    // Defaults to the oldest call, replaced by the first call that has not ended
                    // or ended within 5 seconds of the record.
                    foundSourceMapItem = acdCallsInProgress.First.Value;
                    foreach (CallInfo callInProgress in acdCallsInProgress)
                    {
                        ACDCallEvent lastCallInProgressEvent = callInProgress.LastACDEvent;
                        CallEvent callEndEvent = null;

                        if (lastCallInProgressEvent != null)
                        {
                            if (lastCallInProgressEvent.EventType == CallEventType.Idle && callInProgress.CallEndEvent != null)
                            {
                                callEndEvent = callInProgress.CallEndEvent;
                            }

                            TimeSpan timeDelta = ((smdrRecord.Parser.RecordGenerated).ToUniversalTime()).Subtract(lastCallInProgressEvent.EventTime.ToUniversalTime()).Duration();
                            TimeSpan timeDeltaWithCallEndEventEx = TimeSpan.MinValue;
                            if (callEndEvent != null)
                            {
                                timeDeltaWithCallEndEventEx = ((smdrRecord.Parser.RecordGenerated).ToUniversalTime()).Subtract(callEndEvent.EventTime.ToUniversalTime()).Duration();
                            }

                            if ((!lastCallInProgressEvent.IsCallTerminatingEvent()) ||
                                (timeDelta.TotalSeconds <= 5) ||
                                (callEndEvent != null && (timeDeltaWithCallEndEventEx.TotalSeconds <= 5)))
                            {
                                foundSourceMapItem = callInProgress;
                                break;
                            }
                        }
                    }
                }
                else if (m_CallsMissingACDIdleEvent.ContainsKey(key))
                {
                    // This is the second part of the call. key is the m_CallsMissingACDIdleEvent 
                    CallInfo callMissingACDIdle = m_CallsMissingACDIdleEvent[key];

                    // The second part of an interflow: an ended call links only within 5 seconds
                    // of its last event.
                    if (smdrRecord.RecordGenerated >= callMissingACDIdle.StartTimeOfFirstRecord)
                    {
                        TimeSpan delta = smdrRecord.RecordGenerated - callMissingACDIdle.LastCallEvent.EventTime;
                        if (callMissingACDIdle.LastCallEvent.IsCallTerminatingEvent())
                        {
                            foundSourceMapItem = delta.TotalSeconds <= 5 ? m_CallsMissingACDIdleEvent[key] : null;
                        }
                        else
                        {
                            ISMDRRecord candidateSmdrRecord = callMissingACDIdle.LastSMDREvent.Record as ISMDRRecord;
                            TimeSpan timeDelta = smdrRecord.RecordStarted - callMissingACDIdle.LastCallEvent.EventGeneratedTime;
                            // An internal interflowed call waiting over 60 seconds is not linked.
                            if (!(candidateSmdrRecord.IsInternalCall && candidateSmdrRecord.IsInterflowedCall && timeDelta.TotalSeconds > 60))
                            {
                                foundSourceMapItem = m_CallsMissingACDIdleEvent[key];
                                // An interflowed internal call stays in m_CallsMissingACDIdleEvent until its ACD records arrive;
                                // remove it here so a later call on the same key can be added again.
                                ISMDRRecord foundSourceMapSMDR = foundSourceMapItem.LastSMDREvent.Record as ISMDRRecord;
                                if (foundSourceMapSMDR != null && (foundSourceMapSMDR.IsInterflowedCall && foundSourceMapSMDR.IsInternalCall))
                                {
                                    m_CallsMissingACDIdleEvent.Remove(key);
                                }
                            }
                        }
                    }
                }
                if (foundSourceMapItem == null)
                {
                    foundSourceMapItem = FindStaleCallInfoByTimestamp(key, smdrRecord.Parser.RecordGenerated);
                }
                // Processed calls are searched by the handling device as an agent key, with no
                // extension.
                if (foundSourceMapItem == null)
                {
                    foundSourceMapItem = findProcessedCallInfo(smdrRecord.Media.ID, smdrRecord.Parser.RecordGenerated, null, deviceID, false);
                }

                bool lastCallEventCanLinkToSmdrRecord = false;
                if (foundSourceMapItem != null)
                {
                    DateTime genTimeOfLastCallEvent = DateTime.MinValue;
                    CallEvent callEvent = null;
                    if (foundSourceMapItem.CallEvents.Count > 0)
                    {
                        callEvent = foundSourceMapItem.CallEvents[foundSourceMapItem.CallEvents.Count - 1];
                        // A trailing remove-work-timer event is replaced by the last other ACD
                        // event for the time test.
                        if (callEvent is ACDCallEvent && CallLifeCycleHelper.IsRemoveWorktimerEvent(callEvent.Record) &&
                            foundSourceMapItem.LastACDEventNotRemoveWorktimer != null)
                        {
                            callEvent = foundSourceMapItem.LastACDEventNotRemoveWorktimer;
                        }

                        genTimeOfLastCallEvent = callEvent.EventGeneratedTime;
                        // Example: record time 10:00:00 and generated 10:02:30; a last event
                        // generated at 10:02:25 lies inside the window and can link.
                        if (genTimeOfLastCallEvent.ToUniversalTime() >= smdrRecord.Parser.RecordTime.ToUniversalTime() && (genTimeOfLastCallEvent.ToUniversalTime() <= smdrRecord.Parser.RecordGenerated.ToUniversalTime()))
                        {
                            lastCallEventCanLinkToSmdrRecord = true;
                        }
                        if (foundSourceMapItem.CallEndEvent != null)
                        {
                            // A call-end event on one of the record's parties gives a second
                            // chance with its own time.
                            if (foundSourceMapItem.CallEndEvent.PrimaryDevice != null && ((smdrRecord.CallingParty != null && foundSourceMapItem.CallEndEvent.PrimaryDevice.ID == smdrRecord.CallingParty.ID) || (smdrRecord.CalledParty != null && foundSourceMapItem.CallEndEvent.PrimaryDevice.ID == smdrRecord.CalledParty.ID)))
                            {
                                genTimeOfLastCallEvent = foundSourceMapItem.CallEndEvent.EventGeneratedTime;
                                if (genTimeOfLastCallEvent.ToUniversalTime() >= smdrRecord.Parser.RecordTime.ToUniversalTime() &&
                                        (genTimeOfLastCallEvent.ToUniversalTime() <= smdrRecord.Parser.RecordGenerated.ToUniversalTime()))
                                {
                                    lastCallEventCanLinkToSmdrRecord = true;
                                }
                            }
                        }
                        else if (foundSourceMapItem.LastSMDREvent != null)
                        {
                            ISMDRRecord foundSourceSmdrRecord = foundSourceMapItem.LastSMDREvent.Record as ISMDRRecord;
                            if (foundSourceSmdrRecord != null && foundSourceSmdrRecord.IsInterflowedCall && foundSourceSmdrRecord.IsInternalCall)
                            {
                                genTimeOfLastCallEvent = foundSourceSmdrRecord.RecordGenerated;
                                // For internal interflows, the previous SMDR's generated time must
                                // be within 5 seconds of this record's start, and its third party
                                // must be this called party or queue.
                                TimeSpan delta = genTimeOfLastCallEvent.ToUniversalTime() - smdrRecord.Parser.RecordStarted.ToUniversalTime();
                                if (delta.Duration().TotalSeconds <= 5)
                                {
                                    if ((foundSourceSmdrRecord.ThirdParty == smdrRecord.CalledParty) || (foundSourceSmdrRecord.ThirdParty == smdrRecord.DigitsDialedQueue))
                                    {
                                        lastCallEventCanLinkToSmdrRecord = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // When nothing was found for an internal transfer to a trunk third party, an
                // informational placeholder is created so a later SMDR record on that trunk can
                // claim it.
                if (foundSourceMapItem == null && smdrRecord.IsInternalCall && smdrRecord.IsTransferedConferencedCall && smdrRecord.ThirdParty != null && smdrRecord.Parser.IsThirdPartyTrunk)
                {
                    string globalIdExt = key + "_" + smdrRecord.ThirdParty.ID;
                    foundSourceMapItem = new CallInfo(this);
                    foundSourceMapItem.AddCallEvent(smdrRecord);
                    foundSourceMapItem.LocalIDs.Clear();               // Original call already has this data
                    m_InformationalCalls[globalIdExt] = foundSourceMapItem; // flushed on interval work
                    lastCallEventCanLinkToSmdrRecord = true;
                }

                if (foundSourceMapItem != null && lastCallEventCanLinkToSmdrRecord)
                {
                    // The SMDR call ID is preferred; without one, a local ID is built from media,
                    // device and record time.
                    string localId = smdrRecord.Parser.CallID;
                    if (string.IsNullOrEmpty(localId))
                    {
                        localId = CallLifeCycleHelper.CreateLocalID(smdrRecord.Media.ID, deviceID, smdrRecord.Parser.RecordTime);
                    }
                    if (!foundSourceMapItem.LocalIDs.ContainsKey(localId))
                    {
                        foundSourceMapItem.LocalIDs.Add(localId, localId);
                    }
                    if (!call.LocalIDs.ContainsKey(localId))
                    {
                        call.LocalIDs.Add(localId, localId);
                    }
                    // Only linked now if the found call is already processed; otherwise its own
                    // move will link the ID.
                    if (!m_IDLinker.ContainsKey(localId) && m_ProcessedCalls.ContainsKey(foundSourceMapItem.GlobalCallID))
                    {
                        m_IDLinker.Add(localId, foundSourceMapItem.GlobalCallID);
                    }
                }
            }
        }

        /// <summary>
        /// Changes a call-cleared event's cause to abandoned when the conversation, scanned from
        /// newest to oldest, has an originated event with a place-call error on the same DN.
        /// Already abandoned events, non-cleared events and unknown conversations are left as they
        /// are.
        /// </summary>
        private void UpdateCallClearedEvent(MiTaiCallEvent callEvent)
        {
            ConversationTracker tracker = StatisticManager.CallTracking;
            if (tracker == null)
            {
                return;
            }
            CallClearedEvent clearedEvent = callEvent.CallControlEvent as CallClearedEvent;
            if (clearedEvent == null || clearedEvent.EventCause == CallClearedCause.CallAbandoned)
            {
                return;
            }

            MediaServer media = DeviceManager.GetMedia(callEvent.MediaID);
            ConvMetadata convInfo = null;
            if (callEvent.MiTaiGlobalCallID != null)
            {
                convInfo = tracker.GetCallInfo(callEvent.MiTaiGlobalCallID.ToString());
            }
            if (convInfo == null || convInfo.Events.Count == 0)
            {
                return;
            }
            for (int i = convInfo.Events.Count - 1; i >= 0; i--)
            {
                BaseEvent baseEvent = convInfo.Events[i].BaseEvent;
                if ((baseEvent.DN == callEvent.CallControlEvent.DN) && (baseEvent is CallOriginatedEvent) &&
                    (((CallOriginatedEvent)baseEvent).EventCause == CallOriginatedCause.PlaceCallError))
                {
                    clearedEvent.EventCause = CallClearedCause.CallAbandoned;
                    break;
                }
            }
        }

        /// <summary>
        /// Reports a failed call when the conversation has exactly two events and the first is an
        /// originated or received event.
        /// </summary>
        private void CheckForFailedCall(MiTaiCallEvent callEvent, out bool failedCall)
        {
            failedCall = false;
            ConversationTracker tracker = StatisticManager.CallTracking;
            if (tracker == null)
            {
                return;
            }

            MediaServer media = DeviceManager.GetMedia(callEvent.MediaID);
            ConvMetadata convInfo = null;
            if (callEvent.MiTaiGlobalCallID != null)
            {
                convInfo = tracker.GetCallInfo(callEvent.MiTaiGlobalCallID.ToString());
            }
            if (convInfo == null || convInfo.Events.Count == 0)
            {
                return;
            }
            if (convInfo.Events.Count == 2)
            {
                BaseEvent baseEvent = convInfo.Events[0].BaseEvent;

                if (baseEvent is CallOriginatedEvent || baseEvent is CallReceivedEvent)
                {
                    // This is a failed call
                    failedCall = true;
                }
            }
        }

        //
        //METHODS TO WRITE CURRENT STATE OF INTERNAL CACHE TO DISK
        //

        private void FlushCache(Dictionary<Guid, CallInfo> Dictionary, string cacheName)
        {
            // Appends one dump file per cache name with a line per call, only in debug mode and
            // when the cache is not empty.
            if (m_DebugEnvironment && Dictionary.Count > 0)
            {

                // Built from the construction time, so repeated dumps go into the same file.
                String TimeStamp = m_TimeNow.Year.ToString() + "-" + m_TimeNow.Month.ToString() + "-" + m_TimeNow.Day.ToString() + "_" + m_TimeNow.Hour.ToString() + "-" + m_TimeNow.Minute.ToString() + "-" + m_TimeNow.Second.ToString();
                using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}_{2}.txt", m_FlushLocation, cacheName, TimeStamp), true))
                {
                    foreach (Guid key in Dictionary.Keys)
                    {
                        FlushCache(Dictionary[key], writer);
                    }
                    writer.WriteLine(String.Format("\r\n\r\nProcessed {0} Calls...........", Dictionary.Keys.Count));
                }
            }
        }

        private void FlushCache(Dictionary<string, CallInfo> Dictionary, string cacheName)
        {
            if (m_DebugEnvironment && Dictionary.Count > 0)
            {
                String TimeStamp = m_TimeNow.Year.ToString() + "-" + m_TimeNow.Month.ToString() + "-" + m_TimeNow.Day.ToString() + "_" + m_TimeNow.Hour.ToString() + "-" + m_TimeNow.Minute.ToString() + "-" + m_TimeNow.Second.ToString();
                using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}_{2}.txt", m_FlushLocation, cacheName, TimeStamp), true))
                {
                    foreach (string key in Dictionary.Keys)
                    {
                        FlushCache(Dictionary[key], writer);
                    }
                    writer.WriteLine(String.Format("\r\n\r\nProcessed {0} Calls...........", Dictionary.Keys.Count));
                }
            }
        }

        private void FlushCache(Dictionary<string, LinkedList<CallInfo>> Dictionary, string cacheName)
        {
            if (m_DebugEnvironment && Dictionary.Count > 0)
            {
                String TimeStamp = m_TimeNow.Year.ToString() + "-" + m_TimeNow.Month.ToString() + "-" + m_TimeNow.Day.ToString() + "_" + m_TimeNow.Hour.ToString() + "-" + m_TimeNow.Minute.ToString() + "-" + m_TimeNow.Second.ToString();
                using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}_{2}.txt", m_FlushLocation, cacheName, TimeStamp), true))
                {
                    int count = 0;
                    foreach (string key in Dictionary.Keys)
                    {
                        foreach (CallInfo call in Dictionary[key])
                        {
                            count += 1;
                            FlushCache(call, writer);
                        }
                    }
                    writer.WriteLine(String.Format("\r\n\r\nProcessed {0} Calls...........", count));
                }
            }
        }

        private void FlushCache(Dictionary<string, Dictionary<DateTime, CallEvent>> Dictionary, string cacheName)
        {
            if (m_DebugEnvironment && Dictionary.Count > 0)
            {
                String TimeStamp = m_TimeNow.Year.ToString() + "-" + m_TimeNow.Month.ToString() + "-" + m_TimeNow.Day.ToString() + "_" + m_TimeNow.Hour.ToString() + "-" + m_TimeNow.Minute.ToString() + "-" + m_TimeNow.Second.ToString();
                using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}_{2}.txt", m_FlushLocation, cacheName, TimeStamp), true))
                {
                    int count = 0;

                    writer.WriteLine("Starting flush of " + cacheName);
                    foreach (string key in Dictionary.Keys)
                    {
                        writer.WriteLine("");
                        writer.WriteLine("**** Call Event " + key + " ****");
                        Dictionary<DateTime, CallEvent> keys = Dictionary[key];
                        foreach (DateTime timeStamp in keys.Keys)
                        {
                            writer.WriteLine("**** Time Stamp " + timeStamp.ToString() + " ****");
                            CallEvent callEvent = keys[timeStamp];
                            count += 1;
                            // Assumes every stored event's record is an ACD record.
                            string msg = ((IACDRecord)callEvent.Record).Parser.Record;
                            writer.WriteLine(String.Format("\tcallEvent {0} on Media {1}, Duration {2}, record: {3}", callEvent.EventSource, callEvent.Record.Media.ID, callEvent.Duration, msg));
                        }
                    }
                    writer.WriteLine(String.Format("\r\n\r\nProcessed {0} Call Events...........", count));
                }
            }
        }

        /// <summary>
        /// Writes one buffered MiTAI event to the in-progress dump file, reading it from the agent
        /// dictionary.
        /// </summary>
        private void FlushMiTaiInProgressCache(string key, DateTime stamp)
        {
            if (m_DebugEnvironment && m_MiTaiAgentEventsReceived.Count > 0)
            {
                String TimeStamp = m_TimeNow.Year.ToString() + "-" + m_TimeNow.Month.ToString() + "-" + m_TimeNow.Day.ToString() + "_" + m_TimeNow.Hour.ToString() + "-" + m_TimeNow.Minute.ToString() + "-" + m_TimeNow.Second.ToString();
                using (StreamWriter writer = new StreamWriter(String.Format("{0}\\MiTaiCallsInProgress_{1}.txt", m_FlushLocation, TimeStamp), true))
                {
                    if (m_MiTaiAgentEventsReceived.ContainsKey(key) && m_MiTaiAgentEventsReceived[key].ContainsKey(stamp))
                    {
                        CallEvent callEvent = m_MiTaiAgentEventsReceived[key][stamp];
                        writer.WriteLine("");
                        writer.WriteLine("**** Call Event " + key + " ****");
                        writer.WriteLine("**** Time Stamp " + stamp.ToString() + " ****");
                        string msg = ((IACDRecord)callEvent.Record).Parser.Record;
                        writer.WriteLine(String.Format("\tcallEvent {0} on Media {1}, Duration {2}, record: {3}", callEvent.EventSource, callEvent.Record.Media.ID, callEvent.Duration, msg));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a call's IDs, times, direction, media servers and one line per event. If the last
        /// ACD record ends the call and is more than 5 seconds away from the last SMDR generated
        /// time, a warning line is added. An event from an unknown source throws.
        /// </summary>
        private void FlushCache(CallInfo call, TextWriter writer)
        {
            if (m_DebugEnvironment)
            {
                writer.WriteLine("");
                writer.WriteLine("Local Call IDs: ");
                foreach (string key in call.LocalIDs.Keys)
                {
                    writer.WriteLine("\t" + key);
                }
                writer.WriteLine("Call Started: " + call.TimeOfFirstRecord.ToString());
                writer.WriteLine("Call Started Absolute Time: " + call.AbsoluteTimeOfFirstRecord.ToString());
                writer.WriteLine("Call Ended: " + call.TimeOfLastRecord.ToString());
                writer.WriteLine("Call Ended Absolute Time: " + call.AbsoluteTimeOfLastRecord.ToString());
                writer.WriteLine("Call Direction: " + call.Direction.ToString());
                writer.Write("Media Servers: ");
                foreach (string media in call.MediaServersInvolved)
                {
                    writer.Write(media + ", ");
                }
                writer.WriteLine("\r\nCall Events: ");
                ISMDRRecord smdrRecord = null;
                IACDRecord acdRecord = null;
                foreach (CallEvent callEvent in call.CallEvents)
                {
                    string details;
                    string callType = callEvent.EventType.ToString();
                    string callerName = String.Empty;

                    if (callEvent.CallerIdentification != null)
                    {
                        callerName = callEvent.CallerIdentification;
                    }

                    if (callEvent.EventSource == CallEventSource.SMDR)
                    {
                        // Costed records wrap an SMDR record, which supplies the raw text.
                        if (callEvent.Record.RecordType == RecordTypes.CostedRecord)
                        {
                            details = ((CostedRecord)callEvent.Record).Record.Parser.Record;
                            smdrRecord = ((CostedRecord)callEvent.Record).Record;
                        }
                        else
                        {
                            details = ((ISMDRRecord)callEvent.Record).Parser.Record;
                            smdrRecord = callEvent.Record as ISMDRRecord;
                        }
                    }
                    else if (callEvent.EventSource == CallEventSource.ACD)
                    {
                        details = ((IACDRecord)callEvent.Record).Parser.Record;
                        acdRecord = callEvent.Record as IACDRecord;
                    }
                    else
                    {
                        // IVR events have no raw record, so their time stands in as the details.
                        if (callEvent.EventSource == CallEventSource.MiTai &&
                            ((callEvent.EventType == CallEventType.IVREnter) ||
                            (callEvent.EventType == CallEventType.IVRExit)))
                        {
                            details = callEvent.EventTime.ToString();
                            callType = String.Format("{0} {1}", callEvent.EventType, ((MiTaiCallEvent)callEvent).CallID);
                        }
                        else if (callEvent.EventSource == CallEventSource.MiTai)
                        {
                            details = ((MiTaiCallEvent)callEvent).CallControlEvent.RawData;
                            callType = String.Format("{0} {1}", ((MiTaiCallEvent)callEvent).CallControlEvent.EventType, ((MiTaiCallEvent)callEvent).CallID);
                        }
                        else
                        {
                            throw new Exception("Unsupported event source");
                        }
                    }

                    if (callEvent.EventSource == CallEventSource.MiTai)
                    {
                        writer.WriteLine(String.Format("\t  <{1}> {0}<<<MEDIA: {2}>>> <<<CALLER: {3}>>>", details, callType, callEvent.MediaID, callerName));
                    }
                    else
                    {
                        writer.WriteLine(String.Format("\t {0} <<<NAME: {1}>>> <<<MEDIA: {2}>>> <<<CALLER: {3}>>>", details, callType, callEvent.MediaID, callerName));
                    }
                }

                if ((acdRecord != null) && (smdrRecord != null))
                {
                    if (CallLifeCycleHelper.IsCallTerminatingRecord(acdRecord))
                    {
                        TimeSpan delta = ((smdrRecord.Parser.RecordGenerated).ToUniversalTime()).Subtract(acdRecord.ACDTime.ToUniversalTime());
                        if (delta.TotalSeconds > 5)
                        {
                            writer.WriteLine("WARNING - SMDR record and idle record have time differnce of {0} seconds or {1} minutes", delta.TotalSeconds, delta.TotalMinutes);
                        }
                    }
                }
            }
        }
       

        #endregion

        /// <summary>
        /// Snapshot of an expired linker conversation kept in m_linkerExpiredCalls. As a struct,
        /// each dictionary entry is a copy, but the event list and global ID set are shared
        /// references.
        /// </summary>
        protected struct LifecycleLinkerCall
        {
            /// <summary>
            /// Logged when no caller name is found.
            /// </summary>
            public Guid UniqueID;
            /// <summary>
            /// MinValue means no IVR enter, and CreateIVREvents then skips that event.
            /// </summary>
            public DateTime IVREnterTime;
            public DateTime IVRExitTime;
            public String PFCallerName;
            /// <summary>
            /// Only events accepted by ShouldMitaiEventBeAdded are kept.
            /// </summary>
            public List<CallEventData> MitaiCallEvents;
            public Guid OriginatingMediaPkey;
            public bool ContainsDivertedEvent; // Store a property that says whether or not the mitai events collection contains a diverted event
            /// <summary>
            /// Every key under which this snapshot was stored, used to remove all copies together.
            /// </summary>
            public HashSet<String> GlobalCallIds;
            /// <summary>
            /// Empty string when the conversation had no valid IQ port.
            /// </summary>
            public String IVRPort;
            public String MediaID;
        }
    }
}
