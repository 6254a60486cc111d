using System.Collections;
using System.Threading;
using System;

namespace jaltaRen.Common.WaveLib
{
	/// <summary>
	/// Waveform audio management object. Provides subsequent functionality for 
	/// interacting with <see cref="WaveOut"/> and <see cref="WaveIn"/> objects to 
	/// avoid initilization errors due to the buffer sitting in the finalization queue
	/// for too long a period of time.
	/// </summary>
	/// <remarks>
	/// Resist the temptation to make this a true static class. If you do you will get 
	/// NULL references thrown each time you try to access the static methods.
	/// This class is an instance type with some lazy loading instead.
	/// </remarks>
	public class WaveManager : IDisposable
	{
		/// <summary>
		/// CTOR instance for the class.
		/// </summary>
		protected WaveManager()
		{
            // This lock guards the disposal queue. It must exist before the worker thread starts
            // at the end of this constructor.
            m_syncLock = new object();
			// Create the queue that wil holds the objects to be disposed later...
			m_DisposalQueue = new Queue(5);

			// The event starts unsignalled, so the worker sleeps until work is queued or its
			// half-second timeout passes.
			m_ThreadEvent = new ManualResetEvent(false);

			// Init the finalizer thread...
			InitFinalizerThread();
		}

		/// <summary>
		/// Finalizer. Attempts to cleanup any disposals.
		/// </summary>
		~WaveManager()
		{
			// This can run on the finalizer thread and reaches the worker thread through Cleanup.
			Cleanup();
		}

