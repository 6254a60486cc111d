/*
 * Holds one row of the procedure's result as nullable SQL-typed fields, filled by column position
 * from an SqlDataReader. The reader constructor copies the current row, so the caller must first
 * advance the reader with Read, as the command's Execute loop does. Columns that are DBNull keep
 * their Null defaults, and so does every column when the reader is null or closed.
 */
using System.Data.SqlClient;
using System.Data;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    [System.Serializable]
    public class Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRow
    {
        #region constructors
        /// <summary>
        /// Leaves every field Null, for building a row by hand through the setters.
        /// </summary>
        public Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRow()
        {
        }

        public Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion // constructors

        #region Variables
        /// <summary>
        /// Each field starts as the Null value of its SqlTypes struct. This is how a database NULL
        /// stays distinct from a real value such as Guid.Empty or 0 after loading.
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _reportID = System.Data.SqlTypes.SqlGuid.Null;
        protected System.Data.SqlTypes.SqlDateTime _dateExecuted = System.Data.SqlTypes.SqlDateTime.Null;
        protected System.Data.SqlTypes.SqlGuid _scheduleID = System.Data.SqlTypes.SqlGuid.Null;
        protected System.Data.SqlTypes.SqlString _scheduleName = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _reportName = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKMailState = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKPrintState = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32 _fKState = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlString _mailState = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _printState = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _reportState = System.Data.SqlTypes.SqlString.Null;
        protected System.Data.SqlTypes.SqlString _deviceReporting = System.Data.SqlTypes.SqlString.Null;
        #endregion

        /// <summary>
        /// Reads ordinals 0 to 11, so this order must match the procedure's result columns exactly.
        /// Renaming a column has no effect here, but inserting or moving one shifts every later
        /// field. Each typed getter expects a matching SQL type, such as uniqueidentifier at 0 and
        /// 2 and int at 5 to 7, and throws InvalidCastException otherwise.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && (!reader.IsClosed))
            {
                // The Guid, DateTime, string or int from the reader converts implicitly to the
                // SqlTypes field. A DBNull column skips the assignment, so a null schedule name
                // leaves ScheduleName.IsNull true.
                if (!reader.IsDBNull(0)) _reportID = reader.GetGuid(0);
                if (!reader.IsDBNull(1)) _dateExecuted = reader.GetDateTime(1);
                if (!reader.IsDBNull(2)) _scheduleID = reader.GetGuid(2);
                if (!reader.IsDBNull(3)) _scheduleName = reader.GetString(3);
                if (!reader.IsDBNull(4)) _reportName = reader.GetString(4);
                if (!reader.IsDBNull(5)) _fKMailState = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _fKPrintState = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) _fKState = reader.GetInt32(7);
                if (!reader.IsDBNull(8)) _mailState = reader.GetString(8);
                if (!reader.IsDBNull(9)) _printState = reader.GetString(9);
                if (!reader.IsDBNull(10)) _reportState = reader.GetString(10);
                if (!reader.IsDBNull(11)) _deviceReporting = reader.GetString(11);
            }
        }

        #region properties
        /// <summary>
        /// Properties return the fields unchanged. Test IsNull before reading Value, which throws
        /// on a Null SqlTypes value.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
         }

        public System.Data.SqlTypes.SqlDateTime DateExecuted
        {
            get { return _dateExecuted; }
            set { _dateExecuted = value; }
         }

        public System.Data.SqlTypes.SqlGuid ScheduleID
        {
            get { return _scheduleID; }
            set { _scheduleID = value; }
         }

        public System.Data.SqlTypes.SqlString ScheduleName
        {
            get { return _scheduleName; }
            set { _scheduleName = value; }
         }

        public System.Data.SqlTypes.SqlString ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
         }

        public System.Data.SqlTypes.SqlInt32 FKMailState
        {
            get { return _fKMailState; }
            set { _fKMailState = value; }
         }

        public System.Data.SqlTypes.SqlInt32 FKPrintState
        {
            get { return _fKPrintState; }
            set { _fKPrintState = value; }
         }

        public System.Data.SqlTypes.SqlInt32 FKState
        {
            get { return _fKState; }
            set { _fKState = value; }
         }

        public System.Data.SqlTypes.SqlString MailState
        {
            get { return _mailState; }
            set { _mailState = value; }
         }

        public System.Data.SqlTypes.SqlString PrintState
        {
            get { return _printState; }
            set { _printState = value; }
         }

        public System.Data.SqlTypes.SqlString ReportState
        {
            get { return _reportState; }
            set { _reportState = value; }
         }

        public System.Data.SqlTypes.SqlString DeviceReporting
        {
            get { return _deviceReporting; }
            set { _deviceReporting = value; }
         }

        #endregion

    }
}
