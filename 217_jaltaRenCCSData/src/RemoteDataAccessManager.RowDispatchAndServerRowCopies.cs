using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data
{
    // ServerUpdateManager's row writes (one DataRow of an update, sent to the method of its table)
    // and the server's copies of one time event or supervisor, as item arrays in the layout of the
    // client's typed tables.
    public static partial class RemoteDataAccessManager
    {
        #region API - Row Dispatch
        /// <summary>
        /// Inserts the added row through the method of its table.
        /// </summary>
        public static void AddDatabaseRow(DataRow row)
        {
            switch (row)
            {
                case ConfigurationData.tblScheduleRow r: AddScheduleRow(r); break;
                case ConfigurationData.tblShiftTypeRow r: AddShiftTypeRow(r); break;
                case ConfigurationData.tblBreakTypeRow r: AddBreakTypeRow(r); break;
                case ConfigurationData.tblJobTypeRow r: AddJobTypeRow(r); break;
                case ConfigurationData.tblScheduleShiftTypeRelationRow r: AddSchedShiftTypeRelationRow(r); break;
                case ConfigurationData.tblShiftTypeBreakTypeRelationRow r: AddShiftTypeBreakTypeRelationRow(r); break;
                case ConfigurationData.tblShiftTypeJobTypeRelationRow r: AddShiftTypeJobTypeRelationRow(r); break;
                case ConfigurationData.tblScheduleEmployeeRelationRow _: bulkCopyScheduleEmployeeRelation(); break;
                case ConfigurationData.tblScheduleBusinessHoursRow r: AddScheduleBusinessHoursRow(r); break;
                case ConfigurationData.tblStateGroupRow r: AddStateGroupRow(r); break;
                case ConfigurationData.tblAdherenceParameterRow r: AddAdherenceParameterRow(r); break;
                case ConfigurationData.tblAdherenceStateRow r: AddAdherenceStateRow(r); break;
                case ConfigurationData.tblAdherenceParameterStateGroupRelationRow r: AddAdherenceParameterStateGroupRelationRow(r); break;
                case ConfigurationData.tblShiftTypeAdherenceParameterRelationRow r: AddShiftTypeAdherenceParameterRelationRow(r); break;
                case ConfigurationData.tblBreakTypeAdherenceParameterRelationRow r: AddBreakTypeAdherenceParameterRelationRow(r); break;
                case ConfigurationData.tblJobTypeAdherenceParameterRelationRow r: AddJobTypeAdherenceParameterRelationRow(r); break;
                case TimeEventData.tblRecurrenceRow r: bulkCopyRecurrence(new TimeEventData.tblRecurrenceRow[] { r }); break;
                case TimeEventData.tblForecastDataRow r: bulkCopyForecastData(new TimeEventData.tblForecastDataRow[] { r }); break;
                default: throw new ArgumentException("No database insert for a row of " + row.Table.TableName);
            }
        }

        /// <summary>
        /// Writes the modified row through the method of its table.
        /// </summary>
        public static void UpdateDatabaseRow(DataRow row)
        {
            switch (row)
            {
                case ConfigurationData.tblScheduleRow r: UpdateScheduleRow(r); break;
                case ConfigurationData.tblShiftTypeRow r: UpdateShiftTypeRow(r); break;
                case ConfigurationData.tblBreakTypeRow r: UpdateBreakTypeRow(r); break;
                case ConfigurationData.tblJobTypeRow r: UpdateJobTypeRow(r); break;
                case ConfigurationData.tblJobTypeSkillTypeRelationRow r: UpdateJobTypeSkillTypeRelationRow(r); break;
                case ConfigurationData.tblEmployeeSchedulingProfileRow r: UpdateEmployeeSchedulingProfileRow(r); break;
                case ConfigurationData.tblScheduleBusinessHoursRow r: UpdatetblScheduleBusinessHoursRow(r); break;
                case ConfigurationData.tblStateGroupRow r: UpdateStateGroupRow(r); break;
                case ConfigurationData.tblAdherenceParameterRow r: UpdateAdherenceParameterRow(r); break;
                case TimeEventData.tblEmployeeAvailabilityRequestRow r: UpdateEmployeeAvailabilityRequestRow(r); break;
                case TimeEventData.tblRecurrenceRow r: UpdateRecurrenceRow(r); break;
                case TimeEventData.tblForecastDataRow r: UpdateForecastDataRow(r); break;
                default: throw new ArgumentException("No database update for a row of " + row.Table.TableName);
            }
        }

        /// <summary>
        /// Deletes the deleted row through the method of its table; the methods read its keys from
        /// the Original version.
        /// </summary>
        public static void DeleteDatabaseRow(DataRow row)
        {
            switch (row)
            {
                case ConfigurationData.tblScheduleRow r: DeleteScheduleRow(r); break;
                case ConfigurationData.tblShiftTypeRow r: DeleteShiftTypeRow(r); break;
                case ConfigurationData.tblBreakTypeRow r: DeleteBreakTypeRow(r); break;
                case ConfigurationData.tblJobTypeRow r: DeleteJobTypeRow(r); break;
                case ConfigurationData.tblScheduleShiftTypeRelationRow r: DeleteSchedShiftTypeRelationRow(r); break;
                case ConfigurationData.tblShiftTypeBreakTypeRelationRow r: DeleteShiftTypeBreakTypeRelationRow(r); break;
                case ConfigurationData.tblShiftTypeJobTypeRelationRow r: DeleteShiftTypeJobTypeRelationRow(r); break;
                case ConfigurationData.tblScheduleEmployeeRelationRow r: DeleteScheduleEmployeeRelationRow(r); break;
                case ConfigurationData.tblScheduleBusinessHoursRow r: DeleteScheduleBusinessHoursRow(r); break;
                case ConfigurationData.tblEmployeeShiftTypeRelationRow r: DeleteEmployeeShiftTypeRelationRow(r); break;
                case ConfigurationData.tblJobTypeSkillTypeRelationRow r: DeleteJobTypeSkillTypeRelationRow(r); break;
                case ConfigurationData.tblStateGroupRow r: DeleteStateGroupRow(r); break;
                case ConfigurationData.tblAdherenceParameterRow r: DeleteAdherenceParameterRow(r); break;
                case ConfigurationData.tblAdherenceStateRow r: DeleteAdherenceStateRow(r); break;
                case ConfigurationData.tblAdherenceParameterStateGroupRelationRow r: DeleteAdherenceParameterStateGroupRelationRow(r); break;
                case ConfigurationData.tblShiftTypeAdherenceParameterRelationRow r: DeleteShiftTypeAdherenceParameterRelationRow(r); break;
                case ConfigurationData.tblBreakTypeAdherenceParameterRelationRow r: DeleteBreakTypeAdherenceParameterRelationRow(r); break;
                case ConfigurationData.tblJobTypeAdherenceParameterRelationRow r: DeleteJobTypeAdherenceParameterRelationRow(r); break;
                case TimeEventData.tblPrimaryTimeEventRow r: DeletePrimaryTimeEventRow(r); break;
                case TimeEventData.tblEmbeddedTimeEventRow r: DeleteEmbeddedTimeEventRow(r); break;
                case TimeEventData.tblEmployeeAvailabilityRequestRow r: DeleteEmployeeAvailabilityRequestRow(r); break;
                case TimeEventData.tblRecurrenceRow r: DeleteRecurrenceRow(r); break;
                case TimeEventData.tblForecastDataRow r: DeleteForecastDataRow(r); break;
                default: throw new ArgumentException("No database delete for a row of " + row.Table.TableName);
            }
        }
        #endregion API - Row Dispatch

        #region API - Server Row Copies
        /// <summary>
        /// The primary row of the event as the server holds it, or null when the server no longer
        /// holds it. proc_CCS_GetSingleTimeEvent picks the event's detail table itself.
        /// </summary>
        public static object[] GetPrimaryTimeEventRowItemArray(Guid timeEventID, EventType eventType)
        {
            TimeEventData data = GetSingleTimeEvent(timeEventID);
            return data.tblPrimaryTimeEvent.Count == 1 ? data.tblPrimaryTimeEvent[0].ItemArray : null;
        }

        public static object[] GetTimeOffTimeEventRowItemArray(Guid timeEventID)
        {
            TimeEventData.tblTimeOffTimeEventRow row = GetSingleTimeEvent(timeEventID).tblTimeOffTimeEvent.FindByTimeEventID(timeEventID);
            return row == null ? null : row.ItemArray;
        }

        public static object[] GetShiftTimeEventRowItemArray(Guid timeEventID)
        {
            TimeEventData.tblShiftTimeEventRow row = GetSingleTimeEvent(timeEventID).tblShiftTimeEvent.FindByTimeEventID(timeEventID);
            return row == null ? null : row.ItemArray;
        }

        /// <summary>
        /// A shift of a schedule that is not loaded, shown as a shadow: its ID, schedule and shift type.
        /// </summary>
        public static object[] GetShadowTimeEventRowItemArray(Guid timeEventID)
        {
            TimeEventData.tblShiftTimeEventRow row = GetSingleTimeEvent(timeEventID).tblShiftTimeEvent.FindByTimeEventID(timeEventID);
            return row == null ? null : new object[] { row.TimeEventID, row["ScheduleID"], row["ShiftTypeID"] };
        }

        /// <summary>
        /// The break or job as the server holds it, read with its parent shift; null when the
        /// server no longer holds it.
        /// </summary>
        public static object[] GetEmbeddedTimeEventRowItemArray(Guid timeEventID, EventType eventType)
        {
            object parentShiftID;
            using (SqlConnection conn = new SqlConnection(m_connectionString))
            {
                conn.Open();
                using (SqlCommand objCommand = createSQLCommand(conn))
                {
                    objCommand.CommandType = CommandType.Text;
                    objCommand.CommandText = "SELECT ParentShiftID FROM " + (eventType == EventType.Job ? "tblCCS_JobTimeEvent" : "tblCCS_BreakTimeEvent") + " WHERE TimeEventID = @TimeEventID";
                    objCommand.Parameters.Add("@TimeEventID", SqlDbType.UniqueIdentifier).Value = timeEventID;
                    parentShiftID = objCommand.ExecuteScalar();
                }
            }
            if (parentShiftID == null || parentShiftID == DBNull.Value)
                return null;
            TimeEventData.tblEmbeddedTimeEventRow row = GetSingleTimeEvent((Guid)parentShiftID).tblEmbeddedTimeEvent.FindByTimeEventID(timeEventID);
            return row == null ? null : row.ItemArray;
        }

        /// <summary>
        /// True when proc_CCS_GetAllSupervisors lists the employee.
        /// </summary>
        public static bool IsSupervisor(Guid employeeID)
        {
            return GetSupervisorRowItemArray(employeeID) != null;
        }

        /// <summary>
        /// The employee's row of proc_CCS_GetAllSupervisors in tblSupervisor's layout, or null.
        /// </summary>
        public static object[] GetSupervisorRowItemArray(Guid employeeID)
        {
            ConfigurationData.tblSupervisorDataTable supervisors = new ConfigurationData.tblSupervisorDataTable();
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();
                using (SqlCommand command = createSQLCommand(connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllSupervisors";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        supervisors.Load(reader, LoadOption.OverwriteChanges);
                    }
                }
            }
            ConfigurationData.tblSupervisorRow row = supervisors.FindBySupervisorID(employeeID);
            return row == null ? null : row.ItemArray;
        }
        #endregion API - Server Row Copies
    }
}
