/*
 * Pairs a future time-off start with its length in hours, as built by
 * AccrualData.GetFutureTimeoffs.
 */
using System;

namespace jaltaRen.CCS.Common.Accrual
{
	internal struct TimeoffEvent
	{
		public DateTime ScheduledDateTime;
		public double HoursDuration;

		internal TimeoffEvent(DateTime scheduledDateTime, double hoursDuration)
		{
			ScheduledDateTime = scheduledDateTime;
			HoursDuration = hoursDuration;
		}
	}
}
