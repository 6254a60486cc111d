namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Wraps proc_ReportingService_DeleteAllRunOnDemandReports, which takes no input parameters.
    /// </summary>
    public class Cmd_proc_ReportingService_DeleteAllRunOnDemandReports
    {
        /// <summary> Creates a new Cmd_proc_ReportingService_DeleteAllRunOnDemandReports Instance. </summary>
        public Cmd_proc_ReportingService_DeleteAllRunOnDemandReports() : 
                this(ConnectionUtilty.GetConnectionString())
        {
        }
        
        protected string _connectionString = string.Empty;
        protected int _returnValue;
        /// <summary>
        /// -1 until Execute completes; after that it holds the server-reported count.
        /// </summary>
        protected int _recordsAffected = -1;
        
        /// <summary> 
        /// Creates a new Cmd_proc_ReportingService_DeleteAllRunOnDemandReports object. 
        /// </summary>
        /// <param name="connectionString">
        /// The connection string that Execute will use for connecting to the database.
        /// </param>
        public Cmd_proc_ReportingService_DeleteAllRunOnDemandReports(string connectionString) {
            this.ConnectionString = connectionString;
        }
        
        /// <summary> Gets or Sets the connection string that Execute will use for connecting to the database. </summary>
        public string ConnectionString {
            get {
                return _connectionString;
            }
            set {
                _connectionString = value;
            }
        }
        
        /// <summary> Gets the value returned by calling Execute. </summary>
        public int ReturnValue {
            get {
                return _returnValue;
            }
        }
        
        /// <summary> Gets the number of records affected by calling Execute. </summary>
        public int RecordsAffected {
            get {
                return _recordsAffected;
            }
        }

        /// <summary> Performs the actual call to the database </summary>
        public virtual void Execute() {
            SqlCommand localCommand = new SqlCommand();
            SqlConnection localConnection = new SqlConnection(this.ConnectionString);
            try
            {
                localCommand.Connection = localConnection;
                localCommand.CommandText = "["+"dbo"+"]."+"["+"proc_ReportingService_DeleteAllRunOnDemandReports"+"]";
                localCommand.CommandType = System.Data.CommandType.StoredProcedure;
                
                SqlParameter returnParameter = localCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;

                // The connection is opened just before the call and released in the finally block.
                localConnection.Open();
                _recordsAffected = localCommand.ExecuteNonQuery();
                // If there is no return value, _returnValue keeps its previous value, or 0 on a
                // new instance.
                if ((returnParameter.Value != null)
                            && (returnParameter.Value != DBNull.Value)) {
                    _returnValue = ((int)(returnParameter.Value));
                }
            }
            finally {
                // Close only if the connection opened; both objects are disposed even when the
                // call throws.
                if ((localConnection.State == System.Data.ConnectionState.Open)) {
                    localConnection.Close();
                }
                localConnection.Dispose();
                localCommand.Dispose();
            }
        }
        
        /// <summary>
        /// A static method to call any derived class command object.
        /// </summary>
        /// <param name="connectionString">
        /// The string to use to create a new connection.
        /// </param>
        public static void Execute(string connectionString) {
            // The default connection string is replaced by the argument before Execute runs.
            Cmd_proc_ReportingService_DeleteAllRunOnDemandReports command = new Cmd_proc_ReportingService_DeleteAllRunOnDemandReports();
            command.ConnectionString = connectionString;
            command.Execute();
        }
    }
}
