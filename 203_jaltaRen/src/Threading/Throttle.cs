using System;
using System.Threading;

namespace jaltaRen.Threading
{
	/// <summary>
	/// Releases waiting threads one at a time at a configured execution rate.
	/// </summary>
	public class Throttle
	{
		public double ExecutionRate
		{
			get
			{
				return this._executionRate;
			}
			set
			{		
				// The rate must be positive, and a zero or negative value would also break the
				// division in CalculateSleepDuration.
				if (value <= 0)
				{
					throw new ArgumentException("Invalid execution rate", "executionRate");
				}

				this._executionRate = value;
			
				this.CalculateSleepDuration();
			}
		}

		protected double _executionRate = 1;
		protected int _sleepDuration = 100;

		public Throttle(double executionRate)
		{
			if (executionRate <= 0)
			{
				throw new ArgumentException("Invalid execution rate", "executionRate");
			}
			
			this._lock = new object();

			this._executionRate = executionRate;
			this.CalculateSleepDuration();

			// This background thread loops forever and never stops, and it does not keep the
			// process alive.
			this._throttlingThread = new Thread(new ThreadStart(ThrottlerCallback));
			this._throttlingThread.Name = "Throttle Thread";
			this._throttlingThread.IsBackground = true;
			this._throttlingThread.Start();
		}

		protected object _lock;
		protected Thread _throttlingThread;

		/// <summary>
		/// Waits for a pulse from the throttle, sent at the configured frequency.
		/// </summary>
		/// <remarks>
		/// Will only return when the throttle thread sends a Monitor.Pulse notification
		/// that it is time to release to the next waiting thread.
		/// </remarks>
		public virtual void WaitForSignal()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(this._lock, ref lockTaken);
				// Wait releases the lock while blocked. A caller is only released by a Pulse sent
				// after it started waiting.
				Monitor.Wait(this._lock);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this._lock);
				}
			}
		}

		/// <summary>
		/// Pulses the next waiting caller, as permitted by the execution rate.
		/// </summary>
		/// <remarks>Executes continuously, releasing one thread per execution.
		/// Call thread will pause according to the specified
		/// sleep duration to maintain the proper execution rate.
		/// </remarks>
		protected virtual void ThrottlerCallback()
		{
			while (true)
			{
				// Need to give an opportunity for other threads
				// to access the lock because those calling
				// WaitForSignal below don't just check the lock
				// first thing -- we need to give them an opportunity
				// to grab the lock and wait first.
				bool lockTaken = false;
				try
				{
					Monitor.Enter(this._lock, ref lockTaken);

					if (this._executionRate > 0)
					{				
						// At most one waiter is released per pass. A pulse with nobody waiting is
						// lost.
						Monitor.Pulse(this._lock);
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(this._lock);
					}
				}
				// The sleep runs after the lock is released, so waiters can enter and start
				// waiting during it.
				Thread.Sleep(this._sleepDuration);
			}
		}

		private void CalculateSleepDuration()
		{
			// For example, a rate of 4 gives 250 ms and a rate of 0.5 gives 2000 ms. Integer
			// truncation turns any rate above 1000 into 0 ms.
			this._sleepDuration = (int)(1000 / this._executionRate);
		}
	}
}
