/*
 * Gives a millisecond up-time that keeps growing past the wrap of the system tick count, by
 * counting wraps in shared static state under a lock, and offers elapsed-time and timeout checks
 * based on it.
 */
using System;

namespace jaltaRen.IQFramework
{
	public static class SystemTime
	{
		public static long SystemUpTime
		{
			get
			{
                long retval;
                lock (m_syncLockSystemUpTime)
                {
                    Int32 CurrentTicks;

                    CurrentTicks = SystemTime.CurrentTicks;

                    // A smaller reading than the last one counts as one wrap; this only works if
                    // SystemUpTime is read at least once per 2^31 ms, about 24.8 days.
                    if (CurrentTicks < m_lastTicks)
                        m_systemCycles++;

                    m_lastTicks = CurrentTicks;

                    // Adds whole cycles to the current ticks; after one wrap with 500 ticks the
                    // result is Int32.MaxValue + 500.
                    retval = (m_systemCycles * ((long)Int32.MaxValue)) + CurrentTicks;
                }
                return retval;
			}
		}

		static Int32 m_lastTicks = 0;
		static long m_systemCycles = 0;

		static object m_syncLockSystemUpTime = new object();
        static object m_syncLockCurrentTicks = new object();

		private static Int32 CurrentTicks
		{
			get
			{
                Int32 retval = 0;

                lock(m_syncLockCurrentTicks){
				    // Masking clears the sign bit, so the value stays in 0..Int32.MaxValue even
				    // when TickCount has turned negative.
				    retval = Environment.TickCount & Int32.MaxValue;
                }
                return retval;
			}
		}
	
		public static long TimeElapsed(long oldTime)
		{
			long retval = 0;

			long now = SystemUpTime;
			// An oldTime in the future gives 0 instead of a negative span.
			if (now > oldTime)
				retval = now - oldTime;
			return retval;
		}

		public static bool TimeOut(long oldTime, long span)
		{
			bool retval = false;

			if (TimeElapsed(oldTime) >= span)
				retval = true;

			return retval;
		}

		public static bool TimeOut(long oldTime, int span)
		{
			return TimeOut(oldTime, (long)span);
		}
	}
}
