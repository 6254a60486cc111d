/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteAllRunOnDemandReportsByUser] with
 * one uniqueidentifier input, @FKUser. A caller can build an instance, set PIn_FKUser, call
 * Execute, and then read ReturnValue and RecordsAffected. The static Execute runs the same steps
 * on a throwaway instance and discards both results. Each Execute opens its own connection and
 * closes it before it returns.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteAllRunOnDemandReportsByUser {
        
        /// <summary>
        /// Integer return code of the procedure. It stays 0 until a run returns a non-null value,
        /// and it keeps the last such value across later runs.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// True once PIn_FKUser has been assigned, even to SqlGuid.Null, so that an explicit null
        /// is still sent to the procedure as SQL NULL.
        /// </summary>
        protected bool _fKUserSet;
        
        /// <summary>
        /// Uses whatever ConnectionUtilty.GetConnectionString returns as the connection string.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteAllRunOnDemandReportsByUser() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until the first Execute completes. ExecuteNonQuery can also return -1, so -1
        /// alone does not mean the procedure never ran.
        /// </summary>
        protected int _recordsAffected = -1;

        protected SqlGuid _fKUser = SqlGuid.Null;
        
        public Cmd_proc_ReportingService_DeleteAllRunOnDemandReportsByUser(string connectionString) {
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
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteAllRunOnDemandReportsByUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_fKUserprm = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                inst_fKUserprm.Direction = ParameterDirection.Input;
                // When the property was never set and still holds SqlGuid.Null, this block is
                // skipped and the parameter's Value is left unassigned.
                if ((_fKUserSet || (PIn_FKUser.IsNull == false))) {
                    inst_fKUserprm.Value = PIn_FKUser;
                }
                // The connection opens only after all parameters are built, so it is held just for
                // the call.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // A missing or DBNull return value leaves _returnValue unchanged.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Runs even when Open or ExecuteNonQuery throws. The exception still reaches the
                // caller, and both result fields keep their earlier values.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlGuid fKUser) {
            // The default constructor still calls ConnectionUtilty.GetConnectionString, and the
            // next line overwrites that value.
            Cmd_proc_ReportingService_DeleteAllRunOnDemandReportsByUser tmp = new Cmd_proc_ReportingService_DeleteAllRunOnDemandReportsByUser();
            tmp.ConnectionString = connectionString;
            tmp.PIn_FKUser = fKUser;
            tmp.Execute();
        }
    }
}
