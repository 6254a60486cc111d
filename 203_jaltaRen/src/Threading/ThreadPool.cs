using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Threading
{
	/// <summary>
	/// Implements a basic threadpool which will allow the caller to queue jobs to be executed on 
	/// a thread in the pool, and also monitors the overall state for performance and stale threads.
	/// </summary>
	/// <remarks>
	/// This class started out life as a basic threadpool which will allow a user to queue jobs to be 
	/// executed without the need to spawn each job a new thread, although advanced users will tell you
	/// that this is a bad idea.  I have modified the class significantly in the last couple years to
	/// include an optional auditing thread, which will help manage idle threads as well as scan the 
	/// thread list for stale threads.  Stale threads may exist because they appear to have stopped
	/// processing, and a replacement thread needs to be initialized.  Prior to implementing this code,
	/// our entire threadpool (which has no backup mechanism for aborted threads), would quickly consume 
	/// all the threads in the pool (having many stalled or aborted threads), and the entire application
	/// would appear to quit responding, even if there were idle threads in the pool.  The auditing thread
	/// will automatically replace the stalled threads, or destroy and spawn threads according to the 
	/// activity of the pool.
	/// 
	/// In addition, this code will allow the user to decide how many minimum threads are available for
	/// use, as well as how many maximum threads the threadpool may spawn.  You can alter this at runtime
	/// and have immediate results, if you choose to store the instance of this class somewhere.  The audting
	/// thread will handle resizing the actual pool.  Also, I usually let the threadpool spawn threads
	/// as needed, so I would suggest starting with 0, and then setting the number of minimum threads as you
	/// see fit.
	/// 
	/// If you wish to not use a auditing thread to maintain the pool, you can also put the pool in static
	/// mode by telling the constructor not to use a auditing thread.  This could be useful if you plan on 
	/// monitoring the threadpool's status programatically.  Keep in mind that if a thread aborts because
	/// of a fatal exception, if you do not have an auditing thread the thread will be lost and no longer
	/// available.  Please keep this in mind when in static mode.
	/// 
	/// You can set a callback for your workitem as well as an optional callback when the workitem is
	/// completed.  You do not need both, but each one is useful in their own right.  This is because
	/// your workcallback may not necessarily be the same workitem causing the callback.  This is useful
	/// if you wish to have a different object (or multiple objects) be notified when a given work operation
	/// is completed.  For instance, one workitem may do some work in a database, however we have a completion
	/// routine which sends an email to an administrator, so the workitem and completion callbacks are different.
	/// </remarks>
	public class ThreadPool
	{
		public bool IsRunning { get { return m_isRunning; } }
		public int IdleThreadCount { get { return m_idleThreadMap.Count; } }
		public int FreshThreadCount { get { return m_freshThreadMap.Count; } }
		public int StaleThreadCount { get { return m_staleThreadMap.Count; } }
		/// <summary>
		/// Every thread is in exactly one of the idle, fresh or stale maps. Stale threads still
		/// count here, so they count toward MaxThreads.
		/// </summary>
		public int TotalThreadCount { get { return m_idleThreadMap.Count + m_freshThreadMap.Count + m_staleThreadMap.Count; } }
		/// <summary>
		/// Fresh and stale threads are both running a job. Stale ones have only run past their time
		/// to live.
		/// </summary>
		public int TotalWorkingThreadCount { get { return m_freshThreadMap.Count + m_staleThreadMap.Count; } }
		public int MinThreads { get { return m_minThreadCount; } }
		public int MaxThreads { get { return m_maxThreadCount; } }
		public int QueueCount { get { return m_workItemQueue.Count; } }
		public string Name { get { return m_strPoolName; } }

		/// <summary>
		/// Instantiates a new instance of the ThreadPool.  Puts the pool in dynamic mode, and allows the
		/// auditing thread to manage the pool.
		/// </summary>
		public ThreadPool()
			: this(15, 20, true, "")
		{
		}

		/// <summary>
		/// Instantiates a new instance of the ThreadPool.  Depending on the parameters, puts the 
		/// pool into static or dynamic mode.
		/// </summary>
		public ThreadPool(int minThreads, int maxThreads, bool useAuditingThread)
			: this(minThreads, maxThreads, useAuditingThread, "")
		{
		}

		protected string m_strPoolName = "";
		protected ThreadPriority m_WorkerPriority = ThreadPriority.Normal;
		protected ThreadPriority m_CaretakerPriority = ThreadPriority.BelowNormal;
		/// <summary>
		/// Instantiates a new instance of the ThreadPool.  Depending on the parameters, puts the 
		/// pool into static or dynamic mode.
		/// </summary>
		/// <param name="MinThreads">
		/// The minimum number of sleeping threads to maintain.  If your workload is sporadic, choose 
		/// a lower number so that a newly created thread will be reused.  If your workload is fairly
		/// predicatable, choose a higher number so that requests can be immediately processed.
		/// </param>
		/// <param name="MaxThreads">
		/// The maximum number of threads to spawn in the pool.  This is a limiting factor of the
		/// final number of threads, considering that the auditing thread cannot manage threads beyond 
		/// this maximum.
		/// </param>
		/// <param name="UseCaretaker">
		/// Whether or not to use a system thread to maintain the threadpool.  If true, for each instance
		/// of the ThreadPool class, a system thread will be created to maintain the threadpool.  This
		/// thread will wait on idle threads, reclaim stale threads, and garbage collect threads when idle.
		/// If false, threads will not be garbage collected, and stale threads will not be represented
		/// properly in statistics data.  Also, aborted threads will not be replaced with static threads 
		/// without an auditing thread.
		/// </param>
		/// <param name="PoolName">The name of the pool, used in thread names and log messages.</param>
		public ThreadPool(int MinThreads, int MaxThreads, bool UseCaretaker, string PoolName)
		{
			// The pool name goes into every worker's name and the auditing thread's name, and the
			// worker name is also its map key.
			this.m_strPoolName = PoolName;
			// A negative minimum is clamped to 0.
			m_minThreadCount = MinThreads >= 0 ? MinThreads : 0;
			// If max is below min, max becomes min + 1. For example, min 5 and max 3 gives max 6.
			// MinThreads itself is incremented here, so the idle map capacity below uses 6.
			m_maxThreadCount = MaxThreads < MinThreads ? ++MinThreads : MaxThreads;
			m_idleThreadMap = new Dictionary<string,WorkerThread>(MinThreads);
			m_freshThreadMap = new Dictionary<string,WorkerThread>(MaxThreads);
			m_staleThreadMap = new Dictionary<string,WorkerThread>(MaxThreads);
			// This single signal object is shared by every worker, and each queued job calls
			// AddJob on it.
			m_workSignal = new Semaphore(0);

			m_workItemQueue = new Queue<WorkItem>(256);

			// Without the auditing thread, nothing marks threads stale and nothing tops the pool
			// up to MinThreads after it starts.
			if ( UseCaretaker )
			{
				InitializeAuditingThread();
			}

			Logger.Log(this, Level.Verbose, String.Format("TheadPool Created - Name:[{0}] MinThreads:[{1}] MaxThreads:[{2}]", Name, this.MinThreads, this.MaxThreads));
		}

		/// <summary>
		/// Starts the threadpool, will initialize the auditing thread if one exists, and will spawn the minimum
		/// number of threads.
		/// </summary>
		/// <returns></returns>
		public bool StartThreadPool()
		{
			try
			{
				lock ( this )
				{
					// A second start without a stop is refused and returns false.
					if ( m_isRunning )
					{
						Logger.Log(this, Level.Warning, String.Format("ThreadPool already started, ignoring"));
						return false;
					}

					// This must be set before anything else. The auditing loop exits at once while
					// the flag is false, and SpawnWorkerThread refuses to create threads while it
					// is false.
					m_isRunning = true;

					// First, see if we have an auditing thread, and if we do, start it if it isn't running.
					if ( m_auditThread != null )
					{
						// A thread still alive from before a stop keeps running now that the flag is
						// set again; a finished one cannot be restarted, so a new one is made.
						if ( !m_auditThread.IsAlive )
						{
							InitializeAuditingThread();
							m_auditThread.Start();
						}
					}

					Logger.Log(this, Level.Verbose, String.Format("Caretaker Thread Started"));

					// Now, go ahead and spawn our minimum number of worker threads
					for ( int i = 0; i != m_minThreadCount; ++i )
					{
						SpawnWorkerThread();
					}

					Logger.Log(this, Level.Verbose, String.Format("Initial Threads started - Count:[{0}]", TotalThreadCount));

					Logger.Log(this, Level.Verbose, String.Format("ThreadPool Started"));

					return true;
				}
			}
			catch ( Exception e )
			{
				Logger.Log(this, Level.Error, e.ToString());
				// A failed start leaves the pool marked as not running.
				m_isRunning = false;
			}
			return false;
		}

		/// <summary>
		/// Shuts down the threadpool, and terminates all threads, whether they are running or idle.
		/// </summary>
		public void StopThreadPool()
		{
			// With a zero wait, running threads are not joined at all. Stop returns while they may
			// still be running.
			this.StopThreadPool(TimeSpan.FromTicks(0));
		}

		/// <summary>
		/// Shuts down the threadpool, and terminates all threads, whether they are running or idle.
		/// Lets the caller specify a wait period to allow the running threads to finish their jobs.
		/// </summary>
		/// <param name="Wait">How long to wait for each thread to complete its job.</param>
		public void StopThreadPool(TimeSpan Wait)
		{
			try
			{
				lock ( this )
				{
					Logger.Log(this, Level.Verbose, String.Format("ThreadPool Stopping - Idle:[{0}] Fresh:[{1}] Stale:[{2}] Queue:[{3}]", IdleThreadCount, FreshThreadCount, StaleThreadCount, QueueCount));

					// turn off the isRunning flag so that no new threads come to life
					m_isRunning = false;
					// clear out the queue
					m_workItemQueue.Clear();
					// now make sure all idle threads are released and running
					this.FlushQueue();
					// clear out the idle threads map
					m_idleThreadMap.Clear();

					Logger.Log(this, Level.Verbose, String.Format("Idle Threads Terminated"));

					// Threads are never aborted here. A worker that only has its current callback
					// left exits through the loop condition without taking the pool lock, so Join
					// can return while this lock is held.
					foreach ( WorkerThread thread in m_freshThreadMap.Values )
					{
						if ( thread != null )
						{
							try
							{
								// Each thread is joined for up to Wait in turn. With 3 busy
								// threads and a 2 second wait, stopping can take up to 6 seconds.
								if ( Wait.Ticks > 0 )
								{
									thread.Join(Wait);
								}
							}
							catch ( Exception e )
							{
								Logger.Log(this, Level.Error, e.ToString());
							}
						}
					}

					Logger.Log(this, Level.Verbose, String.Format("Fresh Threads Terminated"));

					m_freshThreadMap.Clear();

					foreach ( WorkerThread thread in m_staleThreadMap.Values )
					{
						if ( thread != null )
						{
							try
							{
								if ( Wait.Ticks > 0 )
								{
									thread.Join(Wait);
								}
							}
							catch ( Exception e )
							{
								Logger.Log(this, Level.Error, e.ToString());
							}
						}
					}

					m_staleThreadMap.Clear();

					Logger.Log(this, Level.Verbose, String.Format("Stale Threads Terminated"));

					// see if we need to stop the auditing thread
					if ( m_auditThread != null )
					{
						// yes :)  let's interrrupt it while it's sleeping
						m_auditThread.Interrupt();
						Logger.Log(this, Level.Verbose, String.Format("Caretaker Thread Terminated"));
					}
				}
			}
			catch ( Exception e )
			{
				Logger.Log(this, Level.Error, e.ToString());
			}
		}

		/// <summary>
		/// Cancels all non-running work items in the queue, making sure to clear out the item, 
		/// and signal idle threads to recognize that there is no more work in the queue.
		/// </summary>
		public void FlushQueue()
		{
			// Idle workers released here re-check the queue under the pool lock. Finding it empty,
			// they loop back, or exit once the pool has stopped.
			lock ( this )
			{
				m_workSignal.Flush(m_idleThreadMap.Count);
				m_workItemQueue.Clear();
			}
		}

		/// <summary>
		/// Queues a work item to be represented by a dynamic object until finished.
		/// </summary>
		/// <param name="callback">
		/// The callback to be executed in the threadpool when a thread becomes available.
		/// </param>
		/// <param name="state">
		/// An object which can be referenced in the callback, to provide context for the method.
		/// </param>
		/// <returns>
		/// Returns the status object created from the work item.  This object can be examined,
		/// and signaled on for knowledge relating to when the job is completed.
		/// </returns>
		/// <remarks>
		/// This is a public function, and is therefore thread-safe.
		/// </remarks>
		public WorkItem QueueWorkItem(string workitemName, WaitCallback callback, TimeSpan timeToLive, object state)
		{
			return this.QueueWorkItem(workitemName, callback, null, timeToLive, state);

		}

		/// <summary>
		/// Queues a work item to be represented by a dynamic object until finished.  Lets the caller
		/// also be notified when the work item is completed via a second callback.
		/// </summary>
		/// <param name="callback">
		/// The callback to be executed in the threadpool when a thread becomes available.
		/// </param>
		/// <param name="completionCallback">
		/// The completion callback will be executed on the worker thread after the work callback has
		/// completed.
		/// </param>
		/// <param name="state">
		/// An object which can be referenced in the callback, to provide context for the method.
		/// </param>
		/// <returns>
		/// Returns the status object created from the work item.  This object can be examined,
		/// and signaled on for knowledge relating to when the job is completed.
		/// </returns>
		/// <remarks>
		/// This is a public function, and is therefore thread-safe.
		/// </remarks>
		public WorkItem QueueWorkItem(string workitemName, WaitCallback callback, WaitCallback completionCallback, TimeSpan timeToLive, object state)
		{
			// Enqueue and AddJob both happen under the pool lock, and a woken worker needs that
			// lock to dequeue. So a worker never wakes before the item is in the queue.
			lock ( this )
			{
				WorkItem workitem = new WorkItem(workitemName, callback, completionCallback, timeToLive, state);
				// Items are queued even when the pool is not running. They stay queued until Start
				// or the auditing thread provides a worker.
				m_workItemQueue.Enqueue(workitem);
				m_workSignal.AddJob();

				Logger.Log(this, Level.Verbose, String.Format("WorkItem QUEUED - Name:[{0}] QueueSize:[{1}]", workitem.Name, QueueCount));

				// SpawnWorkerThread returns false when stopped or at MaxThreads, and the item then
				// waits for the next free worker.
				if ( IdleThreadCount == 0 )
				{
					// If no thread is left, then add one, regardless of MinThreads.
					SpawnWorkerThread();
				}

				return workitem;
			}
		}

		/// <summary>
		/// Sets the minimum number of threads to be created in the pool (not always running).  
		/// If the threads are created during low activity, they will be terminated until the 
		/// number falls below the minimum.
		/// </summary>
		/// <param name="ThreadCount"></param>
		/// <returns></returns>
		public bool SetMinThreads(int ThreadCount)
		{
			// make sure the min is smaller than our max
			if ( ThreadCount >= MaxThreads )
			{
				Logger.Log(this, Level.Warning, String.Format("Min thread count must be lower than max"));
				return false;
			}
			// Nothing is spawned or stopped here. The auditing thread tops the pool up, and
			// surplus idle workers exit themselves once the queue is empty.
			m_minThreadCount = ThreadCount;
			return true;
		}

		/// <summary>
		/// Set the maximum amount of threads to create (running or sleeping).  Threads will not
		/// be allowed to spawn beyond this number.
		/// </summary>
		/// <param name="ThreadCount"></param>
		/// <returns></returns>
		public bool SetMaxThreads(int ThreadCount)
		{
			// make sure the max is bigger than our min
			if ( ThreadCount <= MinThreads )
			{
				Logger.Log(this, Level.Warning, String.Format("Max thread count must be higher than min"));
				return false;
			}
			m_maxThreadCount = ThreadCount;
			return true;
		}

		#region Protected Members

		/// <summary>
		/// Creates and starts a new worker thread in the pool.
		/// </summary>
		protected bool SpawnWorkerThread()
		{
			try
			{
				lock ( this )
				{
					if ( m_isRunning )
					{
						// Stale threads count toward this limit, so long-overrunning jobs can
						// block new threads from being created.
						if ( this.TotalThreadCount < MaxThreads )
						{
							Logger.Log(this, Level.Verbose, String.Format("Worker thread Required - QueueSize:[{0}] Limit:[{1}] Total:[{2}] Idle:[{3}] Fresh:[{4}] Stale:[{5}]", QueueCount, MaxThreads, TotalThreadCount, IdleThreadCount, FreshThreadCount, StaleThreadCount));

							// A GUID makes each name unique, since the name is the key in all
							// three maps and Dictionary.Add throws on a duplicate.
							string ThreadName = String.Format("{0} - {1}", this.Name, Guid.NewGuid().ToString());
							WorkerThread wt = new WorkerThread(this, ThreadName, m_WorkerPriority, m_workSignal);
							// The thread must be in the idle map before it runs. Otherwise its
							// first CheckState finds it in no map and it exits as orphaned.
							m_idleThreadMap.Add(wt.Name, wt);
							wt.Start();

							Logger.Log(this, Level.Verbose, String.Format("Worker thread started - Name:[{0}]", ThreadName));

							return true;
						}

						Logger.Log(this, Level.Verbose, String.Format("Unable to create new worker thread (LIMIT REACHED) - QueueSize:[{0}] Limit:[{1}] Total:[{2}] Idle:[{3}] Fresh:[{4}] Stale:[{5}]", QueueCount, MaxThreads, TotalThreadCount, IdleThreadCount, FreshThreadCount, StaleThreadCount));
					}
				}
			}
			catch ( Exception e )
			{
				Logger.Log(this, Level.Error, e.ToString());
			}
			return false;
		}

		/// <summary>
		/// Instantiates the auditing (caretaker) thread to manage our worker threads.
		/// </summary>
		protected void InitializeAuditingThread()
		{
			m_auditThread = new Thread(new ThreadStart(AuditThreadProc));
			// As a background thread, it does not keep the process alive.
			m_auditThread.Priority = ThreadPriority.Lowest;
			m_auditThread.IsBackground = true;
			m_auditThread.Name = String.Format("Threadpool Auditing Thread - PoolName:[{0}]", Name);
		}

		/// <summary>
		/// Logs a set of information about the current statistics of the threadpool.
		/// </summary>
		protected void ReportStatus()
		{
			StringBuilder result = new StringBuilder(50);

			result.Append("\r\n----------\r\n");

			result.AppendFormat("ThreadPool Stats - Name:[{0}] Queued Jobs:[{1}] Fresh:[{2}] Stale:[{3}] Idle:[{4}]\r\n", Name, QueueCount, FreshThreadCount, StaleThreadCount, IdleThreadCount);

			result.Append("FRESH THREADS:\r\n");
			foreach ( WorkerThread thread in m_freshThreadMap.Values )
			{
				result.AppendFormat("\t{0}\r\n", thread.ToString());
			}

			result.Append("STALE THREADS:\r\n");
			foreach ( WorkerThread thread in m_staleThreadMap.Values )
			{
				result.AppendFormat("\t{0}\r\n", thread.ToString());
			}

			result.Append("\r\n----------\r\n");

			Logger.Log(this, Level.Info, result.ToString());
		}

		/// <summary>
		/// An infinite looping method, which checks for idle threads, audits for stale threads, and manages the number of
		/// current threads in the pool.  This method will cleanly exit if the threadpool switches off the isRunning flag.
		/// </summary>
		protected void AuditThreadProc()
		{
			// Starting the report clock 30 minutes back makes the first audit pass log a status
			// report immediately.
			DateTime t = DateTime.Now;
			t = t.AddMinutes(-30);
			long reportTime = t.Ticks;

			while ( m_isRunning )
			{
				try
				{
					lock ( this )
					{
						if ( (DateTime.Now.Ticks - reportTime) > TimeSpan.FromMinutes(30).Ticks )
						{
							ReportStatus();
							reportTime = DateTime.Now.Ticks;
						}

						// The keys are copied because the loop moves entries out of
						// m_freshThreadMap, and changing a Dictionary while enumerating it throws.
						ArrayList keys = new ArrayList(m_freshThreadMap.Keys);

						foreach ( string key in keys )
						{
							WorkerThread wt = m_freshThreadMap[key];
							TimeSpan currentJobTime = DateTime.Now - wt.StartTime;
							// A time to live of zero means no limit, so such jobs never become
							// stale. The stale thread is only re-filed, not stopped, and keeps
							// running its job.
							if ( wt.TimeToLive > TimeSpan.FromTicks(0) && currentJobTime > wt.TimeToLive )
							{
								try
								{
									Logger.Log(this, Level.Warning, String.Format("Stale Thread Detected - Name:[{0}] By:[{1}]", wt.Name, (currentJobTime - wt.TimeToLive)));
									// The thread is added to the stale map before it is removed
									// from the fresh map. If Add throws on a duplicate name, the
									// thread stays fresh.
									m_staleThreadMap.Add(wt.Name, m_freshThreadMap[wt.Name]);
									m_freshThreadMap.Remove(wt.Name);
								}
								catch ( Exception e )
								{
									Logger.Log(this, Level.Error, e.ToString());
								}
							}
						}

						// if our queue isnt empty, and we have no idle threads, or if we are below our minThreadCount, then
						// start spawning threads
						if ( ((QueueCount > 0) && (this.IdleThreadCount == 0)) || (this.TotalThreadCount < this.MinThreads) )
						{
							this.SpawnWorkerThread();
						}
					}
					// The sleep happens outside the lock so workers and callers are not held up
					// for 500 ms.
					Thread.Sleep(500);
				}
				catch ( ThreadInterruptedException ) { }
				catch ( ThreadAbortException )
				{
					// The abort is cancelled so the auditing thread keeps running, and it only
					// ends when m_isRunning is false.
					Thread.ResetAbort();
				}
				catch ( Exception e )
				{
					Logger.Log(this, Level.Error, e.ToString());
				}
			}
			Logger.Log(this, Level.Verbose, String.Format("Caretaker Exiting"));
		}
		#endregion

		#region Protected Members 2

		/// <summary>
		/// The worker thread object for each thread spawned by the pool.  
		/// </summary>
		/// <remarks>This is an internal threading class, do not instantiate outside of this class.</remarks>
		protected class WorkerThread
		{
			public DateTime StartTime { get { return m_StartTime; } }
			public TimeSpan TimeToLive { get { return m_TTL; } }
			public string JobName { get { return m_JobName; } }
			/// <summary>
			/// The inner thread's name is the key under which this worker is stored in the pool's
			/// maps.
			/// </summary>
			public string Name { get { return m_InnerThread.Name; } }
			public bool IsAlive { get { return m_InnerThread.IsAlive; } }
			public ThreadPool ParentPool { get { return m_ParentPool; } }

			protected DateTime m_StartTime = DateTime.MinValue;
			protected TimeSpan m_TTL = TimeSpan.FromTicks(0);
			protected string m_JobName = "";
			protected Thread m_InnerThread;
			protected ThreadPool m_ParentPool;
			protected Semaphore m_signal;

			protected WorkerThread()
			{
			}

			/// <summary>
			/// Creates a new worker thread object, and initializes the inner thread.
			/// </summary>
			/// <param name="ParentPool">The parent pool to which the thread belongs.</param>
			public WorkerThread(ThreadPool ParentPool, string ThreadName, ThreadPriority Priority, Semaphore workSignal)
			{
				m_ParentPool = ParentPool;
				// The thread is created here but only runs once Start is called.
				m_InnerThread = new Thread(new ThreadStart(WorkerThreadProc));
				m_InnerThread.Priority = Priority;
				m_InnerThread.IsBackground = true;
				m_InnerThread.Name = ThreadName;
				m_signal = workSignal;
			}

			/// <summary>
			/// Starts the internal thread on its workload.
			/// </summary>
			public void Start()
			{
				m_InnerThread.Start();
			}

			/// <summary>
			/// Aborts the worker thread without consideration for shutting the thread down cleanly.
			/// </summary>
			public void Abort()
			{
				m_InnerThread.Abort();
			}

			/// <summary>
			/// Causes the calling thread to wait for this WorkerThread check that are currently set.
			/// </summary>
			public void Join()
			{
				m_InnerThread.Join();
			}

			/// <summary>
			/// Causes the calling thread to wait for this WorkerThread check that are currently set or
			/// until the timeout expires.
			/// </summary>
			/// <param name="timeout">How long to wait for this WorkerThread to finish before simply
			/// returning.</param>
			public void Join(TimeSpan timeout)
			{
				m_InnerThread.Join(timeout);
			}

			/// <summary>
			/// Resets the job timing information.
			/// </summary>
			public void ResetStats(TimeSpan TimeToLive)
			{
				// Start time and time to live are the values the auditing thread uses for stale
				// detection.
				m_TTL = TimeToLive;
				m_StartTime = DateTime.Now;
				m_JobName = "";
			}

			/// <summary>
			/// Overloads the tostring method for debugging and logging purposes.
			/// </summary>
			/// <returns>A human readable format of the thread.</returns>
			public override string ToString()
			{
				// For an idle thread, Elapsed counts from when it last went idle.
				return String.Format("\tName:[{0}] JobName:[{1}] StartTime:[{2}] TTL:[{3}] Elapsed:[{4}]", Name, JobName, StartTime, TimeToLive, DateTime.Now - StartTime);
			}

			/// <summary>
			/// This is the threadproc which feeds on workitems until destroyed.
			/// </summary>
			/// <remarks>You should not need to call this method.</remarks>
			protected void WorkerThreadProc()
			{
				// this WorkItem will be managed by the custodial thread (parent pool) if this thread goes wacky.
				WorkItem job = null;

				while ( m_ParentPool.m_isRunning )
				{
					try
					{
						// The map moves and the exit decision must happen under the pool lock,
						// because the auditing thread and other workers change the same maps.
						lock ( m_ParentPool )
						{
							// return this thread to the idle map
							if ( !this.CheckState() )
							{
								break;
							}

							// if we dont have a job, and we are over our minimum count, then die
							if ( (m_ParentPool.QueueCount == 0) && (m_ParentPool.TotalThreadCount > m_ParentPool.m_minThreadCount) )
							{
								m_ParentPool.m_idleThreadMap.Remove(Thread.CurrentThread.Name);
								break;
							}
						}

						// A time to live of zero keeps an idle thread from ever being flagged
						// stale while it waits.
						ResetStats(TimeSpan.FromTicks(0));
						Logger.Log(this, Level.Verbose, String.Format("Worker thread WAITING FOR JOB - Thread:[{0}]", Thread.CurrentThread.Name));
						// IDLE
						this.m_signal.WaitForJob();

						lock ( m_ParentPool )
						{
							if ( !m_ParentPool.IsRunning )
							{
								break;
							}

							// The queue may be empty after waking, because it was flushed or
							// another worker took the item. The thread then loops back and stays
							// idle.
							if ( m_ParentPool.m_workItemQueue.Count > 0 )
							{
								job = m_ParentPool.m_workItemQueue.Dequeue();
								Logger.Log(this, Level.Verbose, String.Format("WorkItem PROCESSING - Name:[{0}] Thread:[{1}]", job.Name, Thread.CurrentThread.Name));

								// The thread moves from idle to fresh before running the job, so
								// the auditing thread times it from ResetStats below.
								m_ParentPool.m_freshThreadMap.Add(Thread.CurrentThread.Name, m_ParentPool.m_idleThreadMap[Thread.CurrentThread.Name]);
								m_ParentPool.m_idleThreadMap.Remove(Thread.CurrentThread.Name);
								ResetStats(job.TimeToLive);
								// The job name is set after ResetStats because ResetStats clears
								// it.
								m_JobName = job.Name;
							}
							else
							{
								continue;
							}
						}
						// An exception from the work callback is logged, and the completion
						// callback still runs.
						try
						{
							WaitCallback wc = job.Callback;
							if ( wc != null )
							{
								wc.Invoke(job.State);
								Logger.Log(this, Level.Verbose, String.Format("WorkItem complete - Name:[{0}] Thread:[{1}]", job.Name, Thread.CurrentThread.Name));
							}
						}
						catch ( Exception e )
						{
							Logger.Log(this, Level.Error, String.Format("WorkItem incomplete - Name:[{0}] Thread:[{1}]\r\n{2}", job.Name, m_InnerThread.Name, e.ToString()));
						}

						try
						{
						    WaitCallback wc = job.CompletionCallback;
							if ( wc != null )
							{
								wc.Invoke(job.State);
							}
							// The signal is set whether or not the completion callback throws. As
							// an AutoResetEvent, each Set releases one waiter.
							job.CompletionSignal.Set();
						}
						catch ( Exception e )
						{
							Logger.Log(this, Level.Error, String.Format("Completion callback threw an exception - Name:[{0}] Thread:[{1}]\r\n{2}", job.Name, m_InnerThread.Name, e.ToString()));
							job.CompletionSignal.Set();
						}
					}
					catch ( ThreadAbortException )
					{
						// The abort is cancelled and the thread leaves the loop, so it ends
						// normally instead of re-raising the abort.
						Thread.ResetAbort();
						break;
					}
					catch ( Exception e )
					{
						Logger.Log(this, Level.Error, String.Format("WorkerThread error - Thread:[{0}]\r\n{1}", m_InnerThread.Name, e.ToString()));
					}
				}
			}

			/// <summary>
			/// Determines what to do with the thread, based on the state.
			/// </summary>
			/// <returns></returns>
			protected bool CheckState()
			{
				bool status = false;

				if ( m_ParentPool.m_staleThreadMap.ContainsKey(Thread.CurrentThread.Name) )
				{
					Logger.Log(this, Level.Verbose, String.Format("Stale Worker thread going idle - Name:[{0}]", Thread.CurrentThread.Name));
					// A stale thread that finished its job goes straight back to idle, and can
					// serve again.
					m_ParentPool.m_idleThreadMap.Add(Thread.CurrentThread.Name, m_ParentPool.m_staleThreadMap[Thread.CurrentThread.Name]);
					m_ParentPool.m_staleThreadMap.Remove(Thread.CurrentThread.Name);
					status = true;
				}
				else if ( m_ParentPool.m_freshThreadMap.ContainsKey(Thread.CurrentThread.Name) )
				{
					Logger.Log(this, Level.Verbose, String.Format("Fresh Worker thread going idle - Name:[{0}]", Thread.CurrentThread.Name));
					m_ParentPool.m_idleThreadMap.Add(Thread.CurrentThread.Name, m_ParentPool.m_freshThreadMap[Thread.CurrentThread.Name]);
					m_ParentPool.m_freshThreadMap.Remove(Thread.CurrentThread.Name);
					status = true;
				}
				else if ( m_ParentPool.m_idleThreadMap.ContainsKey(Thread.CurrentThread.Name) )
				{
					status = true;
				}
				else
				{
					// Reached when the thread's name is in no map, for example after
					// StopThreadPool cleared them.
					Logger.Log(this, Level.Error, String.Format("Worker thread appears to be orphaned - Name:[{0}] - Exiting", Thread.CurrentThread.Name));
					status = false;
				}
				return status;
			}
		}
		#endregion

		#region Private Members
		protected int m_minThreadCount;
		protected int m_maxThreadCount;

		protected bool m_isRunning;
		protected Dictionary<string, WorkerThread> m_idleThreadMap;
		protected Dictionary<string, WorkerThread> m_freshThreadMap;
		protected Dictionary<string, WorkerThread> m_staleThreadMap;
		protected Semaphore m_workSignal;

		protected Queue<WorkItem> m_workItemQueue;
		protected Thread m_auditThread;
		#endregion
	}

	/// <summary>
	/// An object containing a job, result of a job, and completion information for a job
	/// being processed by a worker thread.
	/// </summary>
	public class WorkItem
	{
		public string Name
		{
			get { return m_workItemName; }
			set { m_workItemName = value; }
		}

		public AutoResetEvent CompletionSignal { get { return m_completionSignal; } }
		/// <summary>
		/// A null callback is skipped by the worker, but the completion callback and signal still
		/// run.
		/// </summary>
		public WaitCallback Callback { get { return m_callback; } set { m_callback = value; } }
		public WaitCallback CompletionCallback { get { return m_completionCallback; } set { m_completionCallback = value; } }
		public object State { get { return m_state; } }
		public TimeSpan TimeToLive { get { return m_timeToLive; } set { m_timeToLive = value; } }

		protected string m_workItemName = "";
		protected AutoResetEvent m_completionSignal;
		protected WaitCallback m_completionCallback;
		protected WaitCallback m_callback;
		protected object m_state;
		protected TimeSpan m_timeToLive = TimeSpan.FromTicks(0);

		/// <summary>
		/// Creates a new instance of a work item.
		/// </summary>
		protected WorkItem()
		{
		}

		public WorkItem(string workItemName, WaitCallback callback, TimeSpan timeToLive, object state)
			: this(workItemName, callback, null, timeToLive, state)
		{
		}

		public WorkItem(string workitemName, WaitCallback callback, WaitCallback completionCallback, TimeSpan timeToLive, object state)
		{
			m_workItemName = workitemName;
			// The event starts unsignaled and is set once when the job and its completion callback
			// finish.
			m_completionSignal = new AutoResetEvent(false);
			m_callback = callback;
			m_completionCallback = completionCallback;
			m_state = state;
			m_timeToLive = timeToLive;
		}
	}
}
