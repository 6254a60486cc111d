using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.BAL.DataAnalysis.Stream.ReplayStream;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Event;

namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
    /// <summary>
    /// Replays one day's recorded records as a stream whose clock advances by Multiplier seconds
    /// per one-second wall-clock tick. State changes go through m_executionStateLock; playback
    /// time, end time and multiplier go through m_simulationLock.
    /// </summary>
    public class SAudFileStream : IStream
    {
        #region Delegates & Events
        private ReplayStreams m_ReplayStream;

        #region AreStreamOpen 

        /// <summary>
        /// Return 0 if streams are closed, else 1 (percentage load progress)
        /// </summary>
        public double LoadProgress
        {
            get
            {
                // Reports only open or not open, so the value is always exactly 0.0 or 1.0 and
                // never a partial fraction.
                if (m_ReplayStream != null && m_ReplayStream.AreStreamsOpen)
                {
                    return 1.0;
                }

                return 0.0;
            }
        }


        #endregion

        //Added for SuperAuditor to work with UserReplayStreams
        private DataFeeder m_DataFeeder = null;
        #endregion

        #region Multiplier

        /// <summary>
        /// Seconds of replay time added per one-second tick, so a value of 60 advances the replay
        /// clock one minute for each real second.
        /// </summary>
        private double m_multiplier = 1;

        #endregion

        #region ExecutionState
        /// <summary>
        /// ExecutionState of the replay stream
        /// </summary>
        public EXECUTION_STATE State
        {
            get
            {
                lock (m_executionStateLock)
                {
                    return m_executionState;
                }
            }
        }
        #endregion

        #region EndTime
        /// <summary>
        /// Zero means no play has set an end time yet; PlayTo checks for zero to detect that it ran
        /// before any Play.
        /// </summary>
        private TimeSpan m_EndTime = TimeSpan.FromSeconds(0.0);

        #endregion

        #region ElapsedPlaybackTime

        /// <summary>
        /// Guards m_elapsedPlaybackTime, m_EndTime and m_multiplier so that readers never see a
        /// half-finished jump or tick update.
        /// </summary>
        private ReaderWriterLock m_simulationLock;

        private double m_elapsedPlaybackTime = 0.0;


        /// <summary>
        /// Gets the current simulation time based on the information processed.
        /// </summary>
        public TimeSpan ElapsedPlaybackTime
        {
            get
            {
                try
                {
                    m_simulationLock.AcquireReaderLock(Timeout.Infinite);
                    // The cast to int drops the fractional seconds, so 90.7 elapsed seconds
                    // reports as 00:01:30.
                    return TimeSpan.FromSeconds((int)m_elapsedPlaybackTime);
                }
                finally
                {
                    m_simulationLock.ReleaseLock();
                }
            }
        }
        #endregion

        #region Audit Started/Paused/Stopped Handlers
        protected event EventHandler m_AuditStartedEvent;

        /// <summary>
        /// The event triggered when the audit begins
        /// </summary>
        public event EventHandler AuditStartedEvent
        {
            add { m_AuditStartedEvent += value; }
            remove { m_AuditStartedEvent -= value; }
        }

        protected event EventHandler m_AuditPausedEvent;

        /// <summary>
        /// The event triggered when the audit is paused
        /// </summary>
        public event EventHandler AuditPausedEvent
        {
            add { m_AuditPausedEvent += value; }
            remove { m_AuditPausedEvent -= value; }
        }

        protected event EventHandler m_AuditStoppedEvent;

        /// <summary>
        /// The event triggered when the audit is stopped
        /// </summary>
        public event EventHandler AuditStoppedEvent
        {
            add { m_AuditStoppedEvent += value; }
            remove { m_AuditStoppedEvent -= value; }
        }

        protected event EventHandler m_AuditCompleteEvent;

        /// <summary>
        /// The event triggered when the audit has played to its end time
        /// </summary>
        public event EventHandler AuditCompleteEvent
        {
            add { m_AuditCompleteEvent += value; }
            remove { m_AuditCompleteEvent -= value; }
        }
        /// <summary>
        /// The event send back to RtServer when stream's current time changes
        /// </summary>
        public event SAudCurrentTime AuditCurrentTime;
        #endregion

        #region OnRecordReceived
        /// <summary>
        /// The event triggered when a SMDR/ACD record is available
        /// </summary>
        public event RecordReceived OnRecordReceived;
        #endregion
        public DateTime Day
        {
            // Throws if read before LoadRecords has created the replay stream.
            get { return m_ReplayStream.CurrentTime; }
        }

        protected object m_executionStateLock;
        protected object m_recordQueueLock;

        protected double m_ZoomProgress = 0.0;
        protected EXECUTION_STATE m_executionState = EXECUTION_STATE.READY;
        #region AuditZoomCompleteEvent
        /// <summary>
        /// The event triggered when zoom progress has completed
        /// </summary>
        protected event EventHandler m_AuditZoomCompleteEvent;

        /// <summary>
        /// The event triggered when zoom progress has completed and audit stream is playing at normal speed
        /// </summary>
        public event EventHandler AuditZoomCompleteEvent
        {
            add { m_AuditZoomCompleteEvent += value; }
            remove { m_AuditZoomCompleteEvent -= value; }
        }
        #endregion

        #region ZoomProgress
        /// <summary>
        /// The percentage of the zoom into current simulation time
        /// </summary>
        public double ZoomProgress
        {
            get
            {
                // Outside catching-up and ready, this always returns 1 and ignores the stored
                // value.
                if (State == EXECUTION_STATE.CATCHING_UP || State == EXECUTION_STATE.READY)
                {
                    return m_ZoomProgress;
                }
                else
                    return 1;
            }
        }
        #endregion

        #region TotalRecords
        public int TotalRecords
        {
            get
            {
                lock (m_recordQueueLock)
                {
                    // Reads under the record-queue lock because LoadRecords swaps m_ReplayStream
                    // while it holds that lock.
                    return (int)m_ReplayStream.TotalRecords;
                }
            }
        }
        #endregion
        protected SAudSession m_ParentSession;

        /// <summary>
        /// Upper bound enforced by the Multiplier setter; at 120, one real second replays two
        /// minutes.
        /// </summary>
        public const double MAX_MULTIPLIER = 120;

        #region SAudFileStream
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public SAudFileStream(SAudSession parent)
        {
            //Initialize Locks
            m_executionStateLock = new object();
            m_recordQueueLock = new object();

            //Initialize Reader writer Locks
            m_simulationLock = new ReaderWriterLock();

            m_ParentSession = parent;
        }
        #endregion

        #region Launch
        #region Play
        /// <summary>
        /// Starts a play from the current simulation time to the end of day, once
        /// at a multiplier of 1
        /// </summary>
        public void Play()
        {
            // Plays from midnight through a full day once, at normal speed and without catching
            // up.
            Play(TimeSpan.FromDays(0), TimeSpan.FromDays(1), 1, false);
        }
        #endregion

        #region PlayTo
        /// <summary>
        /// Plays from the current simulation time to the specified simulation time target
        /// </summary>
        /// <param name="time">Which simulation time to play to</param>
        public void PlayTo(TimeSpan time)
        {
            //perform an extra check that the end time has been sent from the play command
            //if 0 that means playTo is being called prior to Play
            if (m_EndTime.TotalSeconds == 0)
            {
                try
                {
                    // Forces a full-day end so the catch-up has a bound when PlayTo comes before
                    // any Play.
                    m_simulationLock.AcquireWriterLock(Timeout.Infinite);
                    m_EndTime = TimeSpan.FromDays(1);
                }
                finally
                {
                    m_simulationLock.ReleaseLock();
                }
            }
            //Launch Playback
            Play(time, m_EndTime, 1, true);

            // Reads the state without the lock and polls every 10 ms until the loop switches from
            // catching up to playing.
            while (m_executionState == EXECUTION_STATE.CATCHING_UP)
            {
                System.Threading.Thread.Sleep(10);
            }

            // Pause once the target time is reached, so PlayTo leaves playback paused at that
            // time.
            Pause();
        }
        #endregion

        #region play(start,end,repetitions,catchupTostsrtTime)
        /// <summary>
        /// Starts the playback
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="reps"></param>
        /// <param name="catchUpToStartTime"></param>
        public void Play(TimeSpan startTime, TimeSpan endTime, int reps, bool catchUpToStartTime)
        {
            bool commandInProcess = false;
            try
            {
                // The lock is entered by hand so the stopped and ready branch can release it
                // before the long-running Execute. commandInProcess records whether the finally
                // block still owes an Exit.
                Monitor.Enter(m_executionStateLock);
                commandInProcess = true;

                switch (m_executionState)
                {
                    case EXECUTION_STATE.STOPPED:
                    case EXECUTION_STATE.READY:
                        m_executionState = catchUpToStartTime ? EXECUTION_STATE.CATCHING_UP : EXECUTION_STATE.PLAYING;
                        if (m_executionState == EXECUTION_STATE.CATCHING_UP)
                            m_ZoomProgress = 0;

                        // Released before Execute because that loop takes m_executionStateLock
                        // itself on every tick; holding it here would keep Pause and Stop from
                        // ever getting in.
                        Monitor.Exit(m_executionStateLock);
                        commandInProcess = false;

                        if (!m_ReplayStream.AreStreamsOpen)
                        {
                            // Reopens the day that the stream was on, since a stop closes the
                            // stream.
                            SuperAuditorMgr.GetInstance().AddNodesToReplayStream(m_ReplayStream);
                            m_ReplayStream.Open(Day.Date, Day.Date);
                        }

                        // initiate the simulation
                        Execute(startTime, endTime, reps);
                        break;

                    case EXECUTION_STATE.PAUSED:

                        //change the state; NOTE: if we are catching up to zoom progress
                        //updating the elapsed playback time is not necessary
                        m_executionState = catchUpToStartTime ? EXECUTION_STATE.CATCHING_UP : EXECUTION_STATE.PLAYING;

                        //Only update the simulation if we changing the playback time
                        if (startTime > ElapsedPlaybackTime)
                        {
                            try
                            {
                                //acquire the elapsedPlayback time mutex so it cannot be read while changing
                                //mainly developed for preventing simulationTime being topped up with records
                                //stuck in the queue
                                m_simulationLock.AcquireWriterLock(Timeout.Infinite);

                                //calculate what needs to be added to the elapsedInstanceTime
                                //this ensures any records in the system that have yet to be processed
                                //are not overtaken by the time increment
                                double elapsedTimeincrement = startTime.TotalSeconds - m_elapsedPlaybackTime;
                                // The result equals startTime in seconds. For example, at 100 s
                                // elapsed and a 3600 s start, the increment is 3500 and the new
                                // value is 3600.
                                m_elapsedPlaybackTime += elapsedTimeincrement;
                            }
                            finally
                            {
                                //release the execution data mutex
                                m_simulationLock.ReleaseLock();
                            }
                        }
                        // Wakes the Execute loop from its Monitor.Wait in the paused branch; it
                        // then picks up the updated elapsed time.
                        Monitor.Pulse(m_executionStateLock);
                        break;
                }
            }
            catch (Exception)
            {
                lock (m_executionStateLock)
                {
                    if (m_executionState == EXECUTION_STATE.PLAYING || m_executionState == EXECUTION_STATE.CATCHING_UP)
                        m_executionState = EXECUTION_STATE.READY;
                }
            }
            finally
            {
                if (commandInProcess)
                {
                    Monitor.Exit(m_executionStateLock);
                }
            }
        }
        #endregion
        #endregion

        #region Pause
        /// <summary>
        /// Pause the replay at the current simulation time 
        /// </summary>
        public void Pause()
        {
            lock (m_executionStateLock)
            {
                // Depends on the enum order: only PLAYING and any states ordered after it can be
                // paused.
                if (m_executionState >= EXECUTION_STATE.PLAYING)
                {
                    m_executionState = EXECUTION_STATE.PAUSED;
                }
            }
        }
        #endregion

        #region Stop
        /// <summary>
        /// Ceases execution and rewind simulation to the beginning of dayss
        /// </summary>
        public void Stop()
        {
            lock (m_executionStateLock)
            {
                // Also takes effect from PAUSED; the pulse wakes a paused loop so it can see
                // STOPPED and exit.
                if (m_executionState >= EXECUTION_STATE.PAUSED)
                {
                    m_executionState = EXECUTION_STATE.STOPPED;
                    Monitor.Pulse(m_executionStateLock);
                }
            }
        }
        #endregion

        #region LoadRecords
        /// <summary>
        /// Loads SMDR/ACD records for the given day
        /// </summary>
        /// <param name="day"></param>
        public void LoadRecords(DateTime day)
        {
            try
            {
                //get the execution mutex
                {
                    lock (m_executionStateLock)
                    {
                        // Both locks are held so no play command or TotalRecords read can see the
                        // stream while it is being replaced.
                        m_executionState = EXECUTION_STATE.INITIALIZING;

                        lock (m_recordQueueLock)
                        {
                            if (m_ReplayStream != null)
                            {
                                m_ReplayStream.OnRecordReceived -=
                                    new RecordReceived(m_ReplayStream_OnRecordReceived);
                                if (m_ReplayStream.AreStreamsOpen)
                                    m_ReplayStream.Close();
                            }

                            m_ReplayStream = SuperAuditorMgr.GetInstance().CreateReplayStream();
                            m_ReplayStream.OnRecordReceived +=
                                new RecordReceived(m_ReplayStream_OnRecordReceived);

                            //Important to create dataFeeder AFTER all nodes are added to the Replay and have a 
                            //statManager Instance to write to.
                            m_DataFeeder = SuperAuditorMgr.GetInstance().CreateDataFeeder(m_ParentSession.StatisticMgr);

                            if (m_DataFeeder != null)
                                m_DataFeeder.PrepareReplay(day);

                            // If the day cannot be opened, the state stays INVALID and the method
                            // returns without throwing.
                            if (m_ReplayStream.Open(day, day) == false)
                            {
                                m_executionState = EXECUTION_STATE.INVALID;
                                return;
                            }
                            m_executionState = EXECUTION_STATE.READY;
                        }
                    }
                }
            }
            catch
            {
                lock (m_executionStateLock)
                {
                    m_executionState = EXECUTION_STATE.INVALID;

                }
                // Rethrows after marking the stream INVALID, so the caller still sees the original
                // exception.
                throw;
            }
        }
        #endregion

        #region MaxMultiplier
        /// <summary>
        /// Multiplier of simulation
        /// </summary>
        public double Multiplier
        {
            get
            {
                try
                {
                    m_simulationLock.AcquireReaderLock(Timeout.Infinite);
                    return m_multiplier;
                }
                finally
                {
                    m_simulationLock.ReleaseLock();
                }
            }
            set
            {
                if (value <= 0)
                {
                    // Zero is rejected too, since with zero the replay clock never advances.
                    throw new ArgumentException("Multiplier must be positive value", nameof(Multiplier));
                }

                if (value > MAX_MULTIPLIER)
                {
                    throw new ArgumentException(string.Format("Multiplier too high, {0}x max", MAX_MULTIPLIER), nameof(Multiplier));
                }

                try
                {
                    m_simulationLock.AcquireWriterLock(Timeout.Infinite);
                    m_multiplier = value;
                }
                finally
                {
                    m_simulationLock.ReleaseLock();
                }
            }
        }
        #endregion

        #region Helper functions

        #region Execute

        /// <summary>
        /// Runs the replay loop on the calling thread until the end time, a stop, or the requested
        /// number of reps. Each tick delivers every record at or before the current replay second,
        /// then advances the clock by Multiplier and sleeps one second.
        /// </summary>
        protected void Execute(TimeSpan startTime, TimeSpan endTime, int reps)
        {
            if (startTime > endTime)
            {
                throw new Exception("Start time is greater than End time");
            }

            // Written without m_simulationLock, so a concurrent reader can see this reset at any
            // point.
            m_elapsedPlaybackTime = 0.0;
            FireEvent(m_AuditStartedEvent);

            String sessionName = "0";
            IParser popParser = null;
            ConvEvent dataFeederQueue = null;

            lock (m_recordQueueLock)
            {
                //Wait to start simulation while the stream is invalid
                while (m_executionState == EXECUTION_STATE.INVALID)
                    Monitor.Wait(m_recordQueueLock);

                //obtain a copy of the most recent record available
                if (m_DataFeeder != null)
                {
                    // The record is only peeked here; it is consumed inside the loop once its time
                    // has been reached.
                    dataFeederQueue = m_DataFeeder.PeekNextRecord();
                }
                else
                    popParser = m_ReplayStream.PeakNextRecord(ref sessionName);
            }

            //lock the simulation while we jump away
            try
            {
                m_simulationLock.AcquireWriterLock(Timeout.Infinite);
                m_EndTime = endTime;
            }
            finally
            {
                m_simulationLock.ReleaseLock();
            }

            //begin the simulation
            //if reps < 0 then simulation will execute until it is manually stopped
            for (int i = 0; i != reps; i++)
            {
                double simulationTime = startTime.TotalSeconds;

                Stopwatch totalSimulationTime = new Stopwatch();
                //Run the normal simulation until the reps requirement is met or the max play time has been reached
                while (simulationTime <= m_EndTime.TotalSeconds)
                {
                    totalSimulationTime.Start();
                    lock (m_executionStateLock)
                    {
                        // Depends on the enum order: every state ordered below PLAYING blocks
                        // here. CATCHING_UP must be ordered at or after PLAYING, or catching up
                        // would stall.
                        while ((int)m_executionState < (int)EXECUTION_STATE.PLAYING)
                        {
                            switch (m_executionState)
                            {
                                case EXECUTION_STATE.PAUSED:
                                    FireEvent(m_AuditPausedEvent);
                                    Monitor.Wait(m_executionStateLock);

                                    //update the simulation time to the elapsedPlaybackTime
                                    simulationTime = m_elapsedPlaybackTime;
                                    break;
                                case EXECUTION_STATE.STOPPED:
                                case EXECUTION_STATE.READY:
                                    FireEvent(m_AuditStoppedEvent);
                                    m_elapsedPlaybackTime = 0;
                                    // A stop or reset seen here ends the whole method, so the
                                    // complete event is not raised.
                                    m_ReplayStream.Close();
                                    return;
                            }
                        }
                    }

                    // Drains every record stamped at or before the current second before the clock
                    // moves on. The time is in seconds since midnight.
                    while (m_DataFeeder != null && dataFeederQueue != null && dataFeederQueue.RecordGeneratedTime_HHMMSS_InSecs <= simulationTime)
                    {
                        //extract and process queued SMDR records while simulation time allows it
                        dataFeederQueue = m_DataFeeder.PopAndProcessNextRecord();

                        lock (m_executionStateLock)
                        {
                            if (m_executionState == EXECUTION_STATE.CATCHING_UP)
                            {
                                //update the zoom progress
                                int recordTimeJustProcessed = dataFeederQueue.RecordGeneratedTime_HHMMSS_InSecs;
                                if (recordTimeJustProcessed > 0) //Prevent divide by 0;
                                    m_ZoomProgress = System.Math.Round((recordTimeJustProcessed / (double)simulationTime), 4);

                                //Speed up the processing time.
                                Thread.Sleep(TimeSpan.FromMilliseconds(.1));
                            }
                            //If the simulation has been stopped, close all files
                            //to allow outside processes to copy the files locally
                            else if (m_executionState == EXECUTION_STATE.STOPPED)
                            {
                                FireEvent(m_AuditStoppedEvent);
                                m_elapsedPlaybackTime = 0;
                                // The data-feeder path stops the feeder, while the parser path
                                // closes the replay stream.
                                this.m_DataFeeder.Stop();
                                return;
                            }
                        }
                        //obtain a copy of the most recent record available
                        dataFeederQueue = m_DataFeeder.PeekNextRecord();
                    }

                    // An SX2K ACD record flagged as just before midnight is released even if its
                    // time is ahead of the clock.
                    while (m_DataFeeder == null && popParser != null &&
                        (popParser.RecordGeneratedTime_HHMMSS_InSecs <= simulationTime ||
                        popParser is SX2KACDParser && ((SX2KACDParser)popParser).IsMitaiJustBeforeMidnight)
                        )
                    {
                        //pop out the current parser message
                        popParser = m_ReplayStream.PopAndProcessNextRecord(ref sessionName);

                        // Raised on the looping thread before the state check, so a handler delays
                        // the replay.
                        if (OnRecordReceived != null)
                        {
                            //format event args
                            ParserEventArgs args = new ParserEventArgs(
                                sessionName,
                                popParser);
                            //dispatch event
                            OnRecordReceived(this, args);
                        }

                        lock (m_executionStateLock)
                        {
                            if (m_executionState == EXECUTION_STATE.CATCHING_UP)
                            {
                                //update the zoom progress
                                double recordTimeJustProcessed = popParser.RecordGeneratedTime_HHMMSS_InSecs;
                                if (recordTimeJustProcessed > 0) //Prevent divide by 0;
                                    m_ZoomProgress = System.Math.Round((recordTimeJustProcessed / (double)simulationTime), 4);

                                //Speed up the processing time.
                                Thread.Sleep(TimeSpan.FromMilliseconds(.1));
                            }
                            //If the simulation has been stopped, close all files
                            //to allow outside processes to copy the files locally
                            else if (m_executionState == EXECUTION_STATE.STOPPED)
                            {
                                FireEvent(m_AuditStoppedEvent);
                                m_elapsedPlaybackTime = 0;
                                m_ReplayStream.Close();
                                return;
                            }
                        }

                        //obtain a copy of the most recent record available
                        popParser = m_ReplayStream.PeakNextRecord(ref sessionName);
                    }

                    //Switch to Normal Play from Zoomed Play
                    lock (m_executionStateLock)
                    {
                        if (m_executionState == EXECUTION_STATE.CATCHING_UP)
                        {
                            // Reached once all records up to the target second are processed:
                            // normal play resumes and the media servers are synced to that second.
                            m_executionState = EXECUTION_STATE.PLAYING;
                            FireEvent(m_AuditZoomCompleteEvent);
                            m_ZoomProgress = 0;
                            m_ParentSession.StatisticMgr.SetAllMediaServersTime(Day.Date.AddSeconds(simulationTime));
                        }
                    }

                    //calculate the number of seconds that should be incremented
                    simulationTime += this.Multiplier;

                    if (AuditCurrentTime != null)
                    {
                        TimeSpan theTime = TimeSpan.FromSeconds(simulationTime);
                        AuditCurrentTime(this, theTime);
                    }
                    //perform a temporary lock on the elapsed playback time to ensure that while it is being updated
                    //the simulation time is not being retrieved
                    try
                    {
                        m_simulationLock.AcquireWriterLock(Timeout.Infinite);
                        //update the elapsed playback time
                        m_elapsedPlaybackTime = simulationTime;
                    }
                    finally
                    {
                        m_simulationLock.ReleaseLock();
                    }

                    //Causes smooth forward on the play back
                    Thread.Sleep(TimeSpan.FromSeconds(1.0));

                    lock (m_executionStateLock)
                    {
                        if (m_executionState == EXECUTION_STATE.PLAYING)
                        {
                            totalSimulationTime.Stop();
                            m_ParentSession.StatisticMgr.SetAllMediaServersTime(Day.Date.AddSeconds(simulationTime));
                            totalSimulationTime.Reset();
                        }
                    }
                }
            }
            try
            {
                m_simulationLock.AcquireWriterLock(Timeout.Infinite);
                // Reset only after every rep has finished; a stop exits earlier and resets the
                // time on that path.
                m_elapsedPlaybackTime = 0;
            }
            finally
            {
                m_simulationLock.ReleaseLock();
            }

            //the audit has finished
            lock (m_executionStateLock)
            {
                FireEvent(m_AuditCompleteEvent);
                // Returns to READY so that a later Play can start from the beginning again.
                m_executionState = EXECUTION_STATE.READY;
            }
        }
        #endregion

        #region FireEvent

        /// <summary>
        /// Used to dispatch events backwards up the call stack.
        /// Checks to ensure that event is valid then dispatches to all listeners
        /// </summary>
        protected void FireEvent(EventHandler target)
        {
            try
            {
                if (target == null)
                    return;

                // Locks on the delegate instance, so the second null check can never change the
                // outcome.
                lock (target)
                {
                    if (target != null)
                    {
                        target(this, new EventArgs());
                    }
                }
            }
            catch (Exception exc)
            {
                // A listener's exception is only traced, so one failing handler cannot stop the
                // replay loop.
                Trace.WriteLine(string.Format("Event listener threw an exception: {0}", exc.ToString()));
            }
        }
        #endregion

        #region OnRecordReceived

        /// <summary>
        /// Propagate the event through SuperAuditor Event
        /// </summary>
        private void m_ReplayStream_OnRecordReceived(object sender, ParserEventArgs e)
        {
            //don't propagate any events they will be published through the user statistics calculated further down
        }
        #endregion

        #endregion
    }
}
