/*
 * Sends commands over a Blustar socket one at a time and passes received 200 OK and NOTIFY bodies
 * on to the owner. Raw data is decoded as ASCII and handed to mDataParser, whose ParsedData
 * handler (added by Init) queues each message and signals the parse thread. SendCommand queues a
 * command and blocks. The command thread writes it, then waits up to 2.5 s for the parse thread to
 * report a 200 OK through the current command's callback, then releases the caller. Both threads
 * start in the constructor and end for good once Disconnect clears mIsRunning, since nothing sets
 * it true again.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using Elderix.PlatformGateway.BlueStar.Parser;
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Socket;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Net.Sockets;

namespace Elderix.PlatformGateway.BlueStar.Socket
{
    public class BlustarPresenceEventSocket : ElderixSocket
    {
        /// <summary>
        /// Connect refuses to run until Init has set this.
        /// </summary>
        private bool mInit;
        private bool mIsRunning = true;
        private readonly BlustarSocketDataParser mDataParser;
        private readonly ManualResetEvent mSignalEvt;
        /// <summary>
        /// Written by the command thread and read by the parse thread. Every 200 OK is treated as
        /// the reply to whichever command this holds.
        /// </summary>
        private CmdBase mCurrentCmd;
        private readonly Thread mParseThread;
        private readonly Thread mProcessCommandThread;
        private readonly ConcurrentQueue<CmdBase> mCommands;
        private readonly ConcurrentQueue<PlainEventMsg> mSocketData;
        /// <summary>
        /// These are static, so the trace totals count across every instance, including sockets
        /// created for later connections.
        /// </summary>
        private static long mTotalsent;
        private static long mTotalreceive;
        private static long mTotal;

        public BlustarPresenceEventSocket(string host, int port) : 
            base(host, port)
        {
            mDataParser = new BlustarSocketDataParser();
            mSignalEvt = new ManualResetEvent(false);
            mCommands = new ConcurrentQueue<CmdBase>();
            mSocketData = new ConcurrentQueue<PlainEventMsg>();
            mParseThread = new Thread(ProcessParsedData)
            {
                Name = "mParseThread",
                Priority = ThreadPriority.AboveNormal
            };
            mParseThread.Start();
            mProcessCommandThread = new Thread(ProcessCommands)
            {
                Name = "mProcessCommandThread",
                Priority = ThreadPriority.Highest
            };
            mProcessCommandThread.Start();
        }


        public override void Init()
        {
            // Each call adds another handler, so Init must run once per instance or each parsed
            // message would be queued more than once.
            mDataParser.ParsedData += delegate(PlainEventMsg msg)
            {
                mSocketData.Enqueue(msg);
                mSignalEvt.Set();
            };
            
            base.Init();
            
            mInit = true;
        }

        public override void Connect()
        {
            if (!mInit)
                throw new InvalidOperationException("Failed to Connect - Missing Init Attributes.");
            
            base.Connect();
        }

        public override void Disconnect()
        {
            try
            {
                // Clearing the flag and signalling lets both loops exit. Each Join waits at most
                // 1000 ms.
                mIsRunning = false;
                mSignalEvt.Set();
                mParseThread.Join(1000);
                mProcessCommandThread.Join(1000);
                CmdBase pending;
                // Queued commands that were never sent are signalled so that callers blocked in
                // SendCommand return.
                while (mCommands.TryDequeue(out pending))
                {
                    if (pending != null && pending.ReplySignal != null)
                        pending.ReplySignal.Set();
                }
                base.Disconnect();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Blocks the caller until ProcessCommands signals ReplySignal, which happens after a reply
        /// or after the 2.5 s timeout. Commands that are discarded on disconnect are signalled
        /// as well.
        /// </summary>
        public override void SendCommand(CmdBase command)
        {
            try
            {
                // Must be called before Disconnect. Afterwards the command thread has exited, and
                // the WaitOne below has no timeout of its own.
                mCommands.Enqueue(command);

                command.ReplySignal.WaitOne();
                command.ReplySignal.Reset();
                command.ReplySignal.Dispose();
                // ReplySignal is disposed and nulled after use, so each command object carries
                // exactly one send.
                command.ReplySignal = null;
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        protected override void mClientSocket_DataReceived(object sender, DataEventArgs args)
        {
            try
            {
                // Each received chunk is decoded as ASCII and passed to the parser, which raises
                // ParsedData for what it extracts.
                var receivedData = Encoding.ASCII.GetString(args.Data, 0, args.Data.Length);
                mDataParser.Parse(receivedData);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        protected override void HandleDisconnect()
        {
            try
            {
                // Pending callers are released as in Disconnect, and parsed but unprocessed
                // messages are discarded so nothing from the dropped connection is delivered.
                while (mCommands.Any())
                {
                    CmdBase cmd;
                    if (mCommands.TryDequeue(out cmd) && cmd != null && cmd.ReplySignal != null)
                        cmd.ReplySignal.Set();
                }

                while (mSocketData.Any())
                {
                    PlainEventMsg msg;
                    mSocketData.TryDequeue(out msg);
                }

                base.HandleDisconnect();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void Write(string cmd)
        {
            try
            {
                // Failures are only logged, so a command that could not be written ends in the
                // command thread's 2.5 s reply timeout.
                if (!mClientSocket.IsConnected)
                    throw new System.IO.IOException(string.Format("{0} Failed to send Command: [{1}] - Socket is not connected.", this, cmd));

                mClientSocket.Send(cmd);
                Logger.Log(this, Level.TRACE, "Blustar Presence Event Socket sent command: {0}", cmd.Trim(new[] { '\n' }));
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void ProcessSocketData()
        {
            try
            {
                if (mSocketData.Any())
                {
                    PlainEventMsg msg;
                    mSocketData.TryDequeue(out msg);

                    if (msg != null)
                    {
                        // Only 200 OK and NOTIFY are forwarded; other message types and null
                        // entries are dropped.
                        switch(msg.Type)
                        {
                            case "SIP/2.0 200 OK":
                                mTotal++;
                                // A 200 OK completes the current command and is then forwarded
                                // too, so the client also sees subscribe replies and can extend
                                // its expiry.
                                if (mCurrentCmd != null && mCurrentCmd.CallBackCommandReply != null)
                                {
                                    mCurrentCmd.CallBackCommandReply(mCurrentCmd.CreateReply(msg.Body.Trim()));
                                }
                                FireMessageReceived(msg);
                                break;
                            case "NOTIFY":
                                FireMessageReceived(msg);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void FireMessageReceived(PlainEventMsg plainMsg)
        {
            HandleMsgReceived(plainMsg.Body);
        }

        private void ProcessParsedData()
        {
            while(mIsRunning)
            {
                // Resetting before draining keeps a Set made during the drain, so the 5 ms wait
                // ends at once when more data has arrived.
                mSignalEvt.Reset();
                while (mIsRunning && mSocketData.Any())
                    ProcessSocketData();
                mSignalEvt.WaitOne(5);
            }

            Logger.Log(this, Level.INFO, "Exiting ProcessParsedData Thread.");
        }

        private void ProcessCommands(object obj)
        {
            while (mIsRunning)
            {
                try
                {
                    // TryDequeue writes straight into mCurrentCmd, so the parse thread can match a
                    // reply to it before the command is written.
                    if (mCommands.Any() && mCommands.TryDequeue(out mCurrentCmd))
                    { 
                        var waitForFsReply = new ManualResetEvent(false);
                        // The try/catch covers a reply arriving after the wait has timed out, when
                        // waitForFsReply is already disposed and Set throws
                        // ObjectDisposedException.
                        mCurrentCmd.CallBackCommandReply = reply =>
                                                           {
                                                               try
                                                               {
                                                                   mTotalreceive++;
                                                                   waitForFsReply.Set();

                                                               }
                                                               catch (Exception e)
                                                               {
                                                                   Logger.Log(this, e);
                                                               }
                                                           };
                       
                        // A blank line ends each command on the wire.
                        Write(mCurrentCmd.ToString() + "\n\n");
                        mTotalsent++;
                        // A missing reply is only logged; the caller is released either way.
                        if (!waitForFsReply.WaitOne(2500))
                        {
                            Logger.Log(this, Level.WARN, "Did not receive command reply for command: {0}", mCurrentCmd.ToString());
                        }
                        waitForFsReply.Reset();
                        waitForFsReply.Dispose();
                        waitForFsReply = null;
                        // Releases the caller blocked in SendCommand.
                        mCurrentCmd.ReplySignal.Set();
                        Logger.Log(this, Level.TRACE, "TotalCmdReceived: {0} - TotalCmdSent: {1} - TotalReplies: {2}", mTotalreceive, mTotalsent, mTotal);
                    }
                    else
                    {
                        // The command queue has no signal of its own, so an idle thread polls it
                        // every 10 ms.
                        Thread.Sleep(10);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }
            }
            Logger.Log(this, Level.INFO, "Exiting ProcessCommands Thread.");
        }
    }
}
