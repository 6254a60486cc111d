/*
 * Maintains the statistics side of the device model: it builds statistics-specific device objects,
 * credits them with each analyzed record and call, and writes their counters and adherence records
 * to VoiceDeviceStatStream. Records reach OnRecordAnalyzed and calls reach OnCallAnalyzed after
 * SetOnRecordAnalyzed and SetOnCallAnalyzed hook them to their publishers. Each record may be
 * time-shifted for a resilient node pair, may trigger a throttled alarm audit, may elect the
 * time-keeping media, credits its media server and is added to the voice trace. Load has to run
 * before records flow, because it creates the ConversationTracker, the CallInfoMgr when life-cycle
 * features need one, and the AdherenceEngine when the license allows it. Adherence events reach
 * the stream only after SetOnAdherenceChanged; ResetAdherenceStats and DisposeAdherenceEngine
 * detach them before they replace or drop the engine.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Adherence;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.ANI;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Node;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.EnterpriseServices.Client;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using ConfigurationProxy = jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;
using DSYourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using States = jaltaRen.BAL.DataAnalysis.AgentStates;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    /// <summary>
    /// Inherits the device dictionaries (Agents, Queues, Media, Employees and so on) and
    /// m_DeviceByPkey from DeviceMgr. This subclass chooses the concrete statistics device classes
    /// in CreateDevice and owns the adherence engine, the configuration service proxy and the voice
    /// trace.
    /// </summary>
    public class StatisticMgr : DeviceMgr, IDisposable
    {
        /// <summary>
        /// Created once in the constructor with this manager as its owner. It receives every record
        /// that is not an informational SMDR record in OnRecordAnalyzed, and every analyzed call in
        /// OnCallAnalyzed.
        /// </summary>
        private readonly VoiceTrace m_VoiceTrace;

        //Delegates
        public StatisticsErrorOccurred OnStatsError;
        /// <summary>
        /// Tells whether this manager's four adherence handlers are attached to the current
        /// AdherenceEngine, so repeated SetOnAdherenceChanged calls do not subscribe twice. There
        /// is one flag rather than one per engine, so code that swaps the engine calls
        /// UnsetOnAdherenceChanged while the old engine is still referenced, as ResetAdherenceStats
        /// and DisposeAdherenceEngine do.
        /// </summary>
        private bool m_adherenceEventsRegistered = false;
        
        /// <summary>
        /// Holds a single delegate. RegisterCallbackCreator overwrites it and RaiseGenerateCallback
        /// invokes it; while it is null, callback requests are only logged as errors.
        /// </summary>
        private CreateCallbackHandler mCallbackHandler;
        /// <summary>
        /// Handlers passed to RegisterAllAgentStateChangedEvents. CreateDevice attaches each of
        /// them to every agent it creates, so a listener also hears agents that appear after it
        /// registered.
        /// </summary>
        readonly List<AgentStateChanged> globalStateListeners = new List<AgentStateChanged>();
        /// <summary>
        /// Created only in Load, under the conditions checked there. Its RestoreStarted event tears
        /// down the adherence engine; Dispose unsubscribes the handler and disposes the proxy.
        /// </summary>
        private ConfigurationProxy.EnterpriseConfigService m_config;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first AuditDevicesAlarm call finds an elapsed time
        /// far beyond any configured interval and runs the audit at once.
        /// </summary>
        private DateTime m_LastDevicesMissingAudit = DateTime.MinValue;
        /// <summary>
        /// Public and defaulting to Container.Unknown. SetContainer writes it and IsContainedBy
        /// compares against it with plain equality.
        /// </summary>
        public Container Container = Container.Unknown;
       
        #region Constructor
        /// <summary>
        /// CallInfoManager starts null and is created later by Load through
        /// CreateCallInfoMgrIfNeeded. The stat stream starts as a VoiceDeviceStatNullStream
        /// instance, so it is non-null until a caller assigns another stream.
        /// </summary>
        public StatisticMgr()
        {
            CallInfoManager = null;
            m_VoiceTrace = new VoiceTrace(this);
            VoiceDeviceStatStream = new VoiceDeviceStatNullStream();
            ConcurrentAgentData = new ConcurrentAgentsData();
            // The dictionary instance is created once here. Its setter is private, so other code
            // can change the entries but cannot replace the dictionary.
            AgentsToLogout = new ConcurrentDictionary<Guid, VoiceAgent>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Target of Flush, of the BulkCopy at the end of Flush and of all adherence record writes.
        /// Flush returns without doing anything while this is null. Load and
        /// CreateCallInfoMgrIfNeeded set flags on it, so assign the real stream before calling
        /// Load.
        /// </summary>
        public IVoiceDeviceStatStream VoiceDeviceStatStream { get; set; }
        
        /// <summary>
        /// Publicly write-only. SetReplayDates replaces it; when it is non-null and the license
        /// includes resiliency, OnRecordAnalyzed uses it to shift record times between primary and
        /// secondary media servers.
        /// </summary>
        public ReplayNodeTimeDeltaProvider NodeTimeDeltaProvider { private get; set; }

        /// <summary>
        /// Created by Load if it is still null. GetACDTimeByMedia reads its CurrentTime and
        /// CheckSetTimeKeeper sets its TimeKeepingMedia. CheckSetTimeKeeper reads it without a null
        /// check, so records have to be analyzed only after Load has run.
        /// </summary>
        public ConversationTracker CallTracking { get; set; }
        public CallInfoMgr CallInfoManager { get; set; }
        /// <summary>
        /// Created either by Load, when it is null and the license allows real-time adherence, or
        /// by ResetAdherenceStats. DisposeAdherenceEngine sets it back to null, which lets a later
        /// Load build a fresh engine.
        /// </summary>
        public AdherenceEngine AdherenceEngine { get; set; }
        public ConcurrentAgentsData ConcurrentAgentData { get; set; }
        public ConcurrentDictionary<Guid, VoiceAgent> AgentsToLogout { get; private set; }
        

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the base load first and returns its result unchanged. The statistics objects are
        /// built only when the base load succeeded; existing objects are reused, so calling Load
        /// again does not replace the tracker, the CallInfoMgr or the engine.
        /// </summary>
        public override bool Load()
        {
            bool loaded = base.Load();
            // This runs whether or not the base load succeeded, so an engine left from an earlier
            // load refreshes its scheduled employees before its devices are used again.
            if (AdherenceEngine != null)
            {
                AdherenceEngine.ReloadScheduledEmployees();
            }
            if (loaded)
            {
                if (CallTracking == null)
                {
                    CallTracking = new ConversationTracker(this);
                }
                // Must come after the CallTracking check. It does nothing when there is no
                // Enterprise or when no life-cycle feature asks for a CallInfoMgr.
                CreateCallInfoMgrIfNeeded();

                // The engine is built only once, when none exists. FlushAdherence is switched on
                // before the engine exists so the stream already accepts adherence writes. Load
                // does not attach the adherence handlers; a caller still needs
                // SetOnAdherenceChanged.
                if (AdherenceEngine == null && License != null && License.IsLicensedForRealTimeScheduleAherence)
                {
                    VoiceDeviceStatStream.FlushAdherence = true;
                    AdherenceEngine = new AdherenceEngine(this);
                    // The configuration proxy is created at most once. It is skipped in on-demand
                    // summarize mode and when the session is not logged in or not registered for
                    // remote messages. When created, a configuration restore makes
                    // ConfigRestoreStarted tear down the engine.
                    if (Global.IsOnDemandSummarizeMode == false &&
                        m_config == null &&
                        Authentication.Instance.IsLoggedIn &&
                        Authentication.Instance.IsRegisteredForRemoteMessages)
                    {
                        m_config = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                        m_config.RestoreStarted += ConfigRestoreStarted;
                    }
                }
            }
            return loaded;
        }

        /// <summary>
        /// Persists statistics in this order: the CallInfoMgr first, then each device collection
        /// through Flush(IDictionary), then one BulkCopy on the stream. The collections differ from
        /// ResetStats: TrunkGrps is flushed here but not reset there, while Media and QueueGrps are
        /// reset there but not flushed here.
        /// </summary>
        public void Flush()
        {
            // Checked before anything else, so with no stream not even the CallInfoMgr is flushed.
            // The trace line is the only sign that the flush was skipped.
            if (VoiceDeviceStatStream == null)
            {
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, "StatisticMgr-Flush - Flush called when stat stream is null, NO STATS FLUSHED");
                }
                return;
            }

            if (CallInfoManager != null)
            {
                CallInfoManager.Flush();
            }
            Flush(Agents);
            Flush(AgentGrps);
            Flush(Employees);
            Flush(Extns);
            Flush(Queues);
            Flush(Trunks);
            Flush(AccCodes);
            Flush(ANI);
            Flush(DNIS);
            Flush(MKBCodes);
            Flush(DNDCodes);
            Flush(TrunkGrps);

            // Called once, after every device collection has been flushed through the stream.
            VoiceDeviceStatStream.BulkCopy();
        }

        /// <summary>
        /// Subscribes OnRecordAnalyzed through the publisher's own registration method. Each
        /// analyzed record then enters the crediting path described in OnRecordAnalyzed.
        /// </summary>
        public void SetOnRecordAnalyzed(IRecordAnalyzedEventPublisher publisher)
        {
            publisher.ListenOnRecordAnalyzedEvents(this.OnRecordAnalyzed);
        }

        /// <summary>
        /// Routes analyzed calls from the call accounting manager into OnCallAnalyzed, where DNIS
        /// and queue devices are credited.
        /// </summary>
        public void SetOnCallAnalyzed(CallAccountingMgr costingMgr)
        {
            costingMgr.ListenOnCallAnalyzedEvents(this.OnCallAnalyzed);
        }

        /// <summary>
        /// Does nothing when there is no engine or the handlers are already attached. This makes it
        /// idempotent, and it is meant to be called again after each new engine is created.
        /// </summary>
        public void SetOnAdherenceChanged()
        {
            if (AdherenceEngine != null && m_adherenceEventsRegistered == false)
            {
                AdherenceEngine.EmployeeAdherenceChanged += OnEmployeeAdherenceChanged;
                AdherenceEngine.ActualTimeEventRecordChanged += OnActualTimeEventRecordChanged;
                AdherenceEngine.OutOfAdherenceRecordChanged += OnOutOfAdherenceRecordChanged;
                AdherenceEngine.OutOfAdherenceSummaryChanged += m_adherenceEngine_OutOfAdherenceSummaryChanged;
                m_adherenceEventsRegistered = true;
            }
        }

        /// <summary>
        /// Detaches the same four handlers and clears the flag. The flag is cleared only when an
        /// engine exists, so call this before the engine reference is replaced or nulled.
        /// </summary>
        public void UnsetOnAdherenceChanged()
        {
            if (AdherenceEngine != null && m_adherenceEventsRegistered)
            {
                AdherenceEngine.EmployeeAdherenceChanged -= OnEmployeeAdherenceChanged;
                AdherenceEngine.ActualTimeEventRecordChanged -= OnActualTimeEventRecordChanged;
                AdherenceEngine.OutOfAdherenceRecordChanged -= OnOutOfAdherenceRecordChanged;
                AdherenceEngine.OutOfAdherenceSummaryChanged -= m_adherenceEngine_OutOfAdherenceSummaryChanged;
                m_adherenceEventsRegistered = false;
            }
        }

        /// <summary>
        /// OnStatsError is a public multicast delegate. Handlers added here are invoked by
        /// OnMultipleAgentLogin with this manager as the sender.
        /// </summary>
        public void RegisterStatsErrors(StatisticsErrorOccurred handler)
        {
            OnStatsError += handler;
        }

        public void DeregisterStatsErrors(StatisticsErrorOccurred handler)
        {
            DelegateHelper.RemoveHandler(OnStatsError, handler);
        }

        /// <summary>
        /// The handler is stored first, so agents created later by CreateDevice also get it, and is
        /// then attached to every agent that already exists.
        /// </summary>
        public void RegisterAllAgentStateChangedEvents(AgentStateChanged OnAgentStateChanged)
        {
            globalStateListeners.Add(OnAgentStateChanged);

            foreach (Agent agent in Agents.Values)
            {
                agent.OnAgentStateChanged += OnAgentStateChanged;
            }
        }

        /// <summary>
        /// Detaches the handler only from the agents present now.
        /// </summary>
        public void DeregisterAllAgentStateChangedEvents(AgentStateChanged OnAgentStateChanged)
        {
            foreach (Agent agent in Agents.Values)
            {
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            }
        }

        /// <summary>
        /// Queue handlers are not remembered anywhere. Only the queues currently in UniqueQueues
        /// are subscribed, and queues created after this call are not.
        /// </summary>
        public void RegisterAllQueueStateChangedEvents(QueueStateChanged OnQueueStateChanged)
        {
            foreach (Queue queue in UniqueQueues.Values)
            {
                queue.OnQueueStateChanged += OnQueueStateChanged;
            }
        }

        public void DeregisterAllQueueStateChangedEvents(QueueStateChanged OnQueueStateChanged)
        {
            foreach (Queue queue in UniqueQueues.Values)
            {
                queue.OnQueueStateChanged -= OnQueueStateChanged;
            }
        }

        /// <summary>
        /// Only VoiceAgent instances expose OnAgentByPeriodChanged. Other agent types are skipped
        /// silently by the as-cast.
        /// </summary>
        public void RegisterAllAgentByPeriodChangedEvents(AgentByPeriodChanged OnAgentByPeriodChanged)
        {
            foreach (Agent agent in Agents.Values)
            {
                VoiceAgent voiceAgent = agent as VoiceAgent;
                if (voiceAgent != null)
                {
                    voiceAgent.OnAgentByPeriodChanged += OnAgentByPeriodChanged;
                }
            }
        }

        public void DeregisterAllAgentByPeriodChangedEvents(AgentByPeriodChanged OnAgentByPeriodChanged)
        {
            foreach (Agent agent in Agents.Values)
            {
                VoiceAgent voiceAgent = agent as VoiceAgent;
                if (voiceAgent != null)
                {
                    voiceAgent.OnAgentByPeriodChanged -= OnAgentByPeriodChanged;
                }
            }
        }

        /// <summary>
        /// Delegate.Target is the object whose method the delegate wraps. The per-employee trace
        /// lines are written only when that object is an AdherenceEngine, so subscriptions made by
        /// other listeners are not logged.
        /// </summary>
        public void RegisterAllEmployeeVoiceStateChangedEvents(AgentStateChanged OnEmployeeVoiceStateChanged)
        {
            var isAdherenceEngine = OnEmployeeVoiceStateChanged.Target is AdherenceEngine;
            foreach (Employee employee in Employees.Values)
            {
                employee.OnVoiceEmployeeStateChanged += OnEmployeeVoiceStateChanged;
                if (isAdherenceEngine && Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, new Token(typeof(AdherenceEngine)), "Subscribed for the state change event of the employee: {0}, {1}",
                        employee.PKey, employee.Name);
                }
            }
        }

        public void DeregisterAllEmployeeVoiceStateChangedEvents(AgentStateChanged OnEmployeeVoiceStateChanged)
        {
            var isAdherenceEngine = OnEmployeeVoiceStateChanged.Target is AdherenceEngine;
            foreach (Employee employee in Employees.Values)
            {
                employee.OnVoiceEmployeeStateChanged -= OnEmployeeVoiceStateChanged;
                if (isAdherenceEngine && Logger.ShouldLog(Level.Trace))
                {
                        Logger.Log(Level.Trace, new Token(typeof(AdherenceEngine)), "Unsubscribed from the state change event of the employee: {0}, {1}",
                            employee.PKey, employee.Name);
                }
            }
        }

        /// <summary>
        /// Only VoiceMediaServer instances take part; other media types are skipped. One trace line
        /// is written per voice media server. Dispose calls this as its last step.
        /// </summary>
        public void UnregisterAllRecordsReceivedGlobalEvent()
        {
            foreach (MediaServer mediaServer in Media.Values)
            {
                VoiceMediaServer voiceMediaServer = mediaServer as VoiceMediaServer;
                if (voiceMediaServer != null)
                {
                    if (Logger.ShouldLog(Level.Trace))
                    {
                        Logger.Log(Level.Trace, "Dispose for StatisticMgr: UnregisterAllRecordsReceivedGlobalEvent");
                    }
                    voiceMediaServer.UnregisterAllRecordsReceivedGlobalEvent();
                }
            }
        }

        /// <summary>
        /// Resets counters on every device in thirteen collections, including Media and QueueGrps.
        /// Adherence state is kept separately and is cleared by ResetAdherenceStats.
        /// </summary>
        public void ResetStats()
        {
            ResetStats(Agents);
            ResetStats(AgentGrps);
            ResetStats(Employees);
            ResetStats(Extns);
            ResetStats(Queues);
            ResetStats(Trunks);
            ResetStats(AccCodes);
            ResetStats(ANI);
            ResetStats(DNIS);
            ResetStats(MKBCodes);
            ResetStats(DNDCodes);
            ResetStats(Media);
            ResetStats(QueueGrps);
        }

        /// <summary>
        /// Does nothing without a real-time adherence license. With the license it always ends with
        /// a fresh engine, even if none existed before. The order matters: handlers are detached
        /// while the old engine is still referenced, and SetOnAdherenceChanged runs only after the
        /// new engine is stored, so the flag ends up matching the new engine.
        /// </summary>
        public void ResetAdherenceStats()
        {
            if (License != null && License.IsLicensedForRealTimeScheduleAherence)
            {
                foreach (Employee employee in Employees.Values)
                {
                    employee.ResetAdherenceStats();
                }
                // Dispose() here takes no argument, unlike DisposeAdherenceEngine, which passes
                // closeOpenOutOfAdherenceRecords.
                if (AdherenceEngine != null)
                {
                    UnsetOnAdherenceChanged();
                    AdherenceEngine.Dispose();
                }
                AdherenceEngine = new AdherenceEngine(this);
                SetOnAdherenceChanged();
            }
        }

        /// <summary>
        /// Runs only when PerformStatAuditing is enabled, and then calls AuditDevice on every
        /// device in twelve collections; Media and TrunkGrps are not audited.
        /// </summary>
        public void AuditDevices()
        {
            if (StatisticGlobal.Settings.PerformStatAuditing)
            {
                AuditDevices(Agents);
                AuditDevices(AgentGrps);
                AuditDevices(Employees);
                AuditDevices(Extns);
                AuditDevices(Queues);
                AuditDevices(Trunks);
                AuditDevices(AccCodes);
                AuditDevices(ANI);
                AuditDevices(DNIS);
                AuditDevices(MKBCodes);
                AuditDevices(DNDCodes);
                AuditDevices(QueueGrps);
            }
        }

        /// <summary>
        /// The media ID "0" asks for a time across all media. The tracker's CurrentTime is
        /// preferred; if it is unset, the earliest known ACDTime is used, and if no media server
        /// has a time, DateTime.Now. For example, with ACDTime values of 10:05, 10:02 and MinValue,
        /// the result is 10:02. An unknown media ID is logged and gives DateTime.Now.
        /// </summary>
        public DateTime GetACDTimeByMedia(string media)
        {
            if (media == "0")
            {
                DateTime theTime = CallTracking != null ? CallTracking.CurrentTime : DateTime.MinValue;
                if (theTime == DateTime.MinValue)
                {
                    // DateTime.MaxValue is a sentinel meaning that no media server has reported an
                    // ACD time yet.
                    DateTime smallestTime = DateTime.MaxValue;
                    foreach (MediaServer server in Media.Values)
                    {
                        if (server.ACDTime != DateTime.MinValue)
                        {
                            // The values are compared as UTC so that times of different
                            // DateTimeKind compare by instant. The value stored is still the
                            // server's original ACDTime, not its UTC form.
                            if (server.ACDTime.ToUniversalTime() < smallestTime.ToUniversalTime())
                            {
                                smallestTime = server.ACDTime;
                            }
                        }
                    }
                    if (smallestTime == DateTime.MaxValue)
                    {
                        smallestTime = DateTime.Now;
                    }
                    theTime = smallestTime;
                }
                return theTime;
            }

            // For a specific media server, its ACDTime is returned as it is, even when it is still
            // DateTime.MinValue.
            MediaServer m = GetMedia(media);
            if (m != null)
            {
                return m.ACDTime;
            }

            Logger.Log(Level.Verbose, "MediaServer: " + media + " not found");
            return DateTime.Now;
        }

        /// <summary>
        /// Only a VoiceMediaServer carries a current ACD record. Any other media type, as well as
        /// an unknown ID, returns null and writes the same "not found" log line.
        /// </summary>
        public IACDRecord GetCurrentACDRecordByMedia(string media)
        {
            IACDRecord record = null;
            VoiceMediaServer m = GetMedia(media) as VoiceMediaServer;
            if (m != null)
            {
                record = m.CurrentACDRecord;
            }

            else
            {
                Logger.Log(Level.Verbose, "MediaServer: " + media + " not found");
            }

            return record;
        }

        /// <summary>
        /// Works like GetACDTimeByMedia for the SMDR clock, with two differences. The tracker's
        /// CurrentTime is not consulted for "0", and only media servers implementing
        /// IStatisticsMedia are considered.
        /// </summary>
        public DateTime GetSMDRTimeByMedia(string media)
        {
            if (media == "0")
            {
                DateTime smallestTime = DateTime.MaxValue;
                foreach (IStatisticsMedia server in Media.Values.OfType<IStatisticsMedia>())
                {
                    if (server.SMDRTime != DateTime.MinValue)
                    {
                        if (server.SMDRTime.ToUniversalTime() < smallestTime.ToUniversalTime())
                        {
                            smallestTime = server.SMDRTime;
                        }
                    }
                }
                if (smallestTime == DateTime.MaxValue)
                {
                    smallestTime = DateTime.Now;
                }
                return smallestTime;
            }

            // A media server that exists but does not implement IStatisticsMedia is treated as not
            // found and gives DateTime.Now.
            IStatisticsMedia m = GetMedia(media) as IStatisticsMedia;
            if (m != null)
            {
                return m.SMDRTime;
            }

            Logger.Log(Level.Verbose, "MediaServer: " + media + " not found");
            return DateTime.Now;
        }

        /// <summary>
        /// The ACD check is made before the SMDR check, so a record matching both reads the ACD
        /// clock. Any other record type is logged and gets DateTime.Now.
        /// </summary>
        public DateTime GetCurrentTime(IRecord record)
        {
            if (RecordHelper.IsACD(record))
            {
                return GetACDTimeByMedia(record.Media.ID);
            }

            if (RecordHelper.IsSMDR(record))
            {
                return GetSMDRTimeByMedia(record.Media.ID);
            }

            Logger.Log(Level.Verbose, "Unknown Record Type: " + record.RecordType.ToString());
            return DateTime.Now;
        }

        /// <summary>
        /// Pulse All Media Servers Time
        /// </summary>
        /// <param name="seconds">Seconds to pulse Media Servers time</param>
        public void PulseAllMediaServersTime(double seconds)
        {
            // Advances time in this order: media clocks, queue groups, agents, then the
            // conversation tracker. All of it sits in one try, so an exception from any device is
            // logged and the remaining steps of that pulse are skipped.
            try
            {
                foreach (IStatisticsMedia med in Media.Values.OfType<IStatisticsMedia>())
                {
                    med.PulseTime(seconds);
                }

                foreach (QueueGrp grp in QueueGrps.Values)
                {
                    grp.PulseTime(seconds);
                }
                foreach (Agent agent in Agents.Values)
                {
                    // Query changing state by time.
                    agent.Pulse();
                }
                // The tracker is pulsed last, after every device clock has moved forward.
                if (CallTracking != null)
                {
                    CallTracking.Pulse();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// An unknown media ID, or a media server that is not IStatisticsMedia, is ignored without
        /// a log line.
        /// </summary>
        public void PulseMediaServerTime(string media, double seconds)
        {
            IStatisticsMedia theMedia = GetMedia(media) as IStatisticsMedia;
            if (theMedia != null)
            {
                theMedia.PulseTime(seconds);
            }
        }

        /// <summary>
        /// Closes the current period on every statistics media server. A VoiceMediaServer gets
        /// ForceACDDateChanged; every other IStatisticsMedia gets ACDDateChanged.
        /// </summary>
        public void FinalizeDeviceStats()
        {
            foreach (var media in Media.Values.OfType<IStatisticsMedia>())
            {
                var voiceMediaServer = media as VoiceMediaServer ;
                if (voiceMediaServer != null)
                {
                    voiceMediaServer.ForceACDDateChanged();
                }
                else
                {
                    media.ACDDateChanged();
                }
            }
        }

        /// <summary>
        /// Sets the ACD and SMDR clocks of every statistics media server to the same value. An
        /// exception stops the loop and is logged.
        /// </summary>
        public void SetAllMediaServersTime(DateTime time)
        {
            try
            {
                foreach (IStatisticsMedia med in Media.Values.OfType<IStatisticsMedia>())
                {
                    med.ACDTime = time;
                    med.SMDRTime = time;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The ref values are zeroed first, so their values on entry do not matter.
        /// totalLoggedInNow sums agents, while the other three count employees. For example,
        /// employees with 2, 0 and 1 agents logged in now give totalLoggedInNow 3 and
        /// totalMultipleLoggedInNow 1.
        /// </summary>
        public void GetAllEmployeeLoginStats(ref int totalLoggedInNow, ref int totalLoginsToday, ref int totalMultipleLoggedInNow, ref int totalMultipleLoginsToday)
        {
            totalLoggedInNow = 0;
            totalLoginsToday = 0;
            totalMultipleLoggedInNow = 0;
            totalMultipleLoginsToday = 0;

            foreach (Employee employee in Employees.Values)
            {
                totalLoggedInNow += employee.NumberOfAgentsLoggedInNow;
                if (employee.NumberOfAgentsLoggedInNow > 1)
                {
                    totalMultipleLoggedInNow++;
                }
                if (employee.TotalNumberOfLoginsToday > 0)
                {
                    totalLoginsToday++;
                }
                if (employee.TotalNumberOfMultipleAgentLoginsToday > 0)
                {
                    totalMultipleLoginsToday++;
                }
            }
        }

        /// <summary>
        /// Counts agents, not employees. Each employee's VoiceAgents are used when there are any;
        /// otherwise its SIPAgents are used, so one employee is never counted through both. A voice
        /// agent also has to have no logout attempt pending. For example, an employee with two
        /// qualifying voice agents adds 2.
        /// </summary>
        public int ActiveConcurrentVoiceAgents
        {
            get
            {
                int activeAgents = 0;
                foreach (Employee employee in Employees.Values)
                {
                    if (employee.VoiceAgents.Count > 0)
                    {
                        foreach (VoiceAgent agent in employee.VoiceAgents.Values)
                        {
                            if (agent.LoggedIn && !agent.LogOutAttempted && agent.GetOverridingState() != States.LoggedOut)
                            {
                                activeAgents++;
                            }
                        }
                    }
                    else if (employee.SIPAgents.Count > 0)
                    {
                        foreach (ConvAgent agent in employee.SIPAgents.Values)
                        {
                            if (agent.LoggedIn && agent.GetOverridingState() != States.LoggedOut)
                            {
                                activeAgents++;
                            }
                        }
                    }
                }
                return activeAgents;
            }
        }

        /// <summary>
        /// Counts employees: each adds at most 1. For each channel only the first agent in the
        /// dictionary, reached with ElementAt(0), is checked for LoggedIn. For example, an employee
        /// whose first chat agent is logged out but whose first email agent is logged in adds 1.
        /// </summary>
        public int ActiveConcurrentMultimediaAgents
        {
            get
            {
                int activeAgents = 0;
                foreach (Employee employee in Employees.Values)
                {
                    if (employee.ChatAgents.Count > 0 || employee.EmailAgents.Count > 0 || employee.SMSAgents.Count > 0 || employee.OpenMediaAgents.Count > 0)
                    {
                        if (employee.ChatAgents.Count > 0 && employee.ChatAgents.Values.ElementAt(0).LoggedIn
                            || (employee.EmailAgents.Count > 0 && employee.EmailAgents.Values.ElementAt(0).LoggedIn)
                            || (employee.SMSAgents.Count > 0 && employee.SMSAgents.Values.ElementAt(0).LoggedIn)
                            || (employee.OpenMediaAgents.Count > 0 && employee.OpenMediaAgents.Values.ElementAt(0).LoggedIn))
                        {
                            activeAgents++;
                        }
                    }
                }

                return activeAgents;
            }
        }

        /// <summary>
        /// Reads License without a null check, so a license has to be loaded first. IsInitialized
        /// is set last, and RefreshActiveConcurrentVoiceAgents updates nothing until it is set.
        /// </summary>
        public void InitializeConcurrentAgentsData()
        {
            ConcurrentAgentData.ActiveVoiceAgentLogins = ActiveConcurrentVoiceAgents;
            ConcurrentAgentData.MaximumVoiceAgentLogins = License.TotalVoiceEmployeeLicenses;
            ConcurrentAgentData.ActiveMultimediaAgentLogins = ActiveConcurrentMultimediaAgents;
            ConcurrentAgentData.MaximumMultimediaAgentLogins = License.TotalMccEmployeeLicenses;
            ConcurrentAgentData.IsInitialized = true;
        }

        /// <summary>
        /// Raises a TooManyAgentsLoggedIn error for the employee to every handler added through
        /// RegisterStatsErrors. With no handlers, nothing happens.
        /// </summary>
        public void OnMultipleAgentLogin(Employee employee)
        {
            if (OnStatsError != null)
            {
                StatisticsErrorEventArgs eventArgs = new StatisticsErrorEventArgs(employee, StatisticsErrorTypes.TooManyAgentsLoggedIn);
                OnStatsError(this, eventArgs);
            }
        }

        public void OnQueueAuditStatsError()
        {
        }

        /// <summary>
        /// Used only with a resiliency license and at least one date. A single date makes a one-day
        /// range, and entries after the second are ignored. Each call builds and loads a new
        /// provider, replacing the previous one.
        /// </summary>
        public void SetReplayDates(DateTime[] dates)
        {
            if (License.IsLicensedForResiliency && dates != null && dates.Length > 0)
            {
                DateTime fromDate = dates[0];
                DateTime toDate = dates.Length == 1 ? fromDate : dates[1];
                NodeTimeDeltaProvider = new ReplayNodeTimeDeltaProvider();
                NodeTimeDeltaProvider.Load(fromDate, toDate);
            }
        }

        /// <summary>
        /// Passes the device key and time to the engine, and does nothing while no engine exists.
        /// </summary>
        public void PulseAdherenceEngine(Guid devicePkey, DateTime dateTime)
        {
            if (AdherenceEngine != null)
            {
                AdherenceEngine.Pulse(devicePkey, dateTime);
            }
        }

        /// <summary>
        /// Applies to voice agents that have a media server; other agents are left unchanged. One
        /// exception ends the loop for the remaining agents and is logged.
        /// </summary>
        public void SetDefaultAgentPresence()
        {
            try
            {
                foreach (Agent agent in Agents.Values)
                {
                    if (agent.MediaServer != null && agent is VoiceAgent)
                    {
                        // for export of file or central, we don't want to validate against the password, we just want
                        // to set the default login presence since we don't have any presence records to import
                        (agent as VoiceAgent).SetDefaultPresentEverywhere(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.ToString());
            }
        }
        
        public void SetContainer(Container container)
        {
            this.Container = container;
        }

        public bool IsContainedBy(Container container)
        {
            return this.Container == container;
        }

        /// <summary>
        /// Replaces any earlier delegate, because only one callback creator is kept.
        /// </summary>
        public void RegisterCallbackCreator(CreateCallbackHandler newDelegate)
        {
            this.mCallbackHandler = newDelegate;
        }

        public void RaiseGenerateCallback(BaseRecord callbackRecord)
        {
            if (mCallbackHandler != null)
            {
                this.mCallbackHandler(callbackRecord);
            }
            else
            {
                Logger.Log(Level.Error, "Cannot generate a callback request since a delegate to handle the task is not available.");
            }
        }

        /// <summary>
        /// Recomputes the full active count by scanning every employee rather than adjusting it by
        /// one. The agent parameter is used only for the log line. Nothing is updated before
        /// InitializeConcurrentAgentsData has run, and exceptions are logged rather than thrown.
        /// </summary>
        public void RefreshActiveConcurrentVoiceAgents(Agent agent)
        {
            try
            {
                if (ConcurrentAgentData != null && ConcurrentAgentData.IsInitialized)
                {
                    ConcurrentAgentData.ActiveVoiceAgentLogins = ActiveConcurrentVoiceAgents;
                    Logger.Log(this, Level.Info, "Agent: [ID: {0}, State: {1}, IsActive: {2}, IsHistorical: {3}], Action: [{4}], Active agents: [{5}], Maximum allowed: [{6}]",
                        agent.ID, agent.GetOverridingState(), agent.IsActive, agent.IsHistorical, agent.LoggedIn ? "LogIn" : "LogOut", ConcurrentAgentData.ActiveVoiceAgentLogins, ConcurrentAgentData.MaximumVoiceAgentLogins);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception caught in RefreshActiveConcurrentVoiceAgents. {0}", ex.Message);
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Reuses the pattern already stored under the key and adds a new one only when none
        /// exists. In both cases it is marked valid and loaded again, so calling this for an
        /// existing key refreshes that pattern.
        /// </summary>
        protected override DigitPattern AddDigitPattern(Guid pkey, string pattern)
        {
            DigitPattern digitPattern = GetDigitPattern(pkey);
            if (digitPattern == null)
            {
                digitPattern = new DigitPattern(pkey, pattern, this);
                m_Patterns.Add(pkey, digitPattern);
            }

            digitPattern.IsValid = true;
            digitPattern.Load();
            return digitPattern;
        }

        /// <inheritdoc />
        protected override void AddCarrierPlan(Guid pkey, string name)
        {
            CarrierPlan carrier = GetCarrierPlan(pkey);
            if (carrier == null)
            {
                carrier = new CarrierPlan(pkey, name, this);
                m_Carriers.Add(pkey, carrier);
            }

            carrier.IsValid = true;
            carrier.Load();
        }
        
        /// <summary>
        /// When no license has been set, it is fetched from the licensing service. An error
        /// response is logged, and any exception is ignored; in both cases License stays null and
        /// no subscriber plans are loaded.
        /// </summary>
        protected override void LoadSubscriberPlans()
        {
            if (License == null)
            {
                // If we don't get a License from the Enterprise license, try to create one from the
                // License management service.
                try
                {
                    var getLicenseInformationResponse = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest
                    {
                        IncludeAllocationInformation = true
                    });

                    if (getLicenseInformationResponse.HasErrors)
                    {
                        Logger.Log(Level.Error, "There was a problem getting the license information, all Extns are being set as not costed {0}", getLicenseInformationResponse.Error.Message);
                    }
                    else
                    {
                        this.License = getLicenseInformationResponse.License;
                    }
                }
                catch (Exception)
                {
                   /* do nothing */
                }
            }
            if (License != null)
            {
                // Load is mark and re-add: every plan is marked invalid, each row in the
                // configuration table re-marks or creates its plan, and RemoveAllCAItems then runs
                // on the dictionary. Plans missing from the table are the only ones left invalid.
                SetAllCATypesValid(m_SubscriberPlans.Values, false);

                //add all subscriber plans
                foreach (DSYourSite.tblConfig_CA_SubscriberPlanRow row in Global.YoursiteDS.tblConfig_CA_SubscriberPlan)
                {
                    AddSubscriberPlan(row.Pkey, row.Name);
                }

                //remove any invalid subscriber plans
                RemoveAllCAItems(m_SubscriberPlans);
            }
        }

        /// <summary>
        /// Called once per configuration row. An existing plan under the key is reused and
        /// reloaded, so repeated loads do not create duplicates.
        /// </summary>
        private void AddSubscriberPlan(Guid pkey, string name)
        {
            SubscriberPlan carrier = GetSubscriberPlan(pkey);
            if (carrier == null)
            {
                carrier = new SubscriberPlan(pkey, name, this);
                m_SubscriberPlans.Add(pkey, carrier);
            }

            carrier.IsValid = true;
            carrier.Load();
        }

        /// <summary>
        /// Builds the statistics device object for a configured device type and indexes it by key.
        /// The media server is looked up from the mediaServer string first. The Queue,
        /// VoiceExtension and DNIS branches read mediasrv.NodeType, so those devices have to name a
        /// media server that is known to this manager.
        /// </summary>
        protected override Device CreateDevice(DeviceTypes type, Guid pKey, string mediaServer, string iD, string name, Guid? site = null)
        {
            Device device = null;
            MediaServer mediasrv = GetMedia(mediaServer);
            switch (type) {
                case DeviceTypes.Trunk:
                    device = new VoiceTrunk(pKey, mediasrv, iD, name, this);
                    break;

                case DeviceTypes.TrunkGroup:
                    device = new VoiceTrunkGrp(pKey, mediasrv, iD, name, this);
                    break;

                // Every listener stored by RegisterAllAgentStateChangedEvents is attached here, so
                // agents created after registration report state changes too.
                case DeviceTypes.Agent:
                    device = Agent.CreateAgent(pKey, mediasrv, iD, name, this);
                    foreach (AgentStateChanged handler in globalStateListeners)
                    {
                        ((Agent)device).OnAgentStateChanged += handler;
                    }
                    break;

                case DeviceTypes.AgentGroup:
                    device = new StatisticsAgentGrp(pKey, mediasrv, iD, name, this);
                    break;

                case DeviceTypes.Employee:
                    device = new StatisticsEmployee(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.EmployeeGroup:
                    device = new EmployeeGrp(pKey, null, iD, name, this);
                    break;

                // The checks run in this order: MCC queue, ring group, offboard media (ConvQueue),
                // and otherwise VoiceQueue. Every result that is a Queue is flagged IsNew.
                case DeviceTypes.Queue:
                    if (IsMCCDevice(type, pKey, mediaServer))
                    {
                        device = new MCCQueue(pKey, mediasrv, iD, name, this);
                    } else if (IsRingGroup(type, pKey))
                    {
                        device = new RingGroup(pKey, mediasrv, iD, name, this);
                    } else if (mediasrv.NodeType.IsOffboardMedia())
                    {
                        device = new ConvQueue(pKey, mediasrv, iD, name, this);
                    } else
                    {
                        device = new VoiceQueue(pKey, mediasrv, iD, name, this);
                    }
                    if (device is Queue)
                    {
                        (device as Queue).IsNew = true;
                    }
                    break;

                case DeviceTypes.QueueGroup:
                    device = new StatisticsQueueGrp(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.VoiceExtension:
                    if (mediasrv.NodeType.IsOffboardMedia())
                    {
                        device = new ConvExtn(pKey, mediasrv, iD, name, this);
                    } else
                    {
                        device = new VoiceExtn(pKey, mediasrv, iD, name, this);
                    }
                    break;

                case DeviceTypes.AccountCode:
                    device = new VoiceAccCode(pKey, iD, name, this, site);
                    break;

                case DeviceTypes.ANI:
                    device = new VoiceANI(pKey, iD, name, this);
                    break;

                case DeviceTypes.DNIS:
                    if (mediasrv.NodeType.IsOffboardMedia())
                    {
                        device = new AgnDNIS(pKey, mediasrv, iD, name, this);
                    }
                    else
                    {
                        device = new VoiceDNIS(pKey, mediasrv, iD, name, this);
                    }
                    break;

                case DeviceTypes.MakeBusyReasonCode:
                    device = new MKBCode(pKey, iD, name, this, site);
                    break;

                // The mediaServer string becomes the server's ID. MCC is checked first, then
                // offboard media by key, and otherwise a VoiceMediaServer is built.
                case DeviceTypes.MediaServer:
                    if (IsMCCDevice(type, pKey, mediaServer))
                    {
                        device = new MCCMediaServer(pKey, mediaServer.ToString(), name, this);
                    }
                    else if (IsOffboardMedia(pKey))
                    {
                        device = new OffboardMediaServer(pKey, mediaServer.ToString(), name, this);
                    }
                    else
                    {
                        device = new VoiceMediaServer(pKey, mediaServer.ToString(), name, this);
                    }
                    break;

                case DeviceTypes.PhoneNumber:
                        device = new PhoneNumber(pKey, iD, name, this);
                    break;

                case DeviceTypes.Cluster:
                    device = new Cluster(pKey, iD, name, this);
                    break;

                case DeviceTypes.Subscriber:
                    device = new StatisticsSubscriber(pKey, null, iD, name, this);
                    break;

                case DeviceTypes.SubscriberGroup:
                    device = new SubscriberGrp(pKey, null, iD, name, this);
                    break;
                case DeviceTypes.DNDReasonCode:
                    device = new DNDCode(pKey, iD, name, this, site);
                    break;
                case DeviceTypes.HuntGroup:
                    device = new HuntGrp(pKey, mediasrv, iD, name, this);
                    break;
                case DeviceTypes.Workload:
                    device = new Workload(pKey, mediasrv, iD, name, this);
                    break;
                // These two types build no device and return null without a log line; only types
                // outside the switch are logged as unknown.
                case DeviceTypes.PredictiveRoutingCampaign:
                case DeviceTypes.ContactCenter:
                    break;
                default:
                    Logger.Log(Level.Verbose, "Unknown DeviceType: " + type.ToString());
                    break;
            }

            //add the device to the hashtable that contains all devices that are not "new",
            //this is the base for the templates to apply settings to "new" devices
            if (device != null && device.PKey != Guid.Empty)
            {
                // A device with an empty key is never indexed. When the index holds a different
                // object under the same key, that object is removed and the new one is added. For
                // example, recreating an agent with key K leaves only the new agent under K; the
                // same object passed again is left alone.
                Device d = GetDeviceByPkey(device.PKey);
                if (d != device)
                {
                    if (d != null)
                    {
                        //since the device in the HT is not the same as the device passed and the 
                        //HT has already a device for the Pkey, delete previous device to rid of 
                        //old device.
                        m_DeviceByPkey.Remove(device.PKey);
                    }

                    //add the device to the collection
                    m_DeviceByPkey.Add(device.PKey, device);
                }
            }
            return device;
        }

        /// <summary>
        /// Every value in the dictionary is cast to Device and flushed. The elapsed time is checked
        /// in finally, so a collection that took more than one second is logged even when a flush
        /// throws.
        /// </summary>
        protected void Flush(IDictionary devices)
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                foreach (var collection in devices.Values)
                {
                    ((Device)collection).Flush();
                }
            }
            finally
            {
                if (sw.ElapsedMilliseconds > 1000)
                {
                    Logger.Log(Level.Verbose, "StatisticsMgr::Flush() for {0} took {1}", devices.GetType(), sw.Elapsed);
                }
            }
        }

        /// <summary>
        /// audit for alarms on audit even if no new devices were created
        /// every AuditMissingDevicesIntervalMinutes
        /// </summary>
        public void AuditDevicesAlarm(MediaServer media)
        {
            // A single timestamp throttles all media servers, and only the media server passed in
            // is audited. For example, with a 5-minute interval, calls at 10:00, 10:03 and 10:06
            // audit at 10:00 and 10:06.
            if ((DateTime.Now - m_LastDevicesMissingAudit).TotalMinutes > StatisticGlobal.Settings.AuditMissingDevicesIntervalMinutes)
            {
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, "StatisticMgr - AuditDevicesAlarm - Triggering a timed audit of alarms");
                }
                // The timestamp is updated before the audit runs, so an audit that throws still
                // counts as done for this interval.
                m_LastDevicesMissingAudit = DateTime.Now;
                media.AuditDevicesAlarm(false);
            }
        }


        /// <summary>
        /// Steps for each analyzed record, in order: optional time adjustment, throttled alarm
        /// audit, time-keeper election, crediting the media server, voice trace, and dropping raw
        /// call-control data. A record with no media server is ignored completely.
        /// </summary>
        protected void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
            // work around for SA2.0
            if (args == null)
            {
                return;
            }
            MediaServer media = args.Record.Media;
            if (media == null)
            {
                return;
            }

            // The time is adjusted first so that crediting and tracing see the shifted time.
            // License is read without a null check here.
            if (License.IsLicensedForResiliency == true && NodeTimeDeltaProvider != null)
            {
                AdjustRecordTime(args.MediaServer, args.Record);
            }

            //audit for alarms on audit even if no new devices were created
            //every AuditMissingDevicesIntervalMinutes
            AuditDevicesAlarm(media);

            // A media server can become the time keeper through offboard or Exchange media, or
            // through an ACD record whose parser marks a PBX event with a valid time or a MiTAI
            // request event.
            if (media.NodeType.IsOffboardMedia() || media.NodeType.IsExchangeMedia() || (args.Record is IACDRecord && ((RecordHelper.GetParser(args.Record) as IACDFunctionCode).IsPBXEventWithValidTime || (RecordHelper.GetParser(args.Record) as IACDFunctionCode).IsMiTAIRequestEvent)))
            {
                CheckSetTimeKeeper(media);
            }

            // The media server credits its own devices from the record.
            media.CreditDevice(args.Record);

            // Informational SMDR records are credited but not added to the trace.
            if (!(RecordHelper.IsSMDR(args.Record) && RecordHelper.SMDRCast(args.Record).IsInformationalRecord))
            {
                m_VoiceTrace.AddRecord(media, args.Record);
            }

            // if VOAM attached, McACD, MiVBCact or CVP sent a call control event, don't store raw data in ACD node collections memory if EnableDataAnalytics is not enabled
            if (args.Record is IACDRecord)
            {
                var acdRecord = args.Record as IACDRecord;
                if (acdRecord.MiTaiCallControlEvent != null && Global.EnableDataAnalytics == false)
                {
                    // RawData is cleared only after the crediting and trace steps above, so they
                    // still see the raw data.
                    acdRecord.MiTaiCallControlEvent.RawData = null;
                }
            }
        }

        /// <summary>
        /// The time-keeping media is set only once: after a media server is chosen, later records
        /// never change it. VWM media and historical media are never chosen.
        /// </summary>
        public void CheckSetTimeKeeper(MediaServer media)
        {
            // we need to know if this media is historical, because if there is a sniffer, we don't want to set the time keeper media to something that is not a full feed (sniffer or VOAM), and 
            // we don't want it to be set from imported data, only real-time.  the problem is only when the agent status monitoring (node media type vs. ACD media type won't match for agent status monitoring)
            if (CallTracking.TimeKeepingMedia == null && media != null)
            {
                if (media.NodeType.IsVWMMedia() || media.IsHistorical)
                {
                    return;
                }
                // With a voice node present only Elderix media may keep time; without one, offboard
                // media and then Exchange media may.
                if (HasVoiceNode)
                {
                    // see if we have a voice node first, that takes precedence over a sniffer
                    if (media.NodeType == NodeTypes.Elderix)
                    {
                        CallTracking.TimeKeepingMedia = media;
                    }
                }
                else
                {
                    if (media.NodeType.IsOffboardMedia())
                    {
                        CallTracking.TimeKeepingMedia = media;
                    }
                    // consider setting an Exchange media as time keeping media only if there is no Offboard Media
                    else if (media.NodeType.IsExchangeMedia())
                    {
                        CallTracking.TimeKeepingMedia = media;
                    }
                }
            }
        }

        /// <summary>
        /// The DNIS device and the distinct queues named in the call's records are credited only
        /// when the call has a DNIS device. The call is traced either way. Exceptions are logged at
        /// Verbose level and not thrown.
        /// </summary>
        protected void OnCallAnalyzed(object sender, Call call)
        {
            try
            {
                if (call.DNISDevice != null)
                {
                    call.DNISDevice.CreditDevice(call);

                    foreach (Device device in GetSecondaryDevicesToCredit(call))
                    {
                        device.CreditDevice(call);
                    }
                }

                if (this.m_VoiceTrace != null)
                {
                    this.m_VoiceTrace.AddCall(call);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Verbose, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// The employee is found by key in m_DeviceByPkey. A key that resolves to no employee is
        /// ignored.
        /// </summary>
        void OnEmployeeAdherenceChanged(EmployeeAdherenceChangedEventArg e)
        {
            Employee employee = GetDeviceByPkey(e.EmployeeID) as Employee;
            if (employee != null)
            {
                employee.CreditEmployeeAdherenceChanged(e);
            }
        }

        /// <summary>
        /// The employee is credited before the stream write. A Removed operation deletes the stored
        /// record by event ID; any other operation inserts or updates it, with the event type
        /// narrowed to a byte.
        /// </summary>
        void OnActualTimeEventRecordChanged(ActualTimeEventRecordChangedEventArg e)
        {
            Employee employee = GetDeviceByPkey(e.EmployeeID) as Employee;
            if (employee != null)
            {
                employee.CreditActualEventAdherence(e);

                ActualTimeEventRecord record = e.Record;
                if (e.Operation == Realtime.AdherenceRecordsOperation.Removed)
                {
                    VoiceDeviceStatStream.DeleteActualTimeEventRecord(record.EventID);
                }
                else
                {
                    VoiceDeviceStatStream.InsertUpdateActualTimeEventRecord(record.EventID, (byte)record.EventType,
                        record.ActualStart, record.ActualEnd);
                }
            }
        }

        /// <summary>
        /// Same pattern as for actual-time events. The out-of-adherence duration is stored as
        /// Ticks, and a removal is keyed by event ID, employee ID and start time.
        /// </summary>
        void OnOutOfAdherenceRecordChanged(OutOfAdherenceRecordChangedEventArg e)
        {
            Employee employee = GetDeviceByPkey(e.Record.EmployeeID) as Employee;
            if (employee != null)
            {
                employee.CreditOutOfAdherence(e);

                OutOfAdherenceRecord record = e.Record;
                if (e.Operation == Realtime.AdherenceRecordsOperation.Removed)
                {
                    VoiceDeviceStatStream.DeleteOutOfAdherenceRecord(record.EventID, record.EmployeeID, record.StartTime);
                }
                else
                {
                    VoiceDeviceStatStream.InsertUpdateOutOfAdherenceRecord(record.EventID, (byte)record.EventType,
                        record.StartTime, record.EndTime, record.OutOfAdherence.Ticks,
                        record.ActualState, record.ReasonCode, record.EmployeeID);
                }
            }
        }

        /// <summary>
        /// This is not tied to an employee lookup, so the summary is written even when the employee
        /// is unknown. A total time of zero or less deletes the summary; anything larger inserts or
        /// updates it with its adherence percentage.
        /// </summary>
        void m_adherenceEngine_OutOfAdherenceSummaryChanged(OutOfAdherenceSummary summary)
        {
            if (summary.TotalTime <= TimeSpan.Zero)
            {
                VoiceDeviceStatStream.DeleteOutOfAdherenceSummary(summary.EventID);
            }
            else
            {
                VoiceDeviceStatStream.InsertUpdateOutOfAdherenceSummary(summary.EventID, summary.TotalTime.Ticks,
                    summary.AdherencePercentage);
            }
        }

        /// <summary>
        /// Four parties of every record are checked, and only statistics queues are kept, once
        /// each. For example, two records that both name queue Q as the called party give a list
        /// holding Q once. The foreach casts each item to ISMDRRecord, so any other item type
        /// throws, and OnCallAnalyzed catches and logs that.
        /// </summary>
        List<Device> GetSecondaryDevicesToCredit(Call call)
        {
            List<Device> secondaryDevicesToCredit = new List<Device>();
            foreach (ISMDRRecord record in call.RecordList)
            {
                AddDeviceToSecondaryDeviceList(record.DigitsDialedQueue, secondaryDevicesToCredit);                 
                AddDeviceToSecondaryDeviceList(record.CalledParty, secondaryDevicesToCredit);
                AddDeviceToSecondaryDeviceList(record.CallingParty, secondaryDevicesToCredit);
                AddDeviceToSecondaryDeviceList(record.ThirdParty, secondaryDevicesToCredit);
            }
            return secondaryDevicesToCredit;
        }

        private void AddDeviceToSecondaryDeviceList(Device device, List<Device> secondaryDevicesToCredit)
        {
            // The is-check also filters out null parties. Contains keeps the list free of
            // duplicates, so each queue is credited once per call.
            if (device is Statistics.Queues.StatisticsQueue && !secondaryDevicesToCredit.Contains(device))
            {                
                secondaryDevicesToCredit.Add(device);
            }
        }

        /// <summary>
        /// Every value is cast to Device. A value of any other type throws and stops the audit of
        /// the remaining devices.
        /// </summary>
        protected void AuditDevices(IDictionary ht)
        {
            foreach (var collection in ht.Values)
            {
                ((Device)collection).AuditDevice();
            }
        }

        /// <summary>
        /// Public so that callers can reset one collection; the parameterless ResetStats runs it
        /// over thirteen collections.
        /// </summary>
        public void ResetStats(IDictionary ht)
        {
            foreach (var collection in ht.Values)
            {
                ((Device)collection).ResetStats();
            }
        }

        /// <summary>
        /// Records that are neither ACD nor SMDR are left unchanged.
        /// </summary>
        protected void AdjustRecordTime(string mediaServerID, IRecord record)
        {
            if (RecordHelper.IsACD(record))
            {
                AdjustACDRecordTime(mediaServerID, record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                AdjustSMDRRecordTime(mediaServerID, RecordHelper.SMDRCast(record));
            }
        }

        /// <summary>
        /// The return statements inside try only end the search; the finally block applies the
        /// shift. A record is shifted only when its agent, or failing that its extension, has a
        /// secondary media server whose ID is the server that delivered the record. The delta is
        /// taken at the primary server's current ACD time.
        /// </summary>
        protected void AdjustACDRecordTime(string mediaServerID, IACDRecord record)
        {
            MediaServer primaryServer = null;
            MediaServer secondaryServer = null;

            try
            {
                Agent agent = record.Agent;
                if (agent != null && agent.SecondaryMediaServer != null && agent.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = agent.MediaServer;
                    secondaryServer = agent.SecondaryMediaServer;
                    return;
                }

                Extn extn = record.Extn;
                if (extn != null && extn.SecondaryMediaServer != null && extn.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = extn.MediaServer;
                    secondaryServer = extn.SecondaryMediaServer;
                    return;
                }
            }
            finally
            {
                // Both servers are set together or not at all, so a record with no matching device
                // is left unshifted.
                if (primaryServer != null && secondaryServer != null)
                {
                    // Adjust delta time by the time difference
                    TimeSpan delta = NodeTimeDeltaProvider.GetDelta(primaryServer.PKey, secondaryServer.PKey, ((IStatisticsMedia)primaryServer).ACDTime);
                    record.AdjustTime(delta);
                }
            }
        }

        /// <summary>
        /// Agents are checked before extensions, and within each kind the calling, called and third
        /// parties are checked in that order. The first match decides the server pair.
        /// </summary>
        protected void AdjustSMDRRecordTime(string mediaServerID, ISMDRRecord record)
        {
            MediaServer primaryServer = null;
            MediaServer secondaryServer = null;

            try
            {

                Agent agent = record.CallingAgent;
                if (agent != null && agent.SecondaryMediaServer != null && agent.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = agent.MediaServer;
                    secondaryServer = agent.SecondaryMediaServer;
                    return;
                }

                agent = record.CalledAgent;
                if (agent != null && agent.SecondaryMediaServer != null && agent.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = agent.MediaServer;
                    secondaryServer = agent.SecondaryMediaServer;
                    return;
                }

                agent = record.ThirdAgent;
                if (agent != null && agent.SecondaryMediaServer != null && agent.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = agent.MediaServer;
                    secondaryServer = agent.SecondaryMediaServer;
                    return;
                }

                Extn extn = record.CallingExtn;
                if (extn != null && extn.SecondaryMediaServer != null && extn.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = extn.MediaServer;
                    secondaryServer = extn.SecondaryMediaServer;
                    return;
                }

                extn = record.CalledExtn;
                if (extn != null && extn.SecondaryMediaServer != null && extn.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = extn.MediaServer;
                    secondaryServer = extn.SecondaryMediaServer;
                    return;
                }

                extn = record.ThirdExtn;
                if (extn != null && extn.SecondaryMediaServer != null && extn.SecondaryMediaServer.ID == mediaServerID)
                {
                    primaryServer = extn.MediaServer;
                    secondaryServer = extn.SecondaryMediaServer;
                }
            }
            finally
            {
                // The delta is looked up for midnight of the record's parsed date, not for its
                // exact time.
                if (primaryServer != null && secondaryServer != null)
                {
                    // Adjust delta time by the time difference
                    TimeSpan delta = NodeTimeDeltaProvider.GetDelta(primaryServer.PKey, secondaryServer.PKey, new DateTime(record.Parser.Year, record.Parser.Month, record.Parser.Day));
                    record.AdjustTime(delta);
                }
            }
        }

        /// <summary>
        /// Runs only with an Enterprise and at least one feature that needs life-cycle data. An
        /// existing CallInfoMgr is kept. Life-cycle trace flushing is turned on only for life-cycle
        /// reports or the historical life-cycle setting, not for conference processing or
        /// classification codes alone.
        /// </summary>
        private void CreateCallInfoMgrIfNeeded()
        {
            if (Enterprise == null) { return; }
            if (!ShouldEnableCallInfoMgr()) { return; }
            
            if (CallInfoManager == null)
            {
                CallInfoManager = new CallInfoMgr(this);
            }  

            if (Enterprise.IsLifeCycleReportsOn || StatisticGlobal.Settings.EnableLifeCycleHistorical)
            {
                VoiceDeviceStatStream.FlushLifeCycleTrace = true;
            }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Any one of the four conditions is enough: life-cycle reports, conference records in
        /// life-cycle, historical life-cycle, or classification codes.
        /// </summary>
        private bool ShouldEnableCallInfoMgr()
        {
            return Enterprise.IsLifeCycleReportsOn ||
                StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle ||
                StatisticGlobal.Settings.EnableLifeCycleHistorical ||
                ContainsClassificationCodes();
        }
        #endregion

        /// <summary>
        /// Tears down in this order: configuration proxy, adherence engine, CallInfoMgr reference,
        /// media server record events. Exceptions are caught and ignored, so Dispose does not
        /// throw, but a failing step skips the steps after it.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_config != null)
                {

                    m_config.RestoreStarted -= ConfigRestoreStarted;
                    m_config.Dispose();
                }
                if (AdherenceEngine != null)
                {
                    AdherenceEngine.Dispose();
                }
                this.CallInfoManager = null;
                UnregisterAllRecordsReceivedGlobalEvent();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A configuration restore disposes the engine and closes its open out-of-adherence
        /// records. A later Load can build a new engine, because AdherenceEngine is left null.
        /// </summary>
        private void ConfigRestoreStarted(object sender, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.RestoreStartedEventArgs e)
        {
            DisposeAdherenceEngine(closeOpenOutOfAdherenceRecords: true);
        }

        /// <summary>
        /// The handlers are detached after Dispose but before the reference is cleared, so
        /// UnsetOnAdherenceChanged still sees the engine and resets the flag. Nothing happens when
        /// there is no engine.
        /// </summary>
        private void DisposeAdherenceEngine(bool closeOpenOutOfAdherenceRecords)
        {
            if (AdherenceEngine != null)
            {
                AdherenceEngine.Dispose(closeOpenOutOfAdherenceRecords);
                UnsetOnAdherenceChanged();
                AdherenceEngine = null;
            }
        }
    }
}
