using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.CCS.Data
{
    // ServerUpdateManager's server calls: the pending-change reservations that keep two clients
    // from changing one employee's days at once, schedule activation, mass deletes, collision
    // clean-up, the resummarize check, and the per-employee CCS licence, each a stored procedure
    // of the CCS database like the neighbouring pieces' calls.
    public static partial class RemoteDataAccessManager
    {
        /// <summary>
        /// The number of shifts that the schedules hold on the date (the days a time-off request
        /// finds no schedule working).
        /// </summary>
        public static int GetShiftCountForDaysInGivenSchedules(Guid[] scheduleIDs, DateTime date)
        {
            int count = 0;
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                foreach (Guid scheduleID in scheduleIDs)
                {
                    using (SqlCommand command = createSQLCommand("proc_CCS_GetShiftCountForDay", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = scheduleID;
                        command.Parameters.Add("@Date", SqlDbType.DateTime).Value = date.Date;
                        object result = command.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            count += Convert.ToInt32(result);
                    }
                }
            }
            return count;
        }

        #region API - Pending Changes
        /// <summary>
        /// The other clients that hold a pending change on one of these employees over an
        /// overlapping span.
        /// </summary>
        public static List<Guid> GetPendingChangesConflicts(Guid clientID, Dictionary<Guid, Tuple<DateTime, DateTime>> employeesWithDates)
        {
            List<Guid> conflictingClients = new List<Guid>();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                foreach (KeyValuePair<Guid, Tuple<DateTime, DateTime>> employee in employeesWithDates)
                {
                    using (SqlCommand command = createSQLCommand("proc_CCS_GetPendingChangesConflicts", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        addPendingChangeParameters(command, clientID, employee);
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                Guid otherClient = reader.GetGuid(0);
                                if (!conflictingClients.Contains(otherClient))
                                    conflictingClients.Add(otherClient);
                            }
                        }
                    }
                }
            }
            return conflictingClients;
        }

        /// <summary>
        /// Reserves the employees and spans of this client's update until DeletePendingChanges.
        /// </summary>
        public static void InsertPendingChanges(Guid clientID, Dictionary<Guid, Tuple<DateTime, DateTime>> employeesWithDates)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                foreach (KeyValuePair<Guid, Tuple<DateTime, DateTime>> employee in employeesWithDates)
                {
                    using (SqlCommand command = createSQLCommand("proc_CCS_InsertPendingChanges", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        addPendingChangeParameters(command, clientID, employee);
                        ExecuteNonQuery(command, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Releases every reservation of these clients.
        /// </summary>
        public static void DeletePendingChanges(List<Guid> clientIDs)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                foreach (Guid clientID in clientIDs)
                {
                    using (SqlCommand command = createSQLCommand("proc_CCS_DeletePendingChanges", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.Add("@ClientID", SqlDbType.UniqueIdentifier).Value = clientID;
                        ExecuteNonQuery(command, 3);
                    }
                }
            }
        }

        private static void addPendingChangeParameters(SqlCommand command, Guid clientID, KeyValuePair<Guid, Tuple<DateTime, DateTime>> employee)
        {
            command.Parameters.Add("@ClientID", SqlDbType.UniqueIdentifier).Value = clientID;
            command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employee.Key;
            command.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = employee.Value.Item1;
            command.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = employee.Value.Item2;
        }
        #endregion API - Pending Changes

        #region API - Schedules
        /// <summary>
        /// Marks the schedule active on the server; with overrideShiftsInOtherSchedules the
        /// employees' shifts of other schedules that it overlaps give way.
        /// </summary>
        internal static void ActivateSchedule(Guid scheduleID, bool overrideShiftsInOtherSchedules)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_ActivateSchedule", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = scheduleID;
                    command.Parameters.Add("@OverrideShiftsInOtherSchedules", SqlDbType.Bit).Value = overrideShiftsInOtherSchedules;
                    ExecuteNonQuery(command, 3);
                }
            }
        }

        internal static void DeactivateSchedule(Guid scheduleID)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_DeactivateSchedule", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = scheduleID;
                    ExecuteNonQuery(command, 3);
                }
            }
        }

        /// <summary>
        /// Unschedules the inactive schedule's shifts of the employee that the span overlaps and
        /// answers what was unscheduled (for the Inactive Shift Deletions window).
        /// </summary>
        internal static List<ShiftDetails> HandleOverlapsToInactiveSchedule(Guid inactiveScheduleID, Guid employeeID, DateTime startDateTime, DateTime endDateTime)
        {
            List<ShiftDetails> deletedShifts = new List<ShiftDetails>();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_HandleOverlapsToInactiveSchedule", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = inactiveScheduleID;
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;
                    command.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDateTime;
                    command.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDateTime;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            deletedShifts.Add(new ShiftDetails((Guid)reader["TimeEventID"], Convert.ToString(reader["EmployeeName"]),
                                (DateTime)reader["StartDateTime"], Convert.ToString(reader["ShiftTypeName"])));
                        }
                    }
                }
            }
            return deletedShifts;
        }
        #endregion API - Schedules

        #region API - Deletes
        /// <summary>
        /// Deletes the schedule's time events in the span of the event types chosen in eventTypes
        /// (indexed by EventType), recurring ones only with deleteRecurring.
        /// </summary>
        internal static void ExecuteMassDelete(Guid clientID, DateTime startDateTime, DateTime endDateTime, Guid scheduleID, bool[] eventTypes, bool deleteRecurring)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                for (int eventType = 0; eventType < eventTypes.Length; eventType++)
                {
                    if (!eventTypes[eventType])
                        continue;
                    using (SqlCommand command = createSQLCommand("proc_CCS_MassDelete", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.Add("@ClientID", SqlDbType.UniqueIdentifier).Value = clientID;
                        command.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = startDateTime;
                        command.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = endDateTime;
                        command.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier).Value = scheduleID;
                        command.Parameters.Add("@EventType", SqlDbType.TinyInt).Value = eventType;
                        command.Parameters.Add("@DeleteRecurring", SqlDbType.Bit).Value = deleteRecurring;
                        ExecuteNonQuery(command, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the primary time events that collide with another of the same employee.
        /// </summary>
        internal static void RemovePrimaryTimeEventsCollisions()
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_RemovePrimaryTimeEventsCollisions", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    ExecuteNonQuery(command, 3);
                }
            }
        }
        #endregion API - Deletes

        #region API - Checks
        /// <summary>
        /// True when the deleted events, or the requirement data just written, lie before today, so
        /// adherence summaries must be built again.
        /// </summary>
        internal static bool RequiresResummarize(DateTime today, Guid[] cascadingOrMassPrimaryDeletes, Guid[] cascadingOrMassEmbeddedDeletes)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_RequiresResummarize", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@Today", SqlDbType.DateTime).Value = today;
                    command.Parameters.Add("@PrimaryTimeEventIDs", SqlDbType.NVarChar, -1).Value = string.Join(",", cascadingOrMassPrimaryDeletes);
                    command.Parameters.Add("@EmbeddedTimeEventIDs", SqlDbType.NVarChar, -1).Value = string.Join(",", cascadingOrMassEmbeddedDeletes);
                    object result = command.ExecuteScalar();
                    return result != null && result != DBNull.Value && Convert.ToBoolean(result);
                }
            }
        }

        /// <summary>
        /// True when proc_CCS_GetAllFromtblConfig_Employee, the list of the employees the CCS
        /// server schedules, holds the employee. The server's answer alone decides: no answer
        /// (an error) grants nothing.
        /// </summary>
        public static bool IsEmployeeLisencedForCCS(Guid employeeID)
        {
            ConfigurationData.tblEmployeeDataTable employees = new ConfigurationData.tblEmployeeDataTable();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand("proc_CCS_GetAllFromtblConfig_Employee", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        employees.Load(reader, LoadOption.OverwriteChanges);
                    }
                }
            }
            return employees.FindByEmployeeID(employeeID) != null;
        }
        #endregion API - Checks
    }
}
