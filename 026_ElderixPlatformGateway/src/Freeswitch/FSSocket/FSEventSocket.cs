/*
 * Runs a command and reply session over a Freeswitch event socket, on top of a base socket class,
 * using two background threads started in the constructor. Received bytes are decoded and fed to a
 * parser. Plain events go straight to HandleMsgReceived; auth requests and command replies are
 * queued for the parse thread. Callers queue commands through SendCommand. The command thread
 * writes them one at a time, moves each into a processed queue, and waits up to 2.5 seconds for
 * the parse thread to pair the next reply with the oldest processed command. An auth request from
 * the server starts authentication, and success sends the event subscription and nixevent filter.
 * Clusters of reply timeouts raise the base class's recovery handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Freeswitch.Commands;
using Elderix.PlatformGateway.Freeswitch.Parser;
using Elderix.PlatformGateway.Socket;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Net.Sockets;

namespace Elderix.PlatformGateway.Freeswitch.FSSocket
{
    public class FSEventSocket : ElderixSocket
    {
        /// <summary>
        /// Replaced by the constructor argument and sent in an AuthCommand whenever the server asks
        /// for authentication.
        /// </summary>
        private string mPassword = "CHANGE_ME";
        /// <summary>
        /// Set only after Init has attached the parser handler and base.Init returned without
        /// throwing; Connect refuses to run while it is false.
        /// </summary>
        private bool mInit;
        /// <summary>
        /// Both worker loops poll this flag and Disconnect clears it. Nothing in this class sets it
        /// back to true, so the threads cannot be restarted on the same instance.
        /// </summary>
        private bool mIsRunning = true;
        /// <summary>
        /// Space-separated event names sent as one nixevent argument. Stays null when the
        /// constructor list is empty, and RequestEvents then skips the filter.
        /// </summary>
        private string mNixEvents;
        /// <summary>
        /// Set in OnAuthed's finally block and reset by Connect, so each Connect waits for its own
        /// auth reply.
        /// </summary>
        private ManualResetEvent mWaitForAuth;
        private SocketDataParser mDataParser;
        /// <summary>
        /// Milliseconds Connect waits for the auth reply.
        /// </summary>
        private const int cRetryTimeout = 5000;
        private readonly Thread mParseThread;
        private readonly Thread mProcessCommandThread;
        /// <summary>
        /// Commands waiting to be written. Only the command thread dequeues from it, apart from the
        /// drain in HandleDisconnect.
        /// </summary>
        private readonly ConcurrentQueue<CmdBase> mCommands;
        /// <summary>
        /// Parsed non-event messages (auth requests and replies) handed from the parser callback to
        /// the parse thread.
        /// </summary>
        private ConcurrentQueue<PlainEventMsg> mSocketData;
        /// <summary>
        /// Commands already written, in send order. Replies carry no command identity here, so each
        /// reply is paired with the head of this queue; order must match what was written.
        /// </summary>
        private readonly ConcurrentQueue<CmdBase> mProcessedCmds;
        /// <summary>
        /// -1 means no sample yet, so the first command sets the value directly instead of
        /// averaging.
        /// </summary>
        private long mAvgWaitingTimeForCmdReply = -1;
        /// <summary>
        /// Kept only so the recovery log can show the last message seen before commands stopped
        /// getting replies.
        /// </summary>
        private PlainEventMsg mLastParsedData;
        private DateTime mTimeOfLastDataReceived;
        private DateTime mStatElapsedTime;
        private int mRecoveryCount;
        private long mLongestWaitingTimeForCmdReply;
        private int mFSCmdTimeOutCount;
        /// <summary>
        /// Times of reply timeouts, never holding more than the recovery threshold.
        /// ShouldTriggerFSRecovery reads it as a sliding window.
        /// </summary>
        private List<DateTime> mListCmdTimeOutTime;            

        /// <summary>
        /// Static, so these totals add up across every instance in the process.
        /// </summary>
        private static long mTotalCmdSent;
        private static long mTotalCmdReplyReceived;
        private static long mTotalParsedDataProcessed;

        public FSEventSocket(string host, int port, string password, List<string> nixEvents)
            : base(host, port)
        {
            mPassword = password;
            mWaitForAuth = new ManualResetEvent(false);
            mDataParser = new SocketDataParser();
            mCommands = new ConcurrentQueue<CmdBase>();
            mSocketData = new ConcurrentQueue<PlainEventMsg>();
            mProcessedCmds = new ConcurrentQueue<CmdBase>();
            // Both threads start here, before Init. They just poll empty queues until data or
            // commands arrive.
            mParseThread = new Thread(OnProcessParsedData)
            {
                Name = "mParseThread"
            };
            mParseThread.Priority = ThreadPriority.AboveNormal;
            mParseThread.Start();
            mProcessCommandThread =
                new Thread(ProcessCommands)
                {
                    Name = "mProcessCommandThread"
                };
            mProcessCommandThread.Priority = ThreadPriority.Highest;
            mProcessCommandThread.Start();

            foreach (var nixEvent in nixEvents)
            {
                // The list ["A","B"] builds "A B ", and Init trims the trailing space to "A B".
                mNixEvents += nixEvent + " ";
            }
           
            mLastParsedData = new PlainEventMsg();
            mListCmdTimeOutTime = new List<DateTime>();
            // Stays MinValue until the first bytes arrive, which is what the recovery log shows if
            // nothing was ever received.
            mTimeOfLastDataReceived = DateTime.MinValue;
            mStatElapsedTime = DateTime.Now;
        }

        #region Public Methods

        /// <summary>
        /// Initializes the FSDataProcessing Library
        /// </summary>
        public override void Init()
        {
            try
            {
                mNixEvents = mNixEvents?.TrimEnd(' ');

                // This handler runs on whatever thread calls Parse, which is the data-received
                // callback. Plain events are delivered there directly, in arrival order, without
                // passing through the parse thread. Message types are compared as full header
                // lines, prefix included.
                mDataParser.ParsedData += msg =>
                {
                    mLastParsedData = msg;
                    Interlocked.Increment(ref mTotalParsedDataProcessed);
                    if (msg.Type == "Content-Type: text/event-plain") FireMessageReceived(msg);
                    else mSocketData.Enqueue(msg);
                };
                // If base.Init throws, the catch logs it and mInit stays false, so a later Connect
                // throws InvalidOperationException.
                base.Init();
                mInit = true;
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

        }

        public override void Connect()
        {
            if (mInit == false)
                throw new InvalidOperationException("Failed to Connect - Missing Init Attributes.");
            base.Connect();
            if (mClientSocket.IsConnected)
            {
               
                // The result of WaitOne is ignored. After 5 seconds Connect returns whether or not
                // authentication finished or succeeded.
                mWaitForAuth.WaitOne(cRetryTimeout);
                mWaitForAuth.Reset();
            }
        }

        public override void Disconnect()
        {
            try
            {
                // Each Join gives up after a second, for instance while the command thread sits in
                // its 2.5-second reply wait. The base disconnect runs regardless.
                mIsRunning = false;
                mParseThread.Join(1000);
                mProcessCommandThread.Join(1000);
                base.Disconnect();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public override void SendCommand(CmdBase command)
        {
            try
            {
                // A waiting caller blocks on ReplySignal. The command thread sets it after the
                // reply arrives or after its own 2.5-second timeout, so the 10-second limit here
                // only matters when the command sits long in the queue.
                mCommands.Enqueue(command);
                if (command.WaitForResponse && !command.ReplySignal.WaitOne(10*1000))
                {
                    Logger.Log(Level.Unusual,
                    "FSDataProcessing - Command [{0}] timed out waited 10 seconds", command.ToString());
                    // The signal is disposed and nulled so that a later ReleaseWaiter either finds
                    // null or catches ObjectDisposedException.
                    command.ReplySignal.Reset();
                    command.ReplySignal.Dispose();
                    command.ReplySignal = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        #endregion Public Methods

        #region Private Methods

        protected override void mClientSocket_DataReceived(object sender, DataEventArgs args)
        {
            try
            {
                // The whole buffer is decoded as ASCII. The timestamp feeds the recovery log in
                // ShouldTriggerFSRecovery.
                var data = Encoding.ASCII.GetString(args.Data, 0, args.Data.Length);
                mTimeOfLastDataReceived = DateTime.Now;
                mDataParser.Parse(data);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        protected override void HandleDisconnect()
        {
            try
            {
                // A failed TryDequeue leaves null, which ReleaseWaiter ignores. Releasing pending
                // and in-flight commands lets callers blocked in SendCommand return now instead of
                // after 10 seconds.
                while (mCommands.Any())
                {
                    mCommands.TryDequeue(out var pendingCmd);
                    ReleaseWaiter(pendingCmd);
                }
                while (mProcessedCmds.Any())
                {
                    mProcessedCmds.TryDequeue(out var inFlightCmd);
                    ReleaseWaiter(inFlightCmd);
                }
                // Queued replies are dropped so none can be paired with commands written after a
                // reconnect.
                while (mSocketData.Any())
                {
                    mSocketData.TryDequeue(out var _);
                }
               

                base.HandleDisconnect();
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void Write(string cmd)
        {
            try
            {
                // Throws when disconnected, and rethrows after logging, so the command thread's
                // catch can drop the unsent command.
                if (mClientSocket.IsConnected == false)
                    throw new IOException($"{this} Failed to send Command: [{cmd}] - Socket is not connected.");
                mClientSocket.Send(cmd);
            }
            catch (Exception e)
            {
                Logger.Log(e);
                throw;
            }
        }


        private void OnProcessParsedData()
        {
            while (mIsRunning)
            {
                try
                {
                    // Null messages are skipped. An empty queue leads to the 1 ms sleep below.
                    if (mSocketData.Any() && mSocketData.TryDequeue(out var data) && data != null)
                    {
                        switch (data?.Type)
                        {
                            case "Content-Type: auth/request":
                                // We need to auth freeswitch
                                var authCommand = new AuthCommand(mPassword);
                                // Sent through a task because the reply to a waiting command is
                                // handled on this same thread. A blocking send here would stall
                                // until the command thread's 2.5-second timeout.
                                SendInternal(authCommand); // We want to send this
                                break;
                            // Both reply types pair with the oldest written command. With no
                            // processed command the reply is only counted, and message types other
                            // than these are ignored.
                            case "Content-Type: api/response":
                            case "Content-Type: command/reply":
                                Interlocked.Increment(ref mTotalCmdReplyReceived);
                                //Pop Cmd being reply to, and fire call back before anything else.
                                //We want this to be as fast as possible!
                                if (mProcessedCmds.TryDequeue(out var cmd))
                                {
                                    // Only commands that wait for a response get this callback,
                                    // set in ProcessCommands. Others are just dequeued so the
                                    // pairing stays aligned.
                                    if (cmd.CallBackCommandReply != null)
                                    {
                                        LogPerformanceInfo($"FSDataProcessing - BlockingCmd - reply: [{data.Body.Trim()}] Cmd: [{cmd.ToString()}]");
                                        cmd.CallBackCommandReply(cmd.CreateReply(data.Body.Trim()));
                                    }
                                    else
                                    {
                                        LogPerformanceInfo($"FSDataProcessing - NON BlockingCmd - reply: [{data.Body.Trim()}] Cmd: [{cmd.ToString()}]");
                                    }
                                }
                                break;
                            
                        }
                    }
                    else
                    {
                        Thread.Sleep(1);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    // Short back-off so a repeating exception does not spin the thread.
                    Thread.Sleep(5);
                }
            }
            Logger.Log(Level.Normal, "{0} - Exiting OnProcessParsedData Thread...", this);
        }

        private void OnAuthed(CommandReply reply)
        {
            //AuthLogin Came back here we must resume
            //Or maybe not, we have to be careful to check for Password failure
            try
            {
                // This runs on the parse thread through the command callback. Clearing
                // mResettingConnection lets ShouldTriggerFSRecovery fire again after a reset.
                if (reply.ReturnCode == RETURN_CODE.SUCCESS)
                {
                    RequestEvents();
                    Logger.Log(Level.Informational, "{0} - Successfully Authenticated to Freeswitch -  DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold: [{1}]", this, DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold);
                    mResettingConnection = false;
                }
                else
                {
                    // The 2-second sleep also holds up the parse thread, delaying every queued
                    // reply.
                    Thread.Sleep(2000);
                    Logger.Log(Level.Unusual, "{0} - Failed to Authenticate to Freeswitch", this);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                // Always set, so Connect returns promptly on failure as well as success.
                mWaitForAuth.Set();
            }
        }

        private void RequestEvents()
        {
            try
            {
                //Start Listening for Events
                var c = new FilterFSEventCommand("event plain", "ALL");
                SendInternal(c);

                //Remove channel events
                if (!string.IsNullOrEmpty(mNixEvents))
                {
                    Thread.Sleep(500); //Have to sleep here, we get a nack from FS if we send these too fast.
                    // Within this class, only the reply to this nixevent command marks Freeswitch
                    // ready. An empty nixevent list leaves that flag alone here.
                    c = new FilterFSEventCommand("nixevent", mNixEvents);
                    SendInternal(c);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void FireMessageReceived(PlainEventMsg plainMsg)
        {
            HandleMsgReceived(plainMsg.Body);
        }

        private void SendInternal(CmdBase cmd)
        {
            try
            {
                // Fire and forget on the task pool. Exceptions inside SendCommand are logged
                // there; this catch only covers scheduling the task.
                Task.Factory.StartNew(() => { SendCommand(cmd); });
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void LogStats()
        {
            try
            {
                // Resetting the timestamp restarts the 5-minute interval checked in
                // ProcessCommands.
                mStatElapsedTime = DateTime.Now;

                // The percentage is replies over sent: 150 of 200 shows 75.00 %. Replies are
                // counted even when no command matched them. "Oldest" is the earliest CreationDate
                // still queued.
                Logger.Log(Level.Informational, $"FSEventSocket Stats - TotalParsedReply: [{SocketDataParser.TotalParsedReply}] - " +
                                                $"TotalParsedDataProcessed: [{mTotalParsedDataProcessed}] - TotalCmdSent: [{mTotalCmdSent}] - " +
                                                $"TotalCmdReplyReceived [{mTotalCmdReplyReceived}] ({(mTotalCmdSent == 0 ? "0 %" :
                                                $"{Convert.ToDouble(mTotalCmdReplyReceived) / mTotalCmdSent:P2}")}). " +
                                                $"Commands Queue | Count:[{mCommands.Count}] - Oldest:[{(mCommands.Count == 0 ? "" : mCommands.Min((c => c.CreationDate)).ToString())}]");

                double elapsedTimeWithinThreshold = 0;
                
                // When the list holds exactly the threshold, the span between its first and last
                // timeout is logged, and the list is then cleared, which restarts the window.
                if (isFSRecoveryEnabled() && mListCmdTimeOutTime.Count == DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold)
                {
                    elapsedTimeWithinThreshold = mListCmdTimeOutTime.Last().Subtract(mListCmdTimeOutTime.First()).TotalSeconds;

                    Logger.Log(Level.Informational,
                        "FSEventSocket Stats - mLongestWaitingTimeForCmdReply: [{0}] ms - mAvgWaitingTimeForCmdReply: [{1}] ms - RecoveryCount: [{2}] FSCommandTimedOut: [{3}] times within: [{4}] secs",
                        mLongestWaitingTimeForCmdReply, mAvgWaitingTimeForCmdReply, mRecoveryCount, DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold, elapsedTimeWithinThreshold);
                    mListCmdTimeOutTime.Clear();
                }
                else
                {
                    Logger.Log(Level.Informational,
                    "FSEventSocket Stats - mLongestWaitingTimeForCmdReply: [{0}] ms - mAvgWaitingTimeForCmdReply: [{1}] ms - mFSCmdTimeOutCount: [{2}] - RecoveryCount: [{3}]",
                    mLongestWaitingTimeForCmdReply, mAvgWaitingTimeForCmdReply, mFSCmdTimeOutCount, mRecoveryCount);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void ProcessCommands(object obj)
        {
            while (mIsRunning)
            {
                try
                {
                    // Checked once per outer pass, so during a long burst the stats wait until the
                    // inner loop drains the queue.
                    if (DateTime.Now - mStatElapsedTime >= TimeSpan.FromMinutes(5))
                    {
                        LogStats();
                    }

                    //Boolean condition is evaluated twice to avoid accessing the Queue while it's empty
                    while (mCommands.Any() && mCommands.TryDequeue(out var cmd))
                    {
                        // Queued before writing so that a reply arriving right after Write already
                        // finds its command at the head of the processed queue.
                        mProcessedCmds.Enqueue(cmd);

                        var dequeueTime = DateTime.Now;
                        // Warns when a command sat in the queue for more than 3 seconds before
                        // being written.
                        if (DateTime.Now.Subtract(cmd.CreationDate) > TimeSpan.FromMilliseconds(3000))
                        {
                            Logger.Log(Level.Unusual,
                                "FSDataProcessing - ProcessCommands - EventSocket - Dequeuing the command took {0} ms from the time of enqueuing. Commands Queue | Count:[{1}] - Oldest:[{2}] - Cmd: {3}",
                                DateTime.Now.Subtract(cmd.CreationDate).TotalMilliseconds, mCommands.Count, mCommands.Count == 0 ? "" : mCommands.Min((c => c.CreationDate)).ToString(), cmd.ToString());
                        }

                        // Each loop pass gets its own event. The callback below captures this
                        // variable, so after the timeout nulls it, a late reply skips Set.
                        AutoResetEvent mWaitForFSReply = cmd.WaitForResponse ? new AutoResetEvent(false) : null;
                        if (cmd.WaitForResponse)
                        {
                            // The callback runs on the parse thread when the matching reply is
                            // dequeued. It signals this thread, which then releases the caller's
                            // ReplySignal.
                            cmd.CallBackCommandReply = (reply =>
                            {
                                try
                                {
                                    if (cmd is AuthCommand)
                                    {
                                        OnAuthed(reply);
                                    }

                                    // The ready flag is set on any reply to a nixevent filter,
                                    // whatever its return code.
                                    if (cmd is FilterFSEventCommand && cmd.Command.Contains("nixevent"))
                                    {
                                        mIsFreeSwitchReady = true;
                                        Logger.Log(Level.Informational, "FSDataProcessing - OnProcessParsedData - Freeswitch Ready to process calls");
                                    }

                                    var responseElapsed = DateTime.Now - cmd.CreationDate;
                                    LogPerformanceInfo($"FSDataProcessing - OnProcessParsedData - Creation To Response: [{responseElapsed.TotalMilliseconds}] - Dequeue To Response: [{(DateTime.Now - dequeueTime).TotalMilliseconds}] - Count: {mCommands.Count}");
                                    if (mWaitForFSReply != null)
                                    {
                                        mWaitForFSReply.Set();
                                    }
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(e);
                                }
                            });
                        }
                      
                        LogPerformanceInfo($"FSDataProcessing - ProcessCommands - Sending FScmd: {cmd.ToString()}");
                        try
                        {
                            // A blank line ends a command on the event socket. Masked commands are
                            // written from Command and Arguments instead of ToString.
                            Write(cmd.MaskCommand ? $"{cmd.Command} {cmd.Arguments}" + "\n\n" : cmd.ToString() + "\n\n");
                        }
                        catch (Exception)
                        {
                            // The command never went out, so no reply will come for it.
                            DropProcessedCmd(cmd);
                            // The caller is released at once rather than waiting out its 10
                            // seconds. The local event is disposed because no reply will ever set
                            // it.
                            ReleaseWaiter(cmd);
                            mWaitForFSReply?.Dispose();
                            continue;
                        }
                        Interlocked.Increment(ref mTotalCmdSent);
                        if (cmd.WaitForResponse)
                        {
                            // On timeout the command stays in mProcessedCmds, so a late reply is
                            // still paired with it. Timestamps are only recorded below the
                            // threshold: with threshold 3, at most three are held.
                            if (!mWaitForFSReply.WaitOne(2500))
                            {
                                if (isFSRecoveryEnabled() && mListCmdTimeOutTime.Count < DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold)
                                {
                                    mListCmdTimeOutTime.Add(DateTime.Now);
                                }
                                mFSCmdTimeOutCount++;
                                Logger.Log(Level.Unusual, "FSDataProcessing - ProcessCommands - Failed to receive command reply - FSRecoveryCmdTimeOutCountThreshold: [{0}] - mListCmdTimeOutTime.Count: [{1}] - Command: {2}", 
                                    DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold, mListCmdTimeOutTime.Count, cmd.ToString());
                            }

                            if (mWaitForFSReply != null)
                            {
                                mWaitForFSReply.Reset();
                                mWaitForFSReply.Dispose();
                                mWaitForFSReply = null;
                            }

                            // Releases a caller blocked in SendCommand, whether or not the reply
                            // came in time.
                            //Unblock whoever might have had to wait for response
                            ReleaseWaiter(cmd);
                        }


                        // Measured from creation, so this includes time spent in the queue as well
                        // as the reply wait.
                        var cmdElapsedTime = DateTime.Now.Subtract(cmd.CreationDate);
                        var cmdElapsedMilliseconds = (long)cmdElapsedTime.TotalMilliseconds;
                        if (mAvgWaitingTimeForCmdReply == -1)
                        {
                            mAvgWaitingTimeForCmdReply = cmdElapsedMilliseconds;
                        }
                        else
                        {
                            // A halving average that weights recent commands heavily: an average
                            // of 100 and a new 300 gives 200. Integer division drops fractions.
                            mAvgWaitingTimeForCmdReply = (mAvgWaitingTimeForCmdReply + cmdElapsedMilliseconds) / 2;
                        }
                        if (cmdElapsedMilliseconds > mLongestWaitingTimeForCmdReply)
                        {
                            mLongestWaitingTimeForCmdReply = cmdElapsedMilliseconds;
                        }
                        LogPerformanceInfo($"FSDataProcessing - ProcessCommands - AfterSend - cmd took {cmdElapsedMilliseconds} -  QCount {mCommands.Count} - cmd {cmd.ToString()}");

                        // Runs after every command, including ones that do not wait for a reply.
                        ShouldTriggerFSRecovery();
                    }

                    Thread.Sleep(1);

                }
                catch (Exception e)
                {
                    Logger.Log(e);
                    Thread.Sleep(5);
                }
            }
            Logger.Log(Level.Normal, "{0} - Exiting ProcessCommands Thread...", this.ToString());
        }

        private void ShouldTriggerFSRecovery()
        {
            try
            {
                // Requires a full window of timeouts and no reset already in progress. The flag
                // stays set until a successful auth clears it in OnAuthed.
                if (isFSRecoveryEnabled() && !mResettingConnection &&
                    mListCmdTimeOutTime.Count >= DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold)
                {
                    // With threshold 3 and timeouts at 0, 20 and 50 seconds, the 50-second span is
                    // within 60, so recovery runs. At 0, 40 and 90 seconds the oldest is dropped,
                    // leaving two entries until the next timeout.
                    var elapsedTimeWithinThreshold = mListCmdTimeOutTime.Last().Subtract(mListCmdTimeOutTime.First());

                    if (elapsedTimeWithinThreshold <= TimeSpan.FromSeconds(60))
                    {
                        //Do Recovery

                        mRecoveryCount++;
                        // Called before the clear, so the stats log still reports the window's
                        // span for this recovery.
                        LogStats();
                        mListCmdTimeOutTime.Clear();
                        mResettingConnection = true;

                        Logger.Log(Level.Unusual,
                            "FSDataProcessing - ProcessCommands - Raising FSCommandTimedOut - LastDataReceived - Time: [{0}] - Type: [{1}] - Body: [{2}]", mTimeOfLastDataReceived.ToString(), mLastParsedData.Type, mLastParsedData.Body);

                        // Hands recovery to the base class while mResettingConnection blocks any
                        // repeat trigger.
                        HandleFSCommandTimedOut();
                    }
                    else
                    {
                        //Remove oldest item
                        mListCmdTimeOutTime.RemoveAt(0);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private bool isFSRecoveryEnabled()
        {
            // A threshold of zero or less disables recovery. Clearing the list then keeps old
            // timestamps from counting if recovery is enabled again.
            var recoveryEnabled = DraleLioSipSettings.FSRecoveryCmdTimeOutCountThreshold > 0;
            if (!recoveryEnabled)
            {
                mListCmdTimeOutTime.Clear();
            }
            return recoveryEnabled;
        }

        private void LogPerformanceInfo(string message)
        {
            if (Logger.ShouldLog(Level.Verbose) || DraleLioSipSettings.EnableFreeswitchVerboseLogging)
            {
                // The Freeswitch verbose setting raises these messages to Informational, so they
                // appear even when the logger's Verbose level is off.
                Logger.Log(DraleLioSipSettings.EnableFreeswitchVerboseLogging ? Level.Informational : Level.Verbose, message);
            }
        }

        private static void ReleaseWaiter(CmdBase cmd)
        {
            // Null-tolerant, because HandleDisconnect passes null when TryDequeue loses a race.
            var signal = cmd?.ReplySignal;
            if (signal == null) return;
            try
            {
                signal.Set();
            }
            catch (ObjectDisposedException)
            {
                // The caller stopped waiting and already released the handle.
            }
        }

        private void DropProcessedCmd(CmdBase cmd)
        {
            // The queue offers no removal by item, so it is drained and every other command
            // re-enqueued in order. Matching is by reference.
            var remaining = new List<CmdBase>();
            while (mProcessedCmds.TryDequeue(out var c))
            {
                if (c != cmd) remaining.Add(c);
            }
            foreach (var c in remaining) mProcessedCmds.Enqueue(c);
        }

        #endregion Private Methods
    }
}
