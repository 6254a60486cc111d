using System;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// Holds at most one command in flight (PendingCommand) and one waiting command
    /// (BlockedCommand) per device. A newer request can only fill an empty blocked slot or clear
    /// it.
    /// </summary>
    public class PendingCommandManager
    {
        public MitaiCallControlDevice Target { get;private  set; }
        public PendingQueueCommand PendingCommand { get; protected set; }
        public IQueueControlHandler RealtimeServer { get; set; }
        public PendingQueueCommand BlockedCommand { get; protected set; }


        public object locker = new object();

        private bool confirmationRequired=false;
        public bool ConfirmationRequired
        {
            get { return confirmationRequired; }
            set
            {
                confirmationRequired = value;
                try
                {
                    if (this.PendingCommand != null)
                    {
                        this.PendingCommand.ConfirmationRequired = value;
                    }
                    if (this.BlockedCommand != null)
                    {
                        this.BlockedCommand.ConfirmationRequired = value;
                    }
                }
                catch { }
            }
        }

        public PendingCommandManager(MitaiCallControlDevice target, IQueueControlHandler realtimeServer)
        {
            this.Target = target;
            this.RealtimeServer = realtimeServer;
            // New devices require confirmation by default; this is set before any commands exist.
            this.ConfirmationRequired = true;
        }


        public void Execute()
        {
            // The property is read once into a local so that a concurrent purge cannot set it to
            // null between the check and the call.
            PendingQueueCommand pendingCommand = this.PendingCommand;
            if (pendingCommand != null)
            {
                pendingCommand.Execute();

                
            }

            CheckForBlockedCommand();
        }

        public void SetDnd(string reason)
        {
            CreatePendingCommand(QueueControlAction.SetDnd, reason);
        }
        public void RemoveDnd(string reason)
        {
            CreatePendingCommand(QueueControlAction.RemoveDnd, reason);
        }
        private void CreatePendingCommand(QueueControlAction queueControlAction, string reason)
        {
            lock (locker)
            {
                // A repeat of the same action is ignored. A blocked command of the opposite action
                // is also dropped, because the latest request agrees with the command already in
                // flight.
                if ((this.PendingCommand != null) && (this.PendingCommand.Action == queueControlAction))
                {
                    // We already are processing this pending command, nothing really to change!
                    // Whether it's in progress or not yet responded, it doesn't matter, we can ignore this request
                    Logger.Log(Level.Event, "Ignoring redundant request: " + this.PendingCommand?.ToString());

                    if (this.BlockedCommand != null)
                    {
                        if (this.BlockedCommand.Action != queueControlAction)
                        {
                            Logger.Log(Level.Event, "Discarding blocked command [{0}] because a new {1} request was received", BlockedCommand, queueControlAction);
                            this.BlockedCommand = null;
                        }
                    }
                    return;
                }
                PendingQueueCommand command = CreateCommand(queueControlAction, reason);
                command.ConfirmationRequired = this.ConfirmationRequired;
                // When nothing is in flight the new command is sent immediately while the lock is
                // held.
                if (this.PendingCommand == null)
                {
                    this.PendingCommand = command;
                    this.PendingCommand.Execute();
                }
                else
                {
                    // When a command is already blocked, a new request for a different action is
                    // dropped silently; the first blocked command is kept.
                    if (this.BlockedCommand == null)
                    {
                        this.BlockedCommand = command;

                        // we are already processing a pending command -- we must block the new one...
                        //
                        // NOTE:  we do not need to worry about what we're blocking on, just block it!
                        //        we have no way of KNOWING usually that we're blocking on if we aren't aware of this queue's current state besides.
                    }
                    
                }
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own command type, for example one with a
        /// controllable clock.
        /// </summary>
        protected virtual PendingQueueCommand CreateCommand(QueueControlAction queueControlAction, string reason)
        {
            return new PendingQueueCommand(queueControlAction, this.Target, this.RealtimeServer, reason);
        }

        

        public void NotifyMessage(OperationReturnMessage message)
        {
            lock (locker)
            {
                // Responses whose ID does not match the current pending command, including late
                // replies to purged commands, are only logged.
                if (this.PendingCommand != null && (PendingCommand.CommandId == message.OperationID))
                {
                    this.PendingCommand.NotifyMessage(message);
                }
                else
                {
                    Logger.Log(Level.Error, "Unable to match incoming operation return message with pending commands");
                }
            }
            CheckForBlockedCommand();
        }
        /// <summary>
        /// Allows the next blocked command to be issued if the current pending command completed (or if there was no current pending command)
        /// </summary>
        private void CheckForBlockedCommand()
        {
            lock (locker)
            {
                
                // The pending command is completed, allow the blocked command to execute or clear the way
                if (this.PendingCommand != null)
                {

                    // A finished command gives way to the blocked one. So does a failed or
                    // timed-out command when something is blocked. Without a blocked command, a
                    // failed command stays in place so it can retry. Promotion can leave
                    // PendingCommand null.
                    if ((PendingCommand.IsDone) || ((!PendingCommand.IsWaitingForResponse) && BlockedCommand != null))
                    {
                        PendingCommand.Invalidate();
                        // Invalidate does not change a command that is waiting for a response, so
                        // the discard is logged only when the command really was invalidated.
                        if (PendingCommand.IsValid == false)
                            Logger.Log(Level.Error, "Discarding " + this.PendingCommand?.ToString() + " because we have a blocked command: "+ this.BlockedCommand?.ToString());

                        // The promoted command is not sent here; it goes out on the next Execute.
                        this.PendingCommand = BlockedCommand; BlockedCommand = null; // Move blocked command to the PendingCommand 
                    }
                }
            }
        }

        public void PurgeCommands()
        {
            lock (locker)
            {
                PurgePendingCommand();
                PurgeBlockedCommand();
            }
        }

        private void PurgePendingCommand()
        {
            // The lock is re-entrant, so it is safe to call this from PurgeCommands while the lock
            // is already held.
            lock (locker)
            {
                if (PendingCommand != null)
                {
                    this.PendingCommand.Invalidate();
                    Logger.Log(Level.Event, "Purging pending command " + this.PendingCommand?.ToString());
                    this.PendingCommand = null;
                }
            }
        }
        private void PurgeBlockedCommand()
        {
            lock(locker)
            {
                if (BlockedCommand != null)
                {
                    this.BlockedCommand.Invalidate();
                    Logger.Log(Level.Event, "Purging blocked command " + this.BlockedCommand?.ToString());
                    this.BlockedCommand = null;
                }
            }
        }

        /// <summary>
        /// This happens when a "unforce" command is issued while there's a pending blocked command from a forceDND.
        /// </summary>

        public void NotifyUserCommand(DeviceCtrlMsg msg)
        {
            // Ignored when nothing is in flight, so a blocked command with no pending command
            // would not be touched here.
            if (PendingCommand == null)
                    return;

            // If we're currently processing a SetDND, we have to wait for the response
            if ((msg.ActionType == DeviceCtrlActionType.DeviceCtrl_User_UnForce) && (PendingCommand.Action == QueueControlAction.RemoveDnd)) // cancel the blocked command
            {
                Logger.Log(Level.Event, "Based on user {0} request, will purge pending command(s) for {1}", msg.ActionType, Target);
                PurgeCommands();
            }
            else if (msg.ActionType == DeviceCtrlActionType.DeviceCtrl_User_Force && (PendingCommand.Action == QueueControlAction.SetDnd))
            {
                Logger.Log(Level.Event, "Based on user {0} request, will purge pending command(s) for {1}", msg.ActionType, Target);
                PurgeCommands();
            }
            else
                PurgeBlockedCommand();
            
        }
        public void NotifyQueueStateReceived(QueueControlAction action, DateTime acdTime)
        {
            PendingQueueCommand pendingCommand = this.PendingCommand;
            if (pendingCommand != null)
            {
                
                // The queue state change may confirm the current command, so the blocked command
                // is checked right after.
                pendingCommand.NotifyQueueStateReceived(action, acdTime);
            }
            
            CheckForBlockedCommand();

        }
    }
}
