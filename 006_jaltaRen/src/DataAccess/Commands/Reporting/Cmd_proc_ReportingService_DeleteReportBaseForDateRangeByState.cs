/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteReportBaseForDateRangeByState]
 * with datetime inputs @StartDate and @EndDate and an integer @State. Each input is backed by a
 * Sql-typed field, a public property, and a flag that the setter raises. Execute copies a value
 * into a parameter only when the property was assigned or is non-null. It then opens a connection
 * for the single call and stores the affected-row count and return code. The static Execute
 * assigns all three inputs on a temporary instance, runs it, and discards the results.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByState {
        
        /// <summary>
        /// Zero until a run returns a non-null code. It keeps the last code across runs.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Raised by the PIn_StartDate setter, so an explicit SqlDateTime.Null is still sent.
        /// </summary>
        protected bool _startDateSet;

        /// <summary>
        /// Raised by the PIn_EndDate setter, so an explicit SqlDateTime.Null is still sent.
        /// </summary>
        protected bool _endDateSet;

        /// <summary>
        /// Raised by the PIn_State setter for any value, including SqlInt32.Null.
        /// </summary>
        protected bool _stateSet;
        
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByState() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 before the first completed run. ExecuteNonQuery can also return -1.
        /// </summary>
        protected int _recordsAffected = -1;

        protected SqlDateTime _startDate = SqlDateTime.Null;

        protected SqlDateTime _endDate = SqlDateTime.Null;

        protected SqlInt32 _state = SqlInt32.Null;
        
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByState(string connectionString) {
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
        
        public SqlInt32 PIn_State {
            get {
                return _state;
            }
            set {
                _state = value;
                _stateSet = true;
            }
        }
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteReportBaseForDateRangeByState]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_startDateprm = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                inst_startDateprm.Direction = ParameterDirection.Input;
                // Each input follows the same rule: it is sent if its flag is set or its value is
                // non-null, and otherwise its Value is left unassigned.
                if ((_startDateSet || (PIn_StartDate.IsNull == false))) {
                    inst_startDateprm.Value = PIn_StartDate;
                }
                SqlParameter inst_endDateprm = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                inst_endDateprm.Direction = ParameterDirection.Input;
                if ((_endDateSet || (PIn_EndDate.IsNull == false))) {
                    inst_endDateprm.Value = PIn_EndDate;
                }
                // Example: PIn_State = 3 sends @State as the int 3. PIn_State = SqlInt32.Null
                // sends SQL NULL. Leaving PIn_State untouched skips the assignment.
                SqlParameter inst_stateprm = cmd.Parameters.Add("@State", SqlDbType.Int);
                inst_stateprm.Direction = ParameterDirection.Input;
                if ((_stateSet || (PIn_State.IsNull == false))) {
                    inst_stateprm.Value = PIn_State;
                }
                // The connection opens only after all parameters are ready.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // A null or DBNull return value leaves _returnValue unchanged.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Runs on success or failure. An exception from Open or ExecuteNonQuery still
                // propagates, and the result fields are not updated.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 state) {
            // The default constructor still fetches ConnectionUtilty.GetConnectionString, and it
            // is replaced on the next line. All three flags end up set, so null arguments are sent
            // as SQL NULL.
            Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByState tmp = new Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByState();
            tmp.ConnectionString = connectionString;
            tmp.PIn_StartDate = startDate;
            tmp.PIn_EndDate = endDate;
            tmp.PIn_State = state;
            tmp.Execute();
        }
    }
}
