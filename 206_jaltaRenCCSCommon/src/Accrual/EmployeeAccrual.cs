using System;

namespace jaltaRen.CCS.Common.Accrual
{
	/// <summary>
	/// This class wraps the AccrualData methods, rendering the same results.
	/// The point of this class is to allow for caching of the queries on repeated invocations of
	/// the accrual namespace classes.
	/// </summary>
	public class EmployeeAccrual
	{
		private TimeOffTypeRow timeOffType;
		private TimeOffOverrideRow timeOffOverride;
		private EmployeeTimeOffTypeRelationRow employeeTimeOffRel;
		private EmployeeSchedulingProfileRow employeeSchedulingProfile;

		private Guid timeoffTypeID;
		private Guid employeeID;

		private string m_connectionString = string.Empty;

		public EmployeeAccrual(Guid theTimeoffTypeID, Guid theEmployeeID, string connectionString, DateTime dateToCalculate)
		{
			this.timeoffTypeID = theTimeoffTypeID;
			this.employeeID = theEmployeeID;
			m_connectionString = connectionString;

			AccrualData.GetTimeoffTypeOverrideRelationAndEmployeeProfile(connectionString, dateToCalculate, this.timeoffTypeID, out this.timeOffType, this.employeeID, out this.timeOffOverride, out this.employeeTimeOffRel, out this.employeeSchedulingProfile);
		}

		public double GetHoursAccrued(DateTime dateToCalculate)
		{
			// Unlimited leave types report double.MaxValue instead of a computed figure.
			if (AccrualDoesntApply())
			{
				return double.MaxValue;
			}
			return AccrualData.GetHoursAccrued(dateToCalculate, timeOffType, employeeID, timeOffOverride, employeeTimeOffRel, employeeSchedulingProfile, Guid.Empty);
		}
		public bool AccrualDoesntApply()
		{
			return (timeOffOverride == null || employeeTimeOffRel == null || employeeSchedulingProfile == null);
		}

		public double GetTimeoffsInDB(DateTime startDate, DateTime endDate)
		{
			return AccrualData.getTimeOffHoursExpended(employeeID, timeoffTypeID, Guid.Empty, startDate, endDate);
		}

		/// <summary>
		/// For each later booking, checks whether the new duration plus that booking exceeds the
		/// balance on the booking's day. The balance there already has earlier bookings subtracted.
		/// Stops at the first booking that would exceed it.
		/// </summary>
		public bool IsFutureTimeoffBeyondAccrual(double durationOfNewTimeoff, DateTime dateOfNewTimeoff, System.Globalization.DateTimeFormatInfo dateTimeFormat)
		{
			bool isFutureTimeoffOver = false;
			TimeoffEvent[] futureEvents = AccrualData.GetFutureTimeoffs(dateOfNewTimeoff, timeoffTypeID, employeeID, timeOffOverride, employeeTimeOffRel, employeeSchedulingProfile, m_connectionString, dateTimeFormat);
			foreach (TimeoffEvent timeoffEvent in futureEvents)
			{
				// This goes back to the database for each event instead of using the cached rows.
				// The balance is kept in double, as GetHoursAccrued gives it, not cut to float.
				DateTime dateOfTimeoff = timeoffEvent.ScheduledDateTime.Date;
				TimeOffTypeRow typeAtTimeoff;
				TimeOffOverrideRow overrideAtTimeoff;
				EmployeeTimeOffTypeRelationRow relAtTimeoff;
				EmployeeSchedulingProfileRow profileAtTimeoff;
				AccrualData.GetTimeoffTypeOverrideRelationAndEmployeeProfile(m_connectionString, dateOfTimeoff, timeoffTypeID, out typeAtTimeoff, employeeID, out overrideAtTimeoff, out relAtTimeoff, out profileAtTimeoff);
				double accrualAtTimeoff = AccrualData.GetHoursAccrued(dateOfTimeoff, typeAtTimeoff, employeeID, overrideAtTimeoff, relAtTimeoff, profileAtTimeoff, Guid.Empty);

				if ((durationOfNewTimeoff + timeoffEvent.HoursDuration) > accrualAtTimeoff)
				{
					isFutureTimeoffOver = true;
					break;
				}
			}

			return isFutureTimeoffOver;
		}
	}
}
