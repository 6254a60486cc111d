/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteAllScheduledReportsByUser] with
 * the uniqueidentifier @FKUser. Set PIn_FKUser and call Execute; afterwards, ReturnValue and
 * RecordsAffected hold the outcome of that run. The static Execute performs the same sequence on a
 * temporary instance, so its results cannot be read. Connection lifetime is limited to a single
 * Execute call.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteAllScheduledReportsByUser {
        
        /// <summary>
        /// Zero until a run returns a non-null code, and it is not reset between runs.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Set by the PIn_FKUser setter regardless of the value. It lets Execute tell "assigned
        /// SqlGuid.Null" apart from "never assigned".
        /// </summary>
        protected bool _fKUserSet;
        
        /// <summary>
        /// Obtains the connection string from ConnectionUtilty.GetConnectionString.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteAllScheduledReportsByUser() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 before any completed run. Because ExecuteNonQuery can also report -1, this
        /// value alone does not prove whether a run happened.
        /// </summary>
        protected int _recordsAffected = -1;

        protected SqlGuid _fKUser = SqlGuid.Null;
        
        public Cmd_proc_ReportingService_DeleteAllScheduledReportsByUser(string connectionString) {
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
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteAllScheduledReportsByUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_fKUserprm = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                inst_fKUserprm.Direction = ParameterDirection.Input;
                // Example: after PIn_FKUser = SqlGuid.Null, the flag is true and SQL NULL is sent.
                // With the property never touched, Value stays unassigned.
                if ((_fKUserSet || (PIn_FKUser.IsNull == false))) {
                    inst_fKUserprm.Value = PIn_FKUser;
                }
                // The connection is opened only after the command is fully built.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // A null or DBNull return value keeps the previous _returnValue.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Cleanup runs on both success and exception. A thrown exception still propagates
                // after the connection and command are disposed.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlGuid fKUser) {
            // The default constructor runs ConnectionUtilty.GetConnectionString before the
            // explicit string replaces it.
            Cmd_proc_ReportingService_DeleteAllScheduledReportsByUser tmp = new Cmd_proc_ReportingService_DeleteAllScheduledReportsByUser();
            tmp.ConnectionString = connectionString;
            tmp.PIn_FKUser = fKUser;
            tmp.Execute();
        }
    }
}
