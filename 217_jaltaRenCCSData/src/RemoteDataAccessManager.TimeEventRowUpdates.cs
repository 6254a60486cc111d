/*
 * Writes typed TimeEventData rows to SQL Server through stored procedures, and reads an employee's
 * time events back into typed tables. Each method opens its own connection from the shared
 * m_connectionString, gets a command from createSQLCommand, binds parameters by position and runs
 * the command. Update methods send the rows' current values and run the command directly. Delete
 * methods read the Original row version, so they accept rows already marked Deleted, and they run
 * through ExecuteNonQuery(cmd, 3). The two load methods pick a procedure based on whether a single
 * inactive schedule was requested, read several result sets in a fixed order, and return rows with
 * all changes accepted; LoadEmployeesShiftData also drops events already held in
 * SchedulingData.Instance.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using jaltaRen.Configuration;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
    public static partial class RemoteDataAccessManager
    {
        /// <summary>
        /// Sends one time-off event to its update procedure. The shared event columns come from
        /// primaryRow and only TimeOffTypeID comes from timeoffRow; nothing here checks that the
        /// two rows carry the same TimeEventID.
        /// </summary>
        public static void UpdateTimeoffTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryRow, TimeEventData.tblTimeOffTimeEventRow timeoffRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateTimeOffTimeEvent";

                    // Parameters are added in a fixed order and then set by index below, so
                    // inserting or reordering an Add shifts every later index and sends values to
                    // the wrong procedure parameter.
                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@RecurrenceExempted", SqlDbType.Bit);
                    cmd.Parameters.Add("@Notes", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@Locked", SqlDbType.Bit);

                    // TimeEventID, EmployeeID and both times are read without null checks, so the
                    // typed row throws on access if any of them holds DBNull.
                    cmd.Parameters[0].Value = primaryRow.TimeEventID;
                    cmd.Parameters[1].Value = primaryRow.EmployeeID;
                    cmd.Parameters[2].Value = primaryRow.StartDateTime;
                    cmd.Parameters[3].Value = primaryRow.EndDateTime;
                    cmd.Parameters[4].Value = timeoffRow.TimeOffTypeID;
                    // Optional columns go out as DBNull.Value when null. The (object) casts give
                    // both branches of the conditional one type, because a Guid or bool and DBNull
                    // have no common type otherwise.
                    cmd.Parameters[5].Value = primaryRow.IsRecurrenceIDNull() ? (object)DBNull.Value : (object)primaryRow.RecurrenceID;
                    cmd.Parameters[6].Value = primaryRow.IsRecurrenceExemptedNull() ? (object)DBNull.Value : (object)primaryRow.RecurrenceExempted;
                    // Notes is handled differently from the other optional columns: a null note is
                    // sent as an empty string, not DBNull, so @Notes never receives NULL from this
                    // method.
                    cmd.Parameters[7].Value = primaryRow.IsNotesNull() ? string.Empty : primaryRow.Notes;
                    cmd.Parameters[8].Value = primaryRow.IsLockedNull() ? (object)DBNull.Value : (object)primaryRow.Locked;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the time-off update but has no type column, so the indexes
        /// from RecurrenceID onward are one lower. The primary row alone supplies every value.
        /// </summary>
        public static void UpdateUnavailableTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateUnavailableTimeEvent";

                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@RecurrenceExempted", SqlDbType.Bit);
                    cmd.Parameters.Add("@Notes", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@Locked", SqlDbType.Bit);

                    cmd.Parameters[0].Value = primaryRow.TimeEventID;
                    cmd.Parameters[1].Value = primaryRow.EmployeeID;
                    cmd.Parameters[2].Value = primaryRow.StartDateTime;
                    cmd.Parameters[3].Value = primaryRow.EndDateTime;
                    cmd.Parameters[4].Value = primaryRow.IsRecurrenceIDNull() ? (object)DBNull.Value : (object)primaryRow.RecurrenceID;
                    cmd.Parameters[5].Value = primaryRow.IsRecurrenceExemptedNull() ? (object)DBNull.Value : (object)primaryRow.RecurrenceExempted;
                    cmd.Parameters[6].Value = primaryRow.IsNotesNull() ? string.Empty : primaryRow.Notes;
                    cmd.Parameters[7].Value = primaryRow.IsLockedNull() ? (object)DBNull.Value : (object)primaryRow.Locked;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Writes a break embedded in a shift. StartDelta and Duration are sent as BigInt tick
        /// counts next to ParentShiftID rather than as DateTime values.
        /// </summary>
        public static void UpdateBreakTimeEventRow(TimeEventData.tblEmbeddedTimeEventRow embeddedRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateBreakTimeEvent";

                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDelta", SqlDbType.BigInt);
                    cmd.Parameters.Add("@Duration", SqlDbType.BigInt);
                    cmd.Parameters.Add("@ParentShiftID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@BreakTypeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@Notes", SqlDbType.NVarChar);

                    cmd.Parameters[0].Value = embeddedRow.TimeEventID;
                    // Ticks are 100-nanosecond units, so a one-hour StartDelta goes out as
                    // 36,000,000,000 and a 15-minute Duration as 9,000,000,000. Ticks is already a
                    // long, so Convert.ToInt64 leaves the value unchanged.
                    cmd.Parameters[1].Value = Convert.ToInt64(embeddedRow.StartDelta.Ticks);
                    cmd.Parameters[2].Value = Convert.ToInt64(embeddedRow.Duration.Ticks);
                    cmd.Parameters[3].Value = embeddedRow.ParentShiftID;
                    // The row's generic EventTypeID fills @BreakTypeID here; the job update sends
                    // the same column as @JobTypeID.
                    cmd.Parameters[4].Value = embeddedRow.EventTypeID;
                    cmd.Parameters[5].Value = embeddedRow.IsNotesNull() ? string.Empty : embeddedRow.Notes;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Has the same shape as the break update, and only the procedure name and the type
        /// parameter's name differ. A change to the embedded-row columns therefore has to be made
        /// in both methods.
        /// </summary>
        public static void UpdateJobTimeEventRow(TimeEventData.tblEmbeddedTimeEventRow embeddedRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateJobTimeEvent";

                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDelta", SqlDbType.BigInt);
                    cmd.Parameters.Add("@Duration", SqlDbType.BigInt);
                    cmd.Parameters.Add("@ParentShiftID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@JobTypeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@Notes", SqlDbType.NVarChar);

                    cmd.Parameters[0].Value = embeddedRow.TimeEventID;
                    // Uses the same tick encoding as the break update, so a 90-minute value
                    // becomes 54,000,000,000.
                    cmd.Parameters[1].Value = Convert.ToInt64(embeddedRow.StartDelta.Ticks);
                    cmd.Parameters[2].Value = Convert.ToInt64(embeddedRow.Duration.Ticks);
                    cmd.Parameters[3].Value = embeddedRow.ParentShiftID;
                    cmd.Parameters[4].Value = embeddedRow.EventTypeID;
                    cmd.Parameters[5].Value = embeddedRow.IsNotesNull() ? string.Empty : embeddedRow.Notes;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Saves every recurrence setting in one call with 29 positional parameters. StartDate,
        /// StartTime, EndChoice, RecurrenceChoice and Duration are read directly and must be
        /// non-null. Every other setting is sent as DBNull when the row holds null, so the daily,
        /// weekly, monthly and yearly fields that a pattern does not use can stay empty.
        /// </summary>
        public static void UpdateRecurrenceRow(TimeEventData.tblRecurrenceRow recurrenceRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateRecurrence";

                    cmd.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    cmd.Parameters.Add("@StartTime", SqlDbType.BigInt);
                    cmd.Parameters.Add("@EndChoice", SqlDbType.Int);
                    cmd.Parameters.Add("@MaxOccurrences", SqlDbType.Int);
                    cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    cmd.Parameters.Add("@RecurrenceChoice", SqlDbType.Int);
                    cmd.Parameters.Add("@DailyChoice", SqlDbType.Int);
                    cmd.Parameters.Add("@DailyEveryNthDay", SqlDbType.Int);
                    cmd.Parameters.Add("@WeeklyEveryNthWeek", SqlDbType.Int);
                    // @DaysOfWeek is a TinyInt, so the value sent must fall between 0 and 255.
                    cmd.Parameters.Add("@DaysOfWeek", SqlDbType.TinyInt);
                    cmd.Parameters.Add("@MonthlyChoice", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyEveryNthMonth", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyDay", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyNthOccurrence", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyDayOfWeek", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyDayOccurrence", SqlDbType.Int);
                    cmd.Parameters.Add("@MonthlyWeekDayType", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyChoice", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyEveryNthYear", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyDayMonth", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyDay", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyDayOfWeekMonth", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyNthOccurrence", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyDayOfWeek", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyDayOccurrence", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyWeekDayMonth", SqlDbType.Int);
                    cmd.Parameters.Add("@YearlyWeekDayType", SqlDbType.Int);
                    cmd.Parameters.Add("@Duration", SqlDbType.BigInt);

                    // Indexes 0 to 28 must follow the Add order above one for one. The pattern is
                    // the same as in the other updates, but here there are far more slots to keep
                    // aligned.
                    cmd.Parameters[0].Value = recurrenceRow.RecurrenceID;
                    cmd.Parameters[1].Value = recurrenceRow.StartDate;
                    // StartTime and Duration are stored as BigInt tick counts, while StartDate
                    // stays a DateTime. For example, a 90-minute Duration is sent as
                    // 54,000,000,000.
                    cmd.Parameters[2].Value = recurrenceRow.StartTime.Ticks;
                    cmd.Parameters[3].Value = recurrenceRow.EndChoice;
                    cmd.Parameters[4].Value = recurrenceRow.IsMaxOccurrencesNull() ? (object)DBNull.Value : (object)recurrenceRow.MaxOccurrences;
                    cmd.Parameters[5].Value = recurrenceRow.IsEndDateNull() ? (object)DBNull.Value : (object)recurrenceRow.EndDate;
                    cmd.Parameters[6].Value = recurrenceRow.RecurrenceChoice;
                    cmd.Parameters[7].Value = recurrenceRow.IsDailyChoiceNull() ? (object)DBNull.Value : (object)recurrenceRow.DailyChoice;
                    cmd.Parameters[8].Value = recurrenceRow.IsDailyEveryNthDayNull() ? (object)DBNull.Value : (object)recurrenceRow.DailyEveryNthDay;
                    cmd.Parameters[9].Value = recurrenceRow.IsWeeklyEveryNthWeekNull() ? (object)DBNull.Value : (object)recurrenceRow.WeeklyEveryNthWeek;
                    cmd.Parameters[10].Value = recurrenceRow.IsDaysOfWeekNull() ? (object)DBNull.Value : (object)recurrenceRow.DaysOfWeek;
                    cmd.Parameters[11].Value = recurrenceRow.IsMonthlyChoiceNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyChoice;
                    cmd.Parameters[12].Value = recurrenceRow.IsMonthlyEveryNthMonthNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyEveryNthMonth;
                    cmd.Parameters[13].Value = recurrenceRow.IsMonthlyDayNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyDay;
                    cmd.Parameters[14].Value = recurrenceRow.IsMonthlyNthOccurrenceNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyNthOccurrence;
                    cmd.Parameters[15].Value = recurrenceRow.IsMonthlyDayOfWeekNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyDayOfWeek;
                    cmd.Parameters[16].Value = recurrenceRow.IsMonthlyDayOccurrenceNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyDayOccurrence;
                    cmd.Parameters[17].Value = recurrenceRow.IsMonthlyWeekDayTypeNull() ? (object)DBNull.Value : (object)recurrenceRow.MonthlyWeekDayType;
                    cmd.Parameters[18].Value = recurrenceRow.IsYearlyChoiceNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyChoice;
                    cmd.Parameters[19].Value = recurrenceRow.IsYearlyEveryNthYearNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyEveryNthYear;
                    cmd.Parameters[20].Value = recurrenceRow.IsYearlyDayMonthNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyDayMonth;
                    cmd.Parameters[21].Value = recurrenceRow.IsYearlyDayNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyDay;
                    cmd.Parameters[22].Value = recurrenceRow.IsYearlyDayOfWeekMonthNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyDayOfWeekMonth;
                    cmd.Parameters[23].Value = recurrenceRow.IsYearlyNthOccurrenceNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyNthOccurrence;
                    cmd.Parameters[24].Value = recurrenceRow.IsYearlyDayOfWeekNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyDayOfWeek;
                    cmd.Parameters[25].Value = recurrenceRow.IsYearlyDayOccurrenceNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyDayOccurrence;
                    cmd.Parameters[26].Value = recurrenceRow.IsYearlyWeekDayMonthNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyWeekDayMonth;
                    cmd.Parameters[27].Value = recurrenceRow.IsYearlyWeekDayTypeNull() ? (object)DBNull.Value : (object)recurrenceRow.YearlyWeekDayType;
                    cmd.Parameters[28].Value = recurrenceRow.Duration.Ticks;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Private helper that updates one forecast row with its current ScheduleID, start, end and
        /// count. It reads current values, unlike the deletes, so if ScheduleID or the times were
        /// edited, the procedure receives the edited values.
        /// </summary>
        static void UpdateForecastDataRow(TimeEventData.tblForecastDataRow forecastDataRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateForecastData";

                    cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@ForecastCount", SqlDbType.Int);

                    cmd.Parameters[0].Value = forecastDataRow.ScheduleID;
                    cmd.Parameters[1].Value = forecastDataRow.StartDateTime;
                    cmd.Parameters[2].Value = forecastDataRow.EndDateTime;
                    cmd.Parameters[3].Value = forecastDataRow.ForecastCount;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void DeletePrimaryTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow)
        {
            // Values are read from the Original version because reading the current values of a
            // row marked Deleted throws. This lets the overload run on rows the caller has deleted
            // in the DataSet but not yet in the database.
            Guid timeEventID = (Guid)primaryTimeEventRow["TimeEventID", DataRowVersion.Original];
            EventType eventType = (EventType)primaryTimeEventRow["EventType", DataRowVersion.Original];
            DeletePrimaryTimeEventRow(timeEventID, eventType);
        }

        public static void DeletePrimaryTimeEventRow(Guid timeEventID, EventType eventType)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters[0].Value = timeEventID;

                    if (eventType == EventType.Shift)
                    {
                        cmd.CommandText = "proc_CCS_DeleteShiftTimeEvent";
                    }
                    else if (eventType == EventType.Timeoff)
                    {
                        cmd.CommandText = "proc_CCS_DeleteTimeOffTimeEvent";
                    }
                    else if (eventType == EventType.Unavailable)
                    {
                        cmd.CommandText = "proc_CCS_DeleteUnavailableTimeEvent";
                    }

                    ExecuteNonQuery(cmd, 3);
                }
            }
        }

        /// <summary>
        /// Applies the same dispatch to events embedded in a shift, where Break and Job each have
        /// their own delete procedure. The ID and the type both come from the Original version, so
        /// a row already marked Deleted can be passed.
        /// </summary>
        public static void DeleteEmbeddedTimeEventRow(TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters[0].Value = (Guid)embeddedTimeEventRow["TimeEventID", DataRowVersion.Original];

                    if ((EventType)embeddedTimeEventRow["EventType", DataRowVersion.Original] == EventType.Break)
                    {
                        cmd.CommandText = "proc_CCS_DeleteBreakTimeEvent";
                    }
                    else if ((EventType)embeddedTimeEventRow["EventType", DataRowVersion.Original] == EventType.Job)
                    {
                        cmd.CommandText = "proc_CCS_DeleteJobTimeEvent";
                    }

                    ExecuteNonQuery(cmd, 3);
                }
            }
        }

        /// <summary>
        /// Private helper that deletes a recurrence by its Original RecurrenceID, the value it had
        /// when it was loaded or last accepted. As with the other deletes, this means a row already
        /// marked Deleted can be passed.
        /// </summary>
        static void DeleteRecurrenceRow(TimeEventData.tblRecurrenceRow tblRecurrenceRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters[0].Value = (Guid)tblRecurrenceRow["RecurrenceID", DataRowVersion.Original];
                    cmd.CommandText = "proc_CCS_DeleteRecurrence";

                    ExecuteNonQuery(cmd, 3);
                }
            }
        }

        /// <summary>
        /// Private helper that sends ScheduleID, StartDateTime and EndDateTime as the procedure's
        /// three parameters, all taken from the Original version. If the times were edited before
        /// deletion, the edited values do not reach the procedure.
        /// </summary>
        static void DeleteForecastDataRow(TimeEventData.tblForecastDataRow tblForecastDataRow)
        {
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime);

                    cmd.Parameters[0].Value = (Guid)tblForecastDataRow["ScheduleID", DataRowVersion.Original];
                    cmd.Parameters[1].Value = (DateTime)tblForecastDataRow["StartDateTime", DataRowVersion.Original];
                    cmd.Parameters[2].Value = (DateTime)tblForecastDataRow["EndDateTime", DataRowVersion.Original];
                    cmd.CommandText = "proc_CCS_DeleteForecastData";

                    ExecuteNonQuery(cmd, 3);
                }
            }
        }

        // This method loads all events for schedule(s) to process.
        public static DataTable[] LoadEmployeesShiftData(Guid employeeID, DateTime startDateTime, DateTime endDateTime, List<Guid> schedulesToLoad)
        {
            // workOnInactive is true only when exactly one schedule is requested and that schedule
            // is inactive in the loaded configuration. The first ID must exist in tblSchedule,
            // because the result of FindByScheduleID is dereferenced directly.
            bool workOnInactive = schedulesToLoad.Count == 1 && !SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(schedulesToLoad[0]).IsActive;

            StringBuilder allSchedulesToLoad = new StringBuilder();

            // Three new typed tables receive the procedure's three result sets. They are kept
            // separate from the SchedulingData tables so that rows already in memory can be
            // removed before the tables are returned.
            TimeEventData.tblPrimaryTimeEventDataTable primaryTable = new TimeEventData.tblPrimaryTimeEventDataTable();
            TimeEventData.tblShiftTimeEventDataTable shiftTable = new TimeEventData.tblShiftTimeEventDataTable();
            TimeEventData.tblEmbeddedTimeEventDataTable embeddedTable = new TimeEventData.tblEmbeddedTimeEventDataTable();

            if (!workOnInactive)
            {
                // Build the list of schedules that are currently loaded.
                //--------------------------------------------------------------------
                foreach (Guid scheduleID in schedulesToLoad)
                    allSchedulesToLoad.Append(scheduleID.ToString()).Append(",");
                // Removes the trailing comma, so IDs A and B produce "A,B," and then "A,B".
                // schedulesToLoad must hold at least one ID at this point, since an empty builder
                // would make the start index -1.
                allSchedulesToLoad.Remove(allSchedulesToLoad.Length - 1, 1);
                //--------------------------------------------------------------------
            }

            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    if (workOnInactive)
                        cmd.CommandText = "proc_CCS_GetEmployeesShiftTimeEvents_Inactive";
                    else
                        cmd.CommandText = "proc_CCS_GetEmployeesShiftTimeEvents";

                    cmd.CommandType = CommandType.StoredProcedure;
                    // Clears any parameters the command came with before adding the ones for the
                    // chosen procedure.
                    cmd.Parameters.Clear();

                    // The inactive procedure takes a single @ScheduleID, while the active one
                    // takes the comma list in a VarChar of 8000. That fits 216 IDs at 36
                    // characters plus a comma each, since 216 × 37 − 1 is 7,991.
                    if (workOnInactive)
                        cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = schedulesToLoad[0];
                    else
                        cmd.Parameters.Add("@SchedulesToLoad", SqlDbType.VarChar, 8000).Value = allSchedulesToLoad.ToString();

                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDateTime;
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDateTime;
                    cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        // DataTable.Load moves the reader to the next result set when it finishes.
                        // These three calls must therefore match the order in which the procedure
                        // returns the primary, shift and embedded rows.
                        primaryTable.Load(dataReader, LoadOption.PreserveChanges);
                        shiftTable.Load(dataReader, LoadOption.PreserveChanges);
                        embeddedTable.Load(dataReader, LoadOption.PreserveChanges);
                        dataReader.Close();
                    }
                }
            }

            // Check to see if an exact matching event is already loaded
            // before trying to add it to the data set. Adding a duplicate
            // will cause the dataset to bomb since TimeEventID is unique, and
            // the shift does not contain anything to tell the difference between
            // the records that are loaded and the records we get now.
            //--------------------------------------------------------------------
            foreach (TimeEventData.tblPrimaryTimeEventRow primaryRow in primaryTable.Rows)
            {
                // Looks up each fetched event in the shared SchedulingData.Instance.TimeEventData.
                // A hit means the event is already in memory, and the TimeEventID column there is
                // unique, so the event is removed from this result.
                TimeEventData.tblPrimaryTimeEventRow loadedPrimaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(primaryRow.TimeEventID);
                if (loadedPrimaryRow != null)
                {
                    // The shift's embedded rows are found by a filter on ParentShiftID, with the
                    // GUID quoted as a string literal, and are deleted first. The shift row and
                    // then the primary row are deleted after them.
                    foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedRow in
                        embeddedTable.Select("ParentShiftID = '" + primaryRow.TimeEventID.ToString() + "'"))
                        embeddedRow.Delete();

                    // FindByTimeEventID is dereferenced directly, so every primary row that is
                    // already loaded must have a matching row in shiftTable.
                    shiftTable.FindByTimeEventID(primaryRow.TimeEventID).Delete();
                    primaryRow.Delete();
                }
            }
            //--------------------------------------------------------------------
            primaryTable.AcceptChanges();
            // AcceptChanges on each table removes the rows marked Deleted above and leaves the
            // rest Unchanged. The returned tables thus hold only events not yet in memory, with no
            // pending changes.
            shiftTable.AcceptChanges();
            embeddedTable.AcceptChanges();

            // The array always holds the primary, shift and embedded tables in that order.
            return new DataTable[] { primaryTable, shiftTable, embeddedTable };
        }

        /// <summary>
        /// Builds a full TimeEventData for one employee across the requested schedules and date
        /// range. It records which schedules were loaded, then fills the recurrence, primary,
        /// shift, time-off, optionally shadow, and embedded tables from one procedure call. Unlike
        /// LoadEmployeesShiftData, it does not remove events already held in memory.
        /// </summary>
        public static TimeEventData LoadEmployeeScheduleData(Guid employeeID, DateTime startDateTime, DateTime endDateTime, List<Guid> schedulesToLoad)
        {
            TimeEventData dataSet = new TimeEventData();

            // True when exactly one schedule is requested and it is inactive;
            // then only the data for that one schedule is returned.
            //--------------------------------------------------------------
            bool workOnInactive = schedulesToLoad.Count == 1 &&
                !SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(schedulesToLoad[0]).IsActive;

            // Every requested ID is recorded in tblLoadedSchedule, including the single inactive
            // one. The rows are accepted at once so they do not stay in the Added state.
            foreach (Guid scheduleID in schedulesToLoad)
                dataSet.tblLoadedSchedule.AddtblLoadedScheduleRow(scheduleID);
            dataSet.tblLoadedSchedule.AcceptChanges();

            StringBuilder allSchedulesToLoad = new StringBuilder();

            if (!workOnInactive)
            {
                // Build the list of schedules that are currently loaded.
                //--------------------------------------------------------------------
                foreach (Guid scheduleID in schedulesToLoad)
                {
                    allSchedulesToLoad.Append(scheduleID.ToString()).Append(",");
                }
                // Performs the same trailing-comma trim as in LoadEmployeesShiftData, under the
                // same rule that at least one schedule ID is present.
                allSchedulesToLoad.Remove(allSchedulesToLoad.Length - 1, 1);
                //--------------------------------------------------------------------
            }

            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();

                using (SqlCommand cmd = createSQLCommand(conn))
                {
                    if (workOnInactive)
                        cmd.CommandText = "proc_CCS_GetEmployeeScheduleTimeEvents_Inactive";
                    else
                        cmd.CommandText = "proc_CCS_GetEmployeeScheduleTimeEvents";

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();

                    if (workOnInactive)
                        cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = schedulesToLoad[0];
                    else
                        cmd.Parameters.Add("@SchedulesToLoad", SqlDbType.VarChar, 8000).Value = allSchedulesToLoad.ToString();

                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDateTime;
                    // The procedure receives an end one day past endDateTime, whereas
                    // LoadEmployeesShiftData passes its end unchanged. An endDateTime at midnight
                    // therefore reaches to the following midnight.
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDateTime.AddDays(1);
                    cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        // The first four result sets fill these tables in this order, because
                        // DataSet.Load with table names maps result set n to tableNames[n].
                        string[] tableNames = { "tblRecurrence", "tblPrimaryTimeEvent", "tblShiftTimeEvent", "tblTimeOffTimeEvent" };
                        dataSet.Load(dataReader, LoadOption.PreserveChanges, tableNames);

                        // only load shadow break events on the current schedule.
                        //--------------------------------------------------------------------
                        if (!workOnInactive)
                        {
                            // When workOnInactive is true, no shadow set is read, so the next Load
                            // takes embedded rows from the result set right after the time-off
                            // rows. The inactive procedure's result sets must line up with that
                            // order.
                            dataSet.tblShadowTimeEvent.Load(dataReader, LoadOption.PreserveChanges);
                        }
                        //--------------------------------------------------------------------

                        dataSet.tblEmbeddedTimeEvent.Load(dataReader, LoadOption.PreserveChanges);
                        dataReader.Close();
                    }
                }
            }
            // AcceptChanges marks every loaded row Unchanged, so only edits made after this call
            // show as pending changes.
            dataSet.AcceptChanges();
            return dataSet;
        }
    }
}
