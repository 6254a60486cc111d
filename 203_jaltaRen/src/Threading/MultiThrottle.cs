using System;
using System.Collections;
using System.Threading;

namespace jaltaRen.Threading
{
    /// <summary>
    /// Releases waiting callers at a fixed pace. On each tick, at most one waiter per key is
    /// pulsed, so each key is limited to ExecutionRate releases per second, independently of the
    /// others.
    /// </summary>
    public class MultiThrottle
    {
        #region <Parameters>

        protected double _executionRate = 1.0;
        public double ExecutionRate
        {
            get { return _executionRate; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("Invalid execution rate", "executionRate");
                }

                _executionRate = value;
            }
        }

        #endregion

        #region <Context>

        protected ReaderWriterLock _collectionLock;

        /// <summary>
        /// Maintains a dictionary of clients by clientKey. 
        /// Clients with the same key will share a semaphore.
        /// </summary>
        protected Hashtable _locks;

        /// <summary>
        /// Thread responsible for triggering the throttling.
        /// </summary>
        protected Thread _throttlingThread;

        #endregion

        #region <Events>

        #endregion

        #region <Construction>
        /// <summary>
        /// Constructs a Throttle.
        /// </summary>
        /// <param name="executionRate">The number of clients allowed to execute per second.</param>
        public MultiThrottle(double executionRate)
        {
            if (executionRate <= 0)
            {
                throw new ArgumentException("Invalid execution rate", "executionRate");
            }

            _collectionLock = new ReaderWriterLock();
            _locks = new Hashtable();

            _executionRate = executionRate;

            _throttlingThread = new Thread(new ThreadStart(ThrottlerCallback));
            _throttlingThread.Name = "Throttle Thread";
            _throttlingThread.IsBackground = true;
            _throttlingThread.Start();
        }
        #endregion

        #region <Implementation>
        /// <summary>
        /// Blocks the caller until its turn comes at which point it is released.
        /// </summary>
        public virtual void WaitForSignal(object key)
        {
            if (key == null)
            {
                // This throws NullReferenceException rather than ArgumentNullException. Callers
                // that catch the latter will miss it.
                throw new NullReferenceException("Throttle client cannot be null");
            }

            Object clientLock = null;

            try
            {
                _collectionLock.AcquireReaderLock(-1);
                if (!_locks.ContainsKey(key))
                {
                    // UpgradeToWriterLock may release the reader lock before the writer lock is
                    // granted, so another thread can add the key in between. That is why the key
                    // is checked again.
                    _collectionLock.UpgradeToWriterLock(-1);

                    //Making sure that the sem wasn't registered by another thread while waiting
                    //for the UpgradeToWriterLock to acquire.
                    if (!_locks.ContainsKey(key))
                    {
                        // The writer lock is already held here, so the entry is added directly.
                        _locks.Add(key, new Object());
                    }
                }

                clientLock = _locks[key];
            }
            finally
            {
                _collectionLock.ReleaseLock();
            }

            //Wait
            lock (clientLock)
            {
                // A Pulse that happens while no thread is waiting is lost. A caller that arrives
                // just after a tick waits a full interval. Unregistering a key releases its waiters.
                Monitor.Wait(clientLock);
            }
        }

        /// <summary>
        /// Registers a client to be throttled.
        /// </summary>
        public virtual void Register(object key)
        {
            if (key == null)
            {
                throw new NullReferenceException("Throttle client cannot be null");
            }

            try
            {
                _collectionLock.AcquireReaderLock(-1);
                if (!_locks.ContainsKey(key))
                {
                    _collectionLock.UpgradeToWriterLock(-1);

                    //Making sure that the sem wasn't registered by another thread while waiting
                    //for the UpgradeToWriterLock to acquire.
                    if (!_locks.ContainsKey(key))
                    {
                        _locks.Add(key, new Object());
                    }
                }
            }
            finally
            {
                _collectionLock.ReleaseLock();
            }
        }

        /// <summary>
        /// Unregisters a client from being throttled.
        /// </summary>
        public virtual void Unregister(object key)
        {
            if (key == null)
            {
                throw new NullReferenceException("Throttle client cannot be null");
            }

            try
            {
                _collectionLock.AcquireReaderLock(-1);
                if (_locks.ContainsKey(key))
                {
                    _collectionLock.UpgradeToWriterLock(-1);

                    //Making sure that the sem wasn't unregistered by another thread while waiting
                    //for the UpgradeToWriterLock to acquire.
                    if (_locks.ContainsKey(key))
                    {
                        Object removed = _locks[key];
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
                _collectionLock.ReleaseLock();
            }
        }

        /// <summary>
        /// Runs forever on a background thread. It takes a snapshot of the lock objects under the
        /// reader lock, then pulses them outside it, so Register and Unregister are not blocked
        /// during the pulses.
        /// </summary>
        protected virtual void ThrottlerCallback()
        {
            while (true)
            {
                Object[] sems = null;

                try
                {
                    _collectionLock.AcquireReaderLock(-1);

                    sems = new Object[_locks.Values.Count];
                    _locks.Values.CopyTo(sems, 0);
                }
                finally
                {
                    _collectionLock.ReleaseLock();
                }

                if (sems != null)
                {
                    for (int i = 0; i != sems.Length; i++)
                    {
                        Object lockk = sems[i];

                        lock (lockk)
                        {
                            if (_executionRate > 0)
                            {
                                Monitor.Pulse(lockk); //Release
                            }
                        }
                    }
                }

                // The interval is 1000 / rate milliseconds, for example 4.0 gives 250 ms. Rates
                // above 1000 give 0, which only yields the thread and makes the loop spin.
                Thread.Sleep((int)(1000 / _executionRate));
            }
        }
    }

    #endregion
}
