/*
 * Drives a replay of stored records: it collects the media known to an ObjectLinkerMgr, opens a
 * ReplayStreams over chosen days, and pulls records through it one at a time, either on the
 * caller's thread or on one background thread. Callers open media first, then register listeners,
 * then process, because opening runs Close, which unsubscribes every listener tracked in the
 * per-kind lists. Listener registration goes to the streams or to the StatisticMgr taken from the
 * linker, and each handler is also kept in a list so it can be removed later. The worker thread
 * field serves as the busy flag: most entry points throw while it is set, and the worker clears it
 * when it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Stream.ReplayStream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Replay
{
    /// <summary>
    /// Implements IReplayEvents; disposal runs Close and ignores any error it raises.
    /// </summary>
    public class Replay
        : IReplayEvents, IDisposable
    {
        #region Delegates

        /// <summary>
        /// Signature of the static AllRecordsReceivedGlobal event, which passes the Replay that
        /// finished so one handler can serve many instances.
        /// </summary>
        public delegate void AllRecordsReceivedDelegate(Replay instance);


        #endregion

        #region Public Event Handlers

        /// <summary>
        /// Raised from the worker thread when a background run ends, whether it finished, failed or
        /// was aborted, carrying the last return code from the streams.
        /// </summary>
        public event ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted;

        /// <summary>
        /// Raised after each full pass over the streams; Init subscribes the linker's call
        /// sequencer to it. With SMDR pre-linking on, ProcessAllRecords raises it twice.
        /// </summary>
        public event AllRecordsReceivedEvent OnAllRecordsReceived;

        #endregion

        protected DSYourSite m_Yoursite;
        protected ReplayStreams streams;
        protected ObjectLinkerMgr m_ObjectLinker;
        protected StatisticMgr m_StatisticMgr;

        /// <summary>
        /// Non-null only while a background run is in progress; IsProcessingRecords reads it and
        /// ThreadProcessAllRecords resets it to null in its finally block.
        /// </summary>
        protected Thread m_ProcessingThread;

        /// <summary>
        /// Shared by every instance; raised only by ProcessAllRecords after its final pass, not by
        /// the background run.
        /// </summary>
        static public event AllRecordsReceivedDelegate AllRecordsReceivedGlobal;
        /// <summary>
        /// Optional handler that OpenSelectMedia attaches to the streams after each open, so it
        /// survives the listener clearing done by Close.
        /// </summary>
        private RecordReceived m_RecordReceived;
        /// <summary>
        /// These lists record each distinct handler handed to a Listen method so the matching Clear
        /// method can unsubscribe it; a handler passed twice is listed once.
        /// </summary>
        private List<RecordReceived> m_ParsedEventDelegates;
        private List<RecordAnalyzed> m_AnalyzedEventDelegates;
        private List<AgentStateChanged> m_AgentStateChangedEventDelegates;
        private List<QueueStateChanged> m_QueueStateChangedEventDelegates;
        /// <summary>
        /// Holds AgentStateChanged handlers, but they are registered through the employee-voice
        /// methods of StatisticMgr, not the agent-state ones.
        /// </summary>
        private List<AgentStateChanged> m_EmployeeVoiceStateChangedEventDelegates;
        private List<ReplayCurrentStreamTime> m_CurrentStreamTimeEventDelegates;
        private List<AgentByPeriodChanged> m_AgentByPeriodChangedEventDelegates;

        #region Constructors

        /// <summary>
        /// Uses an existing linker; correctRecordSequence goes straight to the ReplayStreams built
        /// in Init.
        /// </summary>
        public Replay(ObjectLinkerMgr objectLinkerMgr, bool correctRecordSequence)
        {
            Init(objectLinkerMgr, correctRecordSequence);
        }

        /// <summary>
        /// Same as above with record sequence correction on.
        /// </summary>
        public Replay(ObjectLinkerMgr objectLinkerMgr)
            : this(objectLinkerMgr, true)
        {
        }

        /// <summary>
        /// Publishes the site data to Global.YoursiteDS, then builds a new linker. The linker's
        /// second argument is the negation of the LinkRecordsWithCallSequencer setting, so turning
        /// that setting on passes false.
        /// </summary>
        public Replay(DSYourSite yourSite, bool correctRecordSequence, bool analyseRecords)
        {
            Global.YoursiteDS = yourSite;
            ObjectLinkerMgr objectLinker = new ObjectLinkerMgr(
                analyseRecords, !StatisticGlobal.Settings.LinkRecordsWithCallSequencer);
            Init(objectLinker, correctRecordSequence);
        }

        public Replay(DSYourSite yourSite, bool correctRecordSequence)
            : this(yourSite, correctRecordSequence, true)
        {
        }

        /// <summary>
        /// Defaults: sequence correction on and record analysis on.
        /// </summary>
        public Replay(DSYourSite yourSite)
            : this(yourSite, true, true)
        {
        }

        #endregion

        #region Public Properties


        public ObjectLinkerMgr ObjectLinker
        {
            get
            {
                return m_ObjectLinker;
            }
        }

        /// <summary>
        /// Replaced only in Init; Close and Reset act on this same object, so handlers stay
        /// attached to it across opens unless cleared.
        /// </summary>
        public ReplayStreams Streams
        {
            get
            {
                return streams;
            }
        }

        /// <summary>
        /// Delegates to the streams; ProcessAllRecords makes the same call between its two SMDR
        /// passes.
        /// </summary>
        public void Reset()
        {
            streams.Reset();
        }


        /// <summary>
        /// Dictionary of all Media Servers.  
        /// </summary>
        /// <value>Key = Media.PKey, Value = IReplayMedia</value>
        public Dictionary<Guid, IReplayMedia> MediaServers
        {
            get { return m_ObjectLinker.Medias; }
        }

        /// <summary>
        /// True from BeginProcessingRecords until the worker's finally block runs, including after
        /// an abort.
        /// </summary>
        public bool IsProcessingRecords
        {
            get
            {
                return m_ProcessingThread != null;
            }
        }

        /// <summary>
        /// Statistic Manager which holds all statistic objects.
        /// </summary>
        /// <value>StatisticMgr</value>
        public StatisticMgr StatisticManager
        {
            get
            {
                return m_StatisticMgr;
            }
        }

        /// <summary>
        /// Read and written straight through to the linker.
        /// </summary>
        public bool UseCosting
        {
            get
            {
                return m_ObjectLinker.UseCosting;
            }
            set
            {
                m_ObjectLinker.UseCosting = value;
            }
        }

        public bool RealtimeEnabled
        {
            get { return m_ObjectLinker.RealtimeEnabled; }
        }

        /// <summary>
        /// Setting this does not touch the streams at once; it is attached on the next
        /// OpenSelectMedia call.
        /// </summary>
        public RecordReceived RecordReceivedDelegate
        {
            get
            {
                return m_RecordReceived;
            }
            set
            {
                m_RecordReceived = value;
            }
        }

        public int TotalRecords
        {
            get { return (int)streams.TotalRecords; }
        }

        public ICallSequencer GetCallSequencer
        {
            get { return m_ObjectLinker.CallSequencer; }
        }

        public void LoadMedias(Guid[] mediaIDs)
        {
            m_ObjectLinker.Load(mediaIDs);
        }

        #endregion

        #region Open and Select

        /// <summary>
        /// Opens the media stream type for the given days; see the overload below.
        /// </summary>
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime[] dates)
        {
            return OpenSelectMedia(mediaIDs, dates, StreamTypes.Media);
        }

        /// <summary>
        /// Method to open selected mediaIDs and getcorresponding records for those dates.
        /// </summary>
        /// <param name="mediaIDs">Null if you want to open all Media Servers.</param>
        /// <param name="dates"></param>
        /// <returns></returns>
        public bool OpenSelectMedia(
            Guid[] mediaIDs,
            DateTime[] dates,
            StreamTypes streamType)
        {
            // Reopening while the worker reads the streams would close them under it, so this is
            // refused.
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'OpenSelectMedia' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                // Closes any previous run first. This also removes every listener tracked in the
                // lists, so Listen methods must be called after opening, not before.
                Close();

                // Null becomes an empty list, which LoadStream treats as every media.
                List<Guid> mediaIDList = new List<Guid>();
                if (mediaIDs != null)
                {
                    mediaIDList = mediaIDs.ToList<Guid>();
                }

                
                if (LoadStream(mediaIDList))
                {
                    if (streamType == StreamTypes.Media)
                    {
                        // The media type uses the single-argument Open; other types pass the type
                        // through.
                        retVal = streams.Open(dates);
                    }
                    else
                    {
                        retVal = streams.Open(dates, streamType);
                    }

                    if (!retVal)
                    {
                        // A false result from Open becomes ReplayNoDataException, which the outer
                        // catch logs and rethrows, so this overload returns true or throws.
                        throw new ReplayNoDataException(dates);
                    }

                    if (RecordReceivedDelegate != null)
                    {
                        // Removing before adding keeps the handler from being subscribed twice
                        // when the same streams object already holds it from an earlier open.
                        streams.OnRecordReceived -= RecordReceivedDelegate;
                        streams.OnRecordReceived += RecordReceivedDelegate;
                    }

                    Level level = Level.Debug;
                    if (Logger.ShouldLog(level))
                    {
                        Logger.Log(level, "Open Select Media");
                    }

                    // Links every loaded media to the streams before the state machines are
                    // positioned in time.
                    m_ObjectLinker.SyncAllMediasOnStream(streams);

                    try
                    {
                        // The first entry fixes the start: state machines are set to midnight of
                        // that day. An empty array throws here; that error, like any from the two
                        // calls below, is only logged, and the open still counts as successful.
                        DateTime date = (DateTime)dates.GetValue(0);
                        m_ObjectLinker.SetTimeOnAllStateMachines(new DateTime(date.Year, date.Month, date.Day, 0, 0, 0));
                        m_ObjectLinker.SetReplayDates(dates);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // Rethrown after logging; the bare throw keeps the original stack trace.
                throw;
            }
            return retVal;
        }


        /// <summary>
        /// Method to open selected mediaIDs and getcorresponding records for those dates.
        /// </summary>
        /// <param name="mediaIDs">Null if you want to open all Media Servers.</param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool OpenSelectMedia(Guid[] mediaIDs, DateTime start, DateTime end)
        {
            return OpenSelectMedia(mediaIDs, start, end, StreamTypes.Media);
        }


        /// <summary>
        /// Method to open selected mediaIDs and getcorresponding records for those dates.
        /// </summary>
        /// <param name="mediaIDs">Null if you want to open all Media Servers.</param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool OpenSelectMedia(
            Guid[] mediaIDs,
            DateTime start,
            DateTime end,
            StreamTypes streamType)
        {
            // A reversed range is logged and reported as false rather than thrown.
            if (start > end)
            {
                Logger.Log(Level.Error, "Start Date: {0} > End Date: {1}", start, end);
                return false;
            }

            TimeSpan ts = (TimeSpan)(end - start);
            // TotalDays is truncated, then one is added for the start day itself. Example: end 2
            // days 6 hours after start gives TotalDays 2.25, cast to 2, so 3 entries. Equal start
            // and end gives one entry.
            DateTime[] dates = new DateTime[(int)ts.TotalDays + 1];

            for (int i = 0; i < dates.Length; i++)
            {
                // Entries are start, start plus 1 day, start plus 2 days and so on, each keeping
                // the time of day of start.
                dates[i] = start + new TimeSpan(i, 0, 0, 0);
            }

            return OpenSelectMedia(mediaIDs, dates, streamType);
        }

        /// <summary>
        /// Null media IDs select every media known to the linker, across every day from start to
        /// end.
        /// </summary>
        public bool OpenAllVoiceMedia(DateTime start, DateTime end)
        {
            return OpenSelectMedia(null, start, end);
        }

        #endregion

        #region Listen


        /// <summary>
        /// Subscribes directly on the current streams, so it must follow OpenSelectMedia; the
        /// handler is subscribed again on each call even when already listed.
        /// </summary>
        public bool ListenOnParsedEvents(RecordReceived onRecordReceived)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnParsedEvents' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                streams.OnRecordReceived += onRecordReceived;
                if (!m_ParsedEventDelegates.Contains(onRecordReceived))
                {
                    m_ParsedEventDelegates.Add(onRecordReceived);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }

        /// <summary>
        /// Forwarded to the linker and its result returned; unlike the other Listen methods it does
        /// not check IsProcessingRecords, and it returns false when there is no linker.
        /// </summary>
        public bool ListenOnAnalyzedEvents(RecordAnalyzed onRecordAnalyzed)
        {
            bool retVal = false;
            if (m_ObjectLinker != null)
            {
                retVal = m_ObjectLinker.ListenOnAnalyzedEvents(onRecordAnalyzed);
                if (!m_AnalyzedEventDelegates.Contains(onRecordAnalyzed))
                {
                    m_AnalyzedEventDelegates.Add(onRecordAnalyzed);
                }
            }
            return retVal;

        }

        public bool ListenOnAgentStateChangedEvents(AgentStateChanged OnAgentStateChanged)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnEmployeeVoiceStateChangedEvents' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                // Registration goes to the StatisticMgr taken from the linker, not to the streams;
                // the list keeps the handler for ClearAgentStateChangedEventDelegates.
                m_StatisticMgr.RegisterAllAgentStateChangedEvents(OnAgentStateChanged);
                if (!m_AgentStateChangedEventDelegates.Contains(OnAgentStateChanged))
                {
                    m_AgentStateChangedEventDelegates.Add(OnAgentStateChanged);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }

        public bool ListenOnQueueStateChangedEvents(QueueStateChanged OnQueueStateChanged)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnQueueStateChangedEvents' while processing records asynchronously!");
            }

            try
            {
                m_StatisticMgr.RegisterAllQueueStateChangedEvents(OnQueueStateChanged);
                if (!m_QueueStateChangedEventDelegates.Contains(OnQueueStateChanged))
                {
                    m_QueueStateChangedEventDelegates.Add(OnQueueStateChanged);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw;
            }

            // Returns true on every path that does not throw.
            return true;
        }

        public bool ListenOnEmployeeVoiceStateChangedEvents(
            AgentStateChanged OnEmployeeVoiceStateChanged)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnEmployeeVoiceStateChangedEvents' while processing records asynchronously!");
            }
            bool retVal = false;
            try
            {
                m_StatisticMgr.RegisterAllEmployeeVoiceStateChangedEvents(OnEmployeeVoiceStateChanged);
                if (!m_EmployeeVoiceStateChangedEventDelegates.Contains(OnEmployeeVoiceStateChanged))
                {
                    m_EmployeeVoiceStateChangedEventDelegates.Add(OnEmployeeVoiceStateChanged);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern as the other StatisticMgr registrations: busy check, register, then record
        /// the handler once.
        /// </summary>
        public bool ListenOnAgentByPeriodChangedEvents(
            AgentByPeriodChanged OnAgentByPeriodChanged)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnAgentByPeriodChangedEvents' while processing records asynchronously!");
            }
            bool retVal = false;
            try
            {
                m_StatisticMgr.RegisterAllAgentByPeriodChangedEvents(OnAgentByPeriodChanged);
                if (!m_AgentByPeriodChangedEventDelegates.Contains(OnAgentByPeriodChanged))
                {
                    m_AgentByPeriodChangedEventDelegates.Add(OnAgentByPeriodChanged);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }
        /// <summary>
        /// intervalNotificationSecs = -1 indicates a notification for every record processed.
        /// </summary>
        /// <param name="intervalNotificationSecs"></param>
        /// <param name="OnReplayCurrentStreamTime"></param>
        /// <returns></returns>
        public bool ListenOnCurrentStreamTimeEvents(
            int intervalNotificationSecs,
            ReplayCurrentStreamTime OnReplayCurrentStreamTime)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnCurrentStreamTimeEvents' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                // The interval is one value on the streams, so the last call sets it for all
                // listeners; per the summary, -1 means a notification per record.
                streams.CurrentStreamTimeNotificationIntervalSecs = intervalNotificationSecs;
                streams.OnReplayCurrentStreamTime += OnReplayCurrentStreamTime;
                if (!m_CurrentStreamTimeEventDelegates.Contains(OnReplayCurrentStreamTime))
                {
                    m_CurrentStreamTimeEventDelegates.Add(OnReplayCurrentStreamTime);
                }

                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }

        public bool ListenOnPulse(ReplayPulse OnReplayPulse)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ListenOnCurrentStreamTimeEvents' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                // Pulse handlers are not kept in any list, so Close and ClearAllEventDelegates
                // leave them subscribed on this streams object.
                streams.OnReplayPulse += OnReplayPulse;
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw e;
            }
            return retVal;
        }
        #endregion

        #region Process

        /// <summary>
        /// Stops a background run, closes the streams and drops all tracked listeners. The thread
        /// is stopped before the streams it reads are closed.
        /// </summary>
        public void Close()
        {
            // Captured before cancelling because the worker's finally block sets the field to
            // null, possibly before the join below.
            Thread processingThread = m_ProcessingThread;
            if (IsProcessingRecords)
            {
                CancelProcessingOfRecords();
                // The join is skipped when Close runs on the worker itself, such as from a record
                // handler, since a thread cannot wait for itself to end.
                if (processingThread != null && processingThread != Thread.CurrentThread)
                {
                    processingThread.Join();
                }
            }
            if (Streams != null )
            {
                Streams.Close();
            }
            ClearAllEventDelegates();
        }


        /// <summary>
        /// Advances by one record in stream order on the caller's thread and returns the streams'
        /// code; callers loop until it is no longer NotFinished.
        /// </summary>
        public ProcessNextRecordRetCodes ProcessNextRecord()
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ProcessNextRecord' while processing records asynchronously!");
            }

            ProcessNextRecordRetCodes retVal = ProcessNextRecordRetCodes.FinishedProcessingAllRecords;

            try
            {
                retVal = streams.ProcessNextRecordInOrder();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Will process remaining records synchonously.
        /// it will block
        /// </summary>
        public void ProcessAllRecords()
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'ProcessAllRecords' while processing records asynchronously!");
            }

            try
            {
                // With SMDR pre-linking on, the records are read twice: a first pass fills the
                // SMDR reorder buffer in Prelink mode, the streams are rewound, and the buffer
                // switches to UseMap for the pass below.
                bool isSmdr = StatisticGlobal.Settings.EnableSMDRPreLinking;

                if (isSmdr)
                {
                    SMDRReorderBuffer.BufferMode = ReorderBufferMode.Prelink;

                    while (streams.ProcessNextRecordInOrder() == ProcessNextRecordRetCodes.NotFinished)
                    {
                    }

                    // The first pass also ends with OnAllRecordsReceived, so subscribers such as
                    // the call sequencer see it once per pass.
                    if (OnAllRecordsReceived != null)
                    {
                        OnAllRecordsReceived();
                    }

                    streams.Reset();
                    SMDRReorderBuffer.BufferMode = ReorderBufferMode.UseMap;
                }


                // Each call returns NotFinished until the streams are exhausted; all work happens
                // inside the call, so the loop body is empty.
                while (streams.ProcessNextRecordInOrder() == ProcessNextRecordRetCodes.NotFinished)
                {
                }
                if (OnAllRecordsReceived != null)
                {
                    OnAllRecordsReceived();
                }

                // Instance subscribers are told first, then the static event once.
                OnAllRecordsReceivedGlobal();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw;
            }
        }

        private void OnAllRecordsReceivedGlobal()
        {
            if ( AllRecordsReceivedGlobal != null )
            {
                AllRecordsReceivedGlobal(this);
            }
            
        }

        /// <summary>
        /// Starts ThreadProcessAllRecords on a new thread and returns at once; results arrive
        /// through events, and OnReplayRecordProcessingCompleted marks the end.
        /// </summary>
        public bool BeginProcessingRecords()
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'BeginProcessingRecords' while processing records asynchronously!");
            }

            try
            {
                // Assigned before Start, so IsProcessingRecords is already true when this method
                // returns and the guarded methods start throwing.
                m_ProcessingThread = new Thread(new ThreadStart(ThreadProcessAllRecords));
                m_ProcessingThread.Name = "Replay Record Processor";
                m_ProcessingThread.Start();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw;
            }

            return true;
        }

        public bool BeginProcessingRecords(string processToThisRecord)
        {
            if (IsProcessingRecords)
            {
                throw new Exception("Error calling 'BeginProcessingRecords' while processing records asynchronously!");
            }

            bool retVal = false;
            try
            {
                // The stop record is set on the streams before the thread starts, so the worker
                // sees it from the first record.
                streams.ReplayToThisRecord = processToThisRecord;
                retVal = BeginProcessingRecords();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Aborts the worker; the abort exception is caught and logged by ThreadProcessAllRecords,
        /// whose finally block then clears the thread field and raises the completion event. Errors
        /// from Abort itself are only logged.
        /// </summary>
        public void CancelProcessingOfRecords()
        {
            try
            {
                if (m_ProcessingThread != null)
                {
                    m_ProcessingThread.Abort();
                }

            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }

        }

        #endregion

        /// <summary>
        /// Removes every handler recorded by the Listen methods from the streams or StatisticMgr
        /// and empties the lists; Close calls it.
        /// </summary>
        public void ClearAllEventDelegates()
        {
            ClearParsedEventDelegates();
            ClearAnalyzedEventDelegates();
            ClearAgentStateChangedEventDelegates();
            ClearQueueStateChangedEventDelegates();
            ClearEmployeeVoiceStateChangedEventDelegates();
            ClearCurrentStreamTimeEventDelegates();
            ClearAgentByPeriodChangedEventDelegates();
        }

        public void ClearParsedEventDelegates()
        {
            try
            {
                foreach (RecordReceived inst in m_ParsedEventDelegates)
                {
                    streams.OnRecordReceived -= inst;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            // Cleared outside the try, so the list is emptied even if unsubscribing threw part
            // way.
            m_ParsedEventDelegates.Clear();
        }

        public void ClearAnalyzedEventDelegates()
        {
        }

        public void ClearAgentStateChangedEventDelegates()
        {
            try
            {
                StatisticMgr statisticManager = this.StatisticManager;
                // A null manager skips deregistration, but the list is still emptied below.
                if (statisticManager != null)
                {
                    foreach (AgentStateChanged inst in m_AgentStateChangedEventDelegates)
                    {
                        statisticManager.DeregisterAllAgentStateChangedEvents(inst);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_AgentStateChangedEventDelegates.Clear();
        }

        public void ClearQueueStateChangedEventDelegates()
        {
            try
            {
                StatisticMgr statisticManager = this.StatisticManager;
                if (statisticManager != null)
                {
                    foreach (QueueStateChanged inst in m_QueueStateChangedEventDelegates)
                    {
                        statisticManager.DeregisterAllQueueStateChangedEvents(inst);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_QueueStateChangedEventDelegates.Clear();
        }

        public void ClearEmployeeVoiceStateChangedEventDelegates()
        {
            try
            {
                StatisticMgr statisticManager = this.StatisticManager;
                if (statisticManager != null)
                {
                    foreach (AgentStateChanged inst in m_EmployeeVoiceStateChangedEventDelegates)
                    {
                        statisticManager.DeregisterAllEmployeeVoiceStateChangedEvents(inst);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_EmployeeVoiceStateChangedEventDelegates.Clear();
        }

        public void ClearCurrentStreamTimeEventDelegates()
        {
            try
            {
                foreach (ReplayCurrentStreamTime inst in m_CurrentStreamTimeEventDelegates)
                {
                    streams.OnReplayCurrentStreamTime -= inst;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_CurrentStreamTimeEventDelegates.Clear();
        }

        public void ClearAgentByPeriodChangedEventDelegates()
        {
            try
            {
                StatisticMgr statisticManager = this.StatisticManager;
                if (statisticManager != null)
                {
                    foreach (AgentByPeriodChanged inst in m_AgentByPeriodChangedEventDelegates)
                    {
                        statisticManager.DeregisterAllAgentByPeriodChangedEvents(inst);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }
            m_AgentByPeriodChangedEventDelegates.Clear();
        }

        /// <summary>
        /// Subscribes the sequencer's OnAllRecordsReceived; Init calls it with the linker's
        /// sequencer, so every Replay notifies that sequencer at the end of each pass. Each further
        /// call adds another subscription.
        /// </summary>
        public void ListenOnAllRecordsReceived(ICallSequencer callSequencer)
        {
            OnAllRecordsReceived +=
                new AllRecordsReceivedEvent(callSequencer.OnAllRecordsReceived);
        }


        /// <summary>
        /// The linker supplies the site data and the StatisticMgr used by the Listen methods; the
        /// streams and lists must exist before any Open or Listen call.
        /// </summary>
        protected void Init(
            ObjectLinkerMgr objectLinker,
            bool correctRecordSequence)
        {
            m_ObjectLinker = objectLinker;
            m_Yoursite = objectLinker.Yoursite;
            m_StatisticMgr = m_ObjectLinker.StatisticManager;
            streams = new ReplayStreams(correctRecordSequence);

            m_ParsedEventDelegates = new List<RecordReceived>();
            m_AnalyzedEventDelegates = new List<RecordAnalyzed>();
            m_AgentStateChangedEventDelegates = new List<AgentStateChanged>();
            m_QueueStateChangedEventDelegates = new List<QueueStateChanged>();
            m_EmployeeVoiceStateChangedEventDelegates = new List<AgentStateChanged>();
            m_CurrentStreamTimeEventDelegates = new List<ReplayCurrentStreamTime>();
            m_AgentByPeriodChangedEventDelegates = new List<AgentByPeriodChanged>();
            this.ListenOnAllRecordsReceived(m_ObjectLinker.CallSequencer);
        }

        protected void CloseStream()
        {
            streams.Close();
        }

        /// <summary>
        /// If empty open all media servers.
        /// </summary>
        protected bool LoadStream(List<Guid> mediaIDs)
        {
            // Adds one stream node per matching media, passing its ID, type and both parsers. An
            // empty list matches every media; IDs unknown to the linker are ignored. The result is
            // true in every case.
            CloseStream();
            foreach (IReplayMedia imedia in m_ObjectLinker.Medias.Values)
            {
                if (mediaIDs.Count == 0
                    || mediaIDs.Contains(imedia.PKey))
                {
                    streams.AddNode(
                        imedia.MediaID,
                        imedia.MediaType,
                        imedia.SecondaryParser,
                        imedia.PrimaryParser);
                }
            }
            return true;
        }

        /// <summary>
        /// Worker body: a single pass with no SMDR pre-link pass and no AllRecordsReceivedGlobal
        /// event, unlike ProcessAllRecords.
        /// </summary>
        protected void ThreadProcessAllRecords()
        {
            // Starts at FinishedProcessingAllRecords so the completion event carries that code if
            // the first call throws; otherwise it holds the last code returned.
            ProcessNextRecordRetCodes processNextRecordRetCode = ProcessNextRecordRetCodes.FinishedProcessingAllRecords;
            try
            {
                do
                {
                    processNextRecordRetCode = streams.ProcessNextRecordInOrder();
                }
                while (processNextRecordRetCode == ProcessNextRecordRetCodes.NotFinished);

                if (OnAllRecordsReceived != null)
                {
                    OnAllRecordsReceived();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                // The error is not rethrown, since nothing above the worker thread would catch it;
                // the finally block still reports completion.
            }
            finally
            {
                // Cleared before the completion event fires, so a handler can start another run or
                // open new media without hitting the busy checks.
                m_ProcessingThread = null;
                if (OnReplayRecordProcessingCompleted != null)
                {
                    OnReplayRecordProcessingCompleted(
                        this,
                        new ReplayProcessingCompleted(processNextRecordRetCode));
                }
            }
        }
        /// <summary>
        /// Runs Close and swallows any exception it raises.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }

        }
    }
}