		/// <summary>
		/// Default Dispose method.
		/// </summary>
		public void Dispose()
		{
			// Cleanup sets m_disposed, so only the first Dispose call does any work.
			if(!m_disposed)
			{
				Cleanup();
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Cleanup routing called from <see cref="Dispose()"/> and the finalizer.
		/// Signals the disposal thread to stop and aborts it if it does not end in time. 
		/// </summary>
		protected virtual void Cleanup()
		{
			// The flag is set before the event is signalled. When the worker wakes, it then sees
			// m_disposed and leaves its outer loop.
			m_disposed = true;
			m_ThreadEvent.Set();

			// Make sure the thread closes down...
			if(!m_DisposalThread.Join(TimeSpan.FromSeconds(2)))
				m_DisposalThread.Abort();
		}

		#region PROTECTED MEMBERS
		/// <summary>
		/// Starts the continuous worker thread that manages the disposal queue. 
		/// </summary>
		protected void InitFinalizerThread()
		{
			// The worker drains the queue for as long as this instance lives.
			m_DisposalThread = new Thread(new ThreadStart(DisposalProc));
			m_DisposalThread.Name = "Wave Manager Disposal Thread";
			// As a background thread, the worker does not keep the process alive at shutdown.
			m_DisposalThread.IsBackground = true;
			m_DisposalThread.Start();
		}

		/// <summary>
		/// This is a facility that gets and returns the static instance
		/// of this class to the invoker, creating it on first use or after it has been disposed. 
		/// </summary>
        /// <remarks>
        /// This is a lazy singleton instance provider; creation is guarded by a lock. 
        /// </remarks>
        /// <returns>The initialized (static) instance for this class.</returns>
        public static WaveManager GetInstance()
        {
            lock (m_staticLock)
            {
                // Creation happens under the lock so that concurrent first callers cannot each
                // build an instance with its own worker thread.
                if (m_instance == null || m_instance.m_disposed) m_instance = new WaveManager();
            }
            return m_instance;
        }
		#endregion

		#region PRIVATE MEMBERS
		/// <summary>
		/// Method that does the actual disposal of the object. (In the worker thread).
		/// </summary>
		protected void DisposalProc()
		{
			int remaining;
			

			// This block also catches the abort raised by Cleanup when Join times out. ResetAbort
			// cancels it, so the thread logs a warning and ends normally.
			try
			{
				do
				{
					// The worker wakes on a signal or every half second. A Set that arrives
					// between the wait and the Reset is cleared, but its item is still drained by
					// the inner loop below.
					m_ThreadEvent.WaitOne(TimeSpan.FromSeconds(.5), false);
					m_ThreadEvent.Reset();

					remaining = 0;

					do
					{
						IDisposable disp = null;

						lock(m_syncLock)
						{
							// Items are dequeued under the lock, while Dispose runs outside it. A
							// slow device release therefore does not block callers that are
							// queuing more items.
							if(m_DisposalQueue.Count > 0)
								disp = m_DisposalQueue.Dequeue() as IDisposable;

							remaining = m_DisposalQueue.Count;
						}

						// Queued items that are not IDisposable become null and are dropped
						// without logging.
						if(disp != null)
						{
							try
							{
								LoggerUtil.LogComment("WaveManager - DisposalProc", string.Format("[WAVE-POOL] - Disposing of object", 0));
								disp.Dispose();
								LoggerUtil.LogComment("WaveManager - DisposalProc", string.Format("[WAVE-POOL] - Object disposed"));
							}
							catch(Exception ex)
							{
                                // A failing Dispose is logged and the loop carries on, so one bad
                                // object does not stop the worker.
                                LoggerUtil.LogError("WaveManager::DisposalProc", string.Format("[WAVE-POOL] - Error disposing object: {0}", ex.ToString()));
							}
						}
					} while(remaining != 0);

				} while(!m_disposed);
			}
			catch(ThreadAbortException)
			{
				// Just reset it...
				Thread.ResetAbort();

				// Log the thread event...
				LoggerUtil.LogWarning("WaveManager::DisposalProc", "[WAVE-POOL] - Disposal proc aborted");
			}
		}
		#endregion

		#region WAVEFORM PLAYBACK
		/// <summary>
		/// Get a new WaveOut buffer; this provides an instance for working with wave audio playback through
		/// the registered sound system hardware.
		/// </summary>
		/// <param name="deviceID">The ID of the device to use for the playback.</param>
		/// <returns>A <see cref="WaveOut"/> instance ready to be used by the invoking program.</returns>
		public WaveOut GetNext(int deviceID)
		{
            LoggerUtil.LogComment("WaveManager - GetNext", string.Format("[WAVE-POOL] - Creating WaveOUT object for device:[{0}]", deviceID));
			// Each call creates a new object with no pooling. The caller hands it back through
			// DisposeWave.
			return new WaveOut(deviceID);
		}
		#endregion

		#region RECORDING
		/// <summary>
		/// Get the next WaveIN buffer; this provides an instance for working with wave audio recording through
		/// the sound system hardware.
		/// </summary>
		/// <param name="deviceID">The Device ID of the device to use for the recording.</param>
		/// <returns>A <see cref="WaveIn"/> entity to work with wave recording from the sound system hardware.</returns>
		public WaveIn GetNextWaveIn(int deviceID)
		{
			LoggerUtil.LogComment("WaveManager - GetNextWaveIn", string.Format("[WAVE-POOL] - Creating WaveIN object for device:[{0}]", deviceID));
			return new WaveIn(deviceID);
		}
		#endregion

		#region RESOURCE MANAGEMENT INTERFACE
		/// <summary>
		/// Dispose of a wave buffer. Adds the input parameter to the Disposal queue, and lets the internal 
		/// disposal thread do its job with regards to cleanup.
		/// </summary>
		/// <remarks>
		/// You should always call the correct disposal member for the same instance you originally 
		/// queried the manager for. For Example:
		/// <code>
		/// WaveManager mgr = WaveManager.GetInstance();
		/// WaveOut wout = mgr.GetNext(deviceID);
		/// 
		/// // Work with the wave device in here...
		/// 
		/// mgr.DisposeWave(wout);
		/// </code>
		/// </remarks>
		/// <param name="wave">The playback instance to dispose.</param>
		public void DisposeWave(WaveOut wave)
		{
			// Only the enqueue is inside the lock. The event is set after the lock is released.
			lock (m_syncLock)
				m_DisposalQueue.Enqueue(wave);

			m_ThreadEvent.Set();
			// The device ID is read after the object has already been handed to the worker thread.
			LoggerUtil.LogComment("WaveManager - DisposeWave", string.Format("[WAVE-POOL] - Enqueued WAVE-OUT:[{0}] for disposal", wave.DeviceID));
		}

		/// <summary>
		/// Dispose of a WaveIN object via the global disposal queue. 
		/// </summary>
		/// <param name="wave">The recording instance to dispose. </param>
		public void DisposeWave(WaveIn wave)
		{
			lock(m_syncLock)
				m_DisposalQueue.Enqueue(wave);

			m_ThreadEvent.Set();
			LoggerUtil.LogComment("WaveManager - DisposeWave", string.Format("[WAVE-POOL] - Enqueued WAVE-IN:[{0}] for disposal", wave.DeviceID));
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Returns the size of the disposal queue. 
		/// </summary>
		public int DisposalQueueSize
		{
			// This count is read without taking m_syncLock.
			get { return m_DisposalQueue.Count; }
		}
		#endregion

		#region GLOBAL PRIVATE DATA
		/// <summary>
		/// Indicates that <see cref="Dispose()"/> has been called. 
		/// </summary>
		bool m_disposed;

		/// <summary>
		/// Used to manage queries to this instance data; since this may be used for threading thius will protect 
		/// from cross threading problems. 
		/// </summary>
		private object m_syncLock = new object();

		/// <summary>
		/// Reference to the internal singleton instance of this class.
		/// </summary>
        protected static WaveManager m_instance = null;
        
        /// <summary>
        /// Our locker for the internal singleton.
        /// </summary>
        private static object m_staticLock = new object();

		/// <summary>
		/// The message queue that will hold onto the disposable objects for disposal
		/// by the disposal thread.
		/// </summary>
		protected Queue m_DisposalQueue = null;
		
		// Manual reset event object for the Disposal thread
		/// <summary>
		/// Thread signalling object for giving the thread a nudge when a waveform
		/// device is to be disposed.
		/// </summary>
		protected ManualResetEvent m_ThreadEvent = null;
		
		// Cleanup thread so that we don't taint the system till garbage collection
		/// <summary>
		/// The disposal thread.
		/// </summary>
		protected Thread m_DisposalThread = null;
		#endregion
	}
}
