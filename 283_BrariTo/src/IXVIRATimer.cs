/*
 * Wraps a System.Threading.Timer that can be started, stopped and re-armed, and tracks whether it
 * is running and its period. The timer is created disarmed. Start makes it fire after one period
 * and then every period, and Stop disarms it.
 */
using System;
using System.Threading;

namespace BrariTo
{
	public class IXVIRATimer : IDisposable
	{
		private Timer internalTimer;
		private TimerCallback timerCallback;
		private Object state;

		public IXVIRATimer(TimerCallback callback, Object state, int period)
		{
			timerCallback = callback;
			this.state = state;
			Period = period;
			internalTimer = new Timer(callback, state, Timeout.Infinite, period);
			Started = false;
		}

		public bool Started { get; private set; }

		public bool Stopped
		{
			get { return !Started; }
		}

		public int Period { get; private set; }

		public static int CallbackImmediatelyInCallerThread
		{
			get { return -1; }
		}

		public Timer InternalTimer
		{
			get { return internalTimer; }
		}

		public void Start()
		{
			internalTimer.Change(Period, Period);
			Started = true;
		}

		public void Stop()
		{
			internalTimer.Change(Timeout.Infinite, Period);
			Started = false;
		}

		public void Reset()
		{
			if (!Started)
			{
				return;
			}	

			Stop();
			Start();
		}

		public void ChangePeriod(int period)
		{
			// -1 equals Timeout.Infinite, so it is treated instead as a request to run the
			// callback at once on this thread. That happens only if the timer is started, and the
			// stored period is kept.
			if (period == CallbackImmediatelyInCallerThread)
			{
				CallbackInCallerThreadImmediately();
			}
			else
			{
				ChangeTimerPeriod(period);
			}
		}

		public void Dispose()
		{
			Stop();
			internalTimer.Dispose();
		}

		private void ChangeTimerPeriod(int period)
		{
			// The new period is stored even when stopped and is used by the next Start.
			Period = period;

			if (Started)
			{
				Reset();
			}
		}

		private void CallbackInCallerThreadImmediately()
		{
			if (!Started)
			{
				return;
			}

			timerCallback(state);
		}
	}
}
