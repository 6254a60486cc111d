/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteReportByPkey] with one
 * uniqueidentifier input, @Pkey. Assign PIn_Pkey and call Execute, then read RecordsAffected and
 * ReturnValue. The static Execute does the same on a temporary instance and does not expose either
 * result. Each Execute opens a connection only for that call and disposes it afterwards.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteReportByPkey {
        
        /// <summary>
        /// Zero until a run returns a non-null code. It keeps the last such code across runs.
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Set by any assignment to PIn_Pkey, so SqlGuid.Null is sent as SQL NULL rather than
        /// skipped.
        /// </summary>
        protected bool _pkeySet;
        
        /// <summary>
        /// Uses ConnectionUtilty.GetConnectionString for the connection string.
        /// </summary>
        public Cmd_proc_ReportingService_DeleteReportByPkey() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until Execute completes. ExecuteNonQuery may also return -1.
        /// </summary>
        protected int _recordsAffected = -1;

        protected SqlGuid _pkey = SqlGuid.Null;
        
        public Cmd_proc_ReportingService_DeleteReportByPkey(string connectionString) {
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
        
        public SqlGuid PIn_Pkey {
            get {
                return _pkey;
            }
            set {
                _pkey = value;
                _pkeySet = true;
            }
        }
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteReportByPkey]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                SqlParameter inst_pkeyprm = cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier);
                inst_pkeyprm.Direction = ParameterDirection.Input;
                // Example: PIn_Pkey never assigned means @Pkey's Value stays unassigned. PIn_Pkey
                // = SqlGuid.Null means SQL NULL is sent. A real Guid is sent as is.
                if ((_pkeySet || (PIn_Pkey.IsNull == false))) {
                    inst_pkeyprm.Value = PIn_Pkey;
                }
                // The connection is opened only after the command and parameters are ready.
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // Skips the copy when the return value is null or DBNull, so the previous value
                // remains.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Runs on success and on failure. Exceptions still propagate, with both result
                // fields unchanged.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString, SqlGuid pkey) {
            // The default constructor runs ConnectionUtilty.GetConnectionString, and the next line
            // supersedes it.
            Cmd_proc_ReportingService_DeleteReportByPkey tmp = new Cmd_proc_ReportingService_DeleteReportByPkey();
            tmp.ConnectionString = connectionString;
            tmp.PIn_Pkey = pkey;
            tmp.Execute();
        }
    }
}
