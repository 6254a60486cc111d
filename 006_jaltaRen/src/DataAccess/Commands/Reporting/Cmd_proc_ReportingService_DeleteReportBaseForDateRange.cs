/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteReportBaseForDateRange] with two
 * datetime inputs, @StartDate and @EndDate. Each input has a matching property and "set" flag. A
 * parameter receives a value only when its property was assigned or holds a non-null value.
 * Execute builds the command, opens a connection just for the call, and records the affected-row
 * count and return code. The static Execute sets both dates on a temporary instance and runs it,
 * without returning the results.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteReportBaseForDateRange {
        
        /// <summary>
        /// Zero until a run yields a non-null return code. It keeps the last such code across runs.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Becomes true on any assignment to PIn_StartDate, including SqlDateTime.Null.
        /// </summary>
        protected bool _startDateSet;

        /// <summary>
        /// Becomes true on any assignment to PIn_EndDate, including SqlDateTime.Null.
        /// </summary>
        protected bool _endDateSet;
        
        /// <summary>
        /// Uses ConnectionUtilty.GetConnectionString for the connection string.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRange() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until Execute completes. ExecuteNonQuery can also return -1.
        /// </summary>
        protected int _recordsAffected = -1;

        protected SqlDateTime _startDate = SqlDateTime.Null;

        protected SqlDateTime _endDate = SqlDateTime.Null;
        
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRange(string connectionString) {
            ConnectionString = connectionString;
        }
        
        public string ConnectionString {
            get {
                return _connectionString;
            }
            set {
                _connectionString = value;
            }
        }
        
        public int ReturnValue {
            get {
                return _returnValue;
            }
        }
        
        public int RecordsAffected {
            get {
                return _recordsAffected;
            }
        }
        
        public SqlDateTime PIn_StartDate {
            get {
                return _startDate;
            }
            set {
                _startDate = value;
                _startDateSet = true;
            }
        }
        
        public SqlDateTime PIn_EndDate {
            get {
                return _endDate;
            }
            set {
                _endDate = value;
                _endDateSet = true;
            }
        }
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteReportBaseForDateRange]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_startDateprm = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                inst_startDateprm.Direction = ParameterDirection.Input;
                // Example: if only PIn_StartDate is set, @StartDate carries that date and
                // @EndDate's Value stays unassigned. If PIn_EndDate is set to SqlDateTime.Null,
                // @EndDate is sent as SQL NULL.
                if ((_startDateSet || (PIn_StartDate.IsNull == false))) {
                    inst_startDateprm.Value = PIn_StartDate;
                }
                // SqlDateTime values are already limited to the SQL datetime range when they are
                // created, so nothing here checks the range.
                SqlParameter inst_endDateprm = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                inst_endDateprm.Direction = ParameterDirection.Input;
                if ((_endDateSet || (PIn_EndDate.IsNull == false))) {
                    inst_endDateprm.Value = PIn_EndDate;
                }
                // Parameters are completed before the connection opens, which keeps the connection
                // open only for the call.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // The return code is read only when it is neither null nor DBNull.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Always runs. If Open or ExecuteNonQuery throws, the exception propagates and
                // both result fields keep their prior values.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate) {
            // The default constructor calls ConnectionUtilty.GetConnectionString, and the next
            // line overwrites the result. Assigning both properties sets both flags, so even null
            // dates are sent as SQL NULL.
            Cmd_proc_ReportingService_DeleteReportBaseForDateRange tmp = new Cmd_proc_ReportingService_DeleteReportBaseForDateRange();
            tmp.ConnectionString = connectionString;
            tmp.PIn_StartDate = startDate;
            tmp.PIn_EndDate = endDate;
            tmp.Execute();
        }
    }
}
