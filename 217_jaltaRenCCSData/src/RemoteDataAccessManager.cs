/*
 * Moves scheduling data between the in-memory TimeEventData and ConfigurationData sets and a SQL
 * Server database, using one shared connection string and command timeout for every command and
 * bulk copy it creates. Most bulk-copy methods flatten typed rows into a new DataTable whose
 * column order must match the destination table, often joining a type-specific row to its primary
 * time-event row through SchedulingData.Instance, and then open their own connection and write all
 * rows at once. Deletes and updates also open a new connection per call. An optional background
 * thread calls a test procedure about once a second and reports failures through the
 * CCS_SQLConnectionException event. DBConnectionString must be set before any database method is
 * called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Threading;
using jaltaRen.CCS.Common;
using System.Data;

namespace jaltaRen.CCS.Data
{
    public static partial class RemoteDataAccessManager
    {
        #region Constants
        public const int c_MaxTabuIterationWithoutBenefit = 100;
        public const int c_MaxTolerablePenalty = 10000000;
        /// <summary>
        /// Holds the opening words of the SQL Server error text for an INSERT rejected by a foreign
        /// key, so an exception message can be compared against it.
        /// </summary>
        private const string c_fkeyConstraintString = "The INSERT statement conflicted with the FOREIGN KEY constraint";

        #endregion
        #region DataMembers
        /// <summary>
        /// Shared by every connection and bulk copy in the class; Initialized reports whether it
        /// has been set, and nothing here checks that it is a valid connection string.
        /// </summary>
        private static string m_connectionString;
        /// <summary>
        /// Guards the TestSQLConnectionIntermittently setter so two callers cannot both find no
        /// thread and each spawn one.
        /// </summary>
        private static readonly object m_testConnectionLock = new object();
        #endregion DataMembers

        #region API - SqlCommand Creation
        /// <summary>
        /// Same as the two-argument overload with empty text; callers set CommandType and
        /// CommandText afterwards, as TestSQLConnection and bulkDeleteTimeEvents do.
        /// </summary>
        internal static SqlCommand createSQLCommand(SqlConnection sqlConnection)
        {
            return createSQLCommand(string.Empty, sqlConnection);
        }
        /// <summary>
        /// The command belongs to the given connection, which the caller must open and dispose;
        /// CommandTimeout comes from the shared setting, where 0 means no limit and a negative
        /// value makes the setter throw ArgumentException.
        /// </summary>
        internal static SqlCommand createSQLCommand(string commandText, SqlConnection sqlConnection)
        {
            SqlCommand sqlCommand = sqlConnection.CreateCommand();
            sqlCommand.CommandText = commandText;
            sqlCommand.CommandTimeout = m_commandTimeOutSeconds;
            return sqlCommand;
        }
        /// <summary>
        /// This overload gives the SqlBulkCopy its own connection built from the shared connection
        /// string, which it opens and closes itself, so it shares no connection with the caller.
        /// </summary>
        internal static SqlBulkCopy getNewSQLBulkCopy(SqlBulkCopyOptions copyOptions)
        {
            return new SqlBulkCopy(m_connectionString, copyOptions) { BulkCopyTimeout = m_commandTimeOutSeconds };
        }
        /// <summary>
        /// This overload uses a caller-owned connection, which must already be open before
        /// WriteToServer; every bulk-copy method below opens it first.
        /// </summary>
        internal static SqlBulkCopy getNewSQLBulkCopy(SqlConnection sqlConnection)
        {
            return new SqlBulkCopy(sqlConnection) { BulkCopyTimeout = m_commandTimeOutSeconds };
        }
        #endregion API - SqlCommand Creation

        #region SQL Connection Tools
        /// <summary>
        /// Sets the flag before Start so the loop's first pass already tests. IsBackground lets the
        /// process exit while this endless loop is still running. It is called only from the
        /// property setter under m_testConnectionLock, so at most one thread is created.
        /// </summary>
        private static void spawnConnectionTestThread()
        {
            m_testConnectionIntermittently = true;
            m_testConnectionThread = new Thread(new ThreadStart(connectionTestThreadMethod));
            m_testConnectionThread.IsBackground = true;
            m_testConnectionThread.Name = "SQL connection test Thread";
            m_testConnectionThread.Start();
        }
        /// <summary>
        /// Never returns: about once a second, plus however long a test takes, it checks the flag
        /// and, if it is set, runs one connection test. Clearing the flag stops the tests but not
        /// the thread, which keeps waking to check again.
        /// </summary>
        private static void connectionTestThreadMethod()
        {
            while (true)
            {
                lock ((object)m_testConnectionIntermittently)
                {
                    if (m_testConnectionIntermittently)
                    {
                        // Runs on this background thread, so any CCS_SQLConnectionException
                        // handler is also invoked on it, not on the thread that set the property.
                        TestSQLConnection();
                    }
                }
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Opens a new connection and runs the proc_CCS_TestSqlConnection stored procedure. Any
        /// exception, whether from opening the connection or from the procedure, is caught and
        /// passed to CCS_SQLConnectionException instead of being thrown, so callers learn of a
        /// failure only through that event.
        /// </summary>
        public static void TestSQLConnection()
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(m_connectionString))
                {
                    cnn.Open();
                    using (SqlCommand cmd = createSQLCommand(cnn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "proc_CCS_TestSqlConnection";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                OnCCS_SQLConnectionException(ex);
            }
        }
        /// <summary>
        /// True once DBConnectionString holds any non-empty text; a whitespace-only string also
        /// counts, since only null and empty are checked.
        /// </summary>
        public static bool Initialized
        {
            get { return m_connectionString != null && m_connectionString != string.Empty; }

        }
        #endregion
        #region Properties
        /// <summary>
        /// Read by each SqlCommand and SqlBulkCopy when it is created, so a change affects only
        /// objects made afterwards.
        /// </summary>
        public static int CommandTimeoutSeconds
        {
            get { return m_commandTimeOutSeconds; }
            set { m_commandTimeOutSeconds = value; }
        }

        /// <summary>
        /// A change affects only connections opened afterwards; the test thread uses the new value
        /// on its next pass.
        /// </summary>
        public static string DBConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        /// <summary>
        /// Setting it to true the first time starts the test thread, and later sets only flip the
        /// flag. For example, true, then false, then true again leaves one thread, which skips its
        /// tests while the flag is false.
        /// </summary>
        public static bool TestSQLConnectionIntermittently
        {
            get { return m_testConnectionIntermittently; }
            set
            {
                lock (m_testConnectionLock)
                {
                    m_testConnectionIntermittently = value;
                    if (m_testConnectionThread == null)
                    {
                        if (value)
                        {
                            spawnConnectionTestThread();
                        }
                    }
                }
            }
        }

        public static Guid LoggedInEmployeeID
        {
            get { return m_loggedInEmployeeID; }
            set { m_loggedInEmployeeID = value; }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// Handlers receive the exception raised while testing the connection.
        /// </summary>
        public delegate void CCS_SQLConnectionExceptionHandler(Exception ex);
        public static event CCS_SQLConnectionExceptionHandler CCS_SQLConnectionException;

        /// <summary>
        /// Raises CCS_SQLConnectionException on the calling thread; with no subscribers the
        /// exception is dropped.
        /// </summary>
        private static void OnCCS_SQLConnectionException(Exception ex)
        {
            if (CCS_SQLConnectionException != null)
                CCS_SQLConnectionException(ex);
        }
        #endregion Events

        #region Bulk Copy Methods
        /// <summary>
        /// Writes primary time-event rows straight to tblCCS_UnavailableTimeEvent. The explicit
        /// mappings send source columns 0–3 and 5–8 to destination columns 0–7, so source column 4
        /// is never copied; a change to either column order must update these pairs.
        /// </summary>
        public static void bulkCopyUnavailable(TimeEventData.tblPrimaryTimeEventRow[] pRows)
        {
            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_UnavailableTimeEvent";
                    bulkCopy.ColumnMappings.Add(0, 0);
                    bulkCopy.ColumnMappings.Add(1, 1);
                    bulkCopy.ColumnMappings.Add(2, 2);
                    bulkCopy.ColumnMappings.Add(3, 3);
                    bulkCopy.ColumnMappings.Add(5, 4);
                    bulkCopy.ColumnMappings.Add(6, 5);
                    bulkCopy.ColumnMappings.Add(7, 6);
                    bulkCopy.ColumnMappings.Add(8, 7);

                    // Copies every row in the array; the rows' RowState is not changed here.
                    bulkCopy.WriteToServer(pRows);
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds each shift row as an 11-column row joined to its primary time-event row, looked
        /// up by TimeEventID in SchedulingData.Instance. Every shift row must have a matching
        /// primary row; if one is missing, primaryRow is null and building the values throws before
        /// anything is written.
        /// </summary>
        public static void bulkCopyShift(TimeEventData.tblShiftTimeEventRow[] shiftTimeEventRows)
        {
            // Without ColumnMappings, SqlBulkCopy matches columns by position, so this column
            // order, not the names, must match tblCCS_ShiftTimeEvent; the DataTable's own name
            // plays no part.
            DataTable shiftTimeEventTable = new DataTable("tblCCS_ShiftTimeEvent");
            shiftTimeEventTable.Columns.Add("TimeEventID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("EmployeeID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("ScheduleID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("StartDateTime", typeof(DateTime));
            shiftTimeEventTable.Columns.Add("EndDateTime", typeof(DateTime));
            shiftTimeEventTable.Columns.Add("ShiftTypeID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("RecurrenceID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("RecurrenceExempted", typeof(bool));
            shiftTimeEventTable.Columns.Add("Notes", typeof(string));
            shiftTimeEventTable.Columns.Add("Locked", typeof(bool));
            shiftTimeEventTable.Columns.Add("BidStatus", typeof(short));

            // dataRows is sized to the input, so each input row fills one slot and an empty input
            // still opens a connection but sends zero rows.
            DataRow[] dataRows = new DataRow[shiftTimeEventRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblShiftTimeEventRow row in shiftTimeEventRows)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(row.TimeEventID);
                // Null RecurrenceID and RecurrenceExempted become database NULL, but null Notes
                // become an empty string and null Locked becomes false, so those two columns never
                // receive NULL from here.
                object[] values = new object[11] {row.TimeEventID, primaryRow.EmployeeID, row.ScheduleID, primaryRow.StartDateTime, 
                 primaryRow.EndDateTime, row.ShiftTypeID, primaryRow.IsRecurrenceIDNull()?DBNull.Value:(object)primaryRow.RecurrenceID, 
                 primaryRow.IsRecurrenceExemptedNull()?DBNull.Value:(object)primaryRow.RecurrenceExempted,
                 primaryRow.IsNotesNull()?string.Empty:(object)primaryRow.Notes,
                 !primaryRow.IsLockedNull() && primaryRow.Locked, row.BidStatus};
                // Rows.Add converts each value to its column type, so a value that cannot be
                // converted throws here rather than at the server.
                DataRow workRow = shiftTimeEventTable.Rows.Add(values);
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_ShiftTimeEvent";
                    // Writes the rows built above, not the input rows; the scratch table is
                    // discarded when the method returns.
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }
        /// <summary>
        /// Mirrors the overload above but starts from primary rows, finding each one's shift row in
        /// tblShiftTimeEvent by TimeEventID; a missing shift row leaves row null, so building its
        /// values throws. The column layout and null handling are the same, so a change to one
        /// overload belongs in both.
        /// </summary>
        public static void bulkCopyShift(TimeEventData.tblPrimaryTimeEventRow[] primaryTimeEventRows)
        {
            DataTable shiftTimeEventTable = new DataTable("tblCCS_ShiftTimeEvent");
            shiftTimeEventTable.Columns.Add("TimeEventID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("EmployeeID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("ScheduleID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("StartDateTime", typeof(DateTime));
            shiftTimeEventTable.Columns.Add("EndDateTime", typeof(DateTime));
            shiftTimeEventTable.Columns.Add("ShiftTypeID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("RecurrenceID", typeof(Guid));
            shiftTimeEventTable.Columns.Add("RecurrenceExempted", typeof(bool));
            shiftTimeEventTable.Columns.Add("Notes", typeof(string));
            shiftTimeEventTable.Columns.Add("Locked", typeof(bool));
            shiftTimeEventTable.Columns.Add("BidStatus", typeof(short));

            DataRow[] dataRows = new DataRow[primaryTimeEventRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblPrimaryTimeEventRow primaryRow in primaryTimeEventRows)
            {
                TimeEventData.tblShiftTimeEventRow row = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryRow.TimeEventID);
                object[] values = new object[11] {row.TimeEventID, primaryRow.EmployeeID, row.ScheduleID, primaryRow.StartDateTime, 
                 primaryRow.EndDateTime, row.ShiftTypeID, primaryRow.IsRecurrenceIDNull()?DBNull.Value:(object)primaryRow.RecurrenceID,
                 primaryRow.IsRecurrenceExemptedNull() ? DBNull.Value : (object)primaryRow.RecurrenceExempted,
                 primaryRow.IsNotesNull() ? string.Empty :(object)primaryRow.Notes, 
                 !primaryRow.IsLockedNull() && primaryRow.Locked, row.BidStatus};
                DataRow workRow = shiftTimeEventTable.Rows.Add(values);
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_ShiftTimeEvent";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Same pattern for time off, with 9 columns and no ScheduleID or BidStatus. Each time-off
        /// row is joined to its primary row by TimeEventID, and the columns must stay in
        /// tblCCS_TimeOffTimeEvent's order because they are mapped by position.
        /// </summary>
        public static void bulkCopyTimeoff(TimeEventData.tblTimeOffTimeEventRow[] timeoffTimeEventRows)
        {
            DataTable timeoffTimeEventTable = new DataTable("tblCCS_TimeOffTimeEvent");
            timeoffTimeEventTable.Columns.Add("TimeEventID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("EmployeeID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("StartDateTime", typeof(DateTime));
            timeoffTimeEventTable.Columns.Add("EndDateTime", typeof(DateTime));
            timeoffTimeEventTable.Columns.Add("TimeOffTypeID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("RecurrenceID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("RecurrenceExempted", typeof(bool));
            timeoffTimeEventTable.Columns.Add("Notes", typeof(string));
            timeoffTimeEventTable.Columns.Add("Locked", typeof(bool));

            DataRow[] dataRows = new DataRow[timeoffTimeEventRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblTimeOffTimeEventRow row in timeoffTimeEventRows)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(row.TimeEventID);
                // Same null rules as the shift copies: Notes fall back to an empty string and
                // Locked to false, while the recurrence fields pass NULL.
                object[] values = new object[9] {row.TimeEventID, primaryRow.EmployeeID, primaryRow.StartDateTime, 
                 primaryRow.EndDateTime, row.TimeOffTypeID, primaryRow.IsRecurrenceIDNull()?DBNull.Value:(object)primaryRow.RecurrenceID,
                 primaryRow.IsRecurrenceExemptedNull() ? DBNull.Value : (object)primaryRow.RecurrenceExempted,
                 primaryRow.IsNotesNull() ? string.Empty : (object)primaryRow.Notes, 
                 !primaryRow.IsLockedNull() && primaryRow.Locked};
                DataRow workRow = timeoffTimeEventTable.Rows.Add(values);
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_TimeOffTimeEvent";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Starts from primary rows and looks up each one's time-off row; as with the primary-row
        /// shift overload, a primary row with no time-off row makes the build throw before any data
        /// is sent.
        /// </summary>
        public static void bulkCopyTimeoff(TimeEventData.tblPrimaryTimeEventRow[] primaryTimeEventRows)
        {
            DataTable timeoffTimeEventTable = new DataTable("tblCCS_TimeOffTimeEvent");
            timeoffTimeEventTable.Columns.Add("TimeEventID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("EmployeeID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("StartDateTime", typeof(DateTime));
            timeoffTimeEventTable.Columns.Add("EndDateTime", typeof(DateTime));
            timeoffTimeEventTable.Columns.Add("TimeOffTypeID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("RecurrenceID", typeof(Guid));
            timeoffTimeEventTable.Columns.Add("RecurrenceExempted", typeof(bool));
            timeoffTimeEventTable.Columns.Add("Notes", typeof(string));
            timeoffTimeEventTable.Columns.Add("Locked", typeof(bool));

            DataRow[] dataRows = new DataRow[primaryTimeEventRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblPrimaryTimeEventRow primaryRow in primaryTimeEventRows)
            {
                TimeEventData.tblTimeOffTimeEventRow row = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.FindByTimeEventID(primaryRow.TimeEventID);
                object[] values = new object[9] {row.TimeEventID, primaryRow.EmployeeID, primaryRow.StartDateTime, 
                 primaryRow.EndDateTime, row.TimeOffTypeID, primaryRow.IsRecurrenceIDNull()?DBNull.Value:(object)primaryRow.RecurrenceID,
                 primaryRow.IsRecurrenceExemptedNull() ? DBNull.Value : (object)primaryRow.RecurrenceExempted,
                 primaryRow.IsNotesNull() ? string.Empty :(object)primaryRow.Notes, 
                 !primaryRow.IsLockedNull() && primaryRow.Locked};
                DataRow workRow = timeoffTimeEventTable.Rows.Add(values);
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_TimeOffTimeEvent";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Copies break or job rows, which need no primary-row join. The input must hold at least
        /// one row, because only the first row's EventType picks the destination table, so every
        /// row in one call must share that type.
        /// </summary>
        public static void bulkCopyEmbedded(TimeEventData.tblEmbeddedTimeEventRow[] embeddedTimeEventRows)
        {
            DataTable embeddedTimeEventTable = new DataTable("tblCCS_TimeOffTimeEvent");
            embeddedTimeEventTable.Columns.Add("TimeEventID", typeof(Guid));
            embeddedTimeEventTable.Columns.Add("StartDelta", typeof(long));
            embeddedTimeEventTable.Columns.Add("Duration", typeof(long));
            embeddedTimeEventTable.Columns.Add("ParentShiftID", typeof(Guid));
            embeddedTimeEventTable.Columns.Add("EventTypeID", typeof(Guid));
            embeddedTimeEventTable.Columns.Add("Notes", typeof(string));

            DataRow[] dataRows = new DataRow[embeddedTimeEventRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblEmbeddedTimeEventRow row in embeddedTimeEventRows)
            {
                // StartDelta and Duration are written as tick counts in 100-nanosecond units, so
                // 30 minutes becomes 18,000,000,000.
                object[] values = new object[6] {row.TimeEventID, row.StartDelta.Ticks, 
                 row.Duration.Ticks, row.ParentShiftID, row.EventTypeID,
                 row.IsNotesNull() ? string.Empty : row.Notes};
                DataRow workRow = embeddedTimeEventTable.Rows.Add(values);
                // Accepting and then reassigning column 0 leaves the row marked Modified rather
                // than Added; WriteToServer with a row array sends it either way.
                workRow.AcceptChanges();
                workRow[0] = workRow[0];
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    // Only the first row is inspected, so mixed-type input is all written to the
                    // table that the first row selects.
                    if (embeddedTimeEventRows[0].EventType == (int)jaltaRen.CCS.Common.EventType.Break)
                        bulkCopy.DestinationTableName = "tblCCS_BreakTimeEvent";
                    else if (embeddedTimeEventRows[0].EventType == (int)jaltaRen.CCS.Common.EventType.Job)
                        bulkCopy.DestinationTableName = "tblCCS_JobTimeEvent";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }
        /// <summary>
        /// Copies only the rows of ConfigurationData.tblScheduleEmployeeRelation in the Added
        /// state, then accepts all changes on that table so those rows become Unchanged and are not
        /// sent again by the next call. If WriteToServer throws, AcceptChanges is skipped and the
        /// rows stay Added. AcceptChanges also commits any Modified or Deleted rows in the table,
        /// which this method never sends.
        /// </summary>
        public static void bulkCopyScheduleEmployeeRelation()
        {
            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_ScheduleEmployeeRelation";
                    bulkCopy.WriteToServer(SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation, DataRowState.Added);
                    SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Flattens recurrence rows into 29 positional columns for tblCCS_Recurrence. StartTime and
        /// Duration are sent as ticks, each optional pattern field becomes NULL when unset, and the
        /// column order must match the table because no mappings are given.
        /// </summary>
        public static void bulkCopyRecurrence(TimeEventData.tblRecurrenceRow[] recurrenceRows)
        {
            DataTable recurrenceTable = new DataTable("tblCCS_TimeOffTimeEvent");
            recurrenceTable.Columns.Add("RecurrenceID", typeof(Guid));
            recurrenceTable.Columns.Add("StartDate", typeof(DateTime));
            recurrenceTable.Columns.Add("StartTime", typeof(long));
            recurrenceTable.Columns.Add("EndChoice", typeof(int));
            recurrenceTable.Columns.Add("MaxOccurrences", typeof(int));
            recurrenceTable.Columns.Add("EndDate", typeof(DateTime));
            recurrenceTable.Columns.Add("RecurrenceChoice", typeof(int));
            recurrenceTable.Columns.Add("DailyChoice", typeof(int));
            recurrenceTable.Columns.Add("DailyEveryNthDay", typeof(int));
            recurrenceTable.Columns.Add("WeeklyEveryNthWeek", typeof(int));
            recurrenceTable.Columns.Add("DaysOfWeek", typeof(byte));
            recurrenceTable.Columns.Add("MonthlyChoice", typeof(int));
            recurrenceTable.Columns.Add("MonthlyEveryNthMonth", typeof(int));
            recurrenceTable.Columns.Add("MonthlyDay", typeof(int));
            recurrenceTable.Columns.Add("MonthlyNthOccurrence", typeof(int));
            recurrenceTable.Columns.Add("MonthlyDayOfWeek", typeof(int));
            recurrenceTable.Columns.Add("MonthlyDayOccurrence", typeof(int));
            recurrenceTable.Columns.Add("MonthlyWeekDayType", typeof(int));
            recurrenceTable.Columns.Add("YearlyChoice", typeof(int));
            recurrenceTable.Columns.Add("YearlyEveryNthYear", typeof(int));
            recurrenceTable.Columns.Add("YearlyDayMonth", typeof(int));
            recurrenceTable.Columns.Add("YearlyDay", typeof(int));
            recurrenceTable.Columns.Add("YearlyDayOfWeekMonth", typeof(int));
            recurrenceTable.Columns.Add("YearlyNthOccurrence", typeof(int));
            recurrenceTable.Columns.Add("YearlyDayOfWeek", typeof(int));
            recurrenceTable.Columns.Add("YearlyDayOccurrence", typeof(int));
            recurrenceTable.Columns.Add("YearlyWeekDayMonth", typeof(int));
            recurrenceTable.Columns.Add("YearlyWeekDayType", typeof(int));
            recurrenceTable.Columns.Add("Duration", typeof(long));

            DataRow[] dataRows = new DataRow[recurrenceRows.Length];
            int idx = 0;
            foreach (TimeEventData.tblRecurrenceRow row in recurrenceRows)
            {
                // The array length must equal the 29 columns above and its entries run in the same
                // order, so a new field must be added at the matching position in both lists.
                object[] values = new object[29] {row.RecurrenceID, row.StartDate, row.StartTime.Ticks,
                   row.EndChoice, row.IsMaxOccurrencesNull()?DBNull.Value:(object)row.MaxOccurrences, 
                   row.IsEndDateNull()?DBNull.Value:(object)row.EndDate, row.RecurrenceChoice, 
                   row.IsDailyChoiceNull()?DBNull.Value:(object)row.DailyChoice,
                   row.IsDailyEveryNthDayNull()?DBNull.Value:(object)row.DailyEveryNthDay,
                   row.IsWeeklyEveryNthWeekNull()?DBNull.Value:(object)row.WeeklyEveryNthWeek,
                   row.IsDaysOfWeekNull()?DBNull.Value:(object)row.DaysOfWeek,
                   row.IsMonthlyChoiceNull()?DBNull.Value:(object)row.MonthlyChoice,
                   row.IsMonthlyEveryNthMonthNull()?DBNull.Value:(object)row.MonthlyEveryNthMonth,
                   row.IsMonthlyDayNull()?DBNull.Value:(object)row.MonthlyDay,
                   row.IsMonthlyNthOccurrenceNull()?DBNull.Value:(object)row.MonthlyNthOccurrence,
                   row.IsMonthlyDayOfWeekNull()?DBNull.Value:(object)row.MonthlyDayOfWeek,
                   row.IsMonthlyDayOccurrenceNull()?DBNull.Value:(object)row.MonthlyDayOccurrence,
                   row.IsMonthlyWeekDayTypeNull()?DBNull.Value:(object)row.MonthlyWeekDayType,
                   row.IsYearlyChoiceNull()?DBNull.Value:(object)row.YearlyChoice,
                   row.IsYearlyEveryNthYearNull()?DBNull.Value:(object)row.YearlyEveryNthYear,
                   row.IsYearlyDayMonthNull()?DBNull.Value:(object)row.YearlyDayMonth,
                   row.IsYearlyDayNull()?DBNull.Value:(object)row.YearlyDay,
                   row.IsYearlyDayOfWeekMonthNull()?DBNull.Value:(object)row.YearlyDayOfWeekMonth,
                   row.IsYearlyNthOccurrenceNull()?DBNull.Value:(object)row.YearlyNthOccurrence,
                   row.IsYearlyDayOfWeekNull()?DBNull.Value:(object)row.YearlyDayOfWeek,
                   row.IsYearlyDayOccurrenceNull()?DBNull.Value:(object)row.YearlyDayOccurrence,
                   row.IsYearlyWeekDayMonthNull()?DBNull.Value:(object)row.YearlyWeekDayMonth,
                   row.IsYearlyWeekDayTypeNull()?DBNull.Value:(object)row.YearlyWeekDayType,
                   row.Duration.Ticks};
                DataRow workRow = recurrenceTable.Rows.Add(values);
                dataRows[idx++] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_Recurrence";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Copies forecast rows into tblCCS_ForecastData as four columns, with each field copied as
        /// is and each row keeping its input index in dataRows.
        /// </summary>
        private static void bulkCopyForecastData(TimeEventData.tblForecastDataRow[] forecastDataRows)
        {
            DataTable forecastDataTable = new DataTable("tblCCS_ForecastData");
            forecastDataTable.Columns.Add("ScheduleID", typeof(Guid));
            forecastDataTable.Columns.Add("StartDateTime", typeof(DateTime));
            forecastDataTable.Columns.Add("EndDateTime", typeof(DateTime));
            forecastDataTable.Columns.Add("ForecastCount", typeof(int));

            DataRow[] dataRows = new DataRow[forecastDataRows.Length];
            for (int idx = 0; idx < forecastDataRows.Length; idx++)
            {
                TimeEventData.tblForecastDataRow row = forecastDataRows[idx];
                object[] values = new object[4] {row.ScheduleID, row.StartDateTime, row.EndDateTime, row.ForecastCount};
                DataRow workRow = forecastDataTable.Rows.Add(values);
                dataRows[idx] = workRow;
            }

            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(cnn))
                {
                    bulkCopy.DestinationTableName = "tblCCS_ForecastData";
                    bulkCopy.WriteToServer(dataRows);
                    bulkCopy.Close();
                }
            }
        }
        #endregion Bulk Copy Methods

        #region Bulk SQL Delete Methods
        /// <summary>
        /// Each delete wrapper returns at once for an empty array, so no connection is opened;
        /// otherwise it passes the IDs with its event type to bulkDeleteTimeEvents.
        /// </summary>
        internal static void BulkDeleteShifts(Guid[] timeEventIDs)
        {
            if (timeEventIDs.Length == 0)
                return;
            bulkDeleteTimeEvents(timeEventIDs, EventType.Shift);
        }
        internal static void BulkDeleteTimeoffs(Guid[] timeEventIDs)
        {
            if (timeEventIDs.Length == 0)
                return;
            bulkDeleteTimeEvents(timeEventIDs, EventType.Timeoff);
        }

        internal static void BulkDeleteUnavailables(Guid[] timeEventIDs)
        {
            if (timeEventIDs.Length == 0)
                return;
            bulkDeleteTimeEvents(timeEventIDs, EventType.Unavailable);
        }
        internal static void BulkDeleteBreaks(Guid[] timeEventIDs)
        {
            if (timeEventIDs.Length == 0)
                return;
            bulkDeleteTimeEvents(timeEventIDs, EventType.Break);
        }
        internal static void BulkDeleteJobs(Guid[] timeEventIDs)
        {
            if (timeEventIDs.Length == 0)
                return;
            bulkDeleteTimeEvents(timeEventIDs, EventType.Job);
        }
        /// <summary>
        /// Deletes all listed IDs from the table for the given event type in one statement on one
        /// new connection; only Shift, Timeoff, Unavailable, Break and Job are mapped to tables.
        /// </summary>
        private static void bulkDeleteTimeEvents(Guid[] timeEventIDs, EventType eventType)
        {
            if (timeEventIDs.Length == 0)
                return;
            string tableName = string.Empty;
            if (eventType == jaltaRen.CCS.Common.EventType.Shift)
                tableName = "tblCCS_ShiftTimeEvent";
            else if (eventType == jaltaRen.CCS.Common.EventType.Timeoff)
                tableName = "tblCCS_TimeOffTimeEvent";
            else if (eventType == jaltaRen.CCS.Common.EventType.Unavailable)
                tableName = "tblCCS_UnavailableTimeEvent";
            else if (eventType == jaltaRen.CCS.Common.EventType.Break)
                tableName = "tblCCS_BreakTimeEvent";
            else if (eventType == jaltaRen.CCS.Common.EventType.Job)
                tableName = "tblCCS_JobTimeEvent";
            // Builds one statement with an OR per ID: IDs g1 and g2 with Shift give DELETE FROM
            // tblCCS_ShiftTimeEvent WHERE TimeEventID = 'g1' OR TimeEventID = 'g2'. The
            // statement's length grows with the number of IDs.
            StringBuilder builder = new StringBuilder("DELETE FROM ");
            // The first ID is written without OR, which is why the empty check above is needed:
            // timeEventIDs[0] would throw on an empty array.
            builder.Append(tableName).Append(" WHERE TimeEventID = '").Append(timeEventIDs[0].ToString());
            builder.Append("'");
            for (int idx = 1; idx < timeEventIDs.Length; idx++)
                builder.Append(" OR TimeEventID = '").Append(timeEventIDs[idx].ToString()).Append("'");
            using (SqlConnection sqlconnection = new SqlConnection(m_connectionString))
            {
                sqlconnection.Open();
                using (SqlCommand cmd = createSQLCommand(sqlconnection))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = builder.ToString();
                    // The count of affected rows is not checked, so IDs absent from the table are
                    // ignored without error.
                    cmd.ExecuteNonQuery();
                }
            }

        }
        #endregion

        #region API - Update Methods
        /// <summary>
        /// Takes the primary row through the typed parent relation and delegates to the
        /// three-argument overload.
        /// </summary>
        public static void UpdateShiftTimeEventRow(TimeEventData.tblShiftTimeEventRow shiftRow)
        {
            UpdateShiftTimeEventRow(shiftRow.tblPrimaryTimeEventRow, shiftRow);
        }
        /// <summary>
        /// Requires exactly one child shift row; zero or several rows throw a plain Exception
        /// before any connection opens.
        /// </summary>
        public static void UpdateShiftTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            TimeEventData.tblShiftTimeEventRow[] rows = primaryRow.GettblShiftTimeEventRows();
            if (rows.Length == 1)
                UpdateShiftTimeEventRow(primaryRow, rows[0]);
            else
                throw new Exception("Invalid shift row for update given primary row");
        }
        /// <summary>
        /// Sends the merged primary and shift fields to proc_CCS_UpdateShiftTimeEvent on a new
        /// connection.
        /// </summary>
        public static void UpdateShiftTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryRow, TimeEventData.tblShiftTimeEventRow shiftRow)
        {
            using (SqlConnection cnn = new SqlConnection(m_connectionString))
            {
                cnn.Open();
                using (SqlCommand cmd = createSQLCommand(cnn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "proc_CCS_UpdateShiftTimeEvent";
                    // Values are assigned by index below, so the order of these Add calls fixes
                    // the positions; inserting a parameter here shifts every later index.
                    cmd.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@StartDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@EndDateTime", SqlDbType.DateTime);
                    cmd.Parameters.Add("@ShiftTypeID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@RecurrenceID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@RecurrenceExempted", SqlDbType.Bit);
                    cmd.Parameters.Add("@Notes", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@Locked", SqlDbType.Bit);
                    cmd.Parameters.Add("@BidStatus", SqlDbType.TinyInt);

                    cmd.Parameters[0].Value = primaryRow.TimeEventID;
                    cmd.Parameters[1].Value = primaryRow.EmployeeID;
                    cmd.Parameters[2].Value = shiftRow.ScheduleID;
                    cmd.Parameters[3].Value = primaryRow.StartDateTime;
                    cmd.Parameters[4].Value = primaryRow.EndDateTime;
                    cmd.Parameters[5].Value = shiftRow.ShiftTypeID;
                    // Null handling matches the bulk copies: NULL for the recurrence fields, an
                    // empty string for Notes and false for Locked.
                    cmd.Parameters[6].Value = primaryRow.IsRecurrenceIDNull() ? DBNull.Value : (object)primaryRow.RecurrenceID;
                    cmd.Parameters[7].Value = primaryRow.IsRecurrenceExemptedNull() ? DBNull.Value : (object)primaryRow.RecurrenceExempted;
                    cmd.Parameters[8].Value = primaryRow.IsNotesNull() ? string.Empty : primaryRow.Notes;
                    cmd.Parameters[9].Value = !primaryRow.IsLockedNull() && primaryRow.Locked;
                    cmd.Parameters[10].Value = shiftRow.BidStatus;
                    // The row is accepted only after the procedure runs, so if ExecuteNonQuery
                    // fails the in-memory row stays Modified.
                    cmd.ExecuteNonQuery();
                    // Only the shift row is accepted; the primary row's RowState is left as it
                    // was.
                    if (shiftRow.RowState != DataRowState.Unchanged)
                        shiftRow.AcceptChanges();
                }
            }
        }
        /// <summary>
        /// Delegates to the overload that takes the primary row and the time-off row together.
        /// </summary>
        public static void UpdateTimeoffTimeEventRow(TimeEventData.tblTimeOffTimeEventRow timeoffRow)
        {
            UpdateTimeoffTimeEventRow(timeoffRow.tblPrimaryTimeEventRow, timeoffRow);
        }
        /// <summary>
        /// Requires exactly one time-off child row; otherwise it throws before touching the
        /// database.
        /// </summary>
        public static void UpdateTimeoffTimeEventRow(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            TimeEventData.tblTimeOffTimeEventRow[] rows = primaryRow.GettblTimeOffTimeEventRows();
            if (rows.Length == 1)
                UpdateTimeoffTimeEventRow(primaryRow, rows[0]);
            else
                throw new Exception("Invalid time off row for update given primary row");
        }
        #endregion API - Update Methods
    }
}
