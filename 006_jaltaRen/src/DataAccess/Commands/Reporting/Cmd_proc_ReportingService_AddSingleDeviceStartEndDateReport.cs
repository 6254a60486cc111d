#pragma warning disable 1591

namespace jaltaRen.DataAccess.Commands.Reporting {
    
    
    /// <summary>
    /// User defined command object used to execute '[dbo].[proc_ReportingService_AddSingleDeviceStartEndDateReport]' stored procedure.
    /// </summary>
    public class Cmd_proc_ReportingService_AddSingleDeviceStartEndDateReport {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public Cmd_proc_ReportingService_AddSingleDeviceStartEndDateReport() : 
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
        /// Stored in _startDate
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;

        /// <summary>
        /// Stored in _endDate
        /// </summary>
        protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;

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
        /// Determines if _startDateSet member has been set
        /// </summary>
        protected bool _startDateSet;

        /// <summary>
        /// Determines if _endDateSet member has been set
        /// </summary>
        protected bool _endDateSet;

        /// <summary>
        /// Determines if _fKBaseReportSet member has been set
        /// </summary>
        protected bool _fKBaseReportSet;

#endregion

        /// <summary>
        /// Initialize the command's connection to string.
        /// </summary>
        /// <param name="connectionString">Command'sconnection string.</param>
        public Cmd_proc_ReportingService_AddSingleDeviceStartEndDateReport(string connectionString) {

            // The constructor only stores the string. A bad or empty value fails later, at
            // con.Open in Execute.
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

                // Assigning SqlGuid.Null still sets the flag, so @FKDevice goes as an explicit
                // NULL.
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

                // Assigning SqlInt32.Null still sets the flag, so @FKDeviceType goes as an
                // explicit NULL.
                _fKDeviceTypeSet = true;
                _fKDeviceType = value;
            }
        }

        /// <summary>
        /// Sets the database's _StartDate field.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime PIn_StartDate {

            get { return _startDate; }
            set {

                // Assigning SqlDateTime.Null still sets the flag, so @StartDate is sent as NULL
                // rather than left to the procedure's default.
                _startDateSet = true;
                _startDate = value;
            }
        }

        /// <summary>
        /// Sets the database's _EndDate field.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime PIn_EndDate {

            get { return _endDate; }
            set {

                // Assigning SqlDateTime.Null still sets the flag, so @EndDate is sent as NULL
                // rather than left to the procedure's default.
                _endDateSet = true;
                _endDate = value;
            }
        }

        /// <summary>
        /// Sets the database's _FKBaseReport field.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKBaseReport {

            get { return _fKBaseReport; }
            set {

                // Assigning SqlGuid.Null still sets the flag, so @FKBaseReport goes as an explicit
                // NULL.
                _fKBaseReportSet = true;
                _fKBaseReport = value;
            }
        }

#endregion

#region Execute Methods

        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddSingleDeviceStartEndDateReport]' stored procedure.
        /// </summary>
        public virtual void Execute() {
    
            System.Data.SqlClient.SqlCommand sc = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
    
            try {
    
                sc.Connection = con;
                sc.CommandText = "[dbo].[proc_ReportingService_AddSingleDeviceStartEndDateReport]";
                sc.CommandType = System.Data.CommandType.StoredProcedure;
    
                // Parameters are matched by name to the stored procedure, so renaming one here
                // must follow the procedure's signature.
                System.Data.SqlClient.SqlParameter pRET = sc.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                pRET.Direction = System.Data.ParameterDirection.ReturnValue;
                System.Data.SqlClient.SqlParameter pINFKDevice = sc.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                pINFKDevice.Direction = System.Data.ParameterDirection.Input;
                // An unset null parameter keeps no value, so ADO.NET lets the procedure's default
                // apply.
                if ((_fKDeviceSet || (PIn_FKDevice.IsNull == false))) {
                    pINFKDevice.Value = PIn_FKDevice;
                }
                System.Data.SqlClient.SqlParameter pINFKDeviceType = sc.Parameters.Add("@FKDeviceType", System.Data.SqlDbType.Int);
                pINFKDeviceType.Direction = System.Data.ParameterDirection.Input;
                if ((_fKDeviceTypeSet || (PIn_FKDeviceType.IsNull == false))) {
                    pINFKDeviceType.Value = PIn_FKDeviceType;
                }
                // Both dates go as SQL DateTime, so only values SqlDateTime can hold reach the
                // server. Nothing here checks that the start comes before the end.
                System.Data.SqlClient.SqlParameter pINStartDate = sc.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                pINStartDate.Direction = System.Data.ParameterDirection.Input;
                if ((_startDateSet || (PIn_StartDate.IsNull == false))) {
                    pINStartDate.Value = PIn_StartDate;
                }
                System.Data.SqlClient.SqlParameter pINEndDate = sc.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                pINEndDate.Direction = System.Data.ParameterDirection.Input;
                if ((_endDateSet || (PIn_EndDate.IsNull == false))) {
                    pINEndDate.Value = PIn_EndDate;
                }
                System.Data.SqlClient.SqlParameter pINFKBaseReport = sc.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                pINFKBaseReport.Direction = System.Data.ParameterDirection.Input;
                if ((_fKBaseReportSet || (PIn_FKBaseReport.IsNull == false))) {
                    pINFKBaseReport.Value = PIn_FKBaseReport;
                }
                // Open comes after all binding. A failure here still reaches the finally block.
                con.Open();
                // The count is -1 when the procedure suppresses row counts. On an exception the
                // previous value stays.
                _recordsAffected = sc.ExecuteNonQuery();
                // Without a return value, ReturnValue keeps its prior value: 0 on a new instance.
                if (((pRET.Value != null) 
                            && (pRET.Value != System.DBNull.Value))) {
                    _returnValue = ((int)(pRET.Value));
                }
            }
            finally {
                // Close is skipped when Open never succeeded. Dispose below still runs in every
                // case.
                if ((con.State == System.Data.ConnectionState.Open)) {
                    con.Close();
                }
                con.Dispose();
                sc.Dispose();
            }
        }
    
        /// <summary>
        /// Executes the '[dbo].[proc_ReportingService_AddSingleDeviceStartEndDateReport]' stored procedure.
        /// </summary>
        /// <param name="connectionString">Command's connection string.</param>
        /// <param name="fKDevice">Stored in _FKDevice.</param>
        /// <param name="fKDeviceType">Stored in _FKDeviceType.</param>
        /// <param name="startDate">Stored in _StartDate.</param>
        /// <param name="endDate">Stored in _EndDate.</param>
        /// <param name="fKBaseReport">Stored in _FKBaseReport.</param>
        public static void Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlInt32 fKDeviceType, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKBaseReport) {
    
            // The default constructor reads ConnectionUtilty.GetConnectionString, and the next
            // line then replaces that value.
            Cmd_proc_ReportingService_AddSingleDeviceStartEndDateReport cmd = new Cmd_proc_ReportingService_AddSingleDeviceStartEndDateReport();
            cmd.ConnectionString = connectionString;
            // Every property is assigned, so each flag is true. A null start or end date is sent
            // as an explicit NULL.
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_FKDeviceType = fKDeviceType;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_FKBaseReport = fKBaseReport;
            // Results stay on the local instance and are dropped when the method returns.
            cmd.Execute();
        }
#endregion
    }
}

#pragma warning restore 1591
