/*
 * Runs MiTAI commands on a dedicated background thread, pulled one at a time from a
 * MitaiCommandManager. Each loop pass audits the owning pool, waits on the throttle, then runs a
 * command, or sleeps when none is available or the thread is told to remain idle. Each command's
 * return code is reported back to the command manager. Some error codes make the pool choke
 * commands, and others are reported a second time as fatal. Stopping is cooperative through a
 * flag, and HardStop adds a watcher thread that escalates to Thread.Abort.
 */
using System;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib.Commands;
using System.Diagnostics;
using jaltaRen.MiTAI.MiTAIEngineLib.Throttle;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class CommandProcessingThread
    {
        Thread internalThread;
        MitaiThreadPool pool;
        bool isRunning;
        bool isStopping;
        MitaiCommandManager commandManager;
        bool remainIdle;
        Guid id = Guid.NewGuid();

        public CommandProcessingThread()
        {
            // Defaults to a WideOpenThrottle; a different throttle can be assigned before Start,
            // since the loop reads the property on every pass.
            Throttle = new WideOpenThrottle();
        }

        public MitaiThreadPool Pool
        {
            get { return pool; }
            set { pool = value; }
        }

        public bool IsRunning
        {
            get { return isRunning; }
        }

        public bool IsStopping
        {
            // Gated on IsRunning, so the loop condition in ProcessCommands relies on isRunning
            // being set true before the loop starts.
            get { return IsRunning && isStopping; }
        }

        public bool IsStopped
        {
            get { return !IsRunning; }
        }

        public MitaiCommandManager CommandManager
        {
            get
            {
                return commandManager;
            }
            set
            {
                commandManager = value;
            }
        }

        public CommandThrottle Throttle { get; set; }

        public Guid Id { get { return id; } }

        public bool RemainIdle
        {
            get
            {
                return remainIdle;
            }
            set
            {
                remainIdle = value;
            }
        }

        public DateTime CurrentCommandStart { get; protected set; }

        public bool IsProcessingCommand
        {
            get
            {
                return CurrentCommand != null;
            }
        }

        public TimeSpan CurrentCommandDuration
        {
            get
            {
                DateTime start = CurrentCommandStart;
                // CurrentCommandStart is set before CurrentCommand and cleared after it, so either
                // check can be false while a command is being handed over; both must pass before a
                // duration is computed.
                if (IsProcessingCommand == false || start == DateTime.MinValue)
                    return TimeSpan.Zero;

                return  GetCurrentTime() - start;
            }
        }

        public MitaiCommand CurrentCommand { get; protected set; }

        #region Thread Operations

        public void Start()
        {
            // A second Start while the worker is alive does nothing; once it has exited, a new
            // Thread object replaces the old one and isStopping is cleared.
            if (internalThread != null && internalThread.IsAlive)
                return;

            Logger.Log(Level.debug, new Token(typeof(CommandProcessingThread)), "{0} starting", this);
            isStopping = false;
            internalThread = new Thread(new ThreadStart(ProcessCommands), 512);
            internalThread.IsBackground = true;
            internalThread.Name = "MiTAI Command Processing Thread";
            StartInternalThread();
        }

        protected virtual void StartInternalThread()
        {
            internalThread.Start();
        }

        public void HardStop()
        {
            if (internalThread == null)
                return;


            // HardStop does not block: it raises the stop flag and then hands the waiting to a
            // separate watcher thread.
            GentleStop();
            WaitForInternalThreadToDie();
        }

        public void GentleStop()
        {
            isStopping = true;
            Logger.Log(Level.debug, new Token(typeof(CommandProcessingThread)), "Asking thread " + Id.ToString() + " to stop");
        }

        protected virtual void WaitForInternalThreadToDie()
        {
            if (internalThread.IsAlive == false)
                return;

            // The watcher thread lets the caller return right away while the worker gets time to
            // finish its current command.
            Thread t = new Thread(EnsureTimelyDemise);
            t.Start();
        }

        void EnsureTimelyDemise()
        {
            // The worker has 1 second, then 5 more, to exit on its own, which is about 6 seconds
            // in all, before it is aborted.
            internalThread.Join(1000);

            if (internalThread.IsAlive)
                internalThread.Join(5000);

            if (internalThread.IsAlive)
                internalThread.Abort();
        }

        protected void ProcessCommands()
        {
            try
            {
                isRunning = true;

                while (!IsStopping)
                {
                    AuditThreadCount();
                    Throttle.WaitForThrottle();

                    PerformCommand();
                }

            }
            catch (ThreadAbortException e)
            {
                Logger.Log(Level.info, new Token(typeof(CommandProcessingThread)), "Thread aborted: " + e.Message);
                // ResetAbort cancels the automatic rethrow, so the code below still runs:
                // isRunning goes false and the stop is logged.
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                // Any other exception ends the loop and the thread. One example is a
                // NullReferenceException from a null CommandManager when RemainIdle is false.
                Logger.Log(Level.info, new Token(typeof(CommandProcessingThread)), "Thread exception: " + e.Message);
            }

            isRunning = false;
            Logger.Log(Level.debug, new Token(typeof(CommandProcessingThread)), "Thread " + Id.ToString() + " stopped");
        }

        void PerformCommand()
        {
            MitaiCommand c = GetNextCommand();

            if (c != null)
            {
				
                // The start time is stamped before the command is published, so
                // CurrentCommandDuration never measures from a stale start.
                CurrentCommandStart = GetCurrentTime();
                CurrentCommand = c;

                PerformCommand(c);

                CurrentCommand = null;
                CurrentCommandStart = DateTime.MinValue;
            }
            else
            {
                // With no command, or with RemainIdle set, the loop still cycles about every 500
                // ms, so it keeps auditing the pool and can notice a stop request.
                KillSomeTimeBeforeNextLoop();
            }
        }

        private void AuditThreadCount()
        {
            if (Pool != null)
                Pool.AuditThreadCount();
        }

        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        private MitaiCommand GetNextCommand()
        {
            MitaiCommand result = null;

            // When RemainIdle is true the command manager is not consulted at all, so it may be
            // null while idle.
            if (RemainIdle == false)
                result = CommandManager.GetNextCommand();

            return result;
        }



        protected virtual void KillSomeTimeBeforeNextLoop()
        {
            Thread.Sleep(500);
        }

        protected void PerformCommand(MitaiCommand command)
        {
            try
            {
                command.Execute();

                // The first report uses the command's own fatal flag. CheckForMitaiError may then
                // report the same tag again with isFatal forced to true.
                ReportCommandResult(command.CommandReturn.ReturnCode, command.FatalErrorEncountered, command.ClientCommandTag);
                CheckForMitaiError(command);
            }
            catch (ThreadAbortException)
            {
                // The abort is rethrown so it reaches the handler in ProcessCommands instead of
                // being logged as an ordinary command failure.
                throw;
            }
            catch (Exception e)
            {
                // An ordinary exception is only logged: no result is reported for the command, and
                // the loop moves on to the next one.
                Logger.Log(Level.error, new Token(typeof(CommandProcessingThread)), "Unexpected error performing command: {0} {1}", e.Message, e.StackTrace);
            }
        }

        void CheckForMitaiError(MitaiCommand command)
        {
            int rtn = command.CommandReturn.ReturnCode;

            // A return code of 0 means success and skips the switch. Codes not listed fall through
            // with no further action.
            if (rtn != 0)
            {
                switch ((MITAI_RETURN_CODE)rtn)
                {
                    case MITAI_RETURN_CODE.SXERR_DATA_LOST:
                    // For example, SXERR_DATA_LOST does not mark the command fatal; it only asks
                    // the pool to choke commands.
                    case MITAI_RETURN_CODE.SXERR_TOO_MANY_BLOCKING_CMDS: ThrottleBack(); break;
                    case MITAI_RETURN_CODE.SXERR_OUT_OF_MEMORY:
                    case MITAI_RETURN_CODE.SXERR_CANNOT_GET_SHARED_MEMORY:
                    case MITAI_RETURN_CODE.SXERR_CANNOT_CREATE_MUTEX:
                    case MITAI_RETURN_CODE.SXERR_CANT_CREATE_EVENT:
                    case MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL: ReportCommandResult(rtn, true, command.ClientCommandTag); break;
                }

            }
        }

        void ThrottleBack()
        {
            pool.ChokeCommands();
        }

        void ReportCommandResult(int code, bool isFatal, Guid commandTag)
        {
            commandManager.HandleCommandResult((MITAI_RETURN_CODE)code, commandTag, isFatal);
        }

        #endregion

        public override string ToString()
        {
            // The doubled braces are escaped, so the result looks like "CommandProcessingThread
            // {<guid>}".
            return string.Format("{0} {{{1}}}", GetType().Name, Id);
        }
    }
}
