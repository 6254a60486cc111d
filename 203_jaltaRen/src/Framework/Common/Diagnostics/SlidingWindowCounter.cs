/*
 * Publishes the sum of recent samples as a performance counter's raw value. AddSample appends a
 * timestamped sample and republishes; a timer ticking every expiry interval drops old samples and
 * republishes. Both paths lock the sample list.
 */
using System.Diagnostics;
using System.Timers;
using System.Linq;
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Framework.Common.Diagnostics
{
	/// <summary>
	/// Utility class to emulate a performance counter that basically
	/// decrements samples add some time to live. Useful for things like exceptions.
	/// </summary>
	internal class SlidingWindowCounter : IDisposable
	{
		private readonly List<Pair<DateTime, long>> mSampleList = new List<Pair<DateTime, long>>();
		private readonly Timer mTimer;
		private readonly PerformanceCounter mCounter;

		public SlidingWindowCounter(TimeSpan aSampleExpiry, PerformanceCounter aCounter)
		{
			mCounter = aCounter;
			mTimer = new Timer(aSampleExpiry.TotalMilliseconds);
			mTimer.Elapsed += OnTimerElapsed;

			mTimer.Start();
		}

		public void AddSample(long aValue)
		{
			lock (mSampleList)
			{
				mSampleList.Add(new Pair<DateTime, long>(DateTime.Now, aValue));
				UpdateCounter();
			}
		}

		public void Dispose()
		{
			lock (mSampleList)
			{
				mTimer.Dispose();
				mCounter.Dispose();
			}
		}

		#region Private functions

		private void OnTimerElapsed(object aSender, ElapsedEventArgs aElapsedEventArgs)
		{
			lock (mSampleList)
			{
				mTimer.Stop();

				// Samples are appended in time order, so pruning from the front can stop at the
				// first fresh one; with a 5000 ms interval, a sample 6 s old is removed and one 3
				// s old stays.
				while (
					mSampleList.Count > 0
					&& mSampleList[0].First < DateTime.Now - TimeSpan.FromMilliseconds(mTimer.Interval)
					)
				{
					mSampleList.RemoveAt(0);
				}

				UpdateCounter();

				// Restarting after Stop makes the next tick come a full interval after this pass.
				mTimer.Start();
			}
		}

		private void UpdateCounter()
		{
			mCounter.RawValue = mSampleList.Sum(aPair => aPair.Second);
		}
		#endregion
	}
}
