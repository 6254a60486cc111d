#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    
    
    /// <summary>
    /// User defined command object used to execute '[dbo].[proc_ReportingService_AddScheduleAutoMailerDevice]' stored procedure.
    /// </summary>
    public class Cmd_proc_ReportingService_AddScheduleAutoMailerDevice {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public Cmd_proc_ReportingService_AddScheduleAutoMailerDevice() : 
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
        /// Stored in _fKReportSchedule
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKReportSchedule = System.Data.SqlTypes.SqlGuid.Null;

        /// <summary>
        /// Stored in _fKDevice
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;

        /// <summary>
        /// Stored in _fKDeviceType
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32 _fKDeviceType = System.Data.SqlTypes.SqlInt32.Null;

        /// <summary>
        /// Stored in _fKGuidDevice
        /// </summary>
        protected System.Data.SqlTypes.SqlGuid _fKGuidDevice = System.Data.SqlTypes.SqlGuid.Null;

        /// <summary>
        /// Determines if _fKReportScheduleSet member has been set
        /// </summary>
        protected bool _fKReportScheduleSet;

        /// <summary>
        /// Determines if _fKDeviceSet member has been set
        /// </summary>
        protected bool _fKDeviceSet;

        /// <summary>
        /// Determines if _fKDeviceTypeSet member has been set
        /// </summary>
        protected bool _fKDeviceTypeSet;

        /// <summary>
        /// Determines if _fKGuidDeviceSet member has been set
        /// </summary>
        protected bool _fKGuidDeviceSet;

#endregion

        /// <summary>
        /// Initialize the command's connection to string.
        /// </summary>
        /// <param name="connectionString">Command'sconnection string.</param>
        public Cmd_proc_ReportingService_AddScheduleAutoMailerDevice(string connectionString) {

            // The constructor only stores the string. Nothing connects until Execute, so an empty
            // or bad string fails at con.Open, not here.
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
        /// Sets the database's _FKReportSchedule field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKReportSchedule {

            get { return _fKReportSchedule; }
            set {

                // Setting the flag before storing means even an assigned SqlGuid.Null counts as
                // set. Execute then sends an explicit NULL instead of leaving the parameter
                // without a value.
                _fKReportScheduleSet = true;
                _fKReportSchedule = value;
            }
        }

        /// <summary>
        /// Sets the database's _FKDevice field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKDevice {

            get { return _fKDevice; }
            set {

                // Assigning SqlGuid.Null still marks @FKDevice as set, so an explicit NULL is sent
                // rather than no value.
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

                // An assigned SqlInt32.Null still marks @FKDeviceType as set, so it goes as an
                // explicit NULL.
                _fKDeviceTypeSet = true;
                _fKDeviceType = value;
            }
        }

        /// <summary>
        /// Sets the database's _FKGuidDevice field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKGuidDevice {

            get { return _fKGuidDevice; }
            set {

                // An assigned SqlGuid.Null still marks @FKGuidDevice as set, so it goes as an
                // explicit NULL.
                _fKGuidDeviceSet = true;
                _fKGuidDevice = value;
            }
        }

#endregion

