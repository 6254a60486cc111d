#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    
    
    /// <summary>
    /// User defined command object used to execute '[dbo].[proc_ReportingService_AddSingleDeviceReport]' stored procedure.
    /// </summary>
    public class Cmd_proc_ReportingService_AddSingleDeviceReport {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public Cmd_proc_ReportingService_AddSingleDeviceReport() : 
                this(ConnectionUtilty.GetConnectionString()) {
        }

#region Private Data Members 

        /// <summary>
        /// Stored in _returnValue
        /// </summary>
        protected int _returnValue;

        /// <summary>
        /// Stored in _connectionString
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Stored in _recordsAffected
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// Stored in _fKDevice
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;

        /// <summary>
        /// Stored in _fKDeviceType
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32 _fKDeviceType = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Stored in _fKBaseReport
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;

        /// <summary>
        /// Determines if _fKDeviceSet member has been set
        /// </summary>
        protected bool _fKDeviceSet;

        /// <summary>
        /// Determines if _fKDeviceTypeSet member has been set
        /// </summary>
        protected bool _fKDeviceTypeSet;

        /// <summary>
        /// Determines if _fKBaseReportSet member has been set
        /// </summary>
        protected bool _fKBaseReportSet;

#endregion

        /// <summary>
        /// Initialize the command's connection to string.
        /// </summary>
        /// <param name="connectionString">Command'sconnection string.</param>
        public Cmd_proc_ReportingService_AddSingleDeviceReport(string connectionString) {

            // The connection string is only stored here. Errors from an empty or malformed value
            // appear at con.Open inside Execute.
            this.ConnectionString = connectionString;
        }

#region Public Properties

        /// <summary>
        /// Gets or sets the connectionString for the command object.
        /// </summary>
        public string ConnectionString {

            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Returns the _returnValue field.
        /// </summary>
        /// <value>
        /// RETURN_VALUE
        /// Data Type: System.Int32
        /// </value>
        public int ReturnValue {

            get { return _returnValue; }
        }

        /// <summary>
        /// Returns the _recordsAffected field.
        /// </summary>
        public int RecordsAffected {

            get { return _recordsAffected; }
        }

        /// <summary>
        /// Sets the database's _FKDevice field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKDevice {

            get { return _fKDevice; }
            set {

                // Assigning SqlGuid.Null still sets the flag, so @FKDevice is sent as an explicit
                // NULL rather than with no value.
                _fKDeviceSet = true;
                _fKDevice = value;
            }
        }

        /// <summary>
        /// Sets the database's _FKDeviceType field.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 PIn_FKDeviceType {

            get { return _fKDeviceType; }
            set {

                // Assigning SqlInt32.Null still sets the flag, so @FKDeviceType is sent as an
                // explicit NULL.
                _fKDeviceTypeSet = true;
                _fKDeviceType = value;
            }
        }

        /// <summary>
        /// Sets the database's _FKBaseReport field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKBaseReport {

            get { return _fKBaseReport; }
            set {

                // Assigning SqlGuid.Null still sets the flag, so @FKBaseReport is sent as an
                // explicit NULL.
                _fKBaseReportSet = true;
                _fKBaseReport = value;
            }
        }

#endregion

#region Execute Methods

        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddSingleDeviceReport]' stored procedure.
        /// </summary>
        public virtual void Execute() {
    
            System.Data.SqlClient.SqlCommand sc = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
    
            try {
    
                sc.Connection = con;
                sc.CommandText = "[dbo].[proc_ReportingService_AddSingleDeviceReport]";
                sc.CommandType = System.Data.CommandType.StoredProcedure;
    
                // Parameters bind by name because CommandType is StoredProcedure, so each name
                // must match the procedure's own.
                System.Data.SqlClient.SqlParameter pRET = sc.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                pRET.Direction = System.Data.ParameterDirection.ReturnValue;
                System.Data.SqlClient.SqlParameter pINFKDevice = sc.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                pINFKDevice.Direction = System.Data.ParameterDirection.Input;
                // A parameter that was never set and is null keeps no value. ADO.NET then leaves
                // it to the procedure's default.
                if ((_fKDeviceSet || (PIn_FKDevice.IsNull == false))) {
                    pINFKDevice.Value = PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter pINFKDeviceType = sc.Parameters.Add("@FKDeviceType", System.Data.SqlDbType.Int);
                pINFKDeviceType.Direction = System.Data.ParameterDirection.Input;
                if ((_fKDeviceTypeSet || (PIn_FKDeviceType.IsNull == false))) {
                    pINFKDeviceType.Value = PIn_FKDeviceType;
                }
                System.Data.SqlClient.SqlParameter pINFKBaseReport = sc.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                pINFKBaseReport.Direction = System.Data.ParameterDirection.Input;
                if ((_fKBaseReportSet || (PIn_FKBaseReport.IsNull == false))) {
                    pINFKBaseReport.Value = PIn_FKBaseReport;
                }
                // If Open throws, nothing has executed, and the finally block still disposes the
                // command and connection.
                con.Open();
                // The value is -1 when the procedure turns row counts off. On an exception the
                // earlier value stays.
                _recordsAffected = sc.ExecuteNonQuery();
                // A missing return value leaves ReturnValue unchanged: 0 when new, otherwise the
                // previous call's value.
                if (((pRET.Value != null) 
                            && (pRET.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(pRET.Value));
                }
            }
            finally {
                // The state check avoids closing a connection whose Open failed.
                if ((con.State == System.Data.ConnectionState.Open)) {
                    con.Close();
                }
                con.Dispose();
                sc.Dispose();
            }
        }
    
        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddSingleDeviceReport]' stored procedure.
        /// </summary>
        /// <param name="connectionString">Command's connection string.</param>
        /// <param name="fKDevice">Stored in _FKDevice.</param>
        /// <param name="fKDeviceType">Stored in _FKDeviceType.</param>
        /// <param name="fKBaseReport">Stored in _FKBaseReport.</param>
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlInt32 fKDeviceType, System.Data.SqlTypes.SqlGuid fKBaseReport) {
    
            // The default constructor's connection string is replaced on the next line by the one
            // passed in.
            Cmd_proc_ReportingService_AddSingleDeviceReport cmd = new Cmd_proc_ReportingService_AddSingleDeviceReport();
            cmd.ConnectionString = connectionString;
            // All three properties are assigned here, so null arguments go out as explicit NULLs,
            // never as procedure defaults.
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_FKDeviceType = fKDeviceType;
            cmd.PIn_FKBaseReport = fKBaseReport;
            // This overload discards ReturnValue and RecordsAffected. Callers that need them must
            // use an instance.
            cmd.Execute();
        }
#endregion
    }
}

#pragma warning restore 1591
