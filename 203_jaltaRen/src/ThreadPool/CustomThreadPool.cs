/*
 * Runs queued WorkItem callbacks on a bounded set of background worker threads, which the pool
 * files in three name-keyed tables: idle (waiting for a job), fresh (running a job) and stale
 * (running past the item's TimeToLive). QueueWorkItem enqueues an item and signals the shared
 * Semaphore. A woken worker dequeues under the pool lock, moves from idle to fresh, runs the
 * callback outside the lock, then files itself back as idle. An optional caretaker thread polls
 * every 500 ms: it moves overdue workers to stale, spawns workers when needed and logs stats.
 * Locking the pool instance guards all shared state, and StartThreadPool must run before any
 * worker is spawned.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using System.Runtime.CompilerServices;

namespace jaltaRen.ThreadPool
{
    /// <summary>
    /// Callers can wait on the public AllThreadsIdle and CleanupComplete events for the pool to
    /// drain or to finish stopping; both are auto-reset, so each Set releases at most one waiter.
    /// </summary>
    [Obsolete("This class is obsolete, please use jaltaRen.Threading.ThreadPool")]
    public class CustomThreadPool
    {
        #region <<PROPERTIES>>

        /// <summary>
        /// Each property below takes the pool lock, which Monitor lets the same thread re-enter, so
        /// the pool's own locked methods read them freely.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                lock (this)
                {
                    return m_bIsRunning;
                }
            }
        }

        public int IdleThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_htIdleThreads.Count;
                }
            }
        }

        public int FreshThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_htFreshThreads.Count;
                }
            }
        }

        public int StaleThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_htStaleThreads.Count;
                }
            }
        }

        /// <summary>
        /// Counts idle, running and overdue workers together; SpawnWorkerThread compares this with
        /// MaxThreads, so stale workers keep using slots until they finish and return to idle.
        /// </summary>
        public int TotalThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_htIdleThreads.Count + m_htFreshThreads.Count + m_htStaleThreads.Count;
                }
            }
        }

        /// <summary>
        /// Workers currently executing a job, whether still within their TimeToLive or past it.
        /// </summary>
        public int TotalWorkingThreadCount
        {
            get
            {
                lock (this)
                {
                    return m_htFreshThreads.Count + m_htStaleThreads.Count;
                }
            }
        }

        public int MinThreads
        {
            get
            {
                lock (this)
                {
                    return m_nMinThreadCount;
                }
            }
        }

        public int MaxThreads
        {
            get
            {
                lock (this)
                {
                    return m_nMaxThreadCount;
                }
            }
        }

        public int QueueCount
        {
            get
            {
                lock (this)
                {
                    return m_qInput.Count;
                }
            }
        }

        public string Name
        {
            get
            {
                lock (this)
                {
                    return m_strPoolName;
                }
            }
        }

        #endregion

        /// <summary>
        /// Defaults to 15 to 20 threads, with a caretaker and an empty name.
        /// </summary>
        public CustomThreadPool()
            : this(15, 20, true, "")
        {
        }

        public CustomThreadPool(int MinThreads, int MaxThreads, bool UseCaretaker)
            : this(MinThreads, MaxThreads, UseCaretaker, "")
        {
        }

        public CustomThreadPool(int MinThreads, int MaxThreads, bool UseCaretaker, string PoolName)
        {
            m_strPoolName = PoolName;
            // A negative minimum is raised to 0.
            m_nMinThreadCount = MinThreads >= 0 ? MinThreads : 0;
            // If the maximum is below the minimum it becomes one above it, e.g. (5, 3) gives min 5
            // and max 6; the prefix increment also changes the MinThreads argument that sizes the
            // idle table next.
            m_nMaxThreadCount = (MaxThreads < MinThreads) ? ++MinThreads : MaxThreads;

            // set up the internals
            m_htIdleThreads = new Hashtable(MinThreads);
            m_htFreshThreads = new Hashtable(MaxThreads);
            m_htStaleThreads = new Hashtable(MaxThreads);
            // The counting semaphore from this namespace, starting at zero; its count tracks
            // queued items that no worker has claimed yet.
            m_WorkSignal = new Semaphore(0);
            m_qInput = new Queue(256);

            // Only created here; because this instance is never started, StartThreadPool sees it
            // as not alive and replaces it with a new, started one.
            if (UseCaretaker)
            {
                m_Caretaker = new CaretakerThread(this, m_CaretakerPriority);
            }

            Logger.Log(Level.Verbose, String.Format("TheadPool Created - Name:[{0}] MinThreads:[{1}] MaxThreads:[{2}]", Name, this.MinThreads, this.MaxThreads));
        }

        public bool StartThreadPool()
        {
            try
            {
                lock (this)
                {
                    // A second start is refused so the minimum set of workers is not spawned
                    // twice.
                    if (m_bIsRunning)
                    {
                        Logger.Log(this, Level.Warning, String.Format("ThreadPool already started, ignoring"));
                        return false;
                    }

                    // Set before spawning, because SpawnWorkerThread does nothing while the pool
                    // is not running.
                    m_bIsRunning = true;

                    // start the thread snooper thread
                    if (m_Caretaker != null)
                    {
                        // A caretaker that was never started or has ended cannot be started again,
                        // so a new instance replaces it; one that is still running is kept.
                        if (!m_Caretaker.IsAlive)
                        {
                            m_Caretaker = new CaretakerThread(this, m_CaretakerPriority);
                            m_Caretaker.Start();
                        }
                    }

                    Logger.Log(this, Level.Verbose, String.Format("Caretaker Thread Started"));

                    // Brings the pool up to its minimum; each call adds one idle worker and adds
                    // nothing once MaxThreads is reached.
                    for (int sx = 0; sx != m_nMinThreadCount; sx++)
                    {
                        SpawnWorkerThread();
                    }

                    Logger.Log(this, Level.Warning, String.Format("Initial Threads started - Count:[{0}]", TotalThreadCount));
                    Logger.Log(this, Level.Warning, String.Format("ThreadPool Started"));

                    return true;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Ex);

                // Marks the pool stopped if startup throws partway, so later spawns are refused.
                m_bIsRunning = false;

                return false;
            }
        }

        public void StopThreadPool()
        {
            // A zero wait skips every Join, so stopping returns without waiting for running jobs.
            StopThreadPool(TimeSpan.FromTicks(0));
        }

        /// <summary>
        /// Shutdown runs entirely under the pool lock, so workers block on that lock until it
        /// finishes. Wait is applied to each running worker in turn, so the total wait can reach
        /// Wait times the number of fresh and stale workers.
        /// </summary>
        public void StopThreadPool(TimeSpan Wait)
        {
            try
            {
                lock (this)
                {
                    Logger.Log(this, Level.Verbose, String.Format("ThreadPool Stopping - Idle:[{0}] Fresh:[{1}] Stale:[{2}] Queue:[{3}]",
                        IdleThreadCount,
                        FreshThreadCount,
                        StaleThreadCount,
                        QueueCount));

                    // first off, lets flag ourselves as shutting down
                    m_bIsRunning = false;

                    m_qInput.Clear();

                    // Must come before the idle table is cleared. FlushQueue sets the permit count
                    // to the number of idle workers and wakes them; e.g. 4 idle workers get 4
                    // permits, and once this lock is released each sees IsRunning false and exits.
                    FlushQueue();

                    // Idle workers are only dropped from the table here; the permits from
                    // FlushQueue end their threads.
                    m_htIdleThreads.Clear();

                    Logger.Log(this, Level.Verbose, String.Format("Idle Threads Terminated"));

                    // Running workers are not stopped. The optional Join only waits for the
                    // current job; after it, the worker's loop sees the cleared running flag and
                    // ends.
                    IDictionaryEnumerator Enumerator = m_htFreshThreads.GetEnumerator();
                    while (Enumerator.MoveNext())
                    {
                        WorkerThread t = Enumerator.Value as WorkerThread;
                        if (t != null)
                        {
                            try
                            {
                                if (Wait.Ticks > 0)
                                {
                                    t.Join(Wait);
                                }
                            }
                            catch (Exception Ex)
                            {
                                Logger.Log(this, Level.Error, Ex.ToString());
                            }
                        }
                    }

                    Logger.Log(this, Level.Verbose, String.Format("Fresh Threads Terminated"));

                    // Cleared after the loop so the table does not change while it is being
                    // enumerated.
                    m_htFreshThreads.Clear();

                    Enumerator = m_htStaleThreads.GetEnumerator();
                    while (Enumerator.MoveNext())
                    {
                        WorkerThread t = Enumerator.Value as WorkerThread;
                        if (t != null)
                        {
                            try
                            {
                                if (Wait.Ticks > 0)
                                {
                                    t.Join(Wait);
                                }
                            }
                            catch (Exception Ex)
                            {
                                Logger.Log(Level.Error, Ex.ToString());
                            }
                        }
                    }

                    m_htStaleThreads.Clear();

                    Logger.Log(this, Level.Verbose, String.Format("Stale Threads Terminated"));

                    // finally shutdown the snooper thread
                    if (m_Caretaker != null)
                    {
                        // Interrupt ends the caretaker's 500 ms sleep; it swallows the exception,
                        // rechecks the running flag and leaves its loop.
                        m_Caretaker.Interrupt();
                        Logger.Log(this, Level.Verbose, String.Format("Caretaker Thread Terminated"));
                    }

                    // unleash the beast
                    CleanupComplete.Set();
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Level.Error, Ex.ToString());
            }
        }

        ///	<summary>
        /// Forcibly flush any Queued work.
        ///	</summary>
        public void FlushQueue()
        {
            // Called from StopThreadPool under the lock; it takes the pool lock itself, and it
            // discards both queued items and unconsumed signals.
            lock (this)
            {
                // The idle count becomes the new permit count, so up to that many waiters can
                // pass; any count left by earlier QueueWorkItem calls is overwritten, not added
                // to.
                m_WorkSignal.Flush(m_htIdleThreads.Count);
                m_qInput.Clear();
            }
        }

        /// <summary>
        /// Adds a delegate to the work item queue.  If no thread is idle, a new thread will be spawned up to the limit
        /// </summary>
        public bool QueueWorkItem(WorkItem WorkItem)
        {
            try
            {
                lock (this)
                {
                    // Cleared so that a waiter on AllThreadsIdle is not released while this item
                    // is pending; only the caretaker sets it again, once nothing is queued or
                    // running.
                    AllThreadsIdle.Reset();

                    // The item is enqueued before the semaphore is signalled, so a worker woken by
                    // AddJob finds it. That worker still needs this lock to dequeue, so it
                    // proceeds only after this method returns.
                    m_qInput.Enqueue(WorkItem);
                    m_WorkSignal.AddJob();
                    
                    Logger.Log(this, Level.Verbose, String.Format("WorkItem QUEUED - Name:[{0}] QueueSize:[{1}]", WorkItem.Name, QueueCount));

                    // If all the threads are busy, then spawn another thread.
                    if (IdleThreadCount == 0)
                    {
                        // Adds at most one thread per queued item, and only while the pool is
                        // running and below MaxThreads; on a stopped pool the item stays queued
                        // with no worker, yet the call still returns true.
                        SpawnWorkerThread();
                    }
                    
                    return true;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Level.Error, Ex.ToString());
                return false;
            }
        }

        ///	<summary>
        /// Sets the Minimum number of threads in the pool.
        ///	</summary>
        public bool SetMinThreads(int ThreadCount)
        {
            // MaxThreads is read, under its own lock, before this lock is taken. No thread starts
            // or ends here: the caretaker adds workers while the total is below the new minimum,
            // and idle workers retire while the total exceeds it and the queue is empty. E.g. with
            // MaxThreads 20, 19 is accepted and 20 is refused.
            if (ThreadCount >= MaxThreads)
            {
                Logger.Log(this, Level.Warning, String.Format("Min thread count must be lower than max"));
                return false;
            }

            lock (this)
            {
                m_nMinThreadCount = ThreadCount;
            }

            return true;
        }

        ///	<summary>
        /// Sets the Maximum number of threads in the pool.
        ///	</summary>
        public bool SetMaxThreads(int ThreadCount)
        {
            // The maximum must be strictly above the current minimum, e.g. minimum 15 refuses 15
            // and accepts 16. Lowering it below the current total ends no threads; it only blocks
            // new spawns until surplus workers retire.
            if (ThreadCount <= MinThreads)
            {
                Logger.Log(this, Level.Warning, String.Format("Max thread count must be higher than min"));
                return false;
            }
            
            lock (this)
            {
                m_nMaxThreadCount = ThreadCount;
            }

            return true;
        }

        /// <summary>
        /// Spawns a new worker thread if subject to thread count restrictions 
        /// </summary>
        /// <returns>true if a thread was spawned, false otherwise</returns>
        protected bool SpawnWorkerThread()
        {
            try
            {
                lock (this)
                {
                    if (m_bIsRunning)
                    {
                        // Stale workers count toward this limit, so overdue jobs can stop the pool
                        // from growing.
                        if (TotalThreadCount < MaxThreads)
                        {
                            Logger.Log(this, Level.Verbose, String.Format
                            (
                                "Worker thread Required - QueueSize:[{0}] Limit:[{1}] Total:[{2}] Idle:[{3}] Fresh:[{4}] Stale:[{5}]",
                                QueueCount,
                                MaxThreads,
                                TotalThreadCount,
                                IdleThreadCount,
                                FreshThreadCount,
                                StaleThreadCount
                            ));

                            // Each worker is named by a new GUID string, and that name is its key
                            // in every table.
                            WorkerThread Idle = new WorkerThread(this, Guid.NewGuid().ToString(), m_WorkerPriority, m_WorkSignal);
                            // Added to the idle table before Start, so the worker's first
                            // CheckState finds itself there rather than treating itself as
                            // orphaned.
                            m_htIdleThreads.Add(Idle.Name, Idle);
                            Idle.Start();

                            Logger.Log(this, Level.Verbose, String.Format("Worker thread started - Name:[{0}]", Idle.Name));

                            return true;
                        }
                        else
                        {
                            Logger.Log(this, Level.Verbose, String.Format
                            (
                                "Unable to create new worker thread (LIMIT REACHED) - QueueSize:[{0}] Limit:[{1}] Total:[{2}] Idle:[{3}] Fresh:[{4}] Stale:[{5}]",
                                QueueCount,
                                MaxThreads,
                                TotalThreadCount,
                                IdleThreadCount,
                                FreshThreadCount,
                                StaleThreadCount
                            ));
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(this, Level.Error, Ex.ToString());
            }

            // Reached when the pool is stopped, the limit is hit or spawning threw.
            return false;
        }

        ///	<summary>
        /// Attempts to Abort and cleanup a thread.
        ///	</summary>
        ///	<param name="ThreadID">The id of the thread to Assasinate.</param>
        ///	<returns>true if it succeeds, false if it fails.</returns>
        protected bool AssasinateThread(Guid ThreadID)
        {
            try
            {
                lock (this)
                {
                    // Guid.ToString() yields the same default format as the names made in
                    // SpawnWorkerThread, so it matches the table key.
                    String Key = ThreadID.ToString();

                    // Only running workers still within their TimeToLive are looked up; a worker
                    // already moved to stale, or sitting idle, is not found and the method returns
                    // false.
                    WorkerThread t = m_htFreshThreads[Key] as WorkerThread;
                    if(t != null)
                    {
                        // Abort raises ThreadAbortException in the worker, whose loop cancels it
                        // with ResetAbort and exits; once removed from fresh, the worker is on no
                        // table and no longer counts toward MaxThreads.
                        t.Abort();

                        m_htFreshThreads.Remove(Key);

                        Logger.Log(this, Level.Verbose, String.Format("Worker Thread Assasinated - Name:[{0}]", t.Name));
                    }

                    return t != null;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(this, Level.Error, Ex.ToString());
                return false;
            }
        }

        #region <<INNER CLASSES>>

        /// <summary>
        /// Interior class used to support thread spawning & recycling. Each thread has a lifetime 
        /// and corresponding watchdog to monitor the processing time.  A hungup thread holds up a portion of the 
        /// threadpool and a watchdog thread is required to make sure all threads are kept in tip-top shape.  
        /// </summary>
        protected class WorkerThread
        {
            /// <summary>
            /// StartTime, TimeToLive and JobName are written by the worker thread and read by the
            /// caretaker to spot overdue jobs.
            /// </summary>
            public DateTime StartTime
            {
                get
                {
                    return m_StartTime;
                }
            }

            public TimeSpan TimeToLive
            {
                get
                {
                    return m_TTL;
                }
            }

            public String JobName
            {
                get
                {
                    return m_JobName;
                }
            }

            /// <summary>
            /// The inner thread's name, which is also the worker's key in the pool's tables.
            /// </summary>
            public String Name
            {
                get
                {
                    return m_InnerThread.Name;
                }
            }

            public bool IsAlive
            {
                get
                {
                    return m_InnerThread.IsAlive;
                }
            }

            public CustomThreadPool ParentPool
            {
                get
                {
                    return m_ParentPool;
                }
            }

            #region << MEMBERS >>

            protected Thread m_InnerThread;
            protected CustomThreadPool m_ParentPool;
            protected DateTime m_StartTime = DateTime.MinValue;
            /// <summary>
            /// A zero TimeToLive means no limit: the caretaker checks only workers whose TimeToLive
            /// is positive.
            /// </summary>
            protected TimeSpan m_TTL = TimeSpan.FromTicks(0);
            protected String m_JobName = "";
            protected Semaphore m_signal;

            #endregion

            protected WorkerThread()
            {
            }

            public WorkerThread(CustomThreadPool ParentPool, String ThreadName, ThreadPriority Priority, Semaphore workSignal)
            {
                m_ParentPool = ParentPool;
                m_InnerThread = new Thread(new ThreadStart(WorkerThreadProc));
                m_InnerThread.Priority = Priority;
                // Background threads do not keep the process alive, so a job that never ends does
                // not block process exit.
                m_InnerThread.IsBackground = true;
                m_InnerThread.Name = ThreadName;
                m_signal = workSignal;
            }

            public void Start()
            {
                m_InnerThread.Start();
            }

            public void Abort()
            {
                m_InnerThread.Abort();
            }

            public void Join()
            {
                m_InnerThread.Join();
            }

            public void Join(TimeSpan timeout)
            {
                m_InnerThread.Join(timeout);
            }

            /// <summary>
            /// Called with zero while waiting, so an idle worker is never judged overdue, and with
            /// the item's TimeToLive when a job starts, which restarts the clock.
            /// </summary>
            public void ResetStats(TimeSpan TimeToLive)
            {
                m_TTL = TimeToLive;
                m_StartTime = DateTime.Now;
                m_JobName = "";
            }

            public override string ToString()
            {
                return String.Format("\tName:[{0}] JobName:[{1}] StartTime:[{2}] TTL:[{3}] Elapsed:[{4}]",
                    Name,
                    JobName,
                    StartTime,
                    TimeToLive,
                    DateTime.Now - StartTime);
            }

            /// <summary>
            /// Each pass files the worker back as idle, may retire it, waits for a permit, claims
            /// one item and runs it. The running flag is read without the lock, so a stop is seen
            /// at the top of the next pass.
            /// </summary>
            protected void WorkerThreadProc()
            {
                WorkItem WorkItem = null; 

                while (m_ParentPool.m_bIsRunning)
                {
                    try
                    {
                        lock (m_ParentPool)
                        {
                            // check to see if we're a stale, fresh, or orphaned thread
                            if (!CheckState())
                            {
                                // Leaves when the worker is on no table, e.g. after StopThreadPool
                                // cleared the tables and the pool was started again.
                                break;
                            }

                            // Kill off extra threads
                            if (m_ParentPool.QueueCount == 0 && m_ParentPool.TotalThreadCount > m_ParentPool.m_nMinThreadCount)
                            {
                                // Surplus workers retire only when nothing is queued: with min 15
                                // and total 18, three workers exit one by one as each reaches this
                                // check, stopping at 15.
                                m_ParentPool.m_htIdleThreads.Remove(Thread.CurrentThread.Name);
                                break;
                            }
                        }

                        // Clear out the status output
                        ResetStats(TimeSpan.FromTicks(0));

                        // now wait for a job
                        Logger.Log(this, Level.Verbose, String.Format("Worker thread WAITING FOR JOB - Thread:[{0}]", Thread.CurrentThread.Name));
                        // Blocks outside the pool lock so other workers and QueueWorkItem can
                        // proceed; each permit lets one worker through.
                        m_signal.WaitForJob();

                        // try to get a work item and flag ourselves as in use
                        lock (m_ParentPool)
                        {
                            // if the threadpool has been shut down while we're sleeping, then skip out
                            if (!m_ParentPool.IsRunning)
                            {
                                // A stop wakes idle workers through FlushQueue; this exit keeps
                                // them from taking work.
                                break;
                            }

                            // try to grab a job
                            if (m_ParentPool.m_qInput.Count > 0)
                            {
                                // move to the fresh valet
                                WorkItem = m_ParentPool.m_qInput.Dequeue() as WorkItem;

                                Logger.Log(this, Level.Verbose, String.Format
                                (
                                    "WorkItem PROCESSING - Name:[{0}] Thread:[{1}]",
                                    WorkItem.Name,
                                    Thread.CurrentThread.Name
                                ));

                                // Moving from idle to fresh marks the worker as busy, so
                                // QueueWorkItem sees fewer idle workers and may spawn another.
                                m_ParentPool.m_htFreshThreads.Add(Thread.CurrentThread.Name, m_ParentPool.m_htIdleThreads[Thread.CurrentThread.Name]);
                                m_ParentPool.m_htIdleThreads.Remove(Thread.CurrentThread.Name);

                                // Starts the TimeToLive clock that the caretaker checks.
                                ResetStats(WorkItem.TimeToLive);
                                m_JobName = WorkItem.Name;
                            }
                            else
                            {
                                // A permit with no item, as after FlushQueue sets the count, sends
                                // the worker back to the top without running anything.
                                continue;
                            }
                        }

                        // The callback runs outside the lock, so a long job does not stall the
                        // pool. An exception from the callback or its completion callback is
                        // logged only at Verbose level, and the worker carries on to its next
                        // pass.
                        try
                        {
                            // excute the delegated function
                            Object Result = WorkItem.Callback.DynamicInvoke(WorkItem.InputState);

                            Logger.Log(this, Level.Verbose, String.Format
                            (
                                "WorkItem COMPLETE - Name:[{0}] Thread:[{1}]",
                                WorkItem.Name,
                                Thread.CurrentThread.Name
                            ));

                            // if there's a callback function, then invoke it with the knowledge of our parent pool.
                            if (WorkItem.CompletionCallback != null && Result != null)
                            {
                                // The completion callback receives the result only when it is
                                // non-null, so a void or null-returning callback never triggers
                                // it.
                                WorkItem.CompletionCallback.DynamicInvoke(Result);
                            }
                        }
                        catch (Exception Ex)
                        {
                            Logger.Log(this, Level.Verbose, String.Format
                            (
                                "WorkItem INCOMPLETE - Name:[{0}] Thread:[{1}]\r\n{2}",
                                WorkItem.Name,
                                m_InnerThread.Name,
                                Ex.ToString()
                            ));
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // ResetAbort cancels the abort so the thread leaves the loop and returns
                        // normally; AssasinateThread relies on this path.
                        Thread.ResetAbort();
                        break;
                    }
                    catch (Exception Ex)
                    {
                        // Other errors are logged and the loop goes round again rather than ending
                        // the thread.
                        Logger.Log(this, Level.Error, String.Format
                        (
                            "WorkerThread ERROR - Thread:[{0}]\r\n{1}",
                            m_InnerThread.Name,
                            Ex.ToString()
                        ));
                    }
                }
            }

            /// <summary>
            /// Runs under the pool lock taken by its caller. A stale or fresh worker moves back to
            /// idle and returns true, an idle worker stays where it is, and a worker on no table
            /// returns false so the caller exits. The current thread's name works as the key
            /// because each worker thread was given its table key as its name.
            /// </summary>
            protected bool CheckState()
            {
                bool bRet = false;

                // look for ourselves in the stale list
                if (m_ParentPool.m_htStaleThreads.ContainsKey(Thread.CurrentThread.Name))
                {
                    Logger.Log(this, Level.Verbose, String.Format("Stale Worker thread going idle - Name:[{0}]", Thread.CurrentThread.Name));

                    // we were flagged as stale (hung) and are now available again, so move them back to the idle list
                    m_ParentPool.m_htIdleThreads.Add(Thread.CurrentThread.Name, m_ParentPool.m_htStaleThreads[Thread.CurrentThread.Name]);
                    m_ParentPool.m_htStaleThreads.Remove(Thread.CurrentThread.Name);

                    bRet = true;
                }
                else if (m_ParentPool.m_htFreshThreads.ContainsKey(Thread.CurrentThread.Name))
                {
                    Logger.Log(this, Level.Verbose, String.Format("Fresh Worker thread going idle - Name:[{0}]", Thread.CurrentThread.Name));

                    // we were flagged as fresh and are now available again, so move them back to the idle list
                    m_ParentPool.m_htIdleThreads.Add(Thread.CurrentThread.Name, m_ParentPool.m_htFreshThreads[Thread.CurrentThread.Name]);
                    m_ParentPool.m_htFreshThreads.Remove(Thread.CurrentThread.Name);

                    bRet = true;
                }
                else if (m_ParentPool.m_htIdleThreads.ContainsKey(Thread.CurrentThread.Name))
                {
                    // we're an idle thread. It would be unusuall to be woken up from WaitForJob() 
                    // without having a job, but it's not unheard of. 
                    bRet = true;
                }
                else
                {
                    Logger.Log(this, Level.Error, String.Format("Worker thread appears to be orphaned - Name:[{0}] - Exiting", Thread.CurrentThread.Name));

                    // we don't seem to be on any list! What the... ?
                    bRet = false;
                }

                return bRet;
            }
        }

        /// <summary>
        /// Interior class responsible for threadpool cleanup
        /// </summary>
        protected class CaretakerThread
        {
            public String Name
            {
                get
                {
                    return m_InnerThread.Name;
                }
            }

            public bool IsAlive
            {
                get
                {
                    return m_InnerThread.IsAlive;
                }
            }

            public CustomThreadPool ParentPool
            {
                get
                {
                    return m_ParentPool;
                }
            }

            #region <<MEMBERS>>

            protected Thread m_InnerThread;
            protected CustomThreadPool m_ParentPool;

            #endregion
            
            protected CaretakerThread()
            {
            }

            /// <summary>
            /// Runs as a background thread named Caretaker, at the priority passed in.
            /// </summary>
            public CaretakerThread(CustomThreadPool ParentPool, ThreadPriority Priority)
            {
                m_ParentPool = ParentPool;
                m_InnerThread = new Thread(new ThreadStart(CaretakerThreadProc));
                m_InnerThread.Priority = Priority;
                m_InnerThread.IsBackground = true;
                m_InnerThread.Name = "Caretaker";
            }

            public void Start()
            {
                m_InnerThread.Start();
            }

            public void Abort()
            {
                m_InnerThread.Abort();
            }

            public void Join()
            {
                m_InnerThread.Join();
            }

            public void Interrupt()
            {
                m_InnerThread.Interrupt();
            }

            /// <summary>
            /// Called under the pool lock from CaretakerThreadProc, so the tables cannot change
            /// during the two enumerations. WorkerThread.ToString already begins with a tab, so
            /// each worker line is indented twice.
            /// </summary>
            protected void ReportStatus()
            {
                StringBuilder buf = new StringBuilder(50);

                buf.Append("\r\n----------\r\n");
                buf.AppendFormat("ThreadPool Stats - Name:[{0}] Queued Jobs:[{1}] Fresh:[{2}] Stale:[{3}] Idle:[{4}]\r\n",
                    m_ParentPool.Name,
                    m_ParentPool.QueueCount,
                    m_ParentPool.FreshThreadCount,
                    m_ParentPool.StaleThreadCount,
                    m_ParentPool.IdleThreadCount);

                buf.Append("FRESH THREADS:\r\n");
                foreach(WorkerThread t in m_ParentPool.m_htFreshThreads.Values)
                {
                    buf.AppendFormat("\t{0}\r\n", t.ToString());
                }

                buf.Append("STALE THREADS:\r\n");
                foreach(WorkerThread t in m_ParentPool.m_htStaleThreads.Values)
                {
                    buf.AppendFormat("\t{0}\r\n", t.ToString());
                }

                buf.Append("\r\n----------\r\n");

                Logger.Log(this, Level.Info, buf.ToString());
            }

            protected void CaretakerThreadProc()
            {
                // Starting 30 minutes back makes the first status report due almost at once
                // instead of after half an hour.
                long lastReportTime = DateTime.Now.AddMinutes(-30).Ticks;

                // One pass about every 500 ms until the pool stops; each pass holds the pool lock
                // while it checks workers and may spawn one.
                while (m_ParentPool.m_bIsRunning)
                {
                    try
                    {
                        lock (m_ParentPool)
                        {
                            // report every 30m
                            if (DateTime.Now.Ticks - lastReportTime > TimeSpan.FromMinutes(30).Ticks)
                            {
                                ReportStatus();
                                lastReportTime = DateTime.Now.Ticks;
                            }

                            // loop over the fresh valet looking for big wigs
                            ArrayList Keys = new ArrayList(m_ParentPool.m_htFreshThreads.Keys);
                            // Keys are copied first because entries are removed from
                            // m_htFreshThreads inside this loop, which would break enumeration of
                            // the live key collection.
                            foreach (String Key in Keys)
                            {
                                WorkerThread WT = m_ParentPool.m_htFreshThreads[Key] as WorkerThread;
                                // E.g. a job with TimeToLive 10 s that started 12 s ago is moved
                                // to stale and logged as over by 2 s; the job keeps running, and
                                // the worker returns to idle once it finishes.
                                TimeSpan tsElapsed = DateTime.Now - WT.StartTime;

                                // Watch out for wigs that haven't set a TTL via ResetStats                        
                                if (WT.TimeToLive > TimeSpan.FromTicks(0) && tsElapsed > WT.TimeToLive)
                                {
                                    // NOTE: Adding to the Stale Hashtable, but not yet removing it from the fresh hashtable. If we were to 
                                    // remove it while in this tight loop looking for other offenders, we would 
                                    // corrupt the structure internals of the Hashtable.
                                    try
                                    {
                                        Logger.Log(this, Level.Warning, String.Format
                                        (
                                            "Stale Thread Detected - Name:[{0}] By:[{1}]",
                                            WT.Name,
                                            tsElapsed - WT.TimeToLive
                                        ));

                                        // add them to the busy hashtable so new incoming orders
                                        // don't go their way.  
                                        m_ParentPool.m_htStaleThreads.Add(WT.Name, m_ParentPool.m_htFreshThreads[WT.Name]);
                                        m_ParentPool.m_htFreshThreads.Remove(WT.Name);
                                    }
                                    catch (Exception e)
                                    {
                                        Logger.Log(this, Level.Error, e.ToString());
                                    }
                                }
                            }

                            // && binds tighter than ||: spawn when work is waiting with no idle
                            // worker, or whenever the total is below the minimum. Only one worker
                            // is added per pass, so growing from 10 to a minimum of 15 takes five
                            // passes.
                            if (m_ParentPool.QueueCount > 0 && m_ParentPool.IdleThreadCount == 0 || m_ParentPool.TotalThreadCount < m_ParentPool.MinThreads)
                            {
                                m_ParentPool.SpawnWorkerThread();
                            }
                        }

                        // not a big fan of this though
                        if (m_ParentPool.FreshThreadCount == 0 && m_ParentPool.StaleThreadCount == 0 && m_ParentPool.QueueCount == 0)
                        {
                            // Set only when nothing is queued or running. The counts are read
                            // outside the pool lock, each property taking the lock on its own.
                            m_ParentPool.AllThreadsIdle.Set();
                        }
                        else
                        {
                            m_ParentPool.AllThreadsIdle.Reset();
                        }

                        // StopThreadPool's Interrupt ends this sleep early.
                        Thread.Sleep(500);
                    }
                    catch (ThreadInterruptedException)
                    {
                    }
                    catch (ThreadAbortException)
                    {
                        // An abort is cancelled, and the loop keeps running while the pool does.
                        Thread.ResetAbort();
                    }
                    catch (Exception Ex)
                    {
                        Logger.Log(Level.Error, Ex.ToString());
                    }
                }

                Logger.Log(this, Level.Verbose, String.Format("Caretaker Exiting"));
            }
        }

        #endregion

        #region << MEMBERS >>

        protected String m_strPoolName = "";
        /// <summary>
        /// Workers run at normal priority and the caretaker below it.
        /// </summary>
        protected ThreadPriority m_WorkerPriority = ThreadPriority.Normal;
        protected ThreadPriority m_CaretakerPriority = ThreadPriority.BelowNormal;

        /// <summary>
        /// Both limits are replaced by the constructor.
        /// </summary>
        protected int m_nMinThreadCount = -1;
        protected int m_nMaxThreadCount = -1;

        // pool internals  
        protected bool m_bIsRunning = false;
        /// <summary>
        /// Idle, fresh and stale tables map a worker's thread name to its WorkerThread; a worker
        /// moves between them only under the pool lock, and is on at most one at a time.
        /// </summary>
        protected Hashtable m_htIdleThreads;
        protected Hashtable m_htFreshThreads;
        protected Hashtable m_htStaleThreads;
        /// <summary>
        /// Shared by every worker; its count tracks queued items not yet claimed.
        /// </summary>
        protected Semaphore m_WorkSignal;
        /// <summary>
        /// Holds WorkItem objects in arrival order and is touched only under the pool lock.
        /// </summary>
        protected Queue m_qInput = null;
        protected CaretakerThread m_Caretaker;

        public AutoResetEvent AllThreadsIdle = new AutoResetEvent(false);
        public AutoResetEvent CleanupComplete = new AutoResetEvent(false);

        #endregion
    }
}
