/*
 * Reads and writes configuration, schedule and preference data in SQL Server for the static
 * RemoteDataAccessManager. Every method opens its own SqlConnection from m_connectionString and
 * disposes it before returning, so no two calls share a connection or a transaction. Links between
 * adherence parameters and state groups, shift types, break types or job types are removed through
 * stored procedures keyed on the rows' original values. Links for the shift, break and job types
 * are added by bulk-copying a one-row DataTable. The other methods each run one stored procedure
 * or query and turn its first row or whole result set into a double, TimeSpan, typed DataTable or
 * dictionary. The preference methods act on m_loggedInEmployeeID, so that field must be set before
 * they are called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using jaltaRen.Framework.Common;
using jaltaRen.CCS.Common;
using System.Windows.Forms;

namespace jaltaRen.CCS.Data
{
    public static partial class RemoteDataAccessManager
    {
        #region Adherence Parameter Methods

        #region AdherenceParameterStateGroupRelation

        /// <summary>
        /// Removes one adherence-parameter/state-group link by passing both key Guids to a stored
        /// procedure. The keys are read from DataRowVersion.Original because a row marked Deleted
        /// no longer exposes current values. That read works for deleted rows and for modified rows
        /// whose keys changed, but throws for a newly added row, which has no original version.
        /// </summary>
        private static void DeleteAdherenceParameterStateGroupRelationRow(ConfigurationData.tblAdherenceParameterStateGroupRelationRow adherenceParameterStateGroupRelationRow)
        {
            // A fresh connection is opened for this call alone, and the using block closes it even
            // when the procedure throws.
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_SA_DeleteAdherenceParameterStateGroupRelation";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@AdherenceParameterID", SqlDbType.UniqueIdentifier);
                    // Parameters are filled by index, so 0 and 1 must stay in step with the order
                    // of the Add calls.
                    command.Parameters[0].Value = (Guid)adherenceParameterStateGroupRelationRow["AdherenceParameterID", DataRowVersion.Original];

                    command.Parameters.Add("@StateGroupID", SqlDbType.UniqueIdentifier);
                    command.Parameters[1].Value = (Guid)adherenceParameterStateGroupRelationRow["StateGroupID", DataRowVersion.Original];

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion

        #region ShiftTypeAdherenceParameterRelation
        /// <summary>
        /// Inserts one shift-type/adherence-parameter link without a stored procedure. The two
        /// Guids are copied from the typed row's current values into a throwaway DataTable, and
        /// SqlBulkCopy streams that single row to the server table.
        /// </summary>
        private static void AddShiftTypeAdherenceParameterRelationRow(ConfigurationData.tblShiftTypeAdherenceParameterRelationRow shiftTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlBulkCopy bulkCopy = RemoteDataAccessManager.getNewSQLBulkCopy(connection))
                {
                    //create a new shiftTypeAdherenceParameterRelation result table and add a row
                    DataTable shiftTypeAdherenceParameterRelationTable = new DataTable("tblCCS_SA_ShiftTypeAdherenceParameterRelation")
                    {
                        Columns = {  { "ShiftTypeID", typeof(Guid)},
                            {"AdherenceParameterID",typeof(Guid)}}
                    };

                    // Values are given in column order, ShiftTypeID then AdherenceParameterID. No
                    // column mappings are set here, and without mappings SqlBulkCopy matches
                    // columns by position. This order must therefore follow the destination
                    // table's layout unless getNewSQLBulkCopy sets mappings.
                    DataRow row = shiftTypeAdherenceParameterRelationTable.Rows.Add(new object[] {
                        shiftTypeAdherenceParameterRelation.ShiftTypeID
                        ,shiftTypeAdherenceParameterRelation.AdherenceParameterID});

                    // Only DestinationTableName decides where the row goes; the DataTable's own
                    // name plays no part in the copy. SqlBulkCopy never creates tables, so a wrong
                    // name makes WriteToServer throw.
                    bulkCopy.DestinationTableName = "tblCCS_SA_ShiftTypeAdherenceParameterRelation";
                    // Passing a row array sends just this one row. Whether a repeated
                    // ShiftTypeID/AdherenceParameterID pair is rejected depends on the server
                    // table's keys, and any exception leaves this method unhandled.
                    bulkCopy.WriteToServer(new DataRow[] { row });
                    // Close ends the copy operation before the using block disposes the object.
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Counterpart of AddShiftTypeAdherenceParameterRelationRow. The same two keys identify the
        /// link, read from the original row version so that a row already marked Deleted can still
        /// supply them.
        /// </summary>
        private static void DeleteShiftTypeAdherenceParameterRelationRow(ConfigurationData.tblShiftTypeAdherenceParameterRelationRow shiftTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_SA_DeleteShiftTypeAdherenceParameterRelation";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@ShiftTypeID", SqlDbType.UniqueIdentifier);
                    command.Parameters[0].Value = (Guid)shiftTypeAdherenceParameterRelation["ShiftTypeID", DataRowVersion.Original];

                    command.Parameters.Add("@AdherenceParameterID", SqlDbType.UniqueIdentifier);
                    command.Parameters[1].Value = (Guid)shiftTypeAdherenceParameterRelation["AdherenceParameterID", DataRowVersion.Original];

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion

        #region BreakTypeAdherenceParameterRelation

        /// <summary>
        /// Same single-row bulk-copy insert as the shift-type relation, with BreakTypeID in the
        /// first column.
        /// </summary>
        private static void AddBreakTypeAdherenceParameterRelationRow(ConfigurationData.tblBreakTypeAdherenceParameterRelationRow breakTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlBulkCopy bulkCopy = RemoteDataAccessManager.getNewSQLBulkCopy(connection))
                {
                    //create a new breakTypeAdherenceParameterRelation result table and add a row
                    DataTable breakTypeAdherenceParameterRelationTable = new DataTable("tblCCS_SA_BreakTypeAdherenceParameterRelation")
                    {
                        Columns = {  { "BreakTypeID", typeof(Guid)},
                            {"AdherenceParameterID",typeof(Guid)}}
                    };

                    // BreakTypeID comes first and AdherenceParameterID second; a positional column
                    // match relies on this order.
                    DataRow row = breakTypeAdherenceParameterRelationTable.Rows.Add(new object[] {
                        breakTypeAdherenceParameterRelation.BreakTypeID
                        ,breakTypeAdherenceParameterRelation.AdherenceParameterID});

                    bulkCopy.DestinationTableName = "tblCCS_SA_BreakTypeAdherenceParameterRelation";
                    bulkCopy.WriteToServer(new DataRow[] { row });
                    bulkCopy.Close();
                }
            }
        }
        /// <summary>
        /// Deletes a break-type link through its stored procedure, keyed on the original
        /// BreakTypeID and AdherenceParameterID, so it works on rows already marked Deleted.
        /// </summary>
        private static void DeleteBreakTypeAdherenceParameterRelationRow(ConfigurationData.tblBreakTypeAdherenceParameterRelationRow breakTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_SA_DeleteBreakTypeAdherenceParameterRelation";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@BreakTypeID", SqlDbType.UniqueIdentifier);
                    command.Parameters[0].Value = (Guid)breakTypeAdherenceParameterRelation["BreakTypeID", DataRowVersion.Original];

                    command.Parameters.Add("@AdherenceParameterID", SqlDbType.UniqueIdentifier);
                    command.Parameters[1].Value = (Guid)breakTypeAdherenceParameterRelation["AdherenceParameterID", DataRowVersion.Original];

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion

        #region JobTypeAdherenceParameterRelation
        /// <summary>
        /// Same single-row bulk-copy insert for job-type links; only the first column and the
        /// destination table differ.
        /// </summary>
        private static void AddJobTypeAdherenceParameterRelationRow(ConfigurationData.tblJobTypeAdherenceParameterRelationRow jobTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlBulkCopy bulkCopy = RemoteDataAccessManager.getNewSQLBulkCopy(connection))
                {
                    //create a new jobTypeAdherenceParameterRelation result table and add a row
                    DataTable jobTypeAdherenceParameterRelationTable = new DataTable("tblCCS_SA_JobTypeAdherenceParameterRelation")
                    {
                        Columns = {  { "JobTypeID", typeof(Guid)},
                            {"AdherenceParameterID",typeof(Guid)}}
                    };

                    DataRow row = jobTypeAdherenceParameterRelationTable.Rows.Add(new object[] {
                        jobTypeAdherenceParameterRelation.JobTypeID
                        ,jobTypeAdherenceParameterRelation.AdherenceParameterID});

                    // The name must match the existing server table exactly, because the copy
                    // writes only into an existing table.
                    bulkCopy.DestinationTableName = "tblCCS_SA_JobTypeAdherenceParameterRelation";
                    bulkCopy.WriteToServer(new DataRow[] { row });
                    bulkCopy.Close();
                }
            }
        }

        /// <summary>
        /// Deletes a job-type link by the original values of its two keys; parameter indices 0 and
        /// 1 follow the order of the two Add calls.
        /// </summary>
        private static void DeleteJobTypeAdherenceParameterRelationRow(ConfigurationData.tblJobTypeAdherenceParameterRelationRow jobTypeAdherenceParameterRelation)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_SA_DeleteJobTypeAdherenceParameterRelation";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@JobTypeID", SqlDbType.UniqueIdentifier);
                    command.Parameters[0].Value = (Guid)jobTypeAdherenceParameterRelation["JobTypeID", DataRowVersion.Original];

                    command.Parameters.Add("@AdherenceParameterID", SqlDbType.UniqueIdentifier);
                    command.Parameters[1].Value = (Guid)jobTypeAdherenceParameterRelation["AdherenceParameterID", DataRowVersion.Original];

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion

        #endregion

        #region General RPC Methods

        /// <summary>
        /// Sends only the schedule's Guid to proc_CCS_RejectDenyRequestsOfSchedule; all the work
        /// past binding that one parameter happens inside the procedure.
        /// </summary>
        internal static void RejectDenyRequestsOfDeActivatedSchedule(Guid scheduleID)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_RejectDenyRequestsOfSchedule";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
                    command.Parameters[0].Value = scheduleID;

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }

        /// <summary>
        /// Finds when the employee's latest other shift ended. The query excludes
        /// currentTimeEventID so that a shift never matches itself. It keeps only guidPersonID's
        /// rows that started strictly before startDateOfCurrentShift and takes the one with the
        /// greatest EndDateTime.
        /// </summary>
        public static DateTime GetEndDateOfPreviousShift(Guid currentTimeEventID, DateTime startDateOfCurrentShift, Guid guidPersonID)
        {
            // DateTime.MinValue is the result returned when nothing matches.
            DateTime lastShiftEndDate = DateTime.MinValue;

            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                // Rows are filtered on StartDateTime but ordered on EndDateTime. An
                // earlier-starting shift that still overlaps the current one can therefore be
                // returned, so the value is not guaranteed to fall before startDateOfCurrentShift.
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand("SELECT TOP 1 EndDateTime FROM tblCCS_ShiftTimeEvent WHERE TimeEventID <> @TimeEventID AND EmployeeID = @EmployeeID AND StartDateTime < @StartDateTime ORDER BY EndDateTime DESC",
                    connection))
                {
                    // SqlParameter(name, value) infers the SQL type from the .NET value: Guid maps
                    // to uniqueidentifier and DateTime to datetime.
                    command.Parameters.Add(new SqlParameter("@TimeEventID", currentTimeEventID));
                    command.Parameters.Add(new SqlParameter("@EmployeeID", guidPersonID));
                    command.Parameters.Add(new SqlParameter("@StartDateTime", startDateOfCurrentShift));

                    object result = command.ExecuteScalar();

                    // ExecuteScalar yields null when no row matches and DBNull when EndDateTime is
                    // NULL, and the DateTime type test rejects both, leaving MinValue. Example:
                    // earlier shifts ending at 08:00 and 17:00, both started before a 22:00 shift,
                    // give 17:00.
                    if (result != null && result is DateTime)
                    {
                        lastShiftEndDate = (DateTime)result;
                    }
                }
            }
            return lastShiftEndDate;
        }

        #endregion

        #region Acceptance
        /// <summary>
        /// Returns the employee's time-off total between start and end as decimal hours. The
        /// procedure's first row carries hours in column 0 and minutes in column 1. Both are read
        /// with GetDouble, so the procedure must return them as SQL float, and a NULL in either
        /// leaves that part at 0.
        /// </summary>
        public static double StoredProc_GetTimeoffsTotalDuration(Guid EmployeeID, Guid referenceEventID, DateTime start, DateTime end)
        {
            double hours = 0;
            double minutes = 0;
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetTimeoffsTotalDuration";
                    // Clear empties any parameters the command already holds before the four below
                    // are added.
                    command.Parameters.Clear();
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = EmployeeID;
                    command.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = referenceEventID;
                    command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime).Value = start;
                    command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime).Value = end;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row of the result is read.
                        reader.Read();
                        if (!reader.IsDBNull(0))
                            hours = reader.GetDouble(0);
                        if (!reader.IsDBNull(1))
                            minutes = reader.GetDouble(1);
                        reader.Close();
                    }
                }
            }
            // Minutes become a fraction of an hour: 7 hours and 30 minutes gives 7 + 30/60 = 7.5.
            // Because minutes is a double, no integer division truncates it.
            return hours + minutes / 60;
        }

        /// <summary>
        /// Shift counterpart of StoredProc_GetTimeoffsTotalDuration with the same parameters. Here
        /// the procedure's columns are read as int and the result is a TimeSpan rather than decimal
        /// hours.
        /// </summary>
        public static TimeSpan StoredProc_GetShiftsTotalDuration(Guid EmployeeID, Guid referenceEventID, DateTime start, DateTime end)
        {
            int hours = 0;
            int minutes = 0;
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetShiftsTotalDuration";
                    command.Parameters.Clear();
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = EmployeeID;
                    command.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = referenceEventID;
                    command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime).Value = start;
                    command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime).Value = end;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        // GetInt32 requires SQL int columns; a NULL in either column leaves that
                        // part at 0.
                        if (!reader.IsDBNull(0))
                            hours = reader.GetInt32(0);
                        if (!reader.IsDBNull(1))
                            minutes = reader.GetInt32(1);
                        reader.Close();
                    }
                }
            }
            // TimeSpan carries minutes beyond 59 over into hours: 10 hours and 90 minutes becomes
            // 11:30:00. Negative values from the procedure give a negative span.
            return new TimeSpan(hours, minutes, 0);
        }

        #endregion

        /// <summary>
        /// gets unpaid hours in ticks for shift
        /// </summary>
        /// <param name="ShiftTimeEventID"></param>
        /// <returns></returns>
        public static TimeSpan StoredProc_GetUnpaidHoursForShift(Guid ShiftTimeEventID)
        {
            // The first column's bigint is used directly as a TimeSpan tick count, where one tick
            // is 100 nanoseconds.
            long unpaidHours = 0;
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetUnpaidHoursForShift";
                    command.Parameters.Clear();
                    command.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = ShiftTimeEventID;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        if (!reader.IsDBNull(0))
                            unpaidHours = reader.GetInt64(0);
                        reader.Close();
                    }
                }
            }
            // One hour is 36,000,000,000 ticks, so a returned 18,000,000,000 becomes 00:30:00.
            return new TimeSpan(unpaidHours);
        }

        /// <summary>
        /// gets schedule request/transaction conflicts based on parameter
        /// </summary>
        /// <param name="startDT"></param>
        /// <param name="endDT"></param>
        /// <param name="employeeID"></param>
        /// <param name="timeEventID"></param>
        /// <returns></returns>
        public static TimeEventData.tblPrimaryTimeEventDataTable GetTimeEventConflicts(DateTime startDT, DateTime endDT, Guid employeeID, Guid timeEventID)
        {
            // The typed table is created before the query, so an empty result set still returns an
            // empty, non-null table.
            TimeEventData.tblPrimaryTimeEventDataTable results = new TimeEventData.tblPrimaryTimeEventDataTable();

            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetTimeEventConflicts";
                    // Parameters are bound by name, so their order here need not match the
                    // method's argument order or the procedure's declaration.
                    command.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDT;
                    command.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDT;
                    command.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Load reads every row of the result set into the typed table, matching
                        // columns by name. If the table defines a primary key, a row whose key is
                        // already present is merged into that row instead of added again.
                        results.Load(reader);
                        reader.Close();
                    }
                }
            }
            return results;
        }


        /// <summary>
        /// Same call shape as GetTimeEventConflicts, but it runs the inactive-recurrence procedure
        /// and fills its own typed table.
        /// </summary>
        public static TimeEventData.tblInactiveRecurrenceConflictsDataTable GetInactiveRecurrenceTimeEventConflicts(DateTime startDT, DateTime endDT, Guid employeeID, Guid timeEventID)
        {
            TimeEventData.tblInactiveRecurrenceConflictsDataTable results = new TimeEventData.tblInactiveRecurrenceConflictsDataTable();

            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetTimeEventInactiveRecurrenceConflicts";
                    command.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDT;
                    command.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDT;
                    command.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        results.Load(reader);
                        reader.Close();
                    }
                }
            }
            return results;
        }

        #region User Preferences & Settings

        /// <summary>
        /// Update preference of the logged in employee
        /// </summary>
        /// <param name="preferenceID"></param>
        /// <param name="value"></param>
        public static void UpdateEmployeePreference(Int16 preferenceID, String value)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_UpdatePreference";
                    command.CommandType = CommandType.StoredProcedure;

                    // The employee is always the logged-in one from m_loggedInEmployeeID, not a
                    // caller argument, so this writes only that user's preference.
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = m_loggedInEmployeeID;
                    command.Parameters.Add("@PreferenceID", SqlDbType.SmallInt).Value = preferenceID;
                    // NText sends the value as Unicode text with no length set here. A null string
                    // leaves the parameter without a value rather than sending SQL NULL.
                    command.Parameters.Add("@Value", SqlDbType.NText).Value = value;

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }

        #endregion

        #region Schedule
        /// <summary>
        /// Unlike the private relation deletes, this method takes the two keys directly as Guids
        /// and binds them by name.
        /// </summary>
        public static void DeleteScheduleEmployeeRelationRow(Guid scheduleID, Guid employeeID)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_DeleteScheduleEmployeeRelation";
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    command.Parameters["@ScheduleID"].Value = scheduleID;
                    command.Parameters["@EmployeeID"].Value = employeeID;

                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the employee's total shift hours for the given period
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static Double GetEmployeeShiftHours(Guid employeeID, DateTime start, DateTime end)
        {
            // This value stays 0 when the procedure returns no row.
            Double hours = 0;
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetEmployeeShiftHours";
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;
                    command.Parameters.Add("@Start", SqlDbType.DateTime).Value = start;
                    command.Parameters.Add("@End", SqlDbType.DateTime).Value = end;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        reader.Read();
                        // HasRows is checked after Read, so an empty result leaves hours at 0.
                        // When a row exists, column 0 must hold a non-NULL SQL float for GetDouble
                        // to succeed.
                        if (reader.HasRows)
                            hours = reader.GetDouble(0);
                        reader.Close();
                    }
                }
            }
            return hours;
        }

        /// <summary>
        /// Builds an ID-to-name map from the queue procedure. Each row is expected to hold a
        /// uniqueidentifier in column 0 and a string in column 1.
        /// </summary>
        public static Dictionary<Guid, String> GetQueues()
        {
            Dictionary<Guid, String> queues = new Dictionary<Guid, string>();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_GetAllFromtblConfig_Queue";
                    command.CommandType = CommandType.StoredProcedure;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Dictionary.Add throws on a repeated Guid and GetString throws on a
                            // NULL name, and either one ends the whole load with an exception.
                            queues.Add(reader.GetGuid(0), reader.GetString(1));
                        }
                        reader.Close();
                    }
                }
            }
            return queues;
        }

        /// <summary>
        /// Same as GetQueues but for queue groups, with the same column layout and the same
        /// duplicate and NULL rules.
        /// </summary>
        public static Dictionary<Guid, String> GetQueueGroups()
        {
            Dictionary<Guid, String> queueGroups = new Dictionary<Guid, string>();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandText = "proc_CCS_GetAllFromtblConfig_QueueGroup";
                    command.CommandType = CommandType.StoredProcedure;

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            queueGroups.Add(reader.GetGuid(0), reader.GetString(1));
                        }
                        reader.Close();
                    }
                }
            }
            return queueGroups;
        }

        /// <summary>
        /// used to initialize f1 preferences
        /// </summary>
        public static void DeleteEmployeePreferences()
        {
            // Removes the stored preferences in one procedure call, passing only
            // m_loggedInEmployeeID as the key.
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = RemoteDataAccessManager.createSQLCommand(connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_DeleteAllFromtblCCS_Preference";
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = m_loggedInEmployeeID;
                    RemoteDataAccessManager.ExecuteNonQuery(command, 3);
                }
            }
        }

        /// <summary>
        /// used to initialize f1 preferences
        /// </summary>
        public static void bulkCopyPreferences(DataTable preferencesTable)
        {
            // Writes all rows of preferencesTable into tblCCS_Preference in one bulk operation.
            // The table's columns must line up with the server table. Unlike
            // DeleteEmployeePreferences, nothing here adds m_loggedInEmployeeID, so whatever
            // values the table holds are written.
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlBulkCopy bulkCopy = RemoteDataAccessManager.getNewSQLBulkCopy(connection))
                {
                    bulkCopy.DestinationTableName = "tblCCS_Preference";
                    // Run after DeleteEmployeePreferences, this replaces that user's preferences.
                    // Run alone, it adds rows beside the existing ones, subject to the server
                    // table's keys.
                    bulkCopy.WriteToServer(preferencesTable);
                    bulkCopy.Close();
                }
            }
        }
    }
}
