/*
 * Tracks one DND set or remove request for a queue through its whole lifecycle. It sends the
 * request to the realtime server and waits for the switch reply. It can then wait for a matching
 * queue state report as confirmation, and after a failure or timeout it retries with growing
 * delays. The owner calls Execute repeatedly; each call first turns an overdue wait into TimedOut,
 * then sends only if ReadyToExecute allows it. NotifyMessage takes replies matched by CommandId,
 * and NotifyQueueStateReceived takes state reports matched by action. Execute, NotifyMessage,
 * Invalidate and NotifyQueueStateReceived all use one private lock.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.QueueControlLib
{
    public class PendingQueueCommand
    {
        /// <summary>
        /// Execute may send only from Unsent, Failed or TimedOut. Complete and Invalidated block
        /// all further sends. The two waiting states block resends until a reply, a confirmation or
        /// a timeout.
        /// </summary>
        public enum CommandState { Unsent, WaitingForResponse, Failed, TimedOut, Complete, Invalidated, WaitingForConfirmation };

        public static int CommandTimeoutDelay { get; set; }
        public static int ConfirmationTimeoutDelay { get; set; }

        /// <summary>
        /// Defaults are in seconds: a sent command waits five minutes for a reply, and an
        /// acknowledged command waits one minute for confirmation. Both are static, so changing
        /// them affects every command.
        /// </summary>
        static PendingQueueCommand()
        {
            CommandTimeoutDelay = 5 * 60; 
            ConfirmationTimeoutDelay = 60;
        }

        public QueueControlAction Action { get; private set; }
        public CommandState State { get; protected set; }
        // Last time the command is sent
        public DateTime LastSent { get; protected set; }
        // Next time the command is to be retriggered
        public DateTime NextSendTime { get; set; }
        /// <summary>
        /// Counts sends, not failures. It goes up after each send and selects the delay in
        /// RetryDelayInSeconds.
        /// </summary>
        public int RetryCount { get; protected set; }
        public MitaiCallControlDevice Target { get; private set; }
        public IQueueControlHandler RealtimeServer { get; private set; }
        

        object locker = new object();
        private bool confirmationRequired=false;

        /// <summary>
        /// Set when an SX_OK reply arrives; the confirmation timeout is measured from this time.
        /// </summary>
        public DateTime ResponseReceived { get; set; }

        /// <summary>
        /// A fresh ID is taken on every send, so replies to earlier sends of this command no longer
        /// match.
        /// </summary>
        public int CommandId { get; private set; }

        public string Reason { get; private set; } 

        /// <summary>
        /// Starts Unsent with MinValue times, so NextSendTime does not hold back the first Execute.
        /// ConfirmationRequired goes through its setter, which changes nothing while the command is
        /// Unsent.
        /// </summary>
        public PendingQueueCommand(QueueControlAction action, MitaiCallControlDevice target, IQueueControlHandler realtimeServer, string reason)
        {
            this.Action = action;
            // Start off unsent
            this.State = CommandState.Unsent;
            this.Target = target;
            LastSent = DateTime.MinValue;
            NextSendTime = DateTime.MinValue;
            RetryCount = 0;
            RealtimeServer = realtimeServer;
            Reason = reason;
            ConfirmationRequired = true;
        }

        public void Execute()
        {
            lock (locker)
            {
                // Runs before the readiness check. An overdue wait becomes TimedOut here, and it
                // is resent on a later call once its retry delay has passed.
                CheckForTimeout();
                if (!ReadyToExecute)
                {
                    return;
                }

                CommandId = OperationIDGenerator.GetNextOperationID();
                Logger.Log(Level.Event, "Executing " + this?.ToString());
                switch (Action)
                {
                    
                    case QueueControlAction.SetDnd:
                        RealtimeServer.SetQueueDND(CommandId, MediaID, Reporting, Dialable, Reason);
                        break;
                    case QueueControlAction.RemoveDnd:
                        RealtimeServer.RemoveQueueDND(CommandId, MediaID, Reporting, Dialable, Reason);
                        break;
                }
                // These are set after the request call. If that call throws, the command keeps its
                // previous state and RetryCount stays the same.
                State = CommandState.WaitingForResponse;
                LastSent = GetCurrentTime();
                RetryCount++;
            }
        }

        protected virtual bool IsMediaOnline
        {
            get { return Target.IsMediaOnline; }

        }

        private void CheckForTimeout()
        {
            if (State == CommandState.WaitingForResponse)
            {
                // Example: a command sent at 10:00:00 with the default 300-second delay times out
                // on any call at 10:05:00 or later.
                if ((GetCurrentTime() - LastSent).TotalSeconds >= CommandTimeoutDelay)
                {
                    TimeoutCommand();
                    return;
                }
            }
            if (State == CommandState.WaitingForConfirmation)
            {
                // Measured from the SX_OK reply, not from the send.
                if ((GetCurrentTime() - ResponseReceived).TotalSeconds >= ConfirmationTimeoutDelay)
                {
                    TimeoutCommand();
                }
            }
        }

        private void TimeoutCommand()
        {
            Logger.Log(Level.Warning, "{1} timeout for {0}", this, this.State);
            // TimedOut lets Execute resend after the backoff. A command that timed out in
            // WaitingForConfirmation is therefore sent again, even though the switch had accepted
            // it.
            State = CommandState.TimedOut;
            UpdateNextSendTime();
        }

        private void UpdateNextSendTime()
        {
            // Example: after the second send RetryCount is 2, so a failure at 10:00:00 sets
            // NextSendTime to 10:00:10.
            NextSendTime = GetCurrentTime().AddSeconds(RetryDelayInSeconds);
        }

        protected virtual string Dialable
        {
            get
            {
                return Target.DN;
            }
        }

        protected virtual string Reporting
        {
            get
            {
                return Target.Reporting;
            }
        }

        protected virtual int MediaID
        {
            get
            {
                // Resolved through the target on every read, including in log lines and ToString.
                return Target.GetMediaID();
            }
        }

        public void NotifyMessage(OperationReturnMessage message)
        {
            lock (locker)
            {
                // Replies for an earlier send carry an old ID and are dropped.
                if (message.OperationID != this.CommandId)
                {
                    return;
                }
                switch (message.ReturnCode)
                {
                    case OperationReturnMessage.OP_RETURN_CODE.MITAI_CODE:
                        switch (message.MiTAICode)
                        {
                            case MITAI_RETURN_CODE.SX_OK:
                                // Record the time of the response, which is used to determine confirmation time out
                                ResponseReceived = GetCurrentTime();
                                // ConfirmationReceived is already true if the matching queue state
                                // arrived while the reply was outstanding, so the reply then
                                // completes the command at once.
                                if (ConfirmationReceived || !ConfirmationRequired)
                                {
                                    RecordSuccess();
                                    return;
                                }
                                else
                                {
                                    
                                    State = CommandState.WaitingForConfirmation;
                                    if (Logger.ShouldLog(Level.Comment))
                                    {
                                        Logger.Log(Level.Comment, "{0} on {1}-{2} completed successfully, waiting for confirmation", Action, MediaID, Dialable);
                                    }
                                }
                                break;
                            // Any switch code other than SX_OK is a failure. The failure clears
                            // any early confirmation, and a resend waits for the backoff.
                            default:
                                State = CommandState.Failed;
                                ConfirmationReceived = false;
                                UpdateNextSendTime();
                                Logger.Log(Level.Warning, "{0} on {1}-{2} failed with code {3}", Action, MediaID, Dialable, message.MiTAICode);
                                break;
                        }
                        break;
                    // Outcomes such as media or collector down are handled like a switch failure.
                    default:
                        State = CommandState.Failed;
                        ConfirmationReceived = false;
                        UpdateNextSendTime();
                        Logger.Log(Level.Warning, "{0} on {1}-{2} failed with code {3}", Action, MediaID, Dialable, message.ReturnCode);
                        break;
                }
            }
        }

        /// <summary>
        /// Public and not locked. It moves the command to Complete from any state.
        /// </summary>
        public void RecordSuccess()
        {
            State = CommandState.Complete;
            if (Logger.ShouldLog(Level.Comment))
            {
                Logger.Log(Level.Comment, "{0} on {1}-{2} completed successfully", Action, MediaID, Dialable);
            }
        }

        public bool IsValid { get { return this.State != CommandState.Invalidated; } }
        public bool ReadyToExecute
        {
            // Example: a Failed command whose NextSendTime is still ahead, or whose media is
            // offline, is not ready. The time test is strictly greater, so the time must be past
            // NextSendTime.
            get { return ((State != CommandState.Invalidated) && (State != CommandState.Complete) && (State != CommandState.WaitingForResponse) && (State != CommandState.WaitingForConfirmation) && (GetCurrentTime() > NextSendTime) && IsMediaOnline); }
        }

        /// <summary>
        /// WaitingForResponse and Complete are left untouched, so IsValid stays true for them.
        /// Every other state, including WaitingForConfirmation, becomes Invalidated and can no
        /// longer be executed.
        /// </summary>
        public void Invalidate()
        {
            lock (locker)
            {
                switch (State)
                {
                    case CommandState.WaitingForResponse:
                    case CommandState.Complete:
                        break;

                    default:
                        State = CommandState.Invalidated;
                        break;
                }

            }
        }

        public int RetryDelayInSeconds
        {
            get
            {
                // Keyed by the number of sends made so far: 5, 10, 30 and 60 seconds after the
                // first four sends, then five minutes for every later one. Zero applies only
                // before any send.
                switch (RetryCount)
                {
                    case 0:
                        return 0;
                    case 1:
                        return 5;
                    case 2:
                        return 10;
                    case 3:
                        return 30;
                    case 4:
                        return 60;
                    default:
                        return 5 * 60;
                }
            }
        }

        public bool IsWaitingForResponse
        {
            // Both waiting states count, so PendingCommandManager does not replace a command still
            // waiting for a reply or confirmation with a blocked one.
            get { return (State == CommandState.WaitingForResponse) || (State == CommandState.WaitingForConfirmation); }
        }

        public bool IsDone { get { return State == CommandState.Complete; } }

        public bool ConfirmationReceived { get; set; }

        public bool ConfirmationRequired {
            get { return confirmationRequired; }
            set {
                confirmationRequired = value;
                // Turning confirmation off completes a command already in WaitingForConfirmation
                // right away. Turning it on leaves a finished command as it is.
                if (!confirmationRequired)
                {
                    if (State == CommandState.WaitingForConfirmation)
                    {
                        RecordSuccess();
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so the clock can be replaced; all timeouts, backoff and readiness checks read
        /// time through it.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        public override string ToString()
        {
            // Arguments are placed by index, so the media ID appears before the reporting and
            // dialable values.
            return string.Format("Queue {0} command on {3}-\"{1}\" (dialable \"{2}\")", Action, Reporting, Dialable, MediaID);
        }

        public void NotifyQueueStateReceived(QueueControlAction action, DateTime acdTime)
        {
            lock (locker)
            {
            // Only the waiting states react, and a report for the other action is ignored.
            switch (State)
            {
                case CommandState.WaitingForResponse:
                    // We've put a message on the wire. This indication tells us this state change COULD be satisifed by that command
                    // don't Complete the command, but keep it in "WaitingForResponse" mode while a confirmation eithder comes it, or times out
                    if (action == Action)
                    {
                        // Remembered so the SX_OK reply still to come completes the command
                        // instead of moving it to WaitingForConfirmation.
                        ConfirmationReceived = true;
                    }
                    break;

                case CommandState.WaitingForConfirmation:
                    if (action == Action)
                    {
                        // The reply has already arrived, so a matching state report finishes the
                        // command.
                        State = CommandState.Complete;
                    }
                    break;

                default:
                    break;
            }
            }

        }
    }                                                            
}
