namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    
    public class Cmd_proc_ReportingService_DeleteAllReportBaseByUser
    {
        /// <summary> Creates a new Cmd_proc_ReportingService_DeleteAllReportBaseByUser Instance. </summary>
        public Cmd_proc_ReportingService_DeleteAllReportBaseByUser() : 
                this(ConnectionUtilty.GetConnectionString())
        {
        }
        
        protected string _connectionString = string.Empty;
        protected int _returnValue;
        protected int _recordsAffected = -1;
        /// <summary>
        /// Records that PIn_FKUser was assigned, including an explicit Null.
        /// </summary>
        protected bool _fKUserSet;
        protected SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;
        
        /// <summary> 
        /// Creates a new Cmd_proc_ReportingService_DeleteAllReportBaseByUser object. 
        /// </summary>
        /// <param name="connectionString">
        /// The connection string that Execute will use for connecting to the database.
        /// </param>
        public Cmd_proc_ReportingService_DeleteAllReportBaseByUser(string connectionString) {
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
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKUser'</remarks>
        public SqlGuid PIn_FKUser {
            get {
                return _fKUser;
            }
            set {
                _fKUser = value;
                // Once this flag is set, Execute binds the value even when it is SqlGuid.Null.
                _fKUserSet = true;
            }
        }

        /// <summary> Performs the actual call to the database </summary>
        public virtual void Execute() {
            SqlCommand localCommand = new SqlCommand();
            SqlConnection localConnection = new SqlConnection(this.ConnectionString);
            try
            {
                localCommand.Connection = localConnection;
                localCommand.CommandText = "["+"dbo"+"]."+"["+"proc_ReportingService_DeleteAllReportBaseByUser"+"]";
                localCommand.CommandType = System.Data.CommandType.StoredProcedure;
                
                SqlParameter returnParameter = localCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;
                
                SqlParameter parameterFKUser = localCommand.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
                parameterFKUser.Direction = System.Data.ParameterDirection.Input;
                // If FKUser was never assigned, @FKUser has no value and is not sent, so the
                // procedure's own default, if it has one, decides which rows are affected.
                if (_fKUserSet || !this.PIn_FKUser.IsNull) {
                    parameterFKUser.Value = this.PIn_FKUser;
                }

                // The connection opens only after the parameters are built.
                localConnection.Open();
                _recordsAffected = localCommand.ExecuteNonQuery();
                // A missing return value leaves _returnValue unchanged.
                if ((returnParameter.Value != null)
                            && (returnParameter.Value != DBNull.Value)) {
                    _returnValue = ((int)(returnParameter.Value));
                }
            }
            finally {
                // Close only if the connection opened; dispose both objects in every case.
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
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKUser) {
            Cmd_proc_ReportingService_DeleteAllReportBaseByUser command = new Cmd_proc_ReportingService_DeleteAllReportBaseByUser();
            command.ConnectionString = connectionString;
            // Through this overload @FKUser is always sent, even when the argument is Null.
            command.PIn_FKUser = fKUser;
            command.Execute();
        }
    }
}
