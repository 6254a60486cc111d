/*
 * Computes one employee's leave balance in hours for one leave type on a given day.
 * GetTimeoffTypeOverrideRelationAndEmployeeProfile loads the leave type, the override, the
 * per-employee relation and the scheduling profile rows, and stores the connection string for the
 * current thread. GetHoursAccrued then picks a starting point and hands off to the private
 * getHoursAccrued overloads. These walk the span one carry-over year at a time, adding earned
 * hours (on a time schedule, as a lump sum, or as a share of paid hours) and subtracting time off
 * already booked. The helpers that query paid hours, spent hours and the first active date read
 * the thread-stored string, so the loader must run first on the same thread.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.CCS.Common.Accrual
{
	/// <summary>
	/// Loads leave settings and computes earned hours for one employee and leave type. Every query
	/// after the first reads the per-thread connection string stored at 47, so concurrent callers on
	/// different threads each keep their own value.
	/// </summary>
	public static class AccrualData
	{
		/// <summary>
		/// A [ThreadStatic] field starts as null on every thread. It is written only by
		/// GetTimeoffTypeOverrideRelationAndEmployeeProfile and read by GetEmployeeActiveDate,
		/// getPaidHours and getTimeOffHoursExpended.
		/// </summary>
		[ThreadStatic]
		private static string m_connectionString;
		public static float GetAccrualForEmployeeAtSpecificDate(Guid employeeID, Guid timeoffTypeID,
			DateTime dateToCalculate, string connectionString)
		{
			return GetAccrualForEmployeeAtSpecificDate(employeeID, timeoffTypeID, Guid.Empty, dateToCalculate, connectionString);
		}
		public static float GetAccrualForEmployeeAtSpecificDate(Guid employeeID, Guid timeoffTypeID, Guid currentEventID,
			DateTime dateToCalculate, string connectionString)
		{
			// Drops the time of day so that every date comparison in the accrual loop works on
			// whole days.
			dateToCalculate = dateToCalculate.Date;

			TimeOffTypeRow timeOffType;
			TimeOffOverrideRow timeOffOverride;
			EmployeeTimeOffTypeRelationRow employeeTimeOffRel;
			EmployeeSchedulingProfileRow employeeSchedulingProfile;
			GetTimeoffTypeOverrideRelationAndEmployeeProfile(connectionString, dateToCalculate, timeoffTypeID, out timeOffType, employeeID, out timeOffOverride, out employeeTimeOffRel, out employeeSchedulingProfile);

			// The loader leaves these rows null only when the leave type's schedulable amount is
			// not limited. Otherwise it creates empty rows, so float.MaxValue here means an
			// unlimited balance.
			if (employeeSchedulingProfile == null || employeeTimeOffRel == null || timeOffOverride == null)
			{
				return float.MaxValue;
			}
			else
			{
				// The balance is worked out in double and narrowed to float only for this public
				// result.
				return Convert.ToSingle(
					GetHoursAccrued(dateToCalculate, timeOffType, employeeID, timeOffOverride, employeeTimeOffRel, employeeSchedulingProfile, currentEventID)
					);
			}
		}

		internal static void GetTimeoffTypeOverrideRelationAndEmployeeProfile(string connectionString, DateTime dateToCalculate, Guid timeoffTypeID, out TimeOffTypeRow timeOffType, Guid employeeID, out TimeOffOverrideRow timeOffOverride, out EmployeeTimeOffTypeRelationRow employeeTimeOffRel, out EmployeeSchedulingProfileRow employeeSchedulingProfile)
		{
			// Must be stored before any query below, because GetHoursAccrued later reaches the
			// database helpers that read only this per-thread value.
			m_connectionString = connectionString;
			TimeOffTypeRowCmd timeoffTypeCmd = new TimeOffTypeRowCmd(connectionString);
			timeoffTypeCmd.TimeOffTypeID = timeoffTypeID;
			using (SqlDataReader timeoffTypeReader = timeoffTypeCmd.ExecuteReader())
			{
				// Only the first row of the result is turned into a TimeOffTypeRow.
				timeoffTypeReader.Read();
				timeOffType = new TimeOffTypeRow(timeoffTypeReader);
			}

			if (!timeOffType.IsScheduleableAmountLimited)
			{ // There's no point in pulling other data, as GetHoursAccrued() returns the maximum in this case
				employeeSchedulingProfile = null;
				employeeTimeOffRel = null;
				timeOffOverride = null;
				return;
			}

			TimeOffOverrideRowCmd overrideCmd = new TimeOffOverrideRowCmd(connectionString);
			overrideCmd.EmployeeID = employeeID;
			overrideCmd.TimeOffTypeID = timeoffTypeID;
			// The override lookup is keyed by employee, leave type and the calculation date.
			overrideCmd.FromDate = dateToCalculate;
			using (SqlDataReader overrideReader = overrideCmd.ExecuteReader())
			{
				// Only the first matching row is used. With no rows, an empty row is made instead
				// of null, so null keeps its meaning of an unlimited type.
				if (overrideReader.HasRows)
				{
					overrideReader.Read();
					timeOffOverride = new TimeOffOverrideRow(overrideReader);
				}
				else
				{
					timeOffOverride = new TimeOffOverrideRow();
				}
			}

			EmployeeTimeOffTypeRelationRowCmd empTimeOffRelCmd = new EmployeeTimeOffTypeRelationRowCmd(connectionString);
			empTimeOffRelCmd.EmployeeID = employeeID;
			empTimeOffRelCmd.TimeOffTypeID = timeoffTypeID;
			using (SqlDataReader empTimeOffRelReader = empTimeOffRelCmd.ExecuteReader())
			{
				if (empTimeOffRelReader.HasRows)
				{
					empTimeOffRelReader.Read();
					employeeTimeOffRel = new EmployeeTimeOffTypeRelationRow(empTimeOffRelReader);
				}
				else
				{
					employeeTimeOffRel = new EmployeeTimeOffTypeRelationRow();
				}
			}

			EmployeeSchedulingProfileCmd empSchedulingCmd = new EmployeeSchedulingProfileCmd(connectionString);
			empSchedulingCmd.EmployeeID = employeeID;
			using (SqlDataReader empSchedulingReader = empSchedulingCmd.ExecuteReader())
			{
				if (empSchedulingReader.HasRows)
				{
					empSchedulingReader.Read();
					employeeSchedulingProfile = new EmployeeSchedulingProfileRow(empSchedulingReader);
				}
				else
				{
					// A default profile has every field SQL null. GetHoursAccrued then finds no
					// hire date and falls back to GetEmployeeActiveDate.
					employeeSchedulingProfile = new EmployeeSchedulingProfileRow();
				}
			}
		}
		/// <summary>
		/// Picks the accrual start in this order: the override date (seeded with the override value
		/// as the opening balance), the hire date, or the first active date. All three paths end in
		/// the same core loop.
		/// </summary>
		internal static double GetHoursAccrued(DateTime dateToCalculate,
			TimeOffTypeRow timeOffType, Guid employeeID, TimeOffOverrideRow timeOffOverride,
			EmployeeTimeOffTypeRelationRow employeeTimeOffRel, EmployeeSchedulingProfileRow employeeSchedulingProfile, Guid currentEventID)
		{
			if (!timeOffType.IsScheduleableAmountLimited)
			{
				// Single.MaxValue widened to double, matching the float.MaxValue that the public
				// method returns for unlimited types.
				return Single.MaxValue;
			}

			double totalAccruedHours;
			if (!timeOffOverride.OverrideDate.IsNull)
			{ // We've got an override date to use the value of as the accrued hours and the dateToCalculate to calculate as far as
				// Goes through the override overload, which takes the carry-over anniversary from
				// the active date rather than the override date.
				totalAccruedHours = getHoursAccrued(employeeID, timeOffOverride.OverrideDate.Value, dateToCalculate,
					timeOffType, employeeTimeOffRel, employeeSchedulingProfile, timeOffOverride.OverrideValue.ToSqlSingle().Value, currentEventID);
			}
			else if (!employeeSchedulingProfile.HiredDate.IsNull)
			{ // Calculate from hired date
				DateTime hireDate = employeeSchedulingProfile.HiredDate.Value;
				totalAccruedHours = getHoursAccrued(employeeID, hireDate, dateToCalculate, timeOffType, employeeTimeOffRel,
					employeeSchedulingProfile, currentEventID);
			}
			else
			{ // We either don't have a hired date, and need to calculate off of the employee's *first* schedule entry, so we'll get that first
				// Queries the database with the thread-stored connection string.
				DateTime hireDate = GetEmployeeActiveDate(employeeID);
				totalAccruedHours = getHoursAccrued(employeeID, hireDate, dateToCalculate, timeOffType, employeeTimeOffRel,
					employeeSchedulingProfile, currentEventID);
			}
			return totalAccruedHours;
		}

		/// <summary>
		/// Hire-date path: the accrual start and the carry-over anniversary are both the hire date,
		/// and the balance starts at zero.
		/// </summary>
		private static double getHoursAccrued(Guid employeeID, DateTime hireDate, DateTime dateToCalculate,
			TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel, EmployeeSchedulingProfileRow employeeSchedulingProfile, Guid currentEventID)
		{
			return getHoursAccrued(employeeID, hireDate, dateToCalculate, hireDate,
				timeOffType, employeeTimeOffRel, employeeSchedulingProfile, false, 0.0d, currentEventID);
		}

		/// <summary>
		/// Override path: accrual starts on the override date with overrideHoursAmount as the
		/// balance. Carry-over follows the employee's first active date, and isOverriden delays the
		/// first monthly credit.
		/// </summary>
		private static double getHoursAccrued(Guid employeeID, DateTime accrualStartDate, DateTime dateToCalculate,
			TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel, EmployeeSchedulingProfileRow employeeSchedulingProfile,
			double overrideHoursAmount, Guid currentEventID)
		{
			return getHoursAccrued(employeeID, accrualStartDate, dateToCalculate, GetEmployeeActiveDate(employeeID), timeOffType,
				employeeTimeOffRel, employeeSchedulingProfile, true, overrideHoursAmount, currentEventID);
		}


		/// <summary>
		/// Splits accrualStartDate..dateToCalculate into segments that end the day before each
		/// carry-over date. At the start of each segment it may trim the balance, then it adds the
		/// hours earned in the segment and subtracts the time off booked in it.
		/// </summary>
		private static double getHoursAccrued(Guid employeeID, DateTime accrualStartDate, DateTime dateToCalculate,
			DateTime hireDate, TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel,
			EmployeeSchedulingProfileRow employeeSchedulingProfile, bool isOverriden, double overrideHoursAmount, Guid currentEventID)
		{
			// The opening balance is the override amount when overridden, else zero.
			double hoursAccrued = (isOverriden) ? overrideHoursAmount : 0.0d;

			accrualStartDate = accrualStartDate.Date;

			Guid timeoffTypeID = timeOffType.TimeOffTypeID.Value;
			double annualAccruedHours = getAnnualAccruedHours(timeOffType, employeeTimeOffRel);
			double accruedPercentage = getAccrualPercentage(timeOffType, employeeTimeOffRel);
			// NaN marks "no percentage carry-over", so the code below uses the hour cap instead.
			// That is the case for fixed carry-over types and when no percentage is stored.
			double percentCarryOver = (timeOffType.IsFixedCarryOver || timeOffType.PercentCarryOverAmount.IsNull) ?
				double.NaN : timeOffType.PercentCarryOverAmount.ToSqlSingle().Value;
			double maxCarryOverHours = getMaxCarryOverHours(timeOffType, employeeTimeOffRel);

			DateTime nextCarryOverDate = hireDate;
			// When the profile flags a fixed carry-over date, only its month and day are used from
			// here on.
			if (!employeeSchedulingProfile.IsFixedCarryOverDate.IsNull && employeeSchedulingProfile.IsFixedCarryOverDate.Value)
			{
				nextCarryOverDate = employeeSchedulingProfile.FixedCarryOverDate.Value;
			}

			// Moves the anniversary into the start year. With start 2020-03-10 and hire 2015-06-01
			// this gives 2020-06-01. A February 29 anniversary becomes February 28 in a non-leap year.
			nextCarryOverDate = new DateTime(accrualStartDate.Year, nextCarryOverDate.Month,
				System.Math.Min(nextCarryOverDate.Day, DateTime.DaysInMonth(accrualStartDate.Year, nextCarryOverDate.Month)));
			// An anniversary that has already passed in the start year moves to the next year. For
			// example, start 2020-07-01 with hire 2015-06-01 gives 2021-06-01. An anniversary
			// equal to the start stays put.
			if (nextCarryOverDate < accrualStartDate)
			{ // Set it to the next carry-over date
				nextCarryOverDate = nextCarryOverDate.AddYears(1);
			}

			DateTime dateToIterateFrom = accrualStartDate;
			// For start 2020-03-10, next carry-over 2020-06-01 and target 2021-01-01, the first
			// segment ends 2020-05-31.
			DateTime endDateIterationDate = (dateToCalculate < nextCarryOverDate.AddDays(-1)) ? dateToCalculate : nextCarryOverDate.AddDays(-1);
			while (dateToIterateFrom <= dateToCalculate)
			{
				// This fails on the first pass only when the start falls on the carry-over date:
				// the end is then the start minus one day. That pass is skipped, and the next one
				// begins on the start date with carry-over applied.
				if (dateToIterateFrom <= endDateIterationDate)
				{
					// Trimming happens only for a segment that starts exactly on the carry-over
					// date. A first segment that starts mid-year keeps its full balance.
					if (dateToIterateFrom == nextCarryOverDate)
					{
						// The percentage is used as a direct multiplier, not divided by 100, and
						// only on a positive balance. For example, 0.5 turns 40 hours into 20.
						if (!double.IsNaN(percentCarryOver) && hoursAccrued > 0)
						{
							hoursAccrued *= percentCarryOver;
						}
						else if (hoursAccrued > maxCarryOverHours)
						{
							// With no cap configured, maxCarryOverHours is Double.MaxValue, so
							// this branch never trims.
							hoursAccrued = maxCarryOverHours;
						}
					}

					double accruedHoursInPeriod = 0.0d;
					if (timeOffType.IsFixedAnnualAmount.Value)
					{ // Fixed annual hours accrue by time
						if (timeOffType.IsFixedAnnualAmountAccrued.Value)
						{
							// A missing accrual method defaults to BiWeekly.
							AccrualMethod accrualMethod = (timeOffType.FixedAnnualAmountAccrualMethod.IsNull) ?
								AccrualMethod.BiWeekly : (AccrualMethod)timeOffType.FixedAnnualAmountAccrualMethod.Value;

							// Only the first segment of an overridden run is flagged as an
							// override, which delays its monthly accrual by one month.
							accruedHoursInPeriod += CalculateHoursAccruedByTime(accrualMethod,
								annualAccruedHours, dateToIterateFrom, endDateIterationDate, isOverriden && dateToIterateFrom == accrualStartDate);
						}
						else if (!timeOffType.IsFixedAnnualAmountAccrued.Value && dateToIterateFrom == nextCarryOverDate)
						{ // This will pickup the balance when accrual doesn't apply
							// Only a segment that begins on the carry-over date gets the lump sum,
							// so a first segment starting mid-year receives none.
							accruedHoursInPeriod += annualAccruedHours;
						}
					}
					else
					{ // Accrued percentage is based on worked hours
						accruedHoursInPeriod += CalculateHoursAccruedByPercentage(employeeID, accruedPercentage, dateToIterateFrom, endDateIterationDate);
					}

					// Booked time off in the same segment is subtracted, excluding currentEventID,
					// so the balance can go negative.
					accruedHoursInPeriod -= getTimeOffHoursExpended(employeeID, timeoffTypeID, currentEventID, dateToIterateFrom, endDateIterationDate);

					hoursAccrued += accruedHoursInPeriod;
				}

				// Each following segment runs for one year less a day, cut off at dateToCalculate.
				// For example, 2020-06-01 gives an end of 2021-05-31. After the last segment the
				// start passes dateToCalculate and the loop ends.
				dateToIterateFrom = endDateIterationDate.AddDays(1);
				DateTime projectedEndDateIterationDate = dateToIterateFrom.AddYears(1).AddDays(-1);
				endDateIterationDate = (projectedEndDateIterationDate < dateToCalculate) ? projectedEndDateIterationDate : dateToCalculate;

				// Keeps the carry-over date equal to each new segment's start. After the segment
				// ending 2021-05-31, the start 2021-06-01 is later than 2020-06-01, so the date
				// moves to 2021-06-01.
				if (nextCarryOverDate < dateToIterateFrom)
				{
					nextCarryOverDate = nextCarryOverDate.AddYears(1);
				}
			}
			return hoursAccrued;
		}

		/// <summary>
		/// The Weekly and BiWeekly methods round the number of whole periods. For a 364-day span,
		/// 364/14 = 26, giving the full annual amount. Yearly pays all or nothing at one full year.
		/// </summary>
		private static double CalculateHoursAccruedByTime(AccrualMethod accrualMethod,
			double annualAccruedHours, DateTime startDate, DateTime endDate, bool isAnOverride)
		{
			// The span is end minus start, one day less than the inclusive day count.
			double hoursAccrued = 0;
			TimeSpan totalDuration = endDate - startDate;

			switch (accrualMethod)
			{
				case(AccrualMethod.Weekly):
					// Math.Round rounds halves to even. For 2020-01-01..2020-01-31, 30/7 ≈ 4.29
					// becomes 4, giving 4/52 of the annual hours.
					hoursAccrued = (System.Math.Round(totalDuration.TotalDays / 7) / 52) * annualAccruedHours;
					break;
				case(AccrualMethod.BiWeekly):
					// A 21-day span gives 1.5, which rounds to 2. A 35-day span gives 2.5, which
					// also rounds to 2.
					hoursAccrued = (System.Math.Round(totalDuration.TotalDays / 14) / 26) * annualAccruedHours;
					break;
				case(AccrualMethod.Monthly):
					// Counts month starts from startDate through endDate. From
					// 2020-01-15 to 2020-03-10 that is Feb 1 and Mar 1, so 2 × annual/12.
					DateTime monthDate = new DateTime(startDate.Year, startDate.Month, 1);
					// An override always skips to the next month, even when startDate is the
					// first. For example, an override on 2020-03-01 earns first on 2020-04-01.
					if (isAnOverride)
					{ // The override shouldn't start accruing until one full month!
						monthDate = monthDate.AddMonths(1);
					}
					else if (monthDate < startDate)
					{
						// A non-override start after the 1st skips that month. A start on the 1st
						// counts it.
						monthDate = monthDate.AddMonths(1);
					}

					while (monthDate <= endDate)
					{
						hoursAccrued += annualAccruedHours / 12;
						monthDate = monthDate.AddMonths(1);
					}
					break;
				case(AccrualMethod.Yearly):
					// Segments span at most a year, so Yearly pays at most once per segment, and a
					// short first segment pays nothing.
					if (isLessThanOneYear(startDate, endDate))
					{ // Yearly doesn't accrue until one full year
						hoursAccrued = 0.0d;
					}
					else
					{
						hoursAccrued = annualAccruedHours;
					}
					break;
			}
			return hoursAccrued;
		}

		private static double CalculateHoursAccruedByPercentage(Guid employeeID, double accrualPercentage, DateTime startDate, DateTime endDate)
		{
			double paidHours = getPaidHours(employeeID, startDate, endDate);
			// The percentage is per hundred: 40 paid hours at 5 gives 2 hours.
			return (paidHours * accrualPercentage) / 100;
		}

		/// <summary>
		/// Reads the per-thread connection string, so it is valid only after
		/// GetTimeoffTypeOverrideRelationAndEmployeeProfile has run on the same thread. With no
		/// row, GetDateTime throws.
		/// </summary>
		public static DateTime GetEmployeeActiveDate(Guid employeeID)
		{
			// Only the first column of the first row is read, with its time of day dropped.
			DateTime firstScheduleDate;
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand cmd = conn.CreateCommand())
				{
					cmd.CommandText = "proc_CCS_Accrual_GetEmployeeActiveDate";
					cmd.CommandType = System.Data.CommandType.StoredProcedure;
					cmd.Parameters.Add("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier).Value = employeeID;
					using (SqlDataReader startDateReader = cmd.ExecuteReader())
					{
						startDateReader.Read();
						firstScheduleDate = startDateReader.GetDateTime(0).Date;
					}
				}
			}
			return firstScheduleDate;
		}

		/// <summary>
		/// Returns the scalar from UDF_CCSGetPaidHours for the inclusive date range, using the
		/// thread-stored connection string.
		/// </summary>
		private static double getPaidHours(Guid employeeID, DateTime startDate, DateTime endDate)
		{
			double paidHours = 0;
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				SqlCommand cmd = conn.CreateCommand();
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.CommandText = "SELECT dbo.UDF_CCSGetPaidHours(@EmployeeID, @StartDateTime, @EndDateTime)";
				cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;
				cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDate;
				cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDate;
				paidHours = Convert.ToDouble(cmd.ExecuteScalar());
			}

			return paidHours;
		}
		internal static double getTimeOffHoursExpended(Guid employeeID, Guid timeoffTypeID, Guid currentEventID, DateTime startDate, DateTime endDate)
		{
			double timeoffHours = 0;
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand cmd = conn.CreateCommand())
				{
					cmd.CommandType = System.Data.CommandType.Text;
					cmd.CommandText = "SELECT dbo.UDF_CCSGetTimeOffHours(@EmployeeID, @StartDateTime, @EndDateTime, @TimeOffTypeID, @ExceptTimeEventID)";
					cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;
					cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDate;
					cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDate;
					cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier).Value = timeoffTypeID;
					cmd.Parameters.Add("@ExceptTimeEventID", SqlDbType.UniqueIdentifier).Value = currentEventID;
					timeoffHours = Convert.ToDouble(cmd.ExecuteScalar());
				}
			}

			return timeoffHours;
		}

		/// <summary>
		/// For start 2020-06-01, an end of 2021-05-31 counts as a full year because the next day
		/// equals start plus one year. An end of 2021-05-30 does not.
		/// </summary>
		private static bool isLessThanOneYear(DateTime startDate, DateTime endDate)
		{
			return (endDate.AddDays(1) < startDate.AddYears(1)) ? true : false;
		}

		/// <summary>
		/// The stored amounts are read as TimeSpan ticks and turned into hours. The employee's
		/// override wins over the type's amount, and with neither the result is 0.
		/// </summary>
		private static double getAnnualAccruedHours(TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel)
		{
			if (employeeTimeOffRel != null)
			{
				if(!employeeTimeOffRel.FixedAnnualAccrualAmountOverride.IsNull)
				{
					return new TimeSpan(employeeTimeOffRel.FixedAnnualAccrualAmountOverride.Value).TotalHours;
				}
			}
			if (!timeOffType.FixedAnnualAmount.IsNull)
			{
				return new TimeSpan(timeOffType.FixedAnnualAmount.Value).TotalHours;
			}
			return 0;
		}

		/// <summary>
		/// Same precedence as the annual amount, but the value is used as a plain percentage. With
		/// neither value set, percentage-based accrual earns nothing.
		/// </summary>
		private static double getAccrualPercentage(TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel)
		{
			if (employeeTimeOffRel != null)
			{
				if (!employeeTimeOffRel.PercentAccrualAmountOverride.IsNull)
				{
					return employeeTimeOffRel.PercentAccrualAmountOverride.Value;
				}
			}
			if (!timeOffType.WorkedHoursPercentAmount.IsNull)
			{
				return timeOffType.WorkedHoursPercentAmount.Value;
			}
			return 0;
		}
		/// <summary>
		/// The cap is in ticks, with the employee override first. Double.MaxValue means no cap.
		/// </summary>
		private static double getMaxCarryOverHours(TimeOffTypeRow timeOffType, EmployeeTimeOffTypeRelationRow employeeTimeOffRel)
		{
			if (employeeTimeOffRel != null)
			{
				if (!employeeTimeOffRel.CarryOverAmountOverride.IsNull)
				{
					return new TimeSpan(employeeTimeOffRel.CarryOverAmountOverride.Value).TotalHours;
				}
			}
			if (!timeOffType.FixedCarryOverAmount.IsNull)
			{
				return new TimeSpan(timeOffType.FixedCarryOverAmount.Value).TotalHours;
			}
			return Double.MaxValue;
		}

		/// <summary>
		/// Returns bookings of this type that start strictly after date, in start order. When any
		/// of the three rows is null (an unlimited type), it returns an empty array without
		/// querying.
		/// </summary>
		internal static TimeoffEvent[] GetFutureTimeoffs(DateTime date, Guid timeoffTypeID, Guid employeeID, TimeOffOverrideRow timeOffOverride,
			EmployeeTimeOffTypeRelationRow employeeTimeOffRel, EmployeeSchedulingProfileRow employeeSchedulingProfile, string connectionString,
			System.Globalization.DateTimeFormatInfo dateTimeFormat)
		{
			List<TimeoffEvent> futureTimeoffs = new List<TimeoffEvent>();
			if (employeeSchedulingProfile != null && employeeTimeOffRel != null && timeOffOverride != null)
			{
				using (SqlConnection connection = new SqlConnection(connectionString))
				{
					connection.Open();
					StringBuilder sql = new StringBuilder("select StartDateTime, EndDateTime from tblCCS_TimeOffTimeEvent");
					sql.Append(" where EmployeeID = @EmployeeID and TimeOffTypeID = @TimeOffTypeID");
					sql.Append(" and StartDateTime > @StartDateTime");
					sql.Append(" order by StartDateTime asc");

					using (SqlCommand cmd = new SqlCommand(sql.ToString(), connection))
					{
						cmd.CommandType = System.Data.CommandType.Text;
						cmd.Parameters.Add(new SqlParameter("@EmployeeID", employeeID));
						cmd.Parameters.Add(new SqlParameter("@TimeoffTypeID", timeoffTypeID));
						cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = date;
						using (SqlDataReader reader = cmd.ExecuteReader())
						{
							if (reader.HasRows)
							{
								while (reader.Read())
								{
									DateTime scheduledDateTime = reader.GetDateTime(0);
									DateTime endDateTime = reader.GetDateTime(1);
									// Duration is end minus start in hours, so 09:00 to 17:00
									// gives 8.
									futureTimeoffs.Add(new TimeoffEvent(scheduledDateTime, (endDateTime - scheduledDateTime).TotalHours));
								}
							}
							reader.Close();
						}
					}
				}
			}

			return futureTimeoffs.ToArray();
		}
	}
}
