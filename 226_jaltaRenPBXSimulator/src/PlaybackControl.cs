using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Simulation;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.PBXSimulator
{
    /// <summary>
    /// Used as the execution controller of PBX playback.
    /// </summary>
    public class PlaybackControl
    {
        #region internal properties

        /// <summary>
        /// PBX node ID, used for reference lookups.
        /// </summary>
        private int m_nodeID;

        /// <summary>
        /// Playback multiplier, determines how fast the records are
        /// streamed.
        /// </summary>
        private double m_multiplier = 1;

        /// <summary>
        /// The database pkey for the PBX node (Device Container)
        /// </summary>
        private Guid m_nodePkey;

        /// <summary>
        /// Playback date.
        /// </summary>
        private DateTime m_playbackDate;

        /// <summary>
        /// Start playback at this time
        /// </summary>
        private TimeSpan m_startTime;

        /// <summary>
        /// Stop playback at this time
        /// </summary>
        private TimeSpan m_endTime;

        /// <summary>
        /// Repetitions of data
        /// </summary>
        private int m_repCount;

        /// <summary>
        /// True to start on load.
        /// </summary>
        private bool m_startOnLoad;

        /// <summary>
        /// Stream simulator references.
        /// </summary>
        private StreamSimulator m_streamSimulator;

        /// <summary>
        /// Real-time simulator.
        /// </summary>
        private RealTimeSimulator m_rtSimulator;

        #endregion

        #region public properties

        /// <summary>
        /// Gets the current multiplier.
        /// </summary>
        public double Multiplier
        {
            // This returns the configured multiplier, not the live speed. Live speed changes made
            // by IncreaseSpeed and DecreaseSpeed are kept on the realtime simulator and do not
            // show here.
            get { return m_multiplier; }
        }

        /// <summary>
        /// Gets the playback date.
        /// </summary>
        public DateTime PlaybackDate
        {
            get { return m_playbackDate; }
        }

        /// <summary>
        /// Gets the playback start time.
        /// </summary>
        public TimeSpan StartTime
        {
            get { return m_startTime; }
        }
        
        /// <summary>
        /// Gets the playback end time.
        /// </summary>
        public TimeSpan EndTime
        {
            get { return m_endTime; }
        }

        /// <summary>
        /// Gets the repetition count.
        /// </summary>
        public int RepCount
        {
            get { return m_repCount; }
        }

        /// <summary>
        /// Gets whether the laybackcontrol should automatically start upon data load.
        /// </summary>
        public bool StartOnLoad
        {
            get { return m_startOnLoad; }
        }

        #endregion

        #region events
        
        /// <summary>
        /// Signals that the loading of an X number of records is complete.
        /// </summary>
        public event EventHandler<RTRecordsLoadedEventArgs> LoadingComplete;

        /// <summary>
        /// Generated from the underlying playbacksimulator, loaded into a FIFO, and
        /// retrieve as they play back in real-time.
        /// </summary>
        public event EventHandler<RTRecordEventArgs> AcdRecordReceived;

        /// <summary>
        /// Generated from the underlying playbacksimulator, loaded into a FIFO, and
        /// retrieve as they play back in real-time.
        /// </summary>
        public event EventHandler<RTRecordEventArgs> SmdrRecordReceived;

        /// <summary>
        /// Generated when simulation begins playback of its data.
        /// </summary>
        public event EventHandler SimulationStarted;

        /// <summary>
        /// Generated when simulation is paused.
        /// </summary>
        public event EventHandler SimulationPaused;

        /// <summary>
        /// Signals that the simulation has stop executing.
        /// </summary>
        public event EventHandler SimulationStopped;

        /// <summary>
        /// Signalled when loading begins.
        /// </summary>
        public event EventHandler LoadingStarted;

        /// <summary>
        /// Signalled when iteration begins.
        /// </summary>
        public event EventHandler IterationStarted;

        /// <summary>
        /// Signalled when iteration is complete.
        /// </summary>
        public event EventHandler IterationComplete;

        /// <summary>
        /// Signalled when simulation is complete.
        /// </summary>
        public event EventHandler SimulationComplete;

        #endregion

        #region public access

        /// <summary>
        /// Gets the underlying realtime simulator state.
        /// </summary>
        public RealTimeSimulator.ExecutionState State
        {
            // This and the other pass-through properties need a realtime simulator. After a failed
            // Init it is null and reading them throws.
            get { return m_rtSimulator.State; }
        }

        /// <summary>
        /// Gets the PBX node ID.
        /// </summary>
        public int NodeID
        {
            get { return m_nodeID; }
        }

        /// <summary>
        /// Gets the current iteration.
        /// </summary>
        public int CurrentIteration
        {
            get { return m_rtSimulator.CurrentIteration; }
        }

        /// <summary>
        /// Gets the current record being processed.
        /// </summary>
        public int CurrentRecord
        {
            get { return m_rtSimulator.CurrentRecord; }
        }

        /// <summary>
        /// Gets the record count.
        /// </summary>
        public int RecordCount
        {
            get { return m_rtSimulator.RecordCount; }
        }

        /// <summary>
        /// Gets whether or not the playback control has been
        /// initialized, and is ready to play.
        /// </summary>
        public bool IsInitialized
        {
            // Becomes true only when the realtime simulator reports its records are loaded, not
            // when Init returns.
            get { return m_initialized; }
        }

        /// <summary>
        /// True if this instance has records queued for playback.
        /// </summary>
        public bool IsExecuting
        {
            // The null check keeps this false after a failed Init, where reading the simulator
            // would throw.
            get { return (m_rtSimulator != null && m_isRTExecuting); }
        }

        /// <summary>
        /// Gets the amount of elapsed playback time.
        /// </summary>
        public TimeSpan ElapsedPlaybackTime
        {
            get { return m_rtSimulator.ElapsedPlaybackTime; }
        }

        #endregion

        #region internal access

        /// <summary>
        /// True if this instance has been initialized.
        /// </summary>
        private bool m_initialized;

        /// <summary>
        /// True to catchup any records in the file and build the ANI/ANS files.
        /// </summary>
        private bool m_catchUp;

        /// <summary>
        /// True if this instance is executing data playback.
        /// </summary>
        private bool m_isRTExecuting = false;

        /// <summary>
        /// The execution thread.
        /// </summary>
        private Thread m_simulationThread;

        #endregion

        #region constructor / init

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeID">ID of the PBX (Device container) this instance refers to.</param>
        /// <param name="nodePkey">The database pkey for the PBX node (Device Container)</param>
        /// <param name="playbackDate">Date which data is to be played back.</param>
        /// <param name="startTime">Start time.</param>
        /// <param name="endTime">End time.</param>
        /// <param name="multiplier">Playback multiplier.</param>
        /// <param name="reps">Repetition count.</param>
        /// <param name="streamSimualtor">PBX ACD/SMDR stream simulator.</param>
        public PlaybackControl(int nodeID,
                               Guid nodePkey,
                               DateTime playbackDate,
                               TimeSpan startTime,
                               TimeSpan endTime,
                               double multiplier,
                               int reps,
                               StreamSimulator streamSimualtor,
                               bool correctSequence)
        {
            // Store the node ID.
            m_nodeID = nodeID;

            // The pkey is the database key used to load this node's records. The node ID is used
            // to find the media and to label logs.
            this.m_nodePkey = nodePkey;

            // Store the playback date.
            m_playbackDate = playbackDate;

            // Store the start time.
            m_startTime = startTime;

            // Store the end time.
            m_endTime = endTime;

            // Store the multiplier.
            m_multiplier = multiplier;

            // Store the reps.
            this.m_repCount = reps;

            // Store the stream simulator reference.
            this.m_streamSimulator = streamSimualtor;

            // Construct a realtime simulator.
            m_rtSimulator = new RealTimeSimulator(correctSequence);

            // Handlers are wired in the constructor, before Init, so no loading event raised
            // during Init is missed.
            m_rtSimulator.LoadingCompleteEvent += OnRecordsLoaded;
            m_rtSimulator.ACDRecordReceivedEvent += OnRealTimeACDEvent;
            m_rtSimulator.SMDRecordReceivedEvent += OnRealTimeSMDREvent;

            // These handlers only log and forward to this class's own events. They run on whatever
            // thread the realtime simulator raises them from.
            m_rtSimulator.SimulationStartedEvent += m_rtSimulator_SimulationStartedEvent;
            m_rtSimulator.SimulationPausedEvent += m_rtSimulator_SimulationPausedEvent;
            m_rtSimulator.SimulationStoppedEvent += m_rtSimulator_SimulationStoppedEvent;
            m_rtSimulator.LoadingStartedEvent += m_rtSimulator_LoadingStartedEvent;

            // Iteration events mark each repetition of the start-to-end time window.
            m_rtSimulator.IterationStartedEvent += m_rtSimulator_IterationStartedEvent;
            m_rtSimulator.IterationCompleteEvent += m_rtSimulator_IterationCompleteEvent;
            m_rtSimulator.SimulationCompleteEvent += m_rtSimulator_SimulationCompleteEvent;
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Init()
        {
            try
            {
                // Cleared before loading. OnRecordsLoaded sets it again, and until then Play,
                // Pause and Stop do nothing.
                m_initialized = false;

                // Load records into memory, and then into the event FIFOs.
                m_rtSimulator.Init(m_nodePkey, m_playbackDate);
            }
            catch (Exception e)
            {
                // Disable every use of the realtime simulator.
                m_rtSimulator = null;

                // The realtime simulator was set to null above, so IsExecuting reads false for
                // this node from now on.
                Logger.Log(Level.Error, "No data for Node: {0}\r\n{1}", m_nodeID, e);
            }
        }

        #endregion

        #region execution control

        /// <summary>
        /// Start performing playback of the data.
        /// </summary>
        public void Play()
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - Play";

            // The first Play after load or Stop starts a new execution thread. Later calls while
            // executing only resume, and they reset the speed to the configured multiplier, which
            // discards speed changes made since.
            try
            {
                // Lock on the simulator.
                lock (m_rtSimulator)
                {
                    // If this instance has been initialized.
                    if (m_initialized)
                    {
                        // If this instance is not currently playing.
                        if (!m_isRTExecuting)
                        {
                            // If we not currently in playback, start one.

                            m_isRTExecuting = true;

                            // With catch-up off, the thread replays only the requested window and
                            // does not build the files from earlier records first.
                            m_catchUp = false;

                            // Create an execution thread.
                            InitializeSimulationThread();
                        }
                        else
                        {
                            // If we are already in playback, resume playback.

                            // Set the correct multiplier.
                            m_rtSimulator.Multiplier = m_multiplier;

                            // Play unpause.
                            m_rtSimulator.Play();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}",
                            strClassMethod, e);
            }
        }

        /// <summary>
        /// Initialize the simulation thread.
        /// </summary>
        private void InitializeSimulationThread()
        {
            // Create execution thread.
            m_simulationThread = new Thread(SimulationExecutionProc);

            // Set name.
            m_simulationThread.Name = string.Format("PBX Simulator Execution Thread - Node:[{0}]", m_nodeID);

            // Set thread to background.
            m_simulationThread.IsBackground = true;

            // Start
            m_simulationThread.Start();
        }

        /// <summary>
        /// Pause the execution.
        /// </summary>
        public void Pause()
        {
            // Get the method name.
            var strClassMethod = "PlaybackControl - Pause";

            // Has an effect only once records are loaded and a playback thread has been started.
            // Otherwise it is a no-op.
            try
            {
                // Lock on the simulator.
                lock (m_rtSimulator)
                {
                    // If this instance has been initialized.
                    if (m_initialized &&
                        m_isRTExecuting)
                    {
                        // Pause
                        m_rtSimulator.Pause();
                    }
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }
        }

        /// <summary>
        /// Stop executing.
        /// </summary>
        public void Stop()
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - Stop";

            try
            {
                // Lock on the simulator.
                lock (m_rtSimulator)
                {
                    // If this instance has been initialized.
                    if (m_initialized &&
                        m_isRTExecuting)
                    {
                        // Stop
                        m_rtSimulator.Stop();

                        // Cleared so the next Play starts a fresh thread rather than resuming.
                        m_isRTExecuting = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e.ToString());
            }
        }

        #endregion

        #region simulation multiplier

        /// <summary>
        /// Increase the simulation speed.
        /// </summary>
        public void IncreaseSpeed()
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - IncreaseSpeed";

            try
            {
                // Lock on the simulator.
                lock (m_rtSimulator)
                {
                    // The speed moves by 1 per call and only while below 40, so a fractional
                    // multiplier can pass the cap. For example, 39.5 goes to 40.5, and 1.5 steps
                    // down to 0.5.
                    if (m_rtSimulator.Multiplier < 40)
                    {
                        // Generate maximum of 40x multiplier for playback speed, otherwise it wreaks havoc on tandem systems.
                        m_rtSimulator.Multiplier++;
                    }

                    // Log increased playback speed.
                    Logger.Log(Level.Information, "{1} Simulating: {0}x", m_rtSimulator.Multiplier, strClassMethod);
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }
        }

        /// <summary>
        /// Decrease the simulation speed.
        /// </summary>
        public void DecreaseSpeed()
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl DecreaseSpeed";

            try
            {
                // Lock on the simulator.
                lock (m_rtSimulator)
                {
                    // The floor check happens before the step, so a speed of exactly 1 stays at 1,
                    // while 1.5 becomes 0.5.
                    if (m_rtSimulator.Multiplier > 1)
                    {
                        m_rtSimulator.Multiplier--;
                    }

                    // Log decreased playback speed.
                    Logger.Log(Level.Information, "{1} Simulating: {0}x", m_rtSimulator.Multiplier, strClassMethod);
                }
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }
        }
        
        #endregion

        /// <summary>
        /// Procedure that performs execution off of the underlying realtime simulator.
        /// This method does not exit until the data playback stops.
        /// </summary>
        private void SimulationExecutionProc()
        {
            // Get class, method name.
            var strClassMethod = "PlaybackControl - SimulationExecutionProc";

            // Runs on the background thread started by Play. ThreadAbortException is caught and
            // the abort cancelled, so an abort ends this procedure through finally without being
            // rethrown.
            try
            {
                Logger.Log(Level.Information, strClassMethod + " Simulation execution proc [STARTING]");

                // Set the correct multiplier.
                m_rtSimulator.Multiplier = m_multiplier;

                // Get sim media ref.
                var simMedia = SimMediaMgr.GetIntance().GetMedia(NodeID);

                // If no sim media is registered for this node ID, the thread exits without playing
                // anything.
                if (simMedia != null)
                {
                    // Wait for connections.
                    Logger.Log(Level.Information, strClassMethod + " Waiting for collectors to connect...");

                    // Wait for collector connections.
                    while (
                        simMedia.NumberOfACDConnectedClients == 0
                        || simMedia.NumberOfSMDRConnectedClients == 0)
                    {
                        // Poll every 10 ms until both the ACD and the SMDR streams have at least
                        // one connected collector. There is no timeout, so playback waits
                        // indefinitely for both.
                        Thread.Sleep(10);
                    }

                    // The five-second grace period gives collectors that have just connected time
                    // to settle before the first records are sent.
                    Logger.Log(Level.Information, strClassMethod + " Collectors connected, Waiting 5 seconds...");
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    // Start playing back the data.
                    if (m_catchUp)
                    {
                        // Version 9 off, version 10 on.
                        m_rtSimulator.Play(m_startTime, m_endTime, m_repCount, true);
                    }
                    else
                    {
                        // This call returns only when playback ends, after every repetition or
                        // after Stop.
                        m_rtSimulator.Play(m_startTime, m_endTime, m_repCount, false);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Cancel the abort.
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                // Log exception.
                Logger.Log(Level.Error, "{0} {1}", strClassMethod, e);
            }
            finally
            {
                // Logged on every exit path, including aborts and errors.
                Logger.Log(Level.Information, strClassMethod + " Simulation execution proc [EXITING]");

                // Clear the executing flag so the next Play starts a new thread, unless a newer thread took over.
                lock (m_rtSimulator)
                {
                    if (m_simulationThread == Thread.CurrentThread)
                    {
                        m_isRTExecuting = false;
                    }
                }
            }
        }

        #region event helpers

        /// <summary>
        /// A convenience method designed to ensure that event handlers are cleared properly.
        /// This method is used by all but one event.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <param name="args"></param>
        void FireEvent<T>(EventHandler<T> target, T args) where T : EventArgs
        {
            // If there are any subscribers.
            if (target != null)
            {
                // Fire the event.
                target(this, args);
            }
        }

        /// <summary>
        /// a convenience method denignd to ensure that event handlers are cleared properly.
        /// This method is used only when not specifying a generic event type.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="args"></param>
        void FireEvent(EventHandler handler, EventArgs args)
        {
            // If there are any subscribers.
            if (handler != null)
            {
                // Fire the event.
                handler(this, args);
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Called when the reord load is complete into memory.
        /// </summary>
        /// <param name="sender">RealMemoryStream sender reference.</param>
        /// <param name="args"></param>
        void OnRecordsLoaded(object sender, RTRecordsLoadedEventArgs args)
        {
            // Mark ready for playback.
            m_initialized = true;

            // Get the class, method name.
            var strClassMethod = "PlaybackControl - OnRecordsLoaded";

            // Notify the world.
            FireEvent(LoadingComplete, args);

            // If the playback control should automatically start.
            if (m_startOnLoad)
            {
                // Log start simulation.
                Logger.Log(Level.Information, "{1} Records loaded, auto-play starting - Node:[{0}]", m_nodeID, strClassMethod);

                // Begin playback.
                Play();
            }
        }

        /// <summary>
        /// Called when a AcdRecord is received in realtime.
        /// The event is fed from a FIFO is proxied to listeners.
        /// </summary>
        /// <param name="sender">AcdRecord sender reference.</param>
        /// <param name="args"></param>
        void OnRealTimeACDEvent(object sender, RTRecordEventArgs args)
        {
            // Get raw record.
            var strACDRecord = args.RawRecord;

            // Send the ANI record.
            m_streamSimulator.ACD.CustomInjection(args.MediaServer, strACDRecord);

            // Notify the world of this event.
            FireEvent(AcdRecordReceived, args);
        }

        /// <summary>
        /// Called when a SmdrRecord is received in realtime.
        /// The event is fed from a FIFO is proxied to listeners.
        /// </summary>
        /// <param name="sender">SmdrRecord sender reference.</param>
        /// <param name="args"></param>
        void OnRealTimeSMDREvent(object sender, RTRecordEventArgs args)
        {
            // Get raw record.
            var strSMDRRecord = args.RawRecord.TrimEnd(' ');

            // Send the ANS record.
            m_streamSimulator.SMDR.SendRecord(args.MediaServer, strSMDRRecord, false);

            // Notify the world of this event.
            FireEvent(SmdrRecordReceived, args);
        }

        /// <summary>
        /// Called when the simulation is complete.
        /// [Loop all requested times]
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_SimulationCompleteEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_SimulationCompleteEvent";

            // Log event.
            Logger.Log(Level.Information, "{1} Simulation complete - NodeID:[{0}]", m_nodeID, strClassMethod);

            // FireEvent skips a null delegate, so raising with no subscribers is harmless.
            FireEvent(SimulationComplete, e);
        }

        /// <summary>
        /// Called when an iteration has been completed, and importantly
        /// there are more left to process.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_IterationCompleteEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_IterationCompleteEvent";
            
            // Log event.
            Logger.Log(Level.Information, "{1} Iteration complete - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded after each completed repetition.
            FireEvent(IterationComplete, e);
        }

        /// <summary>
        /// Called when an iteration has been started.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_IterationStartedEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_IterationStartedEvent";

            // Log event.
            Logger.Log(Level.Information, " {1} Iteration started - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded at the start of each repetition.
            FireEvent(IterationStarted, e);
        }

        /// <summary>
        /// Called when then simulator has started loading records.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_LoadingStartedEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_LoadingStartedEvent";

            // Log event.
            Logger.Log(Level.Information, "{1} Loading started - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded before records start loading. LoadingComplete follows from
            // OnRecordsLoaded.
            FireEvent(LoadingStarted, e);
        }

        /// <summary>
        /// Called when the execution has been stopped.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_SimulationStoppedEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_SimulationStoppedEvent";

            // Log event.
            Logger.Log(Level.Information, "{1} Simulation stopped - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded after playback stops.
            FireEvent(SimulationStopped, e);
        }

        /// <summary>
        /// Called when the execution has been paused.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_SimulationPausedEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_SimulationPausedEvent";

            // Log event.
            Logger.Log(Level.Information, "{1} Simulation paused - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded when playback is paused.
            FireEvent(SimulationPaused, e);
        }

        /// <summary>
        /// Called when execution has begun.
        /// </summary>
        /// <param name="sender">Realtime simulator sender reference.</param>
        /// <param name="e"></param>
        void m_rtSimulator_SimulationStartedEvent(object sender, EventArgs e)
        {
            // Get the class, method for logging.
            var strClassMethod = "PlaybackControl - m_rtSimulator_SimulationStartedEvent";

            // Log event.
            Logger.Log(Level.Information, "{1} Simulation started - NodeID:[{0}]", m_nodeID, strClassMethod);

            // Forwarded when playback begins.
            FireEvent(SimulationStarted, e);
        }

        #endregion
    }
}