#region Execute Methods

        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddScheduleAutoMailerDevice]' stored procedure.
        /// </summary>
        public virtual void Execute() {
    
            // The command and connection are built fresh on each call and disposed in the finally
            // block, so an instance holds no open connection between calls.
            System.Data.SqlClient.SqlCommand sc = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
    
            try {
    
                sc.Connection = con;
                sc.CommandText = "[dbo].[proc_ReportingService_AddScheduleAutoMailerDevice]";
                sc.CommandType = System.Data.CommandType.StoredProcedure;
    
                // The return-value parameter can only be read after ExecuteNonQuery has finished.
                System.Data.SqlClient.SqlParameter pRET = sc.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                pRET.Direction = System.Data.ParameterDirection.ReturnValue;
                System.Data.SqlClient.SqlParameter pINFKReportSchedule = sc.Parameters.Add("@FKReportSchedule", System.Data.SqlDbType.UniqueIdentifier);
                pINFKReportSchedule.Direction = System.Data.ParameterDirection.Input;
                // When a parameter was never set and is null, Value stays unassigned. ADO.NET then
                // passes no value, so the procedure's own default applies, or the call fails if
                // the parameter has none.
                if ((_fKReportScheduleSet || (PIn_FKReportSchedule.IsNull == false))) {
                    pINFKReportSchedule.Value = PIn_FKReportSchedule;
                }
                System.Data.SqlClient.SqlParameter pINFKDevice = sc.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                pINFKDevice.Direction = System.Data.ParameterDirection.Input;
                if ((_fKDeviceSet || (PIn_FKDevice.IsNull == false))) {
                    pINFKDevice.Value = PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter pINFKDeviceType = sc.Parameters.Add("@FKDeviceType", System.Data.SqlDbType.Int);
                pINFKDeviceType.Direction = System.Data.ParameterDirection.Input;
                if ((_fKDeviceTypeSet || (PIn_FKDeviceType.IsNull == false))) {
                    pINFKDeviceType.Value = PIn_FKDeviceType;
                }
                System.Data.SqlClient.SqlParameter pINFKGuidDevice = sc.Parameters.Add("@FKGuidDevice", System.Data.SqlDbType.UniqueIdentifier);
                pINFKGuidDevice.Direction = System.Data.ParameterDirection.Input;
                if ((_fKGuidDeviceSet || (PIn_FKGuidDevice.IsNull == false))) {
                    pINFKGuidDevice.Value = PIn_FKGuidDevice;
                }
                // The connection opens only after every parameter is bound. If Open throws, the
                // finally block still disposes both objects.
                con.Open();
                // ExecuteNonQuery returns -1 when the procedure suppresses row counts. If it
                // throws, RecordsAffected keeps its earlier value, which starts at -1.
                _recordsAffected = sc.ExecuteNonQuery();
                // If no return value comes back, ReturnValue keeps its previous value: 0 on a new
                // instance, or the last call's result on a reused one.
                if (((pRET.Value != null) 
                            && (pRET.Value != System.DBNull.Value))) {
                    // The cast assumes the procedure returns an int, which matches the Int type
                    // declared for @RETURN_VALUE.
                    _returnValue = ((int)(pRET.Value));
                }
            }
            finally {
                // Close only when open, so a failed Open does not call Close on a connection that
                // never opened.
                if ((con.State == System.Data.ConnectionState.Open)) {
                    con.Close();
                }
                con.Dispose();
                sc.Dispose();
            }
        }
    
        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddScheduleAutoMailerDevice]' stored procedure.
        /// </summary>
        /// <param name="connectionString">Command's connection string.</param>
        /// <param name="fKReportSchedule">Stored in _FKReportSchedule.</param>
        /// <param name="fKDevice">Stored in _FKDevice.</param>
        /// <param name="fKDeviceType">Stored in _FKDeviceType.</param>
        /// <param name="fKGuidDevice">Stored in _FKGuidDevice.</param>
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKReportSchedule, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlInt32 fKDeviceType, System.Data.SqlTypes.SqlGuid fKGuidDevice) {
    
            // The default constructor first reads ConnectionUtilty.GetConnectionString, then the
            // next line overwrites it with the argument.
            Cmd_proc_ReportingService_AddScheduleAutoMailerDevice cmd = new Cmd_proc_ReportingService_AddScheduleAutoMailerDevice();
            cmd.ConnectionString = connectionString;
            // The static overload assigns every property, so every flag becomes true. Null
            // arguments are sent as explicit NULLs, never left to procedure defaults.
            cmd.PIn_FKReportSchedule = fKReportSchedule;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_FKDeviceType = fKDeviceType;
            cmd.PIn_FKGuidDevice = fKGuidDevice;
            // ReturnValue and RecordsAffected are lost when this method returns. Use an instance
            // to read them.
            cmd.Execute();
        }
#endregion
    }
}

#pragma warning restore 1591
