/*
 * Connects to a FreeSWITCH event socket, keeps that connection alive, and republishes parsed
 * socket messages as an observable stream of ConversationEvent. Raw messages are queued with their
 * arrival time by the socket's MessageReceived handler and drained by a dedicated dispatcher
 * thread, which parses them and hands them to NotifySubscribers. NotifySubscribers either pushes
 * each event straight into the Subject or, when fireAsync was set, into a second queue drained by
 * a pool of worker threads. A recovery thread calls ConnectPlatform whenever IsStarted is false,
 * and the disconnect and command-timeout handlers clear IsStarted to trigger that reconnect. The
 * command methods wrap api, bgapi and execute requests and turn their replies into JobResponse,
 * while the speech helpers send a dialplan application and then block on wait handles that their
 * own stream subscriptions set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Freeswitch.Commands;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Socket;
using Elderix.PlatformGateway.Utils;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System.Reactive.Subjects;

namespace Elderix.PlatformGateway.Freeswitch.FSSocket
{
    /// <summary>
    /// All mutable state is per instance and is shared between the caller's threads, the
    /// dispatcher, the recovery thread and the worker threads; only the two idle counters are
    /// updated with Interlocked.
    /// </summary>
    public class FSSocketPlatformConnection : IPlatformConnection
    {
        #region fields
        private readonly string mHost;
        /// <summary>
        /// Kept as text and parsed with int.Parse each time StartFSEventSocket builds a socket; a
        /// non-numeric value throws there and is only logged by that method's catch.
        /// </summary>
        private readonly string mPort;
        /// <summary>
        /// Decides two things: whether Start launches the worker threads, and whether
        /// NotifySubscribers queues events for them or calls OnNext directly on the calling thread.
        /// </summary>
        private readonly bool mFireAsync;
        private readonly string mPassword;

        /// <summary>
        /// Replaced by StartFSEventSocket and set to null by ResetFSEventSocket, so every command
        /// method checks it for null and IsConnected before sending.
        /// </summary>
        public IElderixSocket mFSEventSocket;
        /// <summary>
        /// Set true by Start and false by Stop; the dispatcher, recovery and worker loops and the
        /// ConnectPlatform retry loop all exit once they see false.
        /// </summary>
        private bool mRunning;
        /// <summary>
        /// Backing Subject for EventStream; outside subscribers and the speech-recognition waits in
        /// this class all receive events through its OnNext.
        /// </summary>
        private readonly Subject<ConversationEvent> mEventStream;

        /// <summary>
        /// Runs RecoverSocketConnection. A Thread can be started only once, so a second Start on
        /// the same instance throws ThreadStateException, which Start's catch logs.
        /// </summary>
        private readonly Thread mSocketRecoveryManager;
        private readonly Thread mFreeswitchEvtDispatcher;
        /// <summary>
        /// Each item pairs the raw socket message with local DateTime.Now at arrival;
        /// mEventSocket_MessageReceived produces and DispatchFreeSwitchEvents is the single
        /// consumer.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<string, DateTime>> mFreeswitchRawEventQueue;

        /// <summary>
        /// Second-stage queue of parsed events; filled and drained only when mFireAsync is true.
        /// </summary>
        private readonly ConcurrentQueue<ConversationEvent> mSIPEventQueue;
        private readonly int mMaxSipEventsThreadWorker;
        /// <summary>
        /// Starts at the worker count; a worker decrements it before handing an event to
        /// subscribers and increments it afterwards, so it approximates how many workers are free.
        /// </summary>
        private int mSipEventsIdleThreadCount;
        /// <summary>
        /// Smallest idle count seen so far; it is read only by the worker's log line.
        /// </summary>
        private int mSipEventsLowestIdleThreadCount;
        #endregion

        #region properties
        public string Name { get; set; }
        /// <summary>
        /// True only after ConnectPlatform has connected; the recovery thread reconnects whenever
        /// it is false, and the disconnect and timeout handlers set it back to false.
        /// </summary>
        public bool IsStarted { get; set; }
        public IObservable<ConversationEvent> EventStream => mEventStream;
        public bool Disconnected { get; private set; }
        public string FreeSwitchIP => mHost;
        #endregion

        #region ctor
        /// <summary>
        /// Stores the settings and builds the queues and threads but starts none of them; no socket
        /// exists until the recovery thread runs ConnectPlatform after Start.
        /// </summary>
        public FSSocketPlatformConnection(string host, string port, string password, bool fireAsync = false)
        {
            mHost = host;
            mPort = port;
            mFireAsync = fireAsync;
            mPassword = password;

            IsStarted = false;
            mEventStream = new Subject<ConversationEvent>();
            mFreeswitchRawEventQueue = new ConcurrentQueue<Tuple<string, DateTime>>();

            // These threads are foreground threads (IsBackground defaults to false), so they keep
            // the process alive until mRunning turns false.
            mFreeswitchEvtDispatcher = new Thread(DispatchFreeSwitchEvents) { Name = "mFreeswitchEvtDispatcher" };
            // AboveNormal priority makes the OS scheduler favour draining raw socket messages over
            // the normal-priority worker threads.
            mFreeswitchEvtDispatcher.Priority = ThreadPriority.AboveNormal;

            mSocketRecoveryManager = new Thread(RecoverSocketConnection) { Name = "mSocketRecoveryManager" };

            mSIPEventQueue = new ConcurrentQueue<ConversationEvent>();
            mMaxSipEventsThreadWorker = DraleLioSipSettings.MaxSipEventsThreadWorker;
            // Both counters begin at the full worker count, meaning every worker is idle.
            mSipEventsIdleThreadCount = mMaxSipEventsThreadWorker;
            mSipEventsLowestIdleThreadCount = mMaxSipEventsThreadWorker;
            Logger.Log(Level.INFORMATIONAL, "PlatformConnection using MaxSipEventsThreadWorker: [{0}]", mMaxSipEventsThreadWorker);
        }

        #endregion

        #region API
        /// <summary>
        /// The setup runs on a Task, so the caller returns at once. mRunning must be true before
        /// the threads start, because each loop tests it on entry and would otherwise exit
        /// immediately.
        /// </summary>
        public Task Start(bool autoRetry = true)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    mRunning = true;
                    mFreeswitchEvtDispatcher.Start();
                    mSocketRecoveryManager.Start();
                    if (mFireAsync)
                    {
                        for (int tCount = 1; tCount <= mMaxSipEventsThreadWorker; tCount++)
                        {
                            // Worker threads are not kept in any field; they end only when
                            // mRunning turns false.
                            new Thread(SipEventsThreadWorker).Start();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            });
        }

        /// <summary>
        /// Clearing mRunning first lets every loop exit at its next check; the socket is then
        /// disconnected, and any exception is logged while the returned task still completes
        /// normally.
        /// </summary>
        public Task Stop()
        {
            return Task.Factory.StartNew(() =>
                   {
                       try
                       {
                           mRunning = false;
                           mFSEventSocket.Disconnect();
                       }
                       catch (Exception ex)
                       {
                           Logger.Log(ex);
                       }
                   });
        }

        /// <summary>
        /// Tears down any previous socket, so handlers are never attached to two sockets, then
        /// builds a new socket with the ignore list and wires three handlers before Init. It does
        /// not connect; ConnectPlatform calls Connect afterwards.
        /// </summary>
        public void StartFSEventSocket()
        {
            try
            {
                ResetFSEventSocket();
                Logger.Log(Level.INFORMATIONAL, "{0} - Setting FreeSwitch EventSocket...", this);
                // getEvtToNix supplies the configured names of FreeSWITCH events the socket is
                // told to ignore.
                mFSEventSocket = new FSEventSocket(mHost, int.Parse(mPort), mPassword, getEvtToNix());
                mFSEventSocket.MessageReceived += mEventSocket_MessageReceived;
                mFSEventSocket.SocketDisconnected += mEventSocket_SocketDisconnected;
                mFSEventSocket.FSCommandTimedOut += MFSEventSocket_FSCommandTimedOut;
                mFSEventSocket.Init();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Handlers are removed before Disconnect, so disconnecting here does not run
        /// mEventSocket_SocketDisconnected, which would clear IsStarted and publish a Disconnected
        /// event. Setting the field to null makes the command methods treat the socket as absent.
        /// </summary>
        public void ResetFSEventSocket()
        {
            try
            {
                if (mFSEventSocket != null)
                {
                    Logger.Log(Level.INFORMATIONAL, "{0} - Resetting FreeSwitch EventSocket...", this);
                    mFSEventSocket.MessageReceived -= mEventSocket_MessageReceived;
                    mFSEventSocket.SocketDisconnected -= mEventSocket_SocketDisconnected;
                    mFSEventSocket.FSCommandTimedOut -= MFSEventSocket_FSCommandTimedOut;
                    mFSEventSocket.Disconnect();
                    mFSEventSocket = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Sends synchronously and reads CmdReply once SendCommand returns. When the socket is
        /// missing or disconnected, or sending throws, the caller gets a new JobResponse with its
        /// default values and only a log entry tells the cases apart.
        /// </summary>
        public JobResponse ExecuteBgApi(BackgroundJobResponse backGroundJobResponse, int timeout = 10000)
        {
            JobResponse jobResponse = new JobResponse();
            try
            {
                if (mFSEventSocket != null && mFSEventSocket.IsConnected)
                {
                    // Reuses the caller's JobID, so the background job's later result can be
                    // matched to that ID.
                    BgApiCmd bgApiCmd = new BgApiCmd(backGroundJobResponse.JobCommand, backGroundJobResponse.JobArg, backGroundJobResponse.JobID);
                    mFSEventSocket.SendCommand(bgApiCmd);
                    jobResponse.ReturnCode = bgApiCmd.CmdReply.ReturnCode;
                    jobResponse.SerializedData = bgApiCmd.CmdReply.ReplyMessage;

                    if (jobResponse.ReturnCode == RETURN_CODE.FAILURE)
                    {
                        Logger.Log(Level.DEBUG, "{0} - Failed to ExecuteBgApi command: [{1}]", this, bgApiCmd.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.CRITICAL, "{0} - Failed to ExecuteBgApi command - mEventSocket is NULL and/or NOT connected", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return jobResponse;
        }

        /// <summary>
        /// Same flow as the other overload, but with a generated job ID.
        /// </summary>
        public JobResponse ExecuteBgApi(string cmd, string arg, int timeout = 10000)
        {
            JobResponse jobResponse = new JobResponse();
            try
            {
                if (mFSEventSocket != null && mFSEventSocket.IsConnected)
                {
                    // A fresh GUID per call gives each background job its own ID.
                    var jobID = Guid.NewGuid().ToString();
                    BgApiCmd bgApiCmd = new BgApiCmd(cmd, arg, jobID);
                    mFSEventSocket.SendCommand(bgApiCmd);
                    jobResponse.ReturnCode = bgApiCmd.CmdReply.ReturnCode;
                    jobResponse.SerializedData = bgApiCmd.CmdReply.ReplyMessage;

                    if (jobResponse.ReturnCode == RETURN_CODE.FAILURE)
                    {
                        Logger.Log(Level.DEBUG, "{0} - Failed to ExecuteBgApi command: [{1}]", this, bgApiCmd.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.CRITICAL, "{0} - Failed to ExecuteBgApi command - mEventSocket is NULL and/or NOT connected", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return jobResponse;
        }
        /// <summary>
        /// Runs an api command on the socket; waitForResponse is passed through to ApiCmd.
        /// Not-connected and exception cases return a default JobResponse.
        /// </summary>
        public JobResponse ExecuteApi(string command, string arg, bool waitForResponse = true)
        {
            JobResponse jobResponse = new JobResponse();
            try
            {
                if (mFSEventSocket != null && mFSEventSocket.IsConnected)
                {
                    ApiCmd apiCmd = new ApiCmd(command, arg, waitForResponse);
                    mFSEventSocket.SendCommand(apiCmd);
                    jobResponse.ReturnCode = apiCmd.CmdReply.ReturnCode;
                    jobResponse.SerializedData = apiCmd.CmdReply.ReplyMessage;

                    if (jobResponse.ReturnCode == RETURN_CODE.FAILURE)
                    {
                        Logger.Log(Level.DEBUG, "{0} - Failed to ExecuteApi command: [{1}]", this, apiCmd.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.CRITICAL, "{0} - Failed to ExecuteApi command - mEventSocket is NULL and/or NOT connected", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return jobResponse;
        }

        /// <summary>
        /// Runs a dialplan application on the channel whose ID is uuid, with the same connection
        /// check and default-result behaviour as ExecuteApi.
        /// </summary>
        public JobResponse Execute(string command, string arg, string uuid, bool waitForResponse = true)
        {
            JobResponse jobResponse = new JobResponse();
            try
            {
                if (mFSEventSocket != null && mFSEventSocket.IsConnected)
                {
                    ExecuteCmd executeCmd = new ExecuteCmd(uuid, command, arg, waitForResponse);
                    mFSEventSocket.SendCommand(executeCmd);
                    jobResponse.ReturnCode = executeCmd.CmdReply.ReturnCode;
                    jobResponse.SerializedData = executeCmd.CmdReply.ReplyMessage;

                    if (jobResponse.ReturnCode == RETURN_CODE.FAILURE)
                    {
                        Logger.Log(Level.DEBUG, "{0} - Failed to Execute command: [{1}]", this, executeCmd.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.CRITICAL, "{0} - Failed to Execute command - mEventSocket is NULL and/or NOT connected", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return jobResponse;
        }

        /// <summary>
        /// Works like Execute with waitForResponse fixed to true, but inside a Task and without the
        /// failure log. The stopwatch measures the delay between scheduling and the task starting;
        /// for example, a task that begins 1200 ms after the call logs a warning with 1200.
        /// </summary>
        public Task<JobResponse> ExecuteWithTask(string command, string arg, string uuid)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            return Task.Factory.StartNew(() =>
            {
                sw.Stop();
                if (sw.ElapsedMilliseconds >= 1000)
                {
                    Logger.Log(Level.WARNING, "HADebug - Execute Creating task took {0} for {1} {2}.", sw.ElapsedMilliseconds, command, arg);
                }

                JobResponse jobResponse = new JobResponse();
                try
                {
                    if (mFSEventSocket != null && mFSEventSocket.IsConnected)
                    {
                        ExecuteCmd executeCmd = new ExecuteCmd(uuid, command, arg, true);
                        mFSEventSocket.SendCommand(executeCmd);
                        jobResponse.ReturnCode = executeCmd.CmdReply.ReturnCode;
                        jobResponse.SerializedData = executeCmd.CmdReply.ReplyMessage;
                    }
                    else
                    {
                        Logger.Log(Level.CRITICAL, "{0} - Failed to Execute command - mEventSocket is NULL and/or NOT connected", this);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                return jobResponse;
            });
        }

        /// <summary>
        /// With retry false the counter starts at 6, so the body runs once and the loop ends
        /// because 7 &gt; 5. With retry true it starts at 0 and tries up to six times (counts 0 to
        /// 5), sleeping 1 s after each failed try. If no try connects, the helper is given an empty
        /// string.
        /// </summary>
        public List<ConversationEvent> GetActiveCalls(bool retry = false)
        {
            bool isConnected = false;
            int retryTimesCount = retry ? 0 : 6;

            do
            {
                isConnected = mFSEventSocket != null && mFSEventSocket.IsConnected;
                if (isConnected)
                {
                    var arg = "calls as json";
                    // Sends the api command "show calls as json" and returns the parsed list at
                    // once on the first connected pass.
                    string rawString = ExecuteApi("show", arg).SerializedData;
                    return FSHelper.GetActiveCallsFromWebApi(rawString);
                }
                if (retry)
                {
                    Logger.Log(this, Level.WARNING, "Not connected to FSEvent Socket waiting 1 second to try again");
                    Thread.Sleep(1000);
                }
                retryTimesCount++;
            } while (!isConnected && retryTimesCount <= 5);
            return FSHelper.GetActiveCallsFromWebApi(string.Empty);
        }

        /// <summary>
        /// Sends uuid_dump for the call and parses the raw dump. If ExecuteApi fails, the helper
        /// receives whatever the default JobResponse holds.
        /// </summary>
        public ConversationEvent GetSessionDetails(string callId)
        {
            string session = ExecuteApi("uuid_dump ", callId).SerializedData;
            return FSHelper.ConvertRawDataIntoConversationEvent(session);
        }

        #endregion

        #region utility

        /// <summary>
        /// Publishes every call FreeSWITCH currently reports as an event, through the same
        /// NotifySubscribers path as socket events, after a single connection check with no retry.
        /// </summary>
        private void FetchAndNotifyActiveCalls()
        {
            List<ConversationEvent> activeCalls = GetActiveCalls();
            activeCalls.ForEach(NotifySubscribers);
        }
        #endregion

        #region connection/messaging
        /// <summary>
        /// Runs on the recovery thread and loops until connected or stopped. Each pass either
        /// rebuilds the socket and connects when a local FreeSWITCH process exists, or drops the
        /// socket and starts the Windows service if it is stopped. Every failed pass then sleeps
        /// waitTimeInMs; Math.Min keeps that at most 120000 ms, and starting from 10000 each failed
        /// pass waits 10 s.
        /// </summary>
        public void ConnectPlatform()
        {
            int waitTimeInMs = 10000;

            while (mRunning && !IsStarted)
            {
                try
                {
                    Logger.Log(Level.INFORMATIONAL, "Attempting to Connect to Freeswitch - Host: [{0}] - Port: [{1}]", mHost, mPort);
                    // Looks only at processes on the local machine, so a connect attempt is made
                    // only when FreeSWITCH runs on this host, whatever mHost holds.
                    if (Process.GetProcessesByName("FreeSWITCH").Any())
                    {
                        StartFSEventSocket();
                        //give some time for FS socket to be fully initialized.
                        Thread.Sleep(5000);
                        // Connect comes after the 5 s pause; IsConnected is then read straight
                        // away to decide success.
                        mFSEventSocket.Connect();
                        if (mFSEventSocket.IsConnected)
                        {
                            IsStarted = true;
                            Logger.Log(Level.INFORMATIONAL, "Successfully Connected and Authenticated to Freeswitch - Host: [{0}] - Port: [{1}]", mHost, mPort);

                            // Drops raw messages queued before this connection, so they are not
                            // parsed and delivered after the reconnect.
                            ResetQueues();

                            // The connected notice uses EventType.GATEWAY_CONNECTION_FAILURE with
                            // StreamState.Connected; mEventSocket_SocketDisconnected uses the same
                            // type with Disconnected, so subscribers must tell the two apart by
                            // StreamState.
                            var msg = new ConversationEvent
                            {
                                EventType = EventType.GATEWAY_CONNECTION_FAILURE,
                                StreamState = StreamState.Connected
                            };

                            NotifySubscribers(msg);
                        }
                        else
                        {
                            IsStarted = false;
                            Logger.Log(Level.CRITICAL, "Failed to connect to Freeswitch - Host: [{0}] - Port: [{1}]", mHost, mPort);
                        }
                    }
                    else
                    {
                        // Without a process, any existing socket is torn down so that no command
                        // is sent over it.
                        ResetFSEventSocket();

                        ServiceController sc = ServiceController.GetServices()
                                .FirstOrDefault(service => service.ServiceName == "FreeSWITCH");

                        if (sc != null)
                        {
                            // Only Stopped and StopPending trigger a start; any other state, such
                            // as Running or StartPending, falls through to the normal retry wait.
                            if (sc.Status == ServiceControllerStatus.Stopped || sc.Status == ServiceControllerStatus.StopPending)
                            {
                                sc.Start();
                                //Give some amount of delay for freeswitch to start
                                Logger.Log(Level.WARNING, "{0} - {1} is not running - Starting FreeSwitch Service, attempting to connect in {2} ms", this, "FreeSWITCH", 24000);
                                // Long pause after starting the service; the finally block then
                                // adds the retry wait because IsStarted is still false.
                                Thread.Sleep(24000);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.CRITICAL, "{0} - {1} is not installed on this machine.", this, "FreeSWITCH");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                finally
                {
                    // Being in finally, this wait also follows a pass that threw, so failures
                    // never retry in a tight loop.
                    if (!IsStarted)
                    {
                        waitTimeInMs = Math.Min(waitTimeInMs, 120000);
                        Logger.Log(Level.WARNING, "{0} - Attempting to Connect to Freeswitch in [{1}] ms", this, waitTimeInMs);
                        Thread.Sleep(waitTimeInMs);
                    }
                }
            }
        }

        /// <summary>
        /// The timestamp event goes through NotifySubscribers like socket events, so in async mode
        /// it is queued behind any events already waiting.
        /// </summary>
        public void SendDatetime()
        {
            // The time is sent in UTC and set on the event. It is also passed as the received
            // time, so async mode keeps the same value.
            DateTime currentDateTime = DateTime.UtcNow;
            ConversationEvent evt = new ConversationEvent
            {
                EventType = EventType.Timestamp,
                Time = currentDateTime
            };

            NotifySubscribers(evt, currentDateTime);
        }

        /// <summary>
        /// Builds the play_and_detect_speech argument: a say: TTS prompt through unimrcp with the
        /// voice and language, the message wrapped in an SSML speak element, then detect:unimrcp
        /// with recognizer parameters in braces followed by the grammar. Example: confidence 0.5,
        /// timers false, timeouts 5000, 10000 and 1500, grammar g give "...detect:unimrcp
        /// {confidence-threshold=0.5,start-input-timers=false,no-input-timeout=5000,recognition-timeout=10000,speech-complete-timeout=1500}g
        /// ".
        /// </summary>
        public static string BuildPlayAndDetectSpeechArgs(string speakMessage, string voice, double confidenceThreshold, bool startInputTimers, double noInputTimeout, double recognitionTimeout, double speechCompleteTimeout, string grammar, string language)
        {
            // Only the confidence value is formatted with the invariant culture; the timeout
            // values use the current culture. speakMessage is inserted as is, so any markup in it
            // becomes part of the SSML.
            var args = "say:unimrcp:" + voice + ":{speech-language='" + language + "'}"
                + string.Format(@"<speak version=""1.0"" xmlns=""http://www.w3.org/2001/10/synthesis"" xml:lang=""{0}"">{1}</speak>", language, speakMessage)
                + " detect:unimrcp {confidence-threshold=" + Convert.ToString(confidenceThreshold, CultureInfo.InvariantCulture)
                + ",start-input-timers=" + (startInputTimers ? "true" : "false")
                + ",no-input-timeout=" + Convert.ToString(noInputTimeout)
                + ",recognition-timeout=" + Convert.ToString(recognitionTimeout)
                + ",speech-complete-timeout=" + Convert.ToString(speechCompleteTimeout)
                + "}" + grammar + " ";
            return args;
        }

        /// <summary>
        /// Same recognizer parameters, but the prompt is audioFile placed directly before
        /// "detect:unimrcp:" with no separator between them, followed by the MRCP profile name.
        /// </summary>
        public static string BuildPlayAndDetectSpeechArgs(string mrcpProfile, string audioFile, double confidenceThreshold, bool startInputTimers, double noInputTimeout, double recognitionTimeout, double speechCompleteTimeout, string grammar)
        {
            var args = audioFile + "detect:unimrcp:" + mrcpProfile
                + " {confidence-threshold=" + Convert.ToString(confidenceThreshold, CultureInfo.InvariantCulture)
                + ",start-input-timers=" + (startInputTimers ? "true" : "false")
                + ",no-input-timeout=" + Convert.ToString(noInputTimeout)
                + ",recognition-timeout=" + Convert.ToString(recognitionTimeout)
                + ",speech-complete-timeout=" + Convert.ToString(speechCompleteTimeout)
                + "}" + grammar + " ";
            return args;
        }

        /// <summary>
        /// Builds the detect_speech argument: "unimrcp:" plus the profile, the recognizer
        /// parameters, then the grammar in single quotes and the literal word grammarname, ending
        /// in a space. Example: profile p and grammar g give "unimrcp:p {...}'g' grammarname ".
        /// </summary>
        public static string BuildDetectSpeechArgs(string mrcpProfile, double confidenceThreshold, bool startInputTimers, double noInputTimeout, double recognitionTimeout, double speechCompleteTimeout, string grammar)
        {
            var args = "unimrcp:" + mrcpProfile
                + " {confidence-threshold=" + Convert.ToString(confidenceThreshold, CultureInfo.InvariantCulture)
                + ",start-input-timers=" + (startInputTimers ? "true" : "false")
                + ",no-input-timeout=" + Convert.ToString(noInputTimeout)
                + ",recognition-timeout=" + Convert.ToString(recognitionTimeout)
                + ",speech-complete-timeout=" + Convert.ToString(speechCompleteTimeout)
                + "}'" + grammar + "' grammarname ";
            return args;
        }

        /// <summary>
        /// Input timers start off (false), and speech-complete is fixed at 1500 ms. The safeguard
        /// adds 30000 ms to all three timeouts; for example 5000 + 10000 + 1500 + 30000 = 46500 ms.
        /// The MRCP open wait is 5000 ms.
        /// </summary>
        public async Task<int> PlayAndDetectSpeech(string callid, string speakMessage, string voice, string language, string grammar, double confidenceThreshold, double noInputTimeout, double recognitionTimeout)
        {
            double speechCompleteTimeout = 1500;
            var args = BuildPlayAndDetectSpeechArgs(speakMessage, voice, confidenceThreshold, false, noInputTimeout, recognitionTimeout, speechCompleteTimeout, grammar, language);
            double safeguardTimeout = noInputTimeout + recognitionTimeout + speechCompleteTimeout + 30000;
            return await PlayAndDetectSpeech("play_and_detect_speech", args, callid, 5000, safeguardTimeout);
        }

        /// <summary>
        /// A non-blank audioFile plays the file and detects through play_and_detect_speech with
        /// input timers off. A blank one runs detect_speech alone with input timers on, through
        /// DetectSpeech, which first turns off all grammars.
        /// </summary>
        public async Task<int> PlayAndDetectSpeech(string callid, string audioFile, string grammar, double confidenceThreshold, double noInputTimeout, double recognitionTimeout)
        {
            // The same fixed MRCP profile name is used in both branches.
            var mrcpProfile = "nuance-profile";
            double speechCompleteTimeout = 1500;
            double safeguardTimeout = noInputTimeout + recognitionTimeout + speechCompleteTimeout + 30000;

            if (!string.IsNullOrWhiteSpace(audioFile))
            {
                var playAndDetectSpeechArgs = BuildPlayAndDetectSpeechArgs(mrcpProfile, audioFile, confidenceThreshold, false, noInputTimeout, recognitionTimeout, speechCompleteTimeout, grammar);
                return await this.PlayAndDetectSpeech("play_and_detect_speech", playAndDetectSpeechArgs, callid, 5000, safeguardTimeout).ConfigureAwait(false);
            }
            else
            {
                var args = BuildDetectSpeechArgs(mrcpProfile, confidenceThreshold, true, noInputTimeout, recognitionTimeout, 1500, grammar);
                return await this.DetectSpeech("detect_speech", args, callid, 5000, safeguardTimeout).ConfigureAwait(false);
            }
        }
        #endregion

        /// <summary>
        /// Runs the export application on the channel without waiting for a response, checks the
        /// reply text through FSHelper, and logs a failure at critical level; exceptions are
        /// logged.
        /// </summary>
        public void ExportChannelVariable(string args, string callId)
        {
            try
            {
                JobResponse exportResponse = Execute("export", args, callId, false);

                RETURN_CODE exportResult = FSHelper.GetReturnCode(exportResponse.SerializedData);
                if (exportResult != RETURN_CODE.SUCCESS)
                {
                    Logger.Log(Level.CRITICAL, " Unable to execute export command - channel variable [{0}]", args);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public void SetVariable(string args, string callId)
        {
            try
            {
                // The api argument is the call ID followed by args; for example callId "abc" and
                // args "foo bar" give "abc foo bar".
                JobResponse setVariableResponse = ExecuteApi("uuid_setvar", string.Format("{0} {1}", callId, args), false);

                RETURN_CODE uuid_setvarResult = FSHelper.GetReturnCode(setVariableResponse.SerializedData);
                if (uuid_setvarResult == RETURN_CODE.SUCCESS)
                {
                    Logger.Log(Level.INFORMATIONAL, " Successfully Set variable [{0}] - [{1}]", args, callId);
                }
                else
                {
                    Logger.Log(Level.WARNING, " Unable to set variable [{0}] - [{1}]", args, callId);
                }
            }
            catch
            {
                //Eat the exception for now
            }
        }

        /// <summary>
        /// Returns the raw reply text even when the return code is not success; only an exception
        /// yields an empty string.
        /// </summary>
        public string GetVariable(string args, string callId)
        {
            try
            {
                JobResponse JobResponse = ExecuteApi("uuid_getvar", string.Format("{0} {1}", callId, args));

                RETURN_CODE uuid_getvarResult = FSHelper.GetReturnCode(JobResponse.SerializedData);
                if (uuid_getvarResult != RETURN_CODE.SUCCESS)
                {
                    Logger.Log(this, Level.CRITICAL, "Failed to GetVariable: [{0}]", args);
                }

                return JobResponse.SerializedData;
            }
            catch
            {
                //Eat the exception for now
                return string.Empty;
            }
        }
        #region private Method

        #region play and detect
        /// <summary>
        /// Subscribes to the stream before sending the application, so a result event that arrives
        /// quickly is not missed. Five auto-reset handles stand for the possible outcomes; the
        /// method blocks its thread in WaitHandle.WaitAny and maps the index of the first signalled
        /// handle to a ResultCode.
        /// </summary>
        private async Task<int> PlayAndDetectSpeech(string app, string arg, string callid, double mrcpOpenTimeout, double safeguardTimeout)
        {
            int retVal = ResultCode.UnknownError;
            IDisposable recognitionCompleteRx = null;
            IDisposable mrcpReceivedRx = null;

            var recognitionCompleteHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionStoppedHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionFailureHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionGeneralTimeoutHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var callHangupHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

            try
            {
                // Watches DetectSpeech events for this call only. Rx Timeout raises OnError when
                // no matching event arrives within safeguardTimeout of the subscription or of the
                // previous matching event; that error handler sets the general-timeout handle.
                recognitionCompleteRx = EventStream
                    .Where(e => e.EventType == EventType.DetectSpeech && e.ConnectionID.CallId == callid)
                    .Timeout(TimeSpan.FromMilliseconds(safeguardTimeout))
                    .Subscribe(e =>
                    {
                        try
                        {
                            switch (e.Cause)
                            {
                                case EventCause.RecognitionSuccessCause:
                                    // A success with no speech items sets nothing, so the wait
                                    // goes on until another event or the timeout.
                                    if (e.Speech.Count > 0)
                                    {
                                        recognitionCompleteHandle.Set();
                                    }
                                    break;

                                case EventCause.RecognitionNoInputCause:
                                case EventCause.RecognitionErrorCause:
                                    recognitionCompleteHandle.Set();
                                    break;

                                case EventCause.StopCause:
                                    recognitionStoppedHandle.Set();
                                    break;

                                case EventCause.callOriginatorCancelled:
                                    callHangupHandle.Set();
                                    break;

                                // A start event signals nothing but, as a matching element,
                                // restarts the Rx Timeout clock.
                                case EventCause.RecognitionStartCause:
                                    break;

                                // Any cause not listed above counts as a recognition failure.
                                default:
                                    Logger.Log(Level.DEBUG, "{0} - CallId: [{1}] - Unknown cause [{2}] in RecognitionComplete event", this, callid, e.Cause);
                                    recognitionFailureHandle.Set();
                                    break;
                            }
                            Logger.Log(Level.DEBUG, "{0} - CallId: [{1}] - Received RecognitionComplete event with cause [{2}] Speech Count [{3}]", this, callid, e.Cause, e.Speech.Count);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                    }, (ex) =>
                    {
                        recognitionGeneralTimeoutHandle.Set();
                        Logger.Log(Level.WARNING, "{0} - CallId: [{1}] - Failed to Receive RecognitionComplete Event in a timely fashion [Timeout={2} ms]", this, callid, safeguardTimeout);
                    });

                // Matches any EventType.Event on the whole stream, with no call filter. It
                // disposes itself after the first one and logs UserData as the profile; its
                // timeout only logs and has no effect on the result.
                mrcpReceivedRx = EventStream
                    .Where(e => e.EventType == EventType.Event)
                    .Timeout(TimeSpan.FromMilliseconds(mrcpOpenTimeout))
                    .Subscribe(e =>
                    {
                        // Checked for null because the handler can run on the dispatcher or a
                        // worker thread before Subscribe returns and the variable is assigned.
                        if (mrcpReceivedRx != null)
                        {
                            mrcpReceivedRx.Dispose();
                        }
                        Logger.Log(Level.INFORMATIONAL, "{0} - CallId: [{1}] - MRCP profile open event was received. Profile: [{2}]", this, callid, e.UserData);
                    }, (ex) =>
                    {
                        Logger.Log(Level.WARNING, "{0} - CallId: [{1}] - Failed to Receive MRCP Event in a timely fashion [Timeout={2} ms]", this, callid, mrcpOpenTimeout);
                    });

                // The outcome handles are waited on only when FreeSWITCH reports that the
                // application was accepted.
                var appResult = await this.ExecuteWithTask(app, arg, callid);
                if (FSHelper.GetReturnCode(appResult.SerializedData) == RETURN_CODE.SUCCESS)
                {

                    // WaitAny returns the index of a signalled handle, the lowest one if several
                    // are set; if completion and hangup were both set it returns 0 and the result
                    // is SUCCESS. No timeout is passed, so the only bound is the Rx Timeout on the
                    // recognition subscription.
                    switch (WaitHandle.WaitAny(new WaitHandle[] { recognitionCompleteHandle, recognitionStoppedHandle, callHangupHandle, recognitionFailureHandle, recognitionGeneralTimeoutHandle }))
                    {
                        case 0: //recognitionCompleteHandle
                            retVal = ResultCode.SUCCESS;
                            break;

                        case 1: //recognitionStoppedHandle
                            retVal = ResultCode.RecognitionStopped;
                            break;

                        case 2: //callHangupHandle
                            retVal = ResultCode.CallHangupHandle;
                            break;

                        case 3: //Recognition Failure
                            retVal = ResultCode.RecognitionFailure;
                            break;

                        case 4: //Recognition Response General Timeout Handle
                            retVal = ResultCode.RecognitionResponseGeneralTimeoutHandle;
                            break;

                        default:    // someting unknown
                            retVal = ResultCode.UnknownError;
                            break;
                    }
                }
                else
                {
                    Logger.Log(Level.CRITICAL, "CallId: [{0}] - Failed to execute command [{1}]", callid, app);
                    // Returns UnknownError; the finally block still disposes the subscriptions and
                    // handles before the method returns.
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Runs on every path, including the early return, releasing both subscriptions and
                // all five handles.
                mrcpReceivedRx.Dispose();
                recognitionCompleteRx.Dispose();
                recognitionCompleteHandle.Dispose();
                recognitionStoppedHandle.Dispose();
                recognitionFailureHandle.Dispose();
                recognitionGeneralTimeoutHandle.Dispose();
                callHangupHandle.Dispose();
            }
            return retVal;
        }
        #endregion

        #region IObservablePlatformConnection
        /// <summary>
        /// Sends "detect_speech stop" to the call; returns ResultCode.SUCCESS when the reply parses
        /// as success, otherwise -1.
        /// </summary>
        public async Task<int> StopRecognize(string callid)
        {
            return await StopRecognize(callid, "detect_speech", "stop");
        }

        private async Task<int> StopRecognize(string callid, string command, string args)
        {
            int retValue = -1;
            Logger.Log(Level.DEBUG, "{0} - CallId: [{1}] - Send Stop to Detect_Speech", this, callid);

            JobResponse detectResult = await this.ExecuteWithTask(command, args, callid);
            var uuid_checkResult = FSHelper.GetReturnCode(detectResult.SerializedData);
            if (uuid_checkResult == RETURN_CODE.SUCCESS)
            {
                retValue = ResultCode.SUCCESS;
            }
            return retValue;
        }

        /// <summary>
        /// Sends "detect_speech start_input_timers" to the call; returns ResultCode.SUCCESS on a
        /// success reply, otherwise -1.
        /// </summary>
        public async Task<int> StartInputTimersForDetectSpeech(string callId)
        {
            int retValue = -1;
            Logger.Log(Level.DEBUG, "Send command: Detect_Speech start_input_timers");

            JobResponse detectResult = await this.ExecuteWithTask("detect_speech", "start_input_timers", callId);
            var uuid_checkResult = FSHelper.GetReturnCode(detectResult.SerializedData);
            if (uuid_checkResult == RETURN_CODE.SUCCESS)
            {
                retValue = ResultCode.SUCCESS;
            }
            return retValue;
        }

        /// <summary>
        /// Sends "detect_speech resume"; returns ResultCode.SUCCESS on a success reply, otherwise
        /// -1.
        /// </summary>
        public async Task<int> ResumeDetectSpeech(string callId)
        {
            int retValue = -1;
            Logger.Log(Level.DEBUG, "Send Command: Detect_Speech Resume");

            JobResponse detectResult = await this.ExecuteWithTask("detect_speech", "resume", callId);
            var uuid_checkResult = FSHelper.GetReturnCode(detectResult.SerializedData);
            if (uuid_checkResult == RETURN_CODE.SUCCESS)
            {
                retValue = ResultCode.SUCCESS;
            }
            return retValue;
        }

        /// <summary>
        /// Sends "detect_speech pause"; returns ResultCode.SUCCESS on a success reply, otherwise
        /// -1.
        /// </summary>
        public async Task<int> PauseDetectSpeech(string callId)
        {
            int retValue = -1;
            Logger.Log(Level.DEBUG, "Send Command: Detect_Speech Pause");

            JobResponse detectResult = await this.ExecuteWithTask("detect_speech", "pause", callId);
            var uuid_checkResult = FSHelper.GetReturnCode(detectResult.SerializedData);
            if (uuid_checkResult == RETURN_CODE.SUCCESS)
            {
                retValue = ResultCode.SUCCESS;
            }
            return retValue;
        }

        /// <summary>
        /// Sends "detect_speech grammarsalloff" to the call; returns ResultCode.SUCCESS on a
        /// success reply, otherwise -1.
        /// </summary>
        private async Task<int> UnloadAllGrammarsForDetectSpeech(string callId)
        {
            int retValue = -1;
            Logger.Log(Level.DEBUG, "{0} - CallId: [{1}] - Send Command: Detect_Speech grammarsalloff", this, callId);

            JobResponse detectResult = await this.ExecuteWithTask("detect_speech", "grammarsalloff", callId);
            var uuid_checkResult = FSHelper.GetReturnCode(detectResult.SerializedData);
            if (uuid_checkResult == RETURN_CODE.SUCCESS)
            {
                retValue = ResultCode.SUCCESS;
            }
            return retValue;
        }

        /// <summary>
        /// Same subscription and wait logic as the private PlayAndDetectSpeech, with two
        /// differences: grammarsalloff is sent before the application, and a failed send is not
        /// logged but falls through to return UnknownError.
        /// </summary>
        private async Task<int> DetectSpeech(string app, string arg, string callid, double mrcpOpenTimeout, double safeguardTimeout)
        {
            int retVal = ResultCode.UnknownError;
            IDisposable recognitionCompleteRx = null;
            IDisposable mrcpReceivedRx = null;

            var recognitionCompleteHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionStoppedHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionFailureHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var recognitionGeneralTimeoutHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            var callHangupHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

            try
            {
                recognitionCompleteRx = EventStream
                    .Where(e => e.EventType == EventType.DetectSpeech && e.ConnectionID.CallId == callid)
                    .Timeout(TimeSpan.FromMilliseconds(safeguardTimeout))
                    .Subscribe(e =>
                    {
                        try
                        {
                            switch (e.Cause)
                            {
                                case EventCause.RecognitionSuccessCause:
                                    if (e.Speech.Count > 0)
                                    {
                                        recognitionCompleteHandle.Set();
                                    }
                                    break;

                                case EventCause.RecognitionNoInputCause:
                                case EventCause.RecognitionErrorCause:
                                    recognitionCompleteHandle.Set();
                                    break;

                                case EventCause.StopCause:
                                    recognitionStoppedHandle.Set();
                                    break;

                                case EventCause.callOriginatorCancelled:
                                    callHangupHandle.Set();
                                    break;

                                case EventCause.RecognitionStartCause:
                                    break;

                                default:
                                    recognitionFailureHandle.Set();
                                    break;
                            }
                            Logger.Log(Level.DEBUG, "{0} - CallId: [{1}] - Received RecognitionComplete event with cause [{2}] Speech Count [{3}]", this, callid, e.Cause, e.Speech.Count);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                        }
                    }, (ex) =>
                    {
                        recognitionGeneralTimeoutHandle.Set();
                        Logger.Log(Level.WARNING, "{0} - CallId: [{1}] - Failed to Receive RecognitionComplete Event in a timely fashion [Timeout={2} ms]", this, callid, safeguardTimeout);
                    });

                mrcpReceivedRx = EventStream
                    .Where(e => e.EventType == EventType.Event)
                    .Timeout(TimeSpan.FromMilliseconds(mrcpOpenTimeout))
                    .Subscribe(e =>
                    {
                        if (mrcpReceivedRx != null)
                        {
                            mrcpReceivedRx.Dispose();
                        }
                        Logger.Log(Level.INFORMATIONAL, "{0} - CallId: [{1}] - MRCP profile open event was received. Profile: [{2}]", this, callid, e.UserData);
                    }, (ex) =>
                    {
                        Logger.Log(Level.WARNING, "{0} - CallId: [{1}] - Failed to Receive MRCP Event in a timely fashion [Timeout={2} ms]", this, callid, mrcpOpenTimeout);
                    });


                // Sent after the subscriptions and before the application. Its result is not
                // checked, so detection goes ahead even if this fails.
                await this.UnloadAllGrammarsForDetectSpeech(callid);

                var appResult = await this.ExecuteWithTask(app, arg, callid);
                if (FSHelper.GetReturnCode(appResult.SerializedData) == RETURN_CODE.SUCCESS)
                {
                    switch (WaitHandle.WaitAny(new WaitHandle[] { recognitionCompleteHandle, recognitionStoppedHandle, callHangupHandle, recognitionFailureHandle, recognitionGeneralTimeoutHandle }))
                    {
                        case 0: //recognitionCompleteHandle
                            retVal = ResultCode.SUCCESS;
                            break;

                        case 1: //recognitionStoppedHandle
                            retVal = ResultCode.RecognitionStopped;
                            break;

                        case 2: //callHangupHandle
                            retVal = ResultCode.CallHangupHandle;
                            break;

                        case 3: //Recognition Failure
                            retVal = ResultCode.RecognitionFailure;
                            break;

                        case 4: //Recognition Response General Timeout Handle
                            retVal = ResultCode.RecognitionResponseGeneralTimeoutHandle;
                            break;

                        default:    // someting unknown
                            retVal = ResultCode.UnknownError;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                mrcpReceivedRx.Dispose();
                recognitionCompleteRx.Dispose();
                recognitionCompleteHandle.Dispose();
                recognitionStoppedHandle.Dispose();
                recognitionFailureHandle.Dispose();
                recognitionGeneralTimeoutHandle.Dispose();
                callHangupHandle.Dispose();
            }
            return retVal;
        }
        #endregion

        #region connection/messaging

        /// <summary>
        /// Does nothing but enqueue, so the socket's receive path is not held up by parsing. More
        /// than 100 waiting items logs a warning on every message, but nothing is dropped.
        /// </summary>
        private void mEventSocket_MessageReceived(string msg)
        {
            if (mFreeswitchRawEventQueue.Count > 100)
            {
                Logger.Log(this, Level.WARNING, "FSDataProcessing - mFreeswitchRawEventQueue contains more than 100 items [{0}]", mFreeswitchRawEventQueue.Count);
            }

            mFreeswitchRawEventQueue.Enqueue(new Tuple<string, DateTime>(msg, DateTime.Now));
        }

        /// <summary>
        /// Returns the configured list itself, after logging its entries joined by spaces.
        /// </summary>
        private List<string> getEvtToNix()
        {
            List<string> nix = ElderixCallControlGatewayConfig.NixEventList;
            string str = string.Empty;
            foreach (string evt in nix)
            {
                str += evt + " ";
            }
            Logger.Log(this, Level.INFORMATIONAL, "Ignoring the following FSEvents: {0}", str);
            return nix;
        }

        //Thread Based approch
        private void DispatchFreeSwitchEvents()
        {
            // Drains the raw queue until it is empty, then sleeps 1 ms and checks again, for as
            // long as mRunning stays true; an exception is logged and the loop carries on.
            while (mRunning)
            {
                try
                {
                    while (mFreeswitchRawEventQueue.Any())
                    {
                        Tuple<string, DateTime> freeswitchRawEvent;
                        if (mFreeswitchRawEventQueue.TryDequeue(out freeswitchRawEvent))
                        {
                            // Parses one raw message; a null result is passed on, and
                            // NotifySubscribers ignores it.
                            FreeSwitchEventProcessor eventProcessor = new FreeSwitchEventProcessor(freeswitchRawEvent.Item1);
                            ConversationEvent evt = eventProcessor.GetFsEvent();
                            // MEDIA_STATE events whose audio state is NOT_SET are dropped here and
                            // never reach subscribers.
                            if (evt != null && evt.EventType == EventType.MediaCallQualityChanged && evt.AudioMediaState == AudioMediaStatus.NOT_SET) continue;
                            // Passes the arrival time captured when the message was enqueued, not
                            // the time of parsing.
                            NotifySubscribers(evt, freeswitchRawEvent.Item2);
                        }
                        else
                        {
                            // With this loop as the only consumer, TryDequeue normally succeeds
                            // after Any returned true.
                            Logger.Log(this, Level.CRITICAL, "Failed to dequeue event count is {0}", mFreeswitchRawEventQueue.Count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Uses DateTime.MinValue as the received time. In async mode that overwrites evt.Time, so
        /// these events always meet the span &gt; 2500 ms condition in SipEventsThreadWorker and
        /// are logged there.
        /// </summary>
        private void NotifySubscribers(ConversationEvent evt)
        {
            NotifySubscribers(evt, DateTime.MinValue);
        }

        private void NotifySubscribers(ConversationEvent evt, DateTime receivedTime)
        {
            try
            {
                if (evt != null)
                {
                    if (mFireAsync)
                    {
                        // Only async mode overwrites evt.Time; in sync mode the event keeps the
                        // Time the parser gave it.
                        evt.Time = receivedTime;
                        mSIPEventQueue.Enqueue(evt);
                    }
                    else
                    {
                        // Subject.OnNext calls every subscriber synchronously on the current
                        // thread, usually the dispatcher, so a slow subscriber delays every later
                        // event.
                        mEventStream.OnNext(evt);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// All workers compete for the same queue. With more than one worker, two events can reach
        /// subscribers at the same time and in a different order from the queue.
        /// </summary>
        private void SipEventsThreadWorker()
        {
            while (mRunning)
            {
                try
                {
                    ConversationEvent evt;
                    while (mSIPEventQueue.Any() && mSIPEventQueue.TryDequeue(out evt))
                    {
                        // Marks this worker busy; the >= 1 check keeps the counter from going
                        // below zero.
                        if(mSipEventsIdleThreadCount >= 1) Interlocked.Decrement(ref mSipEventsIdleThreadCount);
                        if (mSipEventsIdleThreadCount < mSipEventsLowestIdleThreadCount)
                        {
                            mSipEventsLowestIdleThreadCount = mSipEventsIdleThreadCount; //For logging our lowest thread idle count during this gateway run.
                        }
                        mEventStream.OnNext(evt);
                        // Measured with the local clock from evt.Time to the moment subscribers
                        // return. For example, an event received at 10:00:00.000 whose subscribers
                        // finish at 10:00:03.000 gives 3000 ms, which exceeds 2500 and is logged.
                        TimeSpan span = DateTime.Now - evt.Time;
                        Interlocked.Increment(ref mSipEventsIdleThreadCount);
                        if (mSIPEventQueue.Count > 100 || Logger.ShouldLog(Level.DEBUG) || span.TotalMilliseconds > 2500 || DraleLioSipSettings.EnableFreeswitchVerboseLogging)
                        {
                            // Logged at WARNING level even when the only trigger is that DEBUG
                            // logging is on.
                            Logger.Log(Level.WARNING, "FSDataProcessing - FSEvent Took: [{0}] ms - Evt: [{1} - {2}]- mSIPEventQueue.Count: [{3}] - Idle ThreadCount: [{4} - Lowest: {5}]", span.TotalMilliseconds, evt.EventType, evt.Cause, mSIPEventQueue.Count, mSipEventsIdleThreadCount, mSipEventsLowestIdleThreadCount);
                        }
                    }
                    Thread.Sleep(1);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    // The longer 5 ms pause after an exception keeps a failing loop from spinning.
                    Thread.Sleep(5);
                }
            }
        }

        private void ResetQueues()
        {
            //If the freeswitch connection went down, we don't really want to queue up tons of stale events.
            //The subscribers (callcontrol) could be in whacky states. 
            try
            {
                // Only the raw queue is emptied; events already parsed into mSIPEventQueue are
                // still delivered.
                while (mFreeswitchRawEventQueue.Any())
                {
                    Tuple<string, DateTime> evt;
                    mFreeswitchRawEventQueue.TryDequeue(out evt);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// obj is ignored; the parameter exists only to match the thread delegate. ConnectPlatform
        /// blocks until connected or stopped, so all connection waits happen on this thread, which
        /// checks IsStarted every 1.5 s.
        /// </summary>
        private void RecoverSocketConnection(object obj)
        {
            while (mRunning)
            {
                if (!IsStarted)
                {
                    ConnectPlatform();
                }
                Thread.Sleep(1500);
            }
        }

        private void mEventSocket_SocketDisconnected()
        {
            // Clearing IsStarted makes the recovery thread reconnect within about 1.5 s; the old
            // socket is replaced there through StartFSEventSocket.
            IsStarted = false;
            var message = new ConversationEvent();
            message.EventType = EventType.GATEWAY_CONNECTION_FAILURE;
            message.StreamState = StreamState.Disconnected;
            NotifySubscribers(message);
        }

        private void MFSEventSocket_FSCommandTimedOut()
        {
            // Only IsStarted changes and no event is published; the reconnect then resets the old
            // socket with its handlers removed first.
            IsStarted = false;
            Logger.Log(Level.CRITICAL, "FSCommandTimedOut - Setting IsStarted to False");
        }
        #endregion

        /// <summary>
        /// The leg counts as existing unless the reply text contains "false"; no other part of the
        /// reply is checked.
        /// </summary>
        public bool CallLegExists(string callLegId)
        {
            return !ExecuteApi("uuid_exists ", callLegId).SerializedData.Contains("false");
        }
        #endregion
    }
}
