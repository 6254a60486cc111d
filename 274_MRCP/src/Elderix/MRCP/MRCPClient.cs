/*
 * Wraps a native UniMRCP client for speech recognition and synthesis. Static members initialize
 * the platform, load or unload one shared UniMRCPClient, and publish recognizer callbacks on a
 * process-wide observable stream. Each instance holds one recognizer session and one synthesizer
 * session, each with its own audio termination and channel. The expected order is Initialize, then
 * Reload to load the client, then GetSessionForRecognizer or GetSessionForSynthesiser, then
 * Recognize or Speak (which create channels lazily), and finally TerminateSession,
 * TerminateAllSessions or Dispose; Terminate unloads and deinitializes the platform. Request
 * methods send an MRCP message and then block a worker thread in WaitHandle.WaitAny over channel
 * and session events, turning the signalled index into a result and a statistics counter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using jaltaRen.Framework.Common.Logging;

using Elderix.Routing.Workflow.Common.MRCP;
using Elderix.MRCP.SpeechRecognition;
using Elderix.MRCP.Properties;

namespace Elderix.MRCP
{
    /// <summary>
    /// Sealed and disposable. It also has a finalizer, so an instance that is never disposed is
    /// still unregistered and its sessions are terminated when the GC finalizes it.
    /// </summary>
    public sealed class MRCPClient : IDisposable
    {
        /// <summary>
        /// Starts as the entry assembly's directory. Initialize replaces it with the log directory,
        /// and Load passes it to the UniMRCPClient constructor as the root directory.
        /// </summary>
        private static string mRootDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        /// <summary>
        /// Registry of live instances, keyed by Instance. HasActiveSessions and GetAllStats read
        /// it, the constructor adds to it, and Dispose removes from it. A concurrent dictionary
        /// lets instances be created and disposed on different threads.
        /// </summary>
        private static ConcurrentDictionary<int, MRCPClient> ClientInstances = new ConcurrentDictionary<int, MRCPClient>();
        /// <summary>
        /// Shared counter behind Instance numbers. Interlocked.Increment returns the new value, so
        /// after subtracting one the first instance gets 0 and the second gets 1.
        /// </summary>
        private static int InstanceSN = 0;

        /// <summary>
        /// Stays at its default of 0 when the constructor skips registration because MRCP was not
        /// initialized.
        /// </summary>
        private readonly int Instance;

        /// <summary>
        /// Set by Initialize and cleared by Terminate. Together with Loaded, it gates every request
        /// through CanProcessRequest.
        /// </summary>
        public static bool Initialized { get; private set; }
        /// <summary>
        /// True while the shared native client built by Load exists. Unload clears it.
        /// </summary>
        public static bool Loaded { get; private set; }
        /// <summary>
        /// Per-instance counters, created at the end of the constructor. It therefore stays null
        /// when MRCP was not initialized at construction time.
        /// </summary>
        public MRCPStats Stats { get; set; }

        /// <summary>
        /// Read in the Dispose log message and nowhere else.
        /// </summary>
        private readonly DateTime CreationDate = DateTime.Now;

        /// <summary>
        /// One subject for the whole process. The recognizer callbacks are static, so events from
        /// every instance's channels arrive here, and subscribers have to tell them apart by
        /// SessionId.
        /// </summary>
        private static Subject<MrcpEventArgs> mEventStream = new Subject<MrcpEventArgs>();
        /// <summary>
        /// Exposed as IObservable so that callers can subscribe but cannot push events themselves.
        /// </summary>
        public static IObservable<MrcpEventArgs> EventStream
        {
            get
            {
                return mEventStream;
            }
        }

        /// <summary>
        /// Registers the instance only when the platform is already initialized. Otherwise it logs
        /// a warning and leaves Stats null and Instance at 0. Exceptions are logged, not thrown, so
        /// a constructed object may be only partly set up.
        /// </summary>
        public MRCPClient(Token loggingToken = null)
        {
            if (Initialized)
            {
                try
                {
                    mLoggingToken = loggingToken;
                    // Interlocked makes instance numbers unique even when instances are
                    // constructed concurrently.
                    Instance = Interlocked.Increment(ref InstanceSN) - 1;

                    // With unique numbers, TryAdd can fail only if an entry with the same key is
                    // still present. The failure is logged and construction continues.
                    if (!ClientInstances.TryAdd(Instance, this))
                        Log(Level.INFO, "Unable to Add MRCP Client Instance No. [{0}] to Client Collection]", new object[] { Instance });

                    Log(Level.INFO, "MRCP Client Instance No. [{0}] created. Total Instances [{1}]", new object[] { Instance, ClientInstances.Count });
                    // The null-conditional operator means a null logging token gives the stats a
                    // null redirect token instead of throwing.
                    Stats = new MRCPStats(loggingToken?.RedirectToken);
                }
                catch (Exception exception)
                {
                    Log(exception);
                }
            }
            else
                Log(Level.WARN, "Unable to create MRCP client instance. MRCP is not initialized!", new object[] { });
        }

        /// <summary>
        /// Safety net for instances that are not disposed. Dispose calls GC.SuppressFinalize, so
        /// after an explicit Dispose this does not run again.
        /// </summary>
        ~MRCPClient()
        {
            Dispose();
        }

        #region Loger Token

        /// <summary>
        /// Passed to sessions and channels created by this instance, so their log lines carry the
        /// same token.
        /// </summary>
        private Token mLoggingToken = null;

        /// <summary>
        /// Logs with this instance's token. If that logging call throws, the failure itself is
        /// logged without a token, and the original exception is not logged.
        /// </summary>
        public void Log(Exception exception)
        {
            try
            {
                Logger.Log(mLoggingToken, exception);
            }
            catch (Exception loggingException)
            {
                Logger.Log(loggingException);
            }
        }

        /// <summary>
        /// Wraps the format with a prefix and the calling thread id before the arguments are
        /// applied. For example, "Disposing" logged on managed thread 7 becomes "MRCP -
        /// Disposing\t(Thread 7)". Placeholders in messageFormat are kept, so messageParams still
        /// fill them.
        /// </summary>
        public void Log(Level level, String messageFormat, params object[] messageParams)
        {
            try
            {
                StringBuilder messageBuilder = new StringBuilder(messageFormat);

                messageBuilder.Insert(0, String.Format("MRCP - ", new object[] { }));

                messageBuilder.Append(String.Format("\t(Thread {0})", Thread.CurrentThread.ManagedThreadId));
                Logger.Log(level, mLoggingToken, messageBuilder.ToString(), messageParams);
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }
        #endregion

        #region Unimrcp Call backs

        /// <summary>
        /// The single native client shared by all instances. CreateSession builds sessions on it.
        /// It is null before Load and after Unload.
        /// </summary>
        private static UniMRCPClient mClient = null;

        /// <summary>
        /// Handed to each recognition channel and called from the channel with a session id and its
        /// interpretations. An empty list is published as NOSPEECH and a non-empty one as SPEECH. A
        /// null list throws on Count and ends in the catch block below.
        /// </summary>
        public static void OnSpeechDetectedCallBack(string sessionID, List<SpeechInterpretation> speech)
        {
            try
            {
                Logger.Log(Level.DEBUG, "{0} - NHDebug - Raising Speech Dtetected Event", new object[] { });

                // Subject.OnNext calls observers synchronously, so an exception thrown by a
                // subscriber's handler is caught and logged here instead of reaching the native
                // callback.
                mEventStream.OnNext(new SpeechDetectedEventArgs
                {
                    SessionId = sessionID,
                    EventCause = (speech.Count == 0) ? "NOSPEECH" : "SPEECH",
                    Speech = speech
                });
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, "MRCPClient - EventStream - Error notifying event subscribers (OnSpeechDetected) for session [{0}]. ---> See Exception for details", new object[] { sessionID });
                Logger.Log(exception);
            }
        }

        /// <summary>
        /// Only logs the grammar and session; nothing is published for this event.
        /// </summary>
        public static void OnGrammarDefinedCallBack(string sessionID, string grammar)
        {
            Logger.Log(Level.INFO, "Grammar file [{0}] body for sessionID [{1}]", new object[] { grammar, sessionID });
        }

        /// <summary>
        /// Publishes a START-OF-INPUT event with null Speech, so subscribers must not dereference
        /// Speech for this cause.
        /// </summary>
        public static void OnStartOfInputCallBack(string sessionID)
        {
            try
            {
                mEventStream.OnNext(new SpeechDetectedEventArgs
                {
                    SessionId = sessionID,
                    EventCause = "START-OF-INPUT",
                    Speech = null
                });
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, "MRCPClient - EventStream  - Error notifying event subscribers (OnStartOfInput) for session [{0}]. ---> See Exception for details", new object[] { sessionID });
                Logger.Log(exception);
            }
        }

        #endregion

        #region Native MRCP Methods

        /// <summary>
        /// Sets up the native platform but does not create the client; Reload or Load must follow
        /// before requests can run. Native logging goes at DEBUG priority to UniMRCP.log inside the
        /// given directory. If StaticInitialize throws, Initialized ends up false and the error is
        /// logged rather than thrown.
        /// </summary>
        public static void Initialize(string LogDirectory)
        {
            try
            {
                // Assigned before StaticInitialize runs, so the directory is kept even if
                // initialization fails, and Load later uses it as the client root.
                mRootDir = LogDirectory;
                Logger.Log(Level.INFO, "Initializing MRCP platform...", new object[] { });

                var logFile = Path.Combine(mRootDir, "UniMRCP.log");

                Logger.Log(Level.DEBUG, "Initializing MRCP root directory to [{0}] and logfile [{1}]", new object[] { mRootDir, logFile });
                UniMRCPClient.StaticInitialize(mRootDir, UniMRCPLogPriority.DEBUG, UniMRCPLogOutput.OUTPUT_FILE, logFile);
                
                Initialized = true;

                Logger.Log(Level.INFO, "MRCP platform initialized successfully.", new object[] { });
            }
            catch (Exception exception)
            {
                Initialized = false;
                Logger.Log(Level.ERROR, "Unable to initialize MRCP platform. See exception below for details:\r\n{0} ", new object[] { exception });
            }
        }

        /// <summary>
        /// Unload runs first so that the native client is released before the platform is
        /// deinitialized. Its return value is not checked, so the deinitialize step below still
        /// runs when Unload declined because sessions were active.
        /// </summary>
        public static void Terminate()
        {
            Unload();

            try
            {
                if (Initialized)
                {
                    Logger.Log(Level.INFO, "Terminating MRCP platform...", new object[] { });

                    UniMRCPClient.StaticDeinitialize();

                    Logger.Log(Level.INFO, "MRCP platform terminated successfully", new object[] { });

                    Initialized = false;
                }
                else
                    Logger.Log(Level.WARN, "Unable to terminate MRCP platform. MRCP is not initialized!", new object[] { });
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, "Error occurred in Terminate MRCP. See exception below for details:\r\n{0}", new object[] { exception });
            }
        }

        /// <summary>
        /// Returns whether a client is loaded afterwards. When a client already exists it is loaded
        /// again only if Unload succeeds; if Unload refuses because sessions are active, the method
        /// returns false and the old client stays in place with Loaded still true. When nothing is
        /// loaded it simply calls Load.
        /// </summary>
        public static bool Reload()
        {
            var isLoaded = false;

            if (Loaded)
            {
                if (Unload())
                    isLoaded = Load();
            }
            else
                isLoaded = Load();

            return isLoaded;
        }

        /// <summary>
        /// Builds the shared native client from mRootDir. It refuses and returns false when the
        /// platform is not initialized. Constructor exceptions are logged and leave Loaded
        /// unchanged.
        /// </summary>
        private static bool Load()
        {
            var isLoaded = false;

            if (Initialized)
            {
                try
                {
                    Logger.Log(Level.INFO, "Loading MRCP Client...", new object[] { });

                    Logger.Log(Level.DEBUG, "Setting MRCP root directory to [{0}]", new object[] { mRootDir });
                    mClient = new UniMRCPClient(mRootDir, true);

                    // Both flags are set only after the UniMRCPClient constructor has returned, so
                    // a constructor that throws leaves Loaded false.
                    Loaded = isLoaded = true;

                    Logger.Log(Level.INFO, "MRCP Client loaded successfully!", new object[] { });
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.ERROR, "Unable to load MRCP Client. See exception below for details:\r\n{0} ", new object[] { exception });
                }
            }
            else
                Logger.Log(Level.WARN, "Unable to load MRCP Client. MRCP is not initialized!", new object[] { });

            return isLoaded;
        }

        /// <summary>
        /// Returns false with no logging when no client is loaded. It also returns false, with a
        /// warning, while any registered instance still holds a session reference. On success the
        /// native client is destroyed, disposed and dropped.
        /// </summary>
        public static bool Unload()
        {
            var isUnloaded = false;

            try
            {
                if (mClient != null)
                {
                    if (!HasActiveSessions)
                    {
                        Logger.Log(Level.INFO, "Disposing MRCP Client...", new object[] { });

                        // Destroy runs before Dispose, and the field is cleared only after both
                        // calls succeed. An exception from either call leaves mClient and Loaded
                        // untouched.
                        mClient.Destroy();
                        mClient.Dispose();
                        mClient = null;
                        Loaded = false;
                        isUnloaded = true;

                        Logger.Log(Level.INFO, "MRCP Client disposed", new object[] { });
                    }
                    else
                        Logger.Log(Level.WARN, "Unable to dispose MRCP Client. MRCP has active sessions!", new object[] { });
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, "Error occurred in dispose MRCP Client. See exception below for details:\r\n{0}", new object[] { exception });
            }

            return isUnloaded;
        }

        /// <summary>
        /// Checks session references, not session state. A terminated session still counts until
        /// ClearSession or TerminateAllSessions sets the field to null.
        /// </summary>
        public static bool HasActiveSessions
        {
            get
            {
                return ClientInstances.Any(p => p.Value.SessionSynth != null || p.Value.SessionRecog != null);
            }
        }

        /// <summary>
        /// Getting Accumulated statistics of all instances
        /// </summary>
        public static MRCPStats GetAllStats()
        {
            // Aggregate folds from left to right. For three instances A, B and C the result is
            // Accumulate(Accumulate(A, B), C). The Any check below returns null for an empty
            // registry, because Aggregate throws InvalidOperationException on an empty sequence.
            Func<MRCPStats, MRCPStats, MRCPStats> accumulate = MRCPStats.Accumulate;
            IEnumerable<MRCPStats> all = ClientInstances.Select(p => p.Value.Stats);

            if (all.Any())
                return all.Aggregate((a, b) => accumulate(a, b));
            else
                return null;
        }

        /// <summary>
        /// Logs combined recognizer and synthesizer statistics only while the platform is both
        /// initialized and loaded. Exceptions are logged, not thrown.
        /// </summary>
        public static void LogAllStats()
        {
            try
            {
                if (Initialized && Loaded)
                {
                    var stat = GetAllStats();
                    if (stat != null)
                    {
                        // Renames the combined statistics object so the log lines identify it as
                        // the total across instances.
                        stat.Name = "All Instances";
                        Logger.Log(Level.INFO, stat.GetCurrentStats(MrcpStatsRequestTypes.Recognizer), new object[] { });
                        Logger.Log(Level.INFO, stat.GetCurrentStats(MrcpStatsRequestTypes.Synthesiser), new object[] { });
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }

        /// <summary>
        /// Returns true when this instance has a recognition termination and channel for the given
        /// session. Existing resources are reused if the channel already belongs to that session;
        /// otherwise new ones are created. A disposing session or a platform that is not ready
        /// gives false. A null session throws on Disposing, and that is logged and also returns
        /// false.
        /// </summary>
        public bool CreateResourcesForRecognition(MRCPSession session)
        {
            var resourceCreated = false;

            try
            {
                if (CanProcessRequest(true) && !session.Disposing)
                {
                    // A channel bound to a different session is replaced. The old channel is not
                    // disposed here; TerminateSession or DisposeResourcesForRecognition handles
                    // that.
                    if (ChannelSpeechRec == null || ChannelSpeechRec.Session != session)
                    {
                        // The termination has to exist first because the channel constructor takes
                        // it. An exception from the termination is rethrown and ends in the catch
                        // block below.
                        TerminationSpeechRec = CreateTerminationForRecognition(session);
                        ChannelSpeechRec = CreateChannelForRecognition(session, TerminationSpeechRec);
                    }

                    // CreateChannelForRecognition returns null on timeout or session termination,
                    // which makes this result false.
                    resourceCreated = (TerminationSpeechRec != null && ChannelSpeechRec != null);
                }
            }
            catch (Exception exception)
            {
                Log(Level.ERROR, "Unable to create resources for Recognizer. See exception below for details: {0} ", new object[] { exception });
            }

            return resourceCreated;
        }

        /// <summary>
        /// Synthesis counterpart of CreateResourcesForRecognition, with the same reuse rule and the
        /// same result: true only when both the synthesis termination and the synthesizer channel
        /// exist for this session.
        /// </summary>
        public bool CreateResourcesForSynthesis(MRCPSession session)
        {
            var resourceCreated = false;

            try
            {
                if (CanProcessRequest(true) && !session.Disposing)
                {
                    if (ChannelSpeechSynth == null || ChannelSpeechSynth.Session != session)
                    {
                        TerminationSpeechSynth = CreateTerminationForSynthesis(session);
                        ChannelSpeechSynth = CreateChannelForSynthesis(session, TerminationSpeechSynth);
                    }

                    resourceCreated = (TerminationSpeechSynth != null && ChannelSpeechSynth != null);
                }
            }
            catch (Exception exception)
            {
                Log(Level.ERROR, "Unable to create resources for Synthesiser. See exception below for details:\r\n{0} ", new object[] { exception });
            }

            return resourceCreated;
        }

        /// <summary>
        /// Builds a session on the shared native client and copies this instance's logging token
        /// onto it. It returns null when the platform is not ready or the constructor throws. The
        /// readiness check runs quietly, so only the warning below is logged.
        /// </summary>
        public MRCPSession CreateSession(String mrcpProfile, String callId)
        {
            try
            {
                if (CanProcessRequest(false))
                    return new MRCPSession(mClient, mrcpProfile, callId) { LoggingToken = mLoggingToken };
                else
                    Log(Level.WARN, "Unable to create MRCP session. MRCP is not ready!", new object[] { });
            }
            catch (Exception exception)
            {
                Log(exception);
            }

            return null;
        }
      
        /// <summary>
        /// The recognizer-side session, its audio termination and its channel. The channel's
        /// Session property is what the resource and stop logic compare against.
        /// </summary>
        private MRCPSession SessionRecog { get; set; } = null;
        private Termination TerminationSpeechRec { get; set; } = null;
        private Channel ChannelSpeechRec { get; set; } = null;

        /// <summary>
        /// The synthesizer-side counterparts. They use the Methods types, not the SpeechRecognition
        /// ones.
        /// </summary>
        private MRCPSession SessionSynth { get; set; } = null;
        private Methods.Termination TerminationSpeechSynth { get; set; } = null;
        private Methods.SynthesizerChannel ChannelSpeechSynth { get; set; } = null;
        /// <summary>
        /// Used as a concurrent set of sessions whose termination is in progress. TryAdd in
        /// TerminateSession rejects a second concurrent request for the same session.
        /// </summary>
        private readonly ConcurrentDictionary<MRCPSession, bool> TerminatingSessions = new ConcurrentDictionary<MRCPSession, bool>();

        /// <summary>
        /// Runs on the thread pool. It reuses the current synthesizer session unless that session
        /// is missing or terminated, and on reuse it only updates CallId. A CreateSession counter
        /// is recorded only when a new session was actually created, and the task yields null if
        /// creation failed.
        /// </summary>
        public Task<MRCPSession> GetSessionForSynthesiser(String mrcpProfile, string callId)
        {
            return Task.Run(() =>
            {
                if (SessionSynth == null || SessionSynth.IsTerminated)
                {
                    // A terminated session is replaced here without its synthesis resources being
                    // disposed first.
                    if (SessionSynth != null && SessionSynth.IsTerminated)
                    {
                        Log(Level.WARN, "Detected session(Synthesiser) has been terminated! Creating a new one...", new object[] { });
                    }

                    SessionSynth = CreateSession(mrcpProfile, callId);
                    if(SessionSynth != null)
                    {
                        Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.CreateSession);
                    }
                }
                else
                    SessionSynth.CallId = callId;

                return SessionSynth;
            });
        }

        /// <summary>
        /// Unlike the synthesizer variant, this hands back a new session on each call. A terminated
        /// or still-live previous session has its recognition channel disposed and is itself
        /// disposed before CreateSession runs. The CreateSession counter is recorded only when the
        /// old session was missing or terminated.
        /// </summary>
        public Task<MRCPSession> GetSessionForRecognizer(String mrcpProfile, string callId)
        {
            return Task.Run(() =>
            {
                if (SessionRecog == null || SessionRecog.IsTerminated)
                {
                    if (SessionRecog != null && SessionRecog.IsTerminated)
                    {
                        Log(Level.WARN, "Detected session(Recognizer) has been terminated! Creating a new one...", new object[] { });
                        // The channel's resources are released before the session because
                        // DisposeResourcesForRecognition matches the channel by its Session
                        // reference.
                        DisposeResourcesForRecognition(SessionRecog);
                        SessionRecog.Dispose();
                    }

                    SessionRecog = CreateSession(mrcpProfile, callId);
                    if(SessionRecog != null)
                    {
                        Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.CreateSession);
                    }
                }
                else
                {
                    // The live-session branch does not record a CreateSession statistic, so the
                    // counter reflects first and replacement-after-termination creations only.
                    Log(Level.INFO, "Session Recognizer already exists creating a new only and disposing the old one", new object[] { });
                    DisposeResourcesForRecognition(SessionRecog);
                    SessionRecog.Dispose();
                    SessionRecog = CreateSession(mrcpProfile, callId);
                }

                // SessionRecog may be null here when CreateSession failed, and the task then
                // returns null.
                Log(Level.INFO, "Session Recognizer mrcp profile [{0}] callid [{1}] state [{2}] HashCode [{3}]", new Object[] {mrcpProfile,callId,SessionRecog?.State,SessionRecog?.GetHashCode()});

                return SessionRecog;
            });
        }

        /// <summary>
        /// Needs both static flags. The quiet form is used by CreateSession, which logs its own
        /// warning instead.
        /// </summary>
        private bool CanProcessRequest(bool verbose = true)
        {
            var canProcessRequest = (Initialized && Loaded);

            if (verbose && !canProcessRequest)
                Log(Level.WARN, "MRCP Client is unable to process request. MRCP is not ready!", new object[] { });
            
            return canProcessRequest;
        }

        /// <summary>
        /// Targets the current recognizer channel and returns false without sending when the
        /// platform is not ready.
        /// </summary>
        public async Task<bool> StartInputTimers()
        {
            if (CanProcessRequest(true))
                return await StartInputTimers(this.ChannelSpeechRec, 5000);
            else
                return await Task.FromResult(false);
        }

        /// <summary>
        /// Sends START-INPUT-TIMERS only while the channel is in the processing state. A true
        /// result means the message was sent; no response is awaited, and the timeout argument is
        /// not used in the body.
        /// </summary>
        private Task<bool> StartInputTimers(Elderix.MRCP.SpeechRecognition.Channel channel, int timeout)
        {
            Log(Level.DEBUG, "{0} - Recognizer [START INPUT TIMERS] requested", new object[] { this });

            return Task.Factory.StartNew(() =>
            {
                var isStartTimerSent = false;

                try
                {
                    if (channel != null && channel.CanProcessRequest && channel.State == SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                    {
                        Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.StartInputTimersRequested);
                        if (channel.CreateStartInputTimersMessage().Send())
                            isStartTimerSent = true;
                        else
                            Log(Level.ERROR, "{0} - Unable to send MRCP message Recognizer [START INPUT TIMERS]", new object[] { this });
                    }
                    else
                        Log(Level.WARN, "{0} - Unable to request Recognizer [START INPUT TIMERS]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to Send recognizer [START INPUT TIMERS] message. See exception below for details: {0}", new object[] { exception });

                }

                return isStartTimerSent;
            });
        }

        /// <summary>
        /// Stops the current recognizer session and channel with a 5 second wait for confirmation.
        /// </summary>
        public async Task<bool> StopRecognize()
        {
            if (CanProcessRequest(true))
                return await this.StopRecognize(SessionRecog, ChannelSpeechRec, 5000);
            else
                return await Task.FromResult(false);
        }

        /// <summary>
        /// The StopRequested counter is recorded before the channel is checked, so it also counts
        /// requests that are refused. Success means RecognizeStopped (index 0) fired before the
        /// timeout. GeneralFailure (1), TerminatedUnexpectedly (2) or WaitHandle.WaitTimeout (258)
        /// all give false.
        /// </summary>
        private Task<bool> StopRecognize(MRCPSession session, Channel channel, int timeout)
        {
            Log(Level.DEBUG, "{0} - Recognizer [STOP] requested", new object[] { this });

            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.StopRequested);
            return Task.Factory.StartNew(() =>
            {
                var isRecognitionStopped = false;

                try
                {
                    if (channel != null && channel.CanProcessRequest && channel.State == SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                    {
                        // The message is built from the ChannelSpeechRec field, while the wait
                        // below uses the channel argument. Both calls from this class pass that
                        // same field.
                        if (this.ChannelSpeechRec.CreateStopRecognitionMessage().Send())
                        {
                            var stopStatus = WaitHandle.WaitAny(new WaitHandle[]{
                            channel.RecognizeStopped,
                            channel.GeneralFailure,
                            session.TerminatedUnexpectedly
                        }, timeout);

                            if (stopStatus == 0) isRecognitionStopped = true;
                        }
                        else
                            Log(Level.ERROR, "{0} - Unable to send MRCP message Recognizer [STOP]", new object[] { this });
                    }
                    else
                        Log(Level.WARN, "{0} - Unable to request Recognizer [STOP]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to Stop Recognition. See exception below for details: {0}", new object[] { exception });
                }

                return isRecognitionStopped;
            });
        }



        /// <summary>
        /// Validates the session, makes sure recognition resources exist, and then runs the full
        /// request. If resources cannot be created, the session is terminated and disposed, so the
        /// caller needs a new one from GetSessionForRecognizer. The speech-completion timeout sent
        /// to the server comes from Settings.Default.RecognizerSpeechCompletionTimeout, not from
        /// the speechCompletionTimeout parameter.
        /// </summary>
        public async Task<bool> Recognize(MRCPSession session, Stream audioStream, String language, String speechGrammar, Double confidenceThreshold, Boolean startInputTimers, int noInputTimeout, int recognitionTimeout, int speechCompletionTimeout = 650)
        {
            if (CanProcessRequest(true))
            {
                if (session == null)
                {
                    Log(Level.ERROR, "Unable to request Recognizer [RECOGNIZE]. session is NULL", new object[] { });
                    return false;
                }

                if (!this.CreateResourcesForRecognition(session))
                {
                    Log(Level.ERROR, "Unable to request Recognizer [RECOGNIZE]. Unable to create resources. Request terminating session.", new object[] { });
                    await TerminateSession(session);
                    return false;
                }

                return await this.Recognize(session, ChannelSpeechRec, TerminationSpeechRec, audioStream, language, speechGrammar, confidenceThreshold, startInputTimers, noInputTimeout, recognitionTimeout, Settings.Default.RecognizerSpeechCompletionTimeout);
            }
            else
                return await Task.FromResult(false);
        }

        /// <summary>
        /// Runs DEFINE-GRAMMAR and then RECOGNIZE on a worker thread, blocking through both
        /// replies. It refuses a channel that is already processing. The result is true when
        /// recognition completed or was stopped; failures, timeouts and session termination give
        /// false. Each outcome updates exactly one statistics counter.
        /// </summary>
        private Task<bool> Recognize(MRCPSession session, Elderix.MRCP.SpeechRecognition.Channel channel, Elderix.MRCP.SpeechRecognition.Termination termination, Stream audioStream, String language, String speechGrammar, Double confidenceThreshold, Boolean startInputTimers, int noInputTimeout, int recognitionTimeout, int speechCompletionTimeout)
        {
            Log(Level.DEBUG, "{0} - Recognizer [RECOGNIZE] was requested", new object[] { this });

            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Requested);

            return Task.Factory.StartNew(() =>
            {
                var isSuccessful = false;

                try
                {
                    if (channel != null && channel.CanProcessRequest && channel.State != SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                    {
                        Log(Level.DEBUG, "{0} - Recognizer Channel - Reset State . Current State [{1}]", new object[] { this, channel.State });
                        channel.ResetState();

                        // GetLoggingTag dereferences session.LoggingToken, so a session without a
                        // token throws here and the request is counted as Failed by the catch
                        // block.
                        var loggingTag = GetLoggingTag(session);
                        var callId = session.CallId;

                        //Attach audio stream so recognizing requests can stream the audio for the MRCP client.
                        termination.SetAudioStream(audioStream);

                        if (!channel.CreateDefineGrammarMessage(callId, speechGrammar).Send())
                        {
                            Log(Level.ERROR, "{0} - Unable to send MRCP message: [DEFINE GRAMMAR]", new object[] { this });
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Failed);

                            return false;
                        }

                        // The grammar reply gets 5 seconds. Indexes are 0 for defined, 1 for
                        // general failure and 2 for session terminated, while 258
                        // (WaitHandle.WaitTimeout) means none of them fired in time.
                        var timeout = 5000;
                        var result = WaitHandle.WaitAny(new WaitHandle[] {
                            channel.GrammarDefined,
                            channel.GeneralFailure,
                            session.TerminatedUnexpectedly
                        }, timeout);

                        // Any result other than 0 ends the request. For example, result 258 logs
                        // the timeout reason and records Timeout, and result 2 records
                        // SessionForcedTerminated.
                        if (result != 0)
                        {
                            Log(Level.ERROR, "{0} - Unable to define grammar. Reason [{1}]", new object[] { this, result == 2 ?
                                "Session terminated" : (result == 1) ? "General Failure" : "Timeout waiting for MRCP response (5 sec)" });
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, result == WaitHandle.WaitTimeout ? MrcpStatsRequests.Timeout :
                                                                                   result == 2 ? MrcpStatsRequests.SessionForcedTerminated :
                                                                                   MrcpStatsRequests.Failed);
                            return false;
                        }

                        // CanProcessRequest is checked again because the channel may have changed
                        // state while waiting for the grammar reply.
                        if (channel != null && channel.CanProcessRequest)
                        {
                            if (!channel.CreateRecognizeMessage(callId, confidenceThreshold, noInputTimeout, recognitionTimeout, speechCompletionTimeout, language, startInputTimers, loggingTag).Send())
                            {
                                Log(Level.ERROR, "{0} - Unable to send MRCP message: Recognizer [RECOGNIZE]", new object[] { this });
                                Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Failed);
                                return false;
                            }

                            // Recognition itself may take up to 300000 ms, that is five minutes,
                            // before the wait gives up.
                            timeout = 300000;
                            var status = WaitHandle.WaitAny(new WaitHandle[] {
                            channel.RecognizeCompleted,
                            channel.RecognizeStopped,
                            channel.RecognizeFailure,
                            channel.GeneralFailure,
                            session.TerminatedUnexpectedly
                        }, timeout);

                            // A stopped recognition counts as success, because StopRecognize is an
                            // expected way to end a request.
                            if (status == 0 || status == 1)
                            {
                                Log(Level.DEBUG, "{0} - NHDebug - Recognition completed or stopped.", new object[] { this });
                                isSuccessful = true;
                            }

                            // The stats mapping follows the WaitAny array order: 0 is completion,
                            // 1 is stop, 2 and 3 are recognizer or general failure, 4 is the
                            // session terminating, and WaitHandle.WaitTimeout (258) falls through
                            // to Timeout.
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, status == 0 ? MrcpStatsRequests.Completed :
                                                                                     status == 1 ? MrcpStatsRequests.StopRequested :
                                                                                    (status == 2 || status == 3) ? MrcpStatsRequests.Failed :
                                                                                     status == 4 ? MrcpStatsRequests.SessionForcedTerminated :
                                                                                     MrcpStatsRequests.Timeout);
                        }
                        else
                        {
                            Log(Level.WARN, "{0} - Unable to request Recognizer [RECOGNIZE]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Denied);
                        }
                    }
                    else
                    {
                        Log(Level.WARN, "{0} - Unable to request Recognizer [DEFINE GRAMMAR]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });
                        Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Denied);
                    }
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "{0} - Unable to Start Recognition. See Exception below for details:\r\n{1}", new object[] { this, exception });
                    Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.Failed);

                    isSuccessful = false;
                }
                finally
                {
                    // Runs after the early returns too. A channel left in the error state has its
                    // resources disposed, and the session reference is cleared so the next Get
                    // call builds a fresh session. The session object itself is not disposed here.
                    if (channel != null && channel.State == SpeechChannelStates.SPEECH_CHANNEL_ERROR)
                    {
                        DisposeResourcesForRecognition(session);
                        ClearSession(session);
                    }
                }

                return isSuccessful;
            });
        }

        /// <summary>
        /// Speak
        /// </summary>
        /// <returns>Synthesized audio buffer</returns>
        public async Task<byte[]> Speak(MRCPSession session, String message, String voicename, String language)
        {
            // Sends SPEAK on a worker thread using the existing synthesizer channel. This overload
            // does not check readiness or create resources, so it returns null when no channel
            // exists or the send fails.
            var isSent = await Task.Factory.StartNew(() =>
            {
                if (this.ChannelSpeechSynth == null || !this.ChannelSpeechSynth.CreateSpeakMessage(message, voicename, language, GetLoggingTag(session)).Send())
                {
                    Log(Level.ERROR, "{0} - Unable to send MRCP message [SPEAK]", new object[] { this });
                    return false;
                }
                return true;
            });

            if (!isSent)
                return null;

            // No timeout is given, so the caller blocks until the channel signals completion or a
            // playback error.
            WaitHandle.WaitAny(new WaitHandle[] { ChannelSpeechSynth.PlaybackCompleted, ChannelSpeechSynth.PlaybackError });

            // The termination's buffer is returned whichever of the two events fired, so after a
            // playback error it may hold partial audio.
            return TerminationSpeechSynth.mStream.Buffer;
        }

        /// <summary>
        /// Returns a status code: -1 when the platform is not ready, and -3 for a null session or
        /// when resources cannot be created (the session is then terminated). Otherwise it returns
        /// the code from the private overload, where -1 means playback was stopped, so -1 has two
        /// meanings.
        /// </summary>
        public async Task<int> Speak(MRCPSession session, Action<byte[]> playback, Stream audioStream, String message, String voicename, String language)
        {
            if (CanProcessRequest(true))
            {
                if (session == null)
                {
                    Log(Level.ERROR, "Unable to request Synthesiser [Speak]. session is NULL", new object[] { });
                    return -3;
                }

                if (!this.CreateResourcesForSynthesis(session))
                {
                    Log(Level.ERROR, "Unable to request Synthesiser [Speak]. Unable to create resources. Request terminating session.", new object[] { });
                    await TerminateSession(session);
                    return -3;
                }

                return await this.Speak(session, ChannelSpeechSynth, TerminationSpeechSynth, playback, audioStream, message, voicename, language, 5000);
            }
            else
                return await Task.FromResult(-1);
        }

        /// <summary>
        /// Codes are 0 for completed, -1 for stopped, -2 for a playback error and -3 for anything
        /// else, including a start timeout and exceptions. Playback must start within timeoutStart;
        /// after that, the wait for the end has no time limit.
        /// </summary>
        private Task<int> Speak(MRCPSession session, Methods.SynthesizerChannel channel, Methods.Termination termination, Action<byte[]> playback, Stream audioStream, string message, string voicename, string language, int timeoutStart)
        {
            Log(Level.INFO, "{0} - Synthesiser [SPEAK] was requested", new object[] { this });

            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Requested);

            return Task.Factory.StartNew(() =>
            {
                // Starts at -3 so that every path which does not set a code reports a general
                // failure.
                var playbackResult = -3;

                try
                {
                    if (channel != null && channel.CanProcessRequest && channel.State != SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                    {
                        Log(Level.INFO, "{0} - Synthesiser Channel Reset State. Current State [{1}]", new object[] { this, channel.State });
                        channel.ResetState();

                        // The output stream and playback callback are attached before SPEAK is
                        // sent, so audio produced by the synthesizer has a destination from the
                        // start.
                        termination.PrepareOutputStream(audioStream, playback);

                        if (!channel.CreateSpeakMessage(message, voicename, language, GetLoggingTag(session)).Send())
                        {
                            Log(Level.ERROR, "{0} - Unable to send MRCP message [SPEAK]", new object[] { this });
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Failed);
                            termination.RemoveOutputStream();
                            return playbackResult;
                        }

                        var timeout = timeoutStart;
                        // Indexes are 0 for started, 1 for stopped, 2 for playback error and 3 for
                        // general error, with 258 on timeout. PlaybackStarted and PlaybackError
                        // are read from the ChannelSpeechSynth field; the public overload passes
                        // that same field as channel.
                        var result = WaitHandle.WaitAny(new WaitHandle[] {
                        ChannelSpeechSynth.PlaybackStarted,
                        channel.PlaybackStopped,
                        ChannelSpeechSynth.PlaybackError,
                        channel.GeneralError
                    }, timeout);

                        if (result == 0)
                        {
                            // Waits with no time limit for the end of playback. The index maps to
                            // a code: 0 gives 0, 1 gives -1, 2 gives -2, and 3 (general error) or
                            // 4 (session terminated) give -3.
                            var state = WaitHandle.WaitAny(new WaitHandle[] {
                            channel.PlaybackCompleted,
                            channel.PlaybackStopped,
                            channel.PlaybackError,
                            channel.GeneralError,
                            session.TerminatedUnexpectedly
                        });

                            // Worked case: a PlaybackError signal gives state 2, so playbackResult
                            // is -2 and the statistics record Failed.
                            playbackResult = state == 0 ? 0 : (state == 1) ? -1 : (state == 2) ? -2 : -3;

                            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, state == 1 ? MrcpStatsRequests.StopRequested :
                                                                                   state == 0 ? MrcpStatsRequests.Completed :
                                                                                   state == 4 ? MrcpStatsRequests.SessionForcedTerminated :
                                                                                   MrcpStatsRequests.Failed);
                        }
                        else   //Task Start failed
                        {
                            // A start timeout (258) or a general error (3) both give -3 and record
                            // Failed. Stopped before start gives -1 and records StopRequested.
                            playbackResult = (result == 1) ? -1 : (result == 2) ? -2 : -3;
                            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, result == 1 ? MrcpStatsRequests.StopRequested : MrcpStatsRequests.Failed);
                        }

                        // The output stream is detached here once SPEAK has been handled. The
                        // early return after a failed SPEAK send detaches it itself.
                        termination.RemoveOutputStream();
                    }
                    else
                    {
                        Log(Level.WARN, "{0} - Unable to request Synthesiser [SPEAK]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });
                        Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Denied);
                    }
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "{0} - Unable to Start Speak. See exception below for details:\r\n{1}", new object[] { this, exception });
                    Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.Failed);
                }
                finally
                {
                    // Same clean-up as in Recognize. An error-state channel loses its synthesis
                    // resources and the session reference is cleared, while the session itself
                    // stays undisposed.
                    if (channel != null && channel.State == SpeechChannelStates.SPEECH_CHANNEL_ERROR)
                    {
                        DisposeResourcesForSynthesis(session);
                        ClearSession(session);
                    }
                }

                return playbackResult;
            });
        }

        /// <summary>
        /// Stops the current synthesizer session's playback, waiting up to timeout milliseconds
        /// (5000 by default) for confirmation.
        /// </summary>
        public async Task<bool> StopSpeak(int timeout = 5000)
        {
            if (CanProcessRequest(true))
                return await StopSpeak(SessionSynth, ChannelSpeechSynth, timeout);
            else
                return await Task.FromResult(false);
        }

        /// <summary>
        /// Sends SPEAK-STOP only while the channel is processing, and reports true when
        /// PlaybackStopped (index 0) fires first. StopError, session termination or a timeout give
        /// false. There is no try/catch here, so an exception from sending surfaces as a faulted
        /// task.
        /// </summary>
        private Task<bool> StopSpeak(MRCPSession session, Methods.SynthesizerChannel channel, int timeout)
        {
            Log(Level.DEBUG, "{0} - Synthesiser [STOP] was requested", new object[] { this });

            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.StopRequested);
            return Task.Factory.StartNew(() =>
            {
                var isPlaybackStopped = false;

                if (channel != null && channel.CanProcessRequest && channel.State == SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                {
                    if (!channel.CreateSpeakStopMessage().Send())
                    {
                        Log(Level.ERROR, "{0} - Unable to send MRCP message Synthesiser [STOP]", new object[] { this });
                        return false;
                    }

                    isPlaybackStopped = (WaitHandle.WaitAny(new WaitHandle[]
                        {
                        channel.PlaybackStopped,
                        channel.StopError,
                        session.TerminatedUnexpectedly
                        }, timeout) == 0);
                }
                else
                    Log(Level.WARN, "{0} - Unable to request Synthesiser [STOP]. Channel can not process this request. State [{1}]", new object[] { this, channel == null ? "[NULL]" : channel.State.ToString() });

                return isPlaybackStopped;
            });
        }

        #endregion


        /// <summary>
        /// Blocks until ShutDown has terminated this instance's sessions. It then unregisters the
        /// instance and suppresses finalization. Because the finalizer also calls this method, the
        /// same sequence runs on the finalizer thread for undisposed instances.
        /// </summary>
        public void Dispose()
        {
            this.Log(Level.WARN, "{0} - Disposing Client Instance No. [{1}] Created On [{2}]", new object[] { this, this.Instance, this.CreationDate });

            this.ShutDown().Wait();

            MRCPClient mRCPClient;
            // Removal happens only when the registered entry is this very object. A missing key,
            // an entry for another object or a failed TryRemove each log a warning; the || chain
            // stops at the first failing test.
            if (!ClientInstances.TryGetValue(this.Instance, out mRCPClient) || mRCPClient != this || !ClientInstances.TryRemove(this.Instance, out mRCPClient))
                this.Log(Level.WARN, "{0} - Failed to remove Client Instance No. [{1}] from Client Collection", new object[] { this, this.Instance });

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Terminates the sessions bound to the synthesizer and recognizer channels, in that order,
        /// on a worker thread. TerminateSession does its work before it returns, so this task
        /// completes after both terminations have run. Exceptions recorded in TerminateSession's
        /// returned task are not observed here.
        /// </summary>
        public Task ShutDown()
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    if (this.ChannelSpeechSynth != null && this.ChannelSpeechSynth.Session != null)
                    {
                        // When both channels share one session, this call disposes both channels
                        // and clears their fields, so the recognizer branch below finds
                        // ChannelSpeechRec null and skips.
                        this.TerminateSession(this.ChannelSpeechSynth.Session);
                    }
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Error terminating MRCP Session for Synthesizer. See exception below for details:\r\n{0}", new object[] { exception });
                }

                try
                {
                    if (this.ChannelSpeechRec != null && this.ChannelSpeechRec.Session != null)
                        this.TerminateSession(this.ChannelSpeechRec.Session);
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Error terminating MRCP Session for Recognizer. See exception below for details:\r\n{0}", new object[] { exception });
                }
            });
        }

        /// <summary>
        /// Starts termination of both current sessions, drops the references, and waits for both.
        /// The finally block logs this instance's statistics even when a termination task is
        /// faulted and the exception propagates.
        /// </summary>
        public async Task TerminateAllSessions()
        {
            try
            {
                var terminateSynth = TerminateSession(SessionSynth);
                var terminateRecog = TerminateSession(SessionRecog);

                // Cleared after both TerminateSession calls have started, so those calls still see
                // the sessions. ClearSession has usually nulled them already.
                SessionSynth = null;
                SessionRecog = null;

                await Task.WhenAll(terminateSynth, terminateRecog);

                Log(Level.INFO, "Finished terminating MRCP Sessions.", new object[] { });
            }
            finally
            {
                Log(Level.INFO, Stats.GetCurrentStats(MrcpStatsRequestTypes.Recognizer), new object[] { });
                Log(Level.INFO, Stats.GetCurrentStats(MrcpStatsRequestTypes.Synthesiser), new object[] { });
            }

        }

        /// <summary>
        /// Works synchronously and returns a task that records the outcome. The first exception
        /// stored via TrySetException faults the task, and the later TrySetResult then has no
        /// effect. A null session skips the duplicate check and disposal and completes
        /// successfully.
        /// </summary>
        public Task TerminateSession(MRCPSession mSession)
        {
            TaskCompletionSource<object> mComplete = new TaskCompletionSource<object>();

            // The id is read first because GetSessionId returns an empty string once Disposing is
            // set further down.
            string sessionId = GetSessionId(mSession, true);
            Log(Level.DEBUG, "Received request to terminate MRCP Session [{0}].", new object[] { sessionId });

            // TryAdd is atomic, so two concurrent calls for one session cannot both get past this
            // point. Requests for a session already disposing are also rejected. Either way the
            // returned task is already complete.
            if (mSession != null && (mSession.Disposing || !TerminatingSessions.TryAdd(mSession, true)))
            {
                Log(Level.WARN, "Rejected request to terminate MRCP Session [{0}]. Pending Terminate request in progress.", new object[] { sessionId });
                return Task.FromResult((object)null);
            }

            #region Stop Recogniztion If Running
            if (ChannelSpeechRec != null)
            {
                // A recognition still in progress on this session is stopped first, so the channel
                // is not disposed mid-request.
                if (ChannelSpeechRec.Session == mSession && ChannelSpeechRec.State == SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                {
                    Log(Level.WARN, "Recognize request currently in Progress - Request RECOGNIZE STOP. MRCP Session [{0}] ", new object[] { sessionId });

                    // Result blocks the calling thread for up to the 5 second stop wait.
                    if (!this.StopRecognize(mSession, ChannelSpeechRec, 5000).Result)
                    {
                        this.Log(Level.WARN, "Failed to STOP RECOGNIZE. MRCP Session [{0}] ", new object[] { sessionId });
                    }
                }
            }
            #endregion

            #region Stop Speak if Running

            if (ChannelSpeechSynth != null)
            {
                if (ChannelSpeechSynth.Session == mSession && ChannelSpeechSynth.State == SpeechChannelStates.SPEECH_CHANNEL_PROCESSING)
                {
                    Log(Level.WARN, "SPEAK request currently in Progress - Request SPEAK STOP. MRCP Session [{0}] ", new object[] { sessionId });

                    // Result waits for StopSpeak's task; that method has no catch, so a send
                    // exception is rethrown here as an AggregateException to the caller of
                    // TerminateSession.
                    if (!this.StopSpeak(mSession, ChannelSpeechSynth, 5000).Result)
                    {
                        this.Log(Level.WARN, "Failed to STOP SPEAK. MRCP Session [{0}] ", new object[] { sessionId });
                    }
                }
            }
            #endregion

            if (mSession != null)
            {
                // Disposing is set before the session leaves TerminatingSessions. Later requests
                // are still turned away by the Disposing check, and CreateResourcesForRecognition
                // and CreateResourcesForSynthesis refuse the session.
                mSession.Disposing = true;
                TerminatingSessions.TryRemove(mSession, out _);

                #region Dispose Resources and Session

                try
                {
                    // Channels are disposed before the session. Each step has its own try block,
                    // so a failure in one step does not skip the others.
                    DisposeResourcesForRecognition(mSession);
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to dispose Recognition Resources for MRCP Session [{0}]. See exception below for details:\r\n{1}", new object[] { sessionId, exception });
                    mComplete.TrySetException(exception);
                }

                try
                {
                    DisposeResourcesForSynthesis(mSession);
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to dispose Synthesis Resources for MRCP Session [{0}]. See Exception below for details:\r\n{1}", new object[] { sessionId, exception });
                    mComplete.TrySetException(exception);
                }

                //Dispose Session
                try
                {
                    Log(Level.DEBUG, "Disposing MRCP Session [{0}] ...", new object[] { sessionId });
                    mSession.Dispose();
                    Log(Level.DEBUG, "MRCP Session [{0}] Disposed", new object[] { sessionId });
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to dispose MRCP Session [{0}]. See Exception below for details:\r\n{1}", new object[] { sessionId, exception });
                    mComplete.TrySetException(exception);
                }
                finally
                {
                    // Runs in finally so the instance drops its references even when the session's
                    // Dispose threw.
                    this.ClearSession(mSession);
                }
                #endregion
            }

            // Succeeds only if no step above recorded an exception.
            mComplete.TrySetResult(null);

            return mComplete.Task;
        }

        /// <summary>
        /// Combines the session's redirect token and call id. For example, token "abc" and call id
        /// "42" give "abc | CallId: 42". A session without a LoggingToken throws
        /// NullReferenceException.
        /// </summary>
        public string GetLoggingTag(MRCPSession session)
        {
            return string.Format("{0} | CallId: {1}", session.LoggingToken.RedirectToken, session.CallId);
        }

        /// <summary>
        /// Returns an empty string for a null or disposing session, and also when GetID throws.
        /// Verbose only controls whether that failure is logged.
        /// </summary>
        private String GetSessionId(MRCPSession mSession, bool Verbose = true)
        {
            String sessionId = String.Empty;

            try
            {
                sessionId = (mSession == null || mSession.Disposing) ? String.Empty : mSession.GetID();
            }
            catch (Exception)
            {
                if (Verbose)
                    Log(Level.WARN, "Unable to get the MRCP Session ID. Session may have been destroyed.", new object[] { });
            }

            return sessionId;
        }

        #region Creating and Disposing Resources

        /// <summary>
        /// Configures the recognizer audio side with PCMU at 8000 Hz plus a DTMF generator and
        /// detector. Failures are logged and rethrown with their original stack, so
        /// CreateResourcesForRecognition turns them into a false result.
        /// </summary>
        private Termination CreateTerminationForRecognition(MRCPSession session)
        {
            Termination termination = null;
            try
            {
                termination = new Termination(session);
                termination.AddCapability("PCMU", UniMRCPSampleRate.SAMPLE_RATE_8000);
                termination.EnableDTMFGenerator();
                termination.EnableDTMFDetector();
            }
            catch (Exception)
            {
                Log(Level.ERROR, "Unable to create audio termination for speech recognition.", new Object[] { });
                throw;
            }

            return termination;
        }

        /// <summary>
        /// Records a CreateChannel counter and builds the synthesizer channel. When the channel is
        /// not yet ready, it waits up to 5 seconds for ChannelReady. If the session terminates
        /// first (index 1) or the wait times out (258), it records CreateChannelFailed, disposes
        /// the channel and returns null.
        /// </summary>
        private Methods.SynthesizerChannel CreateChannelForSynthesis(MRCPSession session, Methods.Termination termination)
        {
            Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.CreateChannel);

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            var channel = new Methods.SynthesizerChannel(session, termination);
            channel.LoggingToken = mLoggingToken;

            if (channel.State != SpeechChannelStates.SPEECH_CHANNEL_READY)
            {
                var timeout = 5000;
                var status = WaitHandle.WaitAny(new WaitHandle[] {
                    channel.ChannelReady,
                    session.TerminatedUnexpectedly
                }, timeout);

                // The elapsed time is logged only on success, to show how long channel negotiation
                // took.
                stopWatch.Stop();

                if (0 == status)
                    Log(Level.INFO, "Synthesiser Channel created successfully - {0} ms", new object[] { stopWatch.ElapsedMilliseconds });
                else
                {
                    Stats.UpdateRequest(MrcpStatsRequestTypes.Synthesiser, MrcpStatsRequests.CreateChannelFailed);

                    if (status == 1)
                        Log(Level.ERROR, "Synthesiser Channel failed - Session was terminated", new Object[] { });
                    else
                        Log(Level.WARN, "Synthesiser Channel - timeout waiting for channel ready {0} ms", new object[] { timeout });

                    channel.Dispose();
                    return null;
                }
            }

            return channel;
        }

        /// <summary>
        /// Same audio setup as the recognition termination (PCMU, 8000 Hz, DTMF generator and
        /// detector), using the Methods termination type.
        /// </summary>
        private Methods.Termination CreateTerminationForSynthesis(MRCPSession session)
        {
            Methods.Termination termination = null;
            try
            {
                termination = new Methods.Termination(session);
                termination.AddCapability("PCMU", UniMRCPSampleRate.SAMPLE_RATE_8000);
                termination.EnableDTMFGenerator();
                termination.EnableDTMFDetector();
            }
            catch (Exception)
            {
                Log(Level.ERROR, "Unable to create audio termination for speech synthesis.", new Object[] { });
                throw;
            }

            return termination;
        }

        /// <summary>
        /// Same readiness logic as the synthesizer channel. The three static callbacks are passed
        /// in, so this channel's grammar, speech and start-of-input events reach the shared event
        /// stream.
        /// </summary>
        private Elderix.MRCP.SpeechRecognition.Channel CreateChannelForRecognition(MRCPSession session, Elderix.MRCP.SpeechRecognition.Termination termination)
        {
            Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.CreateChannel);

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            var channel = new Elderix.MRCP.SpeechRecognition.Channel(session, termination, OnGrammarDefinedCallBack, OnSpeechDetectedCallBack, OnStartOfInputCallBack);
            channel.LoggingToken = mLoggingToken;

            if (channel.State != SpeechChannelStates.SPEECH_CHANNEL_READY)
            {
                var timeout = 5000;
                var status = WaitHandle.WaitAny(new WaitHandle[] {
                    channel.ChannelReady,
                    session.TerminatedUnexpectedly
                }, timeout);

                stopWatch.Stop();

                if (0 == status)
                    Log(Level.INFO, "Recognizer Channel created successfully - {0} ms", new object[] { stopWatch.ElapsedMilliseconds });
                else
                {
                    Stats.UpdateRequest(MrcpStatsRequestTypes.Recognizer, MrcpStatsRequests.CreateChannelFailed);
                    if (status == 1)
                        Log(Level.ERROR, "Recognizer Channel failed - Session was terminated", new Object[] { });
                    else
                        Log(Level.WARN, "Recognizer Channel - timeout waiting for channel ready {0} ms", new object[] { timeout });

                    channel.Dispose();
                    channel = null;
                }
            }

            return channel;
        }

        /// <summary>
        /// Acts only when the current synthesizer channel belongs to the given session. The field
        /// is cleared in finally even if disposal throws. TerminationSpeechSynth is left as it is;
        /// a later CreateResourcesForSynthesis replaces it.
        /// </summary>
        public void DisposeResourcesForSynthesis(MRCPSession session)
        {
            if (ChannelSpeechSynth != null)
            {
                if (ChannelSpeechSynth.Session == session)
                {
                    try
                    {
                        Log(Level.DEBUG, "Disposing Synthesis resources for the MRCP Session [{0}]...", new object[] { GetSessionId(session, true) });

                        DisposeResourcesForSynthesis(TerminationSpeechSynth, ChannelSpeechSynth);
                    }
                    finally
                    {
                        ChannelSpeechSynth = null;
                    }
                }
            }
        }

        /// <summary>
        /// Exceptions from the channel's Dispose are logged here and not rethrown, so the callers'
        /// catch blocks do not see them.
        /// </summary>
        private void DisposeResourcesForSynthesis(Methods.Termination termination, Methods.SynthesizerChannel channel)
        {
            if (channel != null)
            {
                try
                {
                    Log(Level.DEBUG, "Disposing MRCP Synthesiser Channel ...", new object[] { });
                    channel.Dispose();
                    Log(Level.DEBUG, "MRCP Synthesiser Channel Synthesiser disposed", new object[] { });
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to dispose MRCP Synthesiser Channel. See exception below for details:\r\n{0}", new object[] { exception });
                }
                finally
                {
                    channel = null;
                }
            }

        }

        /// <summary>
        /// Recognition counterpart of DisposeResourcesForSynthesis: it acts only for a channel
        /// bound to the given session and always clears ChannelSpeechRec afterwards.
        /// </summary>
        public void DisposeResourcesForRecognition(MRCPSession session)
        {
            if (ChannelSpeechRec != null)
            {
                if (ChannelSpeechRec.Session == session)
                {
                    try
                    {
                        Log(Level.WARN, "Disposing Recognition resources for the MRCP Session [{0}]...", new object[] { GetSessionId(session, true) });
                        DisposeResourcesForRecognition(TerminationSpeechRec, ChannelSpeechRec);
                    }
                    finally
                    {
                        ChannelSpeechRec = null;
                    }
                }
            }
        }

        /// <summary>
        /// Logs and swallows exceptions from the channel's Dispose, so TerminateSession proceeds to
        /// synthesis and session disposal.
        /// </summary>
        private void DisposeResourcesForRecognition(Termination termination, Channel channel)
        {
            if (channel != null)
            {
                try
                {
                    Log(Level.DEBUG, "Disposing MRCP Recognition Channel ...", new object[] { });
                    channel.Dispose();
                    Log(Level.DEBUG, "MRCP Recognition Channel disposed", new object[] { });
                }
                catch (Exception exception)
                {
                    Log(Level.ERROR, "Unable to dispose MRCP Recognition Channel. See exception below for details:\r\n{0}", new object[] { exception });
                }
                finally
                {
                    channel = null;
                }
            }
        }

        /// <summary>
        /// Drops whichever of the two session fields points at the given session; a session used
        /// for both roles clears both. The session is not disposed here. Clearing the fields lets
        /// HasActiveSessions stop counting it.
        /// </summary>
        private void ClearSession(MRCPSession mSession)
        {
            if (SessionRecog != null && SessionRecog == mSession)
            {
                SessionRecog = null;
                Log(Level.INFO, "SessionRecog set to null.", new object[] { });
            }

            if (SessionSynth != null && SessionSynth == mSession)
            {
                SessionSynth = null;
                Log(Level.INFO, "SessionSynth set to null.", new object[] { });
            }
        }

        #endregion
    }
}
