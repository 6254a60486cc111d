/*
 * Counts up from a minimum towards a maximum under a lock, refusing increments once the maximum is
 * reached and never decrementing below the minimum.
 */
using System;

namespace jaltaRen.Framework.Common.Utils
{
	public class ThresholdCounter
	{
		public ThresholdCounter(Int64 maxValue) : this(0, maxValue)
		{
		}

		public ThresholdCounter(Int64 minValue, Int64 maxValue)
		{
			m_countActive = minValue;
			// Equal bounds are rejected too, so at least one increment is always possible.
			if (minValue >= maxValue)
			{
				throw new ArgumentException("Min Value cannot exceed MaxValue");
			}

			m_countMinValue = minValue;
			m_countMaxValue = maxValue;
		}

		private object m_sync = new object();

		private Int64 m_countActive;
		private Int64 m_countMinValue;
		private Int64 m_countMaxValue = Int64.MaxValue;

		public Int64 Value
		{
			get
			{
				Int64 retVal = m_countMinValue;

				lock (m_sync)
				{
					retVal = m_countActive;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Returns false and leaves the count unchanged at the maximum; with min 0 and max 2, three
		/// calls return true, true, false.
		/// </summary>
		public bool Increment()
		{
			bool retVal = false;

			lock (m_sync)
			{
				retVal = !IsThresholdExceeded();

				if (retVal)
				{
					this.m_countActive++;
				}
			}

			return retVal;
		}

		public void Decrement()
		{
			lock (m_sync)
			{
				// Below-minimum is never reached: a decrement at the minimum does nothing.
				if (this.m_countActive > m_countMinValue)
				{
					this.m_countActive--;
				}
			}
		}

		public void Reset()
		{
			lock (m_sync)
			{
				this.m_countActive = m_countMinValue;
			}
		}

		private bool IsThresholdExceeded()
		{
			return this.m_countActive >= m_countMaxValue;
		}
	}
}
