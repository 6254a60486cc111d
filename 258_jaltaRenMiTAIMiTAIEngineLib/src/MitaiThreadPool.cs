/*
 * Keeps a pool of CommandProcessingThread workers between MinimumThreads and MaximumThreads, under
 * one lock that also guards the worker list. Start fills the pool to the minimum. AuditThreadCount
 * is meant to be called again and again: it kills workers stuck past ThreadTimeoutDuration, lets
 * the command manager expire pending commands, and then shrinks or grows the pool by at most one
 * worker per call, based on the pending count. The Throttle and CommandManager given to the pool
 * are pushed to every live worker and to each new one. ChokeCommands marks all workers idle for
 * ConnectionChokeDelay seconds and then clears the mark from a timer callback.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public class MitaiThreadPool : ThreadPool
    {
        #region Constructors

        public MitaiThreadPool()
        {
            this.ConnectionChokeDelay = 5;  // 5 second connection choke
            // With the minimum equal to the maximum, audits neither grow nor shrink the pool
            // unless a caller changes these values.
            this.MinimumThreads = this.MaximumThreads = 6;
            // The property is static, so building any pool resets the timeout to 600 seconds for
            // every pool.
            MitaiThreadPool.ThreadTimeoutDuration = TimeSpan.FromSeconds(600);
        }

        #endregion

        #region Events

        /// <summary>
        /// Static and shared by all pools. The sender passed to handlers is the pool whose audit
        /// found the timeout.
        /// </summary>
        private static event System.EventHandler<MitaiThreadLockEventArgs> threadTimeout;

        private  void InvokeThreadTimeout(MitaiThreadLockEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            var handler = threadTimeout;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public static event System.EventHandler<MitaiThreadLockEventArgs> ThreadTimeout
        {
            add
            {
                threadTimeout += value;
            }
            remove
            {
                threadTimeout -= value;
            }
        }
        #endregion

        #region Properties

        public int MinimumThreads { get; set; }

        public int MaximumThreads { get; set; }

        public bool IsRunning { get; private set; }

        public int ConnectionChokeDelay { get; set; }

        private MitaiCommandManager commandManager;
        /// <summary>
        /// Counts list entries, which may include workers that have stopped but have not yet been
        /// pruned. Only CalcRunningThreads prunes them.
        /// </summary>
        public int ActiveThreadCount { get { return this.runningThreads.Count; } }
        protected List<CommandProcessingThread> runningThreads = new List<CommandProcessingThread>();

        #region Throttle
        private jaltaRen.MiTAI.MiTAIEngineLib.Throttle.CommandThrottle throttle = new jaltaRen.MiTAI.MiTAIEngineLib.Throttle.WideOpenThrottle();

        public jaltaRen.MiTAI.MiTAIEngineLib.Throttle.CommandThrottle Throttle
        {
            get
            {
                return this.throttle;
            }
            set
            {
                // The field is set outside the lock. Workers spawned later read the property in
                // SpawnWorkerThread, so they get the new value as well.
                this.throttle = value;
                lock(this.threadPoolLock)
                {
                    foreach(CommandProcessingThread cpt in this.runningThreads)
                    {
                        cpt.Throttle = value;
                    }
                }
            }
        }
        #endregion
        #region CommandManager

        public MitaiCommandManager CommandManager
        {
            get
            {
                return this.commandManager;
            }
            set
            {
                // Same pattern as Throttle: live workers are updated under the lock, and new
                // workers take the value when they are spawned.
                this.commandManager = value;
                lock (this.threadPoolLock)
                {
                    foreach (jaltaRen.MiTAI.MiTAIEngineLib.CommandProcessingThread cpt in this.runningThreads)
                    {
                        cpt.CommandManager = value;
                    }
                }
            }
        }
        #endregion
        #region ThreadTimeout
        /// <summary>
        /// A single lock guards runningThreads, spawning and stopping. Monitor locks are
        /// re-entrant, so SpawnWorkerThread can be called while this lock is already held.
        /// </summary>
        private object threadPoolLock = new Object();
        public static TimeSpan ThreadTimeoutDuration { get; set; }

        #endregion

        #endregion
        #region Events

        private event MitaiThreadStateChanged onMitaiThreadStateChanged;
        public event MitaiThreadStateChanged OnMitaiThreadStateChanged
        {
            add { this.onMitaiThreadStateChanged += value; }
            remove { this.onMitaiThreadStateChanged -= value; }
        }

        private void InvokeOnMitaiThreadStateChanged(ThreadStateEventArgs args)
        {
            if (this.onMitaiThreadStateChanged != null)
            {
                this.onMitaiThreadStateChanged(this, args);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Removes workers that are no longer running and counts the rest. Stepping x back
        /// re-checks the entry that shifted into the removed slot. For example, [running, stopped,
        /// stopped, running] returns 2 and leaves two entries. Callers must hold the pool lock.
        /// </summary>
        private int CalcRunningThreads()
        {
            int realRunningCount = 0;
            for (int x = 0; x < this.runningThreads.Count; x++)
            {
                if (this.runningThreads[x].IsRunning)
                    realRunningCount++;
                else
                {
                    this.runningThreads.RemoveAt(x);
                    x--;
                }
            }
            return realRunningCount;
        }

        public void Start()
        {
            try
            {
                lock (this.threadPoolLock)
                {
                    int runningCount = this.CalcRunningThreads();
                    // A second Start while the pool is already full does nothing. A pool that is
                    // running but under-filled gets topped up.
                    if (this.IsRunning && runningCount >= this.MinimumThreads)
                        return;

                    this.IsRunning = true;

                    // start the desired number of workers
                    for (int x = runningCount; x < this.MinimumThreads; x++)
                        this.SpawnWorkerThread();

                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "Initial Threads started - Count:[{0}]", this.ActiveThreadCount);
                }
            }
            catch (Exception ex)
            {

                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "{0} {1}", ex.Message, ex.StackTrace);
                // Workers already spawned before the failure stay in the list, but IsRunning false
                // stops further spawning until Start succeeds.
                this.IsRunning = false;
            }
        }

        public void Nudge()
        {
            // Checked without the lock. SpawnWorkerThread checks IsRunning and the maximum again
            // under the lock, so a race here can at most request one spawn that is then refused.
            if (this.ActiveThreadCount == 0)
            {
                this.SpawnWorkerThread();
            }
        }

        protected void SpawnWorkerThread()
        {
            // Spawning stops once Stop has run, so audits and Nudge cannot bring back workers
            // after shutdown.
            // only allow one thread to spawn at a time
            lock (this.threadPoolLock)
            {
                if (!this.IsRunning)
                    return;

                if (this.ActiveThreadCount >= this.MaximumThreads)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "Already reached max thread count");
                    return;
                }

                // The manager, pool and throttle are attached before Start, so the worker has them
                // from its first run. The worker is added to the list before it starts, so a
                // concurrent audit already counts it.
                CommandProcessingThread thread = this.CreateNewThread();
                thread.CommandManager = this.CommandManager;
                thread.Pool = this;
                thread.Throttle = this.Throttle;

                this.runningThreads.Add(thread);
                thread.Start();
                InvokeOnMitaiThreadStateChanged(new ThreadStateEventArgs(ThreadStateEventArgs.ThreadStateEventType.ThreadStarted));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "Spawned new thread " + thread.Id.ToString());
            }
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own worker type.
        /// </summary>
        protected virtual CommandProcessingThread CreateNewThread()
        {
            return new CommandProcessingThread();
        }

        public void Stop()
        {
            lock (this.threadPoolLock)
            {
                // Cleared first, so any spawn that waits for this lock and then enters it finds
                // the pool stopped.
                this.IsRunning = false;
                foreach (CommandProcessingThread thread in this.runningThreads)
                {
                    thread.HardStop();
                }
                this.runningThreads.Clear();                
            }
        }

        public void AuditThreadCount()
        {   
            try
            {
                // Timed-out workers leave the list before the count checks run. Shrinking is tried
                // before growing, so a single audit can remove one worker and then add one back.
                this.AuditActiveThreadTimeouts();
                this.AuditPendingCommandTimeouts();
                int pendingCommands = this.CommandManager.Count;
                this.CheckForExcessiveThreads(pendingCommands);
                this.CheckForThreadCountDeficiencies(pendingCommands);
            }
            catch (NullReferenceException nrebex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(
                    jaltaRen.Framework.Common.Logging.Level.Error
                    , new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool))
                    , "{0} {1}"
                    , nrebex.Message
                    , nrebex.StackTrace
                    );
            }
        }

        private void AuditPendingCommandTimeouts()
        {
            this.CommandManager.AuditTimeouts();
        }

        private void AuditActiveThreadTimeouts()
        {
            lock (this.threadPoolLock)
            {
                // Workers are collected in a separate list and removed after the loop, because the
                // list cannot be changed while foreach is running over it.
                List<CommandProcessingThread> threadstoKill = new List<CommandProcessingThread>();
                foreach (CommandProcessingThread thread in this.runningThreads)
                {
                    if (thread != null && thread.CurrentCommandDuration > ThreadTimeoutDuration)
                    {
                       // Read once each: the worker may clear them in between when the command ends.
                       var command = thread.CurrentCommand;
                       DateTime commandStart = thread.CurrentCommandStart;
                       // A worker whose command ended after the duration check reads back null or
                       // MinValue here, and it is left alone.
                       if (command != null && commandStart != DateTime.MinValue)
                       {
       						// Uses the audit time as the timeout time and the command's
       						// ClientCommandTag as CommandId.
       						MitaiThreadLockEventArgs threadLockArgs = new MitaiThreadLockEventArgs(
                                commandStart
                                , this.GetCurrentTime()
                                , thread.Id
                                , command.ClientCommandTag
                                );
                           threadstoKill.Add(thread);
                           thread.HardStop();
                           // Timeout handlers run on the auditing thread while the pool lock is
                           // held, after HardStop has already been called on the worker.
                           this.InvokeThreadTimeout(threadLockArgs);
                       }
                    }
                }

                foreach (CommandProcessingThread thread in threadstoKill)
                {
                    InvokeOnMitaiThreadStateChanged(new ThreadStateEventArgs(ThreadStateEventArgs.ThreadStateEventType.ThreadStopped));
                    this.runningThreads.Remove(thread);
                }
            }
        }

        /// <summary>
        /// Virtual so that a subclass can supply the clock used for the timeout time in the event
        /// args.
        /// </summary>
        protected virtual DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        private void CheckForThreadCountDeficiencies(int pendingCommands)
        {
            lock (this.threadPoolLock)
            {
                // if there are not enough threads, crrate more
                if (this.ActiveThreadCount < this.MinimumThreads
                   || (pendingCommands > (this.ActiveThreadCount * 2) && this.ActiveThreadCount < this.MaximumThreads)
                        )
                {
                    this.SpawnWorkerThread();
                }
            }
        }

        private void CheckForExcessiveThreads(int pendingCommands)
        {
            CommandProcessingThread threadToTerminate = null;
            lock (this.threadPoolLock)
            {
                // if there are too many threads, collapse
                if (pendingCommands < (this.ActiveThreadCount / 2.0) && this.ActiveThreadCount > this.MinimumThreads)
                {
                    // The last worker in the list is the one chosen to stop.
                    threadToTerminate = this.runningThreads[this.runningThreads.Count - 1];
                }
                // When no worker was chosen, this removes null, which finds nothing and changes
                // nothing.
                this.runningThreads.Remove(threadToTerminate);
            }

            if (threadToTerminate != null)
            {
                InvokeOnMitaiThreadStateChanged(new ThreadStateEventArgs(ThreadStateEventArgs.ThreadStateEventType.ThreadStopped));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "More threads than needed, killing thread " + threadToTerminate.Id.ToString());
                // The chosen worker has already left the list, so later audits no longer count it.
                // GentleStop is called outside the lock.
                threadToTerminate.GentleStop();
            }
        }

        #region choking

        private System.Threading.Timer chokeTimer;

        public void ChokeCommands()
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "Throttling connection for {0} seconds", this.ConnectionChokeDelay);
            this.SetAllThreadsIdle(true);
            // Disposing the old timer means a repeated choke restarts the full delay instead of
            // being lifted by an earlier timer.
            if (this.chokeTimer != null)
                this.chokeTimer.Dispose();
            // The -1 ms period makes the timer fire only once. RemoveThrottle then runs on a timer
            // thread. Workers spawned during the choke are not marked idle by this call.
            this.chokeTimer = new System.Threading.Timer(RemoveThrottle, null, TimeSpan.FromSeconds(this.ConnectionChokeDelay), TimeSpan.FromMilliseconds(-1));
        }

        public void RemoveThrottle(object data)
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, new jaltaRen.Framework.Common.Logging.Token(typeof(MitaiThreadPool)), "Removing throttle");
            // Clears the idle flag on the workers that are live at this moment. The timer itself
            // is left in place until the next choke disposes it.
            this.SetAllThreadsIdle(false);
        }

        private void SetAllThreadsIdle(bool shouldBeIdle)
        {
            lock (this.threadPoolLock)
            {
                foreach (CommandProcessingThread thread in this.runningThreads)
                {
                    thread.RemainIdle = shouldBeIdle;
                }                
            }
        }

        #endregion
        #endregion
    }
}
