using System;
using System.Threading;
using System.Collections;

namespace jaltaRen.ThreadPool
{
	/// <summary>
	/// DEPRECATED, Class used to contain the information about a work item for ThreadPool
	/// </summary>
	[Obsolete("This class is obsolete, please use jaltaRen.Threading types")]
	public class WorkItem
	{
		#region Members
		
		/// <summary>
		/// Name for the work item
		/// </summary>
		protected string				m_strName = ""; // no name to be allocated
		/// <summary>
		/// The Completion Callback routine for the work item
		/// </summary>
		protected Delegate				m_pCompletionCallback	= null;
		/// <summary>
		/// The Callback routine for the work item
		/// </summary>
		protected Delegate				m_pCallback				= null;			
		/// <summary>
		/// The input state for the work item
		/// </summary>
		protected object				m_InputState			= null;		
		/// <summary>
		/// Time to live for the item
		/// </summary>
		protected TimeSpan				m_TimeToLive			= TimeSpan.FromTicks(0);
	
		#endregion Members

		#region Properties
		/// <summary>
		/// Optional name name to identify this work item
		/// </summary>
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}
		/// <summary>
		/// The callback delegate
		/// </summary>
		public Delegate Callback
		{
			get { return m_pCallback; }
			set { m_pCallback = value; }
		}
		/// <summary>
		/// The Completion callback delegate
		/// </summary>
		public Delegate CompletionCallback
		{
			get { return m_pCompletionCallback; }
			set { m_pCompletionCallback = value; }
		}
		/// <summary>
		/// The input state passed to the callback
		/// </summary>
		public object InputState
		{
			get { return m_InputState; }
			set { m_InputState = value; }
		}
		/// <summary>
		/// The Work item time to live
		/// </summary>
		public TimeSpan TimeToLive
		{
			get { return m_TimeToLive; }
			set { m_TimeToLive = value; }
		}
		#endregion Properties

		#region Construction
		/// <summary>
		/// Hide the default constructor
		/// </summary> 
		protected WorkItem() {}
		
