/*
 * Calls the stored procedure
 * [dbo].[proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser] with four inputs:
 * datetimes @StartDate and @EndDate, integer @State, and uniqueidentifier @FKUser. Each input
 * pairs a Sql-typed field with a property whose setter raises a "set" flag. Execute reads those
 * flags to decide which parameters get a value, opens a connection just for the call, and stores
 * the affected-row count and return code. The static Execute assigns all four properties on a
 * temporary instance and runs it. Its results are not returned.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser {
        
        /// <summary>
        /// Zero until a run returns a non-null code. It keeps the last code across runs on the same
        /// instance.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// True after any assignment to PIn_StartDate, including SqlDateTime.Null.
        /// </summary>
        protected bool _startDateSet;

        /// <summary>
        /// True after any assignment to PIn_EndDate, including SqlDateTime.Null.
        /// </summary>
        protected bool _endDateSet;

        /// <summary>
        /// True after any assignment to PIn_State, including SqlInt32.Null.
        /// </summary>
        protected bool _stateSet;

        /// <summary>
        /// True after any assignment to PIn_FKUser, including SqlGuid.Null.
        /// </summary>
        protected bool _fKUserSet;
        
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until Execute completes. ExecuteNonQuery can also return -1, so -1 is not proof
        /// of an unrun command.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// The four input fields start null, so unset inputs leave their parameters without an
        /// assigned Value.
        /// </summary>
        protected SqlDateTime _startDate = SqlDateTime.Null;

        protected SqlDateTime _endDate = SqlDateTime.Null;

        protected SqlInt32 _state = SqlInt32.Null;

        protected SqlGuid _fKUser = SqlGuid.Null;
        
        public Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser(string connectionString) {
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
        
        public SqlGuid PIn_FKUser {
            get {
                return _fKUser;
            }
            set {
                _fKUser = value;
                _fKUserSet = true;
            }
        }
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_startDateprm = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                inst_startDateprm.Direction = ParameterDirection.Input;
                // Same rule for all four inputs: a parameter is given a value if its flag is set
                // or its value is non-null. A never-set null input is skipped.
                if ((_startDateSet || (PIn_StartDate.IsNull == false))) {
                    inst_startDateprm.Value = PIn_StartDate;
                }
                SqlParameter inst_endDateprm = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                inst_endDateprm.Direction = ParameterDirection.Input;
                if ((_endDateSet || (PIn_EndDate.IsNull == false))) {
                    inst_endDateprm.Value = PIn_EndDate;
                }
                SqlParameter inst_stateprm = cmd.Parameters.Add("@State", SqlDbType.Int);
                inst_stateprm.Direction = ParameterDirection.Input;
                if ((_stateSet || (PIn_State.IsNull == false))) {
                    inst_stateprm.Value = PIn_State;
                }
                // Example: setting PIn_StartDate, PIn_EndDate and PIn_State but not PIn_FKUser
                // sends three values and leaves @FKUser unassigned. Setting PIn_FKUser =
                // SqlGuid.Null sends SQL NULL instead.
                SqlParameter inst_fKUserprm = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                inst_fKUserprm.Direction = ParameterDirection.Input;
                if ((_fKUserSet || (PIn_FKUser.IsNull == false))) {
                    inst_fKUserprm.Value = PIn_FKUser;
                }
                // The connection is opened only after every parameter is attached.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // The return code is copied only when it is neither null nor DBNull.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Cleanup happens whether or not the call throws. Exceptions still reach the
                // caller, and the result fields keep their prior values.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 state, SqlGuid fKUser) {
            // The default constructor calls ConnectionUtilty.GetConnectionString, and the next
            // line overrides it. Because every property is assigned, null arguments are all sent
            // as SQL NULL.
            Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser tmp = new Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser();
            tmp.ConnectionString = connectionString;
            tmp.PIn_StartDate = startDate;
            tmp.PIn_EndDate = endDate;
            tmp.PIn_State = state;
            tmp.PIn_FKUser = fKUser;
            tmp.Execute();
        }
    }
}
