namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Wraps proc_ReportingService_AddStartEndDateReport, which takes only a date range and a base
    /// report key.
    /// </summary>
    public class Cmd_proc_ReportingService_AddStartEndDateReport
    {
        /// <summary> Creates a new Cmd_proc_ReportingService_AddStartEndDateReport Instance. </summary>
        public Cmd_proc_ReportingService_AddStartEndDateReport() : 
                this(ConnectionUtilty.GetConnectionString())
        {
        }
        
        protected string _connectionString = string.Empty;
        protected int _returnValue;
        /// <summary>
        /// -1 until an Execute call completes; ReturnValue stays 0 unless the procedure returns a
        /// value.
        /// </summary>
        protected int _recordsAffected = -1;
        protected bool _startDateSet;
        protected bool _endDateSet;
        protected bool _fKBaseReportSet;
        protected SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
        protected SqlGuid _fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;
        
        /// <summary> 
        /// Creates a new Cmd_proc_ReportingService_AddStartEndDateReport object. 
        /// </summary>
        /// <param name="connectionString">
        /// The connection string that Execute will use for connecting to the database.
        /// </param>
        public Cmd_proc_ReportingService_AddStartEndDateReport(string connectionString) {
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
        /// <remarks>This is a wrapper to set the parameters named '@StartDate'</remarks>
        public SqlDateTime PIn_StartDate {
            get {
                return _startDate;
            }
            set {
                // Marking the value as set means an explicit SqlDateTime.Null is still passed to
                // the procedure.
                _startDate = value;
                _startDateSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@EndDate'</remarks>
        public SqlDateTime PIn_EndDate {
            get {
                return _endDate;
            }
            set {
                _endDate = value;
                _endDateSet = true;
            }
        }
        
        /// <summary> Gets or Sets the parameter that will be sent to the database when Execute is Called.</summary>
        /// <remarks>This is a wrapper to set the parameters named '@FKBaseReport'</remarks>
        public SqlGuid PIn_FKBaseReport {
            get {
                return _fKBaseReport;
            }
            set {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }

        /// <summary> Performs the actual call to the database </summary>
        public virtual void Execute() {
            SqlCommand localCommand = new SqlCommand();
            SqlConnection localConnection = new SqlConnection(this.ConnectionString);
            try
            {
                localCommand.Connection = localConnection;
                localCommand.CommandText = "["+"dbo"+"]."+"["+"proc_ReportingService_AddStartEndDateReport"+"]";
                localCommand.CommandType = System.Data.CommandType.StoredProcedure;
                
                SqlParameter returnParameter = localCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;
                
                SqlParameter parameterStartDate = localCommand.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                parameterStartDate.Direction = System.Data.ParameterDirection.Input;
                // Left unset, @StartDate carries no value and is not sent, so the procedure's
                // default is used.
                if (_startDateSet || !this.PIn_StartDate.IsNull) {
                    parameterStartDate.Value = this.PIn_StartDate;
                }
                
                SqlParameter parameterEndDate = localCommand.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                parameterEndDate.Direction = System.Data.ParameterDirection.Input;
                if (_endDateSet || !this.PIn_EndDate.IsNull) {
                    parameterEndDate.Value = this.PIn_EndDate;
                }
                
                SqlParameter parameterFKBaseReport = localCommand.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                parameterFKBaseReport.Direction = System.Data.ParameterDirection.Input;
                if (_fKBaseReportSet || !this.PIn_FKBaseReport.IsNull) {
                    parameterFKBaseReport.Value = this.PIn_FKBaseReport;
                }

                // The connection opens only after every parameter has been added.
                localConnection.Open();
                _recordsAffected = localCommand.ExecuteNonQuery();
                // A missing or DBNull return value leaves any earlier _returnValue in place.
                if ((returnParameter.Value != null)
                            && (returnParameter.Value != DBNull.Value)) {
                    _returnValue = ((int)(returnParameter.Value));
                }
            }
            finally {
                // The connection is closed only if it opened, and both objects are disposed even
                // when the call throws.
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
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKBaseReport) {
            Cmd_proc_ReportingService_AddStartEndDateReport command = new Cmd_proc_ReportingService_AddStartEndDateReport();
            command.ConnectionString = connectionString;
            // Every argument is assigned, so Null values are passed explicitly instead of falling
            // back to the procedure defaults.
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKBaseReport = fKBaseReport;
            command.Execute();
        }
    }
}
