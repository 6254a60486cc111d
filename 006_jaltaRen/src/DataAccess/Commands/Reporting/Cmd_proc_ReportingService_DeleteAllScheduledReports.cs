/*
 * Calls the stored procedure [dbo].[proc_ReportingService_DeleteAllScheduledReports], which takes
 * no inputs, and captures its integer return code and the affected-row count. Each Execute opens a
 * fresh connection and closes and disposes it in a finally block. The static Execute runs one call
 * against a given connection string and does not expose the results.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    
    
    public class Cmd_proc_ReportingService_DeleteAllScheduledReports {
        
        /// <summary>
        /// Stays 0 until a run returns a non-null value, and keeps the last such value across runs
        /// on the same instance.
        /// </summary>
        protected int _returnValue;
        
        public Cmd_proc_ReportingService_DeleteAllScheduledReports() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

        protected string _connectionString = string.Empty;

        /// <summary>
        /// Holds -1 until Execute completes. ExecuteNonQuery may itself return -1 when no row count
        /// is reported.
        /// </summary>
        protected int _recordsAffected = -1;
        
        public Cmd_proc_ReportingService_DeleteAllScheduledReports(string connectionString) {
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
        
        public virtual void Execute() {
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_DeleteAllScheduledReports]";
                cmd.CommandType = CommandType.StoredProcedure;
                // After the call, the procedure's return code is read back through this
                // ReturnValue-direction parameter.
                SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prm.Direction = ParameterDirection.ReturnValue;
                cn.Open();
                _recordsAffected = cmd.ExecuteNonQuery();
                // If no return value arrives (null or DBNull), _returnValue is left as it was.
                if (((prm.Value != null) 
                            && (prm.Value != DBNull.Value))) {
                    _returnValue = ((int)(prm.Value));
                }
            }
            finally {
                // Runs even when Open or ExecuteNonQuery throws. The exception still propagates,
                // and the result fields are not updated.
                if ((cn.State == System.Data.ConnectionState.Open)) {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        
        public static void Execute(string connectionString) {
            // The default constructor fetches ConnectionUtilty.GetConnectionString, and the next
            // line replaces it with the argument.
            Cmd_proc_ReportingService_DeleteAllScheduledReports tmp = new Cmd_proc_ReportingService_DeleteAllScheduledReports();
            tmp.ConnectionString = connectionString;
            tmp.Execute();
        }
    }
}
