/*
 * Replays recorded SMDR and ACD call records for chosen voice nodes and dates as if they were
 * live, re-dating each record to today and raising it through events at an adjustable speed. Init
 * opens the media through a Replay object and starts asynchronous parsing. OnReplayRecordReceived
 * collects the successfully parsed records for the mapped nodes, and OnReplayProcessingComplete
 * moves the state to Ready and sets the load signal. Play then runs Execute on the calling thread,
 * which walks the collected records against a simulated clock once per repetition. Meanwhile Pause
 * and Stop, called from other threads, change the shared execution state that the loop polls. The
 * execution state has its own lock, while the playback position and the multiplier sit behind a
 * reader-writer lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlClient;
using System.Threading;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis
{
    public class RealTimeSimulator
    {
        /// <summary>
        /// Minimum wall-clock gap between the refresh records that FireRecord inserts during
        /// playback; Execute also subtracts it from now at the start of each iteration so that the
        /// first ACD record triggers a refresh straight away.
        /// </summary>
        private static TimeSpan FiveSeconds = TimeSpan.FromSeconds(5.0);

        /// <summary>
        /// Pause, Stop, Play and Execute compare states with &gt;= and &lt;, so the member order
        /// matters: Paused &lt; Playing &lt; CatchingUp, and Ready sits below Stopped; reordering
        /// the members changes which calls take effect.
        /// </summary>
        public enum ExecutionState
        {
            Invalid = -1,
            Initializing,
            Ready,
            Stopped,
            Paused,
            Playing,
            CatchingUp
        }

        /// <summary>
        /// Upper bound enforced by the Multiplier setter: at 40, one real second advances the
        /// simulated clock by up to 40 seconds.
        /// </summary>
        public const double MaxMultiplier = 40.0;
        protected const int SecondsInDay = 24 * 60 * 60;
        /// <summary>
        /// The SMDR date is the five characters starting at index 1 of the raw record; FireRecord
        /// replaces them with "MM/dd", which is also five characters, so the rest of the record
        /// keeps its positions.
        /// </summary>
        protected const int SmdrDateOffset = 1;
        protected const int SmdrDateLength = 5;
        /// <summary>
        /// The ACD date is the eight characters starting at index 9, replaced with "yyyyMMdd" of
        /// the simulation date for date events only.
        /// </summary>
        protected const int AcdDateOffset = 1 + 8;
        protected const int AcdDateLength = 8;

        protected Replay.Replay m_replay;
        protected IReplayEvents m_replayEvents;
        /// <summary>
        /// Maps each replayed node's Guid to the numeric node ID parsed from its MediaID (0 when
        /// parsing fails); the values filter incoming records and are the targets of the initial
        /// refresh records.
        /// </summary>
        protected Dictionary<Guid, int> m_replayNodes;
        /// <summary>
        /// Only the first entry is read during playback, as the day used to decide which agents
        /// were logged in.
        /// </summary>
        protected DateTime[] m_replayDates;
        /// <summary>
        /// Filled by the parser callback in arrival order; the start and end index searches and the
        /// playback loop in Execute treat it as ordered by time of day in seconds.
        /// </summary>
        protected List<ParserEventArgs> m_recordCollection;
        /// <summary>
        /// Simulated seconds since midnight, written by Execute under the writer lock and read by
        /// ElapsedPlaybackTime.
        /// </summary>
        protected double m_elapsedPlaybackTime;
        protected TimeSpan m_StopTime;
        /// <summary>
        /// Set to the collected total when loading completes, then to endIndex + 1 at the start of
        /// each iteration.
        /// </summary>
        protected int m_recordCount;
        /// <summary>
        /// Advanced by Interlocked.Increment for each record fired, so it can be read from other
        /// threads without the locks.
        /// </summary>
        protected int m_currentRecord;
        protected int m_currentIteration;
        protected double m_multiplier = 1.0;
        private ReaderWriterLock m_simulationLock;
        protected ExecutionState m_executionState = ExecutionState.Invalid;
        protected object m_executionStateLock;
        /// <summary>
        /// Wakes a paused Execute loop; Play sets it on resume, and Stop sets it when the state is
        /// Paused.
        /// </summary>
        protected AutoResetEvent m_executionSignal = new AutoResetEvent(false);
        protected object m_recordQueueLock;
        /// <summary>
        /// Reset by Init and set either when loading completes or when Init fails, so a Play or
        /// Execute waiting for the load is released in both cases.
        /// </summary>
        protected AutoResetEvent m_recordLoadSignal = new AutoResetEvent(false);

        /// <summary>
        /// Wall-clock time of the last refresh record sent from FireRecord.
        /// </summary>
        protected DateTime m_dtLastRefresh;
        protected delegate void ExecutionCallback(int reps);
        
        /// <summary>
        /// Logout records for agents logged in at the end of the range, rebuilt by each Execute and
        /// sent at the start of every iteration.
        /// </summary>
        private List<LoggedInAgentInfo> m_agentLogoutRecordCollection;

        #region Public Events
        public event EventHandler<RTRecordEventArgs> ACDRecordReceivedEvent;
        public event EventHandler<RTRecordEventArgs> SMDRecordReceivedEvent;
        public event EventHandler LoadingStartedEvent;
        public event EventHandler<RTRecordsLoadedEventArgs> LoadingCompleteEvent;
        public event EventHandler SimulationStartedEvent;
        public event EventHandler SimulationPausedEvent;
        public event EventHandler SimulationStoppedEvent;
        public event EventHandler IterationStartedEvent;
        public event EventHandler IterationCompleteEvent;
        public event EventHandler SimulationCompleteEvent;
        #endregion

        #region Public Properties
        /// <summary>
        /// Fractional seconds are truncated: an elapsed value of 3661.8 is returned as 01:01:01.
        /// </summary>
        public TimeSpan ElapsedPlaybackTime
        {
            get
            {
                try
                {
                    m_simulationLock.AcquireReaderLock(-1);
                    return TimeSpan.FromSeconds((int)m_elapsedPlaybackTime);
                }
                finally
                {
                    if (m_simulationLock.IsReaderLockHeld)
                        m_simulationLock.ReleaseReaderLock();
                }
            }
        }

        public int CurrentIteration
        {
            // Converts the zero-based iteration counter to a 1-based number for display.
            get { return m_currentIteration + 1; }
        }

        public int CurrentRecord
        {
            get { return m_currentRecord; }
        }

        public int RecordCount
        {
            get { return m_recordCount; }
        }

        public ExecutionState State
        {
            get { return m_executionState; }
        }

        public double Multiplier
        {
            get { return m_multiplier; }
            // Accepts values from 0 to MaxMultiplier inclusive; 0 passes the check and leaves the
            // simulated clock still, so only records that are already due get fired.
            set
            {
                if (value < 0.0)
                    throw new ArgumentException("Multiplier must be positive value", "Multiplier");
                else if (value > MaxMultiplier)
                    throw new ArgumentException(string.Format("Multiplier too high, {0}x max", MaxMultiplier), "Multiplier");

                try
                {
                    //Exclusive lock
                    m_simulationLock.AcquireWriterLock(-1);
                    m_multiplier = value;
                }
                finally
                {
                    if (m_simulationLock.IsWriterLockHeld)
                        m_simulationLock.ReleaseWriterLock();
                }
            }
        }
        #endregion

        #region Constructors
        public RealTimeSimulator()
            : this(true)
        { }

        /// <summary>
        /// The flag is handed straight to Replay; m_replayEvents is the same Replay object,
        /// accessed through its event interface.
        /// </summary>
        public RealTimeSimulator(bool correctRecordSequence)
        {
            m_recordCollection = new List<ParserEventArgs>(1000);
            m_replay = new Replay.Replay(Devices.Global.YoursiteDS, correctRecordSequence);
            m_replayEvents = m_replay;
            m_simulationLock = new ReaderWriterLock();

            m_executionStateLock = new object();
            m_recordQueueLock = new object();

            m_replayNodes = new Dictionary<Guid, int>();
            m_agentLogoutRecordCollection = new List<LoggedInAgentInfo>();
        }
        #endregion

        #region Public Methods
        public void Init(Guid nodeID, DateTime replayDate)
        {
            Init(new Guid[] { nodeID }, new DateTime[] { replayDate });
        }

        public void Init(Guid[] nodeIDs, DateTime replayDate)
        {
            Init(nodeIDs, new DateTime[] { replayDate });
        }

        /// <summary>
        /// Moves the state to Initializing, or returns silently if another Init is already in that
        /// state, then starts asynchronous loading; records arrive later through
        /// OnReplayRecordReceived, and completion arrives through OnReplayProcessingComplete.
        /// </summary>
        public void Init(Guid[] nodeIDs, DateTime[] replayDates)
        {
            String funcName = "RealTimeSimulator - Init";

            if (nodeIDs == null || replayDates == null)
                throw new ArgumentNullException(String.Format("nodeIDs or replayDates are null"));

            try
            {
                lock (m_executionStateLock)
                {
                    if (m_executionState != ExecutionState.Initializing)
                    {
                        m_executionState = ExecutionState.Initializing;
                        m_recordLoadSignal.Reset();
                    }
                    else
                        return;
                }

                // Only m_replayDates[0] is used later, by Execute, to build the logged-in agent
                // map.
                m_replayDates = replayDates;

                FireEvent(LoadingStartedEvent);

                lock (m_recordQueueLock)
                {
                    // Records from an earlier load are discarded, so Execute only sees this load's
                    // records.
                    m_recordCollection.Clear();
                }

                //Turn off object linker widget interaction analysis
                m_replay.ObjectLinker.AnalyseRecords = false;

                //Turn off stream parser record disposal 
                m_replay.Streams.ReleaseParserRecordAfterProcessing = false;

                //Load medias
                m_replay.LoadMedias(null);

                //Open voice medias
                if (!(nodeIDs.Length == replayDates.Length)
                  ? !m_replay.OpenSelectMedia(nodeIDs, replayDates[0], replayDates[0])
                  : !m_replay.OpenSelectMedia(nodeIDs, replayDates))
                {
                    throw new Exception("Error opening voice media for real-time simulation");
                }
                
                //Node mapping - used for SMDR parsing
                m_replayNodes.Clear();
                foreach (Guid id in nodeIDs)
                {
                    // Nodes that the replay does not know come back null and are skipped, so they
                    // take no part in SMDR filtering or refresh records.
                    MediaObjectLinker obj = (MediaObjectLinker)m_replay.MediaServers[id];

                    if (obj != null)
                    {
                        Int32 nodeId = 0;
                        if (!Int32.TryParse(obj.MediaID, out nodeId))
                            LoggerUtil.LogError(funcName, "Could not parse NodeID for node - {0}", new Object[] { id });

                        // Add throws on a node ID already mapped, so the same ID twice ends in the
                        // catch below and leaves the state Invalid.
                        m_replayNodes.Add(id, nodeId);
                    }
                }

                //Setup event handlers
                m_replayEvents.ListenOnParsedEvents(new RecordReceived(OnReplayRecordReceived));
                m_replayEvents.OnReplayRecordProcessingCompleted += new ReplayRecordProcessingCompleted(OnReplayProcessingComplete);

                //Begin asynchronous record loading
                if (!m_replay.BeginProcessingRecords())
                    throw new Exception("Error starting asynchronous playback");
            }
            catch (Exception ex)
            {
                // On any failure the state becomes Invalid and the load signal is set, so a Play
                // blocked waiting for the load wakes up and returns without playing.
                lock (m_executionStateLock)
                {
                    m_executionState = ExecutionState.Invalid;
                }
                m_recordLoadSignal.Set();

                LoggerUtil.LogError(funcName, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Takes effect only from Playing or CatchingUp; the Execute loop notices at its next pass,
        /// after up to about a second of sleep, fires SimulationPausedEvent and blocks on the
        /// execution signal.
        /// </summary>
        public void Pause()
        {
            lock (m_executionStateLock)
            {
                if (m_executionState >= ExecutionState.Playing)
                    m_executionState = ExecutionState.Paused;
            }
        }
        
        public void Play()
        {
            // Plays the whole day, from 00:00 to 24:00, once and without catching up.
            Play(TimeSpan.FromDays(0), TimeSpan.FromDays(1), 1, false);
        }
        
        /// <summary>
        /// Blocks the caller until Execute finishes or is stopped; when the state is Paused, it
        /// only flips the state back and wakes the paused loop, then returns at once.
        /// </summary>
        public void Play(TimeSpan startTime, TimeSpan endTime, Int32 reps, bool catchUpToStartTime)
        {
            if (startTime > endTime)
                throw new Exception("Start time is greater than End time");

            // Waits for loading to finish before the state switch below; if loading fails, the
            // state becomes Invalid and the switch returns.
            if (m_executionState == ExecutionState.Initializing)
                m_recordLoadSignal.WaitOne();

            lock (m_executionStateLock)
            {
                switch (m_executionState)
                {
                    case ExecutionState.Invalid:
                    case ExecutionState.Initializing:
                        return;
                    case ExecutionState.Playing:
                    case ExecutionState.CatchingUp:
                        return;
                    case ExecutionState.Paused:
                        {
                            // catchUpToStartTime selects CatchingUp, which makes the resumed loop
                            // fire any overdue records with a short sleep between them before it
                            // returns to Playing.
                            m_executionState = catchUpToStartTime ? ExecutionState.CatchingUp : ExecutionState.Playing;
                            m_executionSignal.Set();                            
                        }
                        return;
                    case ExecutionState.Ready:
                    case ExecutionState.Stopped:
                        {
                            // Ready and Stopped both begin a new run through Execute below; the
                            // state set here decides where Execute starts in the record list.
                            m_executionState = catchUpToStartTime ? ExecutionState.CatchingUp : ExecutionState.Playing;                            
                        }
                        break;
                }
            }

            Execute(startTime, endTime, reps);
        }
        
        /// <summary>
        /// Takes effect only from Paused, Playing or CatchingUp; a paused loop is signalled as well
        /// so that it can see Stopped and return.
        /// </summary>
        public void Stop()
        {
            lock (m_executionStateLock)
            {
                if (m_executionState >= ExecutionState.Paused)                
                {
                    if (m_executionState == ExecutionState.Paused)
                        m_executionSignal.Set();
                    m_executionState = ExecutionState.Stopped;
                }
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Finds the first record at or after startTime and the last record at or before endTime.
        /// For record times 10, 20, 30 and 40 s with a start of 15 s and an end of 35 s, this gives
        /// startIndex 1, endIndex 2 and RecordCount 3. If no record reaches startTime, startIndex
        /// equals Count.
        /// </summary>
        protected void Execute(TimeSpan startTime, TimeSpan endTime, Int32 reps)
        {
            const String funcName = "RealtimeSimulator - Execute";
            LoggerUtil.LogInfo(funcName, "Execution Started - Start:[{0}] End:[{1}] Reps:[{2}] Speed:[{3}x]", new Object[] { startTime, endTime, reps, m_multiplier });
            
            if (startTime > endTime)
                throw new Exception("Start time is greater than End time");
            
            // These defaults only survive when the collection is empty; otherwise the search below
            // overwrites them.
            Int32 startIndex = m_currentRecord, endIndex = m_recordCount - 1, index = 0;

            FireEvent(SimulationStartedEvent);

            if (m_executionState < ExecutionState.Ready)
                m_recordLoadSignal.WaitOne();

            lock (m_recordQueueLock)
            {
                if (m_recordCollection.Count > 0)
                {
                    startIndex = 0;
                    for (; startIndex != m_recordCollection.Count; startIndex++)
                    {
                        if (m_recordCollection[startIndex].Parser.RecordGeneratedTime_HHMMSS_InSecs >= startTime.TotalSeconds)
                            break;
                    }

                    endIndex = m_recordCollection.Count - 1;
                    for (; endIndex >= 0; endIndex--)
                    {
                        if (m_recordCollection[endIndex].Parser.RecordGeneratedTime_HHMMSS_InSecs <= endTime.TotalSeconds)
                            break;
                    }
                }
            }

            //Build agent login replay map - used for ACD login/logout 
            BuildLoggedInAgentMap(m_replayDates[0] + endTime);

            // A reps value of 0 runs no iteration and goes straight to Ready and
            // SimulationCompleteEvent.
            for (Int32 nn = 0; nn != reps; nn++)
            {
                //Reset refresh time to 5 seconds ago, as to send a refresh message on just the first record
                m_dtLastRefresh = DateTime.Now - FiveSeconds;

                //Now
                DateTime simulationDate = DateTime.Today;

                m_currentIteration = nn;
                FireEvent(IterationStartedEvent);
                
                //Reset Counters
                m_currentRecord = startIndex;
                // RecordCount now holds one past the index of the last record in range, matching
                // the numbering of CurrentRecord.
                m_recordCount = endIndex + 1;
                DateTime lastTime = DateTime.Now;
                // Simulated clock in seconds since midnight; it starts at startTime and is
                // advanced by real elapsed time multiplied by Multiplier.
                Double currentTime = startTime.TotalSeconds;
                

                // In Playing, firing starts at startIndex and skips earlier records. In
                // CatchingUp, index stays 0, so every record from the beginning up to the current
                // simulated time is fired in one quick burst.
                lock (m_executionStateLock)
                {
                    if (m_executionState == ExecutionState.Playing)
                        index = startIndex;
                }
                                
                //Send initial refresh messages (staggered)
                SendInitialRefreshRecords(simulationDate);
               
                //Logout all the agents at the start of the replay
                LogoutAllAgents();

                LoggerUtil.LogInfo(funcName, "Playing data...");

                // Each pass checks the state, fires every record that is due, advances the clock
                // and sleeps one second; at 10x, a pass of about 1 s moves the clock about 10 s,
                // so records go out in bursts once per pass.
                while (currentTime <= endTime.TotalSeconds)
                {
                    // Playing and CatchingUp fall through to the firing loop below.
                    switch (m_executionState)
                    {
                        case ExecutionState.Stopped:
                            FireEvent(SimulationStoppedEvent);
                            return;
                        
                        case ExecutionState.Paused:
                            FireEvent(SimulationPausedEvent);
                            m_executionSignal.WaitOne();
                            // The wait may be ended by Play resuming or by Stop; resetting
                            // lastTime keeps the time spent paused from being added to the
                            // simulated clock.
                            lastTime = DateTime.Now; //Reset time delta
                            if (m_executionState == ExecutionState.Stopped)
                                goto case ExecutionState.Stopped;
                            break;
                    }
                        
                    // The index advances before FireRecord runs, so a record whose firing throws
                    // is logged and skipped instead of being retried.
                    while (index < m_recordCollection.Count && m_recordCollection[index].Parser.RecordGeneratedTime_HHMMSS_InSecs <= currentTime)
                    {
                        try                        
                        {
                            Interlocked.Increment(ref m_currentRecord);
                            ParserEventArgs args = m_recordCollection[index++];
                            FireRecord(simulationDate, args);

                            lock (m_executionStateLock)
                            {
                                if (m_executionState == ExecutionState.CatchingUp)
                                    Thread.Sleep(TimeSpan.FromMilliseconds(0.1));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, "RealTimeSimulator::Execute - {0}", ex);
                        }
                    }

                    // Catching up lasts only for the first batch; later passes run at normal
                    // speed.
                    lock (m_executionStateLock)
                    {
                        if (m_executionState == ExecutionState.CatchingUp)
                            m_executionState = ExecutionState.Playing;
                    }
                    
                    //Calculate timestamps
                    Double nextTime = currentTime + (DateTime.Now - lastTime).TotalSeconds * Multiplier;
                    // While below the end, the clock is clamped to it: with end 3600, current 3595
                    // and next 3605, it becomes 3600, one more pass fires the records at exactly
                    // 3600, and the next advance passes the end and exits the loop.
                    currentTime = currentTime < endTime.TotalSeconds ? System.Math.Min(nextTime, endTime.TotalSeconds) : nextTime;
                    lastTime = DateTime.Now;

                    try
                    {
                        m_simulationLock.AcquireWriterLock(-1);
                        m_elapsedPlaybackTime = currentTime;
                    }
                    finally
                    {
                        if (m_simulationLock.IsWriterLockHeld)
                            m_simulationLock.ReleaseWriterLock();
                    }

                    // This one-second sleep sets how often records are fired and how soon Pause
                    // and Stop are noticed.
                    Thread.Sleep(TimeSpan.FromSeconds(1.0));
                }

                FireEvent(IterationCompleteEvent);
            }

            // A stopped run returns earlier and leaves the state Stopped; only a run that
            // completes all repetitions goes back to Ready.
            lock (m_executionStateLock)
            {
                m_executionState = ExecutionState.Ready;
            }

            FireEvent(SimulationCompleteEvent);
        }

        /// <summary>
        /// For each node, sends a refresh for midnight, then one for 00:00:01.
        /// </summary>
        private void SendInitialRefreshRecords(DateTime simulationDate)
        {
            LoggerUtil.LogInfo("RealtimeSimulator - SendInitialRefreshRecords", "Sending initial refresh records");

            // Midnight of the simulation day, the base time for both refresh records.
            DateTime recordDate = new DateTime(simulationDate.Year, simulationDate.Month, simulationDate.Day, 0, 0, 0);

            //Create initial REFRESH messages, these are sent staggered by one second
            string refreshMessage = GenerateRefreshRecord(recordDate);

            foreach (Int32 nodeId in m_replayNodes.Values)
            {
                FireACDRecord(nodeId, refreshMessage);
                
                refreshMessage = GenerateRefreshRecord(recordDate.AddSeconds(1));
                FireACDRecord(nodeId, refreshMessage);

                // Resets to the midnight record so the next node also receives midnight first,
                // followed by 00:00:01.
                refreshMessage = GenerateRefreshRecord(recordDate);
            }
        }
        
        /// <summary>
        /// Sends the prepared logout records 50 ms apart, so 40 logged-in agents delay the start of
        /// each iteration by about 2 seconds.
        /// </summary>
        private void LogoutAllAgents()
        {
            LoggerUtil.LogInfo("RealtimeSimulator - LogoutAllAgents", "Logging out {0} agents", m_agentLogoutRecordCollection.Count);

            foreach (var info in m_agentLogoutRecordCollection)
            {
                FireACDRecord(info.MediaServer, info.logoutRecord);
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Rewrites the record's date to the simulation date and raises it on the SMDR or ACD event
        /// for its node. The node ID is parsed from MediaServer, and a parse failure throws to
        /// Execute, which logs it. Parser types not listed here are not sent.
        /// </summary>
        private void FireRecord(DateTime simulationDate, ParserEventArgs args)
        {
            string rawRecord = "";

            switch (args.Parser.ParserType)
            {
                case jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.SMDR:
                case jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.Sx200:

                    rawRecord = args.Parser.Record.Remove(SmdrDateOffset, SmdrDateLength)
                                                  .Insert(SmdrDateOffset, string.Format("{0:00}/{1:00}", simulationDate.Month, simulationDate.Day));

                    FireSMDRRecord(Int32.Parse(args.MediaServer), rawRecord);

                    break;

                case jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.ACD:
                case jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.EMBEDDED_OCEANSTOR:
                    {
                        // Only ACD date events carry the date field; other ACD records are sent
                        // unchanged.
                        if (((IACDFunctionCode)args.Parser).IsDateEvent)
                        {
                            rawRecord = args.Parser.Record.Remove(AcdDateOffset, AcdDateLength)
                                                            .Insert(AcdDateOffset, string.Format("{0:0000}{1:00}{2:00}", simulationDate.Year, simulationDate.Month, simulationDate.Day));
                        }
                        else
                        {
                            rawRecord = args.Parser.Record;
                        }

                        //Check current time and determine if another refresh record needs to be sent
                        if ((DateTime.Now - m_dtLastRefresh) >= FiveSeconds)
                        {
                            //Update last refresh time
                            m_dtLastRefresh = DateTime.Now;
                            
                            DateTime recordDate = new DateTime(simulationDate.Year, simulationDate.Month, simulationDate.Day,
                                    args.Parser.Hours, args.Parser.Minutes, args.Parser.Seconds);
                            string refreshMessage = GenerateRefreshRecord(recordDate);
                          
                            FireACDRecord(Int32.Parse(args.MediaServer), refreshMessage);
                        }

                        FireACDRecord(Int32.Parse(args.MediaServer), rawRecord);

                        return;
                    }
            }
        }
        
        private string GenerateRefreshRecord(DateTime date)
        {
            // Builds "--R" followed by the time as HHmmss and the date as yyyyMMdd.
            return String.Format("--R{0:HHmmssyyyyMMdd}", date);
        }

        /// <summary>
        /// Collects a logout record for each voice agent logged in at the given time, on voice
        /// media whose key is one of the replay nodes. Each record is built through a throwaway
        /// SX2K ACD simulation stream with a fixed 10:00:00 time. A media ID that does not parse
        /// sends its logout records to node 1.
        /// </summary>
        private void BuildLoggedInAgentMap(DateTime time)
        {
            m_agentLogoutRecordCollection.Clear();
            StatisticMgr stats = m_replay.StatisticManager;
            SX2KACDSimulationStream simStrm = new SX2KACDSimulationStream("1", new jaltaRen.BAL.DataAnalysis.Engine.SX2KACDParser());

            foreach (MediaServer media in stats.Media.Values)
            {
                VoiceMediaServer voiceMedia = media as VoiceMediaServer;
                if (voiceMedia != null && m_replayNodes.ContainsKey(voiceMedia.PKey))
                {
                    foreach (Agent agent in voiceMedia.Agents.Values)
                    {
                        VoiceAgent voiceAgent = agent as VoiceAgent;
                        if (voiceAgent != null && voiceAgent.IsLoggedIn(time))
                        {
                            LoggedInAgentInfo loginObj = new LoggedInAgentInfo();
                            String extn = "1000";
                            if (voiceAgent.IsLoggedIn(time))
                                extn = voiceAgent.AssocExtn.ID;

                            loginObj.logoutRecord = simStrm.CreateACDLogout(new DateTime(1, 1, 1, 10, 0, 0), extn, voiceAgent.ID, 0);
                            if (!Int32.TryParse(media.ID, out loginObj.MediaServer))
                                loginObj.MediaServer = 1;

                            m_agentLogoutRecordCollection.Add(loginObj);                            
                        }
                    }
                }
            }
        }
                        
        protected void FireACDRecord(Int32 mediaServer, String rawRecord)
        {
            // An exception from a subscriber ends the call for any later subscribers on the same
            // event; it is only written to Trace and does not reach the playback loop.
            try
            {
                if (ACDRecordReceivedEvent != null)
                    ACDRecordReceivedEvent(this, new RTRecordEventArgs(mediaServer, rawRecord));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format("ACD event listner threw an exception: {0}", ex.ToString()));
            }
        }
        
        protected void FireSMDRRecord(Int32 mediaServer, String rawRecord)
        {
            try
            {
                if (SMDRecordReceivedEvent != null)
                    SMDRecordReceivedEvent(this, new RTRecordEventArgs(mediaServer, rawRecord));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format("SMDR event listner threw an exception: {0}", ex.ToString()));
            }
        }
        
        protected void FireRecordsLoaded()
        {
            try
            {
                // The queue lock keeps Init from clearing the collection while the count is read
                // for LoadingCompleteEvent.
                lock (m_recordQueueLock)
                {
                    if (LoadingCompleteEvent != null)
                        LoadingCompleteEvent(this, new RTRecordsLoadedEventArgs(m_recordCollection.Count));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format("SMDR event listner threw an exception: {0}", ex.ToString()));
            }
        }

        protected void FireEvent(EventHandler target)
        {
            FireEvent(target, null);
        }

        protected void FireEvent(EventHandler target, EventArgs e)
        {
            try
            {
                if (target != null)
                {
                    lock (target)
                    {
                        // A null EventArgs is replaced by a new EventArgs, so subscribers always
                        // receive an argument.
                        target(this, e == null ? new EventArgs() : e);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format("Event listener threw an exception: {0}", ex.ToString()));
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Keeps only successfully parsed records whose numeric node ID is one of the mapped nodes,
        /// copying MediaServer and Parser into a new ParserEventArgs. A non-numeric MediaServer
        /// makes int.Parse throw into the replay caller.
        /// </summary>
        protected void OnReplayRecordReceived(object sender, ParserEventArgs args)
        {
            if (args == null)
                throw new Exception("Error receiving replay record - Event Arguments are null");
            
            if (args.Parser == null)
                throw new Exception("Error receiving replay record - Parser is null");

            //Select successfully parsed records within configured voice nodes
            if (m_replayNodes.ContainsValue(int.Parse(args.MediaServer)) && args.Parser.IsParsedSuccessfully)
            {
                lock (m_recordCollection)
                {
                    m_recordCollection.Add(new ParserEventArgs(args.MediaServer, args.Parser));
                }
            }
        }

        /// <summary>
        /// Called by the replay when parsing finishes. It sets Ready, records the total, raises
        /// LoadingCompleteEvent and then sets the load signal, which releases any Play or Execute
        /// waiting for the load.
        /// </summary>
        public void OnReplayProcessingComplete(object sender, ReplayProcessingCompleted e)
        {
            lock (m_executionStateLock)
            {
                m_executionState = ExecutionState.Ready;
            }

            m_recordCount = m_recordCollection.Count;

            lock (m_recordQueueLock)
            {
                FireRecordsLoaded();
                m_recordLoadSignal.Set();
            }
        }
        #endregion
    }

    #region Eventargs
    /// <summary>
    /// Carries the numeric node ID and the raw record text exactly as it is sent to subscribers.
    /// </summary>
    public class RTRecordEventArgs : EventArgs
    {
        public readonly Int32 MediaServer = -1;
        public readonly String RawRecord = "";

        public RTRecordEventArgs(Int32 mediaServer, String rawRecord)
        {
            this.MediaServer = mediaServer;
            this.RawRecord = rawRecord;
        }
    }

    public class RTRecordsLoadedEventArgs : EventArgs
    {
        /// <summary>
        /// Number of records collected for playback.
        /// </summary>
        public readonly int RecordCount = -1;

        public RTRecordsLoadedEventArgs(int recordCount)
        {
            this.RecordCount = recordCount;
        }
    }
    #endregion
}