		/// <summary>
		/// Construction creates non-static item
		/// </summary>
		/// <param name="Name">Worker thread item Name</param>
		/// <param name="Callback"> Worker thread item callback</param>
		/// <param name="State">Worker thread item call back state</param>
		/// <param name="CompletionCallback"> Worker thread item completion callback</param>
		public WorkItem(string Name, Delegate Callback, object State, 
			Delegate CompletionCallback, TimeSpan TimeToLive)
		{
			// Values are stored as given with no checks. The four-argument overload passes a null
			// completion callback.
			m_strName					= Name;
			m_pCallback					= Callback;
			m_pCompletionCallback		= CompletionCallback;
			m_InputState				= State;
			m_TimeToLive				= TimeToLive;
		}
		/// <summary>
		/// Construction creates non-static item no completion callback
		/// </summary>
		/// <param name="Name">Worker thread item Name</param>
		/// <param name="Callback"> Worker thread item callback</param>
		/// <param name="State">Worker thread item call back state</param>
		public WorkItem(string Name, Delegate Callback, object State, TimeSpan TimeToLive) : 
			this(Name, Callback, State, null, TimeToLive)
		{}
		#endregion Construction
	}

	/// <summary>
	/// Throttle can be used to control execution rate for some particular action
	/// (for example, execution rate for pinging all workstations in a network, to avoid
	/// network flooding). Throttle has internal background thread, which sends events 
	/// with rate specified by argument in constructor. This thread sends Pulse() 
	/// event on the internal object _lock (see collabsible code). All clients, which
	/// are using the Throttle class and need to control execution rate of some action.
	/// should wait for the event by calling WaitForSignal() method.
	/// </summary>
	public class Throttle
	{
		#region Members

		/// <summary>
		/// The waiters and the pulsing thread share this object. Every Wait and Pulse on it happens
		/// while it is held.
		/// </summary>
		protected object			_lock;
		protected Thread			_throttlingThread;
		protected double			_executionRate			= 1;

		#endregion Members

		#region Properties

		public double ExecutionRate
		{
			set
			{
				// Zero or negative rates are rejected because the period is 1000 ms divided by the
				// rate.
				if (value <= 0)
					throw new ArgumentException("Invalid execution rate", "executionRate");
				_executionRate = value;
			}
			get
			{
				return _executionRate;
			}
		}
		#endregion Properties

		#region construction
		/// <summary>
		/// Allow construction
		/// </summary>
		/// <param name="executionRate">What should be the execution rate</param>
		public Throttle(double executionRate)
		{
			if (executionRate <= 0) 
			{
				throw new ArgumentException("Invalid execution rate", "executionRate");
			}
			_lock = new object();
			_executionRate = executionRate;
			// The thread loops for the life of the object. As a background thread it does not keep
			// the process alive.
			_throttlingThread = new Thread(ThrottlerCallback);
			_throttlingThread.Name			= "Throttle Thread";
			_throttlingThread.IsBackground	= true;
			_throttlingThread.Start();
		}
		#endregion construction

		#region Methods
		/// <summary>
		/// Try to acquire throttle signal
		/// </summary>
		public virtual void WaitForSignal()
		{
			lock(_lock) 
			{
				// Wait releases _lock until pulsed and takes it back before returning. Each pulse
				// releases at most one waiter, and a pulse with no waiter is lost. A caller
				// arriving just after a pulse can therefore wait up to a full period.
				Monitor.Wait(_lock);
			}
		}
		#endregion Methods
		
		/// <summary>
		/// Throttle callback function
		/// </summary>
		protected virtual void ThrottlerCallback()
		{
			while (true)
			{
				lock(_lock)
				{
					if (_executionRate > 0) 
					{
						// Pulse runs while _lock is held; the sleep runs after it is released. For
						// example, rate 4 gives 1000/4 = 250 ms and rate 0.5 gives 2000 ms.
						Monitor.Pulse(_lock);
					}
				}
				Thread.Sleep(TimeSpan.FromMilliseconds(1000/_executionRate));
			}
		}

	}

	/// <summary>
	/// MultiThrottle is just extended version of the single Throttle. It allows 
	/// multi-thread client to register/unregister to the list of Monitors 
	/// that needs to be signalled in a throttled manner.
	/// </summary>
	public class MultiThrottle
	{

		/// <summary>
		/// Guards _locks only. The per-key monitors are waited on and pulsed outside it, but for
		/// the last pulse that Unregister gives a removed monitor.
		/// </summary>
		protected System.Threading.ReaderWriterLock	_collectionLock;
		/// <summary>
		/// Maps each client key to its own monitor object, so each key has at most one waiter
		/// released per round.
		/// </summary>
		protected Hashtable				_locks;
		protected double				_executionRate			= 1;
		protected Thread				_throttlingThread;

		/// <summary>
		/// Throttled execution rate for the particular derived class
		/// </summary>
		public double ExecutionRate
		{
			set
			{
				if (value <= 0)
				{
					throw new ArgumentException("Invalid execution rate", "executionRate");
				}
				_executionRate = value;
			}
			get
			{
				return _executionRate;
			}
		}
		
		#region construction
		/// <summary>
		/// Create MultiThrottle instance with executionRate specified
		/// </summary>
		/// <param name="executionRate">Speed of execution</param>
		public MultiThrottle(double executionRate)
		{
			if (executionRate <= 0)
			{
				throw new ArgumentException("Invalid execution rate", "executionRate");
			}
			_collectionLock = new System.Threading.ReaderWriterLock();
			_locks = new Hashtable();
			_executionRate = executionRate;
			_throttlingThread = new Thread(ThrottlerCallback);
			_throttlingThread.Name = "Throttle Thread";
			_throttlingThread.IsBackground = true;
			_throttlingThread.Start();
		}
		#endregion construction

		#region Methods

		/// <summary>
		/// Applies throttle to thread of execution with the key specified
		/// </summary>
		/// <param name="key">Key for ThreadMonitor to use for throttling</param>
		public virtual void WaitForSignal(object key)
		{
			if (key == null)
			{
				throw new NullReferenceException("Throttle client cannot be null");
			}
			object monitor = null;
			try
			{
				// -1 waits with no timeout. A key not yet present is registered on first use.
				_collectionLock.AcquireReaderLock(-1);
				// check if the monitor exists
				if (!_locks.ContainsKey(key))
				{
					// Not in collection, acquire writer lock
					_collectionLock.UpgradeToWriterLock(-1);
					// need to check again if the key does not exist
					// Lock could be acquired by another thread
					if (!_locks.ContainsKey(key))
					{
						// Add under the writer lock already held
						_locks.Add(key, new object());
					}
				}
				monitor = _locks[key];
			} 
			finally
			{
				// release the lock
				_collectionLock.ReleaseLock();
			}
			// The wait starts only after the collection lock is released, so waiting clients do
			// not hold up registration or the pulsing thread.
			lock (monitor)
			{
				Monitor.Wait(monitor);
			}
		}
		
		/// <summary>
		/// Register new thead of execution for throttling
		/// </summary>
		/// <param name="key">Unqiue key for the thread of execution</param>
		public virtual void Register(object key)
		{
			// check to the key is null
			if (key == null)
			{
				throw new NullReferenceException("Throttle client cannot be null");
			}
			try
			{
				// acquire reader lock
				_collectionLock.AcquireReaderLock(-1);
				// check if the key already exists in the collection
				if (!_locks.ContainsKey(key))
				{
					// make reader lock to be a writer lock
					_collectionLock.UpgradeToWriterLock(-1);
					// need to check again because the key could be added by the 
					// reader lock or by the another thread
					if (!_locks.ContainsKey(key))
					{
						// Add the thread of execution to the list
						_locks.Add(key, new object());
					}
				}
			}
			finally 
			{
				// release the lock
				_collectionLock.ReleaseLock();
			}
		}

		/// <summary>
		/// Unregister the key from the list monitors to be monitored
		/// </summary>
		/// <param name="key">Key to be removed</param>
		public virtual void Unregister(object key)
		{
			// check if the key is null
			if (key == null)
			{
				throw new NullReferenceException("Throttle client cannot be null");
			}
			// Removing a key stops pulses for its monitor from the next round on. Threads still
			// waiting on that monitor are woken here.
			try
			{
				// acquire a reader lock
				_collectionLock.AcquireReaderLock(-1);
				// check if the key exists
				if (_locks.ContainsKey(key))
				{
					// Upgrade the lock to the writer lock
					_collectionLock.UpgradeToWriterLock(-1);
					// check again since another thread / reader lock could add it
					if (_locks.ContainsKey(key))
					{  
						// remove the lock
						object removed = _locks[key];
						_locks.Remove(key);
						lock (removed)
						{
							Monitor.PulseAll(removed);
						}
					}
				}
			} 
			finally 
			{
				// release the lock
				_collectionLock.ReleaseLock();
			}
		}
		#endregion Methods

		/// <summary>
		/// Throttle callback function
		/// </summary>
		protected virtual void ThrottlerCallback()
		{
			object[] copyLocks = null;
			// Each round copies the monitors, pulses each once, then sleeps (int)(1000/rate) ms
			// outside every lock. The cast truncates, so rate 3 gives 333 ms and any rate above
			// 1000 gives 0.
			while (true)
			{
				try
				{
					// The copy is taken under the reader lock so pulsing, which takes each
					// monitor's lock, never runs while the collection lock is held. Keys added or
					// removed during a round take effect on the next one.
					_collectionLock.AcquireReaderLock(-1);
					copyLocks = new object[_locks.Values.Count];
					_locks.Values.CopyTo(copyLocks, 0);
				} 
				finally
				{
					_collectionLock.ReleaseLock();
				}
				if (copyLocks != null)
				{
					for(int i=0; i != copyLocks.Length; i++)
					{
						object theLock = copyLocks[i];
						lock(theLock)
						{
							if (_executionRate > 0)
							{
								// Peroform pulse operation
								Monitor.Pulse(theLock);
							}
						}
					}
				}
				// sleep for execution rate specified in second
				// throttle is called for throttling some action in seconds
				Thread.Sleep((int)(1000/_executionRate));
			}
		}
	}
}
