/*
 * Checks a proposed shift, time off, break or job against the scheduling rules switched on in the
 * preference table. Each broken rule is reported either as a modal dialog the user may accept or
 * refuse, or as text collected for later display. verifyWarnings reads every rule preference,
 * builds a header of employee name and times, runs the time-off or shift checks in order and
 * passes each hit to handleScheduleWarning, which picks dialog or text. In dialog mode a refused
 * or blocking warning returns false and skips later checks. In text mode every hit is appended and
 * the result stays true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Common.Accrual;
using jaltaRen.CCS.Common;
using apRecurrence = Aspose.Recurrence;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.CCS.Data.BusinessObjects;
using System.Linq;

namespace jaltaRen.CCS.Client.TimebarView
{
	public static class WarningVerification
	{
		static bool m_warningsAsErrors = false;
		
		public static bool WarningsAsErrors
		{
			get { return m_warningsAsErrors; }
			set { m_warningsAsErrors = value; }
		}

		/// <summary>
		/// Checks both halves of a shift change as a swap. The requested shift is tested against
		/// the request's BidEmployeeID and, when a bid shift is given, that shift is tested against
		/// the request's EmployeeID. Both run in text mode, so no dialog appears for rule hits, and
		/// the two lists are joined by a blank line. With no bid shift only the first list is
		/// returned.
		/// </summary>
		public static string ShiftChangeRequestGetWarnings(ShiftChangeRequest ShiftChangeRequest, ShiftTimeEvent requestedShift, ShiftTimeEvent bidShift)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(GetWarningsString(ShiftChangeRequest.BidEmployeeID, EventType.Shift,
				requestedShift.EventTypeID, requestedShift.TimeEventID, requestedShift.ScheduleID,
				requestedShift.StartDateTime, requestedShift.EndDateTime));
			if (bidShift != null)
			{
				sb.Append("\n\n").Append(GetWarningsString(ShiftChangeRequest.EmployeeID, EventType.Shift,
					bidShift.EventTypeID, bidShift.TimeEventID, bidShift.ScheduleID, 
					bidShift.StartDateTime, bidShift.EndDateTime));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Runs verifyWarnings in text mode. No header is written, the warnings-as-limits
		/// preference is ignored, and each broken rule adds a newline followed by its message, so
		/// an empty string means no enabled rule was broken. Accrual uses the new-time-off
		/// calculation. An exception inside the checks still pops up a message box.
		/// </summary>
		public static string GetWarningsString(Guid employeeID, EventType eventType, Guid eventTypeID, Guid currentTimeEventID,
			Guid scheduleID, DateTime dtStart, DateTime dtEnd)
		{
			string message = string.Empty;
			verifyWarnings(false, employeeID, eventType, eventTypeID, currentTimeEventID, scheduleID, dtStart, dtEnd, out message,false);
			return message;
		}

		/// <summary>
		/// Dialog mode: each broken rule shows a message box. Returns true when nothing was broken
		/// or the user answered Yes to every warning. Returns false when a warning was refused,
		/// shown as an error, or an exception occurred. Accrual uses the new-time-off calculation.
		/// </summary>
		public static bool VerifyWarnings(Guid employeeID, EventType eventType, Guid eventTypeID, Guid currentTimeEventID,
			Guid scheduleID, DateTime dtStart, DateTime dtEnd)
		{
			string message = string.Empty;
			return verifyWarnings(true, employeeID, eventType, eventTypeID, currentTimeEventID, scheduleID, dtStart, dtEnd, out message,false);
		}
		/// <summary>
		/// Same dialog mode as VerifyWarnings, but the accrual check goes through GetAccrualResult.
		/// That weighs all of the employee's loaded time off against the accrual instead of only
		/// the requested hours.
		/// </summary>
		public static bool VerifyWarningsForTimeoftelviLor(Guid employeeID, EventType eventType, Guid eventTypeID, Guid currentTimeEventID,
		Guid scheduleID, DateTime dtStart, DateTime dtEnd)
		{
			string message = string.Empty;
			return verifyWarnings(true, employeeID, eventType, eventTypeID, currentTimeEventID, scheduleID, dtStart, dtEnd, out message,true);
		}

		/// <summary>
		/// Days per week, used to wrap a negative weekday difference and to size the week windows
		/// below.
		/// </summary>
		const int c_daysOfWeek = 7;

		/// <summary>
		/// showWarning selects dialog mode (true) or text mode (false), and isTimeOftelvilor only
		/// chooses which accrual calculation WarnOutsideAccrual uses. The time-off block and the
		/// shift block are exclusive; an Unavailable event enters neither, so no rule is checked
		/// for it. The out message always receives the builder's text, which includes the header in
		/// dialog mode.
		/// </summary>
		private static bool verifyWarnings(bool showWarning, Guid employeeID, EventType eventType, Guid eventTypeID, Guid currentTimeEventID,
			Guid scheduleID, DateTime dtStart, DateTime dtEnd, out string message,bool isTimeOftelvilor)
		{
			bool retFlag = true;

			// The General_WarningsAsLimits preference decides whether warnings are treated as
			// errors, but only when dialogs are shown. In text-collecting mode it is always false.
			ConfigurationData.tblPreferenceRow preferenceRow = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_WarningsAsLimits);
			// This read and the employee lookup for the header sit outside the try below. A
			// missing preference row or a value Boolean.Parse rejects therefore throws to the
			// caller instead of reaching the catch's message box.
			bool warningsAsErrors = (showWarning ? Boolean.Parse(preferenceRow.Value) : false);

			System.Text.StringBuilder messageBuilder = new StringBuilder();
			// The header is only built for dialogs, where it is shown above every warning text; in
			// text mode the caller gets just the warning lines. It holds the employee's full name,
			// then a line with the event type word and the start and end in the short general
			// date-time format, then a blank line.
			if (showWarning)
			{
				string eventTypeString = Strings.EventTypeShift;
				if (eventType == EventType.Timeoff)
					eventTypeString = Strings.EventTypeTimeoff;
				else if (eventType == EventType.Unavailable)
					eventTypeString = Strings.EventTypeUnavailable;

				tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
				messageBuilder.Append(employeeRow.FullName).Append(Environment.NewLine).Append(eventTypeString);
				messageBuilder.Append(", ").Append(dtStart.ToString("g")).Append(" - ").Append(dtEnd.ToString("g"));
				messageBuilder.Append(Environment.NewLine).Append(Environment.NewLine);
			}
			
			try
			{

				// Schedule-based warnings
				bool warnOnHolidays = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_SchedOnCompanyHoliday).Value);
				bool warnOutsideBusinessHours = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_SchedOutsideBusinessHours).Value);
				bool warnEmployeeTimeOffLOSRange = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ViolatesTimeOffLOSQualification).Value);
				bool warnTimeOffMaxSchedulingLimit = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledTimeOffAboveLimit).Value);
				bool warnTimeOffMinSchedulingLimit = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledTimeOffBelowLimit).Value);
				bool warnOutsideAccrual = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_TimeOffExceedAccruedHours).Value);

				bool warnShiftMaximumDurationLimit = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_AboveShiftMaxHours).Value);
				bool warnShiftMinimumDurationLimit = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowShiftMinHours).Value);
				bool warnShiftStartTimeRange = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_OutsideShiftStartTimes).Value);

				bool warnEmployeeMaximumTimeBetweenShifts = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_WithinEmployeeMinimumTimeBetweenShifts).Value);
				bool warnEmployeeOutOfAvailability = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledOutsideEmployeeAvailability).Value);
				bool warnEmployeeMaximumDailyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumDailyWorkHours).Value);
				bool warnEmployeeMinimumDailyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumDailyWorkHours).Value);
				bool warnEmployeeMaximumWeeklyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumWeeklyWorkHours).Value);
				bool warnEmployeeMinimumWeeklyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumWeeklyWorkHours).Value);
				bool warnEmployeeMaximumYearlyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumYearlyWorkHours).Value);
				bool warnEmployeeMinimumYearlyWorkTime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumYearlyWorkHours).Value);
				bool warnShiftCausesOvertime = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ShiftCausesOvertime).Value);
		

				// Midnight of the start and end days, used only for the holiday test. A shift
				// crossing midnight is therefore checked against both calendar days.
				DateTime dtOnlyDateStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 0, 0, 0);
				DateTime dtOnlyDateEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, 0, 0, 0);
				
				if (eventType == EventType.Timeoff)
				{
					// Time-off checks run in order: length of service, maximum and minimum
					// scheduling limits, then accrual. The time-off type row supplies every limit,
					// and the length-of-service check also needs the employee's hire date.
					tblTimeOffTypeRow timeOffTypeRow = SchedulingData.Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(eventTypeID);
					if (warnEmployeeTimeOffLOSRange) // Employee does not qualify for time off warning
					{
						if (retFlag == true)
						{
							// Seniority is counted in months from the hire date, with its time
							// part dropped, and compared with the start day. With
							// MinimumSeniorityToQualify 6, a time off beginning 5 months after
							// hire warns with the minimum message. With MaximumSeniorityToQualify
							// 24, any start on or after the 24-month mark warns with the maximum
							// message. A profile without a hire date gets no length-of-service
							// warning.
							tblEmployeeSchedulingProfileRow profileRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID(employeeID);
							DateTime dt = dtStart;

							if (!profileRow.IsHiredDateNull())
							{
								DateTime dtHire = profileRow.HiredDate.Date;
								if (!timeOffTypeRow.IsMinimumSeniorityToQualifyNull())
								{
									DateTime dtMinReq = dtHire.AddMonths(timeOffTypeRow.MinimumSeniorityToQualify);
									if (dt.Date < dtMinReq)
									{
										retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningLOSViolationMin, ref messageBuilder);
									}
								}
								if (!timeOffTypeRow.IsMaximumSeniorityToQualifyNull())
								{
									DateTime dtMaxReq = dtHire.AddMonths(timeOffTypeRow.MaximumSeniorityToQualify);
									if (dt.Date >= dtMaxReq)
									{
										retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningLOSViolationMax, ref messageBuilder );
									}
								}
							}
						}
					}
					if(warnTimeOffMaxSchedulingLimit && timeOffTypeRow.IsMaximumSchedulingLimitNull() == false)
					{
						if (retFlag == true) // Exceeds max scheduling limit warning
						{
							DateTime dt = dtStart;
							DateTime dtIgnoreStart = default(DateTime);
							DateTime dtIgnoreEnd = default(DateTime);
							// Builds the interval around the start. Day gives 00:00:00 to 23:59:59
							// of that day. Week gives Sunday to Saturday, since DayOfWeek counts
							// Sunday as 0: a Wednesday start (3) runs from Sunday three days back
							// to Saturday three days ahead at 23:59:59. Any other interval type
							// leaves both bounds at DateTime's default, so the select finds
							// nothing and only the requested length is compared.
							if (timeOffTypeRow.MaximumSchedulingLimitIntervalType == 0) // interval is day
							{
								dtIgnoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
								dtIgnoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
							}
							else if (timeOffTypeRow.MaximumSchedulingLimitIntervalType == 1) // interval is week
							{
								DayOfWeek dow = dt.DayOfWeek;
								dtIgnoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0).AddDays(-(short)dow);
								dtIgnoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59).AddDays(c_daysOfWeek - 1 - (short)dow);
							}
							// Selects the employee's other time off starting inside the interval,
							// of any time-off type, with dates written in TimeEventData's locale
							// format. The event being edited is left out so its old length is not
							// counted next to the requested one.
							string filter = "EventType = " + ((byte)EventType.Timeoff).ToString();
							filter += " AND EmployeeID = '" + employeeID.ToString();
							// The start bound is inclusive, so a time off starting exactly at 00:00:00
							// on the first day of the interval is counted.
							filter += "' AND StartDateTime >= '" + dtIgnoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
							filter += "' AND StartDateTime < '" + dtIgnoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
							if (currentTimeEventID != Guid.Empty)
							{
								filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
							}
							DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
							// The total is the lengths of the selected events plus the requested
							// length. With a daily limit of 8 hours, 4 hours already booked plus a
							// 5-hour request gives 9 hours, which is over the limit and warns.
							TimeSpan tsTotalDurationOfTimeOff = TimeSpan.Zero;
							foreach (tblPrimaryTimeEventRow row in dr)
							{
								TimeSpan ts = row.EndDateTime - row.StartDateTime;
								tsTotalDurationOfTimeOff = tsTotalDurationOfTimeOff.Add(ts);
							}
							TimeSpan tsRequestedAdjustment = dtEnd - dtStart;
							tsTotalDurationOfTimeOff = tsTotalDurationOfTimeOff.Add(tsRequestedAdjustment);
							if (tsTotalDurationOfTimeOff > timeOffTypeRow.MaximumSchedulingLimit)
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningExceedTimeOffLimit, ref messageBuilder);
							}
						}
					}

					// Uses the same interval and sum as the maximum check, but warns when the
					// total stays under the minimum. With a weekly minimum of 16 hours, 8 booked
					// plus a 4-hour request gives 12 hours and warns. An interval type other than
					// day or week leaves the total equal to the request alone.
					if((warnTimeOffMinSchedulingLimit && timeOffTypeRow.IsMinimumSchedulingLimitNull() == false) && (retFlag == true))
					{
						DateTime dt = dtStart;
						DateTime dtIgnoreStart = default(DateTime);
						DateTime dtIgnoreEnd = default(DateTime);
						if (timeOffTypeRow.MinimumSchedulingLimitIntervalType == 0) // interval is day
						{
							dtIgnoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
							dtIgnoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
						}
						else if (timeOffTypeRow.MinimumSchedulingLimitIntervalType == 1) // interval is week
						{
							DayOfWeek dow = dt.DayOfWeek;
							dtIgnoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0).AddDays(-(short)dow);
							dtIgnoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59).AddDays(c_daysOfWeek - 1 - (short)dow);
						}
						string filter = "EventType = " + ((byte)EventType.Timeoff).ToString();
						filter += " AND EmployeeID = '" + employeeID.ToString();
						filter += "' AND StartDateTime >= '" + dtIgnoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
						filter += "' AND StartDateTime < '" + dtIgnoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
						if (currentTimeEventID != Guid.Empty)
						{
							filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
						}
						DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
						TimeSpan tsTotalDurationOfTimeOff = TimeSpan.Zero;
						foreach (tblPrimaryTimeEventRow row in dr)
						{
							TimeSpan ts = row.EndDateTime - row.StartDateTime;
							tsTotalDurationOfTimeOff = tsTotalDurationOfTimeOff.Add(ts);
						}
						TimeSpan tsRequestedAdjustment = dtEnd - dtStart;
						tsTotalDurationOfTimeOff = tsTotalDurationOfTimeOff.Add(tsRequestedAdjustment);
						if (tsTotalDurationOfTimeOff < timeOffTypeRow.MinimumSchedulingLimit)
						{
							retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningBelowTimeOffMin, ref messageBuilder);
						}
					}

					// Runs only when every earlier time-off check was accepted or not triggered,
					// and may show up to two accrual warnings.
					if (warnOutsideAccrual && retFlag)
					{				
						retFlag = WarnOutsideAccrual(employeeID, dtStart, dtEnd,eventTypeID, showWarning, warningsAsErrors,isTimeOftelvilor, ref messageBuilder);
					}				
				}
	
				if (eventType == EventType.Shift)
				{
					// Shift checks run in a fixed order: business hours, holiday, duration and
					// start range for non-fixed types, availability, gap since the previous shift,
					// then daily, weekly and yearly totals, then overtime. Every check after
					// business hours is gated on retFlag, so in dialog mode the first refusal or
					// error stops the rest.
					tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(eventTypeID);
					// isOutsideBusinessHours also returns true when the schedule has no
					// business-hours rows. With this preference on, such a schedule warns for
					// every shift.
					if (warnOutsideBusinessHours && isOutsideBusinessHours(dtStart, dtEnd, scheduleID))
					{
						retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningScheduleDuringOffHours, ref messageBuilder);
					}

					if (retFlag == true) // Warn on holiday schedule
					{
						if (warnOnHolidays == true)
						{
							// Warns when either the start day or the end day matches an enabled
							// holiday.
							if (IsHoliday(dtOnlyDateStart) || IsHoliday(dtOnlyDateEnd))
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningScheduleDuringHoliday, ref messageBuilder);
							}
						}
					}

					// Fixed shift types skip the duration and start-time checks. With
					// MaximumDuration 10 hours, a 07:00 to 18:00 shift (11 hours) warns. With
					// MinimumDuration 4 hours, a 3-hour shift warns.
					if (!shiftType.IsFixed)
					{
						if (warnShiftMaximumDurationLimit && !shiftType.IsMaximumDurationNull() && retFlag == true)
						{
							if ((dtEnd - dtStart) > shiftType.MaximumDuration) // Exceeds Maximum Hours
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnExceedsMaximumHours, ref messageBuilder);
							}
						}
					}

					if (!shiftType.IsFixed)
					{
						if (warnShiftMinimumDurationLimit && !shiftType.IsMinimumDurationNull() && retFlag == true) 
						{
							if ((dtEnd - dtStart) < shiftType.MinimumDuration) // Below Minimum Hours
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnBelowMinimumHours, ref messageBuilder);
							}
						}
					}

					if (!shiftType.IsFixed)
					{
						if (warnShiftStartTimeRange && !shiftType.IsMaximumStartTimeNull() && retFlag == true)
						{
							// Only the time of day of the start is compared, and the check needs
							// MaximumStartTime to be set. With a plain range of 06:00 to 10:00, a
							// 05:30 start warns and an 08:00 start does not.
							if (shiftType.MinimumStartTime <= shiftType.MaximumStartTime )
							{
								if ((dtStart.TimeOfDay < shiftType.MinimumStartTime) || (dtStart.TimeOfDay > shiftType.MaximumStartTime) )  // Outside of min-max start time
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningOutsideMinMaxStart, ref messageBuilder);
								}
							}
							else // start range wraps past midnight
							{
								// When MinimumStartTime is later than MaximumStartTime, a start is
								// outside only if it lies after the maximum and before the
								// minimum. With 22:00 to 02:00, a 15:00 start warns while 23:00
								// and 01:00 do not.
								if ((dtStart.TimeOfDay < shiftType.MinimumStartTime) && (dtStart.TimeOfDay > shiftType.MaximumStartTime))  // Outside of min-max start time
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningOutsideMinMaxStart, ref messageBuilder);
								}
							}
						}
					}

					if (warnEmployeeOutOfAvailability && retFlag)
					{
						// WarnOutsideAvailability shows its own dialog and does not go through
						// handleScheduleWarning. In text mode its false result is ignored, so the
						// remaining checks still run.
						retFlag = WarnOutsideAvailability(showWarning, dtStart, dtEnd, employeeID, messageBuilder, warningsAsErrors) || !showWarning;
					}
					
					// Looked up once for all employee-profile checks below; when it is missing,
					// those checks are skipped.
					tblEmployeeSchedulingProfileRow employeeProfile = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID(employeeID);
					if (warnEmployeeMaximumTimeBetweenShifts) 
					{
						if (retFlag == true && employeeProfile != null )	// Time between shifts violation
					{
						if (employeeProfile.IsMinimumTimeBetweenShiftsNull() == false)
						{
							// The gap is the new start minus the end of the previous shift
							// returned by the remote call, which receives the edited event's ID,
							// the start and the employee. If the previous shift ends at 23:00 and
							// the new one starts at 07:00 next day, the gap is 8 hours, which
							// warns against a 10-hour minimum.
							DateTime dtShiftEndPreShiftStart = RemoteDataAccessManager.GetEndDateOfPreviousShift(currentTimeEventID, dtStart, employeeID);
							if ((dtStart - dtShiftEndPreShiftStart) < employeeProfile.MinimumTimeBetweenShifts)
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningWithinMinimumTime, ref messageBuilder);
							}
						}
						}
					}

					if (warnEmployeeMaximumDailyWorkTime)
					{
						if (retFlag == true && employeeProfile != null)	// Check daily work time
                {
							if (employeeProfile.IsMaximumDailyWorkTimeNull() == false)
					{
						// Daily total: other shifts of the employee starting on the same calendar
						// day as the new start (not its end), excluding the edited event, plus the
						// new length. Breaks are not subtracted. With an 8-hour maximum, a 5-hour
						// morning shift plus a 4-hour new shift gives 9 hours and warns.
						DateTime dt = dtStart;
						DateTime ignoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
						DateTime ignoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
						string filter = "EventType = " + ((byte)EventType.Shift).ToString();
						filter += " AND EmployeeID = '" + employeeID.ToString();
						filter += "' AND StartDateTime >= '" + ignoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
						filter += "' AND StartDateTime < '" + ignoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
						if (currentTimeEventID != Guid.Empty)
						{
							filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
						}
						DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
						TimeSpan tsTotalDailyWorkTime = TimeSpan.Zero;
						foreach (tblPrimaryTimeEventRow row in dr)
						{
							TimeSpan ts = row.EndDateTime - row.StartDateTime;
							tsTotalDailyWorkTime = tsTotalDailyWorkTime.Add(ts);
						}
						TimeSpan tsNewShift = dtEnd - dtStart;
						tsTotalDailyWorkTime = tsTotalDailyWorkTime.Add(tsNewShift);
						if (tsTotalDailyWorkTime > employeeProfile.MaximumDailyWorkTime)
						{
							retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnExceedsDailyWorkHours, ref messageBuilder);
						}
					}
				}
					}
					if (warnEmployeeMinimumDailyWorkTime )
					{
						if (retFlag == true && employeeProfile != null  )	// Check daily work time
						{
							if (employeeProfile.IsMinimumDailyWorkTimeNull() == false)
							{
								// Same daily sum as the maximum check, compared from below. With a
								// 6-hour minimum, no other shift that day and a 4-hour new shift
								// gives 4 hours and warns.
								DateTime dt = dtStart;
								DateTime ignoreStart = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
								DateTime ignoreEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
								string filter = "EventType = " + ((byte)EventType.Shift).ToString();
								filter += " AND EmployeeID = '" + employeeID.ToString();
								filter += "' AND StartDateTime >= '" + ignoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
								filter += "' AND StartDateTime < '" + ignoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
								if (currentTimeEventID != Guid.Empty)
								{
									filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
								}
								DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
								TimeSpan tsTotalDailyWorkTime = TimeSpan.Zero;
								foreach (tblPrimaryTimeEventRow row in dr)
								{
									TimeSpan ts = row.EndDateTime - row.StartDateTime;
									tsTotalDailyWorkTime = tsTotalDailyWorkTime.Add(ts);
								}
								TimeSpan tsNewShift = dtEnd - dtStart;
								tsTotalDailyWorkTime = tsTotalDailyWorkTime.Add(tsNewShift);
								if (tsTotalDailyWorkTime < employeeProfile.MinimumDailyWorkTime)
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnBelowDailyWorkHours, ref messageBuilder);
								}
							}
						}
					}

					if (warnEmployeeMaximumWeeklyWorkTime)
					{
						if (retFlag == true && employeeProfile != null  )	// Check weekly work time
						{
							if (employeeProfile.IsMaximumWeeklyWorkTimeNull() == false)
							{
								// The week window begins on the schedule's FirstDayOfScheduleWeek
								// and spans seven whole days with an exclusive end. With weeks
								// starting Monday (1), a Tuesday start (2) gives 1, so the window
								// runs from that Monday to the next Monday. A Sunday start (0)
								// gives -1, wrapped to 6, so the window starts on the Monday six
								// days earlier.
								tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
								DateTime dt = dtStart.Date;
								int daysToShiftWeek = (int)dt.DayOfWeek - scheduleRow.FirstDayOfScheduleWeek;
								if (daysToShiftWeek < 0)
									daysToShiftWeek += c_daysOfWeek;
								DateTime ignoreStart = dt.AddDays(-daysToShiftWeek);
								DateTime ignoreEnd = dt.AddDays(c_daysOfWeek - daysToShiftWeek);
								string filter = "EventType = " + ((byte)EventType.Shift).ToString();
								filter += " AND EmployeeID = '" + employeeID.ToString();
								filter += "' AND StartDateTime >= '" + ignoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
								filter += "' AND StartDateTime < '" + ignoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
								if (currentTimeEventID != Guid.Empty)
								{
									filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
								}
								DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
								TimeSpan tsTotalWeeklyWorkTime = TimeSpan.Zero;
								foreach (tblPrimaryTimeEventRow row in dr)
								{
									TimeSpan ts = row.EndDateTime - row.StartDateTime;
									tsTotalWeeklyWorkTime = tsTotalWeeklyWorkTime.Add(ts);
								}
								TimeSpan tsNewShift = dtEnd - dtStart;
								tsTotalWeeklyWorkTime = tsTotalWeeklyWorkTime.Add(tsNewShift);
								if (tsTotalWeeklyWorkTime > employeeProfile.MaximumWeeklyWorkTime)
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnExceedWeeklyWorkHours, ref messageBuilder);
								}
							}
						}
					}

					if (warnEmployeeMinimumWeeklyWorkTime)
					{
						if (retFlag == true && employeeProfile != null)	// Check weekly work time
						{
							if (employeeProfile.IsMinimumWeeklyWorkTimeNull() == false)
							{
								tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
								DateTime dt = dtStart.Date;
								// This week starts on the schedule's first weekday, the same week
								// the maximum weekly check uses, and covers seven whole days.
								int daysToShiftWeek = (int)dt.DayOfWeek - scheduleRow.FirstDayOfScheduleWeek;
								if (daysToShiftWeek < 0)
									daysToShiftWeek += c_daysOfWeek;
								DateTime ignoreStart = dt.AddDays(-daysToShiftWeek);
								DateTime ignoreEnd = dt.AddDays(c_daysOfWeek - daysToShiftWeek);
								string filter = "EventType = " + ((byte)EventType.Shift).ToString();
								filter += " AND EmployeeID = '" + employeeID.ToString();
								filter += "' AND StartDateTime >= '" + ignoreStart.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
								filter += "' AND StartDateTime < '" + ignoreEnd.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat) + "'";
								if (currentTimeEventID != Guid.Empty)
								{
									filter += " AND TimeEventID <> '" + currentTimeEventID.ToString() + "'";
								}
								DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter);
								TimeSpan tsTotalWeeklyWorkTime = TimeSpan.Zero;
								foreach (tblPrimaryTimeEventRow row in dr)
								{
									TimeSpan ts = row.EndDateTime - row.StartDateTime;
									tsTotalWeeklyWorkTime = tsTotalWeeklyWorkTime.Add(ts);
								}
								TimeSpan tsNewShift = dtEnd - dtStart;
								tsTotalWeeklyWorkTime = tsTotalWeeklyWorkTime.Add(tsNewShift);
								// With a 20-hour weekly minimum, 12 hours already that week plus a
								// 6-hour shift gives 18 hours and warns. Only shifts present in
								// the local primary event table are summed.
								if (tsTotalWeeklyWorkTime < employeeProfile.MinimumWeeklyWorkTime)
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnBelowWeeklyWorkHours, ref messageBuilder);
								}
							}
						}
					}

					if (warnEmployeeMaximumYearlyWorkTime)
					{
						if (retFlag == true && employeeProfile != null )	// Check yearly work time
						{
							if (employeeProfile.IsMaximumYearlyWorkTimeNull() == false)
							{
								// The work year starts on the day-of-year of the schedule's
								// AnnualStartDate. Adding that day count to the last day of the
								// year before lands on that day this year. When the shift's
								// day-of-year is earlier, the last day of two years back is used,
								// so the work year began in the previous calendar year. With
								// annual start day 182 and a shift on day 61, the window starts on
								// day 182 of last year and runs one year.
								tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
								int nEventStartDayOfYear = dtStart.DayOfYear;
								DateTime dtAnnual;
								if (nEventStartDayOfYear < scheduleRow.AnnualStartDate.DayOfYear)
									dtAnnual = new DateTime(dtStart.Year - 2, 12, 31).AddDays(scheduleRow.AnnualStartDate.DayOfYear);
								else
									dtAnnual = new DateTime(dtStart.Year - 1, 12, 31).AddDays(scheduleRow.AnnualStartDate.DayOfYear);
								DateTime ignoreStart = dtAnnual;
								// Hours come from the remote query for the one-year window. The
								// requested length is added only for a new event (empty ID); for
								// an existing event the total is the query's figure alone.
								TimeSpan tsTotalYearlyWorkTime = TimeSpan.FromHours(RemoteDataAccessManager.GetEmployeeShiftHours(employeeID, ignoreStart,ignoreStart.AddYears(1)));
									
								if (currentTimeEventID == Guid.Empty)
									tsTotalYearlyWorkTime = tsTotalYearlyWorkTime.Add(dtEnd - dtStart);

								if (tsTotalYearlyWorkTime > employeeProfile.MaximumYearlyWorkTime)
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnExceedYearlyWorkHours, ref messageBuilder );
								}
							}
						}
					}

					if (warnEmployeeMinimumYearlyWorkTime)
					{
						if (retFlag == true && employeeProfile != null )	// Check yearly work time
						{
							if (employeeProfile.IsMinimumYearlyWorkTimeNull() == false)
							{
								// Same work-year window and remote total as the maximum check,
								// warning when the total falls under MinimumYearlyWorkTime.
								tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
								int nEventStartDayOfYear = dtStart.DayOfYear;
								DateTime dtAnnual;
								if (nEventStartDayOfYear < scheduleRow.AnnualStartDate.DayOfYear)
									dtAnnual = new DateTime(dtStart.Year - 2, 12, 31).AddDays(scheduleRow.AnnualStartDate.DayOfYear);
								else
									dtAnnual = new DateTime(dtStart.Year - 1, 12, 31).AddDays(scheduleRow.AnnualStartDate.DayOfYear);
								DateTime ignoreStart = dtAnnual;
								TimeSpan tsTotalYearlyWorkTime = TimeSpan.FromHours(RemoteDataAccessManager.GetEmployeeShiftHours(employeeID, ignoreStart, ignoreStart.AddYears(1)));
									
								if (currentTimeEventID == Guid.Empty)
									tsTotalYearlyWorkTime = tsTotalYearlyWorkTime.Add(dtEnd - dtStart);

								if (tsTotalYearlyWorkTime < employeeProfile.MinimumYearlyWorkTime)
								{
									retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnBelowYearlyWorkHours, ref messageBuilder);
								}
							}
						}
					}

					if (warnShiftCausesOvertime)
					{
						if (retFlag == true)
						{
							bool bOvertimeCaused = false;
							// Check overtime triggers  
							DataRow[] drEmployeeOvertimeRelations = SchedulingData.Instance.ConfigurationData.tblEmployeeOvertimeTypeRelation.Select("EmployeeID = '" + employeeID.ToString() + "'");
							foreach (tblEmployeeOvertimeTypeRelationRow otr in drEmployeeOvertimeRelations)
							{
								tblOvertimeTypeRow otrow = otr.tblOvertimeTypeRow;
								// The triggers are tested in else-if order, so a row with several
								// flags set only has the first matching trigger examined. The
								// time-worked branch is also taken when none of the time-worked,
								// day-of-week and day-of-year flags is set.
								if ((otrow.IsIsTimeWorkedTriggeredNull() == false && otrow.IsTimeWorkedTriggered == true) || otrow.IsIsTimeWorkedTriggeredNull() == true && otrow.IsIsDayOfWeekTriggeredNull() == true && otrow.IsIsDayOfYearTriggeredNull() == true)
								{
									if (otrow.IsDailyTimeWorkedNull() == false)
									{
										// The daily test uses the new shift's length minus the
										// unpaid break durations stored for the edited event. A
										// 10-hour shift with a 30-minute unpaid break counts as
										// 9.5 hours, which is over a 9-hour DailyTimeWorked, so
										// overtime is caused.
										TimeSpan tsNewWorkTime = dtEnd - dtStart;
										tsNewWorkTime = tsNewWorkTime.Subtract(getUnpaidHoursForShift(currentTimeEventID));

										if (tsNewWorkTime > otrow.DailyTimeWorked)
										{
											bOvertimeCaused = true;
											break;
										}
									}
									if (otrow.IsWeeklyTimeWorkedNull() == false)
									{
										// Get start of week
										int nStartOfWeek = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID).FirstDayOfScheduleWeek;
										// Get current day of week
										int nCurrDayOfWeek = ((int)dtStart.DayOfWeek);
										// Steps back to the schedule's first weekday. With weeks
										// starting Monday (1), a Wednesday (3) gives -2, and a
										// Sunday (0) gives -7 + 1 = -6, the Monday before.
										int daysToAdd = (nCurrDayOfWeek < nStartOfWeek) ? -1 * (c_daysOfWeek) + (nStartOfWeek - nCurrDayOfWeek) : (nStartOfWeek - nCurrDayOfWeek);
										DateTime dt = dtStart.AddDays(daysToAdd);
										DateTime dtBOW = dt.Date;

										// Get list of employee's shift events
										StringBuilder sbFilter = new StringBuilder();
										sbFilter.Append("EmployeeID = '");
										sbFilter.Append(employeeID.ToString());
										sbFilter.Append("' AND ");
										sbFilter.Append("EventType = ");
										sbFilter.Append((int)EventType.Shift);
										sbFilter.Append(" AND ");
										sbFilter.Append(" StartDateTime >= '");
										sbFilter.Append(dtBOW.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat));
										sbFilter.Append("' AND StartDateTime < '");
										sbFilter.Append(dtStart.Date.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat));
										sbFilter.Append("'");

										// Sums shifts from the start of the week up to, but not
										// including, the new shift's day, so same-day and later
										// shifts are not counted. Each one is taken net of its own
										// unpaid breaks and added to the new shift's net length.
										DataRow[] dr = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(sbFilter.ToString());
										TimeSpan tsTotalWorkTime = dtEnd - dtStart;
										tsTotalWorkTime = tsTotalWorkTime.Subtract(getUnpaidHoursForShift(currentTimeEventID));
										TimeSpan tsTotal = tsTotalWorkTime;
										foreach (tblPrimaryTimeEventRow row in dr)
										{
											tsTotalWorkTime = row.EndDateTime.Subtract(row.StartDateTime);
											tsTotalWorkTime = tsTotalWorkTime.Subtract(getUnpaidHoursForShift(row.TimeEventID));
											tsTotal = tsTotal.Add(tsTotalWorkTime);
										}
										
										if (tsTotal > otrow.WeeklyTimeWorked)
										{
											bOvertimeCaused = true;
											break;
										}
									}
								}
								else if (otrow.IsIsDayOfWeekTriggeredNull() == false && otrow.IsDayOfWeekTriggered == true)
								{
									// Day-of-week trigger: overtime is caused when the flag for
									// the start's weekday is true; a null flag counts as false.
									switch (dtStart.DayOfWeek)
									{
										case DayOfWeek.Monday :
											if (otrow.IsMondayNull() == false)
											{
												if (otrow.Monday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Tuesday :
											if (otrow.IsTuesdayNull() == false)
											{
												if (otrow.Tuesday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Wednesday :
											if (otrow.IsWednesdayNull() == false)
											{
												if (otrow.Wednesday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Thursday :
											if (otrow.IsThursdayNull() == false)
											{
												if (otrow.Thursday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Friday :
											if (otrow.IsFridayNull() == false)
											{
												if (otrow.Friday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Saturday :
											if (otrow.IsSaturdayNull() == false)
											{
												if (otrow.Saturday == true)
													bOvertimeCaused = true;
											}
											break;

										case DayOfWeek.Sunday :
											if (otrow.IsSundayNull() == false)
											{
												if (otrow.Sunday == true)
													bOvertimeCaused = true;
											}
											break;
									}
									// A break inside the switch only leaves the switch, so this
									// check is what ends the relation loop.
									if (bOvertimeCaused == true)
									{
										break;
									}
								}

								else if (otrow.IsIsDayOfYearTriggeredNull() == false && otrow.IsDayOfYearTriggered == true)
								{
									// Compares whole dates including the year, so only the exact
									// stored day matches.
									if ((dtStart.Date).Equals(otrow.DayOfYear.Date))
									{
										bOvertimeCaused = true;
										break;
									}
								}

								else if (otrow.IsIsHolidayTriggeredNull() == false && otrow.IsHolidayTriggered == true)
								{
									// Holiday trigger: overtime is caused when the start or end
									// date falls on this particular holiday.
									if (IsDateInThisHoliday(otrow.HolidayID, dtStart.Date) || IsDateInThisHoliday(otrow.HolidayID, dtEnd.Date))
									{
										bOvertimeCaused = true;
										break;
									}
								}
							}
							if (bOvertimeCaused == true)
							{
								retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.warnCausesOvertime, ref messageBuilder);
							}
						}
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception ends all checks with false and shows the exception text and stack
				// trace, in text mode as well as dialog mode.
				retFlag = false;
				System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace );
			}
			// Runs after both the normal and the exception path, so the out parameter always holds
			// the builder's text.
			message = messageBuilder.ToString();
			return retFlag;
		}

		/// <summary>
		/// Turns the accrual result flags into at most two warnings. eFailedCurrent warns first;
		/// eFailedFuture warns only if that first warning was not refused. isTimeoftelviLor picks
		/// GetAccrualResult, otherwise getAccrualResultForNewTimeoff is used. In text mode both
		/// messages can be appended.
		/// </summary>
		internal static bool WarnOutsideAccrual(Guid employeeID, DateTime dtStart, DateTime dtEnd,Guid timeOffTypeID, bool showWarning, bool warningsAsErrors,bool isTimeoftelviLor, ref System.Text.StringBuilder messageBuilder)
		{
			bool retFlag = true;

			eAccrualResult accrualResult = isTimeoftelviLor? GetAccrualResult(employeeID, dtStart, dtEnd,timeOffTypeID):getAccrualResultForNewTimeoff(employeeID, dtStart, dtEnd, timeOffTypeID);

			if ((accrualResult & eAccrualResult.eFailedCurrent) == eAccrualResult.eFailedCurrent)
			{
				retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningIfExceedsAnnualTotal, ref messageBuilder);
			}

			if (retFlag && (accrualResult & eAccrualResult.eFailedFuture) == eAccrualResult.eFailedFuture)
			{
				retFlag = handleScheduleWarning(showWarning, warningsAsErrors, Strings.WarningIfExceedsAnnualTotalInvalidate, ref messageBuilder);
			}

			return retFlag;
		}
		
		/// <summary>
		/// When the accrual applies, the request's length in hours is compared with the hours
		/// accrued as of the start date; a 16-hour request against 12 accrued hours sets
		/// eFailedCurrent. EmployeeAccrual then judges, given this request, whether later time off
		/// would run past the accrual. When the accrual does not apply, eNone is returned.
		/// </summary>
		private static eAccrualResult getAccrualResultForNewTimeoff(Guid employeeID, DateTime dtStart, DateTime dtEnd, Guid timeOffTypeID)
		{
			var accrualResult = eAccrualResult.eNone;

			EmployeeAccrual empAccrual = new EmployeeAccrual(timeOffTypeID, employeeID, RemoteDataAccessManager.DBConnectionString, dtStart);
			
			if (!empAccrual.AccrualDoesntApply())
			{
				double requestHoursOff = (dtEnd - dtStart).TotalHours;
				double accrued = empAccrual.GetHoursAccrued(dtStart.Date);

				if (requestHoursOff > accrued)
					accrualResult |= eAccrualResult.eFailedCurrent;

				if (empAccrual.IsFutureTimeoffBeyondAccrual(requestHoursOff, 
															dtStart.Date, 
															SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat))
				{
					accrualResult |= eAccrualResult.eFailedFuture;
				}
			}
			return accrualResult;
		}

		/// <summary>
		/// Weighs all of the employee's loaded time off, including the request if it is already in
		/// the table. The local hours overlapping the requested period, less what EmployeeAccrual
		/// reports from the database for that period, give the hours the request adds.
		/// </summary>
		private static eAccrualResult GetAccrualResult(Guid employeeID, DateTime dtStart , DateTime dtEnd,Guid timeOffTypeID)
		{			
			eAccrualResult accrualResult = eAccrualResult.eNone;

			var timeoffs = BuildListOfTimeoffs(employeeID);

			EmployeeAccrual empAccrual = new EmployeeAccrual(timeOffTypeID, employeeID, RemoteDataAccessManager.DBConnectionString, dtStart);

			double totalTimeOffDuringPeriodSelected = SumTimeOffLengthDuringRequestedPeriod(timeoffs, dtStart, dtEnd);

			double totalTimeOffBeingAccrued = empAccrual.GetTimeoffsInDB(dtStart,dtEnd);

			// If there are 8 local hours in the period and 0 in the database, 8 hours remain to be
			// accounted for.
			double totalTimeOffToGetTransfered = totalTimeOffDuringPeriodSelected - totalTimeOffBeingAccrued;

			// A current failure occurs when the hours accrued at the start are below the local
			// hours in the period, for example 6 accrued against 8.
			if (empAccrual.GetHoursAccrued(dtStart) < totalTimeOffDuringPeriodSelected)
				accrualResult |= eAccrualResult.eFailedCurrent;

			// For each time off starting at or after the period's end, the hours accrued the day
			// after its start, minus the added hours, must stay at or above zero. For example, 6
			// accrued minus 8 added is -2, which sets eFailedFuture and stops the loop.
			foreach(var timeoff in timeoffs)
			{
				if(timeoff.StartDateTime >= dtEnd)
				{
					if(empAccrual.GetHoursAccrued(timeoff.StartDateTime.AddDays(1)) - totalTimeOffToGetTransfered < 0)
					{
						accrualResult |= eAccrualResult.eFailedFuture;
						break;
					}
				}
			}

			return accrualResult;
		}

		/// <summary>
		/// Collects the employee's time off by walking the time-off detail table and taking each
		/// row's parent primary event row, whatever its dates.
		/// </summary>
		private static List<tblPrimaryTimeEventRow> BuildListOfTimeoffs(Guid employeeID)
		{
			var timeoffs = new List<tblPrimaryTimeEventRow>();

			foreach (var timeoff in SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent)
			{
				var primTimeEvent = timeoff.tblPrimaryTimeEventRow;
				if (primTimeEvent.EmployeeID == employeeID)
					timeoffs.Add(primTimeEvent);
			}
			return timeoffs;
		}

		private static double SumTimeOffLengthDuringRequestedPeriod(IEnumerable<tblPrimaryTimeEventRow> timeoffs, DateTime dtStart , DateTime dtEnd)
		{
			TimeSpan totalTimeOffDuringPeriodSelected = TimeSpan.Zero;
			foreach (var timeoff in timeoffs)
			{
				// The overlap test is inclusive at both ends, and each overlapping event is
				// clipped to the period. With a period of 09:00 to 17:00, a time off from 07:00 to
				// 11:00 adds 2 hours, and one ending exactly at 09:00 adds zero.
				if (timeoff.EndDateTime >= dtStart && timeoff.StartDateTime <= dtEnd)
				{
					var startDt = timeoff.StartDateTime;
					if (timeoff.StartDateTime < dtStart)
						startDt = dtStart;
					var endDt = timeoff.EndDateTime;
					if (timeoff.EndDateTime > dtEnd)
						endDt = dtEnd;
					totalTimeOffDuringPeriodSelected += endDt - startDt;
				}
			}
			return totalTimeOffDuringPeriodSelected.TotalHours;
		}

		/// <summary>
		/// Decides how one rule hit is reported. In dialog mode with warnings as errors, an OK box
		/// shows the header and message and returns false. In dialog mode otherwise, a Yes/No box
		/// adds the proceed text, defaults to No, and returns false only on No. In text mode the
		/// method appends a newline and the message and returns true, so the caller keeps checking.
		/// </summary>
		private static bool handleScheduleWarning(bool showWarning, bool warningsAsErrors, string warning, ref System.Text.StringBuilder messageBuilder)
		{
			bool retFlag = true;
			if (showWarning)
			{
				if (warningsAsErrors)
				{
					string title = Strings.CaptionSchedulingError;
					System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					retFlag = false;
				}
				else
				{
					string title = Strings.CaptionScheduleWarning;
					if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning + Strings.StringProceed, title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
					{
						retFlag = false;
					}
				}
			}
			else
			{
				messageBuilder.Append(Environment.NewLine).Append(warning.ToString());
			}
			return retFlag;
		}
		
		/// <summary>
		/// Asks for confirmation before a built schedule is accepted, but only when the
		/// Warning_AcceptingBuiltSchedule preference is true. No or any exception returns false;
		/// with the preference off it returns true without asking.
		/// </summary>
		public static bool WarnOnScheduleBuilderAccept()
		{
			try
			{
				if(Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_AcceptingBuiltSchedule).Value))
				{
					string title = Strings.CaptionScheduleWarning;
					string warning = Strings.WarningAcceptingBuiltSchedule;
					if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(warning, title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Always asks whether to proceed when virtual employees will be removed. Yes returns true;
		/// No or an exception returns false.
		/// </summary>
		public static bool WarnOnScheduleBuilderAcceptWithVirtualEmployees()
		{
			bool bEnabled = true;

			try
			{
				string title = Strings.CaptionScheduleWarning;
				string warning = Strings.WarningRemovingVirtualEmployees;
				if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(warning, title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace );
				return false;
			}
			return bEnabled;
		}

		/// <summary>
		/// Overload that passes Guid.Empty as the reference event ID to the remote conflict query.
		/// </summary>
		public static string GetTimeEventConflictsString(DateTime startDT, DateTime endDT, Guid employeeID)
		{
			return GetTimeEventConflictsString(startDT, endDT, employeeID, Guid.Empty);
		}

		public static string GetInactiveRecurrenceTimeEventConflictsString(DateTime startDT, DateTime endDT, Guid employeeID)
		{
			return GetInactiveRecurrenceTimeEventConflictsString(startDT, endDT, employeeID, Guid.Empty);
		}
		/// <summary>
		/// Builds one line per conflicting event from the remote conflict query, using the
		/// MessageScheduleConflict format with the employee name, a fixed English type word, and
		/// start and end in the default DateTime format. Event types other than the four named
		/// leave the word empty. The result is an empty string when there are no conflicts, and the
		/// employee name is looked up only when there is at least one.
		/// </summary>
		public static string GetTimeEventConflictsString(DateTime startDT, DateTime endDT, Guid employeeID, Guid referenceTimeEventID)
		{
			System.Text.StringBuilder tecsb = new StringBuilder();
			System.Collections.Generic.List<tblPrimaryTimeEventRow> conflicts = GetTimeEventConflicts(startDT, endDT, employeeID, referenceTimeEventID);
			if (conflicts.Count > 0)
			{
				string employeeName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID).FullName;

				foreach (tblPrimaryTimeEventRow row in conflicts)
				{
					string eventType = string.Empty;
					if (row.EventType == (byte)EventType.Shift)
						eventType = "Shift";
					if (row.EventType == (byte)EventType.Timeoff)
						eventType = "Timeoff";
					if (row.EventType == (byte)EventType.Unavailable)
						eventType = "Unavailable";
					if (row.EventType == (byte)EventType.Shadow)
						eventType = "Shadow";

					string conflictMessage = string.Format(Strings.MessageScheduleConflict, employeeName, eventType, row.StartDateTime.ToString(), row.EndDateTime.ToString());
					tecsb.Append(conflictMessage).Append(Environment.NewLine);
				}
			}
			return tecsb.ToString();
		}

		/// <summary>
		/// Works like GetTimeEventConflictsString but for the inactive-recurrence query. The format
		/// is the conflict text followed by the inactive-recurrence text, filled from seven
		/// arguments: name, type, start, end, a recurrence label, an active label and the row's
		/// DisplayName.
		/// </summary>
		public static string GetInactiveRecurrenceTimeEventConflictsString(DateTime startDT, DateTime endDT, Guid employeeID, Guid referenceTimeEventID)
		{
			System.Text.StringBuilder tecsb = new StringBuilder();
			System.Collections.Generic.List<tblInactiveRecurrenceConflictsRow> conflicts = GetInactiveRecurrenceTimeEventConflicts(startDT, endDT, employeeID, referenceTimeEventID);
			if (conflicts.Count > 0)
			{
				string employeeName = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID).FullName;

				foreach (tblInactiveRecurrenceConflictsRow row in conflicts)
				{
					string eventType = string.Empty;
					if (row.EventType == (byte)EventType.Shift)
						eventType = "Shift";
					if (row.EventType == (byte)EventType.Timeoff)
						eventType = "Timeoff";
					if (row.EventType == (byte)EventType.Unavailable)
						eventType = "Unavailable";
					if (row.EventType == (byte)EventType.Shadow)
						eventType = "Shadow";

					string conflictMessage = string.Format(Strings.MessageScheduleConflict +Strings.MessageInactiveRecurrenceScheduleConflict, employeeName, eventType, row.StartDateTime.ToString(), row.EndDateTime.ToString(), row.IsRecurrence ? "Active-Recurrence" : "Non-Recurrence", row.IsActive ? "Active" : "InActive", row.DisplayName);
					tecsb.Append(conflictMessage).Append(Environment.NewLine);
				}
			}
			return tecsb.ToString();
		}

		public static List<Guid> GetTimeEventConflictIDs(DateTime startDT, DateTime endDT, Guid employeeID)
		{
			return GetTimeEventConflictIDs(startDT, endDT, employeeID, Guid.Empty);
		}
		
		/// <summary>
		/// Projects the conflicting rows onto their TimeEventID values, keeping the query's order.
		/// </summary>
		public static List<Guid> GetTimeEventConflictIDs(DateTime startDT, DateTime endDT, Guid employeeID,Guid timeEventID)
		{
            return GetTimeEventConflicts(startDT, endDT, employeeID, timeEventID).Select(conflict => conflict.TimeEventID).ToList();
        }

		/// <summary>
		/// True when the conflict query returns at least one row.
		/// </summary>
		public static bool HasTimeEventConflicts(DateTime startDT, DateTime endDT, Guid employeeID, Guid timeEventID)
		{
			bool bHasConflicts = false;
			if ((GetTimeEventConflictIDs(startDT, endDT, employeeID, timeEventID).Count > 0))
				bHasConflicts = true;
			return bHasConflicts;
		}

		/// <summary>
		/// Each row of the remote result is cast with as, so a row of any other type would become
		/// null in the list.
		/// </summary>
		private static List<tblPrimaryTimeEventRow> GetTimeEventConflicts(DateTime startDT, DateTime endDT, Guid employeeID, Guid timeEventID)
		{
            return (from DataRow row in RemoteDataAccessManager.GetTimeEventConflicts(startDT, endDT, employeeID, timeEventID).Rows
                    select row as tblPrimaryTimeEventRow).ToList();
		}

        private static List<tblInactiveRecurrenceConflictsRow> GetInactiveRecurrenceTimeEventConflicts(DateTime startDT, DateTime endDT, Guid employeeID, Guid timeEventID)
        {
            return (from DataRow row in RemoteDataAccessManager.GetInactiveRecurrenceTimeEventConflicts(startDT, endDT, employeeID, timeEventID).Rows
                    select row as tblInactiveRecurrenceConflictsRow).ToList();
		}

		/// <summary>
		/// Shows the outside-availability warning. When warnings are errors, an OK error box
		/// returns false; otherwise a Yes/No box defaulting to No returns false on No. message is
		/// the header built by the caller.
		/// </summary>
		private static bool DisplayOutsideAvailabilityWarning(bool warningsAsErrors, System.Text.StringBuilder message)
		{
			bool retVal = true;
			System.Text.StringBuilder warning = new System.Text.StringBuilder(Strings.WarningOutsideOfAvailability);

			if (warningsAsErrors)
			{
				string title = Strings.CaptionSchedulingError;
				System.Windows.Forms.MessageBox.Show(message.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				retVal = false;
			}
			else
			{
				warning.Append(Strings.StringProceed);
				string title = Strings.CaptionScheduleWarning;
				if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(message.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
				{
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// An employee with no availability rows at all is never warned. Otherwise the row for the
		/// start's weekday is used, and if there is none, or more than one, the shift counts as
		/// outside. Seconds in the availability times are dropped.
		/// </summary>
		internal static bool WarnOutsideAvailability(bool displayDialog, DateTime dtStart, DateTime dtEnd, Guid employeeID, System.Text.StringBuilder message, bool warningsAsErrors)
		{
			bool retVal = true;
			tblEmployeeAvailabilityDataTable evrt = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability;
			if (evrt.Select("EmployeeID = '" + employeeID.ToString() + "'").Length == 0)
				return true;

			tblEmployeeAvailabilityRow availRow = GetAvailabilityRowForDayOfWeek(employeeID, dtStart);
			if (availRow != null)
			{
				// The window starts on the shift's start date and ends on its end date at the
				// row's times, and an end not after the start is pushed one day. Take availability
				// 18:00 to 00:00 and a shift from 22:00 to 02:00 next day: the end is next-day
				// midnight, so the next day's row is read. If that row starts at 00:00 and ends at
				// 06:00, the window becomes 18:00 to 06:00 and the shift fits.
				DateTime availStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, availRow.StartTimeOfDay.Hours, availRow.StartTimeOfDay.Minutes, 0);
				DateTime availEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, availRow.EndTimeOfDay.Hours, availRow.EndTimeOfDay.Minutes, 0);
				if (availEnd <= availStart)
					availEnd = availEnd.AddDays(1);
				else if (availEnd.TimeOfDay == System.TimeSpan.Zero)
				{
					tblEmployeeAvailabilityRow availRow2 = GetAvailabilityRowForDayOfWeek(employeeID, dtStart.AddDays(1));
          if (availRow2 != null && availRow2.StartTimeOfDay == System.TimeSpan.Zero)
						availEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, availRow2.EndTimeOfDay.Hours, availRow2.EndTimeOfDay.Minutes, 0);
				}
				// A shift is inside only when it starts no earlier and ends no later than the
				// window. In text mode a miss appends the warning and returns false.
				if ((dtStart >= availStart) && (dtEnd <= availEnd))
					return true;
				else if (displayDialog)
					retVal = DisplayOutsideAvailabilityWarning(warningsAsErrors, message);
				else
				{
					message.Append(Environment.NewLine).Append(Strings.WarningOutsideOfAvailability);
					retVal = false;
				}
			}
			else if (displayDialog)
				retVal = DisplayOutsideAvailabilityWarning(warningsAsErrors, message);
			else
			{
				message.Append(Environment.NewLine).Append(Strings.WarningOutsideOfAvailability);
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Returns the employee's single availability row for the date's weekday, where DayOfWeek
		/// is stored as 0 for Sunday to 6 for Saturday, as in System.DayOfWeek. Zero or several
		/// matches give null.
		/// </summary>
		private static tblEmployeeAvailabilityRow GetAvailabilityRowForDayOfWeek(Guid employeeID, DateTime dtStart)
		{
			tblEmployeeAvailabilityRow[] availRows = null;
			if ((byte)dtStart.DayOfWeek == 0)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)0)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Monday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)1)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Tuesday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)2)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Wednesday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)3)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Thursday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)4)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Friday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)5)) as tblEmployeeAvailabilityRow[];
			else if (dtStart.DayOfWeek == DayOfWeek.Saturday)
				availRows = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}' AND DayOfWeek = '{1}'", employeeID, (byte)6)) as tblEmployeeAvailabilityRow[];

			if (availRows.Length == 1)
				return availRows[0];
			
			return null;
		}

		/// <summary>
		/// Runs dialog-only checks for a break or job placed inside an existing shift.
		/// newStartDelta is the offset from the parent shift's start and newDuration is the length;
		/// together they give the requested times shown in the header in short time format. A
		/// parent shift missing from the loaded table returns false without any dialog. Each check
		/// shows its own box, and a refusal or error makes the later break checks skip.
		/// </summary>
		public static bool VerifyEmbeddedWarnings(Guid parentShiftID, EventType eventType, Guid eventTypeID, TimeSpan newStartDelta, TimeSpan newDuration)
		{
			bool retFlag = true;
			bool warningsAsErrors = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_WarningsAsLimits).Value);
			
			string eventTypeString = Strings.EventTypeBreak;
			if (eventType == EventType.Job)
				eventTypeString = Strings.EventTypeJob;

			tblPrimaryTimeEventRow parentShift = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(parentShiftID);
			if (parentShift == null)
				return false;

			Guid employeeID = parentShift.EmployeeID;
			tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			DateTime requestedStart = parentShift.StartDateTime.Add(newStartDelta);
			DateTime requestedEnd = requestedStart.Add(newDuration);

			StringBuilder messageBuilder = new StringBuilder();
			messageBuilder.Append(employeeRow.FullName).Append(Environment.NewLine).Append(eventTypeString);
			messageBuilder.Append(", ").Append(requestedStart.ToString("t")).Append(" - ").Append(requestedEnd.ToString("t"));
			messageBuilder.Append(Environment.NewLine).Append(Environment.NewLine);
			try
			{
				
				bool warnBreakAfterHoursWorked = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowBreakHoursToQualify).Value);
				bool warnBreakMinimumStartRange = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BreakStartViolation).Value);
				bool warnBreakMaximumEndRange = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BreakEndViolation).Value);
				bool warnJobSkillLevel = Boolean.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_EmployeeLacksRequiredJobSkill).Value);

				if (eventType == EventType.Break)
				{
					tblBreakTypeRow breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(eventTypeID);
					// Qualifying time is judged on the parent shift's full stored length, not on
					// the break's position. With TimeWorkedToQualify 6 hours, a 5-hour shift
					// warns.
					if (warnBreakAfterHoursWorked && !breakType.IsTimeWorkedToQualifyNull())
					{
						if (parentShift.EndDateTime - parentShift.StartDateTime < breakType.TimeWorkedToQualify)
						{
							System.Text.StringBuilder warning = new StringBuilder(Strings.warnHourToQualify);

							if (warningsAsErrors)
							{
								string title = Strings.CaptionSchedulingError;
								System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								retFlag = false;
							}
							else
							{
								warning.Append(Strings.StringProceed);
								string title = Strings.CaptionScheduleWarning;
								if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
								{
									retFlag = false;
								}
							}
						}
					}
					
					if (warnBreakMinimumStartRange && !breakType.IsMinimumStartFromShiftStartNull())
					{
						// With MinimumStartFromShiftStart 2 hours, a break placed 1 hour 30 into
						// the shift warns.
						if (retFlag == true && newStartDelta < breakType.MinimumStartFromShiftStart)
						{
							System.Text.StringBuilder warning = new StringBuilder(Strings.WarningStartTime);
							if (warningsAsErrors)
							{
								string title = Strings.CaptionSchedulingError;
								System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								retFlag = false;
							}
							else
							{
								warning.Append(Strings.StringProceed);
								string title = Strings.CaptionScheduleWarning;
								if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
								{
									retFlag = false;
								}
							}
						}
					}

					// With a fixed break type or no maximum set, the limit stays at
					// TimeSpan.MaxValue and the end check cannot fire. With a maximum end of 5
					// hours, a 45-minute break starting 4 hours 30 in ends at 5 hours 15 and
					// warns.
					TimeSpan tsMaximumEnd = TimeSpan.MaxValue;
					if (!breakType.IsFixed && !breakType.IsMaximumEndFromShiftStartNull())
						tsMaximumEnd = breakType.MaximumEndFromShiftStart;
					if (warnBreakMaximumEndRange)
					{
						if (retFlag == true && newStartDelta.Add(newDuration) > tsMaximumEnd)
						{
							System.Text.StringBuilder warning = new StringBuilder(Strings.warnEndTime);
							if (warningsAsErrors)
							{
								string title = Strings.CaptionSchedulingError;
								System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
								retFlag = false;
							}
							else
							{
								warning.Append(Strings.StringProceed);
								string title = Strings.CaptionScheduleWarning;
								if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
								{
									retFlag = false;
								}
							}
						}
					}
				}

				if (eventType == EventType.Job)
				{
					// Each required skill of the job type is checked against the employee's level.
					// A missing skill row or a lower level raises the warning once, and the loop
					// ends whatever the answer, so at most one dialog appears. A job type with no
					// skill rows raises nothing.
					DataRow[] drJobSkillTypes = SchedulingData.Instance.ConfigurationData.tblJobTypeSkillTypeRelation.Select("JobTypeID = '" + eventTypeID.ToString() + "'");
					if (warnJobSkillLevel && drJobSkillTypes.Length > 0)
					{
						Guid thisEmployeeID = parentShift.EmployeeID;
						foreach (tblJobTypeSkillTypeRelationRow jtr in drJobSkillTypes)
						{
							tblEmployeeSkillTypeRelationRow estrow = SchedulingData.Instance.ConfigurationData.tblEmployeeSkillTypeRelation.FindByEmployeeIDSkillTypeID(thisEmployeeID, jtr.SkillTypeID);
							if (estrow == null || estrow.EmployeeSkillLevel < jtr.SkillLevel)
							{
								System.Text.StringBuilder warning = new StringBuilder(Strings.WarningNoRequiredSkills);

								if (warningsAsErrors)
								{
									string title = Strings.CaptionSchedulingError;
									System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
									retFlag = false;
									break;
								}
								else
								{
									warning.Append(Strings.StringProceed);
									string title = Strings.CaptionScheduleWarning;
									if (System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show(messageBuilder.ToString() + warning.ToString(), title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2))
									{
										retFlag = false;
									}
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in verifyWarnings, an exception shows its text and stack trace and gives
				// false.
				retFlag = false;
				System.Windows.Forms.MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace );
			}
			
			return retFlag;
		}

		/// <summary>
		/// Joins business-hour rows into continuous ranges, walking them in the order given: when
		/// one row's end offset equals the next row's start, they merge. Rows of 8h-12h, 12h-17h
		/// and 32h-41h become 8h-17h and 32h-41h. Empty input gives an empty list.
		/// </summary>
		private static List<TimeRange> StoreBusinessHours(tblScheduleBusinessHoursRow[] businessHoursRows)
		{
			List<TimeRange> ocBusinessHours = new List<TimeRange>();
			if (businessHoursRows.Length > 0)
			{
				int i = 0;
				TimeRange iBusinessHour = new TimeRange(businessHoursRows[0].StartOffset, businessHoursRows[0].EndOffSet);
			
				for (; i < businessHoursRows.Length - 1; ++i)
				{
					if (businessHoursRows[i].EndOffSet == businessHoursRows[i + 1].StartOffset)
						iBusinessHour.EndTime = businessHoursRows[i + 1].EndOffSet;
					else
					{
						ocBusinessHours.Add(iBusinessHour);
						iBusinessHour = new TimeRange();
						iBusinessHour.StartTime = businessHoursRows[i + 1].StartOffset;
						iBusinessHour.EndTime = businessHoursRows[i + 1].EndOffSet;
					}
				}
				ocBusinessHours.Add(iBusinessHour);
			}
			return ocBusinessHours;
		}

		/// <summary>
		/// Returns true when the event does not fit inside a single merged business-hours range,
		/// and also when the schedule has no business-hours rows at all.
		/// </summary>
		private static bool isOutsideBusinessHours(DateTime dtStart, DateTime dtEnd, Guid guidSchedNameCode)
		{
			bool retVal = true;
			List<TimeRange> eventOverBusHour = new List<TimeRange>();

			tblScheduleBusinessHoursRow[] shifts = SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.Select("ScheduleID = '" + guidSchedNameCode.ToString() + "'") as tblScheduleBusinessHoursRow[];
			eventOverBusHour = StoreBusinessHours(shifts);

			if (eventOverBusHour.Count == 0)
				return retVal;
			
			// Each time maps to an offset from the start of a Sunday-based week: weekday times 24
			// hours plus time of day. Tuesday 09:30 becomes 2 x 24 + 9.5 = 57.5 hours.
			TimeSpan dtBusStart = new TimeSpan((int)dtStart.DayOfWeek * 24, 0, 0) + dtStart.TimeOfDay;
			TimeSpan dtBusEnd = new TimeSpan((int)dtEnd.DayOfWeek * 24, 0, 0) + dtEnd.TimeOfDay;

			// A normal event is inside when one range holds both its start and end offsets. When
			// the end offset is not after the start, the event wraps past the week's end, for
			// example Saturday 22:00 (166 hours) to Sunday 02:00 (2 hours). It then counts as
			// inside if its end is before the end of a first range starting at offset zero, or if
			// its start lies within a last range reaching 7 days.
			if (dtBusStart < dtBusEnd)
			{
				foreach (TimeRange busHour in eventOverBusHour)
				{
					if (dtBusStart >= busHour.StartTime && dtBusEnd <= busHour.EndTime)
					{
						retVal = false;
					}
				}
			}
			else	//overnight shift
			{	
				//if Business hours have 12am as the start date
				if (eventOverBusHour[0].StartTime.Days == 0)
					if (eventOverBusHour[0].StartTime.Hours == 0)
						if (eventOverBusHour[0].StartTime.Minutes == 0)
							if (dtBusEnd < eventOverBusHour[0].EndTime)
								retVal = false;
				//if Business hours have 12am as the end date
				if (eventOverBusHour[eventOverBusHour.Count - 1].EndTime.Days == 7)
					if (dtBusStart >= eventOverBusHour[eventOverBusHour.Count - 1].StartTime)
						retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Single-date form of HasHoliday.
		/// </summary>
		private static bool IsHoliday(DateTime day)
		{
			return (HasHoliday(new DateTime[] { day }));
		}

		/// <summary>
		/// True when any of the dates falls on an enabled holiday. For each date and each enabled
		/// holiday row, a recurrence is built and its occurrences are generated for that one day,
		/// and the first hit ends both loops. An empty array gives false.
		/// </summary>
		public static bool HasHoliday(DateTime[] dates)
		{
			bool bRet = false;

			foreach (DateTime holiday in dates)
			{
				foreach (tblHolidayRow hRow in SchedulingData.Instance.ConfigurationData.tblHoliday)
				{
					if (hRow.Enabled == true)
					{
						apRecurrence.DateArray dateArr = new apRecurrence.DateArray();
						apRecurrence.Recur r = RecurrenceManager.CreateRecurrenceObjectFromHolidayRow(hRow);
						r.GenerateOccurrences(holiday.Date, holiday.Date, dateArr);
						bRet = dateArr.Count > 0;
						if (bRet == true)
							break;
					}
				}
				if (bRet == true)
					break;
			}
			return bRet;
		}

		/// <summary>
		/// Returns the dates that fall on an enabled holiday, one entry per matching holiday, so a
		/// date matching two holidays appears twice. A holiday counts only when it yields exactly
		/// one occurrence for the day, and time parts are dropped.
		/// </summary>
		public static DateTime[] GetHolidays(DateTime[] dates)
		{
			tblHolidayRow[] hRows = SchedulingData.Instance.ConfigurationData.tblHoliday.Select("Enabled = true") as tblHolidayRow[];
			List<DateTime> dtArrRet = new List<DateTime>();
			foreach (DateTime holiday in dates)
			{
				foreach (tblHolidayRow hRow in hRows)
				{
					apRecurrence.DateArray dateArr = new apRecurrence.DateArray();
					apRecurrence.Recur r = RecurrenceManager.CreateRecurrenceObjectFromHolidayRow(hRow);
					r.GenerateOccurrences(holiday.Date, holiday.Date, dateArr);
					if (dateArr.Count == 1)
						dtArrRet.Add(dateArr[0].Date);
				}
			}
			return dtArrRet.ToArray();
		}

		/// <summary>
		/// True when the given holiday is enabled and recurs on day. The match compares full
		/// DateTime values, so day should carry no time part; the calls in this class pass .Date. A
		/// disabled holiday gives false.
		/// </summary>
		public static bool IsDateInThisHoliday(Guid holidayID, DateTime day)
		{
			bool bRet = false;
			apRecurrence.DateArray dateArr = new apRecurrence.DateArray();
			tblHolidayRow hRow = SchedulingData.Instance.ConfigurationData.tblHoliday.FindByHolidayID(holidayID);
			if (hRow.Enabled == true)
			{
				apRecurrence.Recur r = RecurrenceManager.CreateRecurrenceObjectFromHolidayRow(hRow);
				r.GenerateOccurrences(day.Date, day.Date, dateArr);
			}

			foreach (DateTime oneDay in dateArr)
			{
				if (day.Equals(oneDay))
				{
					bRet = true;
				}
				if (bRet == true)
					break;
			}
			return bRet;
		}

		/// <summary>
		///	This method is not being used.	Switching to WarnOutsideaccrual method. 
		/// </summary>
		private static ExceedsAnnualAccrualType validateExceedsAnnualAccrual(Guid employeeID, Guid timeoffTypeID, DateTime startDateTime, DateTime endDateTime)
		{
			int nWarningType = -1;
			tblEmployeeRow employee = SchedulingData .Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			tblEmployeeSchedulingProfileRow profile = SchedulingData.Instance.ConfigurationData .tblEmployeeSchedulingProfile.FindByEmployeeID(employeeID);
			tblTimeOffTypeRow timeOffTypeRow = SchedulingData .Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(timeoffTypeID);
			tblEmployeeTimeOffTypeRelationRow empTimeOffTypeRelRow = SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.FindByEmployeeIDTimeOffTypeID(employeeID, timeoffTypeID);
			DateTime anniversaryDate = AccrualData.GetEmployeeActiveDate(employeeID);
			if(!profile.IsHiredDateNull())
				anniversaryDate = profile.HiredDate;
			if (!profile.IsIsFixedCarryOverDateNull() && profile.IsFixedCarryOverDate)
			{
				DateTime annualCarryOver = profile.FixedCarryOverDate;
			}
			if (!timeOffTypeRow.IsIsFixedAnnualAmountAccruedNull() && timeOffTypeRow.IsFixedAnnualAmountAccrued)
			{
				if (!timeOffTypeRow.IsFixedAnnualAmountAccrualMethodNull())
				{
					AccrualMethod fixedAccrualInterval = timeOffTypeRow.FixedAnnualAmountAccrualMethod;
				}
			}
			if (!timeOffTypeRow.IsIsFixedCarryOverNull() && timeOffTypeRow.IsFixedCarryOver)
			{
				if (!timeOffTypeRow.IsFixedCarryOverAmountNull())
				{
					int fixedAnnualCarryOverAmountHours = Convert.ToInt32(timeOffTypeRow.FixedCarryOverAmount.TotalHours);
				}
			}
			else
			{
				int percentAnnualCarryOverAmountMinutes = Convert.ToInt32((timeOffTypeRow.IsPercentCarryOverAmountNull() ? 0 : timeOffTypeRow.PercentCarryOverAmount) * (timeOffTypeRow.IsFixedAnnualAmountNull() ? 0 : timeOffTypeRow.FixedAnnualAmount.TotalHours));
			}
				
			int maximumFixedAnnualHoursAllowed = Convert.ToInt32((timeOffTypeRow.IsFixedAnnualAmountNull()? 0 : timeOffTypeRow.FixedAnnualAmount.TotalHours));
			if (!timeOffTypeRow.IsWorkedHoursPercentAmountNull())
			{
				double workedHoursPercentAmount = timeOffTypeRow.WorkedHoursPercentAmount;
			}
			if ((!timeOffTypeRow.IsIsFixedAnnualAmountNull() && timeOffTypeRow.IsFixedAnnualAmount) || (!timeOffTypeRow.IsIsFixedAnnualAmountAccruedNull() && timeOffTypeRow.IsFixedAnnualAmountAccrued))
			{
				if (!empTimeOffTypeRelRow.IsFixedAnnualAccrualAmountOverrideNull())
				{
					int fixedAnnualAccrualAmountOverrideHours = Convert.ToInt32(empTimeOffTypeRelRow.FixedAnnualAccrualAmountOverride.TotalHours);
					return (ExceedsAnnualAccrualType)nWarningType;
				}
			}
			else if (!empTimeOffTypeRelRow.IsPercentAccrualAmountOverrideNull())
			{
				double percentAccrualAmountOverride = empTimeOffTypeRelRow.PercentAccrualAmountOverride;
			}
			return (ExceedsAnnualAccrualType)nWarningType;
		}

		/// <summary>
		/// Sums the configured Duration of every embedded break on the shift whose break type is
		/// marked unpaid; a null IsPaid counts as paid. The break type's Duration is used, not the
		/// embedded event's own times. An ID not found among the loaded shift events gives zero.
		/// </summary>
		private static TimeSpan getUnpaidHoursForShift(Guid recId)
		{
			TimeSpan tsRet = TimeSpan.Zero;
			tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(recId);
			if (shiftRow != null)
			{
				tblEmbeddedTimeEventRow[] embeddedRows = shiftRow.GettblEmbeddedTimeEventRows();
				if (embeddedRows != null)
				{
					foreach (tblEmbeddedTimeEventRow row in embeddedRows)
					{
						if (row.EventType == (byte)EventType.Break)
						{
							tblBreakTypeRow breakTypeRow = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(row.EventTypeID);
							if ((breakTypeRow != null) && ((breakTypeRow.IsIsPaidNull() == false) && breakTypeRow.IsPaid == false)) 
								tsRet = tsRet.Add(breakTypeRow.Duration);
						}
					}
				}				
			}
			return tsRet;
		}
	}
}
